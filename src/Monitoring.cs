/*
 * Declares contracts only, with no behaviour of their own. CollectorContext is a run state that
 * callers read and write, with run lifecycle calls and five events. IFanController turns ISensor
 * instances into DTOs, over a from/to range or without one, and turns real-time DTOs back into
 * device series objects. ISensor adds recording and reset calls to the sensor item. The remaining
 * interfaces describe a pair of value-type values, an internal data provider, a selected and
 * default device holder, and a graphics adapter description.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using GarteVio.Dto.Monitoring;
using GarteVio.Extensions.Statistic;
using GarteVio.Models.SysInfo.HwInfo.Sdk;

/// <summary>
/// Controls the monitoring loop.
/// </summary>
public interface CollectorContext
{
    /// <summary>
    /// The running flag is read and written through this method pair, and nothing in the interface
    /// ties it to ResetRun, CompleteRun or CancelRun.
    /// </summary>
    bool GetIsRunning();
    void SetIsRunning(bool isRunning);
    /// <summary>
    /// Each event has its own EventArgs type, so a handler must match the exact type of the event
    /// it attaches to.
    /// </summary>
    event EventHandler<EmptyEventArgs2> SensorsRefreshed;
    event EventHandler<EmptyEventArgs> ReadingsRefreshed;
    void ResetRun();
    event EventHandler<EmptyEventArgs3> MonitoringTick;
    void CompleteRun();
    void CancelRun();
    event EventHandler<EventArgs> Paused;
    event EventHandler<ShutdownEventArgs> GraphTick;
}

public interface IFanController
{
    /// <summary>
    /// The range bounds here are doubles, while ISensor.CreateRecordedSeries takes int bounds, so a
    /// caller passing a range between the two must convert.
    /// </summary>
    SensorDto ToSensorDtoInRange(ISensor sensor, double from, double to);
    List<SensorDto> GetAllSensorsDto(double from, double to);
    RealTimeSensorDto GetRealTimeSensorDto(ISensor sensor);
    /// <summary>
    /// GetRealTimeSensorDto and ConvertRealTimeSensor form a path from ISensor to DTO to
    /// IDeviceSeries, and the monitoring pair below does the same at store level.
    /// </summary>
    IDeviceSeries ConvertRealTimeSensor(RealTimeSensorDto dto);
    RealTimeMonitoringDto GetRealTimeMonitoringDto();
    IDeviceSeriesStore ConvertRealTimeMonitoring(RealTimeMonitoringDto dto);
    List<SensorDto> GetAllSensorsDto();
    SensorDto GetSensorDto(ISensor sensor);
    MonitoringDto GetMonitoringDto();
    List<DeviceMonitoringDataDto> GetDeviceMonitoringData();
    List<RealTimeSingleValueSensorDto> GetRealTimeSingleValueSensors();
}

/// <summary>
/// An implementation must also satisfy IEditableObject's BeginEdit, EndEdit and CancelEdit, and
/// must raise PropertyChanged.
/// </summary>
public interface ISensor : ISensorItem, IEditableObject, INotifyPropertyChanged
{
    int SensorId { get; }
    int Index { get; }
    SimplifiedDataSeries RecordedValues { get; }
    void RecordValue(double time);
    void FinishRecording(double time);
    void ResetValues();
    /// <summary>
    /// One overload takes int from and to bounds and the other takes none.
    /// </summary>
    RankValues CreateRecordedSeries(int from, int to);
    RankValues CreateRecordedSeries();
    void ResetMinValue();
    void ResetMaxValue();
    void ResetAvgValue();
    /// <summary>
    /// Initialize takes the same four arguments as ModelFactory.CreateSensorReading, which returns
    /// an ISensor.
    /// </summary>
    void Initialize(int sensorId, int index, HardwareComponent component, ReadingTypeEnum readingType);
    bool HasValues();
}

/// <summary>
/// Both type parameters are constrained to struct, which excludes reference types and
/// Nullable&lt;T&gt;, so the getters cannot return null.
/// </summary>
public interface IDeltaSource<TFirst, TSecond> where TFirst : struct where TSecond : struct
{
    TFirst GetFirstValue();
    TSecond GetSecondValue();
    /// <summary>
    /// Only the first value has a setter, so the second value is read-only through this interface.
    /// </summary>
    void SetFirstValue(TFirst value);
    void ResetValues();
    void ClearValues();
    /// <summary>
    /// Change handlers are attached with explicit add and remove methods rather than a declared
    /// event.
    /// </summary>
    void AddChangedHandler(EventHandler<TestEventArgs> handler);
    void RemoveChangedHandler(EventHandler<TestEventArgs> handler);
    void SetIndex(int index);
}

/// <summary>
/// Because the interface is internal it is visible only within its assembly, and GetData returns
/// object, so callers must cast the result.
/// </summary>
internal interface IDataProvider
{
    bool IsAvailable();
    object GetData();
    void Refresh();
}

public interface DeviceUsageInfo
{
    ISensorItem GetSelectedDevice();
    void SetSelectedDevice(ISensorItem device);
    ISensorItem GetDefaultDevice();
    void SetDefaultDevice(ISensorItem device);
    string DeviceName { get; set; }
}

public interface AdapterInfoBase
{
    string Description { get; }
    int GetTotalMemoryMiB();
    int GetDedicatedSystemMemoryMiB();
    int GetSharedSystemMemoryMiB();
    List<string> GetOutputNames();
    /// <summary>
    /// GetPciDeviceId and GetIndex return int, while GetSubSysId, GetDeviceId and the two Luid
    /// getters return uint.
    /// </summary>
    int GetPciDeviceId();
    string Name { get; }
    int GetIndex();
    uint GetSubSysId();
    uint Flags { get; }
    string GetDriverVersion();
    bool GetIsHidden();
    uint GetDeviceId();
    uint GetLuidHigh();
    uint GetLuidLow();
}
