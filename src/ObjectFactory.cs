/*
 * Builds objects by resolving them from a SimpleInjector container. Most methods then call one
 * initialising method with their arguments before returning the object. Whether a call yields a
 * new or a shared instance depends on how the container registered that type. With a shared
 * registration, the initialising call would change state that earlier callers also see. The last
 * six methods only resolve and return. Each method's return type, not its name, shows what is
 * resolved.
 */
using System;
using GarteVio.Data.Tests;
using GarteVio.Models.Schedule;
using GarteVio.Models.SysInfo.HwInfo.Sdk;
using SimpleInjector;

public sealed class ObjectFactory : ModelFactory
{
    /// <summary>
    /// Supplied through the constructor and used by every method. The factory keeps no other state.
    /// </summary>
    private readonly Container _container;

    public ObjectFactory(Container container)
    {
        _container = container;
    }

    public ICpuInfo CreateTestRunner(HardwareComponent component, int index)
    {
        var cpuInfo = _container.GetInstance<ICpuInfo>();
        cpuInfo.Update(component, index);
        return cpuInfo;
    }

    public IMemoryModuleInfo CreateOutputSink(HardwareComponent component)
    {
        var memoryModuleInfo = _container.GetInstance<IMemoryModuleInfo>();
        memoryModuleInfo.SetInfo(component);
        return memoryModuleInfo;
    }

    public IHwInfoDescriptor CreateHwInfoDescriptor(HardwareComponent component)
    {
        var descriptor = _container.GetInstance<IHwInfoDescriptor>();
        descriptor.LoadSnapshot(component);
        return descriptor;
    }

    public ISensor CreateSensorReading(int instanceId, int sensorIndex, HardwareComponent component, ReadingTypeEnum readingType)
    {
        var sensor = _container.GetInstance<ISensor>();
        sensor.Initialize(instanceId, sensorIndex, component, readingType);
        return sensor;
    }

    /// <summary>
    /// Returns the resolved listener after AddLogLine, so the caller gets an object that already
    /// holds this line.
    /// </summary>
    public ITestLogListener CreateTestLogLine(TestLogLineType lineType, TimeSpan elapsed, string message)
    {
        var logListener = _container.GetInstance<ITestLogListener>();
        logListener.AddLogLine(lineType, elapsed, message);
        return logListener;
    }

    public FormattedLogLine CreateFormattedLogLine(TimeSpan elapsed, TestLogLineType lineType, string rawMessage, string messageFormat, object[] messageValues)
    {
        var logLine = _container.GetInstance<FormattedLogLine>();
        logLine.SetLine(elapsed, lineType, rawMessage, messageFormat, messageValues);
        return logLine;
    }

    public GpuWorker CreateGpuWorker(int progress)
    {
        var gpuWorker = _container.GetInstance<GpuWorker>();
        gpuWorker.SetProgress(progress);
        return gpuWorker;
    }

    public IGpuTest CreateThreadInfo(int gpuIndex)
    {
        var gpuTest = _container.GetInstance<IGpuTest>();
        gpuTest.SetGpuIndex(gpuIndex);
        return gpuTest;
    }

    public ISchedule CreateSchedule(LandaraScheduleType scheduleType)
    {
        var schedule = _container.GetInstance<ISchedule>();
        schedule.SetScheduleType(scheduleType);
        return schedule;
    }

    /// <summary>
    /// Resolves a new ISchedule and fills it from the given schedule through Update, passing isCopy
    /// through unchanged. The schedule passed in is not the one returned.
    /// </summary>
    public ISchedule CreateSchedule(ISchedule schedule, bool isCopy)
    {
        var scheduleItem = _container.GetInstance<ISchedule>();
        scheduleItem.Update(schedule, isCopy);
        return scheduleItem;
    }

    public IDeviceSeries CreateDialogViewModel()
    {
        return _container.GetInstance<IDeviceSeries>();
    }

    public PeriodExecution2 CreatePeriodExecution()
    {
        return _container.GetInstance<PeriodExecution2>();
    }

    public ScheduleExecution CreateTestRun()
    {
        return _container.GetInstance<ScheduleExecution>();
    }

    public ExecutionDto CreateMonitoringViewModel()
    {
        return _container.GetInstance<ExecutionDto>();
    }

    public IDeviceSeriesStore CreateDeviceSeriesStore()
    {
        return _container.GetInstance<IDeviceSeriesStore>();
    }

    public ITestSchedulePeriod CreateSchedulePeriod()
    {
        return _container.GetInstance<ITestSchedulePeriod>();
    }
}
