/*
 * Drives the SMSAGENT add-in through the configurator window. Each test changes machine state
 * (DISM features, the outbox queue, the indicator file, the MSMQ registry key), then fires a
 * window command, a page button or a component handler directly. It then reads back page labels,
 * storage flags, progress text and service state. The constructor copies the agent's files into
 * the install folder before each test, and AgentRunning checks the lock file under
 * SERVICES_STUB_ROOT. Order matters inside a test: state is set up before Refresh so the refresh
 * sees it, and dialog answers are arranged before the click that opens the dialog.
 */
using System;
using System.IO;
using System.Linq;
using System.Messaging;
using System.Windows.Forms;
using MeltaTor.AddIns.SmsServiceAddin;
using MeltaTor.Shared.Controls;
using MeltaTor.Shared.Helpers;
using Xunit;

namespace ConfiguratorTests
{
    /// <summary>
    /// The agent's add-in (component SMSAGENT) in the configurator stand-in.
    /// </summary>
    public class ServiceAddinTests : ConfiguratorTestEnvironment
    {
        /// <summary>
        /// A local private queue path in the .\Private$\ form; tests create it with different
        /// permissions to drive the anonymous-access check.
        /// </summary>
        private const string OutboxPath = @".\Private$\SMSIntegrationAgent_Outbox";
        private readonly string _agentFolder;

