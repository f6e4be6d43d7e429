using System.Runtime.Serialization;

namespace FennoRen.IntegrationTools.Sms.Types
{
    /// <summary>
    /// The fault detail a failed web request answers with.
    /// </summary>
    [DataContract]
    public class IntegrationError
    {
        [DataMember]
        public int ErrorCode { get; set; }

        [DataMember]
        public string ErrorMessage { get; set; }

        [DataMember]
        public string ErrorDescription { get; set; }

        [DataMember]
        public string ErrorSource { get; set; }
    }
}
