/*
 * Builds report data sets for AR payments. Callers get an instance from Create, which picks the
 * SQL Server subclass and attaches the DBSetting. The base loaders return null and the base
 * searches do nothing, so the subclass supplies all data. Each public data-source method loads a
 * raw DataSet, then a preparing method copies its tables into a DocumentReportDataSet, links them
 * with relations, adds default tables and renames some tables to display names. The listing
 * variants also store the criteria and add a one-row option table. Report options are read from a
 * user setting file on construction and written back by SaveReportOption.
 */
#region Using Directives
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing.Printing;
using System.Windows.Forms;

using CYDETOR.TelroNex;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.GL;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Common;
#endregion



namespace CYDETOR.TelroNex.ARAP.ARPayment 
{
	public class ARPaymentReportCommand
	{
        /// <summary>
        /// Passed as the report type to every DocumentReportDataSet built here, by both the
        /// single-document and the listing preparation paths.
        /// </summary>
        public const string ListingStyleReportType = "AR Payment Listing";
        
        #region SQLString;

        /// <summary>
        /// Text for {0} and {1} is placed straight after the star, so it must be empty or start
        /// with a comma for the SELECT to stay valid; {2} is the document key list, placed inside a
        /// quoted LIST argument that is read as a row source.
        /// </summary>
        protected const string LoadDocumentListingReportMasterDataSQL = "SELECT * {0} {1} FROM vARPayment WHERE DocKey IN (SELECT * FROM LIST('{2}')) ";
        /// <summary>
        /// Detail rows for all listed documents come back in one result, ordered by Seq.
        /// </summary>
        protected const string LoadDocumentListingReportDetailDataSQL = "SELECT * FROM vARPaymentDetail WHERE DocKey IN (SELECT * FROM LIST('{0}')) ORDER BY Seq";
        
        /// <summary>
        /// Each half maps a knock-off type to a short label ('RI' rows joined to ARInvoice become
        /// 'IV', 'RD' rows joined to ARDN become 'DN') and aliases columns to the same names, so
        /// the UNION ALL halves line up; UNION ALL keeps every row, including repeats.
        /// </summary>
        protected const string LoadDocumentListingReportKnockOffDetailDataSQL = "SELECT A.DocKey, A.KnockOffDocKey, 'IV' AS DocType, B.DocNo, B.DocDate, " +
                                                                   "B.NetTotal AS OrgAmount, B.Outstanding, " +
                                                                   "A.Amount AS PaidAmount, A.GainLossDate AS KnockOffDate " +
                                                                   "from ARPaymentKnockOff A, ARInvoice B WHERE " +
                                                                   "A.KnockOffDocType='RI' AND A.KnockOffDocKey=B.DocKey AND A.DocKey IN (SELECT * FROM LIST('{0}')) " +
                                                                   "UNION ALL " +
                                                                   "SELECT A.DocKey, A.KnockOffDocKey, 'DN' AS DocType, B.DocNo, B.DocDate, " +
                                                                   "B.NetTotal AS OrgAmount, B.Outstanding, " +
                                                                   "A.Amount AS PaidAmount, A.GainLossDate AS KnockOffDate " +
                                                                   "from ARPaymentKnockOff A, ARDN B WHERE " +
                                                                   "A.KnockOffDocType='RD' AND A.KnockOffDocKey=B.DocKey AND A.DocKey IN (SELECT * FROM LIST('{0}'))";

        protected const string LoadDocumentListingReportWithholdingTaxDocDtlDataSQL="SELECT * FROM vWithholdingTaxDocDTL WHERE DocKey IN (SELECT * FROM LIST('{0}'))";

        /// <summary>
        /// {0} is the select list and {1} the WHERE condition; the outer joins keep payments whose
        /// debtor, area, project or department has no match, leaving those columns null.
        /// </summary>
        protected const string DocumentStyleReportingBasicSearchSQL = " SELECT {0} FROM ARPayment LEFT OUTER JOIN Debtor ON (ARPayment.DebtorCode=Debtor.AccNo) " +
                                                                   "LEFT OUTER JOIN Area ON (Debtor.AreaCode = Area.AreaCode) " +
                                                                   "LEFT OUTER JOIN Project ON (ARPayment.ProjNo = Project.ProjNo) " +
                                                                   "LEFT OUTER JOIN Dept ON (ARPayment.DeptNo = Dept.DeptNo) WHERE {1}";


        #endregion
        
