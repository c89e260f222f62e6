/*
 * Holds the fixed string codes that name each kind of update failure: download, installation,
 * missing internet, invalid proxy, upgrade, update and an unknown cause.
 */
#region

using Torritix.Services.PHome.Log;

#endregion

namespace Torritix.Services.PHome.AutoUpdate.Classes
{
    public class ErrorConstants
    {
        public const string ERROR_TYPE_DOWNLOAD_FAILED = "ErrorDownload";
        public const string ERROR_TYPE_INSTALLATION_FAILED = "ErrorInstallation";
        public const string ERROR_TYPE_INTERNET_UNAVAILABLE = "ErrorInternet";
        public const string ERROR_TYPE_INVALID_PROXY = "ErrorProxy";
        public const string ERROR_TYPE_UPGRADE_FAILED = "ErrorUpgrade";
        public const string ERROR_TYPE_UPDATE_FAILED = "ErrorUpdate";
        /// <summary>
        /// Fallback code for a failure that fits none of the specific kinds above.
        /// </summary>
        public const string ERROR_TYPE_UNKNOWN = "ErrorUnknown";
    }
}
