/*
 * Keeps one AR debit note consistent while it is edited: the header is row 0 of table "ARDN" and
 * the lines are the rows of "ARDNDTL" in the same DataSet. The constructor hooks the tables'
 * column and row events. Those handlers react to each edit by filling defaults from the debtor, GL
 * account and tax tables. When AutoValue is on they call UpdateDN, which recomputes line tax,
 * subtotals, header totals, local and tax-currency figures and net amounts in a fixed order. The
 * flag myColumnChanging is shared between UpdateDN and the detail handler, so that computed writes
 * to lines do not re-enter that handler. Two events let the caller confirm tax codes, and script
 * hooks run after header edits, detail edits and new lines.
 */
using System;
using System.IO;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Tax;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.RegistryID.PrimaryKeyID;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Controls;
using System.Collections.Generic;
using System.Windows.Forms;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.TelroNex.ARAP.ARBadDebt;
using CYDETOR.TelroNex.Scripting;

namespace CYDETOR.TelroNex.ARAP.ARDN
{
	/// <summary>
	/// Hands the first ARDN row to the base record and adds the note's settings, the line table,
	/// the tax-type rules and all recalculation logic on top of it.
	/// </summary>
	public class ARDNEntity : BaseRecord
	{
        private DataSet myData;
        private DataRow myDN;
        private DataTable myARDNDTL;
        private DBSetting myDBSetting;
        private bool myIsKIV = false;
        /// <summary>
        /// Starts on. While it is off, edits no longer call UpdateDN, and switching it back on runs
        /// UpdateDN once.
        /// </summary>
        private bool myAutoValue = true;
        /// <summary>
        /// Read once in the constructor and compared with the local currency and with the note's
        /// currency. The result decides which rate converts tax and whether LocalTaxAdjustment is
        /// kept.
        /// </summary>
        private string myTaxBaseCurrencyCode;
        /// <summary>
        /// Registry switch read once. When false, GetDetailTaxCode returns no code and
        /// UpdateAllDetailTaxType does nothing.
        /// </summary>
        private bool myUseTaxType;
        /// <summary>
        /// True while UpdateDN or the detail handler itself writes into line rows.
        /// ARDNDTL_ColumnChanged then returns at once instead of handling each computed column
        /// again.
        /// </summary>
        private bool myColumnChanging;
        private string myDocNoFormat = string.Empty;
        /// <summary>
        /// The debtor's own TaxType, or DBNull when the debtor has none. It is refreshed on every
        /// DebtorCode change and, on the supply side, takes priority over the account's default in
        /// GetDetailTaxCode.
        /// </summary>
        private DBString myMasterAccountTaxType = (DBString)System.DBNull.Value;
        /// <summary>
        /// Script object for the "ARDN" document type. The handlers call its OnMasterColumnChanged,
        /// OnDetailColumnChanged and OnNewDetail methods.
        /// </summary>
        internal ScriptObject myScriptObject;
        private GeneralSetting myGeneralSetting;
        private DecimalSetting myDecimalSetting;
        private UserAuthentication myUserAuthentication;
        /// <summary>
        /// True after line tax types were cleared because IsAllowRunTaxType was false. A later date
        /// change that allows tax types again reads it to decide whether to ask for and apply
        /// defaults.
        /// </summary>
        private bool myIsClearTaxType = false;
        /// <summary>
        /// Written by ARDN_ColumnChanging from the old and new DocDate before the change lands,
        /// then read and reset by ARDN_ColumnChanged. The two handlers therefore only work as a
        /// pair.
        /// </summary>
        private bool myIsGSTZeroRateCrossDate = false;

        /// <summary>
        /// Raised by ConfirmApplyDefaultTaxCode, whose result is the subscriber's answer. With no
        /// subscriber that method returns false, so cleared lines are not refilled.
        /// </summary>
        public event ConfirmApplyDefaultTaxCodeEventHandler ConfirmApplyDefaultTaxCodeEvent;
        /// <summary>
        /// Raised by ConfirmApplyCapitalGoodsTaxCode when the account and the tax code disagree
        /// about capital goods. A false answer makes the detail handler clear the line's TaxType.
        /// </summary>
        public event ConfirmApplyCapitalGoodsTaxCodeEventHandler ConfirmApplyCapitalGoodsTaxCodeEvent;

        /// <summary>
        /// Nesting count of disable calls. Any value above zero makes
        /// ConfirmApplyCapitalGoodsTaxCode accept every code unchecked, so each disable must be
        /// matched by one enable.
        /// </summary>
        private int myApplyCapitalGoodsTaxCodeCounter = 0;

        /// <summary>
        /// Loaded in the constructor for this DocKey with the type code "RD".
        /// </summary>
        private ARBadDebtEntity myARBadDebtEntity;
        public ARBadDebtEntity ARBadDebtEntity
        {
            get { return myARBadDebtEntity; }
        }
        /// <summary>
        /// Loaded in the constructor from ARDNDataAccess for this DocKey.
        /// </summary>
        private DataTable myARBadDebtRecoveryTable;
        public DataTable ARBadDebtRecoveryTable
        {
            get { return myARBadDebtRecoveryTable; }
        }

        /// <summary>
        /// Needs a DataSet whose "ARDN" table has at least one row and which also holds an
        /// "ARDNDTL" table, otherwise indexing throws. Settings and the tax registry values are
        /// read first, then the event handlers are hooked, and only then is the debtor tax type
        /// loaded and the bad-debt data read for the current DocKey.
        /// </summary>
        internal ARDNEntity(DataSet ds, DBSetting dbSetting) : base(ds.Tables["ARDN"].Rows[0])
        {
            myData = ds;
            myDBSetting = dbSetting;
            myGeneralSetting = GeneralSetting.GetOrCreate(dbSetting);
            myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            myScriptObject = ScriptManager.CreateObject(dbSetting, "ARDN");
            DBRegistry registry = DBRegistry.Create(dbSetting);
            myTaxBaseCurrencyCode = registry.GetString(new TaxBaseCurrencyCode());
            // An empty registry value means tax is reckoned in the local currency.
            if (myTaxBaseCurrencyCode.Length == 0) myTaxBaseCurrencyCode = myGeneralSetting.LocalCurrencyCode;
            myUseTaxType = registry.GetBoolean(new UseTaxType());

            myDN = ds.Tables["ARDN"].Rows[0];
            myARDNDTL = ds.Tables["ARDNDTL"];

            // Hooking both Changing and Changed lets a DocDate edit be judged on its old and new
            // value.
            myDN.Table.ColumnChanging += new DataColumnChangeEventHandler(ARDN_ColumnChanging);
            myDN.Table.ColumnChanged += new DataColumnChangeEventHandler(ARDN_ColumnChanged);
            myARDNDTL.ColumnChanging += new DataColumnChangeEventHandler(ARDNDTL_ColumnChanging);
            myARDNDTL.ColumnChanged += new DataColumnChangeEventHandler(ARDNDTL_ColumnChanged);
            myARDNDTL.RowDeleted += new DataRowChangeEventHandler(ARDNDTL_RowDeleted);
            myARDNDTL.RowChanged += new DataRowChangeEventHandler(ARDNDTL_RowChanged);

            // Loads the debtor's tax type at construction; later DebtorCode edits refresh it in
            // the header handler.
            myMasterAccountTaxType = GetDebtorTaxType(myRow["DebtorCode"].ToString());
            // A note that uses tax types but is dated before they apply starts in the cleared
            // state. The first date change that allows them will then ask before applying default
            // codes.
            myIsClearTaxType = (myUseTaxType && !IsAllowRunTaxType);

            ARBadDebtCommand strBadDebtCommand = ARBadDebtCommand.Create(myDBSetting);
            myARBadDebtEntity = strBadDebtCommand.LoadARBadDebt(DocKey, "RD");

            ARDNDataAccess dataAccess = ARDNDataAccess.Create(myDBSetting);
            myARBadDebtRecoveryTable = dataAccess.LoadBadDebtRecoverys(DocKey);
        }

        public DataSet Data
        {
            get { return myData; }
        }

        public DataTable ARDNTable
        {
            get { return myDN.Table; }
        }

        public DataTable ARDNDTLTable
        {
            get { return myARDNDTL; }
        }

        /// <summary>
        /// return whether the AR Debit Note is past AR Debit Note
        /// a AR Debit Note is past AR Debit Note if DocDate is earlier than FiscalYearStartDate
        /// </summary>
        public bool IsPastDN
        {
            // Reads the fiscal year on each call, so a later change of fiscal settings is picked
            // up without reloading the note.
            get { return this.DocDate.CompareTo(FiscalYear.GetOrCreate(myDBSetting).FiscalYearStartDate) < 0; }
        }

        /// <summary>
        /// return whether the AR Debit Note is Year-To-Date AR Debit Note
        /// a AR Debit Note is Year-To-Date AR Debit Note if DocDate is earlier than ActualDataStartDate and
        /// not earlier than FiscalYearStartDate
        /// </summary>
        public bool IsYTDDN
        {
            get
            {
                FiscalYear fiscalYear = FiscalYear.GetOrCreate(myDBSetting);
                // True only for a DocDate in the half-open span from FiscalYearStartDate up to,
                // but not including, ActualDataStartDate. A date on ActualDataStartDate itself is
                // not YTD.
                return this.DocDate.CompareTo(fiscalYear.ActualDataStartDate) < 0 && this.DocDate.CompareTo(fiscalYear.FiscalYearStartDate) >= 0;
            }
        }

        /// <summary>
        /// Limits tax types only when the tax base is "MYR" and the registry option reads 0. In
        /// that case tax types apply from the first day of the month of the stored GST start date,
        /// tested against TaxDate when set and otherwise DocDate. Every other setup returns true.
        /// </summary>
        public bool IsAllowRunTaxType
        {
            get
            {
                if (myTaxBaseCurrencyCode == "MYR")
                {
                    DBRegistry registry = DBRegistry.Create(myDBSetting);
                    if (registry.GetInt32(new CYDETOR.TelroNex.RegistryID.Misc.ApplyMalaysiaGSTLogicOption())==0)
                    {
                        string gstStartDate = registry.GetString(new CYDETOR.TelroNex.RegistryID.Misc.GSTStartDate());
                        // An empty registry value falls back to a fixed start written as yyyyMMdd,
                        // the same layout the parsing below expects.
                        if (gstStartDate == "") gstStartDate = (new System.DateTime(2015, 4, 1)).ToString("yyyyMMdd");
                        // Only year and month are parsed and the day is forced to 1, so a start
                        // stored mid-month enables the whole of that month. The stored text must
                        // have at least six characters or Substring throws.
                        System.DateTime gstStartDateTime = new System.DateTime(CYDETOR.Data.Convert.ToInt32(gstStartDate.Substring(0, 4)), CYDETOR.Data.Convert.ToInt32(gstStartDate.Substring(4, 2)), 1);
                        if (!TaxDate.HasValue)
                        {
                            return this.DocDate.CompareTo(gstStartDateTime) >= 0;
                        }
                        else
                        {
                            // A set TaxDate overrides DocDate for this test, so a note dated
                            // before the start can still use tax types through a later TaxDate.
                            return System.Convert.ToDateTime((System.DateTime)TaxDate).CompareTo(gstStartDateTime) >= 0;
                        }
                    }
                }
                return true; //by default is true, enable tax type
            }
        }

        /// <summary>
        /// Enable or disable auto calulation of tax, total amount etc.
        /// <br/>IMPORTANT!!! This value is temporary, will not be saved.
        /// </summary>
        public bool AutoValue
        {
            get { return this.myAutoValue; }
            set
            {
                // Setting the same value again does nothing; only a switch from off to on triggers
                // a catch-up UpdateDN.
                if (myAutoValue != value)
                {
                    myAutoValue = value;
                    if (value) UpdateDN();
                }
            }
        }

