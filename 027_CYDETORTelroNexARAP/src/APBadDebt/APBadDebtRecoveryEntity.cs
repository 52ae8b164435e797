/*
 * Wraps the first row of a bad-debt-recovery DataTable that is tied to one AP document: an AP
 * invoice when DocType is "PB", otherwise an AP debit note. PostBadDebtRecovery opens a
 * transaction and reloads that document with its tax. It splits the document's tax and taxable
 * amount in proportion to the knocked-off amount, then creates or edits a journal entry with a
 * tax-account line and a recovery-account line. It writes the entry and line keys back into the
 * row and saves the table through the command before committing. ResetBadDebtRecovery removes only
 * the row; DeleteBadDebtRecovery removes the row and its journal entry. IsUncancelBadDebtRecovery
 * reports whether the stored entry can still be viewed.
 */
namespace CYDETOR.TelroNex.ARAP.APBadDebt
{
    using CYDETOR;
    using CYDETOR.Application;
    using CYDETOR.TelroNex;
    using CYDETOR.TelroNex.GL.JournalEntry;
    using CYDETOR.TelroNex.RegistryID.Misc;
    using CYDETOR.TelroNex.Settings;
    using CYDETOR.TelroNex.Tax;
    using CYDETOR.Data;
    using CYDETOR.Localization;
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using Convert = CYDETOR.Data.Convert;

    public class APBadDebtRecoveryEntity
    {
        private APBadDebtCommand myCommand;
        private DataRow myRow;
        internal DataTable myDataTable;
        /// <summary>
        /// This value becomes the DocNo of a journal entry created by PostBadDebtRecovery. Set
        /// DocNo and DocNoFormat before posting; the edit path leaves an existing entry's number
        /// unchanged.
        /// </summary>
        private string myDocNo = "<<New>>";
        private string myDocNoFormat = string.Empty;

        /// <summary>
        /// dt must contain at least one row, or Rows[0] throws. Only that first row is read and
        /// written, but the whole table is passed on to SaveAPBadDebtRecovery.
        /// </summary>
        public APBadDebtRecoveryEntity(APBadDebtCommand cmd, DataTable dt)
        {
            this.myCommand = cmd;
            this.myDataTable = dt;
            this.myRow = dt.Rows[0];
        }

        public APBadDebtCommand Command
        {
            get
            {
                return this.myCommand;
            }
        }

        public DataTable DataTable
        {
            get
            {
                return this.myDataTable;
            }
        }

        public string DocNo
        {
            get
            {
                return this.myDocNo;
            }
            set
            {
                this.myDocNo = value;
            }
        }

        public string DocNoFormat
        {
            get
            {
                return this.myDocNoFormat;
            }
            set
            {
                this.myDocNoFormat = value;
            }
        }

        public string DocType
        {
            get
            {
                return this.myRow["DocType"].ToString();
            }
        }

        public bool IsModified
        {
            get
            {
                // True when the table has any pending change, in any row, not only the wrapped
                // row.
                return (this.myDataTable.GetChanges() != null);
            }
        }

        /// <summary>
        /// Takes update row locks on the header and detail rows of the source document: APInvoice
        /// tables for "PB", APDN tables for any other DocType. The locks last only as long as the
        /// transaction behind dbSetting.
        /// </summary>
        private void LockAPDocument(DBSetting dbSetting)
        {
            if (this.myRow["DocType"].ToString() == "PB")
            {
                dbSetting.ExecuteScalar("SELECT * FROM APInvoice WITH (UPDLOCK, ROWLOCK) WHERE DocKey=?", new object[] { Convert.ToInt64(this.myRow["DocKey"]) });
                dbSetting.ExecuteScalar("SELECT * FROM APInvoiceDtl WITH (UPDLOCK, ROWLOCK) WHERE DocKey=?", new object[] { Convert.ToInt64(this.myRow["DocKey"]) });
            }
            else
            {
                dbSetting.ExecuteScalar("SELECT * FROM APDN WITH (UPDLOCK, ROWLOCK) WHERE DocKey=?", new object[] { Convert.ToInt64(this.myRow["DocKey"]) });
                dbSetting.ExecuteScalar("SELECT * FROM APDNDtl WITH (UPDLOCK, ROWLOCK) WHERE DocKey=?", new object[] { Convert.ToInt64(this.myRow["DocKey"]) });
            }
        }

