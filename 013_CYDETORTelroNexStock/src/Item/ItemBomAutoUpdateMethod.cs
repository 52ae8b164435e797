using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Stock.Item
{
    /// <summary>
    /// NoAutoUpdate comes first so it is the default value of a field of this type.
    /// </summary>
    public enum ItemBomAutoUpdateMethod
    {
        NoAutoUpdate,
        StandardCost,
        UpToDateCost,
    }

    /// <summary>
    /// The B.O.M entry screen has only New and Edit, with no View mode.
    /// </summary>
    public enum ItemBomEntryAction
    {
        New,
        Edit,
        // The name the item XML import passes for a new BOM (alias).
        Append = New,
    }
}
