/*
 * Backs a pair of usage graphs for one device. The constructor takes two sensor graph view models,
 * and Initialize binds them to the selected and default devices of a DeviceUsageInfo, dropping
 * either graph whose device is missing. Name, the two visibility properties and DoUpdate then read
 * or forward to that state, so Initialize must run before those getters are used. Any localizer
 * change raises one property change notification again.
 */
using System;
using System.Collections.Generic;

using System.ComponentModel;
using System.Windows;

namespace App.Ui
{
	public sealed class UsageGraphsViewModel : NotifyPropertyChangedBase, IUsageGraphsViewModel, IUpdatableItem, System.ComponentModel.INotifyPropertyChanged
	{
		private readonly ILocalizer localizer;
		
		private DeviceUsageInfo deviceUsageInfo;
		
		private bool doUpdate;
		
		private ISensorGraphViewModel firstGraphViewModel;
		
		private ISensorGraphViewModel secondGraphViewModel;

		public UsageGraphsViewModel(ILocalizer localizer, ISensorGraphViewModel firstGraph, ISensorGraphViewModel secondGraph)
		{
			this.localizer = localizer;
			this.localizer.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.OnLocalizerPropertyChanged);
			this.FirstOxyGraphSingleLineUserControlViewModel = firstGraph;
			this.FirstOxyGraphSingleLineUserControlViewModel.YAxisMinimumMaxValue = 100d;
			this.SecondOxyGraphSingleLineUserControlViewModel = secondGraph;
			this.SecondOxyGraphSingleLineUserControlViewModel.YAxisMinimumMaxValue = 100d;
		}

		public ISensorGraphViewModel FirstOxyGraphSingleLineUserControlViewModel
		{
			get
			{
				return this.firstGraphViewModel;
			}
			private set
			{
				this.firstGraphViewModel = value;
			}
		}

		public ISensorGraphViewModel SecondOxyGraphSingleLineUserControlViewModel
		{
			get
			{
				return this.secondGraphViewModel;
			}
			private set
			{
				this.secondGraphViewModel = value;
			}
		}

		public string Name
		{
			get
			{
				// A device name equal to the first resolved string is replaced by the localized
				// text looked up under another resolved key.
				if ((this.deviceUsageInfo.DeviceName == StringResolver.ResolveString(-406608402))) {
					return this.localizer[StringResolver.ResolveString(-406668104)];
				}
				string text = this.deviceUsageInfo.DeviceName;
				// Up to three prefixes are stripped in this fixed order, removing 6, 3 and then 5
				// characters followed by any leading whitespace; a name matching none of them
				// comes back unchanged.
				if (text.StartsWith(StringResolver.ResolveString(-406599708), StringComparison.InvariantCultureIgnoreCase)) {
					text = text.Remove(0, 6).TrimStart(Array.Empty<char>());
				}
				if (text.StartsWith(StringResolver.ResolveString(-406668066), StringComparison.InvariantCultureIgnoreCase)) {
					text = text.Remove(0, 3).TrimStart(Array.Empty<char>());
				}
				if (text.StartsWith(StringResolver.ResolveString(-406668060), StringComparison.InvariantCultureIgnoreCase)) {
					text = text.Remove(0, 5).TrimStart(Array.Empty<char>());
				}
				return text;
			}
		}

		public System.Windows.Visibility IsUsageGraph1Visible
		{
			get
			{
				// Tests the same selected device that decided in Initialize whether the first
				// graph was kept.
				if (this.deviceUsageInfo.GetSelectedDevice() != null)
				{
					return System.Windows.Visibility.Visible;
				}
				return System.Windows.Visibility.Collapsed;
			}
		}

		public System.Windows.Visibility IsUsageGraph2Visible
		{
			get
			{
				if (this.deviceUsageInfo.GetDefaultDevice() != null)
				{
					return System.Windows.Visibility.Visible;
				}
				return System.Windows.Visibility.Collapsed;
			}
		}

		public bool DoUpdate
		{
			get
			{
				return this.doUpdate;
			}
			set
			{
				// Children are updated only when SetStruct reports a change, so setting the same
				// value again does nothing; the null checks cover graphs that Initialize removed.
				if (!this.SetStruct<System.Boolean>(ref this.doUpdate, value, null, StringResolver.ResolveString(-406625212)))
				{
					return;
				}
				if (this.FirstOxyGraphSingleLineUserControlViewModel != null)
				{
					this.FirstOxyGraphSingleLineUserControlViewModel.DoUpdate = value;
				}
				if (this.SecondOxyGraphSingleLineUserControlViewModel != null)
				{
					this.SecondOxyGraphSingleLineUserControlViewModel.DoUpdate = value;
				}
			}
		}

		public void Initialize(DeviceUsageInfo info)
		{
			this.deviceUsageInfo = info;
			if ((this.deviceUsageInfo.GetSelectedDevice() != null))
			{
				this.FirstOxyGraphSingleLineUserControlViewModel.UpdateSensor(this.deviceUsageInfo.GetSelectedDevice());
			}
			else
			{
				// With no selected device the first graph view model is discarded, and later
				// DoUpdate changes skip it.
				this.FirstOxyGraphSingleLineUserControlViewModel = null;
			}
			if ((this.deviceUsageInfo.GetDefaultDevice() != null))
			{
				this.SecondOxyGraphSingleLineUserControlViewModel.UpdateSensor(this.deviceUsageInfo.GetDefaultDevice());
				return;
			}
			this.SecondOxyGraphSingleLineUserControlViewModel = null;
		}

		private void OnLocalizerPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			// Raised for every localizer property change, whichever property it was.
			this.RaisePropertyChanged2(StringResolver.ResolveString(-406600991));
		}
	}
}
