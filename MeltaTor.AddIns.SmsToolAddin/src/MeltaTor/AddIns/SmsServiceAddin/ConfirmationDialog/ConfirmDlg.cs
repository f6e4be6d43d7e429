/*
 * Shows a fixed-size modal confirmation window that lists the features an install depends on and
 * reports the user's choice through DialogResult. InitializeComponent builds the controls and a
 * hard-coded feature tree. The constructor then expands the tree. Callers can replace the window
 * caption, heading and description through write-only properties before showing it. Install sets
 * DialogResult to OK, Cancel sets it to Cancel, and each then closes the form.
 */
using System;
using System.Windows.Forms;
using MeltaTor.Shared.Helpers;



namespace MeltaTor.AddIns.SmsServiceAddin.ConfirmationDialog
{
    /// <summary>
    /// Summary description for ConfirmDlg.
    /// </summary>
    public class ConfirmDlg : Form
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Button installBtn;
        private Button cancelBtn;
        /// <summary>
        /// Holds the fixed tree built in InitializeComponent; nothing in this class adds, removes
        /// or reads its nodes afterwards.
        /// </summary>
        private TreeView featuresView;
 
        private Label descriptionLbl;
        private Label titleLbl;

        public ConfirmDlg()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Must follow InitializeComponent, because the feature nodes only exist after it runs.
            // This shows the whole tree opened.
            featuresView.ExpandAll();
        }

        #region Properties
        /// <summary>
        /// Write-only. Sets the window title.
        /// </summary>
        public string DialogCaption { set { Text = value; } }
        /// <summary>
        /// Replaces the designer's default heading text; like DialogCaption, it has no getter.
        /// </summary>
        public string TitleText { set { titleLbl.Text = value; } }
        public string DescriptionText { set { descriptionLbl.Text = value; } }
        #endregion





        /// <summary>
        /// ShowDialog returns this value, and the caller acts only on OK.
        /// </summary>
        private void installBtn_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Returning Cancel leaves the feature uninstalled.
        /// </summary>
        private void cancelBtn_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Child components are released only on an explicit Dispose, not from the finalizer
            // path, where disposing is false.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

   
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            var defaultDocumentNode = new System.Windows.Forms.TreeNode("Default Document");
            var directoryBrowsingNode = new System.Windows.Forms.TreeNode("Directory Browsing");
            var httpErrorsNode = new System.Windows.Forms.TreeNode("HTTP Errors");
            var httpRedirectionNode = new System.Windows.Forms.TreeNode("HTTP Redirection");
            var staticContentNode = new System.Windows.Forms.TreeNode("Static Content");
            var commonHttpFeaturesNode = new System.Windows.Forms.TreeNode("Common HTTP Features", new[] {
            defaultDocumentNode,
            directoryBrowsingNode,
            httpErrorsNode,
            httpRedirectionNode,
            staticContentNode});
            var httpLoggingNode = new System.Windows.Forms.TreeNode("HTTP Logging");
            var tracingNode = new System.Windows.Forms.TreeNode("Tracing");
            var loggingToolsNode = new System.Windows.Forms.TreeNode("Logging Tools");
            var requestMonitorNode = new System.Windows.Forms.TreeNode("Request Monitor");
            var healthDiagnosticNode = new System.Windows.Forms.TreeNode("Health and Diagnostic", new[] {
            httpLoggingNode,
            tracingNode,
            loggingToolsNode,
            requestMonitorNode});
            var isapiExtensionsNode = new System.Windows.Forms.TreeNode("ISAPI Extensions");
            var applicationDevelopmentNode = new System.Windows.Forms.TreeNode("Application Development", new[] {
            isapiExtensionsNode});
            var staticCompressionNode = new System.Windows.Forms.TreeNode("Static Content Compression");
            var performanceNode = new System.Windows.Forms.TreeNode("Performance", new[] {
            staticCompressionNode});
            var webServerNode = new System.Windows.Forms.TreeNode("Web Server", new[] {
            commonHttpFeaturesNode,
            healthDiagnosticNode,
            applicationDevelopmentNode,
            performanceNode});
            var metabaseCompatibilityNode = new System.Windows.Forms.TreeNode("IIS 6 Metabase Compatibility");
            var managementCompatibilityNode = new System.Windows.Forms.TreeNode("IIS 6 Management Compatibility", new[] {
            metabaseCompatibilityNode});
            var managementToolsNode = new System.Windows.Forms.TreeNode("Management Tools", new[] {
            managementCompatibilityNode});
            var webServerIisNode = new System.Windows.Forms.TreeNode("Web Server (IIS)", new[] {
            webServerNode,
            managementToolsNode});
            installBtn = new Button();
            cancelBtn = new Button();
            featuresView = new System.Windows.Forms.TreeView();
            descriptionLbl = new Label();
            titleLbl = new Label();
            SuspendLayout();
            // 
            // installBtn
            // 
            installBtn.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            installBtn.Location = new System.Drawing.Point(185, 391);
            installBtn.Name = "installBtn";
            installBtn.Size = new System.Drawing.Size(75, 23);
            installBtn.TabIndex = 0;
            installBtn.Text = "Install";
            installBtn.UseVisualStyleBackColor = true;
            installBtn.Click += new EventHandler(this.installBtn_Click);
            // 
            // cancelBtn
            // 
            cancelBtn.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cancelBtn.Location = new System.Drawing.Point(266, 391);
            cancelBtn.Name = "cancelBtn";
            cancelBtn.Size = new System.Drawing.Size(75, 23);
            cancelBtn.TabIndex = 1;
            cancelBtn.Text = "Cancel";
            cancelBtn.UseVisualStyleBackColor = true;
            cancelBtn.Click += new EventHandler(this.cancelBtn_Click);
            // 
            // featuresView
            // 
            featuresView.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            featuresView.Location = new System.Drawing.Point(12, 74);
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
            commonHttpFeaturesNode.Name = "Node2";
            commonHttpFeaturesNode.Text = "Common HTTP Features";
            httpLoggingNode.Name = "Node14";
            httpLoggingNode.Text = "HTTP Logging";
            tracingNode.Name = "Node15";
            tracingNode.Text = "Tracing";
            loggingToolsNode.Name = "Node16";
            loggingToolsNode.Text = "Logging Tools";
            requestMonitorNode.Name = "Node17";
            requestMonitorNode.Text = "Request Monitor";
            healthDiagnosticNode.Name = "Node6";
            healthDiagnosticNode.Text = "Health and Diagnostic";
            isapiExtensionsNode.Name = "Node9";
            isapiExtensionsNode.Text = "ISAPI Extensions";
            applicationDevelopmentNode.Name = "Node7";
            applicationDevelopmentNode.Text = "Application Development";
            staticCompressionNode.Name = "Node10";
            staticCompressionNode.Text = "Static Content Compression";
            performanceNode.Name = "Node8";
            performanceNode.Text = "Performance";
            webServerNode.Name = "Node1";
            webServerNode.Text = "Web Server";
            metabaseCompatibilityNode.Name = "Node20";
            metabaseCompatibilityNode.Text = "IIS 6 Metabase Compatibility";
            managementCompatibilityNode.Name = "Node19";
            managementCompatibilityNode.Text = "IIS 6 Management Compatibility";
            managementToolsNode.Name = "Node18";
            managementToolsNode.Text = "Management Tools";
            webServerIisNode.Name = "Node0";
            webServerIisNode.Text = "Web Server (IIS)";
            featuresView.Nodes.AddRange(new[] {
            webServerIisNode});
            featuresView.Size = new System.Drawing.Size(329, 302);
            featuresView.TabIndex = 3;
            // 
            // descriptionLbl
            // 
            descriptionLbl.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            descriptionLbl.Location = new System.Drawing.Point(9, 36);
            descriptionLbl.Name = "descriptionLbl";
            descriptionLbl.Size = new System.Drawing.Size(332, 35);
            descriptionLbl.TabIndex = 4;
            descriptionLbl.Text = "You cannot install HTTP Support unless the following role services or features "
        + "are also installed.";
            // 
            // titleLbl
            // 
            titleLbl.AutoSize = true;
            titleLbl.Location = new System.Drawing.Point(9, 9);
            titleLbl.Name = "titleLbl";
            titleLbl.Size = new System.Drawing.Size(240, 13);
            titleLbl.TabIndex = 5;
            titleLbl.Text = "Add features that are required for HTTP Support?";
            // 
            // ConfirmDlg
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(353, 426);
            Controls.Add(titleLbl);
            Controls.Add(descriptionLbl);
            Controls.Add(featuresView);
            Controls.Add(cancelBtn);
            Controls.Add(installBtn);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ConfirmDlg";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "ConfirmDlg";
            TopMost = true;
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion


    }
}
