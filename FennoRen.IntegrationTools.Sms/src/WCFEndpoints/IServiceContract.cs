/*
 * Web contract of the agent: POST TestService checks gateway credentials and POST SendMessage
 * queues a text; each answers with a string.
 */
using System.ServiceModel;
using System.ServiceModel.Web;
using FennoRen.IntegrationTools.Sms.Types.RequestMessages;

namespace FennoRen.IntegrationTools.Sms.WCFEndpoints
{
    [ServiceContract]
    public interface IServiceContract
    {
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "TestService")]
        string TestService(TestServiceMessage inputMessage);

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "SendMessage")]
        string SendMessage(SendMessageRequestMessage request);
    }
}
