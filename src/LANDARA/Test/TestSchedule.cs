using System;

namespace LANDARA.Test
{
    /// <summary>
    /// Duration of a test and its idle periods. TimeSpan.MinValue means no idle period. The idle periods lie
    /// inside TestTime: the first at its start, the second at its end.
    /// </summary>
    public class TestSchedule
    {
        public bool IsInfinite;
        public TimeSpan FirstIdlePeriod = TimeSpan.MinValue;
        public TimeSpan SecondIdlePeriod = TimeSpan.MinValue;
        public TimeSpan TestTime;

        public bool HasFirstIdlePeriod
        {
            get { return FirstIdlePeriod > TimeSpan.Zero; }
        }

        public bool HasSecondIdlePeriod
        {
            get { return SecondIdlePeriod > TimeSpan.Zero; }
        }

        /// <summary>
        /// Lengthens a finite test so that at least one minute of load lies between its idle periods.
        /// Returns true when it changed a value; absent idle periods then read as zero.
        /// </summary>
        public bool Tidy()
        {
            if (IsInfinite)
                return false;
            TimeSpan idle = (HasFirstIdlePeriod ? FirstIdlePeriod : TimeSpan.Zero) + (HasSecondIdlePeriod ? SecondIdlePeriod : TimeSpan.Zero);
            if (TestTime - idle >= TimeSpan.FromMinutes(1))
                return false;
            TestTime = idle + TimeSpan.FromMinutes(1);
            if (!HasFirstIdlePeriod)
                FirstIdlePeriod = TimeSpan.Zero;
            if (!HasSecondIdlePeriod)
                SecondIdlePeriod = TimeSpan.Zero;
            return true;
        }

        public void Clear()
        {
            IsInfinite = false;
            FirstIdlePeriod = TimeSpan.MinValue;
            SecondIdlePeriod = TimeSpan.MinValue;
            TestTime = TimeSpan.Zero;
        }
    }
}
