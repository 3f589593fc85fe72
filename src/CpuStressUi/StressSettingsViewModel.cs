/*
 * Backs a stress-test settings form by exposing the current BenchmarkConfig through bindable
 * properties and three tables of display text for test mode, instruction set and thread count.
 * Getters fall back to defaults while Config is null, and setters write straight into the config.
 * Labels and table texts come from the Localizer. When the Localizer raises PropertyChanged, the
 * tables are rewritten in place and one empty-name notification makes the view read everything
 * again. Which instruction-set entries exist is decided once, at construction, from the system
 * info.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace CpuStressUi
{
	public sealed class StressSettingsViewModel : ViewModelBase, IViewModel, INotifyPropertyChanged
	{
		private BenchmarkConfig _config;

		private readonly SystemInfo _systemInfo;

		private readonly Localizer _localizer;

		private IDictionary<dje_z3PTMQU3L2YEPYB7QWN8CMHZB7TD8HKSBHCN6Z7EEM5KU8C5DEAH22_ejd, string> _testModeDict;

		private IDictionary<InstructionSet, string> _instructionSetDict;

		private IDictionary<string, string> _threadCountDict;

		private PropertyChangedEventHandler _propertyChanged;

		/// <summary>
		/// _systemInfo must be assigned before CreateInstructionSetDict runs, because that method
		/// reads it. The tables are built before the Localizer subscription, so the handler always
		/// finds them present.
		/// </summary>
		[MethodAspect]
		public StressSettingsViewModel(SystemInfo cpuProfileProvider, AppOptions testWindowCoordinator, Localizer lngResources)
		{
			_systemInfo = cpuProfileProvider;
			_localizer = lngResources;
			ThreadCountDict = CreateThreadCountDict();
			TestModeDict = CreateTestModeDict();
			InstructionSetDict = CreateInstructionSetDict();
			// The three Update methods overwrite the texts in the existing dictionaries instead of
			// rebuilding them, so the instances and their keys stay the same.
			_localizer.PropertyChanged += delegate
			{
				UpdateTestModeNames();
				UpdateThreadCountNames();
				UpdateInstructionSetNames();
				OnPropertyChanged(string.Empty);
			};
		}

		public BenchmarkConfig Config
		{
			get
			{
				return _config;
			}
			set
			{
				_config = value;
				// Replacing the config changes every config-backed value at once, so an empty name
				// is raised to refresh all bindings.
				OnPropertyChanged(string.Empty);
			}
		}

		/// <summary>
		/// Each label and tooltip is looked up on every read, so it follows the current language
		/// once the empty-name notification is raised.
		/// </summary>
		public string TestModeLabel => _localizer[StringResolver.pe(-363414480)];

		public string TestModeToolTip => _localizer[StringResolver.pe(-363414511)];

		public string ThreadCountLabel => _localizer[StringResolver.pe(-363414402)];

		public string ThreadCountToolTip => _localizer[StringResolver.pe(-363414448)];

		public string InstructionSetLabel => _localizer[StringResolver.pe(-363445322)];

		public string InstructionSetToolTip => _localizer[StringResolver.pe(-363445270)];

		public string SteadyLoadLabel => _localizer[StringResolver.pe(-363413629)];

		public string SteadyLoadToolTip => _localizer[StringResolver.pe(-363445300)];

		public string ExtremeLabel => _localizer[StringResolver.pe(-363413593)];

		public string ExtremeToolTip => _localizer[StringResolver.pe(-363445470)];

		public dje_z3PTMQU3L2YEPYB7QWN8CMHZB7TD8HKSBHCN6Z7EEM5KU8C5DEAH22_ejd SelectedTestMode
		{
			get
			{
				// Mode is boxed so that a null config gives null, and in that case LargeDataSet is
				// returned as the default.
				object obj = _config?.Mode;
				if (obj == null)
				{
                    return dje_z3PTMQU3L2YEPYB7QWN8CMHZB7TD8HKSBHCN6Z7EEM5KU8C5DEAH22_ejd.LargeDataSet;
				}
				return (dje_z3PTMQU3L2YEPYB7QWN8CMHZB7TD8HKSBHCN6Z7EEM5KU8C5DEAH22_ejd)obj;
			}
			set
			{
				_config.Mode = value;
				// Two change notifications are raised after the write, one for each name the
				// resolver returns.
				OnPropertyChanged(StringResolver.pe(-363445492));
				OnPropertyChanged(StringResolver.pe(-363445475));
			}
		}

		public InstructionSet SelectedInstructionSet
		{
			get
			{
				// This uses the same fallback: with no config, the selection reads as Auto.
				object obj = _config?.LandaraInstructionSet;
				if (obj == null)
				{
                    return InstructionSet.Auto;
				}
				return (InstructionSet)obj;
			}
			set
			{
				_config.LandaraInstructionSet = value;
				OnPropertyChanged(StringResolver.pe(-363410927));
				OnPropertyChanged(StringResolver.pe(-363445402));
			}
		}

		public IDictionary<dje_z3PTMQU3L2YEPYB7QWN8CMHZB7TD8HKSBHCN6Z7EEM5KU8C5DEAH22_ejd, string> TestModeDict
		{
			get
			{
				return _testModeDict;
			}
			private set
			{
				_testModeDict = value;
			}
		}

		public IDictionary<InstructionSet, string> InstructionSetDict
		{
			get
			{
				return _instructionSetDict;
			}
			private set
			{
				_instructionSetDict = value;
			}
		}

		public string ThreadCount
		{
			get
			{
				if (_config != null)
				{
					return _config.ThreadCount;
				}
				// With no config, this returns the same key that CreateThreadCountDict puts first,
				// so the selection still matches a table entry.
				return StringResolver.pe(-363410578);
			}
			set
			{
				_config.ThreadCount = value;
			}
		}

		public bool IsSteadyLoad
		{
			get
			{
				if (_config != null)
				{
					return _config.SteadyLoad;
				}
				return false;
			}
			set
			{
				_config.SteadyLoad = value;
			}
		}

		public bool IsExtreme
		{
			get
			{
				if (_config != null)
				{
					return _config.Extreme;
				}
                return false;
			}
			set
			{
				_config.Extreme = value;
			}
		}

		public IDictionary<string, string> ThreadCountDict
		{
			get
			{
				return _threadCountDict;
			}
			private set
			{
				_threadCountDict = value;
			}
		}

		private void UpdateTestModeNames()
		{
			TestModeDict[dje_z3PTMQU3L2YEPYB7QWN8CMHZB7TD8HKSBHCN6Z7EEM5KU8C5DEAH22_ejd.LargeDataSet] = _localizer[StringResolver.pe(-363413552)];
			TestModeDict[dje_z3PTMQU3L2YEPYB7QWN8CMHZB7TD8HKSBHCN6Z7EEM5KU8C5DEAH22_ejd.MediumDataSet] = _localizer[StringResolver.pe(-363413558)];
			TestModeDict[dje_z3PTMQU3L2YEPYB7QWN8CMHZB7TD8HKSBHCN6Z7EEM5KU8C5DEAH22_ejd.SmallDataSet] = _localizer[StringResolver.pe(-363413533)];
		}

		private void UpdateInstructionSetNames()
		{
			InstructionSetDict[InstructionSet.Auto] = _localizer[StringResolver.pe(-363445439)];
			InstructionSetDict[InstructionSet.Sse] = _localizer[StringResolver.pe(-363413659)];
			// These ContainsKey guards matter because the indexer setter would add a missing key,
			// which would offer an instruction set that construction left out.
			if (InstructionSetDict.ContainsKey(InstructionSet.Avx))
			{
				InstructionSetDict[InstructionSet.Avx] = _localizer[StringResolver.pe(-363413697)];
			}
			if (InstructionSetDict.ContainsKey(InstructionSet.Avx2))
			{
				InstructionSetDict[InstructionSet.Avx2] = _localizer[StringResolver.pe(-363413747)];
			}
			if (InstructionSetDict.ContainsKey(InstructionSet.Avx512))
			{
				InstructionSetDict[InstructionSet.Avx512] = _localizer[StringResolver.pe(-363413742)];
			}
		}

		private void UpdateThreadCountNames()
		{
			// Only this entry is localized; the numeric entries display their own key text.
			ThreadCountDict[StringResolver.pe(-363410578)] = _localizer[StringResolver.pe(-363445439)];
		}

		private IDictionary<dje_z3PTMQU3L2YEPYB7QWN8CMHZB7TD8HKSBHCN6Z7EEM5KU8C5DEAH22_ejd, string> CreateTestModeDict()
		{
			return new Dictionary<dje_z3PTMQU3L2YEPYB7QWN8CMHZB7TD8HKSBHCN6Z7EEM5KU8C5DEAH22_ejd, string>
		{
			{ dje_z3PTMQU3L2YEPYB7QWN8CMHZB7TD8HKSBHCN6Z7EEM5KU8C5DEAH22_ejd.LargeDataSet, _localizer[StringResolver.pe(-363413552)] },
			{ dje_z3PTMQU3L2YEPYB7QWN8CMHZB7TD8HKSBHCN6Z7EEM5KU8C5DEAH22_ejd.MediumDataSet, _localizer[StringResolver.pe(-363413558)] },
			{ dje_z3PTMQU3L2YEPYB7QWN8CMHZB7TD8HKSBHCN6Z7EEM5KU8C5DEAH22_ejd.SmallDataSet, _localizer[StringResolver.pe(-363413533)] }
		};
		}

		private IDictionary<InstructionSet, string> CreateInstructionSetDict()
		{
			Dictionary<InstructionSet, string> dictionary = new Dictionary<InstructionSet, string>
		{
			{ InstructionSet.Auto, _localizer[StringResolver.pe(-363445439)] },
			{ InstructionSet.Sse, _localizer[StringResolver.pe(-363413659)] }
		};
			// Each optional entry is added only when the matching CpuSysInfo check (aly, alz, ama)
			// returns true, and the result stays fixed for the life of this instance.
			if (_systemInfo.CpuSysInfo.aly())
			{
				dictionary.Add(InstructionSet.Avx, _localizer[StringResolver.pe(-363413697)]);
			}
			if (_systemInfo.CpuSysInfo.alz())
			{
				dictionary.Add(InstructionSet.Avx2, _localizer[StringResolver.pe(-363413747)]);
			}
			if (_systemInfo.CpuSysInfo.ama())
			{
				dictionary.Add(InstructionSet.Avx512, _localizer[StringResolver.pe(-363413742)]);
			}
			return dictionary;
		}

		private IDictionary<string, string> CreateThreadCountDict()
		{
			// The table holds the special entry, then "1" to "16", then seven more keys that
			// display as themselves, 24 entries in all. Add throws ArgumentException on a
			// duplicate key, so the extra keys must differ from each other and from the numbers.
			Dictionary<string, string> dictionary = new Dictionary<string, string> { { StringResolver.pe(-363410578), _localizer[StringResolver.pe(-363445439)] } };
			for (int i = 1; i <= 16; i++)
			{
				dictionary.Add(i.ToString(), i.ToString());
			}
			dictionary.Add(StringResolver.pe(-363445598), StringResolver.pe(-363445598));
			dictionary.Add(StringResolver.pe(-363445575), StringResolver.pe(-363445575));
			dictionary.Add(StringResolver.pe(-363412023), StringResolver.pe(-363412023));
			dictionary.Add(StringResolver.pe(-363445584), StringResolver.pe(-363445584));
			dictionary.Add(StringResolver.pe(-363412032), StringResolver.pe(-363412032));
			dictionary.Add(StringResolver.pe(-363445617), StringResolver.pe(-363445617));
			dictionary.Add(StringResolver.pe(-363445627), StringResolver.pe(-363445627));
			return dictionary;
		}

		public event PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				// This is the same compare-and-swap loop as the tile's subscription, retried until
				// no other thread has changed the field between the read and the exchange.
				PropertyChangedEventHandler propertyChangedEventHandler = _propertyChanged;
                PropertyChangedEventHandler propertyChangedEventHandler2;
                do
				{
					propertyChangedEventHandler2 = propertyChangedEventHandler;
					PropertyChangedEventHandler value2 = (PropertyChangedEventHandler)(object)Delegate.Combine((Delegate)propertyChangedEventHandler2, (Delegate)value);
					propertyChangedEventHandler = System.Threading.Interlocked.CompareExchange(ref _propertyChanged, value2, propertyChangedEventHandler2);
				}
				while ((object)propertyChangedEventHandler != propertyChangedEventHandler2);
			}
			remove
			{
				// Delegate.Remove returns the list unchanged when the handler is not in it, so
				// removing a handler that was never added leaves the subscribers as they were.
				PropertyChangedEventHandler propertyChangedEventHandler = _propertyChanged;
                PropertyChangedEventHandler propertyChangedEventHandler2;
                do
				{
					propertyChangedEventHandler2 = propertyChangedEventHandler;
					PropertyChangedEventHandler value2 = (PropertyChangedEventHandler)(object)Delegate.Remove((Delegate)propertyChangedEventHandler2, (Delegate)value);
					propertyChangedEventHandler = System.Threading.Interlocked.CompareExchange(ref _propertyChanged, value2, propertyChangedEventHandler2);
				}
				while ((object)propertyChangedEventHandler != propertyChangedEventHandler2);
			}
		}

		protected void OnPropertyChanged(string propertyName)
		{
			// The ?. operator reads the field only once, so a handler removed on another thread
			// cannot make a null call slip in between the check and the invoke.
			this._propertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
