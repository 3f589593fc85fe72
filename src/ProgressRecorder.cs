/// <summary>
/// Receives the run's progress notifications; like the other version's ProgressListener, it keeps
/// nothing from them.
/// </summary>
public sealed class ProgressRecorder : ExecutionLogger
{
    public void OnRunStarted(string name)
    {
    }

    public void OnItemFinished(ScheduleExecution execution, string name)
    {
    }

    public void OnItemFailed(ScheduleExecution execution, string name)
    {
    }
}
