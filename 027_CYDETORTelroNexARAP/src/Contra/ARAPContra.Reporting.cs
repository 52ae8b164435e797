/*
 * Builds the data sets that feed the ARAP contra document and listing reports, and the email and
 * fax details for a single contra. Callers get an instance from Create, which picks the SQL Server
 * subclass and attaches the database setting; overridable loaders fetch the raw tables, and the
 * private Preparing methods move them into a DocumentReportDataSet and link them with relations.
 * Each public data-source method stores its criteria in myCriteria before loading, so overriding
 * loaders can read them. The report option is read from a per-user settings file on construction
 * and written back by SaveReportOption.
 */
namespace CYDETOR.TelroNex.ARAP.Contra
{
    using CYDETOR.TelroNex;
    using CYDETOR.TelroNex.Common;
    using CYDETOR.TelroNex.Document;
    using CYDETOR.TelroNex.Report;
    using CYDETOR.TelroNex.SearchFilter;
    using CYDETOR.TelroNex.Settings;
    using CYDETOR.Data;
    using CYDETOR.Localization;
    using CYDETOR.Misc;
    using DevExpress.XtraReports.UI;
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Windows.Forms;


    public class ARAPContraReportCommand
    {
        /// <summary>
        /// Public report-type names; ListingStyleReportType is passed as the data name of every
        /// listing data set built below.
        /// </summary>
        public const string DocumentStyleReportType = "ARAP Contra Document";
        public const string ListingStyleReportType = "ARAP Contra Listing";
        /// <summary>
        /// {0} and {1} take extra column fragments and {2} the document key list that LIST expands
        /// into the IN set.
        /// </summary>
        protected const string LoadDocumentListingReportMasterDataSQL = "SELECT * {0} {1} FROM vARAPContra WHERE DocKey IN (SELECT * FROM LIST('{2}')) ";
        /// <summary>
        /// Designer preview data: at most 100 contras, ordered by DocKey so the sample is
        /// repeatable.
        /// </summary>
        protected const string LoadDesignDocumentListingReportMasterDataSQL = "SELECT TOP 100 * {0} {1} FROM vARAPContra ORDER BY DocKey";
        private BasicReportOption myReportOption;
        protected ARAPContraReportingCriteria myCriteria = new ARAPContraReportingCriteria();

        /// <summary>
        /// Any failure while loading or casting the saved option is swallowed, so a missing or
        /// unreadable setting file leaves myReportOption null and the default is created below.
        /// myDBSetting is not yet set here, because Create assigns it only after construction.
        /// </summary>
        internal ARAPContraReportCommand()
        {
            this.myInvokeFormOwner = null;
            try
            {
                this.myReportOption = (BasicReportOption) PersistenceUtil.LoadUserSetting(@"ARAPContraReportOption.setting");
            }
            catch
            {
            }
            if (this.myReportOption == null)
            {
                this.myReportOption = new BasicReportOption();
            }
        }

        /// <summary>
        /// Only the SQL server type is supported; any other type throws ArgumentException with a
        /// localized message naming that type. The database setting is assigned after the subclass
        /// is built, so the returned command is ready for the loaders.
        /// </summary>
        public static ARAPContraReportCommand Create(DBSetting dbSetting)
        {
            ARAPContraReportCommand command;
            if (dbSetting.ServerType == DBServerType.SQL)
            {
                command = new ARAPContraReportCommandSQL();
            }
            else
            {
                throw new ArgumentException(Localizer.GetString(ARAPStringId.ErrorMsg_InvalidServerType, new object[] { dbSetting.ServerType }));
            }
            command.myDBSetting = dbSetting;
            return command;
        }

        /// <summary>
        /// Writes to the same file name the constructor reads, so changes made through ReportOption
        /// are restored for the next instance.
        /// </summary>
        public void SaveReportOption()
        {
            PersistenceUtil.SaveUserSetting(this.myReportOption, @"ARAPContraReportOption.setting");
        }

        /// <summary>
        /// The base does nothing; a subclass overrides it to fill resultDataTable.
        /// </summary>
        public virtual void DocumentListingBasicSearch(ARAPContraReportingCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
        }

        public virtual void AdvanceSearch(ARAPContraAdvanceCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
        }

