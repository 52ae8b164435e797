/*
 * Handles the consignment entry form's save-related work, along with copying from other
 * consignments, range set, detail add/insert, print and export rights checks, keyboard shortcuts
 * and cell drawing. A save ends editing and runs the form's and the document's BeforeSave scripts.
 * It then validates and saves only if the document was modified, stores MRU and last-description
 * values, and can hand off to PrintPreviewAfterSave. That method wires CheckBeforePrint and
 * CheckBeforeExport to the report. The KIV save, the auto-save timer and temp deletion share the
 * myInProcessTempDocument counter, so a temp save is skipped while another temp operation holds
 * it.
 */
using System;
using System.Text;
using CYDETOR;
using System.Data;
using DevExpress.XtraGrid;
using System.Windows.Forms;
using CYDETOR.TelroNex.XtraUtils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using CYDETOR.Localization;
using CYDETOR.Controls;
using CYDETOR.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.Application;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Invoicing;
using DevExpress.XtraTab;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.WinForms;
using CYDETOR.TelroNex.SerialNumber2;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.RegistryID;

namespace CYDETOR.TelroNex.Invoicing.Sales.Consignment
{
	public partial class FormConsignmentEntry : DevExpress.XtraEditors.XtraForm
	{
			#region CopyFrom
			/// <summary>
			/// Opens the consignment search dialog and imports each chosen document's data set in
			/// selection order. Each document is fetched with Command.View. True is passed only for
			/// the last key: with three keys the flags are false, false, true.
			/// </summary>
			private void CopyFrom(){
				using(FormConsignmentSearch f= new FormConsignmentSearch(this.myConsignment.Command)){
					if(f.ShowDialog(this) == DialogResult.OK){
						if(f.SelectedDocKeys.Length > 0){
							for(int i=0;i<f.SelectedDocKeys.Length;i++){
								long docKey = f.SelectedDocKeys[i];
								Consignment saved = this.myConsignment.Command.View(docKey);
								if(i == f.SelectedDocKeys.Length - 1){
									myConsignment.ImportFromDataSet(saved.ConsignmentDataSet, true);
								}else{
									myConsignment.ImportFromDataSet(saved.ConsignmentDataSet, false);
								}
							}
						}
					}
				}
			}
			#endregion

			#region RangeSet
			/// <summary>
			/// Wraps the range set dialog in BeginLoadDetailData/EndLoadDetailData. The selected
			/// rows are read before the dialog runs, so the loop afterwards works on the rows that
			/// were selected when the command started.
			/// </summary>
			private void RangeSet()
			{
				myConsignment.BeginLoadDetailData();
				//Get selected rows
				int[] selectedRows = gvDetail.GetSelectedRows();
				// CalcSubTotal is handed to the dialog as the delegate that fills each row's
				// values.
				FormConsignmentRangeSet.RangeSet(this, gvDetail, myDBSetting, new FillRowValueDelegate(CalcSubTotal));
				//Set InQty, OutQty
				foreach (int selectedRow in selectedRows)
				{
					DataRow row = gvDetail.GetDataRow(selectedRow);
					//Calc SubTotal
					myConsignment.CalcSubTotal(row);
					// Splits the signed Qty into direction columns. Qty 5 gives OutQty 5 and a
					// null InQty; Qty -3 gives InQty 3 and a null OutQty. Qty 0 leaves both
					// columns as they were.
					if (CYDETOR.Data.Convert.ToDecimal(row["Qty"]) > 0)
					{
						row["OutQty"] = CYDETOR.Data.Convert.ToDecimal(row["Qty"]);
						row["InQty"] = DBNull.Value;
					}
					else if (CYDETOR.Data.Convert.ToDecimal(row["Qty"]) < 0)
					{
						row["InQty"] = -CYDETOR.Data.Convert.ToDecimal(row["Qty"]);
						row["OutQty"] = DBNull.Value;
					}
				}
				// The totals are recomputed once, after every selected row has been recalculated
				// and before detail loading ends.
				myConsignment.UpdateSubTotal();
				myConsignment.EndLoadDetailData();
			} 
			#endregion

