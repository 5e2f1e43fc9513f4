using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace SystemInfo
{
    public partial class FrmMain : Form
    {
        /// <summary>
        /// Messages that the forms and collectors append instead of stopping on an error.
        /// </summary>
        public static StringBuilder errorBuilder = new StringBuilder();

        /// <summary>
        /// The systems under "Current View" and the comparisons under "Difference View"; only the
        /// first currentIndex and differenceIndex entries are in use. masterName is the system the
        /// others are compared against.
        /// </summary>
        public static string[] currentSystemNames = new string[16];
        public static int currentIndex = 0;
        public static string[] differencesSystemNames = new string[16];
        public static int differenceIndex = 0;
        public static string masterName = string.Empty;

        // The table behind each system and each comparison node, by its name, and the systems
        // whose values each comparison lists, master first.
        private Dictionary<string, DataTable> systemTables = new Dictionary<string, DataTable>();
        private Dictionary<string, DataTable> differenceTables = new Dictionary<string, DataTable>();
        private Dictionary<string, string[]> differenceSystems = new Dictionary<string, string[]>();

        public FrmMain()
        {
            InitializeComponent();
        }

        private void FrmMain_Load(object sender, EventArgs e)
        {
            Splasher.Status = "Loading SystemInfo...";
        }

        private void FrmMain_Shown(object sender, EventArgs e)
        {
            Splasher.Close();
            this.Activate();
        }

        private void btnGetSystem_Click(object sender, EventArgs e)
        {
            NewSystem newSystem = new NewSystem();
            if (newSystem.ShowDialog(this) == DialogResult.OK)
            {
                addCurrentSystem(newSystem.selSystem, newSystem.masterTable);
            }
        }

        /// <summary>
        /// Puts a collected table under "Current View" as a system node with its CategoryID,
        /// ItemHeader and ItemSub levels, and selects it.
        /// </summary>
        public void addCurrentSystem(string systemName, DataTable systemTable)
        {
            if (currentIndex == currentSystemNames.Length)
            {
                Array.Resize(ref currentSystemNames, currentIndex * 2);
            }
            currentSystemNames[currentIndex] = systemName;
            currentIndex++;
            systemTables[systemName] = systemTable;
            addNodes(treeMain.Nodes["Current View"], systemName, systemTable);
            Utilities.FindTreeViewNode(systemName, treeMain, "Current View");
        }

        private void btnAdminLogin_Click(object sender, EventArgs e)
        {
            new AdminLogin().ShowDialog(this);
        }

        private void btnPreferences_Click(object sender, EventArgs e)
        {
            new Preferences().ShowDialog(this);
        }

        /// <summary>
        /// The system of the selected Current View node, or of any node below it, becomes the
        /// master.
        /// </summary>
        private void btnSetMaster_Click(object sender, EventArgs e)
        {
            TreeNode node = treeMain.SelectedNode;
            while (node != null && node.Level > 1)
            {
                node = node.Parent;
            }
            if (node == null || node.Level != 1 || node.Parent.Name != "Current View")
            {
                MessageBox.Show("Select a system in Current View", "Set Master", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            masterName = node.Name;
            statusMaster.Text = "Master: " + masterName;
        }

        private void btnCompare_Click(object sender, EventArgs e)
        {
            if (masterName.Length == 0)
            {
                MessageBox.Show("Set Master before Compare", "Compare", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            CurrentViewSystems currentViewSystems = new CurrentViewSystems();
            if (currentViewSystems.ShowDialog(this) == DialogResult.OK)
            {
                addDifference(currentViewSystems.differenceName, currentViewSystems.selectedSystemNameCVS);
            }
        }

        /// <summary>
        /// Compares the master with the chosen systems and puts the rows that differ under
        /// "Difference View" as a node named differenceName, and selects it.
        /// </summary>
        public void addDifference(string differenceName, string[] systemNames)
        {
            string[] compared = new string[systemNames.Length + 1];
            compared[0] = masterName;
            systemNames.CopyTo(compared, 1);
            DataTable[] tables = new DataTable[compared.Length];
            for (int i = 0; i < compared.Length; i++)
            {
                tables[i] = systemTables[compared[i]];
            }
            DataTable differences = Utilities.getDifferences(tables);

            if (differenceIndex == differencesSystemNames.Length)
            {
                Array.Resize(ref differencesSystemNames, differenceIndex * 2);
            }
            differencesSystemNames[differenceIndex] = differenceName;
            differenceIndex++;
            differenceTables[differenceName] = differences;
            differenceSystems[differenceName] = compared;
            addNodes(treeMain.Nodes["Difference View"], differenceName, differences);
            Utilities.FindTreeViewNode(differenceName, treeMain, "Difference View");
        }

        /// <summary>
        /// Adds one node for name under root and below it the CategoryID, ItemHeader and ItemSub
        /// of every row, each distinct path once.
        /// </summary>
        private void addNodes(TreeNode root, string name, DataTable table)
        {
            TreeNode top = root.Nodes.Add(name, name);
            Dictionary<string, TreeNode> made = new Dictionary<string, TreeNode>();
            foreach (DataRow row in table.Rows)
            {
                TreeNode node = top;
                string path = string.Empty;
                foreach (string column in new string[] { "CategoryID", "ItemHeader", "ItemSub" })
                {
                    string text = row[column].ToString();
                    path += "\n" + text;
                    TreeNode child;
                    if (!made.TryGetValue(path, out child))
                    {
                        child = node.Nodes.Add(text, text);
                        made.Add(path, child);
                    }
                    node = child;
                }
            }
        }

        /// <summary>
        /// A node above the ItemSub level lists its children; an ItemSub node lists its items with
        /// the value of its system, or for a comparison one value column per system.
        /// </summary>
        private void treeMain_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node.Level < 4)
            {
                Utilities.PopulatingMainListViews(treeMain, lvChildren, lvItems, lvDifferences);
                return;
            }
            Utilities.ClearAllListViews(lvChildren, lvItems, lvDifferences);
            TreeNode system = e.Node.Parent.Parent.Parent;
            ListView list = lvItems;
            DataTable table;
            if (system.Parent.Name == "Difference View")
            {
                list = lvDifferences;
                table = differenceTables[system.Name];
                lvDifferences.Columns.Clear();
                lvDifferences.Columns.Add("Item", 200);
                foreach (string systemName in differenceSystems[system.Name])
                {
                    lvDifferences.Columns.Add(systemName, 200);
                }
            }
            else
            {
                table = systemTables[system.Name];
            }
            foreach (DataRow row in table.Rows)
            {
                if (row["CategoryID"].ToString() == e.Node.Parent.Parent.Text && row["ItemHeader"].ToString() == e.Node.Parent.Text && row["ItemSub"].ToString() == e.Node.Text)
                {
                    ListViewItem item = new ListViewItem(row["Item"].ToString());
                    for (int i = 4; i < table.Columns.Count; i++)
                    {
                        item.SubItems.Add(row[i].ToString());
                    }
                    list.Items.Add(item);
                }
            }
            lvChildren.Visible = false;
            lvItems.Visible = list == lvItems;
            lvDifferences.Visible = list == lvDifferences;
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            Utilities.BackSelection(treeMain);
        }

        private void btnForward_Click(object sender, EventArgs e)
        {
            Utilities.ForwardSelection(treeMain);
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            Utilities.UpSelection(treeMain);
        }

        /// <summary>
        /// A click on a column header sorts the list by it, and a second click on the same column
        /// reverses the order.
        /// </summary>
        private void listView_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            ListView list = (ListView)sender;
            ListViewColumnSorter sorter = list.ListViewItemSorter as ListViewColumnSorter;
            if (sorter == null)
            {
                sorter = new ListViewColumnSorter();
                list.ListViewItemSorter = sorter;
            }
            if (sorter.SortColumn == e.Column && sorter.Order == SortOrder.Ascending)
            {
                sorter.Order = SortOrder.Descending;
            }
            else
            {
                sorter.SortColumn = e.Column;
                sorter.Order = SortOrder.Ascending;
            }
            list.Sort();
        }
    }
}
