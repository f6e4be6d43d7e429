using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MeltaTor.AddIns.SmsServiceAddin.Modules.SmsServiceStructure
{
    /// <summary>
    /// Second page of the add-in; it adds no controls of its own.
    /// </summary>
    public class SmsServiceStructureUI : SmsServiceStructureUIBase
    {
        private System.ComponentModel.IContainer components;

        public SmsServiceStructureUI()
        {
            InitializeComponent();
        }

        protected virtual void UpdateUI()
        {
        }
   
        private void SmsServiceStructureUI_Load(object sender, EventArgs e)
        {
            UpdateUI();
        }

        #region Auto generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent always creates components here, so when disposing it is released
            // along with anything registered in it.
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
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion
        #endregion

    }
}
