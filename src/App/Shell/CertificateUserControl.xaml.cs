using System;
using System.ComponentModel;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using CheetNET.Wpf;

namespace App.Shell
{
	public sealed class CertificateUserControl : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector
{
		private bool contentLoaded;

		public CertificateUserControl()
		{
			InitializeComponent();
		}

		[System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		[System.Diagnostics.DebuggerNonUserCode]
		public void InitializeComponent()
		{
			if (contentLoaded)
			{
				return;
			}
			contentLoaded = true;
			System.Uri resourceLocater = new System.Uri(ResourceStrings.GetString(-2145937033), System.UriKind.Relative);
			Application.LoadComponent(this, resourceLocater);
		}

		[System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		[System.Diagnostics.DebuggerNonUserCode]
		internal System.Delegate CreateEventDelegate(System.Type delegateType, string handler)
		{
			return System.Delegate.CreateDelegate(delegateType, this, handler);
		}

		[System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		[System.Diagnostics.DebuggerNonUserCode]
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
		{
			contentLoaded = true;
		}
	}
}
