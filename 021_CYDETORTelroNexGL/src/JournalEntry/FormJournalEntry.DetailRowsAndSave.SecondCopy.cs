/*
 * Sets up the journal entry form's field formats, tooltips and tax-dependent layout, connects
 * document events to form dialogs, and handles the detail-row buttons along with save, print, edit
 * and delete. The form's fields myJournalEntry, myDBSetting, myUserAuthentication and
 * myScriptObject are shared by all of these methods, and most actions read or change the document
 * through them. The detail-row buttons run their work through ExecuteWithPauseUndo. Save commits
 * grid edits, runs the BeforeSave scripts, validates and saves the document, and can then pass on
 * to PrintPreviewAfterSave. Edit, delete, preview and print each check access rights first, and
 * need extra rights for a document that has already been printed when the printed-document policy
 * is on.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Report;
using CYDETOR.Data;
using CYDETOR.TelroNex.XtraUtils;
using DevExpress.XtraBars;

namespace CYDETOR.TelroNex.GL.JournalEntry
{    
    public partial class FormJournalEntry : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Gives each bound field a display format kind and then sets localized tooltips on the
        /// detail and save buttons. The fields must be registered with FormControlUtil before
        /// InitControls(this) runs, because InitControls applies the formats to the controls it
        /// finds on the form.
        /// </summary>
        private void InitFormControls()
        {
            //////////////////////////////////////
            // Init All Field Format Type       //
            //////////////////////////////////////

            FormControlUtil formControlUtil = new FormControlUtil(myDBSetting);

            // All three rate fields share the "CurrencyRate" format, so exchange rates format
            // apart from the money amounts below.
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
			
            // TaxRate is formatted as a percent and TaxBillDate as a date. Every other field
            // registered here is a currency amount.
            formControlUtil.AddField("TaxRate", "Percent");
			formControlUtil.AddField("TaxBillDate", "Date");
			
            formControlUtil.InitControls(this);

            //////////////////////
            // Init Localize UI //
            //////////////////////

            sbtnAddDTL.ToolTip = Localizer.GetString(BaseStringId.Add);
            sbtnInsertBefore.ToolTip = Localizer.GetString(BaseStringId.InsertBefore);
            sbtnDeleteDTL.ToolTip = Localizer.GetString(BaseStringId.Delete);
            sbtnUp.ToolTip = Localizer.GetString(BaseStringId.MoveUp);
            sbtnDown.ToolTip = Localizer.GetString(BaseStringId.MoveDown);
            sbtnUndo.ToolTip = Localizer.GetString(BaseStringId.Undo);
            sbtnSelectAll.ToolTip = Localizer.GetString(BaseStringId.SelectAll);
            sbtnRangeSet.ToolTip = Localizer.GetString(BaseStringId.SetColRange);
            sbtnSave.ToolTip = Localizer.GetString(BaseStringId.Save);
            sbtnSavePreview.ToolTip = Localizer.GetString(BaseStringId.SavePreview);
            sbtnSavePrint.ToolTip = Localizer.GetString(BaseStringId.SavePrint);
            sbtnCancel.ToolTip = Localizer.GetString(BaseStringId.Cancel);
        }

        /// <summary>
        /// Connects the document's events to this form's dialog methods. UnlinkDelegate removes the
        /// same three document-level handlers, so each call here should be matched by one there.
        /// </summary>
        private void InitDelegate()
        {
            myJournalEntry.SetDocNoFormatEvent += new SetDocNoFormatEventHandler(this.SetDocNoFormatName);
            myJournalEntry.ConfirmApplyDefaultTaxCodeEvent += new ConfirmApplyDefaultTaxCodeEventHandler(this.ConfirmApplyDefaultTaxCode);
			myJournalEntry.ConfirmApplyCapitalGoodsTaxCodeEvent += new ConfirmApplyCapitalGoodsTaxCodeEventHandler(this.ConfirmApplyCapitalGoodsTaxCode);
			
            // The command-level confirmation handler is added only when none is attached yet, so
            // this path attaches it at most once. UnlinkDelegate does not remove it.
            if (myJournalEntry.Command.IsConfirmChangeTaxTransFormEventExist()==false)
            {
                myJournalEntry.Command.ConfirmChangeTaxTransFormEvent+=new ConfirmChangeTaxTransFormEventHandler(TelroNex.CommonForms.FormConfirmChangeTaxTrans.ConfirmChangeTaxTransForm);
            }
        }

        /// <summary>
        /// Event handler that moves the document number format lookup to the named format. Names
        /// missing from the lookup's data table are ignored, and the EditValue is written only when
        /// the shown text differs.
        /// </summary>
        private void SetDocNoFormatName(string docNoFormatName)
		{
            DataTable dtFormatNameList = (DataTable)luEdtDocNoFormat.Properties.DataSource;
			// With no data source bound there is nothing to match against, so the request is
			// dropped.
			if (dtFormatNameList == null)
				return;

            // A table with a primary key is searched by key through Rows.Find. Otherwise the Name
            // column is filtered with a Select expression instead.
            if (dtFormatNameList.PrimaryKey.Length != 0)
            {
                if (dtFormatNameList.Rows.Find(docNoFormatName) != null)
                {
                    if (luEdtDocNoFormat.Text != docNoFormatName)
                        luEdtDocNoFormat.EditValue = docNoFormatName;
                }
            }
            else
            {
                // The name passes through StringHelper.ToSingleQuoteString before it goes inside
                // the quoted filter literal.
                if (dtFormatNameList.Select("Name = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(docNoFormatName) + "'").Length > 0)
                {
                    if (luEdtDocNoFormat.Text != docNoFormatName)
                        luEdtDocNoFormat.EditValue = docNoFormatName;
                }
            }
        }

		/// <summary>
		/// Handler for the document's ConfirmApplyDefaultTaxCodeEvent. It returns the user's yes or
		/// no from the localized confirmation.
		/// </summary>
		private bool ConfirmApplyDefaultTaxCode()
		{
			return AppMessage.ShowConfirmMessage(Localizer.GetString(JournalEntryStringId.ConfirmMessage_ApplyDefaultTaxLogic));
		}

		/// <summary>
		/// Asks the user to confirm a mismatch between tax code and account type. The flag picks
		/// the message, and taxCode and accNo are passed in that order as its format arguments.
		/// </summary>
		private bool ConfirmApplyCapitalGoodsTaxCode(string accNo, string taxCode, bool isCapitalGoodsTaxCode)
		{
			// Both branches overwrite this initial value, so the result is always the user's
			// answer.
			bool result = true;

			// True means a capital goods tax code is being applied to a normal account. False
			// means a normal tax code is being applied to a capital goods account.
			if (isCapitalGoodsTaxCode) 
			{
				result = AppMessage.ShowConfirmMessage(Localizer.GetString(JournalEntryStringId.ConfirmMsg_ApplyCapitalGoodsTaxCodeForNormalAccount, taxCode, accNo));
			}
			else
			{
				result = AppMessage.ShowConfirmMessage(Localizer.GetString(JournalEntryStringId.ConfirmMsg_ApplyNormalTaxCodeForCapitalGoodsAccount, taxCode, accNo));
			}			
			return result;
		}

        /// <summary>
        /// Detaches the three document-level handlers added in InitDelegate. The new delegates
        /// compare equal to the attached ones because they wrap the same instance methods.
        /// </summary>
        private void UnlinkDelegate()
        {
            myJournalEntry.SetDocNoFormatEvent -= new SetDocNoFormatEventHandler(this.SetDocNoFormatName);
            myJournalEntry.ConfirmApplyDefaultTaxCodeEvent -= new ConfirmApplyDefaultTaxCodeEventHandler(this.ConfirmApplyDefaultTaxCode);
			myJournalEntry.ConfirmApplyCapitalGoodsTaxCodeEvent -= new ConfirmApplyCapitalGoodsTaxCodeEventHandler(this.ConfirmApplyCapitalGoodsTaxCode);
		}

        private void FocusFirstControl()
        {
            mruEdtDescription.Focus();
        }

        /// <summary>
        /// Reads the tax type registry settings and shows, hides and captions the tax columns and
        /// footer totals to match. If any step throws, the empty catch swallows it, and the
        /// remaining steps, including InitMRUHelper at the end, do not run.
        /// </summary>
        private void InitTaxType()
        {
            try
            {
                DBRegistry registry = DBRegistry.Create(myDBSetting);
                bool isUseTaxType = registry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());
                // taxTypeName is used as a caption prefix and format argument throughout, e.g.
                // columns read "<name> DR" and "<name> CR".
                string taxTypeName = registry.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxTypeDisplayName());

                colTaxAdjustment.Visible = isUseTaxType;
                colTaxAdjustment.Caption = Localizer.GetString(CommonStringId.Adjustment, taxTypeName);
                colLocalTaxAdjustment.Caption = Localizer.GetString(CommonStringId.LocalAdjustment, taxTypeName);

                colTaxType.Visible = isUseTaxType;
                colTaxType.Caption = Localizer.GetString(CommonStringId.TaxCode, taxTypeName);

                colTaxRate.Visible = isUseTaxType;
                colTaxRate.Caption = Localizer.GetString(CommonStringId.TaxRate, taxTypeName);

                colTaxPermitNo.Caption = Localizer.GetString(CommonStringId.PermitNo, taxTypeName);
                colTaxExportCountry.Caption = Localizer.GetString(CommonStringId.ExportCountry, taxTypeName);
                colSupplyPurchase.Visible = isUseTaxType;
                colTaxCR.Visible = isUseTaxType;
                colTaxCR.Caption = taxTypeName + " CR";
                colTaxDR.Visible = isUseTaxType;
                colTaxDR.Caption = taxTypeName + " DR";
                colTaxableCR.Visible = isUseTaxType;
                colTaxableDR.Visible = isUseTaxType;

                // When tax types are off, the tax columns are also removed from the grid's
                // customization form, so users cannot bring them back by hand. colTotalCR and
                // colTotalDR are only removed from that form here, and their Visible setting is
                // left unchanged.
                if (isUseTaxType == false)
                {
                    colTaxAdjustment.OptionsColumn.ShowInCustomizationForm = false;
                    colLocalTaxAdjustment.OptionsColumn.ShowInCustomizationForm = false;
                    colTaxType.OptionsColumn.ShowInCustomizationForm = false;
                    colTaxRate.OptionsColumn.ShowInCustomizationForm = false;
                    colTaxPermitNo.OptionsColumn.ShowInCustomizationForm = false;
                    colTaxExportCountry.OptionsColumn.ShowInCustomizationForm = false;
                    colSupplyPurchase.OptionsColumn.ShowInCustomizationForm = false;
                    colTaxCR.OptionsColumn.ShowInCustomizationForm = false;
                    colTaxDR.OptionsColumn.ShowInCustomizationForm = false;
                    colTaxableCR.OptionsColumn.ShowInCustomizationForm = false;
                    colTaxableDR.OptionsColumn.ShowInCustomizationForm = false;
                    colTotalCR.OptionsColumn.ShowInCustomizationForm = false;
                    colTotalDR.OptionsColumn.ShowInCustomizationForm = false;
                }

                lblTotal.Visible = isUseTaxType;
                textEdtTotalDR.Visible = isUseTaxType;
                textEdtTotalCR.Visible = isUseTaxType;

                lblLocalTaxable.Visible = isUseTaxType;
                textEdtLocalTaxableDR.Visible = isUseTaxType;
                textEdtLocalTaxableCR.Visible = isUseTaxType;

                lblTaxable.Visible = isUseTaxType;
                textEdtTaxableDR.Visible = isUseTaxType;
                textEdtTaxableCR.Visible = isUseTaxType;

                lblLocalTax.Visible = isUseTaxType;
                lblLocalTax.Text = taxTypeName;
                textEdtLocalTaxDR.Visible = isUseTaxType;
                textEdtLocalTaxCR.Visible = isUseTaxType;

                lblTax.Visible = isUseTaxType;
                lblTax.Text = taxTypeName;
                textEdtTaxDR.Visible = isUseTaxType;
                textEdtTaxCR.Visible = isUseTaxType;

                panelTotalTax.Visible = isUseTaxType;

                // Without tax, the net total row moves up into the slot of the hidden total row,
                // and the footer shrinks to end 2 pixels below it. E.g. a net total editor with
                // Top 40 and Height 20 gives a footer height of 62.
                if (isUseTaxType == false)
                {
                    lblNetTotal.Top = lblTotal.Top;
                    textEdtNetTotalDR.Top = textEdtTotalDR.Top;
                    textEdtNetTotalCR.Top = textEdtTotalCR.Top;

                    lblLocalNetTotal.Top = lblLocalTotal.Top;
                    textEdtLocalNetTotalDR.Top = textEdtLocalTotalDR.Top;
                    textEdtLocalNetTotalCR.Top = textEdtLocalTotalCR.Top;

                    panelFooter.Height = textEdtNetTotalDR.Top + textEdtNetTotalDR.Height + 2;
                }
                else
                {
                    // With tax shown, the footer reaches the bottom edge of panelTotalTax.
                    panelFooter.Height = panelTotalTax.Top + panelTotalTax.Height;
                }

                // Tax Details
                colTaxDetail.Visible = isUseTaxType;
                // Unlike the block above, these settings follow isUseTaxType both ways, so they
                // are shown again in the customization form when tax types are on.
                colTaxDetail.OptionsColumn.ShowInCustomizationForm = isUseTaxType;
                colTaxDetail.Caption = Localizer.GetString(CommonStringId.TaxDetail, taxTypeName);

                colTaxBName.OptionsColumn.ShowInCustomizationForm = isUseTaxType;
                colTaxBRNo.OptionsColumn.ShowInCustomizationForm = isUseTaxType;
                colTaxRegisterNo.OptionsColumn.ShowInCustomizationForm = isUseTaxType;
                colTaxBillDate.OptionsColumn.ShowInCustomizationForm = isUseTaxType;

                colTaxRefNo.Caption = Localizer.GetString(CommonStringId.BillNo);
                colTaxRefNo.OptionsColumn.ShowInCustomizationForm = isUseTaxType;
                colInclusiveTax.OptionsColumn.ShowInCustomizationForm = isUseTaxType;
                InitMRUHelper();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Adds a detail line from the Add button. The tab switch makes sure the grid is on screen,
        /// and UpdateData posts any edit still in progress before the document adds its detail.
        /// </summary>
        private void AddNewDetail()
        {
            if (tabControl1.SelectedTabPage != tabPageMain)
            {
                tabControl1.SelectedTabPage = tabPageMain;
            }

            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridViewJournalEntryDetail);

            JournalEntryDetail detail = myJournalEntry.AddDetail();

            // The new row is found by its Seq value and not by position, because the grid's row
            // order may not match the order in which details were added.
            GridViewUtils.SelectRowBySeq(gridViewJournalEntryDetail, detail.Seq);
        }

        /// <summary>
        /// Runs AddNewDetail through ExecuteWithPauseUndo, like the other detail-row buttons.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            ExecuteWithPauseUndo(AddNewDetail);
        }

        /// <summary>
        /// Inserts a detail above the focused row and keeps focus on the new line, at the first
        /// visible column.
        /// </summary>
        private void InsertDetailBefore()
        {
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridViewJournalEntryDetail);

            int rowHandle = gridViewJournalEntryDetail.FocusedRowHandle;
            // A negative handle means no data row has focus, so nothing is inserted. After the
            // insert, the same handle points at the new row, because the old row has moved down
            // one place.
            if (rowHandle >= 0)
            {
                myJournalEntry.InsertDetailBefore(rowHandle);
                gridViewJournalEntryDetail.FocusedRowHandle = rowHandle;
                gridViewJournalEntryDetail.ClearSelection();
                gridViewJournalEntryDetail.SelectRow(rowHandle);

                // The column check avoids indexing an empty VisibleColumns list when every column
                // is hidden.
                if (gridViewJournalEntryDetail.VisibleColumns.Count > 0)
                {
                    gridViewJournalEntryDetail.FocusedColumn = gridViewJournalEntryDetail.VisibleColumns[0];
                }
            }
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            ExecuteWithPauseUndo(this.InsertDetailBefore);
        }

        /// <summary>
        /// Saves the document and, when asked, previews or prints it. Returns true on success. It
        /// returns false with no action when there is no document or it is in View mode, when a
        /// validation step or the user stops the save, or when a concurrency or application error
        /// is caught and reported.
        /// </summary>
        private bool Save(Document.SaveDocumentAction saveAction)
        {
            if (myJournalEntry == null)
            {
                return false;
            }

            if (myJournalEntry.Action == JournalEntryAction.View)
            {
                return false;
            }

            bool result = false;

            // Pending editor values are committed first, so the BeforeSave scripts and IsModified
            // see the current data.
            AcceptEdit();

            FormBeforeSaveEventArgs beforeSaveArgs = new FormBeforeSaveEventArgs(this, myJournalEntry);
            // BeforeSave runs on the form's script object first and then on the document's own
            // script object, both with the same arguments.
            myScriptObject.RunMethod("BeforeSave", new Type[] { beforeSaveArgs.GetType() }, new object[] { beforeSaveArgs });
            myJournalEntry.ScriptObject.RunMethod("BeforeSave", new Type[] { beforeSaveArgs.GetType() }, new object[] { beforeSaveArgs });

            try
            {
                // An unmodified document skips validation and saving, but the preview or print
                // below still runs.
                if (myJournalEntry.IsModified())
                {
                    if (!CheckTransactionDate())
                    {
                        return false;
                    }

                    // Only the last grid row is checked. It is deleted when it has no account, an
                    // empty description and zero totals on both sides. E.g. a blank trailing line
                    // is dropped, but one with TotalDR 100 is kept.
                    if (gridViewJournalEntryDetail.RowCount > 0)
                    {
                        DataRow lastDR = gridViewJournalEntryDetail.GetDataRow(gridViewJournalEntryDetail.RowCount - 1);
                        if (lastDR != null && lastDR["AccNo"] == DBNull.Value &&
                            lastDR["Description"].ToString().Length == 0 &&
                            CYDETOR.Data.Convert.ToDecimal(lastDR["TotalDR"]) == 0 &&
                            CYDETOR.Data.Convert.ToDecimal(lastDR["TotalCR"]) == 0)
                        {
                            lastDR.Delete();
                        }
                    }

                    // Saving with no detail lines at all needs explicit confirmation, and
                    // declining aborts the save.
                    if (gridViewJournalEntryDetail.RowCount == 0)
                    {
                        if (!AppMessage.ShowConfirmMessage(this,
                            Localizer.GetString(JournalEntryStringId.Code_Confirm),
                            Localizer.GetString(JournalEntryStringId.ConfirmMessage_DetailItemNotSpecified)))
                        {
                            return false;
                        }
                    }

					// show set tax date dialog
                    if (myJournalEntry.Action == JournalEntryAction.Add && iSetTaxDate.Visibility == BarItemVisibility.Always)
                    {
                        // The tax date dialog is shown only for a new document with no tax date, a
                        // document date inside the GST processor period, and at least one valid
                        // detail line that carries a tax type. Cancelling the dialog aborts the
                        // save.
                        if (!myJournalEntry.TaxDate.HasValue && GSTHelper.DocDateInGSTProcessorPeriod(myDBSetting, myJournalEntry.DocDate))
                        {
                            bool hasTaxInDetail = false;
                            foreach (DataRow dr in myJournalEntry.GetValidDetailRows())
                            {
                                if (dr["TaxType"].ToString().Length > 0)
                                {
                                    hasTaxInDetail = true;
                                    break;
                                }
                            }

                            if (hasTaxInDetail)
                            {
                                if (!SetTaxDateForm())
                                {
                                    return false;
                                }
                            }
                        }
                    }

                    // MRU lists are saved only after the document save succeeds. The two grid MRU
                    // helpers may be null and are skipped in that case.
                    myJournalEntry.Save();

                    this.myMRUHelper.SaveMRUItems();
                    if (myGridDescriptionMRUHelper != null)
                        myGridDescriptionMRUHelper.SaveMRUItems();
                    if (myGridBusinessNameMRUHelper != null)
                        myGridBusinessNameMRUHelper.SaveMRUItems();
                }

                // Preview or print happens after a successful save, or right away when nothing was
                // modified.
                if (saveAction != Document.SaveDocumentAction.None)
                {
                    PrintPreviewAfterSave(saveAction);
                }

                result = true;
            }
            catch (DBConcurrencyException)
            {
                // A concurrency conflict is passed to the shared handler with the "JE" document
                // type and key, and the method returns false.
                DocumentEditHelper.HandleDBConcurrencyException(myDBSetting, "JE", myJournalEntry.DocKey);
            }
            catch (AppException err)
            {
                AppMessage.ShowErrorMessage(this, err.Message);
            }

            return result;
        }

        /// <summary>
        /// Builds the report description for this document and previews or prints it. Any save
        /// action other than Preview or Print does nothing here.
        /// </summary>
        private void PrintPreviewAfterSave(SaveDocumentAction saveAction)
        {
            JournalEntryReportCommand reportCommand = JournalEntryReportCommand.Create(myDBSetting);

            // "GL_JE_DOC_REPORT_PRINT" and "GL_JE_DOC_REPORT_EXPORT" are passed to ReportInfo
            // along with the localized title.
            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(JournalEntryString.JournalEntry, myJournalEntry.DocNo.ToString()), "GL_JE_DOC_REPORT_PRINT", "GL_JE_DOC_REPORT_EXPORT", "");
            reportInfo.DocType = "JE";
            reportInfo.DocKey = myJournalEntry.DocKey;
            reportInfo.UpdatePrintCountTableName = "JE";
            reportInfo.EmailAndFaxInfo = JournalEntryReportCommand.GetEmailAndFaxInfo(myJournalEntry.DocKey, myDBSetting);

            if (saveAction == SaveDocumentAction.Preview)
            {
                // Preview needs the preview right, plus the printed-document check. It alone
                // attaches the print and export check handlers and runs the BeforePreviewDocument
                // scripts.
                if (myUserAuthentication.AccessRight.IsAccessible("GL_JE_DOC_REPORT_PREVIEW", this) && CheckPrintedDocument(saveAction))
                {
                    reportInfo.CheckBeforePrintEvent += new CheckBeforeEventHandler(CheckBeforePrint);
                    reportInfo.CheckBeforeExportEvent += new CheckBeforeEventHandler(CheckBeforeExport);
                    BeforePreviewDocumentEventArgs args = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey, this.myDBSetting);
                    this.myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { args.GetType() }, new object[] { args });
                    this.myJournalEntry.ScriptObject.RunMethod("BeforePreviewDocument", new Type[] { args.GetType() }, new object[] { args });
                    // The script arguments are kept in Tag, and a script can stop the preview by
                    // clearing AllowPreview.
                    reportInfo.Tag = args;
                    if (args.AllowPreview)
                    {

                        ReportTool.PreviewReport("Journal Entry Document", reportCommand.GetReportDataSource(myJournalEntry.DocKey), myDBSetting, true, true, BasicReportOption.Load("JournalEntryReportOption.setting"), reportInfo);
                    }
                }
            }
            else if (saveAction == SaveDocumentAction.Print)
            {
                // The print path needs the print right and the printed-document check. It runs no
                // scripts and attaches no check handlers.
                if (myUserAuthentication.AccessRight.IsAccessible("GL_JE_DOC_REPORT_PRINT", this) && CheckPrintedDocument(saveAction))
                {
                    ReportTool.PrintReport("Journal Entry Document", reportCommand.GetReportDataSource(myJournalEntry.DocKey), myDBSetting, true, BasicReportOption.Load("JournalEntryReportOption.setting"), reportInfo);
                }
            }
        }

        /// <summary>
        /// Checks the document date against the fiscal year. On an AppException it shows the
        /// message, moves focus to the date editor and returns false, so Save stops before anything
        /// is written.
        /// </summary>
        private bool CheckTransactionDate()
        {
            try
            {
                FiscalYear fiscalYear = FiscalYear.GetOrCreate(myDBSetting);
                
                fiscalYear.CheckTransactionDate(myJournalEntry.DocDate, "JournalEntry", myDBSetting);
            }
            catch (AppException err)
            {
                AppMessage.ShowErrorMessage(err.Message);
                dateEdtDate.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns true unless the printed-document policy is on, the document has been printed at
        /// least once, and the user lacks the matching extra right. Preview checks
        /// "GL_JE_PRINTED_PREVIEW", and any other action checks "GL_JE_PRINTED_PRINT". E.g.
        /// PrintCount 0 always passes.
        /// </summary>
        private bool CheckPrintedDocument(SaveDocumentAction saveAction)
        {
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                if (myJournalEntry.PrintCount > 0)
                {
                    if (saveAction == SaveDocumentAction.Preview)
                    {
                        if (!myUserAuthentication.AccessRight.IsAccessible("GL_JE_PRINTED_PREVIEW", this, Localizer.GetString(BaseStringId.Confirm_PrintedPreviewDoc)))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (!myUserAuthentication.AccessRight.IsAccessible("GL_JE_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.Confirm_PrintedPrintDoc)))
                        {
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// AcceptEdit posts any pending editor value before the form is closed.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            AcceptEdit();
            this.Close();
        }

        /// <summary>
        /// Switches a saved document into edit mode. It needs "GL_JE_EDIT", and also
        /// "GL_JE_PRINTED_EDIT" for an already-printed document when the policy is on.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("GL_JE_EDIT", this))
            {
                return;
            }
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                if (myJournalEntry.PrintCount > 0 && !myUserAuthentication.AccessRight.IsAccessible("GL_JE_PRINTED_EDIT", this, Localizer.GetString(BaseStringId.Confirm_PrintedEdit)))
                {
                    return;
                }
            }

            try
            {
                // CheckForEdit throws an AppException to refuse editing, so Edit and everything
                // after it is skipped and only the message is shown.
                myJournalEntry.CheckForEdit();
                myJournalEntry.Edit();

                this.SetControlState();
                SwitchToEditMode();

                // The edit is logged to the activity stream only after the mode switch succeeds,
                // with the login user and document number in the text.
                ActivityStream.Activity.Log(myDBSetting, "JE", myJournalEntry.DocKey, 0, Localizer.GetString(JournalEntryString.EditedJournalEntry, this.myUserAuthentication.LoginUserID, myJournalEntry.DocNo.ToString()), "");
            }
            catch (AppException err)
            {
                AppMessage.ShowErrorMessage(err.Message);
            }
        }

        /// <summary>
        /// Runs the OnSwitchToEditMode script hooks three times: on the form script, on the
        /// document script with the same form arguments, and on the document script again with a
        /// sender-and-arguments signature that also carries the header panel, grid and tab control.
        /// </summary>
        private void SwitchToEditMode()
        {
            if (myJournalEntry != null)
            {
                FormEventArgs e = new FormEventArgs(this, myJournalEntry);
                this.myScriptObject.RunMethod("OnSwitchToEditMode", new Type[] { e.GetType() }, new object[] { e });
                myJournalEntry.ScriptObject.RunMethod("OnSwitchToEditMode", new Type[] { e.GetType() }, new object[] { e });

                CYDETOR.TelroNex.GL.JournalEntry.FormEventArgs e2 = new CYDETOR.TelroNex.GL.JournalEntry.FormEventArgs(myJournalEntry, panelHeader, myGridControl, tabControl1);
                myJournalEntry.ScriptObject.RunMethod("OnSwitchToEditMode", new Type[] { typeof(object), e2.GetType() }, new object[] { this, e2 });
            }
        }

        /// <summary>
        /// Removes the grid's selected rows through GridViewUtils. The button handler below wraps
        /// it in ExecuteWithPauseUndo.
        /// </summary>
        private void DeleteSelectedRows()
        {
            GridViewUtils.DeleteSelectedRows(gridViewJournalEntryDetail);
        }

        private void sbtnDeleteDTL_Click(object sender, EventArgs e)
        {
            this.ExecuteWithPauseUndo(DeleteSelectedRows);
        }

        /// <summary>
        /// Moves the focused grid row up. MoveDown below does the same downward, and both are
        /// wrapped in ExecuteWithPauseUndo by their buttons.
        /// </summary>
        private void MoveUp()
        {
            CYDETOR.XtraUtils.GridViewUtils.MoveUp(gridViewJournalEntryDetail);
        }

        private void sbtnUp_Click(object sender, EventArgs e)
        {
            this.ExecuteWithPauseUndo(MoveUp);
        }

        private void MoveDown()
        {
            CYDETOR.XtraUtils.GridViewUtils.MoveDown(gridViewJournalEntryDetail);
        }

        private void sbtnDown_Click(object sender, EventArgs e)
        {
            this.ExecuteWithPauseUndo(MoveDown);
        }

        /// <summary>
        /// Deletes the document after a series of checks, in this order: delete right,
        /// printed-delete right, POS posting link, CheckForDelete, then user confirmation. Failing
        /// any of them stops without deleting.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("GL_JE_DELETE", this))
            {
                return;
            }
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                if (myJournalEntry.PrintCount > 0 && !myUserAuthentication.AccessRight.IsAccessible("GL_JE_PRINTED_DELETE", this, Localizer.GetString(BaseStringId.Confirm_PrintedDelete)))
                {
                    return;
                }
            }

            // A journal entry that a POS posting created cannot be deleted here. The error names
            // the posting document, whose number is non-empty in that case.
            string postedPOSPostingDocNo = POSHelper.GetPosPostingDocumentNo(myDBSetting, "JE", myJournalEntry.DocKey);
            if (postedPOSPostingDocNo.Length > 0)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(JournalEntryStringId.ErrorMessage_PostedFromPosPosting_GoPosPosting, postedPOSPostingDocNo));
                return;
            }

            try
            {
                myJournalEntry.CheckForDelete();
            }
            catch (AppException err)
            {
                AppMessage.ShowErrorMessage(err.Message);
                return;
            }

            if (AppMessage.ShowConfirmMessage(Localizer.GetString(JournalEntryStringId.ConfirmMessage_DeleteJournalEntry, myJournalEntry.DocNo)))
            {
                try
                {
                    CYDETOR.Data.Convert.ToInt64(myJournalEntry.DataTableMaster.Rows[0]["DocKey"]);

                    // On success the user is told and the form closes. Concurrency and application
                    // errors are reported, and the form stays open.
                    myJournalEntry.Delete();
                    AppMessage.ShowMessage(this, Localizer.GetString(JournalEntryStringId.ShowMessage_DeleteSuccessfully));
                    this.Close();
                }
                catch (DBConcurrencyException)
                {
                    DocumentEditHelper.HandleDBConcurrencyExceptionWhenDeleteDocument();
                }
                catch (AppException err)
                {
                    AppMessage.ShowErrorMessage(err.Message);
                }
            }
        }

        /// <summary>
        /// Fires on every visibility change, but the work runs only when the form becomes visible.
        /// The bottom buttons are laid out before the OnFormShow scripts run on the form and then
        /// on the document.
        /// </summary>
        private void FormJournalEntry_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                AdjustBottomButtons();

                FormShowEventArgs args = new FormShowEventArgs(this, myJournalEntry);
                this.myScriptObject.RunMethod("OnFormShow", new Type[] { args.GetType() }, new object[] { args });
                myJournalEntry.ScriptObject.RunMethod("OnFormShow", new Type[] { args.GetType() }, new object[] { args });
            }
        }
    }
}
