/*
 * Handles the AP credit note edit form's knock-off grid, validation, saving, printing and the
 * switch into edit mode. Clicking the PaidAmt column header allocates the note's amount across the
 * rows, or clears every row if any already has an amount. Clicking the Select header pays every
 * row in full. SaveRecord commits pending editor values and, when anything changed, validates and
 * then copies each grid row's paid amount into myCN through KnockOff before saving with
 * APCNDataAccess. It then refreshes the list grid and optionally prints or previews. DialogResult
 * is set to OK first and reset to None on every failure, so the dialog stays open.
 */
#region Imports

using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.RegistryID.LastSavedID;
using CYDETOR.TelroNex.RegistryID.LastSavedDescriptionID;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

using Convert = CYDETOR.Data.Convert;

#endregion

namespace CYDETOR.TelroNex.ARAP.APCN
{
    public partial class FormAPCNEdit : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Handles header clicks on the knock-off grid; only a left click on a column header in a
		/// non-view mode does anything, and both branches finish by recomputing the unapplied
		/// amount.
		/// </summary>
		private void gridView2_MouseDown(object sender, MouseEventArgs e)
        {
            if (myFormAction == APCNFormAction.View)
                return;

            if (e.Button != MouseButtons.Left)
                return;

            // InColumn is true only when the hit lands on a column header, so clicks on cells fall
            // through to normal editing.
            GridHitInfo info = GridViewUtils.GetGridHitInfo(this.gridView2);
            if (!info.InColumn)
                return;

            // Edit and knock-off modes require the AP_CN_KNOCK_OFF right here; other non-view
            // modes are not checked by this handler.
            if (myFormAction == APCNFormAction.Edit || myFormAction == APCNFormAction.KnockOff)
                if (!myCN.UserAuthentication.AccessRight.IsAccessible("AP_CN_KNOCK_OFF", false))
                    return;

            // The PaidAmt header works as a toggle: if any row already carries a knock-off amount,
            // every row is cleared; otherwise the note's amount is spread over the rows.
            if (info.Column.FieldName == "PaidAmt")
            {
                myDataModified = true;

                // collect all rows
                ArrayList rows = new ArrayList();
                // Rows are captured by visible row handle, so the allocation below follows the
                // grid's current sort and filter order.
                for (int r = 0; r < this.gridView2.RowCount; r++)
                    rows.Add(this.gridView2.GetDataRow(r));

                bool hasKOAmount = false;
                for (int r = 0; r < this.gridView2.RowCount; r++)
                {
                    // A single positive value in the knock-off pay column is enough to choose the
                    // clearing branch.
                    if ((decimal)this.gridView2.GetRowCellValue(r, this.gridColumnKOPay) > 0.0M)
                    {
                        hasKOAmount = true;
                        break;
                    }
                }


                // The amount available to spread is the net total minus any refund; for example, a
                // net total of 1000 with a refund of 200 leaves 800.
                decimal toAllocate = myCN.NetTotal - myCN.RefundAmt;

                Cursor currCursor = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;

                this.gridView2.BeginDataUpdate();
                try
                {
                    for (int i = 0; i < rows.Count; i++)
                    {
                        DataRow row = (DataRow)rows[i];

                        // OrgOutstanding is the saved balance, and any amount this note already
                        // knocked off that document is added back, so the row starts from its
                        // balance before this note; only the first matching knock-off row is used.
                        decimal orgOutstanding = Convert.ToDecimal(row["OrgOutstanding"]);
                        DataRow[] drs = myCN.APCNKnockOffTable.Select("KnockOffDocKey=" + Convert.ToInt64(row["DocKey"]));
                        if (drs.Length > 0)
                            orgOutstanding += Convert.ToDecimal(drs[0]["Amount"]);

                        if (hasKOAmount)
                        {
                            // Each cell is written only when its value differs, so unchanged rows
                            // are left untouched.
                            if (!row["Outstanding"].Equals(orgOutstanding))
                                row["Outstanding"] = orgOutstanding;

                            if (!row["PaidAmt"].Equals(0.0M))
                                row["PaidAmt"] = 0.0M;

                            if (!row["Select"].Equals(false))
                                row["Select"] = false;
                        }
                        else
                        {
                            decimal appliedAmt = 0.0M;
                            if (toAllocate > 0)
                            {
                                // Rows take as much as they can in order; with 800 to spread and
                                // balances of 500, 400 and 300, the rows get 500, 300 and 0 and
                                // are left owing 0, 100 and 300.
                                appliedAmt = toAllocate < orgOutstanding ? toAllocate : orgOutstanding;
                                toAllocate -= appliedAmt;
                            }

                            decimal outstanding = orgOutstanding - appliedAmt;

                            if (!row["Outstanding"].Equals(outstanding))
                                row["Outstanding"] = outstanding;

                            if (!row["PaidAmt"].Equals(appliedAmt))
                                row["PaidAmt"] = appliedAmt;

                            // Only rows that received an amount are ticked, so a row reached after
                            // the money runs out stays unselected.
                            bool select = appliedAmt > 0.0M;
                            if (!row["Select"].Equals(select))
                                row["Select"] = select;
                        }
                    }
                }
                finally
                {
                    // The finally block resumes grid updates and restores the cursor even if a
                    // conversion above throws.
                    this.gridView2.EndDataUpdate();

                    Cursor.Current = currCursor;
                }

                UpdateUnappliedAmt();
            }
            else if (info.Column.FieldName == "Select")
            {
                // The Select header pays every row its full restored balance regardless of the
                // note's total; any over-allocation is caught later by ValidateData.
                myDataModified = true;

                // collect all rows
            ArrayList rows = new ArrayList();
            for (int r = 0; r < this.gridView2.RowCount; r++)
                rows.Add(this.gridView2.GetDataRow(r));

                Cursor currCursor = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;

                // suspend repaint
                this.gridView2.BeginDataUpdate();
                try
                {
                    for (int i = 0; i < rows.Count; i++)
                    {
                        DataRow row = (DataRow)rows[i];

                        decimal orgOutstanding = Convert.ToDecimal(row["OrgOutstanding"]);
                        DataRow[] drs = myCN.APCNKnockOffTable.Select("KnockOffDocKey=" + Convert.ToInt64(row["DocKey"]));
                        if (drs.Length > 0)
                            orgOutstanding += Convert.ToDecimal(drs[0]["Amount"]);

                        if (!row["Outstanding"].Equals(0.0M))
                            row["Outstanding"] = 0.0M;

                        if (!row["PaidAmt"].Equals(orgOutstanding))
                            row["PaidAmt"] = orgOutstanding;

                        if (!row["Select"].Equals(true))
                            row["Select"] = true;
                    }
                }
                finally
                {
                    this.gridView2.EndDataUpdate();

                    Cursor.Current = currCursor;
                }

                UpdateUnappliedAmt();
            }
		}

