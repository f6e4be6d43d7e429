/*
 * Shows a fixed-size confirmation form listing a hard-coded tree of web server role services, with
 * Install and Cancel buttons. Callers can replace the caption, title and description through
 * write-only properties before showing it, and read DialogResult afterwards.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MeltaTor.AddIns.SmsServiceAddin.ConfirmationDialog
{
    public class ConfirmDlg : Form
    {
        private IContainer components;
        private Button installBtn;
        private Button cancelBtn;
        private TreeView featuresView;
        private Label descriptionLbl;
        private Label titleLbl;

        public ConfirmDlg()
        {
            // ExpandAll has to run after InitializeComponent, because the nodes are only added to
            // the tree there.
            InitializeComponent();

            // Expand all nodes in the tree view
            featuresView.ExpandAll();
        }

        public string DialogCaption
        {
            set { this.Text = value; }
        }
        
        public string TitleText
        {
            set { titleLbl.Text = value; }
        }
        
        public string DescriptionText
        {
            set { descriptionLbl.Text = value; }
        }

        private void installBtn_Click(object sender, EventArgs e)
        {
            // OK is what lets a ShowDialog caller tell Install apart from Cancel.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void cancelBtn_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Nodes are built leaves first, since each parent TreeNode takes its children array in its
        /// constructor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ConfirmDlg));
            TreeNode defaultDocumentNode = new TreeNode("Default Document");
            TreeNode directoryBrowsingNode = new TreeNode("Directory Browsing");
            TreeNode httpErrorsNode = new TreeNode("HTTP Errors");
            TreeNode httpRedirectionNode = new TreeNode("HTTP Redirection");
            TreeNode staticContentNode = new TreeNode("Static Content");
            TreeNode commonHttpNode = new TreeNode("Common HTTP Features",
                new TreeNode[] { defaultDocumentNode, directoryBrowsingNode, httpErrorsNode, httpRedirectionNode, staticContentNode });
            TreeNode httpLoggingNode = new TreeNode("HTTP Logging");
            TreeNode tracingNode = new TreeNode("Tracing");
            TreeNode loggingToolsNode = new TreeNode("Logging Tools");
            TreeNode requestMonitorNode = new TreeNode("Request Monitor");
            TreeNode healthNode = new TreeNode("Health and Diagnostic",
                new TreeNode[] { httpLoggingNode, tracingNode, loggingToolsNode, requestMonitorNode });
            TreeNode isapiNode = new TreeNode("ISAPI Extensions");
            TreeNode appDevelopmentNode = new TreeNode("Application Development", new TreeNode[] { isapiNode });
            TreeNode compressionNode = new TreeNode("Static Content Compression");
            TreeNode performanceNode = new TreeNode("Performance", new TreeNode[] { compressionNode });
            TreeNode webServerNode = new TreeNode("Web Server",
                new TreeNode[] { commonHttpNode, healthNode, appDevelopmentNode, performanceNode });
            TreeNode metabaseNode = new TreeNode("IIS 6 Metabase Compatibility");
            TreeNode managementCompatNode = new TreeNode("IIS 6 Management Compatibility", new TreeNode[] { metabaseNode });
            TreeNode managementToolsNode = new TreeNode("Management Tools", new TreeNode[] { managementCompatNode });
            TreeNode iisNode = new TreeNode("Web Server (IIS)", new TreeNode[] { webServerNode, managementToolsNode });

            installBtn = new Button();
            cancelBtn = new Button();
            featuresView = new TreeView();
            descriptionLbl = new Label();
            titleLbl = new Label();
            this.SuspendLayout();

            // installBtn
            installBtn.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            installBtn.BackgroundImage = (Image)resources.GetObject("installBtn.BackgroundImage");
            installBtn.BackgroundImageLayout = ImageLayout.Stretch;
            installBtn.FlatAppearance.BorderSize = 0;
            installBtn.FlatStyle = FlatStyle.Flat;
            installBtn.Location = new Point(167, 451);
            installBtn.Name = "installBtn";
            installBtn.Size = new Size(84, 23);
            installBtn.TabIndex = 0;
            installBtn.Text = "Install";
            installBtn.UseVisualStyleBackColor = true;
            installBtn.Click += new EventHandler(installBtn_Click);

            // cancelBtn
            cancelBtn.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cancelBtn.BackgroundImage = (Image)resources.GetObject("cancelBtn.BackgroundImage");
            cancelBtn.BackgroundImageLayout = ImageLayout.Stretch;
            cancelBtn.FlatAppearance.BorderSize = 0;
            cancelBtn.FlatStyle = FlatStyle.Flat;
            cancelBtn.Location = new Point(257, 451);
            cancelBtn.Name = "cancelBtn";
            cancelBtn.Size = new Size(84, 23);
            cancelBtn.TabIndex = 1;
            cancelBtn.Text = "Cancel";
            cancelBtn.UseVisualStyleBackColor = true;
            cancelBtn.Click += new EventHandler(cancelBtn_Click);

            // featuresView
            featuresView.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            featuresView.Location = new Point(12, 85);
            featuresView.Name = "featuresView";
            defaultDocumentNode.Name = "Node3";
            defaultDocumentNode.Text = "Default Document";
            directoryBrowsingNode.Name = "Node4";
            directoryBrowsingNode.Text = "Directory Browsing";
            httpErrorsNode.Name = "Node11";
            httpErrorsNode.Text = "HTTP Errors";
            httpRedirectionNode.Name = "Node12";
            httpRedirectionNode.Text = "HTTP Redirection";
            staticContentNode.Name = "Node13";
            staticContentNode.Text = "Static Content";
            commonHttpNode.Name = "Node2";
            commonHttpNode.Text = "Common HTTP Features";
            httpLoggingNode.Name = "Node14";
            httpLoggingNode.Text = "HTTP Logging";
            tracingNode.Name = "Node15";
            tracingNode.Text = "Tracing";
            loggingToolsNode.Name = "Node16";
            loggingToolsNode.Text = "Logging Tools";
            requestMonitorNode.Name = "Node17";
            requestMonitorNode.Text = "Request Monitor";
            healthNode.Name = "Node6";
            healthNode.Text = "Health and Diagnostic";
            isapiNode.Name = "Node9";
            isapiNode.Text = "ISAPI Extensions";
            appDevelopmentNode.Name = "Node7";
            appDevelopmentNode.Text = "Application Development";
            compressionNode.Name = "Node10";
            compressionNode.Text = "Static Content Compression";
            performanceNode.Name = "Node8";
            performanceNode.Text = "Performance";
            webServerNode.Name = "Node1";
            webServerNode.Text = "Web Server";
            metabaseNode.Name = "Node20";
            metabaseNode.Text = "IIS 6 Metabase Compatibility";
            managementCompatNode.Name = "Node19";
            managementCompatNode.Text = "IIS 6 Management Compatibility";
            managementToolsNode.Name = "Node18";
            managementToolsNode.Text = "Management Tools";
            iisNode.Name = "Node0";
            iisNode.Text = "Web Server (IIS)";
            featuresView.Nodes.AddRange(new TreeNode[] { iisNode });
            featuresView.Size = new Size(329, 348);
            featuresView.TabIndex = 3;

            // descriptionLbl
            descriptionLbl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            descriptionLbl.Location = new Point(9, 42);
            descriptionLbl.Name = "descriptionLbl";
            descriptionLbl.Size = new Size(332, 40);
            descriptionLbl.TabIndex = 4;
            descriptionLbl.Text = "You cannot install HTTP Support unless the following role services or features are also installed.";

            // titleLbl
            titleLbl.AutoSize = true;
            titleLbl.Location = new Point(9, 10);
            titleLbl.Name = "titleLbl";
            titleLbl.Size = new Size(261, 15);
            titleLbl.TabIndex = 5;
            titleLbl.Text = "Add features that are required for HTTP Support?";

            // ConfirmDlg
            this.AutoScaleDimensions = new SizeF(6F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(353, 492);
            this.Controls.Add(titleLbl);
            this.Controls.Add(descriptionLbl);
            this.Controls.Add(featuresView);
            this.Controls.Add(cancelBtn);
            this.Controls.Add(installBtn);
            this.Font = new Font("Open Sans", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfirmDlg";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "ConfirmDlg";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
