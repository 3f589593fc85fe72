using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace App.Ui {
    public sealed class InfoPanelView : UserControl, IComponentConnector {
        
        private bool contentLoaded;

        public InfoPanelView() {
            this.InitializeComponent();
        }

        [DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            if (this.contentLoaded) {
                return;
            }
            this.contentLoaded = true;
            System.Uri resourceLocater = new System.Uri(StringResolver.ResolveString(-406648999), System.UriKind.Relative);
            Application.LoadComponent(this, resourceLocater);
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [DebuggerNonUserCode()]
        internal System.Delegate CreateEventDelegate(Type delegateType, string handler) {
            return Delegate.CreateDelegate(delegateType, this, handler);
        }
        [DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void IComponentConnector.Connect(int connectionId, object target) {
            this.contentLoaded = true;
        }
    }
}
