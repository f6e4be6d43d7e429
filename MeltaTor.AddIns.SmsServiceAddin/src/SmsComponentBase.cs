/*
 * Gives SMS components the shared requests for refreshing data and for enabling or disabling the
 * MSMQ service and HTTP features. Each request writes one event name into _storage.Event and then
 * asks the host to run the flow. The flow reads that field to choose its work.
 */
using MeltaTor.Shared.Classes;
using MeltaTor.Shared.Interfaces;

namespace MeltaTor.AddIns.SmsServiceAddin
{
    public abstract class SmsComponentBase<TOperationFlow> : ComponentBase<Storage, TOperationFlow>
        where TOperationFlow : IOperationFlow, new()
    {
        public SmsComponentBase(string componentDisplayName, string id, double orderKey)
            : base(componentDisplayName, id, orderKey)
        { }

        /// <summary>
        /// OperationFlow handles this event by re-reading the feature states, versions,
        /// registration, queue access and indicator file.
        /// </summary>
        public void Update()
        {
            _storage.Event = EventsDictionary.REQUEST_REFRESHING_DATA;
            _host.RunOperationFlow();
        }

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
    }
}
