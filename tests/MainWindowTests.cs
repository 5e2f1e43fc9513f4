/*
 * Drives the main window and its dialogs through their private event handlers, which are reached
 * via Helpers, so each test follows the path that a user's clicks take. Helpers.WhenShown
 * registers an action for the next dialog of a given type and then runs the click that opens it,
 * which lets the GetSystem, AdminLogin and Compare steps fill modal dialogs without a user.
 * Collected systems are read back from the static FrmMain.currentSystemNames and from "Current
 * View" in treeMain. Node walks node keys down that tree, and Select picks whichever list view is
 * visible. Tests that read or write files first call Helpers.NewWorkingFolder.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SystemInfo.Tests
{
    public class MainWindowTests
    {
        /// <summary>
        /// The window is shown and not only constructed, because Select picks the list whose
        /// Visible is true, and WinForms reports a control as visible only when its form is shown.
        /// </summary>
        static FrmMain Open()
        {
            FrmMain main = new FrmMain();
            main.Show();
            return main;
        }

        /// <summary>
        /// Get System as the user runs it: the main window's button, a machine chosen in the
        /// dialog, and Start.
        /// </summary>
        static void GetSystem(FrmMain main, string remoteName)
        {
            // The dialog action is registered before the click that opens the modal dialog. A null
            // remoteName picks the local radio button and clears the name box; any other value
            // picks the remote button and types that value in.
            Helpers.WhenShown<NewSystem>(dialog =>
            {
                string choice = remoteName == null ? "localMechineRadioButton" : "remoteMechineRadioButton";
                ((RadioButton)dialog.Controls.Find(choice, true)[0]).Checked = true;
                dialog.Controls.Find("remoteSystemText", true)[0].Text = remoteName ?? "";
                Helpers.Call(dialog, "OK_Click", dialog, EventArgs.Empty);
            }, () => Helpers.Call(main, "btnGetSystem_Click", main, EventArgs.Empty));
        }

        static string LastSystem()
        {
            // This reads the entry just before currentIndex as the newest system; with one system
            // collected, currentIndex is 1 and index 0 is read.
            return FrmMain.currentSystemNames[FrmMain.currentIndex - 1];
        }

        /// <summary>
        /// Each name is looked up as a key in the current level's collection, so ("Current View",
        /// "PC1(1)", "Computer") goes from the root, to the system, to the category. A missing name
        /// gives a null node, and the next step then throws. An empty path returns null.
        /// </summary>
        static TreeNode Node(FrmMain main, params string[] path)
        {
            TreeNodeCollection nodes = Helpers.Field<TreeView>(main, "treeMain").Nodes;
            TreeNode node = null;
            foreach (string name in path)
            {
                node = nodes[name];
                nodes = node.Nodes;
            }
            return node;
        }

        /// <summary>
        /// Selects a node and returns the list view that shows it.
        /// </summary>
        static ListView Select(FrmMain main, TreeNode node)
        {
            Helpers.Field<TreeView>(main, "treeMain").SelectedNode = node;
            // Single throws if none, or more than one, of the three lists is visible, so a
            // selection that leaves two lists showing fails here rather than in a later assertion.
            return new[] { "lvChildren", "lvItems", "lvDifferences" }.Select(name => Helpers.Field<ListView>(main, name)).Single(list => list.Visible);
        }

        static DataTable Table(params string[][] rows)
        {
            // Rows are added as string arrays in column order. For example,
            // {"Computer","Summary","Computer","Organization","Example Ltd"} becomes the node path
            // Computer/Summary/Computer, holding an item Organization whose value is Example Ltd.
            DataTable table = new DataTableFilelds.TABLE().dTable();
            foreach (string[] row in rows)
            {
                table.Rows.Add(row);
            }
            return table;
        }

        [Fact]
        public void TheSplashShowsWhileTheMainWindowLoadsAndClosesWhenItIsUp()
        {
            // Status is set through Splasher and read back from the splash form's label. After
            // FrmMain is shown, DoEvents pumps the pending messages, so the disposal check only
            // runs once those messages have been handled.
            Splasher.Show(typeof(SplashScreen));
            SplashScreen splash = (SplashScreen)Application.OpenForms["SplashScreen"];
            Splasher.Status = "Loading";
            Assert.Equal("Loading", splash.Controls["lblStatus"].Text);

            FrmMain main = Open();
            Application.DoEvents();

            Assert.True(splash.IsDisposed);
            main.Close();
        }

        [Fact]
        public void GetSystemPutsTheLocalMachineIntoCurrentView()
        {
            Helpers.NewWorkingFolder();
            // The folder list is seeded with one checked user path before the window opens, so
            // collection produces a Files branch for it. The doubled backslashes are part of the
            // stored path text and reappear in the node key.
            File.WriteAllText("FilesTable.xml", @"<NewDataSet><Table1><Path>C:\\Data\\</Path><Checked>True</Checked><InputType>USER</InputType></Table1></NewDataSet>");
            FrmMain main = Open();

            GetSystem(main, null);

            // Collected names are the machine name followed by "(" and further text, so only the
            // prefix is checked.
            Assert.StartsWith(Environment.MachineName + "(", LastSystem());
            Assert.Equal(LastSystem(), Helpers.Field<TreeView>(main, "treeMain").SelectedNode.Text);
            // Item 1 of the service's list is expected to be the State row, with its value in
            // subitem 1.
            ListView items = Select(main, Node(main, "Current View", LastSystem(), "Computer", "Services", "Print Spooler"));
            Assert.Equal(new[] { "State", "Running" }, new[] { items.Items[1].Text, items.Items[1].SubItems[1].Text });
            Assert.NotNull(Node(main, "Current View", LastSystem(), "Memory", "PhysicalMemory", "Physical Memory 0"));
            // The chosen folder's subfolders as the collected machine lists them.
            Assert.NotNull(Node(main, "Current View", LastSystem(), "Files", @"C:\\Data\\Sub\\", "notes.txt"));
        }

        [Fact]
        public void GetSystemReportsRefusedAndUnreachableMachinesAndStaysOpen()
        {
            Helpers.NewWorkingFolder();
            // The error log cannot be written here; the messages come all the same.
            Directory.Delete("c:");
            AdminLogin.userName = "admin";
            AdminLogin.passWord = "wrong";
            NewSystem newSystem = new NewSystem();
            // The dialog is used without being shown, so its Load handler is called by hand before
            // the radio button and name box are set.
            Helpers.Call(newSystem, "NewSystem_Load", newSystem, EventArgs.Empty);
            ((RadioButton)newSystem.Controls.Find("remoteMechineRadioButton", true)[0]).Checked = true;
            Control name = newSystem.Controls.Find("remoteSystemText", true)[0];

            name.Text = "127.0.0.2";
            var refused = Helpers.MessageBoxes(() => Helpers.Call(newSystem, "OK_Click", newSystem, EventArgs.Empty));
            name.Text = "127.0.0.3";
            var unreachable = Helpers.MessageBoxes(() => Helpers.Call(newSystem, "OK_Click", newSystem, EventArgs.Empty));

            Assert.StartsWith("Access is denied.", refused[0]);
            Assert.EndsWith("'127.0.0.2' User must have Administrative Privileges", refused[0]);
            Assert.StartsWith("The RPC server is unavailable.", unreachable[0]);
            Assert.Contains("netsh.exe firewall set service type=REMOTEADMIN", unreachable[0]);
            // After each failure the name box is cleared and left enabled, so another machine can
            // be typed without reopening the dialog.
            Assert.Equal("", name.Text);
            Assert.True(name.Enabled);
        }

        [Fact]
        public void AdminLoginKeepsTheCredentialsThatRemoteCollectionUses()
        {
            Helpers.NewWorkingFolder();
            FrmMain main = Open();
            Helpers.WhenShown<AdminLogin>(login =>
            {
                login.Controls["txtUserName"].Text = "admin";
                login.Controls["txtPassword"].Text = "secret";
                Helpers.Call(login, "btnOK_Click", login, EventArgs.Empty);
            }, () => Helpers.Call(main, "btnAdminLogin_Click", main, EventArgs.Empty));

            GetSystem(main, "127.0.0.2");

            // The collected name comes from the remote machine, not from the address that was
            // typed.
            Assert.StartsWith("SERVER2(", LastSystem());
            ListView items = Select(main, Node(main, "Current View", LastSystem(), "Computer", "Summary", "Computer"));
            Assert.Contains(items.Items.Cast<ListViewItem>(), item => item.SubItems[1].Text == "Microsoft Windows Server 2003");
        }

        [Fact]
        public void BrowseListsTheDomainsComputersAndPutsTheChoiceInTheNameBox()
        {
            NewSystem newSystem = new NewSystem();
            object[] listed = null;
            Helpers.WhenShown<SystemsInDomain>(domain =>
            {
                ListBox systems = (ListBox)domain.Controls["lstSystems"];
                listed = systems.Items.Cast<object>().ToArray();
                systems.SelectedItem = "SERVER2";
                Helpers.Call(domain, "btnOK_Click", domain, EventArgs.Empty);
            }, () => Helpers.Call(newSystem, "BrowseDomain_Click", newSystem, EventArgs.Empty));

            // The listing is captured inside the dialog action, before OK closes the dialog, and
            // is expected in this order.
            Assert.Equal(new object[] { "127.0.0.2", "SERVER2", "TESTPC" }, listed);
            Assert.Equal("SERVER2", newSystem.Controls.Find("remoteSystemText", true)[0].Text);

            // Pointing WMI_REPOSITORY at a new empty folder makes the domain listing come back
            // empty, with the error text appended to FrmMain.errorBuilder. The finally block
            // clears the variable again for the tests that follow.
            Environment.SetEnvironmentVariable("WMI_REPOSITORY", Helpers.NewWorkingFolder());
            try
            {
                SystemsInDomain none = new SystemsInDomain();
                Helpers.Call(none, "SystemsInDomain_Load", none, EventArgs.Empty);
                Assert.Empty(((ListBox)none.Controls["lstSystems"]).Items);
                Assert.Contains("The RPC server is unavailable.", FrmMain.errorBuilder.ToString());
            }
            finally
            {
                Environment.SetEnvironmentVariable("WMI_REPOSITORY", null);
            }
        }

        [Fact]
        public void CompareShowsTheValuesThatDifferUnderDifferenceView()
        {
            FrmMain main = Open();
            // The two systems differ only in Organization. SystemType matches, so it must not
            // appear among the differences.
            main.addCurrentSystem("PC1(1)", Table(new[] { "Computer", "Summary", "Computer", "Organization", "Example Ltd" }, new[] { "Computer", "Summary", "Computer", "SystemType", "X86-based PC" }));
            main.addCurrentSystem("PC2(2)", Table(new[] { "Computer", "Summary", "Computer", "Organization", "Other Ltd" }, new[] { "Computer", "Summary", "Computer", "SystemType", "X86-based PC" }));
            Helpers.Field<TreeView>(main, "treeMain").SelectedNode = Node(main, "Current View", "PC1(1)", "Computer");
            // With a node under PC1(1) selected, Set Master takes that system as the master.
            Helpers.Call(main, "btnSetMaster_Click", main, EventArgs.Empty);
            Assert.Equal("PC1(1)", FrmMain.masterName);

            // A fresh GUID keeps the name unique, because a name already under Difference View is
            // refused, as the end of this test checks.
            string differenceName = "Diff" + Guid.NewGuid().ToString("N");
            object[] offered = null;
            Helpers.WhenShown<CurrentViewSystems>(choice =>
            {
                CheckedListBox systems = (CheckedListBox)choice.Controls["checkedLstCVS"];
                offered = systems.Items.Cast<object>().ToArray();
                systems.SetItemChecked(systems.Items.IndexOf("PC2(2)"), true);
                choice.Controls["txtDifferenceName"].Text = differenceName;
                Helpers.Call(choice, "btnOkCVS_Click", choice, EventArgs.Empty);
            }, () => Helpers.Call(main, "btnCompare_Click", main, EventArgs.Empty));

            // The master is left out of the systems offered for comparison.
            Assert.DoesNotContain("PC1(1)", offered);
            ListView values = Select(main, Node(main, "Difference View", differenceName, "Computer", "Summary", "Computer"));
            Assert.Single(values.Items);
            // Each difference row holds the property name, then the master's value, then the
            // compared system's value; column 2 is headed by the compared system's name.
            Assert.Equal(new[] { "Organization", "Example Ltd", "Other Ltd" }, new[] { values.Items[0].Text, values.Items[0].SubItems[1].Text, values.Items[0].SubItems[2].Text });
            Assert.Equal("PC2(2)", values.Columns[2].Text);

            // A second dialog given the same name shows a message and leaves differenceName null.
            CurrentViewSystems again = new CurrentViewSystems();
            again.Controls["txtDifferenceName"].Text = differenceName;
            var messages = Helpers.MessageBoxes(() => Helpers.Call(again, "btnOkCVS_Click", again, EventArgs.Empty));
            Assert.StartsWith("Textbox Text all ready in DifferenceView", messages[0]);
            Assert.Null(again.differenceName);
        }

        [Fact]
        public void BrowsingListsChildrenMovesUpAndBackAndSortsOnAColumnClick()
        {
            FrmMain main = Open();
            main.addCurrentSystem("PC3(3)", Table(new[] { "Computer", "Summary", "Computer", "SystemType", "X86-based PC" }, new[] { "Computer", "Summary", "Computer", "Organization", "Example Ltd" }, new[] { "Computer", "Services", "Telnet", "State", "Stopped" }));
            TreeView tree = Helpers.Field<TreeView>(main, "treeMain");

            // A node with subnodes lists them in lvChildren, here in the order their rows were
            // added to the table.
            ListView children = Select(main, Node(main, "Current View", "PC3(3)", "Computer"));
            Assert.Equal(new[] { "Summary", "Services" }, new[] { children.Items[0].Text, children.Items[1].Text });

            ListView items = Select(main, Node(main, "Current View", "PC3(3)", "Computer", "Summary", "Computer"));
            // The first click on column 0 sorts so that Organization comes first, and a second
            // click on the same column reverses the order.
            Helpers.Call(main, "listView_ColumnClick", items, new ColumnClickEventArgs(0));
            Assert.Equal("Organization", items.Items[0].Text);
            Helpers.Call(main, "listView_ColumnClick", items, new ColumnClickEventArgs(0));
            Assert.Equal("SystemType", items.Items[0].Text);

            // Up selects the parent, Summary. Back is then expected to land on the Computer
            // category at level 2 (Current View is 0, PC3(3) is 1), not on the Computer item at
            // level 4; the Level check tells these same-named nodes apart.
            Helpers.Call(main, "btnUp_Click", main, EventArgs.Empty);
            Assert.Equal("Summary", tree.SelectedNode.Text);
            Helpers.Call(main, "btnBack_Click", main, EventArgs.Empty);
            Assert.Equal("Computer", tree.SelectedNode.Text);
            Assert.Equal(2, tree.SelectedNode.Level);
        }
    }
}
