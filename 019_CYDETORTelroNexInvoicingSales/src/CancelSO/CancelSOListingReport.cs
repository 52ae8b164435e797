/*
 * Builds the data behind Cancel S/O document and listing reports, runs the searches that list
 * these documents, and previews, prints or exports documents after access-right checks. Create
 * returns the SQL subclass and reads the registry aging option into the instance. The loaders
 * return raw Master, Detail and PackageDetail tables. The Preparing methods move those tables into
 * a DocumentReportDataSet and add due dates, optional debtor aging, tax data, report options and
 * the relations the report layouts navigate. The preview, print and export entry points check
 * rights first, including a separate right for documents already printed when that system option
 * is on, and then pass the prepared data to ReportTool.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;
using System.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Stock;
using System.Data.SqlClient;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Inquiry;
using CYDETOR.Misc;
using CYDETOR.Localization;
using DevExpress.XtraEditors;
using CYDETOR.Data;
using Convert = CYDETOR.Data.Convert;
using DataError = CYDETOR.Data.DataError;
namespace CYDETOR.TelroNex.Invoicing.Sales.CancelSO
{
    /// <summary>
    /// Callers obtain instances through Create, because the constructor is internal and the base
    /// loaders return null. Instances hold no per-report state, so one instance can serve several
    /// report calls.
    /// </summary>
    public class CancelSOListingReport
    {
        /// <summary>
        /// Report type name passed to ReportTool by BatchPreview and BatchPrint, which lay out the
        /// data from GetReportDataSource.
        /// </summary>
        public const string DocumentStyleReportType = "Cancel S/O Document";
        /// <summary>
        /// Report type name used as the data name of listing data sets built for
        /// GetDocumentListingReportDataSource and its designer variant.
        /// </summary>
        public const string ListingStyleReportType = "Cancel S/O Listing";

        /// <summary>
        /// Connection settings shared by every loader, registry read, access check and helper
        /// created in this class.
        /// </summary>
        private DBSetting myDBSetting;
        /// <summary>
        /// Set only in Create from the registry; when false, both Preparing methods skip the Aging,
        /// Aging Options and Aging Detail tables and their relations.
        /// </summary>
        private bool myCalculateAging;
        /// <summary>
        /// Supplies the access-right checks and the sales agent filter that the SQL searches append
        /// to their WHERE clauses.
        /// </summary>
        protected UserAuthentication myUserAuthentication;

        // Enable user access level checking.
        public bool EnableChecking
        {
            // When false, every access-right gate in export, preview, print and the CheckBefore
            // handlers is skipped.
            get { return myEnableChecking; }
            set { myEnableChecking = value; }
        }
        private bool myEnableChecking = true;

        /// <summary>
        /// Fetches the shared authentication object for these settings instead of building a new
        /// one.
        /// </summary>
        internal CancelSOListingReport(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
        }

        /// <summary>
        /// Only the SQL server type yields an instance; for any other type the settings object's
        /// ThrowServerTypeNotSupportedException is called before the registry read.
        /// </summary>
        public static CancelSOListingReport Create(DBSetting dbSetting)
        {
            CancelSOListingReport report = null;
            if (dbSetting.ServerType == DBServerType.SQL)
            {
                report = new CancelSOListingReportSQL(dbSetting);
            }
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }
            // The aging flag is read once here, so a later change to the registry setting reaches
            // only reports created afterwards.
            DBRegistry registry = DBRegistry.Create(dbSetting);
            report.myCalculateAging = registry.GetBoolean(new RegistryID.Performance.CalculateAgingInInvoicingReport());
            return report;
        }

        /// <summary>
        /// Base versions return null, an empty string or do nothing; CancelSOListingReportSQL
        /// overrides each one with queries against the vCancelSO views and the XS table.
        /// </summary>
        protected virtual DataSet LoadDesignReportData() { return null; }
        protected virtual DataSet LoadReportData(long docKey) { return null; }
        protected virtual DataSet LoadDocumentListingReportData(long[] docKeys, CancelSOListingCriteria criteria) { return null; }
        protected virtual DataSet LoadDocumentListingReportDesignerData() { return null; }
        protected virtual string GetDocumentNo(long docKey) { return ""; }

        /// <summary>
        /// Fills resultDataTable with documents matching the basic listing criteria; columnName
        /// lists the columns to select and checkEditColumnName names the tick column whose state is
        /// kept between searches.
        /// </summary>
        internal virtual void DocumentListingBasicSearch(CancelSOListingCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
        }

        /// <summary>
        /// Same contract as DocumentListingBasicSearch, but the filter comes from advanced
        /// criteria.
        /// </summary>
        internal virtual void AdvanceSearch(CancelSOAdvanceCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
        }

        /// <summary>
        /// Turns the Master, Detail and PackageDetail tables from a loader into the document report
        /// data set. The three tables must arrive in that order, because they are taken by position
        /// and later looked up by name.
        /// </summary>
        private DocumentReportDataSet PreparingReportDataSet(DataSet dsReportData)
        {
            DocumentReportDataSet docReportDataSet = new DocumentReportDataSet(myDBSetting, "Cancel S/O", "Cancel S/O Master", "Cancel S/O Detail");
            DataTable dataTable;

            // A DataTable can belong to only one DataSet at a time, so each table is removed from
            // the loaded set before it is added; taking index 0 three times works because each
            // removal shifts the next table to the front.
            dataTable = dsReportData.Tables[0];
            dsReportData.Tables.Remove(dataTable);
            docReportDataSet.Tables.Add(dataTable);

            dataTable = dsReportData.Tables[0];
            dsReportData.Tables.Remove(dataTable);
            docReportDataSet.Tables.Add(dataTable);

            dataTable = dsReportData.Tables[0];
            dsReportData.Tables.Remove(dataTable);
            docReportDataSet.Tables.Add(dataTable);

            // Lets the Currency helper add its columns based on NetTotal to the Master table.
            Currency currency=Currency.Create(myDBSetting);
            currency.AddColumnsToFillNumberWording(docReportDataSet.Tables[0], "NetTotal");


            // load debtor aging
            docReportDataSet.Tables[0].Columns.Add("DueDate", System.Type.GetType("System.DateTime"));
            // Codes are collected once per master row, so a debtor with three documents appears
            // three times in the list given to the aging calculation.
            ArrayList debtorCodes = new ArrayList(docReportDataSet.Tables[0].Rows.Count);
            DisplayTerm displayTerm = DisplayTerm.Create(myDBSetting);
            foreach (DataRow row in docReportDataSet.Tables[0].Rows)
            {
                // DueDate is derived from the row's DisplayTerm text and DocDate through
                // DisplayTerm.GetDueDate; a DBNull DocDate goes through the CYDETOR Convert, not
                // System.Convert.
                row["DueDate"] =displayTerm.GetDueDate(row["DisplayTerm"].ToString(), Convert.ToDateTime(row["DocDate"]));
                debtorCodes.Add(row["DebtorCode"].ToString());

            }

            // Tax descriptions are added before the tax summary is calculated further down from
            // the same Master and Detail tables.
            CYDETOR.TelroNex.Common.CommonFunction.AddTaxDescription(myDBSetting, docReportDataSet.Tables["Master"], docReportDataSet.Tables["Detail"]);

            if (myCalculateAging == true) // Only calculate it when user enable this option 
            {
                CalculateAging calculateAging = new CalculateAging(myDBSetting);
                calculateAging.GetDebtorAging(debtorCodes);
                // Copies are named and added so the data set owns its own tables; the originals
                // stay with the CalculateAging object, and a table already in another DataSet
                // could not be added.
                DataTable agingDt = calculateAging.AgingDataTable.Copy();
                agingDt.TableName = "Aging";
                docReportDataSet.Tables.Add(agingDt);

                DataTable agingOption = calculateAging.ReportOptionAgingDataTable.Copy();
                agingOption.TableName = "Aging Options";
                docReportDataSet.Tables.Add(agingOption);

                // Relations are created without constraints because Master.DebtorCode repeats when
                // a debtor has several documents; a unique constraint on the parent column would
                // otherwise fail, and aging rows without a matching document are allowed.
                DataRelation debtorAgingRelation = new DataRelation("DebtorAgingRelation",
                docReportDataSet.Tables["Master"].Columns["DebtorCode"],
               agingDt.Columns["AccNo"], false);
                docReportDataSet.Relations.Add(debtorAgingRelation);

                DataTable aginDetailDt = calculateAging.AgingDetailDataTable.Copy();
                aginDetailDt.TableName = "Aging Detail";
                docReportDataSet.Tables.Add(aginDetailDt);


                // Links each debtor's aging row to its detail rows, matching AccNo to
                // GroupDebtorCode.
                DataRelation agingMasterDetailRelation = new DataRelation("AgingMasterDetailRelation",
                 agingDt.Columns["AccNo"], aginDetailDt.Columns["GroupDebtorCode"], false);
                docReportDataSet.Relations.Add(agingMasterDetailRelation);
            }





            // Layouts use this relation to print each document's lines under its header; no
            // constraints are created, so detail rows without a master do not raise an error.
            DataRelation masterDetailRelation = new DataRelation("MasterDetailRelation",
                                docReportDataSet.Tables["Master"].Columns["DocKey"],
                                docReportDataSet.Tables["Detail"].Columns["DocKey"], false);



            docReportDataSet.Relations.Add(masterDetailRelation);


            // Package lines hang under their parent detail line, matching Detail.DtlKey to
            // PackageDetail.ParentDtlKey.
            DataRelation detailSubDetailRelation = new DataRelation("SubDetailRelation",
                              docReportDataSet.Tables["Detail"].Columns["DtlKey"],
                              docReportDataSet.Tables["PackageDetail"].Columns["ParentDtlKey"], false);



            docReportDataSet.Relations.Add(detailSubDetailRelation);

            // The summary is computed from Master, Detail and PackageDetail, so it must run after
            // all three tables are in the data set.
            DataTable dtTaxSummary = CYDETOR.TelroNex.Common.CommonFunction.CalculateTaxSummary(myDBSetting, docReportDataSet.Tables["Master"], docReportDataSet.Tables["Detail"], docReportDataSet.Tables["PackageDetail"]);
            // The calculated table is added only when no table named TaxSummary is present yet;
            // the relation below then uses whichever table holds that name.
            if (!docReportDataSet.Tables.Contains("TaxSummary"))
            {
                docReportDataSet.Tables.Add(dtTaxSummary);
            }
            DataRelation masterTaxSummaryRelation = new DataRelation("CancelSOTaxSummaryRelation",docReportDataSet.Tables["Master"].Columns["DocKey"], docReportDataSet.Tables["TaxSummary"].Columns["DocKey"], false);
            docReportDataSet.Relations.Add(masterTaxSummaryRelation);

            // Transfer status is generated for the XS document type after all relations exist, and
            // AddDefaultTables runs last of all.
            SalesReportHelper reportHelper = new SalesReportHelper(docReportDataSet, myDBSetting);
            reportHelper.GenerateTransferStatus("XS");

            docReportDataSet.AddDefaultTables();
            return docReportDataSet;
        }

        /// <summary>
        /// Loads a small sample of documents so the report designer has realistic fields to bind
        /// to.
        /// </summary>
        internal object GetReportDesignerDataSource()
        {
            DataSet dsReportData = LoadDesignReportData();
            // The document report control runs on the raw loaded set, before its tables are moved
            // into the report data set.
            InvoicingCommonCommand.RunDocumentReportControl(myDBSetting, dsReportData, "XS");
            return PreparingReportDataSet(dsReportData);
        }

        /// <summary>
        /// Builds the printable data for a single document key; BatchPreview and BatchPrint use the
        /// array overload below.
        /// </summary>
        public object GetReportDataSource(long docKey)
        {
            DataSet dsReportData = LoadReportData(docKey);
            InvoicingCommonCommand.RunDocumentReportControl(myDBSetting, dsReportData, "XS");
            return PreparingReportDataSet(dsReportData);
        }

        /// <summary>
        /// Loads every listed document into one data set, so a batch prints as a single report. The
        /// batch callers pass null criteria here.
        /// </summary>
        public object GetReportDataSource(long[] docKeys, CancelSOListingCriteria criteria)
        {
            DataSet dsReportData = LoadDocumentListingReportData(docKeys, criteria);
            InvoicingCommonCommand.RunDocumentReportControl(myDBSetting, dsReportData, "XS");
            return PreparingReportDataSet(dsReportData);
        }

        /// <summary>
        /// Builds the listing data set. Only Master and Detail are taken from the loaded set, and a
        /// one-row Report Option table records the criteria for the layout to print. Unlike
        /// PreparingReportDataSet, this path adds no due dates, tax summary or transfer status.
        /// </summary>
        private DocumentReportDataSet PreparingDocumentListingReportDataSet(DataSet dsReportData, long[] docKeys,
            CancelSOListingCriteria criteria, string dataName, CancelSOAdvanceCriteria advancedCriteria)
        {
            DocumentReportDataSet docReportDataSet = new DocumentReportDataSet(myDBSetting, dataName, "Cancel S/O Master", "Cancel S/O Detail");
            DataTable dataTable;

            dataTable = dsReportData.Tables[0];
            dsReportData.Tables.Remove(dataTable);
            docReportDataSet.Tables.Add(dataTable);

            dataTable = dsReportData.Tables[0];
            dsReportData.Tables.Remove(dataTable);
            docReportDataSet.Tables.Add(dataTable);

            // The Report Option table always has exactly one row, and the layout reads the chosen
            // filters, grouping, sorting and date range from it.
            DataTable dateInfoDataTable = new DataTable("Report Option");

            dateInfoDataTable.Columns.Add("Criteria", typeof(string));
            dateInfoDataTable.Columns.Add("ShowCriteria", typeof(string));
            dateInfoDataTable.Columns.Add("GroupBy", typeof(string));
            dateInfoDataTable.Columns.Add("SortBy", typeof(string));

            dateInfoDataTable.Columns.Add("FromDate", typeof(DateTime));
            dateInfoDataTable.Columns.Add("ToDate", typeof(DateTime));

            dateInfoDataTable.Columns.Add("DocumentFilterTypeString", typeof(string));
            dateInfoDataTable.Columns.Add("DebtorFilterTypeString", typeof(string));
            dateInfoDataTable.Columns.Add("DebtorTypeFilterTypeString", typeof(string));
            dateInfoDataTable.Columns.Add("SalesAgentFilterTypeString", typeof(string));
            dateInfoDataTable.Columns.Add("CurrencyFilterTypeString", typeof(string));
            dateInfoDataTable.Columns.Add("AreaFilterTypeString", typeof(string));
            dateInfoDataTable.Columns.Add("SalesLocationFilterTypeString", typeof(string));
            dateInfoDataTable.Columns.Add("CancelledStatus", typeof(string));

            // A null criteria falls back to defaults, so the row below can always be filled; the
            // designer path relies on this.
            if (criteria == null)
                criteria = new CancelSOListingCriteria();

            
            DataRow row = dateInfoDataTable.NewRow();
            row["Criteria"] = criteria.ReadableText; ;
            row["ShowCriteria"] = criteria.IsShowCriteria ? "Yes" : "No"; ;
            row["GroupBy"] = criteria.GroupBy;
            row["SortBy"] = criteria.SortBy;           
            
            // Blank bounds become open-ended: a selected range with no From and a To set gives
            // DateTime.MinValue up to that To. Any filter type other than Selected always gives
            // MinValue to MaxValue.
            if (criteria.DateFilter.Type == FilterType.Selected)
            {
                if (criteria.DateFilter.From == null ||  criteria.DateFilter.From.ToString().Length==0)
                    row["FromDate"] =  DateTime.MinValue;
                else
                    row["FromDate"] = (DateTime)criteria.DateFilter.From;

                if (criteria.DateFilter.To == null || criteria.DateFilter.To.ToString().Length == 0)
                    row["ToDate"] = DateTime.MaxValue;
                else
                    row["ToDate"] = (DateTime)criteria.DateFilter.To;
            }
            else
            {
                row["FromDate"] = DateTime.MinValue;
                row["ToDate"] = DateTime.MaxValue;
            }

            row["DocumentFilterTypeString"] = criteria.DocumentFilter.ToFilterTypeString();
            row["DebtorFilterTypeString"] = criteria.DebtorFilter.ToFilterTypeString();
            row["DebtorTypeFilterTypeString"] = criteria.DebtorTypeFilter.ToFilterTypeString();
            row["SalesAgentFilterTypeString"] = criteria.AgentFilter.ToFilterTypeString();
            row["CurrencyFilterTypeString"] = criteria.CurrencyFilter.ToFilterTypeString();
            row["AreaFilterTypeString"] = criteria.AreaFilter.ToFilterTypeString();
            row["SalesLocationFilterTypeString"] = criteria.SalesLocationFilter.ToFilterTypeString();

            // Any value other than All or Cancelled is shown as Show Uncancelled.
            if (criteria.IsPrintCancelled == CancelledDocumentOption.All)
                row["CancelledStatus"] = "Show All";
            else if (criteria.IsPrintCancelled == CancelledDocumentOption.Cancelled)
                row["CancelledStatus"] = "Show Cancelled";
            else
                row["CancelledStatus"] = "Show Uncancelled";
            
            dateInfoDataTable.Rows.Add(row);

            docReportDataSet.Tables.Add(dateInfoDataTable);

            // The search criteria table is added only for advanced searches; the designer path
            // always passes an advanced criteria object, so the table is present in that path.
            if (advancedCriteria != null)
                docReportDataSet.Tables.Add(advancedCriteria.BuildSearchCriteriaTable());

            // load debtor aging
            if (myCalculateAging == true)
            {
                // Codes are collected once per master row, the same as in PreparingReportDataSet.
                ArrayList debtorCodes = new ArrayList(docReportDataSet.Tables[0].Rows.Count);
                foreach (DataRow masterRow in docReportDataSet.Tables[0].Rows)
                {
                    debtorCodes.Add(masterRow["DebtorCode"].ToString());
                }

                CalculateAging calculateAging = new CalculateAging(myDBSetting);
                calculateAging.GetDebtorAging(debtorCodes);
                // The copies and relations match the aging block in PreparingReportDataSet, so
                // layouts can be shared between the document and listing reports.
                DataTable  agingDt= calculateAging.AgingDataTable.Copy();
                agingDt.TableName = "Aging";
                docReportDataSet.Tables.Add(agingDt);

                DataTable agingOption= calculateAging.ReportOptionAgingDataTable.Copy();
                agingOption.TableName = "Aging Options";
                docReportDataSet.Tables.Add(agingOption);


                DataRelation debtorAgingRelation = new DataRelation("DebtorAgingRelation"
                     , docReportDataSet.Tables["Master"].Columns["DebtorCode"]
                     , agingDt.Columns["AccNo"], false);
                docReportDataSet.Relations.Add(debtorAgingRelation);

                DataTable aginDetailDt = calculateAging.AgingDetailDataTable.Copy();
                aginDetailDt.TableName = "Aging Detail";
                docReportDataSet.Tables.Add(aginDetailDt);


                DataRelation agingMasterDetailRelation = new DataRelation("AgingMasterDetailRelation"
                    , agingDt.Columns["AccNo"]
                    , aginDetailDt.Columns["GroupDebtorCode"], false);

                docReportDataSet.Relations.Add(agingMasterDetailRelation);
            }

            // generate Summary1 Table
            SalesReportHelper reportHelper = new SalesReportHelper(docReportDataSet, myDBSetting);
            // The group option is read back from the Report Option row as the text of
            // criteria.GroupBy, not from criteria directly.
            reportHelper.GenerateSummary1(docKeys, "XS", dateInfoDataTable.Rows[0]["GroupBy"].ToString());


            // Joins on GroupID, so Master must contain that column. The SQL loader adds it only
            // when criteria is not null; GetDocumentListingReportDataSource replaces a null
            // criteria with defaults before loading.
            DataRelation masterItemDetailRelation = new DataRelation("MasterItemDetailRelation",
                            docReportDataSet.Tables["Master"].Columns["GroupID"],
                            docReportDataSet.Tables["Item Code Analysis by Group ID"].Columns["GroupID"], false);
            docReportDataSet.Relations.Add(masterItemDetailRelation);

            DataRelation masterDetailRelation = new DataRelation("MasterDetailRelation",
                                          docReportDataSet.Tables["Master"].Columns["DocKey"],
                                          docReportDataSet.Tables["Detail"].Columns["DocKey"], false);
            docReportDataSet.Relations.Add(masterDetailRelation);

            // Default tables are added after every relation, as in PreparingReportDataSet.
            docReportDataSet.AddDefaultTables();
            return docReportDataSet;
        }

        public object GetDocumentListingReportDataSource(long[] docKeys, CancelSOListingCriteria criteria,
            CancelSOAdvanceCriteria advancedCriteria)
        {
            // Defaults are applied before loading so that the loader also emits the SortID and
            // GroupID columns.
            if (criteria == null)
                criteria = new CancelSOListingCriteria();
            DataSet dsReportData = LoadDocumentListingReportData(docKeys, criteria);
            return PreparingDocumentListingReportDataSet(dsReportData, docKeys, criteria, ListingStyleReportType, advancedCriteria);
        }

        /// <summary>
        /// Supplies designer data for the listing layout. The document keys are gathered from the
        /// sample Master rows, so the summary covers the same documents that were loaded.
        /// </summary>
        internal object GetDocumentListingReportDesignerDataSource(CancelSOListingCriteria criteria)
        {
            DataSet dsReportData = LoadDocumentListingReportDesignerData();
            List<long> docKeys = new List<long>();
            foreach (DataRow row in dsReportData.Tables["Master"].Rows)
            {
                docKeys.Add(Convert.ToInt64(row["DocKey"]));
            }
            return PreparingDocumentListingReportDataSet(dsReportData, docKeys.ToArray(), criteria, ListingStyleReportType, new CancelSOAdvanceCriteria(myDBSetting));
        }

        /// <summary>
        /// Any failure while loading the saved setting, or a stored object of another type, yields
        /// fresh default options instead of an exception.
        /// </summary>
        public BasicReportOption GetBasicReportOption()
        {
            BasicReportOption options = null;

            try
            {
                options = PersistenceUtil.LoadUserSetting("CancelSOReportOption.setting") as BasicReportOption;
            }
            catch
            {
            }

            if (options == null)
            {
                options = new BasicReportOption();
            }
            return options;
        }

        /// <summary>
        /// Stops silently, without raising an error, if the user lacks the export right, or if the
        /// document has been printed before, the printed-document option is on and the
        /// printed-export right is denied. The denial message includes the document number.
        /// </summary>
        public void ExportByReportName(long docKey, string fileName, ExportFormat exportFormat, string reportName)
        {
            if (this.myEnableChecking && myUserAuthentication.AccessRight.IsAccessible("INV_SALES_XS_DOC_REPORT_EXPORT", true)==false)
                return;
            if (this.myEnableChecking && SystemOptionPolicy.GetOrCreate(this.myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && DocumentHelper.GetDocumentPrintCount(this.myDBSetting, "XS", docKey) > 0 && !this.myUserAuthentication.AccessRight.IsAccessible("INV_SALES_XS_PRINTED_EXPORT", Localizer.GetString(InvoicingStringId.SomePrintedXSDocCannotAccessWhenAccessingThis2, new Object[] { GetDocumentNo(docKey) })))
                return;
            
            // DocType is set to XS so the report tool knows which document type it is exporting.
            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(CancelSOString.CancelSO, ""), "", "", "");
            reportInfo.DocType = "XS";

            ReportTool.ExportReportByName(reportName, GetReportDataSource(docKey), myDBSetting, GetBasicReportOption(),
                reportInfo, fileName, exportFormat);
        }

        /// <summary>
        /// Resolves the document number to its key and exports it; an unknown number does nothing,
        /// and if several rows match, the first is used.
        /// </summary>
        public void ExportByReportName(string docNo, string fileName, ExportFormat exportFormat, string reportName)
        {
            DataTable dt = this.myDBSetting.GetDataTable("SELECT DocKey FROM XS WHERE DocNo = ?", false, new Object[] {docNo});
            if (dt != null && dt.Rows.Count > 0)
            {
                this.ExportByReportName(Convert.ToInt64(dt.Rows[0][0]), fileName, exportFormat, reportName);
            }
        }

        /// <summary>
        /// Runs when the user prints from the preview window. It walks the keys stored in Tag and
        /// returns false at the first printed document whose print right is denied, which cancels
        /// the print.
        /// </summary>
        private bool CheckBeforePrint(ReportInfo reportInfo)
        {
            if(this.myEnableChecking && reportInfo.Tag != null && SystemOptionPolicy.GetOrCreate(this.myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                foreach (long docKey in reportInfo.Tag as long[])
                {
                    if(DocumentHelper.GetDocumentPrintCount(this.myDBSetting, "XS", docKey) > 0)
                    {
                        string docNo = GetDocumentNo(docKey);
                        if (!this.myUserAuthentication.AccessRight.IsAccessible("INV_SALES_XS_PRINTED_PRINT", (XtraForm)null, Localizer.GetString(InvoicingStringId.SomePrintedXSDocPrintOrPreviewCannotAccessWhenAccessingThis, new Object[] { docNo })))
                            return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Same walk as CheckBeforePrint, but it checks the printed-document export right before an
        /// export from the preview window.
        /// </summary>
        private bool CheckBeforeExport(ReportInfo reportInfo)
        {
            if(this.myEnableChecking && reportInfo.Tag != null && SystemOptionPolicy.GetOrCreate(this.myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                foreach (long docKey in reportInfo.Tag as long[])
                {
                    if(DocumentHelper.GetDocumentPrintCount(this.myDBSetting, "XS", docKey) > 0)
                    {
                        string docNo = GetDocumentNo(docKey);
                        if (!this.myUserAuthentication.AccessRight.IsAccessible("INV_SALES_XS_PRINTED_EXPORT", (XtraForm)null, Localizer.GetString(InvoicingStringId.SomePrintedXSDocExportCannotAccessWhenAccessingThis, new Object[] { docNo })))
                            return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Gates the preview on the preview right and, for documents printed before, on the
        /// printed-preview right; any denial ends the call without showing anything.
        /// </summary>
        public void BatchPreview(long[] docKeys, bool useDefaultReport, bool showModal)
        {
            if (this.myEnableChecking && this.myUserAuthentication.AccessRight.IsAccessible("INV_SALES_XS_DOC_REPORT_PREVIEW", true) == false)
                return;
            if (this.myEnableChecking && SystemOptionPolicy.GetOrCreate(this.myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                foreach (long docKey in docKeys)
                {
                    if (DocumentHelper.GetDocumentPrintCount(this.myDBSetting, "XS", docKey) > 0)
                    {
                        string docNo = GetDocumentNo(docKey);
                        if (!this.myUserAuthentication.AccessRight.IsAccessible("INV_SALES_XS_PRINTED_PREVIEW", Localizer.GetString(InvoicingStringId.SomePrintedXSDocCannotAccessWhenAccessingThis2, new Object[] { docNo })))
                            return;
                    }
                }
            }
            // Null criteria is enough here because the document-style data set does not use sort
            // or group columns.
            object dataSource = GetReportDataSource(docKeys, null);
            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(CancelSOString.BatchPrintCancelSO), "INV_SALES_XS_DOC_REPORT_PRINT", "INV_SALES_XS_DOC_REPORT_EXPORT", "");
            // Naming the XS table lets the report tool update the print counts, which the
            // printed-document checks later read.
            reportInfo.UpdatePrintCountTableName = "XS";
            // Tag carries the batch keys to CheckBeforePrint and CheckBeforeExport, which run only
            // if the user prints or exports from the preview.
            reportInfo.Tag = docKeys;
            reportInfo.CheckBeforePrintEvent += new CheckBeforeEventHandler(this.CheckBeforePrint);
            reportInfo.CheckBeforeExportEvent += new CheckBeforeEventHandler(this.CheckBeforeExport);

            ReportTool.PreviewReport(DocumentStyleReportType, dataSource, myDBSetting, 
                useDefaultReport, showModal, GetBasicReportOption(), reportInfo);
        }

        /// <summary>
        /// Converts the numbers into keys with one query through List2; unknown numbers are
        /// skipped, and if none match, nothing is previewed. The key order follows the rows the
        /// query returns.
        /// </summary>
        public void BatchPreview(string[] docNos, bool useDefaultReport, bool showModal)
        {
            DataTable dt = this.myDBSetting.GetDataTable("SELECT DocKey FROM XS WHERE DocNo IN (SELECT * FROM List2(?))", false, new Object[] {CYDETOR.Misc.StringHelper.ToList2String(docNos)});
            if (dt != null && dt.Rows.Count > 0)
            {
                long[] docKeys = new long[dt.Rows.Count];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    docKeys[i] = Convert.ToInt64(dt.Rows[i][0]);
                }
                BatchPreview(docKeys, useDefaultReport, showModal);
            }
        }

        /// <summary>
        /// Checks run only when checking is on and both the access-right object and the general
        /// policy exist. The print right and the printed-print right are then checked up front,
        /// because no CheckBefore handlers are attached on this path.
        /// </summary>
        public void BatchPrint(long[] docKeys, bool useDefaultReport)
        {
        	if (this.myEnableChecking && this.myUserAuthentication.AccessRight != null && SystemOptionPolicy.GetOrCreate(this.myDBSetting).GeneralSystemOptionPolicy != null)
        	{
        		if (!this.myUserAuthentication.AccessRight.IsAccessible("INV_SALES_XS_DOC_REPORT_PRINT", true))
        			return;
        		if (SystemOptionPolicy.GetOrCreate(this.myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
        		{
        			foreach (long docKey in docKeys)
        			{
        				if (DocumentHelper.GetDocumentPrintCount(this.myDBSetting, "XS", docKey) > 0)
        				{
        					string docNo = GetDocumentNo(docKey);
        					if (!this.myUserAuthentication.AccessRight.IsAccessible("INV_SALES_XS_PRINTED_PRINT", Localizer.GetString(InvoicingStringId.SomePrintedXSDocPrintOrPreviewCannotAccessWhenAccessingThis, new Object[] { docNo })))
        						return;
        				}
        			}
        		}
        	}
            // Print counts are tracked against the XS table, the same as in the preview path.
            object dataSource = GetReportDataSource(docKeys, null);
            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(CancelSOString.BatchPrintCancelSO), "INV_SALES_XS_DOC_REPORT_PRINT", "INV_SALES_XS_DOC_REPORT_EXPORT", "");
            reportInfo.UpdatePrintCountTableName = "XS";
            ReportTool.PrintReport(DocumentStyleReportType, dataSource, myDBSetting, 
                useDefaultReport, GetBasicReportOption(), reportInfo);
        }

        /// <summary>
        /// Resolves the numbers to keys in the same way as the string overload of BatchPreview,
        /// then prints them.
        /// </summary>
        public void BatchPrint(string[] docNos, bool useDefaultReport)
        {
            DataTable dt = this.myDBSetting.GetDataTable("SELECT DocKey FROM XS WHERE DocNo IN (SELECT * FROM List2(?))", false, new Object[] {CYDETOR.Misc.StringHelper.ToList2String(docNos)});
            if (dt != null && dt.Rows.Count > 0)
            {
                long[] docKeys = new long[dt.Rows.Count];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    docKeys[i] = Convert.ToInt64(dt.Rows[i][0]);
                }
                BatchPrint(docKeys, useDefaultReport);
            }
        }

        #region CancelSO Listing Report SQL

        /// <summary>
        /// Implements the loaders and searches with SQL against the vCancelSO views and the XS
        /// tables.
        /// </summary>
        public class CancelSOListingReportSQL : CancelSOListingReport
        {
            internal CancelSOListingReportSQL(DBSetting dbSetting)
                : base(dbSetting)
            {
            }

            internal override void DocumentListingBasicSearch(CancelSOListingCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
            {
                // The debtor-joined form of the SQL is requested only when a debtor type or area
                // filter is active, because those filters need debtor columns.
                bool useDebtorView =
                    criteria.DebtorTypeFilter.Type != FilterType.All
                    || criteria.AreaFilter.Type != FilterType.All;

                string sql = ((InvoicingCommonCommand)CancelSOCommand.Create(myDBSetting)).BuildSalesSQLFromCommaSeparatedString(columnName, useDebtorView);

                SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);

                try
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = conn;

                    string whereSQL = GetWhereSQL(criteria, cmd);
                    // When there are no criteria, the placeholder (1=1) still gives a WHERE
                    // clause, so the agent and user filters can always be appended with AND.
                    if (whereSQL == string.Empty)
                        sql = sql + " Where (1=1)";
                    else
                        sql = sql + string.Format(" WHERE {0}", whereSQL);

                    // Restricts the results to the sales agents allowed for the current user; the
                    // helper may add parameters to cmd.
                    string agentSQL = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd, "XS.SalesAgent");
                    if (agentSQL != string.Empty)
                        sql = sql + " AND " + agentSQL;

                    string filterByUserSQL = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "XS");
                    if (filterByUserSQL.Length > 0)
                        sql = sql + " AND " + filterByUserSQL;                    

                    cmd.CommandText = sql;
                    cmd.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
                    SqlDataAdapter dataAdapter = new SqlDataAdapter(cmd);

                    long[] originalSelectedDocKeys = null;
                    // With KeepSearchResult off the grid is cleared. Otherwise the keys of ticked
                    // rows are saved first, for example with tick column Check the filter is
                    // "Check = true", so they can be ticked again after the refill.
                    if (criteria.KeepSearchResult == false)
                    {
                        resultDataTable.Clear();
                    }
                    else
                    {
                        if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
                        {
                            DataRow[] checkedRows = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));
                            originalSelectedDocKeys = new long[checkedRows.Length];
                            for (int i = 0; i < checkedRows.Length; i++)
                            {
                                originalSelectedDocKeys[i] = Convert.ToInt64(checkedRows[i]["DocKey"]);
                            }
                        }
                    }

                    conn.Open();
                    // Rows are filled into the caller's table. Once DocKey is the primary key,
                    // later fills update matching rows instead of appending duplicates.
                    dataAdapter.Fill(resultDataTable);

                    // The key is set only once; Rows.Find below depends on it.
                    if (resultDataTable.PrimaryKey.Length == 0)
                        resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };

                    // Any sort option other than DocNo sorts by DocDate.
                    if (criteria.SortBy == ListingSortByOption.DocNo)
                        resultDataTable.DefaultView.Sort = "DocNo";
                    else
                        resultDataTable.DefaultView.Sort = "DocDate";

                    if (originalSelectedDocKeys != null)
                    {
                        // Saved keys that no longer match the new search are ignored.
                        foreach (long docKey in originalSelectedDocKeys)
                        {
                            DataRow row = resultDataTable.Rows.Find(docKey);
                            if (row != null)
                                row[checkEditColumnName] = true;   
                        }
                    }

                }
                catch (SqlException ex)
                {
                    // The SQL error is reported through DataError and then rethrown, so callers
                    // still see the failure; the finally block always closes the connection.
                    DataError.HandleSqlException(ex);
                    throw;
                }
                finally
                {
                    conn.Close();
                }
            }

            internal override void AdvanceSearch(CancelSOAdvanceCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
            {
                // The SQL is always built without the debtor-joined form, because the criteria run
                // inside the subquery below, which joins Debtor itself.
                string sql = ((InvoicingCommonCommand)CancelSOCommand.Create(myDBSetting)).BuildSalesSQLFromCommaSeparatedString(columnName, false);
                SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
                try
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = conn;

                    string crweriaSQL = criteria.BuildSQL(cmd);
                    string agentSQL = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd, "XS.SalesAgent");

                    if (crweriaSQL != string.Empty)
                    {
                        // The criteria filter a subquery that joins Debtor, Area and the XSDTL
                        // lines, so they can test header, debtor, area and line columns. Selecting
                        // XS.DocKey IN that set keeps one result row per document even when
                        // several lines match.
                        sql = sql + string.Format(" WHERE XS.DocKey In (Select A.DocKey From XS A " +
                            "LEFT OUTER JOIN Debtor ON (A.DebtorCode=Debtor.AccNo) " +
                            "LEFT OUTER JOIN Area ON (Debtor.AreaCode=Area.AreaCode) " +
                            "LEFT OUTER JOIN XSDTL B ON (A.DocKey = B.DocKey) " +
                            "WHERE {1} )", columnName, crweriaSQL);
                    }
                    else
                    {
                        // With no criteria the subquery selects every document, which still gives
                        // a WHERE clause for the AND filters below.
                        sql = sql + string.Format(" WHERE XS.DocKey In (Select A.DocKey From XS A " +
                            "LEFT OUTER JOIN Debtor ON (A.DebtorCode=Debtor.AccNo) " +
                            "LEFT OUTER JOIN Area ON (Debtor.AreaCode=Area.AreaCode) " +
                            "LEFT OUTER JOIN XSDTL B ON (A.DocKey = B.DocKey) )", columnName);
                    }

                    if (agentSQL != string.Empty)
                        sql = sql + " AND " + agentSQL;

                    string filterByUserSQL = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "XS");
                    if (filterByUserSQL.Length > 0)
                        sql = sql + " AND " + filterByUserSQL;

                    cmd.CommandText = sql;
                    cmd.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
                    SqlDataAdapter dataAdapter = new SqlDataAdapter(cmd);


                    // The tick-preserving logic matches DocumentListingBasicSearch; this search
                    // sets no sort order.
                    long[] originalSelectedDocKeys = null;
                    if (criteria.KeepSearchResult == false)
                    {
                        resultDataTable.Clear();
                    }
                    else
                    {
                        if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
                        {
                            DataRow[] checkedRows = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));
                            originalSelectedDocKeys = new long[checkedRows.Length];
                            for (int i = 0; i < checkedRows.Length; i++)
                            {
                                originalSelectedDocKeys[i] = Convert.ToInt64(checkedRows[i]["DocKey"]);
                            }
                        }
                    }

                    conn.Open();
                    dataAdapter.Fill(resultDataTable);

                    if (resultDataTable.PrimaryKey.Length == 0)
                        resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };

                    if (originalSelectedDocKeys != null)
                    {
                        foreach (long docKey in originalSelectedDocKeys)
                        {
                            DataRow row = resultDataTable.Rows.Find(docKey);
                            if (row != null)
                                row[checkEditColumnName] = true;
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
                    conn.Close();
                }
            }

            /// <summary>
            /// Returns an empty string when no XS row has the key; the result is used only in
            /// access-denied messages.
            /// </summary>
            protected override string GetDocumentNo(long docKey)
            {
                object obj = myDBSetting.ExecuteScalar("SELECT DocNo FROM XS WHERE DocKey=?", docKey);
                if (obj == null)
                    return "";
                return obj.ToString();
            }

            /// <summary>
            /// Loads the first five documents by DocKey. Detail and package rows come from the same
            /// five keys, and only lines flagged PrintOut = 'T' are included.
            /// </summary>
            protected override DataSet LoadDesignReportData()
            {
                string masterSQL = "SELECT TOP 5 * FROM vCancelSO ORDER BY DOCKEY";

                // ItemPrice is matched on debtor, item and UOM to supply the customer's own item
                // code and Ref; XSDTL supplies TaxableAmt for each line.
                string detailSQL =
                    " SELECT A.*, C.SuppCustItemCode as CustomerItemCode, C.Ref, " +
                    " A.Location AS SG_Location, A.ProjNo AS SG_ProjNo, A.DeptNo AS SG_DeptNo, A.FromDocNo AS SG_FromDocNo, D.TaxableAmt " + 
                    " FROM  vCancelSODetail A " +
                    " INNER JOIN vCancelSO B  " +
                    " ON A.DocKey = B.DocKey " +
                    " Left Outer Join ItemPrice C  " +
                    " ON (B.DebtorCode = C.AccNo AND A.ItemCode = C.ItemCode AND A.UOM = C.UOM) " +
                    " Left Outer Join XSDTL D ON A.DtlKey = D.DtlKey" +
                    " WHERE (A.DocKey In (SELECT TOP 5 DocKey FROM vCancelSO ORDER BY DOCKEY)) And A.PrintOut = 'T' " +
                    " ORDER BY A.DocKey, A.Seq";

                string subDetailSQL =
                    " SELECT A.* " +
                    " FROM vCancelSOSubDetail A " +
                    " WHERE (A.DocKey In (SELECT TOP 5 DocKey FROM vCancelSO ORDER BY DOCKEY)) And A.PrintOut = 'T' " +
                    " ORDER BY A.DocKey, A.Seq";

                DataSet ds = new DataSet();
                // The table names and the order they are loaded in are what PreparingReportDataSet
                // expects.
                myDBSetting.LoadDataSet(ds, "Master", masterSQL, false);
                myDBSetting.LoadDataSet(ds, "Detail", detailSQL, false);
                myDBSetting.LoadDataSet(ds, "PackageDetail", subDetailSQL, false);

                return ds;
            }

            protected override DataSet LoadReportData(long docKey)
            {
                string masterSQL = "SELECT * FROM vCancelSO WHERE DocKey=@DocKey";

                string detailSQL = "SELECT A.*, C.SuppCustItemCode as CustomerItemCode, C.Ref, A.Location AS SG_Location, A.ProjNo AS SG_ProjNo, A.DeptNo AS SG_DeptNo, A.FromDocNo AS SG_FromDocNo, D.TaxableAmt " +
                    " FROM  vCancelSODetail A" +
                    " INNER JOIN vCancelSO B" +
                    " ON A.DocKey = B.DocKey " +
                    " Left Outer Join ItemPrice C " +
                    " ON (B.DebtorCode = C.AccNo AND A.ItemCode = C.ItemCode AND A.UOM = C.UOM) " +
                    " Left Outer Join XSDTL D ON A.DtlKey = D.DtlKey" +
                    " WHERE (A.DocKey = @DocKey) And A.PrintOut = 'T'" +
                    " ORDER BY A.Seq";

                string subDetailSQL = "SELECT A.* " +
                   " FROM vCancelSOSubDetail A" +
                  " WHERE (A.DocKey = @DocKey) And A.PrintOut = 'T' " +
                   " ORDER BY A.Seq";

                DataSet ds = new DataSet();

                myDBSetting.LoadDataSet(ds, "Master", masterSQL, false, new SqlParameter("@DocKey", docKey));
                myDBSetting.LoadDataSet(ds, "Detail", detailSQL, false, new SqlParameter("@DocKey", docKey));
                myDBSetting.LoadDataSet(ds, "PackageDetail", subDetailSQL, false, new SqlParameter("@DocKey", docKey));

                return ds;
            }

            /// <summary>
            /// Designer sample for the listing: up to 100 documents, always grouped by debtor code
            /// and sorted by date, so the layout has every SortID and GroupID column.
            /// </summary>
            protected override DataSet LoadDocumentListingReportDesignerData()
            {
                string masterSQL = "SELECT TOP 100 * {0} {1} FROM vCancelSO";

                string detailSQL =
                    "SELECT A.*, C.SuppCustItemCode as CustomerItemCode, C.Ref " +
                    "FROM  vCancelSODetail A " +
                    "INNER JOIN vCancelSO B " +
                    "ON A.DocKey = B.DocKey " +
                    "Left Outer Join ItemPrice C " +
                    "ON (B.DebtorCode = C.AccNo AND A.ItemCode = C.ItemCode AND A.UOM = C.UOM) " +
                    "WHERE A.DocKey IN (SELECT TOP 100 DocKey FROM vCancelSO) And A.PrintOut = 'T' " +
                    "ORDER BY A.DocKey, A.Seq";

                string subDetailSQL =
                    "SELECT * " +
                    "FROM vCancelSOSubDetail " +
                    "WHERE DocKey IN (SELECT TOP 100 DocKey FROM vCancelSO) AND PrintOut = 'T' " +
                    "ORDER BY DocKey, Seq";

                // Style 112 gives an eight-digit year-month-day string, so sorting the text also
                // sorts by date.
                string sortIDSQL =
                    ",convert(nvarchar(10),vCancelSO.DocDate,112) AS SortID ";

                string groupIDSQL =
                    ",vCancelSO.DebtorCode AS GroupID, 'Debtor Code' AS GroupIDName, vCancelSO.DebtorCode AS GroupIDDisplay, vCancelSO.DebtorName AS GroupIDDescription ";

                // Both fragments start with a comma, so they append columns after the asterisk.
                masterSQL = string.Format(masterSQL, sortIDSQL, groupIDSQL);

                DataSet ds = new DataSet();
                myDBSetting.LoadDataSet(ds, "Master", masterSQL, false);
                myDBSetting.LoadDataSet(ds, "Detail", detailSQL, false);
                myDBSetting.LoadDataSet(ds, "PackageDetail", subDetailSQL, false);

                return ds;
            }

            /// <summary>
            /// Loads the listed documents and adds SortID and GroupID columns that match the chosen
            /// sort and group options.
            /// </summary>
            protected override DataSet LoadDocumentListingReportData(long[] docKeys, CancelSOListingCriteria criteria)
            {
                // The key list travels as one comma-separated parameter that LIST expands inside
                // the query, so any number of keys uses a single parameter.
                string masterSQL = "SELECT * {0} {1} FROM vCancelSO WHERE DocKey IN (SELECT * FROM LIST(@DocKeyList))";

                string detailSQL =
                    "SELECT A.*, C.SuppCustItemCode as CustomerItemCode, C.Ref, " +
                    " A.Location AS SG_Location, A.ProjNo AS SG_ProjNo, A.DeptNo AS SG_DeptNo, A.FromDocNo AS SG_FromDocNo " +
                    "FROM  vCancelSODetail A " +
                    "INNER JOIN vCancelSO B " +
                    "ON A.DocKey = B.DocKey " +
                    "Left Outer Join ItemPrice C " +
                    "ON (B.DebtorCode = C.AccNo AND A.ItemCode = C.ItemCode AND A.UOM = C.UOM) " +
                    "WHERE A.DocKey IN (SELECT * FROM LIST(@DocKeyList)) And A.PrintOut = 'T' " +
                    "ORDER BY A.DocKey, A.Seq";

                string subDetailSQL =
                    "SELECT * " +
                    "FROM vCancelSOSubDetail " +
                    "WHERE DocKey IN (SELECT * FROM LIST(@DocKeyList)) AND PrintOut = 'T' " +
                    "ORDER BY Seq";

                string sortIDSQL = "";
                string groupIDSQL = "";

                // With null criteria both fragments stay empty, and Master then has neither SortID
                // nor GroupID.
                if (criteria != null)
                {
                    if (criteria.SortBy == ListingSortByOption.DocNo)
                        sortIDSQL = ",vCancelSO.DocNo AS SortID";
                    else
                        sortIDSQL = ",convert(nvarchar(10),vCancelSO.DocDate,112) AS SortID ";

                    // Each group option emits the same four columns, GroupID, GroupIDName,
                    // GroupIDDisplay and GroupIDDescription, so one layout can serve any grouping;
                    // a value matching no branch adds none of them.
                    if (criteria.GroupBy == ListingGroupByOption.None)
                        groupIDSQL = ",'' AS GroupID, '' AS GroupIDName, '' AS GroupIDDisplay, '' AS GroupIDDescription ";
                    else if (criteria.GroupBy == ListingGroupByOption.DebtorCode)
                        groupIDSQL = ",vCancelSO.DebtorCode AS GroupID, 'Debtor Code' AS GroupIDName, vCancelSO.DebtorCode AS GroupIDDisplay, vCancelSO.DebtorName AS GroupIDDescription ";
                    else if (criteria.GroupBy == ListingGroupByOption.DebtorType)
                        groupIDSQL = ",vCancelSO.DebtorType AS GroupID, 'Debtor Type' AS GroupIDName, vCancelSO.DebtorType AS GroupIDDisplay, vCancelSO.DebtorTypeDescription AS GroupIDDescription ";
                    else if (criteria.GroupBy == ListingGroupByOption.Agent)
                        groupIDSQL = ",vCancelSO.SalesAgent AS GroupID, 'Sales Agent' AS GroupIDName, vCancelSO.SalesAgent AS GroupIDDisplay, vCancelSO.SalesAgentDescription AS GroupIDDescription ";
                    else if (criteria.GroupBy == ListingGroupByOption.Currency)
                        groupIDSQL = ",vCancelSO.CurrencyCode AS GroupID, 'Currency Code' AS GroupIDName, vCancelSO.CurrencyCode AS GroupIDDisplay, vCancelSO.CurrencyWord AS GroupIDDescription ";
                    else if (criteria.GroupBy == ListingGroupByOption.Area)
                        groupIDSQL = ",vCancelSO.DebtorAreaCode AS GroupID, 'Area Code' AS GroupIDName, vCancelSO.DebtorAreaCode AS GroupIDDisplay, vCancelSO.DebtorAreaDescription AS GroupIDDescription ";
                    else if (criteria.GroupBy == ListingGroupByOption.SalesLocation)
                        groupIDSQL = ",vCancelSO.SalesLocation AS GroupID, 'Sales Location' AS GroupIDName, vCancelSO.SalesLocation AS GroupIDDisplay, vCancelSO.SalesLocation AS GroupIDDescription ";
                    else if (criteria.GroupBy == ListingGroupByOption.Date)
                        groupIDSQL = ",replace(convert(nvarchar(10),vCancelSO.DocDate,23),'-','/') AS GroupID, 'Date' AS GroupIDName, replace(convert(nvarchar(10),vCancelSO.DocDate,103) , '/', '') AS GroupIDDisplay, 'Group By ' + convert(nvarchar(10),vCancelSO.DocDate,103) As GroupIDDescription ";
                    else if (criteria.GroupBy == ListingGroupByOption.Month)
                        groupIDSQL = ",convert(nvarchar(6),vCancelSO.DocDate,112) AS GroupID, 'Month' AS GroupIDName, DateName(mm,vCancelSO.DocDate) + ' '+ cast(year(vCancelSO.DocDate) as varchar(4)) AS GroupIDDisplay, 'Group By ' + DateName(mm,vCancelSO.DocDate) + ' '+ cast(year(vCancelSO.DocDate) as varchar(4)) AS GroupIDDescription ";
                    else if (criteria.GroupBy == ListingGroupByOption.Year)
                        groupIDSQL = ",convert(nvarchar(4),vCancelSO.DocDate,112) AS GroupID, 'Year' AS GroupIDName, convert(nvarchar(4),vCancelSO.DocDate,112) AS GroupIDDisplay, 'Group By ' + convert(nvarchar(4),vCancelSO.DocDate,112) AS GroupIDDescription ";
                }

                masterSQL = string.Format(masterSQL, sortIDSQL, groupIDSQL);

                // For keys 12 and 15, IListToCommaString gives the text 12,15, which all three
                // queries receive as @DocKeyList.
                string docKeyList = CYDETOR.Misc.StringHelper.IListToCommaString(docKeys);
                DataSet ds = new DataSet();
                myDBSetting.LoadDataSet(ds, "Master", masterSQL, false, new SqlParameter("@DocKeyList", docKeyList));
                myDBSetting.LoadDataSet(ds, "Detail", detailSQL, false, new SqlParameter("@DocKeyList", docKeyList));
                myDBSetting.LoadDataSet(ds, "PackageDetail", subDetailSQL, false, new SqlParameter("@DocKeyList", docKeyList));

                return ds;
            }

            /// <summary>
            /// Combines the search criteria SQL with the cancelled-status filter; All adds no
            /// cancelled condition, and an empty result tells the caller to use the (1=1)
            /// placeholder.
            /// </summary>
            protected string GetWhereSQL(CancelSOListingCriteria reportingCriteria, System.Data.SqlClient.SqlCommand cmd)
            {
                string whereSQL = "";

                // BuildSQL may add parameters to cmd, so the same command must later run the
                // finished SQL.
                string sql = reportingCriteria.GetSearchCriteria().BuildSQL(cmd);
                if (sql.Length > 0)
                    whereSQL = sql;

                // With no other criteria the result is just the status test, for example "
                // XS.Cancelled = 'T' "; otherwise that test is joined with And.
                if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.Cancelled)
                {
                    if (whereSQL.Length > 0)
                        whereSQL += " And XS.Cancelled = 'T' ";
                    else
                        whereSQL = " XS.Cancelled = 'T' ";
                }
                else if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.UnCancelled)
                {
                    if (whereSQL.Length > 0)
                        whereSQL += " And XS.Cancelled = 'F' ";
                    else
                        whereSQL = " XS.Cancelled = 'F' ";
                  
                }

                return whereSQL;
            }
        }

        #endregion
    }
}
