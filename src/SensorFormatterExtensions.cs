using System;
using GarteVio.Models.SysInfo;

public static class SensorFormatterExtensions
{
	/// <summary>
	/// Picks the display formatter by sensor class only; the device type does not affect the
	/// choice. Any class not listed throws.
	/// </summary>
	public static System.Func<double, string> GetFormatter(this SensorClass sensorClass, DeviceType deviceType)
	{
		return sensorClass switch
		{
			SensorClass.Temperature => (Func<double, string>)ValueFormatter.FormatPercentage, 
			SensorClass.Voltage => (Func<double, string>)ValueFormatter.FormatMegabytes, 
			SensorClass.Fan => (Func<double, string>)ValueFormatter.FormatMilliseconds, 
			SensorClass.Frequency => (Func<double, string>)ValueFormatter.FormatRate, 
			SensorClass.Power => (Func<double, string>)ValueFormatter.FormatGigabytes, 
			SensorClass.Usage => (Func<double, string>)ValueFormatter.FormatMicroseconds, 
			SensorClass.Other => (Func<double, string>)ValueFormatter.FormatNanoseconds, 
			_ => throw new ArgumentOutOfRangeException(StringResolver.ResolveString(-406595215), (object)sensorClass, (string)null), 
		};
	}
}
