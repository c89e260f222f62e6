/*
 * Checks for and then applies updates to three components: Dsa, Dset and Lasso.
 * IsUpgradeIdentified downloads and extracts the catalog into DownloadPath and reads the installed
 * versions from Settings. It then builds one SetupPackage per component and records in static
 * flags whether each one needs an upgrade, a downgrade or nothing. ExecuteUpdate must run
 * afterwards, because it acts only on those flags and packages: it stops the service, upgrades Dsa
 * on the calling thread, then downloads Dset and Lasso on two threads whose installers are
 * serialized by installLock. In its finally block it restarts the service, and it reports the
 * outcome through ErrorType and PersistDiagnosticQueue.
 */
using System;
using System.Linq;
using System.Text;

using Torritix.Services.PHome.Log;
using Torritix.Services.PHome.Setting;
using System.Threading;
using System.IO;

using System.Net;
using System.Security.Cryptography;
using System.Runtime.InteropServices;
using System.Net.NetworkInformation;
using Torritix.Services.PHome.AutoUpdateParser.Model;
using System.Configuration;
using Microsoft.Win32;

namespace Torritix.Services.PHome.AutoUpdate.Classes
{
    public static class UpdateUtil
    {
        /// <summary>
        /// Per-component catalog file names handed to the SetupPackage constructors in
        /// IsUpgradeIdentified; the Dsa package is built with the ome file, not a file of its own.
        /// </summary>
        private const string CatalogDSetFileName = "dset.xml";
        private const string CatalogLassoFileName = "lasso.xml";
        private const string CatalogOmeFileName = "ome.xml";

        /// <summary>
        /// Exact msi.dll file version that HandleDSETUpgrade compares against with string equality;
        /// only an identical string triggers the uninstall of Dset before a supported upgrade.
        /// </summary>
        private const string WinInstallerVer = "4.5.6002.18005";

        /// <summary>
        /// Installer executable launched from Environment.SystemDirectory by UninstallDset and
        /// UninstallLasso with "/X &lt;subkey&gt; /qn" arguments.
        /// </summary>
        private const string InstallerFileName = "MSIExec.exe";        
        /// <summary>
        /// Registry value read from every subkey of the uninstall key; the component is found by a
        /// substring match on this value, not by an exact name.
        /// </summary>
        private const string UninstallDisplayName = "DisplayName";
        /// <summary>
        /// Matched with Contains, so the first subkey whose display name includes this text is
        /// taken, even if several match.
        /// </summary>
        private const string DSETUninstallName = "Torritix System E-Support Tool";
        private const string LassoUninstallName = "Lasso";

        /// <summary>
        /// Assigned in the static constructor and shared by every method, including the worker
        /// threads.
        /// </summary>
        private static Torritix.Services.PHome.Log.Logger log;
        
        // catalog.gz URL is read from Config file. This contains the URL where the catalog.gz is downloaded from server
        private static readonly string DownloadUrl;
        
        /// <summary>
        /// Name of the compressed catalog passed with DownloadUrl and DownloadPath to
        /// AutoUpdate.DownloadExtractPackage; falls back to catalog.gz when the app setting is
        /// missing or empty.
        /// </summary>
        private static readonly string CatalogFile;
            
        
        /// <summary>
        /// Version of OME
        /// </summary>
        private static string _omeVersion;
        
        /// <summary>
        /// Name of DSET executable after downloaded
        /// </summary>
        private static string _dsetExeName;

        /// <summary>
        /// Name of Lasso executable after downloaded
        /// </summary>
        private static string _lassoExeName;

        /// <summary>
        /// Name of SupportAssist executable after downloaded
        /// </summary>
        private static string _supportAssistExeName;

        /// <summary>
        /// DSET setup Package
        /// </summary>
        private static SetupPackage _dsetSetUpPkg;

        /// <summary>
        /// Lasso setup Package
        /// </summary>
        private static SetupPackage _lassoSetUpPkg;

        /// <summary>
        /// SupportAssist setup Package
        /// </summary>
        private static SetupPackage _supportAssistSetUpPkg;

        /// <summary>
        /// _dsetUpdateSuccessful flag.
        /// </summary>
        private static bool _dsetUpdateSuccessful;

        /// <summary>
        /// _lassoUpdateSuccessful flag.
        /// </summary>
        private static bool _lassoUpdateSuccessful;

        /// <summary>
        /// _supportAssistUpdateSuccessful flag.
        /// </summary>
        private static bool _supportAssistUpdateSuccessful;

        /// <summary>
        /// Path where all the software is downloaded
        /// </summary>
        private static readonly string DownloadPath;

        /// <summary>
        /// Lock object to synchronize the installation of different software components
        /// </summary>
        private static object installLock;

        /// <summary>
        /// Upgrade flags set in IsUpgradeIdentified when the catalog has a newer version than the
        /// installed one; the Install methods read them to decide whether to uninstall first.
        /// </summary>
        private static bool _isLassoUpgrade;

        private static bool _isDsetUpgrade;

        private static bool _isDsaUpgrade;

        /// <summary>
        /// Downgrade flags set when the installed Dset or Lasso is newer than the catalog entry;
        /// InstallDset and InstallLasso then always uninstall before installing.
        /// </summary>
        private static bool _isDsetDowngrade;

        private static bool _isLassoDowngrade;

        /// <summary>
        /// Raised whenever any component needs an upgrade or a downgrade; it is both the return
        /// value of IsUpgradeIdentified and the signal for ExecuteUpdate to stop the service and
        /// restart it in its finally block.
        /// </summary>
        private static bool _stopService;

        /// <summary>
        /// Filled only when the matching upgrade flag is set; a false value for Dset or Lasso makes
        /// the install path uninstall the old version first, while for Dsa it aborts the check.
        /// </summary>
        private static bool _isSupportedSAVersion;

        private static bool _isSupportedDSETVersion;

        private static bool _isSupportedLassoVersion;

