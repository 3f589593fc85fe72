using CheetNET.Wpf;
using System.Windows.Input;

namespace App.Shell
{
	public sealed class PlatformUserControl : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector
	{
		private bool contentLoaded;
		public PlatformUserControl()
		{
			InitializeComponent();
		}

		[System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		[System.Diagnostics.DebuggerNonUserCode]
		public void InitializeComponent()
		{
			if (contentLoaded != true)
			{
				contentLoaded = true;
				System.Uri resourceLocater = new System.Uri(ResourceStrings.GetString(-2145938811), System.UriKind.Relative);
				System.Windows.Application.LoadComponent(this, resourceLocater);
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		[System.Diagnostics.DebuggerNonUserCode()]
		internal System.Delegate CreateEventDelegate(System.Type delegateType, string handler)
		{
			return System.Delegate.CreateDelegate(delegateType, this, handler);
		}

		[System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		[System.Diagnostics.DebuggerNonUserCode()]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
		{
			switch (connectionId)
			{
			case 1:
				((System.Windows.Controls.TextBox)target).PreviewTextInput += new System.Windows.Input.TextCompositionEventHandler(this.OnPreviewTextInput);
				break;
			default:
				contentLoaded = true;
				break;
			}
		}

		private void OnPreviewTextInput(object sender, TextCompositionEventArgs e)
		{
			if (!int.TryParse(e.Text, out var _) && !(e.Text == ResourceStrings.GetString(-2145973882)))
			{
				e.Handled = true;
			}
		}
	}
}
