/*
 * Adds the event names for the MSMQ feature and agent registration requests. A component writes
 * one of them into the storage's Event, and the operation flows switch on it.
 */
using MeltaTor.Shared.Classes;

namespace MeltaTor.AddIns.SmsServiceAddin
{
    public class EventsDictionary : EventsDictionaryBase
    {
        /// <summary>
        /// Each value is spelled the same as its constant, so the case labels in the flows match
        /// these exact strings.
        /// </summary>
        public const string REQUEST_ENABLE_MSMQ_SERVICE_FEATURE = "REQUEST_ENABLE_MSMQ_SERVICE_FEATURE";
        public const string REQUEST_ENABLE_MSMQ_HTTP_FEATURE = "REQUEST_ENABLE_MSMQ_HTTP_FEATURE";
        public const string REQUEST_DISABLE_MSMQ_SERVICE_FEATURE = "REQUEST_DISABLE_MSMQ_SERVICE_FEATURE";
        public const string REQUEST_DISABLE_MSMQ_HTTP_FEATURE = "REQUEST_DISABLE_MSMQ_HTTP_FEATURE";
        public const string REQUEST_AGENT_REGISTER = "REQUEST_AGENT_REGISTER";
        public const string REQUEST_AGENT_UNREGISTER = "REQUEST_AGENT_UNREGISTER";
    }
}
