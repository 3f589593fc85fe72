using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;

namespace App.Ui {
    public sealed class NumericTextBoxView : UserControl, IComponentConnector {
        
        private bool contentLoaded;

        public NumericTextBoxView() {
            this.InitializeComponent();
        }

        private void OnPreviewTextInput(object sender, TextCompositionEventArgs e) {
            this.FilterNumericInput(e);
        }

        private void FilterNumericInput(TextCompositionEventArgs args) {
            int number;
            Boolean res = int.TryParse(args.Text, out number);
            
            if (!res && !(args.Text == StringResolver.ResolveString(-406605908))) {
                args.Handled = true;
            }
        }

        [DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            if (this.contentLoaded) {
                return;
            }
            this.contentLoaded = true;
            System.Uri resourceLocater = new System.Uri(StringResolver.ResolveString(-406646520), System.UriKind.Relative);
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
            switch (connectionId)
            {
            case 1:
                ((System.Windows.Controls.TextBox)(target)).PreviewTextInput += new System.Windows.Input.TextCompositionEventHandler(this.OnPreviewTextInput);
                break;
            case 2:
                ((System.Windows.Controls.TextBox)(target)).PreviewTextInput += new System.Windows.Input.TextCompositionEventHandler(this.OnPreviewTextInput);
                break;
            default:
                this.contentLoaded = true;
                break;
            }
        }
    }
}
