/// <summary>
/// Converts one value type to another, reporting success as a bool and placing the result in an out
/// parameter.
/// </summary>
public interface ITryConverter<TSource, TTarget> where TSource : struct where TTarget : struct
{
    bool TryConvert(TSource value, out TTarget result);
}
