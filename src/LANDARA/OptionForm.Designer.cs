using LANDARA.DesignControls;
namespace LANDARA
{
    partial class OptionForm
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
this.button1 = new System.Windows.Forms.Button();
this.button2 = new System.Windows.Forms.Button();
this.button3 = new System.Windows.Forms.Button();
this.OptionMonitoringLocationCombo = new LANDARA.DesignControls.BNComboBox();
this.MonitoringPositionLbl = new LANDARA.DesignControls.LANDARALabel();
this.MonitoringListEdit = new LANDARA.DesignControls.MonitoringEditListView();
this.OptionMonitoringStyleCombo = new LANDARA.DesignControls.BNComboBox();
this.MonitoringStyleLbl = new LANDARA.DesignControls.LANDARALabel();
this.OptionLanguageCombo = new LANDARA.DesignControls.BNComboBox();
this.OptionLanguageLabel = new LANDARA.DesignControls.LANDARALabel();
this.landaraLabel1 = new LANDARA.DesignControls.LANDARALabel();
this.MoveBtn = new LANDARA.DesignControls.ImgBtn();
this.MinBtn = new LANDARA.DesignControls.ImgBtn();
this.CloseBtn = new LANDARA.DesignControls.ImgBtn();
this.OptionMonitoringPluginCombo = new LANDARA.DesignControls.BNComboBox();
this.OptionMemSoftwareLbl = new LANDARA.DesignControls.LANDARALabel();
this.SuspendLayout();
//
// button1
//
this.button1.Location = new System.Drawing.Point(26, 438);
this.button1.Name = "button1";
this.button1.Size = new System.Drawing.Size(75, 23);
this.button1.TabIndex = 1;
this.button1.Text = "button1";
this.button1.UseVisualStyleBackColor = true;
this.button1.Click += new System.EventHandler(this.button1_Click);
//
// button2
//
this.button2.Location = new System.Drawing.Point(22, 66);
this.button2.Name = "button2";
this.button2.Size = new System.Drawing.Size(75, 23);
this.button2.TabIndex = 3;
this.button2.Text = "button2";
this.button2.UseVisualStyleBackColor = true;
this.button2.Visible = false;
this.button2.Click += new System.EventHandler(this.button2_Click);
//
// button3
//
this.button3.Location = new System.Drawing.Point(21, 95);
this.button3.Name = "button3";
this.button3.Size = new System.Drawing.Size(75, 23);
this.button3.TabIndex = 4;
this.button3.Text = "button3";
this.button3.UseVisualStyleBackColor = true;
this.button3.Visible = false;
//
// OptionMonitoringLocationCombo
//
this.OptionMonitoringLocationCombo.BackColor = System.Drawing.Color.White;
this.OptionMonitoringLocationCombo.Color1 = System.Drawing.Color.Black;
this.OptionMonitoringLocationCombo.Color2 = System.Drawing.Color.Black;
this.OptionMonitoringLocationCombo.Color3 = System.Drawing.Color.Black;
this.OptionMonitoringLocationCombo.Color4 = System.Drawing.Color.Black;
this.OptionMonitoringLocationCombo.DoTranslate = true;
this.OptionMonitoringLocationCombo.DrawMode = System.Windows.Forms.DrawMode.Normal;
this.OptionMonitoringLocationCombo.DropDownHeight = 200;
this.OptionMonitoringLocationCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
this.OptionMonitoringLocationCombo.DropDownWidth = 160;
this.OptionMonitoringLocationCombo.ForeColor = System.Drawing.Color.Black;
this.OptionMonitoringLocationCombo.HelpText = null;
this.OptionMonitoringLocationCombo.IsDroppedDown = false;
this.OptionMonitoringLocationCombo.Items.AddRange(new object[] {
"Left",
"Right",
"Float"});
this.OptionMonitoringLocationCombo.KeyItems.AddRange(new object[] {
"Left",
"Right",
"Float"});
this.OptionMonitoringLocationCombo.Location = new System.Drawing.Point(306, 125);
this.OptionMonitoringLocationCombo.MaxDropDownItems = 8;
this.OptionMonitoringLocationCombo.Name = "OptionMonitoringLocationCombo";
this.OptionMonitoringLocationCombo.SelectedIndex = -1;
this.OptionMonitoringLocationCombo.SelectedItem = null;
this.OptionMonitoringLocationCombo.Size = new System.Drawing.Size(160, 19);
this.OptionMonitoringLocationCombo.Soreted = false;
this.OptionMonitoringLocationCombo.TabIndex = 67;
//
// MonitoringPositionLbl
//
this.MonitoringPositionLbl.BackColor = System.Drawing.Color.Transparent;
this.MonitoringPositionLbl.DoTranslate = true;
this.MonitoringPositionLbl.DrawBottomBorder = false;
this.MonitoringPositionLbl.DrawLeftBorder = false;
this.MonitoringPositionLbl.DrawRightBorder = false;
this.MonitoringPositionLbl.DrawTopBorder = false;
this.MonitoringPositionLbl.ForeColor = System.Drawing.Color.PapayaWhip;
this.MonitoringPositionLbl.HelpText = null;
this.MonitoringPositionLbl.KeyText = "Monitoring Style :";
this.MonitoringPositionLbl.Location = new System.Drawing.Point(100, 125);
this.MonitoringPositionLbl.Name = "MonitoringPositionLbl";
this.MonitoringPositionLbl.LANDARABorderColor = System.Drawing.Color.PapayaWhip;
this.MonitoringPositionLbl.LANDARABorderSize = 1;
this.MonitoringPositionLbl.LANDARABorderStyle = System.Windows.Forms.BorderStyle.None;
this.MonitoringPositionLbl.Size = new System.Drawing.Size(200, 20);
this.MonitoringPositionLbl.TabIndex = 66;
this.MonitoringPositionLbl.Text = "Monitoring Position :";
this.MonitoringPositionLbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
//
// MonitoringListEdit
//
this.MonitoringListEdit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(174)))), ((int)(((byte)(22)))), ((int)(((byte)(22)))));
this.MonitoringListEdit.Location = new System.Drawing.Point(21, 210);
this.MonitoringListEdit.Name = "MonitoringListEdit";
this.MonitoringListEdit.Size = new System.Drawing.Size(646, 430);
this.MonitoringListEdit.TabIndex = 65;
//
// OptionMonitoringStyleCombo
//
this.OptionMonitoringStyleCombo.BackColor = System.Drawing.Color.White;
this.OptionMonitoringStyleCombo.Color1 = System.Drawing.Color.Black;
this.OptionMonitoringStyleCombo.Color2 = System.Drawing.Color.Black;
this.OptionMonitoringStyleCombo.Color3 = System.Drawing.Color.Black;
this.OptionMonitoringStyleCombo.Color4 = System.Drawing.Color.Black;
this.OptionMonitoringStyleCombo.DoTranslate = true;
this.OptionMonitoringStyleCombo.DrawMode = System.Windows.Forms.DrawMode.Normal;
this.OptionMonitoringStyleCombo.DropDownHeight = 200;
this.OptionMonitoringStyleCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
this.OptionMonitoringStyleCombo.DropDownWidth = 160;
this.OptionMonitoringStyleCombo.ForeColor = System.Drawing.Color.Black;
this.OptionMonitoringStyleCombo.HelpText = null;
this.OptionMonitoringStyleCombo.IsDroppedDown = false;
this.OptionMonitoringStyleCombo.Items.AddRange(new object[] {
"Graphs",
"Table",
"Both"});
this.OptionMonitoringStyleCombo.KeyItems.AddRange(new object[] {
"Graphs",
"Table",
"Both"});
this.OptionMonitoringStyleCombo.Location = new System.Drawing.Point(305, 95);
this.OptionMonitoringStyleCombo.MaxDropDownItems = 8;
this.OptionMonitoringStyleCombo.Name = "OptionMonitoringStyleCombo";
this.OptionMonitoringStyleCombo.SelectedIndex = -1;
this.OptionMonitoringStyleCombo.SelectedItem = null;
this.OptionMonitoringStyleCombo.Size = new System.Drawing.Size(160, 19);
this.OptionMonitoringStyleCombo.Soreted = false;
this.OptionMonitoringStyleCombo.TabIndex = 64;
//
// MonitoringStyleLbl
//
this.MonitoringStyleLbl.BackColor = System.Drawing.Color.Transparent;
this.MonitoringStyleLbl.DoTranslate = true;
this.MonitoringStyleLbl.DrawBottomBorder = false;
this.MonitoringStyleLbl.DrawLeftBorder = false;
this.MonitoringStyleLbl.DrawRightBorder = false;
this.MonitoringStyleLbl.DrawTopBorder = false;
this.MonitoringStyleLbl.ForeColor = System.Drawing.Color.PapayaWhip;
this.MonitoringStyleLbl.HelpText = null;
this.MonitoringStyleLbl.KeyText = "Monitoring Style :";
this.MonitoringStyleLbl.Location = new System.Drawing.Point(100, 95);
this.MonitoringStyleLbl.Name = "MonitoringStyleLbl";
this.MonitoringStyleLbl.LANDARABorderColor = System.Drawing.Color.PapayaWhip;
this.MonitoringStyleLbl.LANDARABorderSize = 1;
this.MonitoringStyleLbl.LANDARABorderStyle = System.Windows.Forms.BorderStyle.None;
this.MonitoringStyleLbl.Size = new System.Drawing.Size(200, 20);
this.MonitoringStyleLbl.TabIndex = 63;
this.MonitoringStyleLbl.Text = "Monitoring Style :";
this.MonitoringStyleLbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
//
// OptionLanguageCombo
//
this.OptionLanguageCombo.BackColor = System.Drawing.Color.White;
this.OptionLanguageCombo.Color1 = System.Drawing.Color.Black;
this.OptionLanguageCombo.Color2 = System.Drawing.Color.Black;
this.OptionLanguageCombo.Color3 = System.Drawing.Color.Black;
this.OptionLanguageCombo.Color4 = System.Drawing.Color.Black;
this.OptionLanguageCombo.DoTranslate = false;
this.OptionLanguageCombo.DrawMode = System.Windows.Forms.DrawMode.Normal;
this.OptionLanguageCombo.DropDownHeight = 200;
this.OptionLanguageCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
this.OptionLanguageCombo.DropDownWidth = 160;
this.OptionLanguageCombo.ForeColor = System.Drawing.Color.Black;
this.OptionLanguageCombo.HelpText = null;
this.OptionLanguageCombo.IsDroppedDown = false;
this.OptionLanguageCombo.KeyItems.AddRange(new object[] {
"Small Data Set",
"Medium Data Set",
"Large Data Set"});
this.OptionLanguageCombo.Location = new System.Drawing.Point(305, 65);
this.OptionLanguageCombo.MaxDropDownItems = 8;
this.OptionLanguageCombo.Name = "OptionLanguageCombo";
this.OptionLanguageCombo.SelectedIndex = -1;
this.OptionLanguageCombo.SelectedItem = null;
this.OptionLanguageCombo.Size = new System.Drawing.Size(160, 19);
this.OptionLanguageCombo.Soreted = false;
this.OptionLanguageCombo.TabIndex = 62;
this.OptionLanguageCombo.SelectedIndexChanged += new System.EventHandler(this.OptionLanguageCombo_SelectedIndexChanged);
//
// OptionLanguageLabel
//
this.OptionLanguageLabel.BackColor = System.Drawing.Color.Transparent;
this.OptionLanguageLabel.DoTranslate = true;
this.OptionLanguageLabel.DrawBottomBorder = false;
this.OptionLanguageLabel.DrawLeftBorder = false;
this.OptionLanguageLabel.DrawRightBorder = false;
this.OptionLanguageLabel.DrawTopBorder = false;
this.OptionLanguageLabel.ForeColor = System.Drawing.Color.PapayaWhip;
this.OptionLanguageLabel.HelpText = null;
this.OptionLanguageLabel.KeyText = "Language :";
this.OptionLanguageLabel.Location = new System.Drawing.Point(100, 65);
this.OptionLanguageLabel.Name = "OptionLanguageLabel";
this.OptionLanguageLabel.LANDARABorderColor = System.Drawing.Color.PapayaWhip;
this.OptionLanguageLabel.LANDARABorderSize = 1;
this.OptionLanguageLabel.LANDARABorderStyle = System.Windows.Forms.BorderStyle.None;
this.OptionLanguageLabel.Size = new System.Drawing.Size(200, 20);
this.OptionLanguageLabel.TabIndex = 61;
this.OptionLanguageLabel.Text = "Language :";
this.OptionLanguageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
//
// landaraLabel1
//
this.landaraLabel1.BackColor = System.Drawing.Color.Black;
this.landaraLabel1.DoTranslate = true;
this.landaraLabel1.DrawBottomBorder = false;
this.landaraLabel1.DrawLeftBorder = false;
this.landaraLabel1.DrawRightBorder = false;
this.landaraLabel1.DrawTopBorder = false;
this.landaraLabel1.Font = new System.Drawing.Font("Verdana", 8.25F);
this.landaraLabel1.ForeColor = System.Drawing.Color.PapayaWhip;
this.landaraLabel1.HelpText = null;
this.landaraLabel1.KeyText = "Monitoring Options";
this.landaraLabel1.Location = new System.Drawing.Point(52, 34);
this.landaraLabel1.Name = "landaraLabel1";
this.landaraLabel1.LANDARABorderColor = System.Drawing.Color.PapayaWhip;
this.landaraLabel1.LANDARABorderSize = 1;
this.landaraLabel1.LANDARABorderStyle = System.Windows.Forms.BorderStyle.None;
this.landaraLabel1.Size = new System.Drawing.Size(240, 14);
this.landaraLabel1.TabIndex = 60;
this.landaraLabel1.Text = "Monitoring Options";
this.landaraLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
//
// MoveBtn
//
this.MoveBtn.ActiveImgName = "MoveBtnActive";
this.MoveBtn.DisabledImgName = "";
this.MoveBtn.DoTranslate = true;
this.MoveBtn.DownImgName = "";
this.MoveBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
this.MoveBtn.Location = new System.Drawing.Point(615, 9);
this.MoveBtn.MouseOverImgName = "MoveBtnHot";
this.MoveBtn.Name = "MoveBtn";
this.MoveBtn.SelectedImgName = "";
this.MoveBtn.Size = new System.Drawing.Size(25, 26);
this.MoveBtn.TabIndex = 58;
this.MoveBtn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MoveBtn_MouseDown);
//
// MinBtn
//
this.MinBtn.ActiveImgName = "MinBtnActive";
this.MinBtn.DisabledImgName = "";
this.MinBtn.DoTranslate = true;
this.MinBtn.DownImgName = "";
this.MinBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
this.MinBtn.Location = new System.Drawing.Point(648, 9);
this.MinBtn.MouseOverImgName = "MinBtnHot";
this.MinBtn.Name = "MinBtn";
this.MinBtn.SelectedImgName = "";
this.MinBtn.Size = new System.Drawing.Size(17, 17);
this.MinBtn.TabIndex = 57;
this.MinBtn.Click += new System.EventHandler(this.MinBtn_Click);
//
// CloseBtn
//
this.CloseBtn.ActiveImgName = "CloseBtnActive";
this.CloseBtn.DisabledImgName = "";
this.CloseBtn.DoTranslate = true;
this.CloseBtn.DownImgName = "";
this.CloseBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
this.CloseBtn.Location = new System.Drawing.Point(671, 9);
this.CloseBtn.MouseOverImgName = "CloseBtnHot";
this.CloseBtn.Name = "CloseBtn";
this.CloseBtn.SelectedImgName = "";
this.CloseBtn.Size = new System.Drawing.Size(17, 17);
this.CloseBtn.TabIndex = 56;
this.CloseBtn.Click += new System.EventHandler(this.CloseBtn_Click);
//
// OptionMonitoringPluginCombo
//
this.OptionMonitoringPluginCombo.BackColor = System.Drawing.Color.White;
this.OptionMonitoringPluginCombo.Color1 = System.Drawing.Color.Black;
this.OptionMonitoringPluginCombo.Color2 = System.Drawing.Color.Black;
this.OptionMonitoringPluginCombo.Color3 = System.Drawing.Color.Black;
this.OptionMonitoringPluginCombo.Color4 = System.Drawing.Color.Black;
this.OptionMonitoringPluginCombo.DoTranslate = true;
this.OptionMonitoringPluginCombo.DrawMode = System.Windows.Forms.DrawMode.Normal;
this.OptionMonitoringPluginCombo.DropDownHeight = 200;
this.OptionMonitoringPluginCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
this.OptionMonitoringPluginCombo.DropDownWidth = 160;
this.OptionMonitoringPluginCombo.ForeColor = System.Drawing.Color.Black;
this.OptionMonitoringPluginCombo.HelpText = null;
this.OptionMonitoringPluginCombo.IsDroppedDown = false;
this.OptionMonitoringPluginCombo.Items.AddRange(new object[] {
"None"});
this.OptionMonitoringPluginCombo.KeyItems.AddRange(new object[] {
"90%",
"50%",
"25%",
"Custom"});
this.OptionMonitoringPluginCombo.Location = new System.Drawing.Point(305, 175);
this.OptionMonitoringPluginCombo.MaxDropDownItems = 8;
this.OptionMonitoringPluginCombo.Name = "OptionMonitoringPluginCombo";
this.OptionMonitoringPluginCombo.SelectedIndex = -1;
this.OptionMonitoringPluginCombo.SelectedItem = null;
this.OptionMonitoringPluginCombo.Size = new System.Drawing.Size(160, 19);
this.OptionMonitoringPluginCombo.Soreted = false;
this.OptionMonitoringPluginCombo.TabIndex = 55;
this.OptionMonitoringPluginCombo.SelectedIndexChanged += new System.EventHandler(this.OptionMonitoringPluginCombo_SelectedIndexChanged);
//
// OptionMemSoftwareLbl
//
this.OptionMemSoftwareLbl.BackColor = System.Drawing.Color.Transparent;
this.OptionMemSoftwareLbl.DoTranslate = true;
this.OptionMemSoftwareLbl.DrawBottomBorder = false;
this.OptionMemSoftwareLbl.DrawLeftBorder = false;
this.OptionMemSoftwareLbl.DrawRightBorder = false;
this.OptionMemSoftwareLbl.DrawTopBorder = false;
this.OptionMemSoftwareLbl.ForeColor = System.Drawing.Color.PapayaWhip;
this.OptionMemSoftwareLbl.HelpText = null;
this.OptionMemSoftwareLbl.KeyText = "Memory :";
this.OptionMemSoftwareLbl.Location = new System.Drawing.Point(100, 173);
this.OptionMemSoftwareLbl.Name = "OptionMemSoftwareLbl";
this.OptionMemSoftwareLbl.LANDARABorderColor = System.Drawing.Color.PapayaWhip;
this.OptionMemSoftwareLbl.LANDARABorderSize = 1;
this.OptionMemSoftwareLbl.LANDARABorderStyle = System.Windows.Forms.BorderStyle.None;
this.OptionMemSoftwareLbl.Size = new System.Drawing.Size(200, 20);
this.OptionMemSoftwareLbl.TabIndex = 54;
this.OptionMemSoftwareLbl.Text = "Monitoring Software :";
this.OptionMemSoftwareLbl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
//
// OptionForm
//
this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(138)))), ((int)(((byte)(17)))), ((int)(((byte)(17)))));
this.BackgroundImage = global::LANDARA.FormResource.OptionBck;
this.ClientSize = new System.Drawing.Size(700, 655);
this.Controls.Add(this.OptionMonitoringLocationCombo);
this.Controls.Add(this.MonitoringPositionLbl);
this.Controls.Add(this.MonitoringListEdit);
this.Controls.Add(this.OptionMonitoringStyleCombo);
this.Controls.Add(this.MonitoringStyleLbl);
this.Controls.Add(this.OptionLanguageCombo);
this.Controls.Add(this.OptionLanguageLabel);
this.Controls.Add(this.landaraLabel1);
this.Controls.Add(this.MoveBtn);
this.Controls.Add(this.MinBtn);
this.Controls.Add(this.CloseBtn);
this.Controls.Add(this.OptionMonitoringPluginCombo);
this.Controls.Add(this.OptionMemSoftwareLbl);
this.Controls.Add(this.button3);
this.Controls.Add(this.button2);
this.Controls.Add(this.button1);
this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
this.Name = "OptionForm";
this.Text = "OptionForm";
this.Load += new System.EventHandler(this.OptionForm_Load);
this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MoveBtn_MouseDown);
this.ResumeLayout(false);
        }

        #endregion
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button3;
        private LANDARA.DesignControls.BNComboBox OptionMonitoringPluginCombo;
        private LANDARA.DesignControls.LANDARALabel OptionMemSoftwareLbl;
        private LANDARA.DesignControls.ImgBtn MoveBtn;
        private LANDARA.DesignControls.ImgBtn MinBtn;
        private LANDARA.DesignControls.ImgBtn CloseBtn;
        private LANDARA.DesignControls.LANDARALabel landaraLabel1;
        private LANDARA.DesignControls.BNComboBox OptionLanguageCombo;
        private LANDARA.DesignControls.LANDARALabel OptionLanguageLabel;
        private LANDARA.DesignControls.LANDARALabel MonitoringStyleLbl;
        private LANDARA.DesignControls.BNComboBox OptionMonitoringStyleCombo;
        private LANDARA.DesignControls.MonitoringEditListView MonitoringListEdit;
        private LANDARA.DesignControls.LANDARALabel MonitoringPositionLbl;
        private BNComboBox OptionMonitoringLocationCombo;

    }
}
