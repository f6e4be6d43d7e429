using System;
using FennoRen.IntegrationTools.Sms.Types;

namespace FennoRen.IntegrationTools.Sms.Exceptions
{
    /// <summary>
    /// The gateway answered with a status other than SUCCESS.
    /// </summary>
    public class SendSmsException : Exception
    {
        public SendSmsException(SmsError apiError)
            : base(apiError.ToString())
        {
            APIError = apiError;
        }

        public SmsError APIError { get; private set; }
    }
}
