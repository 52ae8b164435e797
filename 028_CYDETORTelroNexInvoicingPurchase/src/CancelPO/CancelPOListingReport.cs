/*
 * Loads purchase documents from the XP table and its vCancelPO views, shapes them into report data
 * sets, and hands them to ReportTool for preview, printing and export. Create picks the SQL Server
 * subclass and sets the aging flag and user authentication that every later call relies on. Each
 * public data-source method calls a protected Load override to fill Master, Detail and
 * PackageDetail tables, then one of two Preparing methods that moves those tables into a
 * DocumentReportDataSet and adds relations, aging, tax and summary tables. Preview, print and
 * export first run access-right checks. The two search methods fill a caller's grid table and keep
 * rows the user had ticked.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using CYDETOR.TelroNex;
using CYDETOR.Misc;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Report;
using CYDETOR.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Invoicing.Sales.CreditNote;

namespace CYDETOR.TelroNex.Invoicing.Purchase.CancelPO
{
    /// <summary>
    /// Holds the shared shaping, checking and printing logic. The base Load, GetDocumentNo and
    /// search methods return null, an empty string or do nothing, so real data only comes from the
    /// nested CancelPOListingReportSQL overrides that Create returns.
    /// </summary>
    public class CancelPOListingReport
    {
        /// <summary>
        /// Report type name that BatchPreview and BatchPrint pass to ReportTool to choose the
        /// document-style layout.
        /// </summary>
        public const string DocumentStyleReportType = "Cancel P/O Document";
        public const string ListingStyleReportType = "Cancel P/O Listing";
        private DBSetting myDBSetting;
        /// <summary>
        /// Read from the registry in Create. When true, both Preparing methods add the Aging, Aging
        /// Options and Aging Detail tables and their two relations.
        /// </summary>
        private bool myCalculateAging;
        /// <summary>
        /// Defaults to true. When false, ExportByReportName, BatchPreview, BatchPrint and both
        /// CheckBefore handlers skip every access-right and printed-document test.
        /// </summary>
        private bool myEnableChecking = true;
        /// <summary>
        /// Assigned only in Create, and read by the access checks and by the purchase agent filter
        /// in both searches. An instance made through the constructor alone leaves it at its
        /// default null.
        /// </summary>
        protected UserAuthentication myUserAuthentication;

        public bool EnableChecking
        {
            get { return myEnableChecking; }
            set { myEnableChecking = value; }
        }

        /// <summary>
        /// Internal so that callers go through Create, which is also where the aging flag and
        /// authentication are filled in.
        /// </summary>
        internal CancelPOListingReport(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
        }

        public static CancelPOListingReport Create(DBSetting dbSetting)
        {
            CancelPOListingReport result = null;
            // Only SQL2000 yields an instance. Any other server type is handed to
            // ThrowServerTypeNotSupportedException before the fields below are set.
            if (dbSetting.ServerType == DBServerType.SQL2000)
            {
                result = new CancelPOListingReportSQL(dbSetting);
            }
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }
            // These fields are set on the new instance after construction, so the constructor
            // itself never touches the registry or authentication.
            DBRegistry reg = DBRegistry.Create(dbSetting);
            result.myCalculateAging = reg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Performance.CalculateAgingInInvoicingReport());
            result.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            return result;
        }

        /// <summary>
        /// Returns sample rows for the document report designer. The base version gives null, and
        /// the SQL subclass supplies Master, Detail and PackageDetail tables.
        /// </summary>
        protected virtual DataSet LoadDesignReportData()
        {
            return null;
        }

        /// <summary>
        /// Base returns null. The override loads one document's Master, Detail and PackageDetail
        /// rows, and GetReportDataSource(long) passes that set straight to PreparingReportDataSet.
        /// </summary>
        protected virtual DataSet LoadReportData(long docKey)
        {
            return null;
        }

        /// <summary>
        /// Base returns null. The override loads the listed documents and, when criteria is given,
        /// adds SortID and group columns to Master.
        /// </summary>
        protected virtual DataSet LoadDocumentListingReportData(long[] docKeys, CancelPOReportingCriteria criteria)
        {
            return null;
        }

        protected virtual DataSet LoadDocumentListingReportDesignerData()
        {
            return null;
        }

        /// <summary>
        /// Used only to fill the docNo placeholder in access-right messages. The base returns an
        /// empty string.
        /// </summary>
        protected virtual string GetDocumentNo(long docKey)
        {
            return "";
        }

        #region Execute SQL
        /// <summary>
        /// Fills resultDataTable from a basic reporting criteria search. The base does nothing, and
        /// the SQL subclass builds and runs the query.
        /// </summary>
        internal virtual void DocumentListingBasicSearch(CancelPOReportingCriteria criteria, string columnName,
            DataTable resultDataTable, string checkEditColumnName)
        { }

        internal virtual void AdvSearch2(CancelPOAdvanceCriteria criteria, string columnName, DataTable resultDataTable,
            string checkEditColumnName)
        { }
        #endregion

        /// <summary>
        /// Turns the raw three-table set into the document-style report set. It adds due dates, tax
        /// descriptions, optional aging, master/detail/package relations, a tax summary, transfer
        /// status and default tables. The raw set must hold its tables in the order Master, Detail,
        /// PackageDetail, as every Load override loads them.
        /// </summary>
        private DocumentReportDataSet PreparingReportDataSet(DataSet dsReportData)
        {
            DocumentReportDataSet reportDataSet = new DocumentReportDataSet(myDBSetting, "Cancel PO", "Cancel PO Master", "Cancel PO Detail");

            // A DataTable can belong to only one DataSet, so each table is removed before it is
            // added. Index 0 is read each time because removing shifts the next table to the
            // front. Table names are kept, so later lookups by "Master", "Detail" and
            // "PackageDetail" work.
            DataTable table = dsReportData.Tables[0];
            dsReportData.Tables.Remove(table);
            reportDataSet.Tables.Add(table);

            table = dsReportData.Tables[0];
            dsReportData.Tables.Remove(table);
            reportDataSet.Tables.Add(table);

            table = dsReportData.Tables[0];
            dsReportData.Tables.Remove(table);
            reportDataSet.Tables.Add(table);

            // Called on the Master table with the NetTotal column, before any other columns are
            // added here.
            Currency.Create(myDBSetting).AddColumnsToFillNumberWording(reportDataSet.Tables[0], "NetTotal");

            // DueDate is computed row by row from the document's DisplayTerm text and DocDate.
            // Master therefore must carry DisplayTerm, DocDate and CreditorCode columns.
            reportDataSet.Tables[0].Columns.Add("DueDate", Type.GetType("System.DateTime"));
            // One creditor code is collected per Master row, so a creditor with three documents
            // appears three times in the list given to GetCreditorAging.
            ArrayList creditors = new ArrayList(reportDataSet.Tables[0].Rows.Count);

            DisplayTerm displayTerm = DisplayTerm.Create(myDBSetting);
            foreach (DataRow row in reportDataSet.Tables[0].Rows)
            {
                row["DueDate"] = displayTerm.GetDueDate(row["DisplayTerm"].ToString(), CYDETOR.Data.Convert.ToDateTime(row["DocDate"]));
                creditors.Add(row["CreditorCode"].ToString());
            }

            // Receives the Master and Detail tables by name, which exist only because the moved
            // tables kept their names.
            CYDETOR.TelroNex.Common.CommonFunction.AddTaxDescription(myDBSetting, reportDataSet.Tables["Master"], reportDataSet.Tables["Detail"]);

            if (myCalculateAging)
            {
                CalculateAging calculateAging = new CalculateAging(myDBSetting);
                calculateAging.GetCreditorAging(creditors);
                // Copy gives an independent table that can be renamed and added to this data set
                // without touching the tables held by calculateAging.
                DataTable agingTable = calculateAging.AgingDataTable.Copy();
                agingTable.TableName = "Aging";
                reportDataSet.Tables.Add(agingTable);
                DataTable agingOptionTable = calculateAging.ReportOptionAgingDataTable.Copy();
                agingOptionTable.TableName = "Aging Options";
                reportDataSet.Tables.Add(agingOptionTable);

                // createConstraints is false because Master.CreditorCode repeats across documents.
                // With constraints, the parent column would have to be unique and adding the
                // relation would fail.
                DataRelation agingRelation = new DataRelation("CreditorAgingRelation",
                    reportDataSet.Tables["Master"].Columns["CreditorCode"],
                    agingTable.Columns["AccNo"], false);
                reportDataSet.Relations.Add(agingRelation);

                DataTable agingDetailTable = calculateAging.AgingDetailDataTable.Copy();
                agingDetailTable.TableName = "Aging Detail";
                reportDataSet.Tables.Add(agingDetailTable);

                // Links each aging row to its detail rows by account number, again without
                // constraints so that duplicate or unmatched keys do not throw.
                DataRelation agingMasterDetailRelation = new DataRelation("AgingMasterDetailRelation",
                    agingTable.Columns["AccNo"],
                    agingDetailTable.Columns["GroupCreditorCode"], false);
                reportDataSet.Relations.Add(agingMasterDetailRelation);
            }

            // Detail rows with no matching Master DocKey are allowed because constraints are off.
            DataRelation relation = new DataRelation("MasterDetailRelation", reportDataSet.Tables["Master"].Columns["DocKey"],
                reportDataSet.Tables["Detail"].Columns["DocKey"], false);
            reportDataSet.Relations.Add(relation);

            // Links package sub-lines to their parent detail line through DtlKey and ParentDtlKey.
            // The PackageDetail table must be present, and every Load override loads it.
            DataRelation subRelation = new DataRelation("SubDetailRelation", reportDataSet.Tables["Detail"].Columns["DtlKey"],
                reportDataSet.Tables["PackageDetail"].Columns["ParentDtlKey"], false);
            reportDataSet.Relations.Add(subRelation);

            DataTable taxSummaryTable = CYDETOR.TelroNex.Common.CommonFunction.CalculateTaxSummary(myDBSetting, reportDataSet.Tables["Master"]
                , reportDataSet.Tables["Detail"], reportDataSet.Tables["PackageDetail"]);
            // If a TaxSummary table already exists, the newly computed one is not added, and the
            // relation below binds to whichever table holds that name.
            if (!reportDataSet.Tables.Contains("TaxSummary"))
            {
                reportDataSet.Tables.Add(taxSummaryTable);
            }

            DataRelation taxSummaruRelation = new DataRelation("CancelPOTaxSummaryRelation",
                reportDataSet.Tables["Master"].Columns["DocKey"],
                reportDataSet.Tables["TaxSummary"].Columns["DocKey"], false);
            reportDataSet.Relations.Add(taxSummaruRelation);

            //Transfer Status
            PurchaseReportHelper helper = new PurchaseReportHelper(reportDataSet, myDBSetting);
            // Runs on the assembled set with document type "XP", after the Master table and
            // relations are in place.
            helper.GenerateTransferStatus("XP");

            // Called last, so it sees every table and relation added above.
            reportDataSet.AddDefaultTables();

            return reportDataSet;
        }

        /// <summary>
        /// Gives the report designer a document-style data source built from the sample rows of
        /// LoadDesignReportData.
        /// </summary>
        internal object GetReportDesignerDataSource()
        {
            DataSet ds = LoadDesignReportData();
            // Runs on the raw set while the Master, Detail and PackageDetail tables are still in
            // it, before PreparingReportDataSet moves them out.
            InvoicingCommonCommand.RunDocumentReportControl(myDBSetting, ds, "XP");
            return PreparingReportDataSet(ds);
        }

        public object GetReportDataSource(long docKey)
        {
            DataSet ds = LoadReportData(docKey);
            InvoicingCommonCommand.RunDocumentReportControl(myDBSetting, ds, "XP");
            return PreparingReportDataSet(ds);
        }

        /// <summary>
        /// Uses the listing query but the document-style shaping. Batch callers pass null criteria,
        /// so Master gets no SortID or group columns, and this shaping does not read them.
        /// </summary>
        public object GetReportDataSource(long[] docKeys, CancelPOReportingCriteria criteria)
        {
            DataSet ds = LoadDocumentListingReportData(docKeys, criteria);
            InvoicingCommonCommand.RunDocumentReportControl(myDBSetting, ds, "XP");
            return PreparingReportDataSet(ds);
        }

        /// <summary>
        /// Builds the listing-style set. It moves in Master and Detail, adds a one-row Report
        /// Option table describing the criteria, optionally adds advanced criteria and aging
        /// tables, and then builds the group summary and relations. GroupID must exist in Master
        /// for the group relation.
        /// </summary>
        private DocumentReportDataSet PreparingDocumentListingReportDataSet(DataSet dsReportData,
            long[] docKeys, CancelPOReportingCriteria criteria, string dataName, CancelPOAdvanceCriteria advancedCriteria)
        {
            DocumentReportDataSet reportDataSet = new DocumentReportDataSet(myDBSetting, dataName, "Cancel Purchase Order Master", "Cancel Purchase Order Detail");

            // Only the first two tables, Master and Detail, are moved. The PackageDetail table
            // stays behind in dsReportData and is not part of the listing set.
            DataTable t = dsReportData.Tables[0];
            dsReportData.Tables.Remove(t);
            reportDataSet.Tables.Add(t);

            t = dsReportData.Tables[0];
            dsReportData.Tables.Remove(t);
            reportDataSet.Tables.Add(t);

            // A single-row table that lets the layout print the active criteria, date range,
            // filter texts and cancelled-status choice.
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

            // A null criteria is replaced with defaults so the property reads below have an object
            // to work on. The caller's variable is not changed.
            if (criteria == null)
            {
                criteria = new CancelPOReportingCriteria();
            }

            DataRow rowReportOption = reportOption.NewRow();
            rowReportOption["Criteria"] = criteria.ReadableText;
            rowReportOption["ShowCriteria"] = criteria.IsShowCriteria ? "Yes" : "No";
            rowReportOption["GroupBy"] = criteria.GroupBy;
            rowReportOption["SortBy"] = criteria.SortBy;

            // Only a Range filter supplies bounds, and a missing bound falls back to the extreme
            // date. For example, a Range with From set and To empty stores From and
            // DateTime.MaxValue. Any other filter type stores MinValue and MaxValue.
            if (criteria.DateFilter.Type == FilterType.Range)
            {
                // A bound counts as missing when it is null or when its string form is empty.
                // Otherwise it is cast to DateTime.
                if (criteria.DateFilter.From == null || criteria.DateFilter.From.ToString().Length == 0)
                {
                    rowReportOption["FromDate"] = DateTime.MinValue;
                }
                else
                {
                    rowReportOption["FromDate"] = (DateTime)criteria.DateFilter.From;
                }

                if (criteria.DateFilter.To == null || criteria.DateFilter.To.ToString().Length == 0)
                {
                    rowReportOption["ToDate"] = DateTime.MaxValue;
                }
                else
                {
                    rowReportOption["ToDate"] = (DateTime)criteria.DateFilter.To;
                }
            }
            else
            {
                rowReportOption["FromDate"] = DateTime.MinValue;
                rowReportOption["ToDate"] = DateTime.MaxValue;
            }

            rowReportOption["DocumentFilterTypeString"] = criteria.DocumentFilter.ToFilterTypeString();
            rowReportOption["CreditorFilterTypeString"] = criteria.CreditorFilter.ToFilterTypeString();
            rowReportOption["CreditorTypeFilterTypeString"] = criteria.CreditorTypeFilter.ToFilterTypeString();
            rowReportOption["PurchaseAgentFilterTypeString"] = criteria.AgentFilter.ToFilterTypeString();
            rowReportOption["CurrencyFilterTypeString"] = criteria.CurrencyFilter.ToFilterTypeString();
            rowReportOption["AreaFilterTypeString"] = criteria.AreaFilter.ToFilterTypeString();
            rowReportOption["PurchaseLocationFilterTypeString"] = criteria.PurchaseLocationFilter.ToFilterTypeString();

            // All and Cancelled get their own text. Every other option value prints "Show
            // Uncancelled".
            if (criteria.IsPrintCancelled == CancelledDocumentOption.All)
            {
                rowReportOption["CancelledStatus"] = "Show All";
            }
            else if (criteria.IsPrintCancelled == CancelledDocumentOption.Cancelled)
            {
                rowReportOption["CancelledStatus"] = "Show Cancelled";
            }
            else
            {
                rowReportOption["CancelledStatus"] = "Show Uncancelled";
            }
            reportOption.Rows.Add(rowReportOption);
            reportDataSet.Tables.Add(reportOption);

            // Added only when advanced criteria are supplied. The designer path always passes a
            // new CancelPOAdvanceCriteria, so it always gets this table.
            if (advancedCriteria != null)
            {
                reportDataSet.Tables.Add(advancedCriteria.BuildSearchCriteriaTable());
            }


            // Creditor codes are gathered from Master even when aging is off, although only the
            // aging block below reads them.
            ArrayList creditors = new ArrayList(reportDataSet.Tables[0].Rows.Count);
            foreach (DataRow row in reportDataSet.Tables[0].Rows)
            {
                creditors.Add(row["CreditorCode"].ToString());
            }

            if (myCalculateAging)
            {
                CalculateAging calculateAging = new CalculateAging(myDBSetting);
                calculateAging.GetCreditorAging(creditors);
                DataTable agingTable = calculateAging.AgingDataTable.Copy();
                agingTable.TableName = "Aging";
                reportDataSet.Tables.Add(agingTable);
                DataTable agingOptionTable = calculateAging.ReportOptionAgingDataTable.Copy();
                agingOptionTable.TableName = "Aging Options";
                reportDataSet.Tables.Add(agingOptionTable);

                DataRelation agingRelation = new DataRelation("CreditorAgingRelation",
                    reportDataSet.Tables["Master"].Columns["CreditorCode"],
                    agingTable.Columns["AccNo"], false);
                reportDataSet.Relations.Add(agingRelation);

                DataTable agingDetailTable = calculateAging.AgingDetailDataTable.Copy();
                agingDetailTable.TableName = "Aging Detail";
                reportDataSet.Tables.Add(agingDetailTable);

                DataRelation agingMasterDetailRelation = new DataRelation("AgingMasterDetailRelation",
                    agingTable.Columns["AccNo"],
                    agingDetailTable.Columns["GroupCreditorCode"], false);
                reportDataSet.Relations.Add(agingMasterDetailRelation);
            }

            PurchaseReportHelper helper = new PurchaseReportHelper(reportDataSet, myDBSetting);
            // Receives the document keys and the GroupBy text stored in the Report Option row. It
            // must run before the next relation, which looks up the "Item Code Analysis by Group
            // ID" table.
            helper.GenerateSummary1(docKeys, "XP", reportOption.Rows[0]["GroupBy"].ToString());

            // Master has a GroupID column only when the load query added grouping columns. That is
            // why the listing data source never loads with null criteria.
            DataRelation relation = new DataRelation("MasterItemDetailRelation", reportDataSet.Tables["Master"].Columns["GroupID"],
                reportDataSet.Tables["Item Code Analysis by Group ID"].Columns["GroupID"], false);
            reportDataSet.Relations.Add(relation);

            DataRelation relation1 = new DataRelation("MasterDetailRelation",
                reportDataSet.Tables["Master"].Columns["DocKey"],
                reportDataSet.Tables["Detail"].Columns["DocKey"], false);
            reportDataSet.Relations.Add(relation1);

            reportDataSet.AddDefaultTables();

            return reportDataSet;
        }

        /// <summary>
        /// LoadDocumentListingReportData adds SortID and GroupID only when criteria is not null,
        /// and the GroupID relation in PreparingDocumentListingReportDataSet depends on GroupID,
        /// so a null criteria is replaced with defaults before loading.
        /// </summary>
        public object GetDocumentListingReportDataSource(long[] docKeys, CancelPOReportingCriteria criteria, CancelPOAdvanceCriteria advancedCriteria)
        {
            if (criteria == null) criteria = new CancelPOReportingCriteria();
            DataSet ds = LoadDocumentListingReportData(docKeys, criteria);
            return PreparingDocumentListingReportDataSet(ds, docKeys, criteria, "Cancel Purchase Order Listing", advancedCriteria);
        }

        /// <summary>
        /// Collects the DocKey of every sample Master row, so the summary covers the same documents
        /// as the sample data. A null criteria is replaced with defaults inside the Preparing
        /// method.
        /// </summary>
        internal object GetDocumentListingReportDesignerDataSource(CancelPOReportingCriteria criteria)
        {
            DataSet ds = LoadDocumentListingReportDesignerData();
            List<long> docKeys = new List<long>();
            foreach (DataRow row in ds.Tables["Master"].Rows)
            {
                docKeys.Add(CYDETOR.Data.Convert.ToInt64(row["DocKey"]));
            }
            return PreparingDocumentListingReportDataSet(ds, docKeys.ToArray(), criteria, "Cancel Purchase Order Listing", new CancelPOAdvanceCriteria(myDBSetting));
        }

        /// <summary>
        /// Loads the saved report options from the user setting file. Any exception while loading
        /// is swallowed, and both a failure and a null result fall back to a new BasicReportOption.
        /// </summary>
        public BasicReportOption GetBasicReportOption()
        {
            BasicReportOption basicReportOption = null;
            try
            {
                basicReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("CancelPOReportOption.setting");
            }
            catch { }
            if (basicReportOption == null)
                basicReportOption = new BasicReportOption();
            return basicReportOption;
        }

        #region ExportByReportName
        /// <summary>
        /// Exports one document under a named report layout. The first check needs the export
        /// right. When the printed-document policy is on and the document's print count is above
        /// zero, a second, printed-export right is needed. A denial returns quietly without
        /// exporting.
        /// </summary>
        public void ExportByReportName(long docKey, string fileName, ExportFormat exportFormat, string reportName)
        {
            if (myEnableChecking)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_XP_DOC_REPORT_EXPORT", true))
                {
                    return;
                }
                // Both conditions must hold: the policy is switched on and the document has been
                // printed at least once. Otherwise only the first right matters.
                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
                    && TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "XP", docKey) > 0)
                {
                    // Looked up only when a prompt is needed, so that the message can name the
                    // document number.
                    string docNo = GetDocumentNo(docKey);
                    if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_XP_PRINTED_EXPORT",
                        Localizer.GetString(InvoicingStringId.AccessRightBatchPreviewPrintedMessage, docNo)))
                    {
                        return;
                    }
                }
            }

            // The title is the localized document name. DocType "XP" tells ReportTool which
            // document table the export belongs to.
            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(CancelPOString.CancelPO, ""), "", "", "");
            reportInfo.DocType = "XP";
            ReportTool.ExportReportByName(reportName, GetReportDataSource(docKey), myDBSetting,
                GetBasicReportOption(), reportInfo, fileName, exportFormat);
        }

        /// <summary>
        /// Resolves the number to a key and exports it. When no row matches, nothing happens. When
        /// several rows match, only the first returned key is used.
        /// </summary>
        public void ExportByReportName(string docNo, string fileName, ExportFormat exportFormat, string reportName)
        {
            DataTable dt = myDBSetting.GetDataTable("SELECT DocKey FROM XP WHERE DocNo = ?", false, docNo);
            if (dt != null && dt.Rows.Count > 0)
            {
                ExportByReportName(CYDETOR.Data.Convert.ToInt64(dt.Rows[0][0]), fileName, exportFormat, reportName);
            }
        }
        #endregion

        #region Batch Print

        /// <summary>
        /// Handler that BatchPreview attaches for printing from the preview. It reads the document
        /// keys from reportInfo.Tag, needs the printed-print right for each already-printed
        /// document, and returns false at the first denial so ReportTool can stop.
        /// </summary>
        private bool CheckBeforePrint(ReportInfo reportInfo)
        {
            if (myEnableChecking && reportInfo.Tag != null &&
                SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                foreach (long docKey in reportInfo.Tag as long[])
                {
                    if (TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "XP", docKey) > 0)
                    {
                        string docNo = GetDocumentNo(docKey);
                        if (!myUserAuthentication.AccessRight.IsAccessible(
                            "INV_PURCHASE_XP_PRINTED_PRINT", (XtraForm)null,
                            Localizer.GetString(InvoicingStringId.AccessRightBatchPrintPrintedMessage, docNo)))
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Same walk over reportInfo.Tag as CheckBeforePrint, but it asks for the printed-export
        /// right when a batch is exported from the preview.
        /// </summary>
        private bool CheckBeforeExport(ReportInfo reportInfo)
        {
            if (myEnableChecking && reportInfo.Tag != null &&
                SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                foreach (long docKey in reportInfo.Tag as long[])
                {
                    if (TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "XP", docKey) > 0)
                    {
                        string docNo = GetDocumentNo(docKey);
                        if (!myUserAuthentication.AccessRight.IsAccessible(
                            "INV_PURCHASE_XP_PRINTED_EXPORT", (XtraForm)null,
                            Localizer.GetString(InvoicingStringId.AccessRightBatchExportPrintedMessage, docNo)))
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Checks the preview right up front. With the printed-document policy on, it also needs
        /// the printed-preview right for every key already printed. The loop stops at the first
        /// denied document and previews nothing.
        /// </summary>
        public void BatchPreview(long[] docKeys, bool useDefaultReport, bool showModal)
        {
            if (myEnableChecking)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_XP_DOC_REPORT_PREVIEW", true))
                {
                    return;
                }
                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                {
                    foreach (long docKey in docKeys)
                    {
                        if (TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "XP", docKey) > 0)
                        {
                            string docNo = GetDocumentNo(docKey);
                            if (!myUserAuthentication.AccessRight.IsAccessible(
                                "INV_PURCHASE_XP_PRINTED_PREVIEW",
                                Localizer.GetString(InvoicingStringId.AccessRightBatchPreviewPrintedMessage, docNo)))
                            {
                                return;
                            }
                        }
                    }
                }
            }

            // Null criteria means the listing query adds no SortID or group columns, which the
            // document-style shaping does not need.
            object dataSource = GetReportDataSource(docKeys, null);

            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(CancelPOString.BatchPrintCancelPO),
                "INV_PURCHASE_XP_DOC_REPORT_PRINT",
                "INV_PURCHASE_XP_DOC_REPORT_EXPORT", "");
            reportInfo.UpdatePrintCountTableName = "XP";
            // Tag stores the keys, and the two handlers check rights again when the user prints or
            // exports from inside the preview.
            reportInfo.Tag = docKeys;
            reportInfo.CheckBeforePrintEvent += new CheckBeforeEventHandler(CheckBeforePrint);
            reportInfo.CheckBeforeExportEvent += new CheckBeforeEventHandler(CheckBeforeExport);
            ReportTool.PreviewReport(CancelPOListingReport.DocumentStyleReportType, dataSource,
                myDBSetting, useDefaultReport, showModal, GetBasicReportOption(), reportInfo);
        }

        /// <summary>
        /// Turns the numbers into keys with one query, using StringHelper.ToList2String and List2,
        /// then defers to the key overload. Key order follows the query result. When nothing
        /// matches, no preview opens.
        /// </summary>
        public void BatchPreview(string[] docNos, bool useDefaultReport, bool showModal)
        {
            DataTable dt = myDBSetting.GetDataTable("SELECT DocKey FROM XP WHERE DocNo IN (SELECT * FROM List2(?))", false,
                StringHelper.ToList2String(docNos));
            if (dt != null && dt.Rows.Count > 0)
            {
                long[] docKeys = new long[dt.Rows.Count];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    docKeys[i] = CYDETOR.Data.Convert.ToInt64(dt.Rows[i][0]);
                }
                BatchPreview(docKeys, useDefaultReport, showModal);
            }
        }

        /// <summary>
        /// Printing happens straight away with no preview. This overload sets no Tag and no
        /// handlers, so every check runs here before the data is loaded: the print right, then the
        /// printed-print right for each already-printed document.
        /// </summary>
        public void BatchPrint(long[] docKeys, bool useDefaultReport)
        {
            if (myEnableChecking && myUserAuthentication.AccessRight != null && SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy != null)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_XP_DOC_REPORT_PRINT", true))
                {
                    return;
                }
                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                {
                    foreach (long docKey in docKeys)
                    {
                        if (TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "XP", docKey) > 0)
                        {
                            string docNo = GetDocumentNo(docKey);
                            if (!myUserAuthentication.AccessRight.IsAccessible(
                                "INV_PURCHASE_XP_PRINTED_PRINT",
                                Localizer.GetString(InvoicingStringId.AccessRightBatchPrintPrintedMessage, docNo)))
                            {
                                return;
                            }
                        }
                    }
                }
            }

            object dataSource = GetReportDataSource(docKeys, null);

            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(CancelPOString.BatchPrintCancelPO),
                "INV_PURCHASE_XP_DOC_REPORT_PRINT",
                "INV_PURCHASE_XP_DOC_REPORT_EXPORT", "");
            reportInfo.UpdatePrintCountTableName = "XP";

            ReportTool.PrintReport(CancelPOListingReport.DocumentStyleReportType, dataSource,
                myDBSetting, useDefaultReport, GetBasicReportOption(), reportInfo);
        }

        /// <summary>
        /// Same number-to-key lookup as the BatchPreview overload. When no document matches,
        /// nothing is printed.
        /// </summary>
        public void BatchPrint(string[] docNos, bool useDefaultReport)
        {
            DataTable dt = myDBSetting.GetDataTable("SELECT DocKey FROM XP WHERE DocNo IN (SELECT * FROM List2(?))", false,
                StringHelper.ToList2String(docNos));
            if (dt != null && dt.Rows.Count > 0)
            {
                long[] docKeys = new long[dt.Rows.Count];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    docKeys[i] = CYDETOR.Data.Convert.ToInt64(dt.Rows[i][0]);
                }
                BatchPrint(docKeys, useDefaultReport);
            }
        }
        #endregion

        /// <summary>
        /// As a nested class it can read the outer class's private myDBSetting. It supplies the SQL
        /// Server queries behind every virtual member.
        /// </summary>
        public class CancelPOListingReportSQL : CancelPOListingReport
        {
            internal CancelPOListingReportSQL(DBSetting dbSetting)
                : base(dbSetting)
            { }

            #region Execute SQL
            /// <summary>
            /// Builds a SELECT for the requested columns and adds a WHERE clause from the reporting
            /// criteria, the user's purchase agent filter and the user's location filter. It runs
            /// the query into resultDataTable, sorts the view, and ticks again the rows the user
            /// had checked before.
            /// </summary>
            internal override void DocumentListingBasicSearch(CancelPOReportingCriteria criteria, string columnName,
                DataTable resultDataTable, string checkEditColumnName)
            {
                bool isPickingByPurchaseLocation = false;
                // The flag passed to BuildPurchaseSQLFromCommaSeparatedString is true only when a
                // creditor type or area filter is active.
                if (criteria.CreditorTypeFilter.Type != FilterType.None ||
                    criteria.AreaFilter.Type != FilterType.None)
                {
                    isPickingByPurchaseLocation = true;
                }

                string sql = CancelPOCommand.Create(myDBSetting).BuildPurchaseSQLFromCommaSeparatedString(columnName, isPickingByPurchaseLocation);

                SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
                try
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = conn;
                    // GetWhereSQL adds its parameters to this same command, which is why the
                    // command exists before the SQL text is final.
                    string whereSql = GetWhereSQL(criteria, cmd);
                    if (whereSql == String.Empty)
                    {
                        // "(1=1)" always gives a WHERE clause, so the agent and location filters
                        // below can be added with a plain " AND ".
                        sql += " Where (1=1)";
                    }
                    else
                    {
                        sql += string.Format(" WHERE {0}", whereSql);
                    }

                    // Built against the same command so any parameters it adds travel with the
                    // query. An empty result adds no condition.
                    string purchaseAgentSQL = myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(cmd, "XP.PurchaseAgent");
                    if (purchaseAgentSQL != string.Empty)
                    {
                        sql = sql + " AND " + purchaseAgentSQL;
                    }

                    string locationFilteredByUserSQL = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "XP");
                    if (locationFilteredByUserSQL.Length > 0)
                    {
                        sql = sql + " AND " + locationFilteredByUserSQL;
                    }

                    cmd.CommandText = sql;
                    // The search timeout comes from the general settings rather than the default
                    // command timeout.
                    cmd.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting)
                        .SearchCommandTimeout;
                    SqlDataAdapter sqlData = new SqlDataAdapter(cmd);
                    long[] y = null;
                    // Without KeepSearchResult the grid is emptied. With it, the keys of rows
                    // whose check column is true are saved first. For example, with keys 10 and 12
                    // ticked, y becomes {10, 12} and is re-ticked after the fill.
                    if (!criteria.KeepSearchResult)
                    {
                        resultDataTable.Clear();
                    }
                    else if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
                    {
                        DataRow[] selectedRows = resultDataTable.Select(String.Format("{0} = true", checkEditColumnName));
                        y = new long[selectedRows.Length];
                        for (int i = 0; i < selectedRows.Length; i++)
                        {
                            y[i] = CYDETOR.Data.Convert.ToInt64(selectedRows[i]["DocKey"]);
                        }
                    }

                    conn.Open();
                    sqlData.Fill(resultDataTable);
                    // The primary key is set once, on the first fill. Later fills into a table
                    // with a key update rows with the same DocKey instead of appending duplicates,
                    // and Rows.Find below needs that key.
                    if (resultDataTable.PrimaryKey.Length == 0)
                    {
                        resultDataTable.PrimaryKey = new DataColumn[]{resultDataTable.Columns["DocKey"]};
                    }

                    // Sorted by DocNo only for the DocumentNo option. Every other option sorts by
                    // DocDate.
                    if (criteria.SortBy == ListingSortByOption.DocumentNo)
                        resultDataTable.DefaultView.Sort = "DocNo";
                    else
                        resultDataTable.DefaultView.Sort = "DocDate";

                    // A saved key whose row cannot be found returns null and is skipped.
                    if (y != null)
                    {
                        foreach (long docKey in y)
                        {
                            DataRow row = resultDataTable.Rows.Find(docKey);
                            if (row != null)
                            {
                                row[checkEditColumnName] = true;
                            }
                        }
                    }
                }
                catch (SqlException ex)
                {
                    DataError.HandleSqlException(ex);
                    // The exception is passed to DataError.HandleSqlException and then rethrown
                    // unchanged with its original stack.
                    throw;
                }
                finally
                {
                    // Closing here covers both success and failure. Close is allowed on a
                    // connection that never opened.
                    conn.Close();
                }
            }

            /// <summary>
            /// Same flow as DocumentListingBasicSearch, but the conditions come from advanced
            /// criteria inside a DocKey subquery, and the result view is not re-sorted.
            /// </summary>
            internal override void AdvSearch2(CancelPOAdvanceCriteria criteria, string columnName, DataTable resultDataTable,
                string checkEditColumnName)
            {
                string sql = CancelPOCommand.Create(myDBSetting).BuildPurchaseSQLFromCommaSeparatedString(columnName, false);
                SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);

                try
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = conn;

                    // Criteria SQL is built first, then the agent filter, and both may add
                    // parameters to cmd.
                    string criteriaSql = criteria.BuildSQL(cmd);
                    string purchaseAgentSQL = myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(cmd, "XP.PurchaseAgent");

                    if (criteriaSql != String.Empty)
                    {
                        // The subquery joins Creditor, Area and the XPDTL lines so that criteria
                        // can test creditor, area and line fields. A document matches when any of
                        // its lines passes.
                        sql += String.Format(" WHERE XP.DocKey In(" +
                            " SELECT Z.DOCKEY FROM XP Z LEFT OUTER JOIN" +
                            " Creditor ON (Z.CreditorCode=Creditor.AccNo) LEFT OUTER JOIN" +
                            " Area ON (Creditor.AreaCode=Area.AreaCode) LEFT OUTER JOIN" +
                            " XPDTL B ON (Z.DocKey = B.DocKey) WHERE {1})", columnName, criteriaSql);
                    }
                    else
                    {
                        // Without criteria the subquery has no WHERE, so every XP document matches
                        // unless the agent or location filters narrow it.
                        sql += String.Format(" WHERE XP.DocKey In(" +
                            " SELECT Z.DOCKEY FROM XP Z LEFT OUTER JOIN" +
                            " Creditor ON (Z.CreditorCode=Creditor.AccNo) LEFT OUTER JOIN" +
                            " Area ON (Creditor.AreaCode=Area.AreaCode) LEFT OUTER JOIN" +
                            " XPDTL B ON (Z.DocKey = B.DocKey))");
                    }

                    if (purchaseAgentSQL != string.Empty)
                    {
                        sql = sql + " AND " + purchaseAgentSQL;
                    }

                    string locationFilteredByUserSQL = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "XP");
                    if (locationFilteredByUserSQL.Length > 0)
                    {
                        sql = sql + " AND " + locationFilteredByUserSQL;
                    }

                    cmd.CommandText = sql;
                    cmd.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting)
                        .SearchCommandTimeout;
                    SqlDataAdapter sqlData = new SqlDataAdapter(cmd);
                    long[] y = null;
                    if (!criteria.KeepSearchResult)
                    {
                        resultDataTable.Clear();
                    }
                    else if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
                    {
                        DataRow[] selectedRows = resultDataTable.Select(String.Format("{0} = true", checkEditColumnName));
                        y = new long[selectedRows.Length];
                        for (int i = 0; i < selectedRows.Length; i++)
                        {
                            y[i] = CYDETOR.Data.Convert.ToInt64(selectedRows[i]["DocKey"]);
                        }
                    }

                    conn.Open();
                    sqlData.Fill(resultDataTable);
                    if (resultDataTable.PrimaryKey.Length == 0)
                    {
                        resultDataTable.PrimaryKey = new DataColumn[]{resultDataTable.Columns["DocKey"]};
                    }

                    if (y != null)
                    {
                        foreach (long docKey in y)
                        {
                            DataRow row = resultDataTable.Rows.Find(docKey);
                            if (row != null)
                            {
                                row[checkEditColumnName] = true;
                            }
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
            #endregion

            /// <summary>
            /// Returns the DocNo for a key, or an empty string when no row is found.
            /// </summary>
            protected override string GetDocumentNo(long docKey)
            {
                object o = myDBSetting.ExecuteScalar("SELECT DocNo FROM XP WHERE DocKey=?", docKey);
                if (o == null)
                {
                    return "";
                }
                else
                {
                    return o.ToString();
                }
            }

            /// <summary>
            /// Sample data for the document designer: the first five documents by DocKey. The
            /// Detail and PackageDetail queries select the same five keys, so the relations built
            /// later line up.
            /// </summary>
            protected override DataSet LoadDesignReportData()
            {
                string sql1 = @"SELECT TOP 5 * FROM vCancelPO ORDER BY DOCKEY";
                // ItemPrice is left-joined on creditor, item and UOM to add the supplier item code
                // and reference. XPDTL is left-joined for TaxableAmt, so lines without those rows
                // still appear. Only lines with PrintOut 'T' are kept.
                string sql2 = @" SELECT A.*, C.SuppCustItemCode as SupplierItemCode, C.Ref,  A.Location AS SG_Location, A.ProjNo AS SG_ProjNo, A.DeptNo AS SG_DeptNo,  A.FromDocNo AS SG_FromDocNo, D.TaxableAmt FROM  vCancelPODetail A INNER JOIN vCancelPO B  ON A.DocKey = B.DocKey Left Outer Join ItemPrice C  ON (B.CreditorCode = C.AccNo AND A.ItemCode = C.ItemCode AND A.UOM = C.UOM)  Left Outer Join XPDTL D ON A.DtlKey = D.DtlKey WHERE (A.DocKey In (SELECT TOP 5 DocKey FROM vCancelPO ORDER BY DOCKEY)) And A.PrintOut = 'T' ORDER BY A.DocKey, A.Seq";
                string sql3 = @" SELECT A.* FROM vCancelPOSubDetail A  WHERE (A.DocKey In (SELECT TOP 5 DocKey FROM vCancelPO ORDER BY DOCKEY)) And A.PrintOut = 'T' ORDER BY A.DocKey, A.Seq";
                DataSet ds = new DataSet();
                myDBSetting.LoadDataSet(ds, "Master", sql1, false);
                myDBSetting.LoadDataSet(ds, "Detail", sql2, false);
                myDBSetting.LoadDataSet(ds, "PackageDetail", sql3, false);
                return ds;
            }

            /// <summary>
            /// Loads one document. Each query gets its own SqlParameter, because one parameter
            /// object cannot belong to two commands' collections at the same time.
            /// </summary>
            protected override DataSet LoadReportData(long docKey)
            {
                string sql1 = @"SELECT * FROM vCancelPO WHERE DocKey=@DocKey";
                string sql2 = @"SELECT A.*, C.SuppCustItemCode as SupplierItemCode, C.Ref,  A.Location AS SG_Location, A.ProjNo AS SG_ProjNo, A.DeptNo AS SG_DeptNo,  A.FromDocNo AS SG_FromDocNo, D.TaxableAmt FROM  vCancelPODetail A INNER JOIN vCancelPO B  ON A.DocKey = B.DocKey Left Outer Join ItemPrice C  ON (B.CreditorCode = C.AccNo AND A.ItemCode = C.ItemCode AND A.UOM = C.UOM)  Left Outer Join XPDTL D ON A.DtlKey = D.DtlKey WHERE (A.DocKey = @DocKey) And A.PrintOut = 'T' ORDER BY A.Seq";
                string sql3 = @"SELECT A.* FROM vCancelPOSubDetail A WHERE (A.DocKey = @DocKey) And A.PrintOut = 'T' ORDER BY A.Seq";
                DataSet ds = new DataSet();
                myDBSetting.LoadDataSet(ds, "Master", sql1, false,
                    new SqlParameter("@DocKey", docKey));
                myDBSetting.LoadDataSet(ds, "Detail", sql2, false,
                    new SqlParameter("@DocKey", docKey));
                myDBSetting.LoadDataSet(ds, "PackageDetail", sql3, false,
                    new SqlParameter("@DocKey", docKey));
                return ds;
            }

            /// <summary>
            /// Sample data for the listing designer. The sort and group columns are fixed to date
            /// and creditor, so the GroupID relation always finds its column.
            /// </summary>
            protected override DataSet LoadDocumentListingReportDesignerData()
            {
                string sql1 = @"SELECT TOP 100 * {0} {1} FROM vCancelPO ";
                string sql2 = @"SELECT A.*, C.SuppCustItemCode as SupplierItemCode, C.Ref FROM vCancelPODetail A INNER JOIN vCancelPO B ON A.DocKey = B.DocKey Left Outer Join ItemPrice C ON (B.CreditorCode = C.AccNo AND A.ItemCode = C.ItemCode AND A.UOM = C.UOM) WHERE A.DocKey IN (SELECT TOP 100 DocKey FROM vCancelPO) AND A.PrintOut = 'T' ORDER BY A.DocKey, A.Seq";
                string sql3 = @"SELECT * FROM vCancelPOSubDetail WHERE DocKey IN (SELECT TOP 100 DocKey FROM vCancelPO) AND PrintOut = 'T' ORDER BY DocKey, Seq";
                string sortingStr = @",convert(nvarchar(10),vCancelPO.DocDate,112) AS SortID ";
                string groupingStr = @",vCancelPO.CreditorCode AS GroupID, 'Creditor Code' AS GroupIDName, vCancelPO.CreditorCode AS GroupIDDisplay, vCancelPO.CreditorName AS GroupIDDescription ";

                // Fills the two placeholders. For example, the result becomes "SELECT TOP 100 *
                // ,convert(...) AS SortID ,vCancelPO.CreditorCode AS GroupID, ... FROM vCancelPO
                // ".
                sql1 = string.Format(sql1, sortingStr, groupingStr);

                DataSet ds = new DataSet();
                myDBSetting.LoadDataSet(ds, "Master", sql1, false);
                myDBSetting.LoadDataSet(ds, "Detail", sql2, false);
                myDBSetting.LoadDataSet(ds, "PackageDetail", sql3, false);
                return ds;
            }

            /// <summary>
            /// Loads the listed documents. With criteria, Master gains a SortID column and four
            /// group columns, GroupID, GroupIDName, GroupIDDisplay and GroupIDDescription, chosen
            /// by the sort and group options.
            /// </summary>
            protected override DataSet LoadDocumentListingReportData(long[] docKeys, CancelPOReportingCriteria criteria)
            {
                string sql1 = @"SELECT * {0} {1} FROM vCancelPO WHERE DocKey IN (SELECT * FROM LIST(@DocKeyList))";
                string sql2 = @"SELECT A.*, C.SuppCustItemCode as SupplierItemCode, C.Ref, A.Location AS SG_Location, A.ProjNo AS SG_ProjNo, A.DeptNo AS SG_DeptNo,  A.FromDocNo AS SG_FromDocNo  FROM vCancelPODetail A INNER JOIN vCancelPO B ON A.DocKey = B.DocKey Left Outer Join ItemPrice C ON (B.CreditorCode = C.AccNo AND A.ItemCode = C.ItemCode AND A.UOM = C.UOM) WHERE A.DocKey IN (SELECT * FROM LIST(@DocKeyList)) AND A.PrintOut = 'T' ORDER BY A.DocKey, A.Seq";
                string sql3 = @"SELECT * FROM vCancelPOSubDetail WHERE DocKey IN (SELECT * FROM LIST(@DocKeyList)) AND PrintOut = 'T' ORDER BY Seq";
                string sortingStr = "";
                string groupingStr = "";

                // With null criteria both strings stay empty, and Master has only the view's own
                // columns.
                if (criteria != null)
                {
                    // SortID is DocNo, or DocDate in style 112 (yyyymmdd). Any other sort option
                    // adds no SortID column.
                    if (criteria.SortBy == ListingSortByOption.DocumentNo)
                    {
                        sortingStr = @",vCancelPO.DocNo AS SortID";
                    }
                    else if (criteria.SortBy == ListingSortByOption.Date)
                    {
                        sortingStr = @", convert(nvarchar(10),vCancelPO.DocDate,112) AS SortID ";
                    }

                    if (criteria.GroupBy == ListingGroupByOption.None)
                    {
                        // None still adds the four columns as empty strings, so every document
                        // falls in one group and the GroupID relation can still be built.
                        groupingStr = @",'' AS GroupID, '' AS GroupIDName, '' AS GroupIDDisplay, '' AS GroupIDDescription ";
                    }
                    else if (criteria.GroupBy == ListingGroupByOption.CreditorCode)
                    {
                        groupingStr = @",vCancelPO.CreditorCode AS GroupID, 'Creditor Code' AS GroupIDName, vCancelPO.CreditorCode AS GroupIDDisplay, vCancelPO.CreditorName AS GroupIDDescription ";
                    }
                    else if (criteria.GroupBy == ListingGroupByOption.CreditorType)
                    {
                        groupingStr = @",vCancelPO.CreditorType AS GroupID, 'Creditor Type' AS GroupIDName, vCancelPO.CreditorType AS GroupIDDisplay, vCancelPO.CreditorTypeDescription AS GroupIDDescription ";
                    }
                    else if (criteria.GroupBy == ListingGroupByOption.Agent)
                    {
                        groupingStr = @",vCancelPO.PurchaseAgent AS GroupID, 'Purchase Agent' AS GroupIDName, vCancelPO.PurchaseAgent AS GroupIDDisplay, vCancelPO.PurchaseAgentDescription AS GroupIDDescription ";
                    }
                    else if (criteria.GroupBy == ListingGroupByOption.Currency)
                    {
                        groupingStr = @",vCancelPO.CurrencyCode AS GroupID, 'Currency Code' AS GroupIDName, vCancelPO.CurrencyCode AS GroupIDDisplay, vCancelPO.CurrencyWord AS GroupIDDescription ";
                    }
                    else if (criteria.GroupBy == ListingGroupByOption.Area)
                    {
                        groupingStr = @",vCancelPO.CreditorAreaCode AS GroupID, 'Area Code' AS GroupIDName, vCancelPO.CreditorAreaCode AS GroupIDDisplay, vCancelPO.CreditorAreaDescription AS GroupIDDescription ";
                    }
                    else if (criteria.GroupBy == ListingGroupByOption.PurchaseLocation)
                    {
                        groupingStr = @",vCancelPO.PurchaseLocation AS GroupID, 'Purchase Location' AS GroupIDName, vCancelPO.PurchaseLocation AS GroupIDDisplay, vCancelPO.PurchaseLocation AS GroupIDDescription ";
                    }
                    else if (criteria.GroupBy == ListingGroupByOption.Date)
                    {
                        // GroupID uses style 23 with dashes turned to slashes (yyyy/mm/dd). The
                        // display uses style 103 with slashes removed (ddmmyyyy), and the
                        // description uses plain style 103.
                        groupingStr = @",replace(convert(nvarchar(10),vCancelPO.DocDate,23),'-','/') AS GroupID, 'Date' AS GroupIDName, replace(convert(nvarchar(10),vCancelPO.DocDate,103) , '/', '') AS GroupIDDisplay, 'Group By ' + convert(nvarchar(10),vCancelPO.DocDate,103) As GroupIDDescription ";
                    }
                    else if (criteria.GroupBy == ListingGroupByOption.Month)
                    {
                        // Cutting style 112 to six characters gives yyyymm as the group key. The
                        // display text joins the month name and the year.
                        groupingStr = string.Format(@",convert(nvarchar(6),vCancelPO.DocDate,112) AS GroupID, 'Month' AS GroupIDName, DateName(mm,vCancelPO.DocDate) + ' '+ cast(year(vCancelPO.DocDate) as varchar(4)) AS GroupIDDisplay, 'Group By ' + DateName(mm,vCancelPO.DocDate) + ' '+ cast(year(vCancelPO.DocDate) as varchar(4)) AS GroupIDDescription ");
                    }
                    else if (criteria.GroupBy == ListingGroupByOption.Year)
                    {
                        // Cutting style 112 to four characters leaves just the year, which serves
                        // as key, display and description.
                        groupingStr = string.Format(@",convert(nvarchar(4),vCancelPO.DocDate,112) AS GroupID, 'Year' AS GroupIDName, convert(nvarchar(4),vCancelPO.DocDate,112) AS GroupIDDisplay, 'Group By ' + convert(nvarchar(4),vCancelPO.DocDate,112) AS  GroupIDDescription ");
                    }
                }

                sql1 = string.Format(sql1, sortingStr, groupingStr);

                // All three queries share one comma-joined key string as @DocKeyList, each through
                // its own parameter object.
                string s = StringHelper.IListToCommaString(docKeys);
                DataSet ds = new DataSet();
                myDBSetting.LoadDataSet(ds, "Master", sql1, false, new SqlParameter("@DocKeyList", s));
                myDBSetting.LoadDataSet(ds, "Detail", sql2, false, new SqlParameter("@DocKeyList", s));
                myDBSetting.LoadDataSet(ds, "PackageDetail", sql3, false, new SqlParameter("@DocKeyList", s));
                return ds;
            }

            /// <summary>
            /// Joins the search criteria SQL and the cancelled-status condition with " And ". It
            /// returns an empty string when neither applies, and the caller then uses "(1=1)".
            /// </summary>
            protected string GetWhereSQL(CancelPOReportingCriteria reportingCriteria, SqlCommand cmd)
            {
                string sql = "";
                string searchSql = reportingCriteria.GetSearchCriteria().BuildSQL(cmd);
                if (searchSql.Length > 0)
                {
                    sql = searchSql;
                }

                // For example, with no search SQL and the Cancelled option the result is "
                // XP.Cancelled = 'T' ". The All option adds no condition.
                if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.Cancelled)
                {
                    if (sql.Length > 0)
                    {
                        sql = sql + " And XP.Cancelled = 'T' ";
                    }
                    else
                    {
                        sql = " XP.Cancelled = 'T' ";
                    }
                }
                else if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.UnCancelled)
                {
                    if (sql.Length > 0)
                    {
                        sql = sql + " And XP.Cancelled = 'F' ";
                    }
                    else
                    {
                        sql = " XP.Cancelled = 'F' ";
                    }
                }

                return sql;

            }
        } /* CancelPOListingReportSQL */
    }
}
