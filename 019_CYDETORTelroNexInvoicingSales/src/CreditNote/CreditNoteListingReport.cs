/*
 * Builds the data sets behind credit note reports and drives their preview, printing and export.
 * Create returns the SQL Server subclass, which loads Master, Detail and PackageDetail tables by
 * document key, and it reads from the registry whether debtor aging is added. Two preparation
 * methods move the loaded tables into a DocumentReportDataSet and add computed columns, aging, tax
 * summary, report-option tables and relations, which report layouts bind to by table and relation
 * name. Batch preview, print and export run access-right checks first, with stricter rights for
 * documents already printed, unless EnableChecking is off. The SQL subclass also fills search
 * result grids from basic or advanced criteria and re-ticks rows the user had checked.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;

using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Data;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Settings;

using CYDETOR.TelroNex.SearchFilter;

using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.RegistryID.Performance;
using DevExpress.XtraEditors;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing.Sales.CreditNote
{
	/// <summary>
	/// Base class whose loaders return null and whose search methods do nothing; Create only ever
	/// builds the nested SQL subclass, so all data access runs through its overrides.
	/// </summary>
	public class CreditNoteListingReport
	{
		/// <summary>
		/// Report type names handed to ReportTool: the document style is used for single and batch
		/// documents, and the listing style is the data name given to listing data sets.
		/// </summary>
		public const string DocumentStyleReportType = "Credit Note Document";
		public const string ListingStyleReportType = "Credit Note Listing";

		private DBSetting myDBSetting;
        /// <summary>
        /// Set only by Create, from the CalculateAgingInInvoicingReport registry entry; when true,
        /// both preparation methods add the Aging, Aging Options and Aging Detail tables with their
        /// relations.
        /// </summary>
        private bool myCalculateAging;

        /// <summary>
        /// When false, export, batch preview, batch print and the print/export callbacks skip every
        /// access-right check. Defaults to true.
        /// </summary>
        public bool EnableChecking
        {
            get { return myEnableChecking; }
            set { myEnableChecking = value; }
        }
        private bool myEnableChecking = true;
        protected UserAuthentication myUserAuthentication;

        internal CreditNoteListingReport(DBSetting dbSetting)
		{
			myDBSetting = dbSetting;
            // Supplies the access rights checked before output and the sales agent filter that the
            // searches add to their SQL.
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
		}

		/// <summary>
		/// Only the SQL server type builds an instance; for any other type the DB setting's own
		/// method is called to raise the not-supported exception. The aging flag is set after
		/// construction, so the subclass constructor does not need to know about it.
		/// </summary>
		public static CreditNoteListingReport Create(DBSetting dbSetting)
		{
			CreditNoteListingReport report = null;

			if (dbSetting.ServerType == DBServerType.SQL)
				report = new CreditNoteListingReportSQL(dbSetting);
			else
				dbSetting.ThrowServerTypeNotSupportedException();

            DBRegistry Registry = DBRegistry.Create(dbSetting);
            report.myCalculateAging = Registry.GetBoolean(new CalculateAgingInInvoicingReport());

			return report;
		}

		/// <summary>
		/// Loaders overridden by the SQL subclass. Each must return a DataSet whose tables come in
		/// the order Master, Detail, PackageDetail, because the preparation methods take them by
		/// position.
		/// </summary>
		protected virtual DataSet LoadDesignReportData()
		{
			return null;
		}

		protected virtual DataSet LoadReportData(long docKey)
		{
			return null;
		}

		protected virtual DataSet LoadDocumentListingReportData(long[] docKeys, CreditNoteReportingCriteria criteria)
		{
			return null;
		}

		protected virtual DataSet LoadDocumentListingReportDesignerData()
		{
			return null;
		}

		

		/// <summary>
		/// Used only to put the document number into access-denied warning text.
		/// </summary>
		protected virtual string GetDocumentNo(long docKey)
		{
			return "";
		}

		/// <summary>
		/// Search hooks that fill a caller's grid table; the SQL subclass runs the query and keeps
		/// ticked rows when results are kept.
		/// </summary>
		internal virtual void DocumentListingBasicSearch(CreditNoteReportingCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
		{
		}

		internal virtual void AdvanceSearch(CreditNoteAdvanceCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
		{
		}

        /// <summary>
        /// Turns a loaded Master/Detail/PackageDetail set into the document-style report set: adds
        /// amount-in-words columns and a DueDate, optional aging, tax descriptions and summary,
        /// transfer status and the relations the layout uses. Used by the designer, single-document
        /// and batch paths alike.
        /// </summary>
        private DocumentReportDataSet PreparingReportDataSet(DataSet dsReportData)
		{
			DocumentReportDataSet reportDataSet = new DocumentReportDataSet(myDBSetting, "Credit Note", "Credit Note Master", "Credit Note Detail");

			// Preparing Master Tables
			DataTable table = dsReportData.Tables[0];
			// A DataTable can belong to only one DataSet, so each table is removed before being
			// added. Removing it also moves the next table to index 0, which is why Tables[0] is
			// read three times to get Master, then Detail, then PackageDetail.
			dsReportData.Tables.Remove(table);
			reportDataSet.Tables.Add(table);

			// Preparing Detail Tables
			DataTable detailTable = dsReportData.Tables[0];
			dsReportData.Tables.Remove(detailTable);
			reportDataSet.Tables.Add(detailTable);

			// Preparing Package Detail Tables
			DataTable packageDetailTable = dsReportData.Tables[0];
			dsReportData.Tables.Remove(packageDetailTable);
			reportDataSet.Tables.Add(packageDetailTable);


			CYDETOR.TelroNex.Common.Currency currency = CYDETOR.TelroNex.Common.Currency.Create(myDBSetting);
			// Adds columns on Master that hold the NetTotal and FinalTotal amounts in words.
			currency.AddColumnsToFillNumberWording(reportDataSet.Tables[0], "NetTotal");
			currency.AddColumnsToFillNumberWording(reportDataSet.Tables[0], "FinalTotal");

            // DueDate is worked out per master row from its DisplayTerm text and DocDate. The same
            // pass collects debtor codes for aging, one per document, so a debtor with several
            // credit notes appears more than once.
            reportDataSet.Tables[0].Columns.Add("DueDate", Type.GetType("System.DateTime"));
            ArrayList debtorCodeList = new ArrayList(reportDataSet.Tables[0].Rows.Count);

            DisplayTerm displayTerm = DisplayTerm.Create(myDBSetting);
            foreach (DataRow row in reportDataSet.Tables[0].Rows)
            {
                row["DueDate"] = displayTerm.GetDueDate(row["DisplayTerm"].ToString(), Convert.ToDateTime(row["DocDate"]));
                debtorCodeList.Add(row["DebtorCode"].ToString());
            }

            // Looks tables up by the names "Master" and "Detail", so the loaders must use exactly
            // those table names.
            CYDETOR.TelroNex.Common.CommonFunction.AddTaxDescription(myDBSetting, reportDataSet.Tables["Master"], reportDataSet.Tables["Detail"]);
            // The aging tables are copied before being added so that the set gets its own tables
            // under fixed names, which the relations and layouts refer to.
            if (myCalculateAging)
            {
                CalculateAging oCalculateAging = new CalculateAging(myDBSetting);
                oCalculateAging.GetDebtorAging(debtorCodeList);

                DataTable dtAging = oCalculateAging.AgingDataTable.Copy();
                dtAging.TableName = "Aging";
                reportDataSet.Tables.Add(dtAging);

                DataTable dtAgingOption = oCalculateAging.ReportOptionAgingDataTable.Copy();
                dtAgingOption.TableName = "Aging Options";
                reportDataSet.Tables.Add(dtAgingOption);

                // Links each credit note to its debtor's aging row. The false argument creates no
                // constraints, so master rows whose debtor has no aging row, or repeated debtor
                // codes, do not raise errors.
                DataRelation dr1 = new DataRelation("DebtorAgingRelation",
                    reportDataSet.Tables["Master"].Columns["DebtorCode"], dtAging.Columns["AccNo"], false);
                reportDataSet.Relations.Add(dr1);

                // Age details
                DataTable dtAgingDetail = oCalculateAging.AgingDetailDataTable.Copy();
                dtAgingDetail.TableName = "Aging Detail";
                reportDataSet.Tables.Add(dtAgingDetail);

                // Chains aging detail rows to the debtor aging row through AccNo and
                // GroupDebtorCode, again without constraints.
                DataRelation dr2 = new DataRelation("AgingMasterDetailRelation",
                    dtAging.Columns["AccNo"], dtAgingDetail.Columns["GroupDebtorCode"], false);
                reportDataSet.Relations.Add(dr2);
            }

			DataRelation dr;

			// Links detail lines to their document by DocKey, and package sub-lines to their
			// detail line by DtlKey and ParentDtlKey.
			dr = new DataRelation("MasterDetailRelation", reportDataSet.Tables["Master"].Columns["DocKey"], reportDataSet.Tables["Detail"].Columns["DocKey"], false);
			reportDataSet.Relations.Add(dr);

			dr = new DataRelation("SubDetailRelation", reportDataSet.Tables["Detail"].Columns["DtlKey"], reportDataSet.Tables["PackageDetail"].Columns["ParentDtlKey"], false);
			reportDataSet.Relations.Add(dr);

            // The tax summary is computed from the three document tables, but it is added only
            // when no TaxSummary table is present yet; the relation below then uses whichever
            // table named TaxSummary is in the set, and it needs that table to have a DocKey
            // column.
            DataTable taxSummary = CYDETOR.TelroNex.Common.CommonFunction.CalculateTaxSummary(myDBSetting, reportDataSet.Tables["Master"], reportDataSet.Tables["Detail"], reportDataSet.Tables["PackageDetail"]);
			if (!reportDataSet.Tables.Contains("TaxSummary"))
				reportDataSet.Tables.Add(taxSummary);

            dr = new DataRelation("CreditNoteTaxSummaryRelation", reportDataSet.Tables["Master"].Columns["DocKey"], reportDataSet.Tables["TaxSummary"].Columns["DocKey"], false);
			reportDataSet.Relations.Add(dr);

			//--------------------------- Transfer Status ----------------------------------

			SalesReportHelper myHelper = new SalesReportHelper(reportDataSet, myDBSetting);

			// The helper works on the same report set and adds the transfer status data for the CN
			// document type.
			myHelper.GenerateTransferStatus("CN");

			//------------------------END Preparing Transfer Status ------------------------


			reportDataSet.AddDefaultTables();
			return reportDataSet;
		}

		/// <summary>
		/// Designer data uses the sample documents from LoadDesignReportData and goes through the
		/// same report control step and preparation as real printing, so layouts see the same
		/// tables.
		/// </summary>
		internal object GetReportDesignerDataSource()
		{
			DataSet dsReportData = LoadDesignReportData();
			InvoicingCommonCommand.RunDocumentReportControl(myDBSetting, dsReportData, "CN");
			return PreparingReportDataSet(dsReportData);
		}

		/// <summary>
		/// Single-document source: loads by key, runs the shared CN document report control on the
		/// raw tables, then prepares the document-style set.
		/// </summary>
		public object GetReportDataSource(long docKey)
		{
			DataSet dsReportData = LoadReportData(docKey);
            InvoicingCommonCommand.RunDocumentReportControl(myDBSetting, dsReportData, "CN");
			return PreparingReportDataSet(dsReportData);
		}


		/// <summary>
		/// Builds the listing-style set. Only Master and Detail are moved across, and PackageDetail
		/// stays in the loaded set. A one-row Report Option table describes the criteria for the
		/// report header, and a group summary is related to Master through GroupID.
		/// </summary>
		private DocumentReportDataSet PreparingDocumentListingReportDataSet(DataSet dsReportData, long[] docKeys, CreditNoteReportingCriteria criteria, string dataName, CreditNoteAdvanceCriteria advancedCriteria)
		{
			DocumentReportDataSet reportDataSet = new DocumentReportDataSet(myDBSetting, dataName, "CreditNote Master", "Credit Note Detail");

			// Preparing Master Tables
			DataTable table = dsReportData.Tables[0];
			dsReportData.Tables.Remove(table);
			reportDataSet.Tables.Add(table);

			// Preparing Detail Tables
			DataTable detailTable = dsReportData.Tables[0];
			dsReportData.Tables.Remove(detailTable);
			reportDataSet.Tables.Add(detailTable);

			//-------------------------- Preparing Criteria ------------------------------------
			DataTable reportOptionTable = new DataTable("Report Option");
			// One column for each value the header can show; the single row below fills them from
			// the criteria.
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

            // The designer path can pass null criteria, so defaults are used here to fill the
            // option row.
            if (criteria == null)
            {
                criteria = new CreditNoteReportingCriteria();
            }

			DataRow row = reportOptionTable.NewRow();
			row["Criteria"] = criteria.ReadableText;
            row["ShowCriteria"] = criteria.IsShowCriteria ? "Yes" : "No";

			row["GroupBy"] = criteria.GroupBy;
			row["SortBy"] = criteria.SortBy;

			// A Specific date filter with a blank bound is written as DateTime.MinValue or
			// DateTime.MaxValue, so an open end still shows as a full range; any other filter type
			// gets the whole range.
			if (criteria.DateFilter.Type == SearchFilter.FilterType.Specific)
			{
                // The bound is tested for null and for empty text before the cast, so a blank
                // value never reaches the DateTime cast.
                if (criteria.DateFilter.From == null || (criteria.DateFilter.From).ToString().Length == 0)
                    row["FromDate"] = DateTime.MinValue;
                else
                    row["FromDate"] = (DateTime)criteria.DateFilter.From;
   
                if (criteria.DateFilter.To == null || (criteria.DateFilter.To).ToString().Length == 0)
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

			// Three-way mapping: All gives "Show All", Cancelled gives "Show Cancelled", and any
			// other value, UnCancelled included, gives "Show Uncancelled".
			if (criteria.IsPrintCancelled == CancelledDocumentOption.All)
				row["CancelledStatus"] = "Show All";
			else if (criteria.IsPrintCancelled == CancelledDocumentOption.Cancelled)
				row["CancelledStatus"] = "Show Cancelled";
			else
				row["CancelledStatus"] = "Show Uncancelled";

			reportOptionTable.Rows.Add(row);
			reportDataSet.Tables.Add(reportOptionTable);

			// The advanced criteria table is added only when advanced criteria are given; the
			// listing designer path always passes a fresh one.
			if (advancedCriteria != null)
			{
				reportDataSet.Tables.Add(advancedCriteria.BuildSearchCriteriaTable());
			}

            // Debtor codes are gathered for aging; unlike the document-style set, no DueDate
            // column is added here.
            ArrayList debtorCodeList = new ArrayList(reportDataSet.Tables[0].Rows.Count);
            foreach (DataRow dr in reportDataSet.Tables[0].Rows)
            {
                debtorCodeList.Add(dr["DebtorCode"].ToString());
            }

            if (myCalculateAging)
            {
                CalculateAging oCalculateAging = new CalculateAging(myDBSetting);
                oCalculateAging.GetDebtorAging(debtorCodeList);

                DataTable dtAging = oCalculateAging.AgingDataTable.Copy();
                dtAging.TableName = "Aging";
                reportDataSet.Tables.Add(dtAging);


                DataTable dtAgingOption = oCalculateAging.ReportOptionAgingDataTable.Copy();
                dtAgingOption.TableName = "Aging Options";
                reportDataSet.Tables.Add(dtAgingOption);

                // Aging
                DataRelation dr1 = new DataRelation("DebtorAgingRelation",
                    reportDataSet.Tables["Master"].Columns["DebtorCode"], dtAging.Columns["AccNo"], false);
                reportDataSet.Relations.Add(dr1);

                // Age details
                DataTable dtAgingDetail = oCalculateAging.AgingDetailDataTable.Copy();
                dtAgingDetail.TableName = "Aging Detail";
                reportDataSet.Tables.Add(dtAgingDetail);

                DataRelation dr2 = new DataRelation("AgingMasterDetailRelation",
                    dtAging.Columns["AccNo"], dtAgingDetail.Columns["GroupDebtorCode"], false);
                reportDataSet.Relations.Add(dr2);
            }

            // Generats the Summary for Group ID
            SalesReportHelper myHelper = new SalesReportHelper(reportDataSet, myDBSetting);
            // The grouping text comes from the option row just filled. The summary table this step
            // creates must be named "Item Code Analysis by Group ID" and carry a GroupID column,
            // since the next relation looks it up by that name and joins it to Master.GroupID,
            // which the listing loader adds.
            myHelper.GenerateSummary1(docKeys, "CN", reportOptionTable.Rows[0]["GroupBy"].ToString());

            // Table Relation
            DataRelation dr3 = new DataRelation("MasterItemDetailRelation", reportDataSet.Tables["Master"].Columns["GroupID"],
               reportDataSet.Tables["Item Code Analysis by Group ID"].Columns["GroupID"], false);
            reportDataSet.Relations.Add(dr3);

			// Table Relation
			DataRelation dr4 = new DataRelation("MasterDetailRelation", reportDataSet.Tables["Master"].Columns["DocKey"], reportDataSet.Tables["Detail"].Columns["DocKey"], false);
			// Same DocKey master-detail relation as in the document-style set, created without
			// constraints.
			reportDataSet.Relations.Add(dr4);

			reportDataSet.AddDefaultTables();
			return reportDataSet;
		}

		/// <summary>
		/// Null criteria are replaced before loading, so the loader builds its sort and group
		/// columns from real criteria values and the preparation gets the same object.
		/// </summary>
		public object GetDocumentListingReportDataSource(long[] docKeys, CreditNoteReportingCriteria criteria, CreditNoteAdvanceCriteria advancedCriteria)
		{
			if (criteria == null)
				criteria = new CreditNoteReportingCriteria();
			DataSet dsReportData = LoadDocumentListingReportData(docKeys, criteria);
			return PreparingDocumentListingReportDataSet(dsReportData, docKeys, criteria, ListingStyleReportType, advancedCriteria);
		}

		/// <summary>
		/// Batch document source: reuses the listing loader to fetch several documents by key but
		/// prepares them in document style. With null criteria the loader adds no SortID or GroupID
		/// columns, which the document-style preparation does not use.
		/// </summary>
		public object GetReportDataSource(long[] dockeys, CreditNoteReportingCriteria criteria)
		{
			DataSet dsReportData = LoadDocumentListingReportData(dockeys, criteria);
			InvoicingCommonCommand.RunDocumentReportControl(myDBSetting, dsReportData, "CN");
			return PreparingReportDataSet(dsReportData);
		}

		/// <summary>
		/// The document keys are taken from the sample Master rows, so the group summary covers the
		/// same documents the designer previews.
		/// </summary>
		internal object GetDocumentListingReportDesignerDataSource(CreditNoteReportingCriteria criteria)
		{
			DataSet dsReportData = LoadDocumentListingReportDesignerData();

			List<long> docKeyList = new List<long>();
			foreach (DataRow dr in dsReportData.Tables["Master"].Rows)
			{
				docKeyList.Add(Convert.ToInt64(dr["DocKey"]));
			}

			return PreparingDocumentListingReportDataSet(dsReportData, docKeyList.ToArray(), criteria, ListingStyleReportType, new CreditNoteAdvanceCriteria(myDBSetting));
		}

		


		/// <summary>
		/// Any exception while loading the saved user setting, including a bad cast, is swallowed,
		/// and a default option object is returned instead.
		/// </summary>
		public BasicReportOption GetBasicReportOption()
		{
			BasicReportOption setting = null;
			try
			{
				setting = (BasicReportOption)PersistenceUtil.LoadUserSetting("CreditNoteReportOption.setting");
			}
			catch
			{
			}
			if (setting == null)
			{
				setting = new BasicReportOption();
			}
			return setting;
		}

        /// <summary>
        /// Returns silently when export rights are denied. When the printed-document policy is on
        /// and this document has been printed at least once, a second right is needed, and the
        /// warning shown names the document number.
        /// </summary>
        public void ExportByReportName(long docKey, string fileName, ExportFormat exportFormat, string reportName)
        {
            if (myEnableChecking)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CN_DOC_REPORT_EXPORT", true))
                    return;
                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                    DocumentHelper.GetDocumentPrintCount(myDBSetting, "CN", docKey) > 0)
                {
                    string docNo = GetDocumentNo(docKey);
                    if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CN_PRINTED_EXPORT",
                        Localizer.GetString(InvoicingStringId.CantPrintedDocumentPreviewingWarning, docNo)))
                        return;
                }
            }

            // The report title is the localized credit note name, and DocType marks the output as
            // CN.
            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(CreditNoteString.CreditNote, ""), "", "", "");
            reportInfo.DocType = "CN";
            ReportTool.ExportReportByName(reportName, GetReportDataSource(docKey), myDBSetting,
                GetBasicReportOption(), reportInfo, fileName, exportFormat);
        }

        /// <summary>
        /// Resolves the number to a DocKey first; when no document matches, nothing is exported,
        /// and when several match, the first row's key is used.
        /// </summary>
        public void ExportByReportName(string docNo, string fileName, ExportFormat exportFormat, string reportName)
        {
            DataTable table = myDBSetting.GetDataTable("SELECT DocKey FROM CN WHERE DocNo = ?", false, new object[] { docNo });
            if (table != null && table.Rows.Count > 0)
            {
                ExportByReportName(Convert.ToInt64(table.Rows[0][0]), fileName, exportFormat, reportName);
            }
        }

        /// <summary>
        /// Raised by ReportTool before printing from a preview. Tag holds the keys that
        /// BatchPreview stored; every already-printed document needs the printed-print right, and
        /// the first denial returns false to stop the print.
        /// </summary>
        private bool CheckBeforePrint(ReportInfo reportInfo)
        {
            if (myEnableChecking)
            {
                if (reportInfo.Tag != null &&
                    SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                {
                    long[] docKeys = reportInfo.Tag as long[];
                    foreach (long docKey in docKeys)
                    {
                        if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "CN", docKey) > 0)
                        {
                            string docNo = GetDocumentNo(docKey);
                            if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CN_PRINTED_PRINT", (XtraForm)null,
                                Localizer.GetString(InvoicingStringId.CantPrintedDocumentPrintingWarning, docNo)))
                                return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Export counterpart of CheckBeforePrint: same loop over the keys in Tag, but it checks
        /// the printed-export right and shows the exporting warning.
        /// </summary>
        private bool CheckBeforeExport(ReportInfo reportInfo)
        {
            if (myEnableChecking)
            {
                if (reportInfo.Tag != null &&
                    SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                {
                    long[] docKeys = reportInfo.Tag as long[];
                    foreach (long docKey in docKeys)
                    {
                        if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "CN", docKey) > 0)
                        {
                            string docNo = GetDocumentNo(docKey);
                            if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CN_PRINTED_EXPORT", (XtraForm)null,
                                Localizer.GetString(InvoicingStringId.CantPrintedDocumentExportingWarning, docNo)))
                                return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Checks the general preview right, then, under the printed-document policy, the
        /// printed-preview right for each document with a print count above zero. Denial for any
        /// one document cancels the whole preview.
        /// </summary>
        public void BatchPreview(long[] docKeys, bool useDefaultReport, bool showModal)
		{
            #region Check Authorization

            if (myEnableChecking)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CN_DOC_REPORT_PREVIEW", true))
                    return;
                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                {
                    foreach (long docKey in docKeys)
                    {
                        if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "CN", docKey) > 0)
                        {
                            string docNo = GetDocumentNo(docKey);
                            if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CN_PRINTED_PREVIEW",
                                Localizer.GetString(InvoicingStringId.CantPrintedDocumentPreviewingWarning, docNo)))
                                return;
                        }
                    }
                }
            }

            #endregion

			// Null criteria make the listing loader skip the sort and group columns; documents
			// come back in DocKey and Seq order for the detail lines.
			object dataSource = GetReportDataSource(docKeys, null);
            ReportInfo reportInfo = new ReportInfo(
                Localizer.GetString(CreditNoteString.BatchPrintCreditNote),
                "INV_SALES_CN_DOC_REPORT_PRINT", "INV_SALES_CN_DOC_REPORT_EXPORT", "");
            // Gives ReportTool the CN table name for print-count updates, and the key array as Tag
            // so the callbacks below can check the same documents again when printing or exporting
            // from the preview.
            reportInfo.UpdatePrintCountTableName = "CN";
            reportInfo.Tag = docKeys;
            reportInfo.CheckBeforePrintEvent += new CheckBeforeEventHandler(CheckBeforePrint);
            reportInfo.CheckBeforeExportEvent += new CheckBeforeEventHandler(CheckBeforeExport);
			ReportTool.PreviewReport(CreditNoteListingReport.DocumentStyleReportType, dataSource, myDBSetting, useDefaultReport,
				showModal, GetBasicReportOption(), reportInfo);
		}

        /// <summary>
        /// Turns the numbers into keys with one List2 query. Keys follow the query's row order, not
        /// the input order, and numbers with no match are dropped; if none match, no preview opens.
        /// </summary>
        public void BatchPreview(string[] docNos, bool useDefaultReport, bool showModal)
        {
            DataTable table = myDBSetting.GetDataTable("SELECT DocKey FROM CN WHERE DocNo IN (SELECT * FROM List2(?))",
                false, new object[] { StringHelper.ToList2String(docNos) });
            if (table != null && table.Rows.Count > 0)
            {
                long[] docKeys = new long[table.Rows.Count];
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    docKeys[i] = Convert.ToInt64(table.Rows[i][0]);
                }
                BatchPreview(docKeys, useDefaultReport, showModal);
            }
        }

        /// <summary>
        /// All authorization is skipped when checking is off or when either the access rights or
        /// the general policy object is null. Otherwise it checks the print right and then the
        /// printed-print right for each already-printed document, returning on the first denial.
        /// </summary>
        public void BatchPrint(long[] docKeys, bool useDefaultReport)
		{
            #region Check Authorization

            if (myEnableChecking && myUserAuthentication.AccessRight != null &&
                SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy != null)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CN_DOC_REPORT_PRINT", true))
                    return;
                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                {
                    foreach (long docKey in docKeys)
                    {
                        if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "CN", docKey) > 0)
                        {
                            string docNo = GetDocumentNo(docKey);
                            if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CN_PRINTED_PRINT",
                                Localizer.GetString(InvoicingStringId.CantPrintedDocumentPrintingWarning, docNo)))
                                return;
                        }
                    }
                }
            }

            #endregion

            object dataSource = GetReportDataSource(docKeys, null);
            ReportInfo reportInfo = new ReportInfo(
                Localizer.GetString(CreditNoteString.BatchPrintCreditNote),
                "INV_SALES_CN_DOC_REPORT_PRINT", "INV_SALES_CN_DOC_REPORT_EXPORT", "");
            reportInfo.UpdatePrintCountTableName = "CN";
            // Prints directly in document style, with no preview step.
            ReportTool.PrintReport(CreditNoteListingReport.DocumentStyleReportType, dataSource, myDBSetting, useDefaultReport,
                GetBasicReportOption(), reportInfo);
		}

        /// <summary>
        /// Same number-to-key lookup as the preview overload; nothing prints when no number
        /// matches.
        /// </summary>
        public void BatchPrint(string[] docNos, bool useDefaultReport)
        {
            DataTable table = myDBSetting.GetDataTable("SELECT DocKey FROM CN WHERE DocNo IN (SELECT * FROM List2(?))",
                false, new object[] { StringHelper.ToList2String(docNos) });
            if (table != null && table.Rows.Count > 0)
            {
                long[] docKeys = new long[table.Rows.Count];
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    docKeys[i] = Convert.ToInt64(table.Rows[i][0]);
                }
                BatchPrint(docKeys, useDefaultReport);
            }
        }

		#region CreditNoteListingReportSQL

		/// <summary>
		/// SQL Server version: runs the searches over ADO.NET with a parameterised SqlCommand, and
		/// loads report data through the DB setting's helpers using the vCreditNote views.
		/// </summary>
		public class CreditNoteListingReportSQL : CreditNoteListingReport 
		{
			internal CreditNoteListingReportSQL(DBSetting dbSetting) : base (dbSetting)
			{
			}

			/// <summary>
			/// Builds the listing query from the chosen column list and the criteria, restricts it
			/// by sales agent and user, and fills the caller's grid table.
			/// </summary>
			internal override void DocumentListingBasicSearch(CreditNoteReportingCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
			{                
                //------------------ BuildSalesSQLFromCommaSeparatedString -----------------------

                bool hasDebtorTableSQL = false;
                // The flag passed to the SQL builder is set only when a debtor type or area filter
                // is active.
                if (criteria.DebtorTypeFilter.Type != FilterType.NoFilter ||
                    criteria.AreaFilter.Type != FilterType.NoFilter)
                {
                    hasDebtorTableSQL = true;
                }

				string listingSQL = CreditNoteCommand.Create(this.myDBSetting).BuildSalesSQLFromCommaSeparatedString(columnName, hasDebtorTableSQL);

				SqlConnection cn = new SqlConnection(myDBSetting.ConnectionString);
				try
				{
					SqlCommand cmd = new SqlCommand();
					cmd.Connection = cn;

					// GetWhereSQL adds its parameters to this same command, so the command has to
					// exist first. An empty result still gets "Where (1=1)" so that the agent and
					// user clauses can always be joined with " AND ".
					string whereSQL = GetWhereSQL(criteria, cmd);
					if (whereSQL == string.Empty)
						listingSQL = listingSQL + " Where (1=1)";
					else
						listingSQL = listingSQL + string.Format(" WHERE {0}", whereSQL);

					// The sales agent restriction for the current user also puts its parameters on
					// the shared command.
					string salesAgentSQL = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd, "CN.SalesAgent");
					if (salesAgentSQL != string.Empty)
						listingSQL = listingSQL + " AND " + salesAgentSQL;

					string filterByUserSQL = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "CN");
					if (filterByUserSQL.Length > 0)
						listingSQL += " AND " + filterByUserSQL;

					cmd.CommandText = listingSQL;     
                    // The timeout comes from the general search setting instead of the provider
                    // default.
                    cmd.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
					SqlDataAdapter da = new SqlDataAdapter(cmd);

					// When results are not kept, the grid is cleared. When they are kept, the
					// DocKeys of rows ticked in the check column are saved before Fill, so they
					// can be ticked again afterwards.
					long[] checkedDocKeys = null;
					if (!criteria.KeepSearchResult)
						resultDataTable.Clear();
					else if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
					{
						// Filter expression such as "Check = true" for a check column named Check,
						// which returns only the ticked rows.
						DataRow[] drs = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));
						checkedDocKeys = new long[drs.Length];
						for(int i = 0; i < drs.Length; i++)
						{
							checkedDocKeys[i]= Convert.ToInt64(drs[i]["DocKey"]);
						}
					}

					cn.Open();
					da.Fill(resultDataTable);
					// DocKey becomes the primary key the first time, so that later Fills into a
					// kept table update rows with the same key instead of adding duplicates, and
					// so that Rows.Find works below.
					if (resultDataTable.PrimaryKey.Length == 0)
						resultDataTable.PrimaryKey = new DataColumn[] {resultDataTable.Columns["DocKey"]};

					// Only the default view is sorted; a sort option other than DocumentNo or Date
					// leaves the existing view sort unchanged.
					if (criteria.SortBy == ListingSortByOption.DocumentNo)
						resultDataTable.DefaultView.Sort = "DocNo";
					else if (criteria.SortBy == ListingSortByOption.Date)
						resultDataTable.DefaultView.Sort = "DocDate";

					if (checkedDocKeys != null)
					{
						// RESTORE CHECKED
						foreach (long docKey in checkedDocKeys)
						{
							// Keys whose row is no longer in the table are skipped.
							DataRow dr = resultDataTable.Rows.Find(docKey);
							if (dr != null)
								dr[checkEditColumnName] = true;
						}
					}
				}
				catch (SqlException sqle)
				{
					// The SQL error is handed to the shared handler and then rethrown; the finally
					// block closes the connection on every path.
					CYDETOR.Data.DataError.HandleSqlException(sqle);
                    throw;
				}
				finally
				{
                    cn.Close();
                }
			}

			/// <summary>
			/// Advanced search: the criteria SQL is put inside a DocKey IN subquery that joins CN
			/// (A) to Debtor, Area, Member (C) and CNDTL (B), so conditions may refer to those
			/// aliases, and matches on several detail lines still return each document once.
			/// </summary>
			internal override void AdvanceSearch(CreditNoteAdvanceCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
			{
                //--------------- BuildSalesSQLFromCommaSeparatedString ------------------

				string searchSQL = CreditNoteCommand.Create(this.myDBSetting).BuildSalesSQLFromCommaSeparatedString(columnName, false);

				SqlConnection cn = new SqlConnection(myDBSetting.ConnectionString);
				try
				{
					SqlCommand cmd = new SqlCommand();
					cmd.Connection = cn;
					
					// BuildSQL adds its parameters to the command before the command text is set.
					string advanceCriteria = criteria.BuildSQL(cmd);
					string salesAgentSQL = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd, "CN.SalesAgent");

					if (advanceCriteria != string.Empty)
					{
						searchSQL = searchSQL + string.Format(" Where CN.DocKey in ( Select A.DocKey From CN A LEFT OUTER JOIN Debtor ON (A.DebtorCode=Debtor.AccNo) LEFT OUTER JOIN Area ON (Debtor.AreaCode=Area.AreaCode) LEFT OUTER JOIN Member C ON (A.MemberNo=C.MemberNo) LEFT OUTER JOIN CNDTL B ON (A.DocKey = B.DocKey) WHERE {1})",
							columnName, advanceCriteria);
					}
					else
					{
						// Without advanced conditions the subquery has no WHERE, so every credit
						// note matches before the agent and user filters apply.
						searchSQL = searchSQL + string.Format(" Where CN.DocKey in ( Select A.DocKey From CN A LEFT OUTER JOIN Debtor ON (A.DebtorCode=Debtor.AccNo) LEFT OUTER JOIN Area ON (Debtor.AreaCode=Area.AreaCode) LEFT OUTER JOIN Member C ON (A.MemberNo=C.MemberNo) LEFT OUTER JOIN CNDTL B ON (A.DocKey = B.DocKey))",
							columnName);
					}

					// Joined with AND after the outer WHERE, so these clauses limit the outer CN
					// rows.
					if (salesAgentSQL != string.Empty)
						searchSQL = searchSQL + " AND " + salesAgentSQL;

					string filterByUserSQL = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "CN");
					if (filterByUserSQL.Length > 0)
						searchSQL += " AND " + filterByUserSQL;

					cmd.CommandText = searchSQL;     
                    cmd.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
					SqlDataAdapter da = new SqlDataAdapter(cmd);

					long[] checkedDocKeys = null;
					if (!criteria.KeepSearchResult)
						resultDataTable.Clear();
					else if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
					{
						DataRow[] drs = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));
						checkedDocKeys = new long[drs.Length];
						for (int i = 0; i < drs.Length; i++)
						{
							checkedDocKeys[i] = Convert.ToInt64(drs[i]["DocKey"]);
						}
					}

					cn.Open();
					da.Fill(resultDataTable);
					if (resultDataTable.PrimaryKey.Length == 0)
						resultDataTable.PrimaryKey = new DataColumn[] {resultDataTable.Columns["DocKey"]};

					// Unlike the basic search, no view sort is applied here.
					if (checkedDocKeys != null)
					{
						// RESTORE CHECKED
						foreach (long docKey in checkedDocKeys)
						{
							DataRow dr = resultDataTable.Rows.Find(docKey);
							if (dr != null)
								dr[checkEditColumnName] = true;
						}
					}
				}
				catch (SqlException sqle)
				{
					CYDETOR.Data.DataError.HandleSqlException(sqle);
                    throw;
				}
				finally
				{
                    cn.Close();
                }
			}

			/// <summary>
			/// ExecuteScalar gives null when no row matches, so an unknown key yields an empty
			/// string; a DBNull number also converts to an empty string.
			/// </summary>
			protected override string GetDocumentNo(long docKey)
			{
				object docNo = myDBSetting.ExecuteScalar("SELECT DocNo FROM CN WHERE DocKey=?", docKey);
                if (docNo == null)
                    return "";
                return docNo.ToString();
			}

			/// <summary>
			/// Designer sample: the first five credit notes by DocKey. Detail and package lines are
			/// limited to those five and to lines flagged PrintOut = 'T', so non-printing lines
			/// never reach a layout.
			/// </summary>
			protected override DataSet LoadDesignReportData()
			{
				string sqlMaster = "SELECT TOP 5 * FROM vCreditNote ORDER BY DOCKEY";

				// The left join to ItemPrice on debtor, item and UOM adds the customer's item code
				// and ref without dropping lines that have no price record; the SG_ columns repeat
				// grouping fields under separate names.
				string sqlDetail = @" SELECT A.*, C.SuppCustItemCode as CustomerItemCode, C.Ref, 
 A.Location AS SG_Location, A.ProjNo AS SG_ProjNo, A.DeptNo AS SG_DeptNo, 
 A.BatchNo AS SG_BatchNo, A.FromDocNo AS SG_FromDocNo 
 FROM 
 vCreditNoteDetail A INNER JOIN vCreditNote B 
 ON A.DocKey = B.DocKey Left Outer Join ItemPrice C 
 ON (B.DebtorCode = C.AccNo AND A.ItemCode = C.ItemCode AND A.UOM = C.UOM) 
 WHERE (A.DocKey In (SELECT TOP 5 DocKey FROM vCreditNote ORDER BY DOCKEY)) And A.PrintOut = 'T' ORDER BY A.DocKey, A.Seq";

				string sqlPackageDetail = @" SELECT A.* FROM vCreditNoteSubDetail A 
 WHERE (A.DocKey In (SELECT TOP 5 DocKey FROM vCreditNote ORDER BY DOCKEY)) And A.PrintOut = 'T' ORDER BY A.DocKey, A.Seq";

				DataSet ds = new DataSet();
				myDBSetting.LoadDataSet(ds, "Master", sqlMaster, false);
				myDBSetting.LoadDataSet(ds, "Detail", sqlDetail, false);
				myDBSetting.LoadDataSet(ds, "PackageDetail", sqlPackageDetail, false);
				return ds;
			}

			protected override DataSet LoadReportData(long docKey)
			{
				string sqlMaster = "SELECT * FROM vCreditNote WHERE DocKey=@DocKey";

				string sqlDetail = @" SELECT A.*, C.SuppCustItemCode as CustomerItemCode, C.Ref, 
 A.Location AS SG_Location, A.ProjNo AS SG_ProjNo, A.DeptNo AS SG_DeptNo, 
 A.BatchNo AS SG_BatchNo, A.FromDocNo AS SG_FromDocNo 
 FROM 
 vCreditNoteDetail A INNER JOIN vCreditNote B 
 ON A.DocKey = B.DocKey Left Outer Join ItemPrice C 
 ON (B.DebtorCode = C.AccNo AND A.ItemCode = C.ItemCode AND A.UOM = C.UOM) 
 WHERE (A.DocKey = @DocKey) And A.PrintOut = 'T' ORDER BY A.Seq";

				string sqlPackageDetail = @" SELECT A.* FROM vCreditNoteSubDetail A 
 WHERE (A.DocKey = @DocKey) And A.PrintOut = 'T' ORDER BY A.Seq";

				DataSet ds = new DataSet();
				myDBSetting.LoadDataSet(ds, "Master", sqlMaster, false, new SqlParameter("@DocKey", docKey));
				myDBSetting.LoadDataSet(ds, "Detail", sqlDetail, false, new SqlParameter("@DocKey", docKey));
				myDBSetting.LoadDataSet(ds, "PackageDetail", sqlPackageDetail, false, new SqlParameter("@DocKey", docKey));
				return ds;
			}

			/// <summary>
			/// Listing designer sample of up to 100 documents. Sort and group columns are fixed to
			/// date and debtor code, so a layout always has SortID and the GroupID columns to bind
			/// to.
			/// </summary>
			protected override DataSet LoadDocumentListingReportDesignerData()
			{
				string sqlMaster = "SELECT TOP 100 * {0} {1} FROM vCreditNote";

				string sqlDetail = @" SELECT A.*, C.SuppCustItemCode as CustomerItemCode, C.Ref 
 FROM 
 vCreditNoteDetail A INNER JOIN vCreditNote B 
 ON A.DocKey = B.DocKey Left Outer Join ItemPrice C 
 ON (B.DebtorCode = C.AccNo AND A.ItemCode = C.ItemCode AND A.UOM = C.UOM) 
 WHERE A.DocKey IN (SELECT TOP 100 DocKey FROM vCreditNote) And A.PrintOut = 'T' ORDER BY A.DocKey, A.Seq";

				string sqlPackageDetail = "SELECT * FROM vCreditNoteSubDetail WHERE DocKey IN (SELECT TOP 100 DocKey FROM vCreditNote) AND PrintOut = 'T' ORDER BY DocKey, Seq";

				// Style 112 renders the date as yyyymmdd text, so sorting on SortID as a string
				// gives date order.
				string sortOptionSql = @",convert(nvarchar(10),vCreditNote.DocDate,112) AS SortID ";
				string groutOptionSql = @",vCreditNote.DebtorCode AS GroupID, 'Debtor Code' AS GroupIDName, vCreditNote.DebtorCode AS GroupIDDisplay, vCreditNote.DebtorName AS GroupIDDescription ";
				
				// Placeholder {0} receives the sort column and {1} the group columns, both after
				// the * and before FROM.
				sqlMaster = string.Format(sqlMaster, sortOptionSql, groutOptionSql);
			

				DataSet ds = new DataSet();
				myDBSetting.LoadDataSet(ds, "Master", sqlMaster, false);
				myDBSetting.LoadDataSet(ds, "Detail", sqlDetail, false);
				myDBSetting.LoadDataSet(ds, "PackageDetail", sqlPackageDetail, false);
				return ds;
			}

			protected override DataSet LoadDocumentListingReportData(long[] docKeys, CreditNoteReportingCriteria criteria)
			{
				string sqlMaster = "SELECT * {0} {1} FROM vCreditNote WHERE DocKey IN (SELECT * FROM LIST(@DocKeyList))";

				string sqlDetail = @" SELECT A.*, C.SuppCustItemCode as CustomerItemCode, C.Ref, 
 A.Location AS SG_Location, A.ProjNo AS SG_ProjNo, A.DeptNo AS SG_DeptNo, 
 A.BatchNo AS SG_BatchNo, A.FromDocNo AS SG_FromDocNo 
 FROM 
 vCreditNoteDetail A INNER JOIN vCreditNote B 
 ON A.DocKey = B.DocKey Left Outer Join ItemPrice C 
 ON (B.DebtorCode = C.AccNo AND A.ItemCode = C.ItemCode AND A.UOM = C.UOM) 
 WHERE A.DocKey IN (SELECT * FROM LIST(@DocKeyList)) And A.PrintOut = 'T' ORDER BY A.DocKey, A.Seq";

				string sqlPackageDetail = "SELECT * FROM vCreditNoteSubDetail WHERE DocKey IN (SELECT * FROM LIST(@DocKeyList)) AND PrintOut = 'T' ORDER BY Seq";

				string sortOptionSql = "";
				string groutOptionSql = "";

				if (criteria != null)
				{
					// SortID is the DocNo or the yyyymmdd date text; any other option adds no
					// SortID column.
					if (criteria.SortBy == ListingSortByOption.DocumentNo)
						sortOptionSql = @",vCreditNote.DocNo AS SortID";
					else if (criteria.SortBy == ListingSortByOption.Date)
						sortOptionSql = @",convert(nvarchar(10),vCreditNote.DocDate,112) AS SortID ";

					// Each grouping adds GroupID, GroupIDName, GroupIDDisplay and
					// GroupIDDescription. For Date, style 23 yyyy-mm-dd becomes yyyy/mm/dd as
					// GroupID and style 103 dd/mm/yyyy becomes ddmmyyyy for display; Month cuts
					// style 112 to yyyymm, and Year cuts it to yyyy.
					if (criteria.GroupBy == ListingGroupByOption.None)
						groutOptionSql = @",'' AS GroupID, '' AS GroupIDName, '' AS GroupIDDisplay, '' AS GroupIDDescription ";
					else if (criteria.GroupBy == ListingGroupByOption.DebtorCode)
						groutOptionSql = @",vCreditNote.DebtorCode AS GroupID, 'Debtor Code' AS GroupIDName, vCreditNote.DebtorCode AS GroupIDDisplay, vCreditNote.DebtorName AS GroupIDDescription ";
					else if (criteria.GroupBy == ListingGroupByOption.DebtorType)
						groutOptionSql = @",vCreditNote.DebtorType AS GroupID, 'Debtor Type' AS GroupIDName, vCreditNote.DebtorType AS GroupIDDisplay, vCreditNote.DebtorTypeDescription AS GroupIDDescription ";
					else if (criteria.GroupBy == ListingGroupByOption.Agent)
						groutOptionSql = @",vCreditNote.SalesAgent AS GroupID, 'Sales Agent' AS GroupIDName, vCreditNote.SalesAgent AS GroupIDDisplay, vCreditNote.SalesAgentDescription AS GroupIDDescription ";
					else if (criteria.GroupBy == ListingGroupByOption.Currency)
						groutOptionSql = @",vCreditNote.CurrencyCode AS GroupID, 'Currency Code' AS GroupIDName, vCreditNote.CurrencyCode AS GroupIDDisplay, vCreditNote.CurrencyWord AS GroupIDDescription ";
					else if (criteria.GroupBy == ListingGroupByOption.Area)
						groutOptionSql = @",vCreditNote.DebtorAreaCode AS GroupID, 'Area Code' AS GroupIDName, vCreditNote.DebtorAreaCode AS GroupIDDisplay, vCreditNote.DebtorAreaDescription AS GroupIDDescription ";
					else if (criteria.GroupBy == ListingGroupByOption.SalesLocation)
						groutOptionSql = @",vCreditNote.SalesLocation AS GroupID, 'Sales Location' AS GroupIDName, vCreditNote.SalesLocation AS GroupIDDisplay, vCreditNote.SalesLocation AS GroupIDDescription ";
					else if (criteria.GroupBy == ListingGroupByOption.Date)
						groutOptionSql = @",replace(convert(nvarchar(10),vCreditNote.DocDate,23),'-','/') AS GroupID, 'Date' AS GroupIDName, replace(convert(nvarchar(10),vCreditNote.DocDate,103) , '/', '') AS GroupIDDisplay, 'Group By ' + convert(nvarchar(10),vCreditNote.DocDate,103) As GroupIDDescription ";
					else if (criteria.GroupBy == ListingGroupByOption.Month)
						groutOptionSql = @",convert(nvarchar(6),vCreditNote.DocDate,112) AS GroupID, 'Month' AS GroupIDName, DateName(mm,vCreditNote.DocDate) + ' '+ cast(year(vCreditNote.DocDate) as varchar(4)) AS GroupIDDisplay, 'Group By ' + DateName(mm,vCreditNote.DocDate) + ' '+ cast(year(vCreditNote.DocDate) as varchar(4)) AS GroupIDDescription ";
					else if (criteria.GroupBy == ListingGroupByOption.Year)
						groutOptionSql = @",convert(nvarchar(4),vCreditNote.DocDate,112) AS GroupID, 'Year' AS GroupIDName, convert(nvarchar(4),vCreditNote.DocDate,112) AS GroupIDDisplay, 'Group By ' + convert(nvarchar(4),vCreditNote.DocDate,112) AS GroupIDDescription ";
				}

				// Puts the sort column into {0} and the group columns into {1}; Detail and
				// PackageDetail use no placeholders.
				sqlMaster = string.Format(sqlMaster, sortOptionSql, groutOptionSql);

                // preparing docKeyList
                string docKeysList = StringHelper.IListToCommaString(docKeys);

				// Loads the three tables in the order the preparation methods expect, each
				// filtered by the same key list.
				DataSet ds = new DataSet();
				myDBSetting.LoadDataSet(ds, "Master", sqlMaster, false, new SqlParameter("@DocKeyList", docKeysList));
				myDBSetting.LoadDataSet(ds, "Detail", sqlDetail, false, new SqlParameter("@DocKeyList", docKeysList));
				myDBSetting.LoadDataSet(ds, "PackageDetail", sqlPackageDetail, false, new SqlParameter("@DocKeyList", docKeysList));
				return ds;
			}


            /// <summary>
            /// Joins the criteria's SQL with the cancelled filter: Cancelled adds CN.Cancelled =
            /// 'T', UnCancelled adds CN.Cancelled = 'F', and All adds nothing. With empty criteria
            /// and UnCancelled the result is " CN.Cancelled = 'F' "; with both empty it returns "".
            /// </summary>
            protected string GetWhereSQL(CreditNoteReportingCriteria reportingCriteria, SqlCommand cmd)
            {
                string whereSQL = "";

                string reportingSQL = reportingCriteria.GetSearchCriteria().BuildSQL(cmd);

                if (reportingSQL.Length > 0)
                    whereSQL = reportingSQL;

                if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.Cancelled)
                {
                    if (whereSQL.Length > 0)
                        whereSQL = whereSQL + " And CN.Cancelled = 'T' ";
                    else
                        whereSQL = " CN.Cancelled = 'T' ";
                }
                else if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.UnCancelled)
                {
                    if (whereSQL.Length > 0)
                        whereSQL = whereSQL + " And CN.Cancelled = 'F' ";
                    else
                        whereSQL = " CN.Cancelled = 'F' ";
                }

                return whereSQL;
            }
		}
		#endregion
	}
}
