/*
 * Presents one schedule period to data binding as an icon category, a display name and a duration
 * text, each computed on read from the wrapped SchedulePeriod. Nothing is cached, so a single
 * refresh with an empty property name is raised in three cases: the period is replaced, the period
 * reports a change of its own, or the Localizer changes.
 */
using System;
using System.ComponentModel;
using LANDARA.Data.Schedule;
using LANDARA.Models.Tests;

namespace CpuStressUi
{
	public sealed class SchedulePeriodViewModel : ViewModelBase, INotifyPropertyChanged
	{
		private SchedulePeriod _period;

		private readonly Localizer _localizer;

		public SchedulePeriodViewModel(Localizer localizer)
		{
			_localizer = localizer;
			_localizer.PropertyChanged += OnLocalizerPropertyChanged;
		}

		public SchedulePeriod Period
		{
			get
			{
				return _period;
			}
			// The old period is unsubscribed so its changes no longer raise events here.
			set
			{
				if (_period != null)
				{
					_period.PropertyChanged -= OnPeriodPropertyChanged;
				}
				_period = value;
				if (_period != null)
				{
					_period.PropertyChanged += OnPeriodPropertyChanged;
				}
				// An empty property name makes bindings re-read Icon, Name and Duration together.
				RaisePropertyChanged(string.Empty);
			}
		}

		public TestCategory Icon
		{
			get
			{
				// With no period the Cpu icon is shown; a TestType outside the listed cases throws
				// ArgumentOutOfRangeException.
				if (_period == null)
				{
					return TestCategory.Cpu;
				}
				return _period.TestType switch
				{
					TestType.CpuLandara => TestCategory.Cpu, 
					TestType.CpuLinpack => TestCategory.Cpu, 
					TestType.Memtest => TestCategory.Memory, 
					TestType.Gpu3D => TestCategory.Gpu, 
					TestType.GpuMemtest => TestCategory.Gpu, 
					TestType.PowerSupply => TestCategory.PowerSupply, 
					TestType.MonitoringOnly => TestCategory.Magnifier, 
					_ => throw new ArgumentOutOfRangeException(), 
				};
			}
		}

		public string Name
		{
			get
			{
				if (_period == null)
				{
					return string.Empty;
				}
				// Only the monitoring-only name goes through the Localizer, so it alone follows
				// language changes; the other names come from AppInfo.
				return _period.TestType switch
				{
					TestType.CpuLandara => AppInfo.CpuLandaraName, 
					TestType.CpuLinpack => AppInfo.CpuLinpackName, 
					TestType.Memtest => AppInfo.MemtestName, 
					TestType.Gpu3D => AppInfo.Gpu3DName, 
					TestType.GpuMemtest => AppInfo.GpuMemtestName, 
					TestType.PowerSupply => AppInfo.PowerSupplyName, 
					TestType.MonitoringOnly => _localizer[StringResolver.Get(-363415890)], 
					_ => throw new ArgumentOutOfRangeException(), 
				};
			}
		}

		public string Duration
		{
			get
			{
				if (_period == null)
				{
					return string.Empty;
				}
				// Infinite periods are handled first, so Duration is only formatted for finite
				// ones.
				if (_period.IsInfinite)
				{
					return StringResolver.Get(-363415922);
				}
				// Whole hours print as hours, anything else as total minutes. For example, 120
				// minutes gives 2 with the hour suffix and 90 gives 90 with the minute suffix.
				// Zero minutes also passes the test and gives 0 with the hour suffix; seconds are
				// dropped by the cast.
				if ((int)_period.Duration.TotalMinutes % 60 == 0)
				{
					return (int)_period.Duration.TotalHours + StringResolver.Get(-363415905);
				}
				return (int)_period.Duration.TotalMinutes + StringResolver.Get(-363415914);
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;

		private void RaisePropertyChanged(string propertyName)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		private void OnPeriodPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			RaisePropertyChanged(string.Empty);
		}

		/// <summary>
		/// Needed because Name reads the Localizer for the monitoring-only case.
		/// </summary>
		private void OnLocalizerPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			RaisePropertyChanged(string.Empty);
		}
	}
}
