namespace MeltaTor.AddIns.SmsServiceAddin.Modules.PreRequisites
{
    partial class PreRequisitesUI
    {

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        private void InitializeComponent()
        {
            this.preRequisiteMSMQHTTP = new MeltaTor.Shared.Controls.PreRequisite();
            this.preRequisiteMSMQService = new MeltaTor.Shared.Controls.PreRequisite();
            this.preRequisites.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            this.SuspendLayout();
            // preRequisites
            this.preRequisites.Controls.Add(this.preRequisiteMSMQService);
            this.preRequisites.Controls.Add(this.preRequisiteMSMQHTTP);
            this.preRequisites.PreReqs = new MeltaTor.Shared.Controls.PreRequisite[] {
            this.preRequisiteMSMQService,
            this.preRequisiteMSMQHTTP};
            // bindingSource
            this.bindingSource.CurrentChanged += new System.EventHandler(this.bindingSource_CurrentChanged);
            // preRequisiteMSMQHTTP
            this.preRequisiteMSMQHTTP.ActionCaption = "Install";
            this.preRequisiteMSMQHTTP.ActionImage = MeltaTor.Shared.Enums.ActionButtonImagesEnum.Generic64Icon;
            this.preRequisiteMSMQHTTP.ActionNotVisible = false;
            this.preRequisiteMSMQHTTP.ActionVisible = true;
            this.preRequisiteMSMQHTTP.Active = true;
            this.preRequisiteMSMQHTTP.AlternativeActionCaption = null;
            this.preRequisiteMSMQHTTP.AlternativeActionView = false;
            this.preRequisiteMSMQHTTP.BackColor = global::System.Drawing.Color.White;
            this.preRequisiteMSMQHTTP.ContentMode = MeltaTor.Shared.Controls.ContentModePreReq.Normal;
            this.preRequisiteMSMQHTTP.DataBindings.Add(new System.Windows.Forms.Binding("ActionVisible", this.bindingSource, "RequiresMSMQHTTPInstallation", true));
            this.preRequisiteMSMQHTTP.DataBindings.Add(new System.Windows.Forms.Binding("IconTypeStop", this.bindingSource, "RequiresMSMQHTTPInstallation", true));
            this.preRequisiteMSMQHTTP.DataBindings.Add(new System.Windows.Forms.Binding("Warning", this.bindingSource, "RequiresMSMQHTTPInstallation", true));
            this.preRequisiteMSMQHTTP.IconType = MeltaTor.Shared.Controls.PreReqIconType.Normal;
            this.preRequisiteMSMQHTTP.IconTypeStop = true;
            this.preRequisiteMSMQHTTP.Location = new System.Drawing.Point(0, 0);
            this.preRequisiteMSMQHTTP.MinimumSize = new System.Drawing.Size(100, 0);
            this.preRequisiteMSMQHTTP.Name = "preRequisiteMSMQHTTP";
            this.preRequisiteMSMQHTTP.NotActive = false;
            this.preRequisiteMSMQHTTP.NotWarning = true;
            this.preRequisiteMSMQHTTP.PreDesc = "<MSMQ Windows feature is required for the VELTADEX SMS provider. You can install it u" +
    "sing the button below>";
            this.preRequisiteMSMQHTTP.PreName = "<MSMQ Windows feature detection>";
            this.preRequisiteMSMQHTTP.PreRequisites = this.preRequisites;
            this.preRequisiteMSMQHTTP.Size = new System.Drawing.Size(402, 91);
            this.preRequisiteMSMQHTTP.TabIndex = 0;
            this.preRequisiteMSMQHTTP.Warning = false;
            this.preRequisiteMSMQHTTP.ActionClickedEvent += new MeltaTor.Shared.Delegates.Proc(this.preRequisiteMSMQHTTP_ActionClickedEvent);
            // preRequisiteMSMQService
            this.preRequisiteMSMQService.ActionCaption = "Install";
            this.preRequisiteMSMQService.ActionImage = MeltaTor.Shared.Enums.ActionButtonImagesEnum.Generic64Icon;
            this.preRequisiteMSMQService.ActionNotVisible = false;
            this.preRequisiteMSMQService.ActionVisible = true;
            this.preRequisiteMSMQService.Active = true;
            this.preRequisiteMSMQService.AlternativeActionCaption = null;
            this.preRequisiteMSMQService.AlternativeActionView = false;
            this.preRequisiteMSMQService.BackColor = global::System.Drawing.Color.White;
            this.preRequisiteMSMQService.ContentMode = MeltaTor.Shared.Controls.ContentModePreReq.Normal;
            this.preRequisiteMSMQService.DataBindings.Add(new System.Windows.Forms.Binding("ActionVisible", this.bindingSource, "RequiresMSMQServiceInstallation", true));
            this.preRequisiteMSMQService.DataBindings.Add(new System.Windows.Forms.Binding("IconTypeStop", this.bindingSource, "RequiresMSMQServiceInstallation", true));
            this.preRequisiteMSMQService.DataBindings.Add(new System.Windows.Forms.Binding("Warning", this.bindingSource, "RequiresMSMQServiceInstallation", true));
            this.preRequisiteMSMQService.IconType = MeltaTor.Shared.Controls.PreReqIconType.Normal;
            this.preRequisiteMSMQService.IconTypeStop = true;
            this.preRequisiteMSMQService.Location = new System.Drawing.Point(0, 0);
            this.preRequisiteMSMQService.MinimumSize = new System.Drawing.Size(100, 0);
            this.preRequisiteMSMQService.Name = "preRequisiteMSMQService";
            this.preRequisiteMSMQService.NotActive = false;
            this.preRequisiteMSMQService.NotWarning = true;
            this.preRequisiteMSMQService.PreDesc = "<MSMQ Windows feature is required for the VELTADEX SMS provider. You can install it u" +
    "sing the button below>";
            this.preRequisiteMSMQService.PreName = "<MSMQ Windows feature detection>";
            this.preRequisiteMSMQService.PreRequisites = this.preRequisites;
            this.preRequisiteMSMQService.Size = new System.Drawing.Size(402, 91);
            this.preRequisiteMSMQService.TabIndex = 0;
            this.preRequisiteMSMQService.Warning = false;
            this.preRequisiteMSMQService.ActionClickedEvent += new MeltaTor.Shared.Delegates.Proc(this.preRequisiteMSMQService_ActionClickedEvent);

            // PreRequisitesUI
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Name = "PreRequisitesUI";
            this.Load += new System.EventHandler(this.PreRequisitesUI_Load);
            this.preRequisites.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private Shared.Controls.PreRequisite preRequisiteMSMQHTTP;
        private Shared.Controls.PreRequisite preRequisiteMSMQService;
    }
}
