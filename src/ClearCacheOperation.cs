/// <summary>
/// Dialog launcher of the licence expiry notice.
/// </summary>
public interface ClearCacheOperation : IDialogLauncher
{
}
