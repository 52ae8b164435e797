/*
 * Event handlers and helpers behind the credit note edit form: the debtor grid, the detail lines
 * grid (gridView1) and the knock-off grid (gridView2). Picking a debtor loads that debtor's data,
 * sets which currency panels show, and rebuilds the knock-off table from the debtor's documents.
 * The gridView1 handlers correct exchange rates, zero amounts or tax that may not be entered, and
 * add, delete, move or range-set lines; each of those edits runs between BeginGridUpdate and
 * EndGridUpdate so it is saved as one undo state. The gridView2 handlers keep each document's paid
 * amount, outstanding, Select flag and gain/loss date in step, then refresh the unapplied amount.
 * All of them share myCN, and myFormLoading stops values from being written back to myCN while the
 * form is still loading.
 */
namespace CYDETOR.TelroNex.ARAP.ARCN
{
    using CYDETOR.Data;
    using CYDETOR.TelroNex;
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Data;
    using System.Data.SqlTypes;
    using System.Windows.Forms;
    using CYDETOR.TelroNex.Authentication;
    using CYDETOR.TelroNex.Common;
    using CYDETOR.TelroNex.Document;
    using CYDETOR.TelroNex.GL;
    using CYDETOR.TelroNex.Report;
    using CYDETOR.TelroNex.SearchFilter;
    using CYDETOR.TelroNex.XtraUtils;
    using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
    using CYDETOR.Utils;
    using DevExpress.LookAndFeel;
    using DevExpress.Skins;
    using DevExpress.Utils;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraPrinting;
    using DevExpress.XtraPrintingLinks;
    using System.Globalization;
    using System.Data.SqlClient;
    using CYDETOR.Application;
    using CYDETOR.Localization;
    using CYDETOR.TelroNex.ARAP;
    using CYDETOR.TelroNex.RegistryID.Misc;
    using FormOpenPayment = CYDETOR.TelroNex.ARAP.ARPayment.FormOpenPayment;