        /// <summary>
        /// Returns the live instance rather than a copy, so callers edit the object that
        /// SaveReportOption persists.
        /// </summary>
        public BasicReportOption ReportOption
        {
            get
            {
                return this.myReportOption;
            }
        }

        #region Report

        public DBSetting DBSetting
        {
            get
            {
                return this.myDBSetting;
            }
        }

        /// <summary>
        /// The base returns null; subclasses supply the raw tables.
        /// </summary>
        protected virtual DataSet LoadDesignerReportData()
        {
            return null;
        }

        protected virtual DataSet LoadReportData(long docKey)
        {
            return null;
        }

        /// <summary>
        /// Moves tables out of the source set one at a time, always taking index 0, because a
        /// DataTable cannot belong to two data sets at once. The loop runs five times but stops
        /// moving once the source is empty, so a source with three tables yields three.
        /// Number-wording columns are added to the first table moved, based on NetTotal. Each
        /// relation is added only when its child table is present, and relation constraints are
        /// turned off, so child rows need no matching master row. Every relation expects a table
        /// named Master.
        /// </summary>
        private DocumentReportDataSet PreparingReportDataSet(DataSet dsReportData)
        {
            DocumentReportDataSet reportDataSet = new DocumentReportDataSet(myDBSetting, "ARAP Contra", "ARAP Contra Master", GLDetailTableName);
            for (int tableType = 0; tableType <= 4; tableType++)
            {
                if (dsReportData.Tables.Count > 0)
                {
                    DataTable datatable = dsReportData.Tables[0];
                    dsReportData.Tables.Remove(datatable);
                    reportDataSet.Tables.Add(datatable);
                }
            }

            Currency currency = Currency.Create(this.myDBSetting);
            currency.AddColumnsToFillNumberWording(reportDataSet.Tables[0], "NetTotal");

            // GL detail rows link to the master through SourceKey, not DocKey.
            if (reportDataSet.Tables.IndexOf(GLDetailTableName) >= 0)
            {
                DataRelation relation = new DataRelation(GLDetailTableName,
                    reportDataSet.Tables[MasterTableName].Columns["DocKey"],
                    reportDataSet.Tables[GLDetailTableName].Columns["SourceKey"], false);

                reportDataSet.Relations.Add(relation);
            }

            if (reportDataSet.Tables.IndexOf(ARContraKnockOffTableName) >= 0)
            {
                DataRelation relation = new DataRelation(ARContraKnockOffTableName,
                    reportDataSet.Tables[MasterTableName].Columns["DocKey"],
                    reportDataSet.Tables[ARContraKnockOffTableName].Columns["DocKey"], false);

                reportDataSet.Relations.Add(relation);
            }

            if (reportDataSet.Tables.IndexOf(APContraKnockOffTableName) >= 0)
            {
                DataRelation relation = new DataRelation(APContraKnockOffTableName,
                    reportDataSet.Tables[MasterTableName].Columns["DocKey"],
                    reportDataSet.Tables[APContraKnockOffTableName].Columns["DocKey"], false);

                reportDataSet.Relations.Add(relation);
            }

            reportDataSet.AddDefaultTables();

            return reportDataSet;
        }

        public object GetReportDesignerDataSource()
        {
            DataSet dsReportData = this.LoadDesignerReportData();
            return PreparingReportDataSet(dsReportData);
        }

        /// <summary>
        /// Single-document report: the loader fetches one contra by key and the result is shaped by
        /// the same preparation as the designer data.
        /// </summary>
        public object GetReportDataSource(long docKey)
        {
            DataSet dsReportData = this.LoadReportData(docKey);
            return PreparingReportDataSet(dsReportData);
        }

        /// <summary>
        /// Uses the listing loader but the document-style preparation, so relations appear only for
        /// the tables that are actually present.
        /// </summary>
        public object GetReportDataSource(string dockeys, ARAPContraReportingCriteria criteria)
        {
            myCriteria = criteria;
            DataSet dsReportData = this.LoadDocumentListingReportData(dockeys, criteria);
            return PreparingReportDataSet(dsReportData);
        }

        public void PrintReport(SearchCriteria criteria)
        {
        }

        #endregion

        #region Document Listing Report

