/*
 * Wraps a credit note held as an in-memory DataSet: a single header row, its detail lines, and its
 * knock-off rows against invoices or debit notes. It keeps the derived amounts in step with every
 * edit. The constructor loads settings and attaches ColumnChanging, ColumnChanged, RowChanged and
 * RowDeleted handlers to the header and detail tables. As a result, any write, whether it comes
 * through the properties, directly from the edit window or from this class itself, flows into
 * those handlers. The handlers look up rates and tax codes and then, when AutoValue is on,
 * recalculate through UpdateCreditNote or a part of it. UpdateCreditNote runs the calculation
 * steps in a fixed order: line tax, sub-totals, header totals, local-currency amounts by rounding
 * method, taxable amounts, then net amounts. The myColumnChanging flag is shared between those
 * steps and the detail handler, so the calculations' own row writes do not start another
 * recalculation.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.RegistryID.PrimaryKeyID;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Tax;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex.Data;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.ARAP.ARCN
{
    /// <summary>
    /// Built only through the internal constructor from a DataSet holding ARCN, ARCNDTL,
    /// ARCNKnockOff and ARCNKnockOffDetail tables. The first ARCN row is both the row handed to the
    /// base record and the header row that every header property reads and writes.
    /// </summary>
    public class ARCNEntity : BaseRecord
    {
        #region Public Event
        /// <summary>
        /// Raised only by ConfirmApplyDefaultTaxCode. Its bool result decides whether default tax
        /// codes are written back to every line after a date change has cleared them. With no
        /// listener attached, the answer is false.
        /// </summary>
        public event ConfirmApplyDefaultTaxCodeEventHandler
            ConfirmApplyDefaultTaxCodeEvent;

        /// <summary>
        /// Raised by ConfirmApplyCapitalGoodsTaxCode when a line's account and tax code disagree
        /// about capital goods. A false result makes the detail handler clear that line's TaxType.
        /// </summary>
        public event ConfirmApplyCapitalGoodsTaxCodeEventHandler
            ConfirmApplyCapitalGoodsTaxCodeEvent;

        /// <summary>
        /// The edit window listens to these to stop and restart its undo capture while the note
        /// changes many rows at once (PauseUndo / ResumeUndo raise them).
        /// </summary>
        public event CYDETOR.Application.PauseUndoDelegate PauseUndoEvent;
        public event CYDETOR.Application.ResumeUndo2Delegate ResumeUndoEvent;

        /// <summary>
        /// Both raise methods do nothing when no listener is attached, so callers can use them
        /// unconditionally around bulk row changes.
        /// </summary>
        public void PauseUndo()
        {
            if (PauseUndoEvent != null)
                PauseUndoEvent();
        }

        public void ResumeUndo(bool captureChanges, bool keepCurrentChanges)
        {
            if (ResumeUndoEvent != null)
                ResumeUndoEvent(captureChanges, keepCurrentChanges);
        }
        #endregion
        #region Private Variables
        private DataSet myData;
        /// <summary>
        /// The header row, the same row passed to the base record. Totals, rates and flags for the
        /// whole note live here.
        /// </summary>
        private DataRow myCN;
        private DataTable myARCNDTL;
        private DataTable myARCNKnockOff;
        private DataTable myARCNKnockOffDetail;
        private DBSetting myDBSetting;
        private bool myIsKIV;
        /// <summary>
        /// The currency in which tax is reported; it falls back to the local currency when the
        /// registry value is empty. It decides whether ToTaxCurrencyRate simply mirrors
        /// CurrencyRate, which bank rate (sell or buy) is fetched, and how tax is converted in the
        /// calculation methods.
        /// </summary>
        private string myTaxBaseCurrencyCode;
        private bool myUseTaxType;
        /// <summary>
        /// Re-entrancy guard shared by UpdateCreditNote and ARCNDTL_ColumnChanged. While it is
        /// true, detail column changes caused by the calculations are ignored instead of triggering
        /// another recalculation.
        /// </summary>
        private bool myColumnChanging;
        internal ScriptObject myScriptObject;
        private GeneralSetting myGeneralSetting;
        private DecimalSetting myDecimalSetting;
        private UserAuthentication myUserAuthentication;
        /// <summary>
        /// True when tax types are in use but the current date lies outside the tax period, so the
        /// line tax codes have been cleared. A later date change back into the period reads it to
        /// offer re-applying default codes.
        /// </summary>
        private bool myIsClearTaxType;
        /// <summary>
        /// Set by the header ColumnChanging handler when a DocDate change crosses a zero-rate
        /// boundary as judged by GSTHelper. It is consumed and reset by the DocDate branch of
        /// ARCN_ColumnChanged.
        /// </summary>
        private bool myIsGSTZeroRateCrossDate;
        /// <summary>
        /// Nesting counter. Each DisableApplyCapitalGoodsTaxCode call adds one and each Enable call
        /// takes one off, never going below zero. Any value above zero suppresses the capital-goods
        /// prompt.
        /// </summary>
        private int myApplyCapitalGoodsTaxCodeCounter;
        private bool myHasGSTPayment;
        private DataTable myReverseGSTPaymentTable;
        /// <summary>
        /// When false, column edits no longer trigger recalculation. Switching it back to true
        /// recomputes the whole note once.
        /// </summary>
        private bool myAutoValue = true;
        private string myDocNoFormat = string.Empty;
        /// <summary>
        /// The tax type stored on the debtor record, or DBNull when there is none. When it has a
        /// value, it takes precedence over account tax codes for sales lines in GetDetailTaxCode.
        /// </summary>
        private DBString myMasterAccountTaxType = DBNull.Value;
        #endregion
        #region API Method
        /// <summary>
        /// The tax base currency must be read before anything calls IsAllowRunTaxType, which
        /// compares it with "MYR". That is why the debtor tax type and the clear flag are computed
        /// only at the end.
        /// </summary>
        internal ARCNEntity(DataSet ds, DBSetting dbSetting)
            : base(ds.Tables["ARCN"].Rows[0])
        {
            myData = ds;
            myDBSetting = dbSetting;
            myGeneralSetting = GeneralSetting.GetOrCreate(dbSetting);
            myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            // The script object receives OnMasterColumnChanged, OnDetailColumnChanged and
            // OnNewDetail calls from the handlers below.
            myScriptObject = ScriptManager.CreateObject(dbSetting, "ARCN");
            DBRegistry reg = DBRegistry.Create(dbSetting);
            myTaxBaseCurrencyCode = reg.GetString(new TaxBaseCurrencyCode());
            if (myTaxBaseCurrencyCode.Length == 0)
                myTaxBaseCurrencyCode = myGeneralSetting.LocalCurrencyCode;
            myUseTaxType = reg.GetBoolean(new UseTaxType());

            myCN = ds.Tables["ARCN"].Rows[0];
            myARCNDTL = ds.Tables["ARCNDTL"];
            myARCNKnockOff = ds.Tables["ARCNKnockOff"];
            myARCNKnockOffDetail = ds.Tables["ARCNKnockOffDetail"];
            // From here on, every write to the header or detail table, including the ones made by
            // this class's own methods, runs these handlers.
            myCN.Table.ColumnChanging += new DataColumnChangeEventHandler(ARCN_ColumnChanging);
            myCN.Table.ColumnChanged += new DataColumnChangeEventHandler(ARCN_ColumnChanged);
            myARCNDTL.ColumnChanging += new DataColumnChangeEventHandler(ARCNDTL_ColumnChanging);
            myARCNDTL.ColumnChanged += new DataColumnChangeEventHandler(ARCNDTL_ColumnChanged);

            myARCNDTL.RowDeleted += new DataRowChangeEventHandler(ARCNDTL_RowDeleted);
            myARCNDTL.RowChanged += new DataRowChangeEventHandler(ARCNDTL_RowChanged);

            // Lets knock-off rows carry no gain/loss date; KnockOff writes DBNull there when it is
            // called without a date.
            if (myARCNKnockOff.Columns.Contains("GainLossDate"))
                myARCNKnockOff.Columns["GainLossDate"].AllowDBNull = true;

            // Reads the debtor code from the base record's row, which is the header row.
            myMasterAccountTaxType = GetDebtorTaxType(myRow["DebtorCode"].ToString());
            // Example: with tax types in use and a date before the tax period start, this is true.
            // The first DocDate or TaxDate change into the period then asks whether to apply
            // default codes.
            myIsClearTaxType = myUseTaxType && !IsAllowRunTaxType;

            ARCNDataAccess dataAccess = ARCNDataAccess.Create(myDBSetting);
            // Both values are loaded once here. HasGSTPayment and ReverseGSTPaymentTable return
            // these cached results without querying again.
            myHasGSTPayment = dataAccess.HasGSTPayments((long)GSTJEDocKey);
            myReverseGSTPaymentTable = dataAccess.LoadReverseGSTPayments(DocKey);
        }

        /// <summary>
        /// Every amount column is filled with zero because the calculation methods convert these
        /// columns to decimal. Adding the row fires ARCNDTL_RowChanged, which assigns a default tax
        /// code and runs the OnNewDetail script before the entity is returned.
        /// </summary>
        public ARCNDTLEntity NewDetail()
        {
            DataRow row = myARCNDTL.NewRow();
            // Each new line draws its key from the registry's global unique key counter, one
            // increment per call.
            row["DtlKey"] = DBRegistry.Create(myDBSetting).IncOne(new GlobalUniqueKey());
            row["DocKey"] = DocKey;
            // Seq is one past the highest live Seq. Example: live lines with Seq 1 and 4 give the
            // new line Seq 5.
            row["Seq"] = GetLastDetailSeq() + 1;
            row["ToAccountRate"] = 1M;
            row["Tax"] = 0M;
            row["LocalTax"] = 0M;
            row["TaxCurrencyTax"] = 0M;
            row["SubTotal"] = 0M;
            row["LocalSubTotal"] = 0M;
            row["Amount"] = 0M;
            row["TaxableAmt"] = 0M;
            row["LocalTaxableAmt"] = 0M;
            row["TaxCurrencyTaxableAmt"] = 0M;
            row["NetAmount"] = 0M;
            row["LocalNetAmount"] = 0M;
            row["UnappliedAmount"] = 0M;
            row["LocalUnappliedAmount"] = 0M;
            row["KnockOffAmount"] = 0M;
            row["ProjNo"] = myUserAuthentication.DefaultProject;
            row["DeptNo"] = myUserAuthentication.DefaultDepartment;
            row["TaxAdjustment"] = 0M;
            row["LocalTaxAdjustment"] = 0M;
            // New lines start as sales lines ("S"), so their tax code is taken from the output
            // side of the account.
            row["SupplyPurchase"] = "S";
            myARCNDTL.Rows.Add(row);

            return new ARCNDTLEntity(myDBSetting, row);
        }

        private int GetLastDetailSeq()
        {
            if (myARCNDTL.Rows.Count == 0)
                return 0;
            else
            {
                int maxSeq = 0, rowSeq = 0;
                DataColumn seqColumn = myARCNDTL.Columns["Seq"];
                foreach (DataRow row in myARCNDTL.Rows)
                    if (row.RowState != DataRowState.Deleted)
                    {
                        rowSeq = System.Convert.ToInt32(row[seqColumn]);
                        if (rowSeq > maxSeq)
                            maxSeq = rowSeq;
                    }
                return maxSeq;
            }
        }

        public ARCNDTLEntity GetDetail(long dtlKey)
        {
            // Rows.Find searches by the table's primary key value. A key that is not present gives
            // null rather than an exception.
            DataRow row = myARCNDTL.Rows.Find(dtlKey);
            if (row == null)
                return null;
            else
                return new ARCNDTLEntity(myDBSetting, row);
        }

        public void DeleteDetail(long dtlKey)
        {
            // An unknown key is ignored. Deleting a found row fires RowDeleted, which recomputes
            // the totals when AutoValue is on.
            DataRow row = myARCNDTL.Rows.Find(dtlKey);
            if (row != null)
                row.Delete();
        }

        public void ClearDetails()
        {
            // Live rows are collected first because deleting an Added row removes it from the
            // collection, which would disturb a foreach running over that same collection.
            ArrayList rows = new ArrayList();
            foreach (DataRow row in myARCNDTL.Rows)
                if (row.RowState != DataRowState.Deleted)
                    rows.Add(row);
            for (int c = 0; c < rows.Count; c++)
                ((DataRow)rows[c]).Delete();
        }

        public bool KnockOff(string docType, string docNo, decimal amount)
        {
            // With no date given, a matching knock-off row ends up with a DBNull GainLossDate.
            return KnockOff(docType, docNo, amount, DBNull.Value);
        }

        public bool KnockOff(string docType, string docNo, decimal amount,
            DBDateTime knockOffDate)
        {
            // "RI" selects the ARInvoice table and "RD" selects the ARDN table. Any other type
            // returns false and changes nothing.
            string invOutstanding = "RI", crnOutstanding = "RD", tableName = "";
            if (docType == invOutstanding)
            {
                tableName = "ARInvoice";
            }
            else if (docType == crnOutstanding)
            {
                tableName = "ARDN";
            }
            else
            {
                return false;
            }
            // The table name is only ever one of the two fixed names above; the document number is
            // passed as a query parameter.
            object docKey = myDBSetting.ExecuteScalar(
                "SELECT DocKey FROM " + tableName + " WHERE DocNo=?", docNo);
            if (docKey != null)
                KnockOff(docType, Convert.ToInt64(docKey), amount, knockOffDate);
            // True whenever the document number was found, even if the amount was zero and so only
            // removed an existing row or did nothing.
            return docKey != null;
        }

        public void KnockOff(string docType, long docKey, decimal amount)
        {
            KnockOff(docType, docKey, amount, DBNull.Value);
        }

        public Hashtable GetKnockOffHT()
        {
            // Maps each (KnockOffDocType, KnockOffDocKey) pair to its knock-off row, for callers
            // that knock off many documents in a loop.
            Hashtable ht = new Hashtable();
            DataRow row;
            string key1;
            long key2;
            Tuple<string, long> key;
            foreach (DataRow dataRow in myARCNKnockOff.Rows)
            {
                row = dataRow;
                // Deleted rows are included too, read through their Original version, so KnockOff
                // can find and revive them.
                key1 = row["KnockOffDocType", row.RowState == DataRowState.Deleted
                    ? DataRowVersion.Original
                    : DataRowVersion.Current].ToString();
                key2 = Convert.ToInt64(row["KnockOffDocKey", row.RowState == DataRowState.Deleted
                    ? DataRowVersion.Original
                    : DataRowVersion.Current]);
                key = new Tuple<string, long>(key1, key2);
                // When two rows share a pair, the first in table order is kept, matching the
                // first-match rule of the linear scan in KnockOff.
                if (!ht.Contains(key))
                    ht[key] = row;
            }
            return ht;
        }

        public void KnockOff(string docType, long docKey, decimal amount,
            DBDateTime knockOffDate)
        {
            KnockOff(null, docType, docKey, amount, knockOffDate);
        }

        public void KnockOff(Hashtable knockOffHT, string docType, long docKey, decimal amount,
            DBDateTime knockOffDate)
        {
            // The amount is rounded to currency precision first, so the equality check below
            // compares against rounded stored amounts.
            amount = myDecimalSetting.RoundCurrency(amount);
            DataRow knockOffRow = null;
            // With no lookup table, the rows are scanned in order. A table passed in is only read,
            // never updated, so rows created by this call are not added to it.
            if (knockOffHT == null)
            {
                foreach (DataRow row in myARCNKnockOff.Rows)
                {
                    string rowDocType = row["KnockOffDocType", row.RowState == DataRowState.Deleted
                        ? DataRowVersion.Original
                        : DataRowVersion.Current].ToString();
                    long rowDocKey = Convert.ToInt64(row["KnockOffDocKey", row.RowState == DataRowState.Deleted
                        ? DataRowVersion.Original
                        : DataRowVersion.Current]);
                    if (rowDocType == docType && rowDocKey == docKey)
                    {
                        knockOffRow = row;
                        break;
                    }
                }
            }
            else
            {
                // Tuple keys compare by value, so a freshly built pair finds the entry that
                // GetKnockOffHT stored.
                Tuple<string, long> key = new Tuple<string, long>(docType, docKey);
                if (knockOffHT.Contains(key))
                    knockOffRow = (DataRow)knockOffHT[key];
            }
            // A positive amount creates, revives or updates the row. Zero or a negative amount
            // removes the live row if there is one.
            if (amount > 0M)
            {
                if (knockOffRow != null)
                {
                    // RejectChanges brings a deleted row back with its original values; the amount
                    // and date are then overwritten below.
                    if (knockOffRow.RowState == DataRowState.Deleted)
                        knockOffRow.RejectChanges();
                    else if (Convert.ToDecimal(knockOffRow["Amount"]) == amount &&
                        Convert.ToDBDateTime(knockOffRow["GainLossDate"]).Equals(knockOffDate))
                        return;
                    else if (Convert.TextToBoolean(knockOffRow["Revalue"]))
                        throw new AppException(Localizer.GetString(ARCNString.UnableChangeAmtRevaluedKO));
                }
                else
                {
                    knockOffRow = myARCNKnockOff.NewRow();
                    knockOffRow["KnockOffKey"] = DBRegistry.Create(myDBSetting).IncOne(new GlobalUniqueKey());
                    knockOffRow["DocKey"] = DocKey;
                    knockOffRow["KnockOffDocType"] = docType;
                    knockOffRow["KnockOffDocKey"] = docKey;
                    // The document number is copied only for the two known types; other types
                    // leave KnockOffDocNo unset.
                    object docNo = null;
                    if (docType == "RI")
                        docNo = myDBSetting.ExecuteScalar(
                            "Select DocNo From ARInvoice Where DocKey = ?", docKey);
                    else if (docType == "RD")
                        docNo = myDBSetting.ExecuteScalar(
                            "Select DocNo From ARDN Where DocKey = ?", docKey);
                    if (docNo != null)
                        knockOffRow["KnockOffDocNo"] = docNo;
                    // New rows start unrevalued, so they can still be changed or removed by later
                    // calls.
                    knockOffRow["Revalue"] = "F";
                    myARCNKnockOff.Rows.Add(knockOffRow);
                }
                knockOffRow["Amount"] = amount;
                if (knockOffDate.HasValue)
                    knockOffRow["GainLossDate"] = (DateTime)knockOffDate;
                else
                    knockOffRow["GainLossDate"] = DBNull.Value;
                // Recomputes the header KnockoffAmt from all live rows after this change.
                UpdateKnockOffAmt();
            }
            else
                if (knockOffRow != null && knockOffRow.RowState != DataRowState.Deleted)
                {
                    // Revalued rows cannot be removed; the exception leaves the row and the header
                    // untouched.
                    if (Convert.TextToBoolean(knockOffRow["Revalue"]))
                        throw new AppException(Localizer.GetString(ARCNString.UnableDeleteRevaluedKO));
                    knockOffRow.Delete();
                    UpdateKnockOffAmt();
                }
        }

        /// <summary>
        /// Sums the Amount of live knock-off rows into the header KnockoffAmt. Example: live rows
        /// of 40 and 60 plus a deleted row of 25 give 100.
        /// </summary>
        private void UpdateKnockOffAmt()
        {
            decimal amount = 0M;
            foreach (DataRow row in myARCNKnockOff.Rows)
                if (row.RowState != DataRowState.Deleted)
                    amount += Convert.ToDecimal(row["Amount"]);
            myCN["KnockoffAmt"] = amount;
        }

        public void ClearKnockOff()
        {
            // Rows are collected before deleting for the same reason as in ClearDetails.
            ArrayList rows = new ArrayList();
            foreach (DataRow row in myARCNKnockOff.Rows)
                if (row.RowState != DataRowState.Deleted)
                    rows.Add(row);
            for (int c = 0; c < rows.Count; c++)
                ((DataRow)rows[c]).Delete();
            // Recomputes only when something was deleted, so clearing an empty table leaves the
            // header KnockoffAmt as it was.
            if (rows.Count > 0)
                UpdateKnockOffAmt();
        }

        private DataTable GetActiveTaxTypeTable(TaxSupplyPurchase taxSupplyPurchase)
        {
            // Any value other than Sale is treated as a purchase.
            string supplyPurchase = "S";
            if (taxSupplyPurchase == TaxSupplyPurchase.Sale)
            {
                supplyPurchase = "S";
            }
            else
            {
                supplyPurchase = "P";
            }
            // Loads the active codes of one kind, sorted. ImportData looks source codes up in this
            // table with Rows.Find.
            DataTable tbl = myDBSetting.GetDataTable(string.Format(
                "SELECT TaxType FROM TaxType WHERE IsActive='T' AND SupplyPurchase='{0}' ORDER BY TaxType",
                supplyPurchase), true);
            tbl.CaseSensitive = false;
            return tbl;
        }

        public bool CanImport(DataSet ds)
        {
            // Only the DataSet name is checked; the tables themselves are looked up by name later.
            return ds.DataSetName == "ARCN";
        }

        private bool IsExclude(string fieldName, string[] excludeFields)
        {
            // Case-insensitive linear search over the exclusion list.
            for (int c = 0; c < excludeFields.Length; c++)
                if (string.Compare(fieldName, excludeFields[c], true) == 0)
                    return true;
            return false;
        }

        /// <summary>
        /// Copies header fields (unless excluded) and appends lines in Seq order. Tax codes are
        /// taken only when they match an active code of the line's supply or purchase type,
        /// compared without case. Capital-goods prompts are suppressed for the duration. Exceptions
        /// are passed on to the caller, leaving the rows added so far.
        /// </summary>
        public void ImportData(DataSet ds, bool importMaster)
        {
            if (CanImport(ds))
            {
                // The counter is raised before the try block and lowered in the finally block.
                // Callers that already disabled the prompt keep their own suppression afterwards.
                DisableApplyCapitalGoodsTaxCode();
                try
                {
                    if (importMaster)
                    {
                        // Keys, numbering, source links, audit fields and the totals that the
                        // calculations produce are left as the target note already has them.
                        string[] excludeFields = { 
                        "DocKey","GLTrxID","DocNo", "DocDate", "TaxDate", "Total", "LocalTotal", "Tax", "LocalTax", "TaxCurrencyTax", 
                        "NetTotal", "LocalNetTotal", "KnockOffAmt", "RefundAmt", 
                        "Cancelled", "JEKey", "LastModified", "LastModifiedUserID", 
                        "CreatedTimeStamp", "CreatedUserID", 
                        "SourceType", "SourceKey", "ForecastDueDate", "RevalueRate",
                        "TotalRevalueGainLoss", "ExTax", "LocalExTax", "Total2", "LocalTotal2", "TaxDocNo",
                        "TaxableAmt", "LocalTaxableAmt", "TaxCurrencyTaxableAmt", "GSTJEDocKey"};
                        DataTable tbl = ds.Tables["ARCN"];
                        if (tbl != null)
                        {
                            // Only the first source row is copied.
                            DataRow srcRow = tbl.Rows[0];
                            // Column handlers still fire for each copied column inside the edit.
                            // Copying DebtorCode, DocDate or CurrencyRate runs their lookups, and
                            // a column later in the source's column order overwrites what an
                            // earlier handler set.
                            myCN.BeginEdit();
                            foreach (DataColumn col in tbl.Columns)
                            {
                                // Only columns that also exist in this note's header table are
                                // copied.
                                if (ARCNTable.Columns.Contains(col.ColumnName) && !IsExclude(col.ColumnName, excludeFields))
                                {
                                    myCN[col.ColumnName] = srcRow[col.ColumnName];
                                }
                            }
                            myCN.EndEdit();
                        }
                    }
                    if (ds.Tables.Contains("ARCNDTL"))
                    {
                        DataTable salesTaxCodeTable = GetActiveTaxTypeTable(TaxSupplyPurchase.Sale);
                        DataTable purchaseTaxCodeTable = GetActiveTaxTypeTable(TaxSupplyPurchase.Purchase);

                        // Source lines are taken in Seq order, skipping deleted ones. Each gets a
                        // new key and a Seq after the existing lines, so imported lines are
                        // appended.
                        DataView srcView = new DataView(ds.Tables["ARCNDTL"], "", "Seq", DataViewRowState.CurrentRows);
                        // Keys, Seq, link fields and every derived local, tax-currency and net
                        // amount are recomputed by the handlers instead of copied.
                        string[] excludeFields = {
                        "DtlKey", "DocKey", "Seq", "LocalTax", "TaxCurrencyTax", "NetAmount", "LocalNetAmount", "UnappliedAmount",
                        "LocalUnappliedAmount", "KnockOffAmount", "SubTotal", "LocalSubTotal", "TaxRate",
                        "LocalTaxableAmt", "TaxCurrencyTaxableAmt", "SourceDtlKey", "SourceDtlType", "SupplyPurchase"};
                        foreach (DataRowView srcRowView in srcView)
                        {
                            DataRow newRow = myARCNDTL.NewRow();
                            newRow["DtlKey"] = DBRegistry.Create(myDBSetting).IncOne(new GlobalUniqueKey());
                            newRow["DocKey"] = DocKey;
                            newRow["Seq"] = GetLastDetailSeq() + 1;
                            newRow["ToAccountRate"] = 1M;
                            newRow["Tax"] = 0M;
                            newRow["LocalTax"] = 0M;
                            newRow["TaxCurrencyTax"] = 0M;
                            newRow["SubTotal"] = 0M;
                            newRow["LocalSubTotal"] = 0M;
                            newRow["Amount"] = 0M;
                            newRow["TaxableAmt"] = 0M;
                            newRow["LocalTaxableAmt"] = 0M;
                            newRow["TaxCurrencyTaxableAmt"] = 0M;
                            newRow["NetAmount"] = 0M;
                            newRow["LocalNetAmount"] = 0M;
                            newRow["UnappliedAmount"] = 0M;
                            newRow["LocalUnappliedAmount"] = 0M;
                            newRow["KnockOffAmount"] = 0M;
                            newRow["ProjNo"] = myUserAuthentication.DefaultProject;
                            newRow["DeptNo"] = myUserAuthentication.DefaultDepartment;
                            newRow["TaxAdjustment"] = 0M;
                            newRow["LocalTaxAdjustment"] = 0M;
                            newRow["SupplyPurchase"] = "S";
                            // The row is added before any values are copied. RowChanged therefore
                            // assigns a default tax code from an empty account, and copying AccNo
                            // later runs the detail handler, which fills in the description, rate
                            // and account tax code.
                            myARCNDTL.Rows.Add(newRow);
                            newRow.BeginEdit();
                            foreach (DataColumn col in ds.Tables["ARCNDTL"].Columns)
                            {
                                if (myARCNDTL.Columns.Contains(col.ColumnName) && !IsExclude(col.ColumnName, excludeFields))
                                {
                                    // A source tax code is used only when it is found among the
                                    // active codes of the line's kind. Otherwise the code set by
                                    // the handlers stays. A later AccNo in column order can still
                                    // replace it through the handler when tax types are running.
                                    if (string.Compare(col.ColumnName, "TaxType", true) == 0)
                                    {
                                        DataRow taxCodeRow = null;
                                        string supplyPurchase = "S";
                                        if (ds.Tables["ARCNDTL"].Columns.Contains("SupplyPurchase"))
                                        {
                                            // SupplyPurchase is excluded from the generic copy and
                                            // set here, just before the lookup that depends on it.
                                            // If the source has no TaxType column, the line stays
                                            // a sales line.
                                            newRow["SupplyPurchase"] = srcRowView["SupplyPurchase"];
                                            supplyPurchase = srcRowView["SupplyPurchase"].ToString();
                                        }
                                        if (supplyPurchase == "S")
                                        {
                                            taxCodeRow = salesTaxCodeTable.Rows.Find(
                                                srcRowView[col.ColumnName]);
                                        }
                                        else
                                        {
                                            taxCodeRow = purchaseTaxCodeTable.Rows.Find(
                                                srcRowView[col.ColumnName]);
                                        }
                                        if (taxCodeRow != null)
                                            newRow[col.ColumnName] = taxCodeRow["TaxType"];
                                    }
                                    else
                                        newRow[col.ColumnName] = srcRowView[col.ColumnName];
                                }
                            }
                            newRow.EndEdit();
                        }
                    }
                }
                finally
                {
                    EnableApplyCapitalGoodsTaxCode();
                }
            }
        }

        public bool ConfirmApplyDefaultTaxCode()
        {
            // False without raising the event when tax types are off or the date is outside the
            // tax period.
            if (!myUseTaxType || !IsAllowRunTaxType)
                return false;
            // Select with CurrentRows counts only lines that are not deleted. With no lines there
            // is nothing to apply codes to.
            if (myARCNDTL.Select("", "Seq", DataViewRowState.CurrentRows).Length == 0)
                return false;
            // The listener is asked only when the tax base currency is "MYR" and the registry
            // option reads zero. Every other configuration answers false.
            return myTaxBaseCurrencyCode == "MYR" &&
                DBRegistry.Create(myDBSetting).GetInt32(new CYDETOR.TelroNex.RegistryID.Misc.ApplyMalaysiaGSTLogicOption()) == 0 &&
                ConfirmApplyDefaultTaxCodeEvent != null && ConfirmApplyDefaultTaxCodeEvent.Invoke();
        }

        public void DisableApplyCapitalGoodsTaxCode()
        {
            // Calls must be paired with EnableApplyCapitalGoodsTaxCode; ImportData pairs them in
            // try/finally.
            myApplyCapitalGoodsTaxCodeCounter++;
        }

        public void EnableApplyCapitalGoodsTaxCode()
        {
            if (myApplyCapitalGoodsTaxCodeCounter > 0)
                myApplyCapitalGoodsTaxCodeCounter--;
        }

        public bool IsApplyCapitalGoodsTaxCodeDisable()
        {
            return myApplyCapitalGoodsTaxCodeCounter > 0;
        }

        public bool ConfirmApplyCapitalGoodsTaxCode(string accNo, string taxCode)
        {
            // While suppressed, every code is accepted without a prompt.
            if (IsApplyCapitalGoodsTaxCodeDisable())
                return true;

            // The detail handler clears TaxType whenever this returns false, so these early false
            // results also clear the code just entered.
            if (!myUseTaxType || !IsAllowRunTaxType)
                return false;
            if (myARCNDTL.Select("", "Seq", DataViewRowState.CurrentRows).Length == 0)
                return false;
            if (myTaxBaseCurrencyCode == "MYR")
            {
                bool isCapitalGoodsAccount = false;
                bool isCapitalGoodsTaxCode = false;
                List<string> capitalGoodsTaxTypeCode = new List<string>(new string[] {
                "SR-CG","ZDA-CG","ZRE-CG","OS-TXM-CG","NTX-CG","ES-CG",
                "RS-CG","GS-CG","TX-CG","IM-CG","TX-IES-CG","TX-ES-CG","TX-RE-CG"});
                // An account counts as capital goods when GLMast lists it with the two special
                // account type values.
                isCapitalGoodsAccount =
                    Convert.ToInt32(myDBSetting.ExecuteScalar(
                    "SELECT COUNT(*) From GLMast WHERE AccType = 'FA' AND SpecialAccType = 'SFA' AND AccNo = ?", accNo)) > 0;
                // A tax code counts as capital goods when it is in the fixed list, or when its
                // IRASTaxCode is one of two values in the TaxType table.
                isCapitalGoodsTaxCode = capitalGoodsTaxTypeCode.Contains(taxCode);
                if (!isCapitalGoodsTaxCode)
                {
                    isCapitalGoodsTaxCode =
                        Convert.ToInt32(myDBSetting.ExecuteScalar(
                        "SELECT COUNT(*) From TaxType WHERE TaxType = ? AND IRASTaxCode IN ('TX-CG', 'IM-CG')", taxCode)) > 0;
                }
                // Only a mismatch asks the user. Example: a capital-goods account with an ordinary
                // tax code raises the event with isCapitalGoodsTaxCode false. With no listener,
                // the code is accepted.
                if (isCapitalGoodsAccount != isCapitalGoodsTaxCode &&
                    ConfirmApplyCapitalGoodsTaxCodeEvent != null)
                    return ConfirmApplyCapitalGoodsTaxCodeEvent.Invoke(accNo, taxCode, isCapitalGoodsTaxCode);
            }
            return true;
        }

        private object DBValue(object o)
        {
            // Turns null into DBNull for optional text fields; an empty string is stored as it is.
            return o == null ? DBNull.Value : o;
        }

        #endregion
        #region API Properties

        public DataSet Data
        {
            get { return myData; }
        }

        public DataTable ARCNTable
        {
            get { return myCN.Table; }
        }

        public DataTable ARCNDTLTable
        {
            get { return myARCNDTL; }
        }

        public DataTable ARCNKnockOffTable
        {
            get { return myARCNKnockOff; }
        }

        public DataTable ARCNKnockOffDetailTable
        {
            get { return myARCNKnockOffDetail; }
        }

        public long DocKey
        {
            // The header key that NewDetail, ImportData and KnockOff stamp onto child rows.
            get { return Convert.ToInt64(myCN["DocKey"]); }
        }

        public DBInt64 GLTrxID
        {
            get { return Convert.ToDBInt64(myCN["GLTrxID"]); }
        }

        public string DocNo
        {
            get { return myCN["DocNo"].ToString(); }
            set {
                if (value == null || value.Length == 0)
                    throw new ArgumentException("DocNo is empty.");
                myCN["DocNo"] = value;
            }
        }

        public string DebtorCode
        {
            get { return myCN["DebtorCode"].ToString(); }
            // Writing a debtor runs the DebtorCode branch of ARCN_ColumnChanged, which reloads
            // currency, rates, inclusive tax, rounding method and every line's tax code.
            set {
                if (value == null || value.Length == 0)
                    throw new ArgumentException("DebtorCode is empty.");
                myCN["DebtorCode"] = value;
            }
        }

        public string JournalType
        {
            get { return myCN["JournalType"].ToString(); }
            set {
                if (value == null || value.Length == 0)
                    throw new ArgumentException("JournalType is empty.");
                myCN["JournalType"] = value;
            }
        }

        public object CNType
        {
            get { return myCN["CNType"]; }
            set { myCN["CNType"] = value; }
        }

        public string Ref
        {
            get { return myCN["Ref"].ToString(); }
            set { myCN["Ref"] = DBValue(value); }
        }

        public DateTime DocDate
        {
            get { return System.Convert.ToDateTime(myCN["DocDate"]); }
            // The time part is dropped. The DocDate branch then refreshes rates, may reset tax
            // codes, and clears TaxDate.
            set { myCN["DocDate"] = value.Date; }
        }

        public DBDateTime TaxDate
        {
            get { return Convert.ToDBDateTime(myCN["TaxDate"]); }
            // When tax types are in use, a TaxDate equal to DocDate is turned back into null by
            // the TaxDate branch.
            set {
                if (value.HasValue)
                    myCN["TaxDate"] = ((DateTime)value).Date;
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
                myCN["CurrencyCode"] = value;
            }
        }

        public decimal CurrencyRate
        {
            get { return Convert.ToDecimal(myCN["CurrencyRate"]); }
            // Rounded to currency-rate precision; the handler then refreshes line rates and
            // recomputes.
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
            // Stored as the enum's int value; the handler recalculates under the new method.
            set { myCN["RoundingMethod"] = (int)value; }
        }

        public decimal Total
        {
            // This and the other read-only totals below are written by CalculateMasterAmounts, and
            // their local figures by CalculateLocalSubTotalAndTax or the InvoiceBase steps.
            get { return Convert.ToDecimal(myCN["Total"]); }
        }

        public decimal LocalTotal
        {
            get { return Convert.ToDecimal(myCN["LocalTotal"]); }
        }

        public decimal Total2
        {
            get { return Convert.ToDecimal(myCN["Total2"]); }
        }

        public decimal LocalTotal2
        {
            get { return Convert.ToDecimal(myCN["LocalTotal2"]); }
        }

        public decimal ExTax
        {
            get { return Convert.ToDecimal(myCN["ExTax"]); }
        }

        public decimal LocalExTax
        {
            get { return Convert.ToDecimal(myCN["LocalExTax"]); }
        }

        public decimal Tax
        {
            get { return Convert.ToDecimal(myCN["Tax"]); }
        }

        public decimal LocalTax
        {
            get { return Convert.ToDecimal(myCN["LocalTax"]); }
        }

        public decimal TaxCurrencyTax
        {
            get { return Convert.ToDecimal(myCN["TaxCurrencyTax"]); }
        }

        public decimal NetTotal
        {
            get { return Convert.ToDecimal(myCN["NetTotal"]); }
        }

        public decimal LocalNetTotal
        {
            get { return Convert.ToDecimal(myCN["LocalNetTotal"]); }
            // Manual override of the local total for a foreign-currency note. Example:
            // LocalNetTotal 500 with LocalExTax 30 and LocalTax 30 gives LocalTotal 470 and
            // LocalTotal2 470. The next full recalculation replaces the override.
            set
            {
                if (CurrencyCode == myGeneralSetting.LocalCurrencyCode)
                    throw new ArgumentException("Cannot change local net total for local currency transaction.");

                myCN["LocalNetTotal"] = myDecimalSetting.RoundCurrency(value);
                myCN["LocalTotal"] = Convert.ToDecimal(myCN["LocalNetTotal"]) - Convert.ToDecimal(myCN["LocalExTax"]);
                myCN["LocalTotal2"] = Convert.ToDecimal(myCN["LocalNetTotal"]) - Convert.ToDecimal(myCN["LocalTax"]);
                // CalculateLocalSubTotal spreads the new LocalTotal2 across the lines first, and
                // CalculateNetAmount then rebuilds line net amounts from the result.
                CalculateLocalSubTotal();
                CalculateNetAmount();
            }
        }

        public decimal KnockOffAmt
        {
            // Kept equal to the sum of live knock-off rows by UpdateKnockOffAmt.
            get { return Convert.ToDecimal(myCN["KnockoffAmt"]); }
        }

        public decimal RefundAmt
        {
            get { return Convert.ToDecimal(myCN["RefundAmt"]); }
        }

        public bool Cancelled
        {
            get { return Convert.TextToBoolean(myCN["Cancelled"]); }
        }

        public bool IsJournal
        {
            get { return Convert.TextToBoolean(myCN["IsJournal"]); }
            // Flags are stored as text through BooleanToText and read back with TextToBoolean.
            set { myCN["IsJournal"] = Convert.BooleanToText(value); }
        }

        public object JEKey
        {
            get { return myCN["JEKey"]; }
        }

        public string Note
        {
            get { return myCN["Note"].ToString(); }
            set { myCN["Note"] = DBValue(value); }
        }

        public ExternalLink ExternalLink
        {
            // A new wrapper over the header row's ExternalLink column is created on every read.
            get { return new ExternalLink(myCN, "ExternalLink"); }
        }

        public DateTime LastModified
        {
            get { return System.Convert.ToDateTime(myCN["LastModified"]); }
        }

        public string LastModifiedUserID
        {
            get { return myCN["LastModifiedUserID"].ToString(); }
        }

        public DateTime CreatedTimeStamp
        {
            get { return System.Convert.ToDateTime(myCN["CreatedTimeStamp"]); }
        }

        public string CreatedUserID
        {
            get { return myCN["CreatedUserID"].ToString(); }
        }

        public string SourceType
        {
            get { return myCN["SourceType"].ToString(); }
            set { myCN["SourceType"] = DBValue(value); }
        }

        public object SourceKey
        {
            get { return myCN["SourceKey"]; }
            set { myCN["SourceKey"] = DBValue(value); }
        }

        public string RefNo2
        {
            get { return myCN["RefNo2"].ToString(); }
            set { myCN["RefNo2"] = DBValue(value); }
        }

        public string TaxDocNo
        {
            get { return myCN["TaxDocNo"].ToString(); }
            set { myCN["TaxDocNo"] = value; }
        }

        public string OurInvoiceNo
        {
            get { return myCN["OurInvoiceNo"].ToString(); }
            set { myCN["OurInvoiceNo"] = value; }
        }

        public string Reason
        {
            get { return myCN["Reason"].ToString(); }
            set { myCN["Reason"] = value; }
        }

        public bool InclusiveTax
        {
            get { return Convert.TextToBoolean(myCN["InclusiveTax"]); }
            set { myCN["InclusiveTax"] = Convert.BooleanToText(value); }
        }

        public decimal TaxableAmt
        {
            get { return Convert.ToDecimal(myCN["TaxableAmt"]); }
        }

        public decimal LocalTaxableAmt
        {
            get { return Convert.ToDecimal(myCN["LocalTaxableAmt"]); }
        }

        public decimal TaxCurrencyTaxableAmt
        {
            get { return Convert.ToDecimal(myCN["TaxCurrencyTaxableAmt"]); }
        }

        public DBInt64 GSTJEDocKey
        {
            get { return Convert.ToDBInt64(myCN["GSTJEDocKey"]); }
        }

        /// <summary>
        /// The journal entry of the note's SST payment; null when none is recorded (or the table
        /// has no SSTJEDocKey column: the command window adds it to its list).
        /// </summary>
        public DBInt64 SSTJEDocKey
        {
            get { return Convert.ToDBInt64(myCN.Table.Columns.Contains("SSTJEDocKey") ? myCN["SSTJEDocKey"] : DBNull.Value); }
        }

        public bool IsPastCN
        {
            // True when DocDate falls before the start of the current fiscal year.
            get { return this.DocDate.CompareTo(FiscalYear.GetOrCreate(myDBSetting).FiscalYearStartDate) < 0; }
        }

        public bool IsYTDCN
        {
            get
            {
                FiscalYear fYear = FiscalYear.GetOrCreate(myDBSetting);
                // True when DocDate falls inside the fiscal year but before ActualDataStartDate.
                return (this.DocDate.CompareTo(fYear.ActualDataStartDate) < 0 &&
                    this.DocDate.CompareTo(fYear.FiscalYearStartDate) >= 0);
            }
        }

        public bool IsAllowRunTaxType
        {
            get
            {
                // Dates are restricted only when the tax base currency is "MYR" and the registry
                // option reads zero. Every other configuration allows tax types.
                if (myTaxBaseCurrencyCode == "MYR")
                {
                    DBRegistry reg = DBRegistry.Create(myDBSetting);
                    if (reg.GetInt32(new CYDETOR.TelroNex.RegistryID.Misc.ApplyMalaysiaGSTLogicOption()) == 0)
                    {
                        string gstStartDateStr = reg.GetString(new GSTStartDate());
                        // An empty registry value falls back to a fixed default date in yyyyMMdd
                        // form.
                        if (gstStartDateStr == "") gstStartDateStr = new DateTime(2015, 4, 1).ToString("yyyyMMdd");
                        // Only the year and month digits are used and the day is forced to 1, so
                        // any date in the start month or later passes.
                        DateTime gstStartDate = new DateTime(Convert.ToInt32(gstStartDateStr.Substring(0, 4)), Convert.ToInt32(gstStartDateStr.Substring(4, 2)), 1);
                        // TaxDate takes precedence when set; otherwise DocDate is compared.
                        if (!TaxDate.HasValue)
                            return DocDate.CompareTo(gstStartDate) >= 0;
                        else
                            return System.Convert.ToDateTime((DateTime)TaxDate).CompareTo(gstStartDate) >= 0;
                    }
                }
                return true;
            }
        }

        public bool AutoValue
        {
            get { return myAutoValue; }
            // Only a change from false to true recomputes, catching up on edits made while it was
            // off.
            set {
                if (myAutoValue != value)
                {
                    myAutoValue = value;
                    if (value)
                        UpdateCreditNote();
                }
            }
        }

        public string DocNoFormat
        {
            get { return myDocNoFormat; }
            set { myDocNoFormat = value; }
        }

        public bool IsKIV
        {
            get { return myIsKIV; }
            set { myIsKIV = value; }
        }

        public ScriptObject ScriptObject
        {
            get {
                return myScriptObject;
            }
        }

        public GeneralSetting GeneralSetting
        {
            get {
                return myGeneralSetting;
            }
        }

        public DecimalSetting DecimalSetting
        {
            get {
                return myDecimalSetting;
            }
        }

        public UserAuthentication UserAuthentication
        {
            get {
                return myUserAuthentication;
            }
        }

        public bool HasGSTPayment
        {
            get {
                return myHasGSTPayment;
            }
        }

        public DataTable ReverseGSTPaymentTable
        {
            get {
                return myReverseGSTPaymentTable;
            }
        }

        /// <summary>
        /// True when the note's SST payment journal entry exists and is not cancelled (the same
        /// journal check as the GST payment's).
        /// </summary>
        public bool HasSSTPayment
        {
            get {
                // Checked once and cached, so later changes to SSTJEDocKey do not change the
                // answer for this entity.
                if (mySSTPaymentChecked == null)
                    mySSTPaymentChecked = SSTJEDocKey != DBNull.Value && ARCNDataAccess.Create(myDBSetting).HasGSTPayments((long)SSTJEDocKey);
                return mySSTPaymentChecked.Value;
            }
        }
        private bool? mySSTPaymentChecked;

        /// <summary>
        /// The journals reversing the SST payment, in the columns of the GST reversal table
        /// (SST reversal rows have no query in the project, so the table stays empty).
        /// </summary>
        public DataTable ReverseSSTPaymentTable
        {
            get {
                if (myReverseSSTPaymentTable == null)
                {
                    // Clone copies only the column layout of the GST reversal table, not its rows,
                    // before the two SST columns are added.
                    myReverseSSTPaymentTable = myReverseGSTPaymentTable != null ? myReverseGSTPaymentTable.Clone() : new DataTable("AppliedPayments");
                    myReverseSSTPaymentTable.Columns.Add("ReverseSSTPaymentDocKey", typeof(long));
                    myReverseSSTPaymentTable.Columns.Add("ReverseSSTPaymentDocNo", typeof(string));
                }
                return myReverseSSTPaymentTable;
            }
        }
        private DataTable myReverseSSTPaymentTable;

        #endregion
        #region Internal Methods
        private bool StrEq(string str1, string str2)
        {
            // Case-insensitive, so column names match whatever case the table uses.
            return string.Compare(str1, str2, true) == 0;
        }

        private void ARCN_ColumnChanging(object sender, DataColumnChangeEventArgs e)
        {
            // Runs before DocDate changes, comparing the stored date with the proposed one. Both
            // must be present and tax types in use. The flag stays set until the DocDate branch
            // consumes it.
            if (string.Compare(e.Column.ColumnName, "DocDate", true) == 0 &&
                e.Row["DocDate"] != null && e.Row["DocDate"] != DBNull.Value &&
                e.ProposedValue != null && e.ProposedValue != DBNull.Value &&
                myUseTaxType)
            {
                DateTime docDate = Convert.ToDateTime(e.Row["DocDate"]);
                DateTime proposedDate = Convert.ToDateTime(e.ProposedValue);
                myIsGSTZeroRateCrossDate = GSTHelper.IsGSTZeroRateCrossDate(myDBSetting, docDate, proposedDate);
            }
        }

        private void ARCN_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            // Each branch below writes back to the header row, and each such write runs this
            // handler again for that column. Recalculation therefore often happens through a
            // nested call rather than the branch itself.
            string columnName = e.Column.ColumnName;
            if (StrEq(columnName, "CurrencyRate"))
            {
                bool needUpdateCN = true;
                // When tax is reported in local currency, the tax rate mirrors the currency rate.
                // Writing ToTaxCurrencyRate runs its own branch, which recalculates, so the
                // recalculation here is skipped to avoid doing it twice.
                if (myTaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode)
                {
                    myCN["ToTaxCurrencyRate"] = CurrencyRate;
                    myCN.EndEdit();
                    needUpdateCN = false;
                }
                if (myAutoValue && needUpdateCN)
                    UpdateCreditNote();
                // Lines whose account is in local currency take the new CurrencyRate as their
                // ToAccountRate.
                SetLocalToAccountRate();
            }
            else if (StrEq(columnName, "ToTaxCurrencyRate"))
            {
                if (myAutoValue)
                    UpdateCreditNote();
            }
            else if (StrEq(columnName, "DebtorCode"))
            {
                string debtorCode = myCN["DebtorCode"].ToString();
                if (debtorCode.Length > 0)
                {
                    // The debtor's currency and its rate for the document date. Writing them runs
                    // the CurrencyCode and CurrencyRate branches in turn.
                    ARCNDebtorData data = ARCNDataAccess.Create(myDBSetting).GetDebtorData(debtorCode, DocDate);
                    myCN["CurrencyCode"] = data.CurrencyCode;
                    myCN["CurrencyRate"] = data.CurrencyRate;
                    if (myTaxBaseCurrencyCode != myGeneralSetting.LocalCurrencyCode)
                    {
                        Currency currencyObj = Currency.Create(myDBSetting);
                        // Sell rate when the tax base is "MYR", buy rate otherwise; DocDate,
                        // SetToAccountRate and the AccNo branch make the same choice.
                        myCN["ToTaxCurrencyRate"] = myTaxBaseCurrencyCode == "MYR" ?
                        currencyObj.GetBankSellCurrencyToCurrency(this.CurrencyCode, myTaxBaseCurrencyCode, this.DocDate) :
                        currencyObj.GetBankBuyCurrencyToCurrency(this.CurrencyCode, myTaxBaseCurrencyCode, this.DocDate);
                    }
                    if (myUseTaxType && IsAllowRunTaxType)
                        myCN["InclusiveTax"] = GetDebtorInclusiveTax(debtorCode);
                    // The rounding method is applied even when tax types are off; its write
                    // triggers a recalculation when AutoValue is on.
                    myCN["RoundingMethod"] = GetDebtorRoundingMethod(debtorCode);
                    myCN.EndEdit();
                    SetToAccountRate();
                }
                // Runs even for an empty debtor code, giving DBNull. Every line's tax code is then
                // derived again from the debtor or account.
                myMasterAccountTaxType = GetDebtorTaxType(debtorCode);
                UpdateAllDetailTaxType();
            }
            else if (StrEq(columnName, "DocDate"))
            {
                if (CurrencyCode != myGeneralSetting.LocalCurrencyCode)
                {
                    DateTime docDate = (DateTime)myCN["DocDate"];
                    // A new rate is looked up for the new date. A result of zero or less keeps the
                    // old CurrencyRate.
                    decimal currencyRate = myTaxBaseCurrencyCode == "MYR" ?
                        Currency.Create(myDBSetting).GetBankSellRate(CurrencyCode, docDate) :
                        Currency.Create(myDBSetting).GetBankBuyRate(CurrencyCode, docDate);
                    if (currencyRate > 0M)
                        myCN["CurrencyRate"] = currencyRate;
                    SetToAccountRate();
                }
                // The tax currency rate is refreshed the same way, only when tax is not reported
                // in local currency.
                if (myTaxBaseCurrencyCode != myGeneralSetting.LocalCurrencyCode)
                {
                    Currency currencyObj = Currency.Create(myDBSetting);
                    decimal taxCurrencyRate = myTaxBaseCurrencyCode == "MYR" ?
                        currencyObj.GetBankSellCurrencyToCurrency(this.CurrencyCode, myTaxBaseCurrencyCode, this.DocDate) :
                        currencyObj.GetBankBuyCurrencyToCurrency(this.CurrencyCode, myTaxBaseCurrencyCode, this.DocDate);
                    if (taxCurrencyRate > 0M)
                    {
                        myCN["ToTaxCurrencyRate"] = taxCurrencyRate;
                        myCN.EndEdit();
                    }
                }
                // Three outcomes. If the date left the tax period, every line code is cleared and
                // the clear flag is set. If the date returned after a clearing, default codes are
                // applied only when the user confirms. If a zero-rate boundary was crossed,
                // existing codes are re-mapped without defaulting. Both flags are reset either
                // way.
                if (myUseTaxType)
                {
                    if (!IsAllowRunTaxType)
                    {
                        // Each cleared code runs the detail handler's TaxType branch, which nulls
                        // the rate and recomputes when AutoValue is on.
                        foreach (DataRow row in myARCNDTL.Rows)
                            if (row.RowState != DataRowState.Deleted)
                            {
                                row["TaxType"] = DBNull.Value;
                                row.EndEdit();
                            }
                        myIsClearTaxType = true;
                    }
                    else
                        if (myIsClearTaxType || myIsGSTZeroRateCrossDate)
                        {
                            if ((myIsClearTaxType && ConfirmApplyDefaultTaxCode()) || !myIsClearTaxType)
                                UpdateAllDetailTaxType(myIsClearTaxType);
                            myIsClearTaxType = false;
                            myIsGSTZeroRateCrossDate = false;
                        }
                }
                // Every DocDate change clears TaxDate; this write runs the TaxDate branch in turn.
                myCN["TaxDate"] = DBNull.Value;
            }
            else if (StrEq(columnName, "InclusiveTax") || StrEq(columnName, "RoundingMethod"))
            {
                if (myAutoValue)
                    UpdateCreditNote();
            }
            else if (StrEq(columnName, "TaxDate"))
            {
                if (myUseTaxType)
                {
                    // A TaxDate equal to DocDate is stored as null, since a null TaxDate already
                    // means DocDate is used.
                    if (myCN["TaxDate"] != DBNull.Value)
                    {
                        if (System.Convert.ToDateTime(myCN["DocDate"]).CompareTo(System.Convert.ToDateTime(myCN["TaxDate"])) == 0)
                            myCN["TaxDate"] = DBNull.Value;
                    }
                    if (!IsAllowRunTaxType)
                    {
                        foreach (DataRow row in myARCNDTL.Rows)
                            if (row.RowState != DataRowState.Deleted)
                            {
                                row["TaxType"] = DBNull.Value;
                                row.EndEdit();
                            }
                        myIsClearTaxType = true;
                    }
                    else
                        if (myIsClearTaxType)
                        {
                            myIsClearTaxType = false;
                            if (ConfirmApplyDefaultTaxCode())
                                UpdateAllDetailTaxType();
                        }
                }
            }
            else if (StrEq(columnName, "CurrencyCode"))
            {
                // When the note is in the tax base currency, per-line local tax adjustments are
                // removed. The ColumnChanging handler keeps new ones from being entered in that
                // case.
                if (myUseTaxType && myTaxBaseCurrencyCode == CurrencyCode)
                {
                    foreach (DataRow row in myARCNDTL.Rows)
                        if (row.RowState != DataRowState.Deleted && row["LocalTaxAdjustment"] != DBNull.Value)
                        {
                            row["LocalTaxAdjustment"] = DBNull.Value;
                            row.EndEdit();
                        }
                }
            }
            ARCNMasterColumnChangedEventArgs ee = new ARCNMasterColumnChangedEventArgs(e.Column.ColumnName, this,
            myDBSetting);
            // The script hook runs after every header column change, including the nested ones
            // started by this handler's own writes.
            myScriptObject.RunMethod("OnMasterColumnChanged", new Type[] { ee.GetType() }, new object[] { ee });
        }

        private void ARCNDTL_ColumnChanging(object sender, DataColumnChangeEventArgs e)
        {
            // A non-null proposed adjustment is replaced by DBNull when the note's currency is the
            // tax base currency, so adjustments only exist on notes in another currency.
            if (string.Compare(e.Column.ColumnName, "LocalTaxAdjustment", true) == 0 &&
                e.ProposedValue != null && e.ProposedValue != DBNull.Value)
            {
                decimal localTaxAdjustment = Convert.ToDecimal(e.ProposedValue);
                if (myTaxBaseCurrencyCode == CurrencyCode)
                    e.ProposedValue = DBNull.Value;
            }
        }

        private void ARCNDTL_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            // Returns at once while UpdateCreditNote or an outer call of this handler is writing,
            // so only the outermost change recalculates. In that case the script hook is skipped
            // too.
            if (myColumnChanging)
                return;
            myColumnChanging = true;
            string columnName = e.Column.ColumnName;
            if (StrEq(columnName, "AccNo") || StrEq(columnName, "SupplyPurchase"))
            {
                if (StrEq(columnName, "AccNo"))
                {
                    string accNoDescription = "";
                    string accNoCurrencyRate = "";
                    // The description and currency are taken from the cached account lookup table
                    // by exact AccNo. An unknown account gives an empty description and an empty
                    // currency.
                    foreach (DataRow row in DefaultLookupEditBuilder.GetOrCreate(myDBSetting).NormalAccountLookupEditBuilder.GetDataTable().Rows)
                        if (row["AccNo"].Equals(e.Row["AccNo"].ToString()))
                        {
                            accNoDescription = row["Description"].ToString();
                            accNoCurrencyRate = row["CurrencyCode"].ToString();
                            break;
                        }
                    e.Row["Description"] = accNoDescription;
                    string cn1 = CurrencyCode;
                    decimal acc1Cur = 1M;

                    // Three cases. An account in the note's currency gets rate 1. An account in
                    // local currency gets CurrencyRate. Any other currency gets the bank cross
                    // rate, and a failed lookup keeps 1.
                    if (accNoCurrencyRate == cn1)
                        acc1Cur = 1M;
                    else
                        if (accNoCurrencyRate == myGeneralSetting.LocalCurrencyCode)
                            acc1Cur = CurrencyRate;
                        else
                            try
                            {
                                acc1Cur = myTaxBaseCurrencyCode == "MYR" ? Currency.Create(myDBSetting).GetBankSellCurrencyToCurrency(cn1, accNoCurrencyRate,
                                DocDate) : Currency.Create(myDBSetting).GetBankBuyCurrencyToCurrency(cn1, accNoCurrencyRate, DocDate);
                            }
                            catch (Exception)
                            {
                            }

                    e.Row["ToAccountRate"] = acc1Cur;
                }
                TaxSupplyPurchase supplyPurchase = TaxSupplyPurchase.Sale;
                if (e.Row["SupplyPurchase"].ToString() == "S")
                    supplyPurchase = TaxSupplyPurchase.Sale;
                else
                    supplyPurchase = TaxSupplyPurchase.Purchase;
                // Recomputed for both AccNo and SupplyPurchase changes, since either one changes
                // which account tax code applies.
                string taxCode = GetDetailTaxCode(e.Row["AccNo"].ToString(), supplyPurchase);
                if (myUseTaxType && IsAllowRunTaxType)
                {
                    // The guard is lifted around this write so the TaxType branch runs for it,
                    // with rate lookup, capital-goods check and recalculation, and is restored
                    // afterwards.
                    myColumnChanging = false;
                    if (taxCode.Length > 0)
                        e.Row["TaxType"] = taxCode;
                    else
                        e.Row["TaxType"] = DBNull.Value;
                    myColumnChanging = true;
                }
                e.Row.EndEdit();
            }
            else
                if (StrEq(columnName, "Seq") || StrEq(columnName, "TaxType")
                || StrEq(columnName, "TaxRate") || StrEq(columnName, "TaxableAmt")
                || StrEq(columnName, "TaxAdjustment") || StrEq(columnName, "LocalTaxAdjustment"))
                {
                    if (StrEq(columnName, "TaxType"))
                    {
                        if (e.Row["TaxType"].ToString().Length > 0)
                        {
                            // A rejected capital-goods code is cleared; that nested write is
                            // ignored by the guard. The rate lookup below then runs for the
                            // emptied code.
                            if (e.Row["AccNo"].ToString().Length > 0 &&
                                !ConfirmApplyCapitalGoodsTaxCode(e.Row["AccNo"].ToString(), e.Row["TaxType"].ToString()))
                                e.Row["TaxType"] = DBNull.Value;
                            try
                            {
                                TaxType taxTypeObj = TaxType.Create(myDBSetting);
                                // An unknown code gives a null rate instead of an exception.
                                e.Row["TaxRate"] = taxTypeObj.GetTaxTypeRate(e.Row["TaxType"].ToString());
                            }
                            catch (TaxTypeNotFoundException)
                            {
                                e.Row["TaxRate"] = DBNull.Value;
                            }
                        }
                        else
                            e.Row["TaxRate"] = DBNull.Value;
                        e.Row.EndEdit();
                    }
                    if (StrEq(columnName, "TaxRate"))
                    {
                        // A rate without a code is cleared, and a code marked zero-rate forces the
                        // rate to 0, whatever rate was typed.
                        if (e.Row["TaxType"] == DBNull.Value)
                        {
                            e.Row["TaxRate"] = DBNull.Value;
                            e.Row.EndEdit();
                        }
                        else
                            if (e.Row["TaxType"].ToString().Length > 0 && Convert.TextToBoolean(
                                myDBSetting.ExecuteScalar("Select IsZeroRate From TaxType Where TaxType=?",
                                e.Row["TaxType"].ToString())))
                            {
                                e.Row["TaxRate"] = 0M;
                                e.Row.EndEdit();
                            }
                    }
                    if (myAutoValue)
                    {
                        // A Seq change commits the row's edit first; the calculations that follow
                        // walk the lines in Seq order.
                        if (StrEq(columnName, "Seq"))
                            e.Row.EndEdit();
                        UpdateCreditNote();
                    }
                }
                else
                    if (StrEq(columnName, "Amount"))
                    {
                        // Each Amount change copies Amount into TaxableAmt, replacing any taxable
                        // amount entered before.
                        e.Row["TaxableAmt"] = Convert.ToDecimal(e.Row["Amount"]);
                        if (myAutoValue)
                            UpdateCreditNote();
                    }
                    else
                        if (StrEq(columnName, "Tax"))
                        {
                            // A Tax typed by hand is kept: CalculateTax is skipped and only the
                            // steps that follow it are run, in the same order as UpdateCreditNote.
                            if (myAutoValue)
                            {
                                CalculateSubTotal();
                                CalculateMasterAmounts();
                                if ((DocumentRoundingMethod)myCN["RoundingMethod"] == DocumentRoundingMethod.InvoiceBase)
                                {
                                    CalculateLocalTax();
                                    CalculateLocalSubTotal();
                                }
                                else
                                    CalculateLocalSubTotalAndTax();
                                CalculateLocalAndTaxCurrencyTaxableAmt();
                                CalculateNetAmount();
                            }
                        }
            // The guard is lowered before the script hook, so writes made by the script are
            // recalculated.
            myColumnChanging = false;
            ARCNDetailColumnChangedEventArgs ae = new ARCNDetailColumnChangedEventArgs(e.Column.ColumnName, this,
            e.Row,
            myDBSetting);
            myScriptObject.RunMethod("OnDetailColumnChanged", new Type[] { ae.GetType() }, new object[] { ae });
        }

        private DBString GetDebtorTaxType(string debtorCode)
        {
            // DBNull when no debtor row matches.
            object o = myDBSetting.ExecuteScalar("SELECT TaxType FROM Debtor WHERE AccNo=?", debtorCode);
            if (o != null)
                return Convert.ToDBString(o);
            else
                return DBNull.Value;
        }

        private string GetDebtorInclusiveTax(string debtorCode)
        {
            // "F" when no debtor row matches; a stored null yields an empty string.
            object o = myDBSetting.ExecuteScalar("SELECT InclusiveTax FROM Debtor WHERE AccNo=?", debtorCode);
            if (o != null)
                return o.ToString();
            else
                return "F";
        }

        private int GetDebtorRoundingMethod(string debtorCode)
        {
            // The debtor's own method wins unless it is null or -1; otherwise the registry default
            // is used. Both pass through GetLatestRoundingMethod.
            int rtnDocumentMethod = (int)DocumentRoundingMethod.ItemBaseExTax;
            object o = myDBSetting.ExecuteScalar("SELECT RoundingMethod FROM Debtor WHERE AccNo=?", debtorCode);
            if (o != null && o != DBNull.Value && (int)o != -1)
            {
                rtnDocumentMethod = DocumentHelper.GetLatestRoundingMethod((int)o);
            }
            else
            {
                DBRegistry registry = DBRegistry.Create(myDBSetting);
                BaseRegistryID registryID = new CYDETOR.TelroNex.RegistryID.Misc.DefaultDocumentRoundingMethod();
                rtnDocumentMethod = DocumentHelper.GetLatestRoundingMethod(registry.GetInt32(registryID));
            }
            return rtnDocumentMethod;
        }

        private string GetDetailTaxCode(string accNo, TaxSupplyPurchase taxSupplyPurchase)
        {
            // An empty code when tax types are off or the date is outside the tax period.
            if (!myUseTaxType || !IsAllowRunTaxType)
                return "";
            string taxCode = "";
            // Precedence: the debtor tax type for sales lines, then the account's output code
            // (sale) or input code (purchase), then the registry default when
            // UseDefaultTaxCodeInARAP is on.
            if (myMasterAccountTaxType.HasValue && taxSupplyPurchase == TaxSupplyPurchase.Sale)
            {
                taxCode = (string)myMasterAccountTaxType;
            }
            else
            {
                string accountTaxCode = string.Empty;
                if (accNo.Length > 0)
                {
                    string SQL = "";
                    if (taxSupplyPurchase == TaxSupplyPurchase.Sale)
                    {
                        SQL = "Select OutputTaxType From GLMast Where AccNo=?";
                    }
                    else
                    {
                        SQL = "Select InputTaxType From GLMast Where AccNo=?";
                    }
                    object o = myDBSetting.ExecuteScalar(SQL, accNo);
                    if (o != null)
                        accountTaxCode = o.ToString();
                }

                if (accountTaxCode.Length > 0)
                {
                    taxCode = accountTaxCode;
                }
                else if (DBRegistry.Create(myDBSetting).GetBoolean(new UseDefaultTaxCodeInARAP()))
                {
                    TaxType taxObj = TaxType.Create(myDBSetting);
                    string defaultTaxCode = "";
                    if (taxSupplyPurchase == TaxSupplyPurchase.Sale)
                    {
                        defaultTaxCode = taxObj.GetDefaultTaxType(TaxSupplyPurchase.Sale);
                    }
                    else
                    {
                        defaultTaxCode = taxObj.GetDefaultTaxType(TaxSupplyPurchase.Purchase);
                    }
                    taxCode = defaultTaxCode;
                }
            }

            // The chosen code is finally mapped for DocDate through GSTHelper. Example: a purchase
            // line whose account has no input code, with the default option off, passes an empty
            // string here.
            return GSTHelper.GetChangeDefaultTaxType(myDBSetting, DocDate, taxCode);
        }

        private void UpdateAllDetailTaxType()
        {
            UpdateAllDetailTaxType(true);
        }

        /// <summary>
        /// allowDefault true derives each line's code again from debtor or account, overwriting
        /// codes entered by hand. False only re-maps each current code for the date and writes just
        /// the lines whose code changes.
        /// </summary>
        private void UpdateAllDetailTaxType(bool allowDefault)
        {
            if (!myUseTaxType || !IsAllowRunTaxType)
                return;
            TaxSupplyPurchase supplyPurchase = TaxSupplyPurchase.Sale;
            foreach (DataRow row in myARCNDTL.Rows)
                if (row.RowState != DataRowState.Deleted)
                {
                    if (row["SupplyPurchase"].ToString() == "S")
                        supplyPurchase = TaxSupplyPurchase.Sale;
                    else
                        supplyPurchase = TaxSupplyPurchase.Purchase;
                    string taxCode = string.Empty;
                    if (allowDefault)
                        taxCode = GetDetailTaxCode(row["AccNo"].ToString(), supplyPurchase);
                    else
                        taxCode = GSTHelper.GetChangeDefaultTaxType(myDBSetting, DocDate, row["TaxType"].ToString());
                    if (allowDefault || (!allowDefault && !taxCode.Equals(row["TaxType"].ToString())))
                    {
                        if (taxCode.Length > 0)
                            row["TaxType"] = taxCode;
                        else
                            row["TaxType"] = DBNull.Value;
                        // Each write runs the detail handler's TaxType branch, which refreshes the
                        // rate and recomputes per line when AutoValue is on.
                        row.EndEdit();
                    }
                }
        }

        private void ARCNDTL_RowDeleted(object sender, DataRowChangeEventArgs e)
        {
            // Skipped when the header row itself is deleted, so deleting the whole note does not
            // recompute for each removed line.
            if (myCN.RowState == DataRowState.Deleted)
                return;
            if (myAutoValue)
                UpdateCreditNote();
        }

        private void ARCNDTL_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            // Only an Add is handled. An empty derived code leaves any TaxType already on the row
            // in place.
            if (e.Action == DataRowAction.Add)
            {
                TaxSupplyPurchase supplyPurchase = TaxSupplyPurchase.Sale;
                if (e.Row["SupplyPurchase"].ToString() == "S")
                    supplyPurchase = TaxSupplyPurchase.Sale;
                else
                    supplyPurchase = TaxSupplyPurchase.Purchase;

                string taxCode = GetDetailTaxCode(e.Row["AccNo"].ToString(), supplyPurchase);
                if (taxCode != "")
                    e.Row["TaxType"] = taxCode;
                e.Row.EndEdit();

                ARCNNewDetailEventArgs ee = new ARCNNewDetailEventArgs(this, e.Row,
                myDBSetting);
                myScriptObject.RunMethod("OnNewDetail", new Type[] { ee.GetType() }, new object[] { ee });
            }
        }

        private void UpdateCreditNote()
        {
            // Order matters. Line tax comes first because inclusive sub-totals subtract it. Header
            // totals follow because the InvoiceBase steps read the header LocalTax and
            // LocalTotal2. Net amounts come last because they combine the sub-totals and taxes.
            // The guard keeps these row writes from re-entering the detail handler.
            myColumnChanging = true;
            CalculateTax();
            CalculateSubTotal();
            CalculateMasterAmounts();
            // InvoiceBase fits line figures to the header totals. Every other method builds line
            // figures with running rounding and then overwrites the header local totals and
            // TaxCurrencyTax from them.
            if ((DocumentRoundingMethod)myCN["RoundingMethod"] == DocumentRoundingMethod.InvoiceBase)
            {
                CalculateLocalTax();
                CalculateLocalSubTotal();
            }
            else
                CalculateLocalSubTotalAndTax();
            CalculateLocalAndTaxCurrencyTaxableAmt();
            CalculateNetAmount();
            myColumnChanging = false;
        }

        private void CalculateTax()
        {
            // A DataView over the table shows only current rows by default, so deleted lines are
            // skipped.
            DataView view = new DataView(myARCNDTL);
            view.Sort = "Seq";

            TaxType.Create(myDBSetting);
            decimal unSavedTax = 0M, savedTax = 0M;
            bool inclusiveTax = this.InclusiveTax;
            DocumentRoundingMethod roundingMethod = (DocumentRoundingMethod)myCN["RoundingMethod"];
            foreach (DataRowView drv in view)
            {
                // Lines without a tax code get zero tax and do not touch the running total.
                if (drv["TaxType"].ToString().Length == 0)
                {
                    drv["Tax"] = 0;
                    continue;
                }
                decimal taxableAmt = Convert.ToDecimal(drv["TaxableAmt"]);
                decimal taxRate = Convert.ToDecimal(drv["TaxRate"]);
                decimal unsaveRow = 0;
                // Inclusive: TaxableAmt × rate / (100 + rate). Exclusive: TaxableAmt × rate / 100.
                // Example: 106 inclusive at 6 gives 6, and 100 exclusive at 6 gives 6.
                // TaxAdjustment is then added.
                if (inclusiveTax)
                    unsaveRow = taxableAmt * taxRate / (100M + taxRate);
                else
                    unsaveRow = taxableAmt * taxRate / 100M;
                unsaveRow = unsaveRow + Convert.ToDecimal(drv["TaxAdjustment"]);

                // DetailBase and TaxableAmountBase round each line on its own. The other methods
                // round the running total and give each line the increase. Example with
                // two-decimal rounding: three lines of 0.333 give 0.33, 0.34, 0.33, totalling
                // 1.00.
                if (roundingMethod == DocumentRoundingMethod.DetailBase ||
                    roundingMethod == DocumentRoundingMethod.TaxableAmountBase)
                {
                    drv["Tax"] = myDecimalSetting.RoundCurrency(unsaveRow);
                }
                else
                {
                    unSavedTax += unsaveRow;
                    decimal currentSavedTax = myDecimalSetting.RoundCurrency(unSavedTax);
                    drv["Tax"] = currentSavedTax - savedTax;
                    savedTax = currentSavedTax;
                }
            }
            // Writes through a DataRowView leave the rows in edit; this loop commits them.
            foreach (object drv in view)
                ((DataRowView)drv).EndEdit();
        }

        private void CalculateSubTotal()
        {
            TaxType.Create(myDBSetting);
            bool inclusiveTax = this.InclusiveTax;
            foreach (DataRow row in myARCNDTL.Rows)
                if (row.RowState != DataRowState.Deleted)
                {
                    string taxCode = row["TaxType"].ToString();
                    decimal amt = Convert.ToDecimal(row["Amount"]);
                    // No code: SubTotal equals Amount. Inclusive: Amount minus Tax. Example:
                    // Amount 106 with Tax 6 gives 100. Exclusive: Amount.
                    if (taxCode.Length == 0)
                        row["SubTotal"] = amt;
                    else
                        row["SubTotal"] = inclusiveTax ? amt - Convert.ToDecimal(row["Tax"]) : amt;
                    row.EndEdit();
                }
        }

        private void CalculateMasterAmounts()
        {
            decimal currencyRate = Convert.ToDecimal(myCN["CurrencyRate"]);
            decimal localToTaxCurrencyAccountRate;
            decimal toTaxCurrencyRate = Convert.ToDecimal(myCN["ToTaxCurrencyRate"]);

            // When tax is reported in local currency, tax is converted with ToTaxCurrencyRate,
            // which the CurrencyRate branch keeps equal to CurrencyRate; otherwise CurrencyRate is
            // used.
            if (myTaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode)
            {
                localToTaxCurrencyAccountRate = Convert.ToDecimal(myCN["ToTaxCurrencyRate"]);
            }
            else
            {
                localToTaxCurrencyAccountRate = currencyRate;
            }

            TaxType taxTypeObj = TaxType.Create(myDBSetting);
            bool inclusiveTax = this.InclusiveTax;
            decimal total = 0M, total2 = 0M, tax = 0M, exTax = 0M;
            decimal unsavedTaxableAmt = 0M;
            decimal localTaxAdjustment = 0M;
            decimal taxCurrencyTaxAdjustment = 0M;
            DocumentRoundingMethod roundingMethod = (DocumentRoundingMethod)myCN["RoundingMethod"];
            foreach (DataRow row in myARCNDTL.Rows)
                if (row.RowState != DataRowState.Deleted)
                {
                    decimal taxRate = Convert.ToDecimal(row["TaxRate"]);
                    // ExTax collects tax only on exclusive notes; for inclusive notes it stays 0.
                    if (!inclusiveTax)
                        exTax += Convert.ToDecimal(row["Tax"]);
                    total += Convert.ToDecimal(row["Amount"]);
                    total2 += Convert.ToDecimal(row["SubTotal"]);
                    tax += Convert.ToDecimal(row["Tax"]);

                    // LocalTaxAdjustment feeds two totals. One applies when tax is local and the
                    // note is foreign; the other applies whenever the note's currency differs from
                    // the tax base.
                    if (myTaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode && myTaxBaseCurrencyCode != CurrencyCode)
                        taxCurrencyTaxAdjustment += Convert.ToDecimal(row["LocalTaxAdjustment"]);
                    if (myTaxBaseCurrencyCode != CurrencyCode)
                        localTaxAdjustment += Convert.ToDecimal(row["LocalTaxAdjustment"]);

                    decimal taxableAmount = Convert.ToDecimal(row["TaxableAmt"]);
                    TaxRecord record = taxTypeObj.CalcTaxAmount(taxRate, taxableAmount, inclusiveTax);
                    // Only lines with non-zero unrounded tax count toward TaxableAmt. They count
                    // as a rounded or unrounded taxable amount depending on the method, and the
                    // sum is rounded once below.
                    if (record.UnroundedTaxAmount != 0M)
                        if (roundingMethod == DocumentRoundingMethod.DetailBase ||
                            roundingMethod == DocumentRoundingMethod.TaxableAmountBase)
                            unsavedTaxableAmt += record.TaxableAmount;
                        else
                            unsavedTaxableAmt += record.UnroundedTaxableAmount;
                }
            // Example: Total2 100 and Tax 6 at CurrencyRate 4 with the same tax rate give NetTotal
            // 106, LocalNetTotal 424 and LocalTotal2 424 − 24 = 400.
            decimal netTotal = total2 + tax;
            myCN["Total"] = total;
            myCN["Total2"] = total2;
            myCN["TaxableAmt"] = myDecimalSetting.RoundCurrency(unsavedTaxableAmt);
            myCN["Tax"] = tax;
            myCN["ExTax"] = exTax;
            myCN["NetTotal"] = netTotal;
            myCN["LocalTaxableAmt"] = myDecimalSetting.RoundCurrency(unsavedTaxableAmt * localToTaxCurrencyAccountRate);
            myCN["LocalTax"] = myDecimalSetting.RoundCurrency(tax * localToTaxCurrencyAccountRate + taxCurrencyTaxAdjustment);
            myCN["LocalExTax"] = myDecimalSetting.RoundCurrency(exTax * localToTaxCurrencyAccountRate + taxCurrencyTaxAdjustment);
            myCN["LocalNetTotal"] = myDecimalSetting.RoundCurrency(total2 * currencyRate +
                (tax * localToTaxCurrencyAccountRate + taxCurrencyTaxAdjustment));
            myCN["LocalTotal"] = Convert.ToDecimal(myCN["LocalNetTotal"]) - Convert.ToDecimal(myCN["LocalExTax"]);
            myCN["LocalTotal2"] = Convert.ToDecimal(myCN["LocalNetTotal"]) - Convert.ToDecimal(myCN["LocalTax"]);
            myCN["TaxCurrencyTaxableAmt"] = myDecimalSetting.RoundCurrency(unsavedTaxableAmt * toTaxCurrencyRate);
            myCN["TaxCurrencyTax"] = myDecimalSetting.RoundCurrency(
                tax * toTaxCurrencyRate + localTaxAdjustment);
            myCN.EndEdit();
        }

        private void CalculateLocalTax()
        {
            // The value read from ToTaxCurrencyRate is used below for the tax currency amounts
            // when tax is not local.
            decimal currencyRate = Convert.ToDecimal(myCN["ToTaxCurrencyRate"]);
            decimal localToTaxCurrencyAccountRate;
            if (myTaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode)
            {
                localToTaxCurrencyAccountRate = Convert.ToDecimal(myCN["ToTaxCurrencyRate"]);
            }
            else
            {
                localToTaxCurrencyAccountRate = Convert.ToDecimal(myCN["CurrencyRate"]);
            }

            DataView view = new DataView(myARCNDTL);
            view.Sort = "Seq";

            int lastValueIndex = -1;
            // Finds the last line in Seq order that has a tax code; -1 when there is none, in
            // which case every line is rounded normally.
            for (int c = view.Count - 1; c >= 0; c--)
                if (view[c]["TaxType"] != DBNull.Value)
                {
                    lastValueIndex = c;
                    break;
                }

            TaxType.Create(myDBSetting);
            decimal unsavedLocalTax = 0M, savedLocalTax = 0M, unsavedTaxCurTax = 0M, savedTaxCurTax = 0M;

            for (int c = 0; c < view.Count; c++)
            {
                DataRowView drv = view[c];
                decimal tmpLocalTax = Convert.ToDecimal(drv["Tax"]) * localToTaxCurrencyAccountRate +
                    (myTaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode && myTaxBaseCurrencyCode != CurrencyCode ? Convert.ToDecimal(drv["LocalTaxAdjustment"]) : 0);
                decimal tmpTaxCurTax = 0;

                unsavedLocalTax += tmpLocalTax;
                decimal currentSavedLocalTax;
                if (c == lastValueIndex)
                    currentSavedLocalTax = Convert.ToDecimal(myCN["LocalTax"]);
                else
                    currentSavedLocalTax = myDecimalSetting.RoundCurrency(unsavedLocalTax);
                // When tax is local, tax currency tax equals the line's local tax. Otherwise it
                // has its own running rounding.
                if (myTaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode)
                {
                    tmpTaxCurTax = currentSavedLocalTax - savedLocalTax;
                }
                else
                {
                    tmpTaxCurTax = CalcRoundedValue(ref unsavedTaxCurTax, ref savedTaxCurTax,
                        Convert.ToDecimal(drv["Tax"]) * currencyRate +
                        (myTaxBaseCurrencyCode != CurrencyCode ? Convert.ToDecimal(drv["LocalTaxAdjustment"]) : 0M));
                }
                drv["LocalTax"] = currentSavedLocalTax - savedLocalTax;
                drv["TaxCurrencyTax"] = tmpTaxCurTax;
                savedLocalTax = currentSavedLocalTax;
            }
            foreach (object drv in view)
                ((DataRowView)drv).EndEdit();
        }

        private void CalculateLocalSubTotal()
        {
            decimal currencyRate = Convert.ToDecimal(myCN["CurrencyRate"]);
            DataView view = new DataView(myARCNDTL);
            view.Sort = "Seq";

            // The header LocalTotal2 is the target that the rounded line local sub-totals must add
            // up to.
            decimal remainMasterNetTotal = Convert.ToDecimal(myCN["LocalTotal2"]);
            foreach (DataRowView drv in view)
            {
                // Each line is converted and rounded alone. Example: three lines of 33.333 at rate
                // 3 give 100.00 each, summing to 300.00 against the header; any remainder is
                // handled below.
                decimal localTotal = myDecimalSetting.RoundCurrency(Convert.ToDecimal(drv["SubTotal"]) * currencyRate);
                drv["LocalSubTotal"] = localTotal;
                remainMasterNetTotal -= localTotal;
            }

            for (int c = view.Count - 1; c >= 0; c--)
            {
                if (remainMasterNetTotal == 0M)
                    break;
                DataRowView drv = view[c];
                decimal detailLocalTotal = Convert.ToDecimal(drv["LocalSubTotal"]);
                if (detailLocalTotal == 0M)
                    continue;
                decimal newValue = detailLocalTotal + remainMasterNetTotal;
                // A line never changes sign. Example: line −5 with remainder +8 becomes 0 and
                // carries 3 to earlier lines.
                if (detailLocalTotal < 0M && newValue > 0M || detailLocalTotal > 0M && newValue < 0M)
                {
                    remainMasterNetTotal = newValue;
                    newValue = 0M;
                }
                else
                {
                    remainMasterNetTotal = 0M;
                }
                drv["LocalSubTotal"] = newValue;
            }

            // Whatever is still left goes onto the last line with a non-zero SubTotal, this time
            // without the sign rule.
            if (remainMasterNetTotal != 0M)
                for (int c = view.Count - 1; c >= 0; c--)
                {
                    DataRowView drv = view[c];
                    if (Convert.ToDecimal(drv["SubTotal"]) == 0M)
                        continue;
                    decimal detailLocalTotal = Convert.ToDecimal(drv["LocalSubTotal"]);
                    drv["LocalSubTotal"] = detailLocalTotal + remainMasterNetTotal;
                    break;
                }

            foreach (object drv in view)
                ((DataRowView)drv).EndEdit();
        }

        private void CalculateNetAmount()
        {
            decimal currencyRate = Convert.ToDecimal(myCN["CurrencyRate"]);
            DataView view = new DataView(myARCNDTL);
            view.Sort = "Seq";

            decimal savedNegativeNetAmount = 0M, savedNegativeLocalNetAmount = 0M;

            foreach (DataRowView drv in view)
            {
                // NetAmount is SubTotal plus Tax, and LocalNetAmount is LocalSubTotal plus
                // LocalTax, before any offsetting.
                drv["NetAmount"] = Convert.ToDecimal(drv["SubTotal"]) + Convert.ToDecimal(drv["Tax"]);
                drv["LocalNetAmount"] = Convert.ToDecimal(drv["LocalSubTotal"]) + Convert.ToDecimal(drv["LocalTax"]);
            }

            DocumentRoundingMethod roundingMethod = (DocumentRoundingMethod)myCN["RoundingMethod"];
            // Each negative line is then offset against positive lines in Seq order. Example:
            // lines +100 and −30 end as +70 and 0.
            for (int c = 0; c < view.Count; c++)
            {
                DataRowView drv = view[c];
                decimal drvNetAmount = Convert.ToDecimal(drv["NetAmount"]);
                decimal drvLocalNetAmount = Convert.ToDecimal(drv["LocalNetAmount"]);
                if (drvNetAmount >= 0M)
                    continue;
                for (int i = 0; i < view.Count; i++)
                {
                    DataRowView cndView = view[i];
                    decimal cndNetAmount = Convert.ToDecimal(cndView["NetAmount"]);
                    decimal cndLocalNetAmount = Convert.ToDecimal(cndView["LocalNetAmount"]);
                    if (cndNetAmount <= 0M)
                        continue;

                    // The amount moved is the smaller of the negative line's size and the positive
                    // line's value.
                    decimal avilCrnNetAmount = -drvNetAmount <= cndNetAmount ?
                        -drvNetAmount : cndNetAmount;
                    decimal avilCrnLocalNetAmount = 0M;
                    // For these three methods the local part is converted and rounded per offset.
                    // Other methods share one running rounding across all offsets of the call.
                    switch (roundingMethod)
                    {
                        case DocumentRoundingMethod.InvoiceBase:
                        case DocumentRoundingMethod.DetailBase:
                        case DocumentRoundingMethod.TaxableAmountBase:
                            avilCrnLocalNetAmount = myDecimalSetting.RoundCurrency(avilCrnNetAmount * currencyRate);
                            break;
                        default:
                            avilCrnLocalNetAmount = CalcRoundedValue(ref savedNegativeNetAmount,
                                ref savedNegativeLocalNetAmount, avilCrnNetAmount * currencyRate);
                            break;
                    }
                    // When the negative line is fully cleared, its local part is set to exactly
                    // the negative local amount so it also reaches zero.
                    if (drvNetAmount + avilCrnNetAmount == 0)
                        avilCrnLocalNetAmount = -drvLocalNetAmount;
                    // An offset is skipped when it would empty the positive line's amount but
                    // leave a local remainder. Example: positive 30 with local 120.01 against an
                    // offset of 30 with local 120.00 is skipped.
                    if (! (cndNetAmount - avilCrnNetAmount == 0 &&
                        cndLocalNetAmount - avilCrnLocalNetAmount != 0))
                    {
                        drvNetAmount += avilCrnNetAmount; drvLocalNetAmount += avilCrnLocalNetAmount;
                        if (cndNetAmount - avilCrnNetAmount == 0)
                            cndView["NetAmount"] = 0;
                        else
                            cndView["NetAmount"] = cndNetAmount - avilCrnNetAmount;

                        if (cndLocalNetAmount - avilCrnLocalNetAmount == 0)
                            cndView["LocalNetAmount"] = 0;
                        else
                            cndView["LocalNetAmount"] = cndLocalNetAmount - avilCrnLocalNetAmount;
                    }
                }
                // A zero result is stored as a plain 0 rather than a zero carrying decimal places.
                drv["NetAmount"] = drvNetAmount == 0M ? 0M : drvNetAmount;
                drv["LocalNetAmount"] = drvLocalNetAmount == 0M ? 0M : drvLocalNetAmount;
            }

            foreach (object drv in view)
                ((DataRowView)drv).EndEdit();
        }

        private void CalculateLocalSubTotalAndTax()
        {
            decimal currencyRate = Convert.ToDecimal(myCN["CurrencyRate"]);
            decimal localToTaxCurrencyAccountRate;
            decimal toTaxCurrencyRate = Convert.ToDecimal(myCN["ToTaxCurrencyRate"]);
            if (myTaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode)
            {
                localToTaxCurrencyAccountRate = Convert.ToDecimal(myCN["ToTaxCurrencyRate"]);
            }
            else
            {
                localToTaxCurrencyAccountRate = Convert.ToDecimal(myCN["CurrencyRate"]);
            }

            TaxType.Create(myDBSetting);
            bool inclusiveTax = this.InclusiveTax;
            DataView view = new DataView(myARCNDTL);
            view.Sort = "Seq";
            decimal totalLocalSubTotal = 0M, totalLocalTax = 0M, unsavedExTax = 0M;
            decimal unsavedNetTotal = 0M, savedNetTotal = 0M;
            decimal unsavedBaseExTax = 0M, savedBaseExTax = 0M;
            decimal unsavedLocalTax = 0M, savedLocalTax = 0M;
            decimal totalTaxCurTax = 0M;
            decimal unsavedTaxCurTax = 0M, savedTaxCurTax = 0M;

            DocumentRoundingMethod roundingMethod = (DocumentRoundingMethod)myCN["RoundingMethod"];
            // Pre-pass for the methods not listed: it adds every line's converted amount (less tax
            // when inclusive and not ItemBase) to the local-tax accumulator. The rounded line
            // values are discarded; only the accumulator's state carries into the default case
            // below.
            if (roundingMethod != DocumentRoundingMethod.DetailBase &&
                roundingMethod != DocumentRoundingMethod.TaxableAmountBase &&
                roundingMethod != DocumentRoundingMethod.BillBase)
                for (int c = 0; c < view.Count; c++)
                {
                    DataRow row = view[c].Row;
                    decimal tmpMasterNetAmount = Convert.ToDecimal(row["Amount"]);
                    if (roundingMethod != DocumentRoundingMethod.ItemBase && inclusiveTax)
                    {
                        decimal tmpTax = Convert.ToDecimal(row["Tax"]);
                        tmpMasterNetAmount -= tmpTax;
                    }
                    CalcRoundedValue(ref unsavedLocalTax, ref savedLocalTax,
                        tmpMasterNetAmount * currencyRate);
                }

            for (int c = 0; c < view.Count; c++)
            {
                DataRow row = view[c].Row;
                decimal itemAmount = Convert.ToDecimal(row["Amount"]);
                decimal itemGSTAmount = Convert.ToDecimal(row["Tax"]);

                // DetailBase and TaxableAmountBase reset the accumulators for every line, so each
                // line is rounded alone with no carry from the lines before it.
                if (roundingMethod == DocumentRoundingMethod.DetailBase ||
                    roundingMethod == DocumentRoundingMethod.TaxableAmountBase)
                {
                    unsavedNetTotal = 0M;
                    savedNetTotal = 0M;
                    unsavedBaseExTax = 0M;
                    savedBaseExTax = 0M;
                    unsavedTaxCurTax = 0M;
                    savedTaxCurTax = 0M;
                }

                // The line's local net amount comes from running rounding of Amount ×
                // CurrencyRate.
                decimal netAmount = CalcRoundedValue(ref unsavedNetTotal,
                    ref savedNetTotal, (itemAmount) * currencyRate);
                decimal localTax = 0M;

                switch (roundingMethod)
                {
                    case DocumentRoundingMethod.BillBase:
                    case DocumentRoundingMethod.DetailBase:
                    case DocumentRoundingMethod.TaxableAmountBase:
                        // TaxableAmountBase inclusive: the ex-tax part is fed in first and then
                        // the tax, so local tax = round(ex-tax + tax) − round(ex-tax). Example at
                        // rate 1: 94.3396 gives 94.34, then 100.0000 gives 100.00, so the tax is
                        // 5.66.
                        if (roundingMethod == DocumentRoundingMethod.TaxableAmountBase && inclusiveTax)
                        {
                            CalcRoundedValue(ref unsavedBaseExTax,
                                ref savedBaseExTax, (itemAmount - itemGSTAmount) * currencyRate);
                            localTax = CalcRoundedValue(ref unsavedBaseExTax,
                                ref savedBaseExTax, itemGSTAmount * localToTaxCurrencyAccountRate +
                                (myTaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode && myTaxBaseCurrencyCode != CurrencyCode ?
                                Convert.ToDecimal(row["LocalTaxAdjustment"]) : 0M));
                        }
                        else
                            localTax = CalcRoundedValue(ref unsavedNetTotal,
                                ref savedNetTotal, itemGSTAmount * localToTaxCurrencyAccountRate +
                                (myTaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode && myTaxBaseCurrencyCode != CurrencyCode ?
                                Convert.ToDecimal(row["LocalTaxAdjustment"]) : 0M));
                        break;
                    default:
                        // Other methods continue the accumulator primed by the pre-pass, so each
                        // tax is rounded relative to the whole converted document amount.
                        localTax = CalcRoundedValue(ref unsavedLocalTax,
                            ref savedLocalTax, itemGSTAmount * localToTaxCurrencyAccountRate +
                            (myTaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode && myTaxBaseCurrencyCode != CurrencyCode ?
                            Convert.ToDecimal(row["LocalTaxAdjustment"]) : 0M));
                        break;
                }

                decimal taxCurTax = 0M;
                if (myTaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode)
                    taxCurTax = localTax;
                else
                    taxCurTax = CalcRoundedValue(ref unsavedTaxCurTax,
                        ref savedTaxCurTax, itemGSTAmount * toTaxCurrencyRate +
                        (myTaxBaseCurrencyCode != CurrencyCode ?
                        Convert.ToDecimal(row["LocalTaxAdjustment"]) : 0M));

                decimal localSubTotal;
                // Exclusive: the line's local tax adds to the header LocalExTax and the sub-total
                // is the net amount. Inclusive: the sub-total is net minus tax, and LocalExTax
                // stays 0.
                if (!inclusiveTax)
                {
                    unsavedExTax += localTax;
                    localSubTotal = netAmount;
                }
                else
                {
                    localSubTotal = netAmount - localTax;
                }
                // The three writes are grouped into one edit on the row.
                row.BeginEdit();
                row["LocalSubTotal"] = localSubTotal;
                row["LocalTax"] = localTax;
                row["TaxCurrencyTax"] = taxCurTax;
                row.EndEdit();
                totalLocalSubTotal += localSubTotal;
                totalLocalTax += localTax;
                totalTaxCurTax += taxCurTax;
            }

            // These header values replace the ones CalculateMasterAmounts just wrote, so the
            // header equals the sum of the line figures.
            myCN["LocalTax"] = totalLocalTax;
            myCN["LocalExTax"] = unsavedExTax;
            myCN["LocalNetTotal"] = totalLocalSubTotal + totalLocalTax;
            myCN["LocalTotal"] = Convert.ToDecimal(myCN["LocalNetTotal"]) - Convert.ToDecimal(myCN["LocalExTax"]);
            myCN["LocalTotal2"] = Convert.ToDecimal(myCN["LocalNetTotal"]) - Convert.ToDecimal(myCN["LocalTax"]);
            myCN["TaxCurrencyTax"] = totalTaxCurTax;
            myCN.EndEdit();
        }

        private decimal CalcRoundedValue(ref decimal accValue, ref decimal prevValue, decimal value)
        {
            // Running rounding: the value is added to the accumulator, the accumulated total is
            // rounded, and the increase over the previous rounded total is returned. Example with
            // two decimals: 0.004 three times returns 0, 0.01, 0. The results always add up to the
            // rounded accumulated total.
            accValue += value;
            decimal threshold = myDecimalSetting.RoundCurrency(accValue);
            decimal result = threshold - prevValue;
            prevValue = threshold;
            return result;
        }

        private void CalculateLocalAndTaxCurrencyTaxableAmt()
        {
            decimal currencyRate = Convert.ToDecimal(myCN["CurrencyRate"]);
            decimal localToTaxCurrencyAccountRate;
            decimal toTaxCurrencyRate = Convert.ToDecimal(myCN["ToTaxCurrencyRate"]);
            if (myTaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode)
            {
                localToTaxCurrencyAccountRate = Convert.ToDecimal(myCN["ToTaxCurrencyRate"]);
            }
            else
            {
                localToTaxCurrencyAccountRate = Convert.ToDecimal(myCN["CurrencyRate"]);
            }

            TaxType.Create(myDBSetting);
            bool inclusiveTax = this.InclusiveTax;
            DataView view = new DataView(myARCNDTL);
            view.Sort = "Seq";
            decimal unsavedLocalTaxableAmt = 0M;
            decimal unsavedTaxCurTaxableAmt = 0M;

            decimal savedLocalTotal = 0M;
            decimal savedTaxCurTotal = 0M;

            decimal unsavedSavedLocalTaxableAmt = 0M;
            decimal unsavedSavedTaxCurTaxableAmt = 0M;

            DocumentRoundingMethod roundingMethod = (DocumentRoundingMethod)myCN["RoundingMethod"];
            for (int c = 0; c < view.Count; c++)
            {
                DataRow row = view[c].Row;
                decimal localTaxableAmt = Convert.ToDecimal(row["TaxableAmt"]);
                decimal localTax = Convert.ToDecimal(row["LocalTax"]);
                decimal taxCurTax = Convert.ToDecimal(row["TaxCurrencyTax"]);

                // DetailBase and TaxableAmountBase round each line's conversion alone; the other
                // methods carry the rounding across lines.
                if (roundingMethod == DocumentRoundingMethod.DetailBase ||
                    roundingMethod == DocumentRoundingMethod.TaxableAmountBase)
                {
                    unsavedLocalTaxableAmt = 0M;
                    unsavedSavedLocalTaxableAmt = 0M;
                    unsavedTaxCurTaxableAmt = 0M;
                    unsavedSavedTaxCurTaxableAmt = 0M;
                }

                decimal localTaxable = CalcRoundedValue(ref unsavedLocalTaxableAmt,
                    ref unsavedSavedLocalTaxableAmt, localTaxableAmt * localToTaxCurrencyAccountRate);

                decimal taxCurTaxable = 0M;
                if (myTaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode)
                    taxCurTaxable = localTaxable;
                else
                    taxCurTaxable = CalcRoundedValue(ref unsavedTaxCurTaxableAmt,
                        ref unsavedSavedTaxCurTaxableAmt, localTaxableAmt * toTaxCurrencyRate);
                row.BeginEdit();
                row["LocalTaxableAmt"] = localTaxable;
                row["TaxCurrencyTaxableAmt"] = taxCurTaxable;
                row.EndEdit();
                // The line keeps its converted taxable amount, while the header total takes the
                // amount less the line's local or tax-currency tax on inclusive notes. These
                // header totals replace the ones CalculateMasterAmounts wrote.
                if (inclusiveTax)
                {
                    localTaxable = localTaxable - localTax;
                    taxCurTaxable = taxCurTaxable - taxCurTax;
                }
                savedLocalTotal += localTaxable;
                savedTaxCurTotal += taxCurTaxable;
            }
            myCN["LocalTaxableAmt"] = savedLocalTotal;
            myCN["TaxCurrencyTaxableAmt"] = savedTaxCurTotal;
            myCN.EndEdit();
        }

        private void SetToAccountRate()
        {
            // Called after DebtorCode and DocDate changes. Lines whose account is missing from the
            // lookup table, or has no currency, are left untouched.
            DataTable dt = DefaultLookupEditBuilder.GetOrCreate(myDBSetting).NormalAccountLookupEditBuilder.GetDataTable();
            foreach (DataRow row in ARCNDTLTable.Rows)
            {
                if (row.RowState != DataRowState.Deleted)
                {
                    string accNo = row["AccNo"].ToString();
                    string accNoCurrencyRate = "";
                    foreach (DataRow dtRow in dt.Rows)
                        if (dtRow["AccNo"].Equals(accNo))
                        {
                            accNoCurrencyRate = dtRow["CurrencyCode"].ToString();
                            break;
                        }
                    if (accNoCurrencyRate.Length != 0)
                    {
                        string currencyRate1 = this.CurrencyCode;
                        decimal row1Cur = 1;
                        // The same three-way rule as the AccNo branch: rate 1 for the note's
                        // currency, CurrencyRate for local currency, the bank cross rate
                        // otherwise. A failed lookup keeps 1.
                        if (accNoCurrencyRate == currencyRate1)
                        {
                            row1Cur = 1;
                        }
                        else
                            if (accNoCurrencyRate == myGeneralSetting.LocalCurrencyCode)
                            {
                                row1Cur = this.CurrencyRate;
                            }
                            else
                            {
                                try
                                {
                                    row1Cur = myTaxBaseCurrencyCode == "MYR" ? Currency.Create(myDBSetting).GetBankSellCurrencyToCurrency(currencyRate1,
                                    accNoCurrencyRate, this.DocDate) : Currency.Create(myDBSetting).GetBankBuyCurrencyToCurrency(currencyRate1, accNoCurrencyRate, this.DocDate);
                                }
                                catch (Exception)
                                {
                                }
                            }
                        // ToAccountRate is not one of the detail handler's recalculating columns,
                        // so this write runs only that handler's script hook.
                        row["ToAccountRate"] = row1Cur;
                        row.EndEdit();
                    }
                }
            }
        }

        private void SetLocalToAccountRate()
        {
            // Called after CurrencyRate changes. Only lines whose account is in local currency are
            // updated, and only when their rate differs from the new CurrencyRate.
            DataTable dt = DefaultLookupEditBuilder.GetOrCreate(myDBSetting).NormalAccountLookupEditBuilder.GetDataTable();
            foreach (DataRow row in ARCNDTLTable.Rows)
            {
                if (row.RowState != DataRowState.Deleted)
                {
                    string accNo = row["AccNo"].ToString();
                    string accNoCurrencyRate = "";
                    foreach (DataRow dtRow in dt.Rows)
                        if (dtRow["AccNo"].Equals(accNo))
                        {
                            accNoCurrencyRate = dtRow["CurrencyCode"].ToString();
                            break;
                        }

                    if (accNoCurrencyRate == myGeneralSetting.LocalCurrencyCode &&
                        Convert.ToDecimal(row["ToAccountRate"]) != this.CurrencyRate)
                    {
                        row["ToAccountRate"] = this.CurrencyRate;
                        row.EndEdit();
                    }
                }
            }
        }
        #endregion
    }
}
