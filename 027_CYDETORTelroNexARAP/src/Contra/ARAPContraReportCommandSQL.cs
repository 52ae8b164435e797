/*
 * Runs the SQL Server queries behind the contra document search screens and listing reports. Basic
 * and advanced search each turn a comma-separated list of display column names into a select list.
 * Names are mapped to unapplied amounts, joined Debtor, Creditor, Project and Dept names, aliased
 * user-defined fields or plain contra columns. Each search then appends criteria, sales-agent and
 * per-user conditions and fills the caller's DataTable, keeping ticked rows ticked. Report loading
 * formats master and knock-off SQL templates with sort and group columns and a document key list.
 * LoadListingReportData runs all of them on one connection into named DataSet tables and nets
 * debit against credit when both GL tables are loaded.
 */
using System;
using System.Collections.Generic;
using CYDETOR.Data;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.GL.JournalOfTransaction;

namespace CYDETOR.TelroNex.ARAP.Contra
{
	public class ARAPContraReportCommandSQL : ARAPContraReportCommand
	{
        /// <summary>
        /// Combines the seven reporting filters with AND through SearchCriteria, then adds a
        /// Cancelled flag condition. The filters may add parameters to cmd, so cmd must be the
        /// command that finally runs. The result has no leading WHERE or AND and is empty when no
        /// filter is set and the cancelled option is neither NotIn nor Only.
        /// </summary>
        protected string GetWhereSQL(ARAPContraReportingCriteria reportingCriteria, SqlCommand cmd)
        {
			string sqlWhere = "";
			SearchCriteria sc = new SearchCriteria();
			sc.AddFilter(reportingCriteria.DateFilter);
			sc.AddFilter(reportingCriteria.AgentFilter);
			sc.AddFilter(reportingCriteria.CurrencyFilter);
			sc.AddFilter(reportingCriteria.DebtorFilter);
			sc.AddFilter(reportingCriteria.AreaFilter);
			sc.AddFilter(reportingCriteria.DebtorTypeFilter);
			sc.AddFilter(reportingCriteria.DocumentFilter);
			sc.MatchAll = true;
			string sqlFilter = sc.BuildSQL(cmd);
			if (sqlFilter.Length > 0)
			{
				sqlWhere = sqlFilter;
			}
			//-----------------
			//Cancelled Filter
			//-----------------
			//exclude cancelled documents
			if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.NotIn)
			{
				// Joins with And only when earlier text exists; with no filters and NotIn the
				// result is just " ARAPContra.Cancelled = 'F' ".
				if (sqlWhere.Length > 0)
					sqlWhere += " And ARAPContra.Cancelled = 'F' ";
				else
					sqlWhere = " ARAPContra.Cancelled = 'F' ";
			}
			//only cancelled documents
			else if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.Only)
			{
				if (sqlWhere.Length > 0)
					sqlWhere += " And ARAPContra.Cancelled = 'T' ";
				else
					sqlWhere = " ARAPContra.Cancelled = 'T' ";
			}

