/*
 * Holds an editable test schedule (title, comments, schedule type, certificate settings and an
 * ordered list of periods) and derives totals and counts from that list on every read. Update
 * copies a source schedule in, and LoadConfig rebuilds Periods. For certificate schedules it
 * discards the source periods and reads new ones from an embedded JSON resource chosen by
 * certificate type and level. It then expands each benchmark period whose Run is not Specific into
 * a fixed set of ten-second benchmark periods. Of the settable properties, only
 * StabilityCertificateType goes through SetStruct.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using GarteVio.Data.Tests.CpuBench;
using GarteVio.Data.Tests.MemoryBench;
using GarteVio.Interfaces.Models.Benchmark;
using GarteVio.Interfaces.Models.Tests.CpuLandara;
using GarteVio.Models.Schedule;
using GarteVio.Models.StabilityCertificate;
using GarteVio.Models.Tests;

public sealed class ScheduleConfigViewModel : NotifyPropertyChangedBase, ISchedule {
    private readonly ModelFactory modelFactory;
    /// <summary>
    /// Used only to ask the system-info provider whether the two extra AVX CPU benchmark periods
    /// are added.
    /// </summary>
    private readonly IRepositoryFactory repositoryFactory;
    private readonly ICommandLineOptions commandLineOptions;

    /// <summary>
    /// Seeds one default CertificateInfo for each certificate type, in the order CPU, GPU, memory,
    /// system, so a new instance has a config for every type before Update replaces the collection.
    /// </summary>
    public ScheduleConfigViewModel(ModelFactory modelFactory, IRepositoryFactory repositoryFactory,
        ICommandLineOptions commandLineOptions) {
        this.modelFactory = modelFactory;
        this.repositoryFactory = repositoryFactory;
        this.commandLineOptions = commandLineOptions;
        Periods = new ObservableCollection<ITestSchedulePeriod>();
        var cpuCertificate = new CertificateInfo();
        cpuCertificate.SetCertificateType(StabilityCertificateType.Cpu);
        var gpuCertificate = new CertificateInfo();
        gpuCertificate.SetCertificateType(StabilityCertificateType.Gpu);
        var memoryCertificate = new CertificateInfo();
        memoryCertificate.SetCertificateType(StabilityCertificateType.Memory);
        var systemCertificate = new CertificateInfo();
        systemCertificate.SetCertificateType(StabilityCertificateType.System);
        StabilityCertificateConfigs = new ObservableCollection<CertificateInfo> {
            cpuCertificate,
            gpuCertificate,
            memoryCertificate,
            systemCertificate
        };
    }

    public LandaraScheduleType ScheduleType { get; set; }
    public ObservableCollection<CertificateInfo> StabilityCertificateConfigs { get; set; }

    private StabilityCertificateType _stabilityCertificateType;

    public StabilityCertificateType StabilityCertificateType {
        get { return _stabilityCertificateType; }
        set { SetStruct(ref _stabilityCertificateType, value, null, StringResolver.ResolveString(-406586528)); }
    }


    public string Title { get; set; }

    public string Comments { get; set; }

    public ObservableCollection<ITestSchedulePeriod> Periods { get; set; }

    /// <summary>
    /// Sums the Duration of MonitoringOnly periods, starting from a zero TimeSpan so an empty list
    /// gives zero; idle periods of 5 and 10 minutes give 15 minutes.
    /// </summary>
    public TimeSpan TotalIdlePeriodDuration {
        get {
            var aggregate = new TimeSpan();
            return Periods.Where(a => a.TestType == TestType.MonitoringOnly)
                .Aggregate(aggregate, (current, period) => current + period.Duration);
        }
    }

    /// <summary>
    /// The complement of TotalIdlePeriodDuration: every period that is not MonitoringOnly is
    /// summed, so the two totals always add up to TotalDuration.
    /// </summary>
    public TimeSpan TotalTestDuration {
        get {
            var aggregate = new TimeSpan();
            return Periods.Where(a => a.TestType != TestType.MonitoringOnly)
                .Aggregate(aggregate, (a, b) => a + b.Duration);
        }
    }

    /// <summary>
    /// Together with IdlePeriodCount this splits Periods into two disjoint groups, so the two
    /// counts always add up to Periods.Count.
    /// </summary>
    public int TestPeriodCount {
        get { return Periods.Count(a => a.TestType != TestType.MonitoringOnly); }
    }

    public int IdlePeriodCount {
        get { return Periods.Count(a => a.TestType == TestType.MonitoringOnly); }
    }

    public bool HasInfinitePeriod {
        get { return Periods.Any(a => a.IsInfinite); }
    }

    /// <summary>
    /// Sums every period regardless of type; an empty list gives TimeSpan.Zero.
    /// </summary>
    public TimeSpan TotalDuration {
        get {
            var aggregate = new TimeSpan();
            return Periods.Aggregate(aggregate, (a, b) => a + b.Duration);
        }
    }

    /// <summary>
    /// Sets only the type; Periods and the other settings are left as they are until the next
    /// Update.
    /// </summary>
    public void SetScheduleType(LandaraScheduleType type) {
        ScheduleType = type;
    }

    /// <summary>
    /// ScheduleType is copied before loading, but LoadConfig branches on the model's own
    /// ScheduleType, so both always agree.
    /// </summary>
    public void Update(ISchedule model, bool showErrors) {
        ScheduleType = model.ScheduleType;
        LoadConfig(model, showErrors);
    }

    private void LoadConfig(ISchedule model, bool showErrors) {
        Title = model.Title;
        Comments = model.Comments;
        StabilityCertificateType = model.StabilityCertificateType;
        // The seeded defaults from the constructor are replaced by a new collection built from the
        // model's configs.
        StabilityCertificateConfigs =
            new ObservableCollection<CertificateInfo>(model.StabilityCertificateConfigs);

        var periods = model.Periods;
        // For a certificate schedule the model's periods are ignored, and the config matching the
        // model's certificate type decides which embedded profile is loaded.
        if (model.ScheduleType == LandaraScheduleType.StabilityCertificate) {
            var options = StabilityCertificateConfigs.FirstOrDefault(a =>
                a.GetCertificateType() == model.StabilityCertificateType);
            periods = DeserializeStabilityCertifciate(options);
        }

        // Walks the source periods in order. Non-benchmark periods and benchmark periods with Run
        // set to Specific are kept unchanged. Any other CPU or memory benchmark period is replaced
        // at its position by the complete benchmark set. For example [CPU benchmark (not
        // Specific), MonitoringOnly] becomes two or four CPU periods followed by the monitoring
        // period. Periods appended by DeserializeStabilityCertifciate are all Specific, so they
        // pass through unchanged.
        var filteredTests = new List<ITestSchedulePeriod>();
        foreach (var period in periods) {
            if (!TestTypeExtensions.IsBenchmark(period.TestType)) {
                filteredTests.Add(period);
                continue;
            }

            // After expanding a CPU period control falls through to the memory check, which cannot
            // match the same period, so the loop simply moves on.
            if (period.TestType == TestType.CpuBenchmark) {
                if (period.CpuBenchmarkConfig.Run == BenchmarkToRun.Specific) {
                    filteredTests.Add(period);
                    continue;
                }

                var modelPeriods = GetCompleteCpuBenchmarks();
                foreach (var modelPeriod in modelPeriods) {
                    filteredTests.Add(modelPeriod);
                }
            }

            if (period.TestType == TestType.MemoryBenchmark) {
                if (period.MemoryBenchmarkConfig.Run == BenchmarkToRun.Specific) {
                    filteredTests.Add(period);
                    continue;
                }

                var modelPeriods = GetCompleteMemoryBenchmarks();
                foreach (var modelPeriod in modelPeriods) {
                    filteredTests.Add(modelPeriod);
                }
            }
        }

        // Periods is swapped for a new collection rather than cleared, so code still holding the
        // previous collection keeps seeing the old list.
        Periods = new ObservableCollection<ITestSchedulePeriod>(filteredTests);
    }

    /// <summary>
    /// Overwrites StabilityCertificateType with the option's type, then builds a resource name from
    /// the option's type and level, decodes that embedded resource as UTF-8 JSON and deserializes
    /// it into a list of TestProfile. The complete CPU benchmark set and then the complete memory
    /// benchmark set are appended, so every loaded certificate profile ends with the benchmarks.
    /// </summary>
    private ObservableCollection<ITestSchedulePeriod> DeserializeStabilityCertifciate(
        CertificateInfo option) {
        StabilityCertificateType = option.GetCertificateType();
        var json = Encoding.UTF8.GetString(
            EmbeddedResourceHelper.LoadEmbeddedResource(string.Format(StringResolver.ResolveString(-406588285),
                option.GetCertificateType(), option.GetCertificateLevel())));
        var periods = JsonConvert.DeserializeObject<List<TestProfile>>(json);
        // Json.NET returns null when the JSON is the null literal or empty, and that null is
        // passed straight back to the caller.
        if (periods == null) {
            return null;
        }

        periods.AddRange(GetCompleteCpuBenchmarks());
        periods.AddRange(GetCompleteMemoryBenchmarks());


        return new ObservableCollection<ITestSchedulePeriod>(periods);
    }

    /// <summary>
    /// Builds three new ten-second memory benchmark periods (Read, Write, Combined), 30 seconds in
    /// all. Each is marked Specific so the expansion loop keeps it instead of expanding it again.
    /// Fresh objects are built on every call, so separate expansions never share instances.
    /// </summary>
    private List<TestProfile> GetCompleteMemoryBenchmarks() {
        var list = new List<TestProfile> {
            new TestProfile {
                IsInfinite = false,
                Duration = new TimeSpan(0, 0, 10),
                TestType = TestType.MemoryBenchmark,
                MemoryBenchmarkConfig = new MemoryBenchmarkConfig {
                    Run = BenchmarkToRun.Specific,
                    BenchmarkType = GarteVio.Data.Benchmark.MemoryBenchmark.MemoryBenchmarkType.Read
                }
            },
            new TestProfile {
                IsInfinite = false,
                TestType = TestType.MemoryBenchmark,
                Duration = new TimeSpan(0, 0, 10),
                MemoryBenchmarkConfig = new MemoryBenchmarkConfig {
                    Run = BenchmarkToRun.Specific,
                    BenchmarkType = GarteVio.Data.Benchmark.MemoryBenchmark.MemoryBenchmarkType.Write
                }
            },
            new TestProfile {
                IsInfinite = false,
                TestType = TestType.MemoryBenchmark,
                Duration = new TimeSpan(0, 0, 10),
                MemoryBenchmarkConfig = new MemoryBenchmarkConfig {
                    Run = BenchmarkToRun.Specific,
                    BenchmarkType = GarteVio.Data.Benchmark.MemoryBenchmark.MemoryBenchmarkType.Combined
                }
            }
        };

        return list;
    }

    /// <summary>
    /// Always builds single- and multi-threaded SSE periods. The AVX pair is added only when the
    /// system-info provider reports support, giving two periods (20 seconds) or four (40 seconds).
    /// All of them are Specific and ten seconds long.
    /// </summary>
    private List<TestProfile> GetCompleteCpuBenchmarks() {
        var list = new List<TestProfile> {
            new TestProfile {
                IsInfinite = false,
                TestType = TestType.CpuBenchmark,
                Duration = new TimeSpan(0, 0, 10),
                CpuBenchmarkConfig = new CpuBenchmarkConfig {
                    Run = BenchmarkToRun.Specific,
                    InstructionSet = CpuLandaraInstructionSet.Sse,
                    Threads = GarteVio.Interfaces.Models.Benchmark.Cpu.CpuBenchmarkThreads.Single
                }
            },
            new TestProfile {
                IsInfinite = false,
                TestType = TestType.CpuBenchmark,
                Duration = new TimeSpan(0, 0, 10),
                CpuBenchmarkConfig = new CpuBenchmarkConfig {
                    Run = BenchmarkToRun.Specific,
                    InstructionSet = CpuLandaraInstructionSet.Sse,
                    Threads = GarteVio.Interfaces.Models.Benchmark.Cpu.CpuBenchmarkThreads.Multiple
                }
            }
        };

        if (repositoryFactory.GetSystemInfoProvider().IsMemorySupported()) {
            list.Add(new TestProfile {
                IsInfinite = false,
                TestType = TestType.CpuBenchmark,
                Duration = new TimeSpan(0, 0, 10),
                CpuBenchmarkConfig = new CpuBenchmarkConfig {
                    Run = BenchmarkToRun.Specific,
                    InstructionSet = CpuLandaraInstructionSet.Avx,
                    Threads = GarteVio.Interfaces.Models.Benchmark.Cpu.CpuBenchmarkThreads.Single
                }
            });

            list.Add(new TestProfile {
                IsInfinite = false,
                TestType = TestType.CpuBenchmark,
                Duration = new TimeSpan(0, 0, 10),
                CpuBenchmarkConfig = new CpuBenchmarkConfig {
                    Run = BenchmarkToRun.Specific,
                    InstructionSet = CpuLandaraInstructionSet.Avx,
                    Threads = GarteVio.Interfaces.Models.Benchmark.Cpu.CpuBenchmarkThreads.Multiple
                }
            });
        }

        return list;
    }
}
