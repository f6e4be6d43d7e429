/*
 * State behind the prerequisites screen: settable flags for whether each MSMQ feature needs
 * installing, an SMS configuration flag, and read-only installed checks.
 */
namespace MeltaTor.AddIns.SmsToolAddin.Modules.PreRequisites
{
    public interface IPreRequisitesStorage
    {
        bool RequiresMSMQServiceInstallation { set; get; }
        bool RequiresMSMQHTTPInstallation { set; get; }
        bool RequiresMSMQTriggersInstallation { set; get; }

        bool IsSMSConfiguredCorrectly { set; get; }

        bool IsMSMQServiceInstalled { get; }
        bool IsMSMQHTTPInstalled { get; }
        bool IsMSMQTriggersInstalled { get; }
    }
}
