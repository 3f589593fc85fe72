/// <summary>
/// Turns shared memory snapshots into change events for one graph column. SetIndex records the
/// column and opens the channel under two names formatted with it. Each ClearValues call reads a
/// fresh snapshot and keeps it as the baseline for the next call. It raises one event for each
/// per-row counter with a nonzero difference and one for each scalar that changed.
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
        Open(string.Format(StringResolver.ResolveString(-406599024), index), string.Format(StringResolver.ResolveString(-406598998), index));
    }

    public override unsafe void ClearValues()
    {
        // The stored snapshot is replaced before the comparison, so each difference covers only
        // the time since the previous call.
        var previous = GetSecondValue();
        var current = ReadSecond();
        SetSecondValue(current);

        // One error counter per logical core; each is reported as the number of new errors, with the core as row.
        ulong* previousErrors = &previous.LargeBlockField.Data;
        ulong* currentErrors = &current.LargeBlockField.Data;
        for (var row = 0; row < _bufferSize; row++)
        {
            // A counter that went from 3 to 5 raises 2 for its row.
            var delta = currentErrors[row] - previousErrors[row];
            if (delta > 0ul)
            {
                Raise("Errors", delta, row);
            }
        }

        // Scalar fields report their new value rather than a difference, always on row 0.
        if (current.FirstValue != previous.FirstValue)
        {
            Raise("UsedMemory", current.FirstValue, 0);
        }

        if (current.SecondValue != previous.SecondValue)
        {
            Raise("Cycle", current.SecondValue, 0);
        }

        if (current.ThirdValue != previous.ThirdValue)
        {
            Raise("Iters", current.ThirdValue, 0);
        }

        if (current.FifthValue != previous.FifthValue)
        {
            Raise("ResultHash", current.FifthValue, 0);
        }
    }

    private void Raise(string name, ulong size, int row)
    {
        var args = new TestEventArgs();
        // _index is 0 until SetIndex runs, so earlier events carry column 0.
        args.SetColumn(_index);
        args.SetRow(row);
        args.Name = name;
        args.SetSize(size);
        OnDataReceived(args);
    }
}
