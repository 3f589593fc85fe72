/// <summary>
/// Holds a display name and a value for a settings list. The property setters notify through
/// SetField and SetReference, while SetValue assigns both fields directly and raises no change
/// notification.
/// </summary>
public sealed class NamedValue : NotifyPropertyChangedBase, ISettingItem
{
    private string _displayName;
    private object _value;

    public string DisplayName
    {
        get => _displayName;
        set => SetField(ref _displayName, value, null, StringResolver.ResolveString(-406625065));
    }

    public object Value
    {
        get => _value;
        set => SetReference(ref _value, value, null, StringResolver.ResolveString(-406601215));
    }

    public void SetValue(string displayName, object value)
    {
        _displayName = displayName;
        _value = value;
    }
}
