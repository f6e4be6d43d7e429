/*
 * Base of the prerequisites page, bound to SmsComponent and its prerequisites storage.
 */
using MeltaTor.Shared.Classes;

namespace MeltaTor.AddIns.SmsServiceAddin.Modules.PreRequisites
{
    public class PreRequisitesUIBase : BasePreRequisitesModuleUI<SmsComponent, IPreRequisitesStorage>
    {
    }
}
