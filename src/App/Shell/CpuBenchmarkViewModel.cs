using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using GarteVio.Data.Tests.CpuBench;
using GarteVio.Interfaces.Models.Benchmark;
using GarteVio.Interfaces.Models.Benchmark.Cpu;
using GarteVio.Interfaces.Models.Tests.CpuLandara;
using GarteVio.Models.SysInfo.HwInfo;

namespace App.Shell
{
	public sealed class CpuBenchmarkViewModel : ViewModelBase2, IConfigurableViewModel, INotifyPropertyChanged
	{
		private readonly SysInfo2 sysInfo;

		private readonly ILocalizer localizer;

		private CpuBenchmarkConfig config;

		public string BenchToRunTitle
		{
			get
			{
				return localizer[ResourceStrings.GetString(-2145939931)];
			}
		}

		public string BenchToRunAll
		{
			get
			{
				return localizer[ResourceStrings.GetString(-2145939908)];
			}
		}

		public string BenchToRunAllToolTip
		{
			get
			{
				return localizer[ResourceStrings.GetString(-2145939755)];
			}
		}

		public string BenchToRunSpecific
		{
			get
			{
				return localizer[ResourceStrings.GetString(-2145939734)];
			}
		}

		public string BenchToRunSpecificToolTip
		{
			get
			{
				return localizer[ResourceStrings.GetString(-2145939826)];
			}
		}

		public string CpuBenchThreadsTitle
		{
			get
			{
				return localizer[ResourceStrings.GetString(-2145939798)];
			}
		}

		public string CpuBenchThreadsToolTip
		{
			get
			{
				return localizer[ResourceStrings.GetString(-2145943224)];
			}
		}

		public string CpuBenchThreadsSingle
		{
			get
			{
				return localizer[ResourceStrings.GetString(-2145932094)];
			}
		}

		public string CpuBenchThreadsSingleToolTip
		{
			get
			{
				return localizer[ResourceStrings.GetString(-2145943192)];
			}
		}

		public string CpuBenchThreadsMultiple
		{
			get
			{
				return localizer[ResourceStrings.GetString(-2145932061)];
			}
		}

		public string CpuBenchThreadsMultipleToolTip
		{
			get
			{
				return localizer[ResourceStrings.GetString(-2145943279)];
			}
		}

		public string InstructionSetTitle
		{
			get
			{
				return localizer[ResourceStrings.GetString(-2145943240)];
			}
		}

		public string InstructionSetToolTip
		{
			get
			{
				return localizer[ResourceStrings.GetString(-2145943066)];
			}
		}

		public string CpuBenchInstructionSetSseTitle
		{
			get
			{
				return localizer[ResourceStrings.GetString(-2145974324)];
			}
		}

		public string CpuBenchInstructionSetSseToolTip
		{
			get
			{
				return localizer[ResourceStrings.GetString(-2145943154)];
			}
		}

		public string CpuBenchInstructionSetAvxTitle
		{
			get
			{
				return localizer[ResourceStrings.GetString(-2145974290)];
			}
		}

		public string CpuBenchInstructionSetAvxToolTip
		{
			get
			{
				return localizer[ResourceStrings.GetString(-2145943118)];
			}
		}

		public CpuBenchmarkConfig Config
		{
			get
			{
				return config;
			}
			set
			{
				config = value;
				OnPropertyChanged(string.Empty);
			}
		}

		public BenchmarkToRun Run
		{
			get
			{
				return config?.Run ?? BenchmarkToRun.All;
			}
			set
			{
				if (config.Run != value)
				{
					config.Run = value;
					OnPropertyChanged(ResourceStrings.GetString(-2145943450));
				}
			}
		}

		public CpuBenchmarkThreads Threads
		{
			get
			{
				return config?.Threads ?? CpuBenchmarkThreads.Multiple;
			}
			set
			{
				config.Threads = value;
				OnPropertyChanged(ResourceStrings.GetString(-2145972383));
			}
		}

