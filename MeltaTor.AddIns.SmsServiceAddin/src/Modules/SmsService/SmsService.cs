/*
 * Declares the configurator module for the agent summary page. It passes two node identifiers, a
 * number, a title and a help page path to ModuleBase, and overrides the name shown.
 */
using System.Diagnostics.CodeAnalysis;
using System.Messaging;
using MeltaTor.Shared.Classes;

namespace MeltaTor.AddIns.SmsServiceAddin.Modules.SmsService
{
    public class SmsService : 
        ModuleBase<SmsServiceUI>
    {
        public SmsService()
            : base("SMSAGENT.ROOT", "SMSSTRUCTURE.ROOT", 3, "Send Text Message Agent", "send-text-message/configurator/agent-summary.htm")
        {}

        public override string DisplayName
        {
            get { return "Message Gateway Agent"; }
        }
    }
}
