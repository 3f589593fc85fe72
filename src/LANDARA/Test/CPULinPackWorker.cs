/*
 * Drives one Linpack process: it writes an input file sized from the configured memory, launches
 * the 32- or 64-bit executable and reads its output to check the run. Start must come first; it
 * blocks until the output shows whether the memory fits and then until the result table header,
 * after which each Update reads new result rows and compares their last number with the first one
 * seen. Stop, also called from the finalizer, ends the process.
 */
namespace LANDARA.Test {
    using System;
    using System.Linq;

    using System.Threading;

    using System.IO;

    using System.Globalization;

    using System.Windows.Forms;

    internal class CPULinPackWorker {
        #region Const
        public const string TestPath32 = "bin/Linpack/32/";
        public const string TestPath64 = "bin/Linpack/64/";
        public const string TestExe32 = "linpack_xeon32.exe";
        public const string TestExe64 = "linpack_xeon64.exe";

        public const string ConfigFileName = "linpack";
        #endregion

        #region Fields
        private TestProcess _process;
        #endregion

        #region Properties
        /// <summary>
        /// Setting Config also picks the executable folder and name so they match use64Bits;
        /// Path.GetFullPath resolves the relative folder against the current working directory.
        /// </summary>
        public CPULinPackConfig Config {
            get { return _config; }
            set {
                _config = value;
                if (_config.use64Bits) {
                    _testPath = Path.GetFullPath(TestPath64);
                    _testExe = TestExe64;
                } else {
                    _testPath = Path.GetFullPath(TestPath32);
                    _testExe = TestExe32;
                }
            }
        }

        public TestProcessStatus Status {
            get { return _status; }
        }
        #endregion

        #region Other Fields
        private TestProcessStatus _status;
        private double _residue;

        private string _testPath;
        private string _testExe;

        private CPULinPackConfig _config;

        private int _id;

        #region number parsing specific
        /// <summary>
        /// Parsing with en-GB and NumberStyles.Any reads a point as the decimal separator whatever
        /// the user's regional settings.
        /// </summary>
        private NumberStyles _style = NumberStyles.Any;
        private CultureInfo _culture = CultureInfo.CreateSpecificCulture("en-GB");
        #endregion
        #endregion

        #region Functions
        public CPULinPackWorker() {
            _config = new CPULinPackConfig();
            _testPath = Path.GetFullPath(TestPath32);
            _testExe = TestExe32;
            _status = TestProcessStatus.Stopped;
            _id = 0;
        }

        public CPULinPackWorker(CPULinPackConfig config, int id) {
            _config = config;
            _status = TestProcessStatus.Stopped;
            if (_config.use64Bits) {
                _testPath = Path.GetFullPath(TestPath64);
                _testExe = TestExe64;
            } else {
                _testPath = Path.GetFullPath(TestPath32);
                _testExe = TestExe32;
            }
            _id = id;
        }

        /// <summary>
        /// The finalizer stops a process still running when the worker is collected without a call
        /// to Stop.
        /// </summary>
        ~CPULinPackWorker() { Stop(); }

        /// <summary>
        /// The config file is written after the binary check, so it is not created when the
        /// executable is missing.
        /// </summary>
        private bool _StartTest() {
            string fileName;

            if (!File.Exists(_testPath + _testExe)) {
                _status = TestProcessStatus.BinaryMissing;
                return false;
            }

            fileName = generateLinpackConfigFile();

            _status = TestProcessStatus.Starting;
            // The config file path is passed quoted as one argument, so a folder name containing
            // spaces stays a single argument.
            _process = new TestProcess(_testPath + _testExe, "\"" + fileName + "\"", true, true);

            // MaxValue marks that no result row has been read yet; Update stores the first parsed
            // value in its place.
            _residue = Double.MaxValue;
            return _process.StartTest();
        }

        /// <summary>
        /// Polls the output every 200 ms until one of two markers appears, the first meaning the
        /// memory fits and the second that it does not; the process exiting first also counts as
        /// not enough memory in Start.
        /// </summary>
        private bool _EnoughMem() {
            string line;
            while (true) {
                if (!_process.IsRunning) return false;

                // The same lock is taken in _SkipHeaders and Update, so only one of them reads the
                // output at a time.
                lock (_process.Output) {
                    while ((line = _process.Output.ReadLine()) != null) {
                        if (line.Contains("Maximum memory requested that can be used")) return true;
                        if (line.Contains("runs is allowed for")) return false;
                    }
                }
                Thread.Sleep(200);
            }
        }

