/*
 * Handles the item maintenance form's price-mode toggles, read-only switching, delete and undo
 * button states, saving and teardown. Save runs a fixed chain of validators and stamps the item
 * row with time and user. It then blanks zero prices to DBNull, calls myItemMaint.Save with the
 * item code and turns each failure type into a message. sbtnOK_Click trims a new code and calls
 * Save, then either closes the form or, with "save and new" checked, rebinds a fresh item and
 * resets undo and button states. CleanUp detaches grids, handlers, the timer and the maintenance
 * object and sets those fields to null, so nothing that reads them may run after it.
 */
namespace CYDETOR.TelroNex.Stock.OldItem {
	using System;
	using System.Data;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Collections;
	using System.ComponentModel;
	using CYDETOR.TelroNex;
	using CYDETOR;
	using CYDETOR.Application;
	using CYDETOR.Localization;
	using CYDETOR.TelroNex.Invoicing;
	using CYDETOR.TelroNex.Controls;
	using CYDETOR.Data;
	using DevExpress.XtraEditors;
	using DevExpress.XtraGrid;
	using DevExpress.XtraGrid.Views.Grid;
	using DevExpress.XtraTab;
	using CYDETOR.TelroNex.ContextException;
	using CYDETOR.TelroNex.Document;
	using CYDETOR.TelroNex.Authentication;
	using DevExpress.XtraReports.UI;
	using CYDETOR.TelroNex.UDF;
	using CYDETOR.TelroNex.Stock;
	using System.Collections.Generic;
	using CYDETOR.TelroNex.Stock.OldItem;
	using CYDETOR.TelroNex.RegistryID.Misc;
	using CYDETOR.TelroNex.SerialNumber2;
	using CYDETOR.TelroNex.Stock.Item;
	using DevExpress.XtraGrid.Columns;
	using DevExpress.XtraEditors.Repository;

	public partial class FormItemMaintenance : DevExpress.XtraEditors.XtraForm {
		/// <summary>
		/// Unchecked, only the four quantity-break rows (quantity, price, discount) and their
		/// labels are usable and the fixed price and discount are disabled. Checked reverses every
		/// flag, so the two customer price modes are never editable at the same time. Only Enabled
		/// changes: values typed in the disabled mode stay in the bound row.
		/// </summary>
		private void ItemPriceCustUseFixedPriceChanged() {
			if (chkedtCustUseFixedPrice.Checked == false) {
				txtCustFixedPrice.Enabled = false;
				txtCustFixedDiscount.Enabled = false;
				txtCustQty1.Enabled = true;
				txtCustPrice1.Enabled = true;
				txtCustDiscount1.Enabled = true;
				txtCustQty2.Enabled = true;
				txtCustPrice2.Enabled = true;
				txtCustDiscount2.Enabled = true;
				txtCustQty3.Enabled = true;
				txtCustPrice3.Enabled = true;
				txtCustDiscount3.Enabled = true;
				txtCustQty4.Enabled = true;
				txtCustPrice4.Enabled = true;
				txtCustDiscount4.Enabled = true;
				lblCustFixedPrice.Enabled = false;
				lblCustFixedDiscount.Enabled = false;
				lblCustPriceByQty.Enabled = true;
				lblCustQty.Enabled = true;
				lblCustPrice.Enabled = true;
				lblCustDiscount.Enabled = true;
				lblCustLarger1.Enabled = true;
				lblCustLarger2.Enabled = true;
				lblCustLarger3.Enabled = true;
				lblCustLarger4.Enabled = true;
			} else {
				txtCustFixedPrice.Enabled = true;
				txtCustFixedDiscount.Enabled = true;
				txtCustQty1.Enabled = false;
				txtCustPrice1.Enabled = false;
				txtCustDiscount1.Enabled = false;
				txtCustQty2.Enabled = false;
				txtCustPrice2.Enabled = false;
				txtCustDiscount2.Enabled = false;
				txtCustQty3.Enabled = false;
				txtCustPrice3.Enabled = false;
				txtCustDiscount3.Enabled = false;
				txtCustQty4.Enabled = false;
				txtCustPrice4.Enabled = false;
				txtCustDiscount4.Enabled = false;
				lblCustFixedPrice.Enabled = true;
				lblCustFixedDiscount.Enabled = true;
				lblCustPriceByQty.Enabled = false;
				lblCustQty.Enabled = false;
				lblCustPrice.Enabled = false;
				lblCustDiscount.Enabled = false;
				lblCustLarger1.Enabled = false;
				lblCustLarger2.Enabled = false;
				lblCustLarger3.Enabled = false;
				lblCustLarger4.Enabled = false;
			}
		}
		
