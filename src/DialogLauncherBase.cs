/// <summary>
/// Dialog launcher of the About dialog.
/// </summary>
public interface DialogLauncherBase : IDialogLauncher
{
}
