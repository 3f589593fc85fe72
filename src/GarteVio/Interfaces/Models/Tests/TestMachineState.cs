/*
 * Phases of the test machine. Idle is the zero value, so it is the default state.
 */
namespace GarteVio.Interfaces.Models.Tests
{
    public enum TestMachineState
    {
        Idle,
        PrepareRun,
        PeriodExecution,
        Finalizing,
        Upload,
        Done
    }
}