        /// <summary>
        /// Used to stop and start the service and to set collection status; every use first
        /// recreates it if it is null.
        /// </summary>
        private static DataProvider.DataProvider _dataProvider;

        private static Thread _dsaThread;
        /// <summary>
        /// Created only for components whose success flag is still true when ExecuteUpdate runs; a
        /// null thread means Start and Join are skipped for that component.
        /// </summary>
        private static Thread _dsetThread;
        private static Thread _lassoThread;

        /// <summary>
        /// Empty until some step fails; each failing step overwrites it with ErrorInstallation or
        /// ErrorDownload, so it holds the last failure recorded, possibly from a worker thread.
        /// </summary>
        public static string ErrorType;

        /// <summary>
        /// Set to true by ExecuteUpdate once both worker threads have joined and at least one of
        /// Dset or Lasso is still flagged successful.
        /// </summary>
        public static bool PersistDiagnosticQueue;

        /// <summary>
        /// Installed Dset version split on dots, for example "2.1.0" becomes ["2","1","0"]; null
        /// means Dset is not installed, which skips the version comparison and affects the final
        /// collection status in ExecuteUpdate.
        /// </summary>
        private static string[] _dsetVersion;

        private static string[] _lassoVersion;

        /// <summary>
        /// The three success flags start true and mean "still to be processed"; they are cleared
        /// when a component is already current or when a step fails, so after ExecuteUpdate they
        /// also hold the result.
        /// </summary>
        static UpdateUtil()
        {
            _dsetUpdateSuccessful = true;
            _lassoUpdateSuccessful = true;
            _supportAssistUpdateSuccessful = true;

            // Download folder named SupportAssist under the common application data folder
            // (ProgramData on usual Windows installs); the catalog, the installers and the
            // AutoUpdate log files all live here.
            DownloadPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "SupportAssist");

            installLock = new object();
			
            _dataProvider = new DataProvider.DataProvider();
            ErrorType = String.Empty;
            PersistDiagnosticQueue = false;
        
            try
            {
                log = Torritix.Services.PHome.Log.Logger.GetInstance();
                // A missing or empty app setting uses the built-in default URL instead.
                DownloadUrl = string.IsNullOrEmpty(ConfigurationManager.AppSettings["DownloadURL"]) ? "https://ftp.vendor.example/serviceability" : ConfigurationManager.AppSettings["DownloadURL"];                
                CatalogFile = string.IsNullOrEmpty(ConfigurationManager.AppSettings["CatalogFileName"]) ? "catalog.gz" : ConfigurationManager.AppSettings["CatalogFileName"];
            }
            catch (Exception)
            {
                // If reading the configuration throws, any value already assigned is kept and only
                // the still-empty one gets its default.
                log.LogEvent(typeof(UpdateUtil).Name, LogLevel.Error, "Error while reading config file");
                if (string.IsNullOrEmpty(DownloadUrl))
                {
                    DownloadUrl = "https://ftp.vendor.example/serviceability";
                }
                if (string.IsNullOrEmpty(CatalogFile))
                {
                    CatalogFile = "catalog.gz";
                }
            }
        }

        #region "API methods"

