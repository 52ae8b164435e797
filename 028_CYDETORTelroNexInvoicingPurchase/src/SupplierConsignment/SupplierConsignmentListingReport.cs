/*
 * Builds the data sets behind the supplier consignment reports: one per document, a listing of
 * many documents, and small sample sets for the report designer. The public Get methods call a
 * protected loader to fill a master table and a detail table, then a private preparation step
 * moves those tables into a DocumentReportDataSet, links them on DocKey and adds a TotalQty column
 * to each master row. The listing path also adds a one-row "Report Option" table built from the
 * reporting criteria, plus an advanced-criteria table when one is given. Loaders in the base class
 * return null, so the data comes from the nested SQL subclass, which Create returns for SQL
 * servers. The SQL subclass also runs the basic and advanced searches that fill a caller's grid
 * table and keep the rows the user has already checked.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex.SearchFilter;
using DataError = CYDETOR.Data.DataError;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing.Purchase.SupplierConsignment
{
    public class SupplierConsignmentListingReport : SupplierConsignmentCommand
    {
        /// <summary>
        /// Report type names; the listing name is passed as the data set name when listing data is
        /// prepared.
        /// </summary>
        public const string DocumentStyleReportType = "Supplier Consignment Document";
        public const string ListingStyleReportType = "Supplier Consignment Listing";

        /// <summary>
        /// Designer samples: the master query takes five consignments, and the detail query takes
        /// the lines whose DocKey is in a TOP 5 subquery on the same view, ordered by DocKey then
        /// Seq.
        /// </summary>
        protected const string LoadDesignReportMasterDataSQL = "SELECT TOP 5 * FROM vSupplierConsignment";
        protected const string LoadDesignReportDetailDataSQL = "SELECT * FROM vSupplierConsignmentDetail " +
            "WHERE DocKey IN (SELECT TOP 5 DocKey FROM vSupplierConsignment) " +
            "ORDER BY DocKey, Seq";

        protected const string LoadReportMasterDataSQL = "SELECT * FROM vSupplierConsignment WHERE DocKey=@DocKey";
        protected const string LoadReportDetailDataSQL = "SELECT * FROM vSupplierConsignmentDetail " +
            "WHERE DocKey=@DocKey ORDER BY Seq";

        internal SupplierConsignmentListingReport(DBSetting dbSetting)
            : base(dbSetting)
        {
        }

        /// <summary>
        /// Factory for the server-specific report. Only DBServerType.SQL is handled, and it gives a
        /// SupplierConsignmentListingReportSQL. Any other server type goes to
        /// ThrowServerTypeNotSupportedException, and if that call returns without throwing, the
        /// method returns null.
        /// </summary>
        public static SupplierConsignmentListingReport Create(DBSetting dbSetting)
        {
            SupplierConsignmentListingReport report = null;
            switch (dbSetting.ServerType)
            {
                case DBServerType.SQL:
                    report = new SupplierConsignmentListingReportSQL(dbSetting);
                    break;
                default:
                    dbSetting.ThrowServerTypeNotSupportedException();
                    break;
            }
            return report;
        }

        /// <summary>
        /// The base version supplies no data. The public Get methods pass its result straight to a
        /// preparation step that reads its Tables, so a working loader must come from an override
        /// such as the SQL one.
        /// </summary>
        protected virtual DataSet LoadDesignReportData()
        {
            return null;
        }

        protected virtual DataSet LoadReportData(long docKey)
        {
            return null;
        }

        protected virtual DataSet LoadDocumentListingReportData(string docKeys, SupplierConsignmentReportingCriteria criteria)
        {
            return null;
        }

        protected virtual DataSet LoadDocumentListingReportDesignerData()
        {
            return null;
        }

        /// <summary>
        /// Fills resultDataTable with the documents that match the criteria. The base does nothing;
        /// the SQL subclass overrides it.
        /// </summary>
        public virtual void DocumentListingBasicSearch(SupplierConsignmentReportingCriteria criteria, string columnName,
            DataTable resultDataTable, string checkEditColumnName)
        {
        }

        /// <summary>
        /// Turns a loaded set into the report set. The loader must put the master table first and
        /// the detail table second, because the tables are taken by position and then looked up by
        /// MasterTableName and DetailTableName.
        /// </summary>
        private DocumentReportDataSet PreparingReportDataSet(DataSet dsReportData)
        {
            DocumentReportDataSet dsReport = new DocumentReportDataSet(myDBSetting, "Supplier Consignment",
                "Supplier Consignment Master", "Supplier Consignment Detail");

            // Each table is removed from its source set before it is added, since a DataTable can
            // belong to only one DataSet. After the first removal, the detail table moves to index
            // 0, so index 0 is read twice.
            DataTable table = dsReportData.Tables[0];
            dsReportData.Tables.Remove(table);
            dsReport.Tables.Add(table);
            table = dsReportData.Tables[0];
            dsReportData.Tables.Remove(table);
            dsReport.Tables.Add(table);

            // The last argument, false, means no constraints are created, so detail rows with no
            // matching master do not make Relations.Add fail.
            DataRelation relation1 = new DataRelation("MasterDetailRelation", dsReport.Tables[MasterTableName].Columns["DocKey"],
                dsReport.Tables[DetailTableName].Columns["DocKey"], false);
            dsReport.Relations.Add(relation1);

            // Tables[0] is the master table that was moved first. TotalQty is the sum of Qty over
            // its child rows, converted with the CYDETOR.Data Convert alias. For example, lines
            // with Qty 2 and 3.5 give 5.5, and a master with no lines gets 0.
            dsReport.Tables[0].Columns.Add("TotalQty", Type.GetType("System.Decimal"));
            foreach (DataRow masterTable in dsReport.Tables[0].Rows)
            {
                decimal qty = 0;
                foreach (DataRow childTable in masterTable.GetChildRows(relation1))
                {
                    qty = qty + Convert.ToDecimal(childTable["Qty"]);
                }
                masterTable["TotalQty"] = qty;
            }
            // Default tables are added only after the relation and the totals, so index 0 still
            // refers to the master while the totals are worked out.
            dsReport.AddDefaultTables();
            return dsReport;
        }

        public object GetReportDesignerDataSource()
        {
            DataSet dsReportData = LoadDesignReportData();
            return PreparingReportDataSet(dsReportData);
        }

        /// <summary>
        /// Data for printing one document: the master row and its lines for this DocKey, prepared
        /// with TotalQty.
        /// </summary>
        public object GetReportDataSource(long docKey)
        {
            DataSet dsReportData = LoadReportData(docKey);
            return PreparingReportDataSet(dsReportData);
        }

        /// <summary>
        /// Listing version of the preparation step. It moves the tables and adds totals the same
        /// way, and also adds a "Report Option" table that describes how the listing was filtered,
        /// grouped and sorted, for use on the report.
        /// </summary>
        private DocumentReportDataSet PreparingDocumentListingReportDataSet(DataSet dsReportData, SupplierConsignmentReportingCriteria criteria,
            string dataName, AdvancedSupplierConsignmentCriteria advancedCriteria)
        {
            DocumentReportDataSet dsReport = new DocumentReportDataSet(myDBSetting, dataName,
                "Supplier Consignment Master", "Supplier Consignment Detail");

            DataTable table = dsReportData.Tables[0];
            dsReportData.Tables.Remove(table);
            dsReport.Tables.Add(table);
            table = dsReportData.Tables[0];
            dsReportData.Tables.Remove(table);
            dsReport.Tables.Add(table);

            DataTable reportOption = new DataTable("Report Option");
            reportOption.Columns.Add("Criteria", typeof(string));
            reportOption.Columns.Add("ShowCriteria", typeof(string));
            reportOption.Columns.Add("GroupBy", typeof(string));
            reportOption.Columns.Add("SortBy", typeof(string));
            reportOption.Columns.Add("FromDate", typeof(DateTime));
            reportOption.Columns.Add("ToDate", typeof(DateTime));
            reportOption.Columns.Add("DocumentFilterTypeString", typeof(string));
            reportOption.Columns.Add("CreditorFilterTypeString", typeof(string));
            reportOption.Columns.Add("CreditorTypeFilterTypeString", typeof(string));
            reportOption.Columns.Add("PurchaseAgentFilterTypeString", typeof(string));
            reportOption.Columns.Add("CurrencyFilterTypeString", typeof(string));
            reportOption.Columns.Add("AreaFilterTypeString", typeof(string));
            reportOption.Columns.Add("PurchaseLocationFilterTypeString", typeof(string));
            reportOption.Columns.Add("CancelledStatus", typeof(string));

            // A null criteria is replaced by a fresh default object, so the option row is still
            // filled. The loader has already run by this point with the criteria it was given.
            if (criteria == null)
                criteria = new SupplierConsignmentReportingCriteria();

            DataRow newRow = reportOption.NewRow();
            newRow["Criteria"] = criteria.ReadableText;
            newRow["ShowCriteria"] = (criteria.IsShowCriteria) ? "Yes" : "No";
            newRow["GroupBy"] = criteria.GroupBy;
            newRow["SortBy"] = criteria.SortBy;

            // Only a From-To date filter gives real bounds. An empty or null From becomes
            // DateTime.MinValue and an empty or null To becomes DateTime.MaxValue, and any other
            // filter type gets the full MinValue to MaxValue range. The ToString length test also
            // catches values that print as an empty string.
            if (criteria.DateFilter.Type == FilterType.FromTo)
            {
                if (criteria.DateFilter.From == null || criteria.DateFilter.From.ToString().Length == 0)
                    newRow["FromDate"] = DateTime.MinValue;
                else
                    newRow["FromDate"] = (DateTime)criteria.DateFilter.From;
                if (criteria.DateFilter.To == null || criteria.DateFilter.To.ToString().Length == 0)
                    newRow["ToDate"] = DateTime.MaxValue;
                else
                    newRow["ToDate"] = (DateTime)criteria.DateFilter.To;
            }
            else
            {
                newRow["FromDate"] = DateTime.MinValue;
                newRow["ToDate"] = DateTime.MaxValue;
            }
            newRow["DocumentFilterTypeString"] = criteria.DocumentFilter.ToFilterTypeString();
            newRow["CreditorFilterTypeString"] = criteria.CreditorFilter.ToFilterTypeString();
            newRow["CreditorTypeFilterTypeString"] = criteria.CreditorTypeFilter.ToFilterTypeString();
            newRow["PurchaseAgentFilterTypeString"] = criteria.AgentFilter.ToFilterTypeString();
            newRow["CurrencyFilterTypeString"] = criteria.CurrencyFilter.ToFilterTypeString();
            newRow["AreaFilterTypeString"] = criteria.AreaFilter.ToFilterTypeString();
            newRow["PurchaseLocationFilterTypeString"] = criteria.PurchaseLocationFilter.ToFilterTypeString();

            // All and Cancelled are matched explicitly. Every other value, UnCancelled included,
            // is shown as "Show Uncancelled".
            if (criteria.IsPrintCancelled == CancelledDocumentOption.All)
                newRow["CancelledStatus"] = "Show All";
            else if (criteria.IsPrintCancelled == CancelledDocumentOption.Cancelled)
                newRow["CancelledStatus"] = "Show Cancelled";
            else
                newRow["CancelledStatus"] = "Show Uncancelled";

            reportOption.Rows.Add(newRow);

            dsReport.Tables.Add(reportOption);

            // The advanced criteria table is added only when advanced criteria are given; the
            // designer path always passes a new, empty criteria object.
            if (advancedCriteria != null)
            {
                dsReport.Tables.Add(advancedCriteria.BuildSearchCriteriaTable());
            }

            // The relation is built after the option tables are added. Lookups go by table name,
            // and Tables[0] is still the master because it was added first.
            DataRelation relation1 = new DataRelation("MasterDetailRelation", dsReport.Tables[MasterTableName].Columns["DocKey"],
                dsReport.Tables[DetailTableName].Columns["DocKey"], false);
            dsReport.Relations.Add(relation1);

            dsReport.Tables[0].Columns.Add("TotalQty", Type.GetType("System.Decimal"));
            foreach (DataRow masterTable in dsReport.Tables[0].Rows)
            {
                decimal qty = 0;
                foreach (DataRow childTable in masterTable.GetChildRows(relation1))
                {
                    qty = qty + Convert.ToDecimal(childTable["Qty"]);
                }
                masterTable["TotalQty"] = qty;
            }

            dsReport.AddDefaultTables();

            return dsReport;
        }

        /// <summary>
        /// Listing data for the documents in docKeys. The criteria drive both the SQL sort and
        /// group columns and the Report Option row.
        /// </summary>
        public object GetDocumentListingReportDataSource(string docKeys, SupplierConsignmentReportingCriteria criteria,
            AdvancedSupplierConsignmentCriteria advancedCriteria)
        {
            DataSet dsReportData = LoadDocumentListingReportData(docKeys, criteria);
            return PreparingDocumentListingReportDataSet(dsReportData, criteria, ListingStyleReportType, advancedCriteria);
        }

        /// <summary>
        /// Designer sample for the listing layout: a fixed sample query, this criteria for the
        /// option row, and an empty advanced criteria table so the layout can bind to it.
        /// </summary>
        public object GetDocumentListingReportDesignerDataSource(SupplierConsignmentReportingCriteria criteria)
        {
            DataSet dsReportData = LoadDocumentListingReportDesignerData();
            return PreparingDocumentListingReportDataSet(dsReportData, criteria, ListingStyleReportType,
                new AdvancedSupplierConsignmentCriteria(myDBSetting));
        }

        /// <summary>
        /// Loads with the listing loader, so master rows carry SortID and Group columns as the
        /// criteria choose. It then uses the per-document preparation, which adds no Report Option
        /// table.
        /// </summary>
        public object GetReportDataSource(string dockeys, SupplierConsignmentReportingCriteria criteria)
        {
            DataSet dsReportData = LoadDocumentListingReportData(dockeys, criteria);
            return PreparingReportDataSet(dsReportData);
        }

    #region SQL

        /// <summary>
        /// SQL Server version. All SQL is built as text and the values are passed as SqlParameters
        /// on the command.
        /// </summary>
        public class SupplierConsignmentListingReportSQL : SupplierConsignmentListingReport
        {
            internal SupplierConsignmentListingReportSQL(DBSetting dbSetting)
                : base(dbSetting)
            {
            }

            /// <summary>
            /// Runs the quick search against the purchase SQL built from columnName. The Creditor
            /// join is asked for only when a creditor type or area filter is active, since those
            /// filters need creditor columns.
            /// </summary>
            public override void DocumentListingBasicSearch(SupplierConsignmentReportingCriteria criteria, string columnName,
                DataTable resultDataTable, string checkEditColumnName)
            {
                bool isJoinCreditor = false;
                if (criteria.CreditorTypeFilter.Type != FilterType.All || criteria.AreaFilter.Type != FilterType.All)
                {
                    isJoinCreditor = true;
                }

                String sSQL = this.BuildPurchaseSQLFromCommaSeparatedString(columnName, isJoinCreditor);
                SqlConnection myConnection = new SqlConnection( myDBSetting.ConnectionString) ;

				string strWhere;
                try
                {
                    SqlCommand cmd = new SqlCommand();
					cmd.Connection = myConnection;

                    // GetWhereSQL gets the same command that later runs the query. An empty result
                    // becomes "(1=1)", so the agent clause below can always be joined with AND.
                    strWhere = GetWhereSQL(criteria, cmd);
                    if (strWhere == String.Empty)
                        sSQL += " Where (1=1)";
                    else
                        sSQL += String.Format(" WHERE {0}", strWhere);

                    string salesAgentSQL = myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(cmd, "SupplierCSGN.PurchaseAgent");

                    //The user which not admin and manager only allow to access the data that related to the purchase agent to himself
                    if (salesAgentSQL != string.Empty)
                    {
                        sSQL += " AND " + salesAgentSQL;
                    }

                    // The search timeout comes from the general settings, not the command's
                    // default.
                    cmd.CommandText = sSQL;
                    cmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;

                    SqlDataAdapter DataAdapter = new SqlDataAdapter(cmd);

                    long[] selectedDocKeys = null;
                    // Without KeepSearchResult the grid is emptied first. With it, the DocKeys of
                    // rows checked in checkEditColumnName are saved before Fill so their check
                    // marks can be set again afterwards. This happens only when a check column is
                    // named and the table has rows.
                    if (!criteria.KeepSearchResult)
                    {
                        resultDataTable.Clear();
                    }
                    else if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
                    {
                        DataRow[] existingSelectedRows = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));
                        selectedDocKeys = new long[existingSelectedRows.Length];

                        for (int i = 0; i < existingSelectedRows.Length; i++)
                        {
                            selectedDocKeys[i] = Convert.ToInt64(existingSelectedRows[i]["DocKey"]);
                        }
                    }
                    // The connection is opened only after the SQL is built, just before Fill; the
                    // finally block closes it on every path.
                    myConnection.Open();
                    DataAdapter.Fill(resultDataTable);

                    // DocKey becomes the primary key only if the table has none yet. Rows.Find
                    // below needs that key, and with a key in place later Fill calls match
                    // returned rows to existing ones by DocKey.
                    if (resultDataTable.PrimaryKey.Length == 0)
                        resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };

                    // DocNo and Date set the view sort. Any other sort option leaves the existing
                    // DefaultView sort as it is.
                    if (criteria.SortBy == ListingSortByOption.DocumentNo)
                    {
                        resultDataTable.DefaultView.Sort = "DocNo";
                    }
                    else if (criteria.SortBy == ListingSortByOption.Date)
                    {
                        resultDataTable.DefaultView.Sort = "DocDate";
                    }
                    // Saved keys that are no longer in the table are skipped, because Find returns
                    // null for them.
                    if (selectedDocKeys != null)
                    {
                        foreach (long docKey in selectedDocKeys)
                        {
                            DataRow dataRow = resultDataTable.Rows.Find(docKey);
                            if (dataRow != null)
                            {
                                dataRow[checkEditColumnName] = true;
                            }
                        }
                    }

                    // The Year and YearMonth columns are added once and then refilled for every
                    // row from DocDate. "yyyy.MM" gives the four-digit year, a dot and a two-digit
                    // month, so a March document ends in ".03".
                    if (resultDataTable.Columns.IndexOf("YearMonth") < 0)
                        resultDataTable.Columns.Add("YearMonth", typeof(string));

                    if (resultDataTable.Columns.IndexOf("Year") < 0)
                        resultDataTable.Columns.Add("Year", typeof(string));

                    foreach (DataRow dr in resultDataTable.Rows)
                    {
                        dr.BeginEdit();
                        dr["YearMonth"] = Convert.ToDateTime(dr["DocDate"]).ToString("yyyy.MM");
                        dr["Year"] = Convert.ToDateTime(dr["DocDate"]).ToString("yyyy");
                        dr.EndEdit();
                    }
                }
                catch (SqlException sqlex)
                {
                    DataError.HandleSqlException(sqlex);
                    throw;
                }
                finally
                {
                    myConnection.Close();
                }
            }

            /// <summary>
            /// Advanced search: it selects the columns in columnName for documents whose DocKey is
            /// in a subquery. That subquery joins the header to Creditor, Area and the detail
            /// lines, so the criteria can test creditor, area and line columns.
            /// </summary>
            public override void AdvanceSearch(AdvancedSupplierConsignmentCriteria criteria, string columnName,
                DataTable resultDataTable, string checkEditColumnName)
            {

                string sSQL = this.BuildPurchaseSQLFromCommaSeparatedString(columnName, false);
                string sCriteriaSQL = "";

                SqlConnection myConnection = new SqlConnection( myDBSetting.ConnectionString) ;

                try
                {
                    SqlCommand cmd = new SqlCommand();
					cmd.Connection = myConnection;
                    // BuildSQL and the agent filter both receive cmd, the command that will run
                    // the final statement.
                    sCriteriaSQL = criteria.BuildSQL(cmd);

                    string salesAgentSQL = myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(cmd, "SupplierCSGN.PurchaseAgent");

                    // The subquery can return a DocKey once per matching detail line, but the IN
                    // test still selects each document once. With empty criteria the subquery has
                    // no WHERE, so it matches every document.
                    if (sCriteriaSQL != String.Empty)
                    {
                        sSQL += String.Format(" WHERE SupplierCSGN.DocKey IN (Select A.DocKey " +
                                              "From SupplierCSGN A " +
                                              "LEFT OUTER JOIN Creditor ON (A.CreditorCode=Creditor.AccNo) " +
                                              "LEFT OUTER JOIN Area ON (Creditor.AreaCode=Area.AreaCode) " +
                                              "LEFT OUTER JOIN SupplierCSGNDTL B ON (A.DocKey = B.DocKey) " +
                                              "WHERE {1})",
                                              columnName, sCriteriaSQL);
                    }
                    else
                    {
                        sSQL += String.Format(" WHERE SupplierCSGN.DocKey IN (Select A.DocKey " +
                                              "From SupplierCSGN A " +
                                              "LEFT OUTER JOIN Creditor ON (A.CreditorCode=Creditor.AccNo) " +
                                              "LEFT OUTER JOIN Area ON (Creditor.AreaCode=Area.AreaCode) " +
                                              "LEFT OUTER JOIN SupplierCSGNDTL B ON (A.DocKey = B.DocKey))",
                                              columnName);
                    }
                    //The user which not admin and manager only allow to access the data that related to the purchase agent to himself
                    if (salesAgentSQL != string.Empty)
                    {
                        sSQL += " AND " + salesAgentSQL;
                    }

                    // Unlike the basic search, this path sets no view sort and adds no Year or
                    // YearMonth columns.
                    cmd.CommandText = sSQL;
                    cmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;

                    SqlDataAdapter DataAdapter = new SqlDataAdapter(cmd);

                    long[] selectedDocKeys = null;
                    // The search result is kept, and checked rows are brought back, the same way
                    // as in the basic search.
                    if (!criteria.KeepSearchResult)
                    {
                        resultDataTable.Clear();
                    }
                    else if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
                    {
                        DataRow[] existingSelectedRows = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));
                        selectedDocKeys = new long[existingSelectedRows.Length];

                        for (int i = 0; i < existingSelectedRows.Length; i++)
                        {
                            selectedDocKeys[i] = Convert.ToInt64(existingSelectedRows[i]["DocKey"]);
                        }
                    }
                    myConnection.Open();
                    DataAdapter.Fill(resultDataTable);

                    if (resultDataTable.PrimaryKey.Length == 0)
                        resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };

                    if (selectedDocKeys != null)
                    {
                        foreach (long docKey in selectedDocKeys)
                        {
                            DataRow dataRow = resultDataTable.Rows.Find(docKey);
                            if (dataRow != null)
                            {
                                dataRow[checkEditColumnName] = true;
                            }
                        }
                    }


                }
                catch (SqlException sqlex)
                {
                    DataError.HandleSqlException(sqlex);
                    throw;
                }
                finally
                {
                    myConnection.Close();
                }
            }

            /// <summary>
            /// Fills the designer sample with the master query first and the detail query second,
            /// on one open connection. The preparation step depends on that table order.
            /// </summary>
            protected override DataSet LoadDesignReportData()
            {
                SqlConnection myConnection = new SqlConnection( myDBSetting.ConnectionString) ;
                try
                {
                    DataSet dsReportData = new DataSet();
                    myConnection.Open();
                    SqlDataAdapter queryMaster = new SqlDataAdapter(new SqlCommand(LoadDesignReportMasterDataSQL, myConnection));
                    queryMaster.Fill(dsReportData, MasterTableName);
                    SqlDataAdapter queryDetail = new SqlDataAdapter(new SqlCommand(LoadDesignReportDetailDataSQL, myConnection));
                    queryDetail.Fill(dsReportData, DetailTableName);

                    return dsReportData;
                }
                catch (SqlException sqlex)
                {
                    DataError.HandleSqlException(sqlex);
                    throw;
                }
                finally
                {
                    // The connection is closed and disposed whether the fills succeed or throw.
                    myConnection.Close();
                    myConnection.Dispose();
                }
            }

            /// <summary>
            /// Loads one document. The detail query left-joins ItemPrice on the creditor, item code
            /// and UOM to add SupplierItemCode and Ref. Lines with no matching price row still
            /// appear, with nulls in those two columns.
            /// </summary>
            protected override DataSet LoadReportData(long docKey)
            {
                String masterSQL = "SELECT * FROM vSupplierConsignment WHERE DocKey=@DocKey";
                String detailSQL = " SELECT A.*, C.SuppCustItemCode as SupplierItemCode, C.Ref " +
                    " FROM " +
                    " vSupplierConsignmentDetail A INNER JOIN vSupplierConsignment B " +
                    " ON A.DocKey = B.DocKey" +
                    " Left Outer Join ItemPrice C " +
                    " ON (B.CreditorCode = C.AccNo AND A.ItemCode = C.ItemCode AND A.UOM = C.UOM) " +
                    " WHERE (A.DocKey = @DocKey)" +
                    " ORDER BY A.Seq";
                DataSet dsReportData = new DataSet();
                myDBSetting.LoadDataSet(dsReportData, MasterTableName, masterSQL, false, new SqlParameter("@DocKey", docKey));
                myDBSetting.LoadDataSet(dsReportData, DetailTableName, detailSQL, false, new SqlParameter("@DocKey", docKey));
                return dsReportData;
            }

            /// <summary>
            /// Designer sample for the listing: up to 100 documents, with the placeholders filled
            /// by a date SortID and a creditor-code grouping, so the layout sees the same columns a
            /// real listing has.
            /// </summary>
            protected override DataSet LoadDocumentListingReportDesignerData()
            {
                String masterSQL = "SELECT TOP 100 * {0} {1} FROM vSupplierConsignment";
                String detailSQL = " SELECT A.*, C.SuppCustItemCode as SupplierItemCode, C.Ref " +
                    " FROM " +
                    " vSupplierConsignmentDetail A INNER JOIN vSupplierConsignment B " +
                    " ON A.DocKey = B.DocKey" +
                    " Left Outer Join ItemPrice C " +
                    " ON (B.CreditorCode = C.AccNo AND A.ItemCode = C.ItemCode AND A.UOM = C.UOM) " +
                    " WHERE A.DocKey IN (SELECT TOP 100 DocKey FROM vSupplierConsignment)" +
                    " ORDER BY A.DocKey, A.Seq";
                // Style 112 gives yyyymmdd, so the SortID text sorts in date order.
                String mastersql1 = ", convert(nvarchar(10),vSupplierConsignment.DocDate,112) AS SortID ";
                String mastersql2 = ",vSupplierConsignment.CreditorCode AS GroupID, 'Creditor Code' AS GroupIDName, " +
                              "vSupplierConsignment.CreditorCode AS GroupIDDisplay, " +
                              "vSupplierConsignment.CreditorName AS GroupIDDescription ";

                masterSQL = string.Format(masterSQL, mastersql1, mastersql2);

                DataSet dsReportData = new DataSet();
                myDBSetting.LoadDataSet(dsReportData, MasterTableName, masterSQL, false);
                myDBSetting.LoadDataSet(dsReportData, DetailTableName, detailSQL, false);
                return dsReportData;
            }

            protected override DataSet LoadDocumentListingReportData(string docKeys, SupplierConsignmentReportingCriteria criteria)
            {
                String masterSQL = "SELECT * {0} {1} FROM vSupplierConsignment WHERE DocKey IN (SELECT * FROM LIST(@DocKeyList))";
                String detailSQL = " SELECT A.*, C.SuppCustItemCode as SupplierItemCode, C.Ref " +
                    " FROM " +
                    " vSupplierConsignmentDetail A INNER JOIN vSupplierConsignment B " +
                    " ON A.DocKey = B.DocKey" +
                    " Left Outer Join ItemPrice C " +
                    " ON (B.CreditorCode = C.AccNo AND A.ItemCode = C.ItemCode AND A.UOM = C.UOM) " +
                    " WHERE A.DocKey IN (SELECT * FROM LIST(@DocKeyList))" +
                    " ORDER BY A.Seq";
                // Both placeholders start empty. If SortBy is neither DocumentNo nor Date, no
                // SortID column is selected, and if GroupBy matches none of the options below, no
                // Group columns are selected.
                String sortBySQL1 = "";
                String sortBySQL2 = "";

                if (criteria.SortBy == ListingSortByOption.DocumentNo)
                {
                    sortBySQL1 = ",vSupplierConsignment.DocNo AS SortID";
                }
                else if (criteria.SortBy == ListingSortByOption.Date)
                {
                    sortBySQL1 = ", convert(nvarchar(10),vSupplierConsignment.DocDate,112) AS SortID ";
                }

                // Each grouping gives the same four columns: GroupID to group on, GroupIDName as a
                // fixed label, GroupIDDisplay and GroupIDDescription. None gives empty strings, so
                // the columns still exist.
                if (criteria.GroupBy == SupplierConsignmentListingGroupByOption.None)
                {
                    sortBySQL2 = ",'' AS GroupID, '' AS GroupIDName, " +
                                 "'' AS GroupIDDisplay, '' AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == SupplierConsignmentListingGroupByOption.CreditorCode)
                {
                    sortBySQL2 = ",vSupplierConsignment.CreditorCode AS GroupID, " +
                                 "'Creditor Code' AS GroupIDName, " +
                                 "vSupplierConsignment.CreditorCode AS GroupIDDisplay, " +
                                 "vSupplierConsignment.CreditorName AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == SupplierConsignmentListingGroupByOption.CreditorType)
                {
                    sortBySQL2 = ",vSupplierConsignment.CreditorType AS GroupID, " +
                                 "'Creditor Type' AS GroupIDName, " +
                                 "vSupplierConsignment.CreditorType AS GroupIDDisplay, " +
                                 "vSupplierConsignment.CreditorTypeDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == SupplierConsignmentListingGroupByOption.Agent)
                {
                    sortBySQL2 = ",vSupplierConsignment.PurchaseAgent AS GroupID, " +
                                 "'Purchase Agent' AS GroupIDName, " +
                                 "vSupplierConsignment.PurchaseAgent AS GroupIDDisplay, " +
                                 "vSupplierConsignment.PurchaseAgentDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == SupplierConsignmentListingGroupByOption.Area)
                {
                    sortBySQL2 = ",vSupplierConsignment.CreditorAreaCode AS GroupID, " +
                                 "'Area Code' AS GroupIDName, " +
                                 "vSupplierConsignment.CreditorAreaCode AS GroupIDDisplay, " +
                                 "vSupplierConsignment.CreditorAreaDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == SupplierConsignmentListingGroupByOption.PurchaseLocation)
                {
                    sortBySQL2 = ",vSupplierConsignment.PurchaseLocation AS GroupID, " +
                                 "'Purchase Location' AS GroupIDName, " +
                                 "vSupplierConsignment.PurchaseLocation AS GroupIDDisplay, " +
                                 "vSupplierConsignment.PurchaseLocation AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == SupplierConsignmentListingGroupByOption.Date)
                {
                    // Date grouping: GroupID is yyyymmdd. GroupIDDisplay pads day and month to two
                    // digits and joins them with the year, so day 7 of month 3 gives "0703"
                    // followed by the year. GroupIDDescription puts the same parts in "Group By
                    // dd/mm/yyyy" form.
                    sortBySQL2 = ",convert(nvarchar(10),vSupplierConsignment.DocDate,112) AS GroupID, " +
                                   "'Date' AS GroupIDName, " +
                                   "(case when (day(vSupplierConsignment.DocDate) < 10) then '0' + cast(day(vSupplierConsignment.DocDate) as varchar(2)) else cast(day(vSupplierConsignment.DocDate) as varchar(2))end " +
                                   " + case when (month(vSupplierConsignment.DocDate) < 10) then '0' + cast(month(vSupplierConsignment.DocDate) as varchar(2)) else cast(month(vSupplierConsignment.DocDate) as varchar(2)) end " +
                                   " + cast(year(vSupplierConsignment.DocDate) as varchar(4))) AS GroupIDDisplay, " +
                                   "'Group By ' + (case when (day(vSupplierConsignment.DocDate) < 10) then '0' + cast(day(vSupplierConsignment.DocDate) as varchar(2)) else cast(day(vSupplierConsignment.DocDate) as varchar(2))end +'/'+ " +
                                   " case when (month(vSupplierConsignment.DocDate) < 10) then '0' + cast(month(vSupplierConsignment.DocDate) as varchar(2)) else cast(month(vSupplierConsignment.DocDate) as varchar(2)) end +'/'+ " +
                                   " cast(year(vSupplierConsignment.DocDate) as varchar(4))) As GroupIDDescription ";
                }
                else if (criteria.GroupBy == SupplierConsignmentListingGroupByOption.Month)
                {
                    // Month grouping: style 112 cut to six characters gives yyyymm as GroupID, and
                    // the display is the month name followed by the year.
                    sortBySQL2 = ",convert(nvarchar(6),vSupplierConsignment.DocDate,112) AS GroupID, " +
                                 "'Month' AS GroupIDName, " +
                                 "DateName(mm,vSupplierConsignment.DocDate) + ' '+ cast(year(vSupplierConsignment.DocDate) as varchar(4)) AS GroupIDDisplay, " +
                                 "'Group By ' + DateName(mm,vSupplierConsignment.DocDate) + ' '+ cast(year(vSupplierConsignment.DocDate) as varchar(4)) AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == SupplierConsignmentListingGroupByOption.Year)
                {
                    // Year grouping: style 112 cut to four characters gives the year, which is
                    // used as both GroupID and display.
                    sortBySQL2 = ",convert(nvarchar(4),vSupplierConsignment.DocDate,112) AS GroupID, " +
                                 "'Year' AS GroupIDName, " +
                                 "convert(nvarchar(4),vSupplierConsignment.DocDate,112) AS GroupIDDisplay, " +
                                 "'Group By ' + convert(nvarchar(4),vSupplierConsignment.DocDate,112) AS GroupIDDescription ";
                }

                // Only the master query is formatted. The detail query is the same for every sort
                // and grouping and is ordered by Seq alone.
                masterSQL = string.Format(masterSQL, sortBySQL1, sortBySQL2);

                DataSet dsReportData = new DataSet();
                myDBSetting.LoadDataSet(dsReportData, MasterTableName, masterSQL, false, new SqlParameter("@DocKeyList", docKeys));
                myDBSetting.LoadDataSet(dsReportData, DetailTableName, detailSQL, false, new SqlParameter("@DocKeyList", docKeys));
                return dsReportData;
            }

            /// <summary>
            /// Joins the search-criteria SQL with a cancelled-status test on
            /// SupplierCSGN.Cancelled: 'T' for Cancelled and 'F' for UnCancelled. Any other option
            /// adds nothing. The result has no leading WHERE and can be empty, which the basic
            /// search replaces with "(1=1)".
            /// </summary>
            protected string GetWhereSQL(SupplierConsignmentReportingCriteria reportingCriteria, SqlCommand cmd)
            {
                string retStr = "";


                string strCriteriaWhere = reportingCriteria.GetSearchCriteria().BuildSQL(cmd);
                if (strCriteriaWhere.Length > 0)
                {
                    retStr = strCriteriaWhere;
                }

                if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.Cancelled)
                {
                    if (retStr.Length > 0)
                        retStr += " And SupplierCSGN.Cancelled = 'T' ";
                    else
                        retStr = " SupplierCSGN.Cancelled = 'T' ";
                }
                else if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.UnCancelled)
                {
                    if (retStr.Length > 0)
                        retStr += " And SupplierCSGN.Cancelled = 'F' ";
                    else
                        retStr = " SupplierCSGN.Cancelled = 'F' ";
                }
                return retStr;
            }
        }
  #endregion
    }
}
