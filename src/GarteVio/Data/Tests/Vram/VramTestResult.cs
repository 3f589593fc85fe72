/*
 * Live VRAM test result whose Cycle and Memory setters raise a change notice through
 * RaisePropertyChanged2 only when the value differs; the constructor fixes TestType to Vram.
 */
using GarteVio.Models.Tests;

namespace GarteVio.Data.Tests.Vram
{
    public class VramTestResult : TestResult
    {
        private int _cycle;
        private int _memory;

        public VramTestResult()
        {
            TestType = TestType.Vram;
        }

        public void Init(VramConfig config)
        {
        }

        public int Cycle
        {
            get
            {
                return _cycle;
            }
            set
            {
                if (value == _cycle)
                {
                    return;
                }

                _cycle = value;
                RaisePropertyChanged2(nameof(Cycle));
            }
        }

        /// <summary>
        /// Memory starts at 0 and is set by the running test; this class fixes no unit for it.
        /// </summary>
        public int Memory
        {
            get
            {
                return _memory;
            }
            set
            {
                if (value == _memory)
                {
                    return;
                }

                _memory = value;
                RaisePropertyChanged2(nameof(Memory));
            }
        }
    }
}
