/*
 * Prerequisites screen variant that inherits the three MSMQ rows and their handlers unchanged; its
 * Designer part only renames the control and brings the prerequisites panel to the front of the
 * z-order.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using MeltaTor.AddIns.SmsToolAddin.Modules.SmsTool;
using MeltaTor.Shared;
using MeltaTor.Shared.Classes;
using MeltaTor.Shared.Helpers;
using MeltaTor.Shared.Controls;
using MeltaTor.Shared.Interfaces;

namespace MeltaTor.AddIns.SmsToolAddin.Modules.PreRequisites
{
    public partial class PreRequisitesUISMSTool :PreRequisitesUI
    {
        public PreRequisitesUISMSTool()
        {
            InitializeComponent();
            List<PreRequisite> list = new List<PreRequisite>(preRequisites.PreReqs);

            preRequisites.PreReqs = list.ToArray();
        }
    }
}
