using System.Diagnostics.CodeAnalysis;

/// <summary>
/// Holds a schedule entry string and its checksum. Nothing here computes or checks either.
/// </summary>
[SuppressMessage(@"Reliability", @"CA1065:Do not raise exceptions in unexpected locations")]
public sealed class ScheduleExecutionInfo
{
    /// <summary>
    /// Initializes a new instance of the <see cref="ScheduleExecutionInfo"/> class.
    /// </summary>
    public ScheduleExecutionInfo()
    {
    }

    public string SolronorScheduleExecutionDto { get; set; }

    public string Checksum { get; set; }
}
