/// <summary>
/// A dialog launcher that handles an ExecutionDto, the same type that ApplyScheduleAsync takes.
/// </summary>
public interface IScheduleHandler : IDialogLauncher
{
    void Handle(ExecutionDto p0);
}
