/*
 * Builds the report data sets for cash purchase documents and cash purchase listings, controls who
 * may preview, print or export them, and runs the document searches that feed the listing grids.
 * Create returns the SQL subclass with the aging flag and the user's authentication filled in. The
 * public preview, print and export methods first turn document numbers into keys, then check
 * access rights, including an extra confirmation for documents that have already been printed.
 * They then load raw Master, Detail and PackageDetail tables through overridable loaders and
 * reshape them into a DocumentReportDataSet for ReportTool. The searches build SQL from criteria
 * plus agent and user filters, then fill the caller's table while keeping rows the user had
 * ticked.
 */
namespace CYDETOR.TelroNex.Invoicing.Purchase.CashPurchase
{
    using CYDETOR.TelroNex;
    using CYDETOR.TelroNex.Authentication;
    using CYDETOR.TelroNex.Common;
    using CYDETOR.TelroNex.Data;
    using CYDETOR.TelroNex.Inquiry;
    using CYDETOR.TelroNex.Invoicing.Purchase;
    using CYDETOR.TelroNex.RegistryID.Performance;
    using CYDETOR.TelroNex.Report;
    using CYDETOR.TelroNex.SearchFilter;
    using CYDETOR.TelroNex.Settings;
    using CYDETOR.Data;
    using CYDETOR.Localization;
    using CYDETOR.Misc;
    using DevExpress.XtraEditors;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using Convert = CYDETOR.Data.Convert;

    /// <summary>
    /// The base class holds the access checks and the data set shaping. Loading, document-number
    /// lookup and searching are virtual hooks that do nothing here and are supplied by the nested
    /// SQL subclass, which is the only type Create builds.
    /// </summary>
    public class CashPurchaseListingReport
    {
        /// <summary>
        /// Holds the same text as the report type literal passed to ReportTool by BatchPreview and
        /// BatchPrint; ListingStyleReportType likewise matches the data name used for listing data
        /// sets.
        /// </summary>
        public const string DocumentStyleReportType = "Cash Purchase Document";
        public const string ListingStyleReportType = "Cash Purchase Listing";
        private DBSetting myDBSetting;
        /// <summary>
        /// Read once in Create from the registry. When true, both data set builders add the
        /// creditor aging tables and their relations.
        /// </summary>
        private bool myCalculateAging;
        /// <summary>
        /// Assigned in Create. Every access check goes through its AccessRight, and both searches
        /// take their purchase-agent restriction from its FilterAgent.
        /// </summary>
        protected UserAuthentication myUserAuthentication;
        /// <summary>
        /// Starts true. When false, the batch, export and CheckBefore methods skip every
        /// access-right and printed-document check and go straight to the report.
        /// </summary>
        private bool myEnableChecking = true;

        /// <summary>
        /// Stores only the setting; the aging flag and the authentication object are filled in by
        /// Create, so instances are expected to come from there.
        /// </summary>
        internal CashPurchaseListingReport(DBSetting dbSetting)
        {
            this.myDBSetting = dbSetting;
        }

        /// <summary>
        /// Factory that picks the implementation by server type and then loads the per-database
        /// state each instance needs before use.
        /// </summary>
        public static CashPurchaseListingReport Create(DBSetting dbSetting)
        {
            CashPurchaseListingReport report = null;
            // Only SQL servers get an implementation; any other type is passed to
            // ThrowServerTypeNotSupportedException instead of building a report.
            if (dbSetting.ServerType == DBServerType.SQL)
            {
                report = new CashPurchaseListingReportSQL(dbSetting);
            }
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }
            DBRegistry registry = DBRegistry.Create(dbSetting);
            // The aging setting is read once here, so a change to the registry value affects only
            // reports created after it.
            report.myCalculateAging = registry.GetBoolean(new CalculateAgingInInvoicingReport());
            report.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            return report;
        }

