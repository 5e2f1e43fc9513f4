using System;
using System.Management;
using System.Data;
using GetRow;
using DataTableFilelds;

namespace MEMORY
{
    /// <summary>
    /// Collects cache, physical, virtual and logical memory details into the shared row layout.
    /// </summary>
    public class memory
    {
        /// <summary>
        /// Each section runs only when cdt names it. A failing query or instance loses only the
        /// rows of its own section, so the other sections still fill the table.
        /// </summary>
        public DataTable getMemoryDetails(DataTable cdt, ManagementScope Mgmt)
        {
            TABLE dtable = new TABLE();
            DataTable dt = dtable.dTable();
            getrow gr = new getrow();

            #region 'For CacheMemory'

            if (gr.CustmCheck(cdt, "CacheMemory"))
            {
                try
                {
                    ObjectQuery objQuery = new ObjectQuery("SELECT * FROM Win32_CacheMemory");
                    ManagementObjectSearcher searcher = new ManagementObjectSearcher(Mgmt, objQuery);
                    // Each cache is grouped under its DeviceID, such as "Cache Memory 0".
                    foreach (ManagementObject mo in searcher.Get())
                    {
                        foreach (string item in new string[] { "DeviceID", "Purpose", "Level", "InstalledSize", "MaxCacheSize", "BlockSize", "CacheType", "Associativity", "Status" })
                        {
                            dt.Rows.Add(gr.getRow(dt, "Memory", "CacheMemory", mo["DeviceID"].ToString(), item, mo));
                        }
                    }
                }
                catch (Exception)
                {
                }
            }

            #endregion

            #region 'For PhysicalMemory'

            if (gr.CustmCheck(cdt, "PhysicalMemory"))
            {
                try
                {
                    ObjectQuery objQuery = new ObjectQuery("SELECT * FROM Win32_PhysicalMemory");
                    ManagementObjectSearcher searcher = new ManagementObjectSearcher(Mgmt, objQuery);
                    // Each module is grouped under its Tag, such as "Physical Memory 0"; its
                    // capacity is given in bytes and shown in MB.
                    foreach (ManagementObject mo in searcher.Get())
                    {
                        foreach (string item in new string[] { "Tag", "BankLabel", "DeviceLocator", "Manufacturer", "PartNumber", "SerialNumber", "Speed", "MemoryType", "FormFactor" })
                        {
                            dt.Rows.Add(gr.getRow(dt, "Memory", "PhysicalMemory", mo["Tag"].ToString(), item, mo));
                        }
                        string capacity = gr.convertToMB("Capacity", mo, 2) + " MB";
                        dt.Rows.Add(gr.addRow(dt, "Memory", "PhysicalMemory", mo["Tag"].ToString(), "Capacity", capacity));
                    }
                }
                catch (Exception)
                {
                }
            }

            #endregion

            #region 'For VirtualMemory'

            if (gr.CustmCheck(cdt, "VirtualMemory"))
            {
                try
                {
                    ObjectQuery objQuery = new ObjectQuery("SELECT * FROM Win32_PageFileUsage");
                    ManagementObjectSearcher searcher = new ManagementObjectSearcher(Mgmt, objQuery);
                    // Each page file is grouped under its path; the sizes are in MB already.
                    foreach (ManagementObject mo in searcher.Get())
                    {
                        foreach (string item in new string[] { "Name", "AllocatedBaseSize", "CurrentUsage", "PeakUsage", "TempPageFile" })
                        {
                            dt.Rows.Add(gr.getRow(dt, "Memory", "VirtualMemory", mo["Name"].ToString(), item, mo));
                        }
                        string installDate = gr.convertToDate("InstallDate", mo);
                        dt.Rows.Add(gr.addRow(dt, "Memory", "VirtualMemory", mo["Name"].ToString(), "InstallDate", installDate));
                    }
                }
                catch (Exception)
                {
                }
            }

            #endregion

            #region 'For LogicalMemory'

            if (gr.CustmCheck(cdt, "LogicalMemory"))
            {
                try
                {
                    ObjectQuery objQuery = new ObjectQuery("SELECT * FROM Win32_LogicalMemoryConfiguration");
                    ManagementObjectSearcher searcher = new ManagementObjectSearcher(Mgmt, objQuery);
                    // The sizes of this class are in kilobytes, so one division gives MB.
                    foreach (ManagementObject mo in searcher.Get())
                    {
                        dt.Rows.Add(gr.getRow(dt, "Memory", "LogicalMemory", "LogicalMemory", "Name", mo));
                        foreach (string item in new string[] { "TotalPhysicalMemory", "TotalVirtualMemory", "AvailableVirtualMemory", "TotalPageFileSpace" })
                        {
                            string size = gr.convertToMB(item, mo, 1) + " MB";
                            dt.Rows.Add(gr.addRow(dt, "Memory", "LogicalMemory", "LogicalMemory", item, size));
                        }
                    }
                }
                catch (Exception)
                {
                }
            }

            #endregion

            return dt;
        }
    }
}
