/*
 * Displays Message Queuing install status for the SMS tool: on Load it sets every label's text,
 * some fixed and some read from add-in resources with the designer placeholders as fallbacks. The
 * designer binds each Installed label's visibility to a storage flag, and that label is docked
 * over a Not Installed label in the same panel, which shows through when the flag hides it.
 */
using System;
using System.Windows.Forms;

using MeltaTor.Shared.Classes;
using MeltaTor.Shared.Helpers;
using MeltaTor.Shared.Interfaces;

namespace MeltaTor.AddIns.SmsToolAddin.Modules.SmsTool
{
	public partial class SmsToolUI : SmsToolUIBase
	{
		/// Constructor <inheritdoc cref="SmsToolUI" />
		public SmsToolUI()
		{
			// Builds the controls and data bindings; the label texts set here are replaced later,
			// when Load fires.
			this.InitializeComponent();
		}

		/// <summary>
		/// Virtual so a subclass can change the texts; all three Installed/Not Installed pairs
		/// share the same two resource ids.
		/// </summary>
		protected virtual void UpdateUI()
		{
			this.lblTitle.Text = "Send Text Message";
			this.lblProductInstStatus.Text = ResourceAddInHelper.GetStringDefault(Constants.IDS_ADDIN_SMS_PRODUCTS_INSTALLED, "<Product Installation Status>");
			this.lblMSMQStatus.Text = "Message Queuing Server";
			this.lblMSMQInstalled.Text = ResourceAddInHelper.GetStringDefault(Constants.IDS_ADDIN_SMS_INSTALLED, "<Installed>");
			this.lblMSMQNotInstalled.Text = ResourceAddInHelper.GetStringDefault(Constants.IDS_ADDIN_SMS_NOTINSTALLED, "<Not Installed>");
			this.lblMSMQHTTPStatus.Text = "Message Queuing HTTP Support";
			this.lblMSMQHTTPInstalled.Text = ResourceAddInHelper.GetStringDefault(Constants.IDS_ADDIN_SMS_INSTALLED, "<Installed>");
			this.lblMSMQHTTPNotInstalled.Text = ResourceAddInHelper.GetStringDefault(Constants.IDS_ADDIN_SMS_NOTINSTALLED, "<Not Installed>");
			this.lblMSMQTriggersStatus.Text = "Message Queuing Triggers";
			this.lblMSMQTriggersInstalled.Text = ResourceAddInHelper.GetStringDefault(Constants.IDS_ADDIN_SMS_INSTALLED, "<Installed>");
			this.lblMSMQTriggersNotInstalled.Text = ResourceAddInHelper.GetStringDefault(Constants.IDS_ADDIN_SMS_NOTINSTALLED, "<Not Installed>");
		}

		private void SmsToolUI_Load(object sender, EventArgs e)
		{
			this.UpdateUI();
		}
	}
	
	/// Ui base <inheritdoc cref="SmsToolUIBase" />
	public class SmsToolUIBase : ModuleUIBase<IConfigurationComponent, ISmsToolStorage>
	{
	}
}
