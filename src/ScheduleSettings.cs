/// <summary>
/// Adds a public integer interval field to the members of ScheduleBase.
/// </summary>
public sealed class ScheduleSettings : ScheduleBase
{
    public int interval;
}
