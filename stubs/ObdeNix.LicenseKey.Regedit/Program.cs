// Stand-in for ObdeNix.LicenseKey.Regedit.exe, the separate program that records the
// licence on Windows: it only prints the arguments it was given.
using System;

namespace ObdeNix.LicenseKey.Regedit
{
    static class Program
    {
        static void Main(string[] args)
        {
            for (int i = 0; i < args.Length; i++)
                Console.WriteLine(args[i]);
        }
    }
}
