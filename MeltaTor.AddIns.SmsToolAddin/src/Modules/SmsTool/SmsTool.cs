using MeltaTor.Shared.Attributes;
using MeltaTor.Shared.Classes;
using MeltaTor.Shared.Interfaces;

namespace MeltaTor.AddIns.SmsToolAddin.Modules.SmsTool
{
    // This class is a module. Module identifies a node in a resources tree and it's visual interface.
    // All custom modules must be inerited from ModuleBase
    public class SmsTool : ModuleBase<SmsToolUI>
    {
        /// <summary>
        /// Child of "SMSSTRUCTURE.ROOT", so SmsToolStructure must also be registered for this node
        /// to have a parent.
        /// </summary>
        public SmsTool()
            : base("SMSTOOL.ROOT", "SMSSTRUCTURE.ROOT", 3, "Send Text Message Agent", "Configurator - SmsTool - Summary.htm")
        {
        }

        public override string DisplayName
        {
            get
            {
                return "Send Text Message Tool";
            }
        }
    }
}
