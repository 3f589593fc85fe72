/// <summary>
/// Interface that adds no members to those inherited from IDialogLauncher.
/// </summary>
public interface AsyncCommandBase : IDialogLauncher
{
}
