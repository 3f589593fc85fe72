/*
 * Run options: thread and iteration counts, descriptors, mode flags, timeout in seconds,
 * stop-on-error, float limits and levels, a scale factor, a name and Reset.
 */
using System.Collections.Generic;

public interface ITestOptions
{
    int GetThreadCount();

    int GetIterationCount();

    List<ICpuInfo> GetTestDescriptors();

    bool IsVerbose();

    bool IsAutoStart();

    bool IsExtendedMode();

    int GetTimeoutSeconds();

    bool IsStopOnError();

    float GetLowerLimit();

    float GetUpperLimit();

    float GetWarningLevel();

    float GetCriticalLevel();

    float GetScaleFactor();

    string Name { get; }

    void Reset();
}
