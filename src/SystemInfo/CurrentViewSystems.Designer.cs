namespace SystemInfo
{
    partial class CurrentViewSystems
    {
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CurrentViewSystems));
            this.btnOkCVS = new System.Windows.Forms.Button();
            this.btnCancelCVS = new System.Windows.Forms.Button();
            this.statusCVS = new System.Windows.Forms.StatusStrip();
            this.checkedLstCVS = new System.Windows.Forms.CheckedListBox();
            this.txtDifferenceName = new System.Windows.Forms.TextBox();
            this.lblDiffrence = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnOkCVS
            // 
            this.btnOkCVS.Enabled = false;
            this.btnOkCVS.Location = new System.Drawing.Point(295, 68);
            this.btnOkCVS.Name = "btnOkCVS";
            this.btnOkCVS.Size = new System.Drawing.Size(75, 23);
            this.btnOkCVS.TabIndex = 1;
            this.btnOkCVS.Text = "O&K";
            this.btnOkCVS.UseVisualStyleBackColor = true;
            this.btnOkCVS.Click += new System.EventHandler(this.btnOkCVS_Click);
            // 
            // btnCancelCVS
            // 
            this.btnCancelCVS.Location = new System.Drawing.Point(295, 109);
            this.btnCancelCVS.Name = "btnCancelCVS";
            this.btnCancelCVS.Size = new System.Drawing.Size(75, 23);
            this.btnCancelCVS.TabIndex = 2;
            this.btnCancelCVS.Text = "&Cancel";
            this.btnCancelCVS.UseVisualStyleBackColor = true;
            this.btnCancelCVS.Click += new System.EventHandler(this.btnCancelCVS_Click);
            // 
            // statusCVS
            // 
            this.statusCVS.Location = new System.Drawing.Point(0, 287);
            this.statusCVS.Name = "statusCVS";
            this.statusCVS.Size = new System.Drawing.Size(400, 22);
            this.statusCVS.SizingGrip = false;
            this.statusCVS.TabIndex = 3;
            this.statusCVS.Text = "statusStrip1";
            // 
            // checkedLstCVS
            // 
            this.checkedLstCVS.CheckOnClick = true;
            this.checkedLstCVS.FormattingEnabled = true;
            this.checkedLstCVS.Location = new System.Drawing.Point(12, 68);
            this.checkedLstCVS.Name = "checkedLstCVS";
            this.checkedLstCVS.Size = new System.Drawing.Size(255, 199);
            this.checkedLstCVS.TabIndex = 4;
            this.checkedLstCVS.SelectedIndexChanged += new System.EventHandler(this.checkedLstCVS_SelectedIndexChanged);
            // 
            // txtDifferenceName
            // 
            this.txtDifferenceName.Location = new System.Drawing.Point(12, 36);
            this.txtDifferenceName.Name = "txtDifferenceName";
            this.txtDifferenceName.Size = new System.Drawing.Size(255, 20);
            this.txtDifferenceName.TabIndex = 5;
            // 
            // lblDiffrence
            // 
            this.lblDiffrence.AutoSize = true;
            this.lblDiffrence.Location = new System.Drawing.Point(12, 14);
            this.lblDiffrence.Name = "lblDiffrence";
            this.lblDiffrence.Size = new System.Drawing.Size(138, 13);
            this.lblDiffrence.TabIndex = 6;
            this.lblDiffrence.Text = "Enter Name for Comparision";
            // 
            // CurrentViewSystems
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(400, 309);
            this.Controls.Add(this.lblDiffrence);
            this.Controls.Add(this.txtDifferenceName);
            this.Controls.Add(this.checkedLstCVS);
            this.Controls.Add(this.statusCVS);
            this.Controls.Add(this.btnCancelCVS);
            this.Controls.Add(this.btnOkCVS);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CurrentViewSystems";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "current View Systems";
            this.Load += new System.EventHandler(this.currentViewSystems_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button btnOkCVS;
        private System.Windows.Forms.Button btnCancelCVS;
        private System.Windows.Forms.StatusStrip statusCVS;
        private System.Windows.Forms.CheckedListBox checkedLstCVS;
        private System.Windows.Forms.TextBox txtDifferenceName;
        private System.Windows.Forms.Label lblDiffrence;
        public string[] selectedSystemNameCVS;
        public string differenceName;

    }
}
