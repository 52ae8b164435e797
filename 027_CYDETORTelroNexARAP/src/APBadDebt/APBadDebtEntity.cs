/*
 * Moves one creditor bad-debt row through the states kept in BadDebtType: Normal, BDR, BD and
 * BDWithBDR. Each Create method first reads the AP invoice or debit note with its tax figures. It
 * then posts a journal entry or an AP credit note sized by that document's outstanding balance,
 * stores the posting's key and date in the row, and saves the whole table through the command, all
 * inside one transaction. Undo methods cancel or delete the posting and step BadDebtType back
 * while keeping the stored key. Delete methods remove the posting and clear the key, and Reset
 * methods clear only the key. A kept key lets a later Create reopen the same journal or credit
 * note instead of adding another.
 */
using System;
using System.Text;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.GL.JournalEntry;
using CYDETOR.TelroNex.ARAP.APCN;
using CYDETOR.Application;
using CYDETOR.TelroNex.ARAP.APCN.Exceptions;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Tax;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.ARAP.APBadDebt
{
    /// <summary>
    /// Wraps the first row of a table the command supplies. All bad-debt state lives in that row,
    /// so any caller holding the same DataTable sees each change the methods below make.
    /// </summary>
    public class APBadDebtEntity
    {
        /// <summary>
        /// Supplies the account numbers, settings, criteria (including BadDebtDate), the logged-in
        /// user and SaveAPBadDebt that every workflow below depends on.
        /// </summary>
        private APBadDebtCommand myCommand;
        private DataRow myRow;
        internal DataTable myDataTable;
        /// <summary>
        /// No member of this class assigns this field again, so every journal or credit note newly
        /// added below gets this value as its DocNo.
        /// </summary>
        private string myDocNo = "<<New>>";
        /// <summary>
        /// Set through DocNoFormat. It is applied only when a new journal or credit note is added;
        /// a reopened document keeps its own format.
        /// </summary>
        private string myDocNoFormat = String.Empty;
        /// <summary>
        /// The table must hold at least one row, because Rows[0] on an empty table throws
        /// IndexOutOfRangeException. Only the first row is edited, but SaveAPBadDebt is always
        /// handed the whole table.
        /// </summary>
        public APBadDebtEntity(APBadDebtCommand cmd, DataTable dt)
        {
            myCommand = cmd;
            myDataTable = dt;
            myRow = dt.Rows[0];
        }
        public APBadDebtCommand Command
        {
            get { return myCommand; }
        }
        public DataTable DataTable
        {
            get { return myDataTable; }
        }
        /// <summary>
        /// GetChanges returns null when no row was added, modified or deleted since the table last
        /// accepted its changes, so this is false for an untouched table.
        /// </summary>
        public bool IsModified
        {
            get { return myDataTable.GetChanges() != null; }
        }
        public DataRow Row
        {
            get { return myRow; }
        }
        /// <summary>
        /// These accessors return the raw column values, which are DBNull while nothing has been
        /// posted. Callers must test for DBNull before converting, as the methods below do.
        /// </summary>
        public object JEDocKey
        {
            get { return myRow["JEDocKey"]; }
        }
        public object JEDocDate
        {
            get { return myRow["JEDocDate"]; }
        }
        public object BDCNDocKey
        {
            get { return myRow["BDCNDocKey"]; }
        }
        public object BDCNDocDate
        {
            get { return myRow["BDCNDocDate"]; }
        }
        public object BDWithBDRCNDocKey
        {
            get { return myRow["BDWithBDRCNDocKey"]; }
        }
        public object BDWithBDRCNDocDate
        {
            get { return myRow["BDWithBDRCNDocDate"]; }
        }
        /// <summary>
        /// Casts the stored int to the enum. A DBNull in the column would throw
        /// InvalidCastException here. The setter stores the enum as its int value.
        /// </summary>
        public APBadDebtType BadDebtType
        {
            get { return (APBadDebtType)myRow["BadDebtType"]; }
            set { myRow["BadDebtType"] = (int)value; }
        }
        public string DocNoFormat
        {
            get { return myDocNoFormat; }
            set { myDocNoFormat = value; }
        }
        /// <summary>
        /// Runs SELECTs with UPDLOCK and ROWLOCK hints on the header and detail rows of the source
        /// document and discards their results. Inside the transaction held by dbSetting, this
        /// makes other writers to those rows wait until it ends. DocType "PB" selects the APInvoice
        /// tables; any other DocType selects the APDN tables.
        /// </summary>
        private void LockAPDocument(DBSetting dbSetting)
        {
            if (myRow["DocType"].ToString() == "PB")
            {
                dbSetting.ExecuteScalar("SELECT * FROM APInvoice WITH (UPDLOCK, ROWLOCK) WHERE DocKey=?",
                    new object[] { Convert.ToInt64(myRow["DocKey"]) });
                dbSetting.ExecuteScalar("SELECT * FROM APInvoiceDtl WITH (UPDLOCK, ROWLOCK) WHERE DocKey=?",
                    new object[] { Convert.ToInt64(myRow["DocKey"]) });
            }
            else
            {
                dbSetting.ExecuteScalar("SELECT * FROM APDN WITH (UPDLOCK, ROWLOCK) WHERE DocKey=?",
                    new object[] { Convert.ToInt64(myRow["DocKey"]) });
                dbSetting.ExecuteScalar("SELECT * FROM APDNDtl WITH (UPDLOCK, ROWLOCK) WHERE DocKey=?",
                    new object[] { Convert.ToInt64(myRow["DocKey"]) });
            }
        }
        /// <summary>
        /// Convenience overload that always posts the journal entry.
        /// </summary>
        public void CreateBadDebtRelief()
        {
            CreateBadDebtRelief(true);
        }
        /// <summary>
        /// Marks the row as BDR. When withJE is true it also posts a two-line journal carrying the
        /// purchase tax share of the outstanding balance. Both account numbers are checked before
        /// any transaction opens, even when withJE is false and neither account is used.
        /// </summary>
        public void CreateBadDebtRelief(bool withJE)
        {
            if (myCommand.BadDebtReliefAccNo == String.Empty)
                throw new AppException(Localization.Localizer.GetString(APBadDebtStringId.ErrorMessage_BadDebtReliefCannotBeEmpty));
            if (myCommand.BadDebtReliefSalesAccNo == String.Empty)
                throw new AppException(Localization.Localizer.GetString(APBadDebtStringId.ErrorMessage_BadDebtReliefSalesCannotBeEmpty));

            // An empty registry value falls back to the local currency. In that case the
            // comparison further down is always true and the single-rate branch is taken.
            string localCurrencyCode = myCommand.GeneralSetting.LocalCurrencyCode;
            string taxBaseCurrencyCode = myCommand.DBReg.GetString(new TaxBaseCurrencyCode());
            if (taxBaseCurrencyCode.Length == 0)
                taxBaseCurrencyCode = myCommand.GeneralSetting.LocalCurrencyCode;

            // Every load and save below goes through this transactional dbSetting. Commit happens
            // only after SaveAPBadDebt succeeds, and finally calls EndTransaction on every path.
            DBSetting dbSetting = myCommand.DBSetting.StartTransaction();

            try
            {
                if (withJE)
                {
                    string docText = String.Empty;
                    bool isUncancelJE = false;
                    string taxType = "AJS-APBD";
                    decimal taxableCR = 0;
                    decimal taxCR = 0;
                    decimal taxAdjustment = 0;
                    decimal taxDR = 0;

                    DecimalSetting decimalSetting = DecimalSetting.GetOrCreate(dbSetting);
                    TaxType tt = TaxType.Create(dbSetting);

                    // DocType "PB" is labelled as an AP invoice and every other DocType as a debit
                    // note. The label only feeds the journal and line descriptions.
                    if (myRow["DocType"].ToString() == "PB")
                    {
                        docText = "AP Invoice";
                    }
                    else
                    {
                        docText = "AP Debit Note";
                    }

                    tt.GetTaxTypeRate(taxType);

                    // A null result aborts with an AppException before anything is written, so no
                    // journal is created for a document that cannot be read.
                    DataRow drAP = myCommand.LoadAPDocumentWithTax(Convert.ToInt64(myRow["DocKey"]), myRow["DocType"].ToString(), true, dbSetting);

                    if (drAP == null)
                        throw new AppException(Localization.Localizer.GetString(APBadDebtStringId.UnableGetAPInvoiceOrAPDNInfo));

                    // May return null. In that case the tax name, registration and reference
                    // fields are left unset on both journal lines.
                    DataRow drCreditor = myCommand.LoadCreditorData(drAP["CreditorCode"].ToString(), dbSetting);

                    JournalEntryCommand jeCmd = JournalEntryCommand.Create(dbSetting);

                    // isUncancelJE becomes true only when a key is stored and View still finds
                    // that journal. The journal is then uncancelled and reopened for edit. If Edit
                    // returns null, the method falls through and adds a new journal.
                    if (myRow["JEDocKey"] != System.DBNull.Value)
                        isUncancelJE = jeCmd.View(Convert.ToInt64(myRow["JEDocKey"])) != null;

                    JournalEntry je = null;
                    if (isUncancelJE)
                    {
                        jeCmd.UncancelDocument(Convert.ToInt64(myRow["JEDocKey"]), myCommand.UserAuthentication.LoginUserID);
                        je = jeCmd.Edit(Convert.ToInt64(myRow["JEDocKey"]));
                    }

                    if (je == null)
                    {
                        je = jeCmd.AddNew();
                        je.DocNo = myDocNo;
                        je.DocNoFormatName = myDocNoFormat;
                    }

                    // The journal is dated by the bad-debt criteria date, not by the source
                    // document's date.
                    je.DocDate = myCommand.Criteria.BadDebtDate;
                    je.CurrencyCode = drAP["CurrencyCode"].ToString();

                    // When the tax base currency is the local currency, the document's
                    // ToTaxCurrencyRate (say 4.2) becomes the journal's CurrencyRate and
                    // ToTaxCurrencyRate is not set. Otherwise CurrencyRate and ToTaxCurrencyRate
                    // are copied separately from the document.
                    if (taxBaseCurrencyCode == localCurrencyCode)
                    {
                        je.CurrencyRate = Convert.ToDecimal(drAP["ToTaxCurrencyRate"]);
                    }
                    else
                    {
                        je.CurrencyRate = Convert.ToDecimal(drAP["CurrencyRate"]);
                        je.ToTaxCurrencyRate = Convert.ToDecimal(drAP["ToTaxCurrencyRate"]);
                    }
                    je.Description = Localization.Localizer.GetString(
                        APBadDebtStringId.BadDebtReliefDesc, docText, drAP["DocNo"].ToString());
                    je.InclusiveTax = false;
                    // A reopened journal still holds its old lines. Clearing them first means a
                    // rerun rebuilds exactly two lines instead of appending more.
                    je.ClearDetails();

                    // Both figures are pro-rated by Outstanding/NetTotal. With Tax 60, TaxableAmt
                    // 1000, NetTotal 1060 and Outstanding 530, taxCR is 30 and taxableCR is 500. A
                    // zero NetTotal throws DivideByZeroException, which the SqlException handler
                    // does not catch, though finally still ends the transaction.
                    taxCR = (Convert.ToDecimal(drAP["Tax"]) * Convert.ToDecimal(drAP["Outstanding"])) /
                                Convert.ToDecimal(drAP["NetTotal"]);

                    taxableCR = (Convert.ToDecimal(drAP["TaxableAmt"]) * Convert.ToDecimal(drAP["Outstanding"])) /
                                Convert.ToDecimal(drAP["NetTotal"]);

                    // The first line posts no plain credit (CR 0). It carries only the taxable
                    // amount under the purchase tax type, so the line's TaxCR is worked out by the
                    // detail from TaxableCR and TaxType.
                    JournalEntryDetail jed = je.AddDetail();
                    jed.AccNo = myCommand.BadDebtReliefSalesAccNo;
                    jed.Description = Localization.Localizer.GetString(
                        APBadDebtStringId.BadDebtReliefDesc, docText, drAP["DocNo"].ToString());
                    jed.CR = 0;
                    jed.TaxableCR = taxableCR;
                    jed.SupplyPurchase = TaxSupplyPurchase.Purchase;
                    jed.TaxType = taxType;
                    if (drCreditor != null)
                    {
                        jed.TaxBName = drCreditor["CompanyName"].ToString();
                        jed.TaxBRNo = drCreditor["RegisterNo"].ToString();
                        jed.TaxRegisterNo = drCreditor["TaxRegisterNo"].ToString();
                        // The tax reference prefers the supplier's invoice number and falls back
                        // to the document's own DocNo when that is empty.
                        jed.TaxRefNo = (drAP["SupplierInvoiceNo"].ToString().Length > 0)
                            ? drAP["SupplierInvoiceNo"].ToString() : drAP["DocNo"].ToString();
                    }
                    // Reconciles the detail's own tax with the pro-rated tax after currency
                    // rounding. If rounding gives 30.00 and the detail reports 29.99, the
                    // adjustment is 0.01. A zero difference leaves TaxAdjustment untouched.
                    taxAdjustment = decimalSetting.RoundCurrency(taxCR) - jed.TaxCR;
                    if (taxAdjustment != 0)
                    {
                        jed.TaxAdjustment = taxAdjustment;
                    }

                    // Read after any adjustment is set, so the debit line takes whatever tax the
                    // first line ends up with.
                    taxDR = jed.TaxCR;

                    // The second line debits the relief account by that tax and carries no tax
                    // type. It is the balancing side of the first line.
                    jed = je.AddDetail();
                    jed.AccNo = myCommand.BadDebtReliefAccNo;
                    jed.Description = Localization.Localizer.GetString(
                        APBadDebtStringId.BadDebtReliefDesc, docText, drAP["DocNo"].ToString());
                    jed.DR = taxDR;
                    jed.TaxType = DBNull.Value;
                    if (drCreditor != null)
                    {
                        jed.TaxBName = drCreditor["CompanyName"].ToString();
                        jed.TaxBRNo = drCreditor["RegisterNo"].ToString();
                        jed.TaxRegisterNo = drCreditor["TaxRegisterNo"].ToString();
                        jed.TaxRefNo = (drAP["SupplierInvoiceNo"].ToString().Length > 0)
                            ? drAP["SupplierInvoiceNo"].ToString() : drAP["DocNo"].ToString();
                    }

                    // The journal must be saved before its DocKey is read back into the row. The
                    // stored key is what a later rerun, Undo or Delete uses to find this journal.
                    je.Save(myCommand.UserAuthentication.LoginUserID);

                    myRow["JEDocKey"] = je.DocKey;
                    myRow["JEDocDate"] = (DateTime)je.DocDate;
                }
                else
                {
                    // Without a journal, the link is cleared so no stale key points at an earlier
                    // journal.
                    myRow["JEDocKey"] = System.DBNull.Value;
                    myRow["JEDocDate"] = System.DBNull.Value;
                }

                // The status becomes BDR whether or not a journal was posted. SaveAPBadDebt then
                // writes the row in the same transaction before Commit.
                myRow["BadDebtType"] = (int)APBadDebtType.BDR;
                myCommand.SaveAPBadDebt(myDataTable, dbSetting);
                dbSetting.Commit();
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                CYDETOR.Data.DataError.HandleSqlException(ex);
            }
            finally
            {
                dbSetting.EndTransaction();
            }
        }
        /// <summary>
        /// Runs outside any transaction. It returns true only when a journal key is stored and View
        /// finds that journal. Exceptions from View are not caught here, unlike in the credit-note
        /// checks below.
        /// </summary>
        public bool IsUncancelBadDebtRelief()
        {
            bool isUncancelJE = false;
            JournalEntryCommand jeCmd = JournalEntryCommand.Create(myCommand.DBSetting);

            if (myRow["JEDocKey"] != System.DBNull.Value)
                isUncancelJE = jeCmd.View(Convert.ToInt64(myRow["JEDocKey"])) != null;

            return isUncancelJE;
        }
        /// <summary>
        /// Clears only the journal link and leaves BadDebtType unchanged. A deleted row is skipped
        /// because writing to it would throw DeletedRowInaccessibleException, but the save still
        /// runs, so a pending deletion is persisted.
        /// </summary>
        public void ResetBadDebtRelief()
        {
            DBSetting dbSetting = myCommand.DBSetting.StartTransaction();

            try
            {
                if (myRow.RowState != DataRowState.Deleted)
                {
                    myRow["JEDocKey"] = System.DBNull.Value;
                    myRow["JEDocDate"] = System.DBNull.Value;
                }
                myCommand.SaveAPBadDebt(myDataTable, dbSetting);
                dbSetting.Commit();
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                CYDETOR.Data.DataError.HandleSqlException(ex);
            }
            finally
            {
                dbSetting.EndTransaction();
            }
        }
        /// <summary>
        /// Writes off the outstanding balance with an AP credit note of two lines that knock off
        /// the whole outstanding amount, then marks the row BD. Both account numbers must be set
        /// before the transaction opens.
        /// </summary>
        public void CreateBadDebt()
        {
            if (myCommand.BadDebtAccNo == String.Empty)
                throw new AppException(Localization.Localizer.GetString(APBadDebtStringId.ErrorMessage_BadDebtCannotBeEmpty));

            if (myCommand.BadDebtReliefAccNo == String.Empty)
                throw new AppException(Localization.Localizer.GetString(APBadDebtStringId.ErrorMessage_BadDebtReliefCannotBeEmpty));

            string localCurrencyCode = myCommand.GeneralSetting.LocalCurrencyCode;
            string taxBaseCurrencyCode = myCommand.DBReg.GetString(new TaxBaseCurrencyCode());
            if (taxBaseCurrencyCode.Length == 0)
                taxBaseCurrencyCode = myCommand.GeneralSetting.LocalCurrencyCode;

            DBSetting dbSetting = myCommand.DBSetting.StartTransaction();

            try
            {
                string taxType = "AJS-APBD";
                decimal taxableAmt = 0;
                decimal tax = 0;

                TaxType tt = TaxType.Create(dbSetting);
                tt.GetTaxTypeRate(taxType);

                APCNEntity apcn = null;
                // The credit note's journal type is taken from the registry value kept under
                // LastSavedID.
                string journalType = DBRegistry.Create(dbSetting).GetString(new RegistryID.LastSavedID.APCreditNoteJournalTypeID());

                DataRow drAP = myCommand.LoadAPDocumentWithTax(Convert.ToInt64(myRow["DocKey"]), myRow["DocType"].ToString(), true, dbSetting);

                if (drAP == null)
                    throw new AppException(Localization.Localizer.GetString(APBadDebtStringId.UnableGetAPInvoiceOrAPDNInfo));

                // Refuses when Outstanding and FinalOutstanding differ. For example, 530 against
                // 430 raises the AppException before any credit note is touched.
                if (Convert.ToDecimal(drAP["Outstanding"]) != Convert.ToDecimal(drAP["FinalOutstanding"]))
                    throw new AppException(Localization.Localizer.GetString(APBadDebtStringId.UnableCreateBadDebtWithinPaymentDoc));

                APCNDataAccess apcnDA = APCNDataAccess.Create(dbSetting);
                
                // Any exception from GetAPCN is swallowed, so an unreadable stored key is treated
                // like no key and a new credit note is created.
                if (myRow["BDCNDocKey"] != System.DBNull.Value)
                    try
                {
                    apcn = apcnDA.GetAPCN(Convert.ToInt64(myRow["BDCNDocKey"]));
                }
                catch
                {
                }

                APCNEntity apcn2 = null;

                // A credit note found by key is uncancelled and loaded again. A null reload leads
                // to a new credit note.
                if (apcn != null)
                {
                    apcnDA.UncancelAPCN(Convert.ToInt64(myRow["BDCNDocKey"]), myCommand.UserAuthentication.LoginUserID);
                    apcn2 = apcnDA.GetAPCN(Convert.ToInt64(myRow["BDCNDocKey"]));
                }

                if (apcn2 == null)
                {
                    apcn2 = apcnDA.NewAPCN();
                    apcn2.DocNo = myDocNo;
                    apcn2.DocNoFormat = myDocNoFormat;
                }

                // These header fields are overwritten on a reopened credit note too, so a rerun
                // takes the current document's creditor, currency and the criteria date.
                apcn2.CreditorCode = drAP["CreditorCode"].ToString();
                apcn2.DocDate = myCommand.Criteria.BadDebtDate;
                apcn2.CurrencyCode = drAP["CurrencyCode"].ToString();

                if (taxBaseCurrencyCode == localCurrencyCode)
                {
                    apcn2.CurrencyRate = Convert.ToDecimal(drAP["ToTaxCurrencyRate"]);
                }
                else
                {
                    apcn2.CurrencyRate = Convert.ToDecimal(drAP["CurrencyRate"]);
                    apcn2.ToTaxCurrencyRate = Convert.ToDecimal(drAP["ToTaxCurrencyRate"]);
                }
                
                apcn2.JournalType = journalType;
                apcn2.Description = Localization.Localizer.GetString(APBadDebtStringId.BadDebtWrittenOffDesc);
                apcn2.SupplierInvoiceNo = drAP["SupplierInvoiceNo"].ToString();
                apcn2.Reason = Localization.Localizer.GetString(APBadDebtStringId.BadDebtDesc);

                // Details and knock-offs are cleared so a reopened credit note does not keep or
                // duplicate earlier lines or settlements.
                apcn2.IsJournal = true;
                apcn2.InclusiveTax = false;
                apcn2.ClearDetails();
                apcn2.ClearKnockOff();

                // Tax is pro-rated as in relief, but the taxable line is the remainder, so both
                // lines always add up to Outstanding. With Outstanding 530, Tax 60 and NetTotal
                // 1060, the lines are 500 and 30. A zero NetTotal throws DivideByZeroException.
                tax = (Convert.ToDecimal(drAP["Tax"]) * Convert.ToDecimal(drAP["Outstanding"])) /
                    Convert.ToDecimal(drAP["NetTotal"]);
                taxableAmt = Convert.ToDecimal(drAP["Outstanding"]) - tax;

                // Both lines carry a null tax type, so neither line has tax worked out on it. The
                // tax share is simply routed to the relief account.
                APCNDTLEntity dtl = apcn2.NewDetail();
                dtl.AccNo = myCommand.BadDebtAccNo;
                dtl.Amount = taxableAmt;
                dtl.TaxType = DBNull.Value;

                APCNDTLEntity dtl2 = apcn2.NewDetail();
                dtl2.AccNo = myCommand.BadDebtReliefAccNo;
                dtl2.Amount = tax;
                dtl2.TaxType = DBNull.Value;

                // Knocks the full outstanding amount off the source document on the bad-debt date,
                // matching the credit note's total of 530 in the example.
                apcn2.KnockOff(myRow["DocType"].ToString(),
                    Convert.ToInt64(myRow["DocKey"]),
                    Convert.ToDecimal(drAP["Outstanding"]),
                    myCommand.Criteria.BadDebtDate);
                
                // The credit note must be saved before its DocKey is read back. The stored key is
                // what a rerun or an Undo or Delete later looks up.
                apcnDA.SaveAPCN(apcn2, myCommand.UserAuthentication.LoginUserID);

                myRow["BDCNDocKey"] = apcn2.DocKey;
                myRow["BDCNDocDate"] = apcn2.DocDate;
                myRow["BadDebtType"] = (int)APBadDebtType.BD;
                myCommand.SaveAPBadDebt(myDataTable, dbSetting);
                dbSetting.Commit();
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                CYDETOR.Data.DataError.HandleSqlException(ex);
            }
            finally
            {
                dbSetting.EndTransaction();
            }
        }
        /// <summary>
        /// Returns true only when a credit note key is stored and GetAPCN returns a note. Any
        /// exception from the lookup yields false.
        /// </summary>
        public bool IsUncancelBadDebt()
        {
            bool isUncancelCN = false;
            APCNDataAccess apcnDA = APCNDataAccess.Create(myCommand.DBSetting);

            if (myRow["BDCNDocKey"] != System.DBNull.Value)
                try
                {
                    isUncancelCN = apcnDA.GetAPCN(Convert.ToInt64(myRow["BDCNDocKey"])) != null;
                }
                catch
                {
                }

            return isUncancelCN;
        }
        /// <summary>
        /// Clears only the credit note link and leaves the status alone. A deleted row is skipped
        /// to avoid writing to it, and the table is still saved.
        /// </summary>
        public void ResetBadDebt()
        {
            DBSetting dbSetting = myCommand.DBSetting.StartTransaction();

            try
            {
                if (myRow.RowState != DataRowState.Deleted)
                {
                    myRow["BDCNDocKey"] = System.DBNull.Value;
                    myRow["BDCNDocDate"] = System.DBNull.Value;
                }
                myCommand.SaveAPBadDebt(myDataTable, dbSetting);
                dbSetting.Commit();
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                CYDETOR.Data.DataError.HandleSqlException(ex);
            }
            finally
            {
                dbSetting.EndTransaction();
            }
        }
        /// <summary>
        /// Writes off the outstanding balance with a single taxed credit note line, then marks the
        /// row BDWithBDR. Only BadDebtAccNo is checked. Unlike the other Create methods, both
        /// currency rates are copied from the document without a tax-base-currency branch.
        /// </summary>
        public void CreateBadDebtWithBadDebtRelief()
        {
            if (myCommand.BadDebtAccNo == String.Empty)
                throw new AppException(Localization.Localizer.GetString(APBadDebtStringId.ErrorMessage_BadDebtCannotBeEmpty));

            DBSetting dbSetting = myCommand.DBSetting.StartTransaction();

            try
            {
                APCNEntity apcn = null;
                string taxType = "AJS-APBD";
                decimal outstanding = 0;
                decimal taxableAmt = 0;
                decimal tax = 0;
                decimal taxAdjustment = 0;

                DecimalSetting decimalSetting = DecimalSetting.GetOrCreate(dbSetting);
                TaxType tt = TaxType.Create(dbSetting);
                tt.GetTaxTypeRate(taxType);

                string journalType = DBRegistry.Create(dbSetting).GetString(new RegistryID.LastSavedID.APCreditNoteJournalTypeID());

                DataRow drAP = myCommand.LoadAPDocumentWithTax(Convert.ToInt64(myRow["DocKey"]), myRow["DocType"].ToString(), true, dbSetting);

                if (drAP == null)
                    throw new AppException(Localization.Localizer.GetString(APBadDebtStringId.UnableGetAPInvoiceOrAPDNInfo));

                // Same guard as CreateBadDebt: a document whose Outstanding differs from
                // FinalOutstanding cannot be written off.
                if (Convert.ToDecimal(drAP["Outstanding"]) != Convert.ToDecimal(drAP["FinalOutstanding"]))
                    throw new AppException(Localization.Localizer.GetString(APBadDebtStringId.UnableCreateBadDebtWithinPaymentDoc));

                APCNDataAccess apcnDA = APCNDataAccess.Create(dbSetting);

                // Lookup failures are swallowed here too, so a missing or unreadable note ends in
                // a new credit note.
                if (myRow["BDWithBDRCNDocKey"] != System.DBNull.Value)
                    try
                    {
                        apcn = apcnDA.GetAPCN(Convert.ToInt64(myRow["BDWithBDRCNDocKey"]));
                    }
                    catch
                    {
                    }

                APCNEntity apcn2 = null;

                if (apcn != null)
                {
                    apcnDA.UncancelAPCN(Convert.ToInt64(myRow["BDWithBDRCNDocKey"]), myCommand.UserAuthentication.LoginUserID);
                    apcn2 = apcnDA.GetAPCN(Convert.ToInt64(myRow["BDWithBDRCNDocKey"]));
                }

                if (apcn2 == null)
                {
                    apcn2 = apcnDA.NewAPCN();
                    apcn2.DocNo = myDocNo;
                    apcn2.DocNoFormat = myDocNoFormat;
                }

                apcn2.CreditorCode = drAP["CreditorCode"].ToString();
                apcn2.DocDate = myCommand.Criteria.BadDebtDate;
                apcn2.CurrencyCode = drAP["CurrencyCode"].ToString();
                apcn2.CurrencyRate = Convert.ToDecimal(drAP["CurrencyRate"]);
                apcn2.ToTaxCurrencyRate = Convert.ToDecimal(drAP["ToTaxCurrencyRate"]);
                apcn2.JournalType = journalType;
                apcn2.Description = Localization.Localizer.GetString(APBadDebtStringId.BadDebtWrittenOffDesc);
                apcn2.SupplierInvoiceNo = drAP["SupplierInvoiceNo"].ToString();
                apcn2.Reason = Localization.Localizer.GetString(APBadDebtStringId.BadDebtWithBadDebtReliefDesc);

                apcn2.IsJournal = true;
                apcn2.InclusiveTax = false;
                apcn2.ClearDetails();
                apcn2.ClearKnockOff();

                outstanding = Convert.ToDecimal(drAP["Outstanding"]);

                // Pro-rated as in relief. With Tax 60, TaxableAmt 1000, NetTotal 1060 and
                // Outstanding 530, tax is 30 and taxableAmt is 500.
                tax = (Convert.ToDecimal(drAP["Tax"]) * outstanding) / Convert.ToDecimal(drAP["NetTotal"]);
                taxableAmt = (Convert.ToDecimal(drAP["TaxableAmt"]) * outstanding) / Convert.ToDecimal(drAP["NetTotal"]);

                // The line carries the purchase tax type, so its Tax is worked out by the detail
                // from TaxableAmt. The adjustment brings that tax to the rounded pro-rated value,
                // for example 0.01 when the detail reports 29.99 against 30.00.
                APCNDTLEntity dtl = apcn2.NewDetail();
                dtl.AccNo = myCommand.BadDebtAccNo;
                dtl.TaxableAmt = taxableAmt;
                dtl.SupplyPurchase = TaxSupplyPurchase.Purchase;
                dtl.TaxType = taxType;
                taxAdjustment = decimalSetting.RoundCurrency(tax) - dtl.Tax;
                if (taxAdjustment != 0)
                {
                    dtl.TaxAdjustment = taxAdjustment;
                }

                // Amount is the outstanding balance less the line's final tax, for example 530 -
                // 30 = 500. TaxableAmt and the adjustment are assigned again after Amount, so the
                // line ends with these values whatever setting Amount did.
                tax = dtl.Tax;
                dtl.Amount = outstanding - tax;
                dtl.TaxableAmt = taxableAmt;
                if (taxAdjustment != 0)
                {
                    dtl.TaxAdjustment = taxAdjustment;
                }

                // Knocks off the whole outstanding amount on the bad-debt date.
                apcn2.KnockOff(myRow["DocType"].ToString(),
                    Convert.ToInt64(myRow["DocKey"]),
                    Convert.ToDecimal(drAP["Outstanding"]),
                    myCommand.Criteria.BadDebtDate);

                apcnDA.SaveAPCN(apcn2, myCommand.UserAuthentication.LoginUserID);

                // The saved note's key and date are stored so IsUncancelBadDebtWithBadDebtRelief,
                // Undo and Delete can find it.
                myRow["BDWithBDRCNDocKey"] = apcn2.DocKey;
                myRow["BDWithBDRCNDocDate"] = apcn2.DocDate;
                myRow["BadDebtType"] = (int)APBadDebtType.BDWithBDR;
                myCommand.SaveAPBadDebt(myDataTable, dbSetting);
                dbSetting.Commit();
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                CYDETOR.Data.DataError.HandleSqlException(ex);
            }
            finally
            {
                dbSetting.EndTransaction();
            }
        }
        /// <summary>
        /// Returns true only when a credit note key is stored and GetAPCN returns a note. Any
        /// exception from the lookup yields false.
        /// </summary>
        public bool IsUncancelBadDebtWithBadDebtRelief()
        {
            bool isUncancelCN = false;
            APCNDataAccess apcnDA = APCNDataAccess.Create(myCommand.DBSetting);

            if (myRow["BDWithBDRCNDocKey"] != System.DBNull.Value)
                try
                {
                    isUncancelCN = apcnDA.GetAPCN(Convert.ToInt64(myRow["BDWithBDRCNDocKey"])) != null;
                }
                catch
                {
                }

            return isUncancelCN;
        }
        /// <summary>
        /// Clears only the credit note link and keeps BadDebtType. A deleted row is left untouched
        /// but still saved with the table.
        /// </summary>
        public void ResetBadDebtWithBadDebtRelief()
        {
            DBSetting dbSetting = myCommand.DBSetting.StartTransaction();

            try
            {
                if (myRow.RowState != DataRowState.Deleted)
                {
                    myRow["BDWithBDRCNDocKey"] = System.DBNull.Value;
                    myRow["BDWithBDRCNDocDate"] = System.DBNull.Value;
                }
                myCommand.SaveAPBadDebt(myDataTable, dbSetting);
                dbSetting.Commit();
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                CYDETOR.Data.DataError.HandleSqlException(ex);
            }
            finally
            {
                dbSetting.EndTransaction();
            }
        }
        // The number of the invoice or debit note, fetched only for error messages. It stays
        // empty when the document is missing.
        private string GetDocNo()
        {
            string docNo = string.Empty;

            // Queries through myCommand.DBSetting, outside any transaction. The table is chosen
            // the same way as in LockAPDocument: "PB" reads APInvoice and anything else reads
            // APDN.
            object resultObj = myCommand.DBSetting.ExecuteScalar(
                string.Format("Select DocNo From {0} Where DocKey=?",
                (myRow["DocType"].ToString() == "PB") ? "APInvoice" : "APDN"),
                Convert.ToInt64(myRow["DocKey"]));

            if (resultObj != null)
            {
                docNo = resultObj.ToString();
            }

            return docNo;
        }

        // Relief that a live recovery depends on can be neither undone nor deleted: that would
        // leave the recovery without the relief it reverses. A recovery is live when its journal
        // is not cancelled and its payment document still knocks off this document through a
        // payment, credit note or contra.
        private void CheckNoLiveBadDebtRecovery(DBSetting dbSetting, string docNo)
        {
            // The (int) cast expects the scalar to come back as a boxed int, which is what
            // Count(*) returns. A recovery counts only when its payment, credit note or contra
            // document still knocks off this DocKey and its journal has Cancelled = 'F'.
            int countBDRR = (int)(dbSetting.ExecuteScalar(@"Select Count(*) 
                    From ARAPBadDebtRecovery r 
                    Inner Join (
                        Select DocKey, KnockOffDocKey From APPaymentKnockOff
                        Union All
                        Select DocKey, KnockOffDocKey From APCNKnockOff
                        Union All
                        Select DocKey, KnockOffDocKey From APContraKnockOff
                    ) k On r.PaymentDocKey = k.DocKey AND r.DocKey = k.KnockOffDocKey
                    Inner Join JE On r.JEDocKey = JE.DocKey
                    Where r.DocType=? AND r.DocKey=? AND JE.Cancelled = 'F'",
                myRow["DocType"].ToString(),
                Convert.ToInt64(myRow["DocKey"])));

            // A dedicated exception type is thrown so UndoBadDebtRelief can catch it apart from
            // SqlException.
            if (countBDRR > 0)
                throw new UnableToUndoAPBDRContainsBDRRException(
                    Localization.Localizer.GetString(
                    APBadDebtStringId.ErrorMessage_UnableUndoBadDebtRelief,
                    myRow["DocType"].ToString(), docNo));
        }

        /// <summary>
        /// Only BDR status can be undone. The document number is fetched first so the status error
        /// message can name the document.
        /// </summary>
        public void UndoBadDebtRelief()
        {
            string docNo = GetDocNo();

            if ((APBadDebtType)myRow["BadDebtType"] != APBadDebtType.BDR)
                throw new AppException(
                    Localization.Localizer.GetString(APBadDebtStringId.ErrorMessage_NotBadDebtReliefStatusUnableUndo, docNo));

            // Disabled before the transaction and re-enabled in finally, so the counter is
            // restored even when the undo throws.
            TransactionControl.DisableTransactionCounter();

            DBSetting dbSetting = myCommand.DBSetting.StartTransaction();

            try
            {
                // Runs inside the transaction and before the journal is touched, so a live
                // recovery stops the undo with nothing changed.
                CheckNoLiveBadDebtRecovery(dbSetting, docNo);

                // A DBConcurrencyException from the journal step is ignored, so the status still
                // goes back to Normal even if that journal could not be cancelled or deleted.
                try
                {
                    if (myRow["JEDocKey"] != DBNull.Value)
                    {
                        JournalEntryCommand jeCmd = JournalEntryCommand.Create(dbSetting);
                        // IsDeleteGSTDocument decides between removing the journal and cancelling
                        // it. JEDocKey is kept either way, so a later CreateBadDebtRelief can look
                        // it up and, when View still finds it, uncancel and reuse it.
                        if (myCommand.IsDeleteGSTDocument)
                        {
                            jeCmd.Delete(Convert.ToInt64(myRow["JEDocKey"]));
                        }
                        else
                        {
                            jeCmd.CancelDocument(
                                Convert.ToInt64(myRow["JEDocKey"]),
                                myCommand.UserAuthentication.LoginUserID);
                        }
                    }
                }
                catch (DBConcurrencyException)
                {
                }

                // The relief status is dropped to Normal in the same transaction as the journal
                // change.
                myRow["BadDebtType"] = (int)APBadDebtType.Normal;
                myCommand.SaveAPBadDebt(myDataTable, dbSetting);
                dbSetting.Commit();
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                CYDETOR.Data.DataError.HandleSqlException(ex);
            }
            catch (UnableToUndoAPBDRContainsBDRRException ex2)
            {
                // Re-raised with the same message, so the caller sees the recovery conflict.
                // Commit is skipped, and finally still ends the transaction and re-enables the
                // counter.
                throw new UnableToUndoAPBDRContainsBDRRException(ex2.Message);
            }
            finally
            {
                dbSetting.EndTransaction();
                TransactionControl.EnableTransactionCounter();
            }
        }
        /// <summary>
        /// The key is checked before the status, so a row with no credit note key throws
        /// InvalidOperationException even when its status is BD. A successful undo returns the row
        /// to BDR, leaving any relief journal in place.
        /// </summary>
        public void UndoBadDebt()
        {
            if (myRow["BDCNDocKey"] == DBNull.Value)
                throw new InvalidOperationException("Cannot find BD APCN DocKey.");

            if ((APBadDebtType)myRow["BadDebtType"] != APBadDebtType.BD)
                throw new AppException(
                    Localization.Localizer.GetString(APBadDebtStringId.ErrorMessage_NotBadDebtStatusUnableUndo));
            TransactionControl.DisableTransactionCounter();

            DBSetting dbSetting = myCommand.DBSetting.StartTransaction();

            try
            {
                // A credit note that cannot be found is ignored, so the status still reverts.
                // BDCNDocKey is kept, which lets a later CreateBadDebt try to reopen that note.
                try
                {
                    APCNDataAccess apcnDA = APCNDataAccess.Create(dbSetting);
                    if (myCommand.IsDeleteGSTDocument)
                    {
                        apcnDA.DeleteAPCN(
                            Convert.ToInt64(myRow["BDCNDocKey"]),
                            myCommand.UserAuthentication.LoginUserID);
                    }
                    else
                    {
                        apcnDA.CancelAPCN(
                            Convert.ToInt64(myRow["BDCNDocKey"]),
                            myCommand.UserAuthentication.LoginUserID);
                    }
                }
                catch (APCNRecordNotFoundException)
                {
                }

                // The row goes back to BDR, not Normal, so UndoBadDebtRelief can follow as a
                // separate step.
                myRow["BadDebtType"] = (int)APBadDebtType.BDR;
                myCommand.SaveAPBadDebt(myDataTable, dbSetting);
                dbSetting.Commit();
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                CYDETOR.Data.DataError.HandleSqlException(ex);
            }
            finally
            {
                dbSetting.EndTransaction();
                TransactionControl.EnableTransactionCounter();
            }
        }
        /// <summary>
        /// Same shape as UndoBadDebt, but the single combined credit note stands for the whole
        /// write-off, so a successful undo returns the row to Normal.
        /// </summary>
        public void UndoBadDebtWithBadDebtRelief()
        {
            if (myRow["BDWithBDRCNDocKey"] == DBNull.Value)
                throw new InvalidOperationException("Cannot find BD With BDR APCN DocKey.");

            if ((APBadDebtType)myRow["BadDebtType"] != APBadDebtType.BDWithBDR)
                throw new AppException(
                    Localization.Localizer.GetString(APBadDebtStringId.ErrorMessage_NotBadDebtWithBadDebtReliefStatus));
            TransactionControl.DisableTransactionCounter();

            DBSetting dbSetting = myCommand.DBSetting.StartTransaction();

            try
            {
                try
                {
                    // IsDeleteGSTDocument decides between deleting and cancelling the note. A
                    // missing note is ignored, and the key stays stored for a later
                    // CreateBadDebtWithBadDebtRelief to reopen.
                    APCNDataAccess apcnDA = APCNDataAccess.Create(dbSetting);
                    if (myCommand.IsDeleteGSTDocument)
                    {
                        apcnDA.DeleteAPCN(Convert.ToInt64(myRow["BDWithBDRCNDocKey"]),
                            myCommand.UserAuthentication.LoginUserID);
                    }
                    else
                    {
                        apcnDA.CancelAPCN(Convert.ToInt64(myRow["BDWithBDRCNDocKey"]),
                            myCommand.UserAuthentication.LoginUserID);
                    }
                }
                catch (APCNRecordNotFoundException)
                {
                }

                myRow["BadDebtType"] = (int)APBadDebtType.Normal;
                myCommand.SaveAPBadDebt(myDataTable, dbSetting);
                dbSetting.Commit();
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                CYDETOR.Data.DataError.HandleSqlException(ex);
            }
            finally
            {
                dbSetting.EndTransaction();
                TransactionControl.EnableTransactionCounter();
            }
        }
        /// <summary>
        /// Unlike UndoBadDebtRelief, this always deletes the journal whatever IsDeleteGSTDocument
        /// says, and it leaves the transaction counter alone.
        /// </summary>
        public void DeleteBadDebtReliefTransaction()
        {
            string docNo = GetDocNo();

            // As in UndoBadDebtRelief, only relief status can be deleted, and not while a live
            // recovery depends on it.
            if ((APBadDebtType)myRow["BadDebtType"] != APBadDebtType.BDR)
                throw new AppException(
                    Localization.Localizer.GetString(APBadDebtStringId.ErrorMessage_NotBadDebtReliefStatusUnableDelete));

            DBSetting dbSetting = myCommand.DBSetting.StartTransaction();

            try
            {
                // The recovery check runs inside the transaction before anything is deleted.
                CheckNoLiveBadDebtRecovery(dbSetting, docNo);

                try
                {
                    if (myRow["JEDocKey"] != DBNull.Value)
                    {
                        JournalEntryCommand.Create(dbSetting).Delete(
                            Convert.ToInt64(myRow["JEDocKey"]));
                    }
                }
                catch (DBConcurrencyException)
                {
                }
                // Clearing the link ensures a later CreateBadDebtRelief adds a new journal instead
                // of looking up the deleted one. A DBConcurrencyException from the delete is
                // ignored, so the link is cleared even then.
                myRow["JEDocKey"] = System.DBNull.Value;
                myRow["JEDocDate"] = System.DBNull.Value;
                myRow["BadDebtType"] = (int)APBadDebtType.Normal;
                myCommand.SaveAPBadDebt(myDataTable, dbSetting);
                dbSetting.Commit();
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                CYDETOR.Data.DataError.HandleSqlException(ex);
            }
            finally
            {
                dbSetting.EndTransaction();
            }
        }
        /// <summary>
        /// Deletes the BD credit note outright, clears its link and returns the row to BDR. The key
        /// is checked before the status, and a note that is already gone is ignored.
        /// </summary>
        public void DeleteBadDebtTransaction()
        {
            if (myRow["BDCNDocKey"] == DBNull.Value)
                throw new InvalidOperationException("Cannot find BD APCN DocKey.");

            if ((APBadDebtType)myRow["BadDebtType"] != APBadDebtType.BD)
                throw new AppException(
                    Localization.Localizer.GetString(APBadDebtStringId.ErrorMessage_NotBadDebtStatusUnableDelete));

            DBSetting dbSetting = myCommand.DBSetting.StartTransaction();

            try
            {
                try
                {
                    APCNDataAccess.Create(dbSetting)
                        .DeleteAPCN(Convert.ToInt64(myRow["BDCNDocKey"]),
                        myCommand.UserAuthentication.LoginUserID);
                }
                catch (APCNRecordNotFoundException)
                {
                }
                myRow["BDCNDocKey"] = System.DBNull.Value;
                myRow["BDCNDocDate"] = System.DBNull.Value;
                // Returning to BDR keeps the relief journal and its link, so the relief can still
                // be undone or deleted separately.
                myRow["BadDebtType"] = (int)APBadDebtType.BDR;
                myCommand.SaveAPBadDebt(myDataTable, dbSetting);
                dbSetting.Commit();
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                CYDETOR.Data.DataError.HandleSqlException(ex);
            }
            finally
            {
                dbSetting.EndTransaction();
            }
        }
        /// <summary>
        /// Deletes the combined credit note, clears its link and returns the row to Normal. A
        /// missing key throws before the status is checked, and a note that is already gone is
        /// ignored.
        /// </summary>
        public void DeleteBadDebtWithBadDebtReliefTransaction()
        {
            if (myRow["BDWithBDRCNDocKey"] == DBNull.Value)
                throw new InvalidOperationException("Cannot find BD With BDR APCN DocKey.");

            if ((APBadDebtType)myRow["BadDebtType"] != APBadDebtType.BDWithBDR)
                throw new AppException(
                    Localization.Localizer.GetString(APBadDebtStringId.ErrorMessage_NotBadDebtWithBadDeptReliefStaTusUnableDelete));

            DBSetting dbSetting = myCommand.DBSetting.StartTransaction();

            try
            {
                try
                {
                    APCNDataAccess.Create(dbSetting).DeleteAPCN(
                        Convert.ToInt64(myRow["BDWithBDRCNDocKey"]),
                        myCommand.UserAuthentication.LoginUserID);
                }
                catch (APCNRecordNotFoundException)
                {
                }
                myRow["BDWithBDRCNDocKey"] = System.DBNull.Value;
                myRow["BDWithBDRCNDocDate"] = System.DBNull.Value;
                myRow["BadDebtType"] = (int)APBadDebtType.Normal;
                myCommand.SaveAPBadDebt(myDataTable, dbSetting);
                dbSetting.Commit();
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                CYDETOR.Data.DataError.HandleSqlException(ex);
            }
            finally
            {
                dbSetting.EndTransaction();
            }
        }
    }
}
