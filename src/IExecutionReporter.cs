/// <summary>
/// Reports free log text, plus state and error messages tied to a test execution.
/// </summary>
public interface IExecutionReporter
{
    void Log(string message);

    void ReportState(ITestExecution execution, string message);

    void ReportError(ITestExecution execution, string message);
}
