/*
 * Test result for a 3D GPU test whose Mode, ShaderComplexity and UsageLimit raise a change
 * notification through RaisePropertyChanged2 only when the value actually changes. Init copies
 * these three settings from a Gpu3dConfig; the config's GpuIndexes and TestAllGpus are not copied.
 */
using GarteVio.Interfaces.Models.Tests.Gpu3d;
using GarteVio.Models.Tests;

namespace GarteVio.Data.Tests.Gpu3d
{
    public class Gpu3dTestResult : TestResult
    {
        private Gpu3dMode _Mode;
        private int _ShaderComplexity;
        private int _UsageLimit;
        public Gpu3dTestResult()
        {
            TestType = TestType.Gpu3D;
        }

        public Gpu3dMode Mode
        {
            get => _Mode;
            set
            {
                // Returning early on an equal value means re-applying the same setting, for
                // example through Init, raises no notification.
                if (value == _Mode) return;
                _Mode = value;
                RaisePropertyChanged2(nameof(Mode));
            }
        }

        public int ShaderComplexity
        {
            get => _ShaderComplexity;
            set
            {
                if (value == _ShaderComplexity) return;
                _ShaderComplexity = value;
                RaisePropertyChanged2(nameof(ShaderComplexity));
            }
        }

        public int UsageLimit
        {
            get => _UsageLimit;
            set
            {
                if (value == _UsageLimit) return;
                _UsageLimit = value;
                RaisePropertyChanged2(nameof(UsageLimit));
            }
        }

        public void Init(Gpu3dConfig config)
        {
            Mode = config.Mode;
            UsageLimit = config.UsageLimit;
            ShaderComplexity = config.ShaderComplexity;
        }
    }
}
