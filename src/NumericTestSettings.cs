/// <summary>
/// Schedule type adding one public double value field to ScheduleBase.
/// </summary>
public class NumericTestSettings : ScheduleBase
{
    public double NumericValue;
}
