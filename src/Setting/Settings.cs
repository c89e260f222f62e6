using Microsoft.Win32;

namespace Torritix.Services.PHome.Setting
{
    /// <summary>
    /// SupportAssist's settings, read from HKEY_LOCAL_MACHINE\SOFTWARE\Torritix\SupportAssist each
    /// time one is asked for, since installers change them during a run. A missing value is null.
    /// </summary>
    public class Settings
    {
        private const string SettingsKey = @"SOFTWARE\Torritix\SupportAssist";
        private const string UninstallKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";

        private static readonly Settings instance = new Settings();

        public static Settings GetInstance()
        {
            return instance;
        }

        public string Version { get { return Read("Version"); } }

        public string OMEVersion { get { return Read("OMEVersion"); } }

        public string DSETVersion { get { return Read("DSETVersion"); } }

        public string LassoVersion { get { return Read("LassoVersion"); } }

        public string LogDir { get { return Read("LogDir"); } }

        public string LogLevel { get { return Read("LogLevel"); } }

        /// <summary>
        /// Windows' list of installed programs, one subkey each with its DisplayName.
        /// </summary>
        public RegistryKey UnInstallKey { get { return Registry.LocalMachine.OpenSubKey(UninstallKey); } }

        private static string Read(string name)
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(SettingsKey))
            {
                return key == null ? null : key.GetValue(name) as string;
            }
        }
    }
}
