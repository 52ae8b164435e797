using System.Data;

namespace CYDETOR.TelroNex.Stock.OldItem
{
    /// <summary>
    /// The old item maintenance window's link to the item command window, which exists nowhere
    /// under this namespace: it tells the item command windows (Stock.Item.FormItemCmd) of a
    /// saved or deleted item, with the old window's action read as the item entry's.
    /// </summary>
    public static class FormItemCmd
    {
        public static Item.ItemEntryAction ToItemEntryAction(FormEntryAction action)
        {
            switch (action)
            {
                case FormEntryAction.New: return Item.ItemEntryAction.New;
                case FormEntryAction.Edit: return Item.ItemEntryAction.Edit;
                default: return Item.ItemEntryAction.View;
            }
        }

        public static void RecordUpdated(DataSet entryDataSet, FormEntryAction action)
        {
            Item.FormItemCmd.RecordUpdated(entryDataSet, ToItemEntryAction(action));
        }

        public static void RecordDeleted(string[] itemCodeList)
        {
            Item.FormItemCmd.RecordDeleted(itemCodeList);
        }
    }
}
