/*
 * Holds one A/R invoice as a master row plus its detail rows inside a DataSet, and keeps their
 * derived amounts consistent as values change. The constructor subscribes to column and row events
 * on both tables. The handlers fill defaults from the debtor and the accounts, pick tax codes and
 * rates and, while AutoValue is on, rerun UpdateInvoice. UpdateInvoice calls the calculation
 * helpers in a fixed order: row tax, row subtotals, master totals, then local and tax-currency
 * amounts spread back over the rows, and finally net amounts with negative rows offset against
 * positive ones. Running-total rounding through CalcRoundedValue keeps row values summing to the
 * master totals, and script hooks run after column changes and new rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Tax;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.ARAP.ARBadDebt;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.ARAP.ARInvoice {
  /// <summary>
  /// Represents an AR Invoice.
  /// </summary>
  public class ARInvoiceEntity : BaseRecord {
    /// <summary>
    /// The dataset passed to the constructor; its ARInvoice and ARInvoiceDTL tables are read
    /// without checks there.
    /// </summary>
    private DataSet myData;
    /// <summary>
    /// The invoice master row; every master property reads and writes this row, and its table's
    /// events drive defaults and recalculation.
    /// </summary>
    private DataRow myInvoice;
    private DataTable myARInvoiceDTL;
    private DBSetting myDBSetting;
    private bool myIsKIV;
    /// <summary>
    /// Currency in which tax is reported. When it equals the local currency, ToTaxCurrencyRate is
    /// used as the local conversion rate for tax amounts.
    /// </summary>
    private string myTaxBaseCurrencyCode;
    /// <summary>
    /// Registry switch for detail tax codes; when false, the handlers neither assign nor clear tax
    /// codes from the debtor or account.
    /// </summary>
    private bool myUseTaxType;
    /// <summary>
    /// Re-entrancy guard for ARInvoiceDTL_ColumnChanged: while true, detail writes made by the
    /// handler itself or by UpdateInvoice are not handled again.
    /// </summary>
    private bool myColumnChanging = false;
    /// <summary>
    /// Compiled script whose OnMasterColumnChanged, OnDetailColumnChanged and OnNewDetail methods
    /// are called from the event handlers.
    /// </summary>
    internal ScriptObject myScriptObject;
    private GeneralSetting myGeneralSetting;
    private DecimalSetting myDecimalSetting;
    private UserAuthentication myUserAuthentication;
    /// <summary>
    /// When false, column changes still fill defaults but amounts are not recalculated until it is
    /// switched back on.
    /// </summary>
    private bool myAutoValue = true;
    /// <summary>
    /// Set when detail tax codes were cleared because the tax date fell before the GST start, so a
    /// later date change into the GST period can reapply them.
    /// </summary>
    private bool myIsClearTaxType = false;
    /// <summary>
    /// Written by the DocDate ColumnChanging handler and read, then reset, by the DocDate branch of
    /// the ColumnChanged handler.
    /// </summary>
    private bool myIsGSTZeroRateCrossDate;
    /// <summary>
    /// Nesting count for DisableApplyCapitalGoodsTaxCode and EnableApplyCapitalGoodsTaxCode; any
    /// value above zero suppresses the capital goods prompt.
    /// </summary>
    private int myApplyCapitalGoodsTaxCodeCounter = 0;
    private string myDocNoFormat = string.Empty;
    /// <summary>
    /// Tax type stored on the debtor, or null when the debtor has none; when set, it takes priority
    /// over account tax codes for every detail.
    /// </summary>
    private DBString myMasterAccountTaxType = (DBString)DBNull.Value;

    /// <summary>
    /// Bad debt data for this DocKey, loaded once in the constructor and exposed read-only together
    /// with the recovery table.
    /// </summary>
    private ARBadDebtEntity myARBadDebtEntity;
    private DataTable myARBadDebtRecoveryTable;

    /// <summary>
    /// Requires ds to hold an ARInvoice table with at least one row and an ARInvoiceDTL table; the
    /// first master row becomes this invoice.
    /// </summary>
    internal ARInvoiceEntity(DataSet ds, DBSetting dbSetting): base(ds.Tables["ARInvoice"].Rows[0]) {
      myData = ds;
      myDBSetting = dbSetting;
      myGeneralSetting = GeneralSetting.GetOrCreate(dbSetting);
      myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
      myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
      myScriptObject = ScriptManager.CreateObject(dbSetting, "ARInvoice");

      DBRegistry registry = DBRegistry.Create(dbSetting);
      myTaxBaseCurrencyCode = registry.GetString(new RegistryID.Misc.TaxBaseCurrencyCode());
      // An empty registry value makes the local currency the tax base, which changes which rate
      // converts tax amounts in the calculations below.
      if (myTaxBaseCurrencyCode.Length == 0) myTaxBaseCurrencyCode = myGeneralSetting.LocalCurrencyCode;
      myUseTaxType = registry.GetBoolean(new RegistryID.Misc.UseTaxType());

      myInvoice = ds.Tables["ARInvoice"].Rows[0];
      myARInvoiceDTL = ds.Tables["ARInvoiceDTL"];

      // From here on, every write to the master or detail rows runs the handlers below, including
      // writes by callers that hold the DataTables directly.
      myInvoice.Table.ColumnChanging += new System.Data.DataColumnChangeEventHandler(ARInvoice_ColumnChanging);
      myInvoice.Table.ColumnChanged += new System.Data.DataColumnChangeEventHandler(ARInvoice_ColumnChanged);
      myARInvoiceDTL.ColumnChanging += new System.Data.DataColumnChangeEventHandler(ARInvoiceDTL_ColumnChanging);
      myARInvoiceDTL.ColumnChanged += new System.Data.DataColumnChangeEventHandler(ARInvoiceDTL_ColumnChanged);
      myARInvoiceDTL.RowDeleted += new DataRowChangeEventHandler(ARInvoiceDTL_RowDeleted);
      myARInvoiceDTL.RowChanged += new DataRowChangeEventHandler(ARInvoiceDTL_RowChanged);

      // Caches the tax type of the debtor as loaded; the DebtorCode branch of the master handler
      // refreshes it whenever the debtor changes.
      myMasterAccountTaxType = GetDebtorTaxType(myRow["DebtorCode"].ToString());
      // A document whose date is before the GST start begins in the cleared state, so moving its
      // date into the GST period later reapplies tax codes.
      myIsClearTaxType = myUseTaxType && !IsAllowRunTaxType;

      ARBadDebtCommand cmd = ARBadDebtCommand.Create(myDBSetting);
      // Loads the bad debt record for this DocKey under the "RI" type; the recovery rows are
      // loaded separately for the same key.
      myARBadDebtEntity = cmd.LoadARBadDebt(this.DocKey, "RI");

      ARInvoiceDataAccess badDebtRecoveryAccess = ARInvoiceDataAccess.Create(myDBSetting);
      myARBadDebtRecoveryTable = badDebtRecoveryAccess.LoadBadDebtRecoverys(this.DocKey);
    }

    public ARBadDebtEntity ARBadDebtEntity {
      get { return myARBadDebtEntity; }
    }

    public DataTable ARBadDebtRecoveryTable {
      get { return myARBadDebtRecoveryTable; }
    }
    
    /// <summary>
    /// Gets the dataset for this transaction
    /// </summary>
    /// <value>The dataset of this transaction</value>
    public DataSet Data {
      get { return myData; }
    }

    /// <summary>
    /// Gets the master table
    /// </summary>
    public DataTable ARInvoiceTable {
      get { return myInvoice.Table; }
    }

    /// <summary>
    /// Gets the detail table
    /// </summary>
    public DataTable ARInvoiceDTLTable {
      get { return myARInvoiceDTL; }
    }

    /// <summary>
    /// Gets whether the Doc Date is earlier than the fiscal year start date.
    /// </summary>
    public bool IsPastInvoice {
      // FiscalYear is fetched on each read, so the result follows the current fiscal settings and
      // DocDate.
      get { 
        FiscalYear fy = FiscalYear.GetOrCreate(myDBSetting);
        return DocDate.CompareTo(fy.FiscalYearStartDate) < 0;
      }
    }

    /// <summary>
    /// Gets whether the Doc Date is on or after the fiscal year start date and earlier than the actual data start date.
    /// </summary>
    public bool IsYTDInvoice {
      // DocDate must first be before ActualDataStartDate; only then is it compared with the fiscal
      // year start, so a date on or after ActualDataStartDate is never YTD.
      get {
        FiscalYear fy = FiscalYear.GetOrCreate(myDBSetting);
        if (DocDate.CompareTo(fy.ActualDataStartDate) < 0) {
          return DocDate.CompareTo(fy.FiscalYearStartDate) >= 0;
        }
        return false;
      }
    }
    
    /// <summary>
    /// Gets whether the Tax Date, or the Doc Date when there is no Tax Date, is on or after the GST start date.
    /// </summary>
    public bool IsAllowRunTaxType {
      get { 
        // Only a MYR tax base with the GST logic option at 0 can restrict tax codes; every other
        // setup returns true.
        if (myTaxBaseCurrencyCode == "MYR") {
          DBRegistry registry = DBRegistry.Create(myDBSetting);
          bool isUsedNewLogic = registry.GetInt32(new CYDETOR.TelroNex.RegistryID.Misc.ApplyMalaysiaGSTLogicOption()) == 0;
          if (isUsedNewLogic) {
            string fullGstStartDate = registry.GetString(new RegistryID.Misc.GSTStartDate());
            // An empty registry value falls back to a fixed default written in the same yyyyMMdd
            // form.
            if (string.IsNullOrEmpty(fullGstStartDate)) fullGstStartDate = new DateTime(2015, 4, 1).ToString("yyyyMMdd");
            // Only the year and month characters are read, so the start is always the first day of
            // the stored month.
            DateTime gstStartDate = new DateTime(Convert.ToInt32(fullGstStartDate.Substring(0, 4)), Convert.ToInt32(fullGstStartDate.Substring(4, 2)), 1);
            // A TaxDate, when present, is used instead of DocDate.
            if (!TaxDate.HasValue) {
              return DocDate.CompareTo(gstStartDate) >= 0;
            }
            else {
              return System.Convert.ToDateTime((DateTime)TaxDate).CompareTo(gstStartDate) >= 0;
            }
          }
        }
        return true;
      }
    }

    /// <summary>
    /// Gets/Sets whether to auto calculate the values of this transaction
    /// </summary>
    /// <value>True to auto calculate the values; otherwise False</value>
    public bool AutoValue {
      get { return myAutoValue; }
      // Only a change from false to true triggers UpdateInvoice, so every value edited while
      // AutoValue was off is recalculated together once.
      set {
        if (myAutoValue != value) {
          myAutoValue = value;
          if (value) {
            UpdateInvoice();
          }
        }
      }
    }

    /// <summary>
    /// Gets/Sets the document number format.
    /// </summary>
    public string DocNoFormat {
      get { return myDocNoFormat; }
      set { myDocNoFormat = value; }
    }

    /// <summary>
    /// Set by the A/R invoice edit window when it opens the invoice (the A/R form, not a sales
    /// document's); the entity keeps the flag for whoever reads it.
    /// </summary>
    public bool IsARAPForm { get; set; }

    /// <summary>
    /// Gets/Sets whether the transaction is KIV
    /// </summary>
    /// <value>True if transaction is KIV; otherwise false.</value>
    public bool IsKIV {
      get { return myIsKIV; }
      set { myIsKIV = value; }
    }

    /// <summary>
    /// Gets the script compiled from this transaction master script.
    /// </summary>
    public ScriptObject ScriptObject {
      get { return myScriptObject; }
    }

    /// <summary>
    /// Gets the general setting of this transaction
    /// </summary>
    /// <remarks>Any changes to this object will affect this transaction</remarks>
    public GeneralSetting GeneralSetting {
      get { return myGeneralSetting; }
    }

    /// <summary>
    /// Gets the decimal setting of this transaction
    /// </summary>
    /// <remarks>Any changes to this object will affect this transaction</remarks>
    public DecimalSetting DecimalSetting {
      get { return myDecimalSetting; }
    }

    /// <summary>
    /// Gets the user authentication of this transaction
    /// </summary>
    /// <remarks>Any changes to this object will affect this transaction</remarks>
    public UserAuthentication UserAuthentication {
      get { return myUserAuthentication; }
    }

    #region New Detail
    /// <summary>
    /// Call to create a new detail
    /// </summary>
    /// <returns>A detail object of the new detail</returns>
    public ARInvoiceDTLEntity NewDetail() {
      // The new row gets a unique DtlKey from the registry counter, the Seq after the highest live
      // row, zeroed amounts, and the user's default project and department.
      DataRow dr = myARInvoiceDTL.NewRow();
      dr["DtlKey"] = DBRegistry.Create(myDBSetting).IncOne(new CYDETOR.TelroNex.RegistryID.PrimaryKeyID.GlobalUniqueKey());
      dr["DocKey"] = DocKey;
      dr["Seq"] = GetLastDetailSeq() + 1;
      dr["ToAccountRate"] = 1;
      dr["Tax"] = 0;
      dr["LocalTax"] = 0;
      dr["TaxCurrencyTax"] = 0;
      dr["SubTotal"] = 0;
      dr["LocalSubTotal"] = 0;
      dr["Amount"] = 0;
      dr["TaxableAmt"] = 0;
      dr["LocalTaxableAmt"] = 0;
      dr["TaxCurrencyTaxableAmt"] = 0;
      dr["NetAmount"] = 0;
      dr["LocalNetAmount"] = 0;
      dr["KnockOffAmount"] = 0;
      dr["ProjNo"] = myUserAuthentication.DefaultProject;
      dr["DeptNo"] = myUserAuthentication.DefaultDepartment;
      dr["TaxAdjustment"] = 0;
      dr["LocalTaxAdjustment"] = 0;
      // Adding the row raises RowChanged with Add, which assigns a default tax code and runs the
      // OnNewDetail script before this method returns.
      myARInvoiceDTL.Rows.Add(dr);
      return new ARInvoiceDTLEntity(myDBSetting, dr);
    }

    /// <summary>
    /// Returns the highest Seq among rows that are not deleted, or 0 if there are none. For live
    /// Seq values 1 and 2 plus a deleted 5, it returns 2, so NewDetail uses 3. Deleted rows are
    /// skipped because reading their current values throws.
    /// </summary>
    private int GetLastDetailSeq() {
      if (myARInvoiceDTL.Rows.Count == 0) return 0;
      int lastSeq = 0;
      int rowSeq = 0;
      DataColumn col = myARInvoiceDTL.Columns["Seq"];
      foreach (DataRow dr in myARInvoiceDTL.Rows) {
        if (dr.RowState == DataRowState.Deleted) continue;
        rowSeq = System.Convert.ToInt32(dr[col]);
        if (rowSeq > lastSeq) {
          lastSeq = rowSeq;
        }
      }
      return lastSeq;
    }
    #endregion

    #region Get Detail
    /// <summary>
    /// Get a detail
    /// </summary>
    /// <param name="dtlKey">The DtlKey of the detail to be get</param>
    /// <returns>The detail object</returns>
    public ARInvoiceDTLEntity GetDetail(long dtlKey) {
      // Rows.Find searches the table's primary key, so DtlKey must be that key; an unknown key
      // returns null.
      DataRow dr = myARInvoiceDTL.Rows.Find(dtlKey);
      if (dr == null) return null;
      return new ARInvoiceDTLEntity(myDBSetting, dr);
    }
    #endregion

    #region Delete Detail
    /// <summary>
    /// Call to delete a detail
    /// </summary>
    /// <param name="dtlKey">The DtlKey of the detail to be deleted</param>
    public void DeleteDetail(long dtlKey) {
      DataRow dr = myARInvoiceDTL.Rows.Find(dtlKey);
      if (dr != null) {
        // Deleting raises RowDeleted, which recalculates the invoice while AutoValue is on.
        dr.Delete();
      }
    }
    #endregion

    #region Clear Details
    /// <summary>
    /// Call to clear all the details
    /// </summary>
    public void ClearDetails() {
      // Rows are collected first because deleting a newly added row removes it from Rows, which
      // would break the enumeration; already deleted rows are left alone.
      System.Collections.ArrayList list = new System.Collections.ArrayList();
      foreach (DataRow dr in myARInvoiceDTL.Rows) {
        if (dr.RowState != DataRowState.Deleted) {
          list.Add(dr);
        }
      }
      for (int i = 0; i < list.Count; i++) {
        ((DataRow)list[i]).Delete();
      }
    }
    #endregion

    #region GetActiveTaxTypeTable
    private DataTable GetActiveTaxTypeTable() {
      // Lists the active supply tax types that ImportData accepts. CaseSensitive false lets
      // Rows.Find match a code regardless of case.
      DataTable table = myDBSetting.GetDataTable("SELECT TaxType FROM TaxType WHERE IsActive='T' AND SupplyPurchase='S' ORDER BY TaxType", true);
      table.CaseSensitive = false;
      return table;
    }
    #endregion

    #region Import
    /// <summary>
    /// Check if can import from another dataset
    /// </summary>
    /// <param name="ds">Dataset to be checked</param>
    /// <returns></returns>
    public bool CanImport(DataSet ds) {
      // Only the dataset name is checked; its tables and columns are not.
      return ds.DataSetName == "ARInvoice";
    }

    /// <summary>
    /// Case-insensitive test of whether a column name is in the exclusion list.
    /// </summary>
    private bool IsExclude(string fieldName, string[] excludeFields) {
      for (int i = 0; i < excludeFields.Length; i++){
        if (string.Compare(fieldName, excludeFields[i], true) == 0) return true;
      }
      return false;
    }

    /// <summary>
    /// Import data from another dataset
    /// </summary>
    /// <param name="ds">The dataset to be imported from</param>
    /// <param name="importMaster">To import master or not</param>
    public void ImportData(DataSet ds, bool importMaster) {
      // Capital goods prompts are suppressed for the whole import, and the finally block restores
      // the counter even if copying throws.
      if (CanImport(ds)) {
        DisableApplyCapitalGoodsTaxCode();
        try {
          if (importMaster) {
            // Keys, numbering, dates, totals, audit fields and source links are not copied, so
            // they keep this invoice's values or are recomputed by the handlers.
            string[] excludeFields = new string[] { "DocKey", "GLTrxID", "DocNo", "DocDate", "TaxDate", "DueDate", "AgingDate", "Total", "LocalTotal", "Tax", "LocalTax", "TaxCurrencyTax", "NetTotal", "LocalNetTotal", "PaymentAmt", "LocalPaymentAmt", "Outstanding", "Cancelled", "LastModified", "LastModifiedUserID", "CreatedTimeStamp", "CreatedUserID", "SourceType", "SourceKey", "ForecastDueDate", "RevalueRate", "TotalRevalueGainLoss", "ExTax", "LocalExTax", "Total2", "LocalTotal2", "TaxDocNo", "TaxableAmt", "LocalTaxableAmt", "TaxCurrencyTaxableAmt" };
            DataTable srcTable = ds.Tables["ARInvoice"];
            if (srcTable != null) {
              // Only the first source master row is read.
              DataRow srcDR = srcTable.Rows[0];
              myInvoice.BeginEdit();
              foreach (DataColumn col in srcTable.Columns) {
                if (ARInvoiceTable.Columns.Contains(col.ColumnName) && !IsExclude(col.ColumnName, excludeFields)) {
                  myInvoice[col.ColumnName] = srcDR[col.ColumnName];
                }
              }
              myInvoice.EndEdit();
            }
          }
          if (ds.Tables.Contains("ARInvoiceDTL")) {
            DataTable taxTypeTable = GetActiveTaxTypeTable();
            // Source details are read in Seq order without deleted rows, and are appended after
            // this invoice's existing rows in that order.
            DataView dv = new DataView(ds.Tables["ARInvoiceDTL"], "", "Seq", DataViewRowState.CurrentRows);
            // TaxRate is excluded so that the detail TaxType handler looks it up again from the
            // tax type.
            string[] excludeFields = new string[] { "DtlKey", "DocKey", "Seq", "LocalTax", "TaxCurrencyTax", "NetAmount", "LocalNetAmount", "KnockOffAmount", "SubTotal", "LocalSubTotal", "TaxRate", "LocalTaxableAmt", "TaxCurrencyTaxableAmt", "SourceDtlKey", "SourceDtlType" };
            foreach (DataRowView drv in dv) {
              DataRow destDR = myARInvoiceDTL.NewRow();
              destDR["DtlKey"] = DBRegistry.Create(myDBSetting).IncOne(new CYDETOR.TelroNex.RegistryID.PrimaryKeyID.GlobalUniqueKey());
              destDR["DocKey"] = DocKey;
              destDR["Seq"] = GetLastDetailSeq() + 1;
              destDR["ToAccountRate"] = 1;
              destDR["Tax"] = 0;
              destDR["LocalTax"] = 0;
              destDR["TaxCurrencyTax"] = 0;
              destDR["SubTotal"] = 0;
              destDR["LocalSubTotal"] = 0;
              destDR["Amount"] = 0;
              destDR["TaxableAmt"] = 0;
              destDR["LocalTaxableAmt"] = 0;
              destDR["TaxCurrencyTaxableAmt"] = 0;
              destDR["NetAmount"] = 0;
              destDR["LocalNetAmount"] = 0;
              destDR["KnockOffAmount"] = 0;
              destDR["ProjNo"] = myUserAuthentication.DefaultProject;
              destDR["DeptNo"] = myUserAuthentication.DefaultDepartment;
              destDR["TaxAdjustment"] = 0;
              destDR["LocalTaxAdjustment"] = 0;
              // The row is added with defaults first, so the Add handler assigns a default tax
              // code before the copied values overwrite the row.
              myARInvoiceDTL.Rows.Add(destDR);

              destDR.BeginEdit();
              foreach (DataColumn col in ds.Tables["ARInvoiceDTL"].Columns) {
                if (myARInvoiceDTL.Columns.Contains(col.ColumnName) && !IsExclude(col.ColumnName, excludeFields)) {
                  // A source tax type is copied only if it matches an active supply tax type here,
                  // using this database's spelling; otherwise the Add handler's default stays.
                  if (string.Compare(col.ColumnName, "TaxType", true) == 0) {
                    DataRow taxTypeRow = taxTypeTable.Rows.Find(drv[col.ColumnName]);
                    if (taxTypeRow != null) {
                      destDR[col.ColumnName] = taxTypeRow["TaxType"];
                    }
                  }
                  else {
                    // Each copied column raises the detail handler. An AccNo write refills
                    // Description and ToAccountRate, so source columns that come later in the
                    // column order overwrite those values.
                    destDR[col.ColumnName] = drv[col.ColumnName];
                  }
                }
              }
              destDR.EndEdit();
            }
          }
        }
        finally {
          EnableApplyCapitalGoodsTaxCode();
        }
      }
    }
    #endregion
    public event ConfirmApplyDefaultTaxCodeEventHandler ConfirmApplyDefaultTaxCodeEvent;
    /// <summary>
    /// Returns true only when tax codes are on and allowed for the current dates, at least one live
    /// detail exists, the tax base is MYR with the GST logic option at 0, and the subscriber
    /// agrees. Every other case returns false without asking.
    /// </summary>
    public bool ConfirmApplyDefaultTaxCode() {
      if (!myUseTaxType) return false;
      if (!IsAllowRunTaxType) return false;
      if (myARInvoiceDTL.Select("", "Seq", DataViewRowState.CurrentRows).Length == 0) return false;
      if (myTaxBaseCurrencyCode == "MYR" && DBRegistry.Create(myDBSetting).GetInt32(new CYDETOR.TelroNex.RegistryID.Misc.ApplyMalaysiaGSTLogicOption()) == 0) {
        if (ConfirmApplyDefaultTaxCodeEvent != null) return ConfirmApplyDefaultTaxCodeEvent();
      }
      return false;
    }
    public event ConfirmApplyCapitalGoodsTaxCodeEventHandler ConfirmApplyCapitalGoodsTaxCodeEvent;
    /// <summary>
    /// Calls nest: each Disable needs a matching Enable, and Enable never takes the count below
    /// zero.
    /// </summary>
    public void DisableApplyCapitalGoodsTaxCode() {
      myApplyCapitalGoodsTaxCodeCounter++;
    }
    public void EnableApplyCapitalGoodsTaxCode() {
      if (myApplyCapitalGoodsTaxCodeCounter > 0) myApplyCapitalGoodsTaxCodeCounter--;
    }
    public bool IsApplyCapitalGoodsTaxCodeDisable() {
      return myApplyCapitalGoodsTaxCodeCounter > 0;
    }
    /// <summary>
    /// True keeps the tax code; false makes the detail TaxType handler clear it. While suppressed,
    /// the code is always kept. With tax codes off or not allowed, or with no live details, the
    /// result is false.
    /// </summary>
    public bool ConfirmApplyCapitalGoodsTaxCode(string accNo, string taxCode) {
      if (IsApplyCapitalGoodsTaxCodeDisable()) return true;
      if (!myUseTaxType) return false;
      if (!IsAllowRunTaxType) return false;
      if (myARInvoiceDTL.Select("", "Seq", DataViewRowState.CurrentRows).Length == 0) return false;
      if (myTaxBaseCurrencyCode == "MYR") {
        bool isCapitalGoodsAccount = false;
        bool isCapitalGoodsTaxCode = false;

        List<string> capitalGoodsIRASTaxCodes = new List<string>(new string[] { "SR-CG", "ZDA-CG", "ZRE-CG", "OS-TXM-CG", "NTX-CG", "ES-CG", "RS-CG", "GS-CG", "TX-CG", "IM-CG", "TX-IES-CG", "TX-ES-CG", "TX-RE-CG" });

        // An account counts as capital goods when it is a fixed asset account with the special SFA
        // type.
        isCapitalGoodsAccount = Convert.ToInt32(myDBSetting.ExecuteScalar("SELECT COUNT(*) From GLMast WHERE AccType = 'FA' AND SpecialAccType = 'SFA' AND AccNo = ?", accNo)) > 0;
        // A tax code counts as capital goods if it is in the list above, or if it is a tax type
        // mapped to one of the two listed codes.
        isCapitalGoodsTaxCode = capitalGoodsIRASTaxCodes.Contains(taxCode);
        if (!isCapitalGoodsTaxCode)
          isCapitalGoodsTaxCode = Convert.ToInt32(myDBSetting.ExecuteScalar("SELECT COUNT(*) From TaxType WHERE TaxType = ? AND IRASTaxCode IN ('TX-CG', 'IM-CG')", taxCode)) > 0;

        // The subscriber is asked only when the account and the tax code disagree; when they
        // agree, or when there is no subscriber, the code is kept.
        if (isCapitalGoodsAccount != isCapitalGoodsTaxCode) {
          if (ConfirmApplyCapitalGoodsTaxCodeEvent != null) return ConfirmApplyCapitalGoodsTaxCodeEvent(accNo, taxCode, isCapitalGoodsTaxCode);
        }
      }
      return true;
    }
    #region private object DBValue(object o)
    /// <summary>
    /// Turns a null argument into DBNull so that the string setters can clear a column.
    /// </summary>
    private object DBValue(object o) {
      if (o != null) return o;
      return DBNull.Value;
    }
    #endregion

    #region public long DocKey
    /// <summary>
    /// Gets the DocKey of the transaction.
    /// </summary>
    public long DocKey {
      get { return Convert.ToInt64(myInvoice["DocKey"]); }
    }
    #endregion

    #region public DBInt64 GLTrxID
    /// <summary>
    /// Gets the GLTrxID of the posted GL transaction.
    /// </summary>
    public DBInt64 GLTrxID {
      get { return Convert.ToDBInt64(myInvoice["GLTrxID"]); }
    }
    #endregion

    #region public string DocNo
    /// <summary>
    /// Gets/Sets the DocNo of the transaction.
    /// </summary>
    public string DocNo {
      get { return myInvoice["DocNo"].ToString(); }
      set {
        // Null or empty values are rejected before the row is touched, so no handlers run.
        if(value == null || value.Length == 0) {
          throw new System.ArgumentException("DocNo is empty.");
        }
        myInvoice["DocNo"] = value;
      }
    }
    #endregion

    #region public string DebtorCode
    /// <summary>
    /// Gets/Sets the DebtorCode of the transaction. Changing DebtorCode auto set the CurrencyCode, CurrencyRate, SalesAgent, DisplayTerm properties.
    /// </summary>
    public string DebtorCode {
      get { return myInvoice["DebtorCode"].ToString(); }
      set {
        if(value == null || value.Length == 0) {
          throw new System.ArgumentException("DebtorCode is empty.");
        }
        // The write runs the DebtorCode branch of ARInvoice_ColumnChanged, which loads currency,
        // rate, agent, term, inclusive tax and rounding method from the debtor and reassigns
        // detail tax codes.
        myInvoice["DebtorCode"] = value;
      }
    }
    #endregion

    #region public string JournalType
    /// <summary>
    /// Gets/Sets the JournalType of the transaction.
    /// </summary>
    public string JournalType {
      get { return myInvoice["JournalType"].ToString(); }
      set {
        if(value == null || value.Length == 0) {
          throw new System.ArgumentException("JournalType is empty.");
        }
        myInvoice["JournalType"] = value;
      }
    }
    #endregion

    #region public DateTime DocDate
    /// <summary>
    /// Gets/Sets the doc date of the transaction.
    /// </summary>
    public DateTime DocDate {
      get { return System.Convert.ToDateTime(myInvoice["DocDate"]); }
      // The time part is dropped. The write runs the DocDate branch, which recomputes due and
      // aging dates, rates and tax codes, and clears TaxDate.
      set { myInvoice["DocDate"] = value.Date; }
    }
    #endregion

    #region public DBDateTime TaxDate
    /// <summary>
    /// Gets/Sets the tax date of the transaction. Set to null if there is no tax date.
    /// </summary>
    public DBDateTime TaxDate {
      get { return Convert.ToDBDateTime(myInvoice["TaxDate"]); }
      set {
        if (value.HasValue) {
          // Stored without time; when tax codes are on, the TaxDate handler turns a value equal to
          // DocDate back into null.
          myInvoice["TaxDate"] = ((DateTime)value).Date;
        }
        else {
          myInvoice["TaxDate"] = DBNull.Value;
        }
      }
    }
    #endregion

    #region public string DisplayTerm
    /// <summary>
    /// Gets/Sets the DisplayTerm of the transaction.
    /// </summary>
    public string DisplayTerm {
      get { return myInvoice["DisplayTerm"].ToString(); }
      // A term change makes the handler recompute DueDate and AgingDate.
      set { myInvoice["DisplayTerm"] = DBValue(value); }
    }
    #endregion

    #region public DateTime DueDate
    /// <summary>
    /// Gets the due date of the transaction.
    /// </summary>
    public DateTime DueDate {
      // DueDate has no setter; the handler derives it from DocDate and DisplayTerm.
      get { return System.Convert.ToDateTime(myInvoice["DueDate"]); }
    }
    #endregion

    #region public string Description
    /// <summary>
    /// Gets/Sets the description of the transaction.
    /// </summary>
    public string Description {
      get { return myInvoice["Description"].ToString(); }
      set { myInvoice["Description"] = DBValue(value); }
    }
    #endregion
    #region public object SalesAgent
    /// <summary>
    /// Gets/Sets the sales agent of the transaction.
    /// </summary>
    public object SalesAgent {
      get { return myInvoice["SalesAgent"]; }
      set { myInvoice["SalesAgent"] = value; }
    }
    #endregion

    #region public string CurrencyCode
    /// <summary>
    /// Gets/Sets the currency code of the transaction.
    /// </summary>
    public string CurrencyCode {
      get { return myInvoice["CurrencyCode"].ToString(); }
      set {
        if(value == null || value.Length == 0) {
          throw new System.ArgumentException("CurrencyCode is empty.");
        }
        myInvoice["CurrencyCode"] = value;
      }
    }
    #endregion

    #region public decimal CurrencyRate
    /// <summary>
    /// Gets/Sets the currency rate of the transaction.
    /// </summary>
    public decimal CurrencyRate {
      get { return Convert.ToDecimal(myInvoice["CurrencyRate"]); }
      set {
        // The rate is rounded by the decimal settings before it is stored; the handler then
        // recalculates amounts and updates local-currency account rates.
        myInvoice["CurrencyRate"] = myDecimalSetting.RoundCurrencyRate(value);
      }
    }
    #endregion
    #region public decimal ToTaxCurrencyRate
    /// <summary>
    /// Gets/Sets the rate from the document currency to the tax base currency.
    /// </summary>
    public decimal ToTaxCurrencyRate {
      get { return Convert.ToDecimal(myInvoice["ToTaxCurrencyRate"]); }
      set {
        // Rounded like CurrencyRate; the handler recalculates the invoice while AutoValue is on.
        myInvoice["ToTaxCurrencyRate"] = myDecimalSetting.RoundCurrencyRate(value);
      }
    }
    #endregion

    #region public DocumentRoundingMethod RoundingMethod
    /// <summary>
    /// Gets/Sets the rounding method of the transaction.
    /// </summary>
    public DocumentRoundingMethod RoundingMethod {
      get { return (DocumentRoundingMethod)myInvoice["RoundingMethod"]; }
      set { myInvoice["RoundingMethod"] = (int)value; }
    }
    #endregion

    #region public decimal Total
    /// <summary>
    /// Gets the total of the transaction.
    /// </summary>
    public decimal Total {
      // Sum of detail Amount, as last written by CalculateMasterAmounts.
      get { return Convert.ToDecimal(myInvoice["Total"]); }
    }
    #endregion

    #region public decimal LocalTotal
    /// <summary>
    /// Gets the local total of the transaction.
    /// </summary>
    public decimal LocalTotal {
      get { return Convert.ToDecimal(myInvoice["LocalTotal"]); }
    }
    #endregion

    #region public decimal Total2
    /// <summary>
    /// Gets the total of the transaction.
    /// </summary>
    public decimal Total2 {
      // Sum of detail SubTotal, so with inclusive tax it excludes the tax.
      get { return Convert.ToDecimal(myInvoice["Total2"]); }
    }
    #endregion

    #region public decimal LocalTotal2
    /// <summary>
    /// Gets the total of the transaction.
    /// </summary>
    public decimal LocalTotal2 {
      get { return Convert.ToDecimal(myInvoice["LocalTotal2"]); }
    }
    #endregion

    #region public decimal ExTax
    /// <summary>
    /// Gets the Ex-Tax of the transaction.
    /// </summary>
    public decimal ExTax {
      // Sum of detail Tax for exclusive-tax documents; it stays zero when tax is inclusive.
      get { return Convert.ToDecimal(myInvoice["ExTax"]); }
    }
    #endregion

    #region public decimal LocalExTax
    /// <summary>
    /// Gets the Ex-Tax of the transaction.
    /// </summary>
    public decimal LocalExTax {
      get { return Convert.ToDecimal(myInvoice["LocalExTax"]); }
    }
    #endregion

    #region public decimal Tax
    /// <summary>
    /// Gets the tax of the transaction.
    /// </summary>
    public decimal Tax {
      get { return Convert.ToDecimal(myInvoice["Tax"]); }
    }
    #endregion

    #region public decimal LocalTax
    /// <summary>
    /// Gets the local tax of the transaction.
    /// </summary>
    public decimal LocalTax {
      get { return Convert.ToDecimal(myInvoice["LocalTax"]); }
    }
    #endregion
    #region public decimal TaxCurrencyTax
    /// <summary>
    /// Gets the tax of the transaction.
    /// </summary>
    public decimal TaxCurrencyTax {
      // Tax converted to the tax base currency, including any local tax adjustments that apply.
      get { return Convert.ToDecimal(myInvoice["TaxCurrencyTax"]); }
    }
    #endregion

    #region public decimal NetTotal
    /// <summary>
    /// Gets the net total of the transaction.
    /// </summary>
    public decimal NetTotal {
      // Sum of detail SubTotal plus Tax.
      get { return Convert.ToDecimal(myInvoice["NetTotal"]); }
    }
    #endregion

    #region public decimal LocalNetTotal
    /// <summary>
    /// Gets/Sets the local net total of the transaction. Changing the local net total will effect the LocalTotal and LocalTax of the transaction. Also, LocalSubTotal and LocalNetAmount of the detail transactions will be changed.
    /// </summary>
    public decimal LocalNetTotal {
      get { return Convert.ToDecimal(myInvoice["LocalNetTotal"]); }
      set {
        // Only foreign currency documents may override the local total. The new value is rounded,
        // LocalTotal and LocalTotal2 are derived from it, and the detail local subtotals and net
        // amounts are then redistributed to match.
        if (this.CurrencyCode == myGeneralSetting.LocalCurrencyCode) {
          throw new System.ArgumentException("Cannot change local net total for local currency transaction.");
        }
        myInvoice["LocalNetTotal"] = myDecimalSetting.RoundCurrency(value);
        myInvoice["LocalTotal"] = Convert.ToDecimal(myInvoice["LocalNetTotal"]) - Convert.ToDecimal(myInvoice["LocalExTax"]);
        myInvoice["LocalTotal2"] = Convert.ToDecimal(myInvoice["LocalNetTotal"]) - Convert.ToDecimal(myInvoice["LocalTax"]);
        // LocalTotal2 must be written first because CalculateLocalSubTotal spreads its difference
        // over the details.
        CalculateLocalSubTotal();
        CalculateNetAmount();
      }
    }
    #endregion

    #region public decimal PaymentAmt
    /// <summary>
    /// Gets the payment(knock-off) amount of the transaction.
    /// </summary>
    public decimal PaymentAmt {
      get { return Convert.ToDecimal(myInvoice["PaymentAmt"]); }
    }
    #endregion

    #region public decimal LocalPaymentAmt
    /// <summary>
    /// Gets the local payment(knock-off) amount of the transaction.
    /// </summary>
    public decimal LocalPaymentAmt {
      get { return Convert.ToDecimal(myInvoice["LocalPaymentAmt"]); }
    }
    #endregion

    #region public decimal Outstanding
    /// <summary>
    /// Gets the outstanding amount of the transaction.
    /// </summary>
    public decimal Outstanding {
      // NetTotal minus PaymentAmt, recomputed by CalculateMasterAmounts.
      get { return Convert.ToDecimal(myInvoice["Outstanding"]); }
    }
    #endregion

    #region public bool Cancelled
    /// <summary>
    /// Gets whether the transaction is cancelled.
    /// </summary>
    public bool Cancelled {
      get { return Convert.TextToBoolean(myInvoice["Cancelled"]); }
    }
    #endregion

    #region public string Note
    /// <summary>
    /// Gets/Sets the note of the transaction.
    /// </summary>
    public string Note {
      get { return myInvoice["Note"].ToString(); }
      set { myInvoice["Note"] = DBValue(value); }
    }
    #endregion

    #region public ExternalLink ExternalLink
    /// <summary>
    /// Gets the external link of the transaction.
    /// </summary>
    public ExternalLink ExternalLink {
      get {
        // Each read builds a new wrapper over the ExternalLink column of the master row.
        return new ExternalLink(myInvoice, "ExternalLink");
      }
    }
    #endregion

    #region public DateTime LastModified
    /// <summary>
    /// Gets the last modified date time of the transaction.
    /// </summary>
    public DateTime LastModified {
      get { return System.Convert.ToDateTime(myInvoice["LastModified"]); }
    }
    #endregion

    #region public string LastModifiedUserID
    /// <summary>
    /// Gets the user id who last modified the transaction.
    /// </summary>
    public string LastModifiedUserID {
      get { return myInvoice["LastModifiedUserID"].ToString(); }
    }
    #endregion

    #region public DateTime CreatedTimeStamp
    /// <summary>
    /// Gets the created date time of the transaction
    /// </summary>
    public DateTime CreatedTimeStamp {
      get { return System.Convert.ToDateTime(myInvoice["CreatedTimeStamp"]); }
    }
    #endregion

    #region public string CreatedUserID
    /// <summary>
    /// Gets the user id who created the transaction.
    /// </summary>
    public string CreatedUserID {
      get { return myInvoice["CreatedUserID"].ToString(); }
    }
    #endregion

    #region public string SourceType
    /// <summary>
    /// Gets/Sets the transaction type of the source document where this transaction created from. A document created manually will return empty string.
    /// </summary>
    public string SourceType {
      get { return myInvoice["SourceType"].ToString(); }
      set { myInvoice["SourceType"] = DBValue(value); }
    }
    #endregion

    #region public object SourceKey
    /// <summary>
    /// Gets/Sets the DocKey of the source document where this transaction created from. A document created manually will return null.
    /// </summary>
    public object SourceKey {
      get { return myInvoice["SourceKey"]; }
      set { myInvoice["SourceKey"] = DBValue(value); }
    }
    #endregion

    #region  public string RefNo2
    /// <summary>
    /// Gets/Sets the Ref No 2 of the document.
    /// </summary>
    public string RefNo2 {
      get { return myInvoice["RefNo2"].ToString(); }
      set {
        myInvoice["RefNo2"] = DBValue(value);
      }
    }
    #endregion

    #region  public DateTime AgingDate
    /// <summary>
    /// Gets/Sets the Aging Date of the document.
    /// </summary>
    public DateTime AgingDate {
      get { 
        return System.Convert.ToDateTime(myInvoice["AgingDate"]); 
      }
      set { 
        myInvoice["AgingDate"] = value.Date;
      }
    }
    #endregion

    #region public string TaxDocNo
    /// <summary>
    /// Gets/Sets the Tax Doc No of the document. A tax document is a document which is equivalent and legally accepted to a formal invoice.
    /// </summary>
    public string TaxDocNo {
      get { return myInvoice["TaxDocNo"].ToString(); }
      set {
        myInvoice["TaxDocNo"] = value;
      }
    }
    #endregion

    #region public bool InclusiveTax
    /// <summary>
    /// Gets/Sets whether the Tax Amount is inclusive in the Amount.
    /// </summary>
    public bool InclusiveTax {
      get { return Convert.TextToBoolean(myInvoice["InclusiveTax"]); }
      // Stored as text through BooleanToText; the handler recalculates the invoice while AutoValue
      // is on.
      set { myInvoice["InclusiveTax"] = Convert.BooleanToText(value); }
    }

    #endregion

    #region public decimal TaxableAmt
    /// <summary>
    /// Gets the Taxable Amount of the document
    /// </summary>
    public decimal TaxableAmt {
      // Counts only the details whose tax works out non-zero.
      get { return Convert.ToDecimal(myInvoice["TaxableAmt"]); }
    }
    #endregion

    #region public decimal LocalTaxableAmt
    /// <summary>
    /// Gets the Local Taxable Amount of the document
    /// </summary>
    public decimal LocalTaxableAmt {
      get { return Convert.ToDecimal(myInvoice["LocalTaxableAmt"]); }
    }
    #endregion
    #region public decimal TaxCurrencyTaxableAmt
    /// <summary>
    /// Gets the TaxCurrencyTaxableAmt of the document
    /// </summary>
    public decimal TaxCurrencyTaxableAmt {
      get { return Convert.ToDecimal(myInvoice["TaxCurrencyTaxableAmt"]); }
    }
    #endregion
    private bool StrEq(string str1, string str2) {
      return string.Compare(str1, str2, true) == 0;
    }

    /// <summary>
    /// Before DocDate changes, records whether moving from the old date to the proposed one crosses
    /// a zero-rate boundary, so that ColumnChanged can remap tax codes. It is skipped when either
    /// date is null or tax codes are off.
    /// </summary>
    private void ARInvoice_ColumnChanging(object sender, DataColumnChangeEventArgs e) {
      if (string.Compare(e.Column.ColumnName, "DocDate", true) == 0) {
        if (e.Row["DocDate"] != null && e.Row["DocDate"] != DBNull.Value && e.ProposedValue != null && e.ProposedValue != DBNull.Value) {
          if (myUseTaxType) {
            DateTime currentDocDate = Convert.ToDateTime(e.Row["DocDate"]);
            DateTime toBeDocDate = Convert.ToDateTime(e.ProposedValue);
            myIsGSTZeroRateCrossDate = GSTHelper.IsGSTZeroRateCrossDate(myDBSetting, currentDocDate, toBeDocDate);
          }
        }
      }
    }

    /// <summary>
    /// Runs after every master column change, including this handler's own writes, which re-enter
    /// it for their columns. Every call ends by running the OnMasterColumnChanged script.
    /// </summary>
    private void ARInvoice_ColumnChanged(object sender, DataColumnChangeEventArgs e) {
      string columnName = e.Column.ColumnName;
      if (StrEq(columnName, "CurrencyRate")) {
        bool updateInvoice = true; 
        // With a local tax base, the tax rate follows the document rate. That write re-enters for
        // ToTaxCurrencyRate and recalculates there, so no second UpdateInvoice is made here.
        if (myTaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode) {
          myInvoice["ToTaxCurrencyRate"] = CurrencyRate;
          myInvoice.EndEdit();
          updateInvoice = false;
        }
        if (AutoValue && updateInvoice) UpdateInvoice();
        // Details posted to local currency accounts take the new document rate as their account
        // rate.
        SetLocalToAccountRate();
      }
      else if (StrEq(columnName, "ToTaxCurrencyRate")) {
        if (AutoValue) UpdateInvoice();
      }
      else if (StrEq(columnName, "DebtorCode")) {
        string debtorCode =  myInvoice["DebtorCode"].ToString();
        if (debtorCode.Length > 0) {
          // Debtor defaults are read as of DocDate. Writing CurrencyRate and DisplayTerm below
          // re-enters this handler, which updates totals and due dates.
          ARInvoiceDebtorData debtorData = ARInvoiceDataAccess.Create(myDBSetting).GetDebtorData(debtorCode, this.DocDate);
          myInvoice["CurrencyCode"] = debtorData.CurrencyCode;
          myInvoice["CurrencyRate"] = debtorData.CurrencyRate;
          if (myTaxBaseCurrencyCode != myGeneralSetting.LocalCurrencyCode) {
            Currency currency = Currency.Create(myDBSetting);
            // A MYR tax base uses the bank sell cross rate and any other uses the bank buy cross
            // rate; the same choice recurs wherever this class fetches rates.
            myInvoice["ToTaxCurrencyRate"] = (myTaxBaseCurrencyCode == "MYR" ? currency.GetBankSellCurrencyToCurrency(CurrencyCode, myTaxBaseCurrencyCode, DocDate) : currency.GetBankBuyCurrencyToCurrency(CurrencyCode, myTaxBaseCurrencyCode, DocDate));
          }
          if (debtorData.Agent.Length == 0) {
            myInvoice["SalesAgent"] = DBNull.Value;
          }
          else {
            myInvoice["SalesAgent"] = debtorData.Agent;
          }
          myInvoice["DisplayTerm"] = debtorData.DisplayTerm;
          // Inclusive tax is taken from the debtor only while tax codes apply; otherwise the
          // current flag stays.
          if (myUseTaxType && IsAllowRunTaxType) myInvoice["InclusiveTax"] = this.GetDebtorInclusiveTax(debtorCode);
          myInvoice["RoundingMethod"] = this.GetDebtorRoundingMethod(debtorCode);
          myInvoice.EndEdit();
          // Once the currency is set, every detail's account rate is recomputed against it.
          SetToAccountRate();
        }
        // This also runs when the debtor code is empty, so detail tax codes are always reassigned
        // from the new debtor or from their accounts.
        myMasterAccountTaxType = GetDebtorTaxType(debtorCode);
        UpdateAllDetailTaxType();
      }
      else if (StrEq(columnName, "DocDate") || StrEq(columnName, "DisplayTerm")) {

        // With no term, DueDate is DocDate. If the term cannot be resolved,
        // DueDate falls back to DocDate.
        if (DisplayTerm.Length == 0) {
          myInvoice["DueDate"] = DocDate;
        }
        else {
          try {
            myInvoice["DueDate"] = CYDETOR.TelroNex.Common.DisplayTerm.Create(myDBSetting).GetDueDate(DisplayTerm, DocDate);
          }
          catch {
            myInvoice["DueDate"] = DocDate;
          }
        }
        // AgingOn "I", or a missing debtor row, ages the invoice from DocDate; any other value,
        // including null, ages it from DueDate.
        object agingOn = myDBSetting.ExecuteScalar("SELECT AgingOn FROM Debtor WHERE AccNo=?", DebtorCode);
        if (agingOn == null) {
          myInvoice["AgingDate"] = DocDate;
        }
        else {
          if (agingOn.ToString() == "I") {
            myInvoice["AgingDate"] = DocDate;
          }
          else {
            myInvoice["AgingDate"] = myInvoice["DueDate"];
          }
        }

        // Only a DocDate change on a foreign currency document refetches the rate. A rate that is
        // not positive keeps the old one, but account rates are still recomputed.
        if ((CurrencyCode != myGeneralSetting.LocalCurrencyCode) && (StrEq(columnName, "DocDate"))) {
          DateTime docDate = (DateTime)myInvoice["DocDate"];
          decimal currencyRate = myTaxBaseCurrencyCode == "MYR" ? Currency.Create(myDBSetting).GetBankSellRate(CurrencyCode, docDate) : Currency.Create(myDBSetting).GetBankBuyRate(CurrencyCode, docDate);
          if (currencyRate > 0) {
            myInvoice["CurrencyRate"] = currencyRate;
          }
          SetToAccountRate();
        }
        if (StrEq(columnName, "DocDate")) {
          // The tax currency rate is refreshed for the new date only when the tax base is not
          // local and the fetched rate is positive.
          if (myTaxBaseCurrencyCode != myGeneralSetting.LocalCurrencyCode) {
            Currency currency = Currency.Create(myDBSetting);
            decimal currencyRate = (myTaxBaseCurrencyCode == "MYR" ? currency.GetBankSellCurrencyToCurrency(CurrencyCode, myTaxBaseCurrencyCode, DocDate): currency.GetBankBuyCurrencyToCurrency(CurrencyCode, myTaxBaseCurrencyCode, DocDate));
            if (currencyRate > 0) {
              myInvoice["ToTaxCurrencyRate"] = currencyRate;
            }
          }
          if (myUseTaxType) {
            // Moving before the GST start clears every live detail tax code and marks the codes as
            // cleared.
            if (!IsAllowRunTaxType) {
              foreach (DataRow drd in myARInvoiceDTL.Rows) {
                if (drd.RowState != DataRowState.Deleted) {
                  drd["TaxType"] = DBNull.Value;
                  drd.EndEdit();
                }
              }
              myIsClearTaxType = true;
            }
            else if (myIsClearTaxType || myIsGSTZeroRateCrossDate) {
              // Codes cleared earlier are reapplied with full defaults only if the confirm event
              // agrees. A zero-rate crossing alone only remaps the existing codes. Both flags are
              // reset afterward.
              if ((myIsClearTaxType && ConfirmApplyDefaultTaxCode()) || !myIsClearTaxType) UpdateAllDetailTaxType(myIsClearTaxType);
              myIsClearTaxType = false;
              myIsGSTZeroRateCrossDate = false;
            }
          }
          // Any DocDate change drops the separate TaxDate; that write re-enters the TaxDate
          // branch.
          myInvoice["TaxDate"] = DBNull.Value;
        }
        myInvoice.EndEdit();
      }
      else if (StrEq(columnName, "InclusiveTax") || StrEq(columnName, "RoundingMethod")) {
        if (AutoValue) UpdateInvoice();
      }
      else if (StrEq(columnName, "TaxDate")) {
        if (myUseTaxType) {
          // A TaxDate equal to DocDate is stored as null, so TaxDate only ever holds a date that
          // differs.
          if (myInvoice["TaxDate"] != DBNull.Value) {
            DateTime docDate = System.Convert.ToDateTime(myInvoice["DocDate"]);
            if (docDate.CompareTo(System.Convert.ToDateTime(myInvoice["TaxDate"])) == 0) {
              myInvoice["TaxDate"] = DBNull.Value;
            }
          }
          if (!IsAllowRunTaxType) {
            foreach (DataRow drd in myARInvoiceDTL.Rows) {
              if (drd.RowState != DataRowState.Deleted) {
                drd["TaxType"] = DBNull.Value;
                drd.EndEdit();
              }
            }
            myIsClearTaxType = true;
          }
          else if (myIsClearTaxType) {
            // The flag is reset before asking, so a declined prompt leaves the codes empty and is
            // not repeated on later date changes.
            myIsClearTaxType = false;
            if (ConfirmApplyDefaultTaxCode()) UpdateAllDetailTaxType();
          }
        }
      }
      else if (StrEq(columnName, "CurrencyCode")) {
        // Once the document is in the tax base currency, local tax adjustments no longer apply and
        // are cleared, matching the detail ColumnChanging rule.
        if (myUseTaxType && myTaxBaseCurrencyCode == CurrencyCode) {
          foreach (DataRow drd in myARInvoiceDTL.Rows) {
            if ((drd.RowState != DataRowState.Deleted) && (drd["LocalTaxAdjustment"] != DBNull.Value)) {
              drd["LocalTaxAdjustment"] = DBNull.Value;
              drd.EndEdit();
            }
          }
        }
      }
      ARInvoiceMasterColumnChangedEventArgs callbackArgs = new ARInvoiceMasterColumnChangedEventArgs(e.Column.ColumnName, this, myDBSetting);
      myScriptObject.RunMethod("OnMasterColumnChanged", new Type[] { callbackArgs.GetType() }, new object[] { callbackArgs });
    }

    /// <summary>
    /// A LocalTaxAdjustment proposed while the document is in the tax base currency is replaced
    /// with null before it is stored.
    /// </summary>
    private void ARInvoiceDTL_ColumnChanging(object sender, DataColumnChangeEventArgs e) {
      if (string.Compare(e.Column.ColumnName, "LocalTaxAdjustment", true) == 0) {
        if (e.ProposedValue != null && e.ProposedValue != DBNull.Value) {
          decimal d = Convert.ToDecimal(e.ProposedValue);
          if (myTaxBaseCurrencyCode == this.CurrencyCode) {
            e.ProposedValue = DBNull.Value;
          }
        }
      }
    }

    private void ARInvoiceDTL_ColumnChanged(object sender, DataColumnChangeEventArgs e) {
      // Writes made while the guard is set return here, so one user edit is handled once; such
      // writes also skip the OnDetailColumnChanged script.
      if (myColumnChanging) return;
      myColumnChanging = true;
      string columnName = e.Column.ColumnName;
      if (StrEq(columnName, "AccNo")) {
        string accDescription = "";
        string accCurrency = "";
        // The account description and currency come from the shared account lookup table; an
        // account not found there leaves both empty.
        foreach (DataRow dr in CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).NormalAccountLookupEditBuilder.GetDataTable().Rows) {
          if (dr["AccNo"].Equals(e.Row["AccNo"].ToString())) {
            accDescription = dr["Description"].ToString();
            accCurrency = dr["CurrencyCode"].ToString();
            break;
          }
        }
        e.Row["Description"] = accDescription;
        string transCurrencyCode = this.CurrencyCode;
        decimal rate = 1;
        // Account rate: 1 for the document currency, the document rate for a local currency
        // account, otherwise a bank cross rate. If that lookup throws, the rate stays 1.
        if (accCurrency == transCurrencyCode) {
          rate = 1;
        }
        else {
          if (accCurrency == myGeneralSetting.LocalCurrencyCode) {
            rate = this.CurrencyRate;
          }
          else {
            try {
              rate = myTaxBaseCurrencyCode == "MYR" ? Currency.Create(myDBSetting).GetBankSellCurrencyToCurrency(transCurrencyCode, accCurrency, this.DocDate): Currency.Create(myDBSetting).GetBankBuyCurrencyToCurrency(transCurrencyCode, accCurrency, this.DocDate);
            }
            catch (Exception ) {
            }
          }
        }
        e.Row["ToAccountRate"] = rate;
        string taxType = this.GetDetailTaxCode(e.Row["AccNo"].ToString());
        if (myUseTaxType && IsAllowRunTaxType) {
          // The guard is lowered around the TaxType write so it is handled as a tax type change,
          // with rate lookup and recalculation, and is then raised again.
          myColumnChanging = false;
          if (taxType.Length > 0) {
            e.Row["TaxType"] = taxType;
          }
          else {
            e.Row["TaxType"] = DBNull.Value;
          }
          myColumnChanging = true;
        }
        e.Row.EndEdit();
      }
      else if (
        StrEq(columnName, "Seq") ||
        StrEq(columnName, "TaxType") ||
        StrEq(columnName, "TaxRate") ||
        StrEq(columnName, "TaxableAmt") ||
        StrEq(columnName, "TaxAdjustment") ||
        StrEq(columnName, "LocalTaxAdjustment")
      ) {
        if (StrEq(columnName, "TaxType")) {
          if (e.Row["TaxType"].ToString().Length > 0) {
            // A row with an account runs the capital goods check, which also refuses when tax
            // codes are off. A refusal clears the tax type, and the raised guard keeps that write
            // from re-entering.
            if (e.Row["AccNo"].ToString().Length > 0 && !ConfirmApplyCapitalGoodsTaxCode(e.Row["AccNo"].ToString(), e.Row["TaxType"].ToString()))
            {
            	e.Row["TaxType"] = DBNull.Value;
            }
            try {
              TaxType taxType = TaxType.Create(myDBSetting);
              // The rate follows the tax type, and an unknown type leaves the rate null. Because
              // the guard is up, this TaxRate write does not run the zero-rate check below.
              e.Row["TaxRate"] = taxType.GetTaxTypeRate(e.Row["TaxType"].ToString());
            }
            catch(TaxTypeNotFoundException) {
              e.Row["TaxRate"] = DBNull.Value;
            }
          }
          else {
            e.Row["TaxRate"] = DBNull.Value;
          }
          e.Row.EndEdit();
        }

        if (StrEq(columnName, "TaxRate")) {
          // A rate entered directly is reset to null when there is no tax type, or to 0 for a
          // zero-rated tax type.
          if (e.Row["TaxType"] == DBNull.Value) {
            e.Row["TaxRate"] = DBNull.Value;
            e.Row.EndEdit();
          }
          else {
            if (e.Row["TaxType"].ToString().Length > 0 && Convert.TextToBoolean(myDBSetting.ExecuteScalar("Select IsZeroRate From TaxType Where TaxType=?", e.Row["TaxType"].ToString()))) {
              e.Row["TaxRate"] = 0;
              e.Row.EndEdit();
            }
          }
        }
        if (AutoValue) {
          // A Seq change commits the row's edit before the recalculation reads the rows through
          // Seq-sorted views.
          if (StrEq(columnName, "Seq")) e.Row.EndEdit();
          UpdateInvoice();
        }
      }
      else if (StrEq(columnName, "Amount")) {
        // Every Amount change copies Amount into TaxableAmt.
        e.Row["TaxableAmt"] = Convert.ToDecimal(e.Row["Amount"]);
        if (AutoValue) UpdateInvoice();
      }
      else if (StrEq(columnName, "Tax")) {
        // An edited Tax is kept: every step of UpdateInvoice after the tax step is rerun, but
        // CalculateTax is not.
        if (AutoValue) {
          CalculateSubTotal();
          CalculateMasterAmounts();
          if ((DocumentRoundingMethod)myInvoice["RoundingMethod"] == DocumentRoundingMethod.RoundDetail) {
            CalculateLocalTax();
            CalculateLocalSubTotal();
          }
          else {
            CalculateLocalSubTotalAndTax();
          }
          CalculateLocalAndTaxCurrencyTaxableAmt();
          CalculateNetAmount();
        }
      }
      // The guard is lowered before the script runs, so detail writes made by the script are
      // handled normally.
      myColumnChanging = false;
      ARInvoiceDetailColumnChangedEventArgs callbackArgs = new ARInvoiceDetailColumnChangedEventArgs(e.Column.ColumnName, this, e.Row, myDBSetting);
      myScriptObject.RunMethod("OnDetailColumnChanged", new Type[] { callbackArgs.GetType() }, new object[] { callbackArgs });
    }

    /// <summary>
    /// Returns the debtor's tax type, or null when the debtor row is missing.
    /// </summary>
    private DBString GetDebtorTaxType(string debtorCode) {
      object o = myDBSetting.ExecuteScalar("SELECT TaxType FROM Debtor WHERE AccNo=?", debtorCode);
      if (o != null) return Convert.ToDBString(o);
      return (DBString)DBNull.Value;
    }

    /// <summary>
    /// A missing debtor row gives "F", so the invoice is treated as exclusive of tax.
    /// </summary>
    private string GetDebtorInclusiveTax(string debtorCode) {
      object o = myDBSetting.ExecuteScalar("SELECT InclusiveTax FROM Debtor WHERE AccNo=?", debtorCode);
      if (o != null) return o.ToString();
      return "F";
    }

    /// <summary>
    /// The debtor's method is used unless it is null or -1; in that case the registry default
    /// applies. Either value passes through GetLatestRoundingMethod.
    /// </summary>
    private int GetDebtorRoundingMethod(string debtorCode) {
      int method = 4;
      object o = myDBSetting.ExecuteScalar("SELECT RoundingMethod FROM Debtor WHERE AccNo=?", debtorCode);
      if (o != null && o != DBNull.Value && (int)o != -1) {
        method = DocumentHelper.GetLatestRoundingMethod((int)o);
      }
      else {
        DBRegistry registry = DBRegistry.Create(myDBSetting);
        RegistryID.Misc.DefaultDocumentRoundingMethod regID = new CYDETOR.TelroNex.RegistryID.Misc.DefaultDocumentRoundingMethod();
        method = DocumentHelper.GetLatestRoundingMethod(registry.GetInt32(regID));
      }
      return method;
    }

    /// <summary>
    /// Chooses a detail tax code in this order: the debtor's tax type, the account's output tax
    /// type, then the default supply tax type if the registry allows it. GSTHelper then maps the
    /// choice for DocDate. Returns empty when tax codes are off or not allowed.
    /// </summary>
    private string GetDetailTaxCode(string accNo) {
      if (!myUseTaxType) return "";
      if (!IsAllowRunTaxType) return "";
      string taxType = "";
      if (myMasterAccountTaxType.HasValue) {
        taxType = (string)myMasterAccountTaxType;
      }
      else {
        string taxCode = string.Empty;
        if (accNo.Length > 0) {
          object o = myDBSetting.ExecuteScalar("Select OutputTaxType From GLMast Where AccNo=?", accNo);
          if (o != null) taxCode = o.ToString();
        }
        if (taxCode.Length > 0) {
          taxType = taxCode;
        }
        else {
          if (DBRegistry.Create(myDBSetting).GetBoolean(new RegistryID.Misc.UseDefaultTaxCodeInARAP()))  {
            taxType = TaxType.Create(myDBSetting).GetDefaultTaxType(TaxSupplyPurchase.Supply);
          }
        }
      }
      return GSTHelper.GetChangeDefaultTaxType(myDBSetting, DocDate, taxType);
    }

    private void UpdateAllDetailTaxType() {
      UpdateAllDetailTaxType(true);
    }
      
    /// <summary>
    /// With allowDefault, each live row gets a freshly chosen code. Without it, only the row's
    /// current code is remapped for DocDate. Each write runs the detail TaxType handling unless the
    /// guard is up.
    /// </summary>
    private void UpdateAllDetailTaxType(bool allowDefault) {
      if (!myUseTaxType) return;
      if (!IsAllowRunTaxType) return;
      foreach (DataRow dr in myARInvoiceDTL.Rows) {
        if (dr.RowState != DataRowState.Deleted) {
          string changedTaxType = string.Empty;
          if (allowDefault) {
            changedTaxType = GetDetailTaxCode(dr["AccNo"].ToString());
          }
          else {
            changedTaxType = GSTHelper.GetChangeDefaultTaxType(myDBSetting, DocDate, dr["TaxType"].ToString());
          }
          // Without defaults, a code the mapping leaves unchanged is not rewritten, so that row
          // does no rate lookup or recalculation.
          if (allowDefault || (!allowDefault && !changedTaxType.Equals(dr["TaxType"].ToString()))) {
            if (changedTaxType.Length > 0) {
              dr["TaxType"] = changedTaxType;
            }
            else {
              dr["TaxType"] = DBNull.Value;
            }
            dr.EndEdit();
          }
        }
      }
    }

    private void ARInvoiceDTL_RowDeleted(object sender, DataRowChangeEventArgs e) {
      // A deleted master row means the whole document is being removed, so no recalculation is
      // done.
      if (myInvoice.RowState == DataRowState.Deleted) return;
      if (AutoValue) {
        UpdateInvoice();
      }
    }

    private void ARInvoiceDTL_RowChanged(object sender, DataRowChangeEventArgs e) {
      // Only added rows are handled: a default tax code is set when one is found, and then the
      // OnNewDetail script runs.
      if (e.Action == DataRowAction.Add) {
        string taxType = GetDetailTaxCode(e.Row["AccNo"].ToString());
        if (taxType != "") {
          e.Row["TaxType"] = taxType;
        }
        e.Row.EndEdit();
        ARInvoiceNewDetailEventArgs callbackArgs = new ARInvoiceNewDetailEventArgs(this, e.Row, myDBSetting);
        myScriptObject.RunMethod("OnNewDetail", new Type[] { callbackArgs.GetType() }, new object[] { callbackArgs });
      }
    }

    /// <summary>
    /// The order matters: tax feeds subtotals, rows feed the master sums, master LocalTax and
    /// LocalTotal2 are spread back over the rows, and net amounts use the final local values. The
    /// guard keeps each detail write from recalculating again.
    /// </summary>
    private void UpdateInvoice() {
      myColumnChanging = true;
      CalculateTax();
      CalculateSubTotal();
      CalculateMasterAmounts();
      if ((DocumentRoundingMethod)myInvoice["RoundingMethod"] == DocumentRoundingMethod.RoundDetail) {
        CalculateLocalTax();
        CalculateLocalSubTotal();
      }
      else {
        CalculateLocalSubTotalAndTax();
      }
      CalculateLocalAndTaxCurrencyTaxableAmt();
      CalculateNetAmount();
      myColumnChanging = false;
    }

    /// <summary>
    /// Row tax in Seq order: inclusive tax is taxable × rate / (100 + rate) and exclusive tax is
    /// taxable × rate / 100, plus TaxAdjustment. For example, 106 at 6 inclusive and 100 at 6
    /// exclusive both give 6.
    /// </summary>
    private void CalculateTax() {
      DataView dv = new DataView(myARInvoiceDTL);
      dv.Sort = "Seq";
      TaxType taxType = TaxType.Create(myDBSetting);
      decimal taxTotal;
      taxTotal = 0;
      decimal prevTaxTotal;
      prevTaxTotal = 0;
      bool inclusiveTax = this.InclusiveTax;
      DocumentRoundingMethod roundingMethod = (DocumentRoundingMethod)myInvoice["RoundingMethod"];
      // Rows without a tax type get 0 and stay out of the running total.
      foreach (DataRowView drd in dv) {
        if (drd["TaxType"].ToString().Length == 0) {
          drd["Tax"] = 0;
          continue;
        }
        decimal taxable = Convert.ToDecimal(drd["TaxableAmt"]);
        decimal taxRate = Convert.ToDecimal(drd["TaxRate"]);
        decimal tax;
        if (inclusiveTax) {
          tax = taxable * taxRate / (100 + taxRate);
        }
        else {
          tax = taxable * taxRate / 100;
        }
        tax += Convert.ToDecimal(drd["TaxAdjustment"]);
        // Local-detail methods round each row on its own. The others round a running total and
        // give each row the change, so rows sum to the rounded total: three taxes of 0.333 become
        // 0.33, 0.34 and 0.33.
        if (roundingMethod == DocumentRoundingMethod.RoundLocalDetail || roundingMethod == DocumentRoundingMethod.RoundGroupLocal) {
          drd["Tax"] = myDecimalSetting.RoundCurrency(tax);
        }
        else {
          taxTotal += tax;
          decimal curTaxTotal = myDecimalSetting.RoundCurrency(taxTotal);
          drd["Tax"] = curTaxTotal - prevTaxTotal;
          prevTaxTotal = curTaxTotal;
        }
      }
      // Commits the edits opened by the DataRowView writes once all rows are set.
      foreach (object o in dv) {
        DataRowView drv = (DataRowView)o;
        drv.EndEdit();
      }
    }

    /// <summary>
    /// SubTotal is Amount less Tax only for inclusive-tax rows that have a tax type; otherwise it
    /// equals Amount.
    /// </summary>
    private void CalculateSubTotal() {
      TaxType taxType = TaxType.Create(myDBSetting);
      bool inclusiveTax = this.InclusiveTax;
      foreach (DataRow dr in myARInvoiceDTL.Rows) {
        if (dr.RowState != DataRowState.Deleted) {
          string taxTypeCode = dr["TaxType"].ToString();
          decimal amount = Convert.ToDecimal(dr["Amount"]);
          if (taxTypeCode.Length == 0) {
            dr["SubTotal"] = amount;
          }
          else {
            dr["SubTotal"] = inclusiveTax ? amount - Convert.ToDecimal(dr["Tax"]) : amount;
          }
          dr.EndEdit();
        }
      }
    }

    /// <summary>
    /// Sums the live detail rows into the master totals and converts those totals to the local and
    /// tax base currencies.
    /// </summary>
    private void CalculateMasterAmounts() {
      decimal currencyRate = Convert.ToDecimal(myInvoice["CurrencyRate"]);
      decimal localCurrencyRate;
      decimal toTaxCurrencyRate = Convert.ToDecimal(myInvoice["ToTaxCurrencyRate"]);
      // With a local tax base, tax amounts convert to local at ToTaxCurrencyRate; otherwise at
      // CurrencyRate. Subtotals always use CurrencyRate.
      if (myTaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode) {
        localCurrencyRate = Convert.ToDecimal(myInvoice["ToTaxCurrencyRate"]);
      }
      else {
        localCurrencyRate = currencyRate;
      }
      TaxType taxType = TaxType.Create(myDBSetting);
      bool inclusiveTax = this.InclusiveTax;
      decimal amountNoCurr, taxableNoCurr;
      amountNoCurr = taxableNoCurr = 0;
      decimal subTotalNoCurr, taxNoCurr, exTax, localTaxAdjNoCurr, currTaxAdjNoCurr;
      subTotalNoCurr = taxNoCurr = exTax = localTaxAdjNoCurr = currTaxAdjNoCurr = 0;
      DocumentRoundingMethod roundingMethod = (DocumentRoundingMethod)myInvoice["RoundingMethod"];
      foreach (DataRow dr in myARInvoiceDTL.Rows) {
        if (dr.RowState != DataRowState.Deleted) {
          decimal taxRate = Convert.ToDecimal(dr["TaxRate"]);
          if (!inclusiveTax) {
            exTax += Convert.ToDecimal(dr["Tax"]);
          }
          amountNoCurr += Convert.ToDecimal(dr["Amount"]);
          subTotalNoCurr += Convert.ToDecimal(dr["SubTotal"]);
          taxNoCurr += Convert.ToDecimal(dr["Tax"]);
          // LocalTaxAdjustment is added to local tax only for a local tax base on a foreign
          // document, and to tax-currency tax whenever the document is not in the tax base
          // currency.
          if (myTaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode && myTaxBaseCurrencyCode != CurrencyCode) {
            localTaxAdjNoCurr += Convert.ToDecimal(dr["LocalTaxAdjustment"]);
          }
          if (myTaxBaseCurrencyCode != CurrencyCode) {
            currTaxAdjNoCurr += Convert.ToDecimal(dr["LocalTaxAdjustment"]);
          }
          decimal taxableAmt = Convert.ToDecimal(dr["TaxableAmt"]);
          TaxRecord taxRecord = taxType.CalcTaxAmount(taxRate, taxableAmt, inclusiveTax);
          // Taxable amounts count only rows with non-zero tax; local-detail methods use the
          // per-row rounded amount and the others the unrounded one.
          if (taxRecord.UnroundedTaxAmount != 0) {
            if (roundingMethod == DocumentRoundingMethod.RoundLocalDetail || roundingMethod == DocumentRoundingMethod.RoundGroupLocal) {
              taxableNoCurr += taxRecord.TaxableAmount;
            }
            else {
              taxableNoCurr += taxRecord.UnroundedTaxableAmount;
            }
          }
        }
      }
      decimal netTotalNoCurr = subTotalNoCurr + taxNoCurr;
      myInvoice["Total"] = amountNoCurr;
      myInvoice["Total2"] = subTotalNoCurr;
      myInvoice["TaxableAmt"] = myDecimalSetting.RoundCurrency(taxableNoCurr);
      myInvoice["Tax"] = taxNoCurr;
      myInvoice["ExTax"] = exTax;
      myInvoice["NetTotal"] = netTotalNoCurr;
      myInvoice["Outstanding"] = netTotalNoCurr - Convert.ToDecimal(myInvoice["PaymentAmt"]);
      myInvoice["LocalTaxableAmt"] = myDecimalSetting.RoundCurrency(taxableNoCurr * localCurrencyRate);
      myInvoice["LocalTax"] = myDecimalSetting.RoundCurrency(taxNoCurr * localCurrencyRate + localTaxAdjNoCurr);
      myInvoice["LocalExTax"] = myDecimalSetting.RoundCurrency(exTax * localCurrencyRate + localTaxAdjNoCurr);
      // Example: subtotal 100, tax 6, both rates 4.2 and no adjustment give LocalNetTotal 420 +
      // 25.20 = 445.20, LocalTotal2 420.00, and, for exclusive tax, LocalTotal 420.00.
      myInvoice["LocalNetTotal"] = myDecimalSetting.RoundCurrency(subTotalNoCurr * currencyRate + (taxNoCurr * localCurrencyRate + localTaxAdjNoCurr));
      myInvoice["LocalTotal"] = Convert.ToDecimal(myInvoice["LocalNetTotal"]) - Convert.ToDecimal(myInvoice["LocalExTax"]);
      myInvoice["LocalTotal2"] = Convert.ToDecimal(myInvoice["LocalNetTotal"]) - Convert.ToDecimal(myInvoice["LocalTax"]);
      myInvoice["TaxCurrencyTaxableAmt"] = myDecimalSetting.RoundCurrency(taxableNoCurr * toTaxCurrencyRate);
      myInvoice["TaxCurrencyTax"] = myDecimalSetting.RoundCurrency(taxNoCurr * toTaxCurrencyRate + currTaxAdjNoCurr);
      myInvoice.EndEdit();
    }

    /// <summary>
    /// Used only for RoundDetail. Spreads the master LocalTax over the rows in Seq order by
    /// rounding a running total, and the last row with a tax type takes whatever keeps the rows
    /// summing to the master value.
    /// </summary>
    private void CalculateLocalTax() {
      decimal localCurrencyRate;
      decimal toTaxCurrencyRate = Convert.ToDecimal(myInvoice["ToTaxCurrencyRate"]);
      if (myTaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode) {
        localCurrencyRate = Convert.ToDecimal(myInvoice["ToTaxCurrencyRate"]);
      }
      else {
        localCurrencyRate = Convert.ToDecimal(myInvoice["CurrencyRate"]);
      }
      
      DataView dv = new DataView(myARInvoiceDTL);
      dv.Sort = "Seq";
      
      int lastRowIndex = -1;
      for (int i = dv.Count-1; i >= 0; i--) {
        if (dv[i]["TaxType"] != DBNull.Value) {
          lastRowIndex = i;
          break;
        }
      }
      TaxType taxType = TaxType.Create(myDBSetting);
      decimal taxTotal, localTaxTotal, tempUnroundLocalTaxTotal, tempUnroundCurrTaxTotal;
      taxTotal = localTaxTotal = tempUnroundLocalTaxTotal = tempUnroundCurrTaxTotal = 0;
      for (int i = 0; i < dv.Count; i++) {
        DataRowView drv = dv[i];
        decimal unroundLocalItemTax = Convert.ToDecimal(drv["Tax"]) * localCurrencyRate + (myTaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode && myTaxBaseCurrencyCode != CurrencyCode ? Convert.ToDecimal(drv["LocalTaxAdjustment"]) : 0);
        decimal roundedLocalItemTax = 0;
        taxTotal += unroundLocalItemTax;
        decimal localTaxAmount;
        if (i == lastRowIndex) {
          // The last taxed row is measured against the master total, so it absorbs the accumulated
          // rounding difference.
          localTaxAmount = Convert.ToDecimal(myInvoice["LocalTax"]);
        }
        else {
          localTaxAmount = myDecimalSetting.RoundCurrency(taxTotal);
        }
        // With a local tax base, each row's tax-currency tax equals its local tax; otherwise it is
        // rounded on its own running total at ToTaxCurrencyRate.
        if (myTaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode) {
          roundedLocalItemTax = localTaxAmount - localTaxTotal;
        }
        else {
          roundedLocalItemTax = CalcRoundedValue(ref tempUnroundCurrTaxTotal, ref tempUnroundLocalTaxTotal, Convert.ToDecimal(drv["Tax"]) * toTaxCurrencyRate + (myTaxBaseCurrencyCode != CurrencyCode ? Convert.ToDecimal(drv["LocalTaxAdjustment"]) : 0));
        }
        drv["LocalTax"] = localTaxAmount - localTaxTotal;
        drv["TaxCurrencyTax"] = roundedLocalItemTax;
        localTaxTotal = localTaxAmount;
      }
      foreach (object o in dv) {
        DataRowView drv = (DataRowView)o;
        drv.EndEdit();
      }
    }

    /// <summary>
    /// Sets each row's LocalSubTotal to SubTotal × CurrencyRate rounded, then pushes the gap to
    /// master LocalTotal2 into the rows, last row first. With LocalTotal2 at 100.00 and three rows
    /// of 33.33, the 0.01 gap goes to the last row, making it 33.34.
    /// </summary>
    private void CalculateLocalSubTotal() {
      decimal currencyRate = Convert.ToDecimal(myInvoice["CurrencyRate"]);
      DataView dv = new DataView(myARInvoiceDTL);
      dv.Sort = "Seq";
      decimal localSubTotal = Convert.ToDecimal(myInvoice["LocalTotal2"]);
      foreach (DataRowView drv in dv) {
        decimal localAmt = myDecimalSetting.RoundCurrency(Convert.ToDecimal(drv["SubTotal"]) * currencyRate);
        drv["LocalSubTotal"] = localAmt;
        localSubTotal -= localAmt;
      }
      for (int i = dv.Count - 1; i >= 0; i--) {
        if (localSubTotal == 0) break;
        DataRowView drv = dv[i];
        decimal localSubTotalItem = Convert.ToDecimal(drv["LocalSubTotal"]);
        if (localSubTotalItem == 0) continue;
        decimal localSubTotalItemCurr = localSubTotalItem + localSubTotal;
        // A correction that would flip a row's sign sets that row to zero and carries the rest to
        // the row above.
        if (localSubTotalItem < 0 && localSubTotalItemCurr > 0 || localSubTotalItem > 0 && localSubTotalItemCurr < 0) {
          localSubTotal = localSubTotalItemCurr;
          localSubTotalItemCurr = 0;
        }
        else {
          localSubTotal = 0;
        }
        drv["LocalSubTotal"] = localSubTotalItemCurr;
      }
      // Any remainder left after every row goes to the last row with a non-zero SubTotal, even if
      // that changes the row's sign.
      if (localSubTotal != 0) {
        for (int i = dv.Count - 1; i >= 0; i--) {
          DataRowView drv = dv[i];
          if (Convert.ToDecimal(drv["SubTotal"]) == 0) continue;
          decimal localSubTotalItem = Convert.ToDecimal(drv["LocalSubTotal"]);
          drv["LocalSubTotal"] = localSubTotalItem + localSubTotal;
          break;
        }
      }
      foreach (object o in dv) {
        DataRowView drv = (DataRowView)o;
        drv.EndEdit();
      }
    }

    /// <summary>
    /// Sets NetAmount to SubTotal + Tax and LocalNetAmount to LocalSubTotal + LocalTax for each
    /// row. It then offsets each negative row against the positive rows in Seq order; for example,
    /// rows of -30 and 100 end as 0 and 70.
    /// </summary>
    private void CalculateNetAmount() {
      decimal currencyRate = Convert.ToDecimal(myInvoice["CurrencyRate"]);
      DataView dv = new DataView(myARInvoiceDTL);
      dv.Sort = "Seq";
      decimal unroundedLocalTotal, localTotal;
      unroundedLocalTotal = localTotal = 0;
      DocumentRoundingMethod roundingMethod = (DocumentRoundingMethod)myInvoice["RoundingMethod"];
      foreach (DataRowView drv in dv) {
        drv["NetAmount"] = Convert.ToDecimal(drv["SubTotal"]) + Convert.ToDecimal(drv["Tax"]);
        drv["LocalNetAmount"] = Convert.ToDecimal(drv["LocalSubTotal"]) + Convert.ToDecimal(drv["LocalTax"]);
      }
      for (int i = 0; i < dv.Count; i++) {
        DataRowView drv = dv[i];
        decimal netAmt = Convert.ToDecimal(drv["NetAmount"]);
        decimal localNetAmt = Convert.ToDecimal(drv["LocalNetAmount"]);
        if (netAmt >= 0) continue;
        for (int j = 0; j < dv.Count; j++) {
          DataRowView drv2 = dv[j];
          decimal netAmt2 = Convert.ToDecimal(drv2["NetAmount"]);
          decimal localNetAmt2 = Convert.ToDecimal(drv2["LocalNetAmount"]);
          if (netAmt2 <= 0) continue;
          // The offset is the smaller of the negative row's magnitude and the positive row's
          // amount.
          decimal knockOffAmt = (-netAmt <= netAmt2) ? -netAmt : netAmt2;
          decimal knockOffLocalNetAmt;
          // Detail rounding methods round each local offset on its own; the others round a running
          // total of local offsets.
          switch (roundingMethod) {
            case DocumentRoundingMethod.RoundDetail:
            case DocumentRoundingMethod.RoundLocalDetail:
            case DocumentRoundingMethod.RoundGroupLocal:
              knockOffLocalNetAmt = myDecimalSetting.RoundCurrency(knockOffAmt * currencyRate);
              break;
            default:
              knockOffLocalNetAmt = CalcRoundedValue(ref unroundedLocalTotal, ref localTotal, knockOffAmt * currencyRate);
              break;
          }
          // When the negative row is fully cleared, its local offset is exactly its remaining
          // local amount, so no local residue is left on it.
          if (netAmt + knockOffAmt == 0) {
            knockOffLocalNetAmt = -localNetAmt;
          }
          // An offset is skipped when it would bring the positive row's amount to zero but leave a
          // local remainder on that row.
          if (netAmt2 - knockOffAmt != 0 || localNetAmt2 - knockOffLocalNetAmt == 0) {
            netAmt += knockOffAmt;
            localNetAmt += knockOffLocalNetAmt;
            if (netAmt2 - knockOffAmt == 0) {
              drv2["NetAmount"] = 0;
            }
            else {
              drv2["NetAmount"] = netAmt2 - knockOffAmt;
            }
            if (localNetAmt2 - knockOffLocalNetAmt == 0) {
              drv2["LocalNetAmount"] = 0;
            }
            else {
              drv2["LocalNetAmount"] = localNetAmt2 - knockOffLocalNetAmt;
            }
          }
        }
        // A zero result is stored as the literal 0 rather than as a zero carrying the decimal
        // scale of the arithmetic.
        drv["NetAmount"] = (netAmt == 0 ? 0 : netAmt);
        drv["LocalNetAmount"] = (localNetAmt == 0 ? 0 : localNetAmt);
      }
      foreach (object o in dv) {
        DataRowView drv = (DataRowView)o;
        drv.EndEdit();
      }
    }

    /// <summary>
    /// Used for every rounding method except RoundDetail. Computes each row's LocalSubTotal,
    /// LocalTax and TaxCurrencyTax with running-total rounding, then rewrites the master local
    /// totals from their sums.
    /// </summary>
    private void CalculateLocalSubTotalAndTax() {
      decimal currencyRate = Convert.ToDecimal(myInvoice["CurrencyRate"]);
      decimal localCurrencyRate;
      decimal toTaxCurrencyRate = Convert.ToDecimal(myInvoice["ToTaxCurrencyRate"]);
      if (myTaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode) {
        localCurrencyRate = Convert.ToDecimal(myInvoice["ToTaxCurrencyRate"]);
      }
      else {
        localCurrencyRate = currencyRate;
      }
      TaxType taxType = TaxType.Create(myDBSetting);
      bool inclusiveTax = this.InclusiveTax;
      DataView dv = new DataView(myARInvoiceDTL);
      dv.Sort = "Seq";
      decimal localSubTotalSum, localTaxSum, localExTax;
      localSubTotalSum = localTaxSum = localExTax = 0;
      decimal localAmtAcc, prevLocalAmt, groupLocalAcc, prevGroupLocal, totalAmtAcc, prevTotalAmt;
      localAmtAcc = prevLocalAmt = groupLocalAcc = prevGroupLocal = totalAmtAcc = prevTotalAmt = 0;
      decimal taxCurrTotal, taxCurrAcc, prevTaxCurr;
      taxCurrTotal = taxCurrAcc = prevTaxCurr = 0;
      DocumentRoundingMethod roundingMethod = (DocumentRoundingMethod)myInvoice["RoundingMethod"];
      // For methods other than RoundTotal, RoundLocalDetail and RoundGroupLocal, every row amount
      // is first fed into the total accumulator (less tax when inclusive, except under
      // RoundGroup), so row taxes later round against the whole document amount.
      switch (roundingMethod) {
        case DocumentRoundingMethod.RoundTotal:
        case DocumentRoundingMethod.RoundLocalDetail:
        case DocumentRoundingMethod.RoundGroupLocal:
          break;
        default:
          for (int i = 0; i < dv.Count; i++) {
            DataRow dr = dv[i].Row;
            decimal docAmount = Convert.ToDecimal(dr["Amount"]);
            if (roundingMethod != DocumentRoundingMethod.RoundGroup && inclusiveTax) {
              decimal tax = Convert.ToDecimal(dr["Tax"]);
              docAmount = docAmount - tax;
            }
            CalcRoundedValue(ref totalAmtAcc, ref prevTotalAmt, docAmount * currencyRate);
          }
          break;
      }
      for (int i = 0; i < dv.Count; i++) {
        DataRow dr = dv[i].Row;
        decimal documentAmount = Convert.ToDecimal(dr["Amount"]);
        decimal documentTax = Convert.ToDecimal(dr["Tax"]);
        // Local-detail methods reset every accumulator, so each row is rounded on its own.
        if (roundingMethod == DocumentRoundingMethod.RoundLocalDetail || roundingMethod == DocumentRoundingMethod.RoundGroupLocal) {
          localAmtAcc = 0;
          prevLocalAmt = 0;
          groupLocalAcc = 0;
          prevGroupLocal = 0;
          taxCurrAcc = 0;
          prevTaxCurr = 0;
        }
        decimal localAmount = CalcRoundedValue(ref localAmtAcc, ref prevLocalAmt, documentAmount * currencyRate);
        decimal localTaxAdj = myTaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode && myTaxBaseCurrencyCode != CurrencyCode ? Convert.ToDecimal(dr["LocalTaxAdjustment"]) : 0;
        decimal localTax;
        switch (roundingMethod) {
          case DocumentRoundingMethod.RoundTotal:
          case DocumentRoundingMethod.RoundLocalDetail:
          case DocumentRoundingMethod.RoundGroupLocal:
            // RoundGroupLocal with inclusive tax rounds the row's ex-tax amount and its tax
            // together on a separate running sum.
            if (roundingMethod == DocumentRoundingMethod.RoundGroupLocal && inclusiveTax) {
              CalcRoundedValue(ref groupLocalAcc, ref prevGroupLocal, (documentAmount - documentTax) * currencyRate);
              localTax = CalcRoundedValue(ref groupLocalAcc, ref prevGroupLocal, documentTax * localCurrencyRate + localTaxAdj);
            }
            else {
              // Otherwise the tax continues the same running sum as the row's local amount.
              localTax = CalcRoundedValue(ref localAmtAcc, ref prevLocalAmt, documentTax * localCurrencyRate + localTaxAdj);
            }
            break;
          default:
            localTax = CalcRoundedValue(ref totalAmtAcc, ref prevTotalAmt, documentTax * localCurrencyRate + localTaxAdj);
            break;
        }
        decimal taxCurr;
        if (myTaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode) {
          taxCurr = localTax;
        }
        else {
          taxCurr = CalcRoundedValue(ref taxCurrAcc, ref prevTaxCurr, documentTax * toTaxCurrencyRate + (myTaxBaseCurrencyCode != CurrencyCode ? Convert.ToDecimal(dr["LocalTaxAdjustment"]) : 0));
        }
        decimal localSubTotal;
        // Inclusive: the subtotal is the local amount less the local tax. Exclusive: the subtotal
        // is the local amount, and the tax counts toward LocalExTax.
        if (inclusiveTax) {
          localSubTotal = localAmount - localTax;
        }
        else {
          localExTax += localTax;
          localSubTotal = localAmount;
        }
        dr.BeginEdit();
        dr["LocalSubTotal"] = localSubTotal;
        dr["LocalTax"] = localTax;
        dr["TaxCurrencyTax"] = taxCurr;
        dr.EndEdit();
        
        localSubTotalSum += localSubTotal;
        localTaxSum += localTax;
        taxCurrTotal += taxCurr;
      }
      // These master values replace the ones CalculateMasterAmounts wrote, so the rows and the
      // master agree.
      myInvoice["LocalTax"] = localTaxSum;
      myInvoice["LocalExTax"] = localExTax;
      myInvoice["LocalNetTotal"] = localSubTotalSum + localTaxSum;
      myInvoice["LocalTotal"] = Convert.ToDecimal(myInvoice["LocalNetTotal"]) - Convert.ToDecimal(myInvoice["LocalExTax"]);
      myInvoice["LocalTotal2"] = Convert.ToDecimal(myInvoice["LocalNetTotal"]) - Convert.ToDecimal(myInvoice["LocalTax"]);
      myInvoice["TaxCurrencyTax"] = taxCurrTotal;
      myInvoice.EndEdit();
    }
    /// <summary>
    /// Adds value to a running total, rounds that total and returns its rise over the previous
    /// rounded total; both refs carry state between calls. With 0.333, 0.333 and 0.334 at two
    /// decimals it returns 0.33, 0.34 and 0.33, which sum to 1.00.
    /// </summary>
    private decimal CalcRoundedValue(ref decimal accValue, ref decimal prevValue, decimal value) {
      accValue = accValue + value;
      decimal roundedAccValue = myDecimalSetting.RoundCurrency(accValue);
      decimal roundedValue = roundedAccValue - prevValue;
      prevValue = roundedAccValue;
      return roundedValue;
    }

    /// <summary>
    /// Converts each row's TaxableAmt to local and tax-base amounts with running-total rounding,
    /// per row for local-detail methods. Rows store the converted gross amounts; for inclusive tax,
    /// the master totals first subtract each row's LocalTax and TaxCurrencyTax.
    /// </summary>
    private void CalculateLocalAndTaxCurrencyTaxableAmt() {
      decimal currencyRate = Convert.ToDecimal(myInvoice["CurrencyRate"]);
      decimal localCurrencyRate;
      decimal toTaxCurrencyRate = Convert.ToDecimal(myInvoice["ToTaxCurrencyRate"]);
      if (myTaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode) {
        localCurrencyRate = Convert.ToDecimal(myInvoice["ToTaxCurrencyRate"]);
      }
      else {
        localCurrencyRate = currencyRate;
      }
      TaxType taxType = TaxType.Create(myDBSetting);
      bool inclusiveTax = this.InclusiveTax;
      DataView dv = new DataView(myARInvoiceDTL);
      dv.Sort = "Seq";
      decimal localTaxableTotal, taxCurrTaxableTotal;
      localTaxableTotal = taxCurrTaxableTotal = 0;
      decimal localAmt, localTaxAccAmt, avalLocalTaxAccAmt, avalLocalTaxCurrAmt;
      localAmt = localTaxAccAmt = avalLocalTaxAccAmt = avalLocalTaxCurrAmt = 0;
      DocumentRoundingMethod roundingMethod = (DocumentRoundingMethod)myInvoice["RoundingMethod"];
      for (int i = 0; i < dv.Count; i++) {
        DataRow dr = dv[i].Row;
        decimal taxableAmt = Convert.ToDecimal(dr["TaxableAmt"]);
        decimal localTax = Convert.ToDecimal(dr["LocalTax"]);
        decimal taxCurrTax = Convert.ToDecimal(dr["TaxCurrencyTax"]);
        if (roundingMethod == DocumentRoundingMethod.RoundLocalDetail || roundingMethod == DocumentRoundingMethod.RoundGroupLocal) {
          localAmt = 0;
          localTaxAccAmt = 0;
          avalLocalTaxAccAmt = 0;
          avalLocalTaxCurrAmt = 0;
        }
        decimal localTaxableAmt = CalcRoundedValue(ref localAmt, ref localTaxAccAmt, taxableAmt * localCurrencyRate);
        decimal taxCurrTaxableAmt;
        taxCurrTaxableAmt = 0;
        // With a local tax base, the tax-base taxable amount equals the local one.
        if (myTaxBaseCurrencyCode == myGeneralSetting.LocalCurrencyCode) {
          taxCurrTaxableAmt = localTaxableAmt;
        }
        else {
          taxCurrTaxableAmt = CalcRoundedValue(ref avalLocalTaxAccAmt, ref avalLocalTaxCurrAmt, taxableAmt * toTaxCurrencyRate);
        }
        dr.BeginEdit();
        dr["LocalTaxableAmt"] = localTaxableAmt;
        dr["TaxCurrencyTaxableAmt"] = taxCurrTaxableAmt;
        dr.EndEdit();
        if (inclusiveTax) {
          localTaxableAmt -= localTax;
          taxCurrTaxableAmt -= taxCurrTax;
        }
        localTaxableTotal += localTaxableAmt;
        taxCurrTaxableTotal += taxCurrTaxableAmt;
      }
      myInvoice["LocalTaxableAmt"] = localTaxableTotal;
      myInvoice["TaxCurrencyTaxableAmt"] = taxCurrTaxableTotal;
      myInvoice.EndEdit();
    }

    #region private void SetToAccountRate()
    /// <summary>
    /// Recomputes ToAccountRate for every live row whose account is found in the account lookup;
    /// rows with unknown accounts keep their rate.
    /// </summary>
    private void SetToAccountRate() {
      DataTable localTable = CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).NormalAccountLookupEditBuilder.GetDataTable();

      foreach (DataRow dr in this.ARInvoiceDTLTable.Rows) {
        if (dr.RowState != DataRowState.Deleted) {
          string acc = dr["AccNo"].ToString();
          string accCur = "";
          foreach (DataRow dr2 in localTable.Rows) {
            if (dr2["AccNo"].Equals(acc)) {
              accCur = dr2["CurrencyCode"].ToString();
              break;
            }
          }
          if (accCur.Length != 0) {
            string transCur = CurrencyCode;
            decimal rate = 1;
            if (accCur == transCur) {
              rate = 1;
            }
            else {
              if (accCur == myGeneralSetting.LocalCurrencyCode) {
                rate = CurrencyRate;
              }
              else {
                // If the cross rate lookup throws, the rate stays 1.
                try {
                  rate = myTaxBaseCurrencyCode == "MYR" ? Currency.Create(myDBSetting).GetBankSellCurrencyToCurrency(transCur, accCur, DocDate) : Currency.Create(myDBSetting).GetBankBuyCurrencyToCurrency(transCur, accCur, DocDate);
                }
                catch (Exception) {
                }
              }
            }
            dr["ToAccountRate"] = rate;
            dr.EndEdit();
          }
        }
      }
    }
    #endregion
    #region private void SetLocalToAccountRate()
    /// <summary>
    /// Changes only rows posted to local currency accounts, and only when their rate differs from
    /// CurrencyRate.
    /// </summary>
    private void SetLocalToAccountRate() {
      DataTable localTable = CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).NormalAccountLookupEditBuilder.GetDataTable();

      foreach (DataRow dr in this.ARInvoiceDTLTable.Rows) {
        if (dr.RowState != DataRowState.Deleted) {
          string acc = dr["AccNo"].ToString();
          string accCur = "";
          foreach (DataRow dr2 in localTable.Rows) {
            if (dr2["AccNo"].Equals(acc)) {
              accCur = dr2["CurrencyCode"].ToString();
              break;
            }
          }
          if (accCur == myGeneralSetting.LocalCurrencyCode && Convert.ToDecimal(dr["ToAccountRate"]) !=  CurrencyRate) {
            dr["ToAccountRate"] = CurrencyRate;
            dr.EndEdit();
          }
        }
      }
    }
    #endregion
  }
}