        /// <summary>
        /// Unlike PreparingReportDataSet, this takes exactly five tables in their loaded order and
        /// adds all three relations unconditionally, so the loader must return at least five
        /// tables, including Master, GLDetail and both knock-off tables.
        /// </summary>
        private DocumentReportDataSet PreparingDocumentListingReportDataSet(DataSet dsReportData, ARAPContraReportingCriteria criteria, string dataName)
        {
            DocumentReportDataSet reportDataSet = new DocumentReportDataSet(myDBSetting, dataName, "ARAP Contra Master", GLDetailTableName);

            DataTable datatable = dsReportData.Tables[0];
            dsReportData.Tables.Remove(datatable);
            reportDataSet.Tables.Add(datatable);

            DataTable debtorTable = dsReportData.Tables[0];
            dsReportData.Tables.Remove(debtorTable);
            reportDataSet.Tables.Add(debtorTable);

            DataTable creditorTable = dsReportData.Tables[0];
            dsReportData.Tables.Remove(creditorTable);
            reportDataSet.Tables.Add(creditorTable);

            DataTable projectTable = dsReportData.Tables[0];
            dsReportData.Tables.Remove(projectTable);
            reportDataSet.Tables.Add(projectTable);

            DataTable deptTable = dsReportData.Tables[0];
            dsReportData.Tables.Remove(deptTable);
            reportDataSet.Tables.Add(deptTable);

            // A one-row "Report Option" table carries the print options into the report, with
            // flags stored as "Yes" or "No" strings.
            DataTable reportOptionTable = new DataTable("Report Option");
            reportOptionTable.Columns.Add("Criteria", typeof(string));
            reportOptionTable.Columns.Add("ShowCriteria", typeof(string));
            reportOptionTable.Columns.Add("GroupBy", typeof(string));
            reportOptionTable.Columns.Add("SortBy", typeof(string));
            reportOptionTable.Columns.Add("ShowTransactionDescription", typeof(string));
            reportOptionTable.Columns.Add("ShowProject", typeof(string));
            reportOptionTable.Columns.Add("ShowDepartment", typeof(string));
            reportOptionTable.Columns.Add("FromDate", typeof(DateTime));
            reportOptionTable.Columns.Add("ToDate", typeof(DateTime));

            if (criteria != null)
            {
                DataRow dr = reportOptionTable.NewRow();

                // Each readable criteria line is followed by a newline, so ["A", "B"] becomes
                // "A\nB\n".
                string criteriaText = "";
                foreach (string s in criteria.ReadableTextArray)
                {
                    criteriaText += s + "\n";
                }
                dr["ShowCriteria"] = criteria.IsShowCriteria ? "Yes" : "No";
                dr["Criteria"] = criteriaText;
                dr["GroupBy"] = criteria.GroupBy;
                dr["SortBy"] = criteria.SortBy;
                dr["ShowTransactionDescription"] = criteria.IsShowTransactionDescription ? "Yes" : "No";
                dr["ShowProject"] = criteria.IsShowProject ? "Yes" : "No";
                dr["ShowDepartment"] = criteria.IsShowDepartment ? "Yes" : "No";

                dr["FromDate"] = criteria.FromDate;
                dr["ToDate"] = criteria.ToDate;

                reportOptionTable.Rows.Add(dr);
            }
            else
            {
                // With no criteria, fixed defaults are used and FromDate and ToDate stay DBNull.
                DataRow dr = reportOptionTable.NewRow();

                dr["Criteria"] = "Default criteria";
                dr["ShowCriteria"] = "Yes";
                dr["GroupBy"] = "Debtor Code";
                dr["SortBy"] = "Date";
                dr["ShowTransactionDescription"] = "No";
                dr["ShowProject"] = "No";
                dr["ShowDepartment"] = "No";

                reportOptionTable.Rows.Add(dr);
            }

            reportDataSet.Tables.Add(reportOptionTable);

            DataRelation relation = new DataRelation(GLDetailTableName,
                  reportDataSet.Tables[MasterTableName].Columns["DocKey"],
                  reportDataSet.Tables[GLDetailTableName].Columns["SourceKey"], false);
            reportDataSet.Relations.Add(relation);

            DataRelation relationARContraKnockOff = new DataRelation(ARContraKnockOffTableName,
                  reportDataSet.Tables[MasterTableName].Columns["DocKey"],
                  reportDataSet.Tables[ARContraKnockOffTableName].Columns["DocKey"], false);
            reportDataSet.Relations.Add(relationARContraKnockOff);

            DataRelation relationAPContraKnockOff = new DataRelation(APContraKnockOffTableName,
                  reportDataSet.Tables[MasterTableName].Columns["DocKey"],
                  reportDataSet.Tables[APContraKnockOffTableName].Columns["DocKey"], false);
            reportDataSet.Relations.Add(relationAPContraKnockOff);

            reportDataSet.AddDefaultTables();

            return reportDataSet;
        }

