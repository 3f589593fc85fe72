/*
 * Controls the active test: getting its executor, setting the execution, stopping, resuming and
 * checking whether one can start.
 */
#pragma warning disable 1591

public interface ITestRunner {
    ExecutionDto GetExecutor();
    void SetExecution(ScheduleExecution execution);
    bool HasActiveTest();
    void StopTest();
    bool CanStart();
    void SetCancelable(bool cancelable);
    void ResumeTest();
}
