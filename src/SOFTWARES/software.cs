/*
 * Gathers an inventory of a machine's installed software and drivers into DataTables. getProducts
 * reads the Uninstall entries from the remote LocalMachine registry through subkeyvalue and merges
 * entries that share a display name. getSoftwareDetails flattens those products, plus WMI
 * system-driver and signed PnP driver objects from the given scope, into one table with one row
 * per item property, built by the GetRow helpers. A category is gathered only when CustmCheck
 * reports it in the caller's selection table, and an exception inside one category is swallowed so
 * the later categories still run.
 */
using System;
using Microsoft.Win32;
using System.Data;


namespace SOFTWARES
{
    public class software
    {
        #region subkeyvalue

        /// <summary>
        /// Reads one named value from an open registry key as text. A missing value converts to an
        /// empty string, and any exception while reading also yields an empty string, so callers
        /// never get null or an exception from here.
        /// </summary>
        public string subkeyvalue(RegistryKey reg, string property)
        {
            string stPropertyValue = string.Empty;
            try
            {
                stPropertyValue = Convert.ToString(reg.GetValue(property));
                if (stPropertyValue == "")
                {
                    stPropertyValue = "";
                }
            }
            catch (Exception ex)
            {
                stPropertyValue = "";
            }

            return stPropertyValue;
        }

        #endregion

        #region getProducts

        /// <summary>
        /// Returns one row per distinct trimmed DisplayName under the Uninstall key of the named
        /// machine's LocalMachine hive, with Size, InstallDate, Publisher and DisplayVersion as
        /// text. The remote hive open and the Uninstall lookup sit outside any try, so a failure
        /// there reaches the caller rather than giving an empty table.
        /// </summary>
        public DataTable getProducts(string SystemName)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Name", typeof(string));
            dt.Columns.Add("Size", typeof(string));
            dt.Columns.Add("InstallDate", typeof(string));
            dt.Columns.Add("Publisher", typeof(string));
            dt.Columns.Add("DisplayVersion", typeof(string));
            DataRow dr;

            RegistryKey baseKey = RegistryKey.OpenRemoteBaseKey(RegistryHive.LocalMachine, SystemName);
            RegistryKey regKey = baseKey.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall", false);

            string[] keyNames = regKey.GetSubKeyNames();

            // Walks the subkey names from last to first, so when two subkeys share a display name,
            // the one later in the name array creates the row and the earlier one can only fill
            // its blanks.
            for (int i = regKey.SubKeyCount - 1; i >= 0; i--)
            {
                // OpenSubKey returns null if the subkey no longer exists; the GetValue call below
                // then throws, and the catch skips that entry.
                RegistryKey regKey1 = regKey.OpenSubKey(keyNames[i], false);
                try
                {
                    bool addFlag = true;
                    // A missing DisplayName converts to an empty string and fails the trim test
                    // below, so entries without a name never become rows.
                    string name = Convert.ToString(regKey1.GetValue("DisplayName"));
                    if (name.Trim() != "")
                    {
                        // After the loop, count holds the index of the matching row when addFlag
                        // is false. Names are stored and matched trimmed.
                        int count = 0;
                        foreach (DataRow drr in dt.Rows)
                        {
                            if (drr[0].ToString() == name.Trim())
                            {
                                addFlag = false;
                                break;
                            }
                            count++;
                        }
                        if (addFlag)
                        {

                            dr = dt.NewRow();
                            dr[0] = name.Trim();
                            try
                            {
                                double size = Convert.ToDouble(subkeyvalue(regKey1, "EstimatedSize"));
                                size = (size / 1024);
                                dr[1] = size + " MB";
                            }
                            catch (Exception ex)
                            {
                                dr[1] = "";
                            }
                            // InstallDate is kept exactly as the registry text, with no date
                            // parsing.
                            dr[2] = subkeyvalue(regKey1, "InstallDate");
                            dr[3] = subkeyvalue(regKey1, "Publisher");
                            dr[4] = subkeyvalue(regKey1, "DisplayVersion");
                            dt.Rows.Add(dr);
                        }
                        else
                        {
                            // Only empty fields are filled from a later duplicate.
                            if (dt.Rows[count][1].ToString() == "")
                            {
                                try
                                {
                                    // Uses the same size conversion as a new row, applied only
                                    // while the kept row still has no size.
                                    double size = Convert.ToDouble(subkeyvalue(regKey1, "EstimatedSize"));
                                    size = (size / 1024);
                                    dt.Rows[count][1] = size + " MB";
                                }
                                catch (Exception ex)
                                {
                                    dt.Rows[count][1] = "";
                                }
                            }
                            // Each field is copied only while still empty, so the first non-empty
                            // value met in walk order is kept.
                            if (dt.Rows[count][2].ToString() == "")
                                dt.Rows[count][2] = subkeyvalue(regKey1, "InstallDate");
                            if (dt.Rows[count][3].ToString() == "")
                                dt.Rows[count][3] = subkeyvalue(regKey1, "Publisher");
                            if (dt.Rows[count][4].ToString() == "")
                                dt.Rows[count][4] = subkeyvalue(regKey1, "DisplayVersion");
                        }
                    }
                }
                catch (Exception ex)
                {

                }
                // Runs whether or not reading the entry succeeded; the null check covers a subkey
                // that OpenSubKey could not find.
                if (regKey1 != null)
                {
                    regKey1.Close();
                }
            }
            regKey.Close();
            baseKey.Close();
            return dt;
        }
        #endregion

