/*
 * Gathers details about a local or remote machine through WMI and saves them as a single XML file
 * while this form shows progress. Loading the form starts a background thread that picks local or
 * remote WMI scopes, adds a system-name row to the master table, reads the preferences file and
 * then runs fourteen collector threads. Each collector stores its result in its own slot of
 * arrayOfTable, so no two threads write the same slot, and advances the bar through Invoke on the
 * form's thread. After every collector has been joined, completeWork merges the non-null slots
 * into the master table in index order, writes the file and closes the form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Management;
using System.Windows.Forms;
using System.IO;
using System.Threading;

namespace SystemInfo
{
    public partial class ProgressBar : System.Windows.Forms.Form
    {
        public ProgressBar()
        {
            InitializeComponent();
        }

        /// <summary>
        /// This method starts collecting all the information on a separate thread
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        private void ProgressBar_Load(object sender, EventArgs e)
        {
            // Loading is handed to a separate thread so the form can show, and so the form's
            // thread stays free to carry out the Invoke calls that the worker threads make.
            main = new Thread(new ThreadStart(PageLoadMethod));
            main.Start();
        }

        /// <summary>
        /// Runs on the main worker thread: it sets up the scopes, seeds the master table and reads
        /// the preferences, and it returns early without starting any collector if the remote test
        /// or the preferences read fails.
        /// </summary>
        private void PageLoadMethod()
        {
            // This runs on the worker thread, so the form's own thread sets the label.
            this.Invoke((MethodInvoker)delegate { lblprogress.Text = "Getting " + Program.systemName + " Information....................."; });

            //read the datatable design
            masterTable = t.dTable();

            //determine the connection to administrator or local
            if (Program.systemName.ToLower() == Environment.MachineName.ToLower())
            {
                // These paths carry no machine name, so they address namespaces on the machine
                // running the program.
                mgmtScope = new ManagementScope(@"\root\cimv2");// create local object

                netScope = new ManagementScope(@"\root\Microsoft\HomeNet");// create HomeNet local object

                iisscope = new ManagementScope(@"\root\MicrosoftIISv2"); // create IIS local object
            }
            else
            {
                // Remote scopes share one options object carrying the credentials from Program.
                ConnectionOptions conn = new ConnectionOptions();// create remote object
                conn.Username = Program.admin;// give username
                conn.Password = Program.password;//give password, if empty gives default permissions
                mgmtScope = new ManagementScope(@"\\" + Program.systemName + @"\root\cimv2", conn);

                netScope = new ManagementScope(@"\\" + Program.systemName + @"\root\Microsoft\HomeNet", conn);

                // Packet privacy is set on the shared options just before the IIS scope is built
                // from them.
                conn.Authentication = System.Management.AuthenticationLevel.PacketPrivacy;
                iisscope = new ManagementScope(@"\\" + Program.systemName + @"\root\MicrosoftIISv2", conn);

                // Only the cimv2 scope is tested; on success the remote machine's reported caption
                // replaces Program.systemName, which then names the saved file and goes to the
                // software, network, server and registry collectors. If the query returns no
                // objects, the name is left as typed.
                try//test connection is available
                {
                    ObjectQuery objQuery = new ObjectQuery("SELECT * FROM Win32_ComputerSystem");
                    ManagementObjectSearcher searcher = new ManagementObjectSearcher(mgmtScope, objQuery);
                    ManagementObjectCollection items = searcher.Get();
                    foreach (ManagementObject m in items)
                    {
                        Program.systemName = m["Caption"].ToString();
                    }
                }
                catch (Exception ex)
                {
                    // The form is closed through Invoke because this code is on a worker thread,
                    // and the return means no collector thread is created.
                    MessageBox.Show(ex.Message, "Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.Invoke(new MethodInvoker(this.Close));
                    return;
                }
            }

            //get system name to save
            saveSystemName = Program.systemName + "(" + DateTime.Now.Hour.ToString() + "." + DateTime.Now.Minute.ToString() + "." + DateTime.Now.Second.ToString() + ")";
            // Hour, minute, second, month and day are not zero-padded; for a machine named PC1 at
            // 9:05:07 the first part is "PC1(9.5.7)", and the date part follows after a "$" in
            // month.day.year order.
            saveSystemName += "$" + "(" + DateTime.Now.Month.ToString() + "." + DateTime.Now.Day + "." + DateTime.Now.Year + ")";

            //all systems first row is system name
            DataRow row;
            // This row is always the first and only row before the merge, which is why
            // completeWork treats a count of one or less as nothing collected.
            row = masterTable.NewRow();
            row["CategoryID"] = "SystemName";
            row["ItemHeader"] = "SystemName";
            row["ItemSub"] = "SystemName";
            row["Item"] = "Name";
            row["Value"] = saveSystemName;
            masterTable.Rows.Add(row);

            //read the preferences page; without it no collector can run, so the form closes
            try
            {
                PerTable();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.Invoke(new MethodInvoker(this.Close));
                return;
            }

            //produce worker threads
            computerThread = new Thread(new ThreadStart(computerInfo));
            MotherBoardThread = new Thread(new ThreadStart(MotherBoardInfo));
            DevicesThread = new Thread(new ThreadStart(DevicesInfo));
            ControllersThread = new Thread(new ThreadStart(ControllersInfo));
            MemoryThread = new Thread(new ThreadStart(MemoryInfo));
            OperatingSystemThread = new Thread(new ThreadStart(OperatingSystemInfo));
            SoftwareThread = new Thread(new ThreadStart(SoftwareInfo));
            NetworkThread = new Thread(new ThreadStart(NetworkInfo));
            MultiMediaThread = new Thread(new ThreadStart(MultiMediaInfo));
            DisplayThread = new Thread(new ThreadStart(DisplayInfo));
            IISInfoThread = new Thread(new ThreadStart(IISInfoInfo));
            ServerThread = new Thread(new ThreadStart(ServerInfo));
            InputThread = new Thread(new ThreadStart(InputInfo));
            MISCThread = new Thread(new ThreadStart(MISCInfo));

            //run workers
            runallworkers();
        }

        #region new-thread-methods

        /// <summary>
        /// Called on the main worker thread only after all fourteen collectors have been joined, so
        /// arrayOfTable is no longer being written while it is merged.
        /// </summary>
        public void completeWork()//complete all the workers
        {
            //complete the work
            try
            {
                // The bar is filled to Maximum (16) here because the collectors add only 14 steps
                // in total; a form the user has closed has no bar to fill.
                if (!this.IsDisposed)
                {
                    this.Invoke((MethodInvoker)delegate { progressBar1.Value = progressBar1.Maximum; });
                }

                //merge data tables
                for (int i = 0; i < arrayOfTable.Length; i++)
                {
                    if (arrayOfTable[i] != null)
                    {
                        // Slots are merged in index order; a null slot comes from a collector that
                        // threw before storing its result and is skipped.
                        masterTable.Merge(arrayOfTable[i]);
                    }
                }

                //write to file
                if (masterTable.Rows.Count <= 1)
                {
                    // Reached when no collector contributed a row, so only the system-name row
                    // exists and no file is written.
                    MessageBox.Show("Unable to get the Inforamtion", "SystemInfo", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    // The data set name becomes the XML root element. Program.Path is joined to
                    // the file name with no separator added, so it must already end with one for
                    // the file to land inside that folder.
                    DataSet systemDS = new DataSet("System");
                    systemDS.Tables.Add(masterTable);
                    systemDS.WriteXml(Program.Path + saveSystemName + ".xml");
                }
            }
            catch (Exception ex)
            {
                // Failures in merging or writing only show a message; the form is still closed
                // below.
                MessageBox.Show(ex.Message);
            }
            // The form is closed whether the save worked, found nothing, or threw, on its own
            // thread, unless the user has closed it already.
            if (!this.IsDisposed)
            {
                this.Invoke(new MethodInvoker(this.Close));
            }
        }

        //------------------------------------------------------
        public void PerTable()
        {
            // If ReadXml below throws, the field is left holding this empty table.
            preferencesTable = new System.Data.DataTable();
            System.Data.DataSet systemDS = new System.Data.DataSet();
            // The file is read relative to the current working directory, and only its first table
            // is used. If it is missing, this throws to PageLoadMethod before any worker thread
            // starts.
            systemDS.ReadXml("Custom.xml");
            // A file that parses but holds no tables makes this index throw, which PageLoadMethod
            // handles the same way as a missing file.
            preferencesTable = systemDS.Tables[0];
        }

        /// <summary>
        /// Every thread is started before any is joined, so the collectors run at the same time.
        /// The joins block only this worker thread, never the form's thread, which must stay free
        /// or each collector's Invoke would wait on it forever.
        /// </summary>
        public void runallworkers()
        {
            computerThread.Start();
            MotherBoardThread.Start();
            DevicesThread.Start();
            ControllersThread.Start();
            MemoryThread.Start();
            OperatingSystemThread.Start();
            SoftwareThread.Start();
            NetworkThread.Start();
            MultiMediaThread.Start();
            DisplayThread.Start();
            IISInfoThread.Start();
            ServerThread.Start();
            InputThread.Start();
            MISCThread.Start();

            // The join order does not matter; the last join returns only when every collector has
            // finished.
            computerThread.Join();
            MotherBoardThread.Join();
            DevicesThread.Join();
            ControllersThread.Join();
            MemoryThread.Join();
            OperatingSystemThread.Join();
            SoftwareThread.Join();
            NetworkThread.Join();
            MultiMediaThread.Join();
            DisplayThread.Join();
            IISInfoThread.Join();
            ServerThread.Join();
            InputThread.Join();
            MISCThread.Join();

            // Runs once, after every collector has ended, whether or not each one succeeded.
            completeWork();
        }

        public void computerInfo()
        {
            try
            {
                COMPUTER.computer obj = new COMPUTER.computer();
                // Every collector follows the same pattern: store its table at a fixed index, then
                // advance the bar on the form's thread. An exception is swallowed, which leaves the
                // slot null and the bar not advanced.
                arrayOfTable[0] = obj.getComputerDetails(preferencesTable, mgmtScope);

                // The slot is filled before the Invoke, so if the Invoke throws because the form
                // is gone, the collected data is still kept for the merge.
                this.Invoke((MethodInvoker)delegate { progressBar1.Value += 1; });
            }
            catch (Exception)
            {

            }
        }

        public void MotherBoardInfo()
        {
            try
            {   
                MOTHERBOARD.motherboard obj = new MOTHERBOARD.motherboard();
                arrayOfTable[1] = obj.getMotherboardDetails(preferencesTable, mgmtScope);
                
                this.Invoke((MethodInvoker)delegate { progressBar1.Value += 1; });
            }
            catch
            { }
        }
        public void DevicesInfo()
        {
            try
            {
                DEVICES.devices obj = new DEVICES.devices();
                arrayOfTable[2] = obj.getDeviceDetails(preferencesTable, mgmtScope);

                this.Invoke((MethodInvoker)delegate { progressBar1.Value += 1; });
            }
            catch { }
        }
        public void ControllersInfo()
        {
            try
            {
                CONTROLLERS.Controllers obj = new CONTROLLERS.Controllers();
                arrayOfTable[3] = obj.getControllers(preferencesTable, mgmtScope);

                this.Invoke((MethodInvoker)delegate { progressBar1.Value += 1; });
            }
            catch { }
        }
        public void MemoryInfo()
        {
            try
            {
                MEMORY.memory obj = new MEMORY.memory();
                arrayOfTable[4] = obj.getMemoryDetails(preferencesTable, mgmtScope);

                this.Invoke((MethodInvoker)delegate { progressBar1.Value += 1; });
            }
            catch { }
        }

        public void OperatingSystemInfo()
        {
            try
            {
                OPERATINGSYSTEM.operatingsystem obj = new OPERATINGSYSTEM.operatingsystem();
                arrayOfTable[5] = obj.getOperatingsystemDetails(preferencesTable, mgmtScope);

                this.Invoke((MethodInvoker)delegate { progressBar1.Value += 1; });
            }
            catch { }
        }

        public void SoftwareInfo()
        {
            try
            {
                SOFTWARES.software obj = new SOFTWARES.software();
                // Unlike most collectors, this one also receives the machine name, which may be
                // the caption set by the remote test.
                arrayOfTable[6] = obj.getSoftwareDetails(preferencesTable, mgmtScope, Program.systemName);

                this.Invoke((MethodInvoker)delegate { progressBar1.Value += 1; });
            }
            catch { }
        }

        public void NetworkInfo()
        {
            try
            {
                NETWORK.network obj = new NETWORK.network();
                // The network collector is the only one given the HomeNet scope as well as cimv2.
                arrayOfTable[7] = obj.getNetworkDetails(preferencesTable, mgmtScope, netScope, Program.systemName);

                this.Invoke((MethodInvoker)delegate { progressBar1.Value += 1; });
            }
            catch { }
        }

        public void MultiMediaInfo()
        {
            try
            {
                MULTIMEDIA.Multimedia obj = new MULTIMEDIA.Multimedia();
                arrayOfTable[8] = obj.getmultimediadetails(preferencesTable, mgmtScope);

                this.Invoke((MethodInvoker)delegate { progressBar1.Value += 1; });
            }
            catch { }
        }

        public void DisplayInfo()
        {
            try
            {
                DISPLAY.display obj = new DISPLAY.display();
                arrayOfTable[9] = obj.getDisplayDetails(preferencesTable, mgmtScope);

                this.Invoke((MethodInvoker)delegate { progressBar1.Value += 1; });
            }
            catch { }
        }

        public void IISInfoInfo()
        {
            try
            {
                FilesAndRegistry.IISInfo obj = new FilesAndRegistry.IISInfo();
                // The IIS collector is the only one that uses the IIS scope, and it gets no cimv2
                // scope.
                arrayOfTable[10] = obj.getIISInfo(preferencesTable, iisscope);

                this.Invoke((MethodInvoker)delegate { progressBar1.Value += 1; });
            }
            catch { }
        }

        public void ServerInfo()
        {
            try
            {
                SERVER.server obj = new SERVER.server();
                arrayOfTable[11] = obj.getServerDetails(preferencesTable, mgmtScope, Program.systemName);

                this.Invoke((MethodInvoker)delegate { progressBar1.Value += 1; });
            }
            catch { }
        }

        public void InputInfo()
        {
            try
            {
                INPUT.input obj = new INPUT.input();
                arrayOfTable[12] = obj.getInputDetails(preferencesTable, mgmtScope);

                DataSet HKEYDS = new DataSet();
                // The registry key list is read relative to the working directory, and only its
                // first table is used. If this read or the registry call throws, slot 12 keeps its
                // table, slot 13 stays null and the bar is not advanced.
                HKEYDS.ReadXml("HKEYTable.xml");
                FilesAndRegistry.RegistryClass rc = new FilesAndRegistry.RegistryClass();
                arrayOfTable[13] = rc.getRegistry(HKEYDS.Tables[0], Program.systemName);


                this.Invoke((MethodInvoker)delegate { progressBar1.Value += 1; });
            }
            catch { }
        }

        /// <summary>
        /// Builds the empty three-column schema that getFoldersfrmPath fills and MISCInfo passes to
        /// the file collector.
        /// </summary>
        public DataTable getDataTable()
        {
            DataTable fileTable = new DataTable
            {
                Columns = {
                            {"Path", typeof(string)},
                            {"Checked", typeof(string)},
                            {"InputType", typeof(string)}
                    }
            };
            return fileTable;
        }

        /// <summary>
        /// Expands each listed folder into itself plus its subfolders: the listed row keeps its
        /// Path and Checked values and is marked USER, and each subfolder found through WMI is
        /// added after it and marked NONUSER.
        /// </summary>
        public DataTable getFoldersfrmPath(DataTable dt)
        {
            DataRow drw;
            // Subfolder rows are always checked, whatever the Checked value of the folder they
            // came from.
            string isChecked = "True";
            DataTable fileTable = getDataTable();
            foreach (DataRow dr in dt.Rows)
            {
                drw = fileTable.NewRow();
                drw["Path"] = dr["Path"].ToString();
                drw["Checked"] = dr["Checked"].ToString();
                drw["InputType"] = "USER";
                fileTable.Rows.Add(drw);

                string pathAccess = dr["Path"].ToString();
                // Paths are stored with doubled backslashes, so they are halved for the WMI
                // lookup: "C:\\Data\\" becomes "C:\Data\". The USER row above keeps the doubled
                // form.
                pathAccess = pathAccess.Replace(@"\\", @"\");

                string outPath = string.Empty;

                // The search covers all levels of subfolders, as the machine collected lists them.
                List<string> fs = new FilesAndRegistry.Files().getSubFolders(pathAccess, mgmtScope);
                for (int j = 0; j < fs.Count; j++)
                {
                    drw = fileTable.NewRow();
                    outPath = fs[j];
                    outPath += "\\";
                    // Each subfolder is put back into the doubled form with a trailing separator:
                    // "C:\Data\Logs" becomes "C:\\Data\\Logs\\", matching the listed rows.
                    outPath = outPath.Replace("\\", "\\\\");

                    drw["Path"] = outPath;
                    drw["Checked"] = isChecked;
                    drw["InputType"] = "NONUSER";
                    fileTable.Rows.Add(drw);
                }

            }
            return fileTable;
        }

        /// <summary>
        /// Fills two slots inside one try, so if reading the folder list or collecting files
        /// throws, the misc details for slot 15 are never gathered and the bar is not advanced.
        /// </summary>
        public void MISCInfo()
        {
            try
            {
                DataSet DS = new DataSet();
                // The folder list is read relative to the working directory, and only its first
                // table is expanded.
                DS.ReadXml("FilesTable.xml");
                FilesAndRegistry.Files file = new FilesAndRegistry.Files();

                DataTable dt = getFoldersfrmPath(DS.Tables[0]);

                // The file collector gets the expanded table, so it covers the subfolders as well
                // as the listed folders.
                arrayOfTable[14] = file.getfiles(dt, mgmtScope);

                MISC.misc obj2 = new MISC.misc();
                arrayOfTable[15] = obj2.getMiscDetails(preferencesTable, mgmtScope);

                this.Invoke((MethodInvoker)delegate { progressBar1.Value += 1; });
            }
            catch { }
        }   
        #endregion

    }
}
