/*
 * Handles edits and buttons for two grids on the credit note edit form. gridView1 holds detail
 * lines: its handlers correct the account rate, amount and tax cells. Its buttons add, delete,
 * move, insert and range-set rows between BeginGridUpdate and EndGridUpdate, so undo capture is
 * paused for the batch and saved once afterward. gridView2 lists documents to knock off. Each
 * PaidAmt is capped at that document's OrgOutstanding plus any amount already recorded for it in
 * myCN.APCNKnockOffTable, and UpdateUnappliedAmt is called after payments change. Shared state
 * includes myCN, myLastSupplyPurchase, myDataModified and the two undo recorders.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.Data;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.APCN
{
	public partial class FormAPCNEdit : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// For ToAccountRate, the rate is derived from the credit account's currency. For rows
		/// without a credit account, a nonzero Amount is zeroed. Otherwise a tax amount without a
		/// tax type is zeroed, and an Amount below the knocked-off total raises a warning.
		/// </summary>
		private void gridView1_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
		{
			if (e.Column.FieldName == "ToAccountRate") 
			{
				string ac;
				ac = gridView1.GetRowCellValue(e.RowHandle, gridColumnCreditAcc).ToString();
				if (ac.Length == 0)
					return;

				string currencyCode = "";
				// Linear scan of the account lookup table; if the account is not found,
				// currencyCode stays empty and only the later rate cases apply.
				foreach (DataRow dr in DefaultLookupEditBuilder.GetOrCreate(myDBSetting).NormalAccountLookupEditBuilder.GetDataTable().Rows)
				{
					if (dr["AccNo"].Equals(ac))
					{
						currencyCode = dr["CurrencyCode"].ToString();
						break;
					}
				}

				string docCurrencyCode;
				decimal inputRate;
				decimal defaultRate;
				docCurrencyCode = myCN.CurrencyCode;
				inputRate = CYDETOR.Data.Convert.ToDecimal(e.Value);
				defaultRate = inputRate;
				// Example: an account in the document's currency gets rate 1, and an account in
				// local currency gets myCN.CurrencyRate. Any other currency keeps the typed rate
				// unless it is zero or negative.
				if (currencyCode == docCurrencyCode)
					defaultRate = 1;
				else if (currencyCode == myCN.GeneralSetting.LocalCurrencyCode)
				{
					defaultRate = myCN.CurrencyRate;
					
				}

				// all exception cases
				if (defaultRate <= 0)
				{
					// Runs only for a nonpositive rate; an exception from the lookup is ignored
					// and defaultRate keeps the value it had.
					try {
						defaultRate = Currency.Create(myDBSetting).GetBankSellCurrencyToCurrency(docCurrencyCode, currencyCode, myCN.DocDate);
					}catch(System.Exception ){
							
					}	
				}

				// SetRowCellValue raises this event again with the new value, and that second pass
				// finds inputRate equal to defaultRate when the derivation gives the same result.
				if (inputRate != defaultRate)
					gridView1.SetRowCellValue(e.RowHandle, gridColumnToAccountRate, defaultRate);
			} 
			else if (gridView1.GetRowCellValue(e.RowHandle, gridColumnCreditAcc).ToString().Length == 0) 
			{
				// Amount on a row without a credit account is blocked only for documents dated on
				// or after the fiscal year's ActualDataStartDate.
				if (myCN.DocDate.CompareTo(myFiscalYear.ActualDataStartDate) >= 0)
				{
					if (e.Column.FieldName == "Amount" && !gridView1.GetRowCellValue(e.RowHandle, gridColumnAmount).Equals(0M))
					{
						gridView1.SetRowCellValue(e.RowHandle, gridColumnAmount, 0M);
						AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_AmountResetToZero));
						return;
					}
				}
			}
			else 
			{
				if (e.Column.FieldName == "Tax" && gridView1.GetRowCellValue(e.RowHandle, gridColumnTaxType).ToString().Length == 0 && !gridView1.GetRowCellValue(e.RowHandle, gridColumnTax).Equals(0M)) 
				{
					gridView1.SetRowCellValue(e.RowHandle, gridColumnTax, 0M);
					AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_SelectTaxType));
					return;
				}
				else if (e.Column.FieldName == "Amount") 
				{
					// Only a warning is shown; the edited amount is kept even when NetAmount falls
					// below KnockOffAmount.
					DataRow dr;
					decimal knockOffAmount;

					dr = gridView1.GetDataRow(e.RowHandle);

					knockOffAmount = CYDETOR.Data.Convert.ToDecimal(dr["KnockOffAmount"]);
					if (CYDETOR.Data.Convert.ToDecimal(dr["NetAmount"]) < knockOffAmount) 
					{
						AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_NetAmountLessThanKnockoffAmount));
					}
				}
			}		
		}

		/// <summary>
		/// Project and department are locked once the focused line has a positive KnockOffAmount.
		/// </summary>
		private void gridView1_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
		{			
			if (gridView1.FocusedColumn == gridColumnProjNo || gridView1.FocusedColumn == gridColumnDeptNo)
			{
				if (CYDETOR.Data.Convert.ToDecimal(gridView1.GetDataRow(gridView1.FocusedRowHandle)["KnockOffAmount"]) > 0) 
				{
					e.Cancel = true;
				}
			}
		}

		private void gridView1_FocusedColumnChanged(object sender, FocusedColumnChangedEventArgs e)
		{
			ChangeTaxTypeLookupEdit();
		}

		private void gridView1_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{			
			// The row-dependent buttons are enabled only while the grid has at least one row.
			bool rowExist = gridView1.RowCount > 0;
			simpleButtonDelete.Enabled = rowExist;				
			simpleButtonUp.Enabled = rowExist;				
			simpleButtonDown.Enabled = rowExist;				
			simpleButtonInsertBefore.Enabled = rowExist;				
			simpleButtonSelectAll.Enabled = rowExist;				
			simpleButtonRangeSet.Enabled = rowExist;

			ChangeTaxTypeLookupEdit();
		}

		/// <summary>
		/// Attaches the supply ("S") or purchase tax type list to the shared tax type editor, based
		/// on the focused row's SupplyPurchase; any value other than "S" counts as purchase.
		/// myLastSupplyPurchase records which builder is attached, so the old builder's handlers
		/// are unlinked before the new one builds the editor.
		/// </summary>
		private void ChangeTaxTypeLookupEdit()
		{
			DataRow drCurrent;
			string supplyPurchase;

			drCurrent = gridView1.GetDataRow(gridView1.FocusedRowHandle);
			if (drCurrent == null)
				return;

			supplyPurchase = drCurrent["SupplyPurchase"].ToString();

			// Same kind as last time, so the editor is already set up and no rebuild happens.
			if (supplyPurchase == myLastSupplyPurchase)
				return;

			if (myLastSupplyPurchase == "S")
				DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypeSupplyLookupEditBuilder.UnlinkEventHandlers(repositoryItemLookUpEditTaxType);
			else
				DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypePurchaseLookupEditBuilder.UnlinkEventHandlers(repositoryItemLookUpEditTaxType);

			if (supplyPurchase == "S")
				DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypeSupplyLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditTaxType, myDBSetting);
			else
				DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypePurchaseLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditTaxType, myDBSetting);

			myLastSupplyPurchase = supplyPurchase;
		}

		/// <summary>
		/// UpdateData posts any pending cell edit before the new detail is created, then the new
		/// row is focused by its DtlKey.
		/// </summary>
		private void simpleButtonAdd_Click(object sender, System.EventArgs e)
		{
			CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridView1);
			BeginGridUpdate();
			APCNDTLEntity apcnNewDTL = myCN.NewDetail();			
			EndGridUpdate();
			SelectRecord(apcnNewDTL.DtlKey);	
		}

		private void simpleButtonDelete_Click(object sender, System.EventArgs e)
		{
			int[] selectedRows = gridView1.GetSelectedRows();
			for (int i = 0; i < selectedRows.Length; i++)
			{
				// A single selected row with a knock-off amount blocks the whole delete, and no
				// rows are removed.
				if (CYDETOR.Data.Convert.ToDecimal(gridView1.GetDataRow(selectedRows[i])["KnockOffAmount"]) > 0)
				{
					AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_CannotDeleteDetailRecordCauseKnockoffAmount));
					return;
				}
			}

			BeginGridUpdate();
			CYDETOR.TelroNex.XtraUtils.GridViewUtils.DeleteSelectedRows(gridView1);
			EndGridUpdate();

			// Reselects the row that has focus after deletion.
			gridView1.SelectRow(gridView1.FocusedRowHandle);
			gridControl1.Focus();
		}

		private void simpleButtonUp_Click(object sender, System.EventArgs e)
		{
			BeginGridUpdate();	

			myCN.AutoValue = false;
			CYDETOR.XtraUtils.GridViewUtils.MoveUp(gridView1);
			myCN.AutoValue = true;

			EndGridUpdate();		

			gridControl1.Focus();
		}

		private void simpleButtonDown_Click(object sender, System.EventArgs e)
		{
			BeginGridUpdate();		

			myCN.AutoValue = false;
			CYDETOR.XtraUtils.GridViewUtils.MoveDown(gridView1);
			myCN.AutoValue = true;

			EndGridUpdate();					
		
			gridControl1.Focus();
		}

		/// <summary>
		/// Inserts a new detail and gives it Seq equal to the focused handle plus one, the 1-based
		/// position of the focused row. For example, handle 2 gives Seq 3. With no focused row or
		/// an empty grid, Seq is left as NewDetail set it.
		/// </summary>
		private void simpleButtonInsertBefore_Click(object sender, System.EventArgs e)
		{
			CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridView1);

			int focusedRowHandle;
			bool hasFocusedRow;
			focusedRowHandle = gridView1.FocusedRowHandle;			
			hasFocusedRow = (focusedRowHandle != GridControl.InvalidRowHandle && gridView1.RowCount > 0);

			BeginGridUpdate();
			APCNDTLEntity apcnNewDTL = myCN.NewDetail();

			if (hasFocusedRow)
				apcnNewDTL.Seq = focusedRowHandle + 1;
			EndGridUpdate();

			SelectRecord(apcnNewDTL.DtlKey);	
		}

		private void simpleButtonSelectAll_Click(object sender, System.EventArgs e)
		{
			gridView1.SelectAll();			
			gridControl1.Focus();
		}

		/// <summary>
		/// Runs only when rows are selected; grid painting and undo capture stay suspended while
		/// the range-set dialog edits those rows.
		/// </summary>
		private void simpleButtonRangeSet_Click(object sender, System.EventArgs e)
		{
			CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridView1);

			if (gridView1.SelectedRowsCount > 0)
			{
				gridView1.BeginUpdate();
				BeginGridUpdate();
				using (FormAPCNRangeSet frmAPCNRangeSet = new FormAPCNRangeSet(myCN, gridView1, myDBSetting))
				{
					frmAPCNRangeSet.ShowDialog(this);
				}
				gridView1.EndUpdate();
				EndGridUpdate();
			}
			gridControl1.Focus();
		}

		/// <summary>
		/// Focuses the first visible column and the row whose DtlKey matches, then makes that row
		/// the only selection. If no row matches, the previous focused row is the one selected.
		/// </summary>
		private void SelectRecord(long dtlKey) 
		{
			if (gridView1.VisibleColumns.Count > 0)
				gridView1.FocusedColumn = gridView1.GetVisibleColumn(0);

			for (int i = 0; i < gridView1.RowCount; i++) 
			{
				if (System.Convert.ToInt64(gridView1.GetDataRow(i)["DtlKey"]) == dtlKey) 
				{
					gridView1.FocusedRowHandle = i;
					break;
				}
			}

			gridView1.ClearSelection();
			gridView1.SelectRow(gridView1.FocusedRowHandle);
			gridControl1.Focus();
		}

		/// <summary>
		/// Both recorders are null-checked here, but EndGridUpdate calls them directly, so both
		/// must exist whenever the pair is used.
		/// </summary>
		private void BeginGridUpdate()
		{
			if (myMasterRecordUndo != null) 
				myMasterRecordUndo.PauseCapture();

			if (myDetailRecordUndo != null) 
				myDetailRecordUndo.PauseCapture();			
		}

		private void EndGridUpdate()
		{			
			myMasterRecordUndo.ResumeCapture();
			myDetailRecordUndo.ResumeCapture();
			// State is saved only after capture resumes, so the whole batch is stored as one
			// recorded state.
			myMasterRecordUndo.SaveState();
			myDetailRecordUndo.SaveState();
		}

		/// <summary>
		/// Any change marks the form modified. For PaidAmt, the cap is OrgOutstanding plus the
		/// amount this note already knocks off that document. Example: 300 outstanding plus 200
		/// already applied gives a cap of 500. Entering 450 leaves Outstanding 50 and ticks Select.
		/// Entering 600 resets to 0 with a message, and a negative value resets to 0 silently.
		/// </summary>
		private void gridView2_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
		{
			myDataModified = true;
			if (e.Column.FieldName == "PaidAmt")
			{											
				DataRow drKnockOff = gridView2.GetDataRow(e.RowHandle);
				decimal maxPaidAmt = CYDETOR.Data.Convert.ToDecimal(drKnockOff["OrgOutstanding"]);
				DataRow[] dr = myCN.APCNKnockOffTable.Select("KnockOffDocKey=" + CYDETOR.Data.Convert.ToInt64(drKnockOff["DocKey"]));
				if (dr.Length != 0) maxPaidAmt = maxPaidAmt+CYDETOR.Data.Convert.ToDecimal(dr[0]["Amount"]);
					decimal value = CYDETOR.Data.Convert.ToDecimal(e.Value);
				if (value < 0)
				{
					value = 0;
					gridView2.SetRowCellValue(e.RowHandle, gridColumnKOPay, 0);
				}
				else if (value > maxPaidAmt)
				{
					value = 0;
					gridView2.SetRowCellValue(e.RowHandle, gridColumnKOPay, value);
					AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_PaymentMoreThanOutstanding));
				}
				else
				{
					maxPaidAmt -= value;
					gridView2.SetRowCellValue(e.RowHandle, gridColumnKOOutstanding, maxPaidAmt);
					gridView2.SetRowCellValue(e.RowHandle, gridColumnKOSelect, value > 0);
					// Select was just set from the paid value, so a paid row gets a default
					// knock-off date and an unpaid row has its date cleared.
					if ((bool)drKnockOff["Select"])
					{
						gridView2.SetRowCellValue(e.RowHandle, gridColumnGainLossDate, SetDefaultKnockOffDate(drKnockOff["DocDate"]));
					}
					else
					{
						gridView2.SetRowCellValue(e.RowHandle, gridColumnGainLossDate, DBNull.Value);
					}
				}
				UpdateUnappliedAmt();
			}
			else if (e.Column.FieldName == "GainLossDate"  && ((bool)gridView2.GetDataRow(e.RowHandle)["Select"] == true) && e.Value == DBNull.Value)
			{
				gridView2.SetRowCellValue(e.RowHandle, gridColumnKOPay, 0);
				gridView2.SetRowCellValue(e.RowHandle, gridColumnKOSelect, false);
				this.gridColumnGainLossDate.OptionsColumn.AllowEdit = false;
			}
		}

		/// <summary>
		/// Returns today when myUseTodayDate is set. Otherwise it takes the later of the document's
		/// date and the note's date. If that falls from FiscalYearStartPeriod up to but not
		/// including ActualDataStartDate, it is moved to ActualDataStartDate. Example: the later
		/// date lies between the two bounds, so the result is ActualDataStartDate.
		/// </summary>
		private DateTime SetDefaultKnockOffDate(object objDocumentDate)
		{
			DateTime defaultKnockOffDate;
			defaultKnockOffDate = new DateTime();
			if (myUseTodayDate)
				defaultKnockOffDate = DateTime.Today;
			else
			{
				DateTime CNDocDate;
				DateTime ActualDataStartDate;
				DateTime FiscalYearStartPeriod;

				CNDocDate = myCN.DocDate;
				ActualDataStartDate = FiscalYear.GetOrCreate(myDBSetting).ActualDataStartDate.Date;
				FiscalYearStartPeriod = FiscalYear.GetOrCreate(myDBSetting).FiscalYearStartPeriod.Date;

				DateTime dtFileDocDate;
				DateTime dtSelectedDocDate;

				dtFileDocDate = System.Convert.ToDateTime(objDocumentDate);

				dtSelectedDocDate = dtFileDocDate.CompareTo(CNDocDate) > 0 ? dtFileDocDate : CNDocDate;

				if (dtSelectedDocDate.CompareTo(ActualDataStartDate.Date) < 0 && dtSelectedDocDate.CompareTo(FiscalYearStartPeriod.Date) >= 0)
					dtSelectedDocDate = ActualDataStartDate.Date;

				defaultKnockOffDate = dtSelectedDocDate;
			}
			return defaultKnockOffDate;
		}

		/// <summary>
		/// The cell still holds the value from before the click, so false means the box is being
		/// ticked. Ticking pays the smaller of the cap and the note's unapplied amount. Unticking
		/// zeroes the payment and clears the date.
		/// </summary>
		private void repositoryItemCheckEdit1_EditValueChanged(object sender, System.EventArgs e)
		{
			int focusedRowHandle = gridView2.FocusedRowHandle;
			if (focusedRowHandle == GridControl.InvalidRowHandle)
				return;
			if ((bool)gridView2.GetRowCellValue(focusedRowHandle, gridColumnKOSelect) == false)
			{
				DataRow drKnockOff = gridView2.GetDataRow(focusedRowHandle);
				decimal keyOffValue = CYDETOR.Data.Convert.ToDecimal(drKnockOff["OrgOutstanding"]);
				DataRow[] dr = myCN.APCNKnockOffTable.Select("KnockOffDocKey=" + CYDETOR.Data.Convert.ToInt64(drKnockOff["DocKey"]));
				gridView2.SetRowCellValue(focusedRowHandle, gridColumnGainLossDate, SetDefaultKnockOffDate(drKnockOff["DocDate"]));
				if (dr.Length != 0) keyOffValue = keyOffValue + CYDETOR.Data.Convert.ToDecimal(dr[0]["Amount"]);
				
				// A note with no net total and no refund pays the document in full.
				if (myCN.NetTotal == 0 && myCN.RefundAmt == 0)
				{
					gridView2.SetRowCellValue(focusedRowHandle, gridColumnKOPay, keyOffValue);
					UpdateUnappliedAmt();
					return;
				}

				// Example: NetTotal 1000, RefundAmt 100 and 600 paid on other rows leave 300. With
				// a cap of 500 this row gets 300; with nothing left it gets 0.
				decimal unappliedAmt = myCN.NetTotal - myCN.RefundAmt;

				for(int i=0; i < gridView2.RowCount; i++)
				{
					if (i != focusedRowHandle) unappliedAmt -= CYDETOR.Data.Convert.ToDecimal(gridView2.GetRowCellValue(i, gridColumnKOPay));
				}

				if (unappliedAmt > 0)
				gridView2.SetRowCellValue(focusedRowHandle, gridColumnKOPay, (unappliedAmt < keyOffValue ? unappliedAmt : keyOffValue));
				else
				gridView2.SetRowCellValue(focusedRowHandle, gridColumnKOPay, 0M);
			}
			else
			{
				gridView2.SetRowCellValue(focusedRowHandle, gridColumnKOPay, 0M);
				gridView2.SetRowCellValue(focusedRowHandle, gridColumnGainLossDate, DBNull.Value);
			}
			UpdateUnappliedAmt();
		}

		/// <summary>
		/// Left clicks on column headers apply bulk actions; View mode ignores them, and Edit or
		/// KnockOff mode also needs the AP_CN_KNOCK_OFF access right. The PaidAmt header toggles:
		/// if any row is paid, all are cleared; otherwise the note's total is spread over the rows.
		/// The Select header pays every row in full.
		/// </summary>
		private void gridView2_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(myFormAction == APCNFormAction.View)
				return;

			if (e.Button != MouseButtons.Left)
				return;

			GridHitInfo ghi = CYDETOR.XtraUtils.GridViewUtils.GetGridHitInfo(gridView2);

			if (!ghi.InColumn)
				return;

			if (myFormAction == APCNFormAction.Edit || myFormAction == APCNFormAction.KnockOff)
			{
				if (!myCN.UserAuthentication.AccessRight.IsAccessible("AP_CN_KNOCK_OFF", false))
					return;
			}
			
			if (ghi.Column.FieldName == "PaidAmt")
			{
				
				myDataModified = true;

				// Rows are collected as DataRows first, and the loop below writes the DataRows
				// directly rather than going through gridView2.SetRowCellValue.
				ArrayList drList = new ArrayList();
				for (int i = 0; i < gridView2.RowCount; i++) 
					drList.Add(gridView2.GetDataRow(i));

				bool isMultiplePay = false;
				for (int i = 0; i < gridView2.RowCount; i++)
				{
					if ((decimal)this.gridView2.GetRowCellValue(i, gridColumnKOPay) > 0)
					{
						isMultiplePay = true;
						break;
					}
				}


				decimal nettotal;
				nettotal = this.myCN.NetTotal - this.myCN.RefundAmt;

				Cursor cur = System.Windows.Forms.Cursor.Current;
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
				gridView2.BeginDataUpdate();
				try
				{
					for (int i = 0; i < drList.Count; i++) 
					{
						DataRow drKnockOff = (DataRow)drList[i];
						decimal maxPaidAmt = CYDETOR.Data.Convert.ToDecimal(drKnockOff["OrgOutstanding"]);
						DataRow[] dr = myCN.APCNKnockOffTable.Select("KnockOffDocKey=" + CYDETOR.Data.Convert.ToInt64(drKnockOff["DocKey"]));
						if (dr.Length != 0) maxPaidAmt = maxPaidAmt + CYDETOR.Data.Convert.ToDecimal(dr[0]["Amount"]);
						// Clearing resets each row to its full cap as Outstanding, with no payment
						// and no tick.
						if (isMultiplePay)
						{
							if (!drKnockOff["Outstanding"].Equals(maxPaidAmt)) drKnockOff["Outstanding"] = maxPaidAmt;
							if (!drKnockOff["PaidAmt"].Equals(0M)) drKnockOff["PaidAmt"] = 0M;
							if (!drKnockOff["Select"].Equals(false)) drKnockOff["Select"] = false;
						}
						else
						{
							decimal value = 0;
							// Greedy spread in grid order. Example: 700 to apply over caps of 500
							// and 400 pays 500 then 200, leaving Outstanding 0 and 200.
							if (nettotal>0) 
							{
								value = nettotal < maxPaidAmt ? nettotal : maxPaidAmt;
								nettotal = nettotal - value;
							}
							decimal outstanding = maxPaidAmt-value;

							if (!drKnockOff["Outstanding"].Equals(outstanding)) drKnockOff["Outstanding"] = outstanding;
							if (!drKnockOff["PaidAmt"].Equals(value)) drKnockOff["PaidAmt"] = value;
							bool select = (value>0) ? true : false;
							if (!drKnockOff["Select"].Equals(select)) drKnockOff["Select"] = select;
						}
					}
				}
				finally 
				{
					// The finally block ends the data update and restores the cursor even if a row
					// write throws.
					gridView2.EndDataUpdate();
					System.Windows.Forms.Cursor.Current = cur;
				}
				this.UpdateUnappliedAmt();
				
			}
			else if (ghi.Column.FieldName == "Select")
			{
				myDataModified = true;

				ArrayList drList = new ArrayList();
				for (int i = 0; i < gridView2.RowCount; i++) 
					drList.Add(gridView2.GetDataRow(i));
				
				Cursor cur = System.Windows.Forms.Cursor.Current;
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
				gridView2.BeginDataUpdate();
				try
				{
					for (int i = 0; i < drList.Count; i++) 
					{
						DataRow drKnockOff = (DataRow)drList[i];
						decimal maxPaidAmt = CYDETOR.Data.Convert.ToDecimal(drKnockOff["OrgOutstanding"]);
						DataRow[] dr = myCN.APCNKnockOffTable.Select("KnockOffDocKey=" + CYDETOR.Data.Convert.ToInt64(drKnockOff["DocKey"]));
						if (dr.Length != 0) maxPaidAmt = maxPaidAmt + CYDETOR.Data.Convert.ToDecimal(dr[0]["Amount"]);
						// Every row is paid its full cap with Outstanding 0, regardless of how
						// much the note can cover.
						if (!drKnockOff["Outstanding"].Equals(0M)) drKnockOff["Outstanding"] = 0M;
						if (!drKnockOff["PaidAmt"].Equals(maxPaidAmt)) drKnockOff["PaidAmt"] = maxPaidAmt;
						if (!drKnockOff["Select"].Equals(true)) drKnockOff["Select"] = true;
					}
				}
				finally 
				{
					gridView2.EndDataUpdate();
					System.Windows.Forms.Cursor.Current = cur;
				}
				this.UpdateUnappliedAmt();
			}
		}

		/// <summary>
		/// Unselected rows that still have an original outstanding amount and whose due date is
		/// earlier than the current time are drawn in red.
		/// </summary>
		private void gridView2_RowCellStyle(object sender, RowCellStyleEventArgs e)
		{
			if (gridView2.IsRowSelected(e.RowHandle) == true)
				return;

			DataRow dr = gridView2.GetDataRow(e.RowHandle);
			if (dr == null) return;

			DateTime dueDate =  System.Convert.ToDateTime(dr["DueDate"]);

			if (CYDETOR.Data.Convert.ToDecimal(dr["OrgOutstanding"]) > 0 && dueDate.CompareTo(DateTime.Now) < 0)
				e.Appearance.ForeColor = Color.Red;
		}

		private void gridView2_FocusedColumnChanged(object sender, FocusedColumnChangedEventArgs e)
		{
			this.KnockOffDateColumnEditable();
		}

		private void gridView2_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			this.KnockOffDateColumnEditable();
		}

		private void gridView2_GotFocus(object sender, EventArgs e)
		{
			this.KnockOffDateColumnEditable();
		}

		/// <summary>
		/// Makes the knock-off date column editable only while the focused row is ticked; it is
		/// re-evaluated on focus, row and column changes.
		/// </summary>
		private void KnockOffDateColumnEditable()
		{
			if (this.gridView2 == null) return;
			if (this.gridView2.FocusedRowHandle < 0) return;
			DataRow dr = gridView2.GetDataRow(this.gridView2.FocusedRowHandle);
			if (dr == null) return;
			this.gridColumnGainLossDate.OptionsColumn.AllowEdit = (bool)dr["Select"];
		}
	}
}
