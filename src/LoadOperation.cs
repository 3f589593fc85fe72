/// <summary>
/// Interface adding no members of its own to IDialogLauncher.
/// </summary>
public interface LoadOperation : IDialogLauncher
{
}
