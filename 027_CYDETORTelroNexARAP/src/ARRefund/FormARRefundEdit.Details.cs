/*
 * Keeps the refund form's two detail grids consistent while the user edits them, and checks them
 * before saving. gridView1 holds the payment lines: method, bank rate, amount and returned-cheque
 * flag and date. gridView2 holds the knock-off rows that allocate the refund against debtor
 * documents. For each knock-off row, the amount that can be refunded is OrgOutstanding plus
 * whatever this refund already knocked off that document in ARRefundKnockOffTable. Every
 * allocation path ends in UpdateUnappliedAmt. Adding payment lines pauses undo capture through the
 * BeginGridUpdate and EndGridUpdate pair. ValidateData runs the pre-save checks and may trim or
 * rewrite payment lines.
 */
using System;
using System.Data;
using System.Collections;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Utils;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.XtraUtils;

namespace CYDETOR.TelroNex.ARAP.ARRefund {
	public partial class FormARRefundEdit : XtraForm {

		/// <summary>
		/// Works per edited column, and several branches write back into the same row, which raises
		/// this event again for the written column; each write-back happens only when the value
		/// differs, so the second pass settles.
		/// </summary>
		private void gridView1_CellValueChanged(object sender, CellValueChangedEventArgs e) {
			if (e.Column.FieldName=="PaymentMethod") {
				// Refreshes the bank balance display for the newly chosen payment method.
				this.ShowCurrentBankAccountBalance(e.Value.ToString());
			} else if (e.Column.FieldName=="ToBankRate") {
				// Without a payment method there is no currency to compare against, so a typed
				// rate is kept as is.
				string vPaymentMethod=gridView1.GetRowCellValue(e.RowHandle,this.gridColumnPaymentMethod).ToString();
				if (vPaymentMethod.Length==0) {
					return;
				}
				string vPaymentMethodCurrencyCode="";
				// Finds the method's currency by matching column 0 of the payment method lookup
				// table and reading column 2; if no row matches, the currency stays empty and only
				// the typed rate or the bank rate fallback below applies.
				foreach (DataRow vRow in DefaultLookupEditBuilder.GetOrCreate(myDBSetting).PaymentMethodLookupEditBuilder.GetDataTable().Rows) {
					if (vRow[0].Equals(vPaymentMethod)) {
						vPaymentMethodCurrencyCode=vRow[2].ToString();
						break;
					}
				}
				string vDocCurrencyCode=myRefund.CurrencyCode;
				decimal vInputToBankRate=CYDETOR.Data.Convert.ToDecimal(e.Value);
				decimal vDefaultToBankRate=vInputToBankRate;
				// The document's own currency forces rate 1, the local currency takes the
				// document's ToHomeRate, and any other currency keeps the typed rate; for example,
				// a method in local currency with ToHomeRate 4.2 always ends up with 4.2.
				if (vPaymentMethodCurrencyCode==vDocCurrencyCode) {
					vDefaultToBankRate=1M;
				}else if (vPaymentMethodCurrencyCode==myRefund.GeneralSetting.LocalCurrencyCode){
					vDefaultToBankRate=myRefund.ToHomeRate;	
				}
				// A zero or negative rate falls back to the bank sell rate from document currency
				// to payment currency on the refund date; a failing lookup is swallowed and the
				// rate stays as it was.
				if (vDefaultToBankRate<=0) {
					try {
						vDefaultToBankRate=Currency.Create(myDBSetting).GetBankSellCurrencyToCurrency(vDocCurrencyCode,vPaymentMethodCurrencyCode,myRefund.DocDate);
					} catch (Exception) {
					}

				}
				// The rewritten value re-enters this branch as the new input, where it normally
				// equals the computed default, so no further write happens.
				if (vInputToBankRate!=vDefaultToBankRate) {
					gridView1.SetRowCellValue(e.RowHandle,this.gridColumnToBankRate,vDefaultToBankRate);
				}
				
			} else if (e.Column.FieldName=="PaymentAmt") {
				// Negative payment amounts are clamped to zero.
				decimal v=CYDETOR.Data.Convert.ToDecimal(gridView1.GetRowCellValue(e.RowHandle,this.gridColumnPaymentAmt));
				if (v<0) {
					gridView1.SetRowCellValue(e.RowHandle,this.gridColumnPaymentAmt,0M);
				}
			} else if (e.Column.FieldName=="IsRCHQ") {
				// Ticking returned cheque fills an empty date with today, and unticking clears the
				// date; the RCHQDate branch mirrors this, so flag and date stay paired.
				object vRCHQDate=gridView1.GetRowCellValue(e.RowHandle,this.gridColumnRCHQDate);
				if (CYDETOR.Data.Convert.TextToBoolean(e.Value)) {
					if (vRCHQDate==DBNull.Value) {
						gridView1.SetRowCellValue(e.RowHandle,this.gridColumnRCHQDate,DateTime.Today);
					}
					// Only when every payment line is a returned cheque is all knock-off
					// allocation zeroed; each write goes through gridView2_CellValueChanged, which
					// restores outstanding and the unapplied amount.
					bool vAllRCHQ=true;
					for (int i=0;i<gridView1.RowCount;i++) {
						if (!CYDETOR.Data.Convert.TextToBoolean(gridView1.GetRowCellValue(i,this.gridColumnIsRCHQ))) {
							vAllRCHQ=false;
							break;
						}
					}
					if (vAllRCHQ) {
						for (int i=0;i<gridView2.RowCount;i++) {
							gridView2.SetRowCellValue(i,this.gridColumnKORefund,0M);
						}
					}
				} else {
					if (vRCHQDate!=DBNull.Value) {
						gridView1.SetRowCellValue(e.RowHandle,this.gridColumnRCHQDate,DBNull.Value);
					}
				}
			} else if (e.Column.FieldName=="RCHQDate") {
				// Any date means returned cheque and a null date means not, written back only if
				// the flag disagrees.
				bool vIsRCHQ=(e.Value!=DBNull.Value);
				if (CYDETOR.Data.Convert.TextToBoolean(gridView1.GetRowCellValue(e.RowHandle,this.gridColumnIsRCHQ))!=vIsRCHQ) {
					gridView1.SetRowCellValue(e.RowHandle,this.gridColumnIsRCHQ,CYDETOR.Data.Convert.BooleanToText(vIsRCHQ));
				}
			}
		}
		private void gridView1_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e) {
			// The row buttons are enabled only while payment lines exist; the balance shown
			// follows the focused line's method, or an empty method when no data row is focused.
			bool vEnabled=gridView1.RowCount>0;
			this.simpleButtonDelete.Enabled=vEnabled;
			this.simpleButtonUp.Enabled=vEnabled;
			this.simpleButtonDown.Enabled=vEnabled;
			this.simpleButtonInsertBefore.Enabled=vEnabled;
			
			DataRow vCurrentRow = gridView1.GetDataRow(e.FocusedRowHandle);
			ShowCurrentBankAccountBalance(vCurrentRow==null?"":vCurrentRow["PaymentMethod"].ToString());
		}