        /// <summary>
        /// Stores the criteria for the loader, then builds the listing data set named with
        /// ListingStyleReportType.
        /// </summary>
        public object GetDocumentListingReportDataSource(string docKeys, ARAPContraReportingCriteria criteria)
        {
            myCriteria = criteria;
            DataSet dsReportData = this.LoadDocumentListingReportData(docKeys, criteria);
            return PreparingDocumentListingReportDataSet(dsReportData, criteria, ARAPContraReportCommand.ListingStyleReportType);
        }

        /// <summary>
        /// Designer data ignores document keys, but the criteria still fill the Report Option row.
        /// </summary>
        public object GetDocumentListingReportDesignerDataSource(ARAPContraReportingCriteria criteria)
        {
            myCriteria = criteria;
            DataSet dsReportData = this.LoadDocumentListingReportDesignerData();
            return PreparingDocumentListingReportDataSet(dsReportData, criteria, ARAPContraReportCommand.ListingStyleReportType);
        }

        protected virtual DataSet LoadDocumentListingReportData(string docKeys, ARAPContraReportingCriteria criteria)
        {
            return null;
        }

        protected virtual DataSet LoadDocumentListingReportDesignerData()
        {
            return null;
        }
        #endregion
        #region GetEmailAndFaxInfo

        /// <summary>
        /// The ? placeholder is bound to docKey. If no contra matches, an empty EmailAndFaxInfo is
        /// returned. The debtor comes from a left outer join, so a contra with no debtor still
        /// returns a row and its debtor fields turn into empty strings through DBNull.ToString.
        /// </summary>
        public static EmailAndFaxInfo GetEmailAndFaxInfo(long docKey, DBSetting dbSetting)
        {
            string sql = @"Select B.CompanyName As Name, B.Fax1, A.DocNo, A.DocDate, B.EmailAddress From ARAPContra A Left Outer JOIN Debtor B on A.DebtorCode = B.AccNo WHERE A.DocKey = ?";
            DataRow dr = dbSetting.GetFirstDataRow(sql, docKey);
            if (dr == null)
            {
                return new EmailAndFaxInfo();
            }
            else
            {
                EmailAndFaxInfo emailAndFaxInfo = new EmailAndFaxInfo();
                emailAndFaxInfo.Email = dr["EmailAddress"].ToString();
                emailAndFaxInfo.FaxNumber = dr["Fax1"].ToString();
                emailAndFaxInfo.FaxRecipient = dr["Name"].ToString();
                // The subject uses the company's date format from GeneralSetting.
                emailAndFaxInfo.Subject = string.Format(@"{0} {1}, dated {2}, for {3}",
                    DocumentType.ToLocalizedString("CT") //i.e Contra
                    , dr["DocNo"].ToString()
                    , GeneralSetting.GetOrCreate(dbSetting).FormatDate(CYDETOR.Data.Convert.ToDateTime(dr["DocDate"]))   // i.e 03 FEB 2013
                    , dr["Name"].ToString() // i.e Debtor Name
                    );
                // The attachment name leaves out the date and is passed through
                // ConvertToValidFilename before use as a file name.
                string s = string.Format(@"{0} {1} for {2}",
                            DocumentType.ToLocalizedString("CT"), //i.e Contra
                            dr["DocNo"].ToString(),
                            dr["Name"].ToString()); //i.e Debtor Name
                emailAndFaxInfo.AttachmentPdfFilename = StringHelper.ConvertToValidFilename(s);
                return emailAndFaxInfo;
            }
        }

        #endregion
       
            

        #region DataRow associated methods

        /// <summary>
        /// Signature for callbacks that update one data table from a source table.
        /// </summary>
        protected delegate void OnUpdateRowOtherDataTablesDelegate(DataTable datatable, DataTable dataTableSource);
        #endregion

