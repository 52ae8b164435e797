/*
 * Builds and runs SQL Server queries over ARDN debit-note rows. Two searches fill a caller's grid
 * table, and the report loaders fill a DataSet with master, detail and general-ledger tables. Each
 * search turns a comma-separated column list into qualified select columns and adds filters for
 * the criteria, the sales agent and the logged-in user. It then refills the table and re-ticks
 * rows that were checked before, matching them by DocKey. The report loaders put sort and group
 * fragments into SQL templates and pass every query to one loader. That loader fills the tables in
 * order and then nets the debit and credit amounts.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.GL.JournalOfTransaction;

namespace CYDETOR.TelroNex.ARAP.ARDN
{
	/// <summary>
	/// The SQL templates, table names, myDBSetting and myCriteria used here are not declared in
	/// this class and are reached as inherited members.
	/// </summary>
	public class ARDebitNoteReportCommandSQL : ARDebitNoteReportCommand
	{
		/// <summary>
		/// Adds the seven report filters to one SearchCriteria, which builds the condition and
		/// registers its parameters on cmd. The same command must therefore run the final query.
		/// The cancelled-status test is appended afterwards, and an option other than Not_Cancelled
		/// or Cancelled adds nothing. The result is empty only when no filter produces SQL and
		/// neither cancelled option is chosen.
		/// </summary>
		protected string GetWhereSQL(ARDebitNoteReportingCriteria reportingCriteria, SqlCommand cmd)
		{
			string whereStatement = "";
			SearchCriteria criteria = new SearchCriteria();
			criteria.AddFilter(reportingCriteria.DateFilter);
			criteria.AddFilter(reportingCriteria.AgentFilter);
			criteria.AddFilter(reportingCriteria.CurrencyFilter);
			criteria.AddFilter(reportingCriteria.DebtorFilter);
			criteria.AddFilter(reportingCriteria.DocumentFilter);
			criteria.AddFilter(reportingCriteria.AreaFilter);
			criteria.AddFilter(reportingCriteria.DebtorTypeFilter);
			criteria.MatchAll = true;
			string sql = criteria.BuildSQL(cmd);
			if (sql.Length > 0)
			{
				whereStatement = sql;
			}

			// 'F' and 'T' are the stored flag values compared against ARDN.Cancelled. The
			// surrounding spaces keep the fragment apart from the text it is joined to.
			if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.Not_Cancelled)
			{
				if (whereStatement.Length > 0)
					whereStatement += " And ARDN.Cancelled = 'F' ";
				else
					whereStatement = " ARDN.Cancelled = 'F' ";
			}
			else if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.Cancelled)
			{
				if (whereStatement.Length > 0)
					whereStatement += " And ARDN.Cancelled = 'T' ";
				else
					whereStatement = " ARDN.Cancelled = 'T' ";
			}
			return whereStatement;
		}

		/// <summary>
		/// Fills resultDataTable with notes that match the basic criteria within FromDate to
		/// ToDate. When KeepSearchResult is set, rows that were ticked in checkEditColumnName are
		/// ticked again after the refill.
		/// </summary>
		public override void DocumentListingBasicSearch(ARDebitNoteReportingCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
		{
			// Each grid column name becomes a select expression. CompanyName is read from Debtor.
			// A name equal to 'ARDN' plus a UDF field name selects that field and aliases it back
			// to the grid name. Any other name is prefixed with 'ARDN.'. Example:
			// 'DocNo,CompanyName,ARDNRemark1', with a UDF field Remark1, becomes
			// 'ARDN.DocNo,Debtor.CompanyName,ARDN.Remark1 AS ARDNRemark1'.
			string[] splitedColumnName = columnName.Split(',');
			columnName = string.Empty;
			foreach (string s in splitedColumnName)
			{
				if (s.Trim() == "CompanyName")
					columnName += s.Replace(s, "Debtor." + s.Trim() + ",");
				else
				{
					bool isUDF = false;
					// The UDF list is fetched again for every column name other than CompanyName.
					foreach (UDFColumn udf in (new UDFUtil(this.myDBSetting)).GetUDF("ARDN"))
					{
						if ("ARDN" + udf.FieldName == s)
						{
							columnName = columnName + "ARDN." + udf.FieldName + " AS ARDN" + udf.FieldName + ",";
							isUDF = true;
							break;
						}
					}
					if (isUDF == false)
						columnName += s.Replace(s, "ARDN." + s + ",");
				}
			}
			// Every mapped expression ends with a comma, so only the last trailing comma is
			// removed here.
			if (columnName.EndsWith(","))
			{
				columnName = columnName.Remove(columnName.Length - 1, 1);
			}
			columnName = columnName.Trim();

			string sql = string.Empty;
			SqlConnection cn = new SqlConnection(this.myDBSetting.ConnectionString);
			try
			{
				SqlCommand cmd = new SqlCommand();
				cmd.CommandTimeout = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
				cmd.Connection = cn;
				// GetWhereSQL puts its parameters on this command, so it runs before CommandText
				// is set and before the adapter fills.
				string whereCondition = GetWhereSQL(criteria, cmd);
				// With no condition, WHERE (1=1) gives the clauses appended below a WHERE to
				// follow with AND. Otherwise the template takes the columns as {0} and the
				// condition as {1}.
				if (whereCondition == string.Empty)
					sql = string.Format("SELECT {0}, DocKey FROM ARDN LEFT OUTER JOIN Debtor ON (ARDN.DebtorCode=Debtor.AccNo) WHERE (1=1)", columnName);
				else
					sql = string.Format(DocumentStyleReportingBasicSearchSQL, columnName, whereCondition);

				// Limits rows to the sales agents allowed for the logged-in user; an empty string
				// means no limit.
				string salesAgentSql = UserAuthentication.GetOrCreate(myDBSetting).FilterAgent.BuildSalesAgentSQL(cmd, "ARDN.SalesAgent");
				if (salesAgentSql != string.Empty)
				{
					sql = sql + " AND " + salesAgentSql;
				}
				//Fill SQL for is filter information by user log in
				string SQLQueryByUser = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "ARDN");
				if (SQLQueryByUser.Length > 0)
					sql = sql + " AND " + SQLQueryByUser;


                //Add date filter
                sql += " AND DocDate >= @FromDate";
                // The date range applies even when every filter is empty. Its two parameters are
                // bound only just before the fill.
                sql += " AND DocDate <= @EndDate";

				cmd.CommandText = sql;
				SqlDataAdapter da = new SqlDataAdapter(cmd);
				long[] selectedList = null;
				// The cast reads KeepSearchResult. When it is false the old rows are cleared.
				// Otherwise the DocKeys of rows ticked in the check column are saved so their
				// ticks can be restored after the fill.
				if (((SearchCriteria)criteria).KeepSearchResult == false)
					resultDataTable.Clear();
				else
				{
					if (checkEditColumnName.Length > 0)
					{
						if (resultDataTable != null)
						{
							if (resultDataTable.Rows.Count > 0)
							{
								// The filter expression '<column> = true' selects the ticked rows,
								// and each one's DocKey is read.
								DataRow[] rows = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));
								selectedList = new long[rows.Length];
								for (int i = 0; i < rows.Length; i++)
									selectedList[i] = CYDETOR.Data.Convert.ToInt64(rows[i]["DocKey"]);
							}
						}
					}
				}
				cn.Open();
                
                // Adding parameters after Open works because the command runs only when Fill
                // executes it.
                cmd.Parameters.AddWithValue("@FromDate", criteria.FromDate);
                cmd.Parameters.AddWithValue("@EndDate", criteria.ToDate);

				da.Fill(resultDataTable);
				// DocKey becomes the primary key after the first fill. Rows.Find below needs it,
				// and a kept table keeps its existing key.
				if (resultDataTable.PrimaryKey.Length == 0)
					resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };
				// Only the default view is sorted; the row order in the table is left as it is.
				// Every option other than DocNo sorts by DocDate.
				if (criteria.SortBy == ListingSortByOption.DocNo)
					resultDataTable.DefaultView.Sort = "DocNo";
				else
					resultDataTable.DefaultView.Sort = "DocDate";
				if (selectedList != null)
				{
					foreach (long docKey in selectedList)
					{
						// A saved key whose row is not in the new result is skipped.
						DataRow row = resultDataTable.Rows.Find(docKey);
						if (row != null)
							row[checkEditColumnName] = true;
					}
				}
			}
			catch (SqlException ex)
			{
				// The error is handed to DataError and then rethrown with its stack trace. The
				// finally block closes and disposes the connection on every path.
				DataError.HandleSqlException(ex);
				throw;
			}
			finally
			{
				cn.Close();
				cn.Dispose();
			}
		}

		/// <summary>
		/// Same column mapping, tick restoring and user filters as the basic search. The condition
		/// comes from the advance criteria itself, and there is no date range or view sort.
		/// </summary>
		public override void AdvanceSearch(ARDebitNoteAdvanceCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
		{
			string[] splitedColumnName = columnName.Split(',');
			columnName = string.Empty;
			foreach (string s in splitedColumnName)
			{
				if (s.Trim() == "CompanyName")
					columnName += s.Replace(s, "Debtor." + s.Trim() + ",");
				else
				{
					bool isUDF = false;
					foreach (UDFColumn udf in (new UDFUtil(this.myDBSetting)).GetUDF("ARDN"))
					{
						if ("ARDN" + udf.FieldName == s)
						{
							columnName = columnName + "ARDN." + udf.FieldName + " AS ARDN" + udf.FieldName + ",";
							isUDF = true;
							break;
						}
					}
					if (isUDF == false)
						columnName += s.Replace(s, "ARDN." + s + ",");
				}
			}
			if (columnName.EndsWith(","))
			{
				columnName = columnName.Remove(columnName.Length - 1, 1);
			}
			columnName = columnName.Trim();

			SqlConnection cn = new SqlConnection(this.myDBSetting.ConnectionString);
			try
			{
				SqlCommand cmd = new SqlCommand();
				cmd.CommandTimeout = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
				cmd.Connection = cn;
				// BuildSQL registers its parameters on cmd, which is the command the adapter later
				// runs.
				string whereCondition = criteria.BuildSQL(cmd);

				string sql = string.Empty;
				string salesAgentSql = UserAuthentication.GetOrCreate(myDBSetting).FilterAgent.BuildSalesAgentSQL(cmd, "ARDN.SalesAgent");
				if (whereCondition != string.Empty)
				{
					// The condition runs in a subquery joined to ARDNDTL, so detail-line fields
					// can be filtered on. IN returns each note once even when several of its lines
					// match. DocKey is added to the column list, as the primary key and Find
					// below depend on it.
					sql = string.Format("SELECT {0}, ARDN.DocKey FROM ARDN LEFT OUTER JOIN Debtor ON (ARDN.DebtorCode=Debtor.AccNo) WHERE ARDN.DocKey IN (SELECT A.DocKey FROM ARDN A LEFT OUTER JOIN ARDNDTL B ON (B.DocKey = A.DocKey) LEFT OUTER JOIN Debtor ON (A.DebtorCode = Debtor.AccNo) WHERE {1}) ", columnName, whereCondition);
				}
				else
				{
					// Without a condition, the subquery returns every ARDN DocKey through its left
					// joins. The IN then only gives the appended AND clauses a WHERE to follow.
					sql = string.Format("SELECT {0}, ARDN.DocKey FROM ARDN LEFT OUTER JOIN Debtor ON (ARDN.DebtorCode=Debtor.AccNo) WHERE ARDN.DocKey IN (SELECT A.DocKey FROM ARDN A LEFT OUTER JOIN ARDNDTL B ON (B.DocKey = A.DocKey) LEFT OUTER JOIN Debtor ON (A.DebtorCode = Debtor.AccNo)) ", columnName);
				}

				if (salesAgentSql != string.Empty)
				{
					sql = sql + " AND " + salesAgentSql;
				}
				//Fill SQL for is filter information by user log in
				string SQLQueryByUser = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "ARDN");
				if (SQLQueryByUser.Length > 0)
					sql = sql + " AND " + SQLQueryByUser;

				cmd.CommandText = sql;
				SqlDataAdapter da = new SqlDataAdapter(cmd);
				long[] selectedList = null;
				if (criteria.KeepSearchResult == false)
					resultDataTable.Clear();
				else
				{
					if (checkEditColumnName.Length > 0)
					{
						if (resultDataTable.Rows.Count > 0)
						{
							DataRow[] rows = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));
							selectedList = new long[rows.Length];
							for (int i = 0; i < rows.Length; i++)
								selectedList[i] = CYDETOR.Data.Convert.ToInt64(rows[i]["DocKey"]);
						}
					}
				}
				cn.Open();
				da.Fill(resultDataTable);
				if (resultDataTable.PrimaryKey.Length == 0)
					resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };
				if (selectedList != null)
				{
					foreach (long docKey in selectedList)
					{
						DataRow row = resultDataTable.Rows.Find(docKey);
						if (row != null)
							row[checkEditColumnName] = true;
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
				cn.Close();
				cn.Dispose();
			}
		}

		/// <summary>
		/// Runs up to four queries through one command and adapter, each into its own named table.
		/// The master query always runs, and an empty detail or GL string skips that table.
		/// Control-account conversion is applied to the GL summary table when the stored criteria
		/// ask for it. Debit/credit netting runs only when both GL tables were loaded.
		/// </summary>
		private DataSet LoadListingReportData(string sqlMaster, string sqlDetail, string sqlGLDetail, string sqlGLSummary)
		{
			SqlConnection cn = new SqlConnection(this.myDBSetting.ConnectionString);
			try
			{
				DataSet ds = new DataSet();
				cn.Open();
				SqlCommand cmd = new SqlCommand(sqlMaster, cn);
				// Report loads use the general CommandTimeout rather than the search timeout used
				// by the listing searches.
				cmd.CommandTimeout = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).CommandTimeout;
				SqlDataAdapter da = new SqlDataAdapter(cmd);
				da.Fill(ds, MasterTableName);
				if (sqlDetail.Length > 0)
				{
					cmd.CommandText = sqlDetail;
					da.Fill(ds, DetailTableName);
				}
				if (sqlGLDetail.Length > 0)
				{
					cmd.CommandText = sqlGLDetail;
					da.Fill(ds, GLDetailTableName);
				}
				if (sqlGLSummary.Length > 0)
				{
					cmd.CommandText = sqlGLSummary;
					da.Fill(ds, GLSummaryTableName);
				}

				if (myCriteria != null && myCriteria.ShowControlAccount)
				{
					JournalOfTransactionHelper helper = new JournalOfTransactionHelper(myDBSetting);
					helper.ChangeToControlAccount(ds.Tables[GLSummaryTableName]);
				}

				// Both GL queries must have run, since RearrangeDebitAndCredit walks both tables.
				if (sqlGLDetail.Length > 0 && sqlGLSummary.Length > 0)
				{
					//Rearrange Credit and Debit Column
					RearrangeDebitAndCredit(ds);
				}

				return ds;
			}
			catch (SqlException ex)
			{
				DataError.HandleSqlException(ex);
				throw;
			}
			finally
			{
				cn.Close();
				cn.Dispose();
			}
		}

		protected override System.Data.DataSet LoadReportDesignerData()
		{
			// Empty strings fill the sort and group placeholders of the master template, and no GL
			// tables are loaded for this designer data.
			string sqlMaster = string.Format(LoadDesignDocumentListingReportMasterDataSQL, "", "");
			return LoadListingReportData(sqlMaster, LoadDesignDocumentListingReportDetailDataSQL, "", "");
		}

		protected override System.Data.DataSet LoadDocumentListingReportDesignerData()
		{
			// Designer sample data is sorted by DocDate as yyyymmdd text (style 112) and grouped
			// by debtor code. GL rows are limited to the first 100 DocKeys of vARDebitNote.
			// Without stored criteria, all three GL detail options are passed as true.
			string sortSql = ", convert(nvarchar(10),vARDebitNote.DocDate,112) AS SortID ";
			string groupSql = ",vARDebitNote.DebtorCode AS GroupID, 'Debtor Code' AS GroupIDName, vARDebitNote.DebtorCode AS GroupIDDisplay, vARDebitNote.DebtorCompanyName AS GroupIDDescription ";
			string sqlMaster = string.Format(LoadDesignDocumentListingReportMasterDataSQL, sortSql, groupSql);
			if (myCriteria == null)
				return LoadListingReportData(sqlMaster, LoadDesignDocumentListingReportDetailDataSQL, JournalOfTransactionHelper.GetDetailSQL(true, true, true,"RD", "SELECT TOP 100 DocKey FROM vARDebitNote ORDER BY DocKey"), JournalOfTransactionHelper.GetSummarySQL("RD", "SELECT TOP 100 DocKey FROM vARDebitNote ORDER BY DocKey"));
			else
				return LoadListingReportData(sqlMaster, LoadDesignDocumentListingReportDetailDataSQL, JournalOfTransactionHelper.GetDetailSQL(myCriteria.IsShowTransactionDescription, myCriteria.IsShowProject, myCriteria.IsShowDepartment,"RD", "SELECT TOP 100 DocKey FROM vARDebitNote ORDER BY DocKey"), JournalOfTransactionHelper.GetSummarySQL("RD", "SELECT TOP 100 DocKey FROM vARDebitNote ORDER BY DocKey"));
		}

		/// <summary>
		/// docKeys is a SQL fragment placed into the GL queries and into the master and detail
		/// templates; LoadReportData passes a single key. When criteria is null, the sort and group
		/// fragments stay empty.
		/// </summary>
		protected override System.Data.DataSet LoadDocumentListingReportData(string docKeys, ARDebitNoteReportingCriteria criteria)
		{
			string sqlMasterTemplate = LoadDocumentListingReportMasterDataSQL;
			string sqlDetail = LoadDocumentListingReportDetailDataSQL;

			string sqlGLDetail = "";
			// The GL detail columns follow the stored myCriteria rather than the criteria
			// argument. Without it, all three options are false.
			if (myCriteria != null)
				sqlGLDetail = JournalOfTransactionHelper.GetDetailSQL(myCriteria.IsShowTransactionDescription, myCriteria.IsShowProject, myCriteria.IsShowDepartment, "RD", docKeys);
			else
				sqlGLDetail = JournalOfTransactionHelper.GetDetailSQL(false, false, false, "RD", docKeys);
			string sqlGLSummary = JournalOfTransactionHelper.GetSummarySQL("RD", docKeys);

			string sortSql = "";
			string groupSql = "";
			if (criteria != null)
			{
				if (criteria.SortBy == ListingSortByOption.DocNo)
				{
					sortSql = ",vARDebitNote.DocNo AS SortID";
				}
				else if (criteria.SortBy == ListingSortByOption.DocDate)
				{
					// Style 112 gives yyyymmdd text, so text order matches date order. Other sort
					// options leave sortSql empty.
					sortSql = ",convert(nvarchar(10),vARDebitNote.DocDate,112) AS SortID ";
				}

				// Every grouping yields the same four columns: GroupID, GroupIDName,
				// GroupIDDisplay and GroupIDDescription. The report can therefore bind to them
				// whatever the grouping, and None fills them with empty strings. An option not
				// handled here leaves groupSql empty.
				if (criteria.GroupBy == ARListingGroupByOption.None)
				{
					groupSql = ",'' AS GroupID, '' AS GroupIDName, '' AS GroupIDDisplay, '' AS GroupIDDescription ";
				}
				else if (criteria.GroupBy == ARListingGroupByOption.DebtorCode)
				{
					groupSql = ",vARDebitNote.DebtorCode AS GroupID, 'Debtor Code' AS GroupIDName, vARDebitNote.DebtorCode AS GroupIDDisplay, vARDebitNote.DebtorCompanyName AS GroupIDDescription ";
				}
				else if (criteria.GroupBy == ARListingGroupByOption.DebtorType)
				{
					groupSql = ",vARDebitNote.DebtorType AS GroupID, 'Debtor Type' AS GroupIDName, vARDebitNote.DebtorType AS GroupIDDisplay, vARDebitNote.DebtorTypeDescription AS GroupIDDescription ";
				}
				else if (criteria.GroupBy == ARListingGroupByOption.Agent)
				{
					groupSql = ",vARDebitNote.DebtorSalesAgent AS GroupID, 'Sales Agent' AS GroupIDName, vARDebitNote.DebtorSalesAgent AS GroupIDDisplay, vARDebitNote.DebtorSalesAgentDescription AS GroupIDDescription ";
				}
				else if (criteria.GroupBy == ARListingGroupByOption.Currency)
				{
					groupSql = ",vARDebitNote.CurrencyCode AS GroupID, 'Currency Code' AS GroupIDName, vARDebitNote.CurrencyCode AS GroupIDDisplay, vARDebitNote.CurrencyWord AS GroupIDDescription ";
				}
				else if (criteria.GroupBy == ARListingGroupByOption.Area)
				{
					groupSql = ",vARDebitNote.DebtorAreaCode AS GroupID, 'Area Code' AS GroupIDName, vARDebitNote.DebtorAreaCode AS GroupIDDisplay, vARDebitNote.DebtorAreaDescription AS GroupIDDescription ";
				}
				else if (criteria.GroupBy == ARListingGroupByOption.Date)
				{
					// For the 5th of March in year Y, GroupID is 'Y0305'. GroupIDDisplay is
					// '0503Y', with day and month zero-padded to two digits. GroupIDDescription is
					// 'Group By 05/03/Y'.
					groupSql = @",convert(nvarchar(10),vARDebitNote.DocDate,112) AS GroupID, 'Date' AS GroupIDName, (case when (day(vARDebitNote.DocDate) < 10) then '0' + cast(day(vARDebitNote.DocDate) as varchar(2)) else cast(day(vARDebitNote.DocDate) as varchar(2))end  + case when (month(vARDebitNote.DocDate) < 10) then '0' + cast(month(vARDebitNote.DocDate) as varchar(2)) else cast(month(vARDebitNote.DocDate) as varchar(2)) end + cast(year(vARDebitNote.DocDate) as varchar(4))) AS GroupIDDisplay, 'Group By ' + (case when (day(vARDebitNote.DocDate) < 10) then '0' + cast(day(vARDebitNote.DocDate) as varchar(2)) else cast(day(vARDebitNote.DocDate) as varchar(2))end +'/'+ case when (month(vARDebitNote.DocDate) < 10) then '0' + cast(month(vARDebitNote.DocDate) as varchar(2)) else cast(month(vARDebitNote.DocDate) as varchar(2)) end +'/'+ cast(year(vARDebitNote.DocDate) as varchar(4))) As GroupIDDescription ";
				}
				else if (criteria.GroupBy == ARListingGroupByOption.Month)
				{
					// Cutting style 112 to six characters keeps yyyymm, so GroupID sorts by month
					// while the display shows the month name and the year.
					groupSql = ",convert(nvarchar(6),vARDebitNote.DocDate,112) AS GroupID, 'Month' AS GroupIDName, DateName(mm,vARDebitNote.DocDate) + ' '+ cast(year(vARDebitNote.DocDate) as varchar(4)) AS GroupIDDisplay, 'Group By ' + DateName(mm,vARDebitNote.DocDate) + ' '+ cast(year(vARDebitNote.DocDate) as varchar(4)) AS GroupIDDescription ";
				}
				else if (criteria.GroupBy == ARListingGroupByOption.Year)
				{
					// Cutting style 112 to four characters keeps only the year.
					groupSql = ",convert(nvarchar(4),vARDebitNote.DocDate,112) AS GroupID, 'Year' AS GroupIDName, convert(nvarchar(4),vARDebitNote.DocDate,112) AS GroupIDDisplay, 'Group By ' + convert(nvarchar(4),vARDebitNote.DocDate,112) AS GroupIDDescription ";
				}
			}

			// The master template takes the sort, group and key-list fragments in that order; the
			// detail template takes only the key list.
			string sqlMaster = string.Format(sqlMasterTemplate, sortSql, groupSql, docKeys);
			sqlDetail = string.Format(sqlDetail, docKeys);

			return LoadListingReportData(sqlMaster, sqlDetail, sqlGLDetail, sqlGLSummary);
		}

		/// <summary>
		/// A single document loads through the listing path with null criteria, so it gets no sort
		/// or group columns.
		/// </summary>
		protected override DataSet LoadReportData(long docKey)
		{
			return LoadDocumentListingReportData(docKey.ToString(), null);
		}

		/// <summary>
		/// Nets one debit/credit pair onto one side. A positive balance stays as debit, a negative
		/// one moves to credit as a positive amount, and zero sets both to DBNull. Example: DR 100
		/// and CR 30 give DR 70 and CR null, while DR 20 and CR 50 give DR null and CR 30.
		/// </summary>
		private void RearrangeDebitAndCreditRow(DataRow r, string drColName, string crColName)
		{
			decimal balance = CYDETOR.Data.Convert.ToDecimal(r[drColName]) - CYDETOR.Data.Convert.ToDecimal(r[crColName]);
			if (balance > 0)
			{
				r[drColName] = balance;
				r[crColName] = DBNull.Value;
			}
			else if (balance < 0)
			{
				r[drColName] = DBNull.Value;
				r[crColName] = -balance;
			}
			else
			{
				r[drColName] = DBNull.Value;
				r[crColName] = DBNull.Value;
			}
		}

		/// <summary>
		/// Detail rows net three pairs (Org, Home and plain DR/CR), and summary rows net only the
		/// Home pair. EndEdit ends the edit on each row once its pairs are set.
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
	}
}
