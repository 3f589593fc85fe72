/*
 * Runs the Linpack CPU test through one or two CPULinPackWorker instances built from one config.
 * Start creates fresh workers and, when the memory asked for does not fit, shrinks Config.Memory
 * and tries again; UpdateStatus then polls the workers and folds their states into the single
 * status that Status returns.
 */
namespace LANDARA.Test {
    using System;

    internal class CPULinPack : TestInterface {

        #region Fields
        private TestProcessStatus _status;
        private CPULinPackWorker[] _worker = new CPULinPackWorker[2];
        #endregion

        #region Properties
        public TestProcessStatus Status {
            get { return _status; }
        }

        public TestType Type {
            get { return TestType.CPULinPack; }
        }

        public string Name {
            get { return "CPU:Linpack"; }
        }

        public string ConfigStr {
            // The format keeps at most one decimal and drops a zero one: 3240 gives "3240MB" and
            // 1889.57 gives "1889.6MB".
            get { return Config.Memory.ToString("######0.#") + "MB"; }
        }

        public CPULinPackConfig Config = new CPULinPackConfig();
        #endregion

        #region Functions
        public CPULinPack() {
            _status = TestProcessStatus.Stopped;
            _worker[0] = new CPULinPackWorker();
            _worker[1] = new CPULinPackWorker();
        }

        public CPULinPack(CPULinPackConfig config) {
            Config = config;
            _status = TestProcessStatus.Stopped;
            _worker[0] = new CPULinPackWorker();
            _worker[1] = new CPULinPackWorker();
        }

        public TestProcessStatus UpdateStatus() {
            _worker[0].Update();
            // Worker 0 sets the status and worker 1 replaces it with any state other than Running,
            // so an error in either process shows.
            _status = _worker[0].Status;

            if (Config.useTwoProcess) {
                _worker[1].Update();
                if (_worker[1].Status != TestProcessStatus.Running) _status = _worker[1].Status;
            }

            return _status;
        }

        private bool _StartTest() {
            _worker[0] = new CPULinPackWorker(Config, 0);
            if (Config.useTwoProcess) {
                _worker[1] = new CPULinPackWorker(Config, 1);
                // The && short-circuits, so worker 1 is not started when worker 0 fails.
                return _worker[0].Start() && _worker[1].Start();
            } else {
                return _worker[0].Start();
            }
        }

        public bool Start() {
            int nbErrors = 0;
            bool started;

            // Up to ten attempts run, the first plus nine retries each 10% smaller, so 4000 MB
            // goes to 3600, then 3240, and ends near 1550 MB after nine cuts; any failure other
            // than lack of memory returns false at once.
            while (!(started = _StartTest()) && nbErrors < 9) {
                UpdateStatus();
                if (_status == TestProcessStatus.NotEnoughMemory) {
                    // Stopping before the retry ends the process of the failed attempt, and the
                    // next _StartTest creates new workers that read the reduced memory.
                    Stop();
                    Config.Memory *= 0.9;
                    nbErrors++;
                } else {
                    return false;
                }
            }

            // Also reached when the retries run out, since the loop then ends without a successful
            // start; only a successful last attempt reports success.
            return started;
        }

        public bool Stop() {
            if (_worker[0] != null) _worker[0].Stop();
            if (_worker[1] != null) _worker[1].Stop();

            return true;
        }

        public double GetCPUUsage() {
            double usage = 0;
            if (_worker[0] != null) usage += _worker[0].GetCPUUsage();
            if (_worker[1] != null) usage += _worker[1].GetCPUUsage();

            return usage;
        }
        #endregion
    }
}
