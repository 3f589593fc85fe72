using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LANDARA.Translation;

namespace LANDARA.DesignControls
{
    /// <summary>
    /// Combo box whose KeyItems are the untranslated texts of its Items: on a language change, when
    /// DoTranslate is set and both lists have the same length, each item becomes the translation of its key.
    /// </summary>
    public class BNComboBox : ComboBox
    {
        /// <summary>
        /// Paired with Items by index, so both lists must keep the same length and order. Sorting
        /// or inserting into Items alone breaks the pairing.
        /// </summary>
        private List<object> _keyItems = new List<object>();

        public BNComboBox()
        {
            // Subscribes to the shared translator for the control's whole lifetime; no unsubscribe
            // is done here.
            Translator.Instance.OnChangeLanguage += new OnChangeLanguageEventHandler(Translator_OnChangeLanguage);
        }

        public List<object> KeyItems
        {
            get { return _keyItems; }
        }

        public Color Color1 { get; set; }

        public Color Color2 { get; set; }

        public Color Color3 { get; set; }

        public Color Color4 { get; set; }

        [Description("Will be translated if true"), Category("Localizable")]
        public bool DoTranslate { get; set; }

        [Description("Reference Help value"), Category("Localizable")]
        public string HelpText { get; set; }

        public bool IsDroppedDown
        {
            get { return DroppedDown; }
            // Setting the value before the handle exists is ignored, so it does not carry over to
            // when the control is shown.
            set
            {
                if (IsHandleCreated)
                    DroppedDown = value;
            }
        }

        /// <summary>
        /// Passes straight through to Sorted. Sorting reorders Items but not KeyItems.
        /// </summary>
        public bool Soreted
        {
            get { return Sorted; }
            set { Sorted = value; }
        }

        private void Translator_OnChangeLanguage(object source, EventArgs e)
        {
            // Skipped entirely when the counts differ, so a partly filled KeyItems leaves every
            // item untranslated.
            if (!DoTranslate || _keyItems.Count != Items.Count)
                return;
            // Replacing items can move the selection, so the index is saved and set back
            // afterwards.
            int index = SelectedIndex;
            for (int i = 0; i < _keyItems.Count; i++)
                Items[i] = Translator.Instance._(_keyItems[i] as string);
            SelectedIndex = index;
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            // HelpText is translated at hover time, so it follows the current language; nothing is
            // shown when there is no help group.
            if (Global.HelpGroup != null)
                Global.HelpGroup.HelpText = Translator.Instance._(HelpText);
            base.OnMouseEnter(e);
        }
    }
}
