/// <summary>
/// Extends NumericOption with a public, mutable Text field and nothing else.
/// </summary>
public sealed class TextItem : NumericOption
{
    public string Text;
}
