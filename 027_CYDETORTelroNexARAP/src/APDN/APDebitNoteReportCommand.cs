/*
 * Produces report data sets for AP debit notes, both per-document and listing style. The static
 * Create picks a concrete subclass by server type. The base Load methods return null, so the
 * actual data comes from the subclass overrides. Each public Get method first calls a Load method,
 * then passes the loaded DataSet to a preparing method. That method moves the loaded tables into a
 * DocumentReportDataSet, adds derived tables, and links the tables by DocKey. Report options are
 * read from a per-user setting file when the object is built and written back by SaveReportOption.
 */
using System;
using System.Windows.Forms;

using System.Data;
using System.Data.SqlClient;

using CYDETOR.Data;
using CYDETOR.Localization;

using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Settings;

namespace CYDETOR.TelroNex.ARAP.APDN
{
    public class APDebitNoteReportCommand
    {
        public const string DocumentStyleReportType = "AP Debit Note Document";
        /// <summary>
        /// This name is passed as the data name of the DocumentReportDataSet built for listing
        /// reports.
        /// </summary>
        public const string ListingStyleReportType = "AP Debit Note Listing";
        
        /// <summary>
        /// The {0} and {1} placeholders sit directly after SELECT *, so a non-empty value must
        /// begin with a comma for the SQL to stay valid. {2} is the document-key list handed to
        /// LIST().
        /// </summary>
        protected const string LoadDocumentListingReportMasterDataSQL = "SELECT * {0} {1} FROM vAPDebitNote WHERE DocKey IN (SELECT * FROM LIST('{2}')) ";
        /// <summary>
        /// Detail rows are joined to vTaxType so that tax-type columns travel with each line, and
        /// they are ordered by Seq within the listed documents.
        /// </summary>
        protected const string LoadDocumentListingReportDetailDataSQL = "SELECT * FROM vAPDebitNoteDetail LEFT OUTER JOIN vTaxType on vTaxType.TaxType = vAPDebitNoteDetail.TaxType WHERE DocKey IN (SELECT * FROM LIST('{0}')) ORDER BY Seq";

        /// <summary>
        /// The designer variant samples the first 100 documents by DocKey instead of taking a key
        /// list.
        /// </summary>
        protected const string LoadDesignDocumentListingReportMasterDataSQL = "SELECT TOP 100 * {0} {1} FROM vAPDebitNote ORDER BY DocKey";
        /// <summary>
        /// The subquery repeats the same TOP 100 ordering as the master query, so the sampled
        /// detail rows belong to exactly the sampled master rows.
        /// </summary>
        protected const string LoadDesignDocumentListingReportDetailDataSQL = "SELECT * FROM vAPDebitNoteDetail LEFT OUTER JOIN vTaxType on vTaxType.TaxType = vAPDebitNoteDetail.TaxType WHERE DocKey IN (SELECT TOP 100 DocKey FROM vAPDebitNote ORDER BY DocKey) ORDER BY DocKey, Seq";

        /// <summary>
        /// {0} is the column list and {1} the condition. Creditor and Area are joined so that a
        /// condition can refer to their columns.
        /// </summary>
        protected const string DocumentStyleReportingBasicSearchSQL = " SELECT {0} FROM APDN LEFT OUTER JOIN Creditor ON (APDN.CreditorCode=Creditor.AccNo) LEFT OUTER JOIN Area ON (Creditor.AreaCode=Area.AreaCode) WHERE {1}";
        
        /// <summary>
        /// Because this field is static, one value is shared by every instance.
        /// </summary>
        protected static string myColumnName;

        /// <summary>
        /// These names are how the preparing methods find the tables, so the loaded tables must
        /// already carry them.
        /// </summary>
        protected const string MasterTableName = "Master";
        protected const string DetailTableName = "Detail";
        protected const string GLDetailTableName = "GLDetail";
        protected const string GLSummaryTableName = "GLSummary";        
        
        protected DBSetting myDBSetting;
        
        protected Form myInvokeFormOwner;

        protected SqlDataAdapter sqlDataAdapter1;
        protected SqlDataAdapter sqlDataAdapter2;
        
        private BasicReportOption myReportOption;

        /// <summary>
        /// This default is replaced whenever a Get method receives a criteria object.
        /// </summary>
        protected APDebitNoteReportingCriteria myCriteria = new APDebitNoteReportingCriteria();
        protected DataTable myDocumentListingDataTable;

