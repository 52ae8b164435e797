/*
 * Builds the data sets behind AP invoice reports and runs the searches that pick which invoices go
 * into them. A base class holds the saved report option, the connection setting and the last
 * criteria, and turns loaded tables into a DocumentReportDataSet with master-detail and GL
 * relations. Its virtual loaders are filled in by a SQL Server subclass that the Create factory
 * returns. Searches fill a caller-owned DataTable, and the DocKeys chosen there come back as a
 * comma-separated string to the listing loader. That loader reads master, detail, GL detail and GL
 * summary tables, then folds each debit/credit pair into a one-sided amount.
 */
using System;
using System.Globalization;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.TelroNex.ARAP.APInvoice;
using CYDETOR.TelroNex.Report;
using CYDETOR.Data;
using CYDETOR.TelroNex.GL.JournalOfTransaction;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.ARAP.APInvoice
{

    /// <summary>
    /// Base of the report commands; instances come only from Create, because the constructor is
    /// internal, and the virtual loaders here return null or do nothing until the SQL subclass
    /// overrides them.
    /// </summary>
    public class APInvoiceReportCommand
    {
        #region Declaration Constant Value
        /// <summary>
        /// Data name given to listing data sets, both for real listings and for the designer
        /// preview.
        /// </summary>
        public const string ListingStyleReportType = "AP Invoice Listing";

        protected const string LoadDocumentListingReportMasterDataSQL =
            "SELECT * {0} {1} FROM vAPInvoice WHERE DocKey IN (SELECT * FROM LIST('{2}')) ";

        /// <summary>
        /// {0} is the same normalized DocKey list as in the master query, so detail rows match the
        /// master rows, ordered by Seq.
        /// </summary>
        protected const string LoadDocumentListingReportDetailDataSQL =
            "SELECT * FROM vAPInvoiceDetail WHERE DocKey IN (SELECT * FROM LIST('{0}')) ORDER BY Seq";


        /// <summary>
        /// Used by the basic search only when the filter builder produced a WHERE clause; {0} is
        /// the rewritten column list and {1} that clause.
        /// </summary>
        protected const string DocumentStyleReportingBasicSearchSQL =
            " SELECT {0} FROM APInvoice LEFT OUTER JOIN Creditor ON (APInvoice.CreditorCode=Creditor.AccNo) " +
            " LEFT OUTER JOIN Area ON (Creditor.AreaCode = Area.AreaCode) WHERE {1}";

        #endregion

        protected static string myColumnName;


        /// <summary>
        /// Last criteria passed to a public entry point; the SQL loaders read its show flags for
        /// the GL detail query and its ShowControlAccount flag, so it must be set before loading.
        /// </summary>
        protected APInvoiceReportingCriteria myCriteria = new APInvoiceReportingCriteria();

        /// <summary>
        /// Names that LoadListingReportData gives the filled tables and that the preparing methods
        /// look up to build the relations.
        /// </summary>
        protected const string MasterTableName = "Master";
        protected const string DetailTableName = "Detail";
        protected const string GLDetailTableName = "GLDetail";
        protected const string GLSummaryTableName = "GLSummary";


        /// <summary>
        /// Set by Create after construction; every query opens its own connection from its
        /// ConnectionString.
        /// </summary>
        protected CYDETOR.Data.DBSetting myDBSetting;
        protected Form myInvokeFormOwner;

        protected SqlDataAdapter sqlDataAdapter1;
        protected SqlDataAdapter sqlDataAdapter2;

        private BasicReportOption myReportOption;

        protected DataTable myDocumentListingDataTable;

        /// <summary>
        /// Loads the saved option from the user setting file and falls back to a new default option
        /// if loading throws or yields null.
        /// </summary>
        internal APInvoiceReportCommand()
        {
            myInvokeFormOwner = null;
            try
            {
                // Any exception here is swallowed, so a missing or unreadable setting file never
                // stops the command from being built.
                myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("APInvoiceReportOption.setting");
            }
            catch
            {
            }

            if (myReportOption == null)
                myReportOption = new BasicReportOption();
        }

        //==========Factory Method======================
        public static APInvoiceReportCommand Create(CYDETOR.Data.DBSetting dbSetting)
        {
            // Only the SQL server type is supported; any other type throws ArgumentException with
            // a localized message before a command exists.
            APInvoiceReportCommand result;
            if (dbSetting.ServerType == CYDETOR.Data.DBServerType.SQL)
            {
                result = new APInvoiceReportCommandSQL();
            }
            else
                throw new ArgumentException(Localization.Localizer.GetString(ARAPStringId.ErrorMsg_InvalidServerType, dbSetting.ServerType));

            result.myDBSetting = dbSetting;
            return result;
        }

        /// <summary>
        /// Writes the current option back to the same setting file the constructor reads, so edits
        /// made through ReportOption last until the next session.
        /// </summary>
        public void SaveReportOption()
        {
            PersistenceUtil.SaveUserSetting(this.myReportOption, "APInvoiceReportOption.setting");
        }

        public BasicReportOption ReportOption
        {
            get
            {
                return this.myReportOption;
            }
        }

        public CYDETOR.Data.DBSetting DBSetting
        {
            get
            {
                return myDBSetting;
            }
        }

        /// <summary>
        /// No-op in the base; the SQL subclass fills resultDataTable with the matching invoices.
        /// </summary>
        public virtual void DocumentListingBasicSearch(APInvoiceReportingCriteria criteria, string columnName, System.Data.DataTable resultDataTable, string checkEditColumnName)
        { }

        public virtual void AdvanceSearch(APInvoiceAdvanceCriteria criteria, string columnName, System.Data.DataTable resultDataTable, string checkEditColumnName)
        { }

        /// <summary>
        /// Returns null in the base, and PreparingReportDataSet then fails on it, so only the
        /// overriding subclass can back the designer path.
        /// </summary>
        protected virtual DataSet LoadDesignerReportData()
        { return null; }

        protected virtual DataSet LoadReportData(Int64 docKey)
        { return null; }

        /// <summary>
        /// Builds the document-style data set from the first three tables of the loaded set
        /// (master, detail, GL detail); the GL summary table that the SQL loader also returns is
        /// not copied.
        /// </summary>
        private DocumentReportDataSet PreparingReportDataSet(DataSet dsReportData)
        {
            //Document Report
            DocumentReportDataSet result = new DocumentReportDataSet(myDBSetting, "AP Invoice", "AP Invoice Master", "AP Invoice Detail");
            // Tables are copied because a DataTable can belong to only one DataSet, and the loaded
            // set still owns the originals.
            result.Tables.Add(dsReportData.Tables[0].Copy());
            result.Tables.Add(dsReportData.Tables[1].Copy());
            result.Tables.Add(dsReportData.Tables[2].Copy());

            DataRelation dataRelation;
            // The last argument false stops the relation from creating unique or foreign key
            // constraints, so detail or GL rows without a matching master row do not raise errors.
            dataRelation = new DataRelation("MasterDetailRelation", result.Tables[MasterTableName].Columns["DocKey"],
                                                                                         result.Tables[DetailTableName].Columns["DocKey"], false);
            result.Relations.Add(dataRelation);

            DataRelation glDetailRelation;
            // GL rows are tied to their invoice through SourceKey, which holds the invoice DocKey.
            glDetailRelation = new DataRelation(GLDetailTableName, result.Tables[MasterTableName].Columns["DocKey"],
                                                                                         result.Tables[GLDetailTableName].Columns["SourceKey"], false);
            result.Relations.Add(glDetailRelation);

            // Called after the relations are in place, so the extra tables it adds come after the
            // report tables.
            result.AddDefaultTables();
            return result;
        }

        /// <summary>
        /// Designer entry point: loads the sample data and shapes it like a single-document report.
        /// </summary>
        public object GetReportDesignerDataSource()
        {
            DataSet dsDesign = this.LoadDesignerReportData();
            return (object)PreparingReportDataSet(dsDesign);
        }

        /// <summary>
        /// Loads one invoice, through the listing loader with no criteria, and shapes it as a
        /// document report.
        /// </summary>
        public object GetReportDataSource(Int64 docKey)
        {
            DataSet dsReportData = this.LoadReportData(docKey);
            return (object)PreparingReportDataSet(dsReportData);
        }


        /// <summary>
        /// Stores criteria first because the loader reads the show flags from myCriteria, not from
        /// its parameter, when building the GL detail query.
        /// </summary>
        public object GetReportDataSource(string dockeys, APInvoiceReportingCriteria criteria)
        {
            myCriteria = criteria;
            DataSet dsReportData = this.LoadDocumentListingReportData(dockeys, criteria);
            return (object)PreparingReportDataSet(dsReportData);
        }

        /// <summary>
        /// Empty body: calling it prints nothing and has no effect.
        /// </summary>
        public void PrintReport(CYDETOR.TelroNex.SearchFilter.SearchCriteria criteria)
        {
        }

        #region Loading Listing Report Data

        /// <summary>
        /// Moves the four loaded tables into a listing data set and adds a one-row Report Option
        /// table that describes the filters and layout to the report.
        /// </summary>
        private DocumentReportDataSet PreparingDocumentListingReportDataSet(DataSet dsReportData,
                                                                            APInvoiceReportingCriteria criteria, string dataName)
        {
            DocumentReportDataSet result = new DocumentReportDataSet(myDBSetting, dataName, "AP Invoice Master", "AP Invoice Detail");

            // Each table is removed from dsReportData before it is added, since a table still
            // owned by another DataSet cannot be added; after each removal the next table moves to
            // index 0, so order Master, Detail, GLDetail, GLSummary is kept.
            DataTable dtMaster = dsReportData.Tables[0];
            dsReportData.Tables.Remove(dtMaster);
            result.Tables.Add(dtMaster);

            DataTable dtDetail = dsReportData.Tables[0];
            dsReportData.Tables.Remove(dtDetail);
            result.Tables.Add(dtDetail);

            DataTable dtGLDetial = dsReportData.Tables[0];
            dsReportData.Tables.Remove(dtGLDetial);
            result.Tables.Add(dtGLDetial);

            DataTable dtGLSummary = dsReportData.Tables[0];
            dsReportData.Tables.Remove(dtGLSummary);
            result.Tables.Add(dtGLSummary);

            // Columns are typed string except the two dates; the Yes/No flags are stored as text
            // for the report to show.
            DataTable dtReportOption = new DataTable("Report Option");
            dtReportOption.Columns.Add("Criteria", typeof(string));
            dtReportOption.Columns.Add("ShowCriteria", typeof(string));
            dtReportOption.Columns.Add("GroupBy", typeof(string));
            dtReportOption.Columns.Add("SortBy", typeof(string));
            dtReportOption.Columns.Add("ShowTransactionDescription", typeof(string));
            dtReportOption.Columns.Add("ShowProject", typeof(string));
            dtReportOption.Columns.Add("ShowDepartment", typeof(string));
            dtReportOption.Columns.Add("FromDate", typeof(DateTime));
            dtReportOption.Columns.Add("ToDate", typeof(DateTime));

            // With criteria, the Criteria column joins every readable line with a newline, so
            // three lines give "a\nb\nc\n" with a trailing newline.
            if (criteria != null)
            {
                DataRow row = dtReportOption.NewRow();
                string criteriaText = "";

                foreach (string readableText in criteria.ReadableTextArray)
                {
                    criteriaText += readableText + "\n";
                }

                row["Criteria"] = criteriaText;
                row["ShowCriteria"] = criteria.IsShowCriteria ? "Yes" : "No";
                row["GroupBy"] = criteria.GroupBy;
                row["SortBy"] = criteria.SortBy;
                row["ShowTransactionDescription"] = criteria.IsShowTransactionDescription ? "Yes" : "No";
                row["ShowProject"] = criteria.IsShowProject ? "Yes" : "No";
                row["ShowDepartment"] = criteria.IsShowDepartment ? "Yes" : "No";
                row["FromDate"] = criteria.FromDate;
                row["ToDate"] = criteria.ToDate;

                dtReportOption.Rows.Add(row);
            }
            else
            {
                // Without criteria a fixed default row is added; FromDate and ToDate are left as
                // DBNull.
                DataRow row = dtReportOption.NewRow();
                row["Criteria"] = "Default criteria";
                row["ShowCriteria"] = "Yes";
                row["GroupBy"] = "Creditor Code";
                row["SortBy"] = "Date";
                row["ShowTransactionDescription"] = "No";
                row["ShowProject"] = "No";
                row["ShowDepartment"] = "No";
                dtReportOption.Rows.Add(row);
            }

            result.Tables.Add(dtReportOption);

            // Same relations as the document data set, also without constraints.
            DataRelation dataRelation;
            dataRelation = new DataRelation("MasterDetailRelation", result.Tables[MasterTableName].Columns["DocKey"],
                                                                                         result.Tables[DetailTableName].Columns["DocKey"], false);
            result.Relations.Add(dataRelation);

            DataRelation glDetailRelation;
            glDetailRelation = new DataRelation(GLDetailTableName, result.Tables[MasterTableName].Columns["DocKey"],
                                                                                         result.Tables[GLDetailTableName].Columns["sourceKey"], false);
            result.Relations.Add(glDetailRelation);

            result.AddDefaultTables();
            return result;
        }

        /// <summary>
        /// Listing entry point for the DocKeys picked in a search; criteria is stored first so the
        /// loader sees its show flags.
        /// </summary>
        public object GetDocumentListingReportDataSource(string docKeys, APInvoiceReportingCriteria criteria)
        {
            myCriteria = criteria;
            DataSet dsReportData = this.LoadDocumentListingReportData(docKeys, criteria);
            return (object)PreparingDocumentListingReportDataSet(dsReportData, criteria, ListingStyleReportType);
        }

        /// <summary>
        /// Designer preview of the listing, loading sample data; a null criteria gives the default
        /// Report Option row.
        /// </summary>
        public object GetDocumentListingReportDesignerDataSource(APInvoiceReportingCriteria criteria)
        {
            myCriteria = criteria;
            DataSet dsReportData = this.LoadDocumentListingReportDesignerData();
            return (object)PreparingDocumentListingReportDataSet(dsReportData, criteria, ListingStyleReportType);
        }

        /// <summary>
        /// Returns null in the base; the SQL subclass returns four tables, Master, Detail, GLDetail
        /// and GLSummary, in that order.
        /// </summary>
        protected virtual DataSet LoadDocumentListingReportData(string docKeys, APInvoiceReportingCriteria criteria)
        {
            return null;
        }

        protected virtual DataSet LoadDocumentListingReportDesignerData()
        { return null; }


        protected delegate void OnUpdateRowOtherDataTablesDelegate(System.Data.DataTable datatable, System.Data.DataTable dataTableSource);
        #endregion
    }

    /// <summary>
    /// SQL Server version of the command: builds SQL text with parameters or with parsed integer
    /// keys and fills tables through SqlDataAdapter.
    /// </summary>
    public class APInvoiceReportCommandSQL : APInvoiceReportCommand
    {
        /// <summary>
        /// Joins the seven filters from the reporting criteria into one WHERE fragment without the
        /// WHERE keyword, then adds a condition on APInvoice.Cancelled for two of the cancelled
        /// options; an empty result means no condition.
        /// </summary>
        protected string GetWhereSQL(APInvoiceReportingCriteria reportingCriteria, SqlCommand cmd)
        {
            string whereSQL = "";

            SearchCriteria criteria = new SearchCriteria();

            criteria.AddFilter(reportingCriteria.DateFilter);
            criteria.AddFilter(reportingCriteria.AgentFilter);
            criteria.AddFilter(reportingCriteria.CurrencyFilter);
            criteria.AddFilter(reportingCriteria.CreditorFilter);
            criteria.AddFilter(reportingCriteria.DocumentFilter);
            criteria.AddFilter(reportingCriteria.AreaFilter);
            criteria.AddFilter(reportingCriteria.CreditorTypeFilter);

            // Set before BuildSQL so that call sees it when it combines the seven filters.
            criteria.MatchAll = true;

            // BuildSQL receives the same command that later runs the query, so the fragment it
            // returns is built against that command.
            string strWhere = criteria.BuildSQL(cmd);

            if (strWhere.Length > 0)
                whereSQL = strWhere;

            // Each cancelled condition is joined with And when a filter fragment exists and stands
            // alone otherwise; any other option value adds nothing.
            if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.AllowCancelledDocument)
            {
                if (whereSQL.Length > 0)
                    whereSQL += " And APInvoice.Cancelled = 'F' ";
                else
                    whereSQL = " APInvoice.Cancelled = 'F' ";
            }
            else if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.OnlyCancelledDocument)
            {
                if (whereSQL.Length > 0)
                    whereSQL += " And APInvoice.Cancelled = 'T' ";
                else
                    whereSQL = " APInvoice.Cancelled = 'T' ";
            }

            return whereSQL;
        }

        /// <summary>
        /// Runs the quick search for the listing: rewrites the requested columns to qualified
        /// names, adds filter, agent, user and date conditions, fills resultDataTable keyed on
        /// DocKey, and keeps checked marks when asked to.
        /// </summary>
        public override void DocumentListingBasicSearch(APInvoiceReportingCriteria criteria, string columnName, System.Data.DataTable resultDataTable, string checkEditColumnName)
        {
            // Rewrites the comma-separated column list: "DocNo,CompanyName" becomes
            // "APInvoice.DocNo,Creditor.CompanyName" after the trailing comma is cut.
            string[] splitList = columnName.Split(',');
            columnName = string.Empty;

            for (int i = 0; i < splitList.Length; i++)
            {
                // CompanyName comes from the joined Creditor table; every other name is first
                // matched against the invoice UDF columns.
                if (splitList[i].Trim() == "CompanyName")
                {
                    columnName += splitList[i].Replace(splitList[i], "Creditor." + splitList[i].Trim() + ",");
                }
                else
                {
                    bool udfFlag = false;
                    // A UDF field F is asked for as "APInvoiceF" and is selected as "APInvoice.F
                    // AS APInvoiceF", so the result column keeps the requested name. The UDF list
                    // is fetched again for every column that is not CompanyName.
                    foreach (CYDETOR.TelroNex.UDF.UDFColumn udfc in new CYDETOR.TelroNex.UDF.UDFUtil(myDBSetting).GetUDF("APInvoice"))
                    {
                        if (("APInvoice" + udfc.FieldName) == splitList[i])
                        {
                            columnName += "APInvoice." + udfc.FieldName + " AS APInvoice" + udfc.FieldName + ",";
                            udfFlag = true;
                            break;
                        }
                    }
                    if (!udfFlag)
                    {
                        columnName += splitList[i].Replace(splitList[i], "APInvoice." + splitList[i] + ",");
                    }
                }
            }

            // Each rewritten column ends with a comma, so only the last one has to be removed.
            if (columnName.EndsWith(","))
            {
                columnName = columnName.Remove(columnName.Length - 1, 1);
            }
            columnName = columnName.Trim();

            string strSQL = string.Empty;

            // The connection is closed and disposed in finally whether the fill succeeds or
            // throws.
            SqlConnection con = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                SqlCommand cmd = new SqlCommand();
                // Uses the search timeout from the general setting, separate from the
                // CommandTimeout used for report loading.
                cmd.CommandTimeout = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
                cmd.Connection = con;

                // The WHERE fragment is built before the command text so its SQL can be placed
                // into the query.
                string whereSQL = this.GetWhereSQL(criteria, cmd);
                // The fallback query adds DocKey itself and uses WHERE (1=1), so the AND clauses
                // appended below always follow a valid condition.
                if (whereSQL == string.Empty)
                    strSQL = string.Format("SELECT {0}, DocKey FROM APInvoice LEFT OUTER JOIN Creditor ON (APInvoice.CreditorCode=Creditor.AccNo) WHERE (1=1)", columnName);
                else
                    strSQL = string.Format(DocumentStyleReportingBasicSearchSQL, columnName, whereSQL);

                // Limits rows to the purchase agents this user may see; an empty string means no
                // limit.
                string agentWhereSQL = UserAuthentication.GetOrCreate(myDBSetting).FilterAgent.BuildPurchaseAgentSQL(cmd, "APInvoice.PurchaseAgent");
                if (agentWhereSQL != string.Empty)
                    strSQL = strSQL + " AND " + agentWhereSQL;

                // Per-user row filter for the APInvoice table, appended only when one exists.
                string filterSQl = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "APInvoice");
                if (filterSQl.Length > 0)
                    strSQL = strSQL + " AND " + filterSQl;

                // The date range is always applied, after all other conditions, as parameters
                // added just before the fill.
                strSQL += " AND DocDate >= @FromDate";
                strSQL += " AND DocDate <= @EndDate";

                cmd.CommandText = strSQL;

                SqlDataAdapter da = new SqlDataAdapter(cmd);

                Int64[] waitCheckDocKeys = null;
                // Without KeepSearchResult the table is cleared; with it, the DocKeys of rows
                // whose check column is true are saved first so the marks can be applied again
                // after the fill.
                if (!criteria.KeepSearchResult)
                {
                    resultDataTable.Clear();
                }
                else
                {
                    // An empty check column name means nothing is checked, so no keys are saved.
                    if (checkEditColumnName.Length > 0)
                    {
                        if (resultDataTable != null && resultDataTable.Rows.Count > 0)
                        {
                            System.Data.DataRow[] rows = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));
                            waitCheckDocKeys = new Int64[rows.Length];

                            for (int i = 0; i < rows.Length; i++)
                            {
                                waitCheckDocKeys[i] = CYDETOR.Data.Convert.ToInt64(rows[i]["DocKey"]);
                            }
                        }
                    }
                }

                // Parameters are added after the command text is set and before Fill, which is
                // when the command runs.
                con.Open();
                cmd.Parameters.AddWithValue("@FromDate", criteria.FromDate);
                cmd.Parameters.AddWithValue("@EndDate", criteria.ToDate);
                // Fill merges into whatever rows remain, which happens only when KeepSearchResult
                // kept them.
                da.Fill(resultDataTable);
                // The DocKey key is set once; on later fills into the same table, rows with a
                // matching key are updated instead of added again, and Rows.Find below depends on
                // it.
                if (resultDataTable.PrimaryKey.Length == 0)
                    resultDataTable.PrimaryKey = new System.Data.DataColumn[] { resultDataTable.Columns["DocKey"] };

                // ByDocNo sorts the view by DocNo; every other option sorts by DocDate, so both
                // columns have to be in the result.
                if (criteria.SortBy == ListingSortByOption.ByDocNo)
                {
                    resultDataTable.DefaultView.Sort = "DocNo";
                }
                else
                {
                    resultDataTable.DefaultView.Sort = "DocDate";
                }

                // Only saved keys still present after the fill are marked again; keys that no
                // longer match are skipped.
                if (waitCheckDocKeys != null)
                {
                    foreach (Int64 dockey in waitCheckDocKeys)
                    {
                        DataRow dr = resultDataTable.Rows.Find(dockey);
                        if (dr != null)
                            dr[checkEditColumnName] = true;
                    }
                }
            }
            catch (SqlException ex)
            {
                // The SQL error is passed to the shared handler and then rethrown unchanged to the
                // caller.
                DataError.HandleSqlException(ex);
                throw;
            }
            finally
            {
                con.Close();
                con.Dispose();
            }
        }


        /// <summary>
        /// Same flow as the basic search, but the criteria build their own WHERE clause over the
        /// invoice, its detail lines and the creditor, and no date range is added.
        /// </summary>
        public override void AdvanceSearch(APInvoiceAdvanceCriteria criteria, string columnName, System.Data.DataTable resultDataTable, string checkEditColumnName)
        {
            string[] splitList = columnName.Split(',');
            columnName = string.Empty;

            for (int i = 0; i < splitList.Length; i++)
            {
                if (splitList[i].Trim() == "CompanyName")
                {
                    columnName += splitList[i].Replace(splitList[i], "Creditor." + splitList[i].Trim() + ",");
                }
                else
                {
                    bool udfFlag = false;
                    foreach (CYDETOR.TelroNex.UDF.UDFColumn udfc in new CYDETOR.TelroNex.UDF.UDFUtil(myDBSetting).GetUDF("APInvoice"))
                    {
                        if (("APInvoice" + udfc.FieldName) == splitList[i])
                        {
                            columnName += "APInvoice." + udfc.FieldName + " AS APInvoice" + udfc.FieldName + ",";
                            udfFlag = true;
                            break;
                        }
                    }
                    if (!udfFlag)
                    {
                        columnName += splitList[i].Replace(splitList[i], "APInvoice." + splitList[i] + ",");
                    }
                }
            }

            if (columnName.EndsWith(","))
            {
                columnName = columnName.Remove(columnName.Length - 1, 1);
            }
            columnName = columnName.Trim();

            SqlConnection con = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                SqlCommand cmd = new SqlCommand();
                cmd.CommandTimeout = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
                cmd.Connection = con;

                // The clause applies to the subquery aliases A (invoice), B (APInvoiceDTL) and
                // Creditor, so detail-level conditions can select invoices.
                string strWhere = criteria.BuildSQL(cmd);

                string strSQL = string.Empty;

                string agentSQLFilter = UserAuthentication.GetOrCreate(myDBSetting).FilterAgent.BuildSalesAgentSQL(cmd, "APInvoice.PurchaseAgent");

                // The outer query selects invoice rows whose DocKey is in the subquery result, so
                // an invoice with several matching detail lines still gives one row.
                if (strWhere != string.Empty)
                {
                    strSQL = string.Format("SELECT {0} FROM APInvoice LEFT OUTER JOIN Creditor ON (APInvoice.CreditorCode=Creditor.AccNo) WHERE APInvoice.DocKey IN (SELECT A.DocKey FROM APInvoice A LEFT OUTER JOIN APInvoiceDTL B ON (B.DocKey = A.DocKey) LEFT OUTER JOIN Creditor ON (A.CreditorCode=Creditor.AccNo) WHERE {1})", columnName, strWhere);
                }
                else
                {
                    strSQL = string.Format("SELECT {0} FROM APInvoice LEFT OUTER JOIN Creditor ON (APInvoice.CreditorCode=Creditor.AccNo) WHERE APInvoice.DocKey IN (SELECT A.DocKey FROM APInvoice A LEFT OUTER JOIN APInvoiceDTL B ON (B.DocKey = A.DocKey) LEFT OUTER JOIN Creditor ON (A.CreditorCode=Creditor.AccNo)) ", columnName);
                }


                if (agentSQLFilter != string.Empty)
                    strSQL = strSQL + " AND " + agentSQLFilter;

                string filterSQl = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "APInvoice");
                if (filterSQl.Length > 0)
                    strSQL = strSQL + " AND " + filterSQl;

                cmd.CommandText = strSQL;

                SqlDataAdapter da = new SqlDataAdapter(cmd);

                // Checked marks are saved and restored the same way as in the basic search.
                Int64[] waitCheckDocKeys = null;
                if (!criteria.KeepSearchResult)
                {
                    resultDataTable.Clear();
                }
                else
                {
                    if (checkEditColumnName.Length > 0)
                    {
                        if (resultDataTable != null && resultDataTable.Rows.Count > 0)
                        {
                            System.Data.DataRow[] rows = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));
                            waitCheckDocKeys = new Int64[rows.Length];

                            for (int i = 0; i < rows.Length; i++)
                            {
                                waitCheckDocKeys[i] = CYDETOR.Data.Convert.ToInt64(rows[i]["DocKey"]);
                            }
                        }
                    }
                }

                // No parameters are added here, so any the criteria need must come from BuildSQL
                // on cmd.
                con.Open();
                da.Fill(resultDataTable);

                // DocKey must be among the selected columns for the key to be set here and for
                // Rows.Find below.
                if (resultDataTable.PrimaryKey.Length == 0)
                    resultDataTable.PrimaryKey = new System.Data.DataColumn[] { resultDataTable.Columns["DocKey"] };

                if (waitCheckDocKeys != null)
                {
                    foreach (Int64 dockey in waitCheckDocKeys)
                    {
                        DataRow dr = resultDataTable.Rows.Find(dockey);
                        if (dr != null)
                            dr[checkEditColumnName] = true;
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
                con.Close();
                con.Dispose();
            }
        }


        /// <summary>
        /// Runs the four report queries on one open connection into tables named Master, Detail,
        /// GLDetail and GLSummary, then adjusts the GL amounts before returning.
        /// </summary>
        private DataSet LoadListingReportData(string sqlMaster, string sqlDetail, string sqlGLDetail, string sqlGLSummary)
        {
            SqlConnection con = new SqlConnection(this.myDBSetting.ConnectionString);
            try
            {
                DataSet ds = new DataSet();
                con.Open();

                // The same command and adapter are reused: changing CommandText changes what the
                // adapter's select runs next, so the fills must stay in this order.
                SqlCommand cmd = new SqlCommand(sqlMaster, con);
                // Report loading uses the general CommandTimeout, not the search timeout.
                cmd.CommandTimeout = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).CommandTimeout;
                SqlDataAdapter da = new SqlDataAdapter(cmd);

                da.Fill(ds, MasterTableName);

                cmd.CommandText = sqlDetail;
                da.Fill(ds, DetailTableName);

                cmd.CommandText = sqlGLDetail;
                da.Fill(ds, GLDetailTableName);

                cmd.CommandText = sqlGLSummary;
                da.Fill(ds, GLSummaryTableName);

                // With ShowControlAccount set on the stored criteria, the GL summary is converted
                // to control accounts before the debit/credit step below.
                if (myCriteria != null && myCriteria.ShowControlAccount)
                {
                    JournalOfTransactionHelper jh = new JournalOfTransactionHelper(myDBSetting);
                    jh.ChangeToControlAccount(ds.Tables[GLSummaryTableName]);
                }

                // Runs last so every GL row leaves this method with at most one of its debit or
                // credit columns set.
                this.RearrangeDebitAndCredit(ds);

                return ds;
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
                throw;
            }
            finally
            {
                con.Close();
                con.Dispose();
            }
        }

        /// <summary>
        /// Designer sample: the first 100 invoices by DocKey, sorted by date and grouped by
        /// creditor code, with their detail and GL rows.
        /// </summary>
        protected override DataSet LoadDocumentListingReportDesignerData()
        {
            // {0} and {1} take the sort and group columns so the sample has the same extra columns
            // as a real listing.
            string sqlMaster = "SELECT TOP 100 * {0} {1} FROM vAPInvoice ORDER BY DocKey";
            string sqlDetail = "SELECT * FROM vAPInvoiceDetail WHERE DocKey IN (SELECT TOP 100 DocKey FROM vAPInvoice ORDER BY DocKey) ORDER BY DocKey, Seq";

            // Style 112 gives yyyymmdd text, which sorts in date order as a string.
            string strSortID = ", convert(nvarchar(10),vAPInvoice.DocDate,112) AS SortID ";

            string strGroupBy = ",vAPInvoice.CreditorCode AS GroupID, 'Creditor Code' AS GroupIDName, vAPInvoice.CreditorCode AS GroupIDDisplay, vAPInvoice.CreditorCompanyName AS GroupIDDescription ";

            sqlMaster = string.Format(sqlMaster, strSortID, strGroupBy);


            // With no stored criteria all three GL show flags are passed as true so the sample has
            // every optional GL column; the same TOP 100 subquery keeps the GL rows in step with
            // the master rows.
            if (myCriteria == null)
                return LoadListingReportData(
                                sqlMaster, sqlDetail,
                                JournalOfTransactionHelper.GetDetailSQL(true, true, true, "PB", "SELECT TOP 100 DocKey FROM vAPInvoice ORDER BY DocKey"),
                                JournalOfTransactionHelper.GetSummarySQL("PB", "SELECT TOP 100 DocKey FROM vAPInvoice ORDER BY DocKey"));
            else
                return LoadListingReportData(
                                    sqlMaster, sqlDetail,
                                    JournalOfTransactionHelper.GetDetailSQL(myCriteria.IsShowTransactionDescription, myCriteria.IsShowProject, myCriteria.IsShowDepartment, "PB", "SELECT TOP 100 DocKey FROM vAPInvoice ORDER BY DocKey"),
                                    JournalOfTransactionHelper.GetSummarySQL("PB", "SELECT TOP 100 DocKey FROM vAPInvoice ORDER BY DocKey"));
        }

        /// <summary>
        /// Normalizes a comma-separated key string to plain integers: " 12, 7,,3" becomes "12,7,3".
        /// Blank items are skipped, null is returned as null, an empty input gives an empty string,
        /// and text that is not a valid Int64 throws from Int64.Parse.
        /// </summary>
        private static string ToDocKeyList(string docKeys)
        {
            if (docKeys == null)
                return docKeys;

            string result = string.Empty;
            foreach (string key in docKeys.Split(','))
            {
                string trimmedKey = key.Trim();
                if (trimmedKey.Length == 0)
                    continue;

                // Parsing and formatting both use the invariant culture, so only digits and an
                // optional sign, with no thousands separators, reach the SQL text.
                long value = Int64.Parse(trimmedKey, NumberStyles.Integer, CultureInfo.InvariantCulture);
                result += (result.Length > 0 ? "," : "") + value.ToString(CultureInfo.InvariantCulture);
            }
            return result;
        }

        /// <summary>
        /// Builds the four listing queries for the given keys and criteria and loads them; the GL
        /// queries use myCriteria while sort and group use the criteria argument.
        /// </summary>
        protected override DataSet LoadDocumentListingReportData(string docKeys, APInvoiceReportingCriteria criteria)
        {
            // Only the normalized list is used from here on, in the master, detail and both GL
            // queries.
            docKeys = ToDocKeyList(docKeys);
            string sqlMaster = LoadDocumentListingReportMasterDataSQL;
            string sqlDetail = LoadDocumentListingReportDetailDataSQL;

            // Without stored criteria the GL detail query is built with all three show flags
            // false.
            string sqlGLDetail = "";
            if (myCriteria != null)
                sqlGLDetail = JournalOfTransactionHelper.GetDetailSQL(myCriteria.IsShowTransactionDescription, myCriteria.IsShowProject, myCriteria.IsShowDepartment, "PB", docKeys);
            else
                sqlGLDetail = JournalOfTransactionHelper.GetDetailSQL(false, false, false, "PB", docKeys);

            string sqlGLSummary = JournalOfTransactionHelper.GetSummarySQL("PB", docKeys);

            string strSortID = "";
            string strGroupBy = "";

            // Null criteria, as passed by LoadReportData, leave both strings empty, so the master
            // query adds no SortID or Group columns. A sort option other than ByDocNo or ByDocDate
            // also leaves SortID out.
            if (criteria != null)
            {
                if (criteria.SortBy == ListingSortByOption.ByDocNo)
                {
                    strSortID = ",vAPInvoice.DocNo AS SortID";
                }
                else if (criteria.SortBy == ListingSortByOption.ByDocDate)
                {
                    strSortID = ", convert(nvarchar(10),vAPInvoice.DocDate,112) AS SortID ";
                }

                // Each branch fills the same four columns, GroupID, GroupIDName, GroupIDDisplay
                // and GroupIDDescription, so the report layout works the same whichever grouping
                // is chosen; None gives empty strings.
                if (criteria.GroupBy == ListingGroupByOption.None)
                {
                    strGroupBy = ",'' AS GroupID, '' AS GroupIDName, '' AS GroupIDDisplay, '' AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == ListingGroupByOption.CreditorCode)
                {
                    strGroupBy = ",vAPInvoice.CreditorCode AS GroupID, 'Creditor Code' AS GroupIDName, vAPInvoice.CreditorCode AS GroupIDDisplay, vAPInvoice.CreditorCompanyName AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == ListingGroupByOption.CreditorType)
                {
                    strGroupBy = ",vAPInvoice.CreditorType AS GroupID, 'Creditor Type' AS GroupIDName, vAPInvoice.CreditorType AS GroupIDDisplay, vAPInvoice.CreditorTypeDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == ListingGroupByOption.Agent)
                {
                    strGroupBy = ",vAPInvoice.CreditorPurchaseAgent AS GroupID, 'Purchase Agent' AS GroupIDName, vAPInvoice.CreditorPurchaseAgent AS GroupIDDisplay, vAPInvoice.CreditorPurchaseAgentDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == ListingGroupByOption.Currency)
                {
                    strGroupBy = ",vAPInvoice.CurrencyCode AS GroupID, 'Currency Code' AS GroupIDName, vAPInvoice.CurrencyCode AS GroupIDDisplay, vAPInvoice.CurrencyWord AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == ListingGroupByOption.Area)
                {
                    strGroupBy = ",vAPInvoice.CreditorAreaCode AS GroupID, 'Area Code' AS GroupIDName, vAPInvoice.CreditorAreaCode AS GroupIDDisplay, vAPInvoice.CreditorAreaDescription AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == ListingGroupByOption.Date)
                {
                    // GroupID is yyyymmdd text; the display pads day and month to two digits
                    // followed by the year, so day 5 of month 3 begins "0503", and the description
                    // puts slashes between them after "Group By ".
                    strGroupBy = ",convert(nvarchar(10),vAPInvoice.DocDate,112) AS GroupID, 'Date' AS GroupIDName, (case when (day(vAPInvoice.DocDate) < 10) then '0' + cast(day(vAPInvoice.DocDate) as varchar(2)) else cast(day(vAPInvoice.DocDate) as varchar(2))end  + case when (month(vAPInvoice.DocDate) < 10) then '0' + cast(month(vAPInvoice.DocDate) as varchar(2)) else cast(month(vAPInvoice.DocDate) as varchar(2)) end + cast(year(vAPInvoice.DocDate) as varchar(4))) AS GroupIDDisplay, 'Group By ' + (case when (day(vAPInvoice.DocDate) < 10) then '0' + cast(day(vAPInvoice.DocDate) as varchar(2)) else cast(day(vAPInvoice.DocDate) as varchar(2))end +'/'+ case when (month(vAPInvoice.DocDate) < 10) then '0' + cast(month(vAPInvoice.DocDate) as varchar(2)) else cast(month(vAPInvoice.DocDate) as varchar(2)) end +'/'+ cast(year(vAPInvoice.DocDate) as varchar(4))) As GroupIDDescription ";
                }
                else if (criteria.GroupBy == ListingGroupByOption.Month)
                {
                    // nvarchar(6) keeps only yyyymm from style 112, so every invoice of one month
                    // shares a GroupID; the display uses the month name and year.
                    strGroupBy = ",convert(nvarchar(6),vAPInvoice.DocDate,112) AS GroupID, 'Month' AS GroupIDName, DateName(mm,vAPInvoice.DocDate) + ' '+ cast(year(vAPInvoice.DocDate) as varchar(4)) AS GroupIDDisplay, 'Group By ' + DateName(mm,vAPInvoice.DocDate) + ' '+ cast(year(vAPInvoice.DocDate) as varchar(4)) AS GroupIDDescription ";
                }
                else if (criteria.GroupBy == ListingGroupByOption.Year)
                {
                    // nvarchar(4) keeps only the year, used for ID, display and description.
                    strGroupBy = ",convert(nvarchar(4),vAPInvoice.DocDate,112) AS GroupID, 'Year' AS GroupIDName, convert(nvarchar(4),vAPInvoice.DocDate,112) AS GroupIDDisplay, 'Group By ' + convert(nvarchar(4),vAPInvoice.DocDate,112) AS GroupIDDescription ";
                }
            }

            // Arguments fill the master placeholders in order: SortID, group columns, key list.
            sqlMaster = string.Format(sqlMaster, strSortID, strGroupBy, docKeys);
            sqlDetail = string.Format(sqlDetail, docKeys);

            return LoadListingReportData(sqlMaster, sqlDetail, sqlGLDetail, sqlGLSummary);
        }

        /// <summary>
        /// A single invoice is loaded as a one-key listing with null criteria, so its master table
        /// has no sort or group columns.
        /// </summary>
        protected override DataSet LoadReportData(Int64 docKey)
        {
            return LoadDocumentListingReportData(docKey.ToString(), null);
        }

        #region Report Methods

        /// <summary>
        /// Nets one debit/credit pair and leaves only the positive side: DR 150 and CR 40 become DR
        /// 110 with CR null; DR 20 and CR 50 become DR null with CR 30; equal amounts leave both
        /// null.
        /// </summary>
        private void RearrangeDebitAndCreditRow(DataRow r, string drColName, string crColName)
        {
            // The net is always debit minus credit, so a negative value is shown as a positive
            // credit.
            Decimal v = CYDETOR.Data.Convert.ToDecimal(r[drColName]) - CYDETOR.Data.Convert.ToDecimal(r[crColName]);
            if (v > 0)
            {
                r[drColName] = v;
                r[crColName] = System.DBNull.Value;
            }
            else if (v < 0)
            {
                r[drColName] = System.DBNull.Value;
                r[crColName] = -v;
            }
            else
            {
                r[drColName] = System.DBNull.Value;
                r[crColName] = System.DBNull.Value;
            }
        }

        /// <summary>
        /// Applies the netting to the original, home and plain DR/CR pairs in every GL detail row
        /// and to the home pair in every GL summary row; the row must have the named columns.
        /// </summary>
        private void RearrangeDebitAndCredit(DataSet ds)
        {
            foreach (DataRow r in ds.Tables[GLDetailTableName].Rows)
            {
                RearrangeDebitAndCreditRow(r, "OrgDR", "OrgCR");
                RearrangeDebitAndCreditRow(r, "HomeDR", "HomeCR");
                RearrangeDebitAndCreditRow(r, "DR", "CR");
                // EndEdit closes any edit left open on the row by the value changes above.
                r.EndEdit();
            }

            // Summary rows carry only the home currency pair, so only it is netted.
            foreach (DataRow r in ds.Tables[GLSummaryTableName].Rows)
            {
                RearrangeDebitAndCreditRow(r, "HomeDR", "HomeCR");
                r.EndEdit();
            }
        }
        #endregion
    }
}
