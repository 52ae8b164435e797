/*
 * Validates an AP payment DataSet before it is saved, and brings the local amounts of its
 * knock-offs and matched documents in line with its posting data. CheckIntegrity reads the single
 * header row, the payment detail, withholding-tax and knock-off tables, and the related invoices
 * and debit notes. It throws an AppException with a localized message at the first rule that
 * fails. CheckCurrencyRate and CheckToBankRate apply the same currency-rate rules, but they
 * correct the rates instead of rejecting them. UpdateKnockOff runs ProcessKnockOff for each
 * knock-off, recomputes the header and knock-off local amounts from GetPostingData, then adds the
 * net change to each invoice or debit note.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Data;

using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Localization;
using CYDETOR.TelroNex.RegistryID.WithholdingTax;
using CYDETOR.TelroNex.RegistryID.Misc;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.ARAP.APPayment
{
    /// <summary>
    /// ARAPPayment Data Access Layer Class
    /// </summary>
    public abstract partial class APPaymentDataAccess
    {
        /// <summary>
        /// Checks, in order, the header fields and rates, the detail rows and their withholding
        /// tax, the knock-off totals, the refund limits, the creditor of the matched documents, and
        /// the revaluation locks. The order matters, because the first failing check sets the error
        /// the user sees.
        /// </summary>
        protected void CheckIntegrity(DataSet ds, DataSet documents, DBSetting dbSetting)
        {
            // The header is always row 0 of the payment table, so that table must hold at least
            // one row. docInfo, built from the DocKey, is passed into every error message below.
            DataRow drAPMaster = ds.Tables[APPAYMENT_TABLE].Rows[0];
            DateTime dtDocDate = Convert.ToDateTime(drAPMaster["DocDate"]);
            string docInfo = Localizer.GetString(APPaymentString.APPaymentID, drAPMaster["DocKey"].ToString());
            if (drAPMaster["DocNo"].ToString().Length == 0)
                throw new AppException(Localizer.GetString(APPaymentString.EmptyDocNo, docInfo));
            if (drAPMaster["CreditorCode"].ToString().Length == 0)
                throw new AppException(Localizer.GetString(APPaymentString.EmptyCreditorCode, docInfo));
            string currencyCode = drAPMaster[CURRENCYCODE_COL].ToString();
            if (currencyCode.Length == 0)
                throw new AppException(Localizer.GetString(APPaymentString.EmptyCurrencyCode, docInfo));
            decimal toCreditorRate = Convert.ToDecimal(drAPMaster[TOCREDITORRATE_COL]);
            if (toCreditorRate <= 0m)
                throw new AppException(Localizer.GetString(APPaymentString.ToCreditorRateSmallerEqualZero, docInfo));
            decimal toHomeRate = Convert.ToDecimal(drAPMaster[TOHOMERATE_COL]);
            if (toHomeRate <= 0m)
                throw new AppException(Localizer.GetString(APPaymentString.ToHomeRateSmallerEqualZero, docInfo));
            // The three rate rules are enforced here. If the payment currency equals the
            // creditor's currency, ToCreditorRate must be 1. If the payment currency is the local
            // currency, ToHomeRate must be 1. If the creditor's currency is the local currency,
            // both rates must be equal. For example, a USD payment to a local-currency creditor
            // with rates 4.2 and 4.0 fails the third rule.
            string creditorCurrencyCode = GetCreditorCurrencyCode(drAPMaster["CreditorCode"].ToString());
            bool bCurrencyIsHome = currencyCode == this.myGeneralSetting.LocalCurrencyCode;
            bool bCreditorIsHome = creditorCurrencyCode == this.myGeneralSetting.LocalCurrencyCode;
            if (creditorCurrencyCode == currencyCode && toCreditorRate != 1m)
                throw new AppException(Localizer.GetString(APPaymentString.ToCreditorRateNotEqualToOne, docInfo));
            if (bCurrencyIsHome && toHomeRate != 1m)
                throw new AppException(Localizer.GetString(APPaymentString.ToHomeRateNotEqualToOne, docInfo));
            if (bCreditorIsHome && toCreditorRate != toHomeRate)
                throw new AppException(Localizer.GetString(APPaymentString.ToHomeRateNotEqualToToCreditorRate, docInfo));

            // enforceTaxTypeByGSTStartDate defaults to true. It can only become false when the tax
            // base currency, or the local currency if none is set, is MYR and
            // ApplyMalaysiaGSTLogicOption reads 0.
            DBRegistry reg = DBRegistry.Create(dbSetting);
            bool enforceTaxTypeByGSTStartDate = true;
            string baseCurrencyCode = reg.GetString(new TaxBaseCurrencyCode());
            if (baseCurrencyCode.Length == 0) baseCurrencyCode = this.myGeneralSetting.LocalCurrencyCode;
            if (baseCurrencyCode == "MYR")
            {
                DBRegistry reg90 = DBRegistry.Create(dbSetting);
                if (reg90.GetInt32(new CYDETOR.TelroNex.RegistryID.Misc.ApplyMalaysiaGSTLogicOption()) == 0)
                {
                    string startDateInString = reg90.GetString(new GSTStartDate());
                    if (startDateInString == "")
                        startDateInString = new DateTime(2015, 04, 1).ToString("yyyyMMdd");

                    // Only the year and month are parsed from the registry string, the first four
                    // and next two characters. The start date is therefore always the first day of
                    // that month, and any day digits are ignored.
                    DateTime gstStartDate = new DateTime(Convert.ToInt32(startDateInString.Substring(0, 4)), Convert.ToInt32(startDateInString.Substring(4, 2)), 1);

                    // A document dated on or after that first day enforces the tax-type rule. An
                    // earlier document skips it.
                    enforceTaxTypeByGSTStartDate = dtDocDate.CompareTo(gstStartDate) >= 0;
                }
            }

            decimal paymentTotal = 0;
            DataTable dt = ds.Tables[APPAYMENTDTL_TABLE];
            DataTable dtWithholdingTax = ds.Tables[WITHHOLDINGTAXDOCDTL_TABLE];
            // Deleted detail rows are skipped, because reading their current values would throw.
            foreach (DataRow dr in dt.Rows)
            {
                if (dr.RowState != DataRowState.Deleted)
                {
                    if (dr[PAYMENTMETHOD_COL].ToString().Length == 0)
                        throw new AppException(Localizer.GetString(APPaymentString.DetailEmptyPaymentMethod, docInfo));
                    if (Convert.ToDecimal(dr[TOBANKRATE_COL]) <= 0m)
                        throw new AppException(Localizer.GetString(APPaymentString.DetailToBankRateSmallerEqualZero, docInfo));
                    decimal paymentAmt = Convert.ToDecimal(dr["PaymentAmt"]);
                    if (paymentAmt < 0)
                        throw new AppException(Localizer.GetString(APPaymentString.DetailPaymentAmtSmallerThanZero, docInfo));
                    decimal creditorPaymentAmt = Convert.ToDecimal(dr[CREDITORPAYMENTAMT_COL]);

                    // Only rows that are not returned cheques add their CreditorPaymentAmt to
                    // paymentTotal. A returned cheque must carry an RCHQ date, and any other row
                    // must leave that date null.
                    if (Convert.TextToBoolean(dr[ISRCHQ_COL]) == false)
                    {
                        paymentTotal += creditorPaymentAmt;
                        if (dr[RCHQDATE_COL] != DBNull.Value)
                            throw new AppException(Localizer.GetString(APPaymentString.DetailUnableHaveRCHQDate, docInfo));
                    }
                    else
                    {
                        if (dr[RCHQDATE_COL] == System.DBNull.Value)
                            throw new AppException(Localizer.GetString(APPaymentString.EmptyRCHQDateForReturnedCheque, docInfo));
                    }

                    decimal bankCharge = Convert.ToDecimal(dr[BANKCHARGE_COL]);
                    // The bank charge is capped by ToBankRate times PaymentAmt, rounded as
                    // currency. For example, rate 4.5 on 100 gives a cap of 450, so a bank charge
                    // of 500 is rejected.
                    decimal localBankCharge = this.myDecimalSetting.RoundCurrency(Convert.ToDecimal(dr[TOBANKRATE_COL]) * paymentAmt);
                    if (bankCharge < 0)
                        throw new AppException(Localizer.GetString(APPaymentString.BankChargeSmallerThanZero, docInfo));
                    if (bankCharge > localBankCharge)
                        throw new AppException(Localizer.GetString(APPaymentString.BankChargeLargerThanPaymentAmt, docInfo));

                    string bankChargeTaxType = dr[BANKCHARGETAXTYPE_COL].ToString();
                    decimal bankChargeTax = Convert.ToDecimal(dr[BANKCHARGETAX_COL]);

                    if (bankChargeTax < 0)
                        throw new AppException(Localizer.GetString(APPaymentString.BankChargeTaxSmallerThanZero, docInfo));
                    if (bankChargeTax > bankCharge)
                        throw new AppException(Localizer.GetString(APPaymentString.BankChargeTaxLargerThanBankCharge, docInfo));
                    if (bankChargeTaxType.Length == 0 && bankChargeTax != 0)
                        throw new AppException(Localizer.GetString(APPaymentString.UnableSetTaxWithoutBankChargeTaxTypeInDtl, docInfo));
                    // A missing bank-charge tax type is an error only when UseTaxType and
                    // MustSpecifyTaxType are both on, the date rule above applies, and the bank
                    // charge is nonzero.
                    if (reg.GetBoolean(new UseTaxType()) && reg.GetBoolean(new MustSpecifyTaxType()) && enforceTaxTypeByGSTStartDate == true &&
                        bankChargeTaxType.Length == 0 && bankCharge != 0)
                        throw new AppException(Localizer.GetString(APPaymentString.BankChargeTaxTypeMustBeSelected, docInfo));

                    if (reg.GetBoolean(new EnableWithholdingTax()))
                    {
                        long dtlKey = Convert.ToInt64(dr["DtlKey"]);
                        decimal withholdingTax = Convert.ToDecimal(dr["WithholdingTax"]);
                        // The withholding rows for this detail are found through their DtlKey. For
                        // example, PaymentAmt 95 and WithholdingTax 5 give totalPaymentAmt 100.
                        // The withholding rows' PaymentAmt must then sum to at most 100, and their
                        // WithholdingTax must sum to exactly 5.
                        decimal totalPaymentAmt = paymentAmt + withholdingTax;
                        decimal totalWithholdingPaymentAmt = 0m;
                        decimal totalWithholdingTaxAmt = 0m;
                        foreach (DataRow drWithholdingTax in dtWithholdingTax.Select("DtlKey=" + dtlKey))
                        {
                            if (drWithholdingTax.RowState != DataRowState.Deleted)
                            {
                                string wtCode = drWithholdingTax[WTCODE_COL].ToString();
                                decimal wtPaymentAmt = Convert.ToDecimal(drWithholdingTax["PaymentAmt"]);
                                decimal wtTaxAmt = Convert.ToDecimal(drWithholdingTax["WithholdingTax"]);

                                if (wtCode.Length == 0)
                                    throw new AppException(Localizer.GetString(APPaymentString.WithholdingTaxCodeMustBeSelected, docInfo));
                                if (wtPaymentAmt < 0)
                                    throw new AppException(Localizer.GetString(APPaymentString.WithholdingAmtSmallerThanZeroInDtl, docInfo));
                                totalWithholdingPaymentAmt += wtPaymentAmt;
                                totalWithholdingTaxAmt += wtTaxAmt;
                            }
                        }

                        if (totalWithholdingPaymentAmt != 0 && totalWithholdingPaymentAmt > totalPaymentAmt)
                            throw new AppException(Localizer.GetString(APPaymentString.WithholdingAmtCannotGreaterThanPaymentAmt, myDecimalSetting.FormatCurrency(totalWithholdingPaymentAmt), myDecimalSetting.FormatCurrency(totalPaymentAmt), docInfo));
                        if (totalWithholdingTaxAmt != withholdingTax)
                            throw new AppException(Localizer.GetString(APPaymentString.WithholdingTaxAmtNotEqualToTotalOfWithholdingTaxAmt, myDecimalSetting.FormatCurrency(withholdingTax), myDecimalSetting.FormatCurrency(totalWithholdingTaxAmt), docInfo));
                    }
                }
            }

            decimal paymentAmount = Convert.ToDecimal(drAPMaster["PaymentAmt"]);
            // The header PaymentAmt must equal the CreditorPaymentAmt summed over the non-returned
            // detail rows. The error message reports the expected total.
            if (paymentAmount != paymentTotal)
                throw new AppException(Localizer.GetString(APPaymentString.PaymentAmtShouldBeCorrect, paymentTotal, docInfo));

            decimal knockOffTotal = 0;
            DataTable dtKO = ds.Tables[APPAYMENTKNOCKOFF_TABLE];
            DataTable dtKODtl = ds.Tables[APPAYMENTKNOCKOFFDETAIL_TABLE];
            int iKOSour = 0;
            bool bIsCancelled = Convert.TextToBoolean(drAPMaster[CANCELLED_COL]);
            // Each live knock-off row must equal the sum of its detail rows, and every detail
            // amount must be positive. The header KnockOffAmt must equal the sum of the knock-off
            // rows. For example, details of 300 and 200 require a knock-off Amount of 500.
            foreach (DataRow dr in dtKO.Rows)
            {
                if (dr.RowState != DataRowState.Deleted)
                {
                    iKOSour++;
                    decimal KOAmt = Convert.ToDecimal(dr["Amount"]);
                    long KOKey = Convert.ToInt64(dr["KnockOffKey"]);
                    DataRow[] dl = dtKODtl.Select("KnockOffKey=" + KOKey);
                    decimal detailTotal = 0;
                    for (int j = 0; j < dl.Length; j++)
                    {
                        decimal detailAmt = Convert.ToDecimal(dl[j]["Amount"]);
                        if (detailAmt <= 0)
                            throw new AppException(Localizer.GetString(APPaymentString.APPaymentKODtlAmtSmallerEqualZero, docInfo));
                        detailTotal += detailAmt;
                    }
                    if (detailTotal != KOAmt)
                        throw new AppException(Localizer.GetString(APPaymentString.APPaymentKOAmtShouldBe, KOKey, detailTotal, docInfo));
                    knockOffTotal += KOAmt;
                }
            }
            // A cancelled payment may not keep any live knock-off rows.
            if (bIsCancelled && iKOSour > 0)
                throw new AppException(Localizer.GetString(APPaymentString.PaymentCancelledUnableHaveKO, docInfo));
            decimal knockOffAmt = Convert.ToDecimal(drAPMaster[KNOCKOFFAMT_COL]);
            if (knockOffAmt != knockOffTotal)
                throw new AppException(Localizer.GetString(APPaymentString.KOAmtShouldBeCorrect, knockOffTotal, docInfo));

            decimal refundAmt = Convert.ToDecimal(drAPMaster[REFUNDAMT_COL]);
            if (refundAmt < 0)
                throw new AppException(Localizer.GetString(APPaymentString.RefundAmtSmallerThanZero, 0));
            // The knock-offs may only use the amount left after the refund. For example, payment
            // 1000 with refund 200 allows at most 800 to be knocked off.
            if (knockOffAmt > paymentAmount - refundAmt)
                throw new AppException(Localizer.GetString(APPaymentString.KOAmtLargerThanPaymentAmt, docInfo));
            if (bIsCancelled && refundAmt > 0)
                throw new AppException(Localizer.GetString(APPaymentString.UnableCancelPaymentHaveRefundAmt, docInfo));
            // Once a refund exists, an edited header may not change its creditor, currency,
            // project, department or either rate. Each field is compared with its original
            // version.
            if (refundAmt > 0 && drAPMaster.RowState == DataRowState.Modified)
            {
                if (drAPMaster["CreditorCode"].Equals(drAPMaster["CreditorCode", DataRowVersion.Original]) == false)
                    throw new AppException(Localizer.GetString(APPaymentString.UnableChangeCreditorHasRefundAmt, docInfo));
                if (drAPMaster[CURRENCYCODE_COL].Equals(drAPMaster[CURRENCYCODE_COL, DataRowVersion.Original]) == false)
                    throw new AppException(Localizer.GetString(APPaymentString.UnableChangeCurrCodeHasRefundAmt, docInfo));
                if (drAPMaster["ProjNo"].Equals(drAPMaster["ProjNo", DataRowVersion.Original]) == false)
                    throw new AppException(Localizer.GetString(APPaymentString.UnableChangeProjNoHasRefundAmt, docInfo));
                if (drAPMaster["DeptNo"].Equals(drAPMaster["DeptNo", DataRowVersion.Original]) == false)
                    throw new AppException(Localizer.GetString(APPaymentString.UnableChangeDeptNoHasRefundAmt, docInfo));
                if (drAPMaster[TOHOMERATE_COL].Equals(drAPMaster[TOHOMERATE_COL, DataRowVersion.Original]) == false)
                    throw new AppException(Localizer.GetString(APPaymentString.UnableChangeToHomeRateHasRefundAmt, docInfo));
                if (drAPMaster[TOCREDITORRATE_COL].Equals(drAPMaster[TOCREDITORRATE_COL, DataRowVersion.Original]) == false)
                    throw new AppException(Localizer.GetString(APPaymentString.UnableChangeToCreditorRateHasRefundAmt, docInfo));
            }

            // Every invoice and debit note in the documents set must have the same CreditorCode as
            // the payment header.
            DataTable dtInvoice = documents.Tables[APINVOICE_TABLE];
            DataTable dtDN = documents.Tables[APDN_TABLE];
            object creditorCode = drAPMaster["CreditorCode"];
            foreach (DataRow dr in dtInvoice.Rows)
            {
                if (dr["CreditorCode"].Equals(creditorCode) == false)
                    throw new AppException(Localizer.GetString(APPaymentString.APIVBelongsDifferentCreditor, dr["DocNo"], docInfo));
            }
            foreach (DataRow dr in dtDN.Rows)
            {
                if (dr["CreditorCode"].Equals(creditorCode) == false)
                    throw new AppException(Localizer.GetString(APPaymentString.APDNBelongsDifferentCreditor, dr["DocNo"], docInfo));
            }

            // A non-null RevalueRate marks the payment as revalued. Its key header fields, and the
            // amount fields of every detail row, are then locked against change.
            if (drAPMaster["RevalueRate"] != DBNull.Value)
            {
                if ((drAPMaster["DocDate"].Equals(drAPMaster["DocDate", DataRowVersion.Original]) == false) ||
                    (drAPMaster["CreditorCode"].Equals(drAPMaster["CreditorCode", DataRowVersion.Original]) == false) ||
                    (drAPMaster["ProjNo"].Equals(drAPMaster["ProjNo", DataRowVersion.Original]) == false) ||
                    (drAPMaster["DeptNo"].Equals(drAPMaster["DeptNo", DataRowVersion.Original]) == false) ||
                    (drAPMaster[CURRENCYCODE_COL].Equals(drAPMaster[CURRENCYCODE_COL, DataRowVersion.Original]) == false) ||
                    (drAPMaster[TOCREDITORRATE_COL].Equals(drAPMaster[TOCREDITORRATE_COL, DataRowVersion.Original]) == false) ||
                    (drAPMaster[TOHOMERATE_COL].Equals(drAPMaster[TOHOMERATE_COL, DataRowVersion.Original]) == false))
                    throw new AppException(Localizer.GetString(APPaymentString.UnableChangeAPPaymentRevalued, docInfo));

                foreach (DataRow dr in dt.Rows)
                {
                    bool bIsChanged = false;
                    // RowState is tested before any values are read. Added or deleted rows count
                    // as changes at once, since a deleted row has no current value to compare.
                    if (dr.RowState == DataRowState.Added ||
                        dr.RowState == DataRowState.Deleted)
                        bIsChanged = true;
                    else if (dr.RowState == DataRowState.Modified)
                    {
                        if ((dr[BANKCHARGE_COL].Equals(dr[BANKCHARGE_COL, DataRowVersion.Original]) == false) ||
                            (dr["PaymentAmt"].Equals(dr["PaymentAmt", DataRowVersion.Original]) == false) ||
                            (dr["WithholdingTax"].Equals(dr["WithholdingTax", DataRowVersion.Original]) == false) ||
                            (dr[ISRCHQ_COL].Equals(dr[ISRCHQ_COL, DataRowVersion.Original]) == false) ||
                            (dr[RCHQDATE_COL].Equals(dr[RCHQDATE_COL, DataRowVersion.Original]) == false) ||
                            (dr[BANKCHARGETAX_COL].Equals(dr[BANKCHARGETAX_COL, DataRowVersion.Original]) == false))
                        {
                            bIsChanged = true;
                        }
                    }

                    if (bIsChanged)
                        throw new AppException(Localizer.GetString(APPaymentString.UnableChangeAPPaymentRevalued, docInfo));
                }
            }
            else
            {
                // A foreign-currency payment that has not been revalued must be dated strictly
                // after the last revaluation date. A document dated on that same day is rejected.
                if (!bCurrencyIsHome)
                {
                    DateTime lastRevalDate = CYDETOR.TelroNex.ForeignCurrencyRevaluation.ForeignCurrencyRevaluationCommand.Create(dbSetting).GetLastForeignCurrencyRevaluationDate();
                    DateTime docDate = Convert.ToDateTime(drAPMaster["DocDate"]);
                    if (docDate.CompareTo(lastRevalDate) <= 0)
                        throw new AppException(Localizer.GetString(APPaymentString.DocDateCannotBeforeRevalueDate, GeneralSetting.GetOrCreate(dbSetting).FormatDate(lastRevalDate), docInfo));
                }

            }

            // With a refund present, LocalPaymentAmt may not be edited while PaymentAmt stays
            // unchanged.
            if (refundAmt > 0 && drAPMaster.RowState == DataRowState.Modified)
            {
                if (drAPMaster["PaymentAmt", DataRowVersion.Original].Equals(drAPMaster["PaymentAmt"]) &&
                    drAPMaster["LocalPaymentAmt", DataRowVersion.Original].Equals(drAPMaster["LocalPaymentAmt"]) == false)
                {
                    throw new AppException(Localizer.GetString(APPaymentString.UnableChangeLocalPaymentAmtHasRefundAmt, docInfo));
                }
            }
        }

        /// <summary>
        /// Applies the same three rate rules as CheckIntegrity to the entity, but writes the
        /// corrected rate back instead of throwing. The local copies are updated too, so each later
        /// rule sees the rates already fixed. For example, for a local-currency creditor paid in
        /// USD with ToCreditorRate 4.2 and ToHomeRate 4.0, ToHomeRate becomes 4.2.
        /// </summary>
        protected void CheckCurrencyRate(APPaymentEntity aPayment, DBSetting dbSetting)
        {
            DBRegistry reg = DBRegistry.Create(dbSetting);
            string docInfo = Localizer.GetString(APPaymentString.APPaymentID, aPayment.DocKey.ToString());
            string currencyCode = aPayment.CurrencyCode;
            decimal toCreditorRate = aPayment.ToCreditorRate;
            decimal toHomeRate = aPayment.ToHomeRate;
            string creditorCurrencyCode = GetCreditorCurrencyCode(aPayment.CreditorCode);
            if (currencyCode.Length == 0)
                throw new AppException(Localizer.GetString(APPaymentString.EmptyCurrencyCode, docInfo));
            if (toCreditorRate <= 0m)
                throw new AppException(Localizer.GetString(APPaymentString.ToCreditorRateSmallerEqualZero, docInfo));
            if (toHomeRate <= 0m)
                throw new AppException(Localizer.GetString(APPaymentString.ToHomeRateSmallerEqualZero, docInfo));
            bool bCurrencyIsHome = currencyCode == this.myGeneralSetting.LocalCurrencyCode;
            bool bCreditorIsHome = creditorCurrencyCode == this.myGeneralSetting.LocalCurrencyCode;

            if (creditorCurrencyCode == currencyCode && toCreditorRate != 1m)
            {
                aPayment.ToCreditorRate = 1m;
                toCreditorRate = 1m;
            }
            if (bCurrencyIsHome && toHomeRate != 1m)
            {
                aPayment.ToHomeRate = 1m;
                toHomeRate = 1m;
            }
            if (bCreditorIsHome && toCreditorRate != toHomeRate)
            {
                aPayment.ToHomeRate = toCreditorRate;
                toHomeRate = toCreditorRate;
            }
        }

        /// <summary>
        /// Sets each detail row's ToBankRate from its payment method's currency. If that currency
        /// matches the payment currency, the rate becomes 1. If it is the local currency, the rate
        /// becomes the header ToHomeRate. Rows in any other currency keep their rate.
        /// </summary>
        protected void CheckToBankRate(DataSet ds)
        {
            DataRow drAPMaster = ds.Tables[APPAYMENT_TABLE].Rows[0];
            string currencyCode = drAPMaster[CURRENCYCODE_COL].ToString();
            decimal toHomeRate = Convert.ToDecimal(drAPMaster[TOHOMERATE_COL]);

            DataTable dtPaymentMethodData = this.GetPaymentMethodData();

            foreach (DataRow dr in ds.Tables[APPAYMENTDTL_TABLE].Rows)
            {
                if (dr.RowState != DataRowState.Deleted)
                {
                    string paymentMethodCode = dr[PAYMENTMETHOD_COL].ToString();
                    if (paymentMethodCode.Length > 0)
                    {
                        string method_CurrencyCode = "";
                        // Rows.Find needs a primary key on the payment-method table. An unknown
                        // method leaves the currency empty, so the row only changes when the
                        // payment currency is also empty.
                        DataRow paymentMethodRow = dtPaymentMethodData.Rows.Find(paymentMethodCode);
                        if (paymentMethodRow != null)
                            method_CurrencyCode = paymentMethodRow[CURRENCYCODE_COL].ToString();

                        decimal detailToBankRate = Convert.ToDecimal(dr[TOBANKRATE_COL]);
                        if (method_CurrencyCode == currencyCode)
                        {
                            if (detailToBankRate != 1m)
                                dr[TOBANKRATE_COL] = 1;
                        }
                        else if (method_CurrencyCode == myGeneralSetting.LocalCurrencyCode &&
                            detailToBankRate != toHomeRate)
                        {
                            dr[TOBANKRATE_COL] = toHomeRate;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The order of steps matters. The documents are processed first, then the unapplied
        /// amount, then each knock-off detail's local amount, and last the invoice and debit note
        /// totals. The last step reads the recalculated detail values against their original
        /// versions.
        /// </summary>
        protected void UpdateKnockOff(DataSet ds, DataSet documents, string userID, bool bUseLastModified, DBSetting dbSetting)
        {
            DataTable dtLocalPaymentAmt = this.GetPartialPaymentKnockOffDetail(ds, documents, dbSetting);
            DataRow apPaymentRow = ds.Tables[APPAYMENT_TABLE].Rows[0];
            DataTable dtKnockOff = ds.Tables[APPAYMENTKNOCKOFF_TABLE];
            DataTable dtKnockOffDtl = ds.Tables[APPAYMENTKNOCKOFFDETAIL_TABLE];
            DataTable dtAPInvoice = documents.Tables[APINVOICE_TABLE];
            DataTable dtAPInvoiceDtl = documents.Tables[APINVOICEDTL_TABLE];
            DataTable dtAPDebitNote = documents.Tables[APDN_TABLE];
            DataTable dtAPDebitNoteDtl = documents.Tables[APDNDTL_TABLE];
            string invoiceDocType = "PB";
            string dnDocType = "PD";

            //Update Invoice/DN LocalPaymentAmt
            DateTime serverTime = dbSetting.GetServerTime();
            // Deleted knock-off rows are passed to ProcessKnockOff as well, with their keys read
            // from the original version. Doc type PB routes a row to the invoice tables and PD to
            // the debit note tables. Any other type is skipped.
            foreach (DataRow drKnockOff in dtKnockOff.Rows)
            {
                System.Data.DataRowVersion version = (drKnockOff.RowState == DataRowState.Deleted) ? DataRowVersion.Original : DataRowVersion.Current;
                long KOKey = Convert.ToInt64(drKnockOff["KnockOffKey", version]);
                string KODocType = drKnockOff[KNOCKOFFDOCTYPE_COL, version].ToString();
                long KODocKey = Convert.ToInt64(drKnockOff[KNOCKOFFDOCKEY_COL, version]);

                if (KODocType == invoiceDocType)
                {
                    ProcessKnockOff(KOKey, KODocKey, dtAPInvoice, dtAPInvoiceDtl, drKnockOff, dtKnockOffDtl, dtLocalPaymentAmt,
                        userID, serverTime, bUseLastModified);
                }
                else if (KODocType == dnDocType)
                {
                    ProcessKnockOff(KOKey, KODocKey, dtAPDebitNote, dtAPDebitNoteDtl, drKnockOff, dtKnockOffDtl, dtLocalPaymentAmt,
                        userID, serverTime, bUseLastModified);
                }
            }

            //calculate localUnappliedAmount
            DataTable dtJournal = this.GetPostingData(ds, documents, dbSetting);
            decimal localPaymentAmt = 0m;
            // Journal rows with a null DtlKey are summed into the header's local unapplied amount.
            // The value is written only when it differs.
            foreach (DataRow dr in dtJournal.Rows)
            {
                if (dr["DtlKey"] == DBNull.Value)
                {
                    localPaymentAmt += Convert.ToDecimal(dr["LocalAmount"]);
                }
            }
            if (Convert.ToDecimal(apPaymentRow[LOCALUNAPPLIEDAMOUNT_COL]) != localPaymentAmt)
            {
                apPaymentRow[LOCALUNAPPLIEDAMOUNT_COL] = localPaymentAmt;
            }

            //Update knockoff local payment amt
            bool bIsRevalued = apPaymentRow["RevalueRate"] != DBNull.Value;
            // lastLocalPaymentAmt starts as the header's LocalPaymentAmt plus
            // TotalRevalueGainLoss. It is the total that revalued knock-off details must add up
            // to.
            decimal revalueRate = Convert.ToDecimal(apPaymentRow["RevalueRate"]);
            decimal lastLocalPaymentAmt = Convert.ToDecimal(apPaymentRow["LocalPaymentAmt"]) + Convert.ToDecimal(apPaymentRow["TotalRevalueGainLoss"]);
            ArrayList lst = new ArrayList();
            foreach (DataRow drKnockOffDtl in dtKnockOffDtl.Rows)
            {
                if (drKnockOffDtl.RowState != DataRowState.Deleted)
                {
                    long KODKey = Convert.ToInt64(drKnockOffDtl[KNOCKOFFDTLKEY_COL]);
                    DataRow[] drsKODtl = dtJournal.Select("DtlKey=" + KODKey);
                    decimal totalLocalAmt = 0m;
                    for (int i = 0; i < drsKODtl.Length; i++)
                    {
                        // On a revalued payment, a detail whose knock-off has Revalue set is
                        // priced at the rate stored in FCRevalueLock. If no such rate exists, it
                        // falls back to the journal LocalAmount. Other details use the header
                        // RevalueRate. For example, an UnroundedOrgAmount of 100 at rate 4.2 adds
                        // 420.
                        if (bIsRevalued)
                        {
                            // The parent knock-off row is found by the detail's KnockOffKey. The
                            // code assumes such a row exists, since it indexes the first match
                            // directly.
                            if (Convert.TextToBoolean(dtKnockOff.Select("KnockOffKey=" + drKnockOffDtl["KnockOffKey"])[0]["Revalue"]))
                            {
                                object prevRate = dbSetting.ExecuteScalar(@"SELECT PrevRevalueRate FROM FCRevalueLock WHERE ObjKey=? AND FCRevalueKey=(SELECT FCRevalueKey FROM FCRevalueLock WHERE ObjKey=? AND PrevRevalue='F')", apPaymentRow["DocKey"], drKnockOffDtl["KnockOffKey"]);
                                if (prevRate == null || prevRate == DBNull.Value)
                                    totalLocalAmt += Convert.ToDecimal(drsKODtl[i]["LocalAmount"]);
                                else
                                    totalLocalAmt += this.myDecimalSetting.RoundCurrency(Convert.ToDecimal(drsKODtl[i]["UnroundedOrgAmount"]) * Convert.ToDecimal(prevRate));
                            }
                            else
                            {
                                totalLocalAmt += this.myDecimalSetting.RoundCurrency(Convert.ToDecimal(drsKODtl[i]["UnroundedOrgAmount"]) * revalueRate);
                            }
                        }
                        else
                        {
                            totalLocalAmt += Convert.ToDecimal(drsKODtl[i]["LocalAmount"]);
                        }
                    }

                    // The new sum is written only when it differs. A null is then replaced with
                    // zero, so the later arithmetic reads a number.
                    if (Convert.ToDecimal(drKnockOffDtl["LocalPaymentAmt"]) != totalLocalAmt)
                    {
                        drKnockOffDtl["LocalPaymentAmt"] = totalLocalAmt;
                    }
                    if (drKnockOffDtl["LocalPaymentAmt"] == DBNull.Value)
                        drKnockOffDtl["LocalPaymentAmt"] = 0m;

                    // On revalued payments the live details are collected in table order, so the
                    // last one can take the remainder below.
                    if (bIsRevalued)
                    {
                        lst.Add(drKnockOffDtl);
                    }
                }
            }

            // When a revalued payment is fully knocked off, the last detail takes whatever is left
            // of lastLocalPaymentAmt after the others. The total then matches exactly. For
            // example, a total of 4230 with other rows of 2000 and 1500 sets the last row to 730.
            if (bIsRevalued && Convert.ToDecimal(apPaymentRow[KNOCKOFFAMT_COL])
                == Convert.ToDecimal(apPaymentRow["PaymentAmt"]) - Convert.ToDecimal(apPaymentRow[REFUNDAMT_COL]))
            {
                for (int i = 0; i < lst.Count - 1; i++)
                {
                    DataRow drTemp = (DataRow)lst[i];
                    lastLocalPaymentAmt -= Convert.ToDecimal(drTemp["LocalPaymentAmt"]);
                }
                if (lst.Count > 0)
                {
                    DataRow drLastTemp = (DataRow)lst[lst.Count - 1];
                    if (Convert.ToDecimal(drLastTemp["LocalPaymentAmt"]) != lastLocalPaymentAmt)
                    {
                        drLastTemp["LocalPaymentAmt"] = lastLocalPaymentAmt;
                    }
                    if (drLastTemp["LocalPaymentAmt"] == DBNull.Value)
                        drLastTemp["LocalPaymentAmt"] = 0m;
                }
            }

            //Update LocalPaymentAmt in Invoice..
            Hashtable htAPKODtlListByMaster = new Hashtable();
            // Groups every knock-off detail, deleted rows included, by its KnockOffKey. Deleted
            // rows are read through their original version, so their old amounts can be taken back
            // off below.
            foreach (DataRow drKODtl in dtKnockOffDtl.Rows)
            {
                long KODKey = Convert.ToInt64(drKODtl["KnockOffKey", drKODtl.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current]);
                if (htAPKODtlListByMaster.Contains(KODKey) == false)
                    htAPKODtlListByMaster[KODKey] = new List<DataRow> { drKODtl };
                else
                    ((List<DataRow>)htAPKODtlListByMaster[KODKey]).Add(drKODtl);
            }
            // Each knock-off's net change to LocalPaymentAmt goes to its invoice or debit note. A
            // deleted detail subtracts its original amount, an added detail adds its current
            // amount, and a modified detail does both. For example, a change from 300 to 320 adds
            // 20.
            foreach (DataRow drKO in dtKnockOff.Rows)
            {
                System.Data.DataRowVersion version = (drKO.RowState == DataRowState.Deleted) ? DataRowVersion.Original : DataRowVersion.Current;
                long KOKey = Convert.ToInt64(drKO["KnockOffKey", version]);
                string KODocType = drKO[KNOCKOFFDOCTYPE_COL, version].ToString();
                long KODocKey = Convert.ToInt64(drKO[KNOCKOFFDOCKEY_COL, version]);

                DataRow drDoc = null;
                if (KODocType == invoiceDocType)
                    drDoc = dtAPInvoice.Rows.Find(KODocKey);
                else if (KODocType == dnDocType)
                    drDoc = dtAPDebitNote.Rows.Find(KODocKey);

                decimal totalLocalAmt = 0;
                if (htAPKODtlListByMaster.Contains(KOKey))
                {
                    foreach (DataRow drKODtl in (List<DataRow>)htAPKODtlListByMaster[KOKey])
                    {
                        if (drKODtl.RowState == DataRowState.Deleted || drKODtl.RowState == DataRowState.Modified)
                            totalLocalAmt -= Convert.ToDecimal(drKODtl["LocalPaymentAmt", DataRowVersion.Original]);
                        if (drKODtl.RowState == DataRowState.Added || drKODtl.RowState == DataRowState.Modified)
                            totalLocalAmt += Convert.ToDecimal(drKODtl["LocalPaymentAmt"]);
                    }
                }
                // The document row is written only when the net change is nonzero, so unchanged
                // knock-offs leave it untouched.
                if (totalLocalAmt != 0)
                {
                    drDoc["LocalPaymentAmt"] = Convert.ToDecimal(drDoc["LocalPaymentAmt"]) + totalLocalAmt;
                }
            }
        }
    }
}
