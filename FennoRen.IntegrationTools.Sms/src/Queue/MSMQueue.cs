/*
 * Wraps an MSMQ main queue and an optional failed queue for sending, peeking and receiving
 * SmsRequestMessage bodies. The constructor only stores the paths, and SetupQueue must run before
 * any other call because the MessageQueue fields stay null until then. Lookups by Id scan every
 * message on the main queue, then peek or receive the match by its LookupId. Sends can attach a
 * response queue, whose path a reader later gets back with FindResponseQueuePathForMessage.
 */
using System;
using System.Messaging;
using System.Security.Principal;
using FennoRen.IntegrationTools.Sms.Types;

namespace FennoRen.IntegrationTools.Sms.Queue
{
    public class MSMQueue : IExtendedQueue, IQueue
    {
        private MessageQueue _messageQueue;
        private MessageQueue _failedMessageQueue;
        private string _queuePath;
        private string _failedQueuePath;

        public MSMQueue(string queuePath, string failedQueuePath)
        {
            _queuePath = queuePath;
            _failedQueuePath = failedQueuePath;
        }

        public string QueuePath
        {
            get { return _queuePath; }
        }

        public string FailedQueuePath
        {
            get { return _failedQueuePath; }
        }

        /// <summary>
        /// Scans a snapshot of the main queue and returns the first message whose body Id matches,
        /// so a duplicate Id resolves to the first one in the snapshot; an empty queue or no match
        /// throws.
        /// </summary>
        private Message FindMessageById(string id)
        {
            foreach (Message candidate in _messageQueue.GetAllMessages())
            {
                var body = candidate.Body as SmsRequestMessage;
                if (body.Id == id)
                {
                    return candidate;
                }
            }
            throw new Exception(string.Format("No message with Id {0} found.", id));
        }

        /// <summary>
        /// Any exception from the existence check is reported as a missing queue, so OpenQueue
        /// would then try to create it.
        /// </summary>
        private bool DoesQueueExist(string queuePath)
        {
            try
            {
                return MessageQueue.Exists(queuePath);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// A newly created queue gives the world group, translated to its local account name, write
        /// access so that other accounts can send to it. An existing queue, or one not to be
        /// created, is only bound by path, and nothing checks that it exists.
        /// </summary>
        private MessageQueue OpenQueue(string path, bool createIfMissing)
        {
            if (createIfMissing && !DoesQueueExist(path))
            {
                var created = MessageQueue.Create(path);
                var everyone = new SecurityIdentifier(WellKnownSidType.WorldSid, null).Translate(typeof(NTAccount)).Value;
                if (!string.IsNullOrEmpty(everyone))
                {
                    created.SetPermissions(everyone, MessageQueueAccessRights.WriteMessage);
                }
                return created;
            }
            return new MessageQueue(path);
        }

        /// <summary>
        /// The cast relies on the queue still having MessageQueue's default XmlMessageFormatter;
        /// setting TargetTypes lets Body deserialize to SmsRequestMessage on peek and receive.
        /// </summary>
        private void ConfigureQueue(MessageQueue queue, DefaultPropertiesToSend defaults)
        {
            queue.DefaultPropertiesToSend = defaults;
            ((XmlMessageFormatter)queue.Formatter).TargetTypes = new Type[] { typeof(SmsRequestMessage) };
        }

        /// <summary>
        /// The failed queue is opened only when a failed path was given, and it is always created
        /// if missing, whatever the argument says.
        /// </summary>
        public void SetupQueue(bool createifnotthere = true)
        {
            var defaults = new DefaultPropertiesToSend();
            defaults.Label = "Label";
            defaults.Recoverable = true;

            _messageQueue = OpenQueue(_queuePath, createifnotthere);
            ConfigureQueue(_messageQueue, defaults);

            if (!string.IsNullOrEmpty(_failedQueuePath))
            {
                _failedMessageQueue = OpenQueue(_failedQueuePath, true);
                ConfigureQueue(_failedMessageQueue, defaults);
            }
        }

        public bool IsQueueAlive()
        {
            try
            {
                _messageQueue.Refresh();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Peek without a timeout blocks until a message arrives and leaves that message on the
        /// queue.
        /// </summary>
        public SmsRequestMessage PeekMessage()
        {
            return (SmsRequestMessage)_messageQueue.Peek().Body;
        }

        public SmsRequestMessage PeekMessage(string id)
        {
            var found = FindMessageById(id);
            return (SmsRequestMessage)_messageQueue.PeekByLookupId(found.LookupId).Body;
        }

        public SmsRequestMessage ReceiveMessage()
        {
            return (SmsRequestMessage)_messageQueue.Receive().Body;
        }

        public SmsRequestMessage ReceiveMessage(string id)
        {
            var found = FindMessageById(id);
            return (SmsRequestMessage)_messageQueue.ReceiveByLookupId(found.LookupId).Body;
        }

        /// <summary>
        /// Needs a failed path at construction, since otherwise the failed queue is never opened.
        /// The body is the message's XML text sent through the ActiveX formatter, and the label is
        /// the phone number.
        /// </summary>
        public void SendMessageToFailedQueue(SmsFailedMessage rm, IQueue eventLogQueue)
        {
            var message = new Message();
            message.Recoverable = true;
            message.Formatter = new ActiveXMessageFormatter();
            message.Body = rm.ToXml();
            message.Label = rm.Number;
            if (eventLogQueue != null && !string.IsNullOrEmpty(eventLogQueue.QueuePath))
            {
                message.ResponseQueue = new MessageQueue(eventLogQueue.QueuePath);
            }
            _failedMessageQueue.Send(message);
        }

        /// <summary>
        /// A missing event log queue is created with world write access before it is set as the
        /// response queue, so the delivery side can later report events for this message there.
        /// </summary>
        public void SendMessageToQueue<T>(T rm, string eventLogQueuePath)
        {
            var message = new Message();
            message.Recoverable = true;
            message.Formatter = new XmlMessageFormatter(new Type[] { typeof(T) });
            message.Body = rm;
            if (!string.IsNullOrEmpty(eventLogQueuePath))
            {
                if (!MessageQueue.Exists(eventLogQueuePath))
                {
                    var responseQueue = new MSMQueue(eventLogQueuePath, null);
                    responseQueue.SetupQueue(true);
                }
                message.ResponseQueue = new MessageQueue(eventLogQueuePath);
            }
            _messageQueue.Send(message);
        }

        public string FindResponseQueuePathForMessage(SmsRequestMessage message)
        {
            return FindMessageById(message.Id).ResponseQueue.Path;
        }
    }
}