        /// <summary>
        /// Static, so a single value is shared by every instance and subclass rather than held per
        /// command.
        /// </summary>
        protected static string myColumnName;
        /// <summary>
        /// These names must match the table names in the loaded DataSet, because CreateDataRelation
        /// and the renaming steps find tables by them.
        /// </summary>
        protected const string MasterTableName = "Master";
        protected const string DetailTableName = "Detail";
        protected const string KnockOffDetailTableName = "KnockOffDetail";
        protected const string GLDetailTableName = "GLDetail";
        protected const string GLSummaryTableName = "GLSummary";
        protected const string WithholdingTaxDocDtlTableName="WithholdingTaxDocDtl";

        protected DBSetting myDBSetting;

        protected System.Windows.Forms.Form myInvokeFormOwner;
        protected SqlDataAdapter sqlDataAdapter1;
        protected SqlDataAdapter sqlDataAdapter2;
        

        #region Document Listing Report;

        protected DataTable myDocumentListingDataTable;
        /// <summary>
        /// Starts non-null, but each listing data-source call replaces it with the criteria it was
        /// given, which may be null.
        /// </summary>
        protected ARPaymentReportingCriteria myCriteria = new ARPaymentReportingCriteria();
        private BasicReportOption myReportOption;
        
        #endregion

        #region Constructor;

        /// <summary>
        /// Internal, so outside callers go through Create, which also sets myDBSetting; the
        /// constructor cannot, because it takes no settings.
        /// </summary>
        internal ARPaymentReportCommand()
        {
            myInvokeFormOwner = null;

            try
            {
                // The cast is inside the try, so a setting file holding the wrong type falls back
                // to defaults just like a missing or unreadable one.
                myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("ARPaymentReportOption.setting");
            }
            catch { }

            if (myReportOption == null)
            {
                myReportOption = new BasicReportOption();
            }

        }

        public static ARPaymentReportCommand Create(DBSetting dbSetting)
        {
            ARPaymentReportCommand cmd = null;
            // Only SQL Server is accepted; any other server type throws before a command exists.
            if (dbSetting.ServerType == DBServerType.SQLServer)
            {
                cmd = new ARPaymentReportCommandSQL();
            }
            else
            {
                throw new ArgumentException(Localizer.GetString(ARAPStringId.ErrorMsg_InvalidServerType, dbSetting.ServerType));
            }
            // Assigned after construction, so DBSetting is null inside the constructor and only
            // set once Create returns the command.
            cmd.myDBSetting = dbSetting;
            return cmd;
        }

        /// <summary>
        /// Writes to the same setting file the constructor reads, so changes made through
        /// ReportOption take effect for the next command created.
        /// </summary>
        public void SaveReportOption()
        {
            CYDETOR.TelroNex.PersistenceUtil.SaveUserSetting(myReportOption, "ARPaymentReportOption.setting");
        }

        #endregion


        public BasicReportOption ReportOption
        {
            get { return myReportOption; }
        }

        public DBSetting DBSetting
        {
            get { return myDBSetting; }
        }

        /// <summary>
        /// Empty in the base class: calling it does nothing unless a subclass overrides it.
        /// </summary>
        public virtual void DocumentListingBasicSearch(ARPaymentReportingCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
         
        }

