/// <summary>
/// Internal generic provider, also an IDataProvider and IInitializable, returning one T.
/// </summary>
internal interface IValueProvider<T> : IDataProvider, IInitializable
{
    T GetValue();
}
