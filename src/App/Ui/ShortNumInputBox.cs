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

    public sealed class ShortNumInputBox : UserControl, IComponentConnector
    {
        private bool contentLoaded;

        public ShortNumInputBox()
        {
            InitializeComponent();
        }

        private void OnPreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            int number;
            if (!int.TryParse(e.Text, out number) && !(e.Text == ResourceStrings.rn(1273404772)))
            {
                e.Handled = true;
                return;
            }
            if (((TextBox) sender).Text.Length >= 3)
            {
                e.Handled = true;
                return;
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
            var resourceLocator = new Uri(ResourceStrings.rn(1273415426), UriKind.Relative);
            LoadComponent(this, resourceLocator);
        }

        [GeneratedCode("PresentationBuildTasks", "4.0.0.0"), DebuggerNonUserCode, EditorBrowsable(EditorBrowsableState.Never)]
        void IComponentConnector.Connect(int connectionId, object target)
        {
            if (connectionId == 1)
            {
                ((TextBox) target).PreviewTextInput += OnPreviewTextInput;
                return;
            }
            contentLoaded = true;
        }
    }
}
