/*
 * Runs the GPU 3D test as an external worker process and reports its state. Start first writes the
 * settings into shared memory through GPU3DShMem. It then copies the worker executable under
 * another name in the same folder and launches the copy. UpdateStatus combines whether the process
 * is running with the status and error count held in shared memory. Stop and GetCPUUsage act only
 * while the process runs.
 */
using System;
using LANDARA.Debug;
using System.IO;

namespace LANDARA.Test
{
    public class GPU3DConfig
    {
        public bool UseDX10 = false;

        public ushort ResX;

        public ushort ResY;

        public ushort Refresh;

        public ushort ErrorCheck;

        public ushort FullScreen = 0;


        public ushort ShComp = 0;
    };

    internal class GPU3D : TestInterface
    {
        #region Fields

        public const string FolderPath = "bin/GPU3D/";

        public const string SourceExeName = "OCCTGPU.exe";

        public const string TargetExeName = "Crysis.exe";

        public GPU3DConfig Config = new GPU3DConfig();

        private TestProcess _process;

        private GPU3DShMem _shMem;

        private TestProcessStatus _status;
        #endregion

        #region TestProcessMethods

        public GPU3D()
        {
            _shMem = new GPU3DShMem();
            _status = TestProcessStatus.Stopped;
        }

        public GPU3D(GPU3DConfig config)
        {
            Config = config;
            _shMem = new GPU3DShMem();
            _status = TestProcessStatus.Stopped;
        }
        #endregion

        #region IDestructible Members

        ~GPU3D()
        {
            // The finalizer calls Stop so that a running worker process is stopped when this
            // object is collected.
            Stop();
        }
        #endregion

        #region TestProcessProperties

        public TestProcessStatus Status
        {
            get
            {
                return _status;
            }
        }

        public TestType Type
        {
            get
            {
                return TestType.GPU3D;
            }
        }

        public string Name
        {
            get
            {
                return "GPU:3D";
            }
        }

        public string ConfigStr
        {
            get
            {
                return "GPU3DCONFIG";
            }
        }

        public GPU3DShMem ShMem
        {
            get { return _shMem; }
        }
        
        #endregion

        #region TestProcessMethods

        public TestProcessStatus UpdateStatus()
        {
            if (_process == null)
            {
                _status = TestProcessStatus.Stopped;

                return _status;
            }

            // Order matters here. A dead process wins first; then a shared status of 1 means still
            // starting; errors count only after that status has cleared and only when ErrorCheck
            // is 1. For example, running with status 0, ErrorCheck 1 and 3 errors gives
            // NonBlockingErrorDetected.
            if (_process.IsRunning == false)
            {
                _status = TestProcessStatus.Stopped;
            }
            else if (_shMem.Status == 1)
            {
                _status = TestProcessStatus.Starting;
            }
            else if (Config.ErrorCheck == 1 && _shMem.NumErrors != 0)
            {
                _status = TestProcessStatus.NonBlockingErrorDetected;
            }
            else
            {
                _status = TestProcessStatus.Running;
            }
                
            return _status;
        }

        public bool Start()
        {
            // Settings are written before launch so the worker finds them in shared memory. This
            // also happens when a process is already running, in which case none is started.
            _shMem.UseConfig(Config);

            if (_process == null || _process.IsRunning == false)
            {
                // The third argument overwrites a copy left from an earlier run; a missing source
                // file throws out of Start.
                File.Copy
                (
                    FolderPath + SourceExeName,
                    FolderPath + TargetExeName,
                    true
                );
                _process = new TestProcess(FolderPath + TargetExeName, "", false, false);
                _process.StartTest();
                _status = TestProcessStatus.Starting;
            }

            return true;
        }

        public bool Stop()
        {
            // Does not change _status; the next UpdateStatus call sees the stopped process.
            if (_process != null && _process.IsRunning == true)
            {
                _process.Stop();
            }

            return true;
        }

        public double GetCPUUsage()
        {
            if (_process != null && _process.IsRunning == true)
            {
                return _process.GetCPUUsage();
            }

            return 0.0;
        }
        #endregion
    }
}
