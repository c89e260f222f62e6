// Stand-in for the vendor's SupportAssist and DSET installers (the .exe packages of the catalog):
// logs its arguments and exits 0. Built with mcs by start.sh and by the tests' build.
using System;

class Installer
{
    static int Main(string[] args)
    {
        Console.WriteLine("installer stand-in {0}: {1}", AppDomain.CurrentDomain.FriendlyName, string.Join(" ", args));
        return 0;
    }
}
