/*
 * Describes the motherboard by name, chipset, BIOS version and BIOS date, plus its HwInfo
 * component.
 */
using GarteVio.Dto.SysInfo.HwInfo;

namespace GarteVio.Dto.SysInfo.Motherboard
{
    public class MotherboardInfosDto
    {
        public MotherboardInfosDto()
        {
        }

        public string Name { get; set; }
        public string Chipset { get; set; }
        public string BiosVersion { get; set; }
        /// <summary>
        /// BiosDate is a string, so it is stored as given and never parsed into a date here.
        /// </summary>
        public string BiosDate { get; set; }
        public HwInfoComponentDto Component { get; set; }
    }
}
