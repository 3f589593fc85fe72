using System.Collections.Generic;
using GarteVio.Models.SysInfo.HwInfo;

#pragma warning disable 1591

/// <summary>
/// Memory information source with numbered counters. Only counters 01 to 11 have setters, and each
/// setter is separate from the getter that shares its number.
/// </summary>
public interface IBenchmarkCounters {
    HardwareComponent GetComponent();
    List<HwInfoComponentSection> GetSections();
    List<IMemoryModuleInfo> GetItems();
    int GetCounter01();
    string GetLabel();
    int GetCounter02();
    int GetCounter03();
    int GetCounter04();
    int GetCounter05();
    int GetCounter06();
    int GetCounter07();
    int GetCounter08();
    int GetCounter09();
    int GetCounter10();
    int GetCounter11();
    int GetCounter12();
    int GetCounter13();
    int GetCounter14();
    int GetCounter15();
    int GetCounter16();
    void SetCounter01(int value);
    int GetCounter17();
    void SetCounter02(int value);
    int GetCounter18();
    void SetCounter03(int value);
    int GetCounter19();
    void SetCounter04(int value);
    int GetCounter20();
    void SetCounter05(int value);
    int GetCounter21();
    void SetCounter06(int value);
    int GetCounter22();
    void SetCounter07(int value);
    int GetCounter23();
    void SetCounter08(int value);
    int GetCounter24();
    void SetCounter09(int value);
    int GetCounter25();
    void SetCounter10(int value);
    int GetCounter26();
    void SetCounter11(int value);
    int GetCounter27();
    int GetCounter28();
    int GetCounter29();
    int GetCounter30();
    int GetCounter31();
    int GetCounter32();
    int GetCounter33();
    int GetCounter34();
    int GetCounter35();
    /// <summary>
    /// Unlike the integer counters, the measurement and the scale are floating point.
    /// </summary>
    double GetTemperature();
    double GetPhysicalMemoryMiB();
    string? Type { get; set; }
    float GetScale();
    /// <summary>
    /// Reset clears values set through the setters.
    /// </summary>
    void Reset();
}
