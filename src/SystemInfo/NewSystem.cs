/*
 * Collects hardware, software, registry and file information from the local machine or a named
 * remote machine through WMI, and gathers it into one DataTable for the caller. OK_Click checks
 * the name by DNS, loads the category list from Custom.xml and calls GetScope. GetScope builds the
 * WMI scopes, probes a remote connection, adds a SystemName row to masterTable and calls
 * runallworkers. runallworkers starts one BackgroundWorker per listed category, and each DoWork
 * writes its result into fixed slots of arrayOfTable. Every RunWorkerCompleted handler advances
 * the status bar and asks checkForWorkers whether any worker is still busy; the one that finds
 * none calls completeWork, which merges all slots into masterTable and closes with
 * DialogResult.OK.
 */
#define TRACE
using System;
using System.Net;
using System.Net.Sockets;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Management;
using System.Net.NetworkInformation;
using COMPUTER;
using CONTROLLERS;
using MEMORY;
using MOTHERBOARD;
using OPERATINGSYSTEM;
using SOFTWARES;
using NETWORK;
using MULTIMEDIA;
using DISPLAY;
using SERVER;
using INPUT;
using DEVICES;
using FilesAndRegistry;

namespace SystemInfo
{
    public partial class NewSystem : Form
    {
        /// <summary>
        /// Target machine name without the timestamp suffix that GetScope adds to selSystem. The
        /// software, network, server and registry collectors receive this form.
        /// </summary>
        string regSelSystem = string.Empty;
        /// <summary>
        /// Category list read from Custom.xml in OK_Click. The Name column of its rows decides
        /// which workers runallworkers starts and what the DoWork handlers collect.
        /// </summary>
        DataTable preferencesTable = new DataTable();
        /// <summary>
        /// Result handed to the caller. OK_Click recreates it, GetScope adds the SystemName row,
        /// and completeWork merges every slot of arrayOfTable into it.
        /// </summary>
        public DataTable masterTable = new DataTable();
        public DataTable FilesTable = new DataTable();
        /// <summary>
        /// Slots as written by the DoWork handlers: 0 computer, 1 motherboard, 2 devices, 3
        /// controllers, 4 memory, 5 operating system, 6 software, 7 network, 8 multimedia, 9
        /// display, 10 IIS, 11 server, 12 input, 13 registry, 14 files, 15 MISC; no handler here
        /// writes slot 16. Workers write from their own threads, and completeWork reads on the UI
        /// thread once none is busy.
        /// </summary>
        public DataTable[] arrayOfTable = new DataTable[17];
        /// <summary>
        /// Set from Environment.MachineName in NewSystem_Load. GetScope compares the requested name
        /// against it and against its first DNS address to decide whether the target is local.
        /// </summary>
        string localHostName = string.Empty;
        /// <summary>
        /// Starts as the uppercased text from the box. GetScope replaces it with the remote Caption
        /// or the local name, then appends a timestamp suffix before storing it as the SystemName
        /// value.
        /// </summary>
        public string selSystem;
        /// <summary>
        /// Local connections use server-less paths, while remote ones embed selSystem and the
        /// AdminLogin credentials. mgmtScope serves most collectors, netScope only the network one,
        /// and iisscope only iisThread.
        /// </summary>
        System.Management.ManagementScope mgmtScope, netScope, iisscope;
        /// <summary>
        /// rpcError and accessDeniedError are set when GetScope's probe fails and cleared again on
        /// its failure path, so the next attempt starts clean. validSystemName is written by
        /// GetIPAddress and read by OK_Click.
        /// </summary>
        bool rpcError = false, accessDeniedError = false, validSystemName = true;
        /// <summary>
        /// In GetScope's message the system name is placed both before and after this text,
        /// followed by remoteAdminCmds.
        /// </summary>
        string rpcErrorMsg = "' FireWall not allowing RemoteAdmin\n\nTo overcome this Problem run the following commands in: ";
        string remoteAdminCmds = "netsh.exe firewall set service type=REMOTEADMIN mode=ENABLE scope=ALL\nnetsh.exe firewall show state";
        public NewSystem()
        {
            // Only builds the controls; the tables and the local host name are set up later in
            // NewSystem_Load.
            InitializeComponent();
        }
        /// <summary>
        /// Resolves sysName through DNS and returns the first address as text, or an empty string
        /// on failure. It also records the outcome in validSystemName. On failure it tells the
        /// user, re-enables the panel controls and clears the name box so a new name can be typed.
        /// </summary>
        public string GetIPAddress(string sysName)
        {
            string ipaddress = string.Empty;
            System.Net.IPAddress ipAddress = null;
            System.Net.IPHostEntry ipHostEntry = null;
            try
            {
                ipHostEntry = System.Net.Dns.GetHostEntry(sysName);
                // Only the first entry of the address list is used; GetScope compares this string
                // with the typed text.
                ipAddress = ipHostEntry.AddressList[0];
                ipaddress = ipAddress.ToString();
                validSystemName = true;
            }
            catch(Exception ex)
            {
                Utilities.WriteToLog(ex);
                MessageBox.Show("PLS Enter Valid Name or IPaddress", "GetIPAddress Error");
                validSystemName = false;
                // Re-enable all panel controls so a different name can be entered. When this is
                // reached through GetScope's call, the panel is locked at that point.
                foreach (Control c in newSystemPannel.Controls)
                {
                    c.Enabled = true;
                }
                remoteSystemText.Text = string.Empty;
                remoteSystemText.Focus();
            }
            return ipaddress;
        }
        /// <summary>
        /// Picks local or remote WMI scopes for selSystem and probes a remote machine before any
        /// worker runs. On success it records the system name and starts the collection; on failure
        /// it restores the panel for another attempt.
        /// </summary>
        public void GetScope()
        {
            // Any of three tests marks the target as local: the Local option, a name equal to the
            // machine name, or text equal to the local host's first DNS address. The third test
            // does a DNS lookup of the local name, but only when the first two are false.
            if (localMechineRadioButton.Checked || localHostName == selSystem || GetIPAddress(localHostName) == selSystem)
            {
                // Paths without a server part connect to the local machine, so no credentials are
                // passed here.
                mgmtScope = new System.Management.ManagementScope(@"\root\cimv2");
                netScope = new System.Management.ManagementScope(@"\root\Microsoft\HomeNet");
                iisscope = new System.Management.ManagementScope(@"\root\MicrosoftIISv2");
                // Normalise the name, so SystemName and regSelSystem hold the machine name even
                // when an IP address was typed.
                selSystem = localHostName;
                regSelSystem = selSystem;
            }
            else
            {
                System.Management.ConnectionOptions option = new System.Management.ConnectionOptions();
                System.Management.ConnectionOptions iisOption = new System.Management.ConnectionOptions();
                // Credentials come from the static AdminLogin fields, so these must be set before
                // Start is pressed for a remote target.
                option.Username = AdminLogin.userName;
                option.Password = AdminLogin.passWord;
                iisOption.Username = AdminLogin.userName;
                iisOption.Password = AdminLogin.passWord;
                mgmtScope = new System.Management.ManagementScope(@"\\" + selSystem + @"\root\cimv2", option);
                netScope = new System.Management.ManagementScope(@"\\" + selSystem + @"\root\Microsoft\HomeNet", option);

                // Only the IIS namespace gets PacketPrivacy authentication; the other two scopes
                // keep the ConnectionOptions defaults.
                iisOption.Authentication = System.Management.AuthenticationLevel.PacketPrivacy;
                iisscope = new System.Management.ManagementScope(@"\\" + selSystem + @"\root\MicrosoftIISv2", iisOption);

                // Probe. ManagementObjectSearcher.Get connects when it runs, so a blocked
                // firewall, wrong credentials or an unreachable host first show up here, before
                // any worker starts.
                try
                {
                    System.Management.ObjectQuery query = new System.Management.ObjectQuery("SELECT * FROM Win32_ComputerSystem");
                    System.Management.ManagementObjectSearcher searcher = new System.Management.ManagementObjectSearcher(mgmtScope, query);
                    System.Management.ManagementObjectCollection collection = searcher.Get();
                    foreach (System.Management.ManagementObject managementObj in collection)
                    {
                        // With several results the last Caption wins. It replaces the typed name
                        // or address with the remote machine's own name.
                        selSystem = managementObj["Caption"].ToString();
                    }
                    regSelSystem = selSystem;

                }
                catch (System.Exception e)
                {
                    Utilities.WriteToLog(e);
                    // Failures are sorted by message text. A message starting "The RPC" gets the
                    // firewall advice and one starting "Access" gets the administrator note;
                    // anything else gets a plain message box. Every branch except the access one
                    // sets rpcError.
                    if (e.Message.Length != 0)
                    {
                        if (e.Message.Substring(0, 7) == "The RPC")
                        {
                            System.Windows.Forms.MessageBox.Show(e.Message + "\n\n'" + selSystem + rpcErrorMsg + selSystem + "\n\n" + remoteAdminCmds);
                            rpcError = true;
                        }
                        else if (e.Message.Substring(0, 6) == "Access")
                        {
                            System.Windows.Forms.MessageBox.Show(e.Message + "\n\n'" + selSystem + "' User must have Administrative Privileges");
                            accessDeniedError = true;
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show(e.Message);
                            rpcError = true;
                        }
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(e.Message);
                        rpcError = true;
                    }
                }
            }

            if (!rpcError && !accessDeniedError)
            {
                statusLabel.Text = "Getting Information";
                statusProgress.Visible = true;
                // statusProgress starts at its minimum of 1 and this step makes it 2. Each of at
                // most 13 completed workers adds one, reaching at most 15, and completeWork sets
                // the maximum of 16, so one run stays inside the 1–16 range.
                statusProgress.Value = statusProgress.Value + 1;
                // Builds the suffix with no zero padding. For a machine PC1 at 9:05:03 the value
                // reads "PC1(month-day-year @ 9.5.3)".
                this.selSystem = selSystem + "(" + System.DateTime.Now.Month.ToString() + "-" + System.DateTime.Now.Day.ToString() + "-" + System.DateTime.Now.Year + " @ ";
                selSystem = selSystem + System.DateTime.Now.Hour.ToString() + "." + System.DateTime.Now.Minute.ToString() + "." + System.DateTime.Now.Second.ToString() + ")";
                // This row goes into masterTable before any worker starts, and completeWork later
                // merges the category tables after it. The column names must exist in the table
                // that DataTableFilelds.TABLE.dTable builds, or the assignments throw.
                DataRow dr = masterTable.NewRow();
                dr["CategoryID"] = "SystemName";
                dr["ItemHeader"] = "SystemName";
                dr["ItemSub"] = "SystemName";
                dr["Item"] = "Name";
                dr["Value"] = selSystem;
                masterTable.Rows.Add(dr);
                runallworkers();
            }
            else
            {
                // Failure path: restore the panel, hide the progress indicators and clear both
                // flags, so a later Start is judged afresh.
                foreach (Control c in newSystemPannel.Controls)
                {
                    c.Enabled = true;
                }
                remoteSystemText.Text = string.Empty;
                statusProgress.Visible = false;
                statusLabel.Visible = false;
                this.Cursor = Cursors.Default;
                Progresslbl.Visible = false;
                rpcError = false;
                accessDeniedError = false;
            }
        }

