// Stand-in for MSMQ (System.Messaging), which does not run under Mono. Each queue is a folder under
// one root, the environment variable MSMQ_STUB_ROOT (else msmq-stub in the temp folder), so that
// every process on the machine sees the same queues. A message is one file, named by its LookupId.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Serialization;

namespace System.Messaging
{
    public class MessageQueue
    {
        private const string PermissionsFile = "permissions";

        public MessageQueue(string path)
        {
            Path = path;
            Formatter = new XmlMessageFormatter();
            DefaultPropertiesToSend = new DefaultPropertiesToSend();
        }

        public string Path { get; set; }
        public IMessageFormatter Formatter { get; set; }
        public DefaultPropertiesToSend DefaultPropertiesToSend { get; set; }

        public static string RootFolder
        {
            get
            {
                return Environment.GetEnvironmentVariable("MSMQ_STUB_ROOT")
                    ?? System.IO.Path.Combine(System.IO.Path.GetTempPath(), "msmq-stub");
            }
        }

        private static string FolderOf(string path)
        {
            var name = path.ToLowerInvariant().Replace('\\', '_').Replace('/', '_').Replace(':', '_').TrimStart('.', '_');
            return System.IO.Path.Combine(RootFolder, name);
        }

        private string Folder
        {
            get { return FolderOf(Path); }
        }

        public static bool Exists(string path)
        {
            return Directory.Exists(FolderOf(path));
        }

        public static MessageQueue Create(string path)
        {
            Directory.CreateDirectory(FolderOf(path));
            return new MessageQueue(path);
        }

        /// <summary>
        /// Only appends an entry to the queue's permissions file. System.Messaging's SetPermissions
        /// applies the rights to the queue's access list, but this stub never reads that list when
        /// sending or receiving.
        /// </summary>
        public void SetPermissions(string user, MessageQueueAccessRights rights)
        {
            File.AppendAllText(System.IO.Path.Combine(Folder, PermissionsFile), user + "\t" + (int)rights + Environment.NewLine);
        }

        /// <summary>
        /// The access entries SetPermissions kept for a queue; a later entry for a user wins.
        /// </summary>
        public static Dictionary<string, MessageQueueAccessRights> GetPermissions(string path)
        {
            // System.Messaging's MessageQueue has no such member. It reads back the lines
            // SetPermissions appended, and a line whose rights are not a number makes int.Parse
            // throw.
            var entries = new Dictionary<string, MessageQueueAccessRights>(StringComparer.OrdinalIgnoreCase);
            var file = System.IO.Path.Combine(FolderOf(path), PermissionsFile);
            if (File.Exists(file))
            {
                foreach (var line in File.ReadAllLines(file).Where(l => l.Contains('\t')))
                {
                    var parts = line.Split('\t');
                    entries[parts[0]] = (MessageQueueAccessRights)int.Parse(parts[1]);
                }
            }
            return entries;
        }

        public void Refresh()
        {
            CheckExists();
        }

        private void CheckExists()
        {
            // A missing queue throws InvalidOperationException in this stub, and Refresh does no
            // more than this check. System.Messaging throws MessageQueueException when the queue
            // is not found.
            if (!Directory.Exists(Folder))
            {
                throw new InvalidOperationException("The queue does not exist: " + Path);
            }
        }

        private string[] MessageFiles()
        {
            CheckExists();
            var files = Directory.GetFiles(Folder, "*.msg");
            Array.Sort(files, StringComparer.Ordinal);
            return files;
        }

        private Message Load(string file)
        {
            StoredMessage stored;
            using (var stream = File.OpenRead(file))
            {
                stored = (StoredMessage)new XmlSerializer(typeof(StoredMessage)).Deserialize(stream);
            }
            return new Message
            {
                LookupId = stored.LookupId,
                Label = stored.Label,
                Recoverable = stored.Recoverable,
                ResponseQueue = stored.ResponseQueue == null ? null : new MessageQueue(stored.ResponseQueue),
                Formatter = Formatter,
                SerializedBody = stored.Body
            };
        }

        private string FileOf(long lookupId)
        {
            return System.IO.Path.Combine(Folder, lookupId.ToString("D19") + ".msg");
        }

        /// <summary>
        /// Waits, as MSMQ does, until the queue holds a message, and returns the first.
        /// </summary>
        public Message Peek()
        {
            while (true)
            {
                foreach (var file in MessageFiles())
                {
                    try
                    {
                        return Load(file);
                    }
                    catch (FileNotFoundException)
                    {
                        // Taken by a receiver meanwhile.
                    }
                }
                Thread.Sleep(100);
            }
        }

        /// <summary>
        /// Waits until the queue holds a message, and takes the first off the queue.
        /// </summary>
        public Message Receive()
        {
            while (true)
            {
                foreach (var file in MessageFiles())
                {
                    var message = Take(file);
                    if (message != null)
                    {
                        return message;
                    }
                }
                Thread.Sleep(100);
            }
        }

        private Message Take(string file)
        {
            var taken = file + ".taken";
            try
            {
                File.Move(file, taken);
            }
            catch (IOException)
            {
                return null;
            }
            var message = Load(taken);
            File.Delete(taken);
            return message;
        }

        public Message[] GetAllMessages()
        {
            return MessageFiles().Select(Load).ToArray();
        }

        public Message PeekByLookupId(long lookupId)
        {
            CheckExists();
            return Load(FileOf(lookupId));
        }

        public Message ReceiveByLookupId(long lookupId)
        {
            CheckExists();
            var message = Take(FileOf(lookupId));
            if (message == null)
            {
                throw new InvalidOperationException("No message with LookupId " + lookupId);
            }
            return message;
        }

        public void Send(object obj)
        {
            CheckExists();
            var message = obj as Message ?? new Message
            {
                Body = obj,
                Label = DefaultPropertiesToSend.Label,
                Recoverable = DefaultPropertiesToSend.Recoverable
            };
            var stored = new StoredMessage
            {
                Label = message.Label,
                Recoverable = message.Recoverable,
                ResponseQueue = message.ResponseQueue == null ? null : message.ResponseQueue.Path,
                Body = (message.Formatter ?? Formatter).Write(message.Body)
            };
            // The lookup id is the current clock ticks, raised by one while a file with that id
            // exists, and it is then set on the sent Message. MSMQ assigns lookup ids itself when
            // it stores the message.
            var lookupId = DateTime.UtcNow.Ticks;
            while (true)
            {
                try
                {
                    stored.LookupId = lookupId;
                    var temporary = FileOf(lookupId) + ".tmp";
                    using (var stream = new FileStream(temporary, FileMode.CreateNew))
                    {
                        new XmlSerializer(typeof(StoredMessage)).Serialize(stream, stored);
                    }
                    File.Move(temporary, FileOf(lookupId));
                    message.LookupId = lookupId;
                    return;
                }
                catch (IOException) when (File.Exists(FileOf(lookupId) + ".tmp") || File.Exists(FileOf(lookupId)))
                {
                    lookupId++;
                }
            }
        }
    }

    /// <summary>
    /// The form a message has in its file.
    /// </summary>
    public class StoredMessage
    {
        public long LookupId { get; set; }
        public string Label { get; set; }
        public bool Recoverable { get; set; }
        public string ResponseQueue { get; set; }
        public string Body { get; set; }
    }
}
