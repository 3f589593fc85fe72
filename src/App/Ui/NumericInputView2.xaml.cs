/*
 * Numeric input control whose text-input handler rejects typed text that is neither an integer nor
 * a comma.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Application = System.Windows.Application;
using TextBox = System.Windows.Controls.TextBox;

namespace App.Ui

{
    /// <summary>
    /// User control for numeric input.
    /// </summary>
    public sealed partial class NumericInputView2
	{
		public NumericInputView2()
        {
			InitializeComponent();
		}

		private void FenceNumberValidate(object sender, TextCompositionEventArgs e)
		{
			// Text such as "7" or "," passes, while "a" or "." sets Handled, which drops the
			// input.
			if (!int.TryParse(e.Text, out var _) && e.Text != ",")
			{
				e.Handled = true;
			}
		}
	}
}
