/// <summary>
/// Declares contracts only, with no behaviour of their own: a factory for sensor, test, log and
/// schedule objects, a title/value pair that raises property changes, several byte-buffer and
/// block-transform interfaces, and a four-field rectangle struct. Every interface after the first
/// two is internal, so it can be used only inside this assembly.
/// </summary>
public interface ISensorFactory
{
    ICpuInfo CreateInfo(HwInfoTreeNode classType, int instance);
    ITestItem CreateSensorGroup(HwInfoTreeNode classType);
    ISensorData CreateSensor(int sensorIndex, int virtualSensorId, HwInfoTreeNode classType, GarteVio.Models.SysInfo.HwInfo.Sdk.ReadingTypeEnum sdkReadingType);
    ITestLogLineWriter CreateLogLine(System.TimeSpan timeSpan, GarteVio.Data.Tests.TestLogLineType testLogLineType, string id, string message, object[] args);
    IGpuUnrealTestRunner GetDeviceInfo(int cpuIndex);
    IMemoryModuleInfo GetSensorDevice(HwInfoTreeNode classType);
    ISensorGraphItem CreateSnapshot();
    ITestLogEntryWriter CreateTestLogLine(GarteVio.Data.Tests.TestLogLineType testLogLineType, System.TimeSpan timeSpan, string line);
    ITestExecutionRecord CreateOptions();
    ITestExecution CreateProgressReport();
    IRealTimeMonitoringViewModel CreateTimer();
    ITestConfig2 CreateSettings();
    ISensorItemsStore CreateWorkload();
    ITestSchedule GetSchedule(GarteVio.Models.Schedule.LandaraScheduleType type);
    /// <summary>
    /// This overload takes an existing schedule plus an editable flag, while the overload above
    /// takes only a schedule type.
    /// </summary>
    ITestSchedule GetSchedule(ITestSchedule basedOn, bool editable);
    ITestController CreateReadingBuffer(int cpuIndex);
}
/// <summary>
/// Implementers must provide the PropertyChanged event, because this interface inherits
/// INotifyPropertyChanged.
/// </summary>
public interface ILocalizedEntry : System.ComponentModel.INotifyPropertyChanged
{
    string Title { get; }
    string Value { get; }
    /// <summary>
    /// Takes delegates rather than fixed strings, so the title and value can be produced at read
    /// time.
    /// </summary>
    void BindText(System.Func<string> title, System.Func<string> value);
}
internal interface IBufferReader
{
    void Reset();
    string ToText();
    int ReadBlock(byte[] src, int spos);
    int ReadAll(byte[] src);
}
internal interface ICipherTransform
{
    string GetName();
    void Initialize(bool val, ResultSink messageWhenFalse);
    int GetBlockSize();
    bool IsComplete();
    int TransformBlock(byte[] buf, int bufOff, byte[] src, int srcOff);
    void Close();
}
/// <summary>
/// A value type, so assigning or passing it copies all four edges.
/// </summary>
internal struct Rectangle4
{
    public int Left;
    public int Top;
    public int Right;
    public int Bottom;
}
/// <summary>
/// Cursors are IDisposable, so callers own and must dispose each one, including any returned by
/// Clone.
/// </summary>
internal interface IByteCursor : System.IDisposable
{
    int GetPosition();
    /// <summary>
    /// The read returns its byte through an out parameter, and WriteByteAt takes its byte by ref.
    /// </summary>
    void ReadByteAt(int index, out byte value);
    void WriteByteAt(int index, ref byte value);
    void Rewind();
    IByteCursor Clone();
}
internal interface IBufferTransform
{
    string GetName();
    void Initialize(bool guard, ResultSink whenFalse);
    int GetBlockSize();
    int GetOutputSize(int length);
    int GetInputSize(int length);
    byte[] TransformFinal(byte[] arraySpan);
    byte[] TransformSegment(byte[] arraySpan, int offset, int count);
    int Compare(byte[] arraySpan, byte[] s2, int offset);
    int TransformInto(byte[] arraySpan, int offset, int count, byte[] s2, int offset2);
    byte[] GetState();
    byte[] Encode(byte[] arraySpan);
    byte[] EncodeSegment(byte[] arraySpan, int offset, int count);
    int ReadInto(byte[] arraySpan, int offset);
    int Merge(byte[] arraySpan, byte[] s2, int offset);
    int Copy(byte[] arraySpan, int offset, int count, byte[] s2, int offset2);
    void Flush();
}
internal interface IRandomTransform
{
    int GetKeySize();
    int GetOutputSize();
    /// <summary>
    /// The caller supplies the RandomNumberGenerator used by the transform.
    /// </summary>
    int Transform(byte[] signature, int horder, int olen, byte[] arraySpan, int ssize, System.Security.Cryptography.RandomNumberGenerator random);
}
internal interface IBlockInfo
{
    int GetLength();
    byte[] GetData();
    /// <summary>
    /// The position is returned as a long, unlike the int lengths in the other members.
    /// </summary>
    long GetPosition64();
}
