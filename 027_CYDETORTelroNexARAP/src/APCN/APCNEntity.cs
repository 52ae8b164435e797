/*
 * Keeps an accounts-payable credit note consistent while it is edited: the note lives in a DataSet
 * as one APCN master row, APCNDTL detail lines and APCNKnockOff rows. The constructor subscribes
 * to column and row events on the master and detail tables, so each column assignment runs
 * handlers that reload creditor defaults, exchange rates and tax codes. When AutoValue is on,
 * those handlers then call UpdateCreditNote, which recomputes line tax, subtotals, local and
 * tax-currency amounts and master totals in a fixed order. The knock-off methods add, change or
 * remove rows that apply this note against APInvoice or APDN documents and keep the master
 * KnockoffAmt equal to their sum. ImportData feeds another data set's values through the same
 * event path, and a script object is called after each column change and each new detail line.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.Application;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Invoicing;
using Convert = CYDETOR.Data.Convert;
using DataError = CYDETOR.Data.DataError;

namespace CYDETOR.TelroNex.ARAP.APCN
{
    // ConfirmApplyCapitalGoodsTaxCodeEventHandler and ConfirmApplyDefaultTaxCodeEventHandler: declared in CYDETOR.TelroNex.ARAP.cs.

    public class APCNEntity : BaseRecord
    {
        /// <summary>
        /// Raised only by ConfirmApplyDefaultTaxCode; the handler's return value becomes that
        /// method's result, which decides whether default tax codes are reapplied to every line
        /// after a date change.
        /// </summary>
        public event ConfirmApplyDefaultTaxCodeEventHandler ConfirmApplyDefaultTaxCodeEvent;
        /// <summary>
        /// Raised by ConfirmApplyCapitalGoodsTaxCode when an account's capital-goods status and a
        /// tax code's status disagree; a false return makes the detail handler clear the line's
        /// TaxType.
        /// </summary>
        public event ConfirmApplyCapitalGoodsTaxCodeEventHandler ConfirmApplyCapitalGoodsTaxCodeEvent;
        // The edit window pauses and resumes its undo capture through these (as for the invoicing
        // documents); nothing in the entity raises them yet.
        public event CYDETOR.Application.PauseUndoDelegate PauseUndoEvent;
        public event CYDETOR.Application.ResumeUndo2Delegate ResumeUndoEvent;

        /// <summary>True when the credit note is opened in the A/P credit note window.</summary>
        public bool IsARAPForm { get; set; }

        /// <summary>
        /// The whole document set; the other table fields below point into it, and ImportData reads
        /// a second set with the same table names.
        /// </summary>
        private DataSet myData;
        /// <summary>
        /// The single master row (row 0 of APCN); every master property reads and writes it
        /// directly, so all writes raise APCN_ColumnChanging and APCN_ColumnChanged.
        /// </summary>
        private DataRow myCN;
        private DataTable myAPCNDTL;
        private DataTable myAPCNKnockOff;
        private DataTable myAPCNKnockOffDetail;
        private DBSetting myDBSetting;
        private bool myIsKIV = false;
        private string myTaxBaseCurrencyCode;
        private bool myUseTaxType;

        /// <summary>
        /// Re-entrancy guard for APCNDTL_ColumnChanged: while true, that handler returns at once,
        /// so the many detail writes made during recalculation do not start a nested recalculation.
        /// </summary>
        private bool myColumnChanging;
        internal Scripting.ScriptObject myScriptObject;
        private GeneralSetting myGeneralSetting;
        private DecimalSetting myDecimalSetting;
        private Authentication.UserAuthentication myUserAuthentication;
        /// <summary>
        /// Set when tax types are in use but the effective date is not allowed and all detail
        /// TaxType values were cleared; a later date change that allows tax types again uses it to
        /// decide whether to restore default codes.
        /// </summary>
        private bool myIsClearTaxType;
        /// <summary>
        /// Captured in APCN_ColumnChanging, before the new DocDate is stored, because
        /// APCN_ColumnChanged can no longer see the old date; read and reset in the DocDate branch
        /// of that handler.
        /// </summary>
        private bool myIsGSTZeroRateCrossDate;
        /// <summary>
        /// Nesting counter, not a flag: each DisableApplyCapitalGoodsTaxCode must be matched by one
        /// EnableApplyCapitalGoodsTaxCode, and confirmation stays off while the count is above
        /// zero.
        /// </summary>
        private int myApplyCapitalGoodsTaxCodeCounter;

        public DataSet Data { get { return myData; } }
        public DataTable APCNTable { get { return myCN.Table; } }
        public DataTable APCNDTLTable { get { return myAPCNDTL; } }
        public DataTable APCNKnockOffTable { get { return myAPCNKnockOff; } }
        public DataTable APCNKnockOffDetailTable { get { return myAPCNKnockOffDetail; } }
        /// <summary>
        /// True when DocDate falls before the start of the current fiscal year.
        /// </summary>
        public bool IsPastCN { get { return DocDate.CompareTo(Common.FiscalYear.GetOrCreate(myDBSetting).FiscalYearStartDate) < 0; } }
        /// <summary>
        /// True when DocDate is in the current fiscal year but before the date from which actual
        /// data is kept, that is, the note belongs to opening year-to-date figures.
        /// </summary>
        public bool IsYTDCN { get { var t = Common.FiscalYear.GetOrCreate(myDBSetting); return DocDate.CompareTo(t.ActualDataStartDate) < 0 && DocDate.CompareTo(t.FiscalYearStartDate) >= 0; } }
        /// <summary>
        /// Decides whether tax types may be applied at the note's effective date. Only a "MYR" tax
        /// base with the registry option at 0 is date-checked; every other combination returns
        /// true.
        /// </summary>
        public bool IsAllowRunTaxType
        {
            get
            {
                if (this.myTaxBaseCurrencyCode == "MYR")
                {
                    var regItem = DBRegistry.Create(myDBSetting);
                    if (regItem.GetInt32(new RegistryID.Misc.ApplyMalaysiaGSTLogicOption()) == 0)
                    {
                        // The registry date string is read as year in characters 0-3 and month in
                        // characters 4-5; the day part is never used.
                        string GSTStartDate = regItem.GetString(new RegistryID.Misc.GSTStartDate());
                        // An empty registry value falls back to the fixed start date built here,
                        // so the check below always has a date to compare against.
                        if (GSTStartDate == "")
                            GSTStartDate = new DateTime(2015, 4, 1).ToString("yyyyMMdd");

                        // The accepted start is the first day of the stored month, so any day in
                        // that month is already allowed.
                        DateTime systemAcceptStartDate = new DateTime(Convert.ToInt32(GSTStartDate.Substring(0, 4)), Convert.ToInt32(GSTStartDate.Substring(4, 2)), 1);
                        // TaxDate, when set, overrides DocDate as the effective date; clearing
                        // TaxDate therefore puts the decision back on DocDate.
                        if (!this.TaxDate.HasValue)
                            return this.DocDate.CompareTo(systemAcceptStartDate) >= 0;
                        else
                            return System.Convert.ToDateTime((DateTime)this.TaxDate).CompareTo(systemAcceptStartDate) >= 0;
                    }
                }

                return true;
            }
        }

        private bool myAutoValue = true;
        /// <summary>
        /// Switching AutoValue from false to true recalculates the whole note at once, so edits
        /// made while it was off are brought up to date; setting the same value again does nothing.
        /// </summary>
        public bool AutoValue
        {
            get { return myAutoValue; }
            set
            {
                if (myAutoValue != value)
                {
                    myAutoValue = value;
                    if (value)
                        UpdateCreditNote();
                }
            }
        }

        private string myDocNoFormat = string.Empty;
        public string DocNoFormat
        {
            get { return myDocNoFormat; }
            set { myDocNoFormat = value; }
        }

        public bool IsKIV { get { return myIsKIV; } set { myIsKIV = value; } }
        public Scripting.ScriptObject ScriptObject { get { return myScriptObject; } }
        public GeneralSetting GeneralSetting { get { return myGeneralSetting; } }
        public DecimalSetting DecimalSetting { get { return myDecimalSetting; } }
        public Authentication.UserAuthentication UserAuthentication { get { return myUserAuthentication; } }

        /// <summary>
        /// Requires the data set to hold APCN with at least one row plus APCNDTL, APCNKnockOff and
        /// APCNKnockOffDetail. The setting objects are fetched before any handler is wired, because
        /// the handlers use them.
        /// </summary>
        internal APCNEntity(DataSet ds, DBSetting dbSetting)
            : base(ds.Tables["APCN"].Rows[0])
        {
            myData = ds;
            myDBSetting = dbSetting;
            myGeneralSetting = GeneralSetting.GetOrCreate(dbSetting);
            myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
            myUserAuthentication = Authentication.UserAuthentication.GetOrCreate(dbSetting);
            myScriptObject = Scripting.ScriptManager.CreateObject(dbSetting, "APCN");

            // An empty tax base currency in the registry means the local currency is the tax base,
            // which makes many rate branches below treat tax currency and local currency as the
            // same.
            var dbReg = DBRegistry.Create(dbSetting);
            myTaxBaseCurrencyCode = dbReg.GetString(new RegistryID.Misc.TaxBaseCurrencyCode());
            if (myTaxBaseCurrencyCode.Length == 0)
                myTaxBaseCurrencyCode = myGeneralSetting.LocalCurrencyCode;
            myUseTaxType = dbReg.GetBoolean(new RegistryID.Misc.UseTaxType());

            myCN = ds.Tables["APCN"].Rows[0];
            myAPCNDTL = ds.Tables["APCNDTL"];
            myAPCNKnockOff = ds.Tables["APCNKnockOff"];
            myAPCNKnockOffDetail = ds.Tables["APCNKnockOffDetail"];

            // From here on, any change to the master row, including those made by this class,
            // passes through the master handlers and the script hook.
            myCN.Table.ColumnChanging += new DataColumnChangeEventHandler(APCN_ColumnChanging);
            myCN.Table.ColumnChanged += new DataColumnChangeEventHandler(APCN_ColumnChanged);

            // The detail handlers drive line defaults and recalculation; RowChanged with Add
            // assigns a default tax code to each new line.
            myAPCNDTL.ColumnChanging += new DataColumnChangeEventHandler(APCNDTL_ColumnChanging);
            myAPCNDTL.ColumnChanged += new DataColumnChangeEventHandler(APCNDTL_ColumnChanged);
            myAPCNDTL.RowDeleted += new DataRowChangeEventHandler(APCNDTL_RowDeleted);
            myAPCNDTL.RowChanged += new DataRowChangeEventHandler(APCNDTL_RowChanged);

            // Knock-off rows may be stored without a gain/loss date; KnockOff writes DBNull there
            // when no date is given.
            if (myAPCNKnockOff.Columns.Contains("GainLossDate"))
            {
                myAPCNKnockOff.Columns["GainLossDate"].AllowDBNull = true;
            }

            // Cached creditor tax type, reused by GetDetailTaxCode as the first choice for
            // purchase lines; it is refreshed whenever CreditorCode changes.
            myMasterAccountTaxType = this.GetCreditorTaxType(this.myRow["CreditorCode"].ToString());
            // A note opened at a date that does not allow tax types starts in the cleared state,
            // so moving to an allowed date later offers the default codes.
            this.myIsClearTaxType = (this.myUseTaxType && (!this.IsAllowRunTaxType));
        }

        #region Detail Handling

        /// <summary>
        /// Creates a line with zeroed amounts, the user's default project and department, and
        /// purchase type "P". DtlKey comes from the global unique-key counter, so keys never repeat
        /// across documents.
        /// </summary>
        public APCNDTLEntity NewDetail()
        {
            DataRow row = myAPCNDTL.NewRow();
            row["DtlKey"] = DBRegistry.Create(myDBSetting).IncOne(new RegistryID.PrimaryKeyID.GlobalUniqueKey());
            row["DocKey"] = DocKey;
            // Seq is one more than the highest live Seq, so lines deleted earlier leave gaps
            // rather than being reused.
            row["Seq"] = GetLastDetailSeq() + 1;
            row["ToAccountRate"] = 1;
            row["Tax"] = 0;
            row["LocalTax"] = 0;
            row["TaxCurrencyTax"] = 0;
            row["SubTotal"] = 0;
            row["LocalSubTotal"] = 0;
            row["Amount"] = 0;
            row["TaxableAmt"] = 0;
            row["LocalTaxableAmt"] = 0;
            row["TaxCurrencyTaxableAmt"] = 0;
            row["NetAmount"] = 0;
            row["LocalNetAmount"] = 0;
            row["UnappliedAmount"] = 0;
            row["LocalUnappliedAmount"] = 0;
            row["KnockOffAmount"] = 0;
            row["ProjNo"] = myUserAuthentication.DefaultProject;
            row["DeptNo"] = myUserAuthentication.DefaultDepartment;
            row["TaxAdjustment"] = 0;
            row["LocalTaxAdjustment"] = 0;
            row["SupplyPurchase"] = "P";
            // Adding the row raises APCNDTL_RowChanged with Add, which sets a default TaxType and
            // calls the script's OnNewDetail before the wrapper is returned.
            myAPCNDTL.Rows.Add(row);
            return new APCNDTLEntity(myDBSetting, row);
        }

        /// <summary>
        /// Returns the highest Seq among lines that are not deleted, or 0 when there are none.
        /// Example: live Seq values 1, 2 and 5 give 5, so the next line gets 6.
        /// </summary>
        private int GetLastDetailSeq()
        {
            if (myAPCNDTL.Rows.Count == 0)
                return 0;
            int maxSeq = 0;
            int seq = 0;
            DataColumn seqColumn = myAPCNDTL.Columns["Seq"];
            foreach (DataRow row in myAPCNDTL.Rows)
            {
                if (row.RowState != DataRowState.Deleted)
                {
                    seq = System.Convert.ToInt32(row[seqColumn]);
                    if (seq > maxSeq)
                        maxSeq = seq;
                }
            }
            return maxSeq;
        }

        /// <summary>
        /// Looks the line up by the table's primary key; returns null rather than throwing when no
        /// line has that key.
        /// </summary>
        public APCNDTLEntity GetDetail(long dtlKey)
        {
            DataRow row = myAPCNDTL.Rows.Find(dtlKey);
            if (row == null)
                return null;
            return new APCNDTLEntity(myDBSetting, row);
        }

        /// <summary>
        /// Deleting raises APCNDTL_RowDeleted, which recalculates the note when AutoValue is on. A
        /// line that was only added, never saved, is removed from the table outright rather than
        /// marked deleted.
        /// </summary>
        public void DeleteDetail(long dtlKey)
        {
            DataRow row = myAPCNDTL.Rows.Find(dtlKey);
            if (row != null)
            {
                row.Delete();
            }
        }

        public void ClearDetails()
        {
            // Rows are gathered first because deleting an added row removes it from the
            // collection, which would break a foreach over that same collection.
            ArrayList arr = new ArrayList();

            foreach (DataRow d in myAPCNDTL.Rows)
            {
                if (d.RowState != DataRowState.Deleted)
                    arr.Add(d);
            }

            for (int i = 0; i < arr.Count; i++)
            {
                ((DataRow)arr[i]).Delete();
            }
        }

        #endregion Detail Handling

        #region Knock-off

        /// <summary>
        /// Finds the document by the supplier's own number, limited to this note's creditor, then
        /// knocks it off. Only "PB" (APInvoice) and "PD" (APDN) are handled; any other type returns
        /// false without touching the database.
        /// </summary>
        public bool KnockOffBySupplierDocumentNo(string docType, string supplierDocNo, decimal amount)
        {
            string PURCHASE_INVOICE = "PB";
            string PURCHASE_DEBIT_NOTE = "PD";

            string tableName = "";
            string docNoColumnName = "";
            if (docType == PURCHASE_INVOICE)
            {
                tableName = "APInvoice";
                docNoColumnName = "SupplierInvoiceNo";
            }
            else if (docType == PURCHASE_DEBIT_NOTE)
            {
                tableName = "APDN";
                docNoColumnName = "SupplierDNNo";
            }
            else
            {
                return false;
            }

            // The lookup runs inside its own transaction, which is committed after the knock-off
            // row has been set and always ended in the finally block.
            DBSetting dbSetting = myDBSetting.StartTransaction();
            try
            {
                SqlCommand cmd = dbSetting.CreateCommand(string.Format("SELECT DocKey FROM {0} WHERE {1}=@DocNo AND CreditorCode=@CreditorCode", tableName, docNoColumnName));
                cmd.Parameters.AddWithValue("@DocNo", supplierDocNo);
                cmd.Parameters.AddWithValue("@CreditorCode", CreditorCode);

                // ExecuteScalar returns null when no document matches; the note is then left
                // unchanged and false is returned.
                object obj = cmd.ExecuteScalar();
                if (obj != null)
                {
                    KnockOff(docType, Convert.ToInt64(obj), amount);
                }

                dbSetting.Commit();

                return obj != null;
            }
            catch (SqlException error)
            {
                // A SqlException is passed to the shared handler; if that handler returns, the
                // method falls through to return false.
                DataError.HandleSqlException(error);
            }
            finally
            {
                dbSetting.EndTransaction();
            }
            return false;
        }

        /// <summary>
        /// Convenience overload that knocks off by the target's DocNo with no gain/loss date.
        /// </summary>
        public bool KnockOff(string docType, string docNo, decimal amount)
        {
            return KnockOff(docType, docNo, amount, DBNull.Value);
        }

        /// <summary>
        /// Resolves docType to its table and looks up DocKey by DocNo; returns false for an unknown
        /// type or when no document has that number, otherwise applies the amount and returns true.
        /// </summary>
        public bool KnockOff(string docType, string docNo, decimal amount, DBDateTime knockOffDate)
        {
            string PURCHASE_INVOICE = "PB";
            string PURCHASE_DEBIT_NOTE = "PD";

            string tableName = "";
            if (docType == PURCHASE_INVOICE)
            {
                tableName = "APInvoice";
            }
            else if (docType == PURCHASE_DEBIT_NOTE)
            {
                tableName = "APDN";
            }
            else
            {
                return false;
            }

            // The document number is passed as a parameter; the table name comes only from the two
            // fixed choices above.
            object obj = myDBSetting.ExecuteScalar(string.Format("SELECT DocKey FROM {0} WHERE DocNo=?", tableName), docNo);
            if (obj != null)
            {
                KnockOff(docType, Convert.ToInt64(obj), amount, knockOffDate);
            }

            return obj != null;
        }

        public void KnockOff(string docType, long docKey, decimal amount)
        {
            KnockOff(docType, docKey, amount, DBNull.Value);
        }

        public void KnockOff(string docType, long docKey, decimal amount, DBDateTime knockOffDate)
        {
            KnockOff(null, docType, docKey, amount, knockOffDate);
        }

        /// <summary>
        /// Builds a lookup from (KnockOffDocType, KnockOffDocKey) to knock-off row for callers that
        /// call KnockOff many times, avoiding a scan per call. Tuple keys compare by value, so a
        /// fresh tuple with the same pair finds the row.
        /// </summary>
        public Hashtable GetKnockOffHT()
        {
            Hashtable ht = new Hashtable();
            foreach (DataRow r in myAPCNKnockOff.Rows)
            {
                // Deleted rows can only be read through their Original version, so they are
                // included here and KnockOff can revive them.
                string docType = r["KnockOffDocType", r.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Default].ToString();
                long docKey = Convert.ToInt64(r["KnockOffDocKey", r.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Default]);
                Tuple<string, long> key = new Tuple<string, long>(docType, docKey);
                // When two rows share a pair, the first one in table order is kept. The table is a
                // snapshot: rows that KnockOff creates later are not added to it.
                if (!ht.Contains(key))
                {
                    ht[key] = r;
                }
            }

            return ht;
        }

        /// <summary>
        /// Central knock-off routine. A positive amount creates, revives or updates the row for
        /// (docType, docKey); zero or a negative amount deletes it. KnockoffAmt on the master is
        /// recalculated whenever a row changes.
        /// </summary>
        public void KnockOff(Hashtable knockOffHT, string docType, long docKey, decimal amount, DBDateTime knockOffDate)
        {
            // Rounding comes first, so the amount compared against the stored value and the value
            // stored are both at currency precision.
            amount = myDecimalSetting.RoundCurrency(amount);
            DataRow knockOffRow = null;
            // With no lookup table, the rows are scanned in order and the first match on type and
            // key is used, deleted rows included.
            if (knockOffHT == null)
            {
                foreach (DataRow r in myAPCNKnockOff.Rows)
                {
                    string d = r["KnockOffDocType", r.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Default].ToString();
                    long k = Convert.ToInt64(r["KnockOffDocKey", r.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Default]);
                    if (d == docType && k == docKey)
                    {
                        knockOffRow = r;
                        break;
                    }
                }
            }
            else
            {
                Tuple<string, long> key = new Tuple<string, long>(docType, docKey);
                if (knockOffHT.Contains(key))
                {
                    knockOffRow = (DataRow)knockOffHT[key];
                }
            }

            // Example: an existing row of 200 and an amount of 150 updates it to 150; an amount of
            // 0 removes it; an amount of 150 with no row adds one.
            if (amount > 0)
            {
                if (knockOffRow != null)
                {
                    if (knockOffRow.RowState == DataRowState.Deleted)
                    {
                        // RejectChanges on a deleted row brings back its stored values, including
                        // Revalue, and the new amount and date are written below.
                        knockOffRow.RejectChanges();
                    }
                    else
                    {
                        // Nothing changes when the stored amount and gain/loss date already match,
                        // which avoids marking the row modified and recalculating.
                        if (Convert.ToDecimal(knockOffRow["Amount"]) == amount &&
                            Convert.ToDBDateTime(knockOffRow["GainLossDate"]).Equals(knockOffDate))
                            return;
                        else
                        {
                            // An amount or date change is refused with an AppException for a row
                            // already revalued, since its gain or loss was computed from the old
                            // amount.
                            if (Convert.TextToBoolean(knockOffRow["Revalue"]))
                            {
                                throw new AppException(Localizer.GetString(APCNString.UnableChangeRevaluedKOAmt));
                            }
                        }
                    }
                }
                else
                {
                    // New rows take their key from the global unique-key counter and start with
                    // Revalue "F".
                    knockOffRow = myAPCNKnockOff.NewRow();
                    knockOffRow["KnockOffKey"] = DBRegistry.Create(myDBSetting).IncOne(new RegistryID.PrimaryKeyID.GlobalUniqueKey());
                    knockOffRow["DocKey"] = DocKey;
                    knockOffRow["KnockOffDocType"] = docType;
                    knockOffRow["KnockOffDocKey"] = docKey;
                    // KnockOffDocNo is copied from the target document for display; it stays unset
                    // when the lookup finds nothing.
                    object docNo = null;
                    if (docType == "PB")
                        docNo = myDBSetting.ExecuteScalar("Select DocNo From APInvoice Where DocKey = ?", docKey);
                    else if (docType == "PD")
                        docNo = myDBSetting.ExecuteScalar("Select DocNo From APDN Where DocKey = ?", docKey);
                    if (docNo != null)
                        knockOffRow["KnockOffDocNo"] = docNo;
                    knockOffRow["Revalue"] = "F";
                    myAPCNKnockOff.Rows.Add(knockOffRow);
                }

                // Amount and GainLossDate are written for every path that reaches here: new,
                // revived or changed rows.
                knockOffRow["Amount"] = amount;

                if (knockOffDate.HasValue)
                    knockOffRow["GainLossDate"] = System.Convert.ToDateTime((DateTime)knockOffDate);
                else
                    knockOffRow["GainLossDate"] = DBNull.Value;

                // KnockoffAmt on the master is rebuilt from all live rows rather than adjusted by
                // a difference, so it cannot drift.
                UpdateKnockOffAmt();
            }
            else
            {
                // A row that is absent or already deleted needs no action, so a zero amount for a
                // pair never knocked off is a no-op.
                if (knockOffRow != null && knockOffRow.RowState != DataRowState.Deleted)
                {
                    // Revalued rows cannot be removed; the AppException leaves the row and
                    // KnockoffAmt as they were.
                    if (Convert.TextToBoolean(knockOffRow["Revalue"]))
                    {
                        throw new AppException(Localizer.GetString(APCNString.UnableDeleteRevaluedKO));
                    }

                    knockOffRow.Delete();
                    UpdateKnockOffAmt();
                }
            }
        }

        /// <summary>
        /// Sums Amount over live knock-off rows into the master. Example: rows of 100 and 50.25
        /// plus one deleted row of 30 give 150.25.
        /// </summary>
        private void UpdateKnockOffAmt()
        {
            decimal knockOffAmount = 0;
            foreach (DataRow r in myAPCNKnockOff.Rows)
            {
                if (r.RowState != DataRowState.Deleted)
                    knockOffAmount += Convert.ToDecimal(r["Amount"]);
            }
            myCN["KnockoffAmt"] = knockOffAmount;
        }

        /// <summary>
        /// Deletes every live knock-off row and recalculates KnockoffAmt only when at least one row
        /// was deleted.
        /// </summary>
        public void ClearKnockOff()
        {
            ArrayList arr = new ArrayList();

            foreach (DataRow d in myAPCNKnockOff.Rows)
            {
                if (d.RowState != DataRowState.Deleted)
                    arr.Add(d);
            }

            for (int i = 0; i < arr.Count; i++)
            {
                ((DataRow)arr[i]).Delete();
            }

            if (arr.Count > 0)
                UpdateKnockOffAmt();            
        }

        #endregion Knock-off

        #region Import Data

        /// <summary>
        /// Loads the active tax codes for supply ("S") or purchase ("P"), used by ImportData to
        /// check imported codes.
        /// </summary>
        private DataTable GetActiveTaxTypeTable(Tax.TaxSupplyPurchase taxSupplyPurchase)
        {
            string taxSupplyPurchaseString = "P";
            if (taxSupplyPurchase == CYDETOR.TelroNex.Tax.TaxSupplyPurchase.SUPPLY)
            {
                taxSupplyPurchaseString = "S";
            }
            else
                taxSupplyPurchaseString = "P";

            DataTable table = myDBSetting.GetDataTable(string.Format("SELECT TaxType FROM TaxType WHERE IsActive='T' AND SupplyPurchase='{0}' ORDER BY TaxType", taxSupplyPurchaseString), true);
            // Case-insensitive, so an imported code that differs from the stored one only in
            // letter case is still found, and the stored spelling is written to the line.
            table.CaseSensitive = false;
            return table;
        }

        /// <summary>
        /// Only a data set named "APCN" is accepted; ImportData silently does nothing for any other
        /// name.
        /// </summary>
        public bool CanImport(DataSet ds)
        {
            return ds.DataSetName == "APCN";            
        }

        #region Private members

        /// <summary>
        /// Case-insensitive membership test of a column name in an exclusion list.
        /// </summary>
        private bool IsExclude(string fieldName, string[] excludeFields)
        {
            for (int i=0; i<excludeFields.Length; i++)
            {
                if (string.Compare(fieldName, excludeFields[i],true) == 0)
                    return true;
            }
            return false;
        }

        #endregion Private members

        /// <summary>
        /// Copies master fields, unless importMaster is false, and adds lines from the source set.
        /// Keys, totals and computed columns are excluded because they are recalculated.
        /// Capital-goods confirmation is suspended during the import. Any exception ends the import
        /// and is passed on to the caller, leaving the rows added so far.
        /// </summary>
        public void ImportData(DataSet ds, bool importMaster)
        {
            if (CanImport(ds))
            {
                // Confirmation is suspended so that each imported tax code is taken as is; the
                // finally block restores the counter even when an exception stops the import.
                DisableApplyCapitalGoodsTaxCode();
                try
                {
                    string[] excludeFields;

                    #region APCN

                    if (importMaster)
                    {
                        // Keys, numbering, dates, every computed total and audit columns stay as
                        // in the current note; everything else that exists in both tables is
                        // copied.
                        excludeFields = new string[]
                        {
                            "DocKey", "GLTrxID", "DocNo", "DocDate", "DocDate2", "TaxDate", "Total", 
                            "LocalTotal", "Tax", "LocalTax", "TaxCurrencyTax", "NetTotal", "LocalNetTotal", "KnockOffAmt",
                            "RefundAmt", "Cancelled", "JEKey", "LastModified", "LastModifiedUserID", "CreatedTimeStamp",
                            "CreatedUserID", "SourceType", "SourceKey", "ForecastDueDate", "RevalueRate", "TotalRevalueGainLoss",
                            "ExTax", "LocalExTax", "Total2", "LocalTotal2",
                            "TaxableAmt", "LocalTaxableAmt", "TaxCurrencyTaxableAmt"
                        };

                        DataTable table = ds.Tables["APCN"];
                        if (table != null)
                        {
                            // Only the first source master row is read; any further rows are
                            // ignored.
                            DataRow sourceRow = table.Rows[0];

                            myCN.BeginEdit();
                            // Each assignment still raises APCN_ColumnChanged, so copying
                            // CreditorCode reloads currency, rate, inclusive-tax and rounding from
                            // the creditor; whichever of those columns the source lists later
                            // wins.
                            foreach (DataColumn c in table.Columns)
                            {
                                if ((myCN.Table.Columns.Contains(c.ColumnName)) && (!IsExclude(c.ColumnName, excludeFields)))
                                {
                                    myCN[c.ColumnName] = sourceRow[c.ColumnName];
                                }
                            }
                            myCN.EndEdit();
                        }
                    }

                    #endregion Master

                    #region APCNDTL

                    if (ds.Tables.Contains("APCNDTL"))
                    {
                        DataTable outputTaxTypeTable = this.GetActiveTaxTypeTable(CYDETOR.TelroNex.Tax.TaxSupplyPurchase.SUPPLY);
                        DataTable inputTaxTypeTable = this.GetActiveTaxTypeTable(CYDETOR.TelroNex.Tax.TaxSupplyPurchase.PURCHASE);
                        // CurrentRows skips deleted source lines, and the Seq sort keeps the
                        // source order; new Seq numbers are assigned here, starting after the
                        // current last line.
                        DataView dv = new DataView(ds.Tables["APCNDTL"], "", "Seq", DataViewRowState.CurrentRows);

                        // SupplyPurchase is kept out of the general copy because it is copied
                        // together with TaxType below, so the code is checked against the matching
                        // supply or purchase list.
                        excludeFields = new string[]
                        {
                            "DtlKey", "DocKey", "Seq", "LocalTax", "TaxCurrencyTax", "NetAmount", "LocalNetAmount", "UnappliedAmount", 
                            "LocalUnappliedAmount", "KnockOffAmount", "SubTotal", "LocalSubTotal", "TaxRate", "LocalTaxableAmt", 
                            "TaxCurrencyTaxableAmt", "SourceDtlKey", "SourceDtlType", "SupplyPurchase"
                        };

                        foreach (DataRowView sourceRow in dv)
                        {
                            // The new line gets the same defaults as NewDetail.
                            DataRow newRow = myAPCNDTL.NewRow();
                            newRow["DtlKey"] = DBRegistry.Create(myDBSetting).IncOne(new RegistryID.PrimaryKeyID.GlobalUniqueKey());
                            newRow["DocKey"] = DocKey;
                            newRow["Seq"] = GetLastDetailSeq() + 1;
                            newRow["ToAccountRate"] = 1;
                            newRow["Tax"] = 0;
                            newRow["LocalTax"] = 0;
                            newRow["TaxCurrencyTax"] = 0;
                            newRow["SubTotal"] = 0;
                            newRow["LocalSubTotal"] = 0;
                            newRow["Amount"] = 0;
                            newRow["TaxableAmt"] = 0;
                            newRow["LocalTaxableAmt"] = 0;
                            newRow["TaxCurrencyTaxableAmt"] = 0;
                            newRow["NetAmount"] = 0;
                            newRow["LocalNetAmount"] = 0;
                            newRow["UnappliedAmount"] = 0;
                            newRow["LocalUnappliedAmount"] = 0;
                            newRow["KnockOffAmount"] = 0;
                            newRow["ProjNo"] = myUserAuthentication.DefaultProject;
                            newRow["DeptNo"] = myUserAuthentication.DefaultDepartment;
                            newRow["TaxAdjustment"] = 0;
                            newRow["LocalTaxAdjustment"] = 0;
                            newRow["SupplyPurchase"] = "P";
                            // The row is added before the source values are copied, so RowChanged
                            // sets a default TaxType first; copying AccNo later can replace it
                            // through the detail handler.
                            myAPCNDTL.Rows.Add(newRow);

                            // Values are copied in the source table's column order, and each one
                            // runs APCNDTL_ColumnChanged. If AccNo comes after TaxType, the AccNo
                            // branch replaces the imported tax code with the derived default
                            // whenever tax types are allowed.
                            newRow.BeginEdit();
                            foreach (DataColumn c in ds.Tables["APCNDTL"].Columns)
                            {
                                if ((myAPCNDTL.Columns.Contains(c.ColumnName)) && (!IsExclude(c.ColumnName, excludeFields)))
                                {
                                    // An imported tax code is kept only when it is an active code
                                    // of the line's supply or purchase type; otherwise the line
                                    // keeps whatever code it already had.
                                    if (string.Compare(c.ColumnName, "TaxType", true) == 0)
                                    {
                                        DataRow tf = null;
                                        string supplyPurchase = "P";
                                        // When the source has no SupplyPurchase column, the line
                                        // stays "P" and the code is checked against purchase
                                        // codes.
                                        if (ds.Tables["APCNDTL"].Columns.Contains("SupplyPurchase"))
                                        {
                                            newRow["SupplyPurchase"] = sourceRow["SupplyPurchase"];
                                            supplyPurchase = sourceRow["SupplyPurchase"].ToString();
                                        }

                                        if (supplyPurchase == "S")
                                        {
                                            tf = outputTaxTypeTable.Rows.Find(sourceRow[c.ColumnName]);
                                        }
                                        else
                                        {
                                            tf = inputTaxTypeTable.Rows.Find(sourceRow[c.ColumnName]);
                                        }

                                        if (tf != null)
                                        {
                                            newRow[c.ColumnName] = tf["TaxType"];
                                        }
                                    }
                                    else
                                        newRow[c.ColumnName] = sourceRow[c.ColumnName];
                                }
                            }
                            newRow.EndEdit();
                        }
                    }

                    #endregion CNDTL
                }
                finally
                {
                    EnableApplyCapitalGoodsTaxCode();
                }
            }
        }

        #endregion Import Data

        #region Tax Code Confirmation

        /// <summary>
        /// Returns false without asking when tax types are off or not allowed at the effective
        /// date, or when there are no live lines. Otherwise the listener is asked only for a "MYR"
        /// tax base with the registry option at 0 and a subscribed handler.
        /// </summary>
        public bool ConfirmApplyDefaultTaxCode()
        {
            if ((!this.myUseTaxType) || (!this.IsAllowRunTaxType))
                return false;

            // Select with CurrentRows counts only lines that are not deleted.
            if (myAPCNDTL.Select("", "Seq", DataViewRowState.CurrentRows).Length == 0)
                return false;

            if ((myTaxBaseCurrencyCode == "MYR") &&
                (DBRegistry.Create(myDBSetting).GetInt32(new RegistryID.Misc.ApplyMalaysiaGSTLogicOption()) == 0) &&
                (ConfirmApplyDefaultTaxCodeEvent != null))
                return ConfirmApplyDefaultTaxCodeEvent();

            return false;
        }

        /// <summary>
        /// Calls nest: two Disable calls need two Enable calls before confirmation works again.
        /// </summary>
        public void DisableApplyCapitalGoodsTaxCode()
        {
            myApplyCapitalGoodsTaxCodeCounter++;
        }

        /// <summary>
        /// Never drops below zero, so an extra Enable call has no effect.
        /// </summary>
        public void EnableApplyCapitalGoodsTaxCode()
        {
            if (myApplyCapitalGoodsTaxCodeCounter > 0)
                myApplyCapitalGoodsTaxCodeCounter--;
        }

        public bool IsApplyCapitalGoodsTaxCodeDisable()
        {
            return myApplyCapitalGoodsTaxCodeCounter > 0;
        }

        /// <summary>
        /// Returns true to accept the code, false to reject it. Every early exit accepts:
        /// confirmation disabled, tax types off or not allowed, no live lines, or a tax base other
        /// than "MYR".
        /// </summary>
        public bool ConfirmApplyCapitalGoodsTaxCode(string accNo, string taxCode)
        {
            if (IsApplyCapitalGoodsTaxCodeDisable())
                return true;

            if ((!this.myUseTaxType) || (!this.IsAllowRunTaxType))
                return true;

            if (myAPCNDTL.Select("", "Seq", DataViewRowState.CurrentRows).Length == 0)
                return true;

            if (myTaxBaseCurrencyCode == "MYR")
            {
                bool isCapitalGoodsAccNo = false;
                bool isCapitalGoodsTaxCode = false;
                List<string> capitalGoodsTaxCodes = new List<string>(new string[]
                {
                    "SR-CG", "ZDA-CG", "ZRE-CG", "OS-TXM-CG", "NTX-CG", "ES-CG", "RS-CG", "GS-CG",
                    "TX-CG", "IM-CG", "TX-IES-CG", "TX-ES-CG", "TX-RE-CG"
                });

                // The account counts as capital goods when GLMast lists it with AccType "FA" and
                // SpecialAccType "SFA".
                isCapitalGoodsAccNo = (int)myDBSetting.ExecuteScalar("SELECT COUNT(*) From GLMast WHERE AccType = 'FA' AND SpecialAccType = 'SFA' AND AccNo = ?", accNo) > 0;
                // The code counts as capital goods when it is in the fixed list, or, failing that,
                // when its TaxType row maps to one of two IRAS codes.
                isCapitalGoodsTaxCode = capitalGoodsTaxCodes.Contains(taxCode);
                if (!isCapitalGoodsTaxCode)
                    isCapitalGoodsTaxCode = (int)myDBSetting.ExecuteScalar("SELECT COUNT(*) From TaxType WHERE TaxType = ? AND IRASTaxCode IN ('TX-CG', 'IM-CG')", taxCode) > 0;

                // The listener is asked only on a mismatch. Example: an "SFA" account with code
                // "TX" that is not in the list, and no matching TaxType row, gives true against
                // false, so the handler is called with isCapitalGoodsTaxCode false.
                if ((isCapitalGoodsAccNo != isCapitalGoodsTaxCode) && (ConfirmApplyCapitalGoodsTaxCodeEvent != null))
                    return ConfirmApplyCapitalGoodsTaxCodeEvent(accNo, taxCode, isCapitalGoodsTaxCode);
            }

            return true;
        }

        #endregion Tax Code Confirmation

        /// <summary>
        /// Turns null into DBNull.Value so optional string columns can be cleared through their
        /// setters.
        /// </summary>
        private object DBValue(object o)
        {
            if (o != null)
                return o;
            else
                return DBNull.Value;
        }

        #region Master Columns
        
        public long DocKey { get { return Convert.ToInt64(myCN["DocKey"]); } }
        public DBInt64 GLTrxID { get { return Convert.ToDBInt64(myCN["GLTrxID"]); } }

        public string DocNo
        {
            get { return myCN["DocNo"].ToString(); }
            set
            {
                // Rejects null or empty values with an ArgumentException before the column is
                // touched, so the master handlers never see an empty document number.
                if (value == null || value.Length == 0)
                    throw new ArgumentException("DocNo is empty.");
                else
                    myCN["DocNo"] = value;
            }
        }

        public string SupplierCNNo { get { return myCN["SupplierCNNo"].ToString(); } set { myCN["SupplierCNNo"] = value; } }

        public string CreditorCode
        {
            get { return myCN["CreditorCode"].ToString(); }
            set
            {
                if (value == null || value.Length == 0)
                    throw new ArgumentException("CreditorCode is empty.");
                else
                    myCN["CreditorCode"] = value;
            }
        }

        public string JournalType
        {
            get { return myCN["JournalType"].ToString(); }
            set
            {
                if (value == null || value.Length == 0)
                    throw new ArgumentException("JournalType is empty.");
                else
                    myCN["JournalType"] = value;
            }
        }

        public string CNType
        {
            get { return myCN["CNType"].ToString(); }
            set { myCN["CNType"] = DBValue(value); }
        }

        public string Ref
        {
            get { return myCN["Ref"].ToString(); }
            set { myCN["Ref"] = DBValue(value); }
        }

        public DateTime DocDate
        {
            get { return System.Convert.ToDateTime(myCN["DocDate"]); }
            // Only the date part is stored; the assignment raises the DocDate branches of both
            // master handlers.
            set { myCN["DocDate"] = value.Date; }
        }

        /// <summary>
        /// Null when unset; the setter stores only the date part.
        /// </summary>
        public DBDateTime DocDate2
        {
            get { return Convert.ToDBDateTime(myCN["DocDate2"]); }
            set
            {
                if (value.HasValue)
                    myCN["DocDate2"] = Convert.ToDBObject(((DateTime)value).Date);
                else
                    myCN["DocDate2"] = DBNull.Value;
            }
        }

        /// <summary>
        /// When set, this date decides IsAllowRunTaxType in place of DocDate; the TaxDate handler
        /// clears it again when it equals DocDate.
        /// </summary>
        public DBDateTime TaxDate
        {
            get { return Convert.ToDBDateTime(myCN["TaxDate"]); }
            set
            {
                if (value.HasValue)
                    myCN["TaxDate"] = Convert.ToDBObject(((DateTime)value).Date);
                else
                    myCN["TaxDate"] = DBNull.Value;
            }
        }

        public string Description
        {
            get { return myCN["Description"].ToString(); }
            set { myCN["Description"] = DBValue(value); }
        }

        public string CurrencyCode
        {
            get { return myCN["CurrencyCode"].ToString(); }
            set
            {
                if (value == null || value.Length == 0)
                    throw new ArgumentException("CurrencyCode is empty.");
                else
                    myCN["CurrencyCode"] = value;
            }
        }

        public decimal CurrencyRate
        {
            get { return Convert.ToDecimal(myCN["CurrencyRate"]); }
            // The rate is rounded to the configured rate precision before it is stored, and the
            // CurrencyRate handler then recalculates.
            set { myCN["CurrencyRate"] = myDecimalSetting.RoundCurrencyRate(value); }
        }

        public decimal ToTaxCurrencyRate
        {
            get { return Convert.ToDecimal(myCN["ToTaxCurrencyRate"]); }
            set { myCN["ToTaxCurrencyRate"] = myDecimalSetting.RoundCurrencyRate(value); }
        }

        public DocumentRoundingMethod RoundingMethod
        {
            get { return (DocumentRoundingMethod)myCN["RoundingMethod"]; }
            set { myCN["RoundingMethod"] = (int)value; }
        }

        public decimal Total { get { return Convert.ToDecimal(myCN["Total"]); } }
        public decimal LocalTotal { get { return Convert.ToDecimal(myCN["LocalTotal"]); } }
        public decimal Total2 { get { return Convert.ToDecimal(myCN["Total2"]); } }
        public decimal LocalTotal2 { get { return Convert.ToDecimal(myCN["LocalTotal2"]); } }
        public decimal ExTax { get { return Convert.ToDecimal(myCN["ExTax"]); } }
        public decimal LocalExTax { get { return Convert.ToDecimal(myCN["LocalExTax"]); } }
        public decimal Tax { get { return Convert.ToDecimal(myCN["Tax"]); } }
        public decimal LocalTax { get { return Convert.ToDecimal(myCN["LocalTax"]); } }
        public decimal TaxCurrencyTax { get { return Convert.ToDecimal(myCN["TaxCurrencyTax"]); } }
        public decimal NetTotal { get { return Convert.ToDecimal(myCN["NetTotal"]); } }
        /// <summary>
        /// Lets the local net total of a foreign-currency note be entered directly; the other local
        /// totals and the line split follow from it.
        /// </summary>
        public decimal LocalNetTotal
        {
            get { return Convert.ToDecimal(myCN["LocalNetTotal"]); }
            set
            {
                // A local-currency note has its local totals fixed by its own amounts, so setting
                // them throws ArgumentException.
                if (CurrencyCode == myGeneralSetting.LocalCurrencyCode)
                    throw new ArgumentException("Cannot change local net total for local currency transaction.");
                myCN["LocalNetTotal"] = myDecimalSetting.RoundCurrency(value);
                // Example: LocalNetTotal 1000 with LocalExTax 60 and LocalTax 60 gives LocalTotal
                // 940 and LocalTotal2 940; LocalTax itself is not recalculated.
                myCN["LocalTotal"] = Convert.ToDecimal(myCN["LocalNetTotal"]) - Convert.ToDecimal(myCN["LocalExTax"]);
                myCN["LocalTotal2"] = Convert.ToDecimal(myCN["LocalNetTotal"]) - Convert.ToDecimal(myCN["LocalTax"]);
                CalculateLocalSubTotal();
                CalculateNetAmount();
            }
        }
        public decimal KnockOffAmt { get { return Convert.ToDecimal(myCN["KnockoffAmt"]); } }
        public decimal RefundAmt { get { return Convert.ToDecimal(myCN["RefundAmt"]); } }
        public bool Cancelled { get { return Convert.TextToBoolean(myCN["Cancelled"]); } }

        public bool IsJournal
        {
            get { return Convert.TextToBoolean(myCN["IsJournal"]); }
            set { myCN["IsJournal"] = Convert.BooleanToText(value); }
        }

        public object JEKey { get { return myCN["JEKey"]; } }

        public string Note
        {
            get { return myCN["Note"].ToString(); }
            set { myCN["Note"] = DBValue(value); }
        }

        public Common.ExternalLink ExternalLink { get { return new Common.ExternalLink(myCN, "ExternalLink"); } }

        public DateTime LastModified { get { return System.Convert.ToDateTime(myCN["LastModified"]); } }
        public string LastModifiedUserID { get { return myCN["LastModifiedUserID"].ToString(); } }
        public DateTime CreatedTimeStamp { get { return System.Convert.ToDateTime(myCN["CreatedTimeStamp"]); } }
        public string CreatedUserID { get { return myCN["CreatedUserID"].ToString(); } }
        public string SourceType { get { return myCN["SourceType"].ToString(); } set { myCN["SourceType"] = DBValue(value); } }
        public object SourceKey { get { return myCN["SourceKey"]; } set { myCN["SourceKey"] = DBValue(value); } }
        public string RefNo2 { get { return myCN["RefNo2"].ToString(); } set { myCN["RefNo2"] = DBValue(value); } }

        public string SupplierInvoiceNo { get { return myCN["SupplierInvoiceNo"].ToString(); } set { myCN["SupplierInvoiceNo"] = value; } }
        public string Reason { get { return myCN["Reason"].ToString(); } set { myCN["Reason"] = value; } }

        public bool InclusiveTax { get { return Convert.TextToBoolean(myCN["InclusiveTax"]); } set { myCN["InclusiveTax"] = Convert.BooleanToText(value); } }
        public decimal TaxableAmt { get { return Convert.ToDecimal(myCN["TaxableAmt"]); } }
        public decimal LocalTaxableAmt { get { return Convert.ToDecimal(myCN["LocalTaxableAmt"]); } }
        public decimal TaxCurrencyTaxableAmt { get { return Convert.ToDecimal(myCN["TaxCurrencyTaxableAmt"]); } }

        #endregion Master Columns

        #region Event Handling

        /// <summary>
        /// Case-insensitive equality, used to match column names in the handlers.
        /// </summary>
        private bool StrEq(string str1, string str2)
        {
            return string.Compare(str1, str2, true) == 0;
        }

        /// <summary>
        /// Runs before a DocDate change is stored, and only when both the old and new dates are
        /// present and tax types are in use.
        /// </summary>
        private void APCN_ColumnChanging(object sender, DataColumnChangeEventArgs e)
        {
            if ((string.Compare(e.Column.ColumnName, "DocDate", true) == 0) && 
                (e.Row["DocDate"] != null) && (e.Row["DocDate"] != DBNull.Value) &&
                (e.ProposedValue != null) && (e.ProposedValue != DBNull.Value)  &&
                (this.myUseTaxType))
            {
                DateTime currentDTM = Convert.ToDateTime(e.Row["DocDate"]);
                DateTime proposedDTM = Convert.ToDateTime(e.ProposedValue);
                this.myIsGSTZeroRateCrossDate = GSTHelper.IsGSTZeroRateCrossDate(myDBSetting, currentDTM, proposedDTM);
            }
        }

        /// <summary>
        /// Reacts to master column changes; each branch may write further master or detail columns,
        /// which raise their own events before this call ends.
        /// </summary>
        private void APCN_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            string colName = e.Column.ColumnName;
            if (StrEq(colName, "CurrencyRate"))
            {
                bool CalcAmt = true;

                // When the tax base is local currency, the tax rate follows the currency rate.
                // Writing it raises the ToTaxCurrencyRate branch, which already recalculates, so
                // CalcAmt skips a second run.
                if (myTaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode)
                {
                    myCN["ToTaxCurrencyRate"] = CurrencyRate;
                    myCN.EndEdit();

                    CalcAmt = false;
                }

                if (AutoValue & CalcAmt)
                    UpdateCreditNote();

                // Lines posted to local-currency accounts take the new currency rate as their
                // account rate.
                SetLocalToAccountRate();
            }
            else if (StrEq(colName, "ToTaxCurrencyRate"))
            {
                if (AutoValue)
                    UpdateCreditNote();
            }
            else if (StrEq(colName, "CreditorCode"))
            {
                var creditorCode = myCN["CreditorCode"].ToString();
                if (creditorCode.Length > 0)
                {
                    // Currency code and rate come from the creditor for DocDate; writing
                    // CurrencyRate raises its own branch, which may recalculate.
                    APCNCreditorData data = APCNDataAccess.Create(myDBSetting).GetCreditorData(creditorCode, DocDate);

                    myCN["CurrencyCode"] = data.CurrencyCode;
                    myCN["CurrencyRate"] = data.CurrencyRate;

                    // A tax base other than local currency gets a separate rate from the document
                    // currency to the tax base currency.
                    if (this.myTaxBaseCurrencyCode != myGeneralSetting.LocalCurrencyCode)
                    {
                        Common.Currency currency = Common.Currency.Create(myDBSetting);
                        myCN["ToTaxCurrencyRate"] = currency.GetBankSellCurrencyToCurrency(CurrencyCode, this.myTaxBaseCurrencyCode, DocDate);
                    }

                    // InclusiveTax is loaded only when tax types are in use and allowed;
                    // RoundingMethod is loaded every time.
                    if ((myUseTaxType) && (this.IsAllowRunTaxType))
                    {
                        this.myCN["InclusiveTax"] = GetCreditorInclusiveTax(creditorCode);
                    }

                    this.myCN["RoundingMethod"] = GetCreditorRoundingMethod(creditorCode);

                    myCN.EndEdit();
                    // Account rates are refreshed after the new currency and rate are stored,
                    // since the rates depend on both.
                    this.SetToAccountRate();
                }

                // Runs even when the creditor code was emptied; every line's tax code is then
                // recomputed from the new creditor's tax type and the accounts.
                this.myMasterAccountTaxType = this.GetCreditorTaxType(creditorCode);
                this.UpdateAllDetailTaxType();
            }
            else if (StrEq(colName, "DocDate"))
            {
                // A foreign-currency note takes the bank sell rate for the new date; a rate of 0
                // means none was found, and the old rate is kept.
                if (CurrencyCode != myGeneralSetting.LocalCurrencyCode)
                {
                    DateTime docDate = (DateTime)myCN["DocDate"];
                    decimal rate = Common.Currency.Create(myDBSetting).GetBankSellRate(CurrencyCode, docDate);
                    if (rate > 0)
                        myCN["CurrencyRate"] = rate;
                    SetToAccountRate();
                }

                // The same rule applies to the tax-currency rate when the tax base is not local
                // currency.
                if (this.myTaxBaseCurrencyCode != myGeneralSetting.LocalCurrencyCode)
                {
                    decimal rate = Common.Currency.Create(myDBSetting).GetBankSellCurrencyToCurrency(CurrencyCode, this.myTaxBaseCurrencyCode, DocDate);
                    if (rate > 0)
                    {
                        myCN["ToTaxCurrencyRate"] = rate;
                        myCN.EndEdit();
                    }
                }

                // While TaxDate is still set, IsAllowRunTaxType uses it here; TaxDate is cleared
                // only at the end of this branch, and that clear runs the TaxDate branch with
                // DocDate deciding.
                if (this.myUseTaxType)
                {
                    // A date that does not allow tax types removes every live line's code and
                    // records the cleared state.
                    if (!this.IsAllowRunTaxType)
                    {
                        foreach (DataRow row in myAPCNDTL.Rows)
                        {
                            if (row.RowState != DataRowState.Deleted)
                            {
                                row["TaxType"] = DBNull.Value;
                                row.EndEdit();
                            }
                        }

                        this.myIsClearTaxType = true;
                    }
                    else if ((this.myIsClearTaxType) || (this.myIsGSTZeroRateCrossDate))
                    {
                        // After a clear, the listener confirms before full defaults are applied.
                        // For a move across the zero-rate date alone, existing codes are remapped
                        // for the new date with no confirmation, because
                        // UpdateAllDetailTaxType(false) does not derive defaults.
                        if (((this.myIsClearTaxType) && (this.ConfirmApplyDefaultTaxCode())) || 
                            (!this.myIsClearTaxType))
                            this.UpdateAllDetailTaxType(this.myIsClearTaxType);

                        this.myIsClearTaxType = false;
                        this.myIsGSTZeroRateCrossDate = false;
                    }
                }

                // Changing DocDate always resets DocDate2 and TaxDate to empty, and those writes
                // raise their own branches.
                myCN["DocDate2"] = DBNull.Value;
                myCN["TaxDate"] = DBNull.Value;
            }
            else if ((StrEq(colName, "InclusiveTax")) || (StrEq(colName, "RoundingMethod")))
            {
                if (AutoValue)
                    UpdateCreditNote();
            }
            else if (StrEq(colName, "DocDate2"))
            {
                // DocDate2 is kept only when DocDate is on or after the start of the actual data
                // period and the two dates differ; otherwise it is cleared.
                bool dateInCurLocking = System.Convert.ToDateTime(myCN["DocDate"]).CompareTo(Common.FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date) >= 0;
                if (myCN["DocDate2"] != DBNull.Value)
                {
                    if (!dateInCurLocking || System.Convert.ToDateTime(myCN["DocDate"]).CompareTo(System.Convert.ToDateTime(myCN["DocDate2"])) == 0)
                    {
                        myCN["DocDate2"] = DBNull.Value;
                    }
                }
            }
            else if (StrEq(colName, "TaxDate"))
            {
                if (myUseTaxType)
                {
                    if (myCN["TaxDate"] != DBNull.Value)
                    {
                        // A TaxDate equal to DocDate adds nothing, so it is stored as empty.
                        if (System.Convert.ToDateTime(myCN["DocDate"]).CompareTo(System.Convert.ToDateTime(myCN["TaxDate"])) == 0)
                        {
                            myCN["TaxDate"] = DBNull.Value;
                        }
                    }

                    // Same clearing and restoring as in the DocDate branch, but without the
                    // zero-rate remapping; the flag is reset before the listener is asked.
                    if (!this.IsAllowRunTaxType)
                    {
                        foreach (DataRow row in myAPCNDTL.Rows)
                        {
                            if (row.RowState != DataRowState.Deleted)
                            {
                                row["TaxType"] = DBNull.Value;
                                row.EndEdit();
                            }
                        }

                        this.myIsClearTaxType = true;
                    }
                    else if (this.myIsClearTaxType)
                    {
                        this.myIsClearTaxType = false;

                        if (this.ConfirmApplyDefaultTaxCode())
                            this.UpdateAllDetailTaxType();
                    }
                }
            }
            else if ((StrEq(colName, "CurrencyCode")) && (myUseTaxType) && (myTaxBaseCurrencyCode == CurrencyCode))
            {
                // When the document currency equals the tax base currency, no local tax adjustment
                // may remain on any line; APCNDTL_ColumnChanging also blocks new ones.
                foreach (DataRow row in myAPCNDTL.Rows)
                {
                    if ((row.RowState != DataRowState.Deleted) && (row["LocalTaxAdjustment"] != DBNull.Value))
                    {
                        row["LocalTaxAdjustment"] = DBNull.Value;
                        row.EndEdit();
                    }
                }
            }

            // The script is called after every master change, including nested ones, and after
            // this class's own handling has run.
            APCNMasterColumnChangedEventArgs args = new APCNMasterColumnChangedEventArgs(e.Column.ColumnName, this, myDBSetting);
            myScriptObject.RunMethod("OnMasterColumnChanged", new Type[] { args.GetType() }, new object[] { args });
        }

        /// <summary>
        /// Blocks a LocalTaxAdjustment value while the document currency equals the tax base
        /// currency by turning the proposed value into DBNull.
        /// </summary>
        private void APCNDTL_ColumnChanging(object sender, DataColumnChangeEventArgs e)
        {
            if (string.Compare(e.Column.ColumnName, "LocalTaxAdjustment", true) == 0)
            {
                if (e.ProposedValue != null && e.ProposedValue != DBNull.Value)
                {
                    decimal value = Convert.ToDecimal(e.ProposedValue);
                    if (myTaxBaseCurrencyCode == CurrencyCode)
                    {
                        e.ProposedValue = DBNull.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Drives per-line defaults and recalculation. The guard makes writes inside this handler,
        /// and those made during UpdateCreditNote, skip nested handling.
        /// </summary>
        private void APCNDTL_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            if (myColumnChanging)
                return;
            myColumnChanging = true;

            string colName = e.Column.ColumnName;
            // A new account refreshes description, account rate and tax code; a new SupplyPurchase
            // refreshes only the tax code, since supply and purchase codes come from different
            // sources.
            if (StrEq(colName, "AccNo") || StrEq(colName, "SupplyPurchase"))
            {
                if (StrEq(colName, "AccNo"))
                {
                    // Determine the description.
                    string desc = "", currency = "";
                    // Description and currency come from the cached account lookup table; an
                    // account not found there leaves both empty.
                    foreach (DataRow r in ((LookupEditBuilderEx)DefaultLookupEditBuilder.GetOrCreate(myDBSetting).NormalAccountLookupEditBuilder).GetDataTable().Rows)
                    {
                        if (r["AccNo"].Equals(e.Row["AccNo"].ToString()))
                        {
                            desc = r["Description"].ToString();
                            currency = r["CurrencyCode"].ToString();
                            break;
                        }
                    }
                    e.Row["Description"] = desc;

                    // Determine the rate.
                    string transCurrency = CurrencyCode;
                    // Example: a USD note with CurrencyRate 4.2 posted to a local-currency account
                    // gives ToAccountRate 4.2; an account in USD gives 1; any other currency uses
                    // the bank cross rate.
                    decimal toAccountRate = 1;
                    if (currency == transCurrency)
                        toAccountRate = 1;
                    else if (currency == myGeneralSetting.LocalCurrencyCode)
                        toAccountRate = CurrencyRate;
                    else
                    {
                        // A failed rate lookup keeps the rate at 1 rather than stopping the
                        // account change.
                        try
                        {
                            toAccountRate = Common.Currency.Create(myDBSetting).GetBankSellCurrencyToCurrency(transCurrency, currency, DocDate);
                        }
                        catch (Exception)
                        {
                            // ignores currency rate errors.
                        }
                    }

                    e.Row["ToAccountRate"] = toAccountRate;
                }

                Tax.TaxSupplyPurchase sp = CYDETOR.TelroNex.Tax.TaxSupplyPurchase.PURCHASE;
                if (e.Row["SupplyPurchase"].ToString() == "S")
                    sp = CYDETOR.TelroNex.Tax.TaxSupplyPurchase.SUPPLY;
                else
                    sp = CYDETOR.TelroNex.Tax.TaxSupplyPurchase.PURCHASE;

                string taxCode = GetDetailTaxCode(e.Row["AccNo"].ToString(), sp);
                if ((this.myUseTaxType) && (this.IsAllowRunTaxType))
                {
                    // The guard is released so that writing TaxType re-enters this handler,
                    // running the TaxType branch that fetches the rate and recalculates.
                    myColumnChanging = false;
                    if (taxCode.Length > 0)
                        e.Row["TaxType"] = taxCode;
                    else
                        e.Row["TaxType"] = DBNull.Value;
                    myColumnChanging = true;
                }
                // Nothing is assigned when tax types are off or not allowed, and the line's
                // current code stays.
                e.Row.EndEdit();
            }
            else if (StrEq(colName, "Seq") || StrEq(colName, "TaxType") || StrEq(colName, "TaxRate") || StrEq(colName, "TaxableAmt") || StrEq(colName, "TaxAdjustment") || StrEq(colName, "LocalTaxAdjustment"))
            {
                // Lines below recalculate after any change to Seq, tax code, rate, taxable amount
                // or tax adjustments.
                if (StrEq(colName, "TaxType"))
                {
                    if (e.Row["TaxType"].ToString().Length > 0)
                    {
                        // A rejected capital-goods code is cleared here; the guard is set, so that
                        // write does not re-enter, and the rate lookup below then sees the cleared
                        // code.
                        if (e.Row["AccNo"].ToString().Length > 0)
                            if (!this.ConfirmApplyCapitalGoodsTaxCode(e.Row["AccNo"].ToString(), e.Row["TaxType"].ToString()))
                                e.Row["TaxType"] = DBNull.Value;

                        // A code not found in TaxType leaves the rate empty instead of failing.
                        try
                        {
                            Tax.TaxType taxType = CYDETOR.TelroNex.Tax.TaxType.Create(myDBSetting);
                            e.Row["TaxRate"] = taxType.GetTaxTypeRate(e.Row["TaxType"].ToString());
                        }
                        catch (CYDETOR.TelroNex.Tax.TaxTypeNotFoundException)
                        {
                            e.Row["TaxRate"] = DBNull.Value;
                        }
                    }
                    else
                        e.Row["TaxRate"] = DBNull.Value;

                    e.Row.EndEdit();
                }

                // Reached only when TaxRate itself was assigned from outside, because rate writes
                // made in the branch above are blocked by the guard. A rate without a code is
                // removed, and zero-rate codes are forced to 0.
                if (StrEq(colName, "TaxRate"))
                {
                    if (e.Row["TaxType"] == DBNull.Value)
                    {
                        e.Row["TaxRate"] = DBNull.Value;
                        e.Row.EndEdit();
                    }
                    else if ((e.Row["TaxType"].ToString().Length > 0) && Convert.TextToBoolean(myDBSetting.ExecuteScalar("Select IsZeroRate From TaxType Where TaxType=?", e.Row["TaxType"].ToString())))
                    {
                        e.Row["TaxRate"] = 0;
                        e.Row.EndEdit();
                    }
                }

                if (AutoValue)
                {
                    // The pending Seq edit is committed first so the recalculation's Seq-sorted
                    // views place the line correctly.
                    if (StrEq(colName, "Seq"))
                    {
                        e.Row.EndEdit();
                    }
                    UpdateCreditNote();
                }
            }
            else if (StrEq(colName, "Amount"))
            {
                // TaxableAmt follows Amount on every amount change.
                e.Row["TaxableAmt"] = Convert.ToDecimal(e.Row["Amount"]);
                if (AutoValue)
                {
                    UpdateCreditNote();
                }
            }
            else if (StrEq(colName, "Tax"))
            {
                // A hand-entered tax is kept: CalculateTax is skipped and only the figures derived
                // from tax are rebuilt, in the same order as UpdateCreditNote.
                if (AutoValue)
                {
                    CalculateSubTotal();
                    CalculateMasterAmounts();
                    if ((DocumentRoundingMethod)myCN["RoundingMethod"] == DocumentRoundingMethod.ItemLevel)
                    {
                        CalculateLocalTax();
                        CalculateLocalSubTotal();
                    }
                    else
                    {
                        CalculateLocalSubTotalAndTax();
                    }
                    CalculateLocalAndTaxCurrencyTaxableAmt();
                    CalculateNetAmount();
                }
            }

            // Releases the guard before the script call, so detail changes made by the script are
            // handled in full.
            myColumnChanging = false;

            APCNDetailColumnChangedEventArgs args = new APCNDetailColumnChangedEventArgs(e.Column.ColumnName, this, e.Row, myDBSetting);
            myScriptObject.RunMethod("OnDetailColumnChanged", new Type[] { args.GetType() }, new object[] { args });
        }

        /// <summary>
        /// The creditor's tax type, or DBNull when the creditor has none or does not exist.
        /// </summary>
        private DBString myMasterAccountTaxType = DBNull.Value;

        private DBString GetCreditorTaxType(string creditorCode)
        {
            object val = myDBSetting.ExecuteScalar("SELECT TaxType FROM Creditor WHERE AccNo=?", creditorCode);
            if (val != null)
                return Convert.ToDBString(val);
            else
                return DBNull.Value;
        }

        /// <summary>
        /// Returns the creditor's InclusiveTax text, or "F" when no creditor row is found.
        /// </summary>
        private string GetCreditorInclusiveTax(string creditorCode)
        {
            object val = myDBSetting.ExecuteScalar("SELECT InclusiveTax FROM Creditor WHERE AccNo=?", creditorCode);
            if (val != null)
                return val.ToString();
            else
                return "F";
        }

        /// <summary>
        /// A creditor value of null or -1 means the registry's default rounding method applies;
        /// either value is passed through GetLatestRoundingMethod.
        /// </summary>
        private int GetCreditorRoundingMethod(string creditorCode)
        {
            int roundingMethod = (int)DocumentRoundingMethod.DocumentLevel;
            object val = myDBSetting.ExecuteScalar("SELECT RoundingMethod FROM Creditor WHERE AccNo=?", creditorCode);
            if ((val != null) && (val != DBNull.Value) && ((int)val != -1))
            {
                roundingMethod = DocumentHelper.GetLatestRoundingMethod((int)val);
            }
            else
            {
                DBRegistry dbReg = DBRegistry.Create(myDBSetting);
                BaseRegistryID regID = new RegistryID.Misc.DefaultDocumentRoundingMethod();
                roundingMethod = DocumentHelper.GetLatestRoundingMethod(dbReg.GetInt32(regID));
            }
            return roundingMethod;
        }

        /// <summary>
        /// Chooses a line's tax code: empty when tax types are off or not allowed; for purchase
        /// lines, the creditor's tax type when set; otherwise the account's output or input tax
        /// type; and, failing that, the registry default when that option is on.
        /// </summary>
        private string GetDetailTaxCode(string accNo, Tax.TaxSupplyPurchase taxSupplyPurchase)
        {
            if ((!this.myUseTaxType) || (!this.IsAllowRunTaxType))
                return "";

            string taxCode = "";

            // Supply lines never use the creditor's tax type and always go to the account.
            if (this.myMasterAccountTaxType.HasValue && taxSupplyPurchase == CYDETOR.TelroNex.Tax.TaxSupplyPurchase.PURCHASE)
                taxCode = (string)this.myMasterAccountTaxType;
            else
            {
                string taxType = string.Empty;
                if (accNo.Length > 0)
                {
                    string sql = "";
                    if (taxSupplyPurchase == CYDETOR.TelroNex.Tax.TaxSupplyPurchase.SUPPLY)
                        sql = "Select OutputTaxType From GLMast Where AccNo=?";
                    else
                        sql = "Select InputTaxType From GLMast Where AccNo=?";

                    // An empty account number skips the lookup, so a new blank line gets only the
                    // creditor or registry default.
                    object obj = myDBSetting.ExecuteScalar(sql, accNo);

                    if (obj != null)
                        taxType = obj.ToString();
                }

                if (taxType.Length > 0)
                    taxCode = taxType;
                else
                {
                    if (DBRegistry.Create(myDBSetting).GetBoolean(new RegistryID.Misc.UseDefaultTaxCodeInARAP()))
                    {
                        Tax.TaxType taxTypeDefaultsDef = CYDETOR.TelroNex.Tax.TaxType.Create(myDBSetting);

                        string txType = "";
                        if (taxSupplyPurchase == CYDETOR.TelroNex.Tax.TaxSupplyPurchase.SUPPLY)
                            txType = taxTypeDefaultsDef.GetDefaultTaxType(CYDETOR.TelroNex.Tax.TaxSupplyPurchase.SUPPLY);
                        else
                            txType = taxTypeDefaultsDef.GetDefaultTaxType(CYDETOR.TelroNex.Tax.TaxSupplyPurchase.PURCHASE);

                        taxCode = txType;
                    }
                }
            }

            // Every chosen code, even empty, is passed through GSTHelper for DocDate, which may
            // swap it for the code valid at that date.
            return GSTHelper.GetChangeDefaultTaxType(this.myDBSetting, this.DocDate, taxCode);
        }

        private void UpdateAllDetailTaxType()
        {
            UpdateAllDetailTaxType(true);
        }

        /// <summary>
        /// With allowDefault true, each live line's code is derived again from creditor and account
        /// and always written. With false, each existing code is only remapped for DocDate and
        /// written only when it changes.
        /// </summary>
        private void UpdateAllDetailTaxType(bool allowDefault)
        {
            if ((!this.myUseTaxType) || (!this.IsAllowRunTaxType))
                return;

            Tax.TaxSupplyPurchase sp = CYDETOR.TelroNex.Tax.TaxSupplyPurchase.PURCHASE;
            foreach (DataRow row in myAPCNDTL.Rows)
            {
                if (row.RowState != DataRowState.Deleted)
                {
                    if (row["SupplyPurchase"].ToString() == "S")
                        sp = CYDETOR.TelroNex.Tax.TaxSupplyPurchase.SUPPLY;
                    else
                        sp = CYDETOR.TelroNex.Tax.TaxSupplyPurchase.PURCHASE;


                    string taxCode = string.Empty;
                    if (allowDefault)
                        taxCode = GetDetailTaxCode(row["AccNo"].ToString(), sp);
                    else
                        taxCode = GSTHelper.GetChangeDefaultTaxType(this.myDBSetting, DocDate, row["TaxType"].ToString());


                    if ((allowDefault) ||
                        ((!allowDefault) && (!taxCode.Equals(row["TaxType"].ToString()))))
                    {
                        if (taxCode.Length > 0)
                            row["TaxType"] = taxCode;
                        else
                            row["TaxType"] = DBNull.Value;
                        // Each write goes through APCNDTL_ColumnChanged, which fetches the rate
                        // and recalculates the note when AutoValue is on.
                        row.EndEdit();
                    }
                }
            }
        }

        /// <summary>
        /// Recalculates after a line is deleted, unless the master row itself is deleted, when the
        /// whole note is going away.
        /// </summary>
        private void APCNDTL_RowDeleted(object sender, DataRowChangeEventArgs e)
        {
            if (myCN.RowState == DataRowState.Deleted)
                return;
            if (AutoValue)
            {
                UpdateCreditNote();
            }
        }

        /// <summary>
        /// Only added rows are handled; AccNo is usually empty here, so the code comes from the
        /// creditor or the registry default.
        /// </summary>
        private void APCNDTL_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            if (e.Action == DataRowAction.Add)
            {
                Tax.TaxSupplyPurchase sp = CYDETOR.TelroNex.Tax.TaxSupplyPurchase.PURCHASE;
                if (e.Row["SupplyPurchase"].ToString() == "S")
                    sp = CYDETOR.TelroNex.Tax.TaxSupplyPurchase.SUPPLY;
                else
                    sp = CYDETOR.TelroNex.Tax.TaxSupplyPurchase.PURCHASE;

                string taxCode = GetDetailTaxCode(e.Row["AccNo"].ToString(), sp);
                if (taxCode != "")
                    e.Row["TaxType"] = taxCode;
                e.Row.EndEdit();

                // The script's OnNewDetail runs after the default code is stored.
                APCNNewDetailEventArgs detailArgs = new APCNNewDetailEventArgs(this, e.Row, myDBSetting);
                myScriptObject.RunMethod("OnNewDetail", new Type[] { detailArgs.GetType() }, new object[] { detailArgs });
            }
        }

        #endregion Event Handling

        #region Calculations

        /// <summary>
        /// Full recalculation. Order matters: line tax, then subtotals that need tax, then master
        /// totals, then local figures, then taxable amounts, and net amounts last because they use
        /// local subtotal and local tax.
        /// </summary>
        private void UpdateCreditNote()
        {
            // Set for the whole run so the detail writes below do not re-enter
            // APCNDTL_ColumnChanged; master writes still raise APCN_ColumnChanged and its script
            // call.
            myColumnChanging = true;
            CalculateTax();
            CalculateSubTotal();
            CalculateMasterAmounts();
            // ItemLevel spreads the master local figures over the lines; every other method builds
            // local figures line by line and then overwrites the master ones.
            if ((DocumentRoundingMethod)myCN["RoundingMethod"] == DocumentRoundingMethod.ItemLevel)
            {
                CalculateLocalTax();
                CalculateLocalSubTotal();
            }
            else
            {
                CalculateLocalSubTotalAndTax();
            }
            CalculateLocalAndTaxCurrencyTaxableAmt();
            CalculateNetAmount();
            myColumnChanging = false;
        }

        /// <summary>
        /// Computes each live line's Tax in Seq order; the view's default filter leaves out deleted
        /// lines.
        /// </summary>
        private void CalculateTax()
        {
            DataView viewDtl = new DataView(myAPCNDTL);
            viewDtl.Sort = "Seq";

            Tax.TaxType taxType = CYDETOR.TelroNex.Tax.TaxType.Create(myDBSetting);
            decimal tax = 0m, prevTax = 0m;
            bool inclusiveTax = this.InclusiveTax;
            DocumentRoundingMethod roundingMethod = (DocumentRoundingMethod)myCN["RoundingMethod"];
            foreach (DataRowView drv in viewDtl)
            {
                // A line without a tax code always has a tax of 0.
                if (drv["TaxType"].ToString().Length == 0)
                {
                    drv["Tax"] = 0;
                    continue;
                }

                decimal taxableAmt = Convert.ToDecimal(drv["TaxableAmt"]);
                decimal taxRate = Convert.ToDecimal(drv["TaxRate"]);

                // Calculates Tax
                decimal newTax;

                // Example: a taxable amount of 106 at 6% gives 6 when tax is inclusive; 100 at 6%
                // gives 6 when exclusive.
                if (inclusiveTax)
                    newTax = taxableAmt * taxRate / ((decimal)100.0 + taxRate);
                else
                    newTax = taxableAmt * taxRate / 100;

                // The manual TaxAdjustment is added before rounding.
                newTax += Convert.ToDecimal(drv["TaxAdjustment"]);

                // Accumulating methods round each line's tax separately.
                if (roundingMethod == DocumentRoundingMethod.AccumItemLevel || roundingMethod == DocumentRoundingMethod.AccumItemLevel2)
                {
                    drv["Tax"] = myDecimalSetting.RoundCurrency(newTax);
                }
                else
                {
                    // Other methods round the running total and give each line the change in the
                    // rounded sum. With two-decimal rounding, three lines of 0.333 give 0.33, 0.34
                    // and 0.33, totalling 1.00, the rounded sum.
                    tax = tax + newTax;
                    decimal roundedTax = myDecimalSetting.RoundCurrency(tax);
                    drv["Tax"] = roundedTax - prevTax;
                    prevTax = roundedTax;
                }
            }
            foreach (DataRowView drv in viewDtl)
                drv.EndEdit();
        }

        /// <summary>
        /// SubTotal is the amount without tax: for inclusive lines with a code it is Amount minus
        /// Tax, otherwise it is Amount. Example: inclusive 106 with tax 6 gives 100.
        /// </summary>
        private void CalculateSubTotal()
        {
            Tax.TaxType taxType = CYDETOR.TelroNex.Tax.TaxType.Create(myDBSetting);

            bool inclusiveTax = this.InclusiveTax;
            foreach (DataRow d in myAPCNDTL.Rows)
            {
                if (d.RowState == DataRowState.Deleted)
                    continue;

                string taxCode = d["TaxType"].ToString();
                decimal amt = Convert.ToDecimal(d["Amount"]);
                if (taxCode.Length == 0)
                {
                    d["SubTotal"] = amt;
                }
                else
                {
                    d["SubTotal"] = inclusiveTax ? (amt - Convert.ToDecimal(d["Tax"])) : amt;
                }

                d.EndEdit();
            }
        }

        /// <summary>
        /// Rebuilds master totals from the live lines, then their local and tax-currency figures.
        /// </summary>
        private void CalculateMasterAmounts()
        {
            decimal CR = Convert.ToDecimal(myCN["CurrencyRate"]);
            decimal localTaxableCR, TTCR = Convert.ToDecimal(myCN["ToTaxCurrencyRate"]);
            // With a local tax base, tax figures in local currency use ToTaxCurrencyRate;
            // otherwise they use CurrencyRate like every other amount.
            if (myTaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode)
                localTaxableCR = Convert.ToDecimal(myCN["ToTaxCurrencyRate"]);
            else
                localTaxableCR = CR;

            Tax.TaxType taxType = CYDETOR.TelroNex.Tax.TaxType.Create(myDBSetting);

            bool inclusiveTax = this.InclusiveTax;
            decimal total = 0, total2 = 0, tax = 0, exTax = 0;
            decimal accTaxableAmt = 0, localTaxAdj = 0, txTaxAdj = 0;
            DocumentRoundingMethod roundingMethod = (DocumentRoundingMethod)myCN["RoundingMethod"];
            foreach (DataRow d in myAPCNDTL.Rows)
            {
                if (d.RowState == DataRowState.Deleted)
                    continue;

                decimal taxRate = Convert.ToDecimal(d["TaxRate"]);
                // ExTax collects only tax added on top of the amounts, so it stays 0 for inclusive
                // notes.
                if (!inclusiveTax)
                    exTax += Convert.ToDecimal(d["Tax"]);

                total += Convert.ToDecimal(d["Amount"]);
                total2 += Convert.ToDecimal(d["SubTotal"]);
                tax += Convert.ToDecimal(d["Tax"]);
                // LocalTaxAdjustment counts in local figures only when the tax base is local and
                // the document is foreign, and in tax-currency tax whenever the document currency
                // differs from the tax base.
                if ((myTaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode) && (myTaxBaseCurrencyCode != this.CurrencyCode))
                    localTaxAdj += Convert.ToDecimal(d["LocalTaxAdjustment"]);

                if (myTaxBaseCurrencyCode != this.CurrencyCode)
                    txTaxAdj += Convert.ToDecimal(d["LocalTaxAdjustment"]);
                decimal taxableAmount = Convert.ToDecimal(d["TaxableAmt"]);
                Tax.TaxRecord r = taxType.CalcTaxAmount(taxRate, taxableAmount, inclusiveTax);
                // Only lines that CalcTaxAmount reports with a non-zero unrounded tax add to the
                // taxable amount; accumulating methods use its rounded taxable amount, the others
                // the unrounded one.
                if (r.UnroundedTaxAmount != 0)
                {
                    if ((roundingMethod == DocumentRoundingMethod.AccumItemLevel) || (roundingMethod == DocumentRoundingMethod.AccumItemLevel2))
                        accTaxableAmt += r.TaxableAmount;
                    else
                        accTaxableAmt += r.UnroundedTaxableAmount;
                }
            }

            // Example: Total2 100, Tax 6 and both rates 4.2 with no adjustment give NetTotal 106
            // and LocalNetTotal 420 + 25.2 = 445.2.
            decimal netTotal = total2 + tax;
            myCN["Total"] = total;
            myCN["Total2"] = total2;
            myCN["TaxableAmt"] = myDecimalSetting.RoundCurrency(accTaxableAmt);
            myCN["Tax"] = tax;
            myCN["ExTax"] = exTax;
            myCN["NetTotal"] = netTotal;
            // Each local figure is rounded once on the converted total, not summed from rounded
            // line values.
            myCN["LocalTaxableAmt"] = myDecimalSetting.RoundCurrency(accTaxableAmt * localTaxableCR);
            myCN["LocalTax"] = myDecimalSetting.RoundCurrency((tax * localTaxableCR) + localTaxAdj);
            myCN["LocalExTax"] = myDecimalSetting.RoundCurrency((exTax * localTaxableCR) + localTaxAdj);
            // LocalTotal and LocalTotal2 are derived from this rounded net total, so the master
            // figures always add up exactly.
            myCN["LocalNetTotal"] = myDecimalSetting.RoundCurrency((total2 * CR) + (tax * localTaxableCR) + localTaxAdj);
            myCN["LocalTotal"] = Convert.ToDecimal(myCN["LocalNetTotal"]) - Convert.ToDecimal(myCN["LocalExTax"]);
            myCN["LocalTotal2"] = Convert.ToDecimal(myCN["LocalNetTotal"]) - Convert.ToDecimal(myCN["LocalTax"]);
            myCN["TaxCurrencyTaxableAmt"] = myDecimalSetting.RoundCurrency(accTaxableAmt * TTCR);
            myCN["TaxCurrencyTax"] = myDecimalSetting.RoundCurrency((tax * TTCR) + txTaxAdj);
            myCN.EndEdit();
        }

        /// <summary>
        /// ItemLevel only: splits the master LocalTax over the lines by running rounding, and sets
        /// each line's tax-currency tax.
        /// </summary>
        private void CalculateLocalTax()
        {
            decimal CR;
            decimal TTCR = Convert.ToDecimal(myCN["ToTaxCurrencyRate"]);
            if (myTaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode)
                CR = Convert.ToDecimal(myCN["ToTaxCurrencyRate"]);
            else
                CR = Convert.ToDecimal(myCN["CurrencyRate"]);

            DataView viewDetail = new DataView(myAPCNDTL);
            viewDetail.Sort = "Seq";

            // Finds the last line with a tax code, scanning backwards; -1 when no line has one.
            int lastIndex = -1;
            for (int i = viewDetail.Count - 1; i >= 0; i--)
            {
                if (viewDetail[i]["TaxType"] != DBNull.Value)
                {
                    lastIndex = i;
                    break;
                }
            }

            Tax.TaxType taxType = CYDETOR.TelroNex.Tax.TaxType.Create(myDBSetting);
            decimal localTax = 0, prevLocalTax = 0;
            decimal accTxTax = 0, prevTxTax = 0;
            for (int i = 0; i < viewDetail.Count; i++)
            {
                DataRowView current = viewDetail[i];

                // Each line's local tax is its Tax times the rate, plus its LocalTaxAdjustment in
                // the same case as CalculateMasterAmounts.
                decimal tax = Convert.ToDecimal(current["Tax"]) * CR + ((myTaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode) && (myTaxBaseCurrencyCode != this.CurrencyCode) ? Convert.ToDecimal(current["LocalTaxAdjustment"]) : 0);
                decimal txTax = 0;
                localTax += tax;
                decimal roundedLocalTax;
                // At the last taxed line the master LocalTax replaces the rounded running sum, so
                // the taxed lines add up to exactly the master figure.
                if (i == lastIndex)
                    roundedLocalTax = Convert.ToDecimal(myCN["LocalTax"]);
                else
                    roundedLocalTax = myDecimalSetting.RoundCurrency(localTax);
                // With a local tax base, tax-currency tax equals the line's local tax; otherwise
                // it has its own running rounding at ToTaxCurrencyRate.
                if (myTaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode)
                {
                    txTax = roundedLocalTax - prevLocalTax;
                }
                else
                {
                    txTax = CalcRoundedValue(ref accTxTax, ref prevTxTax, Convert.ToDecimal(current["Tax"]) * TTCR + ((myTaxBaseCurrencyCode != this.CurrencyCode) ? Convert.ToDecimal(current["LocalTaxAdjustment"]) : 0));
                }
                current["LocalTax"] = roundedLocalTax - prevLocalTax;
                current["TaxCurrencyTax"] = txTax;
                prevLocalTax = roundedLocalTax;
            }
            foreach (DataRowView current in viewDetail)
                current.EndEdit();
        }

        /// <summary>
        /// Gives each line a LocalSubTotal that adds up to the master LocalTotal2, placing rounding
        /// differences on the last lines.
        /// </summary>
        private void CalculateLocalSubTotal()
        {
            decimal CR = Convert.ToDecimal(myCN["CurrencyRate"]);

            DataView viewDetail = new DataView(myAPCNDTL);
            viewDetail.Sort = "Seq";

            // Starts from the master figure and subtracts each line's rounded value, leaving the
            // gap to spread.
            decimal accTotalDiff = Convert.ToDecimal(myCN["LocalTotal2"]);
            foreach (DataRowView drv in viewDetail)
            {
                decimal newSubTotal = myDecimalSetting.RoundCurrency(Convert.ToDecimal(drv["SubTotal"]) * CR);
                drv["LocalSubTotal"] = newSubTotal;
                accTotalDiff -= newSubTotal;
            }

            // Walks backwards adding the gap to non-zero lines. Example: LocalTotal2 100.01 with
            // two lines rounded to 50.00 each leaves 0.01, and the last line becomes 50.01.
            for (int j = viewDetail.Count - 1; j >= 0; j--)
            {
                if (accTotalDiff == 0)
                    break;

                DataRowView row = viewDetail[j];
                decimal localSubTotal = Convert.ToDecimal(row["LocalSubTotal"]);
                if (localSubTotal == 0)
                    continue;

                decimal newSubTotal2 = localSubTotal + accTotalDiff;

                // A line may not change sign: a line of -0.50 with a gap of +1.00 becomes 0, and
                // the remaining +0.50 moves on to the earlier lines.
                if ((localSubTotal < 0 && newSubTotal2 > 0) || (localSubTotal > 0 && newSubTotal2 < 0))
                {
                    accTotalDiff = newSubTotal2;
                    newSubTotal2 = 0;
                }
                else
                    accTotalDiff = 0;

                row["LocalSubTotal"] = newSubTotal2;
            }

            // Any gap left after the backward pass goes to the last line with a non-zero SubTotal,
            // even if its sign then flips.
            if (accTotalDiff != 0)
            {
                for (int j = viewDetail.Count - 1; j >= 0; j--)
                {
                    DataRowView row = viewDetail[j];
                    if (Convert.ToDecimal(row["SubTotal"]) != 0)
                    {
                        decimal localSubTotal = Convert.ToDecimal(row["LocalSubTotal"]);
                        row["LocalSubTotal"] = localSubTotal + accTotalDiff;
                        break;
                    }
                }
            }

            foreach (DataRowView drv in viewDetail)
                drv.EndEdit();
        }

        /// <summary>
        /// Sets each line's NetAmount and LocalNetAmount, then offsets negative lines against
        /// positive ones in Seq order so no line is left negative while positive value remains.
        /// </summary>
        private void CalculateNetAmount()
        {
            decimal CR = Convert.ToDecimal(myCN["CurrencyRate"]);

            DataView viewDetail = new DataView(myAPCNDTL);
            viewDetail.Sort = "Seq";

            decimal accNetDiff = 0;
            decimal prevNetDiff = 0;
            DocumentRoundingMethod roundingMethod = (DocumentRoundingMethod)myCN["RoundingMethod"];

            // Start values: the net amount is the subtotal plus the tax, in both document and
            // local currency.
            foreach (DataRowView drv in viewDetail)
            {
                drv["NetAmount"] = Convert.ToDecimal(drv["SubTotal"]) + Convert.ToDecimal(drv["Tax"]);
                drv["LocalNetAmount"] = Convert.ToDecimal(drv["LocalSubTotal"]) + Convert.ToDecimal(drv["LocalTax"]);
            }

            // Example: lines of +100 and -30 end as +70 and 0; the -30 line takes 30 from the
            // first positive line it reaches.
            for (int i = 0; i < viewDetail.Count; i++)
            {
                DataRowView drv = viewDetail[i];
                decimal netAmt = Convert.ToDecimal(drv["NetAmount"]);
                decimal localNetAmt = Convert.ToDecimal(drv["LocalNetAmount"]);
                if (netAmt >= 0)
                    continue;

                for (int j = 0; j < viewDetail.Count; j++)
                {
                    DataRowView drvNext = viewDetail[j];
                    decimal unknockOffAmount = Convert.ToDecimal(drvNext["NetAmount"]);
                    decimal unknockOffAmountLocal = Convert.ToDecimal(drvNext["LocalNetAmount"]);
                    if (unknockOffAmount <= 0)
                        continue;

                    decimal knockOffAmount;
                    // Each transfer is the smaller of what the negative line still needs and what
                    // the positive line holds.
                    knockOffAmount = (-netAmt) <= unknockOffAmount ? -netAmt : unknockOffAmount;

                    decimal knockOffAmountLocal;
                    // The local part of a transfer is rounded per transfer for item methods, and
                    // by running rounding across transfers otherwise.
                    if (roundingMethod == DocumentRoundingMethod.ItemLevel ||
                        roundingMethod == DocumentRoundingMethod.AccumItemLevel ||
                        roundingMethod == DocumentRoundingMethod.AccumItemLevel2)
                        knockOffAmountLocal = myDecimalSetting.RoundCurrency(knockOffAmount * CR);
                    else
                        knockOffAmountLocal = CalcRoundedValue(ref accNetDiff, ref prevNetDiff, knockOffAmount * CR);

                    // When the negative line is fully offset, its local transfer is exactly its
                    // remaining local amount, so both currencies reach 0 together.
                    if (netAmt + knockOffAmount == 0)
                        knockOffAmountLocal = -localNetAmt;

                    // A transfer that would empty the positive line in document currency but leave
                    // a local remainder is skipped, so a line never ends with local value and no
                    // document value.
                    if (unknockOffAmount - knockOffAmount == 0 && unknockOffAmountLocal - knockOffAmountLocal != 0)
                        continue;

                    netAmt += knockOffAmount;
                    localNetAmt += knockOffAmountLocal;

                    if (unknockOffAmount - knockOffAmount == 0)
                        drvNext["NetAmount"] = 0;
                    else
                        drvNext["NetAmount"] = unknockOffAmount - knockOffAmount;

                    if (unknockOffAmountLocal - knockOffAmountLocal == 0)
                        drvNext["LocalNetAmount"] = 0;
                    else
                        drvNext["LocalNetAmount"] = unknockOffAmountLocal - knockOffAmountLocal;
                }

                drv["NetAmount"] = netAmt == 0 ? 0 : netAmt;
                drv["LocalNetAmount"] = localNetAmt == 0 ? 0 : localNetAmt;
            }

            foreach (DataRowView child in viewDetail)
                child.EndEdit();
        }

        /// <summary>
        /// Local subtotal, local tax and tax-currency tax per line for every method except
        /// ItemLevel; at the end the master local totals are overwritten with the line sums.
        /// </summary>
        private void CalculateLocalSubTotalAndTax()
        {
            decimal CR = Convert.ToDecimal(myCN["CurrencyRate"]);

            decimal localTaxableCR, TTCR = Convert.ToDecimal(myCN["ToTaxCurrencyRate"]);
            if (myTaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode)
                localTaxableCR = Convert.ToDecimal(myCN["ToTaxCurrencyRate"]);
            else
                localTaxableCR = CR;

            Tax.TaxType taxType = CYDETOR.TelroNex.Tax.TaxType.Create(myDBSetting);

            bool inclusiveTax = this.InclusiveTax;
            DataView viewDetail = new DataView(myAPCNDTL);
            viewDetail.Sort = "Seq";

            decimal accTax, accNetTotal, accLocalExTax;
            accTax = accNetTotal = accLocalExTax = 0m;
            decimal accAmount, prevAmount, accTaxAmt, prevLocalTax;
            accAmount = prevAmount = accTaxAmt = prevLocalTax = 0m;
            decimal accTxTax, prevTxTax;
            accTxTax = prevTxTax = 0m;
            decimal accTxProjTaxableAmt = 0;
            DocumentRoundingMethod roundingMethod = (DocumentRoundingMethod)myCN["RoundingMethod"];

            decimal accAmount2, prevAmount2;
            accAmount2 = prevAmount2 = 0;
            // For the document-level methods, the local amounts of all lines are first run through
            // the accumulator (without tax when inclusive, except DocumentLevel2). Tax then keeps
            // accumulating on top, so each line's local tax is the step in the rounded sum of all
            // amounts plus the taxes so far.
            if (roundingMethod != DocumentRoundingMethod.AccumItemLevel &&
                roundingMethod != DocumentRoundingMethod.AccumItemLevel2 &&
                roundingMethod != DocumentRoundingMethod.ItemLevel2)
            {
                for (int i = 0; i < viewDetail.Count; i++)
                {
                    DataRow d = viewDetail[i].Row;
                    decimal amount = Convert.ToDecimal(d["Amount"]);
                    if (roundingMethod != DocumentRoundingMethod.DocumentLevel2 && inclusiveTax)
                    {
                        decimal tax = Convert.ToDecimal(d["Tax"]);
                        amount = amount - tax;
                    }
                    CalcRoundedValue(ref accAmount2, ref prevAmount2, amount * CR);
                }
            }

            // Main pass in Seq order, over live lines only, because the view leaves out deleted
            // rows.
            for (int i = 0; i < viewDetail.Count; i++)
            {
                DataRow d = viewDetail[i].Row;
                decimal amount = Convert.ToDecimal(d["Amount"]);
                decimal tax = Convert.ToDecimal(d["Tax"]);

                // Accumulating methods restart every accumulator per line, so each line is rounded
                // on its own.
                if ((roundingMethod == DocumentRoundingMethod.AccumItemLevel) || (roundingMethod == DocumentRoundingMethod.AccumItemLevel2))
                {
                    accAmount = 0;
                    prevAmount = 0;
                    accTaxAmt = 0;
                    prevLocalTax = 0;
                    accTxTax = 0;
                    prevTxTax = 0;
                }
                // The line's local amount is the step in the running rounded sum of converted
                // amounts.
                decimal newAmt = CalcRoundedValue(ref accAmount, ref prevAmount, amount * CR);

                decimal localTaxAdj = (myTaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode) && (myTaxBaseCurrencyCode != this.CurrencyCode) ? Convert.ToDecimal(d["LocalTaxAdjustment"]) : 0;
                decimal newTax;
                // ItemLevel2 and the accumulating methods round tax on the same accumulator as the
                // amount, so line tax is rounded(amount + tax) minus rounded(amount).
                if (roundingMethod == DocumentRoundingMethod.ItemLevel2 ||
                    roundingMethod == DocumentRoundingMethod.AccumItemLevel ||
                    roundingMethod == DocumentRoundingMethod.AccumItemLevel2)
                {
                    // AccumItemLevel2 with inclusive tax seeds a separate accumulator with the
                    // amount before tax and rounds the tax on top of it.
                    if (roundingMethod == DocumentRoundingMethod.AccumItemLevel2 && inclusiveTax)
                    {
                        CalcRoundedValue(ref accTaxAmt, ref prevLocalTax, (amount - tax) * CR);
                        newTax = CalcRoundedValue(ref accTaxAmt, ref prevLocalTax, tax * localTaxableCR + localTaxAdj);
                    }
                    else
                    {
                        newTax = CalcRoundedValue(ref accAmount, ref prevAmount, tax * localTaxableCR + localTaxAdj);
                    }
                }
                else
                {
                    // Other methods continue the running sum started in the pre-pass.
                    newTax = CalcRoundedValue(ref accAmount2, ref prevAmount2, tax * localTaxableCR + localTaxAdj);
                }

                decimal newTxTax;
                // With a local tax base, the tax-currency tax is the local tax; otherwise it is
                // rounded separately at ToTaxCurrencyRate.
                if (myTaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode)
                    newTxTax = newTax;
                else
                    newTxTax = CalcRoundedValue(ref accTxTax, ref prevTxTax, tax * TTCR + ((myTaxBaseCurrencyCode != this.CurrencyCode) ? Convert.ToDecimal(d["LocalTaxAdjustment"]) : 0));

                decimal netAmt;
                // Exclusive: the local subtotal is the local amount, and the tax is counted as tax
                // added on top. Inclusive: the amount already holds the tax, so the tax is
                // subtracted.
                if (!inclusiveTax)
                {
                    accLocalExTax += newTax;
                    netAmt = newAmt;
                }
                else
                {
                    netAmt = newAmt - newTax;
                }

                d.BeginEdit();
                d["LocalSubTotal"] = netAmt;
                d["LocalTax"] = newTax;
                d["TaxCurrencyTax"] = newTxTax;
                d.EndEdit();

                accTax += newTax;
                accNetTotal += netAmt;
                accTxProjTaxableAmt += newTxTax;
            }
            // The master local figures become the exact sums of the line values just written.
            myCN["LocalTax"] = accTax;
            myCN["LocalExTax"] = accLocalExTax;
            myCN["LocalNetTotal"] = accNetTotal + accTax;
            myCN["LocalTotal"] = Convert.ToDecimal(myCN["LocalNetTotal"]) - Convert.ToDecimal(myCN["LocalExTax"]);
            myCN["LocalTotal2"] = Convert.ToDecimal(myCN["LocalNetTotal"]) - Convert.ToDecimal(myCN["LocalTax"]);
            myCN["TaxCurrencyTax"] = accTxProjTaxableAmt;
            myCN.EndEdit();
        }

        /// <summary>
        /// Adds value to a running total and returns how much the rounded total grew, updating both
        /// running values. With two-decimal rounding, adding 0.333 three times returns 0.33, 0.34
        /// and 0.33.
        /// </summary>
        private decimal CalcRoundedValue(ref decimal accValue, ref decimal prevValue, decimal value)
        {
            accValue = accValue + value;

            decimal roundedDiff = myDecimalSetting.RoundCurrency(accValue);
            decimal newValue = roundedDiff - prevValue;
            prevValue = roundedDiff;
            return newValue;
        }

        /// <summary>
        /// Converts each line's TaxableAmt to local and tax currency by running rounding, then
        /// totals them on the master.
        /// </summary>
        private void CalculateLocalAndTaxCurrencyTaxableAmt()
        {
            decimal CR = Convert.ToDecimal(myCN["CurrencyRate"]);
            
            decimal localTaxableCR, TTCR = Convert.ToDecimal(myCN["ToTaxCurrencyRate"]);
            if (myTaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode)
                localTaxableCR = Convert.ToDecimal(myCN["ToTaxCurrencyRate"]);
            else
                localTaxableCR = CR;

            Tax.TaxType taxType = CYDETOR.TelroNex.Tax.TaxType.Create(myDBSetting);

            bool inclusiveTax = this.InclusiveTax;
            DocumentRoundingMethod roundingMethod = (DocumentRoundingMethod)myCN["RoundingMethod"];

            DataView viewDetail = new DataView(myAPCNDTL);
            viewDetail.Sort = "Seq";

            decimal totalLocalTaxableAmt, totalTxTaxableAmt;
            totalLocalTaxableAmt = totalTxTaxableAmt = 0;

            decimal accLocalTaxableAmt, prevLocalTaxableAmt;
            accLocalTaxableAmt = prevLocalTaxableAmt = 0;

            decimal accTxTaxableAmt, prevTxTaxableAmt;
            accTxTaxableAmt = prevTxTaxableAmt = 0;

            for (int i = 0; i < viewDetail.Count; i++)
            {
                DataRow d = viewDetail[i].Row;
                decimal taxableAmt = Convert.ToDecimal(d["TaxableAmt"]);
                decimal localTax = Convert.ToDecimal(d["LocalTax"]);
                decimal txTax = Convert.ToDecimal(d["TaxCurrencyTax"]);

                // Accumulating methods round each line separately, as in
                // CalculateLocalSubTotalAndTax.
                if ((roundingMethod == DocumentRoundingMethod.AccumItemLevel) || (roundingMethod == DocumentRoundingMethod.AccumItemLevel2))
                {
                    accLocalTaxableAmt = 0;
                    prevLocalTaxableAmt = 0;
                    accTxTaxableAmt = 0;
                    prevTxTaxableAmt = 0;
                }

                // Local taxable amounts use ToTaxCurrencyRate when the tax base is local,
                // otherwise CurrencyRate.
                decimal localTaxableAmt = CalcRoundedValue(ref accLocalTaxableAmt, ref prevLocalTaxableAmt, taxableAmt * localTaxableCR);
                decimal txTaxableAmt;
                // With a local tax base, the tax-currency figure equals the local one.
                if (myTaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode)
                    txTaxableAmt = localTaxableAmt;
                else
                    txTaxableAmt = CalcRoundedValue(ref accTxTaxableAmt, ref prevTxTaxableAmt, taxableAmt * TTCR);

                d.BeginEdit();
                d["LocalTaxableAmt"] = localTaxableAmt;
                d["TaxCurrencyTaxableAmt"] = txTaxableAmt;
                d.EndEdit();

                // Inclusive lines store their gross converted value, but only the part without tax
                // goes into the master totals.
                if (inclusiveTax)
                {
                    localTaxableAmt -= localTax;
                    txTaxableAmt -= txTax;
                }

                totalLocalTaxableAmt += localTaxableAmt;
                totalTxTaxableAmt += txTaxableAmt;
            }
            // These totals overwrite the ones CalculateMasterAmounts set earlier in the same run.
            myCN["LocalTaxableAmt"] = totalLocalTaxableAmt;
            myCN["TaxCurrencyTaxableAmt"] = totalTxTaxableAmt;
            myCN.EndEdit();
        }

        /// <summary>
        /// Recomputes ToAccountRate on every live line from the account's currency, using the same
        /// rules as the AccNo branch of the detail handler.
        /// </summary>
        private void SetToAccountRate()
        {
            DataTable accTable = ((LookupEditBuilderEx)DefaultLookupEditBuilder.GetOrCreate(myDBSetting).NormalAccountLookupEditBuilder).GetDataTable();

            foreach (DataRow row in this.APCNDTLTable.Rows)
            {
                if (row.RowState != DataRowState.Deleted)
                {
                    string accNo = row["AccNo"].ToString();
                    string accCurrency = "";
                    foreach (DataRow r in accTable.Rows)
                    {
                        if (r["AccNo"].Equals(accNo))
                        {
                            accCurrency = r["CurrencyCode"].ToString();
                            break;
                        }
                    }

                    // Lines whose account is not in the lookup table keep their current rate.
                    if (accCurrency.Length != 0)
                    {
                        string transCurrency = this.CurrencyCode;
                        decimal toAccountRate = 1;
                        if (accCurrency == transCurrency)
                            toAccountRate = 1;
                        else if (accCurrency == myGeneralSetting.LocalCurrencyCode)
                            toAccountRate = this.CurrencyRate;
                        else
                        {
                            try
                            {
                                toAccountRate = Common.Currency.Create(myDBSetting).GetBankSellCurrencyToCurrency(transCurrency, accCurrency, this.DocDate);
                            }
                            catch (Exception)
                            {
                                // ignores currency rate errors.
                            }
                        }

                        row["ToAccountRate"] = toAccountRate;
                        row.EndEdit();
                    }
                }
            }
        }

        /// <summary>
        /// After a currency-rate change, updates only lines posted to local-currency accounts, and
        /// only when their rate differs from the new CurrencyRate.
        /// </summary>
        private void SetLocalToAccountRate()
        {
            DataTable accTable = ((LookupEditBuilderEx)DefaultLookupEditBuilder.GetOrCreate(myDBSetting).NormalAccountLookupEditBuilder).GetDataTable();

            foreach (DataRow row in this.APCNDTLTable.Rows)
            {
                if (row.RowState != DataRowState.Deleted)
                {
                    string accNo = row["AccNo"].ToString();
                    string accCurrency = "";
                    foreach (DataRow r in accTable.Rows)
                    {
                        if (r["AccNo"].Equals(accNo))
                        {
                            accCurrency = r["CurrencyCode"].ToString();
                            break;
                        }
                    }

                    // Lines in other currencies keep their rates; only SetToAccountRate recomputes
                    // those.
                    if ((accCurrency == myGeneralSetting.LocalCurrencyCode) && 
                        (Convert.ToDecimal(row["ToAccountRate"]) != this.CurrencyRate))
                    {
                        row["ToAccountRate"] = this.CurrencyRate;
                        row.EndEdit();
                    }
                }
            }
        }

        #endregion Calculations
    }

}
