/// <summary>
/// Dialog launcher of the version update dialog.
/// </summary>
public interface LoadOperation : IDialogLauncher
{
}
