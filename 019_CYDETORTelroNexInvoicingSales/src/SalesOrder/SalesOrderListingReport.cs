/*
 * Loads sales order (SO) data from SQL Server for single-document and listing reports, runs the
 * listing searches that fill a caller's grid table, and checks user access rights before preview,
 * print and export. Create picks the SQL subclass, which overrides the base's empty virtual
 * loaders and searches, and reads the aging flag from the registry. Each Get...DataSource method
 * loads a raw DataSet through a virtual loader. A Preparing method then moves its tables into a
 * DocumentReportDataSet and adds derived columns, option rows, aging tables and relations.
 * Preview, print and export check rights first when EnableChecking is set, then hand the prepared
 * data to ReportTool.
 */
#region

using System;
using System.Data;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;
using System.Data.SqlClient;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;
using CYDETOR.TelroNex.Report;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Common;
using DevExpress.XtraReports.UI;
using CYDETOR.TelroNex.Settings;
using Convert = CYDETOR.Data.Convert;
using DataError = CYDETOR.Data.DataError;
#endregion

namespace CYDETOR.TelroNex.Invoicing.Sales.SalesOrder
{
    /// <summary>
    /// The base holds the shared state and the preview, print and export logic. Its loaders return
    /// null or an empty string, and its searches do nothing, until a server-specific subclass
    /// overrides them.
    /// </summary>
    public class SalesOrderListingReport
    {
        #region InnerClass - SalesOrderListingReportSQL

        /// <summary>
        /// SQL Server implementation. Its queries read the SO, SODTL, Debtor and Area tables and
        /// the vSalesOrder views. They fill DataSets under the table names Master, Detail and
        /// PackageDetail, which the preparation code looks up.
        /// </summary>
        public class SalesOrderListingReportSQL : SalesOrderListingReport
        {
            #region Constructor

            /// <summary>
            /// Passes the settings to the base constructor, which also resolves the user
            /// authentication that the agent filter in the searches relies on.
            /// </summary>
            internal SalesOrderListingReportSQL(DBSetting dbSetting)
                : base(dbSetting)
            { }

            #endregion

            #region Document Listing Report
          

            /// <summary>
            /// Runs the basic listing search into resultDataTable, the grid's table keyed by
            /// DocKey. The select list comes from columnName through SalesOrderCommand. The WHERE
            /// part joins the reporting criteria, the cancelled option, the user's agent filter and
            /// the per-user filter with AND. When KeepSearchResult is true, earlier rows stay and
            /// rows whose checkEditColumnName cell was true are ticked again after the refill;
            /// otherwise the table is cleared first.
            /// </summary>
            internal override void DocumentListingBasicSearch(SalesOrderReportingCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
            {
                // Becomes true when a debtor type or area filter is active; for example,
                // DebtorTypeFilter set to Range with AreaFilter at All gives true. This method
                // uses the flag only as an argument to the SQL builder.
                bool isPlusChargeAmtIntoTotalAmt = false;
                if (criteria.DebtorTypeFilter.Type != FilterType.All || criteria.AreaFilter.Type != FilterType.All)
                {
                    isPlusChargeAmtIntoTotalAmt = true;
                }
                // The builder's output is used as a statement that a WHERE clause can be appended
                // to.
                String selectSQL = SalesOrderCommand.Create(myDBSetting).BuildSalesSQLFromCommaSeparatedString(columnName, isPlusChargeAmtIntoTotalAmt);
                
                // The connection is opened only just before Fill and closed in finally, so
                // building the SQL does not hold it open.
                SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
                try
                {
                    // GetWhereSQL and the agent filter builder both receive this command, so any
                    // parameters they create land on the command that later runs the joined text.
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = conn;

                    string whereSQL = GetWhereSQL(criteria, cmd);
                    // An empty criteria result still gets a WHERE clause, so the agent and user
                    // filters below can be appended with a leading AND in either branch.
                    if (whereSQL == string.Empty)
                    {
                        selectSQL += " Where (1=1)";
                    }
                    else
                    {
                        selectSQL += string.Format(" WHERE {0}", whereSQL);
                    }

                    // Restricts rows to the sales agents this user may see, using the
                    // SO.SalesAgent column. An empty result adds nothing.
                    string agentFilterSQL = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd, "SO.SalesAgent");
                    if (agentFilterSQL != string.Empty)
                    {
                        selectSQL = selectSQL + " AND " + agentFilterSQL;
                    }

                    // Adds the per-user document filter for the alias SO. A zero-length result
                    // means no restriction.
                    string userFilterSql = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "SO");
                    if (userFilterSql.Length > 0)
                    {
                        selectSQL = selectSQL + " AND " + userFilterSql;
                    }
 
                    cmd.CommandText = selectSQL;
                    // The timeout comes from the general search setting, not from the command
                    // default.
                    cmd.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
                    SqlDataAdapter selectAdapter = new SqlDataAdapter(cmd);

                    long[] checkedDocKeys = null;
                    // Without KeepSearchResult, previous rows are dropped, so the grid shows only
                    // this search.
                    if (criteria.KeepSearchResult == false)
                    {
                        resultDataTable.Clear();
                    }
                    else
                    {
                        // Records which documents were ticked before the refill. This needs both a
                        // check column name and existing rows; otherwise checkedDocKeys stays null
                        // and nothing is restored later.
                        if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
                        {
                            // For a check column named Col, the filter reads "Col = true" and
                            // returns only the ticked rows.
                            DataRow[] checkedRows = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));
                            checkedDocKeys = new long[checkedRows.Length];
                            for (int i = 0; i < checkedRows.Length; i++)
                            {
                                // Keys are stored as long so they can be matched with Rows.Find on
                                // the DocKey primary key.
                                checkedDocKeys[i] = Convert.ToInt64(checkedRows[i]["DocKey"]);
                            }
                        }
                    }
                     
                    // Fill merges into whatever rows remain. Once a primary key exists, an
                    // incoming row with a known DocKey updates the existing row instead of adding
                    // a duplicate.
                    conn.Open();
                    selectAdapter.Fill(resultDataTable);
                    // Set after the first fill, because on an empty table the DocKey column exists
                    // only once Fill has created it. Rows.Find below needs a primary key.
                    if (resultDataTable.PrimaryKey.Length == 0)
                    {
                        resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };
                    }
                 

                    // Only DocNo and Date set a sort, and it applies to the view, not the stored
                    // rows. Other options leave DefaultView.Sort as it was.
                    switch (criteria.SortBy)
                    {
                        case ListingSortByOption.DocNo:
                            resultDataTable.DefaultView.Sort = "DocNo";
                            break;
                        case ListingSortByOption.Date:
                            resultDataTable.DefaultView.Sort = "DocDate";
                            break;                     
                    }

