/*
 * Extends List<Sensor> with lookup by name, filtering for real-time plots, and bulk refresh and
 * recording.
 */
using System;
using System.Collections.Generic;

namespace LANDARA.Monito
{
    public class SensorList : List<Sensor>
    {
        /// <summary>
        /// The sensor of that name, or null.
        /// </summary>
        public Sensor this[string name]
        {
            // The first match wins when names are duplicated.
            get { return Find(s => s.Name == name); }
        }

        public SensorList GetRealTimePlotSensorsByClass(SensorClass sensorClass)
        {
            // Copies into a new SensorList so callers keep the name indexer; the source list is
            // unchanged.
            SensorList list = new SensorList();
            list.AddRange(FindAll(s => s.RealTimePlot && s.Class == sensorClass));
            return list;
        }

        public int GetNumActiveSensorsByClass(SensorClass sensorClass)
        {
            return GetRealTimePlotSensorsByClass(sensorClass).Count;
        }

        public void Refresh()
        {
            // Iterates over a snapshot, so handlers that change the list during a refresh do not
            // break the loop.
            foreach (Sensor sensor in ToArray())
                sensor.Refresh();
        }

        public void StartRecording()
        {
            foreach (Sensor sensor in this)
                sensor.Readings.StartRecording();
        }

        public void StopRecording()
        {
            foreach (Sensor sensor in this)
                sensor.Readings.StopRecording();
        }

        /// <summary>
        /// Each sensor's Readings is finalized with the same test duration.
        /// </summary>
        public void FinalizeReadings(TimeSpan testTime)
        {
            foreach (Sensor sensor in this)
                sensor.Readings.Finalize(testTime);
        }
    }
}
