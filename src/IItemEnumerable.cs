/// <summary>
/// Item source whose GetEnumerator returns a value holder of T.
/// </summary>
internal interface IItemEnumerable<T> : IItemSource
{
    IValueHolder<T> GetEnumerator();
}
