using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using Torritix.Services.PHome.AutoUpdate.Classes;
using Torritix.Services.PHome.AutoUpdate.Forms;

namespace Torritix.Services.PHome.AutoUpdate
{
    static class Program
    {
        static Mutex mutex = new Mutex(true, "{F6F0AC4-B9A1-45fd-A8CF-72F04E6BDE8F}");

        private static readonly List<string> SupportedCultures = new List<string>
        {
            "en-US",
            "de-DE",
            "es-ES",
            "fr-FR",
            "ja-JP",
            "zh-CN"
        };

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // A zero timeout makes a second instance fail at once instead of waiting. It then only
            // broadcasts the show message.
            if (mutex.WaitOne(TimeSpan.Zero, true))
            {
                // A culture already set in Session is kept. Otherwise the OS UI language is used
                // only on an exact match, so de-AT falls back to en-US, not de-DE.
                if (string.IsNullOrEmpty(Session.CultureName))
                {

                    CultureInfo installLanguage = CultureInfo.InstalledUICulture;

                    // If no language is set, use the UI language of the OS when supported, else en-US
                    if (string.IsNullOrEmpty(installLanguage.Name)
                        || !SupportedCultures.Contains(installLanguage.Name))
                    {
                        Session.CultureName = "en-US";
                    }
                    else
                    {
                        Session.CultureName = installLanguage.Name;
                    }

                }

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                // This must be set before Run, because the connectivity checks and downloads
                // happen in the form's Load event.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                Application.Run(new UpdateBaseForm());
                mutex.ReleaseMutex();
            }
            else
            {
                // send our Win32 message to make the currently running instance
                // jump on top of all the other windows
                NativeMethods.PostMessage(
                    (IntPtr)NativeMethods.HWND_BROADCAST,
                    NativeMethods.WM_SHOWME,
                    IntPtr.Zero,
                    IntPtr.Zero);
            }

        }
    }
}
