namespace LANDARA.Test
{
    /// <summary>
    /// Status words the CPU test worker writes for each of its threads; other values mean the thread runs.
    /// </summary>
    public enum CPUOCCTThreadStatus : ushort
    {
        Starting = 0,
        Error_Hardware = 2,
        Error_Software = 3
    }
}