        public void PostBadDebtRecovery(string paymentDocNo, DateTime JEDocDate, decimal knockOffAmt)
        {
            decimal editedEntryTax;
            decimal taxableShare;
            decimal taxShare;
            decimal taxRoundingGap;
            string taxAccNo;
            // The recovery account is checked before any transaction opens. An empty account
            // number stops the call with a localized AppException.
            if (this.myCommand.BadDebtRecoveryAccNo == string.Empty)
            {
                throw new AppException(Localizer.GetString(APBadDebtStringId.ErrorMessage_BadDebtRecoveryCannotBeEmpty));
            }
            string localCurrencyCode = this.myCommand.GeneralSetting.LocalCurrencyCode;
            // An empty registry value falls back to the local currency. The two codes then match,
            // and the entry takes its CurrencyRate from the document's ToTaxCurrencyRate.
            string taxBaseCurrencyCode = this.myCommand.DBReg.GetString(new TaxBaseCurrencyCode());
            if (taxBaseCurrencyCode.Length == 0)
            {
                taxBaseCurrencyCode = this.myCommand.GeneralSetting.LocalCurrencyCode;
            }
            // Every exit passes through EndTransaction. Commit is reached only at the end of the
            // try, so the early return below and any exception skip it.
            DBSetting dBSetting = this.myCommand.DBSetting.StartTransaction();
            try
            {
                string aPDebitNote = string.Empty;
                // Both journal paths post under this tax type, and the debit line uses the tax
                // account looked up for it.
                string taxType = "AJP-APBD";
                DecimalSetting decSetting = DecimalSetting.GetOrCreate(dBSetting);
                TaxType type = TaxType.Create(dBSetting);
                taxAccNo = "";
                bool entryExists = false;
                if (this.myRow["DocType"].ToString() == "PB")
                {
                    aPDebitNote = "AP Invoice";
                }
                else
                {
                    aPDebitNote = "AP Debit Note";
                }
                taxAccNo = type.GetTaxAccount(taxType);
                type.GetTaxTypeRate(taxType);
                // If the source document cannot be loaded, the method returns without posting or
                // saving anything.
                DataRow row = this.myCommand.LoadAPDocumentWithTax(Convert.ToInt64(this.myRow["DocKey"]), this.myRow["DocType"].ToString(), false, dBSetting);
                if (row == null)
                {
                    return;
                }
                DataRow creditor = this.myCommand.LoadCreditorData(row["CreditorCode"].ToString(), dBSetting);
                // The shares are proportional to knockOffAmt / NetTotal. Example: Tax 60,
                // TaxableAmt 1000, NetTotal 1060, knockOffAmt 530 gives taxShare 30 and
                // taxableShare 500. A NetTotal of zero throws a DivideByZeroException, which the
                // SqlException handler does not catch.
                taxShare = (Convert.ToDecimal(row["Tax"]) * knockOffAmt) / Convert.ToDecimal(row["NetTotal"]);
                taxableShare = (Convert.ToDecimal(row["TaxableAmt"]) * knockOffAmt) / Convert.ToDecimal(row["NetTotal"]);
                JournalEntryCommand command = JournalEntryCommand.Create(dBSetting);
                // The edit path is taken only when the row already has a JEDocKey and View still
                // returns that entry; otherwise a new entry is built.
                if (this.myRow["JEDocKey"] != DBNull.Value)
                {
                    entryExists = command.View(Convert.ToInt64(this.myRow["JEDocKey"])) != null;
                }
                if (!entryExists)
                {
                    JournalEntry journalEntry = command.AddNew();
                    journalEntry.DocDate = JEDocDate;
                    journalEntry.CurrencyCode = row["CurrencyCode"].ToString();
                    // When the tax base currency equals the local currency, the document's
                    // ToTaxCurrencyRate becomes the entry's CurrencyRate and ToTaxCurrencyRate is
                    // not set. Otherwise both rates are copied across.
                    if (taxBaseCurrencyCode == localCurrencyCode)
                    {
                        journalEntry.CurrencyRate = Convert.ToDecimal(row["ToTaxCurrencyRate"]);
                    }
                    else
                    {
                        journalEntry.CurrencyRate = Convert.ToDecimal(row["CurrencyRate"]);
                        journalEntry.ToTaxCurrencyRate = Convert.ToDecimal(row["ToTaxCurrencyRate"]);
                    }
                    journalEntry.DocNo = this.myDocNo;
                    journalEntry.DocNoFormatName = this.myDocNoFormat;
                    journalEntry.Description = Localizer.GetString(APBadDebtStringId.BadDebtRecoveryDesc, aPDebitNote, row["DocNo"].ToString());
                    journalEntry.DocNo2 = paymentDocNo;
                    journalEntry.InclusiveTax = false;
                    // First line: the tax account, with DR 0 and only the taxable amount set.
                    // TaxDR is not assigned here; it is read back from the detail below.
                    JournalEntryDetail detail = journalEntry.AddDetail();
                    detail.AccNo = taxAccNo;
                    detail.Description = Localizer.GetString(APBadDebtStringId.BadDebtRecoveryDesc, aPDebitNote, row["DocNo"].ToString());
                    detail.DR = 0M;
                    detail.TaxableDR = taxableShare;
                    detail.SupplyPurchase = TaxSupplyPurchase.Purchase;
                    detail.TaxType = taxType;
                    if (creditor != null)
                    {
                        detail.TaxBName = creditor["CompanyName"].ToString();
                        detail.TaxBRNo = creditor["RegisterNo"].ToString();
                        detail.TaxRegisterNo = creditor["TaxRegisterNo"].ToString();
                        detail.TaxRefNo = (row["SupplierInvoiceNo"].ToString().Length > 0) ? row["SupplierInvoiceNo"].ToString() : row["DocNo"].ToString();
                    }
                    // The gap is the rounded taxShare minus the TaxDR the detail reports. Example:
                    // taxShare 30.004 rounds to 30.00; if TaxDR is 29.99, the gap of 0.01 is set
                    // as TaxAdjustment. A zero gap leaves the adjustment untouched.
                    taxRoundingGap = ((BaseDecimalSetting) decSetting).RoundCurrency(taxShare) - detail.TaxDR;
                    if (taxRoundingGap != decimal.Zero)
                    {
                        detail.TaxAdjustment = taxRoundingGap;
                    }
                    // TaxDR is read after the adjustment, so the credit line below carries the
                    // same final tax amount as the tax line.
                    decimal newEntryTax = detail.TaxDR;
                    // The detail keys are kept in the row so that a later repost edits these same
                    // two lines instead of adding new ones.
                    this.myRow["JEDRDtlKey"] = detail.Row["DtlKey"];
                    detail = journalEntry.AddDetail();
                    detail.AccNo = this.myCommand.BadDebtRecoveryAccNo;
                    detail.Description = Localizer.GetString(APBadDebtStringId.BadDebtRecoveryDesc, aPDebitNote, row["DocNo"].ToString());
                    detail.CR = newEntryTax;
                    // The recovery-account credit line carries no tax type; only the first line
                    // holds the tax data.
                    detail.TaxType = DBNull.Value;
                    if (creditor != null)
                    {
                        detail.TaxBName = creditor["CompanyName"].ToString();
                        detail.TaxBRNo = creditor["RegisterNo"].ToString();
                        detail.TaxRegisterNo = creditor["TaxRegisterNo"].ToString();
                        detail.TaxRefNo = (row["SupplierInvoiceNo"].ToString().Length > 0) ? row["SupplierInvoiceNo"].ToString() : row["DocNo"].ToString();
                    }
                    this.myRow["JECRDtlKey"] = detail.Row["DtlKey"];
                    // The entry is saved first so that its DocKey and DocDate exist. They are then
                    // copied into the row, and the row is saved in the same transaction.
                    journalEntry.Save(this.myCommand.UserAuthentication.LoginUserID);
                    this.myRow["JEDocKey"] = journalEntry.DocKey;
                    this.myRow["JEDocDate"] = (DateTime) journalEntry.DocDate;
                    this.myCommand.SaveAPBadDebtRecovery(this.myDataTable, dBSetting);
                }
                else
                {
                    // The stored entry is uncancelled before it is opened for editing. If Edit
                    // still returns null, a new entry is added and its key replaces the stored
                    // JEDocKey.
                    command.UncancelDocument(Convert.ToInt64(this.myRow["JEDocKey"]), this.myCommand.UserAuthentication.LoginUserID);
                    JournalEntry entry2 = command.Edit(Convert.ToInt64(this.myRow["JEDocKey"]));
                    if (entry2 == null)
                    {
                        entry2 = command.AddNew();
                        this.myRow["JEDocKey"] = entry2.DocKey;
                    }
                    entry2.DocDate = JEDocDate;
                    entry2.CurrencyCode = row["CurrencyCode"].ToString();
                    if (taxBaseCurrencyCode == localCurrencyCode)
                    {
                        entry2.CurrencyRate = Convert.ToDecimal(row["ToTaxCurrencyRate"]);
                    }
                    else
                    {
                        entry2.CurrencyRate = Convert.ToDecimal(row["CurrencyRate"]);
                        entry2.ToTaxCurrencyRate = Convert.ToDecimal(row["ToTaxCurrencyRate"]);
                    }
                    entry2.Description = Localizer.GetString(APBadDebtStringId.BadDebtRecoveryDesc, aPDebitNote, row["DocNo"].ToString());
                    entry2.DocNo2 = paymentDocNo;
                    entry2.InclusiveTax = false;
                    // A line whose stored key no longer resolves is replaced by a new line, and
                    // the new DtlKey is written back. The credit line below is handled the same
                    // way.
                    JournalEntryDetail detail2 = entry2.EditDetail(Convert.ToInt64(this.myRow["JEDRDtlKey"]));
                    if (detail2 == null)
                    {
                        detail2 = entry2.AddDetail();
                        this.myRow["JEDRDtlKey"] = detail2.Row["DtlKey"];
                    }
                    detail2.AccNo = taxAccNo;
                    detail2.Description = Localizer.GetString(APBadDebtStringId.BadDebtRecoveryDesc, aPDebitNote, row["DocNo"].ToString());
                    detail2.DR = 0M;
                    detail2.TaxableDR = taxableShare;
                    detail2.SupplyPurchase = TaxSupplyPurchase.Purchase;
                    detail2.TaxType = taxType;
                    if (creditor != null)
                    {
                        detail2.TaxBName = creditor["CompanyName"].ToString();
                        detail2.TaxBRNo = creditor["RegisterNo"].ToString();
                        detail2.TaxRegisterNo = creditor["TaxRegisterNo"].ToString();
                        detail2.TaxRefNo = (row["SupplierInvoiceNo"].ToString().Length > 0) ? row["SupplierInvoiceNo"].ToString() : row["DocNo"].ToString();
                    }
                    taxRoundingGap = ((BaseDecimalSetting) decSetting).RoundCurrency(taxShare) - detail2.TaxDR;
                    if (taxRoundingGap != decimal.Zero)
                    {
                        detail2.TaxAdjustment = taxRoundingGap;
                    }
                    editedEntryTax = detail2.TaxDR;
                    detail2 = entry2.EditDetail(Convert.ToInt64(this.myRow["JECRDtlKey"]));
                    if (detail2 == null)
                    {
                        detail2 = entry2.AddDetail();
                        this.myRow["JECRDtlKey"] = detail2.Row["DtlKey"];
                    }
                    detail2.AccNo = this.myCommand.BadDebtRecoveryAccNo;
                    detail2.Description = Localizer.GetString(APBadDebtStringId.BadDebtRecoveryDesc, aPDebitNote, row["DocNo"].ToString());
                    // The credit equals the adjusted TaxDR of the edited tax line, as on the
                    // new-entry path.
                    detail2.CR = editedEntryTax;
                    detail2.TaxType = DBNull.Value;
                    if (creditor != null)
                    {
                        detail2.TaxBName = creditor["CompanyName"].ToString();
                        detail2.TaxBRNo = creditor["RegisterNo"].ToString();
                        detail2.TaxRegisterNo = creditor["TaxRegisterNo"].ToString();
                        detail2.TaxRefNo = (row["SupplierInvoiceNo"].ToString().Length > 0) ? row["SupplierInvoiceNo"].ToString() : row["DocNo"].ToString();
                    }
                    entry2.Save(this.myCommand.UserAuthentication.LoginUserID);
                    this.myRow["JEDocDate"] = (DateTime) entry2.DocDate;
                    this.myCommand.SaveAPBadDebtRecovery(this.myDataTable, dBSetting);
                }
                // Commit happens only after both the journal entry and the recovery row have been
                // saved.
                dBSetting.Commit();
            }
            catch (SqlException ex)
            {
                // Only SqlException is handed to DataError.HandleSqlException; any other exception
                // propagates after EndTransaction runs.
                DataError.HandleSqlException(ex);
            }
            finally
            {
                dBSetting.EndTransaction();
            }
        }

