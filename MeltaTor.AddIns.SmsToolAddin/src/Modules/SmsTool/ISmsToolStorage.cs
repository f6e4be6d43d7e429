/*
 * SMS tool storage: a settable send-message flag and MSMQ version, plus read-only MSMQ feature
 * installed checks.
 */
namespace MeltaTor.AddIns.SmsToolAddin.Modules.SmsTool
{
    public interface ISmsToolStorage
    {
     
        bool IsSendMessageInstalled { get; set; }

        bool IsMSMQServiceInstalled { get; }
        bool IsMSMQHTTPInstalled { get; }
        bool IsMSMQTriggersInstalled { get; }

        string VersionMSMQ { get; set; }
    }
}
