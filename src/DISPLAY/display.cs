/*
 * Builds one table of display details from four WMI classes on the caller's scope: video adapters,
 * display configurations, desktops and monitors. getDisplayDetails makes a fresh table through
 * TABLE.dTable and, for each section that CustmCheck allows, queries one class and adds one getRow
 * row per listed property of each instance, all under the category "Display", the section name and
 * an instance key. Adapter memory and driver date are formatted by convertToMB and convertToDate
 * and added as plain values through addRow. Each section has its own try, so the sections do not
 * depend on one another.
 */
using System;
using System.Management;
using System.Data;
using GetRow;
using DataTableFilelds;

namespace DISPLAY
{
    /// <summary>
    /// Collects video controller, display configuration, desktop and monitor details into the
    /// shared row layout.
    /// </summary>
    public class display
    {
        /// <summary>
        /// Each section runs only when cdt names it. A failing query or instance loses only the
        /// rows of its own section, so the other sections still fill the table.
        /// </summary>
        public DataTable getDisplayDetails(DataTable cdt, ManagementScope Mgmt)
        {
            // dt is new on each call, so rows never carry over between calls; the sections write
            // into it in the order Video, DisplayConfiguration, Desktop, Monitor.
            TABLE dtable = new TABLE();
            DataTable dt = dtable.dTable();
            getrow gr = new getrow();

            #region 'For Video'

            // The section name tested here is also the second argument of every row in the
            // section.
            if (gr.CustmCheck(cdt, "Video"))
            {
                // The try covers the query and the whole loop, so if the third adapter fails, the
                // rows of the first two stay in dt and the rest of the section is skipped.
                try
                {
                    ObjectQuery objQuery = new ObjectQuery("SELECT * FROM Win32_VideoController");
                    ManagementObjectSearcher searcher = new ManagementObjectSearcher(Mgmt, objQuery);
                    // Each adapter is grouped under its Name; its memory is given in bytes and
                    // shown in MB.
                    foreach (ManagementObject mo in searcher.Get())
                    {
                        foreach (string item in new string[] { "Name", "VideoProcessor", "DriverVersion", "VideoModeDescription", "CurrentBitsPerPixel", "CurrentRefreshRate", "Status" })
                        {
                            // mo["Name"].ToString() throws when Name is null, which ends the
                            // section through the catch; two adapters give 14 rows here plus the 4
                            // added below.
                            dt.Rows.Add(gr.getRow(dt, "Display", "Video", mo["Name"].ToString(), item, mo));
                        }
                        // These two rows follow the seven property rows, so each adapter's group
                        // ends with AdapterRAM and then DriverDate.
                        string adapterRAM = gr.convertToMB("AdapterRAM", mo, 2) + " MB";
                        dt.Rows.Add(gr.addRow(dt, "Display", "Video", mo["Name"].ToString(), "AdapterRAM", adapterRAM));
                        string driverDate = gr.convertToDate("DriverDate", mo);
                        dt.Rows.Add(gr.addRow(dt, "Display", "Video", mo["Name"].ToString(), "DriverDate", driverDate));
                    }
                }
                catch (Exception)
                {
                }
            }

            #endregion

            #region 'For DisplayConfiguration'

            if (gr.CustmCheck(cdt, "DisplayConfiguration"))
            {
                try
                {
                    ObjectQuery objQuery = new ObjectQuery("SELECT * FROM Win32_DisplayConfiguration");
                    ManagementObjectSearcher searcher = new ManagementObjectSearcher(Mgmt, objQuery);
                    foreach (ManagementObject mo in searcher.Get())
                    {
                        foreach (string item in new string[] { "DeviceName", "BitsPerPel", "PelsWidth", "PelsHeight", "DisplayFrequency", "DriverVersion", "SpecificationVersion" })
                        {
                            // Grouped by DeviceName; each configuration gives seven rows.
                            dt.Rows.Add(gr.getRow(dt, "Display", "DisplayConfiguration", mo["DeviceName"].ToString(), item, mo));
                        }
                    }
                }
                catch (Exception)
                {
                }
            }

            #endregion

            #region 'For Desktop'

            if (gr.CustmCheck(cdt, "Desktop"))
            {
                try
                {
                    ObjectQuery objQuery = new ObjectQuery("SELECT * FROM Win32_Desktop");
                    ManagementObjectSearcher searcher = new ManagementObjectSearcher(Mgmt, objQuery);
                    // There is one desktop per user, grouped under its Name, such as
                    // "NT AUTHORITY\SYSTEM".
                    foreach (ManagementObject mo in searcher.Get())
                    {
                        // Name is both the group key and one of the items, so it also shows as a
                        // row of its own.
                        foreach (string item in new string[] { "Name", "Wallpaper", "Pattern", "ScreenSaverActive", "ScreenSaverExecutable", "ScreenSaverTimeout", "BorderWidth", "IconSpacing" })
                        {
                            dt.Rows.Add(gr.getRow(dt, "Display", "Desktop", mo["Name"].ToString(), item, mo));
                        }
                    }
                }
                catch (Exception)
                {
                }
            }

            #endregion

            #region 'For Monitor'

            if (gr.CustmCheck(cdt, "Monitor"))
            {
                try
                {
                    ObjectQuery objQuery = new ObjectQuery("SELECT * FROM Win32_DesktopMonitor");
                    ManagementObjectSearcher searcher = new ManagementObjectSearcher(Mgmt, objQuery);
                    foreach (ManagementObject mo in searcher.Get())
                    {
                        foreach (string item in new string[] { "Name", "MonitorManufacturer", "MonitorType", "ScreenWidth", "ScreenHeight", "PixelsPerXLogicalInch", "PixelsPerYLogicalInch", "Status" })
                        {
                            // The key is DeviceID while Name is only an item, so two monitors with
                            // the same Name still land in separate groups.
                            dt.Rows.Add(gr.getRow(dt, "Display", "Monitor", mo["DeviceID"].ToString(), item, mo));
                        }
                    }
                }
                catch (Exception)
                {
                }
            }

            #endregion

            // When every section fails or is skipped, dt comes back with no rows but keeps the
            // columns that dTable gave it.
            return dt;
        }
    }
}
