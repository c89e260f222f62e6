/*
 * Stands in for the outside world of an update run during tests. FileServer is a small HTTP/1.1
 * server on the loopback that maps request paths to files under a temporary folder and records
 * each request line. CatalogServer fills one such server, on the port of BaseLocation, with a
 * gzipped tar catalog and its packages. Installed writes installed versions and settings to the
 * registry, and Isolated runs a Scenarios method in a fresh app domain. A test sets the registry
 * first, then starts the servers, then calls Isolated.Run, so that the new domain sees both.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Tar;
using Microsoft.Win32;

namespace Torritix.Services.PHome.AutoUpdate.Tests
{
    /// <summary>
    /// Serves the files of a folder on 127.0.0.1, to plain requests and, as a proxy, to requests
    /// for absolute URLs, and records each request line.
    /// </summary>
    public sealed class FileServer : IDisposable
    {
        /// <summary>
        /// A fresh folder for each instance, so two servers never share files; Add writes under it
        /// and Answer reads from it.
        /// </summary>
        public readonly string Root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Holds the first line of every request in arrival order, e.g. "GET /serviceability/sa.exe
        /// HTTP/1.1"; Answer adds to it under a lock because it runs on the serving thread, not the
        /// test's.
        /// </summary>
        public readonly List<string> Requests = new List<string>();
        private readonly TcpListener listener;
        /// <summary>
        /// Volatile because Dispose writes it on the test thread while the Serve loop reads it on
        /// the background thread.
        /// </summary>
        private volatile bool stopped;

        public FileServer(int port)
        {
            Directory.CreateDirectory(Path.Combine(Root, "serviceability"));
            listener = new TcpListener(IPAddress.Loopback, port);
            // ReuseAddress lets the next test bind the same fixed port right after the previous
            // server on it was closed.
            listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            listener.Start();
            // A background thread, so a running server never keeps the test process alive; it
            // answers one connection at a time.
            new Thread(Serve) { IsBackground = true }.Start();
        }

        /// <summary>
        /// The path is relative to Root and its folder must exist; only "serviceability" is
        /// created, so names go either there or at the top level.
        /// </summary>
        public void Add(string path, byte[] content)
        {
            File.WriteAllBytes(Path.Combine(Root, path), content);
        }

        private void Serve()
        {
            while (!stopped)
            {
                try
                {
                    // One request per connection: disposing the client closes the stream after the
                    // answer, which matches the "Connection: close" header.
                    using (TcpClient client = listener.AcceptTcpClient())
                    {
                        Answer(client.GetStream());
                    }
                }
                catch (Exception)
                {
                    // Stopped, or a broken request: the loop tells which.
                }
            }
        }

        private void Answer(NetworkStream stream)
        {
            StreamReader reader = new StreamReader(stream, Encoding.ASCII);
            string request = reader.ReadLine();
            // Skips the headers up to the blank line; the body of a request, such as a POST's, is
            // never read.
            while (!string.IsNullOrEmpty(reader.ReadLine()))
            {
            }
            lock (Requests)
            {
                Requests.Add(request);
            }
            string file = Path.Combine(Root, new Uri(new Uri("http://127.0.0.1/"), request.Split(' ')[1]).AbsolutePath.Trim('/'));
            byte[] body = File.Exists(file) ? File.ReadAllBytes(file) : new byte[0];
            // A file answers 200 with its bytes, a folder answers 200 with no body, and anything
            // else answers 404 with no body.
            string status = File.Exists(file) || Directory.Exists(file) ? "200 OK" : "404 Not Found";
            // Content-Length tells the client where the body ends, even when it is zero.
            byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
            stream.Write(head, 0, head.Length);
            stream.Write(body, 0, body.Length);
        }

        public void Dispose()
        {
            // The flag is set before Stop, so the exception that Stop raises in AcceptTcpClient
            // ends the Serve loop instead of starting another accept.
            stopped = true;
            listener.Stop();
        }
    }

    /// <summary>
    /// The vendor's download server of the tests' config: catalog.gz and the packages. SupportAssist
    /// 2.0 goes with OME 1.0 (good package), 3.0 with OME 2.0 (wrong MD5), 4.0 with OME 3.0
    /// (package missing); each takes DSET 2.0 and Lasso 2.0 and upgrades from 1.0 only.
    /// </summary>
    public sealed class CatalogServer : IDisposable
    {
        /// <summary>
        /// The same port as Server; every bundle's BaseLocation and the catalog.gz download point
        /// here.
        /// </summary>
        public const string BaseLocation = "http://127.0.0.1:18731/serviceability";
        public readonly FileServer Server = new FileServer(18731);

        public CatalogServer()
        {
            // installer.exe comes from the test output folder. Its MD5 goes into every bundle, so
            // only packages with exactly these bytes (sa.exe, dset.exe) pass the hash check, while
            // bad.exe's text does not.
            byte[] installer = File.ReadAllBytes(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "installer.exe"));
            string md5 = Md5(installer);
            Server.Add("serviceability/sa.exe", installer);
            Server.Add("serviceability/bad.exe", Encoding.ASCII.GetBytes("not the package of the catalog"));
            Server.Add("serviceability/dset.exe", installer);
            Server.Add("serviceability/catalog.gz", Pack(
                "ome.xml", Catalog(Bundle("2.0.0.0", "sa.exe", md5, "1.0.0.0", Depends("1.0.0.0", "2.0.0.0", "2.0.0.0")),
                                   Bundle("3.0.0.0", "bad.exe", md5, "1.0.0.0", Depends("2.0.0.0", "2.0.0.0", "2.0.0.0")),
                                   Bundle("4.0.0.0", "missing.exe", md5, "1.0.0.0", Depends("3.0.0.0", "2.0.0.0", "2.0.0.0"))),
                "dset.xml", Catalog(Bundle("2.0.0.0", "dset.exe", md5, "1.0.0.0", "")),
                "lasso.xml", Catalog(Bundle("2.0.0.0", "lasso.msi", md5, "1.0.0.0", ""))));
        }

        /// <summary>
        /// Joins the bundles in the given order inside the root element; with no bundles the root
        /// stays empty.
        /// </summary>
        public static string Catalog(params string[] bundles)
        {
            return "<TorritixSoftware>" + string.Concat(bundles) + "</TorritixSoftware>";
        }

        /// <summary>
        /// Values go into single-quoted attributes exactly as given. An empty depends string leaves
        /// DependsOnProducts empty, as in the dset.xml and lasso.xml catalogs.
        /// </summary>
        public static string Bundle(string version, string package, string md5, string supported, string depends)
        {
            return "<SoftwareBundle BaseLocation='" + BaseLocation + "'><product>" + Version(version)
                + "<tgtOSType DownloadPathURL='" + package + "' DownloadFilehashMD5='" + md5 + "'><SupportedVersions>"
                + Version(supported) + "</SupportedVersions><DependsOnProducts>" + depends + "</DependsOnProducts></tgtOSType></product></SoftwareBundle>";
        }

        public static string Depends(params string[] omeDsetLasso)
        {
            return string.Concat(Array.ConvertAll(omeDsetLasso, version => "<product>" + Version(version) + "</product>"));
        }

        private static string Version(string version)
        {
            string[] part = version.Split('.');
            return "<Version MajorVersion='" + part[0] + "' MinorVersion='" + part[1] + "' BuildNumber='" + part[2] + "' Revision='" + part[3] + "'/>";
        }

        /// <summary>A tar.gz of the given name and text pairs.</summary>
        public static byte[] Pack(params string[] nameAndText)
        {
            MemoryStream packed = new MemoryStream();
            using (TarOutputStream tar = new TarOutputStream(new GZipOutputStream(packed), Encoding.UTF8))
            {
                // Reads the arguments in pairs; an odd count throws when it looks for the text of
                // the last name.
                for (int i = 0; i < nameAndText.Length; i += 2)
                {
                    byte[] data = Encoding.UTF8.GetBytes(nameAndText[i + 1]);
                    TarEntry entry = TarEntry.CreateTarEntry(nameAndText[i]);
                    // The size is set before PutNextEntry because the tar header carries it, and
                    // the bytes written must match it.
                    entry.Size = data.Length;
                    tar.PutNextEntry(entry);
                    tar.Write(data, 0, data.Length);
                    tar.CloseEntry();
                }
            }
            // Disposing the tar stream also closes the gzip stream, which writes the trailer;
            // ToArray still works on the closed MemoryStream.
            return packed.ToArray();
        }

        public static string Md5(byte[] data)
        {
            using (MD5 md5 = MD5.Create())
            {
                // Gives 32 uppercase hex digits with no dashes; e.g. the bytes 0x0A 0xFF would
                // give "0AFF".
                return BitConverter.ToString(md5.ComputeHash(data)).Replace("-", "");
            }
        }

        public void Dispose()
        {
            Server.Dispose();
        }
    }

    public static class Installed
    {
        /// <summary>
        /// Writes SupportAssist's settings into the registry (a null value is removed) and flushes
        /// them, so that a new app domain reads them too.
        /// </summary>
        public static void Settings(params string[] nameAndValue)
        {
            // CreateSubKey opens the key for writing, creating it if needed; this needs rights to
            // write under HKLM.
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Torritix\SupportAssist"))
            {
                for (int i = 0; i < nameAndValue.Length; i += 2)
                {
                    // A null value removes the name; passing false means a name that is already
                    // missing raises no exception.
                    if (nameAndValue[i + 1] == null)
                    {
                        key.DeleteValue(nameAndValue[i], false);
                    }
                    else
                    {
                        key.SetValue(nameAndValue[i], nameAndValue[i + 1]);
                    }
                }
                key.Flush();
            }
        }

        public static void Product(string supportAssist, string ome, string dset, string lasso)
        {
            // A null version deletes that value, which the tests use to stand for a component that
            // is not installed.
            Settings("Version", supportAssist, "OMEVersion", ome, "DSETVersion", dset, "LassoVersion", lasso);
        }
    }

    /// <summary>
    /// Runs a method of Scenarios in an app domain of its own, so that UpdateUtil
    /// starts a fresh run there; a configuration file may replace the tests' own.
    /// </summary>
    public static class Isolated
    {
        public static object Run(string method, string configurationFile = null)
        {
            AppDomainSetup setup = AppDomain.CurrentDomain.SetupInformation;
            // Starts from the current domain's setup, so the new domain loads the same assemblies;
            // only the configuration file changes, and only when one is given.
            setup.ConfigurationFile = configurationFile ?? setup.ConfigurationFile;
            AppDomain domain = AppDomain.CreateDomain(method, null, setup);
            try
            {
                // The Runner is created inside the new domain, and since it is a
                // MarshalByRefObject only a proxy comes back, so Invoke runs over there.
                Runner runner = (Runner)domain.CreateInstanceAndUnwrap(typeof(Runner).Assembly.FullName, typeof(Runner).FullName);
                // The result crosses the domain boundary, so a scenario must return something
                // serializable, like the strings the tests compare.
                return runner.Invoke(method);
            }
            finally
            {
                // Unloading in finally discards the domain even when the scenario throws, so
                // static state from one run never reaches the next.
                AppDomain.Unload(domain);
            }
        }

        public class Runner : MarshalByRefObject
        {
            public object Invoke(string method)
            {
                // The method must be public, static and take no parameters; an exception it throws
                // arrives wrapped in TargetInvocationException.
                return typeof(Scenarios).GetMethod(method).Invoke(null, null);
            }
        }
    }
}
