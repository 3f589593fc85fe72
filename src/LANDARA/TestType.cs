namespace LANDARA
{
    /// <summary>
    /// Members keep their implicit values 0 to 5, so reordering them changes those values.
    /// </summary>
    public enum TestType
    {
        CPUOCCT,
        CPULinPack,
        GPU3D,
        GPUMemTest,
        PowerSupply,
        Custom
    }
}