        /// <summary>
        /// External AR Debit Note number format
        /// </summary>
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
            get { return this.myScriptObject; }
        }
        public GeneralSetting GeneralSetting
        {
            get { return this.myGeneralSetting; }
        }
        public DecimalSetting DecimalSetting
        {
            get { return this.myDecimalSetting; }
        }
        public UserAuthentication UserAuthentication
        {
            get { return this.myUserAuthentication; }
        }
        /// <summary>
        /// Adds a line with a fresh key, the next Seq, zeroed amounts, ToAccountRate 1, the user's
        /// default project and department, and the supply side. Rows.Add raises ARDNDTL_RowChanged,
        /// which fills a default TaxType and runs the OnNewDetail script before the wrapper is
        /// returned.
        /// </summary>
        public ARDNDTLEntity NewDetail()
        {
            DataRow row = myARDNDTL.NewRow();
            // Takes the next value of the GlobalUniqueKey registry counter as the line key.
            row["DtlKey"] = DBRegistry.Create(myDBSetting).IncOne(new GlobalUniqueKey());
            row["DocKey"] = DocKey;
            // One above the highest live Seq rather than the row count. For example, live lines
            // with Seq 1, 2 and 5 give 6.
            row["Seq"] = GetLastDetailSeq() + 1;
            row["ToAccountRate"] = 1M;
            row["Tax"] = 0;
            row["LocalTax"] = 0;
            row["TaxCurrencyTax"] = 0;
            row["SubTotal"] = 0;
            row["LocalSubTotal"] = 0;
            row["Amount"] = 0M;
            row["TaxableAmt"] = 0M;
            row["LocalTaxableAmt"] = 0M;
            row["TaxCurrencyTaxableAmt"] = 0M;            
            row["NetAmount"] = 0M;
            row["LocalNetAmount"] = 0M;
            row["KnockOffAmount"] = 0M;
            row["ProjNo"] = myUserAuthentication.DefaultProject;
            row["DeptNo"] = myUserAuthentication.DefaultDepartment;
            row["TaxAdjustment"] = 0M;
            row["LocalTaxAdjustment"] = 0M;
            // New lines start on the supply side, so their default code comes from the debtor or
            // the account's output tax type.
            row["SupplyPurchase"] = "S";
            myARDNDTL.Rows.Add(row);
            return new ARDNDTLEntity(myDBSetting, row);
        }

        /// <summary>
        /// Returns the largest Seq among rows that are not deleted, or 0 for an empty table.
        /// Deleted rows are skipped because reading their current values throws.
        /// </summary>
        private int GetLastDetailSeq()
        {
            if (myARDNDTL.Rows.Count == 0)
            {
                return 0;
            }
            else
            {
                int seq = 0;
                int intSeq = 0;
                DataColumn seqColumn = myARDNDTL.Columns["Seq"];
                foreach (DataRow row in myARDNDTL.Rows)
                {
                    if (row.RowState == DataRowState.Deleted)
                    {
                        continue;
                    }
                    else
                    {
                        intSeq = System.Convert.ToInt32(row[seqColumn]);
                        if (intSeq > seq)
                        {
                            seq = intSeq;
                        }
                    }
                }
                return seq;
            }
        }

        /// <summary>
        /// Rows.Find searches the table's primary key. A key with no row gives null instead of an
        /// exception.
        /// </summary>
        public ARDNDTLEntity GetDetail(long dtlKey)
        {
            DataRow row = myARDNDTL.Rows.Find(dtlKey);
            if (row == null) return null;
            else return new ARDNDTLEntity(myDBSetting, row);
        }

        /// <summary>
        /// Delete marks the row deleted, or removes it outright if it was only added. Either way
        /// ARDNDTL_RowDeleted fires and recalculates. Unknown keys are ignored.
        /// </summary>
        public void DeleteDetail(long dtlKey)
        {
            DataRow row = myARDNDTL.Rows.Find(dtlKey);
            if (row != null) row.Delete();
        }

        public void ClearDetails()
        {
            // Live rows are collected first and deleted afterwards, because deleting an added row
            // removes it from Rows and would break the foreach. Each Delete raises RowDeleted, so
            // with AutoValue on UpdateDN runs once per line.
            System.Collections.ArrayList rows = new System.Collections.ArrayList();
            foreach (DataRow row in myARDNDTL.Rows)
            {
                if (row.RowState != DataRowState.Deleted)
                {
                    rows.Add(row);
                }
            }
            for (int i = 0; i < rows.Count; ++i) ((DataRow)rows[i]).Delete();
        }

        /// <summary>
        /// Any value other than Supply selects "P". CaseSensitive is turned off so that the
        /// Rows.Find calls in ImportData match a tax code whatever its case. Those calls rely on
        /// the table having a primary key.
        /// </summary>
        private DataTable GetActiveTaxTypeTable(TaxSupplyPurchase taxSupplyPurchase)
        {
            string fieldName = "S";
            if (taxSupplyPurchase == TaxSupplyPurchase.Supply)
            {
                fieldName = "S";
            }
            else
            {
                fieldName = "P";
            }
            DataTable dataTable = myDBSetting.GetDataTable(string.Format("SELECT TaxType FROM TaxType WHERE IsActive='T' AND SupplyPurchase='{0}' ORDER BY TaxType", fieldName), true);
            dataTable.CaseSensitive = false;
            return dataTable;
        }

        public bool CanImport(DataSet ds)
        {
            // The name must match "ARDN" exactly; any other DataSet makes ImportData do nothing.
            return ds.DataSetName == "ARDN";
        }

        /// <summary>
        /// Case-insensitive linear search, so "dockey" is excluded just like "DocKey".
        /// </summary>
        private bool IsExclude(string fieldName, string[] excludeFields)
        {
            for (int i = 0; i < excludeFields.Length; ++i)
                if (string.Compare(fieldName, excludeFields[i], true) == 0)
                    return true;
            return false;
        }

