/*
 * Builds the summary for one GPU chosen by index. SelectGpu takes that device from the GPU list in
 * the shared system info, passes each property named in a fixed filter through the formatter into
 * DisplayProperties, and sets ComponentName. Until SelectGpu runs, DisplayProperties is empty and
 * ComponentName is null. When the label store reports a change, an empty property name is raised
 * so that bindings re-read every property.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace GpuMonitor
{
	public sealed class GpuSummaryViewModel : ViewModelBase2, IComponentSummary, INotifyPropertyChanged
	{
		private readonly SystemInfo _applicationState;
		private readonly PropertyFormatter _propertyFormatter;
		private readonly ConfigStore _labelResolver;
		private readonly List<PropertyQuery> _propertyFilter;
		private string _componentName;
		private readonly List<DisplayItem> _displayProperties;
		private int _selectedGpu;

		public GpuSummaryViewModel(SystemInfo applicationState, ConfigStore labelResolver, PropertyFormatter propertyFormatter)
		{
			_applicationState = applicationState;
			_propertyFormatter = propertyFormatter;
			_applicationState.PropertyChanged += OnApplicationState;
			_labelResolver = labelResolver;
			_labelResolver.PropertyChanged += OnLabelResolver;
			_displayProperties = new List<DisplayItem>();

			// The order of this list sets the display order. Names the device does not report are
			// skipped. Each query has an empty group name, which is passed on to the formatter.
			_propertyFilter = new List<PropertyQuery>
			{
				new PropertyQuery { PropertyName = "Name", GroupName = "" },
				new PropertyQuery { PropertyName = "DriverVersion", GroupName = "" },
				new PropertyQuery { PropertyName = "PnpDeviceId", GroupName = "" },
				new PropertyQuery { PropertyName = "AdapterRam", GroupName = "" },
				new PropertyQuery { PropertyName = "NominalRefreshRate", GroupName = "" },
				new PropertyQuery { PropertyName = "CurrentRefreshRate", GroupName = "" },
			};
		}

		/// <summary>
		/// Looks the device up again on every access, using whatever index the last SelectGpu call
		/// stored.
		/// </summary>
		private GpuDevice CurrentGpu => _applicationState.GpuSysInfo.GetProperties()[_selectedGpu];

		public string ComponentName
		{
			get { return _componentName; }
			private set { _componentName = value; }
		}

		public ComponentIconKind IconKind => ComponentIconKind.Gpu;

		public List<DisplayItem> DisplayProperties => _displayProperties;

		public void SelectGpu(int sernsorGroupId)
		{
			_selectedGpu = sernsorGroupId;
			// Clearing first makes a repeated call replace the list instead of appending to it.
			DisplayProperties.Clear();
			foreach (var property in _propertyFilter)
			{
				var prop = CurrentGpu.Properties.FirstOrDefault(p => p.PropertyName == property.PropertyName);
				if (prop != null) DisplayProperties.Add(_propertyFormatter.ResolveProperty(prop, property.GroupName));
			}

			// This lookup matches on PropertyKey, while the filter loop matches on PropertyName.
			// When no match is found, a generic fallback name is used.
			var nameProperty = CurrentGpu.Properties.FirstOrDefault(p => p.PropertyKey == "Name");
			ComponentName = nameProperty == null ? "Some Graphics Processor" : nameProperty.PropertyValue;
		}

		private void OnApplicationState(object o, PropertyChangedEventArgs args)
		{
		}

		public event PropertyChangedEventHandler PropertyChanged;

		protected void RaisePropertyChanged(string propertyName)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		private void OnLabelResolver(object o, PropertyChangedEventArgs args)
		{
			// An empty name tells listeners that all properties changed, so label-dependent text
			// refreshes.
			RaisePropertyChanged(string.Empty);
		}
	}
}
