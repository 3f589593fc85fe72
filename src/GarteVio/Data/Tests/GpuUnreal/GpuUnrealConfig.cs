/*
 * Settings for the Unreal GPU load test, grouped into steady, variable and switching intensity
 * values. The constructor selects Variable intensity but gives the steady, variable and switch
 * values defaults too, so any intensity type can be chosen later with usable numbers.
 * GpuUnrealTestResult.Init copies these values, turning the interval TimeSpan into whole seconds.
 */
using GarteVio.Interfaces.Models.Tests.GpuUnreal;
using System;
using System.Collections.Generic;

namespace GarteVio.Data.Tests.GpuUnreal
{
    public class GpuUnrealConfig : Placeholder
    {
        public GpuUnrealConfig()
        {
            IntensityType = GpuUnrealIntensityType.Variable;
            SteadyLoad = 30;
            VariableMinIntensity = 10;
            VariableMaxIntensity = 60;
            // Thirty seconds; GpuUnrealTestResult.Init stores this as an int of whole seconds, so
            // any fractional part is dropped.
            VariableIntensityIncreaseIntervalTimeSpan = new TimeSpan(0, 0, 30);
            VariableIntensityIncreaseStep = 4;
            SwitchInterval = 500;
            SwitchFirstIntensity = 20;
            SwitchSecondIntensity = 80;
            GpuIndexes = new List<int>();
            TestAllGpus = false;
        }

        public GpuUnrealIntensityType IntensityType { get; set; }

        /// <summary>
        /// Not assigned by the constructor, so it starts at the enum's default value.
        /// </summary>
        public GpuUnrealSteadyIntensityType SteadyIntensityType { get; set; }

        /// <summary>
        ///     Static load, between 0-100%
        /// </summary>
        public int SteadyLoad { get; set; }

        public TimeSpan VariableIntensityIncreaseIntervalTimeSpan { get; set; }
        public int VariableIntensityIncreaseStep { get; set; }
        public int VariableMinIntensity { get; set; }
        public int VariableMaxIntensity { get; set; }

        /// <summary>
        ///     Amount of Milliseconds between each intensity switch
        /// </summary>
        public int SwitchInterval { get; set; }

        /// <summary>
        ///     First intensity of the load, between 0-100%
        /// </summary>
        public int SwitchFirstIntensity { get; set; }

        /// <summary>
        ///     Second intensity of the load, between 0-100%
        /// </summary>
        public int SwitchSecondIntensity { get; set; }

        /// <summary>
        /// Starts as an empty list rather than null; neither this nor TestAllGpus is copied by
        /// GpuUnrealTestResult.Init.
        /// </summary>
        public List<int> GpuIndexes { get; set; }

        public bool TestAllGpus { get; set; }
    }
}
