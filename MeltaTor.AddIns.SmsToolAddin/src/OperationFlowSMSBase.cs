/*
 * Turns MSMQ enable and disable requests into dism runs against the running Windows image and
 * records the resulting feature state in Storage. FlowImpl switches on Storage.Event and builds a
 * string of /FeatureName switches. It passes that string to ProcessWindowsMSMQFeature, which adds
 * OS-specific switches, runs dism with a hidden window and waits for it. After an enable,
 * IsMSMQFeatureInstalled queries dism again to refresh the Requires flags; after a disable, the
 * flag is simply set. OperationFlow calls this FlowImpl first and reads the same flags.
 */
using Microsoft.Win32;
using System;
using System.Diagnostics;
using MeltaTor.Shared.Classes;
using MeltaTor.Shared.Helpers;
using MeltaTor.Shared.Interfaces;
using MeltaTor.AddIns.SmsToolAddin;
using System.Linq;
using MeltaTor.Shared.Attributes;
using System.Windows.Forms;

namespace MeltaTor.AddIns.SmsToolAddin
{
    public class OperationFlowSMSBase : OperationFlowBase<Storage>
    {
        /// <summary>
        /// Adds one flow for this class's own FlowImpl to what the base counts for the same
        /// function and event.
        /// </summary>
        public override uint FlowsCount(string functionName, string eventName)
        {
            return 1 + base.FlowsCount(functionName, eventName);
        }