        /// <summary>
        /// Colours overdue rows red, meaning a positive original balance and a due date earlier
        /// than now; selected rows are skipped so they keep the selection appearance.
        /// </summary>
        private void gridView2_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            if (this.gridView2.IsRowSelected(e.RowHandle))
                return;

            DataRow row = this.gridView2.GetDataRow(e.RowHandle);
            if (row == null)
                return;

            DateTime dueDate = System.Convert.ToDateTime(row["DueDate"]);
            if (Convert.ToDecimal(row["OrgOutstanding"]) > 0.0M && dueDate.CompareTo(DateTime.Now) < 0)
                e.Appearance.ForeColor = Color.Red;
        }

        /// <summary>
        /// Focusing a column, changing the row, or the grid gaining focus all refresh whether the
        /// gain/loss date column can be edited.
        /// </summary>
        private void gridView2_FocusedColumnChanged(object sender, FocusedColumnChangedEventArgs e)
        {
            KnockOffDateColumnEditable();
        }

        private void gridView2_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            KnockOffDateColumnEditable();
        }

        private void gridView2_GotFocus(object sender, EventArgs e)
        {
            KnockOffDateColumnEditable();
        }

        /// <summary>
        /// Makes the gain/loss date column editable only while the focused row is ticked as
        /// selected.
        /// </summary>
        private void KnockOffDateColumnEditable()
        {
            if (this.gridView2 == null)
                return;

            // A negative focused handle has no data row behind it, so the editability is left
            // unchanged.
            if (this.gridView2.FocusedRowHandle < 0)
                return;

            DataRow row = this.gridView2.GetDataRow(this.gridView2.FocusedRowHandle);
            if (row == null)
                return;

            this.gridColumnGainLossDate.OptionsColumn.AllowEdit = (bool)row["Select"];
        }

        /// <summary>
        /// Checks the document before saving and returns false at the first failure, after showing
        /// a message and focusing the relevant control; confirmation prompts let the user go on
        /// past some checks.
        /// </summary>
        private bool ValidateData()
        {
            // The tax-date registry setting controls whether the reason check and the supplier
            // invoice check run.
            bool useTaxDate = myReg.GetBoolean(new UseTaxType());

            if (gridView1.RowCount > 0)
            {
                // A trailing detail row with no account, no description and a zero amount is
                // deleted, so an empty last line is not saved.
                DataRow toAllocateRow = gridView1.GetDataRow(gridView1.RowCount - 1);
                if (toAllocateRow["AccNo"] == DBNull.Value && toAllocateRow["Description"].ToString().Length == 0 && (decimal)toAllocateRow["Amount"] == 0.0M)
                    gridView1.DeleteRow(gridView1.RowCount - 1);
            }

            if (lookUpEditCreditorCode.Text.Length == 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_SelectCreditor));
                lookUpEditCreditorCode.Focus();
                return false;
            }

            if (lookUpEditJournalType.Text.Length == 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_SelectJournalType));
                lookUpEditJournalType.Focus();
                return false;
            }

            if (textEditDocNo.Text.Length == 0)
            {
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_EnterCNNumber));
                textEditDocNo.Focus();
                return false;
            }

            // A missing reason only asks for confirmation; answering yes lets validation continue.
            if (useTaxDate && textEditReason.Text.Length == 0)
            {
                if (!AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_Reason)))
                {
                    textEditReason.Focus();
                    return false;
                }
            }

            String newSupplierInvoiceNo = myCN.SupplierInvoiceNo;
            if (useTaxDate && newSupplierInvoiceNo != String.Empty)
            {
                string notExistSupplierIVNo = "";
                // The query returns each item from List over the supplier invoice number value
                // that does not appear as a supplier invoice number on this creditor's AP
                // invoices.
                string strSQL = "Select Item From List(?) Where Item Not IN (Select SupplierInvoiceNo From APInvoice Where ISNULL(SupplierInvoiceNo, '') <> '' AND CreditorCode = ?)";
                foreach (DataRow row in myDBSetting.GetDataTable(strSQL, false, newSupplierInvoiceNo, myCN.CreditorCode).Rows)
                {
                    notExistSupplierIVNo += row["Item"].ToString() + ",";
                }

                if (notExistSupplierIVNo.Length > 0)
                {
                    // Removes the trailing comma left by the concatenation loop before the names
                    // are shown in the prompt.
                    notExistSupplierIVNo = notExistSupplierIVNo.Substring(0, notExistSupplierIVNo.Length - 1);
                    if (!AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_SupplierIVNoDoesNotExist, notExistSupplierIVNo)))
                    {
                        textEditSupplierInvoiceNo.Focus();
                        return false;
                    }
                }
            }

            // The knock-off grid's table supplies the total paid and the gain/loss dates checked
            // below.
            DataTable knockOffTable = (DataTable)this.gridControl2.DataSource;
            if (knockOffTable != null)
            {
                decimal paidAmount = 0.0m;
                bool dateOk = true;
                DateTime docDate = myCN.DocDate;
                foreach (DataRow row in knockOffTable.Rows)
                {
                    paidAmount += Convert.ToDecimal(row["PaidAmt"]);

                    if (row["GainLossDate"] != DBNull.Value)
                    {
                        DateTime invoiceDocDate = System.Convert.ToDateTime(row["DocDate"]);
                        DateTime gainLossDate = System.Convert.ToDateTime(row["GainLossDate"]);
                        // A gain/loss date earlier than either this note's date or the invoice's
                        // own date marks the dates as not acceptable.
                        if (gainLossDate.CompareTo(docDate) < 0 || gainLossDate.CompareTo(invoiceDocDate) < 0)
                            dateOk = false;
                    }
                }

                // The prompt appears only when a date is early and the
                // KnockOffDateMustGreaterThanOrEqualToDocumentDate registry flag reads false;
                // otherwise this check does not stop the save.
                if (!dateOk && !DBRegistry.Create(myDBSetting).GetBoolean(new KnockOffDateMustGreaterThanOrEqualToDocumentDate()))
                    if (!AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_KnockOffDateDoesNotAfterPaymentAndDocDate)))
                            return false;

                // Allocated > Net Total
                if (myCN.NetTotal < paidAmount + myCN.RefundAmt)
                {
                    // Over-allocation is refused outright in knock-off mode or when the detail
                    // grid does not have exactly one row; with one row, the user may have that
                    // row's amount raised instead.
                    if (myFormAction == APCNFormAction.KnockOff || gridView1.RowCount != 1)
                    {
                        AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_CannotSaveKnockoffAmountMoreThanNetTotal));
                        return false;
                    }
                    else
                    {
                        // gridView1.RowCount == 1 && myFormAction != KnockOff
                        if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_KnockoffAmountMoreThanNetTotal_PayConfirmation, myCN.CurrencyCode, myCN.DecimalSetting.FormatCurrency(paidAmount))))
                        {
                            // For example, with a net total of 500, a refund of 50 and 600
                            // allocated, the one detail amount becomes 650. The tax check below
                            // still runs.
                            gridView1.GetDataRow(0)["Amount"] = paidAmount + myCN.RefundAmt;
                        }
                        else
                            return false;
                    }
                }
            }

            // Tax items are validated against the tax date when one is set, and against the
            // document date otherwise.
            if (!GSTHelper.ValidateItemWithTax(this, myDBSetting, myCN.TaxDate.HasValue ? (DateTime)myCN.TaxDate : myCN.DocDate, myCN.APCNDTLTable))
                return false;

            return true;
        }

        /// <summary>
        /// Saves the credit note and then acts on mode: 1 prints, 2 previews, and any other value
        /// only saves and closes or starts a new note.
        /// </summary>
        private void SaveRecord(int mode)
        {
            // OK is set up front so a normal finish closes the dialog; every early exit below sets
            // None to keep it open.
            this.DialogResult = DialogResult.OK;

            // Pending edits in the header editors and in both grids are committed first, so the
            // change test and validation see current values.
            textEditDocNo.BindingManager.EndCurrentEdit();
            GridViewUtils.UpdateData(gridView1);
            GridViewUtils.UpdateData(gridView2);

            // When nothing changed, validation and the database save are skipped and control goes
            // straight to printing and closing.
            bool dataChanged = myDataModified || myMasterRecordUndo.CanUndo || myDetailRecordUndo.CanUndo || myCN.IsKIV
                || myCN.APCNTable.GetChanges() != null;
            if (dataChanged)
            {
                if (ValidateData() == false)
                {
                    this.DialogResult = DialogResult.None; // cancel the Dialog Close
                    return;
                }

                // The journal type is stored in the registry as the default only when the journal
                // checkbox is unticked; the description is always stored.
                if (!checkEditIsJournal.Checked)
                {
                    DBRegistry reg = DBRegistry.Create(myDBSetting);
                    APCreditNoteJournalTypeID id = new APCreditNoteJournalTypeID();
                    id.NewValue = lookUpEditJournalType.EditValue;
                    reg.SetValue(id);
                }

                APCreditNoteDescriptionID descriptionId = new APCreditNoteDescriptionID();
                descriptionId.NewValue = textEditDescription.EditValue;
                DBRegistry.Create(myDBSetting).SetValue(descriptionId);

                // update the Paid Amount
                DataTable knockOffTable = (DataTable)gridControl2.DataSource;
                if (knockOffTable != null)
                {
                    // One knock-off hashtable from myCN is shared by every KnockOff call in the
                    // loop.
                    Hashtable myCNKnockOffHT = myCN.GetKnockOffHT();
                    foreach (DataRow row in knockOffTable.Rows)
                    {
                        try
                        {
                            // If applying a row fails, the save stops with the error, but rows
                            // already processed keep the changes made to them.
                            myCN.KnockOff(myCNKnockOffHT, row["Type"].ToString(), Convert.ToInt64(row["DocKey"]), Convert.ToDecimal(row["PaidAmt"]),
                                Convert.ToDBDateTime(row["GainLossDate"]));
                        }
                        catch (Exception ex)
                        {
                            AppMessage.ShowErrorMessage(this, ex.Message);
                            this.DialogResult = DialogResult.None; // cancel the Dialog Close
                            return;
                        }

                        // After a row is applied, its current outstanding becomes its original
                        // outstanding in the grid.
                        row["OrgOutstanding"] = row["Outstanding"];
                    }
                }
            }

            try
            {
                APCNDataAccess cnAccess = APCNDataAccess.Create(myDBSetting);

                if (dataChanged)
                {
                    DBRegistry reg = DBRegistry.Create(myDBSetting);
                    // Documents for which IsPastCN is true cannot be saved while the
                    // LockOpeningBalanceID registry flag is set.
                    if (myCN.IsPastCN && reg.GetBoolean(new LockOpeningBalanceID()))
                    {
                        AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_CannotSavePastDocument));
                        this.DialogResult = DialogResult.None; // cancel the Dialog Close
                        return;
                    }

                    // Handlers are attached before SaveAPCN so the save can ask this form for a
                    // gain/loss date and for confirmation of tax transaction changes; a new
                    // data-access object is created on each call.
                    cnAccess.GetGainLossDate += new APCNGetGainLossEventHandler(this.GetGainLossDate);
                    cnAccess.ConfirmChangeTaxTransFormEvent += new ConfirmChangeTaxTransFormEventHandler(FormConfirmChangeTaxTrans.ConfirmChangeTaxTransForm);
                   
                    // myCancelSave is reset before saving and checked right after SaveAPCN, which
                    // cancels the close when it is set.
                    myCancelSave = false;
                    // Grid updates are suspended for the save and resumed by EndGridUpdate on the
                    // cancel paths and at the end of the method.
                    BeginGridUpdate();

                    // For a new note with the tax-date command visible and no tax date yet, the
                    // distinct tax types of non-deleted detail rows are collected to see if the
                    // document date falls in a tax processor period.
                    if (myFormAction == APCNFormAction.New && iSetTaxDate.Visibility == DevExpress.XtraBars.BarItemVisibility.Always)
                    {
                        if (myCN.TaxDate == null)
                        {
                            List<string> taxTypeList = new List<string>();
                            foreach (DataRow rowLocation in myCN.APCNDTLTable.Rows)
                            {
                                if (rowLocation.RowState != DataRowState.Deleted && rowLocation["TaxType"].ToString().Length > 0 && !taxTypeList.Contains(rowLocation["TaxType"].ToString()))
                                    taxTypeList.Add(rowLocation["TaxType"].ToString());
                            }

                            if (GSTHelper.DocDateInTaxProcessorPeriod(myDBSetting, myCN.DocDate, taxTypeList))
                            {
                                // When a tax date is needed and the tax-date form returns false,
                                // the save is abandoned before anything is written.
                                if (!SetTaxDateForm())
                                {
                                    this.DialogResult = DialogResult.None; // cancel the Dialog Close
                                    EndGridUpdate();
                                    return;
                                }                        
                            }
                        }
                    }
                   
                    myCN.DocNoFormat = lookUpEditDocNoFormat.Text;

                    cnAccess.SaveAPCN(myCN, myCN.UserAuthentication.LoginUserID);

                    if (myCancelSave)
                    {
                        this.DialogResult = DialogResult.None; // cancel the Dialog Close
                        EndGridUpdate();
                        return;
                    }

                    myMRUHelperDescription.SaveMRUItems();
                    myMRUHelperReason.SaveMRUItems();

                    // update the grid row with the new saved values
                    if (!myCN.APCNTable.Columns.Contains("CompanyName"))
                        myCN.APCNTable.Columns.Add("CompanyName");
                    // The company name is copied onto the saved header row so that the row passed
                    // to the list grid carries it.
                    myCN.APCNTable.Rows[0]["CompanyName"] = labelCompanyName.Text;

                    // The list grid is updated from the saved header row, and the form drops back
                    // to view mode.
                    APCNGrid.RecordUpdated(myCN.APCNTable.Rows[0]);
                    myFormAction = APCNFormAction.View;
                }

                {
                    // print report

                    ReportInfo info = new ReportInfo(Localizer.GetString(APCNString.APCN, myCN.DocNo),
                        "AP_CN_DOC_REPORT_PRINT", "AP_CN_DOC_REPORT_EXPORT", "");
                    // DocType PC and the DocKey identify the document for the report and its
                    // access checks.
                    info.DocType = "PC";
                    info.DocKey = myCN.DocKey;
                    
                    // Mode 1 prints straight away; mode 2 builds email and fax details and
                    // previews.
                    if (mode == 1)
                    {
                        APCreditNoteReportCommand command = APCreditNoteReportCommand.Create(myDBSetting);
                        ReportTool.PrintReport("AP Credit Note Document", command.GetReportDataSource(myCN.DocKey), myDBSetting, true, command.ReportOption, info);
                    }
                    else if (mode == 2)
                    {
                        APCreditNoteReportCommand command = APCreditNoteReportCommand.Create(myDBSetting);

                        info.EmailAndFaxInfo = APCreditNoteReportCommand.GetEmailAndFaxInfo(myCN.DocKey, myDBSetting);
                        info.CheckBeforePrintEvent += new CheckBeforeEventHandler(this.CheckBeforePrint);
                        info.CheckBeforeExportEvent += new CheckBeforeEventHandler(this.CheckBeforeExport);

                        // The script's BeforePreviewDocument can veto preview, print or export;
                        // the arguments are kept in info.Tag so that CheckBeforePrint and
                        // CheckBeforeExport read the same object.
                        BeforePreviewDocumentEventArgs arg = new BeforePreviewDocumentEventArgs(info.EmailAndFaxInfo, info.DocKey);
                        myCN.ScriptObject.RunMethod("BeforePreviewDocument", new Type[] { arg.GetType() }, new object[] { arg });
                        info.Tag = arg;

                        if (arg.AllowPreview)
                            ReportTool.PreviewReport("AP Credit Note Document", command.GetReportDataSource(myCN.DocKey), myDBSetting, true, false, command.ReportOption, info);
                    }

                    // When the proceed-new option is on and ticked, the form loads a fresh note
                    // and stays open instead of closing.
                    if (checkEditAfterSave.Visible && checkEditAfterSave.Checked && myEditOption.ShowProceedNewCN)
                    {
                        ProceedNewRecord(cnAccess.NewAPCN());
                        this.DialogResult = DialogResult.None; // cancel the Dialog Close
                        return;
                    }
                    else
                        this.Close();
                }
            }
            catch (CYDETOR.TelroNex.ContextException.DuplicateDocumentNoException)
            {
                // A duplicate document number sends the user back to the number field with the
                // dialog left open.
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMsg_CNNoExist_EnterOtherValue));
                textEditDocNo.Focus();
                this.DialogResult = DialogResult.None; // cancel the Dialog Close
            }
            catch (DBConcurrencyException)
            {
                // A concurrency conflict is passed to HandleDBConcurrencyException, and the dialog
                // stays open.
                HandleDBConcurrencyException();
                this.DialogResult = DialogResult.None; // cancel the Dialog Close
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
                this.DialogResult = DialogResult.None; // cancel the Dialog Close
            }
            // Runs after the try completes normally and after any caught exception, resuming grid
            // updates.
            EndGridUpdate();
        }

        /// <summary>
        /// Allows printing only if the script did not veto it and, when printed-document access
        /// control is on and the note has been printed before, the user holds
        /// AP_CN_DOC_REPORT_PRINT.
        /// </summary>
        private bool CheckBeforePrint(ReportInfo reportInfo)
        {
            if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowPrint)
                return false;

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "APCN", reportInfo.DocKey) > 0)
                {
                    if (!myCN.UserAuthentication.AccessRight.IsAccessible("AP_CN_DOC_REPORT_PRINT", Localizer.GetString(BaseStringId.ErrorAccessDeniedPrintPrintedDocument)))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Applies the same rules as CheckBeforePrint for export, using the script's AllowExport
        /// and the AP_CN_DOC_REPORT_EXPORT right.
        /// </summary>
        private bool CheckBeforeExport(ReportInfo reportInfo)
        {
            if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowExport)
                return false;

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "APCN", reportInfo.DocKey) > 0)
                {
                    if (!myCN.UserAuthentication.AccessRight.IsAccessible("AP_CN_DOC_REPORT_EXPORT", Localizer.GetString(BaseStringId.ErrorAccessDeniedExportPrintedDocument)))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Commits pending edits, then either closes or asks Yes/No/Cancel when data changed; Yes
        /// runs the save button, No closes without saving, and Cancel keeps the form open.
        /// </summary>
        private void cancelButton_Click(object sender, System.EventArgs e)
		{
			textEditDocNo.BindingManager.EndCurrentEdit();
			GridViewUtils.UpdateData(gridView1);
			GridViewUtils.UpdateData(gridView2);

			if (myDataModified || myMasterRecordUndo.CanUndo || myDetailRecordUndo.CanUndo || myCN.IsKIV)
			{
				this.Activate();

				DialogResult result = XtraMessageBox.Show(this, Localizer.GetString(ARAPStringId.ConfirmMsg_DataHasChanged_SaveConfirmation),
					Localizer.GetString(ARAPStringId.Code_Confirm),
					MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
				if (result == DialogResult.Yes)					
					sbtnSave.PerformClick();					
				else if (result == DialogResult.No)
					this.Close();
				else
					this.DialogResult = DialogResult.None; // cancel the Dialog Close
			}
			else
				this.Close();
		}
 
        /// <summary>
        /// Switches a viewed note into edit or knock-off mode after access, source and fiscal-year
        /// checks, then lets the script react.
        /// </summary>
        private void editButton_Click(object sender, System.EventArgs e)
        {
            bool editAccess = myCN.UserAuthentication.AccessRight.IsAccessible("AP_CN_EDIT", false);
            bool knockOffAccess = myCN.UserAuthentication.AccessRight.IsAccessible("AP_CN_KNOCK_OFF", false);
            if (!editAccess && !knockOffAccess)
            {
                // When neither right passes the first query, both are asked again with true, and
                // the handler returns only if both still fail.
                if (!myCN.UserAuthentication.AccessRight.IsAccessible("AP_CN_EDIT", true) && !myCN.UserAuthentication.AccessRight.IsAccessible("AP_CN_KNOCK_OFF", true))
                    return;
            }

            // A note with a source type, while the registry forbids editing documents from other
            // sources, opens only in knock-off mode, and only after the user confirms.
            if (myCN.SourceType.Length > 0 && DBRegistry.Create(myDBSetting).GetBoolean(new AllowEditAndDeleteARAPDocumentsFromOtherSource()) == false)
            {
                if (!AppMessage.ShowConfirmMessage(Localizer.GetString(ARAPStringId.ErrorMsg_APCNNotAllowToEditDocFromOtherSource)))
                    return;

                myFormAction = APCNFormAction.KnockOff;
            }

            try
            {
                // A transaction date outside the allowed fiscal range ends here, with the
                // exception shown by the catch below and the mode switch skipped.
                myFiscalYear.CheckTransactionDate(myCN.DocDate, "APCN", myDBSetting);

                // Knock-off mode set above is kept. View mode becomes edit, or knock-off for a user
                // with only the knock-off right.
                if (myFormAction == APCNFormAction.View)
                    myFormAction = (editAccess || !knockOffAccess) ? APCNFormAction.Edit : APCNFormAction.KnockOff;

                // The form mode follows the chosen action, then controls, caption and the cancel
                // button are set up for editing.
                SwitchFormMode((myFormAction == APCNFormAction.Edit) ? APCNFormMode.Edit : APCNFormMode.KnockOff);
                SetupControls();
                SetWindowCaption();
                this.CancelButton = sbtnCancel;

                // The switch into edit mode is logged in the activity stream under doc type PC.
                Activity.Log(myDBSetting, "PC", myCN.DocKey, 0, Localizer.GetString(APCNString.EditedAPCN, myCN.UserAuthentication.LoginUserID, myCN.DocNo.ToString()), "");

                //Run Script
                if (myCN != null)
                {
                    FormAPCNEdit.FormEventArgs switchToEditArgs = new FormAPCNEdit.FormEventArgs(myCN, panelControl1, gridControl1, gridControl2, tabControl1, myFormAction);
                    // The script's OnSwitchToEditMode receives the form and arguments carrying the
                    // note, its main controls and the chosen action.
                    myCN.ScriptObject.RunMethod("OnSwitchToEditMode", new Type[] { typeof(Object), switchToEditArgs.GetType() }, new Object[] { this, switchToEditArgs });
                }
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }
    }
}
