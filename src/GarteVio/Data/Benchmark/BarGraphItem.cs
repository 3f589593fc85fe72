/*
 * Plain data for one bar of a benchmark bar graph: title, subtitle, integer value, item type, CPU
 * chip id and tooltip entries, with no change notification.
 */
using System.Collections.Generic;
using GarteVio.Models;

namespace GarteVio.Data.Benchmark {
    public sealed class BarGraphItem {
        public BarGraphItem() {
            // Starts as an empty list so callers can add tooltips without a null check, unless the
            // setter later replaces it with null.
            ToolTips = new List<Benchmark.Upload.BarGraphItemToolTip>();
        }

        public string Title {
            get;
            set;
        }

        public string SubTitle {
            get;
            set;
        }

        public List<Benchmark.Upload.BarGraphItemToolTip> ToolTips {
            get;
            set;
        }

        public int Value {
            get;
            set;
        }

        public BarGraphItemType Type {
            get;
            set;
        }

        public string CpuChipId {
            get;
            set;
        }
    }
}
