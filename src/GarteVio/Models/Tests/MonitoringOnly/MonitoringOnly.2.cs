using System;
using System.Threading.Tasks;
using GarteVio.Data.Tests;

namespace GarteVio.Models.Tests.MonitoringOnly
{
    /// <summary>
    /// Test with no workload of its own: it holds a result so the host can track status, and only
    /// reports when it is stopped.
    /// </summary>
    public class MonitoringOnly : NotifyPropertyChangedBase, IMonitoringTest, ITest
    {
        private TestResult result;

        public MonitoringOnly()
        {
            // A result exists from construction, so Stop can set its status even if Prepare was
            // never called or rejected its config.
            result = new MonitoringOnlyTestModel();
        }

        /// <summary>Defines the type of the test.</summary>
        public TestType TestType => TestType.MonitoringOnly;

        public async Task CopyAndInstallPrerequisites()
        {
            await Task.CompletedTask;
        }

        /// <summary>Prepares the specified test configuration.</summary>
        /// <param name="testConfig">The test configuration.</param>
        /// <returns></returns>
        public TestResult Prepare(Placeholder testConfig)
        {
            // Check type
            if (!(testConfig is DefaultSettingsModel))
            {
                // A config of the wrong type leaves the previous result in place and hands the
                // caller the default value.
                return default;
            }

            // Each accepted Prepare replaces the result, so status from an earlier run does not
            // carry over.
            this.result = new MonitoringOnlyTestModel();

            return this.result;
        }

        /// <summary>Starts the specified test.</summary>
        /// <param name="isStabilityCertificate"></param>
        public void Start(bool isStabilityCertificate)
        {
        }

        /// <summary>Stops the test.</summary>
        /// <returns></returns>
        public Task Stop()
        {
            this.result.Status = TestStatus.Stopped;
            this.OnTestLogLineGenerated(TestLogLineType.Info, "AppLogTestStopped", "TestHasStopped", null);

            return Task.CompletedTask;
        }

        /// <summary>Gets the missing dependency, if any.</summary>
        public string MissingDependency => string.Empty;

        /// <summary>Defines the TestLogLineGenerated event handler.</summary>
        public event EventHandler<TestLogEventArgs> TestLogLineGenerated;

        /// <summary>Raises the TestLogLineGenerated event.</summary>
        /// <param name="type">The type (Info, Warn, Error).</param>
        /// <param name="tKey">The translation key.</param>
        /// <param name="defaultMsg">The default message (for organizer).</param>
        /// <param name="arguments">A list of optional arguments.</param>
        private void OnTestLogLineGenerated(TestLogLineType type, string tKey, string defaultMsg, object[] arguments)
        {
            // The delegate is copied to a local so a handler removed between the null check and
            // the call cannot cause a null invocation.
            var handler = this.TestLogLineGenerated;
            if (handler == null)
            {
                return;
            }

            var args = new TestLogEventArgs { Type = type };
            args.SetMessage(tKey);
            args.SetDetails(defaultMsg);
            args.SetArguments(arguments);
            handler.Invoke(this, args);
        }
    }
}
