/// <summary>
/// Internal source that hands out a data provider when asked.
/// </summary>
internal interface IDataSource
{
    IDataProvider GetDataProvider();
}
