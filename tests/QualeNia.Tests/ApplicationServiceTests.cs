/*
 * Exercises ApplicationService through its shared singleton against the settings file beside the
 * program, the per-user last-selection file, and a usage logger named in the registry. All tests
 * share one instance, so each test sets the state it later reads. The QualeNia collection runs the
 * tests one at a time and sends registry and user data to a fresh temporary folder.
 */
using Microsoft.Win32;
using QualeNia.Model;
using QualeNia.Model.SettingManagement.Entry;
using QualeNia.ViewModel;
using System.IO;
using System.Linq;
using Xunit;

namespace QualeNia.Tests
{
    /// <summary>
    /// Disables parallel runs, because the singleton, the registry and the files are shared.
    /// </summary>
    [Collection("QualeNia")]
    public class ApplicationServiceTests
    {
        /// <summary>
        /// Every test object gets the same instance, so changes left by one test are still there in
        /// the next.
        /// </summary>
        private readonly ApplicationService appSvc = ApplicationService.GetInstance();

        [Fact]
        public void SettingsFileGivesDevicesCategoriesAndEntriesOfEachKind()
        {
            // Exactly one settings file is expected in the program folder.
            this.appSvc.LoadDeviceList();

            var device = Assert.Single(this.appSvc.DeviceList);
            Assert.Equal("MFL-1000 USB", device.ID);
            // Categories keep the order of the file, not of their index; ordering by index is left
            // to the view model.
            Assert.Equal(new[] { "Support:2", "Tools:1", "IPS:3" }, device.Categories.Select(e => e.ID + ":" + e.Index));
            var entries = device.Categories.SelectMany(e => e.Entries).ToList();
            // Each line is kind, ID, path and arguments joined by spaces, so an empty path shows
            // as two spaces and empty arguments as a trailing space.
            Assert.Equal(
                new[]
                {
                    "WebLink Download_Link https://download.example/ ",
                    "MobileLink Open_Mobile_Link  /Series=ih21a",
                    @"ProgramLink ScannerAndCameras C:\Windows\System32\wiaacmgr.exe /SelectDevice",
                    "ProgramLink IPSLink https://ips.example/ ",
                },
                entries.Select(e => string.Join(" ", e.GetType().Name, e.ID, e.Path, e.Arguments)));
        }

        [Fact]
        public void MainViewModelRestoresTheLastSelectionAndOrdersCategoriesByIndex()
        {
            this.appSvc.LoadDeviceList();
            // The lower-case IDs check that both the device lookup and the category lookup ignore
            // case.
            this.appSvc.SelectionTargetDevice = "mfl-1000 usb";
            this.appSvc.SelectionTargetCategories.Clear();
            this.appSvc.SelectionTargetCategories["MFL-1000 USB"] = "ips";

            var viewModel = new MainViewModel();

            Assert.Equal("MFL-1000 USB", viewModel.SelectedDevice.Device.ID);
            // Ordered by Index: Tools 1, Support 2, IPS 3.
            Assert.Equal(new[] { "Tools", "Support", "IPS" }, viewModel.CategoryDispObjCollection.Select(e => e.Category.ID));
            Assert.Equal("IPS", viewModel.SelectedCategory.Category.ID);
            Assert.Same(viewModel.IPSEntryAreaViewModel, viewModel.EntryAreaCurrentViewModel);
            Assert.Equal("IPSLink", viewModel.IPSEntryAreaViewModel.Entry.ID);
        }

        [Fact]
        public void TheSelectionSavedAtExitIsReadAtTheNextStart()
        {
            // Two devices are saved, to check that every dictionary entry is written.
            this.appSvc.SelectionTargetDevice = "MFL-1000 USB";
            this.appSvc.SelectionTargetCategories.Clear();
            this.appSvc.SelectionTargetCategories["MFL-1000 USB"] = "IPS";
            this.appSvc.SelectionTargetCategories["MFL-2000 LAN"] = "Tools";
            this.appSvc.AppFinalize();

            // Clearing first makes the assertions depend only on what the file holds.
            this.appSvc.SelectionTargetDevice = null;
            this.appSvc.SelectionTargetCategories.Clear();
            this.appSvc.LoadLastSelection();

            Assert.Equal("MFL-1000 USB", this.appSvc.SelectionTargetDevice);
            // The lower-case key still matches because LoadLastSelection builds a case-insensitive
            // dictionary.
            Assert.Equal("IPS", this.appSvc.SelectionTargetCategories["mfl-1000 usb"]);
            Assert.Equal("Tools", this.appSvc.SelectionTargetCategories["MFL-2000 LAN"]);
            // The file must not land in the program folder, where LoadDeviceList would take it for
            // a device.
            Assert.Empty(Directory.GetFiles(TestEnvironment.ProgramFolder, "LastSelection.ini"));
        }

        [Fact]
        public void LoggingReachesTheLoggerWithModelNameInterfaceAndModelIFKey()
        {
            string logFile = UseLogger(true);
            // One registry key per device ID supplies ModelName. Only the second key has NodeName,
            // and its expected Interface is Network rather than USB.
            using (var key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Rendatix\Rendatix MFL-Pro\BribeVex\MFL-1000 USB"))
            {
                key.SetValue("ModelName", "MFL-1000");
            }
            using (var key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Rendatix\Rendatix MFL-Pro\BribeVex\MFL-2000 LAN"))
            {
                key.SetValue("ModelName", "MFL-2000");
                key.SetValue("NodeName", "BRN2000");
            }

            this.appSvc.Logging("IPSLink", "MFL-1000 USB");
            this.appSvc.Logging("ScannerAndCameras", "MFL-2000 LAN");

            // Each Logging call appends one tab-separated line, with fields in the order
            // ModelName, AppName, Interface, installSet.
            Assert.Equal(
                new[]
                {
                    "ModelName=MFL-1000\tAppName=IPSLink\tInterface=USB\tcommon.device.installSet=MFL-1000 USB",
                    "ModelName=MFL-2000\tAppName=ScannerAndCameras\tInterface=Network\tcommon.device.installSet=MFL-2000 LAN",
                },
                File.ReadAllLines(logFile));
        }

        [Fact]
        public void NothingIsLoggedWhenTheRegistryNamesNoLogger()
        {
            // With no logger named in the registry, Logging must not create the log.
            string logFile = UseLogger(false);

            this.appSvc.Logging("IPSLink", "MFL-1000 USB");

            Assert.False(File.Exists(logFile));
        }

        /// <summary>
        /// Names the logger stand-in in the registry, or no logger, and returns its empty log's path.
        /// </summary>
        private static string UseLogger(bool named)
        {
            string loggerPath = Path.Combine(TestEnvironment.ProgramFolder, "BfLog.dll");
            // Passing false keeps the call from throwing when the key is already absent.
            Registry.LocalMachine.DeleteSubKeyTree(@"Software\Rendatix\LorlaRix", false);
            if (named)
            {
                using (var key = Registry.LocalMachine.CreateSubKey(@"Software\Rendatix\LorlaRix"))
                {
                    key.SetValue("GalleRel", loggerPath);
                }
            }
            // BfLog.dll becomes BfLog.log in the same folder, where the logger appends its lines.
            string logFile = Path.ChangeExtension(loggerPath, ".log");
            File.Delete(logFile);
            return logFile;
        }
    }
}
