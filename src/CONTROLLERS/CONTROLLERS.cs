/*
 * Collects controller and port details from WMI into one flat table of name-value rows.
 * getControllers gets an empty table from TABLE.dTable() and then goes through seven sections in a
 * fixed order: USB, IDE, PCMCIA, SCSI, port connector, serial and parallel. Each section runs only
 * when getrow.CustmCheck returns true for its key in Cdt. It queries one Win32 class through the
 * given ManagementScope and, for each returned object, adds one row per listed property. GetRow
 * builds every row by stamping the category, header, instance key and property name, then reading
 * the property's value as text. Each section catches its own exceptions, so a failing section does
 * not stop the sections after it.
 */
using System;
using System.Management;
using System.Data;
using System.Linq;
using DataTableFilelds;
using GetRow;

namespace CONTROLLERS
{
    /// <summary>
    /// Has no fields, so each call to getControllers works only on the table it creates and on its
    /// two arguments. One instance can serve successive calls.
    /// </summary>
    public class Controllers
    {
        /// <summary>
        /// Cdt is used only as input to CustmCheck, which decides section by section whether a
        /// query runs. Mgmt is the scope that every query runs against, so the rows describe the
        /// devices visible in that scope's namespace. If no section is enabled, the returned table
        /// has its columns but no rows. Otherwise the rows are grouped by section in the order the
        /// sections appear below.
        /// </summary>
        public DataTable getControllers(DataTable Cdt, ManagementScope Mgmt)
        {
            // TBLFld is used only to get the empty table. That table must have CategoryID,
            // ItemHeader, ItemSub, Item and Value columns, because GetRow writes them by name. A
            // missing column throws inside GetRow, the section's handler catches it, and the
            // section adds no rows.
            TABLE TBLFld = new TABLE();
            DataTable dt = TBLFld.dTable();
            // This one getrow instance answers the CustmCheck call for every section.
            getrow getrowFlds = new getrow();

            // isTrue is assigned again before each later section, so each section depends only on
            // the result for its own key.
            bool isTrue = getrowFlds.CustmCheck(Cdt, "USBController");

            //For USBController
            if (isTrue)
            {
                // These are declared outside the try but assigned and used only inside it. Each if
                // block is its own scope, so every later section can declare the same three names
                // again.
                ObjectQuery query;
                ManagementObjectSearcher search;
                ManagementObjectCollection col;

                // The outer handler covers building the query, creating the searcher and calling
                // Get. If any of these throws, the section adds no rows and control moves on to
                // the IDE check.
                try
                {
                    // SELECT * brings back every property of the class, so any property named in
                    // the loop below can be read from mobj without changing the query.
                    query = new ObjectQuery("SELECT * FROM Win32_USBController");
                    // The searcher is bound to Mgmt, so the query runs in that scope rather than a
                    // default local one.
                    search = new ManagementObjectSearcher(Mgmt, query);
                    // Get returns the matching instances. If the scope has no USB controllers, the
                    // collection is empty, the loop body never runs, and the section adds no rows.
                    col = search.Get();
                    // The inner handler covers enumeration and row building. If an exception is
                    // thrown partway through, the rows already added stay in dt, including earlier
                    // properties of the current controller, and the rest of this section is
                    // skipped.
                    try
                    {
                        // Each USB controller adds 11 rows that share one ItemSub, so two
                        // controllers add 22 rows. A row's Item tells which property it holds.
                        foreach (ManagementObject mobj in col)
                        {
                            // dr is overwritten for every property. Each row is added to dt right
                            // after it is built, because NewRow only creates a detached row with
                            // the table's schema and does not insert it.
                            DataRow dr;
                            //Name
                            dr = GetRow(dt, "USBController", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "Name", mobj);
                            // The instance key joins Name and DeviceID with "--", so a controller
                            // with Name "A" and DeviceID "B" gets ItemSub "A--B". The key is built
                            // again from mobj for every row, and all of one controller's rows
                            // carry the same string.
                            dt.Rows.Add(dr);

                            //ConfigManagerErrorCode
                            dr = GetRow(dt, "USBController", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "ConfigManagerErrorCode", mobj);
                            // A numeric property such as this one ends up as text in Value through
                            // GetRow, so readers of the table compare strings, not numbers.
                            dt.Rows.Add(dr);

                            //ConfigManagerUserConfig
                            dr = GetRow(dt, "USBController", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "ConfigManagerUserConfig", mobj);
                            dt.Rows.Add(dr);

                            //CreationClassName
                            dr = GetRow(dt, "USBController", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "CreationClassName", mobj);
                            dt.Rows.Add(dr);

                            //DeviceID
                            dr = GetRow(dt, "USBController", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "DeviceID", mobj);
                            dt.Rows.Add(dr);

                            //Manufacturer
                            dr = GetRow(dt, "USBController", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "Manufacturer", mobj);
                            dt.Rows.Add(dr);

                            //PNPDeviceID
                            dr = GetRow(dt, "USBController", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "PNPDeviceID", mobj);
                            // Rows are added in the order of these calls, so the order of the
                            // block is the order in which one instance's properties appear in dt.
                            dt.Rows.Add(dr);

                            //PowerManagementCapabilities[]
                            dr = GetRow(dt, "USBController", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "PowerManagementCapabilities[]", mobj);
                            // Item keeps the "[]" suffix, so readers can tell which rows hold
                            // joined lists. GetRow strips the suffix only when it reads the
                            // property from mobj.
                            dt.Rows.Add(dr);

                            //ProtocolSupported
                            dr = GetRow(dt, "USBController", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "ProtocolSupported", mobj);
                            dt.Rows.Add(dr);

                            //Status
                            dr = GetRow(dt, "USBController", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "Status", mobj);
                            dt.Rows.Add(dr);

                            //SystemName
                            dr = GetRow(dt, "USBController", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "SystemName", mobj);
                            // SystemName is the last row for each USB controller. After it, the
                            // loop moves to the next instance or the section ends.
                            dt.Rows.Add(dr);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                catch (Exception)
                {
                }
            }
            //End USBController

            //For IDE Controller

            isTrue = getrowFlds.CustmCheck(Cdt, "IDEController");
            // Works like the USB section, using Win32_IDEController and the header IDEController.
            // Each section has its own property list, so adding or removing a property means
            // editing the one section it belongs to.
            if (isTrue)
            { 
                ObjectQuery query;
                ManagementObjectSearcher search;
                ManagementObjectCollection col;

                try
                {
                    // Only the class name and the header strings below set this section apart from
                    // the others. The query, error handling and row layout are the same.
                    query = new ObjectQuery("SELECT * FROM Win32_IDEController");
                    search = new ManagementObjectSearcher(Mgmt, query);
                    // An empty collection or a failing Get both leave dt unchanged for this
                    // section before the PCMCIA check runs.
                    col = search.Get();
                    try
                    {
                        // Every IDE controller gets its own ItemSub of the form Name--DeviceID, so
                        // rows from different controllers stay apart even when their Item values
                        // match.
                        foreach (ManagementObject mobj in col)
                        {
                            DataRow dr;
                            //Name
                            dr = GetRow(dt, "IDEController", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "Name", mobj);
                            dt.Rows.Add(dr);
                            //ConfigManagerErrorCode
                            dr = GetRow(dt, "IDEController", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "ConfigManagerErrorCode", mobj);
                            // Rows for a property that an instance does not report are still
                            // added, with Value set to "" by GetRow, so each controller keeps a
                            // fixed set of Item names.
                            dt.Rows.Add(dr);

                            //ConfigManagerUserConfig
                            dr = GetRow(dt, "IDEController", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "ConfigManagerUserConfig", mobj);
                            dt.Rows.Add(dr);

                            //CreationClassName
                            dr = GetRow(dt, "IDEController", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "CreationClassName", mobj);
                            dt.Rows.Add(dr);

                            //DeviceID
                            dr = GetRow(dt, "IDEController", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "DeviceID", mobj);
                            dt.Rows.Add(dr);

                            //Manufacturer
                            dr = GetRow(dt, "IDEController", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "Manufacturer", mobj);
                            dt.Rows.Add(dr);

                            //Name
                            dr = GetRow(dt, "IDEController", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "Name", mobj);
                            dt.Rows.Add(dr);

                            //PNPDeviceID
                            dr = GetRow(dt, "IDEController", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "PNPDeviceID", mobj);
                            dt.Rows.Add(dr);

                            //PowerManagementCapabilities[]
                            dr = GetRow(dt, "IDEController", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "PowerManagementCapabilities[]", mobj);
                            dt.Rows.Add(dr);

                            //ProtocolSupported
                            dr = GetRow(dt, "IDEController", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "ProtocolSupported", mobj);
                            dt.Rows.Add(dr);

                            //Status
                            dr = GetRow(dt, "IDEController", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "Status", mobj);
                            dt.Rows.Add(dr);

                            //SystemName
                            dr = GetRow(dt, "IDEController", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "SystemName", mobj);
                            dt.Rows.Add(dr);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                catch (Exception)
                {
                }
            }
            //End IDE Controller

            //For PCMCIAController

            isTrue = getrowFlds.CustmCheck(Cdt, "PCMCIAController");
            // The PCMCIA section runs only when CustmCheck accepts "PCMCIAController". Its rows
            // carry the same string as their header.
            if (isTrue)
            {
                ObjectQuery query;
                ManagementObjectSearcher search;
                ManagementObjectCollection col;

                try
                {
                    // The section queries Win32_PCMCIAController through the same scope as every
                    // other section.
                    query = new ObjectQuery("SELECT * FROM Win32_PCMCIAController");
                    search = new ManagementObjectSearcher(Mgmt, query);
                    col = search.Get();
                    try
                    {
                        // Each PCMCIA controller adds 11 rows. Compared with the USB list, it adds
                        // Availability, PowerManagementSupported and SystemCreationClassName and
                        // leaves out PowerManagementCapabilities[], ProtocolSupported and Status.
                        foreach (ManagementObject mobj in col)
                        {
                            DataRow dr;
                            //Availability
                            dr = GetRow(dt, "PCMCIAController", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "Availability", mobj);
                            // Availability comes first here, so for this section Name is the
                            // second row of each instance, not the first.
                            dt.Rows.Add(dr);

                            //Name
                            dr = GetRow(dt, "PCMCIAController", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "Name", mobj);
                            dt.Rows.Add(dr);

                            //ConfigManagerErrorCode
                            dr = GetRow(dt, "PCMCIAController", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "ConfigManagerErrorCode", mobj);
                            dt.Rows.Add(dr);

                            //ConfigManagerUserConfig
                            dr = GetRow(dt, "PCMCIAController", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "ConfigManagerUserConfig", mobj);
                            dt.Rows.Add(dr);

                            //CreationClassName
                            dr = GetRow(dt, "PCMCIAController", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "CreationClassName", mobj);
                            dt.Rows.Add(dr);

                            //DeviceID
                            dr = GetRow(dt, "PCMCIAController", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "DeviceID", mobj);
                            dt.Rows.Add(dr);

                            //Manufacturer
                            dr = GetRow(dt, "PCMCIAController", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "Manufacturer", mobj);
                            dt.Rows.Add(dr);

                            //PNPDeviceID
                            dr = GetRow(dt, "PCMCIAController", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "PNPDeviceID", mobj);
                            dt.Rows.Add(dr);

                            //PowerManagementSupported
                            dr = GetRow(dt, "PCMCIAController", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "PowerManagementSupported", mobj);
                            // A boolean property such as PowerManagementSupported is stored as the
                            // text of the value, for example "True" or "False".
                            dt.Rows.Add(dr);

                            //SystemCreationClassName
                            dr = GetRow(dt, "PCMCIAController", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "SystemCreationClassName", mobj);
                            dt.Rows.Add(dr);

                            //SystemName
                            dr = GetRow(dt, "PCMCIAController", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "SystemName", mobj);
                            dt.Rows.Add(dr);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                catch (Exception)
                {
                }
            }
            //End PCMCIAController

            //For SCSIController

            isTrue = getrowFlds.CustmCheck(Cdt, "SCSIController");
            // The SCSI section has the longest list of these three controller sections, with 23
            // rows per controller, so it adds the most rows per instance.
            if (isTrue)
            {
                ObjectQuery query;
                ManagementObjectSearcher search;
                ManagementObjectCollection col;

                try
                {
                    // The section queries Win32_SCSIController. Like the other sections, it keys
                    // its rows by Name and DeviceID.
                    query = new ObjectQuery("SELECT * FROM Win32_SCSIController");
                    search = new ManagementObjectSearcher(Mgmt, query);
                    col = search.Get();
                    try
                    {
                        // Every SCSI controller adds its 23 rows in the order below, from
                        // Availability through TimeOfLastReset.
                        foreach (ManagementObject mobj in col)
                        {
                            DataRow dr;
                            //Availability
                            dr = GetRow(dt, "SCSIController", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "Availability", mobj);
                            dt.Rows.Add(dr);

                            //Caption
                            dr = GetRow(dt, "SCSIController", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "Caption", mobj);
                            dt.Rows.Add(dr);

                            //ConfigManagerErrorCode
                            dr = GetRow(dt, "SCSIController", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "ConfigManagerErrorCode", mobj);
                            dt.Rows.Add(dr);

                            //ConfigManagerUserConfig
                            dr = GetRow(dt, "SCSIController", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "ConfigManagerUserConfig", mobj);
                            dt.Rows.Add(dr);

                            //CreationClassName
                            dr = GetRow(dt, "SCSIController", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "CreationClassName", mobj);
                            dt.Rows.Add(dr);

                            //DeviceID
                            dr = GetRow(dt, "SCSIController", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "DeviceID", mobj);
                            dt.Rows.Add(dr);

                            //DeviceMap
                            dr = GetRow(dt, "SCSIController", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "DeviceMap", mobj);
                            // DeviceMap, DriverName, ErrorCleared and HardwareVersion are read the
                            // same way as every other property. A property with no value gets an
                            // empty Value and still keeps its row.
                            dt.Rows.Add(dr);

                            //DriverName
                            dr = GetRow(dt, "SCSIController", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "DriverName", mobj);
                            dt.Rows.Add(dr);

                            //ErrorCleared
                            dr = GetRow(dt, "SCSIController", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "ErrorCleared", mobj);
                            dt.Rows.Add(dr);

                            //HardwareVersion
                            dr = GetRow(dt, "SCSIController", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "HardwareVersion", mobj);
                            dt.Rows.Add(dr);

                            //Index
                            dr = GetRow(dt, "SCSIController", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "Index", mobj);
                            dt.Rows.Add(dr);

                            //InstallDate
                            dr = GetRow(dt, "SCSIController", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "InstallDate", mobj);
                            // InstallDate and TimeOfLastReset come back from WMI as datetime
                            // strings and are stored without conversion. When unset, the value is
                            // null, and GetRow stores "".
                            dt.Rows.Add(dr);

                            //Manufacturer
                            dr = GetRow(dt, "SCSIController", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "Manufacturer", mobj);
                            dt.Rows.Add(dr);

                            //MaxNumberControlled
                            dr = GetRow(dt, "SCSIController", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "MaxNumberControlled", mobj);
                            // MaxNumberControlled is numeric, so it is stored as its decimal text.
                            dt.Rows.Add(dr);

                            //PNPDeviceID
                            dr = GetRow(dt, "SCSIController", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "PNPDeviceID", mobj);
                            dt.Rows.Add(dr);

                            //PowerManagementCapabilities[]
                            dr = GetRow(dt, "SCSIController", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "PowerManagementCapabilities[]", mobj);
                            dt.Rows.Add(dr);

                            //PowerManagementSupported
                            dr = GetRow(dt, "SCSIController", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "PowerManagementSupported", mobj);
                            dt.Rows.Add(dr);

                            //ProtocolSupported
                            dr = GetRow(dt, "SCSIController", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "ProtocolSupported", mobj);
                            dt.Rows.Add(dr);

                            //Status
                            dr = GetRow(dt, "SCSIController", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "Status", mobj);
                            dt.Rows.Add(dr);

                            //StatusInfo
                            dr = GetRow(dt, "SCSIController", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "StatusInfo", mobj);
                            // Rows are also written for properties such as StatusInfo that the
                            // instance may not report. GetRow gives them an empty Value, so row
                            // counts per controller do not depend on what WMI reports.
                            dt.Rows.Add(dr);

                            //SystemCreationClassName
                            dr = GetRow(dt, "SCSIController", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "SystemCreationClassName", mobj);
                            dt.Rows.Add(dr);

                            //SystemName
                            dr = GetRow(dt, "SCSIController", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "SystemName", mobj);
                            dt.Rows.Add(dr);

                            //TimeOfLastReset
                            dr = GetRow(dt, "SCSIController", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "TimeOfLastReset", mobj);
                            // TimeOfLastReset is the last SCSI row. An exception from any row
                            // above it skips this row and every later controller.
                            dt.Rows.Add(dr);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                catch (Exception)
                {
                }
            }
            //End SCSIController

            //For PortConnector

            isTrue = getrowFlds.CustmCheck(Cdt, "PortConnector");
            // The port connector section is the only one keyed by Tag instead of Name--DeviceID.
            // Reading Tag is required, because an exception there ends the section.
            if (isTrue)
            {
                ObjectQuery query;
                ManagementObjectSearcher search;
                ManagementObjectCollection col;

                try
                {
                    // The section queries Win32_PortConnector through the same scope, with the
                    // same two-level error handling.
                    query = new ObjectQuery("SELECT * FROM Win32_PortConnector");
                    search = new ManagementObjectSearcher(Mgmt, query);
                    col = search.Get();
                    try
                    {
                        // Each connector adds 7 rows, all with ItemSub set to the connector's Tag
                        // text.
                        foreach (ManagementObject mobj in col)
                        {
                            DataRow dr;
                            //Name
                            dr = GetRow(dt, "PortConnector", mobj["Tag"].ToString(), "Name", mobj);
                            // The Item "Name" row still goes through GetRow, so if the connector
                            // has no Name value, the row holds "".
                            dt.Rows.Add(dr);

                            //ConnectorType[]
                            dr = GetRow(dt, "PortConnector", mobj["Tag"].ToString(), "ConnectorType[]", mobj);
                            // ConnectorType is an array property, so its elements are joined into
                            // one comma-separated Value.
                            dt.Rows.Add(dr);

                            //CreationClassName
                            dr = GetRow(dt, "PortConnector", mobj["Tag"].ToString(), "CreationClassName", mobj);
                            dt.Rows.Add(dr);

                            //ExternalReferenceDesignator
                            dr = GetRow(dt, "PortConnector", mobj["Tag"].ToString(), "ExternalReferenceDesignator", mobj);
                            dt.Rows.Add(dr);

                            //InternalReferenceDesignator
                            dr = GetRow(dt, "PortConnector", mobj["Tag"].ToString(), "InternalReferenceDesignator", mobj);
                            dt.Rows.Add(dr);

                            //PortType
                            dr = GetRow(dt, "PortConnector", mobj["Tag"].ToString(), "PortType", mobj);
                            dt.Rows.Add(dr);

                            //Tag
                            dr = GetRow(dt, "PortConnector", mobj["Tag"].ToString(), "Tag", mobj);
                            // The Tag row repeats in Value the same text already used as ItemSub
                            // for this connector.
                            dt.Rows.Add(dr);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                catch (Exception)
                {
                }
            }
            //End PortConnector

            //For SerialPort

            isTrue = getrowFlds.CustmCheck(Cdt, "SerialPort");
            // The serial port section uses the key and header "SerialPort" and queries
            // Win32_SerialPort.
            if (isTrue)
            {
                ObjectQuery query;
                ManagementObjectSearcher search;
                ManagementObjectCollection col;

                try
                {
                    // Win32_SerialPort instances are read from the same scope as every other
                    // section.
                    query = new ObjectQuery("SELECT * FROM Win32_SerialPort");
                    search = new ManagementObjectSearcher(Mgmt, query);
                    col = search.Get();
                    try
                    {
                        // Each serial port adds 24 rows, the longest list in this method, all
                        // keyed by Name--DeviceID.
                        foreach (ManagementObject mobj in col)
                        {
                            DataRow dr;
                            //Availability
                            dr = GetRow(dt, "SerialPort", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "Availability", mobj);
                            dt.Rows.Add(dr);

                            //Binary
                            dr = GetRow(dt, "SerialPort", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "Binary", mobj);
                            // Binary and the Supports... flags are booleans, so they are stored as
                            // the text of the value.
                            dt.Rows.Add(dr);

                            //Capabilities[]
                            dr = GetRow(dt, "SerialPort", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "Capabilities[]", mobj);
                            // Capabilities[] and CapabilityDescriptions[] each become one row
                            // whose Value lists the array's elements. Item keeps the "[]" suffix.
                            dt.Rows.Add(dr);

                            //CapabilityDescriptions[]
                            dr = GetRow(dt, "SerialPort", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "CapabilityDescriptions[]", mobj);
                            dt.Rows.Add(dr);

                            //ConfigManagerErrorCode
                            dr = GetRow(dt, "SerialPort", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "ConfigManagerErrorCode", mobj);
                            dt.Rows.Add(dr);

                            //ConfigManagerUserConfig
                            dr = GetRow(dt, "SerialPort", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "ConfigManagerUserConfig", mobj);
                            dt.Rows.Add(dr);

                            //Caption
                            dr = GetRow(dt, "SerialPort", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "Caption", mobj);
                            dt.Rows.Add(dr);

                            //CreationClassName
                            dr = GetRow(dt, "SerialPort", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "CreationClassName", mobj);
                            dt.Rows.Add(dr);

                            //DeviceID
                            dr = GetRow(dt, "SerialPort", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "DeviceID", mobj);
                            dt.Rows.Add(dr);

                            //MaxBaudRate
                            dr = GetRow(dt, "SerialPort", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "MaxBaudRate", mobj);
                            // MaxBaudRate and the buffer sizes are numeric values stored as text,
                            // so a rate of 115200 is stored as "115200".
                            dt.Rows.Add(dr);

                            //MaximumInputBufferSize
                            dr = GetRow(dt, "SerialPort", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "MaximumInputBufferSize", mobj);
                            dt.Rows.Add(dr);

                            //MaximumOutputBufferSize
                            dr = GetRow(dt, "SerialPort", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "MaximumOutputBufferSize", mobj);
                            dt.Rows.Add(dr);

                            //Name
                            dr = GetRow(dt, "SerialPort", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "Name", mobj);
                            dt.Rows.Add(dr);

                            //OSAutoDiscovered
                            dr = GetRow(dt, "SerialPort", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "OSAutoDiscovered", mobj);
                            dt.Rows.Add(dr);

                            //ProviderType
                            dr = GetRow(dt, "SerialPort", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "ProviderType", mobj);
                            dt.Rows.Add(dr);

                            //SettableBaudRate
                            dr = GetRow(dt, "SerialPort", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "SettableBaudRate", mobj);
                            dt.Rows.Add(dr);

                            //Status
                            dr = GetRow(dt, "SerialPort", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "Status", mobj);
                            dt.Rows.Add(dr);

                            //StatusInfo
                            dr = GetRow(dt, "SerialPort", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "StatusInfo", mobj);
                            dt.Rows.Add(dr);

                            //Supports16BitMode
                            dr = GetRow(dt, "SerialPort", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "Supports16BitMode", mobj);
                            dt.Rows.Add(dr);

                            //SupportsDTRDSR
                            dr = GetRow(dt, "SerialPort", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "SupportsDTRDSR", mobj);
                            dt.Rows.Add(dr);

                            //SupportsElapsedTimeouts
                            dr = GetRow(dt, "SerialPort", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "SupportsElapsedTimeouts", mobj);
                            dt.Rows.Add(dr);

                            //SystemCreationClassName
                            dr = GetRow(dt, "SerialPort", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "SystemCreationClassName", mobj);
                            // SystemCreationClassName comes just before SupportsIntTimeouts in
                            // this section, and each port's rows keep that order.
                            dt.Rows.Add(dr);

                            //SupportsIntTimeouts
                            dr = GetRow(dt, "SerialPort", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "SupportsIntTimeouts", mobj);
                            dt.Rows.Add(dr);

                            //SystemName
                            dr = GetRow(dt, "SerialPort", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "SystemName", mobj);
                            // SystemName is the final row for each serial port before the loop
                            // moves on.
                            dt.Rows.Add(dr);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                catch (Exception)
                {
                }
            }
            //End SerialPort

            //For ParllelPort

            isTrue = getrowFlds.CustmCheck(Cdt, "ParllelPort");
            // The key checked in Cdt is spelled "ParllelPort", while the rows below carry the
            // header "ParallelPort". Changing the first string changes which Cdt entry turns this
            // section on. Changing the second changes the header that readers of dt see.
            if (isTrue)
            {
                ObjectQuery query;
                ManagementObjectSearcher search;
                ManagementObjectCollection col;

                try
                {
                    // The section queries Win32_ParallelPort. As in every section, a failure here
                    // leaves the rows from earlier sections in place.
                    query = new ObjectQuery("SELECT * FROM Win32_ParallelPort");
                    search = new ManagementObjectSearcher(Mgmt, query);
                    col = search.Get();
                    try
                    {
                        // Each parallel port adds 14 rows, keyed by Name--DeviceID.
                        foreach (ManagementObject mobj in col)
                        {
                            DataRow dr;
                            //Availability
                            dr = GetRow(dt, "ParallelPort", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "Availability", mobj);
                            // Availability is the first row for a parallel port, and Name is
                            // fourth.
                            dt.Rows.Add(dr);

                            //Capabilities[]
                            dr = GetRow(dt, "ParallelPort", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "Capabilities[]", mobj);
                            dt.Rows.Add(dr);

                            //CapabilityDescriptions[]
                            dr = GetRow(dt, "ParallelPort", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "CapabilityDescriptions[]", mobj);
                            dt.Rows.Add(dr);

                            //Name
                            dr = GetRow(dt, "ParallelPort", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "Name", mobj);
                            dt.Rows.Add(dr);

                            //ConfigManagerErrorCode
                            dr = GetRow(dt, "ParallelPort", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "ConfigManagerErrorCode", mobj);
                            dt.Rows.Add(dr);

                            //ConfigManagerUserConfig
                            dr = GetRow(dt, "ParallelPort", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "ConfigManagerUserConfig", mobj);
                            dt.Rows.Add(dr);

                            //CreationClassName
                            dr = GetRow(dt, "ParallelPort", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "CreationClassName", mobj);
                            dt.Rows.Add(dr);

                            //DeviceID
                            dr = GetRow(dt, "ParallelPort", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "DeviceID", mobj);
                            dt.Rows.Add(dr);

                            //OSAutoDiscovered
                            dr = GetRow(dt, "ParallelPort", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "OSAutoDiscovered", mobj);
                            dt.Rows.Add(dr);

                            //PNPDeviceID
                            dr = GetRow(dt, "ParallelPort", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "PNPDeviceID", mobj);
                            dt.Rows.Add(dr);

                            //PowerManagementCapabilities[]
                            dr = GetRow(dt, "ParallelPort", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "PowerManagementCapabilities[]", mobj);
                            // PowerManagementCapabilities[] is joined into one Value, while
                            // PowerManagementSupported, read next, is a single boolean stored as
                            // text.
                            dt.Rows.Add(dr);

                            //PowerManagementSupported
                            dr = GetRow(dt, "ParallelPort", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "PowerManagementSupported", mobj);
                            dt.Rows.Add(dr);

                            //SystemCreationClassName
                            dr = GetRow(dt, "ParallelPort", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "SystemCreationClassName", mobj);
                            dt.Rows.Add(dr);

                            //SystemName
                            dr = GetRow(dt, "ParallelPort", mobj["Name"].ToString() + "--" + mobj["DeviceID"].ToString(), "SystemName", mobj);
                            // SystemName is the last row for each parallel port and the last row
                            // this method can add.
                            dt.Rows.Add(dr);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                catch (Exception)
                {
                }
            }
            // Returns dt after all seven sections. A section whose check was false, or whose query
            // failed before any row was added, simply adds no rows.
            return dt;
            //End ParllelPort
        }

        /// <summary>
        /// ih becomes the row's header, si its instance key and i the Item text, which may carry a
        /// "[]" suffix. v supplies the value. The row is returned detached, so the caller must add
        /// it to dt.
        /// </summary>
        public DataRow GetRow(DataTable dt, string ih, string si, string i, ManagementObject v)
        {
            // NewRow gives the row dt's schema, which lets the column names below be set without
            // checking them.
            DataRow dr = dt.NewRow();

            // CategoryID is fixed, so every row built here is filed under "Controllers" no matter
            // which section asked for it.
            dr["CategoryID"] = "Controllers";
            dr["ItemHeader"] = ih;
            // si is written as given, for example "A--B" for the controller sections or a Tag for
            // port connectors.
            dr["ItemSub"] = si;
            // Item keeps the property name exactly as passed, including any "[]" suffix, so the
            // column shows which values were arrays.
            dr["Item"] = i;
            // Only reading the value is guarded. An exception from the four column writes above
            // reaches the calling section's handler instead.
            try
            {
                // The value is stored as text, so numbers and booleans lose their type. For
                // example, a numeric code of 0 is stored as "0". An array property, named with
                // a [] suffix, is read without it and lists its elements, such as "1,2".
                object value = v[i.Replace("[]", "")];
                // string.Join calls ToString on each element, so an array of codes of any element
                // type becomes one comma-separated string.
                dr["Value"] = value is Array ? string.Join(",", ((Array)value).Cast<object>()) : value.ToString();
            }
            catch (Exception)
            {
                // Reached when the class has no property by that name, since the indexer throws.
                // It is also reached when the value is null, because null is not an Array and
                // calling ToString on it throws. Both cases store "" instead of dropping the row,
                // so each instance keeps its full set of Item rows.
                dr["Value"] = "";
            }
            // The row has not been added to any table yet. Each caller adds it right away with
            // dt.Rows.Add.
            return dr;
        }
    }
}
