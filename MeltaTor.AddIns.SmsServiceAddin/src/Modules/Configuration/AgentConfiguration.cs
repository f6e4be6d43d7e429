using MeltaTor.Shared.Classes;

namespace MeltaTor.AddIns.SmsServiceAddin.Modules.Configuration
{
    /// <summary>
    /// Agent registration page, placed under the agent node after its prerequisites.
    /// </summary>
    public class AgentConfiguration : ModuleBase<AgentConfigurationUI>
    {
        public AgentConfiguration()
            : base("SMSAGENT.CONFIGURATION", "SMSAGENT.ROOT", 2, "Agent Configuration", "send-text-message/configurator/agent-configuration.htm")
        { }
    }
}
