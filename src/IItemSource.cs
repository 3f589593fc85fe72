/// <summary>
/// Internal contract that hands out an IValueSource through GetSource.
/// </summary>
internal interface IItemSource
{
    IValueSource GetSource();
}
