/*
 * Keeps a payment's detail grid (gridView1) and its knock-off grid (gridControl2/gridView2) in
 * step with the payment document and with each other. Choosing a debtor loads its documents
 * through ShowKnockOffDocuments into myKnockOffTable. Edits to knock-off rows go through
 * mydtKnockOff_ColumnChanged, which limits PaidAmt and DiscountAmt to what is outstanding and
 * refreshes the unapplied amount. Two pieces of shared state set the order of events.
 * myFormLoading lets handlers refresh the screen without writing back to myPayment.
 * mySelectedDepositDocKey is set while a payment method is changing and is read once the new value
 * is committed. Script hooks "WithDiscount" and "OnKnockOffColumnChanged" let scripts adjust rows.
 */
#region Imports

using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.ARAP.ARCN;
using CYDETOR.TelroNex.Scripting;

#endregion

namespace CYDETOR.TelroNex.ARAP.ARPayment
{
    public partial class FormARPaymentEdit : XtraForm
    {
        #region Event Handler

        /// <summary>
        /// Occur when column in 'Knock Off' grid changed.
        /// </summary>
        private void mydtKnockOff_ColumnChanged(object sender, System.Data.DataColumnChangeEventArgs e)
        {
            // When column-change handling is turned off, the handler returns before setting the
            // modified flag, validating or running the script.
            if (this.IsColumnChangedDisable())
                return;

            this.myDataModified = true;
            if (e.Column.ColumnName == "PaidAmt")
            {
                // The limit for PaidAmt is OrgOutstanding minus this row's discount, plus what
                // this payment already knocks off on the same document (Amount + DiscountAmt).
                // Example: OrgOutstanding 100, DiscountAmt 5 and an existing knock-off of 30 give
                // a limit of 125; entering 40 leaves Outstanding 85.
                decimal outstanding = (Decimal)CYDETOR.Data.Convert.ToDecimal(e.Row["OrgOutstanding"]) - (Decimal)CYDETOR.Data.Convert.ToDecimal(e.Row["DiscountAmt"]);
                // Only the first matching knock-off row of this payment is used.
                System.Data.DataRow[] paymentKnockOffRows = myPayment.ARPaymentKnockOffTable.Select("KnockOffDocKey=" + CYDETOR.Data.Convert.ToInt64(e.Row["DocKey"]));
                if (paymentKnockOffRows.Length > 0)
                    outstanding += (Decimal)CYDETOR.Data.Convert.ToDecimal(paymentKnockOffRows[0]["Amount"]) + (Decimal)CYDETOR.Data.Convert.ToDecimal(paymentKnockOffRows[0]["DiscountAmt"]);

                decimal paidAmt = CYDETOR.Data.Convert.ToDecimal(e.Row["PaidAmt"]);
                // Writing 0 back to e.Row raises the table's column change again. The handler then
                // re-enters with PaidAmt 0, takes the last branch and resets Outstanding, Select
                // and GainLossDate.
                if (paidAmt < 0)
                {
                    e.Row["PaidAmt"] = 0;
                }
                else if (paidAmt > outstanding)
                {
                    e.Row["PaidAmt"] = 0;
                    AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_PaymentMoreThanOutstanding));
                }
                else
                {
                    outstanding = outstanding - paidAmt;
                    e.Row["Outstanding"] = outstanding;
                    // Select is set before GainLossDate, so the GainLossDate branch, reached when
                    // that write re-enters, sees the new Select value.
                    e.Row["Select"] = paidAmt > 0;
                    if ((bool)e.Row["Select"])
                        e.Row["GainLossDate"] = this.SetDefaultKnockOffDate(e.Row["DocDate"]);
                    else
                        e.Row["GainLossDate"] = System.DBNull.Value;

                }
                // Runs after every PaidAmt edit, including ones reset to 0.
                UpdateUnappliedAmt();
            }
            else if (e.Column.ColumnName == "DiscountAmt")
            {
                // Mirrors the PaidAmt limit with the roles swapped: OrgOutstanding 100, PaidAmt 60
                // and an existing knock-off of 30 + 0 allow a discount of up to 70.
                decimal outstanding = (Decimal)CYDETOR.Data.Convert.ToDecimal(e.Row["OrgOutstanding"]) - (Decimal)CYDETOR.Data.Convert.ToDecimal(e.Row["PaidAmt"]);
                System.Data.DataRow[] paymentKnockOffRows = myPayment.ARPaymentKnockOffTable.Select("KnockOffDocKey=" + CYDETOR.Data.Convert.ToInt64(e.Row["DocKey"]));
                if (paymentKnockOffRows.Length > 0)
                    outstanding += (Decimal)CYDETOR.Data.Convert.ToDecimal(paymentKnockOffRows[0]["DiscountAmt"]) + (Decimal)CYDETOR.Data.Convert.ToDecimal(paymentKnockOffRows[0]["Amount"]);

                decimal discountAmt = CYDETOR.Data.Convert.ToDecimal(e.Row["DiscountAmt"]);
                // Unlike PaidAmt, a discount change leaves Select and GainLossDate alone and does
                // not recompute the unapplied amount.
                if (discountAmt < 0)
                {
                    e.Row["DiscountAmt"] = 0;
                }
                else if (discountAmt > outstanding)
                {
                    e.Row["DiscountAmt"] = 0;
                    AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_DiscountMoreThanOutstanding));
                }
                else
                {
                    outstanding = outstanding - discountAmt;
                    e.Row["Outstanding"] = outstanding;
                }
            }
            else if (e.Column.ColumnName == "GainLossDate")
            {
                // A selected row whose date is cleared gets PaidAmt 0, which re-enters the PaidAmt
                // branch and clears Select. AllowEdit is a column option, so the date becomes
                // read-only for every row.
                if ((Boolean)e.Row["Select"] && e.Row["GainLossDate"] == System.DBNull.Value)
                {
                    e.Row["PaidAmt"] = 0;
                    gridColumnGainLossDate.OptionsColumn.AllowEdit = false;
                }
            }

            //Run 'OnKnockOffColumnChanged' script method to allow scripting.
            ARPaymentKnockOffColumnChangedEventArgs kce = new ARPaymentKnockOffColumnChangedEventArgs(e.Column.ColumnName, this.myPayment, e.Row, myDBSetting);
            // Runs for every change that passes the disable check, including the writes this
            // handler makes to e.Row.
            myPayment.ScriptObject.RunMethod("OnKnockOffColumnChanged", new Type[] { kce.GetType() }, new object[] { kce });
        }

        /// <summary>
        /// Get default gain loss date.
        /// </summary>
        private DateTime SetDefaultKnockOffDate(object objDocumentDate)
        {
            DateTime gainLossDate = new DateTime();

            // With myUseTodayDate the document and payment dates are ignored.
            if (myUseTodayDate)
            {
                gainLossDate = DateTime.Today;
            }
            else
            {
                DateTime paymentDate = myPayment.DocDate;
                DateTime actualDataStartDate = CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).ActualDataStartDate.Date;
                DateTime fiscalYearStartPeriod = CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).FiscalYearStartPeriod.Date;

                DateTime documentDate = System.Convert.ToDateTime(objDocumentDate);
                // Takes the later of the document date and the payment date. A date on or after
                // FiscalYearStartPeriod but before ActualDataStartDate is moved up to
                // ActualDataStartDate. Example: with the fiscal start at day 1 and actual data
                // start at day 60, day 36 becomes day 60, while day 70 stays.
                // ReadjustWithDiscountAndGainLossDate repeats this rule, so both must change
                // together.
                DateTime maxOfDate = ((DateTime.Compare(documentDate, paymentDate) > 0) ? documentDate : paymentDate);

                if ((DateTime.Compare(maxOfDate, actualDataStartDate.Date) < 0) && (DateTime.Compare(maxOfDate, fiscalYearStartPeriod.Date) >= 0))
                    maxOfDate = actualDataStartDate.Date;

                gainLossDate = maxOfDate;
            }

            return gainLossDate;
        }

        /// <summary>
        /// Show debtor's knock off documents.
        /// </summary>
        private void ShowKnockOffDocuments(ARPaymentDebtorData debtorData)
        {
            // A cancelled payment shows no knock-off grid at all.
            if (!this.myPayment.Cancelled)
            {
                CreateKnockOffTable();

                this.DisableColumnChanged();

                // Maps each KnockOffDocKey of this payment to its first knock-off row; only
                // membership is used below.
                Hashtable knockOffDocKeyHashTable = new Hashtable();
                foreach ( DataRow row in this.myPayment.ARPaymentKnockOffTable.Rows )
                {
                    long knockOffDocKey = CYDETOR.Data.Convert.ToInt64(row["KnockOffDocKey"]);

                    if (!knockOffDocKeyHashTable.Contains(knockOffDocKey))
                        knockOffDocKeyHashTable[knockOffDocKey] = row;
                }

                foreach (DataRow draft in debtorData.Documents.Rows)
                {
                    long docKey = CYDETOR.Data.Convert.ToInt64(draft["DocKey"]);
                    // A document is listed if it still has an outstanding amount or this payment
                    // already knocks it off. Fully settled documents tied to this payment
                    // therefore stay editable.
                    if ((CYDETOR.Data.Convert.ToDecimal(draft["Outstanding"]) > 0) || (knockOffDocKeyHashTable.Contains(docKey)))
                    {
                        //Add to knock off table.
                        DataRow newRow = myKnockOffTable.NewRow();
                        // Columns are filled by position, so this order must match the columns
                        // CreateKnockOffTable defines.
                        newRow[0] = draft["Type"];
                        newRow[1] = draft["DocKey"];
                        newRow[2] = draft["DocDate"];
                        newRow[3] = draft["DocNo"];
                        newRow[4] = draft["NetTotal"];
                        newRow[5] = draft["Outstanding"];
                        newRow[6] = 0;
                        newRow[7] = draft["Outstanding"];
                        newRow[8] = draft["DueDate"];
                        newRow[9] = false;

						// With Discount
                        if (draft["DiscountDueDate"] == DBNull.Value)
                            newRow[10] = false;
                        else
                        {
                            DateTime expDisDate = (DateTime)draft["DiscountDueDate"];
                            if (this.myPayment.DocDate <= expDisDate)
                                newRow[10] = true;
                            else
                                newRow[10] = false;
                        }
                        newRow[11] = 0;
                        newRow[12] = draft["DiscountDueDate"];
                        newRow[13] = draft["DiscountPercent"];
                        newRow[14] = DBNull.Value;
                        newRow[15] = draft["BadDebtType"];
                        // The script may change the row before it is added. A ScriptException is
                        // shown for that row and the loop goes on.
                        try
                        {
							// Script can modify WitDiscount and DiscountAmt fields
                            ARPaymentWithDiscountEventArgs arg = new ARPaymentWithDiscountEventArgs(myPayment, newRow, myDBSetting);
                            this.myPayment.myScriptObject.RunMethod("WithDiscount", new Type[] { arg.GetType() }, new object[] { arg });
                        }
                        catch (ScriptException ex)
                        {
                            AppMessage.ShowErrorMessage(this, ex.Message);
                        }

                        myKnockOffTable.Rows.Add(newRow);
                    }
                }
                // Marks the freshly loaded rows as unchanged before column-change handling
                // resumes.
                myKnockOffTable.AcceptChanges();

                this.EnableColumnChanged();
                gridControl2.DataSource = myKnockOffTable;
            }
            else
                gridControl2.DataSource = null;
        }

        private void lookUpEditDebtorCode_EditValueChanged(object sender, System.EventArgs e)
        {
            // An empty debtor code resets the currency to local, hides the foreign-currency fields
            // and unbinds the knock-off grid.
            string debtorCode = lookUpEditDebtorCode.EditValue.ToString();
            if (debtorCode.Length == 0)
            {
                labelCompanyName.Text = "";
                this.myDebtorCurrencyCode = myPayment.GeneralSetting.LocalCurrencyCode;
                this.labelDebtorCurrency.Text = myDebtorCurrencyCode;
                this.labelOfDebtorCurrency.Visible = false;
                this.labelDebtorCurrency.Visible = false;

                labelOfLocalPaymentAmt.Visible = false;
                textEditLocalPaymentAmt.Visible = false;
                simpleButtonChangeLocalPayment.Visible = false;

                this.gridControl2.DataSource = null;
                UpdateUnappliedAmt();
            }
            else
            {
                try
                {
                    // Passes the payment's DocKey along with the debtor code when loading the
                    // debtor's data.
                    ARPaymentDebtorData debtorData = ARPaymentDataAccess.Create(myDBSetting).GetDebtorData(debtorCode, myPayment.DocKey);
                    labelCompanyName.Text = debtorData.CompanyName;
                    this.myDebtorCurrencyCode = debtorData.CurrencyCode;
                    this.labelDebtorCurrency.Text = myDebtorCurrencyCode;
                    this.labelOfDebtorCurrency.Visible = true;
                    this.labelDebtorCurrency.Visible = true;

                    bool isDebtorLocalCur = this.myDebtorCurrencyCode == myPayment.GeneralSetting.LocalCurrencyCode;
                    this.labelOfLocalPaymentAmt.Visible = !isDebtorLocalCur;
                    this.textEditLocalPaymentAmt.Visible = !isDebtorLocalCur;
                    // The change button is shown only when the local amount is shown and the form
                    // is not in View mode.
                    this.simpleButtonChangeLocalPayment.Visible = this.textEditLocalPaymentAmt.Visible &&
                        !(myFormAction == ARPaymentFormAction.View);

                    ShowKnockOffDocuments(debtorData);
                    UpdateUnappliedAmt();

                    // During load the screen is refreshed, but myPayment is not written and no
                    // dialog opens.
                    if (myFormLoading)
                        return;

                    myPayment.DebtorCode = debtorCode;
                    // When the payment currency already equals the debtor's, the currency handler
                    // is called directly to refresh the rate labels; it ignores sender and e, so
                    // passing nulls is fine.
                    if (myPayment.CurrencyCode == debtorData.CurrencyCode)
                        lookUpEditCurrencyCode_EditValueChanged(null, null);

                    // Auto open unapplied Payment/CN for adding mode
                    if (myPayment.ARPaymentTable.Rows[0].RowState == DataRowState.Added)
                    {
                        if (HasUnappliedPayment(debtorCode) ||
                            HasUnappliedCN(debtorCode))
                        {
                            using (FormOpenPayment form = new FormOpenPayment(this.myDBSetting, debtorCode))
                            {
                                if (form.ShowDialog(this) == DialogResult.OK)
                                {
                                    // DocType "RP" opens the payment editor; any other type opens
                                    // the ARCN editor.
                                    if (form.DocType == "RP")
                                        FormARPaymentCmd.EditDocument(this.myDBSetting, form.DocKey);
                                    else
                                        FormARCNCmd.EditDocument(this.myDBSetting, form.DocKey);

                                    // When the picker asks for it, this form closes with Abort
                                    // instead of going on with the new payment.
                                    if (form.ClosePaymentEdit)
                                    {
                                        this.DialogResult = DialogResult.Abort;
                                        this.Close();
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception err)
                {
                    // Any failure while loading the debtor is shown as a message, and the fields
                    // already updated keep their new values.
                    AppMessage.ShowErrorMessage(this, err.Message);
                }
            }
        }

        private bool HasUnappliedPayment(String debtor)
        {
            // True when the debtor has at least one non-cancelled payment with PaymentAmt -
            // KnockOffAmt - RefundAmt above zero; the debtor code is passed as a parameter.
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand(
                "SELECT COUNT(*) FROM ARPayment WHERE DebtorCode=@Debtor AND Cancelled='F' AND PaymentAmt-KnockOffAmt-RefundAmt>0", conn);
            cmd.Parameters.AddWithValue("@Debtor", debtor);

            conn.Open();
            bool rt = (int)cmd.ExecuteScalar() > 0;
            conn.Close();

            return rt;
        }

        private bool HasUnappliedCN(String debtor)
        {
            // Same test as HasUnappliedPayment, run against ARCN and using NetTotal in place of
            // PaymentAmt.
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmd = new SqlCommand(
                "SELECT COUNT(*) FROM ARCN WHERE DebtorCode=@Debtor AND Cancelled='F' AND NetTotal-KnockOffAmt-RefundAmt>0", conn);
            cmd.Parameters.AddWithValue("@Debtor", debtor);

            conn.Open();
            bool rt = (int)cmd.ExecuteScalar() > 0;
            conn.Close();

            return rt;
        }

        private void lookUpEditCurrencyCode_EditValueChanged(object sender, System.EventArgs e)
        {
            string currencyCode = lookUpEditCurrencyCode.EditValue.ToString();
            // An empty code leaves the labels and the payment unchanged.
            if (currencyCode.Length == 0)
                return;

            bool isPayCurLocalCur = currencyCode == myPayment.GeneralSetting.LocalCurrencyCode;
            bool isDebtorLocalCur = this.myDebtorCurrencyCode == myPayment.GeneralSetting.LocalCurrencyCode;
            bool isSameCur = this.myDebtorCurrencyCode == currencyCode;

            // The to-home rate is shown only when neither currency is local; the to-debtor rate
            // only when the payment and debtor currencies differ. Example: a local-currency debtor
            // paying in a foreign currency sees only the to-debtor rate.
            this.labelOfToHomeRate.Text = Localizer.GetString(ARAPStringId.Code_To, currencyCode, myPayment.GeneralSetting.LocalCurrencyCode);
            this.labelOfToHomeRate.Visible = !isPayCurLocalCur && !isDebtorLocalCur;
            this.textEditToHomeRate.Visible = !isPayCurLocalCur && !isDebtorLocalCur;

            this.labelOfToDebtorRate.Text = Localizer.GetString(ARAPStringId.Code_To, currencyCode, myDebtorCurrencyCode);
            this.labelOfToDebtorRate.Visible = !isSameCur;
            this.textEditToDebtorRate.Visible = !isSameCur;

            // During load only the labels change.
            if (myFormLoading)
                return;

            try
            {
                // Setting the currency can throw; the error is shown and the form stays open.
                myPayment.CurrencyCode = currencyCode;
            }
            catch (System.Exception err)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(this, err.Message);
            }
        }

        private void dateEditDocDate_Validated(object sender, System.EventArgs e)
        {
            // IsPastPayment is checked first, so a payment that is both shows the past-payment
            // text.
            if (this.myPayment.IsPastPayment)
            {
                this.labelPastPayment.Text = Localizer.GetString(ARAPStringId.Code_PastPayment);
                this.labelPastPayment.Visible = true;
            }
            else if (this.myPayment.IsYTDPayment)
            {
                this.labelPastPayment.Text = Localizer.GetString(ARAPStringId.Code_YTDPayment);
                this.labelPastPayment.Visible = true;
            }
            else
            {
                this.labelPastPayment.Visible = false;
            }

            // Run tax
            if (this.myPayment != null)
            {
                // The bank charge tax type is editable only when the payment allows it and the
                // user has the access right.
                bool accessible = myPayment.UserAuthentication.AccessRight.IsAccessible((AccessRightStringId.ARAP_ARPayment_CanRunTaxType).ToString());
                gridColumnBankChargeTaxType.OptionsColumn.AllowEdit = myPayment.IsAllowRunTaxType && accessible;
            }

            SetWindowCaption();
            // A new payment date can change each knock-off row's discount eligibility and
            // gain/loss date.
            ReadjustWithDiscountAndGainLossDate();
        }

        private void ReadjustWithDiscountAndGainLossDate()
        {
            // Does nothing during load or when no knock-off table is bound.
            if (myFormLoading)
                return;

            DataTable dataTable = (DataTable)gridControl2.DataSource;
            if (dataTable == null)
                return;

            DateTime paymentDate = myPayment.DocDate;

            DateTime actualDataStartDate;
            DateTime fiscalYearStartPeriod;
            actualDataStartDate = CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).ActualDataStartDate;
            actualDataStartDate = actualDataStartDate.Date;
            fiscalYearStartPeriod = CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).FiscalYearStartPeriod.Date;

            foreach (DataRow draft in dataTable.Rows)
            {
                // WithDiscount is written only when it differs, so rows that already match get no
                // write and no column-change event.
                if (draft["DiscountDueDate"] == DBNull.Value)
                {
                    if (!draft["WithDiscount"].Equals(false))
                        draft["WithDiscount"] = false;
                }
                else
                {
                    DateTime expDisDate = (DateTime)draft["DiscountDueDate"];
                    if (this.myPayment.DocDate <= expDisDate)
                    {
                        if (!draft["WithDiscount"].Equals(true))
                            draft["WithDiscount"] = true;
                    }
                    else
                    {
                        if (!draft["WithDiscount"].Equals(false))
                            draft["WithDiscount"] = false;
                    }
                }

                // Gain/loss dates are recomputed only for selected rows and only when today's date
                // is not used. The rule is the same as SetDefaultKnockOffDate.
                if (!myUseTodayDate && (bool)draft["Select"])
                {
                    DateTime docDate = System.Convert.ToDateTime(draft["DocDate"]);
                    DateTime maxOfDate = ((DateTime.Compare(docDate, paymentDate) > 0) ? docDate : paymentDate);

                    if ((DateTime.Compare(maxOfDate, actualDataStartDate.Date) < 0) && (DateTime.Compare(maxOfDate, fiscalYearStartPeriod.Date) >= 0))
                        maxOfDate = actualDataStartDate.Date;

                    draft["GainLossDate"] = maxOfDate;
                }
            }

            // The script runs in a second pass, after every row has its flag and date. A script
            // error is shown per row, and the loop continues.
            foreach (DataRow draft in dataTable.Rows)
            {
                try
                {
                    ARPaymentWithDiscountEventArgs arg = new ARPaymentWithDiscountEventArgs(myPayment, draft, myDBSetting);
                    this.myPayment.myScriptObject.RunMethod("WithDiscount", new Type[] { arg.GetType() }, new object[] { arg });
                }
                catch (ScriptException ex)
                {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                }
            }
        }

        private void iEditMRUItems_ItemClick(object sender, ItemClickEventArgs e)
        {
            myMRUHelper.EditMRUItems();
        }

        #endregion

        private void lookUpEditDebtorCode_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            // Re-selecting the same debtor is always allowed.
            if (e.NewValue.Equals(e.OldValue))
                return;

            // The debtor change is cancelled if any detail row is tied to a deposit.
            for (int i = 0; i < gridView1.DataRowCount; i++)
            {
                bool hasDepositDocKey = gridView1.GetDataRow(i)["DepositDocKey"] != DBNull.Value;
                if (hasDepositDocKey)
                {
                    AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_CannotChangeDebtorOrCurrecy));
                    gridControl1.Focus();
                    e.Cancel = true;
                    return;
                }
            }
        }

        private void gridView1_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            if( e.Column.FieldName == "PaymentMethod" )
            {
                // mySelectedDepositDocKey was set by the payment-method EditValueChanging handler
                // before this value was committed. For a deposit, PaymentAmt becomes that
                // deposit's Outstanding in ARDeposit.
                gridView1.GetDataRow(e.RowHandle)["DepositDocKey"] = mySelectedDepositDocKey;
                if (mySelectedDepositDocKey != DBNull.Value)
                    gridView1.SetRowCellValue(e.RowHandle, gridColumnPaymentAmt, CYDETOR.Data.Convert.ToDecimal(myDBSetting.ExecuteScalar("SELECT Outstanding FROM ARDeposit WHERE DocKey=" + CYDETOR.Data.Convert.ToInt64(mySelectedDepositDocKey))));

                ShowCurrentBankAccountBalance(e.Value.ToString());
            }
            else if( e.Column.FieldName == "ToBankRate" )
            {
                // The bank currency is read from the payment-method lookup table: column 2 of the
                // row whose column 0 matches. An unknown method leaves it empty, so the entered
                // rate is kept.
                string paymentMethod = gridView1.GetRowCellValue(e.RowHandle, gridColumnPaymentMethod).ToString();
                if( paymentMethod.Length == 0 ) return;

                string bankCurCode = "";
                foreach (DataRow row in CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).PaymentMethodLookupEditBuilder.GetDataTable().Rows)
                {
                    if( row[0].Equals(paymentMethod) )
                    {
                        bankCurCode = row[2].ToString();
                        break;
                    }
                }
                string payCurCode = myPayment.CurrencyCode;
                decimal bankCur2PayRate = CYDETOR.Data.Convert.ToDecimal(e.Value);

                // Rate rules: a bank currency equal to the payment currency gives 1, and a local
                // bank currency gives ToHomeRate. Otherwise the entered value is kept, and a value
                // of zero or less is looked up by payment date. A failed lookup leaves the value
                // as it was.
                decimal setupRate = bankCur2PayRate;
                if (bankCurCode == payCurCode)
                    setupRate = 1m;
                else if (bankCurCode == myPayment.GeneralSetting.LocalCurrencyCode)
                    setupRate = myPayment.ToHomeRate;

                if (setupRate <= 0)
                {
                    try
                    {
                        setupRate =
                            CYDETOR.TelroNex.Common.Currency.Create(myDBSetting).GetBankBuyCurrencyToCurrency(payCurCode, bankCurCode, myPayment.DocDate);
                    }
                    catch (Exception)
                    {
                    }
                }

                // The value is written back only when it differs, so a repeat of this handler with
                // the corrected value stops there.
                if (bankCur2PayRate != setupRate)
                    gridView1.SetRowCellValue(e.RowHandle, gridColumnToBankRate, setupRate);
            }
            else if( e.Column.FieldName == "PaymentAmt" )
            {
                // A negative payment amount is reset to 0.
                if (CYDETOR.Data.Convert.ToDecimal(gridView1.GetRowCellValue(e.RowHandle, gridColumnPaymentAmt)) < 0)
                    gridView1.SetRowCellValue(e.RowHandle, gridColumnPaymentAmt, 0m);
            }
            else if (e.Column.FieldName == "IsRCHQ")
            {
                // IsRCHQ and RCHQDate are kept in step both ways. Ticking the flag fills today's
                // date if none is set, and unticking it clears the date; setting a date ticks the
                // flag, and clearing it unticks it. Each write is guarded so the two branches
                // stop.
                object rchqDate = gridView1.GetRowCellValue(e.RowHandle, gridColumnRCHQDate);

                if (CYDETOR.Data.Convert.TextToBoolean(e.Value))
                {
                    if (rchqDate == DBNull.Value)
                        gridView1.SetRowCellValue(e.RowHandle, gridColumnRCHQDate, DateTime.Today);

                    // If RCHQ, then knock off amount must be zero.
                    bool allRchq = true;
                    // Knock-off pay amounts are zeroed only when every detail row is flagged. With
                    // two rows and only one flagged, nothing changes.
                    for (int i = 0; i < gridView1.RowCount; i++)
                    {
                        if (!CYDETOR.Data.Convert.TextToBoolean(gridView1.GetRowCellValue(i, gridColumnIsRCHQ)))
                        {
                            allRchq = false;
                            break;
                        }
                    }
                    if (allRchq)
                    {
                        for (int i = 0; i < gridView2.RowCount; i++)
                        {
                            gridView2.SetRowCellValue(i, gridColumnKOPay, 0m);
                        }
                    }
                }
                else
                {
                    if (rchqDate != DBNull.Value)
                        gridView1.SetRowCellValue(e.RowHandle, gridColumnRCHQDate, DBNull.Value);
                }
            }
            else if (e.Column.FieldName == "RCHQDate")
            {
                // The flag is stored as text, so it is compared as a boolean and written back
                // through BooleanToText.
                bool isRCHQ = !(e.Value == DBNull.Value);
                if (CYDETOR.Data.Convert.TextToBoolean(gridView1.GetRowCellValue(e.RowHandle, gridColumnIsRCHQ)) != isRCHQ)
                    gridView1.SetRowCellValue(e.RowHandle, gridColumnIsRCHQ, CYDETOR.Data.Convert.BooleanToText(isRCHQ));
            }
        }

        private void gridView1_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // The row buttons depend only on whether any row exists. The bank balance follows the
            // focused row's payment method, or an empty method when there is none.
            bool hasRow = gridView1.RowCount > 0;
            this.simpleButtonDelete.Enabled = hasRow;
            this.simpleButtonUp.Enabled = hasRow;
            this.simpleButtonDown.Enabled = hasRow;
            this.simpleButtonInsertBefore.Enabled = hasRow;

            DataRow row = gridView1.GetDataRow(e.FocusedRowHandle);
            ShowCurrentBankAccountBalance(row == null ? "" : row["PaymentMethod"].ToString());
        }

        #region Button Handlers

        #region Add Button Handler

        private void simpleButtonAdd_Click(object sender, System.EventArgs e)
        {
            // Commits any open cell editor before the new row is created.
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridView1);

            // Undo capture is paused while the row is added. EndGridUpdate then resumes capture
            // and saves one state that includes the new row.
            this.BeginGridUpdate();
            ARPaymentDTLEntity newDetail = this.myPayment.NewDetail();
            this.EndGridUpdate();

            this.SelectRecord(newDetail.DtlKey);
        }

        #endregion

        #region Delete Button Handler

        private void simpleButtonDelete_Click(object sender, System.EventArgs e)
        {
            // After deleting, the now-focused row is selected and its bank balance is shown.
            CYDETOR.TelroNex.XtraUtils.GridViewUtils.DeleteSelectedRows(gridView1);

            gridView1.SelectRow(gridView1.FocusedRowHandle);
            gridControl1.Focus();

            DataRow row = gridView1.GetDataRow(gridView1.FocusedRowHandle);
            ShowCurrentBankAccountBalance(row == null ? "" : row["PaymentMethod"].ToString());
        }

        #endregion

        #region Move Up And Down Button Handler

        private void simpleButtonUp_Click(object sender, System.EventArgs e)
        {
            CYDETOR.XtraUtils.GridViewUtils.MoveUp(gridView1);
            gridControl1.Focus();
        }

        private void simpleButtonDown_Click(object sender, System.EventArgs e)
        {
            CYDETOR.XtraUtils.GridViewUtils.MoveDown(gridView1);
            gridControl1.Focus();
        }

        #endregion

        #region Insert before Button Handler

        private void simpleButtonInsertBefore_Click(object sender, System.EventArgs e)
        {
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridView1);
            // When a row is focused, the new detail gets Seq = focused handle + 1; focusing handle
            // 2, for example, gives Seq 3. Otherwise NewDetail's own Seq is kept.
            int rowIndex = gridView1.FocusedRowHandle;
            bool hasSelection = (rowIndex != GridControl.InvalidRowHandle) && (gridView1.RowCount > 0);

            this.BeginGridUpdate();
            ARPaymentDTLEntity newDetail = this.myPayment.NewDetail();
            if (hasSelection)
                newDetail.Seq = rowIndex + 1;
            this.EndGridUpdate();

            this.SelectRecord(newDetail.DtlKey);
        }

        #endregion

        #endregion



        #region Helper Methods

        private void BeginGridUpdate()
        {
            // Each undo helper is paused only if present. EndGridUpdate uses both without a check,
            // so both must exist whenever it is called.
            if (myMasterRecordUndo != null)
                myMasterRecordUndo.PauseCapture();
            if (myDetailRecordUndo != null)
                myDetailRecordUndo.PauseCapture();
        }

        private void EndGridUpdate()
        {
            this.myMasterRecordUndo.ResumeCapture();
            this.myDetailRecordUndo.ResumeCapture();
            this.myMasterRecordUndo.SaveState();
            this.myDetailRecordUndo.SaveState();
        }


        /// <summary>
        /// Scroll the datagrid view and focused the row with the specific ItemDtlKey.
        /// </summary>
        /// <remarks>
        /// If the dtlKey is not in the datagrid view, then no row will be selected.
        /// </remarks>
        private void SelectRecord(long dtlKey)
        {
            // Focuses the first visible column, then searches rows in order for the DtlKey. If no
            // row matches, the current focused row is the one selected.
            if (this.gridView1.VisibleColumns.Count > 0)
                this.gridView1.FocusedColumn = this.gridView1.GetVisibleColumn(0);
            for (int i = 0; i < this.gridView1.RowCount; i++)
            {
                long dataRowDtlKey = System.Convert.ToInt64(this.gridView1.GetDataRow(i)["DtlKey"]);

                if (dataRowDtlKey == dtlKey)
                {
                    this.gridView1.FocusedRowHandle = i;
                    break;
                }
            }
            this.gridView1.ClearSelection();
            this.gridView1.SelectRow(this.gridView1.FocusedRowHandle);
            gridControl1.Focus();
        }

        #endregion

        private void repositoryItemLookUpEditPaymentMethod_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            // Runs before the new payment method is committed. A deposit method needs a debtor and
            // a deposit picked in FormARPaymentDeposit, which receives the row's current
            // DepositDocKey. Closing that picker with OK stores the key for the CellValueChanged
            // handler; any other result rejects the change.
            DataRow row = gridView1.GetDataRow(gridView1.FocusedRowHandle);

            object OldDepositDocKey = row["DepositDocKey"];

            if (ARPaymentDataAccess.Create(myDBSetting).IsDepositPaymentMethod(e.NewValue.ToString()))
            {
                if (this.lookUpEditDebtorCode.Text.Length == 0)
                {
                    AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_SelectDebtor));
                    this.lookUpEditDebtorCode.Focus();
                    e.Cancel = true;
                    return;
                }
                using (FormARPaymentDeposit form = new FormARPaymentDeposit(myPayment.DebtorCode, myPayment.CurrencyCode, e.NewValue.ToString(), OldDepositDocKey, myDBSetting))
                {
                    if (form.ShowDialog(this) == DialogResult.OK)
                    {
                        mySelectedDepositDocKey = form.DepositDocKey;
                        return;
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                }
            }
            else
            {
                // A non-deposit method clears the pending key, so the committed change also clears
                // the row's DepositDocKey.
                mySelectedDepositDocKey = DBNull.Value;
                return;
            }
        }

        private void repositoryItemLookUpEditPaymentMethod_QueryPopUp(object sender, CancelEventArgs e)
        {
            // For a row whose method is already a deposit, the drop-down opens the deposit picker
            // instead. OK writes DepositDocKey and that deposit's Outstanding straight into the
            // row. The list popup is cancelled either way.
            DataRow row = gridView1.GetDataRow(gridView1.FocusedRowHandle);

            string newPaymentMethod = row["PaymentMethod"].ToString();
            if (newPaymentMethod.Length == 0)
                return;

            if (ARPaymentDataAccess.Create(myDBSetting).IsDepositPaymentMethod(newPaymentMethod))
            {
                using (FormARPaymentDeposit form = new FormARPaymentDeposit(myPayment.DebtorCode, myPayment.CurrencyCode, newPaymentMethod, row["DepositDocKey"], myDBSetting))
                {
                    if (form.ShowDialog(this) == DialogResult.OK)
                    {
                        row["DepositDocKey"] = form.DepositDocKey;
                        row["PaymentAmt"] = CYDETOR.Data.Convert.ToDecimal(myDBSetting.ExecuteScalar("SELECT Outstanding FROM ARDeposit WHERE DocKey=" + CYDETOR.Data.Convert.ToInt64(form.DepositDocKey)));
                    }
                }
                e.Cancel = true;
            }
        }

        #region gridView2_CellValueChanged

        private void gridView2_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
        }

        #endregion
    }
}