    public partial class FormARCNEdit : XtraForm
    {
        private void textEditTaxDocNo_KeyDown(object sender, KeyEventArgs e)
        {
            // Shift+Ctrl+T opens the tax document finder for the current document date; only a
            // dialog closed with OK replaces the tax document number.
            if (e.Shift && e.Control && (e.KeyCode == Keys.T))
            {
                using (FormFindTaxDocument document = new FormFindTaxDocument(this.myDBSetting, CYDETOR.Data.Convert.ToDateTime(this.dateEditDocDate.EditValue)))
                {
                    if (document.ShowDialog() == DialogResult.OK)
                    {
                        this.textEditTaxDocNo.Text = document.FindResult;
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the knock-off grid's source from the debtor's document list. A cancelled credit
        /// note gets no grid data, so nothing can be knocked off.
        /// </summary>
        private void ShowKnockOffDocuments(ARCNDebtorData d)
        {
            if (!this.myCN.Cancelled)
            {
                DataRow row;
                // Rows are filled below by column index 0 to 11, so this column order must match
                // those assignments.
                DataTable table = new DataTable("KnockOff");
                table.Columns.Add("Type", typeof(string));
                table.Columns.Add("DocKey", typeof(long));
                table.Columns.Add("DocDate", typeof(DateTime));
                table.Columns.Add("DocNo", typeof(string));
                table.Columns.Add("OrgAmt", typeof(decimal));
                table.Columns.Add("Outstanding", typeof(decimal));
                table.Columns.Add("PaidAmt", typeof(decimal));
                table.Columns.Add("OrgOutstanding", typeof(decimal));
                table.Columns.Add("DueDate", typeof(DateTime));
                table.Columns.Add("Select", typeof(bool));
                table.Columns.Add("GainLossDate", typeof(DateTime));
                table.Columns.Add("BadDebtType", typeof(string));
                // Set of documents this credit note already knocks off, keyed on KnockOffDocKey.
                // Only the first row for each key is stored, and it is used only to test whether a
                // key is present.
                IDictionary dictionary = new Hashtable();
                foreach (DataRow knockOffRow in this.myCN.ARCNKnockOffTable.Rows)
                {
                    // Reading fields of a deleted DataRow throws in ADO.NET, so deleted knock-off
                    // rows are skipped.
                    if (knockOffRow.RowState != DataRowState.Deleted)
                    {
                        long key = CYDETOR.Data.Convert.ToInt64(knockOffRow["KnockOffDocKey"]);
                        if (!dictionary.Contains(key))
                        {
                            dictionary[key] = knockOffRow;
                        }
                    }
                }
                foreach (DataRow documentRow in d.Documents.Rows)
                {
                    long docKey = CYDETOR.Data.Convert.ToInt64(documentRow["DocKey"]);
                    // A document is listed if it still has something outstanding or is already
                    // knocked off here. For example, a document with Outstanding 0 whose key is in
                    // the set stays visible so its knock-off can be edited, while one with
                    // Outstanding 0 that is not in the set is left out.
                    if ((CYDETOR.Data.Convert.ToDecimal(documentRow["Outstanding"]) > 0M) || dictionary.Contains(docKey))
                    {
                        row = table.NewRow();
                        row[0] = documentRow["Type"];
                        row[1] = documentRow["DocKey"];
                        row[2] = documentRow["DocDate"];
                        row[3] = documentRow["DocNo"];
                        row[4] = documentRow["NetTotal"];
                        row[5] = documentRow["Outstanding"];
                        // Every row starts with PaidAmt 0 and Select false, even for documents
                        // already in the knock-off set. OrgOutstanding keeps the starting
                        // outstanding, which gridView2_CellValueChanged uses as the base when
                        // recomputing Outstanding.
                        row[6] = 0;
                        row[7] = documentRow["Outstanding"];
                        row[8] = documentRow["DueDate"];
                        row[9] = false;
                        row[10] = DBNull.Value;
                        row[11] = documentRow["BadDebtType"];
                        table.Rows.Add(row);
                    }
                }
                // Marks the freshly built rows as Unchanged before binding, so only later grid
                // edits show up as row changes.
                table.AcceptChanges();
                this.gridControl2.DataSource = table;
            }
            else
            {
                this.gridControl2.DataSource = null;
            }
        }

        private void checkEditIsJournal_EditValueChanged(object sender, EventArgs e)
        {
            // The document number format lookup and, further down, the journal type lookup are
            // both rebound from the journal entry or the credit note builders, depending on the
            // check box.
            if (this.checkEditIsJournal.Checked)
            {
                DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).JournalEntryDocNoFormatLookupEditBuilder.BuildLookupEdit(this.lookUpEditDocNoFormat.Properties, this.myDBSetting);
            }
            else
            {
                DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).CreditNoteDocNoFormatLookupEditBuilder.BuildLookupEdit(this.lookUpEditDocNoFormat.Properties, this.myDBSetting);
            }
            // While the form is loading, the check box only switches the lookups and is not copied
            // into myCN.IsJournal.
            if (!this.myFormLoading)
            {
                this.myCN.IsJournal = this.checkEditIsJournal.Checked;
            }
            // The caption is refreshed only for a new document.
            if (this.myFormAction == ARCNFormAction.New)
            {
                this.SetWindowCaption();
            }
            if (this.checkEditIsJournal.Checked)
            {
                DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).JournalTypeForJournalEntryOnlyLookupEditBuilder.BuildLookupEdit(this.lookUpEditJournalType.Properties, this.myDBSetting);
            }
            else
            {
                DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).JournalTypeForARCNLookupEditBuilder.BuildLookupEdit(this.lookUpEditJournalType.Properties, this.myDBSetting);
            }
        }

