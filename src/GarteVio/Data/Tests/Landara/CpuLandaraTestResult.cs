/*
 * Holds the settings and live counters of one CPU LANDARA run. Init copies four settings from a
 * CpuLandaraConfig, and the running test then writes the instruction set, thread count, memory and
 * the Cycle and Iters counters. Every property setter returns early when the new value equals the
 * stored one. Otherwise it stores the value and calls the base RaisePropertyChanged2 with the
 * property name, so bound views hear only of real changes.
 */
using GarteVio.Interfaces.Models.Tests.CpuLandara;
using GarteVio.Models.Tests;

namespace GarteVio.Data.Tests.Landara;

/// <summary>
/// Live result of a CPU LANDARA run; the constructor fixes TestType so consumers can tell result kinds
/// apart without a type check.
/// </summary>
public class CpuLandaraTestResult : TestResult
{
    private int _cycle;
    /// <summary>
    /// The iteration total is kept as a long, unlike the int Cycle, so a long run's count has more
    /// room before it overflows.
    /// </summary>
    private long _iters;
    private int _threadCount;
    /// <summary>
    /// MemoryUsed is an int with no unit fixed here; the running test chooses what it stores.
    /// </summary>
    private int _memoryUsed;
    private CpuLandaraInstructionSet _landaraInstructionSet;
    private CpuLandaraDataSet _dataSet;
    private CpuLandaraLoadType _loadType;
    private CpuLandaraMode _mode;
    private CpuLandaraThreads _threads;

    public CpuLandaraTestResult()
    {
        TestType = TestType.CpuLandara;
    }

    /// <summary>
    /// Copies only the four settings chosen in the config; LandaraInstructionSet, ThreadCount and
    /// MemoryUsed are left for the running test to fill.
    /// </summary>
    public void Init(CpuLandaraConfig config)
    {
        DataSet = config.DataSet;
        LoadType = config.LoadType;
        Mode = config.Mode;
        Threads = config.Threads;
    }

    public int ThreadCount
    {
        get { return _threadCount; }
        set
        {
            // Skipping equal values stops a test that writes the same thread count on every update
            // from sending a change notice each time.
            if (value == _threadCount)
            {
                return;
            }

            _threadCount = value;
            // nameof keeps the notice name in step with the property if the property is renamed.
            RaisePropertyChanged2(nameof(ThreadCount));
        }
    }

    public int MemoryUsed
    {
        get { return _memoryUsed; }
        set
        {
            if (value == _memoryUsed)
            {
                return;
            }

            _memoryUsed = value;
            RaisePropertyChanged2(nameof(MemoryUsed));
        }
    }

    public CpuLandaraInstructionSet LandaraInstructionSet
    {
        get { return _landaraInstructionSet; }
        set
        {
            if (value == _landaraInstructionSet)
            {
                return;
            }

            _landaraInstructionSet = value;
            RaisePropertyChanged2(nameof(LandaraInstructionSet));
        }
    }

    public CpuLandaraDataSet DataSet
    {
        get { return _dataSet; }
        set
        {
            if (value == _dataSet)
            {
                return;
            }

            _dataSet = value;
            RaisePropertyChanged2(nameof(DataSet));
        }
    }

    public CpuLandaraLoadType LoadType
    {
        get { return _loadType; }
        set
        {
            if (value == _loadType)
            {
                return;
            }

            _loadType = value;
            RaisePropertyChanged2(nameof(LoadType));
        }
    }

    public CpuLandaraMode Mode
    {
        get { return _mode; }
        set
        {
            if (value == _mode)
            {
                return;
            }

            _mode = value;
            RaisePropertyChanged2(nameof(Mode));
        }
    }

    public CpuLandaraThreads Threads
    {
        get { return _threads; }
        set
        {
            if (value == _threads)
            {
                return;
            }

            _threads = value;
            RaisePropertyChanged2(nameof(Threads));
        }
    }

    /// <summary>
    /// Cycle and Iters follow the same return-early-then-notify pattern, so writing 5 to Cycle
    /// twice raises one notice, not two.
    /// </summary>
    public int Cycle
    {
        get { return _cycle; }
        set
        {
            if (value == _cycle)
            {
                return;
            }

            _cycle = value;
            RaisePropertyChanged2(nameof(Cycle));
        }
    }

    public long Iters
    {
        get { return _iters; }
        set
        {
            if (value == _iters)
            {
                return;
            }

            _iters = value;
            RaisePropertyChanged2(nameof(Iters));
        }
    }
}
