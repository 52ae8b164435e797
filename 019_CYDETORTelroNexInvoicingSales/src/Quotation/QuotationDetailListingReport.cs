/*
 * Builds the data for the quotation detail listing report and fills the grids that users pick
 * detail lines from before printing. Print and preview build a DocumentReportDataSet from the
 * chosen detail keys and criteria, and keep it in the old* fields. They rebuild it only when the
 * key list or one of five options changes. The base class leaves its Load methods empty. The
 * nested SQL subclass, which Create returns for SQL Server settings, overrides them with queries
 * assembled as text. Both search methods reset the cached key list, so the next print or preview
 * loads fresh data.
 */
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Data;
using CYDETOR.Localization;
using System;
using System.Data;
using System.Data.SqlClient;
namespace CYDETOR.TelroNex.Invoicing.Sales.Quotation
{
	/// <summary>
	/// Base for the detail listing report. Create is the factory; the internal constructor keeps
	/// other assemblies from building it directly.
	/// </summary>
	public class QuotationDetailListingReport : QuotationCommand
	{
		/// <summary>
		/// Report style name. Print and preview pass the same text as a literal rather than through
		/// this constant, so both must change together.
		/// </summary>
		public const string DetailListingReportStyle = "Quotation Detail Listing";
		/// <summary>
		/// Options used to build oldDataSource. Print and preview compare them with the incoming
		/// criteria to decide whether oldDataSource can be reused.
		/// </summary>
		protected DetailListingGroupByOption oldGroupBy;
		protected DetailListingSortByOption oldSortBy;
		protected bool oldShowCriteria;
		protected bool oldIncItemPackageDetail;
		protected bool oldExcItemPackageMaster;
		/// <summary>
		/// Cached report data source. It starts as a bare object and is replaced on the first print
		/// or preview whose key list differs from oldDtlKeyList.
		/// </summary>
		protected object oldDataSource = new object();
		/// <summary>
		/// Detail key list behind oldDataSource. The search methods set it to "" so that a later
		/// print or preview with a non-empty key list rebuilds the data.
		/// </summary>
		protected string oldDtlKeyList = "";
		internal QuotationDetailListingReport(DBSetting dbSetting) : base(dbSetting)
		{
		}
		/// <summary>
		/// Returns the SQL subclass when the server type is SQL. For any other type,
		/// ThrowServerTypeNotSupportedException is called and null is left as the result.
		/// </summary>
		public static QuotationDetailListingReport Create(DBSetting dbSetting)
		{
			QuotationDetailListingReport result = null;
			if (dbSetting.ServerType == DBServerType.SQL)
			{
				result = new QuotationDetailListingReport.QuotationDetailListingReportSQL(dbSetting);
			}
			else
			{
				dbSetting.ThrowServerTypeNotSupportedException();
			}
			return result;
		}
		/// <summary>
		/// The base implementation returns null, and none of the code shown overrides this method
		/// or calls it.
		/// </summary>
		protected virtual DataSet LoadOutStandingDetailReportData(string docKeys, string dtlKeys)
		{
			return null;
		}
		protected virtual DataSet LoadOutStandingDetailReportDesignerData()
		{
			return null;
		}
		/// <summary>
		/// The base returns null. GetDetailListingReportDataSource reads Tables[0] from the result,
		/// so only an override that returns data can be used for printing.
		/// </summary>
		protected virtual DataSet LoadDetailListingReportData(string dtlKeys, QuotationDetailReportingCriteria criteria)
		{
			return null;
		}
		protected virtual DataSet LoadDetailListingReportDesignerData()
		{
			return null;
		}
		/// <summary>
		/// The base search methods do nothing. Callers get results only through the SQL subclass.
		/// </summary>
		public virtual void DetailListingBasicSearch(QuotationDetailReportingCriteria criteria, string columnName, DataSet newDS, string chkEditColumnName)
		{
		}
		public virtual void OutStandingDetailListingBasicSearch(QuotationDetailReportingCriteria criteria, string columnName, DataSet newDS, string checkEditColumnName)
		{
		}
		public virtual void DetailListingAdvanceSearch(QuotationAdvanceCriteria criteria, DataSet newDS, QuotationListingReportTypeOption reportTypeOption, string checkEditColumnName)
		{
		}
		/// <summary>
		/// Prints the report for the given detail keys. The data set is rebuilt only if the key
		/// list (compared case-sensitively), GroupBy, SortBy, IsShowCriteria,
		/// IncludeItemPackageDetail or ExcludeItemPackageMaster differ from the cached values.
		/// Otherwise the cached data set is printed again. ReportInfo is rebuilt on every call, so
		/// criteria.ReadableText is always current.
		/// </summary>
		public void PrintDetailListingReport(string dtlKeys, QuotationDetailReportingCriteria criteria, bool isDefaultReport)
		{
			// Changes to criteria fields other than these six, such as the date or debtor filters,
			// do not trigger a reload by themselves.
			if (string.Compare(this.oldDtlKeyList, dtlKeys, false) != 0 || this.oldGroupBy != criteria.GroupBy || this.oldSortBy != criteria.SortBy || this.oldShowCriteria != criteria.IsShowCriteria || this.oldIncItemPackageDetail != criteria.IncludeItemPackageDetail || this.oldExcItemPackageMaster != criteria.ExcludeItemPackageMaster)
			{
				// The new data is loaded before the cached values are updated. If loading throws,
				// the old cache and its values stay as they were.
				this.oldDataSource = this.GetDetailListingReportDataSource(dtlKeys, criteria);
				this.oldDtlKeyList = dtlKeys;
				this.oldGroupBy = criteria.GroupBy;
				this.oldSortBy = criteria.SortBy;
				this.oldShowCriteria = criteria.IsShowCriteria;
				this.oldIncItemPackageDetail = criteria.IncludeItemPackageDetail;
				this.oldExcItemPackageMaster = criteria.ExcludeItemPackageMaster;
			}
			// Passes the localized report title, two fixed identifier strings and the readable
			// criteria text to ReportInfo.
			ReportInfo reportInfo = new ReportInfo(Localizer.GetString(QuotationString.QuotationDetailListing, new object[0]), "INV_SALES_QT_DTLLIST_REPORT_PRINT", "INV_SALES_QT_DTLLIST_REPORT_EXPORT", criteria.ReadableText);
			ReportTool.PrintReport("Quotation Detail Listing", this.oldDataSource, this.myDBSetting, isDefaultReport, base.ReportOption, reportInfo);
		}
		/// <summary>
		/// Same caching rule as PrintDetailListingReport. Both methods update the same fields, so a
		/// print followed by a preview with the same inputs reuses one data set.
		/// </summary>
		public void PreviewDetailListingReport(string dtlKeys, QuotationDetailReportingCriteria criteria, bool isDefaultReport)
		{
			if (string.Compare(this.oldDtlKeyList, dtlKeys, false) != 0 || this.oldGroupBy != criteria.GroupBy || this.oldSortBy != criteria.SortBy || this.oldShowCriteria != criteria.IsShowCriteria || this.oldIncItemPackageDetail != criteria.IncludeItemPackageDetail || this.oldExcItemPackageMaster != criteria.ExcludeItemPackageMaster)
			{
				this.oldDataSource = this.GetDetailListingReportDataSource(dtlKeys, criteria);
				this.oldDtlKeyList = dtlKeys;
				this.oldGroupBy = criteria.GroupBy;
				this.oldSortBy = criteria.SortBy;
				this.oldShowCriteria = criteria.IsShowCriteria;
				this.oldIncItemPackageDetail = criteria.IncludeItemPackageDetail;
				this.oldExcItemPackageMaster = criteria.ExcludeItemPackageMaster;
			}
			ReportInfo reportInfo = new ReportInfo(Localizer.GetString(QuotationString.QuotationDetailListing, new object[0]), "INV_SALES_QT_DTLLIST_REPORT_PRINT", "INV_SALES_QT_DTLLIST_REPORT_EXPORT", criteria.ReadableText);
			// The extra false argument is the only difference from the print path.
			ReportTool.PreviewReport("Quotation Detail Listing", this.oldDataSource, this.myDBSetting, isDefaultReport, false, base.ReportOption, reportInfo);
		}
		/// <summary>
		/// Turns the loaded data into the report data set. The first loaded table becomes the
		/// master table, and a one-row "Report Option" table describes the criteria. A null
		/// criteria is replaced by a default instance, which is how the designer path works without
		/// user input.
		/// </summary>
		private DocumentReportDataSet PreparingDetailListingReportDataSet(DataSet dsReportData, QuotationDetailReportingCriteria criteria, string dataName)
		{
			// The "Quotation Master" text is passed to DocumentReportDataSet along with dataName.
			DocumentReportDataSet documentReportDataSet = new DocumentReportDataSet(this.myDBSetting, dataName, "Quotation Master");
			DataTable masterTable = dsReportData.Tables[0];
			// A DataTable can belong to only one DataSet. It must be removed from the loaded set
			// before it can be added here, or Add throws.
			dsReportData.Tables.Remove(masterTable);
			documentReportDataSet.Tables.Add(masterTable);
			// Every column except the two dates holds text. GroupBy and SortBy are given enum
			// values, so the stored string comes from the enum conversion.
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
			if (criteria == null)
			{
				criteria = new QuotationDetailReportingCriteria();
			}
			DataRow reportOptionRow = reportOptionTable.NewRow();
			reportOptionRow["Criteria"] = criteria.ReadableText;
			reportOptionRow["ShowCriteria"] = (criteria.IsShowCriteria ? "Yes" : "No");
			reportOptionRow["GroupBy"] = criteria.GroupBy;
			reportOptionRow["SortBy"] = criteria.SortBy;
			// For a range filter, a null or empty bound becomes DateTime.MinValue or
			// DateTime.MaxValue. The report therefore always gets two concrete dates; an open
			// start, for example, yields MinValue through the end date.
			if (criteria.DateFilter.Type == SearchFilter.FilterType.Range)
			{
				// A bound whose ToString() is empty counts as missing, just like null. Any other
				// value is cast directly to DateTime.
				if (criteria.DateFilter.From == null || criteria.DateFilter.From.ToString().Length == 0)
				{
					reportOptionRow["FromDate"] = DateTime.MinValue;
				}
				else
				{
					reportOptionRow["FromDate"] = (DateTime)criteria.DateFilter.From;
				}
				if (criteria.DateFilter.To == null || criteria.DateFilter.To.ToString().Length == 0)
				{
					reportOptionRow["ToDate"] = DateTime.MaxValue;
				}
				else
				{
					reportOptionRow["ToDate"] = (DateTime)criteria.DateFilter.To;
				}
			}
			else
			{
				// Filters that are not ranges also get the widest dates, so the date columns are
				// never empty.
				reportOptionRow["FromDate"] = DateTime.MinValue;
				reportOptionRow["ToDate"] = DateTime.MaxValue;
			}
			// Each filter writes its own text form for display on the report.
			reportOptionRow["DocumentFilterTypeString"] = criteria.DocumentFilter.ToFilterTypeString();
			reportOptionRow["DebtorFilterTypeString"] = criteria.DebtorFilter.ToFilterTypeString();
			reportOptionRow["DebtorTypeFilterTypeString"] = criteria.DebtorTypeFilter.ToFilterTypeString();
			reportOptionRow["SalesAgentFilterTypeString"] = criteria.AgentFilter.ToFilterTypeString();
			reportOptionRow["CurrencyFilterTypeString"] = criteria.CurrencyFilter.ToFilterTypeString();
			reportOptionRow["AreaFilterTypeString"] = criteria.AreaFilter.ToFilterTypeString();
			reportOptionRow["SalesLocationFilterTypeString"] = criteria.SalesLocationFilter.ToFilterTypeString();
			// All gives "Show All" and Cancelled gives "Show Cancelled". Any other value,
			// including UnCancelled, falls through to "Show Uncancelled".
			if (criteria.IsPrintCancelled == SearchFilter.CancelledDocumentOption.All)
			{
				reportOptionRow["CancelledStatus"] = "Show All";
			}
			else
			{
				if (criteria.IsPrintCancelled == SearchFilter.CancelledDocumentOption.Cancelled)
				{
					reportOptionRow["CancelledStatus"] = "Show Cancelled";
				}
				else
				{
					reportOptionRow["CancelledStatus"] = "Show Uncancelled";
				}
			}
			reportOptionTable.Rows.Add(reportOptionRow);
			documentReportDataSet.Tables.Add(reportOptionTable);
			// Called after the report tables are added, so it sees both the master and "Report
			// Option" tables already in place.
			documentReportDataSet.AddDefaultTables();
			return documentReportDataSet;
		}
		/// <summary>
		/// Loads the rows for the given detail keys and wraps them for the report engine. Print and
		/// preview call it only when their cache is stale.
		/// </summary>
		public object GetDetailListingReportDataSource(string dtlKeys, QuotationDetailReportingCriteria criteria)
		{
			DataSet dsReportData = this.LoadDetailListingReportData(dtlKeys, criteria);
			return this.PreparingDetailListingReportDataSet(dsReportData, criteria, "Quotation Detail Listing");
		}
		/// <summary>
		/// Builds a sample data source for the report designer from designer data and default
		/// criteria, under the same data name as the real report.
		/// </summary>
		public object GetDetailListingReportDesignerDataSource()
		{
			DataSet dsReportData = this.LoadDetailListingReportDesignerData();
			return this.PreparingDetailListingReportDataSet(dsReportData, null, "Quotation Detail Listing");
		}
		/// <summary>
		/// SQL Server implementation. It builds queries by composing text and passes only the
		/// detail key list as a parameter.
		/// </summary>
		public class QuotationDetailListingReportSQL : QuotationDetailListingReport
		{
			internal QuotationDetailListingReportSQL(DBSetting dbSetting) : base(dbSetting)
			{
			}
			/// <summary>
			/// Selects header (A) and detail (B) rows for the given keys. SortID and GroupID
			/// columns are inserted at the {0} and {1} placeholders so the report can sort and
			/// group on one fixed set of column names.
			/// </summary>
			protected override DataSet LoadDetailListingReportData(string dtlKeys, QuotationDetailReportingCriteria criteria)
			{
				string selectSql;
				// With package details included, B is a subquery from
				// CreateViewQuotationDetailSqlString instead of the vQuotationDetail view.
				if (criteria.IncludeItemPackageDetail)
				{
					string packageDetailViewSql = this.CreateViewQuotationDetailSqlString();
					if (criteria.ExcludeItemPackageMaster)
					{
						// The appended WHERE sits inside the parentheses. A there is QTDTL inside
						// the subquery, not the outer vQuotation, so only detail rows with no
						// PackageDocKey are kept.
						selectSql = "Select A.*, B.* {0} {1} From vQuotation A Inner Join (" + packageDetailViewSql + " WHERE A.PackageDocKey IS NULL) B On (A.DocKey = B.DocKey) Where B.DtlKey In (SELECT * FROM LIST(@DtlKeyList))";
					}
					else
					{
						// Only this branch orders the rows, by DtlKey. The other two leave row
						// order to the server.
						selectSql = "Select A.*, B.* {0} {1} From vQuotation A Inner Join (" + packageDetailViewSql + ") B On (A.DocKey = B.DocKey) Where B.DtlKey In (SELECT * FROM LIST(@DtlKeyList)) ORDER By B.DtlKey";
					}
				}
				else
				{
					// The whole key list goes in as one parameter and is expanded by the LIST
					// function inside the SQL text.
					selectSql = "Select A.*, B.* {0} {1} From vQuotation A Inner Join vQuotationDetail B On (A.DocKey = B.DocKey) Where B.DtlKey In (SELECT * FROM LIST(@DtlKeyList))";
				}
				// If no sort option matches, sortIdColumn stays empty and no SortID column is produced.
				// In the same way, a group option outside the list leaves groupIdColumns empty and produces
				// no GroupID columns.
				string sortIdColumn = "";
				string groupIdColumns = "";
				// Each sort choice sets SortID to a single column. Date uses style 112 (yyyymmdd),
				// so SortID as text sorts in date order.
				if (criteria.SortBy == DetailListingSortByOption.DocNo_QuoteRef)
				{
					sortIdColumn = ",A.DocNo AS SortID";
				}
				else
				{
					if (criteria.SortBy == DetailListingSortByOption.Date)
					{
						sortIdColumn = ",convert(nvarchar(10),A.DocDate,112) AS SortID ";
					}
					else
					{
						if (criteria.SortBy == DetailListingSortByOption.DebtorCode)
						{
							sortIdColumn = ",A.DebtorCode AS SortID";
						}
						else
						{
							if (criteria.SortBy == DetailListingSortByOption.DebtorName)
							{
								sortIdColumn = ",A.DebtorName AS SortID";
							}
							else
							{
								if (criteria.SortBy == DetailListingSortByOption.DebtorType)
								{
									sortIdColumn = ",A.DebtorType AS SortID";
								}
								else
								{
									if (criteria.SortBy == DetailListingSortByOption.Agent)
									{
										sortIdColumn = ",A.SalesAgent AS SortID";
									}
									else
									{
										if (criteria.SortBy == DetailListingSortByOption.Area)
										{
											sortIdColumn = ",A.DebtorAreaCode AS SortID";
										}
										else
										{
											if (criteria.SortBy == DetailListingSortByOption.ItemCode)
											{
												sortIdColumn = ",B.ItemCode AS SortID";
											}
											else
											{
												if (criteria.SortBy == DetailListingSortByOption.ItemGroup)
												{
													sortIdColumn = ",B.ItemGroup AS SortID";
												}
												else
												{
													if (criteria.SortBy == DetailListingSortByOption.ItemType)
													{
														sortIdColumn = ",B.ItemType AS SortID";
													}
													else
													{
														if (criteria.SortBy == DetailListingSortByOption.Location)
														{
															sortIdColumn = ",B.Location AS SortID";
														}
														else
														{
															if (criteria.SortBy == DetailListingSortByOption.ProjectNo)
															{
																sortIdColumn = ",B.ProjNo AS SortID";
															}
															else
															{
																if (criteria.SortBy == DetailListingSortByOption.DepartmentNo)
																{
																	sortIdColumn = ",B.DeptNo AS SortID";
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
				// NoGroup still emits all four GroupID columns as empty strings, so the report
				// sees the same columns whatever option is chosen.
				if (criteria.GroupBy == DetailListingGroupByOption.NoGroup)
				{
					groupIdColumns = ",'' AS GroupID, '' AS GroupIDName, '' AS GroupIDDisplay, '' AS GroupIDDescription ";
				}
				else
				{
					if (criteria.GroupBy == DetailListingGroupByOption.DebtorCode)
					{
						groupIdColumns = ",A.DebtorCode AS GroupID, 'Debtor Code' AS GroupIDName, A.DebtorCode AS GroupIDDisplay, A.DebtorName AS GroupIDDescription ";
					}
					else
					{
						if (criteria.GroupBy == DetailListingGroupByOption.DebtorType)
						{
							groupIdColumns = ",A.DebtorType AS GroupID, 'Debtor Type' AS GroupIDName, A.DebtorType AS GroupIDDisplay, A.DebtorTypeDescription AS GroupIDDescription ";
						}
						else
						{
							if (criteria.GroupBy == DetailListingGroupByOption.Agent)
							{
								groupIdColumns = ",A.SalesAgent AS GroupID, 'Sales Agent' AS GroupIDName, A.SalesAgent AS GroupIDDisplay, A.SalesAgentDescription AS GroupIDDescription ";
							}
							else
							{
								if (criteria.GroupBy == DetailListingGroupByOption.Currency)
								{
									groupIdColumns = ",A.CurrencyCode AS GroupID, 'Currency Code' AS GroupIDName, A.CurrencyCode AS GroupIDDisplay, A.CurrencyWord AS GroupIDDescription ";
								}
								else
								{
									if (criteria.GroupBy == DetailListingGroupByOption.Area)
									{
										groupIdColumns = ",A.DebtorAreaCode AS GroupID, 'Area Code' AS GroupIDName, A.DebtorAreaCode AS GroupIDDisplay, A.DebtorAreaDescription AS GroupIDDescription ";
									}
									else
									{
										if (criteria.GroupBy == DetailListingGroupByOption.Date)
										{
											// Date grouping uses style 23 with dashes replaced by
											// slashes for GroupID (yyyy/mm/dd, which sorts in date
											// order), and style 103 with slashes removed for
											// GroupIDDisplay (ddmmyyyy).
											groupIdColumns = ",replace(convert(nvarchar(10),A.DocDate,23),'-','/') AS GroupID, 'Date' AS GroupIDName, replace(convert(nvarchar(10),A.DocDate,103) , '/', '') AS GroupIDDisplay, 'Group By ' + convert(nvarchar(10),A.DocDate,103) As GroupIDDescription ";
										}
										else
										{
											if (criteria.GroupBy == DetailListingGroupByOption.Month)
											{
												// Month grouping takes the first six characters of
												// style 112 (yyyymm) as GroupID and shows the month
												// name followed by the year.
												groupIdColumns = ",convert(nvarchar(6),A.DocDate,112) AS GroupID, 'Month' AS GroupIDName, DateName(mm,A.DocDate) + ' '+ cast(year(A.DocDate) as varchar(4)) AS GroupIDDisplay, 'Group By ' + DateName(mm,A.DocDate) + ' '+ cast(year(A.DocDate) as varchar(4)) AS GroupIDDescription ";
											}
											else
											{
												if (criteria.GroupBy == DetailListingGroupByOption.Year)
												{
													// Year grouping takes the first four characters of
													// style 112, which is the year.
													groupIdColumns = ",convert(nvarchar(4),A.DocDate,112) AS GroupID, 'Year' AS GroupIDName, convert(nvarchar(4),A.DocDate,112) AS GroupIDDisplay, 'Group By ' + convert(nvarchar(4),A.DocDate,112) AS GroupIDDescription ";
												}
												else
												{
													if (criteria.GroupBy == DetailListingGroupByOption.ItemCode)
													{
														groupIdColumns = ",B.ItemCode AS GroupID, 'Item Code' AS GroupIDName, B.ItemCode AS GroupIDDisplay, B.ItemDescription AS GroupIDDescription ";
													}
													else
													{
														if (criteria.GroupBy == DetailListingGroupByOption.ItemGroup)
														{
															groupIdColumns = ",B.ItemGroup AS GroupID, 'Item Group' AS GroupIDName, B.ItemGroup AS GroupIDDisplay, B.ItemGroupDescription AS GroupIDDescription ";
														}
														else
														{
															if (criteria.GroupBy == DetailListingGroupByOption.ItemType)
															{
																groupIdColumns = ",B.ItemType AS GroupID, 'Item Type' AS GroupIDName, B.ItemType AS GroupIDDisplay, B.ItemTypeDescription AS GroupIDDescription ";
															}
															else
															{
																if (criteria.GroupBy == DetailListingGroupByOption.Location)
																{
																	groupIdColumns = ",B.Location AS GroupID, 'Location' AS GroupIDName, B.Location AS GroupIDDisplay, B.LocationDescription AS GroupIDDescription ";
																}
																else
																{
																	if (criteria.GroupBy == DetailListingGroupByOption.ProjectNo)
																	{
																		groupIdColumns = ",B.ProjNo AS GroupID, 'Project No' AS GroupIDName, B.ProjNo AS GroupIDDisplay, B.ProjectDescription AS GroupIDDescription ";
																	}
																	else
																	{
																		if (criteria.GroupBy == DetailListingGroupByOption.DepartmentNo)
																		{
																			groupIdColumns = ",B.DeptNo AS GroupID, 'Department No' AS GroupIDName, B.DeptNo AS GroupIDDisplay, B.DeptDescription AS GroupIDDescription ";
																		}
																		else
																		{
																			if (criteria.GroupBy == DetailListingGroupByOption.TaxType)
																			{
																				groupIdColumns = ",B.TaxType AS GroupID, 'Tax Code' AS GroupIDName, B.TaxType AS GroupIDDisplay, B.TaxTypeDescription AS GroupIDDescription ";
																			}
																		}
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
				// Only the two column fragments are inserted here. The key list travels separately
				// as @DtlKeyList.
				selectSql = string.Format(selectSql, sortIdColumn, groupIdColumns);
				DataSet dataSet = new DataSet();
				// Results go into a table named "Master". It becomes Tables[0], which
				// PreparingDetailListingReportDataSet moves into the report set.
				this.myDBSetting.LoadDataSet(dataSet, "Master", selectSql, false, new object[]
				{
					new SqlParameter("@DtlKeyList", dtlKeys)
				});
				return dataSet;
			}
			/// <summary>
			/// Sample data for the designer: the first 100 joined rows, with no key filter and no
			/// parameters. Sort is fixed to date and grouping to debtor code, so the designer can
			/// see the SortID and GroupID columns.
			/// </summary>
			protected override DataSet LoadDetailListingReportDesignerData()
			{
				string selectSql;
				// The package choices come from static fields on FormQuotationPrintDetailListing,
				// not from criteria, so the designer shows whatever those fields last held.
				if (FormQuotationPrintDetailListing.incItemPackageDetail)
				{
					string packageDetailViewSql = this.CreateViewQuotationDetailSqlString();
					if (FormQuotationPrintDetailListing.excItemPackageMaster)
					{
						selectSql = "Select TOP 100 A.*, B.* {0} {1} from vQuotation A inner join (" + packageDetailViewSql + " WHERE A.PackageDocKey IS NULL) B on (A.DocKey = B.DocKey)";
					}
					else
					{
						selectSql = "Select TOP 100 A.*, B.* {0} {1} from vQuotation A inner join (" + packageDetailViewSql + ") B on (A.DocKey = B.DocKey) ORDER By B.DtlKey";
					}
				}
				else
				{
					selectSql = "Select TOP 100 A.*, B.* {0} {1} from vQuotation A inner join vQuotationDetail B on (A.DocKey = B.DocKey)";
				}
				string sortIdColumn = ",convert(nvarchar(10),A.DocDate,112) AS SortID ";
				string groupIdColumns = ",A.DebtorCode AS GroupID, 'Debtor Code' AS GroupIDName, A.DebtorCode AS GroupIDDisplay, A.DebtorName AS GroupIDDescription ";
				selectSql = string.Format(selectSql, sortIdColumn, groupIdColumns);
				DataSet dataSet = new DataSet();
				this.myDBSetting.LoadDataSet(dataSet, "Master", selectSql, false, new object[0]);
				return dataSet;
			}
			/// <summary>
			/// Advanced search. It fills newDS "Master" with quotation detail lines that match
			/// criteria, and "Detail" with DO, IV, CS and SO lines whose source is those
			/// quotations. Each command gets its own copy of the criteria clause and the agent
			/// filter.
			/// </summary>
			public override void DetailListingAdvanceSearch(QuotationAdvanceCriteria criteria, DataSet newDS, QuotationListingReportTypeOption reportTypeOption, string checkEditColumnName)
			{
				this.oldDtlKeyList = "";
				// When the named relation can be removed, every relation in newDS is cleared, not
				// just that one.
				if (newDS.Relations.Contains("MasterDetailRelation") && newDS.Relations.CanRemove(newDS.Relations["MasterDetailRelation"]))
				{
					newDS.Relations.Clear();
				}
				DataTable masterTable = newDS.Tables["Master"];
				DataTable detailTable = newDS.Tables["Detail"];
				// User-defined fields are added to the SELECT, with header fields as QT<field> and
				// detail fields as QTDTL<field>. The basic search looks for the same aliases.
				string udfColumns = "";
				UDFUtil uDFUtil = new UDFUtil(this.myDBSetting);
				foreach (UDFColumn udfColumn in uDFUtil.GetUDF("QT"))
				{
					udfColumns = udfColumns + " , QT." + udfColumn.FieldName + " AS QT" + udfColumn.FieldName + " ";
				}
				foreach (UDFColumn detailUdfColumn in uDFUtil.GetUDF("QTDTL"))
				{
					udfColumns = udfColumns + " , B." + detailUdfColumn.FieldName + " AS QTDTL" + detailUdfColumn.FieldName + " ";
				}
				// One connection is shared by all five adapters. Fill opens a closed connection
				// and closes it again, and the finally block disposes it.
				SqlConnection sqlConnection = new SqlConnection(this.myDBSetting.ConnectionString);
				string masterSql = " Select QT.*, B.Description AS DtlDescription, B.*, I.ItemGroup, I.ItemType, D.DebtorType, D.AreaCode, Branch.BranchName, Project.Description AS ProjDesc, Dept.Description AS DeptDesc, B.Tax AS DtlTax, B.SubTotalExTax + B.Tax AS DtlTotalInTax, TaxType.Description AS DtlTaxTypeDesc " + udfColumns + " From QT  Inner Join QTDTL B on QT.DocKey = B.DocKey  Left Outer Join Debtor D On (QT.DebtorCode = D.AccNo)  Left Outer Join Branch ON (QT.BranchCode = Branch.BranchCode) AND (QT.DebtorCode = Branch.AccNo)  Left Outer Join Item I On (B.ItemCode = I.ItemCode)  LEFT OUTER JOIN Project On (B.ProjNo = Project.ProjNo)  LEFT OUTER JOIN Dept On (B.DeptNo = Dept.DeptNo)  LEFT OUTER JOIN TaxType On (B.TaxType = TaxType.TaxType)  Where {0} ";
				// Finds the DocNo of each quotation matching the criteria. Its {0} stays a
				// placeholder after it is inserted into the four queries below, and is filled in
				// there.
				string docNoSubquery = " Select A.DocNo From QT A  Inner Join QTDTL B on A.DocKey = B.DocKey  Left Outer Join Debtor C On (A.DebtorCode = C.AccNo)  Left Outer Join Item D On (B.ItemCode = D.ItemCode)  Where {0} ";
				// Lines of a target document whose FromDocType is 'QT' and whose FromDocNo is one
				// of the matching quotations. The 'DO' literal in DocType marks where each row in
				// the combined Detail table came from.
				string fromDOSql = " Select 'DO' AS DocType, B.FromDocDtlKey, A.DocNo, A.DocDate, B.Qty From DO A, DODTL B, QT Where  A.DocKey = B.DocKey AND B.FromDocType = 'QT' AND B.FromDocNo Is not null AND  B.FromDocDtlKey is not null AND  B.FromDocNo = QT.DocNo AND QT.DocNo IN ({0})";
				string fromIVSql = " Select 'IV' AS DocType, B.FromDocDtlKey, A.DocNo, A.DocDate, B.Qty From IV A, IVDTL B, QT Where  A.DocKey = B.DocKey AND B.FromDocType = 'QT' AND B.FromDocNo Is not null AND  B.FromDocDtlKey is not null AND  B.FromDocNo = QT.DocNo AND QT.DocNo IN ({0})";
				string fromCSSql = " Select 'CS' AS DocType, B.FromDocDtlKey, A.DocNo, A.DocDate, B.Qty From CS A, CSDTL B, QT Where  A.DocKey = B.DocKey AND B.FromDocType = 'QT' AND B.FromDocNo Is not null AND  B.FromDocDtlKey is not null AND  B.FromDocNo = QT.DocNo AND QT.DocNo IN ({0})";
				string fromSOSql = " Select 'SO' AS DocType, B.FromDocDtlKey, A.DocNo, A.DocDate, B.Qty From SO A, SODTL B, QT Where  A.DocKey = B.DocKey AND B.FromDocType = 'QT' AND B.FromDocNo Is not null AND  B.FromDocDtlKey is not null AND  B.FromDocNo = QT.DocNo AND QT.DocNo IN ({0})";
				// First formatting step: the subquery text replaces {0}, and the subquery's own
				// {0} becomes the placeholder for the second step further down.
				fromDOSql = string.Format(fromDOSql, docNoSubquery);
				fromIVSql = string.Format(fromIVSql, docNoSubquery);
				fromCSSql = string.Format(fromCSSql, docNoSubquery);
				fromSOSql = string.Format(fromSOSql, docNoSubquery);
				try
				{
					SqlDataAdapter masterAdapter = null;
					SqlDataAdapter doAdapter = null;
					SqlDataAdapter ivAdapter = null;
					SqlDataAdapter csAdapter = null;
					SqlDataAdapter soAdapter = null;
					SqlCommand masterCommand = new SqlCommand();
					masterCommand.Connection = sqlConnection;
					// A separate BuildSQL call is made for each command, since each call is given
					// the command its clause will run on.
					string criteriaWhere = criteria.BuildSQL(masterCommand);
					// An empty clause becomes (1=1), so "Where" always has a condition and later "
					// and " clauses can be appended.
					if (criteriaWhere == string.Empty)
					{
						criteriaWhere = "(1=1)";
					}
					masterSql = string.Format(masterSql, criteriaWhere);
					// Adds any sales-agent restriction for the current user. BuildSalesAgentSQL is
					// also given masterCommand.
					string agentFilter = this.myUserAuthentication.FilterAgent.BuildSalesAgentSQL(masterCommand, "QT.SalesAgent");
					if (agentFilter != "")
					{
						masterSql = masterSql + " and " + agentFilter;
					}
					// Adds the per-user restriction on QT rows when SQLHelper returns one.
					string filteredByUserSQL = SQLHelper.BuildFilteredByUserSQL(this.myDBSetting, "QT");
					if (filteredByUserSQL.Length > 0)
					{
						masterSql = masterSql + " AND " + filteredByUserSQL;
					}
					masterCommand.CommandText = masterSql;
					masterAdapter = new SqlDataAdapter(masterCommand);
					SqlCommand doCommand = new SqlCommand();
					SqlCommand ivCommand = new SqlCommand();
					SqlCommand csCommand = new SqlCommand();
					SqlCommand soCommand = new SqlCommand();
					doCommand.Connection = sqlConnection;
					ivCommand.Connection = sqlConnection;
					csCommand.Connection = sqlConnection;
					soCommand.Connection = sqlConnection;
					string doCriteriaWhere = criteria.BuildSQL(doCommand);
					if (doCriteriaWhere == string.Empty)
					{
						doCriteriaWhere = "(1=1)";
					}
					// Second formatting step: the criteria clause fills the placeholder inside the
					// DocNo subquery.
					fromDOSql = string.Format(fromDOSql, doCriteriaWhere);
					string ivCriteriaWhere = criteria.BuildSQL(ivCommand);
					if (ivCriteriaWhere == string.Empty)
					{
						ivCriteriaWhere = "(1=1)";
					}
					fromIVSql = string.Format(fromIVSql, ivCriteriaWhere);
					string csCriteriaWhere = criteria.BuildSQL(csCommand);
					if (csCriteriaWhere == string.Empty)
					{
						csCriteriaWhere = "(1=1)";
					}
					fromCSSql = string.Format(fromCSSql, csCriteriaWhere);
					string soCriteriaWhere = criteria.BuildSQL(soCommand);
					if (soCriteriaWhere == string.Empty)
					{
						soCriteriaWhere = "(1=1)";
					}
					fromSOSql = string.Format(fromSOSql, soCriteriaWhere);
					// The agent filter goes after the IN (...) list, so it applies to the outer QT
					// table joined in the DO query.
					string doAgentFilter = this.myUserAuthentication.FilterAgent.BuildSalesAgentSQL(doCommand, "QT.SalesAgent");
					if (doAgentFilter != "")
					{
						fromDOSql = fromDOSql + " and " + doAgentFilter;
					}
					string ivAgentFilter = this.myUserAuthentication.FilterAgent.BuildSalesAgentSQL(ivCommand, "QT.SalesAgent");
					if (ivAgentFilter != "")
					{
						fromIVSql = fromIVSql + " and " + ivAgentFilter;
					}
					string csAgentFilter = this.myUserAuthentication.FilterAgent.BuildSalesAgentSQL(csCommand, "QT.SalesAgent");
					if (csAgentFilter != "")
					{
						fromCSSql = fromCSSql + " and " + csAgentFilter;
					}
					string soAgentFilter = this.myUserAuthentication.FilterAgent.BuildSalesAgentSQL(soCommand, "QT.SalesAgent");
					if (soAgentFilter != "")
					{
						fromSOSql = fromSOSql + " and " + soAgentFilter;
					}
					doCommand.CommandText = fromDOSql;
					ivCommand.CommandText = fromIVSql;
					csCommand.CommandText = fromCSSql;
					soCommand.CommandText = fromSOSql;
					doAdapter = new SqlDataAdapter(doCommand);
					ivAdapter = new SqlDataAdapter(ivCommand);
					csAdapter = new SqlDataAdapter(csCommand);
					soAdapter = new SqlDataAdapter(soCommand);
					long[] checkedDtlKeys = null;
					// Without KeepSearchResult, both tables are emptied and the new results
					// replace the old ones. With it, rows are added to the existing results and
					// the check marks are carried over.
					if (!criteria.KeepSearchResult)
					{
						newDS.Tables["Detail"].Clear();
						masterTable.Clear();
					}
					else
					{
						if (checkEditColumnName.Length > 0 && masterTable.Rows.Count > 0)
						{
							// Collects the DtlKey of every row whose check column is true, so
							// those marks can be restored after the fill.
							DataRow[] checkedRows = masterTable.Select(string.Format("{0} = true", checkEditColumnName));
							checkedDtlKeys = new long[checkedRows.Length];
							for (int i = 0; i < checkedRows.Length; i++)
							{
								checkedDtlKeys[i] = CYDETOR.Data.Convert.ToInt64(checkedRows[i]["DtlKey"]);
							}
						}
					}
					// If the table has a primary key, Fill updates rows with the same key instead
					// of adding duplicates. The key is set below, after the first fill.
					masterAdapter.Fill(masterTable);
					// All four document types append to the same "Detail" table.
					doAdapter.Fill(newDS, "Detail");
					ivAdapter.Fill(newDS, "Detail");
					csAdapter.Fill(newDS, "Detail");
					soAdapter.Fill(newDS, "Detail");
					// DtlKey becomes the primary key when none is set. Rows.Find below needs a
					// primary key.
					if (masterTable.PrimaryKey.Length == 0)
					{
						masterTable.PrimaryKey = new DataColumn[]
						{
							masterTable.Columns["DtlKey"]
						};
					}
					// Sets the check column again on each remembered key that is still present.
					// Keys no longer returned are ignored.
					if (checkedDtlKeys != null)
					{
						foreach (long key in checkedDtlKeys)
						{
							DataRow dataRow = masterTable.Rows.Find(key);
							if (dataRow != null)
							{
								dataRow[checkEditColumnName] = true;
							}
						}
					}
				}
				catch (Exception ex)
				{
					// SQL errors go to DataError.HandleSqlException first. Everything except a
					// ConstraintException is then rethrown, so a constraint failure during the
					// fill ends the method with whatever rows were loaded.
					if (ex is SqlException)
					{
						DataError.HandleSqlException((SqlException)ex);
					}
					if (!(ex is System.Data.ConstraintException))
					{
						throw;
					}
				}
				finally
				{
					sqlConnection.Close();
					sqlConnection.Dispose();
				}
			}
			/// <summary>
			/// Basic search. It turns the comma-separated columnName into a SELECT list, fills
			/// newDS "Master" with matching quotation detail lines, and optionally keeps earlier
			/// results and check marks.
			/// </summary>
			public override void DetailListingBasicSearch(QuotationDetailReportingCriteria criteria, string columnName, DataSet newDS, string chkEditColumnName)
			{
				this.oldDtlKeyList = "";
				if (newDS.Relations.Contains("MasterDetailRelation") && newDS.Relations.CanRemove(newDS.Relations["MasterDetailRelation"]))
				{
					newDS.Relations.Clear();
				}
				DataTable masterTable = newDS.Tables["Master"];
				DataTable detailTable = newDS.Tables["Detail"];
				// QTDTL.DtlKey and the debtor, item and branch columns are always selected. DtlKey
				// supplies the primary key, and the others are the names that are skipped when the
				// SELECT list is built.
				string selectSqlFormat = " SELECT {0}, QT.ShipVia, QT.ShipInfo, D.DebtorType, D.AreaCode, QTDTL.DtlKey, I.ItemGroup, I.ItemType, Branch.BranchName FROM QT  INNER JOIN QTDTL on QT.DocKey = QTDTL.DocKey  LEFT OUTER JOIN Debtor D ON (QT.DebtorCode = D.AccNo)  LEFT OUTER JOIN Branch ON (QT.BranchCode = Branch.BranchCode) AND (QT.DebtorCode = Branch.AccNo)  LEFT OUTER JOIN Item I On (QTDTL.ItemCode = I.ItemCode)  LEFT OUTER JOIN Project On (QTDTL.ProjNo = Project.ProjNo)  LEFT OUTER JOIN Dept On (QTDTL.DeptNo = Dept.DeptNo)  LEFT OUTER JOIN TaxType On (QTDTL.TaxType = TaxType.TaxType)  WHERE {1}";
				// Every entry must be non-empty after trimming. An empty entry reaches
				// string.Replace with an empty old value below, and that throws.
				string[] selectedNames = columnName.Split(new char[]
				{
					','
				});
				// columnName is reused to hold the SQL SELECT list built from the entries.
				columnName = string.Empty;
				string[] detailColumnNames = new string[]
				{
					"ItemCode",
					"Location",
					"DtlDescription",
					"FurtherDescription",
					"ProjNo",
					"DeptNo",
					"UOM",
					"Qty",
					"Rate",
					"SmallestQty",
					"TransferedQty",
					"UnitPrice",
					"Discount",
					"DiscountAmt",
					"TaxType",
					"TaxRate",
					"DtlTax",
					"SubTotal",
					"LocalSubTotal",
					"DtlTransferable",
					"DeliveryDate",
					"ProjDesc",
					"DeptDesc",
					"SubTotalExTax",
					"DtlTotalInTax",
					"DtlTaxTypeDesc"
				};
				bool isMapped = false;
				foreach (string selectedName in selectedNames)
				{
					// Each entry is checked against detail names first, then QT and QTDTL
					// user-defined fields. Whatever is left is treated as a QT column. Example:
					// "DocNo, ItemCode, DtlTax" becomes "QT.DocNo,QTDTL.ItemCode,QTDTL.Tax as
					// DtlTax".
					string fieldName = selectedName.Trim();
					isMapped = false;
					foreach (string detailColumnName in detailColumnNames)
					{
						if (detailColumnName == fieldName)
						{
							isMapped = true;
							// Some grid names differ from their database columns or are computed,
							// so they get an alias. DtlTotalInTax, for example, becomes
							// SubTotalExTax + Tax.
							if (detailColumnName == "DtlDescription")
							{
								columnName += fieldName.Replace(fieldName, "QTDTL.Description as " + fieldName + ",");
								break;
							}
							if (detailColumnName == "DtlTax")
							{
								columnName += fieldName.Replace(fieldName, "QTDTL.Tax as " + fieldName + ",");
								break;
							}
							if (detailColumnName == "DtlTransferable")
							{
								columnName += fieldName.Replace(fieldName, "QTDTL.Transferable as " + fieldName + ",");
								break;
							}
							if (detailColumnName == "ProjDesc")
							{
								columnName += fieldName.Replace(fieldName, "Project.Description as " + fieldName + ",");
								break;
							}
							if (detailColumnName == "DeptDesc")
							{
								columnName += fieldName.Replace(fieldName, "Dept.Description as " + fieldName + ",");
								break;
							}
							if (detailColumnName == "DtlTotalInTax")
							{
								columnName += fieldName.Replace(fieldName, "QTDTL.SubTotalExTax + QTDTL.Tax as " + fieldName + ",");
								break;
							}
							if (detailColumnName == "DtlTaxTypeDesc")
							{
								columnName += fieldName.Replace(fieldName, "TaxType.Description as " + fieldName + ",");
								break;
							}
							// Replacing the whole field name with the new text simply returns that
							// new text, here "QTDTL.<name>,".
							columnName += fieldName.Replace(fieldName, "QTDTL." + fieldName + ",");
							break;
						}
					}
					// A new UDFUtil is made and both UDF lists are read again for every entry.
					// Matching uses the trimmed entry against the prefixed names that the advanced
					// search produces.
					UDFUtil uDFUtil = new UDFUtil(this.myDBSetting);
					foreach (UDFColumn udfColumn in uDFUtil.GetUDF("QT"))
					{
						if ("QT" + udfColumn.FieldName == selectedName.Trim())
						{
							columnName += "QT.";
							columnName += udfColumn.FieldName;
							columnName += " AS QT";
							columnName += udfColumn.FieldName;
							columnName += ",";
							isMapped = true;
							break;
						}
					}
					foreach (UDFColumn detailUdfColumn in uDFUtil.GetUDF("QTDTL"))
					{
						if ("QTDTL" + detailUdfColumn.FieldName == selectedName.Trim())
						{
							columnName = columnName + "QTDTL." + detailUdfColumn.FieldName + " AS QTDTL" + detailUdfColumn.FieldName + ",";
							isMapped = true;
							break;
						}
					}
					// These five names are already in the fixed SELECT from their joined tables,
					// so they are not added again as QT columns.
					if (!isMapped && !(fieldName == "AreaCode") && !(fieldName == "DebtorType") && !(fieldName == "ItemGroup") && !(fieldName == "ItemType") && !(fieldName == "BranchName"))
					{
						columnName += fieldName.Replace(fieldName, "QT." + fieldName + ",");
					}
				}
				// Each mapped entry ends with a comma, so the final one is removed. If nothing is
				// mapped, the list is empty and {0} gets no columns.
				if (columnName.EndsWith(","))
				{
					columnName = columnName.Remove(columnName.Length - 1, 1);
				}
				columnName = columnName.Trim();
				string selectSql = string.Empty;
				SqlConnection sqlConnection = new SqlConnection(this.myDBSetting.ConnectionString);
				try
				{
					SqlCommand sqlCommand = new SqlCommand();
					sqlCommand.Connection = sqlConnection;
					// GetWhereSQL is given sqlCommand so its clause belongs to the command that
					// runs it. An empty clause becomes (1=1).
					string whereSQL = this.GetWhereSQL(criteria, sqlCommand);
					if (whereSQL == string.Empty)
					{
						selectSql = string.Format(selectSqlFormat, columnName, "(1=1)");
					}
					else
					{
						selectSql = string.Format(selectSqlFormat, columnName, whereSQL);
					}
					string agentFilter = this.myUserAuthentication.FilterAgent.BuildSalesAgentSQL(sqlCommand, "QT.SalesAgent");
					if (agentFilter != string.Empty)
					{
						selectSql = selectSql + " AND " + agentFilter;
					}
					string filteredByUserSQL = SQLHelper.BuildFilteredByUserSQL(this.myDBSetting, "QT");
					if (filteredByUserSQL.Length > 0)
					{
						selectSql = selectSql + " AND " + filteredByUserSQL;
					}
					// Without package details, only top-level lines are kept (no PackageDocKey and
					// no ParentDtlKey). With package details but with masters excluded, only the
					// PackageDocKey check applies.
					if (!criteria.IncludeItemPackageDetail)
					{
						selectSql += " AND QTDTL.PackageDocKey IS NULL AND QTDTL.ParentDtlKey IS NULL";
					}
					else
					{
						if (criteria.ExcludeItemPackageMaster)
						{
							selectSql += " AND QTDTL.PackageDocKey IS NULL";
						}
					}
					sqlCommand.CommandText = selectSql;
					SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(sqlCommand);
					// Same keep-and-recheck scheme as the advanced search, based on DtlKey.
					long[] checkedDtlKeys = null;
					if (!criteria.KeepSearchResult)
					{
						detailTable.Clear();
						masterTable.Clear();
					}
					else
					{
						if (chkEditColumnName.Length > 0 && masterTable.Rows.Count > 0)
						{
							DataRow[] checkedRows = masterTable.Select(string.Format("{0} = true", chkEditColumnName));
							checkedDtlKeys = new long[checkedRows.Length];
							for (int k = 0; k < checkedRows.Length; k++)
							{
								checkedDtlKeys[k] = CYDETOR.Data.Convert.ToInt64(checkedRows[k]["DtlKey"]);
							}
						}
					}
					sqlConnection.Open();
					// The primary key is set after the first fill. Later fills with
					// KeepSearchResult update rows with the same DtlKey instead of adding new
					// ones.
					sqlDataAdapter.Fill(masterTable);
					if (masterTable.PrimaryKey.Length == 0)
					{
						masterTable.PrimaryKey = new DataColumn[]
						{
							masterTable.Columns["DtlKey"]
						};
					}
					// Only DocNo and Date sorting are applied to the default view. Other SortBy
					// values leave the view order as it is.
					if (criteria.SortBy == DetailListingSortByOption.DocNo_QuoteRef)
					{
						masterTable.DefaultView.Sort = "DocNo";
					}
					else
					{
						if (criteria.SortBy == DetailListingSortByOption.Date)
						{
							masterTable.DefaultView.Sort = "DocDate";
						}
					}
					// Only keys still found after the fill get their check mark back.
					if (checkedDtlKeys != null)
					{
						foreach (long key in checkedDtlKeys)
						{
							DataRow dataRow = masterTable.Rows.Find(key);
							if (dataRow != null)
							{
								dataRow[chkEditColumnName] = true;
							}
						}
					}
				}
				catch (Exception ex)
				{
					if (ex is SqlException)
					{
						DataError.HandleSqlException((SqlException)ex);
					}
					if (!(ex is System.Data.ConstraintException))
					{
						throw;
					}
				}
				finally
				{
					sqlConnection.Close();
					sqlConnection.Dispose();
				}
			}
			/// <summary>
			/// Joins all detail-report filters with AND, then adds the cancelled and approval
			/// conditions. Each condition starts with " And " only when earlier text exists.
			/// Returns "" when no filter and no status option produce a condition.
			/// </summary>
			protected string GetWhereSQL(QuotationDetailReportingCriteria reportingCriteria, SqlCommand cmd)
			{
				string whereSQL = "";
				// Fourteen filters are added. DeliveryDateFilter is included here, but
				// PreparingDetailListingReportDataSet does not show it.
				SearchCriteria searchCriteria = new SearchCriteria();
				searchCriteria.AddFilter(reportingCriteria.DateFilter);
				searchCriteria.AddFilter(reportingCriteria.AgentFilter);
				searchCriteria.AddFilter(reportingCriteria.CurrencyFilter);
				searchCriteria.AddFilter(reportingCriteria.DebtorFilter);
				searchCriteria.AddFilter(reportingCriteria.DocumentFilter);
				searchCriteria.AddFilter(reportingCriteria.AreaFilter);
				searchCriteria.AddFilter(reportingCriteria.DebtorTypeFilter);
				searchCriteria.AddFilter(reportingCriteria.ItemCodeFilter);
				searchCriteria.AddFilter(reportingCriteria.ItemGroupFilter);
				searchCriteria.AddFilter(reportingCriteria.ItemTypeFilter);
				searchCriteria.AddFilter(reportingCriteria.LocationFilter);
				searchCriteria.AddFilter(reportingCriteria.ProjecNoFilter);
				searchCriteria.AddFilter(reportingCriteria.DeptNoFilter);
				searchCriteria.AddFilter(reportingCriteria.DeliveryDateFilter);
				// MatchAll makes a row satisfy every filter instead of any one of them.
				searchCriteria.MatchAll = true;
				string criteriaWhere = searchCriteria.BuildSQL(cmd);
				if (criteriaWhere.Length > 0)
				{
					whereSQL = criteriaWhere;
				}
				// UnCancelled keeps rows with Cancelled = 'F', and Cancelled keeps rows with 'T'.
				// Any other option adds no cancelled condition.
				if (reportingCriteria.IsPrintCancelled == SearchFilter.CancelledDocumentOption.UnCancelled)
				{
					if (whereSQL.Length > 0)
					{
						whereSQL += " And QT.Cancelled = 'F' ";
					}
					else
					{
						whereSQL += " QT.Cancelled = 'F' ";
					}
				}
				else
				{
					if (reportingCriteria.IsPrintCancelled == SearchFilter.CancelledDocumentOption.Cancelled)
					{
						if (whereSQL.Length > 0)
						{
							whereSQL += " And QT.Cancelled = 'T' ";
						}
						else
						{
							whereSQL += " QT.Cancelled = 'T' ";
						}
					}
				}
				// ShowAll adds no approval condition, so every quotation is returned. Any other
				// option except unapproved adds "ApprovalUserID is not null".
				if (reportingCriteria.IsPrintApproved != IsPrintApprovedDocumentOptions.ShowAll && reportingCriteria.IsPrintApproved != IsPrintApprovedDocumentOptions.ShowUnApprovedQuotation)
				{
					// For example, with no filters and an approved-only option, the result is just
					// " QT.ApprovalUserID is not null ".
					if (whereSQL.Length > 0)
					{
						whereSQL += " And QT.ApprovalUserID is not null ";
					}
					else
					{
						whereSQL += " QT.ApprovalUserID is not null ";
					}
				}
				else
				{
					if (reportingCriteria.IsPrintApproved == IsPrintApprovedDocumentOptions.ShowUnApprovedQuotation)
					{
						if (whereSQL.Length > 0)
						{
							whereSQL += " And QT.ApprovalUserID is null ";
						}
						else
						{
							whereSQL += " QT.ApprovalUserID is null ";
						}
					}
				}
				return whereSQL;
			}
			/// <summary>
			/// Builds the detail subquery used when package details are included. Every QTDTL line
			/// is joined to its item, location, project, department, UOM, balance and tax type
			/// rows, and the QTDTL user-defined columns are added under alias A.
			/// </summary>
			protected string CreateViewQuotationDetailSqlString()
			{
				UDFUtil uDFUtil = new UDFUtil(this.myDBSetting);
				string uDFSQLColumns = uDFUtil.GetUDFSQLColumns("A", "QTDTL");
				// UnitPriceAfterDiscount is SubTotal / Qty, or SubTotal when Qty is 0. For
				// example, SubTotal 90 and Qty 3 give 30. SubTotalWithTax treats a null Tax or
				// SubTotal as 0, so Tax null with SubTotal 100 gives 100. G.BalQty appears under
				// two aliases.
				return "SELECT A.DtlKey, A.DocKey, A.Seq, A.Numbering, A.MainItem, A.Description, A.FurtherDescription, A.Qty, A.SmallestQty, A.TransferedQty, A.UnitPrice, A.Discount, A.DiscountAmt, A.UserUOM, A.PrintOut, A.SmallestUnitPrice, CASE WHEN A.Qty = 0 THEN A.SubTotal ELSE A.SubTotal / A.Qty END AS UnitPriceAfterDiscount, H.*, A.Tax, A.LocalTax, A.SubTotal, A.LocalSubTotal, A.SubTotalExTax, A.Transferable, A.CalcByPercent, A.AddToSubTotal, A.Indent, A.DtlType, A.Rate, A.DeliveryDate, A.EstimatedDeliveryDate, A.PackageDocKey, A.FontStyle, COALESCE(A.Tax,0)+COALESCE(A.SubTotal,0) AS SubTotalWithTax, B.*, C.*, D.*, E.*, F.*, G.BalQty AS LocationBalQty, G.BalQty AS BatchBalQty " + uDFSQLColumns + "FROM QTDTL A LEFT OUTER JOIN vItem B ON (A.ItemCode=B.ItemCode) LEFT OUTER JOIN vLocation C ON (A.Location=C.Location) LEFT OUTER JOIN vProject D ON (A.ProjNo=D.ProjNo) LEFT OUTER JOIN vDept E ON (A.DeptNo=E.DeptNo) LEFT OUTER JOIN vItemUOM F ON (A.ItemCode=F.UOMItemCode AND A.UOM=F.UOM) LEFT OUTER JOIN ItemBalQty G ON (A.ItemCode=G.ItemCode AND A.UOM=G.UOM AND A.Location=G.Location) LEFT OUTER JOIN vTaxType H ON (A.TaxType=H.TaxType)";
			}
		}
	}
}
