/*
 * Runs a test that only monitors: it launches nothing and produces a MonitoringOnlyTest result.
 * Prepare accepts only a MonitoringConfig and creates a fresh result, Start does nothing, and Stop
 * marks the result Stopped and logs an info line.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using GarteVio.Data.Tests;

namespace GarteVio.Models.Tests.MonitoringOnly
{
    public class MonitoringOnly : ViewModelBase, IMonitoringTest, ITestRunner, INotifyPropertyChanged
    {
        private TestResult _hwMonData;

        public event EventHandler<TestLogEventArgs> TestLogLineGenerated;

        public MonitoringOnly()
        {
            _hwMonData = new MonitoringOnlyTest();
        }

        public TestType TestType => TestType.MonitoringOnly;

        public async Task CopyAndInstallPrerequisites()
        {
            await Task.CompletedTask;
        }

        /// <summary>
        /// Any other config type returns null and keeps the previous result.
        /// </summary>
        public TestResult Prepare(ITestConfig testConfig)
        {
            if (!(testConfig is MonitoringConfig))
            {
                return null;
            }

            _hwMonData = new MonitoringOnlyTest();
            return _hwMonData;
        }

        public void Start(bool isStabilityCertificate)
        {
        }

        /// <summary>
        /// The work completes synchronously, so an already-completed task is returned.
        /// </summary>
        public Task Stop()
        {
            _hwMonData.Status = TestStatus.Stopped;
            TestLog(TestLogLineType.Info, ResourceStrings.GetString(1375910117), ResourceStrings.GetString(1375909116), null);
            return Task.CompletedTask;
        }

        public string MissingDependency => string.Empty;

        private void TestLog(TestLogLineType type, string message, string detail, object[] args)
        {
            // The local copy keeps the handler from becoming null between the check and the call.
            EventHandler<TestLogEventArgs> handler = TestLogLineGenerated;
            if (handler == null)
            {
                return;
            }

            TestLogEventArgs eventArgs = new TestLogEventArgs
            {
                Type = type
            };
            eventArgs.SetMessage(message);
            eventArgs.SetDetail(detail);
            eventArgs.SetArguments(args);
            handler.Invoke(this, eventArgs);
        }
    }
}
