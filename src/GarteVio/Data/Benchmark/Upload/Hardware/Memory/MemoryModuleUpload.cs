/*
 * Holds one memory module's details for upload. The constructor copies each MemoryModule field one
 * to one, and MemoryInfosUpload creates one of these per module.
 */
namespace GarteVio.Data.Benchmark.Upload.Hardware.Memory {
    public class MemoryModuleUpload {
        public MemoryModuleUpload() { }

        public MemoryModuleUpload(MemoryModule memoryModule) {
            ModuleNumber = memoryModule.ModuleNumber;
            Type = memoryModule.Type;
            Manufacturer = memoryModule.Manufacturer;
            ChipManufacturer = memoryModule.ChipManufacturer;
            Ecc = memoryModule.Ecc;
            BaseSpeed = memoryModule.BaseSpeed;
            Name = memoryModule.Name;
            Size = memoryModule.Size;
            PartNumber = memoryModule.PartNumber;
            Component = memoryModule.Component;
        }

        public int ModuleNumber { get; set; }
        public string Type { get; set; }
        public string Manufacturer { get; set; }

        public string ChipManufacturer { get; set; }
        public bool Ecc { get; set; }

        public string BaseSpeed { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Size and BaseSpeed are strings here, carrying whatever text the module reports; the
        /// numeric total size is in MemoryInfosUpload.
        /// </summary>
        public string Size { get; set; }

        public string PartNumber { get; set; }

        public HardwareComponent Component { get; set; }
    }
}
