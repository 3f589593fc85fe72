namespace LANDARA
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class SplashResource
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal SplashResource()
        {
        }

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("LANDARA.SplashResource", typeof(SplashResource).Assembly);
                }
                return resourceMan;
            }
        }

        internal static byte[] Splash
        {
            get
            {
                object obj = ResourceManager.GetObject("Splash", resourceCulture);
                return ((byte[])(obj));
            }
        }
    }
}
