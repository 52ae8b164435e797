/*
 * Runs the taxable transaction audit inquiry and prepares its report data. Create picks a
 * database-specific subclass, and the constructor restores the saved criteria and report options
 * or falls back to defaults. Inquire resets the result DataSet and turns the criteria into two SQL
 * filter strings with their parameter arrays. It then calls one virtual query per included
 * document type; these do nothing in this class. GetReportDataSource copies the result table as
 * Master and adds a one-row option table for printing and designing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.GL;
using CommonStringId = CYDETOR.TelroNex.GL.CommonStringId;
using Localizer = CYDETOR.Localization.Localizer;

namespace CYDETOR.TelroNex.GL.TaxTransactionAuditTrail
{
  /// <summary>
  /// Taxable Transaction Audit Trail Handler
  /// </summary>
  public class TaxTransactionAuditTrail
  {
    /// <summary>
    /// Report type key passed to DocumentReportDataSet and ReportTool.DesignReport.
    /// </summary>
    public const string ReportType = "Tax Transaction Audit Trail";
    /// <summary>
    /// Names the result DataSet, the table TaxTransactionAuditTable looks up, and the script
    /// object.
    /// </summary>
    protected const string TaxTransactionAudit_TableName = "TaxTransactionAuditTrail";

    protected DBSetting myDBSetting;
    protected DataSet myTaxTransactionAuditDataSet;
    internal ScriptObject myScriptObject;
    protected TaxTransactionAuditTrailCriteria myCriteria;
    private BasicReportOption myReportOption;
    /// <summary>
    /// The tax transaction audit dataset
    /// </summary>
    public DataSet TaxTransactionAuditDataSet
    {
      get { return myTaxTransactionAuditDataSet; }
    }

    /// <summary>
    /// Get the tax transaction audit table
    /// </summary>
    public DataTable TaxTransactionAuditTable
    {
      get
      {
        if (myTaxTransactionAuditDataSet == null)
          return null;
        return myTaxTransactionAuditDataSet.Tables[TaxTransactionAudit_TableName];
      }
    }

    /// <summary>
    /// The query criteria
    /// </summary>
    public TaxTransactionAuditTrailCriteria Criteria
    {
      get { return this.myCriteria; }
    }

    /// <summary>
    /// The Script Object for Script Execution in this TaxTransactionAuditTrail
    /// </summary>
    public ScriptObject ScriptObject
    {
      get { return this.myScriptObject; }
    }

    /// <summary>
    /// The Report Options for Report Printing and Designing of this TaxTransactionAuditTrail
    /// </summary>
    public BasicReportOption ReportOption
    {
      get { return this.myReportOption; }
    }

    internal TaxTransactionAuditTrail(DBSetting dbSetting)
    {
      this.myDBSetting = dbSetting;
      this.myScriptObject = ScriptManager.CreateObject(dbSetting, TaxTransactionAudit_TableName);
      try
      {
        // Any exception while loading is ignored and leaves myCriteria null, so a fresh criteria
        // object is used instead; a restored one is rebound to the current dbSetting.
        myCriteria = (TaxTransactionAuditTrailCriteria)PersistenceUtil.LoadCriteriaData(this.myDBSetting, "TaxTransactionAuditTrailCriteria.setting");
      }
      catch (Exception)
      { 
      }
      if (myCriteria == null)
        myCriteria = new TaxTransactionAuditTrailCriteria(dbSetting);      
      else
        myCriteria.DBSetting = dbSetting;

      try
      {
        // Report options are per-user settings not tied to dbSetting, and a failed load falls back
        // to a new BasicReportOption the same way.
        myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("TaxTransactionAuditTrailReportOption.setting");
      }
      catch (Exception)
      { 
      }
      if (myReportOption == null)
        myReportOption = new BasicReportOption();
    }
    public static TaxTransactionAuditTrail Create(DBSetting dbSetting)
    {
      TaxTransactionAuditTrail taxAuditTrail = null;

      // Only SQL Server yields an instance; other server types go to
      // ThrowServerTypeNotSupportedException, and null is returned if that call comes back.
      if (dbSetting.ServerType == DBServerType.SQLServer)
      {
        taxAuditTrail = new TaxTransactionAuditSQL(dbSetting);
      }
      else
      {
        dbSetting.ThrowServerTypeNotSupportedException();
      }

      return taxAuditTrail;
    }

    public void SaveSetting()
    {
      // Saves under the same file name the constructor loads, so the next instance starts with
      // these criteria.
      PersistenceUtil.SaveCriteriaData(this.myDBSetting, this.myCriteria, "TaxTransactionAuditTrailCriteria.setting");
    }

    public void SaveReportOption()
    {
      PersistenceUtil.SaveUserSetting(this.myReportOption, "TaxTransactionAuditTrailReportOption.setting");
    }
    /// <summary>
    /// Perform the inquiry with the current criteria and the results are stored in TaxTransactionAuditDataSet
    /// </summary>
    /// <example>
    /// <code>
    ///   TaxTransactionAuditTrail taxReport1 = TaxTransactionAuditTrail.Create(dbSetting);
    ///   taxReport1.Inquire();
    ///   taxReport1.TaxTransactionAuditTable.Select("..."); 
    /// </code>
    /// </example>
    public void Inquire()
    {
      // Each call replaces the DataSet and discards earlier results; parameters are prepared first
      // so the SQL fields match the current criteria when the queries run.
      myTaxTransactionAuditDataSet = new DataSet(TaxTransactionAudit_TableName);

      PrepareParameters();

      QueryTaxTransactionAudit();
    }

    /// <summary>
    /// Filter SQL and parameters for the main queries, rebuilt by each Inquire.
    /// </summary>
    protected string myParameterSQL;
    protected SqlParameter[] myParameters;

    /// <summary>
    /// Same filters as above, except that the tax type is matched against BankChargeTaxType.
    /// </summary>
    protected string myParameterSQLForBankCharge;
    protected SqlParameter[] myParametersForBankCharge;
    private void PrepareParameters()
    {
      List<SqlParameter> paraList = new List<SqlParameter>();
      paraList.Add(new SqlParameter("@FromTaxDate", myCriteria.FromTaxDate));
      paraList.Add(new SqlParameter("@ToTaxDate", myCriteria.ToTaxDate));

      // Document date bounds are added only when FilterDocDate is set; tax date bounds are always
      // added.
      if (myCriteria.FilterDocDate)
      {
        paraList.Add(new SqlParameter("@FromDate", myCriteria.FromDate));
        paraList.Add(new SqlParameter("@ToDate", myCriteria.ToDate));
      }

      SearchCriteria search = new SearchCriteria();
      search.AddFilter(myCriteria.TaxTypeFilter);
      search.AddFilter(myCriteria.AccountFilter);

      // BuildSQL receives the list itself, so any parameters it adds are included in the array
      // taken next.
      myParameterSQL = search.BuildSQL(paraList);
      myParameters = paraList.ToArray();


      // ToArray made a separate array, so clearing the list leaves myParameters intact. New
      // SqlParameter objects are created because ADO.NET does not let one parameter sit in two
      // commands' collections.
      paraList.Clear();
      paraList.Add(new SqlParameter("@FromTaxDate", myCriteria.FromTaxDate));
      paraList.Add(new SqlParameter("@ToTaxDate", myCriteria.ToTaxDate));

      if (myCriteria.FilterDocDate)
      {
        paraList.Add(new SqlParameter("@FromDate", myCriteria.FromDate));
        paraList.Add(new SqlParameter("@ToDate", myCriteria.ToDate));
      }

      search = new SearchCriteria();
      Filter bankChgFilter = new Filter("B", "BankChargeTaxType", Localizer.GetString(CommonStringId.Supplier), FilterControlType.TaxTypeTextBox);
      // Copies the user's tax type selection onto a filter for the BankChargeTaxType column by
      // round-tripping its filter-type string.
      bankChgFilter.FromFilterTypeString(myCriteria.TaxTypeFilter.ToFilterTypeString());
      search.AddFilter(bankChgFilter);
      search.AddFilter(myCriteria.AccountFilter);

      myParameterSQLForBankCharge = search.BuildSQL(paraList);
      myParametersForBankCharge = paraList.ToArray();
    }

    protected virtual void QueryTaxTransactionAudit()
    {
      // Each included document type runs its query in this fixed order; with all flags off, the
      // DataSet stays empty.
      if (myCriteria.IncludeJournalEntry)
      {
        QueryJournalEntry(); 
      }
      if (myCriteria.IncludeCashPayment)
      {
        QueryCashPayment();
      }      
      if (myCriteria.IncludeCashReceipt)
      {
        QueryCashReceipt();
      }

      if (myCriteria.IncludeARInvoice)
      { 
        QueryARInvoice();
      }

      if (myCriteria.IncludeARDN)
      {
        QueryARDN();
      }


      if (myCriteria.IncludeARCN)
      {
        QueryARCN();
      }

      if (myCriteria.IncludeAPInvoice)
      {
        QueryAPInvoice();
      }

      if (myCriteria.IncludeAPDN)
      {
        QueryAPDN();
      }

      if (myCriteria.IncludeAPCN)
      {
        QueryAPCN();
      }
    }

    /// <summary>
    /// The base query methods are empty hooks, so results come only from overrides such as those in
    /// TaxTransactionAuditSQL.
    /// </summary>
    protected virtual void QueryCashPayment()
    {
      
    }

    protected virtual void QueryCashReceipt()
    {
      
    }

    protected virtual void QueryJournalEntry()
    { 
      
    }

    protected virtual void QueryARInvoice()
    { 
      
    }

    protected virtual void QueryARDN()
    {
      
    }

    protected virtual void QueryARCN()
    { 
      
    }

    protected virtual void QueryAPInvoice()
    {
      
    }

    protected virtual void QueryAPDN()
    {
      
    }

    protected virtual void QueryAPCN()
    {
      
    }

    public DataTable ReportOptions()
    { 
      // Builds the single-row table of criteria values that the report shows beside the results.
      DataTable dt = new DataTable("Report Option");
      dt.Columns.Add("FromDate", typeof(DateTime));
      dt.Columns.Add("ToDate", typeof(DateTime));
      dt.Columns.Add("FromTaxDate", typeof(DateTime));
      dt.Columns.Add("ToTaxDate", typeof(DateTime));
      dt.Columns.Add("Criteria", typeof(String));
      dt.Columns.Add("ShowCriteria", typeof(String));

      if (myCriteria != null)
      {
        DataRow dr = dt.NewRow();
        dr["Criteria"] = myCriteria.ReadableText;
       
        dr["FromDate"] = myCriteria.FromDate;
        dr["ToDate"] = myCriteria.ToDate;
        dr["FromTaxDate"] = myCriteria.FromTaxDate;
        dr["ToTaxDate"] = myCriteria.ToTaxDate;

        // Stored as the strings Yes or No rather than as a boolean.
        if(myCriteria.IsShowCriteria)
          dr["ShowCriteria"] = "Yes";
        else
          dr["ShowCriteria"] = "No";

        dt.Rows.Add(dr);
      }
      else
      {
        // Without criteria the date columns stay DBNull.
        DataRow dr = dt.NewRow();
        dr["Criteria"] = "Default criteria";
        dr["ShowCriteria"] = "No";
        dt.Rows.Add(dr);
      }
      return dt;
    }

    public Object GetReportDesignerDataSource()
    {
      return GetReportDataSource();
    }

    /// <summary>
    /// Until Inquire has run, myTaxTransactionAuditDataSet is null and an empty result table is used.
    /// </summary>
    private Object GetReportDataSource()
    {
      DocumentReportDataSet dataSet = new DocumentReportDataSet(myDBSetting, ReportType,"Master");     
      // The table is copied because a DataTable can belong to only one DataSet; renaming the copy
      // to Master also leaves the inquiry table's name unchanged for later lookups.
      dataSet.Tables.Add(TaxTransactionAuditTable != null ? TaxTransactionAuditTable.Copy() : new DataTable(TaxTransactionAudit_TableName));
      // Both branches give a table named TaxTransactionAuditTrail, so this lookup finds it either
      // way.
      dataSet.Tables[TaxTransactionAudit_TableName].TableName = "Master";
      dataSet.Tables.Add(this.ReportOptions());
      dataSet.AddDefaultTables();
      return dataSet;
    }

    public void DesignReport()
    {
      // Opens the designer with the same data source GetReportDesignerDataSource returns, so
      // current results appear if Inquire has run.
      ReportTool.DesignReport(ReportType, this.GetReportDataSource(), myDBSetting);
    }
  }
}