        public virtual void AdvanceSearch(ARPaymentAdvanceCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {

        }

        #region DataSource;

        /// <summary>
        /// Needs the Master, Detail, KnockOffDetail, GLDetail and WithholdingTaxDocDtl tables under
        /// these exact names; a missing one makes the Tables indexer return null and the Columns
        /// access fail. Every relation passes false, so no unique or foreign key constraints are
        /// built and orphan or repeated keys do not throw.
        /// </summary>
        private void CreateDataRelation(DataSet dsReport)
        {
            DataRelation relation = new DataRelation("MasterDetailRelation",
                                        dsReport.Tables[MasterTableName].Columns["DocKey"],
                                        dsReport.Tables[DetailTableName].Columns["DocKey"], false);
            dsReport.Relations.Add(relation);

            relation = new DataRelation(KnockOffDetailTableName,
                                        dsReport.Tables[MasterTableName].Columns["DocKey"],
                                        dsReport.Tables[KnockOffDetailTableName].Columns["DocKey"], false);
            dsReport.Relations.Add(relation);

            // G/L rows attach to a payment through their SourceKey, not a DocKey column.
            relation = new DataRelation(GLDetailTableName,
                                        dsReport.Tables[MasterTableName].Columns["DocKey"],
                                        dsReport.Tables[GLDetailTableName].Columns["SourceKey"], false);
            dsReport.Relations.Add(relation);

            // Withholding tax rows hang off detail lines by DtlKey, so they nest one level below
            // the payment.
            relation=new DataRelation("WithholdingTaxDocDetailRelation",
                                        dsReport.Tables[DetailTableName].Columns["DtlKey"],
                                        dsReport.Tables[WithholdingTaxDocDtlTableName].Columns["DtlKey"], false);
            dsReport.Relations.Add(relation);

        }
        /// <summary>
        /// Both loaders return null here; a subclass must override them to give the preparation
        /// step any tables.
        /// </summary>
        protected virtual DataSet LoadDesignerReportData()
        {
            return null;
        }
        protected virtual DataSet LoadReportData(long docKey)
        {
            return null;
        }

        private DocumentReportDataSet PreparingReportDataSet(DataSet dsReportData)
        {
            DocumentReportDataSet dsReport = new DocumentReportDataSet(myDBSetting, ListingStyleReportType, 
                "AR Payment Master", 
                "AR Payment Detail");

            // Tables must be copied before relations are made and renamed only afterwards, because
            // CreateDataRelation finds tables by their original names.
            CYDETOR.Misc.DataSetHelper.TransferAllTables(dsReportData, dsReport);
            CreateDataRelation(dsReport);

            dsReport.AddDefaultTables();
           
            // Only the knock-off table gets a display name on this path; the G/L tables keep their
            // code names and no option table is added.
            dsReport.Tables[KnockOffDetailTableName].TableName = "Knock-Off Detail";

            return dsReport;
        }

        public object GetReportDesignerDataSource()
        {
            DataSet dsReportData=LoadDesignerReportData();
            return PreparingReportDataSet(dsReportData);
        }

        public object GetReportDataSource(long docKey)
        {
            DataSet dsReportData = LoadReportData(docKey);
            return PreparingReportDataSet(dsReportData);
        }


        #endregion

        #region Document Listing Report

        /// <summary>
        /// Loads the same data as GetDocumentListingReportDataSource but prepares it with
        /// PreparingReportDataSet, so the result has no "Report Option" table and the G/L tables
        /// are not renamed.
        /// </summary>
        public object GetReportDataSource(string dockeys, ARPaymentReportingCriteria criteria)
        {
            myCriteria = criteria;
            DataSet dsReportData = LoadDocumentListingReportData(dockeys, criteria);
            return PreparingReportDataSet(dsReportData);
        }

        /// <summary>
        /// The table always gets exactly one row, so a report can bind to it even without criteria;
        /// yes/no flags are stored as the strings "Yes" and "No".
        /// </summary>
        private void AddReportOptionTable(DataSet dsReport, ARPaymentReportingCriteria criteria)
        {
            // Add the DataTable info
            System.Data.DataTable dt = new System.Data.DataTable("Report Option");
            dt.Columns.Add("Criteria", typeof(string));
            dt.Columns.Add("ShowCriteria", typeof(string));
            dt.Columns.Add("GroupBy", typeof(string));
            dt.Columns.Add("SortBy", typeof(string));
            dt.Columns.Add("ShowTransactionDescription", typeof(string));
            dt.Columns.Add("ShowProject", typeof(string));
            dt.Columns.Add("ShowDepartment", typeof(string));
            dt.Columns.Add("FromDate", typeof(DateTime));
            dt.Columns.Add("ToDate", typeof(DateTime));

            if (criteria != null)
            {
                DataRow dr = dt.NewRow();
                dr["Criteria"] = criteria.ReadableText;
                dr["ShowCriteria"] = criteria.IsShowCriteria ? "Yes" : "No";
                dr["GroupBy"] = criteria.GroupBy;
                dr["SortBy"] = criteria.SortBy;
                dr["ShowTransactionDescription"] = criteria.IsShowTransactionDescription ? "Yes" : "No";
                dr["ShowProject"] = criteria.IsShowProject ? "Yes" : "No";
                dr["ShowDepartment"] = criteria.IsShowDepartment ? "Yes" : "No";
                dr["FromDate"] = criteria.FromDate;
                dr["ToDate"] = criteria.ToDate;

                dt.Rows.Add(dr);
            }
            else
            {
                // With no criteria, fixed defaults fill the row: group by debtor code, sort by
                // date, and both dates set to today.
                DataRow dr = dt.NewRow();
                dr["Criteria"] = "Default criteria";
                dr["ShowCriteria"] = "Yes";
                dr["GroupBy"] = "Debtor Code";
                dr["SortBy"] = "Date";
                dr["ShowTransactionDescription"] = "No";
                dr["ShowProject"] = "No";
                dr["ShowDepartment"] = "No";
                dr["FromDate"] = DateTime.Today;
                dr["ToDate"] = DateTime.Today;
                dt.Rows.Add(dr);
            }

            dsReport.Tables.Add(dt);
        }

        private DocumentReportDataSet PreparingDocumentListingReportDataSet(DataSet dsReportData, ARPaymentReportingCriteria criteria)
        {
            DocumentReportDataSet dsReport = new DocumentReportDataSet(myDBSetting, ListingStyleReportType,
                "AR Payment Master",
                "AR Payment Detail");

            CYDETOR.Misc.DataSetHelper.TransferAllTables(dsReportData, dsReport);
            CreateDataRelation(dsReport);
            // The option table is added after the relations because it takes part in none of them.
            AddReportOptionTable(dsReport, criteria);
            dsReport.AddDefaultTables();
            // The G/L tables must already exist here under their code names, either from the
            // loaded data or from AddDefaultTables, or the rename fails.
            dsReport.Tables[KnockOffDetailTableName].TableName = "Knock-Off Detail";
            dsReport.Tables[GLDetailTableName].TableName = "G/L Detail";
            dsReport.Tables[GLSummaryTableName].TableName = "G/L Summary";

            return dsReport;
        }

        public object GetDocumentListingReportDataSource(string docKeys, ARPaymentReportingCriteria criteria)
        {
            myCriteria = criteria;
            DataSet dsReportData = LoadDocumentListingReportData(docKeys, criteria);
            return PreparingDocumentListingReportDataSet(dsReportData, criteria);
        }


        public object GetDocumentListingReportDesignerDataSource(ARPaymentReportingCriteria criteria)
        {
            myCriteria = criteria;
            DataSet dsReportData = LoadDocumentListingReportDesignerData();
            return PreparingDocumentListingReportDataSet(dsReportData, criteria);
        }

        protected virtual DataSet LoadDocumentListingReportData(string docKeys, ARPaymentReportingCriteria criteria)
        {
            return null;
        }

        protected virtual DataSet LoadDocumentListingReportDesignerData()
        {
            return null;
        }


        protected delegate void OnUpdateRowOtherDataTablesDelegate(DataTable datatable, DataTable dataTableSource);

        /// <summary>
        /// Looks up the payment's debtor by DocKey and builds the email and fax details for sending
        /// the document.
        /// </summary>
        public static EmailAndFaxInfo GetEmailAndFaxInfo(long docKey, DBSetting dbSetting)
        {
            string sql = "Select B.CompanyName As Name, B.Fax1, A.DocNo, A.DocDate, B.EmailAddress " +
                "From ARPayment A Left Outer JOIN Debtor B on A.DebtorCode = B.AccNo WHERE A.DocKey = ?";

            DataRow row = dbSetting.GetFirstDataRow(sql, docKey);

            // An unknown DocKey gives an empty EmailAndFaxInfo rather than null, so callers need
            // no null check.
            if (row == null)
            {
                return new EmailAndFaxInfo();
            }
            else
            {
                EmailAndFaxInfo info = new EmailAndFaxInfo();
                // A missing debtor from the outer join gives DBNull values, whose ToString is an
                // empty string, so these fields become empty instead of throwing.
                info.Email = row["EmailAddress"].ToString();
                info.FaxNumber = row["Fax1"].ToString();
                info.FaxRecipient = row["Name"].ToString();
                // For example DocNo P-100 and name N give "<localized RP text> P-100, dated <date
                // in the general setting's format>, for N".
                info.Subject = string.Format("{0} {1}, dated {2}, for {3}",
                    DocumentType.ToLocalizedString("RP"), row["DocNo"].ToString(),
                    GeneralSetting.GetOrCreate(dbSetting).FormatDate(CYDETOR.Data.Convert.ToDateTime(row["DocDate"])),
                    row["Name"].ToString());

                // The same parts without the date give "<localized RP text> P-100 for N", passed
                // through ConvertToValidFilename before it is stored.
                string attachmentFilename = string.Format("{0} {1} for {2}",
                    DocumentType.ToLocalizedString("RP"), row["DocNo"].ToString(), row["Name"].ToString());
                info.AttachmentPdfFilename = StringHelper.ConvertToValidFilename(attachmentFilename);

                return info;
            }
        }
        #endregion

    }
}
