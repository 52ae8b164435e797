using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.Authentication;

namespace CYDETOR.TelroNex.Stock.OldItem
{
    /// <summary>
    /// The old item maintenance window's link to the item command window, which exists nowhere
    /// under this namespace: it tells the item command windows (Stock.Item.FormItemCmd) of a
    /// saved or deleted item, with the old window's action read as the item entry's; and it opens
    /// the old window for a new item, as Stock.Item.FormItemCmd does the new one.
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

        public static void NewItem(DBSetting dbSetting)
        {
            if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("STK_ITEM_NEW", true)) return;
            StockItemMaintenance itemMaintenance = CreateNewItem(dbSetting, "");
            if (itemMaintenance != null)
                new ThreadForm(typeof(FormItemMaintenance).AssemblyQualifiedName, new object[] { dbSetting, itemMaintenance }).Show();
        }

        /// <summary>
        /// Opens the window as a dialog for one new item (itemCode, when given, is its code) and
        /// returns the code of the item saved, or "" when none was.
        /// </summary>
        public static string NewSingleItem(DBSetting dbSetting, string itemCode)
        {
            if (!UserAuthentication.GetOrCreate(dbSetting).AccessRight.IsAccessible("STK_ITEM_NEW", true)) return "";
            StockItemMaintenance itemMaintenance = CreateNewItem(dbSetting, itemCode);
            if (itemMaintenance == null)
                return "";
            FormItemMaintenanceEditOption editOption = new FormItemMaintenanceEditOption();
            editOption.ShowProceedNewItem = false;
            using (FormItemMaintenance form = new FormItemMaintenance(dbSetting, itemMaintenance, editOption))
            {
                if (form.ShowDialog() == DialogResult.OK)
                    return form.ItemCode;
            }
            return "";
        }

        private static StockItemMaintenance CreateNewItem(DBSetting dbSetting, string itemCode)
        {
            try
            {
                StockItemMaintenance itemMaintenance = StockItemMaintenance.Create(dbSetting);
                itemMaintenance.NewItem();
                itemMaintenance.BaseAction = FormEntryAction.New;
                if (itemCode.Length > 0)
                    itemMaintenance.ItemTable.Rows[0]["ItemCode"] = itemCode;
                return itemMaintenance;
            }
            catch (Exception e)
            {
                AppMessage.ShowErrorMessage((IWin32Window)null, e.Message);
                return null;
            }
        }
    }
}