			#region SaveToKIVFolder
			/// <summary>
			/// Returns false without saving if pending edits cannot be committed. mySaveInKIV is
			/// set only after a temp save reports success. An AppException is shown to the user and
			/// reported as false rather than thrown.
			/// </summary>
			public bool SaveToKIVFolder(string saveReason) {
				if(!this.EndDocumentEdit()) return false;
				try{
					bool result = this.SaveTempDocument(saveReason);
					if(result) this.mySaveInKIV = true;	
					return result;
				}catch(AppException ex){
					AppMessage.ShowErrorMessage(ex.Message);
					return false;
				}
			}
			#endregion

			#region SaveTempDocument
			private bool SaveTempDocument(string saveReason) {
				// If a temp save or temp delete already holds the counter, this returns false and
				// nothing is saved.
				if(myInProcessTempDocument > 0) return false;
				lock(this) {
					// The counter stays raised for the whole save, so a timer tick during the save
					// skips its own temp save.
					myInProcessTempDocument ++;//Off timer 1
					try {
						this.myConsignment.SaveToTempDocument(saveReason);
					}finally {
						// Decrements only while positive, so the counter never goes below zero.
						// Exceptions from SaveToTempDocument still propagate to the caller after
						// this runs.
						if(myInProcessTempDocument > 0) myInProcessTempDocument -- ;//On timer 1
					}
				}
				return true;
			}
			#endregion

			#region DeleteTempDocument
			/// <summary>
			/// Raises the same counter as SaveTempDocument, so an auto-save tick during the delete
			/// returns early instead of writing a temp copy of the document being removed.
			/// </summary>
			private void DeleteTempDocument() {
				lock(this) {
					myInProcessTempDocument ++;//Off timer 1
					try {
						TempDocument.Delete(myDBSetting, myConsignment.DocKey);
					}finally {
						if(myInProcessTempDocument > 0) myInProcessTempDocument -- ;//On timer 1
					}
				}
			}
			#endregion

			#region ExecuteWithPauseUndo
			/// <summary>
			/// Runs a bulk change with a wait cursor and master and detail undo capture paused, so
			/// the change does not record step-by-step undo states. An AppException is shown in a
			/// message box; other exceptions propagate, but the finally block still resumes capture
			/// and restores the cursor.
			/// </summary>
			private void ExecuteWithPauseUndo(MethodInvoker sDelegate) {
				Cursor saveCursor = Cursor.Current;
				Cursor.Current = Cursors.WaitCursor;
				this.myMasterRecordUndo.PauseCapture();
				this.myDetailRecordUndo.PauseCapture();
				try{
					sDelegate();
				}catch(AppException ex){
					AppMessage.ShowErrorMessage(this, ex.Message);
				}finally{
					this.myMasterRecordUndo.ResumeCapture();
					// A state is saved only once capture is no longer paused, so nested pauses
					// produce one undo state when the outermost pause ends.
					if(!this.myMasterRecordUndo.IsPauseCapture()) this.myMasterRecordUndo.SaveState();
					this.myDetailRecordUndo.ResumeCapture();
					if(!this.myDetailRecordUndo.IsPauseCapture()) this.myDetailRecordUndo.SaveState();
					Cursor.Current = saveCursor;
				}
			} 
			#endregion
					     
					     #region CheckBeforePrint(Before print Event)
			private bool CheckBeforePrint(CYDETOR.TelroNex.Report.ReportInfo reportInfo) {
				// Tag holds the BeforePreviewDocumentEventArgs set in PrintPreviewAfterSave, so
				// the preview scripts can block printing.
				if(!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowPrint){
					return false;
				}
				// With the printed-document option on, a document whose stored print count for the
				// CSGN table is above zero needs the extra printed-print right. A first print
				// needs only AllowPrint.
				if(SystemOptionPolicy.GetOrCreate(this.myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight){
					if(CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(this.myDBSetting, "CSGN", reportInfo.DocKey) > 0){
						//Deny print
						if(!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CSGN_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.Printed_Document))){
							return false;
						}
					}
				}
				return true;
			} 
			#endregion

