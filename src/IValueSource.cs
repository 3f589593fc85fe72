/// <summary>
/// Reports whether a value exists, returns it as an object, and resets it.
/// </summary>
internal interface IValueSource
{
    bool HasValue();

    object GetValue();

    void Reset();
}
