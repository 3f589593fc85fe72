/// <summary>
/// Pairs a localizer key with an arbitrary value so that an option list can show a localized name.
/// DisplayName looks the key up again on each read, and a change in the localizer raises a property
/// change so the name is read again.
/// </summary>
public sealed class LocalizedOption : NotifyPropertyChangedBase, IInstructionSetItem
{
    private readonly ILocalizer _translator;
    private string _translatorKey;
    private object _value;

    public LocalizedOption(ILocalizer translator)
    {
        _translator = translator;
        _translator.PropertyChanged += (sender, e) => RaisePropertyChanged2(StringResolver.ResolveString(-406625065));
    }

    public string TranslatorKey
    {
        get => _translatorKey;
        set => SetField(ref _translatorKey, value, null, nameof(TranslatorKey));
    }

    public string DisplayName => _translator[_translatorKey];

    public void SetValue(string translatorKey, object value)
    {
        // Unlike the TranslatorKey and Value setters, this writes the fields directly and raises
        // no change notification.
        _translatorKey = translatorKey;
        _value = value;
    }

    public object Value
    {
        get => _value;
        set => SetReference(ref _value, value, null, nameof(Value));
    }
}
