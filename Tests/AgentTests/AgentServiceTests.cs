/*
 * Runs the agent process for each test and checks its start and stop, its queue permissions, and
 * its web answers to TestService and SendMessage.
 */
using System.IO;
using System.Messaging;
using System.Net;
using Xunit;

namespace AgentTests
{
    /// <summary>
    /// Starting and stopping the agent, and its web endpoint's answers.
    /// </summary>
    public class AgentServiceTests : AgentProcessTestBase
    {
        [Fact]
        public void RunsUnderMonoServiceAndStopsOnSigterm()
        {
            StartAgent();
            Assert.Equal(HttpStatusCode.OK, Post("TestService", "<TestServiceMessage xmlns=\"" + RequestNamespace + "\" />", "1").StatusCode);
            // The agent sets up the outbox and Failed queues so that Everyone may write messages
            // to them.
            Assert.Equal(MessageQueueAccessRights.WriteMessage, MessageQueue.GetPermissions(OutboxPath)["Everyone"]);
            Assert.Equal(MessageQueueAccessRights.WriteMessage, MessageQueue.GetPermissions(FailedPath)["Everyone"]);
            Stop();
            WaitFor(() => !AgentRunning);
            // Null from Post means the endpoint no longer answers at all after SIGTERM.
            Assert.Null(Post("TestService", "<TestServiceMessage xmlns=\"" + RequestNamespace + "\" />", "1"));
        }

        [Fact]
        public void TestServiceChecksTheCredentialsWithTheGateway()
        {
            StartAgent();
            Assert.Contains(">S_OK<", TestService("alice", "secret"));
            Assert.Contains(">S_OK<", TestService("alice", "p&ss+1"));
            // The gateway's 401 message is passed back inside ERROR_REASON in the answer.
            Assert.Contains("[ERROR_REASON]The remote server returned an error: (401) Unauthorized.[/ERROR_REASON]", TestService("alice", "wrong"));
        }

        [Fact]
        public void RequestWithoutProtocolHeaderGetsBadRequestWithIntegrationError()
        {
            StartAgent();
            var response = Post("SendMessage", "<SendMessageRequestMessage xmlns=\"" + RequestNamespace + "\" />", null);
            Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
            // Even the error answer names the agent's protocol version in its header.
            Assert.Equal("1", response.Headers["X-SMSTCProtocol"]);
            var body = Read(response);
            Assert.Contains("<IntegrationError", body);
            Assert.Contains("<ErrorDescription>Received protocol version '', expected '1'.</ErrorDescription>", body);
            // A request refused for its protocol version leaves nothing in the outbox.
            Assert.Equal(0, OutboxCount());
        }

        [Fact]
        public void SendMessageAnswersFailWhenTheTextCannotBeQueued()
        {
            StartAgent();
            var outbox = Path.Combine(Folder, "msmq", "private$_smsintegrationagent_outbox");
            // The stub keeps each queue as a folder under the msmq root, so a file in its place
            // makes queuing fail.
            Directory.Delete(outbox, true);
            File.WriteAllText(outbox, "not a queue");
            Assert.Contains(">E_FAIL<", SendMessage("447700900123", "lost"));
        }
    }
}
