/*
 * Builds report data for quotations and drives preview, print and export, plus the searches behind
 * the quotation listing grid. Create picks the SQL Server subclass, whose Load methods fill a
 * DataSet with Master, Detail and PackageDetail tables. The Preparing methods then move those
 * tables into a DocumentReportDataSet, add computed columns, option, aging and summary tables, and
 * link them with relations. Preview, print and export first check access rights when
 * EnableChecking is on, then hand the prepared data to ReportTool. The two search methods build
 * SQL from criteria and fill a caller-owned DataTable, optionally keeping earlier results and
 * their check marks.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using CYDETOR.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.SearchFilter;
using System.Data.SqlClient;
using System.Data;
using CYDETOR.TelroNex.Report;
using CYDETOR.Localization;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Controls;

namespace CYDETOR.TelroNex.Invoicing.Sales.Quotation
{
    /// <summary>
    /// Quotation Listing Maintenance
    /// </summary>
    public class QuotationListingReport
    {
        /// <summary>
        /// Report type passed to ReportTool by BatchPreview and BatchPrint, so they use
        /// per-document layouts.
        /// </summary>
        public const string DocumentStyleReportType = "Quotation Document";
        /// <summary>
        /// Passed as the data name of the listing DocumentReportDataSet by both listing data-source
        /// methods.
        /// </summary>
        public const string ListingStyleReportType = "Quotation Listing";

        #region private Variable

        /// <summary>
        /// Connection settings shared by every query, helper and access check in this class and its
        /// subclass.
        /// </summary>
        private DBSetting myDBSetting;
        private bool myEnableChecking = true;

        /// <summary>
        /// Set only by Create, from the registry. When true, both Preparing methods fetch debtor
        /// aging and add the aging tables and relations. An instance built straight through the
        /// constructor keeps it false.
        /// </summary>
        private bool myCalculateAging;
        /// <summary>
        /// Obtained per DBSetting through GetOrCreate. Supplies the access rights checked before
        /// output and the sales-agent filter used by both searches.
        /// </summary>
        protected UserAuthentication myUserAuthentication;

        #endregion

        /// <summary>
        /// When false, ExportByReportName, BatchPreview, BatchPrint and the two CheckBefore
        /// handlers skip every access-right and printed-document check and go straight to the
        /// report.
        /// </summary>
        public bool EnableChecking
        {
            get { return myEnableChecking; }
            set { myEnableChecking = value; }
        }

        #region Construction & Destruction
        /// <summary>
        /// Internal, so outside callers go through Create, which also loads the aging flag.
        /// </summary>
        internal QuotationListingReport(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            myUserAuthentication = UserAuthentication.GetOrCreate(myDBSetting);
        }


        /// <summary>
        /// Factory: only a DBServerType.SQL setting yields an instance, a
        /// QuotationListingReportSQL. Any other server type goes to
        /// ThrowServerTypeNotSupportedException. The aging flag is read from the registry once per
        /// instance, so a later registry change affects only reports created afterwards.
        /// </summary>
        public static QuotationListingReport Create(DBSetting dbSetting)
        {
            QuotationListingReport reportMaint = null;

            if (dbSetting.ServerType == DBServerType.SQL)
                reportMaint = new QuotationListingReportSQL(dbSetting);
            else
                dbSetting.ThrowServerTypeNotSupportedException();

            DBRegistry registry = DBRegistry.Create(dbSetting);
            reportMaint.myCalculateAging = registry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Performance.CalculateAgingInInvoicingReport());
            return reportMaint;
        }
        #endregion

        #region Load Report Data
        /// <summary>
        /// The base loaders return null or an empty string; QuotationListingReportSQL overrides
        /// each of them with its queries. The Preparing methods read the loaded tables by position,
        /// so they need Master, Detail and PackageDetail in that order.
        /// </summary>
        protected virtual DataSet LoadDesignReportData()
        {
            return null;
        }

        protected virtual DataSet LoadReportData(long docKey)
        {
            return null;
        }

        protected virtual DataSet LoadDocumentListingReportData(long[] docKeys, QuotationReportingCriteria criteria)
        {
            return null;
        }

        protected virtual DataSet LoadDocumentListingReportDesignerData()
        {
            return null;
        }

        protected virtual string GetDocumentNo(long docKey)
        {
            return "";
        }
        #endregion

        /// <summary>
        /// The base versions of both searches do nothing; the SQL subclass fills resultDataTable
        /// from the criteria.
        /// </summary>
        internal virtual void DocumentListingBasicSearch(QuotationReportingCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
        }

        internal virtual void AdvanceSearch(QuotationAdvanceCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName, bool isFilterApproval)
        {

        }

        #region Preparing Report Data
        /// <summary>
        /// Moves the loaded tables into a DocumentReportDataSet, because a DataTable can belong to
        /// only one DataSet. Each block takes Tables[0] and removes it, so the first three tables
        /// become Master, Detail and PackageDetail in turn: after Master is removed, Detail sits at
        /// index 0. The source DataSet is left without these tables.
        /// </summary>
        private DocumentReportDataSet PreparingReportDataSet(DataSet dsReportData)
        {
            DocumentReportDataSet reportDataSource = new DocumentReportDataSet(myDBSetting, "Quotation", "Quotation Master", "Quotation Detail", "Quotation Sub Detail");

            DataTable masterTable = dsReportData.Tables[0];
            dsReportData.Tables.Remove(masterTable);
            reportDataSource.Tables.Add(masterTable);

            DataTable detailTable = dsReportData.Tables[0];
            dsReportData.Tables.Remove(detailTable);
            reportDataSource.Tables.Add(detailTable);

            DataTable packageDetailTable = dsReportData.Tables[0];
            dsReportData.Tables.Remove(packageDetailTable);
            reportDataSource.Tables.Add(packageDetailTable);

            Currency currency = Currency.Create(myDBSetting);
            // Adds wording columns for the NetTotal and FinalTotal amounts on the master table.
            currency.AddColumnsToFillNumberWording(reportDataSource.Tables[0], "NetTotal");
            currency.AddColumnsToFillNumberWording(reportDataSource.Tables[0], "FinalTotal");

            // Filled for each master row below from that row's DisplayTerm text and DocDate.
            reportDataSource.Tables[0].Columns.Add("DueDate", Type.GetType("System.DateTime"));

            // Collects each master's DebtorCode for the aging lookup. A debtor with several
            // quotations appears once per quotation.
            ArrayList accNoList = new ArrayList(reportDataSource.Tables[0].Rows.Count);
            DisplayTerm displayTerm = DisplayTerm.Create(myDBSetting);  
            foreach (DataRow masterRow in reportDataSource.Tables[0].Rows)
            {
                masterRow["DueDate"] = displayTerm.GetDueDate(masterRow["DisplayTerm"].ToString(), CYDETOR.Data.Convert.ToDateTime(masterRow["DocDate"]));
                accNoList.Add(masterRow["DebtorCode"].ToString());
            }

            // Looks the tables up by the names Master and Detail, so the loaders must use those
            // names.
            CYDETOR.TelroNex.Common.CommonFunction.AddTaxDescription(myDBSetting, reportDataSource.Tables["Master"], reportDataSource.Tables["Detail"]);

            // The aging tables are added as copies, so the tables held by CalculateAging are not
            // renamed or moved. Every relation here passes false for createConstraints. As a
            // result, no unique or foreign-key constraint is made, and repeated or unmatched
            // debtor codes do not throw.
            if (myCalculateAging)
            {
                CalculateAging r = new CalculateAging(myDBSetting);
                r.GetDebtorAging(accNoList);

                DataTable agingTable = r.AgingDataTable.Copy();
                agingTable.TableName = "Aging";
                reportDataSource.Tables.Add(agingTable);

                DataTable agingOptionTable = r.ReportOptionAgingDataTable.Copy();
                agingOptionTable.TableName = "Aging Options";
                reportDataSource.Tables.Add(agingOptionTable);

                // Links each quotation to its debtor's aging row through DebtorCode = AccNo.
                DataRelation agingMasterRelation = new DataRelation("DebtorAgingRelation",
                    reportDataSource.Tables["Master"].Columns["DebtorCode"],
                    agingTable.Columns["AccNo"], false);
                reportDataSource.Relations.Add(agingMasterRelation);

                DataTable agingDetailTable = r.AgingDetailDataTable.Copy();
                agingDetailTable.TableName = "Aging Detail";
                reportDataSource.Tables.Add(agingDetailTable);

                // Chains each aging row to its detail lines through AccNo = GroupDebtorCode.
                DataRelation agingDetailRelation = new DataRelation("AgingMasterDetailRelation",
                    agingTable.Columns["AccNo"], agingDetailTable.Columns["GroupDebtorCode"], false);
                reportDataSource.Relations.Add(agingDetailRelation);
            }
            
            // These two relations let the report nest detail lines under each quotation by DocKey,
            // and package lines under each detail line through DtlKey = ParentDtlKey.
            DataRelation masterDetailRelation = new DataRelation("MasterDetailRelation",
                reportDataSource.Tables["Master"].Columns["DocKey"],
                reportDataSource.Tables["Detail"].Columns["DocKey"], false);

            reportDataSource.Relations.Add(masterDetailRelation);

            DataRelation subDetailRelation = new DataRelation("SubDetailRelation",
                reportDataSource.Tables["Detail"].Columns["DtlKey"],
                reportDataSource.Tables["PackageDetail"].Columns["ParentDtlKey"], false);

            reportDataSource.Relations.Add(subDetailRelation);

            // The tax summary is computed from all three tables. It is added only when no
            // TaxSummary table exists yet. The relation below always binds by DocKey to whichever
            // TaxSummary table the set holds.
            DataTable taxSummaryTable = CYDETOR.TelroNex.Common.CommonFunction.CalculateTaxSummary(myDBSetting, reportDataSource.Tables["Master"], reportDataSource.Tables["Detail"], reportDataSource.Tables["PackageDetail"]);
            if (!reportDataSource.Tables.Contains("TaxSummary"))
                reportDataSource.Tables.Add(taxSummaryTable);

            DataRelation masterTaxSummaryRelation = new DataRelation("QuotationTaxSummaryRelation", reportDataSource.Tables["Master"].Columns["DocKey"], reportDataSource.Tables["TaxSummary"].Columns["DocKey"], false);
            reportDataSource.Relations.Add(masterTaxSummaryRelation);

            // Called last, after every data table and relation is in place.
            reportDataSource.AddDefaultTables();

            return reportDataSource;
        }

        #endregion

        #region GetReportDesignerDataSource & GetReportDataSource

        /// <summary>
        /// Designer data uses the sample quotations from LoadDesignReportData. Each GetReport
        /// method runs the document report control on the raw DataSet before preparing it, while
        /// the tables still sit in the loaded set.
        /// </summary>
        internal object GetReportDesignerDataSource()
        {
            DataSet reportDataSet = LoadDesignReportData();
            InvoicingCommonCommand.RunDocumentReportControl(myDBSetting, reportDataSet, "QT");
            return PreparingReportDataSet(reportDataSet);
        }

        /// <summary>
        /// Single-quotation data, used by ExportByReportName.
        /// </summary>
        public object GetReportDataSource(long docKey)
        {
            DataSet reportDataSet = LoadReportData(docKey);
            InvoicingCommonCommand.RunDocumentReportControl(myDBSetting, reportDataSet, "QT");
            return PreparingReportDataSet(reportDataSet);
        }

        /// <summary>
        /// BatchPreview and BatchPrint call this with null criteria. The listing loader therefore
        /// adds no SortID or GroupID columns, and the document-style preparation is applied to
        /// several quotations at once.
        /// </summary>
        public object GetReportDataSource(long[] docKeys, QuotationReportingCriteria criteria)
        {
            DataSet reportDataSet = LoadDocumentListingReportData(docKeys, criteria);
            InvoicingCommonCommand.RunDocumentReportControl(myDBSetting, reportDataSet, "QT");
            return PreparingReportDataSet(reportDataSet);
        }

        /// <summary>
        /// Builds the listing shape. Master and Detail move over by position as in
        /// PreparingReportDataSet, while PackageDetail stays in dsReportData. A one-row Report
        /// Option table records the criteria for printing, and aging is added as for documents.
        /// SalesReportHelper builds the item analysis by group before the relations are set.
        /// </summary>
        private DocumentReportDataSet PreparingDocumentListingReportDataSet(DataSet dsReportData, long[] docKeys, QuotationReportingCriteria criteria, string dataName, QuotationAdvanceCriteria advancedCriteria)
        {
            DocumentReportDataSet reportDataSource = new DocumentReportDataSet(myDBSetting, dataName, "Quotation Master", "Quotation Detail");

            DataTable masterTable = dsReportData.Tables[0];
            dsReportData.Tables.Remove(masterTable);
            reportDataSource.Tables.Add(masterTable);

            DataTable detailTable = dsReportData.Tables[0];
            dsReportData.Tables.Remove(detailTable);
            reportDataSource.Tables.Add(detailTable);

            // Create Option Table
            DataTable optionTable = new DataTable("Report Option");

            optionTable.Columns.Add("Criteria", typeof(string));
            optionTable.Columns.Add("ShowCriteria", typeof(string));
            optionTable.Columns.Add("GroupBy", typeof(string));
            optionTable.Columns.Add("SortBy", typeof(string));
            optionTable.Columns.Add("FromDate", typeof(DateTime));
            optionTable.Columns.Add("ToDate", typeof(DateTime));
            optionTable.Columns.Add("DocumentFilterTypeString", typeof(string));
            optionTable.Columns.Add("DebtorFilterTypeString", typeof(string));
            optionTable.Columns.Add("DebtorTypeFilterTypeString", typeof(string));
            optionTable.Columns.Add("SalesAgentFilterTypeString", typeof(string));
            optionTable.Columns.Add("CurrencyFilterTypeString", typeof(string));
            optionTable.Columns.Add("AreaFilterTypeString", typeof(string));
            optionTable.Columns.Add("SalesLocationFilterTypeString", typeof(string));
            optionTable.Columns.Add("CancelledStatus", typeof(string));

            // A null criteria falls back to a default instance, so every option column can still
            // be filled.
            if (criteria == null) criteria = new QuotationReportingCriteria();
            
            DataRow optionRow = optionTable.NewRow();

            optionRow["Criteria"] = criteria.ReadableText;
            optionRow["ShowCriteria"] = criteria.IsShowCriteria ? "Yes" : "No";
            optionRow["GroupBy"] = criteria.GroupBy;
            optionRow["SortBy"] = criteria.SortBy;

            // Only a Range date filter carries bounds. A null or blank From becomes
            // DateTime.MinValue, and a null or blank To becomes DateTime.MaxValue. Any other
            // filter type writes both extremes, so the report always sees a closed interval; a
            // range with only To set, for example, prints MinValue up to that To.
            if (criteria.DateFilter.Type == FilterType.Range)
            {
                if (criteria.DateFilter.From == null || criteria.DateFilter.From.ToString().Length == 0)
                {
                    optionRow["FromDate"] = DateTime.MinValue;
                }
                else
                {
                    optionRow["FromDate"] = (DateTime) criteria.DateFilter.From;
                }
                if (criteria.DateFilter.To == null || criteria.DateFilter.To.ToString().Length == 0)
                {
                    optionRow["ToDate"] = DateTime.MaxValue;
                }
                else
                {
                    optionRow["ToDate"] = (DateTime) criteria.DateFilter.To;
                }
            }
            else
            {
                optionRow["FromDate"] = DateTime.MinValue;
                optionRow["ToDate"] = DateTime.MaxValue;
            }
            optionRow["DocumentFilterTypeString"] = criteria.DocumentFilter.ToFilterTypeString();
            optionRow["DebtorFilterTypeString"] = criteria.DebtorFilter.ToFilterTypeString();
            optionRow["DebtorTypeFilterTypeString"] = criteria.DebtorTypeFilter.ToFilterTypeString();
            optionRow["SalesAgentFilterTypeString"] = criteria.AgentFilter.ToFilterTypeString();
            optionRow["CurrencyFilterTypeString"] = criteria.CurrencyFilter.ToFilterTypeString();
            optionRow["AreaFilterTypeString"] = criteria.AreaFilter.ToFilterTypeString();
            optionRow["SalesLocationFilterTypeString"] = criteria.SalesLocationFilter.ToFilterTypeString();

            // Maps the cancelled option to text. Any value other than All or Cancelled prints as
            // Show Uncancelled.
            if (criteria.IsPrintCancelled == CancelledDocumentOption.All)
            { 
                optionRow["CancelledStatus"] = "Show All";
            }
            else if (criteria.IsPrintCancelled == CancelledDocumentOption.Cancelled)
            {
                optionRow["CancelledStatus"] = "Show Cancelled";
            }
            else
            {
                optionRow["CancelledStatus"] = "Show Uncancelled";
            }

            optionTable.Rows.Add(optionRow);
            reportDataSource.Tables.Add(optionTable);

            // The search-criteria table is added only when advanced criteria are given. The
            // designer path passes a fresh QuotationAdvanceCriteria, so the table exists there
            // too.
            if (advancedCriteria != null)
                reportDataSource.Tables.Add(advancedCriteria.BuildSearchCriteriaTable());


            // Unlike the document path, there is no DueDate or tax work here; the debtor list only
            // feeds aging.
            ArrayList accNoList = new ArrayList(reportDataSource.Tables[0].Rows.Count);
            foreach (DataRow masterRow in reportDataSource.Tables[0].Rows)
            {
                accNoList.Add(masterRow["DebtorCode"].ToString());
            }

            if (myCalculateAging)
            {
                CalculateAging r = new CalculateAging(myDBSetting);
                r.GetDebtorAging(accNoList);

                DataTable agingTable = r.AgingDataTable.Copy();
                agingTable.TableName = "Aging";
                reportDataSource.Tables.Add(agingTable);

                DataTable agingOptionTable = r.ReportOptionAgingDataTable.Copy();
                agingOptionTable.TableName = "Aging Options";
                reportDataSource.Tables.Add(agingOptionTable);

                DataRelation agingMasterRelation = new DataRelation("DebtorAgingRelation",
                    reportDataSource.Tables["Master"].Columns["DebtorCode"],
                    agingTable.Columns["AccNo"], false);
                reportDataSource.Relations.Add(agingMasterRelation);

                DataTable agingDetailTable = r.AgingDetailDataTable.Copy();
                agingDetailTable.TableName = "Aging Detail";
                reportDataSource.Tables.Add(agingDetailTable);

                DataRelation agingDetailRelation = new DataRelation("AgingMasterDetailRelation",
                    agingTable.Columns["AccNo"], agingDetailTable.Columns["GroupDebtorCode"], false);
                reportDataSource.Relations.Add(agingDetailRelation);
            }

            SalesReportHelper salesReportHelper = new SalesReportHelper(reportDataSource, myDBSetting);
            // GenerateSummary1 must run before the next relation, which looks up the Item Code
            // Analysis by Group ID table by name. The group option is read back from the option
            // row as text. The relation also needs Master to carry a GroupID column, which the
            // listing loader adds from the GroupBy choice.
            salesReportHelper.GenerateSummary1(docKeys, "QT", optionTable.Rows[0]["GroupBy"].ToString());
            DataRelation masterItemDetailRelation = new DataRelation("MasterItemDetailRelation",
                reportDataSource.Tables["Master"].Columns["GroupID"],
                reportDataSource.Tables["Item Code Analysis by Group ID"].Columns["GroupID"],
                false);
            reportDataSource.Relations.Add(masterItemDetailRelation);

            DataRelation masterDetailRelation = new DataRelation("MasterDetailRelation",
                reportDataSource.Tables["Master"].Columns["DocKey"],
                reportDataSource.Tables["Detail"].Columns["DocKey"], false);

            reportDataSource.Relations.Add(masterDetailRelation);

            reportDataSource.AddDefaultTables();

            return reportDataSource;
        }

        /// <summary>
        /// Public listing entry point. Null criteria is replaced before loading, so the loader's
        /// sort and group switches run with default values.
        /// </summary>
        public object GetDocumentListingReportDataSource(long[] docKeys, QuotationReportingCriteria criteria, QuotationAdvanceCriteria advancedCriteria)
        {
            if (criteria == null) criteria = new QuotationReportingCriteria();
            DataSet reportDataSet = LoadDocumentListingReportData(docKeys, criteria);
            return PreparingDocumentListingReportDataSet(reportDataSet, docKeys, criteria, ListingStyleReportType, advancedCriteria);
        }

        /// <summary>
        /// Designer listing data. The DocKeys of the sample master rows are gathered in row order
        /// and passed on, so the group summary covers the same quotations as the sample. The
        /// criteria may be null; the Preparing method replaces it with a default.
        /// </summary>
        internal object GetDocumentListingReportDesignerDataSource(QuotationReportingCriteria criteria)
        {
            DataSet reportDataSet = LoadDocumentListingReportDesignerData();
            List<long> docKeyList = new List<long>();
            foreach (DataRow dr in reportDataSet.Tables["Master"].Rows)
            {
                docKeyList.Add(CYDETOR.Data.Convert.ToInt64(dr["DocKey"]));
            }
            return PreparingDocumentListingReportDataSet(reportDataSet, docKeyList.ToArray(), criteria, ListingStyleReportType, new QuotationAdvanceCriteria(myDBSetting));
        }
        #endregion

        /// <summary>
        /// Reads the saved report option. Any exception while loading is swallowed, and a failed or
        /// null load yields a new default BasicReportOption, so callers always get an instance.
        /// </summary>
        public BasicReportOption GetBasicReportOption()
        {
            BasicReportOption basicReportOption = null;
            try
            {
                basicReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("QuotationReportOption.setting");
            }
            catch
            {
            }
            if (basicReportOption == null) basicReportOption = new BasicReportOption();
            return basicReportOption;
        }

        /// <summary>
        /// Exports one quotation through a named report layout. With checking on, the user needs
        /// the document export right. If printed-document rights are enabled and the quotation has
        /// been printed at least once, a second right is requested with a message naming its DocNo.
        /// A refusal returns without exporting and without telling the caller.
        /// </summary>
        public void ExportByReportName(long docKey, string fileName, ExportFormat exportFormat, string reportName)
        {
            if(EnableChecking)
            {
                if(!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_QT_DOC_REPORT_EXPORT", true))
                    return;
                if(SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                    if(DocumentHelper.GetDocumentPrintCount(myDBSetting,"QT", docKey)>0)
                    {
                        string docNo = GetDocumentNo(docKey);
                        if(!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_QT_PRINTED_EXPORT", Localizer.GetString(InvoicingStringId.PrintedPreviewMessage, docNo)))
                            return;
                    }

            }
            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(QuotationString.Quotation, ""), "", "", "");
            reportInfo.DocType = "QT";
            ReportTool.ExportReportByName(reportName, this.GetReportDataSource(docKey), myDBSetting, GetBasicReportOption(),reportInfo, fileName, exportFormat);
        }

        /// <summary>
        /// Resolves the DocNo to a DocKey through a parameterised query and uses the first matching
        /// row. When nothing matches, nothing is exported.
        /// </summary>
        public void ExportByReportName(string docNo, string fileName, ExportFormat exportFormat, string reportName)
        {
            DataTable dt = myDBSetting.GetDataTable("SELECT DocKey FROM QT WHERE DocNo = ?", false, docNo);
            if (dt != null && dt.Rows.Count > 0)
                this.ExportByReportName(CYDETOR.Data.Convert.ToInt64(dt.Rows[0][0]), fileName, exportFormat, reportName);
        }

        /// <summary>
        /// Hooked to the ReportInfo by BatchPreview and invoked through CheckBeforePrintEvent; Tag
        /// holds the previewed DocKeys. Returns false at the first already-printed quotation the
        /// user may not print. Returns true when checking is off, Tag is null or printed-document
        /// rights are disabled.
        /// </summary>
        private bool CheckBeforePrint(ReportInfo reportInfo)
        {
            if (EnableChecking && reportInfo.Tag != null) if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                foreach (long key in reportInfo.Tag as long[])
                {
                    if (DocumentHelper.GetDocumentPrintCount(myDBSetting,"QT", key) > 0)
                    {
                        string docNo = GetDocumentNo(key);
                        if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_QT_PRINTED_PRINT", (XtraForm)null, Localizer.GetString(InvoicingStringId.PrintedPrintMessage, docNo)))
                            return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Counterpart of CheckBeforePrint for export from the preview. It uses the printed-export
        /// right and its message.
        /// </summary>
        private bool CheckBeforeExport(ReportInfo reportInfo)
        {
            if (EnableChecking && reportInfo.Tag != null) if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                foreach (long key in reportInfo.Tag as long[])
                {
                    if (DocumentHelper.GetDocumentPrintCount(myDBSetting,"QT", key) > 0)
                    {
                        string docNo = GetDocumentNo(key);
                        if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_QT_PRINTED_EXPORT", (XtraForm)null, Localizer.GetString(InvoicingStringId.PrintedExportMessage, docNo)))
                            return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Checks up front that the user may preview and, for each already-printed quotation, may
        /// preview printed copies; one refusal stops the whole batch. Tag and the two handlers let
        /// the preview check each document again when the user later prints or exports from it.
        /// UpdatePrintCountTableName names QT as the table for print counts.
        /// </summary>
        public void BatchPreview(long[] docKeys, bool useDefaultReport, bool showModal)
        {
            if (myEnableChecking)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_QT_DOC_REPORT_PREVIEW", true))
                    return;

                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                {
                    foreach (long docKey in docKeys)
                    {
                        if (DocumentHelper.GetDocumentPrintCount(myDBSetting,"QT", docKey) > 0)
                        {
                            string docNo = GetDocumentNo(docKey);
                            if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_QT_PRINTED_PREVIEW", Localizer.GetString(InvoicingStringId.PrintedPreviewMessage, docNo)))
                                return;
                        }
                    }
                }
            }

            object reportDataSource = this.GetReportDataSource(docKeys, null);
            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(QuotationString.BatchPrintQuotation), "INV_SALES_QT_DOC_REPORT_PRINT",  "INV_SALES_QT_DOC_REPORT_EXPORT", "");
            reportInfo.UpdatePrintCountTableName = "QT";
            reportInfo.Tag = docKeys;
            reportInfo.CheckBeforePrintEvent += new CheckBeforeEventHandler(this.CheckBeforePrint);
            reportInfo.CheckBeforeExportEvent += new CheckBeforeEventHandler(this.CheckBeforeExport);
            ReportTool.PreviewReport(DocumentStyleReportType, reportDataSource, myDBSetting, useDefaultReport, showModal, GetBasicReportOption(),reportInfo);
        }

        /// <summary>
        /// Translates DocNos to DocKeys in one query through List2. DocNos with no match are
        /// dropped, and an empty result previews nothing.
        /// </summary>
        public void BatchPreview(string[] docNos, bool useDefaultReport, bool showModal)
        {
            DataTable dt = myDBSetting.GetDataTable("SELECT DocKey FROM QT WHERE DocNo IN (SELECT * FROM List2(?))", false, StringHelper.ToList2String(docNos));
            if (dt != null && dt.Rows.Count > 0)
            {
                long[] keys = new long[dt.Rows.Count];
                for (int i = 0; i < dt.Rows.Count; i++)
                    keys[i] = CYDETOR.Data.Convert.ToInt64(dt.Rows[i][0]);
                this.BatchPreview(keys, useDefaultReport, showModal);
            }
        }

        /// <summary>
        /// Follows BatchPreview but checks print rights, and only when AccessRight and
        /// GeneralSystemOptionPolicy are both present. No Tag or handlers are set, so the
        /// per-document printed check happens here, once, before printing.
        /// </summary>
        public void BatchPrint(long[] docKeys, bool useDefaultReport)
        {
            if (myEnableChecking && myUserAuthentication.AccessRight != null && SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy != null)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_QT_DOC_REPORT_PRINT", true))
                    return;
                
                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                {
                    foreach (long docKey in docKeys)
                    {
                        if (DocumentHelper.GetDocumentPrintCount(myDBSetting,"QT", docKey) > 0)
                        {
                            string docNo = GetDocumentNo(docKey);
                            if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_QT_PRINTED_PRINT", Localizer.GetString(InvoicingStringId.PrintedPrintMessage, docNo)))
                                return;
                        }
                    }
                }
            }

            object reportDataSource = this.GetReportDataSource(docKeys, null);
            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(QuotationString.BatchPrintQuotation), "INV_SALES_QT_DOC_REPORT_PRINT", "INV_SALES_QT_DOC_REPORT_EXPORT", "");
            reportInfo.UpdatePrintCountTableName = "QT";
            ReportTool.PrintReport(DocumentStyleReportType, reportDataSource, myDBSetting, useDefaultReport, GetBasicReportOption(),reportInfo);
        }

        /// <summary>
        /// DocNo lookup as in the matching BatchPreview overload.
        /// </summary>
        public void BatchPrint(string[] docNos, bool useDefaultReport)
        {
            DataTable dt = myDBSetting.GetDataTable("SELECT DocKey FROM QT WHERE DocNo IN (SELECT * FROM List2(?))", false, StringHelper.ToList2String(docNos));
            if (dt != null && dt.Rows.Count > 0)
            {
                long[] keys = new long[dt.Rows.Count];
                for (int i = 0; i < dt.Rows.Count; i++)
                    keys[i] = CYDETOR.Data.Convert.ToInt64(dt.Rows[i][0]);
                this.BatchPrint(keys, useDefaultReport);
            }
        }

        #region QuotationListingReportSQL

        /// <summary>
        /// Quotation Listing SQL Report Maintenance
        /// </summary>
        public class QuotationListingReportSQL : QuotationListingReport
        {
            internal QuotationListingReportSQL(DBSetting dbSetting)
                : base(dbSetting)
            {
            }

            /// <summary>
            /// Fills resultDataTable with the quotations that match the basic criteria. The Debtor
            /// join is requested only when the DebtorType or Area filter is not None.
            /// </summary>
            internal override void DocumentListingBasicSearch(QuotationReportingCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
            {
                bool hasDebtorSQLJoin = false;
                if (criteria.DebtorTypeFilter.Type != FilterType.None || criteria.AreaFilter.Type != FilterType.None)
                    hasDebtorSQLJoin = true;

                string sSQLCommand = QuotationCommand.Create(myDBSetting).BuildSalesSQLFromCommaSeparatedString(columnName, hasDebtorSQLJoin);

                // The connection opens just before Fill and closes in finally, so it is released
                // both on success and on any exception.
                SqlConnection cnSQL = new SqlConnection(myDBSetting.ConnectionString);

                try
                {
                    SqlCommand cmdSql = new SqlCommand();
                    cmdSql.Connection = cnSQL;
                    #region WhereSQL
                    // GetWhereSQL and the agent filter receive cmdSql so their SQL can use it. For
                    // that reason, the final text is set on this same command afterwards.
                    string sWhereSQL = GetWhereSQL(criteria, cmdSql);

                    // An empty condition becomes (1=1), so the agent and user filters can always
                    // be appended with AND.
                    if (sWhereSQL == string.Empty)
                    {
                        sSQLCommand = sSQLCommand + " Where (1=1)";
                    }
                    else
                    {
                        sSQLCommand = sSQLCommand + " WHERE " + sWhereSQL;
                    }

                    // The agent and per-user restrictions are added with AND only when their
                    // builders return text.
                    string agentFilter = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmdSql, "QT.SalesAgent");
                    if (agentFilter != string.Empty)
                        sSQLCommand = sSQLCommand + " AND " + agentFilter;

                    string userFilter = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "QT");
                    if (userFilter.Length > 0)
                        sSQLCommand = sSQLCommand + " AND " + userFilter;

                    cmdSql.CommandText = sSQLCommand;                    
                    #endregion

                    SqlDataAdapter dataAdapter = new SqlDataAdapter(cmdSql);

                    long[] checkedKeys = null;

                    // Without KeepSearchResult, the table is emptied first. With it, the DocKeys
                    // of rows whose check column is true are remembered before Fill; if rows with
                    // DocKey 5 and 9 were ticked, for example, checkedKeys holds 5 and 9.
                    if (!criteria.KeepSearchResult)
                        resultDataTable.Clear();
                    else if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
                    {
                        DataRow[] rows = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));
                        checkedKeys = new long[rows.Length];

                        for (int i = 0; i < rows.Length; i++)
                        {
                            checkedKeys[i] = CYDETOR.Data.Convert.ToInt64(rows[i]["DocKey"]);
                        }
                    }

                    cnSQL.Open();
                    dataAdapter.Fill(resultDataTable);

                    // DocKey becomes the primary key on first use. Rows.Find below needs it, and
                    // with a key in place a later Fill updates rows with a matching DocKey instead
                    // of adding duplicates.
                    if (resultDataTable.PrimaryKey.Length == 0)
                        resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };

                    // Only DocumentNo and Date change the view sort; other options leave the
                    // existing sort as it is.
                    switch (criteria.SortBy)
                    { 
                        case ListingSortByOption.DocumentNo:
                            resultDataTable.DefaultView.Sort = "DocNo";
                            break;
                        
                        case ListingSortByOption.Date:
                            resultDataTable.DefaultView.Sort = "DocDate";
                            break;
                    }

                    // Re-ticks each remembered DocKey still present after the fill. Keys the new
                    // query no longer returns are skipped.
                    if (checkedKeys != null)
                    {
                        foreach (long key in checkedKeys)
                        {
                            DataRow row = resultDataTable.Rows.Find(key);
                            if (row != null)
                                row[checkEditColumnName] = true;
                        }
                    }
                }
                catch (SqlException sqlEx)
                {
                    CYDETOR.Data.DataError.HandleSqlException(sqlEx);
                    throw;
                }
                finally
                {
                    cnSQL.Close();
                }
            }

            /// <summary>
            /// Advanced search. With isFilterApproval, the ApprovalUserID column is selected too
            /// and only quotations with a null ApprovalUserID are returned. The outer select never
            /// requests the Debtor join.
            /// </summary>
            internal override void AdvanceSearch(QuotationAdvanceCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName, bool isFilterApproval)
            {
                string sSQLCommand = QuotationCommand.Create(myDBSetting).BuildSalesSQLFromCommaSeparatedString(isFilterApproval ? columnName + ", ApprovalUserID" : columnName, false);

                SqlConnection cnSQL = new SqlConnection(myDBSetting.ConnectionString);
                try
                {
                    SqlCommand cmdSql = new SqlCommand();
                    cmdSql.Connection = cnSQL;
                    string where = criteria.BuildSQL(cmdSql);
                    string agentFilter = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmdSql, "QT.SalesAgent");

                    // The criteria condition runs inside a subquery over QT (as A) joined to
                    // Debtor, Area and QTDTL (as B), so it can test debtor, area and detail
                    // columns. Selecting only DocKey with IN keeps one result row per quotation
                    // even when several detail lines match. Without criteria, the subquery joins
                    // but does not filter.
                    if (where != string.Empty)
                    {
                        sSQLCommand = sSQLCommand + string.Format(" WHERE QT.DocKey in (Select A.DocKey From QT A LEFT OUTER JOIN Debtor ON (A.DebtorCode=Debtor.AccNo) LEFT OUTER JOIN Area ON (Debtor.AreaCode=Area.AreaCode) LEFT OUTER JOIN QTDTL B ON (A.DocKey = B.DocKey) WHERE {1})", columnName, where);
                    }
                    else
                    {
                        sSQLCommand = sSQLCommand + string.Format(" WHERE QT.DocKey in (Select A.DocKey FROM QT A LEFT OUTER JOIN Debtor ON (A.DebtorCode=Debtor.AccNo) LEFT OUTER JOIN Area ON (Debtor.AreaCode=Area.AreaCode) LEFT OUTER JOIN QTDTL B ON (A.DocKey = B.DocKey) )", columnName);
                    }

                    // The agent and user filters follow the subquery with AND, since a WHERE
                    // clause always exists by now.
                    if (agentFilter != string.Empty)
                        sSQLCommand = sSQLCommand + " AND " + agentFilter;                    
                    string userFilter = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "QT");
                    if (userFilter.Length > 0)
                        sSQLCommand = sSQLCommand + " AND " + userFilter;

                    if (isFilterApproval)
                        sSQLCommand += " AND QT.ApprovalUserID is Null ";

                    cmdSql.CommandText = sSQLCommand;
                    SqlDataAdapter dataAdapter = new SqlDataAdapter(cmdSql);

                    long[] checkedKeys = null;

                    // Same keep-and-recheck handling as the basic search, but no sort is applied.
                    if (!criteria.KeepSearchResult)
                        resultDataTable.Clear();
                    else if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
                    {
                        DataRow[] rows = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));
                        checkedKeys = new long[rows.Length];

                        for (int i = 0; i < rows.Length; i++)
                            checkedKeys[i] = CYDETOR.Data.Convert.ToInt64(rows[i]["DocKey"]);
                    }

                    cnSQL.Open();
                    dataAdapter.Fill(resultDataTable);

                    if (resultDataTable.PrimaryKey.Length == 0)
                        resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };

                    if (checkedKeys != null)
                    {
                        foreach (long key in checkedKeys)
                        {
                            DataRow row = resultDataTable.Rows.Find(key);
                            if (row != null)
                                row[checkEditColumnName] = true;
                        }
                    }
                }
                catch (SqlException sqlEx)
                {
                    CYDETOR.Data.DataError.HandleSqlException(sqlEx);
                    throw;
                }
                finally
                {
                    cnSQL.Close();
                }
            }

            /// <summary>
            /// Returns an empty string when the query yields null, so message texts still format.
            /// </summary>
            protected override string GetDocumentNo(long docKey)
            {
                object scalar = myDBSetting.ExecuteScalar("SELECT DocNo FROM QT WHERE DocKey=?", docKey);
                if (scalar == null)
                    return "";
                else
                    return scalar.ToString();
            }

            /// <summary>
            /// Sample data for the layout designer: the five lowest DocKeys, with detail and
            /// package lines limited to those five and to lines whose PrintOut is 'T'. The three
            /// tables load in the order the Preparing method reads them by position.
            /// </summary>
            protected override DataSet LoadDesignReportData()
            {
                string sSQLCommand = "SELECT TOP 5 * FROM vQuotation ORDER BY DOCKEY";
                // Detail lines pick up the customer item code and Ref from ItemPrice when a row
                // matches debtor, item and UOM, and TaxableAmt from QTDTL. The SG_ aliases repeat
                // Location, ProjNo and DeptNo under further names.
                string sSQLCommandDtl = " SELECT A.*, C.SuppCustItemCode as CustomerItemCode, C.Ref, " +
                    " A.Location AS SG_Location, A.ProjNo AS SG_ProjNo, A.DeptNo AS SG_DeptNo, D.TaxableAmt" +
                    " FROM  vQuotationDetail A INNER JOIN vQuotation B " +
                    " ON A.DocKey = B.DocKey Left Outer Join ItemPrice C " +
                    " ON (B.DebtorCode = C.AccNo AND A.ItemCode = C.ItemCode AND A.UOM = C.UOM) " +
                    " Left Outer Join QTDTL D ON A.DtlKey = D.DtlKey" +
                    " WHERE (A.DocKey In (SELECT TOP 5 DocKey FROM vQuotation ORDER BY DOCKEY)) And A.PrintOut = 'T' ORDER BY A.DocKey, A.Seq";
                string sSQLCommandSubDtl = "Select A.* FROM vQuotationSubDetail A " +
                    " WHERE (A.DocKey In (SELECT TOP 5 DocKey FROM vQuotation ORDER BY DOCKEY)) And A.PrintOut = 'T' ORDER BY A.DocKey, A.Seq";

                DataSet dsTemp = new DataSet();

                myDBSetting.LoadDataSet(dsTemp, "Master", sSQLCommand, false);
                myDBSetting.LoadDataSet(dsTemp, "Detail", sSQLCommandDtl, false);
                myDBSetting.LoadDataSet(dsTemp, "PackageDetail", sSQLCommandSubDtl, false);

                return dsTemp;
            }

            protected override DataSet LoadReportData(long docKey)
            {
                string sSQLCommand = "SELECT * FROM vQuotation WHERE DocKey=@DocKey";

                string sSQLCommandDtl = " SELECT A.*, C.SuppCustItemCode as CustomerItemCode, C.Ref, " +
                    " A.Location AS SG_Location, A.ProjNo AS SG_ProjNo, A.DeptNo AS SG_DeptNo, D.TaxableAmt" +
                    " FROM  vQuotationDetail A INNER JOIN vQuotation B " +
                    " ON A.DocKey = B.DocKey Left Outer Join ItemPrice C " +
                    " ON (B.DebtorCode = C.AccNo AND A.ItemCode = C.ItemCode AND A.UOM = C.UOM) " +
                    " Left Outer Join QTDTL D ON A.DtlKey = D.DtlKey" +
                    " WHERE (A.DocKey = @DocKey) And A.PrintOut = 'T' ORDER BY A.Seq";

                string sSQLCommandSubDtl = " SELECT A.* FROM vQuotationSubDetail A WHERE (A.DocKey = @DocKey) And A.PrintOut = 'T' ORDER BY A.Seq";
                DataSet dsTemp = new DataSet();

                myDBSetting.LoadDataSet(dsTemp, "Master", sSQLCommand, false, new SqlParameter("@DocKey", docKey));
                myDBSetting.LoadDataSet(dsTemp, "Detail", sSQLCommandDtl, false, new SqlParameter("@DocKey", docKey));
                myDBSetting.LoadDataSet(dsTemp, "PackageDetail", sSQLCommandSubDtl, false, new SqlParameter("@DocKey", docKey));

                return dsTemp;
            }


            /// <summary>
            /// Listing designer sample with up to 100 quotations, a DocDate-based SortID and
            /// grouping by debtor code. The groupCommand string fills {0} with SortID, and
            /// sortCommand fills {1} with the four GroupID columns.
            /// </summary>
            protected override DataSet LoadDocumentListingReportDesignerData()
            {
                string sSQLCommand = "SELECT TOP 100 * {0} {1} FROM vQuotation";
                string sSQLCommandDtl = " SELECT A.*, C.SuppCustItemCode as CustomerItemCode, C.Ref " +
                    " FROM  vQuotationDetail A INNER JOIN vQuotation B " +
                    " ON A.DocKey = B.DocKey Left Outer Join ItemPrice C " +
                    " ON (B.DebtorCode = C.AccNo AND A.ItemCode = C.ItemCode AND A.UOM = C.UOM) " +
                    " WHERE A.DocKey IN (SELECT TOP 100 DocKey FROM vQuotation) And A.PrintOut = 'T' ORDER BY A.DocKey, A.Seq";

                string sSQLCommandSubDtl = "SELECT * FROM vQuotationSubDetail WHERE DocKey IN " +
                    "(SELECT TOP 100 DocKey FROM vQuotation) AND PrintOut = 'T' ORDER BY DocKey, Seq";

                
                // Style 112 renders DocDate as yyyymmdd, so SortID text sorts in date order.
                string groupCommand = ",convert(nvarchar(10),vQuotation.DocDate,112) AS SortID ";
                string sortCommand = ",vQuotation.DebtorCode AS GroupID, 'Debtor Code' AS GroupIDName, vQuotation.DebtorCode AS GroupIDDisplay, vQuotation.DebtorName AS GroupIDDescription ";
                sSQLCommand = string.Format(sSQLCommand, groupCommand, sortCommand);

                DataSet dsTemp = new DataSet();

                myDBSetting.LoadDataSet(dsTemp, "Master", sSQLCommand, false);
                myDBSetting.LoadDataSet(dsTemp, "Detail", sSQLCommandDtl, false);
                myDBSetting.LoadDataSet(dsTemp, "PackageDetail", sSQLCommandSubDtl, false);

                return dsTemp;
            }

            protected override DataSet LoadDocumentListingReportData(long[] docKeys, QuotationReportingCriteria criteria)
            {
                string sSQLCommand = "SELECT * {0} {1} FROM vQuotation WHERE DocKey IN (SELECT * FROM LIST(@DocKeyList))";

                string sSQLCommandDtl = " SELECT A.*, C.SuppCustItemCode as CustomerItemCode, C.Ref, " +
                    " A.Location AS SG_Location, A.ProjNo AS SG_ProjNo, A.DeptNo AS SG_DeptNo " +
                    " FROM  vQuotationDetail A INNER JOIN vQuotation B " +
                    " ON A.DocKey = B.DocKey Left Outer Join ItemPrice C " +
                    " ON (B.DebtorCode = C.AccNo AND A.ItemCode = C.ItemCode AND A.UOM = C.UOM) " +
                    " WHERE A.DocKey IN (SELECT * FROM LIST(@DocKeyList)) And A.PrintOut = 'T' ORDER BY A.DocKey, A.Seq";
               
                string sSQLCommandSubDtl = "SELECT * FROM vQuotationSubDetail WHERE DocKey IN " +
                    "(SELECT * FROM LIST(@DocKeyList)) AND PrintOut = 'T' ORDER BY Seq";

                // Both placeholders stay empty when criteria is null, giving a plain SELECT *.
                // SortID comes only for DocumentNo and Date sorting, and the GroupID columns only
                // for the GroupBy options listed below.
                string groupCommand = "";
                string sortCommand = "";
                if (criteria != null)
                {
                    switch (criteria.SortBy)
                    {
                        case ListingSortByOption.DocumentNo:
                            groupCommand = ",vQuotation.DocNo AS SortID";
                            break;

                        case ListingSortByOption.Date:
                            groupCommand = ",convert(nvarchar(10),vQuotation.DocDate,112) AS SortID ";
                            break;
                    }

                    // Each case emits the same four columns: GroupID as the key, GroupIDName as a
                    // fixed label, and GroupIDDisplay and GroupIDDescription for shown text. None
                    // emits empty strings, so every row falls into one group.
                    switch (criteria.GroupBy)
                    { 
                        case ListingGroupByOption.None:
                            sortCommand = ",'' AS GroupID, '' AS GroupIDName, '' AS GroupIDDisplay, '' AS GroupIDDescription ";
                            break;

                        case ListingGroupByOption.DebtorCode:
                            sortCommand = ",vQuotation.DebtorCode AS GroupID, 'Debtor Code' AS GroupIDName, vQuotation.DebtorCode AS GroupIDDisplay, vQuotation.DebtorName AS GroupIDDescription ";
                            break;

                        case ListingGroupByOption.DebtorType:
                            sortCommand = ",vQuotation.DebtorType AS GroupID, 'Debtor Type' AS GroupIDName, vQuotation.DebtorType AS GroupIDDisplay, vQuotation.DebtorTypeDescription AS GroupIDDescription ";
                            break;

                        case ListingGroupByOption.Agent:
                            sortCommand = ",vQuotation.SalesAgent AS GroupID, 'Sales Agent' AS GroupIDName, vQuotation.SalesAgent AS GroupIDDisplay, vQuotation.SalesAgentDescription AS GroupIDDescription ";
                            break;

                        case ListingGroupByOption.Currency:
                            sortCommand = ",vQuotation.CurrencyCode AS GroupID, 'Currency Code' AS GroupIDName, vQuotation.CurrencyCode AS GroupIDDisplay, vQuotation.CurrencyWord AS GroupIDDescription ";
                            break;

                        case ListingGroupByOption.Area:
                            sortCommand = ",vQuotation.DebtorAreaCode AS GroupID, 'Area Code' AS GroupIDName, vQuotation.DebtorAreaCode AS GroupIDDisplay, vQuotation.DebtorAreaDescription AS GroupIDDescription ";
                            break;

                        case ListingGroupByOption.SalesLocation:
                            sortCommand = ",vQuotation.SalesLocation AS GroupID, 'Sales Location' AS GroupIDName, vQuotation.SalesLocation AS GroupIDDisplay, vQuotation.SalesLocation AS GroupIDDescription ";
                            break;

                        // Date group: GroupID is yyyy/mm/dd, from style 23 with dashes replaced.
                        // GroupIDDisplay is ddmmyyyy, from style 103 with slashes removed, and the
                        // description shows dd/mm/yyyy after Group By.
                        case ListingGroupByOption.Date:
                            sortCommand = ",replace(convert(nvarchar(10),vQuotation.DocDate,23),'-','/') AS GroupID, 'Date' AS GroupIDName, replace(convert(nvarchar(10),vQuotation.DocDate,103) , '/', '') AS GroupIDDisplay, 'Group By ' + convert(nvarchar(10),vQuotation.DocDate,103) As GroupIDDescription ";
                            break;

                        // Month group: nvarchar(6) cuts the yyyymmdd form to yyyymm, while the
                        // shown text pairs the month name with the four-digit year. The Year case
                        // works the same way with nvarchar(4).
                        case ListingGroupByOption.Month:
                            sortCommand = ",convert(nvarchar(6),vQuotation.DocDate,112) AS GroupID, 'Month' AS GroupIDName, DateName(mm,vQuotation.DocDate) + ' '+ cast(year(vQuotation.DocDate) as varchar(4)) AS GroupIDDisplay, 'Group By ' + DateName(mm,vQuotation.DocDate) + ' '+ cast(year(vQuotation.DocDate) as varchar(4)) AS GroupIDDescription ";
                            break;

                        case ListingGroupByOption.Year:
                            sortCommand = ",convert(nvarchar(4),vQuotation.DocDate,112) AS GroupID, 'Year' AS GroupIDName, convert(nvarchar(4),vQuotation.DocDate,112) AS GroupIDDisplay, 'Group By ' + convert(nvarchar(4),vQuotation.DocDate,112) AS GroupIDDescription ";
                            break;
                    }

                }

                sSQLCommand = string.Format(sSQLCommand, groupCommand, sortCommand);


                DataSet dsTemp = new DataSet();

                string docKeyList = StringHelper.IListToCommaString(docKeys);

                myDBSetting.LoadDataSet(dsTemp, "Master", sSQLCommand, false, new SqlParameter("@DocKeyList", docKeyList));
                myDBSetting.LoadDataSet(dsTemp, "Detail", sSQLCommandDtl, false, new SqlParameter("@DocKeyList", docKeyList));
                myDBSetting.LoadDataSet(dsTemp, "PackageDetail", sSQLCommandSubDtl, false, new SqlParameter("@DocKeyList", docKeyList));

                return dsTemp;
            }

            /// <summary>
            /// Starts from the criteria's own search SQL and appends the cancelled condition.
            /// Cancelled adds Cancelled = 'T', UnCancelled adds 'F', and All adds nothing; an All
            /// search with no other criteria therefore returns an empty string, and the caller uses
            /// (1=1). A search SQL X with UnCancelled, for example, becomes X And QT.Cancelled =
            /// 'F'.
            /// </summary>
            protected string GetWhereSQL(QuotationReportingCriteria reportingCriteria, SqlCommand cmd)
            {
                string sWhereSQL = "";

                string warehouseSearchCriteria = reportingCriteria.GetSearchCriteria().BuildSQL(cmd);
                if (warehouseSearchCriteria.Length > 0)
                    sWhereSQL = warehouseSearchCriteria;
                

                switch (reportingCriteria.IsPrintCancelled)
                {
                    case CancelledDocumentOption.Cancelled:
                        if (sWhereSQL.Length > 0)
                            sWhereSQL = sWhereSQL + " And QT.Cancelled = 'T' ";                        
                        else
                            sWhereSQL = " QT.Cancelled = 'T' ";                        
                        break;

                    case CancelledDocumentOption.UnCancelled:

                        if (sWhereSQL.Length > 0)
                            sWhereSQL = sWhereSQL + " And QT.Cancelled = 'F' ";
                        else
                            sWhereSQL = " QT.Cancelled = 'F' ";                        
                        break;
                }

                return sWhereSQL;
            }
        }
        #endregion
    }
}
