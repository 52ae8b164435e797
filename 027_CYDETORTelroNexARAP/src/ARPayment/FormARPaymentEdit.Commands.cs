/*
 * Runs the AR payment editor's lifecycle and commands. StartForm stores the payment entity,
 * database setting, action and edit options in fields that most later handlers read, so it must
 * run before them. It then rebinds the controls, sets visibility and editability from registry
 * flags and access rights, and ends with the script hook OnFormInitialize. Save, print and preview
 * buttons hand off to SaveRecord or to cash book report commands keyed by the payment's CBKey.
 * K.I.V. and a timer store the entity's DataSet as a temp document, and copy/paste moves DataSets
 * through the clipboard into ImportData. The bank balance is computed on a worker thread and
 * posted back with BeginInvoke.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports;
using DevExpress.XtraReports.UI;

using CYDETOR.Application;
using CYDETOR.TelroNex.ARAP.Debtor;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.GL.AccountBalanceInquiry;
using CYDETOR.TelroNex.GL.CashBook;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.WinForms;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.XtraUtils;
using CYDETOR.Utils;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.FormUtils;

using CheckState = System.Windows.Forms.CheckState;
using Control = System.Windows.Forms.Control;
using Convert = CYDETOR.Data.Convert;
using DataFormats = System.Windows.Forms.DataFormats;
using DialogResult = System.Windows.Forms.DialogResult;
using IDataObject = System.Windows.Forms.IDataObject;
using ProgressBar = System.Windows.Forms.ProgressBar;
using UserControl = System.Windows.Forms.UserControl;

namespace CYDETOR.TelroNex.ARAP.ARPayment {
	public partial class FormARPaymentEdit : DevExpress.XtraEditors.XtraForm {
		/// <summary>
		/// Loads a payment into the form for New, Edit or View. Any exception during setup is shown
		/// to the user, and the form then closes with DialogResult.Abort.
		/// </summary>
		[CYDETOR.Application.StartThreadForm()]
		public void StartForm(ARPaymentFormAction action, ARPaymentEntity payment, CYDETOR.Data.DBSetting dbSetting, FormARPaymentEditOption editOption) {
			// Set DialogResult to None, when user close normally this value will be
			// replaced.
			this.DialogResult = DialogResult.None;

			// These fields are kept for the life of the form and are read by the print, save,
			// navigation and copy handlers.
			myFormAction = action;
			myPayment = payment;
			myDBSetting = dbSetting;
			myEditOption = editOption;

			try {
				// Stays true while the controls are being rebound and configured, and is cleared
				// only after setup finishes, just before the script hook runs.
				myFormLoading = true;

				// This script object receives BeforePreviewDocument in PreviewDocument, while
				// OnFormInitialize below runs on the payment's own ScriptObject.
				myScriptObject = ScriptManager.CreateObject(dbSetting, "ARPayment");

				// Must set to null, otherwise will get exception: "Invalid property
				// value "Sorting on unbound column is prohibited"."
				this.gridControl2.DataSource = null;

				// A freshly loaded payment starts unmodified, including when StartForm is called
				// again by the navigator.
				myDataModified = false;

				// This is to remove TelroNexControl datasource - should have been removed
				// when EndCurrentEdit is called.
				ClearDataBinding(this.Controls);

				// Must set to null, so that currency becomes blank if returning from
				// AR Statement.
				this.gridControl1.DataSource = null;

				// This must be done before the debtor control is bound.
				// Otherwise the control may not have the debtor list.
				this.lookUpEditDebtorCode.EditValue = DBNull.Value;

				// Runs only after the old data sources and the debtor value are cleared, so the
				// new payment's values start on empty controls.
				BindDataControls();

				// Show the check box that is shown when the payment is new.
				this.checkEditAfterSave.Visible =
					(myFormAction == ARPaymentFormAction.New) &&
					myEditOption.ShowProceedNewPayment;

				// Enable or disable controls depending on action.
				SwitchFormMode(
					(myFormAction == ARPaymentFormAction.View)
					? FormMode.View : FormMode.Edit);

				// Setup access rights to this form.
				if (myFormAction == ARPaymentFormAction.Edit) {
					// Only Edit narrows the controls by access right: New and View are already
					// handled by SwitchFormMode.
					SetupControls();
				}

				// A positive key means the payment was posted from POS, which also makes the View
				// Source button open that posting.
				myPosPostingDocKey = POSHelper.GetPosPostingDocumentKey(
					myDBSetting, "RP", myPayment.DocKey);

				// Show the "View Source" button to view POS source document.
				this.viewSourceButton.Visible =
					(myFormAction != ARPaymentFormAction.New &&
					 myPayment.SourceType.Length > 0) ||
					 myPosPostingDocKey > 0;


				DBRegistry dbReg = DBRegistry.Create(myDBSetting);

				this.gridColumnPaymentBy.Visible =
					dbReg.GetBoolean(new RegistryID.Misc.ShowPaymentBy());
				this.gridColumnFloatDay.Visible =
					dbReg.GetBoolean(new RegistryID.Misc.ShowFloatDay());

				// One registry flag drives three settings at once: the tax column's visibility and
				// whether both tax columns appear in the customization form.
				this.gridColumnWithholdingTax.OptionsColumn.ShowInCustomizationForm =
					this.gridColumnWithholdingTaxDetail.OptionsColumn.ShowInCustomizationForm =
					this.gridColumnWithholdingTax.Visible =
					dbReg.GetBoolean(new
					RegistryID.WithholdingTax.EnableWithholdingTax());



				// Show RCHQ if the payment has RCHQ or if the user wants to.

				bool visible = false;
				// Deleted rows are skipped because reading a field of a deleted DataRow throws.
				// The loop stops at the first detail flagged IsRCHQ.
				foreach (DataRow row in myPayment.ARPaymentDTLTable.Rows) {
					if ((row.RowState != DataRowState.Deleted) &&
						(Convert.TextToBoolean(row["IsRCHQ"]))) {
						visible = true;
						break;
					}
				}

				// The registry preference is read only when no live detail line already needs the
				// RCHQ columns.
				if (!visible) {
					visible = DBRegistry.Create(myDBSetting).GetBoolean(
						new RegistryID.Misc.ShowRCHQCols());
				}

				this.gridColumnIsRCHQ.Visible =
					this.gridColumnRCHQDate.Visible =
					visible;

				// Show Document Format lookup control for userwho has access right
				if (this.myFormAction == ARPaymentFormAction.New) {
					// When the voucher number follows the first payment method, the format picker
					// is hidden for everyone. Otherwise it needs AR_PMT_EDIT_DOCNO.
					if (DBRegistry.Create(this.myDBSetting).GetBoolean(new RegistryID.Misc.ReceiptVoucherNoFollowFirstPaymentMethod())) {
						this.lookUpEditDocNoFormat.Visible = false;
					}
					else {
						this.lookUpEditDocNoFormat.Visible = myPayment.UserAuthentication.AccessRight.IsAccessible("AR_PMT_EDIT_DOCNO", false);
					}
				}
				else {
					this.lookUpEditDocNoFormat.Visible = false;
				}

				SetWindowCaption();

				// Esc maps to Close in View and to Cancel otherwise.
				this.CancelButton = (myFormAction == ARPaymentFormAction.View) ? (IButtonControl)this.sbtnClose : (IButtonControl)this.sbtnCancel;
				this.sbtnCancelDoc.Text = myPayment.Cancelled
					? Localizer.GetString(ARAPStringId.Code_UncancelDocument)
					: Localizer.GetString(ARAPStringId.Code_CancelDocument);

				FormSettings.Load("FormARPaymentEdit.setting", this, false);

				// A past payment takes priority: the YTD label shows only when the payment is not
				// flagged past.
				if (myPayment.IsPastPayment) {
					this.labelPastPayment.Text = Localizer.GetString(ARAPStringId.Code_PastPayment);
					this.labelPastPayment.Visible = true;
				}
				else if (myPayment.IsYTDPayment) {
					this.labelPastPayment.Text = Localizer.GetString(ARAPStringId.Code_YTDPayment);
					this.labelPastPayment.Visible = true;
				}
				else {
					this.labelPastPayment.Visible = false;
				}

				this.labelCancelled.Visible = myPayment.Cancelled;

				// The debtor is locked as soon as any amount has been refunded or knocked off,
				// because either amount ties the payment to that debtor.
				this.lookUpEditDebtorCode.Enabled = myPayment.RefundAmt == 0 && myPayment.KnockOffAmt == 0;

				// Currency, both rates, project and department are locked once any refund exists.
				this.lookUpEditCurrencyCode.Enabled = myPayment.RefundAmt == 0;
				this.textEditToDebtorRate.Enabled = myPayment.RefundAmt == 0;
				this.textEditToHomeRate.Enabled = myPayment.RefundAmt == 0;

				this.lookUpEditProjNo.Enabled = myPayment.RefundAmt == 0;
				this.lookUpEditDeptNo.Enabled = myPayment.RefundAmt == 0;

				this.labelOfRefundAmt.Visible = myPayment.RefundAmt > 0;
				this.textEditRefundAmt.Visible = myPayment.RefundAmt > 0;

				#region Bank Charge Tax
				// Editing the bank charge tax type needs both the entity's IsAllowRunTaxType and
				// GST_TYPE. Editing the rate needs only GST_RATE.
				bool hasRunTaxAccessRight = myPayment.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.GST_TYPE.ToString());
				bool hasRunTaxTypeAccessRight = myPayment.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.GST_RATE.ToString());
				this.gridColumnBankChargeTaxRate.OptionsColumn.AllowEdit = hasRunTaxTypeAccessRight;
				this.gridColumnBankChargeTaxType.OptionsColumn.AllowEdit = myPayment.IsAllowRunTaxType && hasRunTaxAccessRight;
				#endregion

				// A new payment that is not restored from K.I.V. gets one empty detail line. The
				// undo buffers then take the current state as their baseline, so this line cannot
				// be undone away.
				if ((myFormAction == ARPaymentFormAction.New) && !myPayment.IsKIV) {
					GridViewUtils.UpdateData(gridView1);
					if (myPayment.ARPaymentDTLTable.Rows.Count == 0) {
						// Grid updates are suspended while NewDetail adds the row, and the new row
						// is then focused by its DtlKey.
						BeginGridUpdate();
						ARPaymentDTLEntity detail = myPayment.NewDetail();
						EndGridUpdate();
						SelectRecord(detail.DtlKey);

						myDetailRecordUndo.KeepCurrentChanges();
					}

					myMasterRecordUndo.KeepCurrentChanges();
				}

				this.tabControl1.SelectedTabPage = this.tabPageMain;

				// AutoSaveSeconds is converted to milliseconds, for example 60 seconds gives an
				// interval of 60000.
				this.timer1.Interval = TempDocumentSetting.Default.AutoSaveSeconds * 1000;
				this.timer1.Enabled = true;

				// Show bank balance
				DataRow paymentMethodRow = this.gridView1.GetDataRow(this.gridView1.FocusedRowHandle);
				// With no focused detail row an empty method is passed, which only hides the
				// balance label.
				ShowCurrentBankAccountBalance((paymentMethodRow == null) ? "" : paymentMethodRow["PaymentMethod"].ToString());

				// The local payment button needs a non-View form and a debtor currency different
				// from local. It stays hidden in Edit for a user who has knock-off rights but
				// lacks edit rights, matching SetupControls.
				this.simpleButtonChangeLocalPayment.Visible = (myFormAction != ARPaymentFormAction.View) && ((myDebtorCurrencyCode != myPayment.GeneralSetting.LocalCurrencyCode)) &&
					!(myFormAction == ARPaymentFormAction.Edit &&
					  !myPayment.UserAuthentication.AccessRight.IsAccessible("AR_PMT_EDIT", false) &&
					  myPayment.UserAuthentication.AccessRight.IsAccessible("AR_PMT_KNOCK_OFF", false));

				myFormLoading = false;

				if (myPayment != null) {
					FormInitializeEventArgs initArgs = new FormInitializeEventArgs(myPayment, this.panelControl1, this.gridControl1, this.gridControl2, this.tabControl1, myFormAction);
					myPayment.ScriptObject.RunMethod("OnFormInitialize", new System.Type[] { typeof(object), initArgs.GetType() }, new object[] { this, initArgs });
				}

				this.sbtnSavePreview.Enabled = myPayment.UserAuthentication.AccessRight.IsAccessible("AR_PMT_DOC_REPORT_PREVIEW");
				this.sbtnSavePrint.Enabled = myPayment.UserAuthentication.AccessRight.IsAccessible("AR_PMT_DOC_REPORT_PRINT");

				// Report Log
				LogActivity(dbSetting, payment);
			}
			catch (Exception ex) {
				// Abort lets the caller tell a failed load apart from a normal close, which sets
				// its own result.
				AppMessage.ShowErrorMessage(this, ex.Message);
				this.DialogResult = DialogResult.Abort;
				this.Close();
			}
		}

		/// <summary>
		/// Deactivation caused by the gain/loss window or by gridView2's column customization form
		/// is not recorded.
		/// </summary>
		private void FormARPaymentEdit_Deactivate(object sender, EventArgs e) {
			if (bGainLoss == false && bCustomForm == false)
				myFormDeactivated = true;
		}

		/// <summary>
		/// Prints the official receipt for the cash book entry linked by CBKey, using the AR
		/// payment report options together with the payment's email and fax details.
		/// </summary>
		private void PrintDocument(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e) {
			try {
				if (!myPayment.UserAuthentication.AccessRight.IsAccessible("AR_PMT_DOC_REPORT_PRINT",this))
					return;

				ARPaymentReportCommand aRPaymentReportCommand = ARPaymentReportCommand.Create(myDBSetting);
				CYDETOR.TelroNex.GL.CashBook.CashBookReportCommand command = CashBookReportCommand.Create(myDBSetting, null, aRPaymentReportCommand.ReportOption);
				command.PrintOfficialReceipt(Convert.ToInt64(myPayment.CBKey), e.DefaultReport, ARPaymentReportCommand.GetEmailAndFaxInfo(myPayment.DocKey, myDBSetting));
			}
			catch (Exception ex) {
				AppMessage.ShowErrorMessage(this, ex.Message);
			}
		}

		/// <summary>
		/// Previews the official receipt for the linked cash book entry. Printing and exporting
		/// from the preview are gated by the GL_CB report rights and by the CheckBefore handlers,
		/// and print counts are kept against the CB table.
		/// </summary>
		private void PreviewDocument(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e) {
			try {
				if (!myPayment.UserAuthentication.AccessRight.IsAccessible("AR_PMT_DOC_REPORT_PREVIEW",this))
					return;

				ARPaymentReportCommand aRPaymentReportCommand = ARPaymentReportCommand.Create(myDBSetting);
				CYDETOR.TelroNex.GL.CashBook.CashBookReportCommand command = CashBookReportCommand.Create(myDBSetting, null, aRPaymentReportCommand.ReportOption);
				long cbKey = Convert.ToInt64(myPayment.CBKey);

				// When printed-document control is on and this cash book entry has been printed at
				// least once, previewing it again also needs GL_CB_PRINTED_PREVIEW.
				if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
					DocumentHelper.GetDocumentPrintCount(myDBSetting, "CB", cbKey) > 0 &&
					!myPayment.UserAuthentication.AccessRight.IsAccessible("GL_CB_PRINTED_PREVIEW", Localizer.GetString(BaseStringId.DescReportAccessRight))) {
					return;
				}

				ReportInfo reportInfo = new ReportInfo(
					Localizer.GetString(CashBookString.CashBookListing, ""),
					"GL_CB_DOC_REPORT_PRINT",
					"GL_CB_DOC_REPORT_EXPORT",
					"");

				reportInfo.UpdatePrintCountTableName = "CB";
				reportInfo.EmailAndFaxInfo = ARPaymentReportCommand.GetEmailAndFaxInfo(myPayment.DocKey, myDBSetting);
				reportInfo.DocKey = cbKey;
				reportInfo.CheckBeforePrintEvent += new CheckBeforeEventHandler(CheckBeforePrint);
				reportInfo.CheckBeforeExportEvent += new CheckBeforeEventHandler(CheckBeforeExport);

				//Call Before Review Script Event
				BeforePreviewDocumentEventArgs args1 = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey);
				// Runs the script hook before the preview is built, and keeps its arguments in
				// reportInfo.Tag so later report handling can reach them.
				myScriptObject.RunMethod("BeforePreviewDocument",
					new Type[] { args1.GetType() },
					new object[] { args1 }
				);
				reportInfo.Tag = args1;
				ReportTool.PreviewReport(
					"Official Receipt",
					command.GetOfficialReceiptReportDataSource("Official Receipt", new long[] { cbKey }),
					myDBSetting,
					e.DefaultReport,
					false,
					aRPaymentReportCommand.ReportOption,
					reportInfo
				);
			}
			catch (Exception ex) {
				AppMessage.ShowErrorMessage(this, ex.Message);
			}
		}

		/// <summary>
		/// Each of the three save buttons passes a different SaveRecordOption to SaveRecord.
		/// </summary>
		private void saveButton_Save(object sender, EventArgs e) {
			SaveRecord(SaveRecordOption.ToSave);
		}

		private void saveButton_SavePreview(object sender, EventArgs e) {
			SaveRecord(SaveRecordOption.SaveAndPreview);

		}

		private void saveButton_SavePrint(object sender, EventArgs e) {
			SaveRecord(SaveRecordOption.SaveAndPrint);
		}

		/// <summary>
		/// A POS posting key takes priority over the payment's own SourceType and SourceKey.
		/// </summary>
		private void viewSourceButton_Click(object sender, EventArgs e) {
			if (myPosPostingDocKey > 0) {
				AccountingDocumentDispatcher.Open(myDBSetting, "PosPosting", myPosPostingDocKey, true);
			} else {
				DocumentDispatcher.Open(myDBSetting, myPayment.SourceType, (long)myPayment.SourceKey);
			}
		}

		/// <summary>
		/// Paste and K.I.V. items are disabled in View. The RCHQ check mirrors whether both RCHQ
		/// columns are currently shown.
		/// </summary>
		private void editMenu_Popup(object sender, EventArgs e) {
			this.barItemRCHQ.Checked = (this.gridColumnIsRCHQ.Visible) && (this.gridColumnRCHQDate.Visible);
			this.barButtonItem1.Enabled = !(this.myFormAction == ARPaymentFormAction.View);
			this.barButtonItemPasteWholeDocument.Enabled = !(this.myFormAction == ARPaymentFormAction.View);
			this.barButtonItemPasteItemDetail.Enabled = !(this.myFormAction == ARPaymentFormAction.View);
		}

		/// <summary>
		/// Shows or hides both RCHQ columns together.
		/// </summary>
		private void barItemRCHQ_ItemClick(object sender, ItemClickEventArgs e) {
			this.gridColumnIsRCHQ.Visible = this.gridColumnRCHQDate.Visible = barItemRCHQ.Checked;
		}

		/// <summary>
		/// K.I.V.: pending edits in the doc number box and both grids are pushed into the DataSet
		/// first, so the saved temp copy includes them. The mySaveKIV flag then keeps
		/// DeleteTempDocument from removing that copy when the form closes.
		/// </summary>
		private void barButtonItem1_ItemClick(object sender, ItemClickEventArgs e) {
			this.textEditDocNo.BindingManager.EndCurrentEdit();	// this will force this.textEditDocNo update datasource
			GridViewUtils.UpdateData(this.gridView1);
			GridViewUtils.UpdateData(this.gridView2);

			try {
				SaveTempDocument("K.I.V.");
				mySaveKIV = true;
				this.DialogResult = DialogResult.Abort;
				this.Close();
			}
			catch (DataAccessException ex) {
				AppMessage.ShowErrorMessage(this, ex.Message);
			}

		}

		/// <summary>
		/// Auto-save runs only while the form is visible, not in View, and with auto-save enabled.
		/// Failures are logged without any message, so the timer can keep retrying silently.
		/// </summary>
		private void timer1_Tick(object sender, EventArgs e) {
			if (this.Visible && (myFormAction != ARPaymentFormAction.View) && TempDocumentSetting.Default.EnableAutoSave) {
				try {
					SaveTempDocument("Auto-save");
				}
				catch (Exception ex) {
					StandardExceptionHandler.WriteExceptionToErrorLog(ex);

					// No need to show any error message, because 
					// - the document number is already taken
					// - if the error occurs again, it is still silent
				}
			}
		}

		/// <summary>
		/// Temp copies are keyed by the payment's DocKey with type "RP", so a later save for the
		/// same payment is written under the same key.
		/// </summary>
		private void SaveTempDocument(string saveReason) {
			TempDocument.Create(myDBSetting).Save(myPayment.DocKey, "RP",
				myPayment.DocNo, saveReason, labelCompanyName.Text, myPayment.Data);
		}

		/// <summary>
		/// The K.I.V. flag causes only one skipped delete: it is cleared here, so the next call
		/// deletes as usual.
		/// </summary>
		private void DeleteTempDocument() {
			if (mySaveKIV) {
				mySaveKIV = false;
				return;
			}

			TempDocument.Create(myDBSetting).Delete(myPayment.DocKey);
		}

		/// <summary>
		/// -1 means no document was found. Prev and Next move relative to the current DocNo, and
		/// the found payment is reloaded into this same form in View mode.
		/// </summary>
		private void navigator1_ButtonClick(object sender, CYDETOR.Controls.NavigatorButtonClickEventArgs e) {
			try {
				long docKey = -1;

				switch (e.ButtonType) {
					case CYDETOR.Controls.NavigatorButtonType.First:
						docKey = DocumentHelper.GetFirstDocumentKey(myDBSetting, "ARPayment");
						break;
					case CYDETOR.Controls.NavigatorButtonType.Prev:
						docKey = DocumentHelper.GetPrevDocumentKey(myDBSetting, "ARPayment",
							myPayment.DocNo);
						break;
					case CYDETOR.Controls.NavigatorButtonType.Next:
						docKey = DocumentHelper.GetNextDocumentKey(myDBSetting, "ARPayment",
							myPayment.DocNo);
						break;
					case CYDETOR.Controls.NavigatorButtonType.Last:
						docKey = DocumentHelper.GetLastDocumentKey(myDBSetting, "ARPayment");
						break;
				}

				if (docKey != -1) {
					ARPaymentDataAccess ra = ARPaymentDataAccess.Create(myDBSetting);
					StartForm(ARPaymentFormAction.View, ra.GetARPayment(docKey), myDBSetting);
				}
			}
			catch (DataAccessException ex) {
				AppMessage.ShowErrorMessage(this, ex.Message);
			}
		}

		/// <summary>
		/// A null result means the find dialog was cancelled, and the current debtor is kept.
		/// </summary>
		private void searchButton_Click(object sender, EventArgs e) {
			string debtorCode = FormFindDebtor.ShowFindDebtorDialog(myDBSetting);
			if (debtorCode != null) {
				this.lookUpEditDebtorCode.EditValue = debtorCode;
			}
		}

		private void btnCopyCompanyName_ItemClick(object sender, ItemClickEventArgs e) {
			Clipboard.SetData(DataFormats.Text, labelCompanyName.Text);
		}

		private void lookUpEditDocNoFormat_EditValueChanged(object sender, System.EventArgs e) {
			SetWindowCaption();
		}

		#region Bank Statement related
		/// <summary>
		/// Opens the GL transaction details after pushing pending edits into the entity. A debtor
		/// is required first.
		/// </summary>
		private void barButtonItem2_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			this.textEditDocNo.BindingManager.EndCurrentEdit();	// this will force this.textEditDocNo update datasource
			GridViewUtils.UpdateData(this.gridView1);
			GridViewUtils.UpdateData(this.gridView2);

			if (myPayment.DebtorCode.Length == 0) {
				AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_SelectDebtor));
				this.lookUpEditDebtorCode.Focus();
				return;
			}

			string header = Localizer.GetString(ARAPStringId.Code_ARPayment, myPayment.DocNo);
			string controllerCode = "RP";

			FormTransactionDetails frm;
			// In View the transactions are read from the database by DocKey. Otherwise they are
			// built from the in-memory payment, so unsaved edits are included.
			if (myFormAction == ARPaymentFormAction.View) {
				// When the document has been deleted, we won't have GLTrans in memory,
				// so need to fetch the transactions from database
				frm = new FormTransactionDetails(myDBSetting, header, controllerCode, myPayment.DocKey);

			}
			else {
				frm = new FormTransactionDetails(myDBSetting, header,
					ARPaymentDataAccess.Create(myDBSetting).GetGLTrans(myPayment));
			}

			try {
				frm.ShowDialog(this);
			}
			finally {
				frm.Dispose();
			}
		}

		/// <summary>
		/// Shows the balance of the bank account behind a payment method. The label is hidden when
		/// the method is empty or the user lacks SYS_BHV_VIEW_BANK_BALANCE.
		/// </summary>
		private void ShowCurrentBankAccountBalance(string paymentMethod) {
			if (paymentMethod.Length == 0) {
				labelBankBalance.Visible = false;
				return;
			}

			// Test if the user has access right to see bank balance
			if (!myPayment.UserAuthentication.AccessRight.IsAccessible
				("SYS_BHV_VIEW_BANK_BALANCE", false)) {
				labelBankBalance.Visible = false;
				return;
			}

			// A lookup still running for an earlier method is aborted before a new one starts, so
			// an older result is less likely to overwrite a newer one. Any error from the abort is
			// ignored.
			if (myShowBankBalanceThread != null &&
					myShowBankBalanceThread.ThreadState ==
					System.Threading.ThreadState.Running) {
				try {
					myShowBankBalanceThread.Abort();
				}
				catch {
				}
			}

			myShowBankBalanceThread = new Thread(
				new System.Threading.ParameterizedThreadStart(CalculateAndShowCurrentBankAccountBalance));
			myShowBankBalanceThread.Start(paymentMethod);
		}

		/// <summary>
		/// Runs on the worker thread. The label is changed only inside the delegate posted with
		/// BeginInvoke, because WinForms controls must be touched on the UI thread. Errors are
		/// dropped and leave the label as it was.
		/// </summary>
		private void CalculateAndShowCurrentBankAccountBalance(object data)
		{
			try
			{
				string paymentMethod = data.ToString();

				string balance = AccountBalanceHelper.GetCurrentBankAccountBalance(myDBSetting, paymentMethod);

				Action action = delegate()
				{
					// A null balance means none could be shown, so the label is hidden.
					if (balance == null)
					{
						labelBankBalance.Visible = false;
						return;
					}

					labelBankBalance.Text = balance;
					labelBankBalance.Visible = true;
				};

				this.BeginInvoke(action);
			}
			catch
			{
			}
		}
		#endregion

		#region Copy & Paste

		/// <summary>
		/// Pending edits are flushed so the copied DataSet matches what is on screen.
		/// </summary>
		private void barButtonItemCopyWholeDocument_ItemClick(object sender, ItemClickEventArgs e) {
			this.textEditDocNo.BindingManager.EndCurrentEdit();	// this will force this.textEditDocNo update datasource
			GridViewUtils.UpdateData(this.gridView1);

			ClipboardHelper.SetDataObject(myPayment.Data);
		}

		private void barButtonItemCopySelectedDetails_ItemClick(object sender, ItemClickEventArgs e) {
			this.textEditDocNo.BindingManager.EndCurrentEdit();	// this will force this.textEditDocNo update datasource
			GridViewUtils.UpdateData(this.gridView1);

			// Find all rows selected by user
			// Has to save all these rows, otherwise we will lost the rows when we delete
			// not selected rows one by one.
			int[] rowHandles = gridView1.GetSelectedRows();
			// The selected DataRows are gathered before anything is deleted, as the existing note
			// says, because row handles shift once rows go.
			ArrayList selectedRows = new ArrayList();
			for (int i = 0; i < rowHandles.Length; i++) {
				DataRow row = this.gridView1.GetDataRow(rowHandles[i]);
				selectedRows.Add(row);
			}

			// Put deleted dr in this arraylist
			ArrayList otherRows = new ArrayList();
			foreach (DataRow row in myPayment.ARPaymentDTLTable.Rows) {
				if (row.RowState != DataRowState.Deleted) {
					if (!selectedRows.Contains(row)) {
						otherRows.Add(row);
					}
				}
			}

			// After copying, deleted dr in this DataSet
			DataSet data = myPayment.Data.Copy();
			DataRow[] drs;
			foreach (DataRow row in otherRows) {
				drs = data.Tables["ARPaymentDTL"].Select(
					"DtlKey=" + row["DtlKey"]);
				drs[0].Delete();
			}

			ClipboardHelper.SetDataObject(data);
		}

		/// <summary>
		/// Whole-document paste calls ImportData with true. Paste Item Detail below passes false.
		/// Undo capture is paused during the import, and one state is saved at the end, so a single
		/// undo reverts the entire paste.
		/// </summary>
		private void barButtonItemPasteWholeDocument_ItemClick(object sender, ItemClickEventArgs e) {
			IDataObject data = Clipboard.GetDataObject();
			if (data.GetDataPresent(typeof(DataSet))) {
				DataSet dataSet = (DataSet)data.GetData(typeof(DataSet));

				myDetailRecordUndo.PauseCapture();
				try {
					myPayment.ImportData(dataSet, true);
				}
				finally {
					myDetailRecordUndo.SaveState();
					myDetailRecordUndo.ResumeCapture();
				}
			}
		}

		private void barButtonItemPasteItemDetail_ItemClick(object sender, ItemClickEventArgs e) {
			IDataObject data = Clipboard.GetDataObject();
			if (data.GetDataPresent(typeof(DataSet))) {
				DataSet dataSet = (DataSet)data.GetData(typeof(DataSet));

				myDetailRecordUndo.PauseCapture();
				try {
					myPayment.ImportData(dataSet, false);
				}
				finally {
					myDetailRecordUndo.SaveState();
					myDetailRecordUndo.ResumeCapture();
				}
			}
		}

		/// <summary>
		/// -1 means the find dialog was cancelled. The chosen payment is loaded and imported the
		/// same way as a whole-document paste.
		/// </summary>
		private void barButtonItemCopyFromOtherPayment_ItemClick(object sender, ItemClickEventArgs e) {
			long docKey = FormARPaymentList.ShowFindARPaymentDialog(myDBSetting);
			if (docKey == -1) {
				return;
			}

			try {
				ARPaymentEntity payment = ARPaymentDataAccess.Create(myDBSetting).GetARPayment(docKey);
				myPayment.ImportData(payment.Data, true);
			}
			catch (Exception ex) {
				AppMessage.ShowErrorMessage(null, ex.Message);
			}
		}

		/// <summary>
		/// Needs AR_PMT_NEW. Pending edits are flushed, then this payment's data is imported into a
		/// new entity, which opens in its own form as New.
		/// </summary>
		private void barButtonItemCopyToNewPayment_ItemClick(object sender, ItemClickEventArgs e) {
			if (!myPayment.UserAuthentication.AccessRight.IsAccessible("AR_PMT_NEW", true))
				return;

			this.textEditDocNo.BindingManager.EndCurrentEdit();	// this will force this.textEditDocNo update datasource
			GridViewUtils.UpdateData(this.gridView1);
			GridViewUtils.UpdateData(this.gridView2);

			try {
				ARPaymentEntity payment = ARPaymentDataAccess.Create(myDBSetting).NewARPayment();
				payment.ImportData(myPayment.Data, true);

				new ThreadForm(typeof(FormARPaymentEdit).AssemblyQualifiedName,
					new object[] { ARPaymentFormAction.New, payment, myDBSetting }).Show();
			}
			catch (Exception ex) {
				AppMessage.ShowErrorMessage(null, ex.Message);
			}
		}

		#endregion

		/// <summary>
		/// Copying from another payment is not offered in View.
		/// </summary>
		private void barSubItem2_Popup(object sender, EventArgs e) {
			this.barButtonItemCopyFromOtherPayment.Enabled = (!(this.myFormAction == ARPaymentFormAction.View));
		}

		/// <summary>
		/// The local payment amount is written back only on OK, and only when it differs from the
		/// current amount.
		/// </summary>
		private void simpleButtonChangeLocalPayment_Click(object sender, EventArgs e) {
			using (FormSetLocalPayment frmSetLocal = new FormSetLocalPayment(this.myDBSetting)) {
				frmSetLocal.LocalPayment = myPayment.LocalPaymentAmt;

				if (frmSetLocal.ShowDialog() == DialogResult.OK) {
					if (frmSetLocal.LocalPayment != myPayment.LocalPaymentAmt) {
						myPayment.LocalPaymentAmt = frmSetLocal.LocalPayment;
					}
				}
			}
		}

		/// <summary>
		/// Keeps the local payment button in line with the visibility of the local amount box, and
		/// never shows it in View.
		/// </summary>
		private void labelPastPayment_VisibleChanged(object sender, EventArgs e) {
			simpleButtonChangeLocalPayment.Visible = textEditLocalPaymentAmt.Visible && !(myFormAction == ARPaymentFormAction.View);
		}

		/// <summary>
		/// Ctrl+Down or F4 in the doc number box opens the format picker, but only when the picker
		/// is visible.
		/// </summary>
		private void textEditDocNo_KeyDown(object sender, KeyEventArgs e) {
			if ((e.Control && (e.KeyCode == Keys.Down)) || (e.KeyCode == Keys.F4)) {
				if (this.lookUpEditDocNoFormat.Visible) {
					this.lookUpEditDocNoFormat.ShowPopup();
					this.lookUpEditDocNoFormat.Focus();

					e.Handled = true;
				}
			}
		}

		/// <summary>
		/// Colours a detail line red when any BankTrans row for its DtlKey has a bank statement
		/// date. This runs one COUNT query each time a cell is drawn.
		/// </summary>
		private void gridView1_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e) {
			DataRow row = ((GridView)sender).GetDataRow(e.RowHandle);
			if (row == null) return;

			object objCount = myDBSetting.ExecuteScalar(
				"SELECT COUNT(*) FROM BankTrans WHERE DtlKey=? AND BankStatementDate IS NOT NULL",
				Convert.ToInt64(row["DtlKey"]));

			if ((int)objCount > 0) {
				e.Appearance.ForeColor = Color.Red;
			}
		}

		/// <summary>
		/// Opens the document behind the focused knock-off row, using that row's Type and DocKey.
		/// </summary>
		private void gridView2_DoubleClick(object sender, EventArgs e) {
			if (this.gridView2.RowCount == 0) {
				return;
			}

			DataRow currentDataRow = this.gridView2.GetDataRow(this.gridView2.FocusedRowHandle);
			if (currentDataRow == null) {
				return;
			}

			string type = currentDataRow["Type"].ToString();
			long docKey = (long)currentDataRow["DocKey"];

			DocumentDispatcher.Open(myDBSetting, type, docKey, false);
		}

		#region Setup Control
		/// <summary>
		/// Applies the AR_PMT_EDIT and AR_PMT_KNOCK_OFF rights. With both rights nothing changes,
		/// and with neither nothing changes here either.
		/// </summary>
		private void SetupControls() {
			bool haveEditAccessRight = myPayment.UserAuthentication.AccessRight.IsAccessible("AR_PMT_EDIT", false);
			bool haveKOAccessRight = myPayment.UserAuthentication.AccessRight.IsAccessible("AR_PMT_KNOCK_OFF", false);

			// If the user has both, then don't touch any control
			if (haveEditAccessRight && haveKOAccessRight) {
				return;
			}

			// Can edit payment, but not knock off, so allow the user to edit every control.
			if (haveEditAccessRight) {
				// Allow to edit all
				SetReadOnly(this.gridControl2, null);
				return;
			}

			// Can knock off, but not edit payment, so hide all control 
			if (haveKOAccessRight) {
				// Knock-off without edit rights makes everything except the knock-off grid
				// read-only, and hides or disables the buttons that change the payment.
				this.searchButton.Enabled = false;
				this.panelGridButtons.Visible = false;
				this.simpleButtonChangeLocalPayment.Visible = false;

				SetReadOnly(this, this.gridControl2);
			}
		}

		/// <summary>
		/// Recursively makes a control tree read-only, skipping excludeControl and everything under
		/// it. Editors and grid columns are set directly. Any other control with a bool ReadOnly
		/// property is set through reflection, and only controls without one are descended into. If
		/// setting ReadOnly through reflection throws, its children are not visited.
		/// </summary>
		private static void SetReadOnly(Control control, Control excludeControl) {
			// Skip this control if this is the "exclude" type
			if (control == excludeControl) {
				return;
			}

			// Set this basic control to read only, so that no need to go into
			// nested controls
			if (control is BaseEdit) {
				((BaseEdit)control).Properties.ReadOnly = true;
				return;
			}

			if (control is GridControl) {
				GridControl gridControl = (GridControl)control;

				if (gridControl.MainView is GridView) {
					foreach (GridColumn column in ((GridView)gridControl.MainView).Columns) {
						column.OptionsColumn.ReadOnly = true;
					}
				}

				return;
			}

			//Set ReadOnly property on some other uncommon control,that does not inherited either BaseEdit or GridControl.
			System.Reflection.PropertyInfo pi = control.GetType().GetProperty("ReadOnly", typeof(bool));
			if (pi != null) {
				try {
					pi.SetValue(control, true, null);
					//is readonly, no need to go further into nested control.
					return;
				}
				catch (Exception) {
					//ignore exception.
				}
			}
			else if (control.Controls.Count > 0) {
				foreach (Control childControl in control.Controls) {
					SetReadOnly(childControl, excludeControl);
				}
			}

		}

		#endregion

		/// <summary>
		/// bCustomForm is raised while the customization form is open, so that its focus change is
		/// not recorded as a deactivation.
		/// </summary>
		private void gridView2_ShowCustomizationForm(object sender, EventArgs e) {
			bCustomForm = true;
		}

		private void gridView2_HideCustomizationForm(object sender, EventArgs e) {
			bCustomForm = false;
		}

		/// <summary>
		/// The embedded navigator appears only above 132 pixels: a height of 132 hides it and 133
		/// shows it.
		/// </summary>
		private void gridControl2_Resize(object sender, EventArgs e) {
			gridControl2.UseEmbeddedNavigator = (gridControl2.Height > 132);
		}


	}
}
