/*
 * Builds the data sets behind bonus point redemption reports and runs the searches that pick which
 * redemption documents go into a listing. Create builds the SQL Server subclass and reads a
 * registry flag once; that flag decides whether debtor aging tables are attached. The base class
 * holds the flow, and the nested subclass supplies the queries through virtual loaders. Each
 * public data-source method calls one loader, which fills a plain DataSet with "Master" and
 * "Detail" tables, then hands it to a preparing method that moves those tables into a
 * DocumentReportDataSet and adds computed point columns, optional aging tables and relations. The
 * two search methods fill a caller-owned DataTable, optionally keeping earlier rows and their
 * ticks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using System.IO;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using CYDETOR;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Data;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Stock;
using DevExpress.XtraPivotGrid;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Report;
using DataError = CYDETOR.Data.DataError;

namespace CYDETOR.TelroNex.Invoicing.Sales.BonusPointRedemption {
	/// <summary>
	/// The virtual loaders here return null and the search methods do nothing; Create hands out the
	/// nested SQL subclass, which overrides all six of them.
	/// </summary>
	public class BonusPointRedemptionListingReport : SalesCommonCommand {
		public const string DocumentStyleReportType = "Bonus Point Redemption Document";
		/// <summary>
		/// Passed as the data-set name by both listing data-source methods, so listing reports and
		/// their designer share one name.
		/// </summary>
		public const string ListingStyleReportType = "Bonus Point Redemption Listing";

		/// <summary>
		/// {0} receives the column list already prefixed with BP. or C. by
		/// DocumentListingBasicSearch, and {1} receives the WHERE text. The BP alias here is the
		/// one GetWhereSQL's cancelled filter refers to, so the alias and the filter must change
		/// together.
		/// </summary>
		protected const string DocumentStyleReportingBasicSearchSQL =
			" SELECT {0}, C.Name "
			+ " FROM BonusPointRedemption BP LEFT OUTER JOIN Debtor B ON (BP.DebtorCode=B.AccNo) LEFT OUTER JOIN Member C ON (BP.MemberNo=C.MemberNo) "
			+ " WHERE {1}";

		/// <summary>
		/// Set only in Create from the registry; when true, both preparing methods look up debtor
		/// aging and add the aging tables and their relations.
		/// </summary>
		private bool myCalculateAging;

		/// <summary>
		/// Internal, so instances come through Create, which also sets the aging flag.
		/// </summary>
		internal BonusPointRedemptionListingReport(DBSetting dbSetting)
			: base(dbSetting, "BR") {
		}

		/// <summary>
		/// Only the SQL server type gets an object; for any other type the setting's
		/// ThrowServerTypeNotSupportedException is called. The registry is read after construction,
		/// so a later change to the aging setting affects only instances created afterwards.
		/// </summary>
		public static BonusPointRedemptionListingReport Create(DBSetting dbSetting) {
			BonusPointRedemptionListingReport reportData = null;
			if (dbSetting.ServerType == DBServerType.SQL) {
				reportData = new BonusPointRedemptionListingReportSQL(dbSetting);
			} else
				dbSetting.ThrowServerTypeNotSupportedException();

			DBRegistry registry = DBRegistry.Create(dbSetting);
			reportData.myCalculateAging = registry.GetBoolean(new TelroNex.RegistryID.Performance.CalculateAgingInInvoicingReport());

			return reportData;
		}

		/// <summary>
		/// Overrides must return a DataSet whose first table is "Master" and second is "Detail",
		/// because the preparing methods move tables by position and build relations by those
		/// names.
		/// </summary>
		protected virtual DataSet LoadDesignReportData() {
			return null;
		}

		protected virtual DataSet LoadReportData(long docKey) {
			return null;
		}

		protected virtual DataSet LoadDocumentListingReportData(string docKeys, BonusPointRedemptionReportingCriteria criteria) {
			return null;
		}

		protected virtual DataSet LoadDocumentListingReportDesignerData() {
			return null;
		}

		/// <summary>
		/// Fills resultDataTable with the documents matching the basic criteria; the base version
		/// does nothing.
		/// </summary>
		public virtual void DocumentListingBasicSearch(BonusPointRedemptionReportingCriteria criteria, string columnName,
			DataTable resultDataTable, string checkEditColumnName) {
		}

		public virtual void AdvanceSearch(BonusPointRedemptionAdvanceCriteria criteria,string columnName, DataTable resultDataTable, string checkEditColumnName) { 
		}

		protected override string GetReportOptionFilename() {
			return "BonusPointRedemptionReportOption.setting";
		}

		/// <summary>
		/// Turns a loader's raw DataSet into the document report data set: it moves the master and
		/// detail tables, adds point columns filled per master row, optionally adds aging data, and
		/// then links the tables by DocKey. The loader's DataSet is emptied as a side effect.
		/// </summary>
		private DocumentReportDataSet PreparingReportDataSet(DataSet dsReportData) {
			DocumentReportDataSet ds = new DocumentReportDataSet(myDBSetting, "Bonus Point Redemption", "Bonus Point Redemption Master", "Bonus Point Redemption Detail");

			// A DataTable can belong to one DataSet at a time, so each table is removed from the
			// loader's set before being added here.
			DataTable tempTable = dsReportData.Tables[0];
			dsReportData.Tables.Remove(tempTable);
			ds.Tables.Add(tempTable);

			// After the first removal the detail table has shifted to index 0, which is why index
			// 0 is read twice.
			tempTable = dsReportData.Tables[0];
			dsReportData.Tables.Remove(tempTable);
			ds.Tables.Add(tempTable);

			// Sized to the master row count and filled with one debtor code per document,
			// duplicates included, for the aging lookup.
			ArrayList debtorCodeList = new ArrayList(ds.Tables[0].Rows.Count);
			SalesReportHelper hp = new SalesReportHelper(ds, myDBSetting);

			ds.Tables[0].Columns.Add("PointAfterRedemption", typeof(decimal));
			// Expression column recomputed from the two values; for example TotalPointRedeem 50
			// and PointAfterRedemption 120 give 170. It reads DBNull while either value is DBNull.
			ds.Tables[0].Columns.Add("TotalAvailablePointBeforeRedemption", typeof(decimal), "TotalPointRedeem + PointAfterRedemption");

			foreach (DataRow masterRow in ds.Tables[0].Rows) {
				debtorCodeList.Add(masterRow["DebtorCode"].ToString());

				// One balance lookup per master row, keyed by the row's MemberNo and DocDate, so
				// the cost grows with the number of documents in the report.
				masterRow["PointAfterRedemption"] = SalesCommonFunction.GetUpToDateBonusPointsBalance(masterRow["MemberNo"].ToString(), CYDETOR.Data.Convert.ToDateTime(masterRow["DocDate"]), this.myDBSetting);
			}

			// Copies of the aging tables are added so the report set does not share tables with
			// the CalculateAging object, and each copy gets a fixed name in this set.
			if (myCalculateAging) {
				CalculateAging ca = new CalculateAging(myDBSetting);
				ca.GetDebtorAging(debtorCodeList);

				DataTable agingDataTable = ca.AgingDataTable.Copy();
				agingDataTable.TableName = "Aging";
				ds.Tables.Add(agingDataTable);

				DataTable agingOptionDataTable = ca.ReportOptionAgingDataTable.Copy();
				agingOptionDataTable.TableName = "Aging Options";
				ds.Tables.Add(agingOptionDataTable);

				// Constraints are off because several documents can share one DebtorCode and a
				// debtor may lack an aging row; a unique or foreign key constraint would reject
				// those cases.
				DataRelation debtorAgingRelation = new DataRelation("DebtorAgingRelation", ds.Tables["Master"].Columns["DebtorCode"], agingDataTable.Columns["AccNo"], false);
				ds.Relations.Add(debtorAgingRelation);

				DataTable agingDetailDataTable = ca.AgingDetailDataTable.Copy();
				agingDetailDataTable.TableName = "Aging Detail";
				ds.Tables.Add(agingDetailDataTable);

				// Chains aging rows to their detail lines through AccNo and GroupDebtorCode, again
				// without constraints.
				DataRelation agingMasterDetailRelation = new DataRelation("AgingMasterDetailRelation", agingDataTable.Columns["AccNo"], agingDetailDataTable.Columns["GroupDebtorCode"], false);
				ds.Relations.Add(agingMasterDetailRelation);
			}

			// Links each master row to its detail lines by DocKey; created last so the master and
			// detail tables are already in this set.
			DataRelation masterDetailRelatTion = new DataRelation("MasterDetailRelation", ds.Tables["Master"].Columns["DocKey"], ds.Tables["Detail"].Columns["DocKey"], false);
			ds.Relations.Add(masterDetailRelatTion);
			ds.AddDefaultTables();
			return ds;
		}

		/// <summary>
		/// Design-time source: the loader returns a small sample of documents rather than one
		/// chosen document.
		/// </summary>
		public object GetReportDesignerDataSource() {
			DataSet dsReportData = LoadDesignReportData();
			return PreparingReportDataSet(dsReportData);
		}

		/// <summary>
		/// Source for printing one document; docKey is passed to the loader as a SQL parameter.
		/// </summary>
		public object GetReportDataSource(long docKey) {
			DataSet dsReportData = LoadReportData(docKey);
			return PreparingReportDataSet(dsReportData);
		}

		 
		/// <summary>
		/// Loads the listing rows for the given keys but prepares them in document style, so no
		/// Report Option or search criteria table is added.
		/// </summary>
		public object GetReportDataSource(string dockeys, BonusPointRedemptionReportingCriteria criteria) {
			DataSet dsReportData = LoadDocumentListingReportData(dockeys, criteria);
			return PreparingReportDataSet(dsReportData);
		}

		/// <summary>
		/// Same steps as PreparingReportDataSet, plus a one-row "Report Option" table and, when
		/// advancedCriteria is given, its search criteria table; dataName becomes the data set's
		/// name.
		/// </summary>
		private DocumentReportDataSet PreparingDocumentListingReportDataSet(DataSet dsReportData, BonusPointRedemptionReportingCriteria criteria, string dataName, BonusPointRedemptionAdvanceCriteria advancedCriteria) {
			DocumentReportDataSet ds = new DocumentReportDataSet(myDBSetting, dataName, "Bonus Point Redemption Master", "Bonus Point Redemption Detail");

			DataTable tempTable = dsReportData.Tables[0];
			dsReportData.Tables.Remove(tempTable);
			ds.Tables.Add(tempTable);

			tempTable = dsReportData.Tables[0];
			dsReportData.Tables.Remove(tempTable);
			ds.Tables.Add(tempTable);

			// Always holds exactly one row, either from criteria or from the fixed defaults below.
			DataTable reportOption = new DataTable("Report Option");

			DataColumn colCriteria = new DataColumn("Criteria", typeof(string));
			reportOption.Columns.Add(colCriteria);

			DataColumn colShowCriteria = new DataColumn("ShowCriteria", typeof(string));
			reportOption.Columns.Add(colShowCriteria);

			DataColumn colGroupBy = new DataColumn("GroupBy", typeof(string));
			reportOption.Columns.Add(colGroupBy);

			DataColumn colSortBy = new DataColumn("SortBy", typeof(string));
			reportOption.Columns.Add(colSortBy);

			if (criteria != null) {
				DataRow row = reportOption.NewRow();
				string criteriaText = "";

				criteriaText = criteria.ReadableText;

				row["Criteria"] = criteriaText;
				row["ShowCriteria"] = criteria.IsShowCriteria ? "Yes" : "No";

				// GroupBy and SortBy criteria values go into string columns.
				row["GroupBy"] = criteria.GroupBy;

				row["SortBy"] = criteria.SortBy;

				reportOption.Rows.Add(row);
			} else {
				DataRow row = reportOption.NewRow();

				row["Criteria"] = "Default criteria";
				row["ShowCriteria"] = "Yes";
				row["GroupBy"] = "Debtor Code";
				row["SortBy"] = "Date";


				reportOption.Rows.Add(row);
			}

			ds.Tables.Add(reportOption);

			// Added only when given; the designer source always passes a new instance, so designer
			// data sets include this table.
			if (advancedCriteria != null) {
				ds.Tables.Add(advancedCriteria.BuildSearchCriteriaTable());
			}

			// From here on the steps match PreparingReportDataSet: collect debtor codes, fill
			// point columns, then optional aging and the DocKey relation.
			ArrayList debtorCodeList = new ArrayList(ds.Tables[0].Rows.Count);

			ds.Tables[0].Columns.Add("PointAfterRedemption", typeof(decimal));

			ds.Tables[0].Columns.Add("TotalAvailablePointBeforeRedemption", typeof(decimal), "TotalPointRedeem + PointAfterRedemption");
			
			foreach (DataRow masterRow in ds.Tables[0].Rows) {
				debtorCodeList.Add(masterRow["DebtorCode"].ToString());

				// One balance lookup per master row, as in the document-style path.
				masterRow["PointAfterRedemption"] = SalesCommonFunction.GetUpToDateBonusPointsBalance(masterRow["MemberNo"].ToString(), CYDETOR.Data.Convert.ToDateTime(masterRow["DocDate"]), this.myDBSetting);
			}

			// Same aging tables, names and constraint-free relations as the document-style path.
			if (myCalculateAging) {
				CalculateAging ca = new CalculateAging(myDBSetting);
				ca.GetDebtorAging(debtorCodeList);

				DataTable agingDataTable = ca.AgingDataTable.Copy();
				agingDataTable.TableName = "Aging";
				ds.Tables.Add(agingDataTable);

				DataTable agingOptionDataTable = ca.ReportOptionAgingDataTable.Copy();
				agingOptionDataTable.TableName = "Aging Options";
				ds.Tables.Add(agingOptionDataTable);

				DataRelation debtorAgingRelation = new DataRelation("DebtorAgingRelation", ds.Tables["Master"].Columns["DebtorCode"], agingDataTable.Columns["AccNo"], false);
				ds.Relations.Add(debtorAgingRelation);

				DataTable agingDetailDataTable = ca.AgingDetailDataTable.Copy();
				agingDetailDataTable.TableName = "Aging Detail";
				ds.Tables.Add(agingDetailDataTable);

				DataRelation agingMasterDetailRelation = new DataRelation("AgingMasterDetailRelation", agingDataTable.Columns["AccNo"], agingDetailDataTable.Columns["GroupDebtorCode"], false);
				ds.Relations.Add(agingMasterDetailRelation);
			}

			DataRelation masterDetailRelatTion = new DataRelation("MasterDetailRelation", ds.Tables["Master"].Columns["DocKey"], ds.Tables["Detail"].Columns["DocKey"], false);
			ds.Relations.Add(masterDetailRelatTion);
			ds.AddDefaultTables();
			return ds;
		}

		/// <summary>
		/// Listing source: loads the given keys with criteria-driven sort and group columns, then
		/// adds the report option and search criteria tables.
		/// </summary>
		public object GetDocumentListingReportDataSource(string docKeys, BonusPointRedemptionReportingCriteria criteria, BonusPointRedemptionAdvanceCriteria advancedCriteria) {
			DataSet dsReportData = LoadDocumentListingReportData(docKeys, criteria);
			return PreparingDocumentListingReportDataSet(dsReportData, criteria, ListingStyleReportType, advancedCriteria);
		}

		
		
		/// <summary>
		/// Uses the designer loader, which takes no criteria and always adds date sort and
		/// debtor-code grouping columns, while the Report Option row still reflects the criteria
		/// passed in.
		/// </summary>
		public object GetDocumentListingReportDesignerDataSource(BonusPointRedemptionReportingCriteria criteria) {
			DataSet dsReportData = LoadDocumentListingReportDesignerData();
			return PreparingDocumentListingReportDataSet(dsReportData, criteria, ListingStyleReportType, new BonusPointRedemptionAdvanceCriteria());
		}

		/// <summary>
		/// SQL Server implementation of every loader and both searches.
		/// </summary>
		public class BonusPointRedemptionListingReportSQL : BonusPointRedemptionListingReport {
			internal BonusPointRedemptionListingReportSQL(DBSetting dbSetting)
				: base(dbSetting) {
			}

			/// <summary>
			/// Each comma-separated name is trimmed and prefixed: "Name" with C. (the Member join),
			/// anything else with BP. For example "DocKey, DocNo" becomes "BP.DocKey,BP.DocNo"
			/// after the trailing comma is removed.
			/// </summary>
			public override void DocumentListingBasicSearch(BonusPointRedemptionReportingCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName) {
				string[] c = columnName.Split(',');
				columnName = string.Empty;
				foreach (string s in c) {
					if (s.Trim() == "Name") {
						columnName += s.Trim().Replace(s.Trim(), "C." + s.Trim() + ",");
					} else {
						columnName += s.Trim().Replace(s.Trim(), "BP." + s.Trim() + ",");
					}
				}
				if (columnName.EndsWith(",")) {
					columnName = columnName.Remove(columnName.Length - 1, 1);
				}
				columnName = columnName.Trim();

				string soSQL = string.Empty;
				SqlConnection myConnection = new SqlConnection(myDBSetting.ConnectionString);
				try {
					SqlCommand cmd = new SqlCommand();

					cmd.Connection = myConnection;

					// cmd is passed to the criteria's BuildSQL, so the command must exist before
					// the WHERE text is built and be the one that runs the query.
					string whereSQL = GetWhereSQL(criteria, cmd);

					// "(1=1)" keeps the template's WHERE clause valid when no filter applies.
					if (whereSQL == string.Empty) {
						soSQL = string.Format(DocumentStyleReportingBasicSearchSQL, columnName, "(1=1)");
					} else {
						soSQL = string.Format(DocumentStyleReportingBasicSearchSQL, columnName, whereSQL);
					}

					cmd.CommandText = soSQL;

					cmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;

					SqlDataAdapter adapter = new SqlDataAdapter(cmd);

					// Without KeepSearchResult old rows are discarded. With it, and with a tick
					// column and existing rows, the DocKeys of ticked rows are recorded so the
					// ticks can be restored after Fill.
					long[] selectedDocKeys = null;
					if (!criteria.KeepSearchResult) {
						resultDataTable.Clear();
					} else if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0) {
						// Builds a filter such as "Check = true" from the caller's tick column
						// name.
						DataRow[] selectRows = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));
						selectedDocKeys = new long[selectRows.Length];

						for (int i = 0; i < selectRows.Length; i++) {
							selectedDocKeys[i] = CYDETOR.Data.Convert.ToInt64(selectRows[i]["DocKey"]);
						}
					}

					myConnection.Open();

					// Once the table has a primary key, Fill updates rows whose DocKey already
					// exists instead of adding duplicates, so kept results merge with new ones.
					adapter.Fill(resultDataTable);

					// Set only once, on the first fill; the caller's column list must include
					// DocKey for this lookup to find a column.
					if (resultDataTable.PrimaryKey.Length == 0) {
						resultDataTable.PrimaryKey = new DataColumn[1] { resultDataTable.Columns["DocKey"] };
					}

					// Only the default view is sorted; any other SortBy value leaves the view's
					// current sort unchanged.
					if (criteria.SortBy == NormalSortBy.DocNo) {
						resultDataTable.DefaultView.Sort = "DocNo";
					} else if (criteria.SortBy == NormalSortBy.Date) {
						resultDataTable.DefaultView.Sort = "DocDate";
					}

					// Each recorded key is looked up by primary key; keys with no row are skipped.
					if (selectedDocKeys != null) {
						foreach (long docKey in selectedDocKeys) {
							DataRow row = resultDataTable.Rows.Find(docKey);
							if (row != null) {
								row[checkEditColumnName] = true;
							}
						}
					}
				} catch (SqlException ex) {
					// The SqlException goes to the shared handler and is then rethrown, and the
					// finally block closes the connection on both success and failure.
					DataError.HandleSqlException(ex);
					throw;
				} finally {
					myConnection.Close();
					myConnection.Dispose();
				}
			}

			/// <summary>
			/// Same result handling as DocumentListingBasicSearch, but the criteria build their own
			/// SQL and no view sort is applied. "Name" columns come from Member aliased X and all
			/// others from BonusPointRedemption aliased Z; for example "DocKey,DocNo,Name" becomes
			/// "Z.DocKey,Z.DocNo,X.Name".
			/// </summary>
			public override void AdvanceSearch(BonusPointRedemptionAdvanceCriteria criteria,string columnName, DataTable resultDataTable, string checkEditColumnName) {
				string[] c = columnName.Split(',');
				columnName = string.Empty;
				foreach (string s in c) {
					if (s.Trim() == "Name") {
						columnName += s.Replace(s, "X." + s + ","); 
					}
					else {
						columnName += s.Replace(s, "Z." + s + ",");
					}
				}
				if (columnName.EndsWith(",")) {
					columnName = columnName.Remove(columnName.Length - 1, 1);
				}
				columnName = columnName.Trim();

				SqlConnection myConnection = new SqlConnection(myDBSetting.ConnectionString);
				try {
					SqlCommand cmd = new SqlCommand();

					cmd.Connection = myConnection;

					string whereSQL = criteria.BuildSQL(cmd);
					string soSQL = string.Empty;

					// The inner query filters over the header, debtor, area, member and detail
					// lines, so criteria may refer to any of those. The outer IN returns each
					// matching header once even when many detail lines match. Because of the comma
					// join to BonusPointRedemptionDTL, a document without detail lines never
					// matches.
					if (whereSQL != string.Empty) {
						soSQL = string.Format("Select {0} From BonusPointRedemption Z LEFT OUTER JOIN Member X ON (Z.MemberNo=X.MemberNo) WHERE Z.docKey in (Select A.DocKey From BonusPointRedemption A LEFT OUTER JOIN Debtor ON (A.DebtorCode=Debtor.AccNo) LEFT OUTER JOIN Area ON (Debtor.AreaCode=Area.AreaCode) LEFT OUTER JOIN Member C ON (A.MemberNo=C.MemberNo), BonusPointRedemptionDTL B where A.DocKey = B.DocKey and {1} )", columnName, whereSQL);
					} else {
						// Without criteria the inner query still needs the detail join, so the
						// result holds every document that has at least one detail line.
						soSQL = string.Format("Select {0} From BonusPointRedemption Z LEFT OUTER JOIN Member X ON (Z.MemberNo=X.MemberNo) WHERE Z.docKey in (Select A.DocKey From BonusPointRedemption A LEFT OUTER JOIN Debtor ON (A.DebtorCode=Debtor.AccNo) LEFT OUTER JOIN Area ON (Debtor.AreaCode=Area.AreaCode) LEFT OUTER JOIN Member C ON (A.MemberNo=C.MemberNo), BonusPointRedemptionDTL B where A.DocKey = B.DocKey )", columnName);
					}

					cmd.CommandText = soSQL;

					cmd.CommandTimeout = myGeneralSetting.SearchCommandTimeout;

					SqlDataAdapter adapter = new SqlDataAdapter(cmd);

					long[] selectedDocKeys = null;
					// Same keep-or-clear step as the basic search, recording ticked DocKeys before
					// the fill.
					if (!criteria.KeepSearchResult) {
						resultDataTable.Clear();
					} else if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0) {
						DataRow[] selectRows = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));
						selectedDocKeys = new long[selectRows.Length];
						for (int i = 0; i < selectRows.Length; i++) {
							selectedDocKeys[i] = CYDETOR.Data.Convert.ToInt64(selectRows[i]["DocKey"]);
						}
					}

					myConnection.Open();

					adapter.Fill(resultDataTable);

					// Same primary key rule as the basic search: set once on DocKey, after which
					// refills merge by key.
					if (resultDataTable.PrimaryKey.Length == 0) {
						resultDataTable.PrimaryKey = new DataColumn[1] { resultDataTable.Columns["DocKey"] };
					}

					if (selectedDocKeys != null) {
						foreach (long docKey in selectedDocKeys) {
							DataRow row = resultDataTable.Rows.Find(docKey);
							if (row != null) {
								row[checkEditColumnName] = true;
							}
						}
					}
				} catch (SqlException ex) {
					DataError.HandleSqlException(ex);
					throw;
				} finally {
					myConnection.Close();
					myConnection.Dispose();
				}
			}

			/// <summary>
			/// Design sample: the first five documents by DocKey, with their detail lines limited
			/// to PrintOut = 'T'. Each line is left-joined to ItemPrice by debtor, item and UOM to
			/// add CustomerItemCode and Ref; lines without a price entry still appear with nulls.
			/// </summary>
			protected override DataSet LoadDesignReportData() {
				string dataSQL = "SELECT TOP 5 * FROM vBonusPointRedemption ORDER BY DOCKEY"; 
				string detailSQL = " SELECT A.*, C.SuppCustItemCode as CustomerItemCode, C.Ref "
					+ " FROM  vBonusPointRedemptionDetail A "
					+ " INNER JOIN vBonusPointRedemption B "
					+ " ON A.DocKey = B.DocKey "
					+ " Left Outer Join ItemPrice C "
					+ " ON (B.DebtorCode = C.AccNo AND A.ItemCode = C.ItemCode AND A.UOM = C.UOM) "
					+ " WHERE (A.DocKey In (SELECT TOP 5 DocKey FROM vBonusPointRedemption ORDER BY DOCKEY)) And A.PrintOut = 'T' "
					+ " ORDER BY A.DocKey, A.Seq"; 

				DataSet dsReportData = new DataSet();
				myDBSetting.LoadDataSet(dsReportData, "Master", dataSQL, false);
				myDBSetting.LoadDataSet(dsReportData, "Detail", detailSQL, false);
				return dsReportData;
			}

			protected override DataSet LoadReportData(long docKey) {
				string dataSQL = "SELECT * FROM vBonusPointRedemption WHERE DocKey=@DocKey";
				string detailSQL = " SELECT A.*, C.SuppCustItemCode as CustomerItemCode, C.Ref "
					+ " FROM  vBonusPointRedemptionDetail A "
					+ " INNER JOIN vBonusPointRedemption B "
					+ " ON A.DocKey = B.DocKey "
					+ " Left Outer Join ItemPrice C "
					+ " ON (B.DebtorCode = C.AccNo AND A.ItemCode = C.ItemCode AND A.UOM = C.UOM) "
					+ " WHERE (A.DocKey = @DocKey) And A.PrintOut = 'T' "
					+ " ORDER BY A.Seq"; 

				DataSet dsReportData = new DataSet();
				myDBSetting.LoadDataSet(dsReportData, "Master", dataSQL, false, new SqlParameter("@DocKey", docKey));
				myDBSetting.LoadDataSet(dsReportData, "Detail", detailSQL, false, new SqlParameter("@DocKey", docKey));
				return dsReportData;
			}

			/// <summary>
			/// Designer sample of up to 100 documents, with a fixed SortID and a debtor-code
			/// grouping so layouts can bind the same columns the listing produces.
			/// </summary>
			protected override DataSet LoadDocumentListingReportDesignerData() {
				string dataSQL = @"SELECT TOP 100 * {0} {1} FROM vBonusPointRedemption";
				string detailSQL = @"SELECT * FROM vBonusPointRedemptionDetail WHERE DocKey IN (SELECT TOP 100 DocKey FROM vBonusPointRedemption) ORDER BY DocKey, Seq";

				// SortID is year, two-digit month and two-digit day joined as text, so month 3
				// becomes '03' and text order matches date order. The fragment starts with a comma
				// because it follows "*" in the select list.
				string SortID = @", (cast(year(vBonusPointRedemption.DocDate) as varchar(4)) + case when (month(vBonusPointRedemption.DocDate) < 10) then '0' + cast(month(vBonusPointRedemption.DocDate) as varchar(2)) else cast(month(vBonusPointRedemption.DocDate) as varchar(2)) end + case when (day(vBonusPointRedemption.DocDate) < 10) then '0' + cast(day(vBonusPointRedemption.DocDate) as varchar(2)) else cast(day(vBonusPointRedemption.DocDate) as varchar(2))end )" + "AS SortID ";

				string groupID = @",vBonusPointRedemption.DebtorCode AS GroupID, 'Debtor Code' AS GroupIDName, vBonusPointRedemption.DebtorCode AS GroupIDDisplay, vBonusPointRedemption.DebtorCompanyName AS GroupIDDescription ";

				dataSQL = string.Format(dataSQL, SortID, groupID);

				DataSet dsReportData = new DataSet();
				myDBSetting.LoadDataSet(dsReportData, "Master", dataSQL, false);
				myDBSetting.LoadDataSet(dsReportData, "Detail", detailSQL, false);
				return dsReportData;
			}

			protected override DataSet LoadDocumentListingReportData(string docKeys, BonusPointRedemptionReportingCriteria criteria) {

				string dataSQL = @"SELECT * {0} {1} FROM vBonusPointRedemption WHERE DocKey IN (SELECT * FROM LIST(@DocKeyList))";
				string detailSQL = @"SELECT * FROM vBonusPointRedemptionDetail WHERE DocKey IN (SELECT * FROM LIST(@DocKeyList)) ORDER BY Seq";

				string SortID = "";
				string groupID = "";

				if (criteria != null) {
					if (criteria.SortBy == NormalSortBy.DocNo) {
						SortID = ",vBonusPointRedemption.DocNo AS SortID";
					} else if (criteria.SortBy == NormalSortBy.Date) {
						SortID = @", (cast(year(vBonusPointRedemption.DocDate) as varchar(4)) + case when (month(vBonusPointRedemption.DocDate) < 10) then '0' + cast(month(vBonusPointRedemption.DocDate) as varchar(2)) else cast(month(vBonusPointRedemption.DocDate) as varchar(2)) end + case when (day(vBonusPointRedemption.DocDate) < 10) then '0' + cast(day(vBonusPointRedemption.DocDate) as varchar(2)) else cast(day(vBonusPointRedemption.DocDate) as varchar(2))end )" + "AS SortID ";
					}

					if (criteria.GroupBy == BonusPointGroupBy.BP_None) {
						// Empty strings still create the four group columns so layouts find them
						// when grouping is off.
						groupID = @",'' AS GroupID, '' AS GroupIDName, '' AS GroupIDDisplay, '' AS GroupIDDescription ";
					} else if (criteria.GroupBy == BonusPointGroupBy.BP_DebtorCode) {
						groupID = @",vBonusPointRedemption.DebtorCode AS GroupID, 'Debtor Code' AS GroupIDName, vBonusPointRedemption.DebtorCode AS GroupIDDisplay, vBonusPointRedemption.DebtorCompanyName AS GroupIDDescription ";
					} else if (criteria.GroupBy == BonusPointGroupBy.BP_DebtorType) {
						groupID = @",vBonusPointRedemption.DebtorType AS GroupID, 'Debtor Type' AS GroupIDName, vBonusPointRedemption.DebtorType AS GroupIDDisplay, vBonusPointRedemption.DebtorTypeDescription AS GroupIDDescription ";
					} else if (criteria.GroupBy == BonusPointGroupBy.BP_Date) {
						// GroupID is year/month/day text, which sorts in date order.
						// GroupIDDisplay joins day, month and year without separators, so day 7 of
						// month 3 starts "0703". GroupIDDescription reads "Group By" followed by
						// day/month/year.
						groupID = @",(cast(year(vBonusPointRedemption.DocDate) as varchar(4)) +'/'+ case when (month(vBonusPointRedemption.DocDate) < 10) then '0' + cast(month(vBonusPointRedemption.DocDate) as varchar(2)) else cast(month(vBonusPointRedemption.DocDate) as varchar(2)) end +'/'+ case when (day(vBonusPointRedemption.DocDate) < 10) then '0' + cast(day(vBonusPointRedemption.DocDate) as varchar(2)) else cast(day(vBonusPointRedemption.DocDate) as varchar(2))end ) AS GroupID, 'Date' AS GroupIDName, (case when (day(vBonusPointRedemption.DocDate) < 10) then '0' + cast(day(vBonusPointRedemption.DocDate) as varchar(2)) else cast(day(vBonusPointRedemption.DocDate) as varchar(2))end  + case when (month(vBonusPointRedemption.DocDate) < 10) then '0' + cast(month(vBonusPointRedemption.DocDate) as varchar(2)) else cast(month(vBonusPointRedemption.DocDate) as varchar(2)) end + cast(year(vBonusPointRedemption.DocDate) as varchar(4))) AS GroupIDDisplay, 'Group By ' + (case when (day(vBonusPointRedemption.DocDate) < 10) then '0' + cast(day(vBonusPointRedemption.DocDate) as varchar(2)) else cast(day(vBonusPointRedemption.DocDate) as varchar(2))end +'/'+ case when (month(vBonusPointRedemption.DocDate) < 10) then '0' + cast(month(vBonusPointRedemption.DocDate) as varchar(2)) else cast(month(vBonusPointRedemption.DocDate) as varchar(2)) end +'/'+ cast(year(vBonusPointRedemption.DocDate) as varchar(4))) As GroupIDDescription ";
					} else if (criteria.GroupBy == BonusPointGroupBy.BP_Month) {
						// GroupID is year plus two-digit month. The display text uses SQL Server's
						// DateName, so the month name follows the session language.
						groupID = @",cast(year(vBonusPointRedemption.DocDate) as varchar(4)) + (case when (month(vBonusPointRedemption.DocDate) < 10) then '0' + cast(month(vBonusPointRedemption.DocDate) as varchar(2)) else cast(month(vBonusPointRedemption.DocDate) as varchar(2))end ) AS GroupID, 'Month' AS GroupIDName, DateName(mm,vBonusPointRedemption.DocDate) + ' '+ cast(year(vBonusPointRedemption.DocDate) as varchar(4)) AS GroupIDDisplay, 'Group By ' + DateName(mm,vBonusPointRedemption.DocDate) + ' '+ cast(year(vBonusPointRedemption.DocDate) as varchar(4)) AS GroupIDDescription ";
					} else if (criteria.GroupBy == BonusPointGroupBy.BP_Year) {
						groupID = @",cast(year(vBonusPointRedemption.DocDate) as varchar(4)) AS GroupID, 'Year' AS GroupIDName, cast(year(vBonusPointRedemption.DocDate) as varchar(4)) AS GroupIDDisplay, 'Group By ' + cast(year(vBonusPointRedemption.DocDate) AS varchar(4)) AS GroupIDDescription ";

					}

				}

				// Both fragments begin with a comma, so empty strings leave a valid "SELECT *"
				// list.
				dataSQL = string.Format(dataSQL, SortID, groupID);

				DataSet dsReportData = new DataSet();
				myDBSetting.LoadDataSet(dsReportData, "Master", dataSQL, false, new SqlParameter("@DocKeyList", docKeys));
				myDBSetting.LoadDataSet(dsReportData, "Detail", detailSQL, false, new SqlParameter("@DocKeyList", docKeys));
				return dsReportData;
			}

			/// <summary>
			/// Joins the search criteria SQL with a cancelled-status filter. For example, criteria
			/// text X with the Cancelled option gives "X And BP.Cancelled = 'T' ", and empty
			/// criteria with UnCancelled gives " BP.Cancelled = 'F' ". Any other option adds
			/// nothing, and an empty result makes the caller use "(1=1)".
			/// </summary>
			protected string GetWhereSQL(BonusPointRedemptionReportingCriteria reportingCriteria, SqlCommand cmd) {
				string whereSQL = "";

				string searchWhereSQL = reportingCriteria.GetSearchCriteria().BuildSQL(cmd);

				if (searchWhereSQL.Length > 0) {
					whereSQL = searchWhereSQL;
				}

				if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.Cancelled) {
					if (whereSQL.Length > 0) {
						whereSQL += " And BP.Cancelled = 'T' ";
					} else {
						whereSQL = " BP.Cancelled = 'T' ";
					}
				} else if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.UnCancelled) {
					if (whereSQL.Length > 0) {
						whereSQL += " And BP.Cancelled = 'F' ";
					} else {
						whereSQL = " BP.Cancelled = 'F' ";
					}
				}

				return whereSQL;
			}
		}
	}
}
