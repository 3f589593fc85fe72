using System;
using System.ComponentModel;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using CheetNET.Wpf;
using Cheet = CheetNET.Wpf.Cheet;

namespace App.Shell
{
    public sealed class PlaceholderView : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector
    {
        private bool contentLoaded;
        public PlaceholderView()
        {
            this.InitializeComponent();
        }
        [System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        [System.Diagnostics.DebuggerNonUserCode]
        public void InitializeComponent()
        {
            if (contentLoaded != true)
            {
                contentLoaded = true;
                System.Uri resourceLocater = new System.Uri(ResourceStrings.GetString(-2145936953), System.UriKind.Relative);
                System.Windows.Application.LoadComponent(this, resourceLocater);
            }
        }

        [System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        [System.Diagnostics.DebuggerNonUserCode()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
        {
            contentLoaded = true;
        }
    }
}
