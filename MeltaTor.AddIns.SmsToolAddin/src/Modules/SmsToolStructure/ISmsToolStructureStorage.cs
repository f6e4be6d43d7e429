namespace MeltaTor.AddIns.SmsToolAddin.Modules.SmsToolStructure
{
    /// <summary>
    /// Storage of the structure node; the page shows nothing from it.
    /// </summary>
    public interface ISmsToolStructureStorage
    {
    }
}
