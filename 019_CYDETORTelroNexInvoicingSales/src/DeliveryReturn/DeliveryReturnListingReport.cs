/*
 * Builds the data sets behind delivery-return document and listing reports and drives their
 * preview, print and export. Create picks the SQL Server subclass, whose overrides run the queries
 * that fill Master, Detail and PackageDetail tables. The base class then moves those tables into a
 * report data set, adds due dates, tax, aging, summaries and relations, and hands the set to the
 * report tool. When EnableChecking is on, preview, print and export first check access rights,
 * with extra rights for documents whose print count is above zero. The subclass also fills search
 * grids for basic and advanced searches and can keep ticked rows across searches.
 */
using System;
using System.Collections.Generic;
using System.Text;
using CYDETOR.TelroNex.SearchFilter;
using System.Data;
using CYDETOR.Data;
using System.Collections;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.Misc;
using DataConvert = CYDETOR.Data.Convert;
using SqlClient = System.Data.SqlClient;

namespace CYDETOR.TelroNex.Invoicing.Sales.DeliveryReturn
{
    /// <summary>
    /// Base for the report builder. All data loading sits in virtual methods that return null or an
    /// empty string here, so an instance only produces data through a subclass that overrides them.
    /// </summary>
    public class DeliveryReturnListingReport
	{
		/// <summary>
		/// Report type name that BatchPreview and BatchPrint pass to the report tool for the
		/// per-document layout.
		/// </summary>
		public const string DocumentStyleReportType = "Delivery Return Document";
        /// <summary>
        /// Used as the data name of the listing report set by both listing data-source methods.
        /// </summary>
        public const string ListingStyleReportType = "Delivery Return Listing";

        private DBSetting myDBSetting;
        /// <summary>
        /// Set only in Create, from a registry flag. When true, both report set builders add aging
        /// tables and relations for the debtors on the report. Instances built without going
        /// through Create keep it false.
        /// </summary>
        bool myCalculateAging = false;
        /// <summary>
        /// Obtained through GetOrCreate for the given DBSetting in the constructor. Its AccessRight
        /// drives every rights check below, and its FilterAgent adds the sales-agent condition to
        /// both searches.
        /// </summary>
        protected Authentication.UserAuthentication myUserAuthentication;

        /// <summary>
        /// When false, preview, print, export and both CheckBefore handlers skip every access-right
        /// and printed-document check. It defaults to true.
        /// </summary>
        public bool EnableChecking
        {
            get { return myEnableChecking; }
            set { myEnableChecking = value; }
        }
        private bool myEnableChecking = true;

        internal DeliveryReturnListingReport(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            myUserAuthentication = Authentication.UserAuthentication.GetOrCreate(dbSetting);
        }

        /// <summary>
        /// Only SQL Server settings produce an instance; for any other server type the setting's
        /// own not-supported exception path is taken.
        /// </summary>
        public static DeliveryReturnListingReport Create(DBSetting dbSetting)
        {
            DeliveryReturnListingReport criteria = null;
            if(dbSetting.ServerType == DBServerType.SQL)
                criteria = new DeliveryReturnListingReportSQL(dbSetting);
            else
                dbSetting.ThrowServerTypeNotSupportedException();

            // The aging flag is read once, when the object is created, so a later registry change
            // affects only instances created afterwards.
            DBRegistry reg = DBRegistry.Create(dbSetting);
            criteria.myCalculateAging = reg.GetBoolean(new TelroNex.RegistryID.Performance.CalculateAgingInInvoicingReport());
            return criteria;
        }

        /// <summary>
        /// Design-time loader; the SQL override returns Master, Detail and PackageDetail tables for
        /// a few sample documents.
        /// </summary>
        protected virtual DataSet LoadDesignReportData()
        {
            return null;
        }

        protected virtual DataSet LoadReportData(long docKey)
        {
            return null;
        }

        protected virtual DataSet LoadDocumentListingReportData(long[] docKeys, DeliveryReturnReportingCriteria criteria)
        {
            return null;
        }
        protected virtual DataSet LoadDocumentListingReportDesignerData()
        {
            return null;
        }

        /// <summary>
        /// Supplies the document number shown in access-denied messages. The SQL override returns
        /// an empty string when no row matches the key.
        /// </summary>
        protected virtual string GetDocumentNo(long docKey)
        {
            return "";
        }
        /// <summary>
        /// Fills resultDataTable for the basic search screen; this base version does nothing.
        /// </summary>
        internal virtual void DocumentListingBasicSearch(DeliveryReturnReportingCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
        }

        internal virtual void AdvanceSearch(DeliveryReturnAdvanceCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
        }

