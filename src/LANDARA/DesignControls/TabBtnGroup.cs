using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LANDARA.Translation;

namespace LANDARA.DesignControls
{
    public class TabBtnGroup : UserControl
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
        #endregion

        #region Member data

        public PanelManager PanelMgr;
        private List<ImgBtn> _btns = new List<ImgBtn>();
        private ImgBtn _activeBtn;
        private int _activeBtnIndex;

        /// <summary>
        /// Raised only when activating a button actually changes the managed panel.
        /// </summary>
        public event TabChangedEventHandler OnTabChanged;
        #endregion

        public TabBtnGroup()
        {
            // Required for Windows Form Designer support
            InitializeComponent();
            this.Click += new EventHandler(TabBtnGroup_Click);
        }

        #region Properties

        public int ActiveBtnIndex
        {
            get { return _activeBtnIndex; }
        }

        public int Count
        {
            get { return _btns.Count; }
        }
        #endregion

        #region Methods

        //<summary>
        //Add a tab button associated with the given panel
        //</summary>
        //<param name="title"> Text of the button </param> 
        //<param name="panel"> Panel associated with the button</param>
        public void AddBtn(string title, ManagedPanel panel)
        {
            // Each new button goes below the previous one, 36 px down per button, and the group
            // grows to fit; the third button, for example, sits at Top 72.
            ImgBtn imgBtn = new ImgBtn();
            imgBtn.ActiveImgName = "TabBtnActive";
            imgBtn.DisabledImgName = "TabBtnDis";
            imgBtn.MouseOverImgName = "TabBtnHot";
            imgBtn.SelectedImgName = "TabBtnSel";
            imgBtn.DownImgName = "";
            imgBtn.DoTranslate = false;
            imgBtn.FlatStyle = FlatStyle.Flat;
            imgBtn.Font = new Font("Tahoma", 8, FontStyle.Bold);
            imgBtn.ForeColor = Color.PapayaWhip;
            imgBtn.Size = new Size(125, 36);
            imgBtn.Location = new Point(0, 36 * _btns.Count);
            imgBtn.Text = title;
            imgBtn.TextAlign = ContentAlignment.MiddleCenter;
            imgBtn.ShowSelected = true;
            
            // The button and its panel are linked both ways through Tag only when both a panel and
            // a manager exist.
            if (panel != null && PanelMgr != null)
            {
                panel.Tag = imgBtn;
                imgBtn.Tag = panel;
            }
            imgBtn.Click += new EventHandler(TabBtnGroup_Click);
            if (imgBtn.Top + imgBtn.Height > Height)
                Height = imgBtn.Top + imgBtn.Height;
            _btns.Add(imgBtn);

            Controls.Add(imgBtn);
            imgBtn.Parent = this;
            // The height is always set to the last button's bottom edge, so the group shrinks or
            // grows to fit the buttons exactly.
            Height = imgBtn.Top + imgBtn.Height;
        }

        /// <summary>
        /// Activate a Tab Button. This will automatically
        /// de-activate the other ones.
        /// </summary>
        /// <param name="btnToActivate">Tab Button to Activate</param>
        private void _ActivateBtn(ImgBtn btnToActivate)
        {
            // Only one button is selected at a time; the previous one is cleared first.
            if (_activeBtn != null)
            {
                _activeBtn.Selected = false;
            }
            _activeBtn = btnToActivate;
            // Find Index
            int counter = 0;
            // The index is found by reference. A button not in the list leaves the old index in
            // place.
            foreach (ImgBtn btn in _btns)
            {
                if (_activeBtn == btn)
                {
                    _activeBtnIndex = counter;
                }
                counter++;
            }
            btnToActivate.Selected = true;
            // Change the Panel if the button has an associated one
            if ((ManagedPanel)btnToActivate.Tag != null && PanelMgr != null &&
                PanelMgr.SelectedPanel != (ManagedPanel)btnToActivate.Tag)
            {
                PanelMgr.SelectedPanel = (ManagedPanel)btnToActivate.Tag;
                // Notify anyone who is interested
                if (OnTabChanged != null)
                {
                    TabChangedEventArgs args = new TabChangedEventArgs();
                    args.Panel = (ManagedPanel)btnToActivate.Tag;
                    OnTabChanged(this, args);
                }
            }
        }

        //<summary>
        //Activate a button by providing its index
        //</summary>
        public void ActivateBtn(int index)
        {
            // An invalid or disabled index falls back to button 0. The index != 0 check stops
            // endless recursion when button 0 is itself unusable.
            if ((index >= 0) && (index < _btns.Count) && (_btns[index].Enabled == true))
                _ActivateBtn(_btns[(int)index]);
            else if (index != 0)
                ActivateBtn(0);
        }

        private void TabBtnGroup_Click(object sender, EventArgs e)
        {
            try
            {
                // Clicks on the group itself, rather than a button, make the cast throw, and the
                // exception is swallowed.
                if (((ImgBtn)sender).Enabled == true)
                {
                    _ActivateBtn((ImgBtn)sender);
                }
            }
            catch { }
        }

        /// <summary>
        /// Disable a button
        /// </summary>
        /// <param name="btnTitle">
        /// Title of an existing button.
        /// </param>
        public void DisableBtn(string btnTitle)
        {
            foreach (ImgBtn btn in _btns)
            {
                // Buttons are matched by their displayed title, and every button with that title
                // is affected.
                if (btn.Text == btnTitle)
                {
                    btn.Enabled = false;
                }
            }
        }

        public void EnableBtn(string btnTitle)
        {
            foreach (ImgBtn btn in _btns)
            {
                if (btn.Text == btnTitle)
                {
                    btn.Enabled = true;
                }
            }
        }

        public void DisableAllBtnsButOne(string btnTitle)
        {
            foreach (ImgBtn btn in _btns)
            {
                btn.Enabled = false;
            }

            // This relies on EnableBtn matching the title, so a missing title leaves every button
            // disabled.
            EnableBtn(btnTitle);
        }

        public void DisableAllBtnsButOne(ManagedPanel panel)
        {
            foreach (ImgBtn btn in _btns)
            {
                // Buttons are matched to the panel through the Tag set in AddBtn; untagged buttons
                // end up disabled.
                btn.Enabled = (btn.Tag == panel);
            }
        }

        public void EnableAllBtns()
        {
            foreach (ImgBtn btn in _btns)
            {
                btn.Enabled = true;
            }
        }

        #endregion
    }
}