        public override void FlowImpl(Storage storage, IProgressObject progressObject)
        {
            // The base flow runs first, on a subflow progress object, so its work finishes before
            // any MSMQ change made here.
            base.FlowImpl(storage, progressObject.ProgressObjectForSubflow());

            // Collects the /FeatureName switches for the HTTP and Triggers cases. Each switch
            // starts with a space, so they can be appended one after another.
            string sFeature = String.Empty;

            switch (storage.Event)
            {
                case EventsDictionary.REQUEST_ENABLE_MSMQ_SERVICE_FEATURE:
                    {
                        // Progress goes to 20, 60 and 90 around the dism run, the re-check and the
                        // end; the disable cases report no progress.
                        progressObject.UpdateProgress("Enabling MSMQ Service feature", 20);
                        EnableMSMQFeature(storage, string.Format(" /FeatureName:{0}", storage.MSMQServerFeature));
                        progressObject.UpdateProgress("Checking feature state", 60);
                        // The flag comes from a fresh dism query, so a run that leaves the feature
                        // neither Enabled nor Enable Pending keeps it marked as required.
                        storage.RequiresMSMQServiceInstallation = !IsMSMQFeatureInstalled(storage.MSMQServerFeature);
                        progressObject.UpdateProgress("Finished installation", 90);
                        break;
                    }
                case EventsDictionary.REQUEST_DISABLE_MSMQ_SERVICE_FEATURE:
                    {
                        DisableMSMQFeature(storage, string.Format(" /FeatureName:{0}", storage.MSMQServerFeature));
                        // No query follows a disable: the flag is set to required as soon as dism
                        // returns without throwing.
                        storage.RequiresMSMQServiceInstallation = true;
                        break;
                    }
                case EventsDictionary.REQUEST_ENABLE_MSMQ_HTTP_FEATURE:
                    {
                        progressObject.UpdateProgress("Enabling MSMQ HTTP feature", 20);
                        // On Windows Server 2008 and 2008 R2, the 13 prerequisite features from
                        // Storage, ending with the server feature, go before MSMQ-HTTP in one dism
                        // call.
                        if (storage.IsWindows2008R2Svr || storage.IsWindows2008Svr)
                            foreach (string strFeaturePrereqIter in storage.MSMQHTTPFeaturePrerequisitesFor2k8)
                                sFeature += string.Format(" /FeatureName:{0}", strFeaturePrereqIter);
                        sFeature += string.Format(" /FeatureName:{0}", storage.MSMQHTTPFeature);
                        EnableMSMQFeature(storage, sFeature);
                        progressObject.UpdateProgress("Checking feature state", 60);
                        storage.RequiresMSMQHTTPInstallation = !IsMSMQFeatureInstalled(storage.MSMQHTTPFeature);
                        // The server flag is re-checked too, because enabling HTTP can switch the
                        // server feature on with it, through the 2008 prerequisite list or through
                        // dism's /All switch on other systems.
                        storage.RequiresMSMQServiceInstallation = !IsMSMQFeatureInstalled(storage.MSMQServerFeature);
                        progressObject.UpdateProgress("Finished installation", 90);
                        break;
                    }
                case EventsDictionary.REQUEST_DISABLE_MSMQ_HTTP_FEATURE:
                    {
                        DisableMSMQFeature(storage, string.Format(" /FeatureName:{0}", storage.MSMQHTTPFeature));
                        storage.RequiresMSMQHTTPInstallation = true;
                        break;
                    }
                case EventsDictionary.REQUEST_ENABLE_MSMQ_TRIGGERS_FEATURE:
                    {
                        progressObject.UpdateProgress("Enabling MSMQ Triggers Support feature", 20);
                        // Example on 2008 R2: the single prerequisite gives "
                        // /FeatureName:MSMQ-Server /FeatureName:MSMQ-Triggers"; on other systems
                        // only " /FeatureName:MSMQ-TRIGGERS" is passed.
                        if (storage.IsWindows2008R2Svr || storage.IsWindows2008Svr)
                            foreach (string strFeaturePrereqIter in storage.MSMQTriggersFeaturePrerequisitesFor2k8)
                                sFeature += string.Format(" /FeatureName:{0}", strFeaturePrereqIter);
                        sFeature += string.Format(" /FeatureName:{0}", storage.MSMQTriggersFeature);
                        EnableMSMQFeature(storage, sFeature);
                        progressObject.UpdateProgress("Checking feature state", 60);
                        storage.RequiresMSMQTriggersInstallation = !IsMSMQFeatureInstalled(storage.MSMQTriggersFeature);
                        storage.RequiresMSMQServiceInstallation = !IsMSMQFeatureInstalled(storage.MSMQServerFeature);
                        progressObject.UpdateProgress("Finished installation", 90);
                        break;
                    }
                case EventsDictionary.REQUEST_DISABLE_MSMQ_TRIGGERS_FEATURE:
                    {
                        DisableMSMQFeature(storage, string.Format(" /FeatureName:{0}", storage.MSMQTriggersFeature));
                        storage.RequiresMSMQTriggersInstallation = true;
                        break;
                    }
                default:
                    break;
            }
        }
        /// <summary>
        /// Builds and runs one dism command for the given /FeatureName switches. Enabling adds
        /// /Enable-Feature, plus /All and a parent feature except on Server 2008 and 2008 R2. For
        /// example, enabling HTTP on Windows 10 runs "/Online /Quiet /NoRestart  /Enable-Feature
        /// /All /FeatureName:MSMQ-Container /FeatureName:MSMQ-HTTP".
        /// </summary>
        private void ProcessWindowsMSMQFeature(Storage storage, string feature, bool bEnable)
        {
            using (Process proc = new Process())
            {
                //create the process info
                string sFile = @"dism.exe";
                string sCommand = @"/Online /Quiet /NoRestart ";
                // On a 64-bit OS the path goes through %windir%\sysnative, the alias through which
                // a 32-bit process reaches the native System32 directory instead of the redirected
                // one.
                if (WindowsHelper.Is64BitOperatingSystem)
                    sFile = Environment.GetEnvironmentVariable("windir") + @"\sysnative\dism.exe";
                if (bEnable)
                {
                    sCommand += " /Enable-Feature";
                    if (!storage.IsWindows2008Svr && !storage.IsWindows2008R2Svr)
                        sCommand += " /All";
                }
                else
                {
                    sCommand += " /Disable-Feature ";
                }
                if (bEnable)
                {
                    // Windows 7, 8 and 10 get MSMQ-Container as the parent feature. Other systems,
                    // apart from Server 2008 and 2008 R2, get MSMQ-Services; those two get no
                    // parent.
                    if (storage.IsWindows7 || storage.IsWindows8 || storage.IsWindows10 || storage.IsWindows10)
                        sCommand += " /FeatureName:MSMQ-Container";
                    else if (!storage.IsWindows2008Svr && !storage.IsWindows2008R2Svr)
                        sCommand += " /FeatureName:MSMQ-Services";
                }
                sCommand += feature;
                // /Remove goes after the feature names, so disabling Triggers outside 2008 runs
                // "/Online /Quiet /NoRestart  /Disable-Feature  /FeatureName:MSMQ-TRIGGERS
                // /Remove".
                if (!bEnable)
                    sCommand += " /Remove";
                var DISMInfo = new ProcessStartInfo(sFile, sCommand);
                proc.StartInfo = DISMInfo;
                proc.StartInfo.CreateNoWindow = false;
                // An exit code of 87, for example, becomes "Error 57 during installation"; the
                // exception leaves FlowImpl before the calling case updates its flag.
                proc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                //start the process
                proc.Start();
                //Wait indefinitely for the process to exit, so as not to abort it accidentally
                proc.WaitForExit();
                // Exit codes but 0 and 3010 throw with the code in hex. 3010 means success with a
                // restart pending, so it only informs the user.
                if (proc.ExitCode != 0 && proc.ExitCode != 3010)
                    throw new Exception(string.Format("Error {0:X} during installation", proc.ExitCode));
                else if (proc.ExitCode == 3010)
                    MessageBox.Show(string.Format("Machine restart is required in order to complete the {0} process.", bEnable ? "installation" : "uninstallation"), ResourceSharedHelper.Configurator, MessageBoxButtons.OK, MessageBoxIcon.Information);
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
        /// Runs "dism /Online /get-featureinfo /FeatureName:&lt;feature&gt;" with output captured.
        /// It reports installed when the text contains "State : Enabled" or "State : Enable
        /// Pending", so a pending enable counts. Only negative exit codes throw; a positive code
        /// falls through to the text check. Contains is ordinal and case-sensitive, so any other
        /// spelling of the state line reads as not installed.
        /// </summary>
        [DisplayDescriptionAttr(Constants.IDS_ADDIN_SMS_CHECKINGMSMQAVAILABILITY, "<Checking MSMQ availability>")]
        protected bool IsMSMQFeatureInstalled(string feature)
        {
            using (Process proc = new Process())
            {
                //create the process info
                string sFile = @"dism.exe";
                string sCommand = @"/Online /get-featureinfo";
                if (WindowsHelper.Is64BitOperatingSystem)
                    sFile = Environment.GetEnvironmentVariable("windir") + @"\sysnative\dism.exe";
                var DISMInfo = new ProcessStartInfo(sFile, string.Format("{0} /FeatureName:{1}", sCommand, feature));
                proc.StartInfo = DISMInfo;
                proc.StartInfo.UseShellExecute = false;
                proc.StartInfo.RedirectStandardError = true;
                proc.StartInfo.CreateNoWindow = true;
                proc.StartInfo.RedirectStandardOutput = true;
                proc.StartInfo.RedirectStandardInput = true;
                //start the process
                proc.Start();
                // Output is read to the end before waiting, so dism cannot block on a full output
                // pipe while this thread waits for it to exit.
                string output = proc.StandardOutput.ReadToEnd();
                //Wait indefinitely for the process to exit, so as not to abort it accidentally
                proc.WaitForExit();
                if (proc.ExitCode < 0)
                    throw new Exception(string.Format("Error {0:X} during Windows Message Queueing check.", proc.ExitCode));
                if (!output.Contains(@"State : Enabled") && !output.Contains(@"State : Enable Pending"))
                    return false;

                return true;
            }
        }
    }
}