		/// <summary>
		/// Supplier counterpart of the customer toggle above, flipping the same set of fixed-price
		/// and quantity-break controls by chkedtSuppUseFixedPrice.
		/// </summary>
		private void ItemPriceSuppUseFixedPriceChanged() {
			if (chkedtSuppUseFixedPrice.Checked == false) {
				txtSuppFixedPrice.Enabled = false;
				txtSuppFixedDiscount.Enabled = false;	
				txtSuppQty1.Enabled = true;
				txtSuppPrice1.Enabled = true;
				txtSuppDiscount1.Enabled = true;			
				txtSuppQty2.Enabled = true;
				txtSuppPrice2.Enabled = true;
				txtSuppDiscount2.Enabled = true;
				txtSuppQty3.Enabled = true;
				txtSuppPrice3.Enabled = true;
				txtSuppDiscount3.Enabled = true;
				txtSuppQty4.Enabled = true;
				txtSuppPrice4.Enabled = true;
				txtSuppDiscount4.Enabled = true;	
				lblSuppFixedPrice.Enabled = false;
				lblSuppFixedDiscount.Enabled = false;	
				lblSuppPriceByQty.Enabled = true;
				lblSuppQty.Enabled = true;
				lblSuppPrice.Enabled = true;
				lblSuppDiscount.Enabled = true;				
				lblSuppLarger1.Enabled = true;
				lblSuppLarger2.Enabled = true;
				lblSuppLarger3.Enabled = true;
				lblSuppLarger4.Enabled = true;	
			} else {
				txtSuppFixedPrice.Enabled = true;
				txtSuppFixedDiscount.Enabled = true;
				txtSuppQty1.Enabled = false;
				txtSuppPrice1.Enabled = false;
				txtSuppDiscount1.Enabled = false;			
				txtSuppQty2.Enabled = false;
				txtSuppPrice2.Enabled = false;
				txtSuppDiscount2.Enabled = false;
				txtSuppQty3.Enabled = false;
				txtSuppPrice3.Enabled = false;
				txtSuppDiscount3.Enabled = false;
				txtSuppQty4.Enabled = false;
				txtSuppPrice4.Enabled = false;
				txtSuppDiscount4.Enabled = false;	
				lblSuppFixedPrice.Enabled = true;
				lblSuppFixedDiscount.Enabled = true;
				lblSuppPriceByQty.Enabled = false;
				lblSuppQty.Enabled = false;
				lblSuppPrice.Enabled = false;
				lblSuppDiscount.Enabled = false;				
				lblSuppLarger1.Enabled = false;
				lblSuppLarger2.Enabled = false;
				lblSuppLarger3.Enabled = false;
				lblSuppLarger4.Enabled = false;
			}
		}
		
		/// <summary>
		/// Each of the eight undo buttons mirrors CanUndo of its own undo object, so this must not
		/// run after CleanUp has set those objects to null.
		/// </summary>
		private void DisableUndoButton() {
			sbtnBOMUndo.Enabled = myItemBOMUndo.CanUndo;
			sbtnCustUndo.Enabled = myCustomerUndo.CanUndo;
			sbtnItemBatchUndo.Enabled = myItemBatchUndo.CanUndo;
			sbtnOpenBalUndo.Enabled = myOpeningBalanceUndo.CanUndo;
			sbtnPriceBookUndo.Enabled = myPriceBookUndo.CanUndo;
			sbtnReplamentUndo.Enabled = myItemReplacementUndo.CanUndo;
			sbtnSubCodeUndo.Enabled = myItemSubCodeUndo.CanUndo;
			sbtnSuppUndo.Enabled = mySupplierUndo.CanUndo;
		}
		
