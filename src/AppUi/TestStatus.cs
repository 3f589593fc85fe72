/*
 * Enum of test run states, from waiting through finished and failures.
 */
namespace AppUi
{
    public enum TestStatus
    {
        Waiting,
        Idle,
        Testing,
        Finished,
        Cancelled,
        Overheat,
        Crashed,
        MissingDependency,
        ErrorFound
    }
}
