/*
 * Runs a GPU 3D stress test by driving one ITestController per detected GPU device. The
 * constructor builds the controllers and subscribes to their status and error events. Prepare
 * picks the GPU indexes to use from a Gpu3dConfig and makes a fresh result. Start then configures
 * each chosen controller with the tool's executable path and marks the result Running. Stop, or a
 * process failure, calls StartAsync on the same controllers and records the ending status. Status
 * and error events are turned into TestLogLineGenerated entries, and CopyAndInstallPrerequisites
 * extracts the tool into the temp folder that GetExeFilePath points into.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Threading.Tasks;
using GarteVio.Data.Tests;
using GarteVio.Data.Tests.Gpu3d;
using GarteVio.Resources;

namespace GarteVio.Models.Tests.Gpu3d
{
	public class Gpu3d : ViewModelBase, IGpu3dViewModel, ITestRunner, INotifyPropertyChanged
	{
		private readonly IEventSubscriptionHost MasterModel;

		private readonly ITestContext SystemInfoModel;

		private Gpu3dConfig _config;

		/// <summary>
		/// Holds one controller per GPU device in device order, so list position i belongs to GPU i
		/// and the entries of _usedGpuIndexes index straight into it.
		/// </summary>
		private readonly List<ITestController> Gpu3dModels;

		private Gpu3dTestResult _result;

		/// <summary>
		/// Rebuilt by Prepare and read by Start, Stop and GpuOnProcessFailed, so Prepare has to run
		/// before the others.
		/// </summary>
		private List<int> _usedGpuIndexes;

		public TestType TestType => TestType.Gpu3D;

		public Gpu3dTestResult Result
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

		public Gpu3dConfig Config
		{
			get
			{
				return _config;
			}
			set
			{
				SetField(ref _config, value, null, "Config");
			}
		}

		public string MissingDependency => string.Empty;

		public int Iteration => -1;

		public event EventHandler<TestLogEventArgs> TestLogLineGenerated;

		public Gpu3d(IEventSubscriptionHost master, ITestContext sysInfo, ISensorFactory modelFactory)
		{
			Config = new Gpu3dConfig();
			_usedGpuIndexes = new List<int>();
			MasterModel = master;
			SystemInfoModel = sysInfo;
			_result = new Gpu3dTestResult();
			Gpu3dModels = new List<ITestController>();
			for (int i = 0; i < SystemInfoModel.GetSensorProvider().GetGpuDevices().Count; i++)
			{
				ITestController gpu3dModel = modelFactory.CreateReadingBuffer(i);
				gpu3dModel.AddStatusHandler(new EventHandler<SharedMemoryEventArgs>(GpuOnTestLogLineGenerated));
				gpu3dModel.AddErrorHandler(new EventHandler<ProgressEventArgs>(GpuOnProcessFailed));
				Gpu3dModels.Add(gpu3dModel);
			}
		}

		/// <summary>
		/// Only status values named "m_ERROR" are handled. The value is cast to int and added to
		/// the error count, and OwnerName is used both as a log argument and as the key for finding
		/// the GPU device's name.
		/// </summary>
		private void GpuOnTestLogLineGenerated(object sender, SharedMemoryEventArgs e)
		{
			if (e.Name == "m_ERROR")
			{
				Result.Errors += (int)e.Value;
				OnTestLogLineGenerated(TestLogLineType.Error, nameof(Strings.Gpu3D), nameof(Strings.LandaraErrorDetected), new object[] { (int)e.Value, e.OwnerName, SystemInfoModel.GetSensorProvider().GetGpuDevices()[e.OwnerName].Name });
			}
		}

		private void GpuOnProcessFailed(object sender, ProgressEventArgs e)
		{
			// Failure reports are handled only while the test is running.
			if (Result.Status != TestStatus.Running)
			{
				return;
			}
			// Calls StartAsync on every used controller without awaiting it, then marks the result
			// Crashed; Stop returns early for a Crashed result.
			foreach (int usedGpuIndex in _usedGpuIndexes)
			{
				Gpu3dModels[usedGpuIndex].StartAsync();
			}
			_result.Status = TestStatus.Crashed;
			OnTestLogLineGenerated(TestLogLineType.Error, nameof(Strings.Gpu3D), nameof(Strings.ProcessCrashed), null);
		}

		public static async Task CopyAndInstallPrerequisites()
		{
			await CopyTools();
		}

		private static string GetTempFolderPath()
		{
			return Path.Combine(Path.GetTempPath(), "AwesomeLANDARA");
		}

		private static string GetFolderPath()
		{
			return Path.Combine(GetTempFolderPath(), "Programs");
		}

		private static string GetExeFilePath()
		{
			return Path.Combine(GetFolderPath(), "LANDARA.GPU.3D.exe");
		}

		/// <summary>
		/// Returns null when the config is not a Gpu3dConfig. Example with 3 GPUs and GpuIndexes
		/// [2, 5, -1]: 2 is added, 5 is invalid so 0 is added, and -1 is invalid but 0 is already
		/// present, giving [2, 0]. Valid indexes are added as listed, with repeats kept.
		/// </summary>
		public TestResult Prepare(ITestConfig testConfig)
		{
			if (!(testConfig is Gpu3dConfig config))
			{
				return null;
			}
			Config = config;
			_usedGpuIndexes = new List<int>();
			_result = new Gpu3dTestResult();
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
			// An empty GpuIndexes list, or TestAllGpus with no devices found, still leaves GPU 0
			// in the list.
			if (_usedGpuIndexes.Count == 0)
			{
				_usedGpuIndexes.Add(0);
			}
			_result.Init(_config);
			return _result;
		}

		public void Start(bool isStabilityCertificate)
		{
			foreach (int usedGpuIndex in _usedGpuIndexes)
			{
				Gpu3dModels[usedGpuIndex].Configure(Config, GetExeFilePath());
			}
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
		/// The result is set to Stopped only after every controller's StartAsync has been awaited,
		/// so a failure reported during that wait still finds it Running and marks it Crashed.
		/// </summary>
		public async Task Stop()
		{
			if (_result.Status == TestStatus.Crashed)
			{
				return;
			}
			foreach (int usedGpuIndex in _usedGpuIndexes)
			{
				await Gpu3dModels[usedGpuIndex].StartAsync();
			}
			_result.Status = TestStatus.Stopped;
			OnTestLogLineGenerated(TestLogLineType.Info, nameof(Strings.Gpu3D), ResourceStrings.GetString(1375909116), null);
		}

		private static async Task CopyTools()
		{
			// Creates the target folder before extracting into it; the extraction runs on a thread
			// pool task.
			Directory.CreateDirectory(GetFolderPath());
			await Task.Run(delegate
			{
				ArchiveExtractor.Extract7ZipArchive(EmbeddedResources.LoadEmbeddedResource(ResourceStrings.GetString(1375909083)), GetFolderPath());
			});
		}

		private void OnTestLogLineGenerated(TestLogLineType type, string name, string messageFormat, object[] arguments)
		{
			// Copies the event to a local first, so an unsubscribe between the null check and the
			// call cannot leave a null delegate. The message and detail are passed as names taken
			// from nameof, not as the resource text.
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
