/*
 * CPU vendor, with Other as the catch-all for unlisted makers. JSON stores the member name.
 */
namespace GarteVio.Interfaces.Models.SysInfo.Cpu
{
    [Newtonsoft.Json.JsonConverterAttribute(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum ProcessorManufacturer
    {
        Intel,
        Amd,
        Via,
        Other
    }
}
