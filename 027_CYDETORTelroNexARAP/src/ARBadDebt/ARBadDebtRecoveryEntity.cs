/*
 * Wraps one bad debt recovery row, taken from the first row of a DataTable, for an AR invoice
 * (DocType "RI") or otherwise an AR debit note, and keeps it in step with a journal entry.
 * PostBadDebtRecovery loads the AR document and debtor and scales the document's tax and taxable
 * amount by the knocked-off amount. It then creates or edits a journal entry with a sales credit
 * detail and a recovery debit detail, writes the entry and detail keys back into the row and saves
 * the table, all inside one transaction. ResetBadDebtRecovery and DeleteBadDebtRecovery remove the
 * row, and the latter also deletes the journal entry.
 */
using System;
using System.Text;
using System.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.GL.JournalEntry;
using CYDETOR.Data;
using CYDETOR;
using CYDETOR.TelroNex.Document;
using System.Data.SqlClient;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Tax;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.ARAP.ARBadDebt {
    /// <summary>
    /// Posts, resets and deletes the journal entry for an AR bad debt recovery.
    /// </summary>
    public class ARBadDebtRecoveryEntity {
        private ARBadDebtCommand myCommand;
        private DataRow myRow;
        internal DataTable myDataTable;
        private string myDocNo = "<<New>>";
        private string myDocNoFormat = string.Empty;

        /// <summary>
        /// Only the first row is used, and an empty table makes Rows[0] throw
        /// IndexOutOfRangeException. The table is kept so SaveARBadDebtRecovery can save the row's
        /// changes, including a deletion.
        /// </summary>
        public ARBadDebtRecoveryEntity(ARBadDebtCommand cmd, DataTable dt) {
            myCommand = cmd;
            myDataTable = dt;
            myRow = dt.Rows[0];
        }

        public ARBadDebtCommand Command { get { return myCommand; } }

        public DataTable DataTable { get { return myDataTable; } }

        /// <summary>
        /// True when any row of the table has been added, changed or deleted since the last
        /// AcceptChanges, because GetChanges returns null when there are none.
        /// </summary>
        public bool IsModified { get { return myDataTable.GetChanges() != null; } }

        public DataRow Row { get { return myRow; } }

        public object JEDocKey { get { return myRow["JEDocKey"]; } }

        public object JEDocDate { get { return myRow["JEDocDate"]; } }

        public object PaymentDocKey { get { return myRow["PaymentDocKey"]; } }

        public string DocType { get { return myRow["DocType"].ToString(); } }

        public string PaymentDocType { get { return myRow["PaymentDocType"].ToString(); } }

        public string DocNoFormat {
            get { return myDocNoFormat; }
            set { myDocNoFormat = value; }
        }

        public string DocNo {
            get { return myDocNo; }
            set { myDocNo = value; }
        }

        /// <summary>
        /// Takes update row locks on the header and detail rows that share this row's DocKey. It
        /// uses the invoice tables for type RI and the debit note tables for any other type, and
        /// discards the scalar results.
        /// </summary>
        private void LockARDocument(DBSetting dbSetting) {
            if (myRow["DocType"].ToString() == "RI") {
                dbSetting.ExecuteScalar("SELECT * FROM ARInvoice WITH (UPDLOCK, ROWLOCK) WHERE DocKey=?", Convert.ToInt64(myRow["DocKey"]));
                dbSetting.ExecuteScalar("SELECT * FROM ARInvoiceDtl WITH (UPDLOCK, ROWLOCK) WHERE DocKey=?", Convert.ToInt64(myRow["DocKey"]));
            } else {
                dbSetting.ExecuteScalar("SELECT * FROM ARDN WITH (UPDLOCK, ROWLOCK) WHERE DocKey=?", Convert.ToInt64(myRow["DocKey"]));
                dbSetting.ExecuteScalar("SELECT * FROM ARDNDtl WITH (UPDLOCK, ROWLOCK) WHERE DocKey=?", Convert.ToInt64(myRow["DocKey"]));
            }            
        }

        public void PostBadDebtRecovery(string paymentDocNo, DateTime JEDocDate, decimal knockOffAmt) {
            // Both accounts are checked before a transaction is started, so a missing account
            // setting throws without touching the database.
            if (myCommand.BadDebtRecoveryAccNo == string.Empty) {
                throw new AppException(Localizer.GetString(ARBadDebtStringId.ErrorMessage_BadDebtRecoveryCannotBeEmpty));
            }

            if (myCommand.BadDebtRecoverySalesAccNo == string.Empty) {
                throw new AppException(Localizer.GetString(ARBadDebtStringId.ErrorMessage_BadDebtRecoverySalesCannotBeEmpty));
            }

            string localCurrencyCode = myCommand.GeneralSetting.LocalCurrencyCode;
            // Falls back to the local currency when the registry value is empty; the two codes are
            // compared below to choose how currency rates are set.
            string taxBaseCurrencyCode = myCommand.DBReg.GetString(new TaxBaseCurrencyCode());
            if (taxBaseCurrencyCode.Length == 0) {
                taxBaseCurrencyCode = myCommand.GeneralSetting.LocalCurrencyCode;
            }

            DBSetting dbSetting = myCommand.DBSetting.StartTransaction();
            try {
                string displayFormDocDesc = string.Empty;
                decimal displayFormDocTaxableAmt = 0m;
                decimal displayFormDocTaxAmt = 0m;
                decimal displayFormDocTaxCR = 0m;
                decimal displayFormDocTaxAdjustment = 0m;

                // The same tax type code is looked up through GetTaxTypeRate below and later set
                // as the sales detail's TaxType.
                string arBadDebtRecoveryTaxType = "AJS-ARBD";

                DecimalSetting decimalSetting = DecimalSetting.GetOrCreate(dbSetting);
                TaxType taxType = TaxType.Create(dbSetting);

                taxType.GetTaxTypeRate(arBadDebtRecoveryTaxType); // Ensure the default tax code exist.
                bool JEDocKeyExist = false;

                if (myRow["DocType"].ToString() == "RI") {
                    displayFormDocDesc = "AR Invoice";
                } else {
                    displayFormDocDesc = "AR Debit Note";
                }

                // Returns without calling Commit when the AR document is not found, so nothing
                // done in this transaction is committed; EndTransaction still runs in finally.
                DataRow arxRow = myCommand.LoadARDocumentWithTax(Convert.ToInt64(myRow["DocKey"]), myRow["DocType"].ToString(), false, dbSetting);
                if (arxRow == null) {
                    return;
                }

                DataRow debtorRow = myCommand.LoadDebtorData(arxRow["DebtorCode"].ToString(), dbSetting);

                // Takes the knocked-off share of the document's tax and taxable amount. With Tax
                // 60, TaxableAmt 1000, NetTotal 1060 and knockOffAmt 530, tax is 30 and taxable is
                // 500. A NetTotal of zero makes the decimal division throw DivideByZeroException.
                displayFormDocTaxAmt = Convert.ToDecimal(arxRow["Tax"]) * knockOffAmt / Convert.ToDecimal(arxRow["NetTotal"]);
                displayFormDocTaxableAmt = Convert.ToDecimal(arxRow["TaxableAmt"]) * knockOffAmt / Convert.ToDecimal(arxRow["NetTotal"]);

                JournalEntryCommand jeCommand = JournalEntryCommand.Create(dbSetting);

                // The stored key counts only if its journal entry can still be viewed; a null key
                // or a missing entry leads to a fresh entry.
                if (myRow["JEDocKey"] != DBNull.Value) {
                    JEDocKeyExist = jeCommand.View(Convert.ToInt64(myRow["JEDocKey"])) != null;
                }

                if (!JEDocKeyExist) {
                    JournalEntry JE = jeCommand.AddNew();
                    JE.DocDate = (DBDateTime)JEDocDate;
                    JE.CurrencyCode = (DBString)arxRow["CurrencyCode"].ToString();
                    // When the tax base currency is the local currency, the document's to-tax rate
                    // becomes the entry's currency rate; otherwise the currency rate and the
                    // to-tax rate are copied separately.
                    if (taxBaseCurrencyCode == localCurrencyCode) {
                        JE.CurrencyRate = Convert.ToDecimal(arxRow["ToTaxCurrencyRate"]);
                    } else {
                        JE.CurrencyRate = Convert.ToDecimal(arxRow["CurrencyRate"]);
                        JE.ToTaxCurrencyRate = Convert.ToDecimal(arxRow["ToTaxCurrencyRate"]);
                    }                    
                    // DocNo and its format are set only for a new entry; the edit branch leaves an
                    // existing entry's number unchanged.
                    JE.DocNo = (DBString)myDocNo;
                    JE.DocNoFormatName = myDocNoFormat;

                    JE.Description = (DBString)Localizer.GetString(ARBadDebtStringId.BadDebtRecoveryDesc,
                                                                                             displayFormDocDesc, arxRow["DocNo"].ToString());
                    JE.DocNo2 = (DBString)paymentDocNo;

                    JE.InclusiveTax = false;
                    JournalEntryDetail jeDtl = JE.AddDetail();
                    jeDtl.AccNo = (DBString)myCommand.BadDebtRecoverySalesAccNo;
                    jeDtl.Description = (DBString)Localizer.GetString(ARBadDebtStringId.BadDebtRecoveryDesc,
                                                                                             displayFormDocDesc, arxRow["DocNo"].ToString());

                    // The sales detail gets a zero credit and only a taxable credit with the
                    // recovery tax type; its TaxCR is read back below rather than set here.
                    jeDtl.CR = (DBDecimal)0m;
                    jeDtl.TaxableCR = (DBDecimal)displayFormDocTaxableAmt;
                    jeDtl.TaxType = (DBString)arBadDebtRecoveryTaxType;

                    // For Report
                    if (debtorRow != null) {
                        jeDtl.TaxBName = (DBString)debtorRow["CompanyName"].ToString();
                        jeDtl.TaxBRNo = (DBString)debtorRow["RegisterNo"].ToString();
                        jeDtl.TaxRegisterNo = (DBString)debtorRow["TaxRegisterNo"].ToString();
                        jeDtl.TaxRefNo = (DBString)arxRow["DocNo"].ToString();
                    }                   

                    displayFormDocTaxCR = decimalSetting.RoundCurrency(displayFormDocTaxAmt);

                    // The rounded proportional tax is compared with the detail's own TaxCR, and
                    // any difference becomes a TaxAdjustment. For example, a rounded 30.00 against
                    // a TaxCR of 29.99 gives an adjustment of 0.01, while a zero difference leaves
                    // the adjustment untouched.
                    displayFormDocTaxAdjustment = displayFormDocTaxCR - (decimal)((JournalEntryDetailRecord)jeDtl).TaxCR;

                    if (displayFormDocTaxAdjustment != 0m) {
                        ((JournalEntryDetailRecord)jeDtl).TaxAdjustment = (DBDecimal)displayFormDocTaxAdjustment;
                    }

                    // TaxCR is read again after any adjustment, so the debit detail below gets the
                    // detail's final tax figure.
                    displayFormDocTaxCR = (decimal)((JournalEntryDetailRecord)jeDtl).TaxCR;

                    // The detail keys are kept in the row so a later post can edit these same
                    // details instead of adding new ones.
                    myRow["JECRDtlKey"] = jeDtl.Row["DtlKey"];

                    jeDtl = JE.AddDetail();
                    jeDtl.AccNo = (DBString)myCommand.BadDebtRecoveryAccNo;
                    jeDtl.Description = (DBString)Localizer.GetString(ARBadDebtStringId.BadDebtRecoveryDesc,
                                                                                             displayFormDocDesc, arxRow["DocNo"].ToString());
                    jeDtl.DR = (DBDecimal)displayFormDocTaxCR;
                    // The recovery debit detail carries no tax type; only the sales detail carries
                    // the recovery tax type.
                    jeDtl.TaxType = (DBString)DBNull.Value;

                    //For Report
                    if (debtorRow != null) {
                        jeDtl.TaxBName = (DBString)debtorRow["CompanyName"].ToString();
                        jeDtl.TaxBRNo = (DBString)debtorRow["RegisterNo"].ToString();
                        jeDtl.TaxRegisterNo = (DBString)debtorRow["TaxRegisterNo"].ToString();
                        jeDtl.TaxRefNo = (DBString)arxRow["DocNo"].ToString();
                    }

                    myRow["JEDRDtlKey"] = jeDtl.Row["DtlKey"];

                    JE.Save(myCommand.UserAuthentication.LoginUserID);

                    // Key and date are written into the row after Save and before
                    // SaveARBadDebtRecovery, so the saved row points at the stored entry.
                    myRow["JEDocKey"] = JE.DocKey;
                    myRow["JEDocDate"] = (DateTime)JE.DocDate;

                    myCommand.SaveARBadDebtRecovery(myDataTable, dbSetting);

                } else {
                    // An existing entry is uncancelled before editing. If Edit still returns null,
                    // a new entry is added and its key replaces the stored one.
                    jeCommand.UncancelDocument(Convert.ToInt64(myRow["JEDocKey"]), myCommand.UserAuthentication.LoginUserID);

                    JournalEntry JE = jeCommand.Edit(Convert.ToInt64(myRow["JEDocKey"]));

                    if (JE == null) {
                        JE = jeCommand.AddNew();
                        myRow["JEDocKey"] = JE.DocKey;
                    }

                    JE.DocDate = (DBDateTime)JEDocDate;
                    JE.CurrencyCode = (DBString)arxRow["CurrencyCode"].ToString();
                    if (taxBaseCurrencyCode == localCurrencyCode) {
                        JE.CurrencyRate = Convert.ToDecimal(arxRow["ToTaxCurrencyRate"]);
                    } else {
                        JE.CurrencyRate = Convert.ToDecimal(arxRow["CurrencyRate"]);
                        JE.ToTaxCurrencyRate = Convert.ToDecimal(arxRow["ToTaxCurrencyRate"]);
                    }
                    JE.Description = (DBString)Localizer.GetString(ARBadDebtStringId.BadDebtRecoveryDesc,
                                                                                             displayFormDocDesc, arxRow["DocNo"].ToString());

                    JE.DocNo2 = (DBString)paymentDocNo;

                    JE.InclusiveTax = false;

                    // Each detail is looked up by the key saved in the row. If it no longer
                    // exists, it is added again and its new key is stored.
                    JournalEntryDetail jeDtl = JE.EditDetail(Convert.ToInt64(myRow["JECRDtlKey"]));
                    if (jeDtl == null) {
                        jeDtl = JE.AddDetail();
                        myRow["JECRDtlKey"] = jeDtl.Row["DtlKey"];
                    }

                    jeDtl.AccNo = (DBString)myCommand.BadDebtRecoverySalesAccNo;
                    jeDtl.Description = (DBString)Localizer.GetString(ARBadDebtStringId.BadDebtRecoveryDesc,
                                                                                             displayFormDocDesc, arxRow["DocNo"].ToString());

                    jeDtl.CR = (DBDecimal)0m;
                    jeDtl.TaxableCR = (DBDecimal)displayFormDocTaxableAmt;
                    jeDtl.TaxType = (DBString)arBadDebtRecoveryTaxType;

                    //For Report
                    if (debtorRow != null) {
                        jeDtl.TaxBName = (DBString)debtorRow["CompanyName"].ToString();
                        jeDtl.TaxBRNo = (DBString)debtorRow["RegisterNo"].ToString();
                        jeDtl.TaxRegisterNo = (DBString)debtorRow["TaxRegisterNo"].ToString();
                        jeDtl.TaxRefNo = (DBString)arxRow["DocNo"].ToString();
                    }

                    displayFormDocTaxCR = decimalSetting.RoundCurrency(displayFormDocTaxAmt);

                    displayFormDocTaxAdjustment = displayFormDocTaxCR - (decimal)((JournalEntryDetailRecord)jeDtl).TaxCR;

                    if (displayFormDocTaxAdjustment != 0m) {
                        ((JournalEntryDetailRecord)jeDtl).TaxAdjustment = (DBDecimal)displayFormDocTaxAdjustment;
                    }

                    displayFormDocTaxCR = (decimal)((JournalEntryDetailRecord)jeDtl).TaxCR;

                    jeDtl = JE.EditDetail(Convert.ToInt64(myRow["JEDRDtlKey"]));
                    if (jeDtl == null) {
                        jeDtl = JE.AddDetail();
                        myRow["JEDRDtlKey"] = jeDtl.Row["DtlKey"];
                    }

                    jeDtl.AccNo = (DBString)myCommand.BadDebtRecoveryAccNo;
                    jeDtl.Description = (DBString)Localizer.GetString(ARBadDebtStringId.BadDebtRecoveryDesc,
                                                                                             displayFormDocDesc, arxRow["DocNo"].ToString());
                    jeDtl.DR = (DBDecimal)displayFormDocTaxCR;
                    jeDtl.TaxType = (DBString)DBNull.Value;

                    //For Report
                    if (debtorRow != null) {
                        jeDtl.TaxBName = (DBString)debtorRow["CompanyName"].ToString();
                        jeDtl.TaxBRNo = (DBString)debtorRow["RegisterNo"].ToString();
                        jeDtl.TaxRegisterNo = (DBString)debtorRow["TaxRegisterNo"].ToString();
                        jeDtl.TaxRefNo = (DBString)arxRow["DocNo"].ToString();
                    }

                    JE.Save(myCommand.UserAuthentication.LoginUserID);
                    // Only the date is written back here; the entry key is already in the row, or
                    // was replaced when a new entry was added.
                    myRow["JEDocDate"] = (DateTime)JE.DocDate;

                    myCommand.SaveARBadDebtRecovery(myDataTable, dbSetting);
                }
                dbSetting.Commit();
            } catch (SqlException ex) {
                DataError.HandleSqlException(ex);
            } finally {
                dbSetting.EndTransaction();
            }
        }       

        /// <summary>
        /// Returns true only when the row holds a journal entry key and that entry can still be
        /// viewed, using the command's own DBSetting outside any transaction.
        /// </summary>
        public bool IsUncancelBadDebtRecovery() {
            bool JEDocKeyExist = false;

            JournalEntryCommand jeCommand = JournalEntryCommand.Create(myCommand.DBSetting);

            if (myRow["JEDocKey"] != DBNull.Value) {
                JEDocKeyExist = jeCommand.View(Convert.ToInt64(myRow["JEDocKey"])) != null;
            }

            return JEDocKeyExist;
        }

        public void ResetBadDebtRecovery() {
            DBSetting dbSetting = myCommand.DBSetting.StartTransaction();
            try {                

                // Delete is called only on a row not already marked deleted; the journal entry
                // itself is left as it is.
                if (myRow.RowState != DataRowState.Deleted) {
                    myRow.Delete();
                }
                                
                myCommand.SaveARBadDebtRecovery(myDataTable, dbSetting);

                dbSetting.Commit();

            } catch (SqlException ex) {
                DataError.HandleSqlException(ex);
            } finally {
                dbSetting.EndTransaction();
            }
        }

        public void DeleteBadDebtRecovery() {

            // A row without a journal entry key is refused before any transaction starts.
            if (myRow["JEDocKey"] == DBNull.Value) {
                throw new InvalidOperationException("Cannot find JE DocKey.");
            }

            DBSetting dbSetting = myCommand.DBSetting.StartTransaction();
            try {

                // The key is read before Delete, because a deleted row's current values can no
                // longer be read.
                long JEDocKey = Convert.ToInt64(myRow["JEDocKey"]);                

                myRow.Delete();
                                
                myCommand.SaveARBadDebtRecovery(myDataTable, dbSetting);

                // A DBConcurrencyException from deleting the journal entry is swallowed, so the
                // row deletion still commits.
                try {
                    JournalEntryCommand JECommand = JournalEntryCommand.Create(dbSetting);
                    JECommand.Delete(JEDocKey);
                } catch (DBConcurrencyException) { }

                dbSetting.Commit();

            } catch (SqlException ex) {
                DataError.HandleSqlException(ex);
            } finally {
                dbSetting.EndTransaction();
            }
        }
    }
}
