/*
 * Runs an Unreal-based GPU load test on selected GPUs, with one IGpuTest model per GPU created in
 * the constructor. Each model's completed events feed card errors and the current intensity into
 * the result, and its progress events are handled as process exits that mark the run Crashed.
 * Prepare normalizes the intensity settings in place, selects GPU indexes, sets the starting
 * intensity and replaces the result. Start proceeds only when the license state is valid; it
 * configures the selected models and times the run with a stopwatch that Stop halts.
 * CopyAndInstallPrerequisites extracts two embedded archives in parallel and then runs the bundled
 * runtime installer.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using GarteVio.Data.Tests;
using GarteVio.Data.Tests.GpuUnreal;
using GarteVio.Interfaces.Models.Tests.GpuUnreal;
using GarteVio.Interfaces.Properties;

namespace GarteVio.Models.Tests.GpuUnreal
{
	public class GpuUnreal : NotifyPropertyChangedBase, IGpuUnrealTest, ITest
	{
		private readonly IRepositoryFactory _sysInfo;
		private readonly IStateStore _softwareLicense;
		/// <summary>
		/// Reset and started in Start, and stopped only when Stop finds the run still Running.
		/// </summary>
		private readonly Stopwatch _stopwatch;
		private GpuUnrealConfig _config;
		private readonly List<IGpuTest> _models;
		private GpuUnrealTestResult _result;
		private List<int> _gpuIndexes;

		public GpuUnreal(CollectorContext master, IRepositoryFactory sysInfo, ModelFactory modelFactory,
			IStateStore softwareLicense)
		{
			Config = new GpuUnrealConfig();
			_gpuIndexes = new List<int>();

			_sysInfo = sysInfo;
			_softwareLicense = softwareLicense;
			_result = new GpuUnrealTestResult();
			_models = new List<IGpuTest>();
			_stopwatch = new Stopwatch();

			for (var i = 0; i < _sysInfo.GetLogRepository().GetGpus().Count; i++)
			{
				var model = modelFactory.CreateThreadInfo(i);
				model.AttachCompletedHandler(OnErrorCountChanged);
				// The progress event is the one routed to the exit handler, while the completed
				// event carries errors and intensity.
				model.AttachProgressHandler(OnProcessExited);
				_models.Add(model);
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

		private static string GetUnrealDirectory()
		{
			return Path.Combine(GetTestDirectory(), "Unreal3");
		}

		public TestType TestType => TestType.GpuUnreal;

		public GpuUnrealTestResult Result
		{
			get => _result;

			private set => SetReference(ref _result, value, null, nameof(Result));
		}

		public GpuUnrealConfig Config
		{
			get => _config;

			private set => SetReference(ref _config, value, null, nameof(Config));
		}

		public string MissingDependency => string.Empty;

		public int Iteration => -1;

		private void OnProcessExited(object sender, IndexEventArgs e)
		{
			// Only Crashed returns early, so an exit reported in any other status, Stopped
			// included, still marks the run Crashed and logs it.
			if (Result.Status == TestStatus.Crashed)
			{
				return;
			}

			foreach (var index in _gpuIndexes)
			{
				_models[index].RunGpuTestAsync();
			}

			_result.Status = TestStatus.Crashed;
			RaiseTestLogLine(TestLogLineType.Error, Resources.gpu__unreal_error, Resources.gpu__process_terminated, null);
		}

		private void OnErrorCountChanged(object sender, TestEventArgs e)
		{
			// A card-error event adds to the total, an intensity event replaces the current value,
			// and any other name changes nothing.
			if (e.Name == Resources.gpu__card_errors)
			{
				Result.Errors += (int)e.GetSize();
				RaiseTestLogLine(TestLogLineType.Error, Resources.gpu__unreal_error, Resources.gpu__gpu_card_errors,
					new object[] { (int)e.GetSize(), e.GetColumn(), _sysInfo.GetLogRepository().GetGpus()[e.GetColumn()].Name });
			}

			if (e.Name != Resources.gpu__unreal_intensity)
			{
				return;
			}

			Result.Intensity = (int)e.GetSize();
		}

		private int GetInitialIntensity()
		{
			// Example: Steady with Heavy gives 50, Steady with Custom gives SteadyLoad (kept in
			// 1..100 by NormalizeConfig), and Variable starts at VariableMinIntensity; an unlisted
			// steady type throws.
			if (_config.IntensityType == GpuUnrealIntensityType.Steady)
			{
				return _config.SteadyIntensityType switch
				{
					GpuUnrealSteadyIntensityType.Light => 20,
					GpuUnrealSteadyIntensityType.Heavy => 50,
					GpuUnrealSteadyIntensityType.Extreme => 100,
					GpuUnrealSteadyIntensityType.Custom => _config.SteadyLoad,
					_ => throw new ArgumentOutOfRangeException()
				};
			}

			return _config.VariableMinIntensity;
		}

		public static async Task CopyAndInstallPrerequisites()
		{
			await ExtractPrerequisites();
			await Task.Run(() =>
			{
				// Process.Start can return null, in which case there is nothing to wait for;
				// otherwise the call blocks the pool thread until the installer exits.
				var process = Process.Start(Path.Combine(GetTestDirectory(), "vc_redist.x64.exe"), "/Q /Passive /Promptrestart");
				process?.WaitForExit();
			});
		}

		public TestResult Prepare(Placeholder testConfig)
		{
			if (!(testConfig is GpuUnrealConfig gpuUnrealConfig))
			{
				return null;
			}

			// The caller's config object is changed in place before it is stored.
			NormalizeConfig(gpuUnrealConfig);
			Config = gpuUnrealConfig;
			_gpuIndexes = new List<int>();
			_result = new GpuUnrealTestResult();

			if (_config.TestAllGpus)
			{
				for (var j = 0; j < _sysInfo.GetLogRepository().GetGpus().Count; j++)
				{
					_gpuIndexes.Add(j);
				}
			}
			else
			{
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

			if (_gpuIndexes.Count == 0)
			{
				_gpuIndexes.Add(0);
			}

			// The starting intensity is written before Init receives the config.
			_result.Intensity = GetInitialIntensity();
			_result.Init(_config);

			return _result;
		}

		public void Start(bool isStabilityCertificate)
		{
			// With an invalid license, nothing is configured, the stopwatch is not started and the
			// status is left as Prepare set it.
			if (!_softwareLicense.GetState().IsValid)
			{
				return;
			}

			foreach (var current in _gpuIndexes)
			{
				_models[current].Configure(Config, GetUnrealDirectory(), isStabilityCertificate);
			}

			// Reset before Start so elapsed time covers only this run.
			_stopwatch.Reset();
			_stopwatch.Start();
			_result.Status = TestStatus.Running;
		}

		private bool IsValidGpuIndex(int index)
		{
			return index >= 0 && index < _sysInfo.GetLogRepository().GetGpus().Count;
		}

		private void NormalizeConfig(GpuUnrealConfig config)
		{
			if (config.IntensityType == GpuUnrealIntensityType.Variable)
			{
				// Example for Variable: min 0 and max 40 become 1 and 40; min 80 and max 30 are
				// swapped to 30 and 80.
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
					var variableMaxIntensity = config.VariableMaxIntensity;
					var variableMinIntensity = config.VariableMinIntensity;
					config.VariableMaxIntensity = variableMinIntensity;
					config.VariableMinIntensity = variableMaxIntensity;
				}
			}

			// Variable configs return here, so SteadyLoad is checked only for Steady; 0 or 150
			// becomes 15.
			if (config.IntensityType != GpuUnrealIntensityType.Steady)
			{
				return;
			}

			if (config.SteadyLoad <= 0 || config.SteadyLoad > 100)
			{
				config.SteadyLoad = 15;
			}
		}

		public async Task Stop()
		{
			// As in the 3D test, models are awaited in order and a crash seen between awaits ends
			// the loop early.
			foreach (var text in _gpuIndexes)
			{
				if (_result.Status == TestStatus.Crashed)
				{
					break;
				}

				await _models[text].RunGpuTestAsync();
			}

			if (_result.Status == TestStatus.Running)
			{
				_result.Status = TestStatus.Stopped;
				RaiseTestLogLine(TestLogLineType.Info, Resources.gpu__unreal_title, Resources.test_state_Stopped, null);
				// The stopwatch is stopped only on this path, so a crashed run leaves it running.
				_stopwatch.Stop();
			}
		}

		private static async Task ExtractPrerequisites()
		{
			Directory.CreateDirectory(GetTestDirectory());
			// Both archives extract concurrently into the same folder; WhenAll waits for both and
			// rethrows any failure.
			var list = new List<Task>();
			list.Add(Task.Run(() =>
			{
				ArchiveHelper.ExtractSevenZipIfChanged(
					EmbeddedResourceHelper.LoadEmbeddedResource(StringResolver.ResolveString(-406594597)),
					GetTestDirectory());
			}));

			list.Add(Task.Run(() =>
			{
				ArchiveHelper.ExtractSevenZipIfChanged(
					EmbeddedResourceHelper.LoadEmbeddedResource(StringResolver.ResolveString(-406594576)),
					GetTestDirectory());
			}));
			await Task.WhenAll(list);
		}

		public event EventHandler<TestLogEventArgs> TestLogLineGenerated;

		private void RaiseTestLogLine(TestLogLineType type, string scopeName, string resourceName, object[] args)
		{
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
