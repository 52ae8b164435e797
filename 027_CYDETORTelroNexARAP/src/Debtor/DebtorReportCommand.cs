/*
 * Builds report data for debtors, both a per-debtor master report and a "Debtor Listing" report,
 * and keeps the user's report options. Create is the only shown way to get an instance: it accepts
 * SQL servers only, builds the SQL-specific subclass and then sets the database setting. The
 * protected virtual loaders return null in this class, so data comes from overrides. The public
 * data-source methods pass the loaded DataSet into a preparing step. That step moves its tables
 * into a DocumentReportDataSet and adds default tables, and for the listing also adds a
 * report-option table and master-detail relations.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;
using CYDETOR.TelroNex;

namespace CYDETOR.TelroNex.ARAP.Debtor
{
    public class DebtorReportCommand
    {
        /// <summary>
        /// This constant is passed as the data name of the listing report dataset.
        /// </summary>
        public const string ListingStyleReportType = "Debtor Listing";

        protected CYDETOR.Data.DBSetting myDBSetting;
        private BasicReportOption myReportOption;
        protected DataTable myDocumentListingDataTable;

        /// <summary>
        /// Internal, so code outside this assembly cannot construct it and goes through Create;
        /// myDBSetting is still unset while this runs.
        /// </summary>
        internal DebtorReportCommand()
        {
            try
            {
                // Any failure while loading or casting the saved setting is swallowed, and the
                // null check below then falls back to a fresh default option.
                myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("ARInvoiceReportOption.setting");
            }
            catch { }

            if (myReportOption == null)
                myReportOption = new BasicReportOption();
        }

        /// <summary>
        /// Any server type other than SQL throws an ArgumentException with a localized message
        /// naming the type.
        /// </summary>
        public static DebtorReportCommand Create(CYDETOR.Data.DBSetting dbSetting)
        {
            DebtorReportCommand reportCommand;
            if (dbSetting.ServerType == DBServerType.SQL)
                reportCommand = new DebtorReportCommandSQL();
            else
                throw new System.ArgumentException(Localizer.GetString(ARAPStringId.ErrorMsg_InvalidServerType, dbSetting.ServerType));

            // Set after construction, so no constructor, base or derived, can use myDBSetting.
            reportCommand.myDBSetting = dbSetting;
            return reportCommand;
        }

        /// <summary>
        /// Writes to the same setting name the constructor reads, so saved options come back on the
        /// next Create.
        /// </summary>
        public void SaveReportOption()
        {
            PersistenceUtil.SaveUserSetting(myReportOption, "ARInvoiceReportOption.setting");
        }

        public BasicReportOption ReportOption { get { return myReportOption; } }

        public CYDETOR.Data.DBSetting DBSetting { get { return myDBSetting; } }

        #region DocumentListing
        /// <summary>
        /// Empty in this class; the virtual hook is meant to fill resultDataTable from the basic
        /// criteria.
        /// </summary>
        public virtual void DocumentListingBasicSearch(DebtorReportingCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
        }

        public virtual void AdvanceSearch(DebtorAdvanceCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
        }
        #endregion

        #region LoadReport
        /// <summary>
        /// TOP 5 limits the designer preview to a few sample rows from vDebtor; TOP is SQL Server
        /// syntax.
        /// </summary>
        protected const string LoadDesignReportMasterDataSQL = "SELECT TOP 5 * FROM vDebtor";
        /// <summary>
        /// Returns null here, so GetReportDataSource depends on an override to supply data.
        /// </summary>
        protected virtual DataSet LoadReportData(string debtorCode)
        {
            return null;
        }
        #endregion

        #region PreparingReportDataSet
        private DocumentReportDataSet PreparingReportDataSet(DataSet dsReportData)
        {
            DocumentReportDataSet reportDataSet = new DocumentReportDataSet(myDBSetting, "Debtor", "Debtor Master");
            DataTable dtTemp;

            // The table is removed from its source before adding, because a DataTable can belong
            // to only one DataSet at a time.
            dtTemp = dsReportData.Tables[0];
            dsReportData.Tables.Remove(dtTemp);
            reportDataSet.Tables.Add(dtTemp);
            // Default tables are added after the debtor table.
            reportDataSet.AddDefaultTables();
            return reportDataSet;
        }
        #endregion

        #region GetReportDataSource
        public object GetReportDesignerDataSource()
        {
            DataSet dsReportData = new DataSet();
            // Loads the sample rows into a table named "Master", so design-time data matches
            // MasterTableName.
            myDBSetting.LoadDataSet(dsReportData, MasterTableName, LoadDesignReportMasterDataSQL, false);
            return PreparingReportDataSet(dsReportData);
        }

        public object GetReportDataSource(string debtorCode)
        {
            DataSet dsReportData = LoadReportData(debtorCode);
            return PreparingReportDataSet(dsReportData);
        }
        #endregion

        #region Report command
        public void PrintReport(SearchCriteria criteria)
        {
        }

        #endregion

        #region Document Listing
        #region LoadReport
        /// <summary>
        /// {0} takes the select list and {1} the WHERE condition. Each derived table sums
        /// non-cancelled ('F') amounts per debtor: invoices, debit notes, credit notes, payments,
        /// refunds and contras. Because the joins are LEFT OUTER, a debtor with no invoices is
        /// still listed, but A.NetTotal is NULL for it rather than 0.
        /// </summary>
        protected const string DocumentStyleReportingBasicSearchSQL = " SELECT {0} FROM Debtor " +
                                                       " LEFT OUTER JOIN Area ON (Debtor.AreaCode=Area.AreaCode) " +
                                                       " LEFT OUTER JOIN (SELECT ARInvoice.DebtorCode, COALESCE(SUM(ARInvoice.NetTotal),0) AS NetTotal FROM ARInvoice WHERE ARInvoice.Cancelled = 'F' Group By ARInvoice.DebtorCode) AS A ON (A.DebtorCode = Debtor.AccNo) " +
                                                       " LEFT OUTER JOIN (SELECT ARDN.DebtorCode, COALESCE(SUM(ARDN.NetTotal),0) AS NetTotal FROM ARDN WHERE ARDN.Cancelled = 'F' Group By ARDN.DebtorCode) AS B ON B.DebtorCode = Debtor.AccNo " +
                                                       " LEFT OUTER JOIN (SELECT ARCN.DebtorCode, COALESCE(SUM(ARCN.NetTotal),0) AS NetTotal FROM ARCN WHERE ARCN.Cancelled = 'F' Group By ARCN.DebtorCode) AS C ON C.DebtorCode = Debtor.AccNo " +
                                                       " LEFT OUTER JOIN (SELECT ARPayment.DebtorCode, COALESCE(SUM(ARPaymentDTL.DebtorPaymentAmt),0) AS DebtorPaymentAmt FROM ARPayment INNER JOIN ARPaymentDTL ON ARPayment.DocKey = ARPaymentDTL.DocKey WHERE ARPayment.Cancelled = 'F' Group By ARPayment.DebtorCode) AS D ON D.DebtorCode = Debtor.AccNo " +
                                                       " LEFT OUTER JOIN (SELECT ARRefund.DebtorCode, COALESCE(SUM(ARRefundDTL.DebtorPaymentAmt),0) AS DebtorPaymentAmt FROM ARRefund INNER JOIN ARRefundDTL ON ARRefund.DocKey = ARRefundDTL.DocKey WHERE ARRefund.Cancelled = 'F' Group By ARRefund.DebtorCode) AS E on E.DebtorCode = Debtor.AccNo " +
                                                       " LEFT OUTER JOIN (SELECT ARAPContra.DebtorCode, COALESCE(SUM(ARAPContra.NetTotal),0) AS NetTotal FROM ARAPContra WHERE ARAPContra.Cancelled = 'F' Group By ARAPContra.DebtorCode) AS F ON F.DebtorCode = Debtor.AccNo " +
                                                       " WHERE {1}";
        protected virtual DataSet LoadDocumentListingReportData(string debtorCode, DebtorReportingCriteria criteria)
        {
            return null;
        }

        protected virtual DataSet LoadDocumentListingReportDesignerData()
        {
            return null;
        }
        #endregion

        #region PreparingReportDataSet
        /// <summary>
        /// These names must match the tables the listing loader returns, since the relations below
        /// look tables up by them.
        /// </summary>
        protected const string MasterTableName = "Master";
        protected const string ContactDetailTableName = "Contact";
        protected const string BranchDetailTableName = "Branch";
        /// <summary>
        /// Expects at least three tables in dsReportData and moves the first three in order; each
        /// Remove shifts the next one to index 0.
        /// </summary>
        private DocumentReportDataSet PreparingDocumentListingReportDataSet(DataSet dsReportData, DebtorReportingCriteria criteria, string dataName)
        {
            DocumentReportDataSet reportDataSet = new DocumentReportDataSet(myDBSetting, dataName, "Debtor Master");
            DataTable dtTemp;

            dtTemp = dsReportData.Tables[0];
            dsReportData.Tables.Remove(dtTemp);
            reportDataSet.Tables.Add(dtTemp);

            dtTemp = dsReportData.Tables[0];
            dsReportData.Tables.Remove(dtTemp);
            reportDataSet.Tables.Add(dtTemp);

            dtTemp = dsReportData.Tables[0];
            dsReportData.Tables.Remove(dtTemp);
            reportDataSet.Tables.Add(dtTemp);

            // A one-row table that carries the readable criteria, show-criteria flag, grouping and
            // sorting to the report.
            DataTable dtReportOption = new DataTable("Report Option");
            DataColumn dtCriteria = new DataColumn("Criteria", typeof(string));
            dtReportOption.Columns.Add(dtCriteria);
            DataColumn dtShowCriteria = new DataColumn("ShowCriteria", typeof(string));
            dtReportOption.Columns.Add(dtShowCriteria);
            DataColumn dtGroupBy = new DataColumn("GroupBy", typeof(string));
            dtReportOption.Columns.Add(dtGroupBy);
            DataColumn dtSortBy = new DataColumn("SortBy", typeof(string));
            dtReportOption.Columns.Add(dtSortBy);

            if (criteria != null)
            {
                DataRow dr = dtReportOption.NewRow();
                string aaa = "";
                // Joins each readable line with a trailing newline, e.g. ["Debtor A", "Active"]
                // gives "Debtor A\nActive\n".
                foreach (string s in criteria.ReadableTextArray)
                {
                    aaa = aaa + s + "\n";
                }
                dr["Criteria"] = aaa;
                dr["ShowCriteria"] = criteria.IsShowCriteria == true ? "Yes" : "No";
                dr["GroupBy"] = criteria.GroupBy;
                dr["SortBy"] = criteria.SortBy;
                dtReportOption.Rows.Add(dr);
            }
            else
            {
                // Without criteria, such as in the designer, a fixed default row is used instead.
                DataRow dr = dtReportOption.NewRow();
                dr["Criteria"] = "Default criteria";
                dr["ShowCriteria"] = "Yes";
                dr["GroupBy"] = "Debtor Code";
                dr["SortBy"] = "Debtor Code";
                dtReportOption.Rows.Add(dr);
            }
            reportDataSet.Tables.Add(dtReportOption);

            // Links Master.DebtorCode to Contact.AccNo with createConstraints false, so no unique
            // or foreign-key constraints are added; both columns must exist or this fails.
            DataRelation relCustomer = new DataRelation("ContactDetail", reportDataSet.Tables[MasterTableName].Columns["DebtorCode"], reportDataSet.Tables[ContactDetailTableName].Columns["AccNo"], false);
            reportDataSet.Relations.Add(relCustomer);

            // Same link shape for the branch table, Master.DebtorCode to Branch.AccNo.
            DataRelation relProduct = new DataRelation("BranchDetail", reportDataSet.Tables[MasterTableName].Columns["DebtorCode"], reportDataSet.Tables[BranchDetailTableName].Columns["AccNo"], false);
            reportDataSet.Relations.Add(relProduct);

            reportDataSet.AddDefaultTables();
            return reportDataSet;
        }
        #endregion

        #region GetReportDataSource
        /// <summary>
        /// Both listing entry points share the same preparing step and data name and differ only in
        /// which loader supplies the tables.
        /// </summary>
        public object GetDocumentListingReportDataSource(string debtorCode, DebtorReportingCriteria criteria)
        {
            DataSet dsReportData = LoadDocumentListingReportData(debtorCode, criteria);
            return PreparingDocumentListingReportDataSet(dsReportData, criteria, ListingStyleReportType);
        }

        public object GetDocumentListingReportDesignerDataSource(DebtorReportingCriteria criteria)
        {
            DataSet dsReportData = LoadDocumentListingReportDesignerData();
            return PreparingDocumentListingReportDataSet(dsReportData, criteria, ListingStyleReportType);
        }
        #endregion
        #endregion
    }
}
