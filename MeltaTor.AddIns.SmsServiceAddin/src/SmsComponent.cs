/*
 * Defines the agent's configurator component. It lists four modules, turns register and unregister
 * requests into events on the shared storage, and runs OperationFlow. For the host's service
 * ordering, it starts or stops the agent's Windows service.
 */
using System.Collections.Generic;
using MeltaTor.AddIns.SmsServiceAddin.Modules.Configuration;
using MeltaTor.AddIns.SmsServiceAddin.Modules.PreRequisites;
using MeltaTor.AddIns.SmsServiceAddin.Modules.SmsService;
using MeltaTor.AddIns.SmsServiceAddin.Modules.SmsServiceStructure;
using MeltaTor.Shared.Helpers;
using MeltaTor.Shared.Interfaces;

namespace MeltaTor.AddIns.SmsServiceAddin
{
    public class SmsComponent : SmsComponentBase<OperationFlow>
    {
        public SmsComponent()
            : base("Send Text Message", "SMSAGENT", 20)
        { }

        protected override void BuildModulesList(List<IModule> modules)
        {
            // Modules are added in this order: structure, summary, prerequisites, configuration.
            modules.Add(new SmsServiceStructure());
            modules.Add(new SmsService());
            modules.Add(new PreRequisites());
            modules.Add(new AgentConfiguration());
        }

        public void OnRequestRegisterAgent()
        {
            // The event must be set before RunOperationFlow, because the flow switches on
            // storage.Event.
            _storage.Event = EventsDictionary.REQUEST_AGENT_REGISTER;
            _host.RunOperationFlow();
        }

        public void OnRequestUnregisterAgent()
        {
            _storage.Event = EventsDictionary.REQUEST_AGENT_UNREGISTER;
            _host.RunOperationFlow();
        }

        public override List<double> ServiceOrderKeys
        {
            get
            {
                // A single order key, 9. StartService and StopService ignore the key they are
                // given.
                return new List<double>(new double[] { 9 });
            }
        }

        public override void StartService(double orderKey)
        {
            // Starts the service only if it exists.
            if (WindowsHelper.ServiceExists(Constants.SMSServiceName))
            {
                WindowsHelper.StartService(Constants.SMSServiceName);
            }
        }

        public override bool StopService(double orderKey)
        {
            // Returns the helper's result without checking that the service exists.
            return WindowsHelper.StopService(Constants.SMSServiceName);
        }
    }
}
