namespace LANDARA
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class FormResource
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal FormResource()
        {
        }

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("LANDARA.FormResource", typeof(FormResource).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap MainBck
        {
            get
            {
                object obj = ResourceManager.GetObject("MainBck", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap OptionBck
        {
            get
            {
                object obj = ResourceManager.GetObject("OptionBck", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap MonitoringFormBck
        {
            get
            {
                object obj = ResourceManager.GetObject("MonitoringFormBck", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
