/// <summary>
/// Try-pattern conversion between two value types, returning success as a bool.
/// </summary>
public interface ITryConverter<T0, T1> where T0 : struct where T1 : struct
{
    bool TryConvert(T0 p0, out T1 p1);
}
