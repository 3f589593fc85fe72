using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;

namespace CpuStressUi
{
	public sealed class ListKeyFilterView : UserControl, IComponentConnector
	{
		private bool _contentLoaded;

		public ListKeyFilterView()
		{
			InitializeComponent();
		}

		private void OnListBoxPreviewKeyDown(object sender, KeyEventArgs e)
		{
			e.Handled = true;
		}

		[DebuggerNonUserCode]
		[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		public void InitializeComponent()
		{
			if (_contentLoaded) { return; }
			_contentLoaded = true;
			var resourceLocator = new Uri(StringResolver.pe(-363423513), UriKind.Relative);
			Application.LoadComponent(this, resourceLocator);
		}

		[DebuggerNonUserCode]
		[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		internal Delegate BindKeyHandler(Type delegateType, string handler)
		{
			return Delegate.CreateDelegate(delegateType, this, handler);
		}

		[DebuggerNonUserCode]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
		void IComponentConnector.Connect(int connectionId, object target)
		{
			switch (connectionId)
			{
				case 1:
					((ListBox)target).PreviewKeyDown += new KeyEventHandler(OnListBoxPreviewKeyDown);
					break;
				default:
					_contentLoaded = true;
					break;
			}
		}
	}
}
