/*
 * Runs the agent's delivery loop on a BackgroundWorker. The loop peeks the next SmsRequestMessage
 * from the outbox, sends it over HTTP to the gateway named by the SmsGatewayUrl setting, and
 * removes it from the queue only after a successful send. Send failures are sorted by
 * TryToGetErrorFromException and HandleRetryOptions into retry after a wait, move to the failed
 * queue, or stop, and they are reported to the event log queue named as the message's response
 * queue. When the worker ends, RunWorkerCompleted calls HandleProcessingFailure, which restarts
 * the loop or, after 100 failed attempts, calls StopServiceHandler.
 */
using System;
using System.Configuration;
using System.ComponentModel;
using System.Diagnostics;
using System.Messaging;
using System.Xml;
using System.Net;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FennoRen.IntegrationTools.Sms.Core;
using FennoRen.IntegrationTools.Sms.Types;
using FennoRen.IntegrationTools.Sms.Queue;
using FennoRen.IntegrationTools.Sms.Helpers;
using FennoRen.IntegrationTools.Sms.Exceptions;
using FennoRen.IntegrationTools.Sms.Enums;

namespace FennoRen.IntegrationTools.Sms.Queue
{
    public class SMSHandler
    {
        /// <summary>
        /// Key passed to DecryptString3DES for the Username and Password of each queued message.
        /// </summary>
        private const string CredentialKey = "<credential-decryption-key>";
        
        private EventLog _eventLog = new EventLog("Application");
        private BackgroundWorker _mainQueueWorker;
        private IExtendedQueue _queue;
        private IQueue _eventLogQueue;
        /// <summary>
        /// Counts failed restart attempts in a row. HandleProcessingFailure increments it, and
        /// every pass of the delivery loop sets it back to 0.
        /// </summary>
        private int _criticalFailureCount;

        /// <summary>
        /// HandleProcessingFailure invokes this directly after the hundredth failed restart, so it
        /// must be assigned before Start.
        /// </summary>
        public StopServiceDelegate StopServiceHandler;

        /// <summary>
        /// The Sleep calls make criticalFailureRestartAfter a count of seconds and
        /// retryAfterMinutes a count of minutes. TLS 1.2 is set process-wide for the gateway calls.
        /// </summary>
        public SMSHandler(int retryAfterMinutes, int messageRetryLimit, int criticalFailureRestartAfter)
        {

            _mainQueueWorker = new BackgroundWorker();
            _mainQueueWorker.WorkerSupportsCancellation = true;
            _mainQueueWorker.WorkerReportsProgress = true;
            _mainQueueWorker.DoWork += new DoWorkEventHandler(_mainQueueWorker_DoWork);
            _mainQueueWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_mainQueueWorker_RunWorkerCompleted);
            _queue = new MSMQueue(@".\Private$\SMSIntegrationAgent_Outbox", @".\Private$\SMSIntegrationAgent_Failed");
            _eventLogQueue = null;
            _eventLog.Source = "Message Gateway Agent";
            this.CriticalFailureRestartAfter = criticalFailureRestartAfter;
            this.RetryAfterMinutes = retryAfterMinutes;
            this.MessageRetryLimit = messageRetryLimit;
            this.MessageRetriesTaken = 0;
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
        }

