// Not a package: the app's data folder, where the stand-ins below keep what a phone keeps in the
// app's private storage. It comes from the NORVETOR_HOME setting, by default ~/.norvetor.
using System;
using System.IO;

namespace Packages
{
    internal static class AppDataFolder
    {
        public static string File(string name)
        {
            var folder = Environment.GetEnvironmentVariable("NORVETOR_HOME");
            if (string.IsNullOrEmpty(folder))
                folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".norvetor");
            Directory.CreateDirectory(folder);
            return Path.Combine(folder, name);
        }
    }
}
