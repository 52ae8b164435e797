/*
 * Handles the knock-off grid (gridView2) of an AR credit note, validates and saves the note, and
 * handles the cancel and edit buttons. A left click on a column header of gridView2 rewrites every
 * row at once, spreading the note's credit (NetTotal minus RefundAmt) across the rows or paying
 * every row in full. SaveRecord runs the whole save. It commits pending edits, runs ValidateData,
 * applies each grid row through myCN.KnockOff, saves via ARCNDataAccess, then prints or previews
 * and either starts a new note or closes. DialogResult is set to OK at the start and reset to None
 * on every failure path, which keeps the form open. The form's mode lives in myFormAction;
 * editButton_Click and SaveRecord move it between View, Edit and KnockOff.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.ARAP.ARCN;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.XtraUtils;
using DevExpress.XtraReports.UI;
using GridViewUtils = CYDETOR.XtraUtils.GridViewUtils;

namespace CYDETOR.TelroNex.ARAP.ARCN
{
	public partial class FormARCNEdit : DevExpress.XtraEditors.XtraForm
	{
        #region void KnockOff

        #region void gridView2_MouseDown(object sender, MouseEventArgs e)

        /// <summary>
        /// Reacts only to a left click on a column header of gridView2, and never in View mode. The
        /// PaidAmt and Select headers trigger bulk rewrites of all rows, and other headers do
        /// nothing.
        /// </summary>
        private void gridView2_MouseDown(object sender, MouseEventArgs e)
        {
            if (myFormAction == ARCNFormAction.View)
            {
                return;
            }

            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            // The hit info tells whether the click landed on a column header and on which column.
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo gridHitInfo = GridViewUtils.GetGridHitInfo(gridView2);

            if (!gridHitInfo.InColumn)
            {
                return;
            }
            
            // In Edit and KnockOff mode a bulk change needs the AR_CN_KNOCK_OFF right, checked
            // silently. Other modes that get past the View check, such as New, skip this check.
            if (myFormAction == ARCNFormAction.Edit || myFormAction == ARCNFormAction.KnockOff)
            {
                if (!myCN.UserAuthentication.AccessRight.IsAccessible("AR_CN_KNOCK_OFF", false))
                {
                    return;
                }
            }
            
            // A click on the PaidAmt header either clears every row or allocates credit greedily
            // in grid order. It clears when any row already has a positive amount, and allocates
            // otherwise.
            if (gridHitInfo.Column.FieldName == "PaidAmt")
            {
                myDataModified = true;

                //cache and optimize for bulk update
                ArrayList rows = new ArrayList();
                for (int i = 0; i < gridView2.RowCount; i++)
                {
                    rows.Add(gridView2.GetDataRow(i));
                }

                bool isOtherDebitNoteApply = false;
                // If any row has a positive value in gridColumnKOPay, the click clears every row
                // instead of allocating.
                for (int i = 0; i < gridView2.RowCount; i++)
                {
                    if ((decimal)gridView2.GetRowCellValue(i, gridColumnKOPay) > 0)
                    {
                        isOtherDebitNoteApply = true;
                        break;
                    }
                }

                // Available credit, e.g. NetTotal 500 and RefundAmt 100 gives 400 to hand out.
                decimal credit = myCN.NetTotal - myCN.RefundAmt;
                
                Cursor currentCursor = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                gridView2.BeginDataUpdate();
                try
                {
                    for (int i = 0; i < rows.Count; i++)
                    {
                        DataRow dr = (DataRow)rows[i];

                        // This rebuilds the document's outstanding amount from before this note.
                        // It takes OrgOutstanding and adds back the amount this note has already
                        // knocked off that document in ARCNKnockOffTable, using only the first
                        // matching row.
                        decimal originalOutstanding = CYDETOR.Data.Convert.ToDecimal(dr["OrgOutstanding"]);
                        DataRow[] drs = myCN.ARCNKnockOffTable.Select("KnockOffDocKey=" + CYDETOR.Data.Convert.ToInt64(dr["DocKey"]));
                        if (drs.Length > 0)
                        {
                            originalOutstanding += CYDETOR.Data.Convert.ToDecimal(drs[0]["Amount"]);
                        }

                        if (isOtherDebitNoteApply)
                        {
                            // Each cell is written only when its value differs, so unchanged cells
                            // are not rewritten during the bulk update.
                            if (!dr["Outstanding"].Equals(originalOutstanding))
                            {
                                dr["Outstanding"] = originalOutstanding;
                            }

                            if (!dr["PaidAmt"].Equals(decimal.Zero))
                            {
                                dr["PaidAmt"] = decimal.Zero;
                            }

                            if (!dr["Select"].Equals(false))
                            {
                                dr["Select"] = false;
                            }
                        }
                        else
                        {
                            decimal paidAmt = 0;
                            // Credit is used up row by row. With 400 of credit and rows owing 300
                            // and 250, the first row pays 300 (outstanding 0), the second pays 100
                            // (outstanding 150), and later rows pay 0.
                            if (credit > 0)
                            {
                                paidAmt = ((credit < originalOutstanding) ? credit : originalOutstanding);
                                credit -= paidAmt;
                            }

                            decimal outstanding = originalOutstanding - paidAmt;

                            if (!dr["Outstanding"].Equals(outstanding))
                            {
                                dr["Outstanding"] = outstanding;
                            }

                            if (!dr["PaidAmt"].Equals(paidAmt))
                            {
                                dr["PaidAmt"] = paidAmt;
                            }

                            // A row counts as selected exactly when it received a positive
                            // payment.
                            bool selected = (paidAmt > 0);
                            if (!dr["Select"].Equals(selected))
                            {
                                dr["Select"] = selected;
                            }
                        }
                    }
                }
                finally
                {
                    gridView2.EndDataUpdate();
                    Cursor.Current = currentCursor;
                }

                // Called after EndDataUpdate so the recalculation sees the final row values.
                UpdateUnappliedAmt();

                return;
            }

            // A click on the Select header pays every row in full, whatever credit is available.
            // Rows owing 300 and 250 get 550 in total even if only 400 is free, and ValidateData
            // rejects or adjusts such an excess at save.
            if (gridHitInfo.Column.FieldName == "Select")
            {
                myDataModified = true;

                //cache and optimize for bulk update
                ArrayList rows = new ArrayList();
                for (int i = 0; i < gridView2.RowCount; i++)
                {
                    rows.Add(gridView2.GetDataRow(i));
                }

                Cursor currentCursor = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                gridView2.BeginDataUpdate();
                try
                {
                    for (int i = 0; i < rows.Count; i++)
                    {
                        DataRow dr = (DataRow)rows[i];

                        decimal originalOutstanding = CYDETOR.Data.Convert.ToDecimal(dr["OrgOutstanding"]);
                        DataRow[] drs = myCN.ARCNKnockOffTable.Select("KnockOffDocKey=" + CYDETOR.Data.Convert.ToInt64(dr["DocKey"]));
                        if (drs.Length > 0)
                        {
                            originalOutstanding += CYDETOR.Data.Convert.ToDecimal(drs[0]["Amount"]);
                        }

                        if (!dr["Outstanding"].Equals(decimal.Zero))
                        {
                            dr["Outstanding"] = decimal.Zero;
                        }

                        if (!dr["PaidAmt"].Equals(originalOutstanding))
                        {
                            dr["PaidAmt"] = originalOutstanding;
                        }

                        if (!dr["Select"].Equals(true))
                        {
                            dr["Select"] = true;
                        }
                    }
                }
                finally
                {
                    gridView2.EndDataUpdate();
                    Cursor.Current = currentCursor;
                }

                UpdateUnappliedAmt();

                return;
            }
        }

        #endregion

        /// <summary>
        /// Paints rows red when their original outstanding is positive and their due date is before
        /// the current time. Rows selected in the grid keep their selection look.
        /// </summary>
        private void gridView2_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            if (gridView2.IsRowSelected(e.RowHandle))
            {
                return;
            }

            DataRow dr = gridView2.GetDataRow(e.RowHandle);
            if (dr == null)
            {
                return;
            }

            DateTime dueDate = System.Convert.ToDateTime(dr["DueDate"]);
            if (CYDETOR.Data.Convert.ToDecimal(dr["OrgOutstanding"]) > 0 && dueDate.CompareTo(DateTime.Now) < 0)
            {
                e.Appearance.ForeColor = Color.Red;
            }
        }

        private void gridView2_FocusedColumnChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventArgs e)
        {
            KnockOffDateColumnEditable();
        }

        private void gridView2_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            KnockOffDateColumnEditable();
        }

        private void gridView2_GotFocus(object sender, EventArgs e)
        {
            KnockOffDateColumnEditable();
        }

        /// <summary>
        /// The gain/loss date column is editable only while the focused row has Select set to true.
        /// The focus events call this so the rule is checked again each time focus moves.
        /// </summary>
        private void KnockOffDateColumnEditable()
        {
            if (gridView2 == null)
            {
                return;
            }

            // A negative handle means no data row is focused, e.g. a group row or an empty grid.
            if (gridView2.FocusedRowHandle < 0)
            {
                return;
            }

            DataRow currentDataRow = gridView2.GetDataRow(gridView2.FocusedRowHandle);
            if (currentDataRow == null)
            {
                return;
            }

            this.gridColumnGainLossDate.OptionsColumn.AllowEdit = (bool)currentDataRow["Select"];
        }
        #endregion
        
        #region void SaveRecord()
        
        /// <summary>
        /// Returns false after showing a message and focusing the problem control; confirmation
        /// prompts let the user go on. It can change data: it removes a blank trailing detail row
        /// and may raise the single detail row's Amount.
        /// </summary>
        private bool ValidateData()
		{
            bool useTaxType = myReg.GetBoolean(new UseTaxType());
            
            //CreditNote Detail
			if (gridView1.RowCount > 0)
			{
				// A last detail row with no account, an empty description and zero amount is
				// treated as a blank entry line and deleted so it is not saved.
				DataRow drLastRow = gridView1.GetDataRow(gridView1.RowCount - 1);
				if (drLastRow["AccNo"] == DBNull.Value && drLastRow["Description"].ToString().Length == 0 && (decimal)drLastRow["Amount"] == 0)
				{
					gridView1.DeleteRow(gridView1.RowCount -1);
				}
			}

			//DebtorCode
			if (this.lookUpEditDebtorCode.Text.Length == 0)
			{
				AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_SelectDebtor));
				this.lookUpEditDebtorCode.Focus();
				return false;
			}

			//Journal Type
			if (this.lookUpEditJournalType.Text.Length == 0)
			{
				AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_SelectJournalType));
				this.lookUpEditJournalType.Focus();
				return false;
			}

			//Credit Note No
			if (this.textEditDocNo.Text.Length == 0)
			{
                AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_EnterCNNumber));
				this.textEditDocNo.Focus();
				return false;
			}

            // With tax document numbering on, editing compares the header row's original TaxDocNo
            // with its current value and asks before accepting a change. The reason prompt applies
            // only when that numbering is off.
            if (myEnableTaxDocumentNumber)
            {
                if (myFormAction == ARCNFormAction.Edit)
                {
                    if (myCN.ARCNTable.Rows[0]["TaxDocNo", DataRowVersion.Original].ToString() != myCN.ARCNTable.Rows[0]["TaxDocNo"].ToString())
                    {
                        if (!AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMessage_ChangeTaxDocumentNo)))
                        {
                            return false;
                        }
                    }
                }
            }
            else
            {
                //Reason
                if (useTaxType && this.textEditReason.Text.Length == 0)
                {
                    // An empty reason under tax-type use is allowed only if the user confirms.
                    // Declining focuses the reason box and stops the save.
                    if (!AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_Reason)))
                    {
                        this.textEditReason.Focus();
                        return false;
                    }
                }
            }

			//Our I.V No
			string ourInvoiceNo = myCN.OurInvoiceNo;
			// The query returns each item of OurInvoiceNo that has no ARInvoice with that DocNo
			// for this debtor. The user can still confirm and continue.
			if (useTaxType && ourInvoiceNo != string.Empty)
			{
				string notExistIVNoList = "";
				string sql = "Select Item From List(?) Where Item Not IN (Select DocNo From ARInvoice Where DebtorCode = ?)";
				DataTable tb = myDBSetting.GetDataTable(sql, false, ourInvoiceNo, myCN.DebtorCode);
				foreach (DataRow rowNotExistIVNo in tb.Rows)
				{
					notExistIVNoList = notExistIVNoList + rowNotExistIVNo["Item"].ToString() + ",";
				}

				if (notExistIVNoList.Length > 0)
				{
					// Drops the trailing comma, e.g. "A,B," becomes "A,B" for the message.
					notExistIVNoList = notExistIVNoList.Substring(0, notExistIVNoList.Length - 1);
					if (!AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_OurIVNoDoesNotExist, notExistIVNoList)))
					{
						this.textEditOurInvoiceNo.Focus();
						return false;
					}
				}
			}

            // Null when the knock-off grid has no data table; then the gain/loss date and
            // over-allocation checks are skipped.
            DataTable knockOffTable = (DataTable)gridControl2.DataSource;

            if (knockOffTable != null)
            {
                //Check Gain Loss Date
                decimal paidAmount = 0;
                bool gainLossDateOK = true;
                DateTime docCollectionDate = myCN.DocDate;
                // Sums PaidAmt over all rows. Any row with a gain/loss date earlier than either
                // the note's date or that row's own DocDate marks the dates as not OK.
                foreach (DataRow dr in knockOffTable.Rows)
                {
                    paidAmount = paidAmount + CYDETOR.Data.Convert.ToDecimal(dr["PaidAmt"]);

                    if (dr["GainLossDate"] != DBNull.Value)
                    {
                        DateTime docDate = System.Convert.ToDateTime(dr["DocDate"]);
                        DateTime gainLossDate = System.Convert.ToDateTime(dr["GainLossDate"]);
                        if (gainLossDate.CompareTo(docCollectionDate) < 0 || gainLossDate.CompareTo(docDate) < 0)
                        {
                            gainLossDateOK = false;
                        }
                    }
                }

                // The prompt appears only when the
                // KnockOffDateMustGreaterThanOrEqualToDocumentDate setting is off. When it is on,
                // bad dates pass this check without a prompt.
                if (gainLossDateOK == false && DBRegistry.Create(myDBSetting).GetBoolean(new KnockOffDateMustGreaterThanOrEqualToDocumentDate()) == false)
                {
                    if (!AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_KnockOffDateDoesNotAfterPaymentAndDocDate)))
                    {
                        return false;
                    }
                }

                //Credit <= Paid Amount + Refund Amount
                if (myCN.NetTotal < paidAmount + myCN.RefundAmt)
                {
                    // Over-allocation is checked as NetTotal < PaidAmt total + RefundAmt. With
                    // NetTotal 500, refund 100 and paid 550 (500 < 650), a note with one detail
                    // row outside KnockOff mode can have that row's Amount raised to 650 if the
                    // user confirms.
                    if (myFormAction != ARCNFormAction.KnockOff && gridView1.RowCount == 1)
                    {
                        if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_KnockoffAmountMoreThanNetTotal_PayConfirmation, myCN.CurrencyCode, myCN.DecimalSetting.FormatCurrency(paidAmount))))
                        {
                            gridView1.GetDataRow(0)["Amount"] = paidAmount + myCN.RefundAmt;
                            return true;
                        }
                        return false;
                    }

                    // In KnockOff mode, or with more or fewer than one detail row, over-allocation
                    // always blocks the save.
                    AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_CannotSaveKnockoffAmountMoreThanNetTotal));
                    return false;
                }
            }

			return true;
		}

		/// <summary>
		/// mode 1 prints and mode 2 previews after saving; any other value does neither.
		/// </summary>
		private void SaveRecord(int mode)
		{
            //Misc settings
            DialogResult = DialogResult.OK;
            // Ends pending edits in the header bindings and both grids first, so typed but
            // uncommitted values count in the change check and the save.
            this.textEditDocNo.BindingManager.EndCurrentEdit();
            GridViewUtils.UpdateData(gridView1);
            GridViewUtils.UpdateData(gridView2);

			// A save is needed when the grids were changed, either undo stack has entries, the
			// note is flagged IsKIV, or the header table has pending changes. Otherwise validation
			// and saving are skipped and only printing and closing run.
			bool blnNeedSave = (myDataModified || myMasterRecordUndo.CanUndo 
				|| myDetailRecordUndo.CanUndo || myCN.IsKIV || myCN.ARCNTable.GetChanges() != null);
			if (blnNeedSave)
			{
                if (!ValidateData())
                {
                    DialogResult = DialogResult.None;
                    return;
                }

                #region Save Option

                // The journal type is remembered as the last used value only when the journal
                // check box is off. The description is remembered on every save.
                if (checkEditIsJournal.Checked == false)
                {
                    DBRegistry reg = DBRegistry.Create(myDBSetting);
                    RegistryID.LastSavedID.ARCreditNoteJournalTypeID id = new RegistryID.LastSavedID.ARCreditNoteJournalTypeID();
                    id.NewValue = lookUpEditJournalType.EditValue;
                    reg.SetValue(id);
                }

                CYDETOR.TelroNex.RegistryID.LastSavedDescriptionID.ARCreditNoteDescriptionID descID = new CYDETOR.TelroNex.RegistryID.LastSavedDescriptionID.ARCreditNoteDescriptionID();
                descID.NewValue = textEditDescription.EditValue;
                DBRegistry.Create(myDBSetting).SetValue(descID);

                #endregion

                //Check Knock Off
                DataTable knockOffTable = (DataTable)gridControl2.DataSource;
                if (knockOffTable != null)
                {
                    // Each grid row is applied through KnockOff; on the first failure the error is
                    // shown and the save stops with the form open and DialogResult reset to None.
                    Hashtable h = myCN.GetKnockOffHT();
                    foreach (DataRow dr in knockOffTable.Rows)
                    {
                        try
                        {
							myCN.KnockOff(h, dr["Type"].ToString(), CYDETOR.Data.Convert.ToInt64(dr["DocKey"])
                                , CYDETOR.Data.Convert.ToDecimal(dr["PaidAmt"])
                                , CYDETOR.Data.Convert.ToDBDateTime(dr["GainLossDate"]));
                        }
                        catch (Exception error)
                        {
                            AppMessage.ShowErrorMessage(this, error.Message);
                            DialogResult = DialogResult.None;
                            return;
                        }
                        // After a row is applied, its current outstanding becomes the new baseline
                        // in OrgOutstanding.
                        dr["OrgOutstanding"] = dr["Outstanding"];
                    }
                }
			}

            // Exceptions from the database save, printing or previewing are caught below, shown,
            // and leave the form open with DialogResult None.
            try
            {
                ARCNDataAccess dao = ARCNDataAccess.Create(myDBSetting);

                //Save Data
                if (blnNeedSave)
                {
                    DBRegistry reg = DBRegistry.Create(myDBSetting);
                    // A past credit note cannot be saved while opening balances are locked by the
                    // LockOpeningBalanceID setting.
                    if (myCN.IsPastCN && reg.GetBoolean(new LockOpeningBalanceID()))
                    {
                        AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_CannotSavePastDocument));
                        DialogResult = DialogResult.None;
                        return;
                    }

                    // Handlers are attached to the data access object created in this call, so
                    // they apply only to this save.
                    dao.GetGainLossDate += new ARCNGetGainLossEventHandler(GetGainLossDate);
                    dao.ConfirmChangeTaxTransFormEvent += new ConfirmChangeTaxTransFormEventHandler(CYDETOR.TelroNex.CommonForms.FormConfirmChangeTaxTrans.ConfirmChangeTaxTransForm);
                    // Cleared before SaveARCN and checked right after it. A true value there skips
                    // the post-save steps and keeps the form open.
                    myCancelSave = false;
                    // Every exit after this point must reach EndGridUpdate; the early returns
                    // below call it themselves.
                    BeginGridUpdate();

                    if (myFormAction == ARCNFormAction.New)
                    {
                        // A tax date is requested only for new notes when the Set Tax Date item is
                        // visible, no tax date is set, the document date falls in the GST
                        // processor period, and at least one non-deleted detail row has a tax
                        // type. Cancelling that form stops the save.
                        if (iSetTaxDate.Visibility == DevExpress.XtraBars.BarItemVisibility.Always)
                        {
                            if (!myCN.TaxDate.HasValue && GSTHelper.DocDateInGSTProcessorPeriod(myDBSetting, myCN.DocDate))
                            {
                                bool hasTaxCode = false;
                                foreach (DataRow dr in myCN.ARCNDTLTable.Rows)
                                {
                                    if (dr.RowState != DataRowState.Deleted)
                                    {
                                        if (dr["TaxType"].ToString().Length > 0)
                                        {
                                            hasTaxCode = true;
                                            break;
                                        }
                                    }
                                }

                                if (hasTaxCode)
                                {
                                    if (!SetTaxDateForm())
                                    {
                                        DialogResult = DialogResult.None;
                                        EndGridUpdate();
                                        return;
                                    }
                                }
                            }
                        }
                    }

                    myCN.DocNoFormat = lookUpEditDocNoFormat.Text;
                    // Saves under the logged-in user's ID. A duplicate document number or a
                    // concurrency conflict arrives as one of the typed exceptions caught below.
                    dao.SaveARCN(myCN, myCN.UserAuthentication.LoginUserID);

                    if (myCancelSave)
                    {
                        DialogResult = DialogResult.None;
                        EndGridUpdate();
                        return;
                    }

                    myMRUHelperDescription.SaveMRUItems();
                    myMRUHelperReason.SaveMRUItems();

                    // The CompanyName column is added on demand and filled from the form label, so
                    // the header row passed to the list grid carries the name.
                    if (!myCN.ARCNTable.Columns.Contains("CompanyName"))
                    {
                        myCN.ARCNTable.Columns.Add("CompanyName");
                    }
                    myCN.ARCNTable.Rows[0]["CompanyName"] = labelCompanyName.Text;

                    ARCNGrid.RecordUpdated(myCN.ARCNTable.Rows[0]);

                    // After a successful save the form returns to View mode.
                    myFormAction = ARCNFormAction.View;
                }

                //Print, Preview
                CYDETOR.TelroNex.Report.ReportInfo reportInfo = new CYDETOR.TelroNex.Report.ReportInfo(Localizer.GetString(ARCNString.ARCN, myCN.DocNo), "AR_CN_DOC_REPORT_PRINT", "AR_CN_DOC_REPORT_EXPORT", "");
                // "RC" and the note's DocKey identify the document to the report tools.
                reportInfo.DocType = "RC";
                reportInfo.DocKey = myCN.DocKey;
                if (mode == 1)	//Print
                {
                    ARCreditNoteReportCommand cmd = ARCreditNoteReportCommand.Create(myDBSetting);
                    CYDETOR.TelroNex.Report.ReportTool.PrintReport("AR Credit Note Document", cmd.GetReportDataSource(myCN.DocKey), myDBSetting, true, cmd.ReportOption, reportInfo);
                }
                else if (mode == 2)	//Preview
                {
                    ARCreditNoteReportCommand cmd = ARCreditNoteReportCommand.Create(myDBSetting);

                    reportInfo.EmailAndFaxInfo = ARCreditNoteReportCommand.GetEmailAndFaxInfo(myCN.DocKey, myDBSetting);
                    // These checks run before printing or exporting from the preview. They read
                    // the preview arguments stored in reportInfo.Tag below.
                    reportInfo.CheckBeforePrintEvent += new CYDETOR.TelroNex.Report.CheckBeforeEventHandler(CheckBeforePrint);
                    reportInfo.CheckBeforeExportEvent += new CYDETOR.TelroNex.Report.CheckBeforeEventHandler(CheckBeforeExport);

                    BeforePreviewDocumentEventArgs e = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey);
                    // The script hook BeforePreviewDocument receives the arguments object. Its
                    // AllowPreview, AllowPrint and AllowExport flags then decide whether the
                    // preview opens and whether printing and exporting are allowed.
                    myCN.ScriptObject.RunMethod("BeforePreviewDocument", new Type[] { e.GetType() }, new object[] { e });
                    reportInfo.Tag = e;
                    if (e.AllowPreview)
                    {
                        CYDETOR.TelroNex.Report.ReportTool.PreviewReport("AR Credit Note Document", cmd.GetReportDataSource(myCN.DocKey), myDBSetting, true, false, cmd.ReportOption, reportInfo);
                    }
                }

				// When "proceed after save" is visible and ticked and the edit option allows it, a
				// fresh note is loaded into this form instead of closing it.
				if (this.checkEditAfterSave.Visible && this.checkEditAfterSave.Checked && myEditOption.ShowProceedNewCN)
				{
					ProceedNewRecord(dao.NewARCN());
                    DialogResult = DialogResult.None;
					return;
				}
                Close();
            }
            catch (CYDETOR.TelroNex.ContextException.DuplicateDocumentNoException)
            {
                // The document number is already in use, so focus goes back to the number box so
                // another can be entered.
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMsg_CNNoExist_EnterOtherValue));
                this.textEditDocNo.Focus();
                DialogResult = DialogResult.None;
            }
			catch (DBConcurrencyException)
			{
				// A concurrent change to the same record is handled by
				// HandleDBConcurrencyException and the form stays open.
				HandleDBConcurrencyException();
				DialogResult = DialogResult.None;
			}
			catch (Exception error)
			{
				CYDETOR.Application.AppMessage.ShowErrorMessage(this, error.Message);
				DialogResult = DialogResult.None;
			}
			// Reached after the catch blocks and after a save that ends without proceeding to a
			// new note.
			EndGridUpdate();
		}

        /// <summary>
        /// Refuses printing when the preview hook disallowed it. A document that has already been
        /// printed can be printed again only by users with the AR_CN_DOC_REPORT_PRINT right, and
        /// only when printed-document access rights are enabled.
        /// </summary>
        private bool CheckBeforePrint(CYDETOR.TelroNex.Report.ReportInfo reportInfo)
        {
            if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowPrint)
            {
                return false;
            }
            if (TelroNex.SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                if (TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "ARCN", reportInfo.DocKey) > 0)
                {
                    if (!myCN.UserAuthentication.AccessRight.IsAccessible("AR_CN_DOC_REPORT_PRINT", Localizer.GetString(BaseStringId.ErrorAccessDeniedPrintPrintedDocument)))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Same rule as printing, using the hook's AllowExport flag and the AR_CN_DOC_REPORT_EXPORT
        /// right.
        /// </summary>
        private bool CheckBeforeExport(CYDETOR.TelroNex.Report.ReportInfo reportInfo)
        {
            if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowExport)
            {
                return false;
            }
            if (TelroNex.SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                if (TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "ARCN", reportInfo.DocKey) > 0)
                {
                    if (!myCN.UserAuthentication.AccessRight.IsAccessible("AR_CN_DOC_REPORT_EXPORT", Localizer.GetString(BaseStringId.ErrorAccessDeniedExportPrintedDocument)))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

		#endregion

        #region void cancelButton_Click(object sender, System.EventArgs e)
		
		/// <summary>
		/// Commits pending edits before asking, so unsaved typing counts as a change. Unlike
		/// SaveRecord, it does not look at pending changes in the header table.
		/// </summary>
		private void cancelButton_Click(object sender, System.EventArgs e)
		{
            textEditDocNo.BindingManager.EndCurrentEdit();
            GridViewUtils.UpdateData(gridView1);
            GridViewUtils.UpdateData(gridView2);

			if (myDataModified || myMasterRecordUndo.CanUndo || myDetailRecordUndo.CanUndo || myCN.IsKIV)
			{
				this.Activate();

				DialogResult MsgResult = DevExpress.XtraEditors.XtraMessageBox.Show(this
					, Localizer.GetString(ARAPStringId.ConfirmMsg_DataHasChanged_SaveConfirmation), Localizer.GetString(ARAPStringId.Code_Confirm)
					, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

				if (MsgResult == DialogResult.Yes)
				{
					// Yes runs the Save button, which decides itself whether the form closes.
					// Cancel keeps the form open.
					this.sbtnSave.PerformClick();
				}
				else if (MsgResult == DialogResult.No)
				{
					this.Close();
				}
				else
				{
					DialogResult = DialogResult.None;
				}
			}
			else
			{
				this.Close();
			}
		}

		#endregion
		
		#region void editButton_Click(object sender, System.EventArgs e)

		/// <summary>
		/// Switches the form from View into Edit or KnockOff mode, depending on the user's rights
		/// and where the document came from.
		/// </summary>
		private void editButton_Click(object sender, System.EventArgs e)
		{
            bool canEdit = myCN.UserAuthentication.AccessRight.IsAccessible("AR_CN_EDIT", false);
            bool canKnockOff = myCN.UserAuthentication.AccessRight.IsAccessible("AR_CN_KNOCK_OFF", false);

            // Both rights are first checked silently. Only when both fail are they checked again
            // with the second argument true, and the method leaves if both still fail.
            if (!canEdit && !canKnockOff)
            {
                if (!myCN.UserAuthentication.AccessRight.IsAccessible("AR_CN_EDIT", true)
                    && !myCN.UserAuthentication.AccessRight.IsAccessible("AR_CN_KNOCK_OFF", true))
                {
                    return;
                }
            }

            // A note from another source can only be knocked off, not edited, unless the setting
            // allows editing. Declining the prompt cancels the switch.
            if (myCN.SourceType.Length > 0 && DBRegistry.Create(myDBSetting).GetBoolean(new AllowEditAndDeleteARAPDocumentsFromOtherSource()) == false)
            {
                if (!AppMessage.ShowConfirmMessage(Localizer.GetString(ARAPStringId.ErrorMsg_ARCNNotAllowToEditDocFromOtherSource)))
                    return;

                myFormAction = ARCNFormAction.KnockOff;
            }

            try
			{
                // Throws when the note's date is not open for transactions. The error is shown and
                // the form stays in its current mode.
                FiscalYear.GetOrCreate(myDBSetting).CheckTransactionDate(myCN.DocDate, "ARCN", myDBSetting);

                // Edit is chosen unless the user has only the knock-off right. When both silent
                // checks failed but a later check passed, this also picks Edit.
                if (myFormAction == ARCNFormAction.View)
                    myFormAction = (canEdit || !canKnockOff) ? ARCNFormAction.Edit : ARCNFormAction.KnockOff;

                // Mode 0 is used for Edit and mode 3 for every other action, including KnockOff.
                SwitchFormMode((myFormAction == ARCNFormAction.Edit) ? 0 : 3);

				SetupControls();

				SetWindowCaption();

				this.CancelButton = this.sbtnCancel;

                // Records the switch to edit mode in the activity stream under the note's DocKey.
                ActivityStream.Activity.Log(myDBSetting, "RC", myCN.DocKey, 0, Localizer.GetString(ARCNString.EditedARCN, myCN.UserAuthentication.LoginUserID, myCN.DocNo), "");

                if (myCN != null)
                {
                    FormEventArgs e2 = new FormEventArgs(myCN, this.panelControl1, this.gridControl1, this.gridControl2, this.tabControl1, myFormAction);
                    // The script hook OnSwitchToEditMode gets the form, its main panels and grids,
                    // and the chosen action.
                    myCN.ScriptObject.RunMethod("OnSwitchToEditMode", new Type[] { typeof(object), e2.GetType() }, new object[] { this, e2 });
                }
			}
			catch (Exception error)
			{
				AppMessage.ShowErrorMessage(this, error.Message);
			}
		}

		#endregion

    }
}
