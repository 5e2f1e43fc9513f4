/*
 * Runs each collector against a WMI scope and checks the rows it returns, which share the
 * CategoryID, ItemHeader, ItemSub, Item and Value columns that Helpers.Value searches. Each test
 * builds the table of chosen sections with Helpers.Chosen, so a collector reports only the
 * sections named there. Single values are then looked up by their four-part key. Most tests use
 * the Local scope. The process and summary tests also use a second scope with credentials, and the
 * IIS test a namespace of its own. The expected values are what the reached machine's WMI answers,
 * so the tests depend on that machine.
 */
using System.Data;
using System.Management;
using Xunit;

namespace SystemInfo.Tests
{
    public class CollectorTests
    {
        /// <summary>
        /// The path names no server, so it addresses the namespace on the machine the tests run on;
        /// every test that passes Local shares this one instance.
        /// </summary>
        static readonly ManagementScope Local = new ManagementScope(@"\root\cimv2");

        /// <summary>
        /// A new scope is built on each call, with a user name and password in ConnectionOptions,
        /// unlike Local, which passes none.
        /// </summary>
        static ManagementScope Server2()
        {
            ConnectionOptions options = new ConnectionOptions();
            options.Username = "admin";
            options.Password = "secret";
            return new ManagementScope(@"\\127.0.0.2\root\cimv2", options);
        }

        [Fact]
        public void MemoryCollectsOnlyTheChosenSections()
        {
            // Capacity and TotalVirtualMemory come back with an MB suffix while AllocatedBaseSize
            // stays a bare number, so each section formats its own properties.
            DataTable rows = new MEMORY.memory().getMemoryDetails(Helpers.Chosen("PhysicalMemory", "VirtualMemory", "LogicalMemory"), Local);

            Assert.Equal("1024 MB", Helpers.Value(rows, "Memory", "PhysicalMemory", "Physical Memory 0", "Capacity"));
            Assert.Equal("2048", Helpers.Value(rows, "Memory", "VirtualMemory", @"C:\pagefile.sys", "AllocatedBaseSize"));
            Assert.Equal("4096 MB", Helpers.Value(rows, "Memory", "LogicalMemory", "LogicalMemory", "TotalVirtualMemory"));
            // CacheMemory was left out of the chosen table, so zero rows under that header shows
            // the collector skips any section it was not given.
            Assert.Equal(0, Helpers.Count(rows, "Memory", "CacheMemory"));
        }

