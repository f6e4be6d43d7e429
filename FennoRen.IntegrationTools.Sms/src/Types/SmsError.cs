/*
 * Holds a gateway status code and error text. They are either parsed from the gateway's XML answer
 * or built from an ApiStatusCodesEnum value, and ToString formats them for messages.
 */
using System.Xml;
using FennoRen.IntegrationTools.Sms.Enums;

namespace FennoRen.IntegrationTools.Sms.Types
{
    /// <summary>
    /// An error code and text, read from the gateway's XML answer or made by the agent.
    /// </summary>
    public class SmsError
    {
        public SmsError(string gatewayResponse)
        {
            var document = new XmlDocument();
            document.LoadXml(gatewayResponse);
            // The status element must be present; a missing error element gives an empty Error
            // instead.
            Code = document.SelectSingleNode("//response/results/result/status").InnerText;
            var error = document.SelectSingleNode("//response/results/result/error");
            Error = error != null ? error.InnerText : string.Empty;
        }

        public SmsError(ApiStatusCodesEnum code, string error)
        {
            // Stores the number as text, so INVALID_DESTINATION with "Invalid destination address"
            // prints as "Error 4: Invalid destination address".
            Code = ((int)code).ToString();
            Error = error;
        }

        public string Code { get; set; }
        public string Error { get; set; }

        public override string ToString()
        {
            return string.Format("Error {0}: {1}", Code, Error);
        }
    }
}