        /// <summary>
        /// Errors while loading the saved options are swallowed, and a fresh BasicReportOption is
        /// used instead, so ReportOption is never null after construction.
        /// </summary>
        internal APDebitNoteReportCommand()
        {
            myInvokeFormOwner = null;
            try
            {
                myReportOption = (BasicReportOption) PersistenceUtil.LoadUserSetting("APDebitNoteReportOption.setting");
            }
            catch
            {
            }

            if (myReportOption == null)
                myReportOption = new BasicReportOption();
        }

        /// <summary>
        /// SQL Server is the only accepted server type, and any other type throws
        /// ArgumentException. myDBSetting is assigned only after construction, so constructors
        /// cannot use it.
        /// </summary>
        public static APDebitNoteReportCommand Create(DBSetting dbSetting)
        {
            APDebitNoteReportCommand command;

            if (dbSetting.ServerType == DBServerType.SQLServer)
                command = new APDebitNoteReportCommandSQL();
            else
                throw new System.ArgumentException(Localizer.GetString(ARAPStringId.ErrorMsg_InvalidServerType, dbSetting.ServerType));

            command.myDBSetting = dbSetting;
            return command;
        }        

        public void SaveReportOption()
        {
            // This writes to the same file name that the constructor reads.
            PersistenceUtil.SaveUserSetting(myReportOption, "APDebitNoteReportOption.setting");
        }
        public BasicReportOption ReportOption
        {
            get { return myReportOption; }
        }

        public DBSetting DBSetting
        {
            get { return myDBSetting; }
        }

