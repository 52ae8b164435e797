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
	/// Factory-built report for the quotation detail listing. The base class returns null data;
	/// only the nested SQL subclass loads rows, so callers must obtain instances through Create.
	/// </summary>
	public class QuotationDetailListingReport : QuotationCommand
	{
		public const string DetailListingReportStyle = "Quotation Detail Listing";
		protected DetailListingGroupByOption oldGroupBy;
		protected DetailListingSortByOption oldSortBy;
		protected bool oldShowCriteria;
		protected bool oldIncItemPackageDetail;
		protected bool oldExcItemPackageMaster;
		/// <summary>
		/// Starts as a plain object so the first print or preview always has something to compare
		/// against. The cache is refreshed only when one of the six remembered settings below
		/// differs from the current request.
		/// </summary>
		protected object oldDataSource = new object();
		/// <summary>
		/// The searches reset this to "" so the next print or preview reloads data even when the
		/// key list text is unchanged, because the underlying rows may have changed.
		/// </summary>
		protected string oldDtlKeyList = "";
		internal QuotationDetailListingReport(DBSetting dbSetting) : base(dbSetting)
		{
		}
		/// <summary>
		/// Returns a report only for SQL Server settings. For any other server type,
		/// ThrowServerTypeNotSupportedException is called and, if it returns, the result stays
		/// null.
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
		protected virtual DataSet LoadOutStandingDetailReportData(string docKeys, string dtlKeys)
		{
			return null;
		}
		protected virtual DataSet LoadOutStandingDetailReportDesignerData()
		{
			return null;
		}
		protected virtual DataSet LoadDetailListingReportData(string dtlKeys, QuotationDetailReportingCriteria criteria)
		{
			return null;
		}
		protected virtual DataSet LoadDetailListingReportDesignerData()
		{
			return null;
		}
		public virtual void DetailListingBasicSearch(QuotationDetailReportingCriteria criteria, string columnName, DataSet newDS, string chkEditColumnName)
		{
		}
		public virtual void OutStandingDetailListingBasicSearch(QuotationDetailReportingCriteria criteria, string columnName, DataSet newDS, string checkEditColumnName)
		{
		}
		public virtual void DetailListingAdvanceSearch(QuotationAdvanceCriteria criteria, DataSet newDS, QuotationListingReportTypeOption reportTypeOption, string checkEditColumnName)
		{
		}
		public void PrintDetailListingReport(string dtlKeys, QuotationDetailReportingCriteria criteria, bool isDefaultReport)
		{
			// The cache key covers the detail key list, grouping, sorting, criteria display and
			// both item package flags. Any other criteria change, such as a different date range
			// text, reuses the cached data source and prints the old criteria rows. The string
			// comparison is case-sensitive.
			if (string.Compare(this.oldDtlKeyList, dtlKeys, false) != 0 || this.oldGroupBy != criteria.GroupBy || this.oldSortBy != criteria.SortBy || this.oldShowCriteria != criteria.IsShowCriteria || this.oldIncItemPackageDetail != criteria.IncludeItemPackageDetail || this.oldExcItemPackageMaster != criteria.ExcludeItemPackageMaster)
			{
				// The data source is rebuilt before the remembered settings are updated. If
				// loading throws, the old settings remain, and the next call tries again.
				this.oldDataSource = this.GetDetailListingReportDataSource(dtlKeys, criteria);
				this.oldDtlKeyList = dtlKeys;
				this.oldGroupBy = criteria.GroupBy;
				this.oldSortBy = criteria.SortBy;
				this.oldShowCriteria = criteria.IsShowCriteria;
				this.oldIncItemPackageDetail = criteria.IncludeItemPackageDetail;
				this.oldExcItemPackageMaster = criteria.ExcludeItemPackageMaster;
			}
			// The report title is localized, but the report style name passed to ReportTool is the
			// fixed "Quotation Detail Listing", matching DetailListingReportStyle.
			ReportInfo reportInfo = new ReportInfo(Localizer.GetString(QuotationString.QuotationDetailListing, new object[0]), "INV_SALES_QT_DTLLIST_REPORT_PRINT", "INV_SALES_QT_DTLLIST_REPORT_EXPORT", criteria.ReadableText);
			ReportTool.PrintReport("Quotation Detail Listing", this.oldDataSource, this.myDBSetting, isDefaultReport, base.ReportOption, reportInfo);
		}
		public void PreviewDetailListingReport(string dtlKeys, QuotationDetailReportingCriteria criteria, bool isDefaultReport)
		{
			// This is the same cache test as in PrintDetailListingReport. Print and preview share
			// one cache, so a preview followed by a print with the same settings queries only
			// once.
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
			ReportTool.PreviewReport("Quotation Detail Listing", this.oldDataSource, this.myDBSetting, isDefaultReport, false, base.ReportOption, reportInfo);
		}
		/// <summary>
		/// Moves the first loaded table into the report data set and adds a single-row "Report
		/// Option" table that describes the criteria for the report layout. The table is moved
		/// rather than copied because a DataTable can belong to only one DataSet, so dsReportData
		/// loses that table.
		/// </summary>
		private DocumentReportDataSet PreparingDetailListingReportDataSet(DataSet dsReportData, QuotationDetailReportingCriteria criteria, string dataName)
		{
			DocumentReportDataSet documentReportDataSet = new DocumentReportDataSet(this.myDBSetting, dataName, "Quotation Master");
			DataTable dataTable = dsReportData.Tables[0];
			dsReportData.Tables.Remove(dataTable);
			documentReportDataSet.Tables.Add(dataTable);
			DataTable dataTable2 = new DataTable("Report Option");
			dataTable2.Columns.Add("Criteria", typeof(string));
			dataTable2.Columns.Add("ShowCriteria", typeof(string));
			dataTable2.Columns.Add("GroupBy", typeof(string));
			dataTable2.Columns.Add("SortBy", typeof(string));
			dataTable2.Columns.Add("FromDate", typeof(DateTime));
			dataTable2.Columns.Add("ToDate", typeof(DateTime));
			dataTable2.Columns.Add("DocumentFilterTypeString", typeof(string));
			dataTable2.Columns.Add("DebtorFilterTypeString", typeof(string));
			dataTable2.Columns.Add("DebtorTypeFilterTypeString", typeof(string));
			dataTable2.Columns.Add("SalesAgentFilterTypeString", typeof(string));
			dataTable2.Columns.Add("CurrencyFilterTypeString", typeof(string));
			dataTable2.Columns.Add("AreaFilterTypeString", typeof(string));
			dataTable2.Columns.Add("SalesLocationFilterTypeString", typeof(string));
			dataTable2.Columns.Add("CancelledStatus", typeof(string));
			// The designer passes null criteria, so defaults are used to still produce one option
			// row.
			if (criteria == null)
			{
				criteria = new QuotationDetailReportingCriteria();
			}
			DataRow dataRow = dataTable2.NewRow();
			dataRow["Criteria"] = criteria.ReadableText;
			dataRow["ShowCriteria"] = (criteria.IsShowCriteria ? "Yes" : "No");
			// GroupBy and SortBy are enums stored into string columns, so the row holds their
			// names, such as "DebtorCode".
			dataRow["GroupBy"] = criteria.GroupBy;
			dataRow["SortBy"] = criteria.SortBy;
			if (criteria.DateFilter.Type == SearchFilter.FilterType.Range)
			{
				// A range filter with a blank end is treated as open. A missing From becomes
				// DateTime.MinValue and a missing To becomes DateTime.MaxValue, so the layout can
				// always print a from/to pair.
				if (criteria.DateFilter.From == null || criteria.DateFilter.From.ToString().Length == 0)
				{
					dataRow["FromDate"] = DateTime.MinValue;
				}
				else
				{
					dataRow["FromDate"] = (DateTime)criteria.DateFilter.From;
				}
				if (criteria.DateFilter.To == null || criteria.DateFilter.To.ToString().Length == 0)
				{
					dataRow["ToDate"] = DateTime.MaxValue;
				}
				else
				{
					dataRow["ToDate"] = (DateTime)criteria.DateFilter.To;
				}
			}
			else
			{
				// A filter type other than Range stores the full span instead, not the filter's
				// values.
				dataRow["FromDate"] = DateTime.MinValue;
				dataRow["ToDate"] = DateTime.MaxValue;
			}
			dataRow["DocumentFilterTypeString"] = criteria.DocumentFilter.ToFilterTypeString();
			dataRow["DebtorFilterTypeString"] = criteria.DebtorFilter.ToFilterTypeString();
			dataRow["DebtorTypeFilterTypeString"] = criteria.DebtorTypeFilter.ToFilterTypeString();
			dataRow["SalesAgentFilterTypeString"] = criteria.AgentFilter.ToFilterTypeString();
			dataRow["CurrencyFilterTypeString"] = criteria.CurrencyFilter.ToFilterTypeString();
			dataRow["AreaFilterTypeString"] = criteria.AreaFilter.ToFilterTypeString();
			dataRow["SalesLocationFilterTypeString"] = criteria.SalesLocationFilter.ToFilterTypeString();
			// Any option other than ShowAll or ShowCancelled is labelled "Show Uncancelled".
			if (criteria.IsPrintCancelled == SearchFilter.CancelledDocumentOption.All)
			{
				dataRow["CancelledStatus"] = "Show All";
			}
			else
			{
				if (criteria.IsPrintCancelled == SearchFilter.CancelledDocumentOption.Cancelled)
				{
					dataRow["CancelledStatus"] = "Show Cancelled";
				}
				else
				{
					dataRow["CancelledStatus"] = "Show Uncancelled";
				}
			}
			dataTable2.Rows.Add(dataRow);
			documentReportDataSet.Tables.Add(dataTable2);
			// The default tables are added last, after the report's own tables, so those keep
			// their names and positions.
			documentReportDataSet.AddDefaultTables();
			return documentReportDataSet;
		}
		public object GetDetailListingReportDataSource(string dtlKeys, QuotationDetailReportingCriteria criteria)
		{
			DataSet dsReportData = this.LoadDetailListingReportData(dtlKeys, criteria);
			return this.PreparingDetailListingReportDataSet(dsReportData, criteria, "Quotation Detail Listing");
		}
		public object GetDetailListingReportDesignerDataSource()
		{
			DataSet dsReportData = this.LoadDetailListingReportDesignerData();
			return this.PreparingDetailListingReportDataSet(dsReportData, null, "Quotation Detail Listing");
		}
		public class QuotationDetailListingReportSQL : QuotationDetailListingReport
		{
			internal QuotationDetailListingReportSQL(DBSetting dbSetting) : base(dbSetting)
			{
			}
			/// <summary>
			/// The SQL is built with two placeholders: {0} takes the SortID column and {1} takes
			/// the GroupID columns. Rows are limited to the given detail keys, which are passed as
			/// a single parameter and split by LIST on the server.
			/// </summary>
			protected override DataSet LoadDetailListingReportData(string dtlKeys, QuotationDetailReportingCriteria criteria)
			{
				string text;
				// The package detail view is used only when package details are included.
				// Otherwise the plain vQuotationDetail view is joined. Only the include-master
				// branch orders by DtlKey.
				if (criteria.IncludeItemPackageDetail)
				{
					string text2 = this.CreateViewQuotationDetailSqlString();
					if (criteria.ExcludeItemPackageMaster)
					{
						// The WHERE clause is appended inside the derived table, so it filters
						// package rows on the QTDTL alias A. That is not the outer vQuotation A.
						text = "Select A.*, B.* {0} {1} From vQuotation A Inner Join (" + text2 + " WHERE A.PackageDocKey IS NULL) B On (A.DocKey = B.DocKey) Where B.DtlKey In (SELECT * FROM LIST(@DtlKeyList))";
					}
					else
					{
						text = "Select A.*, B.* {0} {1} From vQuotation A Inner Join (" + text2 + ") B On (A.DocKey = B.DocKey) Where B.DtlKey In (SELECT * FROM LIST(@DtlKeyList)) ORDER By B.DtlKey";
					}
				}
				else
				{
					text = "Select A.*, B.* {0} {1} From vQuotation A Inner Join vQuotationDetail B On (A.DocKey = B.DocKey) Where B.DtlKey In (SELECT * FROM LIST(@DtlKeyList))";
				}
				// If no sort option matches, text3 stays empty and no SortID column is produced.
				// In the same way, a group option outside the list leaves text4 empty and produces
				// no GroupID columns.
				string text3 = "";
				string text4 = "";
				if (criteria.SortBy == DetailListingSortByOption.DocNo_QuoteRef)
				{
					text3 = ",A.DocNo AS SortID";
				}
				else
				{
					if (criteria.SortBy == DetailListingSortByOption.Date)
					{
						// Style 112 gives yyyymmdd, for example 20240315, so the text order
						// matches the date order.
						text3 = ",convert(nvarchar(10),A.DocDate,112) AS SortID ";
					}
					else
					{
						if (criteria.SortBy == DetailListingSortByOption.DebtorCode)
						{
							text3 = ",A.DebtorCode AS SortID";
						}
						else
						{
							if (criteria.SortBy == DetailListingSortByOption.DebtorName)
							{
								text3 = ",A.DebtorName AS SortID";
							}
							else
							{
								if (criteria.SortBy == DetailListingSortByOption.DebtorType)
								{
									text3 = ",A.DebtorType AS SortID";
								}
								else
								{
									if (criteria.SortBy == DetailListingSortByOption.Agent)
									{
										text3 = ",A.SalesAgent AS SortID";
									}
									else
									{
										if (criteria.SortBy == DetailListingSortByOption.Area)
										{
											text3 = ",A.DebtorAreaCode AS SortID";
										}
										else
										{
											if (criteria.SortBy == DetailListingSortByOption.ItemCode)
											{
												text3 = ",B.ItemCode AS SortID";
											}
											else
											{
												if (criteria.SortBy == DetailListingSortByOption.ItemGroup)
												{
													text3 = ",B.ItemGroup AS SortID";
												}
												else
												{
													if (criteria.SortBy == DetailListingSortByOption.ItemType)
													{
														text3 = ",B.ItemType AS SortID";
													}
													else
													{
														if (criteria.SortBy == DetailListingSortByOption.Location)
														{
															text3 = ",B.Location AS SortID";
														}
														else
														{
															if (criteria.SortBy == DetailListingSortByOption.ProjectNo)
															{
																text3 = ",B.ProjNo AS SortID";
															}
															else
															{
																if (criteria.SortBy == DetailListingSortByOption.DepartmentNo)
																{
																	text3 = ",B.DeptNo AS SortID";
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
				// NoGroup still emits empty GroupID columns so the layout always finds the fields
				// it binds to.
				if (criteria.GroupBy == DetailListingGroupByOption.NoGroup)
				{
					text4 = ",'' AS GroupID, '' AS GroupIDName, '' AS GroupIDDisplay, '' AS GroupIDDescription ";
				}
				else
				{
					if (criteria.GroupBy == DetailListingGroupByOption.DebtorCode)
					{
						text4 = ",A.DebtorCode AS GroupID, 'Debtor Code' AS GroupIDName, A.DebtorCode AS GroupIDDisplay, A.DebtorName AS GroupIDDescription ";
					}
					else
					{
						if (criteria.GroupBy == DetailListingGroupByOption.DebtorType)
						{
							text4 = ",A.DebtorType AS GroupID, 'Debtor Type' AS GroupIDName, A.DebtorType AS GroupIDDisplay, A.DebtorTypeDescription AS GroupIDDescription ";
						}
						else
						{
							if (criteria.GroupBy == DetailListingGroupByOption.Agent)
							{
								text4 = ",A.SalesAgent AS GroupID, 'Sales Agent' AS GroupIDName, A.SalesAgent AS GroupIDDisplay, A.SalesAgentDescription AS GroupIDDescription ";
							}
							else
							{
								if (criteria.GroupBy == DetailListingGroupByOption.Currency)
								{
									text4 = ",A.CurrencyCode AS GroupID, 'Currency Code' AS GroupIDName, A.CurrencyCode AS GroupIDDisplay, A.CurrencyWord AS GroupIDDescription ";
								}
								else
								{
									if (criteria.GroupBy == DetailListingGroupByOption.Area)
									{
										text4 = ",A.DebtorAreaCode AS GroupID, 'Area Code' AS GroupIDName, A.DebtorAreaCode AS GroupIDDisplay, A.DebtorAreaDescription AS GroupIDDescription ";
									}
									else
									{
										if (criteria.GroupBy == DetailListingGroupByOption.Date)
										{
											// GroupID uses style 23 with dashes replaced, giving
											// yyyy/mm/dd, for example 2024/03/15, which sorts by
											// date. GroupIDDisplay uses style 103 with the slashes
											// stripped, giving ddmmyyyy, for example 15032024.
											text4 = ",replace(convert(nvarchar(10),A.DocDate,23),'-','/') AS GroupID, 'Date' AS GroupIDName, replace(convert(nvarchar(10),A.DocDate,103) , '/', '') AS GroupIDDisplay, 'Group By ' + convert(nvarchar(10),A.DocDate,103) As GroupIDDescription ";
										}
										else
										{
											if (criteria.GroupBy == DetailListingGroupByOption.Month)
											{
												// Style 112 cut to six characters gives yyyymm, for
												// example 202403, which keeps the months in order.
												// The display text is the month name and year.
												text4 = ",convert(nvarchar(6),A.DocDate,112) AS GroupID, 'Month' AS GroupIDName, DateName(mm,A.DocDate) + ' '+ cast(year(A.DocDate) as varchar(4)) AS GroupIDDisplay, 'Group By ' + DateName(mm,A.DocDate) + ' '+ cast(year(A.DocDate) as varchar(4)) AS GroupIDDescription ";
											}
											else
											{
												if (criteria.GroupBy == DetailListingGroupByOption.Year)
												{
													text4 = ",convert(nvarchar(4),A.DocDate,112) AS GroupID, 'Year' AS GroupIDName, convert(nvarchar(4),A.DocDate,112) AS GroupIDDisplay, 'Group By ' + convert(nvarchar(4),A.DocDate,112) AS GroupIDDescription ";
												}
												else
												{
													if (criteria.GroupBy == DetailListingGroupByOption.ItemCode)
													{
														text4 = ",B.ItemCode AS GroupID, 'Item Code' AS GroupIDName, B.ItemCode AS GroupIDDisplay, B.ItemDescription AS GroupIDDescription ";
													}
													else
													{
														if (criteria.GroupBy == DetailListingGroupByOption.ItemGroup)
														{
															text4 = ",B.ItemGroup AS GroupID, 'Item Group' AS GroupIDName, B.ItemGroup AS GroupIDDisplay, B.ItemGroupDescription AS GroupIDDescription ";
														}
														else
														{
															if (criteria.GroupBy == DetailListingGroupByOption.ItemType)
															{
																text4 = ",B.ItemType AS GroupID, 'Item Type' AS GroupIDName, B.ItemType AS GroupIDDisplay, B.ItemTypeDescription AS GroupIDDescription ";
															}
															else
															{
																if (criteria.GroupBy == DetailListingGroupByOption.Location)
																{
																	text4 = ",B.Location AS GroupID, 'Location' AS GroupIDName, B.Location AS GroupIDDisplay, B.LocationDescription AS GroupIDDescription ";
																}
																else
																{
																	if (criteria.GroupBy == DetailListingGroupByOption.ProjectNo)
																	{
																		text4 = ",B.ProjNo AS GroupID, 'Project No' AS GroupIDName, B.ProjNo AS GroupIDDisplay, B.ProjectDescription AS GroupIDDescription ";
																	}
																	else
																	{
																		if (criteria.GroupBy == DetailListingGroupByOption.DepartmentNo)
																		{
																			text4 = ",B.DeptNo AS GroupID, 'Department No' AS GroupIDName, B.DeptNo AS GroupIDDisplay, B.DeptDescription AS GroupIDDescription ";
																		}
																		else
																		{
																			if (criteria.GroupBy == DetailListingGroupByOption.TaxType)
																			{
																				text4 = ",B.TaxType AS GroupID, 'Tax Code' AS GroupIDName, B.TaxType AS GroupIDDisplay, B.TaxTypeDescription AS GroupIDDescription ";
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
				// The composed column lists are inserted into both placeholders at once. Any
				// literal brace in the view SQL or in UDF column text would break string.Format
				// here.
				text = string.Format(text, text3, text4);
				DataSet dataSet = new DataSet();
				this.myDBSetting.LoadDataSet(dataSet, "Master", text, false, new object[]
				{
					new SqlParameter("@DtlKeyList", dtlKeys)
				});
				return dataSet;
			}
			/// <summary>
			/// Designer data takes the first 100 rows and fixes the sort to date and the grouping
			/// to debtor code. The package choice comes from static flags on the print form, not
			/// from criteria.
			/// </summary>
			protected override DataSet LoadDetailListingReportDesignerData()
			{
				string text;
				if (FormQuotationPrintDetailListing.incItemPackageDetail)
				{
					string text2 = this.CreateViewQuotationDetailSqlString();
					if (FormQuotationPrintDetailListing.excItemPackageMaster)
					{
						text = "Select TOP 100 A.*, B.* {0} {1} from vQuotation A inner join (" + text2 + " WHERE A.PackageDocKey IS NULL) B on (A.DocKey = B.DocKey)";
					}
					else
					{
						text = "Select TOP 100 A.*, B.* {0} {1} from vQuotation A inner join (" + text2 + ") B on (A.DocKey = B.DocKey) ORDER By B.DtlKey";
					}
				}
				else
				{
					text = "Select TOP 100 A.*, B.* {0} {1} from vQuotation A inner join vQuotationDetail B on (A.DocKey = B.DocKey)";
				}
				string text3 = ",convert(nvarchar(10),A.DocDate,112) AS SortID ";
				string text4 = ",A.DebtorCode AS GroupID, 'Debtor Code' AS GroupIDName, A.DebtorCode AS GroupIDDisplay, A.DebtorName AS GroupIDDescription ";
				text = string.Format(text, text3, text4);
				DataSet dataSet = new DataSet();
				this.myDBSetting.LoadDataSet(dataSet, "Master", text, false, new object[0]);
				return dataSet;
			}
			/// <summary>
			/// Fills "Master" with matching quotation lines and appends the linked delivery,
			/// invoice, cash sale and order lines into "Detail". When KeepSearchResult is set, rows
			/// ticked in checkEditColumnName stay ticked.
			/// </summary>
			public override void DetailListingAdvanceSearch(QuotationAdvanceCriteria criteria, DataSet newDS, QuotationListingReportTypeOption reportTypeOption, string checkEditColumnName)
			{
				this.oldDtlKeyList = "";
				// The relation is dropped before the tables are cleared and refilled, so detail
				// rows whose master row is gone do not violate it. Clear removes every relation,
				// not only this one.
				if (newDS.Relations.Contains("MasterDetailRelation") && newDS.Relations.CanRemove(newDS.Relations["MasterDetailRelation"]))
				{
					newDS.Relations.Clear();
				}
				DataTable dataTable = newDS.Tables["Master"];
				DataTable dataTable2 = newDS.Tables["Detail"];
				string text = "";
				UDFUtil uDFUtil = new UDFUtil(this.myDBSetting);
				// Each UDF column is aliased with its table prefix, so QT and QTDTL fields with
				// the same name stay distinct.
				foreach (UDFColumn current in uDFUtil.GetUDF("QT"))
				{
					text = text + " , QT." + current.FieldName + " AS QT" + current.FieldName + " ";
				}
				foreach (UDFColumn current2 in uDFUtil.GetUDF("QTDTL"))
				{
					text = text + " , B." + current2.FieldName + " AS QTDTL" + current2.FieldName + " ";
				}
				SqlConnection sqlConnection = new SqlConnection(this.myDBSetting.ConnectionString);
				string text2 = " Select QT.*, B.Description AS DtlDescription, B.*, I.ItemGroup, I.ItemType, D.DebtorType, D.AreaCode, Branch.BranchName, Project.Description AS ProjDesc, Dept.Description AS DeptDesc, B.Tax AS DtlTax, B.SubTotalExTax + B.Tax AS DtlTotalInTax, TaxType.Description AS DtlTaxTypeDesc " + text + " From QT  Inner Join QTDTL B on QT.DocKey = B.DocKey  Left Outer Join Debtor D On (QT.DebtorCode = D.AccNo)  Left Outer Join Branch ON (QT.BranchCode = Branch.BranchCode) AND (QT.DebtorCode = Branch.AccNo)  Left Outer Join Item I On (B.ItemCode = I.ItemCode)  LEFT OUTER JOIN Project On (B.ProjNo = Project.ProjNo)  LEFT OUTER JOIN Dept On (B.DeptNo = Dept.DeptNo)  LEFT OUTER JOIN TaxType On (B.TaxType = TaxType.TaxType)  Where {0} ";
				// This DocNo subquery is inserted into each linked-document query. Its own {0} is
				// filled later with that command's criteria SQL.
				string text3 = " Select A.DocNo From QT A  Inner Join QTDTL B on A.DocKey = B.DocKey  Left Outer Join Debtor C On (A.DebtorCode = C.AccNo)  Left Outer Join Item D On (B.ItemCode = D.ItemCode)  Where {0} ";
				// Links are matched by quotation number, not by detail key. Every DO line from any
				// quotation in the result set is returned, and FromDocDtlKey is carried along so
				// the layout can tie each line back.
				string text4 = " Select 'DO' AS DocType, B.FromDocDtlKey, A.DocNo, A.DocDate, B.Qty From DO A, DODTL B, QT Where  A.DocKey = B.DocKey AND B.FromDocType = 'QT' AND B.FromDocNo Is not null AND  B.FromDocDtlKey is not null AND  B.FromDocNo = QT.DocNo AND QT.DocNo IN ({0})";
				string text5 = " Select 'IV' AS DocType, B.FromDocDtlKey, A.DocNo, A.DocDate, B.Qty From IV A, IVDTL B, QT Where  A.DocKey = B.DocKey AND B.FromDocType = 'QT' AND B.FromDocNo Is not null AND  B.FromDocDtlKey is not null AND  B.FromDocNo = QT.DocNo AND QT.DocNo IN ({0})";
				string text6 = " Select 'CS' AS DocType, B.FromDocDtlKey, A.DocNo, A.DocDate, B.Qty From CS A, CSDTL B, QT Where  A.DocKey = B.DocKey AND B.FromDocType = 'QT' AND B.FromDocNo Is not null AND  B.FromDocDtlKey is not null AND  B.FromDocNo = QT.DocNo AND QT.DocNo IN ({0})";
				string text7 = " Select 'SO' AS DocType, B.FromDocDtlKey, A.DocNo, A.DocDate, B.Qty From SO A, SODTL B, QT Where  A.DocKey = B.DocKey AND B.FromDocType = 'QT' AND B.FromDocNo Is not null AND  B.FromDocDtlKey is not null AND  B.FromDocNo = QT.DocNo AND QT.DocNo IN ({0})";
				text4 = string.Format(text4, text3);
				text5 = string.Format(text5, text3);
				text6 = string.Format(text6, text3);
				text7 = string.Format(text7, text3);
				try
				{
					SqlDataAdapter sqlDataAdapter = null;
					SqlDataAdapter sqlDataAdapter2 = null;
					SqlDataAdapter sqlDataAdapter3 = null;
					SqlDataAdapter sqlDataAdapter4 = null;
					SqlDataAdapter sqlDataAdapter5 = null;
					SqlCommand sqlCommand = new SqlCommand();
					sqlCommand.Connection = sqlConnection;
					// Each command gets its own BuildSQL call because the criteria add their
					// parameters to the command passed in. Sharing one parameter set across
					// commands would leave the other commands without their parameters.
					string str = criteria.BuildSQL(sqlCommand);
					// Empty criteria become (1=1) so that "Where {0}" stays valid SQL.
					if (str == string.Empty)
					{
						str = "(1=1)";
					}
					text2 = string.Format(text2, str);
					string text8 = this.myUserAuthentication.FilterAgent.BuildSalesAgentSQL(sqlCommand, "QT.SalesAgent");
					if (text8 != "")
					{
						text2 = text2 + " and " + text8;
					}
					string text9 = SQLHelper.BuildFilteredByUserSQL(this.myDBSetting, "QT");
					if (text9.Length > 0)
					{
						text2 = text2 + " AND " + text9;
					}
					sqlCommand.CommandText = text2;
					sqlDataAdapter = new SqlDataAdapter(sqlCommand);
					SqlCommand sqlCommand2 = new SqlCommand();
					SqlCommand sqlCommand3 = new SqlCommand();
					SqlCommand sqlCommand4 = new SqlCommand();
					SqlCommand sqlCommand5 = new SqlCommand();
					sqlCommand2.Connection = sqlConnection;
					sqlCommand3.Connection = sqlConnection;
					sqlCommand4.Connection = sqlConnection;
					sqlCommand5.Connection = sqlConnection;
					string str2 = criteria.BuildSQL(sqlCommand2);
					if (str2 == string.Empty)
					{
						str2 = "(1=1)";
					}
					text4 = string.Format(text4, str2);
					string str3 = criteria.BuildSQL(sqlCommand3);
					if (str3 == string.Empty)
					{
						str3 = "(1=1)";
					}
					text5 = string.Format(text5, str3);
					string str4 = criteria.BuildSQL(sqlCommand4);
					if (str4 == string.Empty)
					{
						str4 = "(1=1)";
					}
					text6 = string.Format(text6, str4);
					string str5 = criteria.BuildSQL(sqlCommand5);
					if (str5 == string.Empty)
					{
						str5 = "(1=1)";
					}
					text7 = string.Format(text7, str5);
					string text10 = this.myUserAuthentication.FilterAgent.BuildSalesAgentSQL(sqlCommand2, "QT.SalesAgent");
					if (text10 != "")
					{
						text4 = text4 + " and " + text10;
					}
					string text11 = this.myUserAuthentication.FilterAgent.BuildSalesAgentSQL(sqlCommand3, "QT.SalesAgent");
					if (text11 != "")
					{
						text5 = text5 + " and " + text11;
					}
					string text12 = this.myUserAuthentication.FilterAgent.BuildSalesAgentSQL(sqlCommand4, "QT.SalesAgent");
					if (text12 != "")
					{
						text6 = text6 + " and " + text12;
					}
					string text13 = this.myUserAuthentication.FilterAgent.BuildSalesAgentSQL(sqlCommand5, "QT.SalesAgent");
					if (text13 != "")
					{
						text7 = text7 + " and " + text13;
					}
					sqlCommand2.CommandText = text4;
					sqlCommand3.CommandText = text5;
					sqlCommand4.CommandText = text6;
					sqlCommand5.CommandText = text7;
					sqlDataAdapter2 = new SqlDataAdapter(sqlCommand2);
					sqlDataAdapter3 = new SqlDataAdapter(sqlCommand3);
					sqlDataAdapter4 = new SqlDataAdapter(sqlCommand4);
					sqlDataAdapter5 = new SqlDataAdapter(sqlCommand5);
					long[] array = null;
					if (!criteria.KeepSearchResult)
					{
						newDS.Tables["Detail"].Clear();
						dataTable.Clear();
					}
					else
					{
						// Ticked keys are collected before the refill so the ticks can be restored
						// afterwards. Rows that the new query no longer returns are simply not
						// found.
						if (checkEditColumnName.Length > 0 && dataTable.Rows.Count > 0)
						{
							DataRow[] array2 = dataTable.Select(string.Format("{0} = true", checkEditColumnName));
							array = new long[array2.Length];
							for (int i = 0; i < array2.Length; i++)
							{
								array[i] = CYDETOR.Data.Convert.ToInt64(array2[i]["DtlKey"]);
							}
						}
					}
					// The connection is not opened here. SqlDataAdapter.Fill opens and closes a
					// closed connection by itself for each fill.
					sqlDataAdapter.Fill(dataTable);
					sqlDataAdapter2.Fill(newDS, "Detail");
					sqlDataAdapter3.Fill(newDS, "Detail");
					sqlDataAdapter4.Fill(newDS, "Detail");
					sqlDataAdapter5.Fill(newDS, "Detail");
					// The DtlKey key is set after the first fill so that Rows.Find can restore the
					// ticks. On later kept searches an existing key makes refetched rows merge
					// rather than duplicate.
					if (dataTable.PrimaryKey.Length == 0)
					{
						dataTable.PrimaryKey = new DataColumn[]
						{
							dataTable.Columns["DtlKey"]
						};
					}
					if (array != null)
					{
						long[] array3 = array;
						for (int j = 0; j < array3.Length; j++)
						{
							long key = array3[j];
							DataRow dataRow = dataTable.Rows.Find(key);
							if (dataRow != null)
							{
								dataRow[checkEditColumnName] = true;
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
					// A ConstraintException is swallowed, so a partly filled result is kept. A
					// SqlException is passed to HandleSqlException and then rethrown.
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
			/// columnName is a comma-separated list of grid field names. Each name is mapped to a
			/// qualified SQL expression so that only the shown columns are selected.
			/// </summary>
			public override void DetailListingBasicSearch(QuotationDetailReportingCriteria criteria, string columnName, DataSet newDS, string chkEditColumnName)
			{
				this.oldDtlKeyList = "";
				if (newDS.Relations.Contains("MasterDetailRelation") && newDS.Relations.CanRemove(newDS.Relations["MasterDetailRelation"]))
				{
					newDS.Relations.Clear();
				}
				DataTable dataTable = newDS.Tables["Master"];
				DataTable dataTable2 = newDS.Tables["Detail"];
				string text = " SELECT {0}, QT.ShipVia, QT.ShipInfo, D.DebtorType, D.AreaCode, QTDTL.DtlKey, I.ItemGroup, I.ItemType, Branch.BranchName FROM QT  INNER JOIN QTDTL on QT.DocKey = QTDTL.DocKey  LEFT OUTER JOIN Debtor D ON (QT.DebtorCode = D.AccNo)  LEFT OUTER JOIN Branch ON (QT.BranchCode = Branch.BranchCode) AND (QT.DebtorCode = Branch.AccNo)  LEFT OUTER JOIN Item I On (QTDTL.ItemCode = I.ItemCode)  LEFT OUTER JOIN Project On (QTDTL.ProjNo = Project.ProjNo)  LEFT OUTER JOIN Dept On (QTDTL.DeptNo = Dept.DeptNo)  LEFT OUTER JOIN TaxType On (QTDTL.TaxType = TaxType.TaxType)  WHERE {1}";
				string[] array = columnName.Split(new char[]
				{
					','
				});
				columnName = string.Empty;
				// These fields come from QTDTL or a joined table. Any name not in this list and
				// not a UDF falls through to QT.
				string[] array2 = new string[]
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
				bool flag = false;
				string[] array3 = array;
				for (int i = 0; i < array3.Length; i++)
				{
					string text2 = array3[i];
					string text3 = text2.Trim();
					flag = false;
					string[] array4 = array2;
					for (int j = 0; j < array4.Length; j++)
					{
						string text4 = array4[j];
						if (text4 == text3)
						{
							flag = true;
							if (text4 == "DtlDescription")
							{
								// Replace on the whole string just yields the new text. It works
								// as plain assignment of the aliased expression.
								columnName += text3.Replace(text3, "QTDTL.Description as " + text3 + ",");
								break;
							}
							if (text4 == "DtlTax")
							{
								columnName += text3.Replace(text3, "QTDTL.Tax as " + text3 + ",");
								break;
							}
							if (text4 == "DtlTransferable")
							{
								columnName += text3.Replace(text3, "QTDTL.Transferable as " + text3 + ",");
								break;
							}
							if (text4 == "ProjDesc")
							{
								columnName += text3.Replace(text3, "Project.Description as " + text3 + ",");
								break;
							}
							if (text4 == "DeptDesc")
							{
								columnName += text3.Replace(text3, "Dept.Description as " + text3 + ",");
								break;
							}
							if (text4 == "DtlTotalInTax")
							{
								columnName += text3.Replace(text3, "QTDTL.SubTotalExTax + QTDTL.Tax as " + text3 + ",");
								break;
							}
							if (text4 == "DtlTaxTypeDesc")
							{
								columnName += text3.Replace(text3, "TaxType.Description as " + text3 + ",");
								break;
							}
							columnName += text3.Replace(text3, "QTDTL." + text3 + ",");
							break;
						}
					}
					// UDF names are checked even after a built-in match. A UDF whose prefixed name
					// equals a built-in field would be added twice.
					UDFUtil uDFUtil = new UDFUtil(this.myDBSetting);
					foreach (UDFColumn current in uDFUtil.GetUDF("QT"))
					{
						if ("QT" + current.FieldName == text2.Trim())
						{
							columnName += "QT.";
							columnName += current.FieldName;
							columnName += " AS QT";
							columnName += current.FieldName;
							columnName += ",";
							flag = true;
							break;
						}
					}
					foreach (UDFColumn current2 in uDFUtil.GetUDF("QTDTL"))
					{
						if ("QTDTL" + current2.FieldName == text2.Trim())
						{
							columnName = columnName + "QTDTL." + current2.FieldName + " AS QTDTL" + current2.FieldName + ",";
							flag = true;
							break;
						}
					}
					// These fields are already in the fixed select list, so adding them again
					// would duplicate the columns.
					if (!flag && !(text3 == "AreaCode") && !(text3 == "DebtorType") && !(text3 == "ItemGroup") && !(text3 == "ItemType") && !(text3 == "BranchName"))
					{
						columnName += text3.Replace(text3, "QT." + text3 + ",");
					}
				}
				// Every mapped entry ends with a comma, so only the last one is trimmed. An empty
				// list leaves "SELECT ," and the query fails.
				if (columnName.EndsWith(","))
				{
					columnName = columnName.Remove(columnName.Length - 1, 1);
				}
				columnName = columnName.Trim();
				string text5 = string.Empty;
				SqlConnection sqlConnection = new SqlConnection(this.myDBSetting.ConnectionString);
				try
				{
					SqlCommand sqlCommand = new SqlCommand();
					sqlCommand.Connection = sqlConnection;
					string text6 = this.GetWhereSQL(criteria, sqlCommand);
					if (text6 == string.Empty)
					{
						text5 = string.Format(text, columnName, "(1=1)");
					}
					else
					{
						text5 = string.Format(text, columnName, text6);
					}
					string text7 = this.myUserAuthentication.FilterAgent.BuildSalesAgentSQL(sqlCommand, "QT.SalesAgent");
					if (text7 != string.Empty)
					{
						text5 = text5 + " AND " + text7;
					}
					string text8 = SQLHelper.BuildFilteredByUserSQL(this.myDBSetting, "QT");
					if (text8.Length > 0)
					{
						text5 = text5 + " AND " + text8;
					}
					// Without package details, both package and child lines are hidden. Excluding
					// the master hides only the rows that carry a PackageDocKey.
					if (!criteria.IncludeItemPackageDetail)
					{
						text5 += " AND QTDTL.PackageDocKey IS NULL AND QTDTL.ParentDtlKey IS NULL";
					}
					else
					{
						if (criteria.ExcludeItemPackageMaster)
						{
							text5 += " AND QTDTL.PackageDocKey IS NULL";
						}
					}
					sqlCommand.CommandText = text5;
					SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(sqlCommand);
					long[] array5 = null;
					if (!criteria.KeepSearchResult)
					{
						dataTable2.Clear();
						dataTable.Clear();
					}
					else
					{
						if (chkEditColumnName.Length > 0 && dataTable.Rows.Count > 0)
						{
							DataRow[] array6 = dataTable.Select(string.Format("{0} = true", chkEditColumnName));
							array5 = new long[array6.Length];
							for (int k = 0; k < array6.Length; k++)
							{
								array5[k] = CYDETOR.Data.Convert.ToInt64(array6[k]["DtlKey"]);
							}
						}
					}
					sqlConnection.Open();
					sqlDataAdapter.Fill(dataTable);
					if (dataTable.PrimaryKey.Length == 0)
					{
						dataTable.PrimaryKey = new DataColumn[]
						{
							dataTable.Columns["DtlKey"]
						};
					}
					// Only the DocNo and Date sorts are applied to the grid view. Other sort
					// choices take effect only in the printed report's SortID.
					if (criteria.SortBy == DetailListingSortByOption.DocNo_QuoteRef)
					{
						dataTable.DefaultView.Sort = "DocNo";
					}
					else
					{
						if (criteria.SortBy == DetailListingSortByOption.Date)
						{
							dataTable.DefaultView.Sort = "DocDate";
						}
					}
					if (array5 != null)
					{
						long[] array7 = array5;
						for (int k = 0; k < array7.Length; k++)
						{
							long key = array7[k];
							DataRow dataRow = dataTable.Rows.Find(key);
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
			/// All filters must match. The cancelled and approval conditions are then appended,
			/// with "And" only when something precedes them, so the result can be empty when
			/// nothing filters.
			/// </summary>
			protected string GetWhereSQL(QuotationDetailReportingCriteria reportingCriteria, SqlCommand cmd)
			{
				string text = "";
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
				searchCriteria.MatchAll = true;
				string text2 = searchCriteria.BuildSQL(cmd);
				if (text2.Length > 0)
				{
					text = text2;
				}
				if (reportingCriteria.IsPrintCancelled == SearchFilter.CancelledDocumentOption.UnCancelled)
				{
					if (text.Length > 0)
					{
						text += " And QT.Cancelled = 'F' ";
					}
					else
					{
						text += " QT.Cancelled = 'F' ";
					}
				}
				else
				{
					if (reportingCriteria.IsPrintCancelled == SearchFilter.CancelledDocumentOption.Cancelled)
					{
						if (text.Length > 0)
						{
							text += " And QT.Cancelled = 'T' ";
						}
						else
						{
							text += " QT.Cancelled = 'T' ";
						}
					}
				}
				// ShowAll adds no approval condition, so every quotation is returned. Any other
				// option except unapproved adds "ApprovalUserID is not null".
				if (reportingCriteria.IsPrintApproved != IsPrintApprovedDocumentOptions.ShowAll && reportingCriteria.IsPrintApproved != IsPrintApprovedDocumentOptions.ShowUnApprovedQuotation)
				{
					if (text.Length > 0)
					{
						text += " And QT.ApprovalUserID is not null ";
					}
					else
					{
						text += " QT.ApprovalUserID is not null ";
					}
				}
				else
				{
					if (reportingCriteria.IsPrintApproved == IsPrintApprovedDocumentOptions.ShowUnApprovedQuotation)
					{
						if (text.Length > 0)
						{
							text += " And QT.ApprovalUserID is null ";
						}
						else
						{
							text += " QT.ApprovalUserID is null ";
						}
					}
				}
				return text;
			}
			protected string CreateViewQuotationDetailSqlString()
			{
				UDFUtil uDFUtil = new UDFUtil(this.myDBSetting);
				string uDFSQLColumns = uDFUtil.GetUDFSQLColumns("A", "QTDTL");
				// UnitPriceAfterDiscount guards against zero quantity by returning SubTotal
				// itself; for example SubTotal 90 with Qty 3 gives 30. The same ItemBalQty value
				// is exposed under two aliases for location and batch use. The UDF columns are
				// placed directly before FROM, so the returned fragment must begin with its own
				// separator.
				return "SELECT A.DtlKey, A.DocKey, A.Seq, A.Numbering, A.MainItem, A.Description, A.FurtherDescription, A.Qty, A.SmallestQty, A.TransferedQty, A.UnitPrice, A.Discount, A.DiscountAmt, A.UserUOM, A.PrintOut, A.SmallestUnitPrice, CASE WHEN A.Qty = 0 THEN A.SubTotal ELSE A.SubTotal / A.Qty END AS UnitPriceAfterDiscount, H.*, A.Tax, A.LocalTax, A.SubTotal, A.LocalSubTotal, A.SubTotalExTax, A.Transferable, A.CalcByPercent, A.AddToSubTotal, A.Indent, A.DtlType, A.Rate, A.DeliveryDate, A.EstimatedDeliveryDate, A.PackageDocKey, A.FontStyle, COALESCE(A.Tax,0)+COALESCE(A.SubTotal,0) AS SubTotalWithTax, B.*, C.*, D.*, E.*, F.*, G.BalQty AS LocationBalQty, G.BalQty AS BatchBalQty " + uDFSQLColumns + "FROM QTDTL A LEFT OUTER JOIN vItem B ON (A.ItemCode=B.ItemCode) LEFT OUTER JOIN vLocation C ON (A.Location=C.Location) LEFT OUTER JOIN vProject D ON (A.ProjNo=D.ProjNo) LEFT OUTER JOIN vDept E ON (A.DeptNo=E.DeptNo) LEFT OUTER JOIN vItemUOM F ON (A.ItemCode=F.UOMItemCode AND A.UOM=F.UOM) LEFT OUTER JOIN ItemBalQty G ON (A.ItemCode=G.ItemCode AND A.UOM=G.UOM AND A.Location=G.Location) LEFT OUTER JOIN vTaxType H ON (A.TaxType=H.TaxType)";
			}
		}
	}
}
