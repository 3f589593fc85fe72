/// <summary>
/// Declares no members of its own; everything comes from IDialogLauncher.
/// </summary>
public interface AsyncCommandBase2 : IDialogLauncher
{
}
