using System;
using System.ComponentModel;
using System.Diagnostics;

using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Runtime;
using System.Windows.Ink;
using System.Windows.Media.Media3D;
using System.Windows.Media.TextFormatting;

namespace App.Ui
{
	/// <summary>
	/// UsageSensorSingleView
	/// </summary>
	public sealed class UsageSensorSingleView : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector
	{
		public static readonly DependencyProperty HeaderContentProperty = DependencyProperty.Register(StringResolver.ResolveString(-406642773), typeof(object), typeof(UsageSensorSingleView), null);

		public object HeaderContent
		{
			get
			{
				return this.GetValue(UsageSensorSingleView.HeaderContentProperty);
			}
			set
			{
				this.SetValue(UsageSensorSingleView.HeaderContentProperty, value);
			}
		}

		private bool contentLoaded;

		public UsageSensorSingleView()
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
			System.Uri resourceLocater = new System.Uri(StringResolver.ResolveString(-406642703), System.UriKind.Relative);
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
