/*
 * Declares the agent prerequisites module, tying the shared prerequisites base to
 * PreRequisitesUISMSAgent and this add-in's Storage; all behaviour comes from the base.
 */
using System.Windows.Forms;
using MeltaTor.Shared.Classes;
using MeltaTor.Shared.Interfaces;
using MeltaTor.Shared;

namespace MeltaTor.AddIns.SmsServiceAddin.Modules.PreRequisites
{
    /// <summary>
    /// Module PreRequisites
    /// </summary>
    public class PreRequisites : BasePreRequisitesModule<PreRequisitesUISMSAgent, MeltaTor.AddIns.SmsServiceAddin.Storage>
    {
        #region Constructors
        /// <summary>
        /// Passes fixed values to the base: two dotted keys, the number 1, and a relative .htm
        /// path.
        /// </summary>
        public PreRequisites() : base("SMSAGENT.PREREQUISITES", "SMSAGENT.ROOT", 1d, "send-text-message/configurator/agent-prerequisites.htm") { }

        #endregion

    }

}