		/// <summary>
		/// In View mode nothing is changed, so the buttons keep whatever state they already had.
		/// </summary>
		private void DisableDelButton() {
			if (myAction != FormEntryAction.View) {
				// UOM delete needs at least two rows, so the last remaining UOM row can never be
				// deleted from here.
				if (gvItemUOM.DataRowCount > 1)
					sbtnDelete.Enabled = true;
				else
					sbtnDelete.Enabled = false;
				// The other grids only need a focused data row; a negative handle means no data
				// row is focused.
				if (gvItemPrice.FocusedRowHandle >= 0)
					sbtnPriceBookDel.Enabled = true;
				else
					sbtnPriceBookDel.Enabled= false;
				if (gvOBal.FocusedRowHandle >= 0) 
					sbtnOpenBalDel.Enabled = true;
				else
					sbtnOpenBalDel.Enabled = false;
				if (gvSupplier.FocusedRowHandle >= 0)
					sbtnSuppDel.Enabled = true;
				else
					sbtnSuppDel.Enabled = false;
				if (gvCust.FocusedRowHandle >= 0)
					sbtnCustDel.Enabled = true;
				else 
					sbtnCustDel.Enabled = false;			
				// Batch delete also requires the has-batch-number box to be checked, even when a
				// batch row is focused.
				if (gvItemBatch.FocusedRowHandle >= 0 && this.chkedtHasBatchNo.Checked == true)
					sbtnItemBatchDel.Enabled = true;
				else
					sbtnItemBatchDel.Enabled= false;			
				if (gvReplacement.FocusedRowHandle >= 0)
					sbtnReplacementDel.Enabled = true;
				else
					sbtnReplacementDel.Enabled= false;	
				if (gvSubCode.FocusedRowHandle >= 0)
					sbtnSubCodeDel.Enabled = true;
				else
					sbtnSubCodeDel.Enabled= false;	
				if (gvItemBOM.FocusedRowHandle >= 0)
					sbtnBOMDel.Enabled = true;
				else
					sbtnBOMDel.Enabled= false;

			}
		}
		
		/// <summary>
		/// Applies only the UOM rule from DisableDelButton: for example, one UOM row leaves delete
		/// disabled and two rows enable it.
		/// </summary>
		private void DisableUOMDelButton() {
			if (myAction != FormEntryAction.View) {
				if (gvItemUOM.DataRowCount <= 1)
					sbtnDelete.Enabled = false;
				else
					sbtnDelete.Enabled = true;
			}
		}
		
		/// <summary>
		/// Walks the controls recursively and makes each supported kind read-only: editors and memo
		/// or link boxes get ReadOnly, and buttons are disabled. Only the four listed container
		/// types are descended into, so children of any other container keep their state.
		/// </summary>
		private void DisableControls(IEnumerable controls) {
			foreach (Control c in controls) {				
				if (c is DevExpress.XtraEditors.BaseEdit) {
					((BaseEdit)c).Properties.ReadOnly = true;
				} else if (c is GridControl) {
					GridView grd = (GridView)((GridControl)c).MainView;
					// gvReplacement is locked through ReadOnly rather than Editable, unlike every
					// other grid, and EnableControls keeps the same split.
					if (grd.Name == "gvReplacement")
						grd.OptionsBehavior.ReadOnly = true;					
					else
						grd.OptionsBehavior.Editable = false;					
				} else if (c is SimpleButton) {
					((SimpleButton)c).Enabled = false;
				} else if (c is CYDETOR.Controls.ExternalLinkBox) {				
					((CYDETOR.Controls.ExternalLinkBox)c).ReadOnly = true;
				} else if (c is CYDETOR.Controls.MemoEdit) {				
					((CYDETOR.Controls.MemoEdit)c).ReadOnly = true;
				} else if (c is XtraTabControl || c is XtraTabPage || c is GroupControl || c is PanelControl) {
					DisableControls(c.Controls);
				} 					
			}
			// This sits outside the loop, so it runs once at the top level and again for every
			// nested container the recursion visits.
			if (POSHelper.IsPOSPlugInsInstalled()) {
				ucposPricePlan1.EnableDisableControls(false);
			}
		}
		
