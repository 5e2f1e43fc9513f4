/*
 * Collects hardware, software and runtime facts through WMI queries on a given scope. It flattens
 * them into a five-column string DataTable of CategoryID, ItemHeader, ItemSub, Item and Value
 * rows. getComputerDetails is the entry point: for each of the Summary, Directory, Services and
 * Process sections it asks CustmCheck, with the caller's table, whether that section should run.
 * Each section adds rows through getRow, through GetSubRow or by hand. getProcessCollection
 * queries through the Mgmt1 field rather than a parameter, so getComputerDetails copies its scope
 * into that field before calling it. Failures are caught and swallowed block by block, so a query
 * that throws loses the rest of its own block's rows, while rows already added and other blocks
 * remain.
 */
using System;
using System.Management;
using System.Net;

namespace COMPUTER
{
    /// <summary>
    /// Holds the scope used by getProcessCollection and the loaded flag; getComputerDetails does
    /// the collecting and returns a newly built table on each call.
    /// </summary>
    public class computer
    {
        /// <summary>
        /// Backs the Loaded property; the Process section of getComputerDetails sets it to false
        /// when it finishes, whether or not its queries succeeded.
        /// </summary>
        public bool boolLoaded;

        /// <summary>
        /// Backing store for the private ProcessID property.
        /// </summary>
        private string stringProcessID;

        /// <summary>
        /// Scope read by getProcessCollection. It starts as a default-constructed scope and is
        /// replaced by the caller's scope inside getComputerDetails, first in the OS block and
        /// again before the Process section, so the process queries go to the same machine as the
        /// other queries.
        /// </summary>
        ManagementScope Mgmt1 = new ManagementScope();



