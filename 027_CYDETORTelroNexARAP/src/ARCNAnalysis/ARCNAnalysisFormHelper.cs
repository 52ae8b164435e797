/*
 * Connects the credit note analysis form to the report engine. The constructor restores the saved
 * criteria and report option, falling back to new ones. Inquire runs an ARCNAnalysis with the
 * criteria's filters and keeps the resulting DataSet and analysis table. ReportOptions builds a
 * one-row table that describes the options and names the amount columns after credit note types.
 * GetReportDataSource copies the analysis rows into a Master table and adds grouping and sorting
 * keys. Without a prior Inquire, both still run but give no analysis rows and no column names.
 */
using System;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Report;
using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.ARAP.ARCNAnalysis
{
		public class ARCNAnalysisFormHelper
		{
				/// <summary>
				/// Used as the report type key both for the report data set and for the designer.
				/// </summary>
				public const string ReportType = "AR Credit Note Analysis";

				protected DBSetting myDBSetting;

				protected ARCNAnalysisFormCriteria myCriteria;
				private BasicReportOption myReportOption;
				private DataTable mydtblARCNAnalysis;
				private DataSet mydsARCNAnalysis;

				private DateTime myFromDate;
				private DateTime myToDate;

				public ARCNAnalysisFormCriteria Criteria
				{
						set
						{
								myCriteria = value;
						}
						get
						{
								return myCriteria;
						}
				}

				public BasicReportOption ReportOption
				{
						get
						{
								return myReportOption;
						}
				}

				public DataTable dtblARCNAnalysis
				{
						get
						{
								return mydtblARCNAnalysis;
						}
				}

				public DataSet dsARCNAnalysis
				{
						get
						{
								return mydsARCNAnalysis;
						}
				}



				internal ARCNAnalysisFormHelper(DBSetting dbSetting)
				{
						myDBSetting = dbSetting;

						try
						{
								// A failed load is swallowed and leaves myCriteria null, so the
								// next step creates a fresh object.
								myCriteria = (ARCNAnalysisFormCriteria)PersistenceUtil.LoadCriteriaData(myDBSetting, "ARCNAnalysisFormCriteria.setting");
						}
						catch (System.Exception)
						{
						}
						if (myCriteria == null)
						{
								myCriteria = new ARCNAnalysisFormCriteria(myDBSetting);
						}
						else
						{
								// The database setting is not serialized with the criteria, so a
								// reloaded object gets it back here.
								myCriteria.DBSetting = myDBSetting;
						}

						try
						{
								// The report option uses the same fallback, but it is stored as a
								// user setting with no database setting.
								myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("ARCNAnalysisReportOption.setting");
						}
						catch (System.Exception)
						{
						}
						if (myReportOption == null)
						{
								myReportOption = new BasicReportOption();
						}
				}


				

				

				public static ARCNAnalysisFormHelper Create(DBSetting dbSetting)
				{
						ARCNAnalysisFormHelper result;
						// Only SQL Server is accepted, as in ARCNAnalysis.Create; other server
						// types throw with a localized message.
						if (dbSetting.ServerType == DBServerType.SQLSERVER)
						{
								result = new ARCNAnalysisFormHelper(dbSetting);
						}
						else
						{
								throw new ArgumentException(Localizer.GetString(ARAPStringId.ErrorMsg_InvalidServerType, dbSetting.ServerType));
						}

						return result;
				}

				public void SaveSetting()
				{
						// Saves under the same file name the constructor loads from, so the next
						// helper restores these options.
						PersistenceUtil.SaveCriteriaData(myDBSetting, (CYDETOR.TelroNex.CustomSetting)myCriteria, "ARCNAnalysisFormCriteria.setting");
				}


				public void SaveReportOption()
				{
						PersistenceUtil.SaveUserSetting(myReportOption, "ARCNAnalysisReportOption.setting");
				}


				public void Inquire(DateTime fromDate, DateTime toDate)
				{
						myFromDate = fromDate;
						myToDate = toDate;
						// The criteria keep only the date part of each value, while the analysis
						// below receives fromDate and toDate as given.
						myCriteria.FromDate = fromDate;
						myCriteria.ToDate = toDate;

						// A new analysis object is made on every call, so each inquiry starts from
						// an empty DataSet.
						ARCNAnalysis CNAnalysis = ARCNAnalysis.Create(myDBSetting);
						CNAnalysis.Inquire(myFromDate, myToDate, myCriteria.ShowInLocalCurrency, myCriteria.DebtorFilter, myCriteria.SalesAgentFilter, myCriteria.AreaFilter, myCriteria.DebtorTypeFilter, myCriteria.CurrencyFilter, myCriteria.ShowTotalWithTax);

						mydsARCNAnalysis = CNAnalysis.DsARCNAnalysis;
						// The table reference is cleared when there is no DataSet, so a stale
						// table from an earlier call is not kept.
						if (mydsARCNAnalysis != null)
						{
								mydtblARCNAnalysis = mydsARCNAnalysis.Tables[ARCNAnalysis.ARCNANALYSISTABLENAME];
						}
						else
						{
								mydtblARCNAnalysis = null;
						}
				}

				public DataTable ReportOptions()
				{
						// Builds the single row the report reads for its header: the period, the
						// criteria text, yes/no flags and the captions of up to 20 amount columns.
						DataTable dt = new DataTable("Report Option");

						dt.Columns.Add("FromDate", typeof(DateTime));
						dt.Columns.Add("ToDate", typeof(DateTime));
						dt.Columns.Add("Criteria", typeof(string));
						dt.Columns.Add("ShowCriteria", typeof(string));
						dt.Columns.Add("SortBy", typeof(string));
						dt.Columns.Add("GroupBy", typeof(string));
						dt.Columns.Add("ShowInLocalCurrency", typeof(string));
				    dt.Columns.Add("ShowTotalWithTax",typeof(string));
						// Makes twenty name columns, column1 Name to column20 Name, matching the
						// twenty amount columns the query always returns at least.
						for (int i = 1; i < 21; i++)
						{
								dt.Columns.Add("column" + i + " Name", typeof(string));
						}
						
						if (Criteria != null)
						{
								DataRow dr = dt.NewRow();
								string plaintext = "";
								// Each readable criteria line is followed by a line break, so two
								// lines become one string with a break after each.
								foreach (string plain in Criteria.ReadableTextArray)
								{
										plaintext = plaintext + plain + "\n";
								}
								dr["Criteria"] = plaintext;
								dr["FromDate"] = myCriteria.FromDate;
								dr["ToDate"] = myCriteria.ToDate;
								dr["ShowCriteria"] = (myCriteria.ShowCriteria) ? Localizer.GetString(ARAPStringId.Yes) : Localizer.GetString(ARAPStringId.No);
								dr["ShowInLocalCurrency"] = (myCriteria.ShowInLocalCurrency) ? Localizer.GetString(ARAPStringId.Yes) : Localizer.GetString(ARAPStringId.No);
								dr["ShowTotalWithTax"] = (myCriteria.ShowTotalWithTax) ? Localizer.GetString(ARAPStringId.Yes) : Localizer.GetString(ARAPStringId.No);

								// Only DocNo and DocDate are written; any other sort option leaves
								// the cell null.
								if (Criteria.SortBy == ListingSortByOption.DocNo)
								{
										dr["SortBy"] = Localizer.GetString(ListingSortByOption.DocNo);
								}
								else if (Criteria.SortBy == ListingSortByOption.DocDate)
								{
										dr["SortBy"] = Localizer.GetString(ListingSortByOption.DocDate);
								}

								// A group-by value other than the five listed leaves the cell
								// null.
								if (myCriteria.GroupBy == ARAnalysisGroupByOption2.None)
								{
										dr["GroupBy"] = Localizer.GetString(ARAnalysisGroupByOption2.None);
								}
								if (myCriteria.GroupBy == ARAnalysisGroupByOption2.DebtorCode)
								{
										dr["GroupBy"] = Localizer.GetString(ARAnalysisGroupByOption2.DebtorCode);
								}
								else if (myCriteria.GroupBy == ARAnalysisGroupByOption2.DebtorAgent)
								{
										dr["GroupBy"] = Localizer.GetString(ARAnalysisGroupByOption2.DebtorAgent);
								}
								else if (myCriteria.GroupBy == ARAnalysisGroupByOption2.Area)
								{
										dr["GroupBy"] = Localizer.GetString(ARAnalysisGroupByOption2.Area);
								}
								else if (myCriteria.GroupBy == ARAnalysisGroupByOption2.DebtorType)
								{
										dr["GroupBy"] = Localizer.GetString(ARAnalysisGroupByOption2.DebtorType);
								}

								int x = 1;
								// The type table rows are walked in the same order as the query
								// numbered them, so columnN Name labels columnN. Types past the
								// twentieth have no name column and are left out.
								if (mydsARCNAnalysis != null)
								{
										foreach (DataRow row in mydsARCNAnalysis.Tables[ARCNAnalysis.CNTYPETABLENAME].Rows)
										{
												if (x > 20)
														break;
												dr["column" + x + " Name"] = row["CNType"];
												x++;
										}
								}
								dt.Rows.Add(dr);
						}
						//default criteria
						else
						{
								DataRow dr = dt.NewRow();
								dr["Criteria"] = "Default criteria";
								dr["FromDate"] = myCriteria.FromDate;
								dr["ToDate"] = myCriteria.ToDate;
								dr["ShowCriteria"] = Localizer.GetString(ARAPStringId.No);
								dr["ShowInLocalCurrency"] = Localizer.GetString(ARAPStringId.No);
						    dr["ShowTotalWithTax"] = Localizer.GetString(ARAPStringId.No);
								dr["SortBy"] = Localizer.GetString(ListingSortByOption.DocNo);

								dr["GroupBy"] = Localizer.GetString(ARAnalysisGroupByOption2.DebtorCode);

								int x = 1;
								// Without an inquiry mydsARCNAnalysis is null and the names stay
								// empty.
								if (mydsARCNAnalysis != null)
								{
										foreach (DataRow row in mydsARCNAnalysis.Tables[ARCNAnalysis.CNTYPETABLENAME].Rows)
										{
												if (x > 20)
														break;
												dr["column" + x + " Name"] = row["CNType"];
												x++;
										}
								}
								dt.Rows.Add(dr);
						}

						return dt;
				}

				public object GetReportDesignerDataSource()
				{
						return GetReportDataSource();
				}

				public object GetReportDataSource()
				{
						// The copy lets columns be added and the table renamed without touching
						// the helper's own table. Without an inquiry, an empty table with no
						// columns takes its place.
						DocumentReportDataSet ds = new DocumentReportDataSet(myDBSetting, ReportType, "Master");
						ds.Tables.Add(dsARCNAnalysis != null ? dsARCNAnalysis.Tables[ARCNAnalysis.ARCNANALYSISTABLENAME].Copy() : new DataTable(ARCNAnalysis.ARCNANALYSISTABLENAME));
						// The report layout binds to the name Master.
						ds.Tables[ARCNAnalysis.ARCNANALYSISTABLENAME].TableName = "Master";
						// The group and sort keys are added as string columns and filled per row
						// below.
						ds.Tables[0].Columns.Add("GroupID", System.Type.GetType("System.String"));
						ds.Tables[0].Columns.Add("GroupIDDisplay", System.Type.GetType("System.String"));
						ds.Tables[0].Columns.Add("GroupIDName", System.Type.GetType("System.String"));
						ds.Tables[0].Columns.Add("GroupIDDescription", System.Type.GetType("System.String"));
						ds.Tables[0].Columns.Add("SortID", System.Type.GetType("System.String"));

						foreach (DataRow row in ds.Tables[0].Rows)
						{
								if (Criteria != null)
								{
										// A date sort key uses yyyyMMdd, whose zero-padded fields
										// make text order match date order. For example, day 5 of
										// month 3 ends in 0305 and sorts before day 1 of month 11,
										// which ends in 1101.
										if (Criteria.SortBy == ListingSortByOption.DocDate)
										{
												DateTime transstartdate = CYDETOR.Data.Convert.ToDateTime(row["DocDate"]);
												string dateinstring = transstartdate.ToString("yyyyMMdd");
												row["SortID"] = dateinstring;
										}
										else
										{
												row["SortID"] = row["DocNo"].ToString();
										}
										// Each grouping copies its code and description from the
										// row; with None the group columns stay empty.
										if (Criteria.GroupBy == ARAnalysisGroupByOption2.DebtorCode)
										{
												row["GroupID"] = row["DebtorCode"];
												row["GroupIDName"] = Localizer.GetString(ARAnalysisGroupByOption2.DebtorCode) + ":";
												row["GroupIDDescription"] = row["DebtorCompanyName"].ToString();
												row.EndEdit();
										}
										else if (Criteria.GroupBy == ARAnalysisGroupByOption2.DebtorAgent)
										{
												row["GroupID"] = row["DebtorSalesAgent"];
												row["GroupIDName"] = Localizer.GetString(ARAnalysisGroupByOption2.DebtorAgent) + ":";
												row["GroupIDDescription"] = row["DebtorSalesAgentDescription"].ToString();
												row.EndEdit();
										}
										else if (Criteria.GroupBy == ARAnalysisGroupByOption2.Area)
										{
												row["GroupID"] = row["DebtorAreaCode"];
												row["GroupIDName"] = Localizer.GetString(ARAnalysisGroupByOption2.Area) + ":";
												row["GroupIDDescription"] = row["DebtorAreaDescription"].ToString();
												row.EndEdit();
										}
										else if (Criteria.GroupBy == ARAnalysisGroupByOption2.DebtorType)
										{
												row["GroupID"] = row["DebtorType"];
												row["GroupIDName"] = Localizer.GetString(ARAnalysisGroupByOption2.DebtorType) + ":";
												row["GroupIDDescription"] = row["DebtorTypeDescription"].ToString();
												row.EndEdit();
										}
								}
								else
								{
										// With no criteria, rows are grouped by debtor and sorted
										// by document date.
										row["GroupID"] = row["DebtorCode"];
										row["GroupIDName"] = Localizer.GetString(ARAnalysisGroupByOption2.DebtorCode) + ":";
										row["GroupIDDescription"] = row["DebtorCompanyName"].ToString();
										DateTime transstartdate = CYDETOR.Data.Convert.ToDateTime(row["DocDate"]);
										string dateinstring = transstartdate.ToString("yyyyMMdd");
										row["SortID"] = dateinstring;
										row.EndEdit();
								}
						}


						// The options table is added after Master, so the report gets both the
						// rows and the header values.
						ds.Tables.Add(ReportOptions());

						ds.AddDefaultTables();

						return ds;
				}

				public void DesignReport()
				{
						// The designer gets a data source built from whatever DataSet the last
						// inquiry left.
						ReportTool.DesignReport(ReportType, this.GetReportDataSource(), myDBSetting);
				}

		}
}
