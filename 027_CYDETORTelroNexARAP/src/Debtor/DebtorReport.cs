/*
 * Searches debtors for the listing screens and loads the data behind debtor listing reports and
 * the report designer. DebtorReportCommandSQL turns the criteria into SQL text, runs it on its own
 * connection and fills or merges rows into a caller's DataTable keyed on AccNo.
 * DebtorReportingCriteria holds the filters, active options and sort and group choices that both
 * the basic search and the listing report read. It also turns them into readable text for the
 * report header. DebtorListingReportTypeHandler supplies the designer's sample data and sets
 * amount formats before printing.
 */
using System;
using System.Data;
using System.IO;
using System.Drawing.Printing;
using System.Data.SqlClient;
using System.Collections;

using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.UDF;
using CYDETOR.Localization;

using DevExpress.XtraReports.UI;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Authentication;

namespace CYDETOR.TelroNex.ARAP.Debtor
{
    #region DebtorReportCommandSQL

    /// <summary>
    /// SQL Server implementation of the debtor report command; every method reads the connection
    /// and helpers through the inherited myDBSetting.
    /// </summary>
    public class DebtorReportCommandSQL : DebtorReportCommand
    {
        /// <summary>
        /// Builds the filter part of the basic search's WHERE clause, adding any parameters the
        /// filters need to cmd, so the same command must run the final query. Returns an empty
        /// string when no filter is set and the active option is All.
        /// </summary>
        protected string GetWhereSQL(DebtorReportingCriteria reportingCriteria, System.Data.SqlClient.SqlCommand cmd)
        {
            string result = "";

            SearchCriteria criteria = new SearchCriteria();

            criteria.AddFilter(reportingCriteria.AgentFilter);
            criteria.AddFilter(reportingCriteria.CurrencyFilter);
            criteria.AddFilter(reportingCriteria.DebtorFilter);
            criteria.AddFilter(reportingCriteria.AreaFilter);
            criteria.AddFilter(reportingCriteria.DebtorTypeFilter);

            // With MatchAll set, the five filters are joined as all-must-match conditions rather
            // than any-of.
            criteria.MatchAll = true;

            string sqlstring = criteria.BuildSQL(cmd);

            if (sqlstring.Length > 0)
            {
                result = sqlstring;
            }

            // The active option adds one more condition, with " And " only when filter text
            // already exists. For example, no filters and Inactive gives " Debtor.IsActive = 'F'
            // ", while All adds nothing.
            if (reportingCriteria.IsPrintActive == ActiveOption.Inactive)
            {
                if (result.Length > 0)
                {
                    result += " And Debtor.IsActive = 'F' ";
                }
                else
                {
                    result = " Debtor.IsActive = 'F' ";
                }
            }
            else if (reportingCriteria.IsPrintActive == ActiveOption.Active)
            {
                if (result.Length > 0)
                {
                    result += " And Debtor.IsActive = 'T' ";
                }
                else
                {
                    result = " Debtor.IsActive = 'T' ";
                }


            }
           
            return result;
        }