		/// <summary>
		/// Exact mirror of DisableControls. Any control kind or grid exception added to one must be
		/// added to the other, or a view-then-edit cycle leaves controls stuck.
		/// </summary>
		private void EnableControls(IEnumerable controls) {
			foreach (Control c in controls) {				
				if (c is DevExpress.XtraEditors.BaseEdit) {
					((BaseEdit)c).Properties.ReadOnly = false;
				} else if (c is GridControl) {
					GridView grd = (GridView)((GridControl)c).MainView;
					if (grd.Name == "gvReplacement")
						grd.OptionsBehavior.ReadOnly = false;					
					else
						grd.OptionsBehavior.Editable = true;
				} else if (c is SimpleButton) {
					((SimpleButton)c).Enabled = true;
				} else if (c is CYDETOR.Controls.ExternalLinkBox) {				
					((CYDETOR.Controls.ExternalLinkBox)c).ReadOnly = false;
				} else if (c is CYDETOR.Controls.MemoEdit) {				
					((CYDETOR.Controls.MemoEdit)c).ReadOnly = false;
				} else if (c is XtraTabControl || c is XtraTabPage || c is GroupControl || c is PanelControl) {
					EnableControls(c.Controls);
				} 					
			}
			if (POSHelper.IsPOSPlugInsInstalled()) {				
				ucposPricePlan1.EnableDisableControls(true);
			}
		}
		
		/// <summary>
		/// Enables the button only when count reaches enableCount. For example, sbtnUp with one
		/// opening-balance row and a threshold of 2 gets 1 &gt;= 2, which is false, so it is
		/// disabled.
		/// </summary>
		private void DisableButton(SimpleButton sbutton, int count, int enableCount) {
			if (count >= enableCount) {
				sbutton.Enabled = true;
			} else {
				sbutton.Enabled = false;
			}
		}
		
		private void CleanUp() {
			// Grids are unbound first, before the undo objects and myItemMaint that own their data
			// are released.
			grdctrItemBatch.DataSource = null;  
			grdctrItemBOM.DataSource = null;
			grdctrReplacementItem.DataSource = null;
			gridctrSubCode.DataSource = null;
			gridctrCust.DataSource = null;
			gridctrItemUOM.DataSource = null;
			gridctrOBal.DataSource = null;
			gridctrPriceBook.DataSource = null;
			gridctrSupplier.DataSource = null;

			// Undo handlers are detached only while the form is Visible. The fields are set to
			// null below in every case.
			if (this.Visible) {
				myItemUndo.CanUndoChanged -= new EventHandler(this.myItemUndo_CanUndoChanged);
				myOpeningBalanceUndo.CanUndoChanged -= new EventHandler(this.myOpeningBalanceUndo_CanUndoChanged);
				myPriceBookUndo.CanUndoChanged -= new EventHandler(this.myPriceBookUndo_CanUndoChanged);
				myCustomerUndo.CanUndoChanged -= new EventHandler(this.myCustomerUndo_CanUndoChanged);
				mySupplierUndo.CanUndoChanged -= new EventHandler(this.mySupplierUndo_CanUndoChanged);
				myItemReplacementUndo.CanUndoChanged -= new EventHandler(this.myItemReplacementUndo_CanUndoChanged);
				myItemSubCodeUndo.CanUndoChanged -= new EventHandler(this.myItemSubCodeUndo_CanUndoChanged);
				myItemBatchUndo.CanUndoChanged -= new EventHandler(this.myItemBatchUndo_CanUndoChanged);
				myItemBOMUndo.CanUndoChanged -= new EventHandler(this.myItemBOMUndo_CanUndoChanged);
			}
			myItemUndo = null;
			myOpeningBalanceUndo = null;
			myPriceBookUndo = null;
			myCustomerUndo = null;
			mySupplierUndo = null;
			myItemReplacementUndo = null;
			myItemSubCodeUndo = null;
			myItemBatchUndo = null;
			myItemBOMUndo = null;   
			
			// The Tick handler is removed and the timer stopped before Dispose, so no blink
			// callback can fire on a torn-down form.
			myUomBlinkTimer.Tick -= new EventHandler(TimerEventProcessor);
			myUomBlinkTimer.Enabled = false;		
            myUomBlinkTimer.Stop();
			myUomBlinkTimer.Dispose();
			// Detached unconditionally, so myItemMaint must still be non-null here. This is why
			// CleanUp can run only once per loaded item.
			myItemMaint.ConfirmSerialNumberQuantityNotMatchEvent -= new CYDETOR.TelroNex.Invoicing.ConfirmSerialNumberQuantityNotMatchEventHandler(CYDETOR.TelroNex.SerialNumber2.FormSerialNumberNotMatch.ConfirmSerialNumberQuantityNotMatchEvent);
			myStockHelper = null;
			// Bindings are cleared while myItemMaint still exists, before it is set to null below.
			ControlsHelper.ClearDataBinding(this.Controls);
			if (this.Visible) {
				myItemMaint.ItemTable.ColumnChanged -= new System.Data.DataColumnChangeEventHandler(this.dtblItem_ColumnChanged);
				myItemMaint.PrepareForDispose();
			}
			myItemMaint = null;

			// The image is disposed but stays assigned to picedtImg.
			if (picedtImg.Image != null) {
				picedtImg.Image.Dispose();
			}
			Text = "";
			ucUtdCost1.SetFilterToBlank();
			ucposPricePlan1.PricePlanTable = null;
		}
			
