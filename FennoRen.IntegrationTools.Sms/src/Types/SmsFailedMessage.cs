/*
 * A queued text message plus the gateway's error code and error text, for the Failed queue.
 */
namespace FennoRen.IntegrationTools.Sms.Types
{
    /// <summary>
    /// A message the gateway rejected, with the gateway's error.
    /// </summary>
    public class SmsFailedMessage : SmsRequestMessage
    {
        public SmsFailedMessage()
        { }

        /// <summary>
        /// Copies every request field. SourceTaskInfo is the same object as the request's, and
        /// ErrorCode and Error stay null until they are set.
        /// </summary>
        public SmsFailedMessage(SmsRequestMessage message)
        {
            Id = message.Id;
            Username = message.Username;
            Password = message.Password;
            Number = message.Number;
            From = message.From;
            Message = message.Message;
            SourceTaskInfo = message.SourceTaskInfo;
        }

        public string ErrorCode { get; set; }
        public string Error { get; set; }
    }
}