        [Fact]
        public void MultimediaCollectsCodecsSoundDevicesAndVolumes()
        {
            // ItemSub identifies each instance by its own key: a codec by its file path, a sound
            // device by its name, a volume by its drive root.
            DataTable rows = new MULTIMEDIA.Multimedia().getmultimediadetails(Helpers.Chosen("CodecFiles", "SoundDevices", "Volume"), Local);

            Assert.Equal("msacm32.drv", Helpers.Value(rows, "MultiMedia", "CodecFiles", @"c:\windows\system32\msacm32.drv", "FileName"));
            Assert.Equal("Realtek", Helpers.Value(rows, "MultiMedia", "SoundDevices", "Realtek High Definition Audio", "Manufacturer"));
            // Only the leading digits are fixed, so the rest of the formatted capacity text is not
            // compared.
            Assert.StartsWith("74.52", Helpers.Value(rows, "MultiMedia", "Volume", @"C:\", "Capacity"));
        }

        [Fact]
        public void DisplayCollectsVideoConfigurationDesktopAndMonitor()
        {
            // Video and DisplayConfiguration rows are both keyed by the adapter name, while
            // Desktop rows are keyed by a machine-qualified user name.
            DataTable rows = new DISPLAY.display().getDisplayDetails(Helpers.Chosen("Video", "DisplayConfiguration", "Desktop", "Monitor"), Local);

            Assert.Equal("256 MB", Helpers.Value(rows, "Display", "Video", "Standard VGA Graphics Adapter", "AdapterRAM"));
            Assert.Equal("1024", Helpers.Value(rows, "Display", "DisplayConfiguration", "Standard VGA Graphics Adapter", "PelsWidth"));
            Assert.Equal("600", Helpers.Value(rows, "Display", "Desktop", @"TESTPC\alice", "ScreenSaverTimeout"));
            Assert.Equal("768", Helpers.Value(rows, "Display", "Monitor", "DesktopMonitor1", "ScreenHeight"));
        }

        [Fact]
        public void IISInfoCollectsTheWebServerSettings()
        {
            // IIS settings live in a WMI namespace of their own, so this test passes a scope for
            // it instead of Local; ItemSub holds keys such as W3SVC/1 or
            // W3SVC/AppPools/DefaultAppPool.
            DataTable rows = new FilesAndRegistry.IISInfo().getIISInfo(Helpers.Chosen("WebServer", "VirtualDir", "ApplicationPoolSetting", "WebServiceSetting"), new ManagementScope(@"\root\MicrosoftIISv2"));

            Assert.Equal("Default Web Site", Helpers.Value(rows, "IISInfo", "WebServer", "W3SVC/1", "ServerComment"));
            Assert.Equal(@"c:\inetpub\wwwroot", Helpers.Value(rows, "IISInfo", "VirtualDir", "W3SVC/1/ROOT", "Path"));
            Assert.Equal("20", Helpers.Value(rows, "IISInfo", "ApplicationPoolSetting", "W3SVC/AppPools/DefaultAppPool", "IdleTimeout"));
            Assert.Equal("90", Helpers.Value(rows, "IISInfo", "WebServiceSetting", "W3SVC", "AspScriptTimeout"));
        }

        [Fact]
        public void ProcessesJoinTheirOwnerAndCounters()
        {
            // The same collector runs once per scope. Process rows are keyed by name with the id
            // in parentheses, as in explorer.exe(1234), so two processes of one name stay apart.
            DataTable local = new COMPUTER.computer().getComputerDetails(Helpers.Chosen("Process"), Local);
            DataTable server = new COMPUTER.computer().getComputerDetails(Helpers.Chosen("Process"), Server2());

            Assert.Equal("alice", Helpers.Value(local, "Computer", "Process", "explorer.exe(1234)", "OwnerName"));
            Assert.Equal("3", Helpers.Value(local, "Computer", "Process", "explorer.exe(1234)", "cpu"));
            Assert.Equal("95158272", Helpers.Value(local, "Computer", "Process", "explorer.exe(1234)", "MemoryUsage"));
            // spoolsv.exe has no counters, System no owner.
            Assert.Equal("SYSTEM", Helpers.Value(local, "Computer", "Process", "spoolsv.exe(888)", "OwnerName"));
            // A process without counters reports cpu as 0 rather than leaving it empty.
            Assert.Equal("0", Helpers.Value(local, "Computer", "Process", "spoolsv.exe(888)", "cpu"));
            // A process without an owner still gets its OwnerName row, with empty text, so Value
            // returns an empty string instead of null.
            Assert.Equal("", Helpers.Value(local, "Computer", "Process", "System(4)", "OwnerName"));
            // Server 2003, as every system after Windows 2000, has the formatted counters.
            Assert.Equal("6", Helpers.Value(server, "Computer", "Process", "w3wp.exe(1520)", "cpu"));
        }

        [Fact]
        public void SystemMemoryComesFromTheComputerSystemOnEveryWindows()
        {
            DataTable server = new COMPUTER.computer().getComputerDetails(Helpers.Chosen("Summary"), Server2());

            // System Memory is reported under the Motherboard item with an (MB) suffix, here read
            // through the credentialed scope.
            Assert.Equal("4096 (MB)", Helpers.Value(server, "Computer", "Summary", "Motherboard", "System Memory"));
        }

        [Fact]
        public void CollectorsReadThePropertiesTheyName()
        {
            DataTable os = new OPERATINGSYSTEM.operatingsystem().getOperatingsystemDetails(Helpers.Chosen("OperatingSystemInfo", "ComputerSystem"), Local);
            DataTable board = new MOTHERBOARD.motherboard().getMotherboardDetails(Helpers.Chosen("SystemSlot"), Local);
            DataTable devices = new DEVICES.devices().getDeviceDetails(Helpers.Chosen("StorageDevices"), Local);
            DataTable controllers = new CONTROLLERS.Controllers().getControllers(Helpers.Chosen("USBController"), Local);
            // The network collector also takes a second scope and the machine's name besides the
            // chosen table.
            DataTable network = new NETWORK.network().getNetworkDetails(Helpers.Chosen("NetworkAdapterConfiguration"), Local, Local, "TESTPC");

            // Headers can differ in case from their category, as Operatingsystem under
            // OperatingSystem, so lookups must use the spelling the collector reports.
            Assert.Equal(@"C:\WINDOWS\system32", Helpers.Value(os, "OperatingSystem", "Operatingsystem", "Operatingsystem", "SystemDirectory"));
            Assert.Equal("testpc", Helpers.Value(os, "OperatingSystem", "ComputerSystem", "ComputerSystem", "DNSHostName"));
            Assert.Equal("WORKGROUP", Helpers.Value(os, "OperatingSystem", "ComputerSystem", "ComputerSystem", "Domain"));
            Assert.Equal("TESTPC", Helpers.Value(os, "OperatingSystem", "ComputerSystem", "ComputerSystem", "Name"));
            Assert.Equal("PCI slot", Helpers.Value(board, "MotherBoard", "SystemSlot", "PCI1", "PurposeDescription"));
            // The section chosen as StorageDevices is reported under the header "Storage Devices".
            Assert.Equal("(Standard disk drives)", Helpers.Value(devices, "Devices", "Storage Devices", @"\\.\PHYSICALDRIVE0", "Manufacturer"));
            // Array properties are flattened to comma-joined text under a name ending in [], and
            // this ItemSub joins the device name and its id with a double dash.
            Assert.Equal("1,2", Helpers.Value(controllers, "Controllers", "USBController", @"Standard OpenHCD USB Host Controller--PCI\VEN_8086&DEV_7112", "PowerManagementCapabilities[]"));
            // The adapter's own address, not what DNS answers for the machine's name.
            Assert.Equal("192.0.2.10", Helpers.Value(network, "Network", "NetworkAdapterConfiguration", "Intel(R) PRO/1000 MT Network Connection", "IPAddress"));
        }

        [Fact]
        public void FilesListEachFileOfAChosenFolder()
        {
            // The folder table needs Path and Checked columns; only rows whose Checked is True are
            // collected.
            DataTable folders = new DataTable();
            folders.Columns.Add("Path");
            folders.Columns.Add("Checked");
            // The doubled backslashes are kept as written and reused as the ItemHeader, so rows
            // are grouped under the folder text exactly as given.
            folders.Rows.Add(@"C:\\Data\\", "True");
            folders.Rows.Add(@"C:\\Skipped\\", "False");

            DataTable rows = new FilesAndRegistry.Files().getfiles(folders, Local);

            // The count covers only the checked folder; the unchecked one adds no rows.
            Assert.Equal(10, rows.Rows.Count);
            Assert.Equal("setup.exe", Helpers.Value(rows, "Files", @"C:\\Data\\", "setup.exe", "FileName"));
            // The size is given in KB with no space, unlike the " MB" of the memory values.
            Assert.Equal("3072KB", Helpers.Value(rows, "Files", @"C:\\Data\\", "setup.exe", "FileSize"));
            Assert.Equal("1.0.0.1", Helpers.Value(rows, "Files", @"C:\\Data\\", "setup.exe", "Version"));
            // The expected text comes from DateTime.ToString in the current culture, so it matches
            // only while the collector formats the date the same way.
            Assert.Equal(new System.DateTime(2024, 3, 1, 12, 0, 0).ToString(), Helpers.Value(rows, "Files", @"C:\\Data\\", "setup.exe", "Date Modified"));
        }

        [Fact]
        public void FilesOfEveryChosenFolderTakeTheSubfoldersTheScopesMachineLists()
        {
            // getDataTable gives the empty folder table with the columns getData expects, so each
            // row is added as a Path and Checked pair.
            DataTable folders = new FilesAndRegistry.Files().getDataTable();
            folders.Rows.Add(@"C:\\Data\\", "True");
            folders.Rows.Add(@"C:\\Logs\\", "True");

            // Unlike getfiles, getData also takes the subfolders that the scope's machine lists,
            // so rows appear under each subfolder's path, still written with doubled backslashes.
            DataTable rows = new FilesAndRegistry.Files().getData(folders, Local);

            Assert.Equal("notes.txt", Helpers.Value(rows, "Files", @"C:\\Data\\Sub\\", "notes.txt", "FileName"));
            Assert.Equal("app.log", Helpers.Value(rows, "Files", @"C:\\Logs\\Old\\", "app.log", "FileName"));
        }

        [Fact]
        public void UserAccountsAreLocalUnlessTheMachineIsTheDirectoryServer()
        {
            // The third argument is the queried machine's name: with TESTPC only local accounts
            // come back, and with DC1 the directory's accounts do.
            DataTable member = new SERVER.server().getServerDetails(Helpers.Chosen("UserAccount"), Local, "TESTPC");
            DataTable directory = new SERVER.server().getServerDetails(Helpers.Chosen("UserAccount"), Local, "DC1");

            Assert.Equal("Alice Example", Helpers.Value(member, "Server", "UserAccount", "alice", "FullName"));
            // The directory-only account is missing from the member result, so Value returns null.
            Assert.Null(Helpers.Value(member, "Server", "UserAccount", "bob", "FullName"));
            Assert.Equal("Bob Domain", Helpers.Value(directory, "Server", "UserAccount", "bob", "FullName"));
        }
    }
}
