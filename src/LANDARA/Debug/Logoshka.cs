namespace LANDARA
{
    /// <summary>
    /// Debug trace of the graph lines. Like DebugFile, it writes nothing.
    /// </summary>
    public class Logoshka
    {
        private static Logoshka _instance = new Logoshka();

        public static Logoshka Instance()
        {
            return _instance;
        }

        public void Logshka(string text)
        {
        }
    }
}
