/*
 * Runs a schedule asynchronously and exposes its state: the schedule, whether it is executing, the
 * execution record, the current test result and a completion flag.
 */
using System.Threading.Tasks;

#pragma warning disable 1591

public interface IScheduleExecutor : System.ComponentModel.INotifyPropertyChanged
{
    Task StartScheduleAsync(ISchedule schedule, bool stopAfterScheduleCompletion);
    void ResetSchedule();

    ISchedule Schedule { get; }
    bool IsScheduleExecuting { get; }
    ScheduleExecution Execution { get; }
    TestResult CurrentTestResult { get; }

    bool IsCompleted { get; set; }

    void NotifyCompleted();
}
