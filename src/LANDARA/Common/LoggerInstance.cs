namespace LANDARA.Common.Logger
{
    /// <summary>
    /// Debug trace of the graph point lists. Like DebugFile, it writes nothing.
    /// </summary>
    public static class LoggerInstance
    {
        public static readonly DebugLog Log = new DebugLog();
    }

    public class DebugLog
    {
        public void Add(string text)
        {
        }
    }
}
