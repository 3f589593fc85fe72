/*
 * Implements a collapsible panel: a header image with a clickable title label, a footer image, and
 * a vertical stack of info line controls placed below the header. AddLine picks a line control by
 * element count and puts it under the lines already present; SetLabel and SetValue route text to a
 * line found by name. Clicking the title flips Hidden, which swaps the arrow image, shows or hides
 * both images and calls UpdateSize. UpdateSize raises InfoGroupResize when the height changes, and
 * the event arguments carry the old and new heights so a parent can move the controls below.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LANDARA.DesignControls
{
	/// <summary>
	/// Summary description for InfoGroup.
	/// </summary>
	public class InfoGroup : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components = null;
		protected System.Windows.Forms.PictureBox InfoGroupPic2;
        protected System.Windows.Forms.PictureBox InfoGroupPic1;
        protected LANDARALabel Btn;
        protected NamedControlList<InfoLine> _lines;

        private bool _hidden;
        private Bitmap _monBtnRight;
        private Bitmap _monBtnDown;

        public event InfoGroupResizeEventHandler InfoGroupResize;

        public InfoGroup()
        {
            InitializeComponent();

            // Init containers and buttons
            _lines = new NamedControlList<InfoLine>();

            // Kept in fields so the constructor and the Hidden setter reuse the same two bitmaps.
            _monBtnRight = InfoGroupResource.InfoGroupBtn_right;
            _monBtnDown = InfoGroupResource.InfoGroupBtn_down;

            // Set first button state
            Btn.Image = _monBtnDown;
            // Set after InitializeComponent, so it replaces the fixed red background that the
            // designer code assigns.
            BackColor = Global.MainFormColor;
            _hidden = false;

            // User painting with double buffering reduces flicker when the group resizes or
            // redraws.
            SetStyle(
                ControlStyles.UserPaint | 
                ControlStyles.AllPaintingInWmPaint | 
                ControlStyles.OptimizedDoubleBuffer, true);
        }

        protected void OnInfoGroupResize(InfoGroupResizeEventArgs e)
        {
            // The event is null when nothing has subscribed, so it is checked before it is
            // invoked.
            if (InfoGroupResize != null)
            {
                InfoGroupResize(this, e);
            }
        }

        public bool Hidden
        {
            get
            {
                return _hidden;
            }

            set
            {
				_hidden = value;

				if (value)
				{
					// Hide panels
					InfoGroupPic1.Visible = false;
					InfoGroupPic2.Visible = false;
					Btn.Image = _monBtnRight;
				}
				else
				{
					// Show panels
					InfoGroupPic1.Visible = true;
					InfoGroupPic2.Visible = true;
					Btn.Image = _monBtnDown;
				}

				UpdateSize();
			}
        }
        
		[System.ComponentModel.Browsable(true)]
		public string Title
		{
			get
			{
				return Btn.Text;
			}
			set
			{
				// The setter writes KeyText while the getter reads Text, so a read returns the
				// label's Text and not necessarily the value that was set.
				Btn.KeyText = value;	
			}
		}

        public NamedControlList<InfoLine> Lines
        {
            get
            {
                return _lines;
            }
        }
		//*////////////////////////////////////////////////////////////////////////////
		// Добавляет в список мониторинга новую строку мониторинга
		public InfoLine AddLine(int numElems, string name)
		{
			// Creating control
            InfoLine newLine;

            // Any count other than 1 or 2, including 0 or a negative number, yields the
            // three-element line.
            switch (numElems)
            {
                case 1:
                    newLine = new InfoLine1Elem();
                    break;
                case 2:
                    newLine = new InfoLine2Elem();
                    break;
                default:
                    newLine = new InfoLine3Elem();
                    break;
            }

            // Calculate control coordinates
            int y = 28;

            // Lines stack downward from 28, the header image height. For example, existing lines
            // of 20 and 25 pixels put the new one at y = 73. AddLine does not call UpdateSize, so
            // the caller must call it for the group to grow.
            foreach (InfoLine line in _lines)
	            y += line.Height;

			newLine.Parent = this;
			newLine.Location = new System.Drawing.Point(0, y);
            newLine.Visible = true;
            newLine.Name = name;

            _lines.Add(newLine);

			return newLine;
		}

        public bool SetLabel(string lineName, int index, string value)
        {
            // Returns false when the name lookup yields null; otherwise the index and value are
            // passed to the line without checks.
            InfoLine line = _lines[lineName];

            if (line != null)
            {
                line.SetLabel(index, value);
                return true;
            }

            return false;
        }

        public bool SetValue(string lineName, int index, string value)
        {
            InfoLine line = _lines[lineName];

            if (line != null)
            {
                line.SetValue(index, value);
                return true;
            }

            return false;
        }

        public void UpdateSize()
        {
            int oldHeight = Height;
            // A hidden group keeps only the minimum height. A shown group adds 18 plus every line
            // height, so two 20-pixel lines give the minimum plus 58.
            int height = Global.MinInfoGroupSize;

            if (_hidden == false)
            {
                height += 18;

                foreach (InfoLine line in _lines)
                    height += line.Height;
            }
            
            Height = height;

            // Input InfoGroup Resize event
            if (oldHeight != height)
            {
                InfoGroupResizeEventArgs e = new InfoGroupResizeEventArgs();
                e.OldHeight = oldHeight;
                e.NewHeight = height;
                OnInfoGroupResize(e);
            }
        }

        public void Clear()
        {
            // Only empties the list; it does not call UpdateSize, so the height stays as it was.
            _lines.Clear();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InfoGroup));
            this.InfoGroupPic2 = new System.Windows.Forms.PictureBox();
            this.InfoGroupPic1 = new System.Windows.Forms.PictureBox();
            this.Btn = new LANDARA.DesignControls.LANDARALabel();
            ((System.ComponentModel.ISupportInitialize)(this.InfoGroupPic2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.InfoGroupPic1)).BeginInit();
            this.SuspendLayout();
            // 
            // InfoGroupPic2
            // 
            this.InfoGroupPic2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.InfoGroupPic2.Image = global::LANDARA.InfoGroupResource.InfoGroupBottom;
            this.InfoGroupPic2.Location = new System.Drawing.Point(0, 28);
            this.InfoGroupPic2.Name = "InfoGroupPic2";
            this.InfoGroupPic2.Size = new System.Drawing.Size(510, 11);
            this.InfoGroupPic2.TabIndex = 2;
            this.InfoGroupPic2.TabStop = false;
            // 
            // InfoGroupPic1
            // 
            this.InfoGroupPic1.Dock = System.Windows.Forms.DockStyle.Top;
            this.InfoGroupPic1.Image = ((System.Drawing.Image)(resources.GetObject("InfoGroupPic1.Image")));
            this.InfoGroupPic1.Location = new System.Drawing.Point(0, 0);
            this.InfoGroupPic1.Name = "InfoGroupPic1";
            this.InfoGroupPic1.Size = new System.Drawing.Size(510, 28);
            this.InfoGroupPic1.TabIndex = 1;
            this.InfoGroupPic1.TabStop = false;
            // 
            // Btn
            // 
            this.Btn.BackColor = System.Drawing.Color.Black;
            this.Btn.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Btn.ForeColor = System.Drawing.Color.PapayaWhip;
            this.Btn.Location = new System.Drawing.Point(13, 0);
            this.Btn.Name = "Btn";
            this.Btn.Size = new System.Drawing.Size(275, 17);
            this.Btn.TabIndex = 3;
            this.Btn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Btn.Click += new System.EventHandler(this.Btn_Click);
            // 
            // InfoGroup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(174)))), ((int)(((byte)(22)))), ((int)(((byte)(22)))));
            this.Controls.Add(this.Btn);
            this.Controls.Add(this.InfoGroupPic2);
            this.Controls.Add(this.InfoGroupPic1);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "InfoGroup";
            this.Size = new System.Drawing.Size(510, 39);
            ((System.ComponentModel.ISupportInitialize)(this.InfoGroupPic2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.InfoGroupPic1)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion


        /// <summary>
        /// Toggles through the Hidden setter so that images, visibility and size all update
        /// together.
        /// </summary>
        private void Btn_Click(object sender, System.EventArgs e)
        {
            Hidden = !_hidden;
        }
	}

    public class InfoGroupResizeEventArgs : EventArgs
    {
        private int _OldHeight;
        private int _NewHeight;

        public int NewHeight
        {
            get
            {
                return _NewHeight;
            }
            set
            {
                _NewHeight = value;
            }
        }
        public int OldHeight
        {
            get
            {
                return _OldHeight;
            }
            set
            {
                _OldHeight = value;
            }
        }

        /// <summary>
        /// Positive when the group grew and negative when it shrank; for example, old 39 and new 99
        /// give 60.
        /// </summary>
        public int Diff
        {
            get
            {
                return this._NewHeight - this._OldHeight;
            }
        }
    }
}
