/*
 * Starts the agent for each test, submits texts through SendMessage, and watches the delivery
 * file, the outbox, the Failed queue and the event queue. The tests cover delivery, a rejected
 * destination, retries of a halting error until the worker stops, an unreachable gateway, and
 * restarts of the worker loop after its queue is broken.
 */
using System.IO;
using System.Linq;
using FennoRen.IntegrationTools.Sms.Enums;
using Xunit;

namespace AgentTests
{
    /// <summary>
    /// The agent's queue worker: delivery, rejected texts, halting errors and restarts.
    /// </summary>
    public class WorkerTests : AgentProcessTestBase
    {
        [Fact]
        public void SentTextIsDeliveredWithEscapedValues()
        {
            StartAgent();
            var response = SendMessage("+44 7700 900123", "Hello (world)! 50% off*");
            Assert.Contains(">S_OK<", response);
            WaitFor(() => Delivered().Length > 0);
            // The delivered line holds number, sender and text separated by tabs; the number
            // arrives without spaces and the text with its reserved characters intact.
            Assert.Equal("+447700900123\tShop\tHello (world)! 50% off*", Delivered().Trim());
            WaitFor(() => OutboxCount() == 0);

            // Delivery here needs the '&' and '+' in the password to reach the gateway unchanged.
            SendMessage("447700900123", "with a password of reserved characters", "p&ss+1");
            WaitFor(() => Delivered().Contains("with a password of reserved characters"));
        }

        [Fact]
        public void RejectedTextMovesToFailedQueueAndWorkerGoesOn()
        {
            StartAgent();
            // "12ab" draws INVALID_DESTINATION, and the next text must still be delivered.
            SendMessage("12ab", "to a bad number");
            SendMessage("447700900123", "next one");
            WaitFor(() => Delivered().Contains("next one"));
            var failed = FailedMessages().Single();
            Assert.Equal("12ab", failed.Number);
            Assert.Equal(((int)ApiStatusCodesEnum.INVALID_DESTINATION).ToString(), failed.ErrorCode);
            Assert.Equal("Invalid destination address", failed.Error);
            var events = Events();
            // An Error event with the gateway's text comes first, then the event for the move to
            // the Failed queue.
            Assert.Equal(((int)TCEventLogTypeEnum.Error).ToString(), events[0].EventType);
            Assert.StartsWith("Error 4: Invalid destination address", events[0].Description);
            Assert.StartsWith("Moving message to Failed messages queue.", events[1].Description);
        }

        [Fact]
        public void HaltingErrorIsRetriedUpToTheLimitThenTheWorkerStops()
        {
            // A limit of 2 gives three attempts. Each logs an Error, the first two also log an
            // Information event saying the queue restarts after 0 minutes, and the last logs a
            // Warning that processing stopped.
            StartAgent(messageRetryLimit: 2);
            SendMessage("447700900123", "text", "wrong");
            WaitFor(() => Events().Any(e => e.EventType == "2"));
            var events = Events().Select(e => e.EventType + ":" + e.Description.Split('\n')[0].Trim()).ToArray();
            Assert.Equal(new[]
            {
                "1:Error 1: Invalid username or password",
                "4:Message queue is pending and will restart within the next 0 minute. Reason: Invalid username or password",
                "1:Error 1: Invalid username or password",
                "4:Message queue is pending and will restart within the next 0 minute. Reason: Invalid username or password",
                "1:Error 1: Invalid username or password",
                "2:The Message Gateway Agent service has stopped processing. A restart of the service is required to continue processing."
            }, events);
            // After the worker stops, the halted text stays in the outbox and the new one is not
            // taken, so both remain and nothing is delivered.
            SendMessage("447700900123", "not sent");
            System.Threading.Thread.Sleep(1000);
            Assert.Equal(2, OutboxCount());
            Assert.Equal(string.Empty, Delivered());
        }

        [Fact]
        public void UnreachableGatewayHaltsTheWorker()
        {
            // A limit of 0 gives one attempt. With the gateway stopped, the error is
            // SERVICE_QUEUE_FAILURE (10), the stop Warning follows, and the text stays queued.
            StartAgent(messageRetryLimit: 0);
            StopGateway();
            SendMessage("447700900123", "text");
            WaitFor(() => Events().Length == 2);
            Assert.StartsWith("Error 10: An error occured during processing of Send SMS step.", Events()[0].Description);
            Assert.Equal("2", Events()[1].EventType);
            Assert.Equal(1, OutboxCount());
        }

        [Fact]
        public void FailedLoopIsRestartedWithTheQueueSetUpAgain()
        {
            StartAgent(criticalFailureRestartAfter: 0);
            var outbox = Path.Combine(Folder, "msmq", "private$_smsintegrationagent_outbox");
            Directory.Delete(outbox, true);
            // With CriticalFailureRestartAfter at 0 the loop restarts at once, and its setup
            // recreates the outbox folder.
            WaitFor(() => Directory.Exists(outbox));
            SendMessage("447700900123", "after restart");
            WaitFor(() => Delivered().Contains("after restart"));
        }

        [Fact]
        public void HundredFailedRestartsStopTheService()
        {
            StartAgent(criticalFailureRestartAfter: 0);
            var root = Path.Combine(Folder, "msmq");
            Directory.Delete(root, true);
            // A file in place of the queue root makes every restart fail; when the endpoint goes
            // silent, the service has stopped, which may take up to 60 seconds.
            File.WriteAllText(root, "no queues here");
            WaitFor(() => Post("TestService", "<TestServiceMessage xmlns=\"" + RequestNamespace + "\" />", "1") == null, 60);
        }
    }
}
