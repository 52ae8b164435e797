/*
 * Handles the A/R deposit entry form's events and keeps the shared myARDeposit document in step
 * with its check boxes, grids and editors. Master, payment and refund edits each have their own
 * undo helper, and ExecuteWithPauseUndo turns capture off for master and detail while a batch of
 * changes runs. The focused payment method drives a bank-balance label that is shown only to users
 * with the view right. Documents can be saved normally, parked as temporary copies (K.I.V. or
 * auto-save, guarded by a shared counter), previewed, printed, navigated and drilled into. The
 * lookup popups work in pairs: CloseUp sets a flag that the next EditValueChanged consumes.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.XtraUtils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DXGrid = DevExpress.XtraGrid;

namespace CYDETOR.TelroNex.ARAP.ARDeposit
{
	public partial class FormARDepositEntry : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// A check sets HasForfeited and fills ForfeitedDate with today only when it is still
		/// DBNull, so an existing date survives unchecking and checking again within one edit only
		/// if nothing cleared it. An uncheck resets the date to DBNull and locks the panel.
		/// </summary>
		private void chkboxForfeited_CheckStateChanged(object sender, EventArgs e)
		{
			if (chkboxForfeited.Checked)
			{
				myARDeposit.HasForfeited = true;
				// DBNull.Value is a single shared instance, so reference equality is enough to
				// detect an unset date.
				if (myARDeposit.ForfeitedDate == System.DBNull.Value)
					myARDeposit.ForfeitedDate = System.DateTime.Today;
				panelForfeited.Enabled = true;
			}
			else
			{
				myARDeposit.HasForfeited = false;
				myARDeposit.ForfeitedDate = System.DBNull.Value;
				panelForfeited.Enabled = false;
			}
		}

		/// <summary>
		/// Checking does the same as the forfeited box for the refund date, then builds the refund
		/// payee text from a localized template and the debtor name. Refund details are calculated
		/// only after the flag, date and name are in place.
		/// </summary>
		private void chkboxRefund_CheckStateChanged(object sender, EventArgs e)
		{
			if (chkboxRefund.Checked)
			{
				myARDeposit.HasRefund = true;
				if (myARDeposit.RefundDate == System.DBNull.Value)
					myARDeposit.RefundDate = System.DateTime.Today;
				const int maxRefundName = 80;
				string refundTo = Localizer.GetString(ARAPStringId.Code_RefundTo, myARDeposit.DebtorName);
				// The name is cut to 80 characters; for example, a 95-character text keeps only
				// its first 80.
				if (refundTo.Length > maxRefundName)
					refundTo = refundTo.Substring(0, maxRefundName);
				myARDeposit.RefundName = refundTo;
				panelRefund.Enabled = true;
				myARDeposit.CalculateRefundDetails();
			}
			else
			{
				myARDeposit.HasRefund = false;
				myARDeposit.RefundDate = System.DBNull.Value;
				panelRefund.Enabled = false;
			}
		}

		private void iUndoMaster_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// View mode is read-only, so the undo request is ignored.
			if (myARDeposit.Action == ARDepositAction.View)
				return;
			Cursor oldCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			// The finally block restores the cursor even if Undo throws.
			try
			{
				myMasterRecordUndo.Undo();
			}
			finally
			{
				Cursor.Current = oldCursor;
			}
		}

		private void sbtnUndo_Click(object sender, EventArgs e)
		{
			if (myARDeposit.Action == ARDepositAction.View)
				return;
			Cursor oldCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				// BeginUpdate and EndUpdate batch the repaint while the undo rewrites payment
				// rows, so the grid redraws once.
				gridViewPayment.BeginUpdate();
				myDetailRecordUndo.Undo();
				gridViewPayment.EndUpdate();
			}
			finally
			{
				Cursor.Current = oldCursor;
			}
		}

		private void sbtnUndoRefund_Click(object sender, EventArgs e)
		{
			if (myARDeposit.Action == ARDepositAction.View)
				return;
			Cursor oldCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				// Same batching for the refund grid while the refund undo runs.
				gridViewRefund.BeginUpdate();
				myRefundRecordUndo.Undo();
				gridViewRefund.EndUpdate();
			}
			finally
			{
				Cursor.Current = oldCursor;
			}
		}

		/// <summary>
		/// The buttons are refreshed first, then the balance. GetDataRow gives null for a handle
		/// without a data row, and then the balance label is left as it was.
		/// </summary>
		private void gridViewRefund_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			SetRefundButtonState();
			DataRow row = gridViewRefund.GetDataRow(e.FocusedRowHandle);
			if (row != null)
			{
				string paymentMethod = row["PaymentMethod"].ToString();
				ShowRefundBankAccountBalance(paymentMethod);
			}
		}


		private void gridViewPayment_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			SetDetailButtonState();
			DataRow row = gridViewPayment.GetDataRow(e.FocusedRowHandle);
			if (row != null)
			{
				string paymentMethod = row["PaymentMethod"].ToString();
				ShowCurrentBankAccountBalance(paymentMethod);
			}
		}

		/// <summary>
		/// An empty method hides the label. A user without the view-balance right returns early and
		/// leaves the label's visibility unchanged. A null balance from the helper also hides the
		/// label; otherwise the text is shown.
		/// </summary>
		private void ShowCurrentBankAccountBalance(string paymentMethod)
		{
			if (paymentMethod.Length == 0)
			{
				this.labelBankBalance.Visible = false;
				return;
			}
			if (!myARDeposit.Command.UserAuthentication.AccessRight.IsAccessible("SYS_BHV_VIEW_BANK_BALANCE", false))
				return;
			string bankBalance = AccountBalanceHelper.GetCurrentBankAccountBalance(myDBSetting, paymentMethod);
			if (bankBalance == null)
			{
				this.labelBankBalance.Visible = false;
				return;
			}
			this.labelBankBalance.Text = bankBalance;
			this.labelBankBalance.Visible = true;
		}

		/// <summary>
		/// Same rules as ShowCurrentBankAccountBalance, but it drives the refund tab's label.
		/// </summary>
		private void ShowRefundBankAccountBalance(string paymentMethod)
		{
			if (paymentMethod.Length == 0)
			{
				this.labelRefundBankBalance.Visible = false;
				return;
			}
			if (!myARDeposit.Command.UserAuthentication.AccessRight.IsAccessible("SYS_BHV_VIEW_BANK_BALANCE", false))
				return;
			string bankBalance = AccountBalanceHelper.GetCurrentBankAccountBalance(myDBSetting, paymentMethod);
			if (bankBalance == null)
			{
				this.labelRefundBankBalance.Visible = false;
				return;
			}
			this.labelRefundBankBalance.Text = bankBalance;
			this.labelRefundBankBalance.Visible = true;
		}

		private void iEditMRU_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			myMRUHelper.EditMRUItems();
		}

		/// <summary>
		/// Runs sDelegate with master and detail undo capture paused, so its changes end up as one
		/// undo step instead of many. An AppException becomes an error message; other exceptions
		/// propagate after the finally block. Refund undo is not paused here.
		/// </summary>
		private void ExecuteWithPauseUndo(MethodInvoker sDelegate)
		{
			Cursor oldCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			myMasterRecordUndo.PauseCapture();
			myDetailRecordUndo.PauseCapture();
			try
			{
				sDelegate();
			}
			catch (AppException e)
			{
				AppMessage.ShowErrorMessage(this, e.Message);
			}
			finally
			{
				myMasterRecordUndo.ResumeCapture();
				// A snapshot is saved only if capture is active again after resuming, so the state
				// stays paused while another pause is still in effect.
				if (!myMasterRecordUndo.IsPauseCapture())
					myMasterRecordUndo.SaveState();

				myDetailRecordUndo.ResumeCapture();
				if (!myDetailRecordUndo.IsPauseCapture())
					myDetailRecordUndo.SaveState();

				Cursor.Current = oldCursor;
			}
		}

		private void dateEdtDate_Validated(object sender, EventArgs e)
		{
			if (myARDeposit != null)
			{
				// The tax type column is editable only when the deposit allows tax types for this
				// date and the user holds the payment-type right. Both are checked again whenever
				// the date is validated.
				bool isAuthrizedToSetTaxType = myARDeposit.Command.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.REKS_FORM_PAYMENTTYPE.ToString());
				colBankChargeTaxType.OptionsColumn.AllowEdit = myARDeposit.IsAllowRunTaxType && isAuthrizedToSetTaxType;
			}
			SetWindowCaption();
		}

		private void repositoryItemBankCashLookUpEdit2_EditValueChanged(object sender, EventArgs e)
		{
			// The flag is set by the matching CloseUp only when a popup value was accepted. Such a
			// pick is committed to the payment grid at once and the flag is cleared, while typed
			// values wait for the grid's normal commit.
			if (myFromPaymentMethod2Popup)
			{
				CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridViewPayment);
				myFromPaymentMethod2Popup = false;
			}
		}

		private void repositoryItemBankCashLookUpEdit_EditValueChanged(object sender, EventArgs e)
		{
			// Despite the name without a suffix, this editor belongs to the refund grid. It
			// follows the same flag handshake as the payment editor.
			if (myFromPaymentMethodPopup)
			{
				CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridViewRefund);
				myFromPaymentMethodPopup = false;
			}
		}

		private void repositoryItemBankCashLookUpEdit_CloseUp(object sender, CloseUpEventArgs e)
		{
			// A popup closed without accepting a value leaves the flag unset, so the value-changed
			// handler does nothing.
			if (e.AcceptValue)
				myFromPaymentMethodPopup = true;
		}

		private void repositoryItemBankCashLookUpEdit2_CloseUp(object sender, CloseUpEventArgs e)
		{
			if (e.AcceptValue)
				myFromPaymentMethod2Popup = true;
		}

		private void FormARDepositEntry_Deactivate(object sender, EventArgs e)
		{
			// Records that the form has lost activation; nothing in these handlers resets it.
			myHasDeactivated = true;
		}

		private void sbtnSave_Click(object sender, EventArgs e)
		{
			// When Save fails, setting DialogResult to None stops a dialog-result button from
			// closing the form.
			if (Save(true, Document.SaveDocumentAction.NoAction))
				Close();
			else
				DialogResult = DialogResult.None;
		}

		private void sbtnSavePreview_Click(object sender, EventArgs e)
		{
			if (Save(true, Document.SaveDocumentAction.Preview))
				Close();
			else
				DialogResult = DialogResult.None;
		}

		private void sbtnSavePrint_Click(object sender, EventArgs e)
		{
			if (Save(true, Document.SaveDocumentAction.Print))
				Close();
			else
				DialogResult = DialogResult.None;
		}

		private void gridViewPayment_CustomDrawEmptyForeground(object sender, CustomDrawEventArgs e)
		{
			TelroNex.XtraUtils.GridViewUtils.DefaultDrawEmptyForeground(e, Localizer.GetString(ARAPStringId.Code_ARDeposit));
		}

		private void barShowRCHQCols_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			ShowRCHQCols(barShowRCHQCols.Checked);
		}

		/// <summary>
		/// Shows or hides both pairs of RCHQ date and flag columns together.
		/// </summary>
		private void ShowRCHQCols(bool show)
		{
			colRCHQDate.Visible = show;
			colRCHQDate1.Visible = show;
			colIsRCHQ.Visible = show;
			colIsRCHQ1.Visible = show;
		}

		/// <summary>
		/// Returns false without saving when a temporary save or delete is already running, as
		/// counted by myInProcessTempDocument. The counter is raised under lock(this) and lowered
		/// in finally, so an exception from SaveToTempDocument still releases it and then reaches
		/// the caller. The method returns true only after a save that did not throw.
		/// </summary>
		private bool SaveTempDocument(string saveReason)
		{
			if (myInProcessTempDocument > 0)
				return false;
			lock (this)
			{
				myInProcessTempDocument++;
				try
				{
					myARDeposit.SaveToTempDocument(saveReason);
				}
				finally
				{
					if (myInProcessTempDocument > 0)
						myInProcessTempDocument--;
				}
			}
			return true;
		}
		
		/// <summary>
		/// Raises the same counter so that SaveTempDocument calls skip while the delete runs. It
		/// does not check the counter itself, and any exception from the delete is swallowed.
		/// </summary>
		private void DeleteTempDocument()
		{
			lock (this)
			{
				myInProcessTempDocument++;
				try
				{
					TempDocument.Delete(myDBSetting, myARDeposit.DocKey);
				}
				catch
				{
				}
				finally
				{
					if (myInProcessTempDocument > 0)
						myInProcessTempDocument--;
				}
			}
		}

		private void barBtnSaveInKIV_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// Pending editor input is committed first so that the parked copy includes it.
			AcceptEdit();
			try
			{
				// A false result means another temporary save was busy; the form then stays open
				// and no message is shown.
				if (SaveTempDocument("K.I.V."))
				{
					mySaveInKIV = true;
					Close();
				}
			}
			catch (AppException ex)
			{
				AppMessage.ShowErrorMessage(ex.Message);
			}
		}

		private void timer1_Tick(object sender, EventArgs e)
		{
			// Auto-saves only while the form is visible, not in View mode, and with auto-save
			// turned on. Any failure is swallowed so that a timer tick never interrupts the user.
			if (Visible && myARDeposit.Action != ARDepositAction.View && CYDETOR.TelroNex.Settings.TempDocumentSetting.Default.EnableAutoSave)
			{
				try
				{
					SaveTempDocument("Auto-save");
				}
				catch
				{
				}
			}
		}

		private void navigator_ButtonClick(object sender, CYDETOR.Controls.NavigatorButtonClickEventArgs e)
		{
			ARDeposit newDeposit = null;
			try
			{
				// First and Last need no position, while Prev and Next move from the current
				// DocNo.
				if (e.ButtonType == CYDETOR.Controls.NavigatorButtonType.First)
					newDeposit = myARDeposit.Command.ViewFirst();
				else if (e.ButtonType == CYDETOR.Controls.NavigatorButtonType.Prev)
					newDeposit = myARDeposit.Command.ViewPrev(myARDeposit.DocNo);
				else if (e.ButtonType == CYDETOR.Controls.NavigatorButtonType.Next)
					newDeposit = myARDeposit.Command.ViewNext(myARDeposit.DocNo);
				else if (e.ButtonType == CYDETOR.Controls.NavigatorButtonType.Last)
					newDeposit = myARDeposit.Command.ViewLast();
			}
			catch (AppException ex)
			{
				// On error the current document stays loaded.
				AppMessage.ShowErrorMessage(ex.Message);
				return;
			}
			// A null result leaves the current document shown.
			if (newDeposit != null)
				SetARDeposit(newDeposit);
		}
		
		private void sbtnFindDebtor_Click(object sender, EventArgs e)
		{
			string debtorCode = ARAP.Debtor.FormFindDebtor.ShowFindDebtorDialog(myDBSetting);
			// A null code means the dialog was cancelled. EndCurrentEdit pushes the picked code
			// into the bound data at once instead of waiting for focus to leave.
			if (debtorCode != null)
			{
				leDebtorCode.EditValue = debtorCode;
				leDebtorCode.BindingManager.EndCurrentEdit();
			}
		}

		private void gridViewPayment_CellValueChanged(object sender, CellValueChangedEventArgs e)
		{
			// Only a change to the payment method refreshes the balance label.
			if (e.Column.FieldName == "PaymentMethod")
				ShowCurrentBankAccountBalance(e.Value.ToString());
		}

		private void gridViewRefund_CellValueChanged(object sender, CellValueChangedEventArgs e)
		{
			if (e.Column.FieldName == "PaymentMethod")
				ShowRefundBankAccountBalance(e.Value.ToString());
		}

		private void barBtnViewPostingDetails_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			AcceptEdit();
			string tableObject = Localizer.GetString(ARAPStringId.Code_ARDepositDocNo, myARDeposit.DocNo);
			string editBtnText = string.Empty;
			GL.AccountBalanceInquiry.FormTransactionDetails frm;
			// In View mode the stored posting is loaded by DocKey. Otherwise the GL transactions
			// are built from the unsaved data set, so the user sees what saving would post.
			// editBtnText stays empty.
			if (myARDeposit.Action == ARDepositAction.View)
				frm = new GL.AccountBalanceInquiry.FormTransactionDetails(myDBSetting, tableObject, editBtnText, myARDeposit.DocKey);
			else
				frm = new GL.AccountBalanceInquiry.FormTransactionDetails(myDBSetting, tableObject, myARDeposit.Command.GetGLTrans(myARDeposit.ARDepositDataSet, myDBSetting));
			try
			{
				frm.ShowDialog(this);
			}
			finally
			{
				// The dialog is disposed even if ShowDialog throws.
				frm.Dispose();
			}
		}
		
		private void btnPreview_Preview(object sender, PrintEventArgs e)
		{
			if (!myARDeposit.Command.UserAuthentication.AccessRight.IsAccessible("AR_DP_DOC_REPORT_PREVIEW", this))
				return;

			// When the printed-document rights option is on and the document has been printed
			// before, a second right is needed to preview it again.
			if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && myARDeposit.PrintCount > 0)
			{
				if (!myARDeposit.Command.UserAuthentication.AccessRight.IsAccessible("AR_DP_PRINTED_PREVIEW", this, Localizer.GetString(BaseStringId.Code_PreviewPrintedDocument)))
					return;
			}

			// The ReportInfo carries doc type "RS" and the ARDeposit table name for updating the
			// print count. The check-before-print and check-before-export hooks let
			// CheckBeforePrint and CheckBeforeExport act when printing or exporting from the
			// preview.
			CYDETOR.TelroNex.Report.ReportInfo reportInfo = new CYDETOR.TelroNex.Report.ReportInfo(Localizer.GetString(ARDepositString.ARDeposit, myARDeposit.DocNo), "AR_DP_DOC_REPORT_PRINT", "AR_DP_DOC_REPORT_EXPORT", "");
			reportInfo.DocType = "RS";
			reportInfo.DocKey = myARDeposit.DocKey;
			reportInfo.UpdatePrintCountTableName = "ARDeposit";
			reportInfo.CheckBeforePrintEvent += new CYDETOR.TelroNex.Report.CheckBeforeEventHandler(CheckBeforePrint);
			reportInfo.CheckBeforeExportEvent += new CYDETOR.TelroNex.Report.CheckBeforeEventHandler(CheckBeforeExport);
			reportInfo.EmailAndFaxInfo = ARDepositCommand.GetEmailAndFaxInfo(myARDeposit.DocKey, myDBSetting);
			BeforePreviewDocumentEventArgs e2 = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey);

			// The BeforePreviewDocument script method receives e2 before the preview opens, and e2
			// is then passed on through reportInfo.Tag.
			myARDeposit.myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { e2.GetType() }, new object[] { e2 });
			reportInfo.Tag = e2;

			CYDETOR.TelroNex.Report.ReportTool.PreviewReport("A/R Deposit Document", myARDeposit.Command.GetReportDataSource(myARDeposit.DocKey), myDBSetting, e.DefaultReport, true,
				myARDeposit.Command.ReportOption, reportInfo);
		}

		/// <summary>
		/// Applies the same access checks and report info as the preview, but without the script
		/// call and the check-before hooks.
		/// </summary>
		private void btnPrint_Print(object sender, PrintEventArgs e)
		{
			if (!myARDeposit.Command.UserAuthentication.AccessRight.IsAccessible("AR_DP_DOC_REPORT_PRINT", this))
				return;

			if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && myARDeposit.PrintCount > 0)
			{
				if (!myARDeposit.Command.UserAuthentication.AccessRight.IsAccessible("AR_DP_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.Code_PrintPrintedDocument)))
					return;
			}

			CYDETOR.TelroNex.Report.ReportInfo reportInfo = new CYDETOR.TelroNex.Report.ReportInfo(Localizer.GetString(ARDepositString.ARDeposit, myARDeposit.DocNo), "AR_DP_DOC_REPORT_PRINT", "AR_DP_DOC_REPORT_EXPORT", "");
			reportInfo.DocType = "RS";
			reportInfo.DocKey = myARDeposit.DocKey;
			reportInfo.UpdatePrintCountTableName = "ARDeposit";
			reportInfo.EmailAndFaxInfo = ARDepositCommand.GetEmailAndFaxInfo(myARDeposit.DocKey, myDBSetting);

			CYDETOR.TelroNex.Report.ReportTool.PrintReport("A/R Deposit Document", myARDeposit.Command.GetReportDataSource(myARDeposit.DocKey), myDBSetting, e.DefaultReport,
				myARDeposit.Command.ReportOption, reportInfo);
		}

		private void FormARDepositEntry_VisibleChanged(object sender, EventArgs e)
		{
			if (Visible)
				AdjustBottomButtons();
		}

		private void txtEdtARDepositNo_KeyDown(object sender, KeyEventArgs e)
		{
			// Because && binds tighter than ||, this matches Ctrl+Down, or F4 with or without
			// modifiers.
			if (e.Control && e.KeyCode == Keys.Down || e.KeyCode == Keys.F4)
			{
				// The popup opens only when the document number format picker is visible.
				if (lookUpEditDocNoFormat.Visible)
				{
					lookUpEditDocNoFormat.ShowPopup();
					lookUpEditDocNoFormat.Focus();
					e.Handled = true;
				}
			}
		}

		private void lookUpEditDocNoFormat_EditValueChanged(object sender, EventArgs e)
		{
			SetWindowCaption();
		}

		private void dtedtRefundDate_Validated(object sender, EventArgs e)
		{
			if (myARDeposit != null)
			{
				// Does for the refund tax type column what dateEdtDate_Validated does for the
				// payment one, using the refund-specific allowance.
				bool isAuthrizedToSetTaxType = myARDeposit.Command.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.REKS_FORM_PAYMENTTYPE.ToString());
				colBankChargeTaxType1.OptionsColumn.AllowEdit = myARDeposit.IsAllowRunRefundTaxType && isAuthrizedToSetTaxType;
			}
		}

		private void sbtnViewGSTPaymentJESource_Click(object sender, EventArgs e)
		{
			if (myARDeposit == null)
				return;
			// Opens the GST journal entry linked to this deposit; its key is cast to long for the
			// dispatcher.
			TelroNex.Controller.DocumentDispatcher.Open(myDBSetting, "JE", (long)myARDeposit.GSTJEDocKey);
		}

		private void gvReverseGSTPayment_DoubleClick(object sender, EventArgs e)
		{
			// Only a left-button double click counts.
			if (!myMouseDownHelper.IsLeftMouseDown)
				return;

			// A double click must land on a row, not on a header or empty space, and the user
			// needs the drill-down right.
			if (CYDETOR.XtraUtils.GridViewUtils.GetGridHitInfo((DevExpress.XtraGrid.Views.Grid.GridView)sender).InRow)
			{
				if (myARDeposit.Command.UserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
				{
					DataRow currentRow = gvReverseGSTPayment.GetDataRow(gvReverseGSTPayment.FocusedRowHandle);
					if (currentRow != null)
					{
						// The doc-number column opens the reversing journal entry; any other
						// column opens the document the row was applied to.
						if (gvReverseGSTPayment.FocusedColumn == colReverseGSTPaymentDocNo)
							GoToDocument("JE", CYDETOR.Data.Convert.ToInt64(currentRow["ReverseGSTPaymentDocKey"]));
						else
							GoToDocument(currentRow["AppliedDocType"].ToString(), CYDETOR.Data.Convert.ToInt64(currentRow["AppliedDocKey"]));
					}
				}
			}
		}

		private void sbtnViewSSTPaymentJESource_Click(object sender, EventArgs e)
		{
			if (myARDeposit == null)
				return;
			// Same as the GST button, using the SST journal entry key.
			TelroNex.Controller.DocumentDispatcher.Open(myDBSetting, "JE", (long)myARDeposit.SSTJEDocKey);
		}

		/// <summary>
		/// Same rules as the GST reverse grid, applied to the SST columns and keys.
		/// </summary>
		private void gvReverseSSTPayment_DoubleClick(object sender, EventArgs e)
		{
			if (!myMouseDownHelper.IsLeftMouseDown)
				return;

			if (CYDETOR.XtraUtils.GridViewUtils.GetGridHitInfo((DevExpress.XtraGrid.Views.Grid.GridView)sender).InRow)
			{
				if (myARDeposit.Command.UserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
				{
					DataRow currentRow = gvReverseSSTPayment.GetDataRow(gvReverseSSTPayment.FocusedRowHandle);
					if (currentRow != null)
					{
						if (gvReverseSSTPayment.FocusedColumn == colReverseSSTPaymentDocNo)
							GoToDocument("JE", CYDETOR.Data.Convert.ToInt64(currentRow["ReverseSSTPaymentDocKey"]));
						else
							GoToDocument(currentRow["AppliedDocType"].ToString(), CYDETOR.Data.Convert.ToInt64(currentRow["AppliedDocKey"]));
					}
				}
			}
		}

		private void GoToDocument(string sourceType, long sourceKey)
		{
			DocumentDispatcher.Open(myDBSetting, sourceType, sourceKey);
		}

		protected override void Dispose(bool disposing)
		{
			// The module listener is removed and the field nulled, so a second Dispose call does
			// not try to remove it again.
			if (myModuleDelegate != null)
			{
				CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.RemoveListener(myModuleDelegate);
				myModuleDelegate = null;
			}
			UnlinkLookupEditEventHandlers();
			// Designer components are released only on explicit disposal, not when finalizing.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
