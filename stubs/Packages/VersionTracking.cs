// Stand-in for Plugin.VersionTracking (CrossVersionTracking): the version and build of the running app
// and the builds launched before it. On a phone they come from the installed package; here the package
// is the assembly of the activity given to CrossCurrentActivity (else the program's own assembly): its
// informational version is the version name, the last part of its assembly version the build number.
// The builds launched so far are kept in a file of the app's data folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;
using Plugin.CurrentActivity;
using Plugin.VersionTracking.Abstractions;

namespace Plugin.VersionTracking.Abstractions
{
    public interface IVersionTracking
    {
        void Track();
        string CurrentVersion { get; }
        string CurrentBuild { get; }
        string PreviousBuild { get; }
        bool IsFirstLaunchForBuild { get; }
    }
}

namespace Plugin.VersionTracking
{
    public static class CrossVersionTracking
    {
        public static IVersionTracking Current { get; } = new VersionTrackingImplementation();
    }

    class VersionTrackingImplementation : IVersionTracking
    {
        readonly object gate = new object();
        List<string> builds;
        bool isFirstLaunchForBuild;

        Assembly Package => CrossCurrentActivity.Current.Activity?.GetType().Assembly ?? Assembly.GetEntryAssembly();

        public string CurrentVersion
        {
            get
            {
                var version = Package.GetCustomAttribute<AssemblyInformationalVersionAttribute>()?.InformationalVersion
                    ?? Package.GetName().Version.ToString(3);
                // The SDK appends "+<source revision>"; the version name is what comes before it.
                return version.Split('+')[0];
            }
        }

        public string CurrentBuild => Package.GetName().Version.Revision.ToString();

        /// <summary>
        /// The build launched before the current one, or null when no other build has run.
        /// </summary>
        public string PreviousBuild
        {
            get
            {
                Track();
                return builds.Count >= 2 ? builds[builds.Count - 2] : null;
            }
        }

        public bool IsFirstLaunchForBuild
        {
            get
            {
                Track();
                return isFirstLaunchForBuild;
            }
        }

        /// <summary>
        /// Records this launch once per process: a build not seen before is added to the list kept
        /// in the data folder, so later calls in this launch still see it as the first one.
        /// </summary>
        public void Track()
        {
            lock (gate)
            {
                if (builds != null)
                    return;
                var file = Packages.AppDataFolder.File("versiontracking.json");
                builds = File.Exists(file) ? JsonSerializer.Deserialize<List<string>>(File.ReadAllText(file)) : new List<string>();
                isFirstLaunchForBuild = !builds.Contains(CurrentBuild);
                if (isFirstLaunchForBuild)
                {
                    builds.Add(CurrentBuild);
                    File.WriteAllText(file, JsonSerializer.Serialize(builds));
                }
            }
        }
    }
}
