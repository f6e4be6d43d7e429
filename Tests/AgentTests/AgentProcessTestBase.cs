using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using FennoRen.IntegrationTools.Sms.Enums;
using Xunit;

namespace AgentTests
{
    /// <summary>
    /// The agent as it runs: SmsIntegrationService.exe under mono-service, answering on its web
    /// endpoint and delivering through the gateway stand-in.
    /// </summary>
    public abstract class AgentProcessTestBase : AgentTestEnvironment
    {
        private const string Endpoint = "http://localhost:8735/SMSIntegrationService/";
        /// <summary>
        /// Data contract namespace that request bodies must carry for the endpoint to read them.
        /// </summary>
        protected const string RequestNamespace = "http://schemas.datacontract.org/2004/07/FennoRen.IntegrationTools.Sms.Types.RequestMessages";
        private string _agentFolder;
        private Process _agent;

        static AgentProcessTestBase()
        {
            // Mono keeps a timed-out request's connection, and by default allows two a host.
            ServicePointManager.DefaultConnectionLimit = 100;
        }

        /// <summary>
        /// RetryAfterMinutes is fixed at 0 so that retries happen at once; the two parameters go
        /// straight into the agent's local config.
        /// </summary>
        protected void StartAgent(int messageRetryLimit = 1, int criticalFailureRestartAfter = 60)
        {
            _agentFolder = Path.Combine(Folder, "agent");
            Directory.CreateDirectory(_agentFolder);
            foreach (var file in new[] { "SmsIntegrationService.exe", "SmsIntegrationService.exe.config", "Messaging.dll", "ServiceModelWeb.dll" })
            {
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file), Path.Combine(_agentFolder, file));
            }
            File.WriteAllText(Path.Combine(_agentFolder, "SmsIntegrationService.local.config"),
                "<appSettings><add key=\"SmsGatewayUrl\" value=\"http://127.0.0.1:8926/bin/\" />" +
                "<add key=\"RetryAfterMinutes\" value=\"0\" /><add key=\"MessageRetryLimit\" value=\"" + messageRetryLimit + "\" />" +
                "<add key=\"CriticalFailureRestartAfter\" value=\"" + criticalFailureRestartAfter + "\" /></appSettings>");

            // -l names the lock file that the service writes its process id to, and -d sets the
            // working directory to the agent folder.
            var startInfo = new ProcessStartInfo("mono-service", string.Format("-l:{0}/agent.lock -d:{0} {0}/SmsIntegrationService.exe", _agentFolder))
            {
                UseShellExecute = false
            };
            startInfo.EnvironmentVariables["MSMQ_STUB_ROOT"] = Environment.GetEnvironmentVariable("MSMQ_STUB_ROOT");
            // The launched process is waited for first; the service's own process id then comes
            // from the lock file once it is written.
            Process.Start(startInfo).WaitForExit();
            WaitFor(() => File.Exists(LockFile) && File.ReadAllText(LockFile).Trim().Length > 0);
            _agent = Process.GetProcessById(int.Parse(File.ReadAllText(LockFile).Trim()));
            // Any HTTP answer means the endpoint is listening, even a Bad Request for the missing
            // protocol header; null means no answer yet.
            WaitFor(() => Post("TestService", "<TestServiceMessage xmlns=\"" + RequestNamespace + "\" />", null) != null);
        }

        protected bool AgentRunning
        {
            // Checks /proc because the agent is not a child of this process; this works only where
            // /proc exists, as on Linux.
            get { return Directory.Exists("/proc/" + _agent.Id); }
        }

        private string LockFile
        {
            get { return Path.Combine(_agentFolder, "agent.lock"); }
        }

        /// <summary>
        /// For HTTP errors it returns the error response instead of throwing, and it returns null
        /// when no response came at all, as with a refused connection or the 10-second timeout.
        /// </summary>
        protected static HttpWebResponse Post(string operation, string body, string protocol)
        {
            var request = (HttpWebRequest)WebRequest.Create(Endpoint + operation);
            request.Method = "POST";
            request.ContentType = "application/xml";
            request.KeepAlive = false;
            request.Timeout = 10000;
            if (protocol != null)
            {
                request.Headers["X-SMSTCProtocol"] = protocol;
            }
            try
            {
                var bytes = Encoding.UTF8.GetBytes(body);
                request.GetRequestStream().Write(bytes, 0, bytes.Length);
                return (HttpWebResponse)request.GetResponse();
            }
            catch (WebException ex)
            {
                return (HttpWebResponse)ex.Response;
            }
        }

        protected static string Read(HttpWebResponse response)
        {
            using (var reader = new StreamReader(response.GetResponseStream()))
            {
                return reader.ReadToEnd();
            }
        }

        protected static string TestService(string username, string password)
        {
            // Elements are listed alphabetically, as the data contract expects. The credentials
            // are encrypted with a different key text than SendMessage's CredentialKey.
            return Read(Post("TestService", string.Format("<TestServiceMessage xmlns=\"{0}\"><From>Shop</From><Password>{1}</Password><Username>{2}</Username></TestServiceMessage>",
                RequestNamespace, Encrypt(password, ""), Encrypt(username, "")), "1"));
        }

        protected static string SendMessage(string number, string text, string password = "secret")
        {
            return Read(Post("SendMessage", string.Format("<SendMessageRequestMessage xmlns=\"{0}\"><EventLogQueuePath>{1}</EventLogQueuePath><From>Shop</From>" +
                "<Message>{2}</Message><Number>{3}</Number><Password>{4}</Password><TaskId>7</TaskId><TaskName>Notify</TaskName><Username>{5}</Username></SendMessageRequestMessage>",
                RequestNamespace, EventQueuePath, text, number, Encrypt(password, CredentialKey), Encrypt("alice", CredentialKey)), "1"));
        }

        protected void Stop()
        {
            // Only sends SIGTERM; callers wait for AgentRunning to turn false.
            Process.Start("kill", "-TERM " + _agent.Id).WaitForExit();
        }

        /// <summary>
        /// The finally block still removes the gateway and the folder if stopping the agent times
        /// out.
        /// </summary>
        public override void Dispose()
        {
            try
            {
                if (_agent != null && AgentRunning)
                {
                    Stop();
                    WaitFor(() => !AgentRunning);
                }
            }
            finally
            {
                base.Dispose();
            }
        }
    }
}