        #region Field Name Constant
        /// <summary>
        /// {0} is the select column list and {1} the where clause. Every join is a left outer join,
        /// so contras with no debtor, creditor, area, project or department still match. Area is
        /// reached through the debtor, not the contra.
        /// </summary>
        protected const string DocumentStyleReportingBasicSearchSQL =
            " SELECT {0} " +
            " FROM ARAPContra" +
            " LEFT OUTER JOIN Debtor ON (ARAPContra.DebtorCode=Debtor.AccNo) " +
            " LEFT OUTER JOIN Creditor ON (ARAPContra.CreditorCode=Creditor.AccNo) " +
            "LEFT OUTER JOIN Area ON (Debtor.AreaCode=Area.AreaCode) " +
            " LEFT OUTER JOIN Project ON (ARAPContra.ProjNo = Project.ProjNo) " +
            " LEFT OUTER JOIN Dept ON (ARAPContra.DeptNo = Dept.DeptNo) " +
            " WHERE {1}";

        /// <summary>
        /// Knock-off targets are looked up in both AR invoices and AR debit notes, merged under
        /// ThirdLevelKey. The inner join drops knock-off rows whose target is in neither table, and
        /// UNION removes duplicate rows. GainLossDate is selected twice, the second time as
        /// KnockOffDate.
        /// </summary>
        protected const string LoadDocumentListingReportARContraKnockOffSQL =
            "SELECT A.KnockOffKey, A.DocKey, A.KnockOffDocType, A.KnockOffDocKey, A.Amount as PaymentAmt, A.GainLossDate, " +
            "B.DocNo, B.DocDate, B.NetTotal as OrgAmount, B.Outstanding, A.GainLossDate AS KnockOffDate " +
            "FROM ARContraKnockOff A " +
            "INNER JOIN ((SELECT DocKey AS ThirdLevelKey, DocNo, DocDate, NetTotal, Outstanding FROM ARInvoice) " +
            "UNION (SELECT DocKey AS ThirdLevelKey, DocNo, DocDate, NetTotal, Outstanding FROM ARDN)) AS B ON A.KnockOffDocKey = B.ThirdLevelKey ";

        /// <summary>
        /// Same shape as the AR query, with the supplier invoice and debit note numbers mapped to
        /// one SupplierDocNo column so both UNION branches line up.
        /// </summary>
        protected const string LoadDocumentListingReportAPContraKnockOffSQL =
            "SELECT A.KnockOffKey, A.DocKey, A.KnockOffDocType, A.KnockOffDocKey, A.Amount as PaymentAmt, A.GainLossDate, " +
            "B.DocNo, B.SupplierDocNo, B.DocDate, B.NetTotal as OrgAmount, B.Outstanding, A.GainLossDate AS KnockOffDate " +
            "FROM APContraKnockOff A " +
            "INNER JOIN ((SELECT DocKey AS ThirdLevelKey, DocNo, SupplierInvoiceNo AS SupplierDocNo, DocDate, NetTotal, Outstanding FROM APInvoice) " +
            "UNION (SELECT DocKey AS ThirdLevelKey, DocNo, SupplierDNNo AS SupplierDocNo, DocDate, NetTotal, Outstanding FROM APDN)) AS B ON A.KnockOffDocKey = B.ThirdLevelKey ";


        protected DBSetting myDBSetting;
        protected System.Windows.Forms.Form myInvokeFormOwner;

        /// <summary>
        /// Static, so one value is shared by all instances.
        /// </summary>
        protected static string myColumnName;
        protected System.Data.SqlClient.SqlDataAdapter sqlDataAdapter1;
        protected System.Data.SqlClient.SqlDataAdapter sqlDataAdapter2;
        protected DataTable myDocumentListingDataTable;

        /// <summary>
        /// These names must match the names of the loaded tables, because relations and lookups
        /// find tables by name.
        /// </summary>
        protected const string MasterTableName = "Master";
        protected const string GLDetailTableName = "GLDetail";
        protected const string ARContraKnockOffTableName = "ARContraKnockOff";
        protected const string APContraKnockOffTableName = "APContraKnockOff";
        protected const string GLSummaryTableName = "GLSummary";

        #endregion

    }
}
