/*
 * Wraps a single APInvoice master row and its APInvoiceDTL detail rows held in one DataSet, and
 * keeps their derived amounts in step as columns are edited. The constructor subscribes to column
 * and row events on both tables. The master handler reacts to creditor, date, term, currency-rate
 * and tax-date edits by refreshing defaults and recalculating. The detail handler reacts to
 * account, tax-type, tax-rate, amount and tax edits. Recalculation runs through UpdateInvoice,
 * which applies tax, subtotal, master-total, local-currency, taxable-amount and net-amount steps
 * in a fixed order. The myColumnChanging flag stops detail writes made during that work from
 * starting it again.
 */
using System;
using System.Data;
using System.Collections;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Tax;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.Data;
using CYDETOR.TelroNex.RegistryID.PrimaryKeyID;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.RegistryID.Misc;
using System.Collections.Generic;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.ARAP.APBadDebt;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.ARAP.APInvoice
{
    /// <summary>
    /// APInvoice master + details entity class.
    /// </summary>
    public class APInvoiceEntity : BaseRecord
    {
        /// <summary>
        /// Gates every automatic recalculation in the change handlers. It starts true, and
        /// switching it back on through AutoValue recalculates the whole invoice at once.
        /// </summary>
        private bool myAutoValue = true;
        private string myDocNoFormat = string.Empty;
        private string myATMSJEDocNoFormat = string.Empty;
        private string myISJEDocNoFormat = string.Empty;
        private DataSet myData;
        private DataRow myInvoice;
        private DataTable myAPInvoiceDTL;
        private DBSetting myDBSetting;
        private bool myIsKIV;
        /// <summary>
        /// Currency used for tax amounts. It is read from the registry and falls back to the local
        /// currency when empty. It is compared with the local currency to choose which rate
        /// converts tax, and with "MYR" to enable the tax-date rules.
        /// </summary>
        private string myTaxBaseCurrencyCode;
        /// <summary>
        /// Registry flag read once in the constructor. When false, detail tax types are never
        /// defaulted or cleared by date rules.
        /// </summary>
        private bool myUseTaxType;
        /// <summary>
        /// Re-entry guard for APInvoiceDTL_ColumnChanged. UpdateInvoice and the detail handler set
        /// it while they write detail columns, so those writes return early instead of
        /// recalculating again and running the script hook.
        /// </summary>
        private bool myColumnChanging;
        /// <summary>
        /// The current creditor's tax type, or DBNull when it has none. GetDetailTaxCode prefers it
        /// over account and registry defaults. It is refreshed whenever CreditorCode changes.
        /// </summary>
        private DBString myMasterAccountTaxType = DBNull.Value;
        internal ScriptObject myScriptObject;
        private GeneralSetting myGeneralSetting;
        private DecimalSetting myDecimalSetting;
        private UserAuthentication myUserAuthentication;
        /// <summary>
        /// True while detail tax types stand cleared because the tax date falls outside the allowed
        /// period. When a later date change makes tax types allowed again, this flag is what
        /// triggers the prompt to reapply default codes.
        /// </summary>
        private bool myIsClearTaxType;
        /// <summary>
        /// Set by the master ColumnChanging handler when a DocDate edit crosses the zero-rate
        /// boundary reported by GSTHelper. It is consumed and reset by the DocDate branch of the
        /// ColumnChanged handler.
        /// </summary>
        private bool myIsGSTZeroRateCrossDate;
        /// <summary>
        /// Nesting counter. While it is above zero, ConfirmApplyCapitalGoodsTaxCode accepts any tax
        /// code without asking. DisableApplyCapitalGoodsTaxCode and EnableApplyCapitalGoodsTaxCode
        /// must be called in pairs.
        /// </summary>
        private int myApplyCapitalGoodsTaxCodeCounter;

        /// <summary>
        /// Bad-debt data for this document, loaded once at construction and exposed read-only.
        /// </summary>
        private APBadDebt.APBadDebtEntity myAPBadDebtEntity;
        private DataTable myAPBadDebtRecoveryTable;

        /// <summary>
        /// Declaration of ConfirmApplyDefaultTaxCodeEvent eventhandler
        /// </summary>
        public event ConfirmApplyDefaultTaxCodeEventHandler ConfirmApplyDefaultTaxCodeEvent;

        /// <summary>
        /// Declaration of ConfirmApplyCapitalGoodsTaxCodeEvent eventhandler
        /// </summary>
        public event ConfirmApplyCapitalGoodsTaxCodeEventHandler ConfirmApplyCapitalGoodsTaxCodeEvent;

        /// <summary>
        /// Requires ds to contain an APInvoice table with at least one row, whose row 0 becomes the
        /// base record, and an APInvoiceDTL table.
        /// </summary>
        internal APInvoiceEntity(DataSet ds, DBSetting dbSetting)
            : base(ds.Tables["APInvoice"].Rows[0])
        {
            myData = ds;
            myDBSetting = dbSetting;

            myGeneralSetting = GeneralSetting.GetOrCreate(dbSetting);
            myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);

            // Script object for this document type. The change handlers call its
            // OnMasterColumnChanged, OnDetailColumnChanged and OnNewDetail methods.
            myScriptObject = ScriptManager.CreateObject(dbSetting, "APInvoice");

            // Tax settings are read once here. Later registry changes do not reach an entity that
            // already exists.
            DBRegistry registry = DBRegistry.Create(dbSetting);
            myTaxBaseCurrencyCode = registry.GetString(new TaxBaseCurrencyCode());
            if (myTaxBaseCurrencyCode.Length == 0)
                myTaxBaseCurrencyCode = myGeneralSetting.LocalCurrencyCode;

            myUseTaxType = registry.GetBoolean(new UseTaxType());

            myInvoice = ds.Tables["APInvoice"].Rows[0];
            myAPInvoiceDTL = ds.Tables["APInvoiceDTL"];

            // From here on, every edit to either table raises these handlers, including edits made
            // by other code holding the same DataSet and by the handlers themselves.
            myInvoice.Table.ColumnChanging += new DataColumnChangeEventHandler(APInvoice_ColumnChanging);
            myInvoice.Table.ColumnChanged += new DataColumnChangeEventHandler(APInvoice_ColumnChanged);

            myAPInvoiceDTL.ColumnChanging += new DataColumnChangeEventHandler(APInvoiceDTL_ColumnChanging);
            myAPInvoiceDTL.ColumnChanged += new DataColumnChangeEventHandler(APInvoiceDTL_ColumnChanged);
            myAPInvoiceDTL.RowDeleted += new DataRowChangeEventHandler(APInvoiceDTL_RowDeleted);
            myAPInvoiceDTL.RowChanged += new DataRowChangeEventHandler(APInvoiceDTL_RowChanged);

            // Caches the creditor tax type before any detail change can ask GetDetailTaxCode for a
            // default.
            myMasterAccountTaxType = GetCreditorTaxType(myRow["CreditorCode"].ToString());

            // When tax types are in use but not allowed for the document's current date, the
            // entity starts in the cleared state. A later date change into the allowed period then
            // offers to apply default codes.
            myIsClearTaxType = myUseTaxType && !IsAllowRunTaxType;

            //Bad Debt
            APBadDebtCommand badDebtCommand = APBadDebtCommand.Create(myDBSetting);
            // Bad-debt entries and bad-debt recoveries are loaded by DocKey, so DocKey must
            // already be set on the master row.
            myAPBadDebtEntity = badDebtCommand.LoadAPBadDebt(this.DocKey, "PB");

            APInvoiceDataAccess daAPInvoice = APInvoiceDataAccess.Create(myDBSetting);
            myAPBadDebtRecoveryTable = daAPInvoice.LoadBadDebtRecoverys(this.DocKey);
        }

        /// <summary>
        /// Get the whole data set.
        /// </summary>
        public DataSet Data
        {
            get { return myData; }
        }

        /// <summary>
        /// Get the APInvoice record.
        /// </summary>
        public DataTable APInvoiceTable
        {
            get { return myInvoice.Table; }
        }

        /// <summary>
        /// Get the APInvoiceDTL records.
        /// </summary>
        public DataTable APInvoiceDTLTable
        {
            get { return myAPInvoiceDTL; }
        }

        /// <summary>
        /// Get the APBadDebtEntity.
        /// </summary>
        public APBadDebt.APBadDebtEntity APBadDebtEntity
        {
            get { return myAPBadDebtEntity; }
        }

        /// <summary>
        /// Get the APBadDebtRecoveryTable.
        /// </summary>
        public DataTable APBadDebtRecoveryTable
        {
            get { return myAPBadDebtRecoveryTable; }
        }

        /// <summary>
        /// Check is past invoice (where DocDate < FiscalYearStartDate).
        /// </summary>
        public bool IsPastInvoice
        {
            get
            {
                FiscalYear f = FiscalYear.GetOrCreate(myDBSetting);
                // True when DocDate is strictly earlier than the fiscal year start. A DocDate
                // equal to the start is not past.
                return (DocDate.CompareTo(f.FiscalYearStartDate) < 0);
            }
        }

        /// <summary>
        /// Check is YTD invoice (where FiscalYearStartDate <= DocDate < ActualDataStartDate).
        /// </summary>
        public bool IsYTDInvoice
        {
            get
            {
                FiscalYear f = FiscalYear.GetOrCreate(myDBSetting);
                // True only for dates inside the range that starts at the fiscal year start
                // (inclusive) and ends at the actual data start date (exclusive).
                return (DocDate.CompareTo(f.ActualDataStartDate) < 0) && DocDate.CompareTo(f.FiscalYearStartDate) >= 0;
            }
        }

        /// <summary>
        /// Check is allow to run tax type according to the H2 flag.
        /// Will only logic to Malaysia local and MYR only.
        /// For other country, will always return true.
        /// </summary>
        public bool IsAllowRunTaxType
        {
            get
            {
                // The date check applies only when the tax base currency is "MYR" and the registry
                // option equals 0. Every other configuration returns true.
                if (myTaxBaseCurrencyCode == "MYR")
                {
                    DBRegistry registry = DBRegistry.Create(myDBSetting);
                    if (registry.GetInt32(new CYDETOR.TelroNex.RegistryID.Misc.ApplyMalaysiaGSTLogicOption()) == 0)
                    {
                        // Reads a yyyyMMdd start date from the registry. When the stored value is
                        // empty, a fixed default date is formatted the same way.
                        string strGSTStartDate = registry.GetString(new GSTStartDate());
                        if (strGSTStartDate == string.Empty)
                            strGSTStartDate = new DateTime(2015, 4, 1).ToString("yyyyMMdd");

                        // Only the year and month are parsed, and the day is forced to 1. Any
                        // start date within a month therefore compares as the first day of that
                        // month.
                        DateTime startDate = new DateTime(Convert.ToInt32(strGSTStartDate.Substring(0, 4)), Convert.ToInt32(strGSTStartDate.Substring(4, 2)), 1);

                        // TaxDate takes precedence when set, and DocDate is used otherwise. The
                        // result is allowed when that date is on or after the start.
                        return (!this.TaxDate.HasValue) ? this.DocDate.CompareTo(startDate) >= 0 : System.Convert.ToDateTime((DateTime)this.TaxDate).CompareTo(startDate) >= 0;
                    }
                }

                return true;
            }
        }

        /// <summary>
        /// [Obsoleted] Set/Get whether to automatically re-calculate the values of this APInvoice and its APInvoiceDTL.
        /// </summary>
        [Obsolete("AutoValue property is obsoleted.")]
        public bool AutoValue
        {
            get { return myAutoValue; }
            set
            {
                // Only a real change is handled. Setting the value to true from false recalculates
                // straight away, so edits made while it was false get caught up.
                if (myAutoValue != value)
                {
                    myAutoValue = value;
                    if (value) UpdateInvoice();
                }
            }
        }

        /// <summary>
        /// [Obsolete] Set/Get doc no format.
        /// </summary>
        [Obsolete("Use GL.AccountTransaction to control the input document number.")]
        public string DocNoFormat
        {
            get { return myDocNoFormat; }
            set { myDocNoFormat = value; }
        }

        /// <summary>
        /// [Obsolete] Set/Get doc no format for ATMS JE.
        /// </summary>
        [Obsolete("Use GL.AccountTransaction to control the input document number.")]
        public string ATMSJEDocNoFormat
        {
            get { return myATMSJEDocNoFormat; }
            set { myATMSJEDocNoFormat = value; }
        }

        /// <summary>
        /// [Obsolete] Set/Get doc no format for IS JE.
        /// </summary>
        [Obsolete("Use GL.AccountTransaction to control the input document number.")]
        public string ISJEDocNoFormat
        {
            get { return myISJEDocNoFormat; }
            set { myISJEDocNoFormat = value; }
        }

        /// <summary>
        /// Set/Get whether this document is KIV (kept-in-view).
        /// </summary>
        public bool IsKIV
        {
            get { return myIsKIV; }
            set { myIsKIV = value; }
        }

        /// <summary>
        /// Get the script object to have chance to run the script.
        /// </summary>
        public ScriptObject ScriptObject
        {
            get { return myScriptObject; }
        }

        /// <summary>
        /// Get the general setting object.
        /// </summary>
        public GeneralSetting GeneralSetting
        {
            get { return myGeneralSetting; }
        }

        /// <summary>
        /// Get the decimal setting object.
        /// </summary>
        public DecimalSetting DecimalSetting
        {
            get { return myDecimalSetting; }
        }

        /// <summary>
        /// Get the user authentication object.
        /// </summary>
        public UserAuthentication UserAuthentication
        {
            get { return myUserAuthentication; }
        }

        /// <summary>
        /// Create and add an APInvoiceDTL entity.
        /// </summary>
        /// <returns></returns>
        public APInvoiceDTLEntity NewDetail()
        {
            // Builds a row with every amount column set to zero, so the Calculate methods can read
            // them as decimals before the user fills anything in.
            DataRow row = myAPInvoiceDTL.NewRow();

            // Each new DtlKey comes from the global unique key counter. Key values are never
            // reused across documents.
            row["DtlKey"] = DBRegistry.Create(myDBSetting).IncOne(new GlobalUniqueKey());
            row["DocKey"] = this.DocKey;
            // Seq is one past the highest non-deleted Seq. Gaps left by deleted rows are not
            // refilled.
            row["Seq"] = this.GetLastDetailSeq() + 1;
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
            row["KnockOffAmount"] = 0;

            // Project and department default to the current user's defaults.
            row["ProjNo"] = myUserAuthentication.DefaultProject;
            row["DeptNo"] = myUserAuthentication.DefaultDepartment;

            row["TaxAdjustment"] = 0;
            row["LocalTaxAdjustment"] = 0;

            // Adding the row raises RowChanged with the Add action. That handler assigns a default
            // tax type and runs the OnNewDetail script before the entity is returned.
            myAPInvoiceDTL.Rows.Add(row);
            return new APInvoiceDTLEntity(myDBSetting, row);
        }

        /// <summary>
        /// Returns the highest Seq among non-deleted rows, or 0 when there are none. Example: rows
        /// with Seq 1, 2 and 5 return 5, so the next detail gets 6.
        /// </summary>
        private int GetLastDetailSeq()
        {
            if (myAPInvoiceDTL.Rows.Count == 0)
                return 0;

            int maxSeq = 0;
            int n = 0;
            DataColumn col = myAPInvoiceDTL.Columns["Seq"];

            foreach (DataRow r in myAPInvoiceDTL.Rows)
            {
                if (r.RowState != DataRowState.Deleted)
                {
                    n = System.Convert.ToInt32(r[col]);
                    if (n > maxSeq) maxSeq = n;
                }
            }

            return maxSeq;
        }

        /// <summary>
        /// Get the detail record with the given dtlKey.
        /// </summary>
        /// <param name="dtlKey"></param>
        /// <returns></returns>
        public APInvoiceDTLEntity GetDetail(long dtlKey)
        {
            // Uses Rows.Find, which needs DtlKey as the table's primary key. Returns null when no
            // row matches.
            DataRow row = myAPInvoiceDTL.Rows.Find(dtlKey);

            if (row == null) return null;

            return new APInvoiceDTLEntity(myDBSetting, row);
        }

        /// <summary>
        /// Delete the detail record with the given dtlKey.
        /// </summary>
        /// <param name="dtlKey"></param>
        public void DeleteDetail(long dtlKey)
        {
            DataRow row = myAPInvoiceDTL.Rows.Find(dtlKey);
            // Deleting raises RowDeleted, which recalculates the invoice when AutoValue is on. A
            // key that is not found is silently ignored.
            if (row != null) row.Delete();
        }

        /// <summary>
        /// Clear all the details (delete all the details).
        /// </summary>
        public void ClearDetails()
        {
            // Rows are collected first. Deleting an Added row removes it from Rows, which would
            // break a foreach over the live collection.
            ArrayList al = new ArrayList();
            foreach (DataRow row in myAPInvoiceDTL.Rows)
            {
                if (row.RowState != DataRowState.Deleted) al.Add(row);
            }

            for (int i = 0; i < al.Count; i++)
            {
                ((DataRow)al[i]).Delete();
            }
        }

        private DataTable GetActiveTaxTypeTable()
        {
            // Active purchase tax types only. CaseSensitive is turned off so ImportData can match
            // an imported code whatever its letter case, and it then stores the table's own
            // spelling.
            DataTable dt = myDBSetting.GetDataTable("SELECT TaxType FROM TaxType WHERE IsActive='T' AND SupplyPurchase='P' ORDER BY TaxType", true);
            dt.CaseSensitive = false;
            return dt;
        }

        /// <summary>
        /// To check can import or not.
        /// </summary>
        /// <param name="ds">The dataset which to be imported.</param>
        /// <returns></returns>
        public bool CanImport(DataSet ds)
        {
            // Only the DataSet name is checked. The presence of tables is checked later, inside
            // ImportData.
            return (ds.DataSetName == "APInvoice");
        }

        /// <summary>
        /// Column names are compared case-insensitively against the exclude list.
        /// </summary>
        private bool IsExclude(string fieldName, string[] excludeFields)
        {
            for (int i = 0; i < excludeFields.Length; i++)
                if (string.Compare(fieldName, excludeFields[i], true) == 0)
                    return true;

            return false;
        }

        /// <summary>
        /// Recomputes each current detail's ToAccountRate from the currency of its account, taken
        /// from the account lookup table.
        /// </summary>
        private void SetToAccountRate()
        {
            DataTable dtLookup = CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).NormalAccountLookupEditBuilder.GetDataTable();
            for (int i = 0; i < this.APInvoiceDTLTable.Rows.Count; i++)
            {
                DataRow dr = this.APInvoiceDTLTable.Rows[i];
                if (dr.RowState == DataRowState.Deleted) continue;

                string accNo = dr["AccNo"].ToString();
                string accCurrencyCode = "";
                for (int j = 0; j < dtLookup.Rows.Count; j++)
                {
                    if (dtLookup.Rows[j]["AccNo"].Equals(accNo))
                    {
                        accCurrencyCode = dtLookup.Rows[j]["CurrencyCode"].ToString();
                        break;
                    }
                }
                // Accounts missing from the lookup keep their existing rate.
                if (accCurrencyCode.Length == 0) continue;

                string docCurrencyCode = this.CurrencyCode;
                decimal toAccountRate = 1;
                // Same currency as the document gives rate 1. An account in local currency gets
                // the document's CurrencyRate. Example: a USD document at rate 4.2 posting to a
                // local-currency account stores 4.2.
                if (accCurrencyCode == docCurrencyCode)
                    toAccountRate = 1;
                else if (accCurrencyCode == this.myGeneralSetting.LocalCurrencyCode)
                {
                    toAccountRate = this.CurrencyRate;
                }
                else
                {
                    // For any other currency, the bank-sell cross rate at DocDate is used. If that
                    // call throws, the rate stays 1.
                    try
                    {
                        toAccountRate = Currency.Create(myDBSetting).GetBankSellCurrencyToCurrency(docCurrencyCode, accCurrencyCode, this.DocDate);
                    }
                    catch (Exception)
                    {

                    }
                }
                dr["ToAccountRate"] = toAccountRate;
                dr.EndEdit();
            }
        }

        /// <summary>
        /// A narrower version of SetToAccountRate used after CurrencyRate changes. Only rows whose
        /// account is in local currency are touched, and only when their rate differs from
        /// CurrencyRate.
        /// </summary>
        private void SetLocalToAccountRate()
        {
            DataTable dtLookup = CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).NormalAccountLookupEditBuilder.GetDataTable();
            for (int i = 0; i < this.APInvoiceDTLTable.Rows.Count; i++)
            {
                DataRow dr = this.APInvoiceDTLTable.Rows[i];
                if (dr.RowState == DataRowState.Deleted) continue;

                string accNo = dr["AccNo"].ToString();
                string accCurrencyCode = "";
                for (int j = 0; j < dtLookup.Rows.Count; j++)
                {
                    if (dtLookup.Rows[j]["AccNo"].Equals(accNo))
                    {
                        accCurrencyCode = dtLookup.Rows[j]["CurrencyCode"].ToString();
                        break;
                    }
                }

                if ((accCurrencyCode == myGeneralSetting.LocalCurrencyCode) && Convert.ToDecimal(dr["ToAccountRate"]) != CurrencyRate)
                {
                    dr["ToAccountRate"] = CurrencyRate;
                    dr.EndEdit();
                }
            }
        }

        /// <summary>
        /// Import data from DataSet with table APInvoice and APInvoiceDTL.
        /// </summary>
        /// <param name="ds">The dataset which to be imported.</param>
        /// <param name="importMaster">Whether to import master (APInvoice).</param>
        public void ImportData(DataSet ds, bool importMaster)
        {
            // Capital-goods confirmation is suspended for the whole import, so imported tax codes
            // are not put to the user row by row. The finally block restores it even when the
            // import throws.
            if (CanImport(ds))
            {
                DisableApplyCapitalGoodsTaxCode();

                // Any exception ends the import and is passed on to the caller. Rows added before it
                // stay in the table.
                try
                {

                    if (importMaster)
                    {
                        // Keys, document number, dates, computed totals, payment and outstanding
                        // figures, audit fields and journal links are never copied. They stay as
                        // the entity's own values or are recalculated by it.
                        string[] excludeFields =
                        {
                            "DocKey",
                            "GLTrxID",
                            "DocNo",
                            "DocDate",
                            "DocDate2",
                            "TaxDate",
                            "DueDate",
                            "AgingDate",
                            "Total",
                            "LocalTotal",
                            "Tax",
                            "LocalTax",
                            "TaxCurrencyTax",
                            "NetTotal",
                            "LocalNetTotal",
                            "PaymentAmt",
                            "LocalPaymentAmt",
                            "Outstanding",
                            "Cancelled",
                            "LastModified",
                            "LastModifiedUserID",
                            "CreatedTimeStamp",
                            "CreatedUserID",
                            "SourceType",
                            "SourceKey",
                            "ForecastDueDate",
                            "RevalueRate",
                            "TotalRevalueGainLoss",
                            "ExTax",
                            "LocalExTax",
                            "Total2",
                            "LocalTotal2",
                            "TaxableAmt",
                            "LocalTaxableAmt",
                            "TaxCurrencyTaxableAmt",
                            "ReferATMSJEDocKey",
                            "ReferATMSJEDocNo",
                            "ReferATMSJEIsNonTaxableSupply",
                            "ReferISJEDocKey",
                            "ReferISJEDocNo",
                            "ReferISJEIsNonTaxableSupply",
                            "ReferISJEIsPayment",
                            "ReferCAJEDocKey",
                            "ReferCAJEDocNo",
                            "ReferCAJEIsPayment"
                        };

                        DataTable dtMaster = ds.Tables["APInvoice"];
                        if (dtMaster != null)
                        {
                            // Only the first row of the source master table is used.
                            DataRow row = dtMaster.Rows[0];

                            this.myInvoice.BeginEdit();
                            foreach (DataColumn col in dtMaster.Columns)
                            {
                                // Copying follows the source table's column order. Each assignment
                                // goes through the master change handler, so a column set by a
                                // handler can afterwards be overwritten by its copied value.
                                if (this.APInvoiceTable.Columns.Contains(col.ColumnName) && !IsExclude(col.ColumnName, excludeFields))
                                    this.myInvoice[col.ColumnName] = row[col.ColumnName];
                            }
                            this.myInvoice.EndEdit();
                        }
                    }

                    if (ds.Tables.Contains("APInvoiceDTL"))
                    {
                        DataTable dtTaxType = GetActiveTaxTypeTable();

                        // Current source rows are read in Seq order and appended after the
                        // existing details. They get fresh keys and new Seq numbers, so source
                        // DtlKey and Seq values are discarded.
                        DataView dv = new DataView(ds.Tables["APInvoiceDTL"], "", "Seq", DataViewRowState.CurrentRows);
                        string[] excludeFields =
                        {
                            "DtlKey",
                            "DocKey",
                            "Seq",
                            "LocalTax",
                            "TaxCurrencyTax",
                            "NetAmount",
                            "LocalNetAmount",
                            "KnockOffAmount",
                            "SubTotal",
                            "LocalSubTotal",
                            "TaxRate",
                            "LocalTaxableAmt",
                            "TaxCurrencyTaxableAmt",
                            "SourceDtlKey",
                            "SourceDtlType"
                        };

                        foreach (DataRowView vr in dv)
                        {
                            // The new row gets the same zeroed defaults as NewDetail.
                            DataRow newRow = this.myAPInvoiceDTL.NewRow();
                            newRow["DtlKey"] = DBRegistry.Create(myDBSetting).IncOne(new GlobalUniqueKey());
                            newRow["DocKey"] = this.DocKey;
                            newRow["Seq"] = this.GetLastDetailSeq() + 1;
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

                            // The row is added before the copy, so RowChanged assigns its default
                            // tax type first. The copied columns, including AccNo, then run the
                            // detail change handler.
                            myAPInvoiceDTL.Rows.Add(newRow);

                            newRow.BeginEdit();

                            foreach (DataColumn col in ds.Tables["APInvoiceDTL"].Columns)
                            {
                                if (this.myAPInvoiceDTL.Columns.Contains(col.ColumnName) && !IsExclude(col.ColumnName, excludeFields))
                                {
                                    // An imported tax type is written only when it matches an
                                    // active purchase tax type. Otherwise the row keeps whatever
                                    // tax type the handlers have already given it.
                                    if (string.Compare(col.ColumnName, "TaxType", true) == 0)
                                    {
                                        DataRow taxTypeRow = dtTaxType.Rows.Find(vr[col.ColumnName]);
                                        if (taxTypeRow != null)
                                            newRow[col.ColumnName] = taxTypeRow["TaxType"];
                                    }
                                    else
                                        newRow[col.ColumnName] = vr[col.ColumnName];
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


        /// <summary>
        /// Confirmation to ask whether to apply the default tax code to the APInvoiceDTL details.
        /// </summary>
        /// <returns></returns>
        public bool ConfirmApplyDefaultTaxCode()
        {
            // Returns true only when tax types are in use and allowed, at least one current detail
            // exists, the tax base is "MYR", the registry option is 0, and a subscribed handler
            // agrees. With no subscriber the answer is false.
            if (myUseTaxType && IsAllowRunTaxType && myAPInvoiceDTL.Select("", "Seq", DataViewRowState.CurrentRows).Length > 0)
                if (myTaxBaseCurrencyCode == "MYR")
                    if (DBRegistry.Create(myDBSetting).GetInt32(new CYDETOR.TelroNex.RegistryID.Misc.ApplyMalaysiaGSTLogicOption()) == 0)
                        if (this.ConfirmApplyDefaultTaxCodeEvent != null && ConfirmApplyDefaultTaxCodeEvent())
                            return true;

            return false;
        }

        /// <summary>
        /// Disable apply capital goods tax code.
        /// </summary>
        public void DisableApplyCapitalGoodsTaxCode()
        {
            // Calls nest. Each disable needs a matching enable before confirmation resumes.
            myApplyCapitalGoodsTaxCodeCounter++;
        }

        /// <summary>
        /// Enable apply capital goods tax code.
        /// </summary>
        public void EnableApplyCapitalGoodsTaxCode()
        {
            // Never goes below zero, so an extra enable has no effect.
            if (myApplyCapitalGoodsTaxCodeCounter > 0)
                myApplyCapitalGoodsTaxCodeCounter--;
        }

        /// <summary>
        /// Check is need to disable capital goods tax code.
        /// </summary>
        /// <returns></returns>
        public bool IsApplyCapitalGoodsTaxCodeDisable()
        {
            return (myApplyCapitalGoodsTaxCodeCounter > 0);
        }

        /// <summary>
        /// Confirmation to ask whether to apply the capital goods tax code ot remove the account is not in the fix assets.
        /// </summary>
        /// <returns></returns>
        public bool ConfirmApplyCapitalGoodsTaxCode(string accNo, string taxCode)
        {
            // A true result accepts the code, and a false result makes the detail TaxType handler
            // clear it. While confirmation is disabled, every code is accepted.
            if (IsApplyCapitalGoodsTaxCodeDisable())
                return true;

            // With tax types off or not allowed, the result is false, so the caller clears any tax
            // type set on a row that has an account.
            if (!myUseTaxType || !IsAllowRunTaxType)
                return false;

            // With no current detail rows, the result is false as well.
            if (myAPInvoiceDTL.Select("", "Seq", DataViewRowState.CurrentRows).Length == 0)
                return false;

            if (myTaxBaseCurrencyCode == "MYR")
            {
                bool isSpecialAccType = false;
                bool isTaxCode = false;

                List<string> listTaxCode = new List<string>(new string[] { "SR-CG", "ZDA-CG", "ZRE-CG", "OS-TXM-CG", "NTX-CG", "ES-CG", "RS-CG", "GS-CG", "TX-CG", "IM-CG", "TX-IES-CG", "TX-ES-CG", "TX-RE-CG" });
                // Whether the account is a fixed asset carrying the special type shown in the
                // query.
                isSpecialAccType = Convert.ToInt32(myDBSetting.ExecuteScalar("SELECT COUNT(*) From GLMast WHERE AccType = 'FA' AND SpecialAccType = 'SFA' AND AccNo = ?", accNo)) > 0;
                isTaxCode = listTaxCode.Contains(taxCode);

                //For new tax code FRS (handle custom tax code)
                if (!isTaxCode)
                {
                    // Tax types outside the fixed list still count when their IRASTaxCode is one
                    // of the two codes in the query.
                    isTaxCode = Convert.ToInt32(myDBSetting.ExecuteScalar("SELECT COUNT(*) From TaxType WHERE TaxType = ? AND IRASTaxCode IN ('TX-CG', 'IM-CG')", taxCode)) > 0;
                }

                // The user is asked only on a mismatch: a special fixed-asset account with an
                // ordinary code, or one of these codes on another account. Declining rejects the
                // code. With no subscriber, the code is kept.
                if (isSpecialAccType != isTaxCode)
                {
                    if (this.ConfirmApplyCapitalGoodsTaxCodeEvent != null && !ConfirmApplyCapitalGoodsTaxCodeEvent(accNo, taxCode, isTaxCode))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Turns null into DBNull, so assigning null to a string or object property clears the
        /// column.
        /// </summary>
        private object DBValue(object o)
        {
            return o ?? DBNull.Value;
        }

        /// <summary>
        /// Get the DocKey.
        /// Readonly, only can be read by user.
        /// </summary>
        public long DocKey
        {
            get { return Convert.ToInt64(myInvoice["DocKey"]); }
        }

        /// <summary>
        /// Get the GLTrxID.
        /// Readonly, only can be read by user.
        /// </summary>
        public DBInt64 GLTrxID
        {
            get { return Convert.ToDBInt64(myInvoice["GLTrxID"]); }
        }

        /// <summary>
        /// Set/Get the DocNo.
        /// </summary>
        public string DocNo
        {
            get { return myInvoice["DocNo"].ToString(); }
            set
            {
                // DocNo, CreditorCode, JournalType and CurrencyCode all reject null or empty
                // values with ArgumentException.
                if (value == null || value.Length == 0)
                    throw new ArgumentException("DocNo is empty.");

                myInvoice["DocNo"] = value;
            }
        }

        /// <summary>
        /// Set/Get the SupplierInvoiceNo.
        /// </summary>
        public string SupplierInvoiceNo
        {
            get { return myInvoice["SupplierInvoiceNo"].ToString(); }
            set { myInvoice["SupplierInvoiceNo"] = value; }
        }

        /// <summary>
        /// Set/Get the CreditorCode.
        /// </summary>
        public string CreditorCode
        {
            get { return myInvoice["CreditorCode"].ToString(); }
            set
            {
                if (value == null || value.Length == 0)
                    throw new ArgumentException("CreditorCode is empty.");

                myInvoice["CreditorCode"] = value;
            }
        }

        /// <summary>
        /// Set/Get the JournalType.
        /// </summary>
        public string JournalType
        {
            get { return myInvoice["JournalType"].ToString(); }
            set
            {
                if (value == null || value.Length == 0)
                    throw new ArgumentException("JournalType is empty.");

                myInvoice["JournalType"] = value;
            }
        }

        /// <summary>
        /// Set/Get the DocDate.
        /// If AutoValue is true, the CurrencyRate and DueDate may be re-calculated and their values
        /// will be changed.
        /// </summary>
        public DateTime DocDate
        {
            get { return System.Convert.ToDateTime(myInvoice["DocDate"]); }
            // Only the date part is stored. The change handler then recomputes due and aging
            // dates, rates and tax types, and clears DocDate2 and TaxDate.
            set { this.myInvoice["DocDate"] = value.Date; }
        }

        /// <summary>
        /// Set/Get the DocDate2.
        /// The DueDate and AgingDate may be re-calculated and their values will be changed.
        /// </summary>
        public DBDateTime DocDate2
        {
            get { return Convert.ToDBDateTime(myInvoice["DocDate2"]); }
            set
            {
                // A null value clears the column. The change handler may also clear a value that
                // was set, under its own rules.
                if (value.HasValue)
                    myInvoice["DocDate2"] = Convert.ToDBObject(((DateTime)value).Date);
                else
                    myInvoice["DocDate2"] = DBNull.Value;
            }
        }

        /// <summary>
        /// Set/Get the TaxDate.
        /// </summary>
        public DBDateTime TaxDate
        {
            get { return Convert.ToDBDateTime(myInvoice["TaxDate"]); }
            set
            {
                if (value.HasValue)
                    myInvoice["TaxDate"] = Convert.ToDBObject(((DateTime)value).Date);
                else
                    myInvoice["TaxDate"] = DBNull.Value;
            }
        }

        /// <summary>
        /// Set/Get the DisplayTerm.
        /// If AutoValue is true, the DueDate will be re-calculated and its value will be changed.
        /// </summary>
        public string DisplayTerm
        {
            get { return myInvoice["DisplayTerm"].ToString(); }
            set { myInvoice["DisplayTerm"] = DBValue(value); }
        }

        /// <summary>
        /// Get the DueDate.
        /// Readonly, only can be read by user.
        /// </summary>
        public DateTime DueDate
        {
            get { return System.Convert.ToDateTime(myInvoice["DueDate"]); }
        }

        /// <summary>
        /// Set/Get the Description.
        /// </summary>
        public string Description
        {
            get { return myInvoice["Description"].ToString(); }
            set { myInvoice["Description"] = DBValue(value); }
        }

        /// <summary>
        /// Set/Get the user who is in charge the order/agent etc.
        /// This property type is DBString.
        /// </summary>
        public object PurchaseAgent
        {
            get { return myInvoice["PurchaseAgent"]; }
            set { myInvoice["PurchaseAgent"] = value; }
        }

        /// <summary>
        /// Set/Get the CurrencyCode.
        /// </summary>
        public string CurrencyCode
        {
            get { return myInvoice["CurrencyCode"].ToString(); }
            set
            {
                if (value == null || value.Length == 0)
                    throw new ArgumentException("CurrencyCode is empty.");

                myInvoice["CurrencyCode"] = value;
            }
        }

        /// <summary>
        /// Set/Get the CurrencyRate.
        /// If AutoValue is true, all the local amount value will be re-calculated and their values
        /// will be changed.
        /// </summary>
        public decimal CurrencyRate
        {
            get { return Convert.ToDecimal(myInvoice["CurrencyRate"]); }
            // The rate is rounded by DecimalSetting before it is stored, so reading it back can
            // differ from the value assigned.
            set { myInvoice["CurrencyRate"] = myDecimalSetting.RoundCurrencyRate(value); }
        }

        /// <summary>
        /// Set/Get the ToTaxCurrencyRate.
        /// If AutoValue is true, all the taxtable currency amount value will be re-calculated and their values
        /// will be changed.
        /// </summary>
        public decimal ToTaxCurrencyRate
        {
            get { return Convert.ToDecimal(myInvoice["ToTaxCurrencyRate"]); }
            set { myInvoice["ToTaxCurrencyRate"] = myDecimalSetting.RoundCurrencyRate(value); }
        }

        /// <summary>
        /// Set/Get the rounding method for this document.
        /// </summary>
        public DocumentRoundingMethod RoundingMethod
        {
            // The column holds the enum's integer value.
            get { return (DocumentRoundingMethod)myInvoice["RoundingMethod"]; }
            set { myInvoice["RoundingMethod"] = (int)value; }
        }

        /// <summary>
        /// Get the value of Total.
        /// Readonly, only can be read by user.
        /// </summary>
        public decimal Total
        {
            get { return Convert.ToDecimal(myInvoice["Total"]); }
        }

        /// <summary>
        /// Get the value of LocalTotal.
        /// Readonly, only can be read by user.
        /// </summary>
        public decimal LocalTotal
        {
            get { return Convert.ToDecimal(myInvoice["LocalTotal"]); }
        }

        /// <summary>
        /// Get the value of Total2.
        /// Readonly, only can be read by user.
        /// </summary>
        public decimal Total2
        {
            get { return Convert.ToDecimal(myInvoice["Total2"]); }
        }

        /// <summary>
        /// Get the value of LocalTotal2.
        /// Readonly, only can be read by user.
        /// </summary>
        public decimal LocalTotal2
        {
            get { return Convert.ToDecimal(myInvoice["LocalTotal2"]); }
        }

        /// <summary>
        /// Get the value of ExTax.
        /// Readonly, only can be read by user.
        /// </summary>
        public decimal ExTax
        {
            get { return Convert.ToDecimal(myInvoice["ExTax"]); }
        }

        /// <summary>
        /// Get the value of LocalExTax.
        /// Readonly, only can be read by user.
        /// </summary>
        public decimal LocalExTax
        {
            get { return Convert.ToDecimal(myInvoice["LocalExTax"]); }
        }

        /// <summary>
        /// Get the value of Tax.
        /// Readonly, only can be read by user.
        /// </summary>
        public decimal Tax
        {
            get { return Convert.ToDecimal(myInvoice["Tax"]); }
        }

        /// <summary>
        /// Get the value of LocalTax.
        /// Readonly, only can be read by user.
        /// </summary>
        public decimal LocalTax
        {
            get { return Convert.ToDecimal(myInvoice["LocalTax"]); }
        }

        /// <summary>
        /// Get the value of TaxCurrencyTax.
        /// Readonly, only can be read by user.
        /// </summary>
        public decimal TaxCurrencyTax
        {
            get { return Convert.ToDecimal(myInvoice["TaxCurrencyTax"]); }
        }

        /// <summary>
        /// Get the value of NetTotal.
        /// Readonly, only can be read by user.
        /// </summary>
        public decimal NetTotal
        {
            get { return Convert.ToDecimal(myInvoice["NetTotal"]); }
        }

        /// <summary>
        /// Set/Get the local net total amount.
        /// Should use this property if you want to have different local net total amount with your currency limitation.
        /// When this property is set, other local amount will be calculated respectively.
        /// The local amount of details will be apportioned accordingly.
        /// </summary>
        public decimal LocalNetTotal
        {
            get { return Convert.ToDecimal(myInvoice["LocalNetTotal"]); }
            set
            {
                // For a document in local currency, local amounts equal the document amounts, so
                // an override is refused.
                if (this.CurrencyCode == myGeneralSetting.LocalCurrencyCode)
                    throw new ArgumentException("Cannot change local net total for local currency transaction.");

                // LocalTotal and LocalTotal2 are derived from the existing LocalExTax and
                // LocalTax. Example: a LocalNetTotal of 1000.00 with LocalTax and LocalExTax of
                // 60.00 gives 940.00 for both totals.
                myInvoice["LocalNetTotal"] = myDecimalSetting.RoundCurrency(value);
                myInvoice["LocalTotal"] = Convert.ToDecimal(myInvoice["LocalNetTotal"]) - Convert.ToDecimal(myInvoice["LocalExTax"]);
                myInvoice["LocalTotal2"] = Convert.ToDecimal(myInvoice["LocalNetTotal"]) - Convert.ToDecimal(myInvoice["LocalTax"]);
                // The new LocalTotal2 is spread over the detail LocalSubTotal values, and net
                // amounts are rebuilt. Detail LocalTax values are left unchanged.
                CalculateLocalSubTotal();
                CalculateNetAmount();
            }
        }

        /// <summary>
        /// Get the value of PaymentAmt.
        /// Readonly, only can be read by user.
        /// </summary>
        public decimal PaymentAmt
        {
            get { return Convert.ToDecimal(myInvoice["PaymentAmt"]); }
        }

        /// <summary>
        /// Get the value of LocalPaymentAmt.
        /// Readonly, only can be read by user.
        /// </summary>
        public decimal LocalPaymentAmt
        {
            get { return Convert.ToDecimal(myInvoice["LocalPaymentAmt"]); }
        }

        /// <summary>
        /// Get the value of Outstanding.
        /// Readonly, only can be read by user.
        /// </summary>
        public decimal Outstanding
        {
            get { return Convert.ToDecimal(myInvoice["Outstanding"]); }
        }

        /// <summary>
        /// Get the value of Cancelled.
        /// Readonly, only can be read by user.
        /// </summary>
        public bool Cancelled
        {
            get { return Convert.TextToBoolean(myInvoice["Cancelled"]); }
        }

        /// <summary>
        /// Set/Get the memo.
        /// </summary>
        public string Note
        {
            get { return myInvoice["Note"].ToString(); }
            set { myInvoice["Note"] = DBValue(value); }
        }

        /// <summary>
        /// Get the ExternalLink.
        /// Readonly, only can be read by user.
        /// </summary>
        public ExternalLink ExternalLink
        {
            // Returns a new wrapper over the ExternalLink column on every call.
            get { return new ExternalLink(myInvoice, "ExternalLink"); }
        }

        /// <summary>
        /// Get the value of LastModified.
        /// Readonly, only can be read by user.
        /// </summary>
        public DateTime LastModified
        {
            get { return System.Convert.ToDateTime(myInvoice["LastModified"]); }
        }

        /// <summary>
        /// Get the value of LastModifiedUserID.
        /// Readonly, only can be read by user.
        /// </summary>
        public string LastModifiedUserID
        {
            get { return myInvoice["LastModifiedUserID"].ToString(); }
        }

        /// <summary>
        /// Get the value of CreatedTimeStamp.
        /// Readonly, only can be read by user.
        /// </summary>
        public DateTime CreatedTimeStamp
        {
            get { return System.Convert.ToDateTime(myInvoice["CreatedTimeStamp"]); }
        }

        /// <summary>
        /// Get the value of CreatedUserID.
        /// Readonly, only can be read by user.
        /// </summary>
        public string CreatedUserID
        {
            get { return myInvoice["CreatedUserID"].ToString(); }
        }

        /// <summary>
        /// Set/Get the SourceType.
        /// </summary>
        public string SourceType
        {
            get { return myInvoice["SourceType"].ToString(); }
            set { myInvoice["SourceType"] = DBValue(value); }
        }

        /// <summary>
        /// Set/Get the SourceKey.
        /// This property type is DBInt64.
        /// </summary>
        public object SourceKey
        {
            get { return myInvoice["SourceKey"]; }
            set { myInvoice["SourceKey"] = DBValue(value); }
        }

        /// <summary>
        /// Set/Get the RefNo2.
        /// </summary>
        public string RefNo2
        {
            get { return myInvoice["RefNo2"].ToString(); }
            set { myInvoice["RefNo2"] = DBValue(value); }
        }

        /// <summary>
        /// Set/Get the aging date.
        /// </summary>
        public DateTime AgingDate
        {
            get { return System.Convert.ToDateTime(myInvoice["AgingDate"]); }
            set { this.myInvoice["AgingDate"] = value.Date; }
        }

        /// <summary>
        /// Set/Get whether use inclusive tax calculation.
        /// If value to change, this entity will recalculate all related amount of master and details (APInvoice and APInvoiceDTL).
        /// This property type is bool.
        /// </summary>
        public bool InclusiveTax
        {
            get { return Convert.TextToBoolean(myInvoice["InclusiveTax"]); }
            // Stored as text through BooleanToText. A change triggers UpdateInvoice, so every tax
            // and subtotal switches between inclusive and exclusive calculation.
            set { myInvoice["InclusiveTax"] = Convert.BooleanToText(value); }
        }

        /// <summary>
        /// Get the total amount of taxable amount.
        /// </summary>
        public decimal TaxableAmt
        {
            get { return Convert.ToDecimal(myInvoice["TaxableAmt"]); }
        }

        /// <summary>
        /// Get the total local amount of taxable amount.
        /// </summary>
        public decimal LocalTaxableAmt
        {
            get { return Convert.ToDecimal(myInvoice["LocalTaxableAmt"]); }
        }

        /// <summary>
        /// Get the total taxtable currency amount of taxable amount.
        /// </summary>
        public decimal TaxCurrencyTaxableAmt
        {
            get { return Convert.ToDecimal(myInvoice["TaxCurrencyTaxableAmt"]); }
        }

        /// <summary>
        /// Set/Get the ATMS journal entry DocKey.
        /// This property type is DBInt64.
        /// </summary>
        public object ReferATMSJEDocKey
        {
            get { return myInvoice["ReferATMSJEDocKey"]; }
            set { myInvoice["ReferATMSJEDocKey"] = DBValue(value); }
        }

        /// <summary>
        /// Set/Get the ATMS journal entry DocNo.
        /// </summary>
        public string ReferATMSJEDocNo
        {
            get { return myInvoice["ReferATMSJEDocNo"].ToString(); }
            set { myInvoice["ReferATMSJEDocNo"] = DBValue(value); }
        }

        /// <summary>
        /// Set/Get whether ATMS journal entry is with non taxable supply.
        /// </summary>
        public string ReferATMSJEIsNonTaxableSupply
        {
            get { return myInvoice["ReferATMSJEIsNonTaxableSupply"].ToString(); }
            set { myInvoice["ReferATMSJEIsNonTaxableSupply"] = DBValue(value); }
        }

        /// <summary>
        /// Get whether the IS journal entry is payment purpose.
        /// </summary>
        public bool ReferISJEIsPayment
        {
            get { return Convert.TextToBoolean(myInvoice["ReferISJEIsPayment"]); }
        }

        /// <summary>
        /// Set/Get the IS journal entry DocKey.
        /// This property type is DBInt64.
        /// </summary>
        public object ReferISJEDocKey
        {
            get { return myInvoice["ReferISJEDocKey"]; }
            set { myInvoice["ReferISJEDocKey"] = DBValue(value); }
        }

        /// <summary>
        /// Set/Get the IS journal entry DocNo.
        /// </summary>
        public string ReferISJEDocNo
        {
            get { return myInvoice["ReferISJEDocNo"].ToString(); }
            set { myInvoice["ReferISJEDocNo"] = DBValue(value); }
        }

        /// <summary>
        /// Set/Get whether IS journal entry is with non taxable supply.
        /// </summary>
        public string ReferISJEIsNonTaxableSupply
        {
            get { return myInvoice["ReferISJEIsNonTaxableSupply"].ToString(); }
            set { myInvoice["ReferISJEIsNonTaxableSupply"] = DBValue(value); }
        }

        /// <summary>
        /// Get whether the CA journal entry is payment purpose.
        /// </summary>
        public bool ReferCAJEIsPayment
        {
            get { return Convert.TextToBoolean(myInvoice["ReferCAJEIsPayment"]); }
        }

        /// <summary>
        /// Set/Get the CA journal entry DocKey.
        /// This property type is DBInt64.
        /// </summary>
        public object ReferCAJEDocKey
        {
            get { return myInvoice["ReferCAJEDocKey"]; }
            set { myInvoice["ReferCAJEDocKey"] = DBValue(value); }
        }

        /// <summary>
        /// Set/Get the CA journal entry DocNo.
        /// </summary>
        public string ReferCAJEDocNo
        {
            get { return myInvoice["ReferCAJEDocNo"].ToString(); }
            set { myInvoice["ReferCAJEDocNo"] = DBValue(value); }
        }

        private bool StrEq(string str1, string str2)
        {
            // Case-insensitive name comparison used to dispatch on column names.
            return string.Compare(str1, str2, true) == 0;
        }

        private void APInvoice_ColumnChanging(object sender, DataColumnChangeEventArgs e)
        {
            // Only DocDate edits where both the old and new values are non-null are examined,
            // because the zero-rate check needs both dates. The result is read back in the DocDate
            // branch of APInvoice_ColumnChanged.
            if (string.Compare(e.Column.ColumnName, "DocDate", true) == 0)
            {
                if (e.Row["DocDate"] != null && e.Row["DocDate"] != DBNull.Value && e.ProposedValue != null && e.ProposedValue != DBNull.Value)
                {
                    if (this.myUseTaxType)
                    {
                        DateTime oldDocDate = Convert.ToDateTime(e.Row["DocDate"]);
                        DateTime newDocDate = Convert.ToDateTime(e.ProposedValue);

                        this.myIsGSTZeroRateCrossDate = GSTHelper.IsGSTZeroRateCrossDate(myDBSetting, oldDocDate, newDocDate);
                    }
                }
            }
        }

        void APInvoice_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            // Writes made inside this handler raise it again for the written column. Many branches
            // therefore cascade: a creditor change re-enters for CurrencyRate, DisplayTerm and
            // InclusiveTax.
            string columnName = e.Column.ColumnName;

            if (StrEq(columnName, "CurrencyRate"))
            {
                bool update = true;

                // When the tax base is the local currency, the tax rate follows CurrencyRate. That
                // write re-enters the ToTaxCurrencyRate branch, which already recalculates, so
                // update is turned off here to avoid running UpdateInvoice twice.
                if (myTaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode)
                {
                    myInvoice["ToTaxCurrencyRate"] = this.CurrencyRate;
                    myInvoice.EndEdit();
                    update = false;
                }

                // Then only local-currency accounts on the details have their ToAccountRate
                // realigned.
                if (AutoValue && update) UpdateInvoice();
                SetLocalToAccountRate();
            }
            else if (StrEq(columnName, "ToTaxCurrencyRate"))
            {
                if (AutoValue) UpdateInvoice();
            }
            else if (StrEq(columnName, "CreditorCode"))
            {
                // An empty creditor code skips every default, but the tax type is still refreshed
                // below.
                string creditorCode = myInvoice["CreditorCode"].ToString();
                if (creditorCode.Length > 0)
                {
                    // Creditor defaults are looked up for the current DocDate. Each assignment
                    // below re-enters this handler for its own column.
                    APInvoiceCreditorData cData = APInvoiceDataAccess.Create(this.myDBSetting).GetCreditorData(creditorCode, DocDate);
                    myInvoice["CurrencyCode"] = cData.CurrencyCode;
                    myInvoice["CurrencyRate"] = cData.CurrencyRate;

                    // When the tax base differs from the local currency, the tax rate is the
                    // bank-sell cross rate from the document currency at DocDate.
                    if (myTaxBaseCurrencyCode != myGeneralSetting.LocalCurrencyCode)
                    {
                        Currency c = Currency.Create(this.myDBSetting);
                        myInvoice["ToTaxCurrencyRate"] = c.GetBankSellCurrencyToCurrency(CurrencyCode, myTaxBaseCurrencyCode, DocDate);
                    }
     
                    // An empty agent is stored as DBNull rather than as an empty string.
                    if (cData.Agent.Length == 0)
                        myInvoice["PurchaseAgent"] = DBNull.Value;
                    else
                        myInvoice["PurchaseAgent"] = cData.Agent;
                    myInvoice["DisplayTerm"] = cData.DisplayTerm;

                    // The creditor's inclusive-tax flag is copied only while tax types are in use
                    // and allowed.
                    if (myUseTaxType && IsAllowRunTaxType)
                        myInvoice["InclusiveTax"] = GetCreditorInclusiveTax(creditorCode);

                    myInvoice["RoundingMethod"] = GetCreditorRoundingMethod(creditorCode);

                    myInvoice.EndEdit();
                    // Account rates are recomputed against the new document currency and rate.
                    SetToAccountRate();
                }
                // The creditor tax type changes the default for every detail, so every current
                // detail's tax type is overwritten with its new default.
                myMasterAccountTaxType = GetCreditorTaxType(myInvoice["CreditorCode"].ToString());
                UpdateAllDetailTaxType();
            }
            else if (StrEq(columnName, "DocDate") || StrEq(columnName, "DisplayTerm") || StrEq(columnName, "DocDate2"))
            {
                // Terms and aging count from DocDate2 when it is set, and from DocDate otherwise.
                DateTime termDate = DocDate2.HasValue ? System.Convert.ToDateTime((DateTime)DocDate2) : DocDate;

                // With no term, the due date is the term date.
                if (DisplayTerm.Length == 0)
                    myInvoice["DueDate"] = termDate;
                else
                {
                    // A term that cannot be resolved falls back to the term date instead of
                    // throwing.
                    try
                    {
                        myInvoice["DueDate"] = CYDETOR.TelroNex.Common.DisplayTerm.Create(myDBSetting).GetDueDate(DisplayTerm, termDate);
                    }
                    catch
                    {
                        myInvoice["DueDate"] = termDate;
                    }
                }  

                // An AgingOn value of "I" ages from the term date, and any other value ages from
                // the due date. A null result, such as when the creditor is not found, also uses
                // the term date.
                object oAgingOn = myDBSetting.ExecuteScalar("SELECT AgingOn FROM Creditor WHERE AccNo=?", CreditorCode);
                if (oAgingOn == null)
                {
                    myInvoice["AgingDate"] = termDate;
                }
                else
                {
                    if (oAgingOn.ToString() == "I")
                        myInvoice["AgingDate"] = termDate;
                    else
                        myInvoice["AgingDate"] = myInvoice["DueDate"];
                }

                // The document rate is refreshed only when DocDate changes and the document is in
                // a foreign currency. A rate that is not positive keeps the old one. The write
                // re-enters the CurrencyRate branch.
                if (this.CurrencyCode != myGeneralSetting.LocalCurrencyCode && StrEq(columnName, "DocDate"))
                {
                    DateTime docDate = (DateTime)myInvoice["DocDate"];
                    decimal rate = Currency.Create(myDBSetting).GetBankSellRate(this.CurrencyCode, docDate);

                    if (rate > 0)
                        myInvoice["CurrencyRate"] = rate;

                    SetToAccountRate();
                }

                if (StrEq(columnName, "DocDate"))
                {
                    // The tax rate is refreshed the same way, but only when the tax base is not
                    // the local currency.
                    if (myTaxBaseCurrencyCode != myGeneralSetting.LocalCurrencyCode)
                    {
                        decimal rate = Currency.Create(myDBSetting).GetBankSellCurrencyToCurrency(this.CurrencyCode, myTaxBaseCurrencyCode, DocDate);

                        if (rate > 0)
                            myInvoice["ToTaxCurrencyRate"] = rate;
                    }

                    // When the new date falls outside the allowed tax period, every current detail
                    // loses its tax type and the cleared state is recorded.
                    if (myUseTaxType)
                    {
                        if (!IsAllowRunTaxType)
                        {
                            foreach (DataRow row in this.myAPInvoiceDTL.Rows)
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
                            // After a clear, defaults are reapplied in full only if the user
                            // confirms. When only the zero-rate boundary was crossed,
                            // UpdateAllDetailTaxType(false) maps each existing code through
                            // GSTHelper without defaulting. Both flags are reset either way.
                            if ((myIsClearTaxType && ConfirmApplyDefaultTaxCode()) 
                                || (!myIsClearTaxType))
                            {
                                UpdateAllDetailTaxType(myIsClearTaxType);
                            }

                            myIsClearTaxType = false;
                            myIsGSTZeroRateCrossDate = false;
                        }
                    }

                    // Any DocDate change discards DocDate2 and TaxDate. These writes re-enter the
                    // handler and recompute the due date from DocDate.
                    this.myInvoice["DocDate2"] = DBNull.Value;
                    this.myInvoice["TaxDate"] = DBNull.Value;
                }

                //DocDate2 is only kept when the document is within the actual data period and differs from DocDate
                if (StrEq(columnName, "DocDate2"))
                {
                    // DocDate2 survives only when DocDate is on or after the actual data start
                    // period and the two dates differ. Otherwise it is cleared, which re-enters
                    // this branch.
                    DateTime docDate = System.Convert.ToDateTime(this.myInvoice["DocDate"]);
                    bool isYTDActive = docDate.CompareTo(FiscalYear.GetOrCreate(myDBSetting).ActualDataStartPeriod.Date) >= 0;
                    if (this.myInvoice["DocDate2"] != DBNull.Value)
                    {
                        if (!isYTDActive || docDate.CompareTo(System.Convert.ToDateTime(this.myInvoice["DocDate2"])) == 0)
                            this.myInvoice["DocDate2"] = DBNull.Value;
                    }
                }

                myInvoice.EndEdit();
            }
            else if (StrEq(columnName, "InclusiveTax") || StrEq(columnName, "RoundingMethod"))
            {
                // Inclusive tax and rounding method affect every amount, so the whole invoice is
                // recalculated.
                if (AutoValue) UpdateInvoice();
            }
            else if (StrEq(columnName, "TaxDate"))
            {
                if (myUseTaxType)
                {
                    // A TaxDate equal to DocDate is redundant and is cleared.
                    if (myInvoice["TaxDate"] != DBNull.Value)
                    {
                        DateTime docDate = System.Convert.ToDateTime(this.myInvoice["DocDate"]);

                        if (docDate.CompareTo(System.Convert.ToDateTime(this.myInvoice["TaxDate"])) == 0)
                            this.myInvoice["TaxDate"] = DBNull.Value;
                    }

                    // The same allowance rules as for DocDate, judged on the tax date. There is no
                    // zero-rate crossing step here, and the cleared flag is reset before the
                    // prompt.
                    if (!IsAllowRunTaxType)
                    {
                        foreach (DataRow row in this.myAPInvoiceDTL.Rows)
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
                        myIsClearTaxType = false;
                        if (ConfirmApplyDefaultTaxCode())
                        {
                            UpdateAllDetailTaxType();
                        }
                    }
                }
            }
            else if (StrEq(columnName, "CurrencyCode"))
            {
                // A document in the tax base currency cannot carry local tax adjustments, so
                // existing ones are cleared. The detail ColumnChanging handler rejects new ones.
                if (myUseTaxType && myTaxBaseCurrencyCode == this.CurrencyCode)
                {
                    foreach (DataRow row in this.myAPInvoiceDTL.Rows)
                    {
                        if (row.RowState != DataRowState.Deleted && row["LocalTaxAdjustment"] != DBNull.Value)
                        {
                            row["LocalTaxAdjustment"] = DBNull.Value;
                            row.EndEdit();
                        }
                    }
                }
            }

            // The script hook runs after every master column change, including nested changes
            // written by this handler.
            APInvoiceMasterColumnChangedEventArgs args = new APInvoiceMasterColumnChangedEventArgs(e.Column.ColumnName, this, myDBSetting);
            myScriptObject.RunMethod("OnMasterColumnChanged", new Type[] { args.GetType() }, new object[] { args });
        }

        private void APInvoiceDTL_ColumnChanging(object sender, DataColumnChangeEventArgs e)
        {
            // Forces LocalTaxAdjustment to DBNull whenever the document currency equals the tax
            // base currency. Adjustments are kept only for documents in another currency.
            if (string.Compare(e.Column.ColumnName, "LocalTaxAdjustment", true) == 0)
            {
                if (e.ProposedValue != null && e.ProposedValue != DBNull.Value)
                {
                    decimal localTaxAdjustment = Convert.ToDecimal(e.ProposedValue);
                    if (myTaxBaseCurrencyCode == this.CurrencyCode)
                        e.ProposedValue = DBNull.Value;
                }
            }
        }

        private void APInvoiceDTL_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            // Nested calls return before the script hook, so OnDetailColumnChanged runs only for
            // the outermost change.
            if (myColumnChanging) return;
            myColumnChanging = true;

            string columnName = e.Column.ColumnName;

            // A new account brings its description and ToAccountRate from the account lookup. The
            // description becomes empty when the account is not found.
            if (StrEq(columnName, "AccNo"))
            {
                string accountDesp = "";
                string accCurrencyCode = "";
                DataTable accountTable = CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).NormalAccountLookupEditBuilder.GetDataTable();

                foreach (DataRow row in accountTable.Rows)
                {
                    if (row["AccNo"].Equals(e.Row["AccNo"].ToString()))
                    {
                        accountDesp = row["Description"].ToString();
                        accCurrencyCode = row["CurrencyCode"].ToString();
                        break;
                    }
                }
                e.Row["Description"] = accountDesp;

                // Uses the same rate rules as SetToAccountRate. An account missing from the lookup
                // has an empty currency, goes to the cross-rate branch, and keeps rate 1 if that
                // call throws.
                string docCurrencyCode = CurrencyCode;
                decimal toAccountRate = 1;
                if (accCurrencyCode == docCurrencyCode)
                    toAccountRate = 1;
                else if (accCurrencyCode == myGeneralSetting.LocalCurrencyCode)
                {
                    toAccountRate = this.CurrencyRate;
                }
                else
                {
                    try
                    {
                        toAccountRate = Currency.Create(myDBSetting).GetBankSellCurrencyToCurrency(docCurrencyCode, accCurrencyCode, DocDate);
                    }
                    catch (Exception)
                    {

                    }
                }
                e.Row["ToAccountRate"] = toAccountRate;

                // The default tax code comes from GetDetailTaxCode: the creditor type first, then
                // the account's input tax type, then the registry default.
                string taxCode = GetDetailTaxCode(e.Row["AccNo"].ToString());
                if (myUseTaxType && IsAllowRunTaxType)
                {
                    // The guard is lowered on purpose, so the TaxType write runs the TaxType
                    // branch (capital-goods check, rate lookup and recalculation). It is raised
                    // again afterwards.
                    myColumnChanging = false;
                    
                    if (taxCode.Length > 0)
                        e.Row["TaxType"] = taxCode;
                    else
                        e.Row["TaxType"] = DBNull.Value;
                    
                    myColumnChanging = true;
                }

                e.Row.EndEdit();
            }
            else if (StrEq(columnName, "Seq") || StrEq(columnName, "TaxType") || StrEq(columnName, "TaxRate") || StrEq(columnName, "TaxableAmt") || StrEq(columnName, "TaxAdjustment") || StrEq(columnName, "LocalTaxAdjustment"))
            {
                if (StrEq(columnName, "TaxType"))
                {
                    // A non-empty tax type is checked against the account for capital goods, and
                    // the tax type is cleared when rejected. That clear happens under the guard
                    // and does not re-enter.
                    if (e.Row["TaxType"].ToString().Length > 0)
                    {
                        // Check Fixed Asset and Tax Code
                        if (e.Row["AccNo"].ToString().Length > 0)
                        {
                            if (!ConfirmApplyCapitalGoodsTaxCode(e.Row["AccNo"].ToString(), e.Row["TaxType"].ToString()))
                            {
                                e.Row["TaxType"] = DBNull.Value;
                            }
                        }

                        // TaxRate takes the tax type's rate. A tax type that is not found leaves
                        // it DBNull.
                        try
                        {
                            TaxType tt = TaxType.Create(myDBSetting);
                            e.Row["TaxRate"] = tt.GetTaxTypeRate(e.Row["TaxType"].ToString());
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

                //if zero rate taxable amount cannot have non zero value
                if (StrEq(columnName, "TaxRate"))
                {
                    // Reached only for direct TaxRate edits, because rate writes made above happen
                    // under the guard. Without a tax type the rate is cleared, and a zero-rate
                    // type forces the rate to 0.
                    if (e.Row["TaxType"] == DBNull.Value)
                    {
                        e.Row["TaxRate"] = DBNull.Value;
                        e.Row.EndEdit();
                    }
                    else if (e.Row["TaxType"].ToString().Length > 0 && Convert.TextToBoolean(myDBSetting.ExecuteScalar("Select IsZeroRate From TaxType Where TaxType=?", e.Row["TaxType"].ToString())))
                    {
                        e.Row["TaxRate"] = 0;
                        e.Row.EndEdit();
                    }
                }

                //Will arrive here also when adding a new detail
                if (AutoValue)
                {
                    //Specially for adding a new detail
                    //  Force to call EndEdit() to
                    //  keep the new row in Added state so that will
                    //  trigger the APInvoiceDTL_RowChanged event with row Add action.
                    if (StrEq(columnName, "Seq"))
                        e.Row.EndEdit();

                    // Every branch here affects tax, so the invoice is fully recalculated.
                    UpdateInvoice();
                }
            }
            else if (StrEq(columnName, "Amount"))
            {
                // TaxableAmt follows Amount. The write happens under the guard and does not
                // re-enter.
                e.Row["TaxableAmt"] = Convert.ToDecimal(e.Row["Amount"]);

                if (AutoValue)
                    UpdateInvoice();
            }
            else if (StrEq(columnName, "Tax"))
            {
                if (AutoValue)
                {
                	// A hand-edited Tax is kept. CalculateTax is skipped, and every later step of
                	// UpdateInvoice runs in the same order, so subtotals and local amounts are
                	// built from the entered tax.
                	CalculateSubTotal();
                	CalculateMasterAmounts();
                	//CalculateLocalTax() or CalculateLocalSubTotal() are based on the Tax column
                	if ((DocumentRoundingMethod)myInvoice["RoundingMethod"] == DocumentRoundingMethod.Method1)
                	{
	                	CalculateLocalTax();
	                	CalculateLocalSubTotal();
                	}
                	//CalculateLocalSubTotalAndTax() will make use of Tax column
                	else
                	    CalculateLocalSubTotalAndTax();
    	            CalculateLocalAndTaxCurrencyTaxableAmt();
    	            CalculateNetAmount();
                }
            }

            myColumnChanging = false;

            // The script sees the outermost column change together with the detail row involved.
            APInvoiceDetailColumnChangedEventArgs args = new APInvoiceDetailColumnChangedEventArgs(e.Column.ColumnName, this, e.Row, myDBSetting);
            myScriptObject.RunMethod("OnDetailColumnChanged", new Type[] { args.GetType() }, new object[] { args });
        }

        /// <summary>
        /// Returns DBNull when the query yields null, such as when the creditor is not found.
        /// </summary>
        private DBString GetCreditorTaxType(string creditorCode)
        {
            object o = myDBSetting.ExecuteScalar("SELECT TaxType FROM Creditor WHERE AccNo=?", creditorCode);
            if (o != null)
                return Convert.ToDBString(o);
            else
                return DBNull.Value;
        }

        /// <summary>
        /// A missing creditor defaults to the text "F", which means not inclusive.
        /// </summary>
        private string GetCreditorInclusiveTax(string creditorCode)
        {
            object o = myDBSetting.ExecuteScalar("SELECT InclusiveTax FROM Creditor WHERE AccNo=?", creditorCode);
            if (o != null)
                return o.ToString();
            else
                return "F";
        }

        /// <summary>
        /// A rounding method stored as -1 or null on the creditor means the registry default is
        /// used. Both paths are normalised through GetLatestRoundingMethod, so the initial Method5
        /// value is always replaced.
        /// </summary>
        private int GetCreditorRoundingMethod(string creditorCode)
        {
            int rm = (int)DocumentRoundingMethod.Method5;
            object o = myDBSetting.ExecuteScalar("SELECT RoundingMethod FROM Creditor WHERE AccNo=?", creditorCode);
            // The scalar is cast straight to int, so the column must come back as Int32.
            if (o != null && o != DBNull.Value && ((int)o) != -1)
            {
                rm = DocumentHelper.GetLatestRoundingMethod((int)o);
            }
            else
            {
                DBRegistry registry = DBRegistry.Create(myDBSetting);
                BaseRegistryID defaultRM = new CYDETOR.TelroNex.RegistryID.Misc.DefaultDocumentRoundingMethod();
                rm = DocumentHelper.GetLatestRoundingMethod(registry.GetInt32(defaultRM));
            }

            return rm;
        }

        /// <summary>
        /// Returns an empty string when tax types are off or not allowed.
        /// </summary>
        private string GetDetailTaxCode(string accNo)
        {
            if (!myUseTaxType || !IsAllowRunTaxType)
                return "";

            // Priority: the creditor tax type, then the account's InputTaxType, then the registry
            // default purchase code if that option is on, else empty. The result is passed through
            // GSTHelper for DocDate.
            string code = "";

            //Get Creditor tax code
            if (myMasterAccountTaxType.HasValue)
                code = (string)myMasterAccountTaxType;
            else
            {
                //Check G/L account assign tax default
                string glMasterInputTaxType = string.Empty;
                if (accNo.Length > 0)
                {
                    object o = myDBSetting.ExecuteScalar("Select InputTaxType From GLMast Where AccNo=?", accNo);
                    if (o != null)
                        glMasterInputTaxType = o.ToString();
                }

                if (glMasterInputTaxType.Length > 0)
                {
                    code = glMasterInputTaxType;
                }
                else if (DBRegistry.Create(myDBSetting).GetBoolean(new UseDefaultTaxCodeInARAP()))
                {
                    code = TaxType.Create(myDBSetting).GetDefaultTaxType(TaxSupplyPurchase.Purchase);
                }
            }
            // The chosen code may be swapped for a date-dependent replacement.
            return GSTHelper.GetChangeDefaultTaxType(myDBSetting, DocDate, code);
        }

        private void UpdateAllDetailTaxType()
        {
            UpdateAllDetailTaxType(true);
        }

        /// <summary>
        /// When allowDefault is true, every current row is reset to its default code, and an empty
        /// code becomes DBNull. When it is false, each existing code is only mapped for DocDate,
        /// and rows are written only when the mapping changes them.
        /// </summary>
        private void UpdateAllDetailTaxType(bool allowDefault)
        {
            if (!myUseTaxType || !IsAllowRunTaxType)
                return;

            foreach (DataRow dr in this.myAPInvoiceDTL.Rows)
            {
                if (dr.RowState != DataRowState.Deleted)
                {
                    string taxType = string.Empty;

                    if (allowDefault == true)
                        taxType = GetDetailTaxCode(dr["AccNo"].ToString());
                    else
                        taxType = GSTHelper.GetChangeDefaultTaxType(myDBSetting, DocDate, dr["TaxType"].ToString());

                    // Writing TaxType raises the detail handler, which refreshes TaxRate and
                    // recalculates per row.
                    if (allowDefault || (!allowDefault && !taxType.Equals(dr["TaxType"].ToString())))
                    {
                        if (taxType.Length > 0)
                            dr["TaxType"] = taxType;
                        else
                            dr["TaxType"] = DBNull.Value;
                        dr.EndEdit();
                    }
                }
            }
        }

        private void APInvoiceDTL_RowDeleted(object sender, DataRowChangeEventArgs e)
        {
            // No recalculation while the master row itself is deleted, because master columns are
            // no longer readable then.
            if (this.myInvoice.RowState == DataRowState.Deleted) return;

            if (AutoValue) UpdateInvoice();
        }

        private void APInvoiceDTL_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            if (e.Action == DataRowAction.Add)
            {
                // At this point AccNo is normally still empty, so only the creditor or registry
                // default can apply. An empty result leaves TaxType untouched.
                string taxCode = GetDetailTaxCode(e.Row["AccNo"].ToString());
                if (taxCode != "")
                {
                    e.Row["TaxType"] = taxCode;
                }
                e.Row.EndEdit();

                // OnNewDetail runs once per added row, after its default tax type.
                APInvoiceNewDetailEventArgs args = new APInvoiceNewDetailEventArgs(this, e.Row, myDBSetting);
                myScriptObject.RunMethod("OnNewDetail", new Type[] { args.GetType() }, new object[] { args });
            }
        }

        /// <summary>
        /// Recalculates the whole invoice. The order matters: per-row tax feeds SubTotal, both feed
        /// the master totals, those feed the local apportioning, and net amounts need all local
        /// values.
        /// </summary>
        private void UpdateInvoice()
        {
            // Guard on, so detail writes made by the Calculate methods return early from the
            // detail handler.
            myColumnChanging = true;
            CalculateTax();
            CalculateSubTotal();
            CalculateMasterAmounts();

            // Method1 builds local tax and subtotal as separate passes. Every other method derives
            // them together in one cumulative pass.
            if ((DocumentRoundingMethod)myInvoice["RoundingMethod"] == DocumentRoundingMethod.Method1)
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

        /// <summary>
        /// Computes each row's Tax in Seq order. Deleted rows are excluded because a new DataView
        /// shows only current rows.
        /// </summary>
        private void CalculateTax()
        {
            DataView dv = new DataView(myAPInvoiceDTL);
            dv.Sort = "Seq";

            TaxType tt = TaxType.Create(myDBSetting);

            decimal materTax = 0;
            decimal lastActualTax = 0;
            decimal taxRate, taxableAmt, taxValue;

            bool isTaxInclusive = this.InclusiveTax;
            DocumentRoundingMethod roundingMethod = (DocumentRoundingMethod)myInvoice["RoundingMethod"];

            // A row without a tax type gets zero tax whatever its TaxRate.
            foreach (DataRowView row in dv)
            {
                if (row["TaxType"].ToString().Length == 0)
                    row["Tax"] = 0;
                else
                {
                    // Inclusive tax is extracted from the amount, and exclusive tax is added on
                    // top. Example at 6%: inclusive 106 gives 6, and exclusive 100 gives 6.
                    // TaxAdjustment is added afterwards.
                    taxableAmt = Convert.ToDecimal(row["TaxableAmt"]);
                    taxRate = Convert.ToDecimal(row["TaxRate"]);

                    if (isTaxInclusive)
                        taxValue = taxableAmt * taxRate / (100 + taxRate);
                    else
                        taxValue = taxableAmt * taxRate / 100;

                    taxValue += Convert.ToDecimal(row["TaxAdjustment"]);

                    // Methods 4 and 6 round each row on its own.
                    if (roundingMethod == DocumentRoundingMethod.Method4 || roundingMethod == DocumentRoundingMethod.Method6)
                        row["Tax"] = myDecimalSetting.RoundCurrency(taxValue);
                    else
                    {
                        // Other methods round the running total and give each row the difference.
                        // Example at two decimals: three taxes of 0.333 give 0.33, 0.34 and 0.33,
                        // which add up to 1.00.
                        materTax += taxValue;
                        decimal actualTaxRounded = myDecimalSetting.RoundCurrency(materTax);
                        row["Tax"] = actualTaxRounded - lastActualTax;
                        lastActualTax = actualTaxRounded;
                    }
                }
            }

            // Writes through DataRowView open an edit on each row. This commits them all.
            foreach (object r in dv) ((DataRowView)r).EndEdit();
        }

        /// <summary>
        /// SubTotal is the amount without tax. For inclusive tax the row's Tax is subtracted. Rows
        /// without a tax type keep their full amount.
        /// </summary>
        private void CalculateSubTotal()
        {
            TaxType tt = TaxType.Create(myDBSetting);

            bool isTaxInclusive = this.InclusiveTax;

            foreach (DataRow row in myAPInvoiceDTL.Rows)
            {
                if (row.RowState != DataRowState.Deleted)
                {
                    string taxCode = row["TaxType"].ToString();
                    decimal amt = Convert.ToDecimal(row["Amount"]);

                    if (taxCode.Length == 0)
                        row["SubTotal"] = amt;
                    else
                        row["SubTotal"] = isTaxInclusive ? amt - Convert.ToDecimal(row["Tax"]) : amt;

                    row.EndEdit();
                }
            }
        }

        /// <summary>
        /// Adds up the current details into master document totals and converts them to local and
        /// tax currency amounts.
        /// </summary>
        private void CalculateMasterAmounts()
        {
            decimal currencyRate = Convert.ToDecimal(myInvoice["CurrencyRate"]);
            decimal localCurrencyRate;
            // When the tax base is the local currency, tax converts at ToTaxCurrencyRate and not
            // at CurrencyRate, so local tax can use a different rate from the amounts.
            if (myTaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode)
            {
                localCurrencyRate = Convert.ToDecimal(myInvoice["ToTaxCurrencyRate"]);
            }
            else
            {
                localCurrencyRate = currencyRate;
            }
            decimal taxCurrencyRate = Convert.ToDecimal(myInvoice["ToTaxCurrencyRate"]);

            TaxType tt = TaxType.Create(myDBSetting);
            bool isTaxInclusive = this.InclusiveTax;

            decimal total = 0, total2 = 0, tax = 0, exTax = 0, netTotal;
            decimal tTax = 0;
            decimal taxRate;
            decimal unroundedTotalTaxableAmount = 0, taxableAmount;
            decimal localTaxAdjustment = 0;
            
            DocumentRoundingMethod roundingMethod = (DocumentRoundingMethod)myInvoice["RoundingMethod"];

            foreach (DataRow row in myAPInvoiceDTL.Rows)
            {
                if (row.RowState != DataRowState.Deleted)
                {
                    taxRate = Convert.ToDecimal(row["TaxRate"]);

                    if (!isTaxInclusive)
                        exTax += Convert.ToDecimal(row["Tax"]);

                    total += Convert.ToDecimal(row["Amount"]);
                    total2 += Convert.ToDecimal(row["SubTotal"]);
                    tax += Convert.ToDecimal(row["Tax"]);

                    // Local tax adjustments count toward local tax only when the tax base is local
                    // and the document is foreign.
                    if (myTaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode && myTaxBaseCurrencyCode != this.CurrencyCode)
                        localTaxAdjustment += Convert.ToDecimal(row["LocalTaxAdjustment"]);

                    // Adjustments count toward tax-currency tax whenever the document currency
                    // differs from the tax base.
                    if (myTaxBaseCurrencyCode != this.CurrencyCode)
                    {
                        tTax += Convert.ToDecimal(row["LocalTaxAdjustment"]);
                    }

                    taxableAmount = Convert.ToDecimal(row["TaxableAmt"]);
                    TaxRecord taxRecord = tt.CalcTaxAmount(taxRate, taxableAmount, isTaxInclusive);

                    // Only rows that produce some unrounded tax contribute to the taxable total.
                    // Methods 4 and 6 add each row's rounded taxable amount, and others add the
                    // unrounded one.
                    if (taxRecord.UnroundedTaxAmount != 0)
                    {
                        if (roundingMethod == DocumentRoundingMethod.Method4 || roundingMethod == DocumentRoundingMethod.Method6)
                            unroundedTotalTaxableAmount += taxRecord.TaxableAmount;
                        else
                            unroundedTotalTaxableAmount += taxRecord.UnroundedTaxableAmount;
                    }
                }
            }

            // NetTotal is the sum of SubTotal plus tax, and Outstanding subtracts the payments
            // already recorded.
            netTotal = total2 + tax;
            myInvoice["Total"] = total;
            myInvoice["Total2"] = total2;

            myInvoice["TaxableAmt"] = myDecimalSetting.RoundCurrency(unroundedTotalTaxableAmount);
            myInvoice["Tax"] = tax;
            myInvoice["ExTax"] = exTax;
            myInvoice["NetTotal"] = netTotal;
            myInvoice["Outstanding"] = netTotal - Convert.ToDecimal(myInvoice["PaymentAmt"]);

            myInvoice["LocalTaxableAmt"] = myDecimalSetting.RoundCurrency(unroundedTotalTaxableAmount * localCurrencyRate);
            myInvoice["LocalTax"] = myDecimalSetting.RoundCurrency((tax * localCurrencyRate) + localTaxAdjustment);
            myInvoice["LocalExTax"] = myDecimalSetting.RoundCurrency((exTax * localCurrencyRate) + localTaxAdjustment);
            // Example: SubTotal 100, tax 6, both rates 4.2 and no adjustment give a LocalNetTotal
            // of 420 plus 25.20, which is 445.20. LocalTotal2 is then 445.20 minus 25.20, which is
            // 420.00.
            myInvoice["LocalNetTotal"] = myDecimalSetting.RoundCurrency(total2 * currencyRate + ((tax * localCurrencyRate) + localTaxAdjustment));
            myInvoice["LocalTotal"] = Convert.ToDecimal(myInvoice["LocalNetTotal"]) - Convert.ToDecimal(myInvoice["LocalExTax"]);
            myInvoice["LocalTotal2"] = Convert.ToDecimal(myInvoice["LocalNetTotal"]) - Convert.ToDecimal(myInvoice["LocalTax"]);

            myInvoice["TaxCurrencyTaxableAmt"] = myDecimalSetting.RoundCurrency(unroundedTotalTaxableAmount * taxCurrencyRate);
            myInvoice["TaxCurrencyTax"] = myDecimalSetting.RoundCurrency((tax * taxCurrencyRate) + tTax);

            myInvoice.EndEdit();
        }

        /// <summary>
        /// Method1 path: spreads local tax and tax-currency tax over the rows in Seq order using
        /// cumulative rounding.
        /// </summary>
        private void CalculateLocalTax()
        {
            decimal localCurrencyRate;
            decimal taxCurrencyRate = Convert.ToDecimal(myInvoice["ToTaxCurrencyRate"]);

            if (myTaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode)
                localCurrencyRate = Convert.ToDecimal(myInvoice["ToTaxCurrencyRate"]);
            else
                localCurrencyRate = Convert.ToDecimal(myInvoice["CurrencyRate"]);
                                
            DataView dv = new DataView(myAPInvoiceDTL);
            dv.Sort = "Seq";

            // Finds the last row in Seq order that has a tax type. That row later takes the master
            // LocalTax as its running total, so the detail LocalTax values add up exactly to the
            // master.
            int lastIndex = -1;
            for (int i = dv.Count - 1; i >= 0; i--)
            {
                if (dv[i]["TaxType"] != DBNull.Value)
                {
                    lastIndex = i;
                    break;
                }
            }

            TaxType tt = TaxType.Create(myDBSetting);

            decimal materTax = 0, actualTax = 0;
            decimal lastActualTax = 0;
            decimal tax, localTax, ltax;
            decimal lastTax = 0;
            decimal tCurrencyTax;
            for (int i = 0; i < dv.Count; i++)
            {
                DataRowView row = dv[i];
                // Each row's local tax is its converted Tax plus its local adjustment when the tax
                // base is local and the document is foreign.
                tax = Convert.ToDecimal(row["Tax"]);

                //not local currency invoice only apply for MYR GST
                ltax = tax * localCurrencyRate + ((myTaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode && myTaxBaseCurrencyCode != this.CurrencyCode) ? Convert.ToDecimal(row["LocalTaxAdjustment"]) : 0);
                tCurrencyTax = 0;
                
                materTax += ltax;

                // Rows before the anchor use the rounded running total. The anchor row uses the
                // master figure, and rows after it are measured against the same figure.
                if (i == lastIndex)
                    localTax = Convert.ToDecimal(myInvoice["LocalTax"]);
                else
                    localTax = myDecimalSetting.RoundCurrency(materTax);

                // In the local tax base, tax-currency tax equals the row's local tax. Otherwise it
                // is rounded cumulatively at ToTaxCurrencyRate.
                if (myTaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode)
                {
                    tCurrencyTax = localTax - lastTax;
                }
                else
                {
                    tCurrencyTax = CalcRoundedValue(ref actualTax, ref lastActualTax, Convert.ToDecimal(row["Tax"]) * taxCurrencyRate + ((myTaxBaseCurrencyCode != this.CurrencyCode) ? Convert.ToDecimal(row["LocalTaxAdjustment"]) : 0));
                }

                row["LocalTax"] = localTax - lastTax;
                row["TaxCurrencyTax"] = tCurrencyTax;
                
                lastTax = localTax;
            }
            foreach (object r in dv) ((DataRowView)r).EndEdit();
        }

        /// <summary>
        /// Method1 path: converts each SubTotal at CurrencyRate and then pushes any gap to master
        /// LocalTotal2 onto the rows, so the detail sum matches it exactly.
        /// </summary>
        private void CalculateLocalSubTotal()
        {
            decimal currencyRate = Convert.ToDecimal(myInvoice["CurrencyRate"]);

            DataView dv = new DataView(myAPInvoiceDTL);
            dv.Sort = "Seq";

            decimal localTotal2 = Convert.ToDecimal(myInvoice["LocalTotal2"]);
            // First pass: each row is rounded on its own, and the remainder left over from
            // LocalTotal2 is tracked.
            foreach (DataRowView row in dv)
            {
                decimal value = myDecimalSetting.RoundCurrency(Convert.ToDecimal(row["SubTotal"]) * currencyRate);
                row["LocalSubTotal"] = value;
                localTotal2 -= value;
            }

            // The remainder is absorbed from the last row backward. Rows at zero are skipped. When
            // adding the remainder would flip a row's sign, that row becomes 0 and the rest
            // carries on to earlier rows.
            for (int i = dv.Count - 1; i >= 0; i--)
            {
                if (localTotal2 == 0) break;
                DataRowView row = dv[i];
                decimal rounding = Convert.ToDecimal(row["LocalSubTotal"]);
                if (rounding == 0) continue;

                // Example: row 5.00 with remainder -8.00 gives -3.00, which would flip the sign.
                // The row becomes 0 and -3.00 carries to the next row up.
                decimal value = rounding + localTotal2;

                //如果反转符号, 则值变回原来
                if (((rounding < 0) && (value > 0)) || ((rounding > 0) && (value < 0)))
                {
                    localTotal2 = value;
                    value = 0;
                }
                else
                    localTotal2 = 0;

                row["LocalSubTotal"] = value;
            }

            // Whatever cannot be absorbed goes onto the last row with a non-zero SubTotal, even if
            // that changes its sign.
            if (localTotal2 != 0)
            {
                for (int i = dv.Count - 1; i >= 0; i--)
                {
                    DataRowView row = dv[i];
                    if (Convert.ToDecimal(row["SubTotal"]) == 0) continue;
                    decimal value = Convert.ToDecimal(row["LocalSubTotal"]);
                    row["LocalSubTotal"] = value + localTotal2;
                    break;
                }
            }

            foreach (object r in dv) ((DataRowView)r).EndEdit();
        }

        /// <summary>
        /// NetAmount and LocalNetAmount start as SubTotal plus Tax. Negative rows are then netted
        /// against positive rows in Seq order.
        /// </summary>
        private void CalculateNetAmount()
        {
            decimal currencyRate = Convert.ToDecimal(myInvoice["CurrencyRate"]);

            DataView dv = new DataView(myAPInvoiceDTL);
            dv.Sort = "Seq";

            decimal actualTax = 0, lastActualTax = 0;
            DocumentRoundingMethod roundingMethod = (DocumentRoundingMethod)myInvoice["RoundingMethod"];

            foreach (DataRowView row in dv)
            {
                row["NetAmount"] = Convert.ToDecimal(row["SubTotal"]) + Convert.ToDecimal(row["Tax"]);
                row["LocalNetAmount"] = Convert.ToDecimal(row["LocalSubTotal"]) + Convert.ToDecimal(row["LocalTax"]);
            }

            // 处理负数
            for (int i = 0; i < dv.Count; i++)
            {
	            // Each negative row borrows from positive rows until it is covered. Example: rows
	            // of 100 and -30 end as 70 and 0. Rows of 20 and -30 end as 0 and -10.
	            DataRowView drr = dv[i];
	            decimal nAmt = Convert.ToDecimal(drr["NetAmount"]);
                decimal localAmt = Convert.ToDecimal(drr["LocalNetAmount"]);

                if (nAmt >= 0) continue;

                // 查找符合条件的正数相扣
                for (int j = 0; j < dv.Count; j++)
                {
                    DataRowView dr = dv[j];
                    decimal inAmt = Convert.ToDecimal(dr["NetAmount"]);
                    decimal localInAmt = Convert.ToDecimal(dr["LocalNetAmount"]);

                    if (inAmt <= 0) continue;

                    // The amount taken is the smaller of what the negative row still needs and
                    // what the positive row holds.
                    decimal useAmt = (-nAmt) <= inAmt ? (-nAmt) : inAmt;
                    decimal localUseAmt = 0;

                    // Methods 1, 4 and 6 convert each offset on its own. Other methods round
                    // offsets cumulatively across the whole loop.
                    switch (roundingMethod)
                    {
                        case DocumentRoundingMethod.Method1:
                        case DocumentRoundingMethod.Method4:
                        case DocumentRoundingMethod.Method6:
                            localUseAmt = myDecimalSetting.RoundCurrency(useAmt * currencyRate);
                            break;
                        default:
                            localUseAmt = CalcRoundedValue(ref actualTax, ref lastActualTax, useAmt * currencyRate);
                            break;    
                    }
                    
                    // When the negative row becomes fully covered, its remaining local amount is
                    // used, so its local value lands exactly on zero.
                    if ((nAmt + useAmt) == 0)
                        localUseAmt = -localAmt;

                    // An offset is skipped only when it would empty the positive row's document
                    // amount while leaving a local balance behind.
                    if ((inAmt - useAmt != 0) || (localInAmt - localUseAmt == 0))
                    {
                        nAmt = nAmt + useAmt;
                        localAmt = localAmt + localUseAmt;

                        if ((inAmt - useAmt) == 0)
                            dr["NetAmount"] = 0;
                        else
                            dr["NetAmount"] = inAmt - useAmt;

                        if ((localInAmt - localUseAmt) == 0)
                            dr["LocalNetAmount"] = 0;
                        else
                            dr["LocalNetAmount"] = localInAmt - localUseAmt;
                    }
                }

                drr["NetAmount"] = nAmt == 0 ? 0 : nAmt;
                drr["LocalNetAmount"] = localAmt == 0 ? 0 : localAmt;
            }

            foreach (object r in dv) ((DataRowView)r).EndEdit();
        }

        /// <summary>
        /// Local subtotal and local tax path for every rounding method except Method1. It also sets
        /// the master local totals and TaxCurrencyTax.
        /// </summary>
        private void CalculateLocalSubTotalAndTax()
        {
            decimal currencyRate = Convert.ToDecimal(myInvoice["CurrencyRate"]);
            decimal localCurrencyRate;
            decimal taxCurrencyRate = Convert.ToDecimal(myInvoice["ToTaxCurrencyRate"]);

            if (myTaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode)
                localCurrencyRate = Convert.ToDecimal(myInvoice["ToTaxCurrencyRate"]);
            else
                localCurrencyRate = currencyRate;

            TaxType tt = TaxType.Create(myDBSetting);
            bool isTaxInclusive = this.InclusiveTax;

            DataView dv = new DataView(myAPInvoiceDTL);
            dv.Sort = "Seq";

            decimal localTotal = 0, localTotalTax = 0, localExTax = 0;
            decimal lastSubTotal = 0;
            decimal lastTax = 0;
            decimal accAmount = 0;
            decimal lastAmount = 0;
            decimal accInclusiveAmount = 0;
            decimal lastInclusiveAmount = 0;
            decimal amt;
            decimal tax;
            decimal subTotal;
            decimal localTax;
            decimal taxCurrencyTax;
            decimal tTax = 0;
            decimal tCurrencyLocalTax = 0;
            decimal tCurrencyNetTotal = 0;

            DocumentRoundingMethod roundingMethod = (DocumentRoundingMethod)myInvoice["RoundingMethod"];

            // For methods other than 2, 4 and 6, this pass preloads accAmount with the converted
            // amounts of every row, net of tax when inclusive (except for Method3). The local tax
            // of each row is then rounded on top of that grand total.
            switch (roundingMethod)
            {
                case DocumentRoundingMethod.Method4:
                case DocumentRoundingMethod.Method6:
                    break;
                default:
                    if (roundingMethod != DocumentRoundingMethod.Method2)
                    {
                        for (int i = 0; i < dv.Count; i++)
                        {
                            DataRow row = dv[i].Row;
                            amt = Convert.ToDecimal(row["Amount"]);

                            if (roundingMethod != DocumentRoundingMethod.Method3 && isTaxInclusive)
                            {
                                tax = Convert.ToDecimal(row["Tax"]);
                                amt -= tax;
                            }
                            // Example: two exclusive rows of 100 at rate 4.2 preload 840.00. Row
                            // taxes of 6 each then yield round(865.20) minus 840.00, which is
                            // 25.20, followed by 25.20.
                            CalcRoundedValue(ref accAmount, ref lastAmount, amt * currencyRate);
                        }
                    }
                    break;
            }

            for (int i = 0; i < dv.Count; i++)
            {
                DataRow row = dv[i].Row;
                amt = Convert.ToDecimal(row["Amount"]);
                tax = Convert.ToDecimal(row["Tax"]);

                // Methods 4 and 6 reset every accumulator, so each row is rounded on its own.
                if (roundingMethod == DocumentRoundingMethod.Method4 || roundingMethod == DocumentRoundingMethod.Method6)
                {
                    lastSubTotal = 0;
                    lastTax = 0;
                    accInclusiveAmount = 0;
                    lastInclusiveAmount = 0;
                    tCurrencyLocalTax = 0;
                    tCurrencyNetTotal = 0;
                }

                // Subtotal and, for Methods 2, 4 and 6, local tax share one running total. Each
                // row's tax therefore absorbs the rounding of its own amount.
                subTotal = CalcRoundedValue(ref lastSubTotal, ref lastTax, amt * currencyRate);

                switch (roundingMethod)
                {
                    case DocumentRoundingMethod.Method2:
                    case DocumentRoundingMethod.Method4:
                    case DocumentRoundingMethod.Method6:
                        // Method6 with inclusive tax rounds the net amount and then the tax
                        // through a separate accumulator.
                        if (roundingMethod == DocumentRoundingMethod.Method6 && isTaxInclusive)
                        {
                            CalcRoundedValue(ref accInclusiveAmount, ref lastInclusiveAmount, (amt - tax) * currencyRate);
                            localTax = CalcRoundedValue(ref accInclusiveAmount, ref lastInclusiveAmount, (tax * localCurrencyRate) + (myTaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode && myTaxBaseCurrencyCode != this.CurrencyCode ? Convert.ToDecimal(row["LocalTaxAdjustment"]) : 0));
                        }
                        else
                            localTax = CalcRoundedValue(ref lastSubTotal, ref lastTax, tax * localCurrencyRate + ((myTaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode && myTaxBaseCurrencyCode != this.CurrencyCode) ? Convert.ToDecimal(row["LocalTaxAdjustment"]) : 0));
                        break;
                    default:
                        localTax = CalcRoundedValue(ref accAmount, ref lastAmount, tax * localCurrencyRate + ((myTaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode && myTaxBaseCurrencyCode != this.CurrencyCode) ? Convert.ToDecimal(row["LocalTaxAdjustment"]) : 0));
                        break;    
                }
                
                // In the local tax base, tax-currency tax equals local tax. Otherwise it
                // accumulates separately at ToTaxCurrencyRate.
                if (myTaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode)
                {
                    taxCurrencyTax = localTax;
                }
                else
                {
                    taxCurrencyTax = CalcRoundedValue(ref tCurrencyLocalTax, ref tCurrencyNetTotal, tax * taxCurrencyRate + ((myTaxBaseCurrencyCode != this.CurrencyCode) ? Convert.ToDecimal(row["LocalTaxAdjustment"]) : 0));
                }

                decimal localSubtotal;

                // Inclusive amounts already contain tax, so local tax is taken out of the
                // subtotal. Exclusive tax adds up into LocalExTax.
                if (!isTaxInclusive)
                {
                    localExTax += localTax;
                    localSubtotal = subTotal;
                }
                else
                {
                    localSubtotal = subTotal - localTax;
                }

                row.BeginEdit();
                row["LocalSubTotal"] = localSubtotal;
                row["LocalTax"] = localTax;
                row["TaxCurrencyTax"] = taxCurrencyTax;
                row.EndEdit();

                localTotal += localSubtotal;
                localTotalTax += localTax;
                tTax += taxCurrencyTax;
            }

            // Overwrites the local totals set by CalculateMasterAmounts with the sums of the
            // rounded rows, so master and details agree.
            myInvoice["LocalTax"] = localTotalTax;
            myInvoice["LocalExTax"] = localExTax;
            myInvoice["LocalNetTotal"] = localTotal + localTotalTax;
            myInvoice["LocalTotal"] = Convert.ToDecimal(myInvoice["LocalNetTotal"]) - Convert.ToDecimal(myInvoice["LocalExTax"]);
            myInvoice["LocalTotal2"] = Convert.ToDecimal(myInvoice["LocalNetTotal"]) - Convert.ToDecimal(myInvoice["LocalTax"]);
            myInvoice["TaxCurrencyTax"] = tTax;
            myInvoice.EndEdit();
        }

        /// <summary>
        /// Adds value to a running total, rounds the total, and returns the change since the
        /// previous rounded total. Example: three values of 0.333 return 0.33, 0.34 and 0.33, so
        /// the sum always equals the rounded total.
        /// </summary>
        private decimal CalcRoundedValue(ref decimal accValue, ref decimal prevValue, decimal value)
        {
            accValue += value;
            decimal rounded = myDecimalSetting.RoundCurrency(accValue);
            decimal ret = rounded - prevValue;
            prevValue = rounded;
            return ret;
        }

        /// <summary>
        /// Converts each row's TaxableAmt to local and tax currency and overwrites the master
        /// totals set by CalculateMasterAmounts. Unlike that method, every current row contributes
        /// here, including rows without tax.
        /// </summary>
        private void CalculateLocalAndTaxCurrencyTaxableAmt()
        {
            decimal currencyRate = Convert.ToDecimal(myInvoice["CurrencyRate"]);
            decimal localCurrencyRate;
            decimal taxCurrencyRate = Convert.ToDecimal(myInvoice["ToTaxCurrencyRate"]);

            if (myTaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode)
                localCurrencyRate = Convert.ToDecimal(myInvoice["ToTaxCurrencyRate"]);
            else
                localCurrencyRate = currencyRate;

            TaxType tt = TaxType.Create(myDBSetting);
            bool isTaxInclusive = this.InclusiveTax;

            DataView dv = new DataView(myAPInvoiceDTL);
            dv.Sort = "Seq";

            decimal localTotal = 0, taxCurrencyTotal = 0;
            decimal lastTaxableAmt = 0;
            decimal lastTax = 0;
            decimal taxableAmt;
            decimal localTax;
            decimal localTaxableAmt;
            decimal accTaxCurrencyTaxableAmt = 0;
            decimal lastTaxCurrencyTaxableAmt = 0;
            decimal taxCurrencyTax;
            decimal taxCurrencyTaxableAmt;

            DocumentRoundingMethod roundingMethod = (DocumentRoundingMethod)myInvoice["RoundingMethod"];

            for (int i = 0; i < dv.Count; i++)
            {
                DataRow row = dv[i].Row;
                taxableAmt = Convert.ToDecimal(row["TaxableAmt"]);
                localTax = Convert.ToDecimal(row["LocalTax"]);
                taxCurrencyTax = Convert.ToDecimal(row["TaxCurrencyTax"]);

                // Methods 4 and 6 reset the accumulators per row. Other methods round cumulatively
                // in Seq order.
                if (roundingMethod == DocumentRoundingMethod.Method4 || roundingMethod == DocumentRoundingMethod.Method6)
                {
                    lastTaxableAmt = 0;
                    lastTax = 0;
                    accTaxCurrencyTaxableAmt = 0;
                    lastTaxCurrencyTaxableAmt = 0;
                }

                // Local taxable amounts always convert at the rate used for local tax, not at
                // CurrencyRate.
                localTaxableAmt = CalcRoundedValue(ref lastTaxableAmt, ref lastTax, taxableAmt * localCurrencyRate);
                taxCurrencyTaxableAmt = 0;
                if (myTaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode)
                {
                    taxCurrencyTaxableAmt = localTaxableAmt;
                }
                else
                {
                    taxCurrencyTaxableAmt = CalcRoundedValue(ref accTaxCurrencyTaxableAmt, ref lastTaxCurrencyTaxableAmt, taxableAmt * taxCurrencyRate);
                }

                row.BeginEdit();
                row["LocalTaxableAmt"] = localTaxableAmt;
                row["TaxCurrencyTaxableAmt"] = taxCurrencyTaxableAmt;
                row.EndEdit();


                // Rows keep the taxable amount including tax. The master totals take out each
                // row's LocalTax and TaxCurrencyTax when tax is inclusive.
                if (isTaxInclusive)
                {
                    localTaxableAmt -= localTax;
                    taxCurrencyTaxableAmt -= taxCurrencyTax;
                }

                localTotal += localTaxableAmt;
                taxCurrencyTotal += taxCurrencyTaxableAmt;
            }

            myInvoice["LocalTaxableAmt"] = localTotal;
            myInvoice["TaxCurrencyTaxableAmt"] = taxCurrencyTotal;

            myInvoice.EndEdit();
        }
    }
}
