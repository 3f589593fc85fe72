using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace CpuStressUi
{
	public sealed class HeaderContentPanel : UserControl, IComponentConnector
	{
		public static readonly DependencyProperty HeaderContentProperty = DependencyProperty.Register(StringResolver.pe(-363397607), typeof(object), typeof(HeaderContentPanel));

		private bool _contentLoaded;

		public object HeaderContent
		{
			get => GetValue(HeaderContentProperty);
			set => SetValue(HeaderContentProperty, value);
		}

		public HeaderContentPanel()
		{
			InitializeComponent();
		}

		[DebuggerNonUserCode]
		[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		public void InitializeComponent()
		{
			if (_contentLoaded) { return; }
			_contentLoaded = true;
			var resourceLocator = new Uri(StringResolver.pe(-363397545), UriKind.Relative);
			Application.LoadComponent(this, resourceLocator);
		}

		[DebuggerNonUserCode]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		void IComponentConnector.Connect(int connectionId, object target)
		{
			_contentLoaded = true;
		}
	}
}
