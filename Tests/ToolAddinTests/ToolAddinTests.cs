/*
 * Drives the SMSTOOL component with both add-in assemblies loaded, covering the three MSMQ
 * features it manages: server, HTTP and triggers. Each test sets features through DISM or the
 * Prerequisites page, then checks summary labels, storage flags and progress text. Unlike the
 * agent tests, this class copies no agent files and writes no indicator file.
 */
using System.Linq;
using System.Windows.Forms;
using MeltaTor.AddIns.SmsToolAddin;
using MeltaTor.Shared.Classes;
using MeltaTor.Shared.Controls;
using Xunit;

namespace ConfiguratorTests
{
    /// <summary>
    /// The tool's add-in (component SMSTOOL), loaded beside the agent's as the configurator
    /// command loads them.
    /// </summary>
    public class ToolAddinTests : ConfiguratorTestEnvironment
    {
        /// <summary>
        /// The component id picks SMSTOOL out of both assemblies; the agent's assembly is loaded
        /// too.
        /// </summary>
        public ToolAddinTests()
            : base("SMSTOOL", "MeltaTor.AddIns.SmsServiceAddin.dll", "MeltaTor.AddIns.SmsToolAddin.dll")
        { }

        private Storage Storage
        {
            get { return (Storage)Component.Storage; }
        }

        private SmsComponent Sms
        {
            get { return (SmsComponent)Component; }
        }

        /// <summary>
        /// Opens the Prerequisites page on every call and clicks the action button of the named
        /// check, for example "preRequisiteMSMQTriggers".
        /// </summary>
        private void ClickAction(string preRequisite)
        {
            Find<Button>(Find<PreRequisite>(OpenPage("Prerequisites"), preRequisite), "actionButton").PerformClick();
        }

        [Fact]
        public void RefreshShowsTheThreeFeaturesAndVersionOnTheSummaryPage()
        {
            var summary = OpenPage("Send Text Message Tool");
            Assert.False(Find<Label>(summary, "lblMSMQTriggersInstalled").Visible);

            // /All brings in the MSMQ server as a parent, while HTTP stays off, as the following
            // assertions show.
            Dism("/Online /Enable-Feature /All /FeatureName:MSMQ-Triggers");
            ClickCommand("Refresh");

            Assert.True(Find<Label>(summary, "lblMSMQInstalled").Visible);
            Assert.False(Find<Label>(summary, "lblMSMQHTTPInstalled").Visible);
            Assert.True(Find<Label>(summary, "lblMSMQTriggersInstalled").Visible);
            Assert.Equal("10.0.17763", Find<Label>(summary, "lblMSMQVersion").Text);
            // No indicator file was written, so the send-message product reads as not installed.
            Assert.False(Storage.IsSendMessageInstalled);

            // As in the agent tests, a missing MSMQ key must still end in "Done" with a null
            // version.
            Microsoft.Win32.Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Microsoft\MSMQ");
            ClickCommand("Refresh");
            Assert.StartsWith("Done: REQUEST_REFRESHING_DATA", Window.ProgressText.Text);
            Assert.Null(Storage.VersionMSMQ);
        }

        [Fact]
        public void InstallsEachFeatureFromThePrerequisitesPage()
        {
            // Features are installed in the order server, triggers, then HTTP, checking each flag
            // as it clears.
            ClickAction("preRequisiteMSMQService");
            Assert.Contains("MSMQ-SERVER", EnabledFeatures());
            Assert.False(Storage.RequiresMSMQServiceInstallation);
            Assert.Single(Progress, p => p.StartsWith("Enabling MSMQ Service feature"));

            ClickAction("preRequisiteMSMQTriggers");
            Assert.Contains("MSMQ-TRIGGERS", EnabledFeatures());
            Assert.False(Storage.RequiresMSMQTriggersInstallation);

            // Cancelling the HTTP dialog must leave MSMQ-HTTP off; only the confirmed second click
            // enables it.
            AnswerDialog("ConfirmDlg", "cancelBtn");
            ClickAction("preRequisiteMSMQHTTP");
            Assert.DoesNotContain("MSMQ-HTTP", EnabledFeatures());

            AnswerDialog("ConfirmDlg", "installBtn");
            ClickAction("preRequisiteMSMQHTTP");
            Assert.Contains("MSMQ-HTTP", EnabledFeatures());
            // With all three features present, every prerequisite is met and the HTTP action
            // button is hidden.
            Assert.True(Storage.ArePreRequisitesMet);
            Assert.False(Find<PreRequisite>(OpenPage("Prerequisites"), "preRequisiteMSMQHTTP").ActionVisible);
        }

        [Fact]
        public void UninstallsEachFeature()
        {
            // Two /FeatureName arguments enable both features in one call, and /All adds their
            // parents.
            Dism("/Online /Enable-Feature /All /FeatureName:MSMQ-HTTP /FeatureName:MSMQ-Triggers");
            ClickCommand("Refresh");

            // A failed disable leaves triggers installed, so the requirement flag stays false.
            WithFailingDism(Sms.OnRequestDisableMSMQTriggersFeature);
            Assert.StartsWith("Failed: REQUEST_DISABLE_MSMQ_TRIGGERS_FEATURE: Error 1 during installation", Window.ProgressText.Text);
            Assert.False(Storage.RequiresMSMQTriggersInstallation);

            Sms.OnRequestDisableMSMQTriggersFeature();
            Sms.OnRequestDisableMSMQHTTPFeature();
            // After the triggers and HTTP are disabled, both of them are required again, but the
            // server is still present.
            Assert.Equal(new[] { true, true, false }, new[] { Storage.RequiresMSMQTriggersInstallation, Storage.RequiresMSMQHTTPInstallation, Storage.RequiresMSMQServiceInstallation });
            Sms.OnRequestDisableMSMQServiceFeature();

            // The parent features that /All enabled stay on after the server is removed. OrderBy
            // makes the check independent of the order EnabledFeatures returns.
            Assert.Equal(new[] { "MSMQ-CONTAINER", "MSMQ-SERVICES" }, EnabledFeatures().OrderBy(f => f));
            Assert.True(Storage.RequiresMSMQServiceInstallation);
        }

        [Fact]
        public void PagesOpenWithTheirTextsAndTheComponentReportsItself()
        {
            var summary = OpenPage("Send Text Message Tool");
            Assert.Equal("Product Installation Status", Find<Label>(summary, "lblProductInstStatus").Text);
            Assert.Equal("Not Installed", Find<Label>(summary, "lblMSMQTriggersNotInstalled").Text);
            var triggers = Find<PreRequisite>(OpenPage("Prerequisites"), "preRequisiteMSMQTriggers");
            Assert.Equal("Install", triggers.ActionCaption);
            Assert.Equal("Uninstall", triggers.AlternativeActionCaption);
            Assert.NotNull(OpenPage("Send Text Message"));

            // This holds even though this class writes no indicator file.
            Assert.True(Sms.IsInstalled);
            // The enum is cast to double to match the key list; with the stub's SendText of 25,
            // the expected list is {25.0}.
            Assert.Equal(new[] { (double)OrderKeys.SendText }, Sms.ServiceOrderKeys);
        }
    }
}
