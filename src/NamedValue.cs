using System.ComponentModel;

/// <summary>
/// Pairs a display name with an object value, both settable through ViewModelBase helpers or
/// together through Assign.
/// </summary>
public sealed class NamedValue : ViewModelBase, IKeyValueItem, INotifyPropertyChanged
{
    private string _displayName;
    private object _value;

    public string DisplayName
    {
        get => _displayName;
        set => SetProperty(ref _displayName, value, null, ResourceStrings.GetString(1375865498));
    }

    public object Value
    {
        get => _value;
        set => SetField(ref _value, value, null, ResourceStrings.GetString(1375907024));
    }

    /// <summary>
    /// Writes both fields directly, bypassing SetProperty and SetField.
    /// </summary>
    public void Assign(string displayName, object value)
    {
        _displayName = displayName;
        _value = value;
    }
}
