/*
 * Tests each job of an update run against the fixtures of Helpers. Connectivity checks use
 * FileServer instances on fixed ports. Identification and update run through Isolated.Run, with
 * the installed versions written by Installed and the catalog served by CatalogServer. The forms
 * are compared with their resource texts, and the final cleanup and log copy are checked on disk.
 * Because the tests share fixed ports and one registry key, they rely on xunit running the tests
 * of one class one after another.
 */
using System;
using System.IO;
using System.Linq;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using Torritix.Services.PHome.AutoUpdate.Classes;
using Torritix.Services.PHome.AutoUpdate.Forms;
using Torritix.Services.PHome.Log;
using Xunit;

namespace Torritix.Services.PHome.AutoUpdate.Tests
{
    /// <summary>
    /// One test for each job of a run, in the order that UpdateBaseForm runs them.
    /// </summary>
    public class JobTests
    {
        /// <summary>
        /// Resource texts use these markers to split into parts: the text after a marker goes to
        /// another label, "###" goes with the picUpdate picture and "@" with the proxy link, as
        /// ErrorDialogShowsTheTextsOfItsType checks.
        /// </summary>
        private static readonly string[] Markers = { "###", "@" };

        static JobTests()
        {
            // Runs once, before the first test of the class.
            Session.CultureName = "en-US";
        }

        [Fact]
        public void DirectCheckAnswersWhetherTheDownloadServerAnswers()
        {
            DataProvider.DataProvider provider = new DataProvider.DataProvider();
            // 18731 is the port of CatalogServer.BaseLocation; after the using block nothing
            // listens there, so the same check must answer false.
            using (new FileServer(18731))
            {
                Assert.True(provider.CheckDirectInternetConnectivity());
            }
            Assert.False(provider.CheckDirectInternetConnectivity());
        }

        [Fact]
        public void ProxyCheckGoesThroughTheServicesProxyWhenTheDirectWayFails()
        {
            // A proxy is never used for a loopback address, so DownloadURL names a host that no
            // one but the proxy reaches.
            string config = Path.Combine(Path.GetTempPath(), "proxy-test.config");
            // The altered copy is passed only to Isolated.Run, so just the new domain reads it.
            File.WriteAllText(config, File.ReadAllText(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile)
                .Replace(CatalogServer.BaseLocation, "http://downloads.invalid/serviceability"));
            using (FileServer service = new FileServer(18732))
            using (FileServer proxy = new FileServer(18733))
            {
                // The server on 18732 answers GetProxyAddress with the proxy's URL as its body.
                service.Add("GetProxyAddress", Encoding.ASCII.GetBytes("http://127.0.0.1:18733"));
                Assert.Equal("False True http://127.0.0.1:18733/", Isolated.Run("Connect", config));
                // The proxy gets the absolute URL in its request line, and FileServer maps it to
                // its own serviceability folder, which answers 200.
                Assert.Contains(proxy.Requests, request => request.StartsWith("GET http://downloads.invalid/serviceability "));
            }
        }

        [Theory]
        [InlineData("1.0.0.0", "1.0.0.0", "2.0.0.0", "_stopService _isDsaUpgrade _isDsetUpgrade _dsetUpdateSuccessful")]
        [InlineData("2.0.0.0", "3.0.0.0", null, "_stopService _isDsetDowngrade _dsetUpdateSuccessful _lassoUpdateSuccessful")]
        public void IdentifiesWhatEachComponentNeeds(string supportAssist, string dset, string lasso, string decisions)
        {
            Installed.Product(supportAssist, "1.0.0.0", dset, lasso);
            using (new CatalogServer())
            {
                Assert.Equal(decisions, Isolated.Run("Identify"));
            }
        }

        [Theory]
        [InlineData(false, "1.0.0.0", "1.0.0.0", "ErrorUnknown")]
        [InlineData(true, null, "1.0.0.0", "ErrorUnknown")]
        [InlineData(true, "1.0.0.0", null, "ErrorUnknown")]
        [InlineData(true, "0.5.0.0", "1.0.0.0", "ErrorUpgrade")]
        public void IdentifyFailsWithoutCatalogSupportAssistOrOmeOrASupportedUpgrade(bool catalog, string supportAssist, string ome, string error)
        {
            Installed.Product(supportAssist, ome, "2.0.0.0", "2.0.0.0");
            // A null in a using statement is allowed and simply isn't disposed; without the server
            // nothing answers on the catalog's port.
            using (catalog ? new CatalogServer() : null)
            {
                Assert.Equal(error, Isolated.Run("Identify"));
            }
        }

        [Theory]
        [InlineData("btnUpdate", DialogResult.OK)]
        [InlineData("btnCancel", DialogResult.Cancel)]
        public void ConfirmationShowsItsTextsAndAnswersItsButtons(string button, DialogResult result)
        {
            using (ConfirmationForm form = new ConfirmationForm())
            {
                // LBL_INFO4 must hold a marker: the part before it is expected in lblInfo4 and the
                // part after it in lblInfo6.
                string[] info4 = Text("Confirmation", "LBL_INFO4").Split(Markers, StringSplitOptions.None);
                Assert.Equal(Text("Confirmation", "LBL_HEADER"), Find(form, "lblHeader").Text);
                Assert.Equal(info4[0], Find(form, "lblInfo4").Text);
                Assert.Equal(info4[1], Find(form, "lblInfo6").Text);
                // Once the modal dialog is visible, clicking the button closes it with that
                // button's DialogResult, so ShowDialog returns without a user.
                form.Shown += (sender, e) => ((Button)Find(form, button)).PerformClick();
                Assert.Equal(result, form.ShowDialog());
            }
        }

