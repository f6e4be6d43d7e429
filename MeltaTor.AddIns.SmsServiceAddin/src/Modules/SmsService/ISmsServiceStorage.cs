/*
 * Declares SMS service state: a settable send-message flag, read-only MSMQ and agent flags, and
 * settable version strings.
 */
using System.Diagnostics.CodeAnalysis;

namespace MeltaTor.AddIns.SmsServiceAddin.Modules.SmsService
{
    public interface ISmsServiceStorage
    {
        bool IsSendMessageInstalled { get; set; }
        bool IsMSMQServiceInstalled { get; }
        bool IsMSMQHTTPInstalled { get; }
        /// <summary>
        /// Get-only here, although IPreRequisitesStorage lets callers set its same-named flag.
        /// </summary>
        bool IsSMSAgentRegistered { get; }
        string VersionMSMQ { get; set; }
        string AgentVersion { get; set; }
    }
}