		/// <summary>
		/// Validators run in a fixed order and the first failure returns false before any row is
		/// stamped or sent to the database.
		/// </summary>
		private bool Save() {
			AcceptEdit();
			if (!ValidateItemTable())
				return false;
			if (!ValidateItemUOMTable())
				return false;
			if (!ValidateOpeningBalance())
				return false;
			if (!ValidateItemPrice()) 
				return false;
			if (!ValidateItemBatch())
				return false;
			if (!ValidateItemReplacement())
				return false;
			if (!ValidateItemSubCode())
				return false;
			if (!ValidateItemBOM())
				return false;
			if (!ValidateItemUOMTablePart2())
                return false;

            // The POS price plan is validated only when the POS plug-ins are installed.
            if (POSHelper.IsPOSPlugInsInstalled()) {
                if (!ucposPricePlan1.ValidatePricePlan())
                    return false;
            }

            // Assumes the item table holds the single item at index 0. BeginEdit/EndEdit apply
            // both stamp columns as one edit, and the stamp stays on the row even if the save
            // below fails.
            myItemMaint.ItemTable.Rows[0].BeginEdit();
            myItemMaint.ItemTable.Rows[0]["LastModified"] = DateTime.Now;
            myItemMaint.ItemTable.Rows[0]["LastModifiedUserID"] = UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
            myItemMaint.ItemTable.Rows[0].EndEdit();
			
			// Zero prices and quantities in all three price tables become DBNull before saving.
			SetItemPriceToDBNull(myItemMaint.ItemPriceTable);
			SetItemPriceToDBNull(myItemMaint.ItemPriceCustTable);
			SetItemPriceToDBNull(myItemMaint.ItemPriceSuppTable);
			
			bool bSaved = false;
			// Starts as DBNull, meaning "no result". myItemMaint.Save may set it through the ref
			// parameter.
			DBBoolean recalculationSuccess = (DBBoolean)DBNull.Value;
			Cursor oldCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			try {
				// bSaved turns true only when Save returns without throwing. myIsSaved separately
				// keeps Save's own return value.
				myIsSaved = myItemMaint.Save(txtItemCode.EditValue.ToString(), ref recalculationSuccess);
				bSaved = true;
			} catch(System.Data.DBConcurrencyException) {
				// After a concurrency conflict the helper handles reporting and flow falls through
				// to return false.
				DocumentEditHelper.HandleItemDBConcurrencyException(myDBSetting, txtItemCode.Text);
            } catch (MissingMasterDataException eItemUOMRef) {
                // For an ItemUOM reference the message names the display name of the table that
                // still depends on it. Other columns show the exception text as is.
                if (eItemUOMRef.ColumnName == "ItemUOM") {
                    AppMessage.ShowErrorMessage(Localizer.GetString(OldItemStringId.ErrorMessage_NotAllowChangeOrDelete, CYDETOR.TelroNex.Data.DataHelper.GetDisplayName(eItemUOMRef.DepentByTableName)));
                } else {
                    AppMessage.ShowErrorMessage(eItemUOMRef.Message);
                }
            } catch (InvalidSerialNumberQtyException eSerialNo) {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_SerialNoError) + eSerialNo.Message);
                // Returns at once, so the recalculation check below is skipped for serial-number
                // errors.
                return false;
            } catch(CYDETOR.Data.PrimaryKeyException ePRIMARY) {
				// Reports "item code exists" only for a new item whose inner message matches the
				// database's duplicate-key text for the Item table. Any other key error shows the
				// outer message plus the inner one.
				if (ePRIMARY.InnerException != null 
					&& this.myIsNew 
					&& ePRIMARY.InnerException.Message.StartsWith("Violation of PRIMARY KEY constraint 'PK__Item") 
					&& ePRIMARY.InnerException.Message.IndexOf("Cannot insert duplicate key in object 'Item'") > 0
				) {
					AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_ItemCodeExist));
					if (txtItemCode.CanFocus) txtItemCode.Focus();
				} else {
					string s;
					if (ePRIMARY.InnerException != null)
						s = ePRIMARY.Message + "\n" + ePRIMARY.InnerException.Message;
					else 
						s = ePRIMARY.Message;
					AppMessage.ShowErrorMessage(this, s);
				}
			} catch(AppException e) {
				AppMessage.ShowErrorMessage(this, e.Message);
			} catch (Exception e) {
                // Only the localized serial-number/opening-balance mismatch is handled, by
                // switching to the opening balance tab. Any other exception is rethrown after
                // finally restores the cursor.
                if (e.Message == Localizer.GetString(OldItemStringId.ErrorMessage_SerialNumberQtyNotSameOpeningBalanceQty)) {
                    this.tabCtrDtlUOM.SelectedTabPage = this.tabOpenBal;
                    AppMessage.ShowErrorMessage(this, e.Message);
                }
                else
                throw;
			} finally {
				Cursor.Current = oldCursor;
			}
			
			// Runs whether or not the save succeeded, and reports only an explicit false, not
			// DBNull.
			if (recalculationSuccess.HasValue && !((bool) recalculationSuccess)) {
				AppMessage.ShowErrorMessage(Localizer.GetString(OldItemStringId.ErrorMessage_FailedToRecalculate));
			}
		
			if (bSaved) {
				// On success other listeners are notified and the auto-update BOM choice is stored
				// by combo index in the registry.
				FormItemCmd.RecordUpdated(myItemMaint.ItemDataSet, myAction);
				DBRegistry registry = DBRegistry.Create(myDBSetting);
				registry.SetValue(new AutoUpdateBOMCost().ID, cbAutoUpdateBOM.SelectedIndex);
				return true;
			} else 
				return false;			
		}
		
		/// <summary>
		/// Every price table passed here must have all nine columns, or the indexer throws.
		/// </summary>
		private void SetItemPriceToDBNull(System.Data.DataTable table) {
			DataRow[] rows = table.Select();
			foreach (DataRow row in rows) {			
				// A value that converts to zero becomes DBNull, while non-zero values and existing
				// nulls are kept. For example, Price2 = 0 becomes null and Qty2 = 5 stays.
				if (row["FixedPrice"] != DBNull.Value && ((CYDETOR.Data.Convert.ToDecimal(row["FixedPrice"])) == 0))
					row["FixedPrice"] = DBNull.Value;				
				if (row["Price1"] != DBNull.Value && ((CYDETOR.Data.Convert.ToDecimal(row["Price1"])) == 0))
					row["Price1"] = DBNull.Value;				
				if (row["Qty1"] != DBNull.Value && ((CYDETOR.Data.Convert.ToDecimal(row["Qty1"])) == 0))
					row["Qty1"] = DBNull.Value;				
				if (row["Price2"] != DBNull.Value && ((CYDETOR.Data.Convert.ToDecimal(row["Price2"])) == 0))
					row["Price2"] = DBNull.Value;	
				if (row["Qty2"] != DBNull.Value && ((CYDETOR.Data.Convert.ToDecimal(row["Qty2"])) == 0))
					row["Qty2"] = DBNull.Value;		
				if (row["Price3"] != DBNull.Value && ((CYDETOR.Data.Convert.ToDecimal(row["Price3"])) == 0))
					row["Price3"] = DBNull.Value;	
				if (row["Qty3"] != DBNull.Value && ((CYDETOR.Data.Convert.ToDecimal(row["Qty3"])) == 0))
					row["Qty3"] = DBNull.Value;		
				if (row["Price4"] != DBNull.Value && ((CYDETOR.Data.Convert.ToDecimal(row["Price4"])) == 0))
					row["Price4"] = DBNull.Value;	
				if (row["Qty4"] != DBNull.Value && ((CYDETOR.Data.Convert.ToDecimal(row["Qty4"])) == 0))
					row["Qty4"] = DBNull.Value;
			}
		}
		
		private void sbtnOK_Click(object sender, System.EventArgs e) {
			if (myIsNew) {
				// Only new items are trimmed, so a code like "A100  " is saved as "A100". An
				// existing item's code is sent unchanged.
				txtItemCode.EditValue = txtItemCode.EditValue.ToString().TrimEnd();
			}			
			if (Save()) {
				if ((chkedtSaveNew.Checked) && myIsNew) {
					// The order matters: bindings are cleared before NewItem replaces the data,
					// then rebound, then undo tracking and button states are rebuilt for the empty
					// item.
					ControlsHelper.ClearDataBinding(this.Controls);
					myItemMaint.NewItem();
					BindDataControl();
					SetUndoFunction();
					this.DisableUOMDelButton();
					this.DisableButton(sbtnReplacementDel, gvReplacement.DataRowCount, 1);
					this.DisableButton(sbtnSubCodeDel, gvSubCode.DataRowCount, 1);
					this.DisableButton(sbtnItemBatchDel, gvItemBatch.DataRowCount, 1);
					this.DisableButton(sbtnBOMDel, gvItemBOM.DataRowCount, 1);			
					// Up and Down need at least two opening-balance rows, since with one row there
					// is nothing to reorder.
					this.DisableButton(sbtnUp, gvOBal.DataRowCount, 2);
					this.DisableButton(sbtnDown, gvOBal.DataRowCount, 2);
					myIsSaved = false;
					Text = Localizer.GetString(OldItemStringId.Code_NewStockItem) + " - []";
					UDFUtil udf = new UDFUtil(myDBSetting);
					// UDF tabs and the batch grid are rebuilt against the new item's tables.
					udf.SetupTabControl(tabCtrDtlItem,"Item", myItemMaint.ItemTable);
					udf.SetupTabControl(tabCtrDtlUOM, "ItemUOM", myItemMaint.ItemUOMTable);
					udf.SetupGrid(this.gvItemBatch, "ItemBatch");
					FocusFirstControl(); 	
				} else {
					this.Close();
				}
			} else {
				// Setting DialogResult to None keeps the form open after a failed save, so the
				// user can correct the input.
				this.DialogResult = DialogResult.None;
			}
		}

		private bool ValidateItemTable() {
			// The only check on the code is that it is not empty.
			if (txtItemCode.EditValue.ToString() == "") {
				AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_ItemCodeName));
				txtItemCode.Focus();
				return false;
			}
			// Only negative duty rates are rejected, so a rate of 0 passes.
			if (CYDETOR.Data.Convert.ToDecimal(txtDutyRate.Text) < 0) {
				AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_NotAllowNegativeDutyRate));
				txtDutyRate.Focus();
				return false;
			} 
			return true;
		}
	}
}
