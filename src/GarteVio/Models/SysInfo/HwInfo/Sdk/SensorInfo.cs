/*
 * Numeric codes that describe a sensor reading: its kind, the point where it is taken, the device
 * group that holds the sensor, and a subtype for each kind. None of these enums carries a string
 * converter attribute, unlike the other models, so members are identified by number. Changing an
 * explicit number, or reordering members that have implicit numbers, changes every value they map
 * to.
 */
using System.Windows;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace GarteVio.Models.SysInfo.HwInfo.Sdk;

/// <summary>
/// The names match SensorClass but the order differs. None takes 0 here, so Temperature is 1 here
/// and 0 there, and Fan is 3 here but 4 there; casting between the two enums by number mismatches.
/// </summary>
public enum ReadingTypeEnum
{
    None,
    Temperature,
    Voltage,
    Fan,
    Current,
    Power,
    Frequency,
    Usage,
    Other,
    All
}

public enum ReadingLocationEnum
{
    /// <summary>
    /// The values are grouped by hundreds: 10–45 for processor and platform points, 100–112 for
    /// graphics, 200–249 for supply rails, then 500 chipset, 600 power supply, 700 storage and
    /// system, 800 chassis, 900 cooling and 1000 ambient. The gaps between groups hold no members.
    /// </summary>
    Unknown = 0,
    Package = 10,
    Core = 11,
    Thread = 12,
    CoreThread = 13,
    Cpu = 14,
    CpuCache = 15,
    Socket = 16,
    CpuSocket = 17,
    CpuCore = 18,
    Uncore = 19,
    Sa = 20,
    RingMesh = 21,
    Bus = 22,
    Pci = 23,
    Pcie = 24,
    Ht = 25,
    Qpi = 26,
    Upi = 27,
    Opi = 28,
    Dmi = 29,
    Nb = 30,
    Soc = 31,
    Memory = 32,
    Edram = 33,
    Imc = 34,
    Mobo = 35,
    Vrm = 36,
    VrmIn = 37,
    VrmOut = 38,
    Mos = 39,
    M2 = 40,
    Dimm2 = 41,
    Io = 42,
    Iod = 43,
    Ioa = 44,
    Aux = 45,
    Gpu = 100,
    GpuCore = 101,
    GpuMem = 102,
    GpuPll = 103,
    Isp = 104,
    MediaEng = 105,
    MediaDec = 106,
    MediaEnc = 107,
    VideoProc = 108,
    GpuCompute = 109,
    Shader = 110,
    Geom = 111,
    Rop = 112,
    RailVcore = 200,
    RailVccin = 201,
    RailP12V = 202,
    RailM12V = 203,
    RailP5V = 204,
    RailM5V = 205,
    Rail5Vsb = 206,
    RailP3_3V = 207,
    RailP3_3Vsb = 208,
    RailVbat = 209,
    RailP2_5V = 210,
    RailP1_5V = 211,
    RailP1_8V = 212,
    RailP1_2V = 213,
    RailP1_1V = 214,
    RailVccio = 215,
    RailCpuIo = 216,
    RailPchIo = 217,
    RailAnalog = 218,
    RailVcc = 219,
    RailVccp = 220,
    RailVpp = 221,
    RailVdd = 222,
    RailVdda = 223,
    RailVddp = 224,
    RailVtt = 225,
    RailDdrVtt = 226,
    RailCpuVtt = 227,
    RailFsbVtt = 228,
    RailVtr = 229,
    RailVref = 230,
    RailVccst = 231,
    RailVccmp = 232,
    RailCpuPll = 233,
    RailSbPll = 234,
    RailDmiPll = 235,
    RailPciePll = 236,
    RailBclkPll = 237,
    RailIgpu = 238,
    RailInput = 239,
    RailOutput = 240,
    RailFbvdd = 241,
    RailFbvddq = 242,
    RailPexvdd = 243,
    RailPcie6P = 244,
    RailPcie8P = 245,
    RailPcie3V3 = 246,
    RailPcie12V = 247,
    RailSram = 248,
    RailVddq = 249,
    Chipset = 500,
    ChipsetNb = 501,
    ChipsetSb = 502,
    ChipsetIoh = 503,
    ChipsetPch = 504,
    Psu = 600,
    PsuInlet = 601,
    PsuOutlet = 602,
    Battery = 700,
    Disk = 701,
    Sata = 702,
    Esata = 703,
    Scsi = 704,
    Usb = 705,
    System = 706,
    Chassis = 800,
    ChassisInlet = 801,
    ChassisOutlet = 802,
    ChassisFront = 803,
    ChassisRear = 804,
    Power = 805,
    Cover = 806,
    Aic = 807,
    PeriphBay = 808,
    ExpBoard = 809,
    Charger = 810,
    Backlight = 811,
    Fan = 900,
    Pump = 901,
    CoolingLiquid = 902,
    WaterIn = 903,
    WaterOut = 904,
    WaterblockIn = 905,
    WaterblockOut = 906,
    WaterPump = 907,
    Radiator = 908,
    Ambient = 1000,
    Opt = 1001,
    Ext = 1002,
}