        /// <summary>
        /// Returns _stopService, which is true only when at least one component needs an upgrade or
        /// a downgrade. Any failure is logged, the service is started if the flag was already
        /// raised, and the exception is rethrown with a message of ErrorUnknown or ErrorUpgrade for
        /// the caller.
        /// </summary>
        public static bool IsUpgradeIdentified()
        {   
			try
            {
                // A catalog that cannot be downloaded or extracted aborts the whole check before
                // any installed version is read.
                if (DownloadCatalog())
                {
                    log.LogEvent(typeof(UpdateUtil).Name, LogLevel.Info, "Catalog File Successfully Downloaded and Extracted");
                }
                else
                {
                    log.LogEvent(typeof(UpdateUtil).Name, LogLevel.Error, "Exception in Update EXe. : Error Downloading Catalog File.\n Software components cannot be upgraded.");
                    throw new Exception("ErrorUnknown");
                }

                // The Dsa version is required and its absence throws. Dset and Lasso versions are
                // optional: a null array means that component is installed fresh. The OME version
                // below is required again.
                string[] currentDSAVersion = null;
                string version = Settings.GetInstance().Version;
                if (string.IsNullOrEmpty(version))
                {
                    log.LogEvent(typeof(UpdateUtil).Name, LogLevel.Error, "Exception in Update EXe. : SupportAssist Not Installed.\n Software components cannot be upgraded.");
                    throw new Exception("ErrorUnknown");
                }
                else
                {
                    log.LogEvent(typeof(UpdateUtil).Name, LogLevel.Info, "SupportAssist Version Installed : " + version);
                    // For example "3.4.1" becomes ["3","4","1"], the form SetupPackage receives as
                    // the installed version.
                    currentDSAVersion = version.Split('.');
                }

                version = Settings.GetInstance().DSETVersion;
                if (!string.IsNullOrEmpty(version))
                {
                    log.LogEvent(typeof(UpdateUtil).Name, LogLevel.Info, "Dset Version Installed : " + version);
                    _dsetVersion = version.Split('.');
                }
                version = Settings.GetInstance().LassoVersion;
                if (!string.IsNullOrEmpty(version))
                {
                    log.LogEvent(typeof(UpdateUtil).Name, LogLevel.Info, "Lasso Version Installed : " + version);
                    _lassoVersion = version.Split('.');
                }
                _omeVersion = Settings.GetInstance().OMEVersion;
                if (string.IsNullOrEmpty(_omeVersion))
                {
                    log.LogEvent(typeof(UpdateUtil).Name, LogLevel.Error, "Exception in Update EXe. : OME is Not Installed.\n Software components cannot be upgraded.");
                    throw new Exception("ErrorUnknown");
                }

                string[] currentOmeVersion = _omeVersion.Split('.');

                // Timestamped target names for the downloads; hh is the 12-hour clock, and each
                // DateTime.Now call is separate, so the three names may differ by a second.
                _dsetExeName = "Dset_" + DateTime.Now.ToString("yyyyMMdd_hhmmss") + ".exe";
                _lassoExeName = "Lasso_" + DateTime.Now.ToString("yyyyMMdd_hhmmss") + ".msi";
                _supportAssistExeName = "SupportAssistPlugin_" + DateTime.Now.ToString("yyyyMMdd_hhmmss") + ".exe"; 

                // Each package gets the download folder, its catalog file, its target file name,
                // the installed version (null for an absent Dset or Lasso) and the OME version.
                _dsetSetUpPkg = new SetupPackage(DownloadPath, CatalogDSetFileName, _dsetExeName, _dsetVersion, currentOmeVersion);
                _lassoSetUpPkg = new SetupPackage(DownloadPath, CatalogLassoFileName, _lassoExeName, _lassoVersion, currentOmeVersion);
                _supportAssistSetUpPkg = new SetupPackage(DownloadPath, CatalogOmeFileName, _supportAssistExeName, currentDSAVersion, currentOmeVersion);

                // Zero means already current and no Dsa upgrade. A negative value means the
                // installed Dsa is newer; no flag is set, so it is neither upgraded nor
                // downgraded. A positive value flags the upgrade and raises _stopService.
                int status = _supportAssistSetUpPkg.CompareInstalledAndLatestDsaVersion();

                if (status == 0)
                {
                    log.LogEvent(typeof(UpdateUtil).Name, LogLevel.Info, "Latest Version of SupportAssist already Installed.. No upgrade required for DSA");
                    _isDsaUpgrade = false;
                }
                else if (status < 0)
                {
                    log.LogEvent(typeof(UpdateUtil).Name, LogLevel.Info, "A higher version of DSA is Installed, downgrade needs to be prevented.");                    
                }
                else
                {
                    log.LogEvent(typeof(UpdateUtil).Name, LogLevel.Info, "A higher version of DSA is available...Upgrade required for DSA");                    
                    _isDsaUpgrade = true;
                    _stopService = true;
                }
                
                // Runs whatever the comparison result was; a failure to read the latest Dsa entry
                // aborts with ErrorUnknown.
                _supportAssistUpdateSuccessful = _supportAssistSetUpPkg.GetLatestAvailableDsaVersion();

                if (!_supportAssistUpdateSuccessful)
                {
                    log.LogEvent(typeof(UpdateUtil).Name, LogLevel.Error, "Exception in Update EXe. : Error in parsing the latest SupportAssist version from Catalog");
                    throw new Exception("ErrorUnknown");
                }

                // The Dsa catalog entry found here is the reference that both the Dset and Lasso
                // comparisons and parses below are made against.
                TorritixSoftware dsaForOme = _supportAssistSetUpPkg.ParseLatestDsaVersion();

                if (dsaForOme == null)
                {
                    log.LogEvent(typeof(UpdateUtil).Name, LogLevel.Error, "Exception in Update EXe. : Error in extracting the latest SupportAssist version from Catalog");
                    throw new Exception("ErrorUnknown");
                }

                // Dset cases: equal versions clear _dsetUpdateSuccessful, so no thread is created
                // for it. An installed newer version marks a downgrade (uninstall, then install),
                // and a catalog newer version marks an upgrade; both stop the service.
                if (_dsetVersion != null)
                {
                    _compareDsetVer = _dsetSetUpPkg.CompareInstalledAndLatestDsetVersion(dsaForOme);
                    if (_compareDsetVer == 0)
                    {
                        log.LogEvent(typeof(UpdateUtil).Name, LogLevel.Info, "Latest Version of DSET already Installed.. No upgrade required for DSET");
                        _dsetUpdateSuccessful = false;
                    }
                    else if (_compareDsetVer < 0)
                    {
                        log.LogEvent(typeof(UpdateUtil).Name, LogLevel.Info, "A higher version of DSET is Installed.. Uninstallation of DSET should happen before installation");
                        _isDsetDowngrade = true;
                        _stopService = true;
                    }
                    else
                    {
                        log.LogEvent(typeof(UpdateUtil).Name, LogLevel.Info, "A higher version of DSET is available...Upgrade required for DSET");                        
                        _isDsetUpgrade = true;
                        _stopService = true;
                    }
                }
                else
                {
                    log.LogEvent(typeof(UpdateUtil).Name, LogLevel.Info, "Dset is not Installed...Latest version of Dset would be installed");
                }
                // Lasso follows the same three cases as Dset, setting its own downgrade or upgrade
                // flag and clearing _lassoUpdateSuccessful when already current.
                if (_lassoVersion != null)
                {
                    _compareLassoVer = _lassoSetUpPkg.CompareInstalledAndLatestLassoVersion(dsaForOme);
                    if (_compareLassoVer == 0)
                    {
                        log.LogEvent(typeof(UpdateUtil).Name, LogLevel.Info, "Latest Version of Lasso already Installed.. No upgrade required for Lasso");
                        _lassoUpdateSuccessful = false;
                    }
                    else if (_compareLassoVer < 0)
                    {
                        log.LogEvent(typeof(UpdateUtil).Name, LogLevel.Info, "A higher version of Lasso is Installed.. Uninstallation of Lasso should happen before installation");
                        _isLassoDowngrade = true;
                        _stopService = true;
                    }
                    else
                    {
                        log.LogEvent(typeof(UpdateUtil).Name, LogLevel.Info, "A higher version of Lasso is available...Upgrade required for Lasso");                        
                        _isLassoUpgrade = true;
                        _stopService = true;
                    }
                }
                else
                {
                    log.LogEvent(typeof(UpdateUtil).Name, LogLevel.Info, "Lasso is not Installed...Latest version of Lasso would be installed");
                }

                // Reached only by components that are still flagged: newer, older or not
                // installed. A parse failure records ErrorInstallation but does not throw, so the
                // other components still proceed.
                if (_dsetUpdateSuccessful)
                {
                    _dsetUpdateSuccessful = _dsetSetUpPkg.ParseLatestDsetVersion(dsaForOme);
                    if (!_dsetUpdateSuccessful)
                    {
                        ErrorType = "ErrorInstallation";
                    }
                }

                // Same handling as Dset: a Lasso parse failure clears its flag and records
                // ErrorInstallation without stopping the check.
                if (_lassoUpdateSuccessful)
                {
                    _lassoUpdateSuccessful = _lassoSetUpPkg.ParseLatestLassoVersion(dsaForOme);
                    if (!_lassoUpdateSuccessful)
                    {
                        ErrorType = "ErrorInstallation";
                    }
                }

                // For Dsa an unsupported upgrade path is fatal and throws ErrorUpgrade. For Dset
                // and Lasso it only makes InstallDset or InstallLasso uninstall the old version
                // first.
                if (_isDsaUpgrade)
                {
                    log.LogEvent(typeof(SetupPackage).Name, LogLevel.Debug, "Parsing Latest Supported Version of SupportAssist");
                    _isSupportedSAVersion = _supportAssistSetUpPkg.ParseLatestSupportedVersion();
                    if (!_isSupportedSAVersion)
                    {
                        log.LogEvent(typeof(UpdateUtil).Name, LogLevel.Error, "Exception in Update EXe. : Upgrade is not supported from the installed version to the latest version available.");
                        throw new Exception("ErrorUpgrade");
                    }
                }

                if (_isDsetUpgrade)
                {
                    log.LogEvent(typeof(SetupPackage).Name, LogLevel.Debug, "Parsing Latest Supported Version of Dset");
                    _isSupportedDSETVersion = _dsetSetUpPkg.ParseLatestSupportedVersion();
                }
                if (_isLassoUpgrade)
                {
                    log.LogEvent(typeof(SetupPackage).Name, LogLevel.Debug, "Parsing Latest Supported Version of Lasso");
                    _isSupportedLassoVersion = _lassoSetUpPkg.ParseLatestSupportedVersion();
                }
            }
            catch (Exception ex)
            {                
                // The service has not been stopped in this method; it is started here only when
                // _stopService was already raised before the failure, and then the exception is
                // rethrown.
                log.LogEvent(typeof(UpdateUtil).Name, LogLevel.Info, "Some exception occured in  IsUpgradeIdentifed() method-" + ex.Message);
                if (_stopService)
                {
                    log.LogEvent(typeof(UpdateUtil).Name, LogLevel.Info, "Starting PhomePlugin Windows Service");
                    if (_dataProvider == null)
                    {
                        _dataProvider = new DataProvider.DataProvider();
                    }
                    _dataProvider.StartSupportAssistExecution();
                }
                throw ex;
            }

            return _stopService;
        }