        /// <summary>
        /// Builds a row but does not add it: the caller supplies header h, sub-heading si, display
        /// label s and the WMI property name i, and must add the returned row to dt itself. A null
        /// property value becomes an empty string. If reading the property throws, Value is also
        /// set to empty, so the exception does not escape. For example, getRow(dt, "Summary",
        /// "Computer", "System Name", "Name", obj) yields Computer, Summary, Computer, System Name
        /// and obj's Name.
        /// </summary>
        public System.Data.DataRow getRow(System.Data.DataTable dt, string h, string si, string s, string i, ManagementObject queryObj)
        {
            System.Data.DataRow r = dt.NewRow();
            r["CategoryID"] = "Computer";
            r["ItemHeader"] = h;
            r["ItemSub"] = si;
            r["Item"] = s;
            try
            {
                if (queryObj[i] != null)
                {
                    r["Value"] = queryObj[i].ToString();
                }
                else
                    r["Value"] = "";
            }
            catch (Exception)
            {
                // The lower-case "value" still reaches the Value column, because DataTable
                // column-name lookup falls back to a case-insensitive match; the same holds for
                // the other lower-case names in this class.
                r["value"] = "";
            }
            return r;
        }
        /// <summary>
        /// Works like getRow, but one string i serves both as the Item label and as the property to
        /// read, so the Item column holds the raw property name, such as "StartMode". The caller
        /// passes the owning object's identifying value as si, which groups several property rows
        /// under one directory or service. A null property makes ToString throw, and the catch
        /// turns that into an empty Value; the row is returned without being added.
        /// </summary>
        public System.Data.DataRow GetSubRow(System.Data.DataTable dt, string ih, string si, string i, ManagementObject v)
        {

            System.Data.DataRow r = dt.NewRow();
            r["CategoryID"] = "Computer";
            r["ItemHeader"] = ih;
            r["ItemSub"] = si;
            r["Item"] = i;
            try
            {
                r["Value"] = v[i].ToString();
            }
            catch (Exception)
            {
                r["Value"] = "";
            }
            return r;
        }
        /// <summary>
        /// Builds a fresh table from TABLE.dTable and fills it section by section. Cdt is only
        /// passed to CustmCheck, whose result for each section name decides whether that section
        /// runs. Sections run in the fixed order Summary, Directory, Services, Process, so rows
        /// appear in that order. Within Summary they follow the order of the blocks below. Mgmt is
        /// the scope for every query except those in the Process section, which go through
        /// getProcessCollection and therefore through Mgmt1.
        /// </summary>
        public System.Data.DataTable getComputerDetails(System.Data.DataTable Cdt, ManagementScope Mgmt)
        {
            DataTableFilelds.TABLE dTable = new DataTableFilelds.TABLE();
            System.Data.DataTable dt = dTable.dTable();
            GetRow.getrow g = new GetRow.getrow();
            bool sum = g.CustmCheck(Cdt, "Summary");
            if (sum)
            {
                #region os
                try
                {
                    // One set of three rows, Caption, Manufacturer and Organization, is added for
                    // each object this query returns.
                    ObjectQuery getOSInfo = new ObjectQuery("SELECT * FROM Win32_OperatingSystem");
                    ManagementObjectSearcher OSSearcher = new ManagementObjectSearcher(Mgmt, getOSInfo);
                    ManagementObjectCollection OSCollection = OSSearcher.Get();


                    // Copying the scope here points getProcessCollection at the same machine; the
                    // Process section sets it again, because that section needs it even when
                    // Summary is not selected.
                    Mgmt1 = Mgmt;
                    try
                    {
                        foreach (ManagementObject queryObj in OSCollection)
                        {
                            System.Data.DataRow r = getRow(dt, "Summary", "Computer", "Operating System", "Caption", queryObj);
                            dt.Rows.Add(r);
                            r = getRow(dt, "Summary", "Computer", "OS Manufacture", "Manufacturer", queryObj);
                            dt.Rows.Add(r);
                            r = getRow(dt, "Summary", "Computer", "Organization", "Organization", queryObj);
                            dt.Rows.Add(r);
                        }
                    }
                    catch (Exception)
                    {
                        sum = false;
                    }
                }
                catch (Exception)
                {
                }
                #endregion

                #region sysname,domain,systemtype,manufacturer,username
                try
                {
                    // Reads name, domain, system type and the logged-on user; any of these that is
                    // null is stored as an empty Value by getRow.
                    ObjectQuery getComputerInfo = new ObjectQuery("SELECT * FROM Win32_ComputerSystem ");
                    ManagementObjectSearcher OSSearcher = new ManagementObjectSearcher(Mgmt, getComputerInfo);
                    ManagementObjectCollection OSCollection = OSSearcher.Get();
                    foreach (ManagementObject queryObj in OSCollection)
                    {
                        System.Data.DataRow r = getRow(dt, "Summary", "Computer", "System Name", "Name", queryObj);
                        dt.Rows.Add(r);
                        r = getRow(dt, "Summary", "Computer", "Log On Domain", "Domain", queryObj);
                        dt.Rows.Add(r);
                        r = getRow(dt, "Summary", "Computer", "SystemType", "SystemType", queryObj);
                        dt.Rows.Add(r);
                        r = getRow(dt, "Summary", "Computer", "Current UserName", "UserName", queryObj);
                        dt.Rows.Add(r);
                    }
                }
                catch (Exception)
                {
                }

                #endregion




                #region motherboard
                try
                {
                    // The motherboard, processor, baseboard and BIOS blocks each add one row per
                    // returned object under ItemSub Motherboard, so a machine reporting two
                    // processor objects gets two Processor rows.
                    ObjectQuery getMotherboardInfo = new ObjectQuery("SELECT * FROM Win32_MotherboardDevice");
                    ManagementObjectSearcher OSSearcher = new ManagementObjectSearcher(Mgmt, getMotherboardInfo);
                    ManagementObjectCollection OSCollection = OSSearcher.Get();
                    foreach (ManagementObject queryObj in OSCollection)
                    {
                        System.Data.DataRow r = getRow(dt, "Summary", "Motherboard", "Motherboard Name", "Caption", queryObj);
                        dt.Rows.Add(r);
                    }
                }
                catch (Exception)
                {
                }
                #endregion

                #region processor
                try
                {
                    ObjectQuery getProcessorInfo = new ObjectQuery("SELECT * FROM Win32_Processor");
                    ManagementObjectSearcher OSSearcher = new ManagementObjectSearcher(Mgmt, getProcessorInfo);
                    ManagementObjectCollection OSCollection = OSSearcher.Get();
                    foreach (ManagementObject queryObj in OSCollection)
                    {
                        System.Data.DataRow r = getRow(dt, "Summary", "Motherboard", "Processor", "Name", queryObj);
                        dt.Rows.Add(r);
                    }
                }
                catch (Exception)
                {
                }

                #endregion

                #region baseboard
                try
                {
                    ObjectQuery getBaseBoardInfo = new ObjectQuery("SELECT * FROM Win32_BaseBoard");
                    ManagementObjectSearcher OSSearcher = new ManagementObjectSearcher(Mgmt, getBaseBoardInfo);
                    ManagementObjectCollection OSCollection = OSSearcher.Get();
                    foreach (ManagementObject queryObj in OSCollection)
                    {
                        // The BaseBoard Name row is filled from the Manufacturer property.
                        System.Data.DataRow r = getRow(dt, "Summary", "Motherboard", "BaseBoard Name", "Manufacturer", queryObj);
                        dt.Rows.Add(r);
                    }
                }
                catch (Exception)
                {
                }

                #endregion
                #region BIOS
                try
                {
                    ObjectQuery getBIOSInfo = new ObjectQuery("SELECT * FROM Win32_BIOS");
                    ManagementObjectSearcher OSSearcher = new ManagementObjectSearcher(Mgmt, getBIOSInfo);
                    ManagementObjectCollection OSCollection = OSSearcher.Get();
                    foreach (ManagementObject queryObj in OSCollection)
                    {
                        System.Data.DataRow r = getRow(dt, "Summary", "Motherboard", "BIOS Name", "Name", queryObj);
                        dt.Rows.Add(r);
                    }
                }
                catch (Exception)
                {
                }

                #endregion

                #region Memory
                try
                {
                    // Queries Win32_ComputerSystem again in a separate block, so a failure here
                    // loses only the memory row. The row is built by hand because its Value is
                    // computed rather than copied from a property.
                    ObjectQuery getMemoryInfo = new ObjectQuery("SELECT * FROM Win32_ComputerSystem");
                    ManagementObjectSearcher OSSearcher = new ManagementObjectSearcher(Mgmt, getMemoryInfo);
                    ManagementObjectCollection OSCollection = OSSearcher.Get();
                    foreach (ManagementObject queryObj in OSCollection)
                    {
                        System.Data.DataRow r = dt.NewRow();
                        r["CategoryID"] = "Computer";
                        r["ItemHeader"] = "Summary";
                        r["ItemSub"] = "Motherboard";
                        r["Item"] = "System Memory";
                        // The property is read in bytes, so dividing twice by 1024 gives megabytes;
                        // for example 4294967296 becomes 4096 (MB). Integer division drops any
                        // remainder.
                        Int64 totalMemory = Convert.ToInt64(queryObj["TotalPhysicalMemory"]);
                        // A null TotalPhysicalMemory converts to 0, so the row reads "0 (MB)"
                        // instead of being skipped.
                        Int64 totalMemoryInMB = (totalMemory / 1024 / 1024);
                        r["Value"] = totalMemoryInMB + " (MB)";
                        dt.Rows.Add(r);
                    }
                }
                catch (Exception)
                {
                }

                #endregion

                #region Communication Port 1

                try
                {
                    // Serial ports here and parallel ports in the next block share the Item label
                    // "Communication Port" and are listed together, one row per port.
                    ObjectQuery getPortInfo = new ObjectQuery("SELECT * FROM Win32_SerialPort");
                    ManagementObjectSearcher OSSearcher = new ManagementObjectSearcher(Mgmt, getPortInfo);
                    ManagementObjectCollection OSCollection = OSSearcher.Get();
                    foreach (ManagementObject queryObj in OSCollection)
                    {
                        System.Data.DataRow r = getRow(dt, "Summary", "Motherboard", "Communication Port", "Name", queryObj);
                        dt.Rows.Add(r);
                    }
                }
                catch (Exception)
                {
                }

                #endregion

                #region Communication Port 2

                try
                {
                    ObjectQuery getPortInfo = new ObjectQuery("SELECT * FROM Win32_ParallelPort");
                    ManagementObjectSearcher OSSearcher = new ManagementObjectSearcher(Mgmt, getPortInfo);
                    ManagementObjectCollection OSCollection = OSSearcher.Get();
                    foreach (ManagementObject queryObj in OSCollection)
                    {
                        System.Data.DataRow r = getRow(dt, "Summary", "Motherboard", "Communication Port", "Name", queryObj);
                        dt.Rows.Add(r);
                    }
                }
                catch (Exception)
                {
                }

                #endregion



                #region Video Adapter
                try
                {
                    // Each video controller gives two rows with the same Item label "Video
                    // Adapter": the first holds Name, the second VideoProcessor.
                    ObjectQuery getVideoInfo = new ObjectQuery("SELECT * FROM Win32_VideoController");
                    ManagementObjectSearcher OSSearcher = new ManagementObjectSearcher(Mgmt, getVideoInfo);
                    ManagementObjectCollection OSCollection = OSSearcher.Get();
                    foreach (ManagementObject queryObj in OSCollection)
                    {
                        System.Data.DataRow r = getRow(dt, "Summary", "Display", "Video Adapter", "Name", queryObj);
                        dt.Rows.Add(r);
                        r = getRow(dt, "Summary", "Display", "Video Adapter", "VideoProcessor", queryObj);
                        dt.Rows.Add(r);
                    }
                }
                catch (Exception)
                {
                }

                #endregion

                #region SoundDevice
                try
                {
                    ObjectQuery getSoundInfo = new ObjectQuery("SELECT * FROM Win32_SoundDevice");
                    ManagementObjectSearcher OSSearcher = new ManagementObjectSearcher(Mgmt, getSoundInfo);
                    ManagementObjectCollection OSCollection = OSSearcher.Get();
                    foreach (ManagementObject queryObj in OSCollection)
                    {
                        System.Data.DataRow r = getRow(dt, "Summary", "Multimedia", "Sound Adapter", "Name", queryObj);
                        dt.Rows.Add(r);
                    }
                }
                catch (Exception)
                {
                }

                #endregion

                #region FloppyDrive
                try
                {
                    // The floppy, disk, CD-ROM and tape blocks add one row per drive under ItemSub
                    // Storage; when no drive of a kind is present, that kind gets no row at all
                    // rather than an empty one.
                    ObjectQuery getFloppyInfo = new ObjectQuery("SELECT * FROM Win32_FloppyDrive");
                    ManagementObjectSearcher OSSearcher = new ManagementObjectSearcher(Mgmt, getFloppyInfo);
                    ManagementObjectCollection OSCollection = OSSearcher.Get();
                    foreach (ManagementObject queryObj in OSCollection)
                    {
                        System.Data.DataRow r = getRow(dt, "Summary", "Storage", "Floppy Drive", "Name", queryObj);
                        dt.Rows.Add(r);

                    }
                }
                catch (Exception)
                {
                }

                #endregion

                #region DiskDrive
                try
                {
                    ObjectQuery getDiskDriveInfo = new ObjectQuery("SELECT * FROM Win32_DiskDrive");
                    ManagementObjectSearcher OSSearcher = new ManagementObjectSearcher(Mgmt, getDiskDriveInfo);
                    ManagementObjectCollection OSCollection = OSSearcher.Get();
                    foreach (ManagementObject queryObj in OSCollection)
                    {
                        System.Data.DataRow r = getRow(dt, "Summary", "Storage", "Disk Drive", "Name", queryObj);
                        dt.Rows.Add(r);

                    }
                }
                catch (Exception)
                {
                }

                #endregion

                #region CDROMDrive
                try
                {
                    ObjectQuery getCDROMDriveInfo = new ObjectQuery("SELECT * FROM Win32_CDROMDrive");
                    ManagementObjectSearcher OSSearcher = new ManagementObjectSearcher(Mgmt, getCDROMDriveInfo);
                    ManagementObjectCollection OSCollection = OSSearcher.Get();
                    foreach (ManagementObject queryObj in OSCollection)
                    {
                        System.Data.DataRow r = getRow(dt, "Summary", "Storage", "CDROM Drive", "Name", queryObj);
                        dt.Rows.Add(r);

                    }
                }
                catch (Exception)
                {
                }

                #endregion

                #region TapeDrive
                try
                {
                    ObjectQuery getTapeDriveInfo = new ObjectQuery("SELECT * FROM Win32_TapeDrive");
                    ManagementObjectSearcher OSSearcher = new ManagementObjectSearcher(Mgmt, getTapeDriveInfo);
                    ManagementObjectCollection OSCollection = OSSearcher.Get();
                    foreach (ManagementObject queryObj in OSCollection)
                    {
                        System.Data.DataRow r = getRow(dt, "Summary", "Storage", "Tape Drive", "Name", queryObj);
                        dt.Rows.Add(r);

                    }
                }
                catch (Exception)
                {
                }

                #endregion

                #region Input Device
                #region Keyboard
                try
                {
                    // Keyboard rows take the Description property rather than Name.
                    ObjectQuery getInputInfo = new ObjectQuery("SELECT * FROM Win32_Keyboard");

                    ManagementObjectSearcher OSSearcher = new ManagementObjectSearcher(Mgmt, getInputInfo);

                    ManagementObjectCollection OSCollection = OSSearcher.Get();


                    foreach (ManagementObject queryObj in OSCollection)
                    {
                        System.Data.DataRow r = getRow(dt, "Summary", "Input", "Keyboard", "Description", queryObj);
                        dt.Rows.Add(r);

                    }
                }
                catch (Exception)
                {
                }

                #endregion

                #region Mouse
                try
                {
                    // Every pointing device returned is labelled "Mouse", one row each.
                    ObjectQuery getMouseInfo = new ObjectQuery("SELECT * FROM Win32_PointingDevice");

                    ManagementObjectSearcher OSSearcher = new ManagementObjectSearcher(Mgmt, getMouseInfo);

                    ManagementObjectCollection OSCollection = OSSearcher.Get();


                    foreach (ManagementObject queryObj in OSCollection)
                    {
                        System.Data.DataRow r = getRow(dt, "Summary", "Input", "Mouse", "Name", queryObj);
                        dt.Rows.Add(r);

                    }
                }
                catch (Exception)
                {
                }
                #endregion


                #endregion


                #region Logical Disk
                try
                {
                    // Adds one row per logical disk, with Item set to "disk" plus its Name, for
                    // example "diskC:". Size goes through the same two divisions as memory:
                    // 107374182400 / 1024 = 104857600, then / 1024 = 102400, giving "102400 (MB)".
                    // A null Size converts to 0 and reads "0 (MB)".
                    ObjectQuery getLogicalDiskInfo = new ObjectQuery("SELECT * FROM Win32_LogicalDisk");

                    ManagementObjectSearcher LogicalSearcher = new ManagementObjectSearcher(Mgmt, getLogicalDiskInfo);

                    ManagementObjectCollection LogicalCollection = LogicalSearcher.Get();


                    foreach (ManagementObject queryObj in LogicalCollection)
                    {
                        System.Data.DataRow r = dt.NewRow();
                        r["CategoryID"] = "Computer";
                        r["ItemHeader"] = "Summary";
                        r["ItemSub"] = "partitions";
                        r["Item"] = "disk" + queryObj["Name"];
                        Int64 total = Convert.ToInt64(queryObj["Size"]);
                        Int64 totalin = (total / 1024);
                        Int64 totalinMB = (totalin / 1024);
                        r["Value"] = totalinMB + " (MB)";
                        dt.Rows.Add(r);

                    }
                }
                catch (Exception)
                {
                }

                #endregion


                #region IPaddress

                try
                {

                    // Only IP-enabled adapters are returned, and the break below reports just the
                    // first of them, so at most one IP row and one MAC row are added. If parsing
                    // that adapter's address throws, the outer catch ends the loop before any row
                    // is added, and no later adapter is tried.
                    ObjectQuery getNetworkConfigInfo = new ObjectQuery("SELECT * FROM Win32_NetworkAdapterConfiguration WHERE IPEnabled = 'TRUE'");

                    ManagementObjectSearcher MACSearcher = new ManagementObjectSearcher(Mgmt, getNetworkConfigInfo);

                    ManagementObjectCollection QueryCollect = MACSearcher.Get();

                    foreach (ManagementObject queryObj in QueryCollect)
                    {
                        // The IP is read from the same adapter as the MAC reported below; the first
                        // address in its list is its IPv4 one.
                        IPAddress ipAddress1 = IPAddress.Parse(((string[])queryObj["IPAddress"])[0]);
                        System.Data.DataRow r;
                        r = dt.NewRow();
                        r["CategoryID"] = "Computer";
                        r["ItemHeader"] = "Summary";
                        r["ItemSub"] = "Network";
                        r["Item"] = "Primary IP Address";
                        try
                        {
                            // If storing the address throws, the exception message is written as
                            // Value, so the row is still added.
                            r["Value"] = ipAddress1;
                        }
                        catch (Exception ex)
                        {

                            r["value"] = ex.Message;
                        }
                        dt.Rows.Add(r);

                        r = dt.NewRow();
                        r["CategoryID"] = "Computer";
                        r["ItemHeader"] = "Summary";
                        r["ItemSub"] = "Network";
                        r["Item"] = "Primary MAC Address";
                        try
                        {
                            // A null MACAddress makes ToString throw; the catch stores the
                            // exception message as Value instead of dropping the row.
                            r["Value"] = queryObj["MACAddress"].ToString();
                        }
                        catch (Exception ex)
                        {

                            r["value"] = ex.Message;
                        }
                        dt.Rows.Add(r);
                        break;
                    }
                }
                catch (Exception)
                {

                }

                #endregion

                #region Network Adapter
                try
                {
                    // Unfiltered adapter query; the break keeps only the first adapter returned,
                    // with no matching against the IP-enabled adapter above.
                    ObjectQuery getNetworkinfo = new ObjectQuery("SELECT * FROM Win32_NetworkAdapter");

                    ManagementObjectSearcher OSSearcher = new ManagementObjectSearcher(Mgmt, getNetworkinfo);

                    ManagementObjectCollection OSCollection = OSSearcher.Get();

                    foreach (ManagementObject queryObj in OSCollection)
                    {
                        System.Data.DataRow r = getRow(dt, "Summary", "Network", "Network Adapter", "Name", queryObj);
                        dt.Rows.Add(r);
                        break;
                    }
                }
                catch (Exception)
                {
                }

                #endregion



                #region Printer
                try
                {
                    // The printer and USB controller blocks add one row per object returned under
                    // ItemSub Peripherals.
                    ObjectQuery getPrinterInfo = new ObjectQuery("SELECT * FROM Win32_Printer");
                    ManagementObjectSearcher OSSearcher = new ManagementObjectSearcher(Mgmt, getPrinterInfo);
                    ManagementObjectCollection OSCollection = OSSearcher.Get();
                    foreach (ManagementObject queryObj in OSCollection)
                    {
                        System.Data.DataRow r = getRow(dt, "Summary", "Peripherals", "Printer", "Name", queryObj);
                        dt.Rows.Add(r);
                    }
                }
                catch (Exception)
                {
                }

                #endregion

                #region USBController
                try
                {
                    ObjectQuery getUsbInfo = new ObjectQuery("SELECT * FROM Win32_USBController");
                    ManagementObjectSearcher OSSearcher = new ManagementObjectSearcher(Mgmt, getUsbInfo);
                    ManagementObjectCollection OSCollection = OSSearcher.Get();
                    foreach (ManagementObject queryObj in OSCollection)
                    {
                        System.Data.DataRow r = getRow(dt, "Summary", "Peripherals", "USB Devise", "Name", queryObj);
                        dt.Rows.Add(r);
                    }
                }
                catch (Exception)
                {
                }

                #endregion
            }

            // Checked independently of Summary, so any combination of sections can be produced;
            // with no section selected, the table comes back with its columns but no rows.
            bool direct = g.CustmCheck(Cdt, "Directory");
            if (direct)
            {
                #region Directory
                try
                {
                    // Adds five rows for every directory the query returns. A null FileName makes
                    // the ToString call throw before the row is built, and the outer catch then
                    // ends the whole loop, keeping the rows added so far.
                    ObjectQuery getDirectoryInfo = new ObjectQuery("SELECT * FROM Win32_Directory");

                    ManagementObjectSearcher OSSearcher = new ManagementObjectSearcher(Mgmt, getDirectoryInfo);

                    ManagementObjectCollection OSCollection = OSSearcher.Get();

                    foreach (ManagementObject queryObj in OSCollection)
                    {
                        // All rows of one directory share its FileName as ItemSub, with Item
                        // naming the property read: FileName, Drive, Path, Readable, Writeable.
                        System.Data.DataRow r = GetSubRow(dt, "Directory", queryObj["FileName"].ToString(), "FileName", queryObj);
                        dt.Rows.Add(r);

                        r = GetSubRow(dt, "Directory", queryObj["FileName"].ToString(), "Drive", queryObj);
                        dt.Rows.Add(r);

                        r = GetSubRow(dt, "Directory", queryObj["FileName"].ToString(), "Path", queryObj);
                        dt.Rows.Add(r);

                        r = GetSubRow(dt, "Directory", queryObj["FileName"].ToString(), "Readable", queryObj);
                        dt.Rows.Add(r);

                        r = GetSubRow(dt, "Directory", queryObj["FileName"].ToString(), "Writeable", queryObj);
                        dt.Rows.Add(r);

                    }
                }
                catch (Exception)
                {
                }
                #endregion

            }

            bool serv = g.CustmCheck(Cdt, "Services");
            if (serv)
            {

                #region Services
                try
                {
                    // Each service yields five rows grouped under its DisplayName: DisplayName,
                    // State, Description, StartMode and ProcessId. A service with no Description
                    // gets an empty Value from GetSubRow, but a null DisplayName throws in the
                    // argument itself, and the inner catch stops the enumeration, keeping the rows
                    // already added.
                    ObjectQuery getServicesInfo = new ObjectQuery("SELECT * FROM Win32_Service");
                    ManagementObjectSearcher OSSearcher = new ManagementObjectSearcher(Mgmt, getServicesInfo);
                    ManagementObjectCollection OSCollection = OSSearcher.Get();

                    try
                    {
                        foreach (ManagementObject queryObj in OSCollection)
                        {
                            System.Data.DataRow r = GetSubRow(dt, "Services",queryObj["DisplayName"].ToString(),"DisplayName" , queryObj);
                            dt.Rows.Add(r);

                            r = GetSubRow(dt, "Services",  queryObj["DisplayName"].ToString(),  "State", queryObj);
                            dt.Rows.Add(r);

                            r = GetSubRow(dt, "Services", queryObj["DisplayName"].ToString(), "Description", queryObj);
                            dt.Rows.Add(r);

                            r = GetSubRow(dt, "Services", queryObj["DisplayName"].ToString(), "StartMode", queryObj);
                            dt.Rows.Add(r);

                            r = GetSubRow(dt, "Services", queryObj["DisplayName"].ToString(), "ProcessId", queryObj);
                            dt.Rows.Add(r);

                        }
                    }
                    catch (Exception)
                    {
                    }

                }
                catch (Exception)
                {
                }
                #endregion
            }

            bool proc = g.CustmCheck(Cdt, "Process");
            if (proc)
            {
                #region Process

                if (proc)
                {
                    // Must come before the getProcessCollection calls below, which query through
                    // Mgmt1; without it they would use whatever scope Mgmt1 last held.
                    Mgmt1 = Mgmt;
                    // pD maps process ID strings to name, IDs and owner, and PPD maps ID strings
                    // to performance counters; the report loop joins the two by that ID string.
                    ProcessesDictionary.ProcessesDictionary pD = new ProcessesDictionary.ProcessesDictionary();
                    ProcessesPerformanceDictionary.Dictionary PPD = new ProcessesPerformanceDictionary.Dictionary();
                    ManagementOperationObserver ob = new ManagementOperationObserver();
                    completionHandler.MyHandler CompletionHandler = new completionHandler.MyHandler();
                    ob.ObjectReady += new ObjectReadyEventHandler(CompletionHandler.Done);

                    try
                    {

                        // If the query fails, getProcessCollection returns null and the foreach
                        // throws, so the catch at the end of this block skips every process row.
                        ManagementObjectCollection queryCollection = getProcessCollection("SELECT * FROM Win32_Process");

                        foreach (ManagementObject queryObj in queryCollection)
                        {
                            ProcessesDictionary.ProcessesInfo pInfo = new ProcessesDictionary.ProcessesInfo();
                            ProcessesDictionary.structProcessInfo stPI = new ProcessesDictionary.structProcessInfo();
                            stPI.stringName = queryObj["Name"].ToString();
                            stPI.stringProcessID = queryObj["ProcessID"].ToString();
                            stPI.stringParentProcessID = queryObj["ParentProcessID"].ToString();

                            // GetOwner is a Win32_Process method; a ReturnValue of 0 means success
                            // and supplies User, while any non-zero code leaves the owner empty.
                            ManagementBaseObject outParams = queryObj.InvokeMethod("GetOwner", null, null);

                            if (outParams["ReturnValue"].ToString() == "0")
                            {
                                stPI.stringUserName = outParams["User"].ToString();
                            }
                            else
                            {
                                stPI.stringUserName = "";
                            }
                            pInfo.Value = stPI;
                            // Keyed by the ProcessID string so that it lines up with the IDProcess
                            // keys of the counter dictionary.
                            pD.Add(queryObj["ProcessID"].ToString(), pInfo);
                        }

                        //// Capture operating system version on which this code is run
                        String OSCaption = "";
                        // Starts at 0 rather than -1, so if the OS query returns no object, the
                        // check below picks the raw counter class; with several objects, the last
                        // caption decides.
                        int win2000Index = 0;

                        ManagementObjectCollection OSCollection = getProcessCollection("SELECT * FROM Win32_OperatingSystem");
                        foreach (ManagementObject queryObj in OSCollection)
                        {
                            OSCaption = queryObj["Caption"].ToString();
                            // win2000Index holds the index of "2000" in the OS caption, or -1
                            // when it is absent. Windows 2000 has no formatted counters, so only
                            // it gets raw counter values; XP and every later system get the
                            // formatted ones.
                            win2000Index = OSCaption.LastIndexOf("2000");
                        }

                        ManagementObjectCollection perfCollection;
                        // For a caption such as "Microsoft Windows 2000 Professional", LastIndexOf
                        // returns 18 and the raw class is queried; a caption without "2000" gives
                        // -1 and the formatted class.
                        if (win2000Index < 0)
                        {
                            perfCollection = getProcessCollection("SELECT * FROM Win32_PerfFormattedData_PerfProc_Process");
                        }
                        else
                        {
                            perfCollection = getProcessCollection("SELECT * FROM Win32_PerfRawData_PerfProc_Process");
                        }

                        foreach (ManagementObject queryObj in perfCollection)
                        {
                            ProcessesPerformanceDictionary.ProcessPerf PPF = new ProcessesPerformanceDictionary.ProcessPerf();
                            ProcessesPerformanceDictionary.structPerformance SPI = new ProcessesPerformanceDictionary.structPerformance();
                            // PercentProcessorTime from the raw class, read on Windows 2000 only,
                            // is a cumulative counter, not a percentage.
                            SPI.stringPercentProcessorTime = queryObj.Properties["PercentProcessorTime"].Value.ToString();
                            // VirtualBytes is stored as the raw byte count string, with none of
                            // the MB conversion used in Summary.
                            SPI.stringVirtualBytes = queryObj["VirtualBytes"].ToString();
                            PPF.Value = SPI;
                            // Keyed by IDProcess so the report loop can look up each process by
                            // the same ID string that pD uses.
                            PPD.Add(queryObj["IDProcess"].ToString(), PPF);
                            PPF = null;
                        }

                        // Scratch arrays reused for every process: slot 0 holds the name, 1 the
                        // owner, 2 cpu, 3 memory and 4 the ID, with the matching labels in the
                        // Desc array. Each slot is rewritten for every process, either in the try
                        // or in the catch, so no value carries over from the previous process.
                        String[] stringArrayTemp = new String[5];
                        String[] stringArrayTempDesc = new String[5];

                        foreach (string k in pD)
                        {
                            ProcessesDictionary.structProcessInfo stPI = pD[k].Value;
                            stringArrayTemp[0] = stPI.stringName;
                            stringArrayTempDesc[0] = "Name";

                            stringArrayTemp[4] = stPI.stringProcessID;
                            stringArrayTempDesc[4] = "ProcessId";

                            stringArrayTemp[1] = stPI.stringUserName;
                            stringArrayTempDesc[1] = "OwnerName";


                            // A NullReferenceException from the counter lookup sets both cpu and
                            // MemoryUsage to "0"; any other exception type leaves the whole loop
                            // through the outer catch.
                            try
                            {
                                stringArrayTemp[2] = PPD[stPI.stringProcessID].Value.stringPercentProcessorTime;
                                stringArrayTempDesc[2] = "cpu";

                                stringArrayTemp[3] = PPD[stPI.stringProcessID].Value.stringVirtualBytes;
                                stringArrayTempDesc[3] = "MemoryUsage";
                            }
                            catch (NullReferenceException)
                            {
                                stringArrayTempDesc[2] = "cpu";
                                stringArrayTemp[2] = "0";

                                stringArrayTempDesc[3] = "MemoryUsage";
                                stringArrayTemp[3] = "0";
                            }

                            // Emits five rows per process in slot order, Name, OwnerName, cpu,
                            // MemoryUsage and ProcessId, all sharing the ItemSub name(ID), for
                            // example "svchost.exe(1234)".
                            for (int i = 0; i <= (stringArrayTemp.Length - 1); i++)
                            {
                                System.Data.DataRow r = dt.NewRow();
                                r["CategoryID"] = "Computer";
                                r["ItemHeader"] = "Process";
                                r["ItemSub"] = stringArrayTemp[0] + "(" + stringArrayTemp[4] + ")";

                                r["item"] = stringArrayTempDesc[i];
                                r["value"] = stringArrayTemp[i];
                                dt.Rows.Add(r);
                            }
                        }


                    }
                    catch (Exception)
                    {
                    }
                    // Runs after the try whether or not it completed, emptying both dictionaries
                    // and clearing the loaded flag.
                    pD.Clear();
                    pD = null;
                    PPD.Clear();
                    PPD = null;
                    boolLoaded = false;

                }
                #endregion
            }

            return (dt);
        }
        /// <summary>
        /// Runs stringQuery against Mgmt1, not a passed scope, so callers must set Mgmt1 first. An
        /// exception thrown by Get is swallowed and null is returned, which makes a caller's
        /// foreach throw.
        /// </summary>
        public ManagementObjectCollection getProcessCollection(String stringQuery)
        {
            ManagementObjectSearcher objectSearcher;
            ManagementObjectCollection objSearcherCollection = null;
            ObjectQuery query = new ObjectQuery(stringQuery);
            objectSearcher = new ManagementObjectSearcher(Mgmt1, query);
            try
            {
                objSearcherCollection = objectSearcher.Get();
            }
            catch (Exception)
            {
            }
            return objSearcherCollection;
        }

        /// <summary>
        /// Private wrapper around stringProcessID.
        /// </summary>
        private String ProcessID
        {
            get
            { return stringProcessID; }
            set
            { stringProcessID = value; }
        }

        /// <summary>
        /// Read-only view of boolLoaded.
        /// </summary>
        public Boolean Loaded
        {
            get { return this.boolLoaded; }
        }
    }

}
