/// <summary>
/// A dialog launcher that handles a CpuThreadSettings value.
/// </summary>
public interface IHandler : IDialogLauncher
{
    void Handle(CpuThreadSettings p0);
}