		public CpuLandaraInstructionSet InstructionSet
		{
			get
			{
				return config?.InstructionSet ?? CpuLandaraInstructionSet.Sse;
			}
			set
			{
				if (value == CpuLandaraInstructionSet.Avx && !sysInfo.CpuInfos.SupportsAvx())
				{
					config.InstructionSet = CpuLandaraInstructionSet.Sse;
					OnPropertyChanged(ResourceStrings.GetString(-2145973086));
				}
				else
				{
					config.InstructionSet = value;
					OnPropertyChanged(ResourceStrings.GetString(-2145973086));
				}
			}
		}

		public bool IsCpuAvx
		{
			get
			{
				return sysInfo.CpuInfos.SupportsAvx();
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;

		public CpuBenchmarkViewModel(SysInfo2 sysInfo, ILocalizer localizer, ComponentViewModelFactory factory)
		{
			this.sysInfo = sysInfo;
			this.localizer = localizer;
			this.localizer.PropertyChanged += OnLocalizerPropertyChanged;
			config = new CpuBenchmarkConfig();
		}

		private void OnPropertyChanged(string propertyName)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		private void OnLocalizerPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			OnPropertyChanged(string.Empty);
		}
	}
	public sealed class HwInfoComponentViewModel : ObservableViewModelBase, INotifyPropertyChanged
	{
		private readonly ILocalizer localizer;

		private readonly ComponentViewModelFactory viewModelFactory;

		private HardwareComponent component;

		private readonly System.Windows.Data.CollectionViewSource sensorsViewSource;

		private LandaraPackIconKind iconKind;

		private System.Windows.Input.ICommand openFlagsCommand;

		private System.ComponentModel.ICollectionView sensorsCollectionView;

		private ComponentFlagsViewModel flagsViewModel;

		public LandaraPackIconKind LandaraPackIconKind
		{
			get
			{
				return iconKind;
			}
			private set
			{
				iconKind = value;
			}
		}

		public System.Windows.Input.ICommand OpenFlagsCommand
		{
			get
			{
				return openFlagsCommand;
			}
			private set
			{
				openFlagsCommand = value;
			}
		}

		public string ComponentName
		{
			get
			{
				string componentName = component.GetName();
				if (!(componentName == ResourceStrings.GetString(-2145954889)))
				{
					if (componentName != ResourceStrings.GetString(-2145973109))
					{
						return component.GetName();
					}
					return localizer[ResourceStrings.GetString(-2145932260)];
				}
				return localizer[ResourceStrings.GetString(-2145932166)];
			}
		}

		public string NameLabel
		{
			get
			{
				return localizer[ResourceStrings.GetString(-2145932441)];
			}
		}

		public string ValueLabel
		{
			get
			{
				return localizer[ResourceStrings.GetString(-2145932245)];
			}
		}

		public System.Windows.Visibility FlagButtonVisibility
		{
			get
			{
				if (component.Flags.Count <= 0)
				{
					return System.Windows.Visibility.Collapsed;
				}
				return System.Windows.Visibility.Visible;
			}
		}

		public System.Collections.Generic.List<HwInfoComponentSection> Sections
		{
			get
			{
				return component.GetSections();
			}
		}

		public System.Collections.Generic.List<HwInfoComponentProperty> AllProperties
		{
			get
			{
				return component.Properties;
			}
		}

		public System.ComponentModel.ICollectionView SensorsCollectionView
		{
			get
			{
				return sensorsCollectionView;
			}
			private set
			{
				sensorsCollectionView = value;
			}
		}

