/*
 * Event handlers and helpers for the Debtor Credit Note edit form. They cover the header controls,
 * the detail grid (gridView1) and the knock-off grid (gridView2), which applies the note against
 * the debtor's documents. Header changes to debtor, date or journal flag rebuild lookups, captions
 * and labels and push values into myCN, the note's data object that every handler shares. Edits to
 * the detail grid are wrapped in BeginGridUpdate and EndGridUpdate, so each add, delete, move or
 * range set is saved to the undo helpers as one state. Knock-off edits keep each row's pay,
 * outstanding, select flag and gain/loss date consistent, then call UpdateUnappliedAmt.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Windows.Forms;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.RegistryID.Misc;
using DevExpress.XtraEditors;
using CYDETOR.Application;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.XtraUtils;
using CYDETOR.Data;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using CYDETOR.Localization;
using CYDETOR.TelroNex.ARAP.APCN;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using DevExpress.XtraGrid.Columns;

namespace CYDETOR.TelroNex.ARAP.ARCN {
    ///<summary>
    ///Form for edit Debtor Credit Note
    ///</summary>
    public partial class FormARCNEdit : XtraForm {
        /// <summary>
        /// Uses the check box to swap both the document number format lookup and the journal type
        /// lookup between the journal-entry lists and the credit note lists; the window caption is
        /// refreshed only while the form is creating a new document.
        /// </summary>
        private void checkEditIsJournal_EditValueChanged(object sender, EventArgs e) {
            if (checkEditIsJournal.Checked) {
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).JournalEntryDocNoFormatLookupEditBuilder.BuildLookupEdit(lookUpEditDocNoFormat.Properties, myDBSetting);
            } else {
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CreditNoteDocNoFormatLookupEditBuilder.BuildLookupEdit(lookUpEditDocNoFormat.Properties, myDBSetting);
            }
            if (myFormAction == ARCNFormAction.ActionNew) {
                SetWindowCaption();
            }
            if (checkEditIsJournal.Checked) {
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).JournalTypeForJournalEntryOnlyLookupEditBuilder.BuildLookupEdit(lookUpEditJournalType.Properties, myDBSetting);
            } else {
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).JournalTypeForARCNLookupEditBuilder.BuildLookupEdit(lookUpEditJournalType.Properties, myDBSetting);
            }
        }

        /// <summary>
        /// An empty account number means the debtor was cleared. The form then hides the company
        /// name, currency panels and knock-off grid and limits both currency lookups to the local
        /// currency. Otherwise the debtor's data drives the same controls, and the currency panels
        /// appear only for a foreign-currency debtor.
        /// </summary>
        private void lookUpEditDebtorCode_EditValueChanged(object sender, EventArgs e) {
            SetPanelToTaxCurrency();
            string accNo = lookUpEditDebtorCode.EditValue.ToString();
            if (accNo.Length == 0) {
                labelCompanyName.Text = "";
                panelCurrency.Visible = false;
                panelLocalFigures.Visible = false;
                gridControl2.DataSource = null;
                if (myPurchaseCurrencyLookupEdit != null) {
                    myPurchaseCurrencyLookupEdit.FilterCurrency(myCN.GeneralSetting.LocalCurrencyCode);
                }
                if (mySalesCurrencyLookupEdit != null) {
                    mySalesCurrencyLookupEdit.FilterCurrency(myCN.GeneralSetting.LocalCurrencyCode);
                }
                return;
            }
            try {
                ARCNDebtorData data = ARCNDataAccess.Create(myDBSetting).GetDebtorData(accNo, myCN.DocDate);
                labelCompanyName.Text = data.CompanyName;
                panelCurrency.Visible = data.CurrencyCode != myCN.GeneralSetting.LocalCurrencyCode;
                panelLocalFigures.Visible = data.CurrencyCode != myCN.GeneralSetting.LocalCurrencyCode;
                ShowKnockOffDocuments(data);

                if (myPurchaseCurrencyLookupEdit != null) {
                    myPurchaseCurrencyLookupEdit.FilterCurrency(data.CurrencyCode);
                }
                if (mySalesCurrencyLookupEdit != null) {
                    mySalesCurrencyLookupEdit.FilterCurrency(data.CurrencyCode);
                }

                // While the form is loading, only the display is refreshed and the document's
                // DebtorCode is left as loaded.
                if (myFormLoading) return;
                // DebtorCode is assigned while applying the capital goods tax code is disabled,
                // then applying is re-enabled.
                myCN.DisableApplyCapitalGoodsTaxCode();
                myCN.DebtorCode = accNo;
                myCN.EnableApplyCapitalGoodsTaxCode();
                // The prompt appears only while the header row is still Added, that is a new
                // unsaved note, and the debtor already has an open credit note. On OK the chosen
                // document is opened for editing, and this form closes with Abort when the dialog
                // asks for it.
                if (myCN.ARCNTable.Rows[0].RowState == DataRowState.Added && HasUnappliedCreditNote(accNo)) {
                    using (FormOpenPayment frm = new FormOpenPayment(myDBSetting, accNo)) {
                        if (frm.ShowDialog(this) == DialogResult.OK) {
                            FormARCNCmd.EditDocument(myDBSetting, frm.DocKey);
                            if (frm.ClosePaymentEdit) {
                                this.DialogResult = DialogResult.Abort;
                                Close();
                            }
                        }
                    }
                }
            }
            catch (Exception ex) {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        /// <summary>
        /// Counts the debtor's non-cancelled credit notes whose NetTotal minus KnockOffAmt minus
        /// RefundAmt is still positive. For example, 500 - 300 - 100 = 100 counts, while 500 - 400
        /// - 100 = 0 does not.
        /// </summary>
        private bool HasUnappliedCreditNote(string debtor) {
            SqlConnection connection = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand("SELECT COUNT(*) FROM ARCN WHERE DebtorCode=@Debtor AND Cancelled='F' AND NetTotal-KnockOffAmt-RefundAmt>0", connection);
            cmd.Parameters.AddWithValue("@Debtor", debtor);
            connection.Open();
            bool result = (int)cmd.ExecuteScalar() > 0;
            connection.Close();
            return result;
        }

        /// <summary>
        /// Shows the past or year-to-date label, checking the past case first. It then limits tax
        /// type editing, shows the tax date and re-derives knock-off gain/loss dates from the new
        /// document date.
        /// </summary>
        private void dateEditDocDate_Validated(object sender, EventArgs e) {
            if (myCN.IsPastCN) {
                labelPastCN.Text = Localizer.GetString(ARAPStringId.Code_PastCN);
                labelPastCN.Visible = true;
            } else if (myCN.IsYTDCN) {
                labelPastCN.Text = Localizer.GetString(ARAPStringId.Code_YTDCN);
                labelPastCN.Visible = true;
            } else {
                labelPastCN.Visible = false;
            }
            if (myCN != null) {
                bool allowChange = myCN.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.AccTran_EnableChangeTaxType.ToString());
                // The tax type column is editable only when the document allows tax type changes
                // and the user holds the access right to change tax type.
                this.gridColumnTaxType.OptionsColumn.AllowEdit = this.myCN.IsAllowRunTaxType && allowChange;
                string displayName = this.myReg.GetString(new TaxTypeDisplayName());
                this.lblTaxDateDisplay.Visible = myCN.TaxDate != null;
                if (myCN.TaxDate != null) {
                    // The tax date is formatted as day/month/year with the invariant culture, so
                    // the label text does not depend on the machine's regional settings.
                    lblTaxDateDisplay.Text = Localizer.GetString(ARAPStringId.Code_TaxDateDisplay, displayName, ((DateTime)myCN.TaxDate).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));
                }
            }
            SetWindowCaption();
            ReadjustGainLossDate();
        }

        /// <summary>
        /// Recomputes GainLossDate for the selected knock-off rows after the document date changes.
        /// It does nothing while loading, when no knock-off table is bound, or when today's date is
        /// in use. Each date is the later of the row's DocDate and the note's DocDate, and is moved
        /// up to the actual data start date when it falls on or after the fiscal year start period
        /// but before that data start.
        /// </summary>
        private void ReadjustGainLossDate() {
            if (myFormLoading) return;
            DataTable data = (DataTable)gridControl2.DataSource;
            if (data == null) return;
            DateTime lastPrintDate = myCN.DocDate;
            DateTime actualDateStart = FiscalYear.GetOrCreate(myDBSetting).ActualDataStartDate.Date;
            DateTime fiscalYearStartPeriod = FiscalYear.GetOrCreate(myDBSetting).FiscalYearStartPeriod.Date;

            foreach (DataRow row in data.Rows) {
                if (!myUseTodayDate) {
                    if ((bool)row["Select"]) {
                        DateTime gainLossDate = System.Convert.ToDateTime(row["DocDate"]);
                        gainLossDate = gainLossDate.CompareTo(lastPrintDate) > 0 ? gainLossDate : lastPrintDate;
                        if (gainLossDate.CompareTo(actualDateStart.Date) < 0 && gainLossDate.CompareTo(fiscalYearStartPeriod.Date) >= 0) {
                            gainLossDate = actualDateStart.Date;
                        }
                        row["GainLossDate"] = gainLossDate;
                    }
                }
            }
        }

        private void barButtonItem3_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            this.myMRUHelperDescription.EditMRUItems();
        }

        /// <summary>
        /// Three cases: a changed ToAccountRate is normalised; on rows with no debit account the
        /// Amount is forced to zero; on other rows tax without a tax type is zeroed and an Amount
        /// below the knocked-off amount is warned about.
        /// </summary>
        private void gridView1_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e) {
            if (e.Column.FieldName == "ToAccountRate") {
                string accNo = gridView1.GetRowCellValue(e.RowHandle, gridColumnDebitAcc).ToString();
                if (accNo.Length == 0) {
                    return;
                }
                string accCurrency = "";
                // Looks up the debit account's currency by a linear scan of the account lookup
                // table; an account not found leaves the currency empty.
                foreach (DataRow row in DefaultLookupEditBuilder.GetOrCreate(myDBSetting).NormalAccountLookupEditBuilder.GetDataTable().Rows) {
                    if (row["AccNo"].Equals(accNo)) {
                        accCurrency = row["CurrencyCode"].ToString();
                        break;
                    }
                }
                string creditorCurrency = myCN.CurrencyCode;

                decimal totalRate = CYDETOR.Data.Convert.ToDecimal(e.Value);
                decimal rate = totalRate;
                // Same currency as the note gives a rate of 1 and the local currency gives the
                // note's own rate. Any other currency keeps the rate the user typed.
                if (accCurrency == creditorCurrency) {
                    rate = 1M;
                } else if (accCurrency == myCN.GeneralSetting.LocalCurrencyCode) {
                    rate = myCN.CurrencyRate;
                }

                // A rate of zero or less is replaced by a bank rate for the note's DocDate: the
                // sell rate when the tax base currency (the local currency if none is set) is MYR,
                // otherwise the buy rate. Any failure leaves the rate unchanged.
                if (rate <= 0M) {
                    try {
                        string taxCurrCode = this.myReg.GetString(new TaxBaseCurrencyCode());
                        if (taxCurrCode.Length == 0)
                            taxCurrCode = myCN.GeneralSetting.LocalCurrencyCode;

                        if (taxCurrCode == "MYR")
                            rate = Currency.Create(this.myDBSetting).GetBankSellCurrencyToCurrency(creditorCurrency, accCurrency, myCN.DocDate);
                        else
                            rate = Currency.Create(this.myDBSetting).GetBankBuyCurrencyToCurrency(creditorCurrency, accCurrency, myCN.DocDate);
                    }
                    catch (Exception) {
                        //Do nothing
                    }

                }

                // Writing back raises this handler again with the new value. That second pass
                // computes the same rate, finds no difference and stops. For example, a typed 4.2
                // on an account in the note's currency becomes 1, and the next pass sees 1 equal
                // to 1.
                if (totalRate != rate) {
                    gridView1.SetRowCellValue(e.RowHandle, gridColumnToAccountRate, rate);
                }
            }
            else if (gridView1.GetRowCellValue(e.RowHandle, gridColumnDebitAcc).ToString().Length == 0) {
                // Rows without a debit account may carry an Amount only when the note's date is
                // before the actual data start date; on or after it, a non-zero Amount is reset to
                // 0.00 with a message.
                if (!(myCN.DocDate.CompareTo(myFiscalYear.ActualDataStartDate) < 0)) {
                    if (e.Column.FieldName == "Amount") {
                        if (!gridView1.GetRowCellValue(e.RowHandle, gridColumnAmount).Equals(0.00m)) {
                            gridView1.SetRowCellValue(e.RowHandle, gridColumnAmount, 0.00m);
                            AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_AmountResetToZero));
                            return;
                        }
                    }
                }
                return;
            }
            else {
                if (e.Column.FieldName == "Tax" && gridView1.GetRowCellValue(e.RowHandle, gridColumnTaxType).ToString().Length == 0) {
                    if (!gridView1.GetRowCellValue(e.RowHandle, gridColumnTax).Equals(0.00m)) {
                        gridView1.SetRowCellValue(e.RowHandle, gridColumnTax, 0.00m);
                        AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_SelectTaxType));
                        return;
                    }
                }
                else if (e.Column.FieldName == "Amount") {
                    DataRow row = gridView1.GetDataRow(e.RowHandle);
                    decimal amount = CYDETOR.Data.Convert.ToDecimal(row["NetAmount"]);
                    decimal knockOffAmt = CYDETOR.Data.Convert.ToDecimal(row["KnockOffAmount"]);
                    // This only warns; the Amount the user entered is kept even when NetAmount
                    // falls below KnockOffAmount.
                    if (amount < knockOffAmt) {
                        AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_NetAmountLessThanKnockoffAmount));
                    }
                }
            }
        }

        /// <summary>
        /// Project and department cannot be edited on a detail row that already carries a knock-off
        /// amount.
        /// </summary>
        private void gridView1_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e) {
            if (gridView1.FocusedColumn == gridColumnProjNo || gridView1.FocusedColumn == gridColumnDeptNo) {
                DataRow row = gridView1.GetDataRow(gridView1.FocusedRowHandle);
                if (CYDETOR.Data.Convert.ToDecimal(row["KnockOffAmount"]) > 0.00m) {
                    e.Cancel = true;
                }
            }
        }

        private void gridView1_FocusedColumnChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventArgs e) {
            ChangeTaxTypeLookupEdit();
        }

        /// <summary>
        /// Every detail button depends only on whether the grid has rows at all, not on which row
        /// is focused.
        /// </summary>
        private void gridView1_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e) {
            bool hasDetail = gridView1.RowCount > 0;
            simpleButtonDelete.Enabled = hasDetail;
            simpleButtonUp.Enabled = hasDetail;
            simpleButtonDown.Enabled = hasDetail;
            simpleButtonInsertBefore.Enabled = hasDetail;
            simpleButtonSelectAll.Enabled = hasDetail;
            simpleButtonRangeSet.Enabled = hasDetail;
            ChangeTaxTypeLookupEdit();

        }

        /// <summary>
        /// Rebinds the tax type editor to the supply list for rows marked S and to the purchase
        /// list for every other value. It does nothing when the focused row has the same marker as
        /// last time. The previous builder's handlers are unlinked first, so the two builders never
        /// stay attached together.
        /// </summary>
        private void ChangeTaxTypeLookupEdit() {
            DataRow row = gridView1.GetDataRow(gridView1.FocusedRowHandle);
            if (row == null) return;
            string supplyPurchase = row["SupplyPurchase"].ToString();
            if (supplyPurchase == myLastSupplyPurchase) return;
            if (myLastSupplyPurchase == "S") {
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypeSupplyLookupEditBuilder.UnlinkEventHandlers(repositoryItemLookUpEditTaxType);
            } else {
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypePurchaseLookupEditBuilder.UnlinkEventHandlers(repositoryItemLookUpEditTaxType);
            }
            if (supplyPurchase == "S") {
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypeSupplyLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditTaxType, myDBSetting);
            } else {
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypePurchaseLookupEditBuilder.BuildLookupEdit(repositoryItemLookUpEditTaxType, myDBSetting);
            }
            myLastSupplyPurchase = supplyPurchase;
        }

        private void simpleButtonAdd_Click(object sender, EventArgs e) {
            // Pending cell edits are committed first so the new detail is added after them.
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridView1);
            this.BeginGridUpdate();
            // The detail is added while undo capture is paused, then the row is focused by its
            // DtlKey.
            ARCNDTLEntity newDetail = myCN.NewDetail();
            this.EndGridUpdate();
            SelectRecord(newDetail.DtlKey);
        }

        private void simpleButtonDelete_Click(object sender, EventArgs e) {
            // If any selected row has a knock-off amount, the whole delete is refused and no row
            // is removed.
            int[] selectedRows = gridView1.GetSelectedRows();
            for (int i = 0; i < selectedRows.Length; i++) {
                DataRow row = gridView1.GetDataRow(selectedRows[i]);
                if (CYDETOR.Data.Convert.ToDecimal(row["KnockOffAmount"]) > 0.00m) {
                    AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_CannotDeleteDetailRecordCauseKnockoffAmount));
                    return;
                }
            }
            this.BeginGridUpdate();
            CYDETOR.TelroNex.XtraUtils.GridViewUtils.DeleteSelectedRows(gridView1);
            this.EndGridUpdate();
            gridView1.SelectRow(gridView1.FocusedRowHandle);
            gridControl1.Focus();
        }


        private void simpleButtonUp_Click(object sender, EventArgs e) {
            this.BeginGridUpdate();
            // AutoValue is turned off while rows move and turned back on afterwards.
            myCN.AutoValue = false;
            CYDETOR.XtraUtils.GridViewUtils.MoveUp(this.gridView1);
            myCN.AutoValue = true;
            this.EndGridUpdate();
            gridControl1.Focus();
        }

        private void simpleButtonDown_Click(object sender, EventArgs e) {
            this.BeginGridUpdate();
            myCN.AutoValue = false;
            CYDETOR.XtraUtils.GridViewUtils.MoveDown(this.gridView1);
            myCN.AutoValue = true;
            this.EndGridUpdate();
            gridControl1.Focus();
        }

        private void simpleButtonInsertBefore_Click(object sender, EventArgs e) {
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridView1);
            var focusedRowHandle = gridView1.FocusedRowHandle;
            // A position is forced only when a row is focused and the grid has rows. For example,
            // a focused handle of 2 gives Seq 3; otherwise the Seq assigned by NewDetail stays.
            bool pastInstalmentNotEmpty = focusedRowHandle != DevExpress.XtraGrid.GridControl.InvalidRowHandle && gridView1.RowCount > 0;
            this.BeginGridUpdate();
            ARCNDTLEntity newDetail = myCN.NewDetail();
            if (pastInstalmentNotEmpty)
                newDetail.Seq = focusedRowHandle + 1;
            this.EndGridUpdate();
            SelectRecord(newDetail.DtlKey);
        }

        private void simpleButtonSelectAll_Click(object sender, EventArgs e) {
            gridView1.SelectAll();
            gridControl1.Focus();
        }

        private void simpleButtonRangeSet_Click(object sender, EventArgs e) {
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridView1);
            // The range-set dialog opens only when at least one row is selected; both the grid
            // redraw and undo capture are suspended while it is open.
            if (gridView1.SelectedRowsCount > 0) {
                this.gridView1.BeginUpdate();
                this.BeginGridUpdate();
                using (FormARCNRangeSet frm = new FormARCNRangeSet(myCN, gridView1, myDBSetting)) {
                    frm.ShowDialog(this);
                }
                this.gridView1.EndUpdate();
                this.EndGridUpdate();
            }
            gridControl1.Focus();
        }

        /// <summary>
        /// Finds the row with the given DtlKey by scanning visible row handles and focuses it along
        /// with the first visible column. If no row matches, the focus stays where it was. The
        /// selection is then reduced to the focused row.
        /// </summary>
        private void SelectRecord(long dtlKey) {
            if (gridView1.VisibleColumns.Count > 0) {
                gridView1.FocusedColumn = gridView1.GetVisibleColumn(0);
            }
            for (int i = 0; i < gridView1.RowCount; i++) {
                DataRow row = gridView1.GetDataRow(i);
                if (System.Convert.ToInt64(row["DtlKey"]) == dtlKey) {
                    gridView1.FocusedRowHandle = i;
                    break;
                }
            }

            gridView1.ClearSelection();
            gridView1.SelectRow(gridView1.FocusedRowHandle);
            gridControl1.Focus();
        }

        /// <summary>
        /// Pauses undo capture on whichever undo helpers exist. EndGridUpdate resumes both and
        /// saves the state, so the changes in between are stored as a single state.
        /// </summary>
        private void BeginGridUpdate() {
            if (myMasterRecordUndo != null) {
                myMasterRecordUndo.PauseCapture();
            }
            if (myDetailRecordUndo != null) {
                myDetailRecordUndo.PauseCapture();
            }
        }
        private void EndGridUpdate() {
            myMasterRecordUndo.ResumeCapture();
            myDetailRecordUndo.ResumeCapture();
            myMasterRecordUndo.SaveState();
            myDetailRecordUndo.SaveState();
        }

        /// <summary>
        /// Any knock-off edit marks the form as modified.
        /// </summary>
        private void gridView2_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e) {
            myDataModified = true;
            if (e.Column.FieldName == "PaidAmt") {
                DataRow row = gridView2.GetDataRow(e.RowHandle);

                // The amount available to pay is the document's original outstanding plus what
                // this note already knocks off from it. For example, an outstanding of 300 with
                // 100 already applied leaves 400 available.
                decimal outstanding = CYDETOR.Data.Convert.ToDecimal(row["OrgOutstanding"]);
                DataRow[] knockOffRows = myCN.ARCNKnockOffTable.Select("KnockOffDocKey=" + CYDETOR.Data.Convert.ToInt64(row["DocKey"]));
                if (knockOffRows.Length > 0) {
                    outstanding += CYDETOR.Data.Convert.ToDecimal(knockOffRows[0]["Amount"]);
                }
                decimal amt = CYDETOR.Data.Convert.ToDecimal(e.Value);
                // A negative pay becomes 0. A pay above the available amount is also reset to 0,
                // with a message. For example, with 400 available, 250 leaves 150 outstanding and
                // marks the row selected.
                if (amt < 0) {
                    amt = 0;
                    gridView2.SetRowCellValue(e.RowHandle, gridColumnKOPay, 0);
                }
                else if (amt > outstanding) {
                    amt = 0;
                    gridView2.SetRowCellValue(e.RowHandle, gridColumnKOPay, amt);
                    AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_PaymentMoreThanOutstanding));
                }
                else {
                    outstanding -= amt;
                    gridView2.SetRowCellValue(e.RowHandle, gridColumnKOOutstanding, outstanding);
                    gridView2.SetRowCellValue(e.RowHandle, gridColumnKOSelect, amt > 0);
                    // Select was just set from the pay being above zero, and it decides whether
                    // the gain/loss date is defaulted or cleared.
                    if ((bool)row["Select"]) {
                        gridView2.SetRowCellValue(e.RowHandle, gridColumnGainLossDate, SetDefaultKnockOffDate(row["DocDate"]));
                    } else {
                        gridView2.SetRowCellValue(e.RowHandle, gridColumnGainLossDate, System.DBNull.Value);
                    }
                }
                UpdateUnappliedAmt();
            } else if (e.Column.FieldName == "GainLossDate") {
                DataRow row = gridView2.GetDataRow(e.RowHandle);
                // Clearing the date on a selected row drops its pay to 0, unselects it and makes
                // the gain/loss date column read-only.
                if ((bool)row["Select"] && e.Value == System.DBNull.Value) {
                    gridView2.SetRowCellValue(e.RowHandle, this.gridColumnKOPay, 0);
                    gridView2.SetRowCellValue(e.RowHandle, gridColumnKOSelect, false);
                    gridColumnGainLossDate.OptionsColumn.AllowEdit = false;
                }
            }
        }

        /// <summary>
        /// Returns today when today's date is in use. Otherwise it applies the same rule as
        /// ReadjustGainLossDate: the later of the document's date and the note's DocDate, moved up
        /// to the actual data start date when it lies between the fiscal year start period and that
        /// start.
        /// </summary>
        private DateTime SetDefaultKnockOffDate(object objDocumentDate) {
            DateTime gainLossDate;
            gainLossDate = new DateTime();  // Set default

            if (myUseTodayDate) {
                gainLossDate = DateTime.Today;
            }
            else {
                DateTime lastPrintDate = myCN.DocDate;
                DateTime actualDateStart = FiscalYear.GetOrCreate(myDBSetting).ActualDataStartDate.Date;
                DateTime fiscalYearStartPeriod = FiscalYear.GetOrCreate(myDBSetting).FiscalYearStartPeriod.Date;

                gainLossDate = System.Convert.ToDateTime(objDocumentDate);
                gainLossDate = gainLossDate.CompareTo(lastPrintDate) > 0 ? gainLossDate : lastPrintDate;
                if (gainLossDate.CompareTo(actualDateStart.Date) < 0 && gainLossDate.CompareTo(fiscalYearStartPeriod.Date) >= 0) {
                    gainLossDate = actualDateStart.Date;
                }
            }

            return gainLossDate;
        }

        /// <summary>
        /// Toggles a knock-off row using the grid's stored Select value. When that value is false,
        /// the row gets a default gain/loss date and a pay amount. When it is true, the pay is
        /// cleared to 0.00 and the gain/loss date to null.
        /// </summary>
        private void repositoryItemCheckEdit1_EditValueChanged(object sender, EventArgs e) {
            int focusedRowHandle = gridView2.FocusedRowHandle;
            if (focusedRowHandle == DevExpress.XtraGrid.GridControl.InvalidRowHandle) {
                return;
            }
            if (!(bool)gridView2.GetRowCellValue(focusedRowHandle, gridColumnKOSelect)) {
                DataRow row = gridView2.GetDataRow(focusedRowHandle);

                decimal outstanding = CYDETOR.Data.Convert.ToDecimal(row["OrgOutstanding"]);
                DataRow[] knockOffRows = myCN.ARCNKnockOffTable.Select("KnockOffDocKey=" + CYDETOR.Data.Convert.ToInt64(row["DocKey"]));
                gridView2.SetRowCellValue(focusedRowHandle, gridColumnGainLossDate, SetDefaultKnockOffDate(row["DocDate"]));

                if (knockOffRows.Length > 0) {
                    outstanding += CYDETOR.Data.Convert.ToDecimal(knockOffRows[0]["Amount"]);
                }
                // A note with no net total and no refund pays the row's full available
                // outstanding.
                if (myCN.NetTotal == 0M && myCN.RefundAmt == 0M) {
                    gridView2.SetRowCellValue(focusedRowHandle, gridColumnKOPay, outstanding);
                    UpdateUnappliedAmt();
                    return;
                }

                // Otherwise pays what remains of NetTotal minus RefundAmt after the other rows'
                // pays, up to the row's outstanding. For example, 1000 - 200 - 300 paid elsewhere
                // leaves 500, so an outstanding of 650 gets 500 and one of 400 gets 400; nothing
                // left gives 0.00.
                decimal unappliedAmt = myCN.NetTotal - myCN.RefundAmt;
                for (int rowHandle = 0; rowHandle < gridView2.RowCount; rowHandle++) {
                    if (rowHandle == focusedRowHandle) continue;
                    unappliedAmt -= CYDETOR.Data.Convert.ToDecimal(gridView2.GetRowCellValue(rowHandle, gridColumnKOPay));
                }
                if (unappliedAmt > 0) {
                    gridView2.SetRowCellValue(focusedRowHandle, gridColumnKOPay, unappliedAmt < outstanding ? unappliedAmt : outstanding);
                }
                else {
                    gridView2.SetRowCellValue(focusedRowHandle, gridColumnKOPay, 0.00M);
                }
            } else {
                gridView2.SetRowCellValue(focusedRowHandle, gridColumnKOPay, 0.00M);
                gridView2.SetRowCellValue(focusedRowHandle, gridColumnGainLossDate, System.DBNull.Value);
            }
            UpdateUnappliedAmt();
        }
    }
}
