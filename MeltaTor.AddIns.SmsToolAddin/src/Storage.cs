/*
 * Holds the MSMQ state shared by the component, the operation flows and the module UIs. The flows
 * set the three Requires flags. MSMQFullyInstalled, the IsMSMQ...Installed getters and
 * ArePreRequisitesMet are all derived from those flags. The feature-name getters pick dism names
 * by the Windows Server 2008 checks.
 */
using System.Collections.Generic;
using MeltaTor.Shared.Storages;
using MeltaTor.Shared.Attributes;
using MeltaTor.AddIns.SmsToolAddin.Modules.SmsTool;
using MeltaTor.AddIns.SmsToolAddin.Modules.PreRequisites;
using MeltaTor.AddIns.SmsToolAddin.Modules.SmsToolStructure;

namespace MeltaTor.AddIns.SmsToolAddin
{
    public class Storage : BaseInfoStorage, ISmsToolStorage, IPreRequisitesStorage, ISmsToolStructureStorage
    {
        public string VersionMSMQ { get; set; }

        public bool IsSMSConfiguredCorrectly { get; set; }

        bool discardedValue;

        public bool RequiresMSMQServiceInstallation { get; set; }

        public bool RequiresMSMQHTTPInstallation { get; set; }

        public bool RequiresMSMQTriggersInstallation { get; set; }

        /// <summary>
        /// True only when none of the three features needs installing; with Service and Triggers
        /// enabled but HTTP missing, it gives false.
        /// </summary>
        public bool MSMQFullyInstalled
        {
            get
            {
                return !RequiresMSMQServiceInstallation && !RequiresMSMQHTTPInstallation && !RequiresMSMQTriggersInstallation;
            }
        }

        //IPreRequisitesStorage
        public bool IsMSMQServiceInstalled { get { return !RequiresMSMQServiceInstallation; } set { discardedValue = value; } }
        /// <summary>
        /// Like IsMSMQServiceInstalled, the getter is the negated Requires flag. A value set here
        /// goes to discardedValue and does not change what the getter returns.
        /// </summary>
        public bool IsMSMQHTTPInstalled { get { return !RequiresMSMQHTTPInstallation; } set { discardedValue = value; } }
        public bool IsMSMQTriggersInstalled { get { return !RequiresMSMQTriggersInstallation; } set { discardedValue = value; } }

        public override bool ArePreRequisitesMet
        {
            get
            {
                return MSMQFullyInstalled;
            }
        }

        /// <summary>
        /// Server 2008 and 2008 R2 get mixed-case names and other systems get upper-case ones; the
        /// same split applies to the Triggers name.
        /// </summary>
        public string MSMQServerFeature { get { if (IsWindows2008Svr || IsWindows2008R2Svr) return "MSMQ-Server"; return "MSMQ-SERVER"; } }
        public string MSMQHTTPFeature { get { return "MSMQ-HTTP"; } }

        /// <summary>
        /// Each get builds a new list of 13 names ending with the server feature, so enabling HTTP
        /// on 2008 also enables the server.
        /// </summary>
        public List<string> MSMQHTTPFeaturePrerequisitesFor2k8
        {
            get { return new List<string>() { "IIS-StaticContent", "IIS-DirectoryBrowsing", "IIS-HttpErrors", "IIS-HttpRedirect", "IIS-HttpLogging", "IIS-LoggingLibraries", "IIS-RequestMonitor", "IIS-HttpTracing", "IIS-HttpCompressionStatic", "IIS-ManagementConsole", "IIS-Metabase", "IIS-IIS6ManagementCompatibility", "MSMQ-Server" }; }
        }
        public string MSMQTriggersFeature { get { if (IsWindows2008Svr || IsWindows2008R2Svr) return "MSMQ-Triggers"; return "MSMQ-TRIGGERS"; } }
        public List<string> MSMQTriggersFeaturePrerequisitesFor2k8
        {
            get { return new List<string>() { "MSMQ-Server" }; }
        }

        /// <summary>
        /// A refresh sets this to the value of MSMQFullyInstalled at that moment; later changes to
        /// the flags don't update it.
        /// </summary>
        public bool IsSendMessageInstalled { get; set; }

        public override string IndicatorFile
        {
            get
            {
                return @"iwsmsaptp.dll";
            }
        }
    }
}
