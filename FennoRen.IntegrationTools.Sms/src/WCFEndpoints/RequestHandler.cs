/*
 * Implements the web service contract by sending each operation through CallSageRequestProcessor.
 * That method stamps the protocol header on the response, rejects requests whose protocol header
 * differs, and runs the job on a new SmsRequestProcessor. Any exception is traced and converted by
 * ToWebFaultException into a WebFaultException that carries an IntegrationError with HTTP status
 * 400.
 */
using FennoRen.IntegrationTools.Sms.Exceptions;
using FennoRen.IntegrationTools.Sms.Types;
using FennoRen.IntegrationTools.Sms.Types.RequestMessages;
using System;
using System.Diagnostics;
using System.Net;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Threading;
using SmsRequestProcessor = FennoRen.IntegrationTools.Sms.SmsRequestProcessor;

namespace FennoRen.IntegrationTools.Sms.WCFEndpoints
{
    class RequestHandler : IServiceContract
    {
        /// <summary>
        /// Sent back on, and required on, the X-SMSTCProtocol header of every call; a request
        /// without the header also counts as a mismatch.
        /// </summary>
        private static readonly string ProtocolVersion = "1";

        /// <summary>
        /// CallerMemberName fills operationName with the calling member's name, such as
        /// SendMessage, which is used in traces and as the fault's ErrorSource. The response header
        /// is set before the check, so even a rejected call reports the expected version. The
        /// content type is set to text/xml only when the job succeeds.
        /// </summary>
        private T CallSageRequestProcessor<T>(Func<SmsRequestProcessor, T> job, [CallerMemberName] string operationName="")
        {
            Trace.TraceInformation(operationName + " Received on Thread " + Thread.CurrentThread.ManagedThreadId);
            WebOperationContext.Current.OutgoingResponse.Headers["X-SMSTCProtocol"] = ProtocolVersion;
            try
            {
                return CallWithErrorTracing<T>(() =>
                {
                    var receivedProtocolVersion = WebOperationContext.Current.IncomingRequest.Headers["X-SMSTCProtocol"];
                    if (receivedProtocolVersion != ProtocolVersion)
                    {
                        throw new VersionMismatchException(receivedProtocolVersion, ProtocolVersion);
                    }

                    var processor = new SmsRequestProcessor();
                    var result = job(processor);
                    WebOperationContext.Current.OutgoingResponse.ContentType = "text/xml";
                    return result;
                });
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
                throw ToWebFaultException(operationName, ex);
            }
        }

        /// <summary>
        /// A COMException with code -111, whether direct or inside a TargetInvocationException,
        /// becomes error code 1 with the connection message. An IntegrationToolException supplies
        /// its own error data. Other TargetInvocationExceptions give code 2 with the inner
        /// exception's message, or their own message when there is no inner one. Anything else
        /// gives code 1.
        /// </summary>
        private Exception ToWebFaultException(string operationName, Exception originalException)
        {
            Exception exception = originalException;
            if (exception is COMException && ((COMException)exception).ErrorCode == -111)
            {
                exception = new ApplicationException("Cannot connect to SMS. Check if all connection data is valid", originalException);
            }

            IntegrationError webFault;
            if (exception is IntegrationToolException)
            {
                webFault = ((IntegrationToolException)exception).GetErrorData();
            }
            else if (exception is TargetInvocationException)
            {
                if (exception.InnerException != null)
                {
                    if (exception.InnerException is COMException)
                    {
                        if (((COMException)exception.InnerException).ErrorCode == -111)
                        {
                            exception = new ApplicationException("Cannot connect to SMS. Check if all connection data is valid", exception.InnerException);
                            webFault = CreateErrorResponse(1, operationName, exception);
                        }
                        else
                        {
                            webFault = CreateErrorResponse(2, operationName, exception.InnerException);
                        }
                    }
                    else
                    {
                        webFault = CreateErrorResponse(2, operationName, exception.InnerException);
                    }
                }
                else
                {
                    webFault = CreateErrorResponse(2, operationName, exception);
                }
            }
            else
            {
                webFault = CreateErrorResponse(1, operationName, exception);
            }
           
            return new WebFaultException<IntegrationError>(webFault, HttpStatusCode.BadRequest);
        }

        /// <summary>
        /// ErrorMessage is always the fixed text, and the exception's own message goes into
        /// ErrorDescription.
        /// </summary>
        private IntegrationError CreateErrorResponse(int errorCode, string source, Exception e)
        {
            return new IntegrationError
            {
                ErrorCode = errorCode,
                ErrorMessage = "Exception Occurred",
                ErrorDescription = e.Message,
                ErrorSource = source
            };
        }

        /// <summary>
        /// Traces the full exception at information level and rethrows it unchanged, so the
        /// caller's catch still sees the original type and stack.
        /// </summary>
        private T CallWithErrorTracing<T>(Func<T> job)
        {
            try
            {
                return job();
            }
            catch (Exception ex)
            {
                Trace.TraceInformation(ex.ToString());
                throw;
            }
        }

        /// <summary>
        /// WCF method that passes contents of the call to SmsRequestProcessor
        /// </summary>
        public string TestService(TestServiceMessage inputMessage)
        {
            return CallSageRequestProcessor<string>((smsRequestProcessor) =>
            {
                return smsRequestProcessor.TestService(inputMessage);
            });
        }

        /// <summary>
        /// WCF method that passes contents of the call to SmsRequestProcessor
        /// </summary>
        public string SendMessage(SendMessageRequestMessage request)
        {
            return CallSageRequestProcessor<string>((smsRequestProcessor) =>
            {
                return smsRequestProcessor.SendMessage(request);
            });
        }
    }
}
