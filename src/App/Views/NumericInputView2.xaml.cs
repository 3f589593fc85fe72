using System;
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace App.Views {
    public sealed class NumericInputView2 : UserControl, System.Windows.Markup.IComponentConnector {
        bool contentLoaded;
        public NumericInputView2() {
            InitializeComponent();
        }

        private void FilterNumericInput(TextCompositionEventArgs e) {
            int ret;
            if (!int.TryParse(e.Text, out ret) && (e.Text != StringTable.Get(-1077154045))) {
                e.Handled = true;
            }
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            if (contentLoaded) {
                return;
            }
            contentLoaded = true;
            System.Uri resourceLocater = new System.Uri(StringTable.Get(-1077184142), System.UriKind.Relative);
            System.Windows.Application.LoadComponent(this, resourceLocater);
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        internal System.Delegate CreateHandler(System.Type delegateType, string handler) {
            return System.Delegate.CreateDelegate(delegateType, this, handler);
        }
        
        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            ((System.Windows.Controls.TextBox)(target)).PreviewTextInput += (object sender, TextCompositionEventArgs args) => { FilterNumericInput(args); };
            return;
            }
            this.contentLoaded = true;
        }
    }
}
