namespace App.Ui;

/// <summary>
/// Test states; Waiting is the enum's default, zero, value.
/// </summary>
public enum TestStatus {
    Waiting,
    Idle,
    Testing,
    Finished,
    Cancelled,
    Overheat,
    Crashed,
    MissingDependency,
    TestDurationLimited,
    ErrorFound,
}
