using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;

namespace App.Ui {

    public sealed partial class DetailsHostView : UserControl, IComponentConnector {
        
        private dje_zT93H7MV6RPNKW54W8XAR3QBJ273LN83LF7BUN6UU_ejd content;
        
        private bool contentLoaded;

        public DetailsHostView() {
            this.InitializeComponent();
            this.content = new dje_zT93H7MV6RPNKW54W8XAR3QBJ273LN83LF7BUN6UU_ejd();
            this.content.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
            this.DataContextChanged += this.htp;
        }

        [DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            if (this.contentLoaded) {
                return;
            }
            this.contentLoaded = true;
            System.Uri resourceLocater = new System.Uri(StringResolver.ResolveString(-406649130), System.UriKind.Relative);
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
