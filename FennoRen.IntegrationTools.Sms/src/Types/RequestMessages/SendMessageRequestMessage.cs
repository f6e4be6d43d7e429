/*
 * Data contract of the SendMessage request body: the text, its destination and sender, the
 * encrypted gateway credentials and the details of the submitting task.
 */
using System.Runtime.Serialization;

namespace FennoRen.IntegrationTools.Sms.Types.RequestMessages
{
    /// <summary>
    /// A text to queue for delivery; Username and Password are 3DES-encrypted.
    /// </summary>
    [DataContract]
    public class SendMessageRequestMessage
    {
        /// <summary>
        /// Without Order values the DataContractSerializer expects these elements in alphabetical
        /// order, and the tests' request bodies send them that way.
        /// </summary>
        [DataMember]
        public string Username { get; set; }

        [DataMember]
        public string Password { get; set; }

        [DataMember]
        public string Number { get; set; }

        [DataMember]
        public string From { get; set; }

        [DataMember]
        public string Message { get; set; }

        [DataMember]
        public string EventLogQueuePath { get; set; }

        [DataMember]
        public string TaskId { get; set; }

        [DataMember]
        public string TaskName { get; set; }
    }
}
