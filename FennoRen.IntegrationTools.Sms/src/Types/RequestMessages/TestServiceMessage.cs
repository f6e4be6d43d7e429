using System.Runtime.Serialization;

namespace FennoRen.IntegrationTools.Sms.Types.RequestMessages
{
    /// <summary>
    /// Gateway credentials to test; Username and Password are 3DES-encrypted.
    /// </summary>
    [DataContract]
    public class TestServiceMessage
    {
        [DataMember]
        public string Username { get; set; }

        [DataMember]
        public string Password { get; set; }

        [DataMember]
        public string From { get; set; }
    }
}
