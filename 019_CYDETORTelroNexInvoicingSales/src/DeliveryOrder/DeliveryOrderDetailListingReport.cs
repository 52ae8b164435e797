/*
 * Builds the data for a detail listing report of DO documents, with one row per DODTL line, and
 * fills the search grids from which those lines are picked. Create returns the SQL Server
 * subclass. Its two search methods fill the caller's "Master" table keyed by DtlKey, keep checked
 * rows across searches, and reset the cached key list. Print and Preview pass the chosen DtlKeys
 * to GetDetailListingReportDataSource, which loads header and detail rows with computed SortID and
 * GroupID columns and wraps them with a one-row "Report Option" table in a DocumentReportDataSet.
 * That data source is cached in the protected old* fields and reused while the key list and the
 * compared criteria stay unchanged.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.UDF;
using DevExpress.XtraReports.UI;
using System.Drawing;
using System.Drawing.Printing;
using System.Data.SqlClient;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Sales.DeliveryOrder
{
    /// <summary>
    /// The base class only caches state and prepares data; querying is left to the virtual methods
    /// that the nested SQL subclass overrides.
    /// </summary>
    public class DeliveryOrderDetailListingReport : DeliveryOrderCommand
    {
        /// <summary>
        /// Used both as the report style name passed to ReportTool and as the data name given to
        /// DocumentReportDataSet, so both must stay in step.
        /// </summary>
        public const string DetailListingReportStyle = "Delivery Order Detail Listing";

        /// <summary>
        /// Nested and derived from its outer class, so the internal constructor can be reached
        /// through Create while the class still sees the protected old* cache fields.
        /// </summary>
        public class DeliveryOrderDetailListingReportSQL : DeliveryOrderDetailListingReport
        {
            #region Construtors
            internal DeliveryOrderDetailListingReportSQL(DBSetting dbSetting)
                : base(dbSetting)
            {
            }

            #endregion Construtors

            /// <summary>
            /// Returns a DataSet whose "Master" table joins header columns (A) to detail columns
            /// (B) for exactly the DtlKeys listed in dtlKeys, plus one SortID column and four
            /// GroupID* columns chosen from the criteria.
            /// </summary>
            protected override DataSet LoadDetailListingReportData(string dtlKeys, DeliveryOrderDetailReportingCriteria criteria)
            {
                string sql = "";

                // With package details included, the detail side comes from the subquery built by
                // CreateViewDeliveryOrderDetailSqlString instead of vDeliveryOrderDetail.
                if (criteria.IncludeItemPackageDetail)
                {
                    string viewDtlString = CreateViewDeliveryOrderDetailSqlString();
                    // The appended "WHERE A.PackageDocKey IS NULL" sits inside the subquery, so
                    // its A is the DODTL alias there and not the outer vDeliveryOrder A; only this
                    // branch omits the ORDER BY B.DtlKey.
                    if (criteria.ExcludeItemPackageMaster)
                        sql = "Select A.*, B.* {0} {1} From vDeliveryOrder A Inner Join (" + viewDtlString + " WHERE A.PackageDocKey IS NULL) B On (A.DocKey = B.DocKey) Where B.DtlKey In (SELECT * FROM LIST(@DtlKeyList))";
                    else
                        sql = "Select A.*, B.* {0} {1} From vDeliveryOrder A Inner Join (" + viewDtlString + ") B On (A.DocKey = B.DocKey) Where B.DtlKey In (SELECT * FROM LIST(@DtlKeyList)) ORDER BY B.DtlKey";
                }
                else
                {
                    // The key list is sent as the single @DtlKeyList parameter and expanded by
                    // LIST in the query, so the keys are never spliced into the SQL text.
                    sql = "Select A.*, B.* {0} {1} From vDeliveryOrder A Inner Join vDeliveryOrderDetail B On (A.DocKey = B.DocKey) Where B.DtlKey In (SELECT * FROM LIST(@DtlKeyList))";
                }

                // The {0} and {1} placeholders in sql receive these fragments; each fragment
                // starts with a comma because it follows "A.*, B.*".
                string sortByQueryString = "";
                string groupByQueryString = "";
                // Every option yields a string-typed or plain SortID column; for Date, style 112
                // gives yyyymmdd text, so sorting the text also sorts by date. None falls back to
                // DocNo.
                if (criteria.SortBy == DetailListingSortByOption.None)
                    sortByQueryString = ",A.DocNo AS SortID";
                else if (criteria.SortBy == DetailListingSortByOption.Date)
                    sortByQueryString = ",convert(nvarchar(10),A.DocDate,112) AS SortID ";
                else if (criteria.SortBy == DetailListingSortByOption.DebtorCode)
                    sortByQueryString = ",A.DebtorCode AS SortID";
                else if (criteria.SortBy == DetailListingSortByOption.DebtorName)
                    sortByQueryString = ",A.DebtorName AS SortID";
                else if (criteria.SortBy == DetailListingSortByOption.DebtorType)
                    sortByQueryString = ",A.DebtorType AS SortID";
                else if (criteria.SortBy == DetailListingSortByOption.Agent)
                    sortByQueryString = ",A.SalesAgent AS SortID";
                else if (criteria.SortBy == DetailListingSortByOption.Area)
                    sortByQueryString = ",A.DebtorAreaCode AS SortID";
                else if (criteria.SortBy == DetailListingSortByOption.ItemCode)
                    sortByQueryString = ",B.ItemCode AS SortID";
                else if (criteria.SortBy == DetailListingSortByOption.ItemGroup)
                    sortByQueryString = ",B.ItemGroup AS SortID";
                else if (criteria.SortBy == DetailListingSortByOption.ItemType)
                    sortByQueryString = ",B.ItemType AS SortID";
                else if (criteria.SortBy == DetailListingSortByOption.Location)
                    sortByQueryString = ",B.Location AS SortID";
                else if (criteria.SortBy == DetailListingSortByOption.ProjectNo)
                    sortByQueryString = ",B.ProjNo AS SortID";
                else if (criteria.SortBy == DetailListingSortByOption.DepartmentNo)
                    sortByQueryString = ",B.DeptNo AS SortID";

                // Each branch yields the same four columns, GroupID, GroupIDName, GroupIDDisplay
                // and GroupIDDescription, so one report layout can bind to them; None supplies
                // empty strings rather than dropping the columns.
                if (criteria.GroupBy == DetailListingGroupByOption.None)
                    groupByQueryString = ",'' AS GroupID, '' AS GroupIDName, '' AS GroupIDDisplay, '' AS GroupIDDescription ";
                else if (criteria.GroupBy == DetailListingGroupByOption.DebtorCode)
                    groupByQueryString = ",A.DebtorCode AS GroupID, 'Debtor Code' AS GroupIDName, A.DebtorCode AS GroupIDDisplay, A.DebtorName AS GroupIDDescription ";
                else if (criteria.GroupBy == DetailListingGroupByOption.DebtorType)
                    groupByQueryString = ",A.DebtorType AS GroupID, 'Debtor Type' AS GroupIDName, A.DebtorType AS GroupIDDisplay, A.DebtorTypeDescription AS GroupIDDescription ";
                else if (criteria.GroupBy == DetailListingGroupByOption.Agent)
                    groupByQueryString = ",A.SalesAgent AS GroupID, 'Sales Agent' AS GroupIDName, A.SalesAgent AS GroupIDDisplay, A.SalesAgentDescription AS GroupIDDescription ";
                else if (criteria.GroupBy == DetailListingGroupByOption.Currency)
                    groupByQueryString = ",A.CurrencyCode AS GroupID, 'Currency Code' AS GroupIDName, A.CurrencyCode AS GroupIDDisplay, A.CurrencyWord AS GroupIDDescription ";
                else if (criteria.GroupBy == DetailListingGroupByOption.Area)
                    groupByQueryString = ",A.DebtorAreaCode AS GroupID, 'Area Code' AS GroupIDName, A.DebtorAreaCode AS GroupIDDisplay, A.DebtorAreaDescription AS GroupIDDescription ";
                else if (criteria.GroupBy == DetailListingGroupByOption.Date)
                    groupByQueryString = ",replace(convert(nvarchar(10),A.DocDate,23),'-','/') AS GroupID, 'Date' AS GroupIDName, replace(convert(nvarchar(10),A.DocDate,103) , '/', '') AS GroupIDDisplay, 'Group By ' + convert(nvarchar(10),A.DocDate,103) As GroupIDDescription ";
                else if (criteria.GroupBy == DetailListingGroupByOption.Month)
                    groupByQueryString = ",convert(nvarchar(6),A.DocDate,112) AS GroupID, 'Month' AS GroupIDName, DateName(mm,A.DocDate) + ' '+ cast(year(A.DocDate) as varchar(4)) AS GroupIDDisplay, 'Group By ' + DateName(mm,A.DocDate) + ' '+ cast(year(A.DocDate) as varchar(4)) AS GroupIDDescription ";
                else if (criteria.GroupBy == DetailListingGroupByOption.Year)
                    groupByQueryString = ",convert(nvarchar(4),A.DocDate,112) AS GroupID, 'Year' AS GroupIDName, convert(nvarchar(4),A.DocDate,112) AS GroupIDDisplay, 'Group By ' + convert(nvarchar(4),A.DocDate,112) AS GroupIDDescription ";
                else if (criteria.GroupBy == DetailListingGroupByOption.ItemCode)
                    groupByQueryString = ",B.ItemCode AS GroupID, 'Item Code' AS GroupIDName, B.ItemCode AS GroupIDDisplay, B.ItemDescription AS GroupIDDescription ";
                else if (criteria.GroupBy == DetailListingGroupByOption.ItemGroup)
                    groupByQueryString = ",B.ItemGroup AS GroupID, 'Item Group' AS GroupIDName, B.ItemGroup AS GroupIDDisplay, B.ItemGroupDescription AS GroupIDDescription ";
                else if (criteria.GroupBy == DetailListingGroupByOption.ItemType)
                    groupByQueryString = ",B.ItemType AS GroupID, 'Item Type' AS GroupIDName, B.ItemType AS GroupIDDisplay, B.ItemTypeDescription AS GroupIDDescription ";
                else if (criteria.GroupBy == DetailListingGroupByOption.Location)
                    groupByQueryString = ",B.Location AS GroupID, 'Location' AS GroupIDName, B.Location AS GroupIDDisplay, B.LocationDescription AS GroupIDDescription ";
                else if (criteria.GroupBy == DetailListingGroupByOption.ProjectNo)
                    groupByQueryString = ",B.ProjNo AS GroupID, 'Project No' AS GroupIDName, B.ProjNo AS GroupIDDisplay, B.ProjectDescription AS GroupIDDescription ";
                else if (criteria.GroupBy == DetailListingGroupByOption.DepartmentNo)
                    groupByQueryString = ",B.DeptNo AS GroupID, 'Department No' AS GroupIDName, B.DeptNo AS GroupIDDisplay, B.DeptDescription AS GroupIDDescription ";
                else if (criteria.GroupBy == DetailListingGroupByOption.TaxType)
                    groupByQueryString = ",B.TaxType AS GroupID, 'Tax Code' AS GroupIDName, B.TaxType AS GroupIDDisplay, B.TaxTypeDescription AS GroupIDDescription ";

                // Only two placeholders are filled, so any other brace in the composed text would
                // make string.Format fail.
                sql = string.Format(sql, sortByQueryString, groupByQueryString);

                DataSet dsReportData = new DataSet();
                // The third argument is passed as false in every load in this class.
                myDBSetting.LoadDataSet(dsReportData, "Master", sql, false,
                                        new SqlParameter("@DtlKeyList", dtlKeys));
                return dsReportData;
            }

            /// <summary>
            /// Supplies sample data for the report designer. It uses no key list and reads the
            /// package flags from static fields on FormDeliveryOrderPrintDetailListing instead of
            /// from a criteria object.
            /// </summary>
            protected override DataSet LoadDetailListingReportDesignerData()
            {
                string sql = "";

                if (FormDeliveryOrderPrintDetailListing.incItemPackageDetail)
                {
                    string viewDtlString = CreateViewDeliveryOrderDetailSqlString();
                    if (FormDeliveryOrderPrintDetailListing.excItemPackageMaster)
                        sql = "Select A.*, B.* {0} {1} From vDeliveryOrder A Inner Join (" + viewDtlString + " WHERE A.PackageDocKey IS NULL) B On (A.DocKey = B.DocKey)";
                    else
                        sql = "Select A.*, B.* {0} {1} From vDeliveryOrder A Inner Join (" + viewDtlString + ") B On (A.DocKey = B.DocKey) ORDER BY B.DtlKey";
                }
                else
                {
                    // The plain path limits the sample to the first 100 rows; the package paths
                    // have no limit.
                    sql = "Select TOP 100 A.*, B.* {0} {1} from vDeliveryOrder A inner join vDeliveryOrderDetail B on (A.DocKey = B.DocKey)";
                }

                // Fixed sort by date and group by debtor code, so the designer always sees
                // populated SortID and GroupID columns to bind to.
                string sortByQueryString = ",convert(nvarchar(10),A.DocDate,112) AS SortID ";
                string groupByQueryString = ",A.DebtorCode AS GroupID, 'Debtor Code' AS GroupIDName, A.DebtorCode AS GroupIDDisplay, A.DebtorName AS GroupIDDescription ";

                sql = string.Format(sql, sortByQueryString, groupByQueryString);

                DataSet dsReportData = new DataSet();
                myDBSetting.LoadDataSet(dsReportData, "Master", sql, false);
                return dsReportData;
            }

            /// <summary>
            /// Runs the advanced search into newDS.Tables["Master"], one row per DODTL line with
            /// header, debtor, branch, item, project, department and tax-type columns, and restores
            /// checked marks when results are kept.
            /// </summary>
            public override void DetailListingAdvanceSearch(DeliveryOrderAdvanceCriteria criteria, DataSet newDS, DeliveryOrderListingReportTypeOption reportTypeOption, string checkEditColumnName)
            {
                // Clearing the cached key list forces the next Print or Preview to reload, even
                // for the same keys.
                oldDtlKeyList = "";

                // Drops every relation in newDS, not only MasterDetailRelation, but only when that
                // named relation exists and can be removed, so later Clear and Fill calls on the
                // two tables are not bound by it.
                if (newDS.Relations.Contains("MasterDetailRelation")
                    && newDS.Relations.CanRemove(newDS.Relations["MasterDetailRelation"]))
                    newDS.Relations.Clear();

                DataTable masterTable = newDS.Tables["Master"];
                DataTable detailTable = newDS.Tables["Detail"];

                // UDF columns get a "DO" or "DODTL" prefix in their alias, so a header field and a
                // detail field with the same name stay distinct in the result.
                string udfHeaderString = "";

                UDFUtil udfHelp = new UDFUtil(myDBSetting);
                foreach (UDFColumn udfColumn in udfHelp.GetUDF("DO"))
                    udfHeaderString += " , DO." + udfColumn.FieldName + " AS DO" + udfColumn.FieldName + " ";

                foreach (UDFColumn udfColumn in udfHelp.GetUDF("DODTL"))
                    udfHeaderString += " , B." + udfColumn.FieldName + " AS DODTL" + udfColumn.FieldName + " ";

                SqlConnection myConnection = new SqlConnection(myDBSetting.ConnectionString);
                // The detail Description and Tax are re-aliased as DtlDescription and DtlTax, and
                // DtlTotalInTax is computed as SubTotalExTax + Tax; {0} receives the criteria's
                // WHERE text.
                string strSQL = " Select DO.*, B.Description AS DtlDescription, B.*, I.ItemType, I.ItemGroup, D.DebtorType, D.AreaCode, Branch.BranchName, Project.Description AS ProjDesc, Dept.Description AS DeptDesc, B.Tax AS DtlTax, B.SubTotalExTax + B.Tax AS DtlTotalInTax, TaxType.Description AS DtlTaxTypeDesc " + udfHeaderString + " From DO "
                                + " Inner Join DODTL B on DO.DocKey = B.DocKey "
                                + " Left Outer Join Debtor D On (DO.DebtorCode = D.AccNo) "
                                + " Left Outer Join Branch On (DO.BranchCode = Branch.BranchCode) AND (DO.DebtorCode = Branch.AccNo) "
                                + " Left Outer Join Item I On (B.ItemCode = I.ItemCode) "
                                + " LEFT OUTER JOIN Project On (B.ProjNo = Project.ProjNo) "
                                + " LEFT OUTER JOIN Dept On (B.DeptNo = Dept.DeptNo) "
                                + " LEFT OUTER JOIN TaxType On (B.TaxType = TaxType.TaxType) "
                                + " Where {0} ";

                try
                {
                    SqlDataAdapter myDataAdapter = null;

                    SqlCommand myCommand = new SqlCommand();
                    myCommand.Connection = myConnection;

                    // BuildSQL is given the same command that is executed later, and an empty
                    // result becomes "(1=1)", so the AND clauses appended below always follow a
                    // valid condition.
                    string whereSQL = criteria.BuildSQL(myCommand);
                    if (whereSQL == string.Empty)
                        whereSQL = "(1=1)";

                    strSQL = string.Format(strSQL, whereSQL);

                    // The agent filter and the per-user filter are appended only when they return
                    // text, each joined with AND to the existing condition.
                    string agentFilterSQL = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(myCommand, "DO.SalesAgent");
                    if (agentFilterSQL != "")
                        strSQL = strSQL + " and " + agentFilterSQL;

                    string viewFilterByUserSQL = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "DO");
                    if (viewFilterByUserSQL.Length > 0)
                        strSQL = strSQL + " AND " + viewFilterByUserSQL;

                    myCommand.CommandText = strSQL;
                    // Search timeout comes from the general settings rather than the command's
                    // default.
                    myCommand.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
                    myDataAdapter = new SqlDataAdapter(myCommand);

                    long[] checkedDtlKeys = null;
                    // Without KeepSearchResult both tables are emptied; with it, the DtlKeys of
                    // rows whose check column is true are saved before the fill so the marks can
                    // be set again afterward.
                    if (!criteria.KeepSearchResult)
                    {
                        newDS.Tables["Detail"].Clear();
                        newDS.Tables["Master"].Clear();
                    }
                    else
                    {
                        if (checkEditColumnName.Length > 0 && masterTable.Rows.Count > 0)
                        {
                            // Select takes a filter expression, so checkEditColumnName must name a
                            // boolean column in masterTable.
                            DataRow[] checkedMasterRows = masterTable.Select(string.Format("{0} = true", checkEditColumnName));
                            checkedDtlKeys = new long[checkedMasterRows.Length];

                            for (int i = 0; i < checkedMasterRows.Length; i++) 
                                checkedDtlKeys[i] = CYDETOR.Data.Convert.ToInt64(checkedMasterRows[i]["DtlKey"]);
                        }
                    }
                    // The connection is never opened here; Fill opens a closed connection and
                    // closes it again after reading.
                    myDataAdapter.Fill(masterTable);

                    // DtlKey becomes the primary key on the first fill, which lets later fills
                    // match rows by key and lets Rows.Find below locate saved checked rows.
                    if (masterTable.PrimaryKey.Length == 0)
                        masterTable.PrimaryKey = new DataColumn[] { masterTable.Columns["DtlKey"] };

                    // Saved keys that no longer come back from the query are skipped, because Find
                    // returns null for them.
                    if (checkedDtlKeys != null)
                    {
                        foreach (long checkedDtlKey in checkedDtlKeys)
                        {
                            DataRow masterRow = masterTable.Rows.Find(checkedDtlKey);
                            if (masterRow != null)
                                masterRow[checkEditColumnName] = true;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A SqlException goes to DataError.HandleSqlException and is rethrown if that
                    // call returns; a ConstraintException ends the method quietly, keeping
                    // whatever rows were filled; any other exception is rethrown.
                    if (ex is SqlException)
                        DataError.HandleSqlException((SqlException)ex);

                    if (ex is ConstraintException)
                        return;

                    throw;
                }
                finally
                {
                    // Close and Dispose run on every path, including the early return after a
                    // ConstraintException.
                    if (myConnection != null)
                    {
                        myConnection.Close();
                        myConnection.Dispose();
                    }
                }
            }

            /// <summary>
            /// Runs the basic search. columnName is a comma-separated list of grid column names,
            /// which is translated into a SELECT list before the query fills
            /// newDS.Tables["Master"].
            /// </summary>
            public override void DetailListingBasicSearch(DeliveryOrderDetailReportingCriteria criteria, string columnName, DataSet newDS, string chkEditColumnName)
            {
                oldDtlKeyList = "";

                if (newDS.Relations.Contains("MasterDetailRelation")
                    && newDS.Relations.CanRemove(newDS.Relations["MasterDetailRelation"]))
                    newDS.Relations.Clear();

                DataTable masterTable = newDS.Tables["Master"];
                DataTable detailTable = newDS.Tables["Detail"];

                // The fixed part of the select list always includes DODTL.DtlKey, which the
                // primary key and the checked-row restore depend on, plus the joined debtor, item
                // and branch columns.
                string strSQL = " SELECT {0}, DO.ShipVia, DO.ShipInfo, D.DebtorType, D.AreaCode, DODTL.DtlKey, I.ItemGroup, I.ItemType, Branch.BranchName FROM DO "
                                + " INNER JOIN DODTL ON DO.DocKey = DODTL.DocKey "
                                + " LEFT OUTER JOIN Debtor D ON (DO.DebtorCode = D.AccNo) "
                                + " LEFT OUTER JOIN Branch ON (DO.BranchCode = Branch.BranchCode) AND (DO.DebtorCode = Branch.AccNo) "
                                + " LEFT OUTER JOIN Item I ON (DODTL.ItemCode = I.ItemCode) "
                                + " LEFT OUTER JOIN Project On (DODTL.ProjNo = Project.ProjNo) "
                                + " LEFT OUTER JOIN Dept On (DODTL.DeptNo = Dept.DeptNo) "
                                + " LEFT OUTER JOIN TaxType On (DODTL.TaxType = TaxType.TaxType) "
                                + " WHERE {1}";

                // Each name is trimmed and mapped: listed detail fields become DODTL columns or
                // special expressions, UDF names keep their prefixed aliases, and anything else
                // becomes a DO column. For "DocNo, ItemCode, DtlTax, DebtorType" the result is
                // "DO.DocNo,DODTL.ItemCode,DODTL.Tax as DtlTax", because DebtorType is already in
                // the fixed list.
                string[] DtlColumns = columnName.Split(',');
                columnName = string.Empty;
                string[] detailTableFields = new string[] {
                                "ItemCode", "Location", "DtlDescription", "FurtherDescription", "YourPONo", "YourPODate", "EstimatedDeliveryDate", "DeliveryDate", "ProjNo",
                                "DeptNo", "UOM","Qty", "Rate", "SmallestQty", "TransferedQty", "FOCQty", "BatchNo", "SerialNoList", "FOCTransferedQty", "UnitPrice", "Discount", "DiscountAmt", "TaxType", "TaxRate", 
                                "DtlTax", "SubTotal", "LocalSubTotal", "DtlTransferable", "ProjDesc", "DeptDesc", "SubTotalExTax", "DtlTotalInTax", "DtlTaxTypeDesc"
                };
                bool isMatch = false;

                foreach (string fieldItem in DtlColumns)
                {
                    string tmpString = fieldItem.Trim();
                    isMatch = false;
                    foreach (string item in detailTableFields)
                    {
                        if (item == tmpString)
                        {
                            isMatch = true;
                            // These names have no DODTL column of the same name and are mapped to
                            // aliased expressions; replacing the whole trimmed name leaves only
                            // the replacement text.
                            if (item == "DtlDescription")
                            {
                                columnName += tmpString.Replace(tmpString, "DODTL.Description as " + tmpString + ",");
                                break;
                            }
                            else if (item == "DtlTax")
                            {
                                columnName += tmpString.Replace(tmpString, "DODTL.Tax as " + tmpString + ",");
                                break;
                            }
                            else if (item == "DtlTransferable")
                            {
                                columnName += tmpString.Replace(tmpString, "DODTL.Transferable as " + tmpString + ",");
                                break;
                            }
                            else if (item == "ProjDesc")
                            {
                                columnName += tmpString.Replace(tmpString, "Project.Description as " + tmpString + ",");
                                break;
                            }
                            else if (item == "DeptDesc")
                            {
                                columnName += tmpString.Replace(tmpString, "Dept.Description as " + tmpString + ",");
                                break;
                            }
                            else if (item == "DtlTotalInTax")
                            {
                                columnName += tmpString.Replace(tmpString, "DODTL.SubTotalExTax + DODTL.Tax as " + tmpString + ",");
                                break;
                            }
                            else if (item == "DtlTaxTypeDesc")
                            {
                                columnName += tmpString.Replace(tmpString, "TaxType.Description as " + tmpString + ",");
                                break;
                            }
                            else
                            {
                                columnName += tmpString.Replace(tmpString, "DODTL." + tmpString + ",");
                                break;
                            }
                        }
                    }

                    // A new UDFUtil is created and both UDF lists are read again for every
                    // requested column.
                    UDFUtil udfHelp = new UDFUtil(myDBSetting);
                    foreach (UDFColumn udfColumn in udfHelp.GetUDF("DO"))
                    {
                        if ("DO" + udfColumn.FieldName == fieldItem.Trim())
                        {
                            columnName = columnName + "DO." + udfColumn.FieldName + " AS DO" + udfColumn.FieldName + ",";
                            isMatch = true;
                            break;
                        }
                    }
                    foreach (UDFColumn udfColumn in udfHelp.GetUDF("DODTL"))
                    {
                        if ("DODTL" + udfColumn.FieldName == fieldItem.Trim())
                        {
                            columnName = columnName + "DODTL." + udfColumn.FieldName + " AS DODTL" + udfColumn.FieldName + ",";
                            isMatch = true;
                            break;
                        }
                    }

                    // AreaCode, DebtorType, ItemGroup, ItemType and BranchName are left out
                    // because the fixed select list already supplies them from the joined tables.
                    if (!isMatch && tmpString != "AreaCode" && tmpString != "DebtorType"
                        && tmpString != "ItemGroup" && tmpString != "ItemType" && tmpString != "BranchName")
                        columnName += tmpString.Replace(tmpString, "DO." + tmpString + ",");
                }

                // Every mapped entry ends in a comma, so only the last one is trimmed.
                if (columnName.EndsWith(","))
                    columnName = columnName.Remove(columnName.Length - 1, 1);
                columnName = columnName.Trim();

                string myCommandTextStr = string.Empty;

                // Create new SQL connection
                SqlConnection connection = new SqlConnection(myDBSetting.ConnectionString);
                try
                {
                    // Create SQL Command
                    SqlCommand myCommand = new SqlCommand();
                    myCommand.Connection = connection;

                    // An empty WHERE from GetWhereSQL is replaced by "(1=1)" so the appended AND
                    // clauses stay valid.
                    string whereStr = GetWhereSQL(criteria, myCommand);
                    if (whereStr == string.Empty)
                        myCommandTextStr = string.Format(strSQL, columnName, "(1=1)");
                    else
                        myCommandTextStr = string.Format(strSQL, columnName, whereStr);

                    string agentFilterSQL = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(myCommand, "DO.SalesAgent");
                    if (agentFilterSQL != string.Empty)
                        myCommandTextStr = myCommandTextStr + " AND " + agentFilterSQL;

                    string viewFilterByUserSQL = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "DO");
                    if (viewFilterByUserSQL.Length > 0)
                        myCommandTextStr = myCommandTextStr + " AND " + viewFilterByUserSQL;

                    // Without package details, both package child lines and lines with a parent
                    // detail are excluded; with package details but without package masters, only
                    // lines with a PackageDocKey are excluded.
                    if (!criteria.IncludeItemPackageDetail)
                        myCommandTextStr += " AND DODTL.PackageDocKey IS NULL AND DODTL.ParentDtlKey IS NULL";
                    else if (criteria.ExcludeItemPackageMaster)
                        myCommandTextStr += " AND DODTL.PackageDocKey IS NULL";

                    // Use SqlDataAdapter to get the List
                    myCommand.CommandText = myCommandTextStr;
                    myCommand.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
                    SqlDataAdapter myDataAdapter = new SqlDataAdapter(myCommand);

                    long[] checkedDtlKeys = null;
                    // Same keep-or-clear handling as the advanced search: checked DtlKeys are
                    // saved before the fill and marked again after it.
                    if (!criteria.KeepSearchResult)
                    {
                        detailTable.Clear();
                        masterTable.Clear();
                    }
                    else
                    {
                        if (chkEditColumnName.Length > 0 && masterTable.Rows.Count > 0)
                        {
                            DataRow[] checkedMasterRows = masterTable.Select(string.Format("{0} = true", chkEditColumnName));
                            checkedDtlKeys = new long[checkedMasterRows.Length];

                            for (int i = 0; i < checkedMasterRows.Length; i++)
                                checkedDtlKeys[i] = CYDETOR.Data.Convert.ToInt64(checkedMasterRows[i]["DtlKey"]);
                        }
                    }

                    // Opened explicitly, so Fill leaves it open and the finally block closes it.
                    connection.Open();
                    myDataAdapter.Fill(masterTable);

                    if (masterTable.PrimaryKey.Length == 0)
                        masterTable.PrimaryKey = new DataColumn[] { masterTable.Columns["DtlKey"] };

                    // The grid view sorts by DocNo only for SortBy None; every other sort option
                    // sorts the view by DocDate.
                    if (criteria.SortBy == DetailListingSortByOption.None)
                        masterTable.DefaultView.Sort = "DocNo";
                    else
                        masterTable.DefaultView.Sort = "DocDate";

                    if (checkedDtlKeys != null)
                    {
                        foreach (long DtlKey in checkedDtlKeys)
                        {
                            DataRow masterRow = masterTable.Rows.Find(DtlKey);
                            if (masterRow != null)
                                masterRow[chkEditColumnName] = true;
                        }
                    }
                }
                catch (SqlException ex)
                {
                    // Only SqlException is caught here, and it is not rethrown; other exceptions
                    // propagate after the finally block.
                    DataError.HandleSqlException(ex);
                }
                finally
                {
                    connection.Close();
                    connection.Dispose();
                }
            }

            /// <summary>
            /// Joins the fourteen filters added below with AND, since MatchAll is true, and then
            /// appends a Cancelled condition. It returns an empty string only when no filter
            /// produces SQL and all documents are requested.
            /// </summary>
            protected string GetWhereSQL(DeliveryOrderDetailReportingCriteria reportingCriteria, SqlCommand cmd)
            {
                string whereStr = "";
                
                SearchCriteria searchCriteria = new SearchCriteria();
                searchCriteria.AddFilter(reportingCriteria.DateFilter);
                searchCriteria.AddFilter(reportingCriteria.AgentFilter);
                searchCriteria.AddFilter(reportingCriteria.CurrencyFilter);
                searchCriteria.AddFilter(reportingCriteria.DebtorFilter);
                searchCriteria.AddFilter(reportingCriteria.DocumentFilter);
                searchCriteria.AddFilter(reportingCriteria.AreaFilter);
                searchCriteria.AddFilter(reportingCriteria.DebtorTypeFilter);
                searchCriteria.AddFilter(reportingCriteria.ItemCodeFilter);
                searchCriteria.AddFilter(reportingCriteria.ItemGroupFilter);
                searchCriteria.AddFilter(reportingCriteria.ItemTypeFilter);
                searchCriteria.AddFilter(reportingCriteria.LocationFilter);
                searchCriteria.AddFilter(reportingCriteria.ProjecNoFilter);
                searchCriteria.AddFilter(reportingCriteria.DeptNoFilter);
                searchCriteria.AddFilter(reportingCriteria.DeliveryDateFilter);
                searchCriteria.MatchAll = true;
                string wherestr = searchCriteria.BuildSQL(cmd);
                if (wherestr.Length > 0)
                    whereStr = wherestr;

                // UnCancelled adds Cancelled = 'F', Cancelled adds Cancelled = 'T', and any other
                // option adds nothing, with an And prefix only when a condition already exists.
                if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.UnCancelled)
                {
                    if (whereStr.Length > 0)
                        whereStr += " And DO.Cancelled = 'F' ";
                    else
                        whereStr = " DO.Cancelled = 'F' ";
                }
                else if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.Cancelled)
                {
                    if (whereStr.Length > 0)
                        whereStr += " And DO.Cancelled = 'T' ";
                    else
                        whereStr = " DO.Cancelled = 'T' ";
                }

                return whereStr;
            }

            /// <summary>
            /// Returns a SELECT over DODTL aliased A, used as a subquery by both data loaders. It
            /// joins item, location, project, department, UOM, stock and batch balances, batch and
            /// tax-type views, and appends the DODTL UDF columns.
            /// </summary>
            protected string CreateViewDeliveryOrderDetailSqlString()
            {
                string udfSQLHeader = new UDFUtil(myDBSetting).GetUDFSQLColumns("A", "DODTL");

                // UnitPriceAfterDiscount divides SubTotal by Qty, falling back to SubTotal when
                // Qty is 0 (SubTotal 90 with Qty 3 gives 30). SubTotalWithTax treats a null Tax or
                // SubTotal as 0. Both BalQty columns are renamed to avoid a clash.
                return 
                "SELECT A.DtlKey, A.DocKey, A.Seq, A.Numbering, A.MainItem, A.Description, A.FurtherDescription, " +
                "A.Qty, A.SmallestQty, A.TransferedQty, A.UnitPrice, A.SmallestUnitPrice, A.Discount, A.DiscountAmt, A.UserUOM, A.PrintOut, " +
                "A.FullTransferOption, CASE WHEN A.Qty = 0 THEN A.SubTotal ELSE A.SubTotal / A.Qty END AS UnitPriceAfterDiscount, J.*, "+ 
                "A.Tax, A.LocalTax, A.SubTotal, A.LocalSubTotal, A.SubTotalExTax, A.Transferable, A.CalcByPercent, A.AddToSubTotal, " +
                "A.YourPONo, A.YourPODate, A.DeliveryDate, A.EstimatedDeliveryDate, A.FOCQty, A.FOCTransferedQty, " +
                "A.FromDocType, A.FromDocNo, A.FromDocDtlKey, A.Indent, A.DtlType, A.Rate, A.PackageDocKey, A.FontStyle, COALESCE(A.Tax,0)+COALESCE(A.SubTotal,0) AS SubTotalWithTax, A.SerialNoList, "   +
                "B.*, C.*, D.*, E.*, F.*, G.BalQty AS LocationBalQty, H.BalQty AS BatchBalQty, I.* " + udfSQLHeader +
                "FROM DODTL A "+ 
                "LEFT OUTER JOIN vItem B ON (A.ItemCode=B.ItemCode) "+ 
                "LEFT OUTER JOIN vLocation C ON (A.Location=C.Location) "+ 
                "LEFT OUTER JOIN vProject D ON (A.ProjNo=D.ProjNo) "+ 
                "LEFT OUTER JOIN vDept E ON (A.DeptNo=E.DeptNo) "+ 
                "LEFT OUTER JOIN vItemUOM F ON (A.ItemCode=F.UOMItemCode AND A.UOM=F.UOM) "+ 
                "LEFT OUTER JOIN ItemBalQty G ON (A.ItemCode=G.ItemCode AND A.UOM=G.UOM AND A.Location=G.Location) "+ 
                "LEFT OUTER JOIN ItemBatchBalQty H ON (A.ItemCode=H.ItemCode AND A.UOM=H.UOM AND A.Location=H.Location AND A.BatchNo=H.BatchNo) "+ 
                "LEFT OUTER JOIN vItemBatch I ON (A.ItemCode=I.BatchItemCode AND A.BatchNo=I.BatchNo) " +
                "LEFT OUTER JOIN vTaxType J ON (A.TaxType=J.TaxType)";
            }
        }

        #region Private Variable

        /// <summary>
        /// The old* fields hold the inputs of the last report load; Print and Preview compare
        /// against them to decide whether oldDataSource can be reused.
        /// </summary>
        protected DetailListingGroupByOption oldGroupBy;
        protected DetailListingSortByOption oldSortBy;
        protected bool oldShowCriteria;
        protected bool oldIncItemPackageDetail = false;
        protected bool oldExcItemPackageMaster = false;
        /// <summary>
        /// Holds the last prepared DocumentReportDataSet after the first load.
        /// </summary>
        protected object oldDataSource = new object();
        /// <summary>
        /// Reset to empty by both searches, so a new search always forces the next report call to
        /// reload.
        /// </summary>
        protected string oldDtlKeyList = "";

        #endregion Private variable

        #region Construtors

        internal DeliveryOrderDetailListingReport(DBSetting dbSetting)
            : base(dbSetting)
        {
        }
		
        #endregion Construtors

        #region Public static methods

        /// <summary>
        /// Factory: SQL Server settings get the SQL subclass; for any other server type
        /// ThrowServerTypeNotSupportedException is called, and null is returned if that call comes
        /// back.
        /// </summary>
        public static DeliveryOrderDetailListingReport Create(DBSetting dbSetting)
        {
            DeliveryOrderDetailListingReport command = null;

            if (dbSetting.ServerType == DBServerType.SQL)
            {
                command = new DeliveryOrderDetailListingReportSQL(dbSetting);
            }

            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }

            return command;
        }

        #endregion

        #region Public instance methods

        /// <summary>
        /// The base versions return null or do nothing; only the SQL subclass produces data.
        /// </summary>
        protected virtual DataSet LoadDetailListingReportData(string dtlKeys, DeliveryOrderDetailReportingCriteria criteria)
        {
            return null;
        }

        protected virtual DataSet LoadDetailListingReportDesignerData()
        {
            return null;
        }

        public virtual void DetailListingBasicSearch(DeliveryOrderDetailReportingCriteria criteria, string columnName, DataSet newDS, string chkEditColumnName)
        {

        }

        public virtual void DetailListingAdvanceSearch(DeliveryOrderAdvanceCriteria criteria, DataSet newDS, DeliveryOrderListingReportTypeOption reportTypeOption, string checkEditColumnName)
        {
        }

        /// <summary>
        /// Rebuilds the data source only when the key list, group, sort, show-criteria flag or
        /// either package flag differ from the cached values; changes to other criteria members
        /// alone reuse the cached data.
        /// </summary>
        public void PrintDetailListingReport(string dtlKeys, DeliveryOrderDetailReportingCriteria criteria, bool isDefaultReport)
        {
            if (string.Compare(oldDtlKeyList, dtlKeys) != 0
                || oldGroupBy != criteria.GroupBy
                || oldSortBy != criteria.SortBy
                || oldShowCriteria != criteria.IsShowCriteria
                || oldIncItemPackageDetail != criteria.IncludeItemPackageDetail
                || oldExcItemPackageMaster != criteria.ExcludeItemPackageMaster)
            {
                oldDataSource = GetDetailListingReportDataSource(dtlKeys, criteria);
                oldDtlKeyList = dtlKeys;
                oldGroupBy = criteria.GroupBy;
                oldSortBy = criteria.SortBy;
                oldShowCriteria = criteria.IsShowCriteria;
                oldIncItemPackageDetail = criteria.IncludeItemPackageDetail;
                oldExcItemPackageMaster = criteria.ExcludeItemPackageMaster;
            }

            // The title is localized; ReadableText describes the criteria for the report.
            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(DeliveryOrderString.DeliveryOrderDetailListing), "INV_SALES_DO_DTLLIST_REPORT_PRINT", "INV_SALES_DO_DTLLIST_REPORT_EXPORT", criteria.ReadableText);
            ReportTool.PrintReport(DetailListingReportStyle, oldDataSource, myDBSetting, isDefaultReport, base.ReportOption,reportInfo);
        }


        /// <summary>
        /// Same caching rule as PrintDetailListingReport, but the cached data source goes to
        /// ReportTool.PreviewReport instead of PrintReport.
        /// </summary>
        public void PreviewDetailListingReport(string dtlKeys, DeliveryOrderDetailReportingCriteria criteria, bool isDefaultReport)
        {
            if (string.Compare(oldDtlKeyList, dtlKeys) != 0 || oldGroupBy != criteria.GroupBy || oldSortBy != criteria.SortBy || oldShowCriteria != criteria.IsShowCriteria || oldIncItemPackageDetail != criteria.IncludeItemPackageDetail || oldExcItemPackageMaster != criteria.ExcludeItemPackageMaster)
            {
                oldDataSource = GetDetailListingReportDataSource(dtlKeys, criteria);
                oldDtlKeyList = dtlKeys;
                oldGroupBy = criteria.GroupBy;
                oldSortBy = criteria.SortBy;
                oldShowCriteria = criteria.IsShowCriteria;
                oldIncItemPackageDetail = criteria.IncludeItemPackageDetail;
                oldExcItemPackageMaster = criteria.ExcludeItemPackageMaster;
            }

            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(DeliveryOrderString.DeliveryOrderDetailListing), "INV_SALES_DO_DTLLIST_REPORT_PRINT", "INV_SALES_DO_DTLLIST_REPORT_EXPORT", criteria.ReadableText);
            ReportTool.PreviewReport(DetailListingReportStyle, oldDataSource, myDBSetting, isDefaultReport, false, base.ReportOption, reportInfo);
        }

        #endregion Public instance methods

        #region private methods
        /// <summary>
        /// Moves the first table of dsReportData into a new DocumentReportDataSet and adds a
        /// one-row "Report Option" table describing the criteria, plus the default tables.
        /// </summary>
        private DocumentReportDataSet PreparingDetailListingReportDataSet(DataSet dsReportData, DeliveryOrderDetailReportingCriteria criteria, string dataName)
        {
            DocumentReportDataSet reportDataSet = new DocumentReportDataSet(myDBSetting, dataName, "Delivery Order Master");

            // The table must be removed from its old DataSet before Add, because a DataTable can
            // belong to only one DataSet at a time.
            DataTable masterTable = dsReportData.Tables[0];
            dsReportData.Tables.Remove(masterTable);
            reportDataSet.Tables.Add(masterTable);


            DataTable reportOptionTable = new DataTable("Report Option");
            reportOptionTable.Columns.Add("Criteria", typeof(string));
            reportOptionTable.Columns.Add("ShowCriteria", typeof(string));
            reportOptionTable.Columns.Add("GroupBy", typeof(string));
            reportOptionTable.Columns.Add("SortBy", typeof(string));
            reportOptionTable.Columns.Add("FromDate", typeof(DateTime));
            reportOptionTable.Columns.Add("ToDate", typeof(DateTime));
            reportOptionTable.Columns.Add("DocumentFilterTypeString", typeof(string));
            reportOptionTable.Columns.Add("DebtorFilterTypeString", typeof(string));
            reportOptionTable.Columns.Add("DebtorTypeFilterTypeString", typeof(string));
            reportOptionTable.Columns.Add("SalesAgentFilterTypeString", typeof(string));
            reportOptionTable.Columns.Add("CurrencyFilterTypeString", typeof(string));
            reportOptionTable.Columns.Add("AreaFilterTypeString", typeof(string));
            reportOptionTable.Columns.Add("SalesLocationFilterTypeString", typeof(string));
            reportOptionTable.Columns.Add("CancelledStatus", typeof(string));

            // The designer path passes null, so a default criteria object supplies the option
            // values.
            if (criteria == null)
                criteria = new DeliveryOrderDetailReportingCriteria();

            DataRow reportOptionRow = reportOptionTable.NewRow();
            reportOptionRow["Criteria"] = criteria.ReadableText;
            reportOptionRow["ShowCriteria"] = criteria.IsShowCriteria ? "Yes" : "No";
            reportOptionRow["GroupBy"] = criteria.GroupBy;
            reportOptionRow["SortBy"] = criteria.SortBy;
            // An empty From becomes DateTime.MinValue and an empty To becomes DateTime.MaxValue; a
            // non-range date filter gets the full MinValue to MaxValue span.
            if (criteria.DateFilter.Type == FilterType.Range)
            {
                if (criteria.DateFilter.From == null || criteria.DateFilter.From.ToString().Length == 0)
                    reportOptionRow["FromDate"] = DateTime.MinValue;
                else
                    reportOptionRow["FromDate"] = (DateTime)criteria.DateFilter.From;

                if (criteria.DateFilter.To == null || criteria.DateFilter.To.ToString().Length == 0)
                    reportOptionRow["ToDate"] = DateTime.MaxValue;
                else
                    reportOptionRow["ToDate"] = (DateTime)criteria.DateFilter.To;
            }
            else
            {
                reportOptionRow["FromDate"] = DateTime.MinValue;
                reportOptionRow["ToDate"] = DateTime.MaxValue;
            }
            reportOptionRow["DocumentFilterTypeString"] = criteria.DocumentFilter.ToFilterTypeString();
            reportOptionRow["DebtorFilterTypeString"] = criteria.DebtorFilter.ToFilterTypeString();
            reportOptionRow["DebtorTypeFilterTypeString"] = criteria.DebtorTypeFilter.ToFilterTypeString();
            reportOptionRow["SalesAgentFilterTypeString"] = criteria.AgentFilter.ToFilterTypeString();
            reportOptionRow["CurrencyFilterTypeString"] = criteria.CurrencyFilter.ToFilterTypeString();
            reportOptionRow["AreaFilterTypeString"] = criteria.AreaFilter.ToFilterTypeString();
            reportOptionRow["SalesLocationFilterTypeString"] = criteria.SalesLocationFilter.ToFilterTypeString();
            // All maps to "Show All", Cancelled to "Show Cancelled", and any other value to "Show
            // Uncancelled".
            if (criteria.IsPrintCancelled == CancelledDocumentOption.All)
                reportOptionRow["CancelledStatus"] = "Show All";
            else if (criteria.IsPrintCancelled == CancelledDocumentOption.Cancelled)
                reportOptionRow["CancelledStatus"] = "Show Cancelled";
            else
                reportOptionRow["CancelledStatus"] = "Show Uncancelled";
            reportOptionTable.Rows.Add(reportOptionRow);

            reportDataSet.Tables.Add(reportOptionTable);
            reportDataSet.AddDefaultTables();

            return reportDataSet;
       }
        #endregion private methods

        #region protected method

        /// <summary>
        /// Loads the rows for dtlKeys through the overridden loader and wraps them for the report;
        /// Print and Preview call this when their cache is stale.
        /// </summary>
        public object GetDetailListingReportDataSource(string dtlKeys, DeliveryOrderDetailReportingCriteria criteria)
        {
            DataSet dsReportData = LoadDetailListingReportData(dtlKeys, criteria);

            return PreparingDetailListingReportDataSet(dsReportData, criteria, DetailListingReportStyle);
        }
        
        /// <summary>
        /// Designer counterpart: uses the sample loader and null criteria, so the option row holds
        /// default values.
        /// </summary>
        public object GetDetailListingReportDesignerDataSource()
        {
            DataSet dsReportData = LoadDetailListingReportDesignerData();

            return PreparingDetailListingReportDataSet(dsReportData, null, DetailListingReportStyle);
        }

        #endregion protected method
    }
}
