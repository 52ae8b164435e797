/*
 * Builds the data sets behind goods return document reports and goods return listing reports, and
 * runs the searches that fill listing grids. Create returns the SQL Server subclass, which
 * overrides the loaders. The base class reshapes the loaded Master, Detail and PackageDetail
 * tables into a report data set with relations, optional creditor aging and a tax summary. Export,
 * preview and print entry points check access rights first (unless EnableChecking is off), then
 * build the data source and hand it to the report tool. The aging flag and the user authentication
 * are set only in Create, so instances must come from Create.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using CYDETOR.Data;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Common;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.SearchFilter;
using DevExpress.XtraEditors;


namespace CYDETOR.TelroNex.Invoicing.Purchase.GoodsReturn {
	public class GoodsReturnListingReport {
		/// <summary>
		/// Report type name passed to the report tool by BatchPreview and BatchPrint when they show
		/// or print whole goods return documents.
		/// </summary>
		public const string DocumentStyleReportType = "Goods Return Document";
		/// <summary>
		/// Used as the data name of the report data set built for the document listing report.
		/// </summary>
		public const string ListingStyleReportType = "Goods Return Listing";
		/// <summary>
		/// Connection settings for every load, lookup and helper call; set once by the constructor.
		/// </summary>
		private DBSetting myDBSetting;
		/// <summary>
		/// Read from the registry in Create; when true, both preparers add the Aging, Aging Options
		/// and Aging Detail tables and their relations.
		/// </summary>
		private bool myCalculateAging;
		/// <summary>
		/// Assigned in Create; supplies the access right checks before output and the purchase
		/// agent filter SQL used by both searches.
		/// </summary>
		protected CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;
		/// <summary>
		/// Starts true; when false, export, preview and print skip every access right and
		/// printed-document check.
		/// </summary>
		private bool myEnableChecking = true;

		/// <summary>
		/// Lets a caller turn off the access right checks, for example for output that must run
		/// without prompting the user.
		/// </summary>
		public bool EnableChecking {
			set {
				myEnableChecking = value; 
			}
			get {
				return myEnableChecking; 
			}
		}

		/// <summary>
		/// Stores the settings only; the aging flag and the authentication keep their defaults
		/// until Create fills them in.
		/// </summary>
		internal GoodsReturnListingReport(DBSetting dbSetting) {
			myDBSetting = dbSetting;
		}

		/// <summary>
		/// Only the SQL Server server type yields an instance; for any other type the setting's
		/// ThrowServerTypeNotSupportedException is called. The aging flag is read once here, so a
		/// later registry change does not affect an instance that already exists.
		/// </summary>
		public static GoodsReturnListingReport Create(DBSetting dbSetting) {
			GoodsReturnListingReport result = null;
			
			if (dbSetting.ServerType == DBServerType.SQLServer) {
				result = new GoodsReturnListingReportSQL(dbSetting);
			}
			else {
				dbSetting.ThrowServerTypeNotSupportedException();
			}

			DBRegistry registry = DBRegistry.Create(dbSetting);
			result.myCalculateAging = registry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Performance.CalculateAgingInInvoicingReport());

			result.myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);

			return result;
		}

		/// <summary>
		/// The base loaders return null, and GetDocumentNo returns an empty string; the SQL
		/// subclass overrides each. The preparers take tables by position, so an override must fill
		/// Master, Detail and PackageDetail in that order.
		/// </summary>
		protected virtual DataSet LoadDesignReportData() {
			return null;
		}
		
		protected virtual DataSet LoadReportData(long docKey) {
			return null;
		}

		protected virtual DataSet LoadDocumentListingReportData(long[] docKeys, GoodsReturnReportingCriteria criteria) {
			return null;
		}	

		protected virtual DataSet LoadDocumentListingReportDesignerData() {
			return null;
		}

		protected virtual string GetDocumentNo(long docKey) {
			return "";
		}

		/// <summary>
		/// No-op in the base class; the SQL subclass runs the listing search and fills the caller's
		/// grid table.
		/// </summary>
		internal virtual void DocumentListingBasicSearch(GoodsReturnReportingCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName) {
		}

		/// <summary>
		/// No-op in the base class; the SQL subclass runs the advanced search into the caller's
		/// grid table.
		/// </summary>
		internal virtual void AdvSearch2(GoodsReturnAdvanceCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName) {

		}
		#region private function

		/// <summary>
		/// Turns a loaded Master/Detail/PackageDetail set into the document report data set. It
		/// adds due dates, tax descriptions, optional aging, the master/detail/sub-detail and tax
		/// summary relations, and transfer status, then finishes with the default tables.
		/// </summary>
		private CYDETOR.TelroNex.Report.DocumentReportDataSet PreparingReportDataSet(DataSet dsReportData) {
			CYDETOR.TelroNex.Report.DocumentReportDataSet result = new CYDETOR.TelroNex.Report.DocumentReportDataSet(myDBSetting
				, "Goods Return", "Goods Return Master", "Goods Return Detail");

			// A DataTable can belong to only one DataSet, so each table is removed from the loaded
			// set before it is added. Because each Remove shifts the remaining tables down, index
			// 0 yields Master, then Detail, then PackageDetail.
			DataTable masterTable = dsReportData.Tables[0];
			dsReportData.Tables.Remove(masterTable);
			result.Tables.Add(masterTable);

			DataTable detailTable = dsReportData.Tables[0];
			dsReportData.Tables.Remove(detailTable);
			result.Tables.Add(detailTable);


			DataTable packageTable = dsReportData.Tables[0];
			dsReportData.Tables.Remove(packageTable);
			result.Tables.Add(packageTable);

			Currency.Create(myDBSetting).AddColumnsToFillNumberWording(result.Tables[0], "NetTotal");


			// Each master row gets DueDate from its DisplayTerm and DocDate through
			// DisplayTerm.GetDueDate. The same pass collects every row's CreditorCode for aging; a
			// creditor with several returns appears in the list once per return.
			result.Tables[0].Columns.Add("DueDate", System.Type.GetType("System.DateTime"));
			ArrayList creditorCodeList = new ArrayList(result.Tables[0].Rows.Count);
			DisplayTerm disPlayTerm = DisplayTerm.Create(myDBSetting);
			foreach (DataRow dr in result.Tables[0].Rows) {
				dr["DueDate"] = disPlayTerm.GetDueDate(dr["DisplayTerm"].ToString(), CYDETOR.Data.Convert.ToDateTime(dr["DocDate"]));
				creditorCodeList.Add(dr["CreditorCode"].ToString());
			}

			// Tables are looked up by the names the loader gave them, so the loaded tables must be
			// called Master, Detail and PackageDetail.
			CYDETOR.TelroNex.Common.CommonFunction.AddTaxDescription(myDBSetting, result.Tables["Master"], result.Tables["Detail"], result.Tables["PackageDetail"]);

			// The aging tables are copied because a table still owned by the aging helper's own
			// set could not be added here. Renaming them to fixed names matters because reports
			// and relations refer to those names.
			if (myCalculateAging) {
				CalculateAging calAging = new CalculateAging(myDBSetting);
				calAging.GetCreditorAging(creditorCodeList);

				DataTable agingTable = calAging.AgingDataTable.Copy();
				agingTable.TableName = "Aging";
				result.Tables.Add(agingTable);

				DataTable agingOptionTable = calAging.ReportOptionAgingDataTable.Copy();
				agingOptionTable.TableName = "Aging Options";
				result.Tables.Add(agingOptionTable);

				// Master.CreditorCode is linked to Aging.AccNo with createConstraints false. No
				// unique or foreign key constraint is added, so duplicate creditor codes, or a
				// creditor with no aging row, do not raise an error.
				DataRelation rel = new DataRelation("CreditorAgingRelation"
									, result.Tables["Master"].Columns["CreditorCode"]
									, agingTable.Columns["AccNo"]
									, false);
				result.Relations.Add(rel);

				DataTable agingDetailTable = calAging.AgingDetailDataTable.Copy();
				agingDetailTable.TableName = "Aging Detail";
				result.Tables.Add(agingDetailTable);

				// Links each aging row to its detail rows through AccNo and GroupCreditorCode,
				// again without constraints.
				DataRelation relAgingDetail = new DataRelation("AgingMasterDetailRelation"
									, agingTable.Columns["AccNo"]
									, agingDetailTable.Columns["GroupCreditorCode"]
									, false);
				result.Relations.Add(relAgingDetail);
			}

			// Master to Detail by DocKey, and below Detail to PackageDetail by DtlKey and
			// ParentDtlKey, all without constraints, so detail rows without a parent do not throw.
			DataRelation dataRelation = new DataRelation("MasterDetailRelation",
				result.Tables["Master"].Columns["DocKey"],
				result.Tables["Detail"].Columns["DocKey"],
				false);

			result.Relations.Add(dataRelation);

			DataRelation subRelation = new DataRelation("SubDetailRelation",
				result.Tables["Detail"].Columns["DtlKey"],
				result.Tables["PackageDetail"].Columns["ParentDtlKey"],
				false);

			result.Relations.Add(subRelation);

			// The computed tax summary is added only when the set has no TaxSummary table yet. If
			// one already exists, the computed table is dropped and the relation below binds to
			// the existing one.
			DataTable taxSummaryTable = CYDETOR.TelroNex.Common.CommonFunction.CalculateTaxSummary(myDBSetting, result.Tables["Master"], result.Tables["Detail"], result.Tables["PackageDetail"]);

			if (!result.Tables.Contains("TaxSummary")) {
				result.Tables.Add(taxSummaryTable);
			}

			// TaxSummary must contain a DocKey column, because the relation indexes it by name.
			DataRelation subRelation2 = new DataRelation("GoodsReturnTaxSummaryRelation",
				result.Tables["Master"].Columns["DocKey"],
				result.Tables["TaxSummary"].Columns["DocKey"],
				false);

			result.Relations.Add(subRelation2);

			// Passes the goods return document type code used throughout this class, so the helper
			// reads the matching transfer records.
			PurchaseReportHelper pHelper = new PurchaseReportHelper(result, myDBSetting);
			pHelper.GenerateTransferStatus("GT");

			// Called last, after every report-specific table and relation is in place.
			result.AddDefaultTables();
			return result;
		}
		#endregion

		/// <summary>
		/// Sample data for the report designer. All three data source methods follow the same
		/// order: load, then RunDocumentReportControl on the raw set, then reshape it, so the
		/// control step sees the tables before they are moved.
		/// </summary>
		internal object GetReportDesignerDataSource() {
			DataSet dsReportData = LoadDesignReportData();
			InvoicingCommonCommand.RunDocumentReportControl(myDBSetting, dsReportData, "GT");
			return PreparingReportDataSet(dsReportData);
		}

		/// <summary>
		/// Data source for one document, loaded by its DocKey; used by ExportByReportName.
		/// </summary>
		public object GetReportDataSource(long docKey) {
			DataSet dsReportData = LoadReportData(docKey);
			InvoicingCommonCommand.RunDocumentReportControl(myDBSetting, dsReportData, "GT");
			return PreparingReportDataSet(dsReportData);
		}

		/// <summary>
		/// Data source for several documents in one report. The batch paths pass null criteria; the
		/// SQL loader then leaves out the sort and group columns.
		/// </summary>
		public object GetReportDataSource(long[] docKeys, GoodsReturnReportingCriteria criteria) {
			DataSet dsReportData = LoadDocumentListingReportData(docKeys, criteria);
			InvoicingCommonCommand.RunDocumentReportControl(myDBSetting, dsReportData, "GT");
			return PreparingReportDataSet(dsReportData);
		}

		#region Document Listing

		/// <summary>
		/// Builds the listing report set from the Master and Detail tables only. It adds a one-row
		/// Report Option table describing the criteria, the optional advanced criteria table,
		/// optional aging, and a group summary, and relates that summary and the detail rows to the
		/// master.
		/// </summary>
		private CYDETOR.TelroNex.Report.DocumentReportDataSet PreparingDocumentListingReportDataSet(DataSet dsReportData, long[] docKeys, GoodsReturnReportingCriteria criteria, string dataName, GoodsReturnAdvanceCriteria advancedCriteria) {
			CYDETOR.TelroNex.Report.DocumentReportDataSet result = new CYDETOR.TelroNex.Report.DocumentReportDataSet(myDBSetting, dataName
				, "Goods Return Master", "Goods Return Detail");

			DataTable masterTable = dsReportData.Tables[0];
			dsReportData.Tables.Remove(masterTable);
			result.Tables.Add(masterTable);

			DataTable detailTable = dsReportData.Tables[0];
			dsReportData.Tables.Remove(detailTable);
			result.Tables.Add(detailTable);

			// A single-row table that carries the chosen criteria, date range, filter descriptions
			// and cancelled option to the report header.
			DataTable reportOptionTable = new DataTable("Report Option");
			reportOptionTable.Columns.Add("Criteria", typeof(string));
			reportOptionTable.Columns.Add("ShowCriteria", typeof(string));
			reportOptionTable.Columns.Add("GroupBy", typeof(string));
			reportOptionTable.Columns.Add("SortBy", typeof(string));
			reportOptionTable.Columns.Add("FromDate", typeof(DateTime));
			reportOptionTable.Columns.Add("ToDate", typeof(DateTime));
			reportOptionTable.Columns.Add("DocumentFilterTypeString", typeof(string));
			reportOptionTable.Columns.Add("CreditorFilterTypeString", typeof(string));
			reportOptionTable.Columns.Add("CreditorTypeFilterTypeString", typeof(string));
			reportOptionTable.Columns.Add("PurchaseAgentFilterTypeString", typeof(string));
			reportOptionTable.Columns.Add("CurrencyFilterTypeString", typeof(string));
			reportOptionTable.Columns.Add("AreaFilterTypeString", typeof(string));
			reportOptionTable.Columns.Add("PurchaseLocationFilterTypeString", typeof(string));
			reportOptionTable.Columns.Add("CancelledStatus", typeof(string));

			// A null criteria is replaced by a default one, so every property read below has an
			// object behind it.
			if (criteria == null) criteria = new GoodsReturnReportingCriteria();
			DataRow drow = reportOptionTable.NewRow();
			drow["Criteria"] = criteria.ReadableText;
			drow["ShowCriteria"] = criteria.IsShowCriteria ? "Yes" : "No";
			drow["GroupBy"] = criteria.GroupBy;
			drow["SortBy"] = criteria.SortBy;
			
			// Only a range filter supplies dates; an empty bound becomes DateTime.MinValue or
			// DateTime.MaxValue. For example, a range with a From date but an empty To gives that
			// From date and DateTime.MaxValue. Any other filter type gets the full span.
			if (criteria.DateFilter.Type == FilterType.ByRange) {
				if (criteria.DateFilter.From == null || criteria.DateFilter.From.ToString().Length == 0) {
					drow["FromDate"] = DateTime.MinValue;
				} else {
					drow["FromDate"] = (DateTime)criteria.DateFilter.From;
				}

				if (criteria.DateFilter.To == null || criteria.DateFilter.To.ToString().Length == 0) {
					drow["ToDate"] = DateTime.MaxValue;
				} else {
					drow["ToDate"] = (DateTime)criteria.DateFilter.To;
				}
			} else {
				drow["FromDate"] = System.DateTime.MinValue;
				drow["ToDate"] = System.DateTime.MaxValue;
			}
			drow["DocumentFilterTypeString"] = criteria.DocumentFilter.ToFilterTypeString();
			drow["CreditorFilterTypeString"] = criteria.CreditorFilter.ToFilterTypeString();
			drow["CreditorTypeFilterTypeString"] = criteria.CreditorTypeFilter.ToFilterTypeString();
			drow["PurchaseAgentFilterTypeString"] = criteria.AgentFilter.ToFilterTypeString();
			drow["CurrencyFilterTypeString"] = criteria.CurrencyFilter.ToFilterTypeString();
			drow["AreaFilterTypeString"] = criteria.AreaFilter.ToFilterTypeString();
			drow["PurchaseLocationFilterTypeString"] = criteria.PurchaseLocationFilter.ToFilterTypeString();
			if (criteria.IsPrintCancelled == CancelledDocumentOption.UnCancelled) {
				drow["CancelledStatus"] = "Show All";
			} else if (criteria.IsPrintCancelled == CancelledDocumentOption.Cancelled) {
				drow["CancelledStatus"] = "Show Cancelled";
			} else {
				drow["CancelledStatus"] = "Show Uncancelled";
			}

			reportOptionTable.Rows.Add(drow);
			result.Tables.Add(reportOptionTable);

			// The advanced criteria table is added only when advanced criteria are given; the
			// designer path always passes one.
			if (advancedCriteria != null) {
				result.Tables.Add(advancedCriteria.BuildSearchCriteriaTable());
			}

			// Same aging tables and relations as the document report. Creditor codes are gathered
			// here because the listing has no due-date pass to collect them.
			if (myCalculateAging) {
				ArrayList creditorCodeList = new ArrayList(result.Tables[0].Rows.Count);

				foreach (DataRow dr in result.Tables[0].Rows) {
					creditorCodeList.Add(dr["CreditorCode"].ToString());
				}
 
				CalculateAging calAging = new CalculateAging(myDBSetting);
				calAging.GetCreditorAging(creditorCodeList);

				DataTable agingTable = calAging.AgingDataTable.Copy();
				agingTable.TableName = "Aging";
				result.Tables.Add(agingTable);

				DataTable agingOptionTable = calAging.ReportOptionAgingDataTable.Copy();
				agingOptionTable.TableName = "Aging Options";
				result.Tables.Add(agingOptionTable);

				DataRelation rel = new DataRelation("CreditorAgingRelation"
									, result.Tables["Master"].Columns["CreditorCode"]
									, agingTable.Columns["AccNo"]
									, false);
				result.Relations.Add(rel);

				DataTable agingDetailTable = calAging.AgingDetailDataTable.Copy();
				agingDetailTable.TableName = "Aging Detail";
				result.Tables.Add(agingDetailTable);

				DataRelation relAgingDetail = new DataRelation("AgingMasterDetailRelation"
									, agingTable.Columns["AccNo"]
									, agingDetailTable.Columns["GroupCreditorCode"]
									, false);
				result.Relations.Add(relAgingDetail);
			}
			// The relation below looks up the Item Code Analysis by Group ID table by name, so
			// this summary step must run first. GroupBy is read back from the option row as text.
			PurchaseReportHelper pHelper = new PurchaseReportHelper(result, myDBSetting);
			pHelper.GenerateSummary1(docKeys, "GT", reportOptionTable.Rows[0]["GroupBy"].ToString());

			// Master gets GroupID from the group columns that the listing loader selects, so the
			// master query must produce a GroupID column.
			DataRelation dataRelationDetailItem = new DataRelation("MasterItemDetailRelation",
				result.Tables["Master"].Columns["GroupID"],
				result.Tables["Item Code Analysis by Group ID"].Columns["GroupID"],
				false);

			result.Relations.Add(dataRelationDetailItem);

			DataRelation dataRelation = new DataRelation("MasterDetailRelation",
				result.Tables["Master"].Columns["DocKey"],
				result.Tables["Detail"].Columns["DocKey"],
				false);

			result.Relations.Add(dataRelation);

			result.AddDefaultTables();
			return result;

		
		}

		/// <summary>
		/// A null criteria is replaced before loading, so the loader always builds the sort and
		/// group columns from a criteria object. Unlike the document path, this path does not call
		/// RunDocumentReportControl.
		/// </summary>
		public object GetDocumentListingReportDataSource(long[] docKeys, GoodsReturnReportingCriteria criteria, GoodsReturnAdvanceCriteria advancedCriteria) {			
			if (criteria == null) criteria = new GoodsReturnReportingCriteria();
			DataSet dsReportData = LoadDocumentListingReportData(docKeys, criteria);
			
			return PreparingDocumentListingReportDataSet(dsReportData, docKeys, criteria, GoodsReturnListingReport.ListingStyleReportType, advancedCriteria);
		}

		/// <summary>
		/// Collects the DocKeys of the sample master rows so the group summary covers the same
		/// documents. It passes a fresh advanced criteria, so the designer always sees a search
		/// criteria table.
		/// </summary>
		internal object GetDocumentListingReportDesignerDataSource(GoodsReturnReportingCriteria criteria) {
			DataSet dsReportData = LoadDocumentListingReportDesignerData();
			
			List<long> docKeys = new List<long>();
			foreach (DataRow dr in dsReportData.Tables["Master"].Rows) {
				docKeys.Add(CYDETOR.Data.Convert.ToInt64(dr["DocKey"]));
			}

			return PreparingDocumentListingReportDataSet(dsReportData, docKeys.ToArray(), criteria, GoodsReturnListingReport.ListingStyleReportType, new GoodsReturnAdvanceCriteria(myDBSetting));
		}
		#endregion
		#region Export
		/// <summary>
		/// Reads the saved user option on every call; a load error or a setting of another type
		/// falls back to a new default option.
		/// </summary>
		public BasicReportOption GetBasicReportOption() {
			BasicReportOption result = null;

			try {
				result = CYDETOR.TelroNex.PersistenceUtil.LoadUserSetting("GoodsReturnReportOption.setting") as BasicReportOption;				
			} catch {
			}

			if (result == null) result = new BasicReportOption();
			return result;
		}
		/// <summary>
		/// Returns silently if the user lacks the export right. When the printed-document right
		/// policy is on and the document has been printed at least once, the user also needs the
		/// printed-export right, and the prompt names the document number.
		/// </summary>
		public void ExportByReportName(long docKey, string fileName, ExportFormat exportFormat, string reportName) {

			if (myEnableChecking && myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_GT_DOC_REPORT_EXPORT", true) == false) return;
			if (myEnableChecking && CYDETOR.TelroNex.SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight) {
				if (CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "GT", docKey) > 0) {
					string docNo = GetDocumentNo(docKey);
					if (myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_GT_PRINTED_EXPORT", Localization.Localizer.GetString(InvoicingStringId.PrintedRptPreviewRight, docNo)) == false) return;
				}
			}

			ReportInfo rInfo = new ReportInfo(CYDETOR.Localization.Localizer.GetString(GoodsReturnString.GoodsReturn, ""), "", "", "");
			rInfo.DocType = "GT";
			ReportTool.ExportReportByName(reportName, GetReportDataSource(docKey), myDBSetting, this.GetBasicReportOption(), rInfo, fileName, exportFormat);
		}

		/// <summary>
		/// Resolves the document number to its DocKey and uses the first match; an unknown number
		/// exports nothing.
		/// </summary>
		public void ExportByReportName(string docNo, string fileName, ExportFormat exportFormat, string reportName) {
			DataTable dt = myDBSetting.GetDataTable("SELECT DocKey FROM GT WHERE DocNo = ?", false, docNo);
			if (dt != null && dt.Rows.Count > 0) {
				ExportByReportName(CYDETOR.Data.Convert.ToInt64(dt.Rows[0][0]), fileName, exportFormat, reportName);
			}
		}
		#endregion

		#region Batch Print and Review

		/// <summary>
		/// Raised by the report tool before it prints from a preview; Tag holds the DocKeys that
		/// BatchPreview stored. It stops at the first already-printed document the user may not
		/// print and returns false.
		/// </summary>
		private bool CheckBeforePrint(ReportInfo reportInfo) {
			if (myEnableChecking && reportInfo.Tag != null && CYDETOR.TelroNex.SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight) {
				foreach(long docKey in (reportInfo.Tag as long[])) {
					if (CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "GT", docKey) > 0) {
						string docNo = GetDocumentNo(docKey);
						if (myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_GT_PRINTED_PRINT", (XtraForm)null, Localization.Localizer.GetString(InvoicingStringId.PrintedRptPrintRight, docNo)) == false) {
							return false;
						}
					}
				}
			}
			return true;
		}
		/// <summary>
		/// Same check as CheckBeforePrint, but for exporting from the preview with the
		/// printed-export right.
		/// </summary>
		private bool CheckBeforeExport(ReportInfo reportInfo) {	
			if (myEnableChecking && reportInfo.Tag != null && CYDETOR.TelroNex.SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight) {
				foreach(long docKey in (reportInfo.Tag as long[])) {
					if (CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "GT", docKey) > 0) {
						string docNo = GetDocumentNo(docKey);
						if (myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_GT_PRINTED_EXPORT", (XtraForm)null, Localization.Localizer.GetString(InvoicingStringId.PrintedRptExportRight, docNo)) == false) {
							return false;
						}
					}
				}
			}	
			return true;
		}
		/// <summary>
		/// Denial of the preview right, or of the printed-preview right for any document printed
		/// before, aborts the whole batch. The DocKeys are stored in Tag and both check handlers
		/// are attached, so printing or exporting from the preview is checked again per document.
		/// </summary>
		public void BatchPreview(long[] docKeys, bool useDefaultReport, bool showModal) {
			if (myEnableChecking && myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_GT_DOC_REPORT_PREVIEW", true) == false) return;
			if (myEnableChecking && CYDETOR.TelroNex.SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight) {
				foreach (long docKey in docKeys) {
					if (CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "GT", docKey) > 0) {
						string docNo = GetDocumentNo(docKey);
						if (myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_GT_PRINTED_PREVIEW", Localization.Localizer.GetString(InvoicingStringId.PrintedRptPreviewRight, docNo)) == false) return;
					}
				}
			}

			// Criteria are null here, so the document-style loader is used and no listing options
			// apply.
			object dsReportData = GetReportDataSource(docKeys, null);
			ReportInfo rInfo = new ReportInfo(CYDETOR.Localization.Localizer.GetString(GoodsReturnString.BatchPrintGoodsReturn), "INV_PURCHASE_GT_DOC_REPORT_PRINT",
											  "INV_PURCHASE_GT_DOC_REPORT_EXPORT", "");
			rInfo.UpdatePrintCountTableName = "GT";
			rInfo.Tag = docKeys;
			rInfo.CheckBeforePrintEvent += new CheckBeforeEventHandler(this.CheckBeforePrint);
			rInfo.CheckBeforeExportEvent += new CheckBeforeEventHandler(this.CheckBeforeExport);

			ReportTool.PreviewReport(GoodsReturnListingReport.DocumentStyleReportType, dsReportData, myDBSetting, useDefaultReport, showModal, GetBasicReportOption(), rInfo);
		}

		/// <summary>
		/// Resolves all numbers in one query through List2; unknown numbers drop out, and nothing
		/// is shown if none match. Key order follows the query result, not the order of docNos.
		/// </summary>
		public void BatchPreview(string[] docNos, bool useDefaultReport, bool showModal) {
			DataTable dt = myDBSetting.GetDataTable("SELECT DocKey FROM GT WHERE DocNo IN (SELECT * FROM List2(?))", false, StringHelper.ToList2String(docNos));
			if (dt != null && dt.Rows.Count > 0) {
				long[] dockeys = new long[dt.Rows.Count];
				for(int i = 0; i < dt.Rows.Count; i++) {
					dockeys[i] = CYDETOR.Data.Convert.ToInt64(dt.Rows[i][0]);
				}
				BatchPreview(dockeys, useDefaultReport, showModal);
			}
		}

		/// <summary>
		/// Rights are checked only when checking is on and both the access right object and the
		/// general policy are present. One document the user may not reprint cancels the whole
		/// print.
		/// </summary>
		public void BatchPrint(long[] docKeys, bool useDefaultReport) {

			if (myEnableChecking && myUserAuthentication.AccessRight != null && CYDETOR.TelroNex.SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy != null) {
				if (myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_GT_DOC_REPORT_PRINT", true) == false) return;

				if (CYDETOR.TelroNex.SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight) {
					foreach (long docKey in docKeys) {
						if (CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "GT", docKey) > 0) {
							string docNo = GetDocumentNo(docKey);
							if (myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_GT_PRINTED_PRINT", Localization.Localizer.GetString(InvoicingStringId.PrintedRptPrintRight, docNo)) == false) return;
						}
					}
				}
			}

			// Unlike BatchPreview, no Tag or check handlers are set, because this prints directly
			// without a preview.
			object dsReportData = GetReportDataSource(docKeys, null);
			ReportInfo rInfo = new ReportInfo(CYDETOR.Localization.Localizer.GetString(GoodsReturnString.BatchPrintGoodsReturn), "INV_PURCHASE_GT_DOC_REPORT_PRINT",
											  "INV_PURCHASE_GT_DOC_REPORT_EXPORT", "");
			rInfo.UpdatePrintCountTableName = "GT";

			ReportTool.PrintReport(GoodsReturnListingReport.DocumentStyleReportType, dsReportData, myDBSetting, useDefaultReport, GetBasicReportOption(), rInfo);
		}

		/// <summary>
		/// Same number-to-key lookup as the preview overload, then prints the matched documents.
		/// </summary>
		public void BatchPrint(string[] docNos, bool useDefaultReport) {
			DataTable dt = myDBSetting.GetDataTable("SELECT DocKey FROM GT WHERE DocNo IN (SELECT * FROM List2(?))", false, StringHelper.ToList2String(docNos));
			if (dt != null && dt.Rows.Count > 0) {
				long[] dockeys = new long[dt.Rows.Count];
				for (int i = 0; i < dt.Rows.Count; i++) {
					dockeys[i] = CYDETOR.Data.Convert.ToInt64(dt.Rows[i][0]);
				}
				BatchPrint(dockeys, useDefaultReport);
			}
		}
		#endregion

		#region Sub Class

		/// <summary>
		/// SQL Server implementation of the loaders and searches, using the GT and GTDTL tables and
		/// the vGoodsReturn views.
		/// </summary>
		public class GoodsReturnListingReportSQL : GoodsReturnListingReport {
			internal GoodsReturnListingReportSQL(DBSetting dbSetting)
				: base(dbSetting) {
			}
	

			/// <summary>
			/// A creditor type or area filter needs the detail join, so that flag goes to the SQL
			/// builder. Filter parameters, agent parameters and user-filter SQL are all added to
			/// the same command before it runs.
			/// </summary>
			internal override void DocumentListingBasicSearch(GoodsReturnReportingCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName) {
				bool requireGTDTL = false;
				if (criteria.CreditorTypeFilter.Type != FilterType.None || criteria.AreaFilter.Type != FilterType.None)
				{
					requireGTDTL = true;
				}

				string sSQL = GoodsReturnCommand.Create(myDBSetting).BuildPurchaseSQLFromCommaSeparatedString(columnName, requireGTDTL);

				SqlConnection con = new SqlConnection(myDBSetting.ConnectionString);

				try {
					SqlCommand cmd = new SqlCommand();
					cmd.Connection = con;
					string sWhere = GetWhereSQL(criteria, cmd);

					// With no criteria, (1=1) is written so the AND clauses appended below always
					// follow a WHERE.
					if (sWhere == string.Empty) {
						sSQL += " Where (1=1)";
					} else {
						sSQL += String.Format(" WHERE {0}", sWhere);
					}

					string sPurchaseAgentSQL = myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(cmd, "GT.PurchaseAgent");
					if (sPurchaseAgentSQL != string.Empty) {
						sSQL += " AND " + sPurchaseAgentSQL;
					}

					string sIncludedAllSQL = CYDETOR.TelroNex.SQLHelper.BuildFilteredByUserSQL(myDBSetting, "GT");
					if (sIncludedAllSQL.Length > 0) {
						sSQL += " AND " + sIncludedAllSQL;
					}

					cmd.CommandText = sSQL;
					cmd.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;

					SqlDataAdapter da = new SqlDataAdapter(cmd);

					long[] resultForCheckEdit = null;
					// When results are kept, the DocKeys of rows whose check column is true are
					// remembered. After the fill they are looked up and checked again; for
					// example, if rows 10 and 12 were checked, both are re-marked if they are
					// still in the table.
					if (criteria.KeepSearchResult == false) {
						resultDataTable.Clear();
					} else {
						if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0) {
							DataRow[] drCheckEdit = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));
							resultForCheckEdit = new long[drCheckEdit.Length];
							for (int i = 0; i < drCheckEdit.Length; i++) {
								resultForCheckEdit[i] = CYDETOR.Data.Convert.ToInt64(drCheckEdit[i]["DocKey"]);
							}
						}
					}


					con.Open();
					da.Fill(resultDataTable);

					// The DocKey key is set after the first fill. Later fills then update rows
					// with a matching key instead of adding duplicates, and Rows.Find can locate
					// the remembered rows.
					if (resultDataTable.PrimaryKey.Length == 0) {
						resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };
					}

					// Only the default view is sorted; any other SortBy value leaves the view's
					// previous sort in place.
					if (criteria.SortBy == ListingSortByOption.DocumentNo) {
						resultDataTable.DefaultView.Sort = "DocNo";
					} else if (criteria.SortBy == ListingSortByOption.Date) {
						resultDataTable.DefaultView.Sort = "DocDate";
					} 

					if (resultForCheckEdit != null) {
						foreach (long docKey in resultForCheckEdit) {
							DataRow dr = resultDataTable.Rows.Find(docKey);
							if (dr != null) {
								dr[checkEditColumnName] = true;
							}
						}
					}

				} catch (SqlException sqle) {
					DataError.HandleSqlException(sqle);
					throw;
				} finally {
					con.Close();
				}
			}

			/// <summary>
			/// The advanced WHERE is applied inside a DocKey IN subquery over GT joined to
			/// Creditor, Area and GTDTL. A document whose several detail lines match still yields
			/// one outer row. Unlike the basic search, no view sort is applied.
			/// </summary>
			internal override void AdvSearch2(GoodsReturnAdvanceCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName) {
				string sSQL = GoodsReturnCommand.Create(myDBSetting).BuildPurchaseSQLFromCommaSeparatedString(columnName, false);

				SqlConnection con = new SqlConnection(myDBSetting.ConnectionString);
				try {
					SqlCommand cmd = new SqlCommand();
					cmd.Connection = con;
					// The criteria and the agent filter add their parameters to the same command,
					// so both must be built before CommandText is set.
					string sWhere = criteria.BuildSQL(cmd);
					
					string sPurchaseAgentSQL = myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(cmd, "GT.PurchaseAgent");

					if (sWhere != string.Empty) {
						sSQL += String.Format(" WHERE GT.docKey in (Select A.DocKey From GT A LEFT OUTER JOIN Creditor ON (A.CreditorCode=Creditor.AccNo) LEFT OUTER JOIN Area ON (Creditor.AreaCode=Area.AreaCode)" +
							"LEFT OUTER JOIN GTDTL B ON (A.DocKey = B.DocKey) WHERE {1})", columnName, sWhere);
					} else {
						sSQL += String.Format(" WHERE GT.docKey in (Select A.DocKey From GT A LEFT OUTER JOIN Creditor ON (A.CreditorCode=Creditor.AccNo) LEFT OUTER JOIN Area ON (Creditor.AreaCode=Area.AreaCode)" +
							"LEFT OUTER JOIN GTDTL B ON (A.DocKey = B.DocKey))", columnName);
					}
					if (sPurchaseAgentSQL != string.Empty) {
						sSQL += " AND " + sPurchaseAgentSQL;
					}

					string sIncludedAllSQL = CYDETOR.TelroNex.SQLHelper.BuildFilteredByUserSQL(myDBSetting, "GT");
					if (sIncludedAllSQL.Length > 0) {
						sSQL += " AND " + sIncludedAllSQL;
					}

					cmd.CommandText = sSQL;
					cmd.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;

					SqlDataAdapter da = new SqlDataAdapter(cmd);

					long[] resultForCheckEdit = null;
					if (criteria.KeepSearchResult == false) {
						resultDataTable.Clear();
					} else {
						if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0) {
							DataRow[] drCheckEdit = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));
							resultForCheckEdit = new long[drCheckEdit.Length];
							for (int i = 0; i < drCheckEdit.Length; i++) {
								resultForCheckEdit[i] = CYDETOR.Data.Convert.ToInt64(drCheckEdit[i]["DocKey"]);
							}
						}
					}

					con.Open();
					da.Fill(resultDataTable);
					if (resultDataTable.PrimaryKey.Length == 0) {
						resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };
					}

					if (resultForCheckEdit != null) {
						foreach (long docKey in resultForCheckEdit) {
							DataRow dr = resultDataTable.Rows.Find(docKey);
							if (dr != null) {
								dr[checkEditColumnName] = true;
							}
						}
					}



				} catch (SqlException sqle) {
					DataError.HandleSqlException(sqle);
					throw;
				} finally {
					con.Close();
				}
				
			}

			/// <summary>
			/// Returns an empty string when the lookup yields null, so the access prompts still
			/// have text to format.
			/// </summary>
			protected override string GetDocumentNo(long docKey) {
				object obj = myDBSetting.ExecuteScalar("SELECT DocNo FROM GT WHERE DocKey=?", docKey);
				if (obj == null) return "";
				else return obj.ToString();
			}


			/// <summary>
			/// Designer sample: the first five documents by DocKey, with only detail and sub-detail
			/// lines marked PrintOut = 'T'. Detail joins ItemPrice on creditor, item and UOM for
			/// the supplier's item code, and GTDTL for TaxableAmt.
			/// </summary>
			protected override DataSet LoadDesignReportData() {
				string sql = "SELECT TOP 5 * FROM vGoodsReturn ORDER BY DOCKEY";
				string subDetailSQL = " SELECT A.* FROM vGoodsReturnSubDetail A  WHERE (A.DocKey In (SELECT TOP 5 DocKey FROM vGoodsReturn ORDER BY DOCKEY)) And A.PrintOut = 'T' ORDER BY A.DocKey, A.Seq";

				string detailSQL = " SELECT A.*, C.SuppCustItemCode as SupplierItemCode, C.Ref, " +
					" A.Location AS SG_Location, A.ProjNo AS SG_ProjNo, A.DeptNo AS SG_DeptNo, " +
					" A.BatchNo AS SG_BatchNo, A.FromDocNo AS SG_FromDocNo, D.TaxableAmt FROM " +
					" vGoodsReturnDetail A INNER JOIN vGoodsReturn B " +
					" ON A.DocKey = B.DocKey Left Outer Join ItemPrice C " +
					" ON (B.CreditorCode = C.AccNo AND A.ItemCode = C.ItemCode AND A.UOM = C.UOM) " +
					" Left Outer Join GTDTL D ON A.DtlKey = D.DtlKey WHERE " +
					"(A.DocKey In (SELECT TOP 5 DocKey FROM vGoodsReturn ORDER BY DOCKEY)) And A.PrintOut = 'T' ORDER BY A.DocKey, A.Seq";

				DataSet result = new DataSet();
				myDBSetting.LoadDataSet(result, "Master", sql, false);
				myDBSetting.LoadDataSet(result, "Detail", detailSQL, false);
				myDBSetting.LoadDataSet(result, "PackageDetail", subDetailSQL, false);
				return result;
			}

			/// <summary>
			/// Each LoadDataSet call gets its own SqlParameter because a parameter object can
			/// belong to only one command's collection at a time. Detail and sub-detail keep only
			/// lines marked PrintOut = 'T', ordered by Seq.
			/// </summary>
			protected override DataSet LoadReportData(long docKey) {
				string sql = "SELECT * FROM vGoodsReturn WHERE DocKey=@DocKey";
				string subDetailSQL = "SELECT A.* FROM vGoodsReturnSubDetail A WHERE (A.DocKey = @DocKey) And A.PrintOut = 'T' ORDER BY A.Seq";

				string detailSQL = " SELECT A.*, C.SuppCustItemCode as SupplierItemCode, C.Ref, " +
					" A.Location AS SG_Location, A.ProjNo AS SG_ProjNo, A.DeptNo AS SG_DeptNo, " +
					" A.BatchNo AS SG_BatchNo, A.FromDocNo AS SG_FromDocNo, D.TaxableAmt FROM " +
					" vGoodsReturnDetail A INNER JOIN vGoodsReturn B " +
					" ON A.DocKey = B.DocKey Left Outer Join ItemPrice C " +
					" ON (B.CreditorCode = C.AccNo AND A.ItemCode = C.ItemCode AND A.UOM = C.UOM) " +
					" Left Outer Join GTDTL D ON A.DtlKey = D.DtlKey WHERE " +
					"(A.DocKey = @DocKey) And A.PrintOut = 'T' ORDER BY A.Seq";

				DataSet result = new DataSet();
				myDBSetting.LoadDataSet(result, "Master", sql, false, new SqlParameter("@DocKey", docKey));
				myDBSetting.LoadDataSet(result, "Detail", detailSQL, false, new SqlParameter("@DocKey", docKey));
				myDBSetting.LoadDataSet(result, "PackageDetail", subDetailSQL, false, new SqlParameter("@DocKey", docKey));
				return result;
			}



			/// <summary>
			/// Listing designer sample of up to 100 documents. SortID is the document date in style
			/// 112 (yyyymmdd), so it sorts as text in date order, and grouping is fixed to creditor
			/// code.
			/// </summary>
			protected override DataSet LoadDocumentListingReportDesignerData() {
				string sql = "SELECT TOP 100 * {0} {1} FROM vGoodsReturn ";
				string detailSQL = " SELECT A.*, C.SuppCustItemCode as SupplierItemCode, C.Ref " +
					" FROM " +
					" vGoodsReturnDetail A INNER JOIN vGoodsReturn B " +
					" ON A.DocKey = B.DocKey Left Outer Join ItemPrice C " +
					" ON (B.CreditorCode = C.AccNo AND A.ItemCode = C.ItemCode AND A.UOM = C.UOM) " +
					" WHERE A.DocKey IN (SELECT TOP 100 DocKey FROM vGoodsReturn) And A.PrintOut = 'T' ORDER BY A.DocKey, A.Seq";
				string subDetailSQL = " SELECT * " +
					" FROM vGoodsReturnSubDetail WHERE DocKey IN (SELECT TOP 100 DocKey FROM vGoodsReturn) AND PrintOut = 'T' ORDER BY DocKey, Seq";

				string selectExtra = ",convert(nvarchar(10),vGoodsReturn.DocDate,112) AS SortID ";
				string selectGroup = ",vGoodsReturn.CreditorCode AS GroupID, 'Creditor Code' AS GroupIDName, vGoodsReturn.CreditorCode AS GroupIDDisplay, vGoodsReturn.CreditorName AS GroupIDDescription ";


				sql = String.Format(sql, selectExtra, selectGroup);

				DataSet result = new DataSet();
				myDBSetting.LoadDataSet(result, "Master", sql, false);
				myDBSetting.LoadDataSet(result, "Detail", detailSQL, false);
				myDBSetting.LoadDataSet(result, "PackageDetail", subDetailSQL, false);
				return result;
			}

			/// <summary>
			/// All DocKeys go in one comma-separated parameter that LIST expands on the server,
			/// shared by the master, detail and sub-detail queries. The {0} and {1} slots receive
			/// the optional sort and group columns.
			/// </summary>
			protected override DataSet LoadDocumentListingReportData(long[] docKeys, GoodsReturnReportingCriteria criteria) {

				string sql = "SELECT * {0} {1} FROM vGoodsReturn WHERE DocKey IN (SELECT * FROM LIST(@DocKeyList))";
				string detailSQL = " SELECT A.*, C.SuppCustItemCode as SupplierItemCode, C.Ref, " +
					" A.Location AS SG_Location, A.ProjNo AS SG_ProjNo, A.DeptNo AS SG_DeptNo, " +
					" A.BatchNo AS SG_BatchNo, A.FromDocNo AS SG_FromDocNo " +
					" FROM " +
					" vGoodsReturnDetail A INNER JOIN vGoodsReturn B " +
					" ON A.DocKey = B.DocKey Left Outer Join ItemPrice C " +
					" ON (B.CreditorCode = C.AccNo AND A.ItemCode = C.ItemCode AND A.UOM = C.UOM) " +
					" WHERE A.DocKey IN (SELECT * FROM LIST(@DocKeyList)) And A.PrintOut = 'T' ORDER BY A.DocKey, A.Seq";
				string subDetailSQL = " SELECT * " +
					" FROM vGoodsReturnSubDetail WHERE DocKey IN (SELECT * FROM LIST(@DocKeyList)) AND PrintOut = 'T' ORDER BY Seq";

				string selectExtra = "";
				string selectGroup = "";

				// With null criteria both slots stay empty, so Master gets no SortID or group
				// columns. SortBy and GroupBy values not matched below likewise leave their slot
				// empty.
				if (criteria != null) {
					if (criteria.SortBy == ListingSortByOption.DocumentNo) {
						selectExtra = ",vGoodsReturn.DocNo AS SortID";
					} else if (criteria.SortBy == ListingSortByOption.Date) {
						selectExtra = ",convert(nvarchar(10),vGoodsReturn.DocDate,112) AS SortID ";
					} 

					// Each grouping fills the same four columns: GroupID for relations,
					// GroupIDName as the label, and GroupIDDisplay and GroupIDDescription as the
					// shown text. No grouping fills all four with empty strings, so every master
					// row lands in one group.
					if (criteria.GroupBy == ListingGroupByOption.None) {
						selectGroup = ",'' AS GroupID, '' AS GroupIDName, '' AS GroupIDDisplay, '' AS GroupIDDescription ";
					} else if (criteria.GroupBy == ListingGroupByOption.CreditorCode) {
						selectGroup = ",vGoodsReturn.CreditorCode AS GroupID, 'Creditor Code' AS GroupIDName, vGoodsReturn.CreditorCode AS GroupIDDisplay, vGoodsReturn.CreditorName AS GroupIDDescription ";
					} else if (criteria.GroupBy == ListingGroupByOption.CreditorType) {
						selectGroup = ",vGoodsReturn.CreditorType AS GroupID, 'Creditor Type' AS GroupIDName, vGoodsReturn.CreditorType AS GroupIDDisplay, vGoodsReturn.CreditorTypeDescription AS GroupIDDescription ";
					} else if (criteria.GroupBy == ListingGroupByOption.Agent) {
						selectGroup = ",vGoodsReturn.PurchaseAgent AS GroupID, 'Purchase Agent' AS GroupIDName, vGoodsReturn.PurchaseAgent AS GroupIDDisplay, vGoodsReturn.PurchaseAgentDescription AS GroupIDDescription ";
					} else if (criteria.GroupBy == ListingGroupByOption.Currency) {
						selectGroup = ",vGoodsReturn.CurrencyCode AS GroupID, 'Currency Code' AS GroupIDName, vGoodsReturn.CurrencyCode AS GroupIDDisplay, vGoodsReturn.CurrencyWord AS GroupIDDescription ";
					} else if (criteria.GroupBy == ListingGroupByOption.Area) {
						selectGroup = ",vGoodsReturn.CreditorAreaCode AS GroupID, 'Area Code' AS GroupIDName, vGoodsReturn.CreditorAreaCode AS GroupIDDisplay, vGoodsReturn.CreditorAreaDescription AS GroupIDDescription ";
					} else if (criteria.GroupBy == ListingGroupByOption.PurchaseLocation) {
						selectGroup = ",vGoodsReturn.PurchaseLocation AS GroupID, 'Purchase Location' AS GroupIDName, vGoodsReturn.PurchaseLocation AS GroupIDDisplay, vGoodsReturn.PurchaseLocation AS GroupIDDescription ";
					} else if (criteria.GroupBy == ListingGroupByOption.Date) {
						// Style 23 gives yyyy-mm-dd, and its dashes become slashes for GroupID
						// (yyyy/mm/dd). Style 103 gives dd/mm/yyyy, and its slashes are removed
						// for GroupIDDisplay (ddmmyyyy).
						selectGroup = ",replace(convert(nvarchar(10),vGoodsReturn.DocDate,23),'-','/') AS GroupID, 'Date' AS GroupIDName, replace(convert(nvarchar(10),vGoodsReturn.DocDate,103) , '/', '') AS GroupIDDisplay, 'Group By ' + convert(nvarchar(10),vGoodsReturn.DocDate,103) As GroupIDDescription ";
					} else if (criteria.GroupBy == ListingGroupByOption.Month) {
						// Style 112 cut to six characters gives yyyymm as the month key; the
						// display joins the month name and the four-digit year.
						selectGroup = ",convert(nvarchar(6),vGoodsReturn.DocDate,112) AS GroupID, 'Month' AS GroupIDName, DateName(mm,vGoodsReturn.DocDate) + ' '+ cast(year(vGoodsReturn.DocDate) as varchar(4)) AS GroupIDDisplay, 'Group By ' + DateName(mm,vGoodsReturn.DocDate) + ' '+ cast(year(vGoodsReturn.DocDate) as varchar(4)) AS GroupIDDescription ";
					} else if (criteria.GroupBy == ListingGroupByOption.Year) {
						// Style 112 cut to four characters gives the year, used for all three text
						// columns.
						selectGroup = ",convert(nvarchar(4),vGoodsReturn.DocDate,112) AS GroupID, 'Year' AS GroupIDName, convert(nvarchar(4),vGoodsReturn.DocDate,112) AS GroupIDDisplay, 'Group By ' + convert(nvarchar(4),vGoodsReturn.DocDate,112) AS GroupIDDescription ";
					} 
				}

				sql = String.Format(sql, selectExtra, selectGroup);

				string strKeys = CYDETOR.Misc.StringHelper.IListToCommaString(docKeys);
				

				DataSet result = new DataSet();
				myDBSetting.LoadDataSet(result, "Master", sql, false, new SqlParameter("@DocKeyList", strKeys));
				myDBSetting.LoadDataSet(result, "Detail", detailSQL, false, new SqlParameter("@DocKeyList", strKeys));
				myDBSetting.LoadDataSet(result, "PackageDetail", subDetailSQL, false, new SqlParameter("@DocKeyList", strKeys));

				return result;
			}

			/// <summary>
			/// Starts from the search criteria's SQL, whose parameters are added to cmd, then ANDs
			/// the cancelled filter. Cancelled adds Cancelled = 'T', UnCancelled adds Cancelled =
			/// 'F', and any other option adds nothing. It returns an empty string when no filter
			/// applies.
			/// </summary>
			protected string GetWhereSQL(GoodsReturnReportingCriteria reportingCriteria, SqlCommand cmd) {
				string sWhere = "";
				string searchFilterWhere = reportingCriteria.GetSearchCriteria().BuildSQL(cmd);
				if (searchFilterWhere.Length > 0) {
					sWhere = searchFilterWhere;
				}

				// apply cancelled filter
				if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.Cancelled) {
					if (sWhere.Length > 0) {
						sWhere += " And GT.Cancelled = 'T' ";
					} else {
						sWhere = " GT.Cancelled = 'T' ";
					}
				} else if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.UnCancelled) {
					if (sWhere.Length > 0) {
						sWhere += " And GT.Cancelled = 'F' ";
					} else {
						sWhere = " GT.Cancelled = 'F' ";
					}
				}

				return sWhere;
			}
		}
		#endregion


	}
}
