/// <summary>
/// Async executable that refreshes from a hardware info tree node.
/// </summary>
public interface IHardwareObserver : IAsyncExecutable
{
    void Refresh(HwInfoTreeNode node);
}