                    // Ticks the remembered documents again; a key that Find cannot locate returns
                    // null and is skipped. For example, if DocKeys 5 and 9 were ticked before,
                    // both rows are ticked again after Fill has rewritten them.
                    if (checkedDocKeys != null)
                    {
                        foreach (long docKey in checkedDocKeys)
                        {
                            DataRow row = resultDataTable.Rows.Find(docKey);
                            if (row != null)
                            {
                                row[checkEditColumnName] = true;
                            }
                        }
                    }
                }
                catch (SqlException e)
                {
                    // The shared handler sees the SQL error first. The bare throw then rethrows it
                    // with its original stack, so callers still receive the exception.
                    DataError.HandleSqlException(e);
                    throw;
                }
                finally
                {
                    // Runs on success and on failure. Closing a SqlConnection that never opened
                    // does not throw.
                    conn.Close();
                }
            }           
            
            /// <summary>
            /// Advanced search. It uses the same fill, tick-restore and cleanup steps as the basic
            /// search, but the filter comes from SalesOrderAdvanceCriteria and no view sort is
            /// applied. The SQL builder always gets false for the charge flag here.
            /// </summary>
            internal override void AdvanceSearch(SalesOrderAdvanceCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
            {
                String selectSQL = SalesOrderCommand.Create(myDBSetting).BuildSalesSQLFromCommaSeparatedString(columnName, false);
                SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
                try
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = conn;
                    // Both builders receive cmd before the text is assembled, so their parameters
                    // belong to the command that runs.
                    string whereSQL = criteria.BuildSQL(cmd);
                    string agentFilterSQL = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd, "SO.SalesAgent");
                    // The criteria SQL uses A for SO, B for SODTL, Debtor and Area, so it is
                    // wrapped in a DocKey IN subquery. A condition that matches several detail
                    // lines of one order still yields that order only once in the outer result.
                    if (whereSQL != string.Empty)
                    {
                        selectSQL += string.Format(" WHERE SO.DocKey in ( Select A.docKey From SO A LEFT OUTER JOIN Debtor ON (A.DebtorCode=Debtor.AccNo) LEFT OUTER JOIN Area ON (Debtor.AreaCode=Area.AreaCode) LEFT OUTER JOIN SODTL B ON (A.DocKey = B.DocKey) WHERE {1} )", columnName, whereSQL);
                    }
                    else
                    {
                        // With no criteria, the subquery returns every SO key, which keeps a WHERE
                        // clause in place for the AND filters below.
                        selectSQL += string.Format(" WHERE SO.DocKey in ( Select A.docKey From SO A LEFT OUTER JOIN Debtor ON (A.DebtorCode=Debtor.AccNo) LEFT OUTER JOIN Area ON (Debtor.AreaCode=Area.AreaCode) LEFT OUTER JOIN SODTL B ON (A.DocKey = B.DocKey) )", columnName);
                    }

                    // The agent filter was built before the WHERE clause but is appended only
                    // here, after it.
                    if (agentFilterSQL != string.Empty)
                    {
                        selectSQL = selectSQL + " AND " + agentFilterSQL;
                    }

                    string userFilterSql = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "SO");
                    if (userFilterSql.Length > 0)
                    {
                        selectSQL = selectSQL + " AND " + userFilterSql;
                    }
 
                    cmd.CommandText = selectSQL;
                    cmd.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;              
                    SqlDataAdapter selectAdapter = new SqlDataAdapter(cmd);

                    // Same clear-or-keep logic as the basic search: ticked DocKeys are saved
                    // before the refill and ticked again after it.
                    long[] checkedDocKeys = null;
                    if (criteria.KeepSearchResult == false)
                    {
                        resultDataTable.Clear();
                    }
                    else
                    {
                        if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
                        {
                            DataRow[] checkedRows = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));
                            checkedDocKeys = new long[checkedRows.Length];
                            for (int i = 0; i < checkedRows.Length; i++)
                            {
                                checkedDocKeys[i] = Convert.ToInt64(checkedRows[i]["DocKey"]);
                            }
                        }
                    }
                     
                    conn.Open();
                    selectAdapter.Fill(resultDataTable);
                    // The primary key is set after the first fill, once DocKey exists, so that
                    // Rows.Find below works.
                    if (resultDataTable.PrimaryKey.Length == 0)
                    {
                        resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };
                    }
                    
                    if (checkedDocKeys != null)
                    {
                        foreach (long docKey in checkedDocKeys)
                        {
                            DataRow row = resultDataTable.Rows.Find(docKey);
                            if (row != null)
                            {
                                row[checkEditColumnName] = true;
                            }
                        }
                    }
                }
                catch (SqlException e)
                {
                    DataError.HandleSqlException(e);
                    throw;
                }
                finally
                {
                    conn.Close();
                }
            }         
            #endregion

            /// <summary>
            /// Looks up the document number for a key, which the access-denied messages show.
            /// Returns an empty string when no SO row has that key.
            /// </summary>
            protected override string GetDocumentNo(long docKey)
            {
                object obj = myDBSetting.ExecuteScalar("SELECT DocNo FROM SO WHERE DocKey=?", docKey);
                if (obj == null)
                    return "";
                return obj.ToString();
            }

            #region Report Designer

            /// <summary>
            /// Sample data for the report designer: the first five orders by DocKey, their
            /// printable detail lines (PrintOut = 'T') and their package sub-details.
            /// PreparingReportDataSet relies on both the table names Master, Detail and
            /// PackageDetail and this load order.
            /// </summary>
            protected override DataSet LoadReportDesignerData()
            {
                string masterQuery = @"SELECT TOP 5 * FROM vSalesOrder ORDER BY DOCKEY";
                // Left joins keep detail lines that have no ItemPrice row for the debtor, item and
                // UOM, or no SODTL row; their CustomerItemCode, Ref or TaxableAmt are then null.
                // The SG_ columns repeat Location, ProjNo, DeptNo and FromDocNo under extra names.
                string detailQuery = @" SELECT A.*, C.SuppCustItemCode as CustomerItemCode, C.Ref,  A.Location AS SG_Location, A.ProjNo AS SG_ProjNo, A.DeptNo AS SG_DeptNo,  A.FromDocNo AS SG_FromDocNo, D.TaxableAmt  FROM  vSalesOrderDetail A INNER JOIN vSalesOrder B  ON A.DocKey = B.DocKey Left Outer Join ItemPrice C  ON (B.DebtorCode = C.AccNo AND A.ItemCode = C.ItemCode AND A.UOM = C.UOM)  Left Outer Join SODTL D ON A.DtlKey = D.DtlKey WHERE (A.DocKey In (SELECT TOP 5 DocKey FROM vSalesOrder ORDER BY DOCKEY)) And A.PrintOut = 'T' ORDER BY A.DocKey, A.Seq";
                // Sub-details are limited to the same five DocKeys as the master, so the rows line
                // up under the relations.
                string detail2Query = @" SELECT A.* From vSalesOrderSubDetail A  WHERE (A.DocKey In (SELECT TOP 5 DocKey FROM vSalesOrder ORDER BY DOCKEY)) And A.PrintOut = 'T' ORDER BY A.DocKey, A.Seq";

                DataSet dsReportData = new DataSet();
                myDBSetting.LoadDataSet(dsReportData, "Master", masterQuery, false);
                myDBSetting.LoadDataSet(dsReportData, "Detail", detailQuery, false);
                myDBSetting.LoadDataSet(dsReportData, "PackageDetail", detail2Query, false);
                return dsReportData;
            }

            #endregion

            #region Normal Report

            protected override DataSet LoadReportData(long docKey)
            {
                string masterQuery = @"SELECT * FROM vSalesOrder WHERE DocKey=@DocKey";
                string detailQuery = @" SELECT A.*, C.SuppCustItemCode as CustomerItemCode, C.Ref,  A.Location AS SG_Location, A.ProjNo AS SG_ProjNo, A.DeptNo AS SG_DeptNo,  A.FromDocNo AS SG_FromDocNo, D.TaxableAmt   FROM vSalesOrderDetail A INNER JOIN vSalesOrder B  ON A.DocKey = B.DocKey Left Outer Join ItemPrice C  ON (B.DebtorCode = C.AccNo AND A.ItemCode = C.ItemCode AND A.UOM = C.UOM)  Left Outer Join SODTL D ON A.DtlKey = D.DtlKey WHERE (A.DocKey = @DocKey) And A.PrintOut = 'T' ORDER BY A.Seq";
                string detail2Query = @" SELECT A.* FROM vSalesOrderSubDetail A  WHERE (A.DocKey = @DocKey) And A.PrintOut = 'T' ORDER BY A.Seq";

                DataSet dsReportData = new DataSet();
                // Each load gets its own SqlParameter instance, as an ADO.NET parameter object can
                // belong to only one command's collection at a time.
                myDBSetting.LoadDataSet(dsReportData, "Master", masterQuery, false, new SqlParameter("@DocKey", docKey));
                myDBSetting.LoadDataSet(dsReportData, "Detail", detailQuery, false, new SqlParameter("@DocKey", docKey));
                myDBSetting.LoadDataSet(dsReportData, "PackageDetail", detail2Query, false, new SqlParameter("@DocKey", docKey));
                return dsReportData;
            }



            #endregion

            #region Document Listing Report

            /// <summary>
            /// Designer data for the listing layout. It loads up to 100 orders, sorted by date and
            /// grouped by debtor code, so listing designs can be edited against populated SortID
            /// and group columns.
            /// </summary>
            protected override DataSet LoadDocumentListingReportDesignerData()
            {
                string masterQuery = @"SELECT TOP 100 * {0} {1} FROM vSalesOrder";
                string detailQuery = @" SELECT A.*, C.SuppCustItemCode as CustomerItemCode, C.Ref  FROM  vSalesOrderDetail A INNER JOIN vSalesOrder B  ON A.DocKey = B.DocKey Left Outer Join ItemPrice C  ON (B.DebtorCode = C.AccNo AND A.ItemCode = C.ItemCode AND A.UOM = C.UOM)  WHERE A.DocKey IN (SELECT TOP 100 DocKey FROM vSalesOrder) And A.PrintOut = 'T' ORDER BY A.DocKey, A.Seq";
                string detailQuery2 = @"SELECT * FROM vSalesOrderSubDetail WHERE DocKey IN (SELECT TOP 100 DocKey FROM vSalesOrder) AND PrintOut = 'T' ORDER BY DocKey, Seq";                
                // Style 112 gives yyyymmdd text, so sorting SortID as a string follows date order.
                string defaultOrderField = ",convert(nvarchar(10),vSalesOrder.DocDate,112) AS SortID ";
                // Every listing master carries these four group columns.
                // PreparingDocumentListingReportDataSet relates Master.GroupID to the item
                // analysis table.
                string defaultGroupField = ",vSalesOrder.DebtorCode AS GroupID, 'Debtor Code' AS GroupIDName, vSalesOrder.DebtorCode AS GroupIDDisplay, vSalesOrder.DebtorName AS GroupIDDescription ";
                // {0} and {1} are replaced by the extra column lists. Each list starts with a
                // comma so it can follow the * directly.
                masterQuery = string.Format(masterQuery, defaultOrderField, defaultGroupField);

                DataSet dsReportData = new DataSet();
                myDBSetting.LoadDataSet(dsReportData, "Master", masterQuery, false);
                myDBSetting.LoadDataSet(dsReportData, "Detail", detailQuery, false);
                myDBSetting.LoadDataSet(dsReportData, "PackageDetail", detailQuery2, false);
                return dsReportData;
            }

            protected override DataSet LoadDocumentListingReportData(long[] docKeys, SalesOrderReportingCriteria criteria)
            {
                string masterQueryString = @"SELECT * {0} {1} FROM vSalesOrder WHERE DocKey IN (SELECT * FROM LIST(@DocKeyList))";
                string detailQuery = @" SELECT A.*, C.SuppCustItemCode as CustomerItemCode, C.Ref,  A.Location AS SG_Location, A.ProjNo AS SG_ProjNo, A.DeptNo AS SG_DeptNo,  A.FromDocNo AS SG_FromDocNo  FROM  vSalesOrderDetail A INNER JOIN vSalesOrder B  ON A.DocKey = B.DocKey Left Outer Join ItemPrice C  ON (B.DebtorCode = C.AccNo AND A.ItemCode = C.ItemCode AND A.UOM = C.UOM )  WHERE A.DocKey IN (SELECT * FROM LIST(@DocKeyList)) And A.PrintOut = 'T' ORDER BY A.DocKey, A.Seq";
                string detailQuery2 = @"SELECT * FROM vSalesOrderSubDetail WHERE DocKey IN (SELECT * FROM LIST(@DocKeyList)) AND PrintOut = 'T' ORDER BY Seq";
                
                string defaultOrderField = "";
                string defaultGroupField = ",'' AS GroupID, '' AS GroupIDName, '' AS GroupIDDisplay, '' AS GroupIDDescription ";
                // With no criteria, SortID is not added, and the GroupID columns are selected as
                // constant empty values next to vSalesOrder's own columns.
                if (criteria != null)
                {
                    // DocNo sorts by document number text and Date by the yyyymmdd form of
                    // DocDate. Any other sort option leaves SortID out of the master.
                    if (criteria.SortBy == ListingSortByOption.DocNo)
                    {
                        defaultOrderField = ",vSalesOrder.DocNo AS SortID";
                    }
                    else if (criteria.SortBy == ListingSortByOption.Date)
                    {
                        defaultOrderField = ",convert(nvarchar(10),vSalesOrder.DocDate,112) AS SortID ";
                    }                 

                    // None gives the same empty group columns as the default. An option not listed
                    // below also keeps them.
                    if (criteria.GroupBy == ListingGroupByOption.None)
                    {
                        defaultGroupField = ",'' AS GroupID, '' AS GroupIDName, '' AS GroupIDDisplay, '' AS GroupIDDescription ";
                    }
                    else if (criteria.GroupBy == ListingGroupByOption.DebtorCode)
                    {
                        defaultGroupField = ",vSalesOrder.DebtorCode AS GroupID, 'Debtor Code' AS GroupIDName, vSalesOrder.DebtorCode AS GroupIDDisplay, vSalesOrder.DebtorName AS GroupIDDescription ";
                    }
                    else if (criteria.GroupBy == ListingGroupByOption.DebtorType)
                    {
                        defaultGroupField = ",vSalesOrder.DebtorType AS GroupID, 'Debtor Type' AS GroupIDName, vSalesOrder.DebtorType AS GroupIDDisplay, vSalesOrder.DebtorTypeDescription AS GroupIDDescription ";
                    }
                    else if (criteria.GroupBy == ListingGroupByOption.Agent)
                    {
                        defaultGroupField = ",vSalesOrder.SalesAgent AS GroupID, 'Sales Agent' AS GroupIDName, vSalesOrder.SalesAgent AS GroupIDDisplay, vSalesOrder.SalesAgentDescription AS GroupIDDescription ";
                    }
                    else if (criteria.GroupBy == ListingGroupByOption.Currency)
                    {
                        defaultGroupField = ",vSalesOrder.CurrencyCode AS GroupID, 'Currency Code' AS GroupIDName, vSalesOrder.CurrencyCode AS GroupIDDisplay, vSalesOrder.CurrencyWord AS GroupIDDescription ";
                    }
                    else if (criteria.GroupBy == ListingGroupByOption.Area)
                    {
                        defaultGroupField = ",vSalesOrder.DebtorAreaCode AS GroupID, 'Area Code' AS GroupIDName, vSalesOrder.DebtorAreaCode AS GroupIDDisplay, vSalesOrder.DebtorAreaDescription AS GroupIDDescription ";
                    }
                    else if (criteria.GroupBy == ListingGroupByOption.SalesLocation)
                    {
                        // SalesLocation fills both the display and the description, as no separate
                        // description column is selected for it.
                        defaultGroupField = ",vSalesOrder.SalesLocation AS GroupID, 'Sales Location' AS GroupIDName, vSalesOrder.SalesLocation AS GroupIDDisplay, vSalesOrder.SalesLocation AS GroupIDDescription ";
                    }
                    else if (criteria.GroupBy == ListingGroupByOption.Date)
                    {
                        // Date grouping. GroupID is yyyy/mm/dd (style 23 with the dashes swapped),
                        // so it sorts by date. GroupIDDisplay is ddmmyyyy (style 103 with the
                        // slashes removed), and the description reads "Group By dd/mm/yyyy".
                        defaultGroupField = ",replace(convert(nvarchar(10),vSalesOrder.DocDate,23),'-','/') AS GroupID, 'Date' AS GroupIDName, replace(convert(nvarchar(10),vSalesOrder.DocDate,103) , '/', '') AS GroupIDDisplay, 'Group By ' + convert(nvarchar(10),vSalesOrder.DocDate,103) As GroupIDDescription ";
                    }
                    else if (criteria.GroupBy == ListingGroupByOption.Month)
                    {
                        // Month grouping. Style 112 cut to six characters gives yyyymm as GroupID;
                        // the display joins the month name and the four-digit year.
                        defaultGroupField = ",convert(nvarchar(6),vSalesOrder.DocDate,112) AS GroupID, 'Month' AS GroupIDName, DateName(mm,vSalesOrder.DocDate) + ' '+ cast(year(vSalesOrder.DocDate) as varchar(4)) AS GroupIDDisplay, 'Group By ' + DateName(mm,vSalesOrder.DocDate) + ' '+ cast(year(vSalesOrder.DocDate) as varchar(4)) AS GroupIDDescription ";
                    }
                    else if (criteria.GroupBy == ListingGroupByOption.Year)
                    {
                        // Year grouping. The first four characters of style 112, the year, serve
                        // as ID, display text and description.
                        defaultGroupField = ",convert(nvarchar(4),vSalesOrder.DocDate,112) AS GroupID, 'Year' AS GroupIDName, convert(nvarchar(4),vSalesOrder.DocDate,112) AS GroupIDDisplay, 'Group By ' + convert(nvarchar(4),vSalesOrder.DocDate,112) AS GroupIDDescription ";
                    }
                    
                }
                masterQueryString = string.Format(masterQueryString, defaultOrderField, defaultGroupField);
                // All keys travel in one string parameter, not one parameter per key.
                string docKeyList = StringHelper.IListToCommaString(docKeys);
                
                DataSet dsReportData = new DataSet();
                myDBSetting.LoadDataSet(dsReportData, "Master", masterQueryString, false, new SqlParameter("@DocKeyList", docKeyList));
                myDBSetting.LoadDataSet(dsReportData, "Detail", detailQuery, false, new SqlParameter("@DocKeyList", docKeyList));
                myDBSetting.LoadDataSet(dsReportData, "PackageDetail", detailQuery2, false, new SqlParameter("@DocKeyList", docKeyList));
                return dsReportData;
            }          

            /// <summary>
            /// Builds the WHERE body for the basic search from the search criteria plus the
            /// cancelled option, joined with And. Returns an empty string when neither adds
            /// anything. For example, no search conditions with CancelledDocumentOption.Cancelled
            /// gives " SO.Cancelled = 'T' ".
            /// </summary>
            protected string GetWhereSQL(SalesOrderReportingCriteria reportingCriteria, SqlCommand cmd)
            {
                string whereSQL = string.Empty;

                // The search criteria receive cmd while building their text, so any parameters
                // they need end up on that command.
                string searchSQL = reportingCriteria.GetSearchCriteria().BuildSQL(cmd);
                if (searchSQL.Length > 0)
                {
                    whereSQL = searchSQL;
                }

                // All adds no cancelled condition; Cancelled and UnCancelled test the SO.Cancelled
                // flag for 'T' or 'F'.
                if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.Cancelled)
                {
                    if (whereSQL.Length > 0)
                    {
                        whereSQL += " And SO.Cancelled = 'T' ";
                    }
                    else
                    {
                        whereSQL = " SO.Cancelled = 'T' ";
                    }
                }
                else if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.UnCancelled)
                {
                    if (whereSQL.Length > 0)
                    {
                        whereSQL += " And SO.Cancelled = 'F' ";
                    }
                    else
                    {
                        whereSQL = " SO.Cancelled = 'F' ";
                    }
                }
                return whereSQL;
            }           
            #endregion
        }


        #endregion

        #region Resources

        #region Variables
        /// <summary>
        /// Connection settings used by every query, by the registry read and by the helper calls.
        /// </summary>
        private DBSetting myDBSetting;        
        /// <summary>
        /// Whether aging tables are attached to print data. Only Create sets it, from the registry
        /// performance option; otherwise it stays false.
        /// </summary>
        private bool myCalculateAging;
        /// <summary>
        /// The current user's authentication. It supplies access rights for the checks and the
        /// agent filter used by the subclass searches.
        /// </summary>
        protected Authentication.UserAuthentication myUserAuthentication;
        /// <summary>
        /// When false, export, preview and print skip every access-right check, including those in
        /// the CheckBeforePrint and CheckBeforeExport callbacks.
        /// </summary>
        private bool myEnableChecking = true;
        #endregion

        #region Properties

        public bool EnableChecking
        {
            get { return myEnableChecking; }
            set { myEnableChecking = value; }
        }
        #endregion

        #region Constructor

        /// <summary>
        /// Stores the settings and resolves the user authentication for this database through
        /// GetOrCreate.
        /// </summary>
        internal SalesOrderListingReport(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            myUserAuthentication = Authentication.UserAuthentication.GetOrCreate(dbSetting);
        }

        #endregion

        /// <summary>
        /// Factory. Only the SQL server type gets an instance; other types go to
        /// ThrowServerTypeNotSupportedException. The aging flag is read after construction and
        /// written into the new object's private field.
        /// </summary>
        public static SalesOrderListingReport Create(DBSetting dbSetting)
        {
            SalesOrderListingReport report = null;
            if (dbSetting.ServerType == DBServerType.SQL)
            {
                report = new SalesOrderListingReportSQL(dbSetting);
            }
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }

            DBRegistry registry = DBRegistry.Create(dbSetting);
            report.myCalculateAging = registry.GetBoolean(new RegistryID.Performance.CalculateAgingInInvoicingReport());
            return report;
        }
        #endregion
        #region Method

        #region Report Designer

        /// <summary>
        /// Base loaders return null; the SQL subclass overrides each of them.
        /// </summary>
        protected virtual DataSet LoadReportDesignerData()
        {
            return null;
        }

        #endregion

        #region Normal Report

        protected virtual DataSet LoadReportData(long docKey)
        {
            return null;
        }
        #endregion

        #region Document Listing Report

        protected virtual DataSet LoadDocumentListingReportData(long[] docKeys, SalesOrderReportingCriteria criteria)
        {
            return null;
        }

        protected virtual DataSet LoadDocumentListingReportDesignerData()
        {
            return null;
        }

        protected virtual string GetDocumentNo(long docKey)
        {
            return "";
        }

        internal virtual void DocumentListingBasicSearch(SalesOrderReportingCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {

        }
        
        internal virtual void AdvanceSearch(SalesOrderAdvanceCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
            
        }
        #endregion

        #endregion

        #region Preview & Print

        /// <summary>
        /// Report type names handed to ReportTool. The document style is used for single and batch
        /// output, and the listing style is the data name of listing reports.
        /// </summary>
        public const string DocumentStyleReportType = "Sales Order Document";
        public const string ListingStyleReportType = "Sales Order Listing";

        /// <summary>
        /// Turns a raw three-table DataSet into the document print set. Tables are taken by
        /// position, so the loader must add master, detail and package detail in that order. The
        /// later relations then look them up by the names Master, Detail and PackageDetail.
        /// </summary>
        private DocumentReportDataSet PreparingReportDataSet(DataSet dsReportData)
        {
            DocumentReportDataSet printDataSet = new DocumentReportDataSet(myDBSetting, "Sales Order",
                "Sales Order Master", "Sales Order Detail", "Sales Order Sub Detail");

            // Each table is removed before it is added, because a DataTable can belong to only one
            // DataSet. Index 0 is reused because each removal shifts the remaining tables down.
            DataTable masterTable = dsReportData.Tables[0];
            dsReportData.Tables.Remove(masterTable);
            printDataSet.Tables.Add(masterTable);

            DataTable detailTable = dsReportData.Tables[0];
            dsReportData.Tables.Remove(detailTable);
            printDataSet.Tables.Add(detailTable);

            DataTable packageTable = dsReportData.Tables[0];
            dsReportData.Tables.Remove(packageTable);
            printDataSet.Tables.Add(packageTable);

            // Adds wording columns for NetTotal and FinalTotal to the master through the Currency
            // helper.
            Currency currency = Currency.Create(myDBSetting);
            currency.AddColumnsToFillNumberWording(printDataSet.Tables[0], "NetTotal");
            currency.AddColumnsToFillNumberWording(printDataSet.Tables[0], "FinalTotal");

            //Due Date
            printDataSet.Tables[0].Columns.Add("DueDate", Type.GetType("System.DateTime"));
            // Collects one debtor code per master row for aging, duplicates included. Each row's
            // DueDate is computed from its DisplayTerm text and DocDate.
            ArrayList debtorCodeList = new ArrayList(printDataSet.Tables[0].Rows.Count);
            DisplayTerm displayTerm = DisplayTerm.Create(myDBSetting);
            foreach (DataRow dataRow in printDataSet.Tables[0].Rows)
            {
                dataRow["DueDate"] = displayTerm.GetDueDate(dataRow["DisplayTerm"].ToString(), Convert.ToDateTime(dataRow["DocDate"]));
                debtorCodeList.Add(dataRow["DebtorCode"].ToString());
            }           

            // Tax descriptions go onto the master and detail tables before the tax summary below
            // is calculated from them.
            CYDETOR.TelroNex.Common.CommonFunction.AddTaxDescription(myDBSetting, printDataSet.Tables["Master"], printDataSet.Tables["Detail"]);

            // With aging enabled, the aging tables are copied in and renamed. Passing false on
            // each relation creates no unique or foreign-key constraints, so several orders for
            // one debtor can still relate to the same aging row.
            if (myCalculateAging)
            {
                CalculateAging calculateAging = new CalculateAging(myDBSetting);
                calculateAging.GetDebtorAging(debtorCodeList);
                DataTable dataTabla = calculateAging.AgingDataTable.Copy();
                dataTabla.TableName = "Aging";
                printDataSet.Tables.Add(dataTabla);

                DataTable dataTable = calculateAging.ReportOptionAgingDataTable.Copy();
                dataTable.TableName = "Aging Options";
                printDataSet.Tables.Add(dataTable);

                DataRelation debtorAgingRelation = new DataRelation("DebtorAgingRelation",
                    printDataSet.Tables["Master"].Columns["DebtorCode"], dataTabla.Columns["AccNo"], false);

                printDataSet.Relations.Add(debtorAgingRelation);

                DataTable detailDataTable = calculateAging.AgingDetailDataTable.Copy();
                detailDataTable.TableName = "Aging Detail";
                printDataSet.Tables.Add(detailDataTable);

                DataRelation agingMasterDetailRelation = new DataRelation("AgingMasterDetailRelation", dataTabla.Columns["AccNo"], detailDataTable.Columns["GroupDebtorCode"], false);
                printDataSet.Relations.Add(agingMasterDetailRelation);
            }

            // Links each master row to its detail lines by DocKey, and each detail line to its
            // package sub-detail rows through DtlKey and ParentDtlKey.
            DataRelation masterDetailRelation = new DataRelation("MasterDetailRelation",
                printDataSet.Tables["Master"].Columns["DocKey"], printDataSet.Tables["Detail"].Columns["DocKey"], false);

            printDataSet.Relations.Add(masterDetailRelation);

            DataRelation detailDetailRelation = new DataRelation("SubDetailRelation",
                printDataSet.Tables["Detail"].Columns["DtlKey"], printDataSet.Tables["PackageDetail"].Columns["ParentDtlKey"], false);

            printDataSet.Relations.Add(detailDetailRelation);

            // The tax summary is built from all three tables. It is added only if no table named
            // TaxSummary is already in the set, and the relation binds to whichever TaxSummary
            // table is there.
            DataTable taxSummaryDataTable = CYDETOR.TelroNex.Common.CommonFunction.CalculateTaxSummary(myDBSetting, printDataSet.Tables["Master"], printDataSet.Tables["Detail"], printDataSet.Tables["PackageDetail"]);

            if (!printDataSet.Tables.Contains("TaxSummary"))
                printDataSet.Tables.Add(taxSummaryDataTable);

            DataRelation taxSummaryRelation = new DataRelation("SalesOrderTaxSummaryRelation",
                printDataSet.Tables["Master"].Columns["DocKey"], printDataSet.Tables["TaxSummary"].Columns["DocKey"], false);

            printDataSet.Relations.Add(taxSummaryRelation);

            // Adds transfer status data for SO documents, then the default tables common to
            // document reports.
            SalesReportHelper salesReportHelper = new SalesReportHelper(printDataSet, myDBSetting);
            salesReportHelper.GenerateTransferStatus("SO");

            printDataSet.AddDefaultTables();
            return printDataSet;
        }


        /// <summary>
        /// The three entry points below share one path: load through the matching virtual loader,
        /// let RunDocumentReportControl process the raw DataSet, then prepare it for printing.
        /// </summary>
        internal object GetReportDesignerDataSource()
        {
            DataSet dsReportData = LoadReportDesignerData();
            
            InvoicingCommonCommand.RunDocumentReportControl(myDBSetting, dsReportData, "SO");

            return PreparingReportDataSet(dsReportData);
        }

        public object GetReportDataSource(long docKey)
        {
            DataSet dsReportData = LoadReportData(docKey);

            InvoicingCommonCommand.RunDocumentReportControl(myDBSetting, dsReportData, "SO");

            return PreparingReportDataSet(dsReportData);
        }

        /// <summary>
        /// Document-style output for several keys reuses the listing loader, so its master also
        /// carries the group columns, plus SortID when a DocNo or Date sort is chosen. With null
        /// criteria there is no SortID and the group columns are empty.
        /// </summary>
        public object GetReportDataSource(long[] docKeys, SalesOrderReportingCriteria criteria)
        {
            DataSet dsReportData = LoadDocumentListingReportData(docKeys, criteria);

            InvoicingCommonCommand.RunDocumentReportControl(myDBSetting, dsReportData, "SO");

            return PreparingReportDataSet(dsReportData);
        }

        /// <summary>
        /// Builds the listing print set from the master and detail tables and a one-row Report
        /// Option table describing the criteria. It adds the advanced criteria table when one is
        /// given, optional aging tables, the item analysis summary and the relations.
        /// </summary>
        private DocumentReportDataSet PreparingDocumentListingReportDataSet(DataSet dsReportData, long[] docKeys, SalesOrderReportingCriteria criteria,  string dataName, SalesOrderAdvanceCriteria advancedCriteria)
        {
            DocumentReportDataSet printDataSet = new DocumentReportDataSet(myDBSetting, dataName,                
                "Sales Order Master", "Sales Order Detail");

            // Only the first two loaded tables, Master and Detail, are moved into the print set.
            DataTable masterTable = dsReportData.Tables[0];
            dsReportData.Tables.Remove(masterTable);
            printDataSet.Tables.Add(masterTable);

            DataTable detailTable = dsReportData.Tables[0];
            dsReportData.Tables.Remove(detailTable);
            printDataSet.Tables.Add(detailTable);
            
            DataTable reportOptionDataTable = new DataTable("Report Option");
            reportOptionDataTable.Columns.Add("Criteria", typeof(String));
            reportOptionDataTable.Columns.Add("ShowCriteria", typeof(String));
            reportOptionDataTable.Columns.Add("GroupBy", typeof(String));
            reportOptionDataTable.Columns.Add("SortBy", typeof(String));            
            reportOptionDataTable.Columns.Add("FromDate", typeof(DateTime));
            reportOptionDataTable.Columns.Add("ToDate", typeof(DateTime));
            reportOptionDataTable.Columns.Add("DocumentFilterTypeString", typeof(String));
            reportOptionDataTable.Columns.Add("DebtorFilterTypeString", typeof(String));
            reportOptionDataTable.Columns.Add("DebtorTypeFilterTypeString", typeof(String));
            reportOptionDataTable.Columns.Add("SalesAgentFilterTypeString", typeof(String));
            reportOptionDataTable.Columns.Add("CurrencyFilterTypeString", typeof(String));
            reportOptionDataTable.Columns.Add("AreaFilterTypeString", typeof(String));
            reportOptionDataTable.Columns.Add("SalesLocationFilterTypeString", typeof(String));   
            reportOptionDataTable.Columns.Add("CancelledStatus", typeof(String));

            // A null criteria is replaced by a default one, so the option row can still be filled.
            if (criteria == null)
                criteria = new SalesOrderReportingCriteria();
        
            DataRow dataRow = reportOptionDataTable.NewRow();
          
            dataRow["Criteria"] = criteria.ReadableText;
            dataRow["ShowCriteria"] = (criteria.IsShowCriteria) ? "Yes" : "No";
            dataRow["GroupBy"] = criteria.GroupBy;
            dataRow["SortBy"] = criteria.SortBy;

            // Open ends of a date range become DateTime.MinValue or MaxValue. For example, a range
            // with only From set records From and MaxValue. A filter that is not a range records
            // the full span.
            if (criteria.DateFilter.Type == FilterType.Range)
            {
                if (criteria.DateFilter.From == null || criteria.DateFilter.From.ToString().Length == 0)
                {
                    dataRow["FromDate"] = DateTime.MinValue;
                }
                else
                {
                    dataRow["FromDate"] = (DateTime)criteria.DateFilter.From;
                }

                if (criteria.DateFilter.To == null || criteria.DateFilter.To.ToString().Length == 0)
                {
                    dataRow["ToDate"] = DateTime.MaxValue;
                }
                else
                {
                    dataRow["ToDate"] = (DateTime)criteria.DateFilter.To;
                }
            }
            else
            {
                dataRow["FromDate"] = DateTime.MinValue;
                dataRow["ToDate"] = DateTime.MaxValue;
            }

            // Each filter supplies its own summary text through ToFilterTypeString.
            dataRow["DocumentFilterTypeString"] = criteria.DocumentFilter.ToFilterTypeString();
            dataRow["DebtorFilterTypeString"] = criteria.DebtorFilter.ToFilterTypeString();
            dataRow["DebtorTypeFilterTypeString"] = criteria.DebtorTypeFilter.ToFilterTypeString();
            dataRow["SalesAgentFilterTypeString"] = criteria.AgentFilter.ToFilterTypeString();
            dataRow["CurrencyFilterTypeString"] = criteria.CurrencyFilter.ToFilterTypeString();
            dataRow["AreaFilterTypeString"] = criteria.AreaFilter.ToFilterTypeString();
            dataRow["SalesLocationFilterTypeString"] = criteria.SalesLocationFilter.ToFilterTypeString();

            // Any option other than All or Cancelled is reported as "Show Uncancelled".
            if (criteria.IsPrintCancelled == CancelledDocumentOption.All)
            {
                dataRow["CancelledStatus"] = "Show All";
            }
            else if (criteria.IsPrintCancelled == CancelledDocumentOption.Cancelled)
            {
                dataRow["CancelledStatus"] = "Show Cancelled";
            }
            else
            {
                dataRow["CancelledStatus"] = "Show Uncancelled";
            }

            reportOptionDataTable.Rows.Add(dataRow);

            printDataSet.Tables.Add(reportOptionDataTable);

            if (advancedCriteria != null)
            {
                printDataSet.Tables.Add(advancedCriteria.BuildSearchCriteriaTable());
            }

            // Debtor codes are collected only for the aging lookup; unlike the document path, no
            // DueDate column is added here.
            ArrayList debtorCodeList = new ArrayList(printDataSet.Tables[0].Rows.Count);
            foreach (DataRow masterRow in printDataSet.Tables[0].Rows)
            {
                debtorCodeList.Add(masterRow["DebtorCode"].ToString());
            }


            // Same aging tables and constraint-free relations as in the document print set.
            if (myCalculateAging)
            {
                CalculateAging calculateAging = new CalculateAging(myDBSetting);
                calculateAging.GetDebtorAging(debtorCodeList);
                DataTable dataTabla = calculateAging.AgingDataTable.Copy();
                dataTabla.TableName = "Aging";
                printDataSet.Tables.Add(dataTabla);

                DataTable dataTable = calculateAging.ReportOptionAgingDataTable.Copy();
                dataTable.TableName = "Aging Options";
                printDataSet.Tables.Add(dataTable);

                DataRelation debtorAgingRelation = new DataRelation("DebtorAgingRelation",
                    printDataSet.Tables["Master"].Columns["DebtorCode"], dataTabla.Columns["AccNo"], false);

                printDataSet.Relations.Add(debtorAgingRelation);

                DataTable detailDataTable = calculateAging.AgingDetailDataTable.Copy();
                detailDataTable.TableName = "Aging Detail";
                printDataSet.Tables.Add(detailDataTable);

                DataRelation agingMasterDetailRelation = new DataRelation("AgingMasterDetailRelation", dataTabla.Columns["AccNo"], detailDataTable.Columns["GroupDebtorCode"], false);
                printDataSet.Relations.Add(agingMasterDetailRelation);
            }

            // GenerateSummary1 receives the listing's DocKeys, the SO type and the GroupBy value
            // read back as text from the option row.
            SalesReportHelper salesReportHelper = new SalesReportHelper(printDataSet, myDBSetting);
            salesReportHelper.GenerateSummary1(docKeys, "SO", reportOptionDataTable.Rows[0]["GroupBy"].ToString());

            // This relation is created after GenerateSummary1, because it needs the "Item Code
            // Analysis by Group ID" table to be present by then. It uses the GroupID column that
            // every listing master query selects.
            DataRelation masterItemDetailRelation = new DataRelation("MasterItemDetailRelation",
                printDataSet.Tables["Master"].Columns["GroupID"], printDataSet.Tables["Item Code Analysis by Group ID"].Columns["GroupID"], false);

            printDataSet.Relations.Add(masterItemDetailRelation);

            DataRelation masterDetailRelation = new DataRelation("MasterDetailRelation",
                printDataSet.Tables["Master"].Columns["DocKey"], printDataSet.Tables["Detail"].Columns["DocKey"], false);

            printDataSet.Relations.Add(masterDetailRelation);

            printDataSet.AddDefaultTables();
            return printDataSet;
        }

        /// <summary>
        /// Defaults the criteria before loading, so the loader gets a non-null criteria with its
        /// sort and group options.
        /// </summary>
        public object GetDocumentListingReportDataSource(long[] docKeys, SalesOrderReportingCriteria criteria, SalesOrderAdvanceCriteria advancedCriteria)
        {
            if (criteria == null) criteria = new SalesOrderReportingCriteria();
            DataSet dsReportData = LoadDocumentListingReportData(docKeys, criteria);
            return PreparingDocumentListingReportDataSet(dsReportData, docKeys, criteria, ListingStyleReportType, advancedCriteria);
        }

        /// <summary>
        /// The DocKeys of the sample master rows are passed on as the listing's keys. An empty
        /// advanced criteria is passed so the criteria table is present in the designer.
        /// </summary>
        internal object GetDocumentListingReportDesignerDataSource(SalesOrderReportingCriteria criteria)
        {
            DataSet dsReportData = LoadDocumentListingReportDesignerData();

            List<long> docKeys = new List<long>();

            foreach (DataRow dataRow in dsReportData.Tables["Master"].Rows)
            {
                docKeys.Add(Convert.ToInt64(dataRow["DocKey"]));
            }
            return PreparingDocumentListingReportDataSet(dsReportData, docKeys.ToArray(), criteria, ListingStyleReportType, new SalesOrderAdvanceCriteria(myDBSetting));
        }

        /// <summary>
        /// Loads the user's saved report options. A load that throws, or a saved object of another
        /// type, is ignored, and new default options are returned instead.
        /// </summary>
        public BasicReportOption GetBasicReportOption()
        {
            BasicReportOption reportOption = null;
            try
            {
                reportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("SalesOrderReportOption.setting");
            }
            catch { }
            if (reportOption == null)
            {
                reportOption = new BasicReportOption();
            }
            return reportOption;
        }


        /// <summary>
        /// Exports one document by report name. With checking on, the user needs the export right.
        /// When printed-document rights are enabled and the document has been printed before, a
        /// second right is required, and the denial message names the document number. A denial
        /// returns without exporting.
        /// </summary>
        public void ExportByReportName(long docKey, string fileName, ExportFormat exportFormat, string reportName)
        {
            if (myEnableChecking == true)
            {                  
                if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_SO_DOC_REPORT_EXPORT", true)) return;
                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                {
                    if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "SO", docKey) > 0)
                    {
                        string docNo = GetDocumentNo(docKey);
                        if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_SO_PRINTED_EXPORT", Localizer.GetString(InvoicingStringId.MSG_CannotPreviewPrintedDocument, docNo))) return;
                    }
                }
            }

            // The report info carries the localized title and the doc type SO; the data comes
            // through the single-document loader.
            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(SalesOrderString.SalesOrder, ""), "", "", "");
            reportInfo.DocType = "SO";
            ReportTool.ExportReportByName(reportName, GetReportDataSource(docKey), myDBSetting, GetBasicReportOption(), reportInfo, fileName, exportFormat);
        }

        /// <summary>
        /// Resolves DocNo to DocKey and exports. An unknown number does nothing; if several rows
        /// match, the first one is used.
        /// </summary>
        public void ExportByReportName(string docNo, string fileName, ExportFormat exportFormat, string reportName)
        {                       
            DataTable dt = myDBSetting.GetDataTable("SELECT DocKey FROM SO WHERE DocNo = ?", false, docNo);
            if (dt != null && dt.Rows.Count > 0)
                ExportByReportName(Convert.ToInt64(dt.Rows[0][0]), fileName, exportFormat, reportName);
        }

        /// <summary>
        /// Returning true then can print, false print cancelled.
        /// </summary>
        private bool CheckBeforePrint(ReportInfo reportInfo)
        {
            // Runs when the user prints from a preview. Tag holds the DocKeys set by BatchPreview,
            // and the first printed document the user may not print stops the whole print.
            if (myEnableChecking == true)
            {
                if ((reportInfo.Tag != null) && SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                {                    
                    foreach (long docKey in reportInfo.Tag as long[])
                    {
                        if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "SO", docKey) > 0)
                        {
                            string docNo = GetDocumentNo(docKey);
                            if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_SO_PRINTED_PRINT", null, Localizer.GetString(InvoicingStringId.MSG_CannotPrintPrintedDocument, docNo)))
                                return false;
                        }
                    }
                }                
            }
            return true;
        }

        /// <summary>
        /// Export counterpart of CheckBeforePrint, using the printed-export right and the export
        /// denial message.
        /// </summary>
        private bool CheckBeforeExport(ReportInfo reportInfo)
        {
            if (myEnableChecking == true)
            {
                if ((reportInfo.Tag != null) && SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                {
                    foreach (long docKey in reportInfo.Tag as long[])
                    {
                        if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "SO", docKey) > 0)
                        {
                            string docNo = GetDocumentNo(docKey);
                            if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_SO_PRINTED_EXPORT", null, Localizer.GetString(InvoicingStringId.MSG_CannotExportPrintedDocument, docNo)))
                                return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Previews several documents. It checks the preview right, then the printed-preview right
        /// for each already-printed document, returning at the first denial. The Tag and the two
        /// callbacks let the preview window check rights again when the user prints or exports from
        /// it.
        /// </summary>
        public void BatchPreview(long[] docKeys, bool useDefaultReport, bool showModal)
        {
            if (myEnableChecking == true)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_SO_DOC_REPORT_PREVIEW", true)) return;
                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                {
                    foreach (long docKey in docKeys)
                    {
                        if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "SO", docKey) > 0)
                        {
                            string docNo = GetDocumentNo(docKey);
                            if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_SO_PRINTED_PREVIEW", Localizer.GetString(InvoicingStringId.MSG_CannotPreviewPrintedDocument, docNo))) return;
                        }
                    }                    
                }
            }       

            // Null criteria gives the master no SortID and empty group columns.
            object reportDataSource = GetReportDataSource(docKeys, null);

            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(SalesOrderString.BatchPrintSalesOrder), "INV_SALES_SO_DOC_REPORT_PRINT",
                "INV_SALES_SO_DOC_REPORT_EXPORT", "");
            // Names SO as the table whose print counts are updated.
            reportInfo.UpdatePrintCountTableName = "SO";
            reportInfo.Tag = docKeys;
            reportInfo.CheckBeforePrintEvent += new CheckBeforeEventHandler(CheckBeforePrint);
            reportInfo.CheckBeforeExportEvent += new CheckBeforeEventHandler(CheckBeforeExport);
            ReportTool.PreviewReport(DocumentStyleReportType, reportDataSource, myDBSetting, useDefaultReport, showModal, GetBasicReportOption(), reportInfo);
        }

        public void BatchPreview(string[] docNos, bool useDefaultReport, bool showModal)
        {
            // Converts document numbers into keys through the List2 table function. Numbers with
            // no match are dropped, and with no match at all nothing is previewed. Keys follow the
            // query's row order, which without ORDER BY is not tied to the order of docNos.
            DataTable dt = myDBSetting.GetDataTable("SELECT DocKey FROM SO WHERE DocNo IN (SELECT * FROM List2(?))", false, StringHelper.ToList2String(docNos));
            if (dt != null && dt.Rows.Count > 0)
            {
                long[] docKeys = new long[dt.Rows.Count];

                for (int i = 0; i < dt.Rows.Count; ++i)
                {
                    docKeys[i] = Convert.ToInt64(dt.Rows[i][0]);
                }
                BatchPreview(docKeys, useDefaultReport, showModal);
            }
        }

        /// <summary>
        /// Prints several documents directly. The right checks run only when both AccessRight and
        /// the general policy are non-null; otherwise printing goes ahead with no check. No Tag or
        /// check callbacks are attached on this path.
        /// </summary>
        public void BatchPrint(long[] docKeys, bool useDefaultReport)
        {
            if (myEnableChecking == true)
            {
                if ((myUserAuthentication.AccessRight != null) && (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy != null))
                {
                    if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_SO_DOC_REPORT_PRINT", true)) return;
                    if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                    {
                        foreach (long docKey in docKeys)
                        {
                            if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "SO", docKey) > 0)
                            {
                                string docNo = GetDocumentNo(docKey);
                                if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_SO_PRINTED_PRINT", Localizer.GetString(InvoicingStringId.MSG_CannotPrintPrintedDocument, docNo))) return;
                            }
                        }
                    }
                }
            }
           

            object reportDataSource = GetReportDataSource(docKeys, null);

            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(SalesOrderString.BatchPrintSalesOrder),
                "INV_SALES_SO_DOC_REPORT_PRINT", "INV_SALES_SO_DOC_REPORT_EXPORT", "");
            reportInfo.UpdatePrintCountTableName = "SO";
            ReportTool.PrintReport(DocumentStyleReportType, reportDataSource, myDBSetting, useDefaultReport,
                GetBasicReportOption(), reportInfo);
        }

        /// <summary>
        /// Same number-to-key lookup as BatchPreview with document numbers, followed by the
        /// key-based print.
        /// </summary>
        public void BatchPrint(string[] docNos, bool useDefaultReport)
        {
            DataTable dt = myDBSetting.GetDataTable("SELECT DocKey FROM SO WHERE DocNo IN (SELECT * FROM List2(?))", false, StringHelper.ToList2String(docNos));
            if (dt != null && dt.Rows.Count > 0)
            {
                long[] docKeys = new long[dt.Rows.Count];

                for (int i = 0; i < dt.Rows.Count; ++i)
                {
                    docKeys[i] = Convert.ToInt64(dt.Rows[i][0]);
                }
                BatchPrint(docKeys, useDefaultReport);
            }
        }
        #endregion
      
    }
}
