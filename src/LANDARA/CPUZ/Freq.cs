/*
 * Tracks one CPU, bus, GPU or GPU memory frequency, identified by its kind and position. The
 * constructor fixes the display name once. Refresh then fills CurrentFreq and OriginalFreq, and
 * raises MaxFreq as a running peak until ResetMaxFreq clears it. FreqList holds these entries and
 * looks them up by kind or by position.
 */
using System.Collections.Generic;

namespace LANDARA.CPUZ
{
    public sealed class Freq
    {
        #region Public

        public FreqType FType;
        public int Pos;
        public double CurrentFreq;
        public double OriginalFreq;
        public double MaxFreq;
        public string Name;

        /// <summary>
        /// Name is set only for the four listed kinds; any other type value leaves it null. The GPU
        /// memory name is the GPU name for the same position with a suffix added.
        /// </summary>
        public Freq(FreqType type, int position)
        {
            FType = type;

            Pos = position;

            switch (type)
            {
                case FreqType.CpuFreq:
                    Name = fh.anm.aif(position);

                    break;
                case FreqType.BusFreq:
                    Name = jq.bmv(-1633143979);

                    break;
                case FreqType.GpuFreq:
                    Name = fh.anm.ald(position);

                    break;
                case FreqType.GpuMemFreq:
                    Name = fh.anm.ald(position) + jq.bmv(-1633143973);

                    break;
            }
        }

        public void Refresh()
        {
            int num = 0;

            switch (FType)
            {
                case FreqType.CpuFreq:
                    CurrentFreq = fh.anm.ain(Pos, 0);
                    OriginalFreq = fh.anm.ais(Pos);

                    break;
                case FreqType.BusFreq:
                    CurrentFreq = fh.anm.aiq();
                    OriginalFreq = fh.anm.ait(0);

                    break;
                // Both GPU kinds query the same num for the position, then differ only in the last
                // argument, 0 versus 4.
                case FreqType.GpuFreq:
                    num = fh.anm.alg(Pos);
                    CurrentFreq = fh.anm.ali(Pos, num, 0);
                    OriginalFreq = fh.anm.alj(Pos, num, 0);

                    break;
                case FreqType.GpuMemFreq:
                    num = fh.anm.alg(Pos);
                    CurrentFreq = fh.anm.ali(Pos, num, 4);
                    OriginalFreq = fh.anm.alj(Pos, num, 4);

                    break;
            }

            // The peak is compared before the infinity check, so an infinite reading can become
            // MaxFreq. A NaN reading never exceeds it.
            if (CurrentFreq > MaxFreq)
            {
                MaxFreq = CurrentFreq;
            }

            // Both infinities are stored as NaN, so after Refresh neither field holds an infinite
            // value.
            if (double.IsInfinity(CurrentFreq))
            {
                CurrentFreq = double.NaN;
            }

            if (double.IsInfinity(OriginalFreq))
            {
                OriginalFreq = double.NaN;
            }
        }

        public void ResetMaxFreq()
        {
            MaxFreq = 0;
        }

        /// <summary>
        /// The bus label has no position part and matches its Name. Any other kind yields an empty
        /// string.
        /// </summary>
        public string SmallName
        {
            get
            {
                switch (FType)
                {
                    case FreqType.CpuFreq:
                        return jq.bmv(-1633143986) + Pos.ToString();

                    case FreqType.BusFreq:
                        return jq.bmv(-1633143979);

                    case FreqType.GpuFreq:
                        return jq.bmv(-1633143950) + Pos.ToString();

                    case FreqType.GpuMemFreq:
                        return jq.bmv(-1633143950) + Pos.ToString() + jq.bmv(-1633143962);

                    default:
                        return string.Empty;
                }
            }
        }

        #endregion
    }

    public sealed class FreqList : List<Freq>
    {
        public FreqList()
        {
        }

        /// <summary>
        /// Returns a new list of the same Freq objects, in order, whose FType matches. It is empty
        /// if none match.
        /// </summary>
        public FreqList FilterByType(FreqType type)
        {
            FreqList list = new FreqList();

            foreach (Freq current in this)
            {
                if (current.FType == type)
                {
                    list.Add(current);
                }
            }

            return list;
        }

        /// <summary>
        /// Returns the first entry with that Pos of any kind, or null, so entries of two kinds at
        /// one position are not told apart.
        /// </summary>
        public Freq FindByPosition(int position)
        {
            foreach (Freq current in this)
            {
                if (current.Pos == position)
                {
                    return current;
                }
            }

            return null;
        }
    }
}