        /// <summary>
        /// Previews the documents as one batch. The general preview right is checked first. Then,
        /// if printed-document rights are enabled, each key whose print count is above zero needs
        /// the printed-preview right, with a confirmation naming that document. Refusal at any step
        /// ends the method before any data is loaded.
        /// </summary>
        public void BatchPreview(long[] docKeys, bool useDefaultReport, bool showModal)
        {
            if (this.myEnableChecking)
            {
                // The second argument asks IsAccessible to handle the denied case itself; the
                // method simply returns when it reports false.
                if (!this.myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_CP_DOC_REPORT_PREVIEW", true))
                {
                    return;
                }
                SystemOptionPolicy policy = SystemOptionPolicy.GetOrCreate(this.myDBSetting);
                if (policy.GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                {
                    // One refused document stops the whole batch, not only that document.
                    foreach (long num in docKeys)
                    {
                        if (DocumentHelper.GetDocumentPrintCount(this.myDBSetting, "CP", num) > 0)
                        {
                            string documentNo = this.GetDocumentNo(num);
                            if (!this.myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_CP_PRINTED_PREVIEW", Localizer.GetString(InvoicingStringId.MsgSureToPreview, new object[] { documentNo })))
                            {
                                return;
                            }
                        }
                    }
                }
            }
            // Uses the single-document data set builder even for many keys, so the result has the
            // Master, Detail and PackageDetail shape of the document layout rather than the
            // listing layout.
            object documentListingReportDataSource = this.GetReportDataSource(docKeys, null);
            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(CashPurchaseString.BatchPrintCashPurchase, new object[0]), "INV_PURCHASE_CP_DOC_REPORT_PRINT", "INV_PURCHASE_CP_DOC_REPORT_EXPORT", "");
            reportInfo.UpdatePrintCountTableName = "CP";
            // Tag carries the keys to CheckBeforePrint and CheckBeforeExport, which cast it back
            // to long[] to re-check printed documents when the user prints or exports from the
            // preview.
            reportInfo.Tag = docKeys;
            reportInfo.CheckBeforePrintEvent += new CheckBeforeEventHandler(this.CheckBeforePrint);
            reportInfo.CheckBeforeExportEvent += new CheckBeforeEventHandler(this.CheckBeforeExport);
            // The report is opened as the document-style report, with the user's saved options
            // from GetBasicReportOption.
            ReportTool.PreviewReport("Cash Purchase Document", documentListingReportDataSource, this.myDBSetting, useDefaultReport, showModal, this.GetBasicReportOption(), reportInfo);
        }

        /// <summary>
        /// Accepts document numbers instead of keys, looks up their keys in the CP table and hands
        /// them to the key overload.
        /// </summary>
        public void BatchPreview(string[] docNos, bool useDefaultReport, bool showModal)
        {
            // The numbers are joined by ToList2String and expanded by the List2 table function, so
            // one query resolves the whole batch.
            DataTable dataTable = this.myDBSetting.GetDataTable("SELECT DocKey FROM CP WHERE DocNo IN (SELECT * FROM List2(?))", false, new object[] { StringHelper.ToList2String(docNos) });
            // When no number matches, nothing is previewed and no access check runs.
            if ((dataTable != null) && (dataTable.Rows.Count > 0))
            {
                long[] docKeys = new long[dataTable.Rows.Count];
                for (int i = 0; i < dataTable.Rows.Count; i++)
                {
                    docKeys[i] = Convert.ToInt64(dataTable.Rows[i][0]);
                }
                this.BatchPreview(docKeys, useDefaultReport, showModal);
            }
        }

        /// <summary>
        /// Handler run before export from a batch preview. It returns false to block the export as
        /// soon as the user is refused the printed-export right for any already-printed document in
        /// Tag. It returns true when checking is off, Tag is null, or printed-document rights are
        /// disabled.
        /// </summary>
        private bool CheckBeforeExport(ReportInfo reportInfo)
        {
            if ((this.myEnableChecking && (reportInfo.Tag != null)) && SystemOptionPolicy.GetOrCreate(this.myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                // Tag must hold a long[]; BatchPreview stores the docKeys array there.
                foreach (long num in (long[]) reportInfo.Tag)
                {
                    if (DocumentHelper.GetDocumentPrintCount(this.myDBSetting, "CP", num) > 0)
                    {
                        string documentNo = this.GetDocumentNo(num);
                        // This overload passes null as the second argument and the confirmation
                        // text as the third, unlike the two-argument calls in the batch methods.
                        if (!this.myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_CP_PRINTED_EXPORT", null, Localizer.GetString(InvoicingStringId.MsgSureToExport, new object[] { documentNo })))
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Same check as CheckBeforeExport, but for printing: each already-printed key in Tag needs
        /// the printed-print right, and the first refusal returns false.
        /// </summary>
        private bool CheckBeforePrint(ReportInfo reportInfo)
        {
            if ((this.myEnableChecking && (reportInfo.Tag != null)) && SystemOptionPolicy.GetOrCreate(this.myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                foreach (long num in (long[]) reportInfo.Tag)
                {
                    if (DocumentHelper.GetDocumentPrintCount(this.myDBSetting, "CP", num) > 0)
                    {
                        string documentNo = this.GetDocumentNo(num);
                        if (!this.myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_CP_PRINTED_PRINT", null, Localizer.GetString(InvoicingStringId.MsgSureToPrint, new object[] { documentNo })))
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Prints the documents directly, without a preview. The rights are checked in the same
        /// order as BatchPreview, but using the print right names.
        /// </summary>
        public void BatchPrint(long[] docKeys, bool useDefaultReport)
        {
            // The whole check block is skipped when AccessRight or the general option policy is
            // null, not only when checking is disabled.
            if ((this.myEnableChecking && (this.myUserAuthentication.AccessRight != null)) && (SystemOptionPolicy.GetOrCreate(this.myDBSetting).GeneralSystemOptionPolicy != null))
            {
                if (!this.myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_CP_DOC_REPORT_PRINT", true))
                {
                    return;
                }
                SystemOptionPolicy policy = SystemOptionPolicy.GetOrCreate(this.myDBSetting);
                if (policy.GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                {
                    foreach (long num in docKeys)
                    {
                        if (DocumentHelper.GetDocumentPrintCount(this.myDBSetting, "CP", num) > 0)
                        {
                            string documentNo = this.GetDocumentNo(num);
                            // Any refused document aborts the whole print run before the data
                            // source is built.
                            if (!this.myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_CP_PRINTED_PRINT", Localizer.GetString(InvoicingStringId.MsgSureToPrint, new object[] { documentNo })))
                            {
                                return;
                            }
                        }
                    }
                }
            }
            object documentListingReportDataSource = this.GetReportDataSource(docKeys, null);
            // No Tag and no CheckBefore handlers are attached here, because the printed-document
            // checks above have already run for every key.
            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(CashPurchaseString.BatchPrintCashPurchase, new object[0]), "INV_PURCHASE_CP_DOC_REPORT_PRINT", "INV_PURCHASE_CP_DOC_REPORT_EXPORT", "");
            reportInfo.UpdatePrintCountTableName = "CP";
            ReportTool.PrintReport("Cash Purchase Document", documentListingReportDataSource, this.myDBSetting, useDefaultReport, this.GetBasicReportOption(), reportInfo);
        }

        /// <summary>
        /// Number-based overload; it resolves the keys with the same List2 query as BatchPreview
        /// and does nothing when none match.
        /// </summary>
        public void BatchPrint(string[] docNos, bool useDefaultReport)
        {
            DataTable dataTable = this.myDBSetting.GetDataTable("SELECT DocKey FROM CP WHERE DocNo IN (SELECT * FROM List2(?))", false, new object[] { StringHelper.ToList2String(docNos) });
            if ((dataTable != null) && (dataTable.Rows.Count > 0))
            {
                long[] docKeys = new long[dataTable.Rows.Count];
                for (int i = 0; i < dataTable.Rows.Count; i++)
                {
                    docKeys[i] = Convert.ToInt64(dataTable.Rows[i][0]);
                }
                this.BatchPrint(docKeys, useDefaultReport);
            }
        }

        /// <summary>
        /// Hook with an empty body in the base; the SQL subclass fills resultDataTable from the
        /// listing criteria.
        /// </summary>
        internal virtual void DocumentListingBasicSearch(CashPurchaseReportingCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
        }

        /// <summary>
        /// Hook with an empty body in the base; the SQL subclass fills resultDataTable from the
        /// advanced criteria.
        /// </summary>
        internal virtual void AdvSearch2(CashPurchaseAdvanceCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
        }

        /// <summary>
        /// Exports one document to a file with the named report layout. When checking is on, it
        /// needs the export right and, for an already-printed document, the printed-export right;
        /// either refusal returns without writing anything.
        /// </summary>
        public void ExportByReportName(long docKey, string fileName, ExportFormat exportFormat, string reportName)
        {
            if (this.myEnableChecking)
            {
                if (!this.myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_CP_DOC_REPORT_EXPORT", true))
                {
                    return;
                }
                SystemOptionPolicy policy = SystemOptionPolicy.GetOrCreate(this.myDBSetting);
                // The print count is read only when printed-document rights are enabled, because
                // the && stops before the query otherwise.
                if (policy.GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && (DocumentHelper.GetDocumentPrintCount(this.myDBSetting, "CP", docKey) > 0))
                {
                    string documentNo = this.GetDocumentNo(docKey);
                    if (!this.myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_CP_PRINTED_EXPORT", Localizer.GetString(InvoicingStringId.MsgSureToPreview, new object[] { documentNo })))
                    {
                        return;
                    }
                }
            }
            // The title gets an empty argument, and DocType marks the data as cash purchase for
            // ReportTool.
            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(CashPurchaseString.CashPurchase, new object[] { "" }), "", "", "");
            reportInfo.DocType = "CP";
            ReportTool.ExportReportByName(reportName, this.GetReportDataSource(docKey), this.myDBSetting, this.GetBasicReportOption(), reportInfo, fileName, exportFormat);
        }

        /// <summary>
        /// Looks up the key for a document number and exports it; an unknown number does nothing.
        /// </summary>
        public void ExportByReportName(string docNo, string fileName, ExportFormat exportFormat, string reportName)
        {
            DataTable dataTable = this.myDBSetting.GetDataTable("SELECT DocKey FROM CP WHERE DocNo = ?", false, new object[] { docNo });
            if ((dataTable != null) && (dataTable.Rows.Count > 0))
            {
                // Only the first matching row is used if more than one document shares the number.
                this.ExportByReportName(Convert.ToInt64(dataTable.Rows[0][0]), fileName, exportFormat, reportName);
            }
        }

        /// <summary>
        /// Returns the user's saved report options, or a fresh default when none can be used.
        /// </summary>
        public BasicReportOption GetBasicReportOption()
        {
            BasicReportOption option = null;
            // Any failure while loading, including a stored object of another type failing the
            // cast, is swallowed so the default below is used instead.
            try
            {
                option = (BasicReportOption) PersistenceUtil.LoadUserSetting("CashPurchaseReportOption.setting");
            }
            catch
            {
            }
            if (option == null)
            {
                option = new BasicReportOption();
            }
            return option;
        }

        /// <summary>
        /// Builds sample listing data for the report designer. The keys passed on are taken from
        /// the sample Master rows, and an empty advanced criteria object is supplied so its
        /// criteria table is still added.
        /// </summary>
        internal object GetDocumentListingReportDesignerDataSource(CashPurchaseReportingCriteria criteria)
        {
            // The loader adds fixed creditor-code grouping and date sort columns, so the GroupID
            // relation built later always has a column to bind.
            DataSet dsReportData = this.LoadDocumentListingReportDesignerData();
            List<long> list = new List<long>();
            foreach (DataRow row in dsReportData.Tables["Master"].Rows)
            {
                list.Add(Convert.ToInt64(row["DocKey"]));
            }
            return this.PreparingDocumentListingReportDataSet(dsReportData, list.ToArray(), criteria, "Cash Purchase Listing", new CashPurchaseAdvanceCriteria(this.myDBSetting));
        }

        /// <summary>
        /// Public entry for listing reports on chosen keys, using the grouping, sorting and report
        /// options in criteria.
        /// </summary>
        public object GetDocumentListingReportDataSource(long[] docKeys, CashPurchaseReportingCriteria criteria, CashPurchaseAdvanceCriteria advancedCriteria)
        {
            // A null criteria is replaced before loading, so LoadDocumentListingReportData
            // receives criteria and can add the sort and group columns the listing relations read.
            if (criteria == null) criteria = new CashPurchaseReportingCriteria();
            DataSet dataSet = this.LoadDocumentListingReportData(docKeys, criteria);
            return this.PreparingDocumentListingReportDataSet(dataSet, docKeys, criteria, "Cash Purchase Listing", advancedCriteria);
        }

        /// <summary>
        /// Designer data for the single-document layout, built from the sample rows in
        /// LoadDesignReportData.
        /// </summary>
        internal object GetReportDesignerDataSource()
        {
            DataSet dsReportData = this.LoadDesignReportData();
            // Document report control runs on the raw tables, before they are moved into the
            // report data set.
            InvoicingCommonCommand.RunDocumentReportControl(this.myDBSetting, dsReportData, "CP");
            return this.PreparingReportDataSet(dsReportData);
        }

        /// <summary>
        /// Data for one document: it loads, applies report control, then reshapes.
        /// </summary>
        public object GetReportDataSource(long docKey)
        {
            DataSet dsReportData = this.LoadReportData(docKey);
            InvoicingCommonCommand.RunDocumentReportControl(this.myDBSetting, dsReportData, "CP");
            return this.PreparingReportDataSet(dsReportData);
        }

        /// <summary>
        /// Data for several documents in the document layout. criteria only shapes the loader's
        /// extra columns and may be null, because PreparingReportDataSet does not read GroupID.
        /// </summary>
        public object GetReportDataSource(long[] docKeys, CashPurchaseReportingCriteria criteria)
        {
            DataSet dsReportData = this.LoadDocumentListingReportData(docKeys, criteria);
            InvoicingCommonCommand.RunDocumentReportControl(this.myDBSetting, dsReportData, "CP");
            return this.PreparingReportDataSet(dsReportData);
        }

        /// <summary>
        /// The base has no lookup and returns an empty number; the SQL subclass reads it from CP.
        /// </summary>
        protected virtual string GetDocumentNo(long docKey)
        {
            return "";
        }

        /// <summary>
        /// The load hooks below return null in the base. The builders index Tables on the result,
        /// so a subclass must return a data set with Master, Detail and PackageDetail in that
        /// order.
        /// </summary>
        protected virtual DataSet LoadDesignReportData()
        {
            return null;
        }

        protected virtual DataSet LoadReportData(long docKey)
        {
            return null;
        }

        protected virtual DataSet LoadDocumentListingReportData(long[] docKeys, CashPurchaseReportingCriteria criteria)
        {
            return null;
        }

        protected virtual DataSet LoadDocumentListingReportDesignerData()
        {
            return null;
        }

        /// <summary>
        /// Turns loaded listing data into the listing report data set. It moves in Master and
        /// Detail, adds a one-row Report Option table that describes the criteria, and adds the
        /// advanced criteria table when there is one. It optionally adds creditor aging, then
        /// generates the group summary and links the tables with relations.
        /// </summary>
        private DocumentReportDataSet PreparingDocumentListingReportDataSet(DataSet dsReportData, long[] docKeys, CashPurchaseReportingCriteria criteria, string dataName, CashPurchaseAdvanceCriteria advancedCriteria)
        {
            DocumentReportDataSet set = new DocumentReportDataSet(this.myDBSetting, dataName, "Cash Purchase Master", "Cash Purchase Detail");
            // A DataTable can belong to only one DataSet, so each table is removed from the loaded
            // set before it is added here. After Master is removed, Tables[0] refers to Detail, so
            // reading index 0 twice takes Master and then Detail. PackageDetail stays behind and
            // is not part of the listing data set.
            DataTable table = dsReportData.Tables[0];
            dsReportData.Tables.Remove(table);
            set.Tables.Add(table);
            DataTable table2 = dsReportData.Tables[0];
            dsReportData.Tables.Remove(table2);
            set.Tables.Add(table2);
            // This table gives the report layout readable values for the criteria; it always gets
            // exactly one row.
            DataTable table3 = new DataTable("Report Option");
            table3.Columns.Add("Criteria", typeof(string));
            table3.Columns.Add("ShowCriteria", typeof(string));
            table3.Columns.Add("GroupBy", typeof(string));
            table3.Columns.Add("SortBy", typeof(string));
            table3.Columns.Add("FromDate", typeof(DateTime));
            table3.Columns.Add("ToDate", typeof(DateTime));
            table3.Columns.Add("DocumentFilterTypeString", typeof(string));
            table3.Columns.Add("CreditorFilterTypeString", typeof(string));
            table3.Columns.Add("CreditorTypeFilterTypeString", typeof(string));
            table3.Columns.Add("PurchaseAgentFilterTypeString", typeof(string));
            table3.Columns.Add("CurrencyFilterTypeString", typeof(string));
            table3.Columns.Add("AreaFilterTypeString", typeof(string));
            table3.Columns.Add("PurchaseLocationFilterTypeString", typeof(string));
            table3.Columns.Add("CancelledStatus", typeof(string));
            // Null criteria is replaced so every field below can be read. The row then shows the
            // defaults of a new criteria object.
            if (criteria == null)
            {
                criteria = new CashPurchaseReportingCriteria();
            }
            DataRow row = table3.NewRow();
            row["Criteria"] = criteria.ReadableText;
            row["ShowCriteria"] = criteria.IsShowCriteria ? "Yes" : "No";
            row["GroupBy"] = criteria.GroupBy;
            row["SortBy"] = criteria.SortBy;
            // Only a range filter carries real bounds. Any other filter type is written as the
            // widest span, MinValue to MaxValue.
            if (criteria.DateFilter.Type == FilterType.ByRange)
            {
                // An open end of the range is detected as null or as text that is empty, and is
                // written as MinValue. For example, a range with no From and a set To gives
                // FromDate = MinValue and ToDate = that date.
                if ((criteria.DateFilter.From == null) || (criteria.DateFilter.From.ToString().Length == 0))
                {
                    row["FromDate"] = DateTime.MinValue;
                }
                else
                {
                    row["FromDate"] = (DateTime) criteria.DateFilter.From;
                }
                // An empty upper bound becomes MaxValue, so the printed range still reads as
                // unbounded on that side.
                if ((criteria.DateFilter.To == null) || (criteria.DateFilter.To.ToString().Length == 0))
                {
                    row["ToDate"] = DateTime.MaxValue;
                }
                else
                {
                    row["ToDate"] = (DateTime) criteria.DateFilter.To;
                }
            }
            else
            {
                row["FromDate"] = DateTime.MinValue;
                row["ToDate"] = DateTime.MaxValue;
            }
            row["DocumentFilterTypeString"] = criteria.DocumentFilter.ToFilterTypeString();
            row["CreditorFilterTypeString"] = criteria.CreditorFilter.ToFilterTypeString();
            row["CreditorTypeFilterTypeString"] = criteria.CreditorTypeFilter.ToFilterTypeString();
            row["PurchaseAgentFilterTypeString"] = criteria.AgentFilter.ToFilterTypeString();
            row["CurrencyFilterTypeString"] = criteria.CurrencyFilter.ToFilterTypeString();
            row["AreaFilterTypeString"] = criteria.AreaFilter.ToFilterTypeString();
            row["PurchaseLocationFilterTypeString"] = criteria.PurchaseLocationFilter.ToFilterTypeString();
            // Any option other than All and Cancelled falls to the last branch and is shown as
            // "Show Uncancelled".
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
            table3.Rows.Add(row);
            set.Tables.Add(table3);
            if (advancedCriteria != null)
            {
                set.Tables.Add(advancedCriteria.BuildSearchCriteriaTable());
            }
            // Collects every Master row's creditor code, with repeats, as the account list for the
            // aging calculation.
            ArrayList list = new ArrayList(set.Tables[0].Rows.Count);
            foreach (DataRow masterRow in set.Tables[0].Rows)
            {
                list.Add(masterRow["CreditorCode"].ToString());
            }
            if (this.myCalculateAging)
            {
                CalculateAging aging = new CalculateAging(this.myDBSetting);
                aging.GetCreditorAging(list);
                // Copies are added so renaming them and placing them in this set leaves the aging
                // object's own tables untouched.
                DataTable table4 = aging.AgingDataTable.Copy();
                table4.TableName = "Aging";
                set.Tables.Add(table4);
                DataTable table5 = aging.ReportOptionAgingDataTable.Copy();
                table5.TableName = "Aging Options";
                set.Tables.Add(table5);
                // Relations here and below pass false for createConstraints, so no unique or
                // foreign-key constraint is added. Several documents for one creditor, or
                // creditors without aging rows, therefore do not throw.
                DataRelation relation = new DataRelation("CreditorAgingRelation", set.Tables["Master"].Columns["CreditorCode"], table4.Columns["AccNo"], false);
                set.Relations.Add(relation);
                DataTable table6 = aging.AgingDetailDataTable.Copy();
                table6.TableName = "Aging Detail";
                set.Tables.Add(table6);
                // Links each aging row to its detail rows through GroupCreditorCode.
                DataRelation relation2 = new DataRelation("AgingMasterDetailRelation", table4.Columns["AccNo"], table6.Columns["GroupCreditorCode"], false);
                set.Relations.Add(relation2);
            }
            PurchaseReportHelper helper = new PurchaseReportHelper(set, this.myDBSetting);
            // The GroupBy value is read back from the Report Option row. GenerateSummary1 must
            // leave an "Item Code Analysis by Group ID" table with a GroupID column, because the
            // next relation indexes it by name.
            helper.GenerateSummary1(docKeys, "CP", table3.Rows[0]["GroupBy"].ToString());
            // Master must carry a GroupID column, which only exists when the loader added grouping
            // columns.
            DataRelation relation3 = new DataRelation("MasterItemDetailRelation", set.Tables["Master"].Columns["GroupID"], set.Tables["Item Code Analysis by Group ID"].Columns["GroupID"], false);
            set.Relations.Add(relation3);
            DataRelation relation4 = new DataRelation("MasterDetailRelation", set.Tables["Master"].Columns["DocKey"], set.Tables["Detail"].Columns["DocKey"], false);
            set.Relations.Add(relation4);
            // Default tables are added last, after all the report-specific tables and relations.
            set.AddDefaultTables();
            return set;
        }

        /// <summary>
        /// Turns loaded document data into the single-document report data set. It moves Master,
        /// Detail and PackageDetail in, adds amount wording and due dates to Master, and adds tax
        /// descriptions and, optionally, aging. It then relates all tables and adds tax summary and
        /// transfer status.
        /// </summary>
        private DocumentReportDataSet PreparingReportDataSet(DataSet dsReportData)
        {
            DocumentReportDataSet set = new DocumentReportDataSet(this.myDBSetting, "Cash Purchase", "Cash Purchase Master", "Cash Purchase Detail");
            // Same remove-then-add pattern as the listing builder, taken three times from index 0.
            // The loader's order decides which table is Master, Detail and PackageDetail.
            DataTable table = dsReportData.Tables[0];
            dsReportData.Tables.Remove(table);
            set.Tables.Add(table);
            DataTable table2 = dsReportData.Tables[0];
            dsReportData.Tables.Remove(table2);
            set.Tables.Add(table2);
            DataTable table3 = dsReportData.Tables[0];
            dsReportData.Tables.Remove(table3);
            set.Tables.Add(table3);
            Currency currency = Currency.Create(this.myDBSetting);
            // Adds wording columns for the two totals so the layout can print the amounts in
            // words.
            currency.AddColumnsToFillNumberWording(set.Tables[0], "NetTotal");
            currency.AddColumnsToFillNumberWording(set.Tables[0], "FinalTotal");
            // DueDate is not loaded from the view; it is added here and computed for each row in
            // the loop below.
            set.Tables[0].Columns.Add("DueDate", Type.GetType("System.DateTime"));
            ArrayList list = new ArrayList(set.Tables[0].Rows.Count);
            DisplayTerm term = DisplayTerm.Create(this.myDBSetting);
            foreach (DataRow row in set.Tables[0].Rows)
            {
                // Each document's due date comes from its display term applied to its document
                // date.
                row["DueDate"] = term.GetDueDate(row["DisplayTerm"].ToString(), Convert.ToDateTime(row["DocDate"]));
                list.Add(row["CreditorCode"].ToString());
            }
            // Tax descriptions are added to Master and Detail before the tax summary below is
            // calculated.
            CYDETOR.TelroNex.Common.CommonFunction.AddTaxDescription(this.myDBSetting, set.Tables["Master"], set.Tables["Detail"]);
            if (this.myCalculateAging)
            {
                CalculateAging aging = new CalculateAging(this.myDBSetting);
                aging.GetCreditorAging(list);
                DataTable table4 = aging.AgingDataTable.Copy();
                table4.TableName = "Aging";
                set.Tables.Add(table4);
                DataTable table5 = aging.ReportOptionAgingDataTable.Copy();
                table5.TableName = "Aging Options";
                set.Tables.Add(table5);
                DataRelation relation = new DataRelation("CreditorAgingRelation", set.Tables["Master"].Columns["CreditorCode"], table4.Columns["AccNo"], false);
                set.Relations.Add(relation);
                DataTable table6 = aging.AgingDetailDataTable.Copy();
                table6.TableName = "Aging Detail";
                set.Tables.Add(table6);
                DataRelation relation2 = new DataRelation("AgingMasterDetailRelation", table4.Columns["AccNo"], table6.Columns["GroupCreditorCode"], false);
                set.Relations.Add(relation2);
            }
            // Detail lines are tied to their document by DocKey, and package lines to their parent
            // detail line by ParentDtlKey against DtlKey.
            DataRelation relation3 = new DataRelation("MasterDetailRelation", set.Tables["Master"].Columns["DocKey"], set.Tables["Detail"].Columns["DocKey"], false);
            set.Relations.Add(relation3);
            DataRelation relation4 = new DataRelation("SubDetailRelation", set.Tables["Detail"].Columns["DtlKey"], set.Tables["PackageDetail"].Columns["ParentDtlKey"], false);
            set.Relations.Add(relation4);
            DataTable table7 = CYDETOR.TelroNex.Common.CommonFunction.CalculateTaxSummary(this.myDBSetting, set.Tables["Master"], set.Tables["Detail"], set.Tables["PackageDetail"]);
            // The calculated summary is added only when no TaxSummary table exists yet. Either way
            // the relation below needs a TaxSummary table with a DocKey column.
            if (!set.Tables.Contains("TaxSummary"))
            {
                set.Tables.Add(table7);
            }
            DataRelation relation5 = new DataRelation("CashPurchaseTaxSummaryRelation", set.Tables["Master"].Columns["DocKey"], set.Tables["TaxSummary"].Columns["DocKey"], false);
            set.Relations.Add(relation5);
            PurchaseReportHelper helper = new PurchaseReportHelper(set, this.myDBSetting);
            // Transfer status for the CP documents is generated on this set before the default
            // tables are appended.
            helper.GenerateTransferStatus("CP");
            set.AddDefaultTables();
            return set;
        }

        /// <summary>
        /// Lets a caller turn off every access-right check in this instance; the flag is read each
        /// time a check runs.
        /// </summary>
        public bool EnableChecking
        {
            get
            {
                return this.myEnableChecking;
            }
            set
            {
                this.myEnableChecking = value;
            }
        }

        /// <summary>
        /// SQL Server implementation. It loads report data from the vCashPurchase views and runs
        /// the listing searches against CP with ADO.NET.
        /// </summary>
        public class CashPurchaseListingReportSQL : CashPurchaseListingReport
        {
            internal CashPurchaseListingReportSQL(DBSetting dbSetting) : base(dbSetting)
            {
            }

            protected override string GetDocumentNo(long docKey)
            {
                // A missing document yields an empty number, which the confirmation messages then
                // show.
                object docNo = this.myDBSetting.ExecuteScalar("SELECT DocNo FROM CP WHERE DocKey=?", new object[] { docKey });
                if (docNo == null)
                {
                    return "";
                }
                return docNo.ToString();
            }

            protected override DataSet LoadDesignReportData()
            {
                // Designer sample: the first five documents by key. The detail and package queries
                // repeat the same TOP 5 subquery so that all three tables describe the same
                // documents.
                string commandText = "SELECT TOP 5 * FROM vCashPurchase ORDER BY DOCKEY";
                // The left join to ItemPrice on creditor, item and UOM adds the supplier's item
                // code and Ref without dropping lines that have no price record. Only lines marked
                // PrintOut = 'T' are loaded, and the SG_ columns are aliases of existing detail
                // columns.
                string detailSql = " SELECT A.*, C.SuppCustItemCode as SupplierItemCode, C.Ref,  A.Location AS SG_Location, A.ProjNo AS SG_ProjNo, A.DeptNo AS SG_DeptNo,  A.BatchNo AS SG_BatchNo, A.FromDocNo AS SG_FromDocNo  FROM  vCashPurchaseDetail A INNER JOIN vCashPurchase B  ON A.DocKey = B.DocKey Left Outer Join ItemPrice C  ON (B.CreditorCode = C.AccNo AND A.ItemCode = C.ItemCode AND A.UOM = C.UOM)  WHERE (A.DocKey In (SELECT TOP 5 DocKey FROM vCashPurchase ORDER BY DOCKEY)) And A.PrintOut = 'T' ORDER BY A.DocKey, A.Seq";
                string packageDetailSql = " SELECT A.* FROM vCashPurchaseSubDetail A  WHERE (A.DocKey In (SELECT TOP 5 DocKey FROM vCashPurchase ORDER BY DOCKEY)) And A.PrintOut = 'T' ORDER BY A.DocKey, A.Seq";
                DataSet dataSet = new DataSet();
                this.myDBSetting.LoadDataSet(dataSet, "Master", commandText, false, new object[0]);
                this.myDBSetting.LoadDataSet(dataSet, "Detail", detailSql, false, new object[0]);
                this.myDBSetting.LoadDataSet(dataSet, "PackageDetail", packageDetailSql, false, new object[0]);
                return dataSet;
            }

            protected override DataSet LoadReportData(long docKey)
            {
                // Loads one document with the same three queries as the designer, filtered by the
                // @DocKey parameter and ordered by line sequence.
                string commandText = "SELECT * FROM vCashPurchase WHERE DocKey=@DocKey";
                string detailSql = "SELECT A.*, C.SuppCustItemCode as SupplierItemCode, C.Ref,  A.Location AS SG_Location, A.ProjNo AS SG_ProjNo, A.DeptNo AS SG_DeptNo,  A.BatchNo AS SG_BatchNo, A.FromDocNo AS SG_FromDocNo  FROM  vCashPurchaseDetail A INNER JOIN vCashPurchase B  ON A.DocKey = B.DocKey Left Outer Join ItemPrice C  ON (B.CreditorCode = C.AccNo AND A.ItemCode = C.ItemCode AND A.UOM = C.UOM)  WHERE (A.DocKey = @DocKey) AND A.PrintOut = 'T' ORDER BY A.Seq";
                string packageDetailSql = "SELECT A.* FROM vCashPurchaseSubDetail A WHERE (A.DocKey = @DocKey) And A.PrintOut = 'T' ORDER BY A.Seq";
                DataSet dataSet = new DataSet();
                this.myDBSetting.LoadDataSet(dataSet, "Master", commandText, false, new object[] { new SqlParameter("@DocKey", docKey) });
                this.myDBSetting.LoadDataSet(dataSet, "Detail", detailSql, false, new object[] { new SqlParameter("@DocKey", docKey) });
                this.myDBSetting.LoadDataSet(dataSet, "PackageDetail", packageDetailSql, false, new object[] { new SqlParameter("@DocKey", docKey) });
                return dataSet;
            }

            protected override DataSet LoadDocumentListingReportDesignerData()
            {
                // Up to 100 sample documents. The {0} and {1} placeholders after * receive a date
                // SortID and creditor-code grouping columns, so the listing designer always has
                // GroupID fields.
                string commandText = "SELECT TOP 100 * {0} {1} FROM vCashPurchase ";
                string detailSql = "SELECT A.*, C.SuppCustItemCode as SupplierItemCode, C.Ref  FROM  vCashPurchaseDetail A INNER JOIN vCashPurchase B  ON A.DocKey = B.DocKey Left Outer Join ItemPrice C  ON (B.CreditorCode = C.AccNo AND A.ItemCode = C.ItemCode AND A.UOM = C.UOM)  WHERE A.DocKey IN (SELECT TOP 100 DocKey FROM vCashPurchase) AND A.PrintOut = 'T' ORDER BY A.DocKey, A.Seq";
                string packageDetailSql = "SELECT * FROM vCashPurchaseSubDetail WHERE DocKey IN (SELECT TOP 100 DocKey FROM vCashPurchase) AND PrintOut = 'T' ORDER BY DocKey, Seq";
                // Style 112 formats the date as yyyymmdd, which sorts in date order as plain text.
                string sortIdColumn = ",convert(nvarchar(10),vCashPurchase.DocDate,112) AS SortID ";
                string groupIdColumns = ",vCashPurchase.CreditorCode AS GroupID, 'Creditor Code' AS GroupIDName, vCashPurchase.CreditorCode AS GroupIDDisplay, vCashPurchase.CreditorName AS GroupIDDescription ";
                commandText = string.Format(commandText, sortIdColumn, groupIdColumns);
                DataSet dataSet = new DataSet();
                this.myDBSetting.LoadDataSet(dataSet, "Master", commandText, false, new object[0]);
                this.myDBSetting.LoadDataSet(dataSet, "Detail", detailSql, false, new object[0]);
                this.myDBSetting.LoadDataSet(dataSet, "PackageDetail", packageDetailSql, false, new object[0]);
                return dataSet;
            }

            protected override DataSet LoadDocumentListingReportData(long[] docKeys, CashPurchaseReportingCriteria criteria)
            {
                // The same {0} and {1} placeholders are filled below from the criteria. All three
                // queries share one @DocKeyList parameter holding the keys as comma-separated
                // text, which the LIST function expands.
                string commandText = "SELECT * {0} {1} FROM vCashPurchase WHERE DocKey IN (SELECT * FROM LIST(@DocKeyList))";
                string detailSql = "SELECT A.*, C.SuppCustItemCode as SupplierItemCode, C.Ref,  A.Location AS SG_Location, A.ProjNo AS SG_ProjNo, A.DeptNo AS SG_DeptNo,  A.BatchNo AS SG_BatchNo, A.FromDocNo AS SG_FromDocNo  FROM  vCashPurchaseDetail A INNER JOIN vCashPurchase B  ON A.DocKey = B.DocKey Left Outer Join ItemPrice C  ON (B.CreditorCode = C.AccNo AND A.ItemCode = C.ItemCode AND A.UOM = C.UOM)  WHERE A.DocKey IN (SELECT * FROM LIST(@DocKeyList)) AND A.PrintOut = 'T' ORDER BY A.DocKey, A.Seq";
                string packageDetailSql = "SELECT * FROM vCashPurchaseSubDetail WHERE DocKey IN (SELECT * FROM LIST(@DocKeyList)) And PrintOut = 'T' ORDER BY Seq";
                // With null criteria both stay empty, so Master has no SortID or GroupID columns.
                string sortIdColumn = "";
                string groupIdColumns = "";
                if (criteria != null)
                {
                    // Sorting by number uses DocNo itself; sorting by date uses the yyyymmdd text.
                    // Any other sort option adds no SortID column.
                    if (criteria.SortBy == ListingSortByOption.DocumentNo)
                    {
                        sortIdColumn = ",vCashPurchase.DocNo AS SortID";
                    }
                    else if (criteria.SortBy == ListingSortByOption.Date)
                    {
                        sortIdColumn = ",convert(nvarchar(10),vCashPurchase.DocDate,112) AS SortID ";
                    }
                    // Each grouping adds the same four columns: GroupID for the relation and
                    // summary, a fixed GroupIDName label, and display and description values. None
                    // uses empty strings, so all documents fall into one group. A GroupBy value
                    // matched by no branch adds no group columns.
                    if (criteria.GroupBy == ListingGroupByOption.None)
                    {
                        groupIdColumns = ",'' AS GroupID, '' AS GroupIDName, '' AS GroupIDDisplay, '' AS GroupIDDescription ";
                    }
                    else if (criteria.GroupBy == ListingGroupByOption.CreditorCode)
                    {
                        groupIdColumns = ",vCashPurchase.CreditorCode AS GroupID, 'Creditor Code' AS GroupIDName, vCashPurchase.CreditorCode AS GroupIDDisplay, vCashPurchase.CreditorName AS GroupIDDescription ";
                    }
                    else if (criteria.GroupBy == ListingGroupByOption.CreditorType)
                    {
                        groupIdColumns = ",vCashPurchase.CreditorType AS GroupID, 'Creditor Type' AS GroupIDName, vCashPurchase.CreditorType AS GroupIDDisplay, vCashPurchase.CreditorTypeDescription AS GroupIDDescription ";
                    }
                    else if (criteria.GroupBy == ListingGroupByOption.Agent)
                    {
                        groupIdColumns = ",vCashPurchase.PurchaseAgent AS GroupID, 'Purchase Agent' AS GroupIDName, vCashPurchase.PurchaseAgent AS GroupIDDisplay, vCashPurchase.PurchaseAgentDescription AS GroupIDDescription ";
                    }
                    else if (criteria.GroupBy == ListingGroupByOption.Currency)
                    {
                        groupIdColumns = ",vCashPurchase.CurrencyCode AS GroupID, 'Currency Code' AS GroupIDName, vCashPurchase.CurrencyCode AS GroupIDDisplay, vCashPurchase.CurrencyWord AS GroupIDDescription ";
                    }
                    else if (criteria.GroupBy == ListingGroupByOption.Area)
                    {
                        groupIdColumns = ",vCashPurchase.CreditorAreaCode AS GroupID, 'Area Code' AS GroupIDName, vCashPurchase.CreditorAreaCode AS GroupIDDisplay, vCashPurchase.CreditorAreaDescription AS GroupIDDescription ";
                    }
                    else if (criteria.GroupBy == ListingGroupByOption.PurchaseLocation)
                    {
                        groupIdColumns = ",vCashPurchase.PurchaseLocation AS GroupID, 'Purchase Location' AS GroupIDName, vCashPurchase.PurchaseLocation AS GroupIDDisplay, vCashPurchase.PurchaseLocation AS GroupIDDescription ";
                    }
                    else if (criteria.GroupBy == ListingGroupByOption.Date)
                    {
                        // Style 23 gives year-month-day with dashes, which are replaced by
                        // slashes. Style 103 gives day/month/year, whose slashes are stripped for
                        // the display value and kept in the description.
                        groupIdColumns = ",replace(convert(nvarchar(10),vCashPurchase.DocDate,23),'-','/') AS GroupID, 'Date' AS GroupIDName, replace(convert(nvarchar(10),vCashPurchase.DocDate,103) , '/', '') AS GroupIDDisplay, 'Group By ' + convert(nvarchar(10),vCashPurchase.DocDate,103) As GroupIDDescription ";
                    }
                    else if (criteria.GroupBy == ListingGroupByOption.Month)
                    {
                        // Converting style 112 into nvarchar(6) keeps only the year and month
                        // digits, so every document in a month shares one GroupID. The display
                        // value is built from the month name and year.
                        groupIdColumns = ",convert(nvarchar(6),vCashPurchase.DocDate,112) AS GroupID, 'Month' AS GroupIDName, DateName(mm,vCashPurchase.DocDate) + ' '+ cast(year(vCashPurchase.DocDate) as varchar(4)) AS GroupIDDisplay, 'Group By ' + DateName(mm,vCashPurchase.DocDate) + ' '+ cast(year(vCashPurchase.DocDate) as varchar(4)) AS GroupIDDescription ";
                    }
                    else if (criteria.GroupBy == ListingGroupByOption.Year)
                    {
                        // nvarchar(4) keeps only the year digits of the style 112 text, and those
                        // digits serve as ID, display and description.
                        groupIdColumns = ",convert(nvarchar(4),vCashPurchase.DocDate,112) AS GroupID, 'Year' AS GroupIDName, convert(nvarchar(4),vCashPurchase.DocDate,112) AS GroupIDDisplay, 'Group By ' + convert(nvarchar(4),vCashPurchase.DocDate,112) AS GroupIDDescription ";
                    }
                }
                // Both placeholders are always filled, possibly with empty text, so the statement
                // stays valid in every case.
                commandText = string.Format(commandText, sortIdColumn, groupIdColumns);
                string docKeyList = StringHelper.IListToCommaString(docKeys);
                DataSet dataSet = new DataSet();
                this.myDBSetting.LoadDataSet(dataSet, "Master", commandText, false, new object[] { new SqlParameter("@DocKeyList", docKeyList) });
                this.myDBSetting.LoadDataSet(dataSet, "Detail", detailSql, false, new object[] { new SqlParameter("@DocKeyList", docKeyList) });
                this.myDBSetting.LoadDataSet(dataSet, "PackageDetail", packageDetailSql, false, new object[] { new SqlParameter("@DocKeyList", docKeyList) });
                return dataSet;
            }

            /// <summary>
            /// Runs the listing search into resultDataTable. The SQL combines the selected columns,
            /// criteria, purchase-agent and per-user filters. Earlier results are either cleared or
            /// kept, and rows that were ticked stay ticked after the refill.
            /// </summary>
            internal override void DocumentListingBasicSearch(CashPurchaseReportingCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
            {
                // The flag is set only when the creditor type or area filter is narrowed from All,
                // and it is passed to the column SQL builder.
                bool includeCreditor = false;
                if ((criteria.CreditorTypeFilter.Type != FilterType.All) || (criteria.AreaFilter.Type != FilterType.All))
                {
                    includeCreditor = true;
                }
                string sql = ((InvoicingCommonCommand) CashPurchaseCommand.Create(this.myDBSetting)).BuildPurchaseSQLFromCommaSeparatedString(columnName, includeCreditor);
                // The connection is created here and closed in finally, whether the search
                // succeeds or throws.
                SqlConnection connection = new SqlConnection(this.myDBSetting.ConnectionString);
                try
                {
                    long[] checkedDocKeys = null;
                    SqlCommand command = new SqlCommand {
                        Connection = connection
                    };
                    // GetWhereSQL is given the command, which later runs the query.
                    string whereSQL = this.GetWhereSQL(criteria, command);
                    // When there are no conditions, the placeholder (1=1) still provides a WHERE,
                    // so the agent and user filters below can always be appended with AND.
                    if (whereSQL == string.Empty)
                    {
                        sql = sql + " Where (1=1)";
                    }
                    else
                    {
                        sql = sql + string.Format(" WHERE {0}", whereSQL);
                    }
                    // The agent filter also receives the command and restricts results to the
                    // purchase agents this user may see.
                    string agentFilter = this.myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(command, "CP.PurchaseAgent");
                    if (agentFilter != string.Empty)
                    {
                        sql = sql + " AND " + agentFilter;
                    }
                    string userFilter = SQLHelper.BuildFilteredByUserSQL(this.myDBSetting, "CP");
                    if (userFilter.Length > 0)
                    {
                        sql = sql + " AND " + userFilter;
                    }
                    command.CommandText = sql;
                    // The timeout comes from the general search setting rather than the ADO.NET
                    // default.
                    command.CommandTimeout = GeneralSetting.GetOrCreate(this.myDBSetting).SearchCommandTimeout;
                    SqlDataAdapter adapter = new SqlDataAdapter(command);
                    // Without KeepSearchResult the table is emptied before filling. With it, the
                    // ticked rows' keys are saved first so their ticks can be restored after the
                    // fill.
                    if (!((SearchCriteria) criteria).KeepSearchResult)
                    {
                        resultDataTable.Clear();
                    }
                    else if ((checkEditColumnName.Length > 0) && (resultDataTable.Rows.Count > 0))
                    {
                        DataRow[] checkedRows = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));
                        checkedDocKeys = new long[checkedRows.Length];
                        for (int i = 0; i < checkedRows.Length; i++)
                        {
                            checkedDocKeys[i] = Convert.ToInt64(checkedRows[i]["DocKey"]);
                        }
                    }
                    // The connection is opened only after the SQL and the saved ticks are ready.
                    connection.Open();
                    adapter.Fill(resultDataTable);
                    // After the first fill, DocKey becomes the primary key. Later fills then
                    // update rows with matching keys instead of adding duplicates, and Rows.Find
                    // below can look rows up by key.
                    if (resultDataTable.PrimaryKey.Length == 0)
                    {
                        resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };
                    }
                    // The sort affects only DefaultView, not the row order in the table.
                    if (criteria.SortBy == ListingSortByOption.DocumentNo)
                    {
                        resultDataTable.DefaultView.Sort = "DocNo";
                    }
                    else if (criteria.SortBy == ListingSortByOption.Date)
                    {
                        resultDataTable.DefaultView.Sort = "DocDate";
                    }
                    // Keys whose rows are no longer in the results are skipped.
                    if (checkedDocKeys != null)
                    {
                        foreach (long docKey in checkedDocKeys)
                        {
                            DataRow row = resultDataTable.Rows.Find(docKey);
                            if (row != null)
                            {
                                row[checkEditColumnName] = true;
                            }
                        }
                    }
                }
                catch (SqlException exception)
                {
                    // SQL errors go to the shared handler and are then rethrown, so callers still
                    // see the failure.
                    CYDETOR.Data.DataError.HandleSqlException(exception);
                    throw;
                }
                finally
                {
                    connection.Close();
                }
            }

            /// <summary>
            /// Advanced search into resultDataTable. It follows the same clear-or-keep, primary key
            /// and re-tick steps as DocumentListingBasicSearch, but filters through a DocKey
            /// subquery and applies no view sort.
            /// </summary>
            internal override void AdvSearch2(CashPurchaseAdvanceCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
            {
                // False is passed for the creditor flag here; creditor and area data come from the
                // subquery joins instead.
                string sql = ((InvoicingCommonCommand) CashPurchaseCommand.Create(this.myDBSetting)).BuildPurchaseSQLFromCommaSeparatedString(columnName, false);
                SqlConnection connection = new SqlConnection(this.myDBSetting.ConnectionString);
                try
                {
                    long[] checkedDocKeys = null;
                    SqlCommand command = new SqlCommand {
                        Connection = connection
                    };
                    // BuildSQL is given the command that runs the query and returns conditions
                    // written against the subquery's aliases.
                    string whereClause = criteria.BuildSQL(command);
                    string agentFilter = this.myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(command, "CP.PurchaseAgent");
                    // The subquery joins Creditor, Area and the CPDTL lines under the aliases Z
                    // and B, so the conditions can test header, creditor, area or line fields
                    // while the result stays one row per CP document.
                    if (whereClause != string.Empty)
                    {
                        sql = sql + string.Format(" WHERE CP.DocKey In( Select Z.DocKey From CP Z LEFT OUTER JOIN Creditor ON (Z.CreditorCode=Creditor.AccNo) LEFT OUTER JOIN Area ON (Creditor.AreaCode=Area.AreaCode) LEFT OUTER JOIN CPDTL B ON (Z.DocKey = B.DocKey) WHERE {1})", columnName, whereClause);
                    }
                    else
                    {
                        // With no conditions, the subquery returns every CP key, so only the agent
                        // and user filters narrow the results.
                        sql = sql + string.Format(" WHERE CP.DocKey In( Select Z.DocKey From CP Z LEFT OUTER JOIN Creditor ON (Z.CreditorCode=Creditor.AccNo) LEFT OUTER JOIN Area ON (Creditor.AreaCode=Area.AreaCode) LEFT OUTER JOIN CPDTL B ON (Z.DocKey = B.DocKey)) ", columnName);
                    }
                    if (agentFilter != string.Empty)
                    {
                        sql = sql + " AND " + agentFilter;
                    }
                    string userFilter = SQLHelper.BuildFilteredByUserSQL(this.myDBSetting, "CP");
                    if (userFilter.Length > 0)
                    {
                        sql = sql + " AND " + userFilter;
                    }
                    command.CommandText = sql;
                    command.CommandTimeout = GeneralSetting.GetOrCreate(this.myDBSetting).SearchCommandTimeout;
                    SqlDataAdapter adapter = new SqlDataAdapter(command);
                    if (!criteria.KeepSearchResult)
                    {
                        resultDataTable.Clear();
                    }
                    else if ((checkEditColumnName.Length > 0) && (resultDataTable.Rows.Count > 0))
                    {
                        DataRow[] checkedRows = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));
                        checkedDocKeys = new long[checkedRows.Length];
                        for (int i = 0; i < checkedRows.Length; i++)
                        {
                            checkedDocKeys[i] = Convert.ToInt64(checkedRows[i]["DocKey"]);
                        }
                    }
                    connection.Open();
                    adapter.Fill(resultDataTable);
                    if (resultDataTable.PrimaryKey.Length == 0)
                    {
                        resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };
                    }
                    if (checkedDocKeys != null)
                    {
                        foreach (long docKey in checkedDocKeys)
                        {
                            DataRow row = resultDataTable.Rows.Find(docKey);
                            if (row != null)
                            {
                                row[checkEditColumnName] = true;
                            }
                        }
                    }
                }
                catch (SqlException exception)
                {
                    CYDETOR.Data.DataError.HandleSqlException(exception);
                    throw;
                }
                finally
                {
                    connection.Close();
                }
            }

            /// <summary>
            /// Combines the search criteria SQL with the cancelled-status condition and returns the
            /// text without WHERE; the result is empty when nothing applies.
            /// </summary>
            protected string GetWhereSQL(CashPurchaseReportingCriteria reportingCriteria, SqlCommand cmd)
            {
                string sql = "";
                // BuildSQL is given the command, which later runs the search.
                string searchSql = reportingCriteria.GetSearchCriteria().BuildSQL(cmd);
                if (searchSql.Length > 0)
                {
                    sql = searchSql;
                }
                // Cancelled-only adds CP.Cancelled = 'T', joined with And when other conditions
                // exist; for example, search text X becomes "X And CP.Cancelled = 'T' ".
                if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.Cancelled)
                {
                    if (sql.Length > 0)
                    {
                        sql = sql + " And CP.Cancelled = 'T' ";
                    }
                    else
                    {
                        sql = " CP.Cancelled = 'T' ";
                    }
                    return sql;
                }
                // UnCancelled adds CP.Cancelled = 'F' the same way.
                if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.UnCancelled)
                {
                    if (sql.Length > 0)
                    {
                        sql = sql + " And CP.Cancelled = 'F' ";
                        return sql;
                    }
                    sql = " CP.Cancelled = 'F' ";
                }
                // Reached for All, or after the standalone UnCancelled condition; for All the
                // search SQL is returned unchanged, possibly empty.
                return sql;
            }
        }
    }
}
