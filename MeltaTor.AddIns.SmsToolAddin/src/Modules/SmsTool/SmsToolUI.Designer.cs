using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MeltaTor.AddIns.SmsToolAddin.Modules.SmsTool
{
	public partial class SmsToolUI
	{
		/// <summary> Required designer variable. </summary>
		private System.ComponentModel.IContainer components;
		/// <summary> <see cref="lblDetection" /> </summary>
		private Label lblDetection;
		/// <summary> <see cref="lblTitle" /> </summary>
		private Label lblTitle;
		/// <summary> <see cref="tlpControlHost" />. </summary>
		private TableLayoutPanel tlpControlHost;
		/// <summary> <see cref="pnlLabelhost" /> </summary>
		private Panel pnlLabelhost;
		/// <summary> <see cref="pnlHTTPLabelhost" /> </summary>
		private Panel pnlHTTPLabelhost;
		private Panel pnlTriggersLabelhost;
		/// <summary> <see cref="lblMSMQInstalled" /> </summary>
		private Label lblMSMQInstalled;
		/// <summary> <see cref="lblMSMQNotInstalled" /> </summary>
		private Label lblMSMQNotInstalled;
		/// <summary> <see cref="lblMSMQStatus" /> </summary>
		private Label lblMSMQStatus;
		/// <summary> The Version </summary>
		private Label lblMSMQVersion;
		/// <summary> <see cref="lblMSMQHTTPInstalled" /> </summary>
		private Label lblMSMQHTTPInstalled;
		/// <summary> <see cref="lblMSMQHTTPNotInstalled" /> </summary>
		private Label lblMSMQHTTPNotInstalled;
		/// <summary> <see cref="lblMSMQHTTPStatus" /> </summary>
		private Label lblMSMQHTTPStatus;
		/// <summary> The Version </summary>
		private Label lblMSMQHTTPVersion;

		private Label lblMSMQTriggersInstalled;

		private Label lblMSMQTriggersNotInstalled;

		private Label lblMSMQTriggersStatus;

		private Label lblMSMQTriggersVersion;
		/// <summary> <see cref="lblProductInstStatus" /> </summary>
		private Label lblProductInstStatus;

		/// <summary> Clean up any resources being used. </summary>
		/// <param name="disposing"> true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary> Required method for Designer support - do not modify the contents of this method with the code editor. </summary>
		private void InitializeComponent()
		{
			this.lblDetection = new System.Windows.Forms.Label();
			this.lblTitle = new System.Windows.Forms.Label();
			this.tlpControlHost = new System.Windows.Forms.TableLayoutPanel();
			this.lblProductInstStatus = new System.Windows.Forms.Label();
			this.pnlLabelhost = new System.Windows.Forms.Panel();
			this.pnlHTTPLabelhost = new System.Windows.Forms.Panel();
			this.pnlTriggersLabelhost = new System.Windows.Forms.Panel();
			this.lblMSMQInstalled = new System.Windows.Forms.Label();
			this.lblMSMQNotInstalled = new System.Windows.Forms.Label();
			this.lblMSMQVersion = new System.Windows.Forms.Label();
			this.lblMSMQStatus = new System.Windows.Forms.Label();
			this.lblMSMQHTTPInstalled = new System.Windows.Forms.Label();
			this.lblMSMQHTTPNotInstalled = new System.Windows.Forms.Label();
			this.lblMSMQHTTPStatus = new System.Windows.Forms.Label();
			this.lblMSMQHTTPVersion = new System.Windows.Forms.Label();
			this.lblMSMQTriggersInstalled = new System.Windows.Forms.Label();
			this.lblMSMQTriggersNotInstalled = new System.Windows.Forms.Label();
			this.lblMSMQTriggersStatus = new System.Windows.Forms.Label();
			this.lblMSMQTriggersVersion = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
			this.tlpControlHost.SuspendLayout();
			this.pnlLabelhost.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblDetection
			// 
			this.lblDetection.Anchor = ((System.Windows.Forms.AnchorStyles)
				((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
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
			this.lblTitle.Text = "<Send SMS tool>";
			// 
			// tlpControlHost
			// 
			this.tlpControlHost.Anchor = ((System.Windows.Forms.AnchorStyles)
				((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.tlpControlHost.AutoSize = true;
			this.tlpControlHost.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.tlpControlHost.ColumnCount = 5;
			this.tlpControlHost.ColumnStyles.Add(
				new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 180F));
			this.tlpControlHost.ColumnStyles.Add(
				new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 8F));
			this.tlpControlHost.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlpControlHost.ColumnStyles.Add(
				new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 8F));
			this.tlpControlHost.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tlpControlHost.Controls.Add(this.lblProductInstStatus, 0, 0);
			this.tlpControlHost.Controls.Add(this.pnlLabelhost, 2, 2);
			this.tlpControlHost.Controls.Add(this.lblMSMQVersion, 4, 2);
			this.tlpControlHost.Controls.Add(this.lblMSMQStatus, 0, 2);
			this.tlpControlHost.Controls.Add(this.pnlHTTPLabelhost, 2, 3);
			this.tlpControlHost.Controls.Add(this.lblMSMQHTTPVersion, 4, 3);
			this.tlpControlHost.Controls.Add(this.lblMSMQHTTPStatus, 0, 3);
			this.tlpControlHost.Controls.Add(this.pnlTriggersLabelhost, 2, 4);
			this.tlpControlHost.Controls.Add(this.lblMSMQTriggersVersion, 4, 4);
			this.tlpControlHost.Controls.Add(this.lblMSMQTriggersStatus, 0, 4);
			this.tlpControlHost.Location = new System.Drawing.Point(25, 35);
			this.tlpControlHost.Name = "tlpControlHost";
			this.tlpControlHost.RowCount = 7;
			this.tlpControlHost.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tlpControlHost.RowStyles.Add(
				new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
			this.tlpControlHost.RowStyles.Add(
				new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tlpControlHost.RowStyles.Add(
				new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tlpControlHost.RowStyles.Add(
				new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tlpControlHost.RowStyles.Add(
				new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tlpControlHost.RowStyles.Add(
				new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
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
			// pnlTriggersLabelhost
			// 
			this.pnlTriggersLabelhost.Controls.Add(this.lblMSMQTriggersInstalled);
			this.pnlTriggersLabelhost.Controls.Add(this.lblMSMQTriggersNotInstalled);
			this.pnlTriggersLabelhost.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlTriggersLabelhost.Location = new System.Drawing.Point(191, 26);
			this.pnlTriggersLabelhost.Name = "pnlTriggersLabelhost";
			this.pnlTriggersLabelhost.Size = new System.Drawing.Size(114, 14);
			this.pnlTriggersLabelhost.TabIndex = 1;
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
			// lblMSMQTriggersInstalled
			// 
			this.lblMSMQTriggersInstalled.DataBindings.Add(new System.Windows.Forms.Binding("Visible", this.bindingSource, "IsMSMQTriggersInstalled", true));
			this.lblMSMQTriggersInstalled.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblMSMQTriggersInstalled.Location = new System.Drawing.Point(0, 0);
			this.lblMSMQTriggersInstalled.Name = "lblMSMQTriggersInstalled";
			this.lblMSMQTriggersInstalled.Size = new System.Drawing.Size(114, 14);
			this.lblMSMQTriggersInstalled.TabIndex = 0;
			this.lblMSMQTriggersInstalled.Text = "<Installed>";
			this.lblMSMQTriggersInstalled.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblMSMQTriggersNotInstalled
			// 
			this.lblMSMQTriggersNotInstalled.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblMSMQTriggersNotInstalled.Location = new System.Drawing.Point(0, 0);
			this.lblMSMQTriggersNotInstalled.Name = "lblMSMQTriggersNotInstalled";
			this.lblMSMQTriggersNotInstalled.Size = new System.Drawing.Size(114, 14);
			this.lblMSMQTriggersNotInstalled.TabIndex = 1;
			this.lblMSMQTriggersNotInstalled.Text = "<Not Installed>";
			this.lblMSMQTriggersNotInstalled.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblMSMQTriggersVersion
			// 
			this.lblMSMQTriggersVersion.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblMSMQTriggersVersion.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSource, "VersionMSMQ", true));
			this.lblMSMQTriggersVersion.Location = new System.Drawing.Point(319, 26);
			this.lblMSMQTriggersVersion.Name = "lblMSMQTriggersVersion";
			this.lblMSMQTriggersVersion.Size = new System.Drawing.Size(75, 14);
			this.lblMSMQTriggersVersion.TabIndex = 2;
			this.lblMSMQTriggersVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lblMSMQTriggersStatus
			// 
			this.lblMSMQTriggersStatus.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.lblMSMQTriggersStatus.Location = new System.Drawing.Point(3, 26);
			this.lblMSMQTriggersStatus.Name = "lblMSMQTriggersStatus";
			this.lblMSMQTriggersStatus.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
			this.lblMSMQTriggersStatus.Size = new System.Drawing.Size(153, 13);
			this.lblMSMQTriggersStatus.TabIndex = 0;
			this.lblMSMQTriggersStatus.Text = "<MSMQ status>";
			this.lblMSMQTriggersStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// SmsToolUI
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tlpControlHost);
			this.Controls.Add(this.lblDetection);
			this.Controls.Add(this.lblTitle);
			this.Name = "SmsToolUI";
			this.Load += new System.EventHandler(this.SmsToolUI_Load);
			((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
			this.tlpControlHost.ResumeLayout(false);
			this.tlpControlHost.PerformLayout();
			this.pnlLabelhost.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
