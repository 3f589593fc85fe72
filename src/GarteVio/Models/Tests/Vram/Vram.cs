/*
 * Runs one VRAM test. Prepare installs a config and a fresh result, Start writes derived settings
 * to the shared-memory reporter and launches the exported child process, and Stop ends the run.
 * Progress reaches Result through the reporter's write callback, which also raises log lines. A
 * host progress callback marks a running test Crashed once the child has died, with exit code 20
 * reported as a missing dependency.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading.Tasks;
using GarteVio.Data.Tests;
using GarteVio.Data.Tests.Vram;

namespace GarteVio.Models.Tests.Vram
{
	public partial class Vram : ViewModelBase, IVramTestViewModel, ITestRunner, INotifyPropertyChanged
	{
		private VramConfig                                              _config;
		private VramTestResult _result;
		private readonly        IEventSubscriptionHost       _master;
		private readonly        IDeltaReporter                _vramShMem;
		private readonly        ITestContext                _sysInfo;
		private                 ExternalProcess                           _childProcess;

		public event EventHandler<TestLogEventArgs> TestLogLineGenerated;

		public Vram(IEventSubscriptionHost master, ITestContext sysInfo, IDeltaReporter vramShMem)
		{
			_master    = master;
			_sysInfo   = sysInfo;
			_vramShMem = vramShMem;

			// The reporter is marked not running and its write handler is attached before any
			// config exists, so writes are handled from construction on.
			_vramShMem.SetRunning(0);
			_vramShMem.AddOnWriteHandler(vramOutput_OnWrite);

			Config = new VramConfig();
			_result = new VramTestResult();

			_master.AddProgressHandler(mainMode_MainWindowClosingEvent);
		}

		public VramConfig Config
		{
			get { return _config; }
			private set { SetField( ref _config, value ); }
		}

		public VramTestResult Result
		{
			get { return _result; }
			private set { SetField( ref _result, value ); }
		}

		public TestType TestType
		{
			get { return TestType.Vram; }
		}

		public string MissingDependency
		{
			get {
				if(_childProcess?.GetLastExitCode() == 20)
					return "Missing dependency exception.";
				return string.Empty;
			}
		}

		/// <summary>
		/// Crashes only when the test is Running, the child is no longer alive and its exit code is
		/// not 587; Stop sets Stopped first, so a deliberate stop never reaches Crash.
		/// </summary>
		private void mainMode_MainWindowClosingEvent(object sender, EmptyEventArgs e)
		{
			if(Result.Status != TestStatus.Running)
				return;
			if(_childProcess.IsAlive())
				return;
			if(_childProcess.GetLastExitCode() == 587)
				return;

			Crash();
		}

		private void Crash()
		{
			_childProcess.Kill();
			Result.Status = TestStatus.Crashed;
			if(_childProcess?.GetLastExitCode() == 20)
				addToTestLog( TestLogLineType.Warning, "Result.Vram.Status", "Result.Vram.Dependency" );
			else
				addToTestLog( TestLogLineType.Error, "Result.Vram.Status", "Result.Vram.Error" );
		}

		private void vramOutput_OnWrite(object sender, SharedMemoryEventArgs e)
		{
			// Errors are added to the running total, while MemTested and Cycle overwrite the last
			// value; any other name is ignored.
			if(e.Name == "Errors")
			{
				Result.Errors += (int) e.GetValue();
				addToTestLog( TestLogLineType.Error, "Result.Vram.Status", "Result.Vram.Error.Count", new object[] { e.GetValue() } );
				return;
			}

			if(e.Name == "MemTested")
			{
				Result.Memory = (int)e.GetValue();
				return;
			}

			if(e.Name == "Cycle")
			{
				Result.Cycle = (int)e.GetValue();
				return;
			}
		}

		private Block40 getVramTestSettings(bool isStabilityCertificate)
		{
			ISensorDescriptor gpu;
			// An index of 0, a negative index, or one at or past the GPU count all fall back to
			// the first GPU.
			if(Config.GpuIndex <= 0 || Config.GpuIndex >= _sysInfo.GetSensorProvider().GetGpus().Count)
				gpu = _sysInfo.GetSensorProvider().GetGpus()[0];
			else
				gpu = _sysInfo.GetSensorProvider().GetGpus()[Config.GpuIndex];

			int memToTestMiB;
			if(Config.MemoryMemUnit == MemoryMemUnit.PercentFreeMem)
				memToTestMiB = gpu.GetCardMemoryFreeMiB()*Config.MemoryInPercent/100;
			else
				memToTestMiB = Config.MemoryInMiB;
			// Example: 10% of 8000 MiB free gives 800, which is raised to the 1024 MiB floor; 50%
			// of 4000 gives 2000 and is kept.
			if(memToTestMiB < 1024)
				memToTestMiB = 1024;

			return new Block40
			{
				Slot0 = isStabilityCertificate ? 1UL : 0u,
				Slot4 = (ulong)memToTestMiB,
				Slot1 = (ulong)gpu.GetPriority(),
				Slot2 = gpu.GetFlagCount(),
				Slot3 = gpu.GetFlagShift()
			};
		}

		public TestResult Prepare(ITestConfig testConfig)
		{
			// Any other config type yields null and leaves the current config and result
			// untouched.
			if(!(testConfig is VramConfig newConfig))
				return null;
			Config = newConfig;
			// The result is replaced through its field, not through the Result setter.
			_result = new VramTestResult();
			_result.Init(_config);
			return _result;
		}

		public void Start(bool isStabilityCertificate)
		{
			// The settings are written before the child process is created.
			_vramShMem.SetVramTestSettings(getVramTestSettings(isStabilityCertificate));

			_childProcess = new ExternalProcess(get_export_file_path(), ResourceStrings.GetString(1375900456), true, false );
			_childProcess.SetPriorityClass(ProcessPriorityClass.Normal);

			Result.Status = TestStatus.Running;
		}

		public async Task Stop()
		{
			Result.Status = TestStatus.Stopped;
			_vramShMem.Start();
			if(_childProcess != null && _childProcess.IsAlive())
			{
				// If the wait reports no graceful exit, the process is killed; the Stopped line is
				// logged only when a live process existed.
				bool graceful = await _childProcess.WaitForExitAsync();
				if( !graceful )
					_childProcess.Kill();
				addToTestLog(TestLogLineType.Info, "Result.Vram.Status", "Result.Vram.Stopped");
			}
			_vramShMem.Initialize();
		}
		
		public static async Task CopyAndInstallPrerequisites()
		{
			await copy_and_install_prerequisites();
		}

		private void addToTestLog(TestLogLineType type, string status, string message, object[] args = null)
		{
			// Copying the delegate keeps the null check and the invoke on the same handler list.
			EventHandler<TestLogEventArgs> handler = TestLogLineGenerated;
			if(handler == null)
				return;
			TestLogEventArgs eventArgs = new TestLogEventArgs();
			eventArgs.Type = type;
			eventArgs.SetMessage(status);
			eventArgs.SetDetail(message);
			eventArgs.SetArguments(args);
			handler.Invoke(this, eventArgs);
		}
	}
}
