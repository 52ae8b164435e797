/*
 * Builds the data behind cash sale reports: searches that fill a listing grid, single-document and
 * batch document reports, listing reports with grouping and payment summaries, and the
 * access-checked preview, print and export entry points. The outer class holds the shared
 * DBSetting, the user's authentication and the aging flag, and keeps its data loaders and searches
 * as virtual hooks; the nested SQL subclass, chosen by Create, overrides them with SQL Server
 * queries. Each report path runs in the same order: a loader fills a DataSet whose first tables
 * are Master, Detail and usually PackageDetail, and a preparing method moves those tables into a
 * DocumentReportDataSet. The preparing method then adds computed columns, payment, aging and
 * summary tables and the relations between them, and finally the default tables. Preview, print
 * and export check access rights first, unless EnableChecking is off, and then hand the prepared
 * data to ReportTool.
 */
using System;
using System.Collections.Generic;
using System.Data;
using CYDETOR.Data;
using System.Collections;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;
using CYDETOR.Misc;
using DevExpress.XtraEditors;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing.Sales.CashSale
{
	/// <summary>
	/// Report service for cash sales; obtain it through Create, which picks the server-specific
	/// subclass and reads the aging option, because the base class's loaders return null.
	/// </summary>
	public class CaseSaleListingReport
	{
        /// <summary>
        /// SQL Server implementation of the loaders and searches; being nested, it reads the outer
        /// class's private myDBSetting directly.
        /// </summary>
        public class CaseSalesListingReportSQL : CaseSaleListingReport
        {
            internal CaseSalesListingReportSQL(DBSetting dbSetting)
                : base(dbSetting)
            {
            }

            /// <summary>
            /// Fills resultDataTable with the cash sales matching the basic criteria. The SELECT
            /// list comes from columnName; the filters are added as ANDed clauses. When
            /// KeepSearchResult is set, the rows ticked in checkEditColumnName are ticked again
            /// after the new fill.
            /// </summary>
            internal override void DocumentListingBasicSearch(CashSaleReportingCriteria criteria, string columnName,
                DataTable resultDataTable, string checkEditColumnName)
            {
                // The flag is passed to BuildSalesSQLFromCommaSeparatedString, and only a
                // debtor-type or area filter sets it.
                bool IncludeDebtorTable = false;

                if (criteria.DebtorTypeFilter.Type != CYDETOR.TelroNex.SearchFilter.FilterType.NA || criteria.AreaFilter.Type != CYDETOR.TelroNex.SearchFilter.FilterType.NA)
                    IncludeDebtorTable = true;

                CashSaleCommand command = CashSaleCommand.Create(myDBSetting);
                String SQLStr = command.BuildSalesSQLFromCommaSeparatedString(columnName, IncludeDebtorTable);

                System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(myDBSetting.ConnectionString);
                try
                {
                    System.Data.SqlClient.SqlCommand cm = new System.Data.SqlClient.SqlCommand();
                    cm.Connection = conn;
                    // GetWhereSQL gets cm, the same command that later runs SQLStr, so both
                    // builders work against the command that will execute.
                    String WhereSQL = GetWhereSQL(criteria, cm);
                    if (WhereSQL == String.Empty)
                    {
                        // A dummy always-true condition gives the query a WHERE clause, so the
                        // agent and access-right clauses below can always be appended with " AND
                        // ".
                        SQLStr += " Where (1=1)";
                    }
                    else
                    {
                        SQLStr += String.Format(" WHERE {0}", WhereSQL);
                    }
                    // Limits the rows to the sales agents this user may see, tested on the
                    // CS.SalesAgent column; an empty string means no limit.
                    String SalesAgentSQL = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cm, "CS.SalesAgent");
                    if (SalesAgentSQL != String.Empty)
                        SQLStr = SQLStr + " AND " + SalesAgentSQL;
                    // Adds the per-user document restriction for alias CS when
                    // BuildFilteredByUserSQL returns one.
                    String documentUserAccessRightSQL = CYDETOR.TelroNex.SQLHelper.BuildFilteredByUserSQL(myDBSetting, "CS");
                    if (documentUserAccessRightSQL.Length > 0)
                        SQLStr = SQLStr + " AND " + documentUserAccessRightSQL;
                    cm.CommandText = SQLStr;
                    cm.CommandTimeout = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
                    System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(cm);
                    // Holds the DocKeys of ticked rows across the Fill; it stays null when results
                    // are discarded or nothing can be re-ticked.
                    Int64[] oldResults = null;
                    if (!criteria.KeepSearchResult)
                        resultDataTable.Clear();
                    else
                    {
                        // Collects keys only when a tick column was named and rows exist; with no
                        // ticked rows the array has length zero and the re-tick loop does nothing.
                        if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
                        {
                            DataRow[] resultRows;
                            resultRows = resultDataTable.Select(String.Format("{0} = true", checkEditColumnName));
                            oldResults = new Int64[resultRows.Length];
                            for (int i = 0; i < resultRows.Length; i++)
                                oldResults[i] = Convert.ToInt64(resultRows[i]["DocKey"]);
                        }
                    }
                    conn.Open();
                    // The connection is opened just before the fill. The finally block closes it
                    // on success and on failure.
                    da.Fill(resultDataTable);
                    // DocKey becomes the primary key after the first fill, which lets Rows.Find
                    // locate rows for re-ticking; an existing key is left alone.
                    if (resultDataTable.PrimaryKey.Length == 0)
                        resultDataTable.PrimaryKey = new DataColumn[]{resultDataTable.Columns["DocKey"]};
                    // Only document number and date set the view's sort; any other SortBy value
                    // leaves DefaultView.Sort as it was.
                    if (criteria.SortBy == ListingSortByOption.DocumentNo)
                        resultDataTable.DefaultView.Sort = "DocNo";
                    else if (criteria.SortBy == ListingSortByOption.Date)
                        resultDataTable.DefaultView.Sort = "DocDate";
                    // Re-ticks, by DocKey, each previously ticked document that is still in the
                    // table; keys that are no longer present are skipped.
                    if (oldResults != null)
                    {
                        DataRow resultRow;
                        foreach (Int64 oldKey in oldResults)
                        {
                            resultRow = resultDataTable.Rows.Find(oldKey);
                            if (resultRow != null)
                                resultRow[checkEditColumnName] = true;
                        }
                    }
                }
                catch (System.Data.SqlClient.SqlException e)
                {
                    // SQL errors are passed to DataError.HandleSqlException and then rethrown
                    // unchanged, so callers still see the failure.
                    DataError.HandleSqlException(e);
                    throw;
                }
                finally
                {
                    conn.Close();
                }
            }

            /// <summary>
            /// Advanced search: works like the basic search, but the criteria object builds its own
            /// SQL, which filters an inner DocKey subquery. The inner query joins CS to Debtor,
            /// Area, Member and CSDTL, so criteria may test header, debtor, area, member or line
            /// columns.
            /// </summary>
            internal override void AdvanceSearch(CashSaleAdvanceCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
            {
                CashSaleCommand command = CashSaleCommand.Create(myDBSetting);
                // No debtor join is requested for the outer query, because any debtor and area
                // columns the criteria need come from the joins inside the subquery.
                String SQLStr = command.BuildSalesSQLFromCommaSeparatedString(columnName, false);

                System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(myDBSetting.ConnectionString);
                try
                {
                    System.Data.SqlClient.SqlCommand cm = new System.Data.SqlClient.SqlCommand();
                    cm.Connection = conn;

                    // The criteria SQL is built against cm, and its text fills the subquery's
                    // WHERE clause through slot {1}.
                    String CriteriaSQLStr = criteria.BuildSQL(cm);
                    String SalesAgentSQL = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cm, "CS.SalesAgent");
                    // An empty criteria string gives a subquery with no WHERE clause, so every CS
                    // document qualifies before the agent and access filters are applied.
                    if (CriteriaSQLStr != String.Empty)
                        SQLStr += String.Format(" WHERE CS.DocKey in ( Select A.DocKey From CS A LEFT OUTER JOIN Debtor ON (A.DebtorCode=Debtor.AccNo) LEFT OUTER JOIN Area ON (Debtor.AreaCode=Area.AreaCode) LEFT OUTER JOIN Member C ON (A.MemberNo=C.MemberNo) LEFT OUTER JOIN CSDTL B ON (A.DocKey = B.DocKey) WHERE {1} )", columnName, CriteriaSQLStr);
                    else
                        SQLStr += String.Format(" WHERE CS.DocKey in ( Select A.DocKey From CS A LEFT OUTER JOIN Debtor ON (A.DebtorCode=Debtor.AccNo) LEFT OUTER JOIN Area ON (Debtor.AreaCode=Area.AreaCode) LEFT OUTER JOIN Member C ON (A.MemberNo=C.MemberNo) LEFT OUTER JOIN CSDTL B ON (A.DocKey = B.DocKey) )", columnName);

                    // The agent and access-right clauses are ANDed onto the outer query, after the
                    // DocKey IN subquery.
                    if (SalesAgentSQL != String.Empty)
                        SQLStr = SQLStr + " AND " + SalesAgentSQL;

                    String documentUserAccessRightSQL = CYDETOR.TelroNex.SQLHelper.BuildFilteredByUserSQL(myDBSetting, "CS");
                    if (documentUserAccessRightSQL.Length > 0)
                        SQLStr = SQLStr + " AND " + documentUserAccessRightSQL;

                    cm.CommandText = SQLStr;
                    cm.CommandTimeout = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
                    System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(cm);

                    // Same keep-ticked-rows procedure as the basic search; this method does not
                    // apply any sort to the view.
                    Int64[] oldResults = null;
                    if (!criteria.KeepSearchResult)
                        resultDataTable.Clear();
                    else
                    {
                        if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
                        {
                            DataRow[] resultRows;
                            resultRows = resultDataTable.Select(String.Format("{0} = true", checkEditColumnName));
                            oldResults = new Int64[resultRows.Length];
                            for (int i = 0; i < resultRows.Length; i++)
                                oldResults[i] = Convert.ToInt64(resultRows[i]["DocKey"]);
                        }
                    }
                    conn.Open();
                    da.Fill(resultDataTable);
                    // DocKey is made the primary key so that the Rows.Find calls below can locate
                    // the previously ticked documents.
                    if (resultDataTable.PrimaryKey.Length == 0)
                        resultDataTable.PrimaryKey = new DataColumn[]{resultDataTable.Columns["DocKey"]};
                    if (oldResults != null)
                    {
                        DataRow resultRow;
                        foreach (Int64 oldKey in oldResults)
                        {
                            resultRow = resultDataTable.Rows.Find(oldKey);
                            if (resultRow != null)
                                resultRow[checkEditColumnName] = true;
                        }
                    }
                }
                catch (System.Data.SqlClient.SqlException e)
                {
                    DataError.HandleSqlException(e);
                    throw;
                }
                finally
                {
                    conn.Close();
                }
            }


            /// <summary>
            /// Looks up a document number for the messages shown by the access checks; when no row
            /// matches, it returns an empty string.
            /// </summary>
            protected override String GetDocumentNo(Int64 docKey)
            {
                Object result = myDBSetting.ExecuteScalar("SELECT DocNo FROM CS WHERE DocKey=?", new Object[] { docKey });
                if (result == null)
                    return "";
                else
                    return result.ToString();
            }

			/// <summary>
			/// Sample data for the report designer: the five lowest DocKeys, along with their
			/// printable lines and printable sub-lines.
			/// </summary>
			protected override DataSet LoadDesignReportData()
			{
				// The detail and sub-detail queries repeat the same TOP 5 subquery, so all three
				// tables cover the same documents.
				String masterSQL = "SELECT TOP 5 * FROM vCashSale ORDER BY DOCKEY";
				// Adds the customer's own item code and Ref from ItemPrice, matched on debtor,
				// item and UOM, plus SG_-prefixed copies of the location, project, department,
				// batch and source-document columns. The left join keeps lines that have no price
				// record.
				String itemDetailSQL = @" SELECT A.*, C.SuppCustItemCode as CustomerItemCode, C.Ref, 
												  A.Location AS SG_Location, A.ProjNo AS SG_ProjNo, A.DeptNo AS SG_DeptNo, 
												  A.BatchNo AS SG_BatchNo, A.FromDocNo AS SG_FromDocNo 
											 FROM 
												 vCashSaleDetail A INNER JOIN vCashSale B 
												 ON A.DocKey = B.DocKey Left Outer Join ItemPrice C 
												 ON (B.DebtorCode = C.AccNo AND A.ItemCode = C.ItemCode AND A.UOM = C.UOM) 
											 WHERE (A.DocKey In (SELECT TOP 5 DocKey FROM vCashSale ORDER BY DOCKEY)) And A.PrintOut = 'T'
											 ORDER BY A.DocKey, A.Seq";

                String subDetailSQL = @" SELECT A.* FROM vCashSaleSubDetail A 
                                         WHERE (A.DocKey In (SELECT TOP 5 DocKey FROM vCashSale ORDER BY DOCKEY)) And A.PrintOut = 'T'
                                         ORDER BY A.DocKey, A.Seq";

				DataSet ds = new DataSet();

				// The table load order (Master, Detail, PackageDetail) matters, because
				// PreparingReportDataSet takes each table from index 0 in turn.
				myDBSetting.LoadDataSet(ds, "Master", masterSQL, false);
				myDBSetting.LoadDataSet(ds, "Detail", itemDetailSQL, false);
                myDBSetting.LoadDataSet(ds, "PackageDetail", subDetailSQL, false);

				return ds;
			}

            protected override DataSet LoadReportData(long docKey)
			{
				String masterSQL = "SELECT * FROM vCashSale WHERE DocKey=@DocKey";
				String itemDetailSQL = @" SELECT A.*, C.SuppCustItemCode as CustomerItemCode, C.Ref, 
												  A.Location AS SG_Location, A.ProjNo AS SG_ProjNo, A.DeptNo AS SG_DeptNo, 
												  A.BatchNo AS SG_BatchNo, A.FromDocNo AS SG_FromDocNo 
											 FROM 
												 vCashSaleDetail A INNER JOIN vCashSale B 
												 ON A.DocKey = B.DocKey Left Outer Join ItemPrice C 
												 ON (B.DebtorCode = C.AccNo AND A.ItemCode = C.ItemCode AND A.UOM = C.UOM) 
											 WHERE (A.DocKey = @DocKey) And A.PrintOut = 'T'
											 ORDER BY A.Seq";

                // Sub-detail rows are ordered by Seq only, which is enough because all of them
                // belong to the one document.
                String subDetailSQL = @" SELECT A.* FROM vCashSaleSubDetail A 
                                         WHERE (A.DocKey = @DocKey) And A.PrintOut = 'T'
                                         ORDER BY A.Seq";

				DataSet ds = new DataSet();

				myDBSetting.LoadDataSet(ds, "Master", masterSQL, false, new System.Data.SqlClient.SqlParameter("@DocKey", docKey));
				myDBSetting.LoadDataSet(ds, "Detail", itemDetailSQL, false, new System.Data.SqlClient.SqlParameter("@DocKey", docKey));
                myDBSetting.LoadDataSet(ds, "PackageDetail", subDetailSQL, false, new System.Data.SqlClient.SqlParameter("@DocKey", docKey));

				return ds;
			}

            /// <summary>
            /// Designer data for the listing layout: up to 100 documents, with a date SortID and
            /// Debtor Code grouping columns, so that every listing field exists while a layout is
            /// being designed.
            /// </summary>
            protected override DataSet LoadDocumentListingReportDesignerData()
            {
                // {0} receives the sort column and {1} the group columns. Each fragment starts
                // with a comma, so it extends the SELECT list after *.
                String masterSQL = "SELECT TOP 100 * {0} {1}FROM vCashSale";
                String itemDetailSQL = @" SELECT A.*, C.SuppCustItemCode as CustomerItemCode, C.Ref 
                                              FROM 
                                                  vCashSaleDetail A INNER JOIN vCashSale B 
                                                  ON A.DocKey = B.DocKey Left Outer Join ItemPrice C 
                                                  ON (B.DebtorCode = C.AccNo AND A.ItemCode = C.ItemCode AND A.UOM = C.UOM) 
                                              WHERE A.DocKey IN (SELECT TOP 100 DocKey FROM vCashSale) And A.PrintOut = 'T'
                                              ORDER BY A.DocKey, A.Seq";
                String subDetailSQL = "SELECT * FROM vCashSaleSubDetail WHERE DocKey IN (SELECT TOP 100 DocKey FROM vCashSale) AND PrintOut = 'T' ORDER BY DocKey, Seq";

                // SQL Server style 112 renders the date as yyyymmdd, so sorting this text gives
                // chronological order.
                String calcFieldSQL = ",convert(nvarchar(10),vCashSale.DocDate,112) AS SortID ";
                String groupIDFieldSQL = @",vCashSale.DebtorCode AS GroupID, 'Debtor Code' AS GroupIDName, vCashSale.DebtorCode AS GroupIDDisplay, vCashSale.DebtorName AS GroupIDDescription ";

                masterSQL = String.Format(masterSQL, calcFieldSQL, groupIDFieldSQL);

                DataSet ds = new DataSet();
                myDBSetting.LoadDataSet(ds, "Master", masterSQL, false);
                myDBSetting.LoadDataSet(ds, "Detail", itemDetailSQL, false);
                myDBSetting.LoadDataSet(ds, "PackageDetail", subDetailSQL, false);

                return ds;
            }

            protected override DataSet LoadDocumentListingReportData(Int64[] docKeys, CashSaleReportingCriteria criteria)
            {
                String masterSQL = "SELECT * {0} {1} FROM vCashSale WHERE DocKey IN (SELECT * FROM LIST(@DocKeyList))";
                String itemDetailSQL = @" SELECT A.*, C.SuppCustItemCode as CustomerItemCode, C.Ref, 
													 A.Location AS SG_Location, A.ProjNo AS SG_ProjNo, A.DeptNo AS SG_DeptNo, 
													 A.BatchNo AS SG_BatchNo, A.FromDocNo AS SG_FromDocNo 
												 FROM 
													 vCashSaleDetail A INNER JOIN vCashSale B 
													 ON A.DocKey = B.DocKey Left Outer Join ItemPrice C 
													 ON (B.DebtorCode = C.AccNo AND A.ItemCode = C.ItemCode AND A.UOM = C.UOM) 
												 WHERE A.DocKey IN (SELECT * FROM LIST(@DocKeyList)) And A.PrintOut = 'T'
												 ORDER BY A.DocKey, A.Seq";
                // Unlike Master and Detail, the sub-detail query is ordered by Seq alone, not by
                // DocKey and then Seq.
                String subDetailSQL = "SELECT * FROM vCashSaleSubDetail WHERE DocKey IN (SELECT * FROM LIST(@DocKeyList)) AND PrintOut = 'T' ORDER BY Seq";

                String calcFieldSQL = "";
                String groupIDFieldSQL = "";

                // With null criteria both fragments stay empty, and the master table gets no
                // SortID or GroupID columns.
                if (criteria != null)
                {
                    if (criteria.SortBy == ListingSortByOption.DocumentNo)
                        calcFieldSQL = ",vCashSale.DocNo AS SortID";
                    else if (criteria.SortBy == ListingSortByOption.Date)
                        calcFieldSQL = ",convert(nvarchar(10),vCashSale.DocDate,112) AS SortID ";

                    // Every group option produces the same four columns (GroupID, GroupIDName,
                    // GroupIDDisplay, GroupIDDescription). NoGroup fills them with empty strings,
                    // so all rows form a single group.
                    if (criteria.GroupBy == ListingGroupByOption.NoGroup)
                        groupIDFieldSQL = ",'' AS GroupID, '' AS GroupIDName, '' AS GroupIDDisplay, '' AS GroupIDDescription ";
                    else if (criteria.GroupBy == ListingGroupByOption.DebtorCode)
                        groupIDFieldSQL = @",vCashSale.DebtorCode AS GroupID, 'Debtor Code' AS GroupIDName, vCashSale.DebtorCode AS GroupIDDisplay, vCashSale.DebtorName AS GroupIDDescription ";
                    else if (criteria.GroupBy == ListingGroupByOption.DebtorType)
                        groupIDFieldSQL = @",vCashSale.DebtorType AS GroupID, 'Debtor Type' AS GroupIDName, vCashSale.DebtorType AS GroupIDDisplay, vCashSale.DebtorTypeDescription AS GroupIDDescription ";
                    else if (criteria.GroupBy == ListingGroupByOption.Agent)
                        groupIDFieldSQL = @",vCashSale.SalesAgent AS GroupID, 'Sales Agent' AS GroupIDName, vCashSale.SalesAgent AS GroupIDDisplay, vCashSale.SalesAgentDescription AS GroupIDDescription ";
                    else if (criteria.GroupBy == ListingGroupByOption.Currency)
                        groupIDFieldSQL = @",vCashSale.CurrencyCode AS GroupID, 'Currency Code' AS GroupIDName, vCashSale.CurrencyCode AS GroupIDDisplay, vCashSale.CurrencyWord AS GroupIDDescription ";
                    else if (criteria.GroupBy == ListingGroupByOption.Area)
                        groupIDFieldSQL = @",vCashSale.DebtorAreaCode AS GroupID, 'Area Code' AS GroupIDName, vCashSale.DebtorAreaCode AS GroupIDDisplay, vCashSale.DebtorAreaDescription AS GroupIDDescription ";
                    else if (criteria.GroupBy == ListingGroupByOption.SalesLocation)
                        groupIDFieldSQL = @",vCashSale.SalesLocation AS GroupID, 'Sales Location' AS GroupIDName, vCashSale.SalesLocation AS GroupIDDisplay, vCashSale.SalesLocation AS GroupIDDescription ";
                    else if (criteria.GroupBy == ListingGroupByOption.Date)
                        groupIDFieldSQL = @",replace(convert(nvarchar(10),vCashSale.DocDate,23),'-','/') AS GroupID, 'Date' AS GroupIDName, replace(convert(nvarchar(10),vCashSale.DocDate,103) , '/', '') AS GroupIDDisplay, 'Group By ' + convert(nvarchar(10),vCashSale.DocDate,103) As GroupIDDescription ";
                    else if (criteria.GroupBy == ListingGroupByOption.Month)
                        groupIDFieldSQL = @",convert(nvarchar(6),vCashSale.DocDate,112) AS GroupID, 'Month' AS GroupIDName, DateName(mm,vCashSale.DocDate) + ' '+ cast(year(vCashSale.DocDate) as varchar(4)) AS GroupIDDisplay, 'Group By ' + DateName(mm,vCashSale.DocDate) + ' '+ cast(year(vCashSale.DocDate) as varchar(4)) AS GroupIDDescription ";
                    else if (criteria.GroupBy == ListingGroupByOption.Year)
                        groupIDFieldSQL = @",convert(nvarchar(4),vCashSale.DocDate,112) AS GroupID, 'Year' AS GroupIDName, convert(nvarchar(4),vCashSale.DocDate,112) AS GroupIDDisplay, 'Group By ' + convert(nvarchar(4),vCashSale.DocDate,112) AS GroupIDDescription ";
                }

                masterSQL = String.Format(masterSQL, calcFieldSQL, groupIDFieldSQL);

                // The same comma string is bound as @DocKeyList for all three queries, so the
                // three tables always cover the same documents.
                String docKeyListString = StringHelper.IListToCommaString(docKeys);
                DataSet ds = new DataSet();
                myDBSetting.LoadDataSet(ds, "Master", masterSQL, false, new System.Data.SqlClient.SqlParameter("@DocKeyList", docKeyListString));
                myDBSetting.LoadDataSet(ds, "Detail", itemDetailSQL, false, new System.Data.SqlClient.SqlParameter("@DocKeyList", docKeyListString));
                myDBSetting.LoadDataSet(ds, "PackageDetail", subDetailSQL, false, new System.Data.SqlClient.SqlParameter("@DocKeyList", docKeyListString));

                return ds;
            }

			/// <summary>
			/// Loads one AR payment, with its master and its detail lines ordered by Seq, into the
			/// tables ARPaymentMaster and ARPaymentDetail.
			/// </summary>
			protected override DataSet GetPaymentTable(Int64 referPaymentDocKey)
			{
				DataSet ds = new DataSet();
				
				myDBSetting.LoadDataSet(ds, "ARPaymentMaster", "Select * From ARPayment Where DocKey = ?", false, referPaymentDocKey);
				myDBSetting.LoadDataSet(ds, "ARPaymentDetail", "Select * From ARPaymentDtl Where DocKey = ? ORDER BY Seq", false, referPaymentDocKey);

				return ds;
			}

			/// <summary>
			/// Combines the search-criteria SQL with the cancelled filter. An example trace:
			/// criteria SQL "X" with the Cancelled option gives "X And CS.Cancelled = 'T' "; no
			/// criteria with UnCancelled gives " CS.Cancelled = 'F' ". The All option adds nothing,
			/// and an empty result means no filter at all.
			/// </summary>
			protected String GetWhereSQL(CashSaleReportingCriteria reportingCriteria, System.Data.SqlClient.SqlCommand cmd)
			{
				string whereSQL = "";

				SearchCriteria searchCriteria = reportingCriteria.GetSearchCriteria();
				string criteriaSQL = searchCriteria.BuildSQL(cmd);

				if (criteriaSQL.Length > 0)
					whereSQL = criteriaSQL;

				if (reportingCriteria.CancelledDocumentOption == CancelledDocumentOption.Cancelled)
				{
					if (whereSQL.Length > 0)
						whereSQL += " And CS.Cancelled = 'T' ";
					else
						whereSQL = " CS.Cancelled = 'T' ";
				}
				else if (reportingCriteria.CancelledDocumentOption == CancelledDocumentOption.UnCancelled)
				{
					if (whereSQL.Length > 0)
						whereSQL += " And CS.Cancelled = 'F' ";
					else
						whereSQL = " CS.Cancelled = 'F' ";
				}

				return whereSQL;
			}


		}

		/// <summary>
		/// When false, export, preview, print and the print or export handlers skip every
		/// access-right and printed-document check.
		/// </summary>
		private bool myEnableChecking = true;
		public bool EnableChecking
		{
			get { return myEnableChecking; }
			set { myEnableChecking = value; }
		}

		public const String DocumentStyleReportType = "Cash Sale Document";
		public const String ListingStyleReportType = "Cash Sale Listing";

		/// <summary>
		/// Shared by every loader and check; it is set once, in the constructor.
		/// </summary>
		private DBSetting myDBSetting;
        /// <summary>
        /// Set only by Create, from the registry; when true, the preparing methods add the Aging,
        /// Aging Options and Aging Detail tables.
        /// </summary>
        private bool myCalculateAging;
		protected UserAuthentication myUserAuthentication;

		/// <summary>
		/// Internal constructor; it also fetches the UserAuthentication for the same DBSetting,
		/// which the search filters and access checks use.
		/// </summary>
		internal CaseSaleListingReport(DBSetting dbSetting)
		{
			myDBSetting = dbSetting;
			myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
        }

		/// <summary>
		/// Only SQL Server gets an implementation here; any other server type is passed to
		/// dbSetting.ThrowServerTypeNotSupportedException. The aging option is read after
		/// construction.
		/// </summary>
		public static CaseSaleListingReport Create(DBSetting dbSetting)
		{
			CaseSaleListingReport report = null;
			if (dbSetting.ServerType == DBServerType.SQL)
				report = new CaseSalesListingReportSQL(dbSetting);
			else
				dbSetting.ThrowServerTypeNotSupportedException();

            DBRegistry reg = DBRegistry.Create(dbSetting);
            report.myCalculateAging = reg.GetBoolean(new RegistryID.Performance.CalculateAgingInInvoicingReport());
			return report;
		}

		#region Report Designer Data
		/// <summary>
		/// The base loaders and searches are empty hooks, filled in by CaseSalesListingReportSQL.
		/// </summary>
		protected virtual DataSet LoadDesignReportData()
		{
			return null;
		}

		protected virtual DataSet LoadReportData(Int64 docKey)
		{
			return null;
		}

		protected virtual DataSet LoadDocumentListingReportData(Int64[] docKeys, CashSaleReportingCriteria criteria)
		{
			return null;
		}

        protected virtual DataSet LoadDocumentListingReportDesignerData()
        {
            return null;
        }

		protected virtual DataSet GetPaymentTable(Int64 referPaymentDocKey)
		{
			return null;
		}

		protected virtual String GetDocumentNo(Int64 docKey)
		{
			return "";
		}

		internal virtual void DocumentListingBasicSearch(CashSaleReportingCriteria criteria, String columnName,
			DataTable resultDataTable, String checkEditColumnName)
		{
		}

		internal virtual void AdvanceSearch(CashSaleAdvanceCriteria criteria, string columnName, DataTable resultDataTable, String checkEditColumnName)
		{
		}


		/// <summary>
		/// Turns the raw document data into a DocumentReportDataSet. It adds due dates, bonus-point
		/// balances, tax data, payments, optional aging and the relations that link these tables,
		/// then appends the default tables last.
		/// </summary>
		private DocumentReportDataSet PreparingReportDataSet(DataSet dsReportData)
		{
			DocumentReportDataSet documentReportDataSet = new DocumentReportDataSet(myDBSetting, "Cash Sale", "Cash Sale Master", "Cash Sale Detail");

			// Move master table to documentReportDataSet
			DataTable masterTable = dsReportData.Tables[0];
			dsReportData.Tables.Remove(masterTable);
			documentReportDataSet.Tables.Add(masterTable);

			// Move detail table to documentReportDataSet
			DataTable detailTable = dsReportData.Tables[0];
			dsReportData.Tables.Remove(detailTable);
			documentReportDataSet.Tables.Add(detailTable);

            // Move subdetail table to documentReportDataSet
            DataTable subDetailTable = dsReportData.Tables[0];
            dsReportData.Tables.Remove(subDetailTable);
            documentReportDataSet.Tables.Add(subDetailTable);

			// Add Column For Total Words
			Currency currencyObj = Currency.Create(myDBSetting);
			currencyObj.AddColumnsToFillNumberWording(documentReportDataSet.Tables["Master"], "NetTotal");
			currencyObj.AddColumnsToFillNumberWording(documentReportDataSet.Tables["Master"], "FinalTotal");

			// Add Column For DueDate
			documentReportDataSet.Tables["Master"].Columns.Add("DueDate", typeof(DateTime));
			
			// Called with -1 only to obtain the payment table shapes; Clone copies the columns
			// without rows, so the two accumulating tables start empty.
			DataSet dsPayment = GetPaymentTable(-1);
			DataTable arPaymentMaster = dsPayment.Tables["ARPaymentMaster"].Clone(); 
			DataTable arPaymentDetail = dsPayment.Tables["ARPaymentDetail"].Clone(); 

			documentReportDataSet.Tables["Master"].Columns.Add("UTDBonusPointsBalanceBF", typeof(Decimal));
			documentReportDataSet.Tables["Master"].Columns.Add("UTDBonusPointsBalanceCF", typeof(Decimal));

			// The list gets one debtor code per master row, and duplicates are kept; it becomes
			// the input to the aging calculation.
			ArrayList debtorCodeList = new ArrayList(documentReportDataSet.Tables[0].Rows.Count);
			DisplayTerm displayTerm = DisplayTerm.Create(myDBSetting);
			
			foreach(DataRow masterRow in documentReportDataSet.Tables["Master"].Rows)
			{				
				Int64 referPaymentDocKey = Convert.ToInt64(masterRow["ReferPaymentDocKey"]);
				
				// Only documents with a positive ReferPaymentDocKey have their payment fetched;
				// the payment's rows are then copied into the shared tables.
				if (referPaymentDocKey > 0)
				{
					dsPayment = GetPaymentTable(referPaymentDocKey);

					foreach (DataRow paymentMasterRow in dsPayment.Tables["ARPaymentMaster"].Rows)
					{
						arPaymentMaster.ImportRow(paymentMasterRow);
					}

					foreach (DataRow paymentDetailRow in dsPayment.Tables["ARPaymentDetail"].Rows)
					{
						arPaymentDetail.ImportRow(paymentDetailRow);
					}
				}

				// The due date is derived from the document's display term and its DocDate.
				masterRow["DueDate"] = displayTerm.GetDueDate(masterRow["DisplayTerm"].ToString(), Convert.ToDateTime(masterRow["DocDate"]));

                // The balance carried forward is the member's up-to-date balance, and the balance
                // brought forward takes out this document's points. For example, a balance of 150
                // with TotalBonusPoint 20 gives BF 130 and CF 150.
                decimal upToDateBonusPoints = SalesCommonFunction.GetUpToDateBonusPointsBalance(masterRow["MemberNo"].ToString(), Convert.ToDateTime(masterRow["DocDate"]), myDBSetting);
                masterRow["UTDBonusPointsBalanceBF"] = upToDateBonusPoints - Convert.ToDecimal(masterRow["TotalBonusPoint"]);
                masterRow["UTDBonusPointsBalanceCF"] = upToDateBonusPoints;

				debtorCodeList.Add(masterRow["DebtorCode"].ToString());
			}

			// Add Tax Description
			CYDETOR.TelroNex.Common.CommonFunction.AddTaxDescription(myDBSetting, documentReportDataSet.Tables["Master"], documentReportDataSet.Tables["Detail"]);

            #region Generate Aging
            // Aging is attached only when the registry option was on at Create time.
            if (myCalculateAging)
            {
                CalculateAging aging = new CalculateAging(myDBSetting);
                aging.GetDebtorAging(debtorCodeList);
                DataTable agingDataTable = aging.AgingDataTable.Copy();
                agingDataTable.TableName = "Aging";
                documentReportDataSet.Tables.Add(agingDataTable);

                DataTable agingOptionDataTable = aging.ReportOptionAgingDataTable.Copy();
                agingOptionDataTable.TableName = "Aging Options";
                documentReportDataSet.Tables.Add(agingOptionDataTable);
                
                // The relations are built with createConstraints false, so Master.DebtorCode need
                // not be unique: several sales can share a debtor and still point to one aging
                // row.
                DataRelation debtorAgingRelation = new DataRelation("DebtorAgingRelation",
                                                          documentReportDataSet.Tables["Master"].Columns["DebtorCode"], agingDataTable.Columns["AccNo"], false);
                documentReportDataSet.Relations.Add(debtorAgingRelation);


                DataTable agingDetailDataTable = aging.AgingDetailDataTable.Copy();
                agingDetailDataTable.TableName = "Aging Detail";
                documentReportDataSet.Tables.Add(agingDetailDataTable);

                DataRelation debtorAgingDetailRelation = new DataRelation("AgingMasterDetailRelation",
                                                          agingDataTable.Columns["AccNo"], agingDetailDataTable.Columns["GroupDebtorCode"], false);
                documentReportDataSet.Relations.Add(debtorAgingDetailRelation);
            }
            #endregion
			
			// The payment tables join the set here, before the relations that use them are added,
			// because a relation needs both of its tables in the same DataSet.
			documentReportDataSet.Tables.Add(arPaymentMaster);
			documentReportDataSet.Tables.Add(arPaymentDetail);

			DataRelation masterDetailRelation = new DataRelation("MasterDetailRelation",
				documentReportDataSet.Tables["Master"].Columns["DocKey"],
				documentReportDataSet.Tables["Detail"].Columns["DocKey"], false);

            // Links each detail line to its package sub-lines through DtlKey and ParentDtlKey.
            DataRelation masterToSubDetailRelation = new DataRelation("SubDetailRelation",
                documentReportDataSet.Tables["Detail"].Columns["DtlKey"],
                documentReportDataSet.Tables["PackageDetail"].Columns["ParentDtlKey"], false);

            DataRelation arPaymentMasterDetailRelation = new DataRelation("ARPaymentMasterDetailRelation",
				arPaymentMaster.Columns["DocKey"],
				arPaymentDetail.Columns["DocKey"], false);

			// Links each cash sale to the AR payment it refers to; a document without a payment
			// simply has no child row.
			DataRelation cashSalePaymentRelation = new DataRelation("CashSalePaymentRelation",
				documentReportDataSet.Tables["Master"].Columns["ReferPaymentDocKey"],
				arPaymentMaster.Columns["DocKey"], false);

			// The tax summary is computed from Master, Detail and PackageDetail; it is added only
			// if no TaxSummary table is already present, and the relation below uses whichever
			// table has that name.
			DataTable taxSummaryTable = CYDETOR.TelroNex.Common.CommonFunction.CalculateTaxSummary(myDBSetting, 
				documentReportDataSet.Tables["Master"], documentReportDataSet.Tables["Detail"], documentReportDataSet.Tables["PackageDetail"]);

			if(!documentReportDataSet.Tables.Contains("TaxSummary"))
				documentReportDataSet.Tables.Add(taxSummaryTable);

			DataRelation cashSaleTaxSummaryRelation = new DataRelation("CashSaleTaxSummaryRelation",
				documentReportDataSet.Tables["Master"].Columns["DocKey"],
				documentReportDataSet.Tables["TaxSummary"].Columns["DocKey"], false);
			documentReportDataSet.Relations.Add(cashSaleTaxSummaryRelation);

			documentReportDataSet.Relations.Add(masterDetailRelation);
            documentReportDataSet.Relations.Add(masterToSubDetailRelation);
			documentReportDataSet.Relations.Add(cashSalePaymentRelation);
			documentReportDataSet.Relations.Add(arPaymentMasterDetailRelation);

			// GenerateTransferStatus runs after all relations are in place, with the CS document
			// type.
			SalesReportHelper reportHelper = new SalesReportHelper(documentReportDataSet, myDBSetting);
			reportHelper.GenerateTransferStatus("CS");

			documentReportDataSet.AddDefaultTables();  //add this in to the last part of report

			return documentReportDataSet;
		}

		/// <summary>
		/// Designer path: loads the five sample documents, runs the shared document report control
		/// step, and then prepares them as a normal document report.
		/// </summary>
		internal object GetReportDesignerDataSource()
		{
			DataSet dsReportData = LoadDesignReportData();
            InvoicingCommonCommand.RunDocumentReportControl(myDBSetting, dsReportData, CashSaleCommand.DocType);

			return PreparingReportDataSet(dsReportData);
		}

		/// <summary>
		/// Builds the data for printing one document by DocKey, following the same steps as the
		/// designer path.
		/// </summary>
		public object GetReportDataSource(long docKey)
		{
			DataSet dsReportData = LoadReportData(docKey);
            InvoicingCommonCommand.RunDocumentReportControl(myDBSetting, dsReportData, CashSaleCommand.DocType);

			return PreparingReportDataSet(dsReportData);
		}

		/// <summary>
		/// Prepares listing data. It moves Master and Detail (PackageDetail stays in dsReportData)
		/// and adds a one-row Report Option table that describes the criteria. It then adds
		/// payments, optional aging, the item summary by group and a payment-method summary, and
		/// links them together.
		/// </summary>
		private DocumentReportDataSet PreparingDocumentListingReportDataSet(DataSet dsReportData, Int64[] docKeys,
			CashSaleReportingCriteria criteria, string dataName, CashSaleAdvanceCriteria advancedCriteria)
		{

			DocumentReportDataSet documentReportDataSet = new DocumentReportDataSet(myDBSetting, dataName,
				"Cash Sales Master", "Cash Sales Detail");

			// Move master table to documentReportDataSet
			DataTable masterTable = dsReportData.Tables[0];
			dsReportData.Tables.Remove(masterTable);
			documentReportDataSet.Tables.Add(masterTable);
			
			// Move detail table to documentReportDataSet
			DataTable detailTable = dsReportData.Tables[0];
			dsReportData.Tables.Remove(detailTable);
			documentReportDataSet.Tables.Add(detailTable);
			
			// Report Option holds one row that describes the criteria, for display in the report
			// header.
			DataTable reportOptionTable = new DataTable();
			reportOptionTable.TableName = "Report Option";
			reportOptionTable.Columns.Add("Criteria", typeof(string));
			reportOptionTable.Columns.Add("ShowCriteria", typeof(string));
			reportOptionTable.Columns.Add("GroupBy", typeof(string));
			reportOptionTable.Columns.Add("SortBy", typeof(string));
			reportOptionTable.Columns.Add("FromDate", typeof(DateTime));
			reportOptionTable.Columns.Add("ToDate", typeof(DateTime));
			reportOptionTable.Columns.Add("DocumentFilterTypeString", typeof(string));
			reportOptionTable.Columns.Add("DebtorFilterTypeString", typeof(string));
			reportOptionTable.Columns.Add("DebtorTypeFilterTypeString", typeof(string));
			reportOptionTable.Columns.Add("SalesAgentFilterTypeString", typeof(string));
			reportOptionTable.Columns.Add("CurrencyFilterTypeString", typeof(string));
			reportOptionTable.Columns.Add("AreaFilterTypeString", typeof(string));
			reportOptionTable.Columns.Add("SalesLocationFilterTypeString", typeof(string));
			reportOptionTable.Columns.Add("CancelledStatus", typeof(string));

			// A null criteria is replaced by a new default CashSaleReportingCriteria, so the
			// option row can still be filled.
			if (criteria == null)
				criteria = new CashSaleReportingCriteria();
			DataRow reportOptionRow = reportOptionTable.NewRow();

            String criteriaString = "";
            criteriaString = criteria.ReadableText;
			
			reportOptionRow["Criteria"] = criteriaString;
			reportOptionRow["ShowCriteria"] = criteria.IsShowCriteria ? "Yes" : "No";
			reportOptionRow["GroupBy"] = criteria.GroupBy;
			reportOptionRow["SortBy"] = criteria.SortBy;

			// A bound that is null under a specified date filter is reported as open-ended, using
			// DateTime.MinValue or MaxValue; any other filter type reports the full range.
			if (criteria.DateFilter.Type == FilterType.Specify)
			{
                if (criteria.DateFilter.From == null || ((DateTime)(criteria.DateFilter.From)).ToString().Length == 0)
                    reportOptionRow["FromDate"] = DateTime.MinValue;
                else
                    reportOptionRow["FromDate"] = (DateTime)(criteria.DateFilter.From);

                if (criteria.DateFilter.To == null || ((DateTime)(criteria.DateFilter.To)).ToString().Length == 0)
					reportOptionRow["ToDate"] = DateTime.MaxValue;
                else
                    reportOptionRow["ToDate"] = (DateTime)(criteria.DateFilter.To);
			}
			else
			{
				reportOptionRow["FromDate"] = DateTime.MinValue;
				reportOptionRow["ToDate"] = DateTime.MaxValue;
			}

			reportOptionRow["DocumentFilterTypeString"] = criteria.DocumentFilter.ToFilterTypeString();
			reportOptionRow["DebtorFilterTypeString"] = criteria.DebtorFilter.ToFilterTypeString();
			reportOptionRow["DebtorTypeFilterTypeString"] = criteria.DebtorTypeFilter.ToFilterTypeString();
			reportOptionRow["SalesAgentFilterTypeString"] = criteria.AgentFilter.ToFilterTypeString();
			reportOptionRow["CurrencyFilterTypeString"] = criteria.CurrencyFilter.ToFilterTypeString();
			reportOptionRow["AreaFilterTypeString"] = criteria.AreaFilter.ToFilterTypeString();
			reportOptionRow["SalesLocationFilterTypeString"] = criteria.SalesLocationFilter.ToFilterTypeString();
            // Any option other than All or Cancelled is reported as "Show Uncancelled".
            if (criteria.CancelledDocumentOption == CancelledDocumentOption.All)
                reportOptionRow["CancelledStatus"] = "Show All";
            else if (criteria.CancelledDocumentOption == CancelledDocumentOption.Cancelled)
                reportOptionRow["CancelledStatus"] = "Show Cancelled";
            else
                reportOptionRow["CancelledStatus"] = "Show Uncancelled";
			reportOptionTable.Rows.Add(reportOptionRow);
			documentReportDataSet.Tables.Add(reportOptionTable);

			// When advanced criteria are present, their criteria table is added as well.
			if (advancedCriteria != null)
				documentReportDataSet.Tables.Add(advancedCriteria.BuildSearchCriteriaTable());
			
			// Payment rows are collected the same way as in PreparingReportDataSet: empty clones,
			// then one GetPaymentTable call for each document that refers to a payment.
			DataSet dsPayment = GetPaymentTable(-1);
			DataTable arPaymentMaster = dsPayment.Tables["ARPaymentMaster"].Clone(); 
			DataTable arPaymentDetail = dsPayment.Tables["ARPaymentDetail"].Clone(); 
			ArrayList debtorCodeList = new ArrayList(documentReportDataSet.Tables[0].Rows.Count);
			
			foreach(DataRow masterRow in documentReportDataSet.Tables["Master"].Rows)
			{				
				Int64 referPaymentDocKey = Convert.ToInt64(masterRow["ReferPaymentDocKey"]);
				
				if (referPaymentDocKey > 0)
				{
					dsPayment = GetPaymentTable(referPaymentDocKey);

					foreach (DataRow paymentMasterRow in dsPayment.Tables["ARPaymentMaster"].Rows)
					{
						arPaymentMaster.ImportRow(paymentMasterRow);
					}

					foreach (DataRow paymentDetailRow in dsPayment.Tables["ARPaymentDetail"].Rows)
					{
						arPaymentDetail.ImportRow(paymentDetailRow);
					}
				}

				debtorCodeList.Add(masterRow["DebtorCode"].ToString());
			}

			if (myCalculateAging)
			{
				CalculateAging aging = new CalculateAging(myDBSetting);
				aging.GetDebtorAging(debtorCodeList);
				DataTable agingDataTable = aging.AgingDataTable.Copy();
				agingDataTable.TableName = "Aging";
				documentReportDataSet.Tables.Add(agingDataTable);
				DataTable agingOptionDataTable = aging.ReportOptionAgingDataTable.Copy();
				agingOptionDataTable.TableName = "Aging Options";
				documentReportDataSet.Tables.Add(agingOptionDataTable);

				DataRelation masterAgingRelation = new DataRelation("DebtorAgingRelation",
					documentReportDataSet.Tables["Master"].Columns["DebtorCode"], agingDataTable.Columns["AccNo"], false);
				documentReportDataSet.Relations.Add(masterAgingRelation);

				DataTable agingDetailDataTable = aging.AgingDetailDataTable.Copy();
				agingDetailDataTable.TableName = "Aging Detail";
				documentReportDataSet.Tables.Add(agingDetailDataTable);
				DataRelation masterAgingDetailRelation = new DataRelation("AgingMasterDetailRelation",
					agingDataTable.Columns["AccNo"], agingDetailDataTable.Columns["GroupDebtorCode"], false);
				documentReportDataSet.Relations.Add(masterAgingDetailRelation);
			}

			// Summarises payments by method from the detail rows collected above.
			DataTable paymentSummaryTable = GeneratePaymentSummary(arPaymentDetail);
			
			SalesReportHelper reportHelper = new SalesReportHelper(documentReportDataSet, myDBSetting);
			// GenerateSummary1 receives the GroupBy text from the option row; the relation below
			// expects it to have added the "Item Code Analysis by Group ID" table by this point.
			reportHelper.GenerateSummary1(docKeys, CashSaleCommand.DocType, reportOptionTable.Rows[0]["GroupBy"].ToString());
			
			// Joins master rows to item analysis rows through GroupID, so the master table must
			// carry the GroupID column that the listing loader adds.
			DataRelation relMasterItem = new DataRelation("MasterItemDetailRelation",
				documentReportDataSet.Tables["Master"].Columns["GroupID"], 
				documentReportDataSet.Tables["Item Code Analysis by Group ID"].Columns["GroupID"], false);
			documentReportDataSet.Relations.Add(relMasterItem);


			documentReportDataSet.Tables.Add(arPaymentMaster);
			documentReportDataSet.Tables.Add(arPaymentDetail);
			documentReportDataSet.Tables.Add(paymentSummaryTable);

			DataRelation masterDetailRelation = new DataRelation("MasterDetailRelation",
				documentReportDataSet.Tables["Master"].Columns["DocKey"],
				documentReportDataSet.Tables["Detail"].Columns["DocKey"], false);
			documentReportDataSet.Relations.Add(masterDetailRelation);

			DataRelation cashSalePaymentRelation = new DataRelation("CashSalePaymentRelation",
				documentReportDataSet.Tables["Master"].Columns["ReferPaymentDocKey"],
				arPaymentMaster.Columns["DocKey"], false);
			documentReportDataSet.Relations.Add(cashSalePaymentRelation);

			DataRelation arPaymentMasterDetailRelation = new DataRelation("ARPaymentMasterDetailRelation",
				arPaymentMaster.Columns["DocKey"],
				arPaymentDetail.Columns["DocKey"], false);
			documentReportDataSet.Relations.Add(arPaymentMasterDetailRelation);

			documentReportDataSet.AddDefaultTables();  //add this in to the last part of report
			
			return documentReportDataSet;
		}


		/// <summary>
		/// Totals PaymentAmt per PaymentMethod. For example, detail rows Cash 10, Card 5 and Cash 7
		/// give Card 5 and Cash 17. An empty input returns the empty table with its columns.
		/// </summary>
		private DataTable GeneratePaymentSummary(DataTable arPaymentDetail)
		{			
			DataTable summaryTable = new DataTable("Payment Method Summary Table");
			DataColumn paymentMethodCol = new DataColumn("PaymentMethod", System.Type.GetType("System.String"));
			DataColumn paymentAmtCol = new DataColumn("PaymentAmount", System.Type.GetType("System.Decimal"));

			summaryTable.Columns.Add(paymentAmtCol);
			summaryTable.Columns.Add(paymentMethodCol);

			// PaymentMethod is the primary key so that Rows.Find can locate an existing total; a
			// brand-new table never has a key yet, so this check always passes.
			if (summaryTable.PrimaryKey.Length == 0)
				summaryTable.PrimaryKey = new DataColumn[] {paymentMethodCol};

			if (arPaymentDetail.Rows.Count == 0)
				return summaryTable;

			// Rows are taken in PaymentMethod order, so the summary rows are also added in method
			// order.
			DataRow[] arpaymentDetailRows = arPaymentDetail.Select("", "PaymentMethod", DataViewRowState.CurrentRows);

			if (arpaymentDetailRows.Length > 0)
			{
				foreach (DataRow arpaymnetdetailRow in arpaymentDetailRows)
				{
					DataRow summaryRow;
					summaryRow = summaryTable.Rows.Find(arpaymnetdetailRow["PaymentMethod"]);

					// The first row seen for a method creates its total, and each later row adds
					// its amount to that total.
					if (summaryRow == null)
					{
						summaryRow = summaryTable.NewRow();
						
						summaryRow["PaymentMethod"] = arpaymnetdetailRow["PaymentMethod"];
						summaryRow["PaymentAmount"] = arpaymnetdetailRow["PaymentAmt"];
						
						summaryTable.Rows.Add(summaryRow);
					}
					else
					{
						summaryRow["PaymentAmount"] = Convert.ToDecimal(summaryRow["PaymentAmount"]) + Convert.ToDecimal(arpaymnetdetailRow["PaymentAmt"]);
					}
				}
			}

			return summaryTable;
		}

		

		/// <summary>
		/// Listing report entry point. Criteria default before loading so that the SortID and group
		/// columns are always built, which the listing relations need.
		/// </summary>
		public object GetDocumentListingReportDataSource(Int64[] docKeys, CashSaleReportingCriteria criteria, CashSaleAdvanceCriteria advancedCriteria)
		{
			if (criteria == null)
				criteria = new CashSaleReportingCriteria();
			DataSet dsReportData = LoadDocumentListingReportData(docKeys, criteria);
			return PreparingDocumentListingReportDataSet(dsReportData, docKeys, criteria, "Cash Sales Listing", advancedCriteria);
		}


		/// <summary>
		/// Uses the listing loader for several documents but the document-style preparation, so
		/// batch document printing gets one report covering all the keys. The batch callers pass
		/// null criteria, so no sort or group columns are added.
		/// </summary>
		public object GetReportDataSource(long[] docKeys, CashSaleReportingCriteria criteria)
		{
			DataSet dsReportData = LoadDocumentListingReportData(docKeys, criteria);
			InvoicingCommonCommand.RunDocumentReportControl(myDBSetting, dsReportData, CashSaleCommand.DocType);

			return PreparingReportDataSet(dsReportData);
		}

        /// <summary>
        /// Listing designer path: the DocKeys of the up-to-100 sample documents feed the summary,
        /// and a fresh CashSaleAdvanceCriteria supplies an empty advanced-criteria table.
        /// </summary>
        internal object GetDocumentListingReportDesignerDataSource(CashSaleReportingCriteria criteria)
        {
            DataSet dsReportData = LoadDocumentListingReportDesignerData();
            List<Int64> docKeys = new List<Int64>();
            foreach (DataRow row in dsReportData.Tables["Master"].Rows)
                docKeys.Add(Convert.ToInt64(row["DocKey"]));

            return PreparingDocumentListingReportDataSet(dsReportData, docKeys.ToArray(), criteria, "Cash Sales Listing", new CashSaleAdvanceCriteria(myDBSetting));
        }

		#endregion

		#region Batch Preview/Print
		/// <summary>
		/// Reads the saved report options; any load failure or a null result falls back to a new
		/// default BasicReportOption.
		/// </summary>
		public BasicReportOption GetBasicReportOption()
		{
			BasicReportOption reportOption = null;
			try
			{
				reportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("CashSaleReportOption.setting");
			}
			catch
			{
				//if error, just return a new object
			}

			if (reportOption == null)
				reportOption = new BasicReportOption();

			return reportOption;
		}

        /// <summary>
        /// Exports one document with the named report. With checking on, it needs the export right,
        /// and if the printed-document policy is on and the document has been printed before, it
        /// also needs the printed-export right. A failed check returns without exporting.
        /// </summary>
        public void ExportByReportName(long docKey, string fileName, ExportFormat exportFormat, string reportName)
        {
            if (myEnableChecking)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CS_DOC_REPORT_EXPORT", true))
                    return;

                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                {
                    int printCount = Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, CashSaleCommand.DocType, docKey);
                    if (printCount > 0)
                    {
                        string docNo = GetDocumentNo(docKey);
                        if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CS_PRINTED_EXPORT",
                            Localizer.GetString(InvoicingStringId.AuthenticationPrintedDocumentPreview, docNo)))
                            return;
                    }
                }
            }

            ReportInfo rptInfo = new ReportInfo(Localizer.GetString(CashSaleString.CashSales, ""), "", "", "");
            rptInfo.DocType = CashSaleCommand.DocType;

            ReportTool.ExportReportByName(reportName, GetReportDataSource(docKey), myDBSetting, GetBasicReportOption(), rptInfo, fileName, exportFormat);
        }

        /// <summary>
        /// Resolves the document number to its DocKey, taking the first row, and exports it; when
        /// nothing matches, it does nothing.
        /// </summary>
        public void ExportByReportName(string docNo, string fileName, ExportFormat exportFormat, string reportName)
        {
            DataTable dt = myDBSetting.GetDataTable("SELECT DocKey FROM CS WHERE DocNo = ?", false, new object[] { docNo });
            if (dt != null && dt.Rows.Count > 0)
            {
                ExportByReportName(Convert.ToInt64(dt.Rows[0][0]), fileName, exportFormat, reportName);
            }
        }

        /// <summary>
        /// Handler attached to the preview's ReportInfo. It re-checks the printed-print right for
        /// each DocKey carried in Tag and returns false at the first printed document that the user
        /// may not print. With no Tag or checking off, it allows the print.
        /// </summary>
        private bool CheckBeforePrint(ReportInfo reportInfo)
        {
            if (myEnableChecking && reportInfo.Tag != null)
            {
                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                {
                    // Tag carries the long[] of keys set by BatchPreview.
                    long[] docKeys = reportInfo.Tag as long[];
                    foreach (long docKey in docKeys)
                    {
                        int printCount = Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, CashSaleCommand.DocType, docKey);
                        if (printCount > 0)
                        {
                            string docNo = GetDocumentNo(docKey);
                            if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CS_PRINTED_PRINT", (XtraForm)null,
                                Localizer.GetString(InvoicingStringId.AuthenticationPrintedDocumentPrint, docNo)))
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Export counterpart of CheckBeforePrint: it tests the printed-export right instead and
        /// uses the export message for the prompt.
        /// </summary>
        private bool CheckBeforeExport(ReportInfo reportInfo)
        {        
            if (myEnableChecking && reportInfo.Tag != null)
            {
                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                {
                    long[] docKeys = reportInfo.Tag as long[];
                    foreach (long docKey in docKeys)
                    {
                        int printCount = Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, CashSaleCommand.DocType, docKey);
                        if (printCount > 0)
                        {
                            string docNo = GetDocumentNo(docKey);
                            if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CS_PRINTED_EXPORT", (XtraForm)null,
                                Localizer.GetString(InvoicingStringId.AuthenticationPrintedDocumentExport, docNo)))
                                return false;
                        }
                    }
                }
            }
            return true;
        }
		/// <summary>
		/// Previews several documents. With checking on, it needs the preview right and, for each
		/// previously printed document under the printed-document policy, the printed-preview
		/// right; the first refusal aborts the whole batch.
		/// </summary>
		public void BatchPreview(Int64[] docKeys, bool useDefaultReport, bool showModal)
		{
			if (myEnableChecking)
			{
                if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CS_DOC_REPORT_PREVIEW", true))
                    return;

				if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
				{
					foreach (long docKey in docKeys)
					{
						int printCount = Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, CashSaleCommand.DocType, docKey);
						if (printCount > 0)
						{
							string docNo = GetDocumentNo(docKey);
							if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CS_PRINTED_PREVIEW",
								Localizer.GetString(InvoicingStringId.AuthenticationPrintedDocumentPreview, docNo)))
								return;
						}
					}
				}
			}

			// The data is built only after every check has passed.
			object dataSource = GetReportDataSource(docKeys, null);
			ReportInfo rptInfo = new ReportInfo(Localizer.GetString((CashSaleString.BatchPrintCashSale)), 
                "INV_SALES_CS_DOC_REPORT_PRINT", "INV_SALES_CS_DOC_REPORT_EXPORT", "");
            // UpdatePrintCountTableName names the cash sale document type, whose print counts
            // drive the printed-document checks.
            rptInfo.UpdatePrintCountTableName = CashSaleCommand.DocType;
			// The keys go into Tag and both check handlers are attached, so print or export
			// started from inside the preview is checked again, document by document.
			rptInfo.Tag = docKeys;
			rptInfo.CheckBeforePrintEvent += CheckBeforePrint;
			rptInfo.CheckBeforeExportEvent += CheckBeforeExport;
			ReportTool.PreviewReport(DocumentStyleReportType, dataSource, myDBSetting, useDefaultReport, showModal, GetBasicReportOption(), rptInfo);
		}

		/// <summary>
		/// Resolves the document numbers to DocKeys in one List2 query, then previews them; when no
		/// number matches, nothing is shown.
		/// </summary>
		public void BatchPreview(String[] docNos, bool useDefaultReport, bool showModal)
		{
            DataTable dt = myDBSetting.GetDataTable("SELECT DocKey FROM CS WHERE DocNo IN (SELECT * FROM List2(?))", false, new object[] { StringHelper.ToList2String(docNos) });
			if (dt != null && dt.Rows.Count > 0)
			{
				Int64[] docKeys = new Int64[dt.Rows.Count];
				for (int i = 0; i < dt.Rows.Count; i++)
				{
					docKeys[i] = Convert.ToInt64(dt.Rows[i][0]);
				}

				BatchPreview(docKeys, useDefaultReport, showModal);
			}
		}

		/// <summary>
		/// Prints several documents directly. It checks the print right and the per-document
		/// printed-print right beforehand, so no Tag or handlers are attached. The extra null tests
		/// skip all checks when AccessRight or the policy is missing.
		/// </summary>
		public void BatchPrint(Int64[] docKeys, bool useDefaultReport)
		{
            if (myEnableChecking && myUserAuthentication.AccessRight != null && SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy != null)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CS_DOC_REPORT_PRINT", true))
                    return;

                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                {
                    foreach (long docKey in docKeys)
                    {
                        int printCount = Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, CashSaleCommand.DocType, docKey);
                        if (printCount > 0)
                        {
                            string docNo = GetDocumentNo(docKey);
                            if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CS_PRINTED_PRINT",
                                Localizer.GetString(InvoicingStringId.AuthenticationPrintedDocumentPrint, docNo)))
                                return;
                        }
                    }
                }
            }
			object dataSource = GetReportDataSource(docKeys, null);
			ReportInfo rptInfo = new ReportInfo(Localizer.GetString((CashSaleString.BatchPrintCashSale)), 
                "INV_SALES_CS_DOC_REPORT_PRINT", "INV_SALES_CS_DOC_REPORT_EXPORT", "");
            rptInfo.UpdatePrintCountTableName = CashSaleCommand.DocType;
            ReportTool.PrintReport(DocumentStyleReportType, dataSource, myDBSetting, useDefaultReport, GetBasicReportOption(), rptInfo);
		}

		/// <summary>
		/// Same document-number lookup as the BatchPreview overload, followed by a direct
		/// BatchPrint of the keys found.
		/// </summary>
		public void BatchPrint(String[] docNos, bool useDefaultReport)
		{
            DataTable dt = myDBSetting.GetDataTable("SELECT DocKey FROM CS WHERE DocNo IN (SELECT * FROM List2(?))", false, new object[] { StringHelper.ToList2String(docNos) });
			if (dt != null && dt.Rows.Count > 0)
			{
				Int64[] docKeys = new Int64[dt.Rows.Count];
				for (int i = 0; i < dt.Rows.Count; i++)
				{
					docKeys[i] = Convert.ToInt64(dt.Rows[i][0]);
				}

				BatchPrint(docKeys, useDefaultReport);
			}
		}
		#endregion
	}
}