        /// <summary>
        /// Linear scan of preferencesTable for a row whose Name equals the argument exactly,
        /// including letter case. A matching row alone counts as selected; no other column is read.
        /// With no rows or no match it returns false.
        /// </summary>
        bool IsPreferencesChecked(string selectedPreferenceName)
        {
            bool isSelected = false;
            for (int i = 0; i <= preferencesTable.Rows.Count - 1; i++)
            {
                if (preferencesTable.Rows[i]["Name"].ToString() == selectedPreferenceName)
                {
                    isSelected = true;
                    break;
                }
            }
            return isSelected;
        }
        /// <summary>
        /// Signature of UpdateRegistryProgress. reg_RegistryProgress uses it to marshal progress
        /// onto the UI thread.
        /// </summary>
        public delegate void UpdateRegistryProgressCallback(int progress);
        /// <summary>
        /// Starts one worker for each recognised Name in preferencesTable and lays out its label
        /// and bar in a two-column grid below the panel. With the designer sizes, yIndex starts at
        /// 152 + 10 = 162. The first pair goes to x 10 and the second to x 250 on the same row; the
        /// third goes to x 10 at y 162 + 13 + 2 = 177. Each bar sits 90 px right of its label.
        /// </summary>
        public void runallworkers()
        {
            int yIndex = newSystemPannel.Height + 10;
            int xIndex = 10;
            int cIndex = 1;
            foreach (System.Data.DataRow row in preferencesTable.Rows)
            {
                Label lblheader = null;
                System.Windows.Forms.ProgressBar pg = null;
                bool x_axis = true;
                // Odd counts fill the left column; even counts fill the right column and then wrap
                // to a new row.
                if (cIndex % 2 == 1)
                {
                    x_axis = true;
                }
                else
                {
                    x_axis = false;
                }

                // Names without a case here, such as Input, MISC or IISInfo, start nothing
                // themselves; their data is collected inside the registry, files and server
                // workers. A Name listed twice would call RunWorkerAsync on a worker that is still
                // busy, which BackgroundWorker rejects with an exception.
                string selecteditem = row["Name"].ToString();
                switch (selecteditem)
                {
                    case "Computer":
                        {
                            lblheader = lblComputer;
                            pg = pgComputer;
                            workerComputer.RunWorkerAsync();
                            break;
                        }
                    case "MotherBoard":
                        {
                            lblheader = lblMotherBoard;
                            pg = pgMotherboard;
                            workerMotherboard.RunWorkerAsync();
                            break;
                        }
                    case "Devices":
                        {
                            lblheader = lblDevices;
                            pg = pgDevices;
                            workerDevices.RunWorkerAsync();
                            break;
                        }
                    case "Controllers":
                        {
                            lblheader = lblController;
                            pg = pgControllers;
                            workerControllers.RunWorkerAsync();
                            break;
                        }
                    case "Memory":
                        {
                            lblheader = lblMemory;
                            pg = pgMemory;
                            workerMemory.RunWorkerAsync();
                            break;
                        }
                    case "OperatingSystem":
                        {
                            lblheader = lblOS;
                            pg = pgOperatingSystem;
                            workerOperatingSystem.RunWorkerAsync();
                            break;
                        }
                    case "Software":
                        {
                            lblheader = lblSoftware;
                            pg = pgSoftware;
                            workerSoftware.RunWorkerAsync();
                            break;
                        }
                    case "Network":
                        {
                            lblheader = lblNetwork;
                            pg = pgNetwork;
                            workerNetwork.RunWorkerAsync();
                            break;
                        }
                    case "MultiMedia":
                        {
                            // Multimedia has no label or bar, so the layout block below is skipped
                            // and the grid position does not advance.
                            lblheader = null;
                            pg = null;
                            workerMultimedia.RunWorkerAsync();
                            break;
                        }
                    case "Display":
                        {
                            lblheader = lblDisplay;
                            pg = pgDisplay;
                            workerDisplay.RunWorkerAsync();
                            break;
                        }
                    case "Server":
                        {
                            lblheader = lblServer;
                            pg = pgServer;
                            workerServer.RunWorkerAsync();
                            break;
                        }
                    case "Registry Key":
                        {
                            lblheader = lblRegistry;
                            pg = pgRegistry;
                            workerRegistry.RunWorkerAsync();
                            break;
                        }
                    case "Files":
                        {
                            lblheader = lblFiles;
                            pg = pgFiles;
                            workerFiles.RunWorkerAsync();
                            break;
                        }
                }

                // Only categories with a display pair advance cIndex, so a category without one
                // leaves no gap in the grid.
                if (lblheader != null)
                {
                    lblheader.Visible = true;
                    pg.Visible = true;
                    lblheader.Top = yIndex;
                    lblheader.Left = xIndex;
                    pg.Top = yIndex;
                    pg.Left = lblheader.Left + 90;
                    if (x_axis == true)
                    {
                        xIndex = 250;
                    }
                    else
                    {
                        yIndex = yIndex + pgComputer.Height + 2;
                        xIndex = 10;
                    }
                    cIndex = cIndex + 1;
                }
            }
        }
        /// <summary>
        /// True only when none of the 13 workers is busy. It is called from the RunWorkerCompleted
        /// handlers, where the finishing worker already reads as not busy. runallworkers starts all
        /// workers in one UI-thread pass before any completion can be handled, so the first true
        /// result comes from the last worker to finish. If no recognised category is listed, no
        /// worker starts and completeWork is not reached.
        /// </summary>
        public bool checkForWorkers()
        {
            bool isCheckDone=false;
            if (!workerComputer.IsBusy && !workerMotherboard.IsBusy && !workerDevices.IsBusy && !workerControllers.IsBusy && !workerMemory.IsBusy && !workerOperatingSystem.IsBusy && !workerSoftware.IsBusy && !workerNetwork.IsBusy && !workerMultimedia.IsBusy && !workerDisplay.IsBusy && !workerServer.IsBusy && !workerRegistry.IsBusy && !workerFiles.IsBusy)
            {
                isCheckDone = true;
            }
            else
            {
                isCheckDone = false;
            }
            return isCheckDone;
        }
        /// <summary>
        /// Merges the slots of arrayOfTable into masterTable in index order, then closes with
        /// DialogResult.OK so the caller can read masterTable. A slot that no worker rewrote still
        /// holds the table NewSystem_Load put there. OK_Click has since replaced that table as
        /// masterTable, so merging such a slot adds whatever rows the earlier table holds.
        /// </summary>
        public void completeWork()
        {
            for (int m = 0; m < arrayOfTable.Length; m++)
            {
                masterTable.Merge(arrayOfTable[m]);
            }
            statusLabel.Text = "Retrieval of Information is Compleated";
            statusProgress.Value = statusProgress.Maximum;
            statusProgress.Visible = false;
            this.DialogResult = DialogResult.OK;            
            this.Close();
        }
        /// <summary>
        /// Unlike most handlers, this one does not consult IsPreferencesChecked; it runs only
        /// because runallworkers found a Computer row. On an exception the message goes to
        /// FrmMain.errorBuilder and slot 0 keeps its earlier table.
        /// </summary>
        private void workerComputer_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                COMPUTER.computer computer = new COMPUTER.computer();                
                // Runs on a thread-pool thread and reads preferencesTable and mgmtScope. OK_Click
                // and GetScope set both before runallworkers started the worker.
                arrayOfTable[0] = computer.getComputerDetails(preferencesTable, mgmtScope);
            }
            catch (System.Exception ex)
            {
               FrmMain.errorBuilder.Append(ex.Message);
            }
        }
        /// <summary>
        /// Runs on the UI thread. The status bar advances before the completion check, so the count
        /// already includes this worker when completeWork runs. The bar and label updates that
        /// follow then act on the form completeWork has just closed.
        /// </summary>
        private void workerComputer_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {           
            statusProgress.Value = statusProgress.Value + 1;
            if (checkForWorkers())
            {
                completeWork();
            }
            pgComputer.Value =100;
            statusLabel.Text = "Computer...done!";
        }



        /// <summary>
        /// Same pattern as workerComputer_DoWork, writing slot 1 with no preference check.
        /// </summary>
        private void workerMotherboard_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                MOTHERBOARD.motherboard motherboard = new MOTHERBOARD.motherboard();
                arrayOfTable[1] = motherboard.getMotherboardDetails(preferencesTable, mgmtScope);                
            }
            catch (System.Exception ex)
            {
                FrmMain.errorBuilder.Append(ex.Message);
            }
        }
        private void workerMotherboard_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            
            // Same completion sequence as the other handlers: count, check, then mark this bar
            // full.
            statusProgress.Value = statusProgress.Value + 1;
            if (checkForWorkers())
            {
                completeWork();
            }
            pgMotherboard.Value = 100;
            statusLabel.Text = "MotherBoard...done!";
        }



        /// <summary>
        /// Writes slot 2. If the query throws, the message is appended to FrmMain.errorBuilder and
        /// the slot keeps its previous table.
        /// </summary>
        private void workerDevices_DoWork(object sender, DoWorkEventArgs e)
        {
            bool isItemCheck = IsPreferencesChecked("Devices");
            if (isItemCheck)
            {
                try
                {
                    DEVICES.devices devices = new DEVICES.devices();
                    arrayOfTable[2] = devices.getDeviceDetails(preferencesTable, mgmtScope);
                }
                catch (System.Exception ex)
                {
                    FrmMain.errorBuilder.Append(ex.Message);
                }
            }
        }
        private void workerDevices_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
           
            statusProgress.Value = statusProgress.Value + 1;
            if (checkForWorkers())
            {
                completeWork();
            }
            pgDevices.Value = 100;
            statusLabel.Text = "Devices...done!";
        }



        /// <summary>
        /// Writes slot 3, with the same error handling as the other collectors.
        /// </summary>
        private void workerControllers_DoWork(object sender, DoWorkEventArgs e)
        {
            bool isItemCheck = IsPreferencesChecked("Controllers");
            if (isItemCheck)
            {
                try
                {

                    CONTROLLERS.Controllers controller = new CONTROLLERS.Controllers();
                    arrayOfTable[3] = controller.getControllers(preferencesTable, mgmtScope);

                }
                catch (System.Exception ex)
                {
                    FrmMain.errorBuilder.Append(ex.Message);
                }
            }
        }
        private void workerControllers_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
           
            statusProgress.Value = statusProgress.Value + 1;
            if (checkForWorkers())
            {
                completeWork();
            }
            pgControllers.Value = 100;
            statusLabel.Text = "Controllers...done!";
        }



        /// <summary>
        /// Writes slot 4.
        /// </summary>
        private void workerMemory_DoWork(object sender, DoWorkEventArgs e)
        {
            bool isItemCheck = IsPreferencesChecked("Memory");
            if (isItemCheck)
            {
                try
                {
                    MEMORY.memory memory = new MEMORY.memory();
                    arrayOfTable[4] = memory.getMemoryDetails(preferencesTable, mgmtScope);
                }
                catch (System.Exception ex)
                {
                    FrmMain.errorBuilder.Append(ex.Message);
                }
            }
        }
        private void workerMemory_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            
            statusProgress.Value = statusProgress.Value + 1;
            if (checkForWorkers())
            {
                completeWork();
            }
            pgMemory.Value = 100;
            statusLabel.Text = "Memory...done!";

        }



        /// <summary>
        /// Writes slot 5.
        /// </summary>
        private void workerOperatingSystem_DoWork(object sender, DoWorkEventArgs e)
        {
            bool isItemCheck = IsPreferencesChecked("OperatingSystem");
            if (isItemCheck)
            {
                try
                {
                    OPERATINGSYSTEM.operatingsystem os = new OPERATINGSYSTEM.operatingsystem();
                    arrayOfTable[5] = os.getOperatingsystemDetails(preferencesTable, mgmtScope);
                }
                catch (System.Exception ex)
                {
                    FrmMain.errorBuilder.Append(ex.Message);
                }
            }
        }
        private void workerOperatingSystem_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            
            statusProgress.Value = statusProgress.Value + 1;
            if (checkForWorkers())
            {
                completeWork();
            }
            pgOperatingSystem.Value = 100;
            statusLabel.Text = "OperatingSystem...done!";


        }


        private void workerSoftware_DoWork(object sender, DoWorkEventArgs e)
        {
            bool isItemCheck = IsPreferencesChecked("Software");
            if (isItemCheck)
            {
                try
                {
                    SOFTWARES.software software = new SOFTWARES.software();
                    // The software collector also gets regSelSystem, the plain machine name
                    // without the timestamp.
                    arrayOfTable[6] = software.getSoftwareDetails(preferencesTable, mgmtScope,regSelSystem);
                }
                catch (System.Exception ex)
                {
                    FrmMain.errorBuilder.Append(ex.Message);
                }
            }
        }
        /// <summary>
        /// Wired to workerSoftware's RunWorkerCompleted despite its name.
        /// </summary>
        private void workerSoftware_DoWork_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            
            statusProgress.Value = statusProgress.Value + 1;
            if (checkForWorkers())
            {
                completeWork();
            }
            pgSoftware.Value = 100;
            statusLabel.Text = "Software...done!";

        }


        private void workerNetwork_DoWork(object sender, DoWorkEventArgs e)
        {
            bool isItemCheck = IsPreferencesChecked("Network");
            if (isItemCheck)
            {
                try
                {

                    NETWORK.network network = new NETWORK.network();
                    // The network collector is the only one given netScope, along with mgmtScope
                    // and the plain machine name.
                    arrayOfTable[7] = network.getNetworkDetails(preferencesTable, mgmtScope, netScope, regSelSystem);
                }
                catch (System.Exception ex)
                {
                    FrmMain.errorBuilder.Append(ex.Message);
                }
            }
        }
        private void workerNetwork_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            
            statusProgress.Value = statusProgress.Value + 1;
            if (checkForWorkers())
            {
                completeWork();
            }
            pgNetwork.Value = 100;
            statusLabel.Text = "Network...done!";
            

        }



        private void workerMultimedia_DoWork(object sender, DoWorkEventArgs e)
        {
            bool isItemCheck = IsPreferencesChecked("MultiMedia");
            if (isItemCheck)
            {
                try
                {
                    MULTIMEDIA.Multimedia multimedia = new MULTIMEDIA.Multimedia();
                    arrayOfTable[8] = multimedia.getmultimediadetails(preferencesTable, mgmtScope);
                }
                catch (System.Exception ex)
                {
                    FrmMain.errorBuilder.Append(ex.Message);
                }
            }
        }
        /// <summary>
        /// Multimedia has no progress bar, so only the status bar and the label change.
        /// </summary>
        private void workerMultimedia_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            
            statusProgress.Value = statusProgress.Value + 1;
            if (checkForWorkers())
            {
                completeWork();
            }
            statusLabel.Text = "MultiMedia...done!";

        }



        /// <summary>
        /// Writes slot 9.
        /// </summary>
        private void workerDisplay_DoWork(object sender, DoWorkEventArgs e)
        {
            bool isItemCheck = IsPreferencesChecked("Display");
            if (isItemCheck)
            {
                try
                {

                    DISPLAY.display display = new DISPLAY.display();
                    arrayOfTable[9] = display.getDisplayDetails(preferencesTable, mgmtScope);
                }
                catch (System.Exception ex)
                {
                    FrmMain.errorBuilder.Append(ex.Message);
                }
            }
        }
        private void workerDisplay_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            
            statusProgress.Value = statusProgress.Value + 1;
            if (checkForWorkers())
            {
                completeWork();
            }
            pgDisplay.Value = 100;
            statusLabel.Text = "Display...done!";


        }

        /// <summary>
        /// Runs on its own thread, started by workerServer_DoWork. It writes slot 10 when an
        /// IISInfo row exists, querying through iisscope.
        /// </summary>
        public void iisThread()
        {
            bool isItemCheck1 = IsPreferencesChecked("IISInfo");
            if (isItemCheck1)
            {
                IISInfo iis = new IISInfo();
                arrayOfTable[10] = iis.getIISInfo(preferencesTable,iisscope);
            }
        }

        /// <summary>
        /// The IIS query runs on a separate thread alongside the server query. The Join below keeps
        /// DoWork, and with it workerServer.IsBusy, running until both finish, so completeWork
        /// cannot merge before slot 10 is written. IIS data is gathered only when a Server row
        /// starts this worker.
        /// </summary>
        private void workerServer_DoWork(object sender, DoWorkEventArgs e)
        {
            System.Threading.Thread iisThreadInstance = new System.Threading.Thread(iisThread);
            iisThreadInstance.Start();

            bool isItemCheck = IsPreferencesChecked("Server");
            if (isItemCheck)
            {
                try
                {
                    SERVER.server server = new SERVER.server();
                    arrayOfTable[11] = server.getServerDetails(preferencesTable, mgmtScope,regSelSystem);
                }
                catch (System.Exception ex)
                {
                    FrmMain.errorBuilder.Append(ex.Message);
                }
            }
            try
            {
                iisThreadInstance.Join();
            }
            catch(System.Exception ex)
            {
                FrmMain.errorBuilder.Append(ex.Message);
            }
        }
        private void workerServer_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            
            // The Server bar covers both the server and the IIS parts, since both end before this
            // handler runs.
            statusProgress.Value = statusProgress.Value + 1;
            if (checkForWorkers())
            {
                completeWork();
            }
            pgServer.Value = 100;
            statusLabel.Text = "Server...done!";

        }
        /// <summary>
        /// Hosts two categories: Input into slot 12 and registry keys into slot 13. runallworkers
        /// starts this worker only for a "Registry Key" row, so Input is collected only alongside
        /// it.
        /// </summary>
        private void workerRegistry_DoWork(object sender, DoWorkEventArgs e)
        {
                bool isItemCheck = IsPreferencesChecked("Input");
                if (isItemCheck)
                {
                    try
                    {
                        input keyboard = new input();
                        arrayOfTable[12] = keyboard.getInputDetails(preferencesTable, mgmtScope);
                    }
                    catch (System.Exception ex)
                    {
                        FrmMain.errorBuilder.Append(ex.Message);
                    }
                }
                bool isItemCheck1 = IsPreferencesChecked("Registry Key");
                if (isItemCheck1)
                {
                    try
                    {
                        DataSet dataSet = new DataSet();
                        // HKEYTable.xml is a relative path, resolved against the process's current
                        // directory. Its first table lists the keys handed to RegistryClass.
                        dataSet.ReadXml("HKEYTable.xml");                        
                        RegistryClass reg = new RegistryClass();
                        // RegistryProgress is raised on this worker thread, so its handler must
                        // marshal to the UI thread before touching pgRegistry.
                        reg.RegistryProgress += new RegistryProgressEventHandler(reg_RegistryProgress);
                        arrayOfTable[13] = reg.getRegistry(dataSet.Tables[0],  regSelSystem);
                    }
                    catch (System.Exception ex)
                    {
                        FrmMain.errorBuilder.Append(ex.Message);
                    }
                }            
        }
        /// <summary>
        /// Runs on the UI thread through Invoke. pgRegistry keeps the default 0–100 range, so a
        /// value outside it throws.
        /// </summary>
        private void UpdateRegistryProgress(int i)
        {
            pgRegistry.Value = i;
        }
        /// <summary>
        /// Control.Invoke blocks the registry walk until the UI thread has applied the value, so
        /// the updates arrive in order.
        /// </summary>
        private void reg_RegistryProgress(object source, RegistryProgressEventArgs e)
        {
            this.pgRegistry.Invoke(new UpdateRegistryProgressCallback(this.UpdateRegistryProgress), new object[] { e.progress });
        }

        private void workerRegistry_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            statusProgress.Value = statusProgress.Value + 1;
            if (checkForWorkers())
            {
                completeWork();
            }
            // Forced to 100 on completion, whatever value was last reported.
            pgRegistry.Value = 100;
            statusLabel.Text = "Registry...done!";
        }


        /// <summary>
        /// Schema of getFoldersfrmPath's result: Path, Checked and InputType, all strings.
        /// </summary>
        public System.Data.DataTable getDataTable()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Path", typeof(string));
            dt.Columns.Add("Checked", typeof(string));
            dt.Columns.Add("InputType", typeof(string));
            return dt;
        }
        /// <summary>
        /// Expands the folder list from FilesTable.xml. Each row whose Checked text is "true" in
        /// any letter case is copied as a USER row, followed by one NONUSER row per subfolder found
        /// under it on the machine of mgmtScope; unchecked rows are dropped. A failure on one row
        /// skips the rest of that row's subfolders, keeping its USER row, and moves on. A failure
        /// outside that is shown in a message box, and the partial result is returned.
        /// </summary>
        public DataTable getFoldersfrmPath(System.Data.DataTable dt, System.Management.ManagementScope mgmtScope)
        {
            DataTable result = getDataTable();
            try
            {
                foreach (System.Data.DataRow datarow in dt.Rows)
                {
                    if (datarow["Checked"].ToString().ToUpper() == "TRUE")
                    {
                        try
                        {
                            DataRow dr = result.NewRow();
                            dr["Path"] = datarow["Path"].ToString();
                            dr["Checked"] = datarow["Checked"].ToString();
                            dr["InputType"] = "USER";
                            result.Rows.Add(dr);

                            string selectedPath = datarow["Path"].ToString();
                            // Stored paths use doubled backslashes, so C:\\Data becomes C:\Data
                            // for the lookup.
                            selectedPath = selectedPath.Replace(@"\\", @"\");
                            string filePath = string.Empty;
                            // RecursiveGetFiles appends to this shared list, so it is cleared for
                            // each top-level folder.
                            dirList.Clear();
                            RecursiveGetFiles(selectedPath, mgmtScope);
                            foreach (String s in dirList)
                            {
                                dr = result.NewRow();
                                filePath = s;
                                // Restores the stored form: subfolder C:\Data\Logs becomes
                                // C:\Data\Logs\ and then C:\\Data\\Logs\\.
                                filePath += "\\";
                                filePath = filePath.Replace(@"\", @"\\");
                                dr["Path"] = filePath;
                                dr["Checked"] = "True";
                                dr["InputType"] = "NONUSER";
                                result.Rows.Add(dr);
                            }
                        }
                        catch (Exception)
                        {

                        }
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
            return result;
        }

        /// <summary>
        /// Subfolder paths for the folder that getFoldersfrmPath is currently expanding.
        /// </summary>
        public List<string> dirList=new List<string>();
        /// <summary>
        /// Depth-first walk that appends every subfolder path to dirList, as the machine of Mgmt
        /// lists them. Each parent is added before its children, so the list is in tree order.
        /// </summary>
        public void RecursiveGetFiles(string path, System.Management.ManagementScope Mgmt)
        {
            
            // Appends rather than replaces, so callers clear dirList first, as getFoldersfrmPath
            // does.
            dirList.AddRange(new Files().getSubFolders(path, Mgmt));
        }
        
        /// <summary>
        /// Hosts two categories: files into slot 14 and MISC into slot 15. MISC is collected only
        /// when a Files row starts this worker.
        /// </summary>
        private void workerFiles_DoWork(object sender, DoWorkEventArgs e)
        {
            bool isItemCheck = IsPreferencesChecked("Files");
            if (isItemCheck)
            {
                try
                {
                    DataSet dataSet = new DataSet();
                    dataSet.ReadXml("FilesTable.xml");
                    Files fileElements = new Files();
                    // The table in slot 14 is disposed before the lookup. It is replaced only if
                    // FilesTable.xml yields at least one table.
                    arrayOfTable[14].Dispose();

                    if (dataSet.Tables.Count > 0)
                    {
                        // Two steps: expand the listed folders with their subfolders, then let
                        // Files.getfiles read file details for the expanded list over mgmtScope.
                        DataTable dt = getFoldersfrmPath(dataSet.Tables[0], mgmtScope);
                        arrayOfTable[14] = fileElements.getfiles(dt, mgmtScope);
                    }
                }
                catch (System.Exception ex)
                {
                    FrmMain.errorBuilder.Append(ex.Message);
                }
            }
            bool isItemCheck1 = IsPreferencesChecked("MISC");
            if (isItemCheck1)
            {
                try
                {
                    MISC.misc misc = new MISC.misc();
                    arrayOfTable[15] = misc.getMiscDetails(preferencesTable, mgmtScope);
                }
                catch (System.Exception ex)
                {
                    FrmMain.errorBuilder.Append(ex.Message);
                }
            }
        }
        private void workerFiles_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            
            // Same completion sequence as the other handlers; this may be the call that closes the
            // form.
            statusProgress.Value = statusProgress.Value + 1;
            if (checkForWorkers())
            {
                completeWork();
            }
            pgFiles.Value = 100;
            statusLabel.Text = "Files...done!";
        }

        /// <summary>
        /// Start button. With the Remote option and an empty box, it asks for a name and stops.
        /// Otherwise it validates the name by DNS, loads Custom.xml into preferencesTable and
        /// builds a fresh masterTable. It then locks every panel control except Cancel and hands
        /// over to GetScope, which runs on the UI thread, remote probe included.
        /// </summary>
        private void OK_Click(object sender, EventArgs e)
        {
            this.Enabled = false;
            if (remoteMechineRadioButton.Checked && remoteSystemText.Text == "")
            {
                Progresslbl.Visible = true;
                statusLabel.Visible = true;
                statusLabel.Text = "Enter SystemName or IPAddress";
                this.Enabled = true;
                remoteSystemText.Focus();
            }
            else
            {
                // The text is resolved even for the Local option. An empty name resolves to the
                // local host, so the check passes in that case.
                GetIPAddress(remoteSystemText.Text.ToUpper());
                if (validSystemName)
                {
                    DataSet dsPreferences = new DataSet();
                    // Custom.xml is read from the current directory, and its first table becomes
                    // the category list.
                    dsPreferences.ReadXml("Custom.xml");
                    preferencesTable = dsPreferences.Tables[0];
                    DataTableFilelds.TABLE table = new DataTableFilelds.TABLE();
                    this.masterTable = table.dTable();
                    // Lock the panel while collection runs, leaving only Cancel usable.
                    // GetIPAddress and GetScope's failure path unlock it again.
                    foreach (Control c in newSystemPannel.Controls)
                    {
                        if (c.Name == "btnCancel")
                        {
                            c.Enabled = true;
                        }
                        else
                            c.Enabled = false;
                    }
                    this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                    Progresslbl.Visible = true;
                    statusLabel.Visible = true;
                    statusLabel.Text = "Wait...Checking for Authentication and Other Privileges";
                    this.Enabled = true;
                    // GetScope uses the radio button and this text to decide whether the target is
                    // local.
                    selSystem = remoteSystemText.Text.ToUpper();
                    GetScope();
                }
            }
            this.Enabled = true;
        }
        /// <summary>
        /// Hides instead of closing, so the instance and its tables stay available to the caller.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Hide();
        }

        /// <summary>
        /// Lets the user pick a machine from SystemsInDomain. Only an OK result copies its
        /// systemName into the box.
        /// </summary>
        private void BrowseDomain_Click(object sender, EventArgs e)
        {
            SystemsInDomain sys = new SystemsInDomain();

            if (sys.ShowDialog(this) == DialogResult.OK)
            {
                remoteSystemText.Text = sys.systemName;
            }
        }

        /// <summary>
        /// The name box and Browse matter only for the Remote option.
        /// </summary>
        private void localMechineRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            BrowseDomain.Enabled = false;
            remoteSystemText.Enabled = false;
        }

        private void remoteMechineRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            BrowseDomain.Enabled = true;
            remoteSystemText.Enabled = true;
        }

        /// <summary>
        /// Must run before Start. It creates masterTable and puts that same instance into all 17
        /// slots, so completeWork can merge any slot without a null check. It also records the
        /// local machine name that GetScope compares against.
        /// </summary>
        private void NewSystem_Load(object sender, EventArgs e)
        {
            DataTableFilelds.TABLE table = new DataTableFilelds.TABLE();
            this.masterTable = table.dTable();
            for (int j = 0; j < arrayOfTable.Length; j++)
            {
                arrayOfTable[j] = this.masterTable;
            }
            remoteSystemText.Text = string.Empty;
            localHostName = System.Environment.MachineName;
            localMechineRadioButton.Text = "Local Machine(" + localHostName + ")";
        }

        /// <summary>
        /// ProgressPercentage must fit the bar's 0–100 range, or setting Value throws.
        /// </summary>
        private void workerComputer_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            pgComputer.Value = e.ProgressPercentage;
        }

        /// <summary>
        /// Same range rule as for pgComputer; the registry walk normally reports through
        /// reg_RegistryProgress instead.
        /// </summary>
        private void workerRegistry_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            pgRegistry.Value = e.ProgressPercentage;
        }
       
    }
}
