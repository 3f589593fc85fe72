/*
 * Linpack test options: physical cores only or physical plus virtual, and which build to run. Both
 * serialize to JSON as member names.
 */
namespace GarteVio.Interfaces.Models.Tests.CpuLinpack
{
    [Newtonsoft.Json.JsonConverterAttribute(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum CpuLinpackThreads
    {
        Physical,
        PhysicalAndVirtual
    }
    [Newtonsoft.Json.JsonConverterAttribute(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum CpuLinpackVersion
    {
        AMD64,
        v2012,
        v2019,
        v2021
    }
}
