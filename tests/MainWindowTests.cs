using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SystemInfo.Tests
{
    public class MainWindowTests
    {
        /// <summary>
        /// Opens Get System as the main window does and presses its OK once it is shown.
        /// </summary>
        static NewSystem GetSystem(string remoteName, out DialogResult result)
        {
            NewSystem newSystem = new NewSystem();
            string choice = remoteName == null ? "localMechineRadioButton" : "remoteMechineRadioButton";
            ((RadioButton)newSystem.Controls.Find(choice, true)[0]).Checked = true;
            newSystem.Shown += delegate
            {
                if (remoteName != null)
                {
                    newSystem.Controls.Find("remoteSystemText", true)[0].Text = remoteName;
                }
                Helpers.Call(newSystem, "OK_Click", newSystem, EventArgs.Empty);
            };
            result = newSystem.ShowDialog();
            return newSystem;
        }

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

        static ListView Select(FrmMain main, TreeNode node)
        {
            Helpers.Field<TreeView>(main, "treeMain").SelectedNode = node;
            foreach (string name in new[] { "lvChildren", "lvItems", "lvDifferences" })
            {
                if (Helpers.Field<ListView>(main, name).Visible)
                {
                    return Helpers.Field<ListView>(main, name);
                }
            }
            return null;
        }

        static DataTable Table(params string[][] rows)
        {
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
            Splasher.Show(typeof(SplashScreen));
            SplashScreen splash = (SplashScreen)Application.OpenForms["SplashScreen"];
            Splasher.Status = "Loading";
            Assert.Equal("Loading", splash.Controls["lblStatus"].Text);

            FrmMain main = new FrmMain();
            main.Show();
            Application.DoEvents();

            Assert.True(splash.IsDisposed);
            main.Close();
        }

        [Fact]
        public void GetSystemPutsTheLocalMachineIntoCurrentView()
        {
            Helpers.NewWorkingFolder();
            DialogResult result;
            NewSystem newSystem = GetSystem(null, out result);

            Assert.Equal(DialogResult.OK, result);
            Assert.StartsWith(Environment.MachineName + "(", newSystem.selSystem);
            Assert.Equal("SystemName", newSystem.masterTable.Rows[0]["CategoryID"]);

            FrmMain main = new FrmMain();
            main.Show();
            main.addCurrentSystem(newSystem.selSystem, newSystem.masterTable);

            Assert.Equal(newSystem.selSystem, FrmMain.currentSystemNames[FrmMain.currentIndex - 1]);
            ListView items = Select(main, Node(main, "Current View", newSystem.selSystem, "Computer", "Services", "Print Spooler"));
            Assert.Equal("Running", items.Items[1].SubItems[1].Text);
            Assert.Equal("State", items.Items[1].Text);
        }

        [Fact]
        public void GetSystemReportsRefusedAndUnreachableMachinesAndStaysOpen()
        {
            Helpers.NewWorkingFolder();
            AdminLogin.userName = "admin";
            AdminLogin.passWord = "wrong";
            NewSystem newSystem = new NewSystem();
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
            Assert.Equal("", name.Text);
            Assert.True(name.Enabled);
        }

        [Fact]
        public void AdminLoginKeepsTheCredentialsThatRemoteCollectionUses()
        {
            Helpers.NewWorkingFolder();
            AdminLogin login = new AdminLogin();
            login.Controls["txtUserName"].Text = "admin";
            login.Controls["txtPassword"].Text = "secret";
            Helpers.Call(login, "btnOK_Click", login, EventArgs.Empty);
            Assert.Equal(DialogResult.OK, login.DialogResult);

            DialogResult result;
            NewSystem newSystem = GetSystem("127.0.0.2", out result);

            Assert.Equal(DialogResult.OK, result);
            Assert.StartsWith("SERVER2(", newSystem.selSystem);
            Assert.Equal("Microsoft Windows Server 2003", Helpers.Value(newSystem.masterTable, "Computer", "Summary", "Computer", "Operating System"));
        }

        [Fact]
        public void BrowseListsTheDomainsComputersAndReturnsTheChoice()
        {
            SystemsInDomain domain = new SystemsInDomain();
            ListBox systems = (ListBox)domain.Controls["lstSystems"];
            Helpers.Call(domain, "SystemsInDomain_Load", domain, EventArgs.Empty);

            Assert.Equal(new object[] { "127.0.0.2", "SERVER2", "TESTPC" }, systems.Items.Cast<object>());
            systems.SelectedItem = "SERVER2";
            Helpers.Call(domain, "btnOK_Click", domain, EventArgs.Empty);
            Assert.Equal("SERVER2", domain.str);
            Assert.Equal(DialogResult.OK, domain.DialogResult);

            string empty = Helpers.NewWorkingFolder();
            Environment.SetEnvironmentVariable("WMI_REPOSITORY", empty);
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
            FrmMain main = new FrmMain();
            main.Show();
            main.addCurrentSystem("PC1(1)", Table(new[] { "Computer", "Summary", "Computer", "Organization", "Example Ltd" }, new[] { "Computer", "Summary", "Computer", "SystemType", "X86-based PC" }));
            main.addCurrentSystem("PC2(2)", Table(new[] { "Computer", "Summary", "Computer", "Organization", "Other Ltd" }, new[] { "Computer", "Summary", "Computer", "SystemType", "X86-based PC" }));
            Helpers.Field<TreeView>(main, "treeMain").SelectedNode = Node(main, "Current View", "PC1(1)", "Computer");
            Helpers.Call(main, "btnSetMaster_Click", main, EventArgs.Empty);
            Assert.Equal("PC1(1)", FrmMain.masterName);

            CurrentViewSystems choice = new CurrentViewSystems();
            Helpers.Call(choice, "currentViewSystems_Load", choice, EventArgs.Empty);
            CheckedListBox systems = (CheckedListBox)choice.Controls["checkedLstCVS"];
            Assert.DoesNotContain("PC1(1)", systems.Items.Cast<object>());
            systems.SetItemChecked(systems.Items.IndexOf("PC2(2)"), true);
            string differenceName = "Diff" + Guid.NewGuid().ToString("N");
            choice.Controls["txtDifferenceName"].Text = differenceName;
            Helpers.Call(choice, "btnOkCVS_Click", choice, EventArgs.Empty);
            main.addDifference(choice.differenceName, choice.selectedSystemNameCVS);

            TreeNode leaf = Node(main, "Difference View", differenceName, "Computer", "Summary", "Computer");
            ListView values = Select(main, leaf);
            Assert.Single(values.Items);
            Assert.Equal(new[] { "Organization", "Example Ltd", "Other Ltd" }, new[] { values.Items[0].Text, values.Items[0].SubItems[1].Text, values.Items[0].SubItems[2].Text });
            Assert.Equal("PC2(2)", values.Columns[2].Text);

            CurrentViewSystems again = new CurrentViewSystems();
            again.Controls["txtDifferenceName"].Text = differenceName;
            var messages = Helpers.MessageBoxes(() => Helpers.Call(again, "btnOkCVS_Click", again, EventArgs.Empty));
            Assert.StartsWith("Textbox Text all ready in DifferenceView", messages[0]);
            Assert.Null(again.differenceName);
        }

        [Fact]
        public void BrowsingListsChildrenMovesUpAndBackAndSortsOnAColumnClick()
        {
            FrmMain main = new FrmMain();
            main.Show();
            main.addCurrentSystem("PC3(3)", Table(new[] { "Computer", "Summary", "Computer", "SystemType", "X86-based PC" }, new[] { "Computer", "Summary", "Computer", "Organization", "Example Ltd" }, new[] { "Computer", "Services", "Telnet", "State", "Stopped" }));
            TreeView tree = Helpers.Field<TreeView>(main, "treeMain");

            ListView children = Select(main, Node(main, "Current View", "PC3(3)", "Computer"));
            Assert.Equal(new[] { "Summary", "Services" }, new[] { children.Items[0].Text, children.Items[1].Text });

            ListView items = Select(main, Node(main, "Current View", "PC3(3)", "Computer", "Summary", "Computer"));
            Helpers.Call(main, "listView_ColumnClick", items, new ColumnClickEventArgs(0));
            Assert.Equal("Organization", items.Items[0].Text);
            Helpers.Call(main, "listView_ColumnClick", items, new ColumnClickEventArgs(0));
            Assert.Equal("SystemType", items.Items[0].Text);

            Helpers.Call(main, "btnUp_Click", main, EventArgs.Empty);
            Assert.Equal("Summary", tree.SelectedNode.Text);
            Helpers.Call(main, "btnBack_Click", main, EventArgs.Empty);
            Assert.Equal("Computer", tree.SelectedNode.Text);
            Assert.Equal(2, tree.SelectedNode.Level);
        }
    }
}
