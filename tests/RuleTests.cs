/*
 * Tests the rules under the update jobs, each directly and without an app domain of its own. These
 * cover version comparison, MD5 checks, the download and extraction codes, catalog lookups, the
 * log level filter, registry settings and the calls to the local service. Servers come from
 * Helpers on the same fixed ports as in JobTests, and registry values from Installed.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Torritix.Services.PHome.AutoUpdateParser;
using Torritix.Services.PHome.Log;
using Torritix.Services.PHome.Setting;
using Xunit;

namespace Torritix.Services.PHome.AutoUpdate.Tests
{
    /// <summary>
    /// The rules that the jobs rest on.
    /// </summary>
    public class RuleTests
    {
        [Theory]
        [InlineData("1.2.3.4", "1.2.3.4", 0)]
        [InlineData("1.2.3.5", "1.2.3.4", -1)]
        [InlineData("1.9.0.0", "1.10.0.0", 1)]
        [InlineData("2.0.0.0", "1.99.99.99", -1)]
        public void IsHigherVersionComparesThePartsInOrderAsNumbers(string installed, string available, int sign)
        {
            Assert.Equal(sign, Math.Sign(VerifyVersion.isHigherVersion(installed.Split('.'), available.Split('.'))));
        }

        [Fact]
        public void VerifyFilesHashMatchesTheMd5InEitherCase()
        {
            string file = Path.GetTempFileName();
            File.WriteAllBytes(file, Encoding.ASCII.GetBytes("package"));
            // Md5 gives uppercase hex, so the lowercase and uppercase forms below both check the
            // hash's case handling.
            string md5 = CatalogServer.Md5(Encoding.ASCII.GetBytes("package"));

            Assert.True(FilesHashTool.VerifyFilesHash(file, md5.ToLowerInvariant()));
            Assert.True(FilesHashTool.VerifyFilesHash(file, md5.ToUpperInvariant()));
            Assert.False(FilesHashTool.VerifyFilesHash(file, CatalogServer.Md5(Encoding.ASCII.GetBytes("other"))));
        }

        [Fact]
        public void DownloadExtractPackageAnswers0Or1ForNoDownloadOr2ForNoArchive()
        {
            // A fresh folder, so the ome.xml read back can only come from this extraction.
            string directory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
            using (FileServer server = new FileServer(18731))
            {
                server.Add("serviceability/good.gz", CatalogServer.Pack("ome.xml", "<TorritixSoftware/>"));
                server.Add("serviceability/bad.gz", Encoding.ASCII.GetBytes("no archive"));

                // good.gz unpacks into the folder and answers 0; missing.gz answers 404 and gives
                // 1; bad.gz downloads but is no gzip archive, which gives 2.
                Assert.Equal(0, AutoUpdate.DownloadExtractPackage(CatalogServer.BaseLocation, "good.gz", directory));
                Assert.Equal("<TorritixSoftware/>", File.ReadAllText(Path.Combine(directory, "ome.xml")));
                Assert.Equal(1, AutoUpdate.DownloadExtractPackage(CatalogServer.BaseLocation, "missing.gz", directory));
                Assert.Equal(2, AutoUpdate.DownloadExtractPackage(CatalogServer.BaseLocation, "bad.gz", directory));
            }
        }

        [Fact]
        public void CatalogLookupsFindTheMatchingBundleAndThrowWhenNoneMatches()
        {
            string directory = Path.GetTempPath();
            File.WriteAllText(Path.Combine(directory, "ome.xml"), CatalogServer.Catalog(
                CatalogServer.Bundle("2.0.0.0", "a.exe", "", "1.0.0.0", CatalogServer.Depends("1.0.0.0", "1.0.0.0", "1.0.0.0")),
                CatalogServer.Bundle("2.1.0.0", "b.exe", "", "1.0.0.0", CatalogServer.Depends("1.0.0.0", "1.0.0.0", "1.0.0.0")),
                CatalogServer.Bundle("3.0.0.0", "c.exe", "", "1.0.0.0", CatalogServer.Depends("2.0.0.0", "1.0.0.0", "1.0.0.0"))));

            Assert.Equal(new[] { "2", "1", "0", "0" }, AutoUpdate.GetDSAforOMEVersion(directory, "ome.xml", new[] { "1", "0", "0", "0" }));
            Assert.Equal("b.exe", AutoUpdate.GetSoftwareBundle(directory, "ome.xml", new[] { "2", "1", "0", "0" }).SoftwareBundles.Single().product.tgtOSType[0].DownloadPathURL);
            Assert.ThrowsAny<Exception>(() => AutoUpdate.GetDSAforOMEVersion(directory, "ome.xml", new[] { "9", "0", "0", "0" }));
            Assert.ThrowsAny<Exception>(() => AutoUpdate.GetSoftwareBundle(directory, "ome.xml", new[] { "9", "0", "0", "0" }));
        }

        [Fact]
        public void LoggerDropsEventsBelowTheRegistryLevelOnlyWhileReadFromRegistry()
        {
            string dropped = Guid.NewGuid().ToString(), kept = Guid.NewGuid().ToString(), written = Guid.NewGuid().ToString();
            // With the registry level at Error and ReadFromRegistry on, the Info event is dropped
            // and the Error event kept; with it off, even the Debug event is written.
            Installed.Settings("LogLevel", "Error");
            try
            {
                Logger.ReadFromRegistry = true;
                Logger.GetInstance().LogEvent(typeof(RuleTests), LogLevel.Info, dropped);
                Logger.GetInstance().LogEvent(typeof(RuleTests), LogLevel.Error, kept);
                Logger.ReadFromRegistry = false;
                Logger.GetInstance().LogEvent(typeof(RuleTests), LogLevel.Debug, written);
            }
            finally
            {
                // Resets the flag and removes LogLevel even on failure, so later tests log without
                // a filter.
                Logger.ReadFromRegistry = false;
                Installed.Settings("LogLevel", null);
            }
            string log;
            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "SupportAssist", "AutoUpdate-log-file.txt");
            // FileShare.ReadWrite lets this read open the file even if another handle still has it
            // open for writing.
            using (StreamReader reader = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                log = reader.ReadToEnd();
            }
            Assert.DoesNotContain(dropped, log);
            Assert.Contains(kept, log);
            Assert.Contains(written, log);
        }

        [Fact]
        public void SettingsAnswerTheRegistryAndNullForAMissingValue()
        {
            // Sets DSETVersion and deletes LassoVersion, so the second setting is missing rather
            // than empty.
            Installed.Settings("DSETVersion", "1.2.3.4", "LassoVersion", null);
            Assert.Equal("1.2.3.4", Settings.GetInstance().DSETVersion);
            Assert.Null(Settings.GetInstance().LassoVersion);
        }

        [Fact]
        public void DataProviderAnswersFromTheServiceAndFalseWhileItIsDown()
        {
            DataProvider.DataProvider provider = new DataProvider.DataProvider();
            using (FileServer service = new FileServer(18732))
            {
                // The service is expected on 18732; its file makes GetAutoupdateEnableStatus
                // answer "true".
                service.Add("GetAutoupdateEnableStatus", Encoding.ASCII.GetBytes("true"));
                Assert.True(provider.GetAutoupdateEnableStatus());
                provider.SetCollectionStatus("DSET", 1);
                // SetCollectionStatus sends its values in the query string; FileServer answers it
                // with 404, and the test checks only the request line.
                Assert.Contains(service.Requests, request => request.StartsWith("POST /SetCollectionStatus?tool=DSET&status=1 "));
            }
            // After the server is gone nothing listens on 18732, so these calls must not throw,
            // and both checks must answer false.
            provider.StopSupportAssistExecution();
            Assert.False(provider.GetAutoupdateEnableStatus());
            Assert.False(provider.CheckInternetConnectivityWithProxy());
        }
    }
}
