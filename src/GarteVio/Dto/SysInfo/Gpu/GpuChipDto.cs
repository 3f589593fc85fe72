/*
 * Describes one graphics adapter by name, vendor, bus, BIOS, chipset, memory, driver and its
 * HwInfo component.
 */
using GarteVio.Dto.SysInfo.HwInfo;

namespace GarteVio.Dto.SysInfo.Gpu
{
    public class GpuChipDto
    {
        public GpuChipDto()
        {
        }

        public string Name { get; set; }
        public string VendorName { get; set; }
        public string Bus { get; set; }
        public string Bios { get; set; }
        public string Chipset { get; set; }
        public string ChipsetCodeName { get; set; }
        public string Memory { get; set; }

        /// <summary>
        /// TotalMemory is numeric while Memory is a string. No unit is fixed here, and nothing
        /// keeps the two in agreement.
        /// </summary>
        public double TotalMemory { get; set; }

        public string Driver { get; set; }

        public HwInfoComponentDto Component { get; set; }
    }
}
