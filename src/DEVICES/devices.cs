/*
 * Collects storage-device and printer details over WMI into one DataTable, one row per reported
 * property. getDeviceDetails first builds an empty table from DataTableFilelds.TABLE. It then asks
 * getrow.CustmCheck whether the caller's Cdt enables the "StorageDevices" group and the "Printer"
 * group. Each enabled group runs a fixed series of WQL queries against the caller's
 * ManagementScope. For every returned object, rows are made by getrow.getRow or getrow.addRow and
 * appended in code order, so the table holds one device after another, each with its properties in
 * the order written below.
 */
using System;
using System.Management;
using System.Data;
using GetRow;



namespace DEVICES
{
    public class devices
    {
       
        
        /// <summary>
        /// Cdt is only handed to CustmCheck, once per group name, and Mgmt is the scope every
        /// searcher runs in. Each query section has its own catch, so a failure in one section
        /// still lets the later sections run, and rows already added stay in the table. TableSys is
        /// returned in every case. If neither group is enabled, no rows are added here.
        /// </summary>
        public System.Data.DataTable getDeviceDetails(System.Data.DataTable Cdt, ManagementScope Mgmt)
        {
            // A fresh table is built on each call, so results from separate calls never share
            // rows. Every row below is created against this TableSys and then added to it.
            DataTableFilelds.TABLE sys = new DataTableFilelds.TABLE();
            DataTable TableSys = sys.dTable();

            // One getrow instance serves both group checks and all row building for this call.
            getrow r = new getrow();
            // If CustmCheck returns false for "StorageDevices", none of the five storage queries
            // run and the method goes straight to the printer check.
            bool DataCh = r.CustmCheck(Cdt, "StorageDevices");
            if (DataCh == true)
            {
                // These four locals are shared by the five storage sections. Each section
                // reassigns query, search and ManCol before use, so nothing carries from one query
                // into the next.
                DataRow dr;
                ObjectQuery query;
                ManagementObjectSearcher search;
                ManagementObjectCollection ManCol;

                #region InfoDiskDrive
                // The outer try covers building the query and calling Get. An exception here skips
                // only the disk-drive rows; the logical-disk section still runs.
                try
                {
                    //Win32_DiskDrive
                    query = new ObjectQuery("SELECT * FROM Win32_DiskDrive");
                    search = new ManagementObjectSearcher(Mgmt, query);
                    // Get returns the collection, but WMI objects may be fetched as the foreach
                    // enumerates. Errors can therefore surface inside the inner try rather than at
                    // this line.
                    ManCol = search.Get();

                    // If enumeration or any row-building call throws, the loop for this class
                    // ends. Drives after the failing one get no rows, while rows already added for
                    // earlier drives remain in TableSys.
                    try
                    {
                        foreach (ManagementObject Man in ManCol)
                        {

                            #region Disk Drive

                            // Man["Name"].ToString() is the key shared by all eight rows of one
                            // drive. If Name is null, ToString throws and the inner catch ends
                            // this loop. Each getRow call is handed Man and one property name, and
                            // the row it returns is added on the next line; nothing here adds it
                            // otherwise.
                            dr = r.getRow(TableSys, "Devices", "Storage Devices", Man["Name"].ToString(), "Name", Man);
                            TableSys.Rows.Add(dr);

                            dr = r.getRow(TableSys, "Devices", "Storage Devices", Man["Name"].ToString(), "DeviceID", Man);
                            TableSys.Rows.Add(dr);

                            // Size is passed to getRow unformatted here. The logical-disk and
                            // CD-ROM sections instead format it through convertToMB before adding
                            // it.
                            dr = r.getRow(TableSys, "Devices", "Storage Devices", Man["Name"].ToString(), "Size", Man);
                            TableSys.Rows.Add(dr);

                            dr = r.getRow(TableSys, "Devices", "Storage Devices", Man["Name"].ToString(), "Drive", Man);
                            TableSys.Rows.Add(dr);

                            dr = r.getRow(TableSys, "Devices", "Storage Devices", Man["Name"].ToString(), "Manufacturer", Man);
                            TableSys.Rows.Add(dr);

                            dr = r.getRow(TableSys, "Devices", "Storage Devices", Man["Name"].ToString(), "DriveIntegrity", Man);
                            TableSys.Rows.Add(dr);

                            dr = r.getRow(TableSys, "Devices", "Storage Devices", Man["Name"].ToString(), "MediaType", Man);
                            TableSys.Rows.Add(dr);

                            dr = r.getRow(TableSys, "Devices", "Storage Devices", Man["Name"].ToString(), "Status", Man);
                            TableSys.Rows.Add(dr);
                            #endregion
                        }
                    }
                    catch (Exception ex)
                    {

                    }
                }
                catch (Exception e)
                {

                }
                #endregion

                #region InfoLogicalDisk
                // Logical disks follow the same two-level try pattern, giving thirteen rows per
                // disk, but the key gets a prefix and two values are preformatted.
                try
                {

                    //Win32_LogicalDisk
                    query = new ObjectQuery("SELECT * FROM Win32_LogicalDisk");
                    search = new ManagementObjectSearcher(Mgmt, query);
                    ManCol = search.Get();

                    try
                    {
                        foreach (ManagementObject Man in ManCol)
                        {

                            #region Local Storage Drive

                            // The key is "logicalDisk" followed by the WMI Name. A logical disk
                            // named C: gets the key logicalDiskC:, which differs from the
                            // disk-drive keys above, since those are the bare Name.
                            dr = r.getRow(TableSys, "Devices", "Storage Devices", "logicalDisk" + Man["Name"].ToString(), "Name", Man);
                            TableSys.Rows.Add(dr);

                            dr = r.getRow(TableSys, "Devices", "Storage Devices", "logicalDisk" + Man["Name"].ToString(), "Caption", Man);
                            TableSys.Rows.Add(dr);


                            // convertToMB is given the property name "Size", the object and the
                            // argument 3, and " GB" is appended to its result. The CD-ROM section
                            // uses 2 with " MB". Because the value is already a finished string,
                            // it goes through addRow rather than getRow.
                            string value = (r.convertToMB("Size", Man, 3) + " GB");
                            // addRow takes the prepared string as its last argument, whereas
                            // getRow is handed Man and a property name.
                            dr = r.addRow(TableSys, "Devices", "Storage Devices", "logicalDisk" + Man["Name"].ToString(), "Size", value );
                            TableSys.Rows.Add(dr);


                            // FreeSpace is formatted exactly as Size, with argument 3 and the "
                            // GB" suffix, so the two rows for one disk use the same unit text.
                            string value2 = (r.convertToMB("FreeSpace", Man, 3) + " GB");
                            dr = r.addRow(TableSys, "Devices", "Storage Devices", "logicalDisk" + Man["Name"].ToString(), "FreeSpace", value2);
                            TableSys.Rows.Add(dr);

                            // The remaining logical-disk properties go through getRow unformatted,
                            // under the same prefixed key.
                            dr = r.getRow(TableSys, "Devices", "Storage Devices", "logicalDisk" + Man["Name"].ToString(), "DeviceID", Man);
                            TableSys.Rows.Add(dr);

                            dr = r.getRow(TableSys, "Devices", "Storage Devices", "logicalDisk" + Man["Name"].ToString(), "DriveType", Man);
                            TableSys.Rows.Add(dr);

                            dr = r.getRow(TableSys, "Devices", "Storage Devices", "logicalDisk" + Man["Name"].ToString(), "FileSystem", Man);
                            TableSys.Rows.Add(dr);

                            dr = r.getRow(TableSys, "Devices", "Storage Devices", "logicalDisk" + Man["Name"].ToString(), "MediaType", Man);
                            TableSys.Rows.Add(dr);

                            dr = r.getRow(TableSys, "Devices", "Storage Devices", "logicalDisk" + Man["Name"].ToString(), "SystemCreationClassName", Man);
                            TableSys.Rows.Add(dr);

                            dr = r.getRow(TableSys, "Devices", "Storage Devices", "logicalDisk" + Man["Name"].ToString(), "SystemName", Man);
                            TableSys.Rows.Add(dr);

                            dr = r.getRow(TableSys, "Devices", "Storage Devices", "logicalDisk" + Man["Name"].ToString(), "VolumeName", Man);
                            TableSys.Rows.Add(dr);

                            dr = r.getRow(TableSys, "Devices", "Storage Devices", "logicalDisk" + Man["Name"].ToString(), "Description", Man);
                            TableSys.Rows.Add(dr);

                            dr = r.getRow(TableSys, "Devices", "Storage Devices", "logicalDisk" + Man["Name"].ToString(), "CreationClassName", Man);
                            TableSys.Rows.Add(dr);
                            #endregion
                        }
                    }
                    catch (Exception ex)
                    { }
                }
                catch (Exception e)
                { }
                #endregion

                #region InfoCDROMDrive
                // CD-ROM drives use their bare Name as the key, as disk drives do, and give ten
                // rows per drive.
                try
                {
                    //Win32_CDROMDrive
                    query = new ObjectQuery("SELECT * FROM Win32_CDROMDrive");
                    search = new ManagementObjectSearcher(Mgmt, query);
                    ManCol = search.Get();

                    try
                    {
                        foreach (ManagementObject Man in ManCol)
                        {


                            #region CDROM drive

                            // The same Name lookup as in the disk-drive loop applies. A null Name
                            // ends this loop through the inner catch.
                            dr = r.getRow(TableSys, "Devices", "Storage Devices", Man["Name"].ToString(), "Name", Man);
                            TableSys.Rows.Add(dr);

                            dr = r.getRow(TableSys, "Devices", "Storage Devices", Man["Name"].ToString(), "DeviceID", Man);
                            TableSys.Rows.Add(dr);

                            dr = r.getRow(TableSys, "Devices", "Storage Devices", Man["Name"].ToString(), "Drive", Man);
                            TableSys.Rows.Add(dr);

                            dr = r.getRow(TableSys, "Devices", "Storage Devices", Man["Name"].ToString(), "DriveIntegrity", Man);
                            TableSys.Rows.Add(dr);

                            dr = r.getRow(TableSys, "Devices", "Storage Devices", Man["Name"].ToString(), "Manufacturer", Man);
                            TableSys.Rows.Add(dr);

                            dr = r.getRow(TableSys, "Devices", "Storage Devices", Man["Name"].ToString(), "MaxMediaSize", Man);
                            TableSys.Rows.Add(dr);

                            dr = r.getRow(TableSys, "Devices", "Storage Devices", Man["Name"].ToString(), "MediaType", Man);
                            TableSys.Rows.Add(dr);

                            // CD-ROM Size uses argument 2 and an " MB" suffix. The string is built
                            // first and then added through addRow.
                            string value3 =( r.convertToMB("Size", Man, 2) + " MB");
                            dr = r.addRow(TableSys, "Devices", "Storage Devices", Man["Name"].ToString(), "Size",value3 );
                            TableSys.Rows.Add(dr);

                            dr = r.getRow(TableSys, "Devices", "Storage Devices", Man["Name"].ToString(), "Availability", Man);
                            TableSys.Rows.Add(dr);

                            dr = r.getRow(TableSys, "Devices", "Storage Devices", Man["Name"].ToString(), "Status", Man);
                            TableSys.Rows.Add(dr);


                            #endregion
                        }
                    }
                    catch (Exception ex)
                    { }
                }
                catch (Exception e)
                { }
                #endregion

                #region InfoFloppyDrive
                // Floppy drives give nine rows per drive under the bare Name key, with Size read
                // unformatted through getRow.
                try
                {

                    //Win32_FloppyDrive
                    query = new ObjectQuery("SELECT * FROM Win32_FloppyDrive");
                    search = new ManagementObjectSearcher(Mgmt, query);
                    ManCol = search.Get();

                    try
                    {
                        foreach (ManagementObject Man in ManCol)
                        {

                            #region Floppy Drive

                            // The group labels "Devices" and "Storage Devices" are the same for
                            // all five storage classes. Only the key and the property name tell
                            // the rows apart.
                            dr = r.getRow(TableSys, "Devices", "Storage Devices", Man["Name"].ToString(), "Name", Man);
                            TableSys.Rows.Add(dr);

                            dr = r.getRow(TableSys, "Devices", "Storage Devices", Man["Name"].ToString(), "DeviceID", Man);
                            TableSys.Rows.Add(dr);

                            dr = r.getRow(TableSys, "Devices", "Storage Devices", Man["Name"].ToString(), "Drive", Man);
                            TableSys.Rows.Add(dr);

                            dr = r.getRow(TableSys, "Devices", "Storage Devices", Man["Name"].ToString(), "Caption", Man);
                            TableSys.Rows.Add(dr);

                            dr = r.getRow(TableSys, "Devices", "Storage Devices", Man["Name"].ToString(), "Description", Man);
                            TableSys.Rows.Add(dr);

                            dr = r.getRow(TableSys, "Devices", "Storage Devices", Man["Name"].ToString(), "Manufacturer", Man);
                            TableSys.Rows.Add(dr);

                            dr = r.getRow(TableSys, "Devices", "Storage Devices", Man["Name"].ToString(), "MediaType", Man);
                            TableSys.Rows.Add(dr);

                            dr = r.getRow(TableSys, "Devices", "Storage Devices", Man["Name"].ToString(), "Size", Man);
                            TableSys.Rows.Add(dr);

                            dr = r.getRow(TableSys, "Devices", "Storage Devices", Man["Name"].ToString(), "Status", Man);
                            TableSys.Rows.Add(dr);

                            #endregion
                        }
                    }
                    catch (Exception ex)
                    { }
                }
                catch (Exception e)
                { }
                #endregion

                #region InfoTapeDrive
                // Tape drives give twelve rows per drive under the bare Name key. A failure here
                // affects only tape rows, because this is the last storage section.
                try
                {

                    //Win32_TapeDrive
                    query = new ObjectQuery("SELECT * FROM Win32_TapeDrive");
                    search = new ManagementObjectSearcher(Mgmt, query);
                    ManCol = search.Get();

                    try
                    {
                        foreach (ManagementObject Man in ManCol)
                        {

                            #region Tape Drive
                            dr = r.getRow(TableSys, "Devices", "Storage Devices", Man["Name"].ToString(), "Name", Man);
                            TableSys.Rows.Add(dr);

                            dr = r.getRow(TableSys, "Devices", "Storage Devices", Man["Name"].ToString(), "Id", Man);
                            TableSys.Rows.Add(dr);

                            dr = r.getRow(TableSys, "Devices", "Storage Devices", Man["Name"].ToString(), "DeviceID", Man);
                            TableSys.Rows.Add(dr);

                            dr = r.getRow(TableSys, "Devices", "Storage Devices", Man["Name"].ToString(), "Availability", Man);
                            TableSys.Rows.Add(dr);

                            dr = r.getRow(TableSys, "Devices", "Storage Devices", Man["Name"].ToString(), "Caption", Man);
                            TableSys.Rows.Add(dr);

                            dr = r.getRow(TableSys, "Devices", "Storage Devices", Man["Name"].ToString(), "Description", Man);
                            TableSys.Rows.Add(dr);

                            dr = r.getRow(TableSys, "Devices", "Storage Devices", Man["Name"].ToString(), "Manufacturer", Man);
                            TableSys.Rows.Add(dr);

                            // Capabilities is an array property of Win32_TapeDrive. How it becomes
                            // a cell value is left to getRow.
                            dr = r.getRow(TableSys, "Devices", "Storage Devices", Man["Name"].ToString(), "Capabilities", Man);
                            TableSys.Rows.Add(dr);

                            dr = r.getRow(TableSys, "Devices", "Storage Devices", Man["Name"].ToString(), "CompressionMethod", Man);
                            TableSys.Rows.Add(dr);

                            dr = r.getRow(TableSys, "Devices", "Storage Devices", Man["Name"].ToString(), "MediaType", Man);
                            TableSys.Rows.Add(dr);

                            dr = r.getRow(TableSys, "Devices", "Storage Devices", Man["Name"].ToString(), "Size", Man);
                            TableSys.Rows.Add(dr);

                            dr = r.getRow(TableSys, "Devices", "Storage Devices", Man["Name"].ToString(), "Status", Man);
                            TableSys.Rows.Add(dr);


                            #endregion
                        }
                    }
                    catch (Exception ex)
                    { }
                }
                catch (Exception e)
                { }
                #endregion
            }

            // The printer check runs whether or not the storage group was enabled; the two groups
            // are decided independently from Cdt.
            bool PrintCh = r.CustmCheck(Cdt,"Printer");
              

            if (PrintCh== true)
            {
                // These locals are declared again because the storage block's locals are scoped to
                // that if block.
                DataRow dr;
                ObjectQuery query;
                ManagementObjectSearcher search;
                ManagementObjectCollection ManCol;

                #region Printer Info
                // The printer section uses the same outer and inner try pattern. An error here
                // still lets the configuration and print-job sections run.
                try
                {
                    //Win32_Printer
                    query = new ObjectQuery("SELECT * FROM Win32_Printer");
                    search = new ManagementObjectSearcher(Mgmt, query);
                    ManCol = search.Get();

                    try
                    {

                        foreach (ManagementObject Man in ManCol)
                        {
                            #region Printer

                            // Printer rows use the group label "Printer" and the printer's Name as
                            // key, twenty-two rows per printer. A printer whose Name is null ends
                            // this loop and drops the printers after it.
                            dr = r.getRow(TableSys, "Devices", "Printer", Man["Name"].ToString(), "Name", Man);
                            TableSys.Rows.Add(dr);

                            dr = r.getRow(TableSys, "Devices", "Printer", Man["Name"].ToString(), "DriverName", Man);
                            TableSys.Rows.Add(dr);

                            // "Default" is read like any other property; whichever printer reports
                            // it simply gets its own row with that value.
                            dr = r.getRow(TableSys, "Devices", "Printer", Man["Name"].ToString(), "Default",Man);
                            TableSys.Rows.Add(dr);

                            dr = r.getRow(TableSys, "Devices", "Printer", Man["Name"].ToString(), "Attributes", Man);
                            TableSys.Rows.Add(dr);

                            dr = r.getRow(TableSys, "Devices", "Printer", Man["Name"].ToString(), "Availability", Man);
                            TableSys.Rows.Add(dr);

                            dr = r.getRow(TableSys, "Devices", "Printer", Man["Name"].ToString(), "Network", Man);
                            TableSys.Rows.Add(dr);

                            dr = r.getRow(TableSys, "Devices", "Printer", Man["Name"].ToString(), "Version", Man);
                            TableSys.Rows.Add(dr);

                            dr = r.getRow(TableSys, "Devices", "Printer", Man["Name"].ToString(), "ServerName", Man);
                            TableSys.Rows.Add(dr);

                            dr = r.getRow(TableSys, "Devices", "Printer", Man["Name"].ToString(), "PortName", Man);
                            TableSys.Rows.Add(dr);

                            dr = r.getRow(TableSys, "Devices", "Printer", Man["Name"].ToString(), "PrinterStatus", Man);
                            TableSys.Rows.Add(dr);

                            dr = r.getRow(TableSys, "Devices", "Printer", Man["Name"].ToString(), "PrintProcessor", Man);
                            TableSys.Rows.Add(dr);

                            dr = r.getRow(TableSys, "Devices", "Printer", Man["Name"].ToString(), "Local", Man);
                            TableSys.Rows.Add(dr);

                            dr = r.getRow(TableSys, "Devices", "Printer", Man["Name"].ToString(), "PrinterState", Man);
                            TableSys.Rows.Add(dr);

                            dr = r.getRow(TableSys, "Devices", "Printer", Man["Name"].ToString(), "Priority", Man);
                            TableSys.Rows.Add(dr);

                            dr = r.getRow(TableSys, "Devices", "Printer", Man["Name"].ToString(), "Queued", Man);
                            TableSys.Rows.Add(dr);

                            dr = r.getRow(TableSys, "Devices", "Printer", Man["Name"].ToString(), "Shared", Man);
                            TableSys.Rows.Add(dr);

                            dr = r.getRow(TableSys, "Devices", "Printer", Man["Name"].ToString(), "ShareName", Man);
                            TableSys.Rows.Add(dr);

                            dr = r.getRow(TableSys, "Devices", "Printer", Man["Name"].ToString(), "SpoolEnabled", Man);
                            TableSys.Rows.Add(dr);

                            dr = r.getRow(TableSys, "Devices", "Printer", Man["Name"].ToString(), "EnableBIDI", Man);
                            TableSys.Rows.Add(dr);

                            dr = r.getRow(TableSys, "Devices", "Printer", Man["Name"].ToString(), "Hidden", Man);
                            TableSys.Rows.Add(dr);

                            dr = r.getRow(TableSys, "Devices", "Printer", Man["Name"].ToString(), "Published", Man);
                            TableSys.Rows.Add(dr);

                            dr = r.getRow(TableSys, "Devices", "Printer", Man["Name"].ToString(), "Caption", Man);
                            TableSys.Rows.Add(dr);
                            #endregion
                        }
                    }
                    catch (Exception ex)
                    {

                    }
                }
                catch (Exception e)
                {

                }
                #endregion

                #region PrinterConfig Info
                // Win32_PrinterConfiguration is queried separately. Its rows go under the label
                // "PrinterConfig" rather than "Printer".
                try
                {
                    //Win32_PrinterConfiguration
                    query = new ObjectQuery("SELECT * FROM Win32_PrinterConfiguration");
                    search = new ManagementObjectSearcher(Mgmt, query);
                    ManCol = search.Get();

                    try
                    {
                        foreach (ManagementObject Man in ManCol)
                        {
                            #region Printer config


                            // The key is Name plus " Config". A configuration named X gets the key
                            // "X Config", which differs from the printer row key X. This gives
                            // seventeen rows per configuration.
                            dr = r.getRow(TableSys, "Devices", "PrinterConfig", Man["Name"].ToString() + " Config", "Name",Man);
                            TableSys.Rows.Add(dr);

                            dr = r.getRow(TableSys, "Devices", "PrinterConfig", Man["Name"].ToString() + " Config", "Collate",Man);
                            TableSys.Rows.Add(dr);

                            dr = r.getRow(TableSys, "Devices", "PrinterConfig", Man["Name"].ToString() + " Config", "Color", Man);
                            TableSys.Rows.Add(dr);

                            dr = r.getRow(TableSys, "Devices", "PrinterConfig", Man["Name"].ToString() + " Config", "DitherType", Man);
                            TableSys.Rows.Add(dr);

                            dr = r.getRow(TableSys, "Devices", "PrinterConfig", Man["Name"].ToString() + " Config", "DriverVersion",Man);
                            TableSys.Rows.Add(dr);

                            dr = r.getRow(TableSys, "Devices", "PrinterConfig", Man["Name"].ToString() + " Config", "Duplex", Man);
                            TableSys.Rows.Add(dr);

                            dr = r.getRow(TableSys, "Devices", "PrinterConfig", Man["Name"].ToString() + " Config", "HorizontalResolution", Man);
                            TableSys.Rows.Add(dr);

                            dr = r.getRow(TableSys, "Devices", "PrinterConfig", Man["Name"].ToString() + " Config", "VerticalResolution", Man);
                            TableSys.Rows.Add(dr);

                            dr = r.getRow(TableSys, "Devices", "PrinterConfig", Man["Name"].ToString() + " Config", "DeviceName", Man);
                            TableSys.Rows.Add(dr);

                            dr = r.getRow(TableSys, "Devices", "PrinterConfig", Man["Name"].ToString() + " Config", "Description", Man);
                            TableSys.Rows.Add(dr);

                            dr = r.getRow(TableSys, "Devices", "PrinterConfig", Man["Name"].ToString() + " Config", "MediaType", Man);
                            TableSys.Rows.Add(dr);

                            dr = r.getRow(TableSys, "Devices", "PrinterConfig", Man["Name"].ToString() + " Config", "Orientation", Man);
                            TableSys.Rows.Add(dr);

                            dr = r.getRow(TableSys, "Devices", "PrinterConfig", Man["Name"].ToString() + " Config", "PaperSize", Man);
                            TableSys.Rows.Add(dr);

                            dr = r.getRow(TableSys, "Devices", "PrinterConfig", Man["Name"].ToString() + " Config", "Scale", Man);
                            TableSys.Rows.Add(dr);

                            dr = r.getRow(TableSys, "Devices", "PrinterConfig", Man["Name"].ToString() + " Config", "SpecificationVersion", Man);
                            TableSys.Rows.Add(dr);

                            dr = r.getRow(TableSys, "Devices", "PrinterConfig", Man["Name"].ToString() + " Config", "PrintQuality", Man);
                            TableSys.Rows.Add(dr);

                            dr = r.getRow(TableSys, "Devices", "PrinterConfig", Man["Name"].ToString() + " Config", "Copies", Man);
                            TableSys.Rows.Add(dr);
                            #endregion
                        }
                    }
                    catch (Exception ex)
                    {
                    }
                }
                catch (Exception e)
                {
                }
                #endregion

                #region PrintJob Info
                // Print jobs are listed as WMI reports them at query time. An empty queue yields
                // an empty collection, so no job rows are added.
                try
                {

                    //Win32_PrintJob
                    query = new ObjectQuery("SELECT * FROM Win32_PrintJob");
                    search = new ManagementObjectSearcher(Mgmt, query);
                    ManCol = search.Get();

                    try
                    {
                        foreach (ManagementObject Man in ManCol)
                        {
                            #region PrintJob

                            // The key is Name plus " -job", so a job named X gets "X -job". This
                            // gives fourteen rows per job, under the label "PrintJob".
                            dr = r.getRow(TableSys, "Devices", "PrintJob", Man["Name"].ToString() + " -job", "Caption",Man);
                            TableSys.Rows.Add(dr);

                            dr = r.getRow(TableSys, "Devices", "PrintJob", Man["Name"].ToString() + " -job", "Document",Man);
                            TableSys.Rows.Add(dr);

                            dr = r.getRow(TableSys, "Devices", "PrintJob", Man["Name"].ToString() + " -job", "JobId", Man);
                            TableSys.Rows.Add(dr);

                            dr = r.getRow(TableSys, "Devices", "PrintJob", Man["Name"].ToString() + " -job", "JobStatus", Man);
                            TableSys.Rows.Add(dr);

                            dr = r.getRow(TableSys, "Devices", "PrintJob", Man["Name"].ToString() + " -job", "PagesPrinted", Man);
                            TableSys.Rows.Add(dr);

                            dr = r.getRow(TableSys, "Devices", "PrintJob", Man["Name"].ToString() + " -job", "PaperSize", Man);
                            TableSys.Rows.Add(dr);

                            dr = r.getRow(TableSys, "Devices", "PrintJob", Man["Name"].ToString() + " -job", "PaperLength",Man);
                            TableSys.Rows.Add(dr);

                            dr = r.getRow(TableSys, "Devices", "PrintJob", Man["Name"].ToString() + " -job", "PaperWidth",Man);
                            TableSys.Rows.Add(dr);

                            dr = r.getRow(TableSys, "Devices", "PrintJob", Man["Name"].ToString() + " -job", "TotalPages",Man);
                            TableSys.Rows.Add(dr);

                            dr = r.getRow(TableSys, "Devices", "PrintJob", Man["Name"].ToString() + " -job", "Notify", Man);
                            TableSys.Rows.Add(dr);

                            dr = r.getRow(TableSys, "Devices", "PrintJob", Man["Name"].ToString() + " -job", "Owner",Man);
                            TableSys.Rows.Add(dr);

                            dr = r.getRow(TableSys, "Devices", "PrintJob", Man["Name"].ToString() + " -job", "Priority", Man);
                            TableSys.Rows.Add(dr);

                            dr = r.getRow(TableSys, "Devices", "PrintJob", Man["Name"].ToString() + " -job", "Status",Man);
                            TableSys.Rows.Add(dr);

                            dr = r.getRow(TableSys, "Devices", "PrintJob", Man["Name"].ToString() + " -job", "StatusMask",Man);
                            TableSys.Rows.Add(dr);
                            #endregion
                        }
                    }
                    catch (Exception ex)
                    {

                    }
                }
                catch (Exception e)
                {

                }
                #endregion
            }

            // TableSys holds storage rows first, then printer, configuration and job rows, in the
            // order the sections ran.
            return TableSys;
        }
    }
}