        /// <summary>
        /// Waits for the results table header so later output lines are result rows only. Returns
        /// false if the process exits before the header appears.
        /// </summary>
        private bool _SkipHeaders() {
            string line;
            while (true) {
                lock (_process.Output) {
                    while ((line = _process.Output.ReadLine()) != null) {
                        if (line.Contains("Align. Time(s)")) return true;
                    }
                }
                if (!_process.IsRunning) return false;
                Thread.Sleep(200);
            }
        }

        public bool Start() {
            _status = TestProcessStatus.Starting;

            // A missing executable is detected through the _status that _StartTest sets.
            _StartTest();
            if (_status == TestProcessStatus.BinaryMissing) return false;
            if (!_EnoughMem()) {
                _status = TestProcessStatus.NotEnoughMemory;
                return false;
            }
            _SkipHeaders();

            _status = TestProcessStatus.Running;
            return true;
        }

        public void Stop() {
            if (_process != null && _process.IsRunning) _process.Stop();
            _status = TestProcessStatus.Stopped;
        }

        /// <summary>
        /// Reads the new output lines; each row's last space-separated word must parse as a number
        /// equal to the first row's value, otherwise the run ends through Stop, and every path
        /// returns true.
        /// </summary>
        public bool Update() {
            if (_process == null) return true;

            // An exit the test did not request counts as an error, unless the start already found
            // that the memory asked for does not fit, which the retry with less memory reads.
            if (!_process.IsRunning) {
                if (_status != TestProcessStatus.NotEnoughMemory) _status = TestProcessStatus.ErrorDetected;
                return true;
            }

            string line;
            lock (_process.Output) {
                while ((line = _process.Output.ReadLine()) != null) {
                    // A line ending in a space yields an empty last word, which fails to parse and
                    // ends the run.
                    string[] words = line.Split(' ');
                    string lastWord = words[words.Length - 1];
                    double lineResidue;

                    if (!Double.TryParse(lastWord, _style, _culture, out lineResidue)) {
                        _status = TestProcessStatus.ErrorDetected;
                        Stop();
                        return true;
                    }

                    if (_residue == Double.MaxValue) {
                        _residue = lineResidue;
                        // Returning here leaves any further buffered rows for the next Update
                        // call.
                        return true;
                    } else {
                        if (_residue != lineResidue) {
                            _status = TestProcessStatus.ErrorDetected;
                            Stop();
                            return true;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Solves 8n² + 20n + 4096 = mem bytes for n and floors the positive root; with two
        /// processes each takes half, and 32-bit runs are capped at 1440 MB. Example: 2048 MB over
        /// two processes gives 1024 MB, delta ≈ 34,359,607,696, square root ≈ 185,363.4, upper root
        /// ≈ 11,583.97, size 11583.
        /// </summary>
        private int calcProblemSize() {
            double mem = 0;

            if (_config.useTwoProcess) {
                mem = _config.Memory / 2;
            } else {
                mem = _config.Memory;
            }

            if (!_config.use64Bits) {
                if (mem > 1440) { mem = 1440; }
            }

            //convert mem to Bytes
            mem *= 1024 * 1024;

            // Math.Abs keeps the square root defined when mem is just under 4096 bytes, where the
            // discriminant would be negative.
            double delta = Math.Abs(400.0d - (4096.0d - mem) * 32.0d);

            double lowerRoot = (-20.0d - Math.Sqrt(delta)) / 16.0d;
            double upperRoot = (-20.0d + Math.Sqrt(delta)) / 16.0d;

            if (lowerRoot > 0) {
                return (int)Math.Floor(lowerRoot);
            } else {
                return (int)Math.Floor(upperRoot);
            }
        }

        private string generateLinpackConfigFile() {
            // Each worker writes its own file suffixed with its id, linpack0 or linpack1, in the
            // executable's folder, so two processes do not share one input.
            string filename = _testPath + ConfigFileName + _id.ToString();
            int size = calcProblemSize();

            // Any earlier file is removed first so the new contents replace it entirely.
            if (File.Exists(filename)) File.Delete(filename);
            StreamWriter sw = new StreamWriter(filename);
            sw.WriteLine("LinPack Custom Test File (LANDARA)");
            sw.WriteLine("Intel(R) LINPACK data");
            sw.WriteLine("1");
            sw.WriteLine(size.ToString());
            sw.WriteLine(size.ToString());
            sw.WriteLine("99999999");
            sw.WriteLine("4");
            sw.Close();

            return filename;
        }

        public double GetCPUUsage() {
            // Returns 0 before any start and once the process has ended, so a stopped worker adds
            // nothing to the sum in CPULinPack.
            if (_process != null && _process.IsRunning) {
                return _process.GetCPUUsage();
            } else {
                return 0;
            }
        }
        #endregion
    }
}
