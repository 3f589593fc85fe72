/*
 * Exposes one test's settings to data binding: thread count, instruction set, and a memory amount
 * held both in MiB and as a percent of physical memory. Each memory setter stores the value it
 * receives in the Config and recomputes the other unit from the total physical memory that
 * SystemInfo reports, so the two stay paired. Labels and both option dictionaries come from the
 * Localizer. When it changes, the localized entries are rewritten in place and every binding is
 * told to refresh.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;

namespace CpuStressUi
{
	public sealed class TestSettingsViewModel : ISettingsViewModel, IViewModel, INotifyPropertyChanged
	{
		private readonly SystemInfo _systemInfo;

		private readonly Localizer _localizer;

		private readonly AppOptions _appOptions;

		/// <summary>
		/// Never null once the constructor has run, since the Config setter ignores null; several
		/// getters and setters dereference it without a check.
		/// </summary>
		private Config _config;

		private IDictionary<string, string> _threadCountDict;

		private IDictionary<InstructionSetOption, string> _instructionSetDict;

		public string ThreadCountLabel => _localizer[StringResolver.Get(-363444332)];

		public string ThreadCountToolTip => _localizer[StringResolver.Get(-363444274)];

		public string MemoryMbLabel => _localizer[StringResolver.Get(-363446210)];

		public string MemoryMbToolTip => _localizer[StringResolver.Get(-363446254)];

		public string MemoryPercentSwitchLabel => _localizer[StringResolver.Get(-363445931)];

		public string MemoryMbSwitchLabel => _localizer[StringResolver.Get(-363446135)];

		public string MemoryPercentLabel => _localizer[StringResolver.Get(-363446038)];

		public string MemoryPercentToolTip => _localizer[StringResolver.Get(-363446079)];

		public string InstructionSetLabel => _localizer[StringResolver.Get(-363444436)];

		public string InstructionSetToolTip => _localizer[StringResolver.Get(-363444480)];

		public Config Config
		{
			get
			{
				return _config;
			}
			set
			{
				if (value != null)
				{
					_config = value;
					// The chosen unit is the source and the other value is derived. With 16384 MiB
					// total: 8192 MiB gives 50%, 1000 MiB gives about 6.1% which is raised to 10,
					// and 50% gives 8192 MiB.
					if (_config.MemoryUnit == MemoryUnit.MiB)
					{
						double num = (double)_config.MemoryInMiB / (double)_systemInfo.MemorySysInfo.GetTotalPhysicalMemoryInMiB() * 100.0;
						if (num < 10.0)
						{
							num = 10.0;
						}
						if (num > 95.0)
						{
							num = 95.0;
						}
						// The cast truncates, so 50.9 is stored as 50.
						_config.MemoryInPercent = (int)num;
					}
					else
					{
						double num2 = _systemInfo.MemorySysInfo.GetTotalPhysicalMemoryInMiB() * _config.MemoryInPercent / 100.0;
						_config.MemoryInMiB = (int)num2;
					}
					RaisePropertyChanged(string.Empty);
				}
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

		public string MemoryMb
		{
			get
			{
				if (_config != null)
				{
					return _config.MemoryInMiB.ToString();
				}
				return string.Empty;
			}
			set
			{
				// int.Parse throws on empty or non-numeric text, so the value must be a plain
				// integer string.
				_config.MemoryInMiB = int.Parse(value);
				// Same conversion as the Config setter, clamped to 10..95 before truncation.
				double num = (double)_config.MemoryInMiB / (double)_systemInfo.MemorySysInfo.GetTotalPhysicalMemoryInMiB() * 100.0;
				if (num < 10.0)
				{
					num = 10.0;
				}
				if (num > 95.0)
				{
					num = 95.0;
				}
				_config.MemoryInPercent = (int)num;
				RaisePropertyChanged(StringResolver.Get(-363414489));
				RaisePropertyChanged(StringResolver.Get(-363446156));
			}
		}

		public int MemoryPercent
		{
			get
			{
				if (_config == null)
				{
					// Default shown before any Config exists.
					return 90;
				}
				return _config.MemoryInPercent;
			}
			set
			{
				// Unlike the MiB path, the percent is stored as given, without the 10..95 clamp;
				// the MiB value is derived from it and truncated.
				_config.MemoryInPercent = value;
				double num = _systemInfo.MemorySysInfo.GetTotalPhysicalMemoryInMiB() * value / 100.0;
				_config.MemoryInMiB = (int)num;
				RaisePropertyChanged(StringResolver.Get(-363414489));
				RaisePropertyChanged(StringResolver.Get(-363446156));
			}
		}

		public bool IsMemoryMiB
		{
			get
			{
				return _config.MemoryUnit == MemoryUnit.MiB;
			}
			set
			{
				_config.MemoryUnit = (value ? MemoryUnit.MiB : MemoryUnit.Percent);
				RaisePropertyChanged(StringResolver.Get(-363446184));
				RaisePropertyChanged(StringResolver.Get(-363444318));
				RaisePropertyChanged(StringResolver.Get(-363444339));
			}
		}

		/// <summary>
		/// This and IsMemoryMiBVisible are opposites, so only the input for the chosen unit is
		/// shown.
		/// </summary>
		public Visibility IsMemoryPercentVisible
		{
			get
			{
				if (_config.MemoryUnit == MemoryUnit.Percent)
				{
					return Visibility.Visible;
				}
				return Visibility.Collapsed;
			}
		}

		public Visibility IsMemoryMiBVisible
		{
			get
			{
				if (_config.MemoryUnit != MemoryUnit.MiB)
				{
					return Visibility.Collapsed;
				}
				return Visibility.Visible;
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
				// This fallback is the same key ThreadCountDict pairs with its localized label.
				return StringResolver.Get(-363410578);
			}
			set
			{
				_config.ThreadCount = value;
			}
		}

		public IDictionary<InstructionSetOption, string> InstructionSetDict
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

		public InstructionSetOption SelectedInstructionSet
		{
			get
			{
				// Sse when no Config exists.
				return _config?.InstructionSet ?? InstructionSetOption.Sse;
			}
			set
			{
				_config.InstructionSet = value;
				RaisePropertyChanged(StringResolver.Get(-363410927));
				RaisePropertyChanged(StringResolver.Get(-363445402));
			}
		}

		[MethodAspect]
		public TestSettingsViewModel(SystemInfo systemInfo, AppOptions appOptions, Localizer localizer)
		{
			_systemInfo = systemInfo;
			_appOptions = appOptions;
			_localizer = localizer;
			// Must follow the _systemInfo assignment, because the Config setter reads the total
			// physical memory.
			Config = new Config();
			InstructionSetDict = BuildInstructionSetDict();
			ThreadCountDict = BuildThreadCountDict();
			// The dictionaries are edited in place rather than rebuilt, so the empty-name
			// notification is what makes bindings show the new labels.
			_localizer.PropertyChanged += (object sender, PropertyChangedEventArgs e) =>
			{
				UpdateThreadCountDict();
				UpdateInstructionSetDict();
				RaisePropertyChanged(string.Empty);
			};
		}

		private IDictionary<string, string> BuildThreadCountDict()
		{
			// The first key doubles as ThreadCount's fallback value, and only its label is
			// localized.
			Dictionary<string, string> dictionary = new Dictionary<string, string>
			{
				{
					StringResolver.Get(-363410578),
					_localizer[StringResolver.Get(-363444358)]
				}
			};
			// Counts 1 through 16 map to themselves.
			for (int i = 1; i <= 16; i++)
			{
				dictionary.Add(i.ToString(), i.ToString());
			}
			// Dictionary.Add throws on a duplicate key, so these seven keys must differ from each
			// other and from every earlier key.
			dictionary.Add(StringResolver.Get(-363445598), StringResolver.Get(-363445598));
			dictionary.Add(StringResolver.Get(-363445575), StringResolver.Get(-363445575));
			dictionary.Add(StringResolver.Get(-363412023), StringResolver.Get(-363412023));
			dictionary.Add(StringResolver.Get(-363445584), StringResolver.Get(-363445584));
			dictionary.Add(StringResolver.Get(-363412032), StringResolver.Get(-363412032));
			dictionary.Add(StringResolver.Get(-363445617), StringResolver.Get(-363445617));
			dictionary.Add(StringResolver.Get(-363445627), StringResolver.Get(-363445627));
			return dictionary;
		}

		private void UpdateInstructionSetDict()
		{
			// Indexer assignment overwrites the existing labels.
			InstructionSetDict[InstructionSetOption.Auto] = _localizer[StringResolver.Get(-363444358)];
			InstructionSetDict[InstructionSetOption.Sse] = _localizer[StringResolver.Get(-363413823)];
			// Avx is relabelled only when it is already present, so a CPU without AVX never gains
			// the option here.
			if (InstructionSetDict.ContainsKey(InstructionSetOption.Avx))
			{
				InstructionSetDict[InstructionSetOption.Avx] = _localizer[StringResolver.Get(-363413789)];
			}
		}

		private IDictionary<InstructionSetOption, string> BuildInstructionSetDict()
		{
			Dictionary<InstructionSetOption, string> dictionary = new Dictionary<InstructionSetOption, string>
			{
				{
					InstructionSetOption.Auto,
					_localizer[StringResolver.Get(-363444358)]
				},
				{
					InstructionSetOption.Sse,
					_localizer[StringResolver.Get(-363413823)]
				}
			};
			// Avx is offered only when the CPU reports support for it.
			if (_systemInfo.CpuSysInfo.IsAvxSupported())
			{
				dictionary.Add(InstructionSetOption.Avx, _localizer[StringResolver.Get(-363413789)]);
			}
			return dictionary;
		}

		private void UpdateThreadCountDict()
		{
			// Only this entry has a localized label; every other entry displays its own key.
			ThreadCountDict[StringResolver.Get(-363410578)] = _localizer[StringResolver.Get(-363444358)];
		}

		public event PropertyChangedEventHandler PropertyChanged;

		private void RaisePropertyChanged(string propertyName)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
