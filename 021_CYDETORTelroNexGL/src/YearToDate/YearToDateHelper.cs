/*
 * Builds year-to-date monthly balances per account for the general ledger and turns them into a
 * report data set. PBalanceDetail holds an editable account table with MonthNAmt and MonthNHomeAmt
 * columns. GeneratePBalanceTable fills that table from aggregated PBalance rows, and its
 * column-change handlers roll each edit on a child account up into its parent row.
 * YearToDateHelper copies the finalized table, orders it into a dotted hierarchy, indents
 * descriptions, hides zero rows and sums per-month totals, which ReportOptions writes into a
 * one-row "Report Option" table. ReportTypeHandler reads NoOfMonth and HasMultiCurrency from that
 * table to apply money formats before printing.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Data;

using System.Drawing.Printing;
using CYDETOR.TelroNex;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex.Report;
using DevExpress.XtraReports.UI;
using CYDETOR.TelroNex.Common;
namespace CYDETOR.TelroNex.GL.YearToDate
{
    /// <summary>
    /// Criteria saved per database under "YTDCriteria.setting". IncludeZeroBalance starts false, so
    /// accounts whose months are all zero are hidden unless it is turned on.
    /// </summary>
    [Serializable()]
    public class YTDCriteria : CustomSetting
    {
        private bool myIncludeZeroBalance;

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

        public YTDCriteria()
        {
            myIncludeZeroBalance = false; 
        }
    }

    /// <summary>
    /// Edit session over one finalized balance table for a project and department pair. Save hands
    /// the whole object to YearToDate.SaveData, and Cancel rejects pending row changes.
    /// </summary>
    public class PBalanceDetail
    {
        /// <summary>
        /// Only stored and returned through Action; nothing in this class reads it.
        /// </summary>
        public enum ModifyAction
        {
            View,
            Edit,
        }

        private YearToDate myYearToDate;
        private ModifyAction myAction;
        private string myProjectNo,myDepartmentNo;
        private long myStartPeriodNo, myEndPeriodNo;
        private DataTable myFinalizePBalanceTable,myPBalanceTable,myResetFinalizePBalanceTable,myAccTypeTable;
        /// <summary>
        /// Pass the delta worked out in the ColumnChanging handler to the ColumnChanged handler for
        /// the same edit. They are single shared fields, so each changing event must be followed by
        /// its own changed event before the next edit.
        /// </summary>
        private decimal myDiff;
        private decimal myHomeDiff;
        private bool myProjCanEdit, myDeptCanEdit;
        private int myNoOfMonth;
        private DBSetting myDBSetting;
        /// <summary>
        /// Month count is the gap between period numbers: a fiscal start period of 13 and an actual
        /// data start of 19 give 6 months.
        /// </summary>
        public PBalanceDetail(DBSetting dbSetting, YearToDate yearToDate, DataTable dtblFinalizePBalance, DataTable AccTypeTable,DataTable dtblPBalance,string ProjectNo,string DeptNo)
        {
            myDBSetting = dbSetting;
            myYearToDate = yearToDate;
            myFinalizePBalanceTable = dtblFinalizePBalance;
            myAccTypeTable = AccTypeTable;
            // The snapshot is copied before the handlers are attached, so it carries no
            // subscriptions; ResetDtblPBalance attaches them again.
            myResetFinalizePBalanceTable = myFinalizePBalanceTable.Copy();
            myPBalanceTable = dtblPBalance;
            myProjectNo = ProjectNo;
            myDepartmentNo = DeptNo;

            FiscalYear fiscalYear = FiscalYear.GetOrCreate(dbSetting);
            myNoOfMonth = fiscalYear.ActualDataStartPeriod.PeriodNo - fiscalYear.FiscalYearStartPeriod.PeriodNo;
            myFinalizePBalanceTable.ColumnChanging += new DataColumnChangeEventHandler(PBalanceDataColumnChangingEventHandler);
            myFinalizePBalanceTable.ColumnChanged += new DataColumnChangeEventHandler(PBalanceDataColumnChangeEventHandler);
        }

        public ModifyAction Action
        {
            set { myAction = value; }
            get { return myAction; }
        }

        public DataTable FinalizePBalanceTable
        {
            get { return myFinalizePBalanceTable; }
        }

        public DataTable AccTypeTable
        {
            get { return myAccTypeTable; }
        }

        public DataTable PBalanceTable
        {
            set { myPBalanceTable = value; }
            get { return myPBalanceTable; }
        }

        public long StartPeriodNo
        {
            get { return myStartPeriodNo; }
            set { myStartPeriodNo = value; }
        }

        public long EndPeriodNo
        {
            get { return myEndPeriodNo; }
            set { myEndPeriodNo = value; }
        }

        public string ProjectNo
        {
            get { return myProjectNo; }
            set { myProjectNo = value; }
        }

        public string DepartmentNo
        {
            get { return myDepartmentNo; }
            set { myDepartmentNo = value; }
        }

        public int NoOfMonth
        {
            get { return myNoOfMonth; }
        }

        /// <summary>
        /// GetChanges returns null when no row is added, modified or deleted, which reads as false.
        /// GeneratePBalanceTable ends with AcceptChanges, so loaded amounts do not count as
        /// changes.
        /// </summary>
        public bool HasChanges
        {
            get
            {
                DataTable dtblChanges = myFinalizePBalanceTable.GetChanges();
                if (dtblChanges == null)
                    return false;
                return dtblChanges.Rows.Count > 0;
            }
        }

        public bool ProjCanEdit
        {
            get { return myProjCanEdit; }
            set { myProjCanEdit = value; }
        }

        public bool DeptCanEdit
        {
            get { return myDeptCanEdit; }
            set { myDeptCanEdit = value; }
        }

        public void Save()
        {
            myYearToDate.SaveData(this);
        }

        public void Cancel()
        {
            // Reverts to the state at the last AcceptChanges. Parent roll-ups are changes in the
            // same table, so they revert along with the child edits.
            myFinalizePBalanceTable.RejectChanges();
        }

        /// <summary>
        /// Replaces the field with a new copy of the constructor snapshot. Any caller still holding
        /// the table from FinalizePBalanceTable keeps the old object, so it must read the property
        /// again.
        /// </summary>
        public void ResetDtblPBalance()
        {
            myFinalizePBalanceTable = new DataTable();
            myFinalizePBalanceTable = myResetFinalizePBalanceTable.Copy();
            // Without these subscriptions, edits on the new table would no longer roll up into
            // parent rows.
            myFinalizePBalanceTable.ColumnChanging += new DataColumnChangeEventHandler(PBalanceDataColumnChangingEventHandler);
            myFinalizePBalanceTable.ColumnChanged += new DataColumnChangeEventHandler(PBalanceDataColumnChangeEventHandler);
        }

        /// <summary>
        /// The period range is half-open: a start of 13 and an end of 19 cover periods 13 through
        /// 18. YearToDate.GetPBalance receives the command with the project and department filters,
        /// and its result replaces PBalanceTable. SQL errors are reported through DataError and
        /// rethrown, and the connection is disposed in every case.
        /// </summary>
        public DataTable GePBalanceDetail()
        {
            SqlConnection con = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand cmd = con.CreateCommand();
            string CmdStr = "SELECT PeriodNo, AccNo, SUM(DR) AS DR, SUM(CR) AS CR, SUM(HomeDR) AS HomeDR, SUM(HomeCR) AS HomeCR FROM PBalance WHERE PeriodNo >= @StartPeriodNo AND PeriodNo < @EndPeriodNo" ;
            cmd.Parameters.AddWithValue("@StartPeriodNo", (object)myStartPeriodNo);
            cmd.Parameters.AddWithValue("@EndPeriodNo", (object)myEndPeriodNo);

            cmd.CommandText = CmdStr;
            myPBalanceTable = new DataTable();
            bool QueryIsChild = false;
            try
            {
                myPBalanceTable = myYearToDate.GetPBalance(cmd, ref QueryIsChild, myProjectNo, myDepartmentNo, false, false);
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
                throw;
            }
            finally
            {
                con.Close();
                con.Dispose();
            }
            return myPBalanceTable;
        }

        public DataTable GetAllProject()
        {
            return myYearToDate.GetAllProject();
        }

        public DataTable GetAllDepartment()
        {
            return myYearToDate.GetAllDepartment();
        }

        /// <summary>
        /// Copies each aggregated source row into the matching account row found by primary key
        /// AccNo. Source rows for accounts missing from the target are skipped. The found row is
        /// reused while consecutive source rows share an AccNo, so source rows grouped by account
        /// avoid repeated lookups.
        /// </summary>
        public void GeneratePBalanceTable()
        {
            DataTable dtblAccNo = myFinalizePBalanceTable;
            DataRow myAccNoRow;
            DataTable myFinalizeDtblPBalanceAmt = myPBalanceTable.Copy();
            string myAccNo = "";

            myAccNoRow = null;
            foreach (DataRow myFinalizePBalanceAmtRow in myFinalizeDtblPBalanceAmt.Rows)
            {
                if (myFinalizePBalanceAmtRow["AccNo"].ToString() != myAccNo)
                {
                    myAccNoRow = dtblAccNo.Rows.Find(myFinalizePBalanceAmtRow["AccNo"].ToString());
                    myAccNo = myFinalizePBalanceAmtRow["AccNo"].ToString();
                }

                if (myAccNoRow != null)
                {
                    // The month column comes from the period offset. With a start period of 13,
                    // period 15 gives index 3, which writes Month3Amt and Month3HomeAmt.
                    int colIndex = (int)(System.Convert.ToInt64(myFinalizePBalanceAmtRow["PeriodNo"]) - myStartPeriodNo + 1);

                    // Each amount is debit minus credit, so DR 500 and CR 200 store 300. These
                    // assignments raise the table's column-change events, so the parent roll-up
                    // handlers also run during loading.
                    myAccNoRow.BeginEdit();
                    myAccNoRow["Month" + colIndex + "Amt"] = CYDETOR.Data.Convert.ToDecimal(myFinalizePBalanceAmtRow["DR"]) - CYDETOR.Data.Convert.ToDecimal(myFinalizePBalanceAmtRow["CR"]);
                    myAccNoRow["Month" + colIndex + "HomeAmt"] = CYDETOR.Data.Convert.ToDecimal(myFinalizePBalanceAmtRow["HomeDR"]) - CYDETOR.Data.Convert.ToDecimal(myFinalizePBalanceAmtRow["HomeCR"]);
                    myAccNoRow.EndEdit();
                    myAccNo = myFinalizePBalanceAmtRow["AccNo"].ToString();
                }

            }
            // Makes the loaded amounts the baseline, so HasChanges and Cancel only see later user
            // edits.
            myFinalizePBalanceTable.AcceptChanges();
        }

        /// <summary>
        /// Runs only for rows that have a ParentAccNo and records the proposed value minus the
        /// current one; a current 100 and a proposed 250 give 150. HomeAmt is tested first because
        /// a name such as "Month3HomeAmt" also contains "Month". That order sends home-currency
        /// edits to myHomeDiff and not to myDiff.
        /// </summary>
        private void PBalanceDataColumnChangingEventHandler (object sender, DataColumnChangeEventArgs e)
        {
            if (e.Column.ColumnName.ToString().IndexOf("HomeAmt") != -1)
            {
                if (e.Row["ParentAccNo"].ToString().Length>0)
                {
                    decimal myProposeValue = CYDETOR.Data.Convert.ToDecimal(e.ProposedValue);
                    myHomeDiff = myProposeValue - CYDETOR.Data.Convert.ToDecimal(e.Row[e.Column]);
                }
            }
            else if (e.Column.ColumnName.ToString().IndexOf("Month") != -1)
            {
                if (e.Row["ParentAccNo"].ToString().Length > 0)
                {
                    decimal myProposeValue = CYDETOR.Data.Convert.ToDecimal(e.ProposedValue);
                    myDiff = myProposeValue - CYDETOR.Data.Convert.ToDecimal(e.Row[e.Column]);
                }
            }
        }

        /// <summary>
        /// Adds the stored delta to the same column of the parent row found by ParentAccNo. A
        /// result of exactly zero is stored as DBNull: a parent at 150 with a delta of -150 becomes
        /// empty, while 400 with +150 becomes 550. Writing the parent raises both events again with
        /// the same delta, so the change climbs the whole chain of ancestors.
        /// </summary>
        private void PBalanceDataColumnChangeEventHandler (object sender, DataColumnChangeEventArgs e)
        {
            DataRow dtr;
            if (e.Column.ColumnName.Contains("HomeAmt"))
            {
                if (e.Row["ParentAccNo"].ToString().Length>0)
                {
                    dtr = FinalizePBalanceTable.Rows.Find(e.Row["ParentAccNo"].ToString()); 

                    if (dtr != null)
                    {
                        decimal FinalVal = CYDETOR.Data.Convert.ToDecimal(dtr[e.Column] )+ myHomeDiff;
                        if (FinalVal == 0)
                            dtr[e.Column] = DBNull.Value;
                        else
                            dtr[e.Column] = FinalVal;
                    }

                }
               
            }
            else if (e.Column.ColumnName.Contains("Month") && e.Row["ParentAccNo"].ToString().Length>0)
            {
                dtr = FinalizePBalanceTable.Rows.Find(e.Row["ParentAccNo"].ToString());

                if (dtr != null)
                {
                    decimal FinalVal = CYDETOR.Data.Convert.ToDecimal(dtr[e.Column]) + myDiff;
                    if (FinalVal == 0)
                        dtr[e.Column] = DBNull.Value;
                    else
                        dtr[e.Column] = FinalVal;
                }

            }  
        }
    }
    /// <summary>
    /// Links the YearToDate report type to the report designer and the print pipeline.
    /// </summary>
    public class ReportTypeHandler : BaseReportTypeHandler
    {
        /// <summary>
        /// Builds full sample data through the ReportBuilder path so the designer has every month
        /// column to bind.
        /// </summary>
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            YearToDateHelper dataHelper = new YearToDateHelper(dbSetting);
            return dataHelper.GetReportDesignerDataSource(true);
        }
        /// <summary>
        /// Money formats are registered only when the "Report Option" table has a NoOfMonth column,
        /// with one format per month column. Home-currency columns are formatted only when
        /// HasMultiCurrency is "Yes", the value ReportOptions writes for the multi-currency case.
        /// </summary>
        public override void BeforePrint(XtraReport report, PrintEventArgs e)
        {
                  
            //Apply money format for column that contains money value
            ReportFormatter formatter = new ReportFormatter(((BaseReport)report).DBSetting);
            DataSet dsDataSource = (DataSet)report.DataSource;
            if (dsDataSource.Tables["Report Option"].Columns.IndexOf("NoOfMonth") != -1)
            {
                for (int i = 1; i <= CYDETOR.Data.Convert.ToInt16(dsDataSource.Tables["Report Option"].Rows[0]["NoOfMonth"]);i++ )
                {
                    formatter.AddColumnFormat("month" + i + "Amt", FormatStringType.MoneyAmount);
                    formatter.AddColumnFormat("TotalAmtMonth" + i, FormatStringType.MoneyAmount); 
                    if (dsDataSource.Tables["Report Option"].Rows[0]["HasMultiCurrency"].ToString() == "Yes")
                    {
                        formatter.AddColumnFormat("month" + i + "HomeAmt", FormatStringType.MoneyAmount);
                        formatter.AddColumnFormat("TotalHomeAmtMonth" + i, FormatStringType.MoneyAmount); 
                    }
                }
            }
            formatter.InitReport(report);
        }
    }

    /// <summary>
    /// Holds caller-set state (criteria, project and department, tables, month labels) and builds
    /// the report data set from it. LabelMonth, DtblPBalance and DtblAccType must be set before
    /// GetReportDataSource runs, unless the ReportBuilder path fills them.
    /// </summary>
    public class YearToDateHelper
    {
        public const string ReportType = "YearToDate";

        private YTDCriteria myCriteria;
        private DBSetting myDBSetting;
        private BasicReportOption myReportOption;
        private DataTable myDtblFinalizePBalance;
        private DataTable mydtblAccType;
        /// <summary>
        /// Sized and filled by SummarizePBalTable and read by CreateTotalPBalance; they stay null
        /// until a summary has run.
        /// </summary>
        private decimal[] TotalAmtArr;
        private decimal[] TotalHomeAmtArr;
        private string[] myLabelMonthArr;
        private string myDeptNo, myProjNo;
        private string myProjDesc, myDeptDesc;
        private bool myHasMultiCurrency;
        public YTDCriteria Criteria
        {
            set { myCriteria = value; }
            get { return myCriteria; }
        }

        public bool HasMultiCurrency
        {
            set { myHasMultiCurrency = value; }
            get { return myHasMultiCurrency; }
        }
        public string DeptNo
        {
            set { myDeptNo = value; }
        }
        
        public string ProjNo
        {
            set { myProjNo = value; }
        }

        public string ProjDesc
        {
            set { myProjDesc = value; }
        }

        public string DeptDesc
        {
            set { myDeptDesc = value; }
        }

        public BasicReportOption ReportOption
        {
            get { return myReportOption; }
        }

        public DataTable DtblPBalance
        {
            set { myDtblFinalizePBalance = value; }
        }

        public DataTable DtblAccType
        {
            set { mydtblAccType = value; }
        }

        public string[] LabelMonth
        {
            set { myLabelMonthArr = value; }
        }
        /// <summary>
        /// Criteria are loaded per database and the report option per user. Each falls back to a
        /// new default object when nothing was saved.
        /// </summary>
        public YearToDateHelper(DBSetting pDBSetting)
        {
            myDBSetting = pDBSetting;
            myCriteria = (YTDCriteria)PersistenceUtil.LoadCriteriaData(myDBSetting,"YTDCriteria.setting"); ;
            if (myCriteria == null)
                myCriteria = new YTDCriteria();

            myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("OpeningBalanceOption.setting");
            if (myReportOption == null)
                myReportOption = new BasicReportOption();
        }

        public void SaveSetting()
        {
            PersistenceUtil.SaveCriteriaData(myDBSetting, myCriteria, "YTDCriteria.setting");
        }

        public void SaveReportOption()
        {
            PersistenceUtil.SaveUserSetting(myReportOption, "OpeningBalanceOption.setting");
        }

        /// <summary>
        /// With ReportBuilder set, loads sample data for the whole span from the fiscal year start
        /// to the actual data start, using the "__#Def#__" marker for both project and department.
        /// Each label is an abbreviated month name with a four-digit year, counted from the fiscal
        /// year start date. Otherwise the previously set table is used, and null is returned when
        /// none was set.
        /// </summary>
        public object GetReportDesignerDataSource(bool ReportBuilder)
        {
            if (ReportBuilder)
            {
                YearToDate myAC = YearToDate.Create(myDBSetting);
                FiscalYear fiscalYear = FiscalYear.GetOrCreate(myDBSetting);
                int myNoOfMonth = fiscalYear.ActualDataStartPeriod.PeriodNo - fiscalYear.FiscalYearStartPeriod.PeriodNo;
                myLabelMonthArr = new string[myNoOfMonth];
                PBalanceDetail pBD = myAC.LoadData(myNoOfMonth, "__#Def#__", "__#Def#__",true);
                myProjNo = "__#Def#__";
                myDeptNo = "__#Def#__";
                pBD.StartPeriodNo = fiscalYear.FiscalYearStartPeriod.PeriodNo;
                pBD.EndPeriodNo = fiscalYear.ActualDataStartPeriod.PeriodNo;

                DateTime myDate = fiscalYear.FiscalYearStartDate;
                for (int i = 0; i < myNoOfMonth; i++)
                {
                     myLabelMonthArr[i] = myDate.AddMonths(i).ToString("MMM yyyy");
                }

                pBD.GeneratePBalanceTable();
                myDtblFinalizePBalance = pBD.FinalizePBalanceTable;
                mydtblAccType = pBD.AccTypeTable;
            }
            if (myDtblFinalizePBalance == null)
                return null;

            return GetReportDataSource();
        }

        /// <summary>
        /// Works on a copy, so the caller's table keeps its edit columns. The summary must run
        /// before ReportOptions, because it fills the total arrays. Summary errors are shown to the
        /// user and give a null result.
        /// </summary>
        private object GetReportDataSource()
        {
            // Create document report data set
            DocumentReportDataSet dataSet = new DocumentReportDataSet(myDBSetting, ReportType, "Master");
          
            // Create dataSet tables 
            DataTable dtblDataSource = myDtblFinalizePBalance.Copy();
            try
            {
                dataSet.Tables.Add(SummarizePBalTable(dtblDataSource, "Master"));
            }
            catch(Exception ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                return null;
            }

            dataSet.Tables.Add(ReportOptions());
            dataSet.AddDefaultTables();
            
            return dataSet;
        }

        /// <summary>
        /// Builds a single-row table: per-month totals first, then project, department, currency
        /// flag, one LabelMonthN per label and NoOfMonth. NoOfMonth is a string column holding the
        /// label count, which BeforePrint converts back to a number.
        /// </summary>
        public System.Data.DataTable ReportOptions()
        {
            DataTable dtblReportOption = new DataTable();
            dtblReportOption.TableName = "Report Option";

            DataRow myRow;

            myRow = dtblReportOption.NewRow();
            myRow.BeginEdit();

            CreateTotalPBalance(dtblReportOption, myRow);
            dtblReportOption.Columns.Add("ProjectNo", System.Type.GetType("System.String"));
            dtblReportOption.Columns.Add("ProjectDesc", System.Type.GetType("System.String"));
            dtblReportOption.Columns.Add("DepartmentNo", System.Type.GetType("System.String"));
            dtblReportOption.Columns.Add("DepartmentDesc", System.Type.GetType("System.String"));
            dtblReportOption.Columns.Add("HasMultiCurrency", System.Type.GetType("System.String"));

            for (int i = 1; i <= myLabelMonthArr.Length;i++)
            {
                dtblReportOption.Columns.Add("LabelMonth" + i, System.Type.GetType("System.String"));
                myRow["LabelMonth" + i] = myLabelMonthArr[i - 1];
            }
            

            dtblReportOption.Columns.Add("NoOfMonth", System.Type.GetType("System.String"));
          

            myRow["ProjectNo"] = myProjNo;
            myRow["ProjectDesc"] = myProjDesc;
            myRow["DepartmentNo"] = myDeptNo;
            myRow["DepartmentDesc"] = myDeptDesc;
            myRow["HasMultiCurrency"] = myHasMultiCurrency ? "Yes" : "No";
           
            myRow["NoOfMonth"] = myLabelMonthArr.Length;
            myRow.EndEdit();
            dtblReportOption.Rows.Add(myRow);

            return dtblReportOption;
        }

        /// <summary>
        /// Adds one decimal TotalAmtMonthN column per month, plus TotalHomeAmtMonthN only for
        /// multi-currency. It reads the arrays from SummarizePBalTable, so the label count must not
        /// change between the two calls.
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
        /// Returns two spaces per level: Space(3) gives six spaces.
        /// </summary>
        private string Space(int SpaceNo)
        {
            string T = "";
            for (int i = 1; i <= SpaceNo; i++)
            {
                T += "  ";
            }
            return T;
        }

        /// <summary>
        /// Turns the flat account table into an ordered, indented and filtered list. Root accounts,
        /// those without a ParentAccNo, get a four-digit OrderIndex in account-type order, then
        /// AccNo order. Children get the parent index plus a dot and their four-digit sibling
        /// position, as in "0003.0002", so a string sort on OrderIndex gives tree order. Month
        /// totals add up only the root rows that are shown.
        /// </summary>
        private DataTable SummarizePBalTable(DataTable PBalTable, string DataTableName)
        {
            int OrderIndex = 0;
            TotalAmtArr = new decimal[myLabelMonthArr.Length];
            TotalHomeAmtArr = new decimal[myLabelMonthArr.Length]; 
            // Drops edit-only columns, and home-amount columns when there is no multi-currency. A
            // missing column throws, which GetReportDataSource catches.
            PBalTable.Columns.Remove("CanEdit");
            PBalTable.Columns.Remove("DisplayAccNo");
            if (!myHasMultiCurrency)
            {
                for (int i = 1; i <= myLabelMonthArr.Length; i++)
                {
                    PBalTable.Columns.Remove("month"+i+"HomeAmt");
                }
            }
            
            PBalTable.Columns.Add("OrderIndex", System.Type.GetType("System.String"));
            PBalTable.Columns.Add("GroupID", System.Type.GetType("System.String"));
            // Cloned here so the output schema has OrderIndex and GroupID but none of the helper
            // columns added below.
            DataTable myTempTable = PBalTable.Clone();
            PBalTable.Columns.Add("TempIndex", System.Type.GetType("System.String"));
            PBalTable.Columns.Add("ChildNode", System.Type.GetType("System.String"));
            PBalTable.Columns.Add("ChildCount", System.Type.GetType("System.Int16"));
            PBalTable.Columns.Add("IsShow", System.Type.GetType("System.Boolean"));
     
            if (PBalTable.Rows.Count != 0)
            {
                DataRow[] ParentRowArr;
                string OrderNo, IndexArrStr;
                string[] Child;
                DataRow myRow;
                DataTable myTemp;
                
                int TotalPlusRowIndex = 0;
                
                // GroupID counts the account types that have at least one root row; all roots of
                // the second such type get "0002".
                foreach (DataRow dtr in mydtblAccType.Rows)
                {
                    Console.WriteLine(dtr["AccType"].ToString());
                    ParentRowArr = PBalTable.Select("ISNULL(ParentAccNo,'') = '' AND AccType = '" + CYDETOR.Misc.StringHelper.ToSingleQuoteString( dtr["AccType"].ToString()) + "'", "AccNo");
                    if (ParentRowArr.Length != 0)
                        TotalPlusRowIndex++;
             
                    foreach (DataRow myParentRow in ParentRowArr)
                    {
                        // IsShow is reset to false first, because setIsShowCol only ever sets it
                        // to true. Hidden roots get no OrderIndex and add nothing to the totals.
                        myParentRow["IsShow"] = false;
                        setIsShowCol(myParentRow);
                        if (CYDETOR.Data.Convert.ToBoolean(myParentRow["IsShow"]))
                        {
                            OrderIndex++;
                            OrderNo = OrderIndex.ToString();
                            myParentRow.BeginEdit();
                            myParentRow["OrderIndex"] = OrderNo.PadLeft(4, '0');
                            myParentRow["GroupID"] = TotalPlusRowIndex.ToString().PadLeft(4, '0');
                            myParentRow["ChildCount"] = CYDETOR.Data.Convert.ToInt16(myParentRow["ChildCount"]);
                            myParentRow.EndEdit(); 
                            for (int i = 1; i <= myLabelMonthArr.Length; i++)
                            {
                                TotalAmtArr[i - 1] = TotalAmtArr[i - 1] + CYDETOR.Data.Convert.ToDecimal(myParentRow["month" + i + "Amt"]);
                                if (myHasMultiCurrency)
                                {
                                    TotalHomeAmtArr[i - 1] = TotalHomeAmtArr[i - 1] + CYDETOR.Data.Convert.ToDecimal(myParentRow["month" + i + "HomeAmt"]);
                                }
                            }
                        }
                    }
                }
                // Rebuilds the table in AccNo order so siblings are numbered by account number.
                // The rebuilt table keeps the primary key that the Find calls below rely on.
                PBalTable.DefaultView.Sort = "AccNo";
                myTemp = PBalTable.Clone();

                for (int i = 0; i < PBalTable.DefaultView.Count; i++)
                {
                    myTemp.ImportRow(PBalTable.DefaultView[i].Row);
                }
                PBalTable = myTemp.Copy();
                // Each child appends its AccNo to the parent's ChildNode with a leading comma and
                // takes its 1-based position as TempIndex. Children 1100 and 1200 give the parent
                // ",1100,1200" and get TempIndex "1" and "2".
                foreach (DataRow dr in PBalTable.Rows)
                {
                    if (!(dr["ParentAccNo"].Equals(DBNull.Value)))
                    {
                        DataRow myParentRow = PBalTable.Rows.Find(dr["ParentAccNo"]);
                        if (myParentRow != null)
                        {
                            myParentRow.BeginEdit();
                            myParentRow["ChildNode"] = myParentRow["ChildNode"].ToString() + "," + dr["AccNo"].ToString();
                            myParentRow["ChildCount"] = CYDETOR.Data.Convert.ToInt16(myParentRow["ChildCount"]) + 1;
                            myParentRow.EndEdit();
                            dr["TempIndex"] = myParentRow["ChildCount"].ToString();
                        }
                    }
                    dr.EndEdit();
                }
                foreach (DataRow myRowStartWithRoot in PBalTable.Select("ChildNode IS NOT NULL"))
                {
                    // A parent still without an index is one that is not a shown root.
                    // GetParentOrderIndex tries to number it from its ancestors first.
                    if (myRowStartWithRoot["OrderIndex"].ToString() == "")
                    {
                        try
                        {
                            GetParentOrderIndex(PBalTable, myRowStartWithRoot, "ParentAccNo");
                        }
                        catch (Exception e)
                        {
                            throw e;
                        }
                    }

                    IndexArrStr = myRowStartWithRoot["ChildNode"].ToString();
                    // Strips the leading comma before splitting.
                    IndexArrStr = IndexArrStr.Substring(1, IndexArrStr.Length - 1);
                    Child = IndexArrStr.Split(',');
                    string[] ParentIndex = myRowStartWithRoot["OrderIndex"].ToString().Split('.');
                    foreach (string ChildNode in Child)
                    {
                        myRow = PBalTable.Rows.Find(ChildNode);
                        myRow.BeginEdit();
                        myRow["IsShow"] = false;
                        setIsShowCol(myRow);
                        // Only children that are shown and not yet numbered get an index, so a row
                        // reached again keeps its first one.
                        if (CYDETOR.Data.Convert.ToBoolean(myRow["IsShow"]) && myRow["OrderIndex"].ToString() == "")
                        {
                            IndexArrStr = myRow["TempIndex"].ToString();
                            myRow["OrderIndex"] = myRowStartWithRoot["OrderIndex"] + "." + IndexArrStr.PadLeft(4, '0');
                            myRow["GroupID"] = myRowStartWithRoot["GroupID"];
                            // Indentation grows with depth: a parent "0003" has one part, so its
                            // child gets Space(2), four spaces.
                            myRow["Description"] = Space(ParentIndex.Length + 1) + myRow["Description"].ToString();
                        }

                        myRow.EndEdit();
                    }
                }   
            }

            // Sorts by the dotted index and copies only shown rows into the clone, leaving the
            // helper columns behind.
            PBalTable.DefaultView.Sort = "OrderIndex";

            for (int i = 0; i < PBalTable.DefaultView.Count; i++)
            {
                if (CYDETOR.Data.Convert.ToBoolean(PBalTable.DefaultView[i].Row["IsShow"]))
                    myTempTable.ImportRow(PBalTable.DefaultView[i].Row);
            }
            
            myTempTable.TableName = DataTableName;
            return myTempTable;
        }

        /// <summary>
        /// Sets IsShow to true when zero balances are included or when any month has a non-zero
        /// amount (or home amount, for multi-currency), stopping at the first such month. Otherwise
        /// it leaves whatever value the caller set.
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
                bool bln_IsShow = false;
                if (HasMultiCurrency)
                {
                    bln_IsShow = CYDETOR.Data.Convert.ToDecimal(aRow["month" + i + "Amt"]) != 0 || CYDETOR.Data.Convert.ToDecimal(aRow["month" + i + "HomeAmt"]) != 0;
                }
                else
                {
                    bln_IsShow = CYDETOR.Data.Convert.ToDecimal(aRow["month" + i + "Amt"]) != 0;
                }
                if (bln_IsShow)
                {
                    aRow["IsShow"] = true;
                    return;
                }
            }
        }

        /// <summary>
        /// Looks up the row's parent through the ParentNo column. If that parent has no index and
        /// its visibility was never evaluated, it recurses upward first so ancestors are numbered
        /// top-down. The row is numbered and indented only when the parent is shown: "0001.0002"
        /// has two parts and gets four spaces. Recursion stops at a row whose parent is not found.
        /// </summary>
        public void GetParentOrderIndex(DataTable PBalTable,DataRow myParentRow1, string ParentNo)
        {
            DataRow myRow1;
            myRow1 = PBalTable.Rows.Find(myParentRow1[ParentNo]);
            string OrderIndex;
            if (myRow1 != null)
            {
                if (myRow1["OrderIndex"].ToString() == "" && myRow1["IsShow"] == DBNull.Value)
                {
                    GetParentOrderIndex(PBalTable, myRow1, ParentNo);
                }

                myParentRow1.BeginEdit();
                myParentRow1["IsShow"] = false;
                if (CYDETOR.Data.Convert.ToBoolean(myRow1["IsShow"]))
                {
                    setIsShowCol(myParentRow1);
                    OrderIndex = myParentRow1["TempIndex"].ToString();

                    myParentRow1["OrderIndex"] = myRow1["OrderIndex"] + "." + OrderIndex.PadLeft(4, '0');
                    string[] TempOrderIndex = myParentRow1["OrderIndex"].ToString().Split('.');
                    if (myParentRow1.Table.Columns.Contains("GroupID"))
                        myParentRow1["GroupID"] = myRow1["GroupID"];

                    myParentRow1["Description"] = Space(TempOrderIndex.Length) + myParentRow1["Description"].ToString();
                }

                myParentRow1.EndEdit();
               
            }
        }

        /// <summary>
        /// Opens the designer with data built from the state currently set on this helper.
        /// </summary>
        public void DesignReport()
        {
            ReportTool.DesignReport(ReportType, GetReportDataSource(), myDBSetting);
        }
    }
}
