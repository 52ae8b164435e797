/*
 * Builds the data behind delivery order reports and searches. Create picks the SQL Server
 * subclass, whose loaders read master, detail and package-detail rows from the delivery order
 * views. The base class then reshapes those rows into a DocumentReportDataSet with computed
 * columns, optional debtor aging tables, a tax summary and the relations a report layout
 * navigates. The preview, print and export entry points first check the user's access rights, with
 * a second check for documents whose print count is above zero, and then hand the dataset to
 * ReportTool. The SQL subclass also fills caller-owned search tables, keeping previously ticked
 * rows ticked when results are kept. Create is the path that also reads the aging setting from the
 * registry; instances built straight from the constructor never calculate aging.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using CYDETOR.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.RegistryID.Performance;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing.Sales.DeliveryOrder
{
    /// <summary>
    /// Base class holds the shared dataset shaping and the permission flow. Data access lives in
    /// the virtual loaders, which the nested SQL subclass overrides.
    /// </summary>
    public class DeliveryOrderListingReport
    {
        /// <summary>
        /// Report type name passed to ReportTool for the per-document layout by BatchPreview and
        /// BatchPrint.
        /// </summary>
        public const string DocumentStyleReportType = "Delivery Order Document";
        /// <summary>
        /// Report type name for the listing layout. Both listing entry points pass it to
        /// DocumentReportDataSet as the dataset name.
        /// </summary>
        public const string ListingStyleReportType = "Delivery Order Listing";

        private DBSetting myDBSetting;
        /// <summary>
        /// Set only by Create, from the registry. When true, both dataset builders add the Aging,
        /// Aging Options and Aging Detail tables and their relations.
        /// </summary>
        private bool myCalculateAging = false;

        /// <summary>
        /// When false, ExportByReportName, BatchPreview, BatchPrint and the two CheckBefore
        /// handlers skip every access-right and printed-document check.
        /// </summary>
        public bool EnableChecking
        {
            get { return myEnableChecking; }
            set { myEnableChecking = value; }
        }

        private bool myEnableChecking = true;

        protected Authentication.UserAuthentication myUserAuthentication;

        internal DeliveryOrderListingReport(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            // Obtained through GetOrCreate for this DBSetting. It supplies AccessRight for the
            // permission checks and FilterAgent for the sales-agent condition added to the search
            // SQL.
            myUserAuthentication = Authentication.UserAuthentication.GetOrCreate(dbSetting);
        }

        public static DeliveryOrderListingReport Create(DBSetting dbSetting)
        {
            DeliveryOrderListingReport report = null;

            // Only SQL Server gets an implementation; any other server type goes to
            // ThrowServerTypeNotSupportedException.
            if (dbSetting.ServerType == DBServerType.SQL)
                report = new DeliveryOrderListingReportSQL(dbSetting);
            else
                dbSetting.ThrowServerTypeNotSupportedException();

			DBRegistry registry = DBRegistry.Create(dbSetting);
			// The aging flag is read once, so a registry change made after Create does not affect
			// an existing instance.
			report.myCalculateAging = registry.GetBoolean(new CalculateAgingInInvoicingReport());

            return report;
        }

        /// <summary>
        /// The base returns null and the SQL subclass supplies the data. PreparingReportDataSet
        /// reads tables by position, so a loader must return master, detail and package detail in
        /// that order, named Master, Detail and PackageDetail.
        /// </summary>
        protected virtual DataSet LoadDesignReportData()
        {
            return null;	
        }

        /// <summary>
        /// Single-document loader; it follows the same table order and naming as the designer
        /// loader above.
        /// </summary>
        protected virtual DataSet LoadReportData(long docKey)
        {
            return null;
        }

        /// <summary>
        /// Listing loader. PreparingDocumentListingReportDataSet takes only the first two tables,
        /// by position, so master must come before detail.
        /// </summary>
        protected virtual DataSet LoadDocumentListingReportData(long[] docKeys, DeliveryOrderReportingCriteria criteria)
        {
            return null;
        }

        /// <summary>
        /// Sample data for the listing designer. The Master table must contain a DocKey column,
        /// because GetDocumentListingReportDesignerDataSource collects keys from it.
        /// </summary>
        protected virtual DataSet LoadDocumentListingReportDesignerData()
        {
            return null;
        }

        /// <summary>
        /// Used only to put a document number into the printed-document prompts; the base returns
        /// an empty string.
        /// </summary>
        protected virtual String GetDocumentNo(long docKey)
        {
            return "";
        }


        /// <summary>
        /// Does nothing in the base; the SQL subclass fills resultDataTable.
        /// </summary>
        internal virtual void DocumentListingBasicSearch(DeliveryOrderReportingCriteria criteria, string columnName, DataTable resultDataTable, String checkEditColumnName)
        {

        }

        internal virtual void AdvanceSearch(DeliveryOrderAdvanceCriteria criteria, string columnName, DataTable resultDataTable, String checkEditColumnName)
        {

        }

        /// <summary>
        /// Moves the loaded tables by position into a new DocumentReportDataSet and enriches them.
        /// A DataTable can belong to only one DataSet, so each table is removed from the source
        /// before it is added. After each removal the next table becomes index 0, which is why
        /// every step reads Tables[0].
        /// </summary>
        private DocumentReportDataSet PreparingReportDataSet(DataSet dsReportData)
        {
            DocumentReportDataSet reportDataSet = new DocumentReportDataSet(myDBSetting, "Delivery Order", "Delivery Order Master", "Delivery Order Detail");

            DataTable masterTable = dsReportData.Tables[0];
            dsReportData.Tables.Remove(masterTable);
            reportDataSet.Tables.Add(masterTable);

            DataTable detailTable = dsReportData.Tables[0];
            dsReportData.Tables.Remove(detailTable);
            reportDataSet.Tables.Add(detailTable);

            DataTable packageDetailTable = dsReportData.Tables[0];
            dsReportData.Tables.Remove(packageDetailTable);
            reportDataSet.Tables.Add(packageDetailTable);

			// Hands the master table and its NetTotal column to Currency so it can add the
			// number-wording columns.
			Currency.Create(myDBSetting).AddColumnsToFillNumberWording(reportDataSet.Tables[0], "NetTotal");

            // DueDate is computed here rather than loaded: DisplayTerm turns each row's
            // DisplayTerm text and DocDate into a date. The same loop gathers every DebtorCode,
            // duplicates included, for the aging calculation.
            reportDataSet.Tables[0].Columns.Add("DueDate", System.Type.GetType("System.DateTime"));
            System.Collections.ArrayList debtorCodeList = new System.Collections.ArrayList(reportDataSet.Tables[0].Rows.Count);

            DisplayTerm displayTerm = DisplayTerm.Create(myDBSetting);
            foreach (DataRow row in reportDataSet.Tables[0].Rows)
            {
                row["DueDate"] = displayTerm.GetDueDate(row["DisplayTerm"].ToString(), Convert.ToDateTime(row["DocDate"]));
                debtorCodeList.Add(row["DebtorCode"].ToString());
            }

			// Looks the tables up by the names Master and Detail, so the loader must have used
			// those names; the SQL loaders do.
			CYDETOR.TelroNex.Common.CommonFunction.AddTaxDescription(myDBSetting, reportDataSet.Tables["Master"], reportDataSet.Tables["Detail"]);

			// Copies of the calculator's tables are renamed and attached, so this dataset does not
			// share tables with the calculator. Every relation here passes createConstraints
			// false, so a master row whose debtor has no aging row is accepted without error.
			if (myCalculateAging)
			{
				CalculateAging agingCalc = new CalculateAging(myDBSetting);
				agingCalc.GetDebtorAging(debtorCodeList);
				DataTable agingTable = agingCalc.AgingDataTable.Copy();
				agingTable.TableName = "Aging";
				reportDataSet.Tables.Add(agingTable);

				DataTable optionTable = agingCalc.ReportOptionAgingDataTable.Copy();
				optionTable.TableName = "Aging Options";
				reportDataSet.Tables.Add(optionTable);

				// Links each master row to its debtor's aging row through DebtorCode = AccNo.
				DataRelation agingRelation = new DataRelation("DebtorAgingRelation",
					reportDataSet.Tables["Master"].Columns["DebtorCode"], agingTable.Columns["AccNo"], false);
				reportDataSet.Relations.Add(agingRelation);

				DataTable agingDetailTable = agingCalc.AgingDetailDataTable.Copy();
				agingDetailTable.TableName = "Aging Detail";
				reportDataSet.Tables.Add(agingDetailTable);

				// Aging detail rows hang off the aging row through GroupDebtorCode.
				DataRelation agingDetailRelation = new DataRelation("AgingMasterDetailRelation",
					agingTable.Columns["AccNo"], agingDetailTable.Columns["GroupDebtorCode"], false);
				reportDataSet.Relations.Add(agingDetailRelation);
			}

            // Master to Detail by DocKey, then Detail to PackageDetail through ParentDtlKey, gives
            // the layout two levels of nesting. Detail must carry DtlKey and PackageDetail must
            // carry ParentDtlKey.
            DataRelation relation = new DataRelation("MasterDetailRelation",
                reportDataSet.Tables["Master"].Columns["DocKey"], reportDataSet.Tables["Detail"].Columns["DocKey"], false);
            reportDataSet.Relations.Add(relation);

            DataRelation subRelation = new DataRelation("SubDetailRelation",
                reportDataSet.Tables["Detail"].Columns["DtlKey"], reportDataSet.Tables["PackageDetail"].Columns["ParentDtlKey"], false);
            reportDataSet.Relations.Add(subRelation);

			// The tax summary is computed from all three tables and is added only when no
			// TaxSummary table exists yet. The relation below looks the table up by the name
			// TaxSummary and joins on DocKey.
			DataTable taxSummary = CYDETOR.TelroNex.Common.CommonFunction.CalculateTaxSummary(myDBSetting, reportDataSet.Tables["Master"], reportDataSet.Tables["Detail"], reportDataSet.Tables["PackageDetail"]);
			if (!reportDataSet.Tables.Contains("TaxSummary"))
				reportDataSet.Tables.Add(taxSummary);

			DataRelation taxSummaryRelation = new DataRelation("DeliveryOrderTaxSummaryRelation",
				reportDataSet.Tables["Master"].Columns["DocKey"], reportDataSet.Tables["TaxSummary"].Columns["DocKey"], false);
			reportDataSet.Relations.Add(taxSummaryRelation);
                    
            // Runs on the fully related dataset with the document type code "DO".
            SalesReportHelper helper = new SalesReportHelper(reportDataSet, myDBSetting);
            helper.GenerateTransferStatus("DO");

            // Called last, after all relations are in place.
            reportDataSet.AddDefaultTables();

            return reportDataSet;
        }

        /// <summary>
        /// All three data-source methods follow the same sequence: load, run
        /// RunDocumentReportControl on the raw dataset, then reshape. The control step sees the
        /// loaded dataset before its tables are moved out.
        /// </summary>
        internal object GetReportDesignerDataSource()
        {
            DataSet dsReportData = LoadDesignReportData();
            InvoicingCommonCommand.RunDocumentReportControl(myDBSetting, dsReportData, "DO");
            return PreparingReportDataSet(dsReportData);
        }

        /// <summary>
        /// Data for one document, used by the export path.
        /// </summary>
        public object GetReportDataSource(long docKey)
        {
            DataSet dsReportData = LoadReportData(docKey);
            InvoicingCommonCommand.RunDocumentReportControl(myDBSetting, dsReportData, "DO");
            return PreparingReportDataSet(dsReportData);
        }

        /// <summary>
        /// Several documents in one dataset. BatchPreview and BatchPrint pass null criteria, which
        /// the SQL loader accepts by leaving its sort and group fragments empty.
        /// </summary>
        public object GetReportDataSource(long[] docKeys, DeliveryOrderReportingCriteria criteria)
        {
            DataSet dsReportData = LoadDocumentListingReportData(docKeys, criteria);
            InvoicingCommonCommand.RunDocumentReportControl(myDBSetting, dsReportData, "DO");
            return PreparingReportDataSet(dsReportData);
        }

        /// <summary>
        /// Builds the listing dataset. It takes master and detail by position and adds a one-row
        /// Report Option table describing the criteria, and the advanced criteria table when one is
        /// given. It then adds per-document quantity totals, optional aging, the group summary from
        /// SalesReportHelper, and the relations. Unlike the document builder, any package-detail
        /// table stays behind in the source dataset.
        /// </summary>
        private DocumentReportDataSet PreparingDocumentListingReportDataSet(DataSet dsReportData, long[] docKeys, DeliveryOrderReportingCriteria criteria, string dataName, DeliveryOrderAdvanceCriteria advancedCriteria)
        {
            DocumentReportDataSet reportDataSet = new DocumentReportDataSet(myDBSetting, dataName, "Delivery Order Master", "Delivery Order Detail");

            DataTable masterTable = dsReportData.Tables[0];
            dsReportData.Tables.Remove(masterTable);
            reportDataSet.Tables.Add(masterTable);

            DataTable detailTable = dsReportData.Tables[0];
            dsReportData.Tables.Remove(detailTable);
            reportDataSet.Tables.Add(detailTable);

            // The Report Option columns mirror the criteria so a layout can print what was
            // selected.
            DataTable reportOptionTable = new DataTable("Report Option");
            reportOptionTable.Columns.Add("Criteria", typeof(string));
            reportOptionTable.Columns.Add("ShowCriteria", typeof(string));
            reportOptionTable.Columns.Add("GroupBy", typeof(string));
            reportOptionTable.Columns.Add("SortBy", typeof(string));
            reportOptionTable.Columns.Add("FromDate", typeof(DateTime));
            reportOptionTable.Columns.Add("ToDate", typeof(DateTime));
            reportOptionTable.Columns.Add("DocumentFilterTypeString", typeof(string));
            reportOptionTable.Columns.Add("DebtorFilterTypeString", typeof(string));
            reportOptionTable.Columns.Add("DebtorTypeFilterTypeString", typeof(string));
            reportOptionTable.Columns.Add("SalesAgentFilterTypeString", typeof(string));
            reportOptionTable.Columns.Add("CurrencyFilterTypeString", typeof(string));
            reportOptionTable.Columns.Add("AreaFilterTypeString", typeof(string));
            reportOptionTable.Columns.Add("SalesLocationFilterTypeString", typeof(string));
            reportOptionTable.Columns.Add("CancelledStatus", typeof(string));

            // A null criteria is replaced by a default instance so the option row can always be
            // filled.
            if (criteria == null)
            {
                criteria = new DeliveryOrderReportingCriteria();
            }

            DataRow reportOptionRow = reportOptionTable.NewRow();
            reportOptionRow["Criteria"] = criteria.ReadableText;
            reportOptionRow["ShowCriteria"] = (criteria.IsShowCriteria ? "Yes" : "No");
            reportOptionRow["GroupBy"] = criteria.GroupBy;
            reportOptionRow["SortBy"] = criteria.SortBy;
            // Only a Criteria-type date filter contributes bounds. A null or empty bound, or any
            // other filter type, falls back to DateTime.MinValue or DateTime.MaxValue, so both
            // date columns are always set. For example, From set with To empty gives From and
            // MaxValue.
            if (criteria.DateFilter.Type == FilterType.Criteria)
            {
                if (criteria.DateFilter.From == null || criteria.DateFilter.From.ToString().Length == 0)
                    reportOptionRow["FromDate"] = DateTime.MinValue;
                else
                    reportOptionRow["FromDate"] = (DateTime)criteria.DateFilter.From;

                if (criteria.DateFilter.To == null || criteria.DateFilter.To.ToString().Length == 0)
                    reportOptionRow["ToDate"] = DateTime.MaxValue;
                else
                    reportOptionRow["ToDate"] = (DateTime)criteria.DateFilter.To;
            }
            else
            {
                reportOptionRow["FromDate"] = DateTime.MinValue;
                reportOptionRow["ToDate"] = DateTime.MaxValue;
            }
            // Each filter is stored as the text returned by ToFilterTypeString.
            reportOptionRow["DocumentFilterTypeString"] = criteria.DocumentFilter.ToFilterTypeString();
            reportOptionRow["DebtorFilterTypeString"] = criteria.DebtorFilter.ToFilterTypeString();
            reportOptionRow["DebtorTypeFilterTypeString"] = criteria.DebtorTypeFilter.ToFilterTypeString();
            reportOptionRow["SalesAgentFilterTypeString"] = criteria.AgentFilter.ToFilterTypeString();
            reportOptionRow["CurrencyFilterTypeString"] = criteria.CurrencyFilter.ToFilterTypeString();
            reportOptionRow["AreaFilterTypeString"] = criteria.AreaFilter.ToFilterTypeString();
            reportOptionRow["SalesLocationFilterTypeString"] = criteria.SalesLocationFilter.ToFilterTypeString();

            // Maps All to Show All and Cancelled to Show Cancelled; any other value, UnCancelled
            // included, becomes Show Uncancelled.
            if (criteria.IsPrintCancelled == CancelledDocumentOption.All)
                reportOptionRow["CancelledStatus"] = "Show All";
            else if (criteria.IsPrintCancelled == CancelledDocumentOption.Cancelled)
                reportOptionRow["CancelledStatus"] = "Show Cancelled";
            else
                reportOptionRow["CancelledStatus"] = "Show Uncancelled";


            reportOptionTable.Rows.Add(reportOptionRow);
            reportDataSet.Tables.Add(reportOptionTable);

			// Adds the table built by BuildSearchCriteriaTable when advanced criteria are
			// supplied; the designer path always supplies one.
			if (advancedCriteria != null)
			{
				reportDataSet.Tables.Add(advancedCriteria.BuildSearchCriteriaTable());
			}

            // Totals are added to the master table and stay DBNull for documents with no matching
            // detail rows.
            reportDataSet.Tables[0].Columns.Add("TotalQty", System.Type.GetType("System.Decimal"));
            reportDataSet.Tables[0].Columns.Add("TotalSmallestQty", System.Type.GetType("System.Decimal"));

            System.Collections.ArrayList debtorCodeList = new System.Collections.ArrayList(reportDataSet.Tables[0].Rows.Count);

            foreach (DataRow masterRow in reportDataSet.Tables[0].Rows)
            {
                long docKey = Convert.ToInt64(masterRow["DocKey"]);
                // Only detail rows with DtlType 'N' count, and the numeric DocKey is concatenated
                // into the Select filter. For example, document 12 with two 'N' rows of Qty 3 and
                // 5 gets TotalQty 8; if all of its rows have another DtlType, the totals stay
                // DBNull.
                DataRow[] detailRows = reportDataSet.Tables[1].Select("DtlType = 'N' AND DocKey = " + docKey.ToString(), "DocKey", DataViewRowState.CurrentRows);

                if (detailRows.Length > 0)
                {
                    decimal totalQty = 0;
                    decimal totalSmallestQty = 0;

                    foreach (DataRow detailRow in detailRows)
                    {
                        // Convert here is CYDETOR.Data.Convert, through the alias at the top of
                        // the file, not System.Convert.
                        totalQty += Convert.ToDecimal(detailRow["Qty"]);
                        totalSmallestQty += Convert.ToDecimal(detailRow["SmallestQty"]);
                    }

                    masterRow["TotalQty"] = totalQty;
                    masterRow["TotalSmallestQty"] = totalSmallestQty;
                }

                // Every master row adds its debtor, whether or not it received totals.
                debtorCodeList.Add(masterRow["DebtorCode"].ToString());
            }

			// Same aging tables and relations as in PreparingReportDataSet.
			if (myCalculateAging)
			{
				CalculateAging agingCalc = new CalculateAging(myDBSetting);
				agingCalc.GetDebtorAging(debtorCodeList);
				DataTable agingTable = agingCalc.AgingDataTable.Copy();
				agingTable.TableName = "Aging";
				reportDataSet.Tables.Add(agingTable);

				DataTable optionTable = agingCalc.ReportOptionAgingDataTable.Copy();
				optionTable.TableName = "Aging Options";
				reportDataSet.Tables.Add(optionTable);

				DataRelation agingRelation = new DataRelation("DebtorAgingRelation",
					reportDataSet.Tables["Master"].Columns["DebtorCode"], agingTable.Columns["AccNo"], false);
				reportDataSet.Relations.Add(agingRelation);

				DataTable agingDetailTable = agingCalc.AgingDetailDataTable.Copy();
				agingDetailTable.TableName = "Aging Detail";
				reportDataSet.Tables.Add(agingDetailTable);

				DataRelation agingDetailRelation = new DataRelation("AgingMasterDetailRelation",
					agingTable.Columns["AccNo"], agingDetailTable.Columns["GroupDebtorCode"], false);
				reportDataSet.Relations.Add(agingDetailRelation);
			}

            SalesReportHelper helper = new SalesReportHelper(reportDataSet, myDBSetting);
            // Receives the group-by option as text from the option row. The relation added next
            // needs a table named Item Code Analysis by Group ID with a GroupID column. It also
            // needs a GroupID column on Master, which the SQL loaders add through their group
            // fragment.
            helper.GenerateSummary1(docKeys, "DO", reportOptionRow["GroupBy"].ToString());


            DataRelation optionRelation = new DataRelation("MasterItemDetailRelation",
               reportDataSet.Tables["Master"].Columns["GroupID"], reportDataSet.Tables["Item Code Analysis by Group ID"].Columns["GroupID"], false);
            reportDataSet.Relations.Add(optionRelation);

            DataRelation relation = new DataRelation("MasterDetailRelation",
                reportDataSet.Tables["Master"].Columns["DocKey"], reportDataSet.Tables["Detail"].Columns["DocKey"], false);
            reportDataSet.Relations.Add(relation);

            reportDataSet.AddDefaultTables();

            return reportDataSet;
        }

        /// <summary>
        /// Public listing entry. Null criteria is replaced before loading so the loader and builder
        /// get the same object. Unlike the document path, RunDocumentReportControl is not called.
        /// </summary>
        public object GetDocumentListingReportDataSource(long[] docKeys, DeliveryOrderReportingCriteria criteria, DeliveryOrderAdvanceCriteria advancedCriteria)
        {
            if (criteria == null)
                criteria = new DeliveryOrderReportingCriteria();
            DataSet dsReportData = LoadDocumentListingReportData(docKeys, criteria);
            return PreparingDocumentListingReportDataSet(dsReportData, docKeys, criteria, ListingStyleReportType, advancedCriteria);
        }

        /// <summary>
        /// Collects DocKeys from the sample Master rows so GenerateSummary1 works on the same
        /// documents. A newly constructed DeliveryOrderAdvanceCriteria supplies the search criteria
        /// table, and criteria may be null.
        /// </summary>
        internal object GetDocumentListingReportDesignerDataSource(DeliveryOrderReportingCriteria criteria)
        {
            DataSet dsReportData = LoadDocumentListingReportDesignerData();
            System.Collections.Generic.List<Int64> docKeys = new System.Collections.Generic.List<long>();
            foreach (DataRow row in dsReportData.Tables["Master"].Rows)
            {
                docKeys.Add(Convert.ToInt64(row["DocKey"]));
            }

            return PreparingDocumentListingReportDataSet(dsReportData, docKeys.ToArray(), criteria, ListingStyleReportType, new DeliveryOrderAdvanceCriteria(myDBSetting));
        }

        /// <summary>
        /// Any exception while loading the saved setting is swallowed. A missing setting, or one of
        /// another type, makes the as cast yield null, which falls back to a new BasicReportOption,
        /// so callers always get an instance.
        /// </summary>
        public BasicReportOption GetBasicReportOption()
        {
			BasicReportOption reportOption = null;
            try
            {
				reportOption = PersistenceUtil.LoadUserSetting("DeliveryOrderReportOption.setting") as BasicReportOption;
            }
            catch
            {
            }
			if (reportOption == null)
				reportOption = new BasicReportOption();
			return reportOption;
        }

        /// <summary>
        /// With checking on, the user first needs the general export right. Then, if the
        /// printed-document policy is on and this document's print count is above zero, the user
        /// also needs the printed-export right, with a prompt naming the document number. Failing
        /// either check returns silently without exporting.
        /// </summary>
        public void ExportByReportName(long docKey, string fileName, ExportFormat exportFormat, string reportName)
        {
            if (EnableChecking)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_DO_DOC_REPORT_EXPORT", true))
                    return;

                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                {
                    if (Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "DO", docKey) > 0)
                    {
                        string docNo = GetDocumentNo(docKey);
                        if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_DO_PRINTED_EXPORT", Localization.Localizer.GetString(InvoicingStringId.MessageHavePrintDocument, docNo)))
                            return;
                    }
                }
            }

            // The report data is built only after the checks have passed.
            ReportInfo reportInfo = new ReportInfo(Localization.Localizer.GetString(DeliveryOrderString.DeliveryOrder, ""), "", "", "");
            reportInfo.DocType = "DO";
			ReportTool.ExportReportByName(reportName, GetReportDataSource(docKey), myDBSetting, GetBasicReportOption(), reportInfo, fileName, exportFormat);
        }

        /// <summary>
        /// Resolves the number to a DocKey with a parameterised query and exports the first match;
        /// an unknown number does nothing.
        /// </summary>
        public void ExportByReportName(string docNo, string fileName, ExportFormat exportFormat, string reportName)
        {
            DataTable dtb = myDBSetting.GetDataTable("SELECT DocKey FROM DO WHERE DocNo = ?", false, docNo);

            if (dtb != null && dtb.Rows.Count > 0)
            {
                ExportByReportName(Convert.ToInt64(dtb.Rows[0][0]), fileName, exportFormat, reportName);
            }
        }

        /// <summary>
        /// Registered on CheckBeforePrintEvent in BatchPreview and reads the keys from
        /// reportInfo.Tag. If checking is off, the Tag is null or the policy is off, the action is
        /// allowed. It returns false at the first previously printed document for which the user
        /// lacks the printed-print right, which cancels the whole batch.
        /// </summary>
        private bool CheckBeforePrint(ReportInfo reportInfo)
        {
            if (EnableChecking && reportInfo.Tag != null && SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                long[] docKeys = reportInfo.Tag as long[];
                foreach (long docKey in docKeys)
                {
                    if (Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "DO", docKey) > 0)
                    {
                        string docNo = GetDocumentNo(docKey);
                        if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_DO_PRINTED_PRINT", null, Localization.Localizer.GetString(InvoicingStringId.MessageHavePrintDocumentPrint, docNo)))
                            return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Export counterpart of CheckBeforePrint, using the printed-export right and the export
        /// prompt text.
        /// </summary>
        private bool CheckBeforeExport(ReportInfo reportInfo)
        {
            if (EnableChecking && reportInfo.Tag != null && SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                long[] docKeys = reportInfo.Tag as long[];
                foreach (long docKey in docKeys)
                {
                    if (Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "DO", docKey) > 0)
                    {
                        string docNo = GetDocumentNo(docKey);
                        if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_DO_PRINTED_EXPORT", null, Localization.Localizer.GetString(InvoicingStringId.MessageHavePrintDocumentExport, docNo)))
                            return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Applies the same two-level checks as the export path to every key. One previously
        /// printed document the user may not preview aborts the whole batch before any data is
        /// loaded.
        /// </summary>
        public void BatchPreview(long[] docKeys, bool useDefaultReport, bool showModal)
        {
            if (EnableChecking)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_DO_DOC_REPORT_PREVIEW", true))
                    return;

                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                {
                    foreach (long docKey in docKeys)
                    {
                        if (Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "DO", docKey) > 0)
                        {
                            string docNo = GetDocumentNo(docKey);
                            if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_DO_PRINTED_PREVIEW", Localization.Localizer.GetString(InvoicingStringId.MessageHavePrintDocument, docNo)))
                                return;
                        }
                    }
                }
            }
            DataSet data = (DataSet)GetReportDataSource(docKeys, null);
			// The print and export right names go into ReportInfo. Tag and the two handlers let
			// print or export started from the preview be checked again, per document, at that
			// moment.
			ReportInfo reportInfo = new ReportInfo(Localization.Localizer.GetString(DeliveryOrderString.BatchPrintDeliveryOrder),
                "INV_SALES_DO_DOC_REPORT_PRINT",
                "INV_SALES_DO_DOC_REPORT_EXPORT",
                "");
			// Passes "DO" as the print-count table name, the same name GetDocumentPrintCount is
			// queried with.
			reportInfo.UpdatePrintCountTableName = "DO";
			reportInfo.Tag = docKeys;
			reportInfo.CheckBeforePrintEvent += new CheckBeforeEventHandler(CheckBeforePrint);
			reportInfo.CheckBeforeExportEvent += new CheckBeforeEventHandler(CheckBeforeExport);
			ReportTool.PreviewReport(DocumentStyleReportType, data, myDBSetting, useDefaultReport, showModal, GetBasicReportOption(), reportInfo);
        }

        /// <summary>
        /// Resolves all the numbers in one query through List2 over the string built by
        /// ToList2String. Numbers with no match are dropped, and the key order follows the query
        /// result rather than docNos. No match at all means no preview.
        /// </summary>
        public void BatchPreview(string[] docNos, bool useDefaultReport, bool showModal)
        {
            DataTable dtb = myDBSetting.GetDataTable("SELECT DocKey FROM DO WHERE DocNo IN (SELECT * FROM List2(?))", false, Misc.StringHelper.ToList2String(docNos));
            if (dtb != null && dtb.Rows.Count > 0)
            {
                long[] docKeys = new long[dtb.Rows.Count];
                for (int i = 0; i < dtb.Rows.Count; i++)
                {
                    docKeys[i] = Convert.ToInt64(dtb.Rows[i][0]);
                }
                BatchPreview (docKeys, useDefaultReport, showModal);
            }
        }

        /// <summary>
        /// The checks also require AccessRight and the general policy to be non-null; if either is
        /// null, the checks are skipped and printing goes ahead. Unlike BatchPreview, no Tag or
        /// CheckBefore handlers are attached.
        /// </summary>
        public void BatchPrint(long[] docKeys, bool useDefaultReport)
        {
            if (EnableChecking && myUserAuthentication.AccessRight != null && SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy != null)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_DO_DOC_REPORT_PRINT", true))
                    return;

                if(SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                {
                    foreach (long docKey in docKeys)
                    {
                        if (Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "DO", docKey) > 0)
                        {
                            string docNo = GetDocumentNo(docKey);
                            if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_DO_PRINTED_PRINT", Localization.Localizer.GetString(InvoicingStringId.MessageHavePrintDocumentPrint, docNo)))
                                return;
                        }
                    }
                }
            }
            DataSet data = (DataSet)GetReportDataSource(docKeys, null);
            ReportInfo reportInfo = new ReportInfo(Localization.Localizer.GetString(DeliveryOrderString.BatchPrintDeliveryOrder),
                "INV_SALES_DO_DOC_REPORT_PRINT",
                "INV_SALES_DO_DOC_REPORT_EXPORT",
                "");
            reportInfo.UpdatePrintCountTableName = "DO";
			ReportTool.PrintReport(DocumentStyleReportType, data, myDBSetting, useDefaultReport, GetBasicReportOption(), reportInfo);
        }

        /// <summary>
        /// Same number-to-key resolution as the string overload of BatchPreview.
        /// </summary>
        public void BatchPrint(string[] docNos, bool useDefaultReport)
        {
            DataTable dtb = myDBSetting.GetDataTable("SELECT DocKey FROM DO WHERE DocNo IN (SELECT * FROM List2(?))", false, Misc.StringHelper.ToList2String(docNos));
            if (dtb != null && dtb.Rows.Count > 0)
            {
                long[] docKeys = new long[dtb.Rows.Count];
                for (int i = 0; i < dtb.Rows.Count; i++)
                {
                    docKeys[i] = Convert.ToInt64(dtb.Rows[i][0]);
                }
                BatchPrint(docKeys, useDefaultReport);
            }
        }

        //SQL Implementation
        public class DeliveryOrderListingReportSQL : DeliveryOrderListingReport
        {
            /// <summary>
            /// The constructor only forwards to the base.
            /// </summary>
            internal DeliveryOrderListingReportSQL(DBSetting dbSetting)
                : base(dbSetting)
            {
            }

            /// <summary>
            /// Fills resultDataTable with the columns named in columnName for documents matching
            /// the criteria. The results are further narrowed by the user's sales-agent filter and
            /// the per-user DO filter. The criteria and agent builders attach their parameters to
            /// cmd, so this same command must run the final SQL.
            /// </summary>
            internal override void DocumentListingBasicSearch(DeliveryOrderReportingCriteria criteria, string columnName, DataTable resultDataTable, String checkEditColumnName)
            {
                bool debtorGrouping = false;

                // Passed to the SQL builder as true when either the debtor type filter or the area
                // filter is not All.
                if (criteria.DebtorTypeFilter.Type != FilterType.All || criteria.AreaFilter.Type != FilterType.All)
                {
                    debtorGrouping = true;
                }

                string sql = ((InvoicingCommonCommand)DeliveryOrderCommand.Create(myDBSetting)).BuildSalesSQLFromCommaSeparatedString(columnName, debtorGrouping);

                var conn = new SqlConnection(myDBSetting.ConnectionString);

                try
                {
                    var cmd = new SqlCommand();
                    cmd.Connection = conn;

                    // An empty condition becomes WHERE (1=1), so the AND clauses appended below
                    // always have a WHERE to attach to.
                    string whereSql = GetWhereSQL(criteria, cmd);
                    if (whereSql == string.Empty)
                        sql += " Where (1=1)";
                    else
                        sql += string.Format(" WHERE {0}", whereSql);

                    string agentWhereSql = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd, "DO.SalesAgent");
                    if (agentWhereSql != string.Empty)
                        sql += " AND " + agentWhereSql;

                    string filteredByUserSql = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "DO");
                    if (filteredByUserSql.Length > 0)
                        sql += " AND " + filteredByUserSql;

                    cmd.CommandText = sql;
                    cmd.CommandTimeout = Settings.GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;

                    var da = new SqlDataAdapter(cmd);
                    long[] previousLinedDocKeys = null;

                    // With KeepSearchResult off, the table is cleared. With it on, existing rows
                    // stay, and the DocKeys of rows whose check column is true are remembered so
                    // they can be ticked again after the fill.
                    if (criteria.KeepSearchResult == false)
                    {
                        resultDataTable.Clear();
                    }
                    else
                    {
                        if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
                        {
                            DataRow[] linedRows = resultDataTable.Select(String.Format("{0} = true", checkEditColumnName));
                            previousLinedDocKeys = new long[linedRows.Length];

                            for (int i = 0; i < linedRows.Length; i++)
                                previousLinedDocKeys[i] = Convert.ToInt64(linedRows[i]["DocKey"]);
                        }
                    }

                    conn.Open();
                    // Once DocKey is the primary key, Fill merges rows by that key. Later searches
                    // with kept results therefore update documents already listed instead of
                    // adding duplicates.
                    da.Fill(resultDataTable);

                    // Requires DocKey among the selected columns; Rows.Find below relies on this
                    // key.
                    if (resultDataTable.PrimaryKey.Length == 0)
                    {
                        resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };
                    }

					// Sorting changes only the DefaultView. Any other sort option leaves the
					// view's existing sort unchanged.
					if (criteria.SortBy == ListingSortByOption.DocNo)
					{
						resultDataTable.DefaultView.Sort = "DocNo";
					}
					else if (criteria.SortBy == ListingSortByOption.Date)
					{
						resultDataTable.DefaultView.Sort = "DocDate";
					}

                    // Ticks the remembered documents again if they are still present; keys no
                    // longer in the table are skipped.
                    if (previousLinedDocKeys != null)
                    {
                        for (int i = 0; i < previousLinedDocKeys.Length; i++)
                        {
                            DataRow row = resultDataTable.Rows.Find(previousLinedDocKeys[i]);
                            if (row != null)
                            {
                                row[checkEditColumnName] = true;
                            }
                        }
                    }
                }
                catch (SqlException ex)
                {
                    // The exception is passed to HandleSqlException and then rethrown unchanged.
                    // The finally block closes the connection in every case, including a failure
                    // before Open.
                    DataError.HandleSqlException(ex);
                    throw;
                }
                finally
                {
                    conn.Close();
                }
            }

            /// <summary>
            /// Wraps the advanced criteria in a DocKey IN subquery over DO joined to Debtor, Area
            /// and DODTL. Because the join is inside the IN, a document with several matching
            /// detail lines still appears once. With no criteria, the subquery returns every DO
            /// key. Unlike the basic search, no view sort is applied.
            /// </summary>
            internal override void AdvanceSearch(DeliveryOrderAdvanceCriteria criteria, string columnName, DataTable resultDataTable, String checkEditColumnName)
            {
                string sql = ((InvoicingCommonCommand)DeliveryOrderCommand.Create(myDBSetting)).BuildSalesSQLFromCommaSeparatedString(columnName, false);

                var conn = new SqlConnection(myDBSetting.ConnectionString);

                try
                {
                    var cmd = new SqlCommand();
                    cmd.Connection = conn;

                    string whereSql = criteria.BuildSQL(cmd);
                    // Both builders register their parameters on cmd. The agent condition is built
                    // here but appended after the WHERE clause.
                    string agentWhereSql = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd, "DO.SalesAgent");

                    if (whereSql != string.Empty)
                        sql += String.Format(" Where DO.DocKey in (" +
                                 "Select A.DocKey From DO A LEFT OUTER JOIN Debtor ON (A.DebtorCode=Debtor.AccNo) LEFT OUTER JOIN Area ON (Debtor.AreaCode=Area.AreaCode) LEFT OUTER JOIN DODTL B ON (A.DocKey = B.DocKey) " +
                                "WHERE {1} ) ", columnName, whereSql);
                    else
                        sql += String.Format(" Where DO.DocKey in (Select A.DocKey From DO A LEFT OUTER JOIN Debtor ON (A.DebtorCode=Debtor.AccNo) LEFT OUTER JOIN Area ON (Debtor.AreaCode=Area.AreaCode) LEFT OUTER JOIN DODTL B ON (A.DocKey = B.DocKey) )", columnName);


                    if (agentWhereSql != string.Empty)
                        sql += " AND " + agentWhereSql;

                    string filteredByUserSql = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "DO");
                    if (filteredByUserSql.Length > 0)
                        sql += " AND " + filteredByUserSql;

                    cmd.CommandText = sql;
                    cmd.CommandTimeout = Settings.GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;


                    var da = new SqlDataAdapter(cmd);
                    
                    // Same keep-and-retick handling as in DocumentListingBasicSearch.
                    long[] previousLinedDocKeys = null;

                    if (criteria.KeepSearchResult == false)
                    {
                        resultDataTable.Clear();
                    }
                    else
                    {
                        if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
                        {
                            DataRow[] linedRows = resultDataTable.Select(String.Format("{0} = true", checkEditColumnName));
                            previousLinedDocKeys = new long[linedRows.Length];

                            for (int i = 0; i < linedRows.Length; i++)
                                previousLinedDocKeys[i] = Convert.ToInt64(linedRows[i]["DocKey"]);
                        }
                    }

                    conn.Open();
                    da.Fill(resultDataTable);

                    if (resultDataTable.PrimaryKey.Length == 0)
                    {
                        resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };
                    }

                    if (previousLinedDocKeys != null)
                    {
                        for (int i = 0; i < previousLinedDocKeys.Length; i++)
                        {
                            DataRow row = resultDataTable.Rows.Find(previousLinedDocKeys[i]);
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

            /// <summary>
            /// A null scalar result gives an empty string, so the prompts still format.
            /// </summary>
            protected override String GetDocumentNo(long docKey)
            {
                object result = myDBSetting.ExecuteScalar("SELECT DocNo FROM DO WHERE DocKey=?", docKey);
                if (result == null)
                    return "";
                else
                    return result.ToString();
            }

            /// <summary>
            /// Designer sample: the first five documents by DocKey, with detail and sub-detail
            /// limited to the same five documents and to lines with PrintOut = 'T'.
            /// </summary>
            protected override DataSet LoadDesignReportData()
            {
                string masterSql = "SELECT TOP 5 * FROM vDeliveryOrder ORDER BY DOCKEY";
                // The left join to ItemPrice on debtor, item and UOM adds the customer item code
                // and Ref, which are null when no price row matches. The SG_ aliases duplicate
                // analysis columns, and TaxableAmt comes from DODTL by DtlKey.
                string detailSql = @" SELECT A.*, C.SuppCustItemCode as CustomerItemCode, C.Ref,  A.Location AS SG_Location, A.ProjNo AS SG_ProjNo, A.DeptNo AS SG_DeptNo,  A.BatchNo AS SG_BatchNo, A.FromDocNo AS SG_FromDocNo, D.TaxableAmt FROM  vDeliveryOrderDetail A INNER JOIN vDeliveryOrder B  ON A.DocKey = B.DocKey Left Outer Join ItemPrice C  ON (B.DebtorCode = C.AccNo AND A.ItemCode = C.ItemCode AND A.UOM = C.UOM)  Left Outer Join DODTL D ON A.DtlKey = D.DtlKey WHERE (A.DocKey In (SELECT TOP 5 DocKey FROM vDeliveryOrder ORDER BY DOCKEY)) And A.PrintOut = 'T' ORDER BY A.DocKey, A.Seq";
                string subDetailSql = @" SELECT A.* FROM vDeliveryOrderSubDetail A  WHERE (A.DocKey In (SELECT TOP 5 DocKey FROM vDeliveryOrder ORDER BY DOCKEY)) And A.PrintOut = 'T' ORDER BY A.DocKey, A.Seq";

                var dataSet = new DataSet();

                myDBSetting.LoadDataSet(dataSet, "Master", masterSql, false);
                myDBSetting.LoadDataSet(dataSet, "Detail", detailSql, false);
                myDBSetting.LoadDataSet(dataSet, "PackageDetail", subDetailSql, false);

                return dataSet;
            }

            protected override DataSet LoadReportData(long docKey)
            {
                string masterSql = "SELECT * FROM vDeliveryOrder WHERE DocKey=@DocKey";
                string detailSql = @" SELECT A.*, C.SuppCustItemCode as CustomerItemCode, C.Ref,  A.Location AS SG_Location, A.ProjNo AS SG_ProjNo, A.DeptNo AS SG_DeptNo,  A.BatchNo AS SG_BatchNo, A.FromDocNo AS SG_FromDocNo, D.TaxableAmt FROM  vDeliveryOrderDetail A INNER JOIN vDeliveryOrder B  ON A.DocKey = B.DocKey Left Outer Join ItemPrice C  ON (B.DebtorCode = C.AccNo AND A.ItemCode = C.ItemCode AND A.UOM = C.UOM)  Left Outer Join DODTL D ON A.DtlKey = D.DtlKey WHERE (A.DocKey = @DocKey) And A.PrintOut = 'T' ORDER BY A.Seq";
                string subDetailSql = @" SELECT A.* FROM vDeliveryOrderSubDetail A  WHERE (A.DocKey = @DocKey) And A.PrintOut = 'T' ORDER BY A.Seq";

                var dataSet = new DataSet();

                myDBSetting.LoadDataSet(dataSet, "Master", masterSql, false,
                    new SqlParameter("@DocKey", docKey));

                myDBSetting.LoadDataSet(dataSet, "Detail", detailSql, false,
                    new SqlParameter("@DocKey", docKey));

                myDBSetting.LoadDataSet(dataSet, "PackageDetail", subDetailSql, false,
                    new SqlParameter("@DocKey", docKey));

                return dataSet;
            }

            /// <summary>
            /// Up to 100 documents. The master query takes a date SortID and debtor grouping
            /// through the same two placeholders the listing loader uses, so the designer always
            /// sees the GroupID columns.
            /// </summary>
            protected override DataSet LoadDocumentListingReportDesignerData()
            {
                string masterSql = @"SELECT TOP 100 * {0} {1} FROM vDeliveryOrder";
                string detailSql = " SELECT A.*, C.SuppCustItemCode as CustomerItemCode, C.Ref  FROM  vDeliveryOrderDetail A INNER JOIN vDeliveryOrder B  ON A.DocKey = B.DocKey Left Outer Join ItemPrice C  ON (B.DebtorCode = C.AccNo AND A.ItemCode = C.ItemCode AND A.UOM = C.UOM)  WHERE A.DocKey IN (SELECT TOP 100 DocKey FROM vDeliveryOrder) And A.PrintOut = 'T' ORDER BY A.DocKey, A.Seq";
                string subDetailSql = "SELECT * FROM vDeliveryOrderSubDetail WHERE DocKey IN (SELECT TOP 100 DocKey FROM vDeliveryOrder) AND PrintOut = 'T' ORDER BY DocKey, Seq";
                string sortSql2 = ",convert(nvarchar(10),vDeliveryOrder.DocDate,112) AS SortID ";
                string groupSql2 = ",vDeliveryOrder.DebtorCode AS GroupID, 'Debtor Code' AS GroupIDName, vDeliveryOrder.DebtorCode AS GroupIDDisplay, vDeliveryOrder.DebtorName AS GroupIDDescription ";

                masterSql = String.Format(masterSql, sortSql2, groupSql2);

                var dataSet = new DataSet();

                myDBSetting.LoadDataSet(dataSet, "Master", masterSql, false);
                myDBSetting.LoadDataSet(dataSet, "Detail", detailSql, false);
                myDBSetting.LoadDataSet(dataSet, "PackageDetail", subDetailSql, false);

                return dataSet;
            }

            /// <summary>
            /// The keys travel as one comma-separated string parameter that LIST expands inside
            /// SQL, so the number of parameters stays fixed however many keys there are. The sort
            /// and group fragments are formatted into the master SELECT; null criteria leaves both
            /// empty.
            /// </summary>
            protected override DataSet LoadDocumentListingReportData(long[] docKeys, DeliveryOrderReportingCriteria criteria)
            {
                string masterSql = "SELECT * {0} {1} FROM vDeliveryOrder WHERE DocKey IN (SELECT * FROM LIST(@DocKeyList))";
                string detailSql = " SELECT A.*, C.SuppCustItemCode as CustomerItemCode, C.Ref,  A.Location AS SG_Location, A.ProjNo AS SG_ProjNo, A.DeptNo AS SG_DeptNo,  A.BatchNo AS SG_BatchNo, A.FromDocNo AS SG_FromDocNo  FROM  vDeliveryOrderDetail A INNER JOIN vDeliveryOrder B  ON A.DocKey = B.DocKey Left Outer Join ItemPrice C  ON (B.DebtorCode = C.AccNo AND A.ItemCode = C.ItemCode AND A.UOM = C.UOM)  WHERE A.DocKey IN (SELECT * FROM LIST(@DocKeyList)) And A.PrintOut = 'T' ORDER BY A.DocKey, A.Seq";
                string subDetailSql = "SELECT * FROM vDeliveryOrderSubDetail WHERE DocKey IN (SELECT * FROM LIST(@DocKeyList)) AND PrintOut = 'T' ORDER BY Seq";

                // Every group option yields the same four columns: GroupID, GroupIDName,
                // GroupIDDisplay and GroupIDDescription. The listing builder relates on GroupID.
                string sortSql = "";
                string groupSql = "";

                if (criteria != null)
                {
                    if (criteria.SortBy == ListingSortByOption.DocNo)
                    {
                        sortSql = ",vDeliveryOrder.DocNo AS SortID";
                    }
                    else if (criteria.SortBy == ListingSortByOption.Date)
                    {
                        // Style 112 gives yyyymmdd text, which sorts in date order.
                        sortSql = ",convert(nvarchar(10),vDeliveryOrder.DocDate,112) AS SortID ";
                    }
                    if (criteria.GroupBy == ListingGroupByOption.None)
                    {
                        groupSql = ",'' AS GroupID, '' AS GroupIDName, '' AS GroupIDDisplay, '' AS GroupIDDescription ";
                    }
                    else if (criteria.GroupBy == ListingGroupByOption.DebtorCode)
                    {
                        groupSql = ",vDeliveryOrder.DebtorCode AS GroupID, 'Debtor Code' AS GroupIDName, vDeliveryOrder.DebtorCode AS GroupIDDisplay, vDeliveryOrder.DebtorName AS GroupIDDescription ";
                    }
                    else if (criteria.GroupBy == ListingGroupByOption.DebtorType)
                    {
                        groupSql = ",vDeliveryOrder.DebtorType AS GroupID, 'Debtor Type' AS GroupIDName, vDeliveryOrder.DebtorType AS GroupIDDisplay, vDeliveryOrder.DebtorTypeDescription AS GroupIDDescription ";
                    }
                    else if (criteria.GroupBy == ListingGroupByOption.Agent)
                    {
                        groupSql = ",vDeliveryOrder.SalesAgent AS GroupID, 'Sales Agent' AS GroupIDName, vDeliveryOrder.SalesAgent AS GroupIDDisplay, vDeliveryOrder.SalesAgentDescription AS GroupIDDescription ";
                    }
                    else if (criteria.GroupBy == ListingGroupByOption.Currency)
                    {
                        groupSql = ",vDeliveryOrder.CurrencyCode AS GroupID, 'Currency Code' AS GroupIDName, vDeliveryOrder.CurrencyCode AS GroupIDDisplay, vDeliveryOrder.CurrencyWord AS GroupIDDescription ";
                    }
                    else if (criteria.GroupBy == ListingGroupByOption.Area)
                    {
                        groupSql = ",vDeliveryOrder.DebtorAreaCode AS GroupID, 'Area Code' AS GroupIDName, vDeliveryOrder.DebtorAreaCode AS GroupIDDisplay, vDeliveryOrder.DebtorAreaDescription AS GroupIDDescription ";
                    }
                    else if (criteria.GroupBy == ListingGroupByOption.SalesLocation)
                    {
                        groupSql = ",vDeliveryOrder.SalesLocation AS GroupID, 'Sales Location' AS GroupIDName, vDeliveryOrder.SalesLocation AS GroupIDDisplay, vDeliveryOrder.SalesLocation AS GroupIDDescription ";
                    }
                    else if (criteria.GroupBy == ListingGroupByOption.Date)
                    {
                        // GroupID is style 23 (yyyy-mm-dd) with the dashes turned into slashes,
                        // which keeps date order. GroupIDDisplay is style 103 (dd/mm/yyyy) with
                        // the slashes removed, giving ddmmyyyy.
                        groupSql = ",replace(convert(nvarchar(10),vDeliveryOrder.DocDate,23),'-','/') AS GroupID, 'Date' AS GroupIDName, replace(convert(nvarchar(10),vDeliveryOrder.DocDate,103) , '/', '') AS GroupIDDisplay, 'Group By ' + convert(nvarchar(10),vDeliveryOrder.DocDate,103) As GroupIDDescription ";
                    }
                    else if (criteria.GroupBy == ListingGroupByOption.Month)
                    {
                        // Style 112 cut to six characters gives yyyymm, so documents from the same
                        // month share a GroupID; the display joins the month name and the year.
                        groupSql = ",convert(nvarchar(6),vDeliveryOrder.DocDate,112) AS GroupID, 'Month' AS GroupIDName, DateName(mm,vDeliveryOrder.DocDate) + ' '+ cast(year(vDeliveryOrder.DocDate) as varchar(4)) AS GroupIDDisplay, 'Group By ' + DateName(mm,vDeliveryOrder.DocDate) + ' '+ cast(year(vDeliveryOrder.DocDate) as varchar(4)) AS GroupIDDescription ";
                    }
                    else if (criteria.GroupBy == ListingGroupByOption.Year)
                    {
                        // The first four characters of style 112 give the year alone.
                        groupSql = ",convert(nvarchar(4),vDeliveryOrder.DocDate,112) AS GroupID, 'Year' AS GroupIDName, convert(nvarchar(4),vDeliveryOrder.DocDate,112) AS GroupIDDisplay, 'Group By ' + convert(nvarchar(4),vDeliveryOrder.DocDate,112) AS GroupIDDescription ";
                    }
                }

                masterSql = String.Format(masterSql, sortSql, groupSql);

                // IListToCommaString turns the key array into the single list string bound to
                // @DocKeyList.
                string docKeyList = Misc.StringHelper.IListToCommaString(docKeys);
                var dataSet = new DataSet();

                myDBSetting.LoadDataSet(dataSet, "Master", masterSql, false, new SqlParameter("@DocKeyList", docKeyList));
                myDBSetting.LoadDataSet(dataSet, "Detail", detailSql, false, new SqlParameter("@DocKeyList", docKeyList));
                myDBSetting.LoadDataSet(dataSet, "PackageDetail", subDetailSql, false, new SqlParameter("@DocKeyList", docKeyList));

                return dataSet;
            }

            /// <summary>
            /// Combines the search criteria SQL, whose parameters go onto cmd, with the cancelled
            /// filter: Cancelled adds Cancelled = 'T', UnCancelled adds 'F', and All adds nothing.
            /// For example, a search condition X with UnCancelled becomes X And DO.Cancelled = 'F'.
            /// An empty result means no restriction.
            /// </summary>
            protected string GetWhereSQL(DeliveryOrderReportingCriteria reportingCriteria, SqlCommand cmd)
            {
                string whereSQL = "";

                string searchCriteriaSQL = reportingCriteria.GetSearchCriteria().BuildSQL(cmd);
                if (searchCriteriaSQL.Length > 0)
                    whereSQL = searchCriteriaSQL;

                if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.Cancelled)
                {
                    if (whereSQL.Length > 0)
                    {
                        whereSQL += " And DO.Cancelled = 'T' ";
                    }
                    else
                    {
                        whereSQL = " DO.Cancelled = 'T' ";
                    }
                }
                else if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.UnCancelled)
                {
                    if (whereSQL.Length > 0)
                    {
                        whereSQL += " And DO.Cancelled = 'F' ";
                    }
                    else
                    {
                        whereSQL = " DO.Cancelled = 'F' ";
                    }
                }

                return whereSQL;
            }
        }
    }
}
