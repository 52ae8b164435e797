/*
 * Runs creditor searches and loads creditor report data against SQL Server. Both search methods
 * follow the same path: rewrite the caller's column list into Creditor-qualified names, build a
 * WHERE clause, and append the user's purchase-agent restriction with AND. They then optionally
 * remember which rows were ticked, fill the caller's DataTable, key it on AccNo, and tick those
 * rows again. The three Load methods fill a DataSet with a master table from vCreditor, and the
 * listing loaders also fill Contact and Branch detail tables. The listing loaders add SortID and
 * GroupID columns that follow the criteria.
 */
using System;
using System.Collections.Generic;
using CYDETOR.Data;
using System.Data.SqlClient;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.Report;
using System.Data;

namespace CYDETOR.TelroNex.ARAP.Creditor
{
    public class CreditorReportCommandSQL : CreditorReportCommand
    {
        /// <summary>
        /// Builds the WHERE text for the basic search from the criteria's five filters plus its
        /// active-status option. BuildSQL receives the command that will run the query. Returns an
        /// empty string when no filter produces SQL and the option is neither Active nor Inactive.
        /// Example: with no filters set and IsPrintActive left at Active, the result is "
        /// Creditor.IsActive = 'T' ".
        /// </summary>
        protected string GetWhereSQL(CreditorReportingCriteria reportingCriteria, SqlCommand cmd)
        {
            string sqlfilter = "";
            SearchFilter.SearchCriteria criteria = new SearchFilter.SearchCriteria();
            criteria.AddFilter(reportingCriteria.AgentFilter);
            criteria.AddFilter(reportingCriteria.CurrencyFilter);
            criteria.AddFilter(reportingCriteria.CreditorFilter);
            criteria.AddFilter(reportingCriteria.AreaFilter);
            criteria.AddFilter(reportingCriteria.CreditorTypeFilter);
            // Set before BuildSQL, because the SQL is produced from the criteria's state at that
            // call.
            criteria.MatchAll = true;
            string s = criteria.BuildSQL(cmd);
            if (s.Length > 0)
            {
                sqlfilter = s;
            }

            // The active flag is stored as 'T' or 'F', and the condition is joined with And only
            // when filter text already exists. ActiveOption.All adds no condition.
            if (reportingCriteria.IsPrintActive == ActiveOption.Inactive)
            {
                if (sqlfilter.Length > 0)
                {
                    sqlfilter += " And Creditor.IsActive = 'F' ";
                }
                else
                {
                    sqlfilter = " Creditor.IsActive = 'F' ";
                }
            }
            else if (reportingCriteria.IsPrintActive == ActiveOption.Active)
            {
                if (sqlfilter.Length > 0)
                {
                    sqlfilter += " And Creditor.IsActive = 'T' ";
                }
                else
                {
                    sqlfilter = " Creditor.IsActive = 'T' ";
                }
            }
            return sqlfilter;
        }

        /// <summary>
        /// Fills resultDataTable with creditors matching the reporting criteria; columnName is a
        /// comma-separated list of result column names. The UDF list is fetched again for every
        /// requested field. A field equal to "Creditor" plus a UDF field name is selected under
        /// that alias. For example, a UDF named Remark requested as CreditorRemark becomes
        /// "Creditor.Remark AS CreditorRemark". Any other name, such as CompanyName, becomes
        /// "Creditor.CompanyName".
        /// </summary>
        public override void DocumentListingBasicSearch(CreditorReportingCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
            string[] fd = columnName.Split(',');
            columnName = string.Empty;
            foreach (string fieldname in fd)
            {
                bool bUDFChange = false;
                foreach (UDFColumn udf in new UDFUtil(myDBSetting).GetUDF("Creditor"))
                {
                    if ("Creditor" + udf.FieldName == fieldname)
                    {
                        columnName += ("Creditor." + udf.FieldName + " AS Creditor" + udf.FieldName + ",");
                        bUDFChange = true;
                        break;
                    }
                }
                if (!bUDFChange)
                    columnName += fieldname.Replace(fieldname, "Creditor." + fieldname + ",");
            }
            // Drops the final comma, so "AccNo,CompanyName" ends as
            // "Creditor.AccNo,Creditor.CompanyName".
            if (columnName.EndsWith(","))
                columnName = columnName.Remove(columnName.Length - 1, 1);
            columnName = columnName.Trim();

            #region 搜尋Creditor
            string strSQL = string.Empty;
            SqlConnection anConnection = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                SqlCommand anSQLCommand = new SqlCommand();
                anSQLCommand.CommandTimeout = Settings.GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
                anSQLCommand.Connection = anConnection;
                string s = GetWhereSQL(criteria, anSQLCommand);
                // With no WHERE text, the query still ends in a (1=1) condition, so the agent
                // restriction below can always be appended with AND. AccNo is selected here too,
                // because the primary key and the re-ticking below look rows up by AccNo.
                if (s == string.Empty)
                {
                    strSQL = string.Format("Select {0}, AccNo From Creditor Where (1=1)", columnName);
                }
                else
                {
                    // The inherited DocumentStyleReportingBasicSearchSQL template receives the
                    // column list as {0} and the WHERE text as {1}.
                    strSQL = string.Format(DocumentStyleReportingBasicSearchSQL, columnName, s);
                }

                // The restriction from the current user's authentication is appended to the end of
                // the query, so every query form above must end inside its WHERE clause.
                string filterSQL = UserAuthentication.GetOrCreate(myDBSetting).FilterAgent.BuildPurchaseAgentSQL(anSQLCommand, "Creditor.PurchaseAgent");
                if (filterSQL != string.Empty)
                {
                    strSQL = strSQL + " AND " + filterSQL;
                }

                anSQLCommand.CommandText = strSQL;
                SqlDataAdapter anAdapter = new SqlDataAdapter(anSQLCommand);
                string[] keepCheckedItemList = null;
                //先判斷是否需要保留canSelect,如是記住AccNo
                if (!criteria.KeepSearchResult)
                {
                    resultDataTable.Clear();
                }
                else
                {
                    if (checkEditColumnName.Length > 0)
                    {
                        if (resultDataTable != null)
                        {
                            if (resultDataTable.Rows.Count > 0)
                            {
                                // The filter expression compares the check column with true, so
                                // that column must be boolean.
                                DataRow[] drItems = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));
                                keepCheckedItemList = new string[drItems.Length];
                                for (int i = 0; i < drItems.Length; i++)
                                {
                                    keepCheckedItemList[i] = drItems[i]["AccNo"].ToString();
                                }
                            }
                        }
                    }
                }

