using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace App.Ui {
    public sealed class AnimatedImageView : UserControl, IComponentConnector {
        
        public static readonly DependencyProperty IsAnimatedProperty = DependencyProperty.Register(
            StringResolver.ResolveString(-406643109), 
            typeof(Boolean), 
            typeof(AnimatedImageView), 
            new PropertyMetadata(false)
        );
        
        public bool IsAnimated {
            get {
                return (Boolean)this.GetValue(AnimatedImageView.IsAnimatedProperty);
            }
            set {
                this.SetValue(AnimatedImageView.IsAnimatedProperty, (Object)value);
            }
        }

        internal System.Windows.Controls.Image FirstImage;

        internal System.Windows.Controls.Image SecondImage;

        private bool contentLoaded;

        public AnimatedImageView() {
            this.InitializeComponent();
        }

        [DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            if (this.contentLoaded) {
                return;
            }
            this.contentLoaded = true;
            System.Uri resourceLocater = new System.Uri(StringResolver.ResolveString(-406643096), System.UriKind.Relative);
            Application.LoadComponent(this, resourceLocater);
        }
        [DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
                this.FirstImage = ((System.Windows.Controls.Image)(target));
                break;
            case 2:
                this.SecondImage = ((System.Windows.Controls.Image)(target));
                break;
            default:
                this.contentLoaded = true;
                break;
            }
        }
    }
}
