/*
 * Holds the motherboard name, chipset, BIOS version and date, and component for upload, copied one
 * to one from MotherboardInfos.
 */
namespace GarteVio.Data.Benchmark.Upload.Hardware.Motherboard {
    public class MotherboardInfosUpload {
        public MotherboardInfosUpload() { }

        public MotherboardInfosUpload(MotherboardInfos motherboardInfos) {
            Name = motherboardInfos.Name;
            Chipset = motherboardInfos.Chipset;
            BiosVersion = motherboardInfos.BiosVersion;
            BiosDate = motherboardInfos.BiosDate;
            Component = motherboardInfos.Component;
        }

        public string Name { get; set; }

        public string Chipset { get; set; }

        public string BiosVersion { get; set; }

        /// <summary>
        /// BiosDate stays a string as reported; it is not parsed as a date.
        /// </summary>
        public string BiosDate { get; set; }

        public HardwareComponent Component { get; set; }
    }
}