public enum SensorLocationEnum
{
    /// <summary>
    /// Same scheme on a smaller scale: 10–23 for whole devices, 100–103 for voltage regulators and
    /// 200 for auxiliary.
    /// </summary>
    Unknown = 0,
    System = 10,
    Cpu = 11,
    Mobo = 12,
    Gpu = 13,
    Chipset = 14,
    Disk = 15,
    Network = 16,
    Memory = 17,
    Battery = 18,
    Ups = 19,
    Chassis = 20,
    Psu = 21,
    Cooler = 22,
    AcAdapter = 23,
    Vrm = 100,
    VrmCore = 101,
    VrmMem = 102,
    VrmAux = 103,
    Aux = 200,
}

/// <summary>
/// This enum and the subtype enums below start at 0 and have no explicit numbers, so each value is
/// its position. Inserting a member shifts every value after it.
/// </summary>
public enum TemperatureTypeEnum
{
    Abs,
    Offset,
    Ctl
}

public enum VoltageTypeEnum
{
    Abs,
    Offset,
    Vid
}

public enum UsageTypeEnum
{
    Utilization,
    UtilizationAvg,
    StateResidency,
    ClockModulation,
    ActivityRead,
    ActivityWrite,
    ActivityTotal,
    ChargeLevel,
    Health
}

public enum CurrentTypeEnum
{
    Consumption
}

/// <summary>
/// Frequency and ChargeLevel also appear in other enums here. As separate types they do not clash,
/// but their numbers differ: OtherTypeEnum.Frequency is 24, while ClockTypeEnum.Frequency is 0.
/// </summary>
public enum OtherTypeEnum
{
    Boolean,
    ClockRatio,
    MemoryUsed,
    MemoryFree,
    MemoryLoad,
    MemoryTiming,
    TempThrottling,
    TempCritical,
    PowerLimiting,
    PerfLimiting,
    SpeedGts,
    SpeedGbps,
    Pressure,
    Flow,
    FlowLm,
    Efficiency,
    ErrorCount,
    Failure,
    Warning,
    DataWritten,
    DataRead,
    RateRead,
    RateWrite,
    Intrusion,
    Frequency,
    Fps,
    AcRating,
    Capacity,
    ChargeLevel,
    ChargeRate,
    WearLevel,
    RemTime,
    C0Residency,
    C1Residency,
    C2Residency,
    C3Residency,
    C4Residency,
    C5Residency,
    C6Residency,
    C7Residency,
    C8Residency,
    C9Residency,
    C10Residency,
    Noise
}

public enum FanTypeEnum
{
    Standard,
    Percent,
    Duty,
    Pump,
    Lc
}

public enum ClockTypeEnum
{
    Frequency,
    Effective
}

public enum PowerTypeEnum
{
    Consumption,
    ConsumptionPerc,
    ConsumptionNorm,
    Limit
}
