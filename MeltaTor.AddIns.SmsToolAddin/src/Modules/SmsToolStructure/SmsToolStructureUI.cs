using System;
using System.Windows.Forms;
using MeltaTor.Shared.Classes;
using MeltaTor.Shared.Interfaces;

namespace MeltaTor.AddIns.SmsToolAddin.Modules.SmsToolStructure
{
    // This class describes Module's visual interface and uses storage on of a specified type. 
    public partial class SmsToolStructureUI : SmsToolStructureUIBase
    {
        public SmsToolStructureUI()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Overridable hook run once from the Load handler. It does nothing here.
        /// </summary>
        protected virtual void UpdateUI()
        {
        }

        private void SmsToolStructureUI_Load(object sender, EventArgs e)
        {
            UpdateUI();
        }
    }
}