        /// <summary>
        /// Acts on the flags and packages left by IsUpgradeIdentified and returns true or throws.
        /// The finally block starts the service again whenever _stopService is set, whether the
        /// update succeeded or not.
        /// </summary>
        public static bool ExecuteUpdate()
        {           
			try
            {
                // The service is stopped only when some component is going to change; otherwise it
                // is left running.
                if (_stopService)
                {
                    log.LogEvent(typeof(UpdateUtil).Name, LogLevel.Info, "Upgrade Identified...Stopping PhomePlugin Windows Service");
                    if (_dataProvider == null)
                    {
                        _dataProvider = new DataProvider.DataProvider();
                    }
                    _dataProvider.StopSupportAssistExecution();
                }

                // The Dsa upgrade runs on this thread and finishes before any Dset or Lasso work
                // starts. Without a Dsa upgrade, a stopped service is started right away here and
                // again in the finally block.
                if (_isDsaUpgrade)
                {
                    DownloadAndUpgradeSupportAssist();
                }
                else if(_stopService)
                {
                    try
                    {                    
                        log.LogEvent(typeof(UpdateUtil).Name, LogLevel.Info, "Starting PhomePlugin Windows Service");
                        _dataProvider.StartSupportAssistExecution();
                    }
                    catch (Exception ex)
                    {
                        log.LogEvent(typeof(UpdateUtil).Name, LogLevel.Error, "Error in Starting PhomePlugin Windows Service : " + ex.Message);
                    }
                }
                
                log.LogEvent(typeof(UpdateUtil).Name, LogLevel.Info, "Waiting for service to start......");
                // Fixed 12-second pause that is taken on every call, even when nothing is being
                // installed.
                Thread.Sleep(12000);
                
                // A flag still true means the component is newer, older or absent and its catalog
                // entry parsed; a false flag means it is already current or failed earlier, so no
                // thread is created.
                if (_dsetUpdateSuccessful)
                {
                    _dsetThread = new Thread(DownloadAndInstallDSet);
                }

                if (_lassoUpdateSuccessful)
                {
                    _lassoThread = new Thread(DownloadAndInstallLasso);
                }

                if (_dsetThread != null)
                {
                    // Collection status for the component is set to 0 just before its worker
                    // starts; the finally block may later set it to 1.
                    _dataProvider.SetCollectionStatus("DSET", 0);
                    _dsetThread.Start();
                }

                if (_lassoThread != null)
                {
                    _dataProvider.SetCollectionStatus("LASSO", 0);
                    _lassoThread.Start();
                }
                
                // Both threads are started before either is joined, so the two downloads overlap;
                // only the installers are serialized, by installLock inside
                // InstallSoftwareComponents.
                if (_dsetThread != null)
                {
                    _dsetThread.Join();
                }

                if (_lassoThread != null)
                {
                    _lassoThread.Join();
                }

                // Checked only after both joins, so the flags hold the final download, checksum
                // and install results of the worker threads.
                if (_dsetUpdateSuccessful || _lassoUpdateSuccessful)
                {                   
                    PersistDiagnosticQueue = true;
                    
                }
                
                log.LogEvent(typeof(UpdateUtil).Name, LogLevel.Debug, "All went well in ExecuteUpdate()... Returning true");
                return true;
            }
            catch (Exception ex)
            {
                log.LogEvent(typeof(UpdateUtil).Name, LogLevel.Error, "Some exception occured in  ExecuteUpdate() method-" + ex.Message);
                throw ex;
            }
            finally
            {
                // Runs after success or failure, so the service is never left stopped by this
                // method when _stopService is set.
                if (_dataProvider == null)
                {
                    _dataProvider = new DataProvider.DataProvider();
                }

                if (_stopService)
                {
                    log.LogEvent(typeof(UpdateUtil).Name, LogLevel.Info, "Starting PhomePlugin Windows Service");                    
                    _dataProvider.StartSupportAssistExecution();
                }

                // Status 1 is set only for a component that had no installed version (null array)
                // and whose flag ended false, whether it failed or was never attempted.
                if (_dsetVersion == null && !_dsetUpdateSuccessful)
                {
                    _dataProvider.SetCollectionStatus("DSET", 1);
                }

                if (_lassoVersion == null && !_lassoUpdateSuccessful)
                {
                    _dataProvider.SetCollectionStatus("LASSO", 1);
                }
            }
        }

