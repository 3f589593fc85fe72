/*
 * Test result for the Unreal GPU test: Init copies the intensity settings of a GpuUnrealConfig
 * into plain auto-properties, and Intensity is the only property here that reports changes,
 * through SetStruct.
 */
using GarteVio.Interfaces.Models.Tests.GpuUnreal;
using GarteVio.Models.Tests;

namespace GarteVio.Data.Tests.GpuUnreal
{
    public class GpuUnrealTestResult : TestResult
    {
        private int _Intensity;
        public GpuUnrealTestResult()
        {
            TestType = TestType.GpuUnreal;
        }

        /// <summary>
        /// Intensity is not set here, so it keeps whatever value it already had.
        /// </summary>
        public void Init(GpuUnrealConfig config)
        {
            IntensityType = config.IntensityType;
            SteadyIntensityType = config.SteadyIntensityType;
            SteadyLoad = config.SteadyLoad;
            // The int cast truncates the TimeSpan's total seconds toward zero: 30.9 seconds
            // becomes 30.
            VariableIntensityIncreaseInterval = (int)config.VariableIntensityIncreaseIntervalTimeSpan.TotalSeconds;
            VariableIntensityIncreaseStep = config.VariableIntensityIncreaseStep;
            VariableMinIntensity = config.VariableMinIntensity;
            VariableMaxIntensity = config.VariableMaxIntensity;
            SwitchInterval = config.SwitchInterval;
            SwitchFirstIntensity = config.SwitchFirstIntensity;
            SwitchSecondIntensity = config.SwitchSecondIntensity;
        }

        public int Intensity
        {
            get => _Intensity;
            // Writes through SetStruct with the backing field passed by reference; the
            // auto-properties below raise no notification when changed.
            set => SetStruct(ref _Intensity, value, null, nameof(Intensity));
        }

        public GpuUnrealIntensityType IntensityType { get; set; }

        public GpuUnrealSteadyIntensityType SteadyIntensityType { get; set; }

        public int SteadyLoad { get; set; }

        /// <summary>
        /// Holds whole seconds, unlike the TimeSpan the config uses for the same setting.
        /// </summary>
        public int VariableIntensityIncreaseInterval { get; set; }
        public int VariableIntensityIncreaseStep { get; set; }
        public int VariableMinIntensity { get; set; }
        public int VariableMaxIntensity { get; set; }
        public int SwitchInterval { get; set; }
        public int SwitchFirstIntensity { get; set; }
        public int SwitchSecondIntensity { get; set; }
    }
}
