/// <summary>
/// Reads per-CPU counters from a shared memory channel and reports what changed since the previous
/// read. SetIndex stores the CPU number and opens a channel whose name is built from that number.
/// ClearValues compares the stored previous sample with a fresh read and keeps the fresh one for
/// the next call. It then raises one data event for each counter that changed, with the CPU number
/// set as the column.
/// </summary>
public sealed class ResultDeltaRecorder : SharedMemoryChannel<CpuTimeSample, PerfSnapshot>, IAppConfig, IDeltaSource<CpuTimeSample, PerfSnapshot>
{
    private int _cpuNumber;

    public ResultDeltaRecorder(CollectorContext dataProvider) : base(dataProvider)
    {
    }

    /// <inheritdoc />
    public override void SetIndex(int cpuNumber)
    {
        _cpuNumber = cpuNumber;
        // Both names embed the CPU number, so each CPU reads its own channel.
        Open(
            $"Landara CPU {cpuNumber}",
            $"Landara CPU {cpuNumber}");
    }

    /// <inheritdoc />
    public override void ClearValues()
    {
        // The previous sample must be fetched before the new one is stored; in the other order,
        // every comparison below would see no change.
        var startValue = GetSecondValue();
        var endValue = ReadSecond();
        SetSecondValue(endValue);
        // Example: a previous Value1 of 5 and a new one of 8 report 3, while a drop from 8 to 5
        // gives -3 and reports nothing.
        var clockDiff = endValue.Value1 - startValue.Value1;
        // The error count is reported as a difference and only when it went up; allocated memory,
        // cycle and the fifth value are reported as their new raw value whenever they change in
        // either direction.
        if (clockDiff > 0)
        {
            var counter = new TestEventArgs();
            counter.SetColumn(_cpuNumber);
            counter.Name = Constants.ErrorSharedMemString;
            counter.SetSize(clockDiff);
            OnDataReceived(counter);
        }

        if (endValue.Value2 != startValue.Value2)
        {
            var counter = new TestEventArgs();
            counter.SetColumn(_cpuNumber);
            counter.Name = Constants.AllocatedMemSharedMemString;
            counter.SetSize(endValue.Value2);
            OnDataReceived(counter);
        }

        if (endValue.Value0 != startValue.Value0)
        {
            var counter = new TestEventArgs();
            counter.SetColumn(_cpuNumber);
            counter.Name = Constants.CycleSharedMemString;
            counter.SetSize(endValue.Value0);
            OnDataReceived(counter);
        }

        if (endValue.Value4 != startValue.Value4)
        {
            var counter = new TestEventArgs();
            counter.SetColumn(_cpuNumber);
            // The fifth value is reported under the full CPU counter name for voltage.
            counter.Name = Constans.GetCpuCounterFullName(PerfCounterNames.CpuVoltage);
            counter.SetSize(endValue.Value4);
            OnDataReceived(counter);
        }
    }
}
