/// <summary>
/// Three unsafe structs each hold ulong header fields followed by a fixed-size buffer stored
/// inline, which is why they need the unsafe modifier and why copying one by value copies the whole
/// buffer.
/// </summary>
public unsafe struct MetricSnapshot
{
    public ulong Value0;
    public ulong Value1;
    public ulong Value2;
    public ulong Value3;
    public ulong Value4;
    /// <summary>
    /// Five ulongs take 40 bytes and the buffer takes 2048, so a MetricSnapshot is at least 2088
    /// bytes.
    /// </summary>
    public fixed byte Data[2048];
}

public unsafe struct LandaraRunOptions
{
    public ulong Value0;
    public ulong Value1;
    public ulong Value2;
    public ulong Value3;
    public ulong Value4;
    public ulong Value5;
    public ulong Value6;
    public ulong Value7;
    public ulong Value8;
    public ulong Value9;
    public ulong Value10;
    public ulong Value11;
    public ulong Value12;
    public ulong Value13;
    public ulong Value14;
    public ulong Value15;
    public ulong Value16;
    public ulong Value17;
    public ulong Value18;
    /// <summary>
    /// The 2048 ulongs take 16384 bytes and the 19 header fields take 152, so this struct is at
    /// least 16536 bytes.
    /// </summary>
    public fixed ulong Values[2048];
}

public unsafe struct PerfSnapshot
{
    public ulong Value0;
    public ulong Value1;
    public ulong Value2;
    public ulong Value3;
    public ulong Value4;
    /// <summary>
    /// The layout matches MetricSnapshot, but they are distinct types, so neither can be assigned
    /// to the other.
    /// </summary>
    public fixed byte Data[2048];
}
