/// <summary>
/// Graph data for one benchmark index, read through a shared memory channel.
/// </summary>
public sealed class ThreadCountGraphViewModel : SharedMemoryChannel<LandaraRunOptions, MemoryBenchmarkBuffer>, IGraphViewModel, IDeltaSource<LandaraRunOptions, MemoryBenchmarkBuffer>
{
    private int _index;

    private readonly int _bufferSize = 2048;

    public ThreadCountGraphViewModel(CollectorContext context)
        : base(context)
    {
    }

    public override void SetIndex(int index)
    {
        _index = index;
        // Both channel names include the index, so each index opens its own pair of channels.
        Open(string.Format(StringResolver.ResolveString(-406599024), index), string.Format(StringResolver.ResolveString(-406598998), index));
    }
}
