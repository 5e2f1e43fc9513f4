namespace SystemInfo
{
    partial class NewSystem
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewSystem));
            this.localMechineRadioButton = new System.Windows.Forms.RadioButton();
            this.remoteMechineRadioButton = new System.Windows.Forms.RadioButton();
            this.remoteSystemText = new System.Windows.Forms.TextBox();
            this.BrowseDomain = new System.Windows.Forms.Button();
            this.OK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.workerComputer = new System.ComponentModel.BackgroundWorker();
            this.workerControllers = new System.ComponentModel.BackgroundWorker();
            this.workerMemory = new System.ComponentModel.BackgroundWorker();
            this.workerOperatingSystem = new System.ComponentModel.BackgroundWorker();
            this.workerSoftware = new System.ComponentModel.BackgroundWorker();
            this.workerNetwork = new System.ComponentModel.BackgroundWorker();
            this.workerDisplay = new System.ComponentModel.BackgroundWorker();
            this.workerMultimedia = new System.ComponentModel.BackgroundWorker();
            this.workerMotherboard = new System.ComponentModel.BackgroundWorker();
            this.workerDevices = new System.ComponentModel.BackgroundWorker();
            this.workerServer = new System.ComponentModel.BackgroundWorker();
            this.newSystemPannel = new System.Windows.Forms.Panel();
            this.lblProgress = new System.Windows.Forms.Label();
            this.newSystemStatus = new System.Windows.Forms.StatusStrip();
            this.statusProgress = new System.Windows.Forms.ToolStripProgressBar();
            this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.workerRegistry = new System.ComponentModel.BackgroundWorker();
            this.workerFiles = new System.ComponentModel.BackgroundWorker();
            this.timerNewSystem = new System.Windows.Forms.Timer(this.components);
            this.lblComputer = new System.Windows.Forms.Label();
            this.pgComputer = new System.Windows.Forms.ProgressBar();
            this.pgFiles = new System.Windows.Forms.ProgressBar();
            this.lblFiles = new System.Windows.Forms.Label();
            this.pgRegistry = new System.Windows.Forms.ProgressBar();
            this.lblRegistry = new System.Windows.Forms.Label();
            this.pgDevices = new System.Windows.Forms.ProgressBar();
            this.lblDevices = new System.Windows.Forms.Label();
            this.pgMotherboard = new System.Windows.Forms.ProgressBar();
            this.lblMotherBoard = new System.Windows.Forms.Label();
            this.pgServer = new System.Windows.Forms.ProgressBar();
            this.lblServer = new System.Windows.Forms.Label();
            this.pgDisplay = new System.Windows.Forms.ProgressBar();
            this.lblDisplay = new System.Windows.Forms.Label();
            this.pgMemory = new System.Windows.Forms.ProgressBar();
            this.lblMemory = new System.Windows.Forms.Label();
            this.pgControllers = new System.Windows.Forms.ProgressBar();
            this.lblController = new System.Windows.Forms.Label();
            this.pgSoftware = new System.Windows.Forms.ProgressBar();
            this.lblSoftware = new System.Windows.Forms.Label();
            this.pgOperatingSystem = new System.Windows.Forms.ProgressBar();
            this.lblOS = new System.Windows.Forms.Label();
            this.pgNetwork = new System.Windows.Forms.ProgressBar();
            this.lblNetwork = new System.Windows.Forms.Label();
            this.workerIIS = new System.ComponentModel.BackgroundWorker();
            this.Progresslbl = new System.Windows.Forms.Label();
            this.newSystemPannel.SuspendLayout();
            this.newSystemStatus.SuspendLayout();
            this.SuspendLayout();
            // 
            // localMechineRadioButton
            // 
            this.localMechineRadioButton.AutoSize = true;
            this.localMechineRadioButton.Location = new System.Drawing.Point(5, 13);
            this.localMechineRadioButton.Name = "localMechineRadioButton";
            this.localMechineRadioButton.Size = new System.Drawing.Size(51, 17);
            this.localMechineRadioButton.TabIndex = 0;
            this.localMechineRadioButton.TabStop = true;
            this.localMechineRadioButton.Text = "Local";
            this.localMechineRadioButton.UseVisualStyleBackColor = true;
            this.localMechineRadioButton.CheckedChanged += new System.EventHandler(this.localMechineRadioButton_CheckedChanged);
            // 
            // remoteMechineRadioButton
            // 
            this.remoteMechineRadioButton.AutoSize = true;
            this.remoteMechineRadioButton.Location = new System.Drawing.Point(5, 66);
            this.remoteMechineRadioButton.Name = "remoteMechineRadioButton";
            this.remoteMechineRadioButton.Size = new System.Drawing.Size(182, 17);
            this.remoteMechineRadioButton.TabIndex = 1;
            this.remoteMechineRadioButton.TabStop = true;
            this.remoteMechineRadioButton.Text = "Remote Machine on the Network";
            this.remoteMechineRadioButton.UseVisualStyleBackColor = true;
            this.remoteMechineRadioButton.CheckedChanged += new System.EventHandler(this.remoteMechineRadioButton_CheckedChanged);
            // 
            // remoteSystemText
            // 
            this.remoteSystemText.Enabled = false;
            this.remoteSystemText.Location = new System.Drawing.Point(193, 65);
            this.remoteSystemText.Name = "remoteSystemText";
            this.remoteSystemText.Size = new System.Drawing.Size(270, 20);
            this.remoteSystemText.TabIndex = 2;
            // 
            // BrowseDomain
            // 
            this.BrowseDomain.Enabled = false;
            this.BrowseDomain.Location = new System.Drawing.Point(469, 63);
            this.BrowseDomain.Name = "BrowseDomain";
            this.BrowseDomain.Size = new System.Drawing.Size(75, 23);
            this.BrowseDomain.TabIndex = 3;
            this.BrowseDomain.Text = "&Browse";
            this.BrowseDomain.UseVisualStyleBackColor = true;
            this.BrowseDomain.Click += new System.EventHandler(this.BrowseDomain_Click);
            // 
            // OK
            // 
            this.OK.Location = new System.Drawing.Point(338, 104);
            this.OK.Name = "OK";
            this.OK.Size = new System.Drawing.Size(125, 25);
            this.OK.TabIndex = 4;
            this.OK.Text = "&Start";
            this.OK.UseVisualStyleBackColor = true;
            this.OK.Click += new System.EventHandler(this.OK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(469, 103);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // workerComputer
            // 
            this.workerComputer.WorkerReportsProgress = true;
            this.workerComputer.WorkerSupportsCancellation = true;
            this.workerComputer.DoWork += new System.ComponentModel.DoWorkEventHandler(this.workerComputer_DoWork);
            this.workerComputer.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.workerComputer_ProgressChanged);
            this.workerComputer.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.workerComputer_RunWorkerCompleted);
            // 
            // workerControllers
            // 
            this.workerControllers.WorkerSupportsCancellation = true;
            this.workerControllers.DoWork += new System.ComponentModel.DoWorkEventHandler(this.workerControllers_DoWork);
            this.workerControllers.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.workerControllers_RunWorkerCompleted);
            // 
            // workerMemory
            // 
            this.workerMemory.WorkerSupportsCancellation = true;
            this.workerMemory.DoWork += new System.ComponentModel.DoWorkEventHandler(this.workerMemory_DoWork);
            this.workerMemory.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.workerMemory_RunWorkerCompleted);
            // 
            // workerOperatingSystem
            // 
            this.workerOperatingSystem.WorkerSupportsCancellation = true;
            this.workerOperatingSystem.DoWork += new System.ComponentModel.DoWorkEventHandler(this.workerOperatingSystem_DoWork);
            this.workerOperatingSystem.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.workerOperatingSystem_RunWorkerCompleted);
            // 
            // workerSoftware
            // 
            this.workerSoftware.WorkerSupportsCancellation = true;
            this.workerSoftware.DoWork += new System.ComponentModel.DoWorkEventHandler(this.workerSoftware_DoWork);
            this.workerSoftware.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.workerSoftware_DoWork_RunWorkerCompleted);
            // 
            // workerNetwork
            // 
            this.workerNetwork.WorkerSupportsCancellation = true;
            this.workerNetwork.DoWork += new System.ComponentModel.DoWorkEventHandler(this.workerNetwork_DoWork);
            this.workerNetwork.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.workerNetwork_RunWorkerCompleted);
            // 
            // workerDisplay
            // 
            this.workerDisplay.WorkerSupportsCancellation = true;
            this.workerDisplay.DoWork += new System.ComponentModel.DoWorkEventHandler(this.workerDisplay_DoWork);
            this.workerDisplay.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.workerDisplay_RunWorkerCompleted);
            // 
            // workerMultimedia
            // 
            this.workerMultimedia.WorkerSupportsCancellation = true;
            this.workerMultimedia.DoWork += new System.ComponentModel.DoWorkEventHandler(this.workerMultimedia_DoWork);
            this.workerMultimedia.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.workerMultimedia_RunWorkerCompleted);
            // 
            // workerMotherboard
            // 
            this.workerMotherboard.WorkerSupportsCancellation = true;
            this.workerMotherboard.DoWork += new System.ComponentModel.DoWorkEventHandler(this.workerMotherboard_DoWork);
            this.workerMotherboard.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.workerMotherboard_RunWorkerCompleted);
            // 
            // workerDevices
            // 
            this.workerDevices.WorkerSupportsCancellation = true;
            this.workerDevices.DoWork += new System.ComponentModel.DoWorkEventHandler(this.workerDevices_DoWork);
            this.workerDevices.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.workerDevices_RunWorkerCompleted);
            // 
            // workerServer
            // 
            this.workerServer.WorkerSupportsCancellation = true;
            this.workerServer.DoWork += new System.ComponentModel.DoWorkEventHandler(this.workerServer_DoWork);
            this.workerServer.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.workerServer_RunWorkerCompleted);
            // 
            // newSystemPannel
            // 
            this.newSystemPannel.BackColor = System.Drawing.SystemColors.Control;
            this.newSystemPannel.Controls.Add(this.lblProgress);
            this.newSystemPannel.Controls.Add(this.btnCancel);
            this.newSystemPannel.Controls.Add(this.localMechineRadioButton);
            this.newSystemPannel.Controls.Add(this.remoteMechineRadioButton);
            this.newSystemPannel.Controls.Add(this.remoteSystemText);
            this.newSystemPannel.Controls.Add(this.OK);
            this.newSystemPannel.Controls.Add(this.BrowseDomain);
            this.newSystemPannel.Location = new System.Drawing.Point(5, 6);
            this.newSystemPannel.Name = "newSystemPannel";
            this.newSystemPannel.Size = new System.Drawing.Size(556, 152);
            this.newSystemPannel.TabIndex = 16;
            // 
            // lblProgress
            // 
            this.lblProgress.Image = global::SystemInfo.Properties.Resources.IndicatorBig;
            this.lblProgress.Location = new System.Drawing.Point(190, 9);
            this.lblProgress.Name = "lblProgress";
            this.lblProgress.Size = new System.Drawing.Size(70, 53);
            this.lblProgress.TabIndex = 17;
            this.lblProgress.Text = " ";
            this.lblProgress.Visible = false;
            // 
            // newSystemStatus
            // 
            this.newSystemStatus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusProgress,
            this.statusLabel});
            this.newSystemStatus.Location = new System.Drawing.Point(0, 296);
            this.newSystemStatus.Name = "newSystemStatus";
            this.newSystemStatus.Size = new System.Drawing.Size(564, 22);
            this.newSystemStatus.SizingGrip = false;
            this.newSystemStatus.TabIndex = 17;
            this.newSystemStatus.Text = "statusStrip1";
            // 
            // statusProgress
            // 
            this.statusProgress.Maximum = 16;
            this.statusProgress.Minimum = 1;
            this.statusProgress.Name = "statusProgress";
            this.statusProgress.Size = new System.Drawing.Size(150, 16);
            this.statusProgress.Value = 1;
            this.statusProgress.Visible = false;
            // 
            // statusLabel
            // 
            this.statusLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(129, 17);
            this.statusLabel.Text = "Getting Information...";
            this.statusLabel.Visible = false;
            // 
            // workerRegistry
            // 
            this.workerRegistry.WorkerSupportsCancellation = true;
            this.workerRegistry.DoWork += new System.ComponentModel.DoWorkEventHandler(this.workerRegistry_DoWork);
            this.workerRegistry.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.workerRegistry_ProgressChanged);
            this.workerRegistry.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.workerRegistry_RunWorkerCompleted);
            // 
            // workerFiles
            // 
            this.workerFiles.WorkerSupportsCancellation = true;
            this.workerFiles.DoWork += new System.ComponentModel.DoWorkEventHandler(this.workerFiles_DoWork);
            this.workerFiles.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.workerFiles_RunWorkerCompleted);
            // 
            // lblComputer
            // 
            this.lblComputer.AutoSize = true;
            this.lblComputer.Location = new System.Drawing.Point(7, 161);
            this.lblComputer.Name = "lblComputer";
            this.lblComputer.Size = new System.Drawing.Size(52, 13);
            this.lblComputer.TabIndex = 18;
            this.lblComputer.Text = "Computer";
            this.lblComputer.Visible = false;
            // 
            // pgComputer
            // 
            this.pgComputer.Location = new System.Drawing.Point(79, 161);
            this.pgComputer.Name = "pgComputer";
            this.pgComputer.Size = new System.Drawing.Size(137, 13);
            this.pgComputer.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.pgComputer.TabIndex = 19;
            this.pgComputer.Visible = false;
            // 
            // pgFiles
            // 
            this.pgFiles.Location = new System.Drawing.Point(79, 180);
            this.pgFiles.Name = "pgFiles";
            this.pgFiles.Size = new System.Drawing.Size(137, 13);
            this.pgFiles.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.pgFiles.TabIndex = 21;
            this.pgFiles.Visible = false;
            // 
            // lblFiles
            // 
            this.lblFiles.AutoSize = true;
            this.lblFiles.Location = new System.Drawing.Point(7, 180);
            this.lblFiles.Name = "lblFiles";
            this.lblFiles.Size = new System.Drawing.Size(28, 13);
            this.lblFiles.TabIndex = 20;
            this.lblFiles.Text = "Files";
            this.lblFiles.Visible = false;
            // 
            // pgRegistry
            // 
            this.pgRegistry.Location = new System.Drawing.Point(79, 199);
            this.pgRegistry.Name = "pgRegistry";
            this.pgRegistry.Size = new System.Drawing.Size(137, 13);
            this.pgRegistry.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.pgRegistry.TabIndex = 23;
            this.pgRegistry.Visible = false;
            // 
            // lblRegistry
            // 
            this.lblRegistry.AutoSize = true;
            this.lblRegistry.Location = new System.Drawing.Point(7, 199);
            this.lblRegistry.Name = "lblRegistry";
            this.lblRegistry.Size = new System.Drawing.Size(45, 13);
            this.lblRegistry.TabIndex = 22;
            this.lblRegistry.Text = "Registry";
            this.lblRegistry.Visible = false;
            // 
            // pgDevices
            // 
            this.pgDevices.Location = new System.Drawing.Point(79, 218);
            this.pgDevices.Name = "pgDevices";
            this.pgDevices.Size = new System.Drawing.Size(137, 13);
            this.pgDevices.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.pgDevices.TabIndex = 25;
            this.pgDevices.Visible = false;
            // 
            // lblDevices
            // 
            this.lblDevices.AutoSize = true;
            this.lblDevices.Location = new System.Drawing.Point(7, 218);
            this.lblDevices.Name = "lblDevices";
            this.lblDevices.Size = new System.Drawing.Size(46, 13);
            this.lblDevices.TabIndex = 24;
            this.lblDevices.Text = "Devices";
            this.lblDevices.Visible = false;
            // 
            // pgMotherboard
            // 
            this.pgMotherboard.Location = new System.Drawing.Point(79, 237);
            this.pgMotherboard.Name = "pgMotherboard";
            this.pgMotherboard.Size = new System.Drawing.Size(137, 13);
            this.pgMotherboard.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.pgMotherboard.TabIndex = 27;
            this.pgMotherboard.Visible = false;
            // 
            // lblMotherBoard
            // 
            this.lblMotherBoard.AutoSize = true;
            this.lblMotherBoard.Location = new System.Drawing.Point(7, 237);
            this.lblMotherBoard.Name = "lblMotherBoard";
            this.lblMotherBoard.Size = new System.Drawing.Size(67, 13);
            this.lblMotherBoard.TabIndex = 26;
            this.lblMotherBoard.Text = "Motherboard";
            this.lblMotherBoard.Visible = false;
            // 
            // pgServer
            // 
            this.pgServer.Location = new System.Drawing.Point(331, 161);
            this.pgServer.Name = "pgServer";
            this.pgServer.Size = new System.Drawing.Size(137, 13);
            this.pgServer.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.pgServer.TabIndex = 29;
            this.pgServer.Visible = false;
            // 
            // lblServer
            // 
            this.lblServer.AutoSize = true;
            this.lblServer.Location = new System.Drawing.Point(231, 161);
            this.lblServer.Name = "lblServer";
            this.lblServer.Size = new System.Drawing.Size(38, 13);
            this.lblServer.TabIndex = 28;
            this.lblServer.Text = "Server";
            this.lblServer.Visible = false;
            // 
            // pgDisplay
            // 
            this.pgDisplay.Location = new System.Drawing.Point(331, 180);
            this.pgDisplay.Name = "pgDisplay";
            this.pgDisplay.Size = new System.Drawing.Size(137, 13);
            this.pgDisplay.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.pgDisplay.TabIndex = 31;
            this.pgDisplay.Visible = false;
            // 
            // lblDisplay
            // 
            this.lblDisplay.AutoSize = true;
            this.lblDisplay.Location = new System.Drawing.Point(231, 180);
            this.lblDisplay.Name = "lblDisplay";
            this.lblDisplay.Size = new System.Drawing.Size(41, 13);
            this.lblDisplay.TabIndex = 30;
            this.lblDisplay.Text = "Display";
            this.lblDisplay.Visible = false;
            // 
            // pgMemory
            // 
            this.pgMemory.Location = new System.Drawing.Point(331, 199);
            this.pgMemory.Name = "pgMemory";
            this.pgMemory.Size = new System.Drawing.Size(137, 13);
            this.pgMemory.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.pgMemory.TabIndex = 33;
            this.pgMemory.Visible = false;
            // 
            // lblMemory
            // 
            this.lblMemory.AutoSize = true;
            this.lblMemory.Location = new System.Drawing.Point(231, 199);
            this.lblMemory.Name = "lblMemory";
            this.lblMemory.Size = new System.Drawing.Size(44, 13);
            this.lblMemory.TabIndex = 32;
            this.lblMemory.Text = "Memory";
            this.lblMemory.Visible = false;
            // 
            // pgControllers
            // 
            this.pgControllers.Location = new System.Drawing.Point(331, 218);
            this.pgControllers.Name = "pgControllers";
            this.pgControllers.Size = new System.Drawing.Size(137, 13);
            this.pgControllers.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.pgControllers.TabIndex = 35;
            this.pgControllers.Visible = false;
            // 
            // lblController
            // 
            this.lblController.AutoSize = true;
            this.lblController.Location = new System.Drawing.Point(231, 218);
            this.lblController.Name = "lblController";
            this.lblController.Size = new System.Drawing.Size(56, 13);
            this.lblController.TabIndex = 34;
            this.lblController.Text = "Controllers";
            this.lblController.Visible = false;
            // 
            // pgSoftware
            // 
            this.pgSoftware.Location = new System.Drawing.Point(331, 237);
            this.pgSoftware.Name = "pgSoftware";
            this.pgSoftware.Size = new System.Drawing.Size(137, 13);
            this.pgSoftware.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.pgSoftware.TabIndex = 37;
            this.pgSoftware.Visible = false;
            // 
            // lblSoftware
            // 
            this.lblSoftware.AutoSize = true;
            this.lblSoftware.Location = new System.Drawing.Point(231, 237);
            this.lblSoftware.Name = "lblSoftware";
            this.lblSoftware.Size = new System.Drawing.Size(49, 13);
            this.lblSoftware.TabIndex = 36;
            this.lblSoftware.Text = "Software";
            this.lblSoftware.Visible = false;
            // 
            // pgOperatingSystem
            // 
            this.pgOperatingSystem.Location = new System.Drawing.Point(331, 256);
            this.pgOperatingSystem.Name = "pgOperatingSystem";
            this.pgOperatingSystem.Size = new System.Drawing.Size(137, 13);
            this.pgOperatingSystem.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.pgOperatingSystem.TabIndex = 41;
            this.pgOperatingSystem.Visible = false;
            // 
            // lblOS
            // 
            this.lblOS.AutoSize = true;
            this.lblOS.Location = new System.Drawing.Point(231, 256);
            this.lblOS.Name = "lblOS";
            this.lblOS.Size = new System.Drawing.Size(90, 13);
            this.lblOS.TabIndex = 40;
            this.lblOS.Text = "Operating System";
            this.lblOS.Visible = false;
            // 
            // pgNetwork
            // 
            this.pgNetwork.Location = new System.Drawing.Point(79, 256);
            this.pgNetwork.Name = "pgNetwork";
            this.pgNetwork.Size = new System.Drawing.Size(137, 13);
            this.pgNetwork.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.pgNetwork.TabIndex = 39;
            this.pgNetwork.Visible = false;
            // 
            // lblNetwork
            // 
            this.lblNetwork.AutoSize = true;
            this.lblNetwork.Location = new System.Drawing.Point(7, 256);
            this.lblNetwork.Name = "lblNetwork";
            this.lblNetwork.Size = new System.Drawing.Size(47, 13);
            this.lblNetwork.TabIndex = 38;
            this.lblNetwork.Text = "Network";
            this.lblNetwork.Visible = false;
            // 
            // Progresslbl
            // 
            this.Progresslbl.AutoSize = true;
            this.Progresslbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Progresslbl.Location = new System.Drawing.Point(340, 305);
            this.Progresslbl.Name = "Progresslbl";
            this.Progresslbl.Size = new System.Drawing.Size(150, 13);
            this.Progresslbl.TabIndex = 42;
            this.Progresslbl.Text = "Processing Please wait...";
            this.Progresslbl.Visible = false;
            // 
            // NewSystem
            // 
            this.AcceptButton = this.OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(564, 318);
            this.Controls.Add(this.Progresslbl);
            this.Controls.Add(this.pgOperatingSystem);
            this.Controls.Add(this.lblOS);
            this.Controls.Add(this.pgNetwork);
            this.Controls.Add(this.lblNetwork);
            this.Controls.Add(this.pgSoftware);
            this.Controls.Add(this.lblSoftware);
            this.Controls.Add(this.pgControllers);
            this.Controls.Add(this.lblController);
            this.Controls.Add(this.pgMemory);
            this.Controls.Add(this.lblMemory);
            this.Controls.Add(this.pgDisplay);
            this.Controls.Add(this.lblDisplay);
            this.Controls.Add(this.pgServer);
            this.Controls.Add(this.lblServer);
            this.Controls.Add(this.pgMotherboard);
            this.Controls.Add(this.lblMotherBoard);
            this.Controls.Add(this.pgDevices);
            this.Controls.Add(this.lblDevices);
            this.Controls.Add(this.pgRegistry);
            this.Controls.Add(this.lblRegistry);
            this.Controls.Add(this.pgFiles);
            this.Controls.Add(this.lblFiles);
            this.Controls.Add(this.pgComputer);
            this.Controls.Add(this.lblComputer);
            this.Controls.Add(this.newSystemStatus);
            this.Controls.Add(this.newSystemPannel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewSystem";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Get System";
            this.Load += new System.EventHandler(this.NewSystem_Load);
            this.newSystemPannel.ResumeLayout(false);
            this.newSystemPannel.PerformLayout();
            this.newSystemStatus.ResumeLayout(false);
            this.newSystemStatus.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.RadioButton localMechineRadioButton;
        private System.Windows.Forms.RadioButton remoteMechineRadioButton;
        public System.Windows.Forms.TextBox remoteSystemText;
        private System.Windows.Forms.Button BrowseDomain;
        public System.Windows.Forms.Button OK;
        private System.Windows.Forms.Button btnCancel;
        private System.ComponentModel.BackgroundWorker workerComputer;
        private System.ComponentModel.BackgroundWorker workerControllers;
        private System.ComponentModel.BackgroundWorker workerMemory;
        private System.ComponentModel.BackgroundWorker workerOperatingSystem;
        private System.ComponentModel.BackgroundWorker workerSoftware;
        private System.ComponentModel.BackgroundWorker workerNetwork;
        private System.ComponentModel.BackgroundWorker workerDisplay;
        private System.ComponentModel.BackgroundWorker workerMultimedia;
        private System.ComponentModel.BackgroundWorker workerMotherboard;
        private System.ComponentModel.BackgroundWorker workerDevices;
        private System.ComponentModel.BackgroundWorker workerServer;
        private System.Windows.Forms.Panel newSystemPannel;
        private System.Windows.Forms.StatusStrip newSystemStatus;
        private System.Windows.Forms.ToolStripProgressBar statusProgress;
        private System.ComponentModel.BackgroundWorker workerRegistry;
        private System.ComponentModel.BackgroundWorker workerFiles;
        private System.Windows.Forms.ToolStripStatusLabel statusLabel;
        private System.Windows.Forms.Timer timerNewSystem;
        private System.Windows.Forms.Label lblProgress;
        private System.Windows.Forms.Label lblComputer;
        private System.Windows.Forms.ProgressBar pgComputer;
        private System.Windows.Forms.ProgressBar pgFiles;
        private System.Windows.Forms.Label lblFiles;
        private System.Windows.Forms.ProgressBar pgRegistry;
        private System.Windows.Forms.Label lblRegistry;
        private System.Windows.Forms.ProgressBar pgDevices;
        private System.Windows.Forms.Label lblDevices;
        private System.Windows.Forms.ProgressBar pgMotherboard;
        private System.Windows.Forms.Label lblMotherBoard;
        private System.Windows.Forms.ProgressBar pgServer;
        private System.Windows.Forms.Label lblServer;
        private System.Windows.Forms.ProgressBar pgDisplay;
        private System.Windows.Forms.Label lblDisplay;
        private System.Windows.Forms.ProgressBar pgMemory;
        private System.Windows.Forms.Label lblMemory;
        private System.Windows.Forms.ProgressBar pgControllers;
        private System.Windows.Forms.Label lblController;
        private System.Windows.Forms.ProgressBar pgSoftware;
        private System.Windows.Forms.Label lblSoftware;
        private System.Windows.Forms.ProgressBar pgOperatingSystem;
        private System.Windows.Forms.Label lblOS;
        private System.Windows.Forms.ProgressBar pgNetwork;
        private System.Windows.Forms.Label lblNetwork;
        private System.ComponentModel.BackgroundWorker workerIIS;
        private System.Windows.Forms.Label Progresslbl;
    }
}
