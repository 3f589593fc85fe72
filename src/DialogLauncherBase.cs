/// <summary>
/// Interface whose only content is what it inherits from IDialogLauncher.
/// </summary>
public interface DialogLauncherBase : IDialogLauncher
{
}
