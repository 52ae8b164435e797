/*
 * The SQL Server subclass of CashSaleListingReport runs the queries the base class leaves
 * abstract. The search methods build a SELECT from a column list plus criteria, agent and per-user
 * filters, then fill or merge into a caller's grid table, restoring checked rows. The Load methods
 * fill Master, Detail and PackageDetail from the vCashSale views for one key, a key list or a
 * sample. GetPaymentTable reads AR payment rows, and GetWhereSQL joins the search criteria with a
 * cancelled-status condition.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.Invoicing.Sales.CashSale
{
    public partial class CashSaleListingReport
    {
        // Inner class begin -

        /// <summary>
        /// CashSaleListingReport Class for SQL Server.
        /// </summary>
        public class CashSalesListingReportSQL : CashSaleListingReport
        {
            /// <summary>
            /// Reached only through CashSaleListingReport.Create, which also reads the aging
            /// option.
            /// </summary>
            internal CashSalesListingReportSQL(DBSetting dbSetting)
                : base(dbSetting)
            {
            }

            /// <summary>
            /// The flag tells BuildSalesSQLFromCommaSeparatedString that a debtor-type or area
            /// filter is in use.
            /// </summary>
            internal override void DocumentListingBasicSearch(CashSaleReportingCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
            {
                var bCovertDebtorType = false;

                if (criteria.DebtorTypeFilter.Type != FilterType.NotUsed
                   || criteria.AreaFilter.Type != FilterType.NotUsed)
                {
                    bCovertDebtorType = true;
                }

                // The returned SELECT has no WHERE clause. Every later condition is appended as
                // text, while their parameters go on cmd.
                string sql = ((InvoicingCommonCommand)CashSaleCommand.Create(this.myDBSetting)).BuildSalesSQLFromCommaSeparatedString(columnName, bCovertDebtorType);
                SqlConnection conn = new SqlConnection(this.myDBSetting.ConnectionString);

                try
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = conn;

                    // GetWhereSQL adds its parameters to cmd, so the same command must run the
                    // final text. "(1=1)" keeps the later " AND " appends valid when there are no
                    // criteria.
                    string where = this.GetWhereSQL(criteria, cmd);
                    if (where == string.Empty)
                    {
                        sql += " Where (1=1)";
                    }
                    else
                    {
                        sql += string.Format(" WHERE {0}", where);
                    }

                    // Restricts results to the sales agents the user may see, binding its values
                    // on the same command.
                    string salesAgentCondition = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd, "CS.SalesAgent");
                    if ((salesAgentCondition) != string.Empty)
                    {
                        sql += " AND " + salesAgentCondition;
                    }

                    // Adds the per-user document restriction for CS when one applies.
                    string strFilteredByUserSQL = SQLHelper.BuildFilteredByUserSQL(this.myDBSetting, "CS");
                    if (strFilteredByUserSQL.Length > 0)
                        sql += " AND " + strFilteredByUserSQL;

                    cmd.CommandText = sql;
                    // The timeout comes from the general search setting.
                    cmd.CommandTimeout = Settings.GeneralSetting.GetOrCreate(this.myDBSetting).SearchCommandTimeout;
                    SqlDataAdapter adapter = new SqlDataAdapter(cmd);

                    // When results are kept, the DocKeys of checked rows are saved before the fill
                    // so the marks can be put back; otherwise the grid is cleared.
                    long[] checkedKeys = null;
                    if (!criteria.KeepSearchResult)
                        resultDataTable.Clear();
                    else
                    {
                        if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
                        {
                            DataRow[] rows = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));
                            checkedKeys = new long[rows.Length];
                            for (int i = 0; i < rows.Length; i++)
                                checkedKeys[i] = CYDETOR.Data.Convert.ToInt64(rows[i]["DocKey"]);
                        }
                    }

                    // The connection is opened only for the fill and closed in finally, even on
                    // error.
                    conn.Open();
                    adapter.Fill(resultDataTable);
                    // DocKey becomes the key after the first fill. Later fills into a kept table
                    // then match rows by DocKey, and Rows.Find works below.
                    if (resultDataTable.PrimaryKey.Length == 0)
                        resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };

                    // Only the document-number and date sort options change the view's sort; other
                    // options keep the existing sort.
                    if (criteria.SortBy == ListingSortByOption.DocumentNo)
                        resultDataTable.DefaultView.Sort = "DocNo";
                    else if (criteria.SortBy == ListingSortByOption.Date)
                        resultDataTable.DefaultView.Sort = "DocDate";

                    // Checked keys still present in the result are marked again, while keys no
                    // longer returned are dropped.
                    if (checkedKeys != null)
                    {
                        foreach (long docKey in checkedKeys)
                        {
                            DataRow row = resultDataTable.Rows.Find(docKey);
                            if (row != null)
                                row[checkEditColumnName] = true;
                        }
                    }
                }
                catch (SqlException sqlException)
                {
                    // SqlException is passed to DataError and rethrown, so callers still see the
                    // failure.
                    DataError.HandleSqlException(sqlException);
                    throw;
                }
                finally
                {
                    conn.Close();
                }
            }

            /// <summary>
            /// Advanced search: the criteria are applied inside a DocKey IN subquery over CS joined
            /// with Debtor, Area, Member and CSDTL. Condition text can use aliases A, B, C, Debtor
            /// and Area, and the IN keeps one row per document despite the detail join.
            /// </summary>
            internal override void AdvanceSearch(CashSaleAdvanceCriteria criteria, string columnName,
                DataTable resultDataTable, string checkEditColumnName)
            {
                string sql = ((InvoicingCommonCommand)CashSaleCommand.Create(this.myDBSetting)).BuildSalesSQLFromCommaSeparatedString(columnName, false);
                SqlConnection conn = new SqlConnection(this.myDBSetting.ConnectionString);
                try
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = conn;

                    // BuildSQL puts its parameters on cmd, the command that is executed.
                    string where = criteria.BuildSQL(cmd);
                    string salesAgentCondition = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd, "CS.SalesAgent");

                    // Without criteria, the subquery still lists every CS key, so only the agent
                    // and user filters narrow the result.
                    if (where != string.Empty)
                    {
                        sql += string.Format(" WHERE CS.DocKey in ( Select A.DocKey From CS A LEFT OUTER JOIN Debtor ON (A.DebtorCode=Debtor.AccNo) LEFT OUTER JOIN Area ON (Debtor.AreaCode=Area.AreaCode) LEFT OUTER JOIN Member C ON (A.MemberNo=C.MemberNo) LEFT OUTER JOIN CSDTL B ON (A.DocKey = B.DocKey) WHERE {1} )", columnName, where);
                    }
                    else
                    {
                        sql += string.Format(" WHERE CS.DocKey in ( Select A.DocKey From CS A LEFT OUTER JOIN Debtor ON (A.DebtorCode=Debtor.AccNo) LEFT OUTER JOIN Area ON (Debtor.AreaCode=Area.AreaCode) LEFT OUTER JOIN Member C ON (A.MemberNo=C.MemberNo) LEFT OUTER JOIN CSDTL B ON (A.DocKey = B.DocKey) )", columnName);
                    }

                    if ((salesAgentCondition) != string.Empty)
                    {
                        sql += " AND " + salesAgentCondition;
                    }

                    string strFilteredByUserSQL = SQLHelper.BuildFilteredByUserSQL(this.myDBSetting, "CS");
                    if (strFilteredByUserSQL.Length > 0)
                        sql += " AND " + strFilteredByUserSQL;

                    cmd.CommandText = sql;
                    cmd.CommandTimeout = Settings.GeneralSetting.GetOrCreate(this.myDBSetting).SearchCommandTimeout;
                    SqlDataAdapter adapter = new SqlDataAdapter(cmd);

                    // Keeps and restores checked rows as in the basic search, but applies no sort.
                    long[] checkedKeys = null;
                    if (!criteria.KeepSearchResult)
                        resultDataTable.Clear();
                    else
                    {
                        if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
                        {
                            DataRow[] rows = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));
                            checkedKeys = new long[rows.Length];
                            for (int i = 0; i < rows.Length; i++)
                                checkedKeys[i] = CYDETOR.Data.Convert.ToInt64(rows[i]["DocKey"]);
                        }
                    }

                    conn.Open();
                    adapter.Fill(resultDataTable);
                    if (resultDataTable.PrimaryKey.Length == 0)
                        resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };

                    if (checkedKeys != null)
                    {
                        foreach (long docKey in checkedKeys)
                        {
                            DataRow row = resultDataTable.Rows.Find(docKey);
                            if (row != null)
                                row[checkEditColumnName] = true;
                        }
                    }
                }
                catch (SqlException sqlException)
                {
                    DataError.HandleSqlException(sqlException);
                    throw;
                }
                finally
                {
                    conn.Close();
                }
            }

            /// <summary>
            /// Returns an empty string when no CS row has the key.
            /// </summary>
            protected override string GetDocumentNo(long docKey)
            {
                object obj = this.myDBSetting.ExecuteScalar("SELECT DocNo FROM CS WHERE DocKey=?", docKey);
                if (obj == null)
                    return "";
                return obj.ToString();
            }

            /// <summary>
            /// Designer sample: the first five cash sales by DocKey, with only detail and
            /// sub-detail rows marked PrintOut 'T'.
            /// </summary>
            protected override DataSet LoadDesignReportData()
            {
                string masterSql = "SELECT TOP 5 * FROM vCashSale ORDER BY DOCKEY";
                string detailSql = " SELECT A.*, C.SuppCustItemCode as CustomerItemCode, C.Ref,  A.Location AS SG_Location, A.ProjNo AS SG_ProjNo, A.DeptNo AS SG_DeptNo, A.BatchNo AS SG_BatchNo, A.FromDocNo AS SG_FromDocNo  FROM  vCashSaleDetail A INNER JOIN vCashSale B  ON A.DocKey = B.DocKey Left Outer Join ItemPrice C  ON (B.DebtorCode = C.AccNo AND A.ItemCode = C.ItemCode AND A.UOM = C.UOM)  WHERE (A.DocKey In (SELECT TOP 5 DocKey FROM vCashSale ORDER BY DOCKEY)) And A.PrintOut = 'T' ORDER BY A.DocKey, A.Seq";
                string subDetailSql = " SELECT A.* FROM vCashSaleSubDetail A  WHERE (A.DocKey In (SELECT TOP 5 DocKey FROM vCashSale ORDER BY DOCKEY)) And A.PrintOut = 'T' ORDER BY A.DocKey, A.Seq";

                DataSet ds = new DataSet();
                this.myDBSetting.LoadDataSet(ds, "Master", masterSql, false);
                this.myDBSetting.LoadDataSet(ds, "Detail", detailSql, false);
                this.myDBSetting.LoadDataSet(ds, "PackageDetail", subDetailSql, false);

                return ds;
            }

            /// <summary>
            /// All three queries are filtered by the same key. Each gets its own SqlParameter
            /// because one parameter object cannot sit in two commands' parameter collections.
            /// </summary>
            protected override DataSet LoadReportData(long docKey)
            {
                string masterSql = "SELECT * FROM vCashSale WHERE DocKey=@DocKey";
                string detailSql = " SELECT A.*, C.SuppCustItemCode as CustomerItemCode, C.Ref,  A.Location AS SG_Location, A.ProjNo AS SG_ProjNo, A.DeptNo AS SG_DeptNo,  A.BatchNo AS SG_BatchNo, A.FromDocNo AS SG_FromDocNo  FROM  vCashSaleDetail A INNER JOIN vCashSale B  ON A.DocKey = B.DocKey Left Outer Join ItemPrice C  ON (B.DebtorCode = C.AccNo AND A.ItemCode = C.ItemCode AND A.UOM = C.UOM)  WHERE (A.DocKey = @DocKey) And A.PrintOut = 'T' ORDER BY A.Seq";
                string subDetailSql = " SELECT A.* FROM vCashSaleSubDetail A  WHERE (A.DocKey = @DocKey) And A.PrintOut = 'T' ORDER BY A.Seq";

                DataSet ds = new DataSet();
                this.myDBSetting.LoadDataSet(ds, "Master", masterSql, false, new SqlParameter("@DocKey", docKey));
                this.myDBSetting.LoadDataSet(ds, "Detail", detailSql, false, new SqlParameter("@DocKey", docKey));
                this.myDBSetting.LoadDataSet(ds, "PackageDetail", subDetailSql, false, new SqlParameter("@DocKey", docKey));

                return ds;
            }

            /// <summary>
            /// Listing designer sample of 100 rows, given SortID and Debtor Code group columns so
            /// the listing layout has the fields it binds to.
            /// </summary>
            protected override DataSet LoadDocumentListingReportDesignerData()
            {
                string masterSql = "SELECT TOP 100 * {0} {1}FROM vCashSale";
                string detailSql = " SELECT A.*, C.SuppCustItemCode as CustomerItemCode, C.Ref  FROM  vCashSaleDetail A INNER JOIN vCashSale B  ON A.DocKey = B.DocKey Left Outer Join ItemPrice C  ON (B.DebtorCode = C.AccNo AND A.ItemCode = C.ItemCode AND A.UOM = C.UOM)  WHERE A.DocKey IN (SELECT TOP 100 DocKey FROM vCashSale) And A.PrintOut = 'T' ORDER BY A.DocKey, A.Seq";
                string subDetailSql = "SELECT * FROM vCashSaleSubDetail WHERE DocKey IN (SELECT TOP 100 DocKey FROM vCashSale) AND PrintOut = 'T' ORDER BY DocKey, Seq";

                // Style 112 renders the date as yyyymmdd, so SortID sorts by date as text.
                string sortFields = ",convert(nvarchar(10),vCashSale.DocDate,112) AS SortID ";
                string groupFieldsAndCondition = ",vCashSale.DebtorCode AS GroupID, 'Debtor Code' AS GroupIDName, vCashSale.DebtorCode AS GroupIDDisplay, vCashSale.DebtorName AS GroupIDDescription ";

                masterSql = string.Format(masterSql, sortFields, groupFieldsAndCondition);

                DataSet ds = new DataSet();
                this.myDBSetting.LoadDataSet(ds, "Master", masterSql, false);
                this.myDBSetting.LoadDataSet(ds, "Detail", detailSql, false);
                this.myDBSetting.LoadDataSet(ds, "PackageDetail", subDetailSql, false);

                return ds;
            }

            /// <summary>
            /// The keys are sent as one comma-separated string to LIST. Master gains SortID and
            /// GroupID columns chosen by criteria, and detail and sub-detail keep only PrintOut 'T'
            /// rows.
            /// </summary>
            protected override DataSet LoadDocumentListingReportData(long[] docKeys, CashSaleReportingCriteria criteria)
            {
                string masterSql = "SELECT * {0} {1} FROM vCashSale WHERE DocKey IN (SELECT * FROM LIST(@DocKeyList))";
                string detailSql = " SELECT A.*, C.SuppCustItemCode as CustomerItemCode, C.Ref,  A.Location AS SG_Location, A.ProjNo AS SG_ProjNo, A.DeptNo AS SG_DeptNo,  A.BatchNo AS SG_BatchNo, A.FromDocNo AS SG_FromDocNo  FROM  vCashSaleDetail A INNER JOIN vCashSale B  ON A.DocKey = B.DocKey Left Outer Join ItemPrice C  ON (B.DebtorCode = C.AccNo AND A.ItemCode = C.ItemCode AND A.UOM = C.UOM)  WHERE A.DocKey IN (SELECT * FROM LIST(@DocKeyList)) And A.PrintOut = 'T' ORDER BY A.DocKey, A.Seq";
                string subDetailSql = "SELECT * FROM vCashSaleSubDetail WHERE DocKey IN (SELECT * FROM LIST(@DocKeyList)) AND PrintOut = 'T' ORDER BY Seq";
                string sortFields = "";
                string groupFieldsAndCondition = "";

                // When criteria is null, as on the document-style path, no SortID or Group columns
                // are added. Sort options other than document number and date add no SortID
                // either.
                if (criteria != null)
                {
                    if (criteria.SortBy == ListingSortByOption.DocumentNo)
                        sortFields = ",vCashSale.DocNo AS SortID";
                    else if (criteria.SortBy == ListingSortByOption.Date)
                        sortFields = ",convert(nvarchar(10),vCashSale.DocDate,112) AS SortID ";

                    // Each group option fills GroupID, GroupIDName, GroupIDDisplay and
                    // GroupIDDescription. Date uses style 23 (yyyy-mm-dd) with dashes replaced by
                    // slashes. Month keeps the yyyymm prefix of style 112, and Year keeps its
                    // first four characters. Display and description texts use style 103 or the
                    // month name and year.
                    if (criteria.GroupBy == ListingGroupByOption.NoGroupBy)
                        groupFieldsAndCondition = ",'' AS GroupID, '' AS GroupIDName, '' AS GroupIDDisplay, '' AS GroupIDDescription ";
                    else if (criteria.GroupBy == ListingGroupByOption.DebtorCode)
                        groupFieldsAndCondition = ",vCashSale.DebtorCode AS GroupID, 'Debtor Code' AS GroupIDName, vCashSale.DebtorCode AS GroupIDDisplay, vCashSale.DebtorName AS GroupIDDescription ";
                    else if (criteria.GroupBy == ListingGroupByOption.DebtorType)
                        groupFieldsAndCondition = ",vCashSale.DebtorType AS GroupID, 'Debtor Type' AS GroupIDName, vCashSale.DebtorType AS GroupIDDisplay, vCashSale.DebtorTypeDescription AS GroupIDDescription ";
                    else if (criteria.GroupBy == ListingGroupByOption.Agent)
                        groupFieldsAndCondition = ",vCashSale.SalesAgent AS GroupID, 'Sales Agent' AS GroupIDName, vCashSale.SalesAgent AS GroupIDDisplay, vCashSale.SalesAgentDescription AS GroupIDDescription ";
                    else if (criteria.GroupBy == ListingGroupByOption.Currency)
                        groupFieldsAndCondition = ",vCashSale.CurrencyCode AS GroupID, 'Currency Code' AS GroupIDName, vCashSale.CurrencyCode AS GroupIDDisplay, vCashSale.CurrencyWord AS GroupIDDescription ";
                    else if (criteria.GroupBy == ListingGroupByOption.Area)
                        groupFieldsAndCondition = ",vCashSale.DebtorAreaCode AS GroupID, 'Area Code' AS GroupIDName, vCashSale.DebtorAreaCode AS GroupIDDisplay, vCashSale.DebtorAreaDescription AS GroupIDDescription ";
                    else if (criteria.GroupBy == ListingGroupByOption.SalesLocation)
                        groupFieldsAndCondition = ",vCashSale.SalesLocation AS GroupID, 'Sales Location' AS GroupIDName, vCashSale.SalesLocation AS GroupIDDisplay, vCashSale.SalesLocation AS GroupIDDescription ";
                    else if (criteria.GroupBy == ListingGroupByOption.Date)
                        groupFieldsAndCondition = ",replace(convert(nvarchar(10),vCashSale.DocDate,23),'-','/') AS GroupID, 'Date' AS GroupIDName, replace(convert(nvarchar(10),vCashSale.DocDate,103) , '/', '') AS GroupIDDisplay, 'Group By ' + convert(nvarchar(10),vCashSale.DocDate,103) As GroupIDDescription ";
                    else if (criteria.GroupBy == ListingGroupByOption.Month)
                        groupFieldsAndCondition = ",convert(nvarchar(6),vCashSale.DocDate,112) AS GroupID, 'Month' AS GroupIDName, DateName(mm,vCashSale.DocDate) + ' '+ cast(year(vCashSale.DocDate) as varchar(4)) AS GroupIDDisplay, 'Group By ' + DateName(mm,vCashSale.DocDate) + ' '+ cast(year(vCashSale.DocDate) as varchar(4)) AS GroupIDDescription ";
                    else if (criteria.GroupBy == ListingGroupByOption.Year)
                        groupFieldsAndCondition = ",convert(nvarchar(4),vCashSale.DocDate,112) AS GroupID, 'Year' AS GroupIDName, convert(nvarchar(4),vCashSale.DocDate,112) AS GroupIDDisplay, 'Group By ' + convert(nvarchar(4),vCashSale.DocDate,112) AS GroupIDDescription ";
                   
                }

                // {0} takes the sort column and {1} the group columns, both starting with a comma
                // so an empty string leaves valid SQL.
                masterSql = string.Format(masterSql, sortFields, groupFieldsAndCondition);

                // The keys become the comma-separated list given to every query.
                string docKeyList = StringHelper.IListToCommaString(docKeys);

                DataSet ds = new DataSet();
                this.myDBSetting.LoadDataSet(ds, "Master", masterSql, false, new SqlParameter("@DocKeyList", docKeyList));
                this.myDBSetting.LoadDataSet(ds, "Detail", detailSql, false, new SqlParameter("@DocKeyList", docKeyList));
                this.myDBSetting.LoadDataSet(ds, "PackageDetail", subDetailSql, false, new SqlParameter("@DocKeyList", docKeyList));

                return ds;
            }

            /// <summary>
            /// The payment master and its detail rows for one key, with detail rows in Seq order.
            /// </summary>
            protected override DataSet GetPaymentTable(long referPaymentDocKey)
            {
                DataSet ds = new DataSet();
                this.myDBSetting.LoadDataSet(ds, "ARPaymentMaster", "Select * From ARPayment Where DocKey = ?", false, referPaymentDocKey);
                this.myDBSetting.LoadDataSet(ds, "ARPaymentDetail", "Select * From ARPaymentDtl Where DocKey = ? ORDER BY Seq", false, referPaymentDocKey);

                return ds;
            }

            /// <summary>
            /// Starts from the search criteria, adding their parameters to cmd, then adds the
            /// cancelled condition. Example: criteria text X with Cancelled gives "X And
            /// CS.Cancelled = 'T' ".
            /// </summary>
            protected string GetWhereSQL(CashSaleReportingCriteria reportingCriteria, SqlCommand cmd)
            {
                string strSQL = "";

                string strWhere = reportingCriteria.GetSearchCriteria().BuildSQL(cmd);
                if (strWhere.Length > 0)
                {
                    strSQL = strWhere;
                }

                // All adds no cancelled condition, so an empty result tells the caller to use its
                // "(1=1)" form.
                if (reportingCriteria.CancelledDocumentOption == CancelledDocumentOption.Cancelled)
                {
                    if (strSQL.Length > 0) strSQL += " And CS.Cancelled = 'T' ";
                    else strSQL = " CS.Cancelled = 'T' ";
                }
                else if (reportingCriteria.CancelledDocumentOption == CancelledDocumentOption.UnCancelled)
                {
                    if (strSQL.Length > 0) strSQL += " And CS.Cancelled = 'F' ";
                    else strSQL = " CS.Cancelled = 'F' ";
                }

                return strSQL;
            }
        }
        // Inner class end -
    }
}
