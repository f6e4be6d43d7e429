using MeltaTor.Shared.Classes;

namespace MeltaTor.AddIns.SmsServiceAddin.Modules.Configuration
{
    /// <summary>
    /// Base for the agent configuration page, which asks the component to register the agent.
    /// </summary>
    public class AgentConfigurationUIBase : ModuleUIBase<SmsComponent, IAgentConfigurationStorage>
    {
    }
}
