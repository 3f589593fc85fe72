using System;
using GarteVio.Models.SysInfo;

public static class SensorFormatterExtensions
{
	/// <summary>
	/// Picks the display formatter by sensor class only; the device type does not affect the
	/// choice. Classes without a formatter of their unit get the plain number. Any class not
	/// listed throws.
	/// </summary>
	public static System.Func<double, string> GetFormatter(this SensorClass sensorClass, DeviceType deviceType)
	{
		return sensorClass switch
		{
			SensorClass.Temperature => (Func<double, string>)ValueFormatter.FormatDecimal, 
			SensorClass.Voltage => (Func<double, string>)ValueFormatter.FormatDecimal, 
			SensorClass.Fan => (Func<double, string>)ValueFormatter.FormatDecimal, 
			SensorClass.Frequency => (Func<double, string>)ValueFormatter.FormatFrequency, 
			SensorClass.Power => (Func<double, string>)ValueFormatter.FormatDecimal, 
			SensorClass.Usage => (Func<double, string>)ValueFormatter.FormatPercentage, 
			SensorClass.Other => (Func<double, string>)ValueFormatter.FormatDecimal, 
			_ => throw new ArgumentOutOfRangeException(StringResolver.ResolveString(-406595215), (object)sensorClass, (string)null), 
		};
	}
}
