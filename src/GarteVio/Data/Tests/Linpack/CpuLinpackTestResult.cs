/*
 * Test result for the Linpack CPU test whose ThreadCount, MemoryUsed and Version raise a change
 * notification through RaisePropertyChanged2 only when the value actually changes.
 */
using GarteVio.Interfaces.Models.Tests.CpuLinpack;
using GarteVio.Models.Tests;

namespace GarteVio.Data.Tests.Linpack
{
    public class CpuLinpackTestResult : TestResult
    {
        private int _ThreadCount;
        private int _MemoryUsed;
        private CpuLinpackVersion _Version;

        public CpuLinpackTestResult()
        {
            TestType = TestType.CpuLinpack;
        }

        /// <summary>
        /// Copies the configured Memory into MemoryUsed and the Version, and resets ThreadCount to
        /// 0; the config's Threads value is not carried over.
        /// </summary>
        public void Init(CpuLinpackConfig config)
        {
            // When ThreadCount is already 0 this raises nothing, because the setter ignores equal
            // values.
            ThreadCount = 0;
            MemoryUsed = config.Memory;
            Version = config.Version;
        }

        public int ThreadCount
        {
            get => _ThreadCount;
            set
            {
                if (value == _ThreadCount) return;
                _ThreadCount = value;
                RaisePropertyChanged2(nameof(ThreadCount));
            }
        }

        public int MemoryUsed
        {
            get => _MemoryUsed;
            set
            {
                if (value == _MemoryUsed) return;
                _MemoryUsed = value;
                RaisePropertyChanged2(nameof(MemoryUsed));
            }
        }

        public CpuLinpackVersion Version
        {
            get => _Version;
            set
            {
                if (value == _Version) return;
                _Version = value;
                RaisePropertyChanged2(nameof(Version));
            }
        }
    }
}
