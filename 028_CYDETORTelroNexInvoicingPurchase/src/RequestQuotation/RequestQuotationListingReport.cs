/*
 * Builds the data sets behind request-for-quotation document and listing reports, and runs the
 * searches, exports, previews and prints that use them. The static Create factory returns the
 * nested SQL Server subclass. It also reads the aging flag from the registry and the user's
 * authentication once, and every later call shares them. The subclass overrides the virtual
 * loaders with view queries. The base class moves the loaded tables into a DocumentReportDataSet
 * and adds relations, due dates, tax, summary and optional aging tables. Public entry points load,
 * reshape and pass the result to ReportTool; while EnableChecking is true they first test access
 * rights and return silently on refusal.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using CYDETOR.Data;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.RegistryID.Performance;
using CYDETOR.Localization;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Settings;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing.Purchase.RequestQuotation
{
	/// <summary>
	/// Base report class. It holds the shared preparation and access-check logic; the
	/// database-specific loading and searching are virtual members that the SQL subclass overrides.
	/// </summary>
	public class RequestQuotationListingReport
	{
		/// <summary>
		/// Connection and settings used by every query, registry read and helper call in this
		/// class.
		/// </summary>
		private DBSetting myDBSetting;
		/// <summary>
		/// Set once by Create from the registry. When true, both Prepare methods add the Aging,
		/// Aging Options and Aging Detail tables and their relations.
		/// </summary>
		private bool myCalculateAging = false;
        /// <summary>
        /// When false, the export, preview and print entry points and the two CheckBefore handlers
        /// skip every access-right and printed-document test. It defaults to true.
        /// </summary>
        public bool EnableChecking
        {
            get { return myEnableChecking; }
            set { myEnableChecking = value; }
        }
        private bool myEnableChecking = true;
        /// <summary>
        /// Filled by Create. The access checks and the purchase-agent filter in the searches read
        /// it, so an instance built without Create has no authentication.
        /// </summary>
        protected UserAuthentication myUserAuthentication;

		/// <summary>
		/// Internal, so callers go through Create, which also sets the aging flag and the
		/// authentication.
		/// </summary>
		internal RequestQuotationListingReport(DBSetting dbSetting)
		{
			myDBSetting = dbSetting;
		}

        /// <summary>
        /// Factory. Only the SQL server type yields an instance; for any other type the setting's
        /// ThrowServerTypeNotSupportedException is called. Registry and authentication are read
        /// here once and are not refreshed for the life of the instance.
        /// </summary>
        public static RequestQuotationListingReport Create(DBSetting dbSetting)
		{
			RequestQuotationListingReport uniqueInstance = null;

            if (dbSetting.ServerType == DBServerType.SQL)
            {
                uniqueInstance = new RequestQuotationListingReportSQL(dbSetting);
            }
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }

			// The registry is opened on the same setting, so the aging flag comes from the
			// database being reported on.
			DBRegistry registry = DBRegistry.Create(dbSetting);

            uniqueInstance.myCalculateAging = registry.GetBoolean(new CalculateAgingInInvoicingReport());



            // GetOrCreate keeps one authentication object per setting; the agent filter and access
            // rights used later come from it.
            uniqueInstance.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
			return uniqueInstance;
		}

        /// <summary>
        /// Report type names handed to ReportTool to pick the report layout; the batch preview and
        /// print calls use the document style.
        /// </summary>
        public const string DocumentStyleReportType = "Request For Quotation Document";
		public const string ListingStyleReportType = "Request For Quotation Listing";

        /// <summary>
        /// Base versions return null or do nothing; the SQL subclass supplies the real queries. The
        /// Prepare methods expect the returned set to hold Master, Detail and PackageDetail tables
        /// in that order.
        /// </summary>
        protected virtual DataSet LoadDesignReportData()
        {
            return null;
        }

        protected virtual DataSet LoadReportData(long docKey)
        {
            return null;
        }

        protected virtual DataSet LoadDocumentListingReportData(long[] docKeys, RequestQuotationReportingCriteria criteria)
        {
            return null;
        }

        protected virtual DataSet LoadDocumentListingReportDesignerData()
        {
            return null;
        }

        /// <summary>
        /// Used only to put a document number into the reason text of a printed-document access
        /// prompt.
        /// </summary>
        protected virtual string GetDocumentNo(long docKey)
        {
            return "";
        }

        /// <summary>
        /// Both searches fill resultDataTable in place instead of returning a table, so the
        /// caller's grid binding and tick column survive a new search.
        /// </summary>
        internal virtual void DocumentListingBasicSearch(RequestQuotationReportingCriteria criteria, string columnName,
                DataTable resultDataTable, string checkEditColumnName)
        { }

        internal virtual void AdvSearch2(RequestQuotationAdvanceCriteria criteria, string columnName,
                DataTable resultDataTable, string checkEditColumnName)
        { }

        #region PrepareReportData
        /// <summary>
        /// Turns a three-table load into the document report set. The tables must arrive as Master,
        /// Detail and PackageDetail, because they are taken by position. The method then adds due
        /// dates, tax text, optional aging and the relations the report layout navigates. Relations
        /// are built with createConstraints set to false, so missing parent rows or repeated keys
        /// do not throw.
        /// </summary>
        private DocumentReportDataSet PreparingReportDataSet(DataSet dsReportData)
        {
            DocumentReportDataSet reportDataSet = new DocumentReportDataSet(myDBSetting, "Request Quotation", "Request Quotation Master", "Request Quotation Detail");

            #region Add Master, Detail, PackageDetail Table into result reportDataSet
            //Add Master, Detail, PackageDetail Table
            DataTable masterTable = dsReportData.Tables[0];
            // A DataTable can belong to only one DataSet, so it is removed from the loaded set
            // before being added to the report set; Add would throw otherwise.
            dsReportData.Tables.Remove(masterTable);
            reportDataSet.Tables.Add(masterTable);

            // After the previous removal the next table has moved up to index 0, which is why
            // index 0 is read again each time.
            DataTable detailTable = dsReportData.Tables[0];
            dsReportData.Tables.Remove(detailTable);
            reportDataSet.Tables.Add(detailTable);

            DataTable packageDetailTable = dsReportData.Tables[0];
            dsReportData.Tables.Remove(packageDetailTable);
            reportDataSet.Tables.Add(packageDetailTable);
            #endregion

            //Add Currency Wording
            Currency.Create(myDBSetting).AddColumnsToFillNumberWording(reportDataSet.Tables[0], "NetTotal");

            //Add Due Date Column
            reportDataSet.Tables[0].Columns.Add("DueDate", System.Type.GetType("System.DateTime"));

            // Capacity equals the master row count; one creditor code is added per document, with
            // duplicates kept.
            ArrayList creditorList = new ArrayList(reportDataSet.Tables[0].Rows.Count);

            //Calculate Due Date
            DisplayTerm displayTerm = DisplayTerm.Create(myDBSetting);
            // Each master row gets DueDate computed from its own DisplayTerm and DocDate. The same
            // pass collects the creditor codes the aging step needs.
            foreach (DataRow masterRow in reportDataSet.Tables[0].Rows)
            {
                masterRow["DueDate"] = displayTerm.GetDueDate(masterRow["DisplayTerm"].ToString(), Convert.ToDateTime(masterRow["DocDate"]));
                creditorList.Add(masterRow["CreditorCode"].ToString());
            }

            // Looks tables up by name, so the loaders must name them Master and Detail.
            CYDETOR.TelroNex.Common.CommonFunction.AddTaxDescription(myDBSetting, reportDataSet.Tables["Master"], reportDataSet.Tables["Detail"]);

            #region Aging
            // Aging is fetched for all creditors of the loaded documents in one call. Copies of
            // its three tables are renamed and added, so the aging object's own tables are left
            // untouched.
            if (myCalculateAging)
            {
                CalculateAging aging = new CalculateAging(myDBSetting);
                aging.GetCreditorAging(creditorList);

                DataTable dataTableAging = aging.AgingDataTable.Copy();
                dataTableAging.TableName = "Aging";
                reportDataSet.Tables.Add(dataTableAging);

                DataTable dataTableAgingOptions = aging.ReportOptionAgingDataTable.Copy();
                dataTableAgingOptions.TableName = "Aging Options";
                reportDataSet.Tables.Add(dataTableAgingOptions);

                // Links each document to its creditor's aging row through CreditorCode and AccNo;
                // a creditor with no aging row leaves the document without children.
                DataRelation creditorAgingRelation = new DataRelation("CreditorAgingRelation", reportDataSet.Tables["Master"].Columns["CreditorCode"], dataTableAging.Columns["AccNo"], false);
                reportDataSet.Relations.Add(creditorAgingRelation);

                DataTable dataTableAgingDetail = aging.AgingDetailDataTable.Copy();
                dataTableAgingDetail.TableName = "Aging Detail";
                reportDataSet.Tables.Add(dataTableAgingDetail);

                DataRelation agingMasterDetailRelation = new DataRelation("AgingMasterDetailRelation", dataTableAging.Columns["AccNo"], dataTableAgingDetail.Columns["GroupCreditorCode"], false);
                reportDataSet.Relations.Add(agingMasterDetailRelation);

            }
            #endregion

            // MasterDetailRelation and SubDetailRelation let the layout walk from a document to
            // its lines and from a line to its package lines through ParentDtlKey.
            DataRelation masterDetailRelation = new DataRelation("MasterDetailRelation",
                reportDataSet.Tables["Master"].Columns["DocKey"], reportDataSet.Tables["Detail"].Columns["DocKey"], false);
            reportDataSet.Relations.Add(masterDetailRelation);
            DataRelation packageDetailRelation = new DataRelation("SubDetailRelation",
                reportDataSet.Tables["Detail"].Columns["DtlKey"], reportDataSet.Tables["PackageDetail"].Columns["ParentDtlKey"], false);
            reportDataSet.Relations.Add(packageDetailRelation);

            // The tax summary is computed from all three tables, but it is added only if the set
            // has no TaxSummary table yet. The relation below then binds to whichever TaxSummary
            // table is present.
            DataTable dtTaxSummary = CYDETOR.TelroNex.Common.CommonFunction.CalculateTaxSummary(myDBSetting, reportDataSet.Tables["Master"], reportDataSet.Tables["Detail"], reportDataSet.Tables["PackageDetail"]);
            if (!reportDataSet.Tables.Contains("TaxSummary"))
                reportDataSet.Tables.Add(dtTaxSummary);
            DataRelation relationTaxAcc = new DataRelation("RequestQuotationTaxSummaryRelation", reportDataSet.Tables["Master"].Columns["DocKey"], reportDataSet.Tables["TaxSummary"].Columns["DocKey"], false);
            reportDataSet.Relations.Add(relationTaxAcc);

            // Called last, after all document tables and relations are in place.
            reportDataSet.AddDefaultTables();

            return reportDataSet;
        }

        /// <summary>
        /// Designer, single-document and batch data go through the same steps: load, run the
        /// document report control for the RQ code on the raw set, then reshape it with
        /// PreparingReportDataSet.
        /// </summary>
        internal object GetReportDesignerDataSource()
        {
            DataSet ds = LoadDesignReportData();
            InvoicingCommonCommand.RunDocumentReportControl(myDBSetting, ds, "RQ");
            return PreparingReportDataSet(ds);
        }

        public object GetReportDataSource(long docKey)
        {
            DataSet ds = LoadReportData(docKey);
            InvoicingCommonCommand.RunDocumentReportControl(myDBSetting, ds, "RQ");
            return PreparingReportDataSet(ds);
        }

        /// <summary>
        /// Batch form: the listing loader fetches all keys at once, but the result is shaped as a
        /// document report, so each document prints with its own lines and package lines.
        /// </summary>
        public object GetReportDataSource(long[] docKeys, RequestQuotationReportingCriteria criteria)
        {
            DataSet ds = LoadDocumentListingReportData(docKeys, criteria);
            InvoicingCommonCommand.RunDocumentReportControl(myDBSetting, ds, "RQ");
            return PreparingReportDataSet(ds);
        }

        /// <summary>
        /// Shapes a listing report. Only Master and Detail are moved across; the package detail
        /// table stays behind in the loaded set. It adds a one-row Report Option table describing
        /// the criteria, an optional advanced criteria table, optional aging, and the group
        /// summary. The summary relation needs a GroupID column on Master, which the listing
        /// loaders add through their group SQL.
        /// </summary>
        private DocumentReportDataSet PreparingDocumentListingReportDataSet(DataSet dsReportData, long[] docKeys,
                RequestQuotationReportingCriteria criteria, string dataName, RequestQuotationAdvanceCriteria advancedCriteria)
        {
            DocumentReportDataSet reportDataSet = new DocumentReportDataSet(myDBSetting, dataName, "Request Quotation Master", "Request Quotation Detail");

            #region Add Master, Detail Table into result reportDataSet
            //Add Master, Detail Table
            DataTable masterTable = dsReportData.Tables[0];
            dsReportData.Tables.Remove(masterTable);
            reportDataSet.Tables.Add(masterTable);

            DataTable detailTable = dsReportData.Tables[0];
            dsReportData.Tables.Remove(detailTable);
            reportDataSet.Tables.Add(detailTable);
            #endregion

            #region Create Report Option Table
            // A single row that the layout can print as a header showing what was selected and how
            // it was grouped and sorted.
            DataTable dataTableReportOption = new DataTable("Report Option");
            dataTableReportOption.Columns.Add("Criteria", typeof(string));
            dataTableReportOption.Columns.Add("ShowCriteria", typeof(string));
            dataTableReportOption.Columns.Add("GroupBy", typeof(string));
            dataTableReportOption.Columns.Add("SortBy", typeof(string));
            dataTableReportOption.Columns.Add("FromDate", typeof(DateTime));
            dataTableReportOption.Columns.Add("ToDate", typeof(DateTime));
            dataTableReportOption.Columns.Add("DocumentFilterTypeString", typeof(string));
            dataTableReportOption.Columns.Add("CreditorFilterTypeString", typeof(string));
            dataTableReportOption.Columns.Add("CreditorTypeFilterTypeString", typeof(string));
            dataTableReportOption.Columns.Add("PurchaseAgentFilterTypeString", typeof(string));
            dataTableReportOption.Columns.Add("CurrencyFilterTypeString", typeof(string));
            dataTableReportOption.Columns.Add("AreaFilterTypeString", typeof(string));
            dataTableReportOption.Columns.Add("PurchaseLocationFilterTypeString", typeof(string));
            dataTableReportOption.Columns.Add("CancelledStatus", typeof(string));

            // A null criteria is replaced by a default one, so the option row is always filled and
            // the summary below always gets a GroupBy value.
            if (criteria == null)
            {
                criteria = new RequestQuotationReportingCriteria();
            }

            DataRow newRow = dataTableReportOption.NewRow();
            newRow["Criteria"] = criteria.ReadableText;
            newRow["ShowCriteria"] = criteria.IsShowCriteria ? "Yes" : "No";
            newRow["GroupBy"] = criteria.GroupBy;
            newRow["SortBy"] = criteria.SortBy;

            // Only a Between filter carries real bounds. A missing or blank bound becomes
            // DateTime.MinValue or DateTime.MaxValue. For example, a Between filter with From set
            // and To empty gives that From date and DateTime.MaxValue, and any other filter type
            // gives the full range.
            if (criteria.DateFilter.Type == FilterType.Between)
            {
                // A bound whose text form is empty is treated the same as null.
                if (criteria.DateFilter.From == null || criteria.DateFilter.From.ToString().Length == 0)
                {
                    newRow["FromDate"] = DateTime.MinValue;
                }
                else
                {
                    newRow["FromDate"] = (DateTime)criteria.DateFilter.From;
                }

                if (criteria.DateFilter.To == null || criteria.DateFilter.To.ToString().Length == 0)
                {
                    newRow["ToDate"] = DateTime.MaxValue;
                }
                else
                {
                    newRow["ToDate"] = (DateTime)criteria.DateFilter.To;
                }
            }
            else
            {
                newRow["FromDate"] = DateTime.MinValue;
                newRow["ToDate"] = DateTime.MaxValue;
            }

            newRow["DocumentFilterTypeString"] = criteria.DocumentFilter.ToFilterTypeString();
            newRow["CreditorFilterTypeString"] = criteria.CreditorFilter.ToFilterTypeString();
            newRow["CreditorTypeFilterTypeString"] = criteria.CreditorTypeFilter.ToFilterTypeString();
            newRow["PurchaseAgentFilterTypeString"] = criteria.AgentFilter.ToFilterTypeString();
            newRow["CurrencyFilterTypeString"] = criteria.CurrencyFilter.ToFilterTypeString();
            newRow["AreaFilterTypeString"] = criteria.AreaFilter.ToFilterTypeString();
            newRow["PurchaseLocationFilterTypeString"] = criteria.PurchaseLocationFilter.ToFilterTypeString();

            // Any option other than All or Cancelled is printed as Show Uncancelled.
            if (criteria.IsPrintCancelled == CancelledDocumentOption.All)
            {
                newRow["CancelledStatus"] = "Show All";
            }
            else if (criteria.IsPrintCancelled == CancelledDocumentOption.Cancelled)
            {
                newRow["CancelledStatus"] = "Show Cancelled";

            }
            else
            {
                newRow["CancelledStatus"] = "Show Uncancelled";
            }

            dataTableReportOption.Rows.Add(newRow);
            reportDataSet.Tables.Add(dataTableReportOption);
            #endregion

            // Only present when the listing came from an advanced search; the designer path passes
            // a fresh criteria object so the table still exists for layout work.
            if (advancedCriteria != null)
            {
                reportDataSet.Tables.Add(advancedCriteria.BuildSearchCriteriaTable());
            }

            #region Aging
            // Unlike the document path there is no due-date loop here, so the creditor codes are
            // collected separately before aging is fetched.
            if (myCalculateAging)
            {
                ArrayList creditorList = new ArrayList(reportDataSet.Tables[0].Rows.Count);
                foreach (DataRow masterRow in reportDataSet.Tables[0].Rows)
                {
                    creditorList.Add(masterRow["CreditorCode"].ToString());
                }

                CalculateAging aging = new CalculateAging(myDBSetting);
                aging.GetCreditorAging(creditorList);

                DataTable dataTableAging = aging.AgingDataTable.Copy();
                dataTableAging.TableName = "Aging";
                reportDataSet.Tables.Add(dataTableAging);

                DataTable dataTableAgingOptions = aging.ReportOptionAgingDataTable.Copy();
                dataTableAgingOptions.TableName = "Aging Options";
                reportDataSet.Tables.Add(dataTableAgingOptions);

                DataRelation creditorAgingRelation = new DataRelation("CreditorAgingRelation", reportDataSet.Tables["Master"].Columns["CreditorCode"], dataTableAging.Columns["AccNo"], false);
                reportDataSet.Relations.Add(creditorAgingRelation);

                DataTable dataTableAgingDetail = aging.AgingDetailDataTable.Copy();
                dataTableAgingDetail.TableName = "Aging Detail";
                reportDataSet.Tables.Add(dataTableAgingDetail);

                DataRelation agingMasterDetailRelation = new DataRelation("AgingMasterDetailRelation", dataTableAging.Columns["AccNo"], dataTableAgingDetail.Columns["GroupCreditorCode"], false);
                reportDataSet.Relations.Add(agingMasterDetailRelation);

            }
            #endregion

            #region Summary
            // GenerateSummary1 receives the same document keys, the RQ code and the GroupBy text
            // from the option row. It must add the Item Code Analysis by Group ID table, because
            // the relation below looks that table up by name.
            PurchaseReportHelper reportHelper = new PurchaseReportHelper(reportDataSet, myDBSetting);
            reportHelper.GenerateSummary1(docKeys, "RQ", dataTableReportOption.Rows[0]["GroupBy"].ToString());

            // Links each document to its group's item analysis through GroupID; createConstraints
            // is false, so several documents may share one group.
            DataRelation relationItemCode = new DataRelation("MasterItemDetailRelation",
                reportDataSet.Tables["Master"].Columns["GroupID"], reportDataSet.Tables["Item Code Analysis by Group ID"].Columns["GroupID"], false);
            reportDataSet.Relations.Add(relationItemCode);
            #endregion

            DataRelation masterDetailRelation = new DataRelation("MasterDetailRelation",
                reportDataSet.Tables["Master"].Columns["DocKey"], reportDataSet.Tables["Detail"].Columns["DocKey"], false);
            reportDataSet.Relations.Add(masterDetailRelation);

            reportDataSet.AddDefaultTables();
            return reportDataSet;
        }

        /// <summary>
        /// A null criteria is replaced before loading, so the loader always builds the sort and
        /// group columns from a real criteria object.
        /// </summary>
        public object GetDocumentListingReportDataSource(long[] docKeys, RequestQuotationReportingCriteria criteria, RequestQuotationAdvanceCriteria advancedCriteria)
        {
            if (criteria == null)
            {
                criteria = new RequestQuotationReportingCriteria();
            }
            DataSet ds = LoadDocumentListingReportData(docKeys, criteria);
            return PreparingDocumentListingReportDataSet(ds, docKeys, criteria, "Request Quotation Listing", advancedCriteria);
        }

        /// <summary>
        /// Designer data has no caller-chosen keys, so the keys are read back from the loaded
        /// Master rows and passed on to the summary step.
        /// </summary>
        internal object GetDocumentListingReportDesignerDataSource(RequestQuotationReportingCriteria criteria)
        {
            DataSet dataSet = LoadDocumentListingReportDesignerData();
            List<long> docKeyList = new List<long>();
            foreach (DataRow dataRow in dataSet.Tables["Master"].Rows)
            {
                docKeyList.Add(Convert.ToInt64(dataRow["DocKey"]));
            }
            return this.PreparingDocumentListingReportDataSet(dataSet, docKeyList.ToArray(), criteria, "Request Quotation Listing", new RequestQuotationAdvanceCriteria(this.myDBSetting));
        }

        /// <summary>
        /// Loads the saved report option from the user settings file. Any exception while loading
        /// is swallowed, and a new default option is used when nothing could be loaded.
        /// </summary>
        public BasicReportOption GetBasicReportOption()
        {
            BasicReportOption result = null;
            try
            {
                result = (BasicReportOption)PersistenceUtil.LoadUserSetting("ReqeustQuotationReportOption.setting");
            }
            catch { }

            if (result == null)
            {
                result = new BasicReportOption();
            }
            return result;
        }
        #endregion

        #region Export To File
        /// <summary>
        /// Exports one document. When checking is on, the export right is tested first. If
        /// printed-document rights are enabled and the document has been printed at least once, the
        /// printed-export right is tested with a reason naming the document number. A refusal
        /// returns without exporting or raising anything.
        /// </summary>
        public void ExportByReportName(long docKey, string fileName, ExportFormat exportFormat, string reportName)
        {
            if (myEnableChecking)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_RQ_DOC_REPORT_EXPORT", true))
                {
                    return;
                }

                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                {
                    // A print count of 0 means the document has never been printed, and then the
                    // extra printed-document test is skipped.
                    int printCount = DocumentHelper.GetDocumentPrintCount(myDBSetting, "RQ", docKey);

                    if (printCount > 0)
                    {
                        string documentNo = GetDocumentNo(docKey);
                        if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_RQ_PRINTED_EXPORT",
                                Localizer.GetString(InvoicingStringId.ShowPrintedDocumentReasonText, documentNo)))
                        {
                            return;
                        }
                    }
                }
            }
            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(RequestQuotationString.RequestQuotation, ""), "", "", "");
            reportInfo.DocType = "RQ";
			// The data source is built only after all checks pass, so a refused call never touches
			// the report data.
			ReportTool.ExportReportByName(reportName,this.GetReportDataSource(docKey), myDBSetting, this.GetBasicReportOption(), reportInfo, fileName, exportFormat);
		}

		/// <summary>
		/// Finds the key with a parameterised query and exports only the first matching row; an
		/// unknown number does nothing.
		/// </summary>
		public void ExportByReportName(string docNo, string fileName, ExportFormat exportFormat, string reportName)
		{
			DataTable dtDocKey = myDBSetting.GetDataTable("SELECT DocKey FROM RQ WHERE DocNo = ?", false, docNo);
			if(dtDocKey != null && dtDocKey.Rows.Count > 0)
			{
				this.ExportByReportName(Convert.ToInt64(dtDocKey.Rows[0][0]), fileName, exportFormat, reportName);
			}
		}

        /// <summary>
        /// Handler attached by BatchPreview and called when the user prints from the preview. Tag
        /// holds the batch's document keys. The loop stops at the first printed document whose
        /// reprint right is refused, and the whole print is blocked.
        /// </summary>
        private bool CheckBeforePrint(ReportInfo reportInfo)
        {
            if (myEnableChecking && reportInfo.Tag != null)
            {
                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                {
                    foreach (long docKey in reportInfo.Tag as long[])
                    {
                        int printCount = DocumentHelper.GetDocumentPrintCount(myDBSetting, "RQ", docKey);
                        if (printCount > 0)
                        {
                            string docNo = GetDocumentNo(docKey);
                            if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_RQ_PRINTED_PRINT", null,
                                    Localizer.GetString(InvoicingStringId.PrintPrintedDocumentReasonText, docNo)))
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
        /// Same as CheckBeforePrint but for exporting from the preview, using the printed-export
        /// right and the export reason text.
        /// </summary>
        private bool CheckBeforeExport(ReportInfo reportInfo)
        {
            if (myEnableChecking && reportInfo.Tag != null)
            {
                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                {
                    foreach (long docKey in reportInfo.Tag as long[])
                    {
                        int printCount = DocumentHelper.GetDocumentPrintCount(myDBSetting, "RQ", docKey);

                        if (printCount > 0)
                        {
                            string documentNo = GetDocumentNo(docKey);
                            if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_RQ_PRINTED_EXPORT", null,
                                    Localizer.GetString(InvoicingStringId.ExportPrintedDocumentReasonText, documentNo)))
                            {
                                return false;
                            }
                        }
                    }
                }
            }

            return true;
        }

        #endregion

        #region Batch Preview/Print
        /// <summary>
        /// Previews several documents as one report. Every key is checked before any data is
        /// loaded, so one refused printed document cancels the whole batch. The keys are stored in
        /// Tag and both check handlers are attached, so later printing or exporting from the
        /// preview window is tested again.
        /// </summary>
        public void BatchPreview(long[] docKeys, bool useDefaultReport, bool showModal)
        {
            if (myEnableChecking)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_RQ_DOC_REPORT_PREVIEW", true))
                {
                    return;
                }

                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                {
                    foreach (long docKey in docKeys)
                    {
                        int printCount = DocumentHelper.GetDocumentPrintCount(myDBSetting, "RQ", docKey);

                        if (printCount > 0)
                        {
                            string documentNo = GetDocumentNo(docKey);
                            if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_RQ_PRINTED_PREVIEW",
                                    Localizer.GetString(InvoicingStringId.ShowPrintedDocumentReasonText, documentNo)))
                            {
                                return;
                            }
                        }
                    }
                }
            }

            // A null criteria here is fine: the SQL listing loader then leaves the sort and group
            // columns out.
            object reportDataSource = this.GetReportDataSource(docKeys, null);
            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(RequestQuotationString.BatchPrintRequestQuotation),
                    "INV_PURCHASE_RQ_DOC_REPORT_PRINT", "INV_PURCHASE_RQ_DOC_REPORT_EXPORT", "");
            // Names the table whose print count ReportTool updates after printing.
            reportInfo.UpdatePrintCountTableName = "RQ";
            reportInfo.Tag = docKeys;

            reportInfo.CheckBeforePrintEvent += new CheckBeforeEventHandler(this.CheckBeforePrint);
            reportInfo.CheckBeforeExportEvent += new CheckBeforeEventHandler(this.CheckBeforeExport);

            ReportTool.PreviewReport(DocumentStyleReportType, reportDataSource, myDBSetting,
                                      useDefaultReport, showModal, GetBasicReportOption(), reportInfo);
        }

        /// <summary>
        /// The document numbers are passed as one string that List2 splits on the server. Numbers
        /// with no match are dropped, and if none match no preview opens. Key order follows the
        /// rows the query returns.
        /// </summary>
        public void BatchPreview(string[] docNos, bool useDefaultReport, bool showModal)
        {
            DataTable dt = myDBSetting.GetDataTable("SELECT DocKey FROM RQ WHERE DocNo IN (SELECT * FROM List2(?))", false, StringHelper.ToList2String(docNos));

            if (dt != null && dt.Rows.Count > 0)
            {
                long[] docKeys = new long[dt.Rows.Count];

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    docKeys[i] = Convert.ToInt64(dt.Rows[i][0]);
                }

                this.BatchPreview(docKeys, useDefaultReport, showModal);
            }
        }

        /// <summary>
        /// Prints directly without a preview. Besides EnableChecking, all tests are skipped when
        /// the user has no access-right object or the policy has no general options. Tag is not set
        /// here, and no check handlers are attached.
        /// </summary>
        public void BatchPrint(long[] docKeys, bool useDefaultReport)
        {
            if (myEnableChecking && myUserAuthentication.AccessRight != null && SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy != null)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_RQ_DOC_REPORT_PRINT", true))
                {
                    return;
                }
                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                {
                    foreach (long docKey in docKeys)
                    {
                        int printCount = DocumentHelper.GetDocumentPrintCount(myDBSetting, "RQ", docKey);

                        if (printCount > 0)
                        {
                            string documentNo = GetDocumentNo(docKey);
                            if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_RQ_PRINTED_PRINT",
                                    Localizer.GetString(InvoicingStringId.PrintPrintedDocumentReasonText, documentNo)))
                            {
                                return;
                            }
                        }
                    }
                }
            }

            object reportDataSource = this.GetReportDataSource(docKeys, null);
            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(RequestQuotationString.BatchPrintRequestQuotation),
                    "INV_PURCHASE_RQ_DOC_REPORT_PRINT", "INV_PURCHASE_RQ_DOC_REPORT_EXPORT", "");
            reportInfo.UpdatePrintCountTableName = "RQ";

            ReportTool.PrintReport(DocumentStyleReportType, reportDataSource,
                                    myDBSetting, useDefaultReport, GetBasicReportOption(), reportInfo);
        }

        /// <summary>
        /// Same lookup as the string form of BatchPreview; nothing prints when no number matches.
        /// </summary>
        public void BatchPrint(string[] docNos, bool useDefaultReport)
        {
            DataTable dt = myDBSetting.GetDataTable("SELECT DocKey FROM RQ WHERE DocNo IN (SELECT * FROM List2(?))", false, StringHelper.ToList2String(docNos));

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
        #endregion

		/// <summary>
		/// SQL Server version. It reads the RQ table, its detail table and the vRequestForQuotation
		/// views, and it runs the searches through SqlCommand.
		/// </summary>
		public class RequestQuotationListingReportSQL : RequestQuotationListingReport
		{
			internal RequestQuotationListingReportSQL(DBSetting dbSetting)
				: base(dbSetting)
			{
			}

			/// <summary>
			/// Basic search. It builds a SELECT from the comma-separated column list, adds the
			/// criteria and cancelled filter, then narrows the rows by the user's purchase agents
			/// and by the user filter. When KeepSearchResult is set, the ticked DocKeys are
			/// remembered before the fill and ticked again afterwards. For example, if rows 5 and 9
			/// were ticked and both come back, both stay ticked.
			/// </summary>
			internal override void DocumentListingBasicSearch(RequestQuotationReportingCriteria criteria, string columnName,
				DataTable resultDataTable, string checkEditColumnName)
			{
                string checkColumn = ((InvoicingCommonCommand)RequestQuotationCommand.Create(myDBSetting)).BuildPurchaseSQLFromCommaSeparatedString(columnName, false);
				SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
				try
				{
					SqlCommand cmd = new SqlCommand();
					cmd.Connection = conn;

					// GetWhereSQL receives the command so the criteria builder can put its values
					// on it; it returns an empty string when there is no condition.
					string sqlWhereClause = GetWhereSQL(criteria, cmd);
					if (sqlWhereClause == string.Empty)
					{
                        // An always-true condition gives a WHERE clause even without criteria, so
                        // the AND parts added below still form valid SQL.
                        checkColumn += " Where (1=1)";
					}
					else
					{
                        checkColumn += String.Format(" WHERE {0}", sqlWhereClause);
					}

                    string accessPurchaseAgentSql = myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(cmd, "RQ.PurchaseAgent");
					if (accessPurchaseAgentSql != string.Empty)
					{
                        checkColumn += " AND " + accessPurchaseAgentSql;
					}

					string filterUserSql = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "RQ");
					if (filterUserSql.Length > 0)
					{
                        checkColumn += " AND " + filterUserSql;
					}

					cmd.CommandText = checkColumn;
					// Uses the configured search timeout instead of the command default.
					cmd.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
					SqlDataAdapter adapter = new SqlDataAdapter(cmd);

					long[] keepKeyArray = null;

					// Without KeepSearchResult the table is emptied, and previous rows and ticks
					// are lost.
					if (!((SearchCriteria)criteria).KeepSearchResult)
					{
						resultDataTable.Clear();
					}
					else if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
					{
						DataRow[] rows = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));
						keepKeyArray = new long[rows.Length];
						for (int i = 0; i < rows.Length; i++)
						{
							keepKeyArray[i] = Convert.ToInt64(rows[i]["DocKey"]);
						}
					}

					// The connection is opened only just before Fill and is always closed in
					// finally.
					conn.Open();
					adapter.Fill(resultDataTable);

					// After the first search the table gets DocKey as its primary key. Later fills
					// then refresh rows with the same key instead of adding duplicates, and
					// Rows.Find below can look rows up.
					if (resultDataTable.PrimaryKey.Length == 0)
					{
						resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };
					}

					// Only the default view is sorted; row order in the table itself is unchanged.
					// Other sort options leave the view's current sort in place.
					if (criteria.SortBy == ListingSortByOption.DocumentNo)
					{
						resultDataTable.DefaultView.Sort = "DocNo";
					}
					else if (criteria.SortBy == ListingSortByOption.Date)
					{
						resultDataTable.DefaultView.Sort = "DocDate";
					}

					if (keepKeyArray != null)
					{
						foreach (long keepKey in keepKeyArray)
						{
							DataRow keepRow = resultDataTable.Rows.Find(keepKey);
							if (keepRow != null)
							{
								keepRow[checkEditColumnName] = true;
							}
						}
					}
				}
				catch (SqlException se)
				{
					// The helper handles the SQL error first, then the bare throw rethrows it with
					// its original stack.
					CYDETOR.Data.DataError.HandleSqlException(se);
					throw;
				}
				finally
				{
					conn.Close();
				}
			}

			/// <summary>
			/// Advanced search. The criteria condition runs inside a DISTINCT subquery over RQ
			/// joined to creditor, area and detail rows, so a document matching on several lines is
			/// returned once. Agent and user filters are added outside the subquery. Keep-result
			/// handling matches the basic search, but no sort is applied.
			/// </summary>
			internal override void AdvSearch2(RequestQuotationAdvanceCriteria criteria,
				string columnName, DataTable resultDataTable, string checkEditColumnName)
			{
                string checkColumn = ((InvoicingCommonCommand)RequestQuotationCommand.Create(myDBSetting)).BuildPurchaseSQLFromCommaSeparatedString(columnName, false);
				SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
				try
				{
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = conn;

                    string sqlWhereClause = criteria.BuildSQL(cmd);
                    string accessPurchaseAgentSql = myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(cmd, "RQ.PurchaseAgent");

                    if (sqlWhereClause != string.Empty)
                    {
                        checkColumn += String.Format(" WHERE RQ.DocKey In (Select Distinct A.Dockey From RQ A LEFT OUTER JOIN Creditor ON (A.CreditorCode=Creditor.AccNo) LEFT OUTER JOIN Area ON (Creditor.AreaCode=Area.AreaCode) LEFT OUTER JOIN RQDTL B ON (A.DocKey = B.DocKey) WHERE {1})", columnName, sqlWhereClause);
                    }
                    else
                    {
                        // With no conditions the subquery selects every key; the WHERE clause is
                        // still written so the AND parts below stay valid.
                        checkColumn += String.Format(" WHERE RQ.DocKey In (Select Distinct A.Dockey From RQ A LEFT OUTER JOIN Creditor ON (A.CreditorCode=Creditor.AccNo) LEFT OUTER JOIN Area ON (Creditor.AreaCode=Area.AreaCode) LEFT OUTER JOIN RQDTL B ON (A.DocKey = B.DocKey))", columnName);
                    }

                    if (accessPurchaseAgentSql != string.Empty)
                    {
                        checkColumn += " AND " + accessPurchaseAgentSql;
                    }

                    string filterUserSql = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "RQ");
                    if (filterUserSql.Length > 0)
                    {
                        checkColumn += " AND " + filterUserSql;
                    }

					cmd.CommandText = checkColumn;
					cmd.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
					SqlDataAdapter adapter = new SqlDataAdapter(cmd);

					long[] keepKeyArray = null;

					if (!criteria.KeepSearchResult)
					{
						resultDataTable.Clear();
					}
					else if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
					{
						DataRow[] rows = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));
						keepKeyArray = new long[rows.Length];
						for (int i = 0; i < rows.Length; i++)
						{
							keepKeyArray[i] = Convert.ToInt64(rows[i]["DocKey"]);
						}
					}

					conn.Open();
					adapter.Fill(resultDataTable);

					if (resultDataTable.PrimaryKey.Length == 0)
					{
						resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };
					}

					if (keepKeyArray != null)
					{
						foreach (long keepKey in keepKeyArray)
						{
							DataRow keepRow = resultDataTable.Rows.Find(keepKey);
							if (keepRow != null)
							{
								keepRow[checkEditColumnName] = true;
							}
						}
					}
				}
				catch (SqlException se)
				{
					CYDETOR.Data.DataError.HandleSqlException(se);
					throw;
				}
				finally
				{
					conn.Close();
				}
			}

            /// <summary>
            /// Returns an empty string when no document has that key, so the prompt text still
            /// forms.
            /// </summary>
            protected override string GetDocumentNo(long docKey)
            {
                object result = myDBSetting.ExecuteScalar("SELECT DocNo FROM RQ WHERE DocKey=?", docKey);
                if (result == null)
                {
                    return "";
                }
                else
                {
                    return result.ToString();
                }
            }

            /// <summary>
            /// Designer preview data: the first five documents by DocKey. Detail and package lines
            /// are limited to the same five keys and to lines with PrintOut set to T. Ordering by
            /// DocKey then Seq keeps each document's lines together.
            /// </summary>
            protected override DataSet LoadDesignReportData()
            {
                string masterSQL = @"SELECT TOP 5 * FROM vRequestForQuotation ORDER BY DOCKEY";
                string detailSQL = @" SELECT A.*, C.SuppCustItemCode as SupplierItemCode, C.Ref, " +
                    " A.Location AS SG_Location, A.ProjNo AS SG_ProjNo, A.DeptNo AS SG_DeptNo, D.TaxableAmt" +
                    " FROM  vRequestForQuotationDetail A" +
                    " INNER JOIN vRequestForQuotation B " +
                    " ON A.DocKey = B.DocKey" +
                    " Left Outer Join ItemPrice C " +
                    " ON (B.CreditorCode = C.AccNo AND A.ItemCode = C.ItemCode AND A.UOM = C.UOM) " +
                    " Left Outer Join RQDTL D" +
                    " ON A.DtlKey = D.DtlKey" +
                    " WHERE (A.DocKey In (SELECT TOP 5 DocKey FROM vRequestForQuotation ORDER BY DOCKEY)) And A.PrintOut = 'T'" +
                    " ORDER BY A.DocKey, A.Seq";

                string subDetailSQL = @" SELECT A.* FROM vRequestForQuotationSubDetail A " +
                                        " WHERE (A.DocKey In (SELECT TOP 5 DocKey FROM vRequestForQuotation ORDER BY DOCKEY)) And A.PrintOut = 'T'" +
                                        " ORDER BY A.DocKey, A.Seq";

                DataSet ds = new DataSet();
                myDBSetting.LoadDataSet(ds, "Master", masterSQL, false);
                myDBSetting.LoadDataSet(ds, "Detail", detailSQL, false);
                myDBSetting.LoadDataSet(ds, "PackageDetail", subDetailSQL, false);
                return ds;
            }

            /// <summary>
            /// One document. Each query gets its own SqlParameter instance, because a parameter can
            /// belong to only one command's collection at a time.
            /// </summary>
            protected override DataSet LoadReportData(long docKey)
            {
                string masterSQL = "SELECT * FROM vRequestForQuotation WHERE DocKey=@DocKey";
                string detailSQL = @" SELECT A.*, C.SuppCustItemCode as SupplierItemCode, C.Ref, " +
                    " A.Location AS SG_Location, A.ProjNo AS SG_ProjNo, A.DeptNo AS SG_DeptNo, D.TaxableAmt" +
                    " FROM  vRequestForQuotationDetail A" +
                    " INNER JOIN vRequestForQuotation B " +
                    " ON A.DocKey = B.DocKey" +
                    " Left Outer Join ItemPrice C " +
                    " ON (B.CreditorCode = C.AccNo AND A.ItemCode = C.ItemCode AND A.UOM = C.UOM) " +
                    " Left Outer Join RQDTL D" +
                    " ON A.DtlKey = D.DtlKey" +
                    " WHERE (A.DocKey = @DocKey) And A.PrintOut = 'T' ORDER BY A.Seq";
                string subDetailSQL = "SELECT A.* FROM vRequestForQuotationSubDetail A WHERE (A.DocKey = @DocKey) And A.PrintOut = 'T' ORDER BY A.Seq";

                DataSet ds = new DataSet();
                myDBSetting.LoadDataSet(ds, "Master", masterSQL, false, new SqlParameter("@DocKey", docKey));
                myDBSetting.LoadDataSet(ds, "Detail", detailSQL, false, new SqlParameter("@DocKey", docKey));
                myDBSetting.LoadDataSet(ds, "PackageDetail", subDetailSQL, false, new SqlParameter("@DocKey", docKey));
                return ds;
            }

            /// <summary>
            /// Listing designer data: the first hundred documents. SortID is filled from the date,
            /// and GroupID columns come from the creditor, so layouts can be designed with grouping
            /// present.
            /// </summary>
            protected override DataSet LoadDocumentListingReportDesignerData()
            {
                string masterSQL = @"SELECT TOP 100 * {0} {1} FROM vRequestForQuotation";

                string detailSQL = @" SELECT A.*, C.SuppCustItemCode as SupplierItemCode, C.Ref " +
                    " FROM  vRequestForQuotationDetail A" +
                    " INNER JOIN vRequestForQuotation B " +
                    " ON A.DocKey = B.DocKey" +
                    " Left Outer Join ItemPrice C " +
                    " ON (B.CreditorCode = C.AccNo AND A.ItemCode = C.ItemCode AND A.UOM = C.UOM) " +
                    " WHERE A.DocKey IN (SELECT TOP 100 DocKey FROM vRequestForQuotation) And A.PrintOut = 'T' ORDER BY A.DocKey, A.Seq";

                string subDetailSQL = "SELECT * FROM vRequestForQuotationSubDetail WHERE DocKey IN (SELECT TOP 100 DocKey FROM vRequestForQuotation) AND PrintOut = 'T' ORDER BY DocKey, Seq";

                // Style 112 gives yyyymmdd, so sorting the text matches sorting by date.
                string sortIdSql = ",convert(nvarchar(10),vRequestForQuotation.DocDate,112) AS SortID ";

                string groupIdSql = ",vRequestForQuotation.CreditorCode AS GroupID, 'Creditor Code' AS GroupIDName, vRequestForQuotation.CreditorCode AS GroupIDDisplay, vRequestForQuotation.CreditorName AS GroupIDDescription " +
                    " ";

                // Placeholder 0 receives the sort column and placeholder 1 the group columns; both
                // start with a comma so they join the star column list.
                masterSQL = String.Format(masterSQL, sortIdSql, groupIdSql);


                DataSet ds = new DataSet();
                myDBSetting.LoadDataSet(ds, "Master", masterSQL, false);
                myDBSetting.LoadDataSet(ds, "Detail", detailSQL, false);
                myDBSetting.LoadDataSet(ds, "PackageDetail", subDetailSQL, false);
                return ds;
            }

            /// <summary>
            /// Listing data for the given keys. The keys become one comma string that LIST splits
            /// on the server. Sort and group columns are added to Master only when criteria is
            /// given; with a null criteria the format fills both placeholders with empty strings.
            /// </summary>
            protected override DataSet LoadDocumentListingReportData(long[] docKeys, RequestQuotationReportingCriteria criteria)
            {
                string masterSQL = @"SELECT * {0} {1} FROM vRequestForQuotation WHERE DocKey IN (SELECT * FROM LIST(@DocKeyList)) ";

                string detailSQL = @" SELECT A.*, C.SuppCustItemCode as SupplierItemCode, C.Ref, A.Location AS SG_Location, A.ProjNo AS SG_ProjNo, A.DeptNo AS SG_DeptNo " +
                    " FROM  vRequestForQuotationDetail A" +
                    " INNER JOIN vRequestForQuotation B " +
                    " ON A.DocKey = B.DocKey" +
                    " Left Outer Join ItemPrice C " +
                    " ON (B.CreditorCode = C.AccNo AND A.ItemCode = C.ItemCode AND A.UOM = C.UOM) " +
                    " WHERE A.DocKey IN (SELECT * FROM LIST(@DocKeyList)) And A.PrintOut = 'T' ORDER BY A.DocKey, A.Seq";

                string subDetailSQL = "SELECT * FROM vRequestForQuotationSubDetail WHERE DocKey IN (SELECT * FROM LIST(@DocKeyList)) AND PrintOut = 'T' ORDER BY Seq";

                // These stay empty when criteria is null or the option matches no branch, and then
                // Master has no SortID or GroupID column.
                string sortIdSql = "";
                string groupIdSql = "";

                if (criteria != null)
                {
                    if (criteria.SortBy == ListingSortByOption.DocumentNo)
                    {
                        sortIdSql = @",vRequestForQuotation.DocNo AS SortID";
                    }
                    else if (criteria.SortBy == ListingSortByOption.Date)
                    {
                        sortIdSql = ",convert(nvarchar(10),vRequestForQuotation.DocDate,112) AS SortID ";
                    }

                    if (criteria.GroupBy == ListingGroupByOption.None)
                    {
                        // No grouping still yields empty GroupID columns, so the summary relation
                        // in the listing preparation can find them.
                        groupIdSql = ",'' AS GroupID, '' AS GroupIDName, '' AS GroupIDDisplay, '' AS GroupIDDescription ";
                    }
                    else if (criteria.GroupBy == ListingGroupByOption.CreditorCode)
                    {
                        groupIdSql = ",vRequestForQuotation.CreditorCode AS GroupID, 'Creditor Code' AS GroupIDName, vRequestForQuotation.CreditorCode AS GroupIDDisplay, vRequestForQuotation.CreditorName AS GroupIDDescription " +
                            " ";
                    }
                    else if (criteria.GroupBy == ListingGroupByOption.CreditorType)
                    {
                        groupIdSql = ",vRequestForQuotation.CreditorType AS GroupID, 'Creditor Type' AS GroupIDName, vRequestForQuotation.CreditorType AS GroupIDDisplay, vRequestForQuotation.CreditorTypeDescription AS GroupIDDescription " +
                            " ";
                    }
                    else if (criteria.GroupBy == ListingGroupByOption.Agent)
                    {
                        groupIdSql = ",vRequestForQuotation.PurchaseAgent AS GroupID, 'Purchase Agent' AS GroupIDName, vRequestForQuotation.PurchaseAgent AS GroupIDDisplay, vRequestForQuotation.PurchaseAgentDescription AS GroupIDDescription " +
                            " ";
                    }
                    else if (criteria.GroupBy == ListingGroupByOption.Currency)
                    {
                        groupIdSql = ",vRequestForQuotation.CurrencyCode AS GroupID, 'Currency Code' AS GroupIDName, vRequestForQuotation.CurrencyCode AS GroupIDDisplay, vRequestForQuotation.CurrencyWord AS GroupIDDescription " +
                            " ";
                    }
                    else if (criteria.GroupBy == ListingGroupByOption.Area)
                    {
                        groupIdSql = ",vRequestForQuotation.CreditorAreaCode AS GroupID, 'Area Code' AS GroupIDName, vRequestForQuotation.CreditorAreaCode AS GroupIDDisplay, vRequestForQuotation.CreditorAreaDescription AS GroupIDDescription " +
                            " ";
                    }
                    else if (criteria.GroupBy == ListingGroupByOption.PurchaseLocation)
                    {
                        groupIdSql = ",vRequestForQuotation.PurchaseLocation AS GroupID, 'Purchase Location' AS GroupIDName, vRequestForQuotation.PurchaseLocation AS GroupIDDisplay, vRequestForQuotation.PurchaseLocation AS GroupIDDescription " +
                            " ";
                    }
                    else if (criteria.GroupBy == ListingGroupByOption.Date)
                    {
                        // GroupID uses style 23, yyyy-mm-dd, with dashes turned into slashes,
                        // giving yyyy/mm/dd so groups sort by date. The display uses style 103,
                        // dd/mm/yyyy, with the slashes removed, giving ddmmyyyy.
                        groupIdSql = ",replace(convert(nvarchar(10),vRequestForQuotation.DocDate,23),'-','/') AS GroupID, 'Date' AS GroupIDName, replace(convert(nvarchar(10),vRequestForQuotation.DocDate,103) , '/', '') AS GroupIDDisplay, 'Group By ' + convert(nvarchar(10),vRequestForQuotation.DocDate,103) As GroupIDDescription " +
                            " ";
                    }
                    else if (criteria.GroupBy == ListingGroupByOption.Month)
                    {

                        // Truncating style 112 to six characters gives yyyymm as a sortable month
                        // key, while the display shows the month name followed by the four-digit
                        // year.
                        groupIdSql = ",convert(nvarchar(6),vRequestForQuotation.DocDate,112) AS GroupID, 'Month' AS GroupIDName, DateName(mm,vRequestForQuotation.DocDate) + ' '+ cast(year(vRequestForQuotation.DocDate) as varchar(4)) AS GroupIDDisplay, 'Group By ' + DateName(mm,vRequestForQuotation.DocDate) + ' '+ cast(year(vRequestForQuotation.DocDate) as varchar(4)) AS GroupIDDescription " +
                            " ";
                    }
                    else if (criteria.GroupBy == ListingGroupByOption.Year)
                    {
                        // The first four characters of style 112 are the year, used both as the
                        // key and the display.
                        groupIdSql = ",convert(nvarchar(4),vRequestForQuotation.DocDate,112) AS GroupID, 'Year' AS GroupIDName, convert(nvarchar(4),vRequestForQuotation.DocDate,112) AS GroupIDDisplay, 'Group By ' + convert(nvarchar(4),vRequestForQuotation.DocDate,112) AS GroupIDDescription " +
                            " ";
                    }

                }

                masterSQL = String.Format(masterSQL, sortIdSql, groupIdSql);

                // The same comma list feeds all three queries, each through its own parameter
                // object.
                string docKeyList = StringHelper.IListToCommaString(docKeys);
                DataSet ds = new DataSet();
                myDBSetting.LoadDataSet(ds, "Master", masterSQL, false, new SqlParameter("@DocKeyList", docKeyList));
                myDBSetting.LoadDataSet(ds, "Detail", detailSQL, false, new SqlParameter("@DocKeyList", docKeyList));
                myDBSetting.LoadDataSet(ds, "PackageDetail", subDetailSQL, false, new SqlParameter("@DocKeyList", docKeyList));
                return ds;
            }

            /// <summary>
            /// Joins the criteria SQL with the cancelled filter. Cancelled adds RQ.Cancelled = 'T'
            /// and UnCancelled adds 'F', each joined with And only when earlier text exists. Any
            /// other option adds nothing, so the result may be an empty string.
            /// </summary>
            protected string GetWhereSQL(RequestQuotationReportingCriteria reportingCriteria, SqlCommand cmd)
            {
                string sqlSearchCriteria = "";

                string dbSearchCriteria = reportingCriteria.GetSearchCriteria().BuildSQL(cmd);
                if (dbSearchCriteria.Length > 0)
                {
                    sqlSearchCriteria = dbSearchCriteria;
                }

                if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.Cancelled)
                {
                    if (sqlSearchCriteria.Length > 0)
                    {
                        sqlSearchCriteria += " And RQ.Cancelled = 'T' ";
                    }
                    else
                    {
                        sqlSearchCriteria = " RQ.Cancelled = 'T' ";
                    }
                }
                else if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.UnCancelled)
                {
                    if (sqlSearchCriteria.Length > 0)
                    {
                        sqlSearchCriteria += " And RQ.Cancelled = 'F' ";
                    }
                    else
                    {
                        sqlSearchCriteria = " RQ.Cancelled = 'F' ";
                    }
                }

                return sqlSearchCriteria;
            }
		}
	}
}
