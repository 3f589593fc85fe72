/*
 * Prepares one component's block of a report table. The constructor takes the device name from a
 * sensor and picks an icon class for its device type, while Data starts empty to receive TableData
 * rows. TableData holds one line's min, max and average both as numbers and as display strings,
 * plus the line's colour and name.
 */
using System;
using System.Collections.Generic;
using GarteVio.Models.SysInfo;

namespace GarteVio.Data.Report{
    public class ComponentTableData {
        public ComponentTableData(Sensor sensor) {
            Data = new List<TableData>();

            Name = sensor.DeviceName;

            var imgClass = string.Empty;

            // Cpu, Other and System all map to iconMicrochip. Any DeviceType value not listed
            // here, such as a new enum member, throws ArgumentOutOfRangeException, so a new device
            // type needs its own case.
            switch (sensor.DeviceType) {
                case DeviceType.Cpu:
                    imgClass = "iconMicrochip";
                    break;
                case DeviceType.Gpu:
                    imgClass = "iconDesktop";
                    break;
                case DeviceType.Motherboard:
                    imgClass = "iconPlugin";
                    break;
                case DeviceType.Storage:
                    imgClass = "iconHardDrive";
                    break;
                case DeviceType.Other:
                    imgClass = "iconMicrochip";
                    break;
                case DeviceType.Memory:
                    imgClass = "iconServer";
                    break;
                case DeviceType.System:
                    imgClass = "iconMicrochip";
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
            ImageClass = imgClass;
        }

        public string Name { get; set; }
        public string ImageClass { get; set; }
        public List<TableData> Data { get; set; }
    }

    public class TableData
    {
        public TableData()
        {

        }
        public double Min { get; set; }
        public double Max { get; set; }
        public double Average { get; set; }
        public string LineColor { get; set; }
        public string LineName { get; set; }
        public string MinStr { get; set; }
        public string MaxStr { get; set; }
        public string AverageStr { get; set; }
    }
}
