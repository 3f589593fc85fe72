/*
 * Supplies hardware information as a tree root, component sections, memory module items and a core
 * count. It also exposes a timing string and numbered integer timing and property slots. A sensor
 * value, a float value and a settable Type string complete the contract. Timing slots run from 1
 * to 32, and each is readable.
 */
using System.Collections.Generic;

using GarteVio.Models.SysInfo.HwInfo;

public interface IHardwareInfoCollector
{
    HwInfoTreeNode GetHwInfo();

    List<HwInfoComponentSection> GetSections();

    List<IMemoryModuleInfo> GetItems();

    int GetCoreCount();

    string GetTimingString();

    int GetTimingSlot1();

    int GetTimingSlot2();

    int GetTimingSlot3();

    int GetTimingSlot4();

    int GetTimingSlot5();

    int GetTimingSlot6();

    int GetTimingSlot7();

    int GetTimingSlot8();

    int GetTimingSlot9();

    int GetTimingSlot10();

    int GetTimingSlot11();

    int GetTimingSlot12();

    int GetTimingSlot13();

    int GetTimingSlot14();

    int GetTimingSlot15();

    /// <summary>
    /// Timing slots 15 through 25 are the only ones with setters; every other timing slot is
    /// read-only through this interface.
    /// </summary>
    void SetTimingSlot15(int value);

    int GetTimingSlot16();

    void SetTimingSlot16(int value);

    int GetTimingSlot17();

    void SetTimingSlot17(int value);

    int GetTimingSlot18();

    void SetTimingSlot18(int value);

    int GetTimingSlot19();

    void SetTimingSlot19(int value);

    int GetTimingSlot20();

    void SetTimingSlot20(int value);

    int GetTimingSlot21();

    void SetTimingSlot21(int value);

    int GetTimingSlot22();

    void SetTimingSlot22(int value);

    int GetTimingSlot23();

    void SetTimingSlot23(int value);

    int GetTimingSlot24();

    void SetTimingSlot24(int value);

    int GetTimingSlot25();

    void SetTimingSlot25(int value);

    int GetTimingSlot26();

    int GetTimingSlot27();

    int GetTimingSlot28();

    int GetTimingSlot29();

    int GetTimingSlot30();

    int GetTimingSlot31();

    int GetTimingSlot32();

    /// <summary>
    /// The two property slots are separate from the timing slots, and both are read-only.
    /// </summary>
    int GetPropertySlot1();

    int GetPropertySlot2();

    double GetSensorValue();

    string Type { get; set; }

    float GetFloatValue();

    void Initialize();
}