        #region getSoftwareDetails
        /// <summary>
        /// Builds the flat result table for the categories selected in cdt, appending them in a
        /// fixed order: Product from the registry via getProducts, then SystemDriver and
        /// PnpSignedDriver from WMI queries against Mgmt. An exception in one category keeps the
        /// rows it had already added and moves on to the next. systemName is used only for products
        /// and Mgmt only for the two driver queries.
        /// </summary>
        public DataTable getSoftwareDetails(DataTable cdt, System.Management.ManagementScope Mgmt, string systemName)
        {
            DataTableFilelds.TABLE obj = new DataTableFilelds.TABLE();
            System.Data.DataTable table = obj.dTable();
            GetRow.getrow getRow = new GetRow.getrow();
            if (getRow.CustmCheck(cdt, "Product") == true)
            {
                try
                {
                    DataRow row;
                    DataTable productDt = getProducts(systemName);
                    for (int i = 0; i < productDt.Rows.Count; i++)
                    {
                        for (int j = 0; j < productDt.Columns.Count; j++)
                        {
                            // Each product becomes one row per column, labelled with the product
                            // name and using the column caption as the property. Three products
                            // therefore yield fifteen rows, including one whose property is Name
                            // itself.
                            row = getRow.addRow(table, "Softwares", "Product", productDt.Rows[i][0].ToString(), productDt.Columns[j].Caption, productDt.Rows[i][j].ToString());
                            table.Rows.Add(row);
                        }
                    }
                }
                catch (Exception ex)
                {

                }
            }

            if (getRow.CustmCheck(cdt, "SystemDriver") == true)
            {
                try
                {
                    DataRow row;
                    // Each driver adds five rows, for Name, Started, PathName, ServiceType and
                    // TagId, which getRow reads from the WMI object.
                    System.Management.ObjectQuery query = new System.Management.ObjectQuery("SELECT * FROM Win32_SystemDriver");
                    System.Management.ManagementObjectSearcher searcher = new System.Management.ManagementObjectSearcher(Mgmt, query);
                    System.Management.ManagementObjectCollection sd = searcher.Get();
                    try
                    {
                        foreach (System.Management.ManagementObject o in sd)
                        {
                            // State is folded into the label, so a driver named disk that is
                            // Running is labelled "disk [ Running ]"; a null State leaves empty
                            // brackets.
                            string stateString = " [ " + o["State"] + " ]";
                            row = getRow.getRow(table, "Softwares", "SystemDriver", o["Name"].ToString() + stateString, "Name", o);
                            table.Rows.Add(row);
                            row = getRow.getRow(table, "Softwares", "SystemDriver", o["Name"].ToString() + stateString, "Started", o);
                            table.Rows.Add(row);
                            row = getRow.getRow(table, "Softwares", "SystemDriver", o["Name"].ToString() + stateString, "PathName", o);
                            table.Rows.Add(row);
                            row = getRow.getRow(table, "Softwares", "SystemDriver", o["Name"].ToString() + stateString, "ServiceType", o);
                            table.Rows.Add(row);
                            row = getRow.getRow(table, "Softwares", "SystemDriver", o["Name"].ToString() + stateString, "TagId", o);
                            table.Rows.Add(row);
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

            if (getRow.CustmCheck(cdt, "PnpSignedDriver") == true)
            {
                try
                {
                    DataRow row;
                    // Follows the same five-rows-per-object pattern as system drivers, here for
                    // DeviceName, DeviceID, Location, Manufacturer and HardWareID.
                    System.Management.ObjectQuery query = new System.Management.ObjectQuery("SELECT * FROM Win32_PnPSignedDriver");
                    System.Management.ManagementObjectSearcher searcher = new System.Management.ManagementObjectSearcher(Mgmt, query);
                    System.Management.ManagementObjectCollection sd = searcher.Get();
                    try
                    {
                        foreach (System.Management.ManagementObject o in sd)
                        {
                            // Signed drivers are keyed by DeviceID; one without it gets an empty
                            // label.
                            row = getRow.getRow(table, "Softwares", "PnPSignedDriver", Convert.ToString(o["DeviceID"]), "DeviceName", o);
                            table.Rows.Add(row);
                            row = getRow.getRow(table, "Softwares", "PnPSignedDriver", Convert.ToString(o["DeviceID"]), "DeviceID", o);
                            table.Rows.Add(row);
                            row = getRow.getRow(table, "Softwares", "PnPSignedDriver", Convert.ToString(o["DeviceID"]), "Location", o);
                            table.Rows.Add(row);
                            row = getRow.getRow(table, "Softwares", "PnPSignedDriver", Convert.ToString(o["DeviceID"]), "Manufacturer", o);
                            table.Rows.Add(row);
                            row = getRow.getRow(table, "Softwares", "PnPSignedDriver", Convert.ToString(o["DeviceID"]), "HardWareID", o);
                            table.Rows.Add(row);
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
            return table;
        }
        #endregion

    }
}
