// Stand-in for the configurator SDK's storage base (see Interfaces.cs).
using System;

namespace MeltaTor.Shared.Storages
{
    /// <summary>
    /// State a component shares between its pages and its operation flow.
    /// </summary>
    public abstract class BaseInfoStorage
    {
        public string Event { get; set; }
        public abstract string IndicatorFile { get; }
        public bool IndicatorFileExists { get; set; }

        public virtual bool ArePreRequisitesMet
        {
            get { return true; }
        }

        private static bool IsWindowsVersion(int major, int minor)
        {
            var os = Environment.OSVersion;
            return os.Platform == PlatformID.Win32NT && os.Version.Major == major && os.Version.Minor == minor;
        }

        public bool IsWindows2008Svr
        {
            get { return IsWindowsVersion(6, 0); }
        }

        public bool IsWindows2008R2Svr
        {
            get { return false; }
        }

        public bool IsWindows7
        {
            get { return IsWindowsVersion(6, 1); }
        }

        public bool IsWindows8
        {
            get { return IsWindowsVersion(6, 2) || IsWindowsVersion(6, 3); }
        }

        public bool IsWindows10
        {
            get { return IsWindowsVersion(10, 0); }
        }
    }
}
