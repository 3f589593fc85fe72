namespace LANDARA
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class IconResource
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal IconResource()
        {
        }

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("LANDARA.IconResource", typeof(IconResource).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Drawing.Icon LANDARA_small
        {
            get
            {
                object obj = ResourceManager.GetObject("LANDARA_small", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
    }
}
