/*
 * Reuses the base prerequisites page. After the designer setup, the constructor copies PreReqs
 * into a list and assigns back a new array that holds the same rows in the same order.
 */
using System.Collections.Generic;
using MeltaTor.AddIns.SmsServiceAddin.ConfirmationDialog;
using MeltaTor.Shared.Controls;
using MeltaTor.Shared.Helpers;

namespace MeltaTor.AddIns.SmsServiceAddin.Modules.PreRequisites
{
    public partial class PreRequisitesUISMSAgent : PreRequisitesUI
    {

        public PreRequisitesUISMSAgent()
        {
            InitializeComponent();

            List<PreRequisite> tmpControls = new List<PreRequisite>(this.preRequisites.PreReqs);
            this.preRequisites.PreReqs = tmpControls.ToArray();


        }


    }
}
