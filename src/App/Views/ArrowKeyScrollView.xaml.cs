using System;
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace App.Views {
    public sealed class ArrowKeyScrollView : UserControl, System.Windows.Markup.IComponentConnector {
        bool contentLoaded;
        public ArrowKeyScrollView() {
            InitializeComponent();
        }

        private void itv(object sender, RequestBringIntoViewEventArgs e) {
            if (Keyboard.IsKeyDown(Key.Down) ||
                Keyboard.IsKeyDown(Key.Up)) {
                //キーによる移動の場合はマッチしているはずなのでキャンセルしない
                return;
            }

            //それ以外の場合はキャンセルする。
            e.Handled = true;
        }

        [System.Diagnostics.DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            if (contentLoaded) {
                return;
            }
            contentLoaded = true;
            System.Uri resourceLocater = new System.Uri(StringTable.Get(-1077184262), System.UriKind.Relative);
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
            this.contentLoaded = true;
        }
    }
}
