using System.Drawing;
using System.Windows.Forms;

namespace MeltaTor.AddIns.SmsServiceAddin.Modules.Configuration
{
    partial class AgentConfigurationUI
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AgentConfigurationUI));
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.regActionButton = new System.Windows.Forms.Button();
            this.MGLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // groupBox2
            this.groupBox2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.groupBox2.Controls.Add(this.regActionButton);
            this.groupBox2.Controls.Add(this.MGLabel);
            this.groupBox2.Location = new System.Drawing.Point(4, 4);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(443, 92);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Message Gateway Agent Configuration";
            // regActionButton
            this.regActionButton.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.regActionButton.BackColor = Color.Transparent;
            this.regActionButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("regActionButton.BackgroundImage")));
            this.regActionButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.regActionButton.FlatAppearance.BorderSize = 0;
            this.regActionButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.regActionButton.Location = new System.Drawing.Point(169, 56);
            this.regActionButton.MaximumSize = new System.Drawing.Size(83, 23);
            this.regActionButton.Name = "regActionButton";
            this.regActionButton.Padding = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.regActionButton.Size = new System.Drawing.Size(83, 23);
            this.regActionButton.TabIndex = 1;
            this.regActionButton.Text = "<Register>";
            this.regActionButton.UseVisualStyleBackColor = false;
            this.regActionButton.Click += new System.EventHandler(this.regActionButton_Click);
            // MGLabel
            this.MGLabel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.MGLabel.Location = new System.Drawing.Point(6, 20);
            this.MGLabel.Name = "MGLabel";
            this.MGLabel.Size = new System.Drawing.Size(431, 33);
            this.MGLabel.TabIndex = 0;
            this.MGLabel.Text = "Create the Message Gateway Agent service here by using the \'Register\' button.";
            // AgentConfigurationUI
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.groupBox2);
            this.Name = "AgentConfigurationUI";
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button regActionButton;
        private System.Windows.Forms.Label MGLabel;
    }
}
