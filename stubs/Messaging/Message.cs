// Stand-in for MSMQ's message and formatters (see MessageQueue.cs).
using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;

namespace System.Messaging
{
    public class Message
    {
        private object _body;

        public object Body
        {
            get
            {
                if (_body == null && SerializedBody != null)
                {
                    _body = Formatter.Read(SerializedBody);
                }
                return _body;
            }
            set { _body = value; }
        }

        public string Label { get; set; }
        public bool Recoverable { get; set; }
        public IMessageFormatter Formatter { get; set; }
        public MessageQueue ResponseQueue { get; set; }
        public long LookupId { get; internal set; }
        internal string SerializedBody { get; set; }
    }

    public class DefaultPropertiesToSend
    {
        public string Label { get; set; }
        public bool Recoverable { get; set; }
    }

    [Flags]
    public enum MessageQueueAccessRights
    {
        /// <summary>
        /// The library's enum has many more members; only these two are here, with the library's
        /// values.
        /// </summary>
        WriteMessage = 4,
        FullControl = 0xF003F
    }

    public interface IMessageFormatter
    {
        /// <summary>
        /// This interface works on the body as a string, whereas System.Messaging's formatters read
        /// from and write to a Message.
        /// </summary>
        string Write(object body);
        object Read(string body);
    }

    /// <summary>
    /// Writes a body as XML; reads it as the first of TargetTypes that the XML is.
    /// </summary>
    public class XmlMessageFormatter : IMessageFormatter
    {
        public XmlMessageFormatter()
        {
            TargetTypes = new Type[0];
        }

        public XmlMessageFormatter(Type[] targetTypes)
        {
            TargetTypes = targetTypes;
        }

        public Type[] TargetTypes { get; set; }

        public string Write(object body)
        {
            using (var writer = new StringWriter())
            {
                new XmlSerializer(body.GetType()).Serialize(writer, body);
                return writer.ToString();
            }
        }

        public object Read(string body)
        {
            foreach (var serializer in TargetTypes.Select(t => new XmlSerializer(t)))
            {
                using (var reader = XmlReader.Create(new StringReader(body)))
                {
                    if (serializer.CanDeserialize(reader))
                    {
                        return serializer.Deserialize(reader);
                    }
                }
            }
            throw new InvalidOperationException("The message body is none of the formatter's target types.");
        }
    }

    /// <summary>
    /// Keeps a string body as it is.
    /// </summary>
    public class ActiveXMessageFormatter : IMessageFormatter
    {
        public string Write(object body)
        {
            // Only strings are taken, so any other body throws InvalidCastException. The library's
            // formatter also takes primitive types and COM objects.
            return (string)body;
        }

        public object Read(string body)
        {
            return body;
        }
    }
}
