namespace LANDARA
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]

    internal class BtnResource
    {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]

        internal BtnResource()
        {
        }


        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LANDARA.BtnResource", typeof(BtnResource).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }


        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]

        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }


        internal static System.Drawing.Bitmap CloseBtnActive
        {
            get
            {
                object obj = ResourceManager.GetObject("CloseBtnActive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap CloseBtnHot
        {
            get
            {
                object obj = ResourceManager.GetObject("CloseBtnHot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap GraphBtn
        {
            get
            {
                object obj = ResourceManager.GetObject("GraphBtn", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap MaximizeBtnActive
        {
            get
            {
                object obj = ResourceManager.GetObject("MaximizeBtnActive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap MaximizeBtnHot
        {
            get
            {
                object obj = ResourceManager.GetObject("MaximizeBtnHot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap MinBtnActive
        {
            get
            {
                object obj = ResourceManager.GetObject("MinBtnActive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap MinBtnHot
        {
            get
            {
                object obj = ResourceManager.GetObject("MinBtnHot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap MoveBtnActive
        {
            get
            {
                object obj = ResourceManager.GetObject("MoveBtnActive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap MoveBtnHot
        {
            get
            {
                object obj = ResourceManager.GetObject("MoveBtnHot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Off
        {
            get
            {
                object obj = ResourceManager.GetObject("Off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Off_disabled
        {
            get
            {
                object obj = ResourceManager.GetObject("Off_disabled", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Off_down
        {
            get
            {
                object obj = ResourceManager.GetObject("Off_down", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Off_mouseover
        {
            get
            {
                object obj = ResourceManager.GetObject("Off_mouseover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap On
        {
            get
            {
                object obj = ResourceManager.GetObject("On", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap On_disabled
        {
            get
            {
                object obj = ResourceManager.GetObject("On_disabled", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap On_down
        {
            get
            {
                object obj = ResourceManager.GetObject("On_down", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap On_mouseover
        {
            get
            {
                object obj = ResourceManager.GetObject("On_mouseover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Opt
        {
            get
            {
                object obj = ResourceManager.GetObject("Opt", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Opt_disabled
        {
            get
            {
                object obj = ResourceManager.GetObject("Opt_disabled", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Opt_down
        {
            get
            {
                object obj = ResourceManager.GetObject("Opt_down", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Opt_mouseover
        {
            get
            {
                object obj = ResourceManager.GetObject("Opt_mouseover", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ResizeBtn_bottomleft
        {
            get
            {
                object obj = ResourceManager.GetObject("ResizeBtn_bottomleft", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ResizeBtn_bottomright
        {
            get
            {
                object obj = ResourceManager.GetObject("ResizeBtn_bottomright", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ScrShotBtnActive
        {
            get
            {
                object obj = ResourceManager.GetObject("ScrShotBtnActive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ScrShotBtnHot
        {
            get
            {
                object obj = ResourceManager.GetObject("ScrShotBtnHot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap TabBtnActive
        {
            get
            {
                object obj = ResourceManager.GetObject("TabBtnActive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap TabBtnDis
        {
            get
            {
                object obj = ResourceManager.GetObject("TabBtnDis", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap TabBtnHot
        {
            get
            {
                object obj = ResourceManager.GetObject("TabBtnHot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap TabBtnSel
        {
            get
            {
                object obj = ResourceManager.GetObject("TabBtnSel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap TrayBtnActive
        {
            get
            {
                object obj = ResourceManager.GetObject("TrayBtnActive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap TrayBtnHot
        {
            get
            {
                object obj = ResourceManager.GetObject("TrayBtnHot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap UnMaximizeBtnActive
        {
            get
            {
                object obj = ResourceManager.GetObject("UnMaximizeBtnActive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap UnMaximizeBtnHot
        {
            get
            {
                object obj = ResourceManager.GetObject("UnMaximizeBtnHot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ZipBtnActive
        {
            get
            {
                object obj = ResourceManager.GetObject("ZipBtnActive", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ZipBtnHot
        {
            get
            {
                object obj = ResourceManager.GetObject("ZipBtnHot", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
