// Stand-in for the configurator SDK's helpers (see Interfaces.cs). The install folder is the
// environment variable CONFIGURATOR_INSTALL_PATH (else ./install); services are records under
// SERVICES_STUB_ROOT (else services-stub in the temp folder), each run under mono-service.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Messaging;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Security.Principal;
using System.Threading;

namespace MeltaTor.Shared.Helpers
{
    public static class TraceHelper
    {
        public static void Information(string message)
        {
            Trace.TraceInformation(message);
        }
    }

    public static class ResourceSharedHelper
    {
        public const string Configurator = "Configurator";
    }

    public static class ResourceAddInHelper
    {
        /// <summary>
        /// The calling add-in's string with this id (its Properties/Resources), else the default.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetStringDefault(uint id, string defaultText)
        {
            var addIn = Assembly.GetCallingAssembly();
            var resources = addIn.GetManifestResourceNames().FirstOrDefault(n => n.EndsWith(".Properties.Resources.resources"));
            if (resources == null)
            {
                return defaultText;
            }
            var manager = new ResourceManager(resources.Substring(0, resources.Length - ".resources".Length), addIn);
            return manager.GetString(id.ToString()) ?? defaultText;
        }
    }

    public static class TaskCentreHelper
    {
        public static string InstallPath
        {
            get { return Environment.GetEnvironmentVariable("CONFIGURATOR_INSTALL_PATH") ?? Path.GetFullPath("install"); }
        }
    }

    public static class RegistryHelper
    {
        public static string MainTCInstallLocation
        {
            get { return TaskCentreHelper.InstallPath; }
        }
    }

    public static class MSMQSecurity
    {
        public class AceNotFoundException : Exception
        {
            public AceNotFoundException(string message)
                : base(message)
            { }
        }

        /// <summary>
        /// The rights the queue's access entries give the account of a well-known SID.
        /// </summary>
        public static MessageQueueAccessRights GetAccessMask(string queuePath, WellKnownSidType sid)
        {
            var account = new SecurityIdentifier(sid, null).Translate(typeof(NTAccount)).Value;
            MessageQueueAccessRights rights;
            if (!MessageQueue.GetPermissions(queuePath).TryGetValue(account, out rights))
            {
                throw new AceNotFoundException(string.Format("No access entry for {0} on {1}", account, queuePath));
            }
            return rights;
        }
    }

    /// <summary>
    /// The service manager: a service is a record of its exe; a running one is a mono-service
    /// process whose id is in the service's lock file.
    /// </summary>
    public static class WindowsHelper
    {
        public static bool Is64BitOperatingSystem
        {
            get { return Environment.Is64BitOperatingSystem; }
        }

        private static string Folder
        {
            get
            {
                var folder = Environment.GetEnvironmentVariable("SERVICES_STUB_ROOT") ?? Path.Combine(Path.GetTempPath(), "services-stub");
                Directory.CreateDirectory(folder);
                return folder;
            }
        }

        private static string RecordFile(string serviceName)
        {
            return Path.Combine(Folder, serviceName + ".service");
        }

        private static string LockFile(string serviceName)
        {
            return Path.Combine(Folder, serviceName + ".lock");
        }

        private static int RunningProcess(string serviceName)
        {
            int id;
            var lockFile = LockFile(serviceName);
            if (File.Exists(lockFile) && int.TryParse(File.ReadAllText(lockFile).Trim(), out id) && Directory.Exists("/proc/" + id))
            {
                return id;
            }
            return 0;
        }

        private static bool WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 300 && !condition(); i++)
            {
                Thread.Sleep(100);
            }
            return condition();
        }

        public static bool ServiceExists(string serviceName)
        {
            return File.Exists(RecordFile(serviceName));
        }

        public static void StartOrCreate(string serviceName, string displayName, string description, string exePath)
        {
            if (!ServiceExists(serviceName))
            {
                File.WriteAllLines(RecordFile(serviceName), new[] { exePath, displayName, description });
            }
            StartService(serviceName);
        }

        public static void StartService(string serviceName)
        {
            if (RunningProcess(serviceName) != 0)
            {
                return;
            }
            var exePath = File.ReadAllLines(RecordFile(serviceName))[0];
            if (!File.Exists(exePath))
            {
                throw new FileNotFoundException("The service's program is missing", exePath);
            }
            File.Delete(LockFile(serviceName));
            var startInfo = new ProcessStartInfo("mono", string.Format("/usr/lib/mono/4.5/mono-service.exe \"-l:{0}\" \"-d:{1}\" \"{2}\"",
                LockFile(serviceName), Path.GetDirectoryName(exePath), exePath))
            {
                UseShellExecute = false
            };
            var process = Process.Start(startInfo);
            if (!WaitFor(() => RunningProcess(serviceName) != 0 || process.HasExited))
            {
                throw new InvalidOperationException("The service did not start: " + serviceName);
            }
        }

        public static bool StopService(string serviceName)
        {
            var id = RunningProcess(serviceName);
            if (id != 0)
            {
                Process.Start("kill", "-TERM " + id).WaitForExit();
            }
            return WaitFor(() => RunningProcess(serviceName) == 0);
        }

        public static void DestroyService(string serviceName)
        {
            File.Delete(RecordFile(serviceName));
        }
    }
}