        public ServiceAddinTests()
            : base("SMSAGENT", "MeltaTor.AddIns.SmsServiceAddin.dll")
        {
            // xUnit builds a new instance for every test, so this runs once per test.
            _agentFolder = Path.Combine(Folder, "install", "CLRAgents", "SMS Integration Agent");
            Directory.CreateDirectory(_agentFolder);
            foreach (var file in new[] { "SmsIntegrationService.exe", "SmsIntegrationService.exe.config", "Messaging.dll", "ServiceModelWeb.dll" })
            {
                // Sources are taken from the test output directory, so all four files must be
                // deployed there; File.Copy without overwrite throws if a target file already
                // exists.
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file), Path.Combine(_agentFolder, file));
            }
        }

        /// <summary>
        /// Both casts throw InvalidCastException if the loaded component or its storage is of
        /// another type.
        /// </summary>
        private Storage Storage
        {
            get { return (Storage)Component.Storage; }
        }

        private SmsComponent Sms
        {
            get { return (SmsComponent)Component; }
        }

        /// <summary>
        /// True only if the lock file exists and names a live process: a file holding "4321\n" is
        /// trimmed to "4321" and checked as /proc/4321, which exists only while that process runs.
        /// </summary>
        private static bool AgentRunning()
        {
            // SERVICES_STUB_ROOT must be set; a null from GetEnvironmentVariable makes
            // Path.Combine throw.
            var lockFile = Path.Combine(Environment.GetEnvironmentVariable("SERVICES_STUB_ROOT"), "SMSIntegrationService.lock");
            return File.Exists(lockFile) && Directory.Exists("/proc/" + File.ReadAllText(lockFile).Trim());
        }

        [Fact]
        public void RefreshShowsFeaturesVersionAndAgentOnTheSummaryPage()
        {
            var summary = OpenPage("Message Gateway Agent");
            Assert.False(Find<Label>(summary, "lblMSMQInstalled").Visible);
            Assert.False(Find<Label>(summary, "lblMSMQHTTPInstalled").Visible);

            // /All also enables parent features, so MSMQ-SERVER comes on with MSMQ-HTTP, which is
            // why lblMSMQInstalled turns visible too.
            Dism("/Online /Enable-Feature /All /FeatureName:MSMQ-HTTP");
            // A FullControl grant to Everyone still leaves AnonymousUserAccessDisabled true; the
            // next test shows that a WriteMessage grant to ANONYMOUS LOGON turns it false.
            MessageQueue.Create(OutboxPath).SetPermissions("Everyone", MessageQueueAccessRights.FullControl);
            // An empty file is enough: only its existence makes IndicatorFileExists true.
            File.WriteAllText(Path.Combine(Folder, "install", "iwsmsap.dll"), "");
            // Registration happens before Refresh so the refresh finds the service behind
            // lblIntegrationServiceInstalled.
            Sms.OnRequestRegisterAgent();
            ClickCommand("Refresh");

            Assert.True(Find<Label>(summary, "lblMSMQInstalled").Visible);
            Assert.True(Find<Label>(summary, "lblMSMQHTTPInstalled").Visible);
            Assert.Equal("10.0.17763", Find<Label>(summary, "lblMSMQVersion").Text);
            Assert.True(Find<Label>(summary, "lblIntegrationServiceInstalled").Visible);
            Assert.Equal("1.0.0.0", Find<Label>(summary, "lblIntegrationServiceVersion").Text);
            Assert.True(Storage.AnonymousUserAccessDisabled);
            Assert.True(Storage.IndicatorFileExists);

            // With the MSMQ key gone, the refresh must still finish without throwing: a "Done:"
            // prefix is what ComponentHost.RunOperationFlow writes when the flow returns normally,
            // and the version then reads as null.
            Microsoft.Win32.Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Microsoft\MSMQ");
            ClickCommand("Refresh");
            Assert.StartsWith("Done: REQUEST_REFRESHING_DATA", Window.ProgressText.Text);
            Assert.Null(Storage.VersionMSMQ);
        }

        [Fact]
        public void AnonymousWriteAccessOnTheOutboxIsReported()
        {
            Dism("/Online /Enable-Feature /All /FeatureName:MSMQ-HTTP");
            MessageQueue.Create(OutboxPath).SetPermissions(@"NT AUTHORITY\ANONYMOUS LOGON", MessageQueueAccessRights.WriteMessage);
            ClickCommand("Refresh");
            Assert.False(Storage.AnonymousUserAccessDisabled);
        }

        [Fact]
        public void InstallsMessageQueuingServerFromThePrerequisitesPage()
        {
            var page = OpenPage("Prerequisites");
            var server = Find<PreRequisite>(page, "preRequisiteMSMQService");
            Assert.Equal("Install", server.ActionCaption);
            Assert.Equal("Uninstall", server.AlternativeActionCaption);

            // The click raises the PreRequisite's ActionClickedEvent, which the page handles.
            Find<Button>(server, "actionButton").PerformClick();

            Assert.Contains("MSMQ-SERVER", EnabledFeatures());
            // Installing the server alone must not pull in HTTP support.
            Assert.DoesNotContain("MSMQ-HTTP", EnabledFeatures());
            Assert.False(Storage.RequiresMSMQServiceInstallation);
            Assert.False(server.ActionVisible);
            // Assert.Single with a predicate fails if zero or more than one progress line matches,
            // so the feature is enabled exactly once.
            Assert.Single(Progress, p => p.StartsWith("Enabling MSMQ Service feature"));
            Assert.NotNull(MsmqVersion());
        }

        [Fact]
        public void InstallsHttpSupportOnlyWhenTheDialogIsConfirmed()
        {
            var http = Find<PreRequisite>(OpenPage("Prerequisites"), "preRequisiteMSMQHTTP");
            Form dialog = null;
            Button install = null;
            // A WinForms Timer ticks only while the UI thread pumps messages, which happens while
            // the modal ConfirmDlg runs inside PerformClick. The tick captures the dialog and its
            // install button then, because a closed form leaves Application.OpenForms.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                // The ?? keeps the first form found, so later ticks do not overwrite it.
                dialog = dialog ?? Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Name == "ConfirmDlg");
                install = install ?? (dialog == null ? null : Find<Button>(dialog, "installBtn"));
            };
            timer.Start();
            // The answer is arranged before the click, since the click is what brings up
            // ConfirmDlg.
            AnswerDialog("ConfirmDlg", "cancelBtn");
            Find<Button>(http, "actionButton").PerformClick();
            timer.Stop();

            // A cancelled dialog must leave every feature off and the requirement flag set.
            Assert.Empty(EnabledFeatures());
            Assert.True(Storage.RequiresMSMQHTTPInstallation);
            Assert.Equal("Send Text Message", dialog.Text);
            Assert.NotNull(install.BackgroundImage);

            AnswerDialog("ConfirmDlg", "installBtn");
            Find<Button>(http, "actionButton").PerformClick();

            Assert.Contains("MSMQ-HTTP", EnabledFeatures());
            // Confirming enables HTTP together with the server it depends on, and clears both
            // requirement flags.
            Assert.Contains("MSMQ-SERVER", EnabledFeatures());
            Assert.False(Storage.RequiresMSMQHTTPInstallation);
            Assert.False(Storage.RequiresMSMQServiceInstallation);
        }

        [Fact]
        public void UninstallsServerAndHttpSupport()
        {
            Dism("/Online /Enable-Feature /All /FeatureName:MSMQ-HTTP");
            ClickCommand("Refresh");

            // With DISM failing, the HTTP feature stays on, so RequiresMSMQHTTPInstallation stays
            // false.
            WithFailingDism(Sms.OnRequestDisableMSMQHTTPFeature);
            // The text has the "Failed: event: message" shape ComponentHost writes when the flow
            // throws.
            Assert.StartsWith("Failed: REQUEST_DISABLE_MSMQ_HTTP_FEATURE: Error 1 during installation", Window.ProgressText.Text);
            Assert.False(Storage.RequiresMSMQHTTPInstallation);

            Sms.OnRequestDisableMSMQHTTPFeature();
            Assert.DoesNotContain("MSMQ-HTTP", EnabledFeatures());
            Assert.True(Storage.RequiresMSMQHTTPInstallation);

            // HTTP is disabled before the server it sits on; once the server is gone, no MSMQ
            // version is found.
            Sms.OnRequestDisableMSMQServiceFeature();
            Assert.DoesNotContain("MSMQ-SERVER", EnabledFeatures());
            Assert.True(Storage.RequiresMSMQServiceInstallation);
            Assert.Null(MsmqVersion());
        }

        [Fact]
        public void RegistersAndUnregistersTheAgentFromTheAgentConfigurationPage()
        {
            var page = OpenPage("Agent Configuration");
            var button = Find<Button>(page, "regActionButton");
            // Waits until the page has settled on "Register" before clicking, because the button
            // text reflects the service state.
            Pump(() => button.Text == "Register");
            Assert.NotNull(button.BackgroundImage);

            button.PerformClick();
            Assert.True(WindowsHelper.ServiceExists(Constants.SMSServiceName));
            Assert.True(AgentRunning());
            Assert.Equal("Unregister", button.Text);

            // The same button toggles: a second click unregisters and stops the agent.
            button.PerformClick();
            Assert.False(WindowsHelper.ServiceExists(Constants.SMSServiceName));
            Assert.False(AgentRunning());
            Assert.Equal("Register", button.Text);
        }

        [Fact]
        public void ServiceCommandsStartAndStopTheAgentAndUninstallRemovesIt()
        {
            // Registers first so there is a service for the Stop and Start commands to act on.
            Sms.OnRequestRegisterAgent();
            ClickCommand("Stop services");
            Assert.False(AgentRunning());
            ClickCommand("Start services");
            Assert.True(AgentRunning());
            // StartServices and StopServices call the component once for each key in this list,
            // and the agent reports exactly one.
            Assert.Equal(new[] { 9d }, Sms.ServiceOrderKeys);

            // Uninstall runs the UNINSTALLATION flow for every loaded component, which must remove
            // the service.
            ClickCommand("Uninstall");
            Assert.False(WindowsHelper.ServiceExists(Constants.SMSServiceName));
        }

        [Fact]
        public void PagesOpenWithTheirTexts()
        {
            var summary = OpenPage("Message Gateway Agent");
            Assert.Equal("Product Installation Status", Find<Label>(summary, "lblProductInstStatus").Text);
            // Label captions are fixed texts, checked whatever their Visible state is.
            Assert.Equal("Installed", Find<Label>(summary, "lblMSMQInstalled").Text);
            Assert.Equal("Not Installed", Find<Label>(summary, "lblMSMQHTTPNotInstalled").Text);
            Assert.Equal("Registered", Find<Label>(summary, "lblIntegrationServiceInstalled").Text);

            var http = Find<PreRequisite>(OpenPage("Prerequisites"), "preRequisiteMSMQHTTP");
            Assert.Equal("Microsoft Message Queuing HTTP Feature Configuration Check", http.PreName);

            Assert.NotNull(OpenPage("Send Text Message"));
        }
    }
}
