using System;
using System.ComponentModel;
using System.Diagnostics;

using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Ink;
using System.Windows.Media.Media3D;
using System.Windows.Media.TextFormatting;

namespace App.Ui
{
	/// <summary>
	/// MonitorView
	/// </summary>
	public sealed class MonitorView : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector
	{
		private bool contentLoaded;

		public MonitorView()
		{
			this.InitializeComponent();
		}

		[System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
		[DebuggerNonUserCodeAttribute]
		public void InitializeComponent() {
			if (this.contentLoaded) {
				return;
			}
			this.contentLoaded = true;
			System.Uri resourceLocater = new System.Uri(StringResolver.ResolveString(-406648891), System.UriKind.Relative);
			System.Windows.Application.LoadComponent(this, resourceLocater);
		}
		
		[DebuggerNonUserCodeAttribute]
		[System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
		internal System.Delegate CreateComponentDelegate(System.Type delegateType, string handlerName) {
			return System.Delegate.CreateDelegate(delegateType, this, handlerName);
		}
		
		[System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		[DebuggerNonUserCodeAttribute]
		void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
			this.contentLoaded = true;
		}
	}
}
