/*
 * Loads, creates, saves, posts, reports on and deletes foreign currency revaluation documents,
 * each held in a DataSet of five tables keyed by FCRevalueKey. Create returns the nested SQL
 * subclass with its helpers wired in, and the base class routes public calls such as
 * NewForeignCurrencyRevaluation, Save and report printing to virtual data methods that the
 * subclass implements against SQL Server. Saving runs in one database transaction: a document
 * number is drawn for new documents, revalue rates and running gain/loss totals are written onto
 * the affected AR and AP documents and knock-offs, a journal entry and GL transactions are posted,
 * and the five tables are stored. Deleting is allowed only for the revaluation with the highest
 * key; it stores a compressed XML snapshot in a trash table and then reverses the same steps. A
 * static asynchronous updater, shared by all instances, is given the DataSet at the end of
 * SaveData and DeleteData.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Xml;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Localization;
using System.IO;
using ICSharpCode.SharpZipLib;
using ICSharpCode.SharpZipLib.Zip;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.TelroNex.GL.JournalEntry;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Settings;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.ForeignCurrencyRevaluation
{
  /// <summary>
  /// Represents an object that performs data access logic for Foreign Currency Revaluation
  /// </summary>
  public class ForeignCurrencyRevaluationCommand
  {
  /// <summary>
    /// Internal constructor that creates an instance of <see cref="ForeignCurrencyRevaluationCommand"/> class
    /// </summary>
    internal ForeignCurrencyRevaluationCommand() { }

    /// <summary>
    /// Create a ForeignCurrencyRevaluationCommand with specified database setting
    /// </summary>
    /// <param name="dbSetting">The database setting.</param>
    /// <returns>The newly created ForeignCurrencyRevaluationCommand</returns>
    /// <exception cref="CYDETOR.Data.DataError">Thrown when the database setting is not supported by ForeignCurrencyRevaluationCommand.</exception>
    /// <remarks>Database setting contains information such as database user name,
    /// database password, database name, and etc.</remarks>
    public static ForeignCurrencyRevaluationCommand Create(DBSetting dbSetting)
    {
      // Only SQL Server settings are handled; for any other server type
      // ThrowServerTypeNotSupportedException is called instead of building an instance. The object
      // handed back is the nested ForeignCurrencyRevaluationCommandSQL, so the virtual data
      // methods below resolve to its overrides.
      ForeignCurrencyRevaluationCommand ret = null;
      if (dbSetting.ServerType == DBServerType.SQL)
        ret = new ForeignCurrencyRevaluationCommandSQL();
      else
        dbSetting.ThrowServerTypeNotSupportedException();

      // The helpers set here are used by later calls: myDBReg allocates keys, myGLHelper describes
      // accounts, myFiscalYear checks document dates, myGeneralSetting supplies the local currency
      // code and myUserAuthentication the login user written to trash records.
      ret.myDBSetting = dbSetting;

      ret.myDBReg = DBRegistry.Create(dbSetting);
      ret.myGLHelper = GL.GL.Create(dbSetting);
      ret.myFiscalYear = Common.FiscalYear.GetOrCreate(dbSetting);
      ret.myGeneralSetting = GeneralSetting.GetOrCreate(dbSetting);
      ret.myUserAuthentication = Authentication.UserAuthentication.GetOrCreate(dbSetting);

      return ret;
    }

    /// <summary>
    /// Gets report designer data source.
    /// </summary>
    /// <remarks>
    /// Used by Report Designer
    /// </remarks>
    public object GetReportDesignerDataSource()
    {
      // The design-time source is built from up to five stored revaluations rather than one
      // document, then shaped by the same PreparingReportDataSet as a printed document, so the
      // designer sees the same tables and relations.
      DataSet ds = LoadDesignReportData();
      return PreparingReportDataSet(ds);
    }

    /// <summary>
    /// Preview Report with specified Docuemnt Key
    /// </summary>
    /// <param name="docKey">The Document Key of Revalue.</param>
    /// <param name="defaultReport">True to preview using default Ducument Report</param>
    /// <param name="showModal">Specify whether modal preview window, true for modal, false otherwise, default is false</param>
    public void PreviewReport(long docKey, bool defaultReport, bool showModal)
    {
      // The table name and key column set on ReportInfo tell the report tool which FCRevalue row
      // holds this document's PrintCount. Report options come from the per-user setting file
      // through LoadReportOption.
      ReportInfo reportInfo = new ReportInfo(Localizer.GetString(ForeignCurrencyRevaluationStringId.ForeignCurrencyRevaluationReport), "FCRV_DOC_REPORT_PRINT", "FCRV_DOC_REPORT_EXPORT", "");
      reportInfo.UpdatePrintCountTableName = REVALUE_TABLE;
      reportInfo.UpdatePrintCountPrimaryKeyName = "FCRevalueKey";
      ReportTool.PreviewReport(DocumentStyleReportType, GetReportDataSource(docKey), myDBSetting, defaultReport, showModal, LoadReportOption(), reportInfo);
    }

    /// <summary>
    /// Print Report with specified Docuemnt Key
    /// </summary>
    /// <param name="docKey">The Document Key of Revalue.</param>
    /// <param name="defaultReport">True to print using default Ducument Report</param>
    public void PrintReport(long docKey, bool defaultReport)
    {
      // Same ReportInfo setup as PreviewReport, but the data goes straight to printing with no
      // modal option.
      ReportInfo reportInfo = new ReportInfo(Localizer.GetString(ForeignCurrencyRevaluationStringId.ForeignCurrencyRevaluationReport), "FCRV_DOC_REPORT_PRINT", "FCRV_DOC_REPORT_EXPORT", "");
      reportInfo.UpdatePrintCountTableName = REVALUE_TABLE;
      reportInfo.UpdatePrintCountPrimaryKeyName = "FCRevalueKey";
      ReportTool.PrintReport(DocumentStyleReportType, GetReportDataSource(docKey), myDBSetting, defaultReport, LoadReportOption(), reportInfo);
    }

    /// <summary>
    /// Get Report DataSource with specified Document Key
    /// </summary>
    /// <param name="docKey">The Docuemnt Key</param>
    /// <returns>The Report DataSource</returns>
    /// <remarks>Use As ReportTool.PreviewReport() Method's <see cref="CYDETOR.TelroNex.Report.ReportTool.PreviewReport"/> parameter</remarks>
    public object GetReportDataSource(long docKey)
    {
      // For a positive key LoadData returns that revaluation's rows. For a key of zero or below it
      // returns empty schema tables, so the report gets no rows.
      DataSet ds = LoadData(docKey);
      return PreparingReportDataSet(ds);
    }

    /// <summary>
    /// Load document report option from file
    /// </summary>
    /// <returns>Document report option</returns>
    /// <remarks>The option will not be null</remarks>
    public BasicReportOption LoadReportOption()
    {
      // Any failure while reading or casting the stored setting is swallowed, and a null or failed
      // load falls back to a fresh BasicReportOption, so callers never receive null.
      BasicReportOption reportOption = null;
      try
      {
        reportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting(ReportOptionSettingFileName);
      }
      catch { }

      if (reportOption == null)
        reportOption = new BasicReportOption();
      return reportOption;
    }

    /// <summary>
    /// Save document report option to file
    /// </summary>
    /// <param name="reportOption">option object</param>
    public void SaveReportOption(BasicReportOption reportOption)
    {
      // Writes to the same per-user file that LoadReportOption reads, named by
      // ReportOptionSettingFileName.
      PersistenceUtil.SaveUserSetting(reportOption, ReportOptionSettingFileName);
    }

    /// <summary>
    /// Preparing Document Report DataSet
    /// </summary>
    /// <param name="dsReportData">The DataSet contains Report Data</param>
    /// <returns>Prepared DataSet</returns>
    private DocumentReportDataSet PreparingReportDataSet(DataSet dsReportData)
    {
      // Only four of the five loaded tables go into the report set; FCRevalueLock is left out.
      // Copy() is needed because a DataTable can belong to only one DataSet, and it leaves the
      // source DataSet's tables untouched.
      DocumentReportDataSet ds = new DocumentReportDataSet(myDBSetting, DocumentStyleReportType, "Revalue Currency Rate Table", "Revalue Document List Table");
      ds.Tables.Add(dsReportData.Tables[REVALUE_TABLE].Copy());
      ds.Tables.Add(dsReportData.Tables[REVALUE_RATE_TABLE].Copy());
      ds.Tables.Add(dsReportData.Tables[REVALUE_DOC_TABLE].Copy());
      ds.Tables.Add(dsReportData.Tables[REVALUE_GLACCOUNT_TABLE].Copy());

      // Each detail table is linked to the master by FCRevalueKey with createConstraints false, so
      // no unique or foreign-key constraints are added and detail rows with no matching master do
      // not throw.
      DataRelation relation = new DataRelation("MasterRateRelation", ds.Tables[REVALUE_TABLE].Columns["FCRevalueKey"], ds.Tables[REVALUE_RATE_TABLE].Columns["FCRevalueKey"], false);
      ds.Relations.Add(relation);
      relation = new DataRelation("MasterDocumentRelation", ds.Tables[REVALUE_TABLE].Columns["FCRevalueKey"], ds.Tables[REVALUE_DOC_TABLE].Columns["FCRevalueKey"], false);
      ds.Relations.Add(relation);
      relation = new DataRelation("MasterGLAccountRelation", ds.Tables[REVALUE_TABLE].Columns["FCRevalueKey"], ds.Tables[REVALUE_GLACCOUNT_TABLE].Columns["FCRevalueKey"], false);
      ds.Relations.Add(relation);

      ds.AddDefaultTables();
      return ds;
    }

    /// <summary>
    /// Load data of ForeignCurrencyRevalue given ForeignCurrencyRevalue key
    /// </summary>
    /// <param name="fcRevalueKey">The key of ForeignCurrencyRevalue to load; pass in key of -1 to cause a new row created with default value</param>
    /// <returns>A dataset that contains foreign currency revalue data</returns>
    protected virtual DataSet LoadData(long fcRevalueKey) { return null; }

    /// <summary>
    /// Load data of ForeignCurrencyRevalueReport to Design
    /// </summary>
    /// <returns>A dataset that lastest 5 rows foreign currency revalue data to design</returns>
    protected virtual DataSet LoadDesignReportData() { return null; }

    /// <summary>
    /// Save a data of ForeignCurrencyRevalue
    /// </summary>
    /// <param name="ds">A dataset that contains foreign currency revalue data to save</param>
    /// <param name="docNoFormatName">A docuement no when save on new Document </param>
    protected virtual void SaveData(DataSet ds, string docNoFormatName) { }

    /// <summary>
    /// Post Gl Account for the ForeignCurrencyRevalue data (for internal use only)
    /// </summary>
    /// <param name="dbSetting">Database setting to use</param>
    /// <param name="ds">The <see cref="System.Data.DataSet"/> contains ForeignCurrencyRevalue data</param>
    protected virtual void PostGL(DBSetting dbSetting, DataSet ds) { }

    /// <summary>
    /// Delete ForeignCurrencyRevalue data
    /// </summary>
    /// <param name="fcRevalueKey">The key of ForeignCurrencyRevalue to delete</param>
    public virtual void DeleteData(long fcRevalueKey) { }

    /// <summary>
    /// The base versions of these data methods return null; the SQL subclass overrides each one.
    /// LoadLastFCRevalueRow yields the row with the highest FCRevalueKey, and callers treat it as
    /// the latest revaluation.
    /// </summary>
    internal virtual DataRow LoadLastFCRevalueRow() { return null; }

    protected virtual DataTable LoadForeignCurrencyTable() { return null; }

    /// <summary>
    /// The SQL override gathers open foreign-currency AR and AP balances dated on or before
    /// revalueDate.
    /// </summary>
    internal virtual DataTable LoadOutstandingARAPFCTransaction(DateTime revalueDate) { return null; }

    /// <summary>
    /// The SQL override collects foreign-currency documents and their knock-off records dated on or
    /// before revalueDate, coded with the same ObjType values that UpdateRevalueLock acts on.
    /// </summary>
    internal virtual DataTable LoadARAPLockTransaction(DateTime revalueDate) { return null; }


    #region Protected Properties and Fields
    /// <summary>
    /// Gets DBSetting Object
    /// </summary>
    public DBSetting DBSetting { get { return myDBSetting; } }
    
    /// <summary>
    /// This is the plain, non-transactional setting. Save and delete open a transaction from it
    /// with StartTransaction and pass the returned setting to each write inside that transaction.
    /// </summary>
    protected DBSetting myDBSetting;
    /// <summary>
    /// Hands out new FCRevalueKey and DtlKey values from the global unique key counter.
    /// </summary>
    internal DBRegistry myDBReg;

    /// <summary>
    /// Gets or create asynchronous data set update object
    /// </summary>
    public AsyncDataSetUpdate DataSetUpdate
    {
      get
      {
        // The updater is created on first use and kept in a static field, so all command instances
        // share one AsyncDataSetUpdate.
        if (myDataSetUpdate == null)
          myDataSetUpdate = new AsyncDataSetUpdate();
        return myDataSetUpdate;
      }
    }

    /// <summary>
    /// Assigned only by InitNewMasterRow, with the key allocated for the newest master row.
    /// </summary>
    internal long myFCRevalueKey;

    protected GL.GL myGLHelper;
    /// <summary>
    /// Used to check a document's date before it is saved or deleted.
    /// </summary>
    protected internal Common.FiscalYear myFiscalYear;
    protected GeneralSetting myGeneralSetting;
    protected Authentication.UserAuthentication myUserAuthentication;
    #endregion

    #region Protected Constants
    /// <summary>
    /// These names are used to rename the tables that the SQL queries load and to look those tables
    /// up later. PostJournalEntry, PostGL and DeleteData spell the same names as literals, so
    /// renaming a constant means updating those literals too.
    /// </summary>
    internal const string REVALUE_TABLE = "FCRevalue";
    internal const string REVALUE_RATE_TABLE = "FCRevalueRate";
    internal const string REVALUE_DOC_TABLE = "FCRevalueDocument";
    internal const string REVALUE_LOCK_TABLE = "FCRevalueLock";
    internal const string REVALUE_GLACCOUNT_TABLE = "FCRevalueGLAccount";

    /// <summary>
    /// Document Format Name
    /// </summary>
    public const string DocumentStyleReportType = "Foreign Currency Revaluation";
    #endregion

    #region Private constants
    /// <summary>
    /// Report Option File Name saved to user local directory
    /// </summary>
    protected const string ReportOptionSettingFileName = "ForeignCurrencyRevaluationReportOption.setting";
    #endregion

    #region Private static
    /// <summary>
    /// Static, so one updater serves every instance; see DataSetUpdate.
    /// </summary>
    private static AsyncDataSetUpdate myDataSetUpdate;
    #endregion

    /// <summary>
    /// Base returns null; the SQL override returns every FCRevalue row.
    /// </summary>
    public virtual DataTable LoadBrowseTable()
    {
      return null;
    }

    public ForeignCurrencyRevaluation NewForeignCurrencyRevaluation()
    {
      // Passing -1 makes LoadData return empty tables that carry only the schema, ready for a new
      // master row and rate rows.
      DataSet ds = this.LoadData(-1);
      DataRow masterRow = ds.Tables[REVALUE_TABLE].NewRow();
      // InitNewMasterRow allocates the new FCRevalueKey, so it must run before the rate rows copy
      // masterRow["FCRevalueKey"].
      InitNewMasterRow(masterRow);
      ds.Tables[REVALUE_TABLE].Rows.Add(masterRow);

      // One rate row is added for each currency other than the local one, seeded with the
      // BankBuyRate and BankSellRate stored in CURRENCY, and each row gets its own DtlKey from the
      // key registry. Example: with currencies A, B and C on file and A as local currency, two
      // rate rows are added, for B and C.
      DataTable tempRates = LoadForeignCurrencyTable();
      DataTable rates = ds.Tables[REVALUE_RATE_TABLE];
      foreach (DataRow tempRow in tempRates.Rows)
      {
        DataRow row = rates.NewRow();
        row["DtlKey"] = myDBReg.IncOne(new RegistryID.PrimaryKeyID.GlobalUniqueKey());
        row["FCRevalueKey"] = masterRow["FCRevalueKey"];
        row["CurrencyCode"] = tempRow["CurrencyCode"];
        row["BankBuyRate"] = tempRow["BankBuyRate"];
        row["BankSellRate"] = tempRow["BankSellRate"];
        // EndEdit closes any pending edit on the detached row before it is added to the table.
        row.EndEdit();
        rates.Rows.Add(row);
      }

      // The wrapper holds this command and the DataSet; Save and InternalPostToGL later read its
      // RevalueTable and RevalueDataSet.
      return new ForeignCurrencyRevaluation(this, ds);
    }

    public ForeignCurrencyRevaluation GetForeignCurrencyRevaluation(long fcRevalueKey)
    {
      // No row is created here. A key that does not exist returns empty tables, and a key of zero
      // or below returns schema-only tables.
      DataSet ds = LoadData(fcRevalueKey);
      return new ForeignCurrencyRevaluation(this, ds);
    }

    public void Save(ForeignCurrencyRevaluation fcRevalue, string userID, string docNoFormatName)
    {
      // The date on the single master row is checked against the fiscal year before anything is
      // written.
      DateTime docDate = Convert.ToDateTime(fcRevalue.RevalueTable.Rows[0]["DocDate"]);
      myFiscalYear.CheckTransactionDate(docDate, "ForeignCurrencyRevaluation", myDBSetting);

      // The creation stamp and user are set on every Save, including saves of an existing
      // document, using the server clock. PostJournalEntry and PostGL later read CreatedUserID as
      // the user to save under.
      fcRevalue.RevalueTable.Rows[0]["CreatedTimeStamp"] = myDBSetting.GetServerTime();
      fcRevalue.RevalueTable.Rows[0]["CreatedUserID"] = userID;
      // SaveData receives the wrapper's live DataSet. It works on a copy and writes DocNo, JEKey
      // and GLTrxID back only after the transaction.
      SaveData(fcRevalue.RevalueDataSet, docNoFormatName);
    }

    public void InternalPostToGL(ForeignCurrencyRevaluation fcRevalue)
    {
      // Reposting is allowed only for a master row whose changes have been accepted, which
      // SaveData does with AcceptChanges after storing. A new or edited, unsaved document raises
      // an AppException. PostGL then runs on myDBSetting, outside any transaction started here.
      if (fcRevalue.RevalueTable.Rows[0].RowState != DataRowState.Unchanged)
        throw new AppException(Localizer.GetString(ForeignCurrencyRevStringId.RevTableNotInUnchangedState));
      PostGL(myDBSetting, fcRevalue.RevalueDataSet);
    }

    public bool IsLastForeignCurrencyRevaluation(long fcRevalueKey)
    {
      // Example: with stored keys 101, 102 and 105, only 105 returns true. When no revaluation
      // exists, every key returns false.
      DataRow lastRow = LoadLastFCRevalueRow();
      if (lastRow == null)
        return false;
      return Convert.ToInt64(lastRow["FCRevalueKey"]) == fcRevalueKey;
    }

    public DateTime GetLastForeignCurrencyRevaluationDate()
    {
      // DateTime.MinValue signals that no revaluation exists yet.
      DataRow lastRow = LoadLastFCRevalueRow();
      if (lastRow == null)
        return DateTime.MinValue;
      return Convert.ToDateTime(lastRow["DocDate"]);
    }

    /// <summary>
    /// The base versions do nothing; the SQL overrides adjust RefCount on the revaluation with the
    /// highest key.
    /// </summary>
    public virtual void IncRefCount() { }

    public virtual void DecRefCount() { }

    /// <summary>
    /// Base returns null, which DeleteData treats the same as an empty table.
    /// </summary>
    public virtual DataTable GetCannotDeleteKnockOffLinkTable() { return null; }

    #region Private Methods
    private void InitNewMasterRow(DataRow row)
    {
      // The key comes from the global unique key counter and is also kept in myFCRevalueKey.
      myFCRevalueKey = myDBReg.IncOne(new RegistryID.PrimaryKeyID.GlobalUniqueKey());
      row["FCRevalueKey"] = myFCRevalueKey;
      row["PrintCount"] = 0;
      row["RefCount"] = 0;
      row["TotalGainLoss"] = 0;
      // SaveData tests for this exact "<<New>>" text to decide whether to draw a real document
      // number, so the two must change together.
      row["DocNo"] = "<<New>>";
      row["DocDate"] = DateTime.Today;
      // The flag is stored as text through Convert.BooleanToText.
      row["UseSingleGainLossAccount"] = Convert.BooleanToText(true);

      // The gain and loss accounts, journal type and description are copied from the latest
      // revaluation. When none exists, the account and journal fields start empty and Description
      // is left unset; SaveData rejects an empty journal type and requires both accounts to pass
      // IsLeafAccount.
      DataRow lastFCRevalueRow = LoadLastFCRevalueRow();
      if (lastFCRevalueRow != null)
      {
        row["UnrealizedGainAccount"] = lastFCRevalueRow["UnrealizedGainAccount"];
        row["UnrealizedLossAccount"] = lastFCRevalueRow["UnrealizedLossAccount"];
        row["GainLossJournalType"] = lastFCRevalueRow["GainLossJournalType"];
        row["Description"] = lastFCRevalueRow["Description"];
      }
      else
      {
        row["UnrealizedGainAccount"] = "";
        row["UnrealizedLossAccount"] = "";
        row["GainLossJournalType"] = "";
      }
      row["CreatedUserID"] = "";
      // Save overwrites this value with the server time before storing.
      row["CreatedTimeStamp"] = DateTime.MinValue;
      row.EndEdit();
    }
    #endregion
    /// <summary>
    /// Implements the data methods against SQL Server tables. Each write uses the DBSetting passed
    /// in, so it joins the caller's transaction.
    /// </summary>
    public class ForeignCurrencyRevaluationCommandSQL : ForeignCurrencyRevaluationCommand
    {
      public override DataTable LoadBrowseTable()
      {
        // Loads the whole FCRevalue table with no filter or ordering.
        return myDBSetting.GetDataTable("SELECT * FROM FCRevalue", true);
      }

      protected override DataSet LoadData(long fcRevalueKey)
      {
        DataSet ds = new DataSet();
        DataTable table;

        // Any key of zero or less, such as the -1 from NewForeignCurrencyRevaluation, yields empty
        // tables with just the schema. A positive key loads that revaluation's rows.
        if (fcRevalueKey <= 0)
        {
          ds.Tables.Add(table = myDBSetting.GetSchema("SELECT * FROM FCRevalue"));
          table.TableName = REVALUE_TABLE;
          ds.Tables.Add(table = myDBSetting.GetSchema("SELECT * FROM FCRevalueRate"));
          table.TableName = REVALUE_RATE_TABLE;
          ds.Tables.Add(table = myDBSetting.GetSchema("SELECT * FROM FCRevalueDocument"));
          table.TableName = REVALUE_DOC_TABLE;
          ds.Tables.Add(table = myDBSetting.GetSchema("SELECT * FROM FCRevalueLock"));
          table.TableName = REVALUE_LOCK_TABLE;
          // The GL account table is inner-joined to GLMAST to add each account's CurrencyCode, so
          // FCRevalueGLAccount rows whose AccNo is not in GLMAST are not loaded.
          ds.Tables.Add(table = myDBSetting.GetSchema("SELECT A.*, B.CurrencyCode FROM FCRevalueGLAccount A, GLMAST B WHERE A.AccNo=B.AccNo"));
          table.TableName = REVALUE_GLACCOUNT_TABLE;
        }
        else
        {
          // Each table is renamed to its constant because the rest of the code looks tables up by
          // those names, not by the name the query produced.
          ds.Tables.Add(table = myDBSetting.GetDataTable("SELECT * FROM FCRevalue WHERE FCRevalueKey=@FCRevalueKey", true, new SqlParameter("@FCRevalueKey", fcRevalueKey)));
          table.TableName = REVALUE_TABLE;
          ds.Tables.Add(table = myDBSetting.GetDataTable("SELECT * FROM FCRevalueRate WHERE FCRevalueKey=@FCRevalueKey", true, new SqlParameter("@FCRevalueKey", fcRevalueKey)));
          table.TableName = REVALUE_RATE_TABLE;
          ds.Tables.Add(table = myDBSetting.GetDataTable("SELECT * FROM FCRevalueDocument WHERE FCRevalueKey=@FCRevalueKey", true, new SqlParameter("@FCRevalueKey", fcRevalueKey)));
          table.TableName = REVALUE_DOC_TABLE;
          ds.Tables.Add(table = myDBSetting.GetDataTable("SELECT * FROM FCRevalueLock WHERE FCRevalueKey=@FCRevalueKey", true, new SqlParameter("@FCRevalueKey", fcRevalueKey)));
          table.TableName = REVALUE_LOCK_TABLE;
          ds.Tables.Add(table = myDBSetting.GetDataTable("SELECT A.*, B.CurrencyCode FROM FCRevalueGLAccount A, GLMAST B WHERE A.AccNo=B.AccNo AND FCRevalueKey=@FCRevalueKey", true, new SqlParameter("@FCRevalueKey", fcRevalueKey)));
          table.TableName = REVALUE_GLACCOUNT_TABLE;
        }

        return ds;
      }

      protected override DataSet LoadDesignReportData()
      {
        DataSet ds = new DataSet();
        // TOP 5 with ascending ORDER BY picks the five lowest keys. Each child query repeats the
        // same sub-select, so the detail rows match exactly those five masters.
        DataTable table = myDBSetting.GetDataTable("SELECT TOP 5 * FROM FCRevalue ORDER BY FCRevalueKey", true);
        table.TableName = REVALUE_TABLE;
        ds.Tables.Add(table);
        table = myDBSetting.GetDataTable("SELECT * FROM FCRevalueRate WHERE FCRevalueKey IN (SELECT TOP 5 FCRevalueKey FROM FCRevalue ORDER BY FCRevalueKey)", true);
        table.TableName = REVALUE_RATE_TABLE;
        ds.Tables.Add(table);
        table = myDBSetting.GetDataTable("SELECT * FROM FCRevalueDocument WHERE FCRevalueKey IN (SELECT TOP 5 FCRevalueKey FROM FCRevalue ORDER BY FCRevalueKey)", true);
        table.TableName = REVALUE_DOC_TABLE;
        ds.Tables.Add(table);
        table = myDBSetting.GetDataTable("SELECT * FROM FCRevalueLock WHERE FCRevalueKey IN (SELECT TOP 5 FCRevalueKey FROM FCRevalue ORDER BY FCRevalueKey)", true);
        table.TableName = REVALUE_LOCK_TABLE;
        ds.Tables.Add(table);
        table = myDBSetting.GetDataTable("SELECT A.*, B.CurrencyCode FROM FCRevalueGLAccount A, GLMAST B WHERE A.AccNo=B.AccNo AND FCRevalueKey IN (SELECT TOP 5 FCRevalueKey FROM FCRevalue ORDER BY FCRevalueKey)", true);
        table.TableName = REVALUE_GLACCOUNT_TABLE;
        ds.Tables.Add(table);
        return ds;
      }

      protected override void SaveData(DataSet ds, string docNoFormatName)
      {
        // All work happens on a copy, so the caller's DataSet keeps its state if validation or the
        // transaction fails. Only DocNo, JEKey and GLTrxID are copied back afterwards.
        DataSet tmp = ds.Copy();
        DataTable revalueTable = tmp.Tables[REVALUE_TABLE];
        DataTable documentTable = tmp.Tables[REVALUE_DOC_TABLE];
        DataTable revalueLockTable = tmp.Tables[REVALUE_LOCK_TABLE];
        DataTable rateTable = tmp.Tables[REVALUE_RATE_TABLE];
        DataTable revalueGLAccountTable = tmp.Tables[REVALUE_GLACCOUNT_TABLE];
        
        // Reject if there is no revalue transaction at all
        if (documentTable.Rows.Count == 0 || revalueLockTable.Rows.Count == 0)
        {
          // The save is refused only when there are no GL account rows and at least one of the
          // document or lock tables is empty. Example: 0 document rows, 3 lock rows and 0 GL
          // account rows raise the AppException. A save with document and lock rows but no GL
          // account rows passes, and so does one with only GL account rows.
          if (revalueGLAccountTable.Rows.Count == 0)
          {
            throw new AppException(Localizer.GetString(ForeignCurrencyRevaluationStringId.ErrorMessage_CannotSaveCauseNoRevalueTransaction));
          }
        }


        string newDocNo = "";
        DataRow revalueRow = revalueTable.Rows[0];
        // A new document is recognised only by the "<<New>>" DocNo that InitNewMasterRow sets.
        bool newRevalue = revalueRow["DocNo"].ToString() == "<<New>>";
        // Both unrealized accounts must be leaf accounts and a journal type must be set. These
        // checks run before the transaction opens, so nothing is written when they fail.
        GL.GL glHelper = GL.GL.Create(myDBSetting);
        if (!glHelper.IsLeafAccount(revalueRow["UnrealizedGainAccount"].ToString()))
        {
          throw new AppException(Localizer.GetString(ForeignCurrencyRevaluationStringId.ErrorMessage_InvalidUnrealizedGainAcc));
        }
        if (!glHelper.IsLeafAccount(revalueRow["UnrealizedLossAccount"].ToString()))
        {
          throw new AppException(Localizer.GetString(ForeignCurrencyRevaluationStringId.ErrorMessage_InvalidUnrealizedLossAcc));
        }
        if (revalueRow["GainLossJournalType"].ToString().Length == 0)
        {
          throw new AppException(Localizer.GetString(ForeignCurrencyRevaluationStringId.ErrorMessage_InvalidUnrealizedGain_Loss));
        }
        // From here every write goes through the transactional dbSetting. Commit is reached only
        // when all steps succeed, and EndTransaction runs on every path. A SqlException goes to
        // DataError.HandleSqlException; any other exception, such as an AppException from a
        // posting step, propagates after EndTransaction and skips the write-back below.
        DBSetting dbSetting = myDBSetting.StartTransaction(); //Transaction Begin
        try
        {
          //Steps:
          // 1) Increase document no for new document
          // 2) Update other documents: update the revalue rate to each Document
          // 3) Post journal entry
          // 4) Post GL
          // 5) Save foreign currency revalue
          // 6) Commit
          if (newRevalue)
          {
            // The number is drawn from the "JE" number series for the given format name and
            // document date, inside the same transaction.
            newDocNo = Document.Document.CreateDocument(dbSetting).IncreaseNextNumber("JE", docNoFormatName, Convert.ToDateTime(revalueRow["DocDate"]));
            revalueRow["DocNo"] = newDocNo;
          }
          
          // Lock rows write revalue rates onto the source documents and mark knock-offs with this
          // FCRevalueKey. Then each nonzero document GainLoss is added to that document's running
          // total. Both steps run before posting, inside the same transaction.
          UpdateRevalueLock(dbSetting, revalueLockTable, Convert.ToInt64(revalueRow["FCRevalueKey"]));
          UpdateTotalGainLossInDocument(dbSetting, documentTable);

          // PostJournalEntry must run before the table saves because it writes JEKey onto the
          // master row. PostGL may fill in GLTrxID. Both values reach the database through the
          // FCRevalue save below.
          PostJournalEntry(dbSetting, tmp);
          PostGL(dbSetting, tmp);

          // The master table is stored first, then the four detail tables, each against its own
          // base table.
          dbSetting.SimpleSaveDataTable(revalueTable, "SELECT * FROM FCRevalue");
          dbSetting.SimpleSaveDataTable(documentTable, "SELECT * FROM FCRevalueDocument");
          dbSetting.SimpleSaveDataTable(revalueLockTable, "SELECT * FROM FCRevalueLock");
          dbSetting.SimpleSaveDataTable(rateTable, "SELECT * FROM FCRevalueRate");
          dbSetting.SimpleSaveDataTable(revalueGLAccountTable, "SELECT * FROM FCRevalueGLAccount");

          dbSetting.Commit();
        }
        catch (SqlException ex)
        {
          DataError.HandleSqlException(ex);
        }
        finally
        {
          dbSetting.EndTransaction();
        }

        // Update actual object's new DocNo, JEKey and GLTrxID
        if (newRevalue)
          ds.Tables[REVALUE_TABLE].Rows[0]["DocNo"] = newDocNo;
        // The caller's DataSet receives the values generated inside the transaction; revalueRow
        // here is the copy's master row.
        ds.Tables[REVALUE_TABLE].Rows[0]["JEKey"] = revalueRow["JEKey"];
        ds.Tables[REVALUE_TABLE].Rows[0]["GLTrxID"] = revalueRow["GLTrxID"];
        // Then Accept Changes to change all changed row's RowState to Unchanged
        ds.AcceptChanges();

        // After AcceptChanges every row is Unchanged, which InternalPostToGL requires. The shared
        // async updater is then given the updated DataSet.
        DataSetUpdate.Update(myDBSetting, ds, AsyncDataSetUpdateAction.Update);
      }

      /// <summary>
      /// For each document row with a nonzero GainLoss, the amount is added to TotalRevalueGainLoss
      /// on the matching document, with NULL treated as 0. Example: a total of 12.50 and a GainLoss
      /// of -3.00 give 9.50. Only types RI, RD, RP, RC, PB, PD, PP and PC are updated; rows of
      /// other types, such as RF, PF or CT, are ignored. ReverseTotalGainLossInDocument subtracts
      /// the same amounts.
      /// </summary>
      private void UpdateTotalGainLossInDocument(DBSetting dbSetting, DataTable documentTable)
      {
        #region AR
        foreach (DataRow row in documentTable.Select("DocType = 'RI' AND GainLoss<>0"))
        {
          dbSetting.ExecuteNonQuery("UPDATE ARInvoice SET TotalRevalueGainLoss=ISNULL(TotalRevalueGainLoss,0)+@RevalueGainLoss WHERE DocKey=@DocKey",
            new SqlParameter("@RevalueGainLoss", Convert.ToDecimal(row["GainLoss"])),
            new SqlParameter("@DocKey", Convert.ToInt64(row["DocKey"])));
        }
        foreach (DataRow row in documentTable.Select("DocType = 'RD' AND GainLoss<>0"))
        {
          dbSetting.ExecuteNonQuery("UPDATE ARDN SET TotalRevalueGainLoss=ISNULL(TotalRevalueGainLoss,0)+@RevalueGainLoss WHERE DocKey=@DocKey",
            new SqlParameter("@RevalueGainLoss", Convert.ToDecimal(row["GainLoss"])),
            new SqlParameter("@DocKey", Convert.ToInt64(row["DocKey"])));
        }
        foreach (DataRow row in documentTable.Select("DocType = 'RP' AND GainLoss<>0"))
        {
          dbSetting.ExecuteNonQuery("UPDATE ARPayment SET TotalRevalueGainLoss=ISNULL(TotalRevalueGainLoss,0)+@RevalueGainLoss WHERE DocKey=@DocKey",
            new SqlParameter("@RevalueGainLoss", Convert.ToDecimal(row["GainLoss"])),
            new SqlParameter("@DocKey", Convert.ToInt64(row["DocKey"])));
        }
        foreach (DataRow row in documentTable.Select("DocType = 'RC' AND GainLoss<>0"))
        {
          dbSetting.ExecuteNonQuery("UPDATE ARCN SET TotalRevalueGainLoss=ISNULL(TotalRevalueGainLoss,0)+@RevalueGainLoss WHERE DocKey=@DocKey",
            new SqlParameter("@RevalueGainLoss", Convert.ToDecimal(row["GainLoss"])),
            new SqlParameter("@DocKey", Convert.ToInt64(row["DocKey"])));
        }
        #endregion

        #region AP
        foreach (DataRow row in documentTable.Select("DocType = 'PB' AND GainLoss<>0"))
        {
          dbSetting.ExecuteNonQuery("UPDATE APInvoice SET TotalRevalueGainLoss=ISNULL(TotalRevalueGainLoss,0)+@RevalueGainLoss WHERE DocKey=@DocKey",
            new SqlParameter("@RevalueGainLoss", Convert.ToDecimal(row["GainLoss"])),
            new SqlParameter("@DocKey", Convert.ToInt64(row["DocKey"])));
        }
        foreach (DataRow row in documentTable.Select("DocType = 'PD' AND GainLoss<>0"))
        {
          dbSetting.ExecuteNonQuery("UPDATE APDN SET TotalRevalueGainLoss=ISNULL(TotalRevalueGainLoss,0)+@RevalueGainLoss WHERE DocKey=@DocKey",
            new SqlParameter("@RevalueGainLoss", Convert.ToDecimal(row["GainLoss"])),
            new SqlParameter("@DocKey", Convert.ToInt64(row["DocKey"])));
        }
        foreach (DataRow row in documentTable.Select("DocType = 'PP' AND GainLoss<>0"))
        {
          dbSetting.ExecuteNonQuery("UPDATE APPayment SET TotalRevalueGainLoss=ISNULL(TotalRevalueGainLoss,0)+@RevalueGainLoss WHERE DocKey=@DocKey",
            new SqlParameter("@RevalueGainLoss", Convert.ToDecimal(row["GainLoss"])),
            new SqlParameter("@DocKey", Convert.ToInt64(row["DocKey"])));
        }
        foreach (DataRow row in documentTable.Select("DocType = 'PC' AND GainLoss<>0"))
        {
          dbSetting.ExecuteNonQuery("UPDATE APCN SET TotalRevalueGainLoss=ISNULL(TotalRevalueGainLoss,0)+@RevalueGainLoss WHERE DocKey=@DocKey",
            new SqlParameter("@RevalueGainLoss", Convert.ToDecimal(row["GainLoss"])),
            new SqlParameter("@DocKey", Convert.ToInt64(row["DocKey"])));
        }
        #endregion
      }

      /// <summary>
      /// Each lock row stamps its RevalueRate on the document whose DocKey equals ObjKey, in the
      /// table chosen by ObjType. Eleven document types are covered, including refunds (RF, PF) and
      /// contras (CT). CT always updates ARAPContra, whichever side the contra was revalued on.
      /// </summary>
      private void UpdateRevalueLock(DBSetting dbSetting, DataTable lockTable, long fcRevalueKey)
      {
        #region AR
        foreach (DataRow row in lockTable.Select("ObjType = 'RI'"))
        {
          dbSetting.ExecuteNonQuery("UPDATE ARInvoice SET RevalueRate=@RevalueRate WHERE DocKey=@DocKey",
            new SqlParameter("@RevalueRate", Convert.ToDecimal(row["RevalueRate"])),
            new SqlParameter("@DocKey", Convert.ToInt64(row["ObjKey"])));
        }
        foreach (DataRow row in lockTable.Select("ObjType = 'RD'"))
        {
          dbSetting.ExecuteNonQuery("UPDATE ARDN SET RevalueRate=@RevalueRate WHERE DocKey=@DocKey",
            new SqlParameter("@RevalueRate", Convert.ToDecimal(row["RevalueRate"])),
            new SqlParameter("@DocKey", Convert.ToInt64(row["ObjKey"])));
        }
        foreach (DataRow row in lockTable.Select("ObjType = 'RP'"))
        {
          dbSetting.ExecuteNonQuery("UPDATE ARPayment SET RevalueRate=@RevalueRate WHERE DocKey=@DocKey",
            new SqlParameter("@RevalueRate", Convert.ToDecimal(row["RevalueRate"])),
            new SqlParameter("@DocKey", Convert.ToInt64(row["ObjKey"])));
        }
        foreach (DataRow row in lockTable.Select("ObjType = 'RC'"))
        {
          dbSetting.ExecuteNonQuery("UPDATE ARCN SET RevalueRate=@RevalueRate WHERE DocKey=@DocKey",
            new SqlParameter("@RevalueRate", Convert.ToDecimal(row["RevalueRate"])),
            new SqlParameter("@DocKey", Convert.ToInt64(row["ObjKey"])));
        }
        foreach (DataRow row in lockTable.Select("ObjType = 'RF'"))
        {
          dbSetting.ExecuteNonQuery("UPDATE ARRefund SET RevalueRate=@RevalueRate WHERE DocKey=@DocKey",
            new SqlParameter("@RevalueRate", Convert.ToDecimal(row["RevalueRate"])),
            new SqlParameter("@DocKey", Convert.ToInt64(row["ObjKey"])));
        }
        foreach (DataRow row in lockTable.Select("ObjType = 'CT'"))
        {
          dbSetting.ExecuteNonQuery("UPDATE ARAPContra SET RevalueRate=@RevalueRate WHERE DocKey=@DocKey",
            new SqlParameter("@RevalueRate", Convert.ToDecimal(row["RevalueRate"])),
            new SqlParameter("@DocKey", Convert.ToInt64(row["ObjKey"])));
        }
        #endregion

        #region AP
        foreach (DataRow row in lockTable.Select("ObjType = 'PB'"))
        {
          dbSetting.ExecuteNonQuery("UPDATE APInvoice SET RevalueRate=@RevalueRate WHERE DocKey=@DocKey",
            new SqlParameter("@RevalueRate", Convert.ToDecimal(row["RevalueRate"])),
            new SqlParameter("@DocKey", Convert.ToInt64(row["ObjKey"])));
        }
        foreach (DataRow row in lockTable.Select("ObjType = 'PD'"))
        {
          dbSetting.ExecuteNonQuery("UPDATE APDN SET RevalueRate=@RevalueRate WHERE DocKey=@DocKey",
            new SqlParameter("@RevalueRate", Convert.ToDecimal(row["RevalueRate"])),
            new SqlParameter("@DocKey", Convert.ToInt64(row["ObjKey"])));
        }
        foreach (DataRow row in lockTable.Select("ObjType = 'PP'"))
        {
          dbSetting.ExecuteNonQuery("UPDATE APPayment SET RevalueRate=@RevalueRate WHERE DocKey=@DocKey",
            new SqlParameter("@RevalueRate", Convert.ToDecimal(row["RevalueRate"])),
            new SqlParameter("@DocKey", Convert.ToInt64(row["ObjKey"])));
        }
        foreach (DataRow row in lockTable.Select("ObjType = 'PC'"))
        {
          dbSetting.ExecuteNonQuery("UPDATE APCN SET RevalueRate=@RevalueRate WHERE DocKey=@DocKey",
            new SqlParameter("@RevalueRate", Convert.ToDecimal(row["RevalueRate"])),
            new SqlParameter("@DocKey", Convert.ToInt64(row["ObjKey"])));
        }
        foreach (DataRow row in lockTable.Select("ObjType = 'PF'"))
        {
          dbSetting.ExecuteNonQuery("UPDATE APRefund SET RevalueRate=@RevalueRate WHERE DocKey=@DocKey",
            new SqlParameter("@RevalueRate", Convert.ToDecimal(row["RevalueRate"])),
            new SqlParameter("@DocKey", Convert.ToInt64(row["ObjKey"])));
        }
        #endregion

        #region AR
        // Knock-off rows (ObjType K1 to K8) carry no rate. Each one marks the record with that
        // KnockOffKey with Revalue 'T' and this revaluation's key. The tables are: K1
        // ARCNKnockOff, K2 ARPaymentKnockOff, K3 ARRefundKnockOff, K4 ARContraKnockOff, K5
        // APCNKnockOff, K6 APPaymentKnockOff, K7 APRefundKnockOff and K8 APContraKnockOff.
        // GetCannotDeleteKnockOffLinkTable looks for knock-offs that are not flagged this way.
        foreach (DataRow row in lockTable.Select("ObjType = 'K2'"))
        {
          dbSetting.ExecuteNonQuery("UPDATE ARPaymentKnockOff SET Revalue='T', FCRevalueKey=@FCRevalueKey WHERE KnockOffKey=@DocKey",
            new SqlParameter("@DocKey", Convert.ToInt64(row["ObjKey"])),
            new SqlParameter("@FCRevalueKey", fcRevalueKey));
        }
        foreach (DataRow row in lockTable.Select("ObjType = 'K1'"))
        {
          dbSetting.ExecuteNonQuery("UPDATE ARCNKnockOff SET Revalue='T', FCRevalueKey=@FCRevalueKey WHERE KnockOffKey=@DocKey",
            new SqlParameter("@DocKey", Convert.ToInt64(row["ObjKey"])),
            new SqlParameter("@FCRevalueKey", fcRevalueKey));
        }
        foreach (DataRow row in lockTable.Select("ObjType = 'K4'"))
        {
          dbSetting.ExecuteNonQuery("UPDATE ARContraKnockOff SET Revalue='T', FCRevalueKey=@FCRevalueKey WHERE KnockOffKey=@DocKey",
            new SqlParameter("@DocKey", Convert.ToInt64(row["ObjKey"])),
            new SqlParameter("@FCRevalueKey", fcRevalueKey));
        }
        foreach (DataRow row in lockTable.Select("ObjType = 'K3'"))
        {
          dbSetting.ExecuteNonQuery("UPDATE ARRefundKnockOff SET Revalue='T', FCRevalueKey=@FCRevalueKey WHERE KnockOffKey=@DocKey",
            new SqlParameter("@DocKey", Convert.ToInt64(row["ObjKey"])),
            new SqlParameter("@FCRevalueKey", fcRevalueKey));
        }
        #endregion

        #region AP

        foreach (DataRow row in lockTable.Select("ObjType = 'K6'"))
        {
          dbSetting.ExecuteNonQuery("UPDATE APPaymentKnockOff SET Revalue='T', FCRevalueKey=@FCRevalueKey WHERE KnockOffKey=@DocKey",
            new SqlParameter("@DocKey", Convert.ToInt64(row["ObjKey"])),
            new SqlParameter("@FCRevalueKey", fcRevalueKey));
        }
        foreach (DataRow row in lockTable.Select("ObjType = 'K5'"))
        {
          dbSetting.ExecuteNonQuery("UPDATE APCNKnockOff SET Revalue='T', FCRevalueKey=@FCRevalueKey WHERE KnockOffKey=@DocKey",
            new SqlParameter("@DocKey", Convert.ToInt64(row["ObjKey"])),
            new SqlParameter("@FCRevalueKey", fcRevalueKey));
        }
        foreach (DataRow row in lockTable.Select("ObjType = 'K8'"))
        {
          dbSetting.ExecuteNonQuery("UPDATE APContraKnockOff SET Revalue='T', FCRevalueKey=@FCRevalueKey WHERE KnockOffKey=@DocKey",
            new SqlParameter("@DocKey", Convert.ToInt64(row["ObjKey"])),
            new SqlParameter("@FCRevalueKey", fcRevalueKey));
        }
        foreach (DataRow row in lockTable.Select("ObjType = 'K7'"))
        {
          dbSetting.ExecuteNonQuery("UPDATE APRefundKnockOff SET Revalue='T', FCRevalueKey=@FCRevalueKey WHERE KnockOffKey=@DocKey",
            new SqlParameter("@DocKey", Convert.ToInt64(row["ObjKey"])),
            new SqlParameter("@FCRevalueKey", fcRevalueKey));
        }
        #endregion

      }

      /// <summary>
      /// Undoes UpdateRevalueLock using the Prev columns stored on each lock row. PrevRevalueRate
      /// is passed as is, so a DBNull sets RevalueRate back to NULL. The document then falls back
      /// to its original rate in the ISNULL lookups of LoadOutstandingARAPFCTransaction.
      /// </summary>
      private void ReverseRevalueLock(DBSetting dbSetting, DataTable lockTable, object prevFCRevalueKey)
      {
        #region AR
        foreach (DataRow row in lockTable.Select("ObjType = 'RI'"))
        {
          dbSetting.ExecuteNonQuery("UPDATE ARInvoice SET RevalueRate=@RevalueRate WHERE DocKey=@DocKey",
            new SqlParameter("@RevalueRate", row["PrevRevalueRate"]),
            new SqlParameter("@DocKey", Convert.ToInt64(row["ObjKey"])));
        }
        foreach (DataRow row in lockTable.Select("ObjType = 'RD'"))
        {
          dbSetting.ExecuteNonQuery("UPDATE ARDN SET RevalueRate=@RevalueRate WHERE DocKey=@DocKey",
            new SqlParameter("@RevalueRate", row["PrevRevalueRate"]),
            new SqlParameter("@DocKey", Convert.ToInt64(row["ObjKey"])));
        }
        foreach (DataRow row in lockTable.Select("ObjType = 'RP'"))
        {
          dbSetting.ExecuteNonQuery("UPDATE ARPayment SET RevalueRate=@RevalueRate WHERE DocKey=@DocKey",
            new SqlParameter("@RevalueRate", row["PrevRevalueRate"]),
            new SqlParameter("@DocKey", Convert.ToInt64(row["ObjKey"])));
        }
        foreach (DataRow row in lockTable.Select("ObjType = 'RC'"))
        {
          dbSetting.ExecuteNonQuery("UPDATE ARCN SET RevalueRate=@RevalueRate WHERE DocKey=@DocKey",
            new SqlParameter("@RevalueRate", row["PrevRevalueRate"]),
            new SqlParameter("@DocKey", Convert.ToInt64(row["ObjKey"])));
        }
        foreach (DataRow row in lockTable.Select("ObjType = 'RF'"))
        {
          dbSetting.ExecuteNonQuery("UPDATE ARRefund SET RevalueRate=@RevalueRate WHERE DocKey=@DocKey",
            new SqlParameter("@RevalueRate", row["PrevRevalueRate"]),
            new SqlParameter("@DocKey", Convert.ToInt64(row["ObjKey"])));
        }
        foreach (DataRow row in lockTable.Select("ObjType = 'CT'"))
        {
          dbSetting.ExecuteNonQuery("UPDATE ARAPContra SET RevalueRate=@RevalueRate WHERE DocKey=@DocKey",
            new SqlParameter("@RevalueRate", row["PrevRevalueRate"]),
            new SqlParameter("@DocKey", Convert.ToInt64(row["ObjKey"])));
        }
        #endregion

        #region AP
        foreach (DataRow row in lockTable.Select("ObjType = 'PB'"))
        {
          dbSetting.ExecuteNonQuery("UPDATE APInvoice SET RevalueRate=@RevalueRate WHERE DocKey=@DocKey",
            new SqlParameter("@RevalueRate", row["PrevRevalueRate"]),
            new SqlParameter("@DocKey", Convert.ToInt64(row["ObjKey"])));
        }
        foreach (DataRow row in lockTable.Select("ObjType = 'PD'"))
        {
          dbSetting.ExecuteNonQuery("UPDATE APDN SET RevalueRate=@RevalueRate WHERE DocKey=@DocKey",
            new SqlParameter("@RevalueRate", row["PrevRevalueRate"]),
            new SqlParameter("@DocKey", Convert.ToInt64(row["ObjKey"])));
        }
        foreach (DataRow row in lockTable.Select("ObjType = 'PP'"))
        {
          dbSetting.ExecuteNonQuery("UPDATE APPayment SET RevalueRate=@RevalueRate WHERE DocKey=@DocKey",
            new SqlParameter("@RevalueRate", row["PrevRevalueRate"]),
            new SqlParameter("@DocKey", Convert.ToInt64(row["ObjKey"])));
        }
        foreach (DataRow row in lockTable.Select("ObjType = 'PC'"))
        {
          dbSetting.ExecuteNonQuery("UPDATE APCN SET RevalueRate=@RevalueRate WHERE DocKey=@DocKey",
            new SqlParameter("@RevalueRate", row["PrevRevalueRate"]),
            new SqlParameter("@DocKey", Convert.ToInt64(row["ObjKey"])));
        }
        foreach (DataRow row in lockTable.Select("ObjType = 'PF'"))
        {
          dbSetting.ExecuteNonQuery("UPDATE APRefund SET RevalueRate=@RevalueRate WHERE DocKey=@DocKey",
            new SqlParameter("@RevalueRate", row["PrevRevalueRate"]),
            new SqlParameter("@DocKey", Convert.ToInt64(row["ObjKey"])));
        }
        #endregion

        #region AR
        // A knock-off whose previous Revalue was 'T' gets 'T' back and its FCRevalueKey set to
        // prevFCRevalueKey, the highest remaining revaluation. Any other knock-off gets its
        // previous Revalue value back and FCRevalueKey cleared to NULL.
        foreach (DataRow row in lockTable.Select("ObjType = 'K2'"))
        {
          if (row["PrevRevalue"].ToString() == "T")
          dbSetting.ExecuteNonQuery("UPDATE ARPaymentKnockOff SET Revalue=@Revalue, FCRevalueKey=@FCRevalueKey WHERE KnockOffKey=@DocKey",
            new SqlParameter("@Revalue", row["PrevRevalue"]),
            new SqlParameter("@DocKey", Convert.ToInt64(row["ObjKey"])),
            new SqlParameter("FCRevalueKey", prevFCRevalueKey));
          else
          dbSetting.ExecuteNonQuery("UPDATE ARPaymentKnockOff SET Revalue=@Revalue, FCRevalueKey=NULL WHERE KnockOffKey=@DocKey",
            new SqlParameter("@Revalue", row["PrevRevalue"]),
            new SqlParameter("@DocKey", Convert.ToInt64(row["ObjKey"])));
            
        }
        foreach (DataRow row in lockTable.Select("ObjType = 'K1'"))
        {
          if (row["PrevRevalue"].ToString() == "T")
          dbSetting.ExecuteNonQuery("UPDATE ARCNKnockOff SET Revalue=@Revalue, FCRevalueKey=@FCRevalueKey WHERE KnockOffKey=@DocKey",
            new SqlParameter("@Revalue", row["PrevRevalue"]),
            new SqlParameter("@DocKey", Convert.ToInt64(row["ObjKey"])),
            new SqlParameter("FCRevalueKey", prevFCRevalueKey));
          else
          dbSetting.ExecuteNonQuery("UPDATE ARCNKnockOff SET Revalue=@Revalue, FCRevalueKey=NULL WHERE KnockOffKey=@DocKey",
            new SqlParameter("@Revalue", row["PrevRevalue"]),
            new SqlParameter("@DocKey", Convert.ToInt64(row["ObjKey"])));
            
        }
        foreach (DataRow row in lockTable.Select("ObjType = 'K4'"))
        {
          if (row["PrevRevalue"].ToString() == "T")
          dbSetting.ExecuteNonQuery("UPDATE ARContraKnockOff SET Revalue=@Revalue, FCRevalueKey=@FCRevalueKey WHERE KnockOffKey=@DocKey",
            new SqlParameter("@Revalue", row["PrevRevalue"]),
            new SqlParameter("@DocKey", Convert.ToInt64(row["ObjKey"])),
            new SqlParameter("FCRevalueKey", prevFCRevalueKey));
          else
          dbSetting.ExecuteNonQuery("UPDATE ARContraKnockOff SET Revalue=@Revalue, FCRevalueKey=NULL WHERE KnockOffKey=@DocKey",
            new SqlParameter("@Revalue", row["PrevRevalue"]),
            new SqlParameter("@DocKey", Convert.ToInt64(row["ObjKey"])));
        }
        foreach (DataRow row in lockTable.Select("ObjType = 'K3'"))
        {
          if (row["PrevRevalue"].ToString() == "T")
          dbSetting.ExecuteNonQuery("UPDATE ARRefundKnockOff SET Revalue=@Revalue, FCRevalueKey=@FCRevalueKey WHERE KnockOffKey=@DocKey",
            new SqlParameter("@Revalue", row["PrevRevalue"]),
            new SqlParameter("@DocKey", Convert.ToInt64(row["ObjKey"])),
            new SqlParameter("FCRevalueKey", prevFCRevalueKey));
          else
          dbSetting.ExecuteNonQuery("UPDATE ARRefundKnockOff SET Revalue=@Revalue, FCRevalueKey=NULL WHERE KnockOffKey=@DocKey",
            new SqlParameter("@Revalue", row["PrevRevalue"]),
            new SqlParameter("@DocKey", Convert.ToInt64(row["ObjKey"])));
        }
        #endregion

        #region AP
        foreach (DataRow row in lockTable.Select("ObjType = 'K6'"))
        {
          if (row["PrevRevalue"].ToString() == "T")
          dbSetting.ExecuteNonQuery("UPDATE APPaymentKnockOff SET Revalue=@Revalue, FCRevalueKey=@FCRevalueKey WHERE KnockOffKey=@DocKey",
            new SqlParameter("@Revalue", row["PrevRevalue"]),
            new SqlParameter("@DocKey", Convert.ToInt64(row["ObjKey"])),
            new SqlParameter("FCRevalueKey", prevFCRevalueKey));
          else
          dbSetting.ExecuteNonQuery("UPDATE APPaymentKnockOff SET Revalue=@Revalue, FCRevalueKey=NULL WHERE KnockOffKey=@DocKey",
            new SqlParameter("@Revalue", row["PrevRevalue"]),
            new SqlParameter("@DocKey", Convert.ToInt64(row["ObjKey"])));
            
        }
        foreach (DataRow row in lockTable.Select("ObjType = 'K5'"))
        {
          if (row["PrevRevalue"].ToString() == "T")
          dbSetting.ExecuteNonQuery("UPDATE APCNKnockOff SET Revalue=@Revalue, FCRevalueKey=@FCRevalueKey WHERE KnockOffKey=@DocKey",
            new SqlParameter("@Revalue", row["PrevRevalue"]),
            new SqlParameter("@DocKey", Convert.ToInt64(row["ObjKey"])),
            new SqlParameter("FCRevalueKey", prevFCRevalueKey));
          else
          dbSetting.ExecuteNonQuery("UPDATE APCNKnockOff SET Revalue=@Revalue, FCRevalueKey=NULL WHERE KnockOffKey=@DocKey",
            new SqlParameter("@Revalue", row["PrevRevalue"]),
            new SqlParameter("@DocKey", Convert.ToInt64(row["ObjKey"])));
            
        }
        foreach (DataRow row in lockTable.Select("ObjType = 'K8'"))
        {
          if (row["PrevRevalue"].ToString() == "T")
          dbSetting.ExecuteNonQuery("UPDATE APContraKnockOff SET Revalue=@Revalue, FCRevalueKey=@FCRevalueKey WHERE KnockOffKey=@DocKey",
            new SqlParameter("@Revalue", row["PrevRevalue"]),
            new SqlParameter("@DocKey", Convert.ToInt64(row["ObjKey"])),
            new SqlParameter("FCRevalueKey", prevFCRevalueKey));
          else
          dbSetting.ExecuteNonQuery("UPDATE APContraKnockOff SET Revalue=@Revalue, FCRevalueKey=NULL WHERE KnockOffKey=@DocKey",
            new SqlParameter("@Revalue", row["PrevRevalue"]),
            new SqlParameter("@DocKey", Convert.ToInt64(row["ObjKey"])));
            
        }
        foreach (DataRow row in lockTable.Select("ObjType = 'K7'"))
        {
          if (row["PrevRevalue"].ToString() == "T")
          dbSetting.ExecuteNonQuery("UPDATE APRefundKnockOff SET Revalue=@Revalue, FCRevalueKey=@FCRevalueKey WHERE KnockOffKey=@DocKey",
            new SqlParameter("@Revalue", row["PrevRevalue"]),
            new SqlParameter("@DocKey", Convert.ToInt64(row["ObjKey"])),
            new SqlParameter("FCRevalueKey", prevFCRevalueKey));
          else
          dbSetting.ExecuteNonQuery("UPDATE APRefundKnockOff SET Revalue=@Revalue, FCRevalueKey=NULL WHERE KnockOffKey=@DocKey",
            new SqlParameter("@Revalue", row["PrevRevalue"]),
            new SqlParameter("@DocKey", Convert.ToInt64(row["ObjKey"])));
            
        }
        #endregion

      }

      /// <summary>
      /// Exact inverse of UpdateTotalGainLossInDocument for the same eight types: each nonzero
      /// GainLoss is subtracted. Example: a total of 9.50 with a stored GainLoss of -3.00 becomes
      /// 12.50.
      /// </summary>
      private void ReverseTotalGainLossInDocument(DBSetting dbSetting, DataTable documentTable)
      {
        #region AR
        foreach (DataRow row in documentTable.Select("DocType = 'RI' AND GainLoss<>0"))
        {
          dbSetting.ExecuteNonQuery("UPDATE ARInvoice SET TotalRevalueGainLoss=ISNULL(TotalRevalueGainLoss,0)-@RevalueGainLoss WHERE DocKey=@DocKey",
            new SqlParameter("@RevalueGainLoss", Convert.ToDecimal(row["GainLoss"])),
            new SqlParameter("@DocKey", Convert.ToInt64(row["DocKey"])));
        }
        foreach (DataRow row in documentTable.Select("DocType = 'RD' AND GainLoss<>0"))
        {
          dbSetting.ExecuteNonQuery("UPDATE ARDN SET TotalRevalueGainLoss=ISNULL(TotalRevalueGainLoss,0)-@RevalueGainLoss WHERE DocKey=@DocKey",
            new SqlParameter("@RevalueGainLoss", Convert.ToDecimal(row["GainLoss"])),
            new SqlParameter("@DocKey", Convert.ToInt64(row["DocKey"])));
        }
        foreach (DataRow row in documentTable.Select("DocType = 'RP' AND GainLoss<>0"))
        {
          dbSetting.ExecuteNonQuery("UPDATE ARPayment SET TotalRevalueGainLoss=ISNULL(TotalRevalueGainLoss,0)-@RevalueGainLoss WHERE DocKey=@DocKey",
            new SqlParameter("@RevalueGainLoss", Convert.ToDecimal(row["GainLoss"])),
            new SqlParameter("@DocKey", Convert.ToInt64(row["DocKey"])));
        }
        foreach (DataRow row in documentTable.Select("DocType = 'RC' AND GainLoss<>0"))
        {
          dbSetting.ExecuteNonQuery("UPDATE ARCN SET TotalRevalueGainLoss=ISNULL(TotalRevalueGainLoss,0)-@RevalueGainLoss WHERE DocKey=@DocKey",
            new SqlParameter("@RevalueGainLoss", Convert.ToDecimal(row["GainLoss"])),
            new SqlParameter("@DocKey", Convert.ToInt64(row["DocKey"])));
        }
        #endregion

        #region AP
        foreach (DataRow row in documentTable.Select("DocType = 'PB' AND GainLoss<>0"))
        {
          dbSetting.ExecuteNonQuery("UPDATE APInvoice SET TotalRevalueGainLoss=ISNULL(TotalRevalueGainLoss,0)-@RevalueGainLoss WHERE DocKey=@DocKey",
            new SqlParameter("@RevalueGainLoss", Convert.ToDecimal(row["GainLoss"])),
            new SqlParameter("@DocKey", Convert.ToInt64(row["DocKey"])));
        }
        foreach (DataRow row in documentTable.Select("DocType = 'PD' AND GainLoss<>0"))
        {
          dbSetting.ExecuteNonQuery("UPDATE APDN SET TotalRevalueGainLoss=ISNULL(TotalRevalueGainLoss,0)-@RevalueGainLoss WHERE DocKey=@DocKey",
            new SqlParameter("@RevalueGainLoss", Convert.ToDecimal(row["GainLoss"])),
            new SqlParameter("@DocKey", Convert.ToInt64(row["DocKey"])));
        }
        foreach (DataRow row in documentTable.Select("DocType = 'PP' AND GainLoss<>0"))
        {
          dbSetting.ExecuteNonQuery("UPDATE APPayment SET TotalRevalueGainLoss=ISNULL(TotalRevalueGainLoss,0)-@RevalueGainLoss WHERE DocKey=@DocKey",
            new SqlParameter("@RevalueGainLoss", Convert.ToDecimal(row["GainLoss"])),
            new SqlParameter("@DocKey", Convert.ToInt64(row["DocKey"])));
        }
        foreach (DataRow row in documentTable.Select("DocType = 'PC' AND GainLoss<>0"))
        {
          dbSetting.ExecuteNonQuery("UPDATE APCN SET TotalRevalueGainLoss=ISNULL(TotalRevalueGainLoss,0)-@RevalueGainLoss WHERE DocKey=@DocKey",
            new SqlParameter("@RevalueGainLoss", Convert.ToDecimal(row["GainLoss"])),
            new SqlParameter("@DocKey", Convert.ToInt64(row["DocKey"])));
        }
        #endregion
      }

      /// <summary>
      /// The journal entry is found through JEKey, which PostJournalEntry wrote on the master row
      /// at save time. Only DBConcurrencyException is absorbed; any other failure propagates and
      /// stops the delete.
      /// </summary>
      private void DeleteJournalEntry(DBSetting dbSetting, DataTable revalueTable)
      {
        DataRow revalueRow = revalueTable.Rows[0];
        JournalEntryCommand jeCommand = JournalEntryCommand.Create(dbSetting);
        try
        {
          InternalJournalEntryCommandHelper.DeleteByDocKey(jeCommand, Convert.ToInt64(revalueRow["JEKey"]));
        }
        catch (DBConcurrencyException)
        {
          //记录不存在，可能已经被rollback了
        }
      }

      /// <summary>
      /// Asks GLTransCommand to remove what is recorded under source type "FR" for this key, the
      /// same source type and key that PostGL builds its GLTrans with.
      /// </summary>
      private void DeleteGL(DBSetting dbSetting, long fcRevalueKey)
      {
        GLTransCommand glTransCommand = GLTransCommand.Create(dbSetting);
        glTransCommand.Remove("FR", fcRevalueKey);
      }

      /// <summary>
      /// Both counter updates act on the revaluation with the highest key, not on a chosen one. In
      /// DecRefCount the RefCount&gt;0 condition stops the count going below zero; at zero no row
      /// matches.
      /// </summary>
      public override void IncRefCount()
      {
        myDBSetting.ExecuteNonQuery("UPDATE FCRevalue SET RefCount=RefCount+1 WHERE FCRevalueKey IN (SELECT TOP 1 FCRevalueKey FROM FCRevalue ORDER BY FCRevalueKey DESC)");
      }

      public override void DecRefCount()
      {
        myDBSetting.ExecuteNonQuery("UPDATE FCRevalue SET RefCount=RefCount-1 WHERE RefCount>0 AND FCRevalueKey IN (SELECT TOP 1 FCRevalueKey FROM FCRevalue ORDER BY FCRevalueKey DESC)");
      }

      #region Private Methods
      internal override DataRow LoadLastFCRevalueRow()
      {
        // Returns the row with the highest FCRevalueKey; callers treat a null result as no
        // revaluation yet.
        return myDBSetting.GetFirstDataRow("SELECT TOP 1 * FROM FCRevalue ORDER BY FCRevalueKey DESC");
      }

      protected override DataTable LoadForeignCurrencyTable()
      {
        // The local currency code from general settings is excluded, so only foreign currencies
        // get rate rows.
        return myDBSetting.GetDataTable("SELECT CurrencyCode, BankBuyRate, BankSellRate FROM CURRENCY WHERE CurrencyCode<>@LocalCurrencyCode",
          true, new SqlParameter("@LocalCurrencyCode", myGeneralSetting.LocalCurrencyCode));
      }

      /// <summary>
      /// Collects open, non-cancelled foreign-currency AR and AP documents dated on or before
      /// revalueDate into one table, one query per document type, appended with LoadDataTable. Each
      /// row carries DocType, Category, the debtor or creditor as AccNo, the currency and an
      /// Outstanding balance. CurrencyRate uses RevalueRate when it is set and the original rate
      /// otherwise, so a document that was already revalued is measured from its last revalued
      /// rate.
      /// </summary>
      internal override DataTable LoadOutstandingARAPFCTransaction(DateTime revalueDate)
      {
        DecimalSetting decSetting = DecimalSetting.GetOrCreate(myDBSetting);
        string localCurrencyCode = myGeneralSetting.LocalCurrencyCode;
        string sql;
        DataTable result;
        SqlParameter[] parameters = new SqlParameter[] { 
          new SqlParameter("@LocalCurrencyCode", localCurrencyCode), 
          new SqlParameter("@RevalueDate", revalueDate) 
        };

        #region AR
        // AR invoices and debit notes keep a positive Outstanding. Project and department come
        // from the first detail line by Seq through OUTER APPLY, and are NULL when the document
        // has no detail lines.
        sql = "SELECT 'RI' AS DocType, 'AR' AS Category, A.DocKey, A.DocNo, A.DocDate, A.DebtorCode AS AccNo, B.CompanyName, A.CurrencyCode, ISNULL(A.RevalueRate, A.CurrencyRate) AS CurrencyRate, A.Outstanding, m.* FROM ARInvoice A OUTER APPLY (SELECT TOP 1 ProjNo, DeptNo FROM ARInvoiceDTL m WHERE A.DocKey=m.DocKey ORDER BY m.Seq) m, Debtor B WHERE A.DebtorCode=B.AccNo AND A.CurrencyCode<>@LocalCurrencyCode AND A.DocDate<=@RevalueDate AND A.Outstanding>0 AND A.Cancelled='F'";
        result = myDBSetting.GetDataTable(sql, false, parameters);
        sql = "SELECT 'RD' AS DocType, 'AR' AS Category, A.DocKey, A.DocNo, A.DocDate, A.DebtorCode AS AccNo, B.CompanyName, A.CurrencyCode, ISNULL(A.RevalueRate, A.CurrencyRate) AS CurrencyRate, A.Outstanding, m.* FROM ARDN A OUTER APPLY (SELECT TOP 1 ProjNo, DeptNo FROM ARDNDTL m WHERE A.DocKey=m.DocKey ORDER BY m.Seq) m, Debtor B WHERE A.DebtorCode=B.AccNo AND A.CurrencyCode<>@LocalCurrencyCode AND A.DocDate<=@RevalueDate AND A.Outstanding>0 AND A.Cancelled='F'";
        myDBSetting.LoadDataTable(result, sql, false, parameters);
        // AR payments, credit notes and contras are negated, while AR refunds stay positive. For
        // payments the open part is PaymentAmt minus KnockOffAmt minus RefundAmt. Example: a
        // payment of 1000 with 600 knocked off and 100 refunded gives Outstanding -300. Only
        // documents with something left open are selected.
        sql = "SELECT 'RP' AS DocType, 'AR' AS Category, A.DocKey, A.DocNo, A.DocDate, A.DebtorCode AS AccNo, B.CompanyName, A.CurrencyCode, ISNULL(A.RevalueRate, A.ToHomeRate) AS CurrencyRate, -(A.PaymentAmt - A.KnockOffAmt - A.RefundAmt) AS Outstanding, A.ProjNo, A.DeptNo FROM ARPayment A, Debtor B WHERE A.DebtorCode=B.AccNo AND A.CurrencyCode<>@LocalCurrencyCode AND A.DocDate<=@RevalueDate AND A.PaymentAmt > A.KnockOffAmt + A.RefundAmt AND A.Cancelled='F'";
        myDBSetting.LoadDataTable(result, sql, false, parameters);
        sql = "SELECT 'RC' AS DocType, 'AR' AS Category, A.DocKey, A.DocNo, A.DocDate, A.DebtorCode AS AccNo, B.CompanyName, A.CurrencyCode, ISNULL(A.RevalueRate, A.CurrencyRate) AS CurrencyRate, -(A.NetTotal - A.KnockOffAmt - A.RefundAmt) AS Outstanding, m.* FROM ARCN A OUTER APPLY (SELECT TOP 1 ProjNo, DeptNo FROM ARCNDTL m WHERE A.DocKey=m.DocKey ORDER BY m.Seq) m, Debtor B WHERE A.DebtorCode=B.AccNo AND A.CurrencyCode<>@LocalCurrencyCode AND A.DocDate<=@RevalueDate AND A.NetTotal > A.KnockOffAmt + A.RefundAmt AND A.Cancelled='F'";
        myDBSetting.LoadDataTable(result, sql, false, parameters);
        sql = "SELECT 'RF' AS DocType, 'AR' AS Category, A.DocKey, A.DocNo, A.DocDate, A.DebtorCode AS AccNo, B.CompanyName, A.CurrencyCode, ISNULL(A.RevalueRate, A.ToHomeRate) AS CurrencyRate, A.PaymentAmt - A.KnockOffAmt AS Outstanding, A.ProjNo, A.DeptNo FROM ARRefund A, Debtor B WHERE A.DebtorCode=B.AccNo AND A.CurrencyCode<>@LocalCurrencyCode AND A.DocDate<=@RevalueDate AND A.PaymentAmt > A.KnockOffAmt AND A.Cancelled='F'";
        myDBSetting.LoadDataTable(result, sql, false, parameters);
        // Contras are loaded twice with DocType CT and the same DocKey: here under AR against the
        // debtor, as -(NetTotal - ARKnockOffAmt), and in the next query under AP against the
        // creditor.
        sql = "SELECT 'CT' AS DocType, 'AR' AS Category, A.DocKey, A.DocNo, A.DocDate, A.DebtorCode AS AccNo, B.CompanyName, A.CurrencyCode, ISNULL(A.RevalueRate, A.CurrencyRate) AS CurrencyRate, -(A.NetTotal - A.ARKnockOffAmt) AS Outstanding, A.ProjNo, A.DeptNo FROM ARAPContra A, Debtor B WHERE A.DebtorCode=B.AccNo AND A.CurrencyCode<>@LocalCurrencyCode AND A.DocDate<=@RevalueDate AND A.NetTotal > A.ARKnockOffAmt AND A.Cancelled='F'";
        myDBSetting.LoadDataTable(result, sql, false, parameters);
        #endregion
        #region AP
        // AP signs run opposite to AR: the AP side of a contra stays positive as NetTotal -
        // APKnockOffAmt, invoices and debit notes are negated, payments and credit notes stay
        // positive, and refunds are negated.
        sql = "SELECT 'CT' AS DocType, 'AP' AS Category, A.DocKey, A.DocNo, A.DocDate, A.CreditorCode AS AccNo, B.CompanyName, A.CurrencyCode, ISNULL(A.RevalueRate, A.CurrencyRate) AS CurrencyRate, A.NetTotal - A.APKnockOffAmt AS Outstanding, A.ProjNo, A.DeptNo FROM ARAPContra A, Creditor B WHERE A.CreditorCode=B.AccNo AND A.CurrencyCode<>@LocalCurrencyCode AND A.DocDate<=@RevalueDate AND A.NetTotal > A.APKnockOffAmt AND A.Cancelled='F'";
        myDBSetting.LoadDataTable(result, sql, false, parameters);
        sql = "SELECT 'PB' AS DocType, 'AP' AS Category, A.DocKey, A.DocNo, A.DocDate, A.CreditorCode AS AccNo, B.CompanyName, A.CurrencyCode, ISNULL(A.RevalueRate, A.CurrencyRate) AS CurrencyRate, -A.Outstanding AS Outstanding, m.* FROM APInvoice A OUTER APPLY (SELECT TOP 1 ProjNo, DeptNo FROM APInvoiceDTL m WHERE A.DocKey=m.DocKey ORDER BY m.Seq) m, Creditor B WHERE A.CreditorCode=B.AccNo AND A.CurrencyCode<>@LocalCurrencyCode AND A.DocDate<=@RevalueDate AND A.Outstanding > 0 AND A.Cancelled='F'";
        myDBSetting.LoadDataTable(result, sql, false, parameters);
        sql = "SELECT 'PD' AS DocType, 'AP' AS Category, A.DocKey, A.DocNo, A.DocDate, A.CreditorCode AS AccNo, B.CompanyName, A.CurrencyCode, ISNULL(A.RevalueRate, A.CurrencyRate) AS CurrencyRate, -A.Outstanding AS Outstanding, m.* FROM APDN A OUTER APPLY (SELECT TOP 1 ProjNo, DeptNo FROM APDNDTL m WHERE A.DocKey=m.DocKey ORDER BY m.Seq) m, Creditor B WHERE A.CreditorCode=B.AccNo AND A.CurrencyCode<>@LocalCurrencyCode AND A.DocDate<=@RevalueDate AND A.Outstanding>0 AND A.Cancelled='F'";
        myDBSetting.LoadDataTable(result, sql, false, parameters);
        sql = "SELECT 'PP' AS DocType, 'AP' AS Category, A.DocKey, A.DocNo, A.DocDate, A.CreditorCode AS AccNo, B.CompanyName, A.CurrencyCode, ISNULL(A.RevalueRate, A.ToHomeRate) AS CurrencyRate, A.PaymentAmt - A.KnockOffAmt - A.RefundAmt AS Outstanding, A.ProjNo, A.DeptNo FROM APPayment A, Creditor B WHERE A.CreditorCode=B.AccNo AND A.CurrencyCode<>@LocalCurrencyCode AND A.DocDate<=@RevalueDate AND A.PaymentAmt > A.KnockOffAmt + A.RefundAmt AND A.Cancelled='F'";
        myDBSetting.LoadDataTable(result, sql, false, parameters);
        sql = "SELECT 'PC' AS DocType, 'AP' AS Category, A.DocKey, A.DocNo, A.DocDate, A.CreditorCode AS AccNo, B.CompanyName, A.CurrencyCode, ISNULL(A.RevalueRate, A.CurrencyRate) AS CurrencyRate, A.NetTotal - A.KnockOffAmt - A.RefundAmt AS Outstanding, m.* FROM APCN A OUTER APPLY (SELECT TOP 1 ProjNo, DeptNo FROM APCNDTL m WHERE A.DocKey=m.DocKey ORDER BY m.Seq) m, Creditor B WHERE A.CreditorCode=B.AccNo AND A.CurrencyCode<>@LocalCurrencyCode AND A.DocDate<=@RevalueDate AND A.NetTotal > A.KnockOffAmt + A.RefundAmt AND A.Cancelled='F'";
        myDBSetting.LoadDataTable(result, sql, false, parameters);
        sql = "SELECT 'PF' AS DocType, 'AP' AS Category, A.DocKey, A.DocNo, A.DocDate, A.CreditorCode AS AccNo, B.CompanyName, A.CurrencyCode, ISNULL(A.RevalueRate, A.ToHomeRate) AS CurrencyRate, -(A.PaymentAmt - A.KnockOffAmt) AS Outstanding, A.ProjNo, A.DeptNo FROM APRefund A, Creditor B WHERE A.CreditorCode=B.AccNo AND A.CurrencyCode<>@LocalCurrencyCode AND A.DocDate<=@RevalueDate AND A.PaymentAmt > A.KnockOffAmt AND A.Cancelled='F'";
        myDBSetting.LoadDataTable(result, sql, false, parameters);
        #endregion

        foreach (DataRow row in result.Rows)
        {
          if (row.RowState == DataRowState.Deleted)
            continue;

          // Documents with FCCurrencyRate now need to convert back to Home Currency
          DataRow homeRate = null;
          string docType = row["DocType"].ToString();
          long docKey = Convert.ToInt64(row["DocKey"]);
          // Only payments and refunds (RP, RF, PP, PF) look up their ToDebtorRate or
          // ToCreditorRate under the alias ToAccountRate. Other types leave homeRate null and keep
          // Outstanding unchanged.
          if (docType == "RP")
          {
            homeRate = myDBSetting.GetFirstDataRow("SELECT TOP 1 ToDebtorRate AS ToAccountRate FROM ARPayment WHERE DocKey=?", docKey);
          }
          else if (docType == "RF")
          {
            homeRate = myDBSetting.GetFirstDataRow("SELECT TOP 1 ToDebtorRate AS ToAccountRate FROM ARRefund WHERE DocKey=?", docKey);
          }
          else if (docType == "PP")
          {
            homeRate = myDBSetting.GetFirstDataRow("SELECT TOP 1 ToCreditorRate AS ToAccountRate FROM APPayment WHERE DocKey=?", docKey);
          }
          else if (docType == "PF")
          {
            homeRate = myDBSetting.GetFirstDataRow("SELECT TOP 1 ToCreditorRate AS ToAccountRate FROM APRefund WHERE DocKey=?", docKey);
          }

          // The division is skipped when no row was found, Outstanding is NULL or the rate is
          // zero, which prevents a division by zero. Example: Outstanding -300 with ToAccountRate
          // 1.5 becomes -200, then RoundCurrency applies the decimal setting.
          if (homeRate != null && row["Outstanding"] != DBNull.Value && Convert.ToDecimal(homeRate["ToAccountRate"]) != 0)
          {
            row["Outstanding"] = decSetting.RoundCurrency(Convert.ToDecimal(row["Outstanding"]) / Convert.ToDecimal(homeRate["ToAccountRate"]));
          }
        }

        return result;
      }

      /// <summary>
      /// Returns a table named "Document" holding every foreign-currency AR and AP document dated
      /// on or before revalueDate with its current RevalueRate, whatever its balance or
      /// cancellation, followed by the knock-off records that settle such documents. The DocType
      /// codes are the same ObjType codes that UpdateRevalueLock and ReverseRevalueLock act on.
      /// </summary>
      internal override DataTable LoadARAPLockTransaction(DateTime revalueDate)
      {
        string localCurrencyCode = myGeneralSetting.LocalCurrencyCode;
        string sql;
        DataTable result;
        SqlParameter[] parameters = new SqlParameter[] { 
          new SqlParameter("@LocalCurrencyCode", localCurrencyCode), 
          new SqlParameter("@RevalueDate", revalueDate) 
        };

        #region AR
        sql = "SELECT 'AR' AS Category, 'RI' AS DocType, DocKey, CurrencyCode, RevalueRate FROM ARInvoice WHERE CurrencyCode<>@LocalCurrencyCode AND DocDate<=@RevalueDate";
        result = myDBSetting.GetDataTable(sql, false, parameters);
        result.TableName = "Document";
        sql = "SELECT 'AR' AS Category, 'RD' AS DocType, DocKey, CurrencyCode, RevalueRate FROM ARDN WHERE CurrencyCode<>@LocalCurrencyCode AND DocDate<=@RevalueDate";
        myDBSetting.LoadDataTable(result, sql, false, parameters);
        sql = "SELECT 'AR' AS Category, 'RP' AS DocType, DocKey, CurrencyCode, RevalueRate FROM ARPayment WHERE CurrencyCode<>@LocalCurrencyCode AND DocDate<=@RevalueDate";
        myDBSetting.LoadDataTable(result, sql, false, parameters);
        sql = "SELECT 'AR' AS Category, 'RC' AS DocType, DocKey, CurrencyCode, RevalueRate FROM ARCN WHERE CurrencyCode<>@LocalCurrencyCode AND DocDate<=@RevalueDate";
        myDBSetting.LoadDataTable(result, sql, false, parameters);
        sql = "SELECT 'AR' AS Category, 'RF' AS DocType, DocKey, CurrencyCode, RevalueRate FROM ARRefund WHERE CurrencyCode<>@LocalCurrencyCode AND DocDate<=@RevalueDate";
        myDBSetting.LoadDataTable(result, sql, false, parameters);
        sql = "SELECT 'AR' AS Category, 'CT' AS DocType, DocKey, CurrencyCode, RevalueRate FROM ARAPContra WHERE CurrencyCode<>@LocalCurrencyCode AND DocDate<=@RevalueDate";
        myDBSetting.LoadDataTable(result, sql, false, parameters);
        #endregion
        #region AP
        sql = "SELECT 'AP' AS Category, 'PB' AS DocType, DocKey, CurrencyCode, RevalueRate FROM APInvoice WHERE CurrencyCode<>@LocalCurrencyCode AND DocDate<=@RevalueDate";
        myDBSetting.LoadDataTable(result, sql, false, parameters);
        sql = "SELECT 'AP' AS Category, 'PD' AS DocType, DocKey, CurrencyCode, RevalueRate FROM APDN WHERE CurrencyCode<>@LocalCurrencyCode AND DocDate<=@RevalueDate";
        myDBSetting.LoadDataTable(result, sql, false, parameters);
        sql = "SELECT 'AP' AS Category, 'PP' AS DocType, DocKey, CurrencyCode, RevalueRate FROM APPayment WHERE CurrencyCode<>@LocalCurrencyCode AND DocDate<=@RevalueDate";
        myDBSetting.LoadDataTable(result, sql, false, parameters);
        sql = "SELECT 'AP' AS Category, 'PC' AS DocType, DocKey, CurrencyCode, RevalueRate FROM APCN WHERE CurrencyCode<>@LocalCurrencyCode AND DocDate<=@RevalueDate";
        myDBSetting.LoadDataTable(result, sql, false, parameters);
        sql = "SELECT 'AP' AS Category, 'PF' AS DocType, DocKey, CurrencyCode, RevalueRate FROM APRefund WHERE CurrencyCode<>@LocalCurrencyCode AND DocDate<=@RevalueDate";
        myDBSetting.LoadDataTable(result, sql, false, parameters);
        #endregion

        #region AR
        // Knock-off rows use the record's KnockOffKey as DocKey and carry its Revalue flag instead
        // of a rate. Each knock-off table is queried once for each kind of document it can settle;
        // for example, K2 (ARPaymentKnockOff) is queried against both RI and RD targets.
        sql = "SELECT 'AR' AS Category, 'K2' AS DocType, KnockOffKey AS DocKey, Revalue FROM ARPaymentKnockOff WHERE KnockOffDocType='RI' AND KnockOffDocKey IN (SELECT DocKey FROM ARInvoice WHERE CurrencyCode<>@LocalCurrencyCode AND DocDate<=@RevalueDate)";
        myDBSetting.LoadDataTable(result, sql, false, parameters);
        sql = "SELECT 'AR' AS Category, 'K2' AS DocType, KnockOffKey AS DocKey, Revalue FROM ARPaymentKnockOff WHERE KnockOffDocType='RD' AND KnockOffDocKey IN (SELECT DocKey FROM ARDN WHERE CurrencyCode<>@LocalCurrencyCode AND DocDate<=@RevalueDate)";
        myDBSetting.LoadDataTable(result, sql, false, parameters);
        sql = "SELECT 'AR' AS Category, 'K1' AS DocType, KnockOffKey AS DocKey, Revalue FROM ARCNKnockOff WHERE KnockOffDocType='RI' AND KnockOffDocKey IN (SELECT DocKey FROM ARInvoice WHERE CurrencyCode<>@LocalCurrencyCode AND DocDate<=@RevalueDate)";
        myDBSetting.LoadDataTable(result, sql, false, parameters);
        sql = "SELECT 'AR' AS Category, 'K1' AS DocType, KnockOffKey AS DocKey, Revalue FROM ARCNKnockOff WHERE KnockOffDocType='RD' AND KnockOffDocKey IN (SELECT DocKey FROM ARDN WHERE CurrencyCode<>@LocalCurrencyCode AND DocDate<=@RevalueDate)";
        myDBSetting.LoadDataTable(result, sql, false, parameters);
        sql = "SELECT 'AR' AS Category, 'K4' AS DocType, KnockOffKey AS DocKey, Revalue FROM ARContraKnockOff WHERE KnockOffDocType='RI' AND KnockOffDocKey IN (SELECT DocKey FROM ARInvoice WHERE CurrencyCode<>@LocalCurrencyCode AND DocDate<=@RevalueDate)";
        myDBSetting.LoadDataTable(result, sql, false, parameters);
        sql = "SELECT 'AR' AS Category, 'K4' AS DocType, KnockOffKey AS DocKey, Revalue FROM ARContraKnockOff WHERE KnockOffDocType='RD' AND KnockOffDocKey IN (SELECT DocKey FROM ARDN WHERE CurrencyCode<>@LocalCurrencyCode AND DocDate<=@RevalueDate)";
        myDBSetting.LoadDataTable(result, sql, false, parameters);
        sql = "SELECT 'AR' AS Category, 'K3' AS DocType, KnockOffKey AS DocKey, Revalue FROM ARRefundKnockOff WHERE KnockOffDocType='RP' AND KnockOffDocKey IN (SELECT DocKey FROM ARPayment WHERE CurrencyCode<>@LocalCurrencyCode AND DocDate<=@RevalueDate)";
        myDBSetting.LoadDataTable(result, sql, false, parameters);
        sql = "SELECT 'AR' AS Category, 'K3' AS DocType, KnockOffKey AS DocKey, Revalue FROM ARRefundKnockOff WHERE KnockOffDocType='RC' AND KnockOffDocKey IN (SELECT DocKey FROM ARCN WHERE CurrencyCode<>@LocalCurrencyCode AND DocDate<=@RevalueDate)";
        myDBSetting.LoadDataTable(result, sql, false, parameters);
        #endregion
        #region AP
        sql = "SELECT 'AP' AS Category, 'K6' AS DocType, KnockOffKey AS DocKey, Revalue FROM APPaymentKnockOff WHERE KnockOffDocType='PB' AND KnockOffDocKey IN (SELECT DocKey FROM APInvoice WHERE CurrencyCode<>@LocalCurrencyCode AND DocDate<=@RevalueDate)";
        myDBSetting.LoadDataTable(result, sql, false, parameters);
        sql = "SELECT 'AP' AS Category, 'K6' AS DocType, KnockOffKey AS DocKey, Revalue FROM APPaymentKnockOff WHERE KnockOffDocType='PD' AND KnockOffDocKey IN (SELECT DocKey FROM APDN WHERE CurrencyCode<>@LocalCurrencyCode AND DocDate<=@RevalueDate)";
        myDBSetting.LoadDataTable(result, sql, false, parameters);
        sql = "SELECT 'AP' AS Category, 'K5' AS DocType, KnockOffKey AS DocKey, Revalue FROM APCNKnockOff WHERE KnockOffDocType='PB' AND KnockOffDocKey IN (SELECT DocKey FROM APInvoice WHERE CurrencyCode<>@LocalCurrencyCode AND DocDate<=@RevalueDate)";
        myDBSetting.LoadDataTable(result, sql, false, parameters);
        sql = "SELECT 'AP' AS Category, 'K5' AS DocType, KnockOffKey AS DocKey, Revalue FROM APCNKnockOff WHERE KnockOffDocType='PD' AND KnockOffDocKey IN (SELECT DocKey FROM APDN WHERE CurrencyCode<>@LocalCurrencyCode AND DocDate<=@RevalueDate)";
        myDBSetting.LoadDataTable(result, sql, false, parameters);
        sql = "SELECT 'AP' AS Category, 'K8' AS DocType, KnockOffKey AS DocKey, Revalue FROM APContraKnockOff WHERE KnockOffDocType='PB' AND KnockOffDocKey IN (SELECT DocKey FROM APInvoice WHERE CurrencyCode<>@LocalCurrencyCode AND DocDate<=@RevalueDate)";
        myDBSetting.LoadDataTable(result, sql, false, parameters);
        sql = "SELECT 'AP' AS Category, 'K8' AS DocType, KnockOffKey AS DocKey, Revalue FROM APContraKnockOff WHERE KnockOffDocType='PD' AND KnockOffDocKey IN (SELECT DocKey FROM APDN WHERE CurrencyCode<>@LocalCurrencyCode AND DocDate<=@RevalueDate)";
        myDBSetting.LoadDataTable(result, sql, false, parameters);
        sql = "SELECT 'AP' AS Category, 'K7' AS DocType, KnockOffKey AS DocKey, Revalue FROM APRefundKnockOff WHERE KnockOffDocType='PP' AND KnockOffDocKey IN (SELECT DocKey FROM APPayment WHERE CurrencyCode<>@LocalCurrencyCode AND DocDate<=@RevalueDate)";
        myDBSetting.LoadDataTable(result, sql, false, parameters);
        sql = "SELECT 'AP' AS Category, 'K7' AS DocType, KnockOffKey AS DocKey, Revalue FROM APRefundKnockOff WHERE KnockOffDocType='PC' AND KnockOffDocKey IN (SELECT DocKey FROM APCN WHERE CurrencyCode<>@LocalCurrencyCode AND DocDate<=@RevalueDate)";
        myDBSetting.LoadDataTable(result, sql, false, parameters);
        #endregion

        return result;
      }

      /// <summary>
      /// Builds one journal entry sourced as "FR" with the revaluation's key, date and description.
      /// Net-total calculation is switched off while the detail lines are added and switched back
      /// on before Save.
      /// </summary>
      private void PostJournalEntry(DBSetting dbSetting, DataSet ds)
      {
        DataTable documentTable = ds.Tables["FCRevalueDocument"];
        DataRow revalueRow = ds.Tables["FCRevalue"].Rows[0];
        JournalEntry je = JournalEntryCommand.Create(dbSetting).AddNew();
        // The new entry's DocKey is written to JEKey, so SaveData can copy it back to the caller
        // and DeleteJournalEntry can find it later.
        revalueRow["JEKey"] = je.DocKey;
        // SaveData has already replaced "<<New>>" with the drawn number, so the entry takes the
        // real DocNo.
        je.DocNo = revalueRow["DocNo"].ToString();
        je.DocDate = Convert.ToDateTime(revalueRow["DocDate"]);
        je.Description = revalueRow["Description"].ToString();
        je.SourceKey = Convert.ToInt64(revalueRow["FCRevalueKey"]);
        je.SourceType = "FR";
        je.DisableCalculateNetTotal();

        // Each document row yields two balancing lines. For GainLoss 50: DR 50 on the debtor or
        // creditor account and CR 50 on UnrealizedGainAccount. For GainLoss -30: CR 30 on the
        // account and DR 30 on UnrealizedLossAccount. Unlike PostGL, a row with zero GainLoss
        // still adds both lines, with zero amounts and the no-gain/loss label, and the second line
        // goes to the loss account.
        foreach (DataRow row in documentTable.Rows)
        {
          decimal gainLoss = Convert.ToDecimal(row["GainLoss"]);
          string name = DocumentType.DocTypeToString(row["DocType"].ToString()) + ": " + row["DocNo"].ToString();

          JournalEntryDetail detail = je.AddDetail();
          detail.AccNo = row["AccNo"].ToString();
          // Only the debtor or creditor line sets ToAccountRate to 0; the counter line on the gain
          // or loss account leaves it unset.
          detail.ToAccountRate = 0;
          detail.ProjNo = Convert.ToDBString(row["ProjNo"]);
          detail.DeptNo = Convert.ToDBString(row["DeptNo"]);
          if (gainLoss > 0)
          {
            name = Localizer.GetString(ForeignCurrencyRevaluationStringId.Code_UnrealizedGain) + name;
            detail.DR = gainLoss;
          }
          else if (gainLoss < 0)
          {
            name = Localizer.GetString(ForeignCurrencyRevaluationStringId.Code_UnrealizedLoss) + name;
            detail.CR = -gainLoss;
          }
          else
          {
            name = Localizer.GetString(ForeignCurrencyRevaluationStringId.Code_NoUnrealizedGain_Loss) + name;
          }
          detail.Description = name;
          detail.TaxType = DBNull.Value;

          detail = je.AddDetail();
          detail.Description = name;
          if (gainLoss > 0)
          {
            detail.AccNo = revalueRow["UnrealizedGainAccount"].ToString();
          }
          else
          {
            detail.AccNo = revalueRow["UnrealizedLossAccount"].ToString();
          }
          detail.ProjNo = Convert.ToDBString(row["ProjNo"]);
          detail.DeptNo = Convert.ToDBString(row["DeptNo"]);
          if (gainLoss > 0)
          {
            detail.CR = gainLoss;
          }
          else
          {
            detail.DR = -gainLoss;
          }
          detail.TaxType = DBNull.Value;
        }

        #region
        // GL account rows follow the same two-line pattern, but the label uses the account's own
        // description and no project or department is set.
        foreach (DataRow row in ds.Tables["FCRevalueGLAccount"].Rows)
        {
          decimal gainLoss = Convert.ToDecimal(row["GainLoss"]);
          string name = myGLHelper.GetAccountDescription(row["AccNo"].ToString());

          JournalEntryDetail detail = je.AddDetail();
          detail.AccNo = row["AccNo"].ToString();
          detail.ToAccountRate = 0;
          if (gainLoss > 0)
          {
            name = Localizer.GetString(ForeignCurrencyRevaluationStringId.Code_UnrealizedGain) + name;
            detail.DR = gainLoss;
          }
          else if (gainLoss < 0)
          {
            name = Localizer.GetString(ForeignCurrencyRevaluationStringId.Code_UnrealizedLoss) + name;
            detail.CR = -gainLoss;
          }
          else
          {
            name = Localizer.GetString(ForeignCurrencyRevaluationStringId.Code_NoUnrealizedGain_Loss) + name;
          }
          detail.Description = name;
          detail.TaxType = DBNull.Value;

          detail = je.AddDetail();
          detail.Description = name;
          if (gainLoss > 0)
          {
            detail.AccNo = revalueRow["UnrealizedGainAccount"].ToString();
          }
          else
          {
            detail.AccNo = revalueRow["UnrealizedLossAccount"].ToString();
          }
          if (gainLoss > 0)
          {
            detail.CR = gainLoss;
          }
          else
          {
            detail.DR = -gainLoss;
          }
          detail.TaxType = DBNull.Value;
        }
        #endregion
        je.EnableCalculateNetTotal();

        // The entry is saved under CreatedUserID, which Save stamps on the master row before
        // SaveData runs.
        string userID = revalueRow["CreatedUserID"].ToString();
        je.Save(userID);
      }

      /// <summary>
      /// Returns 0 when the master row is deleted. Otherwise it draws a new GLTrxID from the
      /// registry only while the column is NULL and writes it to the row, so a revaluation keeps
      /// one id across repostings.
      /// </summary>
      protected long GenerateGLTrxID(DataSet ds, DBSetting dbSetting)
      {
        DataRow revalueRow = ds.Tables[REVALUE_TABLE].Rows[0];
        if (revalueRow.RowState == DataRowState.Deleted)
          return 0;
        if (revalueRow["GLTrxID"] == DBNull.Value)
        {
          revalueRow["GLTrxID"] = DBRegistry.Create(dbSetting).IncOne(new CYDETOR.TelroNex.RegistryID.PrimaryKeyID.GLTrxID());
        }
        return Convert.ToInt64(revalueRow["GLTrxID"]);
      }

      /// <summary>
      /// Stores a compressed XML snapshot of the whole DataSet in GLTrxIDTrash, tagged with the
      /// GLTrxID, the login user, "FR" and the revaluation key. Compressed is set to 'T' to match
      /// SerializeGLTrxIDTrashSourceDataViaMemory. Nothing is written when the row has no GLTrxID.
      /// </summary>
      protected void PostGLTrxIDTrash(DataSet ds, DBSetting dbSetting)
      {
        DataRow masterRow = ds.Tables["FCRevalue"].Rows[0];
        try
        {
          if (masterRow["GLTrxID"] != DBNull.Value)
          {
            dbSetting.ExecuteNonQuery("INSERT INTO [GLTrxIDTrash] (GLTrxID, UserID, DocType, DocKey, SourceData, Compressed) VALUES (?, ?, ?, ?, ?, ?)",
              Convert.ToInt64(masterRow["GLTrxID"]),
              myUserAuthentication.LoginUserID, "FR",
              Convert.ToInt64(masterRow["FCRevalueKey"]),
              SerializeGLTrxIDTrashSourceDataViaMemory(ds),
              "T");
          }
        }
        catch (Exception ex)
        {
          // Failures are only logged, with a timestamp, the GLTrxID, the message and the stack
          // trace. They are not rethrown, so DeleteData carries on.
          ErrorLog.WriteMessage(Localizer.GetString(
            ForeignCurrencyRevaluationStringId.ErrorMsg_ExceptionInsertingRecordInGLTrxIDTrash,
            DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.fff"), masterRow["GLTrxID"].ToString(), ex.Message, ex.StackTrace));
        }
      }

      /// <summary>
      /// Readers built from these settings throw on any DTD and resolve no external resources; both
      /// deserializers below use them.
      /// </summary>
      private static XmlReaderSettings CreateSafeXmlReaderSettings()
      {
        XmlReaderSettings settings = new XmlReaderSettings();
        settings.DtdProcessing = DtdProcessing.Prohibit;
        settings.XmlResolver = null;
        return settings;
      }

      /// <summary>
      /// Uncompressed form of the snapshot: the XML includes the inline schema, so
      /// DeserializeGLTrxIDTrashData can rebuild the tables and column types.
      /// </summary>
      protected byte[] SerializeGLTrxIDTrashData(DataSet ds)
      {
        MemoryStream memoryStream = new MemoryStream();
        ds.WriteXml(memoryStream, XmlWriteMode.WriteSchema);
        return memoryStream.ToArray();
      }

      /// <summary>
      /// Produces a zip archive with one entry named "data" that holds the DataSet's XML with
      /// schema. The trash row marks this form with Compressed 'T'.
      /// </summary>
      protected byte[] SerializeGLTrxIDTrashSourceDataViaMemory(DataSet ds)
      {
        int bufferSize = 10 * 1024;

        //先用DataSet Serialize成byte[], 再压缩
        byte[] dsByte;
        using (MemoryStream ms = new MemoryStream())
        {
          ds.WriteXml(ms, XmlWriteMode.WriteSchema);
          dsByte = ms.ToArray();
          ms.Close();
        }

        MemoryStream resultStream = new MemoryStream();
        using (MemoryStream inputStream = new MemoryStream(dsByte))
        using (ZipOutputStream zipStream = new ZipOutputStream(resultStream))
        {
          ZipEntry fileEntry = new ZipEntry("data");
          // The entry size is set from the XML length before the entry is opened.
          fileEntry.Size = inputStream.Length;

          zipStream.PutNextEntry(fileEntry);

          byte[] buffer = new byte[bufferSize];
          // Copies the XML in 10 KB chunks until readSize reaches the input length. Example:
          // 25,000 bytes are read as 10,240, 10,240 and 4,520. An empty input gives a first read
          // of 0 and skips the loop.
          int readSize = inputStream.Read(buffer, 0, buffer.Length);
          zipStream.Write(buffer, 0, readSize);

          while (readSize < inputStream.Length)
          {
            int read = inputStream.Read(buffer, 0, buffer.Length);
            zipStream.Write(buffer, 0, read);
            readSize += read;
          }

          zipStream.Close();
          inputStream.Close();
        }
        return resultStream.GetBuffer();
      }

      /// <summary>
      /// 将存储为字节序列转换为DataSet
      /// </summary>
      /// <param name="data">DataSet转换为字节数组</param>
      /// <returns>DataSet</returns>
      protected DataSet DeserializeGLTrxIDTrashData(byte[] data)
      {
        // An empty array yields an empty DataSet without parsing. Otherwise the XML, schema
        // included, is read with the DTD-prohibiting settings.
        DataSet ds = new DataSet();
        byte[] completeBuffer = data;
        if (completeBuffer.Length != 0)
        {
          MemoryStream memoryStream = new MemoryStream(completeBuffer);
          using (XmlReader reader = XmlReader.Create(memoryStream, CreateSafeXmlReaderSettings()))
          {
            ds.ReadXml(reader);
          }
        }
        return ds;
      }

      /// <summary>
      /// 将存储为字节序列转换为DataSet
      /// </summary>
      /// <param name="data">DataSet转换为字节数组</param>
      /// <returns>DataSet</returns>
      protected DataSet DeserializeGLTrxIDTrashSourceDataViaMemory(byte[] data)
      {

        // Inverse of SerializeGLTrxIDTrashSourceDataViaMemory: only the first zip entry is read.
        // It is decompressed into memory in 10 KB chunks and then parsed as XML with the same
        // reader settings. An empty array returns an empty DataSet.
        DataSet ds = new DataSet();
        int bufferSize = 10 * 1024;
        byte[] completeBuffer = data;
        if (completeBuffer.Length != 0)
        {
          MemoryStream inputStream = new MemoryStream(completeBuffer);
          byte[] unzipBuffer;
          byte[] buffer = new byte[bufferSize];
          using (ZipInputStream zipStream = new ZipInputStream(inputStream))
          {
            zipStream.GetNextEntry();
            using (MemoryStream resultStream = new MemoryStream())
            {
              int read;
              while ((read = zipStream.Read(buffer, 0, bufferSize)) > 0)
              {
                resultStream.Write(buffer, 0, read);
              }
              unzipBuffer = resultStream.ToArray();
              resultStream.Close();
            }

            using (MemoryStream resultStream = new MemoryStream(unzipBuffer))
            {
              using (XmlReader reader = XmlReader.Create(resultStream, CreateSafeXmlReaderSettings()))
              {
                ds.ReadXml(reader);
              }
              resultStream.Close();
            }
            zipStream.Close();
          }
        }
        return ds;
      }

      /// <summary>
      /// Builds the GL transaction for source "FR" and this revaluation, reusing the GLTrxID on the
      /// master row. Each document or GL account row with a nonzero GainLoss becomes a pair of
      /// single entries under one entry number, in local currency. Zero rows are skipped, unlike in
      /// PostJournalEntry.
      /// </summary>
      protected override void PostGL(DBSetting dbSetting, DataSet ds)
      {
        DataTable documentTable = ds.Tables["FCRevalueDocument"];
        DataRow revalueRow = ds.Tables["FCRevalue"].Rows[0];
        long fcRevalueKey = Convert.ToInt64(revalueRow["FCRevalueKey"]);
        long glTrxId = Convert.ToInt64(revalueRow["GLTrxID"]);

        GLTrans glTrans = new GLTrans("FR", fcRevalueKey, glTrxId, dbSetting);
        string localCurrencyCode = myGeneralSetting.LocalCurrencyCode;
        DateTime docDate = Convert.ToDateTime(revalueRow["DocDate"]);
        string docNo = revalueRow["DocNo"].ToString();

        // NewDEKey hands out the first entry number. nextDocEntry starts one below it, so the
        // first pre-increment lands on glDocEntry. Example: glDocEntry 500 and three nonzero rows
        // give entries 500, 501 and 502.
        long glDocEntry = glTrans.NewDEKey();
        long nextDocEntry = glDocEntry - 1;

        foreach (DataRow row in documentTable.Rows)
        {
          long compKey = Convert.ToInt64(row["DtlKey"]);
          decimal gainLoss = Convert.ToDecimal(row["GainLoss"]);
          if (gainLoss != 0)
          {
            string name = DocumentType.DocTypeToString(row["DocType"].ToString()) + ": " + row["DocNo"].ToString();
            string journalType = revalueRow["GainLossJournalType"].ToString();
            string genAcc;
            if (gainLoss > 0)
            {
              name = Localizer.GetString(ForeignCurrencyRevaluationStringId.Code_UnrealizedGain) + name;
              genAcc = revalueRow["UnrealizedGainAccount"].ToString();
            }
            else
            {
              name = Localizer.GetString(ForeignCurrencyRevaluationStringId.Code_UnrealizedLoss) + name;
              genAcc = revalueRow["UnrealizedLossAccount"].ToString();
            }

            nextDocEntry++;

            // The second call swaps the two accounts so each side names the other, and the amounts
            // gainLoss and -gainLoss make the pair net to zero. Example: GainLoss 40 posts +40 to
            // the debtor account and -40 to UnrealizedGainAccount.
            glTrans.AddSingleEntry(nextDocEntry, row["AccNo"].ToString(), genAcc, journalType, row["ProjNo"], row["DeptNo"], localCurrencyCode, 0, 1, gainLoss, docDate, name, docNo, "", null, compKey);
            glTrans.AddSingleEntry(nextDocEntry, genAcc, row["AccNo"].ToString(), journalType, row["ProjNo"], row["DeptNo"], localCurrencyCode, 1, 1, -gainLoss, docDate, name, docNo, "", null, compKey);
          }
        }

        #region
        foreach (DataRow row in ds.Tables["FCRevalueGLAccount"].Rows)
        {
          long compKey = Convert.ToInt64(row["DtlKey"]);
          decimal gainLoss = Convert.ToDecimal(row["GainLoss"]);
          if (gainLoss != 0)
          {
            string name = myGLHelper.GetAccountDescription(row["AccNo"].ToString());
            string journalType = revalueRow["GainLossJournalType"].ToString();
            string genAcc;
            if (gainLoss > 0)
            {
              name = Localizer.GetString(ForeignCurrencyRevaluationStringId.Code_UnrealizedGain) + name;
              genAcc = revalueRow["UnrealizedGainAccount"].ToString();
            }
            else
            {
              name = Localizer.GetString(ForeignCurrencyRevaluationStringId.Code_UnrealizedLoss) + name;
              genAcc = revalueRow["UnrealizedLossAccount"].ToString();
            }

            nextDocEntry++;

            // GL account rows have no project or department, so DBNull is passed for both.
            glTrans.AddSingleEntry(nextDocEntry, row["AccNo"].ToString(), genAcc, journalType, DBNull.Value, DBNull.Value, localCurrencyCode, 0, 1, gainLoss, docDate, name, docNo, "", null, compKey);
            glTrans.AddSingleEntry(nextDocEntry, genAcc, row["AccNo"].ToString(), journalType, DBNull.Value, DBNull.Value, localCurrencyCode, 1, 1, -gainLoss, docDate, name, docNo, "", null, compKey);
          }
        }
        #endregion

        GLTransCommand glTransCmd = GLTransCommand.Create(dbSetting);
        string userID = revalueRow["CreatedUserID"].ToString();
        // A GLTrxID is drawn only when entries exist and the id is still 0. GenerateGLTrxID also
        // writes it to the master row, so SaveData stores it.
        if (glTrans.Count > 0 && glTrans.GLTrxId == 0)
        {
          glTrans.GLTrxId = GenerateGLTrxID(ds, dbSetting);
        }

        // The transaction is stored through AddReplace under the CreatedUserID user.
        glTransCmd.AddReplace(glTrans, userID);

        // When more than one entry number was used, NewDEKey is called again with the count beyond
        // the first. Example: entries 500 to 502 give 502 - 500 = 2. With one entry or none,
        // nothing more is requested.
        if (nextDocEntry - glDocEntry > 0)
          glTrans.NewDEKey((uint)(nextDocEntry - glDocEntry));
      }

      /// <summary>
      /// Removes a revaluation and reverses its effects. Only the latest revaluation may be
      /// deleted, and only while no knock-off on a revalued foreign-currency document lacks the
      /// Revalue flag.
      /// </summary>
      public override void DeleteData(long fcRevalueKey)
      {
        if (!IsLastForeignCurrencyRevaluation(fcRevalueKey))
          throw new AppException(Localizer.GetString(ForeignCurrencyRevaluationStringId.ErrorMessage_NotLastFCRevalue));

        // Each row returned is a knock-off where the settling or settled document already carries
        // a RevalueRate but the knock-off's Revalue is 'F' or NULL. The row count goes into the
        // error message.
        DataTable dt = GetCannotDeleteKnockOffLinkTable();
        if (dt != null && dt.Rows.Count > 0)
        {
          throw new AppException(Localizer.GetString(ForeignCurrencyRevaluationStringId.ErrorMessage_KnockOff, dt.Rows.Count));
        }

        DataSet dsForAsyncUpdate = null;
        // The two checks above ran without locks; the latest-key check is repeated under UPDLOCK
        // and HOLDLOCK inside this transaction.
        DBSetting dbSetting = myDBSetting.StartTransaction(); //Transaction Begin
        try
        {
          //Steps:
          // 1) Load foreign currency revalue
          // 2) Reverse invoices rates
          // 4) Reverse journal entry
          // 5) Reverse GL
          // 6) Delete foreign currency revalue
          // 7) Commit
          // Database factor: After retrive data to memory, it is possible that this data set contain outdated data
          // Since this data set is outdated during delete, we need to reload the data again
          // Thus, we need to check again this is the last foreign currency revaluation after we hold a database lock
          object lastFCRevalueKey = dbSetting.ExecuteScalar("SELECT TOP 1 FCRevalueKey FROM FCRevalue WITH (UPDLOCK, HOLDLOCK) ORDER BY FCRevalueKey DESC");
          // A null or DBNull result means the table has no rows. That, or a different top key,
          // aborts the delete.
          if (lastFCRevalueKey == null || lastFCRevalueKey == DBNull.Value || Convert.ToInt64(lastFCRevalueKey) != fcRevalueKey)
            throw new AppException(Localizer.GetString(ForeignCurrencyRevaluationStringId.ErrorMessage_CannotDeleteCauseNotLast));

          // This DataSet drives every reversal below and is also the one handed to the async
          // updater at the end.
          dsForAsyncUpdate = LoadData(fcRevalueKey);

          // A key that passed the latest-key check but has no master row aborts with
          // DeletionAborted.
          if (dsForAsyncUpdate.Tables["FCRevalue"].Rows.Count > 0)
          {
            DataTable revalueTable = dsForAsyncUpdate.Tables["FCRevalue"];
            DataTable revalueLockTable = dsForAsyncUpdate.Tables["FCRevalueLock"];
            DataTable documentTable = dsForAsyncUpdate.Tables["FCRevalueDocument"];

            DateTime docDate = Convert.ToDateTime(revalueTable.Rows[0]["DocDate"]);
            // The document date must still pass the fiscal-year check before the revaluation can
            // be deleted.
            myFiscalYear.CheckTransactionDate(docDate, "ForeignCurrencyRevaluation", myDBSetting);

            // The snapshot is taken before any reversal, while the data is intact; a failure there
            // is only logged.
            PostGLTrxIDTrash(dsForAsyncUpdate, dbSetting);

            // The highest key other than this one; knock-offs that were already flagged before
            // this revaluation are pointed back to it.
            object prevFCRevalueKey = dbSetting.ExecuteScalar(@"
SELECT TOP 1 FCRevalueKey FROM FCRevalue WHERE FCRevalueKey<>? ORDER BY FCRevalueKey DESC",
fcRevalueKey);
            // Reversal order: document rates and knock-off flags, running gain/loss totals, the
            // journal entry, GL, then the rows of the five tables.
            ReverseRevalueLock(dbSetting, revalueLockTable, prevFCRevalueKey);
            ReverseTotalGainLossInDocument(dbSetting, documentTable);

            DeleteJournalEntry(dbSetting, revalueTable);
            DeleteGL(dbSetting, fcRevalueKey);
            // Master and detail rows are deleted by key within the same transaction.
            dbSetting.ExecuteNonQuery("DELETE FROM FCRevalue WHERE FCRevalueKey=@FCRevalueKey", new SqlParameter("@FCRevalueKey", fcRevalueKey));
            dbSetting.ExecuteNonQuery("DELETE FROM FCRevalueDocument WHERE FCRevalueKey=@FCRevalueKey", new SqlParameter("@FCRevalueKey", fcRevalueKey));
            dbSetting.ExecuteNonQuery("DELETE FROM FCRevalueLock WHERE FCRevalueKey=@FCRevalueKey", new SqlParameter("@FCRevalueKey", fcRevalueKey));
            dbSetting.ExecuteNonQuery("DELETE FROM FCRevalueRate WHERE FCRevalueKey=@FCRevalueKey", new SqlParameter("@FCRevalueKey", fcRevalueKey));
            dbSetting.ExecuteNonQuery("DELETE FROM FCRevalueGLAccount WHERE FCRevalueKey=@FCRevalueKey", new SqlParameter("@FCRevalueKey", fcRevalueKey));
          }
          else
          {
            throw new AppException(Localizer.GetString(ForeignCurrencyRevaluationStringId.ErrorMessage_DeletionAborted));
          }

          dbSetting.Commit();
        }
        catch (SqlException ex)
        {
          DataError.HandleSqlException(ex);
        }
        finally
        {
          dbSetting.EndTransaction();
        }

        // The async updater receives the DataSet loaded earlier, with the Delete action.
        if (dsForAsyncUpdate != null)
          DataSetUpdate.Update(myDBSetting, dsForAsyncUpdate, AsyncDataSetUpdateAction.Delete);
      }
      #endregion

      /// <summary>
      /// Lists knock-offs on a foreign-currency document where either side carries a RevalueRate
      /// but the knock-off's Revalue is 'F' or NULL. Sixteen queries, one for each pair of settling
      /// and settled document types across AR and AP, append to one table with readable DocType and
      /// DocType2 labels. DeleteData refuses to delete while any row exists.
      /// </summary>
      public override DataTable GetCannotDeleteKnockOffLinkTable()
      {
        SqlParameter param1 = new SqlParameter("@LocalCurrencyCode", myGeneralSetting.LocalCurrencyCode);
        // columnList is formatted into each query. It gives the settling document's number and
        // date, the Amount from the knock-off row, and the settled document's number and date as
        // DocNo2 and DocDate2.
        string columnList = "A.DocNo, A.DocDate, B.Amount, C.DocNo AS DocNo2, C.DocDate AS DocDate2";
        string sql;
        sql = string.Format(@"
SELECT 'A/R Payment' AS DocType, 'A/R Invoice' AS DocType2, {0} 
FROM ARPayment A, ARPaymentKnockOff B, ARInvoice C 
WHERE A.DocKey=B.DocKey AND C.CurrencyCode<>@LocalCurrencyCode AND B.KnockOffDocType='RI' AND B.KnockOffDocKey=C.DocKey AND (A.RevalueRate IS NOT NULL OR C.RevalueRate IS NOT NULL) AND (B.Revalue='F' OR B.Revalue IS NULL)"
         , columnList);
        DataTable dt = myDBSetting.GetDataTable(sql, false, param1);
        sql = string.Format(@"
SELECT 'A/R Payment' AS DocType, 'A/R D/N' AS DocType2, {0} 
FROM ARPayment A, ARPaymentKnockOff B, ARDN C 
WHERE A.DocKey=B.DocKey AND C.CurrencyCode<>@LocalCurrencyCode AND B.KnockOffDocType='RD' AND B.KnockOffDocKey=C.DocKey AND (A.RevalueRate IS NOT NULL OR C.RevalueRate IS NOT NULL) AND (B.Revalue='F' OR B.Revalue IS NULL)"
          , columnList);
        myDBSetting.LoadDataTable(dt, sql, false, param1);
        sql = string.Format(@"
SELECT 'A/R C/N' AS DocType, 'A/R Invoice' AS DocType2, {0} 
FROM ARCN A, ARCNKnockOff B, ARInvoice C 
WHERE A.DocKey=B.DocKey AND C.CurrencyCode<>@LocalCurrencyCode AND B.KnockOffDocType='RI' AND B.KnockOffDocKey=C.DocKey AND (A.RevalueRate IS NOT NULL OR C.RevalueRate IS NOT NULL) AND (B.Revalue='F' OR B.Revalue IS NULL)"
          , columnList);
        myDBSetting.LoadDataTable(dt, sql, false, param1);
        sql = string.Format(@"
SELECT 'A/R C/N' AS DocType, 'A/R D/N' AS DocType2, {0} 
FROM ARCN A, ARCNKnockOff B, ARDN C 
WHERE A.DocKey=B.DocKey AND C.CurrencyCode<>@LocalCurrencyCode AND B.KnockOffDocType='RD' AND B.KnockOffDocKey=C.DocKey AND (A.RevalueRate IS NOT NULL OR C.RevalueRate IS NOT NULL) AND (B.Revalue='F' OR B.Revalue IS NULL)"
          , columnList);
        myDBSetting.LoadDataTable(dt, sql, false, param1);
        sql = string.Format(@"
SELECT 'Contra' AS DocType, 'A/R Invoice' AS DocType2, {0} 
FROM ARAPContra A, ARContraKnockOff B, ARInvoice C 
WHERE A.DocKey=B.DocKey AND C.CurrencyCode<>@LocalCurrencyCode AND B.KnockOffDocType='RI' AND B.KnockOffDocKey=C.DocKey AND (A.RevalueRate IS NOT NULL OR C.RevalueRate IS NOT NULL) AND (B.Revalue='F' OR B.Revalue IS NULL)"
          , columnList);
        myDBSetting.LoadDataTable(dt, sql, false, param1);
        sql = string.Format(@"
SELECT 'Contra' AS DocType, 'A/R D/N' AS DocType2, {0} 
FROM ARAPContra A, ARContraKnockOff B, ARDN C 
WHERE A.DocKey=B.DocKey AND C.CurrencyCode<>@LocalCurrencyCode AND B.KnockOffDocType='RD' AND B.KnockOffDocKey=C.DocKey AND (A.RevalueRate IS NOT NULL OR C.RevalueRate IS NOT NULL) AND (B.Revalue='F' OR B.Revalue IS NULL)"
          , columnList);
        myDBSetting.LoadDataTable(dt, sql, false, param1);
        sql = string.Format(@"
SELECT 'A/R Refund' AS DocType, 'A/R Payment' AS DocType2, {0} 
FROM ARRefund A, ARRefundKnockOff B, ARPayment C 
WHERE A.DocKey=B.DocKey AND C.CurrencyCode<>@LocalCurrencyCode AND B.KnockOffDocType='RP' AND B.KnockOffDocKey=C.DocKey AND (A.RevalueRate IS NOT NULL OR C.RevalueRate IS NOT NULL) AND (B.Revalue='F' OR B.Revalue IS NULL)"
          , columnList);
        myDBSetting.LoadDataTable(dt, sql, false, param1);
        sql = string.Format(@"
SELECT 'A/R Refund' AS DocType, 'A/R C/N' AS DocType2, {0} 
FROM ARRefund A, ARRefundKnockOff B, ARCN C 
WHERE A.DocKey=B.DocKey AND C.CurrencyCode<>@LocalCurrencyCode AND B.KnockOffDocType='RC' AND B.KnockOffDocKey=C.DocKey AND (A.RevalueRate IS NOT NULL OR C.RevalueRate IS NOT NULL) AND (B.Revalue='F' OR B.Revalue IS NULL)"
          , columnList);
        myDBSetting.LoadDataTable(dt, sql, false, param1);
        sql = string.Format(@"
SELECT 'A/P Payment' AS DocType, 'A/P Invoice' AS DocType2, {0} 
FROM APPayment A, APPaymentKnockOff B, APInvoice C 
WHERE A.DocKey=B.DocKey AND C.CurrencyCode<>@LocalCurrencyCode AND B.KnockOffDocType='PB' AND B.KnockOffDocKey=C.DocKey AND (A.RevalueRate IS NOT NULL OR C.RevalueRate IS NOT NULL) AND (B.Revalue='F' OR B.Revalue IS NULL)"
          , columnList);
        myDBSetting.LoadDataTable(dt, sql, false, param1);
        sql = string.Format(@"
SELECT 'A/P Payment' AS DocType, 'A/P D/N' AS DocType2, {0} 
FROM APPayment A, APPaymentKnockOff B, APDN C 
WHERE A.DocKey=B.DocKey AND C.CurrencyCode<>@LocalCurrencyCode AND B.KnockOffDocType='PD' AND B.KnockOffDocKey=C.DocKey AND (A.RevalueRate IS NOT NULL OR C.RevalueRate IS NOT NULL) AND (B.Revalue='F' OR B.Revalue IS NULL)"
         , columnList);
        myDBSetting.LoadDataTable(dt, sql, false, param1);
        sql = string.Format(@"
SELECT 'A/P C/N' AS DocType, 'A/P Invoice' AS DocType2, {0} 
FROM APCN A, APCNKnockOff B, APInvoice C 
WHERE A.DocKey=B.DocKey AND C.CurrencyCode<>@LocalCurrencyCode AND B.KnockOffDocType='PB' AND B.KnockOffDocKey=C.DocKey AND (A.RevalueRate IS NOT NULL OR C.RevalueRate IS NOT NULL) AND (B.Revalue='F' OR B.Revalue IS NULL)"
          , columnList);
        myDBSetting.LoadDataTable(dt, sql, false, param1);
        sql = string.Format(@"
SELECT 'A/P C/N' AS DocType, 'A/P D/N' AS DocType2, {0} 
FROM APCN A, APCNKnockOff B, APDN C 
WHERE A.DocKey=B.DocKey AND C.CurrencyCode<>@LocalCurrencyCode AND B.KnockOffDocType='PD' AND B.KnockOffDocKey=C.DocKey AND (A.RevalueRate IS NOT NULL OR C.RevalueRate IS NOT NULL) AND (B.Revalue='F' OR B.Revalue IS NULL)"
          , columnList);
        myDBSetting.LoadDataTable(dt, sql, false, param1);
        // ARAPContra is the settling side for both ARContraKnockOff and APContraKnockOff, matched
        // on its DocKey.
        sql = string.Format(@"
SELECT 'Contra' AS DocType, 'A/P Invoice' AS DocType2, {0} 
FROM ARAPContra A, APContraKnockOff B, APInvoice C 
WHERE A.DocKey=B.DocKey AND C.CurrencyCode<>@LocalCurrencyCode AND B.KnockOffDocType='PB' AND B.KnockOffDocKey=C.DocKey AND (A.RevalueRate IS NOT NULL OR C.RevalueRate IS NOT NULL) AND (B.Revalue='F' OR B.Revalue IS NULL)"
          , columnList);
        myDBSetting.LoadDataTable(dt, sql, false, param1);
        sql = string.Format(@"
SELECT 'Contra' AS DocType, 'A/P D/N' AS DocType2, {0} 
FROM ARAPContra A, APContraKnockOff B, APDN C 
WHERE A.DocKey=B.DocKey AND C.CurrencyCode<>@LocalCurrencyCode AND B.KnockOffDocType='PD' AND B.KnockOffDocKey=C.DocKey AND (A.RevalueRate IS NOT NULL OR C.RevalueRate IS NOT NULL) AND (B.Revalue='F' OR B.Revalue IS NULL)"
       , columnList);
        myDBSetting.LoadDataTable(dt, sql, false, param1);
        sql = string.Format(@"
SELECT 'A/P Refund' AS DocType, 'A/P Payment' AS DocType2, {0} 
FROM APRefund A, APRefundKnockOff B, APPayment C 
WHERE A.DocKey=B.DocKey AND C.CurrencyCode<>@LocalCurrencyCode AND B.KnockOffDocType='PP' AND B.KnockOffDocKey=C.DocKey AND (A.RevalueRate IS NOT NULL OR C.RevalueRate IS NOT NULL) AND (B.Revalue='F' OR B.Revalue IS NULL)"
        , columnList);
        myDBSetting.LoadDataTable(dt, sql, false, param1);
        sql = string.Format(@"
SELECT 'A/P Refund' AS DocType, 'A/P C/N' AS DocType2, {0} 
FROM APRefund A, APRefundKnockOff B, APCN C 
WHERE A.DocKey=B.DocKey AND C.CurrencyCode<>@LocalCurrencyCode AND B.KnockOffDocType='PC' AND B.KnockOffDocKey=C.DocKey AND (A.RevalueRate IS NOT NULL OR C.RevalueRate IS NOT NULL) AND (B.Revalue='F' OR B.Revalue IS NULL)"
        , columnList);
        myDBSetting.LoadDataTable(dt, sql, false, param1);
        return dt;
      }
    }
  }
}