        /// <summary>
        /// Runs the basic debtor search into resultDataTable. columnName is a comma-separated list
        /// of Debtor column names, UDF names or the word Outstanding, and is rewritten into the
        /// SELECT list. When the caller keeps earlier results, rows ticked in checkEditColumnName
        /// stay ticked after the refill.
        /// </summary>
        public override void DocumentListingBasicSearch(DebtorReportingCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
            // Only the Outstanding test trims each item; the other items are used exactly as
            // split.
            string[] columnArray = columnName.Split(new char[] { ',' });
            
            columnName = string.Empty;
            string groupColumn = "";
            bool hasOutstanding = false;

            foreach (string item in columnArray)
            {
                if (item.Trim() == "Outstanding")
                {
                    hasOutstanding = true;

                    // Outstanding is invoices plus debit notes minus credit notes minus payments
                    // plus refunds minus contra, counting only documents not cancelled. For
                    // example, 1000 + 50 - 100 - 600 + 20 - 30 gives 340. Because it uses SUM,
                    // asking for it also turns on the GROUP BY below.
                    columnName += "(COALESCE(SUM(A.NetTotal),0) + COALESCE(SUM(B.NetTotal),0) - COALESCE(SUM(C.NetTotal),0) - COALESCE(SUM(D.DebtorPaymentAmt),0) + COALESCE(SUM(E.DebtorPaymentAmt),0) - COALESCE(SUM(F.NetTotal),0))AS Outstanding,";
                }
                else
                {
                    bool found = false;
                    // The debtor UDF list is fetched again for each non-Outstanding item. A UDF is
                    // requested with the prefix "Debtor", so a field Region arrives as
                    // DebtorRegion and is selected as Debtor.Region AS DebtorRegion.
                    foreach (UDFColumn udfColumn in new UDFUtil(myDBSetting).GetUDF("Debtor"))
                    {
                        if ("Debtor" + udfColumn.FieldName == item)
                        {
                            columnName = columnName + "Debtor." + udfColumn.FieldName + " AS Debtor" + udfColumn.FieldName + ",";
                            // Replacing the whole item with its qualified form simply appends
                            // "Debtor.<field>," to the group list.
                            groupColumn += item.Replace(item, "Debtor." + udfColumn.FieldName + ",");
                            found = true;
                            break;
                        }
                    }
                    // Any item that is not a UDF is taken as a plain Debtor column. For example,
                    // "AccNo,CompanyName" becomes "Debtor.AccNo,Debtor.CompanyName," in both
                    // lists.
                    if (!found)
                    {
                        columnName += item.Replace(item, "Debtor." + item + ",");
                        groupColumn += item.Replace(item, "Debtor." + item + ",");
                    }
                }
            }

            // Drops the trailing comma that every appended entry leaves behind, so the lists can
            // go straight into SELECT and GROUP BY.
            if (columnName.EndsWith(","))
            {
                columnName = columnName.Remove(columnName.Length - 1, 1);                
            }

            if (groupColumn.EndsWith(","))
            {
                groupColumn = groupColumn.Remove(groupColumn.Length - 1, 1);
            }
            columnName = columnName.Trim();
            groupColumn = groupColumn.Trim();
            

            string sql = string.Empty;
            

            // The connection belongs to this call alone. It is opened just before Fill and closed
            // in the finally block, so it is released even when the query fails.
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);


            try
            {
                SqlCommand cmd = new SqlCommand();
                // The timeout comes from the general settings' search timeout, not the provider
                // default.
                cmd.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
                cmd.Connection = conn;
                // The where text must be built with this same cmd, because the filters add their
                // parameters to it.
                string whereSQL = GetWhereSQL(criteria, cmd);

                if (whereSQL == string.Empty)
                {
                    // When no filter applies, AccNo is added to the select list so the primary key
                    // and the ticked-row restore below can rely on it. The text ends in Where
                    // (1=1) so the agent clause can follow with AND.
                    sql = string.Format("Select {0}, AccNo From Debtor LEFT OUTER JOIN (SELECT ARInvoice.DebtorCode, COALESCE(SUM(ARInvoice.NetTotal),0) AS NetTotal FROM ARInvoice WHERE ARInvoice.Cancelled = 'F' Group By ARInvoice.DebtorCode) AS A ON (A.DebtorCode = Debtor.AccNo) LEFT OUTER JOIN (SELECT ARDN.DebtorCode, COALESCE(SUM(ARDN.NetTotal),0) AS NetTotal FROM ARDN WHERE ARDN.Cancelled = 'F' Group By ARDN.DebtorCode) AS B ON B.DebtorCode = Debtor.AccNo LEFT OUTER JOIN (SELECT ARCN.DebtorCode, COALESCE(SUM(ARCN.NetTotal),0) AS NetTotal FROM ARCN WHERE ARCN.Cancelled = 'F' Group By ARCN.DebtorCode) AS C ON C.DebtorCode = Debtor.AccNo LEFT OUTER JOIN (SELECT ARPayment.DebtorCode, COALESCE(SUM(ARPaymentDTL.DebtorPaymentAmt),0) AS DebtorPaymentAmt FROM ARPayment INNER JOIN ARPaymentDTL ON ARPayment.DocKey = ARPaymentDTL.DocKey WHERE ARPayment.Cancelled = 'F' Group By ARPayment.DebtorCode) AS D ON D.DebtorCode = Debtor.AccNo LEFT OUTER JOIN (SELECT ARRefund.DebtorCode, COALESCE(SUM(ARRefundDTL.DebtorPaymentAmt),0) AS DebtorPaymentAmt FROM ARRefund INNER JOIN ARRefundDTL ON ARRefund.DocKey = ARRefundDTL.DocKey WHERE ARRefund.Cancelled = 'F' Group By ARRefund.DebtorCode) AS E on E.DebtorCode = Debtor.AccNo LEFT OUTER JOIN (SELECT ARAPContra.DebtorCode, COALESCE(SUM(ARAPContra.NetTotal),0) AS NetTotal FROM ARAPContra WHERE ARAPContra.Cancelled = 'F' Group By ARAPContra.DebtorCode) AS F ON F.DebtorCode = Debtor.AccNo Where (1=1)", columnName);
                }
                else
                {
                    // With filters, the inherited DocumentStyleReportingBasicSearchSQL format
                    // receives the column list as {0} and the where text as {1}.
                    sql = string.Format(DocumentStyleReportingBasicSearchSQL, columnName, whereSQL);
                }

                // Limits the rows to the sales agents the signed-in user may see, on
                // Debtor.SalesAgent, adding any parameters to the same cmd.
                string agentSQL = UserAuthentication.GetOrCreate(myDBSetting).FilterAgent.BuildSalesAgentSQL(cmd, "Debtor.SalesAgent");
                if (agentSQL != string.Empty)
                {
                    sql = sql + " AND " + agentSQL;
                }

                if (hasOutstanding)
                {
                    // GROUP BY is added only when Outstanding was requested, since only that
                    // column aggregates. Every other selected column must then appear in
                    // groupColumn.
                    sql = sql + "Group By " + groupColumn;
                }

                cmd.CommandText = sql;


                SqlDataAdapter da = new SqlDataAdapter(cmd);

                string[] criteriaKeys = null;

                // Without KeepSearchResult the table is emptied, so Fill replaces the earlier
                // result instead of merging into it.
                if (!criteria.KeepSearchResult)
                {
                    resultDataTable.Clear();
                }
                else
                {
                    if (checkEditColumnName.Length > 0)
                    {
                        if (resultDataTable == null || resultDataTable.Rows.Count > 0)
                        {
                            // Saves the AccNo of every ticked row before Fill, because merged rows
                            // may lose the tick value.
                            DataRow[] checkRows = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));
                            criteriaKeys = new string[checkRows.Length];
                            for (int i = 0; i < checkRows.Length; i++)
                            {
                                criteriaKeys[i] = checkRows[i]["AccNo"].ToString();
                            }
                        }
                    }
                }

