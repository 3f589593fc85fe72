/// <summary>
/// Dialog launcher of the notice shown before a run without a licence.
/// </summary>
public interface AsyncCommandBase : IDialogLauncher
{
}