        /// <summary>
        /// Runs a chain of download, checksum check and install, where each step overwrites
        /// _supportAssistUpdateSuccessful. The flag therefore reflects the first step that failed,
        /// and ErrorType tells a download failure (ErrorDownload) from a checksum failure
        /// (ErrorInstallation).
        /// </summary>
        private static void DownloadAndUpgradeSupportAssist()
        {
            // Skipped when the latest Dsa entry was not read; in that case IsUpgradeIdentified has
            // already thrown, so in practice this is true whenever it is reached.
            if (_supportAssistUpdateSuccessful)
            {
                log.LogEvent(typeof(UpdateUtil).Name, LogLevel.Info, "Download Start SupportAssist.");
                WebExceptionStatus supportAssistDownloadStatus = _supportAssistSetUpPkg.DownloadLatestSoftware();
                _supportAssistUpdateSuccessful = (supportAssistDownloadStatus == WebExceptionStatus.Success);
                if (_supportAssistUpdateSuccessful)
                {
                    log.LogEvent(typeof(UpdateUtil), LogLevel.Info, "DSA Download Successful.");
                    log.LogEvent(typeof(UpdateUtil), LogLevel.Info, "Validating Checksum...");                    

                    _supportAssistUpdateSuccessful = _supportAssistSetUpPkg.CompareChecksum();
                    if (_supportAssistUpdateSuccessful)
                    {
                        log.LogEvent(typeof(UpdateUtil), LogLevel.Info, "DSA Download Checksum passed.");
                        InstallSoftwareComponents(InstallingComponent.Dsa);
                    }
                    else
                    {
                        log.LogEvent(typeof(UpdateUtil), LogLevel.Error, "DSA Download Checksum failed.");
                        ErrorType = "ErrorInstallation";
                    }
                }
                else
                {
                    log.LogEvent(typeof(UpdateUtil).Name, LogLevel.Error, "Some error in Downloading DSA");
                    ErrorType = "ErrorDownload";
                }
            }
        }

        /// <summary>
        /// Downloads and installs DSET
        /// </summary>
        private static void DownloadAndInstallDSet()
        {
            // Runs on _dsetThread and uses the same download, checksum and install chain as Dsa; a
            // false flag at entry makes the thread do nothing.
            if (_dsetUpdateSuccessful)
            {
                log.LogEvent(typeof(UpdateUtil).Name, LogLevel.Info, "Download Start DSET.");
                WebExceptionStatus dsetDownloadStatus = _dsetSetUpPkg.DownloadLatestSoftware();
                _dsetUpdateSuccessful = (dsetDownloadStatus == WebExceptionStatus.Success);
                if (_dsetUpdateSuccessful)
                {
                    log.LogEvent(typeof(UpdateUtil), LogLevel.Info, "DSET Download Successful.");
                    log.LogEvent(typeof(UpdateUtil), LogLevel.Info, "Validating Checksum of Dset download....");

                    _dsetUpdateSuccessful = _dsetSetUpPkg.CompareChecksum();
                    if (_dsetUpdateSuccessful)
                    {
                        log.LogEvent(typeof(UpdateUtil), LogLevel.Info, "DSET Download Checksum passed.");
                        log.LogEvent(typeof(UpdateUtil), LogLevel.Info, "Installing Dset.....");
                        InstallSoftwareComponents(InstallingComponent.Dset);
                    }
                    else
                    {
                        log.LogEvent(typeof(UpdateUtil), LogLevel.Error, "DSET Download Checksum failed.");
                        ErrorType = "ErrorInstallation";
                    }
                }
                else
                {
                    log.LogEvent(typeof(UpdateUtil).Name, LogLevel.Error, "Some errorr in Downloading DSET");
                    ErrorType = "ErrorDownload";
            	}
            }
        }

