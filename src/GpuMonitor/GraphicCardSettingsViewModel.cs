/*
 * Settings panel for picking which graphics adapter to use. The constructor fills the name list
 * once from DxAdapterSysInfo.Items, so a list position is the same number as GpuIndex in the held
 * GpuConfig. Assigning Config brings an out-of-range index back to 0 and refreshes every binding.
 * Setting SelectedGraphicCardId writes straight into that config object.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace GpuMonitor
{
	public sealed class GraphicCardSettingsViewModel : BindableBase, ISettingsPanel, INotifyPropertyChanged
	{
		private readonly SystemInfo _applicationState;
		private readonly ConfigStore _labelResolver;
		private readonly DisplayAdapterInfo _displayAdapterInfo;
		private GpuConfig _config;
		private List<string> _gpuList;

		[TraceAspect]
		public GraphicCardSettingsViewModel(SystemInfo applicationState, DisplayAdapterInfo displayAdapterInfo, ConfigStore labelResolver)
		{
			_applicationState = applicationState;
			_displayAdapterInfo = displayAdapterInfo;
			_config = new GpuConfig();

			GraphicCardList = new List<string>();
			foreach (var item in _applicationState.DxAdapterSysInfo.Items) GraphicCardList.Add(item.Name);

			_labelResolver = labelResolver;
			_labelResolver.PropertyChanged += OnLabelResolver;
		}

		#region ISettingsPanel implementation

		public string GraphicCardLabel => _labelResolver[LabelResource.GpuSystemInfoGpu];

		public List<string> GraphicCardList
		{
			get { return _gpuList; }
			set
			{
				_gpuList = value;
			}
		}

		public GpuConfig Config
		{
			get { return _config; }
			set
			{
				_config = value;
				// Changes the assigned object in place. For example, with 2 adapters a GpuIndex of
				// 3 becomes 0.
				if (_config.GpuIndex >= _applicationState.DxAdapterSysInfo.Items.Count)
				{
					_config.GpuIndex = 0;
				}

				// The value already equals _config.GpuIndex, so this setter returns early. The
				// full notification on the next line is what updates the selection binding.
				SelectedGraphicCardId = _config.GpuIndex;
				RaisePropertyChanged(string.Empty);
			}
		}

		public int SelectedGraphicCardId
		{
			// Reports 0 when no config is held.
			get { return _config?.GpuIndex ?? 0; }
			set
			{
				if (value == _config.GpuIndex)
					return;
				// An index past the end is silently ignored. For example, with 2 adapters a value
				// of 2 leaves the config unchanged.
				if (value >= _applicationState.DxAdapterSysInfo.Items.Count)
					return;

				_config.GpuIndex = value;
				RaisePropertyChanged(nameof(SelectedGraphicCardId));
			}
		}

		#endregion

		#region INotifyPropertyChange implementation

		public event PropertyChangedEventHandler PropertyChanged;

		protected void RaisePropertyChanged(string propertyName)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		#endregion

		#region Event handler

		private void OnLabelResolver(object o, PropertyChangedEventArgs args)
		{
			RaisePropertyChanged(string.Empty);
		}


		#endregion
	}
}
