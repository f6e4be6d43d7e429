/*
 * Closes ModuleUIBase over IConfigurationComponent and ISmsServiceStorage so SMS service screens
 * share one concrete base.
 */
using MeltaTor.Shared.Classes;
using MeltaTor.Shared.Interfaces;
using MeltaTor.Shared;

namespace MeltaTor.AddIns.SmsServiceAddin.Modules.SmsService
{
    public class SmsServiceUIBase : ModuleUIBase<IConfigurationComponent, ISmsServiceStorage>
    {
        public SmsServiceUIBase():base() { }
    }
}
