/*
 * Builds the purchase order detail listing report and fills the search grids that pick which
 * detail lines go into it. A caller first runs DetailListingBasicSearch or
 * DetailListingAdvanceSearch to fill the "Master" (and for advance search "Detail") tables of a
 * dataset, then passes the chosen detail keys to PrintDetailListingReport or
 * PreviewDetailListingReport. Those two methods reuse a cached report data source unless the key
 * list or one of five report options has changed. On a rebuild, the SQL subclass loads rows
 * through a query that adds SortID and GroupID columns, and PreparingDetailListingReportDataSet
 * wraps those rows with a one-row "Report Option" table for the report engine.
 */
using System;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseOrder
{
	/// <summary>
	/// Base report command; the SQL subclass made by Create supplies the data loading and search
	/// logic, while print, preview and data set shaping live here.
	/// </summary>
	public class PurchaseOrderDetailListingReport : PurchaseOrderCommand
	{
		#region Report Style Constant

		/// <summary>
		/// Passed both as the report style to the report tool and as the data name of the built
		/// report dataset, so the two stay matched.
		/// </summary>
		public const string DetailListingReportStyle = "Purchase Order Detail Listing";

		#endregion
		
		/// <summary>
		/// These old* fields cache the inputs of the last data source build; Print and Preview
		/// compare the next request against them and reuse oldDataSource when all six match.
		/// </summary>
		protected DetailListingGroupByOption oldGroupBy;
		protected DetailListingSortByOption oldSortBy;
		protected bool oldShowCriteria;
		protected bool oldIncItemPackageDetail;
		protected bool oldExcItemPackageMaster;
		/// <summary>
		/// Starts as a bare object, not a dataset; it is replaced by the first build, which the
		/// initial empty key list and default options normally force.
		/// </summary>
		protected object oldDataSource = new object();
		protected string oldDtlKeyList = "";

		/// <summary>
		/// Internal so that instances come from Create, which picks the server-specific subclass.
		/// </summary>
		internal PurchaseOrderDetailListingReport(DBSetting dbSetting) : base(dbSetting) { } 
		
		/// <summary>
		/// Factory returning the SQL subclass when the server type is SQL; for any other type it
		/// calls the setting's not-supported exception helper, and r is null if that call returns.
		/// </summary>
		public static PurchaseOrderDetailListingReport Create(DBSetting dbSetting)
		{
			PurchaseOrderDetailListingReport r=null;

			if (dbSetting.ServerType == DBServerType.SQL)
			{
				r = new PurchaseOrderDetailListingReportSQL(dbSetting);
			}
			else
				dbSetting.ThrowServerTypeNotSupportedException();
			return r;
		}
		
		/// <summary>
		/// Base version returns null; the SQL subclass overrides it to query the rows for the given
		/// detail keys.
		/// </summary>
		protected virtual System.Data.DataSet LoadDetailListingReportData(string dtlKeys, PurchaseOrderDetailReportingCriteria criteria)
		{
			return null;
		}
		
		/// <summary>
		/// Base version returns null; the SQL subclass overrides it with a small sample for the
		/// report designer.
		/// </summary>
		protected virtual System.Data.DataSet LoadDetailListingReportDesignerData()
		{
			return null;
		}
		
		/// <summary>
		/// Empty in the base class; the SQL subclass fills newDS's "Master" table from the basic
		/// criteria.
		/// </summary>
		public virtual void DetailListingBasicSearch(PurchaseOrderDetailReportingCriteria criteria, string columnName, System.Data.DataSet newDS, string chkEditColumnName)
		{
		}
		
		/// <summary>
		/// Empty in the base class; the SQL subclass fills newDS's "Master" and "Detail" tables
		/// from the advance criteria.
		/// </summary>
		public virtual void DetailListingAdvanceSearch(PurchaseOrderAdvanceCriteria criteria, System.Data.DataSet newDS, PurchaseOrderReportTypeOption reportTypeOption, string checkEditColumnName)
		{
		}

		/// <summary>
		/// Rebuilds the report data only when needed, then hands the cached data source to the
		/// report tool for printing.
		/// </summary>
		public void PrintDetailListingReport(string dtlKeys, PurchaseOrderDetailReportingCriteria criteria, bool isDefaultReport)
		{
			// A rebuild happens when the key list differs (case-sensitive compare) or any of
			// group, sort, show-criteria and the two item package options differ; changes to other
			// criteria fields, such as the filters or cancelled option, do not trigger a reload by
			// themselves.
			if (string.Compare(oldDtlKeyList, dtlKeys, false) != 0 || oldGroupBy != criteria.GroupBy || oldSortBy != criteria.SortBy || oldShowCriteria != criteria.IsShowCriteria || oldIncItemPackageDetail != criteria.IncludeItemPackageDetail || oldExcItemPackageMaster != criteria.ExcludeItemPackageMaster)
			{
				this.oldDataSource = GetDetailListingReportDataSource(dtlKeys, criteria);
				this.oldDtlKeyList = dtlKeys;
				this.oldGroupBy = criteria.GroupBy;
				this.oldSortBy = criteria.SortBy;
				this.oldShowCriteria = criteria.IsShowCriteria;
				this.oldIncItemPackageDetail = criteria.IncludeItemPackageDetail;
				this.oldExcItemPackageMaster = criteria.ExcludeItemPackageMaster;
			}

            // The two string codes are passed alongside the localized title and the criteria's
            // readable text into the report info used for printing and exporting.
            Report.ReportInfo reportInfo = new Report.ReportInfo(CYDETOR.Localization.Localizer.GetString(PurchaseOrderString.PurchaseOrderDetailListing), "INV_PURCHASE_PO_DTLLIST_REPORT_PRINT", "INV_PURCHASE_PO_DTLLIST_REPORT_EXPORT", criteria.ReadableText);
            Report.ReportTool.PrintReport(PurchaseOrderDetailListingReport.DetailListingReportStyle, oldDataSource, myDBSetting, isDefaultReport, base.ReportOption, reportInfo);
		}

        /// <summary>
        /// Same caching rule as PrintDetailListingReport, then previews instead of printing.
        /// </summary>
        public void PreviewDetailListingReport(string dtlKeys, PurchaseOrderDetailReportingCriteria criteria, bool isDefaultReport)
		{
			if (string.Compare(oldDtlKeyList, dtlKeys, false) != 0 || oldGroupBy != criteria.GroupBy || oldSortBy != criteria.SortBy || oldShowCriteria != criteria.IsShowCriteria || oldIncItemPackageDetail != criteria.IncludeItemPackageDetail || oldExcItemPackageMaster != criteria.ExcludeItemPackageMaster)
			{
				this.oldDataSource = GetDetailListingReportDataSource(dtlKeys, criteria);
				this.oldDtlKeyList = dtlKeys;
				this.oldGroupBy = criteria.GroupBy;
				this.oldSortBy = criteria.SortBy;
				this.oldShowCriteria = criteria.IsShowCriteria;
				this.oldIncItemPackageDetail = criteria.IncludeItemPackageDetail;
				this.oldExcItemPackageMaster = criteria.ExcludeItemPackageMaster;
			}

			CYDETOR.TelroNex.Report.ReportInfo reportInfo = new Report.ReportInfo(CYDETOR.Localization.Localizer.GetString(PurchaseOrderString.PurchaseOrderDetailListing), "INV_PURCHASE_PO_DTLLIST_REPORT_PRINT", "INV_PURCHASE_PO_DTLLIST_REPORT_EXPORT", criteria.ReadableText);
			CYDETOR.TelroNex.Report.ReportTool.PreviewReport(PurchaseOrderDetailListingReport.DetailListingReportStyle, oldDataSource, myDBSetting, isDefaultReport, false, base.ReportOption, reportInfo);
		}

		/// <summary>
		/// Combines the loaded rows with a report option row so the layout can show criteria,
		/// grouping, sorting, date range and filter summaries.
		/// </summary>
		private CYDETOR.TelroNex.Report.DocumentReportDataSet PreparingDetailListingReportDataSet(System.Data.DataSet dsReportData, PurchaseOrderDetailReportingCriteria criteria, string dataName)
		{
            CYDETOR.TelroNex.Report.DocumentReportDataSet ds = new CYDETOR.TelroNex.Report.DocumentReportDataSet(myDBSetting, dataName, "Purchase Order Master");

			// The first table is removed from its source dataset before being added, because an
			// ADO.NET DataTable can belong to only one DataSet at a time and Add would throw
			// otherwise.
			System.Data.DataTable dt = dsReportData.Tables[0];
			dsReportData.Tables.Remove(dt);
            ds.Tables.Add(dt);

			// One-row table that carries the printed criteria summary; the layout reads these
			// columns by name, so renaming one changes what the report can bind to.
			System.Data.DataTable dt2 = new System.Data.DataTable("Report Option");
			dt2.Columns.Add("Criteria", typeof(string));
			dt2.Columns.Add("ShowCriteria", typeof(string));
			dt2.Columns.Add("GroupBy", typeof(string));
			dt2.Columns.Add("SortBy", typeof(string));
			dt2.Columns.Add("FromDate", typeof(System.DateTime));
			dt2.Columns.Add("ToDate", typeof(System.DateTime));
			dt2.Columns.Add("DocumentFilterTypeString", typeof(string));
			dt2.Columns.Add("CreditorFilterTypeString", typeof(string));
			dt2.Columns.Add("CreditorTypeFilterTypeString", typeof(string));
			dt2.Columns.Add("PurchaseAgentFilterTypeString", typeof(string));
			dt2.Columns.Add("CurrencyFilterTypeString", typeof(string));
			dt2.Columns.Add("AreaFilterTypeString", typeof(string));
			dt2.Columns.Add("PurchaseLocationFilterTypeString", typeof(string));
			dt2.Columns.Add("CancelledStatus", typeof(string));

			// The designer path passes null, so a default criteria object supplies every value
			// below.
			if (criteria == null)
			{
				criteria = new PurchaseOrderDetailReportingCriteria();

			}

			System.Data.DataRow dr = dt2.NewRow();
			dr["Criteria"] = criteria.ReadableText;
			// Stored as the text "Yes" or "No", not as a boolean.
			dr["ShowCriteria"] = (criteria.IsShowCriteria ? "Yes" : "No");
			dr["GroupBy"] = criteria.GroupBy;
			dr["SortBy"] = criteria.SortBy;

			// Only a range date filter carries bounds; any other type prints as the widest span,
			// DateTime.MinValue to DateTime.MaxValue.
			if (criteria.DateFilter.Type == CYDETOR.TelroNex.SearchFilter.FilterType.Range)
			{
				// A missing or blank start bound is shown as DateTime.MinValue; otherwise the
				// value is cast to DateTime, which throws if it holds another type.
				if (criteria.DateFilter.From == null || criteria.DateFilter.From.ToString().Length == 0)
				{
					dr["FromDate"] = System.DateTime.MinValue;
				}
				else
				{
					dr["FromDate"] = (System.DateTime) criteria.DateFilter.From;
				}

				// A missing or blank end bound becomes DateTime.MaxValue, so an open-ended range
				// prints as running to the latest possible date.
				if (criteria.DateFilter.To == null || criteria.DateFilter.To.ToString().Length == 0)
				{
					dr["ToDate"] = System.DateTime.MaxValue;
				}
				else
				{
					dr["ToDate"] = (System.DateTime) criteria.DateFilter.To;
				}
			}
			else
			{
				// Non-range filters get the full span so FromDate and ToDate are never empty in
				// the option row.
				dr["FromDate"] = System.DateTime.MinValue;
				dr["ToDate"] = System.DateTime.MaxValue;
			}
			
			// Each filter describes itself through ToFilterTypeString for display only; these
			// strings do not change which rows were loaded.
			dr["DocumentFilterTypeString"] = criteria.DocumentFilter.ToFilterTypeString();
			dr["CreditorFilterTypeString"] = criteria.CreditorFilter.ToFilterTypeString();
			dr["CreditorTypeFilterTypeString"] = criteria.CreditorTypeFilter.ToFilterTypeString();
			dr["PurchaseAgentFilterTypeString"] = criteria.AgentFilter.ToFilterTypeString();
			dr["CurrencyFilterTypeString"] = criteria.CurrencyFilter.ToFilterTypeString();
			dr["AreaFilterTypeString"] = criteria.AreaFilter.ToFilterTypeString();
			dr["PurchaseLocationFilterTypeString"] = criteria.PurchaseLocationFilter.ToFilterTypeString();
			
			// Maps the cancelled option to a label; any value other than All or Cancelled falls
			// through to "Show Uncancelled".
			if (criteria.IsPrintCancelled == CYDETOR.TelroNex.SearchFilter.CancelledDocumentOption.All)
			{
				dr["CancelledStatus"] = "Show All";
			}
			else if (criteria.IsPrintCancelled == CYDETOR.TelroNex.SearchFilter.CancelledDocumentOption.Cancelled)
			{
				dr["CancelledStatus"] = "Show Cancelled";
			}
			else
			{
				dr["CancelledStatus"] = "Show Uncancelled";
			}
			
			dt2.Rows.Add(dr);
			ds.Tables.Add(dt2);

			// Called after both tables are added so the dataset also has the default tables it
			// provides.
			ds.AddDefaultTables();
			return ds;
		}

		/// <summary>
		/// Loads rows for the given detail keys and wraps them into the report dataset; this is the
		/// value cached in oldDataSource.
		/// </summary>
		public object GetDetailListingReportDataSource(string dtlKeys, PurchaseOrderDetailReportingCriteria criteria)
		{
			System.Data.DataSet dtRpt = LoadDetailListingReportData(dtlKeys, criteria);
			return PreparingDetailListingReportDataSet(dtRpt, criteria, PurchaseOrderDetailListingReport.DetailListingReportStyle);
		}

		/// <summary>
		/// Uses the sample loader and null criteria, so the designer sees default option values.
		/// </summary>
		public object GetDetailListingReportDesignerDataSource()
		{
			System.Data.DataSet dtRpt = LoadDetailListingReportDesignerData();
			return PreparingDetailListingReportDataSet(dtRpt, null, PurchaseOrderDetailListingReport.DetailListingReportStyle);
		}

		#region PurchaseOrderDetailListingReportSQL
		
		/// <summary>
		/// SQL Server implementation: builds T-SQL for report loading, basic and advance search,
		/// and for the detail subquery used when item package lines are included.
		/// </summary>
		public class PurchaseOrderDetailListingReportSQL : PurchaseOrderDetailListingReport
		{
			internal PurchaseOrderDetailListingReportSQL(DBSetting dbSetting) : base(dbSetting){}
			
			protected override System.Data.DataSet LoadDetailListingReportData(string dtlKeys, PurchaseOrderDetailReportingCriteria criteria)
			{
				string strSQL, newColumns, newGroupBy;
				strSQL = "";

				// With package detail included, the detail side is a derived table from
				// CreateViewPurchaseOrderDetailSqlString instead of the vPurchaseOrderDetail view;
				// inside that subquery A is PODTL, while the outer A is vPurchaseOrder.
				if (criteria.IncludeItemPackageDetail)
				{
					string detailString = CreateViewPurchaseOrderDetailSqlString();

					if (criteria.ExcludeItemPackageMaster)
					{
						// Appending WHERE to the detail subquery keeps only detail lines whose
						// PackageDocKey is null; the subquery string ends with a join and has no
						// WHERE of its own, so this is the only filter inside it.
						strSQL = "Select A.*, B.* {0} {1} From vPurchaseOrder A Inner Join (" + detailString + " WHERE A.PackageDocKey IS NULL) B On (A.DocKey = B.DocKey) Where B.DtlKey In (SELECT * FROM LIST(@DtlKeyList))";
					}
					else
					{
						// Only this branch adds ORDER BY B.DtlKey; the other two leave row order
						// to the server.
						strSQL = "Select A.*, B.* {0} {1} From vPurchaseOrder A Inner Join (" + detailString + ") B On (A.DocKey = B.DocKey) Where B.DtlKey In (SELECT * FROM LIST(@DtlKeyList)) ORDER BY B.DtlKey";
					}
				}
				else
				{
					// Without package detail, the plain detail view is joined directly.
					strSQL = "Select A.*, B.* {0} {1} From vPurchaseOrder A Inner Join vPurchaseOrderDetail B On (A.DocKey = B.DocKey) Where B.DtlKey In (SELECT * FROM LIST(@DtlKeyList))";
				}
				
				newColumns = "";
				newGroupBy = "";

				// SortID gives the layout one column to sort on; if SortBy matches none of these
				// options, newColumns stays empty and no SortID column is selected.
				if (criteria.SortBy == DetailListingSortByOption.DocumentNo)
				{
					newColumns = ",A.DocNo AS SortID";
				}
				else if (criteria.SortBy == DetailListingSortByOption.Date)
				{
					// Style 112 gives yyyymmdd text, which sorts in date order as a string.
					newColumns = ",convert(nvarchar(10),A.DocDate,112) AS SortID ";
				}
				else if (criteria.SortBy == DetailListingSortByOption.CreditorCode)
				{
					newColumns = ",A.CreditorCode AS SortID";
				}
				else if (criteria.SortBy == DetailListingSortByOption.CreditorName)
				{
					newColumns = ",A.CreditorName AS SortID";
				}
				else if (criteria.SortBy == DetailListingSortByOption.CreditorType)
				{
					newColumns = ",A.CreditorType AS SortID";
				}
				else if (criteria.SortBy == DetailListingSortByOption.Agent)
				{
					newColumns = ",A.PurchaseAgent AS SortID";
				}
				else if (criteria.SortBy == DetailListingSortByOption.Area)
				{
					newColumns = ",A.CreditorAreaCode AS SortID";
				}
				else if (criteria.SortBy == DetailListingSortByOption.ItemCode)
				{
					newColumns = ",B.ItemCode AS SortID";
				}
				else if (criteria.SortBy == DetailListingSortByOption.ItemGroup)
				{
					newColumns = ",B.ItemGroup AS SortID";
				}
				else if (criteria.SortBy == DetailListingSortByOption.ItemType)
				{
					newColumns = ",B.ItemType AS SortID";
				}
				else if (criteria.SortBy == DetailListingSortByOption.Location)
				{
					newColumns = ",B.Location AS SortID";
				}
				else if (criteria.SortBy == DetailListingSortByOption.ProjectNo)
				{
					newColumns = ",B.ProjNo AS SortID";
				}
				else if (criteria.SortBy == DetailListingSortByOption.DepartmentNo)
				{
					newColumns = ",B.DeptNo AS SortID";
				}


				// Each option supplies GroupID (the grouping value), GroupIDName (a label),
				// GroupIDDisplay and GroupIDDescription, so the layout can group on fixed column
				// names whatever was chosen.
				if (criteria.GroupBy == DetailListingGroupByOption.CreditorCode)
				{
					newGroupBy = ",A.CreditorCode AS GroupID, 'Creditor Code' AS GroupIDName, A.CreditorCode AS GroupIDDisplay, A.CreditorName AS GroupIDDescription ";
				}
				else if (criteria.GroupBy == DetailListingGroupByOption.CreditorType)
				{
					newGroupBy = ",A.CreditorType AS GroupID, 'Creditor Type' AS GroupIDName, A.CreditorType AS GroupIDDisplay, A.CreditorTypeDescription AS GroupIDDescription ";
				}
				else if (criteria.GroupBy == DetailListingGroupByOption.Agent)
				{
					newGroupBy = ",A.PurchaseAgent AS GroupID, 'Purchase Agent' AS GroupIDName, A.PurchaseAgent AS GroupIDDisplay, A.PurchaseAgentDescription AS GroupIDDescription ";
				}
				else if (criteria.GroupBy == DetailListingGroupByOption.Currency)
				{
					newGroupBy = ",A.CurrencyCode AS GroupID, 'Currency Code' AS GroupIDName, A.CurrencyCode AS GroupIDDisplay, A.CurrencyWord AS GroupIDDescription ";
				}
				else if (criteria.GroupBy == DetailListingGroupByOption.Area)
				{
					newGroupBy = ",A.CreditorAreaCode AS GroupID, 'Area Code' AS GroupIDName, A.CreditorAreaCode AS GroupIDDisplay, A.CreditorAreaDescription AS GroupIDDescription ";
				}
				else if (criteria.GroupBy == DetailListingGroupByOption.Date)
				{
					// GroupID uses style 23 (yyyy-mm-dd) with dashes turned into slashes, giving
					// yyyy/mm/dd; GroupIDDisplay uses style 103 (dd/mm/yyyy) with slashes removed,
					// giving ddmmyyyy.
					newGroupBy = ",replace(convert(nvarchar(10),A.DocDate,23),'-','/') AS GroupID, 'Date' AS GroupIDName, replace(convert(nvarchar(10),A.DocDate,103) , '/', '') AS GroupIDDisplay, 'Group By ' + convert(nvarchar(10),A.DocDate,103) As GroupIDDescription ";
				}
				else if (criteria.GroupBy == DetailListingGroupByOption.Month)
				{
					// Cutting style 112 to six characters keeps yyyymm, so every day in one month
					// shares a GroupID; the display joins the month name and the four-digit year.
					newGroupBy = ",convert(nvarchar(6),A.DocDate,112) AS GroupID, 'Month' AS GroupIDName, DateName(mm,A.DocDate) + ' '+ cast(year(A.DocDate) as varchar(4)) AS GroupIDDisplay, 'Group By ' + DateName(mm,A.DocDate) + ' '+ cast(year(A.DocDate) as varchar(4)) AS GroupIDDescription ";
				}
				else if (criteria.GroupBy == DetailListingGroupByOption.Year)
				{
					// Four characters of style 112 keep only yyyy.
					newGroupBy = ",convert(nvarchar(4),A.DocDate,112) AS GroupID, 'Year' AS GroupIDName, convert(nvarchar(4),A.DocDate,112) AS GroupIDDisplay, 'Group By ' + convert(nvarchar(4),A.DocDate,112) AS GroupIDDescription ";
				}
				else if (criteria.GroupBy == DetailListingGroupByOption.ItemCode)
				{
					newGroupBy = ",B.ItemCode AS GroupID, 'Item Code' AS GroupIDName, B.ItemCode AS GroupIDDisplay, B.ItemDescription AS GroupIDDescription ";
				}
				else if (criteria.GroupBy == DetailListingGroupByOption.ItemGroup)
				{
					newGroupBy = ",B.ItemGroup AS GroupID, 'Item Group' AS GroupIDName, B.ItemGroup AS GroupIDDisplay, B.ItemGroupDescription AS GroupIDDescription ";
				}
				else if (criteria.GroupBy == DetailListingGroupByOption.ItemType)
				{
					newGroupBy = ",B.ItemType AS GroupID, 'Item Type' AS GroupIDName, B.ItemType AS GroupIDDisplay, B.ItemTypeDescription AS GroupIDDescription ";
				}
				else if (criteria.GroupBy == DetailListingGroupByOption.Location)
				{
					newGroupBy = ",B.Location AS GroupID, 'Location' AS GroupIDName, B.Location AS GroupIDDisplay, B.LocationDescription AS GroupIDDescription ";
				}
				else if (criteria.GroupBy == DetailListingGroupByOption.ProjectNo)
				{
					newGroupBy = ",B.ProjNo AS GroupID, 'Project No' AS GroupIDName, B.ProjNo AS GroupIDDisplay, B.ProjectDescription AS GroupIDDescription ";
				}
				else if (criteria.GroupBy == DetailListingGroupByOption.DepartmentNo)
				{
					newGroupBy = ",B.DeptNo AS GroupID, 'Department No' AS GroupIDName, B.DeptNo AS GroupIDDisplay, B.DeptDescription AS GroupIDDescription ";
				}
				else if (criteria.GroupBy == DetailListingGroupByOption.TaxType)
				{
					newGroupBy = ",B.TaxType AS GroupID, 'Tax Code' AS GroupIDName, B.TaxType AS GroupIDDisplay, B.TaxTypeDescription AS GroupIDDescription ";
				}
				else
				{
					// No grouping still selects the four columns as empty strings so the layout
					// always finds them.
					newGroupBy = ",'' AS GroupID, '' AS GroupIDName, '' AS GroupIDDisplay, '' AS GroupIDDescription ";
				}
				
				
				// The sort text fills {0} and the group text fills {1}; the rest of the SQL must
				// contain no other braces or Format would fail.
				strSQL = string.Format(strSQL, newColumns, newGroupBy);
				
				System.Data.DataSet dsReport = new System.Data.DataSet();

				// The whole key list is sent as the single @DtlKeyList parameter and expanded on
				// the server by LIST in the IN clause.
				myDBSetting.LoadDataSet(dsReport, "Master", strSQL, false, new System.Data.SqlClient.SqlParameter("@DtlKeyList", dtlKeys));
				return dsReport;
			}
			
			/// <summary>
			/// Sample data for the report designer, shaped like LoadDetailListingReportData with a
			/// fixed date SortID and creditor code grouping.
			/// </summary>
			protected override System.Data.DataSet LoadDetailListingReportDesignerData()
			{
				string strSQL, newColumns, newGroupBy;
				strSQL = "";

				// The package options come from static fields on
				// FormPurchaseOrderPrintDetailListing rather than from criteria, since this method
				// takes none.
				if (FormPurchaseOrderPrintDetailListing.myIncItemPackageDetail)
				{
					string detailString = CreateViewPurchaseOrderDetailSqlString();

					if (FormPurchaseOrderPrintDetailListing.myExcItemPackageMaster)
					{
						// The extra join condition limits rows to documents whose DocNo is among
						// at most ten returned by the TOP 10 subquery.
						strSQL = "Select A.*, B.* {0} {1} from vPurchaseOrder A inner join (" + detailString + " WHERE A.PackageDocKey IS NULL) B on (A.DocKey = B.DocKey) AND A.DocNo In (Select Top 10 DocNo From vPurchaseOrder)";
					}
					else
					{
						strSQL = "Select A.*, B.* {0} {1} from vPurchaseOrder A inner join (" + detailString + ") B on (A.DocKey = B.DocKey) AND A.DocNo In (Select Top 10 DocNo From vPurchaseOrder) ORDER BY B.DtlKey";
					}
				}
				else
				{
					strSQL = "Select A.*, B.* {0} {1} from vPurchaseOrder A inner join vPurchaseOrderDetail B on (A.DocKey = B.DocKey) AND A.DocNo In (Select Top 10 DocNo From vPurchaseOrder)";
				}

				// Fixed choices so the designer always has SortID and GroupID columns to bind to.
				newColumns = ",convert(nvarchar(10),A.DocDate,112) AS SortID ";
				newGroupBy = ",A.CreditorCode AS GroupID, 'Creditor Code' AS GroupIDName, A.CreditorCode AS GroupIDDisplay, A.CreditorName AS GroupIDDescription ";

				strSQL = string.Format(strSQL, newColumns, newGroupBy);

				System.Data.DataSet dsReport = new System.Data.DataSet();

				myDBSetting.LoadDataSet(dsReport, "Master", strSQL, false);
				return dsReport;
			}
			
			/// <summary>
			/// Fills newDS's "Master" with one row per matching detail line and "Detail" with the
			/// lines of other documents that were brought forward from those purchase order lines,
			/// optionally keeping earlier results and their check marks.
			/// </summary>
			public override void DetailListingAdvanceSearch(PurchaseOrderAdvanceCriteria criteria, System.Data.DataSet newDS, PurchaseOrderReportTypeOption reportTypeOption, string checkEditColumnName)
			{
				// Clearing the cached key list makes the next print or preview with a non-empty
				// key list rebuild its data after a new search.
				base.oldDtlKeyList = "";

				// Clear removes every relation in newDS, done only when the named relation exists
				// and can be removed, so the tables can be cleared and refilled below.
				if (newDS.Relations.Contains("MasterDetailRelation") && newDS.Relations.CanRemove(newDS.Relations["MasterDetailRelation"]))
				{
					newDS.Relations.Clear();
				}

				System.Data.DataTable dtMaster = newDS.Tables["Master"];

				string udfColumns = "";

				CYDETOR.TelroNex.UDF.UDFUtil u = new CYDETOR.TelroNex.UDF.UDFUtil(myDBSetting);

				// User-defined fields are aliased with a PO or PODTL prefix so master and detail
				// fields with the same name do not collide in the result.
				foreach (CYDETOR.TelroNex.UDF.UDFColumn col in u.GetUDF("PO"))
				{
                    udfColumns += " , PO." + col.FieldName + " AS PO" + col.FieldName + " ";						
				}

				foreach (CYDETOR.TelroNex.UDF.UDFColumn col in u.GetUDF("PODTL"))
				{
                    udfColumns += " , B." + col.FieldName + " AS PODTL" + col.FieldName + " ";						
				}

				System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(myDBSetting.ConnectionString);


				// {0} takes the advance criteria's WHERE text; the aliases here (PO, B, D, I) are
				// the ones that text and the agent filter are written against.
				string strSQL = " Select PO.*, B.Description AS DtlDescription, B.*, I.ItemType, I.ItemGroup, D.CreditorType, D.AreaCode, Project.Description AS ProjDesc, Dept.Description AS DeptDesc, B.Tax AS DtlTax, B.SubTotalExTax + B.Tax AS DtlTotalInTax, TaxType.Description AS DtlTaxTypeDesc " + udfColumns + " From PO  Inner Join PODTL B on PO.DocKey = B.DocKey  Left Outer Join Creditor D On (PO.CreditorCode = D.AccNo)  Left Outer Join Item I On (B.ItemCode = I.ItemCode)  LEFT OUTER JOIN Project On (B.ProjNo = Project.ProjNo)  LEFT OUTER JOIN Dept On (B.DeptNo = Dept.DeptNo)  LEFT OUTER JOIN TaxType On (B.TaxType = TaxType.TaxType)  Where {0} ";
				// Subquery listing the DocNo of purchase orders matching the criteria; its own {0}
				// is filled later, inside each child query.
				string findStrSQL = " Select A.DocNo From PO A  Inner Join PODTL B on A.DocKey = B.DocKey  Left Outer Join Creditor C On (A.CreditorCode = C.AccNo)  Left Outer Join Item D On (B.ItemCode = D.ItemCode)  Where {0} ";

				// Each child query lists lines of another document type whose FromDocType is 'PO'
				// and whose FromDocNo points at a matching purchase order, tagged with a literal
				// DocType so the four result sets can share one table.
				string childSQL1 = " Select 'GR' AS DocType, B.FromDocDtlKey, A.DocNo, A.DocDate, B.Qty, B.FOCQty From GR A, GRDTL B, PO Where " + " A.DocKey = B.DocKey AND B.FromDocType = 'PO' AND B.FromDocNo Is not null AND " + " B.FromDocDtlKey is not null AND " + " B.FromDocNo = PO.DocNo AND PO.DocNo IN ({0})";
				string childSQL2 = " Select 'PI' AS DocType, B.FromDocDtlKey, A.DocNo, A.DocDate, B.Qty, B.FOCQty From PI A, PIDTL B, PO Where " + " A.DocKey = B.DocKey AND B.FromDocType = 'PO' AND B.FromDocNo Is not null AND " + " B.FromDocDtlKey is not null AND " + " B.FromDocNo = PO.DocNo AND PO.DocNo IN ({0})";
				string childSQL3 = " Select 'CP' AS DocType, B.FromDocDtlKey, A.DocNo, A.DocDate, B.Qty, B.FOCQty From CP A, CPDTL B, PO Where " + " A.DocKey = B.DocKey AND B.FromDocType = 'PO' AND B.FromDocNo Is not null AND " + " B.FromDocDtlKey is not null AND " + " B.FromDocNo = PO.DocNo AND PO.DocNo IN ({0})";
				string childSQL4 = " Select 'XP' AS DocType, B.FromDocDtlKey, A.DocNo, A.DocDate, B.Qty, B.FOCQty From XP A, XPDTL B, PO Where " + " A.DocKey = B.DocKey AND B.FromDocType = 'PO' AND B.FromDocNo Is not null AND " + " B.FromDocDtlKey is not null AND " + " B.FromDocNo = PO.DocNo AND PO.DocNo IN ({0})";

				// The first Format puts findStrSQL into the IN clause, which leaves its " Where
				// {0} " as the only placeholder; the later Format with the criteria text fills
				// that, so the criteria apply inside the subquery.
				childSQL1 = string.Format(childSQL1, findStrSQL);
				childSQL2 = string.Format(childSQL2, findStrSQL);
				childSQL3 = string.Format(childSQL3, findStrSQL);
				childSQL4 = string.Format(childSQL4, findStrSQL);

				try
				{
					System.Data.SqlClient.SqlDataAdapter adapter = null;
					System.Data.SqlClient.SqlDataAdapter adapter1 = null;
					System.Data.SqlClient.SqlDataAdapter adapter2 = null;
					System.Data.SqlClient.SqlDataAdapter adapter3 = null;
					System.Data.SqlClient.SqlDataAdapter adapter4 = null;

					System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand();

					cmd.Connection = conn;

					// The criteria builder is given the command, and an empty result becomes (1=1)
					// so the WHERE clause is still valid.
					string strCriteria = criteria.BuildSQL(cmd);

					// With no criteria the main query selects every purchase order line, limited
					// only by the agent and user filters below.
					if(strCriteria == string.Empty)
						strCriteria = "(1=1)";
					strSQL = string.Format(strSQL, strCriteria);

					// The agent filter is appended outside the criteria text and also receives the
					// command; an empty string means no restriction.
					string strTemp = myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(cmd, "PO.PurchaseAgent");
					if (strTemp != "")
					{
						strSQL = strSQL + " and " + strTemp;
					}

					// Applied to the main query only; the child queries get the criteria and agent
					// filters but not this one.
					string userFilterSQL = CYDETOR.TelroNex.SQLHelper.BuildFilteredByUserSQL(myDBSetting, "PO");
					if (userFilterSQL.Length > 0)
					{
						strSQL = strSQL + " AND " + userFilterSQL;
					}

					cmd.CommandText = strSQL;
					cmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
					adapter = new System.Data.SqlClient.SqlDataAdapter(cmd);

					System.Data.SqlClient.SqlCommand childCmd1 = new System.Data.SqlClient.SqlCommand();
					System.Data.SqlClient.SqlCommand childCmd2 = new System.Data.SqlClient.SqlCommand();
					System.Data.SqlClient.SqlCommand childCmd3 = new System.Data.SqlClient.SqlCommand();
					System.Data.SqlClient.SqlCommand childCmd4 = new System.Data.SqlClient.SqlCommand();

					childCmd1.Connection = conn;
					childCmd2.Connection = conn;
					childCmd3.Connection = conn;
					childCmd4.Connection = conn;

					// BuildSQL is called once per child command rather than reusing one result, so
					// each command gets whatever the builder attaches to it.
					string strCriteria_child1 = criteria.BuildSQL(childCmd1);

					if(strCriteria_child1 == string.Empty)
						strCriteria_child1 = "(1=1)";
					childSQL1 = string.Format(childSQL1, strCriteria_child1);

					string strCriteria_child2 = criteria.BuildSQL(childCmd2);

					if(strCriteria_child2 == string.Empty)
						strCriteria_child2 = "(1=1)";
					childSQL2 = string.Format(childSQL2, strCriteria_child2);

					string strCriteria_child3 = criteria.BuildSQL(childCmd3);

					if(strCriteria_child3 == string.Empty)
						strCriteria_child3 = "(1=1)";
					childSQL3 = string.Format(childSQL3, strCriteria_child3);

					string strCriteria_child4 = criteria.BuildSQL(childCmd4);

					if(strCriteria_child4 == string.Empty)
						strCriteria_child4 = "(1=1)";
					childSQL4 = string.Format(childSQL4, strCriteria_child4);

					// In the child queries this condition sits outside the subquery and refers to
					// the PO table joined in the child query itself.
					string strTemp1 = myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(childCmd1, "PO.PurchaseAgent");
					if (strTemp1 != "")
					{
						childSQL1 = childSQL1 + " and " + strTemp1;
					}

					string strTemp2 = myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(childCmd2, "PO.PurchaseAgent");
					if (strTemp2 != "")
					{
						childSQL2 = childSQL2 + " and " + strTemp2;
					}

					string strTemp3 = myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(childCmd3, "PO.PurchaseAgent");
					if (strTemp3 != "")
					{
						childSQL3 = childSQL3 + " and " + strTemp3;
					}

					string strTemp4 = myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(childCmd4, "PO.PurchaseAgent");
					if (strTemp4 != "")
					{
						childSQL4 = childSQL4 + " and " + strTemp4;
					}


					childCmd1.CommandText = childSQL1;
					childCmd2.CommandText = childSQL2;
					childCmd3.CommandText = childSQL3;
					childCmd4.CommandText = childSQL4;

					childCmd1.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
					childCmd2.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
					childCmd3.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
					childCmd4.CommandTimeout = myGeneralSetting.SearchCommandTimeout;

					adapter1 = new System.Data.SqlClient.SqlDataAdapter(childCmd1);
					adapter2 = new System.Data.SqlClient.SqlDataAdapter(childCmd2);
					adapter3 = new System.Data.SqlClient.SqlDataAdapter(childCmd3);
					adapter4 = new System.Data.SqlClient.SqlDataAdapter(childCmd4);

					long[] oldKeys;
					oldKeys = null;
					// Without KeepSearchResult both tables are emptied; with it the DtlKeys of
					// rows ticked in checkEditColumnName are saved so the ticks can be restored
					// after refilling.
					if (!criteria.KeepSearchResult)
					{
						newDS.Tables["Detail"].Clear();
						newDS.Tables["Master"].Clear();

					}
					else
					{
						// An empty column name or an empty Master table leaves oldKeys null, so
						// nothing is restored later.
						if (checkEditColumnName.Length > 0 && dtMaster.Rows.Count > 0)
						{
							System.Data.DataRow[] rows = dtMaster.Select(string.Format("{0} = true", checkEditColumnName));
							oldKeys = new long[rows.Length];
							for (int i=0;i<rows.Length;i++)
							{
								oldKeys[i] = CYDETOR.Data.Convert.ToInt64(rows[i]["DtlKey"]);
							}							
						}
						
					}
					// Fill opens the closed connection and closes it again; if Master already has
					// a primary key, rows with a matching DtlKey are updated in place instead of
					// added twice.
					adapter.Fill(dtMaster);

					// All four child queries append into the same "Detail" table, told apart by
					// their DocType column.
					adapter1.Fill(newDS, "Detail");
					adapter2.Fill(newDS, "Detail");
					adapter3.Fill(newDS, "Detail");
					adapter4.Fill(newDS, "Detail");
					

					// DtlKey becomes the primary key after the first fill so Rows.Find below can
					// look rows up by key and later keep-result fills merge by key.
					if (dtMaster.PrimaryKey.Length == 0)
					{
						dtMaster.PrimaryKey = new System.Data.DataColumn[] {dtMaster.Columns["DtlKey"]};
					}

					//Restore Old Search Item
					if (oldKeys != null)
					{
						// Saved keys whose rows are no longer in the result are skipped.
						foreach(long oldKey in oldKeys)
						{
							System.Data.DataRow oldRow = dtMaster.Rows.Find(oldKey);
							if (oldRow != null)
							{
								oldRow[checkEditColumnName] = true;
							}
						}
					}
					
				}
				catch(Exception e)
				{
					// SQL errors go to the shared handler first; every exception except
					// ConstraintException is then rethrown, so a constraint violation while
					// filling leaves the tables as far as they got.
					if (e is System.Data.SqlClient.SqlException)
					{
						CYDETOR.Data.DataError.HandleSqlException((System.Data.SqlClient.SqlException) e);
					}
					if (!(e is System.Data.ConstraintException))
						throw;
				}
				finally
				{
					// The connection is closed and disposed whether or not the search succeeded.
					conn.Close();
					conn.Dispose();
				}
			}
			
			/// <summary>
			/// Fills newDS's "Master" table with only the columns named in columnName, plus the
			/// fixed columns the filters and sorting need, for detail lines matching the basic
			/// criteria.
			/// </summary>
			public override void DetailListingBasicSearch(PurchaseOrderDetailReportingCriteria criteria, string columnName, System.Data.DataSet newDS, string chkEditColumnName)
			{
				base.oldDtlKeyList = "";
				
				if (newDS.Relations.Contains("MasterDetailRelation") && newDS.Relations.CanRemove(newDS.Relations["MasterDetailRelation"]))
				{
					newDS.Relations.Clear();
				}

				System.Data.DataTable dtMaster = newDS.Tables["Master"];
				System.Data.DataTable dtDetail = newDS.Tables["Detail"];

				// {0} is the built column list and {1} the WHERE text; CreditorType, AreaCode,
				// DtlKey, ItemGroup and ItemType are always selected, which is why those names are
				// skipped when the column list is built.
				string strSQL = " SELECT {0}, D.CreditorType, D.AreaCode, PODTL.DtlKey, I.ItemGroup, I.ItemType FROM PO  Inner Join PODTL on PO.DocKey = PODTL.DocKey  LEFT OUTER JOIN Creditor D ON (PO.CreditorCode = D.AccNo)  Left Outer Join Item I On (PODTL.ItemCode = I.ItemCode)  LEFT OUTER JOIN Project On (PODTL.ProjNo = Project.ProjNo)  LEFT OUTER JOIN Dept On (PODTL.DeptNo = Dept.DeptNo)  LEFT OUTER JOIN TaxType On (PODTL.TaxType = TaxType.TaxType)  WHERE {1}";

				// Example: "DocNo, DtlDescription, AreaCode, Qty" becomes
				// "PO.DocNo,PODTL.Description as DtlDescription,PODTL.Qty" once the trailing comma
				// is removed; AreaCode is dropped because the fixed part already selects it.
				string[] columns = columnName.Split(',');
				columnName = string.Empty;
				string[] validDetailsField = new string[]{"ItemCode", "Location", "DtlDescription", "FurtherDescription", "YourPONo", "YourPODate", "DeliveryDate", "EstimatedDeliveryDate", "ProjNo", "DeptNo", "UOM", "Qty", "Rate", "SmallestQty", "TransferedQty", "FOCQty", "FOCTransferedQty", "UnitPrice", "Discount", "DiscountAmt", "TaxType", "TaxRate", "DtlTax", "SubTotal", "LocalSubTotal", "DtlTransferable", "ProjDesc", "DeptDesc", "SubTotalExTax", "DtlTotalInTax", "DtlTaxTypeDesc"};
				bool exist = false;

				foreach(string strColumn in columns)
				{
					
					exist = false;
					string strColumnTrim = strColumn.Trim();

					// Any name that is not all word characters after trimming (for example one
					// with a space, dot or bracket) is skipped, so only plain identifiers reach
					// the SQL text.
					if (!System.Text.RegularExpressions.Regex.IsMatch(strColumnTrim, @"^\w+$"))
						continue;
	
					// CreditorType is already selected from the Creditor table, so it adds nothing
					// here.
					if(strColumnTrim != "CreditorType")
					{
						//PO Detail Column
						foreach(string validColumn in validDetailsField)
						{
							if(validColumn == strColumnTrim)
							{
								exist = true;
								if(validColumn == "DtlDescription")
								{
									// Replacing the whole trimmed name with the expression leaves
									// just the expression; detail-only names are aliased back to
									// the grid's column name.
									columnName = columnName + strColumnTrim.Replace(strColumnTrim, "PODTL.Description as " + strColumnTrim + ",");
									break;
								}
								else if(validColumn == "DtlTax")
								{
									columnName = columnName + strColumnTrim.Replace(strColumnTrim, "PODTL.Tax as " + strColumnTrim + ",");
									break;
								}
								else if(validColumn == "DtlTransferable")
								{
									columnName = columnName + strColumnTrim.Replace(strColumnTrim, "PODTL.Transferable as " + strColumnTrim + ",");
									break;
								}
								else if(validColumn == "ProjDesc")
								{
									columnName = columnName + strColumnTrim.Replace(strColumnTrim, "Project.Description as " + strColumnTrim + ",");
									break;
								}
								else if(validColumn == "DeptDesc")
								{
									columnName = columnName + strColumnTrim.Replace(strColumnTrim, "Dept.Description as " + strColumnTrim + ",");
									break;
								}
								else if(validColumn == "DtlTotalInTax")
								{
									columnName = columnName + strColumnTrim.Replace(strColumnTrim, "PODTL.SubTotalExTax + PODTL.Tax as " + strColumnTrim + ",");
									break;
								}
								else if(validColumn == "DtlTaxTypeDesc")
								{
									columnName = columnName + strColumnTrim.Replace(strColumnTrim, "TaxType.Description as " + strColumnTrim + ",");
									break;
								}
								else
								{
									columnName = columnName + strColumnTrim.Replace(strColumnTrim, "PODTL." + strColumnTrim + ",");	
									break;
								}
							}
						}

						// A column whose name is "PO" plus a user-defined field of PO is selected
						// under that same aliased name, matching the aliases used by advance
						// search.
						CYDETOR.TelroNex.UDF.UDFUtil udf = new CYDETOR.TelroNex.UDF.UDFUtil(myDBSetting);
						foreach (CYDETOR.TelroNex.UDF.UDFColumn col in udf.GetUDF("PO"))
						{
							if ("PO" + col.FieldName == strColumn.Trim())
							{
								columnName = columnName + "PO." + col.FieldName + " AS PO" + col.FieldName + ",";
								exist = true;
								break;
							}
						}

						// Names matching neither a detail field nor a user-defined field are taken
						// as PO master columns, except AreaCode, ItemGroup and ItemType, which the
						// fixed select list already supplies.
						foreach (CYDETOR.TelroNex.UDF.UDFColumn col in udf.GetUDF("PODTL"))
						{
							if ("PODTL" + col.FieldName == strColumn.Trim())
							{
								columnName = columnName + "PODTL." + col.FieldName + " AS PODTL" + col.FieldName + ",";
								exist = true;
								break;
							}
						}
					
						//PO Master Column
						if(exist == false && strColumnTrim != "AreaCode" && strColumnTrim != "ItemGroup" && strColumnTrim != "ItemType")
							columnName = columnName + strColumnTrim.Replace(strColumnTrim, "PO." + strColumnTrim + ",");
					}
				}

				// Each entry ends with a comma, so only the last one is trimmed off.
				if (columnName.EndsWith(","))
					columnName = columnName.Remove(columnName.Length - 1, 1);
				columnName = columnName.Trim();
				
				string finalSQL = string.Empty;
				System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(myDBSetting.ConnectionString);

				try
				{
					System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand();

					cmd.Connection = conn;

					// GetWhereSQL adds the filters' text and the cancelled condition and is given
					// cmd, the command that runs the query.
					string whereSql = GetWhereSQL(criteria, cmd);
					
					// An empty condition becomes (1=1) so the agent, user and package conditions
					// can be appended with AND.
					if (whereSql == string.Empty)
					{
						finalSQL = string.Format(strSQL, columnName, "(1=1)");
					}
					else
					{
						finalSQL = string.Format(strSQL, columnName, whereSql);
					}
					string strTemp = myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(cmd, "PO.PurchaseAgent");
					if (strTemp != string.Empty)
					{
						finalSQL = finalSQL + " AND " + strTemp;
					}

					string userFilterSQL = CYDETOR.TelroNex.SQLHelper.BuildFilteredByUserSQL(myDBSetting, "PO");
					if (userFilterSQL.Length > 0)
					{
						finalSQL = finalSQL + " AND " + userFilterSQL;
					}					

					// Without package detail, lines belonging to a package (PackageDocKey set) and
					// child lines (ParentDtlKey set) are both left out; with package detail but
					// master excluded, only lines with a PackageDocKey are removed.
					if (!criteria.IncludeItemPackageDetail)
					{
						finalSQL += " AND PODTL.PackageDocKey IS NULL AND PODTL.ParentDtlKey IS NULL";
					}
					else
					{
						if (criteria.ExcludeItemPackageMaster)
						{
							finalSQL += " AND PODTL.PackageDocKey IS NULL";
						}
					}

					cmd.CommandText = finalSQL;
					cmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;
					System.Data.SqlClient.SqlDataAdapter adapter = new System.Data.SqlClient.SqlDataAdapter(cmd);

					// Same keep-result handling as advance search: clear both tables, or remember
					// the DtlKeys of ticked rows.
					long[] oldKeys;
					oldKeys = null;
					if (!criteria.KeepSearchResult)
					{
						dtDetail.Clear();
						dtMaster.Clear();
					}
					else
					{
						if (chkEditColumnName.Length > 0 && dtMaster.Rows.Count > 0)
						{
							System.Data.DataRow[] rows = dtMaster.Select(string.Format("{0} = true", chkEditColumnName));
							oldKeys = new long[rows.Length];
							for (int i=0;i<rows.Length;i++)
							{
								oldKeys[i] = CYDETOR.Data.Convert.ToInt64(rows[i]["DtlKey"]);
							}							
						}
						
					}
					// Opened explicitly here, so Fill leaves it open and the finally block closes
					// it.
					conn.Open();
					adapter.Fill(dtMaster);

					// DtlKey is the key because it is always selected and is one row per detail
					// line.
					if (dtMaster.PrimaryKey.Length == 0)
					{
						dtMaster.PrimaryKey = new System.Data.DataColumn[] {dtMaster.Columns["DtlKey"]};
					}

					//Handle Sorting..


					if (criteria.SortBy == DetailListingSortByOption.DocumentNo)
					{
						// Sorting only sets the default view's order; the rows in the table itself
						// stay in fill order, and a SortBy matching none of these leaves the
						// current view sort unchanged.
						dtMaster.DefaultView.Sort = "DocNo";
					}
					else if (criteria.SortBy == DetailListingSortByOption.Date)
					{
						dtMaster.DefaultView.Sort = "DocDate";
					}
					else if (criteria.SortBy == DetailListingSortByOption.CreditorCode)
					{
						dtMaster.DefaultView.Sort = "CreditorCode";
					}
					else if (criteria.SortBy == DetailListingSortByOption.CreditorName)
					{
						dtMaster.DefaultView.Sort = "CreditorName";
					}
					else if (criteria.SortBy == DetailListingSortByOption.CreditorType)
					{
						dtMaster.DefaultView.Sort = "CreditorType";
					}
					else if (criteria.SortBy == DetailListingSortByOption.Agent)
					{
						dtMaster.DefaultView.Sort = "PurchaseAgent";
					}
					else if (criteria.SortBy == DetailListingSortByOption.Area)
					{
						dtMaster.DefaultView.Sort = "AreaCode";
					}
					else if (criteria.SortBy == DetailListingSortByOption.ItemCode)
					{
						dtMaster.DefaultView.Sort = "ItemCode";
					}
					else if (criteria.SortBy == DetailListingSortByOption.ItemGroup)
					{
						dtMaster.DefaultView.Sort = "ItemGroup";
					}
					else if (criteria.SortBy == DetailListingSortByOption.ItemType)
					{
						dtMaster.DefaultView.Sort = "ItemType";
					}
					else if (criteria.SortBy == DetailListingSortByOption.Location)
					{
						dtMaster.DefaultView.Sort = "Location";
					}
					else if (criteria.SortBy == DetailListingSortByOption.ProjectNo)
					{
						dtMaster.DefaultView.Sort = "ProjNo";
					}
					else if (criteria.SortBy == DetailListingSortByOption.DepartmentNo)
					{
						dtMaster.DefaultView.Sort = "DeptNo";
					}

					//Restore Old Search Item
					if (oldKeys != null)
					{
						// Each saved key is looked up by the DtlKey primary key set above and
						// re-ticked if the row came back.
						foreach(long oldKey in oldKeys)
						{
							System.Data.DataRow oldRow = dtMaster.Rows.Find(oldKey);
							if (oldRow != null)
							{
								oldRow[chkEditColumnName] = true;
							}
						}
					}
				}
				catch(Exception e)
				{
					// Same error rule as advance search: SQL errors are handled and rethrown,
					// constraint violations are swallowed.
					if (e is System.Data.SqlClient.SqlException)
					{
						CYDETOR.Data.DataError.HandleSqlException((System.Data.SqlClient.SqlException) e);
					}
					if (!(e is System.Data.ConstraintException))
						throw;
				}
				finally
				{
					conn.Close();
					conn.Dispose();
				}
			}

			/// <summary>
			/// Combines fourteen criteria filters into one WHERE fragment through the search
			/// criteria builder, then adds the cancelled condition; returns an empty string when
			/// nothing applies, which callers turn into (1=1).
			/// </summary>
			protected string GetWhereSQL(PurchaseOrderDetailReportingCriteria reportingCriteria, System.Data.SqlClient.SqlCommand cmd)
			{
				string strSQL = "";

				// The filter text refers to the PO and PODTL tables and joined aliases of the
				// basic search query, so this fragment only fits that query.
				CYDETOR.TelroNex.SearchFilter.SearchCriteria sc = new CYDETOR.TelroNex.SearchFilter.SearchCriteria();
				sc.AddFilter(reportingCriteria.DateFilter);
				sc.AddFilter(reportingCriteria.AgentFilter);
				sc.AddFilter(reportingCriteria.CurrencyFilter);
				sc.AddFilter(reportingCriteria.CreditorFilter);
				sc.AddFilter(reportingCriteria.DocumentFilter);
				sc.AddFilter(reportingCriteria.AreaFilter);
				sc.AddFilter(reportingCriteria.CreditorTypeFilter);
				sc.AddFilter(reportingCriteria.ItemCodeFilter);
				sc.AddFilter(reportingCriteria.ItemGroupFilter);
				sc.AddFilter(reportingCriteria.ItemTypeFilter);
				sc.AddFilter(reportingCriteria.LocationFilter);
				sc.AddFilter(reportingCriteria.ProjecNoFilter);
				sc.AddFilter(reportingCriteria.DeptNoFilter);
				sc.AddFilter(reportingCriteria.DeliveryDateFilter);
				// MatchAll is set before BuildSQL so the setting takes effect when the filters are
				// combined.
				sc.MatchAll = true;
				
				string tempSQL = sc.BuildSQL(cmd);

				// strSQL stays empty when no filter produces text.
				if (tempSQL.Length > 0)
				{
					strSQL = tempSQL;
				}
					
				// UnCancelled adds Cancelled = 'F' and Cancelled adds 'T', joined with And only
				// when filter text exists; All adds nothing.
				if (reportingCriteria.IsPrintCancelled == CYDETOR.TelroNex.SearchFilter.CancelledDocumentOption.UnCancelled)
				{
					if (strSQL.Length > 0)
					{
						strSQL += " And PO.Cancelled = 'F' ";
					}
					else
					{
						strSQL = " PO.Cancelled = 'F' ";
					}
				}
				else if (reportingCriteria.IsPrintCancelled == CYDETOR.TelroNex.SearchFilter.CancelledDocumentOption.Cancelled)
				{
					if (strSQL.Length > 0)
					{
						strSQL += " And PO.Cancelled = 'T' ";
					}
					else
					{
						strSQL = " PO.Cancelled = 'T' ";
					}
				}

				return strSQL;
			}

			/// <summary>
			/// Returns a SELECT over PODTL (alias A) joined to item, location, project, department,
			/// UOM, balance and tax type lookups, with no WHERE clause so callers can append one
			/// before wrapping it as a derived table.
			/// </summary>
			protected string CreateViewPurchaseOrderDetailSqlString()
			{
				CYDETOR.TelroNex.UDF.UDFUtil u = new CYDETOR.TelroNex.UDF.UDFUtil(myDBSetting);
				// User-defined PODTL columns come from UDFUtil for alias A and go into the select
				// list after the fixed columns.
				string udfColumns = u.GetUDFSQLColumns("A", "PODTL");

				// UnitPriceAfterDiscount divides SubTotal by Qty, e.g. 100 over 4 gives 25, but
				// returns SubTotal when Qty is 0 to avoid dividing by zero; SubTotalWithTax treats
				// a null tax or subtotal as 0, so tax null and subtotal 100 gives 100; the same
				// ItemBalQty value is returned as both LocationBalQty and BatchBalQty.
				return "SELECT " +
					"A.DtlKey, A.DocKey, A.Seq, A.Numbering, A.MainItem, A.Description, A.FurtherDescription, A.Qty, A.SmallestQty, A.TransferedQty, A.UnitPrice, A.SmallestUnitPrice, A.Discount, A.DiscountAmt, A.UserUOM, A.PrintOut, A.FullTransferOption, " + 
					"CASE WHEN A.Qty = 0 THEN A.SubTotal ELSE A.SubTotal / A.Qty END AS UnitPriceAfterDiscount, J.*, A.Tax, A.LocalTax, A.SubTotalExTax, A.SubTotal, A.LocalSubTotal, A.Transferable, A.CalcByPercent, A.AddToSubTotal, A.DeliveryDate, " +
					"A.EstimatedDeliveryDate, A.FOCQty, A.FOCTransferedQty, A.FromDocType, A.FromDocNo, A.FromDocDtlKey, A.FromSODtlKey, A.FromAODtlKey, A.FromSODocList, A.Indent, A.DtlType, A.Rate, A.FontStyle, A.PackageDocKey, " +
					"COALESCE(A.Tax,0)+COALESCE(A.SubTotal,0) AS SubTotalWithTax, " +
					"B.*, C.*, D.*, E.*, F.*, G.BalQty AS LocationBalQty, G.BalQty AS BatchBalQty " + udfColumns + 
					"FROM PODTL A " +
					"LEFT OUTER JOIN vItem B ON (A.ItemCode=B.ItemCode) " +
					"LEFT OUTER JOIN vLocation C ON (A.Location=C.Location) " +
					"LEFT OUTER JOIN vProject D ON (A.ProjNo=D.ProjNo) " +
					"LEFT OUTER JOIN vDept E ON (A.DeptNo=E.DeptNo) " +
					"LEFT OUTER JOIN vItemUOM F ON (A.ItemCode=F.UOMItemCode AND A.UOM=F.UOM) " +
					"LEFT OUTER JOIN ItemBalQty G ON (A.ItemCode=G.ItemCode AND A.UOM=G.UOM AND A.Location=G.Location) " +
					"LEFT OUTER JOIN vTaxType J ON (A.TaxType=J.TaxType)";
			}
		}
	
		#endregion
	}
}
