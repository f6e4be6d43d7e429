/*
 * Carries out the configurator's requests for the text message agent. OperationFlowSMSBase enables
 * or disables MSMQ Windows features by running DISM, then queries DISM again to record whether
 * they are installed. OperationFlow adds four jobs: refreshing every status value, registering the
 * agent's Windows service, unregistering it, and removing it on uninstallation. Each FlowImpl runs
 * its base flow first with a sub-progress object, then switches on storage.Event, so every event
 * is handled by the class that knows it. Results go into the shared Storage, whose Requires* flags
 * later drive MSMQFullyInstalled and ArePreRequisitesMet.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Messaging;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Text;
using System.Threading;
using MeltaTor.AddIns.SmsServiceAddin.Modules.Configuration;
using MeltaTor.Shared.Attributes;
using MeltaTor.Shared.Classes;
using MeltaTor.Shared.Helpers;
using MeltaTor.Shared.Interfaces;

namespace MeltaTor.AddIns.SmsServiceAddin
{
    /// <summary>
    /// Handles the four MSMQ feature events, enabling or disabling features through a blocking DISM
    /// call.
    /// </summary>
    public class OperationFlowSMSBase : OperationFlowBase<Storage>
    {
        /// <summary>
        /// Counts one flow more than the base, so the host's progress includes this level as well
        /// as the inherited ones.
        /// </summary>
        public override uint FlowsCount(string functionName, string eventName)
        {
            return 1 + base.FlowsCount(functionName, eventName);
        }

        public override void FlowImpl(Storage storage, IProgressObject progressObject)
        {
            // The base flow runs before this class's own switch, under a sub-progress object, and
            // this switch still sees the same storage.Event.
            base.FlowImpl(storage, progressObject.ProgressObjectForSubflow());

            string lowLevelParameters = null;

            switch (storage.Event)
            {
                case EventsDictionary.REQUEST_ENABLE_MSMQ_SERVICE_FEATURE:
                {
                    progressObject.UpdateProgress("Enabling MSMQ Service feature", 20);

                    // The argument starts with a space because ProcessWindowsMSMQFeature appends
                    // it directly after its own switches.
                    EnableMSMQFeature(storage, " /FeatureName:" + storage.MSMQServerFeature);

                    progressObject.UpdateProgress("Checking feature state", 60);

                    // The flag is set by querying DISM again rather than by assuming the enable
                    // call worked. A state of "Enable Pending" also counts as installed.
                    storage.RequiresMSMQServiceInstallation = !IsMSMQFeatureInstalled(storage.MSMQServerFeature);

                    progressObject.UpdateProgress("Finished installation", 90);
                }
                    break;
                case EventsDictionary.REQUEST_DISABLE_MSMQ_SERVICE_FEATURE:
                {
                    // The disable path reports no progress, and it sets the flag to true without
                    // querying DISM.
                    DisableMSMQFeature(storage, " /FeatureName:" + storage.MSMQServerFeature);

                    storage.RequiresMSMQServiceInstallation = true;
                }
                    break;
                case EventsDictionary.REQUEST_ENABLE_MSMQ_HTTP_FEATURE:
                {
                    progressObject.UpdateProgress("Enabling MSMQ HTTP feature", 20);

                    // Builds a single DISM argument string that carries every feature name, each
                    // with its own /FeatureName switch.
                    lowLevelParameters = string.Empty;

                    // On 2008 and 2008 R2 servers, /All is not passed (see
                    // ProcessWindowsMSMQFeature), so the 13 prerequisite features are named one by
                    // one. With MSMQ-HTTP added at the end, that gives 14 /FeatureName switches.
                    if (storage.IsWindows2008R2Svr || storage.IsWindows2008Svr)
                    {
                        foreach (string feature in storage.MSMQHTTPFeaturePrerequisitesFor2k8)
                        {
                            lowLevelParameters += " /FeatureName:" + feature;
                        }
                    }

                    lowLevelParameters += " /FeatureName:" + storage.MSMQHTTPFeature;
                    EnableMSMQFeature(storage, lowLevelParameters);

                    progressObject.UpdateProgress("Checking feature state", 60);

                    storage.RequiresMSMQHTTPInstallation = !IsMSMQFeatureInstalled(storage.MSMQHTTPFeature);
                    // The server flag is refreshed as well, because on 2008 servers the HTTP
                    // request also enables MSMQ-Server.
                    storage.RequiresMSMQServiceInstallation = !IsMSMQFeatureInstalled(storage.MSMQServerFeature);

                    progressObject.UpdateProgress("Finished installation", 90);
                }

                    break;
                case EventsDictionary.REQUEST_DISABLE_MSMQ_HTTP_FEATURE:
                {
                    DisableMSMQFeature(storage, " /FeatureName:" + storage.MSMQHTTPFeature);
                    storage.RequiresMSMQHTTPInstallation = true;
                }

                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Builds a DISM command line from the Windows version flags and the caller's /FeatureName
        /// text, runs it, and blocks until it exits. It throws for exit codes other than 0 and
        /// 3010, and on 3010 it shows a restart notice. The feature argument must begin with a
        /// space.
        /// </summary>
        private void ProcessWindowsMSMQFeature(Storage storage, string feature, bool bEnable)
        {
            using (Process process = new Process())
            {
                string processPath = "dism.exe";
                string processParams = "/Online /Quiet /NoRestart ";

                // A 32-bit process on 64-bit Windows is redirected from System32 to SysWOW64. The
                // sysnative alias reaches the native 64-bit DISM instead.
                if (WindowsHelper.Is64BitOperatingSystem)
                {
                    processPath = Environment.GetEnvironmentVariable("windir") + @"\sysnative\dism.exe";
                }

                if (bEnable)
                {
                    processParams += " /Enable-Feature";

                    // /All also enables any parent features the named feature needs. On 2008 and
                    // 2008 R2 it is left out.
                    if (!storage.IsWindows2008Svr & !storage.IsWindows2008R2Svr)
                    {
                        processParams += " /All";
                    }
                }
                else
                {
                    processParams += " /Disable-Feature ";
                }

                if (bEnable)
                {
                    // The parent feature is added by version. Windows 7, 8 and 10 get
                    // MSMQ-Container, other non-2008 systems get MSMQ-Services, and 2008 or 2008
                    // R2 get none. For example, enabling the server feature on Windows 10 gives
                    // "/Online /Quiet /NoRestart  /Enable-Feature /All /FeatureName:MSMQ-Container
                    // /FeatureName:MSMQ-SERVER".
                    if (storage.IsWindows7 || storage.IsWindows8 || storage.IsWindows10 || storage.IsWindows10)
                    {
                        processParams += " /FeatureName:MSMQ-Container";
                    }
                    else
                    {
                        if (!storage.IsWindows2008Svr && !storage.IsWindows2008R2Svr)
                        {
                            processParams += " /FeatureName:MSMQ-Services";
                        }
                    }
                }

                processParams += feature;

                if (bEnable == false)
                {
                    // /Remove is added only when disabling, after the feature names.
                    processParams += " /Remove";
                }

                ProcessStartInfo startInfo = new ProcessStartInfo(processPath, processParams);

                process.StartInfo = startInfo;
                process.StartInfo.CreateNoWindow = false;
                process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                process.Start();
                // Blocks the flow until DISM exits, so the progress text stays where it was for
                // the whole run.
                process.WaitForExit();

                // Any exit code but 0 and 3010 is an error.
                if (process.ExitCode != 0 && process.ExitCode != 3010)
                {
                    // The exit code is shown in hexadecimal, so an exit code of 5 appears as
                    // "Error 5".
                    throw new Exception(string.Format("Error {0:X} during installation", process.ExitCode));
                }

                // Exit code 3010 means the change succeeded but needs a restart. The message box
                // is modal, so the flow waits until the user presses OK.
                if (process.ExitCode == 3010)
                {
                    System.Windows.Forms.MessageBox.Show(string.Format("Machine restart is required in order to complete the {0} process.", bEnable ? "installation" : "uninstallation"),
                        ResourceSharedHelper.Configurator, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                }
            }
        }

        private void EnableMSMQFeature(Storage storage, string feature)
        {
            ProcessWindowsMSMQFeature(storage, feature, true);
        }

        private void DisableMSMQFeature(Storage storage, string feature)
        {
            ProcessWindowsMSMQFeature(storage, feature, false);
        }

        /// <summary>
        /// Queries DISM for one feature and returns true only when the output reports it as enabled
        /// or pending enable. The attribute links resource 8006 to its fallback text.
        /// </summary>
        [DisplayDescriptionAttr(Constants.IDS_ADDIN_SMS_CHECKINGMSMQAVAILABILITY, "<Checking MSMQ availability>")]
        protected bool IsMSMQFeatureInstalled(string feature)
        {
            using (Process process = new Process())
            {
                string processPath = "dism.exe";
                string processParams = "/Online /get-featureinfo";

                if (WindowsHelper.Is64BitOperatingSystem)
                {
                    processPath = Environment.GetEnvironmentVariable("windir") + @"\sysnative\dism.exe";
                }

                ProcessStartInfo startInfo = new ProcessStartInfo(processPath, processParams + " /FeatureName:" + feature);

                process.StartInfo = startInfo;
                // Redirecting the standard streams requires UseShellExecute to be false.
                process.StartInfo.UseShellExecute = false;
                process.StartInfo.RedirectStandardError = true;
                process.StartInfo.CreateNoWindow = true;
                process.StartInfo.RedirectStandardOutput = true;
                process.StartInfo.RedirectStandardInput = true;
                process.Start();

                // Standard output is read to the end before WaitForExit. Waiting first could
                // deadlock if DISM filled the output pipe.
                string output = process.StandardOutput.ReadToEnd();

                process.WaitForExit();

                // Only negative exit codes throw. A positive one falls through to the text check
                // and normally yields false.
                if (process.ExitCode < 0)
                {
                    throw new Exception(string.Format("Error {0:X} during Windows Message Queueing check.", process.ExitCode));
                }

                // Matches DISM's English output text. Any other state, or text in another
                // language, returns false.
                if (output.Contains("State : Enabled") || output.Contains("State : Enable Pending"))
                {
                    return true;
                }

                return false;
            }
        }
    }

    /// <summary>
    /// Adds status refresh, agent service registration and uninstall cleanup on top of the MSMQ
    /// feature handling.
    /// </summary>
    public class OperationFlow : OperationFlowSMSBase
    {
        [DllImport("msi.dll", CharSet = CharSet.Unicode)]
        public static extern uint MsiGetComponentPath(string szProduct, string szComponent, [Out] StringBuilder lpPathBuf, ref UInt32 pcchBuf);

        /// <summary>
        /// The agent's local private outbox queue. Its access rights for anonymous users are
        /// checked during a refresh.
        /// </summary>
        public const string QueuePath = @".\Private$\SMSIntegrationAgent_Outbox";

        public override void FlowImpl(Storage storage, IProgressObject progressObject)
        {
            // The base class handles the four MSMQ feature events. This switch handles the rest.
            base.FlowImpl(storage, progressObject.ProgressObjectForSubflow());

            switch (storage.Event)
            {
                case EventsDictionary.REQUEST_REFRESHING_DATA:
                    TraceHelper.Information(EventsDictionary.REQUEST_REFRESHING_DATA);
                    // Each check starts its own DISM process, so a refresh runs DISM twice.
                    storage.RequiresMSMQServiceInstallation = !IsMSMQFeatureInstalled(storage.MSMQServerFeature);
                    storage.RequiresMSMQHTTPInstallation = !IsMSMQFeatureInstalled(storage.MSMQHTTPFeature);
                    // Must come after both Requires* flags are set, because MSMQFullyInstalled is
                    // derived from them.
                    storage.IsSendMessageInstalled = storage.MSMQFullyInstalled;
                    storage.IsSMSAgentRegistered = WindowsHelper.ServiceExists(Constants.SMSServiceName);

                    // The MSMQ build number is read only when the server feature is installed.
                    // Otherwise VersionMSMQ keeps its previous value.
                    if (!storage.RequiresMSMQServiceInstallation)
                    {
                        storage.VersionMSMQ = GetMSMQVersion();
                    }

                    // The agent's file version is read only when its Windows service exists.
                    if (storage.IsSMSAgentRegistered)
                    {
                        storage.AgentVersion = GetSMSAgentVersion();
                    }

                    // The queue check runs only when MSMQ is fully installed and the queue exists.
                    // In every other case AnonymousUserAccessDisabled keeps its previous value.
                    if (storage.ArePreRequisitesMet)
                    {
                        if (MessageQueue.Exists(QueuePath))
                        {
                            try
                            {
                                MessageQueueAccessRights mqAccessMask = MSMQSecurity.GetAccessMask(QueuePath, WellKnownSidType.AnonymousSid);
                                // Access counts as disabled when the anonymous SID lacks the
                                // WriteMessage right. A missing entry for that SID also counts as
                                // disabled.
                                storage.AnonymousUserAccessDisabled = !mqAccessMask.HasFlag(MessageQueueAccessRights.WriteMessage);
                            }
                            catch (MSMQSecurity.AceNotFoundException)
                            {
                                storage.AnonymousUserAccessDisabled = true;
                            }
                        }
                    }

                    // Set to true on every refresh, without any check.
                    storage.IsSMSConfiguredCorrectly = true;
                    storage.SMSAgentPath = Constants.SMSServicePath;
                    // True only when the indicator file, iwsmsap.dll, exists under the install
                    // path and SMSAgentPath is not empty. SMSAgentPath was assigned on the line
                    // above.
                    storage.IndicatorFileExists = System.IO.File.Exists(Path.Combine(TaskCentreHelper.InstallPath, storage.IndicatorFile)) && !string.IsNullOrEmpty(storage.SMSAgentPath);

                    break;
                case EventsDictionary.REQUEST_AGENT_REGISTER:
                    {
                        try
                        {
                            // The executable path is resolved against
                            // TaskCentreHelper.InstallPath.
                            WindowsHelper.StartOrCreate(Constants.SMSServiceName, "Message Gateway Agent", "", System.IO.Path.Combine(TaskCentreHelper.InstallPath, storage.SMSAgentPath));
                        }
                        finally
                        {
                            // The flag is re-read even if registration throws, so it reflects the
                            // real service state while the exception still propagates.
                            storage.IsSMSAgentRegistered = WindowsHelper.ServiceExists(Constants.SMSServiceName);
                        }
                    }
                    break;
                case EventsDictionary.REQUEST_AGENT_UNREGISTER:
                    {
                        try
                        {
                            WindowsHelper.StopService(Constants.SMSServiceName);
                            // The service is stopped before it is destroyed.
                            WindowsHelper.DestroyService(Constants.SMSServiceName);
                            // Waits 500 ms before the existence check in the finally block runs.
                            Thread.Sleep(500);
                        }
                        finally
                        {
                            storage.IsSMSAgentRegistered = WindowsHelper.ServiceExists(Constants.SMSServiceName);
                        }
                    }
                    break;
                // On uninstallation the service is destroyed without being stopped first, and only
                // if it exists.
                case EventsDictionary.UNINSTALLATION:
                {
                    if (WindowsHelper.ServiceExists(Constants.SMSServiceName))
                    {
                        WindowsHelper.DestroyService(Constants.SMSServiceName);
                    }

                    break;
                }
                default:
                    break;
            }
        }

        private string GetMSMQVersion()
        {
            using (Microsoft.Win32.RegistryKey componentKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\MSMQ\Parameters"))
            {
                // Null if the key or the CurrentBuild value is missing.
                return componentKey?.GetValue("CurrentBuild")?.ToString();
            }
        }

        private string GetSMSAgentVersion()
        {
            // Reads the version from the executable at GetAgentPath. GetVersionInfo throws
            // FileNotFoundException if that file is missing.
            return FileVersionInfo.GetVersionInfo(GetAgentPath()).FileVersion.ToString();
        }

        /// <summary>
        /// Built from RegistryHelper.MainTCInstallLocation, which differs from the
        /// TaskCentreHelper.InstallPath used when registering the service.
        /// </summary>
        private string GetAgentPath()
        {
            return RegistryHelper.MainTCInstallLocation + "\\" + Constants.SMSServicePath;
        }
    }
}