        /// <summary>
        /// Raised each time DoWork returns. The STOP path and the final shutdown detach this
        /// handler first, so neither is followed by a restart.
        /// </summary>
        void _mainQueueWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            HandleProcessingFailure();
        }

        public int CriticalFailureRestartAfter
        {
            get; set;
        }

        public int RetryAfterMinutes
        {
            get; set;
        }

        public int MessageRetryLimit
        {
            get; set;
        }

        public int MessageRetriesTaken
        {
            get; set;
        }

        /// <summary>
        /// Exceptions from queue setup or from starting the worker are only logged, so the service
        /// keeps running with no delivery loop.
        /// </summary>
        public void Start()
        {
            try
            {
                _queue.SetupQueue();
                _mainQueueWorker.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                Trace.TraceError("SMSHandler::Start() - " + ex.Message);
                _eventLog.WriteEntry(ex.Message, EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// Each call increments the failure count, sleeps CriticalFailureRestartAfter seconds,
        /// reopens the queues and probes the main queue. A failed probe makes it call itself again
        /// until the count reaches 100; it then detaches the completion handler, resets the count
        /// to 0 and stops the service. A successful probe restarts the worker. For example, with a
        /// 30 second interval, a queue that stays down is tried 100 times over about 50 minutes
        /// before shutdown.
        /// </summary>
        private void HandleProcessingFailure()
        {
            bool queueStatus = false;
            string msg = String.Empty;
            try
            {
                _criticalFailureCount++;
                // Entries are written only on the 1st, 25th, 50th, 75th and 99th failure, so a
                // long outage does not flood the event log.
                List<int> notifyList=new List<int>(new int[] { 1, 25, 50, 75, 99 });
                if (notifyList.Contains(_criticalFailureCount))
                {
                    msg = string.Format("Processing loop failed for the {0} time. Attempting to restart the service after specified restart interval.", _criticalFailureCount);
                    Trace.TraceError("SMSHandler::HandleProcessingFailure() - " + msg);
                    _eventLog.WriteEntry(msg, EventLogEntryType.Warning);
                }
                System.Threading.Thread.Sleep(CriticalFailureRestartAfter * 1000);
                _queue.SetupQueue();
                queueStatus = _queue.IsQueueAlive();
            }
            catch (Exception ex)
            {
                List<int> notifyList=new List<int>(new int[] { 1, 25, 50, 75, 99 });
                if (notifyList.Contains(_criticalFailureCount))
                {
                    _eventLog.WriteEntry("SMSHandler::HandleProcessingFailure() - " + ex.Message, EventLogEntryType.Error);
                    Trace.TraceError("SMSHandler::HandleProcessingFailure() - " + ex.Message);
                }
                queueStatus = false;
            }

            if (!queueStatus)
            {
                if (_criticalFailureCount < 100)
                {
                    HandleProcessingFailure();
                }

                if (_criticalFailureCount == 100)
                {
                    msg = "SMSHandler::HandleProcessingFailure() - Could not restart message processing. Shutting down Message Gateway Agent.";
                    Trace.TraceInformation(msg);
                    _eventLog.WriteEntry(msg, EventLogEntryType.Warning);
                    _mainQueueWorker.RunWorkerCompleted -= _mainQueueWorker_RunWorkerCompleted;
                    _criticalFailureCount = 0;
                    StopServiceHandler();
                    return;
                }
            }

            else if (queueStatus)
            {
                msg = "SMSHandler::HandleProcessingFailure() - Service restart completed. Processing loop about to start.";
                Trace.TraceInformation(msg);
                _eventLog.WriteEntry(msg, EventLogEntryType.Information);
                // This runs from RunWorkerCompleted, after the previous run has finished, so the
                // worker is free to start again.
                _mainQueueWorker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Decrypts the stored credentials, strips spaces from the number, escapes each value and
        /// calls send.xml under the configured gateway URL with them in the query string. Success
        /// requires the status node of the XML reply to equal the numeric SUCCESS code. Any other
        /// status becomes a SendSmsException carrying the whole reply, and HTTP errors come out of
        /// DownloadString as WebException.
        /// </summary>
        private void SendSMS(SmsRequestMessage message)
        {
            WebClient wc = new WebClient();
            var encryptor = new BpaDataCrypt();
            wc.QueryString.Add("USERNAME", FormatHelper.EscapeUriDataStringRfc3986(encryptor.DecryptString3DES(message.Username, CredentialKey)));
            wc.QueryString.Add("PASSWORD", FormatHelper.EscapeUriDataStringRfc3986(encryptor.DecryptString3DES(message.Password, CredentialKey)));
            wc.QueryString.Add("DESTADDR", FormatHelper.EscapeUriDataStringRfc3986(message.Number.Replace(" ", "")));
            if (!string.IsNullOrEmpty(message.From))
            {
                wc.QueryString.Add("SOURCEADDR", FormatHelper.EscapeUriDataStringRfc3986(message.From));
            }
            wc.QueryString.Add("MESSAGE", FormatHelper.EscapeUriDataStringRfc3986(message.Message));
            string result = wc.DownloadString(string.Format("{0}send.xml", ConfigurationManager.AppSettings["SmsGatewayUrl"]));
            XmlDocument xmlResponse = new XmlDocument();
            xmlResponse.LoadXml(result);
            var status = xmlResponse.SelectSingleNode("//response/results/result/status").InnerText;
            if (status != ((int)ApiStatusCodesEnum.SUCCESS).ToString())
            {
                throw new SendSmsException(new SmsError(result));
            }
        }

        /// <summary>
        /// Loops until STOP or an exception. A message leaves the queue only after a successful
        /// send, so a RETRY result keeps it at the head to be peeked again on the next pass. A
        /// FAILED result receives it by Id and sends it, with the error code and text, to the
        /// failed queue.
        /// </summary>
        private void _mainQueueWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                while (true)
                {
                    var message = _queue.PeekMessage();
                    if (message != null)
                    {
                        try
                        {
                            SendSMS(message);
                            this.MessageRetriesTaken = 0;
                            _queue.ReceiveMessage();
                        }
                        catch (Exception ex)
                        {
                            Trace.TraceError("SMSHandler::DoWork() - " + ex.Message);
                            // Null for any exception other than WebException and SendSmsException,
                            // and HandleRetryOptions treats null as FAILED.
                            SmsError error = TryToGetErrorFromException(ex);
                            if (error != null)
                            {
                                SendTCEventLogMessage(error.ToString(), ex.HResult, TCEventLogTypeEnum.Error, message);
                            }
                            RetryOptionEnum retryOption = HandleRetryOptions(error, message);
                            if (retryOption == RetryOptionEnum.STOP)
                            {
                                SendTCEventLogMessage("The Message Gateway Agent service has stopped processing. A restart of the service is required to continue processing.", 0, TCEventLogTypeEnum.Warning, message);
                                Trace.TraceInformation("SMSHandler::mainQueueWorker_DoWork() - Stopping receiver");
                                _mainQueueWorker.RunWorkerCompleted -= _mainQueueWorker_RunWorkerCompleted;
                                break;
                            }
                            else if (retryOption == RetryOptionEnum.FAILED)
                            {
                                SendTCEventLogMessage("Moving message to Failed messages queue.", 0, TCEventLogTypeEnum.Information, message);
                                Trace.TraceInformation("SMSHandler::mainQueueWorker_DoWork() - Moving message to failed queue");
                                var failedMessage = new SmsFailedMessage(_queue.ReceiveMessage(message.Id));
                                if (error != null)
                                {
                                    failedMessage.ErrorCode = error.Code;
                                    failedMessage.Error = error.Error;
                                }
                                _queue.SendMessageToFailedQueue(failedMessage, _eventLogQueue);
                            }
                        }
                    }
                    // Reached after every pass, so any message handled, retried or moved clears
                    // the restart counter.
                    _criticalFailureCount = 0;
                }
            }
            catch
            {
                // CancelAsync only sets CancellationPending, which the loop never reads. The
                // restart comes from DoWork returning and raising RunWorkerCompleted.
                _mainQueueWorker.CancelAsync();
            }
        }

        /// <summary>
        /// Does nothing when no event log queue can be resolved. The description joins the text
        /// with the message's own string form, and EventType holds the enum's numeric value as
        /// text.
        /// </summary>
        private void SendTCEventLogMessage(string error, int hResult, TCEventLogTypeEnum type, SmsRequestMessage message)
        {
            InitEventLogQueue(_queue, message);
            if (_eventLogQueue == null)
            {
                return;
            }

            BPAEvent statusMessage = new BPAEvent();
            statusMessage.Description = error + Environment.NewLine + message.ToString();
            statusMessage.Source = string.Format("Send Text Message Integration Agent on '{0}'", Environment.MachineName);
            statusMessage.EventResult = hResult;
            statusMessage.EventType = ((int)type).ToString();
            _eventLogQueue.SendMessageToQueue<BPAEvent>(statusMessage, string.Empty);
        }

        /// <summary>
        /// The event log queue is resolved once, from the response queue of the first message
        /// reported on, and then reused for every later message; it is opened without being
        /// created. A failed path lookup is traced and leaves the field null, so the next report
        /// tries again.
        /// </summary>
        private void InitEventLogQueue(IExtendedQueue queue, SmsRequestMessage message)
        {
            try
            {
                if (_eventLogQueue == null)
                {
                    var path = queue.FindResponseQueuePathForMessage(message);
                    _eventLogQueue = new MSMQueue(path, null);
                    _eventLogQueue.SetupQueue(false);
                }
            }
            catch (Exception ex)
            {
                Trace.TraceInformation("SMSHandler::InitEventLogQueue() - Cannot initialize Event Log: " + ex.Message);
            }
        }

        /// <summary>
        /// A code in this set pauses the whole loop (retry, then stop), while any other code sends
        /// just that message to the failed queue. A code that is not an integer makes Int32.Parse
        /// throw.
        /// </summary>
        private bool ShouldBeHalted(SmsError error)
        {
            List<int> errorSet = new List<int>(new int[] { 1, 3, 10, 12, 13, 14, 15, 16, 17, 18, 19 });
            return errorSet.Contains(Int32.Parse(error.Code));
        }

        /// <summary>
        /// Example: with MessageRetryLimit 3 and a halting code on every attempt, the first three
        /// failures each log, sleep RetryAfterMinutes on the worker thread and return RETRY, and
        /// the fourth returns STOP. MessageRetriesTaken is reset only by a successful send, so
        /// retries add up across messages.
        /// </summary>
        private RetryOptionEnum HandleRetryOptions(SmsError error, SmsRequestMessage failedMessage)
        {
            if (error == null)
            {
                return RetryOptionEnum.FAILED;
            }
            else
            {
                if (ShouldBeHalted(error))
                {
                    if (this.MessageRetriesTaken < this.MessageRetryLimit)
                    {
                        this.MessageRetriesTaken++;
                        SendTCEventLogMessage(string.Format("Message queue is pending and will restart within the next {0} {1}. Reason: {2}", RetryAfterMinutes.ToString(), RetryAfterMinutes > 1 ? "minutes" : "minute", error.Error), 0, TCEventLogTypeEnum.Information, failedMessage);
                        System.Threading.Thread.Sleep(this.RetryAfterMinutes * 60000);
                        return RetryOptionEnum.RETRY;
                    }
                    else
                    {
                        return RetryOptionEnum.STOP;
                    }
                }
                else
                {
                    return RetryOptionEnum.FAILED;
                }
            }
        }

        /// <summary>
        /// For a WebException the gateway's error body is read into an SmsError; if that read
        /// fails, a SERVICE_QUEUE_FAILURE error is built from the exception text. A
        /// SendSmsException yields its APIError, and any other exception is only traced and returns
        /// null.
        /// </summary>
        private SmsError TryToGetErrorFromException(Exception ex)
        {
            string message = "An error occured during processing of Send SMS step. {0}";
            SmsError error = null;
            if (ex is WebException)
            {
                try
                {
                    using (var response = (ex as WebException).Response)
                    using (var reader = new StreamReader(response.GetResponseStream()))
                    {
                        error = new SmsError(reader.ReadToEnd());
                    }
                    message = string.Format(message, error.ToString());
                }
                catch
                {
                    message = string.Format(message, ex.Message);
                    error = new SmsError(ApiStatusCodesEnum.SERVICE_QUEUE_FAILURE, message);
                }
            }
            else if (ex is SendSmsException)
            {
                error = (ex as SendSmsException).APIError;
                message = string.Format(message, error.ToString());
            }
            else
            {
                message = string.Format(message, ex.Message);
            }
            Trace.TraceInformation("SMSHandler::TryToGetErrorFromException() - " + message);
            return error;
        }
    }
}
