/*
 * Bindable settings entry whose display name and untyped value SetValue takes together.
 */
using System.ComponentModel;

public interface ISettingItem : INotifyPropertyChanged
{
    string DisplayName { get; set; }

    object Value { get; set; }

    void SetValue(string displayName, object value);
}
