/// <summary>
/// A data source that also yields a typed IValueProvider through GetEnumerator.
/// </summary>
internal interface IEnumeratorSource<T0> : IDataSource
{
    IValueProvider<T0> GetEnumerator();
}
