using System;
using System.IO;
using System.Xml.Serialization;

namespace FennoRen.IntegrationTools.Sms.Types
{
    /// <summary>
    /// The task that submitted a text message.
    /// </summary>
    public class SourceTaskInfo
    {
        public string TaskId { get; set; }
        public string TaskName { get; set; }
        public string TimeOfSubmission { get; set; }
    }

    /// <summary>
    /// A text message waiting on the outbox queue; the credentials stay 3DES-encrypted.
    /// </summary>
    public class SmsRequestMessage
    {
        public SmsRequestMessage()
        {
            SourceTaskInfo = new SourceTaskInfo();
        }

        public string Id { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string Number { get; set; }
        public string From { get; set; }
        public string Message { get; set; }
        public SourceTaskInfo SourceTaskInfo { get; set; }

        /// <summary>
        /// Serializes the message as its own type, so a failed message keeps its error fields.
        /// </summary>
        public string ToXml()
        {
            using (var writer = new StringWriter())
            {
                new XmlSerializer(GetType()).Serialize(writer, this);
                return writer.ToString();
            }
        }

        public override string ToString()
        {
            return string.Format("Number: {0}{1}Message: {2}{1}Task: {3} ({4}), submitted {5}", Number, Environment.NewLine,
                Message, SourceTaskInfo.TaskName, SourceTaskInfo.TaskId, SourceTaskInfo.TimeOfSubmission);
        }
    }
}
