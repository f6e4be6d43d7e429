/*
 * Shows whether message queuing, its HTTP support and the integration agent are present, as rows
 * in a table layout. Status flags and version strings come from the base class's bindingSource
 * through data bindings set up in InitializeComponent. The constructor builds the controls, then
 * the Load event calls UpdateUI to put in the display texts, which a subclass can override.
 * Disposal of child controls is left to the base class.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MeltaTor.Shared.Helpers;

namespace MeltaTor.AddIns.SmsServiceAddin.Modules.SmsService
{
    /// <summary>
    /// Status page for the gateway agent's prerequisites. Each "Installed" label and its "Not
    /// Installed" partner both fill the same panel. The one added first sits on top, so the bound
    /// Visible value of the "Installed" label alone decides which text shows.
    /// </summary>
    public class SmsServiceUI : SmsServiceUIBase
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Keeps its "&lt;Send SMS&gt;" placeholder because UpdateUI never sets it. It lies under
        /// the table, which is added to Controls first and so is drawn in front where the two
        /// overlap.
        /// </summary>
        private System.Windows.Forms.Label lblDetection;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.TableLayoutPanel tlpControlHost;
        private System.Windows.Forms.Panel pnlLabelhost;
        private System.Windows.Forms.Panel pnlHTTPLabelhost;
        private System.Windows.Forms.Panel pnlIntegrationServiceLabelhost;
        /// <summary>
        /// Visible is bound to IsMSMQServiceInstalled, while lblMSMQNotInstalled has no binding and
        /// stays visible beneath it.
        /// </summary>
        private System.Windows.Forms.Label lblMSMQInstalled;
        private System.Windows.Forms.Label lblMSMQNotInstalled;
        private System.Windows.Forms.Label lblMSMQStatus;
        private System.Windows.Forms.Label lblMSMQVersion;
        private System.Windows.Forms.Label lblMSMQHTTPInstalled;
        private System.Windows.Forms.Label lblMSMQHTTPNotInstalled;
        private System.Windows.Forms.Label lblMSMQHTTPStatus;
        /// <summary>
        /// Text is bound to VersionMSMQ, the same property as lblMSMQVersion, so both rows show one
        /// value.
        /// </summary>
        private System.Windows.Forms.Label lblMSMQHTTPVersion;
        private System.Windows.Forms.Label lblIntegrationServiceInstalled;
        private System.Windows.Forms.Label lblIntegrationServiceNotInstalled;
        private System.Windows.Forms.Label lblIntegrationServiceStatus;
        /// <summary>
        /// Text is bound to AgentVersion.
        /// </summary>
        private System.Windows.Forms.Label lblIntegrationServiceVersion;
        /// <summary>
        /// Header in table row 0. Row 1 is a fixed 10-pixel gap, and the status rows are 2, 3 and
        /// 5.
        /// </summary>
        private System.Windows.Forms.Label lblProductInstStatus;

        public SmsServiceUI()
        {
            // Creates every label that UpdateUI writes to, so it must come before Load.
            InitializeComponent();
        }

        /// <summary>
        /// Runs on Load, after InitializeComponent, so these texts replace the bracketed designer
        /// placeholders. The integration service strings are fixed English, not resource lookups.
        /// </summary>
        protected virtual void UpdateUI()
        {
            this.lblTitle.Text = "Message Gateway Agent";
            // The fallback argument is the same bracketed text that the designer set.
            lblProductInstStatus.Text = ResourceAddInHelper.GetStringDefault(
                Constants.IDS_ADDIN_SMS_PRODUCTS_INSTALLED, "<Product Installation Status>");
            lblMSMQStatus.Text = "Message Queuing Server";
            lblMSMQInstalled.Text = ResourceAddInHelper.GetStringDefault(
                Constants.IDS_ADDIN_SMS_INSTALLED, "<Installed>");
            lblMSMQNotInstalled.Text = ResourceAddInHelper.GetStringDefault(
                Constants.IDS_ADDIN_SMS_NOTINSTALLED, "<Not Installed>");
            lblMSMQHTTPStatus.Text = "Message Queuing HTTP Support";
            lblMSMQHTTPInstalled.Text = ResourceAddInHelper.GetStringDefault(
                Constants.IDS_ADDIN_SMS_INSTALLED, "<Installed>");
            lblMSMQHTTPNotInstalled.Text = ResourceAddInHelper.GetStringDefault(
                Constants.IDS_ADDIN_SMS_NOTINSTALLED, "<Not Installed>");
            lblIntegrationServiceStatus.Text = "Integration Agent Service";
            lblIntegrationServiceInstalled.Text = "Registered";
            lblIntegrationServiceNotInstalled.Text = "Not Registered";
        }

        private void SmsServiceUI_Load(object sender, EventArgs e)
        {
            // Because UpdateUI is virtual, a subclass override runs here instead.
            UpdateUI();
        }

        #region Auto generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is never assigned in this class, so this branch is skipped; child
            // controls are still disposed by the base.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Runs whether or not components was set, so base cleanup always happens.
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblDetection = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.tlpControlHost = new System.Windows.Forms.TableLayoutPanel();
            this.lblProductInstStatus = new System.Windows.Forms.Label();
            this.pnlLabelhost = new System.Windows.Forms.Panel();
            this.pnlHTTPLabelhost = new System.Windows.Forms.Panel();
            this.pnlIntegrationServiceLabelhost = new System.Windows.Forms.Panel();
            this.lblMSMQInstalled = new System.Windows.Forms.Label();
            this.lblMSMQNotInstalled = new System.Windows.Forms.Label();
            this.lblMSMQVersion = new System.Windows.Forms.Label();
            this.lblMSMQStatus = new System.Windows.Forms.Label();
            this.lblMSMQHTTPInstalled = new System.Windows.Forms.Label();
            this.lblMSMQHTTPNotInstalled = new System.Windows.Forms.Label();
            this.lblMSMQHTTPStatus = new System.Windows.Forms.Label();
            this.lblMSMQHTTPVersion = new System.Windows.Forms.Label();
            this.lblIntegrationServiceInstalled = new System.Windows.Forms.Label();
            this.lblIntegrationServiceNotInstalled = new System.Windows.Forms.Label();
            this.lblIntegrationServiceStatus = new System.Windows.Forms.Label();
            this.lblIntegrationServiceVersion = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            this.tlpControlHost.SuspendLayout();
            this.pnlLabelhost.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblDetection
            // 
            this.lblDetection.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDetection.Location = new System.Drawing.Point(25, 45);
            this.lblDetection.Name = "lblDetection";
            this.lblDetection.Size = new System.Drawing.Size(394, 45);
            this.lblDetection.TabIndex = 3;
            this.lblDetection.Text = "<Send SMS>";
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Location = new System.Drawing.Point(15, 9);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(84, 13);
            this.lblTitle.TabIndex = 2;
            this.lblTitle.Text = "<Send SMS tool tool>";
            // 
            // tlpControlHost
            // 
            this.tlpControlHost.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpControlHost.AutoSize = true;
            this.tlpControlHost.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tlpControlHost.ColumnCount = 5;
            this.tlpControlHost.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 180));
            this.tlpControlHost.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tlpControlHost.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpControlHost.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tlpControlHost.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpControlHost.Controls.Add(this.lblProductInstStatus, 0, 0);
            this.tlpControlHost.Controls.Add(this.pnlLabelhost, 2, 2);
            this.tlpControlHost.Controls.Add(this.lblMSMQVersion, 4, 2);
            this.tlpControlHost.Controls.Add(this.lblMSMQStatus, 0, 2);
            this.tlpControlHost.Controls.Add(this.pnlHTTPLabelhost, 2, 3);
            this.tlpControlHost.Controls.Add(this.lblMSMQHTTPVersion, 4, 3);
            this.tlpControlHost.Controls.Add(this.lblMSMQHTTPStatus, 0, 3);
            this.tlpControlHost.Controls.Add(this.pnlIntegrationServiceLabelhost, 2, 5);
            this.tlpControlHost.Controls.Add(this.lblIntegrationServiceVersion, 4, 5);
            this.tlpControlHost.Controls.Add(this.lblIntegrationServiceStatus, 0, 5);
            this.tlpControlHost.Location = new System.Drawing.Point(25, 35);
            this.tlpControlHost.Name = "tlpControlHost";
            this.tlpControlHost.RowCount = 7;
            this.tlpControlHost.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpControlHost.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tlpControlHost.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpControlHost.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpControlHost.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpControlHost.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpControlHost.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpControlHost.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpControlHost.Size = new System.Drawing.Size(397, 239);
            this.tlpControlHost.TabIndex = 5;
            // 
            // lblProductInstStatus
            // 
            this.lblProductInstStatus.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblProductInstStatus.AutoSize = true;
            this.lblProductInstStatus.Location = new System.Drawing.Point(3, 0);
            this.lblProductInstStatus.Name = "lblProductInstStatus";
            this.lblProductInstStatus.Size = new System.Drawing.Size(142, 13);
            this.lblProductInstStatus.TabIndex = 6;
            this.lblProductInstStatus.Text = "<Product Installation Status>";
            // 
            // pnlLabelhost
            // 
            this.pnlLabelhost.Controls.Add(this.lblMSMQInstalled);
            this.pnlLabelhost.Controls.Add(this.lblMSMQNotInstalled);
            this.pnlLabelhost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLabelhost.Location = new System.Drawing.Point(191, 26);
            this.pnlLabelhost.Name = "pnlLabelhost";
            this.pnlLabelhost.Size = new System.Drawing.Size(114, 14);
            this.pnlLabelhost.TabIndex = 1;
            // 
            // pnlHTTPLabelhost
            // 
            this.pnlHTTPLabelhost.Controls.Add(this.lblMSMQHTTPInstalled);
            this.pnlHTTPLabelhost.Controls.Add(this.lblMSMQHTTPNotInstalled);
            this.pnlHTTPLabelhost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlHTTPLabelhost.Location = new System.Drawing.Point(191, 26);
            this.pnlHTTPLabelhost.Name = "pnlHTTPLabelhost";
            this.pnlHTTPLabelhost.Size = new System.Drawing.Size(114, 14);
            this.pnlHTTPLabelhost.TabIndex = 1;
            // 
            // pnlIntegrationServiceLabelhost
            // 
            this.pnlIntegrationServiceLabelhost.Controls.Add(this.lblIntegrationServiceInstalled);
            this.pnlIntegrationServiceLabelhost.Controls.Add(this.lblIntegrationServiceNotInstalled);
            this.pnlIntegrationServiceLabelhost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlIntegrationServiceLabelhost.Location = new System.Drawing.Point(191, 26);
            this.pnlIntegrationServiceLabelhost.Name = "pnlIntegrationServiceLabelhost";
            this.pnlIntegrationServiceLabelhost.Size = new System.Drawing.Size(114, 14);
            this.pnlIntegrationServiceLabelhost.TabIndex = 1;
            // 
            // lblMSMQInstalled
            // 
            this.lblMSMQInstalled.DataBindings.Add(new System.Windows.Forms.Binding("Visible", this.bindingSource, "IsMSMQServiceInstalled", true));
            this.lblMSMQInstalled.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMSMQInstalled.Location = new System.Drawing.Point(0, 0);
            this.lblMSMQInstalled.Name = "lblMSMQInstalled";
            this.lblMSMQInstalled.Size = new System.Drawing.Size(114, 14);
            this.lblMSMQInstalled.TabIndex = 0;
            this.lblMSMQInstalled.Text = "<Installed>";
            this.lblMSMQInstalled.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblMSMQNotInstalled
            // 
            this.lblMSMQNotInstalled.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMSMQNotInstalled.Location = new System.Drawing.Point(0, 0);
            this.lblMSMQNotInstalled.Name = "lblMSMQNotInstalled";
            this.lblMSMQNotInstalled.Size = new System.Drawing.Size(114, 14);
            this.lblMSMQNotInstalled.TabIndex = 1;
            this.lblMSMQNotInstalled.Text = "<Not Installed>";
            this.lblMSMQNotInstalled.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblMSMQVersion
            // 
            this.lblMSMQVersion.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblMSMQVersion.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSource, "VersionMSMQ", true));
            this.lblMSMQVersion.Location = new System.Drawing.Point(319, 26);
            this.lblMSMQVersion.Name = "lblMSMQVersion";
            this.lblMSMQVersion.Size = new System.Drawing.Size(75, 14);
            this.lblMSMQVersion.TabIndex = 2;
            this.lblMSMQVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblMSMQStatus
            // 
            this.lblMSMQStatus.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblMSMQStatus.Location = new System.Drawing.Point(3, 26);
            this.lblMSMQStatus.Name = "lblMSMQStatus";
            this.lblMSMQStatus.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.lblMSMQStatus.Size = new System.Drawing.Size(153, 13);
            this.lblMSMQStatus.TabIndex = 0;
            this.lblMSMQStatus.Text = "<MSMQ status>";
            this.lblMSMQStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblMSMQHTTPInstalled
            // 
            this.lblMSMQHTTPInstalled.DataBindings.Add(new System.Windows.Forms.Binding("Visible", this.bindingSource, "IsMSMQHTTPInstalled", true));
            this.lblMSMQHTTPInstalled.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMSMQHTTPInstalled.Location = new System.Drawing.Point(0, 0);
            this.lblMSMQHTTPInstalled.Name = "lblMSMQHTTPInstalled";
            this.lblMSMQHTTPInstalled.Size = new System.Drawing.Size(114, 14);
            this.lblMSMQHTTPInstalled.TabIndex = 0;
            this.lblMSMQHTTPInstalled.Text = "<Installed>";
            this.lblMSMQHTTPInstalled.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblMSMQHTTPNotInstalled
            // 
            this.lblMSMQHTTPNotInstalled.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMSMQHTTPNotInstalled.Location = new System.Drawing.Point(0, 0);
            this.lblMSMQHTTPNotInstalled.Name = "lblMSMQHTTPNotInstalled";
            this.lblMSMQHTTPNotInstalled.Size = new System.Drawing.Size(114, 14);
            this.lblMSMQHTTPNotInstalled.TabIndex = 1;
            this.lblMSMQHTTPNotInstalled.Text = "<Not Installed>";
            this.lblMSMQHTTPNotInstalled.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblMSMQHTTPVersion
            // 
            this.lblMSMQHTTPVersion.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblMSMQHTTPVersion.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSource, "VersionMSMQ", true));
            this.lblMSMQHTTPVersion.Location = new System.Drawing.Point(319, 26);
            this.lblMSMQHTTPVersion.Name = "lblMSMQHTTPVersion";
            this.lblMSMQHTTPVersion.Size = new System.Drawing.Size(75, 14);
            this.lblMSMQHTTPVersion.TabIndex = 2;
            this.lblMSMQHTTPVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblMSMQHTTPStatus
            // 
            this.lblMSMQHTTPStatus.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblMSMQHTTPStatus.Location = new System.Drawing.Point(3, 26);
            this.lblMSMQHTTPStatus.Name = "lblMSMQHTTPStatus";
            this.lblMSMQHTTPStatus.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.lblMSMQHTTPStatus.Size = new System.Drawing.Size(153, 13);
            this.lblMSMQHTTPStatus.TabIndex = 0;
            this.lblMSMQHTTPStatus.Text = "<MSMQ status>";
            this.lblMSMQHTTPStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblIntegrationServiceInstalled
            // 
            this.lblIntegrationServiceInstalled.DataBindings.Add(new System.Windows.Forms.Binding("Visible", this.bindingSource, "IsSMSAgentRegistered", true));
            this.lblIntegrationServiceInstalled.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblIntegrationServiceInstalled.Location = new System.Drawing.Point(0, 0);
            this.lblIntegrationServiceInstalled.Name = "lblIntegrationServiceInstalled";
            this.lblIntegrationServiceInstalled.Size = new System.Drawing.Size(114, 14);
            this.lblIntegrationServiceInstalled.TabIndex = 0;
            this.lblIntegrationServiceInstalled.Text = "<Registered>";
            this.lblIntegrationServiceInstalled.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblIntegrationServiceNotInstalled
            // 
            this.lblIntegrationServiceNotInstalled.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblIntegrationServiceNotInstalled.Location = new System.Drawing.Point(0, 0);
            this.lblIntegrationServiceNotInstalled.Name = "lblIntegrationServiceNotInstalled";
            this.lblIntegrationServiceNotInstalled.Size = new System.Drawing.Size(114, 14);
            this.lblIntegrationServiceNotInstalled.TabIndex = 1;
            this.lblIntegrationServiceNotInstalled.Text = "<Not Registered>";
            this.lblIntegrationServiceNotInstalled.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblIntegrationServiceVersion
            // 
            this.lblIntegrationServiceVersion.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblIntegrationServiceVersion.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSource, "AgentVersion", true));
            this.lblIntegrationServiceVersion.Location = new System.Drawing.Point(319, 26);
            this.lblIntegrationServiceVersion.Name = "lblIntegrationServiceVersion";
            this.lblIntegrationServiceVersion.Size = new System.Drawing.Size(75, 14);
            this.lblIntegrationServiceVersion.TabIndex = 2;
            this.lblIntegrationServiceVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblIntegrationServiceStatus
            // 
            this.lblIntegrationServiceStatus.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblIntegrationServiceStatus.Location = new System.Drawing.Point(3, 26);
            this.lblIntegrationServiceStatus.Name = "lblIntegrationServiceStatus";
            this.lblIntegrationServiceStatus.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.lblIntegrationServiceStatus.Size = new System.Drawing.Size(153, 13);
            this.lblIntegrationServiceStatus.TabIndex = 0;
            this.lblIntegrationServiceStatus.Text = "<MSMQ status>";
            this.lblIntegrationServiceStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // SmsServiceUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpControlHost);
            this.Controls.Add(this.lblDetection);
            this.Controls.Add(this.lblTitle);
            this.Name = "SmsServiceUI";
            this.Load += new System.EventHandler(this.SmsServiceUI_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            this.tlpControlHost.ResumeLayout(false);
            this.tlpControlHost.PerformLayout();
            this.pnlLabelhost.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        #endregion
    }
}