        private void lookUpEditDebtorCode_EditValueChanged(object sender, EventArgs e)
        {
            // SetPanelToTaxCurrency runs before the branch, so it happens for both an empty and a
            // filled-in debtor code.
            this.SetPanelToTaxCurrency();
            string strNewCode = this.lookUpEditDebtorCode.EditValue.ToString();
            // An empty code clears the company name, hides both currency panels, empties the
            // knock-off grid and filters both currency lookups back to the local currency.
            if (strNewCode.Length == 0)
            {
                this.labelCompanyName.Text = "";
                this.panelCurrency.Visible = false;
                this.panelLocalFigures.Visible = false;
                this.gridControl2.DataSource = null;
                if (this.myPurchaseCurrencyLookupEdit != null)
                {
                    this.myPurchaseCurrencyLookupEdit.FilterCurrency(this.myCN.GeneralSetting.LocalCurrencyCode);
                }
                if (this.mySalesCurrencyLookupEdit != null)
                {
                    this.mySalesCurrencyLookupEdit.FilterCurrency(this.myCN.GeneralSetting.LocalCurrencyCode);
                }
            }
            else
            {
                try
                {
                    // Debtor data is read for the credit note's document date, and the knock-off
                    // documents are built from that result.
                    ARCNDebtorData d = ARCNDataAccess.Create(this.myDBSetting).GetDebtorData(strNewCode, this.myCN.DocDate);
                    this.labelCompanyName.Text = d.CompanyName;
                    // The foreign currency and local figure panels appear only when the debtor's
                    // currency differs from the local currency code.
                    this.panelCurrency.Visible = d.CurrencyCode != this.myCN.GeneralSetting.LocalCurrencyCode;
                    this.panelLocalFigures.Visible = d.CurrencyCode != this.myCN.GeneralSetting.LocalCurrencyCode;
                    this.ShowKnockOffDocuments(d);
                    if (this.myPurchaseCurrencyLookupEdit != null)
                    {
                        this.myPurchaseCurrencyLookupEdit.FilterCurrency(d.CurrencyCode);
                    }
                    if (this.mySalesCurrencyLookupEdit != null)
                    {
                        this.mySalesCurrencyLookupEdit.FilterCurrency(d.CurrencyCode);
                    }
                    if (!this.myFormLoading)
                    {
                        // The debtor code is assigned between the Disable and Enable calls for
                        // applying capital goods tax codes, and only when the form is not loading.
                        this.myCN.DisableApplyCapitalGoodsTaxCode();
                        this.myCN.DebtorCode = strNewCode;
                        this.myCN.EnableApplyCapitalGoodsTaxCode();
                        // The offer to open existing credit notes appears only while the header
                        // row is still newly added (not yet saved) and the debtor has at least one
                        // credit note with an unapplied balance.
                        if ((this.myCN.ARCNTable.Rows[0].RowState == DataRowState.Added) && this.HasUnappliedCreditNote(strNewCode))
                        {
                            using (FormOpenPayment payment = new FormOpenPayment(this.myDBSetting, strNewCode))
                            {
                                if (payment.ShowDialog(this) == DialogResult.OK)
                                {
                                    // OK opens the chosen existing document through
                                    // FormARCNCmd.EditDocument. If the dialog also asks for it,
                                    // this form then closes with DialogResult.Abort.
                                    FormARCNCmd.EditDocument(myDBSetting, payment.DocKey);
                                    if (payment.ClosePaymentEdit)
                                    {
                                        base.DialogResult = DialogResult.Abort;
                                        base.Close();
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception exception)
                {
                    // Any failure while loading the debtor is shown as a message and not rethrown,
                    // so updates made before the failing step stay on screen.
                    AppMessage.ShowErrorMessage(this, exception.Message);
                }
            }
        }

        /// <summary>
        /// Returns true when the debtor has at least one non-cancelled credit note whose NetTotal
        /// minus KnockOffAmt minus RefundAmt is above zero. For example, 500 - 300 - 200 = 0 is not
        /// counted, while 500 - 300 - 100 = 100 is. The debtor code goes in as a SQL parameter.
        /// </summary>
        private bool HasUnappliedCreditNote(string debtor)
        {
            SqlConnection item = new SqlConnection(this.myDBSetting.ConnectionString);
            SqlCommand command = new SqlCommand("SELECT COUNT(*) FROM ARCN WHERE DebtorCode=@Debtor AND Cancelled='F' AND NetTotal-KnockOffAmt-RefundAmt>0", item);
            command.Parameters.AddWithValue("@Debtor", debtor);
            item.Open();
            bool flag = ((int)command.ExecuteScalar()) > 0;
            item.Close();
            return flag;
        }

        private void dateEditDocDate_Validated(object sender, EventArgs e)
        {
            // The past-CN label wins over the YTD-CN label when both flags are set; when neither
            // is set the label is hidden.
            if (this.myCN.IsPastCN)
            {
                this.labelPastCN.Text = Localizer.GetString(ARAPStringId.Code_PastCN, new object[0]);
                this.labelPastCN.Visible = true;
            }
            else if (this.myCN.IsYTDCN)
            {
                this.labelPastCN.Text = Localizer.GetString(ARAPStringId.Code_YTDCN, new object[0]);
                this.labelPastCN.Visible = true;
            }
            else
            {
                this.labelPastCN.Visible = false;
            }
            if (this.myCN != null)
            {
                // The tax type column can be edited only if the credit note allows running tax
                // type and the user holds the edit-tax-type access right.
                bool flag = this.myCN.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.Right_EditTaxType.ToString());
                this.gridColumnTaxType.OptionsColumn.AllowEdit = this.myCN.IsAllowRunTaxType && flag;
                string strTaxTypeDisplayName = this.myReg.GetString(new TaxTypeDisplayName());
                this.lblTaxDateDisplay.Visible = this.myCN.TaxDate.HasValue;
                if (this.myCN.TaxDate.HasValue)
                {
                    // The tax date is shown in dd/MM/yyyy with the invariant culture, after the
                    // display name of the registry's tax type.
                    this.lblTaxDateDisplay.Text = Localizer.GetString(ARAPStringId.Code_TaxDateDisplay, new object[] { strTaxTypeDisplayName, ((DateTime) this.myCN.TaxDate).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture) });
                }
            }
            // Both steps depend on the document date, so they follow every validated date change.
            this.SetWindowCaption();
            this.ReadjustGainLossDate();
        }

        /// <summary>
        /// Recomputes the gain/loss date of every selected knock-off row after the document date
        /// changes. Nothing happens during form load, with no grid data, or when today's date is
        /// used. Unselected rows keep their value.
        /// </summary>
        private void ReadjustGainLossDate()
        {
            if (!this.myFormLoading)
            {
                DataTable dataSource = (DataTable) this.gridControl2.DataSource;
                if (dataSource != null)
                {
                    DateTime cnDate = this.myCN.DocDate;
                    DateTime actualDataStartDate = FiscalYear.GetOrCreate(this.myDBSetting).ActualDataStartDate.Date;
                    DateTime fiscalYearStartDate = FiscalYear.GetOrCreate(this.myDBSetting).FiscalYearStartPeriod.Date;
                    foreach (DataRow row in dataSource.Rows)
                    {
                        if (!this.myUseTodayDate && ((bool) row["Select"]))
                        {
                            DateTime documentDate = System.Convert.ToDateTime(row["DocDate"]);
                            // The candidate date is the later of the document date and the credit
                            // note date. If it falls before the actual data start date but on or
                            // after the fiscal year start, it moves forward to the actual data
                            // start. For example, with the fiscal year starting on day 1, actual
                            // data on day 60, a document on day 10 and the credit note on day 45,
                            // day 45 falls in that gap, so day 60 is used. This is the same rule
                            // as SetDefaultKnockOffDate.
                            DateTime gainLossDate = documentDate.CompareTo(cnDate) > 0 ? documentDate : cnDate;
                            if ((gainLossDate.CompareTo(actualDataStartDate) < 0) && (gainLossDate.CompareTo(fiscalYearStartDate) >= 0))
                            {
                                gainLossDate = actualDataStartDate;
                            }
                            row["GainLossDate"] = gainLossDate;
                        }
                    }
                }
            }
        }

        private void barButtonItem3_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Opens the editor for the most-recently-used description items.
            this.myMRUHelperDescription.EditMRUItems();
        }

        private void gridView1_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // The first branch handles rate edits, the second any edit on a line with no debit
            // account, and the last any other edit on a line with an account. A rate edit on a
            // line with no account matches neither of the later branches and does nothing.
            if (e.Column.FieldName == "ToAccountRate")
            {
                string accNo = this.gridView1.GetRowCellValue(e.RowHandle, this.gridColumnDebitAcc).ToString();
                if (accNo.Length != 0)
                {
                    // Finds the account's currency by a linear scan of the normal account lookup
                    // table. If the account is not found, fromCurrency stays empty and matches
                    // neither case below.
                    DataTable dataTable = DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).NormalAccountLookupEditBuilder.GetDataTable();
                    string fromCurrency = "";
                    foreach (DataRow row in dataTable.Rows)
                    {
                        if (row["AccNo"].Equals(accNo))
                        {
                            fromCurrency = row["CurrencyCode"].ToString();
                            break;
                        }
                    }
                    string tcCurrCode = this.myCN.CurrencyCode;
                    decimal val = CYDETOR.Data.Convert.ToDecimal(e.Value);
                    decimal corrRate = val;
                    // An account in the credit note's own currency always gets rate 1, and an
                    // account in local currency gets the credit note's currency rate. Any other
                    // account keeps the typed rate.
                    if (fromCurrency == tcCurrCode)
                    {
                        corrRate = 1M;
                    }
                    else if (fromCurrency == this.myCN.GeneralSetting.LocalCurrencyCode)
                    {
                        corrRate = this.myCN.CurrencyRate;
                    }
                    // A zero or negative rate is replaced from the currency table at the document
                    // date. When the tax base currency code is "MYR", the bank-sell rate is used,
                    // otherwise the bank-buy rate. An empty registry value counts as the local
                    // currency code. A failed lookup is ignored and leaves the rate as it was.
                    if (corrRate <= 0M)
                    {
                        try
                        {
                            string strTaxBaseCurrencyCode = this.myReg.GetString(new TaxBaseCurrencyCode());
                            if (strTaxBaseCurrencyCode.Length == 0)
                            {
                                strTaxBaseCurrencyCode = this.myCN.GeneralSetting.LocalCurrencyCode;
                            }
                            corrRate = (strTaxBaseCurrencyCode == "MYR") ? Currency.Create(this.myDBSetting).GetBankSellCurrencyToCurrency(tcCurrCode, fromCurrency, this.myCN.DocDate) : Currency.Create(this.myDBSetting).GetBankBuyCurrencyToCurrency(tcCurrCode, fromCurrency, this.myCN.DocDate);
                        }
                        catch (Exception)
                        {
                        }
                    }
                    // The cell is written only when the rate changed. This matters because a later
                    // pass through this handler then finds the value equal to corrRate and writes
                    // nothing more.
                    if (val != corrRate)
                    {
                        this.gridView1.SetRowCellValue(e.RowHandle, this.gridColumnToAccountRate, corrRate);
                    }
                    return;
                }
            }
            else if (this.gridView1.GetRowCellValue(e.RowHandle, this.gridColumnDebitAcc).ToString().Length == 0)
            {
                // On a line with no debit account, a nonzero amount is reset to 0 with a message,
                // but only when the document date is on or after the actual data start date. Older
                // documents may keep such amounts.
                if ((this.myCN.DocDate.CompareTo(this.myFiscalYear.ActualDataStartDate) >= 0) && ((e.Column.FieldName == "Amount") && !this.gridView1.GetRowCellValue(e.RowHandle, this.gridColumnAmount).Equals((decimal) 0)))
                {
                    this.gridView1.SetRowCellValue(e.RowHandle, this.gridColumnAmount, 0M);
                    AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_AmountResetToZero, new object[0]));
                }
            }
            else
            {
                // Tax entered without a tax type is reset to 0 with a message. An amount edit only
                // warns when NetAmount falls below the line's KnockOffAmount and keeps the new
                // amount.
                if (((e.Column.FieldName == "Tax") && (this.gridView1.GetRowCellValue(e.RowHandle, this.gridColumnTaxType).ToString().Length == 0)) && !this.gridView1.GetRowCellValue(e.RowHandle, this.gridColumnTax).Equals((decimal) 0))
                {
                    this.gridView1.SetRowCellValue(e.RowHandle, this.gridColumnTax, 0M);
                    AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_SelectTaxType, new object[0]));
                }
                else if (e.Column.FieldName == "Amount")
                {
                    DataRow dataRow = this.gridView1.GetDataRow(e.RowHandle);
                    decimal d = CYDETOR.Data.Convert.ToDecimal(dataRow["KnockOffAmount"]);
                    if (CYDETOR.Data.Convert.ToDecimal(dataRow["NetAmount"]) < d)
                    {
                        AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_NetAmountLessThanKnockoffAmount, new object[0]));
                    }
                }
            }
        }

        private void gridView1_ShowingEditor(object sender, CancelEventArgs e)
        {
            // Project and department cannot be edited on a line that already carries a knock-off
            // amount.
            if ((this.gridView1.FocusedColumn == this.gridColumnProjNo) || (this.gridView1.FocusedColumn == this.gridColumnDeptNo))
            {
                DataRow dataRow = this.gridView1.GetDataRow(this.gridView1.FocusedRowHandle);
                if (CYDETOR.Data.Convert.ToDecimal(dataRow["KnockOffAmount"]) > 0M)
                {
                    e.Cancel = true;
                }
            }
        }

        private void gridView1_FocusedColumnChanged(object sender, FocusedColumnChangedEventArgs e)
        {
            this.ChangeTaxTypeLookupEdit();
        }

        private void gridView1_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // All the row-action buttons are enabled only while the grid has at least one row.
            bool flag = this.gridView1.RowCount > 0;
            this.simpleButtonDelete.Enabled = flag;
            this.simpleButtonUp.Enabled = flag;
            this.simpleButtonDown.Enabled = flag;
            this.simpleButtonInsertBefore.Enabled = flag;
            this.simpleButtonSelectAll.Enabled = flag;
            this.simpleButtonRangeSet.Enabled = flag;
            this.ChangeTaxTypeLookupEdit();
        }

        /// <summary>
        /// Rebinds the tax type cell editor to the supply or purchase tax type list to match the
        /// focused line's SupplyPurchase value. Only "S" selects supply; any other value, including
        /// empty, selects purchase.
        /// </summary>
        private void ChangeTaxTypeLookupEdit()
        {
            DataRow dataRow = this.gridView1.GetDataRow(this.gridView1.FocusedRowHandle);
            if (dataRow != null)
            {
                string str = dataRow["SupplyPurchase"].ToString();
                // Rebinding happens only when the value differs from the one last bound. The
                // previous builder's event handlers are unlinked first, so both builders are never
                // attached to the shared repository item at once.
                if (str != this.myLastSupplyPurchase)
                {
                    if (this.myLastSupplyPurchase == "S")
                    {
                        DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).TaxTypeSupplyLookupEditBuilder.UnlinkEventHandlers(this.repositoryItemLookUpEditTaxType);
                    }
                    else
                    {
                        DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).TaxTypePurchaseLookupEditBuilder.UnlinkEventHandlers(this.repositoryItemLookUpEditTaxType);
                    }
                    if (str == "S")
                    {
                        DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).TaxTypeSupplyLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditTaxType, this.myDBSetting);
                    }
                    else
                    {
                        DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).TaxTypePurchaseLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditTaxType, this.myDBSetting);
                    }
                    this.myLastSupplyPurchase = str;
                }
            }
        }

        private void simpleButtonAdd_Click(object sender, EventArgs e)
        {
            // The new detail is created inside the paused undo window, so adding it is saved as a
            // single undo state. It is then found and focused by its DtlKey.
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.gridView1);
            this.BeginGridUpdate();
            ARCNDTLEntity entity = this.myCN.NewDetail();
            this.EndGridUpdate();
            this.SelectRecord(entity.DtlKey);
        }

        private void simpleButtonDelete_Click(object sender, EventArgs e)
        {
            // Every selected line is checked before anything is deleted. A single line with a
            // knock-off amount above 0 cancels the whole delete with a message.
            int[] selectedRows = this.gridView1.GetSelectedRows();
            for (int i = 0; i < selectedRows.Length; i++)
            {
                DataRow dataRow = this.gridView1.GetDataRow(selectedRows[i]);
                decimal d = CYDETOR.Data.Convert.ToDecimal(dataRow["KnockOffAmount"]);
                if (d > 0M)
                {
                    AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_CannotDeleteDetailRecordCauseKnockoffAmount, new object[0]));
                    return;
                }
            }
            this.BeginGridUpdate();
            GridViewUtils.DeleteSelectedRows(this.gridView1);
            this.EndGridUpdate();
            this.gridView1.SelectRow(this.gridView1.FocusedRowHandle);
            this.gridControl1.Focus();
        }

        private void simpleButtonUp_Click(object sender, EventArgs e)
        {
            this.BeginGridUpdate();
            // AutoValue is off only while the row moves and is restored before the undo state is
            // saved.
            this.myCN.AutoValue = false;
            CYDETOR.XtraUtils.GridViewUtils.MoveUp(this.gridView1);
            this.myCN.AutoValue = true;
            this.EndGridUpdate();
            this.gridControl1.Focus();
        }

        private void simpleButtonDown_Click(object sender, EventArgs e)
        {
            this.BeginGridUpdate();
            this.myCN.AutoValue = false;
            CYDETOR.XtraUtils.GridViewUtils.MoveDown(this.gridView1);
            this.myCN.AutoValue = true;
            this.EndGridUpdate();
            this.gridControl1.Focus();
        }

        private void simpleButtonInsertBefore_Click(object sender, EventArgs e)
        {
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.gridView1);
            int focusedRowHandle = this.gridView1.FocusedRowHandle;
            // int.MinValue is treated as "no focused row". The new detail's Seq is set only when a
            // row is focused and the grid has rows.
            bool flag = (focusedRowHandle != int.MinValue) && (this.gridView1.RowCount > 0);
            this.BeginGridUpdate();
            ARCNDTLEntity entity = this.myCN.NewDetail();
            if (flag)
            {
                // The sequence comes from the focused row handle plus one, so with row handle 2
                // focused the new detail gets Seq 3.
                entity.Seq = focusedRowHandle + 1;
            }
            this.EndGridUpdate();
            this.SelectRecord(entity.DtlKey);
        }

        private void simpleButtonSelectAll_Click(object sender, EventArgs e)
        {
            this.gridView1.SelectAll();
            this.gridControl1.Focus();
        }

        private void simpleButtonRangeSet_Click(object sender, EventArgs e)
        {
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.gridView1);
            if (this.gridView1.SelectedRowsCount > 0)
            {
                // The grid's own update lock and the undo pause both wrap the modal range-set
                // dialog. The grid lock is released before undo capture resumes and saves.
                this.gridView1.BeginUpdate();
                this.BeginGridUpdate();
                using (FormARCNRangeSet set = new FormARCNRangeSet(this.myCN, this.gridView1, this.myDBSetting))
                {
                    set.ShowDialog(this);
                }
                this.gridView1.EndUpdate();
                this.EndGridUpdate();
            }
            this.gridControl1.Focus();
        }

        /// <summary>
        /// Focuses the first visible column and the row whose DtlKey matches, searching row handles
        /// 0 to RowCount - 1. If no row matches, the focus stays where it was. The selection is
        /// then reduced to the focused row.
        /// </summary>
        private void SelectRecord(long dtlKey)
        {
            if (this.gridView1.VisibleColumns.Count > 0)
            {
                this.gridView1.FocusedColumn = this.gridView1.GetVisibleColumn(0);
            }
            for (int i = 0; i < this.gridView1.RowCount; i++)
            {
                DataRow dataRow = this.gridView1.GetDataRow(i);
                if (System.Convert.ToInt64(dataRow["DtlKey"]) == dtlKey)
                {
                    this.gridView1.FocusedRowHandle = i;
                    break;
                }
            }
            this.gridView1.ClearSelection();
            this.gridView1.SelectRow(this.gridView1.FocusedRowHandle);
            this.gridControl1.Focus();
        }

        /// <summary>
        /// Pauses capture on whichever undo recorders exist, so a grid change made in several steps
        /// is not recorded step by step.
        /// </summary>
        private void BeginGridUpdate()
        {
            if (this.myMasterRecordUndo != null)
            {
                this.myMasterRecordUndo.PauseCapture();
            }
            if (this.myDetailRecordUndo != null)
            {
                this.myDetailRecordUndo.PauseCapture();
            }
        }

        /// <summary>
        /// Resumes both recorders and saves their current state, so everything done since
        /// BeginGridUpdate becomes one undo entry. Every BeginGridUpdate in this file is followed
        /// by this call.
        /// </summary>
        private void EndGridUpdate()
        {
            this.myMasterRecordUndo.ResumeCapture();
            this.myDetailRecordUndo.ResumeCapture();
            this.myMasterRecordUndo.SaveState();
            this.myDetailRecordUndo.SaveState();
        }

        private void gridView2_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // Any knock-off grid edit marks the form as modified.
            this.myDataModified = true;
            if (e.Column.FieldName == "PaidAmt")
            {
                DataRow dataRow = this.gridView2.GetDataRow(e.RowHandle);
                // The cap for a payment is the document's starting outstanding plus what this
                // credit note already knocks off from it, taken from the first matching knock-off
                // row. For example, 300 outstanding plus an existing 200 knock-off allows up to
                // 500, and paying 450 leaves 50 outstanding.
                decimal num = CYDETOR.Data.Convert.ToDecimal(dataRow["OrgOutstanding"]);
                DataRow[] rowArray = this.myCN.ARCNKnockOffTable.Select("KnockOffDocKey=" + CYDETOR.Data.Convert.ToInt64(dataRow["DocKey"]));
                if (rowArray.Length != 0)
                {
                    num += CYDETOR.Data.Convert.ToDecimal(rowArray[0]["Amount"]);
                }
                decimal d = CYDETOR.Data.Convert.ToDecimal(e.Value);
                // A negative amount, or one above the cap (which also shows a message), is set
                // back to 0 through the same cell. Writing the cell again runs the zero case
                // through this handler, which restores the outstanding and clears Select.
                if (d < 0M)
                {
                    d = 0M;
                    this.gridView2.SetRowCellValue(e.RowHandle, this.gridColumnKOPay, 0);
                }
                else if (d > num)
                {
                    d = 0M;
                    this.gridView2.SetRowCellValue(e.RowHandle, this.gridColumnKOPay, d);
                    AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_PaymentMoreThanOutstanding, new object[0]));
                }
                else
                {
                    num -= d;
                    this.gridView2.SetRowCellValue(e.RowHandle, this.gridColumnKOOutstanding, num);
                    // Select follows whether anything is paid. The Select value is read back after
                    // it is set, so a paid row gets a default gain/loss date and an unpaid row
                    // gets none.
                    this.gridView2.SetRowCellValue(e.RowHandle, this.gridColumnKOSelect, d > 0M);
                    if ((bool) dataRow["Select"])
                    {
                        this.gridView2.SetRowCellValue(e.RowHandle, this.gridColumnGainLossDate, this.SetDefaultKnockOffDate(dataRow["DocDate"]));
                    }
                    else
                    {
                        this.gridView2.SetRowCellValue(e.RowHandle, this.gridColumnGainLossDate, DBNull.Value);
                    }
                }
                // The unapplied amount is recomputed after every PaidAmt edit, including the reset
                // cases.
                this.UpdateUnappliedAmt();
            }
            else if (((e.Column.FieldName == "GainLossDate") && ((bool) this.gridView2.GetDataRow(e.RowHandle)["Select"])) && (e.Value == DBNull.Value))
            {
                this.gridView2.SetRowCellValue(e.RowHandle, this.gridColumnKOPay, 0);
                this.gridView2.SetRowCellValue(e.RowHandle, this.gridColumnKOSelect, false);
                this.gridColumnGainLossDate.OptionsColumn.AllowEdit = false;
            }
        }

        /// <summary>
        /// Gives the default gain/loss date for a document: today when myUseTodayDate is set,
        /// otherwise the later of document and credit note date, moved to the actual data start
        /// date when it falls between the fiscal year start and that date.
        /// </summary>
        private DateTime SetDefaultKnockOffDate(object objDocumentDate)
        {
            DateTime knockOffDate;
            knockOffDate = new DateTime();
            if (this.myUseTodayDate)
            {
                knockOffDate = DateTime.Today;
            }
            else
            {
                DateTime cnDate = this.myCN.DocDate;
                DateTime actualDataStartDate = FiscalYear.GetOrCreate(this.myDBSetting).ActualDataStartDate.Date;
                DateTime fiscalYearStartDate = FiscalYear.GetOrCreate(this.myDBSetting).FiscalYearStartPeriod.Date;
                DateTime documentDate = System.Convert.ToDateTime(objDocumentDate);
                DateTime defaultDate = documentDate.CompareTo(cnDate) > 0 ? documentDate : cnDate;
                if ((defaultDate.CompareTo(actualDataStartDate) < 0) && (defaultDate.CompareTo(fiscalYearStartDate) >= 0))
                {
                    defaultDate = actualDataStartDate;
                }
                knockOffDate = defaultDate;
            }
            return knockOffDate;
        }

        private void repositoryItemCheckEdit1_EditValueChanged(object sender, EventArgs e)
        {
            // Handles a click on the select check box. The cell value read here is taken as the
            // state before the click: false fills in a payment and a default gain/loss date, true
            // clears both.
            int focusedRowHandle = this.gridView2.FocusedRowHandle;
            if (focusedRowHandle != int.MinValue)
            {
                if (!(bool) this.gridView2.GetRowCellValue(focusedRowHandle, this.gridColumnKOSelect))
                {
                    DataRow dataRow = this.gridView2.GetDataRow(focusedRowHandle);
                    // The payable amount is built the same way as the cap in
                    // gridView2_CellValueChanged: starting outstanding plus this credit note's
                    // existing knock-off for the document.
                    decimal val = CYDETOR.Data.Convert.ToDecimal(dataRow["OrgOutstanding"]);
                    DataRow[] rowArray = this.myCN.ARCNKnockOffTable.Select("KnockOffDocKey=" + CYDETOR.Data.Convert.ToInt64(dataRow["DocKey"]));
                    this.gridView2.SetRowCellValue(focusedRowHandle, this.gridColumnGainLossDate, this.SetDefaultKnockOffDate(dataRow["DocDate"]));
                    if (rowArray.Length != 0)
                    {
                        val += CYDETOR.Data.Convert.ToDecimal(rowArray[0]["Amount"]);
                    }
                    // When the credit note has neither a net total nor a refund yet, the whole
                    // payable amount is paid, with no limit from other rows.
                    if ((this.myCN.NetTotal == 0M) && (this.myCN.RefundAmt == 0M))
                    {
                        this.gridView2.SetRowCellValue(focusedRowHandle, this.gridColumnKOPay, val);
                        this.UpdateUnappliedAmt();
                        return;
                    }
                    // Otherwise the unapplied balance is NetTotal minus RefundAmt minus what every
                    // other row pays. The row gets the smaller of that balance and its payable
                    // amount, or 0 if nothing is left. For example, 1000 - 100 - 600 leaves 300,
                    // so a document with 500 payable gets 300.
                    decimal unappliedAmt = this.myCN.NetTotal - this.myCN.RefundAmt;
                    for (int i = 0; i < this.gridView2.RowCount; i++)
                    {
                        if (i != focusedRowHandle)
                        {
                            unappliedAmt -= CYDETOR.Data.Convert.ToDecimal(this.gridView2.GetRowCellValue(i, this.gridColumnKOPay));
                        }
                    }
                    if (unappliedAmt > 0M)
                    {
                        this.gridView2.SetRowCellValue(focusedRowHandle, this.gridColumnKOPay, Math.Min(unappliedAmt, val));
                    }
                    else
                    {
                        this.gridView2.SetRowCellValue(focusedRowHandle, this.gridColumnKOPay, 0M);
                    }
                }
                else
                {
                    this.gridView2.SetRowCellValue(focusedRowHandle, this.gridColumnKOPay, 0M);
                    this.gridView2.SetRowCellValue(focusedRowHandle, this.gridColumnGainLossDate, DBNull.Value);
                }
                // Reached after both the paying and the clearing path, so the unapplied amount
                // reflects the new state.
                this.UpdateUnappliedAmt();
            }
        }
    }
}
