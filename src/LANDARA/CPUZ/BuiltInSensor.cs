/*
 * Holds one sensor reading as public fields: index, name and float value. The constructors set
 * index and name, and optionally the value, which otherwise stays 0.
 */
using System;

namespace LANDARA.CPUZ
{
    public class BuiltInSensor
    {
        public int Index;
        public string Name;
        public float Value;

        public BuiltInSensor()
        {
        }

        public BuiltInSensor(int index, string name)
        {
            Name = name;
            Index = index;
        }

        public BuiltInSensor(int index, string name, float value)
        {
            Name = name;
            Index = index;
            Value = value;
        }
    }
}
