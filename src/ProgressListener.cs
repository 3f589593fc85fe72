/// <summary>
/// Reporter whose state and error callbacks do nothing. Log reads the recorded time count and
/// discards it.
/// </summary>
public sealed class ProgressListener : IExecutionReporter
{
    #region Fields

    private readonly IMonitoringData _monitoringData;
    private readonly IScheduleDtoMapper _scheduleDtoMapper;

    #endregion

    #region Constructor & dependencies

    public ProgressListener(
        IMonitoringData monitoringData,
        IScheduleDtoMapper scheduleDtoMapper)
    {
        _monitoringData = monitoringData;
        _scheduleDtoMapper = scheduleDtoMapper;
    }

    #endregion
    #region Methods

    public void Log(string message)
    {
        _ = _monitoringData.RecordedTime.Count;
    }

    public void ReportState(ITestExecution execution, string state)
    {
    }

    public void ReportError(ITestExecution execution, string error)
    {
    }

    #endregion
}