        #region Report
        /// <summary>
        /// Moves the loaded tables into a new report set and enriches them. The loader must supply
        /// Master, Detail and PackageDetail as its first three tables, in that order, because each
        /// one is taken from index 0 and then removed. With Master, Detail and PackageDetail at 0,
        /// 1 and 2, removing Master shifts Detail to 0, and so on. Each table is removed before it
        /// is added because a DataTable can belong to only one DataSet; adding a table that another
        /// set still owns throws.
        /// </summary>
        private CYDETOR.TelroNex.Report.DocumentReportDataSet PreparingReportDataSet(DataSet dsReportData)
        {
            //Report Data
            CYDETOR.TelroNex.Report.DocumentReportDataSet dsReport = new CYDETOR.TelroNex.Report.DocumentReportDataSet(myDBSetting, "Delivery Return", "Delivery Return Master", "Delivery Return Detail");
            // Master
            DataTable masterDataTable = dsReportData.Tables[0];
            dsReportData.Tables.Remove(masterDataTable);
            dsReport.Tables.Add(masterDataTable);
            // Detail
            DataTable detailDataTable = dsReportData.Tables[0];
            dsReportData.Tables.Remove(detailDataTable);
            dsReport.Tables.Add(detailDataTable);
            // PackageDetail
            DataTable packageDetailDataTable = dsReportData.Tables[0];
            dsReportData.Tables.Remove(packageDetailDataTable);
            dsReport.Tables.Add(packageDetailDataTable);
            //Added "Number Wording" columns
            Common.Currency currency = Common.Currency.Create(myDBSetting);
            // Adds number-wording columns for NetTotal and a DueDate column to the first table in
            // the report set. The loop below reads DisplayTerm, DocDate and DebtorCode from that
            // same table.
            currency.AddColumnsToFillNumberWording(dsReport.Tables[0], "NetTotal");
            dsReport.Tables[0].Columns.Add("DueDate", Type.GetType("System.DateTime"));
            ArrayList debtorCodes = new ArrayList(dsReport.Tables[0].Rows.Count);
            Common.DisplayTerm term = Common.DisplayTerm.Create(myDBSetting);
            // DueDate is derived from each row's DisplayTerm text and DocDate. Debtor codes are
            // collected with one entry per row, so a debtor on three documents appears three times
            // in the list passed to the aging calculation.
            foreach (DataRow row in dsReport.Tables[0].Rows)
            {
                row["DueDate"] = term.GetDueDate(row["DisplayTerm"].ToString(), DataConvert.ToDateTime(row["DocDate"]));
                debtorCodes.Add(row["DebtorCode"].ToString());
            }

            // The tables are looked up by name, so the loader must name them Master and Detail.
            // The tax descriptions are added before the tax summary is computed from these same
            // tables further down.
            TelroNex.Common.CommonFunction.AddTaxDescription(myDBSetting, dsReport.Tables["Master"], dsReport.Tables["Detail"]);

            // The aging tables are copied and renamed so the report set holds its own instances.
            // One relation links each master DebtorCode to the aging AccNo, and another links each
            // aging row to its detail rows by GroupDebtorCode. Every relation built in this method
            // passes createConstraints false, so no unique or foreign-key constraints are added.
            // Master rows without an aging match, and repeated debtor codes, therefore do not
            // throw.
            if (myCalculateAging)
            {
                CalculateAging agin = new CalculateAging(myDBSetting);
                agin.GetDebtorAging(debtorCodes);

                DataTable agingDataTable = agin.AgingDataTable.Copy();
                agingDataTable.TableName = "Aging";
                dsReport.Tables.Add(agingDataTable);

                DataTable reportOptionAgingDataTable = agin.ReportOptionAgingDataTable.Copy();
                reportOptionAgingDataTable.TableName = "Aging Options";
                dsReport.Tables.Add(reportOptionAgingDataTable);

                DataRelation drAging = new DataRelation("DebtorAgingRelation", dsReport.Tables["Master"].Columns["DebtorCode"], agingDataTable.Columns["AccNo"], false);
                dsReport.Relations.Add(drAging);

                DataTable agingDetailDataTable = agin.AgingDetailDataTable.Copy();
                agingDetailDataTable.TableName = "Aging Detail";
                dsReport.Tables.Add(agingDetailDataTable);

                DataRelation drMasterDetailAging = new DataRelation("AgingMasterDetailRelation", agingDataTable.Columns["AccNo"], agingDetailDataTable.Columns["GroupDebtorCode"], false);
                dsReport.Relations.Add(drMasterDetailAging);
            }

            //Relation
            DataRelation dr = new DataRelation("MasterDetailRelation", dsReport.Tables["Master"].Columns["DocKey"], dsReport.Tables["Detail"].Columns["DocKey"], false);
            dsReport.Relations.Add(dr);

            DataRelation drSub = new DataRelation("SubDetailRelation", dsReport.Tables["Detail"].Columns["DtlKey"], dsReport.Tables["PackageDetail"].Columns["ParentDtlKey"], false);
            dsReport.Relations.Add(drSub);

            //add the tax summary
            DataTable dtTaxSummary = TelroNex.Common.CommonFunction.CalculateTaxSummary(myDBSetting, dsReport.Tables["Master"], dsReport.Tables["Detail"], dsReport.Tables["PackageDetail"]);
            // The relation below needs a table named TaxSummary in the set. A TaxSummary table
            // already in the set is kept, and the computed table is added only when none is there.
            if (!dsReport.Tables.Contains("TaxSummary"))
                dsReport.Tables.Add(dtTaxSummary);

            DataRelation drTaxSummaryRelation = new DataRelation("DeliveryReturnTaxSummaryRelation", dsReport.Tables["Master"].Columns["DocKey"], dsReport.Tables["TaxSummary"].Columns["DocKey"], false);
            dsReport.Relations.Add(drTaxSummaryRelation);

            // The helper works on the assembled set, so it runs after every table and relation
            // above is in place. AddDefaultTables is the final step before the set is returned.
            SalesReportHelper helper = new SalesReportHelper(dsReport, myDBSetting);
            helper.GenerateTransferStatus("DR");

            dsReport.AddDefaultTables();

            return dsReport;
        }

        /// <summary>
        /// Designer data goes through the same document-report control call and the same
        /// preparation as real data, so a layout designed against it sees the same tables, columns
        /// and relations.
        /// </summary>
        internal object GetReportDesignerDataSource()
        {
            DataSet ds = LoadDesignReportData();
            CYDETOR.TelroNex.Invoicing.InvoicingCommonCommand.RunDocumentReportControl(myDBSetting, ds, "DR");

            return PreparingReportDataSet(ds);
        }

        /// <summary>
        /// Single-document source used by ExportByReportName. The report control call runs on the
        /// raw loaded set, before its tables are moved into the report set.
        /// </summary>
        public object GetReportDataSource(long docKey)
        {
            DataSet ds = LoadReportData(docKey);
            CYDETOR.TelroNex.Invoicing.InvoicingCommonCommand.RunDocumentReportControl(myDBSetting, ds, "DR");
            
            return PreparingReportDataSet(ds);
        }

        /// <summary>
        /// Multi-document source that BatchPreview and BatchPrint call with a null criteria. The
        /// SQL loader then adds no SortID or grouping columns, and the document-style preparation
        /// does not read them.
        /// </summary>
        public object GetReportDataSource(long[] docKeys, DeliveryReturnReportingCriteria criteria)
        {
            DataSet ds = LoadDocumentListingReportData(docKeys, criteria);
            CYDETOR.TelroNex.Invoicing.InvoicingCommonCommand.RunDocumentReportControl(myDBSetting, ds, "DR");

            return PreparingReportDataSet(ds);
        }
        #endregion

