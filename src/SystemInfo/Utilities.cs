/*
 * Static helpers for the forms: error logging to a text file, a diff of system-information tables
 * used by the command-line compare, and navigation over a TreeView and its companion ListViews.
 * getDifferences is the core of the file. It folds multi-property records into single rows, pairs
 * rows across the inputs by path, and expands the changed ones back into one row per property. The
 * selection-moving tree helpers catch their own exceptions and append the message to
 * FrmMain.errorBuilder instead of letting it propagate.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using System;
using System.Data;
using System.IO;


namespace SystemInfo
{
    class Utilities
    {
        /// <summary>
        /// Appends the message, stack trace and time to a fixed file at the root of drive C,
        /// opening and closing it on each call.
        /// </summary>
        public static void WriteToLog(Exception ex)
        {
            // A log that cannot be written, as c:\ for a user without rights there, is passed
            // over, so the error path that logs still reaches its message.
            try
            {
                StreamWriter file = new StreamWriter(@"c:\ErrorLog.txt", true);
                file.WriteLine("Error Message : " + ex.Message);
                file.WriteLine("Stack Trace: " + ex.StackTrace);
                file.WriteLine("Date: " + DateTime.Now);
                file.WriteLine("------------------------------------------------------------------------");
                file.Close();
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
        }
        /// <summary>
        /// Writes one comma-separated line per row to the console. The table must have the five
        /// columns named here, or the indexer throws.
        /// </summary>
        public static void printTable(DataTable table)
        {
            foreach (DataRow row in table.Rows)
            {
                Console.WriteLine(row["CategoryId"] + ", " + row["ItemHeader"] + ", " + row["ItemSub"] + ", " + row["Item"] + ", " + row["Value"]);
            }
            Console.WriteLine("***********  End printTable **********");
        }
        /// <summary>
        /// Takes any number of tables with CategoryId, ItemHeader, ItemSub, Item and Value columns.
        /// It returns the four key columns plus one ValueN column per input, keeping only entries
        /// whose values differ from the first input's. It works in three passes: build path/value
        /// rows for each input, pair them in preparedTable, then emit the changed rows.
        /// </summary>
        public static DataTable getDifferences(DataTable[] inputDataTables)
        {
            // Each list names, in input order, the Item values that make up one record of a
            // category; the first starts the record and the last closes it. The six lists match
            // the six category/header pairs chosen below.
            string[][] PropertiesInSingleRow = new string[6][];
            PropertiesInSingleRow[0] = new string[] { "FileName", "FileSize", "Version", "Date Modified", "FileType" };
            PropertiesInSingleRow[1] = new string[] { "DisplayName", "State", "Description", "StartMode", "ProcessId" };
            PropertiesInSingleRow[2] = new string[] { "Name", "OwnerName", "CPU", "MemoryUsage", "ProcessId" };
            PropertiesInSingleRow[3] = new string[] { "Name", "Size", "InstallDate", "Publisher", "DisplayVersion" };
            PropertiesInSingleRow[4] = new string[] { "Name", "Started", "PathName", "ServiceType", "TagId" };
            PropertiesInSingleRow[5] = new string[] { "DeviceName", "DeviceID", "Location", "Manufacturer", "HardWareID" };

            DataTable preparedTable = new DataTable();
            preparedTable.Columns.Add("Path");
            DataTable[] workingTables = new DataTable[inputDataTables.Length];
            for (int i = 0; i < workingTables.Length; i++)
            {
                workingTables[i] = new DataTable();
                workingTables[i].Columns.Add("Path");
                workingTables[i].Columns.Add("Value");
                preparedTable.Columns.Add("Value" + i.ToString());
            }
            DataRow newDataRow;
            // path and value persist across rows, and across input tables, because a grouped
            // record spans several input rows and they carry the partial record until its last
            // property arrives.
            string path = "";
            string value = "";
            for (int i = 0; i < workingTables.Length; i++)
            {
                foreach (DataRow dR in inputDataTables[i].Rows)
                {
                    newDataRow = workingTables[i].NewRow();
                    int propertyIndex = -1;
                    if (dR["CategoryId"].ToString() == "Files")
                    {
                        propertyIndex = 0;
                    }
                    else if (dR["CategoryId"].ToString() == "Computer")
                    {
                        if (dR["ItemHeader"].ToString() == "Services")
                        {
                            propertyIndex = 1;
                        }
                        else if (dR["ItemHeader"].ToString() == "Process")
                        {
                            propertyIndex = 2;
                        }
                    }
                    else if (dR["CategoryId"].ToString() == "Softwares")
                    {
                        if (dR["ItemHeader"].ToString() == "Product")
                        {
                            propertyIndex = 3;
                        }
                        else if (dR["ItemHeader"].ToString() == "SystemDriver")
                        {
                            propertyIndex = 4;
                        }
                        else if (dR["ItemHeader"].ToString() == "PnPSignedDriver")
                        {
                            propertyIndex = 5;
                        }
                    }

                    if (propertyIndex >= 0)
                    {
                        // For example, Files rows with Items FileName=a.txt, FileSize=10,
                        // Version=1, Date Modified=d and FileType=t become one working row. Its
                        // path ends in "\tFileName" and takes the header and sub of the FileName
                        // row, and its value is "a.txt,,10,,1,,d,,t".
                        if (dR["Item"].ToString() == PropertiesInSingleRow[propertyIndex][0])
                        {
                            path = "" + dR["CategoryId"] + "\t" + dR["ItemHeader"] + "\t" + dR["ItemSub"] + "\t" + dR["Item"];
                            value = dR["Value"].ToString();
                        }
                        else
                            if (dR["Item"].ToString() == PropertiesInSingleRow[propertyIndex][PropertiesInSingleRow[propertyIndex].Length - 1])
                            {
                                value = value + ",," + dR["Value"];
                                newDataRow["Path"] = path;
                                newDataRow["Value"] = value;
                                workingTables[i].Rows.Add(newDataRow);
                            }
                            else
                            {
                                value = value + ",," + dR["Value"];
                            }
                    }
                    else
                    {
                        // Rows outside the six grouped categories pass through one-to-one.
                        string pathName = "" + dR["CategoryId"] + "\t" + dR["ItemHeader"] + "\t" + dR["ItemSub"] + "\t" + dR["Item"];
                        newDataRow["Path"] = pathName;
                        newDataRow["Value"] = dR["Value"];
                        workingTables[i].Rows.Add(newDataRow);
                    }
                }
            }

            // There is one flag per working row, marking rows already placed in preparedTable, so
            // each row is used at most once when pairing.
            bool[][] flagToCheckProcessedEntries = new bool[workingTables.Length][];
            for (int i = 0; i < workingTables.Length; i++)
            {
                flagToCheckProcessedEntries[i] = new bool[workingTables[i].Rows.Count];
                for (int j = 0; j < flagToCheckProcessedEntries[i].Length; j++)
                {
                    flagToCheckProcessedEntries[i][j] = false;
                }
            }

            DataRow newRowInPreparedTable;
            for (int i = 0; i < workingTables.Length; i++)
            {
                // j is kept in step with the foreach by hand, so it indexes the flag array for the
                // same row.
                int j = 0;
                foreach (DataRow dR in workingTables[i].Rows)
                {
                    if (flagToCheckProcessedEntries[i][j] == false)
                    {
                        newRowInPreparedTable = preparedTable.NewRow();
                        newRowInPreparedTable["Path"] = dR["Path"];
                        newRowInPreparedTable["Value" + i.ToString()] = dR["Value"];
                        flagToCheckProcessedEntries[i][j] = true;
                        // Only later tables are searched, because earlier tables have already
                        // placed all their rows. A row first seen in table i therefore leaves
                        // Value0 to Value(i-1) unset (DBNull), which reads as "" below.
                        for (int k = i + 1; k < workingTables.Length; k++)
                        {
                            newRowInPreparedTable["Value" + k.ToString()] = "";

                            string pathFilter = dR["Path"].ToString();
                            pathFilter = pathFilter.Replace("'", "''");
                            // Single quotes are doubled so that a path containing an apostrophe
                            // still forms a valid filter literal.
                            DataRow[] newSelectDataRows = workingTables[k].Select("Path='" + pathFilter + "'");
                            // The first match not yet used is taken, so a path that occurs twice
                            // in both inputs yields two paired rows instead of one.
                            foreach (DataRow dR1 in newSelectDataRows)
                            {
                                int rowIndex = workingTables[k].Rows.IndexOf(dR1);
                                if (flagToCheckProcessedEntries[k][rowIndex] == false)
                                {
                                    flagToCheckProcessedEntries[k][rowIndex] = true;
                                    newRowInPreparedTable["Value" + k.ToString()] = dR1["Value"];
                                    break;
                                }
                            }
                        }
                        preparedTable.Rows.Add(newRowInPreparedTable);
                    }
                    j++;
                }
            }
            DataTable resultTable = new DataTable("Table1");
            resultTable.Columns.Add("CategoryId");
            resultTable.Columns.Add("ItemHeader");
            resultTable.Columns.Add("ItemSub");
            resultTable.Columns.Add("Item");
            for (int i = 0; i < workingTables.Length; i++)
            {
                resultTable.Columns.Add("Value" + i.ToString());
            }

            DataRow resultDataRow;
            foreach (DataRow dR in preparedTable.Rows)
            {
                // The path's parts are joined with a tab, which names such as W3SVC/1 do not hold.
                string[] parts = dR["Path"].ToString().Split('\t');
                resultDataRow = resultTable.NewRow();
                resultDataRow["CategoryId"] = parts[0];
                resultDataRow["ItemHeader"] = parts[1];
                resultDataRow["ItemSub"] = parts[2];
                resultDataRow["Item"] = parts[3];
                resultDataRow["Value0"] = dR["Value0"].ToString();
                // A row counts as changed when any input's value text differs from Value0. With
                // two inputs, a path present only in the second compares "" against its value and
                // is kept.
                bool noChanges = true;
                for (int i = 1; i < workingTables.Length; i++)
                {
                    if (dR["Value0"].ToString() != dR["Value" + i.ToString()].ToString())
                    {
                        noChanges = false;
                    }
                    resultDataRow["Value" + i.ToString()] = dR["Value" + i.ToString()];
                }

                if (noChanges == false)
                {
                    int propertyIndex = -1;
                    if (parts[0] == "Files")
                    {
                        propertyIndex = 0;
                    }
                    else if (parts[0] == "Computer")
                    {
                        if (parts[1] == "Services")
                        {
                            propertyIndex = 1;
                        }
                        else if (parts[1] == "Process")
                        {
                            propertyIndex = 2;
                        }
                    }
                    else if (parts[0] == "Softwares")
                    {
                        if (parts[1] == "Product")
                        {
                            propertyIndex = 3;
                        }
                        else if (parts[1] == "SystemDriver")
                        {
                            propertyIndex = 4;
                        }
                        else if (parts[1] == "PnPSignedDriver")
                        {
                            propertyIndex = 5;
                        }
                    }

                    if (propertyIndex > -1)
                    {
                        string[][] dividedValueinDifferentSystems = new string[workingTables.Length][];
                        for (int i = 0; i < workingTables.Length; i++)
                        {
                            // Splitting on ",," restores the per-property values, and an input
                            // with no value splits to a single "" element.
                            dividedValueinDifferentSystems[i] = dR["Value" + i.ToString()].ToString().Split(new string[] { ",," }, StringSplitOptions.None);
                        }
                        for (int j = 0; j < PropertiesInSingleRow[propertyIndex].Length; j++)
                        {
                            // The combined row built above is replaced. A changed grouped record
                            // yields one row per property name, with that name in Item, and all of
                            // these rows are added even when only one property differs.
                            resultDataRow = resultTable.NewRow();
                            resultDataRow["CategoryId"] = parts[0];
                            resultDataRow["ItemHeader"] = parts[1];
                            resultDataRow["ItemSub"] = parts[2];
                            resultDataRow["Item"] = PropertiesInSingleRow[propertyIndex][j];
                            for (int i = 0; i < workingTables.Length; i++)
                            {
                                // The empty-first-element test skips inputs that lacked this
                                // record, whose one-element array could not be indexed by j. Their
                                // cells stay DBNull.
                                if (dividedValueinDifferentSystems[i][0] != "")
                                {
                                    resultDataRow["Value" + i.ToString()] = dividedValueinDifferentSystems[i][j];
                                }
                            }
                            resultTable.Rows.Add(resultDataRow);
                        }

                    }
                    else
                    {
                        resultTable.Rows.Add(resultDataRow);
                    }

                }
            }
            return resultTable;
        }
        /// <summary>
        /// Shows only l1, in large-icon view, with one item per direct child of the tree's selected
        /// node, and hides l2 and l3. With no selected node the loop throws after l1 has been
        /// cleared, and the exception goes to WriteToLog.
        /// </summary>
        public static void PopulatingMainListViews(TreeView t, ListView l1, ListView l2, ListView l3)
        {
            TreeNode selectedNode = t.SelectedNode;
            try
            {
                l1.Visible = true;
                l1.Groups.Clear();
                l2.Visible = false;
                l3.Visible = false;

                l1.Items.Clear();
                l1.View = View.LargeIcon;

                foreach (TreeNode n in selectedNode.Nodes)
                {                                        
                    // The image key is "Registry Key" or "Files" for every child under a node with
                    // that text. Elsewhere the child's own text is its key, so the child shows an
                    // image only if the image list has a key equal to that text.
                    l1.Items.Add(new ListViewItem { Text = n.Text, Name = n.Text, ImageKey = (selectedNode.Text == "Registry Key") ? "Registry Key" : (selectedNode.Text == "Files") ? "Files" : n.Text });
                }
            }
            catch (Exception ex)
            {
                Utilities.WriteToLog(ex);
            }
        }
        /// <summary>
        /// Moves the selection to the next visible node, then expands a node found by that node's
        /// text. TreeNodeCollection.Find matches the Name key, not Text, so the expanded node is
        /// the first in the whole tree whose Name equals the selected node's Text. At the last
        /// visible node, or when nothing matches, the exception is caught and its message appended
        /// to FrmMain.errorBuilder.
        /// </summary>
        public static void ForwardSelection(TreeView selTreeView)
        {
            try
            {
                TreeNode selectedNode = selTreeView.SelectedNode.NextVisibleNode;
                selectedNode.TreeView.SelectedNode = selectedNode;
                selTreeView.Nodes.Find(selectedNode.Text, true)[0].Expand();

            }
            catch (Exception e)
            {
                FrmMain.errorBuilder.Append(e.Message);
            }
        }
        public static void BackSelection(TreeView selTreeView)
        {
            try
            {
                // PrevVisibleNode is null at the top of the tree, and the resulting exception is
                // caught below without moving the selection.
                TreeNode selectedNode = selTreeView.SelectedNode.PrevVisibleNode;
                selectedNode.TreeView.SelectedNode = selectedNode;
            }
            catch (Exception e)
            {
                FrmMain.errorBuilder.Append(e.Message);
            }
        }
        public static void UpSelection(TreeView selTreeView)
        {
            try
            {
                // Parent is null for a root node, so moving up from a root only records the
                // exception message.
                TreeNode selectedNode = selTreeView.SelectedNode.Parent;
                selectedNode.TreeView.SelectedNode = selectedNode;
            }
            catch (Exception e)
            {
                FrmMain.errorBuilder.Append(e.Message);
            }

        }
        public static void ClearAllListViews(ListView l1, ListView l2, ListView l3)
        {
            l1.Items.Clear();
            l2.Items.Clear();
            l3.Items.Clear();
        }
        /// <summary>
        /// Looks up the root by its Name key anywhere in the tree and walks each of its children;
        /// the root itself is not compared. If no node has that name, indexing the empty result
        /// throws IndexOutOfRangeException, which is not caught here.
        /// </summary>
        public static void FindTreeViewNode(string Value, TreeView selTreeView, string selectedRootName)
        {
            foreach (TreeNode tn in selTreeView.Nodes.Find(selectedRootName, true)[0].Nodes)
            {
                SelectTreeNode(tn, Value);
            }
        }
        /// <summary>
        /// Searches depth-first. A matching node is selected and its own children are skipped, but
        /// its siblings are still visited, so with several matches the last one reached stays
        /// selected. The text comparison is exact and case-sensitive.
        /// </summary>
        public static void SelectTreeNode(TreeNode currentViewTVNode, string value)
        {
            if (currentViewTVNode.Text == value)
            {
                currentViewTVNode.TreeView.SelectedNode = currentViewTVNode;
                return;
            }
            foreach (TreeNode tn in currentViewTVNode.Nodes)
            {
                SelectTreeNode(tn, value);
            }
        }

        /// <summary>
        /// Returns whether checkName occurs in checkArray from index 0 to arrayIndex inclusive. An
        /// arrayIndex of -1 searches nothing and returns false, and an index at or beyond the array
        /// length throws once reached.
        /// </summary>
        public static bool checkViewArray(string checkName, string[] checkArray, int arrayIndex)
        {
            bool status = false;
            for (int i = 0; i <= arrayIndex; i++)
            {
                if (checkName == checkArray[i])
                {
                    status = true;
                    break;
                }
            }
            return status;
        }

        /// <summary>
        /// Strips the last two parenthesised parts. For "PC1 (A) (B)", the first step drops " (B)"
        /// to give "PC1 (A)", and the second cuts at the last "(" to give "PC1 " with its trailing
        /// space kept. A name with fewer than two "(" gives Substring a negative length, which
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        public static string GetSystemToUnInstall(string systemName)
        {
            int index = systemName.LastIndexOf("(");
            string tempSystemName = systemName.Substring(0, index - 1);
            index = tempSystemName.LastIndexOf("(");
            return tempSystemName.Substring(0, index);
        }

        /// <summary>
        /// Compares exactly, with case, against Environment.MachineName, so a fully qualified name
        /// or an address does not count as local.
        /// </summary>
        public static bool IsLocalSystem(string systemName)
        {
            if (systemName == Environment.MachineName)
            {
                return true;
            }
            else
                return false;
        }
    }
}
