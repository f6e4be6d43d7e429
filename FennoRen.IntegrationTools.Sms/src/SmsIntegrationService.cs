/*
 * Hosts RequestHandler as a WCF web endpoint and, on start, runs an SMSHandler delivery loop with
 * the retry and restart settings from app settings. The handler calls back through
 * StopServiceHandler when it gives up restarting, and StopService ends the service in a way that
 * suits the platform.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.ServiceModel.Web;
using System.ServiceProcess;
using FennoRen.IntegrationTools.Sms.Queue;
using FennoRen.IntegrationTools.Sms.WCFEndpoints;

namespace FennoRen.IntegrationTools.Sms
{
    /// <summary>
    /// The Message Gateway Agent service: the web endpoint that takes requests and the worker that
    /// delivers the queued texts.
    /// </summary>
    public class SmsIntegrationService : ServiceBase
    {
        private WebServiceHost _host;
        private SMSHandler _handler;

        public SmsIntegrationService()
        {
            ServiceName = "SMSIntegrationService";
        }

        protected override void OnStart(string[] args)
        {
            _host = new WebServiceHost(typeof(RequestHandler));
            _host.Open();

            var settings = ConfigurationManager.AppSettings;
            // int.Parse throws if any of the three settings is missing or not an integer, and by
            // then the web host is already open.
            _handler = new SMSHandler(int.Parse(settings["RetryAfterMinutes"]), int.Parse(settings["MessageRetryLimit"]),
                int.Parse(settings["CriticalFailureRestartAfter"]));
            _handler.StopServiceHandler = StopService;
            _handler.Start();
        }

        private void StopService()
        {
            // On Unix the process signals itself instead of calling ServiceBase.Stop.
            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                // mono-service stops the service, and ends its process, on SIGTERM.
                Process.Start("kill", "-TERM " + Process.GetCurrentProcess().Id);
                return;
            }
            Stop();
        }

        protected override void OnStop()
        {
            _handler = null;
            _host.Close();
        }

        public static void Main()
        {
            Run(new SmsIntegrationService());
        }
    }
}
