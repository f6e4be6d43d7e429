/*
 * Non-generic base for SmsToolStructureUI that fixes the UI's component type and
 * ISmsToolStructureStorage storage type.
 */
using System.Windows.Forms;
using MeltaTor.Shared.Classes;
using MeltaTor.Shared.Interfaces;

namespace MeltaTor.AddIns.SmsToolAddin.Modules.SmsToolStructure
{
    public class SmsToolStructureUIBase : ModuleUIBase<IConfigurationComponent, ISmsToolStructureStorage>
    {
    }
}
