using System;
using System.Data;
using System.Management;
using System.Windows.Forms;
using System.Threading;

namespace SystemInfo
{
    public partial class ProgressBar
    {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.ProgressBar progressBar1;

        private Label lblprogress;

        private ManagementScope mgmtScope;
        private ManagementScope netScope;
        private ManagementScope iisscope;

        private DataTableFilelds.TABLE t = new DataTableFilelds.TABLE();

        private System.Data.DataTable masterTable = null;

        public DataTable[] arrayOfTable = new DataTable[16];

        public string saveSystemName = string.Empty;

        private Thread main;///added for multi threading
        private Thread computerThread;
        private Thread MotherBoardThread;
        private Thread DevicesThread;
        private Thread ControllersThread;
        private Thread MemoryThread;
        private Thread OperatingSystemThread;
        private Thread SoftwareThread;
        private Thread NetworkThread;
        private Thread MultiMediaThread;
        private Thread DisplayThread;
        private Thread IISInfoThread;
        private Thread ServerThread;
        private Thread InputThread;
        private Thread MISCThread;

        private System.Data.DataTable preferencesTable;///added for multithreading preferences reading

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.lblprogress = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            this.progressBar1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.progressBar1.Location = new System.Drawing.Point(11, 39);
            this.progressBar1.MarqueeAnimationSpeed = 1;
            this.progressBar1.Maximum = 16;
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(395, 22);
            this.progressBar1.TabIndex = 0;
            // 
            // lblprogress
            // 
            this.lblprogress.AutoSize = true;
            this.lblprogress.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblprogress.Location = new System.Drawing.Point(14, 13);
            this.lblprogress.Name = "lblprogress";
            this.lblprogress.Size = new System.Drawing.Size(175, 13);
            this.lblprogress.TabIndex = 1;
            this.lblprogress.Text = "Getting Information...............";
            // 
            // ProgressBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(418, 73);
            this.Controls.Add(this.lblprogress);
            this.Controls.Add(this.progressBar1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProgressBar";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ProgressBar";
            this.Load += new System.EventHandler(this.ProgressBar_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