        #region Document Listing Report
        /// <summary>
        /// Builds the listing report set. Only the first two loaded tables, Master and Detail, are
        /// moved, using the same take-index-0-then-remove pattern; PackageDetail stays in the
        /// loaded set and is not part of the listing. The options row, the optional advanced
        /// criteria table, aging, the group summary and the relations are then added, in that
        /// order.
        /// </summary>
        private CYDETOR.TelroNex.Report.DocumentReportDataSet PreparingDocumentListingReportDataSet(DataSet dsReportData, long[] docKeys, DeliveryReturnReportingCriteria criteria, string dataName, DeliveryReturnAdvanceCriteria advancedCriteria)
        {
            // Report Data
            CYDETOR.TelroNex.Report.DocumentReportDataSet dsReport = new CYDETOR.TelroNex.Report.DocumentReportDataSet(myDBSetting, dataName, "Delivery Return Master", "Delivery Return Detail");
            // Master
            DataTable masterDataTable = dsReportData.Tables[0];
            dsReportData.Tables.Remove(masterDataTable);
            dsReport.Tables.Add(masterDataTable);
            // Detail
            DataTable detailDataTable = dsReportData.Tables[0];
            dsReportData.Tables.Remove(detailDataTable);
            dsReport.Tables.Add(detailDataTable);

            // One-row table that holds the criteria, so the report layout can print the chosen
            // filters, grouping, sort, date range and cancelled-document option.
            DataTable dt = new DataTable("Report Option");
            dt.Columns.Add("Criteria", typeof(string));
            dt.Columns.Add("ShowCriteria", typeof(string));
            dt.Columns.Add("GroupBy", typeof(string));
            dt.Columns.Add("SortBy", typeof(string));
            dt.Columns.Add("FromDate", typeof(DateTime));
            dt.Columns.Add("ToDate", typeof(DateTime));
            dt.Columns.Add("DocumentFilterTypeString", typeof(string));
            dt.Columns.Add("DebtorFilterTypeString", typeof(string));
            dt.Columns.Add("DebtorTypeFilterTypeString", typeof(string));
            dt.Columns.Add("SalesAgentFilterTypeString", typeof(string));
            dt.Columns.Add("CurrencyFilterTypeString", typeof(string));
            dt.Columns.Add("AreaFilterTypeString", typeof(string));
            dt.Columns.Add("SalesLocationFilterTypeString", typeof(string));
            dt.Columns.Add("CancelledStatus", typeof(string));

            // A null criteria is replaced by a default instance so every field below can be read.
            // The designer source passes its criteria argument through without checking it.
            if (criteria == null)
                criteria = new DeliveryReturnReportingCriteria();

            DataRow row = dt.NewRow();
            row["Criteria"] = criteria.ReadableText;
            row["ShowCriteria"] = criteria.IsShowCriteria ? "Yes" : "No";
            row["GroupBy"] = criteria.GroupBy;
            row["SortBy"] = criteria.SortBy;
            // Only a Between date filter takes its range from the criteria, and a missing or
            // empty-text bound widens to DateTime.MinValue or DateTime.MaxValue. For example, a
            // Between filter with From set and To empty stores From through MaxValue. Any other
            // filter type stores the full MinValue to MaxValue range.
            if (criteria.DateFilter.Type == FilterType.Between)
            {
                if (criteria.DateFilter.From == null || criteria.DateFilter.From.ToString().Length == 0)
                    row["FromDate"] = DateTime.MinValue;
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
            // Each filter stores its own filter-type text in its own column, so the layout can
            // show how each dimension was filtered.
            row["DocumentFilterTypeString"] = criteria.DocumentFilter.ToFilterTypeString();
            row["DebtorFilterTypeString"] = criteria.DebtorFilter.ToFilterTypeString();
            row["DebtorTypeFilterTypeString"] = criteria.DebtorTypeFilter.ToFilterTypeString();
            row["SalesAgentFilterTypeString"] = criteria.AgentFilter.ToFilterTypeString();
            row["CurrencyFilterTypeString"] = criteria.CurrencyFilter.ToFilterTypeString();
            row["AreaFilterTypeString"] = criteria.AreaFilter.ToFilterTypeString();
            row["SalesLocationFilterTypeString"] = criteria.SalesLocationFilter.ToFilterTypeString();
            // Maps the cancelled option to display text. Any value other than All or Cancelled,
            // including UnCancelled, shows as Show Uncancelled.
            if (criteria.IsPrintCancelled == CancelledDocumentOption.All)
            {
                row["CancelledStatus"] = "Show All";
            }
            else if (criteria.IsPrintCancelled == CancelledDocumentOption.Cancelled)
            {
                row["CancelledStatus"] = "Show Cancelled";
            }
            else
            {
                row["CancelledStatus"] = "Show Uncancelled";
            }

            dt.Rows.Add(row);
            dsReport.Tables.Add(dt);

            // The advanced search table is added only when advanced criteria are given. The public
            // listing source may pass null here, while the designer source always passes a fresh
            // instance.
            if (advancedCriteria != null)
                dsReport.Tables.Add(advancedCriteria.BuildSearchCriteriaTable());

            // Debtor codes are gathered for the aging step below, with one entry per master row.
            ArrayList debtorCodes = new ArrayList(dsReport.Tables[0].Rows.Count);
            foreach (DataRow masterRow in dsReport.Tables[0].Rows)
            {
                debtorCodes.Add(masterRow["DebtorCode"].ToString());
            }

            // Adds the same aging tables, with the same names and relations, as
            // PreparingReportDataSet does.
            if (myCalculateAging)
            {
                CalculateAging agin = new CalculateAging(myDBSetting);
                agin.GetDebtorAging(debtorCodes);

                DataTable agingDataTable = agin.AgingDataTable.Copy();
                agingDataTable.TableName = "Aging";
                dsReport.Tables.Add(agingDataTable);

                DataTable reportOptionAgingDataTable = agin.ReportOptionAgingDataTable.Copy();
                reportOptionAgingDataTable.TableName = "Aging Options";
                dsReport.Tables.Add(reportOptionAgingDataTable);

                DataRelation drAging = new DataRelation("DebtorAgingRelation", dsReport.Tables["Master"].Columns["DebtorCode"], agingDataTable.Columns["AccNo"], false);
                dsReport.Relations.Add(drAging);

                DataTable agingDetailDataTable = agin.AgingDetailDataTable.Copy();
                agingDetailDataTable.TableName = "Aging Detail";
                dsReport.Tables.Add(agingDetailDataTable);

                DataRelation drMasterDetailAging = new DataRelation("AgingMasterDetailRelation", agingDataTable.Columns["AccNo"], agingDetailDataTable.Columns["GroupDebtorCode"], false);
                dsReport.Relations.Add(drMasterDetailAging);
            }

            // GenerateSummary1 receives the keys and the group-by text stored in the options row.
            // It must run before the relation below, which looks up the Item Code Analysis by
            // Group ID table by name. That relation also needs a GroupID column in Master, which
            // comes from the grouping columns the SQL loader adds.
            SalesReportHelper helper = new SalesReportHelper(dsReport, myDBSetting);
            helper.GenerateSummary1(docKeys, "DR", dt.Rows[0]["GroupBy"].ToString());

            DataRelation drItem = new DataRelation("MasterItemDetailRelation", dsReport.Tables["Master"].Columns["GroupID"], dsReport.Tables["Item Code Analysis by Group ID"].Columns["GroupID"], false);
            dsReport.Relations.Add(drItem);

            // Relation
            DataRelation drMasterDetail = new DataRelation("MasterDetailRelation", dsReport.Tables["Master"].Columns["DocKey"], dsReport.Tables["Detail"].Columns["DocKey"], false);
            dsReport.Relations.Add(drMasterDetail);

            dsReport.AddDefaultTables();

            return dsReport;
        }

        /// <summary>
        /// Public listing source. Defaults replace a null criteria before loading because the SQL
        /// loader builds the SortID and grouping columns only from a non-null criteria. The
        /// preparation step then reads that same instance.
        /// </summary>
        public object GetDocumentListingReportDataSource(long[] docKeys, DeliveryReturnReportingCriteria criteria, DeliveryReturnAdvanceCriteria advancedCriteria)
        {
            if (criteria == null)
                criteria = new DeliveryReturnReportingCriteria();
            DataSet ds = LoadDocumentListingReportData(docKeys, criteria);

            return PreparingDocumentListingReportDataSet(ds, docKeys, criteria, ListingStyleReportType, advancedCriteria);
        }

        /// <summary>
        /// Designer listing source. The DocKeys are read from the Master table before preparation,
        /// because preparation removes Master from ds. A fresh advanced criteria is passed, so the
        /// designer set always includes the advanced search criteria table.
        /// </summary>
        internal object GetDocumentListingReportDesignerDataSource(DeliveryReturnReportingCriteria criteria)
        {
            DataSet ds = LoadDocumentListingReportDesignerData();

            List<long> docKeys = new List<long>();
            foreach (DataRow row in ds.Tables["Master"].Rows)
            {
                docKeys.Add(DataConvert.ToInt64(row["DocKey"]));
            }

            return PreparingDocumentListingReportDataSet(ds, docKeys.ToArray(), criteria, ListingStyleReportType, new DeliveryReturnAdvanceCriteria(myDBSetting));
        }
        #endregion

        #region Report Export and Printing
        /// <summary>
        /// Loads the saved delivery-return report options. Any failure while loading or casting the
        /// stored object is swallowed, and a default BasicReportOption is returned instead, so
        /// callers never get null.
        /// </summary>
        public BasicReportOption GetBasicReportOption()
        {
            BasicReportOption option = null;
            try
            {
                option = (BasicReportOption)PersistenceUtil.LoadUserSetting("DeliveryReturnReportOption.setting");
            }
            catch { }

            if (option == null)
                option = new BasicReportOption();

            return option;
        }

        /// <summary>
        /// Exports one document with a named layout. With checking on, the user needs the export
        /// right. When the printed-document policy is enabled and the document's print count is
        /// above zero, a printed-export right is also checked, with the document number in the
        /// message. A failed check returns quietly without exporting.
        /// </summary>
        public void ExportByReportName(long docKey, string fileName, Report.ExportFormat exportFormat, string reportName)
        {
            if (myEnableChecking)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_DR_DOC_REPORT_EXPORT", true))
                    return;
                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                {
                    if (Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "DR", docKey) > 0)
                    {
                        string docNo = GetDocumentNo(docKey);
                        if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_DR_PRINTED_EXPORT", Localizer.GetString(InvoicingStringId.StatementNoPreviewRight, docNo)))
                            return;
                    }
                }
            }

