/*
 * Builds the data sets behind goods received note reports, and runs their preview, print and
 * export. Create picks the SQL Server subclass, which holds the queries that load the Master,
 * Detail and PackageDetail tables. The base class then reshapes those tables into a
 * DocumentReportDataSet, adding due dates, tax summaries, optional creditor aging, report options
 * and the relations that the report layouts bind to. Preview, print and export first check the
 * user's access rights, with an extra check for documents already printed, and then pass the data
 * to ReportTool. The SQL subclass also fills on-screen search result tables for basic and advanced
 * searches, and keeps checked rows checked when earlier results are kept.
 */
using System;
using System.Data.SqlClient;
using System.Collections;
using System.Collections.Generic;

using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.ListingFilter;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.RegistryID.Performance;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.TelroNex.Login;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.ControlPanel;
using CYDETOR.Localization;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex.Invoicing.Purchase.Workflow;
using CYDETOR.TelroNex.Accounting;
using CYDETOR.TelroNex.Invoicing.Purchase.GoodsReceivedNote.SearchFilter;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Data;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing.Purchase.GoodsReceivedNote
{
	/// <summary>
	/// Holds the report-shaping logic, while the nested SQL subclass overrides the query methods.
	/// Instances should come from Create, because only Create sets the aging flag and the user
	/// authentication.
	/// </summary>
	public class GoodsReceivedNoteListingReport
	{
		//---------------------------------
		// Public Constants And Enumerator
		//---------------------------------

		public const string DocumentStyleReportType = "Goods Received Note Document";
		/// <summary>
		/// Report type name for the listing report. It is also passed as the data name of the
		/// listing DocumentReportDataSet.
		/// </summary>
		public const string ListingStyleReportType = "Goods Received Note Listing";

		//---------------------------------
		// Instance Variables
		//---------------------------------

		private DBSetting myDBSetting;
		/// <summary>
		/// Read from the registry in Create. When true, both data set builders add Aging, Aging
		/// Options and Aging Detail tables for the creditors on the report.
		/// </summary>
		private bool myCalculateAging = false;
		/// <summary>
		/// Set only in Create; the constructor leaves it null. Every access-right check and the
		/// agent filters in the searches dereference it.
		/// </summary>
		protected UserAuthentication myUserAuthentication;
		/// <summary>
		/// When false, ExportByReportName, BatchPreview, BatchPrint and both print/export event
		/// handlers skip every access-right and printed-document check.
		/// </summary>
		private bool myEnableChecking = true;
		public bool EnableChecking
		{
			get { return myEnableChecking; }
			set { myEnableChecking = value; }
		}

		//---------------------------------
		// Constructors
		//---------------------------------

		internal GoodsReceivedNoteListingReport(DBSetting dbSetting)
		{
			// Stores only the database setting. The aging flag and the authentication are filled
			// afterwards by Create.
			myDBSetting = dbSetting;			
		}

		/// <summary>
		/// For SQLSERVER it builds the SQL subclass. For any other server type it calls
		/// dbSetting.ThrowServerTypeNotSupportedException. After construction it reads the aging
		/// registry flag and the user's authentication, which the constructor leaves unset.
		/// </summary>
		public static GoodsReceivedNoteListingReport Create(DBSetting dbSetting)
		{
			GoodsReceivedNoteListingReport report = null;
			if (dbSetting.ServerType == DBServerType.SQLSERVER)
			{
				report = new GoodsReceivedNoteListingReportSQL(dbSetting);
			}
			else
			{
				dbSetting.ThrowServerTypeNotSupportedException();
			}
			DBRegistry dbRegistry = DBRegistry.Create(dbSetting); 
			report.myCalculateAging = dbRegistry.GetBoolean(new CalculateAgingInInvoicingReport());
			report.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
			return report;
		}
		//---------------------------------
		// Public Methods
		//---------------------------------

		//Subclass need to implement
		protected virtual DataSet LoadDesignReportData()
		{
			// The base version returns no data; the SQL subclass returns the first five notes as
			// designer sample data.
			return null;
		}

		//Subclass need to implement
		protected virtual DataSet LoadReportData(long docKey)
		{
			// The base version returns no data; the SQL subclass loads the Master, Detail and
			// PackageDetail tables for one DocKey.
			return null;
		}

		//Subclass need to implement
		protected virtual DataSet LoadDocumentListingReportData(long[] docKeys, GoodsReceivedNoteReportingCriteria criteria)
		{
			// The base version returns no data. The SQL subclass loads the given keys and adds
			// SortID and GroupID columns chosen by the criteria.
			return null;
		}

		//Subclass need to implement
		protected virtual DataSet LoadDocumentListingReportDesignerData()
		{
			// The base version returns no data; the SQL subclass returns up to 100 notes as
			// listing designer sample data.
			return null;
		}

		//Subclass need to implement
		protected virtual string GetDocumentNo(long docKey)
		{
			// The base version returns an empty string. The number is used only in the localized
			// "already printed" alerts.
			return "";
		}
        /// <summary>
        /// The base search does nothing; the SQL subclass fills resultDataTable from the reporting
        /// criteria.
        /// </summary>
        internal virtual void DocumentListingBasicSearch(GoodsReceivedNoteReportingCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
		{
		}

        /// <summary>
        /// The base advanced search does nothing; the SQL subclass fills resultDataTable from the
        /// advanced criteria.
        /// </summary>
        internal virtual void AdvSearch2(GoodsReceivedNoteAdvanceCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
		{   
		}
		
		/// <summary>
		/// Moves the three loaded tables into a new DocumentReportDataSet. It then enriches the
		/// master rows and links the tables with relations. The report layout looks tables up by
		/// the names Master, Detail, PackageDetail, TaxSummary and, when aging is on, Aging, Aging
		/// Options and Aging Detail.
		/// </summary>
		private DocumentReportDataSet PreparingReportDataSet(DataSet dsReportData)
		{
			DocumentReportDataSet reportDataSet = new DocumentReportDataSet(myDBSetting, "Goods Received Note", "Goods Received Note Master", "Goods Received Note Detail");
			// Each table is removed from the source set before it is added, because a DataTable
			// can belong to only one DataSet. After each removal the next table moves to index 0.
			// So three reads of Tables[0] take Master, Detail and PackageDetail in the order the
			// loader added them.
			DataTable dtMaster = dsReportData.Tables[0];
			dsReportData.Tables.Remove(dtMaster);
			reportDataSet.Tables.Add(dtMaster);
			DataTable dtDetail = dsReportData.Tables[0];
			dsReportData.Tables.Remove(dtDetail);
			reportDataSet.Tables.Add(dtDetail);
			DataTable dtPackageDetail = dsReportData.Tables[0];
			dsReportData.Tables.Remove(dtPackageDetail);
			reportDataSet.Tables.Add(dtPackageDetail);

            //numbering wording addcolumns to fill
            Currency currency = Currency.Create(myDBSetting);
            // Adds number-wording columns for NetTotal to the master table. The DueDate column
            // added next stays empty until the loop below fills each row.
            currency.AddColumnsToFillNumberWording(reportDataSet.Tables[0], "NetTotal");
            reportDataSet.Tables[0].Columns.Add("DueDate", Type.GetType("System.DateTime"));

			// Collects one creditor code per master row, duplicates included, for the aging query.
			// Three notes for the same creditor add that code three times.
			ArrayList creditorCodes = new ArrayList(reportDataSet.Tables[0].Rows.Count);

			DisplayTerm displayTerm = DisplayTerm.Create(myDBSetting);
			foreach (DataRow dr in reportDataSet.Tables[0].Rows)
			{
				// The due date comes from the row's DisplayTerm text applied to its DocDate, as
				// computed by DisplayTerm.GetDueDate.
				dr["DueDate"] = displayTerm.GetDueDate(dr["DisplayTerm"].ToString(), Convert.ToDateTime(dr["DocDate"]));
				creditorCodes.Add(dr["CreditorCode"].ToString());
			}

			//Add Tax Description
			CommonFunction.AddTaxDescription(myDBSetting, reportDataSet.Tables["Master"], reportDataSet.Tables["Detail"]);

			if (myCalculateAging)
			{
				CalculateAging aging = new CalculateAging(myDBSetting);
				aging.GetCreditorAging(creditorCodes);
				// Copies of the aging tables are added, so the tables held by the aging object are
				// not moved into this set. The copies are renamed to the names the layout binds
				// to.
				DataTable dtAging = aging.AgingDataTable.Copy();

				dtAging.TableName = "Aging";
				reportDataSet.Tables.Add(dtAging);
				DataTable dtReportOptionAging = aging.ReportOptionAgingDataTable.Copy();
				dtReportOptionAging.TableName = "Aging Options";
				reportDataSet.Tables.Add(dtReportOptionAging);

				// With createConstraints false, no unique or foreign key constraints are created.
				// A creditor may then appear on many notes, and a creditor with no aging row does
				// not make the relation fail.
				DataRelation drSubAging = new System.Data.DataRelation("CreditorAgingRelation", reportDataSet.Tables["Master"].Columns["CreditorCode"], dtAging.Columns["AccNo"], false);
				reportDataSet.Relations.Add(drSubAging);

				DataTable dtAgingDetail = aging.AgingDetailDataTable.Copy();
				dtAgingDetail.TableName = "Aging Detail";
				reportDataSet.Tables.Add(dtAgingDetail);
				DataRelation drSubAgingDetail = new System.Data.DataRelation("AgingMasterDetailRelation", dtAging.Columns["AccNo"], dtAgingDetail.Columns["GroupCreditorCode"], false);
				reportDataSet.Relations.Add(drSubAgingDetail);
			}

			// Links master to detail by DocKey, and detail lines to their package sub-lines
			// through DtlKey and ParentDtlKey. Neither relation enforces constraints.
			DataRelation dr1 = new DataRelation("MasterDetailRelation", reportDataSet.Tables["Master"].Columns["DocKey"], reportDataSet.Tables["Detail"].Columns["DocKey"], false);
			reportDataSet.Relations.Add(dr1);
			DataRelation dr2 = new DataRelation("SubDetailRelation", reportDataSet.Tables["Detail"].Columns["DtlKey"], reportDataSet.Tables["PackageDetail"].Columns["ParentDtlKey"], false);
			reportDataSet.Relations.Add(dr2);
			// The tax summary is computed from all three tables. It is added only if no TaxSummary
			// table exists yet, and the relation below binds to whichever table carries that name.
			DataTable dtTaxSummary = CommonFunction.CalculateTaxSummary(myDBSetting, reportDataSet.Tables["Master"], reportDataSet.Tables["Detail"], reportDataSet.Tables["PackageDetail"]);
			if (!reportDataSet.Tables.Contains("TaxSummary"))
			{
				reportDataSet.Tables.Add(dtTaxSummary);
			}
			DataRelation dr3 = new DataRelation("GoodsReceivedNoteTaxSummaryRelation", reportDataSet.Tables["Master"].Columns["DocKey"], reportDataSet.Tables["TaxSummary"].Columns["DocKey"], false);
			reportDataSet.Relations.Add(dr3);

			// Transfer status and default tables are generated last, after every table and
			// relation is in place.
			PurchaseReportHelper reportHelper = new PurchaseReportHelper(reportDataSet, myDBSetting);
			reportHelper.GenerateTransferStatus("GR");

			reportDataSet.AddDefaultTables();

			return reportDataSet;
		}

		//for report designer
		internal object GetReportDesignerDataSource()
		{
			// Designer path: sample data goes through the same document report control and shaping
			// as real documents.
			DataSet ds = LoadDesignReportData();

            InvoicingCommonCommand.RunDocumentReportControl(myDBSetting, ds, "GR");
			return PreparingReportDataSet(ds);
		}
		public object GetReportDataSource(long docKey)
		{
            // Single-document path; the loaded set holds only the rows for this DocKey.
            DataSet ds = LoadReportData(docKey);

            InvoicingCommonCommand.RunDocumentReportControl(myDBSetting, ds, "GR");
			return PreparingReportDataSet(ds);
		}

		/// <summary>
		/// Batch path used by BatchPreview and BatchPrint, which pass null criteria. In that case
		/// the SQL loader adds no SortID or group columns, and the set is shaped like a single
		/// document report.
		/// </summary>
		public object GetReportDataSource(long[] docKeys, GoodsReceivedNoteReportingCriteria criteria)
		{
            DataSet ds = LoadDocumentListingReportData(docKeys, criteria);

            InvoicingCommonCommand.RunDocumentReportControl(myDBSetting, ds, "GR");
			return PreparingReportDataSet(ds);
		}

		/// <summary>
		/// Builds the listing data set. It moves only Master and Detail, so PackageDetail stays in
		/// the source set. It adds a one-row Report Option table, per-note quantity totals,
		/// optional aging and a group-level item summary.
		/// </summary>
		private DocumentReportDataSet PreparingDocumentListingReportDataSet(
            DataSet dsReportData, long[] docKeys, GoodsReceivedNoteReportingCriteria criteria, string dataName, GoodsReceivedNoteAdvanceCriteria advancedCriteria)
		{
			DocumentReportDataSet reportDataSet = new DocumentReportDataSet(myDBSetting, dataName, "Goods Received Note Master", "Goods Received Note Detail");
			DataTable dtMaster = dsReportData.Tables[0];
			dsReportData.Tables.Remove(dtMaster);
			reportDataSet.Tables.Add(dtMaster);
			DataTable dtDetail = dsReportData.Tables[0];
			dsReportData.Tables.Remove(dtDetail);
			reportDataSet.Tables.Add(dtDetail);

			// This single row carries the criteria text, grouping, sorting, date range, filter
			// descriptions and cancelled option, for the report header.
			DataTable dtReportOption = new DataTable("Report Option");
            dtReportOption.Columns.Add("Criteria", typeof(string));
            dtReportOption.Columns.Add("ShowCriteria", typeof(string));
            dtReportOption.Columns.Add("GroupBy", typeof(string));
            dtReportOption.Columns.Add("SortBy", typeof(string));
			dtReportOption.Columns.Add("FromDate", typeof(DateTime));
			dtReportOption.Columns.Add("ToDate", typeof(DateTime));
			dtReportOption.Columns.Add("DocumentFilterTypeString", typeof(string));
			dtReportOption.Columns.Add("CreditorFilterTypeString", typeof(string));
			dtReportOption.Columns.Add("CreditorTypeFilterTypeString", typeof(string));
			dtReportOption.Columns.Add("PurchaseAgentFilterTypeString", typeof(string));
			dtReportOption.Columns.Add("CurrencyFilterTypeString", typeof(string));
			dtReportOption.Columns.Add("AreaFilterTypeString", typeof(string));
			dtReportOption.Columns.Add("PurchaseLocationFilterTypeString", typeof(string));
            dtReportOption.Columns.Add("CancelledStatus", typeof(string));
            // The designer path can pass null criteria, so a default criteria object stands in
            // before any of its members are read.
            if (criteria == null)
                criteria = new GoodsReceivedNoteReportingCriteria();
			DataRow drReportOption = dtReportOption.NewRow();
			drReportOption["Criteria"] = criteria.ReadableText;
            drReportOption["ShowCriteria"] = criteria.IsShowCriteria ? "Yes" : "No";
            drReportOption["GroupBy"] = criteria.GroupBy;
			drReportOption["SortBy"] = criteria.SortBy;
			// Only a DateRange filter gives real bounds. Every other filter type prints as the
			// full span from DateTime.MinValue to DateTime.MaxValue.
			if (criteria.DateFilter.Type == FilterType.DateRange)
			{
                // A range with an empty From prints as MinValue, and one with an empty To prints
                // as MaxValue. So a range with only an end still fills both columns.
                if (criteria.DateFilter.From == null || criteria.DateFilter.From.ToString().Length == 0)
                    drReportOption["FromDate"] = DateTime.MinValue;
                else
				    drReportOption["FromDate"] = (DateTime)criteria.DateFilter.From;
                if (criteria.DateFilter.To == null || criteria.DateFilter.To.ToString().Length == 0)
                    drReportOption["ToDate"] = DateTime.MaxValue;
                else
				    drReportOption["ToDate"] = (DateTime)criteria.DateFilter.To;
			}
			else
			{
				drReportOption["FromDate"] = DateTime.MinValue;
				drReportOption["ToDate"] = DateTime.MaxValue;
			}
			drReportOption["DocumentFilterTypeString"]	= criteria.DocumentFilter.ToFilterTypeString();
			drReportOption["CreditorFilterTypeString"] = criteria.CreditorFilter.ToFilterTypeString();
			drReportOption["CreditorTypeFilterTypeString"] = criteria.CreditorTypeFilter.ToFilterTypeString();
			drReportOption["PurchaseAgentFilterTypeString"] = criteria.AgentFilter.ToFilterTypeString();
			drReportOption["CurrencyFilterTypeString"] = criteria.CurrencyFilter.ToFilterTypeString();
			drReportOption["AreaFilterTypeString"] = criteria.AreaFilter.ToFilterTypeString();
			drReportOption["PurchaseLocationFilterTypeString"] = criteria.PurchaseLocationFilter.ToFilterTypeString();

            // All prints "Show All" and CancelledOnly prints "Show Cancelled". Any other value,
            // including UncancelledOnly, prints "Show Uncancelled".
            if (criteria.IsPrintCancelled == CancelledDocumentOption.All)
            {
                drReportOption["CancelledStatus"] = "Show All";
            }
            else if (criteria.IsPrintCancelled == CancelledDocumentOption.CancelledOnly)
            {
                drReportOption["CancelledStatus"] = "Show Cancelled";
            }
            else
            {
                drReportOption["CancelledStatus"] = "Show Uncancelled";
            }

			dtReportOption.Rows.Add(drReportOption);
			reportDataSet.Tables.Add(dtReportOption);

            // The advanced criteria table is added only when one was given. The designer path
            // always passes a new, empty one.
            if (advancedCriteria != null)
            {
                reportDataSet.Tables.Add(advancedCriteria.BuildSearchCriteriaTable());
            }

            // Per-note totals over normal detail lines. Notes without such lines keep DBNull in
            // both columns.
            reportDataSet.Tables[0].Columns.Add("TotalQty", Type.GetType("System.Decimal"));
            reportDataSet.Tables[0].Columns.Add("TotalSmallestQty", Type.GetType("System.Decimal"));

			ArrayList creditorCodes = new ArrayList(reportDataSet.Tables[0].Rows.Count);
			foreach (DataRow dr in reportDataSet.Tables[0].Rows)
			{
				long docKey = Convert.ToInt64(dr["DocKey"]);
				// Selects the detail lines with DtlType 'N' for this note. For DocKey 42 the
				// filter is "DtlType = 'N' AND DocKey = 42". Lines of 2 and 3 then give TotalQty
				// 5.
				DataRow[] detRows = reportDataSet.Tables[1].Select("DtlType = 'N' AND DocKey = " + docKey.ToString(), "DocKey", DataViewRowState.CurrentRows);
				if (detRows.Length > 0)
				{
                    decimal totalQty = 0;
                    decimal totalSmallestQty = 0;
					foreach (DataRow drDet in detRows)
					{
                        totalQty += Convert.ToDecimal(drDet["Qty"]);
                        totalSmallestQty += Convert.ToDecimal(drDet["SmallestQty"]);
					}

                    dr["TotalQty"] = totalQty;
                    dr["TotalSmallestQty"] = totalSmallestQty;
				}
                // Codes are collected for every master row, including notes with no normal lines,
                // so the aging tables cover every creditor listed.
                creditorCodes.Add(dr["CreditorCode"].ToString());
			}

			// Same aging tables and relations as in the single-document report, built from the
			// listing's creditor codes.
			if (myCalculateAging)
			{
				CalculateAging aging = new CalculateAging(myDBSetting);
				aging.GetCreditorAging(creditorCodes);
				DataTable dtAging = aging.AgingDataTable.Copy();

				dtAging.TableName = "Aging";
				reportDataSet.Tables.Add(dtAging);
				DataTable dtReportOptionAging = aging.ReportOptionAgingDataTable.Copy();
				dtReportOptionAging.TableName = "Aging Options";
				reportDataSet.Tables.Add(dtReportOptionAging);

				DataRelation drSubAging = new System.Data.DataRelation("CreditorAgingRelation", reportDataSet.Tables["Master"].Columns["CreditorCode"], dtAging.Columns["AccNo"], false);
				reportDataSet.Relations.Add(drSubAging);

				DataTable dtAgingDetail = aging.AgingDetailDataTable.Copy();
				dtAgingDetail.TableName = "Aging Detail";
				reportDataSet.Tables.Add(dtAgingDetail);
				DataRelation drSubAgingDetail = new System.Data.DataRelation("AgingMasterDetailRelation", dtAging.Columns["AccNo"], dtAgingDetail.Columns["GroupCreditorCode"], false);
				reportDataSet.Relations.Add(drSubAgingDetail);
			}

			PurchaseReportHelper reportHelper = new PurchaseReportHelper(reportDataSet, myDBSetting);
			// The summary gets the listing's doc keys and the GroupBy text from the option row.
			// The relation below expects a table named "Item Code Analysis by Group ID" after this
			// call, and a GroupID column on Master, which the loader adds from the GroupBy choice.
			reportHelper.GenerateSummary1(docKeys, "GR", dtReportOption.Rows[0]["GroupBy"].ToString());

			DataRelation dr2 = new DataRelation("MasterItemDetailRelation", reportDataSet.Tables["Master"].Columns["GroupID"], reportDataSet.Tables["Item Code Analysis by Group ID"].Columns["GroupID"], false);
			reportDataSet.Relations.Add(dr2);

			// Master and Detail are linked last, and AddDefaultTables runs after every relation
			// exists.
			DataRelation dr = new DataRelation("MasterDetailRelation", reportDataSet.Tables["Master"].Columns["DocKey"], reportDataSet.Tables["Detail"].Columns["DocKey"], false);
			reportDataSet.Relations.Add(dr);

			reportDataSet.AddDefaultTables();

			return reportDataSet;
		}

        public object GetDocumentListingReportDataSource(long[] docKeys, GoodsReceivedNoteReportingCriteria criteria, GoodsReceivedNoteAdvanceCriteria advancedCriteria)
		{
			// Replaced with a default before loading, so the loader and the shaping step see the
			// same criteria object.
			if (criteria == null) criteria = new GoodsReceivedNoteReportingCriteria();
			DataSet ds = LoadDocumentListingReportData(docKeys, criteria);
            return PreparingDocumentListingReportDataSet(ds, docKeys, criteria, GoodsReceivedNoteListingReport.ListingStyleReportType, advancedCriteria);		
		}

		internal object GetDocumentListingReportDesignerDataSource(GoodsReceivedNoteReportingCriteria criteria)
		{
			// Collects the keys of the sample master rows, so the group summary covers the same
			// notes the designer shows.
			DataSet ds = LoadDocumentListingReportDesignerData();
			List<long> docKeys = new List<long>();
			foreach (DataRow dr in ds.Tables["Master"].Rows)
			{
				docKeys.Add(Convert.ToInt64(dr["DocKey"]));
			}
            return PreparingDocumentListingReportDataSet(ds, docKeys.ToArray(), criteria, GoodsReceivedNoteListingReport.ListingStyleReportType, new GoodsReceivedNoteAdvanceCriteria(myDBSetting));
		}

		/// <summary>
		/// Returns the option saved in the user setting file. Any exception while loading or
		/// casting is swallowed. A missing or failed setting gives a new default BasicReportOption.
		/// </summary>
		public BasicReportOption GetBasicReportOption()
		{
			BasicReportOption option = null;
			try
			{
				option = (BasicReportOption)PersistenceUtil.LoadUserSetting("GoodsReceivedNoteReportOption.setting");
			}
			catch { }
			if (option == null)
			{
				option = new BasicReportOption();
			}
			return option;
        }

        /// <summary>
        /// Exports one note to a file with the named report layout. With checking on, the user
        /// needs the export right. When the printed-document policy is on and the note's print
        /// count is above zero, the user also needs the printed-export right, and the alert names
        /// the document number.
        /// </summary>
        public void ExportByReportName(long docKey, string fileName, ExportFormat exportFormat, string reportName)
        {
            if (myEnableChecking)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_GR_DOC_REPORT_EXPORT", true))
                {
                    return;
                }
                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                {
                    if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "GR", docKey) > 0)
                    {
                        string docNo = this.GetDocumentNo(docKey);
                        if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_GR_PRINTED_EXPORT", Localizer.GetString(InvoicingStringId.InvoicingDocumentIsPrintedAlert_AlreadyPrinted, docNo)))
                        {
                            return;
                        }
                    }
                }
            }
            
			// The report title is the localized goods received note name, and DocType marks the
			// report as a GR document.
			ReportInfo reportinfo = new ReportInfo(Localizer.GetString(GoodsReceivedNoteString.GoodsReceivedNote, ""), "", "", "");
			reportinfo.DocType = "GR";
			ReportTool.ExportReportByName(reportName, GetReportDataSource(docKey), myDBSetting, this.GetBasicReportOption(), reportinfo, fileName, exportFormat);
		}

		public void ExportByReportName(string docNo, string fileName, ExportFormat exportFormat, string reportName)
		{
			// Looks the key up by document number and exports only the first matching row. If
			// nothing matches, no export happens and no error is raised.
			DataTable dt = myDBSetting.GetDataTable("SELECT DocKey FROM GR WHERE DocNo = ?", false, docNo);
			if (dt != null && dt.Rows.Count > 0)
			{
				this.ExportByReportName(Convert.ToInt64(dt.Rows[0][0]), fileName, exportFormat, reportName);
			}
		}

        /// <summary>
        /// Attached by BatchPreview to run before printing from the preview. Tag holds the
        /// previewed doc keys. It returns false at the first printed note whose printed-print right
        /// is refused. It returns true when checking is off, Tag is null or the policy is off.
        /// </summary>
        private bool CheckBeforePrint(ReportInfo reportInfo)
        {
            if (myEnableChecking && reportInfo.Tag != null)
            {
                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                {
                    long[] docKeys = reportInfo.Tag as long[];
                    foreach (long docKey in docKeys)
                    {
                        if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "GR", docKey) > 0)
                        {
                            string docNo = this.GetDocumentNo(docKey);
                            if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_GR_PRINTED_PRINT", (XtraForm)null, Localizer.GetString(InvoicingStringId.InvoicingDocumentIsPrintedAlert_Print, docNo)))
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
        /// Export counterpart of CheckBeforePrint. It asks for the printed-export right for each
        /// already printed note in Tag, and returns false at the first refusal.
        /// </summary>
        private bool CheckBeforeExport(ReportInfo reportInfo)
        {
            if (myEnableChecking && reportInfo.Tag != null)
            {
                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                {
                    long[] docKeys = reportInfo.Tag as long[];
                    foreach (long docKey in docKeys)
                    {
                        if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "GR", docKey) > 0)
                        {
                            string docNo = this.GetDocumentNo(docKey);
                            if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_GR_PRINTED_EXPORT", (XtraForm)null, Localizer.GetString(InvoicingStringId.InvoicingDocumentIsPrintedAlert_Export, docNo)))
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
        /// Previews the notes as one document-style report. With checking on it needs the preview
        /// right. If the printed-document policy is on, it also needs the printed-preview right for
        /// every note printed before. The first refusal stops the preview.
        /// </summary>
        public void BatchPreview(long[] docKeys, bool useDefaultReport, bool showModal)
		{            
            if (myEnableChecking)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_GR_DOC_REPORT_PREVIEW", true))
                {
                    return;
                }
                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                {
                    foreach (long docKey in docKeys)
                    {
                        if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "GR", docKey) > 0)
                        {
                            string docNo = this.GetDocumentNo(docKey);
                            if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_GR_PRINTED_PREVIEW", Localizer.GetString(InvoicingStringId.InvoicingDocumentIsPrintedAlert_AlreadyPrinted, docNo)))
                            {
                                return;
                            }
                        }
                    }
                }
            }

			// Null criteria here means the loader adds no sort or group columns.
			object ds = this.GetReportDataSource(docKeys, null);
			ReportInfo reportinfo = new ReportInfo(Localizer.GetString(GoodsReceivedNoteString.BatchPrintGoodsReceivedNote), "INV_PURCHASE_GR_DOC_REPORT_PRINT", "INV_PURCHASE_GR_DOC_REPORT_EXPORT", "");
			reportinfo.UpdatePrintCountTableName = "GR";
            // Tag and the two handlers let print and export started from the preview window check
            // printed notes again, key by key.
            reportinfo.Tag = docKeys;
            reportinfo.CheckBeforePrintEvent += new CheckBeforeEventHandler(CheckBeforePrint);
            reportinfo.CheckBeforeExportEvent += new CheckBeforeEventHandler(CheckBeforeExport);
			ReportTool.PreviewReport(GoodsReceivedNoteListingReport.DocumentStyleReportType, ds, myDBSetting, useDefaultReport, showModal, this.GetBasicReportOption(), reportinfo);
		}

		public void BatchPreview(string[] docNos, bool useDefaultReport, bool showModal)
		{
			// All numbers are sent as one List2 string parameter. The keys follow the row order
			// the query returns, and if no number matches, nothing is previewed.
			DataTable dt = myDBSetting.GetDataTable("SELECT DocKey FROM GR WHERE DocNo IN (SELECT * FROM List2(?))", false, StringHelper.ToList2String(docNos));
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

		public void BatchPrint(long[] docKeys, bool useDefaultReport)
		{
            // The check also needs a non-null access right object and a non-null general policy.
            // If either is null, every check is skipped and printing goes ahead.
            if (myEnableChecking && myUserAuthentication.AccessRight != null && SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy != null)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_GR_DOC_REPORT_PRINT", true))
                {
                    return;
                }
                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                {
                    foreach (long docKey in docKeys)
                    {
                        if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "GR", docKey) > 0)
                        {
                            string docNo = this.GetDocumentNo(docKey);
                            if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_GR_PRINTED_PRINT", Localizer.GetString(InvoicingStringId.InvoicingDocumentIsPrintedAlert_Print, docNo)))
                            {
                                return;
                            }
                        }
                    }
                }
            }

			// No Tag or handlers are attached, because printing goes straight to
			// ReportTool.PrintReport once the checks above pass.
			object ds = this.GetReportDataSource(docKeys, null);
			ReportInfo reportinfo = new ReportInfo(Localizer.GetString(GoodsReceivedNoteString.BatchPrintGoodsReceivedNote), "INV_PURCHASE_GR_DOC_REPORT_PRINT", "INV_PURCHASE_GR_DOC_REPORT_EXPORT", "");
			reportinfo.UpdatePrintCountTableName = "GR";
			ReportTool.PrintReport(GoodsReceivedNoteListingReport.DocumentStyleReportType, ds, myDBSetting, useDefaultReport, this.GetBasicReportOption(), reportinfo);
		}
        
		public void BatchPrint(string[] docNos, bool useDefaultReport)
		{
			// Resolves the numbers to keys as BatchPreview does. If none match, nothing is
			// printed.
			DataTable dt = myDBSetting.GetDataTable("SELECT DocKey FROM GR WHERE DocNo IN (SELECT * FROM List2(?))", false, StringHelper.ToList2String(docNos));
			if (dt != null && dt.Rows.Count > 0)
			{
				long[] docKeys = new long[dt.Rows.Count];
				for (int i = 0; i < dt.Rows.Count; i++)
				{
					docKeys[i] = Convert.ToInt64(dt.Rows[i][0]);
				}
				this.BatchPrint(docKeys, useDefaultReport);
			}
		}

		//=================
		// SQL Subclass
		//=================
		public class GoodsReceivedNoteListingReportSQL : GoodsReceivedNoteListingReport
		{
			/// <summary>
			/// Adds no state; it supplies the SQL Server queries and searches.
			/// </summary>
			internal GoodsReceivedNoteListingReportSQL(DBSetting dbSetting)
				: base(dbSetting)
			{
			}

            /// <summary>
            /// Fills resultDataTable with notes that match the basic criteria, the user's agent
            /// filter and the document filter by user. Sorting follows the criteria. When results
            /// are kept, rows checked before the search are checked again.
            /// </summary>
            internal override void DocumentListingBasicSearch(GoodsReceivedNoteReportingCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
			{
				// A creditor type or area filter other than All sets this flag, which is passed to
				// the select builder.
				bool useCreditorFilter = false;
				if (criteria.CreditorTypeFilter.Type != FilterType.All || criteria.AreaFilter.Type != FilterType.All)
					useCreditorFilter = true;

				string strCmd = ((InvoicingCommonCommand)CYDETOR.TelroNex.Invoicing.Purchase.GoodsReceivedNote.GoodsReceivedNoteCommand.Create(myDBSetting)).BuildPurchaseSQLFromCommaSeparatedString(columnName, useCreditorFilter);
				SqlConnection sqlconnection = new SqlConnection(myDBSetting.ConnectionString);
				try
				{
					SqlCommand cmd = new SqlCommand();
					cmd.Connection = sqlconnection;

					// GetWhereSQL adds its parameters to cmd, so the command must exist before the
					// text is built. An empty condition becomes (1=1), so the agent and user
					// filters can always follow with AND.
					string str = GetWhereSQL(criteria, cmd);
					if (str == string.Empty)
					{
						strCmd += " Where (1=1)";
					}
					else
					{
						strCmd += string.Format(" WHERE {0}", str);
					}
					string filterAgentSQL = myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(cmd, "GR.PurchaseAgent");
					if (filterAgentSQL != string.Empty)
						strCmd += " AND " + filterAgentSQL;

					string filterDocSQL = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "GR");
					if (filterDocSQL.Length > 0)
						strCmd += " AND " + filterDocSQL;

					cmd.CommandText = strCmd;
					cmd.CommandTimeout = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
					SqlDataAdapter da = new SqlDataAdapter(cmd);

					// Without KeepSearchResult the table is cleared. With it, the keys of rows
					// whose check column is true are saved before Fill, so the marks can be
					// restored.
					long[] checkedKeys = null;
					if (!criteria.KeepSearchResult)
					{
						resultDataTable.Clear();
					}
					else
					{
						if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
						{
							DataRow[] checkedRows = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));
							checkedKeys = new long[checkedRows.Length];
							for (int i = 0; i < checkedRows.Length; i++)
							{
								checkedKeys[i] = Convert.ToInt64(checkedRows[i]["DocKey"]);
							}
						}
					}

					sqlconnection.Open();
					da.Fill(resultDataTable);

					// DocKey becomes the primary key after the first fill. Later fills into the
					// kept table then update rows with a matching key instead of adding
					// duplicates, and Rows.Find below needs that key.
					if (resultDataTable.PrimaryKey.Length == 0)
					{
						resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };
					}
					// Only DocumentNo and Date set the view sort; other options leave the current
					// sort unchanged.
					if (criteria.SortBy == ListingSortByOption.DocumentNo)
						resultDataTable.DefaultView.Sort = "DocNo";
					else if (criteria.SortBy == ListingSortByOption.Date)
						resultDataTable.DefaultView.Sort = "DocDate";
                
					// Keys whose rows are no longer in the table are skipped.
					if (checkedKeys != null)
					{
						foreach (long docKey in checkedKeys)
						{
							DataRow dr = resultDataTable.Rows.Find(docKey);
							if (dr != null)
							{
								dr[checkEditColumnName] = true;
							}
						}
					}

				}
				catch (SqlException e)
				{
					// SQL errors are passed to DataError and then rethrown. The finally block
					// closes the connection after both success and failure.
					DataError.HandleSqlException(e);
					throw;
				}
				finally
				{
					sqlconnection.Close();
				}
			}

            /// <summary>
            /// Like the basic search, but the conditions come from the advanced criteria. No view
            /// sort is applied.
            /// </summary>
            internal override void AdvSearch2(GoodsReceivedNoteAdvanceCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
			{                
                string strCmd = ((InvoicingCommonCommand)CYDETOR.TelroNex.Invoicing.Purchase.GoodsReceivedNote.GoodsReceivedNoteCommand.Create(myDBSetting)).BuildPurchaseSQLFromCommaSeparatedString(columnName, false);  

				SqlConnection sqlconnection = new SqlConnection(myDBSetting.ConnectionString);
				try
				{
					SqlCommand cmd = new SqlCommand();
					cmd.Connection = sqlconnection;
					// Both fragments are built against cmd before the text is put together, so
					// their parameters end up on the command that runs.
					string sql1 = criteria.BuildSQL(cmd);                    
					string sql2 = myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(cmd, "GR.PurchaseAgent");
					if (sql1 != string.Empty)
					{
						// The conditions apply inside a DocKey subquery that joins Creditor, Area
						// and GRDTL. A note with many detail lines matches many times there, but
						// IN returns each GR row at most once. Without conditions, the subquery
						// takes every GR key.
						strCmd += String.Format(" WHERE GR.DocKey in (Select Z.DocKey From GR Z LEFT OUTER JOIN Creditor ON (Z.CreditorCode=Creditor.AccNo) LEFT OUTER JOIN Area ON (Creditor.AreaCode=Area.AreaCode) LEFT OUTER JOIN GRDTL B ON (Z.DocKey = B.DocKey) WHERE {1})", columnName, sql1);
					}
					else
					{
						strCmd += String.Format(" WHERE GR.DocKey in (Select Z.DocKey From GR Z LEFT OUTER JOIN Creditor ON (Z.CreditorCode=Creditor.AccNo) LEFT OUTER JOIN Area ON (Creditor.AreaCode=Area.AreaCode) LEFT OUTER JOIN GRDTL B ON (Z.DocKey = B.DocKey)) ", columnName);
					}
					if (sql2 != string.Empty)
						strCmd += " AND " + sql2;
					string filterDocSQL = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "GR");
					if (filterDocSQL.Length > 0)
						strCmd += " AND " + filterDocSQL;

					cmd.CommandText = strCmd;
					cmd.CommandTimeout = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
					SqlDataAdapter da = new SqlDataAdapter(cmd);

					long[] checkedKeys = null;
					// Same keep-and-restore handling of checked rows as the basic search.
					if (!criteria.KeepSearchResult)
					{
						resultDataTable.Clear();
					}
					else
					{
						if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
						{
							DataRow[] checkedRows = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));
							checkedKeys = new long[checkedRows.Length];
							for (int i = 0; i < checkedRows.Length; i++)
							{
								checkedKeys[i] = Convert.ToInt64(checkedRows[i]["DocKey"]);
							}
						}
					}

					sqlconnection.Open();
					da.Fill(resultDataTable);

					// The DocKey primary key lets Rows.Find restore the checked rows.
					if (resultDataTable.PrimaryKey.Length == 0)
					{
						resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };
					}
					if (checkedKeys != null)
					{
						foreach (long docKey in checkedKeys)
						{
							DataRow dr = resultDataTable.Rows.Find(docKey);
							if (dr != null)
							{
								dr[checkEditColumnName] = true;
							}
						}
					}
				}
				catch (SqlException e)
				{
					DataError.HandleSqlException(e);
					throw;
				}
				finally
				{
					sqlconnection.Close();
				}
			}


			/// <summary>
			/// Returns an empty string when the query gives null, so alert texts still format when
			/// the key has no note.
			/// </summary>
			protected override string GetDocumentNo(long docKey)
			{
				object obj = myDBSetting.ExecuteScalar("SELECT DocNo FROM GR WHERE DocKey=?", docKey);
				if (obj == null)
				{
					return "";
				}
				else
				{
					return obj.ToString();
				}

			}
            
			/// <summary>
			/// Designer sample data: the five notes with the lowest DocKey, with only their detail
			/// and sub-detail lines marked PrintOut 'T'.
			/// </summary>
			protected override DataSet LoadDesignReportData()
			{
				string strCmd = "SELECT TOP 5 * FROM vGoodsReceivedNote ORDER BY DOCKEY";

				// The ItemPrice join matches creditor, item and UOM to get the supplier's item
				// code and Ref. The SG_ aliases repeat detail columns under second names, and
				// TaxableAmt comes from GRDTL by DtlKey.
				string strCmdDet = " SELECT A.*, C.SuppCustItemCode as SupplierItemCode, C.Ref, " +
					" A.Location AS SG_Location, A.ProjNo AS SG_ProjNo, A.DeptNo AS SG_DeptNo, " +
					" A.BatchNo AS SG_BatchNo, A.FromDocNo AS SG_FromDocNo, D.TaxableAmt " +
					" FROM vGoodsReceivedNoteDetail A INNER JOIN vGoodsReceivedNote B " +
					" ON A.DocKey = B.DocKey Left Outer Join ItemPrice C " +
					" ON (B.CreditorCode = C.AccNo AND A.ItemCode = C.ItemCode AND A.UOM = C.UOM) " +
					" Left Outer Join GRDTL D ON A.DtlKey = D.DtlKey " +
					" WHERE (A.DocKey In (SELECT TOP 5 DocKey FROM vGoodsReceivedNote ORDER BY DOCKEY)) And A.PrintOut = 'T' ORDER BY A.DocKey, A.Seq";

                string strCmdPackageDet = " SELECT A.* FROM vGoodsReceivedNoteSubDetail A " +
                        " WHERE (A.DocKey In (SELECT TOP 5 DocKey FROM vGoodsReceivedNote ORDER BY DOCKEY)) And A.PrintOut = 'T' ORDER BY A.DocKey, A.Seq";
                
				DataSet ds = new DataSet();
				
				// The table names given here are the names PreparingReportDataSet and its
				// relations look up.
				myDBSetting.LoadDataSet(ds, "Master", strCmd, false);
				myDBSetting.LoadDataSet(ds, "Detail", strCmdDet, false);
                myDBSetting.LoadDataSet(ds, "PackageDetail", strCmdPackageDet, false);
				return ds;
			}

			/// <summary>
			/// Loads one note with its printable detail and sub-detail lines. Each LoadDataSet call
			/// gets a new SqlParameter, because one SqlParameter can belong to only one parameter
			/// collection.
			/// </summary>
			protected override DataSet LoadReportData(long docKey)
			{
				string strCmd = "SELECT * FROM vGoodsReceivedNote WHERE DocKey=@DocKey";

				string strCmdDet = " SELECT A.*, C.SuppCustItemCode as SupplierItemCode, C.Ref, " +
					" A.Location AS SG_Location, A.ProjNo AS SG_ProjNo, A.DeptNo AS SG_DeptNo, " +
					" A.BatchNo AS SG_BatchNo, A.FromDocNo AS SG_FromDocNo, D.TaxableAmt " +
					" FROM vGoodsReceivedNoteDetail A INNER JOIN vGoodsReceivedNote B " +
					" ON A.DocKey = B.DocKey Left Outer Join ItemPrice C " +
					" ON (B.CreditorCode = C.AccNo AND A.ItemCode = C.ItemCode AND A.UOM = C.UOM) " +
					" Left Outer Join GRDTL D ON A.DtlKey = D.DtlKey " +
					" WHERE (A.DocKey = @DocKey) And A.PrintOut = 'T' ORDER BY A.Seq";

                string strCmdTTD = "SELECT A.* FROM vGoodsReceivedNoteSubDetail A WHERE (A.DocKey = @DocKey) And A.PrintOut = 'T' ORDER BY A.Seq";

				DataSet ds = new DataSet();
				myDBSetting.LoadDataSet(ds, "Master", strCmd, false, new SqlParameter("@DocKey", docKey));
				myDBSetting.LoadDataSet(ds, "Detail", strCmdDet, false, new SqlParameter("@DocKey", docKey));
                myDBSetting.LoadDataSet(ds, "PackageDetail", strCmdTTD, false, new SqlParameter("@DocKey", docKey));
				return ds;
			}

			/// <summary>
			/// Listing designer sample: up to 100 notes, with no ORDER BY. It uses a date SortID
			/// and creditor-code grouping, so the GroupID columns needed by the listing relation
			/// exist.
			/// </summary>
			protected override DataSet LoadDocumentListingReportDesignerData()
			{
				string strCmd = "SELECT TOP 100 * {0} {1} FROM vGoodsReceivedNote";
				string strCmdDet = " SELECT A.*, C.SuppCustItemCode as SupplierItemCode, C.Ref " +
					" FROM vGoodsReceivedNoteDetail A INNER JOIN vGoodsReceivedNote B " +
					" ON A.DocKey = B.DocKey Left Outer Join ItemPrice C " +
					" ON (B.CreditorCode = C.AccNo AND A.ItemCode = C.ItemCode AND A.UOM = C.UOM) " +
					" WHERE A.DocKey IN (SELECT TOP 100 DocKey FROM vGoodsReceivedNote) AND A.PrintOut = 'T' ORDER BY A.DocKey, A.Seq";
                string strCmdPackageDet = "SELECT * FROM vGoodsReceivedNoteSubDetail WHERE DocKey IN (SELECT TOP 100 DocKey FROM vGoodsReceivedNote) AND PrintOut = 'T' ORDER BY DocKey, Seq";

				// CONVERT style 112 gives yyyymmdd, so sorting these strings follows date order.
				string SortIDClause = ",convert(nvarchar(10),vGoodsReceivedNote.DocDate,112) AS SortID ";
				string GroupIdClause = ",vGoodsReceivedNote.CreditorCode AS GroupID, 'Creditor Code' AS GroupIDName, vGoodsReceivedNote.CreditorCode AS GroupIDDisplay, vGoodsReceivedNote.CreditorName AS GroupIDDescription ";

				strCmd = string.Format(strCmd, SortIDClause, GroupIdClause);

				DataSet ds = new DataSet();

				myDBSetting.LoadDataSet(ds, "Master", strCmd, false);
				myDBSetting.LoadDataSet(ds, "Detail", strCmdDet, false);
                myDBSetting.LoadDataSet(ds, "PackageDetail", strCmdPackageDet, false);
				return ds;
			}   

			/// <summary>
			/// Loads the listing notes by key. The {0} and {1} placeholders take optional SortID
			/// and GroupID column clauses chosen from the criteria. With null criteria both stay
			/// empty and plain SELECT * runs.
			/// </summary>
			protected override DataSet LoadDocumentListingReportData(long[] docKeys, GoodsReceivedNoteReportingCriteria criteria)
			{
				string strCmd = "SELECT * {0} {1} FROM vGoodsReceivedNote WHERE DocKey IN (SELECT * FROM LIST(@DocKeyList))";

				string strCmdDet = " SELECT A.*, C.SuppCustItemCode as SupplierItemCode, C.Ref, " +
					" A.Location AS SG_Location, A.ProjNo AS SG_ProjNo, A.DeptNo AS SG_DeptNo, " +
					" A.BatchNo AS SG_BatchNo, A.FromDocNo AS SG_FromDocNo " +
					" FROM vGoodsReceivedNoteDetail A INNER JOIN vGoodsReceivedNote B " +
					" ON A.DocKey = B.DocKey Left Outer Join ItemPrice C " +
					" ON (B.CreditorCode = C.AccNo AND A.ItemCode = C.ItemCode AND A.UOM = C.UOM) " +
					" WHERE A.DocKey IN (SELECT * FROM LIST(@DocKeyList)) And A.PrintOut = 'T' ORDER BY A.DocKey, A.Seq";
                string strCmdPackageDet = "SELECT * FROM vGoodsReceivedNoteSubDetail WHERE DocKey IN (SELECT * FROM LIST(@DocKeyList)) AND PrintOut = 'T' ORDER BY Seq";
				string SortIDClause = "";
				string GroupIdClause = "";
				if (criteria != null)
				{
					// DocumentNo sorts by DocNo and Date by a yyyymmdd string. Any other option
					// adds no SortID column.
					if (criteria.SortBy == ListingSortByOption.DocumentNo)
					{
						SortIDClause = ",vGoodsReceivedNote.DocNo AS SortID";
					}
					else if (criteria.SortBy == ListingSortByOption.Date)
					{
						SortIDClause = ",convert(nvarchar(10),vGoodsReceivedNote.DocDate,112) AS SortID ";
					}

					// Each grouping adds the same four columns: GroupID, GroupIDName,
					// GroupIDDisplay and GroupIDDescription. A GroupBy value not listed here adds
					// none of them.
					if (criteria.GroupBy == ListingGroupByOption.NoGroup)
					{
						GroupIdClause = ",'' AS GroupID, '' AS GroupIDName, '' AS GroupIDDisplay, '' AS GroupIDDescription ";
					}
					else if (criteria.GroupBy == ListingGroupByOption.CreditorCode)
					{
						GroupIdClause = ",vGoodsReceivedNote.CreditorCode AS GroupID, 'Creditor Code' AS GroupIDName, vGoodsReceivedNote.CreditorCode AS GroupIDDisplay, vGoodsReceivedNote.CreditorName AS GroupIDDescription ";
					}
					else if (criteria.GroupBy == ListingGroupByOption.CreditorType)
					{
						GroupIdClause = ",vGoodsReceivedNote.CreditorType AS GroupID, 'Creditor Type' AS GroupIDName, vGoodsReceivedNote.CreditorType AS GroupIDDisplay, vGoodsReceivedNote.CreditorTypeDescription AS GroupIDDescription ";
					}
					else if (criteria.GroupBy == ListingGroupByOption.Agent)
					{
						GroupIdClause = ",vGoodsReceivedNote.PurchaseAgent AS GroupID, 'Purchase Agent' AS GroupIDName, vGoodsReceivedNote.PurchaseAgent AS GroupIDDisplay, vGoodsReceivedNote.PurchaseAgentDescription AS GroupIDDescription ";
					}
					else if (criteria.GroupBy == ListingGroupByOption.Currency)
					{
						GroupIdClause = ",vGoodsReceivedNote.CurrencyCode AS GroupID, 'Currency Code' AS GroupIDName, vGoodsReceivedNote.CurrencyCode AS GroupIDDisplay, vGoodsReceivedNote.CurrencyWord AS GroupIDDescription ";
					}
					else if (criteria.GroupBy == ListingGroupByOption.Area)
					{
						GroupIdClause = ",vGoodsReceivedNote.CreditorAreaCode AS GroupID, 'Area Code' AS GroupIDName, vGoodsReceivedNote.CreditorAreaCode AS GroupIDDisplay, vGoodsReceivedNote.CreditorAreaDescription AS GroupIDDescription ";
					}
					else if (criteria.GroupBy == ListingGroupByOption.PurchaseLocation)
					{
						GroupIdClause = ",vGoodsReceivedNote.PurchaseLocation AS GroupID, 'Purchase Location' AS GroupIDName, vGoodsReceivedNote.PurchaseLocation AS GroupIDDisplay, vGoodsReceivedNote.PurchaseLocation AS GroupIDDescription ";
					}
					else if (criteria.GroupBy == ListingGroupByOption.Date)
					{
						// Style 23 gives yyyy-mm-dd and the dashes become slashes, so GroupID
						// reads yyyy/mm/dd and sorts by date. Style 103 gives dd/mm/yyyy, which
						// loses its slashes in the display column.
						GroupIdClause = ",replace(convert(nvarchar(10),vGoodsReceivedNote.DocDate,23),'-','/') AS GroupID, 'Date' AS GroupIDName, replace(convert(nvarchar(10),vGoodsReceivedNote.DocDate,103) , '/', '') AS GroupIDDisplay, 'Group By ' + convert(nvarchar(10),vGoodsReceivedNote.DocDate,103) As GroupIDDescription ";
					}
					else if (criteria.GroupBy == ListingGroupByOption.Month)
					{
						// The first six characters of style 112 give yyyymm as the group key.
						// Display and description use the month name plus the four-digit year.
						GroupIdClause = ",convert(nvarchar(6),vGoodsReceivedNote.DocDate,112) AS GroupID, 'Month' AS GroupIDName, DateName(mm,vGoodsReceivedNote.DocDate) + ' '+ cast(year(vGoodsReceivedNote.DocDate) as varchar(4)) AS GroupIDDisplay, 'Group By ' + DateName(mm,vGoodsReceivedNote.DocDate) + ' '+ cast(year(vGoodsReceivedNote.DocDate) as varchar(4)) AS GroupIDDescription ";
					}
					else if (criteria.GroupBy == ListingGroupByOption.Year)
					{
						// The first four characters of style 112 give the year, used as key,
						// display and description.
						GroupIdClause = ",convert(nvarchar(4),vGoodsReceivedNote.DocDate,112) AS GroupID, 'Year' AS GroupIDName, convert(nvarchar(4),vGoodsReceivedNote.DocDate,112) AS GroupIDDisplay, 'Group By ' + convert(nvarchar(4),vGoodsReceivedNote.DocDate,112) AS GroupIDDescription ";
					}
                }
               
				strCmd = string.Format(strCmd, SortIDClause, GroupIdClause);
				// The keys become one comma string passed to LIST as a single parameter. All three
				// queries get the same string through separate parameter objects.
				string docKeyList = StringHelper.IListToCommaString(docKeys);
				DataSet ds = new DataSet();

				myDBSetting.LoadDataSet(ds, "Master", strCmd, false, new SqlParameter("@DocKeyList", docKeyList));
				myDBSetting.LoadDataSet(ds, "Detail", strCmdDet, false, new SqlParameter("@DocKeyList", docKeyList));
                myDBSetting.LoadDataSet(ds, "PackageDetail", strCmdPackageDet, false, new SqlParameter("@DocKeyList", docKeyList));
				return ds;
			}

			/// <summary>
			/// Joins the SQL built from the search criteria with a cancelled-status condition, and
			/// returns an empty string when neither applies. If the criteria give X and the option
			/// is CancelledOnly, the result is "X And GR.Cancelled = 'T' ". The option All adds
			/// nothing.
			/// </summary>
			protected string GetWhereSQL(GoodsReceivedNoteReportingCriteria reportingCriteria , SqlCommand cmd)
			{
				string ret = "";
                // BuildSQL adds its parameters to cmd, so the caller must run the same command.
                string strCriteria = reportingCriteria.GetSearchCriteria().BuildSQL(cmd);

				if (strCriteria.Length > 0)
				{
					ret = strCriteria;
				}

                if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.CancelledOnly)
                {
                    if (ret.Length > 0)
                    {
                        ret += " And GR.Cancelled = 'T' ";
                    }
                    else
                    {
                        ret = " GR.Cancelled = 'T' ";
                    }
                }
                else if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.UncancelledOnly)
                {
                    if (ret.Length > 0)
                    {
                        ret += " And GR.Cancelled = 'F' ";
                    }
                    else
                    {
                        ret = " GR.Cancelled = 'F' ";
                    }
                }
				return ret;
			}

		}
	}
}
