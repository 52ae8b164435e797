/*
 * Builds and runs the SQL Server queries behind journal entry searches and reports. The two search
 * methods turn a comma-separated column list into a SELECT over JE. They add criteria, user and
 * account-number restrictions, then fill a caller-owned DataTable while keeping previously ticked
 * rows ticked. The report loaders format master and detail SQL templates with doc keys, sort and
 * grouping fragments. They pass the SQL to LoadListingReportData, which fills up to four tables of
 * one DataSet over a single connection and, when both GL tables were loaded, nets their debit and
 * credit columns. GL detail options come from the myCriteria field, while sort and group choices
 * come from the criteria argument.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.GL.JournalOfTransaction;
using CYDETOR.TelroNex;
using CYDETOR.Data;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Misc;

namespace CYDETOR.TelroNex.GL.JournalEntry
{
	/// <summary>
	/// Summary description for JournalEntryReportCommandSQL.
	/// </summary>
	public class JournalEntryReportCommandSQL : JournalEntryReportCommand
	{
      /// <summary>
      /// Joins the date, currency and document filters with AND (MatchAll) and adds a Cancelled
      /// condition for the two restrictive options; any other option leaves cancelled documents
      /// unfiltered. The filters may add parameters to cmd, so cmd must be the command that later
      /// runs this text. Returns an empty string when no filter applies and cancelled documents are
      /// not restricted.
      /// </summary>
      protected string GetWhereSQL(JournalEntryReportingCriteria reportingCriteria,
                                   SqlCommand cmd)
		{
         string whereSQL = "";
         SearchCriteria sc = new SearchCriteria();
         sc.AddFilter(reportingCriteria.DateFilter);
         sc.AddFilter(reportingCriteria.CurrencyFilter);
         sc.AddFilter(reportingCriteria.DocumentFilter);
         sc.MatchAll = true;
         string criteriaSQL = sc.BuildSQL(cmd);
         if (criteriaSQL.Length > 0)
            whereSQL = criteriaSQL;
         if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.NotIncludeCancelled)
         {
            // "And" is only added when a filter clause already exists, so the result never starts
            // with an operator.
            if (whereSQL.Length > 0)
               whereSQL = whereSQL + " And JE.Cancelled = 'F' ";
            else
               whereSQL = " JE.Cancelled = 'F' ";
         }
         else if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.OnlyCancelled)
         {
            if (whereSQL.Length > 0)
               whereSQL = whereSQL + " And JE.Cancelled = 'T' ";
            else
               whereSQL = " JE.Cancelled = 'T' ";
         }
         return whereSQL;
		}

      /// <summary>
      /// Searches JE documents for the listing screen within the criteria's date range and puts the
      /// results in resultDataTable. When KeepSearchResult is true, existing rows stay, and rows
      /// ticked in checkEditColumnName are ticked again after the refill.
      /// </summary>
      public override void DocumentListingBasicSearch(JournalEntryReportingCriteria criteria,
                                       string columnName,
                                       DataTable resultDataTable,
                                       string checkEditColumnName)
      {
         // Each name gets a "JE." prefix, e.g. "DocNo,DocDate" becomes "JE.DocNo,JE.DocDate"; the
         // trailing comma left by the loop is removed below.
         string[] arrayOfColumnName = columnName.Split(',');
         columnName = string.Empty;
         foreach (string col in arrayOfColumnName)
         {
            columnName += col.Replace(col, "JE." + col + ",");
         }
         if (columnName.EndsWith(","))
            columnName = columnName.Remove(columnName.Length - 1, 1);
         columnName = columnName.Trim();

         string sqlCmd = string.Empty;
         SqlConnection cn = new SqlConnection(myDBSetting.ConnectionString);
         try
         {
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = cn;
            // Built on cmd before its text is set, so filter parameters are attached to the same
            // command that runs.
            string whereSQL = GetWhereSQL(criteria, cmd);
            if (whereSQL == string.Empty)
            {
               // "(1=1)" gives the following clauses something to join with " AND ", since the
               // user, account-number and date conditions are all appended that way. DocKey is
               // selected because it becomes the table's primary key.
               sqlCmd = string.Format("Select DISTINCT {0}, DocKey From JE Where (1=1)", columnName);

               string filteredByUserSQL = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "JE");
               if (filteredByUserSQL != string.Empty)
                  sqlCmd += " AND " + filteredByUserSQL;
               string filteredByAccNoSQL = SQLHelper.BuildDocumentFilterByAccNoDetailSQL(cmd, myDBSetting, "JE", "JEDTL");
               if (filteredByAccNoSQL.Length > 0)
                  sqlCmd += " AND " + filteredByAccNoSQL;
            }
            else
            {
               // The template receives the prefixed column list as {0} and the combined criteria
               // as {1}; the restrictions below are appended after it with " AND ".
               sqlCmd = string.Format(DocumentStyleReportingBasicSearchSQL,
                                       columnName, whereSQL);

               string filteredByUserSQL = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "JE");
               if (filteredByUserSQL != string.Empty)
                  sqlCmd += " AND " + filteredByUserSQL;

               string filteredByAccNoSQL = SQLHelper.BuildDocumentFilterByAccNoDetailSQL(cmd, myDBSetting, "JE", "JEDTL");
               if (filteredByAccNoSQL.Length > 0)
                  sqlCmd += " AND " + filteredByAccNoSQL;
            }
            // FromDate and ToDate reach the command as parameters just before the fill, after the
            // text is complete.
            if (sqlCmd != string.Empty)
               sqlCmd += " AND DocDate >= @FromDate";
            sqlCmd += " AND DocDate <= @EndDate";
            cmd.CommandText = sqlCmd;
            cmd.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;

            SqlDataAdapter da = new SqlDataAdapter(cmd);
            long[] arrayDocKeyPrev = null;
            // Without KeepSearchResult the table is emptied, so only this search's rows remain.
            // With it, the DocKeys of rows whose tick column is true are saved first.
            if (criteria.KeepSearchResult == false)
            {
               resultDataTable.Clear();
            }
            else if (checkEditColumnName.Length > 0)
            {
               if (resultDataTable != null)
               {
                  if (resultDataTable.Rows.Count > 0)
                  {
                     System.Data.DataRow[] rows = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));
                     // remember the old checked docKeys
                     arrayDocKeyPrev = new long[rows.Length];
                     for (int i = 0; i < rows.Length; i++)
                     {
                        arrayDocKeyPrev[i] = CYDETOR.Data.Convert.ToInt64(rows[i]["DocKey"]);
                     }
                  }
               }
            }

            cn.Open();
            cmd.Parameters.AddWithValue("@FromDate", criteria.FromDate);
            cmd.Parameters.AddWithValue("@EndDate", criteria.ToDate);
            da.Fill(resultDataTable);
            // DocKey becomes the primary key only if none is set yet; Rows.Find below needs it to
            // locate re-fetched documents.
            if (resultDataTable.PrimaryKey.Length == 0)
            {
               resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };
            }
            // Only the default view is sorted, by DocNo or otherwise DocDate; the table's own row
            // order is unchanged.
            if (criteria.SortBy == SortByOption.DocumentNo)
               resultDataTable.DefaultView.Sort = "DocNo";
            else
               resultDataTable.DefaultView.Sort = "DocDate";

            // reloaded the checked docKeys
            if (arrayDocKeyPrev != null)
            {
               foreach (long prevDocKey in arrayDocKeyPrev)
               {
                  object checkEditRow = resultDataTable.Rows.Find(prevDocKey);
                  if (checkEditRow != null)
                  {
                     ((System.Data.DataRow)checkEditRow)[checkEditColumnName] = true;
                  }
               }
            }
         }
         catch (SqlException err)
         {
            // The exception goes to DataError.HandleSqlException and is then rethrown; the finally
            // block closes and disposes the connection on every path.
            DataError.HandleSqlException(err);
            throw;
         }
         finally
         {
            cn.Close();
            cn.Dispose();
         }
      }

      /// <summary>
      /// Advanced search over JE left-joined to its JEDTL detail lines, aliased A and B, so
      /// criteria can test detail columns. DISTINCT collapses the several rows one document yields
      /// through the join. Unlike the basic search it applies no date range and sets no view sort;
      /// ticked rows are kept in the same way.
      /// </summary>
      public override void AdvanceSearch(JournalEntryAdvanceCriteria criteria,
                                         string columnName,
                                         DataTable resultDataTable,
                                         string checkEditColumnName)
      {
         string[] arrayOfColumnName = columnName.Split(',');
         columnName = string.Empty;
         foreach (string col in arrayOfColumnName)
         {
            // Same prefixing as the basic search, but with alias "A.".
            columnName += col.Replace(col, "A." + col + ",");
         }
         if (columnName.EndsWith(","))
            columnName = columnName.Remove(columnName.Length - 1, 1);
         columnName = columnName.Trim();

         SqlConnection cn = new SqlConnection(myDBSetting.ConnectionString);
         try
         {
            SqlCommand cmd = new SqlCommand();
            cmd.Connection = cn;
            // The advanced criteria build their own condition text and may add parameters to cmd.
            string whereSQL = criteria.BuildSQL(cmd);
            string sqlCmd = string.Empty;
            if (whereSQL != string.Empty)
            {
               sqlCmd = string.Format("Select DISTINCT {0} " + 
                                         "From JE A LEFT OUTER JOIN JEDTL B ON A.DocKey = B.DocKey " +
                                         "where {1}", columnName, whereSQL);
               string filteredByUserSQL = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "A");
               if (filteredByUserSQL != string.Empty)
                  sqlCmd += " AND " + filteredByUserSQL;
               string filteredByAccNoSQL = SQLHelper.BuildDocumentFilterByAccNoDetailSQL(cmd, myDBSetting, "A", "JEDTL");
               if (filteredByAccNoSQL.Length > 0)
                  sqlCmd += " AND " + filteredByAccNoSQL;
            }
            else
            {
               // With no criteria there is no WHERE yet, so the first of the user and
               // account-number filters opens one with " WHERE ", and the second, when both exist,
               // joins with " AND ".
               sqlCmd = string.Format(
                        "Select DISTINCT {0} " +
                        "From JE A LEFT OUTER JOIN JEDTL B ON A.DocKey = B.DocKey ",
                        columnName);

               string filteredByUserSQL = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "A");
               if (filteredByUserSQL != string.Empty)
                  sqlCmd += " WHERE " + filteredByUserSQL;
               string filteredByAccNoSQL = SQLHelper.BuildDocumentFilterByAccNoDetailSQL(cmd, myDBSetting, "A", "JEDTL");
               if (filteredByAccNoSQL.Length > 0)
               {
                  if (filteredByUserSQL != string.Empty)
                     sqlCmd += " AND " + filteredByAccNoSQL;
                  else
                     sqlCmd += " WHERE " + filteredByAccNoSQL;
               }
            }
            cmd.CommandText = sqlCmd;
            cmd.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;

            SqlDataAdapter da = new SqlDataAdapter(cmd);
            long[] arrayDocKeyPrev = null;
            if (criteria.KeepSearchResult == false)
            {
               resultDataTable.Clear();
            }
            else if (checkEditColumnName.Length > 0)
            {
               if (resultDataTable.Rows.Count > 0)
               {
                  System.Data.DataRow[] rows = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));
                  // remember the old checked docKeys
                  arrayDocKeyPrev = new long[rows.Length];
                  for (int i = 0; i < rows.Length; i++)
                  {
                     arrayDocKeyPrev[i] = CYDETOR.Data.Convert.ToInt64(rows[i]["DocKey"]);
                  }
               }
            }

            cn.Open();
            da.Fill(resultDataTable);
            if (resultDataTable.PrimaryKey.Length == 0)
            {
               resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };
            }

            // reloaded the checked docKeys
            if (arrayDocKeyPrev != null)
            {
               foreach (long prevDocKey in arrayDocKeyPrev)
               {
                  object checkEditRow = resultDataTable.Rows.Find(prevDocKey);
                  if (checkEditRow != null)
                  {
                     ((System.Data.DataRow)checkEditRow)[checkEditColumnName] = true;
                  }
               }
            }
         }
         catch (SqlException err)
         {
            DataError.HandleSqlException(err);
            throw;
         }
         finally
         {
            cn.Close();
            cn.Dispose();
         }
      }

      /// <summary>
      /// Fills one DataSet over one open connection by reusing a single command and adapter and
      /// swapping CommandText. The master query always runs into MasterTableName; the detail, GL
      /// detail and GL summary queries each run only when their text is non-empty. It uses the
      /// general CommandTimeout, not the search timeout.
      /// </summary>
      private DataSet LoadListingReportData(string sqlMaster, string sqlDetail, string sqlGLDetail, string sqlGLSummary)
      {
         SqlConnection cn = new SqlConnection(myDBSetting.ConnectionString);
         try
         {
            DataSet ds = new DataSet();
            cn.Open();

            SqlCommand cmd = new SqlCommand(sqlMaster, cn);
            cmd.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).CommandTimeout;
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

            // With ShowControlAccount set in myCriteria, the GL summary table goes to
            // JournalOfTransactionHelper.ChangeToControlAccount before debit and credit are
            // netted.
            if (myCriteria != null && myCriteria.ShowControlAccount)
            {
               CYDETOR.TelroNex.GL.JournalOfTransaction.JournalOfTransactionHelper transactionHelper = new JournalOfTransactionHelper(myDBSetting);
               transactionHelper.ChangeToControlAccount(ds.Tables[GLSummaryTableName]);
            }

            // Netting touches both GL tables, so it runs only when both were filled.
            if (sqlGLDetail.Length > 0 && sqlGLSummary.Length > 0)
               RearrangeDebitAndCredit(ds);

            return ds;
         }
         catch (SqlException err)
         {
            DataError.HandleSqlException(err);
            throw;
         }
         finally
         {
            cn.Close();
            cn.Dispose();
         }
      }

      /// <summary>
      /// Designer data with empty sort and grouping fragments and no GL queries, so no debit/credit
      /// netting takes place.
      /// </summary>
      protected override System.Data.DataSet LoadDesignerReportData()
      {
         string sqlMaster = string.Format(LoadDesignDocumentListingReportMasterDataSQL, "", "");
         return LoadListingReportData(sqlMaster,
                                      LoadDesignDocumentListingReportDetailDataSQL, "", "");
      }

      /// <summary>
      /// Sample data for the listing report designer: a date sort key, currency grouping, and GL
      /// detail and summary for the first 100 DocKeys of vJournalEntry in key order.
      /// </summary>
      protected override System.Data.DataSet LoadDocumentListingReportDesignerData()
      {
         string masterDataSubQuery = string.Empty;
         // Style 112 renders the date as yyyymmdd, so sorting this text sorts by date.
         masterDataSubQuery += ", convert(nvarchar(10),vJournalEntry.DocDate,112) AS SortID ";
         string masterDataGroupingQuery = string.Empty;
         masterDataGroupingQuery += ",vJournalEntry.CurrencyCode AS GroupID, 'Currency Code' AS GroupIDName, vJournalEntry.CurrencyCode AS GroupIDDisplay, vJournalEntry.CurrencyWord AS GroupIDDescription ";

         string sqlMaster = string.Format(LoadDesignDocumentListingReportMasterDataSQL, masterDataSubQuery,masterDataGroupingQuery);
         // Without stored criteria the GL detail passes false for the transaction description,
         // project and department options; otherwise the criteria's three flags are used.
         if (myCriteria == null)
         {
            string GLDetailSQL = JournalOfTransactionHelper.GetDetailSQL(false, false, false, "JE", "SELECT TOP 100 DocKey FROM vJournalEntry ORDER BY DocKey");
            string GLSummarySQL = JournalOfTransactionHelper.GetSummarySQL("JE", "SELECT TOP 100 DocKey FROM vJournalEntry ORDER BY DocKey");
            return LoadListingReportData(sqlMaster, LoadDesignDocumentListingReportDetailDataSQL, GLDetailSQL, GLSummarySQL);
         }
         else
         {
            string GLDetailSQL = JournalOfTransactionHelper.GetDetailSQL(myCriteria.IsShowTransactionDescription, myCriteria.IsShowProject, myCriteria.IsShowDepartment, "JE", "SELECT TOP 100 DocKey FROM vJournalEntry ORDER BY DocKey");
            string GLSummarySQL = JournalOfTransactionHelper.GetSummarySQL("JE", "SELECT TOP 100 DocKey FROM vJournalEntry ORDER BY DocKey");
            return LoadListingReportData(sqlMaster, LoadDesignDocumentListingReportDetailDataSQL, GLDetailSQL, GLSummarySQL);
         }
      }

      /// <summary>
      /// Loads listing data for a comma-separated list of DocKeys. The GL detail query takes the
      /// keys as given, and the GL summary takes them after SourceKey substitution. The master and
      /// detail templates are formatted with the keys plus the sort and grouping fragments chosen
      /// from criteria.
      /// </summary>
      protected override System.Data.DataSet LoadDocumentListingReportData(string docKeys, JournalEntryReportingCriteria criteria)
      {
         string sqlMaster = LoadDocumentListingReportMasterDataSQL;
         string sqlDetail = LoadDocumentListingReportDetailDataSQL;
         string GLDetailSQL = "";
         if (myCriteria != null)
            GLDetailSQL = JournalOfTransactionHelper.GetDetailSQL(myCriteria.IsShowTransactionDescription, myCriteria.IsShowProject, myCriteria.IsShowDepartment, "JE", docKeys);
         else
            GLDetailSQL = JournalOfTransactionHelper.GetDetailSQL(false, false, false, "JE", docKeys);

         // Each key is replaced by its document's SourceKey when JE holds a non-null one, e.g.
         // keys "5,6" where only 6 has SourceKey 40 become "5,40" for the GL summary. Each key
         // costs one scalar query and must convert to a 64-bit integer.
         string[] tmpDocKeys = docKeys.Split(',');
         for (int x = 0; x < tmpDocKeys.Length; x++)
         {
            Object Ojb = myDBSetting.ExecuteScalar(string.Format("SELECT SourceKey FROM JE WHERE DocKey=?"), CYDETOR.Data.Convert.ToInt64(tmpDocKeys[x]));
            if (Ojb != null && Ojb != DBNull.Value)
            {
               tmpDocKeys[x] = Ojb.ToString();
            }
         }

         string GLSummarySQL = JournalOfTransactionHelper.GetSummarySQL("", StringHelper.IListToCommaString(tmpDocKeys));

         #region Grouping and Total
         // With null criteria, as from LoadReportData, both fragments stay empty.
         string masterDataSubQuery = "";
         string masterDataGroupingQuery = "";
         if (criteria != null)
         {
            if (criteria.SortBy == SortByOption.DocumentNo)
            {
               masterDataSubQuery = ",vJournalEntry.DocNo AS SortID";
            }
            else if (criteria.SortBy == SortByOption.DocumentDate)
            {
               masterDataSubQuery = ", convert(nvarchar(10),vJournalEntry.DocDate,112) AS SortID ";
            }

            // Every branch supplies the same four columns, GroupID, GroupIDName, GroupIDDisplay
            // and GroupIDDescription; None fills them with empty strings.
            if (criteria.GroupBy == JournalGroupByOption.None)
            {
               masterDataGroupingQuery = ",'' AS GroupID, '' AS GroupIDName, '' AS GroupIDDisplay, '' AS GroupIDDescription ";
            }
            else if (criteria.GroupBy == JournalGroupByOption.Currency)
            {
               masterDataGroupingQuery = ",vJournalEntry.CurrencyCode AS GroupID, 'Currency Code' AS GroupIDName, vJournalEntry.CurrencyCode AS GroupIDDisplay, vJournalEntry.CurrencyWord AS GroupIDDescription ";
            }
            else if (criteria.GroupBy == JournalGroupByOption.Date)
            {
               // GroupID is yyyymmdd from style 112. GroupIDDisplay pads day and month to two
               // digits and gives ddmmyyyy without separators, and GroupIDDescription gives "Group
               // By dd/mm/yyyy".
               masterDataGroupingQuery = ",convert(nvarchar(10),vJournalEntry.DocDate,112) AS GroupID, 'Date' AS GroupIDName, (case when (day(vJournalEntry.DocDate) < 10) then '0' + cast(day(vJournalEntry.DocDate) as varchar(2)) else cast(day(vJournalEntry.DocDate) as varchar(2))end  + case when (month(vJournalEntry.DocDate) < 10) then '0' + cast(month(vJournalEntry.DocDate) as varchar(2)) else cast(month(vJournalEntry.DocDate) as varchar(2)) end + cast(year(vJournalEntry.DocDate) as varchar(4))) AS GroupIDDisplay, 'Group By ' + (case when (day(vJournalEntry.DocDate) < 10) then '0' + cast(day(vJournalEntry.DocDate) as varchar(2)) else cast(day(vJournalEntry.DocDate) as varchar(2))end +'/'+ case when (month(vJournalEntry.DocDate) < 10) then '0' + cast(month(vJournalEntry.DocDate) as varchar(2)) else cast(month(vJournalEntry.DocDate) as varchar(2)) end +'/'+ cast(year(vJournalEntry.DocDate) as varchar(4))) As GroupIDDescription ";
            }
            else if (criteria.GroupBy == JournalGroupByOption.Month)
            {
               // nvarchar(6) cuts style 112 to yyyymm, so all days of a month share one GroupID;
               // display and description use the month name and year.
               masterDataGroupingQuery = ",convert(nvarchar(6),vJournalEntry.DocDate,112) AS GroupID, 'Month' AS GroupIDName, DateName(mm,vJournalEntry.DocDate) + ' '+ cast(year(vJournalEntry.DocDate) as varchar(4)) AS GroupIDDisplay, 'Group By ' + DateName(mm,vJournalEntry.DocDate) + ' '+ cast(year(vJournalEntry.DocDate) as varchar(4)) AS GroupIDDescription ";
            }
            else if (criteria.GroupBy == JournalGroupByOption.Year)
            {
               // nvarchar(4) keeps only the year digits of style 112.
               masterDataGroupingQuery = ",convert(nvarchar(4),vJournalEntry.DocDate,112) AS GroupID, 'Year' AS GroupIDName, convert(nvarchar(4),vJournalEntry.DocDate,112) AS GroupIDDisplay, 'Group By ' + convert(nvarchar(4),vJournalEntry.DocDate,112) AS GroupIDDescription ";
            }
         }

         // The master template takes the sort fragment as {0}, the grouping fragment as {1} and
         // the doc keys as {2}; the detail template below takes the keys as {0}.
         sqlMaster = string.Format(sqlMaster, masterDataSubQuery, masterDataGroupingQuery, docKeys);
         #endregion

         sqlDetail = string.Format(sqlDetail, docKeys);
         return LoadListingReportData(sqlMaster, sqlDetail, GLDetailSQL, GLSummarySQL);
      }

      /// <summary>
      /// A single document goes through the listing loader as a one-key list with null criteria, so
      /// it gets empty sort and grouping fragments.
      /// </summary>
      protected override System.Data.DataSet LoadReportData(long docKey)
      {
         return LoadDocumentListingReportData(docKey.ToString(), null);
      }

      /// <summary>
      /// Nets one row's debit and credit columns into a single side. E.g. DR 150 and CR 40 give DR
      /// 110 and CR DBNull; DR 40 and CR 150 give DR DBNull and CR 110; equal amounts leave both
      /// DBNull.
      /// </summary>
      private void RearrangeDebitAndCreditRow(DataRow r, string drColName, string crColName)
      {
         decimal total = CYDETOR.Data.Convert.ToDecimal(r[drColName]) - CYDETOR.Data.Convert.ToDecimal(r[crColName]);
         if (total > 0)
         {
            r[drColName] = total;
            r[crColName] = DBNull.Value;
         }
         else if (total < 0)
         {
            r[drColName] = DBNull.Value;
            r[crColName] = -total;
         }
         else
         {
            r[drColName] = DBNull.Value;
            r[crColName] = DBNull.Value;
         }
      }

      /// <summary>
      /// GL detail rows are netted in their original, home and plain DR/CR pairs, and GL summary
      /// rows only in the home pair; EndEdit follows each row's changes.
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
