/*
 * Orders sensors by Class first, then by Pos, returning the difference of each pair.
 */
using System.Collections.Generic;


namespace LANDARA.Monito
{
    public class SensorComparer : IComparer<Sensor>
    {
        public int Compare(Sensor s1, Sensor s2)
        {
            if (s1.Class != s2.Class)
                return (int)s1.Class - (int)s2.Class;
            return s1.Pos - s2.Pos;
    }
}
}
