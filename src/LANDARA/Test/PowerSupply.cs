/*
 * Runs a GPU 3D test and a CPU LinPack test together as one power-supply test. Both child tests
 * are built from the matching parts of Config. Start, Stop and CPU usage act on both of them.
 * UpdateStatus folds the two child statuses into one, and Status returns the last folded value.
 */
using System;

namespace LANDARA.Test
{
    public class PowerSupply : TestInterface
    {
        private TestProcessStatus _status;
        /// <summary>
        /// The parameterless constructor keeps this default, and the other constructor replaces it
        /// with the given config.
        /// </summary>
        public PowerSupplyConfig Config = new PowerSupplyConfig();
        private GPU3D _gpu3d;
        private CPULinPack _cpulinpack;

        public PowerSupply()
        {
            this._status = TestProcessStatus.Stopped;
            this._gpu3d = new GPU3D();
            this._cpulinpack = new CPULinPack();
        }

        public PowerSupply(PowerSupplyConfig config)
        {
            this.Config = config;
            this._status = TestProcessStatus.Stopped;
            this._gpu3d = new GPU3D(this.Config.GPU3DConfig);
            this._cpulinpack = new CPULinPack(this.Config.CPULinPackConfig);
        }

        public double GetCPUUsage()
        {
            // Sum of both child tests: 30 and 45 give 75.
            return (this._gpu3d.GetCPUUsage() + this._cpulinpack.GetCPUUsage());
        }

        /// <summary>
        /// The old tests are stopped and new ones are built from the current Config, so config
        /// edits take effect on each Start. &amp;&amp; short-circuits: if the GPU test fails to
        /// start, the CPU test is not started.
        /// </summary>
        public bool Start()
        {
            this._gpu3d.Stop();
            this._cpulinpack.Stop();
            this._cpulinpack = new CPULinPack(this.Config.CPULinPackConfig);
            this._gpu3d = new GPU3D(this.Config.GPU3DConfig);
            return (this._gpu3d.Start() && this._cpulinpack.Start());
        }

        public bool Stop()
        {
            // && short-circuits: if the GPU test's Stop returns false, the CPU test's Stop is
            // never called.
            return (this._gpu3d.Stop() && this._cpulinpack.Stop());
        }

        /// <summary>
        /// Combines the two states in priority order: any error wins, then a GPU error that does not
        /// stop the test, then any Starting. Running requires both tests to be Running; every other
        /// mix reports Stopped.
        /// </summary>
        public TestProcessStatus UpdateStatus()
        {
            // Both child statuses are refreshed before any check, so each child updates on every
            // call. For example, GPU Running with CPU Stopped yields Stopped.
            TestProcessStatus status = this._gpu3d.UpdateStatus();
            TestProcessStatus status2 = this._cpulinpack.UpdateStatus();
            if ((status == TestProcessStatus.ErrorDetected) || (status2 == TestProcessStatus.ErrorDetected))
            {
                this._status = TestProcessStatus.ErrorDetected;
                return this._status;
            }
            if ((status == TestProcessStatus.NonBlockingErrorDetected) || (status2 == TestProcessStatus.NonBlockingErrorDetected))
            {
                this._status = TestProcessStatus.NonBlockingErrorDetected;
                return this._status;
            }
            if ((status == TestProcessStatus.Starting) || (status2 == TestProcessStatus.Starting))
            {
                this._status = TestProcessStatus.Starting;
                return this._status;
            }
            if ((status == TestProcessStatus.Running) && (status2 == TestProcessStatus.Running))
            {
                this._status = TestProcessStatus.Running;
                return this._status;
            }
            this._status = TestProcessStatus.Stopped;
            return this._status;
        }

        /// <summary>
        /// Each Start replaces this instance, so a reference held from before Start no longer
        /// reflects the running test.
        /// </summary>
        internal GPU3D GPU3DTest
        {
            get
            {
                return this._gpu3d;
            }
        }

        public string ConfigStr
        {
            get
            {
                return "";
            }
        }

        public string Name
        {
            get
            {
                return "Power Supply";
            }
        }

        /// <summary>
        /// Stopped until UpdateStatus first runs, and changed only by UpdateStatus, not by Start or
        /// Stop.
        /// </summary>
        public TestProcessStatus Status
        {
            get
            {
                return this._status;
            }
        }

        public TestType Type
        {
            get
            {
                return TestType.PowerSupply;
            }
        }
    }
}
