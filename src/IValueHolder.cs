/// <summary>
/// Typed value source and releasable resource; its GetValue hides the object-returning one.
/// </summary>
internal interface IValueHolder<T> : IValueSource, IDisposableResource
{
    new T GetValue();
}
