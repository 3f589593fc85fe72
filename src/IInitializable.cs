/// <summary>
/// Internal one-step initialization hook with no arguments and no result.
/// </summary>
internal interface IInitializable
{
    void Initialize();
}
