/*
 * Label whose text is set as one or two lines, with DoTranslate turned off in the constructor.
 */
using System;
using System.Windows.Forms;

namespace LANDARA.DesignControls
{
    public class LANDARAStatusLabel : LANDARALabel
    {
        public LANDARAStatusLabel()
        {
            base.DoTranslate = false;
        }

        public void SetText(string line1, string line2)
        {
            // Only an exact empty string drops the second line; a null line2 still appends a
            // newline.
            if(line2 == "")
            {
                base.Text = line1;
                return;
            }
            base.Text = line1 + Environment.NewLine + line2;
        }
    }
}
