namespace SystemInfo
{
    partial class FrmMain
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
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Current View");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("Difference View");
            this.toolMain = new System.Windows.Forms.ToolStrip();
            this.btnGetSystem = new System.Windows.Forms.ToolStripButton();
            this.btnAdminLogin = new System.Windows.Forms.ToolStripButton();
            this.btnPreferences = new System.Windows.Forms.ToolStripButton();
            this.toolSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnSetMaster = new System.Windows.Forms.ToolStripButton();
            this.btnCompare = new System.Windows.Forms.ToolStripButton();
            this.toolSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnBack = new System.Windows.Forms.ToolStripButton();
            this.btnForward = new System.Windows.Forms.ToolStripButton();
            this.btnUp = new System.Windows.Forms.ToolStripButton();
            this.splitMain = new System.Windows.Forms.SplitContainer();
            this.treeMain = new System.Windows.Forms.TreeView();
            this.lvChildren = new System.Windows.Forms.ListView();
            this.lvItems = new System.Windows.Forms.ListView();
            this.colItem = new System.Windows.Forms.ColumnHeader();
            this.colValue = new System.Windows.Forms.ColumnHeader();
            this.lvDifferences = new System.Windows.Forms.ListView();
            this.statusMain = new System.Windows.Forms.StatusStrip();
            this.statusMaster = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolMain.SuspendLayout();
            this.splitMain.Panel1.SuspendLayout();
            this.splitMain.Panel2.SuspendLayout();
            this.splitMain.SuspendLayout();
            this.statusMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolMain
            // 
            this.toolMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnGetSystem,
            this.btnAdminLogin,
            this.btnPreferences,
            this.toolSeparator1,
            this.btnSetMaster,
            this.btnCompare,
            this.toolSeparator2,
            this.btnBack,
            this.btnForward,
            this.btnUp});
            this.toolMain.Location = new System.Drawing.Point(0, 0);
            this.toolMain.Name = "toolMain";
            this.toolMain.Size = new System.Drawing.Size(784, 25);
            this.toolMain.TabIndex = 0;
            // 
            // btnGetSystem
            // 
            this.btnGetSystem.Image = global::SystemInfo.Properties.Resources.addsystem;
            this.btnGetSystem.Name = "btnGetSystem";
            this.btnGetSystem.Text = "Get System";
            this.btnGetSystem.Click += new System.EventHandler(this.btnGetSystem_Click);
            // 
            // btnAdminLogin
            // 
            this.btnAdminLogin.Image = global::SystemInfo.Properties.Resources.adminpwd;
            this.btnAdminLogin.Name = "btnAdminLogin";
            this.btnAdminLogin.Text = "Admin Login";
            this.btnAdminLogin.Click += new System.EventHandler(this.btnAdminLogin_Click);
            // 
            // btnPreferences
            // 
            this.btnPreferences.Image = global::SystemInfo.Properties.Resources.preferences;
            this.btnPreferences.Name = "btnPreferences";
            this.btnPreferences.Text = "Preferences";
            this.btnPreferences.Click += new System.EventHandler(this.btnPreferences_Click);
            // 
            // toolSeparator1
            // 
            this.toolSeparator1.Name = "toolSeparator1";
            // 
            // btnSetMaster
            // 
            this.btnSetMaster.Image = global::SystemInfo.Properties.Resources.setmasterconfig;
            this.btnSetMaster.Name = "btnSetMaster";
            this.btnSetMaster.Text = "Set Master";
            this.btnSetMaster.Click += new System.EventHandler(this.btnSetMaster_Click);
            // 
            // btnCompare
            // 
            this.btnCompare.Image = global::SystemInfo.Properties.Resources.diff2;
            this.btnCompare.Name = "btnCompare";
            this.btnCompare.Text = "Compare";
            this.btnCompare.Click += new System.EventHandler(this.btnCompare_Click);
            // 
            // toolSeparator2
            // 
            this.toolSeparator2.Name = "toolSeparator2";
            // 
            // btnBack
            // 
            this.btnBack.Image = global::SystemInfo.Properties.Resources.back;
            this.btnBack.Name = "btnBack";
            this.btnBack.Text = "Back";
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // btnForward
            // 
            this.btnForward.Image = global::SystemInfo.Properties.Resources.forword;
            this.btnForward.Name = "btnForward";
            this.btnForward.Text = "Forward";
            this.btnForward.Click += new System.EventHandler(this.btnForward_Click);
            // 
            // btnUp
            // 
            this.btnUp.Image = global::SystemInfo.Properties.Resources.up;
            this.btnUp.Name = "btnUp";
            this.btnUp.Text = "Up";
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // splitMain
            // 
            this.splitMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitMain.Location = new System.Drawing.Point(0, 25);
            this.splitMain.Name = "splitMain";
            // 
            // splitMain.Panel1
            // 
            this.splitMain.Panel1.Controls.Add(this.treeMain);
            // 
            // splitMain.Panel2
            // 
            this.splitMain.Panel2.Controls.Add(this.lvChildren);
            this.splitMain.Panel2.Controls.Add(this.lvItems);
            this.splitMain.Panel2.Controls.Add(this.lvDifferences);
            this.splitMain.Size = new System.Drawing.Size(784, 515);
            this.splitMain.SplitterDistance = 260;
            this.splitMain.TabIndex = 1;
            // 
            // treeMain
            // 
            this.treeMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeMain.HideSelection = false;
            this.treeMain.Location = new System.Drawing.Point(0, 0);
            this.treeMain.Name = "treeMain";
            treeNode1.Name = "Current View";
            treeNode1.Text = "Current View";
            treeNode2.Name = "Difference View";
            treeNode2.Text = "Difference View";
            this.treeMain.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode2});
            this.treeMain.Size = new System.Drawing.Size(260, 515);
            this.treeMain.TabIndex = 0;
            this.treeMain.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeMain_AfterSelect);
            // 
            // lvChildren
            // 
            this.lvChildren.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvChildren.Location = new System.Drawing.Point(0, 0);
            this.lvChildren.Name = "lvChildren";
            this.lvChildren.Size = new System.Drawing.Size(520, 515);
            this.lvChildren.TabIndex = 0;
            this.lvChildren.UseCompatibleStateImageBehavior = false;
            // 
            // lvItems
            // 
            this.lvItems.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colItem,
            this.colValue});
            this.lvItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvItems.FullRowSelect = true;
            this.lvItems.Location = new System.Drawing.Point(0, 0);
            this.lvItems.Name = "lvItems";
            this.lvItems.Size = new System.Drawing.Size(520, 515);
            this.lvItems.TabIndex = 1;
            this.lvItems.UseCompatibleStateImageBehavior = false;
            this.lvItems.View = System.Windows.Forms.View.Details;
            this.lvItems.Visible = false;
            this.lvItems.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listView_ColumnClick);
            // 
            // colItem
            // 
            this.colItem.Text = "Item";
            this.colItem.Width = 200;
            // 
            // colValue
            // 
            this.colValue.Text = "Value";
            this.colValue.Width = 300;
            // 
            // lvDifferences
            // 
            this.lvDifferences.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvDifferences.FullRowSelect = true;
            this.lvDifferences.Location = new System.Drawing.Point(0, 0);
            this.lvDifferences.Name = "lvDifferences";
            this.lvDifferences.Size = new System.Drawing.Size(520, 515);
            this.lvDifferences.TabIndex = 2;
            this.lvDifferences.UseCompatibleStateImageBehavior = false;
            this.lvDifferences.View = System.Windows.Forms.View.Details;
            this.lvDifferences.Visible = false;
            this.lvDifferences.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listView_ColumnClick);
            // 
            // statusMain
            // 
            this.statusMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusMaster});
            this.statusMain.Location = new System.Drawing.Point(0, 540);
            this.statusMain.Name = "statusMain";
            this.statusMain.Size = new System.Drawing.Size(784, 22);
            this.statusMain.TabIndex = 2;
            // 
            // statusMaster
            // 
            this.statusMaster.Name = "statusMaster";
            this.statusMaster.Text = "Master: none";
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Controls.Add(this.splitMain);
            this.Controls.Add(this.statusMain);
            this.Controls.Add(this.toolMain);
            this.Name = "FrmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SystemInfo";
            this.Load += new System.EventHandler(this.FrmMain_Load);
            this.Shown += new System.EventHandler(this.FrmMain_Shown);
            this.toolMain.ResumeLayout(false);
            this.toolMain.PerformLayout();
            this.splitMain.Panel1.ResumeLayout(false);
            this.splitMain.Panel2.ResumeLayout(false);
            this.splitMain.ResumeLayout(false);
            this.statusMain.ResumeLayout(false);
            this.statusMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ToolStrip toolMain;
        private System.Windows.Forms.ToolStripButton btnGetSystem;
        private System.Windows.Forms.ToolStripButton btnAdminLogin;
        private System.Windows.Forms.ToolStripButton btnPreferences;
        private System.Windows.Forms.ToolStripSeparator toolSeparator1;
        private System.Windows.Forms.ToolStripButton btnSetMaster;
        private System.Windows.Forms.ToolStripButton btnCompare;
        private System.Windows.Forms.ToolStripSeparator toolSeparator2;
        private System.Windows.Forms.ToolStripButton btnBack;
        private System.Windows.Forms.ToolStripButton btnForward;
        private System.Windows.Forms.ToolStripButton btnUp;
        private System.Windows.Forms.SplitContainer splitMain;
        private System.Windows.Forms.TreeView treeMain;
        private System.Windows.Forms.ListView lvChildren;
        private System.Windows.Forms.ListView lvItems;
        private System.Windows.Forms.ColumnHeader colItem;
        private System.Windows.Forms.ColumnHeader colValue;
        private System.Windows.Forms.ListView lvDifferences;
        private System.Windows.Forms.StatusStrip statusMain;
        private System.Windows.Forms.ToolStripStatusLabel statusMaster;
    }
}
