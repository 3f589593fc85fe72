/*
 * Builds the data behind a test schedule editor. ScheduleViewModel holds a schedule's title,
 * comments, type and test periods, derives counts and duration totals from those periods, and
 * copies another schedule in through LoadFrom. While loading, benchmark periods that do not name a
 * specific run are expanded into fixed ten-second default periods, and a stability-certificate
 * schedule instead takes its periods from an embedded JSON resource chosen by certificate type and
 * level. HwInfoSectionsViewModel turns a list of hardware-info sections into one child view model
 * per section, and ScopedRunner runs an executable inside its own SimpleInjector scope.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using SimpleInjector;

/// <summary>
/// Only the StabilityCertificateType setter goes through the base SetField helper. The other
/// setters just store the value, so changes to Title, Comments, ScheduleType, Periods or the config
/// list are not announced from this class.
/// </summary>
public sealed class ScheduleViewModel : ViewModelBase, ITestSchedule, System.ComponentModel.INotifyPropertyChanged
{
    private readonly ISensorFactory _sensorFactory;

    private readonly ITestContext _testContext;

    private readonly ICommandLineArgumentsProvider _commandLineArgumentsProvider;

    private GarteVio.Models.StabilityCertificate.StabilityCertificateType _stabilityCertificateType;

    private GarteVio.Models.Schedule.LandaraScheduleType _scheduleType;

    private System.Collections.ObjectModel.ObservableCollection<StabilityCertificateModel> _stabilityCertificateConfigs;

    private string _title;

    private string _comments;

    private System.Collections.ObjectModel.ObservableCollection<ITestConfig2> _periods;

	public ScheduleViewModel(ISensorFactory sensorFactory, ITestContext testContext, ICommandLineArgumentsProvider commandLineArgumentsProvider)
	{
		_sensorFactory = sensorFactory;
		_testContext = testContext;
		_commandLineArgumentsProvider = commandLineArgumentsProvider;
		// Periods starts empty, so every total is zero and every count is 0 until periods are
		// added or LoadFrom runs.
		Periods = new System.Collections.ObjectModel.ObservableCollection<ITestConfig2>();
		// Seeds one certificate model for each of Cpu, Gpu, Memory and System. PopulateFrom later
		// replaces this list with a copy of the source's list.
		System.Collections.ObjectModel.ObservableCollection<StabilityCertificateModel> configs = new System.Collections.ObjectModel.ObservableCollection<StabilityCertificateModel>();
		StabilityCertificateModel cpuCertificate = new StabilityCertificateModel();
		cpuCertificate.SetStabilityCertificateType(GarteVio.Models.StabilityCertificate.StabilityCertificateType.Cpu);
		configs.Add(cpuCertificate);
		StabilityCertificateModel gpuCertificate = new StabilityCertificateModel();
		gpuCertificate.SetStabilityCertificateType(GarteVio.Models.StabilityCertificate.StabilityCertificateType.Gpu);
		configs.Add(gpuCertificate);
		StabilityCertificateModel memoryCertificate = new StabilityCertificateModel();
		memoryCertificate.SetStabilityCertificateType(GarteVio.Models.StabilityCertificate.StabilityCertificateType.Memory);
		configs.Add(memoryCertificate);
		StabilityCertificateModel systemCertificate = new StabilityCertificateModel();
		systemCertificate.SetStabilityCertificateType(GarteVio.Models.StabilityCertificate.StabilityCertificateType.System);
		configs.Add(systemCertificate);
		StabilityCertificateConfigs = configs;
	}

	public GarteVio.Models.Schedule.LandaraScheduleType ScheduleType
	{
		get
		{
			return this._scheduleType;
		}
		set
		{
			this._scheduleType = value;
		}
	}

	public System.Collections.ObjectModel.ObservableCollection<StabilityCertificateModel> StabilityCertificateConfigs
	{
		get
		{
			return this._stabilityCertificateConfigs;
		}
		set
		{
			this._stabilityCertificateConfigs = value;
		}
	}

	public GarteVio.Models.StabilityCertificate.StabilityCertificateType StabilityCertificateType
	{
		get
		{
			return this._stabilityCertificateType;
		}
		set
		{
			this.SetField(ref this._stabilityCertificateType, value, null, ResourceStrings.GetString(1375902223));
		}
	}

	public string Title
	{
		get
		{
			return this._title;
		}
		set
		{
			this._title = value;
		}
	}

	public string Comments
	{
		get
		{
			return this._comments;
		}
		set
		{
			this._comments = value;
		}
	}

	public System.Collections.ObjectModel.ObservableCollection<ITestConfig2> Periods
	{
		get
		{
			return this._periods;
		}
		set
		{
			this._periods = value;
		}
	}

	public System.TimeSpan TotalIdlePeriodDuration
	{
		get
		{
			System.TimeSpan fin = default(System.TimeSpan);
			// Sums only the MonitoringOnly periods, and TotalTestDuration sums the rest, so
			// together they add up to TotalDuration. For example, periods of 5 min MonitoringOnly,
			// 10 min stress and 10 s benchmark give 5 min idle and 10 min 10 s test.
			return System.Linq.Enumerable.Where<ITestConfig2>(Periods, (a) => a.TestType == GarteVio.Models.Tests.TestType.MonitoringOnly).Aggregate(fin, (a, x) => a + x.Duration);
		}
	}

	public System.TimeSpan TotalTestDuration
	{
		get
		{
			System.TimeSpan fin = default(System.TimeSpan);
			return System.Linq.Enumerable.Where<ITestConfig2>(Periods, (a) => a.TestType != GarteVio.Models.Tests.TestType.MonitoringOnly).Aggregate(fin, (a, x) => a + x.Duration);
		}
	}

	/// <summary>
	/// TestPeriodCount and IdlePeriodCount split Periods by the same MonitoringOnly test, so the
	/// two add up to the number of periods.
	/// </summary>
	public int TestPeriodCount => System.Linq.Enumerable.Count<ITestConfig2>(Periods, (a) => a.TestType != GarteVio.Models.Tests.TestType.MonitoringOnly);

	public int IdlePeriodCount => System.Linq.Enumerable.Count<ITestConfig2>(Periods, (a) => a.TestType == GarteVio.Models.Tests.TestType.MonitoringOnly);

	/// <summary>
	/// This is reported on its own. The duration sums still add each period's Duration whatever its
	/// IsInfinite flag.
	/// </summary>
	public bool HasInfinitePeriod => System.Linq.Enumerable.Any<ITestConfig2>(Periods, (a) => a.IsInfinite);

	public System.TimeSpan TotalDuration
	{
		get
		{
			System.TimeSpan fin = default(System.TimeSpan);
			return System.Linq.Enumerable.Aggregate<ITestConfig2, System.TimeSpan>(Periods, fin, (a, x) => a + x.Duration);
		}
	}

	public void SetScheduleType(GarteVio.Models.Schedule.LandaraScheduleType scheduleType)
	{
		ScheduleType = scheduleType;
	}

	public void LoadFrom(ITestSchedule source, bool tryParseConfig)
	{
		// ScheduleType is copied before PopulateFrom runs. PopulateFrom branches on
		// source.ScheduleType, not on this copy.
		ScheduleType = source.ScheduleType;
		PopulateFrom(source, tryParseConfig);
	}

    private void PopulateFrom(ITestSchedule source, bool tryParseConfig)
    {
        Title = source.Title;
        Comments = source.Comments;
        StabilityCertificateType = source.StabilityCertificateType;
        // The configs are copied into a fresh collection before the lookup below, so the
        // certificate is found in this object's own list. If no config matches the source's type,
        // FirstOrDefault yields null and LoadStabilityCertificatePeriods throws
        // NullReferenceException.
        StabilityCertificateConfigs = new System.Collections.ObjectModel.ObservableCollection<StabilityCertificateModel>(source.StabilityCertificateConfigs);
        System.Collections.ObjectModel.ObservableCollection<ITestConfig2> periods = source.Periods;
        // For a stability-certificate schedule, the source's own periods are ignored. They are
        // replaced by the certificate's resource periods plus the default benchmarks.
        if (source.ScheduleType == GarteVio.Models.Schedule.LandaraScheduleType.StabilityCertificate)
        {
            StabilityCertificateModel certificate = System.Linq.Enumerable.FirstOrDefault<StabilityCertificateModel>(StabilityCertificateConfigs, (config) => config.GetStabilityCertificateType() == source.StabilityCertificateType);
            periods = LoadStabilityCertificatePeriods(certificate);
        }
        // Rebuilds the period list. Items whose type BenchmarkValidator does not define pass
        // through unchanged, CPU and memory benchmarks with Run set to Specific are kept, and
        // those with any other Run are replaced by the default periods. On an AVX-capable machine,
        // for example, [stress, a non-Specific CPU benchmark, a Specific memory benchmark] becomes
        // stress, four CPU periods and the memory item, six periods in all.
        System.Collections.Generic.List<ITestConfig2> list = new System.Collections.Generic.List<ITestConfig2>();
        foreach (ITestConfig2 item in periods)
        {
            if (!BenchmarkValidator.DefinesType(item.TestType))
            {
                list.Add(item);
                continue;
            }

            if (item.TestType == GarteVio.Models.Tests.TestType.CpuBenchmark)
            {
                if (item.CpuBenchmarkConfig.Run == GarteVio.Interfaces.Models.Benchmark.BenchmarkToRun.Specific)
                {
                    list.Add(item);
                    continue;
                }

                System.Collections.Generic.List<TestSettings> list2 = CreateDefaultCpuBenchmarkPeriods();
                foreach (TestSettings item2 in list2)
                {
                    list.Add(item2);
                }
            }

            // This is reached both by non-CPU benchmark types and after a CPU expansion. A CPU
            // item leaves here through continue, and a defined type that is neither a CPU nor a
            // memory benchmark is not added.
            if (item.TestType != GarteVio.Models.Tests.TestType.MemoryBenchmark)
            {
                continue;
            }

            if (item.MemoryBenchmarkConfig.Run == GarteVio.Interfaces.Models.Benchmark.BenchmarkToRun.Specific)
            {
                list.Add(item);
                continue;
            }

            System.Collections.Generic.List<TestSettings> list3 = CreateDefaultMemoryBenchmarkPeriods();
            foreach (TestSettings item3 in list3)
            {
                list.Add(item3);
            }
        }

        // Periods gets a new collection instance rather than being edited in place.
        Periods = new System.Collections.ObjectModel.ObservableCollection<ITestConfig2>(list);
    }

    /// <summary>
    /// Loads a certificate's periods from an embedded resource whose name is formatted from the
    /// certificate's type and level. The bytes are decoded as UTF-8 and deserialized as a JSON list
    /// of TestSettings. The method also sets StabilityCertificateType from the certificate.
    /// </summary>
    private System.Collections.ObjectModel.ObservableCollection<ITestConfig2> LoadStabilityCertificatePeriods(StabilityCertificateModel certificate)
    {
        StabilityCertificateType = certificate.GetStabilityCertificateType();
        System.Enum.GetName(typeof(GarteVio.Models.StabilityCertificate.StabilityCertificateLevel), certificate.GetStabilityCertificateLevel());
        System.Enum.GetName(typeof(GarteVio.Models.StabilityCertificate.StabilityCertificateType), certificate.GetStabilityCertificateType());
        string text = System.Text.Encoding.UTF8.GetString(EmbeddedResources.LoadEmbeddedResource(string.Format(ResourceStrings.GetString(1375902254), certificate.GetStabilityCertificateType(), certificate.GetStabilityCertificateLevel())));
        System.Collections.Generic.List<TestSettings> obj = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<TestSettings>>(text);
        // If the resource's JSON deserializes to null, this returns null, and the foreach in
        // PopulateFrom then throws.
        if (obj == null)
        {
            return null;
        }

        // Every default appended here has Run set to Specific, so the loop in PopulateFrom keeps
        // these periods as they are instead of expanding them again.
        obj.AddRange(CreateDefaultCpuBenchmarkPeriods());
        obj.AddRange(CreateDefaultMemoryBenchmarkPeriods());
        return new System.Collections.ObjectModel.ObservableCollection<ITestConfig2>(obj);
    }

    /// <summary>
    /// Returns three 10-second memory benchmark periods (Read, Write and Combined), 30 s in all.
    /// Each one is Specific and finite.
    /// </summary>
    private System.Collections.Generic.List<TestSettings> CreateDefaultMemoryBenchmarkPeriods()
    {
        System.Collections.Generic.List<TestSettings> list = new System.Collections.Generic.List<TestSettings>();
        TestSettings item = new TestSettings();
        item.IsInfinite = false;
        item.Duration = new System.TimeSpan(0, 0, 10);
        item.TestType = GarteVio.Models.Tests.TestType.MemoryBenchmark;
        item.MemoryBenchmarkConfig = new GarteVio.Data.Tests.MemoryBench.MemoryBenchmarkConfig
        {
            Run = GarteVio.Interfaces.Models.Benchmark.BenchmarkToRun.Specific,
            BenchmarkType = GarteVio.Data.Benchmark.MemoryBenchmark.MemoryBenchmarkType.Read
        };
        list.Add(item);
        TestSettings item2 = new TestSettings();
        item2.IsInfinite = false;
        item2.TestType = GarteVio.Models.Tests.TestType.MemoryBenchmark;
        item2.Duration = new System.TimeSpan(0, 0, 10);
        item2.MemoryBenchmarkConfig = new GarteVio.Data.Tests.MemoryBench.MemoryBenchmarkConfig
        {
            Run = GarteVio.Interfaces.Models.Benchmark.BenchmarkToRun.Specific,
            BenchmarkType = GarteVio.Data.Benchmark.MemoryBenchmark.MemoryBenchmarkType.Write
        };
        list.Add(item2);
        TestSettings item3 = new TestSettings();
        item3.IsInfinite = false;
        item3.TestType = GarteVio.Models.Tests.TestType.MemoryBenchmark;
        item3.Duration = new System.TimeSpan(0, 0, 10);
        item3.MemoryBenchmarkConfig = new GarteVio.Data.Tests.MemoryBench.MemoryBenchmarkConfig
        {
            Run = GarteVio.Interfaces.Models.Benchmark.BenchmarkToRun.Specific,
            BenchmarkType = GarteVio.Data.Benchmark.MemoryBenchmark.MemoryBenchmarkType.Combined
        };
        list.Add(item3);
        return list;
    }

    /// <summary>
    /// Returns two 10-second SSE periods, one single-threaded and one multi-threaded, plus two
    /// matching AVX periods when the test options report AVX support, for 20 s or 40 s in all. New
    /// objects are built on each call, so separate expansions never share instances.
    /// </summary>
    private System.Collections.Generic.List<TestSettings> CreateDefaultCpuBenchmarkPeriods()
    {
        System.Collections.Generic.List<TestSettings> list = new System.Collections.Generic.List<TestSettings>();
        TestSettings item = new TestSettings();
        item.IsInfinite = false;
        item.TestType = GarteVio.Models.Tests.TestType.CpuBenchmark;
        item.Duration = new System.TimeSpan(0, 0, 10);
        item.CpuBenchmarkConfig = new GarteVio.Data.Tests.CpuBench.CpuBenchmarkConfig
        {
            Run = GarteVio.Interfaces.Models.Benchmark.BenchmarkToRun.Specific,
            InstructionSet = GarteVio.Interfaces.Models.Tests.CpuLandara.CpuLandaraInstructionSet.Sse,
            Threads = GarteVio.Interfaces.Models.Benchmark.Cpu.CpuBenchmarkThreads.Single
        };
        list.Add(item);
        TestSettings item2 = new TestSettings();
        item2.IsInfinite = false;
        item2.TestType = GarteVio.Models.Tests.TestType.CpuBenchmark;
        item2.Duration = new System.TimeSpan(0, 0, 10);
        item2.CpuBenchmarkConfig = new GarteVio.Data.Tests.CpuBench.CpuBenchmarkConfig
        {
            Run = GarteVio.Interfaces.Models.Benchmark.BenchmarkToRun.Specific,
            InstructionSet = GarteVio.Interfaces.Models.Tests.CpuLandara.CpuLandaraInstructionSet.Sse,
            Threads = GarteVio.Interfaces.Models.Benchmark.Cpu.CpuBenchmarkThreads.Multiple
        };
        list.Add(item2);
        // The AVX check is read from the test context on each call, so the result holds either 2
        // or 4 periods.
        if (_testContext.GetTestOptions().IsCpuAvx())
        {
            TestSettings item3 = new TestSettings();
            item3.IsInfinite = false;
            item3.TestType = GarteVio.Models.Tests.TestType.CpuBenchmark;
            item3.Duration = new System.TimeSpan(0, 0, 10);
            item3.CpuBenchmarkConfig = new GarteVio.Data.Tests.CpuBench.CpuBenchmarkConfig
            {
                Run = GarteVio.Interfaces.Models.Benchmark.BenchmarkToRun.Specific,
                InstructionSet = GarteVio.Interfaces.Models.Tests.CpuLandara.CpuLandaraInstructionSet.Avx,
                Threads = GarteVio.Interfaces.Models.Benchmark.Cpu.CpuBenchmarkThreads.Single
            };
            list.Add(item3);
            TestSettings item4 = new TestSettings();
            item4.IsInfinite = false;
            item4.TestType = GarteVio.Models.Tests.TestType.CpuBenchmark;
            item4.Duration = new System.TimeSpan(0, 0, 10);
            item4.CpuBenchmarkConfig = new GarteVio.Data.Tests.CpuBench.CpuBenchmarkConfig
            {
                Run = GarteVio.Interfaces.Models.Benchmark.BenchmarkToRun.Specific,
                InstructionSet = GarteVio.Interfaces.Models.Tests.CpuLandara.CpuLandaraInstructionSet.Avx,
                Threads = GarteVio.Interfaces.Models.Benchmark.Cpu.CpuBenchmarkThreads.Multiple
            };
            list.Add(item4);
        }
        return list;
    }
}

/// <summary>
/// Keeps one child view model per hardware-info section and rebuilds the children whenever Sections
/// is assigned.
/// </summary>
public sealed class HwInfoSectionsViewModel : ViewModelBase, IComponentSectionsViewModel, System.ComponentModel.INotifyPropertyChanged
{
    private System.Collections.Generic.List<GarteVio.Models.SysInfo.HwInfo.HwInfoComponentSection> _sections;
    private readonly IViewModelFactory _viewModelFactory;
    /// <summary>
    /// This list is created once and never replaced. Code holding a reference to it sees it
    /// refilled in place by the Sections setter.
    /// </summary>
    private readonly System.Collections.Generic.List<IHwInfoComponentViewModel> _componentSectionUserControlViewModels;

    public HwInfoSectionsViewModel(IViewModelFactory viewModelFactory)
    {
        _viewModelFactory = viewModelFactory;
        _componentSectionUserControlViewModels = new System.Collections.Generic.List<IHwInfoComponentViewModel>();
    }

    public System.Collections.Generic.List<GarteVio.Models.SysInfo.HwInfo.HwInfoComponentSection> Sections
    {
        get { return _sections; }
        // Stores the list, clears the children, creates one child per section through the factory
        // in the same order, then raises a property-change notification. Assigning null stores
        // null, clears the children and then throws from the foreach before any notification is
        // raised.
        set
        {
            _sections = value;
            ComponentSectionUserControlViewModels.Clear();
            foreach (GarteVio.Models.SysInfo.HwInfo.HwInfoComponentSection section in _sections)
            {
                ComponentSectionUserControlViewModels.Add(_viewModelFactory.CreateHwInfoComponent(section));
            }
            RaisePropertyChanged(string.Empty);
        }
    }

    public System.Collections.Generic.List<IHwInfoComponentViewModel> ComponentSectionUserControlViewModels
    {
        get { return _componentSectionUserControlViewModels; }
    }
}

/// <summary>
/// Runs an executable that is built inside a fresh SimpleInjector scope on each ExecuteAsync call.
/// </summary>
public sealed class ScopedRunner : IAsyncExecutable
{
    private readonly SimpleInjector.Container _container;
    private readonly System.Func<SimpleInjector.Scope, IAsyncExecutable> _executableFactory;

    public ScopedRunner(SimpleInjector.Container container, System.Func<SimpleInjector.Scope, IAsyncExecutable> executableFactory)
    {
        _container = container;
        _executableFactory = executableFactory;
    }

    public async System.Threading.Tasks.Task ExecuteAsync()
    {
        // The using block wraps the await, so the scope is disposed only after the execution
        // finishes or throws. The factory should resolve from the scope it is given, so that
        // scoped services live for exactly one run.
        using (SimpleInjector.Scope scope = new SimpleInjector.Scope(_container))
        {
            IAsyncExecutable executable = _executableFactory(scope);
            await executable.ExecuteAsync();
        }
    }
}
