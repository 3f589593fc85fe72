using GarteVio.Interfaces.Models.Tests;

/// <summary>
/// Helper methods for test machine states.
/// </summary>
public static class TestMachineStateExtensions
{
    /// <summary>
    /// Checks if the test machine state is an active state.
    /// </summary>
    /// <param name="testMachineState">The state of the test machine.</param>
    /// <returns>True if the state is an active test state, false otherwise.</returns>
    public static bool IsActive(this TestMachineState testMachineState)
    {
        // Every state other than Idle and Done counts as active, so new states are active unless
        // added here.
        return testMachineState != TestMachineState.Idle && testMachineState != TestMachineState.Done;
    }
}
