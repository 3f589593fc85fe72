/*
 * Holds one HwInfo property as three strings: its entry, its description and a property type tag.
 */
namespace GarteVio.Dto.SysInfo.HwInfo
{
    public class HwInfoComponentPropertyDto
    {
        public HwInfoComponentPropertyDto()
        {
        }

        public string Entry { get; set; }
        public string Description { get; set; }
        public string PropertyType { get; set; }
    }
}
