using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Serialization;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Tar;
using Torritix.Services.PHome.AutoUpdateParser;
using Torritix.Services.PHome.AutoUpdateParser.Model;

namespace Torritix.Services.PHome.AutoUpdate
{
    /// <summary>
    /// Downloads and reads the vendor's catalog: a gzip-compressed tar of ome.xml, dset.xml and
    /// lasso.xml, each one TorritixSoftware.
    /// </summary>
    public static class AutoUpdate
    {
        /// <summary>
        /// Downloads url/fileName into directory and unpacks it there.
        /// </summary>
        /// <returns>0 on success, 1 when the download fails, 2 when unpacking fails</returns>
        public static int DownloadExtractPackage(string url, string fileName, string directory)
        {
            string package = Path.Combine(directory, fileName);
            if (new DownloadManager.DownloadManager().DownLoad(url + "/" + fileName, package) != WebExceptionStatus.Success)
            {
                return 1;
            }
            try
            {
                using (Stream gzip = new GZipInputStream(File.OpenRead(package)))
                using (TarArchive tar = TarArchive.CreateInputTarArchive(gzip, Encoding.UTF8))
                {
                    tar.ExtractContents(directory);
                }
                return 0;
            }
            catch (Exception)
            {
                return 2;
            }
        }

        /// <summary>
        /// The newest SupportAssist version whose OME dependency lists the installed OME version.
        /// </summary>
        public static string[] GetDSAforOMEVersion(string directory, string catalogFile, string[] omeVersion)
        {
            string[] found = null;
            foreach (SoftwareBundle bundle in Read(directory, catalogFile).SoftwareBundles)
            {
                string[] version = bundle.product.Versions[0].ToArray();
                if (bundle.product.tgtOSType[0].DependsOnProducts[0].Versions.Any(ome => VerifyVersion.isHigherVersion(omeVersion, ome.ToArray()) == 0)
                    && (found == null || VerifyVersion.isHigherVersion(found, version) > 0))
                {
                    found = version;
                }
            }
            if (found == null)
            {
                throw new InvalidDataException("No SupportAssist in " + catalogFile + " for OME " + string.Join(".", omeVersion));
            }
            return found;
        }

        /// <summary>
        /// The catalog file with only the bundle of the given product version.
        /// </summary>
        public static TorritixSoftware GetSoftwareBundle(string directory, string catalogFile, string[] version)
        {
            TorritixSoftware software = Read(directory, catalogFile);
            software.SoftwareBundles = software.SoftwareBundles
                .Where(bundle => VerifyVersion.isHigherVersion(version, bundle.product.Versions[0].ToArray()) == 0).ToArray();
            if (software.SoftwareBundles.Length == 0)
            {
                throw new InvalidDataException("No version " + string.Join(".", version) + " in " + catalogFile);
            }
            return software;
        }

        private static TorritixSoftware Read(string directory, string catalogFile)
        {
            using (FileStream file = File.OpenRead(Path.Combine(directory, catalogFile)))
            {
                return (TorritixSoftware)new XmlSerializer(typeof(TorritixSoftware)).Deserialize(file);
            }
        }
    }
}