        /// <summary>
        /// Marks the row deleted and saves the table in its own transaction; the linked journal
        /// entry is left as it is. The RowState check keeps a row that is already deleted from
        /// being deleted again.
        /// </summary>
        public void ResetBadDebtRecovery()
        {
            DBSetting oDBSetting = this.myCommand.DBSetting.StartTransaction();
            try
            {
                if (this.myRow.RowState != DataRowState.Deleted)
                {
                    this.myRow.Delete();
                }
                this.myCommand.SaveAPBadDebtRecovery(this.myDataTable, oDBSetting);
                oDBSetting.Commit();
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                oDBSetting.EndTransaction();
            }
        }

        public void DeleteBadDebtRecovery()
        {
            // Throws before any transaction opens when the row has no linked journal entry.
            if (this.myRow["JEDocKey"] == DBNull.Value)
            {
                throw new InvalidOperationException("Cannot find JE DocKey.");
            }
            DBSetting oDBSetting = this.myCommand.DBSetting.StartTransaction();
            try
            {
                // The key is read before Delete, because the current values of a deleted DataRow
                // can no longer be read.
                long DocKey = Convert.ToInt64(this.myRow["JEDocKey"]);
                this.myRow.Delete();
                this.myCommand.SaveAPBadDebtRecovery(this.myDataTable, oDBSetting);
                JournalEntryCommand command = JournalEntryCommand.Create(oDBSetting);
                try
                {
                    // A DBConcurrencyException from deleting the entry is swallowed, so the
                    // deletion of the recovery row still commits.
                    command.Delete(DocKey);
                }
                catch (DBConcurrencyException)
                {
                }
                oDBSetting.Commit();
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                oDBSetting.EndTransaction();
            }
        }

