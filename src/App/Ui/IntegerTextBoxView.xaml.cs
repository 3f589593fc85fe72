using System.Windows;
using System.Windows.Input;

namespace App.Ui
{
	/// <summary>
	/// The integer text box user control
	/// </summary>
	public sealed partial class IntegerTextBoxView
	{
		public IntegerTextBoxView()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Event handler for key presses in TextBoxes
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FenceNumberValidate(object sender, TextCompositionEventArgs e)
		{
			Validate(e);
		}

		/// <summary>
		/// Validates the text being entered into a TextBox.
		/// </summary>
		/// <param name="e"></param>
		private void Validate(TextCompositionEventArgs e)
		{
			// Digits pass and a single comma passes. Anything else, including "-" and "+", is
			// rejected. For example, "7" is accepted and "a" is dropped.
			if (!int.TryParse(e.Text, out _) && e.Text != ",")
			{
				// Marking the event handled stops the character from reaching the TextBox.
				e.Handled = true;
			}
		}
    }
}
