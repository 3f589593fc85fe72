using System;
using System.Collections.Generic;
using LANDARA.Graph;
using ZedGraph;

namespace LANDARA.Monito
{
    /// <summary>
    /// Readings of one sensor: the rolling window the real-time graphs draw, the lowest and highest value
    /// seen, and, while recording, every value with the time since recording began (for the test graphs).
    /// </summary>
    public class SensorReadings
    {
        private LANDARARollingPointPairList _graphValues = new LANDARARollingPointPairList(Params.Constants.GRAPH_PANE_READINGS);
        private DateTime _recordingStart;
        private bool _recording;

        public List<TimeSpan> Chronos = new List<TimeSpan>();
        public List<double> Values = new List<double>();
        public double Min = Double.MaxValue;
        public double Max = Double.MinValue;

        public IPointList GraphValueList
        {
            get { return _graphValues; }
        }

        public void SetGraphValueListCapacity(int capacity)
        {
            lock (this)
            {
                _graphValues = new LANDARARollingPointPairList(_graphValues, capacity);
            }
        }

        public void Add(double value)
        {
            if (Double.IsNaN(value))
                return;
            lock (this)
            {
                _graphValues.Add(value);
                Min = Math.Min(Min, value);
                Max = Math.Max(Max, value);
                if (_recording)
                {
                    Chronos.Add(DateTime.Now - _recordingStart);
                    Values.Add(value);
                }
            }
        }

        public void StartRecording()
        {
            lock (this)
            {
                Chronos.Clear();
                Values.Clear();
                _recordingStart = DateTime.Now;
                _recording = true;
            }
        }

        public void StopRecording()
        {
            _recording = false;
        }

        /// <summary>
        /// Keeps only the readings taken within the test time.
        /// </summary>
        public void Finalize(TimeSpan testTime)
        {
            lock (this)
            {
                int count = Chronos.FindIndex(t => t > testTime);
                if (count >= 0)
                {
                    Chronos.RemoveRange(count, Chronos.Count - count);
                    Values.RemoveRange(count, Values.Count - count);
                }
            }
        }
    }
}
