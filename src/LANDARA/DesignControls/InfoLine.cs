/*
 * Holds three parallel arrays of AALabel (labels, sub-labels and values) on a red user control. A
 * derived class allocates the arrays and fills their slots through the protected _Add methods,
 * which create, place and style each label as a child of this control. The public Set methods then
 * marshal text updates onto the control's UI thread and apply them only to slots that exist.
 * Arrays must be allocated and slots added before any Set call for that position.
 */
#region

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace LANDARA.DesignControls
{
    public class InfoLine : UserControl
    {
        private IContainer components;

        /// <summary>
        /// Left null here. A derived class must allocate each array with one slot per position
        /// before calling the matching _Add method, otherwise every add and set call on that array
        /// returns without effect.
        /// </summary>
        protected AALabel[] _labels;

        protected AALabel[] _subLabels;

        protected AALabel[] _values;

        /// <summary>
        /// Labels added through the _Add methods are children in Controls, so base.Dispose releases
        /// them. The components container is released only on an explicit dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if ((disposing) && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(174, 22, 22);
            Name = "InfoLine";
            Size = new Size(510, 31);
            ResumeLayout(false);
        }

        public InfoLine()
        {
            InitializeComponent();
            // Double buffering with all painting done in WM_PAINT avoids erasing the background
            // separately, which limits flicker when values are redrawn often.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
        }

        public AALabel[] Labels
        {
            get { return _labels; }
        }

        public AALabel[] SubLabels
        {
            get { return _subLabels; }
        }

        public AALabel[] Values
        {
            get { return _values; }
        }

        /// <summary>
        /// Invoke runs the update synchronously on the thread that owns the control's handle, so
        /// worker threads may call this but wait until the UI thread has run it. It throws if the
        /// handle is not yet created. The bool from _SetLabel is not passed back.
        /// </summary>
        public void SetLabel(int pos, string label)
        {
            Invoke(new MethodInvoker(() =>
            {
                _SetLabel(pos, label);
            }
            ));
        }

        /// <summary>
        /// Returns false for a null array or a position outside 0 to Length - 1; on a 3-slot array,
        /// pos 3 or -1 is rejected. A slot never filled by _AddLabel still holds null.
        /// </summary>
        private bool _SetLabel(int pos, string label)
        {
            if (_labels == null)
            {
                return false;
            }
            if ((pos < 0)
                || (pos >= _labels.Length))
            {
                return false;
            }
            _labels[pos].Text = label;
            return true;
        }

        /// <summary>
        /// Marshals onto the UI thread the same way SetLabel does.
        /// </summary>
        public void SetSubLabel(int pos, string label)
        {
            Invoke(new MethodInvoker(() =>
            {
                _SetSubLabel(pos, label);
            }
            ));
        }

        private bool _SetSubLabel(int pos, string label)
        {
            if (_subLabels == null)
            {
                return false;
            }
            if ((pos < 0)
                || (pos >= _subLabels.Length))
            {
                return false;
            }
            _subLabels[pos].Text = label;
            return true;
        }

        /// <summary>
        /// Marshals onto the UI thread the same way SetLabel does.
        /// </summary>
        public void SetValue(int pos, string value)
        {
            Invoke(new MethodInvoker(() =>
            {
                _SetValue(pos, value);
            }
            ));
        }

        private bool _SetValue(int pos, string value)
        {
            if (_values == null)
            {
                return false;
            }
            if ((pos < 0)
                || (pos >= _values.Length))
            {
                return false;
            }
            _values[pos].Text = value;
            return true;
        }

        /// <summary>
        /// Setting Parent adds the label to this control's Controls so it is drawn. Labels use
        /// right-aligned 8.25pt Verdana on a transparent background so the red control shows
        /// through.
        /// </summary>
        protected void _AddLabel(int pos, int x, int y, int width, int height)
        {
            if (_labels == null)
            {
                return;
            }
            if ((pos < 0)
                || (pos >= _labels.Length))
            {
                return;
            }
            _labels[pos] = new AALabel();
            _labels[pos].Parent = this;
            _labels[pos].BackColor = Color.Transparent;
            _labels[pos].Location = new Point(x, y);
            _labels[pos].Width = width;
            _labels[pos].Height = height;
            _labels[pos].Font = new Font("Verdana", 8.25f, FontStyle.Regular);
            _labels[pos].TextAlign = ContentAlignment.MiddleRight;
        }

        /// <summary>
        /// Sub-labels get smaller 7.5pt gray text, centered, to set them apart from the main
        /// labels.
        /// </summary>
        protected void _AddSubLabel(int pos, int x, int y, int width, int height)
        {
            if (_subLabels == null)
            {
                return;
            }
            if ((pos < 0)
                || (pos >= _subLabels.Length))
            {
                return;
            }
            _subLabels[pos] = new AALabel();
            _subLabels[pos].Parent = this;
            _subLabels[pos].BackColor = Color.Transparent;
            _subLabels[pos].Location = new Point(x, y);
            _subLabels[pos].Width = width;
            _subLabels[pos].Height = height;
            _subLabels[pos].Font = new Font("Verdana", 7.5f, FontStyle.Regular);
            _subLabels[pos].ForeColor = Color.Gray;
            _subLabels[pos].TextAlign = ContentAlignment.MiddleCenter;
        }

        /// <summary>
        /// Values use 8.25pt black text, centered, unlike the right-aligned labels.
        /// </summary>
        protected void _AddValue(int pos, int x, int y, int width, int height)
        {
            if (_values == null)
            {
                return;
            }
            if ((pos < 0)
                || (pos >= _values.Length))
            {
                return;
            }
            _values[pos] = new AALabel();
            _values[pos].Parent = this;
            _values[pos].BackColor = Color.Transparent;
            _values[pos].Location = new Point(x, y);
            _values[pos].Width = width;
            _values[pos].Height = height;
            _values[pos].Font = new Font("Verdana", 8.25f, FontStyle.Regular);
            _values[pos].TextAlign = ContentAlignment.MiddleCenter;
            _values[pos].ForeColor = Color.Black;
        }
    }
}