			return sqlWhere;
			
		}


		public override void DocumentListingBasicSearch(ARAPContraReportingCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
		{
            string[] listColumn = columnName.Split(new char[] { ',' });

            columnName = string.Empty;
            foreach (string removeColumnName in listColumn)
            {
                // Names are compared trimmed, so a list like "DocNo, DebtorName" still matches
                // after the split.
                if (removeColumnName.Trim() == "ARUnappliedAmount")
                {
                    // Unapplied amount is the net total less what has been knocked off, e.g.
                    // NetTotal 500 and ARKnockOffAmt 200 give 300.
                    columnName += "(ARAPContra.NetTotal - ARAPContra.ARKnockOffAmt) AS ARUnappliedAmount,";
                }
                else if (removeColumnName.Trim() == "APUnappliedAmount")
                {
                    columnName += "(ARAPContra.NetTotal - ARAPContra.APKnockOffAmt) AS APUnappliedAmount,";
                }
                else if (removeColumnName.Trim() == "DebtorName")
                {
                    columnName += "Debtor.CompanyName AS DebtorName,";
                }
                else if (removeColumnName.Trim() == "CreditorName")
                {
                    columnName += "Creditor.CompanyName AS CreditorName,";
                }
                else if (removeColumnName.Trim() == "ProjDesc")
                {
                    // Replacing the whole token with the new text yields "Project.Description AS
                    // ProjDesc,".
                    columnName += removeColumnName.Replace(removeColumnName, "Project.Description AS " + removeColumnName.Trim() + ",");
                }
                else if (removeColumnName.Trim() == "DeptDesc")
                {
                    columnName += removeColumnName.Replace(removeColumnName, "Dept.Description AS " + removeColumnName.Trim() + ",");
                }
                else
                {
                    bool isUDF = false;
                    // A requested name counts as a user-defined field when it equals "ARAPContra"
                    // plus the field name; it is selected back under that same prefixed alias.
                    foreach (CYDETOR.TelroNex.UDF.UDFColumn column in (new CYDETOR.TelroNex.UDF.UDFUtil(myDBSetting)).GetUDF("ARAPContra"))
                    {
                        if ("ARAPContra" + column.FieldName == removeColumnName.Trim())
                        {
                            columnName = columnName + "ARAPContra." + column.FieldName + " AS ARAPContra" + column.FieldName + ",";
                            isUDF = true;
                            break;
                        }
                    }
                    if (!isUDF)
                    {
                        // Any other name is taken as a column of ARAPContra.
                        columnName = columnName + removeColumnName.Replace(removeColumnName, "ARAPContra." + removeColumnName + ",");
                    }
                }
            }
			// The trailing comma is dropped because the list is followed by ", DocKey" or placed
			// into a template.
			if (columnName.EndsWith(","))
				columnName = columnName.Remove(columnName.Length - 1, 1);
			columnName = columnName.Trim();

			string sql = string.Empty;

			SqlConnection dbConn = new SqlConnection(myDBSetting.ConnectionString);
			try
			{
				SqlCommand dbCmd = new SqlCommand();
                dbCmd.CommandTimeout = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
				dbCmd.Connection = dbConn;

                // Built on dbCmd so the filter parameters end up on the command that Fill
                // executes.
                string sqlWhere = GetWhereSQL(criteria, dbCmd);

				// Without filters the query ends in "Where (1=1)" so the sales-agent, user and
				// date clauses below can all be appended with AND.
				if (sqlWhere == string.Empty)
				{
					sql = string.Format("Select {0}, DocKey " +
										"From ARAPContra LEFT OUTER JOIN Debtor ON (ARAPContra.DebtorCode=Debtor.AccNo) " +
										"LEFT OUTER JOIN Creditor ON (ARAPContra.CreditorCode=Creditor.AccNo) " +
                                        "LEFT OUTER JOIN Project ON (ARAPContra.ProjNo = Project.ProjNo) " +
                                        "LEFT OUTER JOIN Dept ON (ARAPContra.DeptNo = Dept.DeptNo) " +
										"Where (1=1)",
									columnName);
				}
				else
				{
					// The template takes the column list as {0} and the filter text as {1}; later
					// clauses are appended to it with AND.
					sql = string.Format(DocumentStyleReportingBasicSearchSQL,
										columnName,
										sqlWhere
										);

				}
				// Restricts rows to the sales agents the current user may see, matched on
				// Debtor.SalesAgent.
				string salesAgentSQL = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting).FilterAgent.BuildSalesAgentSQL(dbCmd, "Debtor.SalesAgent");
				if (salesAgentSQL != string.Empty)
				{
					sql = sql + " AND " + salesAgentSQL;
				}

				// For add Filter By User function 
				string strUser = CYDETOR.TelroNex.SQLHelper.BuildFilteredByUserSQL(myDBSetting, "ARAPContra");
				if (strUser.Length > 0)
					sql = sql + " AND " + strUser;

				// The date range is always applied, on top of any DateFilter condition; the
				// parameter values are added only after the connection opens.
				sql += " AND DocDate >= @FromDate";
				sql += " AND DocDate <= @EndDate";

				dbCmd.CommandText = sql;
				SqlDataAdapter adapter = new SqlDataAdapter(dbCmd);

				long[] selectedDocKeys = null;
				// When results are not kept the table is emptied. When they are kept, the DocKeys
				// of ticked rows are saved so the refill below can tick them again.
				if (!criteria.KeepSearchResult)
				{
					resultDataTable.Clear();
				}
				else if (checkEditColumnName.Length > 0)
				{
					if (resultDataTable == null || resultDataTable.Rows.Count > 0)
					{
						// Selects rows whose check column is true.
						DataRow[] listOfRows = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));
						selectedDocKeys = new long[listOfRows.Length];
						for (int i = 0; i < listOfRows.Length; i++)
						{
							selectedDocKeys[i] = CYDETOR.Data.Convert.ToInt64(listOfRows[i]["DocKey"]);
						}
					}
				}
				dbConn.Open();

				dbCmd.Parameters.AddWithValue("@FromDate", criteria.FromDate);
				dbCmd.Parameters.AddWithValue("@EndDate", criteria.ToDate);

				// On a table that already has a primary key, Fill refreshes rows with matching
				// keys rather than adding duplicates. The DocKey key is set after the first fill.
				adapter.Fill(resultDataTable);
				if (resultDataTable.PrimaryKey.Length == 0)
					resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };

				// Only DocNo and DocDate ordering exist for the default view; any other option
				// sorts by date.
				if (criteria.SortBy == ListingSortByOption.DocNo)
				{
					resultDataTable.DefaultView.Sort = "DocNo";
				}
				else
				{
					resultDataTable.DefaultView.Sort = "DocDate";
				}

				// Saved keys that are no longer in the result are skipped.
				if (selectedDocKeys != null)
				{
					foreach (long docKey in selectedDocKeys)
					{
						DataRow row = resultDataTable.Rows.Find(docKey);
						if (row != null)
						{
							row[checkEditColumnName] = true;
						}
					}
				}
			}
			catch (SqlException ex)
			{
				// The error is passed to the shared handler and then rethrown, so callers still
				// see the exception.
				DataError.HandleSqlException(ex);
				throw;
			}
			finally
			{
				// The connection is closed and disposed whether the query succeeded or failed.
				dbConn.Close();
				dbConn.Dispose();
			}
		}

		#region Advance Search
        /// <summary>
        /// Works like the basic search but on alias A with conditions from the advanced criteria.
        /// It adds no date range and no default-view sort. With no (1=1) fallback, each later
        /// clause must choose WHERE or AND from what precedes it.
        /// </summary>
        public override void AdvanceSearch(ARAPContraAdvanceCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
            string[] listColumn = columnName.Split(new char[] { ',' });

            columnName = string.Empty;
            foreach (string removeColumnName in listColumn)
            {
                if (removeColumnName.Trim() == "ARUnappliedAmount")
                {
                    columnName += "(A.NetTotal - A.ARKnockOffAmt) AS ARUnappliedAmount,";
                }
                else if (removeColumnName.Trim() == "APUnappliedAmount")
                {
                    columnName += "(A.NetTotal - A.APKnockOffAmt) AS APUnappliedAmount,";
                }
                else if (removeColumnName.Trim() == "DebtorName")
                {
                    columnName += "Debtor.CompanyName AS DebtorName,";
                }
                else if (removeColumnName.Trim() == "CreditorName")
                {
                    columnName += "Creditor.CompanyName AS CreditorName,";
                }
                else if (removeColumnName.Trim() == "ProjDesc")
                {
                    columnName += removeColumnName.Replace(removeColumnName, "Project.Description AS " + removeColumnName.Trim() + ",");
                }
                else if (removeColumnName.Trim() == "DeptDesc")
                {
                    columnName += removeColumnName.Replace(removeColumnName, "Dept.Description AS " + removeColumnName.Trim() + ",");
                }
                else
                {
                    bool isUDF = false;
                    foreach (CYDETOR.TelroNex.UDF.UDFColumn column in (new CYDETOR.TelroNex.UDF.UDFUtil(myDBSetting)).GetUDF("ARAPContra"))
                    {
                        if ("ARAPContra" + column.FieldName == removeColumnName.Trim())
                        {
                            columnName = columnName + "A." + column.FieldName + " AS ARAPContra" + column.FieldName + ",";
                            isUDF = true;
                            break;
                        }
                    }
                    if (!isUDF)
                    {
                        columnName = columnName + removeColumnName.Replace(removeColumnName, "A." + removeColumnName + ",");
                    }
                }
            }

            if (columnName.EndsWith(","))
                columnName = columnName.Remove(columnName.Length - 1, 1);
            columnName = columnName.Trim();

			SqlConnection dbConn = new SqlConnection(myDBSetting.ConnectionString);
			try
			{
				SqlCommand dbCmd = new SqlCommand();
                dbCmd.CommandTimeout = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
				dbCmd.Connection = dbConn;
				string sqlWhere = criteria.BuildSQL(dbCmd);

				string sql = string.Empty;

				string salesAgentSQL = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting).FilterAgent.BuildSalesAgentSQL(dbCmd, "A.SalesAgent");
				// WHERE is written only when the criteria produced conditions.
				if (sqlWhere != string.Empty)
				{
					sql = string.Format(
																"Select {0} From ARAPContra A LEFT OUTER JOIN Debtor ON (A.DebtorCode=Debtor.AccNo) "+
                                                                "LEFT OUTER JOIN Creditor ON (A.CreditorCode=Creditor.AccNo) " +
                                                                "LEFT OUTER JOIN Project ON (A.ProjNo = Project.ProjNo) " +
                                                                "LEFT OUTER JOIN Dept ON (A.DeptNo = Dept.DeptNo) " +
                                                                "WHERE {1}", columnName, sqlWhere);
				}
				else
				{
					sql = string.Format(
																"Select {0} From ARAPContra A LEFT OUTER JOIN Debtor ON (A.DebtorCode=Debtor.AccNo) " +
                                                                "LEFT OUTER JOIN Creditor ON (A.CreditorCode=Creditor.AccNo) " +
                                                                "LEFT OUTER JOIN Project ON (A.ProjNo = Project.ProjNo) " +
                                                                "LEFT OUTER JOIN Dept ON (A.DeptNo = Dept.DeptNo)", columnName);
				}

				// The sales-agent clause opens the WHERE when there were no criteria conditions.
				if (salesAgentSQL != string.Empty)
				{
					if (sqlWhere.Length == 0)
						sql = sql + " WHERE " + salesAgentSQL;
					else
						sql = sql + " AND " + salesAgentSQL;
				}
				
				// For add Filter By User function 
                string strUser = CYDETOR.TelroNex.SQLHelper.BuildFilteredByUserSQL(myDBSetting, "A");
				// The user clause uses WHERE only when neither earlier clause exists, e.g. no
				// criteria, no agent limit and a user filter gives " WHERE " plus the user filter.
				if (sqlWhere.Length == 0 && salesAgentSQL.Length == 0 && strUser.Length > 0)
					sql = sql + " WHERE " + strUser;
				else if (strUser.Length > 0)
					sql = sql + " AND " + strUser;

				dbCmd.CommandText = sql;
				SqlDataAdapter adapter = new SqlDataAdapter(dbCmd);

				long[] selectedDocKeys = null;
				if (!criteria.KeepSearchResult)
				{
					resultDataTable.Clear();
				}
				else if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
				{
					DataRow[] listOfRows = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));
					selectedDocKeys = new long[listOfRows.Length];
					for (int i = 0; i < listOfRows.Length; i++)
					{
						selectedDocKeys[i] = CYDETOR.Data.Convert.ToInt64(listOfRows[i]["DocKey"]);
					}
				}

				dbConn.Open();
				adapter.Fill(resultDataTable);
				if (resultDataTable.PrimaryKey.Length == 0)
					resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };

				if (selectedDocKeys != null)
				{
					foreach (long docKey in selectedDocKeys)
					{
						DataRow row = resultDataTable.Rows.Find(docKey);
						if (row != null)
						{
							row[checkEditColumnName] = true;
						}
					}
				}

			}
			catch (SqlException ex)
			{
				DataError.HandleSqlException(ex);
				throw;
			}
			finally
			{
				dbConn.Close();
				dbConn.Dispose();
			}
		}
		#endregion


		#region Report related
		/// <summary>
		/// Opens one connection and reuses one command and adapter, changing CommandText for each
		/// query. Each optional query is skipped when its SQL is empty, and each result goes into a
		/// table named by the class constants.
		/// </summary>
		private DataSet LoadListingReportData(
				string sqlMaster,
				string sqlARContraKnockOff,
				string sqlAPContraKnockOff,
				string sqlGLDetail,
                string sqlGLSummary)
		{
			SqlConnection dbConn = new SqlConnection(myDBSetting.ConnectionString);
			try
			{
                DataSet resultSet = new DataSet();

				dbConn.Open();
				//LOAD Master
				SqlCommand dbCmd = new SqlCommand(sqlMaster, dbConn);
                dbCmd.CommandTimeout = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
				SqlDataAdapter adapter = new SqlDataAdapter(dbCmd);
				// The master query always runs and fills the master table first.
				adapter.Fill(resultSet, MasterTableName);

				//LOAD Debtor Knock Off Detail
				if (sqlARContraKnockOff.Length > 0)
				{
					dbCmd.CommandText = sqlARContraKnockOff;
					adapter.Fill(resultSet, ARContraKnockOffTableName);
				}

				//LOAD Creditor Knock Off Detail
				if (sqlAPContraKnockOff.Length > 0)
				{
					dbCmd.CommandText = sqlAPContraKnockOff;
					adapter.Fill(resultSet, APContraKnockOffTableName);
				}

				//LOAD GL Detail
				if (sqlGLDetail.Length > 0)
				{
					dbCmd.CommandText = sqlGLDetail;
					adapter.Fill(resultSet, GLDetailTableName);
				}

				//LOAD GL Summary
				if (sqlGLSummary.Length > 0)
				{
					dbCmd.CommandText = sqlGLSummary;
					adapter.Fill(resultSet, GLSummaryTableName);
				}

				// Control account display only applies when a criteria object exists and asks for
				// it, and it works on the GL summary table.
				if ((myCriteria != null) && (myCriteria.ShowControlAccount))
					(new JournalOfTransactionHelper(myDBSetting)).ChangeToControlAccount(resultSet.Tables[GLSummaryTableName]);

				// Netting reads both GL tables, so it runs only when both GL queries were loaded.
				if (sqlGLDetail.Length > 0 && sqlGLSummary.Length > 0)
					RearrangeDebitAndCredit(resultSet);

				return resultSet;
			}
			catch (SqlException ex)
			{
				DataError.HandleSqlException(ex);
				throw;
			}
			finally
			{
				dbConn.Close();
				dbConn.Dispose();
			}
		}

		/// <summary>
		/// Designer data uses a master query with empty sort and group fragments, passes the
		/// knock-off SQL without formatting and loads no GL data.
		/// </summary>
		protected override DataSet LoadDesignerReportData()
		{
			string sqlMaster = string.Format(LoadDesignDocumentListingReportMasterDataSQL, "", "");
			return LoadListingReportData(
							sqlMaster,
							LoadDocumentListingReportARContraKnockOffSQL,
							LoadDocumentListingReportAPContraKnockOffSQL,
							"",
							"");
		}

        /// <summary>
        /// Designer data sorts by date and groups by debtor code. The GL queries are limited to the
        /// first 100 DocKeys of vARAPContra, with every GL detail column shown when myCriteria is
        /// null.
        /// </summary>
        protected override DataSet LoadDocumentListingReportDesignerData()
		{
			string additionalMasterSortSQL = ", convert(nvarchar(10),vARAPContra.DocDate,112) AS SortID ";
			string additionalMasterGroupSQL = ",vARAPContra.DebtorCode AS GroupID, 'Debtor Code' AS GroupIDName, vARAPContra.DebtorCode AS GroupIDDisplay, vARAPContra.DebtorCompanyName AS GroupIDDescription ";
			string sqlMaster = string.Format(LoadDesignDocumentListingReportMasterDataSQL, additionalMasterSortSQL, additionalMasterGroupSQL);
			if (myCriteria == null)
				return LoadListingReportData(
							sqlMaster,
							LoadDocumentListingReportARContraKnockOffSQL,
							LoadDocumentListingReportAPContraKnockOffSQL,
							JournalOfTransactionHelper.GetDetailSQL(true, true, true, "CT", "SELECT TOP 100 DocKey FROM vARAPContra ORDER BY DocKey"),
							JournalOfTransactionHelper.GetSummarySQL("CT", "SELECT TOP 100 DocKey FROM vARAPContra ORDER BY DocKey")
				);
			else
				return LoadListingReportData(
							sqlMaster,
							LoadDocumentListingReportARContraKnockOffSQL,
							LoadDocumentListingReportAPContraKnockOffSQL,
							JournalOfTransactionHelper.GetDetailSQL(myCriteria.IsShowTransactionDescription, myCriteria.IsShowProject, myCriteria.IsShowDepartment, "CT", "SELECT TOP 100 DocKey FROM vARAPContra ORDER BY DocKey"),
							JournalOfTransactionHelper.GetSummarySQL("CT", "SELECT TOP 100 DocKey FROM vARAPContra ORDER BY DocKey")
				);
		}

        /// <summary>
        /// Builds the report for a document key list. The GL column choices come from myCriteria,
        /// or are all off when it is null, while sort and group come from the criteria argument.
        /// </summary>
        protected override DataSet LoadDocumentListingReportData(string docKeys, ARAPContraReportingCriteria criteria)
		{
			string sqlMaster = LoadDocumentListingReportMasterDataSQL;
			string sqlARContraKnockOff = LoadDocumentListingReportARContraKnockOffSQL;
			string sqlAPContraKnockOff = LoadDocumentListingReportAPContraKnockOffSQL;
			string sqlGLDetailSQL = "";
			if (myCriteria != null)
				sqlGLDetailSQL = JournalOfTransactionHelper.GetDetailSQL(myCriteria.IsShowTransactionDescription, myCriteria.IsShowProject, myCriteria.IsShowDepartment, "CT", docKeys);
			else
				sqlGLDetailSQL = JournalOfTransactionHelper.GetDetailSQL(false, false, false, "CT", docKeys);

			string sqlGLSummarySQL = JournalOfTransactionHelper.GetSummarySQL("CT", docKeys);

			string additionalMasterSortSQL = "";
			string additionalMasterGroupSQL = "";
			if (criteria != null)
			{
				if (criteria.SortBy == ListingSortByOption.DocNo)
				{
                    additionalMasterSortSQL = ",vARAPContra.DocNo AS SortID";
				}
				else if (criteria.SortBy == ListingSortByOption.DocDate)
				{
                    // Style 112 gives yyyymmdd text, which sorts in date order.
                    additionalMasterSortSQL = ",convert(nvarchar(10),vARAPContra.DocDate,112) AS SortID ";
				}

				if (criteria.GroupBy == ARListingGroupByOption.NoGrouping)
				{
					// Empty group columns keep the same column set as the grouped layouts.
					additionalMasterGroupSQL = ",'' AS GroupID, '' AS GroupIDName, '' AS GroupIDDisplay, '' AS GroupIDDescription ";
				}
				else if (criteria.GroupBy == ARListingGroupByOption.DebtorCode)
				{
                    additionalMasterGroupSQL = ",vARAPContra.DebtorCode AS GroupID, 'Debtor Code' AS GroupIDName, vARAPContra.DebtorCode AS GroupIDDisplay, vARAPContra.DebtorCompanyName AS GroupIDDescription ";
				}
				else if (criteria.GroupBy == ARListingGroupByOption.DebtorType)
				{
                    additionalMasterGroupSQL = ",vARAPContra.DebtorType AS GroupID, 'Debtor Type' AS GroupIDName, vARAPContra.DebtorType AS GroupIDDisplay, vARAPContra.DebtorTypeDescription AS GroupIDDescription ";
				}
				else if (criteria.GroupBy == ARListingGroupByOption.Agent)
				{
                    additionalMasterGroupSQL = ",vARAPContra.DebtorSalesAgent AS GroupID, 'Sales Agent' AS GroupIDName, vARAPContra.DebtorSalesAgent AS GroupIDDisplay, vARAPContra.DebtorSalesAgentDescription AS GroupIDDescription ";
				}
				else if (criteria.GroupBy == ARListingGroupByOption.Currency)
				{
                    additionalMasterGroupSQL = ",vARAPContra.CurrencyCode AS GroupID, 'Currency Code' AS GroupIDName, vARAPContra.CurrencyCode AS GroupIDDisplay, vARAPContra.CurrencyWord AS GroupIDDescription ";
				}
				else if (criteria.GroupBy == ARListingGroupByOption.Area)
				{
                    additionalMasterGroupSQL = ",vARAPContra.DebtorAreaCode AS GroupID, 'Area Code' AS GroupIDName, vARAPContra.DebtorAreaCode AS GroupIDDisplay, vARAPContra.DebtorAreaDescription AS GroupIDDescription ";
				}
				else if (criteria.GroupBy == ARListingGroupByOption.Date)
				{
                    // Groups on yyyymmdd but shows a zero-padded ddmmyyyy value, and "Group By
                    // dd/mm/yyyy" as the description.
                    additionalMasterGroupSQL = ",convert(nvarchar(10),vARAPContra.DocDate,112) AS GroupID, 'Date' AS GroupIDName, (case when (day(vARAPContra.DocDate) < 10) then '0' + cast(day(vARAPContra.DocDate) as varchar(2)) else cast(day(vARAPContra.DocDate) as varchar(2))end  + case when (month(vARAPContra.DocDate) < 10) then '0' + cast(month(vARAPContra.DocDate) as varchar(2)) else cast(month(vARAPContra.DocDate) as varchar(2)) end + cast(year(vARAPContra.DocDate) as varchar(4))) AS GroupIDDisplay, 'Group By ' + (case when (day(vARAPContra.DocDate) < 10) then '0' + cast(day(vARAPContra.DocDate) as varchar(2)) else cast(day(vARAPContra.DocDate) as varchar(2))end +'/'+ case when (month(vARAPContra.DocDate) < 10) then '0' + cast(month(vARAPContra.DocDate) as varchar(2)) else cast(month(vARAPContra.DocDate) as varchar(2)) end +'/'+ cast(year(vARAPContra.DocDate) as varchar(4))) As GroupIDDescription ";
				}
				else if (criteria.GroupBy == ARListingGroupByOption.Month)
				{
                    // Groups on yyyymm and shows the month name followed by the year.
                    additionalMasterGroupSQL = ",convert(nvarchar(6),vARAPContra.DocDate,112) AS GroupID, 'Month' AS GroupIDName, DateName(mm,vARAPContra.DocDate) + ' '+ cast(year(vARAPContra.DocDate) as varchar(4)) AS GroupIDDisplay, 'Group By ' + DateName(mm,vARAPContra.DocDate) + ' '+ cast(year(vARAPContra.DocDate) as varchar(4)) AS GroupIDDescription ";
				}
				else if (criteria.GroupBy == ARListingGroupByOption.Year)
				{
                    additionalMasterGroupSQL = ",convert(nvarchar(4),vARAPContra.DocDate,112) AS GroupID, 'Year' AS GroupIDName, convert(nvarchar(4),vARAPContra.DocDate,112) AS GroupIDDisplay, 'Group By ' + convert(nvarchar(4),vARAPContra.DocDate,112) AS GroupIDDescription ";
				}
			}
			// The master template takes sort {0}, group {1} and keys {2}; each knock-off template
			// takes keys as {0}. With null criteria both fragments stay empty.
			sqlMaster = string.Format(sqlMaster, additionalMasterSortSQL, additionalMasterGroupSQL, docKeys);
			sqlARContraKnockOff = string.Format(sqlARContraKnockOff, docKeys);
			sqlAPContraKnockOff = string.Format(sqlAPContraKnockOff, docKeys);

			return LoadListingReportData(sqlMaster, sqlARContraKnockOff, sqlAPContraKnockOff, sqlGLDetailSQL, sqlGLSummarySQL);
		}

		/// <summary>
		/// A single document passes its key as the key list with null criteria, so no sort or group
		/// columns are added.
		/// </summary>
		protected override DataSet LoadReportData(long docKey)
		{
			return LoadDocumentListingReportData(docKey.ToString(), null);
		}

		/// <summary>
		/// Nets the two columns into one side, e.g. DR 100 and CR 30 become DR 70 and CR null, DR
		/// 20 and CR 50 become DR null and CR 30, and equal amounts leave both null.
		/// </summary>
		private void RearrangeDebitAndCreditRow(DataRow r, string drColName, string crColName)
		{
			decimal balanceAmt = CYDETOR.Data.Convert.ToDecimal(r[drColName]) - CYDETOR.Data.Convert.ToDecimal(r[crColName]);
			if (balanceAmt > 0)
			{
				r[drColName] = balanceAmt;
				r[crColName] = DBNull.Value;
			}
			else if (balanceAmt < 0)
			{
				r[drColName] = DBNull.Value;
				r[crColName] = -balanceAmt;
			}
			else
			{
				r[drColName] = DBNull.Value;
				r[crColName] = DBNull.Value;
			}
		}

		/// <summary>
		/// Detail rows are netted for three column pairs and summary rows only for the home pair;
		/// EndEdit ends each row's edit after its changes.
		/// </summary>
		private void RearrangeDebitAndCredit(DataSet ds)
		{
			foreach (DataRow r in ds.Tables[GLDetailTableName].Rows)
			{
				RearrangeDebitAndCreditRow(r, "OrgDR", "OrgCR");
				RearrangeDebitAndCreditRow(r, "HomeDR", "HomeCR");
				RearrangeDebitAndCreditRow(r, "DR", "CR");
                r.EndEdit();
			}
		    foreach (DataRow r in ds.Tables[GLSummaryTableName].Rows)
		    {
		        RearrangeDebitAndCreditRow(r, "HomeDR", "HomeCR");
		        r.EndEdit();
		    }
		}

		#endregion
	}
}
