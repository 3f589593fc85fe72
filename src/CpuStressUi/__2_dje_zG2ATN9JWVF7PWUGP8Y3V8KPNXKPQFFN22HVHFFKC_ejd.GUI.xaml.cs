using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace CpuStressUi
{
	public sealed class HeaderContentView : UserControl, IComponentConnector
	{
		public static readonly DependencyProperty HeaderContentProperty = DependencyProperty.Register(StringResolver.pe(-363397607), typeof(object), typeof(HeaderContentView));

		private bool _contentLoaded;

		public object HeaderContent
		{
			get => GetValue(HeaderContentProperty);
			set => SetValue(HeaderContentProperty, value);
		}

		public HeaderContentView()
		{
			InitializeComponent();
		}

		[DebuggerNonUserCode]
		[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		public void InitializeComponent()
		{
			if (_contentLoaded) { return; }
			_contentLoaded = true;
			var resourceLocator = new Uri(StringResolver.pe(-363397523), UriKind.Relative);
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
