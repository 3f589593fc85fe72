/*
 * Sensor that reports a current frequency in MHz, read by index from the system-info wrapper's
 * frequency list and classified under the SysInfo class and Freq subclass. Its string properties
 * format readings with up to two decimals and return "N/A" for missing values, and FormatValue
 * applies the same format to arbitrary values.
 */
using System;
using LANDARA.CPUZ;
using System.Xml.Serialization;

namespace LANDARA.Monito
{
    public class FreqSensor : Sensor
    {
        [XmlIgnore]
        public const string ReadingExtension = "MHz";

        public FreqSensor() : base()
        {
            this.Type = SensorType.Freq;
        }
        public FreqSensor(int pos, string name, string customName) : base(pos, name, customName)
        {
            this.Type = SensorType.Freq;
            // _pos is the index that _GetReading uses into AllFreqs.
            this._pos = pos;
        }
        public FreqSensor( int pos, string name, string customName, SensorType type) : base(pos, name, customName, type)
        {
            // The type argument is passed to the base and then replaced by Freq.
            this.Type = SensorType.Freq;
        }

        public override SensorClass Class
        {
            get
            {
                return SensorClass.SysInfo;
            }
        }

        public override SensorSubClass SubClass
        {
            get
            {
                return SensorSubClass.Freq;
            }
        }
        protected override double _GetReading()
        {
            double retVal = LANDARA.CPUZ.SysInfoWrapper.Instance.AllFreqs[_pos].CurrentFreq;

            return retVal;
        }

        [XmlIgnore]
        public override string StringValue
        {
            get
            {
                // Both -1 and NaN count as no reading; otherwise, for example, 1234.5678 becomes
                // "1234.57".
                if (this.Value == -1 || Double.IsNaN(this.Value) == true)
                {
                    return "N/A";
                }
                return this._value.ToString("0.##");
            }
        }

        [XmlIgnore]
        public override string StringValueExt
        {
            get
            {
                if (this.Value == -1 || Double.IsNaN(this.Value))
                {
                    return "N/A";
                }
                // Appends MHz with no space, so 800 becomes "800MHz".
                return this.StringValue + this.Extension;
            }
        }

        [XmlIgnore]
        public override string Extension
        {
            get
            {
                return FreqSensor.ReadingExtension;
            }
        }

        public override string FormatValue(double value, bool includeExtension)
        {
            // Unlike StringValue, this uses MinValue and MaxValue as the missing-value markers
            // rather than -1, so -1 formats as "-1".
            if (value == Double.MinValue || value == Double.MaxValue || Double.IsNaN(value))
            {
                return "N/A";
            }
            else
            {
                if (includeExtension)
                {
                    return value.ToString("0.##") + this.Extension;
                }
                else
                {
                    return value.ToString("0.##");
                }
            }
        }
    }
}
