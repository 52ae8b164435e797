/*
 * Sets up the journal entry form's controls and handles its detail-row buttons and saving. Numeric
 * and date formats and localized tooltips are applied first, and tax columns and footer fields are
 * shown or hidden from registry settings. InitDelegate and UnlinkDelegate add and remove the
 * form's handlers on the journal entry, and PauseUndo and ResumeUndo act on the master and detail
 * undo recorders shared by both. Row buttons pass their work through ExecuteWithPauseUndo. Save
 * commits pending edits, runs BeforeSave scripts and then, if the entry changed, validates and
 * saves it before any preview or print.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR;
using CYDETOR.XtraUtils;
using CYDETOR.Application;
using CYDETOR.Misc;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.TelroNex;

using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.XtraUtils;

using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Common;

namespace CYDETOR.TelroNex.GL.JournalEntry
{
	public partial class FormJournalEntry : DevExpress.XtraEditors.XtraForm
	{
		#region Init Form

		/// <summary>
		/// Each AddField pairs a field name with a format category (CurrencyRate, Currency, Percent
		/// or Date). InitControls(this) then applies the registered list to the form, so a field
		/// added after that call is not covered by it.
		/// </summary>
		private void InitFormControls()
		{
			FormControlUtil formControlUtil = new FormControlUtil(myDBSetting);
			formControlUtil.AddField("CurrencyRate", "CurrencyRate");
			formControlUtil.AddField("ToAccountRate", "CurrencyRate");
			formControlUtil.AddField("ToTaxCurrencyRate", "CurrencyRate");
			formControlUtil.AddField("DR", "Currency");
			formControlUtil.AddField("CR", "Currency");
			formControlUtil.AddField("TaxDR", "Currency");
			formControlUtil.AddField("TaxCR", "Currency");
			formControlUtil.AddField("TaxableDR", "Currency");
			formControlUtil.AddField("TaxableCR", "Currency");
			formControlUtil.AddField("TotalDRExTax", "Currency");
			formControlUtil.AddField("TotalCRExTax", "Currency");
			formControlUtil.AddField("ExTaxDR", "Currency");
			formControlUtil.AddField("ExTaxCR", "Currency");
			formControlUtil.AddField("NetTotalDR", "Currency");
			formControlUtil.AddField("NetTotalCR", "Currency");
			formControlUtil.AddField("LocalTotalDRExTax", "Currency");
			formControlUtil.AddField("LocalTotalCRExTax", "Currency");
			formControlUtil.AddField("LocalTaxableDR", "Currency");
			formControlUtil.AddField("LocalTaxableCR", "Currency");
			formControlUtil.AddField("LocalTaxDR", "Currency");
			formControlUtil.AddField("LocalTaxCR", "Currency");
			formControlUtil.AddField("LocalExTaxDR", "Currency");
			formControlUtil.AddField("LocalExTaxCR", "Currency");
			formControlUtil.AddField("LocalNetTotalDR", "Currency");
			formControlUtil.AddField("LocalNetTotalCR", "Currency");
			formControlUtil.AddField("LocalTaxAdjustment", "Currency");
			formControlUtil.AddField("TaxCurrencyTaxableDR", "Currency");
			formControlUtil.AddField("TaxCurrencyTaxableCR", "Currency");
			formControlUtil.AddField("TaxCurrencyTaxDR", "Currency");
			formControlUtil.AddField("TaxCurrencyTaxCR", "Currency");
			formControlUtil.AddField("TaxRate", "Percent");
			formControlUtil.AddField("TaxBillDate", "Date");
			formControlUtil.InitControls(this);
			sbtnAddDTL.ToolTip = Localizer.GetString(BaseStringId.SbtnAdd);
			sbtnInsertBefore.ToolTip = Localizer.GetString(BaseStringId.SbtnInsert);
			sbtnDeleteDTL.ToolTip = Localizer.GetString(BaseStringId.SbtnDelete);
			sbtnUp.ToolTip = Localizer.GetString(BaseStringId.SbtnUp);
			sbtnDown.ToolTip = Localizer.GetString(BaseStringId.SbtnDown);
			sbtnUndo.ToolTip = Localizer.GetString(BaseStringId.SbtnUndo);
			sbtnSelectAll.ToolTip = Localizer.GetString(BaseStringId.SbtnSelectAll);
			sbtnRangeSet.ToolTip = Localizer.GetString(BaseStringId.SbtnRangeSet);
			sbtnSave.ToolTip = Localizer.GetString(BaseStringId.SbtnSave);
			sbtnSavePreview.ToolTip = Localizer.GetString(BaseStringId.SbtnSavePreview);
			sbtnSavePrint.ToolTip = Localizer.GetString(BaseStringId.SbtnSavePrint);
			sbtnCancel.ToolTip = Localizer.GetString(BaseStringId.SbtnCancel);
		}

		/// <summary>
		/// Every subscription here except ConfirmChangeTaxTransFormEvent has a matching removal in
		/// UnlinkDelegate, so a new event added here also needs a removal there. The tax-trans
		/// handler is attached to the shared Command only when
		/// IsConfirmChangeTaxTransFormEventExist reports none, and it is not detached on unlink.
		/// </summary>
		private void InitDelegate()
		{
			myJournalEntry.SetDocNoFormatEvent += new SetDocNoFormatEventHandler(SetDocNoFormatName);
			myJournalEntry.ConfirmApplyDefaultTaxCodeEvent += new ConfirmApplyDefaultTaxCodeEventHandler(ConfirmApplyDefaultTaxCode);
			myJournalEntry.ConfirmApplyCapitalGoodsTaxCodeEvent += new ConfirmApplyCapitalGoodsTaxCodeEventHandler(ConfirmApplyCapitalGoodsTaxCode);
			myJournalEntry.PauseUndoEvent += new CYDETOR.Application.PauseUndoDelegate(PauseUndo);
			myJournalEntry.ResumeUndoEvent += new CYDETOR.Application.ResumeUndo2Delegate(ResumeUndo);
			if (!myJournalEntry.Command.IsConfirmChangeTaxTransFormEventExist()) {
				myJournalEntry.Command.ConfirmChangeTaxTransFormEvent += new ConfirmChangeTaxTransFormEventHandler(CommonForms.FormConfirmChangeTaxTrans.ConfirmChangeTaxTransForm);
			}
		}

		/// <summary>
		/// Changes the lookup only when the name exists in its data source, and does nothing when
		/// there is no data source. Tables with a primary key are searched with Rows.Find. Other
		/// tables are filtered on the Name column, with the value passed through
		/// StringHelper.ToSingleQuoteString inside the quoted filter.
		/// </summary>
		private void SetDocNoFormatName(string docNoFormatName)
		{
			DataTable dataTable = (DataTable)luEdtDocNoFormat.Properties.DataSource;
			if (dataTable == null) {
				return;
			}
			bool isFound = false;
			if (dataTable.PrimaryKey.Length > 0) {
				if (dataTable.Rows.Find(docNoFormatName) != null) {
					isFound = true;
				}
			} else {
				DataRow[] dataRowArray = dataTable.Select("Name = '" + StringHelper.ToSingleQuoteString(docNoFormatName) + "'");
				if (dataRowArray.Length > 0) {
					isFound = true;
				}
			}

			// EditValue is assigned only when the displayed text differs, so an unchanged name
			// does not reassign the editor.
			if (isFound && luEdtDocNoFormat.Text != docNoFormatName)
				luEdtDocNoFormat.EditValue = docNoFormatName;
		}

		private bool ConfirmApplyDefaultTaxCode()
		{
			return AppMessage.ShowConfirmMessage(Localizer.GetString(JournalEntryStringId.ConfirmMessage_ApplyDefaultTaxLogic));
		}

		/// <summary>
		/// When isCapitalGoodsTaxCode is true, the user is asked about putting a capital goods tax
		/// code on a normal account; when false, about putting a normal tax code on a capital goods
		/// account. Both messages are formatted with taxCode and accNo. The initial true is
		/// overwritten on both branches.
		/// </summary>
		private bool ConfirmApplyCapitalGoodsTaxCode(string accNo, string taxCode, bool isCapitalGoodsTaxCode)
		{
			bool result = true;
			if (isCapitalGoodsTaxCode == true)
			{
				result = AppMessage.ShowConfirmMessage(Localizer.GetString(JournalEntryStringId.ConfirmMsg_ApplyCapitalGoodsTaxCodeForNormalAccount
					, taxCode, accNo));
			}
			else
			{
				result = AppMessage.ShowConfirmMessage(Localizer.GetString(JournalEntryStringId.ConfirmMsg_ApplyNormalTaxCodeForCapitalGoodsAccount
					, taxCode, accNo));
			}
			return result;
		}

		/// <summary>
		/// Either recorder may be unassigned, so each is checked for null separately.
		/// </summary>
		private void PauseUndo()
		{
			if (myMasterRecordUndo != null) {
				myMasterRecordUndo.PauseCapture();
			}
			if (myDetailRecordUndo != null) {
				myDetailRecordUndo.PauseCapture();
			}
		}

		/// <summary>
		/// Each recorder resumes first. SaveState runs only when captureChanges is set and the
		/// recorder no longer reports a pause after ResumeCapture. keepCurrentChanges is applied on
		/// its own, whatever captureChanges is.
		/// </summary>
		private void ResumeUndo(bool captureChanges, bool keepCurrentChanges)
		{
			if (myMasterRecordUndo != null) {
				myMasterRecordUndo.ResumeCapture();
				if (captureChanges && myMasterRecordUndo.IsPauseCapture() == false) {
					myMasterRecordUndo.SaveState();
				}
				if (keepCurrentChanges) {
					myMasterRecordUndo.KeepCurrentChanges();
				}
			}
			if (myDetailRecordUndo != null) {
				myDetailRecordUndo.ResumeCapture();
				if (captureChanges && myDetailRecordUndo.IsPauseCapture() == false) {
					myDetailRecordUndo.SaveState();
				}
				if (keepCurrentChanges) {
					myDetailRecordUndo.KeepCurrentChanges();
				}
			}
		}

		/// <summary>
		/// Removing with freshly built delegates works because C# delegate equality compares target
		/// and method, so these match the instances added in InitDelegate.
		/// </summary>
		private void UnlinkDelegate()
		{
			myJournalEntry.SetDocNoFormatEvent -= new SetDocNoFormatEventHandler(SetDocNoFormatName);
			myJournalEntry.ConfirmApplyDefaultTaxCodeEvent -= new ConfirmApplyDefaultTaxCodeEventHandler(ConfirmApplyDefaultTaxCode);
			myJournalEntry.ConfirmApplyCapitalGoodsTaxCodeEvent -= new ConfirmApplyCapitalGoodsTaxCodeEventHandler(ConfirmApplyCapitalGoodsTaxCode);
			myJournalEntry.PauseUndoEvent -= new CYDETOR.Application.PauseUndoDelegate(PauseUndo);
			myJournalEntry.ResumeUndoEvent -= new CYDETOR.Application.ResumeUndo2Delegate(ResumeUndo);
		}

		private void FocusFirstControl()
		{
			mruEdtDescription.Focus();
		}

		/// <summary>
		/// Reads the UseTaxType flag and the tax display name from the registry, then sets captions
		/// and visibility for grid columns, footer fields and tax detail columns. The empty catch
		/// swallows any exception, so a failure part-way keeps the settings already applied and
		/// skips InitMRUHelper at the end.
		/// </summary>
		private void InitTaxType()
		{
			try {
				DBRegistry registry = DBRegistry.Create(myDBSetting);
				bool useTaxType = registry.GetBoolean(new TelroNex.RegistryID.Misc.UseTaxType());
				string taxTypeName = registry.GetString(new TelroNex.RegistryID.Misc.TaxTypeDisplayName());

				#region Grid Column

				colTaxAdjustment.Visible = useTaxType;
				colTaxAdjustment.Caption = Localizer.GetString(CommonStringId.Adjustment, taxTypeName);
				colLocalTaxAdjustment.Caption = Localizer.GetString(CommonStringId.LocalAdjustment, taxTypeName);
				colTaxType.Visible = useTaxType;
				colTaxType.Caption = Localizer.GetString(CommonStringId.TaxCode, taxTypeName);
				colTaxRate.Visible = useTaxType;
				colTaxRate.Caption = Localizer.GetString(CommonStringId.TaxRate, taxTypeName);
				colTaxPermitNo.Caption = Localizer.GetString(CommonStringId.PermitNo, taxTypeName);
				colTaxExportCountry.Caption = Localizer.GetString(CommonStringId.ExportCountry, taxTypeName);
				colTariffCode.Caption = Localizer.GetString(CommonStringId.TariffCode, taxTypeName);
				colSupplyPurchase.Visible = useTaxType;
				colTaxCR.Visible = useTaxType;
				// The caption is the registry display name plus a suffix; a display name of "Tax"
				// gives "Tax CR".
				colTaxCR.Caption = taxTypeName + " CR";
				colTaxDR.Visible = useTaxType;
				colTaxDR.Caption = taxTypeName + " DR";
				colTaxableCR.Visible = useTaxType;
				colTaxableDR.Visible = useTaxType;
				// Hidden tax columns are also removed from the customization form, so users cannot
				// show them again. The total columns are removed from it too, but their Visible
				// setting is not changed here.
				if (useTaxType == false) {
					colTaxAdjustment.OptionsColumn.ShowInCustomizationForm = false;
					colLocalTaxAdjustment.OptionsColumn.ShowInCustomizationForm = false;
					colTaxType.OptionsColumn.ShowInCustomizationForm = false;
					colTaxRate.OptionsColumn.ShowInCustomizationForm = false;
					colTaxPermitNo.OptionsColumn.ShowInCustomizationForm = false;
					colTaxExportCountry.OptionsColumn.ShowInCustomizationForm = false;
					colTariffCode.OptionsColumn.ShowInCustomizationForm = false;
					colSupplyPurchase.OptionsColumn.ShowInCustomizationForm = false;
					colTaxCR.OptionsColumn.ShowInCustomizationForm = false;
					colTaxDR.OptionsColumn.ShowInCustomizationForm = false;
					colTaxableCR.OptionsColumn.ShowInCustomizationForm = false;
					colTaxableDR.OptionsColumn.ShowInCustomizationForm = false;
					colTotalCR.OptionsColumn.ShowInCustomizationForm = false;
					colTotalDR.OptionsColumn.ShowInCustomizationForm = false;
				}
				#endregion
				#region Panel Bottom

				lblTotal.Visible = useTaxType;
				textEdtTotalDR.Visible = useTaxType;
				textEdtTotalCR.Visible = useTaxType;
				lblLocalTaxable.Visible = useTaxType;
				textEdtLocalTaxableDR.Visible = useTaxType;
				textEdtLocalTaxableCR.Visible = useTaxType;
				lblTaxable.Visible = useTaxType;
				textEdtTaxableDR.Visible = useTaxType;
				textEdtTaxableCR.Visible = useTaxType;
				lblLocalTax.Visible = useTaxType;
				lblLocalTax.Text = taxTypeName;
				textEdtLocalTaxDR.Visible = useTaxType;
				textEdtLocalTaxCR.Visible = useTaxType;
				lblTax.Visible = useTaxType;
				lblTax.Text = taxTypeName;
				textEdtTaxDR.Visible = useTaxType;
				textEdtTaxCR.Visible = useTaxType;
				panelTotalTax.Visible = useTaxType;
				// Without tax, the net total rows take the Top positions of the hidden total rows.
				// The footer then ends 2 pixels below the net total editor, so a Top of 40 and
				// Height of 20 gives 62. With tax, the footer reaches the bottom of panelTotalTax.
				if (useTaxType == false) {
					lblNetTotal.Top = lblTotal.Top;
					textEdtNetTotalDR.Top = textEdtTotalDR.Top;
					textEdtNetTotalCR.Top = textEdtTotalCR.Top;
					lblLocalNetTotal.Top = lblLocalTotal.Top;
					textEdtLocalNetTotalDR.Top = textEdtLocalTotalDR.Top;
					textEdtLocalNetTotalCR.Top = textEdtLocalTotalCR.Top;
					panelFooter.Height = textEdtNetTotalDR.Top + textEdtNetTotalDR.Height + 2;
				} else {
					panelFooter.Height = panelTotalTax.Top + panelTotalTax.Height;
				}
				#endregion
				#region Tab Tax Detail
				// In this section ShowInCustomizationForm follows useTaxType both ways, whereas
				// the grid section above only ever turns it off.
				colTaxDetail.Visible = useTaxType;
				colTaxDetail.OptionsColumn.ShowInCustomizationForm = useTaxType;
				colTaxDetail.Caption = Localizer.GetString(CommonStringId.TaxDetail, taxTypeName);
				colTaxBName.OptionsColumn.ShowInCustomizationForm = useTaxType;
				colTaxBRNo.OptionsColumn.ShowInCustomizationForm = useTaxType;
				colTaxRegisterNo.OptionsColumn.ShowInCustomizationForm = useTaxType;
				colTaxBillDate.OptionsColumn.ShowInCustomizationForm = useTaxType;
				colTaxRefNo.Caption = Localizer.GetString(CommonStringId.BillNo);
				colTaxRefNo.OptionsColumn.ShowInCustomizationForm = useTaxType;
				colInclusiveTax.OptionsColumn.ShowInCustomizationForm = useTaxType;

				#endregion
				InitMRUHelper();
			}
			catch {
			}
		}

		#endregion

		#region Button Events

		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			ExecuteWithPauseUndo(new MethodInvoker(AddNewDetail));
		}
		/// <summary>
		/// Switches to the main tab so the new row is in view. UpdateData posts any edit in
		/// progress before AddDetail, and the new row is then selected by its Seq value rather than
		/// by row handle.
		/// </summary>
		private void AddNewDetail()
		{
			if (tabControl1.SelectedTabPage != tabPageMain)
			{
				tabControl1.SelectedTabPage = tabPageMain;
			}

			CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridViewJournalEntryDetail);
			JournalEntryDetail detail = myJournalEntry.AddDetail();
			CYDETOR.TelroNex.XtraUtils.GridViewUtils.SelectRowBySeq(gridViewJournalEntryDetail, detail.Seq);
		}

		private void simpleButton1_Click(object sender, System.EventArgs e)
		{
			ExecuteWithPauseUndo(new MethodInvoker(InsertDetailBefore));
		}
		/// <summary>
		/// Runs only when a data row has focus, since negative row handles are not data rows. The
		/// same handle is then refocused and selected, and focus moves to the first visible column
		/// if there is one.
		/// </summary>
		private void InsertDetailBefore()
		{
			CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridViewJournalEntryDetail);
			int rowHandle = gridViewJournalEntryDetail.FocusedRowHandle;
			if (rowHandle >= 0)
			{
				myJournalEntry.InsertDetailBefore(rowHandle);
				gridViewJournalEntryDetail.FocusedRowHandle = rowHandle;
				gridViewJournalEntryDetail.ClearSelection();
				gridViewJournalEntryDetail.SelectRow(rowHandle);
				if (gridViewJournalEntryDetail.VisibleColumns.Count > 0)
					gridViewJournalEntryDetail.FocusedColumn = gridViewJournalEntryDetail.VisibleColumns[0];
			}
		}

		/// <summary>
		/// Returns false with no entry or in View mode. The same BeforeSave arguments go to the
		/// form script and then to the entry script. Checks and saving run only when the entry is
		/// modified, while an unmodified entry still reaches preview or print and returns true.
		/// DBConcurrencyException and AppException leave the result false, and other exceptions
		/// propagate.
		/// </summary>
		private bool Save(SaveDocumentAction saveAction)
		{
			if (myJournalEntry == null)
				return false;
			if (myJournalEntry.Action == JournalEntryAction.View)
				return false;

			bool result = false;
			AcceptEdit();

			FormBeforeSaveEventArgs eventArgs = new FormBeforeSaveEventArgs(this, myJournalEntry);
			myScriptObject.RunMethod("BeforeSave", new Type[]
			{
				eventArgs.GetType()
			}, new object[]
			{
				eventArgs
			});
			myJournalEntry.ScriptObject.RunMethod("BeforeSave", new Type[]
			{
				eventArgs.GetType()
			}, new object[]
			{
				eventArgs
			});

			try {
				if (myJournalEntry.IsModified()) {
					if (!CheckTransactionDate())
						return false;

					// Only the last row is checked. It is deleted when it has no account, an empty
					// description and zero TotalDR and TotalCR. Earlier blank rows stay, and
					// removing the last row can bring the count to zero for the next check.
					if (gridViewJournalEntryDetail.RowCount > 0) {
						DataRow lastRow = gridViewJournalEntryDetail.GetDataRow(gridViewJournalEntryDetail.RowCount - 1);
						if (lastRow != null && lastRow["AccNo"] == DBNull.Value && lastRow["Description"].ToString().Length == 0
							&& CYDETOR.Data.Convert.ToDecimal(lastRow["TotalDR"]) == 0 && CYDETOR.Data.Convert.ToDecimal(lastRow["TotalCR"]) == 0) {
							lastRow.Delete();
						}
					}

					// An entry with no detail rows is saved only if the user confirms.
					if (gridViewJournalEntryDetail.RowCount == 0) {
						if (!AppMessage.ShowConfirmMessage(this, Localizer.GetString(JournalEntryStringId.Code_Confirm), Localizer.GetString(JournalEntryStringId.ConfirmMessage_DetailItemNotSpecified)))
							return false;
					}

					// Items are validated against TaxDate when it is set, otherwise against
					// DocDate.
					if (GSTHelper.ValidateItemWithTax(this, myDBSetting, myJournalEntry.TaxDate.HasValue ? (DateTime)myJournalEntry.TaxDate : (DateTime)myJournalEntry.DocDate, myJournalEntry.DataTableDetail) == false)
						return false;

					// Applies to new entries while the set-tax-date item is shown and no tax date
					// is set yet. Distinct non-empty TaxType values are collected from the valid
					// rows, so types A, A, empty and B give [A, B]. If DocDate falls in the tax
					// processor period for those types, SetTaxDateForm must return true or the
					// save stops.
					if (myJournalEntry.Action == JournalEntryAction.New && iSetTaxDate.Visibility == DevExpress.XtraBars.BarItemVisibility.Always) {
						if (myJournalEntry.TaxDate.HasValue == false) {
							List<string> taxTypeList = new List<string>();
							DataRow[] dr = myJournalEntry.GetValidDetailRows();
							for (int i = 0; i < dr.Length; i++) {
								if (dr[i]["TaxType"].ToString().Length > 0 && taxTypeList.Contains(dr[i]["TaxType"].ToString()) == false)
									taxTypeList.Add(dr[i]["TaxType"].ToString());
							}
							if (GSTHelper.DocDateInTaxProcessorPeriod(myDBSetting, myJournalEntry.DocDate, taxTypeList) == true && SetTaxDateForm() == false) {
								return false;
							}
						}
					}

					myJournalEntry.Save();
					// MRU lists are saved only after the entry saved without an exception. The two
					// grid MRU helpers are optional.
					myMRUHelper.SaveMRUItems();
					if (myGridDescriptionMRUHelper != null)
						myGridDescriptionMRUHelper.SaveMRUItems();
					if (myGridBusinessNameMRUHelper != null)
						myGridBusinessNameMRUHelper.SaveMRUItems();
				}

				// Runs whether or not anything was modified, and only after the save step
				// succeeded.
				if (saveAction != SaveDocumentAction.None)
				{
					PrintPreviewAfterSave(saveAction);
				}
				result = true;
			} catch (DBConcurrencyException) {
				DocumentEditHelper.HandleDBConcurrencyException(myDBSetting, "JE", myJournalEntry.DocKey);
			} catch (AppException ex) {
				AppMessage.ShowErrorMessage(this, ex.Message);
			}

			return result;
		}

		/// <summary>
		/// The report title is built from DocNo and linked to the JE doc type and key. The data
		/// source is fetched by DocKey. Preview needs GL_JE_DOC_REPORT_PREVIEW and print needs
		/// GL_JE_DOC_REPORT_PRINT, plus the printed-document check. Any other action does nothing.
		/// </summary>
		private void PrintPreviewAfterSave(SaveDocumentAction saveAction)
		{
			JournalEntryReportCommand cmd = JournalEntryReportCommand.Create(myDBSetting);
			ReportInfo info = new ReportInfo(Localizer.GetString(JournalEntryString.JournalEntry, myJournalEntry.DocNo.ToString())
				, "GL_JE_DOC_REPORT_PRINT", "GL_JE_DOC_REPORT_EXPORT", "");
			info.DocType = "JE";
			info.DocKey = myJournalEntry.DocKey;
			info.UpdatePrintCountTableName = "JE";
			info.EmailAndFaxInfo = JournalEntryReportCommand.GetEmailAndFaxInfo(myJournalEntry.DocKey, myDBSetting);

			if (saveAction == SaveDocumentAction.Preview)
			{
				if (myUserAuthentication.AccessRight.IsAccessible("GL_JE_DOC_REPORT_PREVIEW", this) && CheckPrintedDocument(saveAction))
				{
					// For preview only, print and export checks are hooked onto the report.
					// BeforePreviewDocument runs on both scripts and the arguments are kept in
					// info.Tag. The preview opens only if AllowPreview is still true afterwards.
					info.CheckBeforePrintEvent += new CheckBeforeEventHandler(CheckBeforePrint);
					info.CheckBeforeExportEvent += new CheckBeforeEventHandler(CheckBeforeExport);
					BeforePreviewDocumentEventArgs eventArgs = new BeforePreviewDocumentEventArgs(info.EmailAndFaxInfo, info.DocKey, myDBSetting);
					myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { eventArgs.GetType() }
						, new object[] { eventArgs });
					myJournalEntry.ScriptObject.RunMethod("BeforePreviewDocument", new Type[] { eventArgs.GetType() }
						, new object[] { eventArgs });
					info.Tag = eventArgs;
					if (eventArgs.AllowPreview)
						ReportTool.PreviewReport("Journal Entry Document", cmd.GetReportDataSource(myJournalEntry.DocKey)
							, myDBSetting, true, true, BasicReportOption.Load("JournalEntryReportOption.setting"), info);
				}
			}
			else if (saveAction == SaveDocumentAction.Print)
			{
				if (myUserAuthentication.AccessRight.IsAccessible("GL_JE_DOC_REPORT_PRINT", this) && CheckPrintedDocument(saveAction))
				{
					ReportTool.PrintReport("Journal Entry Document", cmd.GetReportDataSource(myJournalEntry.DocKey)
						, myDBSetting, true, BasicReportOption.Load("JournalEntryReportOption.setting"), info);
				}
			}
		}

		/// <summary>
		/// The fiscal year check signals a disallowed DocDate with an AppException. This method
		/// turns that into a message, moves focus to the date editor and returns false.
		/// </summary>
		private bool CheckTransactionDate()
		{
			try {
				FiscalYear.GetOrCreate(myDBSetting).CheckTransactionDate(myJournalEntry.DocDate
					, "JournalEntry", myDBSetting);
			} catch (AppException ex) {
				AppMessage.ShowErrorMessage(ex.Message);
				dateEdtDate.Focus();
				return false;
			}
			return true;
		}

		/// <summary>
		/// An extra right is needed only when the printed-document option is on and PrintCount is
		/// above zero. Preview needs GL_JE_PRINTED_PREVIEW, and any other type needs
		/// GL_JE_PRINTED_PRINT. Unprinted documents, or a disabled option, pass.
		/// </summary>
		private bool CheckPrintedDocument(SaveDocumentAction printType)
		{
			SystemOptionPolicy systemOption = SystemOptionPolicy.GetOrCreate(myDBSetting);
			if (systemOption.GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
				&& myJournalEntry.PrintCount > 0)
			{
				if (printType == SaveDocumentAction.Preview)
				{
					if (!myUserAuthentication.AccessRight.IsAccessible("GL_JE_PRINTED_PREVIEW", this, Localizer.GetString(BaseStringId.AccessRight_ManagerPrintedPreview)))
						return false;
				}
				else
				{
					if (!myUserAuthentication.AccessRight.IsAccessible("GL_JE_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.AccessRight_ManagerPrintedPrint)))
						return false;
				}
			}
			return true;
		}

		private void sbtnCancel_Click(object sender, System.EventArgs e)
		{
			// Pending editor input is committed before Close starts the closing logic.
			AcceptEdit();
			Close();
		}

		/// <summary>
		/// Needs GL_JE_EDIT, plus GL_JE_PRINTED_EDIT when the printed-document option is on and the
		/// entry has been printed. CheckForEdit runs before Edit, then the control state and
		/// edit-mode scripts are updated and the activity is logged. An AppException from any step
		/// shows a message, and earlier steps stay done.
		/// </summary>
		private void sbtnEdit_Click(object sender, System.EventArgs e)
		{
			if (!myUserAuthentication.AccessRight.IsAccessible("GL_JE_EDIT", this))
				return;

			SystemOptionPolicy systemOption = SystemOptionPolicy.GetOrCreate(myDBSetting);
			if (systemOption.GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
				&& myJournalEntry.PrintCount > 0)
			{
				if (!myUserAuthentication.AccessRight.IsAccessible("GL_JE_PRINTED_EDIT", this, Localizer.GetString(BaseStringId.AccessRight_ManagerPrintedEdit)))
					return;
			}

			try {
				myJournalEntry.CheckForEdit();
				myJournalEntry.Edit();
				SetControlState();
				SwitchToEditMode();
				ActivityStream.Activity.Log(myDBSetting, "JE", myJournalEntry.DocKey, 0, Localizer.GetString(JournalEntryString.EditedJournalEntry, myUserAuthentication.LoginUserID, myJournalEntry.DocNo.ToString()), "");
			} catch (AppException ex) {
				AppMessage.ShowErrorMessage(ex.Message);
			}
		}

		/// <summary>
		/// Raises OnSwitchToEditMode three times: on the form script, on the entry script with the
		/// same arguments, and on the entry script's two-parameter form. That last call receives
		/// the form as sender plus GL FormEventArgs carrying the header panel, grid control and tab
		/// control. Nothing runs without an entry.
		/// </summary>
		private void SwitchToEditMode()
		{
			if (myJournalEntry != null)
			{
				FormEventArgs eventArgs = new FormEventArgs(this, myJournalEntry);
				myScriptObject.RunMethod("OnSwitchToEditMode", new Type[] { eventArgs.GetType() }
					, new object[] { eventArgs });
				myJournalEntry.ScriptObject.RunMethod("OnSwitchToEditMode", new Type[] { eventArgs.GetType() }
					, new object[] { eventArgs });
				CYDETOR.TelroNex.GL.JournalEntry.FormEventArgs eventArgs2 = new TelroNex.GL.JournalEntry.FormEventArgs(myJournalEntry, panelHeader, myGridControl, tabControl1);
				myJournalEntry.ScriptObject.RunMethod("OnSwitchToEditMode", new Type[] 
				{
					typeof(object), eventArgs2.GetType()
				}, new object[] 
				{
					this, eventArgs2
				});
			}
		}
		private void DeleteSelectedRows()
		{
			CYDETOR.TelroNex.XtraUtils.GridViewUtils.DeleteSelectedRows(gridViewJournalEntryDetail);
		}

		/// <summary>
		/// Delete, move up and move down all pass their grid operation through
		/// ExecuteWithPauseUndo, as add and insert do.
		/// </summary>
		private void sbtnDeleteDTL_Click(object sender, System.EventArgs e)
		{
			ExecuteWithPauseUndo(new MethodInvoker(DeleteSelectedRows));
		}

		private void MoveUp()
		{
			CYDETOR.XtraUtils.GridViewUtils.MoveUp(gridViewJournalEntryDetail);
		}

		private void sbtnUp_Click(object sender, System.EventArgs e)
		{
			ExecuteWithPauseUndo(new MethodInvoker(MoveUp));
		}

		private void MoveDown()
		{
			CYDETOR.XtraUtils.GridViewUtils.MoveDown(gridViewJournalEntryDetail);
		}

		private void sbtnDown_Click(object sender, System.EventArgs e)
		{
			ExecuteWithPauseUndo(new MethodInvoker(MoveDown));
		}

		#endregion
	}
}
