namespace LANDARA {
    partial class View_History {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Code généré par le Concepteur de composants

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent() {
            this.lbResultHistory = new System.Windows.Forms.Label();
            this.lbResultHistoryInfo = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lbResultHistory
            // 
            this.lbResultHistory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.lbResultHistory.AutoSize = true;
            this.lbResultHistory.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.5F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbResultHistory.Location = new System.Drawing.Point(12, 16);
            this.lbResultHistory.Name = "lbResultHistory";
            this.lbResultHistory.Size = new System.Drawing.Size(88, 13);
            this.lbResultHistory.TabIndex = 5;
            this.lbResultHistory.Text = "{Result History}";
            // 
            // lbResultHistoryInfo
            // 
            this.lbResultHistoryInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.lbResultHistoryInfo.AutoSize = true;
            this.lbResultHistoryInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbResultHistoryInfo.Location = new System.Drawing.Point(435, 16);
            this.lbResultHistoryInfo.Name = "lbResultHistoryInfo";
            this.lbResultHistoryInfo.Size = new System.Drawing.Size(55, 11);
            this.lbResultHistoryInfo.TabIndex = 6;
            this.lbResultHistoryInfo.Text = "{(Info : xxx)}";
            // 
            // View_History
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.lbResultHistoryInfo);
            this.Controls.Add(this.lbResultHistory);
            this.Name = "View_History";
            this.Size = new System.Drawing.Size(744, 350);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lbResultHistory;
        private System.Windows.Forms.Label lbResultHistoryInfo;
    }
}
