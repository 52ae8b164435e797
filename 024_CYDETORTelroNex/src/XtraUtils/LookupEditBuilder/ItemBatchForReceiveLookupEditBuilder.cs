/*
 * Extends the batch lookup for receiving. When the item uses batch numbers, a row with BatchNo " "
 * is appended, and picking it opens FormAddBatchNo. On OK the batches are reloaded for the same
 * item and date, and the new batch is selected.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

using CYDETOR.TelroNex;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.Localization;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace CYDETOR.TelroNex.XtraUtils.LookupEditBuilder {
    public class ItemBatchForReceiveLookupEditBuilder : ItemBatchLookupEditBuilder {
        protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit) {
            base.SetupLookupEdit(lookupEdit);
            lookupEdit.EditValueChanging += new ChangingEventHandler(myLookupEdit_EditValueChanging);
            lookupEdit.EditValueChanged += new EventHandler(myLookupEdit_EditValueChanged);
        }

        public override void UnlinkEventHandlers(RepositoryItemLookUpEdit lookupEdit) {
            if (lookupEdit == null)
                return;
            base.UnlinkEventHandlers(lookupEdit);
            // Removing a new delegate made from the same handler detaches the one added in
            // SetupLookupEdit, because delegates compare by target and method.
            lookupEdit.EditValueChanging -= new ChangingEventHandler(myLookupEdit_EditValueChanging);
            lookupEdit.EditValueChanged -= new EventHandler(myLookupEdit_EditValueChanged);
        }

        /// <summary>
        /// Replaces the base method, so this list has no "(null)" row; the add row depends on
        /// myHasBatchNo as set by the latest FilterItemCode.
        /// </summary>
        protected override void AfterFillDataTable() {
            if (myHasBatchNo) {
                DataRow row = myDataTable.NewRow();
                row["BatchNo"] = " ";
                row["Description"] = Localizer.GetString(LookupEditBuilderStringId.AddBatchNo);
                myDataTable.Rows.Add(row);
            }
        }

        private Object myOldValue = null;
        private void myLookupEdit_EditValueChanging(Object sender, ChangingEventArgs e) {
            if ((e.NewValue != null) && (e.NewValue.ToString() == " ")) {
                myOldValue = e.OldValue;
            }
        }

        private void myLookupEdit_EditValueChanged(Object sender, EventArgs e) {
            // The value saved by the changing handler is restored first, so a cancelled dialog
            // leaves the editor on its previous batch.
            if (sender is LookUpEdit && ((LookUpEdit)sender).Text == " ") {
                ((LookUpEdit)sender).EditValue = myOldValue;
                using (FormAddBatchNo addBatchNoForm = new FormAddBatchNo(myLastItemCode, myDBSetting)) {
                    if (addBatchNoForm.ShowDialog() == DialogResult.OK) {
                        // alwaysFill forces the reload; with the same item and date,
                        // FilterItemCode would otherwise return early.
                        FilterItemCode(myLastItemCode, myLastDocDate, true);
                        ((LookUpEdit)sender).EditValue = addBatchNoForm.AddedBatchNo;
                    }
                }
            }
        }
    }
}
