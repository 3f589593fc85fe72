/// <summary>
/// Internal contract for types whose resources are freed through Release.
/// </summary>
internal interface IDisposableResource
{
    void Release();
}
