/*
 * Event handlers for an item maintenance form that keep several grids (units of measure, opening
 * balances, item prices, customer prices, supplier prices and batches) in step with the tables
 * held by myItemMaint. Most handlers follow one order: push pending edits from bound text boxes
 * and grids through EndCurrentEdit and GridViewUtils.UpdateData, then read the focused UOM row and
 * pass its UOM to SubSubTabFilter, SetUOMStatus, SetPricePlan and GetUtdCost. Validation handlers
 * reject duplicate UOM or batch names case-insensitively, and in edit mode refuse changes to saved
 * rows when a restriction query returns true. Serial number entry is opened from a button or,
 * through BeginInvoke, after an opening balance quantity changes.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.SerialNumber2;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Stock.Item;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.XtraUtils;
using CYDETOR.Utils;
using CYDETOR.Data;
using System.Linq;
using GridViewUtils = CYDETOR.XtraUtils.GridViewUtils;
using Convert = CYDETOR.Data.Convert;
using Localizer = CYDETOR.Localization.Localizer;

namespace CYDETOR.TelroNex.Stock.OldItem
{
	public partial class FormItemMaintenance : XtraForm
	{
        /// <summary>
        /// Each of the customer price editors below only calls GridViewUtils.UpdateData on gvCust
        /// once the editor validates, so the typed value reaches the customer price rows before any
        /// other code reads them.
        /// </summary>
        private void txtCustFixedPrice_Validated(object sender, EventArgs e)
        {
            GridViewUtils.UpdateData(gvCust);
        }

        private void txtCustFixedDiscount_Validated(object sender, EventArgs e)
        {
            GridViewUtils.UpdateData(gvCust);
        }

        private void txtCustDiscount1_Validated(object sender, EventArgs e)
        {
            GridViewUtils.UpdateData(gvCust);
        }

        private void txtCustDiscount2_Validated(object sender, EventArgs e)
        {
            GridViewUtils.UpdateData(gvCust);
        }

        private void txtCustDiscount3_Validated(object sender, EventArgs e)
        {
            GridViewUtils.UpdateData(gvCust);
        }

        private void txtCustDiscount4_Validated(object sender, EventArgs e)
        {
            GridViewUtils.UpdateData(gvCust);
        }

        /// <summary>
        /// The same call also runs on Closed and CloseUp, so a price category picked from the
        /// dropdown reaches gvItemPrice without waiting for the editor to lose focus.
        /// </summary>
        private void lUEdtPriceCategory_Validated(object sender, EventArgs e)
        {
            GridViewUtils.UpdateData(gvItemPrice);            
        }

        private void lUEdtPriceCategory_Closed(object sender, ClosedEventArgs e)
        {
            GridViewUtils.UpdateData(gvItemPrice);
        }

        private void lUEdtPriceCategory_CloseUp(object sender, CloseUpEventArgs e)
        {
            GridViewUtils.UpdateData(gvItemPrice);
        }

        private void luedtCustAccNo_Validated(object sender, EventArgs e)
        {
            AccNoChanged(gvCust, DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DebtorLookupEditBuilder.GetDataTable());
        }

        /// <summary>
        /// Copies CompanyName and CurrencyCode from the account lookup table into the focused row
        /// of the given grid, using the AccNo already stored in that row. A negative focused
        /// handle, such as a group row or new item row, does nothing.
        /// </summary>
        private void AccNoChanged(GridView gv, DataTable lookupeditTable)
        {
            if (gv.FocusedRowHandle >= 0)
            {
                DataRow drAccInfo = gv.GetDataRow(gv.FocusedRowHandle);
                if (drAccInfo != null)
                {
                    // Rows.Find needs a primary key, so AccNo is made the key when the table does
                    // not have exactly one key column.
                    if (lookupeditTable.PrimaryKey.Length != 1)
                        lookupeditTable.PrimaryKey = new DataColumn[] { lookupeditTable.Columns["AccNo"] };
                    DataRow drLookupEdit = lookupeditTable.Rows.Find(drAccInfo["AccNo"]);

                    // When the account is not in the lookup table, the row keeps its previous
                    // company name and currency.
                    if (drLookupEdit != null)
                    {
                        drAccInfo.BeginEdit();
                        drAccInfo["CompanyName"] = drLookupEdit["CompanyName"];
                        drAccInfo["CurrencyCode"] = drLookupEdit["CurrencyCode"];
                        drAccInfo.EndEdit();
                    }

                }
            }
        }

        private void luedtSuppAccNo_Validated(object sender, EventArgs e)
        {
            AccNoChanged(gvSupplier, DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CreditorLookupEditBuilder.GetDataTable());
        }

        /// <summary>
        /// Makes the AccNo cell show the stored account code as plain text, whatever display text
        /// the column's editor would give. Other columns keep their normal text.
        /// </summary>
        private void gvCust_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            DataRow drDisplayText = gvCust.GetDataRow(e.RowHandle);

            if (drDisplayText != null && e.Column.FieldName == "AccNo")
            {
                e.DisplayText = drDisplayText["AccNo"].ToString();
            }
        }

        private void gvSupplier_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            DataRow drDisplayText = gvSupplier.GetDataRow(e.RowHandle);

            if (drDisplayText != null && e.Column.FieldName == "AccNo")
            {
                e.DisplayText = drDisplayText["AccNo"].ToString();
            }
        }
        
		/// <summary>
		/// Pending edits in the bound text boxes and the four dependent grids are committed first,
		/// while they still belong to the previously focused UOM, and only then is the filter
		/// switched to the new UOM. A null row, for example when the grid is empty, stops the
		/// handler before any of this.
		/// </summary>
		private void gvItemUOM_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
		{
			DataRow dr = ((GridView)sender).GetDataRow(e.FocusedRowHandle);

			if (dr == null)
				return;

			if (txtFixedPrice.BindingManager != null)
				txtFixedPrice.BindingManager.EndCurrentEdit();
            if (txtCustItemCode.BindingManager != null)
                txtCustItemCode.BindingManager.EndCurrentEdit();
            if (txtSuppItemCode.BindingManager != null)
                txtSuppItemCode.BindingManager.EndCurrentEdit();            

            GridViewUtils.UpdateData(gvOBal);
            GridViewUtils.UpdateData(gvItemPrice);
            GridViewUtils.UpdateData(gvCust);
            GridViewUtils.UpdateData(gvSupplier);

			// The undo histories are cleared so an undo after switching UOM cannot act on rows of
			// the previous UOM.
			if (myOpeningBalanceUndo != null) { myOpeningBalanceUndo.Reset(); }
            if (myPriceBookUndo != null) { myPriceBookUndo.Reset(); }
            if (myCustomerUndo != null)  { myCustomerUndo.Reset(); }
            if (mySupplierUndo != null)  { mySupplierUndo.Reset(); }

            // The price plan undo is cleared only when the POS plug-ins are installed.
            if (POSHelper.IsPOSPlugInsInstalled() && ucposPricePlan1.PricePlanUndo != null)
            {
                ucposPricePlan1.PricePlanUndo.Reset();
            }

			myItemMaint.SubSubTabFilter(dr["UOM"].ToString());

			SetUOMStatus(dr["UOM"].ToString());

			// ItemTable is read at row 0 as the single item header row, so it must hold at least
			// one row here.
			SetPricePlan(myItemMaint.ItemTable.Rows[0]["ItemCode"].ToString(), dr["UOM"].ToString());

			DisableDelButton();
			DisableEditingForGrid();
            
            GetUtdCost();
		}

        /// <summary>
        /// Adds a UOM row. All grids and the item code binding are committed first, so the UOM rows
        /// checked below are current.
        /// </summary>
        private void sbtnAdd_Click(object sender, EventArgs e)
        {
            GridViewUtils.UpdateData(gvItemUOM);
            GridViewUtils.UpdateData(gvOBal);
            GridViewUtils.UpdateData(gvItemPrice);
            GridViewUtils.UpdateData(gvSupplier);
            GridViewUtils.UpdateData(gvCust);

            txtItemCode.BindingManager.EndCurrentEdit();

            string pCode = "";

            //Prompt for new Uom
            bool blnContinue = false;
            // The name dialog appears only when some existing row has an empty UOM. For example,
            // with rows "PCS" and "" the dialog supplies the name; with only "PCS", pCode stays
            // empty and the new row starts with a blank UOM that the user types into the grid.
            for (int i = 0; i < gvItemUOM.RowCount; i++)
            {
                if (gvItemUOM.GetRowCellValue(i, colUOM).ToString().Length == 0)
                {
                    blnContinue = true;
                }
            }
            if (blnContinue)
            {
                using (FormUomName frm = new FormUomName(txtItemCode.EditValue.ToString(), myItemMaint.ItemUOMTable))
                {
                    if (DialogResult.OK == frm.ShowDialog(this))
                    {
                        pCode = frm.UOM;
                    }
                    else
                    {
                        // Cancelling the dialog adds nothing.
                        return;
                    }
                }
            }
            

            // The new row starts with rate 0.
            myItemMaint.InitialItemUOMNewRow(txtItemCode.EditValue.ToString(), pCode, 0.0M);

            // Focuses the last row, selects only it and opens the editor on its UOM cell so the
            // name can be typed at once.
            gvItemUOM.FocusedRowHandle = gvItemUOM.RowCount - 1;
            gvItemUOM.ClearSelection();
            gvItemUOM.SelectRow(gvItemUOM.RowCount - 1);
            gvItemUOM.FocusedColumn = gvItemUOM.Columns["UOM"];

            gridctrItemUOM.Focus();
            gvItemUOM.ShowEditor();

            DisableUOMDelButton();
            
        }

        /// <summary>
        /// Deletes the focused UOM row after confirmation. At least one UOM must remain, so a grid
        /// with a single row shows an error instead.
        /// </summary>
        private void sbtnDelete_Click(object sender, EventArgs e)
        {
            GridViewUtils.UpdateData(gvItemUOM);
            GridViewUtils.UpdateData(gvOBal);
            GridViewUtils.UpdateData(gvItemPrice);
            GridViewUtils.UpdateData(gvCust);
            GridViewUtils.UpdateData(gvSupplier);

            if (gvItemUOM.RowCount > 1)
            {
                DataRow dr = gvItemUOM.GetDataRow(gvItemUOM.FocusedRowHandle);

                // In edit mode a row that is already stored is checked under its original UOM
                // value, so renaming it in the grid before deleting does not skip the restriction.
                // Rows added in this session and every row of a new item skip the check.
                if (myAction != FormEntryAction.New)
                {
                    if (dr.RowState != DataRowState.Added
                        && myItemMaint.QueryItemUomRateRestriction(txtItemCode.EditValue.ToString(), dr["UOM", DataRowVersion.Original]))
                    {
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_UOMHaveTransaction, dr["UOM"].ToString()));
                        return;
                    }
                }

                if (AppMessage.ShowConfirmMessage(Localizer.GetString(OldItemStringId.ConfirmMessage_DeleteUOM)))
                {
                    // The row's dependent data is removed through UOMDelete before the grid row
                    // goes. The grid then re-filters by whichever row now has focus, which exists
                    // because the count check left at least one row.
                    myItemMaint.UOMDelete(dr["UOM"].ToString());
                    int row = gvItemUOM.FocusedRowHandle;
                    gvItemUOM.DeleteRow(row);

                    dr = gvItemUOM.GetDataRow(gvItemUOM.FocusedRowHandle);
                    myItemMaint.SubSubTabFilter(dr["UOM"].ToString());
                }
            }
            else
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_AtLeast1UOM));
            }

            DisableUOMDelButton();        
        }

		#region gvItemUOM Events

        /// <summary>
        /// No built-in error message or exception is shown for an invalid cell value;
        /// gvItemUOM_ValidatingEditor shows its own messages.
        /// </summary>
        private void gvItemUOM_InvalidValueException(object sender, InvalidValueExceptionEventArgs e)
        {
            e.ExceptionMode = ExceptionMode.Ignore;
        }

        /// <summary>
        /// Commits all grids and then, for the UOM column only, fills any empty BaseUOM, SalesUOM,
        /// PurchaseUOM or ReportUOM with the new name. For example, a new item whose four fields
        /// are empty gets "PCS" in each when its first UOM is entered; a later "BOX" leaves them
        /// unchanged.
        /// </summary>
        private void gvItemUOM_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            GridViewUtils.UpdateData(gvItemUOM);
            GridViewUtils.UpdateData(gvOBal);
            GridViewUtils.UpdateData(gvItemPrice);
            GridViewUtils.UpdateData(gvCust);
            GridViewUtils.UpdateData(gvSupplier);

            DataRow dr = gvItemUOM.GetDataRow(gvItemUOM.FocusedRowHandle);

            if (e.Column.FieldName != "UOM")
                return;

            myItemMaint.ItemTable.Rows[0].BeginEdit();
            if (myItemMaint.ItemTable.Rows[0]["BaseUOM"].ToString().Length == 0)
                myItemMaint.ItemTable.Rows[0]["BaseUOM"] = dr["UOM"].ToString();
            if (myItemMaint.ItemTable.Rows[0]["SalesUOM"].ToString().Length == 0)
                myItemMaint.ItemTable.Rows[0]["SalesUOM"] = dr["UOM"].ToString();
            if (myItemMaint.ItemTable.Rows[0]["PurchaseUOM"].ToString().Length == 0)
                myItemMaint.ItemTable.Rows[0]["PurchaseUOM"] = dr["UOM"].ToString();
            if (myItemMaint.ItemTable.Rows[0]["ReportUOM"].ToString().Length == 0)
                myItemMaint.ItemTable.Rows[0]["ReportUOM"] = dr["UOM"].ToString();
            myItemMaint.ItemTable.Rows[0].EndEdit();

            dr.BeginEdit();
            // Trailing spaces are trimmed from the stored UOM, so "BOX  " becomes "BOX" before it
            // is used as the filter value.
            dr["UOM"] = dr["UOM"].ToString().TrimEnd();
            dr.EndEdit();

            myItemMaint.SubSubTabFilter(dr["UOM"].ToString());

            SetUOMStatus(dr["UOM"].ToString());

            SetPricePlan(myItemMaint.ItemTable.Rows[0]["ItemCode"].ToString(), dr["UOM"].ToString());

            GetUtdCost(); 
		}

		/// <summary>
		/// Runs before a UOM grid cell value is accepted. Setting e.Valid to false keeps the old
		/// value and the editor open.
		/// </summary>
		private void gvItemUOM_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
		{
			GridView gvParent = sender as GridView;

			if (gvParent.FocusedColumn.Name == "colUOM")
			{
				// Both values are upper-cased, so a case-only change such as "pcs" to "PCS" counts
				// as no change and passes both checks below.
				string strOldUOM = gvParent.GetRowCellValue(gvParent.FocusedRowHandle, colUOM).ToString().ToUpper();
				string strNewUOM = e.Value.ToString().ToUpper();

				// In edit mode a stored UOM row cannot be renamed here at all. Only rows added in
				// this session, or every row of a new item, can be renamed.
				if (myAction != FormEntryAction.New)
				{
					DataRow dr = gvItemUOM.GetDataRow(gvItemUOM.FocusedRowHandle);
					if (dr.RowState != DataRowState.Added)
					{
						if (strOldUOM != strNewUOM)
						{
                            AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_ChangeUomAtToolsChangeCode, dr["UOM"].ToString()));
							e.Valid = false;
							return;
						}
					}
				}

                // Rejects a name that any other row already has, ignoring case. "Box" is refused
                // when another row holds "BOX".
                if (strOldUOM != strNewUOM)
                {
                    for (int i = 0; i < gvParent.RowCount; i++)
                    {
                        if (i != gvParent.FocusedRowHandle)
                        {
                            if (gvParent.GetRowCellValue(i, colUOM).ToString().ToUpper() == e.Value.ToString().ToUpper())
                            {
                                AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_NotAllowSameUOMName));
                                e.Valid = false;
                                return;
                            }
                        }
                    }                    
                }                
			}
            else if (gvParent.FocusedColumn.Name == "colRate" && myAction != FormEntryAction.New)
            {

                // A stored row's rate may change only when QueryItemUomRateRestriction returns
                // false for its original UOM. The query runs only when the rate actually differs,
                // because && stops at the first false test.
                DataRow dr = gvItemUOM.GetDataRow(gvItemUOM.FocusedRowHandle);
                if (dr.RowState != DataRowState.Added)
                {
                    if (Convert.ToDecimal(gvParent.GetRowCellValue(gvParent.FocusedRowHandle, colRate)) != Convert.ToDecimal(e.Value)
                        && myItemMaint.QueryItemUomRateRestriction(txtItemCode.EditValue.ToString(), dr["UOM", DataRowVersion.Original]))
                    {
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_UOMRateHaveTransaction, dr["UOM"].ToString()));
                        e.Valid = false;
                        return;
                    }
                }
            }
		}
        
        /// <summary>
        /// Repeats the commit-then-refresh sequence of gvItemUOM_FocusedRowChanged for the row that
        /// has focus after sorting. It does not reset the undo histories or change button and grid
        /// editing states.
        /// </summary>
        private void gvItemUOM_EndSorting(object sender, EventArgs e)
        {
            if (txtFixedPrice.BindingManager != null)
                txtFixedPrice.BindingManager.EndCurrentEdit();
            if (txtCustItemCode.BindingManager != null)
                txtCustItemCode.BindingManager.EndCurrentEdit();
            if (txtSuppItemCode.BindingManager != null)
                txtSuppItemCode.BindingManager.EndCurrentEdit();  
                      
            GridViewUtils.UpdateData(gvOBal);
            GridViewUtils.UpdateData(gvItemPrice);
            GridViewUtils.UpdateData(gvCust);
            GridViewUtils.UpdateData(gvSupplier);

            GridView myGridView = (GridView)sender;
            DataRow dr = myGridView.GetDataRow(myGridView.FocusedRowHandle);

            if (dr != null)
            {
                myItemMaint.SubSubTabFilter(dr["UOM"].ToString());

                SetUOMStatus(dr["UOM"].ToString());

                SetPricePlan(myItemMaint.ItemTable.Rows[0]["ItemCode"].ToString(), dr["UOM"].ToString());

                GetUtdCost();  
            }
        }
		
		#endregion

        /// <summary>
        /// Handles the single UOM text box. Returns early when myItemMaint is not yet set, or when
        /// the trimmed value already equals SalesUOM.
        /// </summary>
        private void txtUOM_Validated(object sender, EventArgs e)
        {
			if (myItemMaint == null)
				return;

            if (txtUOM.BindingManager != null)
                txtUOM.BindingManager.EndCurrentEdit();

            // trim the value
            txtUOM.EditValue = txtUOM.EditValue.ToString().TrimEnd();

            if (myItemMaint.ItemTable.Rows[0]["SalesUOM"].ToString() == txtUOM.EditValue.ToString())
                return;
            
            // A new value replaces all four UOM fields on the item row. For example, with SalesUOM
            // "UNIT", typing "PCS " stores "PCS" in BaseUOM, SalesUOM, PurchaseUOM and ReportUOM.
            myItemMaint.ItemTable.Rows[0].BeginEdit();
            myItemMaint.ItemTable.Rows[0]["BaseUOM"] = txtUOM.EditValue.ToString();
            myItemMaint.ItemTable.Rows[0]["SalesUOM"] = txtUOM.EditValue.ToString();
            myItemMaint.ItemTable.Rows[0]["PurchaseUOM"] = txtUOM.EditValue.ToString();
            myItemMaint.ItemTable.Rows[0]["ReportUOM"] = txtUOM.EditValue.ToString();
            myItemMaint.ItemTable.Rows[0].EndEdit();

            // Select() with no filter returns every current row. Every opening balance, price,
            // customer price and supplier price row is moved to the new UOM, and the subgrids are
            // then filtered by it.
            foreach (DataRow dr in myItemMaint.ItemOpeningTable.Select())
            {
                dr.BeginEdit();
                dr["UOM"] = txtUOM.EditValue.ToString();
                dr.EndEdit();
            }

			foreach (DataRow dr in myItemMaint.ItemPriceTable.Select())
			{
				dr.BeginEdit();
				dr["UOM"] = txtUOM.EditValue.ToString();
				dr.EndEdit();
			}

            foreach (DataRow dr in myItemMaint.ItemPriceCustTable.Select())
            {
                dr.BeginEdit();
                dr["UOM"] = txtUOM.EditValue.ToString();
                dr.EndEdit();
            }

            foreach (DataRow dr in myItemMaint.ItemPriceSuppTable.Select())
            {
                dr.BeginEdit();
                dr["UOM"] = txtUOM.EditValue.ToString();
                dr.EndEdit();
            }
            
            myItemMaint.SubSubTabFilter(txtUOM.EditValue.ToString());
        }

        /// <summary>
        /// A changed ExpiryDate, matched ignoring case, is copied into LastSaleDate of the same
        /// row. The batch lookup editor is refreshed after a change to any column.
        /// </summary>
        private void gvItemBatch_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            if (string.Compare(e.Column.FieldName, "ExpiryDate", true) == 0)
            {
                DataRow dr = gvItemBatch.GetDataRow(e.RowHandle);
                if (dr != null)
                {
                    dr["LastSaleDate"] = dr["ExpiryDate"];
                    dr.EndEdit();
                }
            }

            RefreshItemBatchLookupEdit();
        }

        /// <summary>
        /// Validates a new batch number for the focused batch row. In edit mode a stored row is
        /// checked under its original BatchNo, so an earlier rename that was not saved does not
        /// avoid QueryBatchRenameRestriction.
        /// </summary>
        private void gvItemBatch_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
            GridView gvParent = sender as GridView;

			if (gvParent.FocusedColumn == colBatchNo)
			{
                DataRow dr = gvParent.GetDataRow(gvParent.FocusedRowHandle);

                if (myAction != FormEntryAction.New)
                {                    
                    if (dr.RowState != DataRowState.Added
                        && myItemMaint.QueryBatchRenameRestriction(txtItemCode.EditValue.ToString(), dr["BatchNo", DataRowVersion.Original].ToString()))
                    {
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_BatchNoHaveTransaction2));
                        e.Valid = false;
                        return;
                    }
                }

                string strOldBatch = dr["BatchNo"].ToString();
                string strNewBatch = e.Value.ToString();

                // The duplicate check ignores case, but the propagation below compares with case.
                // Renaming "b01" to "B01" passes the duplicate check and is still passed on to
                // ItemBatchNoChanged and the lookup editor.
                if (strOldBatch.ToUpper() != strNewBatch.ToUpper())
                {
                    for (int i = 0; i < gvParent.RowCount; i++)
                    {
                        if (i != gvParent.FocusedRowHandle && gvParent.GetRowCellValue(i, colBatchNo).ToString().ToUpper() == e.Value.ToString().ToUpper())
                        {
                            AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_CannotSameBatchNo));
                            e.Valid = false;
                            return;
                        }
                    }
                }
				if (strOldBatch != strNewBatch)
				{
				    ItemBatchNoChanged(strOldBatch, strNewBatch);
                    UpdateLookupEditItemBatchChanged(strOldBatch, strNewBatch);
                    GridViewUtils.UpdateData(gvOBal);
				}
			}
        }

        /// <summary>
        /// Applies only to an item that already exists. When the box is checked and is about to be
        /// cleared, the change is cancelled if QueryBatchRestriction("OB", ...) returns true for
        /// the item. Edits are committed before the query runs.
        /// </summary>
        private void chkedtHasBatchNo_EditValueChanging(object sender, ChangingEventArgs e)
        {
            if (!myIsNew)
            {
                txtItemCode.BindingManager.EndCurrentEdit();
                GridViewUtils.UpdateData(gvItemUOM);
                GridViewUtils.UpdateData(gvOBal);
                GridViewUtils.UpdateData(gvItemBatch);

                if (chkedtHasBatchNo.Checked &&
                    myItemMaint.QueryBatchRestriction("OB", txtItemCode.EditValue.ToString()))
                {
                    e.Cancel = true;
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_CannotDisableBatchNo2));
                    return;
                }
            }
        }

        private void chkedtHasSerialNo_CheckedChanged(object sender, EventArgs e)
        {
			ToggleSerialNoControl();
        }

        /// <summary>
        /// Opens serial number entry for the focused opening balance row after the opening balance
        /// grid, UOM grid and bindings are committed. An error is shown when no opening balance row
        /// has focus.
        /// </summary>
        private void sbtnSerialNo_Click(object sender, EventArgs e)
        {
            GridViewUtils.UpdateData(gvOBal);
            GridViewUtils.UpdateData(gvItemUOM);
			txtItemCode.BindingManager.EndCurrentEdit();
            if (txtUOM.BindingManager != null)
                txtUOM.BindingManager.EndCurrentEdit();
            
			if (gvOBal.FocusedRowHandle < 0)
			{
                AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_SelectOpeningBalance));
				return;
			}

			DataRow dr = gvOBal.GetDataRow(gvOBal.FocusedRowHandle);

			if (dr == null)
				return;
			
            ShowSerialNumberEntryForm(dr); 
        }

        /// <summary>
        /// Opens the serial number dialog for one opening balance row, using the rate of the
        /// focused UOM row. Returns without action when either row is null.
        /// </summary>
        private void ShowSerialNumberEntryForm(DataRow dtRow)
        {
            if (dtRow == null)
                return;

            DataRow drtmp = gvItemUOM.GetDataRow(gvItemUOM.FocusedRowHandle);
            if (drtmp == null)
                return;

            // The item's DocKey is read from the header row at index 0.
            long dtProductKey = Convert.ToInt64(myItemMaint.ItemTable.Rows[0]["DocKey"]);
            string itemCode = txtItemCode.EditValue.ToString();
            string desc = txtDesc1.EditValue.ToString();
            decimal rate = Convert.ToDecimal(drtmp["Rate"]);
            // The expected count is in base units: Qty 2 at rate 12 gives 24.
            // System.Convert.ToInt32 rounds any fraction left after RoundQuantity to the nearest
            // integer, ties to even.
            int iQty = System.Convert.ToInt32(DecimalSetting.GetOrCreate(myDBSetting)
                .RoundQuantity((Convert.ToDecimal(dtRow["Qty"]) * rate)));
            bool bIsNew = (myAction == FormEntryAction.New ? true : false);
            bool blnNeedToUpdateQty = true;
            long itemOpeningKey = Convert.ToInt64(dtRow["ItemOpeningKey"]);
            
            using (FormSerialNumberEntryForSA frm = new FormSerialNumberEntryForSA(
                myDBSetting,
                dtProductKey, 
                itemCode, 
                desc, 
                myItemMaint.ItemSerialNoTable, 
                bIsNew, 
                iQty,
                itemOpeningKey
                )
                )
            {
                frm.ShowDialog();
                blnNeedToUpdateQty = frm.NeedToUpdateQty;
            }

            // In edit mode, when the dialog reports NeedToUpdateQty, Qty is recomputed from the
            // stored serial count divided by the rate. For example, 18 serial numbers at rate 12
            // give 1.5 before RoundQuantity. A rate of 0 makes this decimal division throw
            // DivideByZeroException.
            if (blnNeedToUpdateQty && !bIsNew)
            {
                long iTotalValidSNCount = myItemMaint.GetSerialNumberCount(itemOpeningKey);
                dtRow["Qty"] = DecimalSetting.GetOrCreate(myDBSetting).
                    RoundQuantity((decimal)iTotalValidSNCount / rate);
                dtRow.EndEdit();
            }
        }

		/// <summary>
		/// The serial number format panel and the opening balance serial button follow the
		/// HasSerialNo check box.
		/// </summary>
		private void ToggleSerialNoControl()
		{
			if (chkedtHasSerialNo.Checked)
			{
				pnBomSNFormatFront.Enabled = true;
				sbtnOBalSerialNo.Enabled = true;
			}
			else
			{
				pnBomSNFormatFront.Enabled = false;
				sbtnOBalSerialNo.Enabled = false;
			}
        }

        /// <summary>
        /// A Qty change queues serial number entry through BeginInvoke. The dialog then opens after
        /// the cell change event has finished, not inside it. Only the ItemOpeningKey is passed, so
        /// the row is looked up again when the call runs.
        /// </summary>
        private void gvOBal_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            if (e.Column.FieldName == "Qty")
            {
                DataRow dr = gvOBal.GetDataRow(e.RowHandle);
                if (dr == null)
                {
                    return;
                }
                BeginInvoke(new ShowSerialNumberEntryFormEventHandler(ShowSerialNumberEntryFormEvent), new object[] { Convert.ToInt64(dr["ItemOpeningKey"]) });
            }
        }


        private void ShowSerialNumberEntryFormEvent(long dtlKey)
        {
            // When no row carries the key by then, nothing happens. Otherwise the dialog opens
            // only if InvoicingHelper.HasSerialNo returns true for the row's ItemCode.
            DataRow[] dr = myItemMaint.ItemOpeningTable.Select("ItemOpeningKey = " + dtlKey.ToString());
            if (dr.Length == 0)
            {
                return;
            }
            DataRow drRow = dr[0];
            if (drRow != null && InvoicingHelper.HasSerialNo(myDBSetting, drRow["ItemCode"].ToString()))
            {
                ShowSerialNumberEntryForm(drRow);                
            }
        }


        /// <summary>
        /// Registers the access right listener for this form, then calls ControlByAccessRight at
        /// once so the current rights take effect without waiting for a change notification.
        /// </summary>
        private void InitAccessRight()
        {
            UserAuthentication.GetOrCreate(myDBSetting).AccessRight.AddListener(this.AccessRightListener, this);
            ControlByAccessRight();
        }
    }
}
