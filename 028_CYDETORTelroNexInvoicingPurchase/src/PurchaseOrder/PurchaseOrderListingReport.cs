/*
 * Loads purchase order data from SQL Server and shapes it into report data sets for single
 * documents, batches and listings, and also fills listing search grids. The static Create factory
 * returns the nested SQL subclass, which supplies the queries by overriding the base class's
 * virtual loaders and search methods. The base class then moves the loaded tables into a
 * DocumentReportDataSet and adds relations, due dates, aging, tax summaries and report options.
 * The public preview, print and export methods check access rights while EnableChecking is on,
 * build the data, and pass it to ReportTool. Create also sets the aging flag and the user
 * authentication, so instances should come from Create rather than from the constructor.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;

using DevExpress.XtraEditors;

using CYDETOR.Localization;
using CYDETOR.Misc;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Authentication;

using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.TelroNex.RegistryID.Performance;

using Convert = CYDETOR.Data.Convert;


namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseOrder
{
  /// <summary>
  /// Base class that holds the shared state and the report-shaping logic. Its own virtual loaders
  /// return null and its searches do nothing, so only the SQL subclass built by Create yields data.
  /// </summary>
  public class PurchaseOrderListingReport
  {
    /// <summary>
    /// Because it is nested, this subclass can read the base class's private myDBSetting directly.
    /// </summary>
    public class PurchaseOrderListingReportSQL : PurchaseOrderListingReport
    {
      #region Constructors
      /// <summary>
      /// Only stores the setting; Create assigns the aging flag and the user authentication after
      /// construction.
      /// </summary>
      internal PurchaseOrderListingReportSQL(DBSetting dbSetting)
        : base(dbSetting) { }
      #endregion

      #region BasicSearch
      /// <summary>
      /// Builds a SELECT over the comma-separated columnName list and adds the criteria WHERE, the
      /// purchase agent limit and the user location filter. It then fills resultDataTable and keeps
      /// the rows the user has checked when KeepSearchResult is set.
      /// </summary>
      internal override void DocumentListingBasicSearch(PurchaseOrderReportingCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
      {
        bool includeOutlet = false;

        // The join flag is set when either filter has a type other than FilterType.None; every
        // other filter leaves the builder's default query shape.
        if (criteria.CreditorTypeFilter.Type != FilterType.None || criteria.AreaFilter.Type != FilterType.None)
        {
          //CreditorType and Area filters need the extra join
          includeOutlet = true;
        }

        // The builder is reached through the InvoicingCommonCommand cast; includeOutlet decides
        // whether the extra join is part of the FROM clause.
        string SQL = ((InvoicingCommonCommand)PurchaseOrderCommand.Create(myDBSetting)).BuildPurchaseSQLFromCommaSeparatedString(columnName, includeOutlet);

        // The connection is opened only just before Fill, and the finally block closes it on every
        // path.
        SqlConnection cn = new SqlConnection(myDBSetting.ConnectionString);

        try
        {
          // The command exists before any SQL text is built because the criteria and agent
          // builders receive cmd and can add their parameters to it, which keeps the parameters
          // with the text that uses them.
          SqlCommand cmd = new SqlCommand();
          cmd.Connection = cn;

          string strWhere = GetWhereSQL(criteria, cmd);
          // "(1=1)" keeps a valid WHERE clause, so the agent and location fragments below can
          // always be joined with " AND ".
          if (strWhere == string.Empty)
          {
            SQL += " Where (1=1)";
          }
          else
          {
            SQL += string.Format(" WHERE {0}", strWhere);
          }

          // An empty string means the user's agent filter places no limit on PO.PurchaseAgent.
          string strPurchaseAgent = myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(cmd, "PO.PurchaseAgent");
          if (strPurchaseAgent != string.Empty)
          {
            SQL += " AND " + strPurchaseAgent;
          }
          // The location filter is keyed to the alias "PO" and is appended only when it is not
          // empty.
          string strUserMapLocationFilter = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "PO");
          if (strUserMapLocationFilter.Length > 0)
          {
            SQL += " AND " + strUserMapLocationFilter;
          }

          cmd.CommandText = SQL;
          // The search timeout comes from the general settings rather than the command default.
          cmd.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
          SqlDataAdapter da = new SqlDataAdapter(cmd);

          // Stays null when there are no check marks to restore, which skips the restore loop
          // after Fill.
          long[] checkedDocKeys = null;

          // Without KeepSearchResult the old rows are dropped. With it, the DocKeys of rows
          // checked in checkEditColumnName are saved before Fill and set again afterwards; for
          // example, checked keys 10 and 12 become {10, 12} and both rows are re-marked after the
          // refill.
          if (!criteria.KeepSearchResult)
            resultDataTable.Clear();
          else if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
          {
            //check edit column support
            DataRow[] rowsChecked = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));
            checkedDocKeys = new long[rowsChecked.Length];

            for (int i = 0; i < rowsChecked.Length; i++)
            {
              checkedDocKeys[i] = Convert.ToInt64(rowsChecked[i]["DocKey"]);
            }
          }

          // The connection is opened late so it is held only for the Fill.
          cn.Open();
          da.Fill(resultDataTable);

          // The DocKey key is set once, after the first fill. It lets Rows.Find work below, and on
          // a later Fill with KeepSearchResult it makes the adapter update the rows it matches by
          // key instead of appending duplicates.
          if (resultDataTable.PrimaryKey.Length == 0)
            resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };

          // Any other SortBy value leaves the view's existing sort unchanged.
          if (criteria.SortBy == ListingSortByOption.DocumentNo)
            resultDataTable.DefaultView.Sort = "DocNo";
          else if (criteria.SortBy == ListingSortByOption.Date)
            resultDataTable.DefaultView.Sort = "DocDate";

          //preserve check edit column value
          if (checkedDocKeys != null)
          {
            foreach (long docKey in checkedDocKeys)
            {
              // Find returns null for a saved key that is no longer in the table, and that key is
              // skipped.
              DataRow dr = resultDataTable.Rows.Find(docKey);
              if (dr != null)
                dr[checkEditColumnName] = true;
            }
          }
        }
        catch (SqlException ex)
        {
          // The error goes to the shared handler first and is then rethrown, so the caller still
          // receives the exception.
          CYDETOR.Data.DataError.HandleSqlException(ex);
          throw;
        }
        finally
        {
          // Runs on success and on failure, so the connection is closed even when the SqlException
          // is rethrown.
          cn.Close();
        }
      }
      #endregion

      #region AdvancedSearch
      /// <summary>
      /// Works like the basic search, but the criteria are tested inside a DocKey IN subquery. That
      /// subquery joins PO with Creditor, Area and PODTL, so a purchase order with several matching
      /// detail lines still appears only once. Unlike the basic search, it applies no sort.
      /// </summary>
      internal override void AdvSearch2(PurchaseOrderAdvanceCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
      {
        string SQL = ((InvoicingCommonCommand)PurchaseOrderCommand.Create(myDBSetting)).BuildPurchaseSQLFromCommaSeparatedString(columnName, false);

        SqlConnection cn = new SqlConnection(myDBSetting.ConnectionString);

        try
        {
          SqlCommand cmd = new SqlCommand();
          cmd.Connection = cn;

          // The advanced criteria build their SQL against cmd, so any parameters they create
          // belong to the command that runs.
          string whereCriteria = criteria.BuildSQL(cmd);

          // The agent SQL is built here but appended only after the WHERE subquery is in place.
          string strPurchaseAgent = myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(cmd, "PO.PurchaseAgent");

          if (whereCriteria != string.Empty)
          {
            // Criteria SQL must use the subquery aliases: A for PO, B for PODTL, plus Creditor and
            // Area.
            SQL += string.Format(" WHERE PO.DocKey In (Select A.DocKey From PO A LEFT OUTER JOIN Creditor ON (A.CreditorCode=Creditor.AccNo) LEFT OUTER JOIN Area ON (Creditor.AreaCode=Area.AreaCode) LEFT OUTER JOIN PODTL B ON (A.DocKey = B.DocKey) WHERE {1} )", columnName, whereCriteria);
          }
          else
          {
            // Even with no criteria the subquery stays, so the text always has a WHERE clause and
            // the ANDs below stay valid.
            SQL += string.Format(" WHERE PO.DocKey In (Select A.DocKey From PO A LEFT OUTER JOIN Creditor ON (A.CreditorCode=Creditor.AccNo) LEFT OUTER JOIN Area ON (Creditor.AreaCode=Area.AreaCode) LEFT OUTER JOIN PODTL B ON (A.DocKey = B.DocKey))", columnName);
          }
          if (strPurchaseAgent != string.Empty)
          {
            SQL += " AND " + strPurchaseAgent;
          }

          string strUserMapLocationFilter = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "PO");
          if (strUserMapLocationFilter.Length > 0)
          {
            SQL += " AND " + strUserMapLocationFilter;
          }
          cmd.CommandText = SQL;
          cmd.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
          SqlDataAdapter da = new SqlDataAdapter(cmd);

          long[] checkedDocKeys = null;

          // Same check-mark handling as the basic search: the checked DocKeys are saved before
          // Fill and reapplied after it.
          if (!criteria.KeepSearchResult)
            resultDataTable.Clear();
          else if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
          {
            //check edit column support
            DataRow[] rowsChecked = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));
            checkedDocKeys = new long[rowsChecked.Length];

            for (int i = 0; i < rowsChecked.Length; i++)
            {
              checkedDocKeys[i] = Convert.ToInt64(rowsChecked[i]["DocKey"]);
            }
          }

          cn.Open();
          da.Fill(resultDataTable);
          
          // The key is needed for Rows.Find when the check marks are restored.
          if (resultDataTable.PrimaryKey.Length == 0)
            resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };
          //preserve check edit column value
          if (checkedDocKeys != null)
          {
            foreach (long docKey in checkedDocKeys)
            {
              DataRow dr = resultDataTable.Rows.Find(docKey);
              if (dr != null)
                dr[checkEditColumnName] = true;
            }
          }
        }
        catch (SqlException ex)
        {
          // The error is reported through the shared handler and then rethrown to the caller.
          CYDETOR.Data.DataError.HandleSqlException(ex);
          throw;
        }
        finally
        {
          cn.Close();
        }
      }
      #endregion

      /// <summary>
      /// Returns "" when no PO row has this DocKey; the access checks use the result only in their
      /// confirmation messages.
      /// </summary>
      protected override string GetDocumentNo(long docKey)
      {
        object result = myDBSetting.ExecuteScalar("SELECT DocNo FROM PO WHERE DocKey=?", docKey);
        if (result == null)
          return "";
        else
          return result.ToString();
      }

      #region Load Report Data
      /// <summary>
      /// Sample data for the report designer: the first five purchase orders by DocKey, with their
      /// detail and sub-detail rows limited to those same five documents and to lines whose
      /// PrintOut is 'T'.
      /// </summary>
      protected override DataSet LoadDesignReportData()
      {
        string sqlMaster = "SELECT TOP 5 * FROM vPurchaseOrder ORDER BY DOCKEY";
        // The left join to ItemPrice on creditor, item and UOM adds the supplier's item code and
        // Ref without dropping lines that have no price row. The SG_ columns repeat location,
        // project, department and source document under another name, and the PODTL join by DtlKey
        // adds TaxableAmt.
        string sqlDetail = " SELECT A.*, C.SuppCustItemCode as SupplierItemCode, C.Ref, " +
                           " A.Location AS SG_Location, A.ProjNo AS SG_ProjNo, A.DeptNo AS SG_DeptNo, " +
                           " A.FromDocNo AS SG_FromDocNo, D.TaxableAmt FROM " +
						   " vPurchaseOrderDetail A " +
						   " INNER JOIN vPurchaseOrder B " +
						   " ON A.DocKey = B.DocKey " +
						   " Left Outer Join ItemPrice C " +
						   " ON (B.CreditorCode = C.AccNo AND A.ItemCode = C.ItemCode AND A.UOM = C.UOM) " +
               " Left Outer Join PODTL D ON A.DtlKey = D.DtlKey "+
                           " WHERE (A.DocKey In (SELECT TOP 5 DocKey FROM vPurchaseOrder ORDER BY DOCKEY)) And A.PrintOut = 'T' ORDER BY A.DocKey, A.Seq";
        string sqlSubDetail = " SELECT A.* FROM vPurchaseOrderSubDetail A " +
                              " WHERE (A.DocKey In (SELECT TOP 5 DocKey FROM vPurchaseOrder ORDER BY DOCKEY)) And A.PrintOut = 'T' ORDER BY A.DocKey, A.Seq";
        DataSet ds = new DataSet();

        // The table names and their order matter, because the preparing methods take the tables by
        // position as Master, Detail and PackageDetail.
        myDBSetting.LoadDataSet(ds, "Master", sqlMaster, false);
        myDBSetting.LoadDataSet(ds, "Detail", sqlDetail, false);
        myDBSetting.LoadDataSet(ds, "PackageDetail", sqlSubDetail, false);

        return ds;
      }

      protected override DataSet LoadReportData(long docKey)
      {
        string sqlMaster = "SELECT * FROM vPurchaseOrder WHERE DocKey=@DocKey";
        string sqlDetail = " SELECT A.*, C.SuppCustItemCode as SupplierItemCode, C.Ref, " +
                           " A.Location AS SG_Location, A.ProjNo AS SG_ProjNo, A.DeptNo AS SG_DeptNo, " +
                           " A.FromDocNo AS SG_FromDocNo, D.TaxableAmt FROM  " +
						   " vPurchaseOrderDetail A " +
						   " INNER JOIN vPurchaseOrder B " +
						   " ON A.DocKey = B.DocKey " +
						   " Left Outer Join ItemPrice C " +
						   " ON (B.CreditorCode = C.AccNo AND A.ItemCode = C.ItemCode AND A.UOM = C.UOM) " +
               " Left Outer Join PODTL D ON A.DtlKey = D.DtlKey "+
                           " WHERE (A.DocKey = @DocKey) And A.PrintOut = 'T' ORDER BY A.Seq";
        string sqlSubDetail = "SELECT A.* FROM vPurchaseOrderSubDetail A WHERE (A.DocKey = @DocKey) And A.PrintOut = 'T' ORDER BY A.Seq";
        DataSet ds = new DataSet();

        myDBSetting.LoadDataSet(ds, "Master", sqlMaster, false, new SqlParameter("@DocKey", docKey));
        myDBSetting.LoadDataSet(ds, "Detail", sqlDetail, false, new SqlParameter("@DocKey", docKey));
        myDBSetting.LoadDataSet(ds, "PackageDetail", sqlSubDetail, false, new SqlParameter("@DocKey", docKey));

        return ds;
      }

      /// <summary>
      /// Designer sample for the listing report: up to 100 purchase orders, with a fixed sort on
      /// date and a grouping by creditor code so the layout has SortID and GroupID columns to bind
      /// to.
      /// </summary>
      protected override DataSet LoadDocumentListingReportDesignerData()
      {
        // Placeholders {0} and {1} take the SortID and group fragments; each fragment starts with
        // a comma so it follows the *.
        string sqlMaster = "SELECT TOP 100 * {0} {1} FROM vPurchaseOrder";
        string sqlDetail = " SELECT A.*, C.SuppCustItemCode as SupplierItemCode, C.Ref " +
                           " FROM  vPurchaseOrderDetail A " +
						   " INNER JOIN vPurchaseOrder B " +
						   " ON A.DocKey = B.DocKey " +
						   " Left Outer Join ItemPrice C " +
						   " ON (B.CreditorCode = C.AccNo AND A.ItemCode = C.ItemCode AND A.UOM = C.UOM) " +
                           " WHERE A.DocKey IN (SELECT TOP 100 DocKey FROM vPurchaseOrder) And A.PrintOut = 'T' ORDER BY A.DocKey, A.Seq";
        string sqlSubDetail = "SELECT * FROM vPurchaseOrderSubDetail WHERE DocKey IN (SELECT TOP 100 DocKey FROM vPurchaseOrder) AND PrintOut = 'T' ORDER BY DocKey, Seq";
        // CONVERT style 112 gives yyyymmdd text, so a plain string sort on SortID is also a date
        // sort.
        string partMaster_SortID = ",convert(nvarchar(10),vPurchaseOrder.DocDate,112) AS SortID ";
        string partMaster_GroupBy = ",vPurchaseOrder.CreditorCode AS GroupID, 'Creditor Code' AS GroupIDName, vPurchaseOrder.CreditorCode AS GroupIDDisplay, vPurchaseOrder.CreditorName AS GroupIDDescription ";
        sqlMaster = string.Format(sqlMaster, partMaster_SortID, partMaster_GroupBy);

        DataSet ds = new DataSet();

        myDBSetting.LoadDataSet(ds, "Master", sqlMaster, false);
        myDBSetting.LoadDataSet(ds, "Detail", sqlDetail, false);
        myDBSetting.LoadDataSet(ds, "PackageDetail", sqlSubDetail, false);

        return ds;
      }

      protected override DataSet LoadDocumentListingReportData(long[] docKeys, PurchaseOrderReportingCriteria criteria)
      {
        // @DocKeyList carries the keys as the single comma-separated string built below, and LIST
        // reads it inside the query; the same parameter feeds all three queries.
        string sqlMaster = "SELECT * {0} {1}  FROM vPurchaseOrder WHERE DocKey IN (SELECT * FROM LIST(@DocKeyList))";
        string sqlDetail = " SELECT A.*, C.SuppCustItemCode as SupplierItemCode, C.Ref , "+
                           " A.Location AS SG_Location, A.ProjNo AS SG_ProjNo, A.DeptNo AS SG_DeptNo, "+
                           " A.FromDocNo AS SG_FromDocNo  FROM " +
						   " vPurchaseOrderDetail A " +
						   " INNER JOIN vPurchaseOrder B " +
						   " ON A.DocKey = B.DocKey " +
						   " Left Outer Join ItemPrice C " +
						   " ON (B.CreditorCode = C.AccNo AND A.ItemCode = C.ItemCode AND A.UOM = C.UOM) " +
                           " WHERE A.DocKey IN (SELECT * FROM LIST(@DocKeyList)) And A.PrintOut = 'T' ORDER BY A.DocKey, A.Seq";
        string sqlSubDetail = "SELECT * FROM vPurchaseOrderSubDetail WHERE DocKey IN (SELECT * FROM LIST(@DocKeyList)) AND PrintOut = 'T' ORDER BY Seq";
        // With null criteria both fragments stay empty, so Master gets no SortID or GroupID
        // column; PreparingDocumentListingReportDataSet adds an empty GroupID for that case.
        string partMaster_SortID = "";
        string partMaster_GroupBy = "";

        if (criteria != null)
        {
          // Only DocumentNo and Date produce a SortID column; other options leave it out.
          if (criteria.SortBy == ListingSortByOption.DocumentNo)
            partMaster_SortID = ",vPurchaseOrder.DocNo AS SortID";
          else if (criteria.SortBy == ListingSortByOption.Date)
            partMaster_SortID = ",convert(nvarchar(10),vPurchaseOrder.DocDate,112) AS SortID ";

          // Every grouping fills the same four columns, GroupID, GroupIDName, GroupIDDisplay and
          // GroupIDDescription, so one layout fits all groupings; None puts every row into a
          // single empty group. For Date, style 23 with '-' replaced gives a yyyy/mm/dd GroupID
          // that sorts by date, while style 103 without '/' gives a ddmmyyyy display. Month keeps
          // six characters of style 112, yyyymm, and Year keeps four, yyyy.
          if (criteria.GroupBy == ListingGroupByOption.None)
            partMaster_GroupBy = ",'' AS GroupID, '' AS GroupIDName, '' AS GroupIDDisplay, '' AS GroupIDDescription ";
          else if (criteria.GroupBy == ListingGroupByOption.CreditorCode)
            partMaster_GroupBy = ",vPurchaseOrder.CreditorCode AS GroupID, 'Creditor Code' AS GroupIDName, vPurchaseOrder.CreditorCode AS GroupIDDisplay, vPurchaseOrder.CreditorName AS GroupIDDescription ";
          else if (criteria.GroupBy == ListingGroupByOption.CreditorType)
            partMaster_GroupBy = ",vPurchaseOrder.CreditorType AS GroupID, 'Creditor Type' AS GroupIDName, vPurchaseOrder.CreditorType AS GroupIDDisplay, vPurchaseOrder.CreditorTypeDescription AS GroupIDDescription ";
          else if (criteria.GroupBy == ListingGroupByOption.Agent)
            partMaster_GroupBy = ",vPurchaseOrder.PurchaseAgent AS GroupID, 'Purchase Agent' AS GroupIDName, vPurchaseOrder.PurchaseAgent AS GroupIDDisplay, vPurchaseOrder.PurchaseAgentDescription AS GroupIDDescription ";
          else if (criteria.GroupBy == ListingGroupByOption.Currency)
            partMaster_GroupBy = ",vPurchaseOrder.CurrencyCode AS GroupID, 'Currency Code' AS GroupIDName, vPurchaseOrder.CurrencyCode AS GroupIDDisplay, vPurchaseOrder.CurrencyWord AS GroupIDDescription ";
          else if (criteria.GroupBy == ListingGroupByOption.Area)
            partMaster_GroupBy = ",vPurchaseOrder.CreditorAreaCode AS GroupID, 'Area Code' AS GroupIDName, vPurchaseOrder.CreditorAreaCode AS GroupIDDisplay, vPurchaseOrder.CreditorAreaDescription AS GroupIDDescription ";
          else if (criteria.GroupBy == ListingGroupByOption.PurchaseLocation)
            partMaster_GroupBy = ",vPurchaseOrder.PurchaseLocation AS GroupID, 'Purchase Location' AS GroupIDName, vPurchaseOrder.PurchaseLocation AS GroupIDDisplay, vPurchaseOrder.PurchaseLocation AS GroupIDDescription ";
          else if (criteria.GroupBy == ListingGroupByOption.Date)
            partMaster_GroupBy = ",replace(convert(nvarchar(10),vPurchaseOrder.DocDate,23),'-','/') AS GroupID, 'Date' AS GroupIDName, replace(convert(nvarchar(10),vPurchaseOrder.DocDate,103) , '/', '') AS GroupIDDisplay, 'Group By ' + convert(nvarchar(10),vPurchaseOrder.DocDate,103) As GroupIDDescription ";
          else if (criteria.GroupBy == ListingGroupByOption.Month)
            partMaster_GroupBy = ",convert(nvarchar(6),vPurchaseOrder.DocDate,112) AS GroupID, 'Month' AS GroupIDName, DateName(mm,vPurchaseOrder.DocDate) + ' '+ cast(year(vPurchaseOrder.DocDate) as varchar(4)) AS GroupIDDisplay, 'Group By ' + DateName(mm,vPurchaseOrder.DocDate) + ' '+ cast(year(vPurchaseOrder.DocDate) as varchar(4)) AS GroupIDDescription ";
          else if (criteria.GroupBy == ListingGroupByOption.Year)
            partMaster_GroupBy = ",convert(nvarchar(4),vPurchaseOrder.DocDate,112) AS GroupID, 'Year' AS GroupIDName, convert(nvarchar(4),vPurchaseOrder.DocDate,112) AS GroupIDDisplay, 'Group By ' + convert(nvarchar(4),vPurchaseOrder.DocDate,112) AS GroupIDDescription ";
        }
        // Fills the two placeholders; empty fragments leave plain "SELECT *".
        sqlMaster = string.Format(sqlMaster, partMaster_SortID, partMaster_GroupBy);

        // Turns the key array into the comma-separated string that LIST expects.
        string docKeyStr = StringHelper.IListToCommaString(docKeys);

        DataSet ds = new DataSet();

        // Each call gets its own SqlParameter, because one SqlParameter instance cannot belong to
        // more than one command's parameter collection.
        myDBSetting.LoadDataSet(ds, "Master", sqlMaster, false, new SqlParameter("@DocKeyList", docKeyStr));
        myDBSetting.LoadDataSet(ds, "Detail", sqlDetail, false, new SqlParameter("@DocKeyList", docKeyStr));
        myDBSetting.LoadDataSet(ds, "PackageDetail", sqlSubDetail, false, new SqlParameter("@DocKeyList", docKeyStr));

        return ds;
      }

      /// <summary>
      /// Joins the search criteria SQL with the cancelled-status test. For example, criteria "X"
      /// with Cancelled gives "X And PO.Cancelled = 'T' ", empty criteria with UnCancelled gives "
      /// PO.Cancelled = 'F' ", and All adds nothing. A fully empty result becomes "(1=1)" in the
      /// caller.
      /// </summary>
      protected string GetWhereSQL(PurchaseOrderReportingCriteria reportingCriteria, SqlCommand cmd)
      {
        string strWhere = "";
        string strCriteria = reportingCriteria.GetSearchCriteria().BuildSQL(cmd);
        if (strCriteria.Length > 0)
        {
          strWhere = strCriteria;
        }

        if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.Cancelled)
        {
          if (strWhere.Length > 0)
          {
            strWhere += " And PO.Cancelled = 'T' ";
          }
          else
          {
            strWhere = " PO.Cancelled = 'T' ";
          }
        }
        else if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.UnCancelled)
        {
          if (strWhere.Length > 0)
          {
            strWhere += " And PO.Cancelled = 'F' ";
          }
          else
          {
            strWhere = " PO.Cancelled = 'F' ";
          }
        }
        return strWhere;
      }
      #endregion
    }

    #region Constructors & Factory Methods
    /// <summary>
    /// Report type names passed to ReportTool to choose the layout set; the document type is used
    /// for batch preview and print, and the listing type for listing data.
    /// </summary>
    public const string DocumentStyleReportType = "Purchase Order Document";
    public const string ListingStyleReportType = "Purchase Order Listing";
    /// <summary>
    /// Set only by the constructor and read by every loader and check in the class.
    /// </summary>
    private DBSetting myDBSetting;
    /// <summary>
    /// Read from the registry in Create; when true, both preparing methods add the Aging, Aging
    /// Options and Aging Detail tables.
    /// </summary>
    private bool myCalculateAging;
    /// <summary>
    /// Assigned in Create and used by the search agent filter and by every access check.
    /// </summary>
    protected UserAuthentication myUserAuthentication;

    /// <summary>
    /// Defaults to true; when false, export, preview, print and the CheckBefore handlers skip all
    /// access-right checks.
    /// </summary>
    private bool myEnableChecking = true;
    public bool EnableChecking
    {
      get { return myEnableChecking; }
      set { myEnableChecking = value; }
    }

    internal PurchaseOrderListingReport(DBSetting dbSetting)
    {
      myDBSetting = dbSetting;
    }

    /// <summary>
    /// Only the SQL server type gets an instance; any other type goes to
    /// ThrowServerTypeNotSupportedException. The registry flag and the user authentication are set
    /// on the new object before it is returned.
    /// </summary>
    public static PurchaseOrderListingReport Create(DBSetting dbSetting)
    {
      PurchaseOrderListingReport reporting = null;
      if (dbSetting.ServerType == DBServerType.SQL)
      {
        reporting = new PurchaseOrderListingReportSQL(dbSetting);
      }
      else
      {
        //Do not support other database
        dbSetting.ThrowServerTypeNotSupportedException();
      }

      DBRegistry registry = DBRegistry.Create(dbSetting);
      reporting.myCalculateAging = registry.GetBoolean(new CalculateAgingInInvoicingReport());

      reporting.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
      return reporting;
    }
    #endregion

    #region Load Report Data
    /// <summary>
    /// Base defaults return null; the SQL subclass overrides these to run the real queries.
    /// </summary>
    protected virtual DataSet LoadDesignReportData()
    {
      return null;
    }

    protected virtual DataSet LoadReportData(long docKey)
    {
      return null;
    }

    protected virtual DataSet LoadDocumentListingReportData(long[] docKeys, PurchaseOrderReportingCriteria criteria)
    {
      return null;
    }

    protected virtual DataSet LoadDocumentListingReportDesignerData()
    {
      return null;
    }
    #endregion

    #region Get Document No
    /// <summary>
    /// Base default; the SQL subclass reads DocNo from the PO table.
    /// </summary>
    protected virtual string GetDocumentNo(long docKey)
    {
      return "";
    }
    #endregion

    #region BasicSearch & AdvancedSearch(Internal)
    /// <summary>
    /// Empty in the base class, so a search does nothing unless the SQL subclass overrides it.
    /// </summary>
    internal virtual void DocumentListingBasicSearch(PurchaseOrderReportingCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
    { }

    internal virtual void AdvSearch2(PurchaseOrderAdvanceCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
    { }
    #endregion


    #region Create Report Data Source
    /// <summary>
    /// Moves the three loaded tables into a DocumentReportDataSet. It then adds amount wording,
    /// DueDate, tax descriptions, optional aging, master-detail and sub-detail relations, a tax
    /// summary and the transfer status, and finally the default tables.
    /// </summary>
    private DocumentReportDataSet PreparingReportDataSet(DataSet dsReportData)
    {
      DocumentReportDataSet rds;

      rds = new DocumentReportDataSet(myDBSetting, "Purchase Order", "Purchase Order Master", "Purchase Order Detail");

      // Each table is removed before it is added because a DataTable can belong to only one
      // DataSet; after each removal the next table moves to index 0, so the order must be Master,
      // Detail, PackageDetail.
      DataTable tbl = dsReportData.Tables[0];
      dsReportData.Tables.Remove(tbl);
      rds.Tables.Add(tbl);

      DataTable tblDetail = dsReportData.Tables[0];
      dsReportData.Tables.Remove(tblDetail);
      rds.Tables.Add(tblDetail);

      DataTable tblPackageDetail = dsReportData.Tables[0];
      dsReportData.Tables.Remove(tblPackageDetail);
      rds.Tables.Add(tblPackageDetail);

      // Adds columns that hold the wording of the NetTotal and FinalTotal amounts on the master
      // table.
      Currency.Create(myDBSetting).AddColumnsToFillNumberWording(rds.Tables[0], "NetTotal");
      Currency.Create(myDBSetting).AddColumnsToFillNumberWording(rds.Tables[0], "FinalTotal");

      // DueDate is worked out per row from the row's DisplayTerm and DocDate. The same loop
      // collects creditor codes for aging, one per master row, so a creditor with several orders
      // appears several times.
      rds.Tables[0].Columns.Add("DueDate", Type.GetType("System.DateTime"));
      System.Collections.ArrayList al = new System.Collections.ArrayList(rds.Tables[0].Rows.Count);
      DisplayTerm dpt = DisplayTerm.Create(myDBSetting);
      foreach (DataRow dr in rds.Tables[0].Rows)
      {
        dr["DueDate"] = dpt.GetDueDate(dr["DisplayTerm"].ToString(), Convert.ToDateTime(dr["DocDate"]));
        al.Add(dr["CreditorCode"].ToString());
      }

      //Added various tax descriptions
      CYDETOR.TelroNex.Common.CommonFunction.AddTaxDescription(myDBSetting, rds.Tables["Master"], rds.Tables["Detail"]);
	  
      // The aging tables are copied so rds owns them. The relations pass false for
      // createConstraints, so repeated CreditorCode values in Master and unmatched codes do not
      // throw.
      if (myCalculateAging)
      {
        CalculateAging ca;
        ca = new CalculateAging(myDBSetting);

        ca.GetCreditorAging(al);
        DataTable tbl2 = ca.AgingDataTable.Copy();
        tbl2.TableName = "Aging";
        rds.Tables.Add(tbl2);

        DataTable tbl3 = ca.ReportOptionAgingDataTable.Copy();
        tbl3.TableName = "Aging Options";
        rds.Tables.Add(tbl3);

        DataRelation dr = new DataRelation("CreditorAgingRelation",
        rds.Tables["Master"].Columns["CreditorCode"], tbl2.Columns["AccNo"], false);
        rds.Relations.Add(dr);

        DataTable tbl4 = ca.AgingDetailDataTable.Copy();
        tbl4.TableName = "Aging Detail";
        rds.Tables.Add(tbl4);

        dr = new DataRelation("AgingMasterDetailRelation",
                tbl2.Columns["AccNo"], tbl4.Columns["GroupCreditorCode"], false);
        rds.Relations.Add(dr);
      }

      // Detail rows hang off Master by DocKey, and PackageDetail rows hang off Detail rows by
      // DtlKey matched to ParentDtlKey.
      DataRelation drMasterDetail = new DataRelation("MasterDetailRelation",
        rds.Tables["Master"].Columns["DocKey"], rds.Tables["Detail"].Columns["DocKey"], false);
      rds.Relations.Add(drMasterDetail);

      DataRelation drSubDetail = new DataRelation("SubDetailRelation",
        rds.Tables["Detail"].Columns["DtlKey"], rds.Tables["PackageDetail"].Columns["ParentDtlKey"], false);
      rds.Relations.Add(drSubDetail);

      //Tax Summary info.
      DataTable taxSummaryTable = CYDETOR.TelroNex.Common.CommonFunction.CalculateTaxSummary(myDBSetting, rds.Tables["Master"], rds.Tables["Detail"], rds.Tables["PackageDetail"]);
      if (!rds.Tables.Contains("TaxSummary"))
        rds.Tables.Add(taxSummaryTable);
      DataRelation drMasterTaxSummary = new DataRelation("PurchaseOrderTaxSummaryRelation",
                                                        rds.Tables["Master"].Columns["DocKey"],
                                                        rds.Tables["TaxSummary"].Columns["DocKey"],
                                                        false);
      rds.Relations.Add(drMasterTaxSummary);

      // --- Transfer Status ---
      PurchaseReportHelper report = new PurchaseReportHelper(rds, myDBSetting);
      // Adds the transfer status for documents of type "PO" to rds.
      report.GenerateTransferStatus("PO");

      // Called last, after all document tables and relations are in place.
      rds.AddDefaultTables();

      return rds;
    }

    /// <summary>
    /// Designer path: load the sample data, run the document report control for "PO", then shape it
    /// like a real document report.
    /// </summary>
    internal object GetReportDesignerDataSource()
    {
      DataSet ds = LoadDesignReportData();
      InvoicingCommonCommand.RunDocumentReportControl(myDBSetting, ds, "PO");
      return PreparingReportDataSet(ds);
    }

    /// <summary>
    /// Single-document path with the same order: load, run the report control, prepare.
    /// </summary>
    public object GetReportDataSource(long docKey)
    {
      DataSet ds = LoadReportData(docKey);
      InvoicingCommonCommand.RunDocumentReportControl(myDBSetting, ds, "PO");
      return PreparingReportDataSet(ds);
    }

    /// <summary>
    /// Batch path: the listing loader runs with the given criteria, and the result is then shaped
    /// as a document report, not a listing; batch preview and print pass null criteria.
    /// </summary>
    public object GetReportDataSource(long[] docKeys, PurchaseOrderReportingCriteria criteria)
    {
      DataSet ds = LoadDocumentListingReportData(docKeys, criteria);
      InvoicingCommonCommand.RunDocumentReportControl(myDBSetting, ds, "PO");
      return PreparingReportDataSet(ds);
    }

    /// <summary>
    /// Listing version of the shaping step. It moves only Master and Detail into rds, then adds a
    /// one-row Report Option table, the optional advanced criteria table, optional aging, an
    /// item-analysis summary, and the relations.
    /// </summary>
    private DocumentReportDataSet PreparingDocumentListingReportDataSet(DataSet dsReportData, long[] docKeys, PurchaseOrderReportingCriteria criteria, string dataName, PurchaseOrderAdvanceCriteria advancedCriteria)
    {
      DocumentReportDataSet rds;

      rds = new DocumentReportDataSet(myDBSetting, dataName, "Purchase Order Master", "Purchase Order Detail");

      DataTable tbl = dsReportData.Tables[0];
      dsReportData.Tables.Remove(tbl);
      rds.Tables.Add(tbl);

      DataTable tblDetail = dsReportData.Tables[0];
      dsReportData.Tables.Remove(tblDetail);
      rds.Tables.Add(tblDetail);

      #region Report Option Table
      // One row describing the criteria, grouping, sorting, date range, filter texts and cancelled
      // choice, for display on the listing report.
      DataTable tblReportOption = new DataTable("Report Option");
      tblReportOption.Columns.Add("Criteria", typeof(string));
      tblReportOption.Columns.Add("ShowCriteria", typeof(string));
      tblReportOption.Columns.Add("GroupBy", typeof(string));
      tblReportOption.Columns.Add("SortBy", typeof(string));
      tblReportOption.Columns.Add("FromDate", typeof(System.DateTime));
      tblReportOption.Columns.Add("ToDate", typeof(System.DateTime));
      tblReportOption.Columns.Add("DocumentFilterTypeString", typeof(string));
      tblReportOption.Columns.Add("CreditorFilterTypeString", typeof(string));
      tblReportOption.Columns.Add("CreditorTypeFilterTypeString", typeof(string));				 
      tblReportOption.Columns.Add("PurchaseAgentFilterTypeString", typeof(string));
      tblReportOption.Columns.Add("CurrencyFilterTypeString", typeof(string));
      tblReportOption.Columns.Add("AreaFilterTypeString", typeof(string));
      tblReportOption.Columns.Add("PurchaseLocationFilterTypeString", typeof(string));
      tblReportOption.Columns.Add("CancelledStatus", typeof(string));

      // A default criteria object is used only to fill the option row; the data was already loaded
      // with the original null, so Master may lack GroupID.
      if (criteria == null)
      {
        criteria = new PurchaseOrderReportingCriteria();
      }

      DataRow drReportOption = tblReportOption.NewRow();
      drReportOption["Criteria"] = criteria.ReadableText;
      drReportOption["ShowCriteria"] = criteria.IsShowCriteria ? "Yes" : "No";
      drReportOption["GroupBy"] = criteria.GroupBy;
      drReportOption["SortBy"] = criteria.SortBy;
      // A missing bound becomes DateTime.MinValue or DateTime.MaxValue, so an open-ended or unused
      // date filter is shown as the widest range.
      if (criteria.DateFilter.Type == FilterType.Date)
      {
        if (criteria.DateFilter.From == null || criteria.DateFilter.From.ToString().Length == 0)
        {
          drReportOption["FromDate"] = DateTime.MinValue;
        }
        else
        {
          drReportOption["FromDate"] = (DateTime)criteria.DateFilter.From;
        }
        if (criteria.DateFilter.To == null || criteria.DateFilter.To.ToString().Length == 0)
        {
          drReportOption["ToDate"] = DateTime.MaxValue;
        }
        else
        {
          drReportOption["ToDate"] = (DateTime)criteria.DateFilter.To;
        }
      }
      else
      {
        drReportOption["FromDate"] = DateTime.MinValue;
        drReportOption["ToDate"] = DateTime.MaxValue;
      }
      drReportOption["DocumentFilterTypeString"] = criteria.DocumentFilter.ToFilterTypeString();
      drReportOption["CreditorFilterTypeString"] = criteria.CreditorFilter.ToFilterTypeString();
      drReportOption["CreditorTypeFilterTypeString"] = criteria.CreditorTypeFilter.ToFilterTypeString();
      drReportOption["PurchaseAgentFilterTypeString"] = criteria.AgentFilter.ToFilterTypeString();
      drReportOption["CurrencyFilterTypeString"] = criteria.CurrencyFilter.ToFilterTypeString();
      drReportOption["AreaFilterTypeString"] = criteria.AreaFilter.ToFilterTypeString();
      drReportOption["PurchaseLocationFilterTypeString"] = criteria.PurchaseLocationFilter.ToFilterTypeString();
      // Any value other than All or Cancelled is shown as "Show Uncancelled".
      if (criteria.IsPrintCancelled == CancelledDocumentOption.All)
      {
        drReportOption["CancelledStatus"] = "Show All";
      }
      else if (criteria.IsPrintCancelled == CancelledDocumentOption.Cancelled)
      {
        drReportOption["CancelledStatus"] = "Show Cancelled";
      }
      else
      {
        drReportOption["CancelledStatus"] = "Show Uncancelled";
      }

      tblReportOption.Rows.Add(drReportOption);

      rds.Tables.Add(tblReportOption);
      #endregion

      #region advanced search criteria

      // The designer passes a new advanced criteria object, so its criteria table is always
      // present there.
      if (advancedCriteria != null)
        rds.Tables.Add(advancedCriteria.BuildSearchCriteriaTable());

      #endregion

      // Same aging tables and relations as in the document version; the creditor codes are
      // collected here because this method has no DueDate loop to gather them.
      if (myCalculateAging)
      {
        CalculateAging ca;
        System.Collections.ArrayList al = new System.Collections.ArrayList(rds.Tables[0].Rows.Count);
        foreach (DataRow creditorRow in rds.Tables[0].Rows)
        {
          al.Add(creditorRow["CreditorCode"].ToString());
        }
        ca = new CalculateAging(myDBSetting);

        ca.GetCreditorAging(al);
        DataTable tbl2 = ca.AgingDataTable.Copy();
        tbl2.TableName = "Aging";
        rds.Tables.Add(tbl2);

        DataTable tbl3 = ca.ReportOptionAgingDataTable.Copy();
        tbl3.TableName = "Aging Options";
        rds.Tables.Add(tbl3);

        DataRelation dr = new DataRelation("CreditorAgingRelation",
        rds.Tables["Master"].Columns["CreditorCode"], tbl2.Columns["AccNo"], false);
        rds.Relations.Add(dr);

        DataTable tbl4 = ca.AgingDetailDataTable.Copy();
        tbl4.TableName = "Aging Detail";
        rds.Tables.Add(tbl4);

        dr = new DataRelation("AgingMasterDetailRelation",
                tbl2.Columns["AccNo"], tbl4.Columns["GroupCreditorCode"], false);
        rds.Relations.Add(dr);
      }

      //Item Analysis for report
      PurchaseReportHelper report = new PurchaseReportHelper(rds, myDBSetting);
      // GroupBy is read back from the option row as text. The relation below needs a table named
      // "Item Code Analysis by Group ID", which no code in this method adds, so it has to exist in
      // rds after this call.
      report.GenerateSummary1(docKeys, "PO", tblReportOption.Rows[0]["GroupBy"].ToString());
      // This relation needs a GroupID column on Master; the listing loaders add it only through
      // the GroupBy fragment, and with null criteria no fragment is added, so an empty GroupID
      // column is added here instead.
      if (!rds.Tables["Master"].Columns.Contains("GroupID"))
      {
        DataColumn colGroupID = new DataColumn("GroupID", typeof(string));
        // The empty default fills existing master rows, so all of them share one group, the same
        // as grouping by None.
        colGroupID.DefaultValue = "";
        rds.Tables["Master"].Columns.Add(colGroupID);
      }
      DataRelation drMasterItem = new DataRelation("MasterItemDetailRelation",
        rds.Tables["Master"].Columns["GroupID"], rds.Tables["Item Code Analysis by Group ID"].Columns["GroupID"], false);
      rds.Relations.Add(drMasterItem);
      // Detail rows link to Master by DocKey; PackageDetail was not moved into rds, so it has no
      // relation here.
      DataRelation drMasterDetail = new DataRelation("MasterDetailRelation",
        rds.Tables["Master"].Columns["DocKey"], rds.Tables["Detail"].Columns["DocKey"], false);
      rds.Relations.Add(drMasterDetail);

      rds.AddDefaultTables();

      return rds;
    }

    /// <summary>
    /// Listing path: load with the criteria, then shape as a listing under the listing report type;
    /// unlike the document paths, it does not run the report control.
    /// </summary>
    public object GetDocumentListingReportDataSource(long[] docKeys, PurchaseOrderReportingCriteria criteria, PurchaseOrderAdvanceCriteria advancedCriteria)
    {
      DataSet ds = LoadDocumentListingReportData(docKeys, criteria);

      return PreparingDocumentListingReportDataSet(ds, docKeys, criteria, ListingStyleReportType, advancedCriteria);
    }

    /// <summary>
    /// The designer collects the DocKeys of its sample master rows so the item summary covers the
    /// same documents, and it passes a new advanced criteria object.
    /// </summary>
    internal object GetDocumentListingReportDesignerDataSource(PurchaseOrderReportingCriteria criteria)
    {
      DataSet ds = LoadDocumentListingReportDesignerData();

      System.Collections.Generic.List<long> docKeys = new System.Collections.Generic.List<long>();
      foreach (DataRow dr in ds.Tables["Master"].Rows)
      {
        docKeys.Add(Convert.ToInt64(dr["DocKey"]));
      }

      return PreparingDocumentListingReportDataSet(ds, docKeys.ToArray(), criteria, ListingStyleReportType, new PurchaseOrderAdvanceCriteria(myDBSetting));
    }
    #endregion

    #region Report Option

    /// <summary>
    /// Loads the saved user setting. Any exception, or a result that is null, falls back to a new
    /// default option object.
    /// </summary>
    public BasicReportOption GetBasicReportOption()
    {
      BasicReportOption opt = null;

      try
      {
        opt = (BasicReportOption)PersistenceUtil.LoadUserSetting("PurchaseOrderReportOption.setting");
      }
      catch { }

      if (opt == null)
        opt = new BasicReportOption();

      return opt;
    }

    #endregion

    #region Export Report

    /// <summary>
    /// The export right is checked first. When the printed-document policy is on and the document
    /// has been printed before, the printed-export right is also needed, with a confirmation that
    /// shows the document number. Any denial returns silently, without exporting.
    /// </summary>
    public void ExportByReportName(long docKey, string fileName, ExportFormat exportFormat, string reportName)
    {
      if (myEnableChecking)
      {
        if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PO_DOC_REPORT_EXPORT", true))
        {
          return;
        }
        if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
        {
          if (Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "PO", docKey) > 0)
          {
            string docNo = GetDocumentNo(docKey);
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PO_PRINTED_EXPORT", Localizer.GetString(InvoicingStringId.InvoicingPrintedDocPreviewConfirmation, docNo)))
            {
              return;
            }
          }
        }
      }

      CYDETOR.TelroNex.Report.ReportInfo reportInfo = new CYDETOR.TelroNex.Report.ReportInfo(Localizer.GetString(PurchaseOrderString.PurchaseOrder, ""), "", "", "");
      reportInfo.DocType = "PO";
      ReportTool.ExportReportByName(reportName, GetReportDataSource(docKey), myDBSetting, GetBasicReportOption(), reportInfo, fileName, exportFormat);
    }

    /// <summary>
    /// Looks up the DocKey by document number and exports through the key overload; an unknown
    /// number does nothing, and only the first matching row is used.
    /// </summary>
    public void ExportByReportName(string docNo, string fileName, ExportFormat exportFormat, string reportName)
    {
      DataTable tb = myDBSetting.GetDataTable("SELECT DocKey FROM PO WHERE DocNo = ?", false, docNo);

      if (tb != null && tb.Rows.Count > 0)
      {
        ExportByReportName(Convert.ToInt64(tb.Rows[0][0]), fileName, exportFormat, reportName);
      }
    }
    #endregion

    #region PrintPreview
    /// <summary>
    /// Print-time handler attached in BatchPreview; Tag carries the previewed keys. It returns
    /// false as soon as any previously printed document is denied, and it returns true when
    /// checking is off or Tag is null.
    /// </summary>
    private bool CheckBeforePrint(CYDETOR.TelroNex.Report.ReportInfo reportInfo)
    {
      if (myEnableChecking && reportInfo.Tag != null)
      {
        if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
        {
          long[] docKeys = reportInfo.Tag as long[];
          foreach (long docKey in docKeys)
          {
            if (Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "PO", docKey) > 0)
            {
              string docNo = GetDocumentNo(docKey);
              if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PO_PRINTED_PRINT", null, Localizer.GetString(InvoicingStringId.InvoicingPrintedConfirmation, docNo)))
              {
                return false;
              }
            }
          }
        }
      }
      return true;
    }

    /// <summary>
    /// Same as CheckBeforePrint, but for exporting from the preview, using the printed-export right
    /// and the export confirmation text.
    /// </summary>
    private bool CheckBeforeExport(CYDETOR.TelroNex.Report.ReportInfo reportInfo)
    {
      if (myEnableChecking && reportInfo.Tag != null)
      {
        if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
        {
          long[] docKeys = reportInfo.Tag as long[];
          foreach (long docKey in docKeys)
          {
            if (Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "PO", docKey) > 0)
            {
              string docNo = GetDocumentNo(docKey);
              if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PO_PRINTED_EXPORT", null, Localizer.GetString(InvoicingStringId.InvoicingPrintedExportConfirmation, docNo)))
              {
                return false;
              }
            }
          }
        }
      }
      return true;
    }

    /// <summary>
    /// Checks the preview right and, under the printed-document policy, asks about each printed
    /// document; any denial returns before data is loaded. Data is built with null criteria. Tag
    /// and the two handlers make printing or exporting from the preview check those rights again,
    /// and UpdatePrintCountTableName names the PO table for the print count.
    /// </summary>
    public void BatchPreview(long[] docKeys, bool useDefaultReport, bool showModal)
    {
      if (myEnableChecking)
      {
        if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PO_DOC_REPORT_PREVIEW", true))
        {
          return;
        }
        if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
        {
          foreach (long docKey in docKeys)
          {
            if (Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "PO", docKey) > 0)
            {
              string docNo = GetDocumentNo(docKey);
              if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PO_PRINTED_PREVIEW", Localizer.GetString(InvoicingStringId.InvoicingPrintedDocPreviewConfirmation, docNo)))
              {
                return;
              }
            }
          }
        }
      }

      DocumentReportDataSet rds = (DocumentReportDataSet)GetReportDataSource(docKeys, null);
      CYDETOR.TelroNex.Report.ReportInfo reportInfo = new CYDETOR.TelroNex.Report.ReportInfo(Localizer.GetString(PurchaseOrderString.BatchPrintPurchaseOrder), "INV_PURCHASE_PO_DOC_REPORT_PRINT", "INV_PURCHASE_PO_DOC_REPORT_EXPORT", "");
      reportInfo.UpdatePrintCountTableName = "PO";
      reportInfo.Tag = docKeys;
      reportInfo.CheckBeforePrintEvent += new CheckBeforeEventHandler(CheckBeforePrint);
      reportInfo.CheckBeforeExportEvent += new CheckBeforeEventHandler(CheckBeforeExport);
      ReportTool.PreviewReport(PurchaseOrderListingReport.DocumentStyleReportType, rds, myDBSetting, useDefaultReport, showModal, GetBasicReportOption(), reportInfo);
    }

    /// <summary>
    /// Turns document numbers into keys in one query; when none match, nothing is previewed.
    /// </summary>
    public void BatchPreview(string[] docNos, bool useDefaultReport, bool showModal)
    {
      DataTable dt = myDBSetting.GetDataTable("SELECT DocKey FROM PO WHERE DocNo IN (SELECT * FROM List2(?))", false, StringHelper.ToList2String(docNos));
      if (dt != null && dt.Rows.Count > 0)
      {
        long[] docKeys = new long[dt.Rows.Count];

        for (int i = 0; i < dt.Rows.Count; i++)
        {
          docKeys[i] = Convert.ToInt64(dt.Rows[i][0]);
        }

        this.BatchPreview(docKeys, useDefaultReport, showModal);
      }
    }
    #endregion

    #region BatchPrint
    /// <summary>
    /// Checks run only when checking is on and both the access rights and the general policy exist.
    /// No Tag or handlers are attached, because printing follows straight after these up-front
    /// checks.
    /// </summary>
    public void BatchPrint(long[] docKeys, bool useDefaultReport)
    {
      if (myEnableChecking && this.myUserAuthentication.AccessRight != null && SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy != null)
      {
        if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PO_DOC_REPORT_PRINT", true))
        {
          return;
        }

        if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
        {
          foreach (long docKey in docKeys)
          {
            if (Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "PO", docKey) > 0)
            {
              string docNo = GetDocumentNo(docKey);
              if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PO_PRINTED_PRINT", Localizer.GetString(InvoicingStringId.InvoicingPrintedConfirmation, docNo)))
              {
                return;
              }
            }
          }
        }
      }

      DocumentReportDataSet rds = (DocumentReportDataSet)GetReportDataSource(docKeys, null);
      CYDETOR.TelroNex.Report.ReportInfo reportInfo = new CYDETOR.TelroNex.Report.ReportInfo(Localizer.GetString(PurchaseOrderString.BatchPrintPurchaseOrder), "INV_PURCHASE_PO_DOC_REPORT_PRINT", "INV_PURCHASE_PO_DOC_REPORT_EXPORT", "");
      reportInfo.UpdatePrintCountTableName = "PO";
      ReportTool.PrintReport(PurchaseOrderListingReport.DocumentStyleReportType, rds, myDBSetting, useDefaultReport, GetBasicReportOption(), reportInfo);
    }

    /// <summary>
    /// Turns document numbers into keys like the preview overload; when none match, nothing is
    /// printed.
    /// </summary>
    public void BatchPrint(string[] docNos, bool useDefaultReport)
    {
      DataTable dt = myDBSetting.GetDataTable("SELECT DocKey FROM PO WHERE DocNo IN (SELECT * FROM List2(?))", false, StringHelper.ToList2String(docNos));
      if (dt != null && dt.Rows.Count > 0)
      {
        long[] docKeys = new long[dt.Rows.Count];

        for (int i = 0; i < dt.Rows.Count; i++)
        {
          docKeys[i] = Convert.ToInt64(dt.Rows[i][0]);
        }

        this.BatchPrint(docKeys, useDefaultReport);
      }
    }
    #endregion
  }
}