        /// <summary>
        /// Copies header fields (except keys, dates and derived totals) and appends every detail
        /// line in Seq order with new keys and Seq numbers. An imported TaxType is kept only when
        /// it is an active type on the line's supply or purchase side. Capital-goods prompts are
        /// turned off for the duration of the import. Errors stop the import, are passed on to the
        /// caller and leave any rows already added in place.
        /// </summary>
        public void ImportData(DataSet ds, bool importMaster)
        {
            if (CanImport(ds))
            {
                // Disabling before the try and enabling in finally keeps the counter balanced even
                // when the import throws. While disabled, imported TaxType values are not checked
                // against capital-goods rules.
                DisableApplyCapitalGoodsTaxCode();
                try
                {
                    if (importMaster)
                    {
                        // Keys, dates, posting links, audit fields and computed totals are not
                        // copied; this note keeps its own values for them.
                        string[] strExcludeFields = ("DocKey,GLTrxID,DocNo,DocDate,TaxDate,DueDate,AgingDate,Total,LocalTotal,Tax,LocalTax,TaxCurrencyTax,NetTotal,LocalNetTotal,PaymentAmt,LocalPaymentAmt,"
                            + "Outstanding,JEKey,Cancelled,LastModified,LastModifiedUserID,CreatedTimeStamp,CreatedUserID,SourceType,SourceKey,ForecastDueDate,RevalueRate,TotalRevalueGainLoss,"
                            + "ExTax,LocalExTax,Total2,LocalTotal2,TaxDocNo,TaxableAmt,LocalTaxableAmt,TaxCurrencyTaxableAmt").Split(',');
                        DataTable dataTable = ds.Tables["ARDN"];
                        if (dataTable != null)
                        {
                            // Only the first source header row is read; a source ARDN table with
                            // no rows throws here.
                            DataRow row = dataTable.Rows[0];
                            myDN.BeginEdit();
                            // Columns are copied in the source's column order and each write
                            // raises ARDN_ColumnChanged. A copied DebtorCode therefore sets
                            // currency, rate and terms, and any of those columns coming later in
                            // the source overwrite them.
                            foreach (DataColumn col in dataTable.Columns)
                            {
                                if (ARDNTable.Columns.Contains(col.ColumnName) && !IsExclude(col.ColumnName, strExcludeFields))
                                {
                                    myDN[col.ColumnName] = row[col.ColumnName];
                                }
                            }
                            myDN.EndEdit();
                        }
                    }
                    if (ds.Tables.Contains("ARDNDTL"))
                    {
                        DataTable outputTaxTypeTable = GetActiveTaxTypeTable(TaxSupplyPurchase.Supply);
                        DataTable inputTaxTypeTable = GetActiveTaxTypeTable(TaxSupplyPurchase.Purchase);
                        // Source lines are taken in their Seq order, skipping deleted ones, and
                        // renumbered after this note's last Seq. For example, source Seq 3 and 7
                        // imported into a note whose top Seq is 2 become 3 and 4.
                        DataView view = new DataView(ds.Tables["ARDNDTL"], "", "Seq", DataViewRowState.CurrentRows);
                        string[] strExcludeFields2 = ("DtlKey,DocKey,Seq,LocalTax,TaxCurrencyTax,NetAmount,LocalNetAmount,KnockOffAmount,SubTotal,LocalSubTotal,"
                        +"TaxRate,LocalTaxableAmt,TaxCurrencyTaxableAmt,SourceDtlKey,SourceDtlType,SupplyPurchase").Split(',');
                        foreach (DataRowView rowView in view)
                        {
                            DataRow newRow = myARDNDTL.NewRow();
                            newRow["DtlKey"] = DBRegistry.Create(myDBSetting).IncOne(new GlobalUniqueKey());
                            newRow["DocKey"] = DocKey;
                            newRow["Seq"] = GetLastDetailSeq() + 1;
                            newRow["ToAccountRate"] = 1M;
                            newRow["Tax"] = 0;
                            newRow["LocalTax"] = 0;
                            newRow["TaxCurrencyTax"] = 0;
                            newRow["SubTotal"] = 0;
                            newRow["LocalSubTotal"] = 0;
                            newRow["Amount"] = 0M;
                            newRow["TaxableAmt"] = 0M;
                            newRow["LocalTaxableAmt"] = 0M;
                            newRow["TaxCurrencyTaxableAmt"] = 0M;
                            newRow["NetAmount"] = 0M;
                            newRow["LocalNetAmount"] = 0M;
                            newRow["KnockOffAmount"] = 0M;
                            newRow["ProjNo"] = myUserAuthentication.DefaultProject;
                            newRow["DeptNo"] = myUserAuthentication.DefaultDepartment;
                            newRow["TaxAdjustment"] = 0M;
                            newRow["LocalTaxAdjustment"] = 0M;
                            newRow["SupplyPurchase"] = "S";
                            // Adding the row raises ARDNDTL_RowChanged before any value is copied,
                            // so its default TaxType comes from an empty AccNo and may be replaced
                            // below.
                            myARDNDTL.Rows.Add(newRow);

                            // ColumnChanged still fires for each write inside this edit. A copied
                            // AccNo sets Description, ToAccountRate and a default TaxType, and a
                            // copied Amount sets TaxableAmt.
                            newRow.BeginEdit();
                            foreach (DataColumn col in ds.Tables["ARDNDTL"].Columns)
                            {
                                if (myARDNDTL.Columns.Contains(col.ColumnName) && !IsExclude(col.ColumnName, strExcludeFields2))
                                {
                                    // SupplyPurchase is excluded from the general copy and set
                                    // only here, so a source without a TaxType column leaves the
                                    // line on "S". The imported code is looked up among the active
                                    // types of the line's side.
                                    if (string.Compare(col.ColumnName, "TaxType", true) == 0)
                                    {
                                        DataRow foundRow = null;
                                        string strSupplyPurchase = "S";
                                        if (ds.Tables["ARDNDTL"].Columns.Contains("SupplyPurchase"))
                                        {
                                            newRow["SupplyPurchase"] = rowView["SupplyPurchase"];
                                            strSupplyPurchase = rowView["SupplyPurchase"].ToString();
                                        }
                                        if (strSupplyPurchase == "S")
                                        {
                                            foundRow = outputTaxTypeTable.Rows.Find(rowView[col.ColumnName]);
                                        }
                                        else
                                        {
                                            foundRow = inputTaxTypeTable.Rows.Find(rowView[col.ColumnName]);
                                        }
                                        // A match writes the code as spelled in the TaxType table.
                                        // No match leaves whatever TaxType the row already had
                                        // from its account or debtor defaults.
                                        if (foundRow != null)
                                        {
                                            newRow[col.ColumnName] = foundRow["TaxType"];
                                        }
                                    }
                                    else
                                    {
                                        // TaxableAmt is in neither exclude list, so its copied
                                        // value survives only if it comes after Amount in the
                                        // source columns; otherwise the Amount handler overwrites
                                        // it.
                                        newRow[col.ColumnName] = rowView[col.ColumnName];
                                    }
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
        /// Confirm Apply Default Tax Code will be confirm if and IsAllowRunTaxType
        /// <br/>has one detail in AR Debit Note
        /// <br/>TaxBaseCurrencyCode is MYR
        /// <br/>invoke (raise) on ConfirmApplyDefaultTaxCodeEvent
        /// <br/>indicate that it can be confirm
        /// </summary>
        /// <returns>
        /// return boolean value where true means can, false means cannot
        /// </returns>
        public Boolean ConfirmApplyDefaultTaxCode()
        {
            // Each early false is returned without raising the event. The checks are: tax types
            // off, not allowed at this date, no live lines, or the tax base not "MYR" with option
            // 0.
            if (!myUseTaxType) return false;
            if (!IsAllowRunTaxType) return false;
            // Select with CurrentRows counts only lines that are not deleted.
            if (myARDNDTL.Select("", "Seq", DataViewRowState.CurrentRows).Length == 0) return false;
            if (myTaxBaseCurrencyCode == "MYR" && DBRegistry.Create(myDBSetting).GetInt32(new CYDETOR.TelroNex.RegistryID.Misc.ApplyMalaysiaGSTLogicOption()) == 0)
            {
                if (ConfirmApplyDefaultTaxCodeEvent != null)
                {
                    return ConfirmApplyDefaultTaxCodeEvent();
                }
            }
            return false;
        }

        public void DisableApplyCapitalGoodsTaxCode()
        {
            // Calls nest: two disables need two enables before checks resume.
            myApplyCapitalGoodsTaxCodeCounter++;
        }

        public void EnableApplyCapitalGoodsTaxCode()
        {
            // Extra enables are ignored, so the counter never drops below zero.
            if (myApplyCapitalGoodsTaxCodeCounter > 0)
                myApplyCapitalGoodsTaxCodeCounter--;
        }

        public bool IsApplyCapitalGoodsTaxCodeDisable()
        {
            return myApplyCapitalGoodsTaxCodeCounter > 0;
        }

        /// <summary>
        /// Confirm Apply Capital Goods Tax Code will be confirm if and IsAllowRunTaxType
        /// <br/>has one detail in AR Debit Note
        /// <br/>TaxBaseCurrencyCode is MYR
        /// <br/>invoke (raise) on ConfirmApplyCapitalGoodsTaxCodeEvent
        /// <br/>indicate that it can be confirm
        /// </summary>
        /// <returns>
        /// return boolean value where true means can, false means cannot
        /// </returns>
        public Boolean ConfirmApplyCapitalGoodsTaxCode(string accNo, string taxCode)
        {
            // While disabled, for example during ImportData, every code is accepted.
            if (IsApplyCapitalGoodsTaxCodeDisable()) return true;
            // A false return here makes ARDNDTL_ColumnChanged clear the TaxType it was checking.
            if (!myUseTaxType) return false;
            if (!IsAllowRunTaxType) return false;
            if (myARDNDTL.Select("", "Seq", DataViewRowState.CurrentRows).Length == 0) return false;
            // Outside the "MYR" tax base no capital-goods test is made and the method ends in
            // true.
            if (myTaxBaseCurrencyCode == "MYR")
            {
                bool isCapitalGoodsAccount = false;
                bool isCapitalGoodsTaxCode = false;
                // Codes in this fixed list count as capital-goods codes without a database
                // look-up.
                List<string> CGStandardTaxCodes = new List<string>(new string[] { "SR-CG", "ZDA-CG", "ZRE-CG", "OS-TXM-CG", "NTX-CG", "ES-CG", "RS-CG", "GS-CG", "TX-CG", "IM-CG", "TX-IES-CG", "TX-ES-CG", "TX-RE-CG" });
                // An account counts as capital goods when GLMast marks it with AccType 'FA' and
                // SpecialAccType 'SFA'.
                isCapitalGoodsAccount = ((int)myDBSetting.ExecuteScalar("SELECT COUNT(*) From GLMast WHERE AccType = 'FA' AND SpecialAccType = 'SFA' AND AccNo = ?", accNo) > 0);
                isCapitalGoodsTaxCode = CGStandardTaxCodes.Contains(taxCode);
                // Codes outside the list still count when their TaxType row maps to one of the two
                // listed IRASTaxCode values.
                if (!isCapitalGoodsTaxCode)
                    isCapitalGoodsTaxCode = ((int)myDBSetting.ExecuteScalar("SELECT COUNT(*) From TaxType WHERE TaxType = ? AND IRASTaxCode IN ('TX-CG', 'IM-CG')", taxCode) > 0);
                // Only a mismatch asks the subscriber: a capital-goods account with an ordinary
                // code, or an ordinary account with a capital-goods code. For example, an 'SFA'
                // account with code "SR-CG" matches and returns true without any prompt.
                if (isCapitalGoodsAccount != isCapitalGoodsTaxCode)
                {
                    if (ConfirmApplyCapitalGoodsTaxCodeEvent != null)
                    {
                        // The third argument tells the subscriber which side is capital goods, and
                        // its answer is returned unchanged. With no subscriber the method falls
                        // through to true.
                        return ConfirmApplyCapitalGoodsTaxCodeEvent(accNo, taxCode, isCapitalGoodsTaxCode); ;
                    }
                }
            }
            return true;
        }
        
        #region business logic

        private object DBValue(object o)
        {
            // Lets nullable setters store DBNull instead of null, which a DataRow column does not
            // accept.
            if (o == null) return System.DBNull.Value;
            else return o; 
        }

        public Int64 DocKey { get { return CYDETOR.Data.Convert.ToInt64(myDN["DocKey"]); } }
        public DBInt64 GLTrxID { get { return CYDETOR.Data.Convert.ToDBInt64(myDN["GLTrxID"]); } }

        public string DocNo
        {
            get { return myDN["DocNo"].ToString(); }
            set
            {
                // Rejects null and empty numbers before the row is touched.
                if (value == null || value.Length == 0) throw new System.ArgumentException("DocNo is empty.");
                myDN["DocNo"] = value;
            }
        }
        
        public string DebtorCode
        {
            get { return myDN["DebtorCode"].ToString(); }
            set
            {
                if (value == null || value.Length == 0) throw new System.ArgumentException("DebtorCode is empty.");
                myDN["DebtorCode"] = value;
            }
        }

        public string JournalType
        {
            get { return myDN["JournalType"].ToString(); }
            set
            {
                if (value == null || value.Length == 0) throw new System.ArgumentException("JournalType is empty.");
                myDN["JournalType"] = value;
            }
        }

        public object DNType
        {
            get { return myDN["DNType"]; }
            set { myDN["DNType"] = value; }
        }

        public string Ref
        {
            get { return myDN["Ref"].ToString(); }
            set { myDN["Ref"] = DBValue(value); }
        }
        
        public System.DateTime DocDate
        {
            get { return System.Convert.ToDateTime(myDN["DocDate"]); }
            // Drops the time of day. The write raises the DocDate handler, which recomputes
            // DueDate, AgingDate, rates and tax types and clears TaxDate.
            set { myDN["DocDate"] = value.Date; }
        }

        public DBDateTime TaxDate
        {
            get { return CYDETOR.Data.Convert.ToDBDateTime(myDN["TaxDate"]); }
            set
            {
                // Stores only the date part, or DBNull when no value is given. The TaxDate handler
                // turns a date equal to DocDate back into DBNull when tax types are in use.
                if (value.HasValue) myDN["TaxDate"] = CYDETOR.Data.Convert.ToDBObject(((System.DateTime)value).Date);
                else myDN["TaxDate"] = System.DBNull.Value;
            }
        }

        public string DisplayTerm
        {
            get { return myDN["DisplayTerm"].ToString(); }
            set { myDN["DisplayTerm"] = DBValue(value); }
        }
        
        /// <summary>
        /// Read-only here; the DocDate and DisplayTerm handler keeps it in step with the term.
        /// </summary>
        public System.DateTime DueDate
        {
            get { return System.Convert.ToDateTime(myDN["DueDate"]); }
        }

        public string Description
        {
            get { return myDN["Description"].ToString(); }
            set { myDN["Description"] = DBValue(value); }
        }

        public object SalesAgent
        {
            get { return myDN["SalesAgent"]; }
            set { myDN["SalesAgent"] = value; }
        }

        public string CurrencyCode
        {
            get { return myDN["CurrencyCode"].ToString(); }
            set
            {
                if (value == null || value.Length == 0) throw new System.ArgumentException("CurrencyCode is empty.");
                myDN["CurrencyCode"] = value;
            }
        }
        
        public decimal CurrencyRate
        {
            // Rounded by the currency-rate precision before it is stored. The write raises the
            // CurrencyRate handler, which may also set ToTaxCurrencyRate and recalculate.
            set { myDN["CurrencyRate"] = myDecimalSetting.RoundCurrencyRate(value); }
            get { return CYDETOR.Data.Convert.ToDecimal(myDN["CurrencyRate"]); }
        }
        
        public decimal ToTaxCurrencyRate 
        {
            set { myDN["ToTaxCurrencyRate"] = myDecimalSetting.RoundCurrencyRate(value); }
            get { return CYDETOR.Data.Convert.ToDecimal(myDN["ToTaxCurrencyRate"]); }
        }

        public DocumentRoundingMethod RoundingMethod
        {
            set
            {
                // Stored as its int value and read back by unboxing that value into the enum.
                myDN["RoundingMethod"] = (int)value;
            }
            get
            {                
                return (DocumentRoundingMethod)myDN["RoundingMethod"];
            }
        }

        public decimal Total { get { return CYDETOR.Data.Convert.ToDecimal(myDN["Total"]); } }
        public decimal LocalTotal { get { return CYDETOR.Data.Convert.ToDecimal(myDN["LocalTotal"]); } }

        public decimal Total2 { get { return CYDETOR.Data.Convert.ToDecimal(myDN["Total2"]); } }

        public decimal LocalTotal2 { get { return CYDETOR.Data.Convert.ToDecimal(myDN["LocalTotal2"]); } }

        public decimal ExTax {
            get { return CYDETOR.Data.Convert.ToDecimal(myDN["ExTax"]); }
        }

        public decimal LocalExTax
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myDN["LocalExTax"]); }
        }

        public decimal Tax {
            get { return CYDETOR.Data.Convert.ToDecimal(myDN["Tax"]); }
        }

        public decimal LocalTax { get { return CYDETOR.Data.Convert.ToDecimal(myDN["LocalTax"]); } }

        public decimal TaxCurrencyTax { get { return CYDETOR.Data.Convert.ToDecimal(myDN["TaxCurrencyTax"]); } }

        public decimal NetTotal { get { return CYDETOR.Data.Convert.ToDecimal(myDN["NetTotal"]); } }
        /// <summary>
        /// Lets a foreign-currency note override its local net total. LocalTotal and LocalTotal2
        /// are rederived by subtracting LocalExTax and LocalTax, and line local subtotals and net
        /// amounts are spread to match. For example, 1000 with LocalExTax 60 and LocalTax 60 gives
        /// 940 for both. The next UpdateDN recomputes LocalNetTotal from the rates and replaces
        /// this value.
        /// </summary>
        public decimal LocalNetTotal
        {
            get { return CYDETOR.Data.Convert.ToDecimal(myDN["LocalNetTotal"]); }
            set
            {
                if (this.CurrencyCode == myGeneralSetting.LocalCurrencyCode)
                    throw new System.ArgumentException("Cannot change local net total for local currency transaction.");
                myDN["LocalNetTotal"] = myDecimalSetting.RoundCurrency(value);
                myDN["LocalTotal"] = CYDETOR.Data.Convert.ToDecimal(myDN["LocalNetTotal"]) - CYDETOR.Data.Convert.ToDecimal(myDN["LocalExTax"]);
                myDN["LocalTotal2"] = CYDETOR.Data.Convert.ToDecimal(myDN["LocalNetTotal"]) - CYDETOR.Data.Convert.ToDecimal(myDN["LocalTax"]);
                CalculateLocalSubTotal();
                CalculateNetAmount();
            }
        }

        public decimal PaymentAmt { get { return CYDETOR.Data.Convert.ToDecimal(myDN["PaymentAmt"]); } }

        public decimal LocalPaymentAmt { get { return CYDETOR.Data.Convert.ToDecimal(myDN["LocalPaymentAmt"]); } }

        /// <summary>
        /// Written by CalculateMasterAmounts as NetTotal minus PaymentAmt.
        /// </summary>
        public decimal Outstanding { get { return CYDETOR.Data.Convert.ToDecimal(myDN["Outstanding"]); } }

        public bool Cancelled { get { return CYDETOR.Data.Convert.TextToBoolean(myDN["Cancelled"]); } }

        public bool IsJournal
        {
            get { return CYDETOR.Data.Convert.TextToBoolean(myDN["IsJournal"]); }
            set { myDN["IsJournal"] = CYDETOR.Data.Convert.BooleanToText(value); }
        }

        public object JEKey { get { return myDN["JEKey"]; } }

        public string Note
        {
            get { return myDN["Note"].ToString(); }
            set { myDN["Note"] = DBValue(value); }
        }

        public ExternalLink ExternalLink
        {
            // Builds a new wrapper over the ExternalLink column on each read.
            get { return new ExternalLink(myDN, "ExternalLink"); }
        }

        public System.DateTime LastModified { get { return System.Convert.ToDateTime(myDN["LastModified"]); } }
        public string LastModifiedUserID { get { return myDN["LastModifiedUserID"].ToString(); } }
        public System.DateTime CreatedTimeStamp { get { return System.Convert.ToDateTime(myDN["CreatedTimeStamp"]); } }
        public string CreatedUserID { get { return myDN["CreatedUserID"].ToString(); } }

        // General Ledger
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
        // End of General Ledger

        public string RefNo2
        {
            get { return myDN["RefNo2"].ToString(); }
            set { myDN["RefNo2"] = DBValue(value); }
        }

        /// <summary>
        /// Aging Date of the transaction
        /// </summary>
        public System.DateTime AgingDate
        {
            get { return System.Convert.ToDateTime(myDN["AgingDate"]); }
            // Overwritten by the DocDate and DisplayTerm handler whenever either of those changes.
            set { myDN["AgingDate"] = value.Date; }
        }

        public string TaxDocNo
        {
            get { return myDN["TaxDocNo"].ToString(); }
            set { myDN["TaxDocNo"] = value; }
        }

        /// <summary>
        /// Our Invoice No
        /// </summary>
        public string OurInvoiceNo
        {
            get { return myDN["OurInvoiceNo"].ToString(); }
            set { myDN["OurInvoiceNo"] = value; }
        }

        public string Reason
        {
            get { return myDN["Reason"].ToString(); }
            set { myDN["Reason"] = value; }
        }

        public bool InclusiveTax
        {
            get { return CYDETOR.Data.Convert.TextToBoolean(myDN["InclusiveTax"]); }
            // Stored as text. The write raises the header handler, which runs UpdateDN when
            // AutoValue is on.
            set { myDN["InclusiveTax"] = CYDETOR.Data.Convert.BooleanToText(value); }
        }

        /// <summary>
        /// Exclusive Gross Total that is being applied on tax
        /// </summary>
        public decimal TaxableAmt { get { return CYDETOR.Data.Convert.ToDecimal(myDN["TaxableAmt"]); } }

        /// <summary>
        /// Local currency amount of TaxableAmt
        /// </summary>
        public decimal LocalTaxableAmt { get { return CYDETOR.Data.Convert.ToDecimal(myDN["LocalTaxableAmt"]); } }
        public decimal TaxCurrencyTaxableAmt { get { return CYDETOR.Data.Convert.ToDecimal(myDN["TaxCurrencyTaxableAmt"]); } }
        #endregion

        #region implementation

        private bool StrEq(string str1, string str2)
        {
            // Case-insensitive comparison, so handlers react to column names whatever their case.
            return string.Compare(str1, str2, true) == 0;
        }

        /// <summary>
        /// Runs before a header value changes. It acts only for DocDate with both the old and the
        /// new value present and tax types on, recording whether GSTHelper sees the move as
        /// crossing a zero-rate date. ARDN_ColumnChanged consumes that flag.
        /// </summary>
        private void ARDN_ColumnChanging(object sender, DataColumnChangeEventArgs e)
        {            
            if (string.Compare(e.Column.ColumnName, "DocDate", true) == 0)
            {
                if (e.Row["DocDate"] != null && e.Row["DocDate"] != System.DBNull.Value && e.ProposedValue != null && e.ProposedValue != System.DBNull.Value)
                {
                    if (myUseTaxType)
                    {
                        System.DateTime oldDocDate = CYDETOR.Data.Convert.ToDateTime(e.Row["DocDate"]);
                        System.DateTime newDocDate = CYDETOR.Data.Convert.ToDateTime(e.ProposedValue);
                        myIsGSTZeroRateCrossDate = GSTHelper.IsGSTZeroRateCrossDate(myDBSetting, oldDocDate, newDocDate);
                    }
                }
            }            
        }

        /// <summary>
        /// Dispatches on the changed header column and always ends by running the
        /// OnMasterColumnChanged script. This handler has no re-entry guard, so header columns
        /// written inside a branch raise it again for those columns. A DebtorCode change, for
        /// example, also runs the CurrencyRate, DisplayTerm, InclusiveTax and RoundingMethod
        /// branches.
        /// </summary>
        private void ARDN_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            string colName = e.Column.ColumnName;
            if (StrEq(colName, "CurrencyRate"))
            {
                bool autoSetApplyLocalToTaxCurrencyRate = true;
                // With tax reckoned in local currency, the tax rate follows the currency rate.
                // That write re-enters through ToTaxCurrencyRate, which already runs UpdateDN, so
                // this branch skips its own run to avoid doing it twice.
                if (myTaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode)
                {
                    myDN["ToTaxCurrencyRate"] = CurrencyRate;
                    myDN.EndEdit();
                    autoSetApplyLocalToTaxCurrencyRate = false;
                }
                if (AutoValue && autoSetApplyLocalToTaxCurrencyRate)
                {
                    UpdateDN();
                }
                
                // Lines posting to local-currency accounts carry the document rate as
                // ToAccountRate, so they are updated to the new rate.
                SetLocalToAccountRate();
            }
            else if (StrEq(colName, "ToTaxCurrencyRate"))
            {
                if (AutoValue)
                {
                    UpdateDN();
                }
            }
            else if (StrEq(colName, "DebtorCode"))
            {
                string debtorCode = myDN["DebtorCode"].ToString();
                if (debtorCode.Length > 0)
                {
                    // Debtor data gives the currency, its rate as of DocDate, the agent and the
                    // terms.
                    ARDNDebtorData ardnDebtorData = ARDNDataAccess.Create(myDBSetting).GetDebtorData(debtorCode, DocDate);
                    myDN["CurrencyCode"] = ardnDebtorData.CurrencyCode;
                    myDN["CurrencyRate"] = ardnDebtorData.CurrencyRate;
                    if (myTaxBaseCurrencyCode != myGeneralSetting.LocalCurrencyCode)
                    {
                        Currency currencyLogic = Currency.Create(myDBSetting);
                        // With tax in a foreign currency, the rate into it uses the bank sell rate
                        // when the tax base is "MYR" and the bank buy rate otherwise. The same
                        // choice recurs wherever a rate is fetched below.
                        myDN["ToTaxCurrencyRate"] = myTaxBaseCurrencyCode == "MYR" ? currencyLogic.GetBankSellCurrencyToCurrency(CurrencyCode, myTaxBaseCurrencyCode, DocDate) : currencyLogic.GetBankBuyCurrencyToCurrency(CurrencyCode, myTaxBaseCurrencyCode, DocDate);
                    }
                    // An empty agent is stored as DBNull rather than an empty code.
                    if (ardnDebtorData.Agent.Length == 0) myDN["SalesAgent"] = System.DBNull.Value;
                    else myDN["SalesAgent"] = ardnDebtorData.Agent;
                    myDN["DisplayTerm"] = ardnDebtorData.DisplayTerm;


                    // The debtor's inclusive-tax flag is copied only when tax types apply at this
                    // date; a missing debtor gives "F".
                    if (myUseTaxType && IsAllowRunTaxType)
                    {
                        myDN["InclusiveTax"] = GetDebtorInclusiveTax(debtorCode);
                    }
                    myDN["RoundingMethod"] = GetDebtorRoundingMethod(debtorCode);

                    // Commits the header edit, then recomputes each line's rate into its account
                    // currency for the new currency.
                    myDN.EndEdit();
                    SetToAccountRate();
                }
                // Runs even for an empty code, which leaves no debtor tax type. Every line's
                // TaxType is then re-derived from account and registry defaults.
                myMasterAccountTaxType = GetDebtorTaxType(debtorCode);
                UpdateAllDetailTaxType();
            }
            else if (StrEq(colName, "DocDate") || StrEq(colName, "DisplayTerm"))
            {
                // With no terms, the due date is the document date.
                if (DisplayTerm.Length == 0)
                {
                    // With no terms, the due date is the document date.
                    myDN["DueDate"] = DocDate;
                }
                else
                {
                    myDN["DueDate"] = CYDETOR.TelroNex.Common.DisplayTerm.Create(myDBSetting).GetDueDate(DisplayTerm, DocDate);
                }

                // An AgingOn of "I", or no debtor row, ages from DocDate; any other value ages
                // from DueDate. A debtor whose AgingOn is DBNull also ages from DueDate, since
                // DBNull is not null and its text is empty.
                object datingOn = myDBSetting.ExecuteScalar("SELECT AgingOn FROM Debtor WHERE AccNo=?", DebtorCode);
                if (datingOn == null) myDN["AgingDate"] = DocDate;
                else if (datingOn.ToString() == "I") myDN["AgingDate"] = DocDate;
                else myDN["AgingDate"] = myDN["DueDate"];

                // Only a DocDate change on a foreign-currency note fetches a new currency rate. A
                // result of 0 or less keeps the old rate, and writing the rate re-enters the
                // CurrencyRate branch.
                if (this.CurrencyCode != myGeneralSetting.LocalCurrencyCode && StrEq(colName, "DocDate"))
                {
                    System.DateTime docDate = (System.DateTime)myDN["DocDate"];
                    decimal currencyRate = myTaxBaseCurrencyCode == "MYR" ? Currency.Create(myDBSetting).GetBankSellRate(CurrencyCode, docDate) : Currency.Create(myDBSetting).GetBankBuyRate(CurrencyCode, docDate);
                    if (currencyRate > 0) myDN["CurrencyRate"] = currencyRate;
                    SetToAccountRate();
                }

                if (StrEq(colName, "DocDate"))
                {
                    if (myTaxBaseCurrencyCode != myGeneralSetting.LocalCurrencyCode)
                    {
                        Currency currencyLogic = Currency.Create(myDBSetting);
                        decimal toTaxCurrencyRate = myTaxBaseCurrencyCode == "MYR" ? currencyLogic.GetBankSellCurrencyToCurrency(CurrencyCode, myTaxBaseCurrencyCode, DocDate) : currencyLogic.GetBankBuyCurrencyToCurrency(CurrencyCode, myTaxBaseCurrencyCode, DocDate);
                        if (toTaxCurrencyRate > 0) myDN["ToTaxCurrencyRate"] = toTaxCurrencyRate;
                    }


                    if (myUseTaxType)
                    {
                        // Before the tax start, every live line loses its TaxType and the cleared
                        // flag is set, so defaults can be offered again later.
                        if (!IsAllowRunTaxType)
                        {
                            foreach (DataRow row in myARDNDTL.Rows)
                            {
                                if (row.RowState != DataRowState.Deleted)
                                {
                                    row["TaxType"] = System.DBNull.Value;
                                    row.EndEdit();
                                }
                            }
                            myIsClearTaxType = true;
                        }
                        else
                        {
                            // After the start, lines are refreshed only if they were cleared
                            // earlier or the date crossed a zero-rate date. Cleared lines get full
                            // defaults, but only if ConfirmApplyDefaultTaxCode agrees. A crossing
                            // alone only remaps existing codes through
                            // UpdateAllDetailTaxType(false). Both flags are reset either way.
                            if (myIsClearTaxType || myIsGSTZeroRateCrossDate)
                            {
                                if ((myIsClearTaxType && ConfirmApplyDefaultTaxCode()) || myIsClearTaxType == false)
                                {
                                    UpdateAllDetailTaxType(myIsClearTaxType);
                                }
                                myIsClearTaxType = false;
                                myIsGSTZeroRateCrossDate = false;
                            }
                        }
                    }




                    // Any DocDate change drops TaxDate, so tax is dated by the new DocDate until a
                    // TaxDate is set again.
                    myDN["TaxDate"] = System.DBNull.Value;
                }
                myDN.EndEdit();
            }
            else if (StrEq(colName, "InclusiveTax") || StrEq(colName, "RoundingMethod"))
            {
                if (AutoValue)
                {
                    UpdateDN();
                }
            }
            else if (StrEq(colName, "TaxDate"))
            {
                // A TaxDate equal to DocDate is stored as DBNull. That write re-enters this branch
                // with DBNull, after which the test below uses DocDate.
                if (myUseTaxType)
                {
                    if (myDN["TaxDate"] != System.DBNull.Value)
                    {
                        System.DateTime docDate = System.Convert.ToDateTime(myDN["DocDate"]);
                        if (docDate.CompareTo(System.Convert.ToDateTime(myDN["TaxDate"])) == 0)
                        {
                            myDN["TaxDate"] = System.DBNull.Value;
                        }
                    }

                    if (!IsAllowRunTaxType)
                    {
                        foreach (DataRow row in myARDNDTL.Rows)
                        {
                            if (row.RowState != DataRowState.Deleted)
                            {
                                row["TaxType"] = System.DBNull.Value;
                                row.EndEdit();
                            }
                        }
                        myIsClearTaxType = true;
                    }
                    else
                    {
                        if (myIsClearTaxType)
                        {
                            // The flag is reset before asking, so a declined confirmation is not
                            // asked again on the next TaxDate change.
                            myIsClearTaxType = false;
                            if (ConfirmApplyDefaultTaxCode())
                                UpdateAllDetailTaxType();
                        }
                    }

                }
            }
            else if (StrEq(colName, "CurrencyCode"))
            {
                if (myUseTaxType)
                {
                    // When the note's currency is the tax base, no local tax adjustment applies,
                    // so any value typed earlier is cleared from every live line.
                    if (this.myTaxBaseCurrencyCode == this.CurrencyCode)
                    {
                        //if user select currency code that equals to tax base currency code, please remove local tax adjustment that previous keyed in
                        foreach (DataRow row in myARDNDTL.Rows)
                        {
                            if (row.RowState != DataRowState.Deleted && row["LocalTaxAdjustment"] != System.DBNull.Value)
                            {
                                row["LocalTaxAdjustment"] = System.DBNull.Value;
                                row.EndEdit();
                            }
                        }
                    }
                }
            }            
            // Runs for every header column change, including the nested ones raised by the
            // branches above.
            ARDNMasterColumnChangedEventArgs newArg = new ARDNMasterColumnChangedEventArgs(e.Column.ColumnName, this, myDBSetting);
            myScriptObject.RunMethod("OnMasterColumnChanged", new Type[] { newArg.GetType() }, newArg);
        }

        /// <summary>
        /// When the note's currency equals the tax base currency, any proposed LocalTaxAdjustment
        /// is replaced with DBNull before it lands. Null and DBNull proposals pass through
        /// unchanged.
        /// </summary>
        private void ARDNDTL_ColumnChanging(object sender, DataColumnChangeEventArgs e)
        {
            if (string.Compare(e.Column.ColumnName, "LocalTaxAdjustment", true) == 0)
            {
                if (e.ProposedValue != null && e.ProposedValue != System.DBNull.Value)
                {
                    decimal newValue = CYDETOR.Data.Convert.ToDecimal(e.ProposedValue);
                    if (myTaxBaseCurrencyCode == this.CurrencyCode)
                    {
                        //if tax base currency code is same as current transaction currency code, local tax adjustment will not store anything
                        e.ProposedValue = System.DBNull.Value;
                    }
                }
            }
        }

        /// <summary>
        /// The guard makes writes coming from UpdateDN, or from this handler itself, return at
        /// once. Only outside edits reach the branches, and the script hook at the end is skipped
        /// for the nested writes.
        /// </summary>
        private void ARDNDTL_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            // prevent recursive call;
            if (myColumnChanging) return;
            myColumnChanging = true;
            string colName = e.Column.ColumnName;
            if (StrEq(colName, "AccNo") || StrEq(colName, "SupplyPurchase"))
            {
                if (StrEq(colName, "AccNo"))
                {
                    string Desc = "";
                    string acctCur = "";
                    // Searches the account lookup table row by row. An account that is not listed
                    // gives an empty description and currency.
                    foreach (DataRow selectedRow in ((LookupEditBuilderEx)DefaultLookupEditBuilder.GetOrCreate(myDBSetting).NormalAccountLookupEditBuilder).GetDataTable().Rows)
                    {
                        if (selectedRow["AccNo"].Equals(e.Row["AccNo"].ToString()))
                        {
                            Desc = selectedRow["Description"].ToString();
                            acctCur = selectedRow["CurrencyCode"].ToString();
                            break;
                        }
                    }                    
                    e.Row["Description"] = Desc;
                    string txnCur = this.CurrencyCode;
                    decimal toAcctCurRate = 1.0M;
                    // The rate from transaction to account currency is 1 when they are equal, and
                    // the document rate when the account is in local currency. Otherwise a cross
                    // rate is fetched. For example, a note at rate 4.2 posting to a local-currency
                    // account gets 4.2.
                    if (acctCur == txnCur)
                        toAcctCurRate = 1.0M;
                    else if (acctCur == myGeneralSetting.LocalCurrencyCode)
                        toAcctCurRate = this.CurrencyRate;
                    else
                    {
                        try
                        {
                            toAcctCurRate = myTaxBaseCurrencyCode == "MYR" ? Currency.Create(myDBSetting).GetBankSellCurrencyToCurrency(txnCur, acctCur, DocDate) : Currency.Create(myDBSetting).GetBankBuyCurrencyToCurrency(txnCur, acctCur, DocDate);                            
                        }
                        catch (Exception)
                        {
                        }
                    }
                    e.Row["ToAccountRate"] = toAcctCurRate;

                }

                TaxSupplyPurchase taxSupplyPurchase = TaxSupplyPurchase.Supply;
                if (e.Row["SupplyPurchase"].ToString() == "S") taxSupplyPurchase = TaxSupplyPurchase.Supply;
                else taxSupplyPurchase = TaxSupplyPurchase.Purchase;
                // The code is derived even when tax types are off, but it is only written under
                // the condition below.
                string taxCode = GetDetailTaxCode(e.Row["AccNo"].ToString(), taxSupplyPurchase);

                // The guard is lifted around this write so the TaxType branch below runs for it.
                // That branch checks capital goods, sets TaxRate and, with AutoValue, runs
                // UpdateDN. It then clears the guard, so the guard is set again afterwards.
                if (myUseTaxType && IsAllowRunTaxType)
                {
                    myColumnChanging = false;
                    if (taxCode.Length > 0)
                        e.Row["TaxType"] = taxCode;
                    else
                        e.Row["TaxType"] = System.DBNull.Value;
                    myColumnChanging = true;
                }
                // Commits the row so the lookup-derived Description and ToAccountRate are in place
                // before the script hook runs.
                e.Row.EndEdit();

            }
            else if (StrEq(colName, "Seq") || StrEq(colName, "TaxType") || StrEq(colName, "TaxRate") || StrEq(colName, "TaxableAmt") || StrEq(colName, "TaxAdjustment") || StrEq(colName, "LocalTaxAdjustment"))
            {
                if (StrEq(colName, "TaxType"))
                {                    
                    // A nonblank code on a line with an account must pass
                    // ConfirmApplyCapitalGoodsTaxCode or it is cleared. TaxRate is then looked up
                    // for whatever TaxType is left, and a code TaxType does not find gives DBNull.
                    if (e.Row["TaxType"].ToString().Length > 0)
                    {
                        if ((e.Row["AccNo"].ToString().Length > 0) && (!ConfirmApplyCapitalGoodsTaxCode(e.Row["AccNo"].ToString(), e.Row["TaxType"].ToString())))
                        {
                            e.Row["TaxType"] = System.DBNull.Value;                            
                        }
                        try
                        {
                            TaxType taxType = TaxType.Create(myDBSetting);
                            e.Row["TaxRate"] = taxType.GetTaxTypeRate(e.Row["TaxType"].ToString());
                        }
                        catch (TaxTypeNotFoundException)
                        {
                            e.Row["TaxRate"] = System.DBNull.Value;
                        }
                    }
                    else
                    {
                        e.Row["TaxRate"] = System.DBNull.Value;
                    }
                    e.Row.EndEdit();
                }
                // Applies only to a TaxRate typed directly, since this handler's own TaxRate
                // writes are guarded. The rate is cleared on lines without TaxType and forced to 0
                // when the TaxType is flagged IsZeroRate; other rates stand.
                if (StrEq(colName, "TaxRate"))
                {
                    if (e.Row["TaxType"] == System.DBNull.Value)
                    {
                        e.Row["TaxRate"] = System.DBNull.Value;
                        e.Row.EndEdit();
                    }
                    else
                    {
                        if (e.Row["TaxType"].ToString().Length > 0 && CYDETOR.Data.Convert.TextToBoolean(myDBSetting.ExecuteScalar("Select IsZeroRate From TaxType Where TaxType=?", e.Row["TaxType"].ToString())))
                        {
                            e.Row["TaxRate"] = 0M;
                            e.Row.EndEdit();
                        }
                    }
                }

                if (AutoValue)
                {
                    // A Seq change is committed first so the sorted views in UpdateDN see the new
                    // order.
                    if (StrEq(colName, "Seq"))
                    {
                        e.Row.EndEdit();
                    }
                    UpdateDN();
                }
            }
            else if (StrEq(colName, "Amount"))
            {
                // TaxableAmt follows Amount. The nested write is guarded, so UpdateDN recalculates
                // on its behalf.
                e.Row["TaxableAmt"] = CYDETOR.Data.Convert.ToDecimal(e.Row["Amount"]);
                if (AutoValue)
                {
                    UpdateDN();
                }
            }
            else if (StrEq(colName, "Tax"))
            {
                // A hand-edited line Tax is kept: this chain matches UpdateDN except that
                // CalculateTax is skipped, so the typed amount feeds subtotals and all totals.
                if (AutoValue)
                {
                    CalculateSubTotal();
                    CalculateMasterAmounts();
                    if ((DocumentRoundingMethod)myDN["RoundingMethod"] == DocumentRoundingMethod.RoundEachTransaction)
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
            // The guard is cleared before the script hook so that line writes made by the script
            // are handled again.
            myColumnChanging = false;

            ARDNDetailColumnChangedEventArgs newArg = new ARDNDetailColumnChangedEventArgs(e.Column.ColumnName, this, e.Row, myDBSetting);
            myScriptObject.RunMethod("OnDetailColumnChanged", new Type[] { newArg.GetType() }, newArg);
        }

        private DBString GetDebtorTaxType(string debtorCode)
        {
            // A debtor code with no row returns DBNull, the same as a debtor without a tax type.
            object TaxType = myDBSetting.ExecuteScalar("SELECT TaxType FROM Debtor WHERE AccNo=?", debtorCode);
            if (TaxType != null) return CYDETOR.Data.Convert.ToDBString(TaxType);
            else return (DBString)System.DBNull.Value;
        }

        private string GetDebtorInclusiveTax(string debtorCode)
        {
            object oValue = myDBSetting.ExecuteScalar("SELECT InclusiveTax FROM Debtor WHERE AccNo=?", debtorCode);
            if (oValue != null) return oValue.ToString();
            // A missing debtor means exclusive pricing.
            return "F";
        }

        private int GetDebtorRoundingMethod(string debtorCode)
        {
            int roundUnit = 4; //default
            object oValue = myDBSetting.ExecuteScalar("SELECT RoundingMethod FROM Debtor WHERE AccNo=?", debtorCode);
            // A debtor value of DBNull or -1, or no debtor row, falls back to the registry
            // default. Either source is passed through DocumentHelper.GetLatestRoundingMethod, so
            // the initial value is always replaced.
            if (oValue != null && oValue != System.DBNull.Value && ((int)oValue != -1))
            {
                roundUnit = DocumentHelper.GetLatestRoundingMethod((int)oValue);
            }
            else
            {
                DBRegistry dbRegistry = DBRegistry.Create(myDBSetting);
                BaseRegistryID baseRegistryID = new CYDETOR.TelroNex.RegistryID.Misc.DefaultDocumentRoundingMethod();
                roundUnit = DocumentHelper.GetLatestRoundingMethod(dbRegistry.GetInt32(baseRegistryID));
            }
            return roundUnit;

        }

        /// <summary>
        /// Order of choice: no code when tax types are off or not yet allowed. On the supply side
        /// the debtor's tax type wins. Otherwise the account's output or input type from GLMast is
        /// used, and failing that the side's default type when the registry allows it. The result
        /// is whatever GSTHelper.GetChangeDefaultTaxType returns for DocDate and that code.
        /// </summary>
        private string GetDetailTaxCode(string accNo, TaxSupplyPurchase taxSupplyPurchase)
        {
            if (!myUseTaxType) return "";
            if (!IsAllowRunTaxType) return "";
            string taxCode = "";
            if (myMasterAccountTaxType.HasValue && taxSupplyPurchase == TaxSupplyPurchase.Supply)
            {
                //if debtor/creditor master has tax type, it will overwrite default output tax type of the gl account (except purchase)
                taxCode = (string)myMasterAccountTaxType;
            }

            else
            {
                string output = string.Empty;
                if (accNo.Length > 0)
                {
                    string sqlAccTaxCode = "";
                    if (taxSupplyPurchase == TaxSupplyPurchase.Supply)
                    {
                        sqlAccTaxCode = "Select OutputTaxType From GLMast Where AccNo=?";
                    }
                    else
                    {
                        sqlAccTaxCode = "Select InputTaxType From GLMast Where AccNo=?";
                    }
                    object oValue = myDBSetting.ExecuteScalar(sqlAccTaxCode, accNo);
                    // A DBNull tax type on the account gives empty text and moves on to the
                    // registry default.
                    if (oValue != null) output = oValue.ToString();
                }
                if (output.Length > 0)
                {
                    taxCode = output;
                }
                else
                {
                    bool bUseDefaultTaxCodeInARAP = DBRegistry.Create(myDBSetting).GetBoolean(new UseDefaultTaxCodeInARAP());
                    if (bUseDefaultTaxCodeInARAP)
                    {
                        TaxType taxTypeLogic = TaxType.Create(myDBSetting);
                        string strDefaultTaxCode = "";
                        if (taxSupplyPurchase == TaxSupplyPurchase.Supply)
                        {
                            strDefaultTaxCode = taxTypeLogic.GetDefaultTaxType(TaxSupplyPurchase.Supply);
                        }
                        else
                        {
                            strDefaultTaxCode = taxTypeLogic.GetDefaultTaxType(TaxSupplyPurchase.Purchase);
                        }
                        taxCode = strDefaultTaxCode;
                    }
                }
            }
            return GSTHelper.GetChangeDefaultTaxType(myDBSetting, this.DocDate, taxCode);            
        }

        private void UpdateAllDetailTaxType()
        {
            UpdateAllDetailTaxType(true);
        }

        /// <summary>
        /// With allowDefault true, each live line is recomputed from its account and side and the
        /// result is always written. With false, the line's own TaxType is kept and written only
        /// when GSTHelper maps it to a different code for DocDate. Each write raises
        /// ARDNDTL_ColumnChanged, which redoes the rate and totals line by line.
        /// </summary>
        private void UpdateAllDetailTaxType(bool allowDefault)
        {
            if (!myUseTaxType) return;
            if (!IsAllowRunTaxType) return;
            foreach (DataRow row in myARDNDTL.Rows)
            {
                if (row.RowState != DataRowState.Deleted)
                {
                    TaxSupplyPurchase taxSupplyPurchase = TaxSupplyPurchase.Supply;
                    if (row["SupplyPurchase"].ToString() == "S") taxSupplyPurchase = TaxSupplyPurchase.Supply;
                    else taxSupplyPurchase = TaxSupplyPurchase.Purchase;
                    string taxCode = string.Empty;
                    if (allowDefault)
                    {
                        taxCode = GetDetailTaxCode(row["AccNo"].ToString(), taxSupplyPurchase);
                    }
                    else
                    {
                        taxCode = GSTHelper.GetChangeDefaultTaxType(myDBSetting, this.DocDate, row["TaxType"].ToString());
                    }
                    // For example, with allowDefault false a line whose code maps to itself is
                    // left untouched, so it gets no repeated capital-goods prompt or
                    // recalculation.
                    if (allowDefault || (allowDefault == false && !taxCode.Equals(row["TaxType"].ToString())))
                    {
                        if (taxCode.Length > 0)
                            row["TaxType"] = taxCode;
                        else
                            row["TaxType"] = System.DBNull.Value;
                        row.EndEdit();
                    }
                }
            }
        }

        private void ARDNDTL_RowDeleted(object sender, DataRowChangeEventArgs e)
        {
            // When the header row is itself deleted, line deletions do not recalculate.
            if (myDN.RowState == DataRowState.Deleted) return;
            if (AutoValue)
            {
                UpdateDN();
            }
        }

        private void ARDNDTL_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            // Only added rows are handled. For a line from NewDetail with no AccNo, only a debtor
            // tax type or the registry default can supply a code. An empty code leaves TaxType as
            // it was.
            if (e.Action == DataRowAction.Add)
            {
                TaxSupplyPurchase taxSupplyPurchase = TaxSupplyPurchase.Supply;
                if (e.Row["SupplyPurchase"].ToString() == "S") taxSupplyPurchase = TaxSupplyPurchase.Supply;
                else taxSupplyPurchase = TaxSupplyPurchase.Purchase;
                string taxCode = GetDetailTaxCode(e.Row["AccNo"].ToString().ToString(), taxSupplyPurchase);
                if (taxCode != "")
                {
                    // This write raises ARDNDTL_ColumnChanged when the guard is off, which checks
                    // capital goods and sets TaxRate.
                    e.Row["TaxType"] = taxCode;
                }
                e.Row.EndEdit();
                ARDNNewDetailEventArgs newArg = new ARDNNewDetailEventArgs(this, e.Row, myDBSetting);
                myScriptObject.RunMethod("OnNewDetail", new Type[] { newArg.GetType() }, newArg);

            }
        }

        /// <summary>
        /// Full recalculation in dependency order: line Tax, line SubTotal, header totals, local
        /// figures by one of two routes, local and tax-currency taxable amounts, and finally net
        /// amounts. The guard keeps the many line writes out of the detail handler, but header
        /// writes still raise ARDN_ColumnChanged.
        /// </summary>
        private void UpdateDN()
        {
            myColumnChanging = true;
            CalculateTax();
            CalculateSubTotal();
            CalculateMasterAmounts();

            // RoundEachTransaction keeps the header local totals from CalculateMasterAmounts and
            // spreads them onto lines, so those totals must be computed first. Every other method
            // builds local line values and sums them into the header.
            if ((DocumentRoundingMethod)myDN["RoundingMethod"] == DocumentRoundingMethod.RoundEachTransaction)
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
        /// Computes line Tax from TaxableAmt and TaxRate plus TaxAdjustment, walking in Seq order;
        /// lines without TaxType get 0. Exclusive tax is taxable × rate / 100. Inclusive tax is
        /// taxable × rate / (100 + rate), so 106 at 6 gives 6.
        /// </summary>
        private void CalculateTax()
        {
            DataView dataView = new DataView(myARDNDTL);
            dataView.Sort = "Seq";

            TaxType taxType = TaxType.Create(myDBSetting);
            decimal totalUnRoundedTaxAmt = 0M;
            decimal totalRoundedTaxAmt = 0M;

            bool isInclusiveTax = this.InclusiveTax;
            DocumentRoundingMethod roundUnit = (DocumentRoundingMethod)myDN["RoundingMethod"];
                        
            foreach (DataRowView row in dataView)
            {                
                if (row["TaxType"].ToString().Length == 0)
                    row["Tax"] = 0;
                else
                {
                    decimal taxableAmt = CYDETOR.Data.Convert.ToDecimal(row["TaxableAmt"]);
                    decimal taxRate = CYDETOR.Data.Convert.ToDecimal(row["TaxRate"]);                    

                    decimal unroundedTax;
                    if (isInclusiveTax)
                    {
                        unroundedTax = taxableAmt * taxRate / (100 + taxRate);
                    }
                    else
                    {
                        unroundedTax = (taxableAmt * taxRate / new decimal(100));
                    }
                    unroundedTax += CYDETOR.Data.Convert.ToDecimal(row["TaxAdjustment"]);
                    // Per-line methods round each line on its own. The others round the running
                    // total and give each line its increase, so line taxes add up to the rounded
                    // total. For example, three lines of 0.333 at two decimals get 0.33, 0.34 and
                    // 0.33.
                    if (roundUnit == DocumentRoundingMethod.RoundEachExclusiveLine || roundUnit == DocumentRoundingMethod.RoundEachInclusiveLine)
                    {
                        row["Tax"] = myDecimalSetting.RoundCurrency(unroundedTax);
                    }
                    else
                    {                        
                        totalUnRoundedTaxAmt += unroundedTax;
                        decimal currentRoundedTaxAmt = myDecimalSetting.RoundCurrency(totalUnRoundedTaxAmt);
                        row["Tax"] = currentRoundedTaxAmt - totalRoundedTaxAmt;
                        totalRoundedTaxAmt = currentRoundedTaxAmt;
                    }
                }                
            }
            // Writes through DataRowView open an edit on each row, so every row is committed at
            // the end.
            foreach (DataRowView row in dataView)
            {
                row.EndEdit();
            }
        }

        /// <summary>
        /// SubTotal is the amount without tax: Amount itself for exclusive pricing or untaxed
        /// lines, and Amount minus Tax for inclusive taxed lines. For example, inclusive 106 with
        /// tax 6 gives 100, so this must run after the line Tax is set.
        /// </summary>
        private void CalculateSubTotal()
        {
            TaxType taxType = TaxType.Create(myDBSetting);
            bool isInclusiveTax = this.InclusiveTax;
            foreach (DataRow row in myARDNDTL.Rows)
            {
                if (row.RowState != DataRowState.Deleted)
                {
                    string taxCode = row["TaxType"].ToString();
                    decimal amount = CYDETOR.Data.Convert.ToDecimal(row["Amount"]);
                    if (taxCode.Length == 0)
                    {
                        row["SubTotal"] = amount;
                    }
                    else
                    {
                        row["SubTotal"] = isInclusiveTax ? amount - CYDETOR.Data.Convert.ToDecimal(row["Tax"]) : amount;
                    }
                    row.EndEdit();
                }
            }
        }

        /// <summary>
        /// Sums live lines into header totals. Total sums Amount, Total2 sums SubTotal and Tax sums
        /// Tax, while ExTax sums Tax only for exclusive pricing. NetTotal is Total2 plus Tax, and
        /// Outstanding is NetTotal minus PaymentAmt.
        /// </summary>
        private void CalculateMasterAmounts()
        {
            decimal currencyRate = CYDETOR.Data.Convert.ToDecimal(myDN["CurrencyRate"]);
            decimal toTaxCurrencyRate = CYDETOR.Data.Convert.ToDecimal(myDN["ToTaxCurrencyRate"]);
            // When tax is reckoned in local currency, the tax-currency rate also converts tax into
            // local; otherwise the document rate does.
            decimal localCurrencyRate = myTaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode ? CYDETOR.Data.Convert.ToDecimal(myDN["ToTaxCurrencyRate"]) : currencyRate;
            
            TaxType taxType = TaxType.Create(myDBSetting);
            bool isInclusiveTax = this.InclusiveTax;
            decimal total = 0M;
            decimal total2 = 0M;
            decimal tax = 0M;
            decimal exTax = 0M;
            decimal roundedTaxable = 0;

            //adjustment for line level
            decimal lvLocalTaxAdj = 0;
            decimal lvTaxCurTaxAdj = 0;

            DocumentRoundingMethod roundUnit = (DocumentRoundingMethod)myDN["RoundingMethod"];

            foreach (DataRow row in myARDNDTL.Rows)
            {
                if (row.RowState != DataRowState.Deleted)
                {
                    decimal taxRate = CYDETOR.Data.Convert.ToDecimal(row["TaxRate"]);
                    if (!isInclusiveTax)
                        exTax += CYDETOR.Data.Convert.ToDecimal(row["Tax"]);
                    total += CYDETOR.Data.Convert.ToDecimal(row["Amount"]);
                    total2 += CYDETOR.Data.Convert.ToDecimal(row["SubTotal"]);
                    tax += CYDETOR.Data.Convert.ToDecimal(row["Tax"]);

                    //sum all local tax adjustment
                    if (myTaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode && myTaxBaseCurrencyCode != this.CurrencyCode)
                        lvLocalTaxAdj += CYDETOR.Data.Convert.ToDecimal(row["LocalTaxAdjustment"]);

                    //sum all tax currency tax adjustment
                    if (myTaxBaseCurrencyCode != this.CurrencyCode)
                        lvTaxCurTaxAdj += CYDETOR.Data.Convert.ToDecimal(row["LocalTaxAdjustment"]);

                    // The header taxable amount counts only lines with nonzero unrounded tax.
                    // Per-line methods add the rounded taxable amount and the other methods the
                    // unrounded one.
                    decimal taxableAmt = CYDETOR.Data.Convert.ToDecimal(row["TaxableAmt"]);
                    TaxRecord taxRecord = taxType.CalcTaxAmount(taxRate, taxableAmt, isInclusiveTax);
                    if (taxRecord.UnroundedTaxAmount != 0)
                    {
                        if (roundUnit == DocumentRoundingMethod.RoundEachExclusiveLine || roundUnit == DocumentRoundingMethod.RoundEachInclusiveLine)
                            roundedTaxable += taxRecord.TaxableAmount;
                        else
                            roundedTaxable += taxRecord.UnroundedTaxableAmount;
                    }
                }
            }
            decimal netTotal = total2 + tax;
            
            myDN["Total"] = total;
            myDN["Total2"] = total2;
            myDN["TaxableAmt"] = myDecimalSetting.RoundCurrency(roundedTaxable);
            
            myDN["Tax"] = tax;
            myDN["ExTax"] = exTax;

            myDN["NetTotal"] = netTotal;
            myDN["Outstanding"] = netTotal - CYDETOR.Data.Convert.ToDecimal(myDN["PaymentAmt"]);

            myDN["LocalTaxableAmt"] = myDecimalSetting.RoundCurrency(roundedTaxable * localCurrencyRate);
            myDN["LocalTax"] = myDecimalSetting.RoundCurrency(this.Tax * localCurrencyRate + lvLocalTaxAdj);
            myDN["LocalExTax"] = myDecimalSetting.RoundCurrency(exTax * localCurrencyRate + lvLocalTaxAdj);
            // Subtotal is converted at the document rate and tax at the tax-side rate plus
            // adjustments. For example, Total2 100 and Tax 6, with both rates 4 and no
            // adjustments, give 424.
            myDN["LocalNetTotal"] = myDecimalSetting.RoundCurrency(total2 * currencyRate + (this.Tax * localCurrencyRate + lvLocalTaxAdj)); 

            // LocalTotal excludes only exclusive tax and LocalTotal2 excludes all tax, both taken
            // from the rounded LocalNetTotal.
            myDN["LocalTotal"] = CYDETOR.Data.Convert.ToDecimal(myDN["LocalNetTotal"]) - CYDETOR.Data.Convert.ToDecimal(myDN["LocalExTax"]);
            myDN["LocalTotal2"] = CYDETOR.Data.Convert.ToDecimal(myDN["LocalNetTotal"]) - CYDETOR.Data.Convert.ToDecimal(myDN["LocalTax"]);
            myDN["TaxCurrencyTaxableAmt"] = myDecimalSetting.RoundCurrency(roundedTaxable * toTaxCurrencyRate);            
            myDN["TaxCurrencyTax"] = myDecimalSetting.RoundCurrency(this.Tax * toTaxCurrencyRate + lvTaxCurTaxAdj);

            myDN.EndEdit();
        }

        /// <summary>
        /// Used with RoundEachTransaction to split the header LocalTax into line LocalTax. Each
        /// line gets the increase of the rounded running local tax. The last taxed line instead
        /// takes header LocalTax minus what earlier lines got, so the lines add up exactly to the
        /// header.
        /// </summary>
        private void CalculateLocalTax()
        {
            decimal currencyRate;
            decimal toTaxCurrencyRate = CYDETOR.Data.Convert.ToDecimal(myDN["ToTaxCurrencyRate"]);
            if (myTaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode)
                currencyRate = CYDETOR.Data.Convert.ToDecimal(myDN["ToTaxCurrencyRate"]);
            else
                currencyRate = CYDETOR.Data.Convert.ToDecimal(myDN["CurrencyRate"]);

            DataView view = new DataView(myARDNDTL);
            view.Sort = "Seq";
            // A new DataView shows current rows only, so deleted lines are skipped. last is the
            // highest-Seq line with a TaxType, or -1 when none has one, in which case every line
            // uses running rounding.
            int last = -1;
            for (int i = view.Count - 1; 0 <= i; i--)
            {
                if (view[i]["TaxType"] != DBNull.Value)
                {
                    last = i;
                    break;
                }
            }

            TaxType taxType = TaxType.Create(myDBSetting);

            decimal accLocalTax = 0;
            decimal roundedLocalTax = 0;
            decimal accTaxCurTax = 0;
            decimal roundedTaxCurTax = 0;

            for (int i = 0, n = view.Count; i < n; i++)
            {
                DataRowView row = view[i];
                decimal tax = CYDETOR.Data.Convert.ToDecimal(row["Tax"]);
                decimal unroundedLocalTax = (tax * currencyRate) + (myTaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode && myTaxBaseCurrencyCode != this.CurrencyCode ? CYDETOR.Data.Convert.ToDecimal(row["LocalTaxAdjustment"]) : 0);
                
                decimal localTax;
                decimal taxCurTax;
                
                accLocalTax = accLocalTax + unroundedLocalTax;
                // For example, with header LocalTax 10.00 and running values 4.996 and 9.99, line
                // one gets 5.00 and the last taxed line gets 10.00 − 5.00 = 5.00.
                if (i == last)
                {                    
                    localTax = CYDETOR.Data.Convert.ToDecimal(myDN["LocalTax"]);
                }
                else
                {
                    localTax = myDecimalSetting.RoundCurrency(accLocalTax);
                }

                // With tax in local currency, tax-currency tax equals the line's local tax.
                // Otherwise it has its own running rounding of Tax × ToTaxCurrencyRate plus the
                // adjustment.
                if (myTaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode)
                {
                    taxCurTax = localTax - roundedLocalTax;
                }
                else
                {
                    taxCurTax = CalcRoundedValue(ref accTaxCurTax, ref roundedTaxCurTax, (CYDETOR.Data.Convert.ToDecimal(row["Tax"]) * toTaxCurrencyRate) + (myTaxBaseCurrencyCode != this.CurrencyCode ? CYDETOR.Data.Convert.ToDecimal(row["LocalTaxAdjustment"]) : 0));                    
                }

                row["LocalTax"] = localTax - roundedLocalTax;
                row["TaxCurrencyTax"] = taxCurTax;
                roundedLocalTax = localTax;

            }
            foreach (DataRowView row in view)
            {
                row.EndEdit();
            }
        }

        /// <summary>
        /// Converts each line SubTotal at the document rate and rounds it. The difference from
        /// header LocalTotal2 is then pushed onto lines from the last Seq backward, so the lines
        /// sum to the header.
        /// </summary>
        private void CalculateLocalSubTotal()
        {
            decimal currencyRate = CYDETOR.Data.Convert.ToDecimal(myDN["CurrencyRate"]);

            DataView view = new DataView(myARDNDTL);
            view.Sort = "Seq";

            decimal accSubTotal = CYDETOR.Data.Convert.ToDecimal(myDN["LocalTotal2"]);

            foreach (DataRowView row in view)
            {
                decimal localSubTotal = myDecimalSetting.RoundCurrency(CYDETOR.Data.Convert.ToDecimal(row["SubTotal"]) * currencyRate);
                row["LocalSubTotal"] = localSubTotal;
                accSubTotal -= localSubTotal;
            }

            // Walking backward, each nonzero line takes the remainder unless that would flip its
            // sign. In that case the line becomes 0 and the rest moves to the line before. For
            // example, a remainder of −0.03 against a last line of 0.02 sets that line to 0 and
            // carries −0.01.
            for (int i = view.Count - 1; i >= 0; i--)
            {
                if (accSubTotal == 0)
                    break;
                DataRowView row = view[i];
                decimal localSubTotal = CYDETOR.Data.Convert.ToDecimal(row["LocalSubTotal"]);
                if (localSubTotal == 0) continue;
                decimal newLocalSubTotal = localSubTotal + accSubTotal;
                if ((localSubTotal < 0 && newLocalSubTotal > 0) || (localSubTotal > 0 && newLocalSubTotal < 0)) //sign crossed
                {
                    accSubTotal = newLocalSubTotal;
                    newLocalSubTotal = 0;
                }
                else
                {
                    accSubTotal = 0;
                }
                row["LocalSubTotal"] = newLocalSubTotal;
            }

            // Anything still left once every line has been tried goes in full to the last line
            // with a nonzero SubTotal, even if that flips its sign.
            if (accSubTotal != 0)
            {
                for (int i = view.Count - 1; i >= 0; i--)
                {
                    DataRowView row = view[i];
                    if (CYDETOR.Data.Convert.ToDecimal(row["SubTotal"]) != 0)
                    {
                        decimal localSubTotal = CYDETOR.Data.Convert.ToDecimal(row["LocalSubTotal"]);
                        row["LocalSubTotal"] = localSubTotal + accSubTotal;
                        break;
                    }
                }
            }

            foreach (DataRowView row in view)
            {
                row.EndEdit();
            }
        }

        /// <summary>
        /// Line net amount is SubTotal plus Tax, and local net amount is LocalSubTotal plus
        /// LocalTax. Each negative line is then offset against positive lines in Seq order until it
        /// reaches zero or the positives run out. Local amounts move by the same diff converted at
        /// the document rate.
        /// </summary>
        private void CalculateNetAmount()
        {
            decimal currencyRate = CYDETOR.Data.Convert.ToDecimal(myDN["CurrencyRate"]);

            DataView view = new DataView(myARDNDTL);
            view.Sort = "Seq";

            decimal accNetAmount = 0;
            decimal accLocalNetAmount = 0;

            DocumentRoundingMethod roundUnit = (DocumentRoundingMethod)myDN["RoundingMethod"];

            foreach (DataRowView row in view)
            {
                row["NetAmount"] = CYDETOR.Data.Convert.ToDecimal(row["SubTotal"]) + CYDETOR.Data.Convert.ToDecimal(row["Tax"]);
                row["LocalNetAmount"] = CYDETOR.Data.Convert.ToDecimal(row["LocalSubTotal"]) + CYDETOR.Data.Convert.ToDecimal(row["LocalTax"]);
            }

            for (int i = 0; i < view.Count; ++i)
            {
                DataRowView row = view[i];
                decimal netAmount = CYDETOR.Data.Convert.ToDecimal(row["NetAmount"]);
                decimal localNetAmount = CYDETOR.Data.Convert.ToDecimal(row["LocalNetAmount"]);

                if (netAmount >= 0) continue;
                
                for (int j = 0; j < view.Count; ++j)
                {
                    DataRowView positiveRow = view[j];
                    decimal positiveNetAmount = CYDETOR.Data.Convert.ToDecimal(positiveRow["NetAmount"]);
                    decimal positiveLocalNetAmount = CYDETOR.Data.Convert.ToDecimal(positiveRow["LocalNetAmount"]);

                    if (positiveNetAmount <= 0) continue;

                    // The diff is the smaller of the negative line's shortfall and the positive
                    // line's amount. For example, −30 against +50 moves 30, leaving 0 and 20.
                    decimal diff = -(netAmount) <= positiveNetAmount ? -(netAmount) : positiveNetAmount;
                    decimal localDiff = 0M;

                    // Per-transaction and per-line methods round each move alone. The other
                    // methods round a running total shared by every move in this call.
                    switch (roundUnit)
                    {
                        case DocumentRoundingMethod.RoundEachTransaction:
                        case DocumentRoundingMethod.RoundEachExclusiveLine:
                        case DocumentRoundingMethod.RoundEachInclusiveLine:
                            localDiff = myDecimalSetting.RoundCurrency(diff * currencyRate);
                            break;
                        default:
                            localDiff = CalcRoundedValue(ref accNetAmount, ref accLocalNetAmount, diff * currencyRate);
                            break;
                    }

                    //last row? we should adjust the difference
                    if ((netAmount + diff) == 0)
                    {
                        localDiff = -localNetAmount;
                    }

                    // The move is skipped only when it would empty the positive line's foreign
                    // amount while leaving its local amount nonzero.
                    if (positiveNetAmount - diff != 0 || positiveLocalNetAmount - localDiff == 0)
                    {
                        netAmount += diff;
                        localNetAmount += localDiff;

                        // A zero result is stored as a plain 0.
                        positiveRow["NetAmount"] = positiveNetAmount - diff == 0 ? 0 : positiveNetAmount - diff;
                        positiveRow["LocalNetAmount"] = positiveLocalNetAmount - localDiff == 0 ? 0 : positiveLocalNetAmount - localDiff;
                    }
                }
                row["NetAmount"] = netAmount == 0M ? 0M : netAmount;
                row["LocalNetAmount"] = localNetAmount == 0M ? 0M : localNetAmount;
            }

            foreach (DataRowView row in view)
            {
                row.EndEdit();
            }
        }

        /// <summary>
        /// Used for every rounding method other than RoundEachTransaction. Converts line Amount at
        /// the document rate into local subtotal and line Tax at the tax-side rate plus local
        /// adjustment into local tax, both by running rounding. The results are summed into the
        /// header local totals and TaxCurrencyTax.
        /// </summary>
        private void CalculateLocalSubTotalAndTax()
        {
            decimal currencyRate = CYDETOR.Data.Convert.ToDecimal(myDN["CurrencyRate"]);
            decimal toTaxCurrencyRate = CYDETOR.Data.Convert.ToDecimal(myDN["ToTaxCurrencyRate"]);
            decimal localCurrencyRate = myTaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode ? CYDETOR.Data.Convert.ToDecimal(myDN["ToTaxCurrencyRate"]) : currencyRate;
            TaxType taxType = TaxType.Create(myDBSetting);

            bool inclusiveTax = this.InclusiveTax;

            DataView view = new DataView(myARDNDTL);
            view.Sort = "Seq";

            decimal totalLocalSubTotal = 0;
            decimal totalLocalTax = 0;
            decimal totalLocalExTax = 0;

            decimal accLocalSubTotal = 0;
            decimal roundedLocalSubTotal = 0;

            decimal accLocalSubTotalTax = 0;
            decimal roundedLocalSubTotalTax = 0;
            
            decimal accLocalSubTotalNonTax = 0;
            decimal roundedLocalSubTotalNonTax = 0;

            decimal totalTaxCurTax = 0;
            decimal accTaxCurTax = 0;
            decimal roundedTaxCurTax = 0;

            DocumentRoundingMethod roundUnit = (DocumentRoundingMethod)myDN["RoundingMethod"];
            // For document-level methods, a first pass feeds every converted line amount into the
            // non-tax accumulator, net of tax when pricing is inclusive except under
            // RoundWholeDocument. Taxes rounded later on that accumulator are therefore rounded on
            // top of the whole converted amount rather than alone.
            if (roundUnit != DocumentRoundingMethod.RoundEachInclusiveLine && roundUnit != DocumentRoundingMethod.RoundEachExclusiveLine && roundUnit != DocumentRoundingMethod.RoundEachLine)
            {
                for (int i = 0; i < view.Count; i++)
                {
                    DataRow row = view[i].Row;
                    decimal amount = CYDETOR.Data.Convert.ToDecimal(row["Amount"]);
                    if (roundUnit != DocumentRoundingMethod.RoundWholeDocument && inclusiveTax)
                    {
                        decimal tax = CYDETOR.Data.Convert.ToDecimal(row["Tax"]);
                        amount -= tax;
                    }
                    CalcRoundedValue(ref accLocalSubTotalNonTax, ref roundedLocalSubTotalNonTax, amount * currencyRate);
                }
            }

            for (int i = 0; i < view.Count; i++)
            {
                DataRow row = view[i].Row;
                decimal amount = CYDETOR.Data.Convert.ToDecimal(row["Amount"]);
                decimal tax = CYDETOR.Data.Convert.ToDecimal(row["Tax"]);

                // Per-line inclusive and exclusive methods reset every accumulator for each line,
                // so no rounding carries across lines.
                if (roundUnit == DocumentRoundingMethod.RoundEachInclusiveLine || roundUnit == DocumentRoundingMethod.RoundEachExclusiveLine)
                { 
                    accLocalSubTotal = 0;
                    roundedLocalSubTotal = 0;
                    accLocalSubTotalTax = 0;
                    roundedLocalSubTotalTax = 0;
                    accTaxCurTax = 0;
                    roundedTaxCurTax = 0;
                }
                decimal localSubTotal = CalcRoundedValue(ref accLocalSubTotal, ref roundedLocalSubTotal, amount * currencyRate);

                decimal localTax;
                // For line-level methods, tax is rounded on the same accumulator as the line
                // amount, so amount plus tax is rounded together. RoundEachExclusiveLine with
                // inclusive pricing instead rounds amount minus tax and then tax on a separate
                // accumulator.
                if (roundUnit == DocumentRoundingMethod.RoundEachLine || roundUnit == DocumentRoundingMethod.RoundEachInclusiveLine || roundUnit == DocumentRoundingMethod.RoundEachExclusiveLine)
                {
                    if (roundUnit == DocumentRoundingMethod.RoundEachExclusiveLine && inclusiveTax)
                    {
                        CalcRoundedValue(ref accLocalSubTotalTax, ref roundedLocalSubTotalTax, (amount - tax) * currencyRate);
                        localTax = CalcRoundedValue(ref accLocalSubTotalTax, ref roundedLocalSubTotalTax, tax * localCurrencyRate + (myTaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode && myTaxBaseCurrencyCode != this.CurrencyCode ? CYDETOR.Data.Convert.ToDecimal(row["LocalTaxAdjustment"]) : 0));
                    }
                    else
                    {
                        localTax = CalcRoundedValue(ref accLocalSubTotal, ref roundedLocalSubTotal, tax * localCurrencyRate + (myTaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode && myTaxBaseCurrencyCode != this.CurrencyCode ? CYDETOR.Data.Convert.ToDecimal(row["LocalTaxAdjustment"]) : 0));
                    }
                }
                else
                {
                    localTax = CalcRoundedValue(ref accLocalSubTotalNonTax, ref roundedLocalSubTotalNonTax, tax * localCurrencyRate + (myTaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode && myTaxBaseCurrencyCode != this.CurrencyCode ? CYDETOR.Data.Convert.ToDecimal(row["LocalTaxAdjustment"]) : 0));
                }

                decimal taxCurTax;
                if (myTaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode)
                {
                    taxCurTax = localTax;
                }
                else
                {
                    taxCurTax = CalcRoundedValue(ref accTaxCurTax, ref roundedTaxCurTax, tax * toTaxCurrencyRate + (myTaxBaseCurrencyCode != this.CurrencyCode ? CYDETOR.Data.Convert.ToDecimal(row["LocalTaxAdjustment"]) : 0));
                }

                // With exclusive pricing the converted amount has no tax, and local tax counts
                // toward LocalExTax. With inclusive pricing the converted amount includes tax, so
                // local tax is subtracted. For example, inclusive 106 with tax 6 at rate 4 gives
                // 424 − 24 = 400.
                decimal localSubTotalExTax;
                if (!inclusiveTax)
                {
                    totalLocalExTax += localTax;
                    localSubTotalExTax = localSubTotal;
                }
                else
                {
                    localSubTotalExTax = localSubTotal - localTax;
                }

                row.BeginEdit();
                row["LocalSubTotal"] = localSubTotalExTax;
                row["LocalTax"] = localTax;
                row["TaxCurrencyTax"] = taxCurTax;
                row.EndEdit();

                totalLocalSubTotal += localSubTotalExTax;
                totalLocalTax += localTax;
                totalTaxCurTax += taxCurTax;
            }
            myDN["LocalTax"] = totalLocalTax;
            myDN["LocalExTax"] = totalLocalExTax;
            myDN["LocalNetTotal"] = totalLocalSubTotal + totalLocalTax;
            myDN["LocalTotal"] = CYDETOR.Data.Convert.ToDecimal(myDN["LocalNetTotal"]) - CYDETOR.Data.Convert.ToDecimal(myDN["LocalExTax"]);
            myDN["LocalTotal2"] = CYDETOR.Data.Convert.ToDecimal(myDN["LocalNetTotal"]) - CYDETOR.Data.Convert.ToDecimal(myDN["LocalTax"]);
            myDN["TaxCurrencyTax"] = totalTaxCurTax;
            myDN.EndEdit();
        }

        /// <summary>
        /// Running-rounding helper. It adds value to accValue, rounds the new total and returns its
        /// increase over prevValue, which it then updates. Starting from zero, the returns add up
        /// to the rounded total. For example, at two decimals, 1.236 twice returns 1.24 then 1.23.
        /// </summary>
        private decimal CalcRoundedValue(ref decimal accValue, ref decimal prevValue, decimal value)
        {
            accValue = accValue + value;
            decimal roundedValue = myDecimalSetting.RoundCurrency(accValue);
            decimal newValue = roundedValue - prevValue;
            prevValue = roundedValue;
            return newValue;
        }
        
        /// <summary>
        /// Converts each line TaxableAmt at the tax-side rate into LocalTaxableAmt and
        /// TaxCurrencyTaxableAmt, resetting per line for per-line methods. It must run after line
        /// local and tax-currency tax are set, and it replaces the header values from
        /// CalculateMasterAmounts.
        /// </summary>
        private void CalculateLocalAndTaxCurrencyTaxableAmt()
        {
            decimal currencyRate = CYDETOR.Data.Convert.ToDecimal(myDN["CurrencyRate"]);
            decimal toTaxCurrencyRate = CYDETOR.Data.Convert.ToDecimal(myDN["ToTaxCurrencyRate"]);
            decimal localCurrencyRate = myTaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode ? CYDETOR.Data.Convert.ToDecimal(myDN["ToTaxCurrencyRate"]) : currencyRate;

            TaxType taxType = TaxType.Create(myDBSetting);

            bool inclusiveTax = this.InclusiveTax;

            DataView view = new DataView(myARDNDTL);
            view.Sort = "Seq";

            decimal totalLocalTaxableAmt = 0;
            decimal totalTaxCurTaxableAmt = 0;
            decimal accLocalTaxableAmt = 0;
            decimal roundedLocalTaxableAmt = 0;
            decimal accTaxCurTaxableAmt = 0;
            decimal roundedTaxCurTaxableAmt = 0;

            DocumentRoundingMethod roundUnit = (DocumentRoundingMethod)myDN["RoundingMethod"];
            for (int i = 0; i < view.Count; i++)
            {
                DataRow row = view[i].Row;
                decimal taxableAmt = CYDETOR.Data.Convert.ToDecimal(row["TaxableAmt"]);
                decimal localTax = CYDETOR.Data.Convert.ToDecimal(row["LocalTax"]);
                decimal taxCurTax = CYDETOR.Data.Convert.ToDecimal(row["TaxCurrencyTax"]);

                if (roundUnit == DocumentRoundingMethod.RoundEachInclusiveLine || roundUnit == DocumentRoundingMethod.RoundEachExclusiveLine)
                {
                    accLocalTaxableAmt = 0;
                    roundedLocalTaxableAmt = 0;
                    accTaxCurTaxableAmt = 0;
                    roundedTaxCurTaxableAmt = 0;
                }
                decimal localTaxableAmt = CalcRoundedValue(ref accLocalTaxableAmt, ref roundedLocalTaxableAmt, taxableAmt * localCurrencyRate);
                decimal taxCurTaxableAmt;
                if (myTaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode)
                {
                    taxCurTaxableAmt = localTaxableAmt;
                }
                else
                {
                    taxCurTaxableAmt = CalcRoundedValue(ref accTaxCurTaxableAmt, ref roundedTaxCurTaxableAmt, taxableAmt * toTaxCurrencyRate);
                }

                row.BeginEdit();
                row["LocalTaxableAmt"] = localTaxableAmt;
                row["TaxCurrencyTaxableAmt"] = taxCurTaxableAmt;
                row.EndEdit();
                // With inclusive pricing the line columns keep the converted gross, but the header
                // totals subtract line tax so that they exclude it.
                if (inclusiveTax)
                {
                    localTaxableAmt -= localTax;
                    taxCurTaxableAmt -= taxCurTax;
                }
                totalLocalTaxableAmt += localTaxableAmt;
                totalTaxCurTaxableAmt += taxCurTaxableAmt;
            }
            myDN["LocalTaxableAmt"] = totalLocalTaxableAmt;
            myDN["TaxCurrencyTaxableAmt"] = totalTaxCurTaxableAmt;
            myDN.EndEdit();
        }

        /// <summary>
        /// Recomputes ToAccountRate for every live line whose account is listed with a currency, by
        /// the same rules as the AccNo branch of the detail handler. Lines whose account is not
        /// found keep their rate.
        /// </summary>
        private void SetToAccountRate()
        {
            System.Data.DataTable accounts = ((LookupEditBuilderEx)DefaultLookupEditBuilder.GetOrCreate(myDBSetting).NormalAccountLookupEditBuilder).GetDataTable();

            foreach (DataRow dtlRow in this.ARDNDTLTable.Rows)
            {
                if (dtlRow.RowState != DataRowState.Deleted)
                {
                    string selectedAccNo = dtlRow["AccNo"].ToString();
                    string acctCur = "";
                    foreach (DataRow row in accounts.Rows)
                    {
                        if (row["AccNo"].Equals(selectedAccNo))
                        {
                            acctCur = row["CurrencyCode"].ToString();
                            break;
                        }
                    }
                    if (acctCur.Length > 0)
                    {
                        string txnCur = this.CurrencyCode;
                        decimal toAcctCurRate = 1.0M;
                        if (acctCur == txnCur)
                            toAcctCurRate = 1.0M;
                        else if (acctCur == myGeneralSetting.LocalCurrencyCode)
                            toAcctCurRate = this.CurrencyRate;
                        else
                        {
                            try
                            {
                                toAcctCurRate = myTaxBaseCurrencyCode == "MYR" ? Currency.Create(myDBSetting).GetBankSellCurrencyToCurrency(txnCur, acctCur, DocDate) : Currency.Create(myDBSetting).GetBankBuyCurrencyToCurrency(txnCur, acctCur, DocDate);                                
                            }
                            catch (Exception)
                            {
                            }
                        }
                        dtlRow["ToAccountRate"] = toAcctCurRate;
                        dtlRow.EndEdit();
                    }                    
                }
            }
        }

        /// <summary>
        /// After a CurrencyRate change only lines posting to local-currency accounts need a new
        /// rate, since for them ToAccountRate is the document rate. It is written only when it
        /// differs.
        /// </summary>
        private void SetLocalToAccountRate()
        {
            System.Data.DataTable accounts = ((LookupEditBuilderEx)DefaultLookupEditBuilder.GetOrCreate(myDBSetting).NormalAccountLookupEditBuilder).GetDataTable();

            foreach (DataRow dtlRow in this.ARDNDTLTable.Rows)
            {
                if (dtlRow.RowState != DataRowState.Deleted)
                {
                    string selectedAccNo = dtlRow["AccNo"].ToString();
                    string acctCur = "";
                    foreach (DataRow row in accounts.Rows)
                    {
                        if (row["AccNo"].Equals(selectedAccNo))
                        {
                            acctCur = row["CurrencyCode"].ToString();
                            break;
                        }
                    }

                    if (acctCur == myGeneralSetting.LocalCurrencyCode && CYDETOR.Data.Convert.ToDecimal(dtlRow["ToAccountRate"]) != CurrencyRate)
                    {
                        dtlRow["ToAccountRate"] = CurrencyRate;
                        dtlRow.EndEdit();
                    }
                }
            }
        }

        #endregion
    }
}
