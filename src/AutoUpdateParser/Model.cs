using System.Xml.Serialization;

namespace Torritix.Services.PHome.AutoUpdateParser.Model
{
    /// <summary>
    /// One catalog file (ome.xml, dset.xml, lasso.xml): a bundle for each released version.
    /// </summary>
    public class TorritixSoftware
    {
        [XmlElement("SoftwareBundle")]
        public SoftwareBundle[] SoftwareBundles;
    }

    public class SoftwareBundle
    {
        /// <summary>
        /// The download folder's URL; a package's URL is BaseLocation + "/" + DownloadPathURL.
        /// </summary>
        [XmlAttribute]
        public string BaseLocation;

        public Product product;
    }

    public class Product
    {
        [XmlElement("Version")]
        public Version[] Versions;

        [XmlElement]
        public TargetOSType[] tgtOSType;
    }

    public class TargetOSType
    {
        [XmlAttribute]
        public string DownloadPathURL;

        [XmlAttribute]
        public string DownloadFilehashMD5;

        /// <summary>
        /// The installed versions that may upgrade straight to this one.
        /// </summary>
        [XmlArrayItem("Version")]
        public Version[] SupportedVersions;

        /// <summary>
        /// 0 OME, 1 DSET, 2 Lasso.
        /// </summary>
        [XmlArrayItem("product")]
        public Product[] DependsOnProducts;
    }

    public class Version
    {
        [XmlAttribute]
        public string MajorVersion;

        [XmlAttribute]
        public string MinorVersion;

        [XmlAttribute]
        public string BuildNumber;

        [XmlAttribute]
        public string Revision;

        public string[] ToArray()
        {
            return new string[] { MajorVersion, MinorVersion, BuildNumber, Revision };
        }
    }
}
