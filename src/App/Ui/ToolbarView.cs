namespace App.Ui
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Windows;
    using static System.Windows.Application;
    using System.Windows.Controls;
    using System.Windows.Markup;
    using MaterialDesignThemes.Wpf.Transitions;

    public sealed class ToolbarView : UserControl, IComponentConnector
    {
        internal Transitioner transitioner;
        private bool contentLoaded;

        public ToolbarView()
        {
            InitializeComponent();
        }

        [DebuggerNonUserCode, GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            if (contentLoaded)
            {
                return;
            }
            contentLoaded = true;
            var resourceLocator = new Uri(ResourceStrings.rn(1273406312), UriKind.Relative);
            LoadComponent(this, resourceLocator);
        }

        [DebuggerNonUserCode, GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        internal Delegate CreateHandlerDelegate(Type delegateType, string handler)
        {
            return Delegate.CreateDelegate(delegateType, this, handler);
        }

        [GeneratedCode("PresentationBuildTasks", "4.0.0.0"), EditorBrowsable(EditorBrowsableState.Never), DebuggerNonUserCode]
        void IComponentConnector.Connect(int connectionId, object target)
        {
            if (connectionId == 1)
            {
                transitioner = (Transitioner) target;
                return;
            }
            contentLoaded = true;
        }
    }
}
