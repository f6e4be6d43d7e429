/*
 * Hands the shared prerequisites base this module's two keys, a number and a help page.
 */
namespace MeltaTor.AddIns.SmsToolAddin.Modules.PreRequisites
{
	public class PreRequisites : Shared.Classes.BasePreRequisitesModule<PreRequisitesUISMSTool, Storage>
	{
		public PreRequisites() : base("SMSTOOL.PREREQUISITES", "SMSTOOL.ROOT", 1.0f, "Configurator - SmsTool - Prerequsites.htm")
		{
		}

	}
}
