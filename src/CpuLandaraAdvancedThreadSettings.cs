/*
 * Holds the thread and core options for one CPU test and turns the cycle and swap intervals into
 * milliseconds. The constructor sets the defaults: both modes disabled, swap every 5 seconds,
 * cycle every 3 seconds and an empty core list. Newtonsoft.Json then overwrites any values that
 * are present in the saved data. Both public getters pass their own interval and unit to one
 * shared conversion switch.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using GarteVio.Interfaces.Models.Tests.CpuLandara;

public sealed class CpuLandaraAdvancedThreadSettings
{
	public CpuLandaraAdvancedThreadSettings()
	{
		CoreActive = new List<int>();
		CycleActiveCore = CpuLandaraAdvancedThreadSettingsCycle.Disabled;
		SwapActiveCore = CpuLandaraAdvancedThreadSettingsSwap.Disabled;
		SwapActiveCoreInterval = 5;
		CycleActiveCoreInterval = 3;
		CycleActiveCoreIntervalUnit = CpuLandaraAdvancedThreadSettingsTimeUnit.Seconds;
		SwapActiveCoreIntervalUnit = CpuLandaraAdvancedThreadSettingsTimeUnit.Seconds;
	}

	public CpuLandaraAdvancedThreadSettingsThreads ThreadSettingsThreads { get; set; }

	public CpuLandaraAdvancedThreadSettingsCycle CycleActiveCore { get; set; }

	public CpuLandaraAdvancedThreadSettingsSwap SwapActiveCore { get; set; }

	public int CycleActiveCoreInterval { get; set; }

	public CpuLandaraAdvancedThreadSettingsTimeUnit CycleActiveCoreIntervalUnit { get; set; }

	public int SwapActiveCoreInterval { get; set; }

	public CpuLandaraAdvancedThreadSettingsTimeUnit SwapActiveCoreIntervalUnit { get; set; }

	/// <summary>
	/// Replace makes the deserializer assign a new list rather than add saved entries to the list
	/// created in the constructor.
	/// </summary>
	[JsonProperty(ObjectCreationHandling = ObjectCreationHandling.Replace)]
	public List<int> CoreActive { get; set; }
	public int GetCycleActiveCoreIntervalMs()
	{
		return GetIntervalUnitMilliseconds(CycleActiveCoreInterval, CycleActiveCoreIntervalUnit);
	}

	public int GetSwapActiveCoreIntervalMs()
	{
		return GetIntervalUnitMilliseconds(SwapActiveCoreInterval, SwapActiveCoreIntervalUnit);
	}

	/// <summary>
	/// Each unit scales the interval by a fixed factor, so 3 Seconds gives 3000 and 2 Minutes gives
	/// 120000. The product is an int and no range check is made here.
	/// </summary>
	private static int GetIntervalUnitMilliseconds(int interval, CpuLandaraAdvancedThreadSettingsTimeUnit unit)
	{
		switch (unit)
		{
			case CpuLandaraAdvancedThreadSettingsTimeUnit.Milliseconds:
				return interval;
			case CpuLandaraAdvancedThreadSettingsTimeUnit.Seconds:
				return interval * 1000;
			case CpuLandaraAdvancedThreadSettingsTimeUnit.Minutes:
				return interval * 60000;
			case CpuLandaraAdvancedThreadSettingsTimeUnit.Hours:
				return interval * 3600000;
			// A unit value outside the four listed cases throws ArgumentOutOfRangeException.
			default:
				throw new System.ArgumentOutOfRangeException();
		}
	}
}
