/*
 * Gathers folder file listings and registry values from a machine into rows of the shared item
 * table that DataTableFilelds.TABLE.dTable builds. Files reads a table of folder paths whose
 * second column holds "True" for chosen rows. It expands each chosen folder through
 * Win32_Directory to all its subfolders, merges those back into the input table, and then has
 * getfiles list the files of every chosen path through CIM_Datafile. RegistryClass opens each
 * chosen key under HKEY_LOCAL_MACHINE on a named machine, reads its values and those of every
 * subkey below it into its dt field, and raises RegistryProgress once per input row. Most failures
 * are caught around a single folder, key or value, which then adds no rows while the loop carries
 * on; a failure while getData collects subfolders instead leaves its result empty.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Management;
using System.Data;
using System.IO;
using System.Timers;
using Microsoft.Win32;

namespace FilesAndRegistry
{
    /// <summary>
    /// Carries the percentage that getRegistry computes after each input row; progress is a public
    /// field, set once by the constructor.
    /// </summary>
    public class RegistryProgressEventArgs : EventArgs
    {
        public int progress;
        public RegistryProgressEventArgs(int i)
        {
            progress = i;
        }
    }
    /// <summary>
    /// Holds no fields, so each method works only from its arguments and the objects it creates.
    /// </summary>
    public class Files
    {
        /// <summary>
        /// Builds an empty table with two string columns, Path and Checked, in the layout getData
        /// reads from fileTable by position: column 0 the path, column 1 the text "True" for a
        /// chosen row. getData fills one of these with found subfolders before merging it into
        /// fileTable.
        /// </summary>
        public DataTable getDataTable()
        {
            DataTable grid = new DataTable()
            {
                Columns = {
                { "Path",typeof(string)},  {"Checked",typeof(string)}}
            };

            return (grid);

        }

        /// <summary>
        /// Every subfolder below path, such as "C:\Data" or "C:\\Data\\", at any depth, as
        /// Win32_Directory lists them on the machine of Mgmt.
        /// </summary>
        public List<string> getSubFolders(string path, ManagementScope Mgmt)
        {
            List<string> folders = new List<string>();
            // Collapses doubled backslashes and drops trailing ones, so both accepted spellings
            // reduce to one form: "C:\\Data\\" becomes "C:\Data\" and then "C:\Data". The first
            // two characters must be the drive, as the Substring calls below assume; a path
            // shorter than two characters throws, and nothing in this method catches it.
            path = path.Replace(@"\\", @"\").TrimEnd('\\');
            // The children of C:\Data are the folders on drive C: whose Path is \Data\.
            string parent = (path.Substring(2) + @"\").Replace(@"\", @"\\").Replace("'", "\\'");
            // WQL string literals need each backslash doubled and each quote escaped, hence the
            // Replace calls above. Tracing "C:\Data": the drive is "C:" and parent becomes
            // "\\Data\\", matching folders whose Path is \Data\. For a drive root "C:\", the
            // trimmed path is "C:", parent is "\\", and the query returns the top-level folders of
            // the drive.
            SelectQuery query = new SelectQuery("Win32_Directory", "Drive='" + path.Substring(0, 2) + "' AND Path='" + parent + "'");
            // Depth-first: each child is added and then, before its next sibling, all of its
            // descendants, found by a fresh query per folder. A folder with no children costs one
            // query that returns nothing, which ends that branch.
            foreach (ManagementObject folder in new ManagementObjectSearcher(Mgmt, query).Get())
            {
                folders.Add(folder["Name"].ToString());
                folders.AddRange(getSubFolders(folder["Name"].ToString(), Mgmt));
            }
            return folders;
        }

        /// <summary>
        /// Adds every subfolder of each chosen folder, as the machine of Mgmt lists them, then
        /// lists the files.
        /// </summary>
        public DataTable getData(DataTable fileTable, ManagementScope Mgmt)
        {
            // dt starts as the empty item table, so if anything in the try below throws, getData
            // returns an empty table.
            DataTableFilelds.TABLE tableField = new DataTableFilelds.TABLE();
            DataTable dtTable = getDataTable();
            DataTable dt = tableField.dTable();
            try
            {
                // Only rows whose second column reads exactly "True" are expanded; any other text,
                // such as "False" or "true", is passed over.
                for (int i = 0; i < fileTable.Rows.Count; i++)
                {
                    if (fileTable.Rows[i][1].ToString() == "True")
                    {
                        string path = fileTable.Rows[i][0].ToString();
                        // dtTable gathers the subfolders of every chosen folder for the Merge
                        // below.
                        List<string> pathDirectory = getSubFolders(path, Mgmt);
                        for (int j = 0; j < pathDirectory.Count; j++)
                        {
                            DataRow dri = dtTable.NewRow();
                            // The path is written with doubled backslashes, as WQL needs them and
                            // the chosen folders are stored, and ends in two literal backslashes,
                            // which getfiles later drops.
                            dri[0] = pathDirectory[j].Replace(@"\", @"\\") + @"\\";
                            dri[1] = "True";
                            dtTable.Rows.Add(dri);
                        }
                    }
                }
                // Merge appends dtTable's rows to the caller's fileTable, so the table passed in
                // is changed, and the getfiles pass that follows sees each chosen folder and every
                // subfolder as a chosen row. Calling getData again on the same table adds the
                // subfolders once more.
                fileTable.Merge(dtTable);
                dt = getfiles(fileTable, Mgmt);
            }
            catch (Exception ex)
            { }

            return dt;
        }
        /// <summary>
        /// Lists the files directly inside each chosen path, adding five rows per file under the
        /// path and the file's name with extension. Paths must be in the stored form getData
        /// writes, drive first and ending in an escaped separator, because the drive, the WQL Path
        /// and the folder name are all cut from that string by position.
        /// </summary>
        public DataTable getfiles(DataTable fileTable, ManagementScope Mgmt)
        {
            DataTableFilelds.TABLE tableField = new DataTableFilelds.TABLE();
            DataTable dt = tableField.dTable();
            GetRow.getrow getvalue = new GetRow.getrow();
            string path;
            try
            {
                for (int i = 0; i < fileTable.Rows.Count; i++)
                {
                    if (fileTable.Rows[i][1].ToString() == "True")
                    {
                        path = fileTable.Rows[i][0].ToString();
                        // For a stored path "C:\\Data\\", driveLetter is "C:" and assocPath is
                        // "\\Data\\", which is already the WQL-escaped form of the Path value
                        // \Data\ that CIM_Datafile holds for files in C:\Data.
                        string driveLetter = path.Substring(0, 2).Trim();
                        string assocPath = path.Substring(2).Trim();
                        int flag = 0;
                        try
                        {
                            // This removes the final two characters, the doubled separator added
                            // in getData, giving the folder name for Win32_Directory.
                            string tempName = path.Remove(path.Length - 2);
                            // Checks that the folder exists on the target machine before its files
                            // are listed; for "C:\\Data\\" the query compares Name with
                            // 'C:\\Data', which WQL reads as C:\Data.
                            SelectQuery query = new SelectQuery("SELECT drive, path, filename FROM Win32_Directory WHERE Name ='" + tempName.Replace("'", "\\'") + "'");

                            ManagementObjectSearcher searcher = new ManagementObjectSearcher(Mgmt, query);
                            ManagementObjectCollection dirCollection = searcher.Get();
                            // A path with no matching folder adds no row at all, not even the
                            // marker row below.
                            if (dirCollection.Count > 0)
                            {
                                // Matching on Drive and Path returns only the files directly in
                                // this folder; files in subfolders come from their own rows,
                                // merged in by getData.
                                SelectQuery fileQuery = new SelectQuery("CIM_Datafile", "Drive='" + driveLetter.Replace("'", "\\'") + "' AND Path='" + assocPath.Replace("'", "\\'") + "'");
                                ManagementObjectSearcher dirExpSearch = new ManagementObjectSearcher(Mgmt, fileQuery);

                                try
                                {
                                    foreach (ManagementObject itCollData in dirExpSearch.Get())
                                    {
                                        flag = 1;
                                        DataRow row;
                                        // The text convertToMB returns has "KB" appended and is
                                        // stored through addRow as a finished value, whereas the
                                        // getRow calls are handed the WMI object and a property
                                        // name.
                                        string fileSize = getvalue.convertToMB("FileSize", itCollData, 1) + "KB";
                                        // The item name joins FileName and Extension with a dot,
                                        // so "report" with "txt" gives "report.txt", and a file
                                        // with no extension gives "report.".
                                        row = getvalue.getRow(dt, "Files", path, itCollData["FileName"].ToString() + "." + itCollData["Extension"], "FileName", itCollData);
                                        dt.Rows.Add(row);
                                        row = getvalue.addRow(dt, "Files", path, itCollData["FileName"].ToString() + "." + itCollData["Extension"], "FileSize", fileSize);
                                        dt.Rows.Add(row);
                                        row = getvalue.getRow(dt, "Files", path, itCollData["FileName"].ToString() + "." + itCollData["Extension"], "Version", itCollData);
                                        dt.Rows.Add(row);
                                        // LastModified is turned into text by convertToDate and
                                        // stored under the label "Date Modified", not under the
                                        // WMI property name.
                                        string modifiedDate = getvalue.convertToDate("LastModified", itCollData);
                                        row = getvalue.addRow(dt, "Files", path, itCollData["FileName"].ToString() + "." + itCollData["Extension"], "Date Modified", modifiedDate);
                                        dt.Rows.Add(row);
                                        row = getvalue.getRow(dt, "Files", path, itCollData["FileName"].ToString() + "." + itCollData["Extension"], "FileType", itCollData);
                                        dt.Rows.Add(row);

                                    }
                                }
                                catch (Exception ex)
                                {
                                    // A failed enumeration is recorded as an error row, not as an
                                    // empty folder.
                                    flag = 1;
                                    dt.Rows.Add(getvalue.addRow(dt, "Files", path, "", ex.Message, ex.Message));
                                }
                                // flag stays 0 only when the enumeration produced nothing, so a
                                // folder marker row is added there.
                                if (flag == 0)
                                {
                                    DataRow row = dt.NewRow();
                                    row["CategoryID"] = "Files";
                                    row["ItemHeader"] = path;
                                    row["ItemSub"] = "";
                                    row["Item"] = "";
                                    row["Value"] = "";
                                    dt.Rows.Add(row);
                                }
                            }
                        }
                        catch (Exception ex)
                        { }
                    }
                }
            }
            catch (Exception ex)
            { }
            return dt;
        }



    }

    /// <summary>
    /// Walks chosen registry keys and collects one row per value into dt. The fields are shared
    /// state for one getRegistry call: dt receives the rows, KeyName is the chosen key as written
    /// in the input table and becomes the header of each row, and CompleteKey is that key's full
    /// name, which readRegValues strips from deeper key names. Because these are instance fields,
    /// overlapping calls on one instance would share them.
    /// </summary>
    public class RegistryClass
    {
        DataTable dt = new DataTable();
        GetRow.getrow gr = new GetRow.getrow();
        private string KeyName = string.Empty;
        private ManagementClass wmiRegistry;
        private ManagementBaseObject inParam;
        private string CompleteKey = string.Empty;

        /// <summary>
        /// Raised after each row of the key table with the share of rows done, from 0 to 100.
        /// </summary>
        public event RegistryProgressEventHandler RegistryProgress;

        /// <summary>
        /// Recurses depth-first: for each subkey it first adds that key's values, then descends
        /// into it, so a key's values come before those of its subkeys. A key with no subkeys ends
        /// the branch, and a subkey that cannot be opened or read is skipped by the inner catch
        /// while its siblings continue.
        /// </summary>
        public void addkey(RegistryKey regKeyRead)
        {
            try
            {
                string[] keyNames = regKeyRead.GetSubKeyNames();
                if (keyNames.Length == 0)
                {
                    return;
                }
                for (int k = 0; k < keyNames.Length; k++)
                {
                    try
                    {
                        RegistryKey regkeyreadnext = regKeyRead.OpenSubKey(keyNames[k]);
                        readRegValues(regkeyreadnext);
                        addkey(regkeyreadnext);
                        regkeyreadnext.Close();
                    }
                    catch (Exception ex)
                    { }
                }
            }
            catch (Exception ex)
            { }
        }
        /// <summary>
        /// Adds one row per value of the key, with the value name as the item and the data as text;
        /// a value whose data cannot be read is skipped on its own.
        /// </summary>
        private void readRegValues(RegistryKey regKeyRead1)
        {

            string[] valueNames = regKeyRead1.GetValueNames();
            for (int i = 0; i < valueNames.Length; i++)
            {
                try
                {
                    string key = string.Empty;
                    // A blank or whitespace-only name, the way the key's default value is listed,
                    // is labelled "Default".
                    if (valueNames[i].Trim().Length == 0)
                    {
                        key = "Default";
                    }
                    else
                    {
                        key = valueNames[i];
                    }
                    object valueObject = regKeyRead1.GetValue(valueNames[i]);
                    // Arrays are recognised by the type name that ToString returns for them. A
                    // value whose data comes back null throws here and is skipped by the catch.
                    string valueText = valueObject.ToString();

                    string value = " ";
                    if (valueText == "System.String[]")
                    {
                        // Multi-string data is appended after the single space that value starts
                        // with, so {"a","b"} gives " a b ".
                        string[] getValue = (string[])regKeyRead1.GetValue(valueNames[i]);
                        for (int count = 0; count < getValue.Length; count++)
                        {
                            value = value + getValue[count] + " ";
                        }
                    }
                    else if (valueText == "System.Byte[]")
                    {
                        // Binary data is written as decimal byte values, so {1, 255} gives " 1 255
                        // ".
                        byte[] getValue = (byte[])regKeyRead1.GetValue(valueNames[i]);
                        for (int count = 0; count < getValue.Length; count++)
                        {
                            value = value + getValue[count].ToString() + " ";
                        }
                    }
                    else
                    {
                        // Other types use their own ToString, so a DWORD of 16 is stored as "16".
                        value = valueText;
                    }
                    string item = regKeyRead1.Name;

                    // Names are made relative to the chosen key: with CompleteKey
                    // "HKEY_LOCAL_MACHINE\SOFTWARE\App", the key
                    // "HKEY_LOCAL_MACHINE\SOFTWARE\App\Sub" becomes "\Sub", and values of the
                    // chosen key itself get ".".
                    if (item != CompleteKey)
                    { item = item.Substring(CompleteKey.Length); }
                    else
                    {
                        item = ".";
                    }

                    DataRow dr = gr.addRow(dt, "Registry Key", KeyName, item, key, value);
                    dt.Rows.Add(dr);
                }
                catch (Exception ex)
                { }
            }

        }
        /// <summary>
        /// Reads every checked row of regTable (column 0 the key path under HKEY_LOCAL_MACHINE,
        /// column 1 "True") from the machine named by system and returns the collected rows.
        /// </summary>
        public DataTable getRegistry(DataTable regTable, string system)
        {
            DataTableFilelds.TABLE tb = new DataTableFilelds.TABLE();
            // dt is replaced on each call, so rows from an earlier call are not returned again.
            dt = tb.dTable();
            try
            {
                for (int i = 0; i < regTable.Rows.Count; i++)
                {
                    try
                    {
                        if (regTable.Rows[i][1].ToString() == "True")
                        {
                            this.KeyName = regTable.Rows[i][0].ToString();
                            // A fresh remote connection to the hive is opened and closed for each
                            // chosen key.
                            RegistryKey baseKey = RegistryKey.OpenRemoteBaseKey(RegistryHive.LocalMachine,
                        system);
                            RegistryKey regKeyRead = baseKey.OpenSubKey(KeyName);
                            // CompleteKey must be set before the reads below, because
                            // readRegValues measures item names against it.
                            CompleteKey = regKeyRead.Name;

                            readRegValues(regKeyRead);
                            addkey(regKeyRead);
                            regKeyRead.Close();
                            baseKey.Close();
                        }
                    }
                    catch (Exception ex)
                    { }
                    // Raised for every input row, unchecked and failed ones included; with integer
                    // division, three rows report 33, 66 and 100.
                    if (RegistryProgress != null)
                    {
                        RegistryProgress(this, new RegistryProgressEventArgs((i + 1) * 100 / regTable.Rows.Count));
                    }
                }
            }
            catch (Exception ex)
            { }

            return dt;
        }
        /// <summary>
        /// Reads one string value through the WMI registry provider rather than RegistryKey:
        /// keyPath loses its HKEY_LOCAL_MACHINE\ prefix, and 0x80000002 selects that hive for
        /// GetStringValue. It depends on wmiRegistry and inParam already holding the provider class
        /// and its parameters. Any non-zero ReturnValue gives an empty string.
        /// </summary>
        private string getReg(string keyPath, string keyName)
        {
            keyPath = keyPath.Replace(@"HKEY_LOCAL_MACHINE\", "");

            inParam["hDefKey"] = 0x80000002;
            inParam["sSubKeyName"] = keyPath;
            inParam["sValueName"] = keyName;

            ManagementBaseObject outParams = wmiRegistry.InvokeMethod("GetStringValue", inParam, null);
            string value = "";
            if (outParams["ReturnValue"].ToString() == "0")
            {
                value = outParams["sValue"].ToString();
            }

            return value;
        }
    }
}
