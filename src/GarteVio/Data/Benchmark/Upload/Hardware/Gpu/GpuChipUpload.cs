/*
 * Holds one GPU's details for upload. The constructor copies each GpuChip field one to one, and
 * GpuInfosUpload creates one of these per chip.
 */
namespace GarteVio.Data.Benchmark.Upload.Hardware.Gpu {
    public class GpuChipUpload {
        public GpuChipUpload() { }

        public GpuChipUpload(GpuChip gpuChip) {
            Component = gpuChip.Component;
            Name = gpuChip.Name;
            VendorName = gpuChip.VendorName;
            Bus = gpuChip.Bus;
            Bios = gpuChip.Bios;
            Chipset = gpuChip.Chipset;
            ChipsetCodeName = gpuChip.ChipsetCodeName;
            Memory = gpuChip.Memory;
            TotalMemory = gpuChip.TotalMemory;
            Driver = gpuChip.Driver;
        }

        public string Name { get; set; }

        public string VendorName { get; set; }

        public string Bus { get; set; }

        public string Bios { get; set; }

        public string Chipset { get; set; }

        public string ChipsetCodeName { get; set; }

        /// <summary>
        /// Memory is kept as text as reported, while TotalMemory is a number; both are copied
        /// without parsing or cross-checking.
        /// </summary>
        public string Memory { get; set; }

        public double TotalMemory { get; set; }

        public string Driver { get; set; }

        public HardwareComponent Component { get; set; }
    }
}