            // The data source is built here, after the checks, so nothing is loaded for a user who
            // fails them. The report info carries the localized title and the DR document type.
            Report.ReportInfo info = new Report.ReportInfo(Localizer.GetString(DeliveryReturnString.DeliveryReturn, ""), "", "", "");
            info.DocType = "DR";
            Report.ReportTool.ExportReportByName(reportName, this.GetReportDataSource(docKey), myDBSetting, GetBasicReportOption(), info, fileName, exportFormat);
        }

        /// <summary>
        /// Resolves a document number to its DocKey and delegates to the keyed overload. When no
        /// row matches, nothing happens; when several rows match, only the first is used.
        /// </summary>
        public void ExportByReportName(string docNo, string fileName, TelroNex.Report.ExportFormat exportFormat, string reportName)
        {
            DataTable docKeyDataTable = myDBSetting.GetDataTable("SELECT DocKey FROM DR WHERE DocNo = ?", false, docNo);
            if (docKeyDataTable != null && docKeyDataTable.Rows.Count > 0)
            {
                ExportByReportName(DataConvert.ToInt64(docKeyDataTable.Rows[0][0]), fileName, exportFormat, reportName);
            }
        }

        /// <summary>
        /// Handler that BatchPreview attaches to the report info's print check event. It walks the
        /// keys stored in Tag and returns false at the first document that has been printed before
        /// and for which the user lacks the printed-print right. It returns true when checking is
        /// off, Tag is null, the policy is disabled, or every document passes.
        /// </summary>
        private bool CheckBeforePrint(Report.ReportInfo reportInfo)
        {
            if (myEnableChecking && reportInfo.Tag != null && SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                foreach (long docKey in reportInfo.Tag as long[])
                {
                    if (Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "DR", docKey) > 0)
                    {
                        string docNo = GetDocumentNo(docKey);
                        if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_DR_PRINTED_PRINT", null, Localizer.GetString(InvoicingStringId.StatementNoPrintRight, docNo)))
                            return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Export counterpart of CheckBeforePrint, with the same loop and the same early false. It
        /// checks the printed-export right and uses the no-export message instead.
        /// </summary>
        private bool CheckBeforeExport(Report.ReportInfo reportInfo)
        {
            if (myEnableChecking && reportInfo.Tag != null && SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                foreach (long docKey in reportInfo.Tag as long[])
                {
                    if (Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "DR", docKey) > 0)
                    {
                        string docNo = GetDocumentNo(docKey);
                        if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_DR_PRINTED_EXPORT", null, Localizer.GetString(InvoicingStringId.StatementNoExportRight, docNo)))
                            return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Previews several documents as one report. The upfront checks mirror ExportByReportName
        /// but use the preview rights and loop over every key. The first document that fails a
        /// check ends the call without showing anything.
        /// </summary>
        public void BatchPreview(long[] docKeys, bool useDefaultReport, bool showModal)
        {
            if (myEnableChecking)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_DR_DOC_REPORT_PREVIEW", true))
                    return;
                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                {
                    foreach (long docKey in docKeys)
                    {
                        if (Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "DR", docKey) > 0)
                        {
                            string docNo = GetDocumentNo(docKey);
                            if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_DR_PRINTED_PREVIEW", Localizer.GetString(InvoicingStringId.StatementNoPreviewRight, docNo)))
                                return;
                        }
                    }
                }
            }

            // Data is loaded only after every upfront check has passed. The null criteria keeps
            // the loader from adding listing sort and grouping columns.
            object dataSource = this.GetReportDataSource(docKeys, null as DeliveryReturnReportingCriteria);

            Report.ReportInfo info = new Report.ReportInfo(Localizer.GetString(DeliveryReturnString.BatchPrintDeliveryReturn), "INV_SALES_DR_DOC_REPORT_PRINT", "INV_SALES_DR_DOC_REPORT_EXPORT", "");
            info.UpdatePrintCountTableName = "DR";
            // Tag must hold the same long[] of keys, because CheckBeforePrint and
            // CheckBeforeExport cast Tag back to long[] and recheck each document against the
            // printed-document rights.
            info.Tag = docKeys;
            info.CheckBeforePrintEvent += new CYDETOR.TelroNex.Report.CheckBeforeEventHandler(CheckBeforePrint);
            info.CheckBeforeExportEvent += new CYDETOR.TelroNex.Report.CheckBeforeEventHandler(CheckBeforeExport);
            Report.ReportTool.PreviewReport(DocumentStyleReportType, dataSource, myDBSetting, useDefaultReport, showModal, GetBasicReportOption(), info);
        }

        public void BatchPreview(string[] docNos, bool useDefaultReport, bool showModal)
        {
			// Resolves all document numbers with one query through List2. Numbers that match no
			// row are dropped, and no preview opens when nothing matches. The keys come in the
			// query's row order, which the SQL does not tie to the order of the input.
			DataTable docKeyDataTable = myDBSetting.GetDataTable("SELECT DocKey FROM DR WHERE DocNo IN (SELECT * FROM List2(?))", false, StringHelper.ToList2String(docNos));

			if (docKeyDataTable != null && docKeyDataTable.Rows.Count > 0)
			{
				long[] docKeys = new long[docKeyDataTable.Rows.Count];
				for (int i = 0; i < docKeyDataTable.Rows.Count; i++)
				{
					docKeys[i] = DataConvert.ToInt64(docKeyDataTable.Rows[i][0]);
				}

				this.BatchPreview(docKeys, useDefaultReport, showModal);
			}
        }

        /// <summary>
        /// Prints directly, without a preview. The checks run only when checking is on and both the
        /// access-right object and the general policy are non-null; if either is null, printing
        /// goes ahead with no checks. Unlike BatchPreview, this method sets no Tag or check
        /// handlers on the report info.
        /// </summary>
        public void BatchPrint(long[] docKeys, bool useDefaultReport)
        {
            if (myEnableChecking && myUserAuthentication.AccessRight != null && SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy != null)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_DR_DOC_REPORT_PRINT", true))
                    return;
                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                {
                    foreach (long docKey in docKeys)
                    {
                        if (Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "DR", docKey) > 0)
                        {
                            string docNo = GetDocumentNo(docKey);
                            if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_DR_PRINTED_PRINT", Localizer.GetString(InvoicingStringId.StatementNoPrintRight, docNo)))
                                return;
                        }
                    }
                }
            }

            object dataSource = this.GetReportDataSource(docKeys, null as DeliveryReturnReportingCriteria);

            Report.ReportInfo info = new Report.ReportInfo(Localizer.GetString(DeliveryReturnString.BatchPrintDeliveryReturn), "INV_SALES_DR_DOC_REPORT_PRINT", "INV_SALES_DR_DOC_REPORT_EXPORT", "");
            info.UpdatePrintCountTableName = "DR";
            Report.ReportTool.PrintReport(DocumentStyleReportType, dataSource, myDBSetting, useDefaultReport, GetBasicReportOption(), info);
        }

        public void BatchPrint(string[] docNos, bool useDefaultReport)
        {
            // Uses the same number-to-key resolution as the string overload of BatchPreview, then
            // calls the keyed BatchPrint.
            DataTable docKeyDataTable = myDBSetting.GetDataTable("SELECT DocKey FROM DR WHERE DocNo IN (SELECT * FROM List2(?))", false, StringHelper.ToList2String(docNos));
			if (docKeyDataTable != null && docKeyDataTable.Rows.Count > 0)
			{
				long[] docKeys = new long[docKeyDataTable.Rows.Count];
				for (int i = 0; i < docKeyDataTable.Rows.Count; i++)
				{
					docKeys[i] = DataConvert.ToInt64(docKeyDataTable.Rows[i][0]);
				}

				this.BatchPrint(docKeys, useDefaultReport);
			}
        }
        #endregion

        #region SQL
        /// <summary>
        /// SQL Server implementation of the loaders and searches. Every loader fills tables named
        /// Master, Detail and PackageDetail in that order, which the base preparation methods
        /// depend on. Detail and package queries keep only rows with PrintOut = 'T'.
        /// </summary>
        public class DeliveryReturnListingReportSQL : DeliveryReturnListingReport
        {
            internal DeliveryReturnListingReportSQL(DBSetting dbSetting) : base(dbSetting) { }

            #region Design
            /// <summary>
            /// Sample data for the document designer: the first five documents by DocKey, with
            /// detail and package rows limited to those same five.
            /// </summary>
            protected override DataSet LoadDesignReportData()
            {
                string sqlMaster = "SELECT TOP 5 * FROM vDeliveryReturn ORDER BY DOCKEY";
                // Detail rows are left-joined to ItemPrice on debtor, item and UOM to get the
                // customer item code and Ref, and to DRDTL to get TaxableAmt. Lines with no match
                // still appear, with nulls in those columns. The SG_ columns repeat Location,
                // ProjNo, DeptNo, BatchNo and FromDocNo under second names.
                string sqlDetail = " SELECT A.*, C.SuppCustItemCode as CustomerItemCode, C.Ref, " +
                                   " A.Location AS SG_Location, A.ProjNo AS SG_ProjNo, A.DeptNo AS SG_DeptNo, " +
                                   " A.BatchNo AS SG_BatchNo, A.FromDocNo AS SG_FromDocNo, D.TaxableAmt FROM " +
                                   " vDeliveryReturnDetail A INNER JOIN vDeliveryReturn B " +
                                   " ON A.DocKey = B.DocKey Left Outer Join ItemPrice C " +
                                   " ON (B.DebtorCode = C.AccNo AND A.ItemCode = C.ItemCode AND A.UOM = C.UOM) " +
                                   " Left Outer Join DRDTL D ON A.DtlKey = D.DtlKey" +
                                   " WHERE (A.DocKey In (SELECT TOP 5 DocKey FROM vDeliveryReturn ORDER BY DOCKEY)) And A.PrintOut = 'T' ORDER BY A.DocKey, A.Seq";
                string sqlPackageDetail = " SELECT A.* FROM vDeliveryReturnSubDetail A " +
                                          " WHERE (A.DocKey In (SELECT TOP 5 DocKey FROM vDeliveryReturn ORDER BY DOCKEY)) And A.PrintOut = 'T' ORDER BY A.DocKey, A.Seq";

                DataSet ds = new DataSet();
                myDBSetting.LoadDataSet(ds, "Master", sqlMaster, false);
                myDBSetting.LoadDataSet(ds, "Detail", sqlDetail, false);
                myDBSetting.LoadDataSet(ds, "PackageDetail", sqlPackageDetail, false);
                return ds;
            }
            #endregion

            #region Export & Preview
            protected override DataSet LoadReportData(long docKey)
            {
                string sqlMaster = "SELECT * FROM vDeliveryReturn WHERE DocKey=@DocKey";
                string sqlDetail = " SELECT A.*, C.SuppCustItemCode as CustomerItemCode, C.Ref, " +
                                   " A.Location AS SG_Location, A.ProjNo AS SG_ProjNo, A.DeptNo AS SG_DeptNo, " +
                                   " A.BatchNo AS SG_BatchNo, A.FromDocNo AS SG_FromDocNo, D.TaxableAmt FROM " +
                                   " vDeliveryReturnDetail A INNER JOIN vDeliveryReturn B " +
                                   " ON A.DocKey = B.DocKey Left Outer Join ItemPrice C " +
                                   " ON (B.DebtorCode = C.AccNo AND A.ItemCode = C.ItemCode AND A.UOM = C.UOM) " +
                                   " Left Outer Join DRDTL D ON A.DtlKey = D.DtlKey" +
                                   " WHERE (A.DocKey = @DocKey) And A.PrintOut = 'T' ORDER BY A.Seq";
                string sqlPackageDetail = " SELECT A.* FROM vDeliveryReturnSubDetail A " +
                                          " WHERE (A.DocKey = @DocKey) And A.PrintOut = 'T' ORDER BY A.Seq";

                DataSet ds = new DataSet();
                myDBSetting.LoadDataSet(ds, "Master", sqlMaster, false, new SqlClient.SqlParameter("@DocKey", docKey));
                myDBSetting.LoadDataSet(ds, "Detail", sqlDetail, false, new SqlClient.SqlParameter("@DocKey", docKey));
                myDBSetting.LoadDataSet(ds, "PackageDetail", sqlPackageDetail, false, new SqlClient.SqlParameter("@DocKey", docKey));
                return ds;
            }
            #endregion

            #region Report Designer
            /// <summary>
            /// Listing designer sample of up to 100 documents. The master query gets a date SortID
            /// and debtor-code grouping columns, so the listing preparation finds the GroupID
            /// column that its item-analysis relation uses.
            /// </summary>
            protected override DataSet LoadDocumentListingReportDesignerData()
            {
                string sqlMaster = "SELECT TOP 100 * {0} {1} FROM vDeliveryReturn";
                string sqlDetail = " SELECT A.*, C.SuppCustItemCode as CustomerItemCode, C.Ref " +
                                   " FROM " +
                                   " vDeliveryReturnDetail A INNER JOIN vDeliveryReturn B " +
                                   " ON A.DocKey = B.DocKey Left Outer Join ItemPrice C " +
                                   " ON (B.DebtorCode = C.AccNo AND A.ItemCode = C.ItemCode AND A.UOM = C.UOM) " +
                                   " WHERE A.DocKey IN (SELECT TOP 100 DocKey FROM vDeliveryReturn) And A.PrintOut = 'T' ORDER BY A.DocKey, A.Seq";
                string sqlPackageDetail = "SELECT * FROM vDeliveryReturnSubDetail WHERE DocKey IN (SELECT TOP 100 DocKey FROM vDeliveryReturn) AND PrintOut = 'T' ORDER BY DocKey, Seq";

                // Style 112 renders DocDate as yyyymmdd text, which sorts in date order as a plain
                // string.
                string extraColumn = ",convert(nvarchar(10),vDeliveryReturn.DocDate,112) AS SortID ";
                string extraJoinClause = ",vDeliveryReturn.DebtorCode AS GroupID, 'Debtor Code' AS GroupIDName, vDeliveryReturn.DebtorCode AS GroupIDDisplay, vDeliveryReturn.DebtorName AS GroupIDDescription ";

                sqlMaster = string.Format(sqlMaster, extraColumn, extraJoinClause);

                DataSet ds = new DataSet();
                myDBSetting.LoadDataSet(ds, "Master", sqlMaster, false);
                myDBSetting.LoadDataSet(ds, "Detail", sqlDetail, false);
                myDBSetting.LoadDataSet(ds, "PackageDetail", sqlPackageDetail, false);
                return ds;
            }
            #endregion

            #region Document Listing Report
            protected override DataSet LoadDocumentListingReportData(long[] docKeys, DeliveryReturnReportingCriteria criteria)
            {
                string sqlMaster = "SELECT * {0} {1} FROM vDeliveryReturn WHERE DocKey IN (SELECT * FROM LIST(@DocKeyList))";
                string sqlDetail = " SELECT A.*, C.SuppCustItemCode as CustomerItemCode, C.Ref, " +
                                   " A.Location AS SG_Location, A.ProjNo AS SG_ProjNo, A.DeptNo AS SG_DeptNo, " +
                                   " A.BatchNo AS SG_BatchNo, A.FromDocNo AS SG_FromDocNo " +
                                   " FROM " +
                                   " vDeliveryReturnDetail A INNER JOIN vDeliveryReturn B " +
                                   " ON A.DocKey = B.DocKey Left Outer Join ItemPrice C " +
                                   " ON (B.DebtorCode = C.AccNo AND A.ItemCode = C.ItemCode AND A.UOM = C.UOM) " +
                                   " WHERE A.DocKey IN (SELECT * FROM LIST(@DocKeyList)) And A.PrintOut = 'T' ORDER BY A.DocKey, A.Seq";
                string sqlPackageDetail = "SELECT * FROM vDeliveryReturnSubDetail WHERE DocKey IN (SELECT * FROM LIST(@DocKeyList)) AND PrintOut = 'T' ORDER BY Seq";

                string extraColumn = "";
                string extraJoinClause = "";

                // With a null criteria both placeholders stay empty, so Master then has no SortID
                // or grouping columns. A SortBy other than DocNo or Date also leaves SortID out,
                // and a GroupBy outside the options below leaves the grouping columns out.
                if (criteria != null)
                {
                    if (criteria.SortBy == ListingSortByOption.DocNo)
                        extraColumn = ",vDeliveryReturn.DocNo AS SortID";
                    else if (criteria.SortBy == ListingSortByOption.Date)
                        extraColumn = ",convert(nvarchar(10),vDeliveryReturn.DocDate,112) AS SortID ";

                    // NoGroup still emits the four columns, all as empty strings, so every row
                    // shares the GroupID ''. The date options derive text from DocDate with SQL
                    // Server convert styles. Date uses style 23 (yyyy-mm-dd) with dashes turned
                    // into slashes for GroupID, and style 103 (dd/mm/yyyy) with the slashes
                    // removed, giving ddmmyyyy, for display. Month keeps the first six characters
                    // of style 112, yyyymm, and displays month name plus year. Year keeps the
                    // first four characters, yyyy.
                    if (criteria.GroupBy == ListingGroupByOption.NoGroup)
                        extraJoinClause = ",'' AS GroupID, '' AS GroupIDName, '' AS GroupIDDisplay, '' AS GroupIDDescription ";
                    else if (criteria.GroupBy == ListingGroupByOption.DebtorCode)
                        extraJoinClause = ",vDeliveryReturn.DebtorCode AS GroupID, 'Debtor Code' AS GroupIDName, vDeliveryReturn.DebtorCode AS GroupIDDisplay, vDeliveryReturn.DebtorName AS GroupIDDescription ";
                    else if (criteria.GroupBy == ListingGroupByOption.DebtorType)
                        extraJoinClause = ",vDeliveryReturn.DebtorType AS GroupID, 'Debtor Type' AS GroupIDName, vDeliveryReturn.DebtorType AS GroupIDDisplay, vDeliveryReturn.DebtorTypeDescription AS GroupIDDescription ";
                    else if (criteria.GroupBy == ListingGroupByOption.Agent)
                        extraJoinClause = ",vDeliveryReturn.SalesAgent AS GroupID, 'Sales Agent' AS GroupIDName, vDeliveryReturn.SalesAgent AS GroupIDDisplay, vDeliveryReturn.SalesAgentDescription AS GroupIDDescription ";
                    else if (criteria.GroupBy == ListingGroupByOption.Currency)
                        extraJoinClause = ",vDeliveryReturn.CurrencyCode AS GroupID, 'Currency Code' AS GroupIDName, vDeliveryReturn.CurrencyCode AS GroupIDDisplay, vDeliveryReturn.CurrencyWord AS GroupIDDescription ";
                    else if (criteria.GroupBy == ListingGroupByOption.Area)
                        extraJoinClause = ",vDeliveryReturn.DebtorAreaCode AS GroupID, 'Area Code' AS GroupIDName, vDeliveryReturn.DebtorAreaCode AS GroupIDDisplay, vDeliveryReturn.DebtorAreaDescription AS GroupIDDescription ";
                    else if (criteria.GroupBy == ListingGroupByOption.SalesLocation)
                        extraJoinClause = ",vDeliveryReturn.SalesLocation AS GroupID, 'Sales Location' AS GroupIDName, vDeliveryReturn.SalesLocation AS GroupIDDisplay, vDeliveryReturn.SalesLocation AS GroupIDDescription ";
                    else if (criteria.GroupBy == ListingGroupByOption.Date)
                        extraJoinClause = ",replace(convert(nvarchar(10),vDeliveryReturn.DocDate,23),'-','/') AS GroupID, 'Date' AS GroupIDName, replace(convert(nvarchar(10),vDeliveryReturn.DocDate,103) , '/', '') AS GroupIDDisplay, 'Group By ' + convert(nvarchar(10),vDeliveryReturn.DocDate,103) As GroupIDDescription ";
                    else if (criteria.GroupBy == ListingGroupByOption.Month)
                        extraJoinClause = ",convert(nvarchar(6),vDeliveryReturn.DocDate,112) AS GroupID, 'Month' AS GroupIDName, DateName(mm,vDeliveryReturn.DocDate) + ' '+ cast(year(vDeliveryReturn.DocDate) as varchar(4)) AS GroupIDDisplay, 'Group By ' + DateName(mm,vDeliveryReturn.DocDate) + ' '+ cast(year(vDeliveryReturn.DocDate) as varchar(4)) AS GroupIDDescription ";
                    else if (criteria.GroupBy == ListingGroupByOption.Year)
                        extraJoinClause = ",convert(nvarchar(4),vDeliveryReturn.DocDate,112) AS GroupID, 'Year' AS GroupIDName, convert(nvarchar(4),vDeliveryReturn.DocDate,112) AS GroupIDDisplay, 'Group By ' + convert(nvarchar(4),vDeliveryReturn.DocDate,112) AS GroupIDDescription ";
                }

                sqlMaster = string.Format(sqlMaster, extraColumn, extraJoinClause);

                // The same comma-separated key text is bound to all three queries.
                string sqlIDList = CYDETOR.Misc.StringHelper.IListToCommaString(docKeys);

                DataSet ds = new DataSet();
                myDBSetting.LoadDataSet(ds, "Master", sqlMaster, false, new SqlClient.SqlParameter("@DocKeyList", sqlIDList));
                myDBSetting.LoadDataSet(ds, "Detail", sqlDetail, false, new SqlClient.SqlParameter("@DocKeyList", sqlIDList));
                myDBSetting.LoadDataSet(ds, "PackageDetail", sqlPackageDetail, false, new SqlClient.SqlParameter("@DocKeyList", sqlIDList));

                return ds;
            }

            /// <summary>
            /// Fills the grid for the basic search. A debtor-type or area filter sets useDebtor,
            /// which is passed to the SQL builder. The criteria, agent and user filters are then
            /// appended as WHERE conditions.
            /// </summary>
            internal override void DocumentListingBasicSearch(DeliveryReturnReportingCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
            {
                bool useDebtor = false;
                if (criteria.DebtorTypeFilter.Type != FilterType.All
                || criteria.AreaFilter.Type != FilterType.All)
                    useDebtor = true;

                string sql = DeliveryReturnCommand.Create(myDBSetting).BuildSalesSQLFromCommaSeparatedString(columnName, useDebtor);

                SqlClient.SqlConnection conn = new SqlClient.SqlConnection(myDBSetting.ConnectionString);
                try
                {
                    SqlClient.SqlCommand cmd = new SqlClient.SqlCommand();
                    cmd.Connection = conn;

                    // GetWhereSQL receives cmd so that any parameters its criteria create end up
                    // on the same command that runs the query.
                    string searchSQL = this.GetWhereSQL(criteria, cmd);

                    // With no criteria, the always-true (1=1) keeps a WHERE clause in place, so
                    // the agent and user filters can be appended with AND in every case.
                    if (searchSQL == string.Empty)
                        sql += " Where (1=1)";
                    else
                        sql += string.Format(" WHERE {0}", searchSQL);

                    string filterAgentSQL = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd, "DR.SalesAgent");
                    if (filterAgentSQL != string.Empty)
                        sql = sql + " AND " + filterAgentSQL;

                    string extraSQL = CYDETOR.TelroNex.SQLHelper.BuildFilteredByUserSQL(myDBSetting, "DR");
                    if (extraSQL.Length > 0)
                        sql += " AND " + extraSQL;

                    cmd.CommandText = sql;
                    SqlClient.SqlDataAdapter adapter = new SqlClient.SqlDataAdapter(cmd);

                    // When results are kept, the DocKeys of ticked rows are remembered before the
                    // fill so they can be ticked again afterwards. Without KeepSearchResult the
                    // table is emptied first. An empty checkEditColumnName or an empty table skips
                    // the remembering.
                    long[] oldDocKeys = null;
                    if (!criteria.KeepSearchResult)
                        resultDataTable.Clear();
                    else if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
                    {
                        DataRow[] oldCheckedRows = resultDataTable.Select(String.Format("{0} = true", checkEditColumnName));
                        oldDocKeys = new long[oldCheckedRows.Length];
                        for (int i = 0; i < oldCheckedRows.Length; i++)
                        {
                            oldDocKeys[i] = DataConvert.ToInt64(oldCheckedRows[i]["DocKey"]);
                        }
                    }

                    conn.Open();
                    adapter.Fill(resultDataTable);

                    // A DocKey primary key is set after the first fill if the table has none.
                    // Rows.Find needs that key, and on later fills DataAdapter.Fill uses it to
                    // refresh matching rows instead of adding duplicates. For example, kept rows
                    // 10 and 12 with 10 ticked, plus new results 10 and 15, leave the table with
                    // 10, 12 and 15, and 10 is ticked again.
                    if (resultDataTable.PrimaryKey.Length == 0)
                        resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };
                    // Only the DocNo and Date sorts change the default view; any other SortBy
                    // value leaves its current sort in place.
                    if (criteria.SortBy == ListingSortByOption.DocNo)
                        resultDataTable.DefaultView.Sort = "DocNo";
                    else if (criteria.SortBy == ListingSortByOption.Date)
                        resultDataTable.DefaultView.Sort = "DocDate";

                    if (oldDocKeys != null)
                    {
                        foreach (long docKey in oldDocKeys)
                        {
                            DataRow row = resultDataTable.Rows.Find(docKey);
                            if (row != null)
                                row[checkEditColumnName] = true;
                        }
                    }
                }
                catch (SqlClient.SqlException ex)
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
            /// Advanced search over the same column list, without the debtor flag. The criteria's
            /// SQL runs inside a DocKey IN subquery that joins DR to Debtor, Area and DRDTL, so
            /// conditions on debtor, area or detail-line fields can match. The IN test does not
            /// itself multiply outer rows. With no criteria, the subquery returns every DR key.
            /// </summary>
            internal override void AdvanceSearch(DeliveryReturnAdvanceCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
            {
                string sql = DeliveryReturnCommand.Create(myDBSetting).BuildSalesSQLFromCommaSeparatedString(columnName, false);

                SqlClient.SqlConnection conn = new SqlClient.SqlConnection(myDBSetting.ConnectionString);
                try
                {
                    SqlClient.SqlCommand cmd = new SqlClient.SqlCommand();
                    cmd.Connection = conn;

                    string sentence = criteria.BuildSQL(cmd);
                    string filterAgentSQL = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd, "DR.SalesAgent");
                    if (sentence != string.Empty)
                        sql += string.Format(" WHERE DR.dockey in " +
                                             " ( Select A.DocKey From DR A " +
                                             " LEFT OUTER JOIN Debtor ON (A.DebtorCode=Debtor.AccNo) " +
                                             " LEFT OUTER JOIN Area ON (Debtor.AreaCode=Area.AreaCode) " +
                                             " LEFT OUTER JOIN DRDTL B ON (A.DocKey = B.DocKey) " +
                                             " WHERE {1} )", columnName, sentence);
                    else
                        sql += string.Format(" WHERE DR.dockey in " +
                                             " ( Select A.DocKey From DR A " +
                                             " LEFT OUTER JOIN Debtor ON (A.DebtorCode=Debtor.AccNo) " +
                                             " LEFT OUTER JOIN Area ON (Debtor.AreaCode=Area.AreaCode) " +
                                             " LEFT OUTER JOIN DRDTL B ON (A.DocKey = B.DocKey) " +
                                             " )", columnName);

                    // A WHERE clause always exists at this point, so the agent and user filters
                    // are appended with AND.
                    if (filterAgentSQL != string.Empty)
                        sql = sql + " AND " + filterAgentSQL;

                    string extraSQL = CYDETOR.TelroNex.SQLHelper.BuildFilteredByUserSQL(myDBSetting, "DR");
                    if (extraSQL.Length > 0)
                        sql += " AND " + extraSQL;

                    cmd.CommandText = sql;
                    SqlClient.SqlDataAdapter adapter = new SqlClient.SqlDataAdapter(cmd);

                    // Keeps and re-ticks checked rows in the same way as the basic search. Unlike
                    // the basic search, this method applies no default-view sort afterwards.
                    long[] oldDocKeys = null;
                    if (!criteria.KeepSearchResult)
                        resultDataTable.Clear();
                    else if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
                    {
                        DataRow[] oldCheckedRows = resultDataTable.Select(String.Format("{0} = true", checkEditColumnName));
                        oldDocKeys = new long[oldCheckedRows.Length];
                        for (int i = 0; i < oldCheckedRows.Length; i++)
                        {
                            oldDocKeys[i] = DataConvert.ToInt64(oldCheckedRows[i]["DocKey"]);
                        }
                    }

                    conn.Open();
                    adapter.Fill(resultDataTable);

                    if (resultDataTable.PrimaryKey.Length == 0)
                        resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };

                    if (oldDocKeys != null)
                    {
                        foreach (long docKey in oldDocKeys)
                        {
                            DataRow row = resultDataTable.Rows.Find(docKey);
                            if (row != null)
                                row[checkEditColumnName] = true;
                        }
                    }
                }
                catch (SqlClient.SqlException ex)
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
            /// Returns an empty string when no DR row has this key, so the access messages still
            /// get a value to format.
            /// </summary>
            protected override string GetDocumentNo(long docKey)
            {
                object docNo = myDBSetting.ExecuteScalar("SELECT DocNo FROM DR WHERE DocKey=?", docKey);
                if (docNo == null)
                    return "";
                else
                    return docNo.ToString();
            }

            /// <summary>
            /// Combines the criteria's own SQL with the cancelled-document option. Cancelled adds
            /// DR.Cancelled = 'T', UnCancelled adds 'F', and any other option adds nothing. For
            /// example, criteria text X with Cancelled gives X followed by And DR.Cancelled = 'T'.
            /// Empty criteria with UnCancelled gives just the 'F' condition. Empty criteria with
            /// All returns an empty string, which the basic search turns into (1=1).
            /// </summary>
            protected string GetWhereSQL(DeliveryReturnReportingCriteria reportingCriteria, SqlClient.SqlCommand cmd)
            {
                string sentence = "";
                string filterSec = reportingCriteria.GetSearchCriteria().BuildSQL(cmd);
                if (filterSec.Length > 0)
                    sentence = filterSec;
                if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.Cancelled)
                {
                    if (sentence.Length > 0)
                        sentence += " And DR.Cancelled = 'T' ";
                    else
                        sentence = " DR.Cancelled = 'T' ";
                }
                else if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.UnCancelled)
                {
                    if (sentence.Length > 0)
                        sentence += " And DR.Cancelled = 'F' ";
                    else
                        sentence = " DR.Cancelled = 'F' ";
                }

                return sentence;
            }
        }
        #endregion
	}
}
