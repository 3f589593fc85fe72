/*
 * Change-notifying display name and value pair; Assign sets both in one call.
 */
using System.ComponentModel;

public interface IKeyValueItem : INotifyPropertyChanged
{
    string DisplayName { get; set; }

    object Value { get; set; }

    void Assign(string displayName, object value);
}
