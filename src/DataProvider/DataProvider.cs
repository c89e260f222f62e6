using System;
using System.Configuration;
using System.Diagnostics;
using System.Net;
using Torritix.Services.PHome.Log;

namespace Torritix.Services.PHome.DataProvider
{
    /// <summary>
    /// The updater's client of the SupportAssist service (PhomePlugin): each call is an HTTP
    /// request to the URL of the ServiceURL setting. A failed request is logged, never thrown;
    /// a query then answers false.
    /// </summary>
    public class DataProvider
    {
        private readonly Logger log = Logger.GetInstance();
        private readonly string serviceUrl = ConfigurationManager.AppSettings["ServiceURL"];

        public void DisableNotificationIcon()
        {
            Send("DisableNotificationIcon");
        }

        public void EnableNotificationIcon()
        {
            Send("EnableNotificationIcon");
        }

        public bool GetAutoupdateEnableStatus()
        {
            return "true".Equals(Send("GetAutoupdateEnableStatus", "GET"), StringComparison.OrdinalIgnoreCase);
        }

        public void StopSupportAssistExecution()
        {
            Send("StopSupportAssistExecution");
        }

        public void StartSupportAssistExecution()
        {
            Send("StartSupportAssistExecution");
        }

        public void SetCollectionStatus(string tool, int status)
        {
            Send("SetCollectionStatus?tool=" + Uri.EscapeDataString(tool) + "&status=" + status);
        }

        public void ExecutePendingDiagnostics()
        {
            Send("ExecutePendingDiagnostics");
        }

        public void TriggerDeviceValidation()
        {
            Send("TriggerDeviceValidation");
        }

        public void DisableAutoUpdateTrigger()
        {
            Send("DisableAutoUpdateTrigger");
        }

        /// <summary>
        /// Opens the service's proxy-settings page in the browser.
        /// </summary>
        public void LaunchSupportAssistProxyUrl()
        {
            try
            {
                Process.Start(serviceUrl + "/ProxySettings");
            }
            catch (Exception ex)
            {
                log.LogEvent(GetType().Name, LogLevel.Error, "Could not open the proxy settings: " + ex.Message);
            }
        }

        /// <summary>
        /// true when the server of DownloadURL answers a request sent with no proxy.
        /// </summary>
        public bool CheckDirectInternetConnectivity()
        {
            return Reaches(null);
        }

        /// <summary>
        /// Tries DownloadURL through the service's proxy; on success that proxy becomes the
        /// default for the downloads that follow.
        /// </summary>
        public bool CheckInternetConnectivityWithProxy()
        {
            string address = Send("GetProxyAddress", "GET");
            if (string.IsNullOrEmpty(address))
            {
                return false;
            }
            WebProxy proxy = new WebProxy(address);
            if (!Reaches(proxy))
            {
                return false;
            }
            WebRequest.DefaultWebProxy = proxy;
            return true;
        }

        private bool Reaches(IWebProxy proxy)
        {
            try
            {
                WebRequest request = WebRequest.Create(ConfigurationManager.AppSettings["DownloadURL"]);
                request.Proxy = proxy;
                request.Timeout = 30000;
                request.GetResponse().Close();
                return true;
            }
            catch (Exception ex)
            {
                log.LogEvent(GetType().Name, LogLevel.Info, "DownloadURL not reached " + (proxy == null ? "directly: " : "through the proxy: ") + ex.Message);
                // An HTTP error from the server itself still shows that the server can be reached.
                HttpWebResponse response = ex is WebException ? ((WebException)ex).Response as HttpWebResponse : null;
                return response != null && (int)response.StatusCode < 500;
            }
        }

        /// <returns>The service's answer, trimmed; null when the request failed</returns>
        private string Send(string request, string method = "POST")
        {
            try
            {
                using (WebClient client = new WebClient())
                {
                    client.Proxy = null;
                    string url = serviceUrl + "/" + request;
                    return (method == "GET" ? client.DownloadString(url) : client.UploadString(url, "")).Trim();
                }
            }
            catch (Exception ex)
            {
                log.LogEvent(GetType().Name, LogLevel.Error, "Request " + request + " to the SupportAssist service failed: " + ex.Message);
                return null;
            }
        }
    }
}
