/*
 * Shows three MSMQ prerequisite rows (Service, HTTP, Triggers) and forwards their Install clicks
 * to the owning component. The Designer part binds each row's ActionVisible, IconTypeStop and
 * Warning to the matching Requires flag of the storage. UpdateUI only sets texts and captions and
 * redraws, on Load and whenever the binding source's current item changes. Each click handler asks
 * the component to enable a feature only while the storage still flags it as required.
 */
using System;


using System.Windows.Forms;


using MeltaTor.AddIns.SmsServiceAddin.ConfirmationDialog;
using MeltaTor.Shared.Classes;
using MeltaTor.Shared.Controls;
using MeltaTor.Shared.Helpers;
using MeltaTor.Shared.Interfaces;

namespace MeltaTor.AddIns.SmsToolAddin.Modules.PreRequisites
{
    /// <summary>
    /// Non-generic subclass that closes the base over SmsComponent and IPreRequisitesStorage, so
    /// PreRequisitesUI derives from a plain type.
    /// </summary>
    public class PreRequisitesUIBase : BasePreRequisitesModuleUI<SmsComponent, IPreRequisitesStorage>
    {
    }

    public partial class PreRequisitesUI : PreRequisitesUIBase
    {
        public PreRequisitesUI()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Replaces the placeholder texts from InitializeComponent, takes button captions from
        /// add-in resources with bracketed fallbacks, then calls UpdateView on every row. HTTP gets
        /// no Uninstall caption.
        /// </summary>
        protected virtual void UpdateUI() 
        {
            preRequisiteMSMQService.PreName = "Microsoft Message Queuing Server Feature Configuration Check";
            preRequisiteMSMQService.PreDesc = "The Microsoft Message Queuing (MSMQ) Server feature is required by the Message Gateway provider and can be installed here using the 'Install' button.";
            preRequisiteMSMQService.ActionCaption = ResourceAddInHelper.GetStringDefault(Constants.IDS_ADDIN_SMS_MSMQINSTALL, "<Install>");
            preRequisiteMSMQService.AlternativeActionCaption = ResourceAddInHelper.GetStringDefault(Constants.IDS_ADDIN_SMS_MSMQUNINSTALL, "<Uninstall>");

            preRequisiteMSMQHTTP.PreName = "Microsoft Message Queuing HTTP Feature Configuration Check";
            preRequisiteMSMQHTTP.PreDesc = "The Microsoft Message Queuing (MSMQ) HTTP feature is required by the Message Gateway provider and can be installed here using the 'Install' button.";
            preRequisiteMSMQHTTP.ActionCaption = ResourceAddInHelper.GetStringDefault(Constants.IDS_ADDIN_SMS_MSMQINSTALL, "<Install>");

            preRequisiteMSMQTriggers.PreName = "Microsoft Message Queuing Triggers Configuration Check";
            preRequisiteMSMQTriggers.PreDesc = "The Microsoft Message Queuing (MSMQ) Triggers feature is required by the Message Gateway provider and can be installed here using the 'Install' button.";
            preRequisiteMSMQTriggers.ActionCaption = ResourceAddInHelper.GetStringDefault(Constants.IDS_ADDIN_SMS_MSMQINSTALL, "<Install>");
            preRequisiteMSMQTriggers.AlternativeActionCaption = ResourceAddInHelper.GetStringDefault(Constants.IDS_ADDIN_SMS_MSMQUNINSTALL, "<Uninstall>");

            preRequisiteMSMQService.UpdateView();
            preRequisiteMSMQHTTP.UpdateView();
            preRequisiteMSMQTriggers.UpdateView();


        }


        void PreRequisitesUI_Load(object sender, EventArgs e)
        {
            UpdateUI();
        }

        /// <summary>
        /// Reruns UpdateUI when the bound storage item changes, so the rows are redrawn for the new
        /// flags.
        /// </summary>
        private void bindingSource_CurrentChanged(object sender, EventArgs e)
        {
            UpdateUI();
        }

        void preRequisiteMSMQTriggers_ActionClickedEvent()
        {
            // Storage is read fresh on each click; the explicit cast throws InvalidCastException
            // if it is not an IPreRequisitesStorage.
            IPreRequisitesStorage st = (IPreRequisitesStorage)_component.Storage;
            // A click while the feature is not flagged as required does nothing.
            if (st.RequiresMSMQTriggersInstallation)
                _component.OnRequestEnableMSMQTriggersFeature();
        }

        protected void preRequisiteMSMQService_ActionClickedEvent()
        {
            IPreRequisitesStorage st = (IPreRequisitesStorage)_component.Storage;
            if (st.RequiresMSMQServiceInstallation)
                _component.OnRequestEnableMSMQServiceFeature();
        }

        protected void preRequisiteMSMQHTTP_ActionClickedEvent()
        {
            IPreRequisitesStorage st = (IPreRequisitesStorage)_component.Storage;
            if (st.RequiresMSMQHTTPInstallation)
            {
                // Only HTTP asks for confirmation first: the dialog shows the component's display
                // name, is disposed by using, and only OK sends the request.
                using (var dlg = new ConfirmDlg() { DialogCaption = _component.DisplayName})
                if (dlg.ShowDialog() == DialogResult.OK)
                    _component.OnRequestEnableMSMQHTTPFeature();
            }

        }
    }
}