		public ComponentFlagsViewModel ComponentFlagsUserControlViewModel
		{
			get
			{
				return flagsViewModel;
			}
			private set
			{
				flagsViewModel = value;
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;

		public HwInfoComponentViewModel(ILocalizer localizer, ComponentViewModelFactory viewModelFactory)
		{
			sensorsViewSource = new System.Windows.Data.CollectionViewSource();
			this.localizer = localizer;
			this.viewModelFactory = viewModelFactory;
			this.localizer.PropertyChanged += OnLocalizerPropertyChanged;
			OpenFlagsCommand = new DelegateCommand(OpenFlags);
		}

		public void BindComponent(LandaraPackIconKind iconKind, HardwareComponent component)
		{
			LandaraPackIconKind = iconKind;
			this.component = component;
			if (component.Flags.Count > 0)
			{
				ComponentFlagsUserControlViewModel = viewModelFactory.CreateComponentFlagsViewModel(component);
			}
			sensorsViewSource.Source = this.component.Properties;
			SensorsCollectionView = sensorsViewSource.View;
			SensorsCollectionView.GroupDescriptions.Clear();
			SensorsCollectionView.GroupDescriptions.Add(new System.Windows.Data.PropertyGroupDescription(ResourceStrings.GetString(-2145931316)));
		}

		private void OnPropertyChanged(string propertyName)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		private void OnLocalizerPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			OnPropertyChanged(string.Empty);
		}

		private async void OpenFlags(object parameter)
		{
			await MaterialDesignThemes.Wpf.DialogHost.Show(new ComponentFlagsView
			{
				DataContext = ComponentFlagsUserControlViewModel
			}, ResourceStrings.GetString(-2145940810));
		}
	}
	public sealed class InfoPanelView : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector
	{
		private bool contentLoaded;

