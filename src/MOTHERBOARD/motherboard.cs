/*
 * Reads motherboard, firmware, bus, slot and processor details from WMI on the machine of a
 * ManagementScope and flattens them into the shared item table, one row per property per instance.
 * getMotherboardDetails runs up to six sections in a fixed order: BaseBoard, BIOS, Bus,
 * MotherboardDevices, SystemSlot and Processor. Each section runs only when CustmCheck reports its
 * name as chosen in cdt. Every section queries one Win32 class, then for each instance adds rows
 * carrying the category "MotherBoard", the section name and an instance label. Each section has
 * its own catch, so a failure ends only that section, keeps the rows it already added, and lets
 * the next section run.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Management;

namespace MOTHERBOARD 
{
    /// <summary>
    /// Keeps no state between calls; all work happens inside getMotherboardDetails.
    /// </summary>
    public class motherboard
    {
        /// <summary>
        /// cdt is only read, through CustmCheck, to decide which sections run, and Mgmt picks the
        /// machine and namespace every query goes to. The table is new on each call, so a section
        /// that is not chosen, or that fails before adding anything, simply has no rows in it.
        /// </summary>
        public DataTable getMotherboardDetails(DataTable cdt, ManagementScope Mgmt)
        {
            DataTableFilelds.TABLE tableField = new DataTableFilelds.TABLE();
            DataTable dt = tableField.dTable();
            GetRow.getrow gr = new GetRow.getrow();
            // The names passed to CustmCheck are the keys the selection table must use; they
            // differ in places from the labels written into the rows, such as "MotherboardDevices"
            // here against "MotherboardDevice" below.
            bool baseBoard = gr.CustmCheck(cdt, "BaseBoard");
            if (baseBoard == true)
            {
                // Everything from the query to the last row of the last instance is inside this
                // try: if any step throws, rows already added stay in dt, and the remaining rows
                // and instances of this section are skipped.
                try
                {
                    ObjectQuery query = new ObjectQuery("SELECT * FROM Win32_BaseBoard");
                    ManagementObjectSearcher searcher = new ManagementObjectSearcher(Mgmt, query);
                    ManagementObjectCollection queryCollection = searcher.Get();

                    // Every board instance gets the same label "BaseBoard", so rows from two
                    // instances can be told apart only by their order; each instance adds six rows
                    // in the order below.
                    foreach (ManagementObject itCollData in queryCollection)
                    {
                        // getRow is handed the WMI object and a property name, while addRow, used
                        // further down, takes a value that has already been turned into text.
                        DataRow row = gr.getRow(dt, "MotherBoard", "BaseBoard", "BaseBoard", "Manufacturer", itCollData);
                        dt.Rows.Add(row);
                        row = gr.getRow(dt, "MotherBoard", "BaseBoard", "BaseBoard", "Name", itCollData);
                        dt.Rows.Add(row);
                        row = gr.getRow(dt, "MotherBoard", "BaseBoard", "BaseBoard", "Model", itCollData);
                        dt.Rows.Add(row);
                        row = gr.getRow(dt, "MotherBoard", "BaseBoard", "BaseBoard", "Product", itCollData);
                        dt.Rows.Add(row);
                        row = gr.getRow(dt, "MotherBoard", "BaseBoard", "BaseBoard", "SerialNumber", itCollData);
                        dt.Rows.Add(row);
                        row = gr.getRow(dt, "MotherBoard", "BaseBoard", "BaseBoard", "Version", itCollData);
                        dt.Rows.Add(row);

                    }
                }
                catch (Exception ex)
                { }
            }
            // The BIOS section is decided by its own check, whether or not BaseBoard ran.
            bool bios = gr.CustmCheck(cdt, "BIOS");
            if (bios == true)
            {
                try
                {
                    ObjectQuery query = new ObjectQuery("SELECT * FROM Win32_BIOS");
                    ManagementObjectSearcher searcher = new ManagementObjectSearcher(Mgmt, query);
                    ManagementObjectCollection queryCollection = searcher.Get();

                    foreach (ManagementObject itCollData in queryCollection)
                    {
                        // BIOSVersion is an array property, so it is flattened by
                        // StringArraytoString and written with addRow; the other eight BIOS
                        // properties go through getRow.
                        string biosVersion = gr.StringArraytoString("BIOSVersion", itCollData);
                        DataRow row = gr.addRow(dt, "MotherBoard", "BIOS", "BIOS", "BIOSVersion", biosVersion);
                        dt.Rows.Add(row);
                        row = gr.getRow(dt, "MotherBoard", "BIOS", "BIOS", "Manufacturer", itCollData);
                        dt.Rows.Add(row);
                        row = gr.getRow(dt, "MotherBoard", "BIOS", "BIOS", "Name", itCollData);
                        dt.Rows.Add(row);
                        row = gr.getRow(dt, "MotherBoard", "BIOS", "BIOS", "SMBIOSBIOSVersion", itCollData);
                        dt.Rows.Add(row);
                        row = gr.getRow(dt, "MotherBoard", "BIOS", "BIOS", "SMBIOSMajorVersion", itCollData);
                        dt.Rows.Add(row);
                        row = gr.getRow(dt, "MotherBoard", "BIOS", "BIOS", "SMBIOSMinorVersion", itCollData);
                        dt.Rows.Add(row);
                        row = gr.getRow(dt, "MotherBoard", "BIOS", "BIOS", "SoftwareElementID", itCollData);
                        dt.Rows.Add(row);
                        row = gr.getRow(dt, "MotherBoard", "BIOS", "BIOS", "Status", itCollData);
                        dt.Rows.Add(row);
                        row = gr.getRow(dt, "MotherBoard", "BIOS", "BIOS", "Version", itCollData);
                        dt.Rows.Add(row);
                    }
                }
                catch (Exception ex)
                { }
            }
            bool bus = gr.CustmCheck(cdt, "Bus");
            if (bus == true)
            {
                try
                {
                    ObjectQuery query = new ObjectQuery("SELECT * FROM Win32_Bus");
                    ManagementObjectSearcher searcher = new ManagementObjectSearcher(Mgmt, query);
                    ManagementObjectCollection queryCollection = searcher.Get();
                    // i numbers the buses from 1 in the order WMI returns them, giving the labels
                    // Bus1, Bus2 and so on; the count restarts on each call and is separate from
                    // the BusNum property.
                    int i = 1;
                    foreach (ManagementObject itCollData in queryCollection)
                    {
                        // Each bus adds ten rows under its own numbered label, so rows of
                        // different buses stay apart even when their other values match.
                        DataRow row = gr.getRow(dt, "MotherBoard", "Bus", "Bus" + i, "BusNum", itCollData);
                        dt.Rows.Add(row);
                        row = gr.getRow(dt, "MotherBoard", "Bus", "Bus" + i, "BusType", itCollData);
                        dt.Rows.Add(row);
                        row = gr.getRow(dt, "MotherBoard", "Bus", "Bus" + i, "Caption", itCollData);
                        dt.Rows.Add(row);
                        row = gr.getRow(dt, "MotherBoard", "Bus", "Bus" + i, "CreationClassName", itCollData);
                        dt.Rows.Add(row);
                        row = gr.getRow(dt, "MotherBoard", "Bus", "Bus" + i, "Description", itCollData);
                        dt.Rows.Add(row);
                        row = gr.getRow(dt, "MotherBoard", "Bus", "Bus" + i, "DeviceID", itCollData);
                        dt.Rows.Add(row);
                        row = gr.getRow(dt, "MotherBoard", "Bus", "Bus" + i, "Name", itCollData);
                        dt.Rows.Add(row);
                        row = gr.getRow(dt, "MotherBoard", "Bus", "Bus" + i, "PNPDeviceID", itCollData);
                        dt.Rows.Add(row);
                        row = gr.getRow(dt, "MotherBoard", "Bus", "Bus" + i, "SystemCreationClassName", itCollData);
                        dt.Rows.Add(row);
                        row = gr.getRow(dt, "MotherBoard", "Bus", "Bus" + i, "SystemName", itCollData);
                        dt.Rows.Add(row);
                        // Incremented only after all ten rows of a bus are added; if a row throws,
                        // the catch ends the section, so later buses get no rows and no labels.
                        i++;
                    }

                }
                catch (Exception ex)
                { }
            }
            // Selected under the plural name "MotherboardDevices", while the rows below are
            // labelled "MotherboardDevice".
            bool motherboardDevices = gr.CustmCheck(cdt, "MotherboardDevices");
            if (motherboardDevices == true)
            {
                try
                {
                    ObjectQuery query = new ObjectQuery("SELECT * FROM Win32_MotherboardDevice");
                    ManagementObjectSearcher searcher = new ManagementObjectSearcher(Mgmt, query);
                    ManagementObjectCollection queryCollection = searcher.Get();

                    // Each device adds eleven rows, all under the single label
                    // "MotherboardDevice", so several devices are told apart only by their order
                    // and by values such as DeviceID.
                    foreach (ManagementObject itCollData in queryCollection)
                    {
                        DataRow row = gr.getRow(dt, "MotherBoard", "MotherboardDevice", "MotherboardDevice", "Availability", itCollData);
                        dt.Rows.Add(row);
                        row = gr.getRow(dt, "MotherBoard", "MotherboardDevice", "MotherboardDevice", "Caption", itCollData);
                        dt.Rows.Add(row);
                        row = gr.getRow(dt, "MotherBoard", "MotherboardDevice", "MotherboardDevice", "CreationClassName", itCollData);
                        dt.Rows.Add(row);
                        row = gr.getRow(dt, "MotherBoard", "MotherboardDevice", "MotherboardDevice", "Description", itCollData);
                        dt.Rows.Add(row);
                        row = gr.getRow(dt, "MotherBoard", "MotherboardDevice", "MotherboardDevice", "DeviceID", itCollData);
                        dt.Rows.Add(row);
                        row = gr.getRow(dt, "MotherBoard", "MotherboardDevice", "MotherboardDevice", "Name", itCollData);
                        dt.Rows.Add(row);
                        row = gr.getRow(dt, "MotherBoard", "MotherboardDevice", "MotherboardDevice", "PrimaryBusType", itCollData);
                        dt.Rows.Add(row);
                        row = gr.getRow(dt, "MotherBoard", "MotherboardDevice", "MotherboardDevice", "SecondaryBusType", itCollData);
                        dt.Rows.Add(row);
                        row = gr.getRow(dt, "MotherBoard", "MotherboardDevice", "MotherboardDevice", "Status", itCollData);
                        dt.Rows.Add(row);
                        row = gr.getRow(dt, "MotherBoard", "MotherboardDevice", "MotherboardDevice", "SystemCreationClassName", itCollData);
                        dt.Rows.Add(row);
                        row = gr.getRow(dt, "MotherBoard", "MotherboardDevice", "MotherboardDevice", "SystemName", itCollData);
                        dt.Rows.Add(row);
                    }
                }
                catch (Exception ex)
                { }
            }
            bool systemSlot = gr.CustmCheck(cdt, "SystemSlot");
            if (systemSlot == true)
            {
                try
                {
                    ObjectQuery query = new ObjectQuery("SELECT * FROM Win32_SystemSlot");
                    ManagementObjectSearcher searcher = new ManagementObjectSearcher(Mgmt, query);
                    ManagementObjectCollection queryCollection = searcher.Get();

                    // SlotDesignation is read again for every row's label, so all rows of one slot
                    // share the same label text.
                    foreach (ManagementObject itCollData in queryCollection)
                    {
                        // Slots are labelled by their own SlotDesignation, empty when it is null.
                        // Two slots with the same designation share one label.
                        DataRow row = gr.getRow(dt, "MotherBoard", "SystemSlot", Convert.ToString(itCollData["SlotDesignation"]), "Name", itCollData);
                        dt.Rows.Add(row);
                        row = gr.getRow(dt, "MotherBoard", "SystemSlot", Convert.ToString(itCollData["SlotDesignation"]), "PurposeDescription", itCollData);
                        dt.Rows.Add(row);
                        row = gr.getRow(dt, "MotherBoard", "SystemSlot", Convert.ToString(itCollData["SlotDesignation"]), "SerialNumber", itCollData);
                        dt.Rows.Add(row);
                        row = gr.getRow(dt, "MotherBoard", "SystemSlot", Convert.ToString(itCollData["SlotDesignation"]), "CurrentUsage", itCollData);
                        dt.Rows.Add(row);
                        row = gr.getRow(dt, "MotherBoard", "SystemSlot", Convert.ToString(itCollData["SlotDesignation"]), "CreationClassName", itCollData);
                        dt.Rows.Add(row);
                        row = gr.getRow(dt, "MotherBoard", "SystemSlot", Convert.ToString(itCollData["SlotDesignation"]), "Manufacturer", itCollData);
                        dt.Rows.Add(row);
                        row = gr.getRow(dt, "MotherBoard", "SystemSlot", Convert.ToString(itCollData["SlotDesignation"]), "Number", itCollData);
                        dt.Rows.Add(row);
                        row = gr.getRow(dt, "MotherBoard", "SystemSlot", Convert.ToString(itCollData["SlotDesignation"]), "Shared", itCollData);
                        dt.Rows.Add(row);
                        row = gr.getRow(dt, "MotherBoard", "SystemSlot", Convert.ToString(itCollData["SlotDesignation"]), "SerialNumber", itCollData);
                        dt.Rows.Add(row);
                        row = gr.getRow(dt, "MotherBoard", "SystemSlot", Convert.ToString(itCollData["SlotDesignation"]), "SlotDesignation", itCollData);
                        dt.Rows.Add(row);
                        row = gr.getRow(dt, "MotherBoard", "SystemSlot", Convert.ToString(itCollData["SlotDesignation"]), "Tag", itCollData);
                        dt.Rows.Add(row);
                        row = gr.getRow(dt, "MotherBoard", "SystemSlot", Convert.ToString(itCollData["SlotDesignation"]), "Status", itCollData);
                        dt.Rows.Add(row);
                        row = gr.getRow(dt, "MotherBoard", "SystemSlot", Convert.ToString(itCollData["SlotDesignation"]), "Version", itCollData);
                        dt.Rows.Add(row);

                    }

                }
                catch (Exception ex)
                { }
            }
            bool processor = gr.CustmCheck(cdt, "Processor");
            if (processor == true)
            {
                try
                {
                    // SELECT * fetches every property of each processor, but only the eighteen
                    // named below are written out.
                    ObjectQuery query = new ObjectQuery("SELECT * FROM Win32_Processor");
                    ManagementObjectSearcher searcher = new ManagementObjectSearcher(Mgmt, query);
                    ManagementObjectCollection queryCollection = searcher.Get();

                    // A machine with several processors gets one block of eighteen rows per
                    // processor, every block labelled "Processor"; the DeviceID and
                    // SocketDesignation rows are what tell the blocks apart.
                    foreach (ManagementObject itCollData in queryCollection)
                    {
                        DataRow row = gr.getRow(dt, "MotherBoard", "Processor", "Processor", "Name", itCollData);
                        dt.Rows.Add(row);
                        row = gr.getRow(dt, "MotherBoard", "Processor", "Processor", "Caption", itCollData);
                        dt.Rows.Add(row);
                        row = gr.getRow(dt, "MotherBoard", "Processor", "Processor", "DeviceID", itCollData);
                        dt.Rows.Add(row);
                        row = gr.getRow(dt, "MotherBoard", "Processor", "Processor", "ProcessorId", itCollData);
                        dt.Rows.Add(row);
                        row = gr.getRow(dt, "MotherBoard", "Processor", "Processor", "ProcessorType", itCollData);
                        dt.Rows.Add(row);
                        row = gr.getRow(dt, "MotherBoard", "Processor", "Processor", "Architecture", itCollData);
                        dt.Rows.Add(row);
                        row = gr.getRow(dt, "MotherBoard", "Processor", "Processor", "Availability", itCollData);
                        dt.Rows.Add(row);
                        row = gr.getRow(dt, "MotherBoard", "Processor", "Processor", "Manufacturer", itCollData);
                        dt.Rows.Add(row);
                        row = gr.getRow(dt, "MotherBoard", "Processor", "Processor", "Version", itCollData);
                        dt.Rows.Add(row);
                        row = gr.getRow(dt, "MotherBoard", "Processor", "Processor", "SocketDesignation", itCollData);
                        dt.Rows.Add(row);
                        row = gr.getRow(dt, "MotherBoard", "Processor", "Processor", "Revision", itCollData);
                        dt.Rows.Add(row);
                        row = gr.getRow(dt, "MotherBoard", "Processor", "Processor", "Status", itCollData);
                        dt.Rows.Add(row);
                        row = gr.getRow(dt, "MotherBoard", "Processor", "Processor", "CurrentClockSpeed", itCollData);
                        dt.Rows.Add(row);
                        row = gr.getRow(dt, "MotherBoard", "Processor", "Processor", "CurrentVoltage", itCollData);
                        dt.Rows.Add(row);
                        row = gr.getRow(dt, "MotherBoard", "Processor", "Processor", "MaxClockSpeed", itCollData);
                        dt.Rows.Add(row);
                        row = gr.getRow(dt, "MotherBoard", "Processor", "Processor", "Family", itCollData);
                        dt.Rows.Add(row);
                        row = gr.getRow(dt, "MotherBoard", "Processor", "Processor", "CpuStatus", itCollData);
                        dt.Rows.Add(row);
                        row = gr.getRow(dt, "MotherBoard", "Processor", "Processor", "Role", itCollData);
                        dt.Rows.Add(row);

                    }

                }
                catch (Exception ex)
                { }
            }
            // Holds the rows of every section that ran, in section order, or no rows at all when
            // no section was chosen or each failed before adding a row.
            return dt;
        }
    }
}
