using System;
using System.Linq;
using System.Net;
using System.Reflection;
using Torritix.Services.PHome.AutoUpdate.Classes;

namespace Torritix.Services.PHome.AutoUpdate.Tests
{
    /// <summary>
    /// Steps of a run, each started by Isolated.Run in an app domain of its own.
    /// </summary>
    public static class Scenarios
    {
        private static readonly string[] Decisions = { "_stopService", "_isDsaUpgrade", "_isDsetUpgrade", "_isDsetDowngrade", "_dsetUpdateSuccessful", "_isLassoUpgrade", "_isLassoDowngrade", "_lassoUpdateSuccessful" };

        /// <returns>The decisions that IsUpgradeIdentified leaves set, or the message of its exception</returns>
        public static string Identify()
        {
            try
            {
                UpdateUtil.IsUpgradeIdentified();
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
            return string.Join(" ", Decisions.Where(name => (bool)typeof(UpdateUtil).GetField(name, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)));
        }

        /// <returns>UpdateUtil.ErrorType after a whole update</returns>
        public static string Update()
        {
            UpdateUtil.IsUpgradeIdentified();
            UpdateUtil.ExecuteUpdate();
            return UpdateUtil.ErrorType;
        }

        /// <returns>The direct and the proxy check, and the default proxy after them</returns>
        public static string Connect()
        {
            DataProvider.DataProvider provider = new DataProvider.DataProvider();
            bool direct = provider.CheckDirectInternetConnectivity();
            bool proxy = provider.CheckInternetConnectivityWithProxy();
            WebProxy defaultProxy = WebRequest.DefaultWebProxy as WebProxy;
            return direct + " " + proxy + " " + (defaultProxy == null ? null : defaultProxy.Address);
        }
    }
}
