/// <summary>
/// Reporter whose finished and failed callbacks do nothing. OnRunStarted reads the recorded time count and
/// discards it.
/// </summary>
public sealed class ProgressListener : ExecutionLogger
{
    #region Fields

    private readonly ISensorMonitor _monitoringData;
    private readonly IScheduleDtoMapper _scheduleDtoMapper;

    #endregion

    #region Constructor & dependencies

    public ProgressListener(
        ISensorMonitor monitoringData,
        IScheduleDtoMapper scheduleDtoMapper)
    {
        _monitoringData = monitoringData;
        _scheduleDtoMapper = scheduleDtoMapper;
    }

    #endregion
    #region Methods

    public void OnRunStarted(string message)
    {
        _ = _monitoringData.RecordedTime.Count;
    }

    public void OnItemFinished(ScheduleExecution execution, string state)
    {
    }

    public void OnItemFailed(ScheduleExecution execution, string error)
    {
    }

    #endregion
}
