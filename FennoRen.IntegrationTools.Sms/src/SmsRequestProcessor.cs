/*
 * Turns web requests into work. SendMessage builds an SmsRequestMessage with a new GUID Id and the
 * caller's still-encrypted credentials and puts it on the outbox for SMSHandler to deliver.
 * TestService calls the gateway directly. Both report results as status strings rather than
 * exceptions.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.ServiceProcess;
using System.Net;
using System.Messaging;
using System.Net.Security;
using System.Linq;
using FennoRen.IntegrationTools.Sms;
using FennoRen.IntegrationTools.Sms.Types;
using FennoRen.IntegrationTools.Sms.Queue;
using FennoRen.IntegrationTools.Sms.Helpers;
using FennoRen.IntegrationTools.Sms.Exceptions;
using FennoRen.IntegrationTools.Sms.Enums;

namespace FennoRen.IntegrationTools.Sms
{
    public class SmsRequestProcessor
    {
        /// <summary>
        /// Sets up the outbox, creating it if missing, on every call. Any exception, including one
        /// from queue setup, is traced and reported as E_FAIL, and otherwise the result is S_OK.
        /// The event log path becomes the queued message's response queue, which SMSHandler later
        /// uses to report delivery events.
        /// </summary>
        private string SendMessage(string username, string password, string number, string from, string messageText, string eventLogQueuePath, 
            string taskId, string taskName)
        {
            try
            {
                var queue = new MSMQueue(@".\Private$\SMSIntegrationAgent_Outbox", null);
                queue.SetupQueue();
                
                var rm = new SmsRequestMessage();
                rm.Id = Guid.NewGuid().ToString();
                rm.Username = username;
                rm.Password = password;
                rm.Number = number;
                rm.From = from;                
                rm.Message = messageText;

                rm.SourceTaskInfo.TaskId = taskId;
                rm.SourceTaskInfo.TaskName = taskName;
                // Records local time in the current culture's format.
                rm.SourceTaskInfo.TimeOfSubmission = DateTime.Now.ToString();
                queue.SendMessageToQueue<SmsRequestMessage>(rm, eventLogQueuePath);
            }
            catch (Exception ex)
            {
                Trace.TraceError("SmsRequestProcessor::SendMessage() - " + ex.Message);
                return "E_FAIL";
            }
            return "S_OK";
        }

        /// <summary>
        /// Sends a fixed test text with the decrypted credentials to the gateway's send.xml and
        /// ignores the reply body. Only a thrown exception, such as an HTTP error status, counts as
        /// failure, and its message comes back wrapped in ERROR_REASON markers.
        /// </summary>
        private string PerformServiceTest(string username, string password, string from)
        {
            var wc = new WebClient();
            try
            {
                var encryptor = new BpaDataCrypt();
                wc.QueryString.Add("USERNAME", FormatHelper.EscapeUriDataStringRfc3986(encryptor.DecryptString3DES(username, "")));
                wc.QueryString.Add("PASSWORD", FormatHelper.EscapeUriDataStringRfc3986(encryptor.DecryptString3DES(password, "")));
                if (!string.IsNullOrEmpty(from))
                {
                    wc.QueryString.Add("SOURCEADDR", from);
                } 
                wc.QueryString.Add("MESSAGE", "Test Message");
                wc.DownloadString(string.Format("{0}send.xml", ConfigurationManager.AppSettings["SmsGatewayUrl"]));
            }
            catch (Exception ex)
            {
                return string.Format("[ERROR_REASON]{0}[/ERROR_REASON]", ex.Message);
            }
            return "S_OK";
        }

        /// <summary>
        /// Joins the messages down the inner-exception chain, outermost first, with no separator.
        /// </summary>
        private string BuildErrorMessageFromException(Exception ex)
        {
            if(ex.InnerException != null)
            {
                return ex.Message + BuildErrorMessageFromException(ex.InnerException);
            }
            return ex.Message;
        }
        
        public string TestService(Types.RequestMessages.TestServiceMessage request)
        {
            return PerformServiceTest(request.Username, request.Password, request.From);
        }

        public string SendMessage(Types.RequestMessages.SendMessageRequestMessage request)
        {
            return SendMessage(request.Username, request.Password, request.Number, request.From, 
                request.Message,request.EventLogQueuePath, request.TaskId, request.TaskName);
        }
    }
}