                // The connection is opened only now, after all the SQL text has been built.
                conn.Open();


                // Once the table has a primary key, Fill merges incoming rows into existing rows
                // with the same AccNo instead of adding duplicates.
                da.Fill(resultDataTable);


                // The key is set only once, after the first fill has created the AccNo column, so
                // later fills merge on it.
                if (resultDataTable.PrimaryKey.Length == 0)
                {
                    resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["AccNo"] };
                }

                // Sorting changes only the table's default view, not the row order. DebtorType is
                // the fallback for any option not matched above.
                if (criteria.SortBy == DebtorMaintenanceSortByOption.DebtorCode)
                {
                    resultDataTable.DefaultView.Sort = "AccNo";
                }
                else if (criteria.SortBy == DebtorMaintenanceSortByOption.CompanyName)
                {
                    resultDataTable.DefaultView.Sort = "CompanyName";
                }
                else if (criteria.SortBy == DebtorMaintenanceSortByOption.SalesAgent)
                {
                    resultDataTable.DefaultView.Sort = "SalesAgent";
                }
                else if (criteria.SortBy == DebtorMaintenanceSortByOption.Area)
                {
                    resultDataTable.DefaultView.Sort = "AreaCode";
                }
                else
                {
                    resultDataTable.DefaultView.Sort = "DebtorType";
                }



                // Ticks the saved rows again. Keys whose debtor is no longer returned are skipped
                // because Find gives null.
                if (criteriaKeys != null)
                {
                    foreach (string key in criteriaKeys)
                    {
                        DataRow row = resultDataTable.Rows.Find(key);
                        if (row != null)
                        {
                            row[checkEditColumnName] = true;
                        }
                    }
                }



            }
            catch (System.Data.SqlClient.SqlException x)
            {
                // SQL errors go to the shared handler first, then are rethrown with their stack
                // kept; other exception types pass straight through.
                DataError.HandleSqlException(x);
                throw;
            }
            finally
            {
                // Runs on success and failure, so a pooled connection is never left open.
                conn.Close();
                conn.Dispose();
            }
        }

        /// <summary>
        /// Same column building, agent restriction, grouping and ticked-row handling as the basic
        /// search. Here the WHERE text comes entirely from the advanced criteria, and no sort is
        /// applied to the view.
        /// </summary>
        public override void AdvanceSearch(DebtorAdvanceCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
            string[] columnArray = columnName.Split(new char[] { ',' });

            columnName = string.Empty;
            string groupColumn = "";
            bool hasOutstanding = false;

            foreach (string item in columnArray)
            {
                if (item.Trim() == "Outstanding")
                {
                    hasOutstanding = true;

                    columnName += "(COALESCE(SUM(A.NetTotal),0) + COALESCE(SUM(B.NetTotal),0) - COALESCE(SUM(C.NetTotal),0) - COALESCE(SUM(D.DebtorPaymentAmt),0) + COALESCE(SUM(E.DebtorPaymentAmt),0) - COALESCE(SUM(F.NetTotal),0))AS Outstanding,";
                }
                else
                {
                    bool found = false;
                    foreach (UDFColumn udfColumn in new UDFUtil(myDBSetting).GetUDF("Debtor"))
                    {
                        if ("Debtor" + udfColumn.FieldName == item)
                        {
                            columnName = columnName + "Debtor." + udfColumn.FieldName + " AS Debtor" + udfColumn.FieldName + ",";
                            groupColumn += item.Replace(item, "Debtor." + udfColumn.FieldName + ",");
                            found = true;
                            break;
                        }
                    }
                    if (!found)
                    {
                        columnName += item.Replace(item, "Debtor." + item + ",");
                        groupColumn += item.Replace(item, "Debtor." + item + ",");
                    }
                }
            }

            if (columnName.EndsWith(","))
            {
                columnName = columnName.Remove(columnName.Length - 1, 1);
            }

            if (groupColumn.EndsWith(","))
            {
                groupColumn = groupColumn.Remove(groupColumn.Length - 1, 1);
            }
            columnName = columnName.Trim();
            groupColumn = groupColumn.Trim();

            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);

            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
                cmd.Connection = conn;
                // The advanced criteria write their own condition text and parameters into cmd; an
                // empty result means no condition was set.
                string sqlString = criteria.BuildSQL(cmd);
                string sql = string.Empty;

                // The agent clause is built before the query text, but it is appended only after
                // either branch has produced a WHERE.
                string agentSQL = UserAuthentication.GetOrCreate(myDBSetting).FilterAgent.BuildSalesAgentSQL(cmd, "Debtor.SalesAgent");

                if (sqlString != string.Empty)
                {
                    // Unlike the basic search, AccNo is not added here, so the primary key below
                    // relies on the caller's column list containing AccNo.
                    sql = string.Format("Select {0} From Debtor LEFT OUTER JOIN (SELECT ARInvoice.DebtorCode, COALESCE(SUM(ARInvoice.NetTotal),0) AS NetTotal FROM ARInvoice WHERE ARInvoice.Cancelled = 'F' Group By ARInvoice.DebtorCode) AS A ON (A.DebtorCode = Debtor.AccNo) LEFT OUTER JOIN (SELECT ARDN.DebtorCode, COALESCE(SUM(ARDN.NetTotal),0) AS NetTotal FROM ARDN WHERE ARDN.Cancelled = 'F' Group By ARDN.DebtorCode) AS B ON B.DebtorCode = Debtor.AccNo LEFT OUTER JOIN (SELECT ARCN.DebtorCode, COALESCE(SUM(ARCN.NetTotal),0) AS NetTotal FROM ARCN WHERE ARCN.Cancelled = 'F' Group By ARCN.DebtorCode) AS C ON C.DebtorCode = Debtor.AccNo LEFT OUTER JOIN (SELECT ARPayment.DebtorCode, COALESCE(SUM(ARPaymentDTL.DebtorPaymentAmt),0) AS DebtorPaymentAmt FROM ARPayment INNER JOIN ARPaymentDTL ON ARPayment.DocKey = ARPaymentDTL.DocKey WHERE ARPayment.Cancelled = 'F' Group By ARPayment.DebtorCode) AS D ON D.DebtorCode = Debtor.AccNo LEFT OUTER JOIN (SELECT ARRefund.DebtorCode, COALESCE(SUM(ARRefundDTL.DebtorPaymentAmt),0) AS DebtorPaymentAmt FROM ARRefund INNER JOIN ARRefundDTL ON ARRefund.DocKey = ARRefundDTL.DocKey WHERE ARRefund.Cancelled = 'F' Group By ARRefund.DebtorCode) AS E on E.DebtorCode = Debtor.AccNo LEFT OUTER JOIN (SELECT ARAPContra.DebtorCode, COALESCE(SUM(ARAPContra.NetTotal),0) AS NetTotal FROM ARAPContra WHERE ARAPContra.Cancelled = 'F' Group By ARAPContra.DebtorCode) AS F ON F.DebtorCode = Debtor.AccNo WHERE {1}", columnName, sqlString);
                }
                else
                {

                    // With no criteria, the query ends in Where (1=1) so that the agent restriction
                    // below can always be appended with " AND ".
                    sql = string.Format("Select {0} From Debtor LEFT OUTER JOIN (SELECT ARInvoice.DebtorCode, COALESCE(SUM(ARInvoice.NetTotal),0) AS NetTotal FROM ARInvoice WHERE ARInvoice.Cancelled = 'F' Group By ARInvoice.DebtorCode) AS A ON (A.DebtorCode = Debtor.AccNo) LEFT OUTER JOIN (SELECT ARDN.DebtorCode, COALESCE(SUM(ARDN.NetTotal),0) AS NetTotal FROM ARDN WHERE ARDN.Cancelled = 'F' Group By ARDN.DebtorCode) AS B ON B.DebtorCode = Debtor.AccNo LEFT OUTER JOIN (SELECT ARCN.DebtorCode, COALESCE(SUM(ARCN.NetTotal),0) AS NetTotal FROM ARCN WHERE ARCN.Cancelled = 'F' Group By ARCN.DebtorCode) AS C ON C.DebtorCode = Debtor.AccNo LEFT OUTER JOIN (SELECT ARPayment.DebtorCode, COALESCE(SUM(ARPaymentDTL.DebtorPaymentAmt),0) AS DebtorPaymentAmt FROM ARPayment INNER JOIN ARPaymentDTL ON ARPayment.DocKey = ARPaymentDTL.DocKey WHERE ARPayment.Cancelled = 'F' Group By ARPayment.DebtorCode) AS D ON D.DebtorCode = Debtor.AccNo LEFT OUTER JOIN (SELECT ARRefund.DebtorCode, COALESCE(SUM(ARRefundDTL.DebtorPaymentAmt),0) AS DebtorPaymentAmt FROM ARRefund INNER JOIN ARRefundDTL ON ARRefund.DocKey = ARRefundDTL.DocKey WHERE ARRefund.Cancelled = 'F' Group By ARRefund.DebtorCode) AS E on E.DebtorCode = Debtor.AccNo LEFT OUTER JOIN (SELECT ARAPContra.DebtorCode, COALESCE(SUM(ARAPContra.NetTotal),0) AS NetTotal FROM ARAPContra WHERE ARAPContra.Cancelled = 'F' Group By ARAPContra.DebtorCode) AS F ON F.DebtorCode = Debtor.AccNo Where (1=1) ", columnName);
                }

                if (agentSQL != string.Empty)
                {
                    sql = sql + " AND " + agentSQL;
                }

                // When Outstanding is requested, the grouping is appended after the WHERE and
                // agent clauses, as in the basic search.
                if (hasOutstanding)
                {
                    sql = sql + "Group By " + groupColumn;
                }

                cmd.CommandText = sql;


                SqlDataAdapter da = new SqlDataAdapter(cmd);

                string[] criteriaKeys = null;

                // Clears the old rows unless the caller keeps results; saved ticks are collected
                // only when a tick column is named and rows exist.
                if (!criteria.KeepSearchResult)
                {
                    resultDataTable.Clear();
                }
                else if ((checkEditColumnName.Length > 0) && (resultDataTable.Rows.Count > 0))
                {
                    DataRow[] checkRows = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));
                    criteriaKeys = new string[checkRows.Length];
                    for (int i = 0; i < checkRows.Length; i++)
                    {
                        criteriaKeys[i] = checkRows[i]["AccNo"].ToString();
                    }
                }


                conn.Open();


                // Fill merges on AccNo once the key below has been set by an earlier search.
                da.Fill(resultDataTable);


                if (resultDataTable.PrimaryKey.Length == 0)
                {
                    resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["AccNo"] };
                }



                if (criteriaKeys != null)
                {
                    foreach (string key in criteriaKeys)
                    {
                        DataRow row = resultDataTable.Rows.Find(key);
                        if (row != null)
                        {
                            row[checkEditColumnName] = true;
                        }
                    }
                }


            }
            catch (System.Data.SqlClient.SqlException x)
            {
                // Same rethrow handling as the basic search; the connection is closed in finally
                // either way.
                DataError.HandleSqlException(x);
                throw;
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }

        /// <summary>
        /// Loads one debtor's row from the vDebtor view into the master table, passing the code as
        /// a parameter.
        /// </summary>
        protected override DataSet LoadReportData(string accNo)
        {
            string sql = "SELECT * FROM vDebtor WHERE DebtorCode=@DebtorCode";

            DataSet ds = new DataSet();

            myDBSetting.LoadDataSet(ds, MasterTableName, sql, false, new SqlParameter("@DebtorCode", accNo));
            return ds;
        }

        /// <summary>
        /// Gives the report designer sample data: the first 100 vDebtor rows ordered by code, with
        /// SortID and GroupID columns fixed to the debtor code grouping. Every contact and branch
        /// row is loaded into the detail tables.
        /// </summary>
        protected override DataSet LoadDocumentListingReportDesignerData()
        {
            string sql = "SELECT TOP 100 * {0} {1} FROM vDebtor ORDER BY DebtorCode";
            string sqlContact = "SELECT * FROM Contact ORDER BY AccNo ";
            string sqlBranch = "SELECT * FROM Branch ORDER BY AccNo ";

            // These fragments fill the {0} and {1} slots. Each starts with a comma because it
            // follows the * in the select list.
            string sortBy = ", vDebtor.DebtorCode AS SortID ";
            string groupBy = ",vDebtor.DebtorCode AS GroupID, 'Debtor Code' AS GroupIDName, vDebtor.DebtorCode AS GroupIDDisplay, vDebtor.DebtorCompanyName AS GroupIDDescription ";
            
            sql = string.Format(sql, sortBy, groupBy);
            // The contact and branch texts have no placeholders, so Format returns them unchanged.
            sqlContact = string.Format(sqlContact);
            sqlBranch = string.Format(sqlBranch);
            
            DataSet ds = new DataSet();

            // All three tables are loaded into one DataSet under the inherited table names that
            // the report's master-detail bands refer to.
            myDBSetting.LoadDataSet(ds, MasterTableName, sql, false);
            myDBSetting.LoadDataSet(ds, ContactDetailTableName, sqlContact, false);
            myDBSetting.LoadDataSet(ds, BranchDetailTableName, sqlBranch, false);
            return ds;
        }

        protected override DataSet LoadDocumentListingReportData(string debtorCode, DebtorReportingCriteria criteria)
        {
            string sql = "SELECT * {0} {1} FROM vDebtor WHERE DebtorCode IN (SELECT * FROM LIST(@DocKeyList)) ";
            string sqlContact = "SELECT * FROM Contact WHERE AccNo IN (SELECT * FROM LIST(@DocKeyList)) ";
            string sqlBranch = "SELECT * FROM Branch WHERE AccNo IN (SELECT * FROM LIST(@DocKeyList)) ";
            
            // The branch active option affects only the branch table; All adds no condition.
            if (criteria.IsPrintBranchActive == ActiveOption.Active)
            {
                sqlBranch += " AND IsActive = 'T' ";
            }
            else if (criteria.IsPrintBranchActive == ActiveOption.Inactive)
            {
                sqlBranch += " AND IsActive = 'F' ";
            }

            
            // If criteria is null, or an option matches no case, the fragments stay empty and the
            // SortID or GroupID columns are left out of the master table.
            string sortBy = "";
            string groupBy = "";


            if (criteria != null)
            {
                // SortID copies the chosen sort field so the report can sort on one fixed column
                // name, whatever option was picked.
                if (criteria.SortBy == DebtorMaintenanceSortByOption.DebtorCode)
                {
                    sortBy = ",vDebtor.DebtorCode AS SortID";
                }
                else if (criteria.SortBy == DebtorMaintenanceSortByOption.CompanyName)
                {
                    sortBy = ",vDebtor.DebtorCompanyName AS SortID";
                }
                else if (criteria.SortBy == DebtorMaintenanceSortByOption.SalesAgent)
                {
                    sortBy = ",vDebtor.DebtorSalesAgent AS SortID";
                }
                else if (criteria.SortBy == DebtorMaintenanceSortByOption.Area)
                {
                    sortBy = ",vDebtor.DebtorAreaCode AS SortID";
                }
                else if (criteria.SortBy == DebtorMaintenanceSortByOption.DebtorType)
                {
                    sortBy = ",vDebtor.DebtorType AS SortID";
                }

                // The four Group columns give the grouping value, a fixed label, the text to show
                // and a description. For example, Currency uses the currency code for all three
                // value columns.
                if (criteria.GroupBy == DebtorMaintenanceGroupByOption.DebtorCode)
                {
                    groupBy = ",vDebtor.DebtorCode AS GroupID, 'Debtor Code' AS GroupIDName, vDebtor.DebtorCode AS GroupIDDisplay, vDebtor.DebtorCompanyName AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DebtorMaintenanceGroupByOption.Currency)
                {
                    groupBy = ",vDebtor.DebtorCurrencyCode AS GroupID, 'Currency Code' AS GroupIDName, vDebtor.DebtorCurrencyCode AS GroupIDDisplay, vDebtor.DebtorCurrencyCode AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DebtorMaintenanceGroupByOption.SalesAgent)
                {
                    groupBy = ",vDebtor.DebtorSalesAgent AS GroupID, 'Sales Agent' AS GroupIDName, vDebtor.DebtorSalesAgent AS GroupIDDisplay, vDebtor.DebtorSalesAgentDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DebtorMaintenanceGroupByOption.DebtorType)
                {
                    groupBy = ",vDebtor.DebtorType AS GroupID, 'Debtor Type' AS GroupIDName, vDebtor.DebtorType AS GroupIDDisplay, vDebtor.DebtorTypeDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == DebtorMaintenanceGroupByOption.Area)
                {
                    groupBy = ",vDebtor.DebtorAreaCode AS GroupID, 'Area Code' AS GroupIDName, vDebtor.DebtorAreaCode AS GroupIDDisplay, vDebtor.DebtorAreaDescription AS GroupIDDescription ";
                }
                else
                {
                    // Any other grouping yields empty strings, so every row shares a single group
                    // and the report's columns still exist.
                    groupBy = ",'' AS GroupID, '' AS GroupIDName, '' AS GroupIDDisplay, '' AS GroupIDDescription ";
                }
            }

            sql = string.Format(sql, sortBy, groupBy);
            sqlContact = string.Format(sqlContact);
            sqlBranch = string.Format(sqlBranch);

            DataSet ds = new DataSet();

            // The same code list parameter is passed to all three loads, so the detail rows match
            // the listed debtors.
            myDBSetting.LoadDataSet(ds, MasterTableName, sql, false, new SqlParameter("@DocKeyList", debtorCode));
            myDBSetting.LoadDataSet(ds, ContactDetailTableName, sqlContact, false, new SqlParameter("@DocKeyList", debtorCode));
            myDBSetting.LoadDataSet(ds, BranchDetailTableName, sqlBranch, false, new SqlParameter("@DocKeyList", debtorCode));
            return ds;
        }
    }

    #endregion

    #region DebtorReportingCriteria

    /// <summary>
    /// Serializable so the criteria can be saved and restored with the rest of the report settings.
    /// </summary>
    [Serializable]
    public class DebtorReportingCriteria : ReportCriteria
    {
        protected bool myIsShowCancelled = false;

        /// <summary>
        /// Each filter names the table and column it limits, its localized caption and the kind of
        /// picker it uses. The area filter alone targets the Area table.
        /// </summary>
        protected Filter myDebtorFilter = new Filter("Debtor", "AccNo", Localizer.GetString(ARAPStringId.DebtorCode), FilterControlType.Debtor);
        protected Filter myAgentFilter = new Filter("Debtor", "SalesAgent", Localizer.GetString(ARAPStringId.SalesAgent), FilterControlType.SalesAgent);
        protected Filter myCurrencyFilter = new Filter("Debtor", "CurrencyCode", Localizer.GetString(ARAPStringId.CurrencyCode), FilterControlType.Currency);
        protected Filter myAreaFilter = new Filter("Area", "AreaCode", Localizer.GetString(ARAPStringId.AreaCode), FilterControlType.Area);
        protected Filter myDebtorTypeFilter = new Filter("Debtor", "DebtorType", Localizer.GetString(ARAPStringId.DebtorType), FilterControlType.DebtorType); 
        /// <summary>
        /// Both the debtor and branch active options default to active records only.
        /// </summary>
        protected ActiveOption myIsPrintActive = ActiveOption.Active;
        protected ActiveOption myIsPrintBranchActive = ActiveOption.Active;

        
        /// <summary>
        /// The listing defaults to grouping and sorting by debtor code.
        /// </summary>
        protected DebtorMaintenanceGroupByOption myDebtorGroupByOption = DebtorMaintenanceGroupByOption.DebtorCode;
        protected DebtorMaintenanceSortByOption myDebtorSortByOption = DebtorMaintenanceSortByOption.DebtorCode;
        protected int myReportTypeOption = 0;

        #region Properties

        public Filter DebtorFilter
        {
            get { return myDebtorFilter; }
        }

        public Filter AgentFilter
        {
            get { return myAgentFilter; }
        }

        public Filter CurrencyFilter
        {
            get { return myCurrencyFilter; }
        }

        public Filter AreaFilter
        {
            get { return myAreaFilter; }
        }

        public Filter DebtorTypeFilter
        {
            get { return myDebtorTypeFilter; }
        }

        public ActiveOption IsPrintActive
        {
            get { return myIsPrintActive; }
            set { myIsPrintActive = value; }
        }
        
        public ActiveOption IsPrintBranchActive
        {
            get { return myIsPrintBranchActive; }
            set { myIsPrintBranchActive = value; }
        }

        public DebtorMaintenanceGroupByOption GroupBy
        {
            get { return myDebtorGroupByOption; }
            set { myDebtorGroupByOption = value; }
        }

        public DebtorMaintenanceSortByOption SortBy
        {
            get { return myDebtorSortByOption; }
            set { myDebtorSortByOption = value; }
        }

        public int ReportTypeOption
        {
            get { return myReportTypeOption; }
            set { myReportTypeOption = value; }
        }


        #endregion

        /// <summary>
        /// Adds to the base options text a readable line for each filter that has a value, in the
        /// order agent, debtor, currency, area, debtor type. It then adds the localized debtor and
        /// branch active options.
        /// </summary>
        protected override ArrayList GetFilterOptionsText()
        {
            ArrayList result = base.GetFilterOptionsText();

            string filterText;

            // BuildReadableText returns an empty string for an unset filter, and such filters are
            // left out of the list.
            filterText = myAgentFilter.BuildReadableText(false);
            if (filterText.Length > 0)
                result.Add(filterText);

            filterText = myDebtorFilter.BuildReadableText(false);
            if (filterText.Length > 0)
                result.Add(filterText);

            filterText = myCurrencyFilter.BuildReadableText(false);
            if (filterText.Length > 0)
                result.Add(filterText);

            filterText = myAreaFilter.BuildReadableText(false);
            if (filterText.Length > 0)
                result.Add(filterText);

            filterText = myDebtorTypeFilter.BuildReadableText(false);
            if (filterText.Length > 0)
                result.Add(filterText);

            // Active option
            if (myIsPrintActive == ActiveOption.Active)
            {
                result.Add(Localizer.GetString(ActiveOption.Active));
            }
            else if (myIsPrintActive == ActiveOption.All)
            {
                result.Add(Localizer.GetString(ActiveOption.All));
            }
            else if (myIsPrintActive == ActiveOption.Inactive)
            {
                result.Add(Localizer.GetString(ActiveOption.Inactive));
            }
            // end of Active option
            
            
            // Branch Active option
            if (myIsPrintBranchActive == ActiveOption.Active)
            {
                result.Add(Localizer.GetString(ActiveOption.Active));
            }
            else if (myIsPrintBranchActive == ActiveOption.All)
            {
                result.Add(Localizer.GetString(ActiveOption.All));
            }
            else if (myIsPrintBranchActive == ActiveOption.Inactive)
            {
                result.Add(Localizer.GetString(ActiveOption.Inactive));
            }
            // end of Branch Active option

            return result;
        }

        /// <summary>
        /// Adds the localized sort and group choices, wrapped by the inherited GetSortByText and
        /// GetGroupByText helpers.
        /// </summary>
        protected override ArrayList GetReportOptionsText()
        {
            ArrayList result = base.GetReportOptionsText();

            result.Add(GetSortByText(Localizer.GetString(myDebtorSortByOption)));
            result.Add(GetGroupByText(Localizer.GetString(myDebtorGroupByOption)));
            
            return result;
        }
    }

    #endregion

    #region DebtorReportTypeHandler

    /// <summary>
    /// Connects the debtor listing report type to its designer data and its print formatting.
    /// </summary>
    public class DebtorListingReportTypeHandler : BaseReportTypeHandler
    {
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            // A null criteria gives the designer sample data without any filtering.
            return DebtorReportCommand.Create(dbSetting).GetDocumentListingReportDesignerDataSource(null);
        }

        /// <summary>
        /// The format rules are built from the printing report's own database settings.
        /// </summary>
        public override void BeforePrint(DevExpress.XtraReports.UI.XtraReport report, System.Drawing.Printing.PrintEventArgs e)
        {
            ReportFormatter rptFormatter = new ReportFormatter(((BaseReport)report).DBSetting);
            // The credit limit and overdue limit columns are registered with the amount format
            // before InitReport is given the report.
            rptFormatter.AddColumnFormat("DebtorCreditLimit", FormatStringType.Amount);
            rptFormatter.AddColumnFormat("DebtorOverdueLimit", FormatStringType.Amount);
            rptFormatter.InitReport(report);
        }
    }

    #endregion
}
