using System;
using System.Management;
using System.Data;
using GetRow;
using DataTableFilelds;

namespace MULTIMEDIA
{
    /// <summary>
    /// Collects codec files, sound devices and volumes into the shared row layout.
    /// </summary>
    public class Multimedia
    {
        /// <summary>
        /// Each section runs only when cdt names it. A failing query or instance loses only the
        /// rows of its own section, so the other sections still fill the table.
        /// </summary>
        public DataTable getmultimediadetails(DataTable cdt, ManagementScope Mgmt)
        {
            TABLE dtable = new TABLE();
            DataTable dt = dtable.dTable();
            getrow gr = new getrow();

            #region 'For CodecFiles'

            if (gr.CustmCheck(cdt, "CodecFiles"))
            {
                try
                {
                    ObjectQuery objQuery = new ObjectQuery("SELECT * FROM Win32_CodecFile");
                    ManagementObjectSearcher searcher = new ManagementObjectSearcher(Mgmt, objQuery);
                    // Each codec is grouped under its full path; getRow joins FileName with its
                    // Extension.
                    foreach (ManagementObject mo in searcher.Get())
                    {
                        foreach (string item in new string[] { "FileName", "Group", "Description", "Manufacturer", "Version", "FileSize", "Status" })
                        {
                            dt.Rows.Add(gr.getRow(dt, "MultiMedia", "CodecFiles", mo["Name"].ToString(), item, mo));
                        }
                        string installDate = gr.convertToDate("InstallDate", mo);
                        dt.Rows.Add(gr.addRow(dt, "MultiMedia", "CodecFiles", mo["Name"].ToString(), "InstallDate", installDate));
                    }
                }
                catch (Exception)
                {
                }
            }

            #endregion

            #region 'For SoundDevices'

            if (gr.CustmCheck(cdt, "SoundDevices"))
            {
                try
                {
                    ObjectQuery objQuery = new ObjectQuery("SELECT * FROM Win32_SoundDevice");
                    ManagementObjectSearcher searcher = new ManagementObjectSearcher(Mgmt, objQuery);
                    foreach (ManagementObject mo in searcher.Get())
                    {
                        foreach (string item in new string[] { "Name", "Manufacturer", "ProductName", "DeviceID", "StatusInfo", "Status" })
                        {
                            dt.Rows.Add(gr.getRow(dt, "MultiMedia", "SoundDevices", mo["Name"].ToString(), item, mo));
                        }
                    }
                }
                catch (Exception)
                {
                }
            }

            #endregion

            #region 'For Volume'

            if (gr.CustmCheck(cdt, "Volume"))
            {
                try
                {
                    ObjectQuery objQuery = new ObjectQuery("SELECT * FROM Win32_Volume");
                    ManagementObjectSearcher searcher = new ManagementObjectSearcher(Mgmt, objQuery);
                    // Each volume is grouped under its Name; its sizes are given in bytes and shown
                    // in GB.
                    foreach (ManagementObject mo in searcher.Get())
                    {
                        foreach (string item in new string[] { "Name", "DriveLetter", "Label", "FileSystem", "DriveType" })
                        {
                            dt.Rows.Add(gr.getRow(dt, "MultiMedia", "Volume", mo["Name"].ToString(), item, mo));
                        }
                        foreach (string item in new string[] { "Capacity", "FreeSpace" })
                        {
                            string size = gr.convertToMB(item, mo, 3) + " GB";
                            dt.Rows.Add(gr.addRow(dt, "MultiMedia", "Volume", mo["Name"].ToString(), item, size));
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
