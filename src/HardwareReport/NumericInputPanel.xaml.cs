/*
 * Filters a text box's input. Typed text passes only if it parses as an Int32 or equals one
 * string-table entry. Any other input is marked handled and never reaches the box.
 */
using System.Windows.Input;

namespace HardwareReport {
    public sealed partial class NumericInputPanel {
        public NumericInputPanel() {
            InitializeComponent();
        }

        private void TextBox_PreviewTextInput(object sender, TextCompositionEventArgs e) {
            NumericTextBox_PreviewTextInput(e);
        }

        private void NumericTextBox_PreviewTextInput(TextCompositionEventArgs e) {
            int number;
            if (!System.Int32.TryParse(e.Text, out number) && !(e.Text == StringTable.yx(1689085838))) {
                e.Handled = true;
            }
        }
    }
}
