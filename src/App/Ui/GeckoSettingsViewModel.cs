/*
 * A view model for a stress-test settings panel that wraps a StressConfig and exposes its mode,
 * instruction set, thread count and load flags for binding. It also supplies localized labels,
 * tooltips and option lists. The constructor builds the option dictionaries once, and the
 * instruction set list holds only what the CPU reports supporting. The dictionaries are rewritten
 * in place whenever the localizer raises PropertyChanged. Getters fall back to defaults while
 * Config is null, but the config-backed setters write straight to config, so Config must be
 * assigned before any bound value is changed.
 */
namespace App.Ui
{
	using System.Collections.Generic;
	using System.ComponentModel;

	public sealed class GeckoSettingsViewModel : ObservableBase, INavigable, INotifyPropertyChanged
	{
		/// <summary>
		/// Holds the settings being edited, and stays null until Config is assigned, which the
		/// getters below tolerate.
		/// </summary>
		private StressConfig config;

		private readonly SystemContext systemContext;

		private readonly ILocalizer localizer;

		/// <summary>
		/// The option lists map each value to its display text and are mutated in place on a
		/// language change rather than replaced.
		/// </summary>
		private IDictionary<DataSetSize, string> testModeDict;

		private IDictionary<InstructionSet, string> instructionSetDict;

		private IDictionary<string, string> threadCountDict;

		public event PropertyChangedEventHandler PropertyChanged;

		[MethodLogAspect]
		public GeckoSettingsViewModel(SystemContext systemContext, AppServices services, ILocalizer localizer)
		{
			// Both fields must be stored before the dictionaries are built, because the builders
			// read the localizer and the CPU info.
			this.systemContext = systemContext;
			this.localizer = localizer;
			ThreadCountDict = CreateThreadCountDict();
			TestModeDict = CreateTestModeDict();
			InstructionSetDict = CreateInstructionSetDict();
			this.localizer.PropertyChanged += OnLanguageChanged;
		}

		public StressConfig Config
		{
			get
			{
				return config;
			}
			set
			{
				config = value;
				// An empty property name tells WPF that every property changed, so all
				// config-backed values are re-read.
				RaisePropertyChanged(string.Empty);
			}
		}

		public string TestModeLabel => localizer["GeckoSetting"];

		public string TestModeToolTip => localizer["gecko_tooltip"];

		public string ThreadCountLabel => localizer["ThreadCount"];

		public string ThreadCountToolTip => localizer["thread_count_tooltip"];

		public string InstructionSetLabel => localizer["InstructionSet"];

		public string InstructionSetToolTip => localizer["instruction_set_tooltip"];

		public string SteadyLoadLabel => localizer["SteadyLoad"];

		public string SteadyLoadToolTip => localizer["steady_load_tooltip"];

		public string ExtremeLabel => localizer["Extreme"];

		public string ExtremeToolTip => localizer["synthetic_extreme_tooltip"];

		public DataSetSize SelectedTestMode
		{
			get
			{
				// Until a config exists, the selection shows LargeDataSet.
				return config?.Mode ?? DataSetSize.LargeDataSet;
			}
			set
			{
				config.Mode = value;
				// The setter notifies Config and a GeckoTitle name so that dependents of the mode
				// refresh, but SelectedTestMode itself is not re-raised.
				RaisePropertyChanged(nameof(Config));
				RaisePropertyChanged("GeckoTitle");
			}
		}

		public InstructionSet SelectedInstructionSet
		{
			get
			{
				return config?.LandaraInstructionSet ?? InstructionSet.Auto;
			}
			set
			{
				config.LandaraInstructionSet = value;
				RaisePropertyChanged("InstructionSetLabel");
				RaisePropertyChanged(nameof(Config));
			}
		}

		public IDictionary<DataSetSize, string> TestModeDict
		{
			get
			{
				return testModeDict;
			}
			private set
			{
				testModeDict = value;
			}
		}

		public IDictionary<InstructionSet, string> InstructionSetDict
		{
			get
			{
				return instructionSetDict;
			}
			private set
			{
				instructionSetDict = value;
			}
		}

		public string ThreadCount
		{
			get
			{
				if (config != null)
				{
					return config.ThreadCount;
				}
				return "Auto";
			}
			// Unlike the two selections above, this setter and the two flag setters raise no
			// change notification.
			set
			{
				config.ThreadCount = value;
			}
		}

		public bool IsSteadyLoad
		{
			get
			{
				if (config != null)
				{
					return config.SteadyLoad;
				}
				return false;
			}
			set
			{
				config.SteadyLoad = value;
			}
		}