					     #region CheckBeforeExport(Before export Event)
			/// <summary>
			/// Mirrors CheckBeforePrint for export. It reads AllowExport from the same Tag and
			/// requires the printed-export right once the document has been printed.
			/// </summary>
			private bool CheckBeforeExport(CYDETOR.TelroNex.Report.ReportInfo reportInfo) {
				if(!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowExport){
					return false;
				}
				if(SystemOptionPolicy.GetOrCreate(this.myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight){
					if(CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(this.myDBSetting, "CSGN", reportInfo.DocKey) > 0){
						//Deny export
						if(!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CSGN_PRINTED_EXPORT", this, Localizer.GetString(BaseStringId.Printed_Document_Export))){
							return false;
						}
					}
				}
				return true;
			} 
			#endregion

			#region CheckPrintedDocument
			/// <summary>
			/// Check Printed Document
			/// </summary>
			private bool CheckPrintedDocument(SaveDocumentAction saveAction) {
				// Unlike the before-print checks, this reads the in-memory PrintCount of the
				// loaded document. It returns true when the option is off or the count is zero.
				// Otherwise Preview needs the printed-preview right and any other action needs the
				// printed-print right.
				if(SystemOptionPolicy.GetOrCreate(this.myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight){
					if(this.myConsignment.PrintCount > 0){
						if(saveAction == SaveDocumentAction.Preview){
							if(!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CSGN_PRINTED_PREVIEW", this, Localizer.GetString(BaseStringId.Preview_Printed_Document))){
								return false;
							}
						}else{
							if(!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CSGN_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.Printed_Document))){
								return false;
							}
						}
					}
				}
				return true;
			}
			#endregion

			#region AddNewDetail
			private void AddNewDetail() {
				if(!EndGridEdit()) return;

				// New details are shown on the first tab's grid, so the form switches there before
				// adding.
				if(this.tabControl1.SelectedTabPageIndex != 0) this.tabControl1.SelectedTabPageIndex = 0;//Swicth to first tab

				FormBeforeAddDetailEventArgs e = new FormBeforeAddDetailEventArgs(this, this.myConsignment);
				// The form script runs before the document script, and both receive the same args.
				// Either can set Cancel to stop the add.
				myScriptObject.RunMethod("BeforeAddDetail", new Type[]{e.GetType()}, new object[]{e});
				myConsignment.ScriptObject.RunMethod("BeforeAddDetail", new Type[]{e.GetType()}, new object[]{e});
				if (!e.Cancel) {
					ConsignmentDetail detail = this.myConsignment.AddDetail();
					// The new row is found by its Seq, not by its row handle, so it is selected
					// wherever the grid's sorting places it.
					GridViewUtils.SelectRowBySeq(gvDetail, detail.Seq);
				}
			}
			#endregion

			#region InsertDetailBefore
			private void InsertDetailBefore() {
				if(!EndGridEdit()) return;

				int row = gvDetail.FocusedRowHandle;
				// A negative handle (no focused data row) makes this a no-op. After the insert,
				// focus and selection go back to the same handle and the first visible column.
				if(row >= 0){
					this.myConsignment.InsertDetailBefore(row);
					this.gvDetail.FocusedRowHandle = row;
					this.gvDetail.ClearSelection();
					this.gvDetail.SelectRow(row);
					if(this.gvDetail.VisibleColumns.Count > 0) this.gvDetail.FocusedColumn = this.gvDetail.VisibleColumns[0];
				}
			}
			#endregion

			#region SaveLastDescription
			private void SaveLastDescription() {
				// Stores the current Description in the database registry under the consignment
				// last-description ID.
				DBRegistry dbRegistry = DBRegistry.Create(this.myDBSetting);
				BaseRegistryID lastDescriptionID = new CYDETOR.TelroNex.RegistryID.LastSavedDescriptionID.ConsignmentDescriptionID();
				lastDescriptionID.NewValue= this.myConsignment.Description.ToString();
				dbRegistry.SetValue(lastDescriptionID);
			}
			#endregion

