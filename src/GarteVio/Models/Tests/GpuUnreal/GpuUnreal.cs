/*
 * Runs a GPU stress test through one IGpuUnrealTestRunner per detected GPU device. It follows a
 * Prepare, Start, Stop sequence over a shared list of chosen GPU indexes and a result object.
 * Prepare first clamps the config's intensity values, then picks the GPUs and sets the starting
 * intensity. Start runs only when the current job in IJobHolder is Activated, and it times the run
 * with a Stopwatch. Status events update the error count and the live intensity, and a reported
 * failure marks the run Crashed. CopyAndInstallPrerequisites extracts two embedded archives into
 * the temp folder and then runs an installer from there.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using GarteVio.Data.Tests;
using GarteVio.Data.Tests.GpuUnreal;
using GarteVio.Interfaces.Models.Tests.GpuUnreal;
using GarteVio.Resources;

namespace GarteVio.Models.Tests.GpuUnreal
{
	public class GpuUnreal : ViewModelBase, IGpuUnrealTestRun, ITestRunner, INotifyPropertyChanged
	{
		private readonly ITestContext SystemInfoModel;

		private readonly IJobHolder SoftwareLicenseModel;

		private readonly Stopwatch Stopwatch;

		private GpuUnrealConfig _config;

		/// <summary>
		/// One runner per GPU device, created in device order, so each stored GPU index is also a
		/// position in this list.
		/// </summary>
		private readonly List<IGpuUnrealTestRunner> GpuUnrealModels;

		private GpuUnrealTestResult _result;

		private List<int> _usedGpuIndexes;

		public TestType TestType => TestType.GpuUnreal;

		public GpuUnrealTestResult Result
		{
			get
			{
				return _result;
			}
			private set
			{
				SetField(ref _result, value, null, "Result");
			}
		}

		public GpuUnrealConfig Config
		{
			get
			{
				return _config;
			}
			private set
			{
				SetField(ref _config, value, null, "Config");
			}
		}

		public string MissingDependency => string.Empty;

		public int Iteration => -1;

		public event EventHandler<TestLogEventArgs> TestLogLineGenerated;

		public GpuUnreal(IEventSubscriptionHost master, ITestContext sysInfo, ISensorFactory modelFactory, IJobHolder softwareLicense)
		{
			Config = new GpuUnrealConfig();
			_usedGpuIndexes = new List<int>();
			SystemInfoModel = sysInfo;
			SoftwareLicenseModel = softwareLicense;
			_result = new GpuUnrealTestResult();
			GpuUnrealModels = new List<IGpuUnrealTestRunner>();
			Stopwatch = new Stopwatch();
			for (int i = 0; i < SystemInfoModel.GetSensorProvider().GetGpuDevices().Count; i++)
			{
				IGpuUnrealTestRunner gpuUnrealModel = modelFactory.GetDeviceInfo(i);
				gpuUnrealModel.AddStatusListener(new EventHandler<SharedMemoryEventArgs>(GpuOnTestLogLineGenerated));
				gpuUnrealModel.AddProgressListener(new EventHandler<ProgressEventArgs>(GpuOnProcessFailed));
				GpuUnrealModels.Add(gpuUnrealModel);
			}
		}

		/// <summary>
		/// Returns early only when the status is Error; any other status, Stopped included, is
		/// switched to Crashed after RunAsync is called on each used runner without being awaited.
		/// </summary>
		private void GpuOnProcessFailed(object sender, ProgressEventArgs e)
		{
			if (Result.Status == TestStatus.Error)
			{
				return;
			}
			foreach (int usedGpuIndex in _usedGpuIndexes)
			{
				GpuUnrealModels[usedGpuIndex].RunAsync();
			}
			_result.Status = TestStatus.Crashed;
			OnTestLogLineGenerated(TestLogLineType.Error, nameof(Strings.GpuUnreal), nameof(Strings.ProcessCrashed), null);
		}

		private void GpuOnTestLogLineGenerated(object sender, SharedMemoryEventArgs e)
		{
			if (e.Name == "m_ERROR")
			{
				Result.Errors += (int)e.Value;
				OnTestLogLineGenerated(TestLogLineType.Error, nameof(Strings.GpuUnreal), nameof(Strings.LandaraErrorDetected), new object[] { (int)e.Value, e.OwnerName, SystemInfoModel.GetSensorProvider().GetGpuDevices()[e.OwnerName].Name });
			}
			// Each "m_INTENS" value replaces the intensity that Prepare computed from the config.
			if (e.Name == "m_INTENS")
			{
				Result.Intensity = (int)e.Value;
			}
		}

		/// <summary>
		/// For Steady, Light gives 20, Heavy 50 and Extreme 100, and Custom uses SteadyLoad. Any
		/// other steady type throws. For Variable, the starting value is VariableMinIntensity,
		/// which FixConfigValues has already kept within 1 to 100.
		/// </summary>
		private int GetTestIntensity()
		{
			if (_config.IntensityType == GpuUnrealIntensityType.Steady)
			{
				switch (_config.SteadyIntensityType)
				{
				case GpuUnrealSteadyIntensityType.Light:
					return 20;
				case GpuUnrealSteadyIntensityType.Heavy:
					return 50;
				case GpuUnrealSteadyIntensityType.Extreme:
					return 100;
				case GpuUnrealSteadyIntensityType.Custom:
					return _config.SteadyLoad;
				default:
					throw new ArgumentOutOfRangeException();
				}
			}
			return _config.VariableMinIntensity;
		}

		public static async Task CopyAndInstallPrerequisites()
		{
			await CopyTools();
			// Runs after both archives have been extracted, since the program it starts lives in
			// that folder. It waits for the process to exit, and the null-conditional call skips
			// the wait when Process.Start returns no process.
			await Task.Run(delegate
			{
				Process process = Process.Start(Path.Combine(GetFolderPath(), ResourceStrings.GetString(1375909189)), ResourceStrings.GetString(1375909277));
				process?.WaitForExit();
			});
		}

		private static string GetTempFolderPath()
		{
			return Path.Combine(Path.GetTempPath(), "AwesomeLANDARA");
		}

		private static string GetFolderPath()
		{
			return Path.Combine(GetTempFolderPath(), ResourceStrings.GetString(1375909321));
		}

		private static string GetExeFilePath()
		{
			return Path.Combine(GetFolderPath(), ResourceStrings.GetString(1375909369));
		}

		/// <summary>
		/// Repairs the config in place before storing it, so the caller's object is changed too.
		/// GPU selection works as in the 3D test: invalid indexes fall back to GPU 0 once, and an
		/// empty result becomes [0].
		/// </summary>
		public TestResult Prepare(ITestConfig testConfig)
		{
			if (!(testConfig is GpuUnrealConfig config))
			{
				return null;
			}
			FixConfigValues(config);
			Config = config;
			_usedGpuIndexes = new List<int>();
			_result = new GpuUnrealTestResult();
			if (_config.TestAllGpus)
			{
				for (int i = 0; i < SystemInfoModel.GetSensorProvider().GetGpuDevices().Count; i++)
				{
					_usedGpuIndexes.Add(i);
				}
			}
			else
			{
				foreach (int gpuIndex in Config.GpuIndexes)
				{
					if (IsGpuIndexValid(gpuIndex))
					{
						_usedGpuIndexes.Add(gpuIndex);
					}
					else if (!_usedGpuIndexes.Contains(0))
					{
						_usedGpuIndexes.Add(0);
					}
				}
			}
			if (_usedGpuIndexes.Count == 0)
			{
				_usedGpuIndexes.Add(0);
			}
			_result.Intensity = GetTestIntensity();
			_result.Init(_config);
			return _result;
		}

		public void Start(bool isStabilityCertificate)
		{
			// When the job is not Activated, the method returns before configuring any runner or
			// starting the stopwatch, so the status set by Prepare is left as it is.
			if (!SoftwareLicenseModel.GetCurrentJob().Activated)
			{
				return;
			}
			foreach (int usedGpuIndex in _usedGpuIndexes)
			{
				GpuUnrealModels[usedGpuIndex].Configure(Config, GetExeFilePath(), isStabilityCertificate);
			}
			// Reset before Start makes each run's elapsed time count from zero instead of adding
			// to an earlier run.
			Stopwatch.Reset();
			Stopwatch.Start();
			_result.Status = TestStatus.Running;
		}

		private bool IsGpuIndexValid(int index)
		{
			if (index >= 0)
			{
				return index < SystemInfoModel.GetSensorProvider().GetGpuDevices().Count;
			}
			return false;
		}

		/// <summary>
		/// Only the fields used by the chosen intensity type are checked. In Variable mode, a min
		/// of 0 becomes 1 and a max of 150 becomes 100; after that, a min of 80 with a max of 30 is
		/// swapped to 30 and 80.
		/// </summary>
		private void FixConfigValues(GpuUnrealConfig config)
		{
			if (config.IntensityType == GpuUnrealIntensityType.Variable)
			{
				if (config.VariableMinIntensity <= 0 || config.VariableMinIntensity > 100)
				{
					config.VariableMinIntensity = 1;
				}
				if (config.VariableMaxIntensity <= 0 || config.VariableMaxIntensity > 100)
				{
					config.VariableMaxIntensity = 100;
				}
				if (config.VariableMinIntensity > config.VariableMaxIntensity)
				{
					GpuUnrealConfig gpuUnrealConfig = config;
					GpuUnrealConfig gpuUnrealConfig2 = config;
					int variableMinIntensity = config.VariableMinIntensity;
					int variableMaxIntensity = config.VariableMaxIntensity;
					gpuUnrealConfig.VariableMaxIntensity = variableMinIntensity;
					gpuUnrealConfig2.VariableMinIntensity = variableMaxIntensity;
				}
			}
			// A steady load outside 1 to 100 is replaced with 15, for example -5 or 120.
			if (config.IntensityType == GpuUnrealIntensityType.Steady && (config.SteadyLoad <= 0 || config.SteadyLoad > 100))
			{
				config.SteadyLoad = 15;
			}
		}

		public async Task Stop()
		{
			if (_result.Status == TestStatus.Crashed)
			{
				return;
			}
			// Unlike the 3D test, the status is set to Stopped before the runners are awaited. A
			// failure reported during that wait therefore still switches it to Crashed, because
			// GpuOnProcessFailed skips only the Error status.
			_result.Status = TestStatus.Stopped;
			foreach (int usedGpuIndex in _usedGpuIndexes)
			{
				await GpuUnrealModels[usedGpuIndex].RunAsync();
			}
			Stopwatch.Stop();
			OnTestLogLineGenerated(TestLogLineType.Info, nameof(Strings.GpuUnreal), ResourceStrings.GetString(1375909116), null);
		}

		private static async Task CopyTools()
		{
			Directory.CreateDirectory(GetFolderPath());
			List<Task> tasks = new List<Task>();
			// The two archives are extracted at the same time into the same folder, and the method
			// finishes only when both tasks are done.
			tasks.Add(Task.Run(delegate
			{
				ArchiveExtractor.Extract7ZipArchive(EmbeddedResources.LoadEmbeddedResource(ResourceStrings.GetString(1375909254)), GetFolderPath());
			}));
			tasks.Add(Task.Run(delegate
			{
				ArchiveExtractor.Extract7ZipArchive(EmbeddedResources.LoadEmbeddedResource(ResourceStrings.GetString(1375909311)), GetFolderPath());
			}));
			await Task.WhenAll(tasks);
		}

		private void OnTestLogLineGenerated(TestLogLineType type, string name, string messageFormat, object[] arguments)
		{
			// The event is read into a local once, so the null check and the call use the same
			// delegate even if a subscriber leaves in between.
			EventHandler<TestLogEventArgs> handler = this.TestLogLineGenerated;
			if (handler == null)
			{
				return;
			}
			TestLogEventArgs args = new TestLogEventArgs();
			args.Type = type;
			args.SetMessage(name);
			args.SetDetail(messageFormat);
			args.SetArguments(arguments);
			handler(this, args);
		}
	}
}
