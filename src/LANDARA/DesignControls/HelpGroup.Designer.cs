using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace LANDARA.DesignControls {
	partial class HelpGroup {
		private System.ComponentModel.IContainer components;
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.Btn = new LANDARA.DesignControls.AALabel();
			this.HelpLbl = new LANDARA.DesignControls.AALabel();
			this.SuspendLayout();
			// 
			// Btn
			// 
			this.Btn.BackColor = System.Drawing.Color.Black;
			this.Btn.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Btn.ForeColor = System.Drawing.Color.PapayaWhip;
			this.Btn.Location = new System.Drawing.Point(13, 0);
			this.Btn.Name = "Btn";
			this.Btn.Size = new System.Drawing.Size(275, 17);
			this.Btn.TabIndex = 4;
			this.Btn.Text = "Help";
			this.Btn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.Btn.Click += new System.EventHandler(this.Btn_Click);
			// 
			// HelpLbl
			// 
			this.HelpLbl.BackColor = System.Drawing.Color.Transparent;
			this.HelpLbl.ForeColor = System.Drawing.Color.Black;
			this.HelpLbl.Location = new System.Drawing.Point(8, 22);
			this.HelpLbl.Name = "HelpLbl";
			this.HelpLbl.Size = new System.Drawing.Size(493, 32);
			this.HelpLbl.TabIndex = 5;
			this.HelpLbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// HelpGroup
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = global::LANDARA.InfoGroupResource.HelpBck;
			this.Controls.Add(this.HelpLbl);
			this.Controls.Add(this.Btn);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "HelpGroup";
			this.Size = new System.Drawing.Size(510, 60);
			this.ResumeLayout(false);
		}

		#endregion

		private AALabel Btn;
		private AALabel HelpLbl;
	}
}
