/*
 * Builds the data set behind the last-year opening balance report. It turns a flat table of
 * account balances into an ordered, indented account tree, adds per-month totals, and attaches a
 * one-row options table of labels and flags. A caller supplies the balance table, account-type
 * table and month labels through setters, or GetReportDesignerDataSource loads sample data itself.
 * SummarizePBalTable must run before ReportOptions because it allocates and fills the total arrays
 * that ReportOptions reads. ReportTypeHandler connects the helper to report design and applies
 * amount formats before printing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex.GL.LastYearBalance;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Common;
using DevExpress.XtraReports.UI;
using System.Drawing.Printing;


namespace CYDETOR.TelroNex.GL.LastYearBalance
{
	public class LastYearBalanceHelper
	{
		public const string ReportType = "LastYearBalance";
		private DBSetting myDBSetting;
		private BasicReportOption myReportOption;
		private DataTable myDtblFinalizePBalance = null;
		private DataTable mydtblAccType = null;
		/// <summary>
		/// Per-month totals of the shown top-level accounts, indexed from zero. They are allocated
		/// and filled by SummarizePBalTable and read by CreateTotalPBalance.
		/// </summary>
		private decimal[] TotalAmtArr;
		private decimal[] TotalHomeAmtArr;
		private string[] myLabelMonthArr;
		private string myDeptNo;
		private string myProjNo;
		private string myProjDesc;
		private string myDeptDesc;
		private bool myHasMultiCurrency = false;
		private LYCriteria myCriteria;
		public LYCriteria Criteria
		{
			get
			{
				return myCriteria;
			}
			set
			{
				myCriteria = value;
			}
		}

		public bool HasMultiCurrency
		{
			get
			{
				return myHasMultiCurrency;
			}
			set
			{
				myHasMultiCurrency = value;
			}
		}

		public string DeptNo
		{
			set
			{
				myDeptNo = value;
			}
		}

		public string ProjNo
		{
			set
			{
				myProjNo = value;
			}
		}

		public string ProjDesc
		{
			set
			{
				myProjDesc = value;
			}
		}

		public string DeptDesc
		{
			set
			{
				myDeptDesc = value;
			}
		}

		public BasicReportOption ReportOption
		{
			get
			{
				return myReportOption;
			}
		}

		public DataTable DtblPBalance
		{
			set
			{
				this.myDtblFinalizePBalance = value;
			}
		}

		public DataTable DtblAccType
		{
			set
			{
				this.mydtblAccType = value;
			}
		}

		public string[] LabelMonth
		{
			set
			{
				myLabelMonthArr = value;
			}
		}


		/// <summary>
		/// A criteria file that fails to load is ignored and replaced by defaults, so
		/// IncludeZeroBalance starts false. The report option load is not wrapped in a try, so a
		/// failure there propagates to the caller.
		/// </summary>
		public LastYearBalanceHelper(DBSetting pDBSetting)
		{
			myDBSetting = pDBSetting;
			try { myCriteria = (LYCriteria)PersistenceUtil.LoadCriteriaData(myDBSetting, "LYCriteria.setting"); }
			catch { }
			if (myCriteria == null) myCriteria = new LYCriteria();
			myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("OpeningBalanceOption.setting");
			if (myReportOption == null)
				myReportOption = new BasicReportOption();
		}


		public void SaveSetting()
		{
			PersistenceUtil.SaveCriteriaData(myDBSetting, this.Criteria, "LYCriteria.setting");
		}

		public void SaveReportOption()
		{
			PersistenceUtil.SaveUserSetting(myReportOption, "OpeningBalanceOption.setting");
		}

		/// <summary>
		/// With ReportBuilder true, sample data is loaded and this helper's own fields are
		/// overwritten. With false, the result depends on the tables and labels already set. It
		/// returns null when no balance table is available.
		/// </summary>
		public object GetReportDesignerDataSource(bool ReportBuilder)
		{
			if (ReportBuilder)
			{
				//data for report builder
				LastYearBalance lastYearBalance = LastYearBalance.Create(myDBSetting);
				PBalanceDetail mySampleData;
				FiscalYear fiscalYear = FiscalYear.GetOrCreate(myDBSetting);
				// The number of month columns is the gap between the fiscal year's start period
				// and the period where actual data starts. It can be zero or negative.
				int noOfMonth = fiscalYear.ActualDataStartPeriod.PeriodNo - fiscalYear.FiscalYearStartPeriod.PeriodNo;
				lastYearBalance.GetFiscalYearList();
				DateTime fromDate, toDate;
				if (lastYearBalance.FiscalYearTable.Rows.Count > 0)
				{
					fromDate = CYDETOR.Data.Convert.ToDateTime(lastYearBalance.FiscalYearTable.Rows[0]["FromDate"]);
					toDate = CYDETOR.Data.Convert.ToDateTime(lastYearBalance.FiscalYearTable.Rows[0]["ToDate"]);
				}
				else
				{
					fromDate = fiscalYear.ActualDataStartDate;
					toDate = fromDate.AddMonths(12);
				}
				// The same marker string is passed as both project and department. It is also
				// stored in myProjNo and myDeptNo, so it appears in the report options row.
				mySampleData = lastYearBalance.LoadData(noOfMonth, "__#Def#__", "__#Def#__", true,fromDate,toDate);
				myProjNo = "__#Def#__";
				myDeptNo = "__#Def#__";
				Period startPeriod = new Period(fromDate);
				mySampleData.StartPeriodNo = startPeriod.PeriodNo;
				startPeriod = new Period(toDate);
				mySampleData.EndPeriodNo = startPeriod.PeriodNo;
				// Math.Max keeps the array length from going negative. When noOfMonth is zero or
				// less, the loop adds no labels and the report gets no month columns.
				myLabelMonthArr = new string[Math.Max(noOfMonth, 0)];
				for (int i = 0; i < noOfMonth; i++)
				{
					// Each label is the first date plus i months, written as an abbreviated month
					// name and a four-digit year.
					myLabelMonthArr[i] = fromDate.AddMonths(i).ToString("MMM yyyy");
				}
				mySampleData.GeneratePBalanceTable();
				myDtblFinalizePBalance = mySampleData.FinalizePBalanceTable;
				mydtblAccType = mySampleData.AccTypeTable;
			}
			if (myDtblFinalizePBalance == null) return null;
			return GetReportDataSource();
		}

		private object GetReportDataSource()
		{
			Report.DocumentReportDataSet reportDataSet = new DocumentReportDataSet(myDBSetting, ReportType, "Master");

			// The table is copied because SummarizePBalTable removes and adds columns. Working on
			// a copy leaves the caller's table unchanged for later calls.
			DataTable dt = myDtblFinalizePBalance.Copy();
			try
			{
				// Any error during summarising is shown to the user, and no data set is returned
				// instead of a partial one.
				reportDataSet.Tables.Add(SummarizePBalTable(dt, "Master"));
			}
			catch (Exception ex)
			{
				AppMessage.ShowErrorMessage(ex.Message);
				return null;
			}
			// This must follow SummarizePBalTable, which sets up TotalAmtArr and TotalHomeAmtArr.
			// ReportOptions reads those arrays through CreateTotalPBalance.
			reportDataSet.Tables.Add(ReportOptions());
			reportDataSet.AddDefaultTables();
			return reportDataSet;
		}

		/// <summary>
		/// Produces a single-row table named "Report Option". It holds the per-month totals, one
		/// LabelMonthN column per label, the project and department values, HasMultiCurrency as
		/// "Yes" or "No", and NoOfMonth. BeforePrint reads these values back.
		/// </summary>
		public DataTable ReportOptions()
		{
			DataTable reportOptions = new DataTable();
			reportOptions.TableName = "Report Option";
			DataRow row = reportOptions.NewRow();
			row.BeginEdit();
			this.CreateTotalPBalance(reportOptions, row);

			reportOptions.Columns.Add("ProjectNo", System.Type.GetType("System.String"));
			reportOptions.Columns.Add("ProjectDesc", System.Type.GetType("System.String"));
			reportOptions.Columns.Add("DepartmentNo", System.Type.GetType("System.String"));
			reportOptions.Columns.Add("DepartmentDesc", System.Type.GetType("System.String"));
			reportOptions.Columns.Add("HasMultiCurrency", System.Type.GetType("System.String"));

			for (int i = 1; i <= myLabelMonthArr.Length; i++)
			{
				reportOptions.Columns.Add("LabelMonth" + i, System.Type.GetType("System.String"));
				row["LabelMonth" + i] = myLabelMonthArr[i - 1];
			}
			reportOptions.Columns.Add("NoOfMonth", System.Type.GetType("System.String"));

			row["ProjectNo"] = myProjNo;
			row["ProjectDesc"] = myProjDesc;
			row["DepartmentNo"] = myDeptNo;
			row["DepartmentDesc"] = myDeptDesc;
			row["HasMultiCurrency"] = myHasMultiCurrency ? "Yes" : "No";
			// NoOfMonth is stored in a string column. BeforePrint converts it back to a number to
			// know how many month columns to format.
			row["NoOfMonth"] = myLabelMonthArr.Length;
			row.EndEdit();
			reportOptions.Rows.Add(row);
			return reportOptions;
		}

		/// <summary>
		/// Adds TotalAmtMonthN for N from 1 to the label count. It adds TotalHomeAmtMonthN only
		/// when multi-currency is on.
		/// </summary>
		public void CreateTotalPBalance(DataTable dtblReportOption, DataRow myRow)
		{
			for (int i = 1; i <= myLabelMonthArr.Length; i++)
			{
				dtblReportOption.Columns.Add("TotalAmtMonth" + i, System.Type.GetType("System.Decimal"));
				myRow["TotalAmtMonth" + i] = TotalAmtArr[i - 1];

				if (myHasMultiCurrency)
				{
					dtblReportOption.Columns.Add("TotalHomeAmtMonth" + i, System.Type.GetType("System.Decimal"));
					myRow["TotalHomeAmtMonth" + i] = TotalHomeAmtArr[i - 1];
				}
			}
		}


		/// <summary>
		/// Returns two spaces per level, so Space(3) gives six spaces. It is used to indent
		/// descriptions by tree depth.
		/// </summary>
		private string Space(int SpaceNo)
		{
			string ReturnSpace = "";
			for (int i = 1; i <= SpaceNo; i++)
			{
				ReturnSpace += "  ";
			}
			return ReturnSpace;
		}

		/// <summary>
		/// Flattens the account hierarchy into display order. Shown top-level accounts get
		/// sequential four-digit OrderIndex values, grouped per account type. Each shown child gets
		/// its parent's index plus "." and its four-digit position among its siblings. Descriptions
		/// are indented by depth, and only rows marked IsShow are copied out, sorted by OrderIndex.
		/// </summary>
		private DataTable SummarizePBalTable(DataTable PBalTable, string DataTableName)
		{
			int Index = 0;       //the initial index of the accounts

			//1. Arrange the Total value for the last table of the report
			TotalAmtArr = new decimal[myLabelMonthArr.Length];
			TotalHomeAmtArr = new decimal[myLabelMonthArr.Length];

			#region Remove the unwanted columns

			//2. Remove the unwanted columns

			PBalTable.Columns.Remove("CanEdit");
			PBalTable.Columns.Remove("DisplayAccNo");

			// Home-amount columns are removed when there is only one currency. After this, nothing
			// in this path may read monthNHomeAmt unless HasMultiCurrency is true.
			if (!myHasMultiCurrency)
			{
				for (int i = 1; i <= myLabelMonthArr.Length; i++)
				{
					PBalTable.Columns.Remove("month" + i + "HomeAmt");
				}
			}

			PBalTable.Columns.Add("OrderIndex", System.Type.GetType("System.String"));
			PBalTable.Columns.Add("GroupID", System.Type.GetType("System.String"));

			// The output schema is cloned at this point, so it has OrderIndex and GroupID. The
			// working columns added below (TempIndex, ChildNode, ChildCount, IsShow) are never
			// copied to the result.
			DataTable LastPBalTable = PBalTable.Clone();

			PBalTable.Columns.Add("TempIndex", System.Type.GetType("System.String"));
			PBalTable.Columns.Add("ChildNode", System.Type.GetType("System.String"));
			PBalTable.Columns.Add("ChildCount", System.Type.GetType("System.Int16"));
			PBalTable.Columns.Add("IsShow", System.Type.GetType("System.Boolean"));
			#endregion

			// With no rows, all tree work is skipped and an empty output table with the report
			// schema is returned.
			if (PBalTable.Rows.Count == 0) ; //no rec. found, just return the blank DataTable
			else
			{
				#region Label all the main Account in to the order Index

				//3. Label all the main Account in to the order Index
				int i = 0;//for grouping in tree list
				// Account types are visited in the order of mydtblAccType. The GroupID counter i
				// goes up for each type that has at least one top-level account, even when none of
				// those accounts is shown.
				foreach (DataRow accTypeRow in mydtblAccType.Rows)
				{
					Console.WriteLine(accTypeRow["AccType"].ToString());

					DataRow[] Rows = PBalTable.Select("ISNULL(ParentAccNo,'') = '' AND AccType = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString(accTypeRow["AccType"].ToString()) + "'", "AccNo");

					if (Rows.Length > 0)
						i++;

					foreach (DataRow myGrandParentRow in Rows)
					{
						// IsShow is cleared first because setIsShowCol only ever sets it to true.
						myGrandParentRow["IsShow"] = false;
						this.setIsShowCol(myGrandParentRow);
						if (CYDETOR.Data.Convert.ToBoolean(myGrandParentRow["IsShow"]))
						{
							Index++;                                            //Index += 1
							string iStr = Index.ToString();
							myGrandParentRow.BeginEdit();
							// Index counts shown top-level accounts across all types. For example,
							// the third shown account gets OrderIndex "0003". If it belongs to the
							// second non-empty type, it gets GroupID "0002".
							myGrandParentRow["OrderIndex"] = iStr.PadLeft(4, '0'); //Index.PadLeft # 4
							myGrandParentRow["GroupID"] = i.ToString().PadLeft(4, '0');                //group id
							myGrandParentRow["ChildCount"] = CYDETOR.Data.Convert.ToInt16(myGrandParentRow["ChildCount"]);
							myGrandParentRow.EndEdit();

							for (int j = 1; j <= myLabelMonthArr.Length; j++)
							{
								// Only shown top-level rows are added. If those rows already hold
								// their children's amounts, child balances are not counted twice.
								TotalAmtArr[j - 1] += CYDETOR.Data.Convert.ToDecimal(myGrandParentRow["month" + j + "Amt"]);

								if (myHasMultiCurrency)
								{
									TotalHomeAmtArr[j - 1] += CYDETOR.Data.Convert.ToDecimal(myGrandParentRow["month" + j + "HomeAmt"]);
								}
							}
						}
					}
				}

				PBalTable.DefaultView.Sort = "AccNo";

				DataTable newDataTable;
				// The rows are rebuilt in AccNo order. Step 4 then numbers each child's TempIndex
				// by its AccNo order among its siblings. Clone keeps the primary key that
				// Rows.Find depends on.
				newDataTable = PBalTable.Clone();
				for (int i1 = 0; i1 < PBalTable.DefaultView.Count; i1++)
				{
					newDataTable.ImportRow(PBalTable.DefaultView[i1].Row);
				}
				PBalTable = newDataTable.Copy();

				foreach (DataRow myChildRow in PBalTable.Rows)
				{
					//4. Label all the Child Account in to the ChildNode and Count the Child List
					if (!myChildRow["ParentAccNo"].Equals(DBNull.Value))  //if not null, that mean it is child account
					{
						DataRow myParentRow = PBalTable.Rows.Find(myChildRow["ParentAccNo"]);

						if (myParentRow != null)    //Search the ParentAccNo fist by primary key
						{
							myParentRow.BeginEdit();
							// ChildNode starts empty, so the list builds up as ",A,B" with a
							// leading comma. TempIndex stores the child's 1-based position under
							// this parent.
							myParentRow["ChildNode"] = myParentRow["ChildNode"] + "," + myChildRow["AccNo"].ToString();
							myParentRow["ChildCount"] = CYDETOR.Data.Convert.ToInt16(myParentRow["ChildCount"]) + 1;
							myParentRow.EndEdit();

							//Store the child count to temporary index
							myChildRow["TempIndex"] = myParentRow["ChildCount"].ToString();
						}
					}
					myChildRow.EndEdit();
				}

				//5. Major Process !!! Rearrange all the OrderIndex to generate an Tree structure: GrandParent.Parent.Child.SubChild !!!
				foreach (DataRow myParentRow in PBalTable.Select("ChildNode IS NOT NULL"))
				{
					// A parent with no OrderIndex yet is a nested account, or a top-level account
					// that was not shown. GetParentOrderIndex walks up its ancestors to give it an
					// index, or to mark it hidden.
					if (myParentRow["OrderIndex"].ToString() == "")
					{
						try
						{
							GetParentOrderIndex(PBalTable, myParentRow, "ParentAccNo");
						}
						catch (Exception ex)
						{
							throw ex;
						}

					}

					string ChildNode = myParentRow["ChildNode"].ToString();
					// Drops the leading comma, so ",1100,1200" splits into two child account
					// numbers.
					ChildNode = ChildNode.Substring(1, ChildNode.Length - 1);
					string[] AccNoArr = ChildNode.Split(new char[] { ',' });

					string[] ParentOrderIndex = myParentRow["OrderIndex"].ToString().Split(new Char[] { '.' });
					foreach (string childAccNo in AccNoArr)
					{
						DataRow myChildRow = PBalTable.Rows.Find(childAccNo);
						myChildRow.BeginEdit();
						myChildRow["IsShow"] = false;

						this.setIsShowCol(myChildRow);

						if (CYDETOR.Data.Convert.ToBoolean(myChildRow["IsShow"]) && myChildRow["OrderIndex"].ToString() == "")
						{
							ChildNode = myChildRow["TempIndex"].ToString();
							// For a parent "0003" and a second child, this gives "0003.0002". The
							// indent is Space(segments + 1), so a one-segment parent indents its
							// children by four spaces.
							myChildRow["OrderIndex"] = myParentRow["OrderIndex"] + "." + ChildNode.PadLeft(4, '0');
							myChildRow["GroupID"] = myParentRow["GroupID"];
							//6. Add the space before the # 6
							myChildRow["Description"] = this.Space(ParentOrderIndex.Length + 1) + myChildRow["Description"].ToString();
						}
						myChildRow.EndEdit();
					}
				}
				#endregion
			}

			// OrderIndex is sorted as a string. Four-digit padding makes "0003" < "0003.0001" <
			// "0004", so children follow their parent and siblings sort by number up to 9999.
			PBalTable.DefaultView.Sort = "OrderIndex";

			for (int i = 0; i < PBalTable.DefaultView.Count; i++)
			{
				if (CYDETOR.Data.Convert.ToBoolean(PBalTable.DefaultView[i].Row["IsShow"]))
				{
					LastPBalTable.ImportRow(PBalTable.DefaultView[i].Row);
				}
			}

			LastPBalTable.TableName = DataTableName;
			return LastPBalTable;
		}

		/// <summary>
		/// With IncludeZeroBalance, every row is shown. Otherwise a row becomes visible if any
		/// month amount is non-zero, or any home amount when multi-currency is on. The method never
		/// sets IsShow to false, so callers clear it first.
		/// </summary>
		private void setIsShowCol(DataRow aRow)
		{
			if (Criteria.IncludeZeroBalance)
			{
				aRow["IsShow"] = true;
				return;
			}
			for (int i = 1; i <= myLabelMonthArr.Length; i++)
			{
				bool showAmt = false;
				if (HasMultiCurrency)
				{
					showAmt = CYDETOR.Data.Convert.ToDecimal(aRow["month" + i + "Amt"]) != 0 || CYDETOR.Data.Convert.ToDecimal(aRow["month" + i + "HomeAmt"]) != 0;
				}
				else
				{
					showAmt = CYDETOR.Data.Convert.ToDecimal(aRow["month" + i + "Amt"]) != 0;
				}
				if (showAmt)
				{
					aRow["IsShow"] = true;
					return;
				}
			}
		}

		/// <summary>
		/// Recurses up the ParentAccNo chain while an ancestor has no OrderIndex and has not yet
		/// been checked (IsShow still null). Each ancestor is placed before the row below it. If
		/// the parent is hidden, this row is also marked hidden. If the parent is not found, the
		/// row is left unchanged.
		/// </summary>
		public void GetParentOrderIndex(DataTable PBalTable, DataRow myParentRow1, string ParentNo)
		{
			//Function will Call by GeneratePBalTable
			DataRow myParentRow = PBalTable.Rows.Find(myParentRow1[ParentNo]);
			if (myParentRow != null)
			{
				if (myParentRow["OrderIndex"].ToString() == "" && myParentRow["IsShow"] == DBNull.Value)
				{
					GetParentOrderIndex(PBalTable, myParentRow, ParentNo);
				}

				myParentRow1.BeginEdit();
				myParentRow1["IsShow"] = false;

				if (CYDETOR.Data.Convert.ToBoolean(myParentRow["IsShow"]))
				{
					this.setIsShowCol(myParentRow1);

					string ChildNode;
					ChildNode = myParentRow1["TempIndex"].ToString();
					// The index is set whenever the parent is shown, even if this row's own IsShow
					// stays false. Hidden rows are still left out of the output at the end.
					myParentRow1["OrderIndex"] = myParentRow["OrderIndex"] + "." + ChildNode.PadLeft(4, '0');

					string strOrderIdx = myParentRow1["OrderIndex"].ToString();

					if (myParentRow1.Table.Columns.Contains("GroupID"))
					{
						myParentRow1["GroupID"] = myParentRow["GroupID"];
					}

					string[] ParentOrderIndex = strOrderIdx.Split(new Char[] { '.' });
					// The indent depth counts segments of the row's own index. For example,
					// "0001.0002" has two segments and gets four spaces, the same as step 5's
					// parent-segments-plus-one rule.
					myParentRow1["Description"] = this.Space(ParentOrderIndex.Length) + myParentRow1["Description"].ToString();
				}
				myParentRow1.EndEdit();
			}
		}


		/// <summary>
		/// Uses the tables and labels already set on this helper; without them, GetReportDataSource
		/// fails before the designer opens.
		/// </summary>
		public void DesignReport()
		{
			ReportTool.DesignReport(ReportType, GetReportDataSource(), myDBSetting);
		}
	}

	/// <summary>
	/// Serializable report criteria, stored under "LYCriteria.setting". Only IncludeZeroBalance is
	/// kept, and it defaults to false.
	/// </summary>
	[Serializable]
	public class LYCriteria : CustomSetting
	{
		#region Criteria
		bool myIncludeZeroBalance;

		public bool IncludeZeroBalance
		{
			get
			{
				return myIncludeZeroBalance;
			}
			set
			{
				myIncludeZeroBalance = value;
			}
		}

		public LYCriteria()
		{
			myIncludeZeroBalance = false;

		}
		#endregion
	}

	public class ReportTypeHandler : BaseReportTypeHandler
	{
		/// <summary>
		/// The designer always gets sample data built by a new helper.
		/// </summary>
		public override object GetDesignerDataSource(DBSetting dbSetting)
		{
			LastYearBalanceHelper lastYearBalanceHelper = new LastYearBalanceHelper(dbSetting);
			return lastYearBalanceHelper.GetReportDesignerDataSource(true);
		}

		public override void BeforePrint(XtraReport report, PrintEventArgs e)
		{
			ReportFormatter reportFormatter = new ReportFormatter(((BaseReport)report).DBSetting);
			DataSet dtsReport = (DataSet)report.DataSource;
			// NoOfMonth is checked before reading so a data set without it still gets InitReport.
			// Amount formats are added for monthNAmt and TotalAmtMonthN, and for the home columns
			// only when HasMultiCurrency is "Yes".
			if (dtsReport.Tables["Report Option"].Columns.IndexOf("NoOfMonth") != -1)
			{
				for (int i = 1; i <= CYDETOR.Data.Convert.ToInt16(dtsReport.Tables["Report Option"].Rows[0]["NoOfMonth"]); i++)
				{
					reportFormatter.AddColumnFormat("month" + i + "Amt", FormatStringType.Amount);
					reportFormatter.AddColumnFormat("TotalAmtMonth" + i, FormatStringType.Amount);
					if (dtsReport.Tables["Report Option"].Rows[0]["HasMultiCurrency"].ToString() == "Yes")
					{
						reportFormatter.AddColumnFormat("month" + i + "HomeAmt", FormatStringType.Amount);
						reportFormatter.AddColumnFormat("TotalHomeAmtMonth" + i, FormatStringType.Amount);
					}
				}
			}

			reportFormatter.InitReport(report);

		}
	}
}
