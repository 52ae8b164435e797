/*
 * Runs the SQL Server queries behind the AR invoice listing search and the listing reports. The
 * two search methods turn a comma-separated column list into a SELECT list and join it to
 * ARInvoice and Debtor. They add the criteria filters, the sales-agent restriction and the
 * per-user restriction, then fill the caller's DataTable, re-ticking previously checked rows when
 * results are kept. The report loaders fill in master, detail and GL query templates for a set of
 * DocKeys. LoadListingReportData runs them into one four-table DataSet, then nets each
 * debit/credit pair into a single side.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.TelroNex.ARAP.ARInvoice;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.GL.JournalOfTransaction;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Utils;
using CYDETOR.Data;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.ARInvoice {
	public class ARInvoiceReportCommandSQL : ARInvoiceReportCommand {
		/// <summary>
		/// Joins the seven criteria filters into one condition string and adds a Cancelled test.
		/// The command that will later run the text is passed in as well. Returns an empty string
		/// only when no filter yields SQL and the cancelled option is neither Active nor Cancelled.
		/// </summary>
		protected string GetWhereSQL(ARInvoiceReportingCriteria reportingCriteria, SqlCommand cmd) {
			string strWhereSQL = "";
			SearchCriteria criteria = new SearchCriteria();

			criteria.AddFilter(reportingCriteria.DateFilter);
			criteria.AddFilter(reportingCriteria.AgentFilter);
			criteria.AddFilter(reportingCriteria.CurrencyFilter);
			criteria.AddFilter(reportingCriteria.DebtorFilter);
			criteria.AddFilter(reportingCriteria.DocumentFilter);
			criteria.AddFilter(reportingCriteria.AreaFilter);
			criteria.AddFilter(reportingCriteria.DebtorTypeFilter);
			// Set before BuildSQL so it governs how the filters added above are combined.
			criteria.MatchAll = true;
			string strSQL = criteria.BuildSQL(cmd);
			if (strSQL.Length > 0) {
				strWhereSQL = strSQL;
			}
			// The cancelled test is prefixed with " And " only when a filter condition already
			// exists. For example, no filters plus Active gives just " ARInvoice.Cancelled = 'F'
			// ".
			if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.Active) {
				if (strWhereSQL.Length > 0) {
					strWhereSQL += " And ARInvoice.Cancelled = 'F' ";
				} else {
					strWhereSQL = " ARInvoice.Cancelled = 'F' ";
				}
			} else if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.Cancelled) {
				if (strWhereSQL.Length > 0) {
					strWhereSQL += " And ARInvoice.Cancelled = 'T' ";
				} else {
					strWhereSQL = " ARInvoice.Cancelled = 'T' ";
				}
			}
			return strWhereSQL;
		}

		/// <summary>
		/// Builds the column list, chooses a query, appends the agent, user and DocDate
		/// restrictions, and fills resultDataTable. When criteria.KeepSearchResult is set, rows
		/// whose check column was ticked before the search are ticked again afterwards.
		/// </summary>
		public override void DocumentListingBasicSearch(ARInvoiceReportingCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName) {
			//Build column Name
			string[] columnArray = columnName.Split(',');
			columnName = string.Empty;
			foreach (string c in columnArray) {
				// CompanyName lives on Debtor, reached through the LEFT OUTER JOIN on DebtorCode =
				// AccNo.
				if (c.Trim() == "CompanyName") {
					columnName += c.Replace(c, "Debtor." + c.Trim() + ",");
				} else {
					bool udfColumn = false;
					// The UDF list is fetched again for every column that is not CompanyName. A
					// column matches a UDF only when it equals "ARInvoice" followed by the field
					// name exactly, with no trimming.
					UDFUtil udfUtil = new UDFUtil(myDBSetting);
					foreach (UDFColumn udfCol in udfUtil.GetUDF("ARInvoice")) {
						if ("ARInvoice" + udfCol.FieldName == c) {
							// The alias keeps the prefixed name the caller asked for. A UDF field
							// X requested as ARInvoiceX is selected as ARInvoice.X AS ARInvoiceX.
							columnName = columnName + "ARInvoice." + udfCol.FieldName + " AS ARInvoice" + udfCol.FieldName + ",";
							udfColumn = true;
							break;
						}
					}
					if (!udfColumn) {
						// c.Replace(c, …) returns just the replacement text, so the column is
						// appended as ARInvoice.<c> followed by a comma.
						columnName += c.Replace(c, "ARInvoice." + c + ",");
					}
				}
			}
			// Drops the comma left after the last column. For example, "DocNo,DocDate" ends as
			// "ARInvoice.DocNo,ARInvoice.DocDate".
			if (columnName.EndsWith(",")) {
				columnName = columnName.Remove(columnName.Length - 1, 1);
			}
			columnName = columnName.Trim();
			string strSQL = string.Empty;
			SqlConnection cn = new SqlConnection(myDBSetting.ConnectionString);
			try {
				SqlCommand cmd = new SqlCommand();
				cmd.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
				cmd.Connection = cn;
				string strWhereSQL = this.GetWhereSQL(criteria, cmd);

				// With no conditions, WHERE (1=1) still gives the later " AND …" appends a WHERE
				// clause to attach to. Otherwise the DocumentStyleReportingBasicSearchSQL template
				// receives the columns as {0} and the conditions as {1}.
				if (strWhereSQL == string.Empty)
				{
					strSQL = string.Format("SELECT {0}, DocKey"
						+ " FROM ARInvoice"
						+ " LEFT OUTER JOIN Debtor ON (ARInvoice.DebtorCode=Debtor.AccNo)"
						+ " WHERE (1=1)", columnName);
				}
				else
				{
					strSQL = string.Format(DocumentStyleReportingBasicSearchSQL, columnName, strWhereSQL);
				}

				// Restricts rows to the sales agents allowed for the current user; an empty result
				// adds nothing.
				string salesAgentSQL = UserAuthentication.GetOrCreate(myDBSetting).FilterAgent.BuildSalesAgentSQL(cmd, "ARInvoice.SalesAgent");
				if (salesAgentSQL != String.Empty)
				{
					strSQL = strSQL + " AND " + salesAgentSQL;
				}

				string filterByUserSQL = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "ARInvoice");
				if (filterByUserSQL.Length > 0) {
					strSQL = strSQL + " AND " + filterByUserSQL;
				}
				// 以DocDate筛选
				strSQL += " AND DocDate >= @FromDate";
				strSQL += " AND DocDate <= @EndDate";
				cmd.CommandText = strSQL;
				SqlDataAdapter adap = new SqlDataAdapter(cmd);

				long[] selektedDocKeys = null;
				// Without KeepSearchResult the table is emptied. With it, existing rows stay and
				// the DocKeys of ticked rows are saved before Fill, so the ticks can be set again
				// afterwards.
				if (!criteria.KeepSearchResult) {
					resultDataTable.Clear();
				} else {
					if (checkEditColumnName.Length > 0) {
						if (resultDataTable != null && resultDataTable.Rows.Count > 0) {
							DataRow[] selektedDataRow = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));
							selektedDocKeys = new long[selektedDataRow.Length];
							for (int i = 0; i < selektedDataRow.Length; i++) {
								selektedDocKeys[i] = CYDETOR.Data.Convert.ToInt64(selektedDataRow[i]["DocKey"]);
							}
						}
					}
				}

				cn.Open();

				cmd.Parameters.AddWithValue("@FromDate", criteria.FromDate);
				cmd.Parameters.AddWithValue("@EndDate", criteria.ToDate);

				adap.Fill(resultDataTable);

				// DocKey becomes the primary key only if the table has none yet; Rows.Find below
				// needs it.
				if (resultDataTable.PrimaryKey.Length == 0) {
					resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };
				}
				// Sort by DocNo for Key; any other option sorts by DocDate.
				if (criteria.SortBy == ListingSortByOption.Key) {
					resultDataTable.DefaultView.Sort = "DocNo";
				} else {
					resultDataTable.DefaultView.Sort = "DocDate";
				}

				// Saved keys that the new result no longer contains are skipped.
				if (selektedDocKeys != null) {
					foreach (long docKey in selektedDocKeys) {
						DataRow selectedDataRow = resultDataTable.Rows.Find(docKey);
						if (selectedDataRow != null) {
							selectedDataRow[checkEditColumnName] = true;
						}
					}
				}
			} catch (SqlException err) {
				// The SqlException goes to DataError and is then rethrown. The finally block
				// closes and disposes the connection on every path.
				DataError.HandleSqlException(err);
				throw;
			} finally {
				cn.Close();
				cn.Dispose();
			}
		}

		/// <summary>
		/// Same column building and tick restoring as the basic search, but the conditions come
		/// from the advanced criteria. They are evaluated in a subquery over ARInvoice A joined to
		/// its detail lines B and Debtor. The outer DocKey IN (…) returns each invoice once,
		/// however many detail lines matched. No date range or sort order is applied here.
		/// </summary>
		public override void AdvanceSearch(ARInvoiceAdvanceCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName) {
			//Build column Name
			string[] columnArray = columnName.Split(',');
			columnName = string.Empty;
			foreach (string c in columnArray) {
				if (c.Trim() == "CompanyName") {
					columnName += c.Replace(c, "Debtor." + c.Trim() + ",");
				} else {
					bool udfColumn = false;
					UDFUtil udfUtil = new UDFUtil(myDBSetting);
					foreach (UDFColumn udfCol in udfUtil.GetUDF("ARInvoice")) {
						if ("ARInvoice" + udfCol.FieldName == c) {
							columnName = columnName + "ARInvoice." + udfCol.FieldName + " AS ARInvoice" + udfCol.FieldName + ",";
							udfColumn = true;
							break;
						}
					}
					if (!udfColumn) {
						columnName += c.Replace(c, "ARInvoice." + c + ",");
					}
				}
			}
			if (columnName.EndsWith(",")) {
				columnName = columnName.Remove(columnName.Length - 1, 1);
			}
			columnName = columnName.Trim();

			SqlConnection cn = new SqlConnection(myDBSetting.ConnectionString);
			try {
				SqlCommand cmd = new SqlCommand();
				cmd.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
				cmd.Connection = cn;
				string strSQL = criteria.BuildSQL(cmd);

				string where = string.Empty;
				string salesAgentSQL = UserAuthentication.GetOrCreate(myDBSetting).FilterAgent.BuildSalesAgentSQL(cmd, "ARInvoice.SalesAgent");
				// An empty criteria string leaves the subquery without a WHERE, so every invoice
				// is selected before the agent and user restrictions.
				if (strSQL != string.Empty) {
					where = string.Format("SELECT {0}, ARInvoice.DocKey FROM ARInvoice"
						+ " LEFT OUTER JOIN Debtor ON (ARInvoice.DebtorCode=Debtor.AccNo) WHERE ARInvoice.DocKey IN"
						+ " (SELECT A.DocKey FROM ARInvoice A"
						+ " LEFT OUTER JOIN ARInvoiceDTL B ON B.DocKey = A.DocKey"
						+ " LEFT OUTER JOIN Debtor ON (A.DebtorCode = Debtor.AccNo)"
						+ " WHERE {1})", columnName, strSQL);
				} else {
					where = string.Format("SELECT {0}, ARInvoice.DocKey FROM ARInvoice"
						+ " LEFT OUTER JOIN Debtor ON (ARInvoice.DebtorCode=Debtor.AccNo) WHERE ARInvoice.DocKey IN"
						+ " (SELECT A.DocKey FROM ARInvoice A"
						+ " LEFT OUTER JOIN ARInvoiceDTL B ON B.DocKey = A.DocKey"
						+ " LEFT OUTER JOIN Debtor ON (A.DebtorCode = Debtor.AccNo)) ", columnName);
				}
				// The outer query already ends in a WHERE … IN (…), so these restrictions can be
				// joined with AND.
				if (salesAgentSQL != String.Empty) {
					where = where + " AND " + salesAgentSQL;
				}
				string filterByUserSQL = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "ARInvoice");
				if (filterByUserSQL.Length > 0) {
					where = where + " AND " + filterByUserSQL;
				}
				cmd.CommandText = where;
				SqlDataAdapter adap = new SqlDataAdapter(cmd);

				long[] selektedDocKeys = null;
				if (!criteria.KeepSearchResult) {
					resultDataTable.Clear();
				} else {
					if (checkEditColumnName.Length > 0) {
						if (resultDataTable.Rows.Count > 0) {
							DataRow[] selektedDataRow = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));
							selektedDocKeys = new long[selektedDataRow.Length];
							for (int i = 0; i < selektedDataRow.Length; i++) {
								selektedDocKeys[i] = CYDETOR.Data.Convert.ToInt64(selektedDataRow[i]["DocKey"]);
							}
						}
					}
				}

				cn.Open();

				adap.Fill(resultDataTable);

				if (resultDataTable.PrimaryKey.Length == 0) {
					resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };
				}

				if (selektedDocKeys != null) {
					foreach (long docKey in selektedDocKeys) {
						DataRow selectedDataRow = resultDataTable.Rows.Find(docKey);
						if (selectedDataRow != null) {
							selectedDataRow[checkEditColumnName] = true;
						}
					}
				}
			} catch (SqlException err) {
				DataError.HandleSqlException(err);
				throw;
			} finally {
				cn.Close();
				cn.Dispose();
			}
		}

		/// <summary>
		/// Runs the four queries in a fixed order on one connection, reusing one command and
		/// adapter. Each result goes into its named table. When myCriteria asks for control
		/// accounts, the GL summary table is converted. Finally all debit/credit columns are
		/// netted.
		/// </summary>
		private DataSet LoadListingReportData(string sqlMaster, string sqlDetail, string sqlGLDetail, string sqlGLSummary) {
			SqlConnection cn = new SqlConnection(myDBSetting.ConnectionString);
			try {
				GeneralSetting gs = GeneralSetting.GetOrCreate(myDBSetting);
				DataSet ds = new DataSet();
				cn.Open();
				SqlCommand cmd = new SqlCommand(sqlMaster, cn);
				cmd.CommandTimeout = gs.CommandTimeout;
				SqlDataAdapter adap = new SqlDataAdapter(cmd);
				adap.Fill(ds, MasterTableName);

				cmd.CommandText = sqlDetail;
				cmd.CommandTimeout = gs.CommandTimeout;
				adap.Fill(ds, DetailTableName);

				cmd.CommandText = sqlGLDetail;
				cmd.CommandTimeout = gs.CommandTimeout;
				adap.Fill(ds, GLDetailTableName);

				cmd.CommandText = sqlGLSummary;
				cmd.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).CommandTimeout;
				adap.Fill(ds, GLSummaryTableName);

				if (myCriteria != null && myCriteria.ShowControlAccount) {
					JournalOfTransactionHelper jnlHelper = new JournalOfTransactionHelper(myDBSetting);
					jnlHelper.ChangeToControlAccount(ds.Tables[GLSummaryTableName]);
				}
				this.RearrangeDebitAndCredit(ds);
				return ds;
			} catch (SqlException err) {
				DataError.HandleSqlException(err);
				throw;
			} finally {
				cn.Close();
				cn.Dispose();
			}
		}

		/// <summary>
		/// Sample data for the report designer: the first 100 invoices by DocKey, sorted by date
		/// and grouped by debtor code. GL rows are fetched for the same 100 keys. Without
		/// myCriteria, all three optional GL columns are requested.
		/// </summary>
		protected override DataSet LoadDocumentListingReportDesignerData() {
			string masterSQL = @"SELECT TOP 100 * {0} {1} FROM vARInvoice ORDER BY DocKey";
			string detailSQL = "SELECT * FROM vARInvoiceDetail WHERE DocKey IN (SELECT TOP 100 DocKey FROM vARInvoice ORDER BY DocKey) ORDER BY DocKey, Seq";

			// Style 112 yields yyyymmdd text, so string order matches date order.
			string sortId = ", convert(nvarchar(10),vARInvoice.DocDate,112) AS SortID ";
			string groupId = ",vARInvoice.DebtorCode AS GroupID, 'Debtor Code' AS GroupIDName, vARInvoice.DebtorCode AS GroupIDDisplay, vARInvoice.DebtorCompanyName AS GroupIDDescription ";
			masterSQL = string.Format(masterSQL, sortId, groupId);

			if (myCriteria == null) {
				return this.LoadListingReportData(masterSQL, detailSQL, JournalOfTransactionHelper.GetDetailSQL(true, true, true, "RI", "SELECT TOP 100 DocKey FROM vARInvoice ORDER BY DocKey"), JournalOfTransactionHelper.GetSummarySQL("RI", "SELECT TOP 100 DocKey FROM vARInvoice ORDER BY DocKey"));
			} else {
				return this.LoadListingReportData(masterSQL, detailSQL, JournalOfTransactionHelper.GetDetailSQL(myCriteria.IsShowTransactionDescription, myCriteria.IsShowProject, myCriteria.IsShowDepartment, "RI", "SELECT TOP 100 DocKey FROM vARInvoice ORDER BY DocKey"), JournalOfTransactionHelper.GetSummarySQL("RI", "SELECT TOP 100 DocKey FROM vARInvoice ORDER BY DocKey"));
			}
		}

		/// <summary>
		/// docKeys is substituted into the templates as text: master takes {0} sort, {1} group and
		/// {2} keys, and detail takes {0} keys. The GL queries use the myCriteria display flags, or
		/// none when myCriteria is null.
		/// </summary>
		protected override DataSet LoadDocumentListingReportData(string docKeys, ARInvoiceReportingCriteria criteria) {
			string masterSQL = LoadDocumentListingReportMasterDataSQL;
			string detailSQL = LoadDocumentListingReportDetailDataSQL;
			string glDetailSQL = "";
			if (myCriteria != null) {
				glDetailSQL = JournalOfTransactionHelper.GetDetailSQL(myCriteria.IsShowTransactionDescription, myCriteria.IsShowProject, myCriteria.IsShowDepartment, "RI", docKeys);
			} else {
				glDetailSQL = JournalOfTransactionHelper.GetDetailSQL(false, false, false, "RI", docKeys);
			}

			string glSummarySQL = JournalOfTransactionHelper.GetSummarySQL("RI", docKeys);
			// With null criteria, the sort and group placeholders are left empty.
			string sortId = "";
			string groupId = "";

			if (criteria != null) {
				//Criteria Sort By
				if (criteria.SortBy == ListingSortByOption.Key) {
					sortId = ",vARInvoice.DocNo AS SortID";
				} else if(criteria.SortBy == ListingSortByOption.Timestamp)
				{
					sortId = ", convert(nvarchar(10),vARInvoice.DocDate,112) AS SortID ";
				}
				//Criteria Group By
				if (criteria.GroupBy == ARListingGroupByOption.None) {
					// None still emits the four group columns, holding empty strings.
					groupId = ",'' AS GroupID, '' AS GroupIDName, '' AS GroupIDDisplay, '' AS GroupIDDescription ";
				} else if (criteria.GroupBy == ARListingGroupByOption.DebtorCode) {
					groupId = ",vARInvoice.DebtorCode AS GroupID, 'Debtor Code' AS GroupIDName, vARInvoice.DebtorCode AS GroupIDDisplay, vARInvoice.DebtorCompanyName AS GroupIDDescription ";
				} else if (criteria.GroupBy == ARListingGroupByOption.DebtorType) {
					groupId = ",vARInvoice.DebtorType AS GroupID, 'Debtor Type' AS GroupIDName, vARInvoice.DebtorType AS GroupIDDisplay, vARInvoice.DebtorTypeDescription AS GroupIDDescription ";
				} else if (criteria.GroupBy == ARListingGroupByOption.Agent) {
					groupId = ",vARInvoice.DebtorSalesAgent AS GroupID, 'Sales Agent' AS GroupIDName, vARInvoice.DebtorSalesAgent AS GroupIDDisplay, vARInvoice.DebtorSalesAgentDescription AS GroupIDDescription ";
				} else if (criteria.GroupBy == ARListingGroupByOption.Currency) {
					groupId = ",vARInvoice.CurrencyCode AS GroupID, 'Currency Code' AS GroupIDName, vARInvoice.CurrencyCode AS GroupIDDisplay, vARInvoice.CurrencyWord AS GroupIDDescription ";
				} else if (criteria.GroupBy == ARListingGroupByOption.Area) {
					groupId = ",vARInvoice.DebtorAreaCode AS GroupID, 'Area Code' AS GroupIDName, vARInvoice.DebtorAreaCode AS GroupIDDisplay, vARInvoice.DebtorAreaDescription AS GroupIDDescription ";
				} else if (criteria.GroupBy == ARListingGroupByOption.Date) {
					//表头分组
					groupId = ",convert(nvarchar(10),vARInvoice.DocDate,112) AS GroupID, 'Date' AS GroupIDName, (case when (day(vARInvoice.DocDate) < 10) then '0' + cast(day(vARInvoice.DocDate) as varchar(2)) else cast(day(vARInvoice.DocDate) as varchar(2))end " +
						" + case when (month(vARInvoice.DocDate) < 10) then '0' + cast(month(vARInvoice.DocDate) as varchar(2)) else cast(month(vARInvoice.DocDate) as varchar(2)) end + cast(year(vARInvoice.DocDate) as varchar(4))) AS GroupIDDisplay, " + 
						"'Group By ' + (case when (day(vARInvoice.DocDate) < 10) then '0' + cast(day(vARInvoice.DocDate) as varchar(2)) else cast(day(vARInvoice.DocDate) as varchar(2))end +'/'+ " +
						"case when (month(vARInvoice.DocDate) < 10) then '0' + cast(month(vARInvoice.DocDate) as varchar(2)) else cast(month(vARInvoice.DocDate) as varchar(2)) end +'/'+ cast(year(vARInvoice.DocDate) as varchar(4))"+
						") As GroupIDDescription ";
				} else if (criteria.GroupBy == ARListingGroupByOption.Month) {
					// nvarchar(6) truncates style 112 to yyyymm. Display shows the month name and
					// year.
					groupId = ",convert(nvarchar(6),vARInvoice.DocDate,112) AS GroupID, 'Month' AS GroupIDName, DateName(mm,vARInvoice.DocDate) + ' '+ cast(year(vARInvoice.DocDate) as varchar(4)) AS GroupIDDisplay, 'Group By ' + DateName(mm,vARInvoice.DocDate) + ' '+ cast(year(vARInvoice.DocDate) as varchar(4)) AS GroupIDDescription ";
				} else if (criteria.GroupBy == ARListingGroupByOption.Year) {
					// nvarchar(4) keeps only the yyyy part of style 112.
					groupId = ",convert(nvarchar(4),vARInvoice.DocDate,112) AS GroupID, 'Year' AS GroupIDName, convert(nvarchar(4),vARInvoice.DocDate,112) AS GroupIDDisplay, 'Group By ' + convert(nvarchar(4),vARInvoice.DocDate,112) AS GroupIDDescription ";
				}
			}

			masterSQL = string.Format(masterSQL, sortId, groupId, docKeys);
			detailSQL = string.Format(detailSQL, docKeys);

			return this.LoadListingReportData(masterSQL, detailSQL, glDetailSQL, glSummarySQL);
		}

		protected override DataSet LoadReportData(long docKey, ARInvoiceReportingCriteria criteria) {
			// A single document goes through the listing path with one key as the key list.
			return this.LoadDocumentListingReportData(docKey.ToString(), criteria);
		}

		/// <summary>
		/// Nets one debit/credit pair so at most one side holds a value. DR 100 with CR 30 becomes
		/// DR 70 and CR null. DR 20 with CR 50 becomes DR null and CR 30. Equal amounts leave both
		/// null.
		/// </summary>
		private void RearrangeDebitAndCreditRow(DataRow r, string drColName, string crColName) {
			decimal balance = CYDETOR.Data.Convert.ToDecimal(r[drColName]) - CYDETOR.Data.Convert.ToDecimal(r[crColName]);
			if (balance > 0) {
				r[drColName] = balance;
				r[crColName] = System.DBNull.Value;
			} else if (balance < 0) {
				r[drColName] = System.DBNull.Value;
				r[crColName] = -balance;
			} else {
				r[drColName] = System.DBNull.Value;
				r[crColName] = System.DBNull.Value;
			}
		}

		private void RearrangeDebitAndCredit(DataSet ds) {
			// GL detail rows net original, home and plain amounts; summary rows net only home
			// amounts.
			foreach (DataRow r in ds.Tables[GLDetailTableName].Rows) {
				this.RearrangeDebitAndCreditRow(r, "OrgDR", "OrgCR");
				this.RearrangeDebitAndCreditRow(r, "HomeDR", "HomeCR");
				this.RearrangeDebitAndCreditRow(r, "DR", "CR");
				r.EndEdit();
			}

			foreach (DataRow r in ds.Tables[GLSummaryTableName].Rows) {
				this.RearrangeDebitAndCreditRow(r, "HomeDR", "HomeCR");
				r.EndEdit();
			}
		}
	}
}
