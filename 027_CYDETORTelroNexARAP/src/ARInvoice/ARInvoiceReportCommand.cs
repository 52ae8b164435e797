/*
 * Supplies the data sets behind AR invoice reports: the single-document report, the document
 * listing report, and designer data for each. Create builds the SQL subclass when the server type
 * is SQL and attaches the DB settings. The virtual Load methods, which return null here, are meant
 * to return raw tables. The two Preparing methods then move those tables into a
 * DocumentReportDataSet, relate them by DocKey and add default tables. The listing path also adds
 * a one-row "Report Option" table built from the reporting criteria. Report options are read from
 * a per-user settings file on construction and written back by SaveReportOption.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Windows.Forms;

using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.ARInvoice
{
    public class ARInvoiceReportCommand
    {
        /// <summary>
        /// Passed as the data name of every listing data set, in both the printed and the designer
        /// paths.
        /// </summary>
        public const string ListingStyleReportType = "AR Invoice Listing";
        protected static string myColumnName;

        /// <summary>
        /// {0} and {1} sit between "*" and FROM, so callers can append extra select items or leave
        /// them empty; {2} is the key string handed to LIST.
        /// </summary>
        protected const string LoadDocumentListingReportMasterDataSQL =
@"SELECT * {0} {1} FROM vARInvoice WHERE DocKey IN (SELECT * FROM LIST('{2}')) ";

        /// <summary>
        /// Detail rows come back ordered by Seq; the same key string fills {0}.
        /// </summary>
        protected const string LoadDocumentListingReportDetailDataSQL =
@"SELECT * FROM vARInvoiceDetail WHERE DocKey IN (SELECT * FROM LIST('{0}')) ORDER BY Seq";

        /// <summary>
        /// The left outer join keeps invoices whose DebtorCode has no matching Debtor row; {0} is
        /// the select list and {1} the where clause.
        /// </summary>
        protected const string DocumentStyleReportingBasicSearchSQL =
@"SELECT {0} FROM ARInvoice LEFT OUTER JOIN Debtor ON (ARInvoice.DebtorCode=Debtor.AccNo) WHERE {1}";

        /// <summary>
        /// The loaded tables must carry these names, because the relations below look tables up by
        /// name.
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

        protected DataTable myDocumentListingDataTable;

        /// <summary>
        /// Starts as an empty criteria, so the field is non-null before any Get call replaces it.
        /// </summary>
        protected ARInvoiceReportingCriteria myCriteria = new ARInvoiceReportingCriteria();

        /// <summary>
        /// Internal, so code outside this assembly cannot construct it directly and goes through
        /// Create, which also sets myDBSetting.
        /// </summary>
        internal ARInvoiceReportCommand()
        {                
            try
            {
                // Any exception is swallowed and leaves myReportOption null, including an
                // InvalidCastException when the stored object is not a BasicReportOption.
                myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("ARInvoiceReportOption.setting");
            }
            catch { }
            // Falling back to defaults means ReportOption is never null once construction
            // finishes.
            if (myReportOption == null)
                myReportOption = new BasicReportOption();
        }

        /// <summary>
        /// Only DBServerType.SQL is accepted; any other type throws an ArgumentException whose
        /// localized message names the type.
        /// </summary>
        public static ARInvoiceReportCommand Create(DBSetting dbSetting)
        {
            ARInvoiceReportCommand reportCommandProvider;
            if (dbSetting.ServerType == DBServerType.SQL)
            {
                reportCommandProvider = new ARInvoiceReportCommandSQL();
            }
            else                
                throw new ArgumentException(Localizer.GetString(ARAPStringId.ErrorMsg_InvalidServerType, dbSetting.ServerType));

            // Set after construction because the constructor takes no settings; both Preparing
            // methods pass it to each new DocumentReportDataSet.
            reportCommandProvider.myDBSetting = dbSetting;
            return reportCommandProvider;
        }

        public void SaveReportOption()
        {
            // Writes to the same file name the constructor reads, so the next instance picks up
            // these options.
            PersistenceUtil.SaveUserSetting(myReportOption, "ARInvoiceReportOption.setting");
        }

        public BasicReportOption ReportOption
        {
            get { return myReportOption; }
        }

        public DBSetting DBSetting
        {
            get { return myDBSetting; }
        }

        /// <summary>
        /// Does nothing unless a derived class overrides it.
        /// </summary>
        public virtual void DocumentListingBasicSearch(ARInvoiceReportingCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
        }

        public virtual void AdvanceSearch(ARInvoiceAdvanceCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
        }

        #region Report Designer
        /// <summary>
        /// Returns null here; GetReportDesignerDataSource hands the result straight to
        /// PreparingReportDataSet, which reads Tables[0], so an override must return a set holding
        /// the four tables.
        /// </summary>
        protected virtual DataSet LoadDesignerReportData()
        {
            return null;
        }
        #endregion

        #region Doc Report Designer
        /// <summary>
        /// Same contract as LoadDesignerReportData, for the one document given by docKey.
        /// </summary>
        protected virtual DataSet LoadReportData(long docKey, ARInvoiceReportingCriteria criteria)
        {
            return null;
        }

        /// <summary>
        /// Moves the first four tables out of dsReportData into a new DocumentReportDataSet,
        /// relates them and adds default tables; any further tables stay in dsReportData.
        /// </summary>
        private DocumentReportDataSet PreparingReportDataSet(DataSet dsReportData)
        {            
            DocumentReportDataSet reportDataset = new DocumentReportDataSet(myDBSetting, "AR Invoice", "AR Invoice Master",
                                                                                     "AR Invoice Detail");               
            // Tables[0] is read again after each removal, so tables are taken by position in
            // source order: master, detail, GL detail, GL summary.
            DataTable masterTable = dsReportData.Tables[0];
            // A DataTable can belong to only one DataSet, so it has to leave the source before Add
            // accepts it.
            dsReportData.Tables.Remove(masterTable);
            reportDataset.Tables.Add(masterTable);
       
            DataTable detailTable = dsReportData.Tables[0];
		    dsReportData.Tables.Remove(detailTable);
		    reportDataset.Tables.Add(detailTable);                       

            DataTable glDetailTable = dsReportData.Tables[0];		    
            dsReportData.Tables.Remove(glDetailTable);		    
            reportDataset.Tables.Add(glDetailTable);	

            DataTable glSummaryTable = dsReportData.Tables[0];		    
            dsReportData.Tables.Remove(glSummaryTable);		    
            reportDataset.Tables.Add(glSummaryTable);	

            // Setup Relation
            DataRelation masterDetailRelation = new DataRelation("MasterDetailRelation", reportDataset.Tables[MasterTableName].Columns["DocKey"], reportDataset.Tables[DetailTableName].Columns["DocKey"], false);
            // Links master and detail rows by DocKey; the false flag creates no unique or
            // foreign-key constraints, so duplicate or unmatched keys do not throw.
            reportDataset.Relations.Add(masterDetailRelation);
		    // GL detail rows join the master through SourceKey rather than DocKey; the GL summary
		    // table gets no relation.
		    DataRelation masterGLDetailRelation = new DataRelation(GLDetailTableName, reportDataset.Tables[MasterTableName].Columns["DocKey"], reportDataset.Tables[GLDetailTableName].Columns["SourceKey"], false);		    
		    reportDataset.Relations.Add(masterGLDetailRelation);	
            
            reportDataset.AddDefaultTables(); 
            return reportDataset;                                                
        }

        public object GetReportDesignerDataSource()
        {
            DataSet dsReportData = LoadDesignerReportData();
            DocumentReportDataSet reportDataset = PreparingReportDataSet(dsReportData);
            return reportDataset;
        }

        public object GetReportDataSource(long docKey, ARInvoiceReportingCriteria criteria)
        {                       
            // Stored before loading, so derived loaders can also reach the criteria through the
            // protected field.
            myCriteria = criteria;
            DataSet dsReportData = LoadReportData(docKey, criteria);
            DocumentReportDataSet reportDataset = PreparingReportDataSet(dsReportData);
            return reportDataset;
        }
        

        public void PrintReport(SearchCriteria criteria)
        {
        }
        #endregion 

        #region Document Listing Style Report
      	/// <summary>
      	/// Performs the same four positional table moves as PreparingReportDataSet, plus a one-row
      	/// "Report Option" table taken from criteria; a null criteria yields fixed defaults
      	/// instead.
      	/// </summary>
      	private DocumentReportDataSet PreparingDocumentListingReportDataSet(DataSet dsReportData, ARInvoiceReportingCriteria criteria, string dataName)
        {
        	// dataName becomes the data set's name, and an extra "AR GL Detail" argument is passed
        	// compared with the single-document set.
        	DocumentReportDataSet reportDataset = new DocumentReportDataSet( myDBSetting, dataName,
																											 "AR Invoice Master",
																											 "AR Invoice Detail",
                                                                                                             "AR GL Detail");                                                                             
   
            DataTable masterTable = dsReportData.Tables[0];
		    dsReportData.Tables.Remove(masterTable);
		    reportDataset.Tables.Add(masterTable);
            
            DataTable detailTable = dsReportData.Tables[0];
		    dsReportData.Tables.Remove(detailTable);
		    reportDataset.Tables.Add(detailTable);                       
            
            DataTable glDetailTable = dsReportData.Tables[0];		    
            dsReportData.Tables.Remove(glDetailTable);		    
            reportDataset.Tables.Add(glDetailTable);	
		    
		    DataTable glSummaryTable = dsReportData.Tables[0];		    
            dsReportData.Tables.Remove(glSummaryTable);		    
            reportDataset.Tables.Add(glSummaryTable);	

            #region "Generate Report Option"
            // Option values are stored as text, with flags written as "Yes" or "No"; only the two
            // dates are typed as DateTime.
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
                DataRow row =reportOptionTable.NewRow(); 
                string readableCriteria = "";
                // Each line is followed by "\n": a ReadableTextArray of {"A", "B"} gives "A\nB\n",
                // trailing newline included.
                foreach (string criteriaText in criteria.ReadableTextArray)
                {
                    readableCriteria = readableCriteria + criteriaText + "\n";
                }
                row["Criteria"] = readableCriteria;
                row["ShowCriteria"] = criteria.IsShowCriteria ? "Yes" : "No";
                row["GroupBy"] = criteria.GroupBy;
                row["SortBy"] = criteria.SortBy;
                row["ShowTransactionDescription"] = criteria.IsShowTransactionDescription ? "Yes" : "No";
                row["ShowProject"] = criteria.IsShowProject ? "Yes" : "No";
                row["ShowDepartment"] = criteria.IsShowDepartment ? "Yes" : "No";
                row["FromDate"] = criteria.FromDate;
                row["ToDate"] = criteria.ToDate;
                reportOptionTable.Rows.Add(row);
            }
            else
            {
                // Without criteria the row holds fixed defaults; FromDate and ToDate are never set
                // and stay DBNull.
                DataRow row =reportOptionTable.NewRow();
                row["Criteria"] = "Default criteria";
                row["ShowCriteria"] = "Yes";
                row["GroupBy"] = "Debtor Code";
                row["SortBy"] = "Date";
                row["ShowTransactionDescription"] = "No";
                row["ShowProject"] = "No";
                row["ShowDepartment"] = "No";
                reportOptionTable.Rows.Add(row);                                        
            }

            // Added before the relations and AddDefaultTables, next to the four moved tables.
            reportDataset.Tables.Add(reportOptionTable);
            #endregion

		    // Setup Relation
            DataRelation masterDetailRelation = new DataRelation("MasterDetailRelation", reportDataset.Tables[MasterTableName].Columns["DocKey"], reportDataset.Tables[DetailTableName].Columns["DocKey"], false);
            reportDataset.Relations.Add(masterDetailRelation);
		    // The GL relation is named by the GLDetail constant and links to the GL detail table's
		    // source key column.
		    DataRelation masterGLDetailRelation = new DataRelation(GLDetailTableName, reportDataset.Tables[MasterTableName].Columns["DocKey"], reportDataset.Tables[GLDetailTableName].Columns["sourceKey"], false);            
            reportDataset.Relations.Add(masterGLDetailRelation);
            
            reportDataset.AddDefaultTables(); 
            return reportDataset;                                                
        }

        /// <summary>
        /// docKeys is passed unchanged to LoadDocumentListingReportData; a null criteria sends the
        /// option row to its defaults.
        /// </summary>
        public object GetDocumentListingReportDataSource(string docKeys, ARInvoiceReportingCriteria criteria)
        {                       
            myCriteria = criteria;
        	DataSet dsReportData = LoadDocumentListingReportData(docKeys, criteria);
            DocumentReportDataSet reportDataset = PreparingDocumentListingReportDataSet(dsReportData, criteria, ListingStyleReportType);
            return reportDataset;
        }

        /// <summary>
        /// Designer path: loads data without any keys but still builds the option row from the
        /// supplied criteria.
        /// </summary>
        public object GetDocumentListingReportDesignerDataSource(ARInvoiceReportingCriteria criteria)
        {
            myCriteria = criteria;
            DataSet dsReportData = LoadDocumentListingReportDesignerData();
            DocumentReportDataSet reportDataset = PreparingDocumentListingReportDataSet(dsReportData, criteria, ListingStyleReportType);
            return reportDataset;
        }

        /// <summary>
        /// Returns null here; an override must return master, detail, GL detail and GL summary in
        /// that order, since the Preparing method reads them by position.
        /// </summary>
        protected virtual DataSet LoadDocumentListingReportData(string docKeys, ARInvoiceReportingCriteria criteria)
        {
        	return null;
        }

        protected virtual DataSet LoadDocumentListingReportDesignerData()
        {
            return null;
        }
        #endregion 

        /// <summary>
        /// Delegate type for a handler that receives a data table and a source data table.
        /// </summary>
        protected delegate void OnUpdateRowOtherDataTablesDelegate(DataTable datatable, DataTable dataTableSource);
    }
}
