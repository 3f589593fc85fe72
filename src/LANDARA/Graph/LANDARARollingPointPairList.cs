/*
 * Holds a capacity-bounded rolling list of graph points whose X values are assigned as consecutive
 * counters, so callers pass only Y readings.
 */
using System;
using System.Linq;
using ZedGraph;
using LANDARA.Graph;
using LANDARA.Common.Logger;
using LANDARA.Translation;

namespace LANDARA.Graph
{
    public class LANDARARollingPointPairList : RollingPointPairList
    {
        public LANDARARollingPointPairList(int capacity) : base(capacity) 
        {
        }

        public LANDARARollingPointPairList(LANDARARollingPointPairList list, int capacity) : base(capacity, true) 
        {
            // Copies at most capacity points, stopping at the first null entry, and Add reassigns
            // the X values.
            for (int i = 0, l = (capacity < list.Count) ? (capacity) : (list.Count) ; i < l; i++) 
            {
                if (list[i] == null) break;
                this.Add(list[i].Y);
            }
        }
        public void Add(double value) 
        {
            if ( this.Count == 0 ) 
            {
                base.Add(this.Count, value);
            }
            else 
            {
                // For example, after points with X 0 and 1, the next value gets X 2.
                base.Add(this[Count - 1].X + 1, value);
            }

            LoggerInstance.Log.Add("Add(" + value.ToString() + "): Count = " + Count);
        }
    }
}