			#region Save
			private bool Save(SaveDocumentAction saveAction) {
				// View mode and a form with no document both return false, so save buttons do
				// nothing there.
				if(this.myConsignment == null) return false;
				if(this.myConsignment.Action == ConsignmentAction.View) return false;
				if(!this.EndDocumentEdit()) return false;

				bool result = false;
				System.Windows.Forms.Application.DoEvents();
				// While myIsBeforeStartDate is set, the serial number quantity prompt is detached
				// for this save. The finally block reattaches it, including when validation
				// returns early from inside the try.
				if (myIsBeforeStartDate) myConsignment.ConfirmSerialNumberQuantityNotMatchEvent -= new ConfirmSerialNumberQuantityNotMatchEventHandler(FormSerialNumberNotMatch.ConfirmSerialNumberQuantityNotMatchEvent);
				
				FormBeforeSaveEventArgs e = new FormBeforeSaveEventArgs(this, this.myConsignment);
				myScriptObject.RunMethod("BeforeSave", new Type[]{e.GetType()}, new object[]{e});
				myConsignment.ScriptObject.RunMethod("BeforeSave", new Type[]{e.GetType()}, new object[]{e});
				try {
					// Validation, saving, MRU and the last description are all skipped for an
					// unmodified document. Preview or print after save still runs for it.
					if(myConsignment.IsModified()) {
						// The blank trailing row is removed first, so it neither fails field
						// validation nor counts as a detail item.
						CheckToDeleteLastEmptyItem();	// check last empty item befor check fiels and no item before save!
						if(!CheckFormFields()) return false;
						if (!CheckNoDetailItem()) return false;

						this.myConsignment.Save(this.myUserAuthentication.LoginUserID);
						this.SaveMRUHelper();
						this.SaveLastDescription();
					}
					if(saveAction != SaveDocumentAction.None) {
						PrintPreviewAfterSave(saveAction);
					}
					result = true;
				}catch(System.Data.DBConcurrencyException) {
					// A concurrency conflict is passed to the helper with the CSGN table and
					// DocKey, and result stays false.
					DocumentEditHelper.HandleDBConcurrencyException(this.myDBSetting, "CSGN", myConsignment.DocKey);
				}catch(AppException ex) {
					AppMessage.ShowErrorMessage(this, ex.Message);
				}finally {
					if (myIsBeforeStartDate) myConsignment.ConfirmSerialNumberQuantityNotMatchEvent += new ConfirmSerialNumberQuantityNotMatchEventHandler(FormSerialNumberNotMatch.ConfirmSerialNumberQuantityNotMatchEvent);
				}

				return result;
			}

			private void CheckToDeleteLastEmptyItem()
			{
				if (myConsignment.DetailCount > 0)
				{
					// Looks only at the last valid detail row. It is deleted only when ItemCode is
					// null, Description is empty and Qty converts to zero.
					DataRow row = myConsignment.GetValidDetailRows()[myConsignment.DetailCount - 1];
					if (row != null && row["ItemCode"] == DBNull.Value && row["Description"].ToString().Length == 0 && CYDETOR.Data.Convert.ToDecimal(row["Qty"]) == 0)
					{
						row.Delete();
					}
				}
			}

			private bool CheckFormFields()
			{
				// A debtor is required; the check fails on both a null value and empty display
				// text, and then moves focus to the debtor lookup.
				if (lookUpEditDebtorCode.EditValue == DBNull.Value || lookUpEditDebtorCode.Text == string.Empty)
				{
					AppMessage.ShowInformationMessage(this, Localizer.GetString(ConsignmentStringId.InfoMessage_DebtorCode));
					lookUpEditDebtorCode.Focus();
					return false;
				}
				// Checks required user-defined fields on the CSGN master and CSGNDTL detail tables
				// against the valid detail rows.
				if (!FormHelper.ValidateUDFRequiredPropertyForItemCodeBase(myDBSetting, myConsignment.DataTableMaster, myConsignment.DataTableDetail, "CSGN", "CSGNDTL", tabControl1, myConsignment.GetValidDetailRows(), gvDetail))
				{
					return false;
				}
				return true;
			}

