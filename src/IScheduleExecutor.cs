/*
 * Contract for running a test schedule asynchronously, optionally as a stability certificate run,
 * with Stop, Finish, the current execution and result, and status flags.
 */
using System.ComponentModel;
using System.Threading.Tasks;

public interface IScheduleExecutor : INotifyPropertyChanged
{
    Task ExecuteAsync(ITestSchedule schedule, bool isStabilityCertificate);

    void Stop();

    ITestSchedule Schedule { get; }

    bool IsScheduleExecuting { get; }

    ITestExecution Execution { get; }

    TestResult CurrentTestResult { get; }

    bool IsCompleted { get; set; }

    void Finish();
}
