/// <summary>
/// Ten 64-bit unsigned words in declaration order, 80 bytes in all.
/// </summary>
public struct RegisterBlock10 {
    public ulong Word1;
    public ulong Word2;
    public ulong Word3;
    public ulong Word4;
    public ulong Word5;
    public ulong Word6;
    public ulong Word7;
    public ulong Word8;
    public ulong Word9;
    public ulong Word10;
}