        public virtual void DocumentListingBasicSearch(APDebitNoteReportingCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {            
        }

        public virtual void AdvanceSearch(APDebitNoteAdvanceCriteria criteria, string columnName,DataTable resultDataTable, string checkEditColumnName)
        {            
        }        

        protected virtual DataSet LoadDesignerReportData()
        {
            return null;
        }

        /// <summary>
        /// A subclass must override this, because the null returned here would be passed directly
        /// to PreparingReportDataSet.
        /// </summary>
        protected virtual DataSet LoadReportData(long docKey)
        {
            return null;
        }

        /// <summary>
        /// A DataTable can belong to only one DataSet, so each table is removed from the loaded set
        /// before it is added here. The first table is always moved, and up to two more are moved
        /// if present. After that, number wording is added from NetTotal and tax descriptions are
        /// filled in. Master is then linked to Detail and GLDetail when those exist, and to
        /// TaxSummary in every case. The relations are built without constraints, so a child row
        /// with no matching master does not throw.
        /// </summary>
        private DocumentReportDataSet PreparingReportDataSet(DataSet dsReportData)
        {
            DocumentReportDataSet ds = new DocumentReportDataSet(myDBSetting, "AP Debit Note", "AP Debit Note Master", "AP Debit Note Detail");
            DataTable taxSummaryTable;
            DataRelation drel2;
            
            DataTable dt = dsReportData.Tables[0];
            dsReportData.Tables.Remove(dt); 
            ds.Tables.Add(dt);

            if (dsReportData.Tables.Count > 0)
            {
                DataTable imagetable = dsReportData.Tables[0];
                dsReportData.Tables.Remove(imagetable);
                ds.Tables.Add(imagetable);
            }

            if (dsReportData.Tables.Count > 0)
            {
                DataTable rpttable = dsReportData.Tables[0];
                dsReportData.Tables.Remove(rpttable);
                ds.Tables.Add(rpttable);
            }
            
            // Tables[0] is the first table moved, so the loaded set must put its master table
            // first.
            Currency.Create(myDBSetting).AddColumnsToFillNumberWording(ds.Tables[0], "NetTotal");
            CommonFunction.AddTaxDescription(myDBSetting, ds.Tables[MasterTableName], ds.Tables[DetailTableName]);

            if (ds.Tables.IndexOf(DetailTableName) >= 0)
            {
                DataRelation relation = new DataRelation("MasterDetailRelation", ds.Tables[MasterTableName].Columns["DocKey"], ds.Tables[DetailTableName].Columns["DocKey"], false);
                ds.Relations.Add(relation);
            }

            if (ds.Tables.IndexOf(GLDetailTableName) >= 0)
            {
                DataRelation relation = new DataRelation(GLDetailTableName, ds.Tables[MasterTableName].Columns["DocKey"], ds.Tables[GLDetailTableName].Columns["SourceKey"], false);

                ds.Relations.Add(relation);
            }
            // The summary is calculated every time but is added only when no table named
            // TaxSummary was loaded. The relation below looks the table up by that name, so
            // whichever TaxSummary table is present gets linked.
            taxSummaryTable = CommonFunction.CalculateTaxSummary(myDBSetting, ds.Tables[MasterTableName], ds.Tables[DetailTableName], TaxSummaryCallerType.ARAP);
            if (! ds.Tables.Contains("TaxSummary"))
                ds.Tables.Add(taxSummaryTable);

            drel2 = new DataRelation("APDebitNoteTaxSummaryRelation", ds.Tables[MasterTableName].Columns["DocKey"], ds.Tables["TaxSummary"].Columns["DocKey"], false);
            
            ds.Relations.Add(drel2);
            ds.AddDefaultTables();

            return ds;
        }


        public object GetReportDesignerDataSource()
        {
            DataSet dsReportData = this.LoadDesignerReportData();
            return this.PreparingReportDataSet(dsReportData);
        }

        public object GetReportDataSource(long docKey)
        {
            DataSet dsReportData = this.LoadReportData(docKey);
            return this.PreparingReportDataSet(dsReportData);
        }

        /// <summary>
        /// This stores the criteria and loads the listing data, but shapes the result with the
        /// per-document PreparingReportDataSet rather than the listing one.
        /// </summary>
        public object GetReportDataSource(string dockeys, APDebitNoteReportingCriteria criteria)
        {
            myCriteria = criteria;
            DataSet dsReportData = this.LoadDocumentListingReportData(dockeys, criteria);
            return PreparingReportDataSet(dsReportData);
        }

        public void PrintReport(SearchCriteria criteria)
        {
        }

        /// <summary>
        /// This moves exactly four tables, always taking index 0 as each earlier one is removed, so
        /// the loaded set needs at least four. It then adds a one-row "Report Option" table and
        /// links Master to Detail and to GLDetail by name.
        /// </summary>
        private DocumentReportDataSet PreparingDocumentListingReportDataSet(DataSet dsReportData, APDebitNoteReportingCriteria criteria, string dataName)
        {
            DocumentReportDataSet ds = new DocumentReportDataSet(myDBSetting, dataName, "AP Debit Note Master", "AP Debit Note Detail");
            DataRelation relation;

            DataTable tableToRemove = dsReportData.Tables[0];
            dsReportData.Tables.Remove(tableToRemove);
            ds.Tables.Add(tableToRemove);

            DataTable masterTable = dsReportData.Tables[0];
            dsReportData.Tables.Remove(masterTable);
            ds.Tables.Add(masterTable);

            DataTable detailTable = dsReportData.Tables[0];
            dsReportData.Tables.Remove(detailTable);
            ds.Tables.Add(detailTable);

            DataTable lastTable = dsReportData.Tables[0];
            dsReportData.Tables.Remove(lastTable);
            ds.Tables.Add(lastTable);

            // create report option datatable
            DataTable reportOption = new DataTable("Report Option");
            reportOption.Columns.Add("Criteria", typeof(string));
            reportOption.Columns.Add("ShowCriteria", typeof(string));
            reportOption.Columns.Add("GroupBy", typeof(string));
            reportOption.Columns.Add("SortBy", typeof(string));
            reportOption.Columns.Add("ShowTransactionDescription", typeof(string));
            reportOption.Columns.Add("ShowProject", typeof(string));
            reportOption.Columns.Add("ShowDepartment", typeof(string));
            reportOption.Columns.Add("FromDate", typeof(DateTime));
            reportOption.Columns.Add("ToDate", typeof(DateTime));

            // get criteria
            if (criteria != null)
            {
                DataRow row = reportOption.NewRow();
                string criteriaString = "";
                // Each criteria line is followed by a newline, so the items "A" and "B" give
                // "A\nB\n".
                foreach (string item in criteria.ReadableTextArray)
                {
                    criteriaString += item + "\n";
                }
                row["Criteria"] = criteriaString;
                // The flags are stored as the strings "Yes" and "No" rather than as booleans.
                row["ShowCriteria"] = criteria.IsShowCriteria ? "Yes" : "No";
                row["GroupBy"] = criteria.GroupBy;
                row["SortBy"] = criteria.SortBy;
                row["ShowTransactionDescription"] = (criteria.IsShowTransactionDescription) ? "Yes" : "No";
                row["ShowProject"] = (criteria.IsShowProject) ? "Yes" : "No";
                row["ShowDepartment"] = (criteria.IsShowDepartment) ? "Yes" : "No";
                row["FromDate"] = criteria.FromDate;
                row["ToDate"] = criteria.ToDate;
                reportOption.Rows.Add(row);
            }
            else
            {
                // With no criteria, fixed defaults are used and FromDate and ToDate stay DBNull.
                DataRow row = reportOption.NewRow();
                row["Criteria"] = "Default criteria";
                row["ShowCriteria"] = "Yes";
                row["GroupBy"] = "Creditor Code";
                row["SortBy"] = "Date";
                row["ShowTransactionDescription"] = "No";
                row["ShowProject"] = "No";
                row["ShowDepartment"] = "No";
                reportOption.Rows.Add(row);
            }

            ds.Tables.Add(reportOption);

            // Create the relation of datatable
            relation = new DataRelation("MasterDetailRelation", ds.Tables[MasterTableName].Columns["DocKey"], ds.Tables[DetailTableName].Columns["DocKey"], false);
            ds.Relations.Add(relation);

            relation = new DataRelation(GLDetailTableName, ds.Tables[MasterTableName].Columns["DocKey"], ds.Tables[GLDetailTableName].Columns["sourceKey"], false);
            ds.Relations.Add(relation);


            ds.AddDefaultTables();

            return ds;
        }

        public object GetDocumentListingReportDataSource(string docKeys, APDebitNoteReportingCriteria criteria)
        {
            this.myCriteria = criteria;
            DataSet dsReportData = this.LoadDocumentListingReportData(docKeys, criteria);
            return this.PreparingDocumentListingReportDataSet(dsReportData, criteria, ListingStyleReportType);
        }

        /// <summary>
        /// The designer path loads sample data with no key list, but it still uses the criteria to
        /// fill the report-option row.
        /// </summary>
        public object GetDocumentListingReportDesignerDataSource(APDebitNoteReportingCriteria criteria)
        {
            this.myCriteria = criteria;
            DataSet dsReportData = this.LoadDocumentListingReportDesignerData();
            return this.PreparingDocumentListingReportDataSet(dsReportData, criteria, ListingStyleReportType);
        }

        protected virtual DataSet LoadDocumentListingReportData(string docKeys, APDebitNoteReportingCriteria criteria)
        {
            return null;
        }

        protected virtual DataSet LoadDocumentListingReportDesignerData()
        {
            return null;
        }

        public static EmailAndFaxInfo GetEmailAndFaxInfo(long docKey, DBSetting dbSetting)
        {
            // The single ? is filled positionally with docKey. The left join keeps the debit note
            // even when its creditor is missing.
            string sql = "Select B.CompanyName As Name, B.Fax1, A.DocNo, A.DocDate, B.EmailAddress From APDN A Left Outer JOIN Creditor B on A.CreditorCode = B.AccNo WHERE A.DocKey = ?";
            DataRow row = dbSetting.GetFirstDataRow(sql, docKey);
            // An unknown docKey yields an empty EmailAndFaxInfo rather than null.
            if (row == null)
                return new EmailAndFaxInfo();

            EmailAndFaxInfo info = new EmailAndFaxInfo();
            // ToString turns DBNull into an empty string, so missing creditor data gives blank
            // fields instead of an exception.
            info.Email = row["EmailAddress"].ToString();
            info.FaxNumber = row["Fax1"].ToString();
            info.FaxRecipient = row["Name"].ToString();
            // For example, DocNo DN001 and creditor name X give "<localized PD> DN001, dated <date
            // in the configured format>, for X".
            info.Subject = string.Format("{0} {1}, dated {2}, for {3}", DocumentType.ToLocalizedString("PD")
                , row["DocNo"].ToString(), GeneralSetting.GetOrCreate(dbSetting).FormatDate(CYDETOR.Data.Convert.ToDateTime(row["DocDate"])), row["Name"].ToString());
            string fileName = string.Format("{0} {1} for {2}", DocumentType.ToLocalizedString("PD"), row["DocNo"].ToString(), row["Name"].ToString());
            // The attachment name follows the subject without the date and is passed through
            // ConvertToValidFilename before use.
            info.AttachmentPdfFilename = Misc.StringHelper.ConvertToValidFilename(fileName);
            return info;
        }

        protected delegate void OnUpdateRowOtherDataTablesDelegate(DataTable datatable, DataTable dataTableSource);

    }
}
