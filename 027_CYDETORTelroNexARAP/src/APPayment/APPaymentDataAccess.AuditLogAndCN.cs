/*
 * Writes the audit trail and activity entry for an A/P payment, and builds the A/P credit note
 * that carries the payment's knock-off discounts. PostAuditLog maps header, detail and knock-off
 * columns to localized captions for DocumentAuditTrail. PostCN totals the discount amounts on live
 * knock-off rows. It then loads the referenced credit note or creates one, fills a single detail
 * line against the purchase discount account, knocks off the same documents, saves it, and writes
 * the note's key and number back onto the payment header. CheckCNTaxTransAudit builds the same
 * credit note without calling SaveAPCN and returns its tax transaction audit.
 * CheckRemovedCNTaxTransAudit covers a referenced note that is being removed.
 */
using System;
using System.Text;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.Common;
using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;
using System.Collections;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.ARAP.APCN;
using CYDETOR.TelroNex.ARAP.APCN.Exceptions;
using CYDETOR.TelroNex.Tax;
using CYDETOR.Application;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.TelroNex.RegistryID.DefaultAccount;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.RegistryID.LastSavedID;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.ARAP.APPayment
{
    public abstract partial class APPaymentDataAccess
    {
        /// <summary>
        /// Writes the document audit trail and an activity-stream entry for a payment not generated
        /// from another source; one with a source type gets neither. Only row 0 of the header table is read, so the
        /// header table must hold exactly the one payment being saved.
        /// </summary>
        protected void PostAuditLog(DataSet ds, DBSetting dbSetting)
        {
            DataRow dr = ds.Tables[APPAYMENT_TABLE].Rows[0];
            // A deleted DataRow throws if its Current version is read, so deleted rows are read
            // through Original; the same pattern repeats below for SourceType, SourceKey and
            // DocKey.
            if (dr[SOURCETYPE_COL, dr.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current] != DBNull.Value)
            {
                return;
            }

            // Added maps to ADD and Deleted to DELETE; every other row state, including Unchanged,
            // starts as EDIT.
            AuditTrail.EventType eventType;
            if (dr.RowState == DataRowState.Added)
            {
                eventType = AuditTrail.EventType.ADD;
            }
            else if (dr.RowState == DataRowState.Deleted)
            {
                eventType = AuditTrail.EventType.DELETE;
            }
            else
            {
                eventType = AuditTrail.EventType.EDIT;
            }

            // A change only in the Cancelled flag is recorded as CANCEL or UNCANCEL rather than
            // EDIT. For example, original false and current true gives CANCEL. These two event
            // types get no activity-stream entry further down.
            if (dr.RowState == DataRowState.Modified)
            {
                bool isCurrentCancel = Convert.TextToBoolean(dr[CANCELLED_COL]);
                bool isOriginalCancel = Convert.TextToBoolean(dr[CANCELLED_COL, DataRowVersion.Original]);

                if (isCurrentCancel != isOriginalCancel)
                {
                    eventType = isCurrentCancel ? AuditTrail.EventType.CANCEL : AuditTrail.EventType.UNCANCEL;
                }
            }

            // Each AddColumn pairs a table column with its localized caption and a column type,
            // which controls how DocumentAuditTrail formats the value (date, rate, local currency
            // and so on).
            AuditColumnMap map = new AuditColumnMap(Localizer.GetString(APPaymentString.APPayment), ds.Tables[APPAYMENT_TABLE]);
            map.AddColumn(GLTRXID_COL, Localizer.GetString(APPaymentString.GLTransactionID), DocumentAuditTrail.ColumnType.TEXT);
            map.AddColumn("DocNo", Localizer.GetString(APPaymentString.PVNo), DocumentAuditTrail.ColumnType.TEXT);
            map.AddColumn("CreditorCode", Localizer.GetString(APPaymentString.Creditor), DocumentAuditTrail.ColumnType.TEXT);
            map.AddColumn("DocDate", Localizer.GetString(APPaymentString.Date), DocumentAuditTrail.ColumnType.DATE);
            map.AddColumn(DESCRIPTION_COL, Localizer.GetString(APPaymentString.Description), DocumentAuditTrail.ColumnType.TEXT);
            map.AddColumn("ProjNo", Localizer.GetString(APPaymentString.ProjNo), DocumentAuditTrail.ColumnType.TEXT);
            map.AddColumn("DeptNo", Localizer.GetString(APPaymentString.DeptNo), DocumentAuditTrail.ColumnType.TEXT);
            map.AddColumn(CURRENCYCODE_COL, Localizer.GetString(APPaymentString.Currency), DocumentAuditTrail.ColumnType.TEXT);
            map.AddColumn(TOCREDITORRATE_COL, Localizer.GetString(APPaymentString.ToCreditorRate), DocumentAuditTrail.ColumnType.CURRENCYRATE);
            map.AddColumn(TOHOMERATE_COL, Localizer.GetString(APPaymentString.ToHomeRate), DocumentAuditTrail.ColumnType.CURRENCYRATE);

            // User-defined header fields are audited as well, converted to audit column types
            // through GetType. Fields typed as DOCKEY, PROJECT or DEPARTMENT are left out.
            UDFUtil udfUtil = new UDFUtil(dbSetting);
            UDFColumn[] cols = udfUtil.GetUDF(APPAYMENT_TABLE);
            for (int i = 0; i < cols.Length; i++)
            {
                if (cols[i].Type != UDFType.DOCKEY && cols[i].Type != UDFType.PROJECT && cols[i].Type != UDFType.DEPARTMENT)
                {
                    map.AddColumn(cols[i].FieldName, cols[i].Caption, GetType(cols[i].Type));
                }
            }

            // Detail-table columns: payment method, bank, cheque, bank charge with its tax,
            // amounts and the returned-cheque flag and date.
            AuditColumnMap mapDTL = new AuditColumnMap(Localizer.GetString(APPaymentString.Detail), ds.Tables[APPAYMENTDTL_TABLE]);
            mapDTL.AddColumn(PAYMENTMETHOD_COL, Localizer.GetString(APPaymentString.PaymentMethod), DocumentAuditTrail.ColumnType.TEXT);
            mapDTL.AddColumn(PAYMENTBY_COL, Localizer.GetString(APPaymentString.PaymentBy), DocumentAuditTrail.ColumnType.TEXT);
            mapDTL.AddColumn(TOBANKRATE_COL, Localizer.GetString(APPaymentString.ToBankRate), DocumentAuditTrail.ColumnType.CURRENCYRATE);
            mapDTL.AddColumn(CHEQUENO_COL, Localizer.GetString(APPaymentString.ChequeNo), DocumentAuditTrail.ColumnType.TEXT);
            mapDTL.AddColumn(FLOATDAY_COL, Localizer.GetString(APPaymentString.FloatDay), DocumentAuditTrail.ColumnType.INTEGER);
            mapDTL.AddColumn(BANKCHARGE_COL, Localizer.GetString(APPaymentString.BankCharge), DocumentAuditTrail.ColumnType.LOCALCUR);

            mapDTL.AddColumn(BANKCHARGETAXTYPE_COL, Localizer.GetString(APPaymentString.BankChargeTaxCode), DocumentAuditTrail.ColumnType.TEXT);
            mapDTL.AddColumn(BANKCHARGETAXRATE_COL, Localizer.GetString(APPaymentString.BankChargeTaxRate), DocumentAuditTrail.ColumnType.Currency);
            mapDTL.AddColumn(BANKCHARGETAX_COL, Localizer.GetString(APPaymentString.BankChargeTax), DocumentAuditTrail.ColumnType.LOCALCUR);
            mapDTL.AddColumn(BANKCHARGETAXREFNO_COL, Localizer.GetString(APPaymentString.BankChargeTaxRefNo), DocumentAuditTrail.ColumnType.TEXT);
            
            mapDTL.AddColumn("PaymentAmt", Localizer.GetString(APPaymentString.PaymentAmt), DocumentAuditTrail.ColumnType.LOCALCUR);
            mapDTL.AddColumn("WithholdingTax", Localizer.GetString(APPaymentString.WithholdingTax), DocumentAuditTrail.ColumnType.LOCALCUR);

            mapDTL.AddColumn(ISRCHQ_COL, Localizer.GetString(APPaymentString.IsRCHQ), DocumentAuditTrail.ColumnType.BOOLEAN);
            mapDTL.AddColumn(RCHQDATE_COL, Localizer.GetString(APPaymentString.RCHQDate), DocumentAuditTrail.ColumnType.DATE);

            // Knock-off columns record which documents this payment settles, the amount applied
            // and the gain/loss date.
            AuditColumnMap mapKnockOff = new AuditColumnMap(Localizer.GetString(APPaymentString.KnockOff), ds.Tables[APPAYMENTKNOCKOFF_TABLE]);
            mapKnockOff.AddColumn(KNOCKOFFDOCTYPE_COL, Localizer.GetString(APPaymentString.DocType), DocumentAuditTrail.ColumnType.TEXT);
            mapKnockOff.AddColumn(KNOCKOFFDOCKEY_COL, Localizer.GetString(APPaymentString.DocKey), DocumentAuditTrail.ColumnType.TEXT);
            mapKnockOff.AddColumn(KNOCKOFFDOCNO_COL, Localizer.GetString(APPaymentString.DocNo), DocumentAuditTrail.ColumnType.TEXT);
            mapKnockOff.AddColumn("Amount", Localizer.GetString(APPaymentString.Amount), DocumentAuditTrail.ColumnType.LOCALCUR);
            mapKnockOff.AddColumn(GAINLOSSDATE_COL, Localizer.GetString(APPaymentString.GainLossDate), DocumentAuditTrail.ColumnType.DATE);

            // The same document type code is passed to Activity.Log below, so audit and activity
            // records for this payment share one type.
            DocumentAuditTrail documentAuditTrail = new DocumentAuditTrail(dbSetting, "PP");
            // Posts the audit trail for all three maps under the event type chosen above.
            documentAuditTrail.PostAuditLog(map, mapDTL, mapKnockOff, dbSetting, eventType);

            // SourceType is already known to be null at this point because of the early return.
            // The SourceKey test below is what decides whether an activity entry is written.
            if (dr[SOURCETYPE_COL, dr.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current] == DBNull.Value)
            {
                if (dr[SOURCEKEY_COL, dr.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current] == DBNull.Value)
                {
                    String detailString = "";
                    // BuildAuditLog fills detailString from the header and detail maps only;
                    // knock-off changes are not part of the activity text.
                    documentAuditTrail.BuildAuditLog(map, mapDTL, eventType, ref detailString);

                    long docKey;
                    if (dr.RowState == DataRowState.Deleted)
                    {
                        // A deleted row's DocKey is only readable from its Original version.
                        docKey = Convert.ToInt64(dr["DocKey", DataRowVersion.Original]);
                    }
                    else
                    {
                        docKey = Convert.ToInt64(dr["DocKey"]);
                    }

                    string title = "";
                    if (eventType == AuditTrail.EventType.ADD)
                    {
                        title = Localizer.GetString(APPaymentString.CreateNewAPPayment, myUserAuthentication.LoginUserID, dr["DocNo"].ToString());
                        Activity.Log(dbSetting, "PP", docKey, 0, title, detailString);
                    }
                    else if (eventType == AuditTrail.EventType.EDIT)
                    {
                        // An EDIT with no detected field change writes no activity entry.
                        if (detailString.Length > 0)
                        {
                            // The title uses the DocNo from before the edit, so a renumbered
                            // payment is logged under its previous number.
                            title = Localizer.GetString(APPaymentString.UpdatedAPPayment, myUserAuthentication.LoginUserID, dr["DocNo", DataRowVersion.Original].ToString());
                            Activity.Log(dbSetting, "PP", docKey, 0, title, detailString);
                        }
                    }
                    else if (eventType == AuditTrail.EventType.DELETE)
                    {
                        // A deleted row only has Original values, hence the original DocNo.
                        title = Localizer.GetString(APPaymentString.DeleteAPPayment, myUserAuthentication.LoginUserID, dr["DocNo", DataRowVersion.Original].ToString());
                        Activity.Log(dbSetting, "PP", docKey, 0, title, detailString);
                    }
                }
            }
        }

        /// <summary>
        /// Creates or updates the credit note for the payment's discounts and stores its key and
        /// number on the payment header. docNoFormat numbers a new note, and an empty taxCode
        /// leaves the line untaxed. firstCNDtlKey picks an existing detail line to reuse; if none
        /// matches, a new line is added.
        /// </summary>
        protected void PostCN(DataSet ds, string userID, DBSetting dbSetting, string docNoFormat, string taxCode, long firstCNDtlKey)
        {
            // Deleted knock-off rows are skipped. Their current values are not readable, and they
            // no longer settle anything. For example, discounts 5.00, 0 and 2.50 total 7.50.
            decimal discountAmt = 0m;
            DataTable tblKnockOff = ds.Tables[APPAYMENTKNOCKOFF_TABLE];
            foreach (DataRow dr2 in tblKnockOff.Rows)
            {
                if (dr2.RowState != DataRowState.Deleted)
                {
                    discountAmt += Convert.ToDecimal(dr2[DISCOUNTAMT_COL]);
                }
            }

            // With no discount there is no note to post. A previously referenced note is left as
            // it is by this method.
            if (discountAmt == 0m)
            {
                return;
            }

            // The purchase discount account comes from the database registry and is required
            // whenever a discount exists.
            DBRegistry dbReg = DBRegistry.Create(dbSetting);
            string accNoPurDiscount = dbReg.GetString(new PurchaseDiscountAccountID());
            if (accNoPurDiscount.Length == 0)
            {
                throw new AppException(Localizer.GetString(APPaymentString.SetDefaultPurchaseDiscountAcc));
            }

            // ExecuteScalar gives null when the account has no GLMast row, which leaves the detail
            // description empty.
            object objDescription = dbSetting.ExecuteScalar("SELECT Description FROM GLMast WHERE AccNo=?", accNoPurDiscount);
            string descriptionPurDiscount = (objDescription == null) ? "" : objDescription.ToString();

            DataRow dr = ds.Tables[APPAYMENT_TABLE].Rows[0];

            APCNDataAccess apCNDataAcc = APCNDataAccess.Create(dbSetting);
            apCNDataAcc.AllowByPassTaxTransSeverity = true;
            // Reuses the note already linked through the header's credit-note key, or starts a new
            // one.
            APCNEntity apCN = dr[REFERCNDOCKEY_COL] != DBNull.Value ? apCNDataAcc.GetAPCN(Convert.ToInt64(dr[REFERCNDOCKEY_COL])) : apCNDataAcc.NewAPCN();

            // When the registry setting is on, the note takes the payment's DocNo. Otherwise it
            // keeps its stored number, if one exists, and docNoFormat is set either way.
            if (dbReg.GetBoolean(new APDiscountCNFollowPVNo()))
            {
                apCN.DocNo = dr["DocNo"].ToString();
            }
            else
            {
                if (dr[REFERCNDOCNO_COL].ToString().Length > 0)
                {
                    apCN.DocNo = dr[REFERCNDOCNO_COL].ToString();
                }
                apCN.DocNoFormat = docNoFormat;
            }

            apCN.CreditorCode = dr["CreditorCode"].ToString();
            apCN.CurrencyCode = this.GetCreditorCurrencyCode(apCN.CreditorCode);
            // The note's rate is the home rate divided by the creditor rate, rounded by the
            // decimal setting. For example, ToHomeRate 4.20 and ToCreditorRate 2.00 give 2.10.
            apCN.CurrencyRate = myDecimalSetting.RoundCurrencyRate(Convert.ToDecimal(dr[TOHOMERATE_COL]) / Convert.ToDecimal(dr[TOCREDITORRATE_COL]));

            // The note date comes from the header's credit-note date column when it is set,
            // otherwise from the payment date.
            apCN.DocDate = dr[REFERCNDOCDATE_COL] == DBNull.Value ? Convert.ToDateTime(dr["DocDate"]) : Convert.ToDateTime(dr[REFERCNDOCDATE_COL]);
            apCN.JournalType = dbReg.GetString(new APCreditNoteJournalTypeID());
            apCN.Description = "POSTED FROM A/P PAYMENT - " + dr["DocNo"].ToString();
            apCN.Reason = dr[REFERCNREASON_COL].ToString();
            apCN.InclusiveTax = true;

            // The whole discount goes on one detail line charged to the purchase discount account,
            // carrying the payment's project and department.
            APCNDTLEntity apCNDTL = apCN.GetDetail(firstCNDtlKey);
            if (apCNDTL == null)
            {
                apCNDTL = apCN.NewDetail();
            }
            apCNDTL.AccNo = accNoPurDiscount;
            apCNDTL.Description = descriptionPurDiscount;
            apCNDTL.ProjNo = dr["ProjNo"];
            apCNDTL.DeptNo = dr["DeptNo"];
            // An empty tax code is stored as DBNull rather than an empty string.
            if (taxCode.Length > 0)
            {
                apCNDTL.TaxType = taxCode;
            }
            else
            {
                apCNDTL.TaxType = DBNull.Value;
            }
            apCNDTL.Amount = discountAmt;

            // Each knock-off row with a discount makes the note knock off the same document for
            // that discount amount, so the note settles exactly the discounts that make up the
            // detail total. Zero-discount rows are skipped.
            System.Collections.Hashtable knockOffHT = apCN.GetKnockOffHT();
            foreach (DataRow dr1 in tblKnockOff.Rows)
            {
                if (dr1.RowState != DataRowState.Deleted)
                {
                    decimal curDiscountAmt = Convert.ToDecimal(dr1[DISCOUNTAMT_COL]);
                    if (curDiscountAmt == decimal.Zero)
                    {
                        continue;
                    }
                    apCN.KnockOff(knockOffHT, dr1[KNOCKOFFDOCTYPE_COL].ToString(), Convert.ToInt64(dr1[KNOCKOFFDOCKEY_COL]), curDiscountAmt, Convert.ToDBDateTime(dr1[GAINLOSSDATE_COL]));
                }
            }

            // Transaction-date checking is switched off only for this save. The finally block
            // switches it back on even if the save throws.
            myFiscalYear.DisableTransactionDateChecking();

            try
            {
                // The payment's period and year-end settings are copied onto the credit-note
                // access object so both documents are validated under the same context.
                apCNDataAcc.FiscalYearStartPeriod = this.FiscalYearStartPeriod;
                apCNDataAcc.ActualDataStartPeriod = this.ActualDataStartPeriod;
                apCNDataAcc.YearEndClosing = this.YearEndClosing;
                apCNDataAcc.MustUseTaxType = false;
                // userID is passed only when the note is new. An existing note is saved with null.
                apCNDataAcc.SaveAPCN(apCN, dr[REFERCNDOCKEY_COL] == DBNull.Value ? userID : null);
            }
            catch (CYDETOR.TelroNex.ContextException.DuplicateDocumentNoException ex)
            {
                // On a duplicate number, an existing note goes back to its original DocNo and is
                // saved once more; a second failure propagates. A new note's failure is rethrown
                // with the payment's DocKey appended.
                DataRow drAPCNHeader = apCN.APCNTable.Rows[0];
                if (drAPCNHeader.RowState != DataRowState.Added)
                {
                    apCN.DocNo = drAPCNHeader["DocNo", DataRowVersion.Original].ToString();
                    apCNDataAcc.SaveAPCN(apCN, dr[REFERCNDOCKEY_COL] == DBNull.Value ? userID : null);
                }
                else
                {
                    string extraErrorMsg = " (APPayment[" + dr["DocKey"].ToString() + "])";
                    throw new AppException(ex.Message + extraErrorMsg, ex);
                }
            }
            finally
            {
                myFiscalYear.EnableTransactionDateChecking();
            }

            // The saved note's key and number are written back so the next save finds and updates
            // the same note.
            dr[REFERCNDOCKEY_COL] = apCN.DocKey;
            dr[REFERCNDOCNO_COL] = apCN.DocNo;
        }

        /// <summary>
        /// Builds the same credit note as PostCN, without calling SaveAPCN, and returns its tax
        /// transaction audit. It returns null when there is neither a referenced note nor any
        /// discount.
        /// </summary>
        protected TaxTransAudit CheckCNTaxTransAudit(DataSet ds, DBSetting dbSetting,
            string docNoFormat, string taxCode)
        {
            TaxTransAudit taxTransAudit = null;
            APCNDataAccess apCNDataAcc = APCNDataAccess.Create(dbSetting);
            DBRegistry dbReg = DBRegistry.Create(dbSetting);
            DataRow dr = ds.Tables[APPAYMENT_TABLE].Rows[0];

            APCNEntity apCN = null;
            long apCNDTLKeyForDiscount = -1;
            // A referenced note that can no longer be found is treated as absent, so a new one is
            // built if a discount exists.
            if (dr[REFERCNDOCKEY_COL] != DBNull.Value)
            {
                try
                {
                    apCN = apCNDataAcc.GetAPCN(Convert.ToInt64(dr[REFERCNDOCKEY_COL]));
                }
                catch (APCNRecordNotFoundException)
                {
                    apCN = null;
                }
            }

            decimal discountAmt = 0m;
            DataTable tblKnockOff = ds.Tables[APPAYMENTKNOCKOFF_TABLE];
            foreach (DataRow dr2 in tblKnockOff.Rows)
            {
                if (dr2.RowState != DataRowState.Deleted)
                {
                    discountAmt += Convert.ToDecimal(dr2[DISCOUNTAMT_COL]);
                }
            }

            if (apCN == null)
            {
                if (discountAmt == 0m)
                {
                    return taxTransAudit;
                }
                apCN = apCNDataAcc.NewAPCN();
            }
            else
            {
                // When the payment is being uncancelled, the note's Cancelled flag is cleared too.
                // A change to cancelled leaves the note's flag untouched here.
                if (dr.RowState == DataRowState.Modified)
                {
                    bool isOldCancelled = Convert.TextToBoolean(dr[CANCELLED_COL, DataRowVersion.Original]);
                    bool isNewCancelled = Convert.TextToBoolean(dr[CANCELLED_COL]);
                    if (isNewCancelled != isOldCancelled)
                    {
                        if (!isNewCancelled)
                        {
                            apCN.APCNTable.Rows[0][CANCELLED_COL] = Convert.BooleanToText(false);
                        }
                    }
                }

                // Outside year-end closing, and only with a nonzero discount, the first live
                // detail line in Seq order is kept for reuse and all later lines are deleted.
                if ((!YearEndClosing) && (discountAmt != 0m))
                {
                    int dtlCount = 0;
                    foreach (DataRow dr1 in apCN.APCNDTLTable.Select("", SEQ_COL, DataViewRowState.CurrentRows))
                    {
                        if (dtlCount == 0)
                        {
                            apCNDTLKeyForDiscount = Convert.ToInt64(dr1["DtlKey"]);
                        }
                        else
                        {
                            apCN.DeleteDetail(Convert.ToInt64(dr1["DtlKey"]));
                        }
                        dtlCount++;
                    }
                }

                // If no line was kept, the key is still -1 and every detail line is removed, so a
                // fresh line is added below.
                if (apCNDTLKeyForDiscount == -1)
                {
                    apCN.ClearDetails();
                }

                // Knock-offs are always cleared so they can be rebuilt from the payment's current
                // knock-off rows.
                apCN.ClearKnockOff();

                // An existing note with no remaining discount is audited after its knock-offs are
                // cleared, and after its details are cleared unless a line was kept above.
                if (discountAmt == 0m)
                {
                    return apCNDataAcc.GetTaxTrans(apCN.Data, dbSetting).GetTaxTransAudit();
                }
            }
            
            // Everything from here matches PostCN's field setup, so the audited note looks the
            // same as the one that would be saved.
            string accNoPurDiscount = dbReg.GetString(new PurchaseDiscountAccountID());
            if (accNoPurDiscount.Length == 0)
            {
                throw new AppException(Localizer.GetString(APPaymentString.SetDefaultPurchaseDiscountAcc));
            }

            object objDescription = dbSetting.ExecuteScalar("SELECT Description FROM GLMast WHERE AccNo=?", accNoPurDiscount);
            string descriptionPurDiscount = (objDescription == null) ? "" : objDescription.ToString();

            if (dbReg.GetBoolean(new APDiscountCNFollowPVNo()))
            {
                apCN.DocNo = dr["DocNo"].ToString();
            }
            else
            {
                if (dr[REFERCNDOCNO_COL].ToString().Length > 0)
                {
                    apCN.DocNo = dr[REFERCNDOCNO_COL].ToString();
                }
                apCN.DocNoFormat = docNoFormat;
            }

            apCN.CreditorCode = dr["CreditorCode"].ToString();
            apCN.CurrencyCode = this.GetCreditorCurrencyCode(apCN.CreditorCode);
            apCN.CurrencyRate = myDecimalSetting.RoundCurrencyRate(Convert.ToDecimal(dr[TOHOMERATE_COL]) / Convert.ToDecimal(dr[TOCREDITORRATE_COL]));

            apCN.DocDate = dr[REFERCNDOCDATE_COL] == DBNull.Value ? Convert.ToDateTime(dr["DocDate"]) : Convert.ToDateTime(dr[REFERCNDOCDATE_COL]);
            apCN.JournalType = dbReg.GetString(new APCreditNoteJournalTypeID());
            apCN.Description = "POSTED FROM A/P PAYMENT - " + dr["DocNo"].ToString();            
            apCN.Reason = dr[REFERCNREASON_COL].ToString();
            apCN.InclusiveTax = true;

            // If no detail line matches apCNDTLKeyForDiscount, a new line is added.
            APCNDTLEntity apCNDTL = apCN.GetDetail(apCNDTLKeyForDiscount);
            if (apCNDTL == null)
            {
                apCNDTL = apCN.NewDetail();
            }
            apCNDTL.AccNo = accNoPurDiscount;
            apCNDTL.Description = descriptionPurDiscount;
            apCNDTL.ProjNo = dr["ProjNo"];
            apCNDTL.DeptNo = dr["DeptNo"];
            if (taxCode.Length > 0)
            {
                apCNDTL.TaxType = taxCode;
            }
            else
            {
                apCNDTL.TaxType = DBNull.Value;
            }
            apCNDTL.Amount = discountAmt;

            // Knock-offs are rebuilt from non-deleted rows with a nonzero discount, as in PostCN.
            System.Collections.Hashtable knockOffHT = apCN.GetKnockOffHT();
            foreach (DataRow dr1 in tblKnockOff.Rows)
            {
                if (dr1.RowState != DataRowState.Deleted)
                {
                    decimal curDiscountAmt = Convert.ToDecimal(dr1[DISCOUNTAMT_COL]);
                    if (curDiscountAmt == decimal.Zero)
                    {
                        continue;
                    }
                    apCN.KnockOff(knockOffHT, dr1[KNOCKOFFDOCTYPE_COL].ToString(), Convert.ToInt64(dr1[KNOCKOFFDOCKEY_COL]), curDiscountAmt, Convert.ToDBDateTime(dr1[GAINLOSSDATE_COL]));
                }
            }

            // The context settings are copied before GetTaxTrans so the tax calculation runs under
            // the payment's fiscal periods and year-end state.
            apCNDataAcc.FiscalYearStartPeriod = this.FiscalYearStartPeriod;
            apCNDataAcc.ActualDataStartPeriod = this.ActualDataStartPeriod;
            apCNDataAcc.YearEndClosing = this.YearEndClosing;
            apCNDataAcc.MustUseTaxType = false;
            taxTransAudit = apCNDataAcc.GetTaxTrans(apCN.Data, dbSetting).GetTaxTransAudit();

            return taxTransAudit;
        }

        /// <summary>
        /// Returns null when the payment references no credit note. Otherwise it asks
        /// APCNDataAccess for the tax transactions removed with that note.
        /// </summary>
        protected TaxTransAudit CheckRemovedCNTaxTransAudit(object referCNDocKey, DBSetting dbSetting)
        {
            TaxTransAudit taxTransAudit = null;
            if (referCNDocKey == DBNull.Value)
            {
                return taxTransAudit;
            }

            taxTransAudit = APCNDataAccess.Create(dbSetting).GetRemovedTaxTrans(Convert.ToInt64(referCNDocKey), dbSetting).GetTaxTransAudit();

            return taxTransAudit;
        }
    }
}