                anConnection.Open();
                anAdapter.Fill(resultDataTable);

                // The key is set only when the table has none, and Rows.Find below depends on it.
                // Once a key exists, later Fill calls update rows with a matching AccNo instead of
                // adding duplicates.
                if (resultDataTable.PrimaryKey.Length == 0)
                    resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["AccNo"] };

                // Only the DefaultView is sorted, and the row order in the table is unchanged. Any
                // option not listed sorts by CreditorType. The chosen column must be among the
                // selected columns, or setting Sort throws.
                if(criteria.SortBy == CreditorMaintenanceSortByOption.AccNo)
                    resultDataTable.DefaultView.Sort = "AccNo";
                else if(criteria.SortBy == CreditorMaintenanceSortByOption.CompanyName)                          
                    resultDataTable.DefaultView.Sort = "CompanyName";
                else if (criteria.SortBy == CreditorMaintenanceSortByOption.PurchaseAgent)
                    resultDataTable.DefaultView.Sort = "PurchaseAgent";
                else if (criteria.SortBy == CreditorMaintenanceSortByOption.Area)
                    resultDataTable.DefaultView.Sort = "AreaCode";
                else
                    resultDataTable.DefaultView.Sort = "CreditorType";

                // Ticks again only the remembered creditors that are still in the table; Find
                // returns null for creditors no longer returned, and they are skipped.
                if (keepCheckedItemList != null)
                {
                    foreach (string accNo in keepCheckedItemList)
                    {
                        DataRow dr = resultDataTable.Rows.Find(accNo);
                        if (dr != null)
                        {
                            dr[checkEditColumnName] = true;
                        }
                    }
                }
            }
            catch (SqlException e)
            {
                // The exception goes to DataError and is then rethrown. The finally block closes
                // and disposes the connection on every path.
                DataError.HandleSqlException(e);
                throw;
            }
            finally
            {
                anConnection.Close();
                anConnection.Dispose();
            }
            #endregion
        }

        /// <summary>
        /// Fills resultDataTable using CreditorAdvanceCriteria, which builds its own WHERE text.
        /// The column list is rewritten exactly as in DocumentListingBasicSearch. No AccNo is added
        /// to the query, so the column list itself must produce an AccNo column for the primary key
        /// and the re-ticking below. No view sort is applied.
        /// </summary>
        public override void AdvanceSearch(CreditorAdvanceCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
            string[] fd = columnName.Split(',');
            columnName = string.Empty;
            foreach (string fieldname in fd)
            {
                bool bUDFChange = false;
                foreach (UDFColumn udf in new UDFUtil(myDBSetting).GetUDF("Creditor"))
                {
                    if ("Creditor" + udf.FieldName == fieldname)
                    {
                        columnName += ("Creditor." + udf.FieldName + " AS Creditor" + udf.FieldName + ",");
                        bUDFChange = true;
                        break;
                    }
                }
                if (!bUDFChange)
                    columnName += fieldname.Replace(fieldname, "Creditor." + fieldname + ",");
            }
            if (columnName.EndsWith(","))
                columnName = columnName.Remove(columnName.Length - 1, 1);
            columnName = columnName.Trim();

            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                SqlCommand sqlCmd = new SqlCommand();
                sqlCmd.CommandTimeout = Settings.GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
                sqlCmd.Connection = conn;
                string s = criteria.BuildSQL(sqlCmd);
                string strSQL = string.Empty;
                // This path uses BuildSalesAgentSQL, applied to the Creditor.PurchaseAgent column.
                string filterSQL = UserAuthentication.GetOrCreate(myDBSetting).FilterAgent.BuildSalesAgentSQL(sqlCmd, "Creditor.PurchaseAgent");
                // Area is joined only when there is WHERE text, so those conditions can refer to
                // Area columns. The LEFT OUTER JOIN keeps creditors that have no matching area.
                if (s != string.Empty)
                    strSQL = string.Format("Select {0} From Creditor LEFT OUTER JOIN Area ON (Creditor.AreaCode=Area.AreaCode) WHERE {1}", columnName, s);
                else
                    strSQL = string.Format("Select {0} From Creditor WHERE (1=1) ", columnName);
                if (filterSQL != string.Empty)
                {
                    strSQL = strSQL + " AND " + filterSQL;
                }
                sqlCmd.CommandText = strSQL;
                SqlDataAdapter sqlAdapter = new SqlDataAdapter(sqlCmd);
                string[] keepCheckedItemList = null;
                //先判斷是否需要保留canSelect,如是記住AccNo
                if (!criteria.KeepSearchResult)
                {
                    resultDataTable.Clear();
                }
                else
                {
                    // Unlike the basic search, resultDataTable is not null-checked here before its
                    // rows are read.
                    if (checkEditColumnName.Length > 0)
                    {
                        if (resultDataTable.Rows.Count > 0)
                        {
                            DataRow[] drItems = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));
                            keepCheckedItemList = new string[drItems.Length];
                            for (int i = 0; i < drItems.Length; i++)
                            {
                                keepCheckedItemList[i] = drItems[i]["AccNo"].ToString();
                            }
                        }
                    }
                }

                conn.Open();
                sqlAdapter.Fill(resultDataTable);
                if (resultDataTable.PrimaryKey.Length == 0)
                    resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["AccNo"] };
                if (keepCheckedItemList != null)
                {
                    foreach (string accNo in keepCheckedItemList)
                    {
                        DataRow dr = resultDataTable.Rows.Find(accNo);
                        if (dr != null)
                        {
                            dr[checkEditColumnName] = true;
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
                conn.Dispose();
            }
        }

        /// <summary>
        /// Loads one creditor's row from vCreditor into MasterTableName, matching accNo through a
        /// parameter against CreditorCode.
        /// </summary>
        protected override System.Data.DataSet LoadReportData(string accNo)
        {
            string strSQL = "SELECT * FROM vCreditor WHERE CreditorCode=@CreditorCode";
            DataSet ds = new DataSet();
            myDBSetting.LoadDataSet(ds, MasterTableName, strSQL, false, new SqlParameter("@CreditorCode", accNo));
            return ds;
        }

        /// <summary>
        /// Gives the report designer sample data: the first 100 vCreditor rows by code, with SortID
        /// and GroupID fixed to the creditor code, plus every Contact and Branch row unfiltered.
        /// </summary>
        protected override System.Data.DataSet LoadDocumentListingReportDesignerData()
        {
            string strSQL = "SELECT TOP 100 * {0} {1} FROM vCreditor ORDER BY CreditorCode";
            string sqlContact = "SELECT * FROM Contact ORDER BY AccNo ";
            string sqlBranch = "SELECT * FROM Branch ORDER BY AccNo ";
            string strSortSQL = @", vCreditor.CreditorCode AS SortID ";
            string strGroupSQL = ",vCreditor.CreditorCode AS GroupID, 'Creditor Code' AS GroupIDName, vCreditor.CreditorCode AS GroupIDDisplay, vCreditor.CreditorCompanyName AS GroupIDDescription ";
            strSQL = string.Format(strSQL, strSortSQL, strGroupSQL);
            // Neither query contains placeholders, so Format returns them unchanged.
            sqlContact = string.Format(sqlContact);
            sqlBranch = string.Format(sqlBranch);
            DataSet ds = new DataSet();
            myDBSetting.LoadDataSet(ds, MasterTableName, strSQL, false);
            myDBSetting.LoadDataSet(ds, ContactDetailTableName, sqlContact, false);
            myDBSetting.LoadDataSet(ds, BranchDetailTableName, sqlBranch, false);
            return ds;
        }


        protected override System.Data.DataSet LoadDocumentListingReportData(string creditorCode, CreditorReportingCriteria criteria)
        {
            string strSQL = "SELECT * {0} {1} FROM vCreditor WHERE CreditorCode IN (SELECT * FROM LIST(@DocKeyList)) ";
            string sqlContact = "SELECT * FROM Contact WHERE AccNo IN (SELECT * FROM LIST(@DocKeyList)) ";
            string sqlBranch = "SELECT * FROM Branch WHERE AccNo IN (SELECT * FROM LIST(@DocKeyList)) ";

            // Only branches are filtered by IsPrintBranchActive; with All, every branch of the
            // listed creditors is loaded.
            if (criteria.IsPrintBranchActive == ActiveOption.Active)
            {
                sqlBranch += " AND IsActive = 'T' ";
            }
            else if (criteria.IsPrintBranchActive == ActiveOption.Inactive)
            {
                sqlBranch += " AND IsActive = 'F' ";
            }

            string strSortSQL = "";
            string strGroupSQL = "";
            // A SortBy value outside the five listed leaves strSortSQL empty, so no SortID column
            // is added.
            if (criteria != null)
            {
                if (criteria.SortBy == CreditorMaintenanceSortByOption.AccNo)
                    strSortSQL = ",vCreditor.CreditorCode AS SortID";
                else if (criteria.SortBy == CreditorMaintenanceSortByOption.CompanyName)
                    strSortSQL = ",vCreditor.CreditorCompanyName AS SortID";
                else if (criteria.SortBy == CreditorMaintenanceSortByOption.PurchaseAgent)
                    strSortSQL = ",vCreditor.CreditorPurchaseAgent AS SortID";
                else if (criteria.SortBy == CreditorMaintenanceSortByOption.Area)
                    strSortSQL = ",vCreditor.CreditorAreaCode AS SortID";
                else if (criteria.SortBy == CreditorMaintenanceSortByOption.CreditorType)
                    strSortSQL = ",vCreditor.CreditorType AS SortID";

                if (criteria.GroupBy == CreditorMaintenanceGroupByOption.CreditorCode)
                    strGroupSQL = ",vCreditor.CreditorCode AS GroupID, 'Creditor Code' AS GroupIDName, vCreditor.CreditorCode AS GroupIDDisplay, vCreditor.CreditorCompanyName AS GroupIDDescription ";
                else if (criteria.GroupBy == CreditorMaintenanceGroupByOption.Currency)
                    strGroupSQL = ",vCreditor.CreditorCurrencyCode AS GroupID, 'Currency Code' AS GroupIDName, vCreditor.CreditorCurrencyCode AS GroupIDDisplay, vCreditor.CreditorCurrencyCode AS GroupIDDescription ";
                else if (criteria.GroupBy == CreditorMaintenanceGroupByOption.Agent)
                    strGroupSQL = ",vCreditor.CreditorPurchaseAgent AS GroupID, 'Purchase Agent' AS GroupIDName, vCreditor.CreditorPurchaseAgent AS GroupIDDisplay, vCreditor.CreditorPurchaseAgentDescription AS GroupIDDescription ";
                else if (criteria.GroupBy == CreditorMaintenanceGroupByOption.CreditorType)
                    strGroupSQL = ",vCreditor.CreditorType AS GroupID, 'Creditor Type' AS GroupIDName, vCreditor.CreditorType AS GroupIDDisplay, vCreditor.CreditorTypeDescription AS GroupIDDescription ";
                else if (criteria.GroupBy == CreditorMaintenanceGroupByOption.Area)
                    strGroupSQL = ",vCreditor.CreditorAreaCode AS GroupID, 'Area Code' AS GroupIDName, vCreditor.CreditorAreaCode AS GroupIDDisplay, vCreditor.CreditorAreaDescription AS GroupIDDescription ";
                else
                    strGroupSQL = ",'' AS GroupID, '' AS GroupIDName, '' AS GroupIDDisplay, '' AS GroupIDDescription ";
            }


            strSQL = string.Format(strSQL, strSortSQL, strGroupSQL);
            // The Contact and Branch queries have no placeholders, so SortID and GroupID are added
            // to the master table only.
            sqlContact = string.Format(sqlContact, strSortSQL, strGroupSQL);
            sqlBranch = string.Format(sqlBranch, strSortSQL, strGroupSQL);
            DataSet ds = new DataSet();
            myDBSetting.LoadDataSet(ds, MasterTableName, strSQL, false, new SqlParameter("@DocKeyList", creditorCode));
            myDBSetting.LoadDataSet(ds, ContactDetailTableName, sqlContact, false, new SqlParameter("@DocKeyList", creditorCode));
            myDBSetting.LoadDataSet(ds, BranchDetailTableName, sqlBranch, false, new SqlParameter("@DocKeyList", creditorCode));
            return ds;
        }
    }
}
