namespace App.Ui
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Windows;
    using static System.Windows.Application;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Markup;
    using System.Windows.Media;

    public sealed class GpuSurfaceView : UserControl, IComponentConnector
    {
        internal ScaleTransform scaleTransform;
        private bool contentLoaded;

        public GpuSurfaceView()
        {
            InitializeComponent();
        }

        private void OnPreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            RejectNonNumeric(e);
        }

        private void RejectNonNumeric(TextCompositionEventArgs e)
        {
            int num;
            if (!int.TryParse(e.Text, out num) && !(e.Text == ResourceStrings.rn(1273404772)))
            {
                e.Handled = true;
            }
        }

        [DebuggerNonUserCode, GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            if (contentLoaded)
            {
                return;
            }
            contentLoaded = true;
            var resourceLocator = new Uri(ResourceStrings.rn(1273428824), UriKind.Relative);
            LoadComponent(this, resourceLocator);
        }

        [GeneratedCode("PresentationBuildTasks", "4.0.0.0"), DebuggerNonUserCode, EditorBrowsable(EditorBrowsableState.Never)]
        void IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 1:
                    ((TextBox) target).PreviewTextInput += OnPreviewTextInput;
                    return;

                case 2:
                    scaleTransform = (ScaleTransform) target;
                    return;
            }
            contentLoaded = true;
        }
    }
}
