/*
 * Drives an external CPU stress executable and exchanges settings and per-thread results with it
 * through a SharedMem block laid out as CPUOCCTShMemStruct. CPUOCCT.Start writes the configuration
 * into the block with UseConfig, checks for the binary and for enough memory, then launches the
 * process. UpdateStatus later combines whether the process is alive with the status words read
 * back from the block. Every CPUOCCTShMem accessor opens the mapping, touches one field or copies
 * the status array, and closes it again. The static mode tables map each data-set size to FFT
 * bounds and a per-thread memory figure.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;
using LANDARA.CPUZ;


namespace LANDARA.Test
{
    // configuration class
    public class CPUOCCTConfig
    {
        // members
        public CPUOCCTTestMode TestMode;
        /// <summary>
        /// UseConfig copies Prio and NumTh into shared memory; NumTh also sets how many status
        /// words UpdateStatus inspects and feeds the memory cap.
        /// </summary>
        public UInt16 Prio;
        public UInt16 NumTh;
        public UInt16 ErrorSim;
    }

    // shared memory monitor class
    class CPUOCCTShMem
    {

        const string _shMemName = "CPUOCCTShMem";
        SharedMem _shMem;
        /// <summary>
        /// Valid only between Open and Close inside one accessor; every Open reassigns it, so it
        /// must not be read outside that bracket.
        /// </summary>
        unsafe CPUOCCTShMemStruct* _shMemPtr;


        public CPUOCCTShMem()
        {

            var size = Marshal.SizeOf(typeof(CPUOCCTShMemStruct));
            // The mapping is sized to exactly one CPUOCCTShMemStruct, which is what the pointer
            // casts in the accessors rely on.
            _shMem = new SharedMem("OCCTOCCTShMem", (UInt32)Marshal.SizeOf(typeof(CPUOCCTShMemStruct)));
        }

        unsafe void Open()
        {
            _shMemPtr = ((CPUOCCTShMemStruct*)_shMem.Open().ToPointer());
        }

        void Close()
        {
            _shMem.Close();
        }

        // Properties
        public unsafe UInt16 StopFlag
        {
            // Each accessor here follows the same Open, read or write one field, Close pattern.
            // Two calls in a row are two separate openings with no lock between them, so a read
            // followed by a write is not one step.
            get
            {
                this.Open();
                UInt16 tmp = _shMemPtr->StopFlag;
                this.Close();

                return tmp;
            }
            set
            {
                this.Open();
                _shMemPtr->StopFlag = value;
                this.Close();
            }
        }

        public unsafe UInt16 Min
        {
            get
            {
                this.Open();
                UInt16 tmp = _shMemPtr->Min;
                this.Close();

                return tmp;
            }
            set
            {
                this.Open();
                _shMemPtr->Min = value;
                this.Close();
            }
        }

        public unsafe UInt16 Max
        {
            get
            {
                this.Open();
                UInt16 tmp = _shMemPtr->Max;
                this.Close();

                return tmp;
            }
            set
            {
                this.Open();
                _shMemPtr->Max = value;
                this.Close();
            }
        }

        public unsafe UInt16 Mem
        {
            get
            {
                this.Open();
                UInt16 tmp = _shMemPtr->Mem;
                this.Close();

                return tmp;
            }
            set
            {
                this.Open();
                _shMemPtr->Mem = value;
                this.Close();
            }
        }

        public unsafe UInt16 Prio
        {
            get
            {
                this.Open();
                UInt16 tmp = _shMemPtr->Prio;
                this.Close();

                return tmp;
            }
            set
            {
                this.Open();
                _shMemPtr->Prio = value;
                this.Close();
            }
        }

        public unsafe UInt16 NumTh
        {
            get
            {
                this.Open();
                UInt16 tmp = _shMemPtr->NumTh;
                this.Close();

                return tmp;
            }
            set
            {
                this.Open();
                _shMemPtr->NumTh = value;
                this.Close();
            }
        }

        public unsafe UInt16 ErrorSim
        {
            get
            {
                this.Open();
                UInt16 tmp = _shMemPtr->ErrorSim;
                this.Close();

                return tmp;
            }
            set
            {
                this.Open();
                _shMemPtr->ErrorSim = value;
                this.Close();
            }
        }

        /// <summary>
        /// A copy of the 32 per-thread status words.
        /// </summary>
        public unsafe UInt16[] Status
        {
            get
            {
                // All 32 words are copied in one opening, so the caller gets one consistent
                // snapshot; the count is fixed at 32 whatever NumTh is.
                this.Open();
                UInt16[] tmp = new UInt16[32];
                for (int i = 0; i < 32; i++)
                {
                    tmp[i] = _shMemPtr->Status[i];
                }
                this.Close();

                return tmp;
            }
        }

        public unsafe void UseConfig(CPUOCCTConfig config)
        {
            // Writes every parameter in one Open/Close rather than through the per-field
            // properties.
            this.Open();

            _shMemPtr->Min = CPUOCCT.CPUOCCTTestMinFFT(config.TestMode);
            _shMemPtr->Max = CPUOCCT.CPUOCCTTestMaxFFT(config.TestMode);
            
            // 1024 is max mem available
            if (CPUOCCT.CPUOCCTTestMemPerThread(config.TestMode) * config.NumTh > 1024)
            {
                // Caps the total at 1024. Large mode asks 256 per thread, and with 8 threads 2048
                // exceeds the cap, so each thread gets 1024 / 8 = 128; Small with 4 threads needs
                // 32 and keeps 8. A NumTh of 0 makes the product 0, so this division is never
                // reached.
                _shMemPtr->Mem = (UInt16)(1024 / config.NumTh);
            } else
            {
                _shMemPtr->Mem= CPUOCCT.CPUOCCTTestMemPerThread(config.TestMode);
            }

            _shMemPtr->Prio = config.Prio;
            _shMemPtr->NumTh = config.NumTh;
            _shMemPtr->ErrorSim = 999;

            this.Close();
        }

    }

    class CPUOCCT : TestInterface
    {
        // path
        public const String TestPath = "bin/CPUOCCT/CPUOCCT.exe";

        //
        // MEMBERS 
        //
        private TestProcess _process;
        CPUOCCTShMem _shMem;
        /// <summary>
        /// Last result of Start or UpdateStatus; the Status property returns it without polling the
        /// process.
        /// </summary>
        TestProcessStatus _status;
        public CPUOCCTConfig Config = new CPUOCCTConfig();

        //
        // CONTRUCTORS - DESTRUCTORS
        //
        public CPUOCCT()
        {
            _shMem = new CPUOCCTShMem();
            _status = TestProcessStatus.Stopped;
        }

        public CPUOCCT(CPUOCCTConfig config)
        {
            Config = config;
            _shMem = new CPUOCCTShMem();
            _status = TestProcessStatus.Stopped;
        }

        ~CPUOCCT()
        {
            // Stops a still-running process when this object is collected.
            Stop();
        }

        //
        // STATIC STUFF
        //
        static public UInt16 CPUOCCTTestMinFFT(CPUOCCTTestMode mode)
        {
            // Small uses a single FFT size (128 to 128) with 8 per thread, Medium 2048 to 8192
            // with 128, and Large 4096 to 16384 with 256. Any other mode gives 0 in all three
            // tables, so UseConfig would write zeros.
            switch (mode)
            {
                case CPUOCCTTestMode.Small: return 128;
                case CPUOCCTTestMode.Medium: return 2048;
                case CPUOCCTTestMode.Large: return 4096;
                default: return 0;
            }
        }

        static public UInt16 CPUOCCTTestMaxFFT(CPUOCCTTestMode mode)
        {
            switch (mode)
            {
                case CPUOCCTTestMode.Small: return 128;
                case CPUOCCTTestMode.Medium: return 8192;
                case CPUOCCTTestMode.Large: return 16384;
                default: return 0;
            }
        }

        static public UInt16 CPUOCCTTestMemPerThread(CPUOCCTTestMode mode)
        {
            switch (mode)
            {
                case CPUOCCTTestMode.Small: return 8; // 8 mb ( 8 digits ) will be able to be tested
                case CPUOCCTTestMode.Medium: return 128;
                case CPUOCCTTestMode.Large: return 256;
                default: return 0;
            }
        }


        //
        // PROPERTIES
        //
        public TestProcessStatus Status
        {
            get
            {
                return _status;
            }
        }

        public CPUOCCTShMem ShMem
        {
            get
            {
                return _shMem;
            }
        }

        public TestType Type
        {
            get
            {
                return TestType.CPUOCCT;
            }
        }

        public String Name
        {
            get
            {
                return "CPU:LANDARA";
            }
        }

        public String ConfigStr
        {
            get
            {
                switch (Config.TestMode)
                {
                    case CPUOCCTTestMode.Small:
                        return "Small Data Set";
                    case CPUOCCTTestMode.Medium:
                        return "Medium Data Set";
                    case CPUOCCTTestMode.Large:
                        return "Large Data Set";
                    default:
                        return "";
                }
            }
        }

        //
        // METHODS
        //
        
        public TestProcessStatus UpdateStatus()
        {
            // update current test process' status

            if (_process == null)
            {
                // A failed Start leaves _process null, so the next poll replaces BinaryMissing or
                // NotEnoughMemory with Stopped.
                _status = TestProcessStatus.Stopped;
                return _status;
            }

            // Once the process has exited, only error words decide the result: an error in any of
            // the first NumTh threads gives ErrorDetected, and otherwise the exit counts as
            // Stopped.
            if (_process.IsRunning == false)
            {
                // process has stop (stop by user, error or end of timer)
                UInt16[] statusArray = _shMem.Status;

                for (int i = 0; i < Config.NumTh; i++)
                {
                    if (statusArray[i] == (UInt16)CPUOCCTThreadStatus.Error_Hardware ||
                        statusArray[i] == (UInt16)CPUOCCTThreadStatus.Error_Software)
                    {
                        // there was an error
                        _status = TestProcessStatus.ErrorDetected ;
                        return _status;
                    } 
                }

                // no error detected ! 
                _status = TestProcessStatus.Stopped;
                return _status;

            }

            UInt16[] status = _shMem.Status;

            // Threads are checked in index order and the first decisive word wins. If thread 0 is
            // still Starting and thread 3 reports an error, the result stays Starting until thread
            // 0 moves on.
            for (int i = 0; i < Config.NumTh; i++)
            {
                if (status[i] == (UInt16)CPUOCCTThreadStatus.Starting)
                {
                    _status = TestProcessStatus.Starting;
                    return _status;
                } else if (status[i] == (UInt16)CPUOCCTThreadStatus.Error_Hardware ||
                           status[i] == (UInt16)CPUOCCTThreadStatus.Error_Software)
                {
                    // there was an error
                    _status = TestProcessStatus.ErrorDetected;
                    return _status;
                }

            }

            _status = TestProcessStatus.Running;
            return _status;
    
        }

        public bool Start()
        {
            if (Config == null)
                return false;

            // Configuration goes into the block before the checks below. The memory check then
            // reads Mem and NumTh back from the block, so it sees the capped value.
            _shMem.UseConfig(Config);

            // check for file
            if (File.Exists(TestPath) == false)
            {
                _status = TestProcessStatus.BinaryMissing;
                return false;
            } 

            // check memory is available
            if (SysInfoWrapper.Instance.MemAvailable < _shMem.Mem * _shMem.NumTh)
            {
                _status = TestProcessStatus.NotEnoughMemory;
                return false;
            } 

            // A process that is still running is left alone: Start returns true without
            // relaunching it or changing _status.
            if (_process == null || _process.IsRunning == false)
            {
                // The relative path is resolved against the current working directory.
                _process = new TestProcess(Path.GetFullPath(Global.CPUOCCTTestPath), "", true, false);
                _process.StartTest();

                _status = TestProcessStatus.Starting;
            }
            return true;
        }

        public bool Stop()
        {

            // Always returns true whether or not anything was running; _status is left for the
            // next UpdateStatus to refresh.
            if (_process != null && _process.IsRunning)
            {
                _process.Stop();
            }

            return true;
        }

        // Get TotalCPU Usage
        public double GetCPUUsage()
        {
            if (_process != null && _process.IsRunning)
            {
                // With more threads than cores, the process figure is halved: 16 threads on 8
                // cores with a reading of 100 gives 50.
                if (Config != null && Config.NumTh > SysInfoWrapper.Instance.TotalCoreCount)
                {
                    return _process.GetCPUUsage() / 2;
                }

                return _process.GetCPUUsage();
            }

            return 0.0;
        }


    }
}
