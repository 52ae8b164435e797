/*
 * Builds the data behind the cancelled purchase order detail listing report and runs its on-screen
 * searches against SQL Server. The search methods fill the "Master" table of a caller's DataSet
 * with matching detail rows; Print and Preview later pass the chosen DtlKey list back so that
 * LoadDetailListingReportData can pull full rows and PreparingDetailListingReportDataSet can wrap
 * them with a one-row "Report Option" table. The loaded report data is cached in the old* fields
 * and reloaded only when the key list or a report option changes. Each search clears
 * oldDtlKeyList, so the next print or preview after a search always reloads.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;

using CYDETOR.Data;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.Utils;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.UDF;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Purchase.CancelPO
{
    /// <summary>
    /// Base report command with do-nothing virtual loaders and searches. Create returns the nested
    /// SQL Server subclass, which overrides them with real queries.
    /// </summary>
    public class CancelPODetailListingReport : CancelPOCommand
    {
        /// <summary>
        /// Report style name passed to ReportTool by both PrintDetailListingReport and
        /// PreviewDetailListingReport.
        /// </summary>
        public const string DetailListingReportStyle = "Cancel P/O Detail Listing";

        /// <summary>
        /// SQL Server version of the report. Its constructor is internal, so instances come from
        /// Create rather than from outside the assembly.
        /// </summary>
        public class CancelPOReportCommandSQL : CancelPODetailListingReport
        {
            internal CancelPOReportCommandSQL(DBSetting dbSetting)
                : base(dbSetting)
            {
            }


            /// <summary>
            /// Loads the header and detail rows for the given DtlKey list. It takes a query
            /// template with {0} and {1} placeholders and fills them with the SortID and group
            /// column fragments. Each fragment starts with a comma, so it appends straight after
            /// "B.*".
            /// </summary>
            protected override DataSet LoadDetailListingReportData(string dtlKeys, CancelPODetailReportingCriteria criteria)
            {
                string strSQL = "";
                string strSortID;
                string strGroupID;




                // With package detail included, the detail side is the custom subquery from
                // CreateViewCancelPODetailSqlString instead of the vCancelPODetail view.
                if (criteria.IncludeItemPackageDetail)
                {
                    // Inside the parentheses, alias A refers to XPDTL in the subquery, not to
                    // vCancelPO. That means the appended "WHERE A.PackageDocKey IS NULL" filters
                    // detail rows before the join.
                    string strPackageDetailQuery = CreateViewCancelPODetailSqlString();
                    if (criteria.ExcludeItemPackageMaster)
                    {
                        // The whole key list goes in as the single @DtlKeyList parameter. The
                        // database function LIST turns it into rows for the IN test, so key values
                        // are never spliced into the SQL text.
                        strSQL = "Select A.*, B.* {0} {1} From vCancelPO A Inner Join (" + strPackageDetailQuery + " WHERE A.PackageDocKey IS NULL) B On (A.DocKey = B.DocKey) Where B.DtlKey In (SELECT * FROM LIST(@DtlKeyList))";
                    }
                    else
                    {
                        strSQL = "Select A.*, B.* {0} {1} From vCancelPO A Inner Join (" + strPackageDetailQuery + ") B On (A.DocKey = B.DocKey) Where B.DtlKey In (SELECT * FROM LIST(@DtlKeyList)) ORDER BY B.DtlKey";
                    }
                }
                else
                {
                    // Without package detail, the plain vCancelPODetail view is joined by DocKey.
                    strSQL = "Select A.*, B.* {0} {1} From vCancelPO A Inner Join vCancelPODetail B On (A.DocKey = B.DocKey) Where B.DtlKey In (SELECT * FROM LIST(@DtlKeyList))";
                }

                // Both fragments are reset here. A SortBy value with no matching branch leaves
                // strSortID empty, so no SortID column is produced.
                strSortID = "";
                strGroupID = "";

                // SortID carries the chosen sort key for the report layout. For Date, style 112
                // gives yyyymmdd text, so sorting the text alphabetically matches date order.
                if (criteria.SortBy == DetailListingSortByOption.DocumentNo)
                    strSortID = ",A.DocNo AS SortID";
                else if (criteria.SortBy == DetailListingSortByOption.Date)
                    strSortID = ",convert(nvarchar(10),A.DocDate,112) AS SortID ";
                else if (criteria.SortBy == DetailListingSortByOption.CreditorCode)
                    strSortID = ",A.CreditorCode AS SortID";
                else if (criteria.SortBy == DetailListingSortByOption.CreditorName)
                    strSortID = ",A.CreditorName AS SortID";
                else if (criteria.SortBy == DetailListingSortByOption.CreditorType)
                    strSortID = ",A.CreditorType AS SortID";
                else if (criteria.SortBy == DetailListingSortByOption.Agent)
                    strSortID = ",A.PurchaseAgent AS SortID";
                else if (criteria.SortBy == DetailListingSortByOption.Area)
                    strSortID = ",A.CreditorAreaCode AS SortID";
                else if (criteria.SortBy == DetailListingSortByOption.ItemCode)
                    strSortID = ",B.ItemCode AS SortID";
                else if (criteria.SortBy == DetailListingSortByOption.ItemGroup)
                    strSortID = ",B.ItemGroup AS SortID";
                else if (criteria.SortBy == DetailListingSortByOption.ItemType)
                    strSortID = ",B.ItemType AS SortID";
                else if (criteria.SortBy == DetailListingSortByOption.Location)
                    strSortID = ",B.Location AS SortID";
                else if (criteria.SortBy == DetailListingSortByOption.ProjectNo)
                    strSortID = ",B.ProjNo AS SortID";
                else if (criteria.SortBy == DetailListingSortByOption.DepartmentNo)
                    strSortID = ",B.DeptNo AS SortID";

                // Each grouping yields four columns: GroupID to group on, a fixed label in
                // GroupIDName, GroupIDDisplay to show, and GroupIDDescription. The final else
                // still emits all four as empty strings, so the report always finds the same
                // columns.
                if (criteria.GroupBy == DetailListingGroupByOption.CreditorCode)
                    strGroupID = ",A.CreditorCode AS GroupID, 'Creditor Code' AS GroupIDName, A.CreditorCode AS GroupIDDisplay, A.CreditorName AS GroupIDDescription ";
                else if (criteria.GroupBy == DetailListingGroupByOption.CreditorType)
                    strGroupID = ",A.CreditorType AS GroupID, 'Creditor Type' AS GroupIDName, A.CreditorType AS GroupIDDisplay, A.CreditorTypeDescription AS GroupIDDescription ";
                else if (criteria.GroupBy == DetailListingGroupByOption.Agent)
                    strGroupID = ",A.PurchaseAgent AS GroupID, 'Purchase Agent' AS GroupIDName, A.PurchaseAgent AS GroupIDDisplay, A.PurchaseAgentDescription AS GroupIDDescription ";
                else if (criteria.GroupBy == DetailListingGroupByOption.Currency)
                    strGroupID = ",A.CurrencyCode AS GroupID, 'Currency Code' AS GroupIDName, A.CurrencyCode AS GroupIDDisplay, A.CurrencyWord AS GroupIDDescription ";
                else if (criteria.GroupBy == DetailListingGroupByOption.Area)
                    strGroupID = ",A.CreditorAreaCode AS GroupID, 'Area Code' AS GroupIDName, A.CreditorAreaCode AS GroupIDDisplay, A.CreditorAreaDescription AS GroupIDDescription ";
                else if (criteria.GroupBy == DetailListingGroupByOption.Date)
                    strGroupID = ",replace(convert(nvarchar(10),A.DocDate,23),'-','/') AS GroupID, 'Date' AS GroupIDName, replace(convert(nvarchar(10),A.DocDate,103) , '/', '') AS GroupIDDisplay, 'Group By ' + convert(nvarchar(10),A.DocDate,103) As GroupIDDescription ";
                else if (criteria.GroupBy == DetailListingGroupByOption.Month)
                    strGroupID = ",convert(nvarchar(6),A.DocDate,112) AS GroupID, 'Month' AS GroupIDName, DateName(mm,A.DocDate) + ' '+ cast(year(A.DocDate) as varchar(4)) AS GroupIDDisplay, 'Group By ' + DateName(mm,A.DocDate) + ' '+ cast(year(A.DocDate) as varchar(4)) AS GroupIDDescription ";
                else if (criteria.GroupBy == DetailListingGroupByOption.Year)
                    strGroupID = ",convert(nvarchar(4),A.DocDate,112) AS GroupID, 'Year' AS GroupIDName, convert(nvarchar(4),A.DocDate,112) AS GroupIDDisplay, 'Group By ' + convert(nvarchar(4),A.DocDate,112) AS GroupIDDescription ";
                else if (criteria.GroupBy == DetailListingGroupByOption.ItemCode)
                    strGroupID = ",B.ItemCode AS GroupID, 'Item Code' AS GroupIDName, B.ItemCode AS GroupIDDisplay, B.ItemDescription AS GroupIDDescription ";
                else if (criteria.GroupBy == DetailListingGroupByOption.ItemGroup)
                    strGroupID = ",B.ItemGroup AS GroupID, 'Item Group' AS GroupIDName, B.ItemGroup AS GroupIDDisplay, B.ItemGroupDescription AS GroupIDDescription ";
                else if (criteria.GroupBy == DetailListingGroupByOption.ItemType)
                    strGroupID = ",B.ItemType AS GroupID, 'Item Type' AS GroupIDName, B.ItemType AS GroupIDDisplay, B.ItemTypeDescription AS GroupIDDescription ";
                else if (criteria.GroupBy == DetailListingGroupByOption.Location)
                    strGroupID = ",B.Location AS GroupID, 'Location' AS GroupIDName, B.Location AS GroupIDDisplay, B.LocationDescription AS GroupIDDescription ";
                else if (criteria.GroupBy == DetailListingGroupByOption.ProjectNo)
                    strGroupID = ",B.ProjNo AS GroupID, 'Project No' AS GroupIDName, B.ProjNo AS GroupIDDisplay, B.ProjectDescription AS GroupIDDescription ";
                else if (criteria.GroupBy == DetailListingGroupByOption.DepartmentNo)
                    strGroupID = ",B.DeptNo AS GroupID, 'Department No' AS GroupIDName, B.DeptNo AS GroupIDDisplay, B.DeptDescription AS GroupIDDescription ";
                else if (criteria.GroupBy == DetailListingGroupByOption.TaxType)
                    strGroupID = ",B.TaxType AS GroupID, 'Tax Code' AS GroupIDName, B.TaxType AS GroupIDDisplay, B.TaxTypeDescription AS GroupIDDescription ";
                else
                    strGroupID = ",'' AS GroupID, '' AS GroupIDName, '' AS GroupIDDisplay, '' AS GroupIDDescription ";


                // Fills the template: {0} takes the sort column and {1} takes the group columns.
                strSQL = string.Format(strSQL, strSortID, strGroupID);

                DataSet ds = new DataSet();
                // The result goes into a table named "Master". PreparingDetailListingReportDataSet
                // later takes Tables[0] regardless of its name.
                myDBSetting.LoadDataSet(ds, "Master", strSQL, false, new SqlParameter("@DtlKeyList", dtlKeys));

                return ds;
            }

            /// <summary>
            /// Builds sample data for the report designer. It ignores any criteria and takes rows
            /// from the first ten DocNo values in vCancelPO.
            /// </summary>
            protected override DataSet LoadDetailListingReportDesignerData()
            {
                string strSQL = "";

                // The package options come from static fields of FormCancelPOPrintDetailListing,
                // since there is no criteria object here. These settings decide which of the three
                // query shapes is used.
                if (FormCancelPOPrintDetailListing.myIncItemPackageDetail)
                {
                    string strPackageDetailQuery = CreateViewCancelPODetailSqlString();

                    if (FormCancelPOPrintDetailListing.myExcItemPackageMaster)
                    {
                        // The TOP 10 DocNo test sits in the join condition instead of a WHERE
                        // clause. Since this is an inner join, the effect is the same.
                        strSQL = "Select A.*, B.* {0} {1} from vCancelPO A inner join (" + strPackageDetailQuery + " WHERE A.PackageDocKey IS NULL) B on (A.DocKey = B.DocKey) AND A.DocNo In (Select Top 10 DocNo From vCancelPO)";
                    }
                    else
                    {
                        strSQL = "Select A.*, B.* {0} {1} from vCancelPO A inner join (" + strPackageDetailQuery + ") B on (A.DocKey = B.DocKey) AND A.DocNo In (Select Top 10 DocNo From vCancelPO) ORDER BY B.DtlKey";
                    }
                }
                else
                {
                    strSQL = "Select A.*, B.* {0} {1} from vCancelPO A inner join vCancelPODetail B on (A.DocKey = B.DocKey) AND A.DocNo In (Select Top 10 DocNo From vCancelPO)";
                }

                // The designer always sorts by document date (yyyymmdd text) and groups by
                // creditor code. This gives every sample row populated SortID and GroupID columns.
                string strSortID = ",convert(nvarchar(10),A.DocDate,112) AS SortID ";
                string strGroupID = ",A.CreditorCode AS GroupID, 'Creditor Code' AS GroupIDName, A.CreditorCode AS GroupIDDisplay, A.CreditorName AS GroupIDDescription ";

                strSQL = string.Format(strSQL, strSortID, strGroupID);

                DataSet ds = new DataSet();
                // No parameters are passed, because this query has no @ placeholders.
                myDBSetting.LoadDataSet(ds, "Master", strSQL, false);

                return ds;
            }

            /// <summary>
            /// Runs an advanced search over XP headers joined to XPDTL details and fills
            /// newDS.Tables["Master"]. When KeepSearchResult is set, new rows are merged with the
            /// rows already there and their checked state is kept.
            /// </summary>
            public override void DetailListingAdvanceSearch(CancelPOAdvanceCriteria criteria, DataSet newDS, CancelPOReportTypeOption reportTypeOption, string checkEditColumnName)
            {
                // Clearing the cached key list forces the next print or preview to reload its
                // data.
                oldDtlKeyList = "";
                DataTable dtMaster = newDS.Tables["Master"];

                string udAdd = "";
                UDFUtil u = new UDFUtil(this.myDBSetting);

                // Adds every user-defined header column, aliased with an "XP" prefix. For example,
                // a UDF field Remark2 becomes "XP.Remark2 AS XPRemark2", matching the names the
                // basic search expects.
                foreach (UDFColumn c in u.GetUDF("XP"))
                {
                    udAdd = udAdd +
                             " , " + "XP." + c.FieldName + " AS " + "XP" + c.FieldName + " " +
                             "";
                }
                // Adds user-defined detail columns from alias B (XPDTL), prefixed "XPDTL" so they
                // cannot clash with header UDFs of the same field name.
                foreach (UDFColumn c in u.GetUDF("XPDTL"))
                {
                    udAdd = udAdd +
                            " , " + "B." + c.FieldName + " AS " + "XPDTL" + c.FieldName + " " +
                            "";
                }

                // The connection is not opened here. SqlDataAdapter.Fill opens a closed connection
                // and closes it again afterwards.
                SqlConnection conn = new SqlConnection(this.myDBSetting.ConnectionString);
                string strSQL = @" Select XP.*, B.Description AS DtlDescription, B.*, I.ItemType, I.ItemGroup, D.CreditorType, D.AreaCode, Project.Description AS ProjDesc, Dept.Description AS DeptDesc, B.Tax AS DtlTax, B.SubTotalExTax + B.Tax AS DtlTotalInTax, TaxType.Description AS DtlTaxTypeDesc " + udAdd + @" From XP 
 Inner Join XPDTL B on XP.DocKey = B.DocKey 
 Left Outer Join Creditor D On (XP.CreditorCode = D.AccNo) 
 Left Outer Join Item I On (B.ItemCode = I.ItemCode) 
 LEFT OUTER JOIN Project On (B.ProjNo = Project.ProjNo) 
 LEFT OUTER JOIN Dept On (B.DeptNo = Dept.DeptNo) 
 LEFT OUTER JOIN TaxType On (B.TaxType = TaxType.TaxType) 
 Where {0} ";

                SqlDataAdapter da = null;
                SqlCommand cmd = new SqlCommand();

                try
                {
                    cmd.Connection = conn;

                    // BuildSQL receives cmd so it can add its SqlParameters to the same command
                    // that later runs the text.
                    string sql = criteria.BuildSQL(cmd);
                    // With no criteria, "(1=1)" keeps "Where {0}" valid and lets the following "
                    // and ..." clauses attach.
                    if (sql == string.Empty)
                        sql = "(1=1)";

                    strSQL = string.Format(strSQL, new object[] { sql });

                    // Purchase agent restriction for the current user, also built against cmd for
                    // its parameters. It is ANDed on only when non-empty.
                    string strUserAuthentication = myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(cmd, "XP.PurchaseAgent");
                    if (strUserAuthentication != "")
                        strSQL = strSQL + " and " + strUserAuthentication;

                    // Adds a further per-user filter on the XP table when one applies.
                    string strFilterByUserSQL = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "XP");
                    if (strFilterByUserSQL.Length > 0) strSQL += " AND " + strFilterByUserSQL;

                    cmd.CommandText = strSQL;
                    // Uses the configured search timeout rather than the SqlCommand default.
                    cmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;

                    da = new SqlDataAdapter(cmd);

                    long[] selectedKeys = null;

                    // A fresh search empties the table. A kept search first records the DtlKeys of
                    // rows ticked in the check column, because Fill may overwrite those rows.
                    if (!criteria.KeepSearchResult)
                        newDS.Tables["Master"].Clear();
                    else
                    {
                        // The tick column name can be empty, meaning no tick state to preserve. An
                        // empty table has nothing to remember.
                        if (checkEditColumnName.Length > 0 && dtMaster.Rows.Count > 0)
                        {
                            // Builds a DataTable.Select filter such as "Check = true", with the
                            // caller's column name placed into the expression.
                            DataRow[] dr = dtMaster.Select(string.Format("{0} = true", checkEditColumnName));
                            selectedKeys = new long[dr.Length];
                            for (int i = 0; i < dr.Length; i++)
                                selectedKeys[i] = CYDETOR.Data.Convert.ToInt64(dr[i]["DtlKey"]);
                        }
                    }


                    // Fills into the existing table. Once DtlKey is the primary key, rows with a
                    // key already present are updated in place instead of added a second time.
                    da.Fill(dtMaster);

                    // The key is set only after the first fill, because the DtlKey column only
                    // exists once a query has created it. Rows.Find below also depends on this
                    // key.
                    if (dtMaster.PrimaryKey.Length == 0)
                        dtMaster.PrimaryKey = new DataColumn[] { dtMaster.Columns["DtlKey"] };

                    // Restores ticks on the remembered rows. Keys no longer in the result are
                    // skipped because Find returns null for them.
                    if (selectedKeys != null)
                    {
                        foreach (long i in selectedKeys)
                        {
                            DataRow dr = dtMaster.Rows.Find(i);
                            if (dr != null)
                                dr[checkEditColumnName] = true;
                        }
                    }
                }
                catch (Exception e)
                {
                    // SQL errors first go to DataError.HandleSqlException. Any exception other
                    // than ConstraintException is then rethrown, and a ConstraintException ends
                    // the method without rethrowing.
                    if (e is SqlException)
                        DataError.HandleSqlException(e as SqlException);

                    if (!(e is ConstraintException))
                        throw;
                }
                finally
                {
                    // Runs on both success and failure, so the connection is always released.
                    conn.Close();
                    conn.Dispose();
                }
            }

            /// <summary>
            /// Runs the basic search. columnName is a comma-separated list of wanted result
            /// columns, which is turned into a SELECT list: detail fields are qualified with XPDTL,
            /// computed fields get expressions, UDFs get prefixed aliases, and everything else
            /// falls back to XP.
            /// </summary>
            public override void DetailListingBasicSearch(CancelPODetailReportingCriteria criteria, string columnName, DataSet newDS, string chkEditColumnName)
            {
                // Same cache reset as the advanced search, so a later print reloads its data.
                oldDtlKeyList = "";
                DataTable dtMaster = newDS.Tables["Master"];

                string strSQL = @" SELECT {0}, D.CreditorType, D.AreaCode, XPDTL.DtlKey, I.ItemGroup, I.ItemType FROM XP 
 Inner Join XPDTL on XP.DocKey = XPDTL.DocKey 
 LEFT OUTER JOIN Creditor D ON (XP.CreditorCode = D.AccNo) 
 Left Outer Join Item I On (XPDTL.ItemCode = I.ItemCode) 
 LEFT OUTER JOIN Project On (XPDTL.ProjNo = Project.ProjNo) 
 LEFT OUTER JOIN Dept On (XPDTL.DeptNo = Dept.DeptNo) 
 LEFT OUTER JOIN TaxType On (XPDTL.TaxType = TaxType.TaxType) 
 WHERE {1}";

                // Splits the incoming column list and reuses columnName as the output SELECT list,
                // which starts empty.
                string[] arrHeader = columnName.Split(',');
                columnName = string.Empty;

                // Names that belong to the detail side or to joined tables. Any name not found
                // here or among the UDFs is assumed to be an XP header column.
                string[] Dtlheader = new string[] {"ItemCode","Location","DtlDescription","FurtherDescription",
                    "YourPONo","YourPODate","DeliveryDate","EstimatedDeliveryDate","ProjNo","DeptNo",
                    "UOM","Qty","Rate","SmallestQty","FOCQty","UnitPrice","Discount",
                    "DiscountAmt","TaxType","TaxRate","DtlTax","SubTotal","LocalSubTotal",
                    "ProjDesc","DeptDesc","SubTotalExTax","DtlTotalInTax","DtlTaxTypeDesc"
                };

                bool isValid = false;

                // Worked example: "DocNo, ItemCode, DtlTax" gives
                // "XP.DocNo,XPDTL.ItemCode,XPDTL.Tax as DtlTax," before the trailing comma is cut.
                // Here DocNo is assumed not to match any UDF.
                foreach (string i in arrHeader)
                {
                    isValid = false;
                    string spacetrimmed = (string)i.Trim();

                    // CreditorType is skipped entirely, because the fixed part of the SELECT
                    // already returns D.CreditorType.
                    if (spacetrimmed != "CreditorType")
                    {
                        foreach (string x in Dtlheader)
                        {
                            if (x == spacetrimmed)
                            {
                                isValid = true;

                                if (x == "DtlDescription")
                                {
                                    // Replacing the whole trimmed string with itself as the target
                                    // yields just the replacement text. So each branch appends
                                    // only the SQL fragment, with its trailing comma.
                                    columnName += spacetrimmed.Replace(spacetrimmed, "XPDTL.Description as " + spacetrimmed + ",");
                                    break;
                                }
                                else if (x == "DtlTax")
                                {
                                    columnName += spacetrimmed.Replace(spacetrimmed, "XPDTL.Tax as " + spacetrimmed + ",");
                                    break;
                                }
                                else if (x == "DtlTransferable")
                                {
                                    columnName += spacetrimmed.Replace(spacetrimmed, "XPDTL.Transferable as " + spacetrimmed + ",");
                                    break;
                                }
                                else if (x == "ProjDesc")
                                {
                                    columnName += spacetrimmed.Replace(spacetrimmed, "Project.Description as " + spacetrimmed + ",");
                                    break;
                                }
                                else if (x == "DeptDesc")
                                {
                                    columnName += spacetrimmed.Replace(spacetrimmed, "Dept.Description as " + spacetrimmed + ",");
                                    break;
                                }
                                else if (x == "DtlTotalInTax")
                                {
                                    columnName += spacetrimmed.Replace(spacetrimmed, "XPDTL.SubTotalExTax + XPDTL.Tax as " + spacetrimmed + ",");
                                    break;
                                }
                                else if (x == "DtlTaxTypeDesc")
                                {
                                    columnName += spacetrimmed.Replace(spacetrimmed, "TaxType.Description as " + spacetrimmed + ",");
                                    break;
                                }

                                // Plain detail fields keep their own name under the XPDTL table,
                                // for example "XPDTL.Qty,".
                                columnName += spacetrimmed.Replace(spacetrimmed, "XPDTL." + spacetrimmed + ",");
                                break;
                            } //checking valid
                        }

                        // UDF matching runs for every name, even one already matched as a detail
                        // field. A name equal to "XP" plus a header field, or "XPDTL" plus a
                        // detail field, gets aliased the same way as in the advanced search.
                        UDFUtil u = new UDFUtil(this.myDBSetting);

                        foreach (UDFColumn c in u.GetUDF("XP"))
                        {
                            if ("XP" + c.FieldName == i.Trim())
                            {
                                columnName = columnName + "XP." + c.FieldName + " AS XP" + c.FieldName + ",";
                                isValid = true;
                                break;
                            } //check udf
                        }

                        foreach (UDFColumn c in u.GetUDF("XPDTL"))
                        {
                            if ("XPDTL" + c.FieldName == i.Trim())
                            {
                                columnName = columnName + "XPDTL." + c.FieldName + " AS XPDTL" + c.FieldName + ",";
                                isValid = true;
                                break;
                            } //check udf
                        }

                        // Unmatched names are treated as header columns. AreaCode, ItemGroup and
                        // ItemType are left out here because the fixed SELECT already returns
                        // D.AreaCode, I.ItemGroup and I.ItemType.
                        if (isValid == false)
                        {
                            // Adding these three again would put a second column with the same
                            // name into the result.
                            if (spacetrimmed != "AreaCode"
                            && spacetrimmed != "ItemGroup"
                            && spacetrimmed != "ItemType")
                            {
                                columnName += spacetrimmed.Replace(spacetrimmed, "XP." + spacetrimmed + ",");
                            }
                        }
                    }
                } //End of for loop

                // Removes the comma left by the last fragment so the list can sit directly before
                // ", D.CreditorType".
                if (columnName.EndsWith(","))
                    columnName = columnName.Remove(columnName.Length - 1, 1);

                columnName = columnName.Trim();

                string strFilterSQL = string.Empty;
                SqlConnection conn = new SqlConnection(this.myDBSetting.ConnectionString);
                try
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = conn;

                    // Builds the WHERE text from the report criteria, with its parameters added to
                    // this cmd.
                    string strSearchSQL = this.GetWhereSQL(criteria, cmd);

                    // An empty condition becomes "(1=1)" so that the ANDed clauses below still
                    // form valid SQL.
                    if (strSearchSQL == string.Empty)
                    {
                        strFilterSQL = String.Format(strSQL, columnName, "(1=1)");
                    }
                    else
                    {
                        strFilterSQL = String.Format(strSQL, columnName, strSearchSQL);
                    }

                    // Adds the same agent and per-user restrictions as the advanced search.
                    string strUserAuthentication = myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(cmd, "XP.PurchaseAgent");
                    if (strUserAuthentication != string.Empty)
                    {
                        strFilterSQL = strFilterSQL + " AND " + strUserAuthentication;
                    }

                    string strFilterByUserSQL = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "XP");
                    if (strFilterByUserSQL.Length > 0) strFilterSQL += " AND " + strFilterByUserSQL;

                    // Without package detail, only rows with both PackageDocKey and ParentDtlKey
                    // null are kept. With package detail but the master excluded, only the
                    // PackageDocKey test applies. With both options on, no package condition is
                    // added.
                    if (!criteria.IncludeItemPackageDetail)
                        strFilterSQL += " AND XPDTL.PackageDocKey IS NULL AND XPDTL.ParentDtlKey IS NULL";
                    else if (criteria.ExcludeItemPackageMaster)
                        strFilterSQL += " AND XPDTL.PackageDocKey IS NULL";

                    cmd.CommandText = strFilterSQL;
                    cmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;

                    SqlDataAdapter da = new SqlDataAdapter(cmd);

                    long[] SelectedKeys = null;

                    // Same keep-and-retick logic as the advanced search: remember ticked DtlKeys,
                    // fill, then tick the same keys again.
                    if (!criteria.KeepSearchResult)
                        dtMaster.Clear();
                    else
                    {
                        if (chkEditColumnName.Length > 0 && dtMaster.Rows.Count > 0)
                        {
                            DataRow[] dr = dtMaster.Select(string.Format("{0} = true", chkEditColumnName));
                            SelectedKeys = new long[dr.Length];
                            for (int i = 0; i < dr.Length; i++)
                                SelectedKeys[i] = CYDETOR.Data.Convert.ToInt64(dr[i]["DtlKey"]);
                        }
                    }

                    // Opened explicitly here. Fill leaves an already-open connection open, and the
                    // finally block closes it.
                    conn.Open();

                    // Merges into the existing table by primary key once the key has been set
                    // after the first fill.
                    da.Fill(dtMaster);

                    if (dtMaster.PrimaryKey.Length == 0)
                        dtMaster.PrimaryKey = new DataColumn[] { dtMaster.Columns["DtlKey"] };

                    // Sorting here is applied to the DefaultView after loading, not in SQL. The
                    // sort names must match result column names, such as AreaCode from the
                    // Creditor join.
                    if (criteria.SortBy == DetailListingSortByOption.DocumentNo)
                        dtMaster.DefaultView.Sort = "DocNo";
                    else if (criteria.SortBy == DetailListingSortByOption.Date)
                        dtMaster.DefaultView.Sort = "DocDate";
                    else if (criteria.SortBy == DetailListingSortByOption.CreditorCode)
                        dtMaster.DefaultView.Sort = "CreditorCode";
                    else if (criteria.SortBy == DetailListingSortByOption.CreditorName)
                        dtMaster.DefaultView.Sort = "CreditorName";
                    else if (criteria.SortBy == DetailListingSortByOption.CreditorType)
                        dtMaster.DefaultView.Sort = "CreditorType";
                    else if (criteria.SortBy == DetailListingSortByOption.Agent)
                        dtMaster.DefaultView.Sort = "PurchaseAgent";
                    else if (criteria.SortBy == DetailListingSortByOption.Area)
                        dtMaster.DefaultView.Sort = "AreaCode";
                    else if (criteria.SortBy == DetailListingSortByOption.ItemCode)
                        dtMaster.DefaultView.Sort = "ItemCode";
                    else if (criteria.SortBy == DetailListingSortByOption.ItemGroup)
                        dtMaster.DefaultView.Sort = "ItemGroup";
                    else if (criteria.SortBy == DetailListingSortByOption.ItemType)
                        dtMaster.DefaultView.Sort = "ItemType";
                    else if (criteria.SortBy == DetailListingSortByOption.Location)
                        dtMaster.DefaultView.Sort = "Location";
                    else if (criteria.SortBy == DetailListingSortByOption.ProjectNo)
                        dtMaster.DefaultView.Sort = "ProjNo";
                    else if (criteria.SortBy == DetailListingSortByOption.DepartmentNo)
                        dtMaster.DefaultView.Sort = "DeptNo";

                    // Ticks the remembered rows again. Keys missing from the new result are
                    // ignored.
                    if (SelectedKeys != null)
                    {
                        foreach (long i in SelectedKeys)
                        {
                            DataRow dr = dtMaster.Rows.Find(i);
                            if (dr != null)
                                dr[chkEditColumnName] = true;
                        }
                    }
                }
                catch (Exception e)
                {
                    if (e is SqlException)
                        DataError.HandleSqlException(e as SqlException);

                    if (!(e is ConstraintException))
                        throw;
                }
                finally
                {
                    conn.Close();
                    conn.Dispose();
                }
            }

            /// <summary>
            /// Combines all fourteen report filters into one SearchCriteria. Its parameters are
            /// written into cmd, and the cancelled-status condition is then appended. The result is
            /// an empty string when nothing applies.
            /// </summary>
            protected string GetWhereSQL(CancelPODetailReportingCriteria reportingCriteria, SqlCommand cmd)
            {
                string strWhere = "";

                // Each AddFilter call receives one filter object from the criteria. BuildSQL later
                // turns the whole set into SQL text.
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

                // MatchAll is set before BuildSQL, which turns the added filters into one
                // condition.
                criteria.MatchAll = true;
                string filter = criteria.BuildSQL(cmd);
                if (filter.Length > 0)
                    strWhere = filter;

                // UnCancelled adds XP.Cancelled = 'F' and Cancelled adds 'T'. Any other option,
                // such as All, adds no cancelled test at all.
                if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.UnCancelled)
                {
                    if (strWhere.Length > 0)
                        strWhere = strWhere + " And XP.Cancelled = 'F' ";
                    else
                        strWhere = " XP.Cancelled = 'F' ";
                }
                else if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.Cancelled)
                {
                    if (strWhere.Length > 0)
                        strWhere = strWhere + " And XP.Cancelled = 'T' ";
                    else
                        strWhere = " XP.Cancelled = 'T' ";
                }

                return strWhere;
            }

            /// <summary>
            /// Returns the SELECT used as a derived table for package-aware detail rows. It takes
            /// XPDTL rows as alias A and left-joins item, location, project, department, UOM, stock
            /// balance and tax data, so a detail row is kept even when a lookup has no match.
            /// </summary>
            protected string CreateViewCancelPODetailSqlString()
            {
                UDFUtil u = new UDFUtil(this.myDBSetting);
                // User-defined XPDTL columns are read through alias A to match the FROM clause
                // below.
                string udAdd = u.GetUDFSQLColumns("A", "XPDTL");

                // UnitPriceAfterDiscount avoids division by zero: Qty 3 with SubTotal 90 gives 30,
                // while Qty 0 returns SubTotal unchanged. In SubTotalWithTax, COALESCE makes a
                // null part count as 0, so a null Tax with SubTotal 50 gives 50.
                return @"
SELECT A.DtlKey, A.DocKey, A.Seq, A.Numbering, A.MainItem, A.Description, A.FurtherDescription, 
A.Qty, A.SmallestQty, A.UnitPrice, A.SmallestUnitPrice, A.Discount, A.DiscountAmt, A.UserUOM, 
A.PrintOut, A.FullTransferOption, CASE WHEN A.Qty = 0 THEN A.SubTotal ELSE A.SubTotal / A.Qty END AS UnitPriceAfterDiscount, 
J.*, A.Tax, A.LocalTax, A.SubTotalExTax, A.SubTotal, A.LocalSubTotal, A.CalcByPercent, A.AddToSubTotal, 
A.FOCQty, A.FromDocType, A.FromDocNo, A.FromDocDtlKey, A.Indent, A.DtlType, A.Rate, A.FontStyle, A.PackageDocKey, COALESCE(A.Tax,0)+COALESCE(A.SubTotal,0) AS SubTotalWithTax,
B.*, C.*, D.*, E.*, F.*, G.BalQty AS LocationBalQty " + udAdd + @"
FROM XPDTL A
LEFT OUTER JOIN vItem B ON (A.ItemCode=B.ItemCode)
LEFT OUTER JOIN vLocation C ON (A.Location=C.Location)
LEFT OUTER JOIN vProject D ON (A.ProjNo=D.ProjNo)
LEFT OUTER JOIN vDept E ON (A.DeptNo=E.DeptNo)
LEFT OUTER JOIN vItemUOM F ON (A.ItemCode=F.UOMItemCode AND A.UOM=F.UOM)
LEFT OUTER JOIN ItemBalQty G ON (A.ItemCode=G.ItemCode AND A.UOM=G.UOM AND A.Location=G.Location)
LEFT OUTER JOIN vTaxType J ON (A.TaxType=J.TaxType)";
            }
        }

        /// <summary>
        /// The old* fields hold the criteria values used for the cached oldDataSource. Print and
        /// Preview compare against them to decide whether to reload.
        /// </summary>
        protected DetailListingGroupByOption oldGroupBy;
        protected DetailListingSortByOption oldSortBy;
        protected bool oldShowCriteria = false;
        protected bool oldIncItemPackageDetail = false;
        protected bool oldExcItemPackageMaster = false;
        /// <summary>
        /// Starts as a plain object placeholder. It is replaced by the first print or preview,
        /// because the criteria comparison then decides whether to reload.
        /// </summary>
        protected object oldDataSource = new object();
        /// <summary>
        /// The DtlKey list behind oldDataSource. The search methods reset it to "", forcing a
        /// reload on the next print or preview.
        /// </summary>
        protected string oldDtlKeyList = "";

        /// <summary>
        /// Internal constructor; callers go through Create.
        /// </summary>
        internal CancelPODetailListingReport(DBSetting dbSetting)
            : base(dbSetting)
        {
        }

        /// <summary>
        /// Factory returning the SQL Server subclass when the server type is SQLServer. Other types
        /// are passed to ThrowServerTypeNotSupportedException, and cmd is still null at that point.
        /// </summary>
        public static CancelPODetailListingReport Create(DBSetting dbSetting)
        {
            CancelPODetailListingReport cmd = null;
            // The only server type handled here is SQL Server.
            if (dbSetting.ServerType == DBServerType.SQLServer)
            {
                cmd = new CancelPODetailListingReport.CancelPOReportCommandSQL(dbSetting);
            }
            else
                dbSetting.ThrowServerTypeNotSupportedException();

            return cmd;
        }

        /// <summary>
        /// Base version returns null. The report path depends on the SQL subclass override to
        /// supply a DataSet.
        /// </summary>
        protected virtual DataSet LoadDetailListingReportData(string dtlKeys, CancelPODetailReportingCriteria criteria)
        {
            return null;
        }

        /// <summary>
        /// Base designer loader also returns null and is overridden by the SQL subclass.
        /// </summary>
        protected virtual DataSet LoadDetailListingReportDesignerData()
        {
            return null;
        }

        /// <summary>
        /// Base search does nothing. Only the SQL subclass fills the DataSet.
        /// </summary>
        public virtual void DetailListingBasicSearch(CancelPODetailReportingCriteria criteria, string columnName, DataSet newDS, string chkEditColumnName)
        {
            return;
        }

        /// <summary>
        /// Same as the basic search: a do-nothing default replaced in the SQL subclass.
        /// </summary>
        public virtual void DetailListingAdvanceSearch(CancelPOAdvanceCriteria criteria, DataSet newDS, CancelPOReportTypeOption reportTypeOption, string checkEditColumnName)
        {
            return;
        }

        /// <summary>
        /// Prints the report, reusing the cached data source when neither the key list nor any
        /// compared option has changed.
        /// </summary>
        public void PrintDetailListingReport(string dtlKeys, CancelPODetailReportingCriteria criteria, bool isDefaultReport)
        {
            // The key list is compared case-sensitively. ReadableText and the filter values are
            // not compared, so only these six values trigger a reload.
            if (String.Compare(this.oldDtlKeyList, dtlKeys, false) != 0
                || this.oldGroupBy != criteria.GroupBy
                || this.oldSortBy != criteria.SortBy
                || this.oldShowCriteria != criteria.IsShowCriteria
                || this.oldIncItemPackageDetail != criteria.IncludeItemPackageDetail
                || this.oldExcItemPackageMaster != criteria.ExcludeItemPackageMaster)
            {
                // Loads and wraps the data first, then records the values it was built from.
                this.oldDataSource = GetDetailListingReportDataSource(dtlKeys, criteria);
                this.oldDtlKeyList = dtlKeys;

                this.oldGroupBy = criteria.GroupBy;
                this.oldSortBy = criteria.SortBy;
                this.oldShowCriteria = criteria.IsShowCriteria;
                this.oldIncItemPackageDetail = criteria.IncludeItemPackageDetail;
                this.oldExcItemPackageMaster = criteria.ExcludeItemPackageMaster;
            }

            // Report title comes from the localizer. The two fixed strings are passed to
            // ReportInfo together with the readable criteria text.
            CYDETOR.TelroNex.Report.ReportInfo repInfo = new CYDETOR.TelroNex.Report.ReportInfo(Localizer.GetString(CancelPOString.CancelPODetailListing, new object[0]), "INV_PURCHASE_XP_DTLLIST_REPORT_PRINT", "INV_PURCHASE_XP_DTLLIST_REPORT_EXPORT", criteria.ReadableText);
            // Prints using the shared style name and the cached data source.
            CYDETOR.TelroNex.Report.ReportTool.PrintReport(CancelPODetailListingReport.DetailListingReportStyle, this.oldDataSource, this.myDBSetting, isDefaultReport, base.ReportOption, repInfo);
        }

        /// <summary>
        /// Preview twin of PrintDetailListingReport, with the same cache test and refresh steps.
        /// </summary>
        public void PreviewDetailListingReport(string dtlKeys, CancelPODetailReportingCriteria criteria, bool isDefaultReport)
        {
            if (String.Compare(this.oldDtlKeyList, dtlKeys, false) != 0
                || this.oldGroupBy != criteria.GroupBy
                || this.oldSortBy != criteria.SortBy
                || this.oldShowCriteria != criteria.IsShowCriteria
                || this.oldIncItemPackageDetail != criteria.IncludeItemPackageDetail
                || this.oldExcItemPackageMaster != criteria.ExcludeItemPackageMaster)
            {
                this.oldDataSource = GetDetailListingReportDataSource(dtlKeys, criteria);
                this.oldDtlKeyList = dtlKeys;

                this.oldGroupBy = criteria.GroupBy;
                this.oldSortBy = criteria.SortBy;
                this.oldShowCriteria = criteria.IsShowCriteria;
                this.oldIncItemPackageDetail = criteria.IncludeItemPackageDetail;
                this.oldExcItemPackageMaster = criteria.ExcludeItemPackageMaster;
            }

            CYDETOR.TelroNex.Report.ReportInfo repInfo = new CYDETOR.TelroNex.Report.ReportInfo(Localizer.GetString(CancelPOString.CancelPODetailListing, new object[0]), "INV_PURCHASE_XP_DTLLIST_REPORT_PRINT", "INV_PURCHASE_XP_DTLLIST_REPORT_EXPORT", criteria.ReadableText);
            // The extra false argument is passed only in PreviewReport's call to ReportTool.
            CYDETOR.TelroNex.Report.ReportTool.PreviewReport(CancelPODetailListingReport.DetailListingReportStyle, this.oldDataSource, this.myDBSetting, isDefaultReport, false, base.ReportOption, repInfo);
        }

        /// <summary>
        /// Wraps the loaded rows into a DocumentReportDataSet and adds a one-row "Report Option"
        /// table holding the criteria as text and dates. A null criteria, as from the designer, is
        /// replaced with a default instance.
        /// </summary>
        private CYDETOR.TelroNex.Report.DocumentReportDataSet PreparingDetailListingReportDataSet(DataSet dsReportData, CancelPODetailReportingCriteria criteria, string dataName)
        {
            CYDETOR.TelroNex.Report.DocumentReportDataSet ds = new CYDETOR.TelroNex.Report.DocumentReportDataSet(this.myDBSetting, dataName, "Cancel Purchase Order Master");

            // A DataTable can belong to only one DataSet at a time. That is why it is removed from
            // the source DataSet before being added to ds; adding it directly would throw.
            DataTable dt = dsReportData.Tables[0];
            dsReportData.Tables.Remove(dt);
            ds.Tables.Add(dt);

            // Describes the options used for this run, so the report layout can print them.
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

            // The designer path passes null, so a default criteria object supplies the values for
            // the option row.
            if (criteria == null)
            {
                criteria = new CancelPODetailReportingCriteria();
            }

            DataRow dr = reportOptionTable.NewRow();

            dr["Criteria"] = criteria.ReadableText;
            dr["ShowCriteria"] = (criteria.IsShowCriteria ? "Yes" : "No");
            dr["GroupBy"] = criteria.GroupBy;
            dr["SortBy"] = criteria.SortBy;
            // Only a range-type date filter carries dates. A missing From becomes
            // DateTime.MinValue and a missing To becomes DateTime.MaxValue, so the printed range
            // is open-ended on that side.
            if (criteria.DateFilter.Type == FilterType.ByRange)
            {
                // Catches both a null bound and one whose text is empty before the value is cast
                // to DateTime.
                if (criteria.DateFilter.From == null || criteria.DateFilter.From.ToString().Length == 0)
                    dr["FromDate"] = DateTime.MinValue;
                else
                    dr["FromDate"] = (DateTime)criteria.DateFilter.From;

                if (criteria.DateFilter.To == null || criteria.DateFilter.To.ToString().Length == 0)
                    dr["ToDate"] = DateTime.MaxValue;
                else
                    dr["ToDate"] = (DateTime)criteria.DateFilter.To;
            }
            else
            {
                dr["FromDate"] = DateTime.MinValue;
                dr["ToDate"] = DateTime.MaxValue;
            }

            // Each filter is stored as its own type string for the layout to show.
            dr["DocumentFilterTypeString"] = criteria.DocumentFilter.ToFilterTypeString();
            dr["CreditorFilterTypeString"] = criteria.CreditorFilter.ToFilterTypeString();
            dr["CreditorTypeFilterTypeString"] = criteria.CreditorTypeFilter.ToFilterTypeString();
            dr["PurchaseAgentFilterTypeString"] = criteria.AgentFilter.ToFilterTypeString();
            dr["CurrencyFilterTypeString"] = criteria.CurrencyFilter.ToFilterTypeString();
            dr["AreaFilterTypeString"] = criteria.AreaFilter.ToFilterTypeString();

            dr["PurchaseLocationFilterTypeString"] = criteria.PurchaseLocationFilter.ToFilterTypeString();

            // Any option that is neither All nor Cancelled is shown as uncancelled.
            if (criteria.IsPrintCancelled == CancelledDocumentOption.All)
                dr["CancelledStatus"] = "Show All";
            else if (criteria.IsPrintCancelled == CancelledDocumentOption.Cancelled)
                dr["CancelledStatus"] = "Show Cancelled";
            else
                dr["CancelledStatus"] = "Show Uncancelled";

            reportOptionTable.Rows.Add(dr);
            ds.Tables.Add(reportOptionTable);
            // AddDefaultTables is called after both the data table and the option table have been
            // added to ds.
            ds.AddDefaultTables();

            return ds;
        }

        /// <summary>
        /// Report path: load rows for the chosen keys, then wrap them with the option table.
        /// </summary>
        public object GetDetailListingReportDataSource(string dtlKeys, CancelPODetailReportingCriteria criteria)
        {
            DataSet ds = LoadDetailListingReportData(dtlKeys, criteria);
            return PreparingDetailListingReportDataSet(ds, criteria, "Cancel Purchase Order Detail Listing");
        }

        /// <summary>
        /// Designer path: sample rows with null criteria, so the option row shows default values.
        /// </summary>
        public object GetDetailListingReportDesignerDataSource()
        {
            DataSet ds = LoadDetailListingReportDesignerData();
            return PreparingDetailListingReportDataSet(ds, null, "Cancel Purchase Order Detail Listing");
        }
    }
}
