/*
 * Bindable entry with a translator key, read-only DisplayName and untyped Value.
 */
using System.ComponentModel;

public interface IInstructionSetItem : INotifyPropertyChanged
{
    string TranslatorKey { get; set; }

    string DisplayName { get; }

    object Value { get; set; }

    void SetValue(string translatorKey, object value);
}
