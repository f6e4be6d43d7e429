/*
 * Gives SMS components one public method per request. Each method writes an event name into the
 * shared _storage and asks _host to run the operation flow, whose FlowImpl switches on that event.
 * The event must be set before RunOperationFlow, because the flow reads Storage.Event to choose
 * its case.
 */
using MeltaTor.Shared.Classes;
using MeltaTor.Shared.Interfaces;

namespace MeltaTor.AddIns.SmsToolAddin
{
    public abstract class SmsComponentBase<TOperationFlow> : ComponentBase<Storage, TOperationFlow>
        where TOperationFlow : IOperationFlow, new()
    {

        public SmsComponentBase(string componentDisplayName, string id, double orderKey)
            : base(componentDisplayName, id, orderKey)
        {
        }

        /// <summary>
        /// Asks for a refresh; OperationFlow answers it by re-querying all three MSMQ features.
        /// </summary>
        public void Update()
        {
            _storage.Event = EventsDictionary.REQUEST_REFRESHING_DATA;
            _host.RunOperationFlow();
        }

        /// <summary>
        /// Enable requests map to the base flow's cases, which report progress and re-check the
        /// feature through dism.
        /// </summary>
        public void OnRequestEnableMSMQServiceFeature()
        {
            _storage.Event = EventsDictionary.REQUEST_ENABLE_MSMQ_SERVICE_FEATURE;
            _host.RunOperationFlow();
        }
        public void OnRequestEnableMSMQHTTPFeature()
        {
            _storage.Event = EventsDictionary.REQUEST_ENABLE_MSMQ_HTTP_FEATURE;
            _host.RunOperationFlow();
        }
        public void OnRequestEnableMSMQTriggersFeature()
        {
            _storage.Event = EventsDictionary.REQUEST_ENABLE_MSMQ_TRIGGERS_FEATURE;
            _host.RunOperationFlow();
        }
        public void OnRequestDisableMSMQServiceFeature()
        {
            _storage.Event = EventsDictionary.REQUEST_DISABLE_MSMQ_SERVICE_FEATURE;
            _host.RunOperationFlow();
        }
        public void OnRequestDisableMSMQHTTPFeature()
        {
            _storage.Event = EventsDictionary.REQUEST_DISABLE_MSMQ_HTTP_FEATURE;
            _host.RunOperationFlow();
        }
        public void OnRequestDisableMSMQTriggersFeature()
        {
            _storage.Event = EventsDictionary.REQUEST_DISABLE_MSMQ_TRIGGERS_FEATURE;
            _host.RunOperationFlow();
        }
    }
}
