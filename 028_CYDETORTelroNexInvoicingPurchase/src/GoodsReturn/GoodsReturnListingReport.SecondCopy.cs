/*
 * Builds report data sources for goods return documents in two shapes: one or more full documents,
 * and a listing with report options, grouping and summaries. It also gates export, preview and
 * print behind access rights. Create selects the SQL subclass and reads an aging flag and the
 * user's authentication. Public entry points then call protected virtual loaders, which the nested
 * SQL class overrides. Those loaders return Master, Detail and PackageDetail tables in that order.
 * The preparation methods take the tables by position into a DocumentReportDataSet, add derived
 * columns and tables, and link them with relations before handing the set to ReportTool. The
 * nested class also fills search grids and keeps rows the user had ticked.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Message;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Data;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Misc;
using CYDETOR.Utils;
using Convert = CYDETOR.Data.Convert;


namespace CYDETOR.TelroNex.Invoicing.Purchase.GoodsReturn
{
	/// <summary>
	/// Preview/print/check Goods Return listing and document report
	/// </summary>
	public class GoodsReturnListingReport
	{
		#region Class variables

		/// <summary>
		/// Report type name handed to ReportTool.PreviewReport and PrintReport by the batch
		/// methods.
		/// </summary>
		public const string DocumentStyleReportType = "Goods Return Document";				//is a constant and thus cannot be modified.
		/// <summary>
		/// Used as the data name of the listing data set built by
		/// GetDocumentListingReportDataSource and its designer counterpart.
		/// </summary>
		public const string ListingStyleReportType = "Goods Return Listing";				//is a constant and thus cannot be modified.

		/// <summary>
		/// When false, ExportByReportName, BatchPreview, BatchPrint, CheckBeforePrint and
		/// CheckBeforeExport skip their access right and printed-document checks and go straight to
		/// the report.
		/// </summary>
		private bool myEnableChecking=true;													//Get or set whether the report should check for user access right
		/// <summary>
		/// Supplies the connection for every query and is passed to each helper factory; set once
		/// by the constructor.
		/// </summary>
		private DBSetting myDBSetting;
		
		/// <summary>
		/// Read once in Create from the registry; when true, both preparation methods add Aging,
		/// Aging Options and Aging Detail tables and their relations.
		/// </summary>
		private bool myCalculateAging;
		
		/// <summary>
		/// Only Create assigns this, so the access checks and purchase agent filters below rely on
		/// the instance having been obtained through Create.
		/// </summary>
		protected UserAuthentication myUserAuthentication;
		#endregion

		#region Properties
		/// <summary>
		/// Get or set whether the report should check for user access right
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
		#endregion

		#region Constructor

		/// <summary>
		/// Stores only the database setting; the aging flag and user authentication are filled in
		/// afterwards by Create.
		/// </summary>
		internal GoodsReturnListingReport(DBSetting dbSetting)
		{
			myDBSetting = dbSetting;
		}

		/// <summary>
		/// Create a GoodsReturnListingReport instance 
		/// </summary>
		/// <param name="dbSetting">DBSetting instance</param>
		/// <returns></returns>
		public static GoodsReturnListingReport Create(DBSetting dbSetting)
		{
			// Only an SQL server type produces an instance; any other type is passed to
			// ThrowServerTypeNotSupportedException.
			GoodsReturnListingReport result = null;
			if (dbSetting.ServerType == DBServerType.SQL)
			{
				result = new GoodsReturnListingReportSQL(dbSetting);
			}
			else
			{
				dbSetting.ThrowServerTypeNotSupportedException();
			}

			DBRegistry registry = DBRegistry.Create(dbSetting);
			// Because the registry is read here, changing this option affects only instances
			// created after the change.
			result.myCalculateAging = registry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Performance.CalculateAgingInInvoicingReport());
			result.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);

			return result;
		}

		#endregion

		#region Interface methods

		/// <summary>
		/// The base loaders return null and GetDocumentNo returns an empty string; the SQL subclass
		/// supplies the queries. The preparation methods read the loaded tables by index, so
		/// overrides must load Master, Detail and PackageDetail in that order.
		/// </summary>
		protected virtual DataSet LoadDesignReportData()
		{
			return null;
		}
		protected virtual DataSet LoadReportData(long docKey)
		{
			return null;
		}
		protected virtual DataSet LoadDocumentListingReportData(long[] docKeys, GoodsReturnReportingCriteria criteria)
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
		/// Both search methods do nothing in the base class; the SQL subclass fills resultDataTable
		/// from the database.
		/// </summary>
		internal virtual void DocumentListingBasicSearch(GoodsReturnReportingCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
		{
		}
		internal virtual void AdvSearch2(GoodsReturnAdvanceCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
		{
		}

		/// <summary>
		/// Moves the first three loaded tables into a new DocumentReportDataSet, then adds DueDate,
		/// wording and tax columns, optional aging tables, a tax summary, transfer status and
		/// relations. It serves the single-document path, the multi-document path and the designer
		/// path.
		/// </summary>
		private DocumentReportDataSet PreparingReportDataSet(DataSet dsReportData)
		{

			DocumentReportDataSet ds = new DocumentReportDataSet(this.myDBSetting, "Goods Return", "Goods Return Master", "Goods Return Detail");

			DataTable tempDataTable;
			
			// GTMAST
			tempDataTable = dsReportData.Tables[0];
			// A DataTable can belong to only one DataSet, so each table is removed before it is
			// added. After each removal the next table moves to index 0, which is why every step
			// reads index 0.
			dsReportData.Tables.Remove(tempDataTable);
			ds.Tables.Add(tempDataTable);

			// GTDTL
			tempDataTable = dsReportData.Tables[0];
			dsReportData.Tables.Remove(tempDataTable);
			ds.Tables.Add(tempDataTable);

			// GTSUBDTL/GTFACDTL
			tempDataTable = dsReportData.Tables[0];
			dsReportData.Tables.Remove(tempDataTable);
			ds.Tables.Add(tempDataTable);


            // Adds wording columns based on NetTotal to the master table, which is the first table
            // moved in.
            Currency.Create(myDBSetting).AddColumnsToFillNumberWording(ds.Tables[0], "NetTotal");

			// Each master row's DueDate is computed from its own DisplayTerm text and DocDate in
			// the loop below.
			ds.Tables[0].Columns.Add("DueDate", System.Type.GetType("System.DateTime"));

			// Holds one creditor code per document, so a creditor appearing on three documents is
			// listed three times; this list is only used when aging is enabled.
			ArrayList creditorCodeList = new ArrayList(ds.Tables[0].Rows.Count);

			DisplayTerm displayTerm = DisplayTerm.Create(this.myDBSetting);
			foreach(DataRow dr in ds.Tables[0].Rows)
			{
				dr["DueDate"] = displayTerm.GetDueDate(dr["DisplayTerm"].ToString(), Convert.ToDateTime(dr["DocDate"]));
				creditorCodeList.Add(dr["CreditorCode"].ToString());
			}

			// The tables are found by the names Master and Detail, which come from the table names
			// the loaders pass to LoadDataSet.
			CommonFunction.AddTaxDescription(myDBSetting, ds.Tables["Master"], ds.Tables["Detail"]);

			
			if(myCalculateAging)
			{
				CalculateAging calcAge = new CalculateAging(myDBSetting);
				calcAge.GetCreditorAging(creditorCodeList);
				// Copy gives independent tables, so they can be renamed and added here whichever
				// DataSet the originals belong to.
				DataTable agingTable = calcAge.AgingDataTable.Copy();
				agingTable.TableName = "Aging";
				ds.Tables.Add(agingTable);

				DataTable agingOptionTable = calcAge.ReportOptionAgingDataTable.Copy();
				agingOptionTable.TableName = "Aging Options";
				ds.Tables.Add(agingOptionTable);

				// With createConstraints false, no unique or foreign key constraint is created.
				// Several documents can therefore share one CreditorCode, and codes with no aging
				// row do not make Add throw.
				DataRelation agingRelation = new DataRelation("CreditorAgingRelation",
					ds.Tables["Master"].Columns["CreditorCode"], agingTable.Columns["AccNo"],
					false);
				ds.Relations.Add(agingRelation);

				DataTable agingDetailTable = calcAge.AgingDetailDataTable.Copy();
				agingDetailTable.TableName = "Aging Detail";
				ds.Tables.Add(agingDetailTable);

				// Links each aging row by AccNo to its aging detail rows through
				// GroupCreditorCode.
				DataRelation agingMasterDetailRelation = new DataRelation("AgingMasterDetailRelation",
					agingTable.Columns["AccNo"], agingDetailTable.Columns["GroupCreditorCode"],
					false);
				ds.Relations.Add(agingMasterDetailRelation);
			}

			// Lets the report walk from each document to its detail lines by DocKey; no constraint
			// is created, so detail rows without a master row are accepted.
			DataRelation masterDetailRelation = new DataRelation("MasterDetailRelation",
				ds.Tables["Master"].Columns["DocKey"],
				ds.Tables["Detail"].Columns["DocKey"],
				false);
			ds.Relations.Add(masterDetailRelation);

            // Links detail lines to their package sub-lines; this needs the PackageDetail table,
            // which all three document loaders supply as the third table.
            DataRelation subDetailRelation = new DataRelation("SubDetailRelation",
                ds.Tables["Detail"].Columns["DtlKey"],
                ds.Tables["PackageDetail"].Columns["ParentDtlKey"],
                false);
            ds.Relations.Add(subDetailRelation);

            // The tax summary is computed from all three tables. The Contains check avoids adding
            // a second TaxSummary table, and the relation below binds to whichever table then
            // carries that name.
            DataTable taxSummaryTable = CommonFunction.CalculateTaxSummary(this.myDBSetting, ds.Tables["Master"], ds.Tables["Detail"], ds.Tables["PackageDetail"]);
            if (!ds.Tables.Contains("TaxSummary"))
            {
                ds.Tables.Add(taxSummaryTable);
            }
            DataRelation taxSummaryRelation = new DataRelation("GoodsReturnTaxSummaryRelation",
                ds.Tables["Master"].Columns["DocKey"],
                ds.Tables["TaxSummary"].Columns["DocKey"],
                false);
            ds.Relations.Add(taxSummaryRelation);

			PurchaseReportHelper purchaseReportHelper = new PurchaseReportHelper(ds, myDBSetting);
			purchaseReportHelper.GenerateTransferStatus("GT");

			ds.AddDefaultTables();
			return ds;
		}

		/// <summary>
		/// Designer path: uses the sample data from LoadDesignReportData and follows the same steps
		/// as the single-document path.
		/// </summary>
		internal object GetReportDesignerDataSource()
		{
			DataSet dsReportData = LoadDesignReportData();
			
			// Runs on the raw loaded set, before PreparingReportDataSet moves its tables out.
			InvoicingCommonCommand.RunDocumentReportControl(myDBSetting, dsReportData, "GT");
			
			return PreparingReportDataSet(dsReportData);
		}

		/// <summary>
		/// Return a data set that can be used as a report data source for the specified document.
		/// Suitable for use in document style report.
		/// </summary>
		/// <param name="docKey">Document key number</param>
		/// <returns>Report data source that can be passed to the <see cref="CYDETOR.TelroNex.Report.ReportTool"/> class to preview/print/export </returns>
		public object GetReportDataSource(long docKey)
		{
			// Single-document path: LoadReportData filters by this key, so the result holds one
			// master row when the key exists and none when it does not.
			DataSet dsReportData = LoadReportData(docKey);
			
			InvoicingCommonCommand.RunDocumentReportControl(myDBSetting, dsReportData, "GT");
			
			return PreparingReportDataSet(dsReportData);
		}

		/// <summary>
		/// Return a data set that can be used as a report data source for the specified documents.
		/// Suitable for use in document style report.
		/// </summary>
		/// <param name="docKeys">Document key numbers</param>
		/// <param name="criteria">Reporting options</param>
		/// <returns>Report data source that can be passed to the <see cref="CYDETOR.TelroNex.Report.ReportTool"/> class to preview/print/export </returns>
		public object GetReportDataSource(long[] docKeys, GoodsReturnReportingCriteria criteria)
		{
			// Multi-document path through the listing loader, whose detail query does not select
			// TaxableAmt from GTDTL as the single-document loader does. When criteria is null, as
			// BatchPreview and BatchPrint pass it, no SortID or GroupID columns are added.
			DataSet dsReportData = LoadDocumentListingReportData(docKeys, criteria);
			
			InvoicingCommonCommand.RunDocumentReportControl(myDBSetting, dsReportData, "GT");
			
			return PreparingReportDataSet(dsReportData);
		}

		/// <summary>
		/// Moves only Master and Detail into the new set and leaves PackageDetail in dsReportData.
		/// It then adds a one-row Report Option table, the advanced criteria table when given,
		/// optional aging tables, summary tables from PurchaseReportHelper, and the GroupID and
		/// DocKey relations.
		/// </summary>
		private DocumentReportDataSet PreparingDocumentListingReportDataSet(DataSet dsReportData, long[] docKeys, GoodsReturnReportingCriteria criteria, string dataName, GoodsReturnAdvanceCriteria advancedCriteria)
		{
			DocumentReportDataSet ds = new DocumentReportDataSet(this.myDBSetting, dataName, "Goods Return Master", "Goods Return Detail");
			DataTable tempDataTable;

			// GTMAST
			tempDataTable = dsReportData.Tables[0];
			dsReportData.Tables.Remove(tempDataTable);
			ds.Tables.Add(tempDataTable);

			// GTDTL
			tempDataTable = dsReportData.Tables[0];
			dsReportData.Tables.Remove(tempDataTable);
			ds.Tables.Add(tempDataTable);
			
			//Report Options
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

			// The designer path can pass null here, so defaults are substituted before any
			// criteria property is read.
			if(criteria == null)
			{
				criteria = new GoodsReturnReportingCriteria();
			}

			DataRow dr = reportOptionTable.NewRow();
			dr["Criteria"] = criteria.ReadableText;
			dr["ShowCriteria"] = criteria.IsShowCriteria ? "Yes" : "No";
			dr["GroupBy"] = criteria.GroupBy;
			dr["SortBy"] = criteria.SortBy;
			// Only a Range filter narrows the dates; any other filter type gives the full
			// DateTime.MinValue to DateTime.MaxValue span. For a Range with From set and To empty,
			// the row gets that From value and DateTime.MaxValue.
			if(criteria.DateFilter.Type == FilterType.Range)
			{
				// A bound counts as open when it is null or its ToString is empty; otherwise it is
				// cast to DateTime, so a set bound must hold a DateTime.
				if(criteria.DateFilter.From == null || criteria.DateFilter.From.ToString().Length == 0)
				{
					dr["FromDate"] = DateTime.MinValue;
				}
				else
				{
					dr["FromDate"] = (DateTime)criteria.DateFilter.From;
				}
				
				if(criteria.DateFilter.To == null || criteria.DateFilter.To.ToString().Length == 0)
				{
					dr["ToDate"] = DateTime.MaxValue;
				}
				else
				{
					dr["ToDate"] = (DateTime)criteria.DateFilter.To;
				}
			}
			else
			{
				dr["FromDate"] = DateTime.MinValue;
				dr["ToDate"] = DateTime.MaxValue;
			}
			dr["DocumentFilterTypeString"] = criteria.DocumentFilter.ToFilterTypeString();
			dr["CreditorFilterTypeString"] = criteria.CreditorFilter.ToFilterTypeString();
			dr["CreditorTypeFilterTypeString"] = criteria.CreditorTypeFilter.ToFilterTypeString();
			dr["PurchaseAgentFilterTypeString"] = criteria.AgentFilter.ToFilterTypeString();
			dr["CurrencyFilterTypeString"] = criteria.CurrencyFilter.ToFilterTypeString();
			dr["AreaFilterTypeString"] = criteria.AreaFilter.ToFilterTypeString();
			dr["PurchaseLocationFilterTypeString"] = criteria.PurchaseLocationFilter.ToFilterTypeString();
			// All maps to "Show All" and Cancelled to "Show Cancelled"; every other option,
			// including UnCancelled, falls through to "Show Uncancelled".
			if(criteria.IsPrintCancelled == CancelledDocumentOption.All)
			{
				dr["CancelledStatus"] = "Show All";
			}
			else if(criteria.IsPrintCancelled == CancelledDocumentOption.Cancelled)
			{
				dr["CancelledStatus"] = "Show Cancelled";
			}
			else
			{
				dr["CancelledStatus"] = "Show Uncancelled";
			}

			reportOptionTable.Rows.Add(dr);
			ds.Tables.Add(reportOptionTable);

			//Advanced Criteria
			if(advancedCriteria != null)
			{
				// The designer path always passes a fresh GoodsReturnAdvanceCriteria, so this
				// table is present there.
				ds.Tables.Add(advancedCriteria.BuildSearchCriteriaTable());
			}

			if(myCalculateAging)
			{
				// Unlike the document path, this method has no earlier per-row loop, so the
				// creditor codes are gathered here, one per master row.
				ArrayList creditorCodeList = new ArrayList(ds.Tables[0].Rows.Count);

				foreach(DataRow drow in ds.Tables[0].Rows)
				{
					creditorCodeList.Add(drow["CreditorCode"].ToString());
				}

				CalculateAging calcAge = new CalculateAging(myDBSetting);
				calcAge.GetCreditorAging(creditorCodeList);
				DataTable agingTable = calcAge.AgingDataTable.Copy();
				agingTable.TableName = "Aging";
				ds.Tables.Add(agingTable);

				DataTable agingOptionTable = calcAge.ReportOptionAgingDataTable.Copy();
				agingOptionTable.TableName = "Aging Options";
				ds.Tables.Add(agingOptionTable);

				DataRelation agingRelation = new DataRelation("CreditorAgingRelation",
					ds.Tables["Master"].Columns["CreditorCode"], agingTable.Columns["AccNo"],
					false);
				ds.Relations.Add(agingRelation);

				DataTable agingDetailTable = calcAge.AgingDetailDataTable.Copy();
				agingDetailTable.TableName = "Aging Detail";
				ds.Tables.Add(agingDetailTable);

				DataRelation agingMasterDetailRelation = new DataRelation("AgingMasterDetailRelation",
					agingTable.Columns["AccNo"], agingDetailTable.Columns["GroupCreditorCode"],
					false);
				ds.Relations.Add(agingMasterDetailRelation);
			}
			
			PurchaseReportHelper purchaseReportHelper = new PurchaseReportHelper(ds, myDBSetting);
			// Receives the document keys and the GroupBy text already stored in the option row. It
			// runs before the relation below, which looks up the Item Code Analysis by Group ID
			// table by name.
			purchaseReportHelper.GenerateSummary1(docKeys, "GT", reportOptionTable.Rows[0]["GroupBy"].ToString());

			// Master.GroupID comes from the group column alias in the listing loader. With GroupBy
			// None, every GroupID is an empty string, so all documents fall under one group key.
			DataRelation masterItemDetailRelation = new DataRelation("MasterItemDetailRelation",
							ds.Tables["Master"].Columns["GroupID"],
							ds.Tables["Item Code Analysis by Group ID"].Columns["GroupID"],
							false);
			ds.Relations.Add(masterItemDetailRelation);
			
			DataRelation masterDetailRelation = new DataRelation("MasterDetailRelation",
				ds.Tables["Master"].Columns["DocKey"],
				ds.Tables["Detail"].Columns["DocKey"],
				false);
			ds.Relations.Add(masterDetailRelation);
			
			ds.AddDefaultTables();
			return ds;
		}
		
		/// <summary>
		/// Public listing entry point. Unlike the document paths, it performs no access check and
		/// does not call RunDocumentReportControl.
		/// </summary>
		public object GetDocumentListingReportDataSource(long[] docKeys, GoodsReturnReportingCriteria criteria, GoodsReturnAdvanceCriteria advancedCriteria)
		{
			if(criteria == null)
			{
				criteria = new GoodsReturnReportingCriteria();
			}
			DataSet dsReportData = LoadDocumentListingReportData(docKeys, criteria);
			
			return PreparingDocumentListingReportDataSet(dsReportData, docKeys, criteria, ListingStyleReportType, advancedCriteria);
		}

		/// <summary>
		/// Loads up to 100 sample documents and collects their DocKeys from Master so that
		/// GenerateSummary1 gets real keys. The criteria are passed on as given.
		/// </summary>
		internal object GetDocumentListingReportDesignerDataSource(GoodsReturnReportingCriteria criteria)
		{
			DataSet dsReportData = LoadDocumentListingReportDesignerData();
			List<long> docKeys = new List<long>();
			foreach (DataRow row in dsReportData.Tables["Master"].Rows)
			{
				docKeys.Add(Convert.ToInt64(row["DocKey"]));
			}
			
			return PreparingDocumentListingReportDataSet(dsReportData, docKeys.ToArray(), criteria, GoodsReturnListingReport.ListingStyleReportType, new GoodsReturnAdvanceCriteria(myDBSetting));
		}

		/// <summary>
		/// Return a BasicReportOption instance that store user default setting for this GoodsReturn document report
		/// </summary>
		/// <returns></returns>
		public BasicReportOption GetBasicReportOption()
		{
			// Any exception from loading the setting file or from the cast is swallowed. A failure
			// or a null result both end in a new default BasicReportOption.
			BasicReportOption basicReportOption = null;
			try
			{
				basicReportOption = (BasicReportOption) PersistenceUtil.LoadUserSetting("GoodsReturnReportOption.setting");
			}
			catch
			{
			}

			if(basicReportOption == null)
			{
				basicReportOption = new BasicReportOption();
			}
			return basicReportOption;
		}

		/// <summary>
		/// Checks the export right first. If printed-document rights are on and the document has
		/// been printed at least once, it also requires the printed-export right, asked with a
		/// confirmation naming the document number. A refusal returns without exporting and without
		/// an error.
		/// </summary>
		public void ExportByReportName(long docKey, string fileName, CYDETOR.TelroNex.Report.ExportFormat exportFormat, string reportName)
		{
			if (myEnableChecking)
			{
				if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_GT_DOC_REPORT_EXPORT", true))
				{
					return;
				}

				// Short-circuit evaluation means the print count is queried only when the policy
				// is enabled.
				if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && DocumentHelper.GetDocumentPrintCount(myDBSetting, "GT", docKey) > 0)
				{
					string docNo = this.GetDocumentNo(docKey);
					if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_GT_PRINTED_EXPORT", Localizer.GetString(InvoicingStringId.ExportPrinedDocumentConfirmation, docNo)))
					{
						return;
					}
				}
			}

			// Builds single-document data through GetReportDataSource(long) and exports through
			// the report chosen by name, tagged with the GT document type.
			ReportInfo reportInfo = new ReportInfo(Localizer.GetString(GoodsReturnString.GoodsReturn, ""), "", "", "");
			reportInfo.DocType = "GT";
			CYDETOR.TelroNex.Report.ReportTool.ExportReportByName(reportName, GetReportDataSource(docKey), myDBSetting, GetBasicReportOption(), reportInfo, fileName, exportFormat);
		}


		/// <summary>
		/// Resolves the number to a DocKey with a parameterised query and delegates to the key
		/// overload. An unknown number exports nothing and raises nothing; if several rows match,
		/// only the first is used.
		/// </summary>
		public void ExportByReportName(string docNo, string fileName, CYDETOR.TelroNex.Report.ExportFormat exportFormat, string reportName)
		{
			DataTable table = myDBSetting.GetDataTable("SELECT DocKey FROM GT WHERE DocNo = ?", false, docNo);
			if (table != null && table.Rows.Count > 0)
			{
				ExportByReportName(Convert.ToInt64(table.Rows[0][0]), fileName, exportFormat, reportName);
			}
		}

		/// <summary>
		/// Attached by BatchPreview to CheckBeforePrintEvent and reads the document keys from
		/// reportInfo.Tag. It returns false at the first already-printed document for which the
		/// printed-print right is refused, and true in every other case.
		/// </summary>
		private bool CheckBeforePrint(ReportInfo reportInfo)
		{
			if (myEnableChecking && reportInfo.Tag != null && SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
			{
				long[] docKeys = reportInfo.Tag as long[];

				foreach (long docKey in docKeys)
				{
					if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "GT", docKey) > 0)
					{
						string docNo = this.GetDocumentNo(docKey);
						// This overload takes an owner form, passed as a typed null so the call
						// resolves to it.
						if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_GT_PRINTED_PRINT", (DevExpress.XtraEditors.XtraForm)null, Localizer.GetString(InvoicingStringId.PrintPrintedDocumentConfirmation, docNo)))
						{
							return false;
						}
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Same pattern as CheckBeforePrint, applied to exports from the preview window, using the
		/// printed-export right and the export confirmation text.
		/// </summary>
		private bool CheckBeforeExport(ReportInfo reportInfo)
		{
			if (myEnableChecking && reportInfo.Tag != null && SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
			{
				long[] docKeys = reportInfo.Tag as long[];

				foreach (long docKey in docKeys)
				{
					if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "GT", docKey) > 0)
					{
						string docNo = this.GetDocumentNo(docKey);
						if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_GT_PRINTED_EXPORT", (DevExpress.XtraEditors.XtraForm)null, Localizer.GetString(InvoicingStringId.ExportPrinedDocumentConfirmation, docNo)))
						{
							return false;
						}
					}
				}
			}
			return true;
		}


		/// <summary>
		/// Requires the preview right. When printed-document rights are on, it then checks each
		/// document in turn, so refusing one already-printed document cancels the whole batch. The
		/// checks run before any report data is loaded.
		/// </summary>
		public void BatchPreview(long[] docKeys, bool useDefaultReport, bool showModal)
		{
			if (myEnableChecking)
			{
				if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_GT_DOC_REPORT_PREVIEW", true))
				{
					return;
				}

				if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
				{
					foreach (long docKey in docKeys)
					{
						if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "GT", docKey) > 0)
						{
							string docNo = this.GetDocumentNo(docKey);
							if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_GT_PRINTED_PREVIEW", Localizer.GetString(InvoicingStringId.PreviewPrintedDocumentConfirmation, docNo)))
							{
								return;
							}
						}
					}
				}
			}

			// Passing null criteria means the listing loader's format placeholders are filled with
			// empty strings, so Master is plain SELECT * from vGoodsReturn for these keys.
			object reportDataSource = GetReportDataSource(docKeys, null);
			ReportInfo reportInfo = new ReportInfo(Localizer.GetString(GoodsReturnString.BatchPrintGoodsReturn), "INV_PURCHASE_GT_DOC_REPORT_PRINT", "INV_PURCHASE_GT_DOC_REPORT_EXPORT", "");
			reportInfo.UpdatePrintCountTableName = "GT";
			// Tag carries the keys so that CheckBeforePrint and CheckBeforeExport can re-check
			// each document when the user prints or exports from the preview.
			reportInfo.Tag = docKeys;
			reportInfo.CheckBeforePrintEvent += CheckBeforePrint;
			reportInfo.CheckBeforeExportEvent += CheckBeforeExport;
			ReportTool.PreviewReport(DocumentStyleReportType, reportDataSource, myDBSetting, useDefaultReport, showModal, GetBasicReportOption(), reportInfo);
		}
		/// <summary>
		/// The document numbers are joined by ToList2String and sent as one parameter to List2.
		/// Unknown numbers are simply absent from the result, the keys come back in query order
		/// rather than the order of docNos, and no match at all does nothing.
		/// </summary>
		public void BatchPreview(string[] docNos, bool useDefaultReport, bool showModal)
		{
			DataTable table = myDBSetting.GetDataTable("SELECT DocKey FROM GT WHERE DocNo IN (SELECT * FROM List2(?))", false, StringHelper.ToList2String(docNos));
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
		/// The checks also need AccessRight and GeneralSystemOptionPolicy to be non-null; if either
		/// is null, all checks are skipped. No Tag or check handlers are attached here, so nothing
		/// is re-checked at print time.
		/// </summary>
		public void BatchPrint(long[] docKeys, bool useDefaultReport)
		{
			if(myEnableChecking && myUserAuthentication.AccessRight != null && SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy != null)
			{
				if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_GT_DOC_REPORT_PRINT", true))
				{
					return;
				}

				if(SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
				{
					foreach(long docKey in docKeys)
					{
						if(DocumentHelper.GetDocumentPrintCount(myDBSetting, "GT", docKey) > 0)
						{
							string docNo = this.GetDocumentNo(docKey);
							if(! myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_GT_PRINTED_PRINT", Localizer.GetString(InvoicingStringId.PrintPrintedDocumentConfirmation, docNo)))
							{
								return;
							}
						}
					}
				}
			}

			object reportDataSource = GetReportDataSource(docKeys, null);
			ReportInfo reportInfo = new ReportInfo(Localizer.GetString(GoodsReturnString.BatchPrintGoodsReturn), "INV_PURCHASE_GT_DOC_REPORT_PRINT", "INV_PURCHASE_GT_DOC_REPORT_EXPORT", "");
			reportInfo.UpdatePrintCountTableName = "GT";
			
			ReportTool.PrintReport(DocumentStyleReportType, reportDataSource, myDBSetting, useDefaultReport, GetBasicReportOption(), reportInfo);

		}
		/// <summary>
		/// Resolves numbers to keys the same way as the BatchPreview overload, then prints those
		/// keys.
		/// </summary>
		public void BatchPrint(string[] docNos, bool useDefaultReport)
		{
			DataTable table = myDBSetting.GetDataTable("SELECT DocKey FROM GT WHERE DocNo IN (SELECT * FROM List2(?))", false, StringHelper.ToList2String(docNos));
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

		/// <summary>
		/// SQL Server implementation of the loaders, the document number lookup and both grid
		/// searches; instances come from Create.
		/// </summary>
		public class GoodsReturnListingReportSQL : GoodsReturnListingReport
		{
			internal GoodsReturnListingReportSQL(DBSetting dbSetting) : base(dbSetting) {}

			/// <summary>
			/// Builds the column list from columnName and adds the criteria WHERE clause, the
			/// purchase agent restriction and the per-user filter. It then fills resultDataTable,
			/// keying it on DocKey, applying the chosen sort and restoring ticked rows when results
			/// are kept.
			/// </summary>
			internal override void DocumentListingBasicSearch(GoodsReturnReportingCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
			{
				bool includeTaxRecord = false;


				// An active creditor type or area filter sets includeTaxRecord, which is passed to
				// the SQL builder.
				if(criteria.CreditorTypeFilter.Type != FilterType.All || criteria.AreaFilter.Type != FilterType.All)
				{
					includeTaxRecord = true;	
				}
				
				string sql = ((InvoicingCommonCommand) GoodsReturnCommand.Create(myDBSetting)).BuildPurchaseSQLFromCommaSeparatedString(columnName, includeTaxRecord);
				SqlConnection con = new SqlConnection(this.myDBSetting.ConnectionString);

				try
				{
					SqlCommand cmd = new SqlCommand();
					cmd.Connection = con;
					
					string whereSql = GetWhereSQL(criteria, cmd);
					// Adding (1=1) when there is no criteria keeps a WHERE in place, so the AND
					// clauses appended below are always valid.
					if(whereSql == string.Empty)
					{
						sql+= " Where (1=1)";
					}
					else
					{
						sql+= string.Format(" WHERE {0}", whereSql); 
					}

					// The where builder and this builder both receive the same cmd, which is why
					// the command exists before the SQL text is complete.
					string purchaseAgentSql = myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(cmd, "GT.PurchaseAgent");
					if (purchaseAgentSql != string.Empty)
					{
						sql += " AND " + purchaseAgentSql;
					}

                    string filteredByUserSql = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "GT");
                    if (filteredByUserSql.Length > 0)
                    {
                        sql += " AND " + filteredByUserSql;
                    }

					cmd.CommandText = sql;
					// Uses the configured search timeout instead of the command default.
					cmd.CommandTimeout = Settings.GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;

					SqlDataAdapter dataAdapter = new SqlDataAdapter(cmd);

					long[] previousSelectionDocKeys = null;

					// If results are not kept, the grid is cleared. If they are kept and a check
					// column is named, the DocKeys of ticked rows are captured before Fill so the
					// ticks can be reapplied afterwards.
					if (!criteria.KeepSearchResult)
					{
						resultDataTable.Clear();
					}
					else if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
					{
						// Builds a filter such as "Check = true" when checkEditColumnName is
						// "Check".
						DataRow[] selectedRows = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));

						previousSelectionDocKeys = new long[selectedRows.Length];
						for (int i = 0; i < selectedRows.Length; i++)
						{
							previousSelectionDocKeys[i] = Convert.ToInt64(selectedRows[i]["DocKey"]);
						}
					}

					con.Open();
					dataAdapter.Fill(resultDataTable);


					// The key is set only once, after the first fill. With DocKey as primary key,
					// later fills update rows with matching keys instead of adding duplicates, and
					// Rows.Find below depends on it.
					if (resultDataTable.PrimaryKey.Length == 0)
					{
						resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };
					}

					// Only the DocNo and Date options change the view sort; any other option
					// leaves the previous DefaultView sort unchanged.
					if (criteria.SortBy == ListingSortByOption.DocNo)
					{
						resultDataTable.DefaultView.Sort = "DocNo";
					}
					else if (criteria.SortBy == ListingSortByOption.Date)
					{
						resultDataTable.DefaultView.Sort = "DocDate";
					}

					if (previousSelectionDocKeys != null)
					{
						foreach (long docKey in previousSelectionDocKeys)
						{
							// Keys whose rows are no longer in the table give null and are
							// skipped.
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
					// The SQL error is passed to the shared handler and then rethrown; the finally
					// block closes the connection on success and on failure.
					DataError.HandleSqlException(e);
					throw;
				}
				finally
				{
					con.Close();
				}
			}

			/// <summary>
			/// Advanced variant of the basic search: the criteria SQL is applied inside a DocKey
			/// subquery, and it does not apply any sort order. Result keeping and tick restoring
			/// work the same way as in the basic search.
			/// </summary>
			internal override void AdvSearch2(GoodsReturnAdvanceCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
			{
				string sql = ((InvoicingCommonCommand) GoodsReturnCommand.Create(myDBSetting)).BuildPurchaseSQLFromCommaSeparatedString(columnName, false);
				SqlConnection con = new SqlConnection(this.myDBSetting.ConnectionString);

				try
				{
					SqlCommand cmd = new SqlCommand();
					cmd.Connection = con;


					string whereSql = criteria.BuildSQL(cmd);
					string purchaseAgentSql = myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(cmd, "GT.PurchaseAgent");
					if (whereSql != string.Empty)
					{
						// The subquery joins GT as A, Creditor, Area and GTDTL as B, so criteria
						// SQL can refer to those aliases. The IN test collapses the extra rows
						// that the detail join produces, giving one outer row per document.
						sql += string.Format(" WHERE GT.docKey in (Select A.DocKey From GT A LEFT OUTER JOIN Creditor ON (A.CreditorCode=Creditor.AccNo) LEFT OUTER JOIN Area ON (Creditor.AreaCode=Area.AreaCode)" +
							"LEFT OUTER JOIN GTDTL B ON (A.DocKey = B.DocKey) WHERE {1})", columnName, whereSql);
					}
					else
					{
						sql += string.Format(" WHERE GT.docKey in (Select A.DocKey From GT A LEFT OUTER JOIN Creditor ON (A.CreditorCode=Creditor.AccNo) LEFT OUTER JOIN Area ON (Creditor.AreaCode=Area.AreaCode)" +
							"LEFT OUTER JOIN GTDTL B ON (A.DocKey = B.DocKey))", columnName);
					}

					// Both branches above leave a WHERE on the outer query, so the agent and user
					// filters can always be appended with AND.
					if (purchaseAgentSql != string.Empty)
					{
						sql += " AND " + purchaseAgentSql;
					}

                    string filteredByUserSql = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "GT");
                    if (filteredByUserSql.Length > 0)
                    {
                        sql += " AND " + filteredByUserSql;
                    }

					cmd.CommandText = sql;
					cmd.CommandTimeout = Settings.GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;

					SqlDataAdapter dataAdapter = new SqlDataAdapter(cmd);

					long[] previousSelectionDocKeys = null;

					if (!criteria.KeepSearchResult)
					{
						resultDataTable.Clear();
					}
					else if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
					{
						DataRow[] selectedRows = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));

						previousSelectionDocKeys = new long[selectedRows.Length];
						for (int i = 0; i < selectedRows.Length; i++)
						{
							previousSelectionDocKeys[i] = Convert.ToInt64(selectedRows[i]["DocKey"]);
						}
					}

					con.Open();
					dataAdapter.Fill(resultDataTable);


					if (resultDataTable.PrimaryKey.Length == 0)
					{
						resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };
					}

					if (previousSelectionDocKeys != null)
					{
						foreach (long docKey in previousSelectionDocKeys)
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
					DataError.HandleSqlException(e);
					throw;
				}
				finally
				{
					con.Close();
				}
			}

			/// <summary>
			/// Looks the number up by key; when the query returns null, an empty string is used in
			/// the confirmation messages.
			/// </summary>
			protected override string GetDocumentNo(long docKey)
			{
				object result = myDBSetting.ExecuteScalar("SELECT DocNo FROM GT WHERE DocKey=?", docKey);
				if (result == null)
				{
					return "";
				}
				return result.ToString();
			}

			/// <summary>
			/// Sample data for the document designer: the first five documents by DocKey, with
			/// detail and sub-detail lines limited to those five and to lines with PrintOut 'T'.
			/// </summary>
			protected override DataSet LoadDesignReportData()
			{
				string sqlScript01 = "SELECT TOP 5 * FROM vGoodsReturn ORDER BY DOCKEY";
				string sqlScript02 = " SELECT A.*, C.SuppCustItemCode as SupplierItemCode, C.Ref, "
					+ " A.Location AS SG_Location, A.ProjNo AS SG_ProjNo, A.DeptNo AS SG_DeptNo, "
			 		+ " A.BatchNo AS SG_BatchNo, A.FromDocNo AS SG_FromDocNo, D.TaxableAmt FROM "
					+ " vGoodsReturnDetail A INNER JOIN vGoodsReturn B "
					+ " ON A.DocKey = B.DocKey Left Outer Join ItemPrice C "
					+ " ON (B.CreditorCode = C.AccNo AND A.ItemCode = C.ItemCode AND A.UOM = C.UOM) "
					+ " Left Outer Join GTDTL D ON A.DtlKey = D.DtlKey WHERE (A.DocKey"
					+ " In (SELECT TOP 5 DocKey FROM vGoodsReturn ORDER BY DOCKEY)) And A.PrintOut = 'T' ORDER BY A.DocKey, A.Seq";
                string sqlScript03 = " SELECT A.* FROM vGoodsReturnSubDetail A "
                    + " WHERE (A.DocKey In (SELECT TOP 5 DocKey FROM vGoodsReturn ORDER BY DOCKEY)) And A.PrintOut = 'T' ORDER BY A.DocKey, A.Seq";
				

				DataSet dataSet = new DataSet();
                // The names Master, Detail and PackageDetail, in this order, give the positions
                // and names that PreparingReportDataSet relies on.
                myDBSetting.LoadDataSet(dataSet, "Master", sqlScript01, false);	// index 0
				myDBSetting.LoadDataSet(dataSet, "Detail", sqlScript02, false);	// index 1
                myDBSetting.LoadDataSet(dataSet, "PackageDetail", sqlScript03, false);	// index 2
				return dataSet;
			}
			protected override DataSet LoadReportData(long docKey)
			{
				string sqlScript01 = "SELECT * FROM vGoodsReturn WHERE DocKey=@DocKey";
				string sqlScript02 =" SELECT A.*, C.SuppCustItemCode as SupplierItemCode, C.Ref, "
					+ " A.Location AS SG_Location, A.ProjNo AS SG_ProjNo, A.DeptNo AS SG_DeptNo, "
					+ " A.BatchNo AS SG_BatchNo, A.FromDocNo AS SG_FromDocNo, D.TaxableAmt FROM "
					+ " vGoodsReturnDetail A INNER JOIN vGoodsReturn B "
					+ " ON A.DocKey = B.DocKey Left Outer Join ItemPrice C "
					+ " ON (B.CreditorCode = C.AccNo AND A.ItemCode = C.ItemCode AND A.UOM = C.UOM) "
					+ " Left Outer Join GTDTL D ON A.DtlKey = D.DtlKey WHERE (A.DocKey = @DocKey) And A.PrintOut = 'T' ORDER BY A.Seq";
				string sqlScript03 = "SELECT A.* FROM vGoodsReturnSubDetail A WHERE (A.DocKey = @DocKey) And A.PrintOut = 'T' ORDER BY A.Seq";
				
				DataSet dataSet = new DataSet();
                // Each call gets its own SqlParameter, because one SqlParameter cannot sit in two
                // commands' parameter collections at once.
                myDBSetting.LoadDataSet(dataSet, "Master", sqlScript01, false, new SqlParameter("@DocKey", docKey));	// index 0
                myDBSetting.LoadDataSet(dataSet, "Detail", sqlScript02, false, new SqlParameter("@DocKey", docKey));	// index 1
				myDBSetting.LoadDataSet(dataSet, "PackageDetail", sqlScript03, false, new SqlParameter("@DocKey", docKey));	// index 2
				return dataSet;
			}

			/// <summary>
			/// Sample data for the listing designer: up to 100 documents. The master query has no
			/// ORDER BY, so which documents are returned is left to the server.
			/// </summary>
			protected override DataSet LoadDocumentListingReportDesignerData()
			{
				string sqlScript01 = "SELECT TOP 100 * {0} {1} FROM vGoodsReturn ";

				string sqlScript02 = " SELECT A.*, C.SuppCustItemCode as SupplierItemCode, C.Ref "
					+ " FROM "
					+ " vGoodsReturnDetail A INNER JOIN vGoodsReturn B "
					+ " ON A.DocKey = B.DocKey Left Outer Join ItemPrice C "
					+ " ON (B.CreditorCode = C.AccNo AND A.ItemCode = C.ItemCode AND A.UOM = C.UOM) "
					+ " WHERE A.DocKey"
					+ " IN (SELECT TOP 100 DocKey FROM vGoodsReturn) And A.PrintOut = 'T' ORDER BY A.DocKey, A.Seq";

				string sqlScript03 = "SELECT * FROM vGoodsReturnSubDetail WHERE DocKey IN (SELECT TOP 100 DocKey FROM vGoodsReturn) AND PrintOut = 'T' ORDER BY DocKey, Seq";



				//SortBy
				string sortingConstant = ",convert(nvarchar(10),vGoodsReturn.DocDate,112) AS SortID ";
				// The designer always groups by creditor code and sorts by date, so sample master
				// rows carry SortID and GroupID columns for the listing relations.
				string groupConstant = ",vGoodsReturn.CreditorCode AS GroupID, 'Creditor Code' AS GroupIDName, vGoodsReturn.CreditorCode AS GroupIDDisplay, vGoodsReturn.CreditorName AS GroupIDDescription ";
				
				sqlScript01 = string.Format(sqlScript01, sortingConstant, groupConstant);

				DataSet dataSet = new DataSet();
				myDBSetting.LoadDataSet(dataSet, "Master", sqlScript01, false);
				myDBSetting.LoadDataSet(dataSet, "Detail", sqlScript02, false);
				myDBSetting.LoadDataSet(dataSet, "PackageDetail", sqlScript03, false);
				return dataSet;
			}

			protected override DataSet LoadDocumentListingReportData(long[] docKeys, GoodsReturnReportingCriteria criteria)
			{
				string sqlScript01 = "SELECT * {0} {1} FROM vGoodsReturn WHERE DocKey IN (SELECT * FROM LIST(@DocKeyList))";
				string sqlScript02 = " SELECT A.*, C.SuppCustItemCode as SupplierItemCode, C.Ref, "
					+ " A.Location AS SG_Location, A.ProjNo AS SG_ProjNo, A.DeptNo AS SG_DeptNo, "
			 		+ " A.BatchNo AS SG_BatchNo, A.FromDocNo AS SG_FromDocNo "
					+ " FROM "
					+ " vGoodsReturnDetail A INNER JOIN vGoodsReturn B "
					+ " ON A.DocKey = B.DocKey Left Outer Join ItemPrice C "
					+ " ON (B.CreditorCode = C.AccNo AND A.ItemCode = C.ItemCode AND A.UOM = C.UOM) "
					+ " WHERE A.DocKey"
					+ " IN (SELECT * FROM LIST(@DocKeyList)) And A.PrintOut = 'T' ORDER BY A.DocKey, A.Seq";
				string sqlScript03 = "SELECT * FROM vGoodsReturnSubDetail WHERE DocKey IN (SELECT * FROM LIST(@DocKeyList)) AND PrintOut = 'T' ORDER BY Seq";

				#region Criteria Related
				// With null criteria, or an option not matched below, both fragments stay empty
				// and Master gets no SortID or GroupID columns.
				string sortingConstant = "";
				string groupConstant = "";
				if (criteria != null)
				{
					//SortBy

					if (criteria.SortBy == ListingSortByOption.DocNo)
					{
						sortingConstant = ",vGoodsReturn.DocNo AS SortID";
					}
					else if (criteria.SortBy == ListingSortByOption.Date)
					{
						// Style 112 gives yyyymmdd text, so sorting SortID as a string follows
						// date order.
						sortingConstant = ",convert(nvarchar(10),vGoodsReturn.DocDate,112) AS SortID ";
					}


					//GroupBy
					if (criteria.GroupBy == ListingGroupByOption.None)
					{
						// Empty literals give every row the same group, so the listing is
						// effectively one group.
						groupConstant = ",'' AS GroupID, '' AS GroupIDName, '' AS GroupIDDisplay, '' AS GroupIDDescription ";
					}
					else if (criteria.GroupBy == ListingGroupByOption.CreditorCode)
					{
						groupConstant = ",vGoodsReturn.CreditorCode AS GroupID, 'Creditor Code' AS GroupIDName, vGoodsReturn.CreditorCode AS GroupIDDisplay, vGoodsReturn.CreditorName AS GroupIDDescription ";
					}
					else if (criteria.GroupBy == ListingGroupByOption.CreditorType)
					{
						groupConstant = ",vGoodsReturn.CreditorType AS GroupID, 'Creditor Type' AS GroupIDName, vGoodsReturn.CreditorType AS GroupIDDisplay, vGoodsReturn.CreditorTypeDescription AS GroupIDDescription ";
					}
					else if (criteria.GroupBy == ListingGroupByOption.Agent)
					{
						groupConstant = ",vGoodsReturn.PurchaseAgent AS GroupID, 'Purchase Agent' AS GroupIDName, vGoodsReturn.PurchaseAgent AS GroupIDDisplay, vGoodsReturn.PurchaseAgentDescription AS GroupIDDescription ";
					}
					else if (criteria.GroupBy == ListingGroupByOption.Currency)
					{
						groupConstant = ",vGoodsReturn.CurrencyCode AS GroupID, 'Currency Code' AS GroupIDName, vGoodsReturn.CurrencyCode AS GroupIDDisplay, vGoodsReturn.CurrencyWord AS GroupIDDescription ";
					}
					else if (criteria.GroupBy == ListingGroupByOption.Area)
					{
						groupConstant = ",vGoodsReturn.CreditorAreaCode AS GroupID, 'Area Code' AS GroupIDName, vGoodsReturn.CreditorAreaCode AS GroupIDDisplay, vGoodsReturn.CreditorAreaDescription AS GroupIDDescription ";
					}
					else if (criteria.GroupBy == ListingGroupByOption.PurchaseLocation)
					{
						// The location itself also serves as the description, since no separate
						// description column is selected.
						groupConstant = ",vGoodsReturn.PurchaseLocation AS GroupID, 'Purchase Location' AS GroupIDName, vGoodsReturn.PurchaseLocation AS GroupIDDisplay, vGoodsReturn.PurchaseLocation AS GroupIDDescription ";
					}
					else if (criteria.GroupBy == ListingGroupByOption.Date)
					{
						// GroupID uses style 23 (yyyy-mm-dd) with dashes turned into slashes,
						// which still sorts by date. GroupIDDisplay uses style 103 (dd/mm/yyyy)
						// with the slashes removed.
						groupConstant = ",replace(convert(nvarchar(10),vGoodsReturn.DocDate,23),'-','/') AS GroupID, 'Date' AS GroupIDName, replace(convert(nvarchar(10),vGoodsReturn.DocDate,103) , '/', '') AS GroupIDDisplay, 'Group By ' + convert(nvarchar(10),vGoodsReturn.DocDate,103) As GroupIDDescription ";
					}
					else if (criteria.GroupBy == ListingGroupByOption.Month)
					{
						// Truncating style 112 to six characters gives yyyymm, which groups by
						// month; the display shows the month name followed by the year.
						groupConstant = ",convert(nvarchar(6),vGoodsReturn.DocDate,112) AS GroupID, 'Month' AS GroupIDName, DateName(mm,vGoodsReturn.DocDate) + ' '+ cast(year(vGoodsReturn.DocDate) as varchar(4)) AS GroupIDDisplay, 'Group By ' + DateName(mm,vGoodsReturn.DocDate) + ' '+ cast(year(vGoodsReturn.DocDate) as varchar(4)) AS GroupIDDescription ";
					}
					else if (criteria.GroupBy == ListingGroupByOption.Year)
					{
						// Four characters of style 112 give the year alone.
						groupConstant = ",convert(nvarchar(4),vGoodsReturn.DocDate,112) AS GroupID, 'Year' AS GroupIDName, convert(nvarchar(4),vGoodsReturn.DocDate,112) AS GroupIDDisplay, 'Group By ' + convert(nvarchar(4),vGoodsReturn.DocDate,112) AS GroupIDDescription ";
					}
				}

				sqlScript01 = string.Format(sqlScript01, sortingConstant, groupConstant);
				#endregion

				string docKeyList = StringHelper.IListToCommaString(docKeys);

				DataSet dataSet = new DataSet();
                myDBSetting.LoadDataSet(dataSet, "Master", sqlScript01, false, new SqlParameter("@DocKeyList", docKeyList));	// index 0
                myDBSetting.LoadDataSet(dataSet, "Detail", sqlScript02, false, new SqlParameter("@DocKeyList", docKeyList));	// index 1
				myDBSetting.LoadDataSet(dataSet, "PackageDetail", sqlScript03, false, new SqlParameter("@DocKeyList", docKeyList));	// index 2
				return dataSet;
			}

			/// <summary>
			/// Combines the search criteria SQL with a cancelled-status filter; the option All adds
			/// nothing. For example, an empty search with Cancelled returns " GT.Cancelled = 'T' ",
			/// while an empty search with All returns an empty string, which the caller replaces
			/// with (1=1).
			/// </summary>
			protected string GetWhereSQL(GoodsReturnReportingCriteria reportingCriteria, SqlCommand cmd)
			{
				string result = "";

				// use search criteria here
				string search = reportingCriteria.GetSearchCriteria().BuildSQL(cmd);

				if (search.Length > 0)
				{
					result = search;
				}

				if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.Cancelled)
				{
					if (result.Length > 0)
					{
						result += " And GT.Cancelled = 'T' ";

					}
					else
					{
						result = " GT.Cancelled = 'T' ";
					}
				}
				else if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.UnCancelled)
				{
					if (result.Length > 0)
					{
						result += " And GT.Cancelled = 'F' ";

					}
					else
					{
						result = " GT.Cancelled = 'F' ";
					}
				}

				return result;
			}
		}
	}
}