		private void simpleButtonAdd_Click(object sender, EventArgs e) {
			// Commits the editor value still being typed before the new line is added, so it is
			// not lost; the new line is then focused by its DtlKey.
			CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridView1);
			BeginGridUpdate();
			ARRefundDTLEntity vNewDetail=myRefund.NewDetail();
			EndGridUpdate();
			SelectRecord(vNewDetail.DtlKey);
		}

		private void simpleButtonDelete_Click(object sender, EventArgs e) {
			// After deletion the grid decides the new focused row, and the balance display follows
			// that row.
			CYDETOR.TelroNex.XtraUtils.GridViewUtils.DeleteSelectedRows(this.gridView1);
			this.gridView1.SelectRow(this.gridView1.FocusedRowHandle);
			this.gridControl1.Focus();

			DataRow vCurrentRow = gridView1.GetDataRow(gridView1.FocusedRowHandle);
			ShowCurrentBankAccountBalance(vCurrentRow==null?"":vCurrentRow["PaymentMethod"].ToString());
		}

		private void simpleButtonUp_Click(object sender, EventArgs e) {
			CYDETOR.XtraUtils.GridViewUtils.MoveUp(this.gridView1);
			this.gridControl1.Focus();
		}

		private void simpleButtonDown_Click(object sender, EventArgs e) {
			CYDETOR.XtraUtils.GridViewUtils.MoveDown(this.gridView1);
			this.gridControl1.Focus();
		}

		private void simpleButtonInsertBefore_Click(object sender, EventArgs e) {
			CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridView1);
			// Row handles are zero-based, so with the third line focused (handle 2) the new detail
			// gets Seq 3; with nothing focused or no lines, the Seq from NewDetail is kept.
			int vSelectedRow=this.gridView1.FocusedRowHandle;
			bool vExecuteInsert=(vSelectedRow!=GridControl.InvalidRowHandle)&&gridView1.RowCount>0;
			BeginGridUpdate();
			ARRefundDTLEntity vNewDetail=myRefund.NewDetail();
			if (vExecuteInsert) {
				vNewDetail.Seq=vSelectedRow+1;
			}
			EndGridUpdate();
			SelectRecord(vNewDetail.DtlKey);
		}

		/// <summary>
		/// Searches the grid rows linearly for the matching DtlKey and starts the user at the first
		/// visible column; if no row matches, focus stays where it was, but the selection is still
		/// reset to the focused row.
		/// </summary>
		private void SelectRecord(long dtlKey) {
			if (this.gridView1.VisibleColumns.Count>0) {
				this.gridView1.FocusedColumn = this.gridView1.GetVisibleColumn(0);
			}
			for (int i=0;i<gridView1.RowCount;i++) {
				if (System.Convert.ToInt64(gridView1.GetDataRow(i)["DtlKey"])==dtlKey) {
					gridView1.FocusedRowHandle=i;
					break;
				}
			}
			this.gridView1.ClearSelection();
			this.gridView1.SelectRow(this.gridView1.FocusedRowHandle);
			this.gridControl1.Focus();
		}

		/// <summary>
		/// Changes made between this call and EndGridUpdate happen while undo capture is paused;
		/// EndGridUpdate resumes capture and saves the resulting state, so the two calls must be
		/// used as a pair.
		/// </summary>
		private void BeginGridUpdate() {
			if (myMasterRecordUndo!=null) {
				myMasterRecordUndo.PauseCapture();
			}
			if (myDetailRecordUndo!=null) {
				myDetailRecordUndo.PauseCapture();
			}
		}

		private void EndGridUpdate() {
			myMasterRecordUndo.ResumeCapture();
			myDetailRecordUndo.ResumeCapture();
			myMasterRecordUndo.SaveState();
			myDetailRecordUndo.SaveState();
		}

		private void gridView2_CellValueChanged(object sender, CellValueChangedEventArgs e) {
			// Any change in the knock-off grid marks the form as modified.
			myDataModified=true;
			if (e.Column.FieldName=="RefundAmt") {
				DataRow vDataRow=gridView2.GetDataRow(e.RowHandle);
				// Available amount: OrgOutstanding plus this refund's existing knock-off on the
				// same document, from the first matching row; for example, 300 outstanding plus
				// 200 already knocked off allows 500.
				decimal vOriginalOutstanding=CYDETOR.Data.Convert.ToDecimal(vDataRow["OrgOutstanding"]);
				DataRow[] vKnockOffRows=myRefund.ARRefundKnockOffTable.Select("KnockOffDocKey="+CYDETOR.Data.Convert.ToInt64(vDataRow["DocKey"]));
				if (vKnockOffRows.Length>0) {
					vOriginalOutstanding+=CYDETOR.Data.Convert.ToDecimal(vKnockOffRows[0]["Amount"]);
				}

				decimal vInputRefundAmt=CYDETOR.Data.Convert.ToDecimal(e.Value);
				// A negative or over-limit entry resets the amount to 0, which re-raises this
				// event with 0 and so passes through the valid branch, restoring outstanding,
				// deselecting and clearing the date.
				if (vInputRefundAmt<0) {
					vInputRefundAmt=0;
					gridView2.SetRowCellValue(e.RowHandle,this.gridColumnKORefund,0);
				}else if (vInputRefundAmt>vOriginalOutstanding) {
					vInputRefundAmt=0;
					gridView2.SetRowCellValue(e.RowHandle,this.gridColumnKORefund,vInputRefundAmt);
					AppMessage.ShowMessage(this,Localizer.GetString(ARAPStringId.ShowMsg_RefundAmountMoreThanOutstanding));
				}else {
					// For a valid amount, outstanding becomes the available amount minus the
					// amount, and the row is selected only above zero; with 500 available, an
					// entry of 120 leaves 380 and selects the row.
					vOriginalOutstanding=vOriginalOutstanding-vInputRefundAmt;
					gridView2.SetRowCellValue(e.RowHandle,this.gridColumnKOOutstanding,vOriginalOutstanding);
					gridView2.SetRowCellValue(e.RowHandle,this.gridColumnKOSelect, vInputRefundAmt>0);
					// Select has just been set through the grid, so a selected row gets the
					// default knock-off date and an unselected row loses its date.
					if (((bool)vDataRow["Select"])) {
						gridView2.SetRowCellValue(e.RowHandle,this.gridColumnGainLossDate, SetDefaultKnockOffDate(vDataRow["DocDate"]) );
					} else {
						gridView2.SetRowCellValue(e.RowHandle,this.gridColumnGainLossDate, DBNull.Value );
					}
				}
				
				this.UpdateUnappliedAmt();
			} else if (e.Column.FieldName=="GainLossDate") {
				DataRow vDataRow=gridView2.GetDataRow(e.RowHandle);
				// Clearing the date of a selected row undoes its knock-off and locks the date
				// column until KnockOffDateColumnEditable runs again on a focus change.
				if (((bool)vDataRow["Select"]) && e.Value==DBNull.Value)  {
					gridView2.SetRowCellValue(e.RowHandle,this.gridColumnKORefund,0);
					gridView2.SetRowCellValue(e.RowHandle,this.gridColumnKOSelect, false);				
					this.gridColumnGainLossDate.OptionsColumn.AllowEdit=false;
				}
			}
		}

		/// <summary>
		/// When myUseTodayDate is off, takes the later of the document date and the refund date; if
		/// that falls on or after the fiscal year start but before the actual data start, the
		/// actual data start is used, and earlier dates are kept unchanged.
		/// </summary>
		private DateTime SetDefaultKnockOffDate(object objDocumentDate) {
			DateTime vRecordDate=new DateTime();
			if (myUseTodayDate) {
				vRecordDate=DateTime.Today;
			}else {
				DateTime vPaymentDate=myRefund.DocDate;
				DateTime vActualDataStartDate=CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).ActualDataStartDate.Date;
				DateTime vFiscalYearStartDate=CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).FiscalYearStartPeriod.Date;
				DateTime vInvoiceDate=System.Convert.ToDateTime(objDocumentDate);
				DateTime vCompareDate=vInvoiceDate.CompareTo(vPaymentDate)>0?vInvoiceDate:vPaymentDate;
				if (vCompareDate.CompareTo(vActualDataStartDate.Date)<0 && vCompareDate.CompareTo(vFiscalYearStartDate.Date)>=0) {
					vCompareDate=vActualDataStartDate.Date;
				}
				vRecordDate=vCompareDate;
			}
			return vRecordDate;			
		}

		/// <summary>
		/// Reacts to the tick box while it is being edited.
		/// </summary>
		private void repositoryItemCheckEdit1_EditValueChanged(object sender, EventArgs e) {
			int vRowHandle=gridView2.FocusedRowHandle;
			if (vRowHandle==GridControl.InvalidRowHandle) {
				return;
			}
			
			// The cell still holds the value from before the click, so false here means the row is
			// being ticked.
			if (!(bool)gridView2.GetRowCellValue(vRowHandle,this.gridColumnKOSelect)) {
				DataRow vDataRow=gridView2.GetDataRow(vRowHandle);
				decimal vOriginalOutstanding=CYDETOR.Data.Convert.ToDecimal(vDataRow["OrgOutstanding"]);
				DataRow[] vKnockOffRows=myRefund.ARRefundKnockOffTable.Select("KnockOffDocKey="+CYDETOR.Data.Convert.ToInt64(vDataRow["DocKey"]));
				gridView2.SetRowCellValue(vRowHandle,this.gridColumnGainLossDate, SetDefaultKnockOffDate(vDataRow["DocDate"]) );
				if (vKnockOffRows.Length>0) {
					vOriginalOutstanding+=CYDETOR.Data.Convert.ToDecimal(vKnockOffRows[0]["Amount"]);
				}
				// With no payment amount on the refund, the row simply takes its whole available
				// outstanding.
				if (myRefund.PaymentAmt==0) {
					gridView2.SetRowCellValue(vRowHandle,this.gridColumnKORefund, vOriginalOutstanding);
					this.UpdateUnappliedAmt();
					return;
				}
				// Otherwise the row gets the payment left after the other rows' refund amounts,
				// capped at its available amount: with payment 1000, others 700 and 500 available,
				// it gets 300; with nothing left, it gets 0.
				decimal vPaymentAmtBuff=myRefund.PaymentAmt;
				for (int i=0;i<gridView2.RowCount;i++) {
					if (i==vRowHandle) {
						continue;
					}
					vPaymentAmtBuff-=CYDETOR.Data.Convert.ToDecimal(gridView2.GetRowCellValue(i,this.gridColumnKORefund));
				}
				if (vPaymentAmtBuff>0) {
					gridView2.SetRowCellValue(vRowHandle,this.gridColumnKORefund, vPaymentAmtBuff<vOriginalOutstanding?vPaymentAmtBuff:vOriginalOutstanding);
				}else {
					gridView2.SetRowCellValue(vRowHandle,this.gridColumnKORefund, 0M);
				}
				
			}else {
				// Unticking removes the allocation and the knock-off date; the KORefund write also
				// updates Outstanding and Select through gridView2_CellValueChanged.
				gridView2.SetRowCellValue(vRowHandle,this.gridColumnKORefund,0M);
				gridView2.SetRowCellValue(vRowHandle,this.gridColumnGainLossDate, DBNull.Value );
			}
			this.UpdateUnappliedAmt();
		}

		private void gridView2_MouseDown(object sender, MouseEventArgs e) {
			// Handles left clicks on column headers only, never in view mode, and in edit mode
			// only for users holding the knock-off access right.
			if (myFormAction==ARRefundFormAction.View) {
				return;
			}
			if (e.Button != MouseButtons.Left) {
				return;
			}
			GridHitInfo vCurrentHitinfo=CYDETOR.XtraUtils.GridViewUtils.GetGridHitInfo(gridView2);
			if (!vCurrentHitinfo.InColumn) {
				return;
			}
			if (myFormAction==ARRefundFormAction.Edit) {
				if (!myRefund.UserAuthentication.AccessRight.IsAccessible("AR_RF_KNOCK_OFF",false)) {
					return;
				}
			}

			// The refund amount header acts as a toggle: if any row already carries a refund
			// amount, all rows are cleared; otherwise the payment amount is spread over the rows
			// in grid order.
			if (vCurrentHitinfo.Column.FieldName=="RefundAmt") {
				myDataModified=true;
				// The loop works on DataRow references collected up front rather than on row
				// handles, which can shift as values change under sorting or filtering.
				ArrayList vDoRows=new ArrayList();
				for (int i=0;i<gridView2.RowCount;i++) {
					vDoRows.Add(gridView2.GetDataRow(i));
				}
				bool vUsedRefundAmt=false;
				for (int i=0;i<gridView2.RowCount;i++) {
					if ((decimal)gridView2.GetRowCellValue(i,this.gridColumnKORefund)>0M) {
						vUsedRefundAmt=true;
						break;
					}
				}
				decimal vForPayAmt=myRefund.PaymentAmt;
				
				Cursor BufferedCursor = System.Windows.Forms.Cursor.Current;
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
				// Direct DataRow writes bypass gridView2_CellValueChanged, so this loop sets
				// Outstanding, RefundAmt and Select itself and leaves knock-off dates untouched;
				// the finally block ends the data update and restores the cursor even if a row
				// fails.
				gridView2.BeginDataUpdate();
				try {
					for (int i=0;i<vDoRows.Count;i++) {
						DataRow vDataRow=(DataRow)vDoRows[i];
						decimal vOriginalOutstanding=CYDETOR.Data.Convert.ToDecimal(vDataRow["OrgOutstanding"]);
						DataRow[] vKnockOffRows=myRefund.ARRefundKnockOffTable.Select("KnockOffDocKey="+CYDETOR.Data.Convert.ToInt64(vDataRow["DocKey"]));
						if (vKnockOffRows.Length>0) {
							vOriginalOutstanding+=CYDETOR.Data.Convert.ToDecimal(vKnockOffRows[0]["Amount"]);
						}
						if (vUsedRefundAmt) {
							//clear outstanding
							if (!vDataRow["Outstanding"].Equals(vOriginalOutstanding)) {
								vDataRow["Outstanding"]=vOriginalOutstanding;
							}
							//clear topay
							if (!vDataRow["RefundAmt"].Equals(0M)) {
								vDataRow["RefundAmt"]=0M;
							}
							//unselect row
							if (!vDataRow["Select"].Equals(false)) {
								vDataRow["Select"]=false;
							}
						} else {
							
							decimal vApplyAmt=0M;
							if (vForPayAmt>0) {
								// Each row takes the smaller of the remaining payment and its
								// available amount: payment 700 over rows with 500 and 400
								// available gives 500 and 200, leaving outstanding 0 and 200.
								vApplyAmt=vForPayAmt<vOriginalOutstanding?vForPayAmt:vOriginalOutstanding;
								vForPayAmt-=vApplyAmt;
							}
							//apply otustanding
							decimal vNewOutstandingAmt=vOriginalOutstanding-vApplyAmt;
							if (!vDataRow["Outstanding"].Equals(vNewOutstandingAmt)) {
								vDataRow["Outstanding"]=vNewOutstandingAmt;
							}
							//apply topay
							if (!vDataRow["RefundAmt"].Equals(vApplyAmt)) {
								vDataRow["RefundAmt"]=vApplyAmt;
							}
							//apply unselect row
							bool vNewSelect=vApplyAmt>0;
							if (!vDataRow["Select"].Equals(vNewSelect)) {
								vDataRow["Select"]=vNewSelect;
							}
							
						}
					}
				}finally {
					gridView2.EndDataUpdate();
					Cursor.Current = BufferedCursor;
				}
				this.UpdateUnappliedAmt();
			} else if (vCurrentHitinfo.Column.FieldName=="Select") {
				// The Select header fully allocates every row, whatever the payment amount; any
				// over-allocation is left for ValidateData to catch.
				myDataModified=true;
				ArrayList vDoRows=new ArrayList();
				for (int i=0;i<gridView2.RowCount;i++) {
					vDoRows.Add(gridView2.GetDataRow(i));
				}
				
				Cursor BufferedCursor = System.Windows.Forms.Cursor.Current;
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
				gridView2.BeginDataUpdate();
				try {
					for (int i=0;i<vDoRows.Count;i++) {
						DataRow vDataRow=(DataRow)vDoRows[i];
						decimal vOriginalOutstanding=CYDETOR.Data.Convert.ToDecimal(vDataRow["OrgOutstanding"]);
						DataRow[] vKnockOffRows=myRefund.ARRefundKnockOffTable.Select("KnockOffDocKey="+CYDETOR.Data.Convert.ToInt64(vDataRow["DocKey"]));
						if (vKnockOffRows.Length>0) {
							vOriginalOutstanding+=CYDETOR.Data.Convert.ToDecimal(vKnockOffRows[0]["Amount"]);
						}
						//apply outstanding
						if (!vDataRow["Outstanding"].Equals(0M)) {
							vDataRow["Outstanding"]=0M;
						}
						//apply refundamt
						if (!vDataRow["RefundAmt"].Equals(vOriginalOutstanding)) {
							vDataRow["RefundAmt"]=vOriginalOutstanding;
						}
						//apply select
						if (!vDataRow["Select"].Equals(true)) {
							vDataRow["Select"]=true;
						}
					}
				}finally {
					gridView2.EndDataUpdate();
					Cursor.Current = BufferedCursor;
				}
				this.UpdateUnappliedAmt();
			}
		}
				
		private void gridView2_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e) {
			// The knock-off date column's editability is re-evaluated whenever the focused row or
			// column changes and when the grid gets focus.
			this.KnockOffDateColumnEditable();
		}

		private void gridView2_FocusedColumnChanged(object sender, FocusedColumnChangedEventArgs e) {
			this.KnockOffDateColumnEditable();
		}

		private void gridView2_GotFocus(object sender, EventArgs e) {
			this.KnockOffDateColumnEditable();		
		}

		/// <summary>
		/// Makes the knock-off date editable only on a selected row; with no focused data row, the
		/// current setting is left unchanged.
		/// </summary>
		private void KnockOffDateColumnEditable(){
			#region
			if (this.gridView2 == null) {
				return;
			}
			if (this.gridView2.FocusedRowHandle < 0) {
				return;
			}
			DataRow mFocusRow = this.gridView2.GetDataRow(this.gridView2.FocusedRowHandle);
			if (mFocusRow == null) {
				return;
			}
			this.gridColumnGainLossDate.OptionsColumn.AllowEdit = (bool)mFocusRow["Select"];
			#endregion
		}
	
		/// <summary>
		/// Runs the checks in order and stops at the first failure, showing a message and focusing
		/// the field concerned. With more than one payment line, a trailing line without a payment
		/// method is deleted first.
		/// </summary>
		private bool ValidateData() {
			if (gridView1.RowCount>1) {
				DataRow vLastDataRow=gridView1.GetDataRow(gridView1.RowCount-1);
				if (vLastDataRow["PaymentMethod"].ToString().Length==0) {
					gridView1.DeleteRow(gridView1.RowCount-1);
				}
			}
			if (this.lookUpEditDebtorCode.Text.Length==0) {
				AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_SelectDebtor));
				this.lookUpEditDebtorCode.Focus();
				return false;
			}
			
			if (this.textEditDocNo.Text.Length==0) {
				AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_EnterPaymentVoucherNo));
				this.textEditDocNo.Focus();
				return false;
			}
			if (gridView1.RowCount==0) {
				AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_AddPayment));
				this.gridControl1.Focus();
				return false;
			}
			
			// The payment lines must pass the bank reconciliation status check; this method adds
			// no message of its own.
			if (!BankTransCommand.CheckPaymentTableReconciliationStatus(myDBSetting,myRefund.Cancelled, myRefund.ARRefundDTLTable)) {
				return false;
			}

			#region Check Knock Off Date
			// Sums every knock-off row's RefundAmt for the amount checks below, and flags any
			// knock-off date earlier than the refund date or the row's document date.
			DataTable vARRefundKnockOffTable = (DataTable)gridControl2.DataSource;
			decimal vRefundAllocated = 0;
			if (vARRefundKnockOffTable != null) {
				bool vValidKnockOffDate = true;
				DateTime vPaymentDate = myRefund.DocDate;
				foreach (DataRow vRow in vARRefundKnockOffTable.Rows) {
					vRefundAllocated += CYDETOR.Data.Convert.ToDecimal( vRow["RefundAmt"] );
					if (vRow["GainLossDate"] != DBNull.Value) {
						DateTime vInvDate = System.Convert.ToDateTime(vRow["DocDate"]);
						DateTime vKnockoffDate = System.Convert.ToDateTime(vRow["GainLossDate"]);
						if (vKnockoffDate.CompareTo(vPaymentDate) < 0 || vKnockoffDate.CompareTo(vInvDate) < 0) {
							vValidKnockOffDate = false;
						}
					}
				}
				// An invalid date leads to a confirmation only when the registry flag is false,
				// and declining it stops the save.
				if (!vValidKnockOffDate) {
					bool vKnockOffDateMustGreaterThanOrEqualToDocumentDate = DBRegistry.Create(myDBSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.KnockOffDateMustGreaterThanOrEqualToDocumentDate());
					if (!vKnockOffDateMustGreaterThanOrEqualToDocumentDate) {
						if (!(AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_KnockOffDateDoesNotAfterPaymentAndDocDate)))) {
							return false;
						}
					}
				}
			}
			#endregion

			// Per-line checks: the method is required, a returned cheque needs a date, and a zero
			// amount is refused when there are several lines or nothing is allocated.
			for (int i=0;i<gridView1.RowCount;i++) {
				GridColumn vColumnNeedToFocus=null;
				if (gridView1.GetRowCellValue(i,this.gridColumnPaymentMethod).ToString().Length==0) {
					AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_SelectPaymentMethod));
					vColumnNeedToFocus=gridColumnPaymentMethod;
				}else if ((CYDETOR.Data.Convert.TextToBoolean(gridView1.GetRowCellValue(i,this.gridColumnIsRCHQ)) && (gridView1.GetRowCellValue(i,this.gridColumnRCHQDate)==DBNull.Value))){
					AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_EnterReturnedChequeDate));
					vColumnNeedToFocus=gridColumnRCHQDate;
				}else if ((((gridView1.RowCount>1) || (vRefundAllocated==0)) && (CYDETOR.Data.Convert.ToDecimal(gridView1.GetRowCellValue(i,this.gridColumnPaymentAmt))==0))) {
					AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_EnterPaymentAmount));
					vColumnNeedToFocus=gridColumnPaymentAmt;
				}else if (gridView1.GetRowCellValue(i,this.gridColumnChequeNo).ToString().Length==0) {
					object vObjValue=myDBSetting.ExecuteScalar("SELECT AcceptChequeNo FROM PaymentMethod WHERE PaymentMethod=?",gridView1.GetRowCellValue(i,this.gridColumnPaymentMethod).ToString());
					bool vAcceptChequeNo=false;
					if (vObjValue!=null && vObjValue!=DBNull.Value) {
						vAcceptChequeNo=vObjValue.ToString()=="T";
					}
					if (vAcceptChequeNo) {
						if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_EnterChequeNo))) {
							vColumnNeedToFocus=gridColumnChequeNo;
						}
					}
				}
				// Focuses and selects the offending cell so the user lands exactly on the field to
				// correct.
				if (vColumnNeedToFocus!=null) {
					this.gridView1.ClearSelection();
					gridView1.FocusedRowHandle=i;
					this.gridView1.SelectRow(i);
					this.gridView1.FocusedColumn=vColumnNeedToFocus;			
					gridControl1.Focus();
					return false;
				}
			}
			
			// When the allocation exceeds the payment, several lines are refused outright; a
			// single line can instead be set to the allocation divided by ToDebtorRate, so 1000
			// allocated at rate 2 becomes 500.
			if (vARRefundKnockOffTable != null && myRefund.PaymentAmt < vRefundAllocated ) {
				if (gridView1.RowCount != 1) {
					AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_CannotSaveKnockoffAmountMoreThanPaymentAmount));
					return false;
				}else {
					decimal vRefundAmt = myRefund.DecimalSetting.RoundCurrency(vRefundAllocated / myRefund.ToDebtorRate);
					if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_KnockoffAmountMoreThanPaymentAmount_PayConfirmation, myRefund.CurrencyCode, myRefund.DecimalSetting.FormatCurrency(vRefundAmt)))) {
						// 改 payment 的 值
						DataRow vRow = gridView1.GetDataRow(0);
						// Accepting also turns the line into an ordinary payment by clearing its
						// returned-cheque flag and date.
						vRow["IsRCHQ"] = CYDETOR.Data.Convert.BooleanToText(false);
						vRow["RCHQDate"] = DBNull.Value;
						vRow["PaymentAmt"] = vRefundAmt;
					}else {
						return false;
					}
				}
			}
			return true;
		}
		
	}	
}