        [Theory]
        [InlineData("1.0.0.0", "sa.exe", "")]
        [InlineData("2.0.0.0", "bad.exe", "ErrorInstallation")]
        [InlineData("3.0.0.0", "missing.exe", "ErrorDownload")]
        public void UpdateDownloadsChecksAndInstallsThroughTheInstaller(string ome, string package, string error)
        {
            Installed.Product("1.0.0.0", ome, "2.0.0.0", "2.0.0.0");
            using (CatalogServer catalog = new CatalogServer())
            {
                Assert.Equal(error, Isolated.Run("Update"));
                // The package must be requested even in the rows where the update then fails.
                Assert.Contains(catalog.Server.Requests, request => request.StartsWith("GET /serviceability/" + package + " "));
            }
        }

        /// <summary>
        /// The last row checks that a type not listed falls back to the ErrorUnknown texts.
        /// </summary>
        [Theory]
        [InlineData("ErrorDownload", "ErrorDownload")]
        [InlineData("ErrorInstallation", "ErrorInstallation")]
        [InlineData("ErrorInternet", "ErrorInternet")]
        [InlineData("ErrorProxy", "ErrorProxy")]
        [InlineData("ErrorUpgrade", "ErrorUpgrade")]
        [InlineData("ErrorUpdate", "ErrorUpdate")]
        [InlineData("ErrorUnknown", "ErrorUnknown")]
        [InlineData("Exception of an unlisted kind", "ErrorUnknown")]
        public void ErrorDialogShowsTheTextsOfItsType(string errorType, string texts)
        {
            using (ErrorDialogForm form = new ErrorDialogForm(errorType))
            {
                // The form must be shown: a control on a hidden form reports Visible as false,
                // which would spoil the picUpdate and link checks.
                form.Show();
                string[] info = Enumerable.Range(1, 5).Select(i => Text(texts, "LBL_INFO" + i)).ToArray();
                // The first of the five texts that holds a marker, or null when none does.
                string marked = info.FirstOrDefault(text => Markers.Any(text.Contains));
                Assert.Equal(Text(texts, "LBL_HEADER"), Find(form, "lblHeader").Text);
                for (int i = 0; i < 5; i++)
                {
                    Assert.Equal(info[i].Split(Markers, StringSplitOptions.None)[0], Find(form, "lblInfo" + (i + 1)).Text);
                }
                Assert.Equal(marked != null && marked.Contains("###"), Find(form, "picUpdate").Visible);
                Assert.Equal(marked != null && marked.Contains("@"), Find(form, "linkLblProxySettings").Visible);
                if (marked != null)
                {
                    // The part after the last marker goes to lblInfo6; e.g. "a###b" expects "b".
                    Assert.Equal(marked.Split(Markers, StringSplitOptions.None).Last(), Find(form, "lblInfo6").Text);
                }
                if (errorType == "ErrorProxy")
                {
                    // The link shows the part between the first and second "@"; e.g. "x@y@z"
                    // expects "y".
                    Assert.Equal(marked.Split('@')[1], Find(form, "linkLblProxySettings").Text);
                }
            }
        }

        [Fact]
        public void SuccessDialogShowsItsTexts()
        {
            using (SuccessDialogForm form = new SuccessDialogForm())
            {
                Assert.Equal(Text("UpdateSuccess", "LBL_HEADER"), Find(form, "lblHeader").Text);
                Assert.Equal(Text("UpdateSuccess", "LBL_INFO1"), Find(form, "lblInfo1").Text);
                Assert.Equal(Text("UpdateSuccess", "LBL_INFO2"), Find(form, "lblInfo2").Text);
            }
        }

        [Fact]
        public void LogOutlivesTheCleanupAndIsCopiedIntoLogDir()
        {
            string downloads = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "SupportAssist");
            string logDir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            string marker = Guid.NewGuid().ToString();
            Directory.CreateDirectory(logDir);
            // With ReadFromRegistry off, the Info event is written whatever level the registry
            // names.
            Logger.ReadFromRegistry = false;
            Logger.GetInstance().LogEvent(typeof(JobTests), LogLevel.Info, marker);
            // Stands for a leftover download in the folder that DeleteTempDownloadFolder empties.
            File.WriteAllText(Path.Combine(downloads, "package.exe"), "");
            Installed.Settings("LogDir", logDir);

            // The cleanup runs before the copy, so the log it copies must have survived the
            // cleanup of the downloads folder.
            UpdateUtil.DeleteTempDownloadFolder();
            UpdateUtil.CopyLogFiletoBaseLocation();

            Assert.False(File.Exists(Path.Combine(downloads, "package.exe")));
            Assert.Contains(marker, File.ReadAllText(Path.Combine(logDir, "AutoUpdate-log-file.txt")));
        }

        private static string Text(string resources, string name)
        {
            // Reads the named resource set from the AutoUpdate assembly for the current UI
            // culture.
            return new ResourceManager("Torritix.Services.PHome.AutoUpdate.Resources." + resources, typeof(UpdateUtil).Assembly).GetString(name);
        }

        private static Control Find(Form form, string name)
        {
            // Searches nested controls too; Single throws when no control, or more than one, has
            // the name.
            return form.Controls.Find(name, true).Single();
        }
    }
}
