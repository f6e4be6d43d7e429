/*
 * Shows two MSMQ prerequisite rows, one for the server feature and one for HTTP. Each row's
 * warning, stop icon and action-button visibility are bound to the storage's matching Requires
 * flag. Captions and descriptions replace the designer's placeholder texts on Load and again
 * whenever the binding source's current item changes, and each row's view is then refreshed. A
 * row's action click asks the component to enable its feature only while the matching flag is
 * still true, and the HTTP request also needs the user's confirmation first.
 */
using MeltaTor.AddIns.SmsServiceAddin.ConfirmationDialog;
using MeltaTor.Shared.Controls;
using MeltaTor.Shared.Helpers;

namespace MeltaTor.AddIns.SmsServiceAddin.Modules.PreRequisites
{
    public partial class PreRequisitesUI : PreRequisitesUIBase
    {

        public PreRequisitesUI()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Being virtual, a subclass may override it. Only the service row gets an alternative
        /// caption. UpdateView runs last so both rows redraw with the texts already set.
        /// </summary>
        protected virtual void UpdateUI()
        {
            preRequisiteMSMQService.PreName = "Microsoft Message Queuing Server Feature Configuration Check";
            preRequisiteMSMQService.PreDesc = "The Microsoft Message Queuing (MSMQ) Server Feature is required to process messages to the JalviTo Message Gateway. Click 'Install' if not installed.";
            preRequisiteMSMQService.ActionCaption = ResourceAddInHelper.GetStringDefault(Constants.IDS_ADDIN_SMS_MSMQINSTALL, "<Install>");
            preRequisiteMSMQService.AlternativeActionCaption = ResourceAddInHelper.GetStringDefault(Constants.IDS_ADDIN_SMS_MSMQUNINSTALL, "<Uninstall>");

            preRequisiteMSMQHTTP.PreName = "Microsoft Message Queuing HTTP Feature Configuration Check";
            preRequisiteMSMQHTTP.PreDesc = "The Microsoft Message Queuing (MSMQ) HTTP Feature is required to communicate to the JalviTo Message Gateway Agent. Click 'Install' if not installed.";
            preRequisiteMSMQHTTP.ActionCaption = ResourceAddInHelper.GetStringDefault(Constants.IDS_ADDIN_SMS_MSMQINSTALL, "<Install>");

            preRequisiteMSMQService.UpdateView();
            preRequisiteMSMQHTTP.UpdateView();


        }
   
        private void PreRequisitesUI_Load(object sender, System.EventArgs e)
        {
            UpdateUI();
        }

        private void bindingSource_CurrentChanged(object sender, System.EventArgs e)
        {
            UpdateUI();
        }

        protected void preRequisiteMSMQService_ActionClickedEvent()
        {
            // The flag is checked again, so a click does nothing once the feature no longer needs
            // installing.
            if (((Storage)_component.Storage).RequiresMSMQServiceInstallation)
            {
                _component.OnRequestEnableMSMQServiceFeature();
            }
        }

        protected void preRequisiteMSMQHTTP_ActionClickedEvent()
        {
            if (((Storage)_component.Storage).RequiresMSMQHTTPInstallation)
            {
                using (ConfirmDlg confirmDlg = new ConfirmDlg
                {
                    DialogCaption = _component.DisplayName
                })
                {
                    // Any result other than OK, including closing the dialog, leaves the HTTP
                    // feature unchanged.
                    if (confirmDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        _component.OnRequestEnableMSMQHTTPFeature();
                    }
                }
            }
        }
    }
}
