/*
 * Checks the comparison of collected systems. CompareSystemInfoFiles reads two saved XML files and
 * writes the rows that differ, and Utilities.getDifferences does the same for tables in memory.
 * The helpers build tables in the program's own layout from DataTableFilelds.TABLE and expand one
 * grouped item into a row per property. In results, Value0 holds the first table's value and
 * Value1 the second's, and Find locates a result row by ItemSub and Item.
 */
using System.Data;
using System.IO;
using Xunit;

namespace SystemInfo.Tests
{
    public class CompareTests
    {
        /// <summary>
        /// Each row array gives category, header, sub, item and value, in the column order that
        /// dTable defines.
        /// </summary>
        static DataTable System(params string[][] rows)
        {
            DataTable table = new DataTableFilelds.TABLE().dTable();
            foreach (string[] row in rows)
            {
                table.Rows.Add(row);
            }
            return table;
        }

        /// <summary>
        /// Pairs items[i] with values[i], as FileSize with 3072KB, all under one category, header
        /// and sub; values must be at least as long as items.
        /// </summary>
        static string[][] Group(string category, string header, string sub, string[] items, params string[] values)
        {
            string[][] rows = new string[items.Length][];
            for (int i = 0; i < items.Length; i++)
            {
                rows[i] = new string[] { category, header, sub, items[i], values[i] };
            }
            return rows;
        }

        /// <summary>
        /// Returns the first match, or null, which is how the tests show that a row was left out.
        /// </summary>
        static DataRow Find(DataTable result, string sub, string item)
        {
            foreach (DataRow row in result.Rows)
            {
                if (row["ItemSub"].ToString() == sub && row["Item"].ToString() == item)
                {
                    return row;
                }
            }
            return null;
        }

        [Fact]
        public void CompareWritesTheRowsThatDifferToTheResultFile()
        {
            string folder = Helpers.NewWorkingFolder();
            DataSet first = new DataSet("System");
            first.Tables.Add(System(new[] { "Computer", "Summary", "Computer", "Organization", "Example Ltd" }, new[] { "Computer", "Summary", "Computer", "SystemType", "X86-based PC" }));
            first.WriteXml(folder + "a.xml");
            DataSet second = new DataSet("System");
            second.Tables.Add(System(new[] { "Computer", "Summary", "Computer", "Organization", "Other Ltd" }, new[] { "Computer", "Summary", "Computer", "SystemType", "X86-based PC" }));
            second.WriteXml(folder + "b.xml");

            // Organization differs while SystemType matches, so the result file should hold only
            // the Organization row.
            Program.CompareSystemInfoFiles(folder + "a.xml", folder + "b.xml", folder + "result.xml");

            DataSet result = new DataSet();
            result.ReadXml(folder + "result.xml");
            Assert.Equal(1, result.Tables[0].Rows.Count);
            DataRow row = result.Tables[0].Rows[0];
            Assert.Equal("Organization", row["Item"]);
            Assert.Equal("Example Ltd", row["Value0"]);
            Assert.Equal("Other Ltd", row["Value1"]);
        }

        [Fact]
        public void CompareRefusesANameWithoutXml()
        {
            string folder = Helpers.NewWorkingFolder();
            new DataSet("System").WriteXml(folder + "b.xml");

            // The first name ends in .txt, so the check stops before any file is read, shows one
            // message and writes no result.
            var messages = Helpers.MessageBoxes(() => Program.CompareSystemInfoFiles(folder + "a.txt", folder + "b.xml", folder + "result.xml"));

            Assert.Equal(new[] { "First file is not an XML file. " }, messages);
            Assert.False(File.Exists(folder + "result.xml"));
        }

        [Fact]
        public void DifferencesSpreadGroupedRowsIntoTheirPropertiesAndKeepOnlyRowsThatDiffer()
        {
            // Each group has five properties, so every group that is kept adds five rows.
            string[] files = { "FileName", "FileSize", "Version", "Date Modified", "FileType" };
            string[] services = { "DisplayName", "State", "Description", "StartMode", "ProcessId" };
            string[] processes = { "Name", "OwnerName", "cpu", "MemoryUsage", "ProcessId" };
            string[] products = { "Name", "Size", "InstallDate", "Publisher", "DisplayVersion" };
            DataTable master = System();
            DataTable other = System();
            foreach (string[] row in Group("Files", @"C:\\Data\\", "setup.exe", files, "setup.exe", "3072KB", "1.0", "1/15/2024", "Application"))
                master.Rows.Add(row);
            foreach (string[] row in Group("Files", @"C:\\Data\\", "setup.exe", files, "setup.exe", "4096KB", "1.1", "1/15/2024", "Application"))
                other.Rows.Add(row);
            foreach (string[] row in Group("Computer", "Services", "Print Spooler", services, "Print Spooler", "Running", "Spooler", "Auto", "888"))
                master.Rows.Add(row);
            foreach (string[] row in Group("Computer", "Services", "Print Spooler", services, "Print Spooler", "Stopped", "Spooler", "Manual", "0"))
                other.Rows.Add(row);
            foreach (string[] row in Group("Computer", "Process", "explorer.exe(1234)", processes, "explorer.exe", "alice", "3", "95158272", "1234"))
                master.Rows.Add(row);
            foreach (string[] row in Group("Computer", "Process", "explorer.exe(1234)", processes, "explorer.exe", "alice", "3", "95158272", "1234"))
                other.Rows.Add(row);
            // Only the master has this product, so its five rows are compared against nothing on
            // the other side.
            foreach (string[] row in Group("Softwares", "Product", "Editor", products, "Editor", "50 MB", "20240115", "Example", "2.0"))
                master.Rows.Add(row);
            master.Rows.Add("OperatingSystem", "Operatingsystem", "Operatingsystem", "Version", "5.1.2600");
            other.Rows.Add("OperatingSystem", "Operatingsystem", "Operatingsystem", "Version", "5.2.3790");

            // The first table in the array is the master, reported as Value0.
            DataTable result = Utilities.getDifferences(new[] { master, other });

            // 5 file rows, 5 service rows, 5 product rows only the master has, 1 version row; the
            // identical process adds none.
            Assert.Equal(16, result.Rows.Count);
            Assert.Null(Find(result, "explorer.exe(1234)", "Name"));
            // FileName and Date Modified match yet are still counted, since a group with any
            // difference keeps all five of its properties.
            DataRow size = Find(result, "setup.exe", "FileSize");
            Assert.Equal("3072KB", size["Value0"]);
            Assert.Equal("4096KB", size["Value1"]);
            DataRow state = Find(result, "Print Spooler", "StartMode");
            Assert.Equal("Auto", state["Value0"]);
            Assert.Equal("Manual", state["Value1"]);
            DataRow publisher = Find(result, "Editor", "Publisher");
            Assert.Equal("Example", publisher["Value0"]);
            // The missing side is an empty cell, and ToString turns it into an empty string.
            Assert.Equal("", publisher["Value1"].ToString());
            Assert.Equal("5.2.3790", Find(result, "Operatingsystem", "Version")["Value1"]);
        }
    }
}