        /// <summary>
        /// Downloads and installs Lasso
        /// </summary>
        private static void DownloadAndInstallLasso()
        {
            // Runs on _lassoThread in parallel with the Dset thread; only the install step waits
            // for installLock.
            if (_lassoUpdateSuccessful)
            {
                log.LogEvent(typeof(UpdateUtil).Name, LogLevel.Info, "Download Start Lasso.");
                var lassoDownloadStatus = _lassoSetUpPkg.DownloadLatestSoftware();
                _lassoUpdateSuccessful = (lassoDownloadStatus == WebExceptionStatus.Success);
                if (_lassoUpdateSuccessful)
                {
                    log.LogEvent(typeof(UpdateUtil), LogLevel.Info, "Lasso Download Successful.");
                    log.LogEvent(typeof(UpdateUtil), LogLevel.Info, "Validating Checksum of Dset download....");

                    _lassoUpdateSuccessful = _lassoSetUpPkg.CompareChecksum();
                    if (_lassoUpdateSuccessful)
                    {
                        log.LogEvent(typeof(UpdateUtil), LogLevel.Info, "Lasso Download Checksum passed.");
                        log.LogEvent(typeof(UpdateUtil), LogLevel.Info, "Installing Lasso.....");
                        InstallSoftwareComponents(InstallingComponent.Lasso);
                    }
                    else
                    {
                        ErrorType = "ErrorInstallation";
                        log.LogEvent(typeof(UpdateUtil), LogLevel.Error, "Lasso Download Checksum failed.");
                    }
                }
                else
                {
                    ErrorType = "ErrorDownload";
                    log.LogEvent(typeof(UpdateUtil).Name, LogLevel.Error, "Some errorr in Downloading Lasso");
                }
            }
        }