        /// <summary>
        /// Uses the same test as PostBadDebtRecovery: true only when JEDocKey is set and View
        /// returns the entry, meaning a repost would take the edit path. It runs on the command's
        /// DBSetting outside any transaction.
        /// </summary>
        public bool IsUncancelBadDebtRecovery()
        {
            bool flag = false;
            JournalEntryCommand command = JournalEntryCommand.Create(this.myCommand.DBSetting);
            if (this.myRow["JEDocKey"] != DBNull.Value)
            {
                flag = command.View(Convert.ToInt64(this.myRow["JEDocKey"])) != null;
            }
            return flag;
        }

        /// <summary>
        /// This and the other object-typed properties return the raw column value, which may be
        /// DBNull.Value.
        /// </summary>
        public object JEDocDate
        {
            get
            {
                return this.myRow["JEDocDate"];
            }
        }

        public object JEDocKey
        {
            get
            {
                return this.myRow["JEDocKey"];
            }
        }

        public object PaymentDocKey
        {
            get
            {
                return this.myRow["PaymentDocKey"];
            }
        }

        public string PaymentDocType
        {
            get
            {
                return this.myRow["PaymentDocType"].ToString();
            }
        }

        public DataRow Row
        {
            get
            {
                return this.myRow;
            }
        }
    }
}
