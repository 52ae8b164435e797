/*
 * Builds the report data for purchase return documents and listings, and runs preview, print and
 * export behind access-right checks. Create returns the nested SQL subclass, which supplies the
 * queries behind the base class's virtual loaders, and sets the aging flag and user authentication
 * that later calls read. Each report entry point loads a raw DataSet whose first tables are
 * Master, Detail and PackageDetail. PreparingReportDataSet or
 * PreparingDocumentListingReportDataSet then moves those tables into a DocumentReportDataSet and
 * adds derived columns, option tables, aging, tax summary and relations. The nested class also
 * fills search grids from reporting or advanced criteria and keeps rows the user had ticked.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;

using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.SearchFilter;

using CYDETOR.TelroNex.RegistryID.Performance;
using CYDETOR.TelroNex.Authentication;

using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseReturn
{
    /// <summary>
    /// Use Create rather than the internal constructor, because only Create sets the aging flag and
    /// the user authentication that the print, export and search paths rely on.
    /// </summary>
    public class PurchaseReturnListingReport
    {
        /// <summary>
        /// Passed to ReportTool as the report type for single-document and batch preview or print.
        /// </summary>
        public const string DocumentStyleReportType = "Purchase Return Document";
        /// <summary>
        /// Passed as the data name of the listing data set built by the listing preparation
        /// methods.
        /// </summary>
        public const string ListingStyleReportType = "Purchase Return Listing";

        private DBSetting myDBSetting;
        /// <summary>
        /// Defaults to true. When false, every access-right and printed-document check in export,
        /// preview, print and the CheckBefore handlers is skipped and the action goes ahead
        /// directly.
        /// </summary>
        private bool myEnableChecking = true;
        /// <summary>
        /// Set once in Create from the registry. When true, both preparation methods add the Aging,
        /// Aging Options and Aging Detail tables along with their relations.
        /// </summary>
        private bool myCalculateAging;
        /// <summary>
        /// Set in Create and read by every access-right check and by the agent filter in both
        /// search methods. On an instance built directly with the constructor it stays null.
        /// </summary>
        protected UserAuthentication myUserAuthentication;

        public bool EnableChecking
        {
            get { return myEnableChecking; }
            set { myEnableChecking = value; }
        }

        /// <summary>
        /// Stores only the settings object. The aging flag keeps its default of false and the user
        /// authentication stays null until Create sets them.
        /// </summary>
        internal PurchaseReturnListingReport(DBSetting dbSetting)
        {
            this.myDBSetting = dbSetting;
        }

        /// <summary>
        /// Only the SQL server type produces an instance. For any other type the settings object's
        /// ThrowServerTypeNotSupportedException is called instead.
        /// </summary>
        public static PurchaseReturnListingReport Create(DBSetting dbSetting)
        {
            PurchaseReturnListingReport report = null;

            if (dbSetting.ServerType == DBServerType.SQL)
            {
                report = new PurchaseReturnListingReportSQL(dbSetting);
            }
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }

            // Reads the CalculateAgingInInvoicingReport registry value once per instance, so later
            // changes to that setting affect only reports created afterwards.
            DBRegistry registry = DBRegistry.Create(dbSetting);
            report.myCalculateAging = registry.GetBoolean(new CalculateAgingInInvoicingReport());

            report.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);

            return report;
        }
        
        /// <summary>
        /// The base loaders and lookups return null or an empty string. The nested SQL class
        /// overrides all of them with real queries.
        /// </summary>
        protected virtual DataSet LoadDesignReportData()
        {
            return null;
        }

        protected virtual DataSet LoadReportData(long docKey)
        {
            return null;
        }

        protected virtual DataSet LoadDocumentListingReportData(long[] docKeys, PurchaseReturnReportingCriteria criteria)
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

        /// <summary>
        /// Has an empty body here. The SQL subclass fills resultDataTable from the basic listing
        /// criteria.
        /// </summary>
        internal virtual void DocumentListingBasicSearch(PurchaseReturnReportingCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
        }

        /// <summary>
        /// Has an empty body here. The SQL subclass fills resultDataTable from the advanced
        /// criteria.
        /// </summary>
        internal virtual void AdvSearch2(PurchaseReturnAdvanceCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
        }

        #region GetReportDataSource
        /// <summary>
        /// Expects dsReportData to hold Master, Detail and PackageDetail as its first three tables,
        /// in that order. Those tables are taken out of dsReportData, so the caller's data set no
        /// longer holds them. The later lookups by name need those exact table names.
        /// </summary>
        private DocumentReportDataSet PreparingReportDataSet(DataSet dsReportData)
        {
            DocumentReportDataSet rd = new DocumentReportDataSet(this.myDBSetting, "Purchase Return", "Purchase Return Master", "Purchase Return Detail");

            // Index 0 is read each time because removing a table shifts the next one into first
            // place. Removal must come before Add, since a DataTable can belong to only one
            // DataSet.
            DataTable dtMaster = dsReportData.Tables[0];
            dsReportData.Tables.Remove(dtMaster);
            rd.Tables.Add(dtMaster);

            DataTable dtDetail = dsReportData.Tables[0];
            dsReportData.Tables.Remove(dtDetail);
            rd.Tables.Add(dtDetail);

            DataTable dtPackageDetail = dsReportData.Tables[0];
            dsReportData.Tables.Remove(dtPackageDetail);
            rd.Tables.Add(dtPackageDetail);

            // Adds the number-in-words columns for NetTotal and FinalTotal to the Master table.
            Currency currency = Currency.Create(this.myDBSetting);
            currency.AddColumnsToFillNumberWording(rd.Tables[0], "NetTotal");
            currency.AddColumnsToFillNumberWording(rd.Tables[0], "FinalTotal");

            // Each master row's DueDate comes from its DisplayTerm text and DocDate. The same loop
            // collects one creditor code per master row for the aging calculation, so repeated
            // creditors appear more than once in the list.
            rd.Tables[0].Columns.Add("DueDate", typeof(DateTime));
            ArrayList creditorCodeList = new ArrayList(rd.Tables[0].Rows.Count);
            DisplayTerm displayTerm = DisplayTerm.Create(this.myDBSetting);
            foreach (DataRow row in rd.Tables[0].Rows)
            {
                row["DueDate"] = displayTerm.GetDueDate(row["DisplayTerm"].ToString(), Convert.ToDateTime(row["DocDate"]));
                creditorCodeList.Add(row["CreditorCode"].ToString());
            }

            // Adds tax descriptions to Master and Detail. This happens before the tax summary is
            // calculated from those same tables.
            CYDETOR.TelroNex.Common.CommonFunction.AddTaxDescription(this.myDBSetting, rd.Tables["Master"], rd.Tables["Detail"]);

            // Aging data is computed only for the creditors on the loaded documents. Copies of the
            // helper's tables are renamed and added, so they must not already belong to another
            // data set.
            if (this.myCalculateAging)
            {
                CalculateAging ag = new CalculateAging(this.myDBSetting);
                ag.GetCreditorAging(creditorCodeList);

                DataTable agingSummary = ag.AgingDataTable.Copy();
                agingSummary.TableName = "Aging";
                rd.Tables.Add(agingSummary);

                DataTable agingFilter = ag.ReportOptionAgingDataTable.Copy();
                agingFilter.TableName = "Aging Options";
                rd.Tables.Add(agingFilter);

                // Links each master row to its creditor's aging summary through CreditorCode and
                // AccNo. Passing false creates no constraints, so a creditor with no aging row, or
                // repeated keys, does not throw.
                DataRelation agingRelation = new DataRelation("CreditorAgingRelation",
                    rd.Tables["Master"].Columns["CreditorCode"],
                    agingSummary.Columns["AccNo"],
                    false);
                rd.Relations.Add(agingRelation);

                DataTable agingDetail = ag.AgingDetailDataTable.Copy();
                agingDetail.TableName = "Aging Detail";
                rd.Tables.Add(agingDetail);

                // Links each aging summary row to its detail rows through AccNo and
                // GroupCreditorCode, again with no constraints.
                DataRelation agingMasterDetailRelation = new DataRelation("AgingMasterDetailRelation",
                    agingSummary.Columns["AccNo"],
                    agingDetail.Columns["GroupCreditorCode"],
                    false);
                rd.Relations.Add(agingMasterDetailRelation);
            }

            // Master and Detail are joined on DocKey. Both tables must already be in rd, and every
            // relation name must be unique within the data set.
            DataRelation masterDetailRelation = new DataRelation("MasterDetailRelation",
                rd.Tables["Master"].Columns["DocKey"],
                rd.Tables["Detail"].Columns["DocKey"],
                false);
            rd.Relations.Add(masterDetailRelation);

            // Links package rows to their parent detail line through DtlKey and ParentDtlKey.
            DataRelation subDetailRelation = new DataRelation("SubDetailRelation",
                rd.Tables["Detail"].Columns["DtlKey"],
                rd.Tables["PackageDetail"].Columns["ParentDtlKey"],
                false);
            rd.Relations.Add(subDetailRelation);

            // Builds the per-document tax summary from the master, detail and package rows after
            // the tax descriptions have been added.
            DataTable taxSummaryTable = CYDETOR.TelroNex.Common.CommonFunction.CalculateTaxSummary(this.myDBSetting,
                rd.Tables["Master"], rd.Tables["Detail"], rd.Tables["PackageDetail"]);

            // The returned table is added only when rd has no table named TaxSummary. The relation
            // below looks that name up, so a TaxSummary table must exist by then.
            if (!rd.Tables.Contains("TaxSummary"))
            {
                rd.Tables.Add(taxSummaryTable);
            }

            DataRelation taxSummaryRelation = new DataRelation("PurchaseReturnTaxSummaryRelation",
                rd.Tables["Master"].Columns["DocKey"],
                rd.Tables["TaxSummary"].Columns["DocKey"],
                false);
            rd.Relations.Add(taxSummaryRelation);

            // Adds transfer status data for document type PR to rd. It runs after all master and
            // detail relations exist.
            PurchaseReportHelper purchaseReportHelper = new PurchaseReportHelper(rd, this.myDBSetting);
            purchaseReportHelper.GenerateTransferStatus("PR");
            // Adds the default shared tables last, after every document-specific table and
            // relation is in place.
            rd.AddDefaultTables();
            return rd;
        }

        /// <summary>
        /// Uses up to five sample documents so a report can be designed without choosing real ones.
        /// </summary>
        internal object GetReportDesignerDataSource()
        {
            DataSet dsReportData = this.LoadDesignReportData();
            // Report control is run on the raw loaded tables before they are moved and extended.
            // Every GetReportDataSource overload follows this same load, control, prepare order.
            InvoicingCommonCommand.RunDocumentReportControl(this.myDBSetting, dsReportData, "PR");
            return this.PreparingReportDataSet(dsReportData);
        }

        public object GetReportDataSource(long docKey)
        {
            DataSet dsReportData = this.LoadReportData(docKey);
            InvoicingCommonCommand.RunDocumentReportControl(this.myDBSetting, dsReportData, "PR");
            return this.PreparingReportDataSet(dsReportData);
        }

        /// <summary>
        /// Used by batch preview and print with a null criteria. The data then comes from the
        /// listing loader, which emits no SortID or GroupID columns in that case, but it is shaped
        /// by the document-style preparation.
        /// </summary>
        public object GetReportDataSource(long[] docKeys, PurchaseReturnReportingCriteria criteria)
        {
            DataSet dsReportData = this.LoadDocumentListingReportData(docKeys, criteria);
            InvoicingCommonCommand.RunDocumentReportControl(this.myDBSetting, dsReportData, "PR");
            return this.PreparingReportDataSet(dsReportData);
        }
        #endregion

        #region GetDocumentListingReportDataSource
        /// <summary>
        /// Moves only Master and Detail, so any PackageDetail table stays in dsReportData. It adds
        /// a one-row Report Option table that describes the criteria for the report's header.
        /// Unlike the document preparation it adds no DueDate, tax summary or transfer status.
        /// </summary>
        private DocumentReportDataSet PreparingDocumentListingReportDataSet(DataSet dsReportData, long[] docKeys, PurchaseReturnReportingCriteria criteria, string dataName, PurchaseReturnAdvanceCriteria advancedCriteria)
        {
            DocumentReportDataSet rd = new DocumentReportDataSet(this.myDBSetting, dataName, "Purchase Return Master", "Purchase Return Detail");

            DataTable dtMaster = dsReportData.Tables[0];
            dsReportData.Tables.Remove(dtMaster);
            rd.Tables.Add(dtMaster);

            DataTable dtDetail = dsReportData.Tables[0];
            dsReportData.Tables.Remove(dtDetail);
            rd.Tables.Add(dtDetail);

            DataTable reportOption = new DataTable("Report Option");
            reportOption.Columns.Add("Criteria", typeof(string));
            reportOption.Columns.Add("ShowCriteria", typeof(string));
            reportOption.Columns.Add("GroupBy", typeof(string));
            reportOption.Columns.Add("SortBy", typeof(string));
            reportOption.Columns.Add("FromDate", typeof(DateTime));
            reportOption.Columns.Add("ToDate", typeof(DateTime));
            reportOption.Columns.Add("DocumentFilterTypeString", typeof(string));
            reportOption.Columns.Add("CreditorFilterTypeString", typeof(string));
            reportOption.Columns.Add("CreditorTypeFilterTypeString", typeof(string));
            reportOption.Columns.Add("PurchaseAgentFilterTypeString", typeof(string));
            reportOption.Columns.Add("CurrencyFilterTypeString", typeof(string));
            reportOption.Columns.Add("AreaFilterTypeString", typeof(string));
            reportOption.Columns.Add("PurchaseLocationFilterTypeString", typeof(string));
            reportOption.Columns.Add("CancelledStatus", typeof(string));

            // A null criteria is replaced with a default one, so the option row and the
            // cancelled-status text can always be filled.
            if (criteria == null)
            {
                criteria = new PurchaseReturnReportingCriteria();
            }

            DataRow rowOption = reportOption.NewRow();
            rowOption["Criteria"] = criteria.ReadableText;
            rowOption["ShowCriteria"] = criteria.IsShowCriteria ? "Yes" : "No";
            rowOption["GroupBy"] = criteria.GroupBy;
            rowOption["SortBy"] = criteria.SortBy;

            // Only a Range filter carries bounds, and a missing or empty bound widens to the
            // extreme. For example, From null with To set gives FromDate DateTime.MinValue and To
            // unchanged. Any other filter type records the full MinValue to MaxValue span.
            if (criteria.DateFilter.Type == CYDETOR.TelroNex.SearchFilter.FilterType.Range)
            {
                if (criteria.DateFilter.From == null || criteria.DateFilter.From.ToString().Length == 0)
                {
                    rowOption["FromDate"] = DateTime.MinValue;
                }
                else
                {
                    // The cast needs From to hold a boxed DateTime; any other non-empty value
                    // throws InvalidCastException.
                    rowOption["FromDate"] = (DateTime)criteria.DateFilter.From;
                }

                if (criteria.DateFilter.To == null || criteria.DateFilter.To.ToString().Length == 0)
                {
                    rowOption["ToDate"] = DateTime.MaxValue;
                }
                else
                {
                    rowOption["ToDate"] = (DateTime)criteria.DateFilter.To;
                }
            }
            else
            {
                rowOption["FromDate"] = DateTime.MinValue;
                rowOption["ToDate"] = DateTime.MaxValue;
            }

            // Each filter is stored as its filter-type string so the report can show how that
            // filter was applied.
            rowOption["DocumentFilterTypeString"] = criteria.DocumentFilter.ToFilterTypeString();
            rowOption["CreditorFilterTypeString"] = criteria.CreditorFilter.ToFilterTypeString();
            rowOption["CreditorTypeFilterTypeString"] = criteria.CreditorTypeFilter.ToFilterTypeString();
            rowOption["PurchaseAgentFilterTypeString"] = criteria.AgentFilter.ToFilterTypeString();
            rowOption["CurrencyFilterTypeString"] = criteria.CurrencyFilter.ToFilterTypeString();
            rowOption["AreaFilterTypeString"] = criteria.AreaFilter.ToFilterTypeString();
            rowOption["PurchaseLocationFilterTypeString"] = criteria.PurchaseLocationFilter.ToFilterTypeString();

            // All maps to Show All and Cancelled maps to Show Cancelled. Every other option value
            // falls through to Show Uncancelled.
            if (criteria.IsPrintCancelled == CYDETOR.TelroNex.SearchFilter.CancelledDocumentOption.All)
            {
                rowOption["CancelledStatus"] = "Show All";
            }
            else if (criteria.IsPrintCancelled == CYDETOR.TelroNex.SearchFilter.CancelledDocumentOption.Cancelled)
            {
                rowOption["CancelledStatus"] = "Show Cancelled";
            }
            else
            {
                rowOption["CancelledStatus"] = "Show Uncancelled";
            }

            reportOption.Rows.Add(rowOption);

            rd.Tables.Add(reportOption);

            // The advanced search criteria table is added only when advanced criteria are passed.
            // The designer path always passes a fresh instance.
            if (advancedCriteria != null)
            {
                rd.Tables.Add(advancedCriteria.BuildSearchCriteriaTable());
            }

            // Same aging tables and relations as in the document preparation. Here the creditor
            // codes are collected in a separate loop because this path has no DueDate loop.
            if (this.myCalculateAging)
            {
                ArrayList creditorCodeList = new ArrayList(rd.Tables[0].Rows.Count);
                foreach (DataRow row in rd.Tables[0].Rows)
                {
                    creditorCodeList.Add(row["CreditorCode"].ToString());
                }

                CalculateAging ag = new CalculateAging(this.myDBSetting);
                ag.GetCreditorAging(creditorCodeList);

                DataTable agingSummary = ag.AgingDataTable.Copy();
                agingSummary.TableName = "Aging";
                rd.Tables.Add(agingSummary);

                DataTable agingFilter = ag.ReportOptionAgingDataTable.Copy();
                agingFilter.TableName = "Aging Options";
                rd.Tables.Add(agingFilter);

                DataRelation agingRelation = new DataRelation("CreditorAgingRelation",
                    rd.Tables["Master"].Columns["CreditorCode"],
                    agingSummary.Columns["AccNo"],
                    false);
                rd.Relations.Add(agingRelation);

                DataTable agingDetail = ag.AgingDetailDataTable.Copy();
                agingDetail.TableName = "Aging Detail";
                rd.Tables.Add(agingDetail);

                DataRelation agingMasterDetailRelation = new DataRelation("AgingMasterDetailRelation",
                    agingSummary.Columns["AccNo"],
                    agingDetail.Columns["GroupCreditorCode"],
                    false);
                rd.Relations.Add(agingMasterDetailRelation);
            }

            // Builds the group summary for the given keys and the group-by text. The relation
            // below looks up rd's table named Item Code Analysis by Group ID and the Master
            // GroupID column, which comes from the group projection in the listing SQL. So both
            // must be present by then.
            PurchaseReportHelper purchaseReportHelper = new PurchaseReportHelper(rd, this.myDBSetting);
            purchaseReportHelper.GenerateSummary1(docKeys, "PR", rowOption["GroupBy"].ToString());

            DataRelation masterItemDetailRelation = new DataRelation("MasterItemDetailRelation",
                rd.Tables["Master"].Columns["GroupID"],
                rd.Tables["Item Code Analysis by Group ID"].Columns["GroupID"],
                false);
            rd.Relations.Add(masterItemDetailRelation);

            DataRelation masterDetailRelation = new DataRelation("MasterDetailRelation",
                rd.Tables["Master"].Columns["DocKey"],
                rd.Tables["Detail"].Columns["DocKey"],
                false);
            rd.Relations.Add(masterDetailRelation);

            rd.AddDefaultTables();
            return rd;
        }

        /// <summary>
        /// Null criteria is replaced before loading, so the loader's criteria branch runs and
        /// Master gets the SortID and GroupID columns that the listing preparation relates on.
        /// </summary>
        public object GetDocumentListingReportDataSource(long[] docKeys, PurchaseReturnReportingCriteria criteria, PurchaseReturnAdvanceCriteria advancedCriteria)
        {
            if (criteria == null) criteria = new PurchaseReturnReportingCriteria();
            DataSet dsReportData = this.LoadDocumentListingReportData(docKeys, criteria);
            return this.PreparingDocumentListingReportDataSet(dsReportData, docKeys, criteria, ListingStyleReportType, advancedCriteria);
        }

        /// <summary>
        /// Takes the document keys from the sample Master rows, which number at most 100. The
        /// designer loader always projects SortID and the creditor-code group columns. A new
        /// advanced criteria object is passed so the designer also sees the search criteria table.
        /// </summary>
        internal object GetDocumentListingReportDesignerDataSource(PurchaseReturnReportingCriteria criteria)
        {
            DataSet dsReportData = this.LoadDocumentListingReportDesignerData();

            List<long> docKeys = new List<long>();
            foreach (DataRow row in dsReportData.Tables["Master"].Rows)
            {
                docKeys.Add(Convert.ToInt64(row["DocKey"]));
            }

            return PreparingDocumentListingReportDataSet(dsReportData, docKeys.ToArray(), criteria, ListingStyleReportType, new PurchaseReturnAdvanceCriteria(this.myDBSetting));
        }
        #endregion

        /// <summary>
        /// Reloads the saved option file on every call. A load that throws, or a result that is not
        /// a BasicReportOption, falls back to a new default option object.
        /// </summary>
        public BasicReportOption GetBasicReportOption()
        {
            BasicReportOption reportOption = null;
            try
            {
                reportOption = PersistenceUtil.LoadUserSetting("PurchaseReturnReportOption.setting") as BasicReportOption;
            }
            catch
            {
            }

            if (reportOption == null)
            {
                reportOption = new BasicReportOption();
            }

            return reportOption;
        }

        #region Export
        /// <summary>
        /// With checks on, the export right is needed first. When the printed-document policy is on
        /// and the document's PR print count is above zero, the printed-export right is checked
        /// with a message naming the document number. Any refusal returns silently without
        /// exporting.
        /// </summary>
        public void ExportByReportName(long docKey, string fileName, ExportFormat exportFormat, string reportName)
        {
            if (myEnableChecking)
            {
                if (!this.myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PR_DOC_REPORT_EXPORT", true))
                {
                    return;
                }

                if (SystemOptionPolicy.GetOrCreate(this.myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                {
                    if (DocumentHelper.GetDocumentPrintCount(this.myDBSetting, "PR", docKey) > 0)
                    {
                        string docNo = this.GetDocumentNo(docKey);

                        if (!this.myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PR_PRINTED_EXPORT", Localizer.GetString(InvoicingStringId.PrintedDocCheckPreview, docNo)))
                        {
                            return;
                        }
                    }
                }
            }

            // The ReportInfo carries no access-right codes here, since the rights were already
            // checked above. DocType identifies the document as PR.
            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(PurchaseReturnString.PurchaseReturn, ""), "", "", "");
            reportInfo.DocType = "PR";

            ReportTool.ExportReportByName(reportName, GetReportDataSource(docKey),
                this.myDBSetting, this.GetBasicReportOption(), reportInfo, fileName, exportFormat);
        }

        /// <summary>
        /// Resolves the document number to its key. When nothing matches, nothing is exported; when
        /// several rows match, only the first is used.
        /// </summary>
        public void ExportByReportName(string docNo, string fileName, ExportFormat exportFormat, string reportName)
        {
            DataTable table = myDBSetting.GetDataTable("SELECT DocKey FROM PR WHERE DocNo = ?", false, docNo);
            if (table != null && table.Rows.Count > 0)
            {
                this.ExportByReportName(Convert.ToInt64(table.Rows[0][0]), fileName, exportFormat, reportName);
            }
        }
        #endregion 

        #region Print / Preview



        /// <summary>
        /// Runs through ReportInfo's CheckBeforePrintEvent when printing from a batch preview. Tag
        /// must hold the long[] of previewed keys. It returns false at the first already-printed
        /// document whose printed-print right is refused, and true otherwise or when checks are
        /// off.
        /// </summary>
        private bool CheckBeforePrint(ReportInfo reportInfo)
        {
            if (myEnableChecking)
            {
                if (reportInfo.Tag != null && SystemOptionPolicy.GetOrCreate(this.myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                {
                    foreach (long docKey in reportInfo.Tag as long[])
                    {
                        if (DocumentHelper.GetDocumentPrintCount(this.myDBSetting, "PR", docKey) > 0)
                        {
                            string docNo = this.GetDocumentNo(docKey);

                            if (!this.myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PR_PRINTED_PRINT", null, Localizer.GetString(InvoicingStringId.PrintedDocCheckPrint, docNo)))
                            {
                                return false;
                            }
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Same walk over the Tag keys as CheckBeforePrint, but it checks the printed-export right
        /// with the export message before an export from the preview.
        /// </summary>
        private bool CheckBeforeExport(ReportInfo reportInfo)
        {
            if (myEnableChecking)
            {
                if (reportInfo.Tag != null && SystemOptionPolicy.GetOrCreate(this.myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                {
                    foreach (long docKey in reportInfo.Tag as long[])
                    {
                        if (DocumentHelper.GetDocumentPrintCount(this.myDBSetting, "PR", docKey) > 0)
                        {
                            string docNo = this.GetDocumentNo(docKey);

                            if (!this.myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PR_PRINTED_EXPORT", null, Localizer.GetString(InvoicingStringId.PrintedDocCheckExport, docNo)))
                            {
                                return false;
                            }
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Checks the preview right, then each already-printed document's printed-preview right.
        /// The first refusal stops the whole batch, so no preview is shown for any of the keys.
        /// </summary>
        public void BatchPreview(long[] docKeys, bool useDefaultReport, bool showModal)
        {
            if (myEnableChecking)
            {
                if (!this.myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PR_DOC_REPORT_PREVIEW", true))
                {
                    return;
                }

                if (SystemOptionPolicy.GetOrCreate(this.myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                {
                    foreach (long docKey in docKeys)
                    {
                        if (DocumentHelper.GetDocumentPrintCount(this.myDBSetting, "PR", docKey) > 0)
                        {
                            string docNo = this.GetDocumentNo(docKey);

                            if (!this.myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PR_PRINTED_PREVIEW", Localizer.GetString(InvoicingStringId.PrintedDocCheckPreview, docNo)))
                            {
                                return;
                            }
                        }
                    }
                }
            }

            // Passing null criteria loads the documents in the order the query returns, with no
            // SortID or GroupID columns.
            object dataSource = GetReportDataSource(docKeys, null);

            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(PurchaseReturnString.BatchPrintPurchaseReturn), "INV_PURCHASE_PR_DOC_REPORT_PRINT", "INV_PURCHASE_PR_DOC_REPORT_EXPORT", "");
            reportInfo.UpdatePrintCountTableName = "PR";
            // The keys are stored in Tag and both CheckBefore handlers are attached, so printing
            // or exporting from the open preview is checked again per document.
            reportInfo.Tag = docKeys;
            reportInfo.CheckBeforePrintEvent += new CheckBeforeEventHandler(CheckBeforePrint);
            reportInfo.CheckBeforeExportEvent += new CheckBeforeEventHandler(CheckBeforeExport);

            ReportTool.PreviewReport(DocumentStyleReportType, dataSource, this.myDBSetting, useDefaultReport, showModal, GetBasicReportOption(), reportInfo);
        }

        /// <summary>
        /// Sends all numbers in one parameter through List2. When nothing matches, no preview
        /// opens. Keys follow the query result order, not the order of docNos.
        /// </summary>
        public void BatchPreview(string[] docNos, bool useDefaultReport, bool showModal)
        {
            DataTable table = myDBSetting.GetDataTable("SELECT DocKey FROM PR WHERE DocNo IN (SELECT * FROM List2(?))", false, StringHelper.ToList2String(docNos));
            if (table != null && table.Rows.Count > 0)
            {
                long[] docKeys = new long[table.Rows.Count];
                for (int i = 0; i < table.Rows.Count; ++i)
                {
                    docKeys[i] = Convert.ToInt64(table.Rows[i][0]);
                }
                this.BatchPreview(docKeys, useDefaultReport, showModal);
            }
        }

        /// <summary>
        /// Checks run only when both the access-right object and the general policy are non-null.
        /// If either is null, the whole check block is bypassed and printing goes ahead. A refusal
        /// on any printed document stops the entire batch.
        /// </summary>
        public void BatchPrint(long[] docKeys, bool useDefaultReport)
        {
            if (myEnableChecking)
            {
                if (this.myUserAuthentication.AccessRight != null && SystemOptionPolicy.GetOrCreate(this.myDBSetting).GeneralSystemOptionPolicy != null)
                {
                    if (!this.myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PR_DOC_REPORT_PRINT", true))
                    {
                        return;
                    }

                    if (SystemOptionPolicy.GetOrCreate(this.myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                    {
                        foreach (long docKey in docKeys)
                        {
                            if (DocumentHelper.GetDocumentPrintCount(this.myDBSetting, "PR", docKey) > 0)
                            {
                                string docNo = this.GetDocumentNo(docKey);

                                if (!this.myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PR_PRINTED_PRINT", Localizer.GetString(InvoicingStringId.PrintedDocCheckPrint, docNo)))
                                {
                                    return;
                                }
                            }
                        }
                    }
                }
            }

            object dataSource = GetReportDataSource(docKeys, null);

            // No Tag or CheckBefore handlers are set here, because printing starts at once after
            // the checks above. PR is passed as the print-count table name.
            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(PurchaseReturnString.BatchPrintPurchaseReturn), "INV_PURCHASE_PR_DOC_REPORT_PRINT", "INV_PURCHASE_PR_DOC_REPORT_EXPORT", "");
            reportInfo.UpdatePrintCountTableName = "PR";

            ReportTool.PrintReport(DocumentStyleReportType, dataSource, this.myDBSetting, useDefaultReport, this.GetBasicReportOption(), reportInfo);
        }

        /// <summary>
        /// Resolves the numbers through List2 as the preview overload does, and prints nothing when
        /// none match.
        /// </summary>
        public void BatchPrint(string[] docNos, bool useDefaultReport)
        {
            DataTable table = myDBSetting.GetDataTable("SELECT DocKey FROM PR WHERE DocNo IN (SELECT * FROM List2(?))", false, StringHelper.ToList2String(docNos));
            if (table != null && table.Rows.Count > 0)
            {
                long[] docKeys = new long[table.Rows.Count];
                for (int i = 0; i < table.Rows.Count; ++i)
                {
                    docKeys[i] = Convert.ToInt64(table.Rows[i][0]);
                }
                this.BatchPrint(docKeys, useDefaultReport);
            }
        }
        #endregion

        #region class PurchaseReturnListingReportSQL
        /// <summary>
        /// Supplies the SQL Server queries for the base class's loaders and the two grid search
        /// methods.
        /// </summary>
        public class PurchaseReturnListingReportSQL : PurchaseReturnListingReport
        {
            internal PurchaseReturnListingReportSQL(DBSetting dbSetting) : base(dbSetting)
            {
            }

            /// <summary>
            /// Fills a search grid from basic criteria. A creditor type or area filter needs the
            /// joined query, so join is set when either filter is active. Parameters for every
            /// clause are added to the same command before its text is set.
            /// </summary>
            internal override void DocumentListingBasicSearch(PurchaseReturnReportingCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
            {
                bool join = false;

                if (criteria.CreditorTypeFilter.Type != FilterType.None ||
                    criteria.AreaFilter.Type != FilterType.None)
                {
                    join = true;
                }

                string fullSql = PurchaseReturnCommand.Create(this.myDBSetting).BuildPurchaseSQLFromCommaSeparatedString(columnName, join);

                SqlConnection connection = new SqlConnection(this.myDBSetting.ConnectionString);
                try
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = connection;

                    // An empty WHERE becomes 1=1 so that the agent and user filters can always be
                    // appended with AND.
                    string where = GetWhereSQL(criteria, cmd);
                    if (where == string.Empty)
                        fullSql += " Where (1=1)";
                    else
                        fullSql += string.Format("  WHERE {0}", where);

                    // Limits the results to the purchase agents the user may see, when such a
                    // filter applies.
                    string filterAgentWhere = this.myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(cmd, "PR.PurchaseAgent");
                    if (filterAgentWhere != string.Empty)
                    {
                        fullSql += " AND " + filterAgentWhere;
                    }

                    string filteredByUserSql = SQLHelper.BuildFilteredByUserSQL(this.myDBSetting, "PR");
                    if (filteredByUserSql.Length > 0)
                    {
                        fullSql += " AND " + filteredByUserSql;
                    }

                    cmd.CommandText = fullSql;
                    cmd.CommandTimeout = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(this.myDBSetting).SearchCommandTimeout;

                    SqlDataAdapter adapter = new SqlDataAdapter(cmd);

                    // When earlier results are kept, the DocKeys of ticked rows are remembered
                    // before the fill. The check column must exist and DocKey must be filled on
                    // those rows.
                    long[] selectedDocKeys = null;

                    if (!criteria.KeepSearchResult)
                    {
                        resultDataTable.Clear();
                    }
                    else if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
                    {
                        // Select with the column name and = true returns only the ticked rows.
                        DataRow[] checkedRows = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));
                        selectedDocKeys = new long[checkedRows.Length];
                        for (int i = 0; i < checkedRows.Length; ++i)
                        {
                            selectedDocKeys[i] = Convert.ToInt64(checkedRows[i]["DocKey"]);
                        }
                    }

                    connection.Open();
                    adapter.Fill(resultDataTable);
                    // DocKey becomes the primary key after the first fill. Later fills then match
                    // rows by DocKey instead of appending duplicates, and Rows.Find below works.
                    if (resultDataTable.PrimaryKey.Length == 0)
                    {
                        resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };
                    }

                    // Only DocumentNo and Date set a view sort. Other options leave the existing
                    // DefaultView sort as it was.
                    if (criteria.SortBy == ListingSortByOption.DocumentNo)
                    {
                        resultDataTable.DefaultView.Sort = "DocNo";
                    }
                    else if (criteria.SortBy == ListingSortByOption.Date)
                    {
                        resultDataTable.DefaultView.Sort = "DocDate";
                    }

                    //Reset Flag
                    if (selectedDocKeys != null)
                    {
                        // Re-ticks each remembered key that is still in the results. Keys missing
                        // from the new results are skipped.
                        foreach (long docKey in selectedDocKeys)
                        {
                            DataRow row = resultDataTable.Rows.Find(docKey);
                            if (row != null)
                            {
                                row[checkEditColumnName] = true;
                            }
                        }
                    }
                }
                catch (SqlException e)
                {
                    // The SQL error is passed to the shared handler, then rethrown with its stack
                    // intact. The finally block closes the connection on both success and failure.
                    CYDETOR.Data.DataError.HandleSqlException(e);
                    throw;
                }
                finally
                {
                    connection.Close();
                }
            }

            /// <summary>
            /// Fills a search grid from advanced criteria. The conditions run inside an IN subquery
            /// over PR joined to Creditor, Area and PRDTL. This lets creditor, area and detail-line
            /// conditions match while each PR row appears at most once in the outer query.
            /// </summary>
            internal override void AdvSearch2(PurchaseReturnAdvanceCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
            {
                string fullSql = PurchaseReturnCommand.Create(this.myDBSetting).BuildPurchaseSQLFromCommaSeparatedString(columnName, false);

                SqlConnection connection = new SqlConnection(this.myDBSetting.ConnectionString);
                try
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = connection;

                    // Builds the criteria text and adds its parameters to cmd before the agent
                    // filter adds its own.
                    string aCriteria = criteria.BuildSQL(cmd);
                    string filterAgentWhere = this.myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(cmd, "PR.PurchaseAgent");

                    if (aCriteria != string.Empty)
                    {
                        fullSql += string.Format(" WHERE PR.DocKey in (Select A.DocKey From PR A LEFT OUTER JOIN Creditor ON (A.CreditorCode=Creditor.AccNo) LEFT OUTER JOIN Area ON (Creditor.AreaCode=Area.AreaCode) LEFT OUTER JOIN PRDTL B ON (A.DocKey = B.DocKey) WHERE {1})", columnName, aCriteria);
                    }
                    else
                    {
                        // With no criteria the subquery has no filter and returns every PR key. It
                        // still supplies the WHERE that the AND clauses below extend.
                        fullSql += string.Format(" WHERE PR.DocKey in (Select A.DocKey From PR A LEFT OUTER JOIN Creditor ON (A.CreditorCode=Creditor.AccNo) LEFT OUTER JOIN Area ON (Creditor.AreaCode=Area.AreaCode) LEFT OUTER JOIN PRDTL B ON (A.DocKey = B.DocKey))", columnName);
                    }

                    if (filterAgentWhere != string.Empty)
                    {
                        fullSql += " AND " + filterAgentWhere;
                    }

                    string filteredByUserSql = SQLHelper.BuildFilteredByUserSQL(this.myDBSetting, "PR");
                    if (filteredByUserSql.Length > 0)
                    {
                        fullSql += " AND " + filteredByUserSql;
                    }

                    cmd.CommandText = fullSql;
                    cmd.CommandTimeout = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(this.myDBSetting).SearchCommandTimeout;

                    SqlDataAdapter adapter = new SqlDataAdapter(cmd);

                    long[] selectedDocKeys = null;

                    // Keeps and restores ticked rows the same way as the basic search. No sort is
                    // applied after this fill.
                    if (!criteria.KeepSearchResult)
                    {
                        resultDataTable.Clear();
                    }
                    else if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
                    {
                        DataRow[] checkedRows = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));
                        selectedDocKeys = new long[checkedRows.Length];
                        for (int i = 0; i < checkedRows.Length; ++i)
                        {
                            selectedDocKeys[i] = Convert.ToInt64(checkedRows[i]["DocKey"]);
                        }
                    }

                    connection.Open();
                    adapter.Fill(resultDataTable);
                    if (resultDataTable.PrimaryKey.Length == 0)
                    {
                        resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };
                    }

                    //Reset Flag
                    if (selectedDocKeys != null)
                    {
                        foreach (long docKey in selectedDocKeys)
                        {
                            DataRow row = resultDataTable.Rows.Find(docKey);
                            if (row != null)
                            {
                                row[checkEditColumnName] = true;
                            }
                        }
                    }
                }
                catch (SqlException e)
                {
                    CYDETOR.Data.DataError.HandleSqlException(e);
                    throw;
                }
                finally
                {
                    connection.Close();
                }
            }

            /// <summary>
            /// Returns an empty string when no PR row has this key. The result is used only in
            /// access-right messages.
            /// </summary>
            protected override string GetDocumentNo(long docKey)
            {
                object obj = myDBSetting.ExecuteScalar("SELECT DocNo FROM PR WHERE DocKey=?", docKey);
                return obj == null ? "" : obj.ToString();
            }

            /// <summary>
            /// Loads the first five documents by DocKey as design samples. Detail and package rows
            /// are limited to those same keys and to lines with PrintOut = 'T'.
            /// </summary>
            protected override DataSet LoadDesignReportData()
            {
                string sqlMaster = "SELECT TOP 5 * FROM vPurchaseReturn ORDER BY DOCKEY";

                // The SG_ columns repeat location, project, department, batch and source document
                // number under other names. The left join to ItemPrice adds the supplier's item
                // code and reference when a price row matches on creditor, item and UOM.
                string sqlDetail = " SELECT A.*, C.SuppCustItemCode as SupplierItemCode, C.Ref,  A.Location AS SG_Location, A.ProjNo AS SG_ProjNo, A.DeptNo AS SG_DeptNo,  A.BatchNo AS SG_BatchNo, A.FromDocNo AS SG_FromDocNo  FROM  vPurchaseReturnDetail A INNER JOIN vPurchaseReturn B  ON A.DocKey = B.DocKey Left Outer Join ItemPrice C  ON (B.CreditorCode = C.AccNo AND A.ItemCode = C.ItemCode AND A.UOM = C.UOM)  WHERE (A.DocKey In (SELECT TOP 5 DocKey FROM vPurchaseReturn ORDER BY DOCKEY)) And A.PrintOut = 'T' ORDER BY A.DocKey, A.Seq";

                string sqlSubDetail = " SELECT A.* FROM vPurchaseReturnSubDetail A  WHERE (A.DocKey In (SELECT TOP 5 DocKey FROM vPurchaseReturn ORDER BY DOCKEY)) And A.PrintOut = 'T' ORDER BY A.DocKey, A.Seq";

                DataSet ds = new DataSet();
                this.myDBSetting.LoadDataSet(ds, "Master", sqlMaster, false);
                this.myDBSetting.LoadDataSet(ds, "Detail", sqlDetail, false);
                this.myDBSetting.LoadDataSet(ds, "PackageDetail", sqlSubDetail, false);

                return ds;
            }

            protected override DataSet LoadReportData(long docKey)
            {
                string sqlMaster = "SELECT * FROM vPurchaseReturn WHERE DocKey=@DocKey";
                string sqlDetail = " SELECT A.*, C.SuppCustItemCode as SupplierItemCode, C.Ref,  A.Location AS SG_Location, A.ProjNo AS SG_ProjNo, A.DeptNo AS SG_DeptNo,  A.BatchNo AS SG_BatchNo, A.FromDocNo AS SG_FromDocNo  FROM  vPurchaseReturnDetail A INNER JOIN vPurchaseReturn B  ON A.DocKey = B.DocKey Left Outer Join ItemPrice C  ON (B.CreditorCode = C.AccNo AND A.ItemCode = C.ItemCode AND A.UOM = C.UOM)  WHERE (A.DocKey = @DocKey) And A.PrintOut = 'T' ORDER BY A.Seq";
                string sqlSubDetail = "SELECT A.* FROM vPurchaseReturnSubDetail A WHERE (A.DocKey = @DocKey) And A.PrintOut = 'T' ORDER BY A.Seq";

                DataSet ds = new DataSet();
                this.myDBSetting.LoadDataSet(ds, "Master", sqlMaster, false, new SqlParameter("@DocKey", docKey));
                this.myDBSetting.LoadDataSet(ds, "Detail", sqlDetail, false, new SqlParameter("@DocKey", docKey));
                this.myDBSetting.LoadDataSet(ds, "PackageDetail", sqlSubDetail, false, new SqlParameter("@DocKey", docKey));

                return ds;
            }

            /// <summary>
            /// Loads up to 100 documents as listing design samples. Master gets a SortID by date
            /// and groups by creditor code, so GroupID and the related group columns exist.
            /// </summary>
            protected override DataSet LoadDocumentListingReportDesignerData()
            {
                string sqlMaster = "SELECT TOP 100 * {0} {1} FROM vPurchaseReturn ";
                string sqlDetail = " SELECT A.*, C.SuppCustItemCode as SupplierItemCode, C.Ref  FROM  vPurchaseReturnDetail A INNER JOIN vPurchaseReturn B  ON A.DocKey = B.DocKey Left Outer Join ItemPrice C  ON (B.CreditorCode = C.AccNo AND A.ItemCode = C.ItemCode AND A.UOM = C.UOM)  WHERE A.DocKey IN (SELECT TOP 100 DocKey FROM vPurchaseReturn) And A.PrintOut = 'T' ORDER BY A.DocKey, A.Seq";
                string sqlSubDetail = "SELECT * FROM vPurchaseReturnSubDetail WHERE DocKey IN (SELECT TOP 100 DocKey FROM vPurchaseReturn) AND PrintOut = 'T' ORDER BY DocKey, Seq";

                // Style 112 gives the date as year, month and day digits, so sorting the text
                // matches sorting by date.
                string sortIDForMaster = ",convert(nvarchar(10),vPurchaseReturn.DocDate,112) AS SortID ";
                string groupIDForMaster = ",vPurchaseReturn.CreditorCode AS GroupID, 'Creditor Code' AS GroupIDName, vPurchaseReturn.CreditorCode AS GroupIDDisplay, vPurchaseReturn.CreditorName AS GroupIDDescription ";
                // Placeholder 0 takes the sort projection and placeholder 1 takes the group
                // projection. Each fragment starts with a comma so it extends the SELECT list.
                sqlMaster = string.Format(sqlMaster, sortIDForMaster, groupIDForMaster);

                DataSet ds = new DataSet();
                this.myDBSetting.LoadDataSet(ds, "Master", sqlMaster, false);
                this.myDBSetting.LoadDataSet(ds, "Detail", sqlDetail, false);
                this.myDBSetting.LoadDataSet(ds, "PackageDetail", sqlSubDetail, false);

                return ds;
            }

            /// <summary>
            /// Loads the listing data for the given keys. Criteria decide the extra SortID and
            /// GroupID columns on Master.
            /// </summary>
            protected override DataSet LoadDocumentListingReportData(long[] docKeys, PurchaseReturnReportingCriteria criteria)
            {
                // All keys travel in one @DocKeyList parameter, which the LIST function expands
                // into rows.
                string sqlMaster = "SELECT * {0} {1} FROM vPurchaseReturn WHERE DocKey IN (SELECT * FROM LIST(@DocKeyList)) ";
                string sqlDetail = " SELECT A.*, C.SuppCustItemCode as SupplierItemCode, C.Ref,  A.Location AS SG_Location, A.ProjNo AS SG_ProjNo, A.DeptNo AS SG_DeptNo,  A.BatchNo AS SG_BatchNo, A.FromDocNo AS SG_FromDocNo  FROM  vPurchaseReturnDetail A INNER JOIN vPurchaseReturn B  ON A.DocKey = B.DocKey Left Outer Join ItemPrice C  ON (B.CreditorCode = C.AccNo AND A.ItemCode = C.ItemCode AND A.UOM = C.UOM)  WHERE A.DocKey IN (SELECT * FROM LIST(@DocKeyList)) And A.PrintOut = 'T' ORDER BY A.DocKey, A.Seq";
                string sqlSubDetail = "SELECT * FROM vPurchaseReturnSubDetail WHERE DocKey IN (SELECT * FROM LIST(@DocKeyList)) AND PrintOut = 'T' ORDER BY Seq";

                string sortID = "";
                string groupID = "";

                if (criteria != null)
                {
                    // DocumentNo sorts by DocNo and Date sorts by style 112 date text. Any other
                    // sort option adds no SortID column.
                    if (criteria.SortBy == ListingSortByOption.DocumentNo)
                    {
                        sortID = ",vPurchaseReturn.DocNo AS SortID";
                    }
                    else if (criteria.SortBy == ListingSortByOption.Date)
                    {
                        sortID = ",convert(nvarchar(10),vPurchaseReturn.DocDate,112) AS SortID ";
                    }

                    // Each group option projects the same four columns: GroupID, GroupIDName,
                    // GroupIDDisplay and GroupIDDescription. None gives empty strings, so all rows
                    // fall into one group. A GroupBy value not listed here leaves the placeholder
                    // empty and Master gets no GroupID.
                    if (criteria.GroupBy == ListingGroupByOption.None)
                    {
                        groupID = ",'' AS GroupID, '' AS GroupIDName, '' AS GroupIDDisplay, '' AS GroupIDDescription ";
                    }
                    else if (criteria.GroupBy == ListingGroupByOption.CreditorCode)
                    {
                        groupID = ",vPurchaseReturn.CreditorCode AS GroupID, 'Creditor Code' AS GroupIDName, vPurchaseReturn.CreditorCode AS GroupIDDisplay, vPurchaseReturn.CreditorName AS GroupIDDescription ";
                    }
                    else if (criteria.GroupBy == ListingGroupByOption.CreditorType)
                    {
                        groupID = ",vPurchaseReturn.CreditorType AS GroupID, 'Creditor Type' AS GroupIDName, vPurchaseReturn.CreditorType AS GroupIDDisplay, vPurchaseReturn.CreditorTypeDescription AS GroupIDDescription ";
                    }
                    else if (criteria.GroupBy == ListingGroupByOption.Agent)
                    {
                        groupID = ",vPurchaseReturn.PurchaseAgent AS GroupID, 'Purchase Agent' AS GroupIDName, vPurchaseReturn.PurchaseAgent AS GroupIDDisplay, vPurchaseReturn.PurchaseAgentDescription AS GroupIDDescription ";
                    }
                    else if (criteria.GroupBy == ListingGroupByOption.Currency)
                    {
                        groupID = ",vPurchaseReturn.CurrencyCode AS GroupID, 'Currency Code' AS GroupIDName, vPurchaseReturn.CurrencyCode AS GroupIDDisplay, vPurchaseReturn.CurrencyWord AS GroupIDDescription ";
                    }
                    else if (criteria.GroupBy == ListingGroupByOption.Area)
                    {
                        groupID = ",vPurchaseReturn.CreditorAreaCode AS GroupID, 'Area Code' AS GroupIDName, vPurchaseReturn.CreditorAreaCode AS GroupIDDisplay, vPurchaseReturn.CreditorAreaDescription AS GroupIDDescription ";
                    }
                    else if (criteria.GroupBy == ListingGroupByOption.PurchaseLocation)
                    {
                        groupID = ",vPurchaseReturn.PurchaseLocation AS GroupID, 'Purchase Location' AS GroupIDName, vPurchaseReturn.PurchaseLocation AS GroupIDDisplay, vPurchaseReturn.PurchaseLocation AS GroupIDDescription ";
                    }
                    else if (criteria.GroupBy == ListingGroupByOption.Date)
                    {
                        // GroupID is the style 23 date with its dashes replaced by slashes, while
                        // the display is the style 103 day/month/year text with its slashes
                        // removed.
                        groupID = ",replace(convert(nvarchar(10),vPurchaseReturn.DocDate,23),'-','/') AS GroupID, 'Date' AS GroupIDName, replace(convert(nvarchar(10),vPurchaseReturn.DocDate,103) , '/', '') AS GroupIDDisplay, 'Group By ' + convert(nvarchar(10),vPurchaseReturn.DocDate,103) As GroupIDDescription ";
                    }
                    else if (criteria.GroupBy == ListingGroupByOption.Month)
                    {
                        // Truncating style 112 to six characters keeps year and month, so
                        // documents of one month share a GroupID. The display joins the month name
                        // and the year.
                        groupID = ",convert(nvarchar(6),vPurchaseReturn.DocDate,112) AS GroupID, 'Month' AS GroupIDName, DateName(mm,vPurchaseReturn.DocDate) + ' '+ cast(year(vPurchaseReturn.DocDate) as varchar(4)) AS GroupIDDisplay, 'Group By ' + DateName(mm,vPurchaseReturn.DocDate) + ' '+ cast(year(vPurchaseReturn.DocDate) as varchar(4)) AS GroupIDDescription ";
                    }
                    else if (criteria.GroupBy == ListingGroupByOption.Year)
                    {
                        // Four characters of style 112 keep only the year, so documents of one
                        // year share a GroupID.
                        groupID = ",convert(nvarchar(4),vPurchaseReturn.DocDate,112) AS GroupID, 'Year' AS GroupIDName, convert(nvarchar(4),vPurchaseReturn.DocDate,112) AS GroupIDDisplay, 'Group By ' + convert(nvarchar(4),vPurchaseReturn.DocDate,112) AS GroupIDDescription ";
                    }
                }
                // With null criteria both placeholders are empty strings, so Master has only the
                // view's own columns.
                sqlMaster = string.Format(sqlMaster, sortID, groupID);

                // Joins the keys into one comma-separated string. It is passed as a separate
                // parameter to each of the three queries.
                string commaString = StringHelper.IListToCommaString(docKeys);

                DataSet ds = new DataSet();
                this.myDBSetting.LoadDataSet(ds, "Master", sqlMaster, false, new SqlParameter("@DocKeyList", commaString));
                this.myDBSetting.LoadDataSet(ds, "Detail", sqlDetail, false, new SqlParameter("@DocKeyList", commaString));
                this.myDBSetting.LoadDataSet(ds, "PackageDetail", sqlSubDetail, false, new SqlParameter("@DocKeyList", commaString));

                return ds;
            }

            /// <summary>
            /// Combines the search criteria's SQL with the cancelled filter. Cancelled adds
            /// Cancelled = 'T' and UnCancelled adds 'F', joined with And when a criterion already
            /// exists, while All adds nothing. Parameters are added to cmd, and an empty result
            /// means no condition at all.
            /// </summary>
            protected string GetWhereSQL(PurchaseReturnReportingCriteria reportingCriteria, SqlCommand cmd)
            {
                string sCriteria = "";

                string bCriteria = reportingCriteria.GetSearchCriteria().BuildSQL(cmd);
                if (bCriteria.Length > 0)
                {
                    sCriteria = bCriteria;
                }

                //filter cancelled documents
                if (reportingCriteria.IsPrintCancelled == CYDETOR.TelroNex.SearchFilter.CancelledDocumentOption.Cancelled)
                {
                    if (sCriteria.Length > 0)
                    {
                        sCriteria += " And PR.Cancelled = 'T' ";
                    }
                    else
                    {
                        sCriteria = " PR.Cancelled = 'T' ";
                    }
                }
                else if (reportingCriteria.IsPrintCancelled == CYDETOR.TelroNex.SearchFilter.CancelledDocumentOption.UnCancelled)
                {
                    if (sCriteria.Length > 0)
                    {
                        sCriteria += " And PR.Cancelled = 'F' ";
                    }
                    else
                    {
                        sCriteria = " PR.Cancelled = 'F' ";
                    }
                }

                return sCriteria;
            }
        }

        #endregion
    }
}
