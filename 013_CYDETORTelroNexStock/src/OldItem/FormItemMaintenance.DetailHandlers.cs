/*
 * Event handlers for the item maintenance form: checks and auto-generates the item code on the
 * header, toggles stock-control options, and adds, deletes and validates rows in the replacement,
 * sub-code, batch and BOM grids. Most add handlers follow one pattern. They commit the bound
 * header edit with EndCurrentEdit and the grid edit with UpdateData. If a row with a blank key
 * exists, they focus that row instead of adding one. Otherwise they ask myItemMaint to append a
 * row keyed by the current item code, focus the last row and refresh the delete button through
 * DisableButton. Batch renames and deletions are copied into ItemOpeningTable and into the batch
 * lookup table, and BOM changes end in UpdateBOMCost.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.IO;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Application;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.XtraUtils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraReports.UI;
using CYDETOR.TelroNex.Report;
using DevExpress.XtraGrid.Columns;
using DevExpress.Utils;
using DevExpress.XtraTab;
using DevExpress.XtraLayout;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors.Repository;

namespace CYDETOR.TelroNex.Stock.OldItem
{
	public partial class FormItemMaintenance : DevExpress.XtraEditors.XtraForm
	{	
		/// <summary>
		/// Acts only for a new, unsaved item. It trims the code, passes it to myItemMaint, then
		/// rejects a code that already exists by clearing the box and focusing it again. Otherwise
		/// it puts the code in the form caption.
		/// </summary>
		private void txtItemCode_Validated(object sender, System.EventArgs e)
		{
			if(!this.myIsNew || this.myIsSaved || this.myItemMaint == null)
				return;

			// Only trailing whitespace is removed, so "A100  " becomes "A100" but " A100" keeps
			// its leading space.
			this.txtItemCode.EditValue = this.txtItemCode.EditValue.ToString().TrimEnd();
	
			// myItemMaint is told about the code before the duplicate check, so it also receives a
			// code that is about to be rejected and cleared.
			this.myItemMaint.ItemCodeChanged(this.txtItemCode.EditValue.ToString());

			// Any exception from QueryItemCode is swallowed and leaves this false, so a failed
			// query lets the code through as new.
			bool isCodeExisted = false;
			try
			{
				isCodeExisted = this.myItemMaint.QueryItemCode(this.txtItemCode.EditValue.ToString());
			}
			catch
			{
			}

			if(isCodeExisted)
			{
				AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_ItemCodeAlreadyExist));
				// The early return leaves the caption showing whatever it showed before the
				// rejected code.
				this.txtItemCode.EditValue = "";
				this.txtItemCode.Focus();
				return;
			}
			// A code of "A100" gives the caption "<new item text> - [A100]", and an empty code
			// gives "<new item text> - []".
			if(this.txtItemCode.EditValue.ToString() != "")
				this.Text = Localizer.GetString(OldItemStringId.Code_NewStockItem) + " - [" + this.txtItemCode.EditValue.ToString() + "]";
			else
				this.Text = Localizer.GetString(OldItemStringId.Code_NewStockItem) + " - []";
		}

		/// <summary>
		/// Costing method, batch-number and serial-number options can only be edited while stock
		/// control is checked. Unchecking disables them but leaves their values as they are.
		/// </summary>
		private void chkEdtStkCtl_CheckedChanged(object sender, System.EventArgs e)
		{
			this.cbEditCostingMethod.Enabled = this.chkEdtStkCtl.Checked;
			this.chkedtHasBatchNo.Enabled = this.chkEdtStkCtl.Checked;
			this.chkedtHasSerialNo.Enabled = this.chkEdtStkCtl.Checked;
		}

		private void txtImgFileName_Validated(object sender, System.EventArgs e)
		{
			this.LoadImg();
		}

		private void txtItemCode_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			this.AutoGenerateItemCode();
		}


		/// <summary>
		/// Builds a code from the selected group, the item type and the ItemCodeFormat value read
		/// from the database registry. A bad format is reported and leaves the current code
		/// unchanged. Any other exception from the helper is not caught here.
		/// </summary>
		private void AutoGenerateItemCode()
		{
			ItemCodeHelper itemCodeHelper = ItemCodeHelper.Create(myDBSetting);
			string itemCodeFormat = DBRegistry.Create(myDBSetting).GetString(new RegistryID.ItemCodeFormat());
			try
			{
				this.txtItemCode.EditValue = itemCodeHelper.GenerateItemCode(this.lUEdtGrp.EditValue.ToString(), 
																this.lUEdtItemType.EditValue.ToString(),
																itemCodeFormat);		  
			} 
			catch(InvalidAutoItemCodeFormat ex)
			{	
				AppMessage.ShowErrorMessage(this,ex.Message);
			}
		}


		/// <summary>
		/// Runs before the stock-control checkbox changes, and only for an existing item. Pending
		/// header and grid edits are committed first so the restriction query sees the current item
		/// code.
		/// </summary>
		private void chkEdtStkCtl_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
		{
			if(!myIsNew)
			{				
				this.txtItemCode.BindingManager.EndCurrentEdit(); 
				this.gvItemUOM.UpdateData();		
				this.gvOBal.UpdateData();
				this.gvItemBatch.UpdateData();


				// Checked here means the user is turning stock control off. The change is
				// cancelled when QueryBatchRestriction with "OB" returns true for this item.
				if(this.chkEdtStkCtl.Checked)
				{
					if(myItemMaint.QueryBatchRestriction("OB",this.txtItemCode.EditValue.ToString()))
					{
						e.Cancel = true;
						AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_CannotDisableStockControl));
					}
				}

			}           
		}


		/// <summary>
		/// Scans the grid for the first row with an empty ReplacementItemCode. If it finds one, it
		/// shows a message, focuses and selects that cell and adds nothing, so at most one blank
		/// row can exist at a time.
		/// </summary>
		private void sbtnReplacementAdd_Click(object sender, System.EventArgs e)
		{
			this.txtItemCode.BindingManager.EndCurrentEdit();
			this.gvReplacement.UpdateData();
			for(int i = 0 ; i < this.gvReplacement.RowCount ; i++)
			{
				// col is reset on every pass, so it is non-null only for the blank row just found.
				GridColumn col = null;			
                if (this.gvReplacement.GetRowCellValue(i, this.colReplacementItemCode).ToString().Length == 0)
				{
					AppMessage.ShowMessage(this, Localizer.GetString(OldItemStringId.ShowMessage_AvailableBlankItemReplacement));
					col = this.colReplacementItemCode;
				} 			
				if(col != null)
				{
					this.gvReplacement.ClearSelection();
					this.gvReplacement.FocusedRowHandle = i;
					this.gvReplacement.SelectRow(i);
					this.gvReplacement.FocusedColumn = col;
					this.grdctrReplacementItem.Focus();
					return;
				}
			}
			// The new row is created by myItemMaint from the current item code. Because of that,
			// the header edit is committed at the start of the method.
			this.myItemMaint.InitialItemReplacement(this.txtItemCode.EditValue.ToString());
			this.gvReplacement.FocusedRowHandle = this.gvReplacement.RowCount-1;		
			
			this.DisableButton(this.sbtnReplacementDel, this.gvReplacement.DataRowCount, 1);	
		}

		/// <summary>
		/// A negative FocusedRowHandle means no data row is focused, so nothing is deleted and no
		/// confirmation is asked. The delete button is refreshed from the row count either way.
		/// </summary>
		private void sbtnReplacementDel_Click(object sender, System.EventArgs e)
		{
			this.gvReplacement.UpdateData();
			int rowHandle = this.gvReplacement.FocusedRowHandle;
			if(rowHandle >= 0 && AppMessage.ShowConfirmMessage(Localizer.GetString(OldItemStringId.ConfirmMessage_DeleteItemReplacement)))
			{
				this.gvReplacement.DeleteRow(rowHandle);
			}		
			this.DisableButton(this.sbtnReplacementDel, this.gvReplacement.DataRowCount, 1);
		}

		/// <summary>
		/// Runs after any cell in the grid changes, not only the degree column. It clamps
		/// ReplacementDegree on the focused row: 150 or -5 are reported and reset to 0, while 0 to
		/// 100 are kept.
		/// </summary>
		private void gvReplacement_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
		{			
			// Replacement Degree
			this.gvReplacement.UpdateData();
			DataRow row = this.gvReplacement.GetDataRow(this.gvReplacement.FocusedRowHandle);
			if(System.Convert.ToInt32(row["ReplacementDegree"]) < 0 || System.Convert.ToInt32(row["ReplacementDegree"]) > 100)
			{
				AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_CannotReplacementDegreeLargeThan100));
				row.BeginEdit();
				row["ReplacementDegree"] = 0;
				row.EndEdit();
			}
		}

		/// <summary>
		/// Rejects a replacement code that another row already holds. The compare is an exact,
		/// case-sensitive string match. The column is found by its Name, and an edit that leaves
		/// the value unchanged skips the scan.
		/// </summary>
		private void gvReplacement_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
		{
			GridView view = sender as GridView;
			if(view.FocusedColumn.Name == "colReplacementItemCode")
			{
                string oldvalue = view.GetRowCellValue(view.FocusedRowHandle, this.colReplacementItemCode).ToString();
                string newvalue = e.Value.ToString();
				if(oldvalue != newvalue)
				{
					for(int i = 0 ; i < view.RowCount ; i++)
					{
						// Skipping the focused row keeps the row being edited from matching its
						// own stored value.
						if(i != view.FocusedRowHandle && view.GetRowCellValue(i, this.colReplacementItemCode).ToString() == e.Value.ToString())
						{
							AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_NotAllowSameReplacementItemCode));
							e.Valid = false;
							return;
						}
					}
				}
			}
		}

		/// <summary>
		/// The code cell displays the stored ReplacementItemCode string itself, not text formatted
		/// by the cell's editor.
		/// </summary>
		private void gvReplacement_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
		{
			DataRow row = this.gvReplacement.GetDataRow(e.RowHandle);
			if(null != row)
			{
				if (e.Column.FieldName == "ReplacementItemCode")
					e.DisplayText = row["ReplacementItemCode"].ToString();
			}
		}

		/// <summary>
		/// When the replacement lookup gets focus, it filters its list using the item's own code,
		/// taken from the first row of ItemTable. A wait cursor is shown meanwhile and is restored
		/// in finally even when an AppException is reported.
		/// </summary>
		private void repositoryItemLookUpEditReplacementItem_Enter(object sender, System.EventArgs e)
		{
			Cursor cursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				if(null != this.myItemReplacementLookupEdit)
				{
					if(this.myItemMaint != null)
						this.myItemReplacementLookupEdit.FilterItemCode(this.myItemMaint.ItemTable.Rows[0]["ItemCode"].ToString());
				}
			}
			catch (AppException ex)
			{
				AppMessage.ShowErrorMessage(ex.Message);
			}
			finally
			{
				Cursor.Current = cursor;
			}
		}

		/// <summary>
		/// Same pattern as the replacement add: refuses while a blank SubCode row exists, otherwise
		/// has myItemMaint append a sub-code row and focuses it.
		/// </summary>
		private void sbtnItemSubCodeAdd_Click(object sender, System.EventArgs e)
		{
			this.txtItemCode.BindingManager.EndCurrentEdit();
			this.gvSubCode.UpdateData();
			for(int i = 0 ; i < this.gvSubCode.RowCount ; i++)
			{
				GridColumn col = null;	
                if (this.gvSubCode.GetRowCellValue(i, this.colSubCode).ToString().Length == 0)
				{
					AppMessage.ShowMessage(this, Localizer.GetString(OldItemStringId.ShowMessage_AvailableBlankItemSubCode));
					col = this.colSubCode;
				} 
			
				if(col != null)
				{
					this.gvSubCode.ClearSelection();
					this.gvSubCode.FocusedRowHandle = i;
					this.gvSubCode.SelectRow(i);
					this.gvSubCode.FocusedColumn = col;
					this.gridctrSubCode.Focus();
					return;
				}
			}
			this.myItemMaint.InitialItemSubCode(this.txtItemCode.EditValue.ToString());
			this.gvSubCode.FocusedRowHandle = this.gvSubCode.RowCount-1;		
			
			this.DisableButton(this.sbtnSubCodeDel, this.gvSubCode.DataRowCount, 1);	
		}

		private void sbtnSubCodeDel_Click(object sender, System.EventArgs e)
		{
			this.gvSubCode.UpdateData();
			int rowHandle = this.gvSubCode.FocusedRowHandle;
			if(rowHandle >= 0 && AppMessage.ShowConfirmMessage(Localizer.GetString(OldItemStringId.ConfirmMessage_DeleteItemSubCode)))
			{
				this.gvSubCode.DeleteRow(rowHandle);
			}		
			this.DisableButton(this.sbtnSubCodeDel, this.gvSubCode.DataRowCount, 1);
		}

		/// <summary>
		/// Same uniqueness rule as the replacement grid, applied to SubCode with an exact,
		/// case-sensitive compare.
		/// </summary>
		private void gvSubCode_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
		{
			GridView view = sender as GridView;
			if(view.FocusedColumn.Name == "colSubCode")
			{
                string oldvalue = view.GetRowCellValue(view.FocusedRowHandle, this.colSubCode).ToString();
                string newvalue = e.Value.ToString();
				if(oldvalue != newvalue)
				{
					for(int i = 0 ; i < view.RowCount ; i++)
					{
						if(i != view.FocusedRowHandle && view.GetRowCellValue(i, this.colSubCode).ToString() == e.Value.ToString())
						{
							AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_NotAllowSameSubCode));
							e.Valid = false;
							return;
						}
					}
				}
			}
		}

		private void gvSubCode_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
		{
			DataRow row = this.gvSubCode.GetDataRow(e.RowHandle);
			if(null != row)
			{
				if (e.Column.FieldName == "SubCode")
					e.DisplayText = row["SubCode"].ToString();
			}
		}

		/// <summary>
		/// Carries a batch rename into the opening balance rows. With old "B1" and new "B2", rows
		/// holding "B1" become "B2". With new "", blank batch cells become DBNull and rows holding
		/// "B1" become "", not DBNull. Matching is case-sensitive.
		/// </summary>
		private void ItemBatchNoChanged(string oldValue, string newValue)
		{
			foreach (DataRow row in this.myItemMaint.ItemOpeningTable.Select())
			{
				if (row["BatchNo"] != DBNull.Value && row["BatchNo"].ToString() != "")
				{
					if (row["BatchNo"].ToString() == oldValue)
					{
						row.BeginEdit();
						row["BatchNo"] = newValue;
						row.EndEdit();
					}
				}
				else if (newValue == "")
				{
					row.BeginEdit();
					row["BatchNo"] = DBNull.Value;
					row.EndEdit();
				}
			}
		}

		/// <summary>
		/// Applies the same rename to the batch lookup table while holding a lock on the builder
		/// object. Empty values are not turned into DBNull here.
		/// </summary>
		private void UpdateLookupEditItemBatchChanged(string oldValue, string newValue)
		{
			lock (DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemBatchLookupEditBuilder)
			{
				foreach (DataRow row in DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemBatchLookupEditBuilder.GetDataTable().Select())
				{
					if (row["BatchNo"] != DBNull.Value && row["BatchNo"].ToString() == oldValue)
					{
						row.BeginEdit();
						row["BatchNo"] = newValue;
						row.EndEdit();
					}
				}
			}
		}

		/// <summary>
		/// Removes a deleted batch from the lookup table and from the opening balance rows. Quotes
		/// in the batch number are escaped by ToSingleQuoteString before it goes into the Select
		/// filter. Only the first matching lookup row is deleted.
		/// </summary>
		private void UpdateItemBatchDeleted(object delBatchNo)
		{
			lock (DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemBatchLookupEditBuilder)
			{
				DataRow[] rows = DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemBatchLookupEditBuilder.GetDataTable()
																			.Select(string.Format("BatchNo = '{0}'",StringHelper.ToSingleQuoteString(delBatchNo.ToString())));
				if (rows.Length > 0)
					rows[0].Delete();
			}
			// Opening balance rows are matched without regard to case, through ToUpper, and their
			// BatchNo is cleared to DBNull rather than the row being removed. UpdateData
			// afterwards refreshes the opening balance grid.
			foreach (DataRow row in this.myItemMaint.ItemOpeningTable.Select())
			{
				if (row["BatchNo"] != DBNull.Value && row["BatchNo"].ToString().ToUpper() == delBatchNo.ToString().ToUpper())
				{
					row.BeginEdit();
					row["BatchNo"] = DBNull.Value;
					row.EndEdit();
				}
			}
			this.gvOBal.UpdateData();
		}

		/// <summary>
		/// Adds or updates a lookup row for each non-deleted row of ItemBatchTable, matched by
		/// BatchNo, copying the five batch columns. Lookup rows whose batch has left ItemBatchTable
		/// are not removed here; UpdateItemBatchDeleted does that.
		/// </summary>
		private void RefreshItemBatchLookupEdit()
		{
			lock (DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemBatchLookupEditBuilder)
			{
				DataTable t = DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemBatchLookupEditBuilder.GetDataTable();
				foreach (DataRow row in this.myItemMaint.ItemBatchTable.Select())
				{
					DataRow[] r = t.Select("BatchNo = '" + StringHelper.ToSingleQuoteString(row["BatchNo"].ToString()) + "'");
					if (r.Length == 0)
					{
						DataRow drLB = t.NewRow();
						drLB.BeginEdit();
						drLB["BatchNo"] = row["BatchNo"];
						drLB["Description"] = row["Description"];
						drLB["ManufacturedDate"] = row["ManufacturedDate"];
						drLB["ExpiryDate"] = row["ExpiryDate"];
						drLB["BalQty"] = row["BalQty"];
						drLB.EndEdit();
						t.Rows.Add(drLB);
					}
					else
					{
						r[0].BeginEdit();
						r[0]["BatchNo"] = row["BatchNo"];
						r[0]["Description"] = row["Description"];
						r[0]["ManufacturedDate"] = row["ManufacturedDate"];
						r[0]["ExpiryDate"] = row["ExpiryDate"];
						r[0]["BalQty"] = row["BalQty"];
						r[0].EndEdit();
					}
				}
				// Sorting the default view keeps the lookup list in BatchNo order after rows are
				// appended.
				t.DefaultView.Sort = "BatchNo";
			}
		}

		/// <summary>
		/// Same blank-row rule as the other grids, keyed on BatchNo. After adding, it also focuses
		/// the BatchNo column so the new row can be typed into at once.
		/// </summary>
		private void sbtnItemBatchAdd_Click(object sender, System.EventArgs e)
		{
			this.txtItemCode.BindingManager.EndCurrentEdit();
			this.gvItemBatch.UpdateData();
			for(int i = 0 ; i < this.gvItemBatch.RowCount ; i++)
			{
				GridColumn col = null;	
                if (this.gvItemBatch.GetRowCellValue(i, this.colBatchNo).ToString().Length == 0)
				{
					AppMessage.ShowMessage(this, Localizer.GetString(OldItemStringId.ShowMessage_AvailableBlankItemBatch));
					col = this.colBatchNo;
				} 
			
				if(col != null)
				{
					this.gvItemBatch.ClearSelection();
					this.gvItemBatch.FocusedRowHandle = i;
					this.gvItemBatch.SelectRow(i);
					this.gvItemBatch.FocusedColumn = col;
					this.grdctrItemBatch.Focus();
					return;
				}
			}
			this.myItemMaint.InitialItemBatch(this.txtItemCode.EditValue.ToString());
			this.gvItemBatch.FocusedRowHandle = this.gvItemBatch.RowCount-1;		
			this.gvItemBatch.FocusedColumn = this.colBatchNo;
			
			this.DisableButton(this.sbtnItemBatchDel, this.gvItemBatch.DataRowCount, 1);	
		}

        /// <summary>
        /// Deletes the focused batch after a confirmation. For a saved row of an existing item, it
        /// is blocked when QueryBatchRenameRestriction reports transactions for that batch.
        /// </summary>
        private void sbtnItemBatchDel_Click(object sender, System.EventArgs e)
        {
            this.gvItemBatch.UpdateData();
            int rowHandle = this.gvItemBatch.FocusedRowHandle;
            if (rowHandle >= 0)
            {
                DataRow row = this.gvItemBatch.GetDataRow(rowHandle);

                // The RowState test comes first and short-circuits, because an Added row has no
                // Original version and reading one would throw. The Original value is checked so a
                // batch renamed but not yet saved is looked up under its stored number.
                if ((this.myAction != FormEntryAction.New && row.RowState != DataRowState.Added)
                            && (this.myItemMaint.QueryBatchRenameRestriction(this.txtItemCode.EditValue.ToString(), row["BatchNo", DataRowVersion.Original].ToString())))
                {
                    AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_BatchNoHaveTransaction));
                    return;
                }
                if (AppMessage.ShowConfirmMessage(Localizer.GetString(OldItemStringId.ConfirmMessage_DeleteItemBatch)))
                {
                    // The batch number is read before DeleteRow, since a deleted DataRow's current
                    // values can no longer be read.
                    object delBatchNo = this.gvItemBatch.GetDataRow(rowHandle)["BatchNo"];
                    this.gvItemBatch.DeleteRow(rowHandle);
                    this.UpdateItemBatchDeleted(delBatchNo);
                }
            }
            this.DisableButton(this.sbtnItemBatchDel, this.gvItemBatch.DataRowCount, 1);
        }
		
		/// <summary>
		/// Updates the batch grid's visibility, then enables delete only while a data row is
		/// focused.
		/// </summary>
		private void chkedtHasBatchNo_CheckedChanged(object sender, System.EventArgs e)
		{
			this.SetVisibilityForItemBatch();

			if (this.gvItemBatch.FocusedRowHandle >= 0)
				this.sbtnItemBatchDel.Enabled = true;
			else
				this.sbtnItemBatchDel.Enabled = false;
		}

		/// <summary>
		/// Cancels the edit when the date falls before the editor's MinValue or after its MaxValue.
		/// Both checks run, so either bound alone is enough to cancel.
		/// </summary>
		private void repositoryItemDateEdit_Validating(object sender, CancelEventArgs e)
		{
			if (((DateEdit)sender).DateTime < ((DateEdit)sender).Properties.MinValue) 
				e.Cancel = true;
			
			if (((DateEdit)sender).DateTime > ((DateEdit)sender).Properties.MaxValue) 
				e.Cancel = true;
		}
  
		/// <summary>
		/// Unlike the other grids, BOM add does not check for blank rows. The move buttons get 2
		/// instead of 1 as the last DisableButton argument.
		/// </summary>
		private void sbtnBOMAdd_Click(object sender, System.EventArgs e)
		{
			this.txtItemCode.BindingManager.EndCurrentEdit();
			this.gvItemBOM.UpdateData();
			this.myItemMaint.InitialItemBOM(this.txtItemCode.EditValue.ToString());
			this.gvItemBOM.FocusedRowHandle = this.gvItemBOM.RowCount-1;		
			
			this.DisableButton(this.sbtnBOMDel, this.gvItemBOM.DataRowCount, 1);	
			this.DisableButton(this.sbtnBomUp, this.gvItemBOM.DataRowCount,2);
			this.DisableButton(this.sbtnBomDown, this.gvItemBOM.DataRowCount,2);
		}

		/// <summary>
		/// After a deletion the BOM cost is recalculated, and the call runs even when the user
		/// declines the confirmation.
		/// </summary>
		private void sbtnBOMDel_Click(object sender, System.EventArgs e)
		{
			this.gvItemBOM.UpdateData();
			int rowHandle = this.gvItemBOM.FocusedRowHandle;
			if(rowHandle >= 0 && AppMessage.ShowConfirmMessage(Localizer.GetString(OldItemStringId.ConfirmMessage_DeleteBOM)))
			{
				this.gvItemBOM.DeleteRow(rowHandle);
			}		
			this.DisableButton(this.sbtnBOMDel, this.gvItemBOM.DataRowCount, 1);	
			this.DisableButton(this.sbtnBomUp, this.gvItemBOM.DataRowCount,2);
			this.DisableButton(this.sbtnBomDown, this.gvItemBOM.DataRowCount,2);

			this.UpdateBOMCost();
		}

		/// <summary>
		/// Copies BOM lines from an item chosen in FormCopyBOM. It needs an item code first. Lines
		/// whose SubItemCode is this item itself, or is already in ItemBOMTable, are skipped, both
		/// compared without regard to case. The dialog is disposed in finally whatever the result.
		/// </summary>
		private void sbtnCopyFromOtherBOM_Click(object sender, System.EventArgs e)
		{	
			this.gvItemBOM.UpdateData();
			if(this.txtItemCode.EditValue.ToString().Length  == 0)
			{
				AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_FillItemCode));
				this.txtItemCode.Focus();
				return;
			}
			FormCopyBOM formcopy = new FormCopyBOM(this.txtItemCode.EditValue.ToString(), this.myDBSetting);
			try
			{
				if(System.Windows.Forms.DialogResult.OK == formcopy.ShowDialog(this))
				{
					foreach (DataRow row in this.myItemMaint.QueryCopyFromOtherBOM(formcopy.SubItemCode).Rows)
					{
						if(row["SubItemCode"].ToString().ToUpper() != this.txtItemCode.EditValue.ToString().ToUpper())
						{
							bool flag = false;
							// New rows are added inside the outer loop, so a sub item that appears
							// twice in the source BOM is copied only once.
							foreach (DataRow qtrow in this.myItemMaint.ItemBOMTable.Select())
							{
								if(qtrow["SubItemCode"].ToString().ToUpper() == row["SubItemCode"].ToString().ToUpper())
								{
									flag = true;
									break;
								}
							}
							if(!flag)
							{
								DataRow drnew = this.myItemMaint.ItemBOMTable.NewRow();
								drnew.BeginEdit();
									drnew["ItemCode"] = this.txtItemCode.EditValue.ToString();
									drnew["SubItemCode"] = row["SubItemCode"];
									drnew["Qty"] = row["Qty"];
									drnew["OverheadCost"] = row["OverheadCost"];
									// Seq continues after the highest current value: with existing
									// Seq 0, 1 and 4 the first copied line gets 5 and the next 6.
									// It starts at 0 when the table has no rows.
									if(this.myItemMaint.ItemBOMTable.Select().Length == 0)
									{
										drnew["Seq"] = 0;
									}
									else
									{
										// Select with an empty filter and sort "Seq" returns rows
										// in ascending Seq order, so the last element holds the
										// maximum.
										DataRow[] dr = this.myItemMaint.ItemBOMTable.Select("","Seq");
										int i = CYDETOR.Data.Convert.ToInt32(dr[dr.Length-1]["Seq"]);
										drnew["Seq"] = i+1;
									}
								drnew.EndEdit();
								this.myItemMaint.ItemBOMTable.Rows.Add(drnew);
							}
						}
					}
					this.gvItemBOM.UpdateData();
					this.UpdateBOMCost();
				}
			}
			finally
			{
				formcopy.Dispose();
			}
		}

		/// <summary>
		/// Returns false and shows an error at the first problem: two live BOM rows with the same
		/// SubItemCode, or a row whose Qty is null or not greater than 0. The duplicate check is an
		/// exact, case-sensitive compare, unlike the case-insensitive check in the copy handler.
		/// </summary>
		private bool CheckBOMBeforeUpdateCost()
		{
			this.gvItemUOM.UpdateData();
			this.gvItemBOM.UpdateData();

			for(int i = 0 ; i < this.myItemMaint.ItemBOMTable.Rows.Count ; i++)
			{
				DataRow drRow = this.myItemMaint.ItemBOMTable.Rows[i];
				for(int j = 0 ; j < this.myItemMaint.ItemBOMTable.Rows.Count ; j++)
				{
					DataRow drRow2 = this.myItemMaint.ItemBOMTable.Rows[j];
					// Rows.Count includes deleted rows. The RowState tests come before the field
					// reads so the && short-circuit never reads a deleted row, which would throw.
					if(drRow.RowState != DataRowState.Deleted && drRow2.RowState != DataRowState.Deleted && i != j && drRow["SubItemCode"].ToString() == drRow2["SubItemCode"].ToString())
					{
						AppMessage.ShowErrorMessage(this, Localizer.GetString(OldItemStringId.ErrorMessage_CannotHaveSameSubItemCode,drRow["SubItemCode"].ToString()));

						return false;
					}
				}
			}

			foreach(DataRow row in this.myItemMaint.ItemBOMTable.Rows)
			{
				if(row.RowState != DataRowState.Deleted && (row["Qty"] == DBNull.Value || System.Convert.ToDecimal(row["Qty"]) <= 0))
				{
					AppMessage.ShowErrorMessage(this, (Localizer.GetString(OldItemStringId.ErrorMessage_BOMQtyLargerThan0 ,new string[]{ row["SubItemCode"].ToString()})));
					return false;
				}
			}

		

			
			return true;			
		}
		/// <summary>
		/// Every BOM cell edit recalculates the cost, whichever column changed.
		/// </summary>
		private void gvItemBOM_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
		{
			UpdateBOMCost();
		}
	}
}
