/*
 * A preferences dialog that edits three XML files in the working directory. Custom.xml holds one
 * "Name" row per checked node of the two-level CustomTree. FilesTable.xml and HKEYTable.Xml hold
 * Path, Checked and InputType rows, listed in the shared lbDirectoryAdd box. Selecting a node in
 * treeView1 records its text in treeviewSelectedNode, and the Add, Delete and Ok handlers branch
 * on that text to choose which file to read or write. Most failures are not shown to the user;
 * their messages are appended to FrmMain.errorBuilder.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Ports;
using System.Management;
using System.Windows.Forms;

namespace SystemInfo
{
    /// <summary>
    /// Left tree treeView1 chooses which panel is shown: panel1 holds the checkable category tree,
    /// and panel2 holds the path list shared by file and registry settings.
    /// </summary>
    public class Preferences : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.TreeView CustomTree;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnClearAll;
        private System.Windows.Forms.Button btnSelectAll;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.CheckedListBox lbDirectoryAdd;
        private System.Windows.Forms.TextBox tbPath;
        private System.Windows.Forms.Button btnFileCancle;
        private System.Windows.Forms.Button btnFIleOK;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblPath;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button btnBrowsePath;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;

        public Preferences()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Text of the node last selected in treeView1, or empty before any selection. It is
        /// compared with "File Settings" and "Registry Settings" to pick the target XML file, so no
        /// file is touched until one of those nodes is selected.
        /// </summary>
        private String treeviewSelectedNode = String.Empty;

        #region Dispose method

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components owns imageList1 and toolTip1, which InitializeComponent creates with
            // this.components, so disposing it releases both.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Preferences));
            System.Windows.Forms.TreeNode treeNode120 = new System.Windows.Forms.TreeNode("Preferences");
            System.Windows.Forms.TreeNode treeNode121 = new System.Windows.Forms.TreeNode("File Settings", 72, 72);
            System.Windows.Forms.TreeNode treeNode122 = new System.Windows.Forms.TreeNode("Registry Settings");
            System.Windows.Forms.TreeNode treeNode123 = new System.Windows.Forms.TreeNode("Summary", 14, 14);
            System.Windows.Forms.TreeNode treeNode124 = new System.Windows.Forms.TreeNode("Services", 16, 16);
            System.Windows.Forms.TreeNode treeNode125 = new System.Windows.Forms.TreeNode("Process", 17, 17);
            System.Windows.Forms.TreeNode treeNode126 = new System.Windows.Forms.TreeNode("Computer", 1, 1, new System.Windows.Forms.TreeNode[] {
            treeNode123,
            treeNode124,
            treeNode125});
            System.Windows.Forms.TreeNode treeNode127 = new System.Windows.Forms.TreeNode("BaseBoard", 18, 18);
            System.Windows.Forms.TreeNode treeNode128 = new System.Windows.Forms.TreeNode("BIOS", 19, 19);
            System.Windows.Forms.TreeNode treeNode129 = new System.Windows.Forms.TreeNode("Bus", 20, 20);
            System.Windows.Forms.TreeNode treeNode130 = new System.Windows.Forms.TreeNode("MotherboardDevices", 21, 21);
            System.Windows.Forms.TreeNode treeNode131 = new System.Windows.Forms.TreeNode("SystemSlot", 22, 22);
            System.Windows.Forms.TreeNode treeNode132 = new System.Windows.Forms.TreeNode("Processor", 23, 23);
            System.Windows.Forms.TreeNode treeNode133 = new System.Windows.Forms.TreeNode("MotherBoard", 2, 2, new System.Windows.Forms.TreeNode[] {
            treeNode127,
            treeNode128,
            treeNode129,
            treeNode130,
            treeNode131,
            treeNode132});
            System.Windows.Forms.TreeNode treeNode134 = new System.Windows.Forms.TreeNode("StorageDevices", 24, 24);
            System.Windows.Forms.TreeNode treeNode135 = new System.Windows.Forms.TreeNode("Printer", 25, 25);
            System.Windows.Forms.TreeNode treeNode136 = new System.Windows.Forms.TreeNode("Devices", 3, 3, new System.Windows.Forms.TreeNode[] {
            treeNode134,
            treeNode135});
            System.Windows.Forms.TreeNode treeNode137 = new System.Windows.Forms.TreeNode("USBController", 26, 26);
            System.Windows.Forms.TreeNode treeNode138 = new System.Windows.Forms.TreeNode("IDEController", 27, 27);
            System.Windows.Forms.TreeNode treeNode139 = new System.Windows.Forms.TreeNode("PCMCIAController", 28, 28);
            System.Windows.Forms.TreeNode treeNode140 = new System.Windows.Forms.TreeNode("SCSIController", 29, 29);
            System.Windows.Forms.TreeNode treeNode141 = new System.Windows.Forms.TreeNode("PortConnector", 30, 30);
            System.Windows.Forms.TreeNode treeNode142 = new System.Windows.Forms.TreeNode("SerialPort", 31, 31);
            System.Windows.Forms.TreeNode treeNode143 = new System.Windows.Forms.TreeNode("ParllelPort", 32, 32);
            System.Windows.Forms.TreeNode treeNode144 = new System.Windows.Forms.TreeNode("Controllers", 4, 4, new System.Windows.Forms.TreeNode[] {
            treeNode137,
            treeNode138,
            treeNode139,
            treeNode140,
            treeNode141,
            treeNode142,
            treeNode143});
            System.Windows.Forms.TreeNode treeNode145 = new System.Windows.Forms.TreeNode("CacheMemory", 33, 33);
            System.Windows.Forms.TreeNode treeNode146 = new System.Windows.Forms.TreeNode("PhysicalMemory", 34, 34);
            System.Windows.Forms.TreeNode treeNode147 = new System.Windows.Forms.TreeNode("VirtualMemory", 35, 35);
            System.Windows.Forms.TreeNode treeNode148 = new System.Windows.Forms.TreeNode("LogicalMemory", 36, 36);
            System.Windows.Forms.TreeNode treeNode149 = new System.Windows.Forms.TreeNode("Memory", 5, 5, new System.Windows.Forms.TreeNode[] {
            treeNode145,
            treeNode146,
            treeNode147,
            treeNode148});
            System.Windows.Forms.TreeNode treeNode150 = new System.Windows.Forms.TreeNode("OperatingSystemInfo", 37, 37);
            System.Windows.Forms.TreeNode treeNode151 = new System.Windows.Forms.TreeNode("ComputerSystem", 38, 38);
            System.Windows.Forms.TreeNode treeNode152 = new System.Windows.Forms.TreeNode("BootConfiguration", 39, 39);
            System.Windows.Forms.TreeNode treeNode153 = new System.Windows.Forms.TreeNode("Registry", 40, 40);
            System.Windows.Forms.TreeNode treeNode154 = new System.Windows.Forms.TreeNode("OSRecoveryConfiguration", 41, 41);
            System.Windows.Forms.TreeNode treeNode155 = new System.Windows.Forms.TreeNode("QuickFixEngineering", 42, 42);
            System.Windows.Forms.TreeNode treeNode156 = new System.Windows.Forms.TreeNode("ODBCDataSourceSpecification", 43, 43);
            System.Windows.Forms.TreeNode treeNode157 = new System.Windows.Forms.TreeNode("ODBCTranslatorSpecification", 44, 44);
            System.Windows.Forms.TreeNode treeNode158 = new System.Windows.Forms.TreeNode("OperatingSystem", 6, 6, new System.Windows.Forms.TreeNode[] {
            treeNode150,
            treeNode151,
            treeNode152,
            treeNode153,
            treeNode154,
            treeNode155,
            treeNode156,
            treeNode157});
            System.Windows.Forms.TreeNode treeNode159 = new System.Windows.Forms.TreeNode("Product", 45, 45);
            System.Windows.Forms.TreeNode treeNode160 = new System.Windows.Forms.TreeNode("SystemDriver", 46, 46);
            System.Windows.Forms.TreeNode treeNode161 = new System.Windows.Forms.TreeNode("PnpSignedDriver", 47, 47);
            System.Windows.Forms.TreeNode treeNode162 = new System.Windows.Forms.TreeNode("Software", 7, 7, new System.Windows.Forms.TreeNode[] {
            treeNode159,
            treeNode160,
            treeNode161});
            System.Windows.Forms.TreeNode treeNode163 = new System.Windows.Forms.TreeNode("NetworkAdapter", 48, 48);
            System.Windows.Forms.TreeNode treeNode164 = new System.Windows.Forms.TreeNode("NetworkAdapterConfiguration", 49, 49);
            System.Windows.Forms.TreeNode treeNode165 = new System.Windows.Forms.TreeNode("POTSModem", 50, 50);
            System.Windows.Forms.TreeNode treeNode166 = new System.Windows.Forms.TreeNode("NetworlProtocol", 51, 51);
            System.Windows.Forms.TreeNode treeNode167 = new System.Windows.Forms.TreeNode("NetworkClient", 52, 52);
            System.Windows.Forms.TreeNode treeNode168 = new System.Windows.Forms.TreeNode("NetworkConnection", 53, 53);
            System.Windows.Forms.TreeNode treeNode169 = new System.Windows.Forms.TreeNode("FirewallSettings");
            System.Windows.Forms.TreeNode treeNode170 = new System.Windows.Forms.TreeNode("Network", 8, 8, new System.Windows.Forms.TreeNode[] {
            treeNode163,
            treeNode164,
            treeNode165,
            treeNode166,
            treeNode167,
            treeNode168,
            treeNode169});
            System.Windows.Forms.TreeNode treeNode171 = new System.Windows.Forms.TreeNode("CodecFiles", 54, 54);
            System.Windows.Forms.TreeNode treeNode172 = new System.Windows.Forms.TreeNode("SoundDevices", 55, 55);
            System.Windows.Forms.TreeNode treeNode173 = new System.Windows.Forms.TreeNode("Volume", 56, 56);
            System.Windows.Forms.TreeNode treeNode174 = new System.Windows.Forms.TreeNode("MultiMedia", 9, 9, new System.Windows.Forms.TreeNode[] {
            treeNode171,
            treeNode172,
            treeNode173});
            System.Windows.Forms.TreeNode treeNode175 = new System.Windows.Forms.TreeNode("Video", 57, 57);
            System.Windows.Forms.TreeNode treeNode176 = new System.Windows.Forms.TreeNode("DisplayConfiguration", 58, 58);
            System.Windows.Forms.TreeNode treeNode177 = new System.Windows.Forms.TreeNode("Desktop", 59, 59);
            System.Windows.Forms.TreeNode treeNode178 = new System.Windows.Forms.TreeNode("Monitor", 60, 60);
            System.Windows.Forms.TreeNode treeNode179 = new System.Windows.Forms.TreeNode("Display", 10, 10, new System.Windows.Forms.TreeNode[] {
            treeNode175,
            treeNode176,
            treeNode177,
            treeNode178});
            System.Windows.Forms.TreeNode treeNode180 = new System.Windows.Forms.TreeNode("WebServer");
            System.Windows.Forms.TreeNode treeNode181 = new System.Windows.Forms.TreeNode("VirtualDir");
            System.Windows.Forms.TreeNode treeNode182 = new System.Windows.Forms.TreeNode("ApplicationPoolSetting");
            System.Windows.Forms.TreeNode treeNode183 = new System.Windows.Forms.TreeNode("WebServiceSetting");
            System.Windows.Forms.TreeNode treeNode184 = new System.Windows.Forms.TreeNode("IISInfo", new System.Windows.Forms.TreeNode[] {
            treeNode180,
            treeNode181,
            treeNode182,
            treeNode183});
            System.Windows.Forms.TreeNode treeNode185 = new System.Windows.Forms.TreeNode("UserAccount", 61, 61);
            System.Windows.Forms.TreeNode treeNode186 = new System.Windows.Forms.TreeNode("Group", 62, 62);
            System.Windows.Forms.TreeNode treeNode187 = new System.Windows.Forms.TreeNode("Logon", 63, 63);
            System.Windows.Forms.TreeNode treeNode188 = new System.Windows.Forms.TreeNode("Environment Variable");
            System.Windows.Forms.TreeNode treeNode189 = new System.Windows.Forms.TreeNode("Server", 11, 11, new System.Windows.Forms.TreeNode[] {
            treeNode185,
            treeNode186,
            treeNode187,
            treeNode188});
            System.Windows.Forms.TreeNode treeNode190 = new System.Windows.Forms.TreeNode("Keyboard", 64, 64);
            System.Windows.Forms.TreeNode treeNode191 = new System.Windows.Forms.TreeNode("Mouse", 65, 65);
            System.Windows.Forms.TreeNode treeNode192 = new System.Windows.Forms.TreeNode("Input", 12, 12, new System.Windows.Forms.TreeNode[] {
            treeNode190,
            treeNode191});
            System.Windows.Forms.TreeNode treeNode193 = new System.Windows.Forms.TreeNode("PowerManagement", 66, 66);
            System.Windows.Forms.TreeNode treeNode194 = new System.Windows.Forms.TreeNode("CoolingDevices", 67, 67);
            System.Windows.Forms.TreeNode treeNode195 = new System.Windows.Forms.TreeNode("Regional", 68, 68);
            System.Windows.Forms.TreeNode treeNode196 = new System.Windows.Forms.TreeNode("MISC", 13, 13, new System.Windows.Forms.TreeNode[] {
            treeNode193,
            treeNode194,
            treeNode195});
            System.Windows.Forms.TreeNode treeNode197 = new System.Windows.Forms.TreeNode("Registry Key");
            System.Windows.Forms.TreeNode treeNode198 = new System.Windows.Forms.TreeNode("Files");
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.CustomTree = new System.Windows.Forms.TreeView();
            this.btnOK = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.button2 = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnClearAll = new System.Windows.Forms.Button();
            this.btnSelectAll = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnBrowsePath = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.lblPath = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnFileCancle = new System.Windows.Forms.Button();
            this.btnFIleOK = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.tbPath = new System.Windows.Forms.TextBox();
            this.lbDirectoryAdd = new System.Windows.Forms.CheckedListBox();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "System.ico");
            this.imageList1.Images.SetKeyName(1, "Computer.png");
            this.imageList1.Images.SetKeyName(2, "Motherboard.png");
            this.imageList1.Images.SetKeyName(3, "Devices.ICO");
            this.imageList1.Images.SetKeyName(4, "Controller.ico");
            this.imageList1.Images.SetKeyName(5, "Memory.png");
            this.imageList1.Images.SetKeyName(6, "OperatingSystem.png");
            this.imageList1.Images.SetKeyName(7, "Software.ico");
            this.imageList1.Images.SetKeyName(8, "Network.ICO");
            this.imageList1.Images.SetKeyName(9, "Multimedia.ico");
            this.imageList1.Images.SetKeyName(10, "Display.png");
            this.imageList1.Images.SetKeyName(11, "Server.png");
            this.imageList1.Images.SetKeyName(12, "Input.png");
            this.imageList1.Images.SetKeyName(13, "Misc.png");
            this.imageList1.Images.SetKeyName(14, "Summary.ICO");
            this.imageList1.Images.SetKeyName(15, "Directory.ICO");
            this.imageList1.Images.SetKeyName(16, "Sevices.ICO");
            this.imageList1.Images.SetKeyName(17, "Process2.ICO");
            this.imageList1.Images.SetKeyName(18, "BaseBoard.png");
            this.imageList1.Images.SetKeyName(19, "BIOS.ICO");
            this.imageList1.Images.SetKeyName(20, "Bus.png");
            this.imageList1.Images.SetKeyName(21, "MotherboardDevices.ico");
            this.imageList1.Images.SetKeyName(22, "SystemSlots.ICO");
            this.imageList1.Images.SetKeyName(23, "Processor.ICO");
            this.imageList1.Images.SetKeyName(24, "StorageDevices.png");
            this.imageList1.Images.SetKeyName(25, "Printer.png");
            this.imageList1.Images.SetKeyName(26, "Controllers11.png");
            this.imageList1.Images.SetKeyName(27, "Controllers11.png");
            this.imageList1.Images.SetKeyName(28, "Controllers11.png");
            this.imageList1.Images.SetKeyName(29, "Controllers11.png");
            this.imageList1.Images.SetKeyName(30, "Controllers11.png");
            this.imageList1.Images.SetKeyName(31, "Controllers11.png");
            this.imageList1.Images.SetKeyName(32, "Controllers11.png");
            this.imageList1.Images.SetKeyName(33, "CacheMemory.ico");
            this.imageList1.Images.SetKeyName(34, "PhysicalMemory.ICO");
            this.imageList1.Images.SetKeyName(35, "VirtualMemory.ico");
            this.imageList1.Images.SetKeyName(36, "LogicalMemory.png");
            this.imageList1.Images.SetKeyName(37, "OperatingSystem11.png");
            this.imageList1.Images.SetKeyName(38, "OperatingSystem11.png");
            this.imageList1.Images.SetKeyName(39, "OperatingSystem11.png");
            this.imageList1.Images.SetKeyName(40, "OperatingSystem11.png");
            this.imageList1.Images.SetKeyName(41, "OperatingSystem11.png");
            this.imageList1.Images.SetKeyName(42, "OperatingSystem11.png");
            this.imageList1.Images.SetKeyName(43, "OperatingSystem11.png");
            this.imageList1.Images.SetKeyName(44, "OperatingSystem11.png");
            this.imageList1.Images.SetKeyName(45, "Product.ICO");
            this.imageList1.Images.SetKeyName(46, "SystemDriver.ICO");
            this.imageList1.Images.SetKeyName(47, "PnpSignedDrivers.png");
            this.imageList1.Images.SetKeyName(48, "Network2.ICO");
            this.imageList1.Images.SetKeyName(49, "Network2.ICO");
            this.imageList1.Images.SetKeyName(50, "Network2.ICO");
            this.imageList1.Images.SetKeyName(51, "Network2.ICO");
            this.imageList1.Images.SetKeyName(52, "Network2.ICO");
            this.imageList1.Images.SetKeyName(53, "Network2.ICO");
            this.imageList1.Images.SetKeyName(54, "vcm.ICO");
            this.imageList1.Images.SetKeyName(55, "SoundDevice.ICO");
            this.imageList1.Images.SetKeyName(56, "Volume.ICO");
            this.imageList1.Images.SetKeyName(57, "Video.ico");
            this.imageList1.Images.SetKeyName(58, "DisplayConfiguration.png");
            this.imageList1.Images.SetKeyName(59, "Desktop.ICO");
            this.imageList1.Images.SetKeyName(60, "Monitor.ico");
            this.imageList1.Images.SetKeyName(61, "UserAccount.png");
            this.imageList1.Images.SetKeyName(62, "Group.ICO");
            this.imageList1.Images.SetKeyName(63, "Logon.ico");
            this.imageList1.Images.SetKeyName(64, "Keyboard.png");
            this.imageList1.Images.SetKeyName(65, "Mouse.ICO");
            this.imageList1.Images.SetKeyName(66, "PowerManagement.ICO");
            this.imageList1.Images.SetKeyName(67, "CoolingDevices.ICO");
            this.imageList1.Images.SetKeyName(68, "Regional.png");
            this.imageList1.Images.SetKeyName(69, "Registry Key");
            this.imageList1.Images.SetKeyName(70, "Files");
            this.imageList1.Images.SetKeyName(71, "preferences");
            this.imageList1.Images.SetKeyName(72, "Files");
            this.imageList1.Images.SetKeyName(73, "IISInfo");
            this.imageList1.Images.SetKeyName(74, "WebServer");
            this.imageList1.Images.SetKeyName(75, "VirtualDir");
            this.imageList1.Images.SetKeyName(76, "ApplicationPoolSetting");
            this.imageList1.Images.SetKeyName(77, "WebServiceSetting");
            // 
            // treeView1
            // 
            this.treeView1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.treeView1.ImageIndex = 0;
            this.treeView1.ImageList = this.imageList1;
            this.treeView1.Location = new System.Drawing.Point(12, 12);
            this.treeView1.Name = "treeView1";
            treeNode120.ImageKey = "preferences";
            treeNode120.Name = "Node0";
            treeNode120.SelectedImageKey = "preferences";
            treeNode120.Text = "Preferences";
            treeNode121.ImageIndex = 72;
            treeNode121.Name = "File Settings";
            treeNode121.SelectedImageIndex = 72;
            treeNode121.Text = "File Settings";
            treeNode122.ImageKey = "Registry Key";
            treeNode122.Name = "Registry Settings";
            treeNode122.SelectedImageIndex = 69;
            treeNode122.Text = "Registry Settings";
            this.treeView1.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode120,
            treeNode121,
            treeNode122});
            this.treeView1.SelectedImageIndex = 0;
            this.treeView1.Size = new System.Drawing.Size(274, 386);
            this.treeView1.TabIndex = 5;
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            // 
            // CustomTree
            // 
            this.CustomTree.CheckBoxes = true;
            this.CustomTree.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CustomTree.ImageIndex = 0;
            this.CustomTree.ImageList = this.imageList1;
            this.CustomTree.Location = new System.Drawing.Point(0, 12);
            this.CustomTree.Name = "CustomTree";
            treeNode123.ImageIndex = 14;
            treeNode123.Name = "Summary";
            treeNode123.SelectedImageIndex = 14;
            treeNode123.Text = "Summary";
            treeNode124.ImageIndex = 16;
            treeNode124.Name = "Services";
            treeNode124.SelectedImageIndex = 16;
            treeNode124.Text = "Services";
            treeNode125.ImageIndex = 17;
            treeNode125.Name = "Process";
            treeNode125.SelectedImageIndex = 17;
            treeNode125.Text = "Process";
            treeNode126.ImageIndex = 1;
            treeNode126.Name = "Computer";
            treeNode126.SelectedImageIndex = 1;
            treeNode126.Text = "Computer";
            treeNode126.ToolTipText = "doubleclick to select all child nodes";
            treeNode127.ImageIndex = 18;
            treeNode127.Name = "BaseBoard";
            treeNode127.SelectedImageIndex = 18;
            treeNode127.Text = "BaseBoard";
            treeNode128.ImageIndex = 19;
            treeNode128.Name = "BIOS";
            treeNode128.SelectedImageIndex = 19;
            treeNode128.Text = "BIOS";
            treeNode129.ImageIndex = 20;
            treeNode129.Name = "Bus";
            treeNode129.SelectedImageIndex = 20;
            treeNode129.Text = "Bus";
            treeNode130.ImageIndex = 21;
            treeNode130.Name = "MotherboardDevices";
            treeNode130.SelectedImageIndex = 21;
            treeNode130.Text = "MotherboardDevices";
            treeNode131.ImageIndex = 22;
            treeNode131.Name = "SystemSlot";
            treeNode131.SelectedImageIndex = 22;
            treeNode131.Text = "SystemSlot";
            treeNode132.ImageIndex = 23;
            treeNode132.Name = "Processor";
            treeNode132.SelectedImageIndex = 23;
            treeNode132.Text = "Processor";
            treeNode133.ImageIndex = 2;
            treeNode133.Name = "MotherBoard";
            treeNode133.SelectedImageIndex = 2;
            treeNode133.Text = "MotherBoard";
            treeNode133.ToolTipText = "doubleclick to select all child nodes";
            treeNode134.ImageIndex = 24;
            treeNode134.Name = "StorageDevices";
            treeNode134.SelectedImageIndex = 24;
            treeNode134.Text = "StorageDevices";
            treeNode135.ImageIndex = 25;
            treeNode135.Name = "Printer";
            treeNode135.SelectedImageIndex = 25;
            treeNode135.Text = "Printer";
            treeNode136.ImageIndex = 3;
            treeNode136.Name = "Devices";
            treeNode136.SelectedImageIndex = 3;
            treeNode136.Text = "Devices";
            treeNode136.ToolTipText = "doubleclick to select all child nodes";
            treeNode137.ImageIndex = 26;
            treeNode137.Name = "USBController";
            treeNode137.SelectedImageIndex = 26;
            treeNode137.Text = "USBController";
            treeNode138.ImageIndex = 27;
            treeNode138.Name = "IDEController";
            treeNode138.SelectedImageIndex = 27;
            treeNode138.Text = "IDEController";
            treeNode139.ImageIndex = 28;
            treeNode139.Name = "PCMCIAController";
            treeNode139.SelectedImageIndex = 28;
            treeNode139.Text = "PCMCIAController";
            treeNode140.ImageIndex = 29;
            treeNode140.Name = "SCSIController";
            treeNode140.SelectedImageIndex = 29;
            treeNode140.Text = "SCSIController";
            treeNode141.ImageIndex = 30;
            treeNode141.Name = "PortConnector";
            treeNode141.SelectedImageIndex = 30;
            treeNode141.Text = "PortConnector";
            treeNode142.ImageIndex = 31;
            treeNode142.Name = "SerialPort";
            treeNode142.SelectedImageIndex = 31;
            treeNode142.Text = "SerialPort";
            treeNode143.ImageIndex = 32;
            treeNode143.Name = "ParllelPort";
            treeNode143.SelectedImageIndex = 32;
            treeNode143.Text = "ParllelPort";
            treeNode144.ImageIndex = 4;
            treeNode144.Name = "Controllers";
            treeNode144.SelectedImageIndex = 4;
            treeNode144.Text = "Controllers";
            treeNode144.ToolTipText = "doubleclick to select all child nodes";
            treeNode145.ImageIndex = 33;
            treeNode145.Name = "CacheMemory";
            treeNode145.SelectedImageIndex = 33;
            treeNode145.Text = "CacheMemory";
            treeNode146.ImageIndex = 34;
            treeNode146.Name = "PhysicalMemory";
            treeNode146.SelectedImageIndex = 34;
            treeNode146.Text = "PhysicalMemory";
            treeNode147.ImageIndex = 35;
            treeNode147.Name = "VirtualMemory";
            treeNode147.SelectedImageIndex = 35;
            treeNode147.Text = "VirtualMemory";
            treeNode148.ImageIndex = 36;
            treeNode148.Name = "LogicalMemory";
            treeNode148.SelectedImageIndex = 36;
            treeNode148.Text = "LogicalMemory";
            treeNode149.ImageIndex = 5;
            treeNode149.Name = "Memory";
            treeNode149.SelectedImageIndex = 5;
            treeNode149.Text = "Memory";
            treeNode149.ToolTipText = "doubleclick to select all child nodes";
            treeNode150.ImageIndex = 37;
            treeNode150.Name = "OperatingSystemInfo";
            treeNode150.SelectedImageIndex = 37;
            treeNode150.Text = "OperatingSystemInfo";
            treeNode151.ImageIndex = 38;
            treeNode151.Name = "ComputerSystem";
            treeNode151.SelectedImageIndex = 38;
            treeNode151.Text = "ComputerSystem";
            treeNode152.ImageIndex = 39;
            treeNode152.Name = "BootConfiguration";
            treeNode152.SelectedImageIndex = 39;
            treeNode152.Text = "BootConfiguration";
            treeNode153.ImageIndex = 40;
            treeNode153.Name = "Registry";
            treeNode153.SelectedImageIndex = 40;
            treeNode153.Text = "Registry";
            treeNode154.ImageIndex = 41;
            treeNode154.Name = "OSRecoveryConfiguration";
            treeNode154.SelectedImageIndex = 41;
            treeNode154.Text = "OSRecoveryConfiguration";
            treeNode155.ImageIndex = 42;
            treeNode155.Name = "QuickFixEngineering";
            treeNode155.SelectedImageIndex = 42;
            treeNode155.Text = "QuickFixEngineering";
            treeNode156.ImageIndex = 43;
            treeNode156.Name = "ODBCDataSourceSpecification";
            treeNode156.SelectedImageIndex = 43;
            treeNode156.Text = "ODBCDataSourceSpecification";
            treeNode157.ImageIndex = 44;
            treeNode157.Name = "ODBCTranslatorSpecification";
            treeNode157.SelectedImageIndex = 44;
            treeNode157.Text = "ODBCTranslatorSpecification";
            treeNode158.ImageIndex = 6;
            treeNode158.Name = "OperatingSystem";
            treeNode158.SelectedImageIndex = 6;
            treeNode158.Text = "OperatingSystem";
            treeNode158.ToolTipText = "doubleclick to select all child nodes";
            treeNode159.ImageIndex = 45;
            treeNode159.Name = "Product";
            treeNode159.SelectedImageIndex = 45;
            treeNode159.Text = "Product";
            treeNode160.ImageIndex = 46;
            treeNode160.Name = "SystemDriver";
            treeNode160.SelectedImageIndex = 46;
            treeNode160.Text = "SystemDriver";
            treeNode161.ImageIndex = 47;
            treeNode161.Name = "PnpSignedDriver";
            treeNode161.SelectedImageIndex = 47;
            treeNode161.Text = "PnpSignedDriver";
            treeNode162.ImageIndex = 7;
            treeNode162.Name = "Software";
            treeNode162.SelectedImageIndex = 7;
            treeNode162.Text = "Software";
            treeNode162.ToolTipText = "doubleclick to select all child nodes";
            treeNode163.ImageIndex = 48;
            treeNode163.Name = "NetworkAdapter";
            treeNode163.SelectedImageIndex = 48;
            treeNode163.Text = "NetworkAdapter";
            treeNode164.ImageIndex = 49;
            treeNode164.Name = "NetworkAdapterConfiguration";
            treeNode164.SelectedImageIndex = 49;
            treeNode164.Text = "NetworkAdapterConfiguration";
            treeNode165.ImageIndex = 50;
            treeNode165.Name = "POTSModem";
            treeNode165.SelectedImageIndex = 50;
            treeNode165.Text = "POTSModem";
            treeNode166.ImageIndex = 51;
            treeNode166.Name = "NetworlProtocol";
            treeNode166.SelectedImageIndex = 51;
            treeNode166.Text = "NetworlProtocol";
            treeNode167.ImageIndex = 52;
            treeNode167.Name = "NetworkClient";
            treeNode167.SelectedImageIndex = 52;
            treeNode167.Text = "NetworkClient";
            treeNode168.ImageIndex = 53;
            treeNode168.Name = "NetworkConnection";
            treeNode168.SelectedImageIndex = 53;
            treeNode168.Text = "NetworkConnection";
            treeNode169.Name = "FirewallSettings";
            treeNode169.Text = "FirewallSettings";
            treeNode170.ImageIndex = 8;
            treeNode170.Name = "Network";
            treeNode170.SelectedImageIndex = 8;
            treeNode170.Text = "Network";
            treeNode170.ToolTipText = "doubleclick to select all child nodes";
            treeNode171.ImageIndex = 54;
            treeNode171.Name = "CodecFiles";
            treeNode171.SelectedImageIndex = 54;
            treeNode171.Text = "CodecFiles";
            treeNode172.ImageIndex = 55;
            treeNode172.Name = "SoundDevices";
            treeNode172.SelectedImageIndex = 55;
            treeNode172.Text = "SoundDevices";
            treeNode173.ImageIndex = 56;
            treeNode173.Name = "Volume";
            treeNode173.SelectedImageIndex = 56;
            treeNode173.Text = "Volume";
            treeNode174.ImageIndex = 9;
            treeNode174.Name = "MultiMedia";
            treeNode174.SelectedImageIndex = 9;
            treeNode174.Text = "MultiMedia";
            treeNode174.ToolTipText = "doubleclick to select all child nodes";
            treeNode175.ImageIndex = 57;
            treeNode175.Name = "Video";
            treeNode175.SelectedImageIndex = 57;
            treeNode175.Text = "Video";
            treeNode176.ImageIndex = 58;
            treeNode176.Name = "DisplayConfiguration";
            treeNode176.SelectedImageIndex = 58;
            treeNode176.Text = "DisplayConfiguration";
            treeNode177.ImageIndex = 59;
            treeNode177.Name = "Desktop";
            treeNode177.SelectedImageIndex = 59;
            treeNode177.Text = "Desktop";
            treeNode178.ImageIndex = 60;
            treeNode178.Name = "Monitor";
            treeNode178.SelectedImageIndex = 60;
            treeNode178.Text = "Monitor";
            treeNode179.ForeColor = System.Drawing.Color.Black;
            treeNode179.ImageIndex = 10;
            treeNode179.Name = "Display";
            treeNode179.SelectedImageIndex = 10;
            treeNode179.Text = "Display";
            treeNode179.ToolTipText = "doubleclick to select all child nodes";
            treeNode180.ImageKey = "WebServer";
            treeNode180.Name = "WebServer";
            treeNode180.SelectedImageKey = "WebServer";
            treeNode180.Text = "WebServer";
            treeNode181.ImageKey = "VirtualDir";
            treeNode181.Name = "VirtualDir";
            treeNode181.SelectedImageKey = "VirtualDir";
            treeNode181.Text = "VirtualDir";
            treeNode182.ImageKey = "ApplicationPoolSetting";
            treeNode182.Name = "ApplicationPoolSetting";
            treeNode182.SelectedImageKey = "ApplicationPoolSetting";
            treeNode182.Text = "ApplicationPoolSetting";
            treeNode183.ImageKey = "WebServiceSetting";
            treeNode183.Name = "WebServiceSetting";
            treeNode183.SelectedImageKey = "WebServiceSetting";
            treeNode183.Text = "WebServiceSetting";
            treeNode184.ImageKey = "IISInfo";
            treeNode184.Name = "IISInfo";
            treeNode184.SelectedImageKey = "IISInfo";
            treeNode184.Text = "IISInfo";
            treeNode185.ImageIndex = 61;
            treeNode185.Name = "UserAccount";
            treeNode185.SelectedImageIndex = 61;
            treeNode185.Text = "UserAccount";
            treeNode186.ImageIndex = 62;
            treeNode186.Name = "Group";
            treeNode186.SelectedImageIndex = 62;
            treeNode186.Text = "Group";
            treeNode187.ImageIndex = 63;
            treeNode187.Name = "Logon";
            treeNode187.SelectedImageIndex = 63;
            treeNode187.Text = "Logon";
            treeNode188.Name = "Environment Variable";
            treeNode188.Text = "Environment Variable";
            treeNode189.ImageIndex = 11;
            treeNode189.Name = "Server";
            treeNode189.SelectedImageIndex = 11;
            treeNode189.Text = "Server";
            treeNode189.ToolTipText = "doubleclick to select all child nodes";
            treeNode190.ImageIndex = 64;
            treeNode190.Name = "Keyboard";
            treeNode190.SelectedImageIndex = 64;
            treeNode190.Text = "Keyboard";
            treeNode191.ImageIndex = 65;
            treeNode191.Name = "Mouse";
            treeNode191.SelectedImageIndex = 65;
            treeNode191.Text = "Mouse";
            treeNode192.ImageIndex = 12;
            treeNode192.Name = "Input";
            treeNode192.SelectedImageIndex = 12;
            treeNode192.Text = "Input";
            treeNode192.ToolTipText = "doubleclick to select all child nodes";
            treeNode193.ImageIndex = 66;
            treeNode193.Name = "PowerManagement";
            treeNode193.SelectedImageIndex = 66;
            treeNode193.Text = "PowerManagement";
            treeNode194.ImageIndex = 67;
            treeNode194.Name = "CoolingDevices";
            treeNode194.SelectedImageIndex = 67;
            treeNode194.Text = "CoolingDevices";
            treeNode195.ImageIndex = 68;
            treeNode195.Name = "Regional";
            treeNode195.SelectedImageIndex = 68;
            treeNode195.Text = "Regional";
            treeNode196.ImageIndex = 13;
            treeNode196.Name = "MISC";
            treeNode196.SelectedImageIndex = 13;
            treeNode196.Text = "MISC";
            treeNode196.ToolTipText = "doubleclick to select all child nodes";
            treeNode197.ImageKey = "Registry Key";
            treeNode197.Name = "Registry Key";
            treeNode197.SelectedImageKey = "Registry Key";
            treeNode197.Text = "Registry Key";
            treeNode198.ImageKey = "Files";
            treeNode198.Name = "Files";
            treeNode198.SelectedImageKey = "Files";
            treeNode198.Text = "Files";
            this.CustomTree.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode126,
            treeNode133,
            treeNode136,
            treeNode144,
            treeNode149,
            treeNode158,
            treeNode162,
            treeNode170,
            treeNode174,
            treeNode179,
            treeNode184,
            treeNode189,
            treeNode192,
            treeNode196,
            treeNode197,
            treeNode198});
            this.CustomTree.SelectedImageIndex = 0;
            this.CustomTree.Size = new System.Drawing.Size(430, 367);
            this.CustomTree.TabIndex = 0;
            this.CustomTree.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.CustomTree_AfterCheck);
            this.CustomTree.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.CustomTree_NodeMouseClick);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(344, 405);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(102, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "Apply";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Visible = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.button2);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnClearAll);
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Controls.Add(this.CustomTree);
            this.panel1.Controls.Add(this.btnSelectAll);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(298, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(458, 439);
            this.panel1.TabIndex = 4;
            this.panel1.Visible = false;
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(235, 405);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 6;
            this.button2.Text = "O&k";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(326, 404);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(104, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnClearAll
            // 
            this.btnClearAll.Location = new System.Drawing.Point(218, 378);
            this.btnClearAll.Name = "btnClearAll";
            this.btnClearAll.Size = new System.Drawing.Size(211, 20);
            this.btnClearAll.TabIndex = 4;
            this.btnClearAll.Text = "Clear&All";
            this.btnClearAll.UseVisualStyleBackColor = true;
            this.btnClearAll.Click += new System.EventHandler(this.btnClearAll_Click);
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.Location = new System.Drawing.Point(0, 378);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Size = new System.Drawing.Size(222, 20);
            this.btnSelectAll.TabIndex = 3;
            this.btnSelectAll.Text = "&SelectAll";
            this.btnSelectAll.UseVisualStyleBackColor = true;
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // toolTip1
            // 
            this.toolTip1.BackColor = System.Drawing.SystemColors.HighlightText;
            this.toolTip1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panel2.Controls.Add(this.btnBrowsePath);
            this.panel2.Controls.Add(this.button1);
            this.panel2.Controls.Add(this.lblPath);
            this.panel2.Controls.Add(this.label6);
            this.panel2.Controls.Add(this.label5);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.btnFileCancle);
            this.panel2.Controls.Add(this.btnFIleOK);
            this.panel2.Controls.Add(this.btnDelete);
            this.panel2.Controls.Add(this.btnAdd);
            this.panel2.Controls.Add(this.tbPath);
            this.panel2.Controls.Add(this.lbDirectoryAdd);
            this.panel2.Location = new System.Drawing.Point(292, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(458, 440);
            this.panel2.TabIndex = 6;
            // 
            // btnBrowsePath
            // 
            this.btnBrowsePath.Location = new System.Drawing.Point(371, 320);
            this.btnBrowsePath.Name = "btnBrowsePath";
            this.btnBrowsePath.Size = new System.Drawing.Size(75, 23);
            this.btnBrowsePath.TabIndex = 17;
            this.btnBrowsePath.Text = "Browse";
            this.btnBrowsePath.UseVisualStyleBackColor = true;
            this.btnBrowsePath.Click += new System.EventHandler(this.btnBrowsePath_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(290, 405);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 16;
            this.button1.Text = "Ok";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // lblPath
            // 
            this.lblPath.AutoSize = true;
            this.lblPath.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPath.Location = new System.Drawing.Point(61, 302);
            this.lblPath.Name = "lblPath";
            this.lblPath.Size = new System.Drawing.Size(41, 13);
            this.lblPath.TabIndex = 15;
            this.lblPath.Text = "label1";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(21, 53);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(391, 26);
            this.label6.TabIndex = 14;
            this.label6.Text = "Select option properties to display for Current systems.\r\nthis properties will b" +
                "e displayed for each computer under the current systems node";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(189, 12);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(76, 20);
            this.label5.TabIndex = 13;
            this.label5.Text = "Settings";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(226, 285);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(127, 13);
            this.label4.TabIndex = 12;
            this.label4.Text = "Delete the Selection ";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(277, 362);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(88, 13);
            this.label3.TabIndex = 11;
            this.label3.Text = "Add the PATH";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(21, 326);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(37, 13);
            this.label2.TabIndex = 9;
            this.label2.Text = "Path:";
            // 
            // btnFileCancle
            // 
            this.btnFileCancle.Location = new System.Drawing.Point(371, 405);
            this.btnFileCancle.Name = "btnFileCancle";
            this.btnFileCancle.Size = new System.Drawing.Size(75, 23);
            this.btnFileCancle.TabIndex = 7;
            this.btnFileCancle.Text = "Cancel";
            this.btnFileCancle.UseVisualStyleBackColor = true;
            this.btnFileCancle.Click += new System.EventHandler(this.btnFileCancle_Click);
            // 
            // btnFIleOK
            // 
            this.btnFIleOK.Location = new System.Drawing.Point(371, 404);
            this.btnFIleOK.Name = "btnFIleOK";
            this.btnFIleOK.Size = new System.Drawing.Size(75, 23);
            this.btnFIleOK.TabIndex = 6;
            this.btnFIleOK.Text = "Apply";
            this.btnFIleOK.UseVisualStyleBackColor = true;
            this.btnFIleOK.Visible = false;
            this.btnFIleOK.Click += new System.EventHandler(this.btnFIleOK_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(371, 280);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.TabIndex = 5;
            this.btnDelete.Text = "Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(371, 362);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 4;
            this.btnAdd.Text = "Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // tbPath
            // 
            this.tbPath.Location = new System.Drawing.Point(64, 323);
            this.tbPath.Name = "tbPath";
            this.tbPath.Size = new System.Drawing.Size(301, 20);
            this.tbPath.TabIndex = 3;
            // 
            // lbDirectoryAdd
            // 
            this.lbDirectoryAdd.CheckOnClick = true;
            this.lbDirectoryAdd.FormattingEnabled = true;
            this.lbDirectoryAdd.HorizontalScrollbar = true;
            this.lbDirectoryAdd.Location = new System.Drawing.Point(3, 91);
            this.lbDirectoryAdd.Name = "lbDirectoryAdd";
            this.lbDirectoryAdd.Size = new System.Drawing.Size(452, 169);
            this.lbDirectoryAdd.TabIndex = 1;
            this.lbDirectoryAdd.SelectedIndexChanged += new System.EventHandler(this.lbDirectoryAdd_SelectedIndexChanged);
            // 
            // Preferences
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(756, 439);
            this.Controls.Add(this.treeView1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Preferences";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Preferences";
            this.Load += new System.EventHandler(this.Preferences_Load);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }



        #endregion

        #region Tree Node methods

        /// <summary>
        /// Keeps parent and child check states consistent on a mouse click: a checked node checks
        /// its parent, and an unchecked node unchecks its direct children. Only one level up and
        /// one level down is touched, which covers the two-level CustomTree.
        /// </summary>
        private void CustomTree_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            try
            {
                if (e.Node.Checked)
                {
                    try
                    {
                        // A top-level node has a null Parent, so this access throws for roots; the
                        // inner catch records that message and the method goes on to the unchecked
                        // case.
                        if (!e.Node.Parent.Checked)
                        {
                            e.Node.Parent.Checked = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        FrmMain.errorBuilder.Append(ex.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                FrmMain.errorBuilder.Append(ex.Message);
            }

            try
            {
                if (!e.Node.Checked)
                {
                    try
                    {
                        // Setting Checked in code raises AfterCheck with TreeViewAction.Unknown,
                        // which CustomTree_AfterCheck ignores, so unchecking does not cascade any
                        // further.
                        foreach (TreeNode node in (e.Node.Nodes))
                        {
                            node.Checked = false;
                        }
                    }
                    catch (Exception ex)
                    {
                        FrmMain.errorBuilder.Append(ex.Message);
                    }

                }
            }
            catch (Exception ex)
            {
                FrmMain.errorBuilder.Append(ex.Message);
            }
        }

        #endregion

        #region File Setting methods
        /// <summary>
        /// Fills the list from an XML file by column position: 0 is the path, 1 is the checked
        /// flag, 2 is the input type. Only rows whose third column is exactly "USER" are shown, and
        /// a row is checked only when its second column is the string "True".
        /// </summary>
        public void populatelistbox(CheckedListBox cb, string Filename)
        {
            try
            {
                // The list is cleared before reading, so a missing or unreadable file leaves it
                // empty, and the failure is only recorded in FrmMain.errorBuilder.
                cb.Items.Clear();

                DataSet ds = new DataSet();
                ds.ReadXml(Filename);

                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    if (ds.Tables[0].Rows[i][2].ToString() == "USER")
                    {
                        if (ds.Tables[0].Rows[i][1].ToString() == "True")
                        {
                            cb.Items.Add(ds.Tables[0].Rows[i][0].ToString(), true);
                        }
                        else
                        {
                            cb.Items.Add(ds.Tables[0].Rows[i][0].ToString(), false);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                FrmMain.errorBuilder.Append(ex.Message);
            }
        }
        #endregion

        #region Main methods

        /// <summary>
        /// Scratch list of subdirectory paths filled by RecursiveGetFiles. The btnOKClick overloads
        /// clear it after each checked path, so its count applies to one path at a time.
        /// </summary>
        public List<string> dirList = new List<string>();
        /// <summary>
        /// Restores the saved choices by checking every CustomTree node whose Name matches a "Name"
        /// row of Custom.xml. The search includes child nodes.
        /// </summary>
        private void Preferences_Load(object sender, System.EventArgs e)
        {
            try
            {
                DataSet ds = new DataSet();
                ds.ReadXml("Custom.xml");
                DataTable dtcustmorxml = ds.Tables[0];
                for (int j = 0; j <= dtcustmorxml.Rows.Count - 1; j++)
                {
                    // Find returns an empty array for an unknown name, and indexing [0] then
                    // throws. This per-row catch lets the remaining rows still be applied.
                    try
                    {
                        // These checks are made in code, so AfterCheck sees TreeViewAction.Unknown
                        // and does not auto-check children; only the saved nodes end up checked.
                        CustomTree.Nodes.Find(dtcustmorxml.Rows[j]["Name"].ToString(), true)[0].Checked = true;
                    }
                    catch (Exception ex)
                    {
                        FrmMain.errorBuilder.Append(ex.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                FrmMain.errorBuilder.Append(ex.Message);
            }
        }

        /// <summary>
        /// Besides switching panels, the "File Settings" and "Registry Settings" branches reload
        /// lbDirectoryAdd from their own file. Both share one list box, so switching between them
        /// discards unsaved list changes.
        /// </summary>
        private void treeView1_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            treeviewSelectedNode = e.Node.Text;

            if (e.Node.Text == "Preferences")
            {
                panel1.Visible = true;
                panel2.Visible = false;
            }
            else if (e.Node.Text == "NetUpdate")
            {
                panel2.Visible = false;
                panel1.Visible = false;
            }
            else if (e.Node.Text == "File Settings")
            {
                panel2.Visible = true;
                panel1.Visible = false;
                populatelistbox(lbDirectoryAdd, "FilesTable.xml");
                lblPath.Text = @"EX:  C:\WINDOWS\AppPatch";
            }
            else if (e.Node.Text == "Registry Settings")
            {
                panel2.Visible = true;
                panel1.Visible = false;
                populatelistbox(lbDirectoryAdd, "HKEYTable.Xml");
                lblPath.Text = @"EX:  SOFTWARE\Crystal Decisions";
            }
        }

        /// <summary>
        /// Cascades a user's check down to the direct children of the node. Programmatic checks
        /// (load, SelectAll, the child loop itself) report TreeViewAction.Unknown and are skipped,
        /// so this never recurses.
        /// </summary>
        private void CustomTree_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            if (e.Action == TreeViewAction.ByKeyboard || e.Action == TreeViewAction.ByMouse)
            {
                // Looks the node up by its Text as a Name key. This works because
                // InitializeComponent gives every CustomTree node the same Name and Text.
                if (CustomTree.Nodes.Find(e.Node.Text, true)[0].Checked)
                {
                    try
                    {
                        foreach (TreeNode node in e.Node.Nodes)
                        {
                            node.Checked = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        FrmMain.errorBuilder.Append(ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Writes Custom.xml in tree order: each checked top-level node, then its checked children,
        /// one "Name" row each. With nothing checked the file is left unchanged and a message is
        /// shown. This handler is wired to the hidden Apply button.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Name", typeof(string));
            DataRow drot;

            foreach (TreeNode cdr in this.CustomTree.Nodes)
            {
                if (cdr.Checked)
                {
                    drot = dt.NewRow();
                    drot["Name"] = cdr.Text;
                    dt.Rows.Add(drot);
                }
                try
                {
                    foreach (TreeNode child in cdr.Nodes)
                    {
                        if (child.Checked)
                        {
                            drot = dt.NewRow();
                            drot["Name"] = child.Text;
                            dt.Rows.Add(drot);
                        }
                    }
                }
                catch (Exception ex)
                {
                    FrmMain.errorBuilder.Append(ex.Message);
                }
            }
            if (dt.Rows.Count != 0)
            {
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                ds.WriteXml("Custom.xml");
            }
            else
            {
                MessageBox.Show("Plese select atleast one Node");

            }


        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Checks both levels explicitly, because these programmatic checks do not trigger the
        /// AfterCheck cascade.
        /// </summary>
        private void btnSelectAll_Click(object sender, System.EventArgs e)
        {
            foreach (TreeNode node in this.CustomTree.Nodes)
            {
                node.Checked = true;
                foreach (TreeNode child in node.Nodes)
                {
                    child.Checked = true;
                }
            }
        }

        /// <summary>
        /// Each node and child is unchecked inside its own try, so one failure does not stop the
        /// rest from being cleared.
        /// </summary>
        private void btnClearAll_Click(object sender, System.EventArgs e)
        {
            foreach (TreeNode node in this.CustomTree.Nodes)
            {
                try
                {
                    node.Checked = false;
                    foreach (TreeNode child in node.Nodes)
                    {
                        try
                        {
                            child.Checked = false;
                        }
                        catch (Exception ex)
                        {
                            FrmMain.errorBuilder.Append(ex.Message);
                        }
                    }
                }
                catch (Exception ex)
                {
                    FrmMain.errorBuilder.Append(ex.Message);
                }
            }
        }

        #endregion

        #region Directory setting methods
        /// <summary>
        /// Adds the text box path to the list and appends it to the given XML file as a USER row
        /// checked "True". The text is compared with tbPath rather than t1 when looking for
        /// duplicates and building the path.
        /// </summary>
        public void addButtonclick(CheckedListBox cb, TextBox t1, string filename)
        {
            if (t1.Text.Trim().Length == 0)
            {
                return;
            }
            bool flag = false;
            int i;

            // Three checks catch duplicates stored in different forms. For example, a stored
            // "C:\\WINDOWS\\AppPatch\\" unescapes to "C:\WINDOWS\AppPatch\", which does not equal
            // the input "C:\WINDOWS\AppPatch". The second test does match, because the escaped
            // input plus a doubled separator equals the stored text.
            for (i = 0; i < cb.Items.Count; i++)
            {
                string itemText = cb.Items[i].ToString();
                // In this regular string, "\\\\" is two backslash characters and "\\" is one, so
                // each doubled separator collapses to a single one.
                itemText = itemText.Replace("\\\\", "\\");


                if (itemText == tbPath.Text.Trim())
                {
                    flag = true;
                    MessageBox.Show("Path already Existed", "Path", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    break;
                }
                else
                    if (cb.Items[i].Equals(tbPath.Text.Trim().Replace(@"\", @"\\") + @"\\"))
                    {
                        flag = true;
                        MessageBox.Show("Path already Existed", "Path", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        break;
                    }
                    else if (cb.Items[i].Equals(tbPath.Text.Trim()))
                    {
                        flag = true;
                        MessageBox.Show("Path already Existed", "Path", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        break;
                    }


            }
            ArrayList list = new ArrayList();
            if (flag)
            {
                return;
            }

            try
            {
                string path = String.Empty;
                // File paths are stored with every backslash doubled and a trailing doubled
                // separator. "C:\WINDOWS\AppPatch" becomes "C:\\WINDOWS\\AppPatch\\". An input
                // ending in a backslash, such as "C:\", already ends in one after doubling
                // ("C:\\"), so nothing is appended. Registry paths are stored as typed.
                if (treeviewSelectedNode == "File Settings")
                {
                    path = tbPath.Text.Trim();
                    path = path.Replace(@"\", @"\\");
                    if (!(path.EndsWith(@"\")))
                    {
                        path += @"\\";
                    }
                }
                else
                    if (treeviewSelectedNode == "Registry Settings")
                    {
                        path = tbPath.Text.Trim();
                    }

                try
                {
                    DataSet ds = new DataSet();

                    // Reads into the three-column schema from getDataTable, so existing rows keep
                    // their Path, Checked and InputType columns before the new row is appended and
                    // the whole table is rewritten.
                    DataTable dt = getDataTable();
                    dt.ReadXml(filename);
                    DataRow dr = dt.NewRow();
                    dr[0] = path;
                    dr[1] = "True";
                    dr[2] = "USER";
                    dt.Rows.Add(dr);
                    // The list box is updated before the file is written. If the write throws, the
                    // catch adds the same path to the list a second time.
                    lbDirectoryAdd.Items.Add(path, true);


                    for (int j = 0; j < list.Count; j++)
                    {
                        string path_child = list[j].ToString();
                        path_child = path_child.Replace(@"\", @"\\");
                        path_child += @"\\";
                        DataRow dr_child = dt.NewRow();
                        dr_child[0] = path_child;
                        dr_child[1] = "True";
                        dr_child[2] = "NONUSER";
                        dt.Rows.Add(dr_child);
                    }
                    ds.Tables.Add(dt);
                    dt.WriteXml(filename);
                }
                catch (Exception ex)
                {
                    // If reading or writing the file throws, this path writes a file that contains
                    // only the new row. Any rows already in the file are lost, and the message is
                    // still recorded.
                    DataTable dt = getDataTable();
                    DataRow dr = dt.NewRow();
                    dr[0] = path;
                    dr[1] = "True";
                    dr[2] = "USER";
                    dt.Rows.Add(dr);
                    lbDirectoryAdd.Items.Add(path, true);


                    for (int j = 0; j < list.Count; j++)
                    {
                        string path_child = list[j].ToString();
                        path_child = path_child.Replace(@"\", @"\\");
                        path_child += @"\\";
                        DataRow dr_child = dt.NewRow();
                        dr_child[0] = path_child;
                        dr_child[1] = "True";
                        dr_child[2] = "NONUSER";
                        dt.Rows.Add(dr_child);
                        lbDirectoryAdd.Items.Add(path_child, true);
                    }
                    DataSet ds1 = new DataSet();

                    ds1.Tables.Add(dt);
                    ds1.WriteXml(filename);
                    FrmMain.errorBuilder.Append(ex.Message);
                }
            }
            catch (Exception ex)
            {
                FrmMain.errorBuilder.Append(ex.Message);
            }
        }
        /// <summary>
        /// Variant of the add logic that, under "File Settings", also collects every subdirectory
        /// below the typed path. Each subdirectory is saved as an extra row checked "True" with no
        /// InputType. Without the "USER" type, populatelistbox does not list those rows.
        /// </summary>
        public void addButtonclick_Registry(CheckedListBox cb, TextBox t1, string filename)
        {
            DataTable dt = new DataTable();
            if (t1.Text.Trim().Length == 0)
            {
                return;
            }
            bool flag = false;
            int i;
            for (i = 0; i < cb.Items.Count; i++)
            {
                if (cb.Items[i].Equals(tbPath.Text.Trim()))
                {
                    flag = true;
                    MessageBox.Show("Path already Existed", "Path", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    break;
                }

            }
            ArrayList list = new ArrayList();
            if (flag)
            {
                return;
            }

            try
            {
                string path = String.Empty;
                if (treeviewSelectedNode == "File Settings")
                {
                    path = tbPath.Text.Trim();
                    string path_directory = path;
                    path = path.Replace(@"\", @"\\");
                    path += @"\\";
                    // AllDirectories walks the whole tree. An exception here, such as an access
                    // failure, goes to the outer catch before anything is written.
                    string[] pathArr_directory = System.IO.Directory.GetDirectories(path_directory, "*", SearchOption.AllDirectories);
                    for (int director_i = 0; director_i < pathArr_directory.Length; director_i++)
                    {
                        if (!(list.Contains(pathArr_directory[director_i])))
                        {
                            list.Add(pathArr_directory[director_i]);
                        }
                    }
                }
                else
                    if (treeviewSelectedNode == "Registry Settings")
                    {
                        path = tbPath.Text.Trim();
                    }

                try
                {
                    DataSet ds = new DataSet();
                    ds.ReadXml(filename);
                    DataRow dr;
                    // An empty or schema-less file yields no tables, so a fresh three-column table
                    // is created and attached to the DataSet that is written back.
                    if (ds.Tables.Count > 0)
                    {
                        dt = ds.Tables[0];
                        dr = dt.NewRow();
                    }
                    else
                    {
                        dt = getDataTable();
                        dr = dt.NewRow();
                        ds.Tables.Add(dt);
                    }
                    dr[0] = path;
                    dr[1] = "True";
                    dr[2] = "USER";
                    dt.Rows.Add(dr);


                    for (int j = 0; j < list.Count; j++)
                    {
                        string path_child = list[j].ToString();
                        path_child = path_child.Replace(@"\", @"\\");
                        path_child += @"\\";
                        DataRow dr_child = ds.Tables[0].NewRow();
                        dr_child[0] = path_child;
                        dr_child[1] = "True";
                        ds.Tables[0].Rows.Add(dr_child);
                    }
                    ds.WriteXml(filename);
                    lbDirectoryAdd.Items.Add(path, true);
                }
                catch (Exception ex)
                {
                    // The fallback again writes only the new path and its subdirectories,
                    // replacing the file's previous contents.
                    dt = getDataTable();
                    DataRow dr = dt.NewRow();
                    dr[0] = path;
                    dr[1] = "True";
                    dt.Rows.Add(dr);
                    lbDirectoryAdd.Items.Add(path, true);


                    for (int j = 0; j < list.Count; j++)
                    {
                        string path_child = list[j].ToString();
                        path_child = path_child.Replace(@"\", @"\\");
                        path_child += @"\\";
                        DataRow dr_child = dt.NewRow();
                        dr_child[0] = path_child;
                        dr_child[1] = "True";
                        dt.Rows.Add(dr_child);
                        lbDirectoryAdd.Items.Add(path_child, true);
                    }
                    DataSet ds1 = new DataSet();

                    ds1.Tables.Add(dt);
                    ds1.WriteXml(filename);
                    FrmMain.errorBuilder.Append(ex.Message);
                }
            }
            catch (Exception ex)
            {
                FrmMain.errorBuilder.Append(ex.Message);
            }
        }

        /// <summary>
        /// Rejects a blank path before dispatching on the selected node. The text box is cleared
        /// afterwards even when the add was refused as a duplicate.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (tbPath.Text.Trim() == "")
            {
                MessageBox.Show("Please First Select the Path");
                tbPath.Focus();
                return;
            }
            if (treeviewSelectedNode == "File Settings")
            {
                addButtonclick(lbDirectoryAdd, tbPath, "FilesTable.xml");
            }
            else
                if (treeviewSelectedNode == "Registry Settings")
                {
                    addButtonclick(lbDirectoryAdd, tbPath, "HKEYTable.Xml");
                }
            tbPath.Clear();
        }

        /// <summary>
        /// Saves the list to filename after checking, for each checked path, that it has fewer than
        /// 10000 subdirectories. It returns false and writes nothing as soon as one path reaches
        /// 10000, unchecking it in the list. It returns true only after the file is written.
        /// </summary>
        public bool btnOKClick(string filename, CheckedListBox cd)
        {
            try
            {
                Cursor = System.Windows.Forms.Cursors.WaitCursor;
                DataRow dr;
                DataTable dt = this.getDataTable();
                for (int i = 0; i < cd.Items.Count; i++)
                {

                    dr = dt.NewRow();

                    // Paths are saved in their escaped list form. They are unescaped only for the
                    // directory walk, so "C:\\WINDOWS\\" is walked as "C:\WINDOWS\".
                    dr["Path"] = cd.Items[i].ToString();
                    if (cd.GetItemChecked(i) == false)
                    {
                        dr["Checked"] = "False";
                    }
                    else
                    {
                        string path = cd.Items[i].ToString();
                        path = path.Replace(@"\\", @"\");
                        ManagementScope Mgmt = new ManagementScope(@"\root\cimv2");

                        RecursiveGetFiles(path, Mgmt);
                        // The limit test is count > 9999, so exactly 10000 subdirectories already
                        // fails.
                        if (dirList.Count > 9999)
                        {
                            cd.SetItemChecked(i, false);
                            MessageBox.Show("There are more than 10000 folders for this path" + cd.Items[i].ToString());
                            dr["Checked"] = "False";
                            dirList.Clear();
                            // This return leaves the wait cursor set. button1_Click resets the
                            // cursor when it gets false.
                            return false;
                        }
                        else
                        {
                            dr["Checked"] = "True";
                        }
                        dirList.Clear();
                    }
                    dr["InputType"] = "USER";
                    dt.Rows.Add(dr);
                }
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                ds.WriteXml(filename);
                Cursor = System.Windows.Forms.Cursors.Default;
            }
            catch (Exception ex)
            {
                // A folder that cannot be walked saves nothing, so the form stays open.
                MessageBox.Show(ex.Message);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Same walk and limit as the bool overload, but a path over the limit is only unchecked
        /// and saved as "False", and the loop continues, so the file is always written unless an
        /// exception occurs. It is called by the hidden Apply button.
        /// </summary>
        public void btnOKClick(CheckedListBox cd, string filename)
        {
            try
            {
                Cursor = System.Windows.Forms.Cursors.WaitCursor;
                DataRow dr;
                DataTable dt = this.getDataTable();
                for (int i = 0; i < cd.Items.Count; i++)
                {

                    dr = dt.NewRow();

                    dr["Path"] = cd.Items[i].ToString();
                    if (cd.GetItemChecked(i) == false)
                    {
                        dr["Checked"] = "False";
                    }
                    else
                    {
                        string path = cd.Items[i].ToString();
                        path = path.Replace(@"\\", @"\");
                        ManagementScope Mgmt = new ManagementScope(@"\root\cimv2");

                        RecursiveGetFiles(path, Mgmt);
                        if (dirList.Count > 9999)
                        {
                            cd.SetItemChecked(i, false);
                            MessageBox.Show("There are more than 10000 folders for this path" + cd.Items[i].ToString());
                            dr["Checked"] = "False";
                        }
                        else
                        {
                            dr["Checked"] = "True";
                        }
                        dirList.Clear();
                    }
                    dr["InputType"] = "USER";
                    dt.Rows.Add(dr);
                }
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                ds.WriteXml(filename);
                Cursor = System.Windows.Forms.Cursors.Default;
            }
            catch (Exception ex)
            {
                Cursor = System.Windows.Forms.Cursors.Default;
                MessageBox.Show(ex.Message);
            }

        }
        /// <summary>
        /// Depth-first walk that appends each subdirectory's full name to dirList before descending
        /// into it.
        /// </summary>
        public void RecursiveGetFiles(string path, ManagementScope Mgmt)
        {
            DirectoryInfo di = new DirectoryInfo(path);
            // An exception from the top-level GetDirectories call, such as a missing path, is not
            // caught here and reaches the caller.
            foreach (DirectoryInfo directory in di.GetDirectories())
            {
                try
                {
                    dirList.Add(directory.FullName);
                    RecursiveGetFiles(directory.FullName, Mgmt);
                }
                catch (UnauthorizedAccessException)
                {
                }
            }
        }



        private void btnFIleOK_Click(object sender, EventArgs e)
        {
            if (treeviewSelectedNode == "File Settings")
            {
                btnOKClick(lbDirectoryAdd, "FilesTable.xml");
            }
            else
                if (treeviewSelectedNode == "Registry Settings")
                {
                    btnOKClick(lbDirectoryAdd, "HKEYTable.Xml");
                }
        }

        /// <summary>
        /// Shared schema for FilesTable.xml and HKEYTable.Xml. populatelistbox reads these columns
        /// by position, so their order must stay Path, Checked, InputType.
        /// </summary>
        public DataTable getDataTable()
        {
            DataTable dt = new DataTable("Table1");
            dt.Columns.Add("Path", typeof(string));
            dt.Columns.Add("Checked", typeof(string));
            dt.Columns.Add("InputType", typeof(string));
            return dt;
        }

        private void label1_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Removes the selected entry by rebuilding the file from every other list item, marking
        /// all of them USER. Every item whose text equals the selection is dropped, so duplicates
        /// go together.
        /// </summary>
        public void btnDeleteclick(CheckedListBox cb, string filename)
        {

            DataTable dt = this.getDataTable();
            try
            {
                DataRow dr;
                // With no selection, SelectedItem is null and this throws. The catch records the
                // message, and the list and the file stay unchanged.
                string Item = cb.SelectedItem.ToString();
                for (int i = 0; i < cb.Items.Count; i++)
                {
                    if (cb.Items[i].ToString() != Item)
                    {

                        dr = dt.NewRow();
                        dr["Path"] = lbDirectoryAdd.Items[i].ToString();
                        if (cb.GetItemChecked(i) == true)
                        {
                            dr["Checked"] = "True";
                        }
                        else
                        {
                            dr["Checked"] = "False";
                        }
                        dr["InputType"] = "USER";
                        dt.Rows.Add(dr);
                    }
                }
                // The list is rebuilt from the filtered table, so it matches exactly what is
                // written next.
                cb.Items.Clear();
                foreach (DataRow dr1 in dt.Rows)
                {
                    if (dr1[1].ToString() == "True")
                    {
                        cb.Items.Add(dr1[0], true);
                    }
                    else
                    {
                        cb.Items.Add(dr1[0], false);
                    }
                }
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                ds.WriteXml(filename);
            }
            catch (Exception ex)
            {
                FrmMain.errorBuilder.Append(ex.Message);
            }

        }
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (treeviewSelectedNode == "File Settings")
            {
                btnDeleteclick(lbDirectoryAdd, "FilesTable.xml");
            }
            else
                if (treeviewSelectedNode == "Registry Settings")
                {
                    btnDeleteclick(lbDirectoryAdd, "HKEYTable.Xml");
                }
        }

        /// <summary>
        /// Saves the list and its check states without walking any directories. It is used for
        /// registry paths, which are not folders.
        /// </summary>
        public void btnOKClick_FileRegistry(CheckedListBox cd, string filename)
        {
            DataRow dr;
            DataTable dt = this.getDataTable();
            for (int i = 0; i < cd.Items.Count; i++)
            {

                dr = dt.NewRow();

                dr["Path"] = cd.Items[i].ToString();
                if (cd.GetItemChecked(i) == false)
                {
                    dr["Checked"] = "False";
                }
                else
                {
                    dr["Checked"] = "True";
                }



                dr["InputType"] = "USER";
                dt.Rows.Add(dr);
            }
            DataSet ds = new DataSet();
            ds.Tables.Add(dt);
            ds.WriteXml(filename);
        }

        private void btnFileCancle_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Ok on the settings panel saves and closes. Only the file branch can fail, by returning
        /// false on the folder limit or an exception; the registry save always closes the form.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            bool saved = true;
            if (treeviewSelectedNode == "File Settings")
            {
                saved = btnOKClick("FilesTable.xml", lbDirectoryAdd);
            }
            else
                if (treeviewSelectedNode == "Registry Settings")
                {
                    btnOKClick_FileRegistry(lbDirectoryAdd, "HKEYTable.Xml");

                }
            if (saved)
            {
                Close();
                return;

            }
            // Reached only after a failed file save, to clear the wait cursor that btnOKClick can
            // leave set.
            Cursor = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// Ok on the preferences panel. It builds the same Custom.xml rows as btnOK_Click, but also
        /// closes the form after a successful write. With no checked nodes the form stays open.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Name", typeof(string));
            DataRow drot;

            foreach (TreeNode cdr in this.CustomTree.Nodes)
            {
                if (cdr.Checked)
                {
                    drot = dt.NewRow();
                    drot["Name"] = cdr.Text;
                    dt.Rows.Add(drot);
                }
                try
                {
                    foreach (TreeNode child in cdr.Nodes)
                    {
                        if (child.Checked)
                        {
                            drot = dt.NewRow();
                            drot["Name"] = child.Text;
                            dt.Rows.Add(drot);
                        }
                    }
                }
                catch (Exception ex)
                {
                    FrmMain.errorBuilder.Append(ex.Message);
                }
            }
            if (dt.Rows.Count != 0)
            {
                DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                ds.WriteXml("Custom.xml");
                this.Close();
            }
            else
            {
                MessageBox.Show("Plese select atleast one Node");

            }
        }
        #endregion

        private void btnBrowsePath_Click(object sender, EventArgs e)
        {
            // Only an OK result replaces the text, so cancelling the folder dialog keeps whatever
            // path was typed.
            if (folderBrowserDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                tbPath.Text = folderBrowserDialog1.SelectedPath;
            }
        }

        private void lbDirectoryAdd_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lbDirectoryAdd.SelectedItem != null)
            {
                // Shows the stored path with doubled separators collapsed, so
                // "C:\\WINDOWS\\AppPatch\\" appears as "C:\WINDOWS\AppPatch\". Adding it again is
                // then caught by the unescaped comparison in addButtonclick.
                tbPath.Text = lbDirectoryAdd.SelectedItem.ToString().Replace(@"\\", @"\");
            }
        }
    }
}
