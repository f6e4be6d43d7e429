/*
 * Names the events that drive the SMS add-in's operation flow: a component sets one on
 * Storage.Event and runs the flow, and the flow's switch picks its case by this string.
 */
using MeltaTor.Shared.Classes;

namespace MeltaTor.AddIns.SmsToolAddin
{
    public class EventsDictionary : EventsDictionaryBase
    {
        /// <summary>
        /// Each value equals its constant's name, which keeps the values distinct; two constants
        /// with the same value could not both be switch case labels.
        /// </summary>
        public const string REQUEST_ENABLE_MSMQ_SERVICE_FEATURE = "REQUEST_ENABLE_MSMQ_SERVICE_FEATURE";
        public const string REQUEST_ENABLE_MSMQ_HTTP_FEATURE = "REQUEST_ENABLE_MSMQ_HTTP_FEATURE";
        public const string REQUEST_ENABLE_MSMQ_TRIGGERS_FEATURE = "REQUEST_ENABLE_MSMQ_TRIGGERS_FEATURE";
        public const string REQUEST_DISABLE_MSMQ_SERVICE_FEATURE = "REQUEST_DISABLE_MSMQ_SERVICE_FEATURE";
        public const string REQUEST_DISABLE_MSMQ_HTTP_FEATURE = "REQUEST_DISABLE_MSMQ_HTTP_FEATURE";
        public const string REQUEST_DISABLE_MSMQ_TRIGGERS_FEATURE = "REQUEST_DISABLE_MSMQ_TRIGGERS_FEATURE";
        public const string REQUEST_AGENT_REGISTER = "REQUEST_AGENT_REGISTER";
        public const string REQUEST_AGENT_UNREGISTER = "REQUEST_AGENT_UNREGISTER";
    }
}
