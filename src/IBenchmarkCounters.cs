/*
 * Exposes one memory subsystem's readings: the hardware component with its info sections,
 * per-module details, a vendor id, a timing summary string and one integer getter per timing, plus
 * channel counts, temperature, size and frequency. Callers read through getters, and a subset of
 * the read/write turnaround timings can also be written back through paired setters.
 */
using System.Collections.Generic;
using GarteVio.Models.SysInfo.HwInfo;

#pragma warning disable 1591

/// <summary>
/// Memory information source: the timings, the channels and the modules. Only tRdWrScL to tRrd
/// have setters.
/// </summary>
public interface IBenchmarkCounters {
    HardwareComponent GetComponent();
    List<HwInfoComponentSection> GetSections();
    List<IMemoryModuleInfo> GetItems();
    int GetVendorId();
    /// <summary>
    /// Returns all timings as one string, apart from the individual integer getters below.
    /// </summary>
    string GetTimings();
    int GetTCl();
    int GetTRcd();
    int GetTRp();
    int GetTRas();
    int GetTRdRdSc();
    int GetTRdRdScl();
    int GetTRdRdScDlr();
    int GetTRdRdSd();
    int GetTRdRdDd();
    int GetTWrWrSc();
    int GetTWrWrScl();
    int GetTWrWrScDlr();
    int GetTWrWrSd();
    int GetTWrWrDd();
    /// <summary>
    /// From here to SetTRrd each setter sits right after the getter of the same timing, so a value
    /// is read and written as a pair.
    /// </summary>
    int GetTRdWrScL();
    void SetTRdWrScL(int value);
    int GetTRdWrScDlr();
    void SetTRdWrScDlr(int value);
    int GetTRdWr();
    void SetTRdWr(int value);
    int GetTRdWrSd();
    void SetTRdWrSd(int value);
    int GetTRdWrDd();
    void SetTRdWrDd(int value);
    int GetTWrRd();
    void SetTWrRd(int value);
    int GetTWrRdScL();
    void SetTWrRdScL(int value);
    int GetTWrRdScDlr();
    void SetTWrRdScDlr(int value);
    int GetTWrRdSd();
    void SetTWrRdSd(int value);
    int GetTWrRdDd();
    void SetTWrRdDd(int value);
    int GetTRrd();
    void SetTRrd(int value);
    int GetTRtp();
    int GetTWtp();
    int GetTWr();
    int GetTRc();
    int GetTRfc();
    int GetTFaw();
    int GetCommandRate();
    int GetMemoryChannelsSupported();
    int GetMemoryChannelsActive();
    /// <summary>
    /// Unlike the integer timings, the measurement and the frequency are floating point.
    /// </summary>
    double GetTemperature();
    /// <summary>
    /// Size is reported in MiB as a double.
    /// </summary>
    double GetPhysicalMemoryMiB();
    /// <summary>
    /// Type is the only member written as a property, and it is nullable, so readers must handle
    /// null.
    /// </summary>
    string? Type { get; set; }
    float GetFrequency();
    void Reset();
}
