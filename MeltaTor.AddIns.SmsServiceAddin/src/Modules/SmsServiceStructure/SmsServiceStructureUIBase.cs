/*
 * Closes ModuleUIBase over IConfigurationComponent and ISmsServiceStructureStorage as a shared
 * concrete base for structure screens.
 */
using MeltaTor.Shared.Classes;
using MeltaTor.Shared.Interfaces;

namespace MeltaTor.AddIns.SmsServiceAddin.Modules.SmsServiceStructure
{
    public class SmsServiceStructureUIBase : ModuleUIBase<IConfigurationComponent, ISmsServiceStructureStorage>
    {
        public SmsServiceStructureUIBase():base() { }
    }
}
