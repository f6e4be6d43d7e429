/*
 * Holds the state that the operation flow writes and the modules read: the agent path, versions,
 * and the two Requires* flags set from DISM queries. Most status properties are computed from
 * those flags rather than stored. The DISM feature names also vary with the Windows server
 * version.
 */
using System.Collections.Generic;
using MeltaTor.AddIns.SmsServiceAddin.Modules.Configuration;
using MeltaTor.AddIns.SmsServiceAddin.Modules.PreRequisites;
using MeltaTor.AddIns.SmsServiceAddin.Modules.SmsService;
using MeltaTor.AddIns.SmsServiceAddin.Modules.SmsServiceStructure;
using MeltaTor.Shared.Helpers;
using MeltaTor.Shared.Storages;

namespace MeltaTor.AddIns.SmsServiceAddin
{
    public class Storage : BaseInfoStorage,
        ISmsServiceStorage,
        IPreRequisitesStorage,
        IAgentConfigurationStorage,
        ISmsServiceStructureStorage
    {
        public override string IndicatorFile
        {
            get { return "iwsmsap.dll"; }
        }

        public string SMSAgentPath { get; set; }
        public string VersionMSMQ { get; set; }
        public string AgentVersion { get; set; }

        public bool IsSMSConfiguredCorrectly { get; set; }
        public bool RequiresMSMQServiceInstallation { get; set; }
        public bool RequiresMSMQHTTPInstallation { get; set; }

        /// <summary>
        /// True only when neither feature is missing. For example, server installed but HTTP
        /// missing gives false, which also makes ArePreRequisitesMet false.
        /// </summary>
        public bool MSMQFullyInstalled
        {
            get { return !RequiresMSMQServiceInstallation && !RequiresMSMQHTTPInstallation; }
        }

        public bool CanModifyAgentRegistration
        {
            // Calls ServiceExists on every read. An existing service allows the registration to
            // change even when MSMQ is incomplete.
            get { return (WindowsHelper.ServiceExists(Constants.SMSServiceName) || MSMQFullyInstalled); }
        }

        /// <summary>
        /// The setter stores into discardedValue, so the getter always returns the value derived
        /// from RequiresMSMQServiceInstallation.
        /// </summary>
        public bool IsMSMQServiceInstalled { get { return !RequiresMSMQServiceInstallation; } set { discardedValue = value;} }
        bool discardedValue;
        public bool IsMSMQHTTPInstalled { get { return !RequiresMSMQHTTPInstallation; } set { discardedValue = value; } }
        public bool IsSMSAgentRegistered { get; set; }

        public bool RequiresAgentRegistration
        {
            get { return !IsSMSAgentRegistered; }
        }

        public override bool ArePreRequisitesMet
        {
            get { return MSMQFullyInstalled; }
        }

        public string MSMQServerFeature
        {
            // The casing differs by version: "MSMQ-Server" on 2008 and 2008 R2, "MSMQ-SERVER" on
            // other versions.
            get { return (IsWindows2008Svr || IsWindows2008R2Svr) ? "MSMQ-Server" : "MSMQ-SERVER"; }
        }

        public string MSMQHTTPFeature
        {
            get { return "MSMQ-HTTP"; }
        }

        /// <summary>
        /// Returns a new list of 13 feature names on every read. The last name is MSMQ-Server, so
        /// enabling HTTP on 2008 servers also enables the server feature.
        /// </summary>
        public List<string> MSMQHTTPFeaturePrerequisitesFor2k8
        {
            get
            {
                return new List<string>()
                {
                    "IIS-StaticContent",
                    "IIS-DirectoryBrowsing",
                    "IIS-HttpErrors",
                    "IIS-HttpRedirect",
                    "IIS-HttpLogging",
                    "IIS-LoggingLibraries",
                    "IIS-RequestMonitor",
                    "IIS-HttpTracing",
                    "IIS-HttpCompressionStatic",
                    "IIS-ManagementConsole",
                    "IIS-Metabase",
                    "IIS-IIS6ManagementCompatibility",
                    "MSMQ-Server"
                };
            }
        }

        public bool IsSendMessageInstalled { get; set; }
        public bool AnonymousUserAccessDisabled { get; set; }
    }
}
