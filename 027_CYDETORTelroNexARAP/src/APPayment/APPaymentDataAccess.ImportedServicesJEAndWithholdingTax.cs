/*
 * Builds a journal entry for the imported-service share of purchase invoices that an AP payment
 * knocks off. It also previews the tax transactions such an entry would produce, and posts the
 * payment's withholding tax transactions. PostImportedServicesJE and
 * CheckImportedServicesJETaxTransAudit use the same trigger: a live "PB" knock-off row with a
 * nonzero amount whose invoice has a nonzero sum of 'IM-SVC' detail amounts, while the tax base
 * currency is "MYR". The Post method saves the entry and stores its DocKey and DocNo on the
 * payment row, and both methods read that DocKey to edit the existing entry.
 * CheckRemovedImportedServicesJETaxTransAudit reports tax transactions for a linked entry being
 * removed. PostWithholdingTax replaces or removes the payment's withholding tax transactions under
 * source code "PP".
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using CYDETOR.TelroNex.Tax;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.ARAP.APPayment
{
    public abstract partial class APPaymentDataAccess
    {
        #region Main Table
        #endregion

        #region Detail Table
        #endregion

        #region Withholding Tax Detail Table
        #endregion

        #region Knock Off Table
        #endregion




        /// <summary>
        /// Creates or edits the journal entry linked to the payment and saves it. It expects a
        /// payment table with at least one row and a knock-off table in ds. When the trigger test
        /// fails it returns before touching anything, so an entry that is already linked is left as
        /// it is.
        /// </summary>
        protected void PostImportedServicesJE(DataSet ds, string userID, DBSetting dbSetting, string docNoFormat)
        {
            string anLocalCurrencyCode = myGeneralSetting.LocalCurrencyCode;
            string aTaxBaseCurrencyCode = DBRegistry.Create(dbSetting).GetString(new RegistryID.Misc.TaxBaseCurrencyCode());
            // An empty registry value means no separate tax base currency, so the local currency
            // is compared against "MYR" instead.
            if (aTaxBaseCurrencyCode.Length == 0) aTaxBaseCurrencyCode = anLocalCurrencyCode;

            bool aPostImportedServicesJE = false;
            DataTable aKnockOff = ds.Tables[APPAYMENTKNOCKOFF_TABLE];
            foreach (DataRow aRow in aKnockOff.Rows)
            {
                // Only live "PB" rows with a nonzero amount can trigger posting. The scan stops at
                // the first invoice that qualifies.
                if (aRow.RowState != DataRowState.Deleted &&
                    aRow[KNOCKOFFDOCTYPE_COL].ToString() == "PB" &&
                    CYDETOR.Data.Convert.ToDecimal(aRow["Amount"]) != 0)
                {
                    // Sums NetAmount of the invoice's 'IM-SVC' detail lines, counting them only
                    // when the header flag is 'T'. A null flag counts as 'F', and Coalesce turns
                    // "no matching lines" into 0.
                    if ((decimal)dbSetting.ExecuteScalar("Select Coalesce(SUM(B.NetAmount), 0) From APInvoice A Inner Join APInvoiceDTL B ON A.DocKey=B.DocKey Where B.DocKey=? AND B.TaxType='IM-SVC' AND ISNull(A.ReferISJEIsPayment, 'F') = 'T'", CYDETOR.Data.Convert.ToInt64(aRow[KNOCKOFFDOCKEY_COL])) != 0)
                    {
                        aPostImportedServicesJE = true;
                        break;
                    }
                }
            }

            // Posting needs both a qualifying knock-off and a tax base currency of "MYR"; either
            // one failing ends the method.
            if (!aPostImportedServicesJE || aTaxBaseCurrencyCode != "MYR")
                return;

            GL.GSTSetting.GSTSettingCommand aGSTSetting = GL.GSTSetting.GSTSettingCommand.Create(dbSetting);
            GL.GL aGL = GL.GL.Create(dbSetting);
            DataTable anAccNoTable = new DataTable();
            anAccNoTable.Columns.Add("AccNo", typeof(string));
            string anAccNo = aGSTSetting.GetGSTSettingInString(GL.GSTSetting.GSTSettingName.ImportedServiceSalesAccNo);
            anAccNoTable.Rows.Add(new object[] { anAccNo });
            // The account is wrapped in a one-row table because GetAbnormalAccountRows takes
            // DataRow[]. Single quotes are doubled so the Select filter expression stays valid.
            DataRow[] anAbnormalAccNoRows = aGL.GetAbnormalAccountRows(anAccNoTable.Select(string.Format("AccNo = '{0}'", anAccNo.Replace("'", "''"))), "AccNo");
            // An empty account, or any abnormal row returned for it, stops posting with an
            // AppException before any journal entry is opened.
            if (anAccNo.ToString().Length == 0 || (anAbnormalAccNoRows != null && anAbnormalAccNoRows.Length != 0))
                throw new CYDETOR.Application.AppException(
                       Localization.Localizer.GetString(APPaymentString.ImportedServiceSalesAccNoIsEmptyOrInvalid));

            // The payment header is always taken as the first row of its table.
            DataRow aAPPaymentRow = ds.Tables[APPAYMENT_TABLE].Rows[0];
            // The entry uses the creditor's currency, looked up by the payment's CreditorCode,
            // rather than the payment row's own currency column.
            string aCurrencyCode = dbSetting.ExecuteScalar("SELECT CurrencyCode FROM Creditor WHERE AccNo=?", aAPPaymentRow["CreditorCode"].ToString()).ToString();

            GL.JournalEntry.JournalEntryCommand aJEC = GL.JournalEntry.JournalEntryCommand.Create(dbSetting);
            aJEC.AllowByPassTaxTransSeverity = true;
            GL.JournalEntry.JournalEntry aJED = null;
            // A payment already linked to an entry reuses it: the entry is uncancelled first, then
            // opened for edit. Otherwise a new entry is started.
            if (aAPPaymentRow[REFERISJEDOCKEY_COL] != DBNull.Value)
            {
                aJEC.UncancelDocument(CYDETOR.Data.Convert.ToInt64(aAPPaymentRow[REFERISJEDOCKEY_COL]), userID);//如之前打过勾，在邮回来,需先Uncancel，否不会被人改动, 再转为Edit
                aJED = aJEC.Edit(CYDETOR.Data.Convert.ToInt64(aAPPaymentRow[REFERISJEDOCKEY_COL]));
            }
            else aJED = aJEC.AddNew();

            // If Edit gives back null, a fresh entry is started. The new DocKey then replaces the
            // old link at the end.
            if (aJED == null) aJED = aJEC.AddNew();

            aJED.DocDate = CYDETOR.Data.Convert.ToDateTime(aAPPaymentRow["DocDate"]);
            // Keeps the previously stored DocNo. When none is stored, the number is left to the
            // entry and docNoFormat.
            if (aAPPaymentRow[REFERISJEDOCNO_COL].ToString().Length > 0)
                aJED.DocNo = aAPPaymentRow[REFERISJEDOCNO_COL].ToString();
            aJED.DocNoFormatName = docNoFormat;
            aJED.Description = Localization.Localizer.GetString(APPaymentString.ImportedServicesPostedFromAPPayment, new object[] { aAPPaymentRow["DocNo"].ToString() }); ;
            aJED.CurrencyCode = aCurrencyCode;
            // Rate is ToHomeRate divided by ToCreditorRate, and a zero creditor rate counts as 1.
            // For example, 4.2 / 1.05 = 4.0; with a creditor rate of 0 the result is 4.2.
            aJED.CurrencyRate = CYDETOR.Data.Convert.ToDecimal(aAPPaymentRow[TOHOMERATE_COL]) / (CYDETOR.Data.Convert.ToDecimal(aAPPaymentRow[TOCREDITORRATE_COL]) != 0 ? CYDETOR.Data.Convert.ToDecimal(aAPPaymentRow[TOCREDITORRATE_COL]) : 1);
            // Removes every existing line from an edited entry, so the lines are rebuilt purely
            // from the current knock-offs.
            aJED.ClearDetails();
            string aTaxType = "DS-I";
            string aTargetTaxType = string.Empty;

            // "N" maps to TX-ES and "B" to TX-RE. Any other value, including empty or DBNull, maps
            // to TX-I.
            if (aAPPaymentRow[REFERISJEISNONTaxableSupply_COL].ToString() == "N")
                aTargetTaxType = "TX-ES";
            else if (aAPPaymentRow[REFERISJEISNONTaxableSupply_COL].ToString() == "B")
                aTargetTaxType = "TX-RE";
            else
                aTargetTaxType = "TX-I";

            // Both codes go through GetChangeDefaultTaxType for the document date, so the codes
            // stored may differ from the literals above. The cast needs DocDate to be set.
            aTaxType = GSTHelper.GetChangeDefaultTaxType(dbSetting, (DateTime)aJED.DocDate, aTaxType);
            aTargetTaxType = GSTHelper.GetChangeDefaultTaxType(dbSetting, (DateTime)aJED.DocDate, aTargetTaxType);

            Tax.TaxType aTXC = Tax.TaxType.Create(dbSetting);

            // Unlike CheckImportedServicesJETaxTransAudit, which creates aTXC but never calls
            // GetTaxAccount, both codes are looked up here before any detail line is added.
            aTXC.GetTaxAccount(aTaxType); // validation
            aTXC.GetTaxAccount(aTargetTaxType); // validation

            // Repeats the trigger filters so that every qualifying knock-off gets lines, not only
            // the first one found by the scan.
            foreach (DataRow aKOR in aKnockOff.Rows)
            {
                if (aKOR.RowState == DataRowState.Deleted || aKOR[KNOCKOFFDOCTYPE_COL].ToString() != "PB")
                    continue;

                decimal aAmt = CYDETOR.Data.Convert.ToDecimal(aKOR["Amount"]);
                if (aAmt == 0)
                    continue;
                
                decimal aSvcAmt = (decimal)dbSetting.ExecuteScalar("Select Coalesce(SUM(B.NetAmount), 0) From APInvoice A Inner Join APInvoiceDTL B ON A.DocKey=B.DocKey Where B.DocKey=? AND B.TaxType='IM-SVC' AND ISNull(A.ReferISJEIsPayment, 'F') = 'T'", CYDETOR.Data.Convert.ToInt64(aKOR[KNOCKOFFDOCKEY_COL]));
                if (aSvcAmt == 0)
                    continue;

                decimal aNetTotal = (decimal)dbSetting.ExecuteScalar("Select Coalesce(NetTotal, 0) From APInvoice Where DocKey=?", CYDETOR.Data.Convert.ToInt64(aKOR[KNOCKOFFDOCKEY_COL]));
                // The service share of the invoice is applied to the knocked-off amount. For
                // example, a service sum of 300 on a NetTotal of 1000 with 500 knocked off gives
                // 300 / 1000 × 500 = 150.
                decimal aReferAmt = aSvcAmt / aNetTotal * aAmt;

                string aDocNo = string.Empty;
                string aSupplierInvNo = string.Empty;
                string aSupplierName = string.Empty;
                string aSupplierRegNo = string.Empty;
                string aSupplierTaxRegNo = string.Empty;
                
                // The left join still returns the invoice when no creditor matches. Missing
                // creditor fields become empty strings through ToString, and a missing invoice
                // leaves all five values empty.
                DataRow aDocAndSupplierRow = dbSetting.GetFirstDataRow("Select A.DocNo, A.SupplierInvoiceNo, B.CompanyName, B.RegisterNo, B.TaxRegisterNo From APInvoice A Left Outer Join Creditor B On A.CreditorCode = B.AccNo Where A.DocKey=?", CYDETOR.Data.Convert.ToInt64(aKOR[KNOCKOFFDOCKEY_COL]));

                if (aDocAndSupplierRow != null)
                {
                    aDocNo = aDocAndSupplierRow["DocNo"].ToString();
                    aSupplierInvNo = aDocAndSupplierRow["SupplierInvoiceNo"].ToString();
                    aSupplierName = aDocAndSupplierRow["CompanyName"].ToString();
                    aSupplierRegNo = aDocAndSupplierRow["RegisterNo"].ToString();
                    aSupplierTaxRegNo = aDocAndSupplierRow["TaxRegisterNo"].ToString();
                }

                // Each knock-off adds a pair of lines on the same account for the same amount: a
                // purchase-side debit under the target tax type and a supply-side credit under
                // aTaxType.
                GL.JournalEntry.JournalEntryDetail aJD = aJED.AddDetail();
                aJD.AccNo = anAccNo;
                aJD.Description = Localization.Localizer.GetString(APPaymentString.ImportedServicesPostedFromAPInvoice, new object[] { aDocNo });
                aJD.TaxableDR = aReferAmt;
                aJD.SupplyPurchase = TaxSupplyPurchase.Purchase;
                aJD.TaxType = aTargetTaxType;
                aJD.TaxBName = aSupplierName;
                aJD.TaxBRNo = aSupplierRegNo;
                aJD.TaxRegisterNo = aSupplierTaxRegNo;
                // The supplier's invoice number is the tax reference when present; otherwise the
                // invoice's own DocNo is used.
                aJD.TaxRefNo = aSupplierInvNo.Length > 0 ? aSupplierInvNo : aDocNo;
                
                aJD = aJED.AddDetail();
                aJD.AccNo = anAccNo;
                aJD.Description = Localization.Localizer.GetString(APPaymentString.ImportedServicesPostedFromAPInvoice, new object[] { aDocNo });
                aJD.TaxableCR = aReferAmt;
                aJD.SupplyPurchase = TaxSupplyPurchase.Supply;
                aJD.TaxType = aTaxType;
                aJD.TaxBName = aSupplierName;
                aJD.TaxBRNo = aSupplierRegNo;
                aJD.TaxRegisterNo = aSupplierTaxRegNo;
                aJD.TaxRefNo = aSupplierInvNo.Length > 0 ? aSupplierInvNo : aDocNo;
            }

            // The link columns are written only after Save, so the next post or check edits this
            // same entry through REFERISJEDOCKEY_COL.
            aJED.Save(userID);
            aAPPaymentRow[REFERISJEDOCKEY_COL] = aJED.DocKey;
            aAPPaymentRow[REFERISJEDOCNO_COL] = aJED.DocNo;
        }

        /// <summary>
        /// Builds the same entry as PostImportedServicesJE in memory, without saving it, and
        /// returns its tax transaction audit. It returns null when nothing is linked and nothing
        /// would be posted. When an entry is linked but posting no longer applies, it returns the
        /// audit of that entry with all lines cleared.
        /// </summary>
        protected CYDETOR.TelroNex.Tax.TaxTransAudit CheckImportedServicesJETaxTransAudit(DataSet ds, DBSetting dbSetting, string docNoFormat)
        {
            CYDETOR.TelroNex.Tax.TaxTransAudit anAudit = null;
            CYDETOR.TelroNex.GL.JournalEntry.JournalEntryCommand aJEC = CYDETOR.TelroNex.GL.JournalEntry.JournalEntryCommand.Create(dbSetting);
            DBRegistry aReg = DBRegistry.Create(dbSetting);

            DataRow aAPPaymentRow = ds.Tables[APPAYMENT_TABLE].Rows[0];
            string aCurrencyCode = dbSetting.ExecuteScalar("SELECT CurrencyCode FROM Creditor WHERE AccNo=?", aAPPaymentRow["CreditorCode"].ToString()).ToString();

            GL.JournalEntry.JournalEntry aImportSvcJED = null;
            if (aAPPaymentRow[REFERISJEDOCKEY_COL] != DBNull.Value)
            {
                try
                {
                    // Any failure to open the linked entry is swallowed and treated as no link, so
                    // a new entry is built when posting applies.
                    aImportSvcJED = aJEC.Edit(CYDETOR.Data.Convert.ToInt64(aAPPaymentRow[REFERISJEDOCKEY_COL]));
                }
                catch (Exception)
                {
                    aImportSvcJED = null;
                    //Ignore
                }
            }

            string anLocalCurrencyCode = myGeneralSetting.LocalCurrencyCode;
            string aTaxBaseCurrencyCode = DBRegistry.Create(dbSetting).GetString(new RegistryID.Misc.TaxBaseCurrencyCode());
            if (aTaxBaseCurrencyCode.Length == 0) aTaxBaseCurrencyCode = anLocalCurrencyCode;

            bool aCheckImportedServicesJE = false;

            DataTable aKnockOff = ds.Tables[APPAYMENTKNOCKOFF_TABLE];
            foreach (DataRow aRow in aKnockOff.Rows)
            {
                if (aRow.RowState != DataRowState.Deleted &&
                    aRow[KNOCKOFFDOCTYPE_COL].ToString() == "PB" &&
                    CYDETOR.Data.Convert.ToDecimal(aRow["Amount"]) != 0)
                {
                    if ((decimal)dbSetting.ExecuteScalar("Select Coalesce(SUM(B.NetAmount), 0) From APInvoice A Inner Join APInvoiceDTL B ON A.DocKey=B.DocKey Where B.DocKey=? AND B.TaxType='IM-SVC' AND ISNull(A.ReferISJEIsPayment, 'F') = 'T'", CYDETOR.Data.Convert.ToInt64(aRow[KNOCKOFFDOCKEY_COL])) != 0)
                    {
                        aCheckImportedServicesJE = true;
                        break;
                    }
                }
            }

            // With no usable linked entry, the trigger decides between returning null and starting
            // a new in-memory entry.
            if (aImportSvcJED == null)
            {
                if (!aCheckImportedServicesJE || aTaxBaseCurrencyCode != "MYR")
                    return anAudit;

                aImportSvcJED = aJEC.AddNew();
            }
            else
            {
                if (aAPPaymentRow.RowState == DataRowState.Modified)
                {
                    #region 如尚未Cancel, 则把Cancelled转回未Cancel
                    // The Original version holds the value before the current edit, so this
                    // comparison catches a change from cancelled to not cancelled.
                    Boolean anOriginalCancelled = CYDETOR.Data.Convert.TextToBoolean(aAPPaymentRow[CANCELLED_COL, DataRowVersion.Original]);
                    Boolean aNewCancelled = CYDETOR.Data.Convert.TextToBoolean(aAPPaymentRow[CANCELLED_COL]);

                    if (aNewCancelled != anOriginalCancelled && !aNewCancelled)
                    {
                        aImportSvcJED.DataTableMaster.Rows[0][CANCELLED_COL] = CYDETOR.Data.Convert.BooleanToText(false);
                    }
                    #endregion
                }
                // Lines are cleared before the early return below, so that audit describes the
                // linked entry with no lines at all.
                aImportSvcJED.ClearDetails();

                // Uses the same trigger and "MYR" test as the Post method.
                if (!aCheckImportedServicesJE || aTaxBaseCurrencyCode != "MYR")
                    return aJEC.GetTaxTrans(aImportSvcJED.JournalEntryDataSet, dbSetting, true).GetTaxTransAudit();
            }

            GL.GSTSetting.GSTSettingCommand aGSTSetting = GL.GSTSetting.GSTSettingCommand.Create(dbSetting);
            GL.GL aGL = GL.GL.Create(dbSetting);
            DataTable anAccNoTable = new DataTable();
            anAccNoTable.Columns.Add("AccNo", typeof(string));
            string anAccNo = aGSTSetting.GetGSTSettingInString(GL.GSTSetting.GSTSettingName.ImportedServiceSalesAccNo);
            anAccNoTable.Rows.Add(new object[] { anAccNo });
            DataRow[] anAbnormalAccNoRows = aGL.GetAbnormalAccountRows(anAccNoTable.Select(string.Format("AccNo = '{0}'", anAccNo.Replace("'", "''"))), "AccNo");
            if (anAccNo.ToString().Length == 0 || (anAbnormalAccNoRows != null && anAbnormalAccNoRows.Length != 0))
                throw new CYDETOR.Application.AppException(
                       Localization.Localizer.GetString(APPaymentString.ImportedServiceSalesAccNoIsEmptyOrInvalid));

            // From here the header and lines are filled exactly as in PostImportedServicesJE, so
            // the audit matches what that method would save.
            aImportSvcJED.DocDate = CYDETOR.Data.Convert.ToDateTime(aAPPaymentRow["DocDate"]);
            if (aAPPaymentRow[REFERISJEDOCNO_COL].ToString().Length > 0)
                aImportSvcJED.DocNo = aAPPaymentRow[REFERISJEDOCNO_COL].ToString();
            aImportSvcJED.DocNoFormatName = docNoFormat;
            aImportSvcJED.Description = Localization.Localizer.GetString(APPaymentString.ImportedServicesPostedFromAPPayment, new object[] { aAPPaymentRow["DocNo"].ToString() }); ;
            aImportSvcJED.CurrencyCode = aCurrencyCode;
            aImportSvcJED.CurrencyRate = CYDETOR.Data.Convert.ToDecimal(aAPPaymentRow[TOHOMERATE_COL]) / (CYDETOR.Data.Convert.ToDecimal(aAPPaymentRow[TOCREDITORRATE_COL]) != 0 ? CYDETOR.Data.Convert.ToDecimal(aAPPaymentRow[TOCREDITORRATE_COL]) : 1);
            aImportSvcJED.ClearDetails();
            string aTaxType = "DS-I";
            string aTargetTaxType = string.Empty;

            if (aAPPaymentRow[REFERISJEISNONTaxableSupply_COL].ToString() == "N")
                aTargetTaxType = "TX-ES";
            else if (aAPPaymentRow[REFERISJEISNONTaxableSupply_COL].ToString() == "B")
                aTargetTaxType = "TX-RE";
            else
                aTargetTaxType = "TX-I";

            aTaxType = GSTHelper.GetChangeDefaultTaxType(dbSetting, (DateTime)aImportSvcJED.DocDate, aTaxType);
            aTargetTaxType = GSTHelper.GetChangeDefaultTaxType(dbSetting, (DateTime)aImportSvcJED.DocDate, aTargetTaxType);

            Tax.TaxType aTXC = Tax.TaxType.Create(dbSetting);

            foreach (DataRow aKOR in aKnockOff.Rows)
            {
                if (aKOR.RowState == DataRowState.Deleted || aKOR[KNOCKOFFDOCTYPE_COL].ToString() != "PB")
                    continue;

                decimal aAmt = CYDETOR.Data.Convert.ToDecimal(aKOR["Amount"]);
                if (aAmt == 0)
                    continue;

                decimal aSvcAmt = (decimal)dbSetting.ExecuteScalar("Select Coalesce(SUM(B.NetAmount), 0) From APInvoice A Inner Join APInvoiceDTL B ON A.DocKey=B.DocKey Where B.DocKey=? AND B.TaxType='IM-SVC' AND ISNull(A.ReferISJEIsPayment, 'F') = 'T'", CYDETOR.Data.Convert.ToInt64(aKOR[KNOCKOFFDOCKEY_COL]));
                if (aSvcAmt == 0)
                    continue;

                decimal aNetTotal = (decimal)dbSetting.ExecuteScalar("Select Coalesce(NetTotal, 0) From APInvoice Where DocKey=?", CYDETOR.Data.Convert.ToInt64(aKOR[KNOCKOFFDOCKEY_COL]));
                // Same share calculation as in PostImportedServicesJE, for example 300 / 1000 ×
                // 500 = 150.
                decimal aReferAmt = aSvcAmt / aNetTotal * aAmt;

                string aDocNo = string.Empty;
                string aSupplierInvNo = string.Empty;
                string aSupplierName = string.Empty;
                string aSupplierRegNo = string.Empty;
                string aSupplierTaxRegNo = string.Empty;

                DataRow aDocAndSupplierRow = dbSetting.GetFirstDataRow("Select A.DocNo, A.SupplierInvoiceNo, B.CompanyName, B.RegisterNo, B.TaxRegisterNo From APInvoice A Left Outer Join Creditor B On A.CreditorCode = B.AccNo Where A.DocKey=?", CYDETOR.Data.Convert.ToInt64(aKOR[KNOCKOFFDOCKEY_COL]));

                if (aDocAndSupplierRow != null)
                {
                    aDocNo = aDocAndSupplierRow["DocNo"].ToString();
                    aSupplierInvNo = aDocAndSupplierRow["SupplierInvoiceNo"].ToString();
                    aSupplierName = aDocAndSupplierRow["CompanyName"].ToString();
                    aSupplierRegNo = aDocAndSupplierRow["RegisterNo"].ToString();
                    aSupplierTaxRegNo = aDocAndSupplierRow["TaxRegisterNo"].ToString();
                }

                // Same debit and credit pair as the Post method, using the mapped tax types.
                GL.JournalEntry.JournalEntryDetail aJD = aImportSvcJED.AddDetail();
                aJD.AccNo = anAccNo;
                aJD.Description = Localization.Localizer.GetString(APPaymentString.ImportedServicesPostedFromAPInvoice, new object[] { aDocNo });
                aJD.TaxableDR = aReferAmt;
                aJD.SupplyPurchase = TaxSupplyPurchase.Purchase;
                aJD.TaxType = aTargetTaxType;
                aJD.TaxBName = aSupplierName;
                aJD.TaxBRNo = aSupplierRegNo;
                aJD.TaxRegisterNo = aSupplierTaxRegNo;
                aJD.TaxRefNo = aSupplierInvNo.Length > 0 ? aSupplierInvNo : aDocNo;

                aJD = aImportSvcJED.AddDetail();
                aJD.AccNo = anAccNo;
                aJD.Description = Localization.Localizer.GetString(APPaymentString.ImportedServicesPostedFromAPInvoice, new object[] { aDocNo });
                aJD.TaxableCR = aReferAmt;
                aJD.SupplyPurchase = TaxSupplyPurchase.Supply;
                aJD.TaxType = aTaxType;
                aJD.TaxBName = aSupplierName;
                aJD.TaxBRNo = aSupplierRegNo;
                aJD.TaxRegisterNo = aSupplierTaxRegNo;
                aJD.TaxRefNo = aSupplierInvNo.Length > 0 ? aSupplierInvNo : aDocNo;
            }

            // The tax transactions are derived from the unsaved entry's dataset; nothing is
            // written to the database here.
            anAudit = aJEC.GetTaxTrans(aImportSvcJED.JournalEntryDataSet, dbSetting, true).GetTaxTransAudit();

            return anAudit;
        }

        /// <summary>
        /// A DBNull key means no entry was ever linked, so it returns null. Otherwise it returns
        /// the audit of the deleted tax transactions for that entry key.
        /// </summary>
        protected CYDETOR.TelroNex.Tax.TaxTransAudit CheckRemovedImportedServicesJETaxTransAudit(object referISJEDocKey, DBSetting dbSetting)
        {
            CYDETOR.TelroNex.Tax.TaxTransAudit anAudit = null;
            if (referISJEDocKey == DBNull.Value)
                return anAudit;

            anAudit = CYDETOR.TelroNex.GL.JournalEntry.JournalEntryCommand.Create(dbSetting).GetDeletedTaxTrans(CYDETOR.Data.Convert.ToInt64(referISJEDocKey), dbSetting).GetTaxTransAudit();

            return anAudit;
        }

        /// <summary>
        /// Rebuilds the payment's withholding tax transactions under source code "PP" from its
        /// detail rows and withholding rows. When the payment is deleted or has just been
        /// cancelled, it removes them instead.
        /// </summary>
        protected void PostWithholdingTax(DataSet ds, DBSetting dbSetting)
        {
            string aSourceCode = "PP";
            DataRow aAPPaymentRow = ds.Tables[APPAYMENT_TABLE].Rows[0];

            WithholdingTax.WithholdingTaxTransCommand aWHTaxTransCommand = WithholdingTax.WithholdingTaxTransCommand.Create(dbSetting);
            if (aAPPaymentRow.RowState == DataRowState.Deleted)
            {
                // A deleted row's current values cannot be read, so DocKey comes from the Original
                // version.
                aWHTaxTransCommand.Remove(aSourceCode, CYDETOR.Data.Convert.ToInt64(aAPPaymentRow["DocKey", DataRowVersion.Original]));
                return;
            }

            if (aAPPaymentRow.RowState == DataRowState.Modified)
            {
                // aOldCancelled reads the current value and aNewCancelled the Original one. The
                // test is therefore true when Cancelled changed from false to true, and the
                // transactions are removed.
                bool aOldCancelled = CYDETOR.Data.Convert.TextToBoolean(aAPPaymentRow[CANCELLED_COL]);
                bool aNewCancelled = CYDETOR.Data.Convert.TextToBoolean(aAPPaymentRow[CANCELLED_COL, DataRowVersion.Original]);
                if (aOldCancelled != aNewCancelled && aOldCancelled == true)
                {
                    aWHTaxTransCommand.Remove(aSourceCode, CYDETOR.Data.Convert.ToInt64(aAPPaymentRow["DocKey"]));
                    return;
                }
            }

            // A payment that is still cancelled, or added already cancelled, posts nothing, and
            // any existing transactions stay as they are.
            if (CYDETOR.Data.Convert.TextToBoolean(aAPPaymentRow[CANCELLED_COL]) == true)
                return;

            string aCurrencyCode = aAPPaymentRow[CURRENCYCODE_COL].ToString();
            decimal aHomeRate = CYDETOR.Data.Convert.ToDecimal(aAPPaymentRow[TOHOMERATE_COL]);
            string aCompanyName = GetCreditorCompanyName(aAPPaymentRow["CreditorCode"].ToString());
            // Gathers every line into one object, which AddReplace hands over in a single call at
            // the end.
            WithholdingTax.WithholdingTaxTrans aWHTaxTrans = new WithholdingTax.WithholdingTaxTrans(dbSetting, aSourceCode, CYDETOR.Data.Convert.ToInt64(aAPPaymentRow["DocKey"]));
            foreach (DataRow aDtlRow in ds.Tables[APPAYMENTDTL_TABLE].Rows)
            {
                if (aDtlRow.RowState != DataRowState.Deleted)
                {
                    long anAPPaymentDtlKey = CYDETOR.Data.Convert.ToInt64(aDtlRow["DtlKey"]);
                    // Pairs each live detail row with the withholding rows whose DocDtlKey equals
                    // its DtlKey. A detail row can have zero, one or several matches.
                    var aWHTaxDocDtlQuery = from aWHTaxDocDtlRow in ds.Tables[WITHHOLDINGTAXDOCDTL_TABLE].AsEnumerable()
                                            where CYDETOR.Data.Convert.ToInt64(aWHTaxDocDtlRow["DocDtlKey"]) == anAPPaymentDtlKey
                                            select aWHTaxDocDtlRow;
                    List<DataRow> aWhtDocDtlList = aWHTaxDocDtlQuery.ToList<DataRow>();
                    foreach (DataRow aWHTaxDocDtl in aWhtDocDtlList)
                    {
                        string aWhtCode = aWHTaxDocDtl[WTCODE_COL].ToString();
                        decimal aWhtRate = CYDETOR.Data.Convert.ToDecimal(aWHTaxDocDtl[WTRATE_COL]);
                        decimal aHomePaymentAmt = CYDETOR.Data.Convert.ToDecimal(aWHTaxDocDtl["PaymentAmt"]);
                        decimal aHomeWithholdingTaxAmt = CYDETOR.Data.Convert.ToDecimal(aWHTaxDocDtl["WithholdingTax"]);

                        // The home amounts are the rate times the document amounts, rounded by
                        // RoundCurrency. For example, rate 4.2 with a payment of 100 and a
                        // withholding tax of 10 gives 420 and 42. Seq comes from the matching
                        // detail row.
                        aWHTaxTrans.Add(aWhtCode, WithholdingTax.WithholdingTaxReceiptPayment.Payment, CYDETOR.Data.Convert.ToInt64(aWHTaxDocDtl[WTTAXDOCDTLKEY_COL]), CYDETOR.Data.Convert.ToInt32(aDtlRow[SEQ_COL]), aAPPaymentRow["DocNo"].ToString(), (DateTime)aAPPaymentRow["DocDate"],
                                aAPPaymentRow["CreditorCode"].ToString(), aCompanyName, aCurrencyCode, aHomeRate, aHomePaymentAmt, myDecimalSetting.RoundCurrency(aHomeRate * aHomePaymentAmt),
                                aHomeWithholdingTaxAmt, myDecimalSetting.RoundCurrency(aHomeWithholdingTaxAmt * aHomeRate), aWhtRate);
                    }
                }
            }
            // Called once after all rows are gathered, even when no line was added.
            aWHTaxTransCommand.AddReplace(aWHTaxTrans);
        }
    }
}
