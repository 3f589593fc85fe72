/*
 * Describes one installed memory module: slot number, type, manufacturers, ECC support, speed,
 * name, size, part number and its HwInfo component.
 */
using GarteVio.Dto.SysInfo.HwInfo;

namespace GarteVio.Dto.SysInfo.Memory
{
    public class MemoryModuleDto
    {
        public MemoryModuleDto()
        {
        }

        public int ModuleNumber { get; set; }
        public string Type { get; set; }
        public string Manufacturer { get; set; }
        public string ChipManufacturer { get; set; }
        public bool Ecc { get; set; }
        /// <summary>
        /// BaseSpeed and Size are strings here, unlike the numeric Size and Frequency of
        /// MemoryInfosDto. They are kept as text, not converted into numbers.
        /// </summary>
        public string BaseSpeed { get; set; }
        public string Name { get; set; }
        public string Size { get; set; }
        public string PartNumber { get; set; }

        public HwInfoComponentDto Component { get; set; }
    }
}
