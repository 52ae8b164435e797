/*
 * Button handlers for a form that lists stock items as item-and-UOM rows in a grid. Adding an item
 * or a UOM opens a modal dialog for the code, creates the rows through myItemEntities, then
 * focuses the grid on the new row. Deleting removes the focused row after a confirmation.
 * Validation errors from the entity layer are shown as messages instead of being rethrown. The add
 * and delete handlers end by calling showTabControl.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;

using CYDETOR.TelroNex;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Data;
using CYDETOR.Localization;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.TelroNex.Stock;
using DevExpress.Data;
using CYDETOR.Application;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraReports.UI;
using CYDETOR.Utils;
using CYDETOR.Misc;

namespace CYDETOR.TelroNex.Stock.Item {
    public partial class FormAllStockItem : XtraForm {
        private void sbtnAddItem_Click(object sender, EventArgs e) {
            try {
                // The empty strings are only placeholders; cancelling the dialog returns before
                // they are used and also skips the showTabControl call at the end.
                string ItemCode = "", UOM = "";
                using (FormItemCode _form = new FormItemCode(myDBSetting, myItemEntities.ItemTable)) {
                    if (_form.ShowDialog(this) == DialogResult.OK) {
                        ItemCode = _form.ItemCode;
                        UOM = _form.UOM;
                    }
                    else
                        return;
                }

                myItemEntities.NewItemEntities(ItemCode, UOM);

                // Focus moves to the newly created row, then the cursor goes to the item code box.
                SelectRowByItem(ItemCode, UOM);
                txtItemCode.Focus();
            }
            catch (Exception _err) {
                // Any exception, not just a validation one, is caught here and shown without an
                // owner window.
                AppMessage.ShowErrorMessage(null, _err.Message);
            }
            showTabControl();
        }

        private void sbtnDelete_Click(object sender, EventArgs e) {
            AcceptEdit();
            if (gvStockItem.RowCount > 0) {
                // The handle is recorded before deletion. If the same non-negative handle is still
                // focused afterwards, it now points at the next row (deleting handle 2 of 4 leaves
                // handle 2 on the old third row), and that row is passed to FilterLookUpEdit.
                int rowIndex = gvStockItem.FocusedRowHandle;
                DataRow dr = gvStockItem.GetDataRow(gvStockItem.FocusedRowHandle);
                if (dr != null && AppMessage.ShowConfirmMessage(this, Localizer.GetString(AllStockItemStringId.ConfirmMessage_DeleteItemWithUOM, dr["ItemCode"].ToString(), dr["UOM"].ToString()))) {
                    try {
                        // The data source index is passed rather than the grid handle, because
                        // sorting or filtering can make the two differ.
                        myItemEntities.DeleteItemUom(gvStockItem.GetDataSourceRowIndex(gvStockItem.FocusedRowHandle), dr);
                        if (rowIndex == gvStockItem.FocusedRowHandle && gvStockItem.FocusedRowHandle >= 0) {
                            DataRow drFocus = gvStockItem.GetDataRow(gvStockItem.FocusedRowHandle);
                            if (drFocus != null) {
                                FilterLookUpEdit(drFocus);
                            }
                        }
                    }
                    catch (ItemValidationException _err) {
                        AppMessage.ShowErrorMessage(this, _err.Message);
                    }
                }
            }
            else {
                // Only an empty grid reaches this at-least-one-UOM message.
                AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_AtLeast1UOM));
            }
            showTabControl();
        }

        private void sbtnAddUOM_Click(object sender, EventArgs e) {
            // Negative handles, such as no focused row, get the select-an-item message instead.
            if (gvStockItem.FocusedRowHandle >= 0) {
                DataRow dr = gvStockItem.GetDataRow(gvStockItem.FocusedRowHandle);
                string UOM = "";
                using (FormUomName _form = new FormUomName(dr["ItemCode"].ToString(), myItemEntities.ItemTable)) {
                    if (_form.ShowDialog(this) == DialogResult.OK) {
                        UOM = _form.UOM;
                    }
                    else
                        return;
                }
                try {
                    // The focused row dr is passed along with the new UOM and the number 1.
                    myItemEntities.NewUom(UOM, 1, dr);
                    SelectRowByItem(dr["ItemCode"].ToString(), UOM);
                    txtUOM.Focus();
                }
                catch (ItemValidationException _err) {
                    AppMessage.ShowErrorMessage(this, _err.Message);
                    // The message text is matched against the localized please-fill-UOM string;
                    // only that error returns focus to the grid.
                    if (_err.Message == Localizer.GetString(OldItemStringId.ErrorMessage_PleaseFillUOM)) {
                        gvStockItem.Focus();
                    }
                }
            }
            else {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ItemCommandFormStringId.SelectAnItem));
            }
            showTabControl();
        }

        private void sbtnShowInstantInfo_Click(object sender, EventArgs e) {
            xtraTabControl1.Visible = !xtraTabControl1.Visible;
        }

        private void sbtnSelectAll_Click(object sender, EventArgs e) {
            gvStockItem.SelectAll();
            gridControl1.Focus();
        }

        private void sbtnRangeSet_Click(object sender, EventArgs e) {
            // The dialog receives the grid view and entities directly, and its dialog result is
            // ignored.
            using (FormItemRangeSet _form = new FormItemRangeSet(gvStockItem, myItemEntities, myDBSetting)) {
                _form.ShowDialog(this);
            }
        }

        protected override void Dispose(bool disposing) {
            // The designer components container is disposed only on an explicit dispose, not from
            // a finalizer.
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
