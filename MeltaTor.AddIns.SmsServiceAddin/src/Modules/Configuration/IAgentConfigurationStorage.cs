/*
 * Declares one read-write flag recording whether anonymous user access is disabled.
 */
using System.Diagnostics.CodeAnalysis;

namespace MeltaTor.AddIns.SmsServiceAddin.Modules.Configuration
{
    public interface IAgentConfigurationStorage
    {
        bool AnonymousUserAccessDisabled { get; set; }
    }
}