		public bool IsExtreme
		{
			get
			{
				if (config != null)
				{
					return config.Extreme;
				}
				return false;
			}
			set
			{
				config.Extreme = value;
			}
		}

		public IDictionary<string, string> ThreadCountDict
		{
			get
			{
				return threadCountDict;
			}
			private set
			{
				threadCountDict = value;
			}
		}

		private void RefreshTestModeNames()
		{
			TestModeDict[DataSetSize.LargeDataSet] = localizer["gecko_large_dataset"];
			TestModeDict[DataSetSize.MediumDataSet] = localizer["gecko_medium_dataset"];
			TestModeDict[DataSetSize.SmallDataSet] = localizer["gecko_small_dataset"];
		}

		private void RefreshInstructionSetNames()
		{
			InstructionSetDict[InstructionSet.Auto] = localizer["auto"];
			InstructionSetDict[InstructionSet.Sse] = localizer["gecko_sse"];
			// Only entries added at construction are relabeled, because assigning through the
			// indexer would otherwise add AVX options the CPU lacks.
			if (InstructionSetDict.ContainsKey(InstructionSet.Avx))
			{
				InstructionSetDict[InstructionSet.Avx] = localizer["gecko_avx"];
			}
			if (InstructionSetDict.ContainsKey(InstructionSet.Avx2))
			{
				InstructionSetDict[InstructionSet.Avx2] = localizer["gecko_avx2"];
			}
			if (InstructionSetDict.ContainsKey(InstructionSet.Avx512))
			{
				InstructionSetDict[InstructionSet.Avx512] = localizer["gecko_avx512"];
			}
		}

		private void RefreshThreadCountNames()
		{
			ThreadCountDict["Auto"] = localizer["auto"];
		}

		/// <summary>
		/// This runs on any property change of the localizer. The dictionaries keep their identity,
		/// so the final empty-name notification is what makes bindings pick up the new text.
		/// </summary>
		private void OnLanguageChanged(object sender, PropertyChangedEventArgs e)
		{
			RefreshTestModeNames();
			RefreshThreadCountNames();
			RefreshInstructionSetNames();
			RaisePropertyChanged(string.Empty);
		}

		private IDictionary<DataSetSize, string> CreateTestModeDict()
		{
			return new Dictionary<DataSetSize, string>
			{
				{
					DataSetSize.LargeDataSet,
					localizer["gecko_large_dataset"]
				},
				{
					DataSetSize.MediumDataSet,
					localizer["gecko_medium_dataset"]
				},
				{
					DataSetSize.SmallDataSet,
					localizer["gecko_small_dataset"]
				}
			};
		}

		private IDictionary<InstructionSet, string> CreateInstructionSetDict()
		{
			Dictionary<InstructionSet, string> dictionary = new Dictionary<InstructionSet, string>
			{
				{
					InstructionSet.Auto,
					localizer["auto"]
				},
				{
					InstructionSet.Sse,
					localizer["gecko_sse"]
				}
			};
			// Each AVX level is offered only when CpuSysInfo reports support for it. For example,
			// a CPU with AVX and AVX2 but not AVX-512 gets four entries.
			if (systemContext.CpuSysInfo.SupportsAvx())
			{
				dictionary.Add(InstructionSet.Avx, localizer["gecko_avx"]);
			}
			if (systemContext.CpuSysInfo.SupportsAvx2())
			{
				dictionary.Add(InstructionSet.Avx2, localizer["gecko_avx2"]);
			}
			if (systemContext.CpuSysInfo.SupportsAvx512())
			{
				dictionary.Add(InstructionSet.Avx512, localizer["gecko_avx512"]);
			}
			return dictionary;
		}

		private IDictionary<string, string> CreateThreadCountDict()
		{
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{
					"Auto",
					localizer["auto"]
				}
			};
			// Each key doubles as its display text except Auto, which alone is localized. The list
			// totals 24 entries: Auto, then 1 through 16, then seven core-relative choices.
			for (int i = 1; i <= 16; i++)
			{
				dictionary.Add(i.ToString(), i.ToString());
			}
			dictionary.Add("2x Cores", "2x Cores");
			dictionary.Add("4x Cores", "4x Cores");
			dictionary.Add("6x Cores", "6x Cores");
			dictionary.Add("8x Cores", "8x Cores");
			dictionary.Add("12x Cores", "12x Cores");
			dictionary.Add("Cores/2", "Cores/2");
			dictionary.Add("Cores", "Cores");
			return dictionary;
		}

		protected void RaisePropertyChanged(string propertyName)
		{
			this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
