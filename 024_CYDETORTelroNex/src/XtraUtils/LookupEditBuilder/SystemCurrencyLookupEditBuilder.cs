/*
 * Shows currency code, word and symbol in a lookup edit. Its data comes from SetupLookupEditEx
 * rather than a query: myCmdString is never set, so the base FillDataTable returns at once and
 * BuildLookupEdit leaves the table as it was.
 */
using System.Text;
using DevExpress.XtraEditors.Repository;
using CYDETOR.Data;
using CYDETOR.TelroNex.Common;
using System.Data;
using DevExpress.XtraEditors.Controls;
using CYDETOR.TelroNex;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.XtraUtils.LookupEditBuilder {
    public class SystemCurrencyLookupEditBuilder : LookupEditBuilderEx {        
        protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit) {
            base.SetupLookupEdit(lookupEdit);
            lookupEdit.DisplayMember = "CurrencyCode";
            lookupEdit.ValueMember = "CurrencyCode";

            lookupEdit.Columns.Clear();
            lookupEdit.Columns.Add(new LookUpColumnInfo("CurrencyCode", GridColumnStringId.CurrencyCode.GetString(), 70));
            lookupEdit.Columns.Add(new LookUpColumnInfo("CurrencyWord", GridColumnStringId.CurrencyWord.GetString(), 200));
            lookupEdit.Columns.Add(new LookUpColumnInfo("CurrencySymbol", GridColumnStringId.CurrencySymbol.GetString(), 80));
            
            lookupEdit.PopupWidth = 350;
        }

        /// <summary>
        /// Uses a copy of the system currency table rather than a query. Deleting the "INT" row and
        /// calling AcceptChanges changes only this copy.
        /// </summary>
        public void SetupLookupEditEx(RepositoryItemLookUpEdit lookupEdit, bool removeInternational) {
            lock (this) {
                // Replaces the builder's table, so the SetupLookupEdit call that follows binds the
                // editor to this currency table.
                myDataTable = CYDETOR.TelroNex.SystemCurrency.UniqueSystemCurrencyTable;
                if (removeInternational) {
                    // Rows.Find looks up "INT" by the table's primary key; when no such row
                    // exists, nothing is removed.
                    DataRow row = myDataTable.Rows.Find("INT");
                    if (row != null)
                        row.Delete();
                    myDataTable.AcceptChanges();
                }
            }
            // Only sets up the editor; unlike BuildLookupEdit, it hooks none of the popup or
            // display text events.
            SetupLookupEdit(lookupEdit);
        }
    }
}