		[DebuggerNonUserCode]
		[System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		public void InitializeComponent()
		{
			if (!contentLoaded)
			{
				contentLoaded = true;
				System.Uri resourceLocator = new System.Uri(ResourceStrings.GetString(-2145938546), System.UriKind.Relative);
				System.Windows.Application.LoadComponent(this, resourceLocator);
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		[DebuggerNonUserCode]
		internal Delegate CreateHandlerDelegate(Type delegateType, string handler)
		{
			return Delegate.CreateDelegate(delegateType, this, handler);
		}

		[DebuggerNonUserCode]
		[System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
		{
			contentLoaded = true;
		}

		public InfoPanelView()
		{
			InitializeComponent();
		}
	}
	public sealed class NumericInputView2 : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector
	{
		private bool contentLoaded;

		public NumericInputView2()
		{
			InitializeComponent();
		}

		private void OnPreviewTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e)
		{
			RejectNonNumericInput(e);
		}

		private void RejectNonNumericInput(System.Windows.Input.TextCompositionEventArgs e)
		{
			if (!int.TryParse(e.Text, out var _) && !(e.Text == ResourceStrings.GetString(-2145973882)))
			{
				e.Handled = true;
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		[DebuggerNonUserCode]
		public void InitializeComponent()
		{
			if (!contentLoaded)
			{
				contentLoaded = true;
				System.Uri resourceLocator = new System.Uri(ResourceStrings.GetString(-2145937865), System.UriKind.Relative);
				System.Windows.Application.LoadComponent(this, resourceLocator);
			}
		}

		[DebuggerNonUserCode]
		[System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		internal Delegate CreateHandlerDelegate(Type delegateType, string handler)
		{
			return Delegate.CreateDelegate(delegateType, this, handler);
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[DebuggerNonUserCode]
		[System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
		{
			switch (connectionId)
			{
			case 1:
			{
				System.Windows.Controls.TextBox textBox2 = (System.Windows.Controls.TextBox)target;
				textBox2.PreviewTextInput += OnPreviewTextInput;
				break;
			}
			case 2:
			{
				System.Windows.Controls.TextBox textBox = (System.Windows.Controls.TextBox)target;
				textBox.PreviewTextInput += OnPreviewTextInput;
				break;
			}
			default:
				contentLoaded = true;
				break;
			}
		}
	}
	public sealed partial class DockedContentView : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector
	{
		private readonly ContentHostControl contentHost;

		private bool contentLoaded;

		[DebuggerNonUserCode]
		[System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		public void InitializeComponent()
		{
			if (!contentLoaded)
			{
				contentLoaded = true;
				System.Uri resourceLocator = new System.Uri(ResourceStrings.GetString(-2145933653), System.UriKind.Relative);
				System.Windows.Application.LoadComponent(this, resourceLocator);
			}
		}

		[DebuggerNonUserCode]
		[System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		internal Delegate CreateHandlerDelegate(Type delegateType, string handler)
		{
			return Delegate.CreateDelegate(delegateType, this, handler);
		}

		[System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		[DebuggerNonUserCode]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
		{
			contentLoaded = true;
		}

		public DockedContentView()
		{
			InitializeComponent();
			contentHost = new ContentHostControl();
			contentHost.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
			this.DataContextChanged += OnDataContextChanged;
		}
	}
	public sealed class ThemedResourcesView : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector
	{
		private bool contentLoaded;

		[DebuggerNonUserCode]
		[System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		public void InitializeComponent()
		{
			if (!contentLoaded)
			{
				contentLoaded = true;
				System.Uri resourceLocator = new System.Uri(ResourceStrings.GetString(-2145934917), System.UriKind.Relative);
				System.Windows.Application.LoadComponent(this, resourceLocator);
			}
		}

		[DebuggerNonUserCode]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
		{
			contentLoaded = true;
		}

		public ThemedResourcesView()
		{
			InitializeComponent();
			if ((object)System.Windows.Application.Current == null)
			{
				foreach (string source in new List<string>
				{
					ResourceStrings.GetString(-2145931764),
					ResourceStrings.GetString(-2145931541),
					ResourceStrings.GetString(-2145935022),
					ResourceStrings.GetString(-2145934898)
				})
				{
					string source2 = source;
					if (!this.Resources.MergedDictionaries.Any((System.Windows.ResourceDictionary dictionary) => dictionary.Source.AbsoluteUri == source2))
					{
						System.Windows.ResourceDictionary item = new System.Windows.ResourceDictionary
						{
							Source = new Uri(source)
						};
						this.Resources.MergedDictionaries.Add(item);
					}
				}
			}
		}
	}
	public sealed class StaticTextView : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector
	{
		private bool contentLoaded;

		[System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		[DebuggerNonUserCode]
		public void InitializeComponent()
		{
			if (!contentLoaded)
			{
				contentLoaded = true;
				System.Uri resourceLocator = new System.Uri(ResourceStrings.GetString(-2145936318), System.UriKind.Relative);
				System.Windows.Application.LoadComponent(this, resourceLocator);
			}
		}

		[DebuggerNonUserCode]
		[System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		internal Delegate CreateHandlerDelegate(Type delegateType, string handler)
		{
			return Delegate.CreateDelegate(delegateType, this, handler);
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[DebuggerNonUserCode]
		[System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
		{
			contentLoaded = true;
		}

		public StaticTextView()
		{
			InitializeComponent();
		}
	}
	public sealed class StaticContentView : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector
	{
		private bool contentLoaded;

		[DebuggerNonUserCode]
		[System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		public void InitializeComponent()
		{
			if (!contentLoaded)
			{
				contentLoaded = true;
				System.Uri resourceLocator = new System.Uri(ResourceStrings.GetString(-2145936785), System.UriKind.Relative);
				System.Windows.Application.LoadComponent(this, resourceLocator);
			}
		}

		[DebuggerNonUserCode]
		[System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		internal Delegate CreateHandlerDelegate(Type delegateType, string handler)
		{
			return Delegate.CreateDelegate(delegateType, this, handler);
		}

		[System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[DebuggerNonUserCode]
		void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
		{
			contentLoaded = true;
		}

		public StaticContentView()
		{
			InitializeComponent();
		}
	}
	public sealed class FooterView : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector
	{
		private bool contentLoaded;

		[System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		[DebuggerNonUserCode]
		public void InitializeComponent()
		{
			if (!contentLoaded)
			{
				contentLoaded = true;
				System.Uri resourceLocator = new System.Uri(ResourceStrings.GetString(-2145935445), System.UriKind.Relative);
				System.Windows.Application.LoadComponent(this, resourceLocator);
			}
		}

		[DebuggerNonUserCode]
		[System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		internal Delegate CreateHandlerDelegate(Type delegateType, string handler)
		{
			return Delegate.CreateDelegate(delegateType, this, handler);
		}

		[DebuggerNonUserCode]
		[System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
		{
			contentLoaded = true;
		}

		public FooterView()
		{
			InitializeComponent();
		}
	}
}
