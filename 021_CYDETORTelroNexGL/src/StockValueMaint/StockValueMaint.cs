/*
 * Base class for stock value maintenance. It holds the database setting, the grid table of stock
 * set balances by month, the balance lookup table, the stock set, project and department filters,
 * and flags telling whether any project or department rows were found. Create picks the
 * implementation by server type, and that implementation overrides the virtual loaders, counters
 * and SaveData; the base versions return null or zero, or do nothing. Callers load data, let the
 * user edit DtblStockPBalance, test HasChanges and then save.
 */
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.GL.StockValueMaint
{
    public class StockValueMaint
    {
        #region Fields And Properties

        protected DBSetting myDBSetting;
        /// <summary>
        /// Grid table with one row per combination of stock set, project and department, plus one
        /// MonthN column per period; LoadData fills it and SaveData reads its changes.
        /// </summary>
        protected DataTable myDtblStockPBalance;
        /// <summary>
        /// Balances read from StockPBalance and keyed by stock set, period, project and department;
        /// used both to fill the month columns and to decide how to save them.
        /// </summary>
        protected DataTable myDtblStockValue;
        protected bool myProjColVisible;
        protected bool myDeptColVisible;

        private string myFiscalYearName;
        public string FiscalYearName
        {
            get { return myFiscalYearName; }
            set
            {
                myFiscalYearName = value;
            }
        }

        public DataTable DtblStockPBalance
        {
            get { return this.myDtblStockPBalance; }
        }

        public DataTable DtblStockValue
        {
            get { return this.myDtblStockValue; }
        }

        public bool ProjColVisible
        {
            get { return this.myProjColVisible; }
        }

        public bool DeptColVisible
        {
            get { return this.myDeptColVisible; }
        }

        protected Filter myStockSet = new Filter("S", "StockSetKey");

        public Filter StockSetFilter
        {
            get { return this.myStockSet; }
        }

        protected Filter myProjNo = new Filter("Project", "ProjNo", "Project No.", FilterControlType.Project);

        public Filter ProjecNoFilter
        {
            get { return this.myProjNo; }
        }

        protected Filter myDeptNo = new Filter("Dept", "DeptNo", "Department No.", FilterControlType.Department);
        public Filter DeptNoFilter
        {
            get { return this.myDeptNo; }
        }
        #endregion

        /// <summary>
        /// {0} receives either a row limit such as "Top 1 " or an empty string, giving "SELECT Top
        /// 1 s.*, ..." or "SELECT s.*, ...". The joins attach each account's description, and
        /// StockAccounts joins the three account numbers into one label that later groups a stock
        /// set's rows.
        /// </summary>
        public const string StockSetSQL = "SELECT {0}s.*, " +
"o.Description AS OpenStockDesc, " +
"c.Description AS CloseStockDesc, " +
"b.Description AS BalanceStockDesc, " +
"'Open Stock:' + s.OpenStock + ', Close Stock:' + s.CloseStock + ', Balance Stock:' + s.BalanceStock AS StockAccounts " +
"FROM StockSet s " +
"LEFT OUTER JOIN GLMast o ON o.AccNo = s.OpenStock " +
"LEFT OUTER JOIN GLMast c ON c.AccNo = s.CloseStock " +
"LEFT OUTER JOIN GLMast b ON b.AccNo = s.BalanceStock";

        internal StockValueMaint()
        {   
        }

        /// <summary>
        /// Only an MSSQL server yields an instance; any other server type goes to
        /// ThrowServerTypeNotSupportedException. The setting is assigned after construction because
        /// the constructor takes no arguments.
        /// </summary>
        public static StockValueMaint Create(DBSetting dbSetting)
        {
            StockValueMaint instance = null;

            if (dbSetting.ServerType == DBServerType.MSSQL)
                instance = new StockValueMaintNewCommandSQL();
            else
                dbSetting.ThrowServerTypeNotSupportedException();

            instance.myDBSetting = dbSetting;
            return instance;
        }

        public virtual DataTable GetFiscalYear(bool IsReportBuilder)
        {
            return null;
        }

        public virtual DataTable LoadData(int NoOfMonth, Period StartPeriod, Period EndPeriod, bool IsReportBuilder)
        {
            return null;
        }

        public virtual void SaveData(int NoOfMonth, Period StartPeriod, Period EndPeriod)
        {   
        }

        /// <summary>
        /// True only when the grid table is loaded and holds rows added, edited or deleted since
        /// the last AcceptChanges. LoadData and SaveData both call AcceptChanges.
        /// </summary>
        public bool HasChanges
        {
            get
            {
                if (myDtblStockPBalance == null)
                    return false;

                DataTable dtbl = myDtblStockPBalance.GetChanges();
                if (dtbl == null) return false;
                else return (dtbl.Rows.Count > 0);
            }
        }

        public virtual int GetStockSetCount()
        {
            return 0;
        }

        public virtual int GetProjectCount()
        {
            return 0;
        }

        public virtual int GetDeptCount()
        {
            return 0;
        }

        /// <summary>
        /// Expected grid row count: each stock set on its own, once per project, once per
        /// department, and once per project and department pair. With 2 stock sets, 3 projects and
        /// 4 departments this gives 2 + 6 + 8 + 24 = 40.
        /// </summary>
        public long GetStockValueCount()
        {
            int projCount = GetProjectCount();
            int deptCount = GetDeptCount();
            int stockSubCount = GetStockSetCount();
            
            return stockSubCount + (projCount * stockSubCount) + (deptCount * stockSubCount) + (projCount * deptCount * stockSubCount);
        }       
    }
}
