/*
 * Eager singleton whose AppId is the simple name of its defining assembly.
 */
namespace GarteVio.Infrastructure
{
    public sealed class AppHelper
    {
        public static AppHelper Instance { get; } = new AppHelper();

        public string AppId => typeof(AppHelper).Assembly.GetName().Name;
    }
}
