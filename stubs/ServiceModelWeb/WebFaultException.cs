// Stand-in for System.ServiceModel.Web.WebFaultException<T>, which Mono's System.ServiceModel.Web
// does not have. WebFaultBehavior renders it.
using System;
using System.Net;
using System.ServiceModel;

namespace System.ServiceModel.Web
{
    /// <summary>
    /// A fault answered with an HTTP status code and its detail in the body.
    /// </summary>
    public class WebFaultException<T> : FaultException<T>, ServiceModelWebStub.IWebFault
    {
        public WebFaultException(T detail, HttpStatusCode statusCode)
            : base(detail)
        {
            StatusCode = statusCode;
        }

        public HttpStatusCode StatusCode { get; private set; }

        object ServiceModelWebStub.IWebFault.Detail
        {
            get { return Detail; }
        }

        Type ServiceModelWebStub.IWebFault.DetailType
        {
            get { return typeof(T); }
        }
    }
}
