/*
 * Stand-in for the partner app's silent installer, which can't be had here. Run as Form1 runs it
 * (/VERYSILENT /pc=CODE /tag=TAG), it records the /pc= value as PartnerCode and the /tag= value as
 * InstallTag under the current user's key that Form1 reads back, and installs nothing.
 */
using System;
using Microsoft.Win32;

namespace ESTARTsetup
{
    internal static class Program
    {
        static void Main(string[] args)
        {
            using (RegistryKey aKey = Registry.CurrentUser.CreateSubKey("Software\\GMO INSIGHT\\E START App"))
            {
                foreach (string arg in args)
                {
                    if (arg.StartsWith("/pc="))
                    {
                        aKey.SetValue("PartnerCode", arg.Substring("/pc=".Length));
                    }
                    else if (arg.StartsWith("/tag="))
                    {
                        aKey.SetValue("InstallTag", arg.Substring("/tag=".Length));
                    }
                }
            }
        }
    }
}
