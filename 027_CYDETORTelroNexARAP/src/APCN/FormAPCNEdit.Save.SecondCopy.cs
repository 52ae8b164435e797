/*
 * Validates, saves, cancels, deletes and switches the mode of an AP credit note in this partial
 * edit form, using myCN as the document and myFormAction as the mode. SaveRecord drives a save: it
 * flushes pending edits, decides whether anything changed, runs ValidateData, applies each
 * knock-off row, then saves through APCNDataAccess and prints, previews, closes or loads a new
 * record. DialogResult is set to OK first and reset to None on the paths that keep the form open.
 * During the save, GetGainLossDate sets myCancelSave, which SaveRecord reads once SaveAPCN
 * returns. The cancel, delete and edit handlers check access rights and the other-source registry
 * setting before they act.
 */
using System;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Card;
using DevExpress.XtraLayout;
using DevExpress.XtraPrinting;

using System.IO;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;

using CYDETOR.Data;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex;

using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.XtraUtils;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Controls;
using GlobalStringId = CYDETOR.TelroNex.BaseStringId;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.ActivityStream;

namespace CYDETOR.TelroNex.ARAP.APCN {
	public partial class FormAPCNEdit : XtraForm {
		#region Private Method

		/// <summary>
		/// Returns false at the first rule that fails, after a message and moving focus. It can
		/// also change data: it drops a blank trailing detail row and may raise the single detail
		/// row's amount to cover the knock-offs.
		/// </summary>
		private bool ValidateData() {
			bool useTaxType = myReg.GetBoolean(new UseTaxType());

			DataRow row;

			// A last row with no account, an empty description and a zero amount is treated as an
			// unused entry row and deleted, so it is not saved.
			if (gridView1.RowCount > 0) {
				row = gridView1.GetDataRow(gridView1.RowCount - 1);
				if (row["AccNo"] == DBNull.Value && row["Description"].ToString().Length == 0 && (Decimal)row["Amount"] == 0) {
					gridView1.DeleteRow(gridView1.RowCount - 1);
				}
			}


			if ( lookUpEditCreditorCode.Text.Length == 0) {
				AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_SelectCreditor));
				lookUpEditCreditorCode.Focus();
				return false;
			}

