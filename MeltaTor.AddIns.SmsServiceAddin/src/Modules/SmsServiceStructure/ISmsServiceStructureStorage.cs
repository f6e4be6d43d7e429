namespace MeltaTor.AddIns.SmsServiceAddin.Modules.SmsServiceStructure
{
    /// <summary>
    /// Storage of the structure node; the page shows nothing from it.
    /// </summary>
    public interface ISmsServiceStructureStorage
    {
    }
}
