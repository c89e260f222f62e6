using System;
using System.IO;
using System.Security.Cryptography;

namespace Torritix.Services.PHome.AutoUpdateParser
{
    public static class FilesHashTool
    {
        /// <returns>true when the file's MD5 equals the hex string md5, in either case</returns>
        public static bool VerifyFilesHash(string path, string md5)
        {
            using (MD5 hash = MD5.Create())
            using (FileStream file = File.OpenRead(path))
            {
                string actual = BitConverter.ToString(hash.ComputeHash(file)).Replace("-", "");
                return string.Equals(actual, md5, StringComparison.OrdinalIgnoreCase);
            }
        }
    }
}
