/*
 * Turns a sensor's recorded values into a compact upload. The constructor copies the sensor's
 * identity and location fields and keeps only the values between startX and endX. It then
 * simplifies that polyline with Simplify.NET and stores each remaining point with X shifted so the
 * window starts at zero.
 */
using System.Collections.Generic;
using System.Linq;
using GarteVio.Models.SysInfo;
using Simplify.NET;

namespace GarteVio.Data.Benchmark.Upload.Monitoring {
    public class SensorUpload {
        public SensorUpload() {
            Readings = new List<ReadingUpload>();
        }

        public SensorUpload(Sensor sensor, double startX, double endX) {
            Readings = new List<ReadingUpload>();

            Name = sensor.Name;
            DeviceName = sensor.DeviceName;
            DeviceType = sensor.DeviceType;
            Class = sensor.SensorClass;
            Location = sensor.Location;
            SubLocation = sensor.SubLocation;
            ReadingLocation = sensor.ReadingLocation;
            LocationIndex = sensor.LocationIndex;
            LocationIndex2 = sensor.LocationIndex2;

            var valueList= sensor.RecordedValues.FilterBetween(startX, endX);
            
            // Frequency readings get a coarser tolerance of 1.0, against 0.1 for every other
            // sensor class, so more of their small steps are dropped.
            var epsilon = (sensor.SensorClass == SensorClass.Frequency) ? 1.0 : 0.1;

            var simple = SimplifyNet.Simplify(valueList, epsilon, true);
            for (var i = 0; i < simple.Count(); i++) {
                // Subtracting startX makes X relative: with startX 100, a point at X 130 is stored
                // as 30.
                Readings.Add(new ReadingUpload { X = simple[i].X - startX, Y = simple[i].Y });
            }
        }
        public string DeviceName { get; set; }
        public string Name { get; set; }
        public DeviceType DeviceType { get; set; }
        public SensorClass Class { get; set; }
        public SensorLocation Location { get; set; }
        public SensorLocation SubLocation { get; set; }
        public ReadingLocation ReadingLocation { get; set; }
        public int LocationIndex { get; set; }
        public int LocationIndex2 { get; set; }
        public List<ReadingUpload> Readings { get; set; }
    }
}
