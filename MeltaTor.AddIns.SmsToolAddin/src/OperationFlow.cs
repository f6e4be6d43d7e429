/*
 * Adds the data refresh step on top of the MSMQ enable and disable handling in
 * OperationFlowSMSBase. The base flow runs first; then a refresh request queries each MSMQ feature
 * through dism and stores the results and the MSMQ build in Storage.
 */
using Microsoft.Win32;
using System.Text;
using MeltaTor.Shared.Classes;
using MeltaTor.Shared.Helpers;
using MeltaTor.Shared.Interfaces;
using MeltaTor.AddIns.SmsToolAddin;
using MeltaTor.Shared.Attributes;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace MeltaTor.AddIns.SmsToolAddin
{
    public class OperationFlow : OperationFlowSMSBase
    {
        [DllImport("msi.dll", CharSet = CharSet.Unicode)]
        public static extern uint MsiGetComponentPath(string szProduct, string szComponent, [Out] StringBuilder lpPathBuf, ref uint pcchBuf);

        public override void FlowImpl(Storage storage, IProgressObject progressObject)
        {
            base.FlowImpl(storage, progressObject.ProgressObjectForSubflow());

            switch (storage.Event)
            {
                case EventsDictionary.REQUEST_REFRESHING_DATA:
                    TraceHelper.Information("REQUEST_REFRESHING_DATA");
                    // Each check starts its own dism query process, so a refresh runs three in
                    // turn. The flags must be set before IsSendMessageInstalled is read from
                    // MSMQFullyInstalled, which is derived from them.
                    storage.RequiresMSMQServiceInstallation = !IsMSMQFeatureInstalled(storage.MSMQServerFeature);
                    storage.RequiresMSMQHTTPInstallation = !IsMSMQFeatureInstalled(storage.MSMQHTTPFeature);
                    storage.RequiresMSMQTriggersInstallation = !IsMSMQFeatureInstalled(storage.MSMQTriggersFeature);
                    storage.IsSendMessageInstalled = storage.MSMQFullyInstalled;
                    // The build is read only when the server feature is enabled; otherwise
                    // VersionMSMQ keeps its earlier value.
                    if (!storage.RequiresMSMQServiceInstallation)
                        storage.VersionMSMQ = GetMSMQVersion();
                    // Set to true on every refresh, whatever the checks found.
                    storage.IsSMSConfiguredCorrectly = true;
                    break;
                default:
                    break;
            }
        }
        private string GetMSMQVersion()
        {
            // The MSMQ build string is read from CurrentBuild under the Parameters key; null if
            // either is missing.
            using (RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\MSMQ\Parameters"))
            {
                return key?.GetValue("CurrentBuild")?.ToString();
            }
        }
    }
}
