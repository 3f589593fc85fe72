/*
 * Declares the enumerations for SIMD and instruction-set choice, data set size, selection,
 * display, hardware, sensors and test status. Json.NET writes the types marked with
 * StringEnumConverter by member name. HardwareType, SensorGrouping, SensorType and TestStatus have
 * no converter, so they are written as integers.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace App.Diagnostics
{
    [JsonConverter(typeof(StringEnumConverter))]
    public enum SimdMode
    {
        /// <summary>
        /// Auto is explicitly 9 rather than the next value, 2, so integer casts or stored numbers
        /// must use 9.
        /// </summary>
        Auto = 9,
        Sse = 0,
        Avx = 1
    }

    [JsonConverter(typeof(StringEnumConverter))]
    public enum DataSetSize
    {
        SmallDataSet,
        MediumDataSet,
        LargeDataSet
    }

    [JsonConverter(typeof(StringEnumConverter))]
    public enum SelectionFilter
    {
        All,
        OnlyChecked
    }

    public enum HardwareType
    {
        Cpu,
        Gpu,
        PowerSupply,
        Motherboard,
        Storage,
        Memory,
        Magnifier,
        Other
    }

    [JsonConverter(typeof(StringEnumConverter))]
    public enum ResultDisplayMode
    {
        SingleTable,
        TableAndGraph
    }

    [JsonConverter(typeof(StringEnumConverter))]
    public enum InstructionSet
    {
        Sse,
        Avx,
        Avx2,
        Avx512,
        /// <summary>
        /// Unlike SimdMode, Auto here takes the implicit value 4 and follows the concrete sets.
        /// </summary>
        Auto
    }

    public enum SensorGrouping
    {
        DeviceName,
        SensorClass
    }

    public enum SensorType
    {
        /// <summary>
        /// None is 0, so an unassigned SensorType reads as None.
        /// </summary>
        None,
        Temperature,
        Voltage,
        Fan,
        Current,
        Power,
        Frequency,
        Usage,
        Other
    }

    public enum TestStatus
    {
        /// <summary>
        /// Waiting is 0, the default for an unset TestStatus.
        /// </summary>
        Waiting,
        Idle,
        Testing,
        Finished,
        Cancelled,
        Overheat,
        Crashed,
        MissingDependency,
        TestDurationLimited,
        ErrorFound
    }
}
