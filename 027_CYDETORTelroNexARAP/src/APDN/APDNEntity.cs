/*
 * Wraps one APDN master row and its detail table from a DataSet, and keeps totals, local-currency
 * and tax-currency amounts, tax codes, due and aging dates, and exchange rates consistent as
 * columns change. The constructor subscribes to column and row events on both tables. Master
 * handlers react to creditor, date, term, rate, currency and tax-date changes. Detail handlers
 * pick tax codes and run UpdateDN, which calls the calculation steps in a fixed order: line tax,
 * subtotals, master totals, the local split, taxable amounts and net amounts. The myColumnChanging
 * flag stops the detail handler from reacting to writes the calculations make, and a counter
 * suppresses the capital goods confirmation while importing. A script object is called after each
 * master or detail column change and after each new detail row.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Tax;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.ARAP.APBadDebt;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.ARAP.APDN
{
    /// <summary>
    /// Wrap APDN data to provide a easy to use interface to interact with APDN data
    /// </summary>
    public class APDNEntity : BaseRecord
    {
        #region Private Members
        /// <summary>
        /// The whole DataSet passed to the constructor; the master row and the detail table are
        /// both taken from it, and Data returns it as is.
        /// </summary>
        private DataSet myData;
        /// <summary>
        /// The single master row, the first row of the "APDN" table; every master property reads
        /// and writes this row, and the calculations store document totals here.
        /// </summary>
        private DataRow myDN;
        /// <summary>
        /// Detail lines. Deleted rows stay in Rows until accepted, so each loop over Rows checks
        /// RowState, because reading a deleted row's current values throws.
        /// </summary>
        private DataTable myAPDNDTL;
        private DBSetting myDBSetting;
        /// <summary>
        /// When true, changes that affect amounts run UpdateDN; while false, amounts are left as
        /// they are until it is switched back on.
        /// </summary>
        private bool myAutoValue = true;
        private string myDocNoFormat = string.Empty;
        private bool myIsKIV = false;
        /// <summary>
        /// Read from the registry, falling back to the local currency code when empty; compared
        /// with the local and document currencies to choose which rate converts tax and whether
        /// LocalTaxAdjustment is used.
        /// </summary>
        private string myTaxBaseCurrencyCode;
        /// <summary>
        /// Registry flag read once in the constructor; when false, tax code defaulting, clearing
        /// and confirmation are all skipped.
        /// </summary>
        private bool myUseTaxType;
        /// <summary>
        /// The current creditor's own tax type, or null when it has none; purchase lines take it
        /// ahead of the GL account's input tax type, and it is reloaded when CreditorCode changes.
        /// </summary>
        private DBString myMasterAccountTaxType = (CYDETOR.Data.DBString)DBNull.Value;
        /// <summary>
        /// Script hooks are run through this object after master and detail column changes and
        /// after a new detail row is added.
        /// </summary>
        internal ScriptObject myScriptObject;
        private CYDETOR.TelroNex.Settings.GeneralSetting myGeneralSetting;
        private CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting;
        private CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;
        /// <summary>
        /// Set when tax codes were blanked, or would have been, because the document fell outside
        /// the allowed tax period; a later date change back into the period reapplies defaults,
        /// after confirmation, and resets it.
        /// </summary>
        private bool myIsClearTaxType = false;
        /// <summary>
        /// Set by APDN_ColumnChanging from the old and proposed DocDate, because the old value is
        /// gone once ColumnChanged runs; consumed and reset in the DocDate branch of
        /// APDN_ColumnChanged.
        /// </summary>
        private bool myIsGSTZeroRateCrossDate = false;
        // myColumnChanging is used to prevent recursive recalculation
        private bool myColumnChanging = false;
        // myApplyCapitalGoodsTaxCodeCounter is used to control when do not need to
        // show prompt message when changing tax code. User can disable it when running 
        // Make Bad Debt Recovery process.
        private int myApplyCapitalGoodsTaxCodeCounter = 0;
        /// <summary>
        /// Loaded once in the constructor for this DocKey with the "PD" argument; not refreshed
        /// when the document changes.
        /// </summary>
        private APBadDebtEntity myAPBadDebtEntity;
        /// <summary>
        /// Loaded once in the constructor for this DocKey and returned unchanged by
        /// APBadDebtRecoveryTable.
        /// </summary>
        private DataTable myAPBadDebtRecoveryTable;
        #endregion

        #region Events
        /// <summary>
        /// Raised by ConfirmApplyDefaultTaxCode; a true reply lets default tax codes be written
        /// back to every line.
        /// </summary>
        public event ConfirmApplyDefaultTaxCodeEventHandler ConfirmApplyDefaultTaxCodeEvent;

        /// <summary>
        /// Raised when a line's account and tax code disagree about capital goods; the reply
        /// decides whether the tax code is kept.
        /// </summary>
        public event ConfirmApplyCapitalGoodsTaxCodeEventHandler ConfirmApplyCapitalGoodsTaxCodeEvent;
        #endregion

        #region Constructors
        /// <summary>
        /// The DataSet must hold an "APDN" table with at least one row and an "APDNDTL" table; the
        /// base record is built on the same first master row that myDN refers to.
        /// </summary>
        internal APDNEntity(DataSet ds, DBSetting dbSetting)
            : base(ds.Tables["APDN"].Rows[0])
        {
            myData = ds;
            myDBSetting = dbSetting;
            // Settings objects are fetched per database setting and kept for the entity's
            // lifetime.
            myGeneralSetting = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(dbSetting);
            myDecimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(dbSetting);
            myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);
            myScriptObject = ScriptManager.CreateObject(dbSetting, "APDN");

            DBRegistry registry = DBRegistry.Create(dbSetting);
            myTaxBaseCurrencyCode = registry.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
            // An empty tax base currency in the registry means tax is kept in the local currency.
            if (myTaxBaseCurrencyCode.Length == 0)
            {
                myTaxBaseCurrencyCode = myGeneralSetting.LocalCurrencyCode;
            }
            myUseTaxType = registry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());

            myDN = ds.Tables["APDN"].Rows[0];
            myAPDNDTL = ds.Tables["APDNDTL"];

            // Handlers attach to the tables, not to this wrapper, so a change made directly on a
            // row fires them just like a change made through a property.
            myDN.Table.ColumnChanging += new DataColumnChangeEventHandler(APDN_ColumnChanging);
            myDN.Table.ColumnChanged += new DataColumnChangeEventHandler(APDN_ColumnChanged);
            myAPDNDTL.ColumnChanging += new DataColumnChangeEventHandler(APDNDTL_ColumnChanging);
            myAPDNDTL.ColumnChanged += new DataColumnChangeEventHandler(APDNDTL_ColumnChanged);
            myAPDNDTL.RowDeleted += new DataRowChangeEventHandler(APDNDTL_RowDeleted);
            myAPDNDTL.RowChanged += new DataRowChangeEventHandler(APDNDTL_RowChanged);

            // The creditor's tax type is loaded up front, since no CreditorCode change event has
            // run yet for a loaded document.
            myMasterAccountTaxType = GetCreditorTaxType(myRow["CreditorCode"].ToString());
            // A document already outside the allowed tax period starts with the clear flag set, so
            // the first date change that moves it into the period offers to apply default codes.
            if (myUseTaxType)
            {
                if (!IsAllowRunTaxType)
                {
                    myIsClearTaxType = true;
                }
            }
            // Bad debt data and recoveries are read once here and are not tied to later edits of
            // this entity.
            APBadDebtCommand apBadDebtCommand = APBadDebtCommand.Create(myDBSetting);
            myAPBadDebtEntity = apBadDebtCommand.LoadAPBadDebt(this.DocKey, "PD");

            APDNDataAccess dataAccess = APDNDataAccess.Create(myDBSetting);
            myAPBadDebtRecoveryTable = dataAccess.LoadBadDebtRecoverys(this.DocKey);
        }
        #endregion
        
        #region Public Members
        /// <summary>
        /// Return the DataSet that this APDN Entity is wrapping
        /// </summary>
        public DataSet Data
        {
            get { return myData; }
        }

        /// <summary>
        /// Return the DataTable that this APDN Entity is wrapping
        /// </summary>
        public DataTable APDNTable
        {
            get { return myDN.Table; }
        }

        /// <summary>
        /// Return APDN detail DataTable
        /// </summary>
        public DataTable APDNDTLTable
        {
            get { return myAPDNDTL; }
        }

        /// <summary>
        /// Return APBadDebtEntity
        /// </summary>
        public APBadDebtEntity APBadDebtEntity{
            get { return myAPBadDebtEntity; }
        }

        /// <summary>
        /// Return APBadDebtRecovery DataTable
        /// </summary>
        public DataTable APBadDebtRecoveryTable {
            get { return myAPBadDebtRecoveryTable; }
        }

        /// <summary>
        /// True when DocDate falls before the start of the current fiscal year.
        /// </summary>
        public bool IsPastDN
        {
            get
            {
                FiscalYear fiscalYear = FiscalYear.GetOrCreate(myDBSetting);
                return this.DocDate.CompareTo(fiscalYear.FiscalYearStartDate) < 0;
            }
        }

        /// <summary>
        /// True when DocDate lies on or after the fiscal year start but before the actual data
        /// start date.
        /// </summary>
        public bool IsYTDDN
        {
            get
            {
                FiscalYear fiscalYear = FiscalYear.GetOrCreate(myDBSetting);
                return this.DocDate.CompareTo(fiscalYear.ActualDataStartDate) < 0 &&
                    this.DocDate.CompareTo(fiscalYear.FiscalYearStartDate) >= 0;
            }
        }

        /// <summary>
        /// Allow that execute Tax Calculation or not.
        /// </summary>
        /// <remarks>For Malaysia GST only</remarks>
        public bool IsAllowRunTaxType
        {
            // Only restricts anything when the tax base currency is "MYR" and the registry option
            // reads 0; every other combination returns true.
            get
            {
                if (myTaxBaseCurrencyCode == "MYR")
                {
                    DBRegistry registry = DBRegistry.Create(myDBSetting);
                    if (registry.GetInt32(new CYDETOR.TelroNex.RegistryID.Misc.ApplyMalaysiaGSTLogicOption()) == 0)
                    {
                        string gstStartDate = registry.GetString(new CYDETOR.TelroNex.RegistryID.Misc.GSTStartDate());
                        // When the registry has no start date, a fixed built-in date in yyyyMMdd
                        // form is used instead.
                        if (gstStartDate == "")
                        {
                            gstStartDate = new DateTime(2015, 4, 1).ToString("yyyyMMdd");
                        }
                        // Only the year and month are taken, and the day is forced to 1, so a date
                        // anywhere in the start month passes; a stored string shorter than six
                        // characters makes Substring throw.
                        DateTime gstDate = new DateTime(Convert.ToInt32(gstStartDate.Substring(0, 4)),
                            Convert.ToInt32(gstStartDate.Substring(4, 2)), 1);
                        // TaxDate, when set, decides instead of DocDate, so a document can be
                        // dated before the start while its tax date falls after it.
                        if (!this.TaxDate.HasValue)
                        {
                            return this.DocDate.CompareTo(gstDate) >= 0;
                        }
                        else
                        {
                            return System.Convert.ToDateTime((DateTime)this.TaxDate).CompareTo(gstDate) >= 0;
                        }
                    }
                }
                return true;
            }
        }

        public bool AutoValue
        {
            get { return myAutoValue; }
            // Recalculates only on the false-to-true change; turning it off leaves every amount as
            // it is, and setting the same value again does nothing.
            set
            {
                if (myAutoValue != value)
                {
                    myAutoValue = value;
                    if (value)
                    {
                        UpdateDN();
                    }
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
            get { return myScriptObject; }
        }

        public CYDETOR.TelroNex.Settings.GeneralSetting GeneralSetting
        {
            get { return myGeneralSetting; }
        }

        public CYDETOR.TelroNex.Settings.DecimalSetting DecimalSetting
        {
            get { return myDecimalSetting; }
        }

        public CYDETOR.TelroNex.Authentication.UserAuthentication UserAuthentication
        {
            get { return myUserAuthentication; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// The new row is added to the table before the wrapper is returned, so APDNDTL_RowChanged
        /// has already given it a default tax code and run the OnNewDetail script.
        /// </summary>
        public APDNDTLEntity NewDetail()
        {
            DataRow dtl = myAPDNDTL.NewRow();
            // IncOne advances a global counter in the registry, so every new detail gets a key no
            // other detail uses, even across documents.
            dtl["DtlKey"] = DBRegistry.Create(myDBSetting).IncOne(new CYDETOR.TelroNex.RegistryID.PrimaryKeyID.GlobalUniqueKey());
            dtl["DocKey"] = this.DocKey;
            // Seq is one past the highest live Seq; gaps are not refilled, so live rows numbered
            // 1, 2 and 5 give the new row 6.
            dtl["Seq"] = GetLastDetailSeq() + 1;
            dtl["ToAccountRate"] = 1;
            dtl["Tax"] = 0;
            dtl["LocalTax"] = 0;
            dtl["TaxCurrencyTax"] = 0;
            dtl["SubTotal"] = 0;
            dtl["LocalSubTotal"] = 0;
            dtl["Amount"] = 0;
            dtl["TaxableAmt"] = 0;
            dtl["LocalTaxableAmt"] = 0;
            dtl["TaxCurrencyTaxableAmt"] = 0;
            dtl["NetAmount"] = 0;
            dtl["LocalNetAmount"] = 0;
            dtl["KnockOffAmount"] = 0;
            dtl["ProjNo"] = myUserAuthentication.DefaultProject;
            dtl["DeptNo"] = myUserAuthentication.DefaultDepartment;
            dtl["TaxAdjustment"] = 0;
            dtl["LocalTaxAdjustment"] = 0;
            dtl["SupplyPurchase"] = "P";

            // Amounts are zero and SupplyPurchase is "P" at this point, so the Add event treats
            // the row as an untaxed purchase line with no account.
            myAPDNDTL.Rows.Add(dtl);

            return new APDNDTLEntity(myDBSetting, dtl);
        }

        /// <summary>
        /// Deleted rows are skipped because reading their values throws; an empty table or one
        /// holding only deleted rows returns 0, so numbering restarts at 1.
        /// </summary>
        private int GetLastDetailSeq()
        {
            if (myAPDNDTL.Rows.Count == 0)
            {
                return 0;
            }

            int maxSeq = 0;
            int seq = 0;
            DataColumn colSeq = myAPDNDTL.Columns["Seq"];
            foreach (DataRow row in myAPDNDTL.Rows)
            {
                if (row.RowState != DataRowState.Deleted)
                {
                    seq = System.Convert.ToInt32(row[colSeq]);
                    if (seq > maxSeq)
                    {
                        maxSeq = seq;
                    }
                }
            }

            return maxSeq;
        }

        /// <summary>
        /// Rows.Find looks up by the detail table's primary key, so that key must be set on the
        /// table; null is returned when no row matches.
        /// </summary>
        public APDNDTLEntity GetDetail(long dtlKey)
        {
            DataRow row = myAPDNDTL.Rows.Find(dtlKey);
            if (row == null)
            {
                return null;
            }
            else
            {
                return new APDNDTLEntity(myDBSetting, row);
            }
        }

        /// <summary>
        /// A missing key is ignored. Deleting fires APDNDTL_RowDeleted, which recalculates the
        /// document when AutoValue is on.
        /// </summary>
        public void DeleteDetail(long dtlKey)
        {
            DataRow row = myAPDNDTL.Rows.Find(dtlKey);
            if (row != null)
            {
                row.Delete();
            }
        }

        public void ClearDetails()
        {
            // Rows are gathered first because deleting a row that was only added removes it from
            // Rows, which would break a foreach running over that collection.
            System.Collections.ArrayList rows = new System.Collections.ArrayList();
            foreach (DataRow row in myAPDNDTL.Rows)
            {
                if (row.RowState != DataRowState.Deleted)
                {
                    rows.Add(row);
                }
            }

            // Each Delete fires RowDeleted, so with AutoValue on the document is recalculated once
            // per removed row.
            for (int i = 0; i < rows.Count; i++)
            {
                ((DataRow)rows[i]).Delete();
            }
        }

        /// <summary>
        /// Get active Tax Type DataTable for supply or purchase.
        /// </summary>
        /// <returns></returns>
        private DataTable GetActiveTaxTypeTable(CYDETOR.TelroNex.Tax.TaxSupplyPurchase taxSupplyPurchase)
        {
            // "S" selects supply tax types and anything else selects purchase ones; the SQL text
            // itself filters to active codes only.
            string supplyPurchase = "P";

            if (taxSupplyPurchase == CYDETOR.TelroNex.Tax.TaxSupplyPurchase.Supply)
            {
                supplyPurchase = "S";
            }
            else
            {
                supplyPurchase = "P";
            }

            DataTable dt = myDBSetting.GetDataTable(string.Format("SELECT TaxType FROM TaxType WHERE IsActive='T' AND SupplyPurchase='{0}' ORDER BY TaxType", supplyPurchase), true);

            // Case-insensitive so that Rows.Find in ImportData matches tax codes whatever their
            // case; Find needs the returned table to carry a primary key.
            dt.CaseSensitive = false;
            return dt;
        }

        /// <summary>
        /// Accepts a DataSet only by its name; the tables inside are not checked here.
        /// </summary>
        public bool CanImport(DataSet ds)
        {
            return ds.DataSetName == "APDN";
        }

        /// <summary>
        /// Linear, case-insensitive match of a column name against the exclusion list.
        /// </summary>
        private bool IsExclude(string fieldName, string[] excludeFields)
        {
            for (int i = 0; i < excludeFields.Length; i++)
            {
                if (string.Compare(fieldName, excludeFields[i], true) == 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Copies master fields and appends detail lines from a DataSet named "APDN"; any other
        /// DataSet is ignored silently.
        /// </summary>
        public void ImportData(DataSet ds, bool importMaster)
        {
            if (CanImport(ds))
            {
                // Capital goods prompts are suspended for the whole import, and the finally block
                // re-enables them even if copying throws.
                DisableApplyCapitalGoodsTaxCode();
                try
                {
                    if (importMaster)
                    {
                        // Keys, posting dates, totals, payments and audit columns are skipped
                        // because the entity or its calculations set them.
                        string[] excludeMasterColumnNames = new string[] { "DocKey", "GLTrxID", "DocNo", "DocDate", 
                            "DocDate2", "TaxDate", "DueDate", "AgingDate", "Total", "LocalTotal", "Tax", "LocalTax", "TaxCurrencyTax", 
                            "NetTotal", "LocalNetTotal", "PaymentAmt", "LocalPaymentAmt", "Outstanding", "JEKey", "Cancelled", 
                            "LastModified", "LastModifiedUserID", "CreatedTimeStamp", "CreatedUserID","SourceType", "SourceKey", 
                            "ForecastDueDate","RevalueRate", "TotalRevalueGainLoss", "ExTax", "LocalExTax", "Total2", 
                            "LocalTotal2", "TaxableAmt", "LocalTaxableAmt", "TaxCurrencyTaxableAmt" };
                        DataTable dtMaster = ds.Tables["APDN"];
                        if (dtMaster != null)
                        {
                            DataRow srcRow = dtMaster.Rows[0];
                            // Column events still fire for each assignment, so copying
                            // CreditorCode reloads the creditor's currency, rate, term and tax
                            // settings; columns copied later in source order then overwrite those
                            // defaults.
                            myDN.BeginEdit();
                            foreach (DataColumn column in dtMaster.Columns)
                            {
                                if (APDNTable.Columns.Contains(column.ColumnName) && !IsExclude(column.ColumnName, excludeMasterColumnNames))
                                {
                                    myDN[column.ColumnName] = srcRow[column.ColumnName];
                                }
                            }
                            myDN.EndEdit();
                        }
                    }

                    // Source details are appended to any existing lines rather than replacing
                    // them.
                    if (ds.Tables.Contains("APDNDTL"))
                    {
                        // Both tax type tables are read once per import, so the rows are checked
                        // against them without another query per line.
                        DataTable dtAPTaxType = GetActiveTaxTypeTable(CYDETOR.TelroNex.Tax.TaxSupplyPurchase.Purchase);
                        DataTable dtARTaxType = GetActiveTaxTypeTable(CYDETOR.TelroNex.Tax.TaxSupplyPurchase.Supply);
                        // CurrentRows skips rows deleted in the source, and sorting by Seq keeps
                        // the source order while Seq itself is renumbered from this document's
                        // current maximum.
                        DataView dtlView = new DataView(ds.Tables["APDNDTL"], "", "Seq", DataViewRowState.CurrentRows);

                        string[] excludeColumnNames = new string[] { "DtlKey", "DocKey", "Seq", "LocalTax", "TaxCurrencyTax", 
                            "NetAmount", "LocalNetAmount", "KnockOffAmount", "SubTotal", 
                            "LocalSubTotal", "TaxRate", "LocalTaxableAmt", "TaxCurrencyTaxableAmt", "SourceDtlKey", "SourceDtlType", "SupplyPurchase"};
                        foreach (DataRowView drv in dtlView)
                        {
                            // The same defaults as NewDetail; adding the row fires RowChanged,
                            // which assigns a default tax code before any source value is copied.
                            DataRow newRow = myAPDNDTL.NewRow();
                            newRow["DtlKey"] = DBRegistry.Create(myDBSetting).IncOne(new CYDETOR.TelroNex.RegistryID.PrimaryKeyID.GlobalUniqueKey());
                            newRow["DocKey"] = this.DocKey;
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
                            newRow["KnockOffAmount"] = 0;
                            newRow["ProjNo"] = myUserAuthentication.DefaultProject;
                            newRow["DeptNo"] = myUserAuthentication.DefaultDepartment;
                            newRow["TaxAdjustment"] = 0;
                            newRow["LocalTaxAdjustment"] = 0;
                            newRow["SupplyPurchase"] = "P";
                            myAPDNDTL.Rows.Add(newRow);

                            newRow.BeginEdit();
                            // Each assignment fires the detail column handler, so copying AccNo
                            // sets description, account rate and tax code, and copying Amount
                            // resets TaxableAmt and recalculates; a column copied after TaxType
                            // can replace the imported tax code.
                            foreach (DataColumn column in ds.Tables["APDNDTL"].Columns)
                            {
                                if (myAPDNDTL.Columns.Contains(column.ColumnName) && !IsExclude(column.ColumnName, excludeColumnNames))
                                {
                                    // An imported tax code is kept only if it is an active code
                                    // for the line's side; otherwise the default set on Add stays.
                                    if (string.Compare(column.ColumnName, "TaxType", true) == 0)
                                    {
                                        DataRow drv1 = null;
                                        string supplyPurchase = "P";

                                        // SupplyPurchase is excluded from the generic copy and is
                                        // taken only here, when the source has that column, so the
                                        // tax code lookup uses the source line's side.
                                        if (ds.Tables["APDNDTL"].Columns.Contains("SupplyPurchase"))
                                        {
                                            newRow["SupplyPurchase"] = drv["SupplyPurchase"];
                                            supplyPurchase = drv["SupplyPurchase"].ToString();
                                        }

                                        if (supplyPurchase == "S")
                                        {
                                            drv1 = dtARTaxType.Rows.Find(drv[column.ColumnName]);
                                        }
                                        else
                                        {
                                            drv1 = dtAPTaxType.Rows.Find(drv[column.ColumnName]);
                                        }

                                        if (drv1 != null)
                                        {
                                            newRow[column.ColumnName] = drv1["TaxType"];
                                        }
                                    }
                                    else
                                    {

                                        // Values are copied without conversion, so source types
                                        // must fit the target columns.
                                        newRow[column.ColumnName] = drv[column.ColumnName];
                                    }
                                }
                            }
                            newRow.EndEdit();
                        }
                    }
                }
                finally
                {
                    // Paired with the disable call above; the counter returns to its previous
                    // level.
                    EnableApplyCapitalGoodsTaxCode();
                }
            }
        }

        /// <summary>
        /// Confirm Apply Malaysia GST Zero Rate is by default
        /// </summary>
        /// <remarks>For Malaysia GST Only</remarks>
        /// <returns></returns>
        public bool ConfirmApplyDefaultTaxCode()
        {
            // No prompt is raised when tax types are off or the document is outside the allowed
            // tax period.
            if (!myUseTaxType || !IsAllowRunTaxType)
            {
                return false;
            }

            // When do not have record, do not need to ask user. Just return false.
            if (myAPDNDTL.Select("", "Seq", DataViewRowState.CurrentRows).Length == 0)
            {
                return false;
            }

            // Returns true only when the tax base is "MYR", the registry option is 0, a handler is
            // attached and that handler answers true.
            return myTaxBaseCurrencyCode == "MYR" && 
                DBRegistry.Create(myDBSetting).GetInt32(new CYDETOR.TelroNex.RegistryID.Misc.ApplyMalaysiaGSTLogicOption()) == 0 && 
                ConfirmApplyDefaultTaxCodeEvent != null && ConfirmApplyDefaultTaxCodeEvent();
        }

        /// <summary>
        /// Disable Apply Capital Goods Tax Code
        /// </summary>
        /// <remarks>
        /// Developer can call this method and EnableApplyCapitalGoodsTaxCode method. 
        /// Make sure the EnableApplyCapitalGoodsTaxCode method is invoked in finally block in try-finally statement.
        /// </remarks>
        public void DisableApplyCapitalGoodsTaxCode()
        {
            // A counter rather than a flag, so nested callers work: two Disable calls need two
            // Enable calls before checks resume.
            myApplyCapitalGoodsTaxCodeCounter++;
        }

        /// <summary>
        /// Enable Apply Capital Goods Tax Code, if it is disabled
        /// Only run ApplyCapitalGoodsTaxCode method, if it is disabled.
        /// </summary>
        public void EnableApplyCapitalGoodsTaxCode()
        {
            // Stops at zero, so an extra Enable call does not push the counter negative.
            if (myApplyCapitalGoodsTaxCodeCounter > 0)
            {
                myApplyCapitalGoodsTaxCodeCounter--;
            }
        }

        /// <summary>
        /// Check ApplyCapitalGoodsTaxCode method disabled or not.
        /// </summary>
        /// <returns>true: disabled, false: not disabled</returns>
        public bool IsApplyCapitalGoodsTaxCodeDisable()
        {
            return myApplyCapitalGoodsTaxCodeCounter > 0;
        }

        /// <summary>
        /// Confirm whether the tax code may be used when the account and the capital goods tax code do not match.
        /// </summary>
        /// <param name="accNo"></param>
        /// <param name="taxCode"></param>
        /// <returns></returns>
        public bool ConfirmApplyCapitalGoodsTaxCode(string accNo, string taxCode)
        {
            // While disabled the tax code is accepted without checks, which is how imports avoid
            // prompts.
            if (IsApplyCapitalGoodsTaxCodeDisable())
            {
                return true;
            }

            // A false result here makes the TaxType handler blank the line's tax code.
            if (!myUseTaxType || !IsAllowRunTaxType)
            {
                return false;
            }

            if (myAPDNDTL.Select("", "Seq", DataViewRowState.CurrentRows).Length == 0)
            {
                return false;
            }

            // Outside "MYR" every tax code is accepted without checking.
            if (myTaxBaseCurrencyCode == "MYR")
            {
                bool requiredToChangeTaxCode = false;
                bool confirmChangeTaxCode = false;
                // Capital goods codes recognised by name; a code outside this list can still count
                // through its IRASTaxCode below.
                List<string> capitalGoodsTaxCode = new List<string>(new string[] { "SR-CG", "ZDA-CG", "ZRE-CG", "OS-TXM-CG", "NTX-CG", 
                    "ES-CG", "RS-CG", "GS-CG", "TX-CG", "IM-CG", "TX-IES-CG", "TX-ES-CG", "TX-RE-CG" });

                // An account needs a capital goods code when GLMast marks it with AccType 'FA' and
                // SpecialAccType 'SFA'.
                requiredToChangeTaxCode = Convert.ToInt32(myDBSetting.ExecuteScalar("SELECT COUNT(*) From GLMast WHERE AccType = 'FA' AND SpecialAccType = 'SFA' AND AccNo = ?",
                    accNo)) > 0;
                confirmChangeTaxCode = capitalGoodsTaxCode.Contains(taxCode);
                if (!confirmChangeTaxCode)
                {
                    confirmChangeTaxCode = Convert.ToInt32(myDBSetting.ExecuteScalar("SELECT COUNT(*) From TaxType WHERE TaxType = ? AND IRASTaxCode IN ('TX-CG', 'IM-CG')",
                        taxCode)) > 0;
                }

                // Only a mismatch goes to the handler; for example a special fixed asset account
                // with a plain tax code gives required true and confirm false, so the handler is
                // asked with false.
                if (requiredToChangeTaxCode != confirmChangeTaxCode)
                {
                    if (ConfirmApplyCapitalGoodsTaxCodeEvent != null)
                    {
                        return ConfirmApplyCapitalGoodsTaxCodeEvent(accNo, taxCode, confirmChangeTaxCode);
                    }
                }
            }

            // Matching pairs, and mismatches with no handler attached, keep the tax code.
            return true;
        }
        #endregion

        #region Private Member

        /// <summary>
        /// Turns null into DBNull so string setters can clear a column instead of throwing.
        /// </summary>
        private object DBValue(object o)
        {
            return (o == null) ? DBNull.Value : o;
        }
        #endregion

        #region Properties
        public long DocKey
        {
            get { return Convert.ToInt64(myDN["DocKey"]); }
        }
        public DBInt64 GLTrxID
        {
            get { return Convert.ToDBInt64(myDN["GLTrxID"]); }
        }
        /// <summary>
        /// Rejects null or empty, so a document number can never be cleared through this property.
        /// </summary>
        public string DocNo
        {
            get { return myDN["DocNo"].ToString(); }
            set
            {
                if (value == null || value.Length == 0)
                {
                    throw new ArgumentException("DocNo is empty.");
                }

                myDN["DocNo"] = value;
            }
        }
        public string SupplierDNNo
        {
            get { return myDN["SupplierDNNo"].ToString(); }
            set { myDN["SupplierDNNo"] = value; }
        }
        /// <summary>
        /// Assigning fires APDN_ColumnChanged, which overwrites currency, rates, agent, term,
        /// inclusive tax and rounding method and re-derives every line's tax code.
        /// </summary>
        public string CreditorCode
        {
            get { return myDN["CreditorCode"].ToString(); }
            set
            {
                if (value == null || value.Length == 0)
                {
                    throw new ArgumentException("CreditorCode is empty.");
                }

                myDN["CreditorCode"] = value;
            }
        }
        public string JournalType
        {
            get { return myDN["JournalType"].ToString(); }
            set
            {
                if (value == null || value.Length == 0)
                {
                    throw new ArgumentException("JournalType is empty.");
                }

                myDN["JournalType"] = value;
            }
        }
        public string DNType
        {
            get { return myDN["DNType"].ToString(); }
            set { myDN["DNType"] = DBValue(value); }
        }
        public string Ref
        {
            get { return myDN["Ref"].ToString(); }
            set { myDN["Ref"] = DBValue(value); }
        }
        /// <summary>
        /// The time part is dropped. Changing it recomputes due and aging dates and rates and
        /// clears DocDate2 and TaxDate.
        /// </summary>
        public DateTime DocDate
        {
            get { return System.Convert.ToDateTime(myDN["DocDate"]); }
            set { myDN["DocDate"] = value.Date; }
        }
        /// <summary>
        /// Stored without time, and null is written as DBNull; the change handler can reset it to
        /// null again.
        /// </summary>
        public DBDateTime DocDate2
        {
            get { return Convert.ToDBDateTime(myDN["DocDate2"]); }
            set
            {
                if (value.HasValue)
                {
                    myDN["DocDate2"] = Convert.ToDBObject(((DateTime)value).Date);
                }
                else
                {
                    myDN["DocDate2"] = DBNull.Value;
                }
            }
        }
        /// <summary>
        /// Tax Date for GST effective
        /// </summary>
        /// <remarks>For Malaysia GST only</remarks>
        public DBDateTime TaxDate
        {
            // A tax date equal to DocDate is turned back to null by the change handler, leaving
            // DocDate to decide the tax period.
            get { return Convert.ToDBDateTime(myDN["TaxDate"]); }
            set
            {
                if (value.HasValue)
                {
                    myDN["TaxDate"] = Convert.ToDBObject(((DateTime)value).Date);
                }
                else
                {
                    myDN["TaxDate"] = DBNull.Value;
                }
            }
        }
        public string DisplayTerm
        {
            get { return myDN["DisplayTerm"].ToString(); }
            set { myDN["DisplayTerm"] = DBValue(value); }
        }
        /// <summary>
        /// Read-only here, because the DocDate, DocDate2 and DisplayTerm handler computes it.
        /// </summary>
        public DateTime DueDate
        {
            get { return System.Convert.ToDateTime(myDN["DueDate"]); }
        }
        public string Description
        {
            get { return myDN["Description"].ToString(); }
            set { myDN["Description"] = DBValue(value); }
        }
        public object PurchaseAgent
        {
            get { return myDN["PurchaseAgent"]; }
            set { myDN["PurchaseAgent"] = value; }
        }
        public string CurrencyCode
        {
            get { return myDN["CurrencyCode"].ToString(); }
            set
            {
                if (value == null || value.Length == 0)
                {
                    throw new ArgumentException("CurrencyCode is empty.");
                }

                myDN["CurrencyCode"] = value;
            }
        }
        /// <summary>
        /// The rate is rounded before storing, and the change handler recalculates amounts and line
        /// account rates.
        /// </summary>
        public decimal CurrencyRate
        {
            get { return Convert.ToDecimal(myDN["CurrencyRate"]); }
            set { myDN["CurrencyRate"] = myDecimalSetting.RoundCurrencyRate(value); }
        }
        /// <summary>
        /// Used for amounts in the tax base currency, and for local tax when the tax base is the
        /// local currency.
        /// </summary>
        public decimal ToTaxCurrencyRate
        {
            get { return Convert.ToDecimal(myDN["ToTaxCurrencyRate"]); }
            set { myDN["ToTaxCurrencyRate"] = myDecimalSetting.RoundCurrencyRate(value); }
        }
        /// <summary>
        /// Stored as an int and cast back when read; its value picks the rounding path taken by
        /// every calculation step.
        /// </summary>
        public DocumentRoundingMethod RoundingMethod
        {
            get { return (DocumentRoundingMethod)myDN["RoundingMethod"]; }
            set { myDN["RoundingMethod"] = (int)value; }
        }
        public decimal Total
        {
            get { return Convert.ToDecimal(myDN["Total"]); }
        }
        public decimal LocalTotal
        {
            get { return Convert.ToDecimal(myDN["LocalTotal"]); }
        }

        /// <summary>
        /// Return Total value without tax (when inclusive tax)
        /// </summary>
        public decimal Total2
        {
            get { return Convert.ToDecimal(myDN["Total2"]); }
        }

        /// <summary>
        /// Return Local Total value without tax (when inclusive tax)
        /// </summary>
        public decimal LocalTotal2
        {
            get { return Convert.ToDecimal(myDN["LocalTotal2"]); }
        }
        public decimal ExTax
        {
            get { return Convert.ToDecimal(myDN["ExTax"]); }
        }
        public decimal LocalExTax
        {
            get { return Convert.ToDecimal(myDN["LocalExTax"]); }
        }
        public decimal Tax
        {
            get { return Convert.ToDecimal(myDN["Tax"]); }
        }
        public decimal LocalTax
        {
            get { return Convert.ToDecimal(myDN["LocalTax"]); }
        }
        public decimal TaxCurrencyTax
        {
            get { return Convert.ToDecimal(myDN["TaxCurrencyTax"]); }
        }
        public decimal NetTotal
        {
            get { return Convert.ToDecimal(myDN["NetTotal"]); }
        }
        /// <summary>
        /// A manual override for foreign-currency documents; it does not run UpdateDN, so the next
        /// full recalculation replaces the value typed here.
        /// </summary>
        public decimal LocalNetTotal
        {
            get { return Convert.ToDecimal(myDN["LocalNetTotal"]); }
            set
            {
                // In a local-currency document the local net total always follows from the
                // document amounts, so setting it is refused.
                if (this.CurrencyCode == myGeneralSetting.LocalCurrencyCode)
                {
                    throw new ArgumentException("Cannot change local net total for local currency transaction.");
                }

                // With LocalNetTotal 1000 and LocalTax 60, exclusive tax gives LocalExTax 60 and
                // LocalTotal 940, while inclusive tax gives LocalExTax 0, LocalTotal 1000 and
                // LocalTotal2 940 in both cases.
                myDN["LocalNetTotal"] = myDecimalSetting.RoundCurrency(value);
                myDN["LocalTotal"] = Convert.ToDecimal(myDN["LocalNetTotal"])
                    - Convert.ToDecimal(myDN["LocalExTax"]);
                myDN["LocalTotal2"] = Convert.ToDecimal(myDN["LocalNetTotal"])
                    - Convert.ToDecimal(myDN["LocalTax"]);

                // Line local subtotals are spread again to match the new LocalTotal2, then net
                // amounts follow from them.
                CalculateLocalSubTotal();
                CalculateNetAmount();
            }
        }
        public decimal PaymentAmt
        {
            get { return Convert.ToDecimal(myDN["PaymentAmt"]); }
        }
        public decimal LocalPaymentAmt
        {
            get { return Convert.ToDecimal(myDN["LocalPaymentAmt"]); }
        }
        public decimal Outstanding
        {
            get { return Convert.ToDecimal(myDN["Outstanding"]); }
        }
        /// <summary>
        /// Stored as text and converted to bool on read.
        /// </summary>
        public bool Cancelled
        {
            get { return Convert.TextToBoolean(myDN["Cancelled"]); }
        }
        public bool IsJournal
        {
            get { return Convert.TextToBoolean(myDN["IsJournal"]); }
            set { myDN["IsJournal"] = Convert.BooleanToText(value); }
        }
        public object JEKey
        {
            get { return myDN["JEKey"]; }
        }
        public string Note
        {
            get { return myDN["Note"].ToString(); }
            set { myDN["Note"] = DBValue(value); }
        }

        /// <summary>
        /// A new wrapper over the same row and column is built on each read.
        /// </summary>
        public ExternalLink ExternalLink
        {
            get { return new ExternalLink(myDN, "ExternalLink"); }
        }
        public DateTime LastModified
        {
            get { return System.Convert.ToDateTime(myDN["LastModified"]); }
        }
        public string LastModifiedUserID
        {
            get { return myDN["LastModifiedUserID"].ToString(); }
        }
        public DateTime CreatedTimeStamp
        {
            get { return System.Convert.ToDateTime(myDN["CreatedTimeStamp"]); }
        }
        public string CreatedUserID
        {
            get { return myDN["CreatedUserID"].ToString(); }
        }
        public string SourceType
        {
            get { return myDN["SourceType"].ToString(); }
            set { myDN["SourceType"] = DBValue(value); }
        }
        public object SourceKey
        {
            get { return myDN["SourceKey"]; }
            set { myDN["SourceKey"] = DBValue(value); }
        }

        /// <summary>
        /// A extra reference number field that is intended to be use by developer to store extra information about the record. This column user can also amend it.
        /// </summary>
        public string RefNo2
        {
            get { return myDN["RefNo2"].ToString(); }
            set { myDN["RefNo2"] = DBValue(value); }
        }

        public DateTime AgingDate
        {
            get { return System.Convert.ToDateTime(myDN["AgingDate"]); }
            set { myDN["AgingDate"] = value.Date; }
        }

        public string SupplierInvoiceNo
        {
            get { return myDN["SupplierInvoiceNo"].ToString(); }
            set { myDN["SupplierInvoiceNo"] = value; }
        }

        public string Reason
        {
            get { return myDN["Reason"].ToString(); }
            set { myDN["Reason"] = value; }
        }

        /// <summary>
        /// Stored as text; changing it re-runs UpdateDN, which switches every line between the
        /// inclusive and exclusive tax formulas.
        /// </summary>
        public bool InclusiveTax
        {
            get { return Convert.TextToBoolean(myDN["InclusiveTax"]); }
            set { myDN["InclusiveTax"] = Convert.BooleanToText(value); }
        }

        /// <summary>
        /// The master total as last written by the calculations.
        /// </summary>
        public decimal TaxableAmt
        {
            get { return Convert.ToDecimal(myDN["TaxableAmt"]); }
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Column names are compared without regard to case.
        /// </summary>
        private bool StrEq(string str1, string str2)
        {
            return string.Compare(str1, str2, true) == 0;
        }

        private void APDN_ColumnChanging(object sender, DataColumnChangeEventArgs e)
        {
            // Runs only when both the current and proposed dates are set and tax types are on, so
            // the first date ever assigned does not trigger the zero-rate check.
            if (string.Compare(e.Column.ColumnName, "DocDate", true) == 0 && 
                e.Row["DocDate"] != null && e.Row["DocDate"] != DBNull.Value && 
                e.ProposedValue != null && e.ProposedValue != DBNull.Value && 
                myUseTaxType)
            {
                DateTime oldDocDate = Convert.ToDateTime(e.Row["DocDate"]);
                DateTime newDocDate = Convert.ToDateTime(e.ProposedValue);
                myIsGSTZeroRateCrossDate = GSTHelper.IsGSTZeroRateCrossDate(myDBSetting, 
                    oldDocDate, newDocDate);
            }
        }

        /// <summary>
        /// The branch is chosen by column. Writes made inside a branch fire this handler again for
        /// those columns, because the master handler has no reentry guard, and the script hook runs
        /// for each of them.
        /// </summary>
        private void APDN_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            string columnName = e.Column.ColumnName;

            if (StrEq(columnName, "CurrencyRate"))
            {
                bool shouldUpdateDN = true;
                // When the tax base is local, ToTaxCurrencyRate copies CurrencyRate; that
                // assignment runs the ToTaxCurrencyRate branch and its UpdateDN, so this branch
                // skips its own recalculation to avoid doing it twice.
                if (myTaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode)
                {
                    myDN["ToTaxCurrencyRate"] = this.CurrencyRate;
                    myDN.EndEdit();
                    shouldUpdateDN = false;
                }

                if (this.AutoValue && shouldUpdateDN)
                {
                    UpdateDN();
                }

                // Only lines whose account is in the local currency have their ToAccountRate
                // brought in line with the new rate.
                SetLocalToAccountRate();
            }
            else if (StrEq(columnName, "ToTaxCurrencyRate"))
            {
                if (this.AutoValue)
                {
                    UpdateDN();
                }
            }
            else if (StrEq(columnName, "CreditorCode"))
            {
                string accNo = myDN["CreditorCode"].ToString();
                // An empty creditor code keeps the current defaults but still reloads the tax type
                // and re-derives line codes below.
                if (accNo.Length > 0)
                {
                    APDNCreditorData creditorData = APDNDataAccess.Create(myDBSetting).GetCreditorData(
                        accNo, this.DocDate);
                    myDN["CurrencyCode"] = creditorData.CurrencyCode;
                    myDN["CurrencyRate"] = creditorData.CurrencyRate;
                    // With a foreign tax base, the document-to-tax-currency rate comes from the
                    // bank sell rate on DocDate.
                    if (myTaxBaseCurrencyCode != myGeneralSetting.LocalCurrencyCode)
                    {
                        CYDETOR.TelroNex.Common.Currency currency = CYDETOR.TelroNex.Common.Currency.Create(myDBSetting);
                        myDN["ToTaxCurrencyRate"] = currency.GetBankSellCurrencyToCurrency(this.CurrencyCode,
                            myTaxBaseCurrencyCode, this.DocDate);
                    }
                    // An empty agent is stored as DBNull, not as an empty string.
                    if (creditorData.Agent.Length == 0)
                    {
                        myDN["PurchaseAgent"] = DBNull.Value;
                    }
                    else
                    {
                        myDN["PurchaseAgent"] = creditorData.Agent;
                    }
                    myDN["DisplayTerm"] = creditorData.DisplayTerm;

                    // Inclusive tax follows the creditor only when tax types apply to this
                    // document; otherwise the current setting stays.
                    if (myUseTaxType && IsAllowRunTaxType)
                    {
                        myDN["InclusiveTax"] = GetCreditorInclusiveTax(accNo);
                    }

                    // Writing these columns fires their own branches, so InclusiveTax and
                    // RoundingMethod each trigger UpdateDN when AutoValue is on.
                    myDN["RoundingMethod"] = GetCreditorRoundingMethod(accNo);
                    myDN.EndEdit();
                    SetToAccountRate();
                }

                // Every live line's tax code is replaced with a default, including codes set by
                // hand.
                myMasterAccountTaxType = GetCreditorTaxType(accNo);
                UpdateAllDetailTaxType();
            }
            else if (StrEq(columnName, "DocDate") || StrEq(columnName, "DisplayTerm") || StrEq(columnName, "DocDate2"))
            {
                // Any of these three columns recomputes due and aging dates from the same base
                // date.
                DBDateTime dateCreditorGet = this.DocDate2;
                // Due and aging dates use DocDate2 when it is set, otherwise DocDate, also with an
                // empty term.
                DateTime dateCreditiorUse = dateCreditorGet.HasValue ? System.Convert.ToDateTime((DateTime)this.DocDate2) : this.DocDate;
                // An empty term makes the base date the due date.
                if (this.DisplayTerm.Length == 0)
                {
                    myDN["DueDate"] = dateCreditiorUse;
                }
                else
                {
                    myDN["DueDate"] = CYDETOR.TelroNex.Common.DisplayTerm.Create(myDBSetting).
                        GetDueDate(this.DisplayTerm, dateCreditiorUse);
                }

                // Set agingDate
                object agingOn = myDBSetting.ExecuteScalar("SELECT AgingOn FROM Creditor WHERE AccNo=?",
                    this.CreditorCode);
                // A creditor that is not found, or one aging on "I", ages from the base date; any
                // other setting ages from the due date.
                if (agingOn == null)
                {
                    myDN["AgingDate"] = dateCreditiorUse;
                }
                else if (agingOn.ToString() == "I")
                {
                    myDN["AgingDate"] = dateCreditiorUse;
                }
                else
                {
                    myDN["AgingDate"] = myDN["DueDate"];
                }

                // A foreign document takes the bank sell rate for the new DocDate; a rate of zero
                // or less leaves the old rate in place, and a new rate fires the CurrencyRate
                // branch and its recalculation.
                if (this.CurrencyCode != myGeneralSetting.LocalCurrencyCode && StrEq(columnName, "DocDate"))
                {
                    DateTime docDate = (DateTime)myDN["DocDate"];
                    decimal currRate = CYDETOR.TelroNex.Common.Currency.Create(myDBSetting).GetBankSellRate(this.CurrencyCode, docDate);
                    if (currRate > 0)
                    {
                        myDN["CurrencyRate"] = currRate;
                    }
                    SetToAccountRate();
                }

                if (StrEq(columnName, "DocDate"))
                {
                    // The tax currency rate is refreshed the same way, only for a foreign tax base
                    // and only when the rate found is positive.
                    if (myTaxBaseCurrencyCode != myGeneralSetting.LocalCurrencyCode)
                    {
                        decimal rate = CYDETOR.TelroNex.Common.Currency.Create(myDBSetting).GetBankSellCurrencyToCurrency(
                            this.CurrencyCode, myTaxBaseCurrencyCode, this.DocDate);
                        if (rate > 0)
                        {
                            myDN["ToTaxCurrencyRate"] = rate;
                        }
                    }

                    if (myUseTaxType)
                    {
                        // Leaving the allowed period blanks every line's tax code and sets the
                        // clear flag; each blanking fires the detail handler and its
                        // recalculation.
                        if (!IsAllowRunTaxType)
                        {
                            foreach (DataRow row in this.myAPDNDTL.Rows)
                            {
                                if (row.RowState != DataRowState.Deleted)
                                {
                                    row["TaxType"] = DBNull.Value;
                                    row.EndEdit();
                                }
                            }
                            myIsClearTaxType = true;
                        }
                        else if (myIsClearTaxType || myIsGSTZeroRateCrossDate)
                        {
                            // After a clear, default codes are written only if the user confirms.
                            // After a zero-rate date crossing alone, existing codes are mapped for
                            // the new date without defaulting. Both flags are reset either way.
                            if ((myIsClearTaxType && ConfirmApplyDefaultTaxCode()) || !myIsClearTaxType)
                            {
                                UpdateAllDetailTaxType(myIsClearTaxType);
                            }

                            myIsClearTaxType = false;
                            myIsGSTZeroRateCrossDate = false;
                        }
                    }

                    // A new DocDate always discards DocDate2 and TaxDate; these writes re-enter
                    // this handler, so due and aging dates are computed again from DocDate.
                    myDN["DocDate2"] = DBNull.Value;
                    myDN["TaxDate"] = DBNull.Value;
                }

                if (StrEq(columnName, "DocDate2"))
                {
                    DateTime docDate = System.Convert.ToDateTime(myDN["DocDate"]);
                    // DocDate2 is kept only for documents dated on or after the actual data start
                    // period, and only when it differs from DocDate.
                    bool isPostingDate = docDate.CompareTo(FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date) >= 0;
                    if (myDN["DocDate2"] != DBNull.Value)
                    {
                        if (!(isPostingDate && System.Convert.ToDateTime(myDN["DocDate"]).CompareTo(System.Convert.ToDateTime(myDN["DocDate2"])) != 0))
                        {
                            myDN["DocDate2"] = DBNull.Value;
                        }
                    }
                }

                // Commits the row after all dependent date and rate columns are written.
                myDN.EndEdit();
            }
            else if (StrEq(columnName, "InclusiveTax") || StrEq(columnName, "RoundingMethod"))
            {
                // Both settings change every line's tax and subtotal, so the whole document is
                // recalculated.
                if (this.AutoValue)
                {
                    UpdateDN();
                }
            }
            // Malaysia GST Tax Date
            else if (StrEq(columnName, "TaxDate"))
            {
                if (myUseTaxType)
                {
                    // A tax date equal to DocDate is stored as null, so null stands for "same as
                    // DocDate" in IsAllowRunTaxType.
                    if (myDN["TaxDate"] != DBNull.Value)
                    {
                        if (System.Convert.ToDateTime(myDN["DocDate"]).CompareTo(
                            System.Convert.ToDateTime(myDN["TaxDate"])) == 0)
                        {
                            myDN["TaxDate"] = DBNull.Value;
                        }
                    }

                    // The same rule as for DocDate: leaving the period blanks every line's tax
                    // code and sets the clear flag.
                    if (!IsAllowRunTaxType)
                    {
                        foreach (DataRow row in this.myAPDNDTL.Rows)
                        {
                            if (row.RowState != DataRowState.Deleted)
                            {
                                row["TaxType"] = DBNull.Value;
                                row.EndEdit();
                            }
                        }
                        myIsClearTaxType = true;
                    }
                    else if (myIsClearTaxType)
                    {
                        // The flag is reset before asking, so a refusal is not asked again on the
                        // next tax date change.
                        myIsClearTaxType = false;

                        if (ConfirmApplyDefaultTaxCode())
                        {
                            UpdateAllDetailTaxType();
                        }
                    }
                }
            }
            // if document currency is the tax base currency, local tax adjustment is not used
            else if (StrEq(columnName, "CurrencyCode") && myUseTaxType && myTaxBaseCurrencyCode == this.CurrencyCode)
            {
                // Matches the ColumnChanging rule that nulls LocalTaxAdjustment while the document
                // currency equals the tax base currency.
                foreach (DataRow row in this.myAPDNDTL.Rows)
                {
                    if (row.RowState != DataRowState.Deleted && 
                        row["LocalTaxAdjustment"] != DBNull.Value)
                    {
                        row["LocalTaxAdjustment"] = DBNull.Value;
                        row.EndEdit();
                    }
                }
            }

            // Runs for every master column change, including those this handler made itself.
            APDNMasterColumnChangedEventArgs e1 = new APDNMasterColumnChangedEventArgs(e.Column.ColumnName,
                    this, myDBSetting);
            myScriptObject.RunMethod("OnMasterColumnChanged", new Type[] { e1.GetType() }, new object[] { e1 });
        }

        private void APDNDTL_ColumnChanging(object sender, DataColumnChangeEventArgs e)
        {
            if (string.Compare(e.Column.ColumnName, "LocalTaxAdjustment", true) == 0 &&
                e.ProposedValue != null && e.ProposedValue != DBNull.Value)
            {
                Convert.ToDecimal(e.ProposedValue);
                // While the document currency equals the tax base currency, any proposed
                // LocalTaxAdjustment is replaced with null before it is stored.
                if (myTaxBaseCurrencyCode == this.CurrencyCode)
                {
                    e.ProposedValue = DBNull.Value;
                }
            }
        }

        // APDN Detail
        // Event order: DataColumn Changing -> Row Changing -> DataColumn Changed -> Row Changed
        private void APDNDTL_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            // Writes made by UpdateDN or by this handler are ignored here, and the script hook
            // below is skipped for them too, because the return comes before it.
            if (myColumnChanging)
            {
                return;
            }

            myColumnChanging = true;
            string columnName = e.Column.ColumnName;
            // A new account or a new side re-derives the tax code; only an account change also
            // refreshes description and account rate.
            if (StrEq(columnName, "AccNo") || StrEq(columnName, "SupplyPurchase"))
            {
                if (StrEq(columnName, "AccNo"))
                {
                    string accDesc = "";
                    string otherAccCurrCode = "";
                    // A linear scan of the account lookup table. An unknown account leaves the
                    // description empty and the currency code empty, so the cross rate lookup
                    // below is tried and the rate falls back to 1 if it throws.
                    DataTable accDataTable = CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).NormalAccountLookupEditBuilder.GetDataTable();
                    foreach (DataRow row in accDataTable.Rows)
                    {
                        if (row["AccNo"].Equals(e.Row["AccNo"].ToString()))
                        {
                            accDesc = row["Description"].ToString();
                            otherAccCurrCode = row["CurrencyCode"].ToString();
                            break;
                        }
                    }
                    e.Row["Description"] = accDesc;

                    string mainCurCode = this.CurrencyCode;
                    decimal currencyRate = 1;
                    // Same currency as the document gives 1; a local-currency account takes the
                    // document CurrencyRate; any other account takes the bank cross rate on
                    // DocDate, or stays 1 if the lookup throws.
                    if (otherAccCurrCode == mainCurCode)
                    {
                        currencyRate = 1;
                    }
                    else if (otherAccCurrCode == myGeneralSetting.LocalCurrencyCode)
                    {
                        currencyRate = this.CurrencyRate;
                    }
                    else
                    {
                        try
                        {
                            currencyRate = CYDETOR.TelroNex.Common.Currency.Create(myDBSetting).GetBankSellCurrencyToCurrency(mainCurCode,
                                otherAccCurrCode, this.DocDate);
                        }
                        catch (Exception)
                        {
                        }
                    }
                    e.Row["ToAccountRate"] = currencyRate;
                }

                CYDETOR.TelroNex.Tax.TaxSupplyPurchase taxSupplyPurchase = CYDETOR.TelroNex.Tax.TaxSupplyPurchase.Purchase;
                if (e.Row["SupplyPurchase"].ToString() == "S")
                {
                    taxSupplyPurchase = CYDETOR.TelroNex.Tax.TaxSupplyPurchase.Supply;
                }
                else
                {
                    taxSupplyPurchase = CYDETOR.TelroNex.Tax.TaxSupplyPurchase.Purchase;
                }

                // The code is worked out before the check, but it is written only when tax types
                // apply to this document.
                string taxCode = GetDetailTaxCode(e.Row["AccNo"].ToString(), taxSupplyPurchase);
                if (myUseTaxType && IsAllowRunTaxType)
                {
                    // The guard is lowered just for this write, so the TaxType branch runs for it,
                    // looking up the rate, checking capital goods and recalculating, and is then
                    // raised again.
                    myColumnChanging = false;
                    if (taxCode.Length > 0)
                    {
                        e.Row["TaxType"] = taxCode;
                    }
                    else
                    {
                        e.Row["TaxType"] = DBNull.Value;
                    }
                    myColumnChanging = true;
                }

                // Commits the line so the row edit does not stay open after this change.
                e.Row.EndEdit();
            }
            else if (StrEq(columnName, "Seq") || StrEq(columnName, "TaxType")
                || StrEq(columnName, "TaxRate") || StrEq(columnName, "TaxableAmt") || StrEq(columnName, "TaxAdjustment")
                || StrEq( columnName, "LocalTaxAdjustment"))
            {
                // A code that fails the capital goods check is blanked; that write happens under
                // the guard, so the rate lookup below still runs against the blanked code.
                if (StrEq(columnName, "TaxType"))
                {
                    if (e.Row["TaxType"].ToString().Length > 0)
                    {
                        if (e.Row["AccNo"].ToString().Length > 0 &&
                            !ConfirmApplyCapitalGoodsTaxCode(e.Row["AccNo"].ToString(), e.Row["TaxType"].ToString()))
                        {
                            e.Row["TaxType"] = DBNull.Value;
                        }

                        // An unknown code stores a null TaxRate instead of throwing. Because the
                        // guard is up, this write does not run the TaxRate branch.
                        try
                        {
                            CYDETOR.TelroNex.Tax.TaxType taxMDL = CYDETOR.TelroNex.Tax.TaxType.Create(myDBSetting);
                            e.Row["TaxRate"] = taxMDL.GetTaxTypeRate(e.Row["TaxType"].ToString());
                        }
                        catch (CYDETOR.TelroNex.Tax.TaxTypeNotFoundException)
                        {
                            e.Row["TaxRate"] = DBNull.Value;
                        }
                    }
                    else
                    {
                        e.Row["TaxRate"] = DBNull.Value;
                    }

                    e.Row.EndEdit();
                }

                // Runs only when TaxRate is edited from outside: with no tax code the rate is
                // forced to null, and a zero-rate tax type forces 0; otherwise the typed rate
                // stays.
                if (StrEq(columnName, "TaxRate"))
                {
                    if (e.Row["TaxType"] == DBNull.Value)
                    {
                        e.Row["TaxRate"] = DBNull.Value;
                        e.Row.EndEdit();
                    }
                    else
                    {
                        if (!String.IsNullOrEmpty(e.Row["TaxType"].ToString()) &&
                            Convert.TextToBoolean(myDBSetting.ExecuteScalar("Select IsZeroRate From TaxType Where TaxType=?",
                            e.Row["TaxType"].ToString())))
                        {
                            e.Row["TaxRate"] = 0;
                            e.Row.EndEdit();
                        }
                    }
                }

                // Any of these columns changes tax or totals; with AutoValue off the amounts are
                // left as they are.
                if (this.AutoValue)
                {
                    // A new Seq is committed before recalculating, so the Seq-sorted views built
                    // during recalculation see the committed value.
                    if (StrEq(columnName, "Seq"))
                    {
                        e.Row.EndEdit();
                    }
                    UpdateDN();
                }
            }
            else if (StrEq(columnName, "Amount"))
            {
                // TaxableAmt is reset to Amount on every Amount change, so a taxable amount typed
                // earlier is overwritten; under the guard that write does not trigger a second
                // recalculation.
                e.Row["TaxableAmt"] = Convert.ToDecimal(e.Row["Amount"]);
                if (this.AutoValue)
                {
                    UpdateDN();
                }
            }
            else if (StrEq(columnName, "Tax"))
            {
                if (this.AutoValue)
                {
                    // A typed line tax is kept: the chain is UpdateDN without CalculateTax, so the
                    // following steps build on the manual amount.
                    CalculateSubTotal();
                    CalculateMasterAmounts();
                    if ((DocumentRoundingMethod)myDN["RoundingMethod"] == DocumentRoundingMethod.ItemLevel)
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
            // Lowered before the script hook, so column changes a script makes are handled
            // normally.
            myColumnChanging = false;

            APDNDetailColumnChangedEventArgs e1 = new APDNDetailColumnChangedEventArgs(e.Column.ColumnName,
                    this, e.Row, myDBSetting);
            myScriptObject.RunMethod("OnDetailColumnChanged", new Type[] { e1.GetType() }, new object[] { e1 });
        }

        /// <summary>
        /// A creditor that is not found gives a null DBString, which GetDetailTaxCode treats as no
        /// master tax type.
        /// </summary>
        private DBString GetCreditorTaxType(string creditorCode)
        {
            object val = myDBSetting.ExecuteScalar("SELECT TaxType FROM Creditor WHERE AccNo=?", creditorCode);
            return val == null ? (DBString)DBNull.Value : Convert.ToDBString(val);
        }

        /// <summary>
        /// A missing creditor counts as exclusive tax, "F".
        /// </summary>
        private string GetCreditorInclusiveTax(string creditorCode)
        {
            object val = myDBSetting.ExecuteScalar("SELECT InclusiveTax FROM Creditor WHERE AccNo=?", creditorCode);
            return val == null ? "F" : val.ToString();
        }

        /// <summary>
        /// The starting value is always replaced below. A null or -1 creditor setting falls back to
        /// the registry default, and both paths go through GetLatestRoundingMethod.
        /// </summary>
        private int GetCreditorRoundingMethod(string creditorCode)
        {
            int roundingMethod = 4;
            object val = myDBSetting.ExecuteScalar("SELECT RoundingMethod FROM Creditor WHERE AccNo=?", creditorCode);
            if (val != null && val != DBNull.Value && (int)val != -1)
            {
                roundingMethod = DocumentHelper.GetLatestRoundingMethod((int)val);
            }
            else
            {
                roundingMethod = DocumentHelper.GetLatestRoundingMethod(
                    DBRegistry.Create(myDBSetting).GetInt32(new CYDETOR.TelroNex.RegistryID.Misc.DefaultDocumentRoundingMethod()));
            }
            return roundingMethod;
        }

        /// <summary>
        /// Get Detail Tax Code
        /// </summary>
        /// <param name="accNo"></param>
        /// <param name="taxSupplyPurchase"></param>
        /// <returns></returns>
        /// <remarks>This method will take Malaysia GST enhancement related to select default tax type.</remarks>
        private string GetDetailTaxCode(string accNo, CYDETOR.TelroNex.Tax.TaxSupplyPurchase taxSupplyPurchase)
        {
            // When tax types do not apply, no code is chosen, and callers write null or leave the
            // line as it is.
            if (!myUseTaxType || !IsAllowRunTaxType)
            {
                return "";
            }

            string taxCode = "";

            // The creditor's tax type wins for purchase lines only; supply lines fall through to
            // the account.
            if (this.myMasterAccountTaxType.HasValue && taxSupplyPurchase == CYDETOR.TelroNex.Tax.TaxSupplyPurchase.Purchase)
            {
                taxCode = (string)this.myMasterAccountTaxType;
            }
            else
            {
                string accTaxCode = string.Empty;

                // An empty account skips the GL lookup and goes straight to the registry default,
                // if that is enabled.
                if (accNo.Length > 0)
                {
                    string sql = "";
                    // Supply lines use the account's output tax type and purchase lines its input
                    // tax type.
                    if (taxSupplyPurchase == CYDETOR.TelroNex.Tax.TaxSupplyPurchase.Supply)
                    {
                        sql = "Select OutputTaxType From GLMast Where AccNo=?";
                    }
                    else
                    {
                        sql = "Select InputTaxType From GLMast Where AccNo=?";
                    }

                    object val = myDBSetting.ExecuteScalar(sql, accNo);

                    if (val != null)
                    {
                        accTaxCode = val.ToString();
                    }
                }

                if (accTaxCode.Length > 0)
                {
                    taxCode = accTaxCode;
                }
                else
                {
                    CYDETOR.TelroNex.RegistryID.Misc.UseDefaultTaxCodeInARAP reg = new CYDETOR.TelroNex.RegistryID.Misc.UseDefaultTaxCodeInARAP();
                    // Without this registry flag, a line whose account has no tax type gets an
                    // empty code.
                    if (DBRegistry.Create(myDBSetting).GetBoolean(reg))
                    {
                        CYDETOR.TelroNex.Tax.TaxType taxType = CYDETOR.TelroNex.Tax.TaxType.Create(myDBSetting);
                        string taxCodeTmp = "";
                        if (taxSupplyPurchase == CYDETOR.TelroNex.Tax.TaxSupplyPurchase.Supply)
                        {
                            taxCodeTmp = taxType.GetDefaultTaxType(CYDETOR.TelroNex.Tax.TaxSupplyPurchase.Supply);
                        }
                        else
                        {
                            taxCodeTmp = taxType.GetDefaultTaxType(CYDETOR.TelroNex.Tax.TaxSupplyPurchase.Purchase);
                        }

                        taxCode = taxCodeTmp;
                    }
                }
            }
            // The chosen code, even an empty one, is passed with DocDate, not TaxDate, through
            // GSTHelper, and that result is returned.
            return GSTHelper.GetChangeDefaultTaxType(myDBSetting, this.DocDate, taxCode);
        }

        /// <summary>
        /// The parameterless form takes defaults.
        /// </summary>
        private void UpdateAllDetailTaxType()
        {
            this.UpdateAllDetailTaxType(true);
        }

        /// <summary>
        /// Each TaxType write fires the detail handler, unless the guard is already up, so each
        /// changed line gets its rate looked up and the document recalculated.
        /// </summary>
        private void UpdateAllDetailTaxType(bool allowDefault)
        {
            if (!myUseTaxType || !IsAllowRunTaxType)
            {
                return;
            }

            CYDETOR.TelroNex.Tax.TaxSupplyPurchase taxSupplyPurchase = CYDETOR.TelroNex.Tax.TaxSupplyPurchase.Purchase;
            foreach (DataRow row in myAPDNDTL.Rows)
            {
                if (row.RowState != DataRowState.Deleted)
                {
                    if (row["SupplyPurchase"].ToString() == "S")
                    {
                        taxSupplyPurchase = CYDETOR.TelroNex.Tax.TaxSupplyPurchase.Supply;
                    }
                    else
                    {
                        taxSupplyPurchase = CYDETOR.TelroNex.Tax.TaxSupplyPurchase.Purchase;
                    }

                    string taxCode = string.Empty;

                    if (allowDefault)
                    {
                        // allowDefault = true is used to take default tax type
                        taxCode = GetDetailTaxCode(row["AccNo"].ToString(), taxSupplyPurchase);
                    }
                    else
                    {
                        // Without defaulting, only the line's existing code is mapped for the
                        // current DocDate.
                        taxCode = GSTHelper.GetChangeDefaultTaxType(myDBSetting, DocDate, row["TaxType"].ToString());
                    }

                    // With defaults every line is rewritten; otherwise only lines whose mapped
                    // code differs, which avoids firing change events for lines that stay the
                    // same.
                    if (allowDefault || (!allowDefault && !taxCode.Equals(row["TaxType"].ToString())))
                    {
                        if (taxCode.Length > 0)
                        {
                            row["TaxType"] = taxCode;
                        }
                        else
                        {
                            row["TaxType"] = DBNull.Value;
                        }
                        row.EndEdit();
                    }
                }
            }
        }

        private void APDNDTL_RowDeleted(object sender, DataRowChangeEventArgs e)
        {
            // Skipped when the master row itself is deleted, so removing a whole document does not
            // recalculate line by line.
            if (myDN.RowState == DataRowState.Deleted)
            {
                return;
            }

            if (this.AutoValue)
            {
                UpdateDN();
            }
        }

        private void APDNDTL_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            // Only additions are handled; edits and other actions are covered by the column
            // handlers.
            if (e.Action == DataRowAction.Add)
            {
                CYDETOR.TelroNex.Tax.TaxSupplyPurchase taxSupplyPurchase = CYDETOR.TelroNex.Tax.TaxSupplyPurchase.Purchase;
                if (e.Row["SupplyPurchase"].ToString() == "S")
                {
                    taxSupplyPurchase = CYDETOR.TelroNex.Tax.TaxSupplyPurchase.Supply;
                }
                else
                {
                    taxSupplyPurchase = CYDETOR.TelroNex.Tax.TaxSupplyPurchase.Purchase;
                }

                // Only a non-empty default is written here, unlike the AccNo path, which writes
                // null; the write fires the TaxType branch for rate lookup and recalculation.
                string taxCode = GetDetailTaxCode(e.Row["AccNo"].ToString(), taxSupplyPurchase);
                if (taxCode != "")
                {
                    e.Row["TaxType"] = taxCode;
                }
                e.Row.EndEdit();

                // The script sees the row with its default tax code already in place.
                APDNNewDetailEventArgs e1 = new APDNNewDetailEventArgs(this, e.Row, myDBSetting);
                myScriptObject.RunMethod("OnNewDetail", new Type[] { e1.GetType() }, new object[] { e1 });
            }
        }

        /// <summary>
        /// The order matters: line tax needs TaxableAmt and TaxRate, subtotals need line Tax,
        /// master totals sum the lines, the local split needs master local values, and net amounts
        /// need line LocalSubTotal and LocalTax.
        /// </summary>
        private void UpdateDN()
        {
            // To prevent recursive recalculate again and again
            myColumnChanging = true;
            // The guard set just above keeps each write in these steps from re-entering the detail
            // handler.
            CalculateTax();
            CalculateSubTotal();
            CalculateMasterAmounts();
            // Item-level rounding converts lines one by one against master totals; every other
            // method uses the combined local split.
            if ((DocumentRoundingMethod)myDN["RoundingMethod"] == DocumentRoundingMethod.ItemLevel)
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
        /// The Seq-sorted view skips deleted rows, because a new DataView shows current rows by
        /// default, and the order decides where running-rounding differences fall.
        /// </summary>
        private void CalculateTax()
        {
            DataView view = new DataView(myAPDNDTL);
            view.Sort = "Seq";

            TaxType calcTaxTable = TaxType.Create(myDBSetting);

            decimal accTax = 0;
            decimal prevTax = 0;
            bool isInclusive = this.InclusiveTax;
            DocumentRoundingMethod rm = (DocumentRoundingMethod)myDN["RoundingMethod"];
            foreach (DataRowView rowView in view)
            {
                // Lines with no tax code carry zero tax whatever their rate.
                if (rowView["TaxType"].ToString().Length == 0)
                {
                    rowView["Tax"] = 0;
                }
                else
                {
                    decimal taxableAmount = Convert.ToDecimal(rowView["TaxableAmt"]);
                    decimal taxRate = Convert.ToDecimal(rowView["TaxRate"]);

                    decimal taxAmount;
                    // Inclusive tax is taken out of the amount: 106 at 6% gives 106 × 6 / 106 = 6.
                    // Exclusive tax is added on top: 100 at 6% gives 6.
                    if (isInclusive)
                    {
                        taxAmount = taxableAmount * taxRate / (100 + taxRate);
                    }
                    else
                    {
                        taxAmount = taxableAmount * taxRate / 100;
                    }
                    // TaxAdjustment is added before rounding, so it is part of the rounded line
                    // tax.
                    taxAmount += Convert.ToDecimal(rowView["TaxAdjustment"]);

                    // Invoice-level and key-in methods round each line by itself. Other methods
                    // round the running total, so three lines of 0.333 give 0.33, 0.34 and 0.33,
                    // adding up to 1.00 instead of 0.99.
                    if (rm == DocumentRoundingMethod.InvoiceLevel || rm == DocumentRoundingMethod.KeyInInclusiveTax)
                    {
                        rowView["Tax"] = myDecimalSetting.RoundCurrency(taxAmount);
                    }
                    else
                    {
                        accTax += taxAmount;
                        decimal total = myDecimalSetting.RoundCurrency(accTax);
                        rowView["Tax"] = total - prevTax;
                        prevTax = total;
                    }
                }
            }
            // Commits each row's pending edit from the writes above.
            foreach (object rowView in view)
            {
                ((DataRowView)rowView).EndEdit();
            }
        }

        private void CalculateSubTotal()
        {
            CYDETOR.TelroNex.Tax.TaxType taxType = CYDETOR.TelroNex.Tax.TaxType.Create(myDBSetting);
            bool isInclusive = this.InclusiveTax;

            foreach (DataRow row in myAPDNDTL.Rows)
            {
                if (row.RowState != DataRowState.Deleted)
                {
                    string taxCode = row["TaxType"].ToString();
                    decimal amount = Convert.ToDecimal(row["Amount"]);
                    // An untaxed line's subtotal is its amount; an inclusive taxed line has its
                    // tax removed, so 106 with tax 6 gives 100.
                    if (taxCode.Length == 0)
                    {
                        row["SubTotal"] = amount;
                    }
                    else
                    {
                        row["SubTotal"] = isInclusive ? amount - Convert.ToDecimal(row["Tax"]) : amount;
                    }

                    row.EndEdit();
                }
            }
        }

        /// <summary>
        /// Sums the live lines into master document totals and gives first local and tax-currency
        /// values; for rounding methods other than item level, CalculateLocalSubTotalAndTax later
        /// overwrites the local ones.
        /// </summary>
        private void CalculateMasterAmounts()
        {
            decimal currRate = Convert.ToDecimal(myDN["CurrencyRate"]);
            decimal toTaxCurrencyRate;
            decimal toTaxCurrencyRateT = Convert.ToDecimal(myDN["ToTaxCurrencyRate"]);
            // Local tax uses ToTaxCurrencyRate when the tax base is local, and CurrencyRate
            // otherwise. Tax-currency amounts always use ToTaxCurrencyRate.
            if (myTaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode)
            {
                toTaxCurrencyRate = Convert.ToDecimal(myDN["ToTaxCurrencyRate"]);
            }
            else
            {
                toTaxCurrencyRate = currRate;
            }

            TaxType calcTaxTable = TaxType.Create(myDBSetting);
            bool isInclusive = this.InclusiveTax;
            decimal amount = 0;
            decimal subTotal = 0;
            decimal tax = 0;
            decimal extax = 0;
            decimal taxableAmount = 0;
            decimal unroundedLocalTaxAdjustmentAmt = 0;
            decimal unroundedTaxLocalTaxAdjustmentAmt = 0;
            DocumentRoundingMethod roundingMethod = (DocumentRoundingMethod)myDN["RoundingMethod"];
            decimal total;
            foreach (DataRow row in myAPDNDTL.Rows)
            {
                if (row.RowState != DataRowState.Deleted)
                {
                    decimal taxRate = Convert.ToDecimal(row["TaxRate"]);
                    // ExTax collects only tax added on top, so it stays 0 for inclusive documents.
                    if (!isInclusive)
                    {
                        extax += Convert.ToDecimal(row["Tax"]);
                    }
                    amount += Convert.ToDecimal(row["Amount"]);
                    subTotal += Convert.ToDecimal(row["SubTotal"]);
                    tax += Convert.ToDecimal(row["Tax"]);

                    // LocalTaxAdjustment counts toward local tax only when the tax base is local
                    // and differs from the document currency, and toward tax-currency tax whenever
                    // the tax base differs from the document currency.
                    if (myTaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode &&
                        myTaxBaseCurrencyCode != this.CurrencyCode)
                    {
                        unroundedLocalTaxAdjustmentAmt += Convert.ToDecimal(row["LocalTaxAdjustment"]);
                    }

                    if (myTaxBaseCurrencyCode != this.CurrencyCode)
                    {
                        unroundedTaxLocalTaxAdjustmentAmt += Convert.ToDecimal(row["LocalTaxAdjustment"]);
                    }

                    decimal localTaxableAmt = Convert.ToDecimal(row["TaxableAmt"]);
                    TaxRecord taxRecord2 = calcTaxTable.CalcTaxAmount(taxRate, localTaxableAmt, isInclusive);

                    // Lines whose unrounded tax is zero, such as untaxed or zero-rated lines, are
                    // left out of the taxable amount.
                    if (taxRecord2.UnroundedTaxAmount != 0)
                    {
                        if (roundingMethod == DocumentRoundingMethod.InvoiceLevel || roundingMethod == DocumentRoundingMethod.KeyInInclusiveTax)
                        {
                            taxableAmount += taxRecord2.TaxableAmount;
                        }
                        else
                        {
                            taxableAmount += taxRecord2.UnroundedTaxableAmount;
                        }
                    }
                }
            }
            // Two exclusive lines of 100 and 200 with tax 6 and 12 give Total 300, Total2 300, Tax
            // 18, ExTax 18 and NetTotal 318. One inclusive line of 106 with tax 6 gives Total 106,
            // Total2 100, ExTax 0 and NetTotal 106.
            total = subTotal + tax;

            myDN["Total"] = amount;
            myDN["Total2"] = subTotal;
            myDN["TaxableAmt"] = myDecimalSetting.RoundCurrency(taxableAmount); 
            myDN["Tax"] = tax;
            myDN["ExTax"] = extax;
            myDN["NetTotal"] = total;
            // Outstanding is what is left after recorded payments.
            myDN["Outstanding"] = total - Convert.ToDecimal(myDN["PaymentAmt"]);

            myDN["LocalTaxableAmt"] = myDecimalSetting.RoundCurrency(taxableAmount * toTaxCurrencyRate);
            myDN["LocalTax"] = myDecimalSetting.RoundCurrency(tax * toTaxCurrencyRate + unroundedLocalTaxAdjustmentAmt);
            myDN["LocalExTax"] = myDecimalSetting.RoundCurrency(extax * toTaxCurrencyRate + unroundedLocalTaxAdjustmentAmt);
            // The subtotal converts at the document rate and the tax at the tax rate: subtotal 300
            // and tax 18, both at 4.2, give 1260 + 75.6 = 1335.60.
            myDN["LocalNetTotal"] = myDecimalSetting.RoundCurrency(subTotal * currRate
                + (tax * toTaxCurrencyRate + unroundedLocalTaxAdjustmentAmt));
            myDN["LocalTotal"] = Convert.ToDecimal(myDN["LocalNetTotal"])
                - Convert.ToDecimal(myDN["LocalExTax"]);
            myDN["LocalTotal2"] = Convert.ToDecimal(myDN["LocalNetTotal"])
                - Convert.ToDecimal(myDN["LocalTax"]);
            myDN["TaxCurrencyTaxableAmt"] = myDecimalSetting.RoundCurrency(taxableAmount * toTaxCurrencyRateT);
            myDN["TaxCurrencyTax"] = myDecimalSetting.RoundCurrency(tax * toTaxCurrencyRateT + unroundedTaxLocalTaxAdjustmentAmt);
            myDN.EndEdit();
        }

        private void CalculateLocalTax()
        {
            decimal docCurrRate;
            decimal toTaxCurrencyRate = Convert.ToDecimal(myDN["ToTaxCurrencyRate"]);
            // Despite its name, docCurrRate is chosen by the same rule as local tax in
            // CalculateMasterAmounts.
            if (myTaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode)
            {
                docCurrRate = Convert.ToDecimal(myDN["ToTaxCurrencyRate"]);
            }
            else
            {
                docCurrRate = Convert.ToDecimal(myDN["CurrencyRate"]);
            }

            DataView view = new DataView(myAPDNDTL);
            view.Sort = "Seq";

            int lastTaxDtlIndex = -1;

            // Finds the last line in Seq order that has a tax code; when none has one, the index
            // stays -1 and never matches.
            for (int index = view.Count - 1; index >= 0; index--) // 0 base
            {
                if (view[index]["TaxType"] != DBNull.Value)
                {
                    lastTaxDtlIndex = index;
                    break;
                }
            }

            TaxType calcTaxTable = TaxType.Create(myDBSetting);
            decimal accTax = 0;
            decimal prevTax = 0;
            decimal accTaxCurrTax = 0;
            decimal prevTaxCurrTax = 0;
            for (int i = 0; i < view.Count; i++) // 0 base
            {
                DataRowView rowView = view[i];

                decimal localTax = Convert.ToDecimal(rowView["Tax"]) * docCurrRate + 
                    (myTaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode &&
                    myTaxBaseCurrencyCode != this.CurrencyCode ? Convert.ToDecimal(rowView["LocalTaxAdjustment"]) : 0);
                decimal localTaxCurrTax;
                accTax += localTax;

                decimal total;
                // The running total is pinned to the master LocalTax at the last taxed line, so
                // line local taxes add up to it exactly: a master 1.00 over three lines of 0.333
                // gives 0.33, 0.34 and 0.33.
                if (i == lastTaxDtlIndex)
                {
                    total = Convert.ToDecimal(myDN["LocalTax"]);
                }
                else
                {
                    total = myDecimalSetting.RoundCurrency(accTax);
                }

                // With a local tax base, tax-currency tax equals the line's local tax; otherwise
                // it is rounded separately from the tax rate plus any adjustment.
                if (myTaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode)
                {
                    localTaxCurrTax = total - prevTax;
                }
                else
                {
                    localTaxCurrTax = CalcRoundedValue(ref accTaxCurrTax, ref prevTaxCurrTax, Convert.ToDecimal(rowView["Tax"]) * toTaxCurrencyRate
                        + (myTaxBaseCurrencyCode != this.CurrencyCode ? Convert.ToDecimal(rowView["LocalTaxAdjustment"]) : 0));
                }

                // Each line keeps the difference between rounded running totals, not its own
                // rounded value.
                rowView["LocalTax"] = total - prevTax;
                rowView["TaxCurrencyTax"] = localTaxCurrTax;
                prevTax = total;
            }

            foreach (object obj in view)
            {
                ((DataRowView)obj).EndEdit();
            }
        }

        /// <summary>
        /// Spreads the master LocalTotal2 over the lines so the line local subtotals add up to it
        /// exactly.
        /// </summary>
        private void CalculateLocalSubTotal()
        {
            decimal currRate = Convert.ToDecimal(myDN["CurrencyRate"]);

            DataView view = new DataView(myAPDNDTL);
            view.Sort = "Seq";

            decimal invoiceTotal = Convert.ToDecimal(myDN["LocalTotal2"]);
            foreach (DataRowView row in view)
            {
                // First pass: each line is converted and rounded by itself, and what the lines
                // miss from the master total is kept as a remainder.
                decimal localSubTotal = myDecimalSetting.RoundCurrency(Convert.ToDecimal(row["SubTotal"]) * currRate);
                row["LocalSubTotal"] = localSubTotal;
                invoiceTotal -= localSubTotal;
            }

            // Last line Invoice total adjustment
            for (int i = view.Count - 1; i >= 0; i--)
            {
                // Lines are taken from the last Seq upward until the remainder is used up; lines
                // at zero are skipped so they stay at zero.
                if (invoiceTotal == 0)
                {
                    break;
                }
                DataRowView row = view[i];
                decimal localSubTotal = Convert.ToDecimal(row["LocalSubTotal"]);

                if (localSubTotal == 0)
                {
                    continue;
                }

                decimal subTotal = localSubTotal + invoiceTotal;
                // A line is never flipped in sign: a line of -5 with a remainder of +8 would
                // become 3, so it is set to 0 and the 8 carries on to the line above.
                if ((localSubTotal < 0 && subTotal > 0) || (localSubTotal > 0 && subTotal < 0))
                {
                    invoiceTotal = subTotal;
                    subTotal = 0;
                }
                else
                {
                    invoiceTotal = 0;
                }

                row["LocalSubTotal"] = subTotal;
            }

            // Whatever remains goes in full to the last line with a nonzero document subtotal,
            // even if that flips its sign.
            if (invoiceTotal != 0)
            {
                // if some how still with some amount to update, find 1st item that suitable to update and continue
                for (int i = view.Count - 1; i >= 0; i--)
                {
                    DataRowView row = view[i];
                    if (Convert.ToDecimal(row["SubTotal"]) != 0)
                    {
                        decimal localSubTotal = Convert.ToDecimal(row["LocalSubTotal"]);
                        row["LocalSubTotal"] = localSubTotal + invoiceTotal;
                        break;
                    }
                }
            }

            foreach (object obj in view)
            {
                ((DataRowView)obj).EndEdit();
            }
        }

        /// <summary>
        /// Offsets negative lines against positive ones so no line keeps a negative net amount
        /// while a positive line remains; lines of +100 and -30 become +70 and 0.
        /// </summary>
        private void CalculateNetAmount()
        {
            decimal currRate = Convert.ToDecimal(myDN["CurrencyRate"]);

            DataView view = new DataView(myAPDNDTL);
            view.Sort = "Seq";

            decimal accTax = 0;
            decimal prevTax = 0;

            // Init value
            foreach (DataRowView row in view)
            {
                // Both net amounts start as subtotal plus tax before any offsetting.
                row["NetAmount"] = Convert.ToDecimal(row["SubTotal"]) + Convert.ToDecimal(row["Tax"]);
                row["LocalNetAmount"] = Convert.ToDecimal(row["LocalSubTotal"]) + Convert.ToDecimal(row["LocalTax"]);
            }

            DocumentRoundingMethod rm = (DocumentRoundingMethod)myDN["RoundingMethod"];

            for (int i = 0; i < view.Count; i++)
            {
                DataRowView rowCr = view[i];

                decimal netAmountCr = Convert.ToDecimal(rowCr["NetAmount"]);
                decimal localNetAmountCr = Convert.ToDecimal(rowCr["LocalNetAmount"]);
                // Only lines with a negative net amount are offset; each one draws from positive
                // lines in Seq order.
                if (netAmountCr >= 0)
                {
                    continue;
                }

                for (int j = 0; j < view.Count; j++)
                {
                    DataRowView rowDr = view[j];

                    decimal netAmountDr = Convert.ToDecimal(rowDr["NetAmount"]);
                    decimal localNetAmountDr = Convert.ToDecimal(rowDr["LocalNetAmount"]);

                    if (netAmountDr <= 0)
                    {
                        continue;
                    }

                    // The amount moved is the smaller of the credit still open and the debit
                    // available.
                    decimal adjustNetAmount = -netAmountCr <= netAmountDr ? -netAmountCr : netAmountDr;
                    decimal adjustLocalNetAmount = 0;

                    // These methods round each local adjustment by itself; the rest share one
                    // running rounding across all adjustments in the document.
                    if (rm == DocumentRoundingMethod.ItemLevel || rm == DocumentRoundingMethod.InvoiceLevel ||
                        rm == DocumentRoundingMethod.KeyInInclusiveTax)
                    {
                        adjustLocalNetAmount = myDecimalSetting.RoundCurrency(adjustNetAmount * currRate);
                    }
                    else
                    {
                        adjustLocalNetAmount = CalcRoundedValue(ref accTax, ref prevTax, adjustNetAmount * currRate);
                    }

                    // A fully offset credit takes exactly its own negated local amount, so its
                    // local net ends at zero with no rounding residue.
                    if (netAmountCr + adjustNetAmount == 0)
                    {
                        adjustLocalNetAmount = -localNetAmountCr;
                    }

                    // Skipped only when the move would zero the debit's document amount but not
                    // its local amount, so a debit line never ends with a zero document amount and
                    // a nonzero local amount.
                    if (netAmountDr - adjustNetAmount != 0 || localNetAmountDr - adjustLocalNetAmount == 0)
                    {
                        netAmountCr += adjustNetAmount;
                        localNetAmountCr += adjustLocalNetAmount;

                        if (netAmountDr - adjustNetAmount == 0)
                        {
                            rowDr["NetAmount"] = 0;
                        }
                        else
                        {
                            rowDr["NetAmount"] = netAmountDr - adjustNetAmount;
                        }

                        if (localNetAmountDr - adjustLocalNetAmount == 0)
                        {
                            rowDr["LocalNetAmount"] = 0;
                        }
                        else
                        {
                            rowDr["LocalNetAmount"] = localNetAmountDr - adjustLocalNetAmount;
                        }
                    }
                }

                // The conditional stores a plain zero in place of a decimal zero that may carry a
                // sign or scale from the arithmetic.
                rowCr["NetAmount"] = netAmountCr == 0 ? 0 : netAmountCr;
                rowCr["LocalNetAmount"] = localNetAmountCr == 0 ? 0 : localNetAmountCr;
            }

            foreach (object obj in view)
            {
                ((DataRowView)obj).EndEdit();
            }
        }

        /// <summary>
        /// Local split for rounding methods other than item level: gives each line its local
        /// subtotal, local tax and tax-currency tax, then writes the master local totals from their
        /// sums.
        /// </summary>
        private void CalculateLocalSubTotalAndTax()
        {
            decimal currRate = Convert.ToDecimal(myDN["CurrencyRate"]);
            decimal toTaxCurrencyRate;
            decimal toTaxCurrencyRateT = Convert.ToDecimal(myDN["ToTaxCurrencyRate"]);
            if (myTaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode)
            {
                toTaxCurrencyRate = Convert.ToDecimal(myDN["ToTaxCurrencyRate"]);
            }
            else
            {
                toTaxCurrencyRate = currRate;
            }

            TaxType calcTaxTable = TaxType.Create(myDBSetting);

            DataView view = new DataView(myAPDNDTL);
            view.Sort = "Seq";

            decimal localTax = 0;
            decimal localExTax = 0;
            decimal localSubTotal = 0;
            decimal accLocalSubTotal = 0;
            decimal prevLocalSubTotal = 0;
            decimal accLocalTax = 0;
            decimal prevLocalTax = 0;
            decimal accInvoiceTotal = 0;
            decimal prevInvoiceTotal = 0;
            decimal accLocalTaxCurrTax = 0;
            decimal prevLocalTaxCurrTax = 0;
            decimal taxCurrencyTax = 0;
            bool isInclusive = this.InclusiveTax;

            // Pre-processing: accumulate the local details total before hand
            DocumentRoundingMethod rm = (DocumentRoundingMethod)myDN["RoundingMethod"];
            switch (rm)
            {
                case DocumentRoundingMethod.InvoiceLevel:
                case DocumentRoundingMethod.KeyInInclusiveTax:
                    break;
                default:
                    // For methods other than InvoiceLevel, KeyInInclusiveTax and DetailLevel, the
                    // converted line amounts are first run through accInvoiceTotal, net of tax
                    // when inclusive unless TotalLevel, so line taxes later continue rounding on
                    // top of that document base.
                    if (rm != DocumentRoundingMethod.DetailLevel)
                    {
                        for (int index = 0; index < view.Count; index++)
                        {
                            DataRow row = view[index].Row;

                            decimal amount = Convert.ToDecimal(row["Amount"]);
                            if (rm != DocumentRoundingMethod.TotalLevel && isInclusive)
                            {
                                decimal tax = Convert.ToDecimal(row["Tax"]);
                                amount -= tax;
                            }

                            CalcRoundedValue(ref accInvoiceTotal, ref prevInvoiceTotal, amount * currRate);
                        }
                    }
                    break;
            }

            for (int index = 0; index < view.Count; index++)
            {
                DataRow row = view[index].Row;
                decimal amount = Convert.ToDecimal(row["Amount"]);
                decimal tax = Convert.ToDecimal(row["Tax"]);

                // Invoice-level and key-in methods clear the running totals for each line, so
                // every line rounds by itself.
                if (rm == DocumentRoundingMethod.InvoiceLevel || rm == DocumentRoundingMethod.KeyInInclusiveTax)
                {
                    accLocalSubTotal = 0;
                    prevLocalSubTotal = 0;

                    accLocalTax = 0;
                    prevLocalTax = 0;
                    accLocalTaxCurrTax = 0;
                    prevLocalTaxCurrTax = 0;
                }

                // The line amount, tax included when inclusive, is converted at the document rate
                // with running rounding.
                decimal tempLocalSubTotal = CalcRoundedValue(ref accLocalSubTotal, ref prevLocalSubTotal, amount * currRate);
                decimal tempLocalTax;
                decimal tempLocalTaxCurrTax;

                #region Process Tax
                decimal localTaxAdjustment = myTaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode &&
                    myTaxBaseCurrencyCode != this.CurrencyCode ? Convert.ToDecimal(row["LocalTaxAdjustment"]) : 0;
                switch (rm)
                {
                    // Tax shares the amount's accumulator, so the amount and the tax are rounded
                    // together: 100 and 6 at rate 1.333 give 133.30, then 141.30 in total, so the
                    // local tax is 8.00.
                    case DocumentRoundingMethod.DetailLevel:
                    case DocumentRoundingMethod.InvoiceLevel:
                        tempLocalTax = CalcRoundedValue(ref accLocalSubTotal, ref prevLocalSubTotal, tax * toTaxCurrencyRate + localTaxAdjustment);
                        break;
                    // For inclusive key-in tax, the net amount is fed in first and then the tax,
                    // so local tax is the rounded gross minus the rounded net: 106 with tax 6 at
                    // rate 1.5 gives 150, then 159, so the tax is 9.
                    case DocumentRoundingMethod.KeyInInclusiveTax:
                        if (isInclusive)
                        {
                            CalcRoundedValue(ref accLocalTax, ref prevLocalTax, (amount - tax) * currRate);
                            tempLocalTax = CalcRoundedValue(ref accLocalTax, ref prevLocalTax, tax * toTaxCurrencyRate + localTaxAdjustment);
                        }
                        else
                        {
                            tempLocalTax = CalcRoundedValue(ref accLocalSubTotal, ref prevLocalSubTotal, tax * toTaxCurrencyRate + localTaxAdjustment);
                        }
                        break;
                    // For the remaining methods, tax continues from the pre-computed document base
                    // in accInvoiceTotal.
                    default:
                        tempLocalTax = CalcRoundedValue(ref accInvoiceTotal, ref prevInvoiceTotal, tax * toTaxCurrencyRate + localTaxAdjustment);
                        break;
                }

                // With a local tax base, tax-currency tax equals local tax; otherwise it is
                // rounded on its own accumulator with ToTaxCurrencyRate.
                if (myTaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode)
                {
                    tempLocalTaxCurrTax = tempLocalTax;
                }
                else
                {
                    tempLocalTaxCurrTax = CalcRoundedValue(ref accLocalTaxCurrTax, ref prevLocalTaxCurrTax,
                        tax * toTaxCurrencyRateT + (myTaxBaseCurrencyCode != this.CurrencyCode ?
                        Convert.ToDecimal(row["LocalTaxAdjustment"]) : 0));
                }
                #endregion

                decimal rowLocalSubTotal;
                // An inclusive line's local subtotal has its local tax taken out, so 159 gross
                // with 9 tax gives 150; an exclusive line's tax counts toward LocalExTax.
                if (!isInclusive)
                {
                    localExTax += tempLocalTax;
                    rowLocalSubTotal = tempLocalSubTotal;
                }
                else
                {
                    rowLocalSubTotal = tempLocalSubTotal - tempLocalTax;
                }

                row.BeginEdit();
                row["LocalSubTotal"] = rowLocalSubTotal;
                row["LocalTax"] = tempLocalTax;
                row["TaxCurrencyTax"] = tempLocalTaxCurrTax;
                row.EndEdit();

                localSubTotal += rowLocalSubTotal;
                localTax += tempLocalTax;
                taxCurrencyTax += tempLocalTaxCurrTax;
            }

            // These sums replace the local master values CalculateMasterAmounts wrote earlier in
            // the same UpdateDN pass.
            myDN["LocalTax"] = localTax;
            myDN["LocalExTax"] = localExTax;
            myDN["LocalNetTotal"] = localSubTotal + localTax;
            myDN["LocalTotal"] = Convert.ToDecimal(myDN["LocalNetTotal"])
                - Convert.ToDecimal(myDN["LocalExTax"]);
            myDN["LocalTotal2"] = Convert.ToDecimal(myDN["LocalNetTotal"])
                - Convert.ToDecimal(myDN["LocalTax"]);
            myDN["TaxCurrencyTax"] = taxCurrencyTax;
            myDN.EndEdit();
        }

        /// <summary>
        /// Calcuate rounded currency for given accumulated value
        /// </summary>
        /// <param name="accValue">Accummulated Value to the rounding</param>
        /// <param name="prevValue"></param>
        /// <param name="value">The input value to do the rounding</param>
        /// <returns></returns>
        private decimal CalcRoundedValue(ref decimal accValue, ref decimal prevValue, decimal value)
        {
            // Returns the step between rounded running totals, so the returned parts always add up
            // to the rounded final total: 0.333 three times gives 0.33, 0.34 and 0.33.
            accValue += value;
            decimal total = myDecimalSetting.RoundCurrency(accValue);
            decimal toReturn = total - prevValue;
            prevValue = total;

            return toReturn;
        }

        /// <summary>
        /// Converts each line's TaxableAmt into local and tax-currency amounts; the master totals
        /// it writes replace the ones from CalculateMasterAmounts and include lines with zero tax.
        /// </summary>
        private void CalculateLocalAndTaxCurrencyTaxableAmt()
        {
            decimal currRate = Convert.ToDecimal(myDN["CurrencyRate"]);
            decimal toTaxCurrencyRate;
            decimal toTaxCurrencyRateT = Convert.ToDecimal(myDN["ToTaxCurrencyRate"]);
            if (myTaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode)
            {
                toTaxCurrencyRate = Convert.ToDecimal(myDN["ToTaxCurrencyRate"]);
            }
            else
            {
                toTaxCurrencyRate = currRate;
            }

            TaxType calcTaxTable = TaxType.Create(myDBSetting);
            bool isInclusive = this.InclusiveTax;

            DataView view = new DataView(myAPDNDTL);
            view.Sort = "Seq";

            decimal localTaxableAmt = 0;
            decimal taxCurrencyTaxableAmt = 0;

            decimal accLocalTaxableAmt = 0;
            decimal prevLocalTaxableAmt = 0;
            decimal accTaxCurrTaxableAmt = 0;
            decimal prevTaxCurrTaxableAmt = 0;
            DocumentRoundingMethod rm = (DocumentRoundingMethod)myDN["RoundingMethod"];

            for (int index = 0; index < view.Count; index++)
            {
                DataRow row = view[index].Row;
                decimal amount = Convert.ToDecimal(row["TaxableAmt"]);
                decimal tax = Convert.ToDecimal(row["LocalTax"]);
                decimal taxCurrTax = Convert.ToDecimal(row["TaxCurrencyTax"]);
                // Invoice-level and key-in methods round each line alone; the others use running
                // rounding.
                if (rm == DocumentRoundingMethod.InvoiceLevel || rm == DocumentRoundingMethod.KeyInInclusiveTax)
                {
                    accLocalTaxableAmt = 0;
                    prevLocalTaxableAmt = 0;
                    accTaxCurrTaxableAmt = 0;
                    prevTaxCurrTaxableAmt = 0;
                }

                decimal tempLocalTaxableAmt = CalcRoundedValue(ref accLocalTaxableAmt, ref prevLocalTaxableAmt, amount * toTaxCurrencyRate);
                decimal tempTaxCurrencyTaxableAmt;
                // With a local tax base, the tax-currency amount equals the local amount.
                if (myTaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode)
                {
                    tempTaxCurrencyTaxableAmt = tempLocalTaxableAmt;
                }
                else
                {
                    tempTaxCurrencyTaxableAmt = CalcRoundedValue(ref accTaxCurrTaxableAmt, ref prevTaxCurrTaxableAmt,
                        amount * toTaxCurrencyRateT);
                }

                row.BeginEdit();
                row["LocalTaxableAmt"] = tempLocalTaxableAmt;
                row["TaxCurrencyTaxableAmt"] = tempTaxCurrencyTaxableAmt;
                row.EndEdit();

                // Lines keep the gross value, but for inclusive tax the master total counts it net
                // of tax: a line of 106 with local tax 6 stores 106 and adds 100.
                if (isInclusive)
                {
                    tempLocalTaxableAmt -= tax;
                    tempTaxCurrencyTaxableAmt -= taxCurrTax;
                }

                localTaxableAmt += tempLocalTaxableAmt;
                taxCurrencyTaxableAmt += tempTaxCurrencyTaxableAmt;
            }

            myDN["LocalTaxableAmt"] = localTaxableAmt;
            myDN["TaxCurrencyTaxableAmt"] = taxCurrencyTaxableAmt;
            myDN.EndEdit();
        }

        /// <summary>
        /// Recomputes every line's ToAccountRate from the current document currency, rate and
        /// DocDate.
        /// </summary>
        private void SetToAccountRate()
        {
            DataTable dtAccMast = CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).NormalAccountLookupEditBuilder.GetDataTable();
            foreach (DataRow row in this.APDNDTLTable.Rows)
            {
                if (row.RowState != DataRowState.Deleted)
                {
                    string accNo = row["AccNo"].ToString();
                    string otherAccCurrCode = "";
                    foreach (DataRow rowAM in dtAccMast.Rows)
                    {
                        if (rowAM["AccNo"].Equals(accNo))
                        {
                            otherAccCurrCode = rowAM["CurrencyCode"].ToString();
                            break;
                        }
                    }
                    if (otherAccCurrCode.Length == 0)
                    {
                        // to handle the always use cnetral control account user deleted all general account
                        continue;
                    }

                    // The same three-way rule as in the AccNo branch: same currency gives 1, a
                    // local account takes CurrencyRate, any other takes the bank cross rate, or 1
                    // if the lookup throws.
                    string mainCurCode = this.CurrencyCode;
                    decimal currencyRate = 1;
                    if (otherAccCurrCode == mainCurCode)
                    {
                        currencyRate = 1;
                    }
                    else if (otherAccCurrCode == myGeneralSetting.LocalCurrencyCode)
                    {
                        currencyRate = this.CurrencyRate;
                    }
                    else
                    {
                        try
                        {
                            currencyRate = CYDETOR.TelroNex.Common.Currency.Create(myDBSetting).GetBankSellCurrencyToCurrency(mainCurCode,
                                otherAccCurrCode, this.DocDate);
                        }
                        catch (Exception)
                        {
                        }
                    }
                    row["ToAccountRate"] = currencyRate;
                    row.EndEdit();
                }
            }
        }

        /// <summary>
        /// After a CurrencyRate change only local-currency accounts need a new rate; lines in other
        /// account currencies keep their cross rates.
        /// </summary>
        private void SetLocalToAccountRate()
        {
            DataTable dtAccMast = CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).NormalAccountLookupEditBuilder.GetDataTable();
            foreach (DataRow row in this.APDNDTLTable.Rows)
            {
                if (row.RowState != DataRowState.Deleted)
                {
                    string accNo = row["AccNo"].ToString();
                    string otherAccCurrCode = "";
                    foreach (DataRow rowAM in dtAccMast.Rows)
                    {
                        if (rowAM["AccNo"].Equals(accNo))
                        {
                            otherAccCurrCode = rowAM["CurrencyCode"].ToString();
                            break;
                        }
                    }
                    // Written only when the rate actually differs, which avoids firing detail
                    // change events for lines that already match.
                    if (otherAccCurrCode == myGeneralSetting.LocalCurrencyCode)
                    {
                        if (Convert.ToDecimal(row["ToAccountRate"]) != this.CurrencyRate)
                        {
                            row["ToAccountRate"] = this.CurrencyRate;
                            row.EndEdit();
                        }
                    }
                }
            }
        }
        #endregion
    }
}
