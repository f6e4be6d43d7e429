/*
 * Declares the SMS structure module, a ModuleBase bound to SmsServiceStructureUI, whose only
 * addition is taking its display name from its component.
 */
using MeltaTor.Shared.Classes;
using MeltaTor.Shared.Interfaces;

namespace MeltaTor.AddIns.SmsServiceAddin.Modules.SmsServiceStructure
{
    /// <summary>
    /// Module SmsServiceStructure
    /// </summary>
    public class SmsServiceStructure : ModuleBase<SmsServiceStructureUI>
    {
        #region Constructors
        /// <summary>
        /// Hands the base two dotted keys, the number 20, a name string and a relative .htm path.
        /// </summary>
        public SmsServiceStructure() : base("SMSSTRUCTURE.ROOT", "STRUCTURE.TOOLSPECIFIC", 20d, "SmsServiceStructure", "send-text-message/configurator/summary.htm") { }
        #endregion

        #region Properties Ovverrides
        /// <summary>
        /// Returns the component's own DisplayName, so renaming the component renames this module.
        /// </summary>
        public override string DisplayName
        {
            get
            {
                return Component.DisplayName;
            }
        }
        #endregion
    }

}
