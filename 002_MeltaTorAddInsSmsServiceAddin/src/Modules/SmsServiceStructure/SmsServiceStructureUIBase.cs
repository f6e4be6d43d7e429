using MeltaTor.Shared.Classes;
using MeltaTor.Shared.Interfaces;
using TELRARAConnectors;
using TELRARAWebservices;
using MeltaTor.Shared.StringTables;
using MeltaTor.Shared.Global.Resources;

namespace MeltaTor.AddIns.SmsServiceAddin.Modules.SmsServiceStructure
{
    /// <summary>
    /// Base for pages bound to the structure node's ISmsServiceStructureStorage.
    /// </summary>
    public class SmsServiceStructureUIBase : ModuleUIBase<IConfigurationComponent, ISmsServiceStructureStorage>
    {
        public SmsServiceStructureUIBase():base() { }
    }
}
