using System;
using System.IO;
using System.Linq;
using System.Messaging;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Xml.Serialization;
using FennoRen.IntegrationTools.Sms.Types;
using SmsGateway;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AgentTests
{
    /// <summary>
    /// A fresh queue folder and a running gateway stand-in (127.0.0.1:8926, account alice:secret,
    /// and alice again with a password of reserved URL characters) for each test.
    /// </summary>
    public class AgentTestEnvironment : IDisposable
    {
        public const string CredentialKey = "<credential-decryption-key>";
        public const string EventQueuePath = @".\Private$\TaskEvents";
        public const string OutboxPath = @".\Private$\SMSIntegrationAgent_Outbox";
        public const string FailedPath = @".\Private$\SMSIntegrationAgent_Failed";

        /// <summary>
        /// The "N" format gives 32 hex digits without dashes, so each instance gets a distinct
        /// folder.
        /// </summary>
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "agent-tests-" + Guid.NewGuid().ToString("N"));
        public readonly string DeliveryFile;
        private GatewayServer _gateway;

        public AgentTestEnvironment()
        {
            Directory.CreateDirectory(Folder);
            Environment.SetEnvironmentVariable("MSMQ_STUB_ROOT", Path.Combine(Folder, "msmq"));
            DeliveryFile = Path.Combine(Folder, "delivered.txt");
            // One user:password per line; alice is listed twice, with two different passwords.
            File.WriteAllText(Path.Combine(Folder, "accounts.txt"), "alice:secret\nalice:p&ss+1\n");
            _gateway = new GatewayServer("http://127.0.0.1:8926/bin/", Path.Combine(Folder, "accounts.txt"), DeliveryFile);
            _gateway.Start();
        }

        public void StopGateway()
        {
            _gateway.Dispose();
        }

        /// <summary>
        /// Base64 TripleDES under the MD5 of the key text, as the caller of the agent sends it.
        /// </summary>
        public static string Encrypt(string text, string key)
        {
            using (var tripleDes = TripleDES.Create())
            {
                // The default PKCS7 padding matches BpaDataCrypt, so the five bytes of "alice" pad
                // to one 8-byte block and give 12 Base64 characters.
                tripleDes.Key = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(key));
                tripleDes.Mode = CipherMode.ECB;
                var data = Encoding.UTF8.GetBytes(text);
                return Convert.ToBase64String(tripleDes.CreateEncryptor().TransformFinalBlock(data, 0, data.Length));
            }
        }

        public static BPAEvent[] Events()
        {
            // Before the queue exists there are no events to read.
            if (!MessageQueue.Exists(EventQueuePath))
            {
                return new BPAEvent[0];
            }
            var queue = new MessageQueue(EventQueuePath) { Formatter = new XmlMessageFormatter(new[] { typeof(BPAEvent) }) };
            // GetAllMessages reads without removing, so repeated calls return the same events in
            // queue order.
            return queue.GetAllMessages().Select(m => (BPAEvent)m.Body).ToArray();
        }

        public static SmsFailedMessage[] FailedMessages()
        {
            var queue = new MessageQueue(FailedPath) { Formatter = new ActiveXMessageFormatter() };
            var serializer = new XmlSerializer(typeof(SmsFailedMessage));
            // Failed-queue bodies are XML strings of SmsFailedMessage, so the error fields come
            // back along with the request fields.
            return queue.GetAllMessages().Select(m => (SmsFailedMessage)serializer.Deserialize(new StringReader((string)m.Body))).ToArray();
        }

        public static int OutboxCount()
        {
            return new MessageQueue(OutboxPath).GetAllMessages().Length;
        }

        public static void WaitFor(Func<bool> condition, int seconds = 20)
        {
            var deadline = DateTime.Now.AddSeconds(seconds);
            // Polls every 100 ms; the first failing check after the deadline fails the test.
            while (!condition())
            {
                Assert.True(DateTime.Now < deadline, "timed out waiting");
                Thread.Sleep(100);
            }
        }

        public string Delivered()
        {
            return File.Exists(DeliveryFile) ? File.ReadAllText(DeliveryFile) : string.Empty;
        }

        public virtual void Dispose()
        {
            _gateway.Dispose();
            Directory.Delete(Folder, true);
        }
    }
}
