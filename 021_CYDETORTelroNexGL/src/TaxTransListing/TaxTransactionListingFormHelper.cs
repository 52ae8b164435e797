/*
 * Drives the tax transaction listing screen and report. It restores saved criteria and report
 * options, runs the query over a date range and packs the result into the data set used by the
 * report engine and designer. Inquire must run before the dataset properties hold data;
 * GetReportDataSource runs it with a derived default range when nothing has been queried yet. The
 * result table is copied into a DocumentReportDataSet as Master, next to a one-row Report Option
 * table built from the criteria. SaveSetting and SaveReportOption write both settings back under
 * the names the constructor reads.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Common;
using DevExpress.XtraEditors;

namespace CYDETOR.TelroNex.GL.TaxTransListing
{
    public class TaxTransactionListingFormHelper
    {
        /// <summary>
        /// Passed to both DocumentReportDataSet and ReportTool.DesignReport, so the report data and
        /// the designer share this type name.
        /// </summary>
        public const string ReportType = "Tax Transaction Listing";

        public TaxTransactionListingFormCriteria Criteria
        {
            get { return myCriteria; }
            set { myCriteria = value; }
        }

        public BasicReportOption ReportOption
        {
            get { return myReportOption; }
        }
        /// <summary>
        /// Null until Inquire runs, and null again when the query produces no DataSet.
        /// </summary>
        public DataTable dtblTaxTransactionListing
        {
            get
            {
                return mydtblTaxTransactionListing;
            }
        }
        public DataSet dsTaxTransactionListing
        {
            get
            {
                return mydsTaxTransactionListing;
            }
        }

        protected DBSetting myDBSetting;
        protected TaxTransactionListingFormCriteria myCriteria;
        private BasicReportOption myReportOption;
        private DataTable mydtblTaxTransactionListing;
        private DataSet mydsTaxTransactionListing;
        private DateEdit myFromDate;
        private DateEdit myToDate;

        internal TaxTransactionListingFormHelper(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            // If loading throws, the exception is discarded and the null check below supplies
            // default criteria, so the helper can still be built.
            try
            {
                myCriteria = (TaxTransactionListingFormCriteria)PersistenceUtil.LoadCriteriaData(myDBSetting, "TaxTransactionListingFormCriteria.setting");
            }
            catch (Exception)
            { }

            if (myCriteria == null)
                myCriteria = new TaxTransactionListingFormCriteria();

            try
            {
                // Same fallback as for the criteria: any failure leaves a new BasicReportOption in
                // place.
                myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("TaxTransactionListingReportOption.setting");
            }
            catch (Exception)
            { }

            if (myReportOption == null)
                myReportOption = new BasicReportOption();
        }

        public static TaxTransactionListingFormHelper Create(DBSetting dbSetting)
        {
            TaxTransactionListingFormHelper helper = null;
            if (dbSetting.ServerType == DBServerType.SQL)
                helper = new TaxTransactionListingFormHelper(dbSetting);
            else
                dbSetting.ThrowServerTypeNotSupportedException();
            return helper;
        }

        public void SaveSetting()
        {
            PersistenceUtil.SaveCriteriaData(myDBSetting, myCriteria, "TaxTransactionListingFormCriteria.setting");
        }

        public void SaveReportOption()
        {
            PersistenceUtil.SaveUserSetting(myReportOption, "TaxTransactionListingReportOption.setting");
        }

        public void Inquire(DateEdit fromDate, DateEdit toDate)
        {
            myFromDate = fromDate;
            myToDate = toDate;

            // Only the dates reach the criteria, because their setters strip the time part.
            myCriteria.FromDate = fromDate.DateTime;
            myCriteria.ToDate = toDate.DateTime;

            TaxTransactionListing taxTransl = TaxTransactionListing.Create(myDBSetting);

            // Item tariff detail is always requested here; payment basis detail is left false.
            taxTransl.ShowItemTariffDetail = true;

            taxTransl.Inquire(myCriteria);
            mydsTaxTransactionListing = taxTransl.DsTaxTransactionListing;
            if (mydsTaxTransactionListing != null)
            {
                // The table is looked up by the name also given to the DataSet; if the query added
                // no table by that name, this is null.
                mydtblTaxTransactionListing = mydsTaxTransactionListing.Tables[TaxTransactionListing.TAXTRANSACTIONTABLENAME];
            }
            else
            {
                mydtblTaxTransactionListing = null;
            }
        }

        public DataTable ReportOptions()
        {
            DataTable dtReportOption = new DataTable("Report Option");

            dtReportOption.Columns.Add("FromDate", typeof(DateTime));
            dtReportOption.Columns.Add("ToDate", typeof(DateTime));
            dtReportOption.Columns.Add("Criteria", typeof(String));
            dtReportOption.Columns.Add("ShowCriteria", typeof(string));

            // Without criteria, the single row carries placeholder text and leaves both dates as
            // DBNull.
            if (myCriteria != null)
            {
                DataRow newRow = dtReportOption.NewRow();
                newRow["Criteria"] = myCriteria.ReadableText;
                newRow["FromDate"] = myCriteria.FromDate;
                newRow["ToDate"] = myCriteria.ToDate;

                if (myCriteria.IsShowCriteria)
                    newRow["ShowCriteria"] = "Yes";
                else
                    newRow["ShowCriteria"] = "No";

                dtReportOption.Rows.Add(newRow);
            }
            else
            {
                DataRow newRow = dtReportOption.NewRow();
                newRow["Criteria"] = "Default criteria";
                newRow["ShowCriteria"] = "No";
                dtReportOption.Rows.Add(newRow);
            }

            return dtReportOption;
        }

        public object GetReportDesignerDataSource()
        {
            return GetReportDataSource();
        }

        private object GetReportDataSource()
        {
            if (dsTaxTransactionListing == null)
            {
                DateEdit fromDate = new DateEdit();
                DateEdit toDate = new DateEdit();
                // Takes the 100 most recent document dates before today. Since the order is
                // descending, the last row is the oldest of them. Example: if only 30 earlier
                // documents exist, the range starts at the earliest of those 30.
                DataTable dtblMinDate = myDBSetting.GetDataTable("select top 100 DocDate from taxtrans where docdate<@today order by docdate desc", false, new SqlParameter("@today", DateTime.Today));
                if (dtblMinDate.Rows.Count != 0)
                {
                    DateTime dtMinDate = CYDETOR.Data.Convert.ToDateTime(dtblMinDate.Rows[dtblMinDate.Rows.Count - 1]["DocDate"]);
                    FiscalYear year = FiscalYear.GetOrCreate(myDBSetting);
                    // The default start never goes earlier than the fiscal year's
                    // ActualDataStartDate.
                    if (dtMinDate < year.ActualDataStartDate)
                        fromDate.DateTime = year.ActualDataStartDate;
                    else
                        fromDate.DateTime = dtMinDate;
                }
                else
                {
                    // With no earlier documents, the range runs from 1 January of the current year
                    // to today.
                    fromDate.DateTime = new DateTime(DateTime.Today.Year, 1, 1);
                }
                toDate.DateTime = DateTime.Today;
                Inquire(fromDate, toDate);
            }
            DocumentReportDataSet dataSet = new DocumentReportDataSet(myDBSetting, TaxTransactionListingFormHelper.ReportType, "Master");
            // The copy is needed because a DataTable can belong to only one DataSet. Renaming the
            // copy to Master also leaves the helper's own table name unchanged.
            dataSet.Tables.Add(dsTaxTransactionListing.Tables[TaxTransactionListing.TAXTRANSACTIONTABLENAME].Copy());
            dataSet.Tables[TaxTransactionListing.TAXTRANSACTIONTABLENAME].TableName = "Master";
            dataSet.Tables.Add(ReportOptions());
            dataSet.AddDefaultTables();
            return dataSet;
        }

        public void DesignReport()
        {
            // Builds fresh report data on every call, so the designer sees the last inquiry or
            // else a default range.
            ReportTool.DesignReport(TaxTransactionListingFormHelper.ReportType, GetReportDataSource(), myDBSetting);
        }

    }
}
