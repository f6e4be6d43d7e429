using MeltaTor.Shared.Attributes;
using MeltaTor.Shared.Classes;
using MeltaTor.Shared.Interfaces;

namespace MeltaTor.AddIns.SmsToolAddin.Modules.SmsToolStructure
{
    // This class is a module. Module identifies a node in a resources tree and it's visual interface.
    // All custom modules must be inerited from ModuleBase
    public class SmsToolStructure : ModuleBase<SmsToolStructureUI>
    {
        /// <summary>
        /// Root node "SMSSTRUCTURE.ROOT" under "STRUCTURE.TOOLSPECIFIC". SmsTool uses this ID as
        /// its parent.
        /// </summary>
        public SmsToolStructure()
            : base("SMSSTRUCTURE.ROOT", "STRUCTURE.TOOLSPECIFIC", 20, "SmsServiceStructure", "Configurator - SendText - Summary.htm")
        {
        }

        /// <summary>
        /// Shows the owning component's display name, "Send Text Message".
        /// </summary>
        public override string DisplayName
        {
            get
            {
                return Component.DisplayName;
            }
        }
    }
}
