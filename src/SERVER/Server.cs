/*
 * getServerDetails runs up to four independent sections. Each section is enabled by a matching
 * Name in the selection table via CustmCheck, queries the given management scope and appends one
 * row per property through getrow. The account and group sections call GetServerName, which reads
 * the local directory service, and widen the query from local accounts to all accounts only when
 * the target name matches it. Unlike the input collector, failures here are swallowed silently. A
 * section that throws stops where it is, keeping rows already added and adding no error row.
 */
using System;
using System.Management;
using System.Data;
using GetRow;
using DataTableFilelds;

namespace SERVER
{
    /// <summary>
    /// Collects account, group, logon-session and environment-variable details from one machine
    /// into the shared five-column row layout (CategoryId, ItemHeader, ItemSub, Item, Value).
    /// </summary>
    public class server
    {
        /// <summary>
        /// Reads serverName from the RootDSE object of the local LDAP provider namespace and keeps
        /// the text between the first equals sign and the next comma, so "CN=HOST1,CN=Servers,..."
        /// gives "HOST1". A null serverName breaks out with an empty result. A value with no comma
        /// after that point, or any query failure, returns an empty string.
        /// </summary>
        public string GetServerName()
        {
            String Result = string.Empty;
            try
            {
                ManagementObjectSearcher searcher = new ManagementObjectSearcher(@"root\directory\LDAP", "SELECT * FROM RootDSE");
                // If several objects come back, each overwrites Result and the last one wins.
                foreach (ManagementObject queryObj in searcher.Get())
                {
                    if (queryObj["serverName"] == null)
                        break;
                    Result = queryObj["serverName"].ToString();
                    Result = Result.Substring(Result.IndexOf("=") + 1);
                    Result = Result.Substring(0, Result.IndexOf(","));
                }
            }
            catch (Exception e)
            {
                return "";
            }

            return Result;
        }
        /// <summary>
        /// systemName must not be null: its ToLower call sits inside each account section's outer
        /// try, so a null silently skips the UserAccount and Group sections.
        /// </summary>
        public DataTable getServerDetails(DataTable cdt, ManagementScope mgmtScope, string systemName)
        {
            TABLE dtable = new TABLE();
            DataTable dt = dtable.dTable();
            getrow gr = new getrow();

            #region 'For UserAccount'

            bool Flag = gr.CustmCheck(cdt, "UserAccount");
            if (Flag == true)
            {
                ObjectQuery objQuery = null;
                try
                {
                    // This compares case-insensitively with the directory server name. On a match
                    // every account is listed; otherwise only accounts local to the target are
                    // queried. If GetServerName returns an empty string, only an empty systemName
                    // matches it.
                    if (systemName.ToLower() == GetServerName().ToLower())
                        objQuery = new ObjectQuery("SELECT * FROM Win32_UserAccount");
                    else
                        objQuery = new ObjectQuery("SELECT * FROM Win32_UserAccount WHERE LocalAccount = 'TRUE'");
                    // The searcher runs against mgmtScope, while GetServerName always queries the
                    // local machine.
                    ManagementObjectSearcher searcher = new ManagementObjectSearcher(mgmtScope, objQuery);
                    ManagementObjectCollection collection = searcher.Get();

                    try
                    {
                        // Sixteen rows per account, each with the account Name as ItemSub. A null
                        // Name throws on ToString and ends the section without an error row.
                        foreach (ManagementObject mo in collection)
                        {
                            mo["LocalAccount"].ToString();
                            DataRow dr = gr.getRow(dt, "Server", "UserAccount", mo["Name"].ToString(), "AccountType", mo);
                            dt.Rows.Add(dr);
                            dr = gr.getRow(dt, "Server", "UserAccount", mo["Name"].ToString(), "Caption", mo);
                            dt.Rows.Add(dr);
                            dr = gr.getRow(dt, "Server", "UserAccount", mo["Name"].ToString(), "Description", mo);
                            dt.Rows.Add(dr);
                            dr = gr.getRow(dt, "Server", "UserAccount", mo["Name"].ToString(), "Disabled", mo);
                            dt.Rows.Add(dr);
                            dr = gr.getRow(dt, "Server", "UserAccount", mo["Name"].ToString(), "Domain", mo);
                            dt.Rows.Add(dr);
                            dr = gr.getRow(dt, "Server", "UserAccount", mo["Name"].ToString(), "FullName", mo);
                            dt.Rows.Add(dr);
                            // InstallDate is stored raw here, not through convertToDate as in the
                            // logon section.
                            dr = gr.getRow(dt, "Server", "UserAccount", mo["Name"].ToString(), "InstallDate", mo);
                            dt.Rows.Add(dr);
                            dr = gr.getRow(dt, "Server", "UserAccount", mo["Name"].ToString(), "LocalAccount", mo);
                            dt.Rows.Add(dr);
                            dr = gr.getRow(dt, "Server", "UserAccount", mo["Name"].ToString(), "Lockout", mo);
                            dt.Rows.Add(dr);
                            dr = gr.getRow(dt, "Server", "UserAccount", mo["Name"].ToString(), "Name", mo);
                            dt.Rows.Add(dr);
                            dr = gr.getRow(dt, "Server", "UserAccount", mo["Name"].ToString(), "PasswordChangeable", mo);
                            dt.Rows.Add(dr);
                            dr = gr.getRow(dt, "Server", "UserAccount", mo["Name"].ToString(), "PasswordExpires", mo);
                            dt.Rows.Add(dr);
                            dr = gr.getRow(dt, "Server", "UserAccount", mo["Name"].ToString(), "PasswordRequired", mo);
                            dt.Rows.Add(dr);
                            dr = gr.getRow(dt, "Server", "UserAccount", mo["Name"].ToString(), "SID", mo);
                            dt.Rows.Add(dr);
                            dr = gr.getRow(dt, "Server", "UserAccount", mo["Name"].ToString(), "SIDType", mo);
                            dt.Rows.Add(dr);
                            dr = gr.getRow(dt, "Server", "UserAccount", mo["Name"].ToString(), "Status", mo);
                            dt.Rows.Add(dr);
                        }

                    }
                    catch (Exception e)
                    {

                    }
                }
                catch (Exception ex)
                {

                }
            }

            #endregion

            #region 'For Group'

            Flag = gr.CustmCheck(cdt, "Group");
            if (Flag == true)
            {
                ObjectQuery objQuery = null;
                try
                {
                    // This repeats the server-name test and makes a second directory lookup.
                    if (systemName.ToLower() == GetServerName().ToLower())
                        objQuery = new ObjectQuery("SELECT * FROM Win32_Group");
                    else
                        objQuery = new ObjectQuery("SELECT * FROM Win32_Group WHERE LocalAccount = 'TRUE'");
                    ManagementObjectSearcher searcher = new ManagementObjectSearcher(mgmtScope, objQuery);
                    ManagementObjectCollection collection = searcher.Get();

                    try
                    {
                        // Nine rows per group, keyed by group Name like the account rows.
                        foreach (ManagementObject mo in collection)
                        {
                            DataRow dr = gr.getRow(dt, "Server", "Group", mo["Name"].ToString(), "Caption", mo);
                            dt.Rows.Add(dr);
                            dr = gr.getRow(dt, "Server", "Group", mo["Name"].ToString(), "Description", mo);
                            dt.Rows.Add(dr);
                            dr = gr.getRow(dt, "Server", "Group", mo["Name"].ToString(), "Domain", mo);
                            dt.Rows.Add(dr);
                            dr = gr.getRow(dt, "Server", "Group", mo["Name"].ToString(), "InstallDate", mo);
                            dt.Rows.Add(dr);
                            dr = gr.getRow(dt, "Server", "Group", mo["Name"].ToString(), "LocalAccount", mo);
                            dt.Rows.Add(dr);
                            dr = gr.getRow(dt, "Server", "Group", mo["Name"].ToString(), "Name", mo);
                            dt.Rows.Add(dr);
                            dr = gr.getRow(dt, "Server", "Group", mo["Name"].ToString(), "SID", mo);
                            dt.Rows.Add(dr);
                            dr = gr.getRow(dt, "Server", "Group", mo["Name"].ToString(), "SIDType", mo);
                            dt.Rows.Add(dr);
                            dr = gr.getRow(dt, "Server", "Group", mo["Name"].ToString(), "Status", mo);
                            dt.Rows.Add(dr);
                        }

                    }
                    catch (Exception e)
                    {

                    }
                }
                catch (Exception ex)
                {

                }
            }

            #endregion

            #region 'For Logon'

            Flag = gr.CustmCheck(cdt, "Logon");
            if (Flag == true)
            {
                try
                {
                    // The server-name test does not apply here, so every session visible in the
                    // scope is listed.
                    ObjectQuery objQuery = new ObjectQuery("SELECT * FROM Win32_LogonSession");
                    ManagementObjectSearcher searcher = new ManagementObjectSearcher(mgmtScope, objQuery);
                    ManagementObjectCollection collection = searcher.Get();

                    try
                    {
                        // No key is taken from the session itself, so a 1-based counter numbers
                        // them: the third session's rows carry ItemSub Logon3.
                        int i = 1;

                        foreach (ManagementObject mo in collection)
                        {
                            DataRow dr = gr.getRow(dt, "Server", "Logon", "Logon" + i, "AuthenticationPackage", mo);
                            dt.Rows.Add(dr);
                            dr = gr.getRow(dt, "Server", "Logon", "Logon" + i, "Caption", mo);
                            dt.Rows.Add(dr);
                            dr = gr.getRow(dt, "Server", "Logon", "Logon" + i, "Description", mo);
                            dt.Rows.Add(dr);
                            // Both date properties go through convertToDate, so an unset or
                            // malformed value becomes an empty Value instead of an exception
                            // message.
                            string installdate = gr.convertToDate("InstallDate", mo);
                            dr = gr.addRow(dt, "Server", "Logon", "Logon" + i, "InstallDate", installdate);
                            dt.Rows.Add(dr);
                            dr = gr.getRow(dt, "Server", "Logon", "Logon" + i, "LogonId", mo);
                            dt.Rows.Add(dr);
                            dr = gr.getRow(dt, "Server", "Logon", "Logon" + i, "LogonType", mo);
                            dt.Rows.Add(dr);
                            dr = gr.getRow(dt, "Server", "Logon", "Logon" + i, "Name", mo);
                            dt.Rows.Add(dr);
                            string starttime = gr.convertToDate("StartTime", mo);
                            dr = gr.addRow(dt, "Server", "Logon", "Logon" + i, "StartTime", starttime);
                            dt.Rows.Add(dr);
                            dr = gr.getRow(dt, "Server", "Logon", "Logon" + i, "Status", mo);
                            dt.Rows.Add(dr);
                            // The counter advances only after all nine rows of a session are
                            // added.
                            i++;
                        }

                    }
                    catch (Exception e)
                    {

                    }
                }
                catch (Exception ex)
                {

                }
            }

            #endregion

            #region 'For Environment Variables'

            // The selection name contains a space and must match the Name in the selection table
            // exactly.
            Flag = gr.CustmCheck(cdt, "Environment Variable");
            if (Flag == true)
            {
                try
                {
                    ObjectQuery objQuery = new ObjectQuery("SELECT * FROM Win32_Environment");

                    ManagementObjectSearcher searcher = new ManagementObjectSearcher(mgmtScope, objQuery);
                    ManagementObjectCollection collection = searcher.Get();
                    try
                    {
                        foreach (ManagementObject mo in collection)
                        {
                            // ItemSub joins the variable name and its user name with a hyphen, so
                            // variable TEMP for user NAME gives TEMP-NAME. A null in either
                            // property throws and ends the section.
                            DataRow dr = gr.getRow(dt, "Server", "Environment Variable", mo["Name"].ToString() + "-" + mo["UserName"].ToString(), "Caption", mo);
                            dt.Rows.Add(dr);
                            dr = gr.getRow(dt, "Server", "Environment Variable", mo["Name"].ToString() + "-" + mo["UserName"].ToString(), "Name", mo);
                            dt.Rows.Add(dr);
                            dr = gr.getRow(dt, "Server", "Environment Variable", mo["Name"].ToString() + "-" + mo["UserName"].ToString(), "Status", mo);
                            dt.Rows.Add(dr);
                            dr = gr.getRow(dt, "Server", "Environment Variable", mo["Name"].ToString() + "-" + mo["UserName"].ToString(), "SystemVariable", mo);
                            dt.Rows.Add(dr);
                            dr = gr.getRow(dt, "Server", "Environment Variable", mo["Name"].ToString() + "-" + mo["UserName"].ToString(), "UserName", mo);
                            dt.Rows.Add(dr);
                            dr = gr.getRow(dt, "Server", "Environment Variable", mo["Name"].ToString() + "-" + mo["UserName"].ToString(), "VariableValue", mo);
                            dt.Rows.Add(dr);
                            dr = gr.getRow(dt, "Server", "Environment Variable", mo["Name"].ToString() + "-" + mo["UserName"].ToString(), "Description", mo);
                            dt.Rows.Add(dr);
                        }

                    }
                    catch (Exception e)
                    {
                    }
                }
                catch (Exception ex)
                {

                }
            }

            #endregion

            // A section whose query failed adds no rows, so an empty table does not distinguish a
            // failed query from an empty result.
            return dt;
        }

    }
}
