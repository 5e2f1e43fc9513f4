/*
 * Collects operating-system, computer-system, boot, registry, recovery, hotfix and ODBC details
 * over WMI and flattens them into one DataTable. A single public method runs eight sections in a
 * fixed order. Each section asks getrow.CustmCheck whether the caller's table cdt enables it, runs
 * a SELECT * query against the given ManagementScope, and turns chosen properties of every
 * returned object into rows, either through getRow or through convertToMB/convertToDate plus
 * addRow. All sections append to the same table, so row order follows section order, then object
 * order, then property order. Exceptions raised inside a section's query or loop are caught and
 * dropped, and rows added before them stay in place.
 */
using System;
using System.Data;
using DataTableFilelds;
using GetRow;
using System.Management;

namespace OPERATINGSYSTEM
{
    /// <summary>
    /// Holds no fields; every call to getOperatingsystemDetails creates its own table and helper
    /// objects, so separate calls share no state through an instance.
    /// </summary>
    public class operatingsystem
    {
        /// <summary>
        /// Function Displays Details about OS
        /// </summary>
        public DataTable getOperatingsystemDetails(DataTable cdt, ManagementScope Mgmt)
        {
            // The table and the getrow helper are created fresh on each call and shared by all
            // eight sections below, which is why every section's rows land in one table in section
            // order.
            DataTableFilelds.TABLE tble = new DataTableFilelds.TABLE();
            // tbResult is the only table this method writes to, and both return statements hand it
            // back. getRow and addRow each receive it together with the label strings, and the
            // rows they return are appended to it with Rows.Add.
            System.Data.DataTable tbResult = tble.dTable();
            // gr supplies the section gate (CustmCheck), the row builders (getRow, addRow) and the
            // value converters (convertToMB, convertToDate) used by every section below.
            GetRow.getrow gr = new GetRow.getrow();
            // Each section is gated by CustmCheck on the caller's cdt with a section key; a false
            // result skips the query entirely and adds no rows for that section. The key here is
            // OperatingSystemInfo, not the WMI class name, so callers enabling this section must
            // use that exact string. CustmCheck runs outside the try blocks, so an exception from
            // it is not caught here and leaves the method.
            bool Win32_OperatingSystem_check = gr.CustmCheck(cdt, "OperatingSystemInfo");
            if (Win32_OperatingSystem_check == true)
            {
                // The outer try covers building the query and searcher and calling Get. If any of
                // these throws, the catch below discards the exception and control moves on to the
                // ComputerSystem check with no rows added for this section.
                try
                {
                    // SELECT * fetches every property of the class, although only the properties
                    // named below become rows. The searcher runs in the caller's scope Mgmt, so
                    // the target machine and namespace are whatever that scope names.
                    ObjectQuery Win32_OperatingSystem_Query = new ObjectQuery("SELECT * FROM Win32_OperatingSystem");
                    ManagementObjectSearcher Win32_OperatingSystem_Searcher = new ManagementObjectSearcher(Mgmt, Win32_OperatingSystem_Query);

                    // Get returns the collection that the foreach below walks; when no instances
                    // match, it is empty and the section adds nothing.
                    ManagementObjectCollection Win32_OperatingSystem_collection = Win32_OperatingSystem_Searcher.Get();
                    // The inner try wraps the whole foreach, not each row, so an exception while
                    // enumerating or while reading one property stops this section at that point.
                    // Rows already added for earlier properties or objects stay in tbResult.
                    try
                    {
                        // Each object adds 37 rows when no call throws: 12 plain properties, 3
                        // converted ones, 1 plain, 2 converted, then 19 plain. With two objects,
                        // the section adds two such runs one after another, both with the same
                        // label strings.
                        foreach (ManagementObject obj in Win32_OperatingSystem_collection)
                        {
                            DataRow Win32_OperatingSystem;

                            // The arguments are the target table, OperatingSystem as the first
                            // string (the same for every row in this method), the section string,
                            // a third string that here repeats the section string, the WMI
                            // property name, and the source object. getRow is given the object and
                            // the property name, whereas addRow below receives a value already
                            // built in this method.
                            Win32_OperatingSystem = gr.getRow(tbResult, "OperatingSystem", "Operatingsystem", "Operatingsystem", "BootDevice", obj);
                            tbResult.Rows.Add(Win32_OperatingSystem);
                            Win32_OperatingSystem = gr.getRow(tbResult, "OperatingSystem", "Operatingsystem", "Operatingsystem", "BuildNumber", obj);
                            tbResult.Rows.Add(Win32_OperatingSystem);
                            Win32_OperatingSystem = gr.getRow(tbResult, "OperatingSystem", "Operatingsystem", "Operatingsystem", "BuildType", obj);
                            tbResult.Rows.Add(Win32_OperatingSystem);
                            Win32_OperatingSystem = gr.getRow(tbResult, "OperatingSystem", "Operatingsystem", "Operatingsystem", "Caption", obj);
                            tbResult.Rows.Add(Win32_OperatingSystem);
                            Win32_OperatingSystem = gr.getRow(tbResult, "OperatingSystem", "Operatingsystem", "Operatingsystem", "CodeSet", obj);
                            tbResult.Rows.Add(Win32_OperatingSystem);
                            Win32_OperatingSystem = gr.getRow(tbResult, "OperatingSystem", "Operatingsystem", "Operatingsystem", "CountryCode", obj);
                            tbResult.Rows.Add(Win32_OperatingSystem);
                            Win32_OperatingSystem = gr.getRow(tbResult, "OperatingSystem", "Operatingsystem", "Operatingsystem", "CreationClassName", obj);
                            tbResult.Rows.Add(Win32_OperatingSystem);
                            Win32_OperatingSystem = gr.getRow(tbResult, "OperatingSystem", "Operatingsystem", "Operatingsystem", "CSDVersion", obj);
                            tbResult.Rows.Add(Win32_OperatingSystem);
                            Win32_OperatingSystem = gr.getRow(tbResult, "OperatingSystem", "Operatingsystem", "Operatingsystem", "CurrentTimeZone", obj);
                            tbResult.Rows.Add(Win32_OperatingSystem);
                            Win32_OperatingSystem = gr.getRow(tbResult, "OperatingSystem", "Operatingsystem", "Operatingsystem", "Debug", obj);
                            tbResult.Rows.Add(Win32_OperatingSystem);
                            Win32_OperatingSystem = gr.getRow(tbResult, "OperatingSystem", "Operatingsystem", "Operatingsystem", "Distributed", obj);
                            tbResult.Rows.Add(Win32_OperatingSystem);
                            Win32_OperatingSystem = gr.getRow(tbResult, "OperatingSystem", "Operatingsystem", "Operatingsystem", "ForegroundApplicationBoost", obj);
                            tbResult.Rows.Add(Win32_OperatingSystem);

                            // Memory figures take a different path. convertToMB gets the property
                            // name, the object and a third argument of 1, and this line appends
                            // the " MB" suffix itself, so the unit text stored in the row comes
                            // from here and not from the helper.
                            string FreePhysicalMemory = gr.convertToMB("FreePhysicalMemory", obj, 1) + " MB";
                            // addRow takes the finished string rather than the object, so the
                            // stored value is exactly FreePhysicalMemory as built above; for
                            // example, a helper result of 2048 becomes the value "2048 MB".
                            Win32_OperatingSystem = gr.addRow(tbResult, "OperatingSystem", "Operatingsystem", "Operatingsystem", "FreePhysicalMemory", FreePhysicalMemory);
                            tbResult.Rows.Add(Win32_OperatingSystem);

                            string FreeVirtualMemory = gr.convertToMB("FreeVirtualMemory", obj, 1) + " MB";
                            Win32_OperatingSystem = gr.addRow(tbResult, "OperatingSystem", "Operatingsystem", "Operatingsystem", "FreeVirtualMemory", FreeVirtualMemory);
                            tbResult.Rows.Add(Win32_OperatingSystem);

                            // InstallDate, LastBootUpTime and LocalDateTime are WMI datetime
                            // properties. They pass through convertToDate and are stored with
                            // addRow, so the row holds the converted text instead of going through
                            // getRow.
                            string InstallDate = gr.convertToDate("InstallDate", obj);
                            Win32_OperatingSystem = gr.addRow(tbResult, "OperatingSystem", "Operatingsystem", "Operatingsystem", "InstallDate", InstallDate);
                            tbResult.Rows.Add(Win32_OperatingSystem);

                            // Properties that need no conversion in this method go straight back
                            // to getRow. Mixing the two paths like this keeps the rows in exactly
                            // the order written here.
                            Win32_OperatingSystem = gr.getRow(tbResult, "OperatingSystem", "Operatingsystem", "Operatingsystem", "LargeSystemCache", obj);
                            tbResult.Rows.Add(Win32_OperatingSystem);

                            // Same conversion and addRow path as InstallDate above.
                            string LastBootUpTime = gr.convertToDate("LastBootUpTime", obj);
                            Win32_OperatingSystem = gr.addRow(tbResult, "OperatingSystem", "Operatingsystem", "Operatingsystem", "LastBootUpTime", LastBootUpTime);
                            tbResult.Rows.Add(Win32_OperatingSystem);

                            string LocalDateTime = gr.convertToDate("LocalDateTime", obj);
                            Win32_OperatingSystem = gr.addRow(tbResult, "OperatingSystem", "Operatingsystem", "Operatingsystem", "LocalDateTime", LocalDateTime);
                            tbResult.Rows.Add(Win32_OperatingSystem);

                            Win32_OperatingSystem = gr.getRow(tbResult, "OperatingSystem", "Operatingsystem", "Operatingsystem", "Locale", obj);
                            tbResult.Rows.Add(Win32_OperatingSystem);
                            Win32_OperatingSystem = gr.getRow(tbResult, "OperatingSystem", "Operatingsystem", "Operatingsystem", "Manufacturer", obj);
                            tbResult.Rows.Add(Win32_OperatingSystem);
                            Win32_OperatingSystem = gr.getRow(tbResult, "OperatingSystem", "Operatingsystem", "Operatingsystem", "MaxNumberOfProcesses", obj);
                            tbResult.Rows.Add(Win32_OperatingSystem);
                            Win32_OperatingSystem = gr.getRow(tbResult, "OperatingSystem", "Operatingsystem", "Operatingsystem", "Name", obj);
                            tbResult.Rows.Add(Win32_OperatingSystem);
                            Win32_OperatingSystem = gr.getRow(tbResult, "OperatingSystem", "Operatingsystem", "Operatingsystem", "NumberOfProcesses", obj);
                            tbResult.Rows.Add(Win32_OperatingSystem);
                            Win32_OperatingSystem = gr.getRow(tbResult, "OperatingSystem", "Operatingsystem", "Operatingsystem", "NumberOfUsers", obj);
                            tbResult.Rows.Add(Win32_OperatingSystem);
                            Win32_OperatingSystem = gr.getRow(tbResult, "OperatingSystem", "Operatingsystem", "Operatingsystem", "Organization", obj);
                            tbResult.Rows.Add(Win32_OperatingSystem);
                            Win32_OperatingSystem = gr.getRow(tbResult, "OperatingSystem", "Operatingsystem", "Operatingsystem", "OSLanguage", obj);
                            tbResult.Rows.Add(Win32_OperatingSystem);
                            Win32_OperatingSystem = gr.getRow(tbResult, "OperatingSystem", "Operatingsystem", "Operatingsystem", "OSType", obj);
                            tbResult.Rows.Add(Win32_OperatingSystem);
                            Win32_OperatingSystem = gr.getRow(tbResult, "OperatingSystem", "Operatingsystem", "Operatingsystem", "RegisteredUser", obj);
                            tbResult.Rows.Add(Win32_OperatingSystem);
                            Win32_OperatingSystem = gr.getRow(tbResult, "OperatingSystem", "Operatingsystem", "Operatingsystem", "SerialNumber", obj);
                            tbResult.Rows.Add(Win32_OperatingSystem);
                            Win32_OperatingSystem = gr.getRow(tbResult, "OperatingSystem", "Operatingsystem", "Operatingsystem", "ServicePackMajorVersion", obj);
                            tbResult.Rows.Add(Win32_OperatingSystem);
                            Win32_OperatingSystem = gr.getRow(tbResult, "OperatingSystem", "Operatingsystem", "Operatingsystem", "ServicePackMinorVersion", obj);
                            tbResult.Rows.Add(Win32_OperatingSystem);
                            Win32_OperatingSystem = gr.getRow(tbResult, "OperatingSystem", "Operatingsystem", "Operatingsystem", "Status", obj);
                            tbResult.Rows.Add(Win32_OperatingSystem);
                            Win32_OperatingSystem = gr.getRow(tbResult, "OperatingSystem", "Operatingsystem", "Operatingsystem", "SystemDevice", obj);
                            tbResult.Rows.Add(Win32_OperatingSystem);
                            Win32_OperatingSystem = gr.getRow(tbResult, "OperatingSystem", "Operatingsystem", "Operatingsystem", "SystemDirectory", obj);
                            tbResult.Rows.Add(Win32_OperatingSystem);
                            Win32_OperatingSystem = gr.getRow(tbResult, "OperatingSystem", "Operatingsystem", "Operatingsystem", "WindowsDirectory", obj);
                            tbResult.Rows.Add(Win32_OperatingSystem);
                            // Row order in the output is exactly the order of these calls, so
                            // inserting a property anywhere in the list shifts every later row of
                            // this section.
                            Win32_OperatingSystem = gr.getRow(tbResult, "OperatingSystem", "Operatingsystem", "Operatingsystem", "DataExecutionPrevention_32BitApplications", obj);
                            tbResult.Rows.Add(Win32_OperatingSystem);
                            // Version is the last row for each operating-system object; if there
                            // is a next object, its rows start again at BootDevice.
                            Win32_OperatingSystem = gr.getRow(tbResult, "OperatingSystem", "Operatingsystem", "Operatingsystem", "Version", obj);
                            tbResult.Rows.Add(Win32_OperatingSystem);
                        }
                    }
                    catch (Exception ex) { }
                }
                catch (Exception ex) { }
            }
            // Runs whether the operating-system section succeeded, failed or was skipped, because
            // that section's exceptions were already caught. Its rows follow the operating-system
            // rows in tbResult and use ComputerSystem as both the second and third strings.
            bool Win32_ComputerSystem_Main_check = gr.CustmCheck(cdt, "ComputerSystem");
            if (Win32_ComputerSystem_Main_check == true)
            {
                try
                {
                    // Win32_ComputerSystem is queried in the same scope, and its collection is
                    // enumerated with the same nested try structure as the section above.
                    ObjectQuery Win32_ComputerSystem_Main_Query = new ObjectQuery("SELECT * FROM Win32_ComputerSystem");
                    ManagementObjectSearcher Win32_ComputerSystem_Main_Searcher = new ManagementObjectSearcher(Mgmt, Win32_ComputerSystem_Main_Query);

                    ManagementObjectCollection Win32_ComputerSystem_Main_collection = Win32_ComputerSystem_Main_Searcher.Get();
                    try
                    {
                        // Each computer-system object adds 31 rows when nothing throws, 30 through
                        // getRow and one, TotalPhysicalMemory, through convertToMB and addRow.
                        foreach (ManagementObject obj in Win32_ComputerSystem_Main_collection)
                        {
                            DataRow Win32_ComputerSystem;

                            // Every ComputerSystem row keeps OperatingSystem as its first string,
                            // so the whole table sits under that one top-level string, and the
                            // second string tells which WMI class a row came from.
                            Win32_ComputerSystem = gr.getRow(tbResult, "OperatingSystem", "ComputerSystem", "ComputerSystem", "AdminPasswordStatus", obj);
                            tbResult.Rows.Add(Win32_ComputerSystem);
                            Win32_ComputerSystem = gr.getRow(tbResult, "OperatingSystem", "ComputerSystem", "ComputerSystem", "AutomaticResetCapability", obj);
                            tbResult.Rows.Add(Win32_ComputerSystem);
                            Win32_ComputerSystem = gr.getRow(tbResult, "OperatingSystem", "ComputerSystem", "ComputerSystem", "BootROMSupported", obj);
                            tbResult.Rows.Add(Win32_ComputerSystem);
                            Win32_ComputerSystem = gr.getRow(tbResult, "OperatingSystem", "ComputerSystem", "ComputerSystem", "BootupState", obj);
                            tbResult.Rows.Add(Win32_ComputerSystem);
                            Win32_ComputerSystem = gr.getRow(tbResult, "OperatingSystem", "ComputerSystem", "ComputerSystem", "Caption", obj);
                            tbResult.Rows.Add(Win32_ComputerSystem);
                            Win32_ComputerSystem = gr.getRow(tbResult, "OperatingSystem", "ComputerSystem", "ComputerSystem", "ChassisBootupState", obj);
                            tbResult.Rows.Add(Win32_ComputerSystem);
                            Win32_ComputerSystem = gr.getRow(tbResult, "OperatingSystem", "ComputerSystem", "ComputerSystem", "CreationClassName", obj);
                            tbResult.Rows.Add(Win32_ComputerSystem);
                            Win32_ComputerSystem = gr.getRow(tbResult, "OperatingSystem", "ComputerSystem", "ComputerSystem", "CurrentTimeZone", obj);
                            tbResult.Rows.Add(Win32_ComputerSystem);
                            Win32_ComputerSystem = gr.getRow(tbResult, "OperatingSystem", "ComputerSystem", "ComputerSystem", "Description", obj);
                            tbResult.Rows.Add(Win32_ComputerSystem);
                            Win32_ComputerSystem = gr.getRow(tbResult, "OperatingSystem", "ComputerSystem", "ComputerSystem", "DNSHostName", obj);
                            tbResult.Rows.Add(Win32_ComputerSystem);
                            Win32_ComputerSystem = gr.getRow(tbResult, "OperatingSystem", "ComputerSystem", "ComputerSystem", "Domain", obj);
                            tbResult.Rows.Add(Win32_ComputerSystem);
                            Win32_ComputerSystem = gr.getRow(tbResult, "OperatingSystem", "ComputerSystem", "ComputerSystem", "DomainRole", obj);
                            tbResult.Rows.Add(Win32_ComputerSystem);
                            Win32_ComputerSystem = gr.getRow(tbResult, "OperatingSystem", "ComputerSystem", "ComputerSystem", "FrontPanelResetStatus", obj);
                            tbResult.Rows.Add(Win32_ComputerSystem);
                            Win32_ComputerSystem = gr.getRow(tbResult, "OperatingSystem", "ComputerSystem", "ComputerSystem", "KeyboardPasswordStatus", obj);
                            tbResult.Rows.Add(Win32_ComputerSystem);
                            Win32_ComputerSystem = gr.getRow(tbResult, "OperatingSystem", "ComputerSystem", "ComputerSystem", "Manufacturer", obj);
                            tbResult.Rows.Add(Win32_ComputerSystem);
                            Win32_ComputerSystem = gr.getRow(tbResult, "OperatingSystem", "ComputerSystem", "ComputerSystem", "Model", obj);
                            tbResult.Rows.Add(Win32_ComputerSystem);
                            Win32_ComputerSystem = gr.getRow(tbResult, "OperatingSystem", "ComputerSystem", "ComputerSystem", "Name", obj);
                            tbResult.Rows.Add(Win32_ComputerSystem);
                            Win32_ComputerSystem = gr.getRow(tbResult, "OperatingSystem", "ComputerSystem", "ComputerSystem", "NetworkServerModeEnabled", obj);
                            tbResult.Rows.Add(Win32_ComputerSystem);
                            Win32_ComputerSystem = gr.getRow(tbResult, "OperatingSystem", "ComputerSystem", "ComputerSystem", "NumberOfProcessors", obj);
                            tbResult.Rows.Add(Win32_ComputerSystem);
                            Win32_ComputerSystem = gr.getRow(tbResult, "OperatingSystem", "ComputerSystem", "ComputerSystem", "PCSystemType", obj);
                            tbResult.Rows.Add(Win32_ComputerSystem);
                            Win32_ComputerSystem = gr.getRow(tbResult, "OperatingSystem", "ComputerSystem", "ComputerSystem", "PowerState", obj);
                            tbResult.Rows.Add(Win32_ComputerSystem);
                            Win32_ComputerSystem = gr.getRow(tbResult, "OperatingSystem", "ComputerSystem", "ComputerSystem", "PowerSupplyState", obj);
                            tbResult.Rows.Add(Win32_ComputerSystem);
                            Win32_ComputerSystem = gr.getRow(tbResult, "OperatingSystem", "ComputerSystem", "ComputerSystem", "PrimaryOwnerName", obj);
                            tbResult.Rows.Add(Win32_ComputerSystem);
                            Win32_ComputerSystem = gr.getRow(tbResult, "OperatingSystem", "ComputerSystem", "ComputerSystem", "ResetCapability", obj);
                            tbResult.Rows.Add(Win32_ComputerSystem);
                            Win32_ComputerSystem = gr.getRow(tbResult, "OperatingSystem", "ComputerSystem", "ComputerSystem", "Status", obj);
                            tbResult.Rows.Add(Win32_ComputerSystem);
                            Win32_ComputerSystem = gr.getRow(tbResult, "OperatingSystem", "ComputerSystem", "ComputerSystem", "SystemStartupSetting", obj);
                            tbResult.Rows.Add(Win32_ComputerSystem);

                            Win32_ComputerSystem = gr.getRow(tbResult, "OperatingSystem", "ComputerSystem", "ComputerSystem", "SystemType", obj);
                            tbResult.Rows.Add(Win32_ComputerSystem);
                            Win32_ComputerSystem = gr.getRow(tbResult, "OperatingSystem", "ComputerSystem", "ComputerSystem", "ThermalState", obj);
                            tbResult.Rows.Add(Win32_ComputerSystem);

                            // FreePhysicalMemory and FreeVirtualMemory pass 1 as convertToMB's
                            // third argument, but this call passes 2. The " MB" suffix is again
                            // added here, and addRow stores the combined string.
                            string TotalPhysicalMemory = gr.convertToMB("TotalPhysicalMemory", obj, 2) + " MB";
                            Win32_ComputerSystem = gr.addRow(tbResult, "OperatingSystem", "ComputerSystem", "ComputerSystem", "TotalPhysicalMemory", TotalPhysicalMemory);
                            tbResult.Rows.Add(Win32_ComputerSystem);

                            // UserName and WakeUpType close the section. If reading either one
                            // throws, the catch below ends the ComputerSystem loop, and everything
                            // added before it is kept.
                            Win32_ComputerSystem = gr.getRow(tbResult, "OperatingSystem", "ComputerSystem", "ComputerSystem", "UserName", obj);
                            tbResult.Rows.Add(Win32_ComputerSystem);
                            Win32_ComputerSystem = gr.getRow(tbResult, "OperatingSystem", "ComputerSystem", "ComputerSystem", "WakeUpType", obj);
                            tbResult.Rows.Add(Win32_ComputerSystem);
                        }
                    }
                    catch (Exception ex)
                    {

                    }

                }
                catch (Exception ex)
                {

                }
            }
            // The check key is BootConfiguration and the query targets Win32_BootConfiguration,
            // although the locals carry a CIM_ prefix; only the key and the query string affect
            // behaviour.
            bool CIM_BootConfiguration_check = gr.CustmCheck(cdt, "BootConfiguration");
            if (CIM_BootConfiguration_check == true)
            {
                try
                {
                    ObjectQuery CIM_BootConfiguration_Query = new ObjectQuery("SELECT * FROM Win32_BootConfiguration");
                    ManagementObjectSearcher CIM_BootConfiguration_Searcher = new ManagementObjectSearcher(Mgmt, CIM_BootConfiguration_Query);

                    ManagementObjectCollection CIM_BootConfiguration_collection = CIM_BootConfiguration_Searcher.Get();
                    try
                    {
                        foreach (ManagementObject obj in CIM_BootConfiguration_collection)
                        {
                            DataRow CIM_BootConfiguration;
                            CIM_BootConfiguration = tbResult.NewRow();
                            // Each boot configuration object adds seven rows under the
                            // BootConfiguration strings, from BootDirectory to TempDirectory, in
                            // the order written.
                            CIM_BootConfiguration = gr.getRow(tbResult, "OperatingSystem", "BootConfiguration", "BootConfiguration", "BootDirectory", obj);
                            tbResult.Rows.Add(CIM_BootConfiguration);
                            CIM_BootConfiguration = gr.getRow(tbResult, "OperatingSystem", "BootConfiguration", "BootConfiguration", "Caption", obj);
                            tbResult.Rows.Add(CIM_BootConfiguration);
                            CIM_BootConfiguration = gr.getRow(tbResult, "OperatingSystem", "BootConfiguration", "BootConfiguration", "ConfigurationPath", obj);
                            tbResult.Rows.Add(CIM_BootConfiguration);
                            CIM_BootConfiguration = gr.getRow(tbResult, "OperatingSystem", "BootConfiguration", "BootConfiguration", "Name", obj);
                            tbResult.Rows.Add(CIM_BootConfiguration);
                            CIM_BootConfiguration = gr.getRow(tbResult, "OperatingSystem", "BootConfiguration", "BootConfiguration", "LastDrive", obj);
                            tbResult.Rows.Add(CIM_BootConfiguration);
                            CIM_BootConfiguration = gr.getRow(tbResult, "OperatingSystem", "BootConfiguration", "BootConfiguration", "ScratchDirectory", obj);
                            tbResult.Rows.Add(CIM_BootConfiguration);
                            CIM_BootConfiguration = gr.getRow(tbResult, "OperatingSystem", "BootConfiguration", "BootConfiguration", "TempDirectory", obj);
                            tbResult.Rows.Add(CIM_BootConfiguration);
                        }
                    }
                    catch (Exception ex)
                    {

                    }

                }
                catch (Exception ex)
                {

                }
            }
            // Registry section: gated by the Registry key and filled from Win32_Registry, with six
            // properties per object.
            bool CIM_Registry_check = gr.CustmCheck(cdt, "Registry");
            if (CIM_Registry_check == true)
            {
                try
                {
                    ObjectQuery CIM_Registry_Query = new ObjectQuery("SELECT * FROM Win32_Registry");
                    ManagementObjectSearcher CIM_Registry_Searcher = new ManagementObjectSearcher(Mgmt, CIM_Registry_Query);

                    ManagementObjectCollection CIM_Registry_collection = CIM_Registry_Searcher.Get();
                    try
                    {
                        foreach (ManagementObject obj in CIM_Registry_collection)
                        {
                            DataRow CIM_Registry;
                            CIM_Registry = tbResult.NewRow();
                            // CurrentSize, ProposedSize and MaximumSize go through getRow like the
                            // text properties, so this method applies no conversion and no MB
                            // suffix to them, unlike the memory figures above.
                            CIM_Registry = gr.getRow(tbResult, "OperatingSystem", "Registry", "Registry", "Caption", obj);
                            tbResult.Rows.Add(CIM_Registry);
                            CIM_Registry = gr.getRow(tbResult, "OperatingSystem", "Registry", "Registry", "Name", obj);
                            tbResult.Rows.Add(CIM_Registry);
                            CIM_Registry = gr.getRow(tbResult, "OperatingSystem", "Registry", "Registry", "CurrentSize", obj);
                            tbResult.Rows.Add(CIM_Registry);
                            CIM_Registry = gr.getRow(tbResult, "OperatingSystem", "Registry", "Registry", "ProposedSize", obj);
                            tbResult.Rows.Add(CIM_Registry);
                            CIM_Registry = gr.getRow(tbResult, "OperatingSystem", "Registry", "Registry", "MaximumSize", obj);
                            tbResult.Rows.Add(CIM_Registry);
                            CIM_Registry = gr.getRow(tbResult, "OperatingSystem", "Registry", "Registry", "Status", obj);
                            tbResult.Rows.Add(CIM_Registry);
                        }
                    }
                    catch (Exception ex)
                    {

                    }

                }
                catch (Exception ex)
                {

                }
            }
            // Recovery settings section, keyed OSRecoveryConfiguration, with the same query, loop
            // and catch structure as the sections before it.
            bool Win32_OSRecoveryConfiguration_check = gr.CustmCheck(cdt, "OSRecoveryConfiguration");
            if (Win32_OSRecoveryConfiguration_check == true)
            {
                try
                {
                    ObjectQuery Win32_OSRecoveryConfiguration_Query = new ObjectQuery("SELECT * FROM Win32_OSRecoveryConfiguration");
                    ManagementObjectSearcher Win32_OSRecoveryConfiguration_Searcher = new ManagementObjectSearcher(Mgmt, Win32_OSRecoveryConfiguration_Query);

                    ManagementObjectCollection Win32_OSRecoveryConfiguration_collection = Win32_OSRecoveryConfiguration_Searcher.Get();
                    try
                    {
                        foreach (ManagementObject obj in Win32_OSRecoveryConfiguration_collection)
                        {
                            // The local is named Win32_Registry, but every row it holds here
                            // carries OSRecoveryConfiguration strings; the local's name has no
                            // effect on the output.
                            DataRow Win32_Registry;
                            Win32_Registry = tbResult.NewRow();
                            // Each object adds ten rows, from AutoReboot to WriteToSystemLog, in
                            // the order written. DebugFilePath and ExpandedDebugFilePath both go
                            // through getRow with no path handling in this method.
                            Win32_Registry = gr.getRow(tbResult, "OperatingSystem", "OSRecoveryConfiguration", "OSRecoveryConfiguration", "AutoReboot", obj);
                            tbResult.Rows.Add(Win32_Registry);
                            Win32_Registry = gr.getRow(tbResult, "OperatingSystem", "OSRecoveryConfiguration", "OSRecoveryConfiguration", "DebugFilePath", obj);
                            tbResult.Rows.Add(Win32_Registry);
                            Win32_Registry = gr.getRow(tbResult, "OperatingSystem", "OSRecoveryConfiguration", "OSRecoveryConfiguration", "DebugInfoType", obj);
                            tbResult.Rows.Add(Win32_Registry);
                            Win32_Registry = gr.getRow(tbResult, "OperatingSystem", "OSRecoveryConfiguration", "OSRecoveryConfiguration", "Name", obj);
                            tbResult.Rows.Add(Win32_Registry);
                            Win32_Registry = gr.getRow(tbResult, "OperatingSystem", "OSRecoveryConfiguration", "OSRecoveryConfiguration", "ExpandedDebugFilePath", obj);
                            tbResult.Rows.Add(Win32_Registry);
                            Win32_Registry = gr.getRow(tbResult, "OperatingSystem", "OSRecoveryConfiguration", "OSRecoveryConfiguration", "KernelDumpOnly", obj);
                            tbResult.Rows.Add(Win32_Registry);
                            Win32_Registry = gr.getRow(tbResult, "OperatingSystem", "OSRecoveryConfiguration", "OSRecoveryConfiguration", "OverwriteExistingDebugFile", obj);
                            tbResult.Rows.Add(Win32_Registry);
                            Win32_Registry = gr.getRow(tbResult, "OperatingSystem", "OSRecoveryConfiguration", "OSRecoveryConfiguration", "SendAdminAlert", obj);
                            tbResult.Rows.Add(Win32_Registry);
                            Win32_Registry = gr.getRow(tbResult, "OperatingSystem", "OSRecoveryConfiguration", "OSRecoveryConfiguration", "WriteDebugInfo", obj);
                            tbResult.Rows.Add(Win32_Registry);
                            Win32_Registry = gr.getRow(tbResult, "OperatingSystem", "OSRecoveryConfiguration", "OSRecoveryConfiguration", "WriteToSystemLog", obj);
                            tbResult.Rows.Add(Win32_Registry);
                        }
                    }
                    catch (Exception ex)
                    {

                    }

                }
                catch (Exception ex)
                {

                }
            }
            // Hotfix section: unlike the sections above, it numbers its objects so that the rows
            // of each hotfix carry their own third string.
            bool Win32_QuickFixEngineering_check = gr.CustmCheck(cdt, "QuickFixEngineering");
            if (Win32_QuickFixEngineering_check == true)
            {
                try
                {
                    ObjectQuery Win32_QuickFixEngineering_Query = new ObjectQuery("SELECT * FROM Win32_QuickFixEngineering");
                    ManagementObjectSearcher Win32_QuickFixEngineering_Searcher = new ManagementObjectSearcher(Mgmt, Win32_QuickFixEngineering_Query);

                    ManagementObjectCollection Win32_QuickFixEngineering_collection = Win32_QuickFixEngineering_Searcher.Get();
                    try
                    {
                        // ck starts at 1, so the first hotfix object is labelled
                        // QuickFixEngineering1. It is raised only after that object's three rows
                        // are added.
                        int ck = 1;
                        foreach (ManagementObject obj in Win32_QuickFixEngineering_collection)
                        {
                            DataRow Win32_QuickFixEngineering;
                            Win32_QuickFixEngineering = tbResult.NewRow();
                            // The third string is the section name with ck appended, such as
                            // QuickFixEngineering1 for the first object and QuickFixEngineering2
                            // for the second. This lets the CSName, HotFixID and
                            // ServicePackInEffect rows of different hotfixes be told apart.
                            Win32_QuickFixEngineering = gr.getRow(tbResult, "OperatingSystem", "QuickFixEngineering", "QuickFixEngineering" + ck, "CSName", obj);
                            tbResult.Rows.Add(Win32_QuickFixEngineering);
                            Win32_QuickFixEngineering = gr.getRow(tbResult, "OperatingSystem", "QuickFixEngineering", "QuickFixEngineering" + ck, "HotFixID", obj);
                            tbResult.Rows.Add(Win32_QuickFixEngineering);
                            Win32_QuickFixEngineering = gr.getRow(tbResult, "OperatingSystem", "QuickFixEngineering", "QuickFixEngineering" + ck, "ServicePackInEffect", obj);
                            tbResult.Rows.Add(Win32_QuickFixEngineering);
                            // Moving this increment above the getRow calls would shift every label
                            // by one, so numbering would start at QuickFixEngineering2.
                            ck++;
                        }
                    }
                    catch (Exception ex)
                    {

                    }

                }
                catch (Exception ex)
                {

                }
            }
            // ODBC data source section: instead of a counter, each object's own Name property
            // becomes the third string, so rows are grouped by data source name.
            bool Win32_ODBCDataSourceSpecification_check = gr.CustmCheck(cdt, "ODBCDataSourceSpecification");
            if (Win32_ODBCDataSourceSpecification_check == true)
            {
                try
                {
                    ObjectQuery Win32_ODBCDataSourceSpecification_Query = new ObjectQuery("SELECT * FROM Win32_ODBCDataSourceSpecification");
                    ManagementObjectSearcher Win32_ODBCDataSourceSpecification_Searcher = new ManagementObjectSearcher(Mgmt, Win32_ODBCDataSourceSpecification_Query);

                    ManagementObjectCollection Win32_ODBCDataSourceSpecification_collection = Win32_ODBCDataSourceSpecification_Searcher.Get();
                    try
                    {
                        int ck = 1;
                        foreach (ManagementObject obj in Win32_ODBCDataSourceSpecification_collection)
                        {
                            DataRow Win32_ODBCDataSourceSpecification;
                            // obj["Name"].ToString() is evaluated again for every row call. If the
                            // Name value is null, ToString throws, the inner catch takes the
                            // exception, and the remaining data sources are skipped while earlier
                            // ones stay in the table. Two sources with the same Name would share
                            // identical label strings.
                            Win32_ODBCDataSourceSpecification = gr.getRow(tbResult, "OperatingSystem", "ODBCDataSourceSpecification", obj["Name"].ToString(), "Name", obj);
                            tbResult.Rows.Add(Win32_ODBCDataSourceSpecification);
                            Win32_ODBCDataSourceSpecification = gr.getRow(tbResult, "OperatingSystem", "ODBCDataSourceSpecification", obj["Name"].ToString(), "CheckID", obj);
                            tbResult.Rows.Add(Win32_ODBCDataSourceSpecification);
                            Win32_ODBCDataSourceSpecification = tbResult.NewRow();
                            Win32_ODBCDataSourceSpecification = gr.getRow(tbResult, "OperatingSystem", "ODBCDataSourceSpecification", obj["Name"].ToString(), "DataSource", obj);
                            tbResult.Rows.Add(Win32_ODBCDataSourceSpecification);
                            Win32_ODBCDataSourceSpecification = gr.getRow(tbResult, "OperatingSystem", "ODBCDataSourceSpecification", obj["Name"].ToString(), "Description", obj);
                            tbResult.Rows.Add(Win32_ODBCDataSourceSpecification);
                            Win32_ODBCDataSourceSpecification = gr.getRow(tbResult, "OperatingSystem", "ODBCDataSourceSpecification", obj["Name"].ToString(), "DriverDescription", obj);
                            tbResult.Rows.Add(Win32_ODBCDataSourceSpecification);
                            Win32_ODBCDataSourceSpecification = gr.getRow(tbResult, "OperatingSystem", "ODBCDataSourceSpecification", obj["Name"].ToString(), "Registration", obj);
                            tbResult.Rows.Add(Win32_ODBCDataSourceSpecification);
                            ck++;
                        }
                    }
                    catch (Exception ex)
                    {

                    }

                }
                catch (Exception ex)
                {

                }
            }
            // ODBC translator section: every translator object uses the fixed third string
            // ODBCTranslatorSpecification, so with several translators their rows repeat the same
            // strings and are separated only by position.
            bool Win32_ODBCTranslatorSpecification_check = gr.CustmCheck(cdt, "ODBCTranslatorSpecification");
            if (Win32_ODBCTranslatorSpecification_check == true)
            {
                try
                {
                    ObjectQuery Win32_ODBCTranslatorSpecification_Query = new ObjectQuery("SELECT * FROM Win32_ODBCTranslatorSpecification");
                    ManagementObjectSearcher Win32_ODBCTranslatorSpecification_Searcher = new ManagementObjectSearcher(Mgmt, Win32_ODBCTranslatorSpecification_Query);

                    ManagementObjectCollection Win32_ODBCTranslatorSpecification_collection = Win32_ODBCTranslatorSpecification_Searcher.Get();
                    try
                    {
                        foreach (ManagementObject obj in Win32_ODBCTranslatorSpecification_collection)
                        {
                            DataRow Win32_ODBCTranslatorSpecification;
                            // Each translator adds six rows, Caption through Version, each read by
                            // getRow from the current object.
                            Win32_ODBCTranslatorSpecification = gr.getRow(tbResult, "OperatingSystem", "ODBCTranslatorSpecification", "ODBCTranslatorSpecification", "Caption", obj);
                            tbResult.Rows.Add(Win32_ODBCTranslatorSpecification);
                            Win32_ODBCTranslatorSpecification = gr.getRow(tbResult, "OperatingSystem", "ODBCTranslatorSpecification", "ODBCTranslatorSpecification", "CheckID", obj);
                            tbResult.Rows.Add(Win32_ODBCTranslatorSpecification);
                            Win32_ODBCTranslatorSpecification = gr.getRow(tbResult, "OperatingSystem", "ODBCTranslatorSpecification", "ODBCTranslatorSpecification", "File", obj);
                            tbResult.Rows.Add(Win32_ODBCTranslatorSpecification);
                            Win32_ODBCTranslatorSpecification = gr.getRow(tbResult, "OperatingSystem", "ODBCTranslatorSpecification", "ODBCTranslatorSpecification", "SetupFile", obj);
                            tbResult.Rows.Add(Win32_ODBCTranslatorSpecification);
                            Win32_ODBCTranslatorSpecification = gr.getRow(tbResult, "OperatingSystem", "ODBCTranslatorSpecification", "ODBCTranslatorSpecification", "Driver", obj);
                            tbResult.Rows.Add(Win32_ODBCTranslatorSpecification);
                            Win32_ODBCTranslatorSpecification = gr.getRow(tbResult, "OperatingSystem", "ODBCTranslatorSpecification", "ODBCTranslatorSpecification", "Version", obj);
                            tbResult.Rows.Add(Win32_ODBCTranslatorSpecification);
                        }
                    }
                    catch (Exception ex)
                    {

                    }

                }
                catch (Exception ex)
                {

                }
                // Returns from inside the translator block when that section was enabled. The
                // table holds whatever every earlier section added, and it is empty if all checks
                // were false or every query failed before adding a row.
                return tbResult;
            }
            // Reached when the ODBCTranslatorSpecification check is false; it returns the same
            // tbResult, so the caller gets the accumulated rows either way.
            return tbResult;
        }



    }
}
