/*
 * Registers the Send Text Message component with its three modules and adds request methods for
 * agent registration. The MSMQ requests and the refresh come from SmsComponentBase.
 */
using System.Collections.Generic;
using MeltaTor.Shared.Classes;
using MeltaTor.Shared.Interfaces;
using MeltaTor.AddIns.SmsToolAddin.Modules.PreRequisites;
using MeltaTor.AddIns.SmsToolAddin.Modules.SmsTool;
using MeltaTor.AddIns.SmsToolAddin.Modules.SmsToolStructure;

namespace MeltaTor.AddIns.SmsToolAddin
{
    public class SmsComponent : SmsComponentBase<OperationFlow>
    {
        public SmsComponent()
            : base("Send Text Message", "SMSTOOL", 25)
        {
        }

        public override bool IsInstalled
        {
            get
            {
                // Reported as installed on every call, without any check.
                return true;
            }
        }

        protected override void BuildModulesList(List<IModule> modules)
        {
            // Modules are added in this order: structure node, tool node, prerequisites.
            modules.Add(new SmsToolStructure());
            modules.Add(new SmsTool());
            modules.Add(new PreRequisites());
        }
        public void OnRequestRegisterAgent()
        {
            // Same pattern as the base requests: the event is set on the shared storage before the
            // host runs the operation flow.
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
                return new List<double>() { (double)OrderKeys.SendText };
            }
        }
    }
}
