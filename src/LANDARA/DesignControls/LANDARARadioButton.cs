using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LANDARA.Translation;

namespace LANDARA.DesignControls
{
    /// <summary>
    /// The radio button twin of LANDARACheckBox: the caption is drawn by an inner label from KeyText.
    /// </summary>
    public class LANDARARadioButton : RadioButton
    {
        private string _keyText;
        private bool _doTranslate = true;
        private Label _label = new Label();

        public LANDARARadioButton()
        {
            Translator.Instance.OnChangeLanguage += new OnChangeLanguageEventHandler(Translator_OnChangeLanguage);
            _label.Location = new Point(17, 2);
            _label.AutoSize = true;
            _label.ForeColor = Color.PapayaWhip;
            _label.Click += delegate { Checked = true; };
            Controls.Add(_label);
        }

        [Description("Reference text value"), Category("Localizable")]
        public string KeyText
        {
            get { return _keyText; }
            set
            {
                _keyText = value;
                _label.Text = value;
            }
        }

        [Description("Reference Help value"), Category("Localizable")]
        public string HelpText { get; set; }

        [Description("Will be translated if true"), Category("Localizable")]
        public bool DoTranslate
        {
            get { return _doTranslate; }
            set { _doTranslate = value; }
        }

        public Color TextColor
        {
            get { return _label.ForeColor; }
            set { _label.ForeColor = value; }
        }

        private void Translator_OnChangeLanguage(object source, EventArgs e)
        {
            if (_doTranslate)
                _label.Text = Translator.Instance._(_keyText);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            if (Global.HelpGroup != null)
                Global.HelpGroup.HelpText = Translator.Instance._(HelpText);
            base.OnMouseEnter(e);
        }
    }
}
