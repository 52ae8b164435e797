/*
 * Entry actions for an item: create a new one, edit one, or view it.
 */
namespace CYDETOR.TelroNex.Stock.Item
{
    public enum ItemEntryAction
    {
        New,
        Edit,
        View,
    }
}