        /// <summary>
        /// Installs the software components downloaded by Downloader thread
        /// </summary>
        /// <param name="installingComponent"></param>
        private static void InstallSoftwareComponents(InstallingComponent installingComponent)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(installLock, ref lockTaken);
                switch (installingComponent)
                {
                    case InstallingComponent.Dset:
                        InstallDset();
                        break;
                    case InstallingComponent.Lasso:
                        InstallLasso();
                        break;
                    case InstallingComponent.Dsa:
                        InstallSupportAssist();
                        break;
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(installLock);
                }
            }
        }

        /// <summary>
        /// Installs the SupportAssist component
        /// </summary>
        private static void InstallSupportAssist()
        {
            log.LogEvent(typeof(SetupPackage).Name, LogLevel.Debug, "Starting DSA Installation");
            var parameters = new StringBuilder();
            // Arguments passed to the Dsa package's InstallSoftware. An exit code of 0 counts as
            // success; any other value clears the flag and is logged with ErrorInstallation.
            parameters.Append("/s /v\" /qn\""); 

            var ret = _supportAssistSetUpPkg.InstallSoftware(parameters);
            _supportAssistUpdateSuccessful = (ret == 0);
            if (_supportAssistUpdateSuccessful)
            {
                log.LogEvent(typeof(UpdateUtil), LogLevel.Info, "DSA Installation Done.");                
            }
            else
            {
                ErrorType = "ErrorInstallation";
                log.LogEvent(typeof(UpdateUtil).Name, LogLevel.Error, "Error in Installing DSA. Error Code : " + ret);
            }
        }

        /// <summary>
        /// Installs the Lasso component
        /// </summary>
        private static void InstallLasso()
        {
            // Zero means "go ahead with the install". Lasso is uninstalled first for an
            // unsupported upgrade or a downgrade; a supported upgrade installs over the existing
            // version.
            int uninstallStatus = 0;

            if (_isLassoUpgrade && !_isSupportedLassoVersion)
            {
                log.LogEvent(typeof(UpdateUtil).Name, LogLevel.Debug, "Trying to uninstall Lasso since installed Lasso version is not supported for upgrade to latest version avaialble");
                uninstallStatus = UninstallLasso();
            }

            if (_isLassoDowngrade)
            {
                uninstallStatus = UninstallLasso();
            }
            if (uninstallStatus == 0)
            {
                log.LogEvent(typeof(SetupPackage).Name, LogLevel.Debug, "Starting Lasso Installation");
                var parameters = new StringBuilder();
                // Example of the arguments built here: "/i " + DownloadPath +
                // "\Lasso_<timestamp>.msi /qn", which points the installer at the file the
                // download step saved under _lassoExeName.
                parameters.Append("/i ");
                parameters.Append(Path.Combine(DownloadPath, _lassoExeName));
                parameters.Append(" /qn");
                var ret = _lassoSetUpPkg.InstallSoftware(parameters);
                _lassoUpdateSuccessful = (ret == 0);
                if (_lassoUpdateSuccessful)
                {
                    log.LogEvent(typeof(UpdateUtil).Name, LogLevel.Info, "Lasso Installation Done.");                    
                }
                else
                {
                    ErrorType = "ErrorInstallation";
                    log.LogEvent(typeof(UpdateUtil).Name, LogLevel.Error, "Error in Installing Lasso. Error Code : " + ret);
                }
            }
            else
            {
                // A nonzero uninstall result, including -1 from a caught exception, skips the
                // install; the flag keeps its earlier true value.
                ErrorType = "ErrorInstallation";
                log.LogEvent(typeof(UpdateUtil).Name, LogLevel.Error, "Error in Installing Lasso. Error Code : " + uninstallStatus);
            }

        }

        /// <summary>
        /// Installs DSET
        /// </summary>
        private static void InstallDset()
        {
            // A supported upgrade goes through HandleDSETUpgrade, which uninstalls only for one
            // specific Windows Installer version. An unsupported upgrade or a downgrade always
            // uninstalls first.
            int uninstallStatus = 0;
            if (_isDsetUpgrade)
            {
                if (_isSupportedDSETVersion)
                {
                    uninstallStatus = HandleDSETUpgrade();
                }
                else
                {
                    log.LogEvent(typeof(UpdateUtil).Name, LogLevel.Debug, "Trying to uninstall DSET since installed DSET version is not supported for upgrade to latest version avaialble");
                    uninstallStatus = UninstallDset();
                }
            }
            if (_isDsetDowngrade)
            {
                uninstallStatus = UninstallDset();
            }
                
            if (uninstallStatus == 0)
            {                
                log.LogEvent(typeof(UpdateUtil).Name, LogLevel.Debug, "Starting Dset Installation");
                var parameters = new StringBuilder();
                // Argument string passed to the Dset package's InstallSoftware; an exit code of 0
                // is success, anything else is recorded as ErrorInstallation.
                parameters.Append(" INSTALL=collector /qn");                 
                var ret = _dsetSetUpPkg.InstallSoftware(parameters);
                _dsetUpdateSuccessful = (ret == 0);
                if (_dsetUpdateSuccessful)
                {
                    log.LogEvent(typeof(UpdateUtil).Name, LogLevel.Info, "Dset Installation Done.");                                   
                }
                else
                {
                    ErrorType = "ErrorInstallation";
                    log.LogEvent(typeof(UpdateUtil).Name, LogLevel.Error, "Error in Installing Dset. Error Code : " + ret);
                }
            }
            else
            {
                // Reached when the uninstall returned nonzero; Dset is not installed, and the flag
                // keeps its earlier true value.
                ErrorType = "ErrorInstallation";
                log.LogEvent(typeof(UpdateUtil).Name, LogLevel.Error, "Error in uninstalling DSET. Error Code : " + uninstallStatus);
            }
        } 

        #endregion

        /// <summary>
        /// Prepares DownloadPath and then downloads and extracts the catalog. Only the return codes
        /// 1 and 2 count as failure; every other code, 0 included, is success. Exceptions are
        /// logged and also yield false.
        /// </summary>
        private static bool DownloadCatalog()
        {
            try
            {
                CreateDownloadDirectory();
                int ret = DownloadExtractCatalogFile();
                if (ret == 1 || ret == 2)
                {
                    log.LogEvent(typeof(SetupPackage).Name, LogLevel.Error, "Error while downloading the catalog file.. Installation cannot continue");
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                log.LogEvent(typeof(SetupPackage).Name, LogLevel.Error, "Error while downloading and Extracting the catalog file.. " + ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// An existing folder is emptied rather than recreated, so locked files survive. A creation
        /// failure is only logged, which makes the catalog download that follows fail instead.
        /// </summary>
        private static void CreateDownloadDirectory()
        {
            if (Directory.Exists(DownloadPath))
            {
                DeleteTempDownloadFolder();
            }
            else
            {
                try
                {
                    Directory.CreateDirectory(DownloadPath);
                }
                catch (Exception e)
                {
                    log.LogEvent(typeof(SetupPackage).Name, LogLevel.Error, e.ToString());
                }
            }
            log.LogEvent(typeof(UpdateUtil).Name, LogLevel.Debug, "DownloadPath=" + DownloadPath);
        }
       
        private static int DownloadExtractCatalogFile()
        {
            // Fetches CatalogFile from DownloadUrl and extracts it into DownloadPath, returning
            // AutoUpdate's status code unchanged to DownloadCatalog.
            return AutoUpdate.DownloadExtractPackage(DownloadUrl, CatalogFile, DownloadPath);           
        }
                        
        #region "Util methods"

        /// <summary>
        /// Deletes every top-level file that is not locked. For each subdirectory, it deletes the
        /// unlocked files directly inside it and removes the whole subdirectory, recursively, only
        /// if none of those files was locked. DownloadPath itself is never removed. An exception in
        /// the loops stops the remaining deletions and is logged.
        /// </summary>
        public static void DeleteTempDownloadFolder()
        {
            try
            {
                if (Directory.Exists(DownloadPath))
                {
                    var directoryInfo = new DirectoryInfo(DownloadPath);
                    try
                    {
                        //It is always better to remove files first and remove directory only if they are empty.
                        //This avoid force deletion of directories (which are not empty)
                        foreach (var file in directoryInfo.GetFiles().Where(file => !IsFileLocked(file)))
                        {
                            file.Delete();
                        }
                        
                        //Remove directories - Using DirectoryInfo class function so as to avoid our own recursive function
                        foreach (var dir in directoryInfo.GetDirectories())
                        {
                            // Only files directly inside the subdirectory are checked for locks;
                            // files deeper down are removed by the recursive Delete without that
                            // check.
                            bool _deleteFlag = true;

                            foreach (var dirfile in dir.GetFiles())
                            {
                                if (!IsFileLocked(dirfile))
                                {
                                    dirfile.Delete();
                                }
                                else
                                {
                                    _deleteFlag = false;
                                }
                            }

                            if(_deleteFlag)                                
                                dir.Delete(true);
                        }
                    }
                    catch (Exception ex)
                    {
                        log.LogEvent(typeof(SetupPackage).Name, LogLevel.Error, ex.Message);
                    }
                }
                log.LogEvent(typeof(UpdateUtil).Name, LogLevel.Error, "Temporary Download Directory successfully deleted");
            }
            catch (Exception e)
            {
                log.LogEvent(typeof(UpdateUtil).Name, LogLevel.Error, "Temporary Download Directory could not be deleted : " + e.Message);
            }
        }

        /// <summary>
        /// Copies each file in DownloadPath whose name starts with AutoUpdate-log-file into the
        /// Settings log directory, overwriting any existing copy. The first exception stops the
        /// remaining copies and is only logged.
        /// </summary>
        public static void CopyLogFiletoBaseLocation()
        {
            var logSettings = Settings.GetInstance().LogDir;            
            try
            {
                if (Directory.Exists(DownloadPath))
                {
                    var directoryInfo = new DirectoryInfo(DownloadPath);
                    foreach (var file in directoryInfo.GetFiles())
                    {                       
                        if (file.Name.StartsWith("AutoUpdate-log-file"))
                        {
                            string sourceFileName = Path.Combine(DownloadPath, file.Name);
                            string destinationFileName = Path.Combine(logSettings, file.Name);
                            File.Copy(sourceFileName, destinationFileName, true);                            
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.LogEvent(typeof(UpdateUtil).Name, LogLevel.Error, "Some error occured while copyin AutoUpdate log file to base location : " + ex.Message);
            }
        }

        /// <summary>
        /// Reads the msi.dll version from the system directory into a 20-character buffer, with no
        /// language buffer requested. It uninstalls Dset only when that version equals
        /// WinInstallerVer. For example, exactly "4.5.6002.18005" returns the uninstall status,
        /// while any other string returns 0 so the install proceeds over the existing Dset. An
        /// exception returns -1.
        /// </summary>
        private static int HandleDSETUpgrade()
        {
            string path = Environment.SystemDirectory;
            int length = 20;
            int languageLength=0;
            StringBuilder version = new StringBuilder();
            StringBuilder language = new StringBuilder();
            int uninstallStatus = 0;
            try
            {
                MsiGetFileVersion(path + "\\msi.dll", version, ref length, language, ref languageLength);
                string windowsInstallerVersion = version.ToString();

                if (windowsInstallerVersion.Equals(WinInstallerVer))
                {
                    log.LogEvent(typeof(UpdateUtil).Name, LogLevel.Info, "Trying to uninstall DSET for windows installer"+ windowsInstallerVersion);
                    uninstallStatus=UninstallDset();
                    log.LogEvent(typeof(UpdateUtil).Name, LogLevel.Info, "Dset uninstallation Done.");
                }
            }
            catch (Exception ex)
            {
                uninstallStatus=-1;
                log.LogEvent(typeof(UpdateUtil).Name, LogLevel.Error, "Exception while reading the Windows Installer version: " + ex.Message);                
            }
            return uninstallStatus;
        }

        /// <summary>
        /// Finds the first subkey of the uninstall registry key whose DisplayName contains
        /// DSETUninstallName, then runs the installer with "/X &lt;subkey name&gt; /qn". It returns
        /// the LaunchProcess result, or -1 on any exception. If no subkey matches, the key stays
        /// null and the concatenation inserts nothing in its place.
        /// </summary>
        private static int UninstallDset()
        {            
            string systemDir = Environment.SystemDirectory;            
            string unInstallParameters = "";
            int uninstallStatus = 0;
            string dsetUninstallKey = null;
            try
            {
                using (RegistryKey registryKey = Settings.GetInstance().UnInstallKey)
                {
                    foreach (string keyName in registryKey.GetSubKeyNames())
                    {
                        using (RegistryKey subKey = registryKey.OpenSubKey(keyName))
                        {
                            // The explicit string cast throws InvalidCastException for a
                            // non-string value, which ends the search and returns -1 through the
                            // catch.
                            String displayName = (String)subKey.GetValue(UninstallDisplayName);
                            if (displayName != null && displayName.Contains(DSETUninstallName))
                            {
                                dsetUninstallKey = keyName;
                                break;
                            }
                        }
                    }
                }
                unInstallParameters = "/X " + dsetUninstallKey + " /qn";
                uninstallStatus = _dsetSetUpPkg.LaunchProcess(systemDir, InstallerFileName, unInstallParameters);
            }
            catch (Exception ex)
            {
                uninstallStatus = -1;
                log.LogEvent(typeof(UpdateUtil).Name, LogLevel.Error, "Uninstallation of DSET could not happen due to error: " + ex.Message);
            }
            return uninstallStatus;
        }

        /// <summary>
        /// Same registry search and uninstall command as UninstallDset, but matching
        /// LassoUninstallName; it returns the launch result, or -1 on an exception.
        /// </summary>
        private static int UninstallLasso()
        {
            string systemDir = Environment.SystemDirectory;
            string unInstallParameters = "";
            int uninstallStatus = 0;
            string lassoUninstallKey = null;
            try
            {
                using (RegistryKey registryKey = Settings.GetInstance().UnInstallKey)
                {
                    foreach (string keyName in registryKey.GetSubKeyNames())
                    {
                        using (RegistryKey subKey = registryKey.OpenSubKey(keyName))
                        {
                            String displayName = (String)subKey.GetValue(UninstallDisplayName);
                            if (displayName != null && displayName.Contains(LassoUninstallName))
                            {
                                lassoUninstallKey = keyName;
                                break;
                            }
                        }
                    }
                }
                unInstallParameters = "/X " + lassoUninstallKey + " /qn";
                uninstallStatus = _dsetSetUpPkg.LaunchProcess(systemDir, InstallerFileName, unInstallParameters);
            }
            catch (Exception ex)
            {
                uninstallStatus = -1;
                log.LogEvent(typeof(UpdateUtil).Name, LogLevel.Error, "Uninstallation of Lasso could not happen due to error: " + ex.Message);
            }
            return uninstallStatus;
        }
        
        /// <summary>
        /// Treats a file as locked when opening it for exclusive read throws IOException. Other
        /// exceptions, such as UnauthorizedAccessException, are not caught here and reach the
        /// caller's catch block.
        /// </summary>
        private static bool IsFileLocked(FileInfo file)
        {
            FileStream stream = null;

            try
            {
                stream = file.Open(FileMode.Open, FileAccess.Read, FileShare.None);
            }
            catch (IOException)
            {
                return true;
            }
            finally
            {
                if (stream != null)
                    stream.Close();
            }
            return false;
        }

        /// <summary>
        /// Windows Installer API: versionSize is the buffer length in characters on input and
        /// receives the length actually written; the int result is the API's status code.
        /// </summary>
        [DllImport("msi.dll", EntryPoint = "MsiGetFileVersion", CharSet = CharSet.Unicode)]
        public static extern int MsiGetFileVersion(string path, StringBuilder version, ref int versionSize, StringBuilder language, ref int languageSize);
                
        #endregion

        /// <summary>
        /// Values start at 1, so the default value 0 of this enum matches no case in
        /// InstallSoftwareComponents.
        /// </summary>
        enum InstallingComponent
        {
            Dset = 1,
            Lasso,
            Dsa
        }

        #region Version comparison results

        /// <summary>
        /// Result of comparing installed and latest DSET versions
        /// </summary>
        private static int _compareDsetVer;

        /// <summary>
        /// Result of comparing installed and latest Lasso versions
        /// </summary>
        private static int _compareLassoVer;

        #endregion
    }
}