			private bool CheckNoDetailItem()
			{
				// A document with no details may still be saved, but only after the user confirms;
				// declining aborts the save.
				if (myConsignment.DetailCount < 1)
                {
					if (!AppMessage.ShowConfirmMessage(this, Localizer.GetString(ConsignmentStringId.Code_Confirm), Localizer.GetString(ConsignmentStringId.ConfirmMessage_DetailItemDoesNotSpecified)))
                    {
						return false;
                    }
                }
				return true;
			}

			private void PrintPreviewAfterSave(SaveDocumentAction saveAction){
				// Both paths share one report info, tagged with DocType CG and the CSGN table for
				// print-count updates. The access right names passed here are used for report
				// printing and export.
				CYDETOR.TelroNex.Report.ReportInfo reportInfo = new CYDETOR.TelroNex.Report.ReportInfo(Localizer.GetString(ConsignmentString.Consignment, this.myConsignment.DocNo) , "INV_SALES_CSGN_DOC_REPORT_PRINT", "INV_SALES_CSGN_DOC_REPORT_EXPORT", "");
				reportInfo.DocType = "CG";
				reportInfo.DocKey = this.myConsignment.DocKey;
				reportInfo.UpdatePrintCountTableName = "CSGN";
				// Preview needs the preview right and the printed-document check. It also hooks
				// the print and export checks and runs the BeforePreviewDocument scripts. The
				// print path runs no scripts and hooks no checks.
				if(saveAction == SaveDocumentAction.Preview){
					if(myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CSGN_DOC_REPORT_PREVIEW", this)) {
						if(CheckPrintedDocument(saveAction)){
							reportInfo.CheckBeforePrintEvent += new CYDETOR.TelroNex.Report.CheckBeforeEventHandler(this.CheckBeforePrint);
							reportInfo.CheckBeforeExportEvent += new CYDETOR.TelroNex.Report.CheckBeforeEventHandler(this.CheckBeforeExport);

							//Trigger Before Preview Event (Run my invoicing script)
							BeforePreviewDocumentEventArgs args = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey, this.myDBSetting);
							myScriptObject.RunMethod("BeforePreviewDocument", new Type[]{args.GetType()}, new object[]{args});
							myConsignment.ScriptObject.RunMethod("BeforePreviewDocument", new Type[]{args.GetType()}, new object[]{args});
							// Tag must be set before the preview opens, because CheckBeforePrint
							// and CheckBeforeExport cast it to read AllowPrint and AllowExport.
							reportInfo.Tag = args;

							// Scripts can block the preview by clearing AllowPreview.
							if (args.AllowPreview) {
								CYDETOR.TelroNex.Report.ReportTool.PreviewReport("Consignment Document", this.myConsignmentListingReport.GetReportDataSource(myConsignment.DocKey), this.myDBSetting, true, true, this.myConsignmentListingReport.ReportOption, reportInfo);
							}
						}
					}
				}else if (saveAction == SaveDocumentAction.Print){
					if(myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CSGN_DOC_REPORT_PRINT", this)) {
						if(CheckPrintedDocument(saveAction)){
							CYDETOR.TelroNex.Report.ReportTool.PrintReport("Consignment Document", this.myConsignmentListingReport.GetReportDataSource(myConsignment.DocKey), this.myDBSetting, true, this.myConsignmentListingReport.ReportOption, reportInfo);
						}
					}
				}
			}
			#endregion

			#region BarBtnSaveInKIV
			private void barBtnSaveInKIV_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
				// The form closes only when the KIV save succeeded; on failure it stays open with
				// the user's data.
				if(this.SaveToKIVFolder("K.I.V.")){
					this.Close();
				}
			}
			#endregion

			#region Timer1_Tick
			private void timer1_Tick(object sender, EventArgs e) {
				// Auto-saves only while the form is visible, the document is editable and
				// auto-save is enabled. A false return from a skipped save is ignored.
				if(this.Visible && myConsignment.Action != ConsignmentAction.View && CYDETOR.TelroNex.Settings.TempDocumentSetting.Default.EnableAutoSave) {
					try{
						this.SaveTempDocument("Auto-save");
					}catch(Exception ex){
						// Any exception is written to the error log instead of shown, so a failing
						// background save does not interrupt the user.
						StandardExceptionHandler.WriteExceptionToErrorLog(ex);
					}
				}
			}
			#endregion

			#region Navigator_ButtonClick
			private void navigator_ButtonClick(object sender, CYDETOR.Controls.NavigatorButtonClickEventArgs e) {
				Consignment item=null;
				try{
					// First and Last need no reference. Prev and Next move relative to the current
					// DocNo.
					if(e.ButtonType == CYDETOR.Controls.NavigatorButtonType.First){
						item = this.myConsignment.Command.ViewFirst();
					}else if(e.ButtonType == CYDETOR.Controls.NavigatorButtonType.Prev){
						item = this.myConsignment.Command.ViewPrev((string)this.myConsignment.DocNo);
					}else if(e.ButtonType == CYDETOR.Controls.NavigatorButtonType.Next){
						item = this.myConsignment.Command.ViewNext((string)this.myConsignment.DocNo);
					}else if(e.ButtonType == CYDETOR.Controls.NavigatorButtonType.Last){
						item = this.myConsignment.Command.ViewLast();
					}
				}catch(AppException ex) {
					AppMessage.ShowErrorMessage(ex.Message);
					return;
				}
				// A null result, or an AppException, leaves the current document on screen.
				if(item != null){
					SetConsignment(item);
				}
			}
			#endregion

			#region SbtnSerialNo_Click
			private void sbtnSerialNo_Click(object sender, EventArgs e) {
				// The serial number form opens only for a focused data row.
				if(gvDetail.FocusedRowHandle < 0) return;

				DataRow activeRow = this.gvDetail.GetDataRow(this.gvDetail.FocusedRowHandle);
				if(activeRow == null) return;

				ShowSerialNumberEntryForm(activeRow);
			}
			#endregion

			#region MyMasterRecordUndo_CanUndoChanged
			private void myMasterRecordUndo_CanUndoChanged(object sender, EventArgs e) {
				// Keeps the toolbar undo buttons in step with each undo tracker's CanUndo state.
				this.iUndoMaster.Enabled = this.myMasterRecordUndo.CanUndo;
			}
			#endregion

			#region MyDetailRecordUndo_CanUndoChanged
			private void myDetailRecordUndo_CanUndoChanged(object sender, EventArgs e) {
				this.sbtnUndo.Enabled = this.myDetailRecordUndo.CanUndo;
			}
			#endregion

			#region MyGridControl_KeyDown
			private void myGridControl_KeyDown(object sender, KeyEventArgs e) {
				if(myConsignment == null) return;
				// Grid-level shortcuts: Ctrl+Delete deletes detail rows and Ctrl+Insert inserts a
				// row above. Alt+Shift+Up or Down moves a row, but only while the move button is
				// enabled. All of them are ignored in view mode.
				if(e.KeyCode == Keys.Delete && e.Control == true && this.myConsignment.Action != ConsignmentAction.View) {
					this.sbtnDeleteDTL.PerformClick();
					e.Handled = true;
				}else if(e.KeyCode == Keys.Insert && e.Control == true && this.myConsignment.Action != ConsignmentAction.View) {
					this.InsertDetailBefore();
					this.myGridControl.Focus();
					e.Handled = true;
				}else if(e.Alt && e.Shift && this.myConsignment.Action != ConsignmentAction.View) {//Toggle move item up or down
					if(e.KeyCode == Keys.Up && this.sbtnUp.Enabled) {
						this.sbtnUp.PerformClick();
						e.Handled = true;
					}else if(e.KeyCode == Keys.Down && this.sbtnDown.Enabled) {
						this.sbtnDown.PerformClick();
						e.Handled = true;
					}
				}
			}
			#endregion
			#region MyFormConsignmentEntry_KeyDown
			private void FormConsignmentEntry_KeyDown(object sender, KeyEventArgs e) {
				if(myConsignment == null) return;
				// Ctrl+0 and the Ctrl+Shift tab jumps are checked before the mode test, so they
				// work in view mode too.
				if(e.Control && e.KeyCode == Keys.D0) {
					this.sbtnShowInstantInfo.PerformClick();
					e.Handled = true;
				}else if(e.Shift && e.Control) {
					if(e.KeyCode == Keys.M) {
						if(tabControl1.SelectedTabPage != tabPageMain) tabControl1.SelectedTabPage = tabPageMain;//Swicth to first tab
						this.myGridControl.Focus();
						e.Handled = true;
					}else if(e.KeyCode == Keys.E) {
						if(tabControl1.SelectedTabPage != tabPageExternalLink) tabControl1.SelectedTabPage = tabPageExternalLink;
						this.externalLinkBox1.Focus();
						e.Handled = true;
					}else if(e.KeyCode == Keys.N) {
						if(tabControl1.SelectedTabPage != tabPageNote) tabControl1.SelectedTabPage = tabPageNote;
						this.memoEdtNote.Focus();
						e.Handled = true;
					}else if(e.KeyCode == Keys.H) {
						if(tabControl1.SelectedTabPage != tabPageMoreHeader) tabControl1.SelectedTabPage = tabPageMoreHeader;
						this.mruEditDescription.Focus();
						e.Handled = true;
					}
				}else if(this.myConsignment.Action != ConsignmentAction.View) {
					if(e.Shift == false && e.Control == false && e.Alt == false) {
						if(e.KeyCode == Keys.Insert) {//Add detail
							this.AddNewDetail();
							this.myGridControl.Focus();
							e.Handled = true;
						}else if(e.KeyCode == Keys.F3) {
							this.sbtnSave.PerformClick();
							e.Handled = true;
						}else if(e.KeyCode == Keys.F8) {
							this.sbtnSavePreview.PerformClick();
							e.Handled = true;
						}else if(e.KeyCode == Keys.F7) {
							this.sbtnSavePrint.PerformClick();
							e.Handled = true;
						}else if(e.KeyCode == Keys.F9 && sbtnItemSearch.Enabled == true) {
							sbtnItemSearch.PerformClick();
							e.Handled = true;
						}else if(e.KeyCode == Keys.F12 && this.sbtnRangeSet.Enabled == true) {
							sbtnRangeSet.PerformClick();
							e.Handled = true;
						}else if(e.KeyCode == Keys.F6) {
							Control parentControl = this.ActiveControl;
							// Walks up the parent chain to find whether focus is inside a tab
							// page.
							while(parentControl != null && parentControl is XtraTabPage == false){
								parentControl = parentControl.Parent;
							}
							// F6 toggles focus. From outside a tab page it goes to the main
							// control of the selected tab, with the note memo as the fallback tab.
							// From inside a tab page it goes back to the debtor lookup.
							if(parentControl == null) {
								if(this.tabControl1.SelectedTabPage == tabPageMain){
									if(this.myGridControl.CanFocus) {
										this.myGridControl.Focus();
									}
								}else if(this.tabControl1.SelectedTabPage == tabPageExternalLink) {
									if(this.externalLinkBox1.CanFocus) {
										this.externalLinkBox1.Focus();
									}
								}else if(this.tabControl1.SelectedTabPage == tabPageMoreHeader){
									if(this.mruEditDescription.CanFocus) {
										this.mruEditDescription.Focus();
									}
								}else if(this.memoEdtNote.CanFocus) {
									this.memoEdtNote.Focus();
								}
							}else {
								if(this.lookUpEditDebtorCode.CanFocus) {
									this.lookUpEditDebtorCode.Focus();
								}
							}
						}
					}else if(e.Control && e.Alt) {
						if(e.KeyCode == Keys.A) {//Select All Detail
							this.gvDetail.SelectAll();
							this.myGridControl.Focus();
							e.Handled = true;
						}
					}else if(e.Alt && e.Shift){//Toggle move item up or down
						if(e.KeyCode == Keys.Up && this.sbtnUp.Enabled) {
							this.sbtnUp.PerformClick();
							e.Handled = true;
						}else if(e.KeyCode == Keys.Down && this.sbtnDown.Enabled) {
							this.sbtnDown.PerformClick();
							e.Handled = true;
						}
					}else if(e.Control){						
						if(e.KeyCode == Keys.Delete && this.sbtnDeleteDTL.Enabled == true) {//Delete
							this.sbtnDeleteDTL.PerformClick();
							e.Handled = true;
						}else if(e.KeyCode == Keys.Insert) {
							this.InsertDetailBefore();
							this.myGridControl.Focus();
							e.Handled = true;
						}else if(e.KeyCode == Keys.Z && sbtnUndo.Enabled == true) {//Undo
							this.sbtnUndo.PerformClick();
							e.Handled = true;
						}else if(e.KeyCode == Keys.F) {
							// Calls the further-description button handler directly with null
							// event args, so that handler must not read its args here.
							repositoryItemButtonEditFurtherDescription_ButtonPressed(this.repItemBtnEdt_FurtherDescription, null);
							e.Handled = true;
						}else if(e.KeyCode == Keys.F9 && sbtnFindDebtor.Enabled == true) {
							this.sbtnFindDebtor.PerformClick();
							e.Handled = true;
						}
					}
				}else{//View mode
					// View mode: only Edit, Preview, Print and Delete respond, each only while its
					// button is enabled.
					if(e.KeyCode == Keys.F2 && this.sbtnEdit.Enabled){//Edit
						sbtnEdit.PerformClick();
						e.Handled = true;
					}else if(e.KeyCode == Keys.F8 && this.btnPreview.Enabled){//Preview
						this.btnPreview.PerformClick();
						e.Handled = true;
					}else if(e.KeyCode == Keys.F7 && this.btnPrint.Enabled){//Print
						this.btnPrint.PerformClick();
						e.Handled = true;
					}else if(e.KeyCode == Keys.Delete && this.sbtnDelete.Enabled) {
						this.sbtnDelete.PerformClick();
						e.Handled = true;
					}
				}
			}
			#endregion

			#region RepositoryItemLookUpEditItemUOM_QueryPopUp
			private void repositoryItemLookUpEditItemUOM_QueryPopUp(object sender, System.ComponentModel.CancelEventArgs e) {
				// Before the UOM dropdown opens, its list is filtered to the focused row's item
				// code.
				DataRow activeRow = gvDetail.GetDataRow(gvDetail.FocusedRowHandle);
				if(activeRow != null){
				   DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).ItemUOMLookupEditBuilder.FilterItemCode(activeRow["ItemCode"].ToString());
				}
			}
			#endregion

			#region FormConsignmentEntry_Activated
			private void FormConsignmentEntry_Activated(object sender, EventArgs e) {
				// Skipped in design mode or while mySkipExecuteFormActivated is set. After a
				// deactivation it refreshes the lookups; on other activations it focuses the first
				// control.
				if(this.DesignMode) return;

				if(mySkipExecuteFormActivated) return;
				SetUseLookupEditToInputItemCode();
				if(myHasDeactivate) {
					RefreshLookupEdit();
				}else {
					FocusFirstControl();
				}
			}
			#endregion

			#region GridViewDetail_CustomDrawCell
			private void gridViewDetail_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e) {
				DataRow row = this.gvDetail.GetDataRow(e.RowHandle);
				if(row != null){
					// For these columns the cell shows the row's stored value as plain text
					// instead of the editor's display text. Other columns keep their default text.
					foreach(string s in new string[]{"ItemCode", "UOM", "Location", "ProjNo", "DeptNo", "BatchNo"}){
						if(e.Column.FieldName == s){
							e.DisplayText = row[s].ToString();
							return;
						}
					}
				}
			} 
			#endregion
	}
}
