/// <summary>
/// Interface extending IDialogLauncher without declaring any members of its own.
/// </summary>
public interface ClearCacheOperation : IDialogLauncher
{
}
