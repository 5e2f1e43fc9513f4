/*
 * Builds one table of IIS settings from four classes of the IIS WMI provider: web servers, virtual
 * directories, application pools and the web service. getIISInfo makes a fresh table through
 * TABLE.dTable and, for each section that CustmCheck allows, queries one class and adds one getRow
 * row per listed property of each instance, under the category "IISInfo" and the section name.
 * Each section has its own try, so a failure in one does not stop the next.
 */
using System;
using System.Management;
using System.Data;
using GetRow;
using DataTableFilelds;

namespace FilesAndRegistry
{
    /// <summary>
    /// Collects the web server, virtual directory, application pool and web service settings of
    /// IIS. The scope must point at the root\MicrosoftIISv2 namespace.
    /// </summary>
    public class IISInfo
    {
        /// <summary>
        /// Each section runs only when cdt names it, and every instance is grouped under its
        /// metabase Name, such as "W3SVC/1". A machine without IIS fails each query, which only
        /// leaves that section empty.
        /// </summary>
        public DataTable getIISInfo(DataTable cdt, ManagementScope Mgmt)
        {
            // dt is new on each call, so rows never carry over between calls.
            TABLE dtable = new TABLE();
            DataTable dt = dtable.dTable();
            getrow gr = new getrow();

            #region 'For WebServer'

            if (gr.CustmCheck(cdt, "WebServer"))
            {
                // The try covers the query and the whole loop, so rows added before a failure stay
                // in dt and only the rest of the section is lost.
                try
                {
                    ObjectQuery objQuery = new ObjectQuery("SELECT * FROM IIsWebServerSetting");
                    ManagementObjectSearcher searcher = new ManagementObjectSearcher(Mgmt, objQuery);
                    foreach (ManagementObject mo in searcher.Get())
                    {
                        // Name is in the list, so each server's key also shows as a row; each
                        // server gives seven rows.
                        foreach (string item in new string[] { "Name", "ServerComment", "ServerAutoStart", "ConnectionTimeout", "MaxConnections", "LogFileDirectory", "AppPoolId" })
                        {
                            // mo["Name"].ToString() throws when Name is null, which ends the
                            // section through the catch.
                            dt.Rows.Add(gr.getRow(dt, "IISInfo", "WebServer", mo["Name"].ToString(), item, mo));
                        }
                    }
                }
                catch (Exception)
                {
                }
            }

            #endregion

            #region 'For VirtualDir'

            if (gr.CustmCheck(cdt, "VirtualDir"))
            {
                try
                {
                    ObjectQuery objQuery = new ObjectQuery("SELECT * FROM IIsWebVirtualDirSetting");
                    ManagementObjectSearcher searcher = new ManagementObjectSearcher(Mgmt, objQuery);
                    foreach (ManagementObject mo in searcher.Get())
                    {
                        // The longest list: each virtual directory gives nine rows, one for each
                        // of the four Access settings among them.
                        foreach (string item in new string[] { "Name", "Path", "AppFriendlyName", "AppPoolId", "DefaultDoc", "AccessRead", "AccessWrite", "AccessExecute", "AccessScript" })
                        {
                            dt.Rows.Add(gr.getRow(dt, "IISInfo", "VirtualDir", mo["Name"].ToString(), item, mo));
                        }
                    }
                }
                catch (Exception)
                {
                }
            }

            #endregion

            #region 'For ApplicationPoolSetting'

            if (gr.CustmCheck(cdt, "ApplicationPoolSetting"))
            {
                try
                {
                    ObjectQuery objQuery = new ObjectQuery("SELECT * FROM IIsApplicationPoolSetting");
                    ManagementObjectSearcher searcher = new ManagementObjectSearcher(Mgmt, objQuery);
                    foreach (ManagementObject mo in searcher.Get())
                    {
                        // Each pool gives seven rows, grouped under its Name.
                        foreach (string item in new string[] { "Name", "AppPoolIdentityType", "WAMUserName", "IdleTimeout", "PeriodicRestartTime", "MaxProcesses", "AppPoolState" })
                        {
                            dt.Rows.Add(gr.getRow(dt, "IISInfo", "ApplicationPoolSetting", mo["Name"].ToString(), item, mo));
                        }
                    }
                }
                catch (Exception)
                {
                }
            }

            #endregion

            #region 'For WebServiceSetting'

            if (gr.CustmCheck(cdt, "WebServiceSetting"))
            {
                try
                {
                    ObjectQuery objQuery = new ObjectQuery("SELECT * FROM IIsWebServiceSetting");
                    ManagementObjectSearcher searcher = new ManagementObjectSearcher(Mgmt, objQuery);
                    foreach (ManagementObject mo in searcher.Get())
                    {
                        // ConnectionTimeout and MaxConnections also appear under WebServer, but
                        // the section name keeps those rows apart from these.
                        foreach (string item in new string[] { "Name", "DefaultDoc", "ConnectionTimeout", "MaxConnections", "LogType", "AuthFlags", "AspScriptTimeout" })
                        {
                            dt.Rows.Add(gr.getRow(dt, "IISInfo", "WebServiceSetting", mo["Name"].ToString(), item, mo));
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
