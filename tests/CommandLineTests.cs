/*
 * Drives the program's entry points end to end: the trial check, Main's handling of its arguments,
 * the ProgressBar collection that writes the XML result, and the file encryption class. Each test
 * starts in a fresh working folder from Helpers.NewWorkingFolder. Where messages matter, the code
 * runs under Helpers.MessageBoxes, which collects and closes every box shown. Program's static
 * fields systemName, admin, password and Path carry the target machine and the output folder into
 * the ProgressBar, so they must be set before Collect.
 */
using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Threading;
using Xunit;

namespace SystemInfo.Tests
{
    public class CommandLineTests
    {
        /// <summary>
        /// The trial record lives under the system directory, not the working folder, so it
        /// outlives each test; tests delete it to start over.
        /// </summary>
        static string TrialFile
        {
            get { return Environment.SystemDirectory + "\\saas365\\mmis0l"; }
        }

        /// <summary>
        /// Main is not public, so it is found by reflection and called with all arguments as one
        /// string array.
        /// </summary>
        static void Main(params string[] args)
        {
            typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { args });
        }

        /// <summary>
        /// Shows the ProgressBar as Main does and, as the process does before it ends, waits for
        /// its collection thread.
        /// </summary>
        static void Collect()
        {
            ProgressBar progressBar = new ProgressBar();
            progressBar.ShowDialog();
            // Without the join, the assertions would read the output folder before the collection
            // thread had written it.
            Helpers.Field<Thread>(progressBar, "main").Join();
        }

        [Fact]
        public void TheFirstStartOnlyRecordsTheTrialAndLaterStartsShowTheDaysLeft()
        {
            Helpers.NewWorkingFolder();
            File.Delete(TrialFile);

            // With no record, the first check returns false and creates the record; a second check
            // then finds it and returns true.
            Assert.False(Program.TrialCheck());
            Assert.True(File.Exists(TrialFile));

            bool allowed = false;
            var messages = Helpers.MessageBoxes(() => allowed = Program.TrialCheck());
            Assert.True(allowed);
            Assert.StartsWith("Your Trial Version will Expire in 29 days.", messages[0]);
        }

        [Fact]
        public void MainAnswersHelpAndTheCommandLinesItCannotRun()
        {
            Helpers.NewWorkingFolder();
            File.Delete(TrialFile);
            // A trial record is made first, so Main's own trial check goes on to the arguments.
            Program.TrialCheck();

            // The usage text is the second box shown, so help[1] is compared.
            var help = Helpers.MessageBoxes(() => Main("/?"));
            var tooFew = Helpers.MessageBoxes(() => Main("PC1", "admin"));
            // An unknown host yields exactly two boxes and leaves no XML file.
            var unknown = Helpers.MessageBoxes(() => Main("nosuchhost.invalid", "admin", "password"));

            Assert.StartsWith("SystemInfo [SystemName] [Admin] [Password] (Optional)[Path]", help[1]);
            Assert.Equal("For Help SystemInfo /?", tooFew[1]);
            Assert.Equal(2, unknown.Count);
            // XMLFiles may not exist at all; either way no output may be left in it.
            Assert.False(Directory.Exists("XMLFiles") && Directory.GetFiles("XMLFiles").Length > 0);
        }

        [Fact]
        public void TheProgressBarCollectsEveryCategoryIntoNameTimeDateXml()
        {
            string folder = Helpers.NewWorkingFolder();
            // The one folder to collect is given as the ProgressBar reads it from the working
            // folder, with its Checked and InputType values.
            File.WriteAllText("FilesTable.xml", @"<NewDataSet><Table1><Path>C:\\Data\\</Path><Checked>True</Checked><InputType>USER</InputType></Table1></NewDataSet>");
            Program.systemName = Environment.MachineName;
            Program.Path = folder;

            Collect();

            // The file name is the machine name, then a time in parentheses, a dollar sign, and a
            // date in parentheses that ends in a four-digit year, as the Matches pattern checks.
            string[] written = Directory.GetFiles(folder, Environment.MachineName + "(*)$(*).xml");
            Assert.Single(written);
            Assert.Matches(@"\(\d+\.\d+\.\d+\)\$\(\d+\.\d+\.\d{4}\)\.xml$", written[0]);
            DataSet system = new DataSet();
            system.ReadXml(written[0]);
            DataTable rows = system.Tables[0];
            Assert.Equal("SystemName", rows.Rows[0]["CategoryID"]);
            foreach (string category in new[] { "Computer", "MotherBoard", "Devices", "Controllers", "Memory", "OperatingSystem", "Softwares", "Network", "MultiMedia", "Display", "IISInfo", "Server", "InPut", "MISC" })
            {
                Assert.NotEmpty(rows.Select("CategoryID = '" + category + "'"));
            }
            // The chosen folder's subfolders as the collected machine lists them.
            Assert.NotEmpty(rows.Select(@"ItemHeader = 'C:\\Data\\Sub\\' AND Item = 'FileName'"));
        }

        [Fact]
        public void TheProgressBarReportsAnUnreachableMachineAndWritesNothing()
        {
            string folder = Helpers.NewWorkingFolder();
            // No machine answers at this address, so the connection fails and its error text is
            // the first message.
            Program.systemName = "127.0.0.3";
            Program.admin = "admin";
            Program.password = "secret";
            Program.Path = folder;

            var messages = Helpers.MessageBoxes(Collect);

            Assert.StartsWith("The RPC server is unavailable.", messages[0]);
            Assert.Empty(Directory.GetFiles(folder, "*(*)$(*).xml"));

            // Without the chosen categories nothing can be collected.
            File.Delete("Custom.xml");
            // The target is back on the local machine, so this failure comes from the missing
            // Custom.xml and not from the connection.
            Program.systemName = Environment.MachineName;
            messages = Helpers.MessageBoxes(Collect);

            Assert.Contains("Custom.xml", messages[0]);
            Assert.Empty(Directory.GetFiles(folder, "*(*)$(*).xml"));
        }

        [Fact]
        public void EncryptedFilesReplaceWhatTheOutputFileHeld()
        {
            string folder = Helpers.NewWorkingFolder();
            File.WriteAllText(folder + "plain.txt", "trial");
            // The targets are pre-filled with 100 bytes, so the length checks show their old
            // content is replaced, not overwritten in place.
            File.WriteAllText(folder + "out.bin", new string('x', 100));
            File.WriteAllText(folder + "back.txt", new string('y', 100));

            new bCryp().Encrypt(folder + "plain.txt", folder + "out.bin", "key");
            new bCryp().Decrypt(folder + "out.bin", folder + "back.txt", "key");

            // Five bytes of plain text give 16 bytes of output, with none of the 100 earlier bytes
            // left behind.
            Assert.Equal(16, new FileInfo(folder + "out.bin").Length);
            Assert.Equal("trial", File.ReadAllText(folder + "back.txt"));
        }
    }
}
