/// <summary>
/// Abstract base type with no members; subclasses inherit only the type.
/// </summary>
public abstract class ScheduleBase
{
}
