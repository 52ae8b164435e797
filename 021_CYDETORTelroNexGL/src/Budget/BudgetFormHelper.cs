/*
 * Builds the data source for the budget report. It takes a budget's period-balance table, one row
 * per account with columns month1 to monthN, and turns it into a sorted, indented account tree
 * plus a one-row "Report Option" table. In designer mode, GetReportDesignerDataSource loads the
 * top budget or a default one and fills the balance table, account types, month labels and titles
 * itself; otherwise the caller sets these through the write-only properties.
 * SummarizeBudgetPBalTable fills the month totals that ReportOptions later reads, so it must run
 * first. BudgetCriteria.IncludeZeroBalance decides whether accounts whose months are all zero are
 * shown.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Report;
using CYDETOR.Localization;


namespace CYDETOR.TelroNex.GL.Budget
{

    public class BudgetFormHelper
    {
        public const String ReportType = "Budget";
        private DBSetting myDBSetting;
        private BasicReportOption myReportOption;
        protected BudgetCriteria myCriteria;
        /// <summary>
        /// Per-month totals of the shown top-level accounts. SummarizeBudgetPBalTable refills this
        /// array and CreateTotalBudget reads it.
        /// </summary>
        private decimal[] TotalBudgetArr = new decimal[12];
        private String[] myLabelMonthArr = new String[12];
        private int myTotalOfMonth = 12;
        private DataTable myDtblBudgetPBalance;
        private DataTable mydtblAccType;
        private String myBudgetName;
        private String myBudgetDetailTitle;
        private String myDeptNo;
        private String myProjNo;
        private String myProjDesc;
        private String myDeptDesc;
        private bool myHasMultiCurrency;

        public BudgetCriteria Criteria { get { return myCriteria; } set { myCriteria = value; } }
        public bool HasMultiCurrency { set { myHasMultiCurrency = value; } }
        public String BudgetName { set { myBudgetName = value; } }
        public String BudgetDetailTitle { set { myBudgetDetailTitle = value; } }
        public String DeptNo { set { myDeptNo = value; } }
        public String ProjNo { set { myProjNo = value; } }
        public String ProjDesc { set { myProjDesc = value; } }
        public String DeptDesc { set { myDeptDesc = value; } }

        public BasicReportOption ReportOption
        {
            get { return this.myReportOption; }
        }
        public DataTable DtblBudgetPBalance { set { myDtblBudgetPBalance = value; } }
        public DataTable DtblAccType { set { mydtblAccType = value; } }
        /// <summary>
        /// The array must hold at least TotalOfMonth entries, because ReportOptions reads labels 1
        /// to TotalOfMonth.
        /// </summary>
        public String[] LabelMonth { set { myLabelMonthArr = value; } }
        /// <summary>
        /// The number of month columns (month1..monthN) of the budget: the active fiscal year's
        /// periods, twelve by default. The report's month totals and labels cover that many.
        /// </summary>
        public int TotalOfMonth { get { return myTotalOfMonth; } set { myTotalOfMonth = value; TotalBudgetArr = new decimal[value]; } }


        /// <summary>
        /// Restores the saved criteria for this database and the user's report option, and falls
        /// back to defaults when nothing is stored. The report option uses the file name
        /// OpeningBalanceOption.setting, in both the load here and the save in SaveReportOption.
        /// </summary>
        public BudgetFormHelper(DBSetting pDBSetting)
        {
            myDBSetting = pDBSetting;
            myCriteria = (BudgetCriteria)PersistenceUtil.LoadCriteriaData(myDBSetting, "BudgetCriteria.setting");
            if (myCriteria == null)
                myCriteria = new BudgetCriteria();

            myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("OpeningBalanceOption.setting");
            if (myReportOption == null)
                myReportOption = new BasicReportOption();
        }


        public void SaveSetting()
        {
            PersistenceUtil.SaveCriteriaData(myDBSetting, myCriteria, "BudgetCriteria.setting");
        }


        public void SaveReportOption()
        {
            PersistenceUtil.SaveUserSetting(myReportOption, "OpeningBalanceOption.setting");
        }


        /// <summary>
        /// When ReportBuilder is false, nothing is loaded here, and the result depends on a balance
        /// table set earlier through DtblBudgetPBalance; with none set it returns null.
        /// </summary>
        public object GetReportDesignerDataSource(bool ReportBuilder)
        {
            if (ReportBuilder)
            {
                Budget myBudget = Budget.Create(myDBSetting);
                DataTable dtblTopBudget= myBudget.GetTop1Budget();

                if (dtblTopBudget != null)
                {
                    BudgetDetail myBudgetDetail;
                 
                        // With no budget on file, a default budget is loaded with key 0 and the
                        // "__#Def#__" marker for both project and department, so the designer
                        // still gets a table with the right columns.
                        if (dtblTopBudget.Rows.Count == 0)
                        {
                            myBudgetDetail = myBudget.LoadData(0, "__#Def#__", "__#Def#__", true);
                            myBudgetName = "";
                        }
                        else
                        {
                            myBudgetDetail = myBudget.LoadData(CYDETOR.Data.Convert.ToInt64(dtblTopBudget.Rows[0]["BudgetKey"]), "__#Def#__", "__#Def#__", false);

                            myBudgetName = dtblTopBudget.Rows[0]["BudgetName"].ToString(); 
                        }

                        FiscalYear FiscY = FiscalYear.GetOrCreate(myDBSetting);
                        DateTime dt1 = FiscY.FiscalYearStartDate;

                        // The title covers twelve months from the fiscal year start, so a start in
                        // April reads from April to March of the next year.
                        myBudgetDetailTitle = Localizer.GetString(BudgetStringId.Code_FiscalFrom) + dt1.ToString("MMM yyyy") +
                        " To " + dt1.AddMonths(11).ToString("MMM yyyy");

                        myProjNo = "__#Def#__";
                        myDeptNo = "__#Def#__";
                        myBudgetDetail.StartPeriodNo = FiscY.FiscalYearStartPeriod.PeriodNo;
                        // The end period is twelve periods after the start; for example, start
                        // period 1 gives end period 13.
                        myBudgetDetail.EndPeriodNo = myBudgetDetail.StartPeriodNo + 12;

                        myTotalOfMonth = 12;
                        myLabelMonthArr = new String[12];
                        for (int i = 0; i < 12; i++)
                        {
                            myLabelMonthArr[i] = dt1.AddMonths(i).ToString("MMM yyyy");
                        }
                        myBudgetDetail.GenerateBudgetPBalanceTable();

                        this.myDtblBudgetPBalance = myBudgetDetail.BudgetPBalanceTable;
                        this.mydtblAccType = myBudgetDetail.AccTypeTable;

                }

            }

            if (this.myDtblBudgetPBalance == null)
                return null;
            return GetReportDataSource();
        }


        private object GetReportDataSource()
        {
            DocumentReportDataSet reportDataSet = new DocumentReportDataSet(myDBSetting, ReportType, "Master");
            // Summarizing removes and adds columns and rewrites Description, so it works on a copy
            // and the caller's table stays as it was.
            DataTable dtblReportOption = myDtblBudgetPBalance.Copy();

            try
            {
                // A failure here is shown to the user and the method returns null, not a partial
                // data set.
                reportDataSet.Tables.Add(this.SummarizeBudgetPBalTable(dtblReportOption, "Master"));
            }
            catch (Exception ex)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(ex.Message);
                return null;
            }
            reportDataSet.Tables.Add(this.ReportOptions());
            reportDataSet.AddDefaultTables();
            return reportDataSet;

        }

        public DataTable ReportOptions()
        {
            DataTable dtblReportOption = new DataTable();
            dtblReportOption.TableName = "Report Option";
            DataRow myRow = dtblReportOption.NewRow();
            myRow.BeginEdit();
            // The totals come from TotalBudgetArr, so they are only filled after
            // SummarizeBudgetPBalTable has run; otherwise every month total is zero.
            this.CreateTotalBudget(dtblReportOption, myRow);

            dtblReportOption.Columns.Add("BudgetName", Type.GetType("System.String"));
            dtblReportOption.Columns.Add("BudgetDetailTitle", Type.GetType("System.String"));
            dtblReportOption.Columns.Add("ProjectNo", Type.GetType("System.String"));
            dtblReportOption.Columns.Add("ProjectDesc", Type.GetType("System.String"));
            dtblReportOption.Columns.Add("DepartmentNo", Type.GetType("System.String"));
            dtblReportOption.Columns.Add("DepartmentDesc", Type.GetType("System.String"));
            dtblReportOption.Columns.Add("HasMultiCurrency", Type.GetType("System.String"));
            for (int i = 1; i <= myTotalOfMonth; i++)
            {
                dtblReportOption.Columns.Add("LabelMonth" + i, Type.GetType("System.String"));
                myRow["LabelMonth" + i] = myLabelMonthArr[i - 1];
            }

            myRow["BudgetName"] = this.myBudgetName;
            myRow["BudgetDetailTitle"] = this.myBudgetDetailTitle;
            myRow["ProjectNo"] = this.myProjNo;
            myRow["ProjectDesc"] = this.myProjDesc;
            myRow["DepartmentNo"] = this.myDeptNo;
            myRow["DepartmentDesc"] = this.myDeptDesc;
            myRow["HasMultiCurrency"] = myHasMultiCurrency ? "Yes" : "No";

            myRow.EndEdit();
            dtblReportOption.Rows.Add(myRow);
            return dtblReportOption;
        }


        public void CreateTotalBudget(DataTable dtblReportOption, DataRow myRow)
        {
            for (int i = 1; i <= myTotalOfMonth; i++)
            {
                dtblReportOption.Columns.Add("TotalAmtMonth" + i, Type.GetType("System.Decimal"));
                myRow["TotalAmtMonth" + i] = TotalBudgetArr[i - 1];
            }
        }

        /// <summary>
        /// Gives two spaces per level; for example, Space(3) returns six spaces. It is used to
        /// indent Description by tree depth.
        /// </summary>
        private string Space(int SpaceNo)
        {
            string SpaceMulti = "";

            for (int i = 1; i <= SpaceNo; i++)
            {
                SpaceMulti += "  ";
            }
            return SpaceMulti;
        }

        /// <summary>
        /// Orders the accounts depth-first with OrderIndex, a dotted path of zero-padded positions
        /// such as "0002.0001" for the first shown child of the second top-level account. It hides
        /// rows that fail the zero-balance rule, and then returns only the shown rows, sorted by
        /// that path. GroupID ties each row to the account type group of its top-level ancestor.
        /// </summary>
        private DataTable SummarizeBudgetPBalTable(DataTable BudgetPBalTable, string DataTableName)
        {
            int based = 0;
            int accCount = 0;

            // OrderIndex to sort by order and GroupID to group by
            BudgetPBalTable.Columns.Remove("CanEdit");
            BudgetPBalTable.Columns.Remove("DisplayAccNo");
            BudgetPBalTable.Columns.Add("OrderIndex", Type.GetType("System.String"));
            BudgetPBalTable.Columns.Add("GroupID", Type.GetType("System.String"));
            // The result is cloned here, before the helper columns below are added, so TempIndex,
            // ChildNode, ChildCount and IsShow never reach the report.
            DataTable dtblResult = BudgetPBalTable.Clone();

            BudgetPBalTable.Columns.Add("TempIndex", Type.GetType("System.String"));
            BudgetPBalTable.Columns.Add("ChildNode", Type.GetType("System.String"));
            BudgetPBalTable.Columns.Add("ChildCount", Type.GetType("System.Int16"));
            BudgetPBalTable.Columns.Add("IsShow", Type.GetType("System.Boolean"));

            // First, add the top level accounts
            TotalBudgetArr = new decimal[myTotalOfMonth];
            // Account types are taken in the order of the rows in the account type table. accCount
            // goes up only for types that have at least one top-level account, so the GroupID
            // values run on without gaps.
            if (BudgetPBalTable.Rows.Count != 0)
            {
                foreach (DataRow accRow in mydtblAccType.Rows)
                {
                    // Get first level account (parent is null), for each account type
                    DataRow[] foundLevel1 = BudgetPBalTable.Select("ISNULL(ParentAccNo,'') = '' AND AccType = '" + StringHelper.ToSingleQuoteString(accRow["AccType"].ToString()) + "'", "AccNo");
                    if (foundLevel1.Length != 0)
                        accCount++;
                    foreach (DataRow aRow1 in foundLevel1)
                    {
                        // IsShow is set to false first, because setIsShowCol only ever sets it to
                        // true.
                        aRow1["IsShow"] = false;
                        this.setIsShowCol(aRow1);
                        if (CYDETOR.Data.Convert.ToBoolean(aRow1["IsShow"]))
                        {
                            #region Sorting & Hide Zero
                            // start number give to all account level 1, since it is static so put as an order index
                            based = based + 1;
                            string basedd = based.ToString();
                            aRow1.BeginEdit();
                            aRow1["OrderIndex"] = basedd.PadLeft(4, '0');
                            aRow1["GroupID"] = accCount.ToString().PadLeft(4, '0');
                            aRow1["ChildCount"] = CYDETOR.Data.Convert.ToInt16(aRow1["ChildCount"]);
                            aRow1.EndEdit();

                            for (int i = 1; i <= myTotalOfMonth; i++)
                            {
                                // Only the shown top-level rows are added into the month totals;
                                // child rows are not summed here.
                                TotalBudgetArr[i - 1] = TotalBudgetArr[i - 1] + CYDETOR.Data.Convert.ToDecimal(aRow1["month" + i]);
                            }
                            #endregion Sorting

                        }
                    }
                }
                // The rows are rebuilt in AccNo order, so child positions (TempIndex) follow the
                // account number. Rows.Find later needs the primary key to be the account number,
                // which Clone and Copy keep.
                BudgetPBalTable.DefaultView.Sort = "AccNo";
                DataTable dtblTemp = BudgetPBalTable.Clone();

                for (int row = 0; row < BudgetPBalTable.DefaultView.Count; row++)
                {
                    dtblTemp.ImportRow(BudgetPBalTable.DefaultView[row].Row);
                }
                BudgetPBalTable = dtblTemp.Copy();
                #region Locate parent accounts with child
                foreach (DataRow myParentRow in BudgetPBalTable.Rows)
                {
                    if (!myParentRow["ParentAccNo"].Equals(System.DBNull.Value))
                    {
                        DataRow myAccRow = BudgetPBalTable.Rows.Find(myParentRow["ParentAccNo"]);
                        if (myAccRow != null)
                        {
                            myAccRow.BeginEdit();
                            // ChildNode starts as DBNull, which becomes "" as a string, so the
                            // list always begins with a comma. For example, a parent with children
                            // A and B ends as ",A,B"; the comma is cut off before splitting.
                            myAccRow["ChildNode"] = (myAccRow["ChildNode"].ToString() + "," + myParentRow["AccNo"].ToString());
                            myAccRow["ChildCount"] = CYDETOR.Data.Convert.ToInt16(myAccRow["ChildCount"]) + 1;
                            myAccRow.EndEdit();
                            // TempIndex is the child's 1-based position under its parent, as
                            // counted at this point.
                            myParentRow["TempIndex"] = myAccRow["ChildCount"].ToString();
                        }
                    }
                    myParentRow.EndEdit();
                }
                #endregion Locate ends

                #region Calculate order index
                foreach (DataRow aRow in BudgetPBalTable.Select("ChildNode IS NOT NULL"))
                {
                    // A parent with no OrderIndex is not a shown top-level account, so its path is
                    // built from its ancestors before its children can be numbered.
                    if (aRow["OrderIndex"].ToString() == "")
                    {
                        try
                        {
                            GetParentOrderIndex(BudgetPBalTable, aRow, "ParentAccNo");
                        }
                        catch (Exception ex)
                        {
                            throw ex;
                        }
                    }

                    string BudgetDate = aRow["ChildNode"].ToString();
                    BudgetDate = BudgetDate.Substring(1, BudgetDate.Length - 1);

                    String[] lines = BudgetDate.Split(',');
                    string[] SpaceSub = aRow["OrderIndex"].ToString().Split('.');

                    foreach (object obj in lines)
                    {
                        DataRow aRow2 = BudgetPBalTable.Rows.Find(obj);
                        aRow2.BeginEdit();
                        aRow2["IsShow"] = false;
                        this.setIsShowCol(aRow2);
                        if (CYDETOR.Data.Convert.ToBoolean(aRow2["IsShow"]))
                        {
                            if (aRow2["OrderIndex"].ToString() == "")
                            {
                                BudgetDate = aRow2["TempIndex"].ToString();
                                // Appends the child's padded position to the parent's path. The
                                // indent is one level deeper than the parent's: a parent with
                                // index "0002" has one segment, so the child gets Space(2), four
                                // spaces.
                                aRow2["OrderIndex"] = aRow["OrderIndex"].ToString() + "." + BudgetDate.PadLeft(4, '0');
                                aRow2["GroupID"] = aRow["GroupID"];
                                aRow2["Description"] = Space(SpaceSub.Length+1) + aRow2["Description"].ToString();
                            }
                        }

                        aRow2.EndEdit();
                    }
                }
                #endregion Calculate ends
            }

            // A plain string sort gives tree order because every segment is padded to four digits;
            // for example, "0001.0002" sorts before "0001.0010".
            BudgetPBalTable.DefaultView.Sort = "OrderIndex";
            for (int row = 0; row < BudgetPBalTable.DefaultView.Count; row++)
            {
                if (CYDETOR.Data.Convert.ToBoolean(BudgetPBalTable.DefaultView[row].Row["IsShow"]) == true)
                {
                    dtblResult.ImportRow(BudgetPBalTable.DefaultView[row].Row);
                }
            }
            
            dtblResult.TableName = DataTableName;
            return dtblResult;
        }

        /// <summary>
        /// Only ever sets IsShow to true: always when zero balances are included, and otherwise
        /// when any month from 1 to TotalOfMonth is non-zero. Callers must reset it to false first.
        /// </summary>
        public void setIsShowCol(DataRow aRow)
        {
            if (Criteria.IncludeZeroBalance)
            {
                aRow["IsShow"] = true;
            }
            else
            {
                for (int i = 1; i <= myTotalOfMonth; i++)
                {
                    if (CYDETOR.Data.Convert.ToDecimal(aRow["month" + i]) != decimal.Zero)
                        aRow["IsShow"] = true;
                }
            }
        }

        #region Calculate Order Index

        /// <summary>
        /// Works out a row's OrderIndex, GroupID, visibility and indent from its parent. It first
        /// walks up, recursively, through ancestors that have no path and no visibility result yet.
        /// If the parent is hidden, the row stays hidden and gets no path. If the parent is not
        /// found, the row is left as it is.
        /// </summary>
        public void GetParentOrderIndex(DataTable BudgetPBalTable, DataRow myParentRow1, String ParentNo)
        {
            DataRow myAccRow1 = BudgetPBalTable.Rows.Find(myParentRow1[ParentNo]);

            if (myAccRow1 != null)
            {
                if (myAccRow1["OrderIndex"].ToString() == "" && (myAccRow1["IsShow"] == System.DBNull.Value))
                {
                    GetParentOrderIndex(BudgetPBalTable, myAccRow1, ParentNo);
                }

                myParentRow1.BeginEdit();
                myParentRow1["IsShow"] = false;
                if (CYDETOR.Data.Convert.ToBoolean(myAccRow1["IsShow"]))
                {
                    setIsShowCol(myParentRow1);
                    string BudgetDate = myParentRow1["TempIndex"].ToString();
                    myParentRow1["OrderIndex"] = myAccRow1["OrderIndex"] + "." + BudgetDate.PadLeft(4, '0');

                    string BudgetOrderIndex = myParentRow1["OrderIndex"].ToString();

                    if (myParentRow1.Table.Columns.Contains("GroupID") == true)
                    {
                        myParentRow1["GroupID"] = myAccRow1["GroupID"];
                    }

                    string[] lines = BudgetOrderIndex.Split('.');
                    // The indent matches the depth of the row's own path; for example, "0001.0003"
                    // has two segments and gets four spaces.
                    myParentRow1["Description"] = Space(lines.Length) + myParentRow1["Description"].ToString();
                }

                myParentRow1.EndEdit();
            }
        }

        #endregion Order Index Ends

        /// <summary>
        /// Uses the balance table and account types already set on this helper; no budget is loaded
        /// here.
        /// </summary>
        public void DesignReport()
        {
            ReportTool.DesignReport(ReportType, GetReportDataSource(), myDBSetting);
        }
    }

    /// <summary>
    /// Serializable, so the constructor and SaveSetting can store it per database. It starts with
    /// zero-balance accounts hidden.
    /// </summary>
    [Serializable]
    public class BudgetCriteria : CustomSetting
    {
        private bool myIncludeZeroBalance;

        public bool IncludeZeroBalance { get { return myIncludeZeroBalance; } set { myIncludeZeroBalance = value; } }

        public BudgetCriteria()
        {
            myIncludeZeroBalance = false;
        }
    }
}
