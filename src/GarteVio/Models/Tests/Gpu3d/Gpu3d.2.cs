/*
 * Runs a 3D load test on one or more GPUs by driving one GpuWorker per GPU found in the log
 * repository. The constructor creates every worker up front and routes its progress and status
 * events back into this class. Prepare must run before Start: it stores the config, chooses which
 * GPU indexes take part and replaces the result. Start configures only those workers and marks the
 * run Running, and Stop walks them again to end the run. Card-error events add to the result's
 * error total, and an exit reported while running marks the run Crashed and logs it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using GarteVio.Data.Tests;
using GarteVio.Data.Tests.Gpu3d;
using GarteVio.Interfaces.Properties;

namespace GarteVio.Models.Tests.Gpu3d
{
	public class Gpu3d : NotifyPropertyChangedBase, IGpu3dTest, ITest
	{
		private readonly CollectorContext _master;
		private readonly IRepositoryFactory _sysInfo;
		private Gpu3dConfig _config;
		/// <summary>
		/// One worker per GPU, in GPU order, so the values in _gpuIndexes are used directly as
		/// positions in this list.
		/// </summary>
		private readonly List<GpuWorker> _workers;
		private Gpu3dTestResult _result;
		/// <summary>
		/// GPU positions chosen by Prepare for the current run; Start, Stop and the exit handler
		/// all iterate this list.
		/// </summary>
		private List<int> _gpuIndexes;

		public Gpu3d(CollectorContext master, IRepositoryFactory sysInfo, ModelFactory modelFactory)
		{
			Config = new Gpu3dConfig();
			_gpuIndexes = new List<int>();

			_master = master;
			_sysInfo = sysInfo;
			_result = new Gpu3dTestResult();
			_workers = new List<GpuWorker>();

			// Workers are created for all GPUs rather than only selected ones, so Prepare can
			// change the selection without rebuilding them.
			for (var i = 0; i < _sysInfo.GetLogRepository().GetGpus().Count; i++)
			{
				var model = modelFactory.CreateGpuWorker(i);
				model.AddProgressHandler(OnErrorCountChanged);
				model.AddStatusHandler(OnProcessExited);
				_workers.Add(model);
			}
		}

		private static string GetTempRoot()
		{
			return Path.Combine(Path.GetTempPath(), "LANDARA");
		}

		private static string GetTestDirectory()
		{
			return Path.Combine(GetTempRoot(), "Test");
		}

		private static string Get3dDirectory()
		{
			return Path.Combine(GetTestDirectory(), "3D");
		}

		public TestType TestType => TestType.Gpu3D;

		public Gpu3dTestResult Result
		{
			get => _result;

			// Prepare writes _result directly, so replacing the result there raises no change
			// notification through this setter.
			private set => SetReference(ref _result, value, null, nameof(Result));
		}

		public Gpu3dConfig Config
		{
			get => _config;
			set => SetReference(ref _config, value, null, nameof(Config));
		}

		public string MissingDependency => string.Empty;

		public int Iteration => -1;

		private void OnErrorCountChanged(object sender, TestEventArgs e)
		{
			// Events with any other name are ignored here.
			if (e.Name != Resources.gpu__card_errors)
			{
				return;
			}

			// The event's size is added to the running total, and its column is used as the GPU
			// index to look up the card name for the log line.
			Result.Errors += (int)e.GetSize();
			RaiseTestLogLine(TestLogLineType.Error, Resources.gpu__drm_error, Resources.gpu__gpu_card_errors,
				new object[] { (int)e.GetSize(), e.GetColumn(), _sysInfo.GetLogRepository().GetGpus()[e.GetColumn()].Name });
		}

		/// <summary>
		/// Only the first exit of a running test is handled: once the status is Crashed, later exits
		/// from other cards return early and are not logged twice.
		/// </summary>
		private void OnProcessExited(object sender, IndexEventArgs e)
		{
			if (Result.Status != TestStatus.Running)
			{
				return;
			}

			// RunAsync is called on every selected worker without awaiting it, and the status is
			// set to Crashed right after.
			foreach (var index in _gpuIndexes)
			{
				_workers[index].RunAsync();
			}

			// Once Crashed is set, Stop breaks out of its loop and skips the Stopped transition
			// and its log line.
			_result.Status = TestStatus.Crashed;
			RaiseTestLogLine(TestLogLineType.Error, Resources.gpu__drm_error, Resources.gpu__process_terminated, null);
		}

		public static async Task CopyAndInstallPrerequisites()
		{
			await ExtractPrerequisites();
		}

		public TestResult Prepare(Placeholder testConfig)
		{
			if (!(testConfig is Gpu3dConfig gpu3DConfig))
			{
				return null;
			}

			Config = gpu3DConfig;
			_gpuIndexes = new List<int>();
			_result = new Gpu3dTestResult();

			if (_config.TestAllGpus)
			{
				for (var j = 0; j < _sysInfo.GetLogRepository().GetGpus().Count; j++)
				{
					_gpuIndexes.Add(j);
				}
			}
			else
			{
				// Example with 2 GPUs and GpuIndexes {1, 5, 7}: 1 is kept, 5 adds 0, and 7 adds
				// nothing because 0 is already present, giving {1, 0}; repeated valid indexes are
				// kept as given.
				foreach (var current in Config.GpuIndexes)
				{
					if (IsValidGpuIndex(current))
					{
						_gpuIndexes.Add(current);
					}
					else if (!_gpuIndexes.Contains(0))
					{
						_gpuIndexes.Add(0);
					}
				}
			}

			// An empty index list in the config falls back to GPU 0.
			if (_gpuIndexes.Count == 0)
			{
				_gpuIndexes.Add(0);
			}

			_result.Init(_config);

			return _result;
		}

		public void Start(bool isStabilityCertificate)
		{
			foreach (var current in _gpuIndexes)
			{
				// Only selected workers are configured, all with the same 3D directory under the
				// temp test folder.
				_workers[current].Configure(Config, Get3dDirectory());
			}

			_result.Status = TestStatus.Running;
		}

		private bool IsValidGpuIndex(int index)
		{
			return index >= 0 && index < _sysInfo.GetLogRepository().GetGpus().Count;
		}

		public async Task Stop()
		{
			// Workers are awaited one at a time, and the status is checked before each one, so a
			// crash raised during an earlier await skips the rest.
			foreach (var index in _gpuIndexes)
			{
				if (_result.Status == TestStatus.Crashed)
				{
					break;
				}

				await _workers[index].RunAsync();
			}

			// Only a run still marked Running becomes Stopped and is logged; a Crashed run keeps
			// its status.
			if (_result.Status == TestStatus.Running)
			{
				_result.Status = TestStatus.Stopped;
				RaiseTestLogLine(TestLogLineType.Info, Resources.gpu__test_title, Resources.test_state_Stopped, null);
			}
		}

		private static async Task ExtractPrerequisites()
		{
			// The directory is created first so the extraction, which runs on a thread-pool
			// thread, has a target.
			Directory.CreateDirectory(GetTestDirectory());
			await Task.Run(() =>
			{
				ArchiveHelper.ExtractSevenZipIfChanged(
					EmbeddedResourceHelper.LoadEmbeddedResource(StringResolver.ResolveString(-406595052)),
					GetTestDirectory());
			});
		}

		public event EventHandler<TestLogEventArgs> TestLogLineGenerated;

		private void RaiseTestLogLine(TestLogLineType type, string scopeName, string resourceName, object[] args)
		{
			// Copying the delegate to a local keeps the null check and the call on the same
			// handler list.
			var handler = TestLogLineGenerated;
			if (handler == null)
			{
				return;
			}

			var eventArgs = new TestLogEventArgs
			{
				Type = type
			};
			eventArgs.SetMessage(scopeName);
			eventArgs.SetDetails(resourceName);
			eventArgs.SetArguments(args);
			handler.Invoke(this, eventArgs);
		}
	}
}
