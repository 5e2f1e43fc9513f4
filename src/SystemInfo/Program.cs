/*
 * Gates and starts a Windows Forms tool that gathers or compares system information. Main first
 * calls TrialCheck, which reads or creates an encrypted expiry record in an XML file under the
 * system directory and decides whether the run may go on. Next, createRegistryKey writes an
 * install marker under HKEY_LOCAL_MACHINE, which the no-argument GUI path reads back before it
 * opens the main form. Command-line arguments then choose the GUI, an XML comparison through
 * CompareSystemInfoFiles and Utilities.getDifferences, a help box, or a remote run whose target
 * name, credentials, output folder and resolved address go into the public static fields.
 * FullCheck keeps a thirteen-month FULL record of the same shape in the same file.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Net;
using Microsoft.Win32;



namespace SystemInfo
{
    static class Program
    {
        /// <summary>
        /// These five fields stay empty unless Main takes the remote-run branch, which fills them
        /// before showing the ProgressBar dialog.
        /// </summary>
        public static string systemName = string.Empty;
        public static string admin = string.Empty;
        public static string password = string.Empty;
        /// <summary>
        /// Holds, as text, the first address that Dns.Resolve returns for systemName.
        /// </summary>
        public static string ipAddress = string.Empty;
        /// <summary>
        /// Holds either the fourth argument as given, or "XMLFiles\" relative to the current
        /// working directory, which Main creates first.
        /// </summary>
        public static string Path = string.Empty;

        public static bool TrialCheck()
        {

            // testFlag is the return value on every path that does not return early, and it
            // becomes true only after the 0-to-29-day warning. A missing file, a read or decrypt
            // failure, or a parse failure writes a new 30-day TRIAL record and leaves testFlag
            // false, so that run returns false.
            bool testFlag = false;
            try
            {

                bCryp dataSample = new bCryp();
                DataSet buildFile = new DataSet("ToolExpiry");
                string folderPath = Environment.SystemDirectory.ToString();
                // The record sits at a fixed path under Environment.SystemDirectory, so creating
                // it needs write access there. An exception thrown while writing inside the catch
                // block is not caught and leaves TrialCheck.
                if (File.Exists(folderPath + "\\saas365\\mmis0l"))
                {
                    buildFile.ReadXml(folderPath + "\\saas365\\mmis0l");
                    string buildType = dataSample.Decrypt(buildFile.Tables[0].Rows[0]["BUILDTYPE"].ToString(), "ENCRYPTION_KEY_PLACEHOLDER");
                    // Column 0 is "Index", the first column that the creation code adds, and it
                    // holds the encrypted expiry date.
                    string expiryDate = dataSample.Decrypt(buildFile.Tables[0].Rows[0][0].ToString(), "ENCRYPTION_KEY_PLACEHOLDER");
                    string sInstallDate = dataSample.Decrypt(buildFile.Tables[0].Rows[0]["INSTALLDATE"].ToString(), "ENCRYPTION_KEY_PLACEHOLDER");
                    // A date string that does not parse throws and goes to the catch block, which
                    // writes a fresh 30-day record.
                    DateTime dtInstallDate = DateTime.Parse(sInstallDate, CultureInfo.InvariantCulture);
                    DateTime dtExpiryDate = DateTime.Parse(expiryDate, CultureInfo.InvariantCulture);
                    TimeSpan datediffer = dtExpiryDate.Subtract(DateTime.Now);

                    //to resolve unauthorized date change
                    if (dtInstallDate > DateTime.Now)
                    {
                        // An install date later than the current clock means the clock now reads
                        // earlier than when the record was written. This check runs before the day
                        // count, so a clock set back fails here instead of showing more days left.
                        MessageBox.Show("Unauthorized Date Interrupt Occurred. Trial Version Expired! Would you like to Buy Now");
                        testFlag = false;
                        System.Diagnostics.Process.Start("IEXPLORE.EXE", "http://www.mirevo.com/SystemInformation_comparison.php");
                        return false;
                    }


                    // TimeSpan.Days keeps whole days and truncates toward zero. For example, 12.7
                    // days left gives 12, and 0.4 days past expiry gives 0, so the warning branch
                    // still runs and returns true until a full day has passed.
                    int diffDays = datediffer.Days;
                    if (diffDays >= 0)
                    {
                        // With 0 to 29 days left the user gets a warning and the run still goes
                        // on; with 30 or more days the method returns at once with no box. A fresh
                        // record of now+30 days seen a moment later has 29.99 days left, which
                        // truncates to 29, so the warning shows from the start.
                        if (diffDays <= 29)
                        {
                            string dispMessage = "Your Trial Version will Expire in " + diffDays + " days. " + "\nTo Purchase License. Please Visit: http://www.mirevo.com/SystemInformation_comparison.php  ";
                            MessageBox.Show(dispMessage);
                            testFlag = true;
                        }
                        else
                        {
                            return true;
                        }
                    }

                    // This is reached only with a negative day count. CompareTo then confirms that
                    // the expiry is past before the expired box is shown, and the method returns
                    // false either way.
                    if (testFlag == false)
                    {
                        if (DateTime.Now.CompareTo(dtExpiryDate) > 0)
                        {
                            MessageBox.Show("Your Trial Version Has Expired! Would you like to Buy Now");
                            testFlag = false;
                            System.Diagnostics.Process.Start("IEXPLORE.EXE", "http://www.mirevo.com/SystemInformation_comparison.php");
                        }
                    }
                }

                else
                {
                    /* First time Installation And creation of the Trail Files
                    */
                    DataSet dsExpiryDetails = new DataSet("ToolExpiry");

                    // create data table for expiry details & add values
                    DataTable dsTable = new DataTable("ExpiryTable");
                    // The three string columns are added in a fixed order, and readers take the
                    // expiry by position 0, so "Index" must stay first.
                    dsTable.Columns.Add("Index", typeof(string));
                    dsTable.Columns.Add("INSTALLDATE", typeof(string));
                    dsTable.Columns.Add("BUILDTYPE", typeof(string));
                    DataRow workRow = dsTable.NewRow();

                    // The trial runs 30 days from the moment of creation. The install date is
                    // stored as well, so later runs can detect a clock set back.
                    DateTime date1 = DateTime.Now.AddDays(30);
                    DateTime date2 = DateTime.Now;
                    workRow["Index"] = date1.ToString();

                    //encryption
                    workRow["Index"] = dataSample.Encrypt(date1.ToString(), "ENCRYPTION_KEY_PLACEHOLDER");
                    workRow["INSTALLDATE"] = dataSample.Encrypt(date2.ToString(), "ENCRYPTION_KEY_PLACEHOLDER");
                    workRow["BUILDTYPE"] = dataSample.Encrypt("TRIAL", "ENCRYPTION_KEY_PLACEHOLDER");

                    dsTable.Rows.Add(workRow);
                    dsExpiryDetails.Tables.Add(dsTable);

                    // CreateDirectory does nothing if the folder already exists, and WriteXml
                    // replaces any earlier file at that path.
                    Directory.CreateDirectory(Environment.SystemDirectory + "\\saas365");
                    dsExpiryDetails.WriteXml(Environment.SystemDirectory + "\\saas365\\mmis0l");
                }

            }
            catch (Exception trialCheckExp)
            {
                /* First time Installation And creation of the Trail Files
                */
                bCryp dataSample = new bCryp();
                // Reading, decrypting or parsing the record threw. The same fresh TRIAL record as
                // on the first-run path is written, the exception message goes to
                // FrmMain.errorBuilder, and testFlag is still false, so this run returns false.
                DataSet dsExpiryDetails = new DataSet("ToolExpiry");

                // create data table for expiry details & add values
                DataTable dsTable = new DataTable("ExpiryTable");
                dsTable.Columns.Add("Index", typeof(string));
                dsTable.Columns.Add("INSTALLDATE", typeof(string));
                dsTable.Columns.Add("BUILDTYPE", typeof(string));
                DataRow workRow = dsTable.NewRow();

                DateTime date1 = DateTime.Now.AddDays(30);
                DateTime date2 = DateTime.Now;
                workRow["Index"] = date1.ToString();

                //encryption
                workRow["Index"] = dataSample.Encrypt(date1.ToString(), "ENCRYPTION_KEY_PLACEHOLDER");
                workRow["INSTALLDATE"] = dataSample.Encrypt(date2.ToString(), "ENCRYPTION_KEY_PLACEHOLDER");
                workRow["BUILDTYPE"] = dataSample.Encrypt("TRIAL", "ENCRYPTION_KEY_PLACEHOLDER");

                dsTable.Rows.Add(workRow);
                dsExpiryDetails.Tables.Add(dsTable);

                Directory.CreateDirectory(Environment.SystemDirectory + "\\saas365");
                dsExpiryDetails.WriteXml(Environment.SystemDirectory + "\\saas365\\mmis0l");

                FrmMain.errorBuilder.Append(trialCheckExp.Message);
            }
            return testFlag;
        }

        /// <summary>
        /// Timeout 13 months and buld type is FULL
        /// </summary>
        public static bool FullCheck()
        {
            // Works like TrialCheck but only examines a record whose build type decrypts to
            // "FULL". Any other build type, a missing file, or an exception writes a FULL record
            // expiring 13 months from now and returns false. The clock-back check, the day
            // thresholds and the return values match TrialCheck.
            bool testFlag = false;
            try
            {
                bCryp dataSample = new bCryp();
                DataSet buildFile = new DataSet("ToolExpiry");
                string folderPath = Environment.SystemDirectory.ToString();
                if (File.Exists(folderPath + "\\saas365\\mmis0l"))
                {
                    buildFile.ReadXml(folderPath + "\\saas365\\mmis0l");
                    string buildType = dataSample.Decrypt(buildFile.Tables[0].Rows[0]["BUILDTYPE"].ToString(), "ENCRYPTION_KEY_PLACEHOLDER");
                    // Any other decrypted value, such as "TRIAL", is replaced by a new FULL record
                    // and not examined further.
                    if (buildType == "FULL")
                    {
                        string expiryDate = dataSample.Decrypt(buildFile.Tables[0].Rows[0][0].ToString(), "ENCRYPTION_KEY_PLACEHOLDER");
                        string sInstallDate = dataSample.Decrypt(buildFile.Tables[0].Rows[0]["INSTALLDATE"].ToString(), "ENCRYPTION_KEY_PLACEHOLDER");
                        DateTime dtInstallDate = DateTime.Parse(sInstallDate, CultureInfo.InvariantCulture);
                        DateTime dtExpiryDate = DateTime.Parse(expiryDate, CultureInfo.InvariantCulture);
                        TimeSpan datediffer = dtExpiryDate.Subtract(DateTime.Now);

                        //to resolve unauthorized date change
                        if (dtInstallDate > DateTime.Now)
                        {
                            MessageBox.Show("Unauthorized Date Interrupt Occurred. License Expired! Would you like to Buy Now");
                            testFlag = false;
                            System.Diagnostics.Process.Start("IEXPLORE.EXE", "http://www.mirevo.com/SystemInformation_comparison.php");
                            return false;
                        }

                        // Days truncates here the same way as in TrialCheck: 30 or more whole days
                        // left returns true silently, and 0 to 29 warns and returns true.
                        int diffDays = datediffer.Days;
                        if (diffDays >= 0)
                        {
                            if (diffDays <= 29)
                            {
                                string dispMessage = "Your License will Expire in " + diffDays + " days. " + "\nTo Renew License. Please Visit: http://www.mirevo.com/SystemInformation_comparison.php ";
                                MessageBox.Show(dispMessage);
                                testFlag = true;
                            }
                            else
                            {
                                return true;
                            }
                        }
                        if (testFlag == false)
                        {
                            DateTime dtCurrentDate = DateTime.Now;
                            if (dtCurrentDate.CompareTo(dtExpiryDate) > 0)
                            {
                                MessageBox.Show("Your License has Expired! Would you like to Renew Now");
                                testFlag = false;
                                System.Diagnostics.Process.Start("IEXPLORE.EXE", "http://www.mirevo.com/SystemInformation_comparison.php");
                            }
                        }
                        
                    }
                    else
                    {

                        /* Generation of the Full Files.
                        */
                        DataSet dsExpiryDetails = new DataSet("ToolExpiry");

                        // create data table for expiry details & add values
                        DataTable dsTable = new DataTable("ExpiryTable");
                        dsTable.Columns.Add("Index", typeof(string));
                        dsTable.Columns.Add("INSTALLDATE", typeof(string));
                        dsTable.Columns.Add("BUILDTYPE", typeof(string));
                        DataRow workRow = dsTable.NewRow();

                        // AddMonths keeps the day of the month where it exists and clamps
                        // otherwise. A record made on the 31st of a month whose counterpart 13
                        // months later is shorter expires on that month's last day.
                        DateTime date1 = DateTime.Now.AddMonths(13);
                        DateTime date2 = DateTime.Now;

                        //encryption
                        workRow["Index"] = dataSample.Encrypt(date1.ToString(), "ENCRYPTION_KEY_PLACEHOLDER");
                        workRow["INSTALLDATE"] = dataSample.Encrypt(date2.ToString(), "ENCRYPTION_KEY_PLACEHOLDER");
                        workRow["BUILDTYPE"] = dataSample.Encrypt("FULL", "ENCRYPTION_KEY_PLACEHOLDER");

                        dsTable.Rows.Add(workRow);
                        dsExpiryDetails.Tables.Add(dsTable);

                        Directory.CreateDirectory(Environment.SystemDirectory + "\\saas365");
                        dsExpiryDetails.WriteXml(Environment.SystemDirectory + "\\saas365\\mmis0l");
                    }
                    
                }
                else
                {

                    /* Generation of the Full Files.
                    */
                    DataSet dsExpiryDetails = new DataSet("ToolExpiry");

                    // create data table for expiry details & add values
                    DataTable dsTable = new DataTable("ExpiryTable");
                    dsTable.Columns.Add("Index", typeof(string));
                    dsTable.Columns.Add("INSTALLDATE", typeof(string));
                    dsTable.Columns.Add("BUILDTYPE", typeof(string));
                    DataRow workRow = dsTable.NewRow();

                    DateTime date1 = DateTime.Now.AddMonths(13);
                    DateTime date2 = DateTime.Now;

                    //encryption
                    workRow["Index"] = dataSample.Encrypt(date1.ToString(), "ENCRYPTION_KEY_PLACEHOLDER");
                    workRow["INSTALLDATE"] = dataSample.Encrypt(date2.ToString(), "ENCRYPTION_KEY_PLACEHOLDER");
                    workRow["BUILDTYPE"] = dataSample.Encrypt("FULL", "ENCRYPTION_KEY_PLACEHOLDER");

                    dsTable.Rows.Add(workRow);
                    dsExpiryDetails.Tables.Add(dsTable);

                    Directory.CreateDirectory(Environment.SystemDirectory + "\\saas365");
                    dsExpiryDetails.WriteXml(Environment.SystemDirectory + "\\saas365\\mmis0l");
                }

            }
            catch (Exception fullCheckExp)
            {

                /* Generation of the Full Files.
                */
                bCryp dataSample = new bCryp();
                // The catch path writes the same FULL record and does not report the exception
                // anywhere.
                DataSet dsExpiryDetails = new DataSet("ToolExpiry");

                // create data table for expiry details & add values
                DataTable dsTable = new DataTable("ExpiryTable");
                dsTable.Columns.Add("Index", typeof(string));
                dsTable.Columns.Add("INSTALLDATE", typeof(string));
                dsTable.Columns.Add("BUILDTYPE", typeof(string));
                DataRow workRow = dsTable.NewRow();

                DateTime date1 = DateTime.Now.AddMonths(13);
                DateTime date2 = DateTime.Now;

                //encryption
                workRow["Index"] = dataSample.Encrypt(date1.ToString(), "ENCRYPTION_KEY_PLACEHOLDER");
                workRow["INSTALLDATE"] = dataSample.Encrypt(date2.ToString(), "ENCRYPTION_KEY_PLACEHOLDER");
                workRow["BUILDTYPE"] = dataSample.Encrypt("FULL", "ENCRYPTION_KEY_PLACEHOLDER");

                dsTable.Rows.Add(workRow);
                dsExpiryDetails.Tables.Add(dsTable);

                Directory.CreateDirectory(Environment.SystemDirectory + "\\saas365");
                dsExpiryDetails.WriteXml(Environment.SystemDirectory + "\\saas365\\mmis0l");
            }

            return testFlag;
        }

        /// <summary>
        /// Compares two saved system-information XML files and writes the result to a third path.
        /// It shows a message box and returns without writing anything when a name lacks the
        /// extension, a file fails to load, or a file yields no table. Only the first table of each
        /// file is compared.
        /// </summary>
        public static void CompareSystemInfoFiles(string args1, string args2, string args3)
        {
            string file1, file2, file3;
            DataSet xmlDS1 = new DataSet();
            DataSet xmlDS2 = new DataSet();
            DataSet resultXmlDataset = new DataSet();
            DataTable resultDataTable = new DataTable();
            DataTable[] sourceTables = new DataTable[2];
            //Reading the Files
            file1 = args1;
            // EndsWith here is case-sensitive, so a name ending in ".XML" is refused.
            if (!file1.EndsWith(".xml"))
            {
                MessageBox.Show("First file is not an XML file. ");
                return;
            }
            file2 = args2;
            if (!file2.EndsWith(".xml"))
            {
                MessageBox.Show("Second file is not an XML file. ");
                return;
            }
            file3 = args3;
            if (!file3.EndsWith(".xml"))
            {
                MessageBox.Show("The result file doesn't have an xml extension. ");
                return;
            }
            try
            {
                xmlDS1.ReadXml(file1);
            }
            catch (Exception ex1)
            {
                MessageBox.Show(ex1.Message, "Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            try
            {
                xmlDS2.ReadXml(file2);
            }
            catch (Exception ex1)
            {
                MessageBox.Show(ex1.Message, "Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (xmlDS1.Tables.Count == 0 || xmlDS2.Tables.Count == 0)
            {
                MessageBox.Show("A file holds no system information. ");
                return;
            }
            sourceTables[0] = xmlDS1.Tables[0];
            sourceTables[1] = xmlDS2.Tables[0];

            // The array order fixes the output columns: the first file's values go to Value0 and
            // the second file's to Value1.
            resultDataTable = Utilities.getDifferences(sourceTables);
            resultXmlDataset.Tables.Add(resultDataTable);
            // WriteXml replaces any existing result file, and a failure to write it is not caught
            // here, so it reaches Main.
            resultXmlDataset.WriteXml(file3);
        }

        /// <summary>
        /// Writes the install marker only when the SystemInfo subkey is absent, so this method
        /// never updates an existing key or its dates.
        /// </summary>
        private static void createRegistryKey()
        {
            RegistryKey localMachine = Registry.LocalMachine;

            // A user who may not write the machine's keys gets no key here; the install check
            // then reports it.
            try
            {
                if (Registry.LocalMachine.OpenSubKey("SOFTWARE\\MireVo\\SystemInfo") == null)
                {
                    // Each call replaces localMachine with the next key down. CreateSubKey also
                    // opens a key that already exists, so a partly created path gets completed.
                    localMachine = localMachine.OpenSubKey("SOFTWARE", true);
                    localMachine = localMachine.CreateSubKey("MireVo");
                    localMachine = localMachine.CreateSubKey("SystemInfo");
                    DateTime dateTime = DateTime.Now;
                    // SetValue stores an int as a DWORD, which Main reads back with an (int) cast.
                    // The DateTime values are stored in their string form.
                    localMachine.SetValue("Install", 1);
                    localMachine.SetValue("InstallDate", dateTime);
                    localMachine.SetValue("LastOpenedDate", dateTime);
                }
            }
            catch (Exception ex)
            {
                FrmMain.errorBuilder.Append(ex.Message);
            }

        }
        /// <summary>
        /// Entry point: a false TrialCheck ends the program before any other work. With no
        /// arguments, the install marker is checked before the GUI starts; otherwise args[0] picks
        /// the compare, help or remote-run mode. "/c" and "/compare" match case-insensitively, but
        /// "/?" must match exactly.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            if (TrialCheck() == false)
            {
                return;
            }
            createRegistryKey();
            if (args.Length == 0)
            {
                RegistryKey localMachine;
                // The key is opened read-only. A null key means the marker was never created,
                // which is the state createRegistryKey leaves when it lacked rights.
                localMachine = Registry.LocalMachine.OpenSubKey("SOFTWARE\\MireVo\\SystemInfo", false);
                if (localMachine == null)
                {
                    MessageBox.Show("Application is not properly installed and please re-install it", "SystemInfo Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                try 
                {
                    // A missing Install value makes GetValue return null, so the unboxing cast
                    // throws, and a value of another type throws InvalidCastException. Both reach
                    // the catch and give the same re-install message as a value other than 1.
                    int installData = (int)localMachine.GetValue("Install");
                    if (installData != 1)
                    {
                        localMachine.Close();
                        MessageBox.Show("Application is not properly installed and please re-install it", "SystemInfo Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    localMachine.Close();
                }
                catch (Exception)
                {
                    localMachine.Close();
                    MessageBox.Show("Application is not properly installed and please re-install it", "SystemInfo Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                // Splasher.Show receives the SplashScreen type, not an instance. Application.Run
                // then blocks until the main form closes.
                Splasher.Show(typeof(SplashScreen));
                Application.Run(new FrmMain());
            }
            else if (args[0].ToLower() == "/c" || args[0].ToLower() == "/compare")
            {
                // Exactly four arguments are needed: the switch, two input files and the result
                // file.
                if (args.Length == 4)
                {
                    CompareSystemInfoFiles(args[1], args[2], args[3]);
                }
                else
                    MessageBox.Show("For compare SystemInfo the correct syntax:\n \"systeminfo /c file1.xml file2.xml result.xml\"\n \"systeminfo /compare file1.xml file2.xml result.xml\" ", "Incorrect Syntax", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (args[0] == "/?")
            {
                MessageBox.Show("SystemInfo [SystemName] [Admin] [Password] (Optional)[Path] \nFor comparing files:\nsysteminfo /c file1.xml file2.xml result.xml\nsysteminfo /compare file1.xml file2.xml result.xml", "Help", MessageBoxButtons.OK, MessageBoxIcon.Information);

            }
            else
            {
                // Fewer than three arguments cannot supply the system name, administrator and
                // password.
                if (args.Length < 3)
                {
                    MessageBox.Show("For Help SystemInfo /?", "Incorrect Syntax", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    systemName = args[0];
                    admin = args[1];
                    password = args[2];

                    if (args.Length == 4)
                    {
                        Path = args[3];
                    }
                    else
                    {
                        // The folder is relative to the current working directory, which need not
                        // be the program's own folder.
                        Directory.CreateDirectory("XMLFiles");
                        Path = "XMLFiles" + "\\";
                    }
                    try
                    {
                        // Dns.Resolve accepts a host name or an address string, and only the first
                        // resolved address is kept. Any failure shows the message and ends the
                        // run.
                        ipAddress = Dns.Resolve(systemName).AddressList[0].ToString();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, "Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    // ShowDialog blocks Main until the ProgressBar form closes.
                    ProgressBar pb = new ProgressBar();
                    pb.ShowDialog();
                }
            }
            
        }
    }
}
