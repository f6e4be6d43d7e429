// Stand-in for the fault rendering of WCF's webHttp behaviour, which under Mono answers every
// error with "endpoint not found". Registered in the agent's .config as a behaviour extension.
using System;
using System.Configuration;
using System.Net;
using System.Runtime.Serialization;
using System.ServiceModel.Channels;
using System.ServiceModel.Configuration;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Web;

namespace ServiceModelWebStub
{
    public interface IWebFault
    {
        HttpStatusCode StatusCode { get; }
        object Detail { get; }
        Type DetailType { get; }
    }

    /// <summary>
    /// Answers a WebFaultException with its status code and its detail serialized as XML, and any
    /// other exception with 500.
    /// </summary>
    public class WebFaultErrorHandler : IErrorHandler
    {
        public bool HandleError(Exception error)
        {
            return true;
        }

        public void ProvideFault(Exception error, MessageVersion version, ref Message fault)
        {
            var webFault = error as IWebFault;
            var response = new HttpResponseMessageProperty();
            if (webFault != null)
            {
                // The detail is always written as XML. WCF's webHttp writes it in the operation's
                // response format, which may be JSON.
                fault = Message.CreateMessage(version, null, webFault.Detail, new DataContractSerializer(webFault.DetailType));
                response.StatusCode = webFault.StatusCode;
            }
            else
            {
                fault = Message.CreateMessage(version, null, error.Message, new DataContractSerializer(typeof(string)));
                response.StatusCode = HttpStatusCode.InternalServerError;
            }
            var context = WebOperationContext.Current;
            if (context != null)
            {
                foreach (string name in context.OutgoingResponse.Headers)
                {
                    response.Headers[name] = context.OutgoingResponse.Headers[name];
                }
            }
            response.Headers[HttpResponseHeader.ContentType] = "application/xml; charset=utf-8";
            fault.Properties.Add(WebBodyFormatMessageProperty.Name, new WebBodyFormatMessageProperty(WebContentFormat.Xml));
            fault.Properties.Add(HttpResponseMessageProperty.Name, response);
        }
    }

    public class WebFaultBehavior : IEndpointBehavior
    {
        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
        { }

        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        { }

        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {
            var handlers = endpointDispatcher.ChannelDispatcher.ErrorHandlers;
            handlers.Clear();
            handlers.Add(new WebFaultErrorHandler());
        }

        public void Validate(ServiceEndpoint endpoint)
        { }
    }

    public class WebFaultBehaviorElement : BehaviorExtensionElement
    {
        public override Type BehaviorType
        {
            get { return typeof(WebFaultBehavior); }
        }

        protected override object CreateBehavior()
        {
            return new WebFaultBehavior();
        }
    }
}
