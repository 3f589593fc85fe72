/*
 * Keeps typed text out of the control unless it parses as an int or equals one resolved string;
 * setting Handled on the preview event stops the text from being inserted.
 */
using System.Windows.Controls;
using System.Windows.Input;

namespace CpuStressUi
{
	public sealed partial class NumericInputControl : UserControl
	{
		public NumericInputControl()
		{
			InitializeComponent();
		}

		private void OnPreviewTextInput(object sender, TextCompositionEventArgs e)
		{
			ValidateNumericInput(e);
		}

		private void ValidateNumericInput(TextCompositionEventArgs e)
		{
			if (!int.TryParse(e.Text, out var _) && !(e.Text == StringResolver.Get(-363411983)))
			{
				e.Handled = true;
			}
		}
	}
}
