/*
 * Supplies report data for AP payments, for both single-document reports and listing reports, plus
 * e-mail and fax details for one payment. Create is the entry point: it builds an
 * APPaymentReportCommandSQL for SQL servers, stores the DBSetting, and throws for any other server
 * type. Each public Get*DataSource method calls a virtual loader, which returns null in this base
 * class. It then passes the loaded DataSet to a preparing step that copies the tables into a
 * DocumentReportDataSet, links them with relations, adds default tables and renames some tables
 * for display. Report options are loaded from a per-user setting file on construction and written
 * back by SaveReportOption.
 */
using System;
using System.Text;

using System.Data;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Controls;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.APPayment
{
    public class APPaymentReportCommand
    {
        public const string ListingStyleReportType = "AP Payment Listing";

        /// <summary>
        /// The {0} and {1} slots sit between 'SELECT *' and FROM, so any text substituted there
        /// becomes part of the select list. {2} is the document key list, placed inside the quoted
        /// LIST argument.
        /// </summary>
        protected const string LoadDocumentListingReportMasterDataSQL = "SELECT * {0} {1} FROM vAPPayment WHERE DocKey IN (SELECT * FROM LIST('{2}')) ";
        protected const string LoadDocumentListingReportDetailDataSQL = "SELECT * FROM vAPPaymentDetail WHERE DocKey IN (SELECT * FROM LIST('{0}')) ORDER BY Seq";
        /// <summary>
        /// A union of two branches with the same columns: knock-offs of type PB joined to APInvoice
        /// and reported as 'IV', and knock-offs of type PD joined to APDN and reported as 'DN'. The
        /// key list {0} is substituted into both branches.
        /// </summary>
        protected const string LoadDocumentListingReportKnockOffDetailDataSQL = "SELECT A.DocKey, A.KnockOffDocKey, 'IV' AS DocType, B.DocNo, B.SupplierInvoiceNo AS SupplierDocNo, B.DocDate, B.NetTotal AS OrgAmount, B.Outstanding, A.Amount AS PaidAmount, A.GainLossDate AS KnockOffDate from APPaymentKnockOff A, APInvoice B WHERE A.KnockOffDocType='PB' AND A.KnockOffDocKey=B.DocKey AND A.DocKey IN (SELECT * FROM LIST('{0}')) UNION ALL SELECT A.DocKey, A.KnockOffDocKey, 'DN' AS DocType, B.DocNo, B.SupplierDNNo AS SupplierDocNo, B.DocDate, B.NetTotal AS OrgAmount, B.Outstanding, A.Amount AS PaidAmount, A.GainLossDate AS KnockOffDate from APPaymentKnockOff A, APDN B WHERE A.KnockOffDocType='PD' AND A.KnockOffDocKey=B.DocKey AND A.DocKey IN (SELECT * FROM LIST('{0}'))";
        protected const string LoadDocumentListingReportWithholdingTaxDocDtlDataSQL = "SELECT * FROM vWithholdingTaxDocDTL WHERE DocKey IN (SELECT * FROM LIST('{0}'))";
        /// <summary>
        /// {0} is the select list and {1} the WHERE condition. The left outer joins keep payments
        /// whose creditor, area, project or department has no matching row, and those joined
        /// columns come back null.
        /// </summary>
        protected const string DocumentStyleReportingBasicSearchSQL = " SELECT {0} FROM APPayment LEFT OUTER JOIN Creditor ON (APPayment.CreditorCode=Creditor.AccNo) LEFT OUTER JOIN Area ON (Creditor.AreaCode=Area.AreaCode) LEFT OUTER JOIN Project ON (APPayment.ProjNo = Project.ProjNo) LEFT OUTER JOIN Dept ON (APPayment.DeptNo = Dept.DeptNo) WHERE {1}";

        /// <summary>
        /// Starts as an empty criteria object and is replaced by whatever criteria the listing
        /// methods receive, including null.
        /// </summary>
        protected APPaymentReportingCriteria myCriteria = new APPaymentReportingCriteria();
        protected DBSetting myDBSetting;
        protected System.Windows.Forms.Form myInvokeFormOwner;
        protected SqlDataAdapter sqlDataAdapter1;
        protected SqlDataAdapter sqlDataAdapter2;

        private BasicReportOption myReportOption;

        /// <summary>
        /// Static, so one value is shared by every instance of this class and of its subclasses.
        /// </summary>
        protected static string myColumnName;
        protected DataTable myDocumentListingDataTable;

        /// <summary>
        /// The loaders must use these exact table names, because CreateDataRelation and the
        /// renaming steps look tables up by them.
        /// </summary>
        protected const string MasterTableName = "Master";
        protected const string DetailTableName = "Detail";
        protected const string KnockOffDetailTableName = "KnockOffDetail";
        protected const string GLDetailTableName = "GLDetail";
        protected const string GLSummaryTableName = "GLSummary";
        protected const string WithholdingTaxDocDtlTableName = "WithholdingTaxDocDtl";

        /// <summary>
        /// Internal, so outside code gets instances only through Create. myDBSetting is still unset
        /// while this constructor runs.
        /// </summary>
        internal APPaymentReportCommand()
        {
            this.myInvokeFormOwner = null;
            // Any failure while loading or casting the saved option, such as a missing file or a
            // setting of another type, is swallowed, and the default below is used instead.
            try
            {
                myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("APPaymentReportOption.setting");
            }
            catch
            {
                //Do nothing
            }

            if (myReportOption == null)
            {
                myReportOption = new BasicReportOption();
            }
        }

        #region Create -- Factory method
        public static APPaymentReportCommand Create(DBSetting dbSetting)
        {
            APPaymentReportCommand command;

            // Only SQL servers are supported; any other ServerType raises an ArgumentException
            // whose localized message names that type.
            if (dbSetting.ServerType == DBServerType.SQL)
            {
                command = new APPaymentReportCommandSQL();
            }
            else            
            {
                throw new System.ArgumentException(Localizer.GetString(ARAPStringId.ErrorMsg_InvalidServerType, dbSetting.ServerType));
            }

            command.myDBSetting = dbSetting;
            return command;
        }
        #endregion

        #region DocumentListingBasicSearch --
        public virtual void DocumentListingBasicSearch(APPaymentReportingCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
        }
        #endregion

        #region AdvanceSearch --
        public virtual void AdvanceSearch(APPaymentAdvanceCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
        }
        #endregion

        #region SaveReportOption --
        public void SaveReportOption()
        {
            PersistenceUtil.SaveUserSetting(myReportOption, "APPaymentReportOption.setting");
        }
        #endregion

        #region ReportOption
        public BasicReportOption ReportOption
        {
            get
            {
                return this.myReportOption;
            }
        }
        #endregion

        #region DBSetting --
        public DBSetting DBSetting
        {
            get { return myDBSetting; }
        }
        #endregion

        /// <summary>
        /// Each relation is created with createConstraints set to false, so no unique or foreign
        /// key constraints are added and child rows without a matching parent do not throw. All
        /// five named tables must exist with their DocKey, SourceKey and DtlKey columns, or the
        /// Tables indexer returns null and the call fails. Withholding-tax rows hang off detail
        /// lines by DtlKey, and G/L detail hangs off the master by SourceKey.
        /// </summary>
        private void CreateDataRelation(DataSet dsReport)
        {
            DataRelation relation = new DataRelation("MasterDetailRelation", dsReport.Tables[MasterTableName].Columns["DocKey"], dsReport.Tables[DetailTableName].Columns["DocKey"], false);
            dsReport.Relations.Add(relation);

            relation = new DataRelation(KnockOffDetailTableName, dsReport.Tables[MasterTableName].Columns["DocKey"], dsReport.Tables[KnockOffDetailTableName].Columns["DocKey"], false);
            dsReport.Relations.Add(relation);

            relation = new DataRelation(GLDetailTableName, dsReport.Tables[MasterTableName].Columns["DocKey"], dsReport.Tables[GLDetailTableName].Columns["SourceKey"], false);
            dsReport.Relations.Add(relation);

            relation = new DataRelation("WithholdingTaxDocDetailRelation", dsReport.Tables[DetailTableName].Columns["DtlKey"], dsReport.Tables[WithholdingTaxDocDtlTableName].Columns["DtlKey"], false);
            dsReport.Relations.Add(relation);
        }

        #region LoadDesignerReportData -- For loading the data for designer
        protected virtual DataSet LoadDesignerReportData()
        {
            return null;
        }
        #endregion

        #region LoadReportData -- Load the report data
        protected virtual DataSet LoadReportData(long docKey)
        {
            return null;
        }
        #endregion

        #region PreparingReportDataSet --
        private DocumentReportDataSet PreparingReportDataSet(DataSet dsReportData)
        {
            DocumentReportDataSet dsReport = new DocumentReportDataSet(myDBSetting, "AP Payment", "AP Payment Master", "AP Payment Detail", "AP Payment Knock Off Detail");

            Misc.DataSetHelper.TransferAllTables(dsReportData, dsReport);

            // Relations are built before the rename below because CreateDataRelation finds tables
            // by their original names. After renaming, the relations still point at the same table
            // objects.
            CreateDataRelation(dsReport);

            dsReport.AddDefaultTables();

            // Only the knock-off table is renamed for single-document reports; the G/L tables keep
            // their names here.
            dsReport.Tables[KnockOffDetailTableName].TableName = "Knock-Off Detail";

            return dsReport;
        }

        public object GetReportDesignerDataSource()
        {
            DataSet dsReportData = LoadDesignerReportData();
            return PreparingReportDataSet(dsReportData);
        }

        public object GetReportDataSource(long docKey)
        {
            DataSet dsReportData = LoadReportData(docKey);
            return PreparingReportDataSet(dsReportData);
        }

        /// <summary>
        /// Loads with the listing loader but prepares with the single-document path, so no Report
        /// Option table is added and the G/L tables are not renamed.
        /// </summary>
        public object GetReportDataSource(string dockeys, APPaymentReportingCriteria criteria)
        {
            myCriteria = criteria;
            DataSet dsReportData = LoadDocumentListingReportData(dockeys, criteria);
            return PreparingReportDataSet(dsReportData);
        }
        #endregion

        /// <summary>
        /// Always adds exactly one row: built from the criteria when given, otherwise a fixed
        /// default row. Flags are stored as the strings 'Yes' and 'No', not as booleans.
        /// </summary>
        private void AddReportOptionTable(DataSet dsReport, APPaymentReportingCriteria criteria)
        {
            DataTable dataTable = new DataTable("Report Option");
            dataTable.Columns.Add("Criteria", typeof(string));
            dataTable.Columns.Add("ShowCriteria", typeof(string));
            dataTable.Columns.Add("GroupBy", typeof(string));
            dataTable.Columns.Add("SortBy", typeof(string));
            dataTable.Columns.Add("ShowTransactionDescription", typeof(string));
            dataTable.Columns.Add("ShowProject", typeof(string));
            dataTable.Columns.Add("ShowDepartment", typeof(string));
            dataTable.Columns.Add("FromDate", typeof(DateTime));
            dataTable.Columns.Add("ToDate", typeof(DateTime));

            if (criteria != null)
            {
                DataRow dataRow = dataTable.NewRow();

                dataRow["Criteria"] = criteria.ReadableText;
                dataRow["ShowCriteria"] = criteria.IsShowCriteria ? "Yes" : "No";
                dataRow["GroupBy"] = criteria.GroupBy;
                dataRow["SortBy"] = criteria.SortBy;
                dataRow["ShowTransactionDescription"] = criteria.IsShowTransactionDescription ? "Yes" : "No";
                dataRow["ShowProject"] = criteria.IsShowProject ? "Yes" : "No";
                dataRow["ShowDepartment"] = criteria.IsShowDepartment ? "Yes" : "No";
                dataRow["FromDate"] = criteria.FromDate;
                dataRow["ToDate"] = criteria.ToDate;

                dataTable.Rows.Add(dataRow);
            }
            else
            {
                DataRow dataRow = dataTable.NewRow();

                dataRow["Criteria"] = "Default criteria";
                dataRow["ShowCriteria"] = "Yes";
                dataRow["GroupBy"] = "Debtor Code";
                dataRow["SortBy"] = "Date";
                dataRow["ShowTransactionDescription"] = "No";
                dataRow["ShowProject"] = "No";
                dataRow["ShowDepartment"] = "No";
                dataRow["FromDate"] = DateTime.Today;
                dataRow["ToDate"] = DateTime.Today;

                dataTable.Rows.Add(dataRow);
            }

            dsReport.Tables.Add(dataTable);
        }

        private DocumentReportDataSet PreparingDocumentListingReportDataSet(DataSet dsReportData, APPaymentReportingCriteria criteria)
        {
            DocumentReportDataSet dsReport = new DocumentReportDataSet(myDBSetting, ListingStyleReportType, "AP Payment Master", "AP Payment Detail");

            Misc.DataSetHelper.TransferAllTables(dsReportData, dsReport);

            CreateDataRelation(dsReport);

            AddReportOptionTable(dsReport, criteria);

            dsReport.AddDefaultTables();

            // GLSummary plays no part in CreateDataRelation but must be present by this point;
            // otherwise the indexer returns null and the rename throws.
            dsReport.Tables[KnockOffDetailTableName].TableName = "Knock-Off Detail";
            dsReport.Tables[GLDetailTableName].TableName = "G/L Detail";
            dsReport.Tables[GLSummaryTableName].TableName = "G/L Summary";

            return dsReport;
        }

        public object GetDocumentListingReportDataSource(string docKeys, APPaymentReportingCriteria criteria)
        {
            myCriteria = criteria;
            DataSet dsReportData = LoadDocumentListingReportData(docKeys, criteria);
            return PreparingDocumentListingReportDataSet(dsReportData, criteria);
        }

        /// <summary>
        /// Uses the designer loader, which takes no document keys, but still builds the Report
        /// Option row from the given criteria.
        /// </summary>
        public object GetDocumentListingReportDesignerDataSource(APPaymentReportingCriteria criteria)
        {
            myCriteria = criteria;
            DataSet dsReportData = LoadDocumentListingReportDesignerData();
            return PreparingDocumentListingReportDataSet(dsReportData, criteria);
        }

        protected virtual DataSet LoadDocumentListingReportData(string docKeys, APPaymentReportingCriteria criteria)
        {
            return null;
        }

        protected virtual DataSet LoadDocumentListingReportDesignerData()
        {
            return null;
        }

        #region GetEmailAndFaxInfo --
        /// <summary>
        /// Static, so it needs only a DBSetting and no instance. The ? placeholder is bound to
        /// docKey, and if no payment matches, an empty EmailAndFaxInfo is returned. A payment
        /// without a matching creditor still returns a row through the left join; its name, fax and
        /// e-mail are then DBNull, which ToString turns into empty strings.
        /// </summary>
        public static EmailAndFaxInfo GetEmailAndFaxInfo(long docKey, DBSetting dbSetting)
        {
            string sql = "Select B.CompanyName As Name, B.Fax1, A.DocNo, A.DocDate, B.EmailAddress From APPayment A Left Outer JOIN Creditor B on A.CreditorCode = B.AccNo WHERE A.DocKey = ?";
            DataRow dataRow = dbSetting.GetFirstDataRow(sql, docKey);
            if (dataRow == null)
            {
                return new EmailAndFaxInfo();
            }

            EmailAndFaxInfo info = new EmailAndFaxInfo();
            info.Email = dataRow["EmailAddress"].ToString();
            info.FaxNumber = dataRow["Fax1"].ToString();
            info.FaxRecipient = dataRow["Name"].ToString();
            // The subject reads '<localized PP type> <DocNo>, dated <date>, for <Name>', with the
            // date formatted by this database's general setting.
            info.Subject = string.Format("{0} {1}, dated {2}, for {3}",Document.DocumentType.ToLocalizedString("PP"), dataRow["DocNo"].ToString(), TelroNex.Settings.GeneralSetting.GetOrCreate(dbSetting).FormatDate(CYDETOR.Data.Convert.ToDateTime(dataRow["DocDate"])), dataRow["Name"].ToString());
            // For DocNo X1 and creditor N this gives '<localized PP type> X1 for N', which is then
            // turned into a valid file name for the PDF attachment.
            string doc = string.Format("{0} {1} for {2}", Document.DocumentType.ToLocalizedString("PP"), dataRow["DocNo"].ToString(), dataRow["Name"].ToString());
            info.AttachmentPdfFilename = Misc.StringHelper.ConvertToValidFilename(doc);
            return info;
        }
        #endregion

        protected delegate void OnUpdateRowOtherDataTablesDelegate(DataTable datatable, DataTable dataTableSource);

    }
}
