/*
 * A check box whose caption is drawn by an inner Label rather than by its own Text, which is
 * always kept empty. KeyText sets the caption on the label. When the translator raises a language
 * change and DoTranslate is true, the label is replaced with the translation of KeyText. Clicks on
 * the label toggle the box, because a child control receives its own clicks and the box would not
 * otherwise see them. Entering the box with the mouse writes its translated HelpText into the
 * shared help group.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LANDARA.Translation;

namespace LANDARA.DesignControls
{
    public class LANDARACheckBox : CheckBox
    {
        // Member Variables

        private string _keyText;
        private string _helpText;
        private bool _doTranslate = true;
        private Label _label = new Label();


        public LANDARACheckBox()
        {
            // Every instance subscribes in its constructor, so it follows later language switches.
            // The first caption comes from KeyText, not from this handler.
            Translator.Instance.OnChangeLanguage += new OnChangeLanguageEventHandler(Translator_OnChangeLanguage);
            // The 17-pixel offset keeps the label clear of the box's left edge, where the check
            // mark sits with default alignment. The fixed 500-pixel width clips longer captions.
            _label.Location = new Point(17, 2);
            _label.Width = 500;
            _label.ForeColor = Color.PapayaWhip;
            _label.Click += new EventHandler(_label_Click);
            Controls.Add(_label);
        }

        private void _label_Click(object sender, EventArgs e)
        {
            // Assigning Checked raises CheckedChanged, as a click on the box itself would.
            Checked = !Checked;
        }

        #region Properties

        [Description("Reference text value"), Category("Localizable")]
        public string KeyText
        {
            set
            {
                _keyText = value;
                _label.Text = value;
                // The base text is cleared so that only the label shows a caption.
                base.Text = "";
            }
            get { return _keyText; }
        }

        [Description("Reference Help value"), Category("Localizable")]
        public string HelpText
        {
            set { _helpText = value; }
            get { return _helpText; }
        }

        [Description("Will be translated if true"), Category("Localizable")]
        public bool DoTranslate
        {
            set { _doTranslate = value; }
            get { return _doTranslate; }
        }

        public Color TextColor
        {
            set { _label.ForeColor = value; }
            get { return _label.ForeColor; }
        }

        /// <summary>
        /// Reads always return "" and writes are discarded, so the designer or code cannot put a
        /// second caption under the label. Use KeyText to set the caption.
        /// </summary>
        public override string Text
        {
            get
            {
                return "";
            }
            set
            {
                base.Text = "";
            }
        }
        #endregion

        #region Methods

        private void Translator_OnChangeLanguage(object source, EventArgs e)
        {
            // When this is false, the label keeps the untranslated KeyText.
            if (_doTranslate)
            {
                // The translated caption is shown on the inner label.
                _label.Text = Translator.Instance._(_keyText);
            }
        }

        #endregion

        #region Override Methods

        /// <summary>
        /// Returning false suppresses the dotted focus rectangle that would otherwise be drawn.
        /// </summary>
        protected override bool ShowFocusCues
        {
            get
            {
                return false;
            }
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
        }

        protected override void OnMouseEnter(EventArgs eventargs)
        {
            if (Global.HelpGroup != null)
            {
                // HelpText is passed through the translator whether or not DoTranslate is set.
                Global.HelpGroup.HelpText = Translator.Instance._(HelpText);
            }
            base.OnMouseEnter(eventargs);
        }
        #endregion
    }
}
