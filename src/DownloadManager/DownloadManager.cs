using System;
using System.Net;

namespace DownloadManager
{
    /// <summary>
    /// Downloads a file through WebRequest.DefaultWebProxy, so that a proxy found by the
    /// connectivity check is used too.
    /// </summary>
    public class DownloadManager
    {
        /// <returns>Success, or the status of the failure (UnknownError when it was no WebException)</returns>
        public WebExceptionStatus DownLoad(string url, string path)
        {
            try
            {
                using (WebClient client = new WebClient())
                {
                    client.DownloadFile(url, path);
                }
                return WebExceptionStatus.Success;
            }
            catch (WebException ex)
            {
                return ex.Status;
            }
            catch (Exception)
            {
                return WebExceptionStatus.UnknownError;
            }
        }
    }
}