			if (lookUpEditJournalType.Text.Length == 0) {
				AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_SelectJournalType));
				lookUpEditJournalType.Focus();
				return false;
			}

			if (textEditDocNo.Text.Length == 0) {
				AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_EnterCNNumber));
				textEditDocNo.Focus();
				return false;
			}
			

			// With tax types in use and no reason entered, the user is asked to confirm. Declining
			// focuses the reason box and stops the save; confirming lets validation go on.
			if ( useTaxType && textEditReason.Text.Length == 0 && !AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_Reason)) ) {
				textEditReason.Focus();
				return false;
			}
			

			string SupplierInvoiceNoList = myCN.SupplierInvoiceNo;
			if (useTaxType && SupplierInvoiceNoList != string.Empty) {

				// Check if Supplier Invoice No exist in AP Invoice
				// If not exist. Need to confirm to continue to save
				string notExistSupplierInvoiceNo = "";
				// Returns each item of the supplier invoice number list that matches no non-empty
				// SupplierInvoiceNo among this creditor's AP invoices. Parameters are filled in
				// order: the list first, then the creditor code.
				string sqlCmd = "Select Item From List(?) Where Item Not IN (Select SupplierInvoiceNo From APInvoice Where ISNULL(SupplierInvoiceNo, '') <> '' AND CreditorCode = ?)";
				foreach (DataRow r in myDBSetting.GetDataTable(sqlCmd, false, SupplierInvoiceNoList, myCN.CreditorCode).Rows) {
					notExistSupplierInvoiceNo += r["Item"].ToString().ToString() + ",";
				}
				if (notExistSupplierInvoiceNo.Length > 0){
					// Removes the trailing comma added by the loop, so "A1,B2," becomes "A1,B2"
					// for the message.
					notExistSupplierInvoiceNo = notExistSupplierInvoiceNo.Substring(0, notExistSupplierInvoiceNo.Length - 1);
					if (!AppMessage.ShowConfirmMessage(
						this,						
						Localizer.GetString(
						ARAPStringId.ConfirmMsg_SupplierIVNoDoesNotExist,
						notExistSupplierInvoiceNo))) {
						textEditSupplierInvoiceNo.Focus();
						return false;
					}
				}
			}

			// gridControl2 holds the knock-off rows. When it has no data source, every knock-off
			// check below is skipped.
			DataTable table = (DataTable)gridControl2.DataSource;
			if (table != null) {
				decimal total = 0;
				bool isValidDate = true;
				DateTime docDate = myCN.DocDate;
				//Check
				foreach (DataRow knockOffRow in table.Rows) {
					// PaidAmt is summed over every row, whether or not the row has a gain/loss
					// date.
					total += CYDETOR.Data.Convert.ToDecimal(knockOffRow["PaidAmt"]);
					if (knockOffRow["GainLossDate"] != DBNull.Value) {
						DateTime tableDocDate = System.Convert.ToDateTime(knockOffRow["DocDate"]);
						DateTime gainLossDate = System.Convert.ToDateTime(knockOffRow["GainLossDate"]);
						
						// A gain/loss date earlier than either the credit note date or that row's
						// document date marks the whole set invalid. Example: note dated on day
						// 10, invoice on day 12, gain/loss on day 11 fails, because it is before
						// the invoice.
						if ( gainLossDate.CompareTo(docDate) < 0 || gainLossDate.CompareTo(tableDocDate) < 0) {
							isValidDate = false;
						}
					}
				}

				// The confirmation is asked only when the
				// KnockOffDateMustGreaterThanOrEqualToDocumentDate registry flag is false; when
				// the flag is true, this check asks nothing.
				if (!isValidDate && !DBRegistry.Create(myDBSetting).GetBoolean(new KnockOffDateMustGreaterThanOrEqualToDocumentDate()))
				{
					if (!AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_KnockOffDateDoesNotAfterPaymentAndDocDate))) {
						return false;
					}
				}

				// Example: NetTotal 100, knock-off total 80 and RefundAmt 30 give 110, which is
				// more than 100, so this branch runs.
				if (myCN.NetTotal < total + myCN.RefundAmt) {
					// The amount may only be raised to cover the knock-off when editing a note
					// with exactly one detail row. In knock-off mode, or with several rows, there
					// is no single amount to grow, so the save is refused.
					if (myFormAction == APCNFormAction.KnockOff || this.gridView1.RowCount != 1) {
						AppMessage.ShowMessage(
							this,
							Localizer.GetString(ARAPStringId.ShowMsg_CannotSaveKnockoffAmountMoreThanNetTotal));
						return false;
					} else {
						// The prompt shows the note's currency code and the knock-off total
						// formatted with the note's decimal setting.
						if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_KnockoffAmountMoreThanNetTotal_PayConfirmation, myCN.CurrencyCode, myCN.DecimalSetting.FormatCurrency(total)))) {
							// Sets the single detail row's amount to the knock-off total plus
							// RefundAmt, so NetTotal covers both.
							this.gridView1.GetDataRow(0)["Amount"] = total + myCN.RefundAmt;
						} else {
							return false;
						}
					}
				}
			}

			return true;
		}

		/// <summary>
		/// A mode of 1 prints after saving and 2 previews; any other value only saves and closes,
		/// or starts a new note.
		/// </summary>
		private void SaveRecord(int mode) {
			// Set before any work, so every exit that must keep the form open resets it to None.
			DialogResult = DialogResult.OK;
			// Pushes the value still being typed in the bound controls to the data source before
			// changes are measured.
			textEditDocNo.BindingManager.EndCurrentEdit();

			GridViewUtils.UpdateData(this.gridView1);
			GridViewUtils.UpdateData(this.gridView2);
			// When none of these flags shows a change, validation and saving are skipped and the
			// method goes straight to the report and close steps.
			bool datachanged = myDataModified || myMasterRecordUndo.CanUndo || myDetailRecordUndo.CanUndo || myCN.IsKIV || myCN.APCNTable.GetChanges() != null;

			if (datachanged) {
				if (!ValidateData()) { DialogResult = DialogResult.None; return; }
				// Save journal type for next new AP Credit Note
				if (!checkEditIsJournal.Checked) {
					DBRegistry dbreg = DBRegistry.Create(myDBSetting);
					LastSavedID.APCreditNoteJournalTypeID journaltypeid = new LastSavedID.APCreditNoteJournalTypeID();
					journaltypeid.NewValue = lookUpEditJournalType.EditValue;
					dbreg.SetValue(journaltypeid);
				}
				LastSavedDescriptionID.APCreditNoteDescriptionID descriptionid = new LastSavedDescriptionID.APCreditNoteDescriptionID();
				descriptionid.NewValue = textEditDescription.EditValue;
				DBRegistry.Create(myDBSetting).SetValue(descriptionid);	

				DataTable table = (DataTable)gridControl2.DataSource;
				if (table != null) {
					// One hashtable from GetKnockOffHT is shared by every KnockOff call in the
					// loop below.
					Hashtable ht = myCN.GetKnockOffHT();

					foreach (DataRow knockOffRow in table.Rows) {
						try {
							// Applies each grid row's paid amount against its document through one
							// hashtable from GetKnockOffHT. The first failure shows the error and
							// stops the save, resetting DialogResult to None and leaving the grid
							// unlocked, since BeginGridUpdate has not run yet.
							myCN.KnockOff(ht, knockOffRow["Type"].ToString(), CYDETOR.Data.Convert.ToInt64(knockOffRow["DocKey"]), CYDETOR.Data.Convert.ToDecimal(knockOffRow["PaidAmt"]), CYDETOR.Data.Convert.ToDBDateTime(knockOffRow["GainLossDate"]));
						} catch (Exception e) {
							AppMessage.ShowErrorMessage(this, e.Message);
							DialogResult = DialogResult.None;
							return;
						}
						// Once a row is applied, its current Outstanding becomes the new
						// OrgOutstanding.
						knockOffRow["OrgOutstanding"] = knockOffRow["Outstanding"];
					}
				}
			}

			try {

				APCNDataAccess da = APCNDataAccess.Create(myDBSetting);

				if (datachanged) {

					DBRegistry dbReg = DBRegistry.Create(myDBSetting);
					// A past credit note cannot be saved while the LockOpeningBalanceID registry
					// flag is set.
					if (myCN.IsPastCN && dbReg.GetBoolean(new LockOpeningBalanceID())) {
						AppMessage.ShowMessage(
							this,
							Localizer.GetString(ARAPStringId.ShowMsg_CannotSavePastDocument));
						DialogResult = DialogResult.None;
						return;
					} else {
						// The gain/loss handler is subscribed only on this path, so SaveAPCN can
						// raise GetGainLossDate and show the date form.
						da.GetGainLossDate += new APCNGetGainLossEventHandler(GetGainLossDate);
					}

					da.ConfirmChangeTaxTransFormEvent += new ConfirmChangeTaxTransFormEventHandler(CYDETOR.TelroNex.CommonForms.FormConfirmChangeTaxTrans.ConfirmChangeTaxTransForm);

					// Cleared before the save, so the check after SaveAPCN sees only a cancel from
					// this save.
					myCancelSave = false;

					// From here on, every return that keeps the form open calls EndGridUpdate, and
					// so does the end of the method.
					BeginGridUpdate();

					// Only for a new note with the tax date item visible, no tax date yet, and a
					// document date inside the GST processor period.
					if (myFormAction == APCNFormAction.New && iSetTaxDate.Visibility == DevExpress.XtraBars.BarItemVisibility.Always) {
						if (!myCN.TaxDate.HasValue && GSTHelper.DocDateInGSTProcessorPeriod(myDBSetting, myCN.DocDate)) {
							bool hasTax = false;
							foreach (DataRow detailRow in myCN.APCNDTLTable.Rows) {
								if (detailRow.RowState != DataRowState.Deleted && detailRow["TaxType"].ToString().Length > 0) {
									hasTax = true;
									break;
								}
							}
							//If TaxType is null, then don't need to enter tax date
							if (hasTax && !SetTaxDateForm()) {
								DialogResult = DialogResult.None;
								EndGridUpdate();
								return;
							}
						}
					}

					// The document number format chosen in the lookup is copied to the entity
					// before it is saved.
					myCN.DocNoFormat = lookUpEditDocNoFormat.Text;
					da.SaveAPCN(myCN, myCN.UserAuthentication.LoginUserID);
					// The user cancelled the gain/loss form during the save. The form stays in its
					// current mode, with DialogResult reset to None.
					if (myCancelSave) {
						DialogResult = DialogResult.None;
						EndGridUpdate();
						return;
					}

					myMRUHelperDescription.SaveMRUItems();
					myMRUHelperReason.SaveMRUItems();

					// The CompanyName column is added if it is missing, so the row passed to
					// APCNGrid carries the creditor name shown on the form.
					if (!myCN.APCNTable.Columns.Contains("CompanyName")) {
						myCN.APCNTable.Columns.Add("CompanyName");
					}
					myCN.APCNTable.Rows[0]["CompanyName"] = labelCompanyName.Text;
					APCNGrid.RecordUpdated(myCN.APCNTable.Rows[0]);
					// After a successful save the form is in View mode, which matters when the
					// form stays open for a new record.
					myFormAction = APCNFormAction.View;
				}
				// Built whether or not data changed, so a print or preview also runs for an
				// unchanged note.
				ReportInfo rptInfo = new ReportInfo(
						Localizer.GetString(APCNString.APCN, myCN.DocNo),
						"AP_CN_DOC_REPORT_PRINT",
						"AP_CN_DOC_REPORT_EXPORT",
						"");

				rptInfo.DocType = "PC";
				rptInfo.DocKey = myCN.DocKey;
				if (mode == 1) {
					APCreditNoteReportCommand cmd = APCreditNoteReportCommand.Create(myDBSetting);
					ReportTool.PrintReport("AP Credit Note Document",
						cmd.GetReportDataSource(myCN.DocKey),
						myDBSetting,
						true,
						cmd.ReportOption,
						rptInfo);

				} else if (mode == 2) {
					APCreditNoteReportCommand cmd = APCreditNoteReportCommand.Create(myDBSetting);
					rptInfo.EmailAndFaxInfo = APCreditNoteReportCommand.GetEmailAndFaxInfo(myCN.DocKey, myDBSetting);
					rptInfo.CheckBeforePrintEvent += new CheckBeforeEventHandler(CheckBeforePrint);
					rptInfo.CheckBeforeExportEvent += new CheckBeforeEventHandler(CheckBeforeExport);
					BeforePreviewDocumentEventArgs args = new BeforePreviewDocumentEventArgs(rptInfo.EmailAndFaxInfo,rptInfo.DocKey);
					// A script handler for BeforePreviewDocument can clear AllowPreview,
					// AllowPrint or AllowExport on args. The args are kept in Tag, where
					// CheckBeforePrint and CheckBeforeExport read them.
					myCN.ScriptObject.RunMethod("BeforePreviewDocument", new Type[] { args.GetType() }, new object[] { args });
					rptInfo.Tag = args;
					if (args.AllowPreview) {
						ReportTool.PreviewReport("AP Credit Note Document",
							cmd.GetReportDataSource(myCN.DocKey),
							myDBSetting,
							true,
							false,
							cmd.ReportOption,
							rptInfo);
					}
				}
				
				// When the after-save box is visible and checked and the options allow it, a fresh
				// note from NewAPCN replaces myCN and the form stays open. Otherwise the form
				// closes.
				if (checkEditAfterSave.Visible && checkEditAfterSave.Checked && myEditOption.ShowProceedNewCN) {
					ProceedNewRecord(da.NewAPCN());
					this.DialogResult = DialogResult.None;
					return;
				} else {
					this.Close();
				}

			} catch (CYDETOR.TelroNex.ContextException.DuplicateDocumentNoException) {
				// A duplicate document number keeps the form open with focus on the number box, so
				// another value can be entered.
				AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMsg_CNNoExist_EnterOtherValue));
				textEditDocNo.Focus();
				DialogResult = DialogResult.None;
			} catch (DBConcurrencyException) {
				HandleDBConcurrencyException();
				DialogResult = DialogResult.None;
			} catch (Exception e) {
				AppMessage.ShowErrorMessage(this, e.Message);
				DialogResult = DialogResult.None;
			}

			// Also runs after the catch blocks, so the grid update is ended on those paths too.
			EndGridUpdate();
		}

		/// <summary>
		/// Refuses a print when the script disallowed it. It also refuses when printed-document
		/// access control is on, the note has been printed at least once, and the user lacks
		/// AP_CN_DOC_REPORT_PRINT. A first print needs only the script's permission.
		/// </summary>
		private bool CheckBeforePrint(ReportInfo reportInfo) {
			if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowPrint) return false;
			if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && DocumentHelper.GetDocumentPrintCount(myDBSetting, "APCN", reportInfo.DocKey) > 0 && !myCN.UserAuthentication.AccessRight.IsAccessible("AP_CN_DOC_REPORT_PRINT", Localizer.GetString(BaseStringId.Authorise))) {
				return false;
			}
			return true;
		}

		/// <summary>
		/// Works like CheckBeforePrint but needs the export right. It still counts earlier prints
		/// to decide whether that right is needed.
		/// </summary>
		private bool CheckBeforeExport(ReportInfo reportInfo) {
			if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowExport) return false;
			if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && DocumentHelper.GetDocumentPrintCount(myDBSetting, "APCN", reportInfo.DocKey) > 0 && !myCN.UserAuthentication.AccessRight.IsAccessible("AP_CN_DOC_REPORT_EXPORT", Localizer.GetString(BaseStringId.AuthoriseExport))) {
				return false;
			}
			return true;
		}

		/// <summary>
		/// Flushes edits, then asks Yes/No/Cancel if anything changed. Yes clicks the save button,
		/// No closes and discards the changes, and Cancel keeps the form open. Unlike SaveRecord,
		/// this check does not look at APCNTable.GetChanges.
		/// </summary>
		private void cancelButton_Click(object sender, EventArgs e) {
			textEditDocNo.BindingManager.EndCurrentEdit();
			
			GridViewUtils.UpdateData(this.gridView1);
			GridViewUtils.UpdateData(this.gridView2);

			if (myDataModified || myMasterRecordUndo.CanUndo || myDetailRecordUndo.CanUndo || myCN.IsKIV) {
				this.Activate();
				DialogResult dlgRes = XtraMessageBox.Show(
					this,
					Localizer.GetString(ARAPStringId.ConfirmMsg_DataHasChanged_SaveConfirmation),
					Localizer.GetString(ARAPStringId.Code_Confirm),
					MessageBoxButtons.YesNoCancel,
					MessageBoxIcon.Question);
				if (dlgRes == DialogResult.Yes) {
					sbtnSave.PerformClick();
				} else if (dlgRes == DialogResult.No) {
					Close();
				} else {
					DialogResult = DialogResult.None;
				}
			} else {
				Close();
			}
		}

		/// <summary>
		/// Both rights are first queried with false. Only if neither is granted are they queried
		/// again with true, and the handler stops only when all four queries fail.
		/// </summary>
		private void editButton_Click(object sender, EventArgs e) {
			bool hasEditAccessRight = myCN.UserAuthentication.AccessRight.IsAccessible("AP_CN_EDIT", false);
			bool hasKnockOffAccessRight = myCN.UserAuthentication.AccessRight.IsAccessible("AP_CN_KNOCK_OFF", false);
			if (!hasEditAccessRight && !hasKnockOffAccessRight &&
				!myCN.UserAuthentication.AccessRight.IsAccessible("AP_CN_EDIT", true) &&
				!myCN.UserAuthentication.AccessRight.IsAccessible("AP_CN_KNOCK_OFF", true)) {
				return;
			}

			// A note from another source, when the registry forbids editing such notes, can be
			// opened after confirmation only in KnockOff mode.
			if (myCN.SourceType.Length != 0 &&
				 !DBRegistry.Create(myDBSetting).GetBoolean(new AllowEditAndDeleteARAPDocumentsFromOtherSource())) {
				if (!AppMessage.ShowConfirmMessage(Localizer.GetString(ARAPStringId.ErrorMsg_APCNNotAllowToEditDocFromOtherSource))) {
					return;
				}
				myFormAction = APCNFormAction.KnockOff;
			}
			
			try {
				// When this throws, the catch below shows the message and the mode switch and the
				// steps after it are skipped.
				myFiscalYear.CheckTransactionDate(myCN.DocDate, "APCN", this.myDBSetting);
				
				// If click Edit button, will go into Edit/Knock Off Mode directly
				if (myFormAction == APCNFormAction.View) {
					// From View, Edit is chosen when the user has the edit right or lacks the
					// knock-off right. A user with only the knock-off right gets KnockOff.
					myFormAction = (hasEditAccessRight || !hasKnockOffAccessRight) ? APCNFormAction.Edit : APCNFormAction.KnockOff;
				}
				// Mode 0 is passed for Edit and 3 for any other action.
				SwitchFormMode(myFormAction == APCNFormAction.Edit ? 0 : 3);

				SetupControls();
				SetWindowCaption();

				this.CancelButton = this.sbtnCancel;
				
				Activity.Log(myDBSetting, "PC", myCN.DocKey, 0, Localizer.GetString(APCNString.EditedAPCN, myCN.UserAuthentication.LoginUserID, myCN.DocNo),"");
				if (myCN != null) {
					FormEventArgs args = new FormEventArgs(myCN, panelControl1, this.gridControl1, this.gridControl2, this.tabControl1, myFormAction);
					myCN.ScriptObject.RunMethod("OnSwitchToEditMode", new Type[] { typeof(object), args.GetType() }, new object[] { this, args });
				}
			} catch (Exception ex) {
				AppMessage.ShowErrorMessage(this, ex.Message);
			}
		}

		/// <summary>
		/// Toggles the note between cancelled and uncancelled. It saves at once through
		/// APCNDataAccess and refreshes the knock-off list.
		/// </summary>
		private void setCancelButton_Click(object sender, EventArgs e) {
			if (!myCN.UserAuthentication.AccessRight.IsAccessible("AP_CN_CANCEL", true)) {
				return;
			}

			if (myCN.SourceType.Length != 0 &&
				!DBRegistry.Create(myDBSetting).GetBoolean(new AllowEditAndDeleteARAPDocumentsFromOtherSource())) {
				AppMessage.ShowErrorMessage(Localizer.GetString(ARAPStringId.ErrorMsg_NotAllowToCancelDocFromOtherSource));
				return;
			}

			// A note with a refund amount greater than zero cannot be cancelled or uncancelled.
			if (myCN.RefundAmt > 0) {
				AppMessage.ShowMessage(
					this,
					Localizer.GetString(ARAPStringId.ShowMsg_CannotCancelCreditNoteCauseRefundAmount));
				return;
			}

			if (!AppMessage.ShowConfirmMessage(
				this,
				Localizer.GetString(
					ARAPStringId.ConfirmMsg_Cancel_UncancelDocument_CN,
					myCN.Cancelled
						? Localizer.GetString(ARAPStringId.Code_uncancel)
						: Localizer.GetString(ARAPStringId.Code_cancel)
					))) {
				return;
			}

			bool saved = false;
			try {
				// Flips the stored flag. Each catch below flips it back if the save fails, so
				// myCN.Cancelled matches the database again.
				myCN.APCNTable.Rows[0]["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(!myCN.Cancelled);

				APCNDataAccess da = APCNDataAccess.Create(myDBSetting);
				da.ConfirmChangeTaxTransFormEvent += new ConfirmChangeTaxTransFormEventHandler(CYDETOR.TelroNex.CommonForms.FormConfirmChangeTaxTrans.ConfirmChangeTaxTransForm);
				da.SaveAPCN(myCN, myCN.UserAuthentication.LoginUserID);
				saved = true;
				sbtnCancelDoc.Text = myCN.Cancelled ? Localizer.GetString(ARAPStringId.Code_UncancelDocument) : Localizer.GetString(ARAPStringId.Code_CancelDocument);
				labelCancelled.Visible = myCN.Cancelled;
				APCNGrid.RecordUpdated(myCN.APCNTable.Rows[0]);

				try {
					string creditorCode = lookUpEditCreditorCode.EditValue.ToString();
					if (creditorCode.Length > 0) {
						APCNCreditorData data = null;
						// After an uncancel, creditor data is loaded so the knock-off documents
						// can be shown. After a cancel, null is passed.
						if (!myCN.Cancelled) { //did uncancel.. enable knockoff
							data = APCNDataAccess.Create(myDBSetting).GetCreditorData(creditorCode, myCN.DocDate);
						}

						ShowKnockOffDocuments(data);
						UpdateUnappliedAmt();
					}
				} catch (Exception ex) {
					AppMessage.ShowErrorMessage(this, ex.Message);
				}
			} catch (DBConcurrencyException) {
				HandleDBConcurrencyException();
				myCN.APCNTable.Rows[0]["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(!myCN.Cancelled);
			} catch (Exception ex) {
				AppMessage.ShowErrorMessage(this, ex.Message);
				myCN.APCNTable.Rows[0]["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(!myCN.Cancelled);
			}

			// Only a save that went through is logged. Cancelled after the save means a cancel
			// happened.
			if (saved && myCN.Cancelled) {
				Activity.Log(myDBSetting, "PC", myCN.DocKey, 0, Localizer.GetString(APCNString.CancelAPCN, myCN.UserAuthentication.LoginUserID, myCN.DocNo), "");
			} else if (saved) {
				Activity.Log(myDBSetting, "PC", myCN.DocKey, 0, Localizer.GetString(APCNString.UncancelAPCN, myCN.UserAuthentication.LoginUserID, myCN.DocNo), "");
			}

			// Runs whether the save worked or not, marking the master row unchanged and resetting
			// the modified flag and master undo.
			myCN.APCNTable.AcceptChanges();
			myDataModified = false;
			myMasterRecordUndo.Reset();
		}

		/// <summary>
		/// After a confirmed delete, the grid is told and DialogResult is set to Abort before
		/// closing, so callers can tell a delete from a save.
		/// </summary>
		private void deleteButton_Click(object sender, EventArgs e) {
			if (!myCN.UserAuthentication.AccessRight.IsAccessible("AP_CN_DELETE", true)) {
				return;
			}

			if (myCN.SourceType.Length != 0 &&
				!DBRegistry.Create(myDBSetting).GetBoolean(new AllowEditAndDeleteARAPDocumentsFromOtherSource())) {
				AppMessage.ShowErrorMessage(Localizer.GetString(ARAPStringId.ErrorMsg_NotAllowToDeleteDocFromOtherSource));
				return;
			}

			if (myCN.RefundAmt > 0) {
				AppMessage.ShowMessage(
					this,
					Localizer.GetString(ARAPStringId.ShowMsg_CannotDeleteCreditNoteCauseRefundAmount));
				return;
			}

			if (!AppMessage.ShowConfirmMessage(
				this,
				Localizer.GetString(ARAPStringId.ConfirmMsg_DeleteCreditNote))) {
				return;
			}

			try {
				APCNDataAccess da = APCNDataAccess.Create(myDBSetting);
				da.ConfirmChangeTaxTransFormEvent += new ConfirmChangeTaxTransFormEventHandler(CYDETOR.TelroNex.CommonForms.FormConfirmChangeTaxTrans.ConfirmChangeTaxTransForm);
				da.DeleteAPCN(myCN.DocKey, myCN.UserAuthentication.LoginUserID);
				APCNGrid.RecordDeleted(new long[] { myCN.DocKey });
				DialogResult = DialogResult.Abort;
				this.Close();
			} catch (Exception ex) {
				AppMessage.ShowErrorMessage(this, ex.Message);
			}
		}

		private void closeButton_Click(object sender, EventArgs e) {
			Close();
		}
		/// <summary>
		/// Reloads the note to report who changed it and when. If the note can no longer be found,
		/// a deleted-by-other-user message is shown.
		/// </summary>
		private void HandleDBConcurrencyException() {
			try {
				APCNEntity cn = APCNDataAccess.Create(myDBSetting).GetAPCN(myCN.DocKey);
				AppMessage.ShowErrorMessage(this, Localizer.GetString(DocumentStringId.MsgRecordHasBeenUpdatedByOtherUser, cn.LastModifiedUserID, cn.LastModified));
			} catch (CYDETOR.TelroNex.ARAP.APCN.Exceptions.APCNRecordNotFoundException) {
				AppMessage.ShowErrorMessage(this, Localizer.GetString(DocumentStringId.MsgRecordHasBeenDeletedByOtherUser));
			} catch (Exception ex) {
				AppMessage.ShowErrorMessage(this, ex.Message);
			}
		}

		/// <summary>
		/// Raised by APCNDataAccess during SaveAPCN. bGainLoss is true only while the dialog is
		/// open. Cancelling sets e.Cancel and myCancelSave, which SaveRecord checks after the save
		/// returns.
		/// </summary>
		private void GetGainLossDate(object sender, APCNGetGainLossEventArgs e) {
			using (FormAPCNGainLossDate frmGainLoss = new FormAPCNGainLossDate(e.GainLossData, myDBSetting)) {
				bGainLoss = true;
				if (frmGainLoss.ShowDialog(this) == DialogResult.Cancel) {
					e.Cancel = true;
					myCancelSave = true;
				}
				bGainLoss = false;
			}
		}

		/// <summary>
		/// Swaps in a new entity and rebinds the controls while myFormLoading is true. The
		/// knock-off grid is unbound before the bindings are cleared.
		/// </summary>
		private void ProceedNewRecord(APCNEntity cn) {
			myCN = cn;
			myFormAction = APCNFormAction.New;

			myFormLoading = true;
			gridControl2.DataSource = null;
			myDataModified = false;
			ClearDataBinding(this.Controls);
			BindDataControls();
			myFormLoading = false;


			// Last used Journal Type
			string lastJournalType = DBRegistry.Create(myDBSetting).GetString(new LastSavedID.APCreditNoteJournalTypeID());

			// Check if lastJournalType is within the list, if not then default will be applied
			DataTable journalTypeLookupTable = (DataTable)lookUpEditJournalType.Properties.DataSource;
			bool containsJournalType = false;
			// The last journal type is applied only if it appears in the lookup's first column.
			// Otherwise the new entity keeps its own journal type.
			foreach (DataRow r in journalTypeLookupTable.Rows) {
				if (r[0].Equals(lastJournalType)) {
					containsJournalType = true;
					break;
				}
			}
			if (containsJournalType) myCN.JournalType = lastJournalType;

			lblDocDate2Display.Visible = myCN.DocDate2.HasValue;
			if (myCN.DocDate2.HasValue) {
				// Shown as day/month/year in the invariant culture, so day 5 of month 3 becomes
				// "05/03" followed by the four-digit year.
				lblDocDate2Display.Text = Localizer.GetString(ARAPStringId.Code_DocDate2Display, ((DateTime)myCN.DocDate2).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));
			}

			string taxTypeDisplayName = myReg.GetString(new TaxTypeDisplayName());
			lblTaxDateDisplay.Visible = myCN.TaxDate.HasValue;
			if (myCN.TaxDate.HasValue) {
				lblTaxDateDisplay.Text = Localizer.GetString(ARAPStringId.Code_TaxDateDisplay, taxTypeDisplayName, ((DateTime)myCN.TaxDate).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));
			}

			myMasterRecordUndo.KeepCurrentChanges();

			this.tabControl1.SelectedTabPage = this.tabPageMain;
			this.lookUpEditCreditorCode.Focus();
		}

		/// <summary>
		/// Clears the bindings of each control and recurses into any container, so nested controls
		/// lose their bindings too.
		/// </summary>
		private void ClearDataBinding(System.Collections.IEnumerable controls) {
			foreach (Control ctrl in controls) {
				ctrl.DataBindings.Clear();

				if (ctrl.Controls.Count > 0) {
					ClearDataBinding(ctrl.Controls);
				}
			}
		}
		#endregion

		#region Toolbar Event Handlers
		/// <summary>
		/// Ignored in View mode. myFormLoading stays true and the grid update stays open while the
		/// master undo runs.
		/// </summary>
		private void iUndoMaster_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
			if (myFormAction == APCNFormAction.View) return;
			myFormLoading = true;
			BeginGridUpdate();
			myMasterRecordUndo.Undo();
			myFormLoading = false;
			EndGridUpdate();
		}
		#endregion

		#region Detail Event Handlers
		/// <summary>
		/// Ignored in View mode. The undo runs between BeginUpdate and EndUpdate, then the focused
		/// row is selected again and focus returns to the grid.
		/// </summary>
		private void simpleButtonUndo_Click(object sender, EventArgs e) {
			if (myFormAction == APCNFormAction.View) {
				return;
			}
			gridView1.BeginUpdate();
			myDetailRecordUndo.Undo();
			gridView1.EndUpdate();
			gridView1.SelectRow(gridView1.FocusedRowHandle);
			gridControl1.Focus();
		}
		#endregion

		#region Record Undo Event Handlers
		/// <summary>
		/// Keeps the master undo item enabled only while there is something to undo.
		/// </summary>
		private void myMasterRecordUndo_CanUndoChanged(object sender, EventArgs e) {
			iUndoMaster.Enabled = myMasterRecordUndo.CanUndo;
		}

		private void myDetailRecordUndo_CanUndoChanged(object sender, EventArgs e) {
			simpleButtonUndo.Enabled = myDetailRecordUndo.CanUndo;
		}
		#endregion

		/// <summary>
		/// Starts the form with a new default FormAPCNEditOption.
		/// </summary>
		[CYDETOR.Application.StartThreadFormAttribute]
		public void StartForm(APCNFormAction action, APCNEntity cn, DBSetting dbSetting) {
			StartForm(action, cn, dbSetting, new FormAPCNEditOption());
		}

	}
}
