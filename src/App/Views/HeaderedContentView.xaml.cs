using System;
using System.Windows;
using System.Windows.Controls;

namespace App.Views {
    public sealed class HeaderedContentView : UserControl, System.Windows.Markup.IComponentConnector {
        public static readonly DependencyProperty HeaderContentProperty = DependencyProperty.Register(StringTable.Get(-1077189209), typeof(object), typeof(HeaderedContentView), null);

        public object HeaderContent {
            get { return GetValue(HeaderContentProperty); }
            set { SetValue(HeaderContentProperty, value); }
        }

        bool contentLoaded;
        public HeaderedContentView() {
            InitializeComponent();
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            if (contentLoaded) {
                return;
            }
            contentLoaded = true;
            System.Uri resourceLocater = new System.Uri(StringTable.Get(-1077189237), System.UriKind.Relative);
            System.Windows.Application.LoadComponent(this, resourceLocater);
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            this.contentLoaded = true;
        }
    }
}
