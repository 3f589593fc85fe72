/// <summary>
/// Dialog launcher of the notice shown when the program may not run on this domain.
/// </summary>
public interface AsyncCommandBase2 : IDialogLauncher
{
}
