using System;

namespace Torritix.Services.PHome.AutoUpdateParser
{
    public static class VerifyVersion
    {
        /// <summary>
        /// Compares the parts in order as numbers, a missing part counting as 0.
        /// </summary>
        /// <returns>0 when equal, negative when the installed version is newer, positive when the available one is</returns>
        public static int isHigherVersion(string[] installed, string[] available)
        {
            for (int i = 0; i < Math.Max(installed.Length, available.Length); i++)
            {
                int result = Part(available, i).CompareTo(Part(installed, i));
                if (result != 0)
                {
                    return result;
                }
            }
            return 0;
        }

        private static long Part(string[] version, int index)
        {
            return index < version.Length ? long.Parse(version[index]) : 0;
        }
    }
}
