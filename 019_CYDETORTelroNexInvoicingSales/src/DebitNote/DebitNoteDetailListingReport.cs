/*
 * Builds and runs the SQL behind a debit note detail listing: grid searches that fill a caller's
 * dataset, and report loads that are wrapped with a one-row report-option table and handed to
 * ReportTool to print or preview. Create returns the SQL Server subclass, which overrides the
 * virtual loaders and searches declared on the outer class. Both searches fill the caller's
 * "Master" table keyed by DtlKey, re-tick previously checked rows when results are kept, and clear
 * the cached key list. Print and preview reuse the cached data source until the key list or one of
 * five criteria settings changes.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.PlugIn;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Invoicing.Sales.Invoice;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.Invoicing.Sales.DebitNote
{
    /// <summary>
    /// Holds the cached report inputs and the print/preview flow; the data access lives in virtual
    /// members that the nested SQL subclass overrides.
    /// </summary>
    public class DebitNoteDetailListingReport : DebitNoteCommand
    {
        /// <summary>
        /// Serves both as the report style name passed to ReportTool and as the data name of the
        /// report dataset built by GetDetailListingReportDataSource.
        /// </summary>
        public const string DetailListingReportStyle = "Debit Note Detail Listing";

        /// <summary>
        /// SQL Server implementation; Create returns this type when the server type is SQL.
        /// </summary>
        public class DebitNoteDetailListingReportSQL : DebitNoteDetailListingReport
        {
            /// <summary>
            /// Internal, so callers obtain instances through the outer class's Create factory.
            /// </summary>
            internal DebitNoteDetailListingReportSQL(DBSetting dbSetting)
                : base(dbSetting)
            { }

            protected override DataSet LoadDetailListingReportData(string dtlKeys, DebitNoteDetailReportingCriteria criteria)
            {
                string strSQL = "";
                // With package detail included, the detail side is the inline query from
                // CreateViewDebitNoteDetailSqlString rather than the vDebitNoteDetail view.
                if (criteria.IncludeItemPackageDetail)
                {
                    string SQL = CreateViewDebitNoteDetailSqlString();
                    if (criteria.ExcludeItemPackageMaster)
                    {
                        // The appended WHERE goes at the end of the inline query, so A there is
                        // the DNDTL alias inside it. Detail rows that carry a PackageDocKey are
                        // dropped before the join.
                        strSQL = "Select A.*, B.* {0} {1} From vDebitNote A Inner Join (" + SQL + " WHERE A.PackageDocKey IS NULL) B On (A.DocKey = B.DocKey) Where B.DtlKey In (SELECT * FROM LIST(@DtlKeyList))";
                    }
                    else
                    {
                        // Only this branch orders by DtlKey in SQL; the other two leave row order
                        // to the database and the report's SortID.
                        strSQL = "Select A.*, B.* {0} {1} From vDebitNote A Inner Join (" + SQL + ") B On (A.DocKey = B.DocKey) Where B.DtlKey In (SELECT * FROM LIST(@DtlKeyList)) ORDER BY B.DtlKey";
                    }
                }
                else
                {
                    // Without package detail the prebuilt vDebitNoteDetail view is joined
                    // directly.
                    strSQL = "Select A.*, B.* {0} {1} From vDebitNote A Inner Join vDebitNoteDetail B On (A.DocKey = B.DocKey) Where B.DtlKey In (SELECT * FROM LIST(@DtlKeyList))";
                }
                // Both stay empty unless a branch below matches. An unmatched SortBy therefore
                // produces no SortID column at all, while GroupBy None still adds the group
                // columns as empty strings.
                string sortColumn = "";
                string groupColumn = "";

                // Date sorting uses convert style 112, which gives yyyymmdd text, so sorting the
                // text also sorts by date.
                if (criteria.SortBy == DetailListingSortByOption.DocumentNo) 
                { sortColumn = ",A.DocNo AS SortID"; } 
                else if (criteria.SortBy == DetailListingSortByOption.Date) 
                { sortColumn = ",convert(nvarchar(10),A.DocDate,112) AS SortID "; } 
                else if (criteria.SortBy == DetailListingSortByOption.DebtorCode) 
                { sortColumn = ",A.DebtorCode AS SortID"; } 
                else if (criteria.SortBy == DetailListingSortByOption.DebtorName) 
                { sortColumn = ",A.DebtorName AS SortID"; } 
                else if (criteria.SortBy == DetailListingSortByOption.DebtorType) 
                { sortColumn = ",A.DebtorType AS SortID"; } 
                else if (criteria.SortBy == DetailListingSortByOption.Agent) 
                { sortColumn = ",A.SalesAgent AS SortID"; } 
                else if (criteria.SortBy == DetailListingSortByOption.Area) 
                { sortColumn = ",A.DebtorAreaCode AS SortID"; } 
                else if (criteria.SortBy == DetailListingSortByOption.ItemCode) 
                { sortColumn = ",B.ItemCode AS SortID"; } 
                else if (criteria.SortBy == DetailListingSortByOption.ItemGroup) 
                { sortColumn = ",B.ItemGroup AS SortID"; } 
                else if (criteria.SortBy == DetailListingSortByOption.ItemType) 
                { sortColumn = ",B.ItemType AS SortID"; } 
                else if (criteria.SortBy == DetailListingSortByOption.Location) 
                { sortColumn = ",B.Location AS SortID"; } 
                else if (criteria.SortBy == DetailListingSortByOption.ProjectNo) 
                { sortColumn = ",B.ProjNo AS SortID"; } 
                else if (criteria.SortBy == DetailListingSortByOption.DepartmentNo) 
                { sortColumn = ",B.DeptNo AS SortID"; } 

                // The None case still emits all four group columns as empty strings, so a report
                // layout that reads GroupID and its companions finds them in every grouping mode.
                if (criteria.GroupBy == DetailListingGroupByOption.None)
                { groupColumn = ",'' AS GroupID, '' AS GroupIDName, '' AS GroupIDDisplay, '' AS GroupIDDescription "; }
                else if (criteria.GroupBy == DetailListingGroupByOption.DebtorCode)
                {
                    // Every grouping fills the same four aliases: GroupID is the key, GroupIDName
                    // a fixed label, GroupIDDisplay the shown value, and GroupIDDescription the
                    // descriptive text.
                    groupColumn = ",A.DebtorCode AS GroupID, 'Debtor Code' AS GroupIDName, A.DebtorCode AS GroupIDDisplay, A.DebtorName AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.DebtorType)
                {
                    groupColumn = ",A.DebtorType AS GroupID, 'Debtor Type' AS GroupIDName, A.DebtorType AS GroupIDDisplay, A.DebtorTypeDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.Agent)
                {
                    groupColumn = ",A.SalesAgent AS GroupID, 'Sales Agent' AS GroupIDName, A.SalesAgent AS GroupIDDisplay, A.SalesAgentDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.Currency)
                {
                    groupColumn = ",A.CurrencyCode AS GroupID, 'Currency Code' AS GroupIDName, A.CurrencyCode AS GroupIDDisplay, A.CurrencyWord AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.Area)
                {
                    groupColumn = ",A.DebtorAreaCode AS GroupID, 'Area Code' AS GroupIDName, A.DebtorAreaCode AS GroupIDDisplay, A.DebtorAreaDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.Date)
                {
                    // Style 23 gives yyyy-mm-dd, which becomes yyyy/mm/dd for the key. Style 103
                    // gives dd/mm/yyyy; removing the slashes leaves ddmmyyyy for display, and the
                    // description keeps the slashed form after 'Group By '.
                    groupColumn = ",replace(convert(nvarchar(10),A.DocDate,23),'-','/') AS GroupID, 'Date' AS GroupIDName, replace(convert(nvarchar(10),A.DocDate,103) , '/', '') AS GroupIDDisplay, 'Group By ' + convert(nvarchar(10),A.DocDate,103) As GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.Month)
                {
                    // Truncating style 112 to six characters keeps yyyymm as a month key that
                    // sorts in order. The display is the month name followed by the four-digit
                    // year.
                    groupColumn = ",convert(nvarchar(6),A.DocDate,112) AS GroupID, 'Month' AS GroupIDName, DateName(mm,A.DocDate) + ' '+ cast(year(A.DocDate) as varchar(4)) AS GroupIDDisplay, 'Group By ' + DateName(mm,A.DocDate) + ' '+ cast(year(A.DocDate) as varchar(4)) AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.Year)
                {
                    // Truncating style 112 to four characters leaves only the year, which is used
                    // for the key, the display and the description.
                    groupColumn = ",convert(nvarchar(4),A.DocDate,112) AS GroupID, 'Year' AS GroupIDName, convert(nvarchar(4),A.DocDate,112) AS GroupIDDisplay, 'Group By ' + convert(nvarchar(4),A.DocDate,112) AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.ItemCode)
                {
                    groupColumn = ",B.ItemCode AS GroupID, 'Item Code' AS GroupIDName, B.ItemCode AS GroupIDDisplay, B.ItemDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.ItemGroup)
                {
                    groupColumn = ",B.ItemGroup AS GroupID, 'Item Group' AS GroupIDName, B.ItemGroup AS GroupIDDisplay, B.ItemGroupDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.ItemType)
                {
                    groupColumn = ",B.ItemType AS GroupID, 'Item Type' AS GroupIDName, B.ItemType AS GroupIDDisplay, B.ItemTypeDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.Location)
                {
                    groupColumn = ",B.Location AS GroupID, 'Location' AS GroupIDName, B.Location AS GroupIDDisplay, B.LocationDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.ProjectNo)
                {
                    groupColumn = ",B.ProjNo AS GroupID, 'Project No' AS GroupIDName, B.ProjNo AS GroupIDDisplay, B.ProjectDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.DepartmentNo)
                {
                    groupColumn = ",B.DeptNo AS GroupID, 'Department No' AS GroupIDName, B.DeptNo AS GroupIDDisplay, B.DeptDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DetailListingGroupByOption.TaxType)
                {
                    // The key is TaxType, but the fixed label reads 'Tax Code'.
                    groupColumn = ",B.TaxType AS GroupID, 'Tax Code' AS GroupIDName, B.TaxType AS GroupIDDisplay, B.TaxTypeDescription AS GroupIDDescription ";
                }
                // The package-detail inline query was concatenated into strSQL before this call,
                // so its text also passes through String.Format along with the two placeholders.
                strSQL = String.Format(strSQL, sortColumn, groupColumn);
                DataSet ds = new DataSet();

                // The only SQL parameter is the key list; the sort and group fragments are fixed
                // strings chosen above, not user text.
                this.myDBSetting.LoadDataSet(ds, "Master", strSQL, false, new SqlParameter("@DtlKeyList", dtlKeys));
                
                return ds;
            }

            /// <summary>
            /// Supplies sample data for the report designer. It returns at most 100 rows, ignores
            /// any key list, and always sorts by date and groups by debtor code.
            /// </summary>
            protected override DataSet LoadDetailListingReportDesignerData()
            {
                string strSQL = "";
                // The package options come from static fields on FormDebitNotePrintDetailListing
                // rather than from a criteria object.
                if (FormDebitNotePrintDetailListing.incItemPackageDetail)
                {
                    string SQL = CreateViewDebitNoteDetailSqlString();
                    if (FormDebitNotePrintDetailListing.excItemPackageMaster)
                    {
                        strSQL = "Select TOP 100 A.*, B.* {0} {1} from vDebitNote A inner join (" + SQL + " WHERE A.PackageDocKey IS NULL) B on (A.DocKey = B.DocKey)";
                    }
                    else
                    {
                        strSQL = "Select TOP 100 A.*, B.* {0} {1} from vDebitNote A inner join (" + SQL + ") B on (A.DocKey = B.DocKey) ORDER BY B.DtlKey";
                    }
                }
                else
                {
                    strSQL = "Select TOP 100 A.*, B.* {0} {1} from vDebitNote A inner join vDebitNoteDetail B on (A.DocKey = B.DocKey)";
                }

                // These two fixed fragments match the Date sort and DebtorCode group produced by
                // LoadDetailListingReportData, so the designer sees the same columns a real print
                // gets.
                string sortColumn = ",convert(nvarchar(10),A.DocDate,112) AS SortID ";
                string groupColumn = ",A.DebtorCode AS GroupID, 'Debtor Code' AS GroupIDName, A.DebtorCode AS GroupIDDisplay, A.DebtorName AS GroupIDDescription ";
                strSQL = String.Format(strSQL, sortColumn, groupColumn);
                DataSet ds = new DataSet();

                this.myDBSetting.LoadDataSet(ds, "Master", strSQL, false);

                return ds;
            }

            /// <summary>
            /// Fills the caller's "Master" grid table from the advanced criteria. Every DN column,
            /// every DNDTL column and every user-defined field is selected, and the criteria's own
            /// SQL is combined with the sales-agent and per-user filters.
            /// </summary>
            public override void DetailListingAdvanceSearch(DebitNoteAdvanceCriteria criteria, DataSet newDS, DebitNoteListingReportTypeOption reportTypeOption, string checkEditColumnName)
            {
                // Clearing the cached key list makes the next print or preview differ from the
                // cache, so it reloads data instead of reusing the old source.
                oldDtlKeyList = "";
                // The master-detail relation is dropped before the tables are cleared or refilled,
                // and only when the collection reports it can be removed.
                if (newDS.Relations.Contains("MasterDetailRelation") && newDS.Relations.CanRemove(newDS.Relations["MasterDetailRelation"]))
                {
                    newDS.Relations.Clear();
                }
                DataTable dtMaster = newDS.Tables["Master"];
                DataTable dtDetail = newDS.Tables["Detail"];

                string udfColumns = "";
                UDFUtil m_UDFUtil = new UDFUtil(myDBSetting);
                // User-defined fields are aliased with their table name as a prefix, e.g. a header
                // field X becomes DNX and a detail field X becomes DNDTLX, so same-named fields on
                // the two tables do not collide.
                foreach (UDFColumn hColumn in m_UDFUtil.GetUDF("DN"))
                {
                    udfColumns = udfColumns + " , DN." + hColumn.FieldName + " AS DN" + hColumn.FieldName + " ";
                }
                foreach (UDFColumn hColumn in m_UDFUtil.GetUDF("DNDTL"))
                {
                    udfColumns = udfColumns + " , B." + hColumn.FieldName + " AS DNDTL" + hColumn.FieldName + " ";
                }

                // The connection is never opened here; SqlDataAdapter.Fill opens a closed
                // connection itself and closes it again afterwards.
                SqlConnection mysqlconn = new SqlConnection(myDBSetting.ConnectionString);


                // The detail's Description, Tax and the computed SubTotalExTax + Tax are also
                // selected under the aliases DtlDescription, DtlTax and DtlTotalInTax, so they are
                // not confused with the header columns of the same names.
                string strSQL = " Select DN.*, B.Description AS DtlDescription, B.*, I.ItemGroup, I.ItemType, D.DebtorType, D.AreaCode, Branch.BranchName, Project.Description AS ProjDesc, Dept.Description AS DeptDesc, B.Tax AS DtlTax, B.SubTotalExTax + B.Tax AS DtlTotalInTax, TaxType.Description AS DtlTaxTypeDesc " + udfColumns + " " +
                                " From DN " +
                                " Inner Join DNDTL B on DN.DocKey = B.DocKey " +
                                " Left Outer Join Debtor D On (DN.DebtorCode = D.AccNo) " +
                                " Left Outer Join Branch On (DN.BranchCode = Branch.BranchCode) AND (DN.DebtorCode = Branch.AccNo) " +
                                " Left Outer Join Item I On (B.ItemCode = I.ItemCode) " +
                                " LEFT OUTER JOIN Project On (B.ProjNo = Project.ProjNo) " +
                                " LEFT OUTER JOIN Dept On (B.DeptNo = Dept.DeptNo) " +
                                " LEFT OUTER JOIN TaxType On (B.TaxType = TaxType.TaxType) " +
                                " Where {0} ";
                try
                {
                    SqlDataAdapter mydataadapter = null;
                    SqlCommand mysqlcommand = new SqlCommand();
                    mysqlcommand.Connection = mysqlconn;
                    // BuildSQL adds its parameters to mysqlcommand, so this same command object
                    // must be the one that executes strSQL.
                    string whereClause = criteria.BuildSQL(mysqlcommand);
                    if (whereClause == String.Empty)
                    {

                        // A neutral condition keeps "Where {0}" valid and lets the agent and user
                        // filters below be joined on with AND.
                        whereClause = "(1=1)";
                    }
                    strSQL = String.Format(strSQL, whereClause);
                    // Restricts rows to the sales agents the current user is limited to; an empty
                    // result means no restriction applies.
                    string salesAgentFilter = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(mysqlcommand, "DN.SalesAgent");
                    if (salesAgentFilter != "")
                    {
                        strSQL += " and " + salesAgentFilter;
                    }
                    string userFilter = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "DN");
                    if (userFilter.Length > 0)
                    {
                        strSQL = strSQL + " AND " + userFilter;
                    }

                    mysqlcommand.CommandText = strSQL;
                    mysqlcommand.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
                    mydataadapter = new SqlDataAdapter(mysqlcommand);
                    // store all selected key
                    long[] selectedKey = null;
                    // 如果不保留之前的搜尋結果，則清除 dataTable Row
                    if (!criteria.KeepSearchResult)
                    {
                        // With KeepSearchResult off, both tables are emptied so only the new
                        // results remain.
                        newDS.Tables["Detail"].Clear();
                        newDS.Tables["Master"].Clear();
                    }
                    else if (checkEditColumnName.Length > 0 && dtMaster.Rows.Count > 0)
                    {
                        // Collects the DtlKey of every ticked row before the fill; e.g. a column
                        // named Check yields the filter "Check = true".
                        DataRow[] rows = dtMaster.Select(String.Format("{0} = true", checkEditColumnName));
                        selectedKey = new long[rows.Length];
                        for (int i = 0; i < rows.Length; i++)
                        {
                            selectedKey[i] = CYDETOR.Data.Convert.ToInt64(rows[i]["DtlKey"]);
                        }
                    }

                    // Fill loads the query results into the existing table. When the table already
                    // has a primary key, returned rows whose DtlKey matches an existing row update
                    // that row instead of being added again.
                    mydataadapter.Fill(dtMaster);
                    // The key is set only once, after the first fill creates the columns.
                    // Rows.Find below needs it, and it lets kept results merge by DtlKey.
                    if (dtMaster.PrimaryKey.Length == 0)
                    {
                        dtMaster.PrimaryKey = new DataColumn[] { dtMaster.Columns["DtlKey"] };
                    }
                    // Ticks again every remembered row that is still present after the fill; keys
                    // not found are skipped.
                    if (selectedKey != null)
                    {
                        foreach (long key in selectedKey)
                        {
                            DataRow row = dtMaster.Rows.Find(key);
                            if (row != null)
                            {
                                row[checkEditColumnName] = true;
                            }
                        }
                    }

                }
                catch (Exception ex)
                {
                    // A SqlException is first passed to DataError.HandleSqlException and then
                    // rethrown like any other error. Only a ConstraintException is swallowed, and
                    // it ends the method without rethrowing.
                    if (ex is SqlException)
                    {
                        DataError.HandleSqlException((SqlException)ex);
                    }
                    if (!(ex is ConstraintException))
                    {
                        throw;
                    }
                    return;
                }
                finally
                {
                    // Runs on every path, including the ConstraintException return.
                    if (mysqlconn != null)
                    {
                        mysqlconn.Close();
                        mysqlconn.Dispose();
                    }
                }

            
            }

            /// <summary>
            /// Fills the grid with only the columns the caller asks for. columnName is a
            /// comma-separated list of display column names, which is rewritten into qualified SQL
            /// expressions and placed at {0}; the criteria WHERE goes at {1}.
            /// </summary>
            public override void DetailListingBasicSearch(DebitNoteDetailReportingCriteria criteria, string columnName, DataSet newDS, string chkEditColumnName)
            {
                oldDtlKeyList = "";
                if (newDS.Relations.Contains("MasterDetailRelation") && newDS.Relations.CanRemove(newDS.Relations["MasterDetailRelation"]))
                {
                    newDS.Relations.Clear();
                }
                DataTable dtMaster = newDS.Tables["Master"];
                DataTable dtDetail = newDS.Tables["Detail"];
                string strSQL = " SELECT {0}, DN.MemberNo, D.DebtorType, D.AreaCode, DNDTL.DtlKey, I.ItemGroup, I.ItemType, E.Name, Branch.BranchName FROM DN " +
                                " INNER JOIN DNDTL ON DN.DocKey = DNDTL.DocKey " +
                                " LEFT OUTER JOIN Debtor D ON (DN.DebtorCode = D.AccNo) " +
                                " LEFT OUTER JOIN Branch ON (DN.BranchCode = Branch.BranchCode) AND (DN.DebtorCode = Branch.AccNo) " +
                                " LEFT OUTER JOIN Item I ON (DNDTL.ItemCode = I.ItemCode) " +
                                " LEFT OUTER JOIN Member E ON (DN.MemberNo = E.MemberNo) " +
                                " LEFT OUTER JOIN Project On (DNDTL.ProjNo = Project.ProjNo) " +
                                " LEFT OUTER JOIN Dept On (DNDTL.DeptNo = Dept.DeptNo) " +
                                " LEFT OUTER JOIN TaxType On (DNDTL.TaxType = TaxType.TaxType) " +
                                " WHERE {1}";
                // Each requested name is trimmed and checked in this order: the detail-column
                // list, header user fields, detail user fields, and finally the default header
                // table.
                string[] columnList = columnName.Split(',');
                columnName = string.Empty;
                // Names found in this list are taken from DNDTL or a joined detail table rather
                // than from DN.
                string[] detailColumnList = new string[] { "ItemCode", "Location", "DtlDescription", "FurtherDescription",
                    "ProjNo", "DeptNo", "UOM", "Qty", "Rate", "SmallestQty", "FOCQty", "UnitPrice",
                    "Discount","DiscountAmt","TaxType","TaxRate","BatchNo","SerialNoList","DtlTax",
                    "SubTotal","LocalSubTotal","ProjDesc","DeptDesc","SubTotalExTax", "DtlTotalInTax", "DtlTaxTypeDesc"
                    , "TariffCode"}; // placed columns in Detail Table
                bool found = false;
                foreach (string item in columnList)
                {
                    string itemName = item.Trim();
                    found = false;
                    foreach (string detailItemName in detailColumnList)
                    {
                        if (detailItemName == itemName)
                        {
                            found = true;
                            if (detailItemName == "DtlDescription")
                            {
                                // Replacing the whole name with a new string simply yields that
                                // string, here DNDTL.Description aliased back to the requested
                                // name.
                                columnName += itemName.Replace(itemName, "DNDTL.Description as " + itemName + ",");
                            }
                            else if (detailItemName == "DtlTax")
                            {
                                columnName += itemName.Replace(itemName, "DNDTL.Tax as " + itemName + ",");
                            }
                            else if (detailItemName == "ProjDesc")
                            {
                                columnName += itemName.Replace(itemName, "Project.Description as " + itemName + ",");
                            }
                            else if (detailItemName == "DeptDesc")
                            {
                                columnName += itemName.Replace(itemName, "Dept.Description as " + itemName + ",");
                            }
                            else if (detailItemName == "DtlTotalInTax")
                            {
                                // The computed tax-inclusive total is aliased so the grid column
                                // keeps its requested name.
                                columnName += itemName.Replace(itemName, "DNDTL.SubTotalExTax + DNDTL.Tax as " + itemName + ",");
                            }
                            else if (detailItemName == "DtlTaxTypeDesc")
                            {
                                columnName += itemName.Replace(itemName, "TaxType.Description as " + itemName + ",");
                            }
                            else
                            {
                                columnName += itemName.Replace(itemName, "DNDTL." + itemName + ",");
                            }
                            break;
                        }
                    }
                    // A name can match a detail column and also a user field. Each match appends
                    // its own expression, so the two lists are checked independently.
                    UDFUtil m_UDFUtil = new UDFUtil(myDBSetting);
                    foreach (UDFColumn hColumn in m_UDFUtil.GetUDF("DN"))
                    {
                        // Header user fields are requested as DN plus the field name, matching the
                        // aliases used by the advanced search.
                        if ("DN" + hColumn.FieldName == item.Trim())
                        {
                            columnName = columnName + "DN." + hColumn.FieldName + " AS DN" + hColumn.FieldName + ",";
                            found = true;
                            break;
                        }
                    }//end foreach
                    foreach (UDFColumn hColumn in m_UDFUtil.GetUDF("DNDTL"))
                    {
                        if ("DNDTL" + hColumn.FieldName == item.Trim())
                        {
                            columnName = columnName + "DNDTL." + hColumn.FieldName + " AS DNDTL" + hColumn.FieldName + ",";
                            found = true;
                            break;
                        }
                    }//end foreach

                    // Columns that belong to Master Table by default
                    if (!found
                        && itemName != "AreaCode"
                        && itemName != "DebtorType"
                        && itemName != "ItemGroup"
                        && itemName != "ItemType"
                        && itemName != "Name"
                        && itemName != "BranchName")
                    {
                        columnName += itemName.Replace(itemName, "DN." + itemName + ",");
                    }
                }
                // Example: "DocNo, ItemCode, DtlTax, DebtorType" becomes
                // "DN.DocNo,DNDTL.ItemCode,DNDTL.Tax as DtlTax," and then loses its trailing
                // comma. DebtorType adds nothing because the fixed select already has it.
                if (columnName.EndsWith(","))
                {
                    columnName = columnName.Remove(columnName.Length - 1, 1);
                }
                columnName = columnName.Trim();
                string criteriaWhere = string.Empty;

                SqlConnection mysqlconn = new SqlConnection(myDBSetting.ConnectionString);

                try
                {
                    SqlCommand mysqlcommand = new SqlCommand();
                    mysqlcommand.Connection = mysqlconn;

                    // GetWhereSQL adds its filter parameters to mysqlcommand, which is why the
                    // command is created before the SQL text is final.
                    string whereSQL = GetWhereSQL(criteria, mysqlcommand);
                    if (whereSQL == String.Empty)
                    {
                        criteriaWhere = String.Format(strSQL, columnName, "(1=1)");
                    }
                    else
                    {
                        criteriaWhere = String.Format(strSQL, columnName, whereSQL);
                    }
                    string salesAgentFilter = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(mysqlcommand, "DN.SalesAgent");
                    if (salesAgentFilter != string.Empty)
                    {
                        criteriaWhere = criteriaWhere + " AND " + salesAgentFilter;
                    }
                    string userFilter = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "DN");
                    if (userFilter.Length > 0)
                    {
                        criteriaWhere = criteriaWhere + " AND " + userFilter;
                    }
                    // Without package detail, both package component rows and child rows
                    // (ParentDtlKey set) are removed. With package detail but the master excluded,
                    // only rows carrying a PackageDocKey are removed.
                    if (criteria.IncludeItemPackageDetail == false)
                    {
                        criteriaWhere = criteriaWhere + " AND DNDTL.PackageDocKey IS NULL AND DNDTL.ParentDtlKey IS NULL";
                    }
                    else if (criteria.ExcludeItemPackageMaster == true)
                    {
                        criteriaWhere = criteriaWhere + " AND DNDTL.PackageDocKey IS NULL";
                    }

                    mysqlcommand.CommandText = criteriaWhere;
                    mysqlcommand.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
                    SqlDataAdapter mydataadapter = new SqlDataAdapter(mysqlcommand);
                    // store all selected key
                    long[] selectedKey = null;
                    // 如果不保留之前的搜尋結果，則清除 dataTable Row
                    if (!criteria.KeepSearchResult)
                    {
                        dtDetail.Clear();
                        dtMaster.Clear();
                    }
                    else if (chkEditColumnName.Length > 0 && dtMaster.Rows.Count > 0)
                    {
                        DataRow[] rows = dtMaster.Select(String.Format("{0} = true", chkEditColumnName));
                        selectedKey = new long[rows.Length];
                        for (int i = 0; i < rows.Length; i++)
                        {
                            selectedKey[i] = CYDETOR.Data.Convert.ToInt64(rows[i]["DtlKey"]);
                        }
                    }

                    // Opened explicitly here; Fill leaves an already open connection open, and the
                    // finally block closes it.
                    mysqlconn.Open();

                    mydataadapter.Fill(dtMaster);
                    if (dtMaster.PrimaryKey.Length == 0)
                    {
                        dtMaster.PrimaryKey = new DataColumn[] { dtMaster.Columns["DtlKey"] };
                    }
                    // Sorting is applied to the table's DefaultView after loading, not in SQL; an
                    // unmatched SortBy leaves the view's existing sort in place.
                    if (criteria.SortBy == DetailListingSortByOption.DocumentNo)
                    {
                        dtMaster.DefaultView.Sort = "DocNo";
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.Date)
                    {
                        dtMaster.DefaultView.Sort = "DocDate";
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.DebtorCode)
                    {
                        dtMaster.DefaultView.Sort = "DebtorCode";
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.DebtorName)
                    {
                        dtMaster.DefaultView.Sort = "DebtorName";
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.DebtorType)
                    {
                        dtMaster.DefaultView.Sort = "DebtorType";
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.Agent)
                    {
                        dtMaster.DefaultView.Sort = "SalesAgent";
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.Area)
                    {
                        // The Area option sorts by AreaCode, the column taken from the joined
                        // Debtor table.
                        dtMaster.DefaultView.Sort = "AreaCode";
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.ItemCode)
                    {
                        dtMaster.DefaultView.Sort = "ItemCode";
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.ItemGroup)
                    {
                        dtMaster.DefaultView.Sort = "ItemGroup";
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.ItemType)
                    {
                        dtMaster.DefaultView.Sort = "ItemType";
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.Location)
                    {
                        dtMaster.DefaultView.Sort = "Location";
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.ProjectNo)
                    {
                        dtMaster.DefaultView.Sort = "ProjNo";
                    }
                    else if (criteria.SortBy == DetailListingSortByOption.DepartmentNo)
                    {
                        dtMaster.DefaultView.Sort = "DeptNo";
                    }
                    if (selectedKey != null)
                    {
                        foreach (long key in selectedKey)
                        {
                            DataRow row = dtMaster.Rows.Find(key);
                            if (row != null)
                            {
                                row[chkEditColumnName] = true;
                            }
                        }
                    }

                }
                catch (SqlException ex)
                {
                    // SQL errors are passed to DataError.HandleSqlException and not rethrown from
                    // here; other exceptions propagate after the finally block.
                    CYDETOR.Data.DataError.HandleSqlException(ex);
                }
                finally
                {
                    mysqlconn.Close();
                    mysqlconn.Dispose();
                }		
            }

            /// <summary>
            /// Combines the basic criteria filters into one WHERE fragment, adding parameters to
            /// cmd, and appends the cancelled-status condition. It returns an empty string when no
            /// filter produces SQL and all documents are wanted.
            /// </summary>
            protected string GetWhereSQL(DebitNoteDetailReportingCriteria reportingCriteria, System.Data.SqlClient.SqlCommand cmd)
            {
                string strWhere = "";


                SearchCriteria criteria = new SearchCriteria();
                criteria.AddFilter(reportingCriteria.DateFilter);
                criteria.AddFilter(reportingCriteria.AgentFilter);
                criteria.AddFilter(reportingCriteria.CurrencyFilter);
                criteria.AddFilter(reportingCriteria.DebtorFilter);
                criteria.AddFilter(reportingCriteria.DocumentFilter);
                criteria.AddFilter(reportingCriteria.AreaFilter);
                criteria.AddFilter(reportingCriteria.DebtorTypeFilter);
                criteria.AddFilter(reportingCriteria.ItemCodeFilter);
                criteria.AddFilter(reportingCriteria.ItemGroupFilter);
                criteria.AddFilter(reportingCriteria.ItemTypeFilter);
                criteria.AddFilter(reportingCriteria.LocationFilter);
                criteria.AddFilter(reportingCriteria.ProjecNoFilter);
                criteria.AddFilter(reportingCriteria.DeptNoFilter);
                // MatchAll joins the individual filters with AND, so a row must satisfy every
                // filter that is set.
                criteria.MatchAll = true;
                string strFilter = criteria.BuildSQL(cmd);

                if (strFilter.Length > 0)
                {
                    strWhere = strFilter;
                }
                // UnCancelled adds Cancelled = 'F' and Cancelled adds 'T'; any other option, such
                // as All, adds no condition.
                if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.UnCancelled)
                {
                    if (strWhere.Length > 0)
                    { strWhere = strWhere + " And DN.Cancelled = 'F' "; }
                    else
                    { strWhere = " DN.Cancelled = 'F' "; }
                }
                else if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.Cancelled)
                {
                    if (strWhere.Length > 0)
                    { strWhere = strWhere + " And DN.Cancelled = 'T' "; }
                    else
                    { strWhere = " DN.Cancelled = 'T' "; }
                }

                return strWhere;
            }

            /// <summary>
            /// Builds the inline detail query used in place of vDebitNoteDetail when package detail
            /// is included. It ends after the last join without a WHERE, so callers can append
            /// "WHERE A.PackageDocKey IS NULL".
            /// </summary>
            protected string CreateViewDebitNoteDetailSqlString()
            {
                // User-defined DNDTL fields are added as extra columns read from alias A.
                string udfsql = new UDFUtil(this.myDBSetting).GetUDFSQLColumns("A", "DNDTL");

                // UnitPriceAfterDiscount divides SubTotal by Qty, e.g. 90 / 3 = 30; when Qty is 0
                // it returns SubTotal to avoid a divide by zero. SubTotalWithTax treats a null Tax
                // or SubTotal as 0.
                return "SELECT A.DtlKey, A.DocKey, A.Seq, A.Numbering, " +
                       "A.MainItem, A.Description, A.FurtherDescription, A.Qty, " +
                       "A.SmallestQty, A.UnitPrice, A.SmallestUnitPrice, A.Discount, " +
                       "A.DiscountAmt, A.UserUOM, A.PrintOut, CASE WHEN A.Qty = 0 THEN A.SubTotal ELSE A.SubTotal / A.Qty END AS UnitPriceAfterDiscount, J.*, A.TaxPermitNo, A.Tax, A.LocalTax, A.TaxableAmt, " +
                       "A.TaxAdjustment, A.LocalTaxAdjustment, A.SubTotal, A.LocalSubTotal, A.SubTotalExTax, A.CalcByPercent, A.AddToSubTotal, " +
                       "A.YourPONo, A.YourPODate, A.FOCQty, A.BonusPoint, A.AccNo, " +
                       "A.Indent, A.DtlType, A.Rate, A.PackageDocKey, A.FontStyle, " +
                       "COALESCE(A.Tax,0)+COALESCE(A.SubTotal,0) AS SubTotalWithTax, " +
                       "A.SerialNoList, " +
                       "B.*, C.*, D.*, E.*, F.*, G.BalQty AS LocationBalQty, H.BalQty AS BatchBalQty, I.* " + udfsql + 
                       "FROM DNDTL A " +
                       "LEFT OUTER JOIN vItem B ON (A.ItemCode=B.ItemCode) " +
                       "LEFT OUTER JOIN vLocation C ON (A.Location=C.Location) " +
                       "LEFT OUTER JOIN vProject D ON (A.ProjNo=D.ProjNo) " +
                       "LEFT OUTER JOIN vDept E ON (A.DeptNo=E.DeptNo) " +
                       "LEFT OUTER JOIN vItemUOM F ON (A.ItemCode=F.UOMItemCode AND A.UOM=F.UOM) " +
                       "LEFT OUTER JOIN ItemBalQty G ON (A.ItemCode=G.ItemCode AND A.UOM=G.UOM AND A.Location=G.Location) " +
                       "LEFT OUTER JOIN ItemBatchBalQty H ON (A.ItemCode=H.ItemCode AND A.UOM=H.UOM AND A.Location=H.Location AND A.BatchNo=H.BatchNo) " +
                       "LEFT OUTER JOIN vItemBatch I ON (A.ItemCode=I.BatchItemCode AND A.BatchNo=I.BatchNo) " +
                       "LEFT OUTER JOIN vTaxType J ON (A.TaxType=J.TaxType)";
            }
        }


        /// <summary>
        /// Internal; instances come from Create.
        /// </summary>
        internal DebitNoteDetailListingReport(DBSetting dbSetting)
            : base(dbSetting)
        {
        }

        /// <summary>
        /// Factory: only the SQL server type gets an instance. Any other server type is passed to
        /// ThrowServerTypeNotSupportedException and instance is never assigned.
        /// </summary>
        public static DebitNoteDetailListingReport Create(DBSetting dbSetting)
        {
            DebitNoteDetailListingReport instance = null;
            if (dbSetting.ServerType == DBServerType.SQL)
            {
                instance = new DebitNoteDetailListingReport.DebitNoteDetailListingReportSQL(dbSetting);
            }
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }
            return instance;
        }

        /// <summary>
        /// The old* fields record the inputs behind oldDataSource, and print and preview compare
        /// against them to decide whether to reload.
        /// </summary>
        protected DetailListingGroupByOption oldGroupBy;
        protected DetailListingSortByOption oldSortBy;
        protected bool oldShowCriteria;
        protected bool oldIncItemPackageDetail;
        protected bool oldExcItemPackageMaster;
        /// <summary>
        /// Holds the last built report data source and is passed unchanged to ReportTool while no
        /// compared input has changed.
        /// </summary>
        protected Object oldDataSource = new object();
        protected string oldDtlKeyList = "";

        /// <summary>
        /// Base default returns no data; the SQL subclass supplies the query.
        /// </summary>
        protected virtual DataSet LoadDetailListingReportData(string dtlKeys, DebitNoteDetailReportingCriteria criteria)
        {
            return null;
        }

        /// <summary>
        /// Base default returns no data; the SQL subclass supplies the designer sample query.
        /// </summary>
        protected virtual DataSet LoadDetailListingReportDesignerData()
        {
            return null;
        }

        /// <summary>
        /// No-op in the base; the SQL subclass overrides it.
        /// </summary>
        public virtual void DetailListingBasicSearch(DebitNoteDetailReportingCriteria criteria, string columnName, DataSet newDS, string chkEditColumnName)
        {
        }

        /// <summary>
        /// No-op in the base; the SQL subclass overrides it.
        /// </summary>
        public virtual void DetailListingAdvanceSearch(DebitNoteAdvanceCriteria criteria, DataSet newDS, DebitNoteListingReportTypeOption reportTypeOption, string checkEditColumnName)
        {
        }

        /// <summary>
        /// Reloads the data source only when the key list, GroupBy, SortBy, ShowCriteria or either
        /// package option differs from the cached values, and then prints. Other criteria such as
        /// date or debtor filters are not compared, so with the same keys and those settings the
        /// cached source is reused.
        /// </summary>
        public void PrintDetailListingReport(string dtlKeys, DebitNoteDetailReportingCriteria criteria, bool isDefaultReport)
        {
            if (string.Compare(oldDtlKeyList, dtlKeys) != 0
                || (oldGroupBy != criteria.GroupBy)
                || (oldSortBy != criteria.SortBy)
                || (oldShowCriteria != criteria.IsShowCriteria)
                || (oldIncItemPackageDetail != criteria.IncludeItemPackageDetail)
                || (oldExcItemPackageMaster != criteria.ExcludeItemPackageMaster))
            {
                this.oldDataSource = GetDetailListingReportDataSource(dtlKeys, criteria);
                oldDtlKeyList = dtlKeys;
                this.oldGroupBy = criteria.GroupBy;
                this.oldSortBy = criteria.SortBy;
                this.oldShowCriteria = criteria.IsShowCriteria;
                this.oldIncItemPackageDetail = criteria.IncludeItemPackageDetail;
                this.oldExcItemPackageMaster = criteria.ExcludeItemPackageMaster;
            }

            // ReportInfo receives the localized title, two fixed identifier strings and the
            // criteria's readable text. That text is read from the current criteria on each call,
            // even when the data is reused.
            ReportInfo info = new ReportInfo(Localizer.GetString(DebitNoteString.DebitNoteDetailListing), "INV_SALES_DN_DTLLIST_REPORT_PRINT", "INV_SALES_DN_DTLLIST_REPORT_EXPORT", criteria.ReadableText);
            ReportTool.PrintReport(DetailListingReportStyle, this.oldDataSource, myDBSetting, isDefaultReport, base.ReportOption, info);
        }

        /// <summary>
        /// Uses the same cache test as PrintDetailListingReport and then previews through
        /// ReportTool instead of printing.
        /// </summary>
        public void PreviewDetailListingReport(string dtlKeys, DebitNoteDetailReportingCriteria criteria, bool isDefaultReport)
        {
            if (string.Compare(oldDtlKeyList, dtlKeys) != 0
                || (oldGroupBy != criteria.GroupBy)
                || (oldSortBy != criteria.SortBy)
                || (oldShowCriteria != criteria.IsShowCriteria)
                || (oldIncItemPackageDetail != criteria.IncludeItemPackageDetail)
                || (oldExcItemPackageMaster != criteria.ExcludeItemPackageMaster))
            {
                this.oldDataSource = GetDetailListingReportDataSource(dtlKeys, criteria);
                oldDtlKeyList = dtlKeys;
                this.oldGroupBy = criteria.GroupBy;
                this.oldSortBy = criteria.SortBy;
                this.oldShowCriteria = criteria.IsShowCriteria;
                this.oldIncItemPackageDetail = criteria.IncludeItemPackageDetail;
                this.oldExcItemPackageMaster = criteria.ExcludeItemPackageMaster;
            }

            ReportInfo info = new ReportInfo(Localizer.GetString(DebitNoteString.DebitNoteDetailListing), "INV_SALES_DN_DTLLIST_REPORT_PRINT", "INV_SALES_DN_DTLLIST_REPORT_EXPORT", criteria.ReadableText);
            ReportTool.PreviewReport(DetailListingReportStyle, this.oldDataSource, myDBSetting, isDefaultReport, false, base.ReportOption, info);
        }

        /// <summary>
        /// Turns the loaded data into the report dataset. It moves the first loaded table in as the
        /// master, adds a one-row "Report Option" table describing the criteria, and finishes with
        /// AddDefaultTables.
        /// </summary>
        private DocumentReportDataSet PreparingDetailListingReportDataSet(DataSet dsReportData, DebitNoteDetailReportingCriteria criteria, string dataName)
        {
            DocumentReportDataSet ds = new DocumentReportDataSet(myDBSetting, dataName, "Debit Note Master");

            DataTable dtMaster = dsReportData.Tables[0];
            // A DataTable can belong to only one DataSet, so it is removed from the loaded set
            // before it is added to the report dataset.
            dsReportData.Tables.Remove(dtMaster);
            ds.Tables.Add(dtMaster);

            
            DataTable table = new DataTable("Report Option");
            table.Columns.Add("Criteria", typeof(string));
            table.Columns.Add("ShowCriteria", typeof(string));
            table.Columns.Add("GroupBy", typeof(string));
            table.Columns.Add("SortBy", typeof(string));
            table.Columns.Add("FromDate", typeof(DateTime));
            table.Columns.Add("ToDate", typeof(DateTime));
            table.Columns.Add("DocumentFilterTypeString", typeof(string));
            table.Columns.Add("DebtorFilterTypeString", typeof(string));
            table.Columns.Add("DebtorTypeFilterTypeString", typeof(string));
            table.Columns.Add("SalesAgentFilterTypeString", typeof(string));
            table.Columns.Add("CurrencyFilterTypeString", typeof(string));
            table.Columns.Add("AreaFilterTypeString", typeof(string));
            table.Columns.Add("SalesLocationFilterTypeString", typeof(string));
            table.Columns.Add("CancelledStatus", typeof(string));

            // The designer path passes null, so a default criteria object fills the option row.
            if (criteria == null)
            {
                criteria = new DebitNoteDetailReportingCriteria();
            }

            DataRow row = table.NewRow();
            row["Criteria"] = criteria.ReadableText;
            row["ShowCriteria"] = criteria.IsShowCriteria ? "Yes" : "No";
            row["GroupBy"] = criteria.GroupBy;
            row["SortBy"] = criteria.SortBy;

            // Only a Range date filter carries bounds; a missing or empty end becomes
            // DateTime.MinValue or MaxValue, so an open range still has a full span.
            if (criteria.DateFilter.Type == FilterType.Range)
            {
                if (criteria.DateFilter.From == null || criteria.DateFilter.From.ToString().Length == 0)
                {
                    row["FromDate"] = DateTime.MinValue;
                }
                else
                {
                    row["FromDate"] = (DateTime)criteria.DateFilter.From;
                }
                if (criteria.DateFilter.To == null || criteria.DateFilter.To.ToString().Length == 0)
                {
                    row["ToDate"] = DateTime.MaxValue;
                }
                else
                {
                    row["ToDate"] = (DateTime)criteria.DateFilter.To;
                }
            }
            else
            {
                row["FromDate"] = DateTime.MinValue;
                row["ToDate"] = DateTime.MaxValue;
            }
            row["DocumentFilterTypeString"] = criteria.DocumentFilter.ToFilterTypeString();
            row["DebtorFilterTypeString"] = criteria.DebtorFilter.ToFilterTypeString();
            row["DebtorTypeFilterTypeString"] = criteria.DebtorTypeFilter.ToFilterTypeString();
            row["SalesAgentFilterTypeString"] = criteria.AgentFilter.ToFilterTypeString();
            row["CurrencyFilterTypeString"] = criteria.CurrencyFilter.ToFilterTypeString();
            row["AreaFilterTypeString"] = criteria.AreaFilter.ToFilterTypeString();
            row["SalesLocationFilterTypeString"] = criteria.SalesLocationFilter.ToFilterTypeString();
            // All maps to "Show All" and Cancelled to "Show Cancelled"; every other option falls
            // to "Show Uncancelled".
            if (criteria.IsPrintCancelled == CancelledDocumentOption.All)
            {
                row["CancelledStatus"] = "Show All";
            }
            else if (criteria.IsPrintCancelled == CancelledDocumentOption.Cancelled)
            {
                row["CancelledStatus"] = "Show Cancelled";
            }
            else
            {
                row["CancelledStatus"] = "Show Uncancelled";
            }

            table.Rows.Add(row);
            ds.Tables.Add(table);

            // Called after both tables are in place.
            ds.AddDefaultTables();

            return ds;
        }

        /// <summary>
        /// Public entry that loads rows for the given keys and wraps them under the
        /// DetailListingReportStyle data name; print and preview call it when their cache is stale.
        /// </summary>
        public object GetDetailListingReportDataSource(string dtlKeys, DebitNoteDetailReportingCriteria criteria)
        {
            DataSet dsReportData = LoadDetailListingReportData(dtlKeys, criteria);
            return PreparingDetailListingReportDataSet(dsReportData, criteria, DetailListingReportStyle);
        }

        /// <summary>
        /// Designer entry: loads the sample rows and wraps them with default criteria under the
        /// data name "Debit Note Listing".
        /// </summary>
        public object GetDetailListingReportDesignerDataSource()
        {
            DataSet dsReportData = LoadDetailListingReportDesignerData();
            return PreparingDetailListingReportDataSet(dsReportData, null, "Debit Note Listing");
        }
    }
}
