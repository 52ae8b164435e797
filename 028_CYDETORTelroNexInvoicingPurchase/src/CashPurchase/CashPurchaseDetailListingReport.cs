/*
 * Builds the data behind the Cash Purchase detail listing report and drives its print and preview.
 * The nested SQL Server class runs two grid searches: a basic one built from a list of column
 * names, and an advanced one driven by criteria. Each search loads one row per cash purchase
 * detail line into the "Master" table of the caller's DataSet, keyed by DtlKey. The chosen DtlKeys
 * are then passed to the print or preview methods. Those methods load the rows again, adding sort
 * and group columns, and wrap them with a one-row report option table for ReportTool. The built
 * data source is cached in the old* fields and rebuilt only when the keys or report options
 * change; each search clears the cached key list so the next print reloads.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using CYDETOR.Data;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;
using Convert = CYDETOR.Data.Convert;
using DevExpress.XtraBars;
using CYDETOR.Localization;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.UDF;
using System.Text.RegularExpressions;
using System.Resources;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Inquiry;

namespace CYDETOR.TelroNex.Invoicing.Purchase.CashPurchase
{
    /// <summary>
    /// Base of the report, holding the cached print state and the template methods; its virtual
    /// loaders return null and its searches do nothing, so working instances come from Create,
    /// which builds the nested SQL subclass.
    /// </summary>
    public class CashPurchaseDetailListingReport : CashPurchaseCommand 
    {

        /// <summary>
        /// SQL Server implementation that fills the virtual hooks with T-SQL text assembled from
        /// the criteria and the user-defined field list.
        /// </summary>
        public class CashPurchaseDetailListingReportSQL : CashPurchaseDetailListingReport
        {
            internal CashPurchaseDetailListingReportSQL(DBSetting dbSetting)
                : base(dbSetting) { }

            /// <summary>
            /// Loads the selected detail lines joined to their vCashPurchase header A, keeping only
            /// rows whose B.DtlKey is in dtlKeys; {0} and {1} in each query shape receive the sort
            /// and group column fragments built below, and the result is one table named "Master".
            /// </summary>
            protected override DataSet LoadDetailListingReportData(string dtlKeys, CashPurchaseDetailReportingCriteria criteria)
            {
                string cmdText = "";

                // With package details included, B is the inline detail query from
                // CreateViewCashPurchaseDetailSqlString instead of the vCashPurchaseDetail view;
                // the appended WHERE is inside that subquery, where A is its CPDTL alias, so it
                // drops rows carrying a PackageDocKey before the join.
                if (criteria.IncludeItemPackageDetail)
                {
                    String subquery = CreateViewCashPurchaseDetailSqlString();
                    if (criteria.ExcludeItemPackageMaster)
                        cmdText = "Select A.*, B.* {0} {1} From vCashPurchase A Inner Join (" + subquery + " WHERE A.PackageDocKey IS NULL) B On (A.DocKey = B.DocKey) Where B.DtlKey In (SELECT * FROM LIST(@DtlKeyList))";
                    else
                        cmdText = "Select A.*, B.* {0} {1} From vCashPurchase A Inner Join (" + subquery + ") B On (A.DocKey = B.DocKey) Where B.DtlKey In (SELECT * FROM LIST(@DtlKeyList)) ORDER BY B.DtlKey";
                }
                else
                {
                    // Without package details, the plain vCashPurchaseDetail view supplies B.
                    cmdText = "Select A.*, B.* {0} {1} From vCashPurchase A Inner Join vCashPurchaseDetail B On (A.DocKey = B.DocKey) Where B.DtlKey In (SELECT * FROM LIST(@DtlKeyList))";

                }

                // Every fragment starts with a comma so it can follow B.* directly; if the sort
                // option matches none of the branches, sortByExp stays empty and the query simply
                // has no SortID column.
                string sortByExp = "";
                string groupByExp = "";

                if (DetailListingSortByOption.DocumentNo == criteria.SortBy)
                {
                    sortByExp = ",A.DocNo AS SortID";
                }
                else if (DetailListingSortByOption.Date == criteria.SortBy)
                {
                    // Style 112 renders the date as yyyymmdd text, so the SortID text sorts in
                    // date order.
                    sortByExp = ",convert(nvarchar(10),A.DocDate,112) AS SortID ";
                }
                else if (DetailListingSortByOption.CreditorCode == criteria.SortBy)
                {
                    sortByExp = ",A.CreditorCode AS SortID";
                }
                else if (DetailListingSortByOption.CreditorName == criteria.SortBy)
                {
                    sortByExp = ",A.CreditorName AS SortID";
                }
                else if (DetailListingSortByOption.CreditorType == criteria.SortBy)
                {
                    sortByExp = ",A.CreditorType AS SortID";
                }
                else if (DetailListingSortByOption.Agent == criteria.SortBy)
                {
                    sortByExp = ",A.PurchaseAgent AS SortID";
                }
                else if (DetailListingSortByOption.Area == criteria.SortBy)
                {
                    sortByExp = ",A.CreditorAreaCode AS SortID";
                }
                else if (DetailListingSortByOption.ItemCode == criteria.SortBy)
                {
                    sortByExp = ",B.ItemCode AS SortID";
                }
                else if (DetailListingSortByOption.ItemGroup == criteria.SortBy)
                {
                    sortByExp = ",B.ItemGroup AS SortID";
                }
                else if (DetailListingSortByOption.ItemType == criteria.SortBy)
                {
                    sortByExp = ",B.ItemType AS SortID";
                }
                else if (DetailListingSortByOption.Location == criteria.SortBy)
                {
                    sortByExp = ",B.Location AS SortID";
                }
                else if (DetailListingSortByOption.ProjectNo == criteria.SortBy)
                {
                    sortByExp = ",B.ProjNo AS SortID";
                }
                else if (DetailListingSortByOption.DepartmentNo == criteria.SortBy)
                {
                    sortByExp = ",B.DeptNo AS SortID";
                }

                // Each branch yields the same four columns, GroupID, GroupIDName, GroupIDDisplay
                // and GroupIDDescription; the final else fills them with empty strings so the
                // report layout finds them even when no grouping is chosen.
                if (DetailListingGroupByOption.CreditorCode == criteria.GroupBy)
                {
                    groupByExp = ",A.CreditorCode AS GroupID, 'Creditor Code' AS GroupIDName, A.CreditorCode AS GroupIDDisplay, A.CreditorName AS GroupIDDescription ";
                }
                else if (DetailListingGroupByOption.CreditorType == criteria.GroupBy)
                {
                    groupByExp = ",A.CreditorType AS GroupID, 'Creditor Type' AS GroupIDName, A.CreditorType AS GroupIDDisplay, A.CreditorTypeDescription AS GroupIDDescription ";
                }
                else if (DetailListingGroupByOption.Agent == criteria.GroupBy)
                {
                    groupByExp = ",A.PurchaseAgent AS GroupID, 'Purchase Agent' AS GroupIDName, A.PurchaseAgent AS GroupIDDisplay, A.PurchaseAgentDescription AS GroupIDDescription ";
                }
                else if (DetailListingGroupByOption.Currency == criteria.GroupBy)
                {
                    groupByExp = ",A.CurrencyCode AS GroupID, 'Currency Code' AS GroupIDName, A.CurrencyCode AS GroupIDDisplay, A.CurrencyWord AS GroupIDDescription ";
                }
                else if (DetailListingGroupByOption.Area == criteria.GroupBy)
                {
                    groupByExp = ",A.CreditorAreaCode AS GroupID, 'Area Code' AS GroupIDName, A.CreditorAreaCode AS GroupIDDisplay, A.CreditorAreaDescription AS GroupIDDescription ";
                }
                else if (DetailListingGroupByOption.Date == criteria.GroupBy)
                {
                    // GroupID uses style 23 (yyyy-mm-dd) with dashes turned into slashes, giving
                    // yyyy/mm/dd, which orders chronologically; the display uses style 103
                    // (dd/mm/yyyy) with the slashes removed, giving ddmmyyyy, and the description
                    // reads "Group By dd/mm/yyyy".
                    groupByExp = ",replace(convert(nvarchar(10),A.DocDate,23),'-','/') AS GroupID, 'Date' AS GroupIDName, replace(convert(nvarchar(10),A.DocDate,103) , '/', '') AS GroupIDDisplay, 'Group By ' + convert(nvarchar(10),A.DocDate,103) As GroupIDDescription ";
                }
                else if (DetailListingGroupByOption.Month == criteria.GroupBy)
                {
                    // nvarchar(6) cuts the style 112 text to yyyymm, so all documents of one month
                    // share a GroupID, while the display shows the month name followed by the
                    // four-digit year.
                    groupByExp = ",convert(nvarchar(6),A.DocDate,112) AS GroupID, 'Month' AS GroupIDName, DateName(mm,A.DocDate) + ' '+ cast(year(A.DocDate) as varchar(4)) AS GroupIDDisplay, 'Group By ' + DateName(mm,A.DocDate) + ' '+ cast(year(A.DocDate) as varchar(4)) AS GroupIDDescription ";
                }
                else if (DetailListingGroupByOption.Year == criteria.GroupBy)
                {
                    // nvarchar(4) keeps only the yyyy part of the style 112 text, so grouping is
                    // by calendar year.
                    groupByExp = ",convert(nvarchar(4),A.DocDate,112) AS GroupID, 'Year' AS GroupIDName, convert(nvarchar(4),A.DocDate,112) AS GroupIDDisplay, 'Group By ' + convert(nvarchar(4),A.DocDate,112) AS GroupIDDescription ";
                }
                else if (DetailListingGroupByOption.ItemCode == criteria.GroupBy)
                {
                    groupByExp = ",B.ItemCode AS GroupID, 'Item Code' AS GroupIDName, B.ItemCode AS GroupIDDisplay, B.ItemDescription AS GroupIDDescription ";
                }
                else if (DetailListingGroupByOption.ItemGroup == criteria.GroupBy)
                {
                    groupByExp = ",B.ItemGroup AS GroupID, 'Item Group' AS GroupIDName, B.ItemGroup AS GroupIDDisplay, B.ItemGroupDescription AS GroupIDDescription ";
                }
                else if (DetailListingGroupByOption.ItemType == criteria.GroupBy)
                {
                    groupByExp = ",B.ItemType AS GroupID, 'Item Type' AS GroupIDName, B.ItemType AS GroupIDDisplay, B.ItemTypeDescription AS GroupIDDescription ";
                }
                else if (DetailListingGroupByOption.Location == criteria.GroupBy)
                {
                    groupByExp = ",B.Location AS GroupID, 'Location' AS GroupIDName, B.Location AS GroupIDDisplay, B.LocationDescription AS GroupIDDescription ";
                }
                else if (DetailListingGroupByOption.ProjectNo == criteria.GroupBy)
                {
                    groupByExp = ",B.ProjNo AS GroupID, 'Project No' AS GroupIDName, B.ProjNo AS GroupIDDisplay, B.ProjectDescription AS GroupIDDescription ";
                }
                else if (DetailListingGroupByOption.DepartmentNo == criteria.GroupBy)
                {
                    groupByExp = ",B.DeptNo AS GroupID, 'Department No' AS GroupIDName, B.DeptNo AS GroupIDDisplay, B.DeptDescription AS GroupIDDescription ";
                }
                else if (DetailListingGroupByOption.TaxType == criteria.GroupBy)
                {
                    groupByExp = ",B.TaxType AS GroupID, 'Tax Code' AS GroupIDName, B.TaxType AS GroupIDDisplay, B.TaxTypeDescription AS GroupIDDescription ";
                }
                else
                {
                    groupByExp = ",'' AS GroupID, '' AS GroupIDName, '' AS GroupIDDisplay, '' AS GroupIDDescription ";
                }

                // The sort and group fragments are spliced into the text as SQL; only the DtlKey
                // list travels as a parameter.
                cmdText = String.Format(cmdText, sortByExp, groupByExp);

                DataSet ds = new DataSet();
                // The whole comma-separated key string goes in as the single @DtlKeyList parameter
                // and is expanded by the LIST function used in the IN clause.
                myDBSetting.LoadDataSet(ds, "Master", cmdText, false, 
                    new SqlParameter("@DtlKeyList", dtlKeys));

                return ds;
            }

            /// <summary>
            /// Supplies sample rows for the report designer: the same query shapes as above,
            /// switched by static flags on FormCashPurchasePrintDetailListing, limited to the
            /// details of whatever ten DocNo values Select Top 10 returns, with a fixed date sort
            /// and creditor-code grouping so the designer sees populated SortID and Group columns.
            /// </summary>
            protected override DataSet LoadDetailListingReportDesignerData()
            {
                string cmdText = "";

                if (FormCashPurchasePrintDetailListing.myIncItemPackageDetail)
                {
                    String subquery = CreateViewCashPurchaseDetailSqlString();
                    // Here the DocNo restriction sits in the inner join's ON clause; for an inner
                    // join that filters the same rows a WHERE would.
                    if (FormCashPurchasePrintDetailListing.myExcItemPackageMaster)
                        cmdText = "Select A.*, B.* {0} {1} from vCashPurchase A inner join (" + subquery + " WHERE A.PackageDocKey IS NULL) B on (A.DocKey = B.DocKey) AND A.DocNo In (Select Top 10 DocNo From vCashPurchase)";
                    else
                        cmdText = "Select A.*, B.* {0} {1} from vCashPurchase A inner join (" + subquery + ") B on (A.DocKey = B.DocKey) AND A.DocNo In (Select Top 10 DocNo From vCashPurchase) ORDER BY B.DtlKey";
                }
                else
                {
                    cmdText = "Select A.*, B.* {0} {1} from vCashPurchase A inner join vCashPurchaseDetail B on (A.DocKey = B.DocKey) AND A.DocNo In (Select Top 10 DocNo From vCashPurchase)";

                }

                string sortByExp = ",convert(nvarchar(10),A.DocDate,112) AS SortID ";

                string groupByExp = ",A.CreditorCode AS GroupID, 'Creditor Code' AS GroupIDName, A.CreditorCode AS GroupIDDisplay, A.CreditorName AS GroupIDDescription ";

                cmdText = String.Format(cmdText, sortByExp, groupByExp);

                DataSet ds = new DataSet();
                // The designer query has no placeholders left, so no parameters are passed.
                myDBSetting.LoadDataSet(ds, "Master", cmdText, false, new object[0]);

                return ds;
            }

            /// <summary>
            /// Advanced search: selects CP headers with every detail line and lookup columns plus
            /// user-defined fields, restricts them by the criteria, agent and user filters, and
            /// fills newDS "Master" with one row per DtlKey; with KeepSearchResult it merges into
            /// existing rows and restores their check marks.
            /// </summary>
            public override void DetailListingAdvanceSearch(CashPurchaseAdvanceCriteria criteria, DataSet newDS, CashPurchaseReportTypeOption reportTypeOption, string checkEditColumnName)
            {
                // Emptying the cached key list makes it differ from any non-empty key list, so the
                // next print or preview after a search rebuilds its data source.
                this.oldDtlKeyList = "";

                // Relations.Clear removes every relation in the set, not only
                // MasterDetailRelation, and runs only when that relation exists and CanRemove
                // allows it.
                if (newDS.Relations.Contains("MasterDetailRelation"))
                    if (newDS.Relations.CanRemove(newDS.Relations["MasterDetailRelation"]))
                        newDS.Relations.Clear();

                DataTable table = newDS.Tables["Master"];
                DataTable table2 = newDS.Tables["Detail"];
                string udfFieldName = "";
                var udfUtil = new UDFUtil(myDBSetting);
                // Header UDFs are aliased with a CP prefix and detail UDFs with a CPDTL prefix, so
                // a detail field named Remark comes back as CPDTLRemark and cannot clash with a
                // header field of the same name.
                foreach (UDFColumn udfColumn in udfUtil.GetUDF("CP"))
                {
                    udfFieldName += " , CP." + udfColumn.FieldName + " AS CP" + udfColumn.FieldName + " ";
                }
                foreach (UDFColumn udfColumn in udfUtil.GetUDF("CPDTL"))
                {
                    udfFieldName += " , B." + udfColumn.FieldName + " AS CPDTL" + udfColumn.FieldName + " ";
                }

                SqlConnection cn = new SqlConnection(myDBSetting.ConnectionString);
                // Detail columns that share names with header columns get explicit aliases
                // (DtlDescription, DtlTax, DtlTaxTypeDesc), and DtlTotalInTax is computed as
                // SubTotalExTax plus Tax, e.g. 100 + 6 gives 106.
                String cmdText = " Select CP.*, B.Description AS DtlDescription, B.*, I.ItemGroup, I.ItemType, D.CreditorType, D.AreaCode, Project.Description AS ProjDesc, Dept.Description AS DeptDesc, B.Tax AS DtlTax, B.SubTotalExTax + B.Tax AS DtlTotalInTax, TaxType.Description AS DtlTaxTypeDesc " + udfFieldName + " From CP " +
                               " Inner Join CPDTL B on CP.DocKey = B.DocKey " +
                               " Left Outer Join Creditor D On (CP.CreditorCode = D.AccNo) " +
                               " Left Outer Join Item I On (B.ItemCode = I.ItemCode) " +
                               " LEFT OUTER JOIN Project On (B.ProjNo = Project.ProjNo) " +
                               " LEFT OUTER JOIN Dept On (B.DeptNo = Dept.DeptNo) " +
                               " LEFT OUTER JOIN TaxType On (B.TaxType = TaxType.TaxType) " +
                               " Where {0} ";

                try
                {
                    SqlDataAdapter adapter = null;
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = cn;

                    // BuildSQL receives cmd so it can attach the parameters its text refers to; an
                    // empty condition becomes (1=1) to keep the WHERE clause valid.
                    string sql = criteria.BuildSQL(cmd);
                    if (sql == String.Empty)
                        sql = "(1=1)";
                    cmdText = String.Format(cmdText, sql);

                    // The agent and per-user restrictions are appended after the formatted WHERE
                    // text, each joined with AND, and only when their builders return non-empty
                    // text.
                    string agentSql = myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(cmd, "CP.PurchaseAgent");
                    if (agentSql != "")
                    {
                        cmdText += " and " + agentSql;
                    }
                    string filteredByUserSQL = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "CP");
                    if (filteredByUserSQL.Length > 0)
                        cmdText += " AND " + filteredByUserSQL;

                    cmd.CommandText = cmdText;
                    cmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;

                    // The connection is not opened here; SqlDataAdapter.Fill opens a closed
                    // connection itself and closes it again afterwards.
                    adapter = new SqlDataAdapter(cmd);
                    long[] checkedSelectedItems = null;

                    // A fresh search empties Detail then Master; a kept search first records the
                    // DtlKey of every row whose check column is true so those marks can be
                    // restored after the fill.
                    if (!criteria.KeepSearchResult)
                    {
                        newDS.Tables["Detail"].Clear();
                        newDS.Tables["Master"].Clear();
                    }
                    else if (checkEditColumnName.Length > 0 && table.Rows.Count > 0)
                    {
                        // The check column name is placed verbatim into the DataTable filter
                        // expression "<column> = true".
                        DataRow[] rows = table.Select(String.Format("{0} = true", checkEditColumnName));
                        checkedSelectedItems = new long[rows.Length];
                        for (int i = 0; i < rows.Length; i++)
                        {
                            checkedSelectedItems[i] = Convert.ToInt64(rows[i]["DtlKey"]);
                        }
                    }

                    adapter.Fill(table);

                    // DtlKey becomes the primary key after the first fill; Rows.Find below needs
                    // it, and on later kept searches Fill uses it to update rows with an existing
                    // DtlKey instead of appending duplicates.
                    if (table.PrimaryKey.Length == 0)
                        table.PrimaryKey = new DataColumn[] { table.Columns["DtlKey"] };

                    if (checkedSelectedItems != null)
                    {
                        foreach (long key in checkedSelectedItems)
                        {
                            // Keys whose rows are absent from the table make Find return null and
                            // are skipped.
                            DataRow row = table.Rows.Find(key);
                            if (row != null)
                            {
                                row[checkEditColumnName] = true;
                            }
                        }
                    }

                }
                catch (Exception ex)
                {
                    // SQL errors are first passed to DataError.HandleSqlException; every exception
                    // except ConstraintException is then rethrown, while a ConstraintException
                    // ends the method with whatever rows the table already holds.
                    if (ex is SqlException)
                    {
                        DataError.HandleSqlException((SqlException)ex);
                    }
                    if (!(ex is ConstraintException))
                        throw;
                    return;
                }
                finally
                {
                    // Runs on every exit, including the return inside the catch, so the connection
                    // is always closed and disposed.
                    cn.Close();
                    cn.Dispose();
                }
            }


            /// <summary>
            /// Basic search: turns the comma-separated grid column names in columnName into a
            /// select list, adds fixed lookup columns, applies GetWhereSQL plus agent, user and
            /// package filters, fills newDS "Master", then sets a client-side sort on its default
            /// view.
            /// </summary>
            public override void DetailListingBasicSearch(CashPurchaseDetailReportingCriteria criteria, string columnName, DataSet newDS, string chkEditColumnName)
            {
                this.oldDtlKeyList = "";

                if (newDS.Relations.Contains("MasterDetailRelation"))
                    if (newDS.Relations.CanRemove(newDS.Relations["MasterDetailRelation"]))
                        newDS.Relations.Clear();

                DataTable table = newDS.Tables["Master"];
                DataTable table2 = newDS.Tables["Detail"];

                // {0} receives the built select list and {1} the WHERE text; CreditorType,
                // AreaCode, DtlKey, ItemGroup and ItemType are always selected, which is why the
                // loop below never emits them a second time.
                String script = " SELECT {0}, D.CreditorType, D.AreaCode, CPDTL.DtlKey, I.ItemGroup, I.ItemType FROM CP " +
                                " Inner Join CPDTL on CP.DocKey = CPDTL.DocKey " +
                                " LEFT OUTER JOIN Creditor D ON (CP.CreditorCode = D.AccNo) " +
                                " Left Outer Join Item I On (CPDTL.ItemCode = I.ItemCode) " +
                                " LEFT OUTER JOIN Project On (CPDTL.ProjNo = Project.ProjNo) " +
                                " LEFT OUTER JOIN Dept On (CPDTL.DeptNo = Dept.DeptNo) " +
                                " LEFT OUTER JOIN TaxType On (CPDTL.TaxType = TaxType.TaxType) " +
                                " WHERE {1}";

                // columnName is reused as the output select list; the loop appends "expression,"
                // for each requested column.
                string[] columnArray = columnName.Split(',');
                columnName = string.Empty;

                // Grid names that come from the detail line or its lookup tables; any name not
                // listed here and not a UDF is taken from CP.
                string[] dtlCndtArray = new string[] { "ItemCode", "Location", "DtlDescription", "FurtherDescription",
                                                    "OurPONo", "OurPODate", "DeliveryDate","EstimatedDeliveryDate","ProjNo","DeptNo",
                                                    "UOM","Qty","Rate","SmallestQty","TransferedQty","FOCQty","BatchNo","SerialNoList",
                                                    "FOCTransferedQty","UnitPrice","Discount","DiscountAmt",
                                                    "TaxType", "TaxRate", "DtlTax",
                                                    "SubTotal","LocalSubTotal","DtlTransferable","ProjDesc","DeptDesc",
                                                    "SubTotalExTax","DtlTotalInTax","DtlTaxTypeDesc"
                                                 };

                foreach (string col in columnArray)
                {
                    string str = col.Trim();
                    bool udfFound = false;
                    // CreditorType is skipped entirely because D.CreditorType is already in the
                    // fixed select list.
                    if (str != "CreditorType")
                    {
                        foreach (string s in dtlCndtArray)
                        {
                            if (s == str)
                            {
                                udfFound = true;
                                if (s == "DtlDescription")
                                {
                                    // Replace swaps the whole string for the mapped text, so
                                    // "DtlDescription" becomes "CPDTL.Description as
                                    // DtlDescription,".
                                    columnName += str.Replace(str, "CPDTL.Description as " + str + ",");
                                    break;
                                }
                                if (s == "DtlTax")
                                {
                                    columnName += str.Replace(str, "CPDTL.Tax as " + str + ",");
                                    break;
                                }
                                if (s == "DtlTransferable")
                                {
                                    columnName += str.Replace(str, "CPDTL.Transferable as " + str + ",");
                                    break;
                                }
                                if (s == "ProjDesc")
                                {
                                    columnName += str.Replace(str, "Project.Description as " + str + ",");
                                    break;
                                }
                                if (s == "DeptDesc")
                                {
                                    columnName += str.Replace(str, "Dept.Description as " + str + ",");
                                    break;
                                }
                                if (s == "DtlTotalInTax")
                                {
                                    columnName += str.Replace(str, "CPDTL.SubTotalExTax + CPDTL.Tax as " + str + ",");
                                    break;
                                }
                                if (s == "DtlTaxTypeDesc")
                                {
                                    columnName += str.Replace(str, "TaxType.Description as " + str + ",");
                                    break;
                                }
                                // Listed names without a special mapping are read straight from
                                // the detail table, e.g. "Qty" becomes "CPDTL.Qty,".
                                columnName += str.Replace(str, "CPDTL." + str + ",");
                                break;
                            }
                        }
                        // A name equal to "CP" plus a header UDF field, or "CPDTL" plus a detail
                        // UDF field, maps back to that field with the same alias used by the
                        // advanced search; the UDF lists are fetched again for each requested
                        // column.
                        var udfUtil = new UDFUtil(myDBSetting);
                        foreach (UDFColumn udfColumn in udfUtil.GetUDF("CP"))
                        {
                            if (@"CP" + udfColumn.FieldName == col.Trim())
                            {
                                columnName = columnName +  "CP." + udfColumn.FieldName + " AS CP" + udfColumn.FieldName + ",";
                                udfFound = true;
                                break;
                            }
                        }
                        foreach (UDFColumn udfColumn in udfUtil.GetUDF("CPDTL"))
                        {
                            if (@"CPDTL" + udfColumn.FieldName == col.Trim())
                            {
                                columnName = columnName + "CPDTL." + udfColumn.FieldName + " AS CPDTL" + udfColumn.FieldName + ",";
                                udfFound = true;
                                break;
                            }
                        }
                        // A name matched by neither list becomes a header column, e.g. "DocNo"
                        // gives "CP.DocNo,", except AreaCode, ItemGroup and ItemType, which the
                        // fixed list already supplies.
                        if (!udfFound)
                        {
                            if (str != "AreaCode" && str != "ItemGroup" && str != "ItemType")
                                columnName += str.Replace(str, "CP." + str + ",");
                        }
                    }
                }
           
                // Drops the trailing comma left by the last appended column.
                if (columnName.EndsWith(","))
                    columnName = columnName.Remove(columnName.Length - 1, 1);

                columnName = columnName.Trim();
                string cmdText = string.Empty;

                SqlConnection cn = new SqlConnection(myDBSetting.ConnectionString);
                try
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = cn;

                    // GetWhereSQL adds its filter parameters to cmd; an empty result is replaced
                    // by (1=1) so the WHERE clause stays valid.
                    string sql = GetWhereSQL(criteria, cmd);
                    if (sql == string.Empty)
                        cmdText = String.Format(script, columnName, "(1=1)");
                    else
                        cmdText = String.Format(script, columnName, sql);

                    string agentSql = myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(cmd, "CP.PurchaseAgent");
                    if (agentSql != string.Empty)
                        cmdText += " AND " + agentSql;

                    string filteredByUserSQL = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "CP");
                    if (filteredByUserSQL.Length > 0)
                        cmdText += " AND " + filteredByUserSQL;

                    // Without package details, detail lines that have a PackageDocKey or a
                    // ParentDtlKey are excluded; with package details but ExcludeItemPackageMaster
                    // set, only lines with a PackageDocKey are excluded.
                    if (!criteria.IncludeItemPackageDetail)
                    {
                        cmdText = cmdText + " AND CPDTL.PackageDocKey IS NULL AND CPDTL.ParentDtlKey IS NULL";
                    }
                    else if (criteria.ExcludeItemPackageMaster)
                    {
                        cmdText = cmdText + " AND CPDTL.PackageDocKey IS NULL";
                    }

                    cmd.CommandText = cmdText;
                    cmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;


                    SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                    long[] checkedSelectedItems = null;
                    // A fresh search empties Detail then Master; a kept search records checked
                    // DtlKeys so they can be re-marked after the fill.
                    if (!criteria.KeepSearchResult)
                    {
                        table2.Clear();
                        table.Clear();

                    }
                    else
                    {
                        if (chkEditColumnName.Length > 0 && table.Rows.Count > 0)
                        {
                            DataRow[] rows = table.Select(String.Format("{0} = true", chkEditColumnName));
                            checkedSelectedItems = new long[rows.Length];
                            for (int i = 0; i < rows.Length; i++)
                            {
                                checkedSelectedItems[i] = Convert.ToInt64(rows[i]["DtlKey"]);
                            }
                        }
                    }
                    // The connection is opened explicitly here, so Fill leaves it open and the
                    // finally block closes it.
                    cn.Open();
                    adapter.Fill(table);

                    // DtlKey as primary key lets Rows.Find work and lets later kept fills update
                    // existing rows by key.
                    if (table.PrimaryKey.Length == 0)
                        table.PrimaryKey = new DataColumn[] { table.Columns["DtlKey"] };

                    // Sorting is applied to the table's DefaultView, not in SQL; each sort name
                    // must be a column of the filled table, which holds for the always-selected
                    // AreaCode, ItemGroup, ItemType and CreditorType, while the others depend on
                    // the caller's column list.
                    if (criteria.SortBy == DetailListingSortByOption.DocumentNo)
                    {
                        table.DefaultView.Sort = "DocNo";
                    }
                    else if (DetailListingSortByOption.Date == criteria.SortBy)
                    {
                        table.DefaultView.Sort = "DocDate";
                    }
                    else if (DetailListingSortByOption.CreditorCode == criteria.SortBy)
                    {
                        table.DefaultView.Sort = "CreditorCode";
                    }
                    else if (DetailListingSortByOption.CreditorName == criteria.SortBy)
                    {
                        table.DefaultView.Sort = "CreditorName";
                    }
                    else if (DetailListingSortByOption.CreditorType == criteria.SortBy)
                    {
                        table.DefaultView.Sort = "CreditorType";
                    }
                    else if (DetailListingSortByOption.Agent == criteria.SortBy)
                    {
                        table.DefaultView.Sort = "PurchaseAgent";
                    }
                    else if (DetailListingSortByOption.Area == criteria.SortBy)
                    {
                        table.DefaultView.Sort = "AreaCode";
                    }
                    else if (DetailListingSortByOption.ItemCode == criteria.SortBy)
                    {
                        table.DefaultView.Sort = "ItemCode";
                    }
                    else if (DetailListingSortByOption.ItemGroup == criteria.SortBy)
                    {
                        table.DefaultView.Sort = "ItemGroup";
                    }
                    else if (DetailListingSortByOption.ItemType == criteria.SortBy)
                    {
                        table.DefaultView.Sort = "ItemType";
                    }
                    else if (DetailListingSortByOption.Location == criteria.SortBy)
                    {
                        table.DefaultView.Sort = "Location";
                    }
                    else if (DetailListingSortByOption.ProjectNo == criteria.SortBy)
                    {
                        table.DefaultView.Sort = "ProjNo";
                    }
                    else if (DetailListingSortByOption.DepartmentNo == criteria.SortBy)
                    {
                        table.DefaultView.Sort = "DeptNo";
                    }


                    // Restores the check marks recorded before the fill on rows that are still
                    // present.
                    if (checkedSelectedItems != null)
                    {
                        foreach (long key in checkedSelectedItems)
                        {
                            DataRow row = table.Rows.Find(key);
                            if (row != null)
                            {
                                row[chkEditColumnName] = true;
                            }
                        }
                    }

                }
                catch (SqlException ex)
                {
                    // Only SqlException is caught here and handed to DataError.HandleSqlException;
                    // other exceptions propagate after the finally block closes the connection.
                    DataError.HandleSqlException(ex);
                }
                finally
                {
                    cn.Close();
                    cn.Dispose();
                }
            }

            /// <summary>
            /// Collects the fourteen report filters into one SearchCriteria with MatchAll set and
            /// lets it build SQL into cmd, then appends a cancelled-status condition; with no
            /// active filters and option All it returns an empty string.
            /// </summary>
            protected string GetWhereSQL(CashPurchaseDetailReportingCriteria reportingCriteria, SqlCommand cmd)
            {
                string sql = "";
                SearchCriteria criteria = new SearchCriteria();
                criteria.AddFilter(reportingCriteria.DateFilter);
                criteria.AddFilter(reportingCriteria.AgentFilter);
                criteria.AddFilter(reportingCriteria.CurrencyFilter);
                criteria.AddFilter(reportingCriteria.CreditorFilter);
                criteria.AddFilter(reportingCriteria.DocumentFilter);
                criteria.AddFilter(reportingCriteria.AreaFilter);
                criteria.AddFilter(reportingCriteria.CreditorTypeFilter);
                criteria.AddFilter(reportingCriteria.ItemCodeFilter);
                criteria.AddFilter(reportingCriteria.ItemGroupFilter);
                criteria.AddFilter(reportingCriteria.ItemTypeFilter);
                criteria.AddFilter(reportingCriteria.LocationFilter);
                criteria.AddFilter(reportingCriteria.ProjecNoFilter);
                criteria.AddFilter(reportingCriteria.DeptNoFilter);
                criteria.AddFilter(reportingCriteria.DeliveryDateFilter);
                criteria.MatchAll = true;

                String whereSql = criteria.BuildSQL(cmd);

                if (whereSql.Length > 0)
                {
                    sql = whereSql;
                }

                // Cancelled
                if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.UnCancelled)
                {
                    if (sql.Length > 0)
                    {
                        sql = sql + " And CP.Cancelled = 'F' ";
                    }
                    else
                    {
                        sql = " CP.Cancelled = 'F' ";
                    }
                }
                else if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.Cancelled)
                {
                    if (sql.Length > 0)
                    {
                        sql = sql + " And CP.Cancelled = 'T' ";
                    }
                    else
                    {
                        sql = " CP.Cancelled = 'T' ";
                    }
                }

                return sql;
            }

            /// <summary>
            /// Builds the detail query used as the derived table B by both report loaders: CPDTL
            /// aliased A, joined to item, location, project, department, UOM, balance, batch and
            /// tax lookups; it ends with the last join and no WHERE, so callers can append one.
            /// </summary>
            protected string CreateViewCashPurchaseDetailSqlString()
            {
                string udfSqlColumns = new UDFUtil(myDBSetting).GetUDFSQLColumns("A", "CPDTL");

                // UnitPriceAfterDiscount divides SubTotal by Qty, e.g. 90 over 3 gives 30, and
                // returns SubTotal itself when Qty is 0; SubTotalWithTax treats a null Tax or
                // SubTotal as 0, and the two BalQty columns are aliased so location and batch
                // balances stay distinct.
                return "SELECT A.DtlKey, A.DocKey, A.Seq, A.Numbering, A.MainItem, A.Description, A.FurtherDescription, A.Qty, A.SmallestQty, "
                    + "A.TransferedQty, A.UnitPrice, A.SmallestUnitPrice, A.Discount, A.DiscountAmt, A.UserUOM, A.PrintOut, A.FullTransferOption, "
                   + "CASE WHEN A.Qty = 0 THEN A.SubTotal ELSE A.SubTotal / A.Qty END AS UnitPriceAfterDiscount, "
                    + "J.*, A.TaxPermitNo, A.Tax, A.LocalTax, A.TaxableAmt, A.TaxAdjustment, A.LocalTaxAdjustment, A.SubTotalExTax, "
                    + "A.SubTotal, A.LocalSubTotal, A.Transferable, A.CalcByPercent, A.AddToSubTotal, A.DeliveryDate, A.EstimatedDeliveryDate, A.FOCQty, "
                    + "A.FOCTransferedQty, A.Duty, A.LocalCharges, A.ForeignCharges, A.FromDocType, A.FromDocNo, A.FromDocDtlKey, A.AccNo, A.OurPONo, "
                    + "A.OurPODate, A.Indent, A.DtlType, A.ForConsignment, A.Rate, A.FontStyle, A.PackageDocKey, "
                   + "COALESCE(A.Tax,0)+COALESCE(A.SubTotal,0) AS SubTotalWithTax, A.SerialNoList, B.*, "
                    + "C.*, D.*, E.*, F.*, G.BalQty AS LocationBalQty, H.BalQty AS BatchBalQty, I.* " + udfSqlColumns
                    + "FROM CPDTL A LEFT OUTER JOIN vItem B ON (A.ItemCode=B.ItemCode) LEFT OUTER JOIN vLocation C ON (A.Location=C.Location) "
                    + "LEFT OUTER JOIN vProject D ON (A.ProjNo=D.ProjNo) LEFT OUTER JOIN vDept E ON (A.DeptNo=E.DeptNo) "
                    + "LEFT OUTER JOIN vItemUOM F ON (A.ItemCode=F.UOMItemCode AND A.UOM=F.UOM) "
                    + "LEFT OUTER JOIN ItemBalQty G ON (A.ItemCode=G.ItemCode AND A.UOM=G.UOM AND A.Location=G.Location) "
                    + "LEFT OUTER JOIN ItemBatchBalQty H ON (A.ItemCode=H.ItemCode AND A.UOM=H.UOM AND A.Location=H.Location AND A.BatchNo=H.BatchNo) "
                    + "LEFT OUTER JOIN vItemBatch I ON (A.ItemCode=I.BatchItemCode AND A.BatchNo=I.BatchNo) "
                    +"LEFT OUTER JOIN vTaxType J ON (A.TaxType=J.TaxType)";

            }
        }

        #region Report Constants
        /// <summary>
        /// Report style name passed to ReportTool for print and preview and used as the data name
        /// of the built report data set.
        /// </summary>
        public const string DetailListingReportStyle = "Cash Purchase Detail Listing";
        #endregion

        #region Constructor
        /// <summary>
        /// The old* fields record the inputs behind oldDataSource; print and preview rebuild the
        /// data only when one of them differs from the incoming request.
        /// </summary>
        protected DetailListingGroupByOption oldGroupBy;
        protected DetailListingSortByOption oldSortBy;
        protected bool oldShowCriteria;
        protected bool oldIncItemPackageDetail;
        protected bool oldExcItemPackageMaster;

        /// <summary>
        /// oldDataSource holds the last data set built by GetDetailListingReportDataSource and is
        /// handed to ReportTool again while the cached inputs still match.
        /// </summary>
        protected object oldDataSource = new object();
        protected string oldDtlKeyList = "";

        internal CashPurchaseDetailListingReport(DBSetting dbSetting)
            : base(dbSetting)
        {
        }

        /// <summary>
        /// Factory for the report: returns the SQL subclass for SQL Server settings, and for any
        /// other server type calls ThrowServerTypeNotSupportedException.
        /// </summary>
        public static CashPurchaseDetailListingReport Create(DBSetting dbSetting)
        {
            CashPurchaseDetailListingReport rpt = null;

            if (dbSetting.ServerType == DBServerType.SQL)
                rpt = new CashPurchaseDetailListingReportSQL(dbSetting);
            else
                dbSetting.ThrowServerTypeNotSupportedException();

            return rpt;
        }
        #endregion

        #region Report Data
        /// <summary>
        /// Hook overridden by the SQL subclass; the base returns null.
        /// </summary>
        protected virtual DataSet LoadDetailListingReportData(String dtlKeys, CashPurchaseDetailReportingCriteria criteria)
        {
            return null;
        }

        protected virtual DataSet LoadDetailListingReportDesignerData()
        {
            return null;
        }

        /// <summary>
        /// Search hooks overridden by the SQL subclass; the base versions do nothing.
        /// </summary>
        public virtual void DetailListingBasicSearch(CashPurchaseDetailReportingCriteria criteria, String columnName, DataSet newDS, string chkEditColumnName)
        {
        }
        public virtual void DetailListingAdvanceSearch(CashPurchaseAdvanceCriteria criteria, DataSet newDS, CashPurchaseReportTypeOption reportTypeOption, string checkEditColumnName)
        {
        }
        #endregion

        #region Public Methods

        #region Print Detail List
        /// <summary>
        /// Rebuilds the cached data source when the key list, grouping, sorting, show-criteria flag
        /// or either package option changed, then prints it with a ReportInfo carrying the
        /// localized title, fixed print and export keys, and the criteria's readable text.
        /// </summary>
        public void PrintDetailListingReport(String dtlKeys, CashPurchaseDetailReportingCriteria criteria, bool isDefaultRepot)
        {
            // String.Compare returns 0 only for equal strings, so any change in the selected
            // DtlKeys forces a reload.
            if (String.Compare(oldDtlKeyList, dtlKeys) != 0 ||
                oldGroupBy != criteria.GroupBy || oldSortBy != criteria.SortBy || oldShowCriteria != criteria.IsShowCriteria ||
                oldIncItemPackageDetail != criteria.IncludeItemPackageDetail || oldExcItemPackageMaster != criteria.ExcludeItemPackageMaster)
            {
                oldDataSource = this.GetDetailListingReportDataSource(dtlKeys, criteria);
                oldDtlKeyList = dtlKeys;
                oldGroupBy = criteria.GroupBy;
                oldSortBy = criteria.SortBy;
                oldShowCriteria = criteria.IsShowCriteria;
                oldIncItemPackageDetail = criteria.IncludeItemPackageDetail;
                oldExcItemPackageMaster = criteria.ExcludeItemPackageMaster;
            }

            ReportInfo reportInfo = new ReportInfo(
                Localizer.GetString((Enum)CashPurchaseString.CashPurchaseDetailListing, new object[0]), 
                "INV_PURCHASE_CP_DTLLIST_REPORT_PRINT", 
                "INV_PURCHASE_CP_DTLLIST_REPORT_EXPORT", criteria.ReadableText);

            CYDETOR.TelroNex.Report.ReportTool.PrintReport(DetailListingReportStyle, oldDataSource, myDBSetting, isDefaultRepot, base.ReportOption, reportInfo);
        }
        #endregion
        #region Preview Detail List
        /// <summary>
        /// Same caching rule as printing, followed by ReportTool.PreviewReport with the same report
        /// info.
        /// </summary>
        public void PreviewDetailListingReport(String dtlKeys, CashPurchaseDetailReportingCriteria criteria, bool isDefaultRepot)
        {
            if (String.Compare(oldDtlKeyList, dtlKeys) != 0 ||
                oldGroupBy != criteria.GroupBy || oldSortBy != criteria.SortBy || oldShowCriteria != criteria.IsShowCriteria ||
                oldIncItemPackageDetail != criteria.IncludeItemPackageDetail || oldExcItemPackageMaster != criteria.ExcludeItemPackageMaster)
            {
                oldDataSource = this.GetDetailListingReportDataSource(dtlKeys, criteria);
                oldDtlKeyList = dtlKeys;
                oldGroupBy = criteria.GroupBy;
                oldSortBy = criteria.SortBy;
                oldShowCriteria = criteria.IsShowCriteria;
                oldIncItemPackageDetail = criteria.IncludeItemPackageDetail;
                oldExcItemPackageMaster = criteria.ExcludeItemPackageMaster;
            }

            ReportInfo reportInfo = new ReportInfo(
                Localizer.GetString((Enum)CashPurchaseString.CashPurchaseDetailListing, new object[0]),
                "INV_PURCHASE_CP_DTLLIST_REPORT_PRINT", 
                "INV_PURCHASE_CP_DTLLIST_REPORT_EXPORT", 
                criteria.ReadableText);

            CYDETOR.TelroNex.Report.ReportTool.PreviewReport(DetailListingReportStyle, oldDataSource, myDBSetting, isDefaultRepot, false, base.ReportOption, reportInfo);

        
        }
        #endregion

        #endregion
        #region DataSetBuilding
        /// <summary>
        /// Moves the first loaded table into a new DocumentReportDataSet, removing it from its
        /// source set first because a DataTable can belong to only one DataSet, then adds a one-row
        /// "Report Option" table describing the criteria and finally the default tables; a null
        /// criteria, as on the designer path, is replaced by a default one.
        /// </summary>
        private DocumentReportDataSet PreparingDetailListingReportDataSet(DataSet dsReportData, CashPurchaseDetailReportingCriteria criteria, string dataName)
        {
            DocumentReportDataSet ds = new DocumentReportDataSet(myDBSetting, dataName, "Cash Purchase Master");

            DataTable masterTable = dsReportData.Tables[0];
            dsReportData.Tables.Remove(masterTable);
            ds.Tables.Add(masterTable);

            DataTable reportOptionTable = new DataTable("Report Option");

            reportOptionTable.Columns.Add("Criteria", typeof(string));
            reportOptionTable.Columns.Add("ShowCriteria", typeof(string));
            reportOptionTable.Columns.Add("GroupBy", typeof(string));
            reportOptionTable.Columns.Add("SortBy", typeof(string));
            reportOptionTable.Columns.Add("FromDate", typeof(DateTime));
            reportOptionTable.Columns.Add("ToDate", typeof(DateTime));
            reportOptionTable.Columns.Add("DocumentFilterTypeString", typeof(string));
            reportOptionTable.Columns.Add("CreditorFilterTypeString", typeof(string));
            reportOptionTable.Columns.Add("CreditorTypeFilterTypeString", typeof(string));
            reportOptionTable.Columns.Add("PurchaseAgentFilterTypeString", typeof(string));
            reportOptionTable.Columns.Add("CurrencyFilterTypeString", typeof(string));
            reportOptionTable.Columns.Add("AreaFilterTypeString", typeof(string));
            reportOptionTable.Columns.Add("PurchaseLocationFilterTypeString", typeof(string));
            reportOptionTable.Columns.Add("CancelledStatus", typeof(string));

            if (criteria == null)
            {
                criteria = new CashPurchaseDetailReportingCriteria();
            }
            DataRow reportOptionRow = reportOptionTable.NewRow();
            reportOptionRow["Criteria"] = criteria.ReadableText;
            reportOptionRow["ShowCriteria"] = criteria.IsShowCriteria ? "Yes" : "No";
            reportOptionRow["GroupBy"] = criteria.GroupBy;
            reportOptionRow["SortBy"] = criteria.SortBy;
            // A range date filter copies its bounds, with an empty From becoming DateTime.MinValue
            // and an empty To becoming DateTime.MaxValue; any other filter type records the full
            // MinValue to MaxValue span.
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
            reportOptionRow["CreditorFilterTypeString"] = criteria.CreditorFilter.ToFilterTypeString();
            reportOptionRow["CreditorTypeFilterTypeString"] = criteria.CreditorTypeFilter.ToFilterTypeString();
            reportOptionRow["PurchaseAgentFilterTypeString"] = criteria.AgentFilter.ToFilterTypeString();
            reportOptionRow["CurrencyFilterTypeString"] = criteria.CurrencyFilter.ToFilterTypeString();
            reportOptionRow["AreaFilterTypeString"] = criteria.AreaFilter.ToFilterTypeString();
            reportOptionRow["PurchaseLocationFilterTypeString"] = criteria.PurchaseLocationFilter.ToFilterTypeString();
            // Any option other than All or Cancelled is shown as "Show Uncancelled".
            if (criteria.IsPrintCancelled == CancelledDocumentOption.All)
            {
                reportOptionRow["CancelledStatus"] = "Show All";
            }
            else if (criteria.IsPrintCancelled == CancelledDocumentOption.Cancelled)
            {
                reportOptionRow["CancelledStatus"] = "Show Cancelled";
            }
            else
            {
                reportOptionRow["CancelledStatus"] = "Show Uncancelled";
            }
            reportOptionTable.Rows.Add(reportOptionRow);

            ds.Tables.Add(reportOptionTable);
            ds.AddDefaultTables();

            return ds;
        }


        /// <summary>
        /// Loads the rows for the given DtlKeys through the overridden loader and wraps them with
        /// the report option table; print and preview cache its result.
        /// </summary>
        public object GetDetailListingReportDataSource(String dtlKeys, CashPurchaseDetailReportingCriteria criteria)
        {
            DataSet dsReportData = this.LoadDetailListingReportData(dtlKeys, criteria);
            return this.PreparingDetailListingReportDataSet(dsReportData, criteria, DetailListingReportStyle);
        }

        /// <summary>
        /// Designer path: loads the sample rows and wraps them with default criteria.
        /// </summary>
        public object GetDetailListingReportDesignerDataSource()
        {
            DataSet dsReportData = LoadDetailListingReportDesignerData();
            return this.PreparingDetailListingReportDataSet(dsReportData, null, DetailListingReportStyle);
        }
        #endregion
    }
}
