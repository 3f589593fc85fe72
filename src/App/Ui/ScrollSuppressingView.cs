using System;
using System.ComponentModel;
using System.Diagnostics;

using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Ink;
using System.Windows.Media.Media3D;
using System.Windows.Media.TextFormatting;

namespace App.Ui
{
	/// <summary>
	/// ScrollSuppressingView
	/// </summary>
	public sealed class ScrollSuppressingView : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector
	{
		private bool contentLoaded;

		public ScrollSuppressingView()
		{
			this.InitializeComponent();
		}
		
		private void OnRequestBringIntoView(object sender, RequestBringIntoViewEventArgs e)
		{
			if ((Keyboard.IsKeyDown(Key.Down) || Keyboard.IsKeyDown(Key.Up)))
			{
				return;
			}
			e.Handled = true;
		}

		[System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
		[DebuggerNonUserCodeAttribute]
		public void InitializeComponent() {
			if (this.contentLoaded) {
				return;
			}
			this.contentLoaded = true;
			System.Uri resourceLocater = new System.Uri(StringResolver.ResolveString(-406646028), System.UriKind.Relative);
			System.Windows.Application.LoadComponent(this, resourceLocater);
		}

		[System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
		[DebuggerNonUserCodeAttribute]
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
