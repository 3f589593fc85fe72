using System;
using System.ComponentModel;
using System.Windows.Forms;
using LANDARA.Translation;

namespace LANDARA.DesignControls
{
    /// <summary>
    /// Text box for a whole number. Text and ParsedValue stay in step: typing a number within MinValue and
    /// MaxValue sets ParsedValue; on leaving, a value out of range is clamped and text that is no number
    /// falls back to DefaultValue.
    /// </summary>
    public class IntTextBox : TextBox
    {
        private int _parsedValue;
        private int _maxValue = int.MaxValue;

        public event EventHandler ParsedValueChanged;

        public int DefaultValue { get; set; }

        public int MinValue { get; set; }

        public int MaxValue
        {
            get { return _maxValue; }
            set { _maxValue = value; }
        }

        [Description("Reference Help value"), Category("Localizable")]
        public string HelpText { get; set; }

        public bool IsEnabledAndEditStr
        {
            get { return Enabled; }
            set { Enabled = value; }
        }

        public int ParsedValue
        {
            get { return _parsedValue; }
            set
            {
                bool changed = _parsedValue != value;
                _parsedValue = value;
                if (Text != value.ToString())
                    Text = value.ToString();
                if (changed && ParsedValueChanged != null)
                    ParsedValueChanged(this, EventArgs.Empty);
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            int value;
            if (int.TryParse(Text, out value) && value >= MinValue && value <= MaxValue && value != _parsedValue)
                ParsedValue = value;
            base.OnTextChanged(e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar))
                e.Handled = true;
            base.OnKeyPress(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            int value;
            if (!int.TryParse(Text, out value))
                value = DefaultValue;
            ParsedValue = Math.Max(MinValue, Math.Min(MaxValue, value));
            Text = _parsedValue.ToString();
            base.OnLeave(e);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            if (Global.HelpGroup != null)
                Global.HelpGroup.HelpText = Translator.Instance._(HelpText);
            base.OnMouseEnter(e);
        }
    }
}
