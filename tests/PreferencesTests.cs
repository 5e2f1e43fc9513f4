/*
 * Drives the Preferences form through its private handlers without showing it, then reads the XML
 * files it writes into the working folder to check what was kept. Open calls the Load handler by
 * hand, then selects a section node and calls AfterSelect, so the section's controls are set up as
 * a click would set them. The file and registry sections share the path box and Add button used by
 * Add. Saved returns one column from the first table of a saved file.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SystemInfo.Tests
{
    public class PreferencesTests
    {
        static Preferences Open(string section)
        {
            Preferences preferences = new Preferences();
            Helpers.Call(preferences, "Preferences_Load", preferences, EventArgs.Empty);
            TreeView sections = Helpers.Field<TreeView>(preferences, "treeView1");
            sections.SelectedNode = sections.Nodes.Cast<TreeNode>().First(node => node.Text == section);
            Helpers.Call(preferences, "treeView1_AfterSelect", sections, new TreeViewEventArgs(sections.SelectedNode));
            return preferences;
        }

        static void Add(Preferences preferences, string path)
        {
            Helpers.Field<TextBox>(preferences, "tbPath").Text = path;
            Helpers.Call(preferences, "btnAdd_Click", preferences, EventArgs.Empty);
        }

        static string[] Saved(string file, string column)
        {
            DataSet saved = new DataSet();
            // Only Tables[0] is read, so each file is expected to hold its rows in a single table.
            saved.ReadXml(file);
            return saved.Tables[0].Rows.Cast<DataRow>().Select(row => row[column].ToString()).ToArray();
        }

        [Fact]
        public void CategoriesAreSavedToCustomXmlAndAnEmptyChoiceIsRefused()
        {
            Helpers.NewWorkingFolder();
            Preferences preferences = Open("Preferences");

            // With every category cleared, button2 refuses to save, and Custom.xml keeps its full
            // list of 76 names.
            Helpers.Call(preferences, "btnClearAll_Click", preferences, EventArgs.Empty);
            var refused = Helpers.MessageBoxes(() => Helpers.Call(preferences, "button2_Click", preferences, EventArgs.Empty));
            Assert.Equal(new[] { "Plese select atleast one Node" }, refused);
            Assert.Equal(76, Saved("Custom.xml", "Name").Length);

            TreeView categories = Helpers.Field<TreeView>(preferences, "CustomTree");
            categories.Nodes["Memory"].Checked = true;
            categories.Nodes["Memory"].Nodes["VirtualMemory"].Checked = true;
            // Only the checked parent and child are written, with the parent first.
            Helpers.Call(preferences, "btnOK_Click", preferences, EventArgs.Empty);
            Assert.Equal(new[] { "Memory", "VirtualMemory" }, Saved("Custom.xml", "Name"));

            // Select All followed by button2 writes all 76 category names back.
            Helpers.Call(preferences, "btnSelectAll_Click", preferences, EventArgs.Empty);
            Helpers.Call(preferences, "button2_Click", preferences, EventArgs.Empty);
            Assert.Equal(76, Saved("Custom.xml", "Name").Length);
        }

        [Fact]
        public void FileSettingsAddDeleteAndSaveTheFolders()
        {
            string folder = Helpers.NewWorkingFolder();
            Directory.CreateDirectory(folder + "Logs/Old");
            Preferences preferences = Open("File Settings");
            CheckedListBox folders = Helpers.Field<CheckedListBox>(preferences, "lbDirectoryAdd");

            Add(preferences, @"C:\WINDOWS\AppPatch");
            Add(preferences, folder + "Logs");
            // Adding a path that is already listed raises one message and adds nothing.
            var duplicate = Helpers.MessageBoxes(() => Add(preferences, @"C:\WINDOWS\AppPatch"));

            Assert.Equal(new[] { "Path already Existed" }, duplicate);
            // Paths are saved with a trailing separator and with every backslash doubled, so
            // C:\WINDOWS\AppPatch is stored as C:\\WINDOWS\\AppPatch\\.
            Assert.Equal(new[] { @"C:\\WINDOWS\\AppPatch\\", folder + @"Logs\\" }, Saved("FilesTable.xml", "Path"));

            folders.SelectedIndex = 0;
            // Deleting the selected item rewrites FilesTable.xml straight away, without a separate
            // save.
            Helpers.Call(preferences, "btnDelete_Click", preferences, EventArgs.Empty);
            Assert.Equal(new[] { folder + @"Logs\\" }, Saved("FilesTable.xml", "Path"));

            // A checked folder that is gone saves nothing and keeps the form open.
            Directory.Delete(folder + "Logs", true);
            var gone = Helpers.MessageBoxes(() => Helpers.Call(preferences, "button1_Click", preferences, EventArgs.Empty));
            Assert.Contains("Logs", gone.Single());
            Assert.False(preferences.IsDisposed);
            // The file still holds the earlier Checked value, which shows that the refused save
            // wrote nothing.
            Assert.Equal(new[] { "True" }, Saved("FilesTable.xml", "Checked"));

            folders.SetItemChecked(0, false);
            Helpers.Call(preferences, "button1_Click", preferences, EventArgs.Empty);
            // Once the missing folder is unchecked, the save goes through and stores False for it.
            Assert.Equal(new[] { "False" }, Saved("FilesTable.xml", "Checked"));
        }

        [Fact]
        public void FileSettingsRefuseAFolderWithTenThousandSubfolders()
        {
            string folder = Helpers.NewWorkingFolder();
            // With 10000 subfolders the folder reaches the limit quoted in the refusal message
            // below.
            for (int i = 0; i < 10000; i++)
            {
                Directory.CreateDirectory(folder + "Big/" + i);
            }
            Preferences preferences = Open("File Settings");
            Add(preferences, folder + "Big");
            string before = File.ReadAllText("FilesTable.xml");

            var messages = Helpers.MessageBoxes(() => Helpers.Call(preferences, "button1_Click", preferences, EventArgs.Empty));

            // The message runs its text and the path together with no space between them. The
            // folder is also unchecked, and FilesTable.xml is left as it was before the save.
            Assert.Equal(new[] { "There are more than 10000 folders for this path" + folder + @"Big\\" }, messages);
            Assert.False(Helpers.Field<CheckedListBox>(preferences, "lbDirectoryAdd").GetItemChecked(0));
            Assert.Equal(before, File.ReadAllText("FilesTable.xml"));
            Directory.Delete(folder + "Big", true);
        }

        [Fact]
        public void RegistrySettingsAddAndSaveTheKeys()
        {
            Helpers.NewWorkingFolder();
            Preferences preferences = Open("Registry Settings");

            Add(preferences, @"SOFTWARE\Example");
            Add(preferences, @"SOFTWARE\Other");
            // Unchecking item 1 shows that each key's checked state is stored next to its path.
            // Registry paths are saved as typed, with no doubled backslashes and no trailing
            // separator.
            Helpers.Field<CheckedListBox>(preferences, "lbDirectoryAdd").SetItemChecked(1, false);
            Helpers.Call(preferences, "button1_Click", preferences, EventArgs.Empty);

            Assert.Equal(new[] { @"SOFTWARE\Example", @"SOFTWARE\Other" }, Saved("HKEYTable.Xml", "Path"));
            Assert.Equal(new[] { "True", "False" }, Saved("HKEYTable.Xml", "Checked"));
        }
    }
}
