using System;
using System.Windows.Forms;
using System.ComponentModel;
using LANDARA.Translation;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace LANDARA.DesignControls
{
    /// <summary>
    /// Extended Label control that provides more customization options.
    /// </summary>
    /// <see cref="System.Windows.Forms.Label"/>
    public class AALabel : Label
    {
        private System.Windows.Forms.BorderStyle _landaraBorderStyle;
        private Color _landaraBorderColor = Color.PapayaWhip;
        private int _borderSize = 1;
        private bool _drawLeftBorder;
        private bool _drawRightBorder;
        private bool _drawTopBorder;
        private bool _drawBottomBorder;
        
        #region Constructor
        /// <summary>
        /// UserPaint makes OnPaint responsible for the whole draw. Double buffering avoids flicker
        /// when borders and text are drawn.
        /// </summary>
        public AALabel()
            : base()
        {
            base.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }
        #endregion

        #region New Properties
        /// <summary>
        /// Allows to set the border color of LANDARALabel.
        /// </summary>
        /// <remarks>Use this property to set LANDARALabel custom border color.</remarks>
        [EditorBrowsable(EditorBrowsableState.Always), Category("Appearance"), Description("LANDARA Custom Border color")]
        public Color LANDARABorderColor
        {
            get { return _landaraBorderColor; }
            set { _landaraBorderColor = value; }
        }

        /// <summary>
        /// Allows to set the border style of LANDARALabel.
        /// </summary>
        /// <remarks>Use this property to set LANDARALabel border style.</remarks>
        [EditorBrowsable(EditorBrowsableState.Always), Category("Appearance"), Description("LANDARA Border Style")]
        public System.Windows.Forms.BorderStyle LANDARABorderStyle
        {
            get { return _landaraBorderStyle; }
            set { _landaraBorderStyle = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Always), Category("Appearance"), Description("Draw left border")]
        public bool DrawLeftBorder
        {
            get { return _drawLeftBorder; }
            set {  _drawLeftBorder = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Always), Category("Appearance"), Description("Draw right border")]
        public bool DrawRightBorder
        {
            get { return _drawRightBorder; }
            set {  _drawRightBorder = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Always), Category("Appearance"), Description("Draw top border")]
        public bool DrawTopBorder
        {
            get { return _drawTopBorder; }
            set {  _drawTopBorder = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Always), Category("Appearance"), Description("Draw bottom border")]
        public bool DrawBottomBorder
        {
            get { return _drawBottomBorder; }
            set {  _drawBottomBorder = value; }
        }

        /// <summary>
        /// Allows to set the border size of LANDARALabel.
        /// </summary>
        /// <remarks>Use this property to set LANDARALabel custom border size.</remarks>
        [EditorBrowsable(EditorBrowsableState.Always), Category("Appearance"), Description("LANDARA Border Size")]
        public int LANDARABorderSize
        {
            get { return _borderSize; }
            set { _borderSize = value; }
        }
        #endregion

        #region LANDARA Paint
        /// <summary>
        /// Overridden OnPaint to draw custom landara border.
        /// </summary>
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            Pen p = new Pen(new SolidBrush(this.LANDARABorderColor), _borderSize);

            e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

            // Draws on DisplayRectangle using the colour only. LANDARABorderSize does not apply to
            // this border.
            if (this.LANDARABorderStyle == System.Windows.Forms.BorderStyle.FixedSingle)
            {
                ControlPaint.DrawBorder(e.Graphics, this.DisplayRectangle, this.LANDARABorderColor, ButtonBorderStyle.Solid);
            }

            if (DrawLeftBorder)
            {
                // A pen of width w is centred on its line, so it is offset by w/2 to stay inside.
                // For example, w=4 draws at x=2, covering 0 to 4.
                e.Graphics.DrawLine(p, (_borderSize / 2), 0, (_borderSize / 2), this.Height);
            }

            if (DrawRightBorder)
            {
                // With a 1-pixel pen, the last visible column is Width-1. For wider pens the line
                // sits at Width - w/2, for example 100 - 2 = 98 when w=4.
                if (_borderSize == 1)
                {
                    e.Graphics.DrawLine(p, (int)this.Width - 1, 0, (int)this.Width - 1, this.Height);
                }
                else
                {
                    e.Graphics.DrawLine(p, (int)this.Width - (_borderSize / 2), 0, (int)this.Width - (_borderSize / 2), this.Height);
                }
            }

            if (DrawTopBorder)
            {
                // There is no inset here, so only the lower half of a pen wider than 1 is visible.
                e.Graphics.DrawLine(p,0, 0, (int)this.Width,0);
            }

            if (DrawBottomBorder)
            {
                if (_borderSize == 1)
                {
                    e.Graphics.DrawLine(p, 0, (int)this.Height - 1, (int)this.Width, (int)this.Height - 1);
                }
                else
                {
                    e.Graphics.DrawLine(p, 0, (int)this.Height - (_borderSize / 2), (int)this.Width, (int)this.Height - (_borderSize / 2));
                }
            }
            // Base painting runs after the borders, so text and image are drawn over them.
            base.OnPaint(e);
        }
        #endregion
    }

    /// <summary>
    /// Label whose Text is derived from KeyText on each language change, and which publishes its
    /// help text when hovered.
    /// </summary>
    public class LANDARALabel : AALabel
    {
        private String _keyText;
        private String _helpText;
        /// <summary>
        /// A public field, not a property. It is not read anywhere in these classes.
        /// </summary>
        public bool VerticalText = false;
        private bool _doTranslate=true;

        #region Constructors
        public LANDARALabel()
        {
            // Subscribed for the life of the translator and never removed.
            Translator.Instance.OnChangeLanguage +=
                new OnChangeLanguageEventHandler(Translator_OnChangeLanguage);
        }
        #endregion

        #region New Properties
        /// <summary>
        /// Allows to set language independent text.
        /// </summary>
        /// <remarks>This will make the text a translatable constant that
        /// becomes the value of the KeyText property.</remarks>
        [Category("Localizable"), Description("Reference text value")]
        public String KeyText
        {
            get { return _keyText; }
            set
            {
                _keyText = value;
                // Shows the untranslated key until the next language change.
                this.Text = value;
            }
        }
        /// <summary>
        /// Allows to set language independent help text.
        /// </summary>
        /// <remarks>This will make the help text a translatable constant that
        /// becomes the value of the HelpText property.</remarks>
        [Category("Localizable"), Description("Reference Help value")]
        public String HelpText
        {
            get { return _helpText; }
            set
            {
                _helpText = value;
            }
        }

        /// <summary>
        /// If True the text of this label will be translated according to the current active language.
        /// </summary>
        /// <remarks>Set to true if text needs to be localizable, false otherwise.</remarks>
        [Category("Localizable"), Description("Will be translated if true")]
        public bool DoTranslate
        {
            get {return _doTranslate;}
            set {_doTranslate=value;}
        }
        #endregion

        #region Events
        /// <summary>
        /// Event raised when language has been changed; sets the Text to the
        /// translation of the KeyText.
        /// </summary>
        private void Translator_OnChangeLanguage(object source, EventArgs e)
        {
            if(_doTranslate)
            {	
                // Translates from _keyText, so a label whose Text was set directly (not through
                // KeyText) is overwritten by the translation of a null or old key.
                this.Text = LANDARA.Translation.Translator.Instance._(this._keyText);
            }
        }
        #endregion Events
        protected override void OnMouseEnter(EventArgs eventargs)
        {
            if (Global.HelpGroup != null)
            {
                // Every hovered label replaces the shared help text, including with the
                // translation of a null HelpText.
                Global.HelpGroup.HelpText = Translator.Instance._(this.HelpText);
            }
            base.OnMouseEnter(eventargs);
        }
    }

    /// <summary>
    /// Stacks one character per line.
    /// </summary>
    public class LANDARAVerticalLabel : LANDARALabel
    {
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                // Getting Text back returns the newline-separated form, not the value that was
                // set.
                base.Text = AddNewLines(value);
            }
        }
        
        private string AddNewLines(string str)
        {
            string result = "";
            int i;

            if (str == null)
            {
                return "";
            }

            if (str.Length < 1)
            {
                return str;
            }

            // A second character of '\n' is taken to mean the string is already stacked, which
            // keeps repeated sets from doubling the newlines. For example, "AB" becomes "A\nB\n",
            // and setting that again leaves it unchanged.
            if (str.Length > 1 && str[1] == '\n')
            {
                return str;
            }

            for (i = 0; i < str.Length; i++)
            {
                // Adds a trailing newline after the last character as well.
                result += str[i] + "\n";
            }

            return result;
        }
    }
}
