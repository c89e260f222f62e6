/*
 * Drives one update of a package: it looks up the version available for the given OME version in a
 * catalog in the download folder, compares it with the installed version, parses the matching
 * bundle, downloads the installer, checks its MD5 hash and runs it. State passes between calls
 * through instance fields. _softwareVersionAvailable is the key for each bundle lookup, _ds holds
 * the parsed bundle used by the download, checksum and supported-version steps, and
 * _softwareBuildPath links the download to the checksum. A parse must therefore succeed before
 * downloading, and the download must run before the checksum. Most failures are logged and
 * returned as false, null or -1 instead of being thrown.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.ServiceProcess;
using System.Text;
using System.Configuration;
using System.Net;
using Torritix.Services.PHome.AutoUpdateParser;
using Torritix.Services.PHome.AutoUpdateParser.Model;
using Torritix.Services.PHome.Log;
using DownloadManager;



namespace Torritix.Services.PHome.AutoUpdate.Classes
{
    /// <summary>Class to set the package for Software Upgradation</summary>
    public class SetupPackage
    {
        #region Private Variable declaration

        /// <summary>
        /// Shared by all instances: null until the first LaunchProcess reads the config, then kept
        /// for the life of the process, so later config changes are not seen.
        /// </summary>
        private static int? _timeout;

        private Logger _log;

        /// <summary>
        /// Four parts, in the order major, minor, build, revision; many methods overwrite it, so
        /// the last call decides which version the next bundle lookup uses.
        /// </summary>
        private string[] _softwareVersionAvailable;
        /// <summary>
        /// Passed to the catalog lookup to pick the DSA version that matches this OME version.
        /// </summary>
        private string[] _omeVersion;
        private string[] _softwareVersionInstalled;
        /// <summary>
        /// Null until a Parse method succeeds; DownloadLatestSoftware, CompareChecksum and
        /// ParseLatestSupportedVersion read it without a null check, so a parse must come first.
        /// </summary>
        private TorritixSoftware _ds;

        /// <summary>
        /// Set by DownloadLatestSoftware and read by CompareChecksum.
        /// </summary>
        private string _softwareBuildPath;
        private string _catalogFileName;
        private string _softwareExeName;

        /// <summary>
        /// The folder that holds the catalog and the downloaded installer; it is also the working
        /// directory when the installer runs.
        /// </summary>
        private string _downloadPath;

        #endregion

        /// <summary>Constructor of the SetupPackage</summary>
        public SetupPackage(string downloadPath, string catalogFileName, string softwareExeName, string[] softwareVersionInstalled, string[] omeVersion)
        {
            _downloadPath = downloadPath;
            _log = Torritix.Services.PHome.Log.Logger.GetInstance();
            _catalogFileName = catalogFileName;
            _softwareExeName = softwareExeName;
            _softwareVersionInstalled = softwareVersionInstalled;
            _omeVersion = omeVersion;
        }

        /// <summary>Compares the installed DSA version with the compatible DSA version from the catalog</summary>
        ///<returns>Result of the version comparison</returns>
        public int CompareInstalledAndLatestDsaVersion()
        {
            // Not wrapped in try, so a failed catalog lookup reaches the caller; the stored
            // version is the key a later ParseLatestDsaVersion uses.
            _softwareVersionAvailable = Torritix.Services.PHome.AutoUpdate.AutoUpdate.GetDSAforOMEVersion(_downloadPath, _catalogFileName, _omeVersion);

            _log.LogEvent(typeof(SetupPackage).Name, LogLevel.Debug, "Installed version: " + string.Join(".", _softwareVersionInstalled) + ", Available DSA version: " + string.Join(".", _softwareVersionAvailable));
            // The comparison result is returned unchanged; ParseLatestSupportedVersion treats 0
            // from the same call as a match.
            return VerifyVersion.isHigherVersion(_softwareVersionInstalled, _softwareVersionAvailable);
        }

        /// <summary>Reads the DSA version to be installed</summary>
        ///<returns>bool; true if the version was read; false otherwise</returns>
        public bool GetLatestAvailableDsaVersion()
        {
            try
            {
                // Same lookup as CompareInstalledAndLatestDsaVersion, but a failure here is caught
                // and turned into false.
                _softwareVersionAvailable = Torritix.Services.PHome.AutoUpdate.AutoUpdate.GetDSAforOMEVersion(_downloadPath, _catalogFileName, _omeVersion);
                _log.LogEvent(typeof(SetupPackage).Name, LogLevel.Info, "DSA Latest version Available :" + string.Join(".", _softwareVersionAvailable));
                return true;
            }
            catch (Exception ex)
            {
                _log.LogEvent(typeof(SetupPackage).Name, LogLevel.Error, "Error while getting the Available version of DSA from the catalog file.. " + ex.Message);
                return false;
            }

        }

        /// <summary>Parses the software bundle of the available DSA version from the catalog file</summary>
        /// <returns>The parsed software; null if parsing fails</returns>
        public TorritixSoftware ParseLatestDsaVersion()
        {
            try
            {
                // The version used here comes from the last GetLatestAvailableDsaVersion or
                // CompareInstalledAndLatestDsaVersion call, so one of them must run first on this
                // instance.
                _ds = Torritix.Services.PHome.AutoUpdate.AutoUpdate.GetSoftwareBundle(_downloadPath, _catalogFileName, _softwareVersionAvailable);
                _log.LogEvent(typeof(SetupPackage).Name, LogLevel.Info, "Latest Version of DSA successfully parsed");
                return _ds;
            }
            catch (Exception exception)
            {
                _log.LogEvent(typeof(SetupPackage).Name, LogLevel.Error, "Error while getting the latest DSA Software bundle from the catalog file.. " + exception.Message);
                return null;
            }
        }

        /// <summary>Parses the Dset software bundle from the catalog file</summary>
        /// <returns>Boolean; True if parsing is successful; false otherwise</returns>
        public bool ParseLatestDsetVersion(TorritixSoftware dsaForOme)
        {
            try
            {
                // The version is read from dsaForOme only when none is stored yet; if an earlier
                // call on this instance set it, that earlier value is used for the lookup.
                if (_softwareVersionAvailable == null)
                {
                    // Dset is the dependency at index 1 of the first OS target of the first bundle
                    // (Lasso is index 2); if that path is missing, the indexing throws and the
                    // catch returns false.
                    _softwareVersionAvailable = new string[] { dsaForOme.SoftwareBundles[0].product.tgtOSType[0].DependsOnProducts[1].Versions[0].MajorVersion, dsaForOme.SoftwareBundles[0].product.tgtOSType[0].DependsOnProducts[1].Versions[0].MinorVersion, dsaForOme.SoftwareBundles[0].product.tgtOSType[0].DependsOnProducts[1].Versions[0].BuildNumber, dsaForOme.SoftwareBundles[0].product.tgtOSType[0].DependsOnProducts[1].Versions[0].Revision };
                }
                _log.LogEvent(typeof(SetupPackage).Name, LogLevel.Info, "Dset Latest version Available :" + string.Join(".", _softwareVersionAvailable));
                // Replaces _ds, so any later download or checksum works on the Dset bundle.
                _ds = Torritix.Services.PHome.AutoUpdate.AutoUpdate.GetSoftwareBundle(_downloadPath, _catalogFileName, _softwareVersionAvailable);
                _log.LogEvent(typeof(SetupPackage).Name, LogLevel.Info, "Latest Version of DSet successfully parsed");
                return true;
            }
            catch (Exception exception)
            {
                _log.LogEvent(typeof(SetupPackage).Name, LogLevel.Error, "Error while getting the Dset Software bundle from the dset.xml file.. " + exception.Message);
                return false;
            }
        }

        /// <summary>Parses the Lasso software bundle from the catalog file</summary>
        /// <returns>Boolean; True if parsing is successful; false otherwise</returns>
        public bool ParseLatestLassoVersion(TorritixSoftware dsaForOme)
        {
            try
            {
                if (_softwareVersionAvailable == null)
                {
                    // Lasso is read from dependency index 2, the same place
                    // CompareInstalledAndLatestLassoVersion reads it.
                    _softwareVersionAvailable = new string[] { dsaForOme.SoftwareBundles[0].product.tgtOSType[0].DependsOnProducts[2].Versions[0].MajorVersion, dsaForOme.SoftwareBundles[0].product.tgtOSType[0].DependsOnProducts[2].Versions[0].MinorVersion, dsaForOme.SoftwareBundles[0].product.tgtOSType[0].DependsOnProducts[2].Versions[0].BuildNumber, dsaForOme.SoftwareBundles[0].product.tgtOSType[0].DependsOnProducts[2].Versions[0].Revision };
                }
                _log.LogEvent(typeof(SetupPackage).Name, LogLevel.Info, "Lasso Latest version Available :" + string.Join(".", _softwareVersionAvailable));
                // Replaces _ds, so any later download or checksum works on the Lasso bundle.
                _ds = Torritix.Services.PHome.AutoUpdate.AutoUpdate.GetSoftwareBundle(_downloadPath, _catalogFileName, _softwareVersionAvailable);
                _log.LogEvent(typeof(SetupPackage).Name, LogLevel.Info, "Latest Version of Lasso successfully parsed");
                return true;
            }
            catch (Exception exception)
            {
                _log.LogEvent(typeof(SetupPackage).Name, LogLevel.Error, "Error while getting the Lasso Software bundle from the lasso.xml file.. " + exception.Message);
                return false;
            }
        }

        /// <summary>compare the installed and available lasso versions</summary>
        public int CompareInstalledAndLatestLassoVersion(TorritixSoftware dsaForOme)
        {
            try
            {
                // Always overwrites the stored version, so a later ParseLatestLassoVersion on this
                // instance skips its own read and reuses this value.
                _softwareVersionAvailable = new string[] { dsaForOme.SoftwareBundles[0].product.tgtOSType[0].DependsOnProducts[2].Versions[0].MajorVersion, dsaForOme.SoftwareBundles[0].product.tgtOSType[0].DependsOnProducts[2].Versions[0].MinorVersion, dsaForOme.SoftwareBundles[0].product.tgtOSType[0].DependsOnProducts[2].Versions[0].BuildNumber, dsaForOme.SoftwareBundles[0].product.tgtOSType[0].DependsOnProducts[2].Versions[0].Revision };
                _log.LogEvent(typeof(SetupPackage).Name, LogLevel.Debug, "Installed version: " + string.Join(".", _softwareVersionInstalled) + ", Available Lasso version: " + string.Join(".", _softwareVersionAvailable));
                return VerifyVersion.isHigherVersion(_softwareVersionInstalled, _softwareVersionAvailable);
            }
            catch (Exception ex)
            {
                _log.LogEvent(typeof(SetupPackage).Name, LogLevel.Error, "Error while getting the Dset Version the Dset.xml file.. " + ex.Message);
                // Returned when the dependency path is missing or the comparison throws.
                return -1;
            }
        }

        /// <summary>compare the installed and available Dset versions</summary>
        public int CompareInstalledAndLatestDsetVersion(TorritixSoftware dsaForOme)
        {
            try
            {
                // Always overwrites the stored version with dependency index 1, so a later
                // ParseLatestDsetVersion reuses it.
                _softwareVersionAvailable = new string[] { dsaForOme.SoftwareBundles[0].product.tgtOSType[0].DependsOnProducts[1].Versions[0].MajorVersion, dsaForOme.SoftwareBundles[0].product.tgtOSType[0].DependsOnProducts[1].Versions[0].MinorVersion, dsaForOme.SoftwareBundles[0].product.tgtOSType[0].DependsOnProducts[1].Versions[0].BuildNumber, dsaForOme.SoftwareBundles[0].product.tgtOSType[0].DependsOnProducts[1].Versions[0].Revision };
                
                _log.LogEvent(typeof(SetupPackage).Name, LogLevel.Debug, "Installed version: " + string.Join(".", _softwareVersionInstalled) + ", Available DSET version: " + string.Join(".", _softwareVersionAvailable));
                return VerifyVersion.isHigherVersion(_softwareVersionInstalled, _softwareVersionAvailable);
            }
            catch (Exception ex)
            {
                _log.LogEvent(typeof(SetupPackage).Name, LogLevel.Error, "Error while getting the Lasso Version the lasso.xml file.. " + ex.Message);
                // Returned when the dependency path is missing or the comparison throws.
                return -1;
            }
        }

        /// <summary>Downloads the latest software into the given download Path</summary>
        ///<returns>Status of the download</returns>
        public WebExceptionStatus DownloadLatestSoftware()
        {
            // Joins the bundle base location and the target's relative path with one slash, e.g.
            // "base" and "pkg/setup.exe" give "base/pkg/setup.exe".
            string softwareDownloadPath = _ds.SoftwareBundles[0].BaseLocation + "/" +
                                          _ds.SoftwareBundles[0].product.tgtOSType[0].DownloadPathURL;

            // The file is saved under the configured exe name, the same name InstallSoftware later
            // runs from the download folder.
            _softwareBuildPath = Path.Combine(_downloadPath, _softwareExeName);
            
            _log.LogEvent(typeof(SetupPackage).Name, LogLevel.Debug, "Inside Download Method - Download URL : " + softwareDownloadPath);
            _log.LogEvent(typeof(SetupPackage).Name, LogLevel.Debug, "Inside Download Method - Software Build Path : " + _softwareBuildPath);
            
            DownloadManager.DownloadManager downLoader = new DownloadManager.DownloadManager();

            // Not wrapped in try; the status from DownloadManager goes to the caller as it is.
            return downLoader.DownLoad(softwareDownloadPath, _softwareBuildPath);
        }

        /// <summary>Verifies the checksums of the files with the newly parsed checksums</summary>
        ///<returns>bool; true if verification is successful; false otherwise</returns>
        public bool CompareChecksum()
        {
        
            // The expected MD5 comes from the parsed bundle, and the file checked is the one at
            // _softwareBuildPath, which only DownloadLatestSoftware sets.
            string availableChecksum = _ds.SoftwareBundles[0].product.tgtOSType[0].DownloadFilehashMD5;
            return FilesHashTool.VerifyFilesHash(_softwareBuildPath, availableChecksum);

        }

        ///<summary>Runs the specified executable file for the software to be installed with the required arguments</summary>
        ///<returns>int; exit code of the installer; -1 on failure</returns>

        public int InstallSoftware(StringBuilder arguments)
        {

            _log.LogEvent(typeof(SetupPackage).Name, LogLevel.Debug, "Inside InstallSoftware Method - Argument for Silent Install: " + arguments);
            // The builder is flattened to one string; if the exe name ends in .msi, LaunchProcess
            // runs it through msiexec instead.
            return LaunchProcess(_downloadPath, _softwareExeName, arguments.ToString());

        }

        /// <summary>Launches Process</summary>
        public int LaunchProcess(string path, string filename, string arguments)
        {
            try
            {
                int exitCode = 0;

                ProcessStartInfo si = new ProcessStartInfo();

                // The match ignores case. For .msi files, msiexec from the system directory runs
                // and the package name is never added, so the arguments must name it themselves,
                // e.g. "/i setup.msi /qn", resolved against the working directory below.
                if (filename.ToLower().EndsWith(".msi"))
                {
                    si.FileName = Environment.SystemDirectory + @"\msiexec.exe";
                }
                else
                {
                    // Other files run directly from the given folder.
                    si.FileName = path + @"\" + filename;
                }
                if (!string.IsNullOrEmpty(arguments))
                {
                    si.Arguments = arguments;
                }
                // Shell execute is turned off so CreateNoWindow takes effect and the installer
                // runs without a console window.
                si.UseShellExecute = false;
                si.CreateNoWindow = true;
                si.WindowStyle = ProcessWindowStyle.Hidden;
                if (!string.IsNullOrEmpty(path))
                {
                    // Sets the working directory, so relative paths in the arguments resolve
                    // against the download folder.
                    si.WorkingDirectory = path;
                }

                if (_timeout == null)
                {
                    try
                    {
                        // The setting is in minutes and is converted to milliseconds: "10" gives
                        // 600,000, and an empty or missing value gives the default 1,800,000 (30
                        // minutes); a non-numeric value throws and is caught below.
                        _timeout = string.IsNullOrEmpty(ConfigurationManager.AppSettings["ProcessLaunchTimeoutInMinutes"]) ? (30 * 60 * 1000) : (Convert.ToInt32(ConfigurationManager.AppSettings["ProcessLaunchTimeoutInMinutes"]) * 60 * 1000);
                    }
                    catch (Exception)
                    {
                        _log.LogEvent(typeof(SetupPackage).Name, LogLevel.Error, "Error while reading Launch Process timeout from config value.. Setting it to default value of 30 minutes");
                        // Falls back to the 30-minute default when the config value can't be
                        // converted.
                        if (_timeout == null) _timeout = 30 * 60 * 1000;
                    }
                }

                using (Process p = System.Diagnostics.Process.Start(si))
                {
                    // The exit code is read only after the process has ended within the timeout.
                    if (p.WaitForExit(_timeout.Value))
                    {
                        exitCode = p.ExitCode;
                        p.Close();
                        p.Dispose();
                    }
                    else
                    {
                        // A still-running process is killed, then awaited with no limit, so the
                        // method does not return while it is still terminating.
                        if (!p.HasExited)
                        {
                            p.Kill();
                            p.WaitForExit();
                        }
                        // Caught by the outer catch, so a timeout returns the same -1 as a failed
                        // launch; the message shows the timeout in milliseconds.
                        throw new System.ServiceProcess.TimeoutException("Excecution timeout.  Process taking longer than " + _timeout);
                    }
                }

                return exitCode;
            }
            catch (Exception ex)
            {
                _log.LogEvent(typeof(SetupPackage).Name, LogLevel.Error, "Error while launching the process for " + filename + " " + ex.ToString());
                // -1 covers any failure to build the start info, start the process or wait for it.
                return -1;
            }
        }

        ///<summary>Returns flag that the installed version is one of the supported upgrade versions</summary>
        ///<returns>bool; true if version is found; false otherwise</returns>
        public bool ParseLatestSupportedVersion()
        {
            try
            {
                bool versionSupported = false;
                // Each supported version overwrites _softwareVersionAvailable, so afterwards it
                // holds the matching version or the last one checked; an empty list gives false.
                foreach (var version in _ds.SoftwareBundles[0].product.tgtOSType[0].SupportedVersions)
                {
                    _softwareVersionAvailable = new string[] { version.MajorVersion, version.MinorVersion, version.BuildNumber, version.Revision };
                    _log.LogEvent(typeof(SetupPackage).Name, LogLevel.Debug, "Installed version: " + string.Join(".", _softwareVersionInstalled) + ", Available version: " + string.Join(".", _softwareVersionAvailable));
                    int returnValue = VerifyVersion.isHigherVersion(_softwareVersionInstalled, _softwareVersionAvailable);
                    // Only an exact match counts (comparison result 0); the first match ends the
                    // search.
                    if (returnValue == 0)
                    {
                        versionSupported = true;
                        break;
                    }
                }
                return versionSupported;
            }
            catch (Exception ex)
            {
                // A missing bundle or version list also ends here, as false.
                _log.LogEvent(typeof(SetupPackage).Name, LogLevel.Error, "Error while getting the supported upgrade versions.. " + ex.Message);
                return false;
            }
        }
    }
}
