/*
 * Lets the user register or unregister the agent from one button whose caption follows the
 * storage's IsSMSAgentRegistered flag. The caption is set on Load and set again after each click,
 * once the component's register or unregister request has returned.
 */
using System;
using MeltaTor.Shared.Helpers;

namespace MeltaTor.AddIns.SmsServiceAddin.Modules.Configuration
{
    public partial class AgentConfigurationUI : AgentConfigurationUIBase
    {
        public AgentConfigurationUI()
        {
            InitializeComponent();
            Load += delegate { RefreshUI(); };
        }

        public void RefreshUI()
        {
            if (((Storage)_component.Storage).IsSMSAgentRegistered)
            {
                regActionButton.Text = "Unregister";
            }
            else
            {
                regActionButton.Text = "Register";
            }
        }

        private void regActionButton_Click(object sender, EventArgs e)
        {
            if (((Storage)_component.Storage).IsSMSAgentRegistered)
            {
                _component.OnRequestUnregisterAgent();
            }
            else
            {
                _component.OnRequestRegisterAgent();
            }
            // The flag is read again here, so the caption changes only if the request changed the
            // stored state.
            RefreshUI();
        }
    }
}
