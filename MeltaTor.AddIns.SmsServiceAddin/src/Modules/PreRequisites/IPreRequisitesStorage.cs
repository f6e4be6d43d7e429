/*
 * Exposes boolean prerequisite flags for the MSMQ service, MSMQ HTTP and SMS agent registration;
 * callers can set some flags and only read others.
 */
using System.Diagnostics.CodeAnalysis;

namespace MeltaTor.AddIns.SmsServiceAddin.Modules.PreRequisites
{
    public interface IPreRequisitesStorage
    {
        bool RequiresMSMQServiceInstallation { get; set; }
        bool RequiresMSMQHTTPInstallation { get; set; }
        bool IsSMSConfiguredCorrectly { get; set; }
        /// <summary>
        /// Get-only through this interface, so callers can read it but not assign it.
        /// </summary>
        bool CanModifyAgentRegistration { get; }
        bool IsMSMQServiceInstalled { get; }
        bool IsMSMQHTTPInstalled { get; }
        bool IsSMSAgentRegistered { get; set; }
        bool RequiresAgentRegistration { get; }
    }
}
