/*
 * Computes general-ledger figures: account balances over a date range or up to a date, opening
 * balances, debit and credit totals, profit, income, cost and expenses, each optionally filtered
 * by project and department. AccountBalance holds the date-splitting and stock-adjustment logic
 * and declares virtual query methods that return zero or null. Create builds the nested
 * AccountBalanceSQL_Old, which overrides every one of those methods with SQL over OBalance,
 * PBalance, GLDTL, StockPBalance and StockDTL, and fills in settings read from the registry and
 * the fiscal year. Date ranges are split so that whole months come from per-period totals and
 * partial months from transaction detail. Per-account results are served from AccountBalanceCache
 * tables, which the instance keeps for each distinct query and only ever adds to.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Data.SqlClient;

using CYDETOR.Data;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.GL
{
	/// <summary>
	/// Class for GL related calculation, e.g. Opening Balance, Period Balance...
	/// </summary>
	public class AccountBalance : IAccountBalance
	{
		#region Implementation of IAccountBalance
		/// <summary>
		/// When true, GetBalance, GetUpToDateBalance, GetOpeningBalance and the single-account SQL
		/// filter use the ArrayList from myGL.GetAllSubAccounts(accNo) and sum over every entry in
		/// it. When false, only accNo itself is read. The flag is checked on each call, so changing
		/// it between calls changes which rows later results include.
		/// </summary>
		protected bool myIncludeAllSubAccounts = true;
		/// <summary>
		/// Whether to take all the sub-accounts under an account as "one account" for calculation. default true
		/// </summary>
		public bool IncludeAllSubAccounts
		{
			get { return myIncludeAllSubAccounts; }
			set { myIncludeAllSubAccounts = value; }
		}

		/// <summary>
		/// Read only while building a List-type project filter: each non-blank listed project is
		/// replaced by the entries myGL.GetAllSubProjects returns for it. Range-type project
		/// filters ignore this flag entirely, so a From/To range is never expanded.
		/// </summary>
		protected bool myIncludeAllSubProjects = true;
		/// <summary>
		/// Whether take all the sub-projects under a project as "one project" for calculation.(default is true)
		/// </summary>
		public bool IncludeAllSubProjects
		{
			get { return myIncludeAllSubProjects; }
			set { myIncludeAllSubProjects = value; }
		}

		/// <summary>
		/// Read only while building a List-type department filter, where each non-blank department
		/// is replaced by myGL.GetAllSubDepts for it. Range-type department filters are used
		/// exactly as given.
		/// </summary>
		protected bool myIncludeAllSubDepartments = true;
		/// <summary>
		/// Whether take all the sub-departments under a department as "one department" for calculation.(default is true)
		/// </summary>
		public bool IncludeAllSubDepartments
		{
			get { return myIncludeAllSubDepartments; }
			set { myIncludeAllSubDepartments = value; }
		}

        /// <summary>
        /// When true, several stock branches in CalcProfit, CalcCost and GetBalance take the
        /// StockDTL total from GetLiveStockBalance up to a date instead of a stored StockPBalance
        /// row. Branches that fall before the actual-data start, or inside the fiscal year on some
        /// paths, still use the stored figures. Create overwrites this false default with the
        /// registry value.
        /// </summary>
        protected bool myUseLiveStockBalance = false;
        /// <summary>
        /// Whether to calculate Stock Balance from Inventory (Live) or use the stored stock balance in OBalance(prior period) and PBalance(current period)
        /// </summary>
        public bool UseLiveStockBalance
        {
            get { return myUseLiveStockBalance; }
            set { myUseLiveStockBalance = value; }
        }

        /// <summary>
        /// Create an instance of AccountBalance
        /// </summary>
        /// <param name="dbSetting">Database Setting</param>
        /// <returns>AccountBalance instance created</returns>
        public static AccountBalance Create(DBSetting dbSetting)
        {
            // Only the SQL2000 server type gets an instance. Every other type throws
            // ArgumentException before any registry or fiscal-year setting is read.
            AccountBalance result;
            if (dbSetting.ServerType == DBServerType.SQL2000)
                result = new AccountBalanceSQL_Old();
            else
                throw new ArgumentException("Server type: " + dbSetting.ServerType.ToString() + " not supported.");

            // These fields are set after the parameterless constructor has run, and every query
            // override reads myDBSetting. The instance is therefore usable only once Create has
            // finished filling it.
            result.myDBSetting = dbSetting;
            DBRegistry reg = DBRegistry.Create(dbSetting);
            result.UseLiveStockBalance = reg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseLiveStockBalance());
            Common.FiscalYear fiscalYear = Common.FiscalYear.GetOrCreate(dbSetting);
            // The fiscal-year start date is turned into a period number so it can be compared
            // directly with the PeriodNo values that all branches and queries use.
            result.myFiscalYearStartPeriodNo = new Period(fiscalYear.FiscalYearStartDate).PeriodNo;
            // Many stock branches below test against this period and against the one just before
            // it, myActualDataStartPeriodNo - 1, whose stored PBalance serves as the stock figure
            // before actual data.
            result.myActualDataStartPeriodNo = reg.GetInt32(new CYDETOR.TelroNex.RegistryID.ActualDataStartPeriod());
            result.myCurrencyDecimal = reg.GetInt16(new CYDETOR.TelroNex.RegistryID.DecimalID.CurrencyDecimal());
            result.myUseBankerRounding = reg.GetBoolean(new CYDETOR.TelroNex.RegistryID.BankerRounding());

            // The myGL instance is shared by every sub-account, sub-project and sub-department
            // expansion, and by the stock-account type checks in GetBalance and
            // GetUpToDateBalance.
            result.myGL = GL.Create(dbSetting);
            result.myGL.AutoRefresh = false;
            // OpeningBalanceInYTD is read from the registry only when actual data starts in a
            // period other than the fiscal-year start. When the two periods match it is forced to
            // false, which sends every stock branch down the plain StockPBalance or live path.
            if (result.myActualDataStartPeriodNo != result.myFiscalYearStartPeriodNo)
            {
                result.myOpeningBalanceInYTD = reg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.OpeningBalanceInYTD());
            }
            else
            {
                result.myOpeningBalanceInYTD = false;
            }
            // An empty string here turns off the four extra live-stock queries that assign items
            // without a balance-stock code to this default account.
            result.myDefaultBalanceStockAccNo = reg.GetString(new CYDETOR.TelroNex.RegistryID.DefaultAccount.BalanceStockAccountID());

            return result;
        }
		#endregion

			public AccountBalance()
			{
			}

            /// <summary>
            /// Rounds to the registry's currency decimals using the registry's midpoint rule. With
            /// two decimals, 2.345 becomes 2.35 under AwayFromZero and 2.34 under ToEven (banker's
            /// rounding). It is applied only to live stock sums.
            /// </summary>
            protected decimal RoundCurrency(decimal number)
            {
                return Decimal.Round(number, myCurrencyDecimal, myUseBankerRounding ? MidpointRounding.ToEven : MidpointRounding.AwayFromZero);
            }

            /// <summary>
            /// One AccountBalanceCache per distinct balance type, start date, end date, project and
            /// department requested by GetBalance or GetUpToDateBalance. The list is searched
            /// linearly and only added to, so each table reflects the database as it was when first
            /// built for that key.
            /// </summary>
            private List<AccountBalanceCache> myCacheList = new List<AccountBalanceCache>();
            /// <summary>
            /// Shared by both last-year lookups. IsLastYearStockBalanceInOneMonth keys it by the
            /// fiscal-year start DateTime, and IsLastYearSingleAccountBalanceInOneMonth by a string
            /// of that date plus the account, so the two kinds of key cannot collide. A stored 0
            /// means no single period was found, and that result is reused as well.
            /// </summary>
            private Hashtable myLastYearBalanceInOneMonthCache = new Hashtable();
            /// <summary>
            /// Create always overwrites this default. When true, several stock branches switch to
            /// stored PBalance rows for periods up to the one before myActualDataStartPeriodNo.
            /// </summary>
            protected bool myOpeningBalanceInYTD = true;
            /// <summary>
            /// Holds the OBalance table grouped by AccNo at the fiscal-year start period.
            /// GetOpeningBalance reuses it while later calls pass the same project and department,
            /// and the next two fields record which ones it was built for.
            /// </summary>
            private DataTable myOpeningBalanceTable = null;
            private Dimension myOpeningBalanceProject = null;
            private Dimension myOpeningBalanceDepartment = null;
            protected string myDefaultBalanceStockAccNo = "";

            protected GL myGL;
            protected DBSetting myDBSetting;
            protected GLHelper myGLHelper;

            protected CYDETOR.TelroNex.Common.Currency myCurrency;

            /// <summary>
            /// Period numbers filled by Create. The zero defaults are never seen on an instance
            /// obtained from Create.
            /// </summary>
            protected int myFiscalYearStartPeriodNo = 0;
            protected int myActualDataStartPeriodNo = 0;
            /// <summary>
            /// Currency decimals and midpoint rule used by RoundCurrency, both overwritten by
            /// Create from the registry.
            /// </summary>
            private int myCurrencyDecimal = 2;
            private bool myUseBankerRounding = false;

            /// <summary>
            /// Find the opening balance's period no which closest to the period no specified
            /// Return 0 if there're no opening balance prior to the period no specified 
            /// </summary>
            /// <param name="periodNo">Period No of concern</param>
            /// <returns>Nearest opening balance period no, or 0 if none</returns>
            protected internal virtual int GetNearestOpeningBalancePeriodNo(int periodNo)
            {
                // The base class has no opening-balance source and always reports none.
                // AccountBalanceSQL_Old overrides this with an OBALANCE lookup that also applies a
                // fiscal-year-start rule.
                return 0;
            }

            /// <summary>
            /// Delegate to overriden method to query OBalance Table to find the nearest opening balance period no
            /// with reference to the date specified. 
            /// Return 0 if no opening balance period before or at the date specified
            /// </summary>
            /// <param name="date">Date as reference</param>
            /// <returns>Nearest period no found, or 0 if not found</returns>
            public int GetNearestOpeningBalancePeriodNo(DateTime date)
            {
                // Converts the date to its accounting period and defers to the virtual overload,
                // so the result follows the subclass rules, including the bump to the fiscal-year
                // start.
                AccountingDate accDate = new AccountingDate(date);
                return GetNearestOpeningBalancePeriodNo(accDate.PeriodNo);
            }

            /// <summary>
            /// Overriden method to calculate opening balance from OBalance table
            /// </summary>
            /// <param name="accNo"></param>
            /// <param name="project"></param>
            /// <param name="department"></param>
            /// <param name="openingPeriodNo">Period No of the Opening Balance requested</param>
            /// <returns></returns>
            protected virtual Money GetOpenBalance(string accNo, Dimension project, Dimension department, int openingPeriodNo)
            {
                // Base stub. The SQL override sums OBalance at exactly openingPeriodNo for accNo,
                // or its sub-accounts when enabled, and the chosen dimensions.
                return 0m;
            }

            /// <summary>
            /// Find the net balance from GLDTL table from AccNo, Project and Department specified
            /// within the AccountingDate range given, if balance from PBalance is not possible
            /// to use
            /// </summary>
            /// <param name="accNo">Account No</param>
            /// <param name="project"></param>
            /// <param name="department"></param>
            /// <param name="accDate">AccountingDate range which represent date interval(normally within same period no) to process</param>
            /// <returns>Money object calculated</returns>
            protected virtual Money CalcBalanceFromGLDTL(string accNo, Dimension project, Dimension department, AccountingDate accDate)
            {
                // Base stub returning zero. The SQL override sums GLDTL over accDate's StartDate
                // to EndDate for the filtered accounts.
                return 0m;
            }

        /// <summary>
        /// Picks the StockPBalance period used as opening stock for a range starting on startDate.
        /// A start on the last day of a month first steps back one period, then steps forward again
        /// because its day exceeds 15, so it keeps its own period. A start on days 1 to 15 also
        /// keeps its own period, while days 16 up to the second-last day move to the next period.
        /// So the 10th and the last day give the period of that date, and the 20th gives the period
        /// after it.
        /// </summary>
        private int GetStockFromPeriodNo(DateTime startDate)
        {
            AccountingDate fromAccDate = new AccountingDate(startDate);
            int fromPeriodNo = fromAccDate.PeriodNo;
            if (startDate.AddDays(+1).Day == 1)
                fromPeriodNo--;
            if (startDate.Day > 15)
                fromPeriodNo++;
            return fromPeriodNo;
        }

        /// <summary>
        /// Picks the StockPBalance period used as closing stock for a range ending on endDate. The
        /// last day of a month and any day up to the 15th keep their own period. Days from the 16th
        /// up to the second-last day move to the next period, so ending on the 20th reads the
        /// following period's stored stock.
        /// </summary>
        private int GetStockToPeriodNo(DateTime endDate)
        {
            AccountingDate toAccDate = new AccountingDate(endDate);
            int toPeriodNo = toAccDate.PeriodNo;
            if (endDate.AddDays(+1).Day != 1)
            {
                if (endDate.Day > 15)
                    toPeriodNo++;
            }
            return toPeriodNo;
        }

        /// <summary>
            /// Overridable OBalance query to find Sum(DR), Sum(CR), Sum(Home.DR) and Sum(Home.CR) by AccountNo
            /// (Opening balance accounts only, OBalance)
            /// </summary>
            /// <param name="project">Project to calculate or null for no project</param>
            /// <param name="department">Department to calculate or null for no department</param>
            /// <param name="openingPeriodNo">From Period no for calculation</param>
            /// <returns>DataTable containing AccNo, SUM_DR, SUM_CR, SUM_HomeDR, SUM_HomeCR from OBalance</returns>
            protected internal virtual DataTable CalcAllOpeningBalance(Dimension project, Dimension department, int openingPeriodNo)
            {
                // Base stub. The SQL override returns OBalance rows for one period, grouped by
                // AccNo with SUM_DR, SUM_CR, SUM_HomeDR and SUM_HomeCR, for GetOpeningBalance and
                // the balance-sheet cache.
                return null;
            }
            /// <summary>
            /// Overridable PBalance query to find Sum(DR), Sum(CR), Sum(Home.DR) and Sum(Home.CR) by AccountNo
            /// </summary>
            /// <param name="project">Project to calculate or null for no project</param>
            /// <param name="department">Department code to calculate or null for no department</param>
            /// <param name="fromPeriodNo">From Period no for calculation</param>
            /// <param name="toPeriodNo">To Period no for calculation</param>
            /// <returns>DataTable containing AccNo, SUM_DR, SUM_CR, SUM_HomeDR, SUM_HomeCR from PBalance</returns>
            protected internal virtual DataTable CalcAllPBalance(Dimension project, Dimension department, int fromPeriodNo, int toPeriodNo)
            {
                // Base stub. The SQL override returns the same four-sum, AccNo-grouped shape from
                // PBalance over an inclusive period range, which AccountBalanceCache merges with
                // the other tables.
                return null;
            }

            /// <summary>
            /// Overridable PBalance query to find Sum(DR) - Sum(CR) and Sum(Home.DR) - Sum(Home.CR) by AccountNo for Stock AccountType
            /// </summary>
            /// <param name="project">Project to calculate or null for no project</param>
            /// <param name="department">Department to calculate or null for no department</param>
            /// <param name="fromPeriodNo">From Period no for calculation</param>
            /// <param name="toPeriodNo">To Period no for calculation</param>
            /// <returns>Money containing calculation</returns>
            protected internal virtual Money CalcStockBalanceFromPBalance(Dimension project, Dimension department, int fromPeriodNo, int toPeriodNo)
            {
                // Base stub. The SQL override sums PBalance over the range for accounts whose
                // GLMast SpecialAccType is 'SBS' and returns debit minus credit.
                return 0m;
            }

            /// <summary>
            /// Overridable PBalance query to find Sum(DR) - Sum(CR) and Sum(Home.DR) - Sum(Home.CR) by AccountNo for Stock AccountType
            /// Open Stock Account
            /// </summary>
            /// <param name="project">Project to calculate or null for no project</param>
            /// <param name="department">Department to calculate or null for no department</param>
            /// <param name="fromPeriodNo">From Period no for calculation</param>
            /// <param name="toPeriodNo">To Period no for calculation</param>
            /// <returns>Money containing calculation</returns>
            protected internal virtual Money CalcStockBalanceFromPBalanceForOpenStockAccount(Dimension project, Dimension department, int fromPeriodNo, int toPeriodNo, string accNo)
            {
                // Base stub. The SQL override reads PBalance of the balance-stock accounts that
                // StockSet pairs with the given open-stock account.
                return 0m;
            }

            /// <summary>
            /// Overridable PBalance query to find Sum(DR) - Sum(CR) and Sum(Home.DR) - Sum(Home.CR) by AccountNo
            /// </summary>
            /// <param name="project">Project to calculate or null for no project</param>
            /// <param name="department">Department to calculate or null for no department</param>
            /// <param name="fromPeriodNo">From Period no for calculation</param>
            /// <param name="toPeriodNo">To Period no for calculation</param>
            /// <returns>Money containing calculation</returns>
            protected internal virtual Money CalcSingleAccountBalanceFromPBalance(Dimension project, Dimension department, int fromPeriodNo, int toPeriodNo, string accNo)
            {
                // Base stub. The SQL override reads only the given account's own PBalance rows,
                // without sub-account expansion.
                return 0m;
            }

            /// <summary>
            /// Overridable GLDTL query to find Sum(DR) - Sum(CR) and Sum(Home.DR) - Sum(Home.CR) by AccountNo
            /// </summary>
            /// <param name="project">Project to calculate or null for no project</param>
            /// <param name="department">Department to calculate or null for no department</param>
            /// <param name="accDate">AccountingDate range which represent date interval(normally within same period no) to process</param>
            /// <returns>DataTable containing AccNo, SUM_DR, SUM_CR, SUM_HomeDR, SUM_HomeCR from GLDTL</returns>
            protected internal virtual DataTable CalcAllBalanceFromGLDTL(Dimension project, Dimension department, AccountingDate accDate)
            {
                // Base stub. The SQL override groups GLDTL sums by AccNo over accDate's day span.
                return null;
            }

            /// <summary>
            /// Delegate to overriden method to calculates the income, expenses, Cost for profit & loss accounts by period
            /// </summary>
            /// <param name="project">Project to calculate or null for no project</param>
            /// <param name="department">Department to calculate or null for no department</param>
            /// <param name="fromPeriodNo">From period no</param>
            /// <param name="toPeriodNo">To period no</param>
            /// <returns>Money object representing profit & loss of the accounts queried from PBalance, null if not found</returns>
            protected internal Money CalcProfitFromPBalance(Dimension project, Dimension department, int fromPeriodNo, int toPeriodNo)
            {
                // Passes straight through to the virtual InternalCalcProfitFromPBalance. Both
                // profit queries compute credit minus debit, so a net credit gives a positive
                // profit.
                return InternalCalcProfitFromPBalance(project, department, fromPeriodNo, toPeriodNo);
            }

            /// <summary>
            /// Overriden method to calculates the income, expenses, Cost for profit & loss accounts by period
            /// </summary>
            /// <param name="project">Project to calculate or null for no project</param>
            /// <param name="department">Department to calculate or null for no department</param>
            /// <param name="fromPeriodNo">From period no</param>
            /// <param name="toPeriodNo">To period no</param>
            /// <returns>Money object representing profit & loss of the accounts queried from PBalance, null if not found</returns>
            protected internal virtual Money InternalCalcProfitFromPBalance(Dimension project, Dimension department, int fromPeriodNo, int toPeriodNo)
            {
                // Base stub. The SQL override picks which accounts count as profit and loss
                // according to myOpeningBalanceInYTD.
                return 0m;
            }

            /// <summary>
            /// Overriden method to calculates the income, expenses, Cost for profit & loss accounts
            /// </summary>
            /// <param name="project">Project to calculate or null for no project</param>
            /// <param name="department">Department to calculate or null for no department</param>
            /// <param name="accDate">AccountingDate range which represent date interval(normally within same period no) to process</param>
            /// <returns>Money object representing profit & loss of the accounts queried from GLDTL, null if not found</returns>
            protected internal virtual Money CalcProfitFromGLDTL(Dimension project, Dimension department, AccountingDate accDate)
            {
                // Base stub. The SQL override sums credit minus debit of non-balance-sheet
                // accounts in GLDTL over accDate's span.
                return 0m;
            }

            /// <summary>
            /// Calculates the profit up to the date specified, including the change of stock balance
            /// </summary>
            /// <param name="project">Project to calculate or null for no project</param>
            /// <param name="department">Department to calculate or null for no department</param>
            /// <param name="endDate">Up to date</param>
            /// <returns>Profit</returns>
            public Money CalcProfit(Dimension project, Dimension department, DateTime endDate)
            {
                Money profit = 0m;
                // The period of the day after endDate decides the early return. If that period is
                // itself the nearest opening period, as GetNearestOpeningBalancePeriodNo reports
                // it, profit is zero. For example, with an opening balance at period 25, an
                // endDate whose next day falls in period 25 returns 0 without running any other
                // query.
                int nextPeriodNo = new Period(endDate.AddDays(1)).PeriodNo;
                int nextOpeningPeriodNo = GetNearestOpeningBalancePeriodNo(nextPeriodNo);
                if (nextPeriodNo == nextOpeningPeriodNo)
                    return profit;

                // accDate supplies the period that ends the PBalance sum. When its StartDate is
                // set, it also supplies the day span summed from GLDTL at the end.
                AccountingDate accDate = new AccountingDate(endDate);
                int openingPeriodNo = GetNearestOpeningBalancePeriodNo(accDate.PeriodNo);
                // With AccountBalanceSQL_Old the opening period never exceeds the period asked
                // for, so this block runs for any non-negative accDate.PeriodNo.
                if (accDate.PeriodNo >= openingPeriodNo)
                {
                    // Profit and loss accounts are summed from the opening period through
                    // accDate.PeriodNo inclusive; the stock change is then applied on top.
                    profit += CalcProfitFromPBalance(project, department, openingPeriodNo, accDate.PeriodNo);
                    // Opening stock is subtracted by the first rule that applies. Under YTD
                    // opening balances, at or after the period before actual data starts, it is
                    // the stored 'SBS' PBalance of that preceding period. Before the fiscal-year
                    // start, it is the stored figure of the single period that holds that year's
                    // stock, if exactly one does. Otherwise, when an opening period exists, it is
                    // the StockPBalance of the period before it.
                    if (myOpeningBalanceInYTD && accDate.PeriodNo >= myActualDataStartPeriodNo - 1)
                    {
                        // For example, with fiscal start 37, actual start 40 and endDate in period
                        // 39, the stored period-39 stock is subtracted here and added back by the
                        // closing branch below, so the two cancel.
                        profit -= CalcStockBalanceFromPBalance(project, department, myActualDataStartPeriodNo - 1, myActualDataStartPeriodNo - 1);
                    }
                    else if (accDate.PeriodNo < myFiscalYearStartPeriodNo)
                    {
                        int lastYearPeriodNo = IsLastYearStockBalanceInOneMonth(endDate);
                        if (lastYearPeriodNo > 0)
                            profit -= CalcStockBalanceFromPBalance(project, department, lastYearPeriodNo, lastYearPeriodNo);
                    }
                    else if (openingPeriodNo > 0)
                    {
                        // No opening stock is subtracted when no opening period exists
                        // (openingPeriodNo is 0) and neither earlier branch applies.
                        profit -= InternalCalcStockBalance(project, department, openingPeriodNo - 1);
                    }

                    // The closing stock is always added unless YTD opening balances apply to a
                    // date before the fiscal year start. The period before actual data starts
                    // takes the stored balance instead.
                    if ((!myOpeningBalanceInYTD) || (accDate.PeriodNo >= myFiscalYearStartPeriodNo && accDate.PeriodNo != myActualDataStartPeriodNo - 1))
                    {
                        // For example, under YTD with fiscal start 37 and actual start 40, an
                        // endDate in period 42 reaches this branch. It then adds the live StockDTL
                        // total up to endDate, or the StockPBalance row of period 42, against the
                        // period-39 figure subtracted above.
                        if (myUseLiveStockBalance)
                        {
                            decimal val = GetLiveStockBalance(project, department, endDate);
                            profit += (Money)val;
                        }
                        else
                        {
                            profit += InternalCalcStockBalance(project, department, accDate.PeriodNo);
                        }
                    }
                    else if (accDate.PeriodNo >= myActualDataStartPeriodNo - 1)
                    {
                        // Under YTD opening balances the stored 'SBS' PBalance of the period
                        // before actual data is added as closing stock when accDate falls on or
                        // after that period.
                        profit += CalcStockBalanceFromPBalance(project, department, myActualDataStartPeriodNo - 1, myActualDataStartPeriodNo - 1);
                    }
                }

                // A StartDate of DateTime.MinValue skips this GLDTL query. Otherwise the days in
                // accDate's span are added even when the block above did not run.
                if (accDate.StartDate != DateTime.MinValue)
                    profit += CalcProfitFromGLDTL(project, department, accDate);

                return profit;
            }

            /// <summary>
            /// Calculates the profit between a date range (inclusive of both date), including the change of stock balance
            /// </summary>
            /// <param name="project">Project to calculate or null for no project</param>
            /// <param name="department">Department to calculate or null for no department</param>
            /// <param name="startDate"></param>
            /// <param name="endDate"></param>
            /// <returns>Profit</returns>
            public Money CalcProfit(Dimension project, Dimension department, DateTime startDate, DateTime endDate)
            {
                // An inverted range returns zero before any query is run.
                if (startDate > endDate)
                    return 0m;

                Money profit;
                // endOfEndMonth is the last day of endDate's month, found by moving to the first
                // of the next month and stepping back one day. An endDate on the 20th of a 29-day
                // February gives day 29.
                DateTime endOfEndMonth = new DateTime(endDate.Year, endDate.Month, 1).AddMonths(1).AddDays(-1);
                // Within one month, a range covering the whole month reads one PBalance period,
                // and any shorter range reads GLDTL for exactly those days.
                if (startDate.Year == endDate.Year && startDate.Month == endDate.Month)
                {
                    if (startDate.Day == 1 && endDate.Day == endOfEndMonth.Day)
                    {
                        Period period = new Period(startDate);
                        profit = CalcProfitFromPBalance(project, department, period.PeriodNo, period.PeriodNo);
                    }
                    else
                    {
                        AccountingDate accDate = new AccountingDate(startDate, endDate);
                        profit = CalcProfitFromGLDTL(project, department, accDate);
                    }
                }
                else
                {
                    // Across months the range is split into the start month, the end month and the
                    // whole periods between them. From the 10th of month M to the 20th of month
                    // M+2, GLDTL covers the 10th to month-end of M and the 1st to the 20th of M+2,
                    // and PBalance covers M+1.
                    DateTime endOfStartMonth = new DateTime(startDate.Year, startDate.Month, 1).AddMonths(1).AddDays(-1);
                    // A start on the 1st takes the whole start-month period from PBalance.
                    // Otherwise GLDTL runs from startDate to the end of that month.
                    if (startDate.Day == 1)
                    {
                        Period startPeriod = new Period(startDate);
                        profit = CalcProfitFromPBalance(project, department, startPeriod.PeriodNo, startPeriod.PeriodNo);
                    }
                    else
                    {
                        AccountingDate startAccDate = new AccountingDate(startDate, endOfStartMonth);
                        profit = CalcProfitFromGLDTL(project, department, startAccDate);
                    }

                    DateTime startOfEndMonth = new DateTime(endDate.Year, endDate.Month, 1);
                    // An end on the month's last day takes the whole end-month period from
                    // PBalance. Otherwise GLDTL runs from the 1st of the end month to endDate.
                    if (endDate.Day == endOfEndMonth.Day)
                    {
                        Period endPeriod = new Period(endDate);
                        profit += CalcProfitFromPBalance(project, department, endPeriod.PeriodNo, endPeriod.PeriodNo);
                    }
                    else
                    {
                        AccountingDate endAccDate = new AccountingDate(startOfEndMonth, endDate);
                        profit += CalcProfitFromGLDTL(project, department, endAccDate);
                    }

                    // These are the periods strictly between the start and end months. For
                    // adjacent months the from period exceeds the to period and the middle query
                    // is skipped.
                    Period fromPeriod = new Period(new Period(startDate).PeriodNo + 1);
                    Period toPeriod = new Period(new Period(endDate).PeriodNo - 1);
                    if (fromPeriod.PeriodNo <= toPeriod.PeriodNo)
                        profit += CalcProfitFromPBalance(project, department, fromPeriod.PeriodNo, toPeriod.PeriodNo);
                }

                // The stock change is applied on top of the profit and loss sum. Opening stock for
                // fromPeriodNo is subtracted and closing stock for toPeriodNo is added. Each
                // side's source depends on the live flag, the YTD flag, and where the periods lie
                // relative to the fiscal-year start and the actual-data start.
                int fromPeriodNo = GetStockFromPeriodNo(startDate);
                // For example, from the 20th of month M to the 20th of month M+2 with neither flag
                // set, this subtracts StockPBalance of the period after M and adds that of the
                // period after M+2. From the 1st of M to the last day of M+2, it uses the periods
                // of M and M+2 themselves.
                int toPeriodNo = GetStockToPeriodNo(endDate);

                if (myUseLiveStockBalance)
                {
                    if ((!myOpeningBalanceInYTD) || fromPeriodNo >= myActualDataStartPeriodNo)
                    {
                        // Live opening stock is the StockDTL total up to the day before startDate,
                        // so stock movements dated on startDate count inside the range.
                        decimal val = GetLiveStockBalance(project, department, startDate.AddDays(-1));
                        profit -= (Money)val;
                    }
                    else if (fromPeriodNo >= myFiscalYearStartPeriodNo - 1 && toPeriodNo >= myActualDataStartPeriodNo - 1)
                    {
                        // From the period before the fiscal-year start onward, when the range
                        // reaches the period before actual data, the opening stock is that
                        // preceding period's stored 'SBS' PBalance.
                        profit -= CalcStockBalanceFromPBalance(project, department, myActualDataStartPeriodNo - 1, myActualDataStartPeriodNo - 1);
                    }
                    else
                    {
                        // Otherwise the fiscal year of startDate is checked for a single period
                        // holding the stored stock. If none or several exist, the StockPBalance of
                        // fromPeriodNo is used.
                        int lastYearPeriodNo = IsLastYearStockBalanceInOneMonth(startDate);
                        if (lastYearPeriodNo > 0)
                            profit -= CalcStockBalanceFromPBalance(project, department, lastYearPeriodNo, lastYearPeriodNo);
                        else
                            profit -= InternalCalcStockBalance(project, department, fromPeriodNo);
                    }

                    if ((!myOpeningBalanceInYTD) || toPeriodNo >= myActualDataStartPeriodNo)
                    {
                        // Live closing stock counts StockDTL rows dated up to and including
                        // endDate.
                        decimal val = GetLiveStockBalance(project, department, endDate);
                        profit += (Money)val;
                    }
                    else if (toPeriodNo == myActualDataStartPeriodNo - 1)
                    {
                        // A range whose closing period is the one before actual data closes with
                        // that period's stored 'SBS' PBalance, the same figure the opening side
                        // may subtract.
                        profit += CalcStockBalanceFromPBalance(project, department, myActualDataStartPeriodNo - 1, myActualDataStartPeriodNo - 1);
                    }
                    else if (toPeriodNo >= myFiscalYearStartPeriodNo)
                    {
                        // Inside the fiscal year but before actual data, the stored StockPBalance
                        // of toPeriodNo is used even though the live flag is set.
                        profit += InternalCalcStockBalance(project, department, toPeriodNo);
                    }
                    else
                    {
                        // This branch adds the single-month stored balance at the closing
                        // side, as the non-live branch below does. Changes here should keep
                        // the two branches consistent.
                        int lastYearPeriodNo = IsLastYearStockBalanceInOneMonth(endDate);
                        if (lastYearPeriodNo > 0)
                            profit += CalcStockBalanceFromPBalance(project, department, lastYearPeriodNo, lastYearPeriodNo);
                        else
                            profit += InternalCalcStockBalance(project, department, toPeriodNo);
                    }
                }
                else
                {
                    // The non-live side has the same branch structure as the live side, with
                    // StockPBalance of fromPeriodNo in place of the live total.
                    if ((!myOpeningBalanceInYTD) || fromPeriodNo >= myActualDataStartPeriodNo)
                    {
                        profit -= InternalCalcStockBalance(project, department, fromPeriodNo);
                    }
                    else if (fromPeriodNo >= myFiscalYearStartPeriodNo - 1 && toPeriodNo >= myActualDataStartPeriodNo - 1)
                    {
                        profit -= CalcStockBalanceFromPBalance(project, department, myActualDataStartPeriodNo - 1, myActualDataStartPeriodNo - 1);
                    }
                    else
                    {
                        int lastYearPeriodNo = IsLastYearStockBalanceInOneMonth(startDate);
                        if (lastYearPeriodNo > 0)
                            profit -= CalcStockBalanceFromPBalance(project, department, lastYearPeriodNo, lastYearPeriodNo);
                        else
                            profit -= InternalCalcStockBalance(project, department, fromPeriodNo);
                    }

                    // The closing side mirrors the live branch, with StockPBalance of toPeriodNo
                    // wherever the live side would read StockDTL.
                    if ((!myOpeningBalanceInYTD) || toPeriodNo >= myActualDataStartPeriodNo)
                    {
                        profit += InternalCalcStockBalance(project, department, toPeriodNo);
                    }
                    else if (toPeriodNo == myActualDataStartPeriodNo - 1)
                    {
                        profit += CalcStockBalanceFromPBalance(project, department, myActualDataStartPeriodNo - 1, myActualDataStartPeriodNo - 1);
                    }
                    else if (toPeriodNo >= myFiscalYearStartPeriodNo)
                    {
                        profit += InternalCalcStockBalance(project, department, toPeriodNo);
                    }
                    else
                    {
                        // Before the fiscal-year start, the single stored period of endDate's
                        // fiscal year is added if exactly one exists; otherwise StockPBalance of
                        // toPeriodNo is added.
                        int lastYearPeriodNo = IsLastYearStockBalanceInOneMonth(endDate);
                        if (lastYearPeriodNo > 0)
                            profit += CalcStockBalanceFromPBalance(project, department, lastYearPeriodNo, lastYearPeriodNo);
                        else
                            profit += InternalCalcStockBalance(project, department, toPeriodNo);
                    }
                }

                return profit;
            }

            /// <summary>
            /// Overriden method to calculates the stock balance (StockPBalance) for a given accno
            /// and stock account type
            /// </summary>
            /// <param name="project">Project to calculate or null for no project</param>
            /// <param name="department">Department to calculate or null for no department</param>
            /// <param name="periodNo">Stock balance date to process (at period level)</param>
            /// <param name="accNo">Stock Account No for filtering by particular account</param>
            /// <param name="stkAccType">Stock Account type : Balance Stock, Open Stock or Close Stock</param>
            /// <returns></returns>
            protected internal virtual Money InternalCalcStockBalance(Dimension project, Dimension department, int periodNo, string accNo, StockAccountType stkAccType)
            {
                // Base stub. The SQL override sums StockPBalance.Balance for one period over the
                // StockSet rows whose column chosen by stkAccType equals accNo.
                return 0m;
            }

            /// <summary>
            /// Overriden method to calculates the stock balance (StockPBalance) without filtering by Stock Account.
            /// </summary>
            /// <param name="project">Project to calculate or null for no project</param>
            /// <param name="department">Department to calculate or null for no department</param>
            /// <param name="periodNo">Stock balance date to process (at period level)</param>
            /// <returns></returns>
            protected internal virtual Money InternalCalcStockBalance(Dimension project, Dimension department, int periodNo)
            {
                // Base stub. The SQL override sums StockPBalance.Balance over all stock sets for
                // the period.
                return 0m;
            }

            /// <summary>
            /// Overriden method to calculates the stock balance from OBalance for a given stock account
            /// </summary>
            /// <param name="project">Project to calculate or null for no project</param>
            /// <param name="department">Department to calculate or null for no department</param>
            /// <param name="periodNo">Period no</param>
            /// <param name="accNo">Account No</param>
            /// <param name="stkAccType">Stock Account Type</param>
            /// <returns></returns>
            protected internal virtual Money CalcStockOpeningBalance(Dimension project, Dimension department, int periodNo, string accNo, StockAccountType stkAccType)
            {
                // Base stub. The SQL override sums OBalance of balance-stock accounts for the
                // stock sets that match accNo in the column chosen by stkAccType.
                return 0m;
            }

            /// <summary>
            /// Overriden method to calculates the stock balance from OBalance
            /// </summary>
            /// <param name="project">Project to calculate or null for no project</param>
            /// <param name="department">Department to calculate or null for no department</param>
            /// <param name="periodNo">Period no</param>
            /// <returns></returns>
            protected internal virtual Money CalcStockOpeningBalance(Dimension project, Dimension department, int periodNo)
            {
                // Base stub. The SQL override sums OBalance at the period for every account that
                // appears as a StockSet balance-stock account.
                return 0m;
            }

            /// <summary>
            /// Overriden method to calculates income, expenses, Cost for profit & loss accounts, filtered by account type
            /// </summary>
            /// <param name="project">Project to calculate or null for no project</param>
            /// <param name="department">Department to calculate or null for no department</param>
            /// <param name="fromPeriodNo">From period no</param>
            /// <param name="toPeriodNo">To period no</param>
            /// <param name="accTypes">String of multiple account type to calculate or null for all account types(profit & loss accounts only)</param>
            /// <returns>All</returns>
            protected internal virtual Money CalcByAccTypeFromPBalance(Dimension project, Dimension department, int fromPeriodNo, int toPeriodNo, string accTypes)
            {
                // Base stub. The SQL override sums credit minus debit in PBalance for accounts
                // whose AccType is in the inlined accTypes list.
                return 0m;
            }

            /// <summary>
            /// Overriden method to calculates the income, expenses, Cost for profit & loss accounts, filtered by account type
            /// </summary>
            /// <param name="project">Project to calculate or null for no project</param>
            /// <param name="department">Department to calculate or null for no department</param>
            /// <param name="accDate">AccountingDate range which represent date interval(normally within same period no) to process</param>
            /// <param name="accTypes">String of multiple account type to calculate or null for all account types(profit & loss accounts only)</param>
            /// <returns>Money object of the accounts, null (0) if not found</returns>
            protected internal virtual Money CalcByAccTypeFromGLDTL(Dimension project, Dimension department, AccountingDate accDate, string accTypes)
            {
                // Base stub. The SQL override sums credit minus debit in GLDTL over accDate's span
                // for the listed account types.
                return 0m;
            }

            /// <summary>
            /// Overrideable method to get account type for income list
            /// </summary>
            /// <returns></returns>
            protected internal virtual string[] GetUserDefinedAccountTypesForIncome()
            {
                // Base stub. The SQL override returns account types from AccGroup and AccType that
                // CalcIncome adds to its fixed list.
                return null;
            }

            /// <summary>
            /// Overrideable method to get account type for cost list
            /// </summary>
            /// <returns></returns>
            protected internal virtual string[] GetUserDefinedAccountTypesForCost()
            {
                // Base stub. The SQL override supplies the extra account types that CalcCost
                // appends after 'CO'.
                return null;
            }

            /// <summary>
            /// Overrideable method to get account type for expenses list
            /// </summary>
            /// <returns></returns>
            protected internal virtual string[] GetUserDefinedAccountTypesForExpenses()
            {
                // Base stub. The SQL override supplies the extra account types that CalcExpenses
                // appends after 'EP' and 'OI'.
                return null;
            }

            /// <summary>
            /// Calculates the income (sales accounts and user defined income account types) between a date range
            /// </summary>
            /// <param name="project">Project to calculate or null for no project</param>
            /// <param name="department">Department to calculate or null for no department</param>
            /// <param name="startDate"></param>
            /// <param name="endDate"></param>
            /// <returns>Income</returns>
            public Money CalcIncome(Dimension project, Dimension department, DateTime startDate, DateTime endDate)
            {
                // An inverted range returns zero before the account-type query runs.
                if (startDate > endDate)
                    return 0m;

                // The type list is built as quoted SQL literals because it is placed into the
                // query text with String.Format. Each user-defined type has its single quotes
                // doubled, so user types X and O'K give 'SL', 'SA', 'X', 'O''K'.
                StringBuilder accTypeList = new StringBuilder("'SL', 'SA'");
                foreach (string accType in GetUserDefinedAccountTypesForIncome())
                {
                    accTypeList.Append(", '");
                    accTypeList.Append(accType.Replace("'", "''"));
                    accTypeList.Append("'");
                }
                string accTypes = accTypeList.ToString();

                // The range is split the same way as in CalcProfit, with whole months from
                // PBalance and partial months from GLDTL. No stock adjustment is made, and each
                // part is credit minus debit for the listed types.
                Money result;
                DateTime endOfEndMonth = new DateTime(endDate.Year, endDate.Month, 1).AddMonths(1).AddDays(-1);
                if (startDate.Year == endDate.Year && startDate.Month == endDate.Month)
                {
                    if (startDate.Day == 1 && endDate.Day == endOfEndMonth.Day)
                    {
                        Period period = new Period(startDate);
                        result = CalcByAccTypeFromPBalance(project, department, period.PeriodNo, period.PeriodNo, accTypes);
                    }
                    else
                    {
                        AccountingDate accDate = new AccountingDate(startDate, endDate);
                        result = CalcByAccTypeFromGLDTL(project, department, accDate, accTypes);
                    }
                }
                else
                {
                    // For example, from the 10th of month M to the last day of month M+1, GLDTL
                    // covers the 10th to month-end of M, PBalance covers M+1, and the middle query
                    // is skipped.
                    DateTime endOfStartMonth = new DateTime(startDate.Year, startDate.Month, 1).AddMonths(1).AddDays(-1);
                    if (startDate.Day == 1)
                    {
                        Period startPeriod = new Period(startDate);
                        result = CalcByAccTypeFromPBalance(project, department, startPeriod.PeriodNo, startPeriod.PeriodNo, accTypes);
                    }
                    else
                    {
                        AccountingDate startAccDate = new AccountingDate(startDate, endOfStartMonth);
                        result = CalcByAccTypeFromGLDTL(project, department, startAccDate, accTypes);
                    }

                    DateTime startOfEndMonth = new DateTime(endDate.Year, endDate.Month, 1);
                    if (endDate.Day == endOfEndMonth.Day)
                    {
                        Period endPeriod = new Period(endDate);
                        result += CalcByAccTypeFromPBalance(project, department, endPeriod.PeriodNo, endPeriod.PeriodNo, accTypes);
                    }
                    else
                    {
                        AccountingDate endAccDate = new AccountingDate(startOfEndMonth, endDate);
                        result += CalcByAccTypeFromGLDTL(project, department, endAccDate, accTypes);
                    }

                    // The middle query covers the whole periods strictly between the start and end
                    // months. It is skipped when those months are adjacent.
                    Period fromPeriod = new Period(new Period(startDate).PeriodNo + 1);
                    Period toPeriod = new Period(new Period(endDate).PeriodNo - 1);
                    if (fromPeriod.PeriodNo <= toPeriod.PeriodNo)
                        result += CalcByAccTypeFromPBalance(project, department, fromPeriod.PeriodNo, toPeriod.PeriodNo, accTypes);
                }
                return result;
            }

            /// <summary>
            /// Calculates the cost (cost of goods sold accounts, user defined cost account types and change of stock balance) between a date range
            /// </summary>
            /// <param name="project">Project to calculate or null for no project</param>
            /// <param name="department">Department to calculate or null for no department</param>
            /// <param name="startDate"></param>
            /// <param name="endDate"></param>
            /// <returns>Cost</returns>
            public Money CalcCost(Dimension project, Dimension department, DateTime startDate, DateTime endDate)
            {
                // An inverted range returns zero before the account-type query runs.
                if (startDate > endDate)
                    return 0m;

                // Starts from the fixed type 'CO' plus the user-defined cost types, quoted and
                // escaped the same way as in CalcIncome.
                StringBuilder accTypeList = new StringBuilder("'CO'");
                foreach (string accType in GetUserDefinedAccountTypesForCost())
                {
                    accTypeList.Append(", '");
                    accTypeList.Append(accType.Replace("'", "''"));
                    accTypeList.Append("'");
                }
                string accTypes = accTypeList.ToString();

                // The profit and loss part of the range is split exactly as in CalcIncome; the
                // stock change follows.
                Money result;
                DateTime endOfEndMonth = new DateTime(endDate.Year, endDate.Month, 1).AddMonths(1).AddDays(-1);
                if (startDate.Year == endDate.Year && startDate.Month == endDate.Month)
                {
                    if (startDate.Day == 1 && endDate.Day == endOfEndMonth.Day)
                    {
                        Period period = new Period(startDate);
                        result = CalcByAccTypeFromPBalance(project, department, period.PeriodNo, period.PeriodNo, accTypes);
                    }
                    else
                    {
                        AccountingDate accDate = new AccountingDate(startDate, endDate);
                        result = CalcByAccTypeFromGLDTL(project, department, accDate, accTypes);
                    }
                }
                else
                {
                    DateTime endOfStartMonth = new DateTime(startDate.Year, startDate.Month, 1).AddMonths(1).AddDays(-1);
                    if (startDate.Day == 1)
                    {
                        Period startPeriod = new Period(startDate);
                        result = CalcByAccTypeFromPBalance(project, department, startPeriod.PeriodNo, startPeriod.PeriodNo, accTypes);
                    }
                    else
                    {
                        AccountingDate startAccDate = new AccountingDate(startDate, endOfStartMonth);
                        result = CalcByAccTypeFromGLDTL(project, department, startAccDate, accTypes);
                    }

                    DateTime startOfEndMonth = new DateTime(endDate.Year, endDate.Month, 1);
                    if (endDate.Day == endOfEndMonth.Day)
                    {
                        Period endPeriod = new Period(endDate);
                        result += CalcByAccTypeFromPBalance(project, department, endPeriod.PeriodNo, endPeriod.PeriodNo, accTypes);
                    }
                    else
                    {
                        AccountingDate endAccDate = new AccountingDate(startOfEndMonth, endDate);
                        result += CalcByAccTypeFromGLDTL(project, department, endAccDate, accTypes);
                    }

                    Period fromPeriod = new Period(new Period(startDate).PeriodNo + 1);
                    Period toPeriod = new Period(new Period(endDate).PeriodNo - 1);
                    if (fromPeriod.PeriodNo <= toPeriod.PeriodNo)
                        result += CalcByAccTypeFromPBalance(project, department, fromPeriod.PeriodNo, toPeriod.PeriodNo, accTypes);
                }

                // Only two sources are tried on each stock side. When neither condition holds,
                // that side adds nothing, so there is no last-year single-period lookup and no
                // fallback to StockPBalance as in CalcProfit.
                int fromPeriodNo = GetStockFromPeriodNo(startDate);
                int toPeriodNo = GetStockToPeriodNo(endDate);

                if (myUseLiveStockBalance)
                {
                    // Without YTD opening balances, or from the actual-data start onward, the live
                    // opening stock is the StockDTL total up to the day before startDate.
                    if ((!myOpeningBalanceInYTD) || fromPeriodNo >= myActualDataStartPeriodNo)
                    {
                        decimal val = GetLiveStockBalance(project, department, startDate.AddDays(-1));
                        result -= (Money)val;
                    }
                    else if (fromPeriodNo >= myFiscalYearStartPeriodNo - 1 && toPeriodNo >= myActualDataStartPeriodNo - 1)
                    {
                        // Under YTD, when the range starts no earlier than the period before the
                        // fiscal year and reaches the period before actual data, the stored 'SBS'
                        // PBalance of that period is subtracted.
                        result -= CalcStockBalanceFromPBalance(project, department, myActualDataStartPeriodNo - 1, myActualDataStartPeriodNo - 1);
                    }

                    // Live closing stock counts StockDTL rows up to and including endDate.
                    if ((!myOpeningBalanceInYTD) || toPeriodNo >= myActualDataStartPeriodNo)
                    {
                        decimal val = GetLiveStockBalance(project, department, endDate);
                        result += (Money)val;
                    }
                    else if (toPeriodNo == myActualDataStartPeriodNo - 1)
                    {
                        // A closing period equal to the one before actual data adds that period's
                        // stored 'SBS' PBalance.
                        result += CalcStockBalanceFromPBalance(project, department, myActualDataStartPeriodNo - 1, myActualDataStartPeriodNo - 1);
                    }
                }
                else
                {
                    // The non-live branch uses StockPBalance of fromPeriodNo where the live side
                    // would read StockDTL.
                    if ((!myOpeningBalanceInYTD) || fromPeriodNo >= myActualDataStartPeriodNo)
                    {
                        result -= InternalCalcStockBalance(project, department, fromPeriodNo);
                    }
                    else if (fromPeriodNo >= myFiscalYearStartPeriodNo - 1 && toPeriodNo >= myActualDataStartPeriodNo - 1)
                    {
                        // The same YTD rule as on the live side subtracts the stored 'SBS'
                        // PBalance of the period before actual data.
                        result -= CalcStockBalanceFromPBalance(project, department, myActualDataStartPeriodNo - 1, myActualDataStartPeriodNo - 1);
                    }

                    // The closing side uses StockPBalance of toPeriodNo.
                    if ((!myOpeningBalanceInYTD) || toPeriodNo >= myActualDataStartPeriodNo)
                    {
                        result += InternalCalcStockBalance(project, department, toPeriodNo);
                    }
                    else if (toPeriodNo == myActualDataStartPeriodNo - 1)
                    {
                        // A closing period equal to the one before actual data again adds that
                        // period's stored 'SBS' PBalance.
                        result += CalcStockBalanceFromPBalance(project, department, myActualDataStartPeriodNo - 1, myActualDataStartPeriodNo - 1);
                    }
                }
                return result;
            }

            /// <summary>
            /// Calculates the expenses (expenses and other income accounts, user defined expenses account types) between a date range
            /// </summary>
            /// <param name="project">Project to calculate or null for no project</param>
            /// <param name="department">Department to calculate or null for no department</param>
            /// <param name="startDate"></param>
            /// <param name="endDate"></param>
            /// <returns>Expenses</returns>
            public Money CalcExpenses(Dimension project, Dimension department, DateTime startDate, DateTime endDate)
            {
                // An inverted range returns zero before the account-type query runs.
                if (startDate > endDate)
                    return 0m;

                // The fixed types 'EP' and 'OI' are followed by the user-defined expenses types,
                // quoted and escaped as in CalcIncome. No stock adjustment is made here.
                StringBuilder accTypeList = new StringBuilder("'EP', 'OI'");
                foreach (string accType in GetUserDefinedAccountTypesForExpenses())
                {
                    accTypeList.Append(", '");
                    accTypeList.Append(accType.Replace("'", "''"));
                    accTypeList.Append("'");
                }
                string accTypes = accTypeList.ToString();

                // The range is split exactly as in CalcIncome, with whole months from PBalance and
                // partial months from GLDTL.
                Money result;
                DateTime endOfEndMonth = new DateTime(endDate.Year, endDate.Month, 1).AddMonths(1).AddDays(-1);
                if (startDate.Year == endDate.Year && startDate.Month == endDate.Month)
                {
                    if (startDate.Day == 1 && endDate.Day == endOfEndMonth.Day)
                    {
                        Period period = new Period(startDate);
                        result = CalcByAccTypeFromPBalance(project, department, period.PeriodNo, period.PeriodNo, accTypes);
                    }
                    else
                    {
                        AccountingDate accDate = new AccountingDate(startDate, endDate);
                        result = CalcByAccTypeFromGLDTL(project, department, accDate, accTypes);
                    }
                }
                else
                {
                    DateTime endOfStartMonth = new DateTime(startDate.Year, startDate.Month, 1).AddMonths(1).AddDays(-1);
                    if (startDate.Day == 1)
                    {
                        Period startPeriod = new Period(startDate);
                        result = CalcByAccTypeFromPBalance(project, department, startPeriod.PeriodNo, startPeriod.PeriodNo, accTypes);
                    }
                    else
                    {
                        AccountingDate startAccDate = new AccountingDate(startDate, endOfStartMonth);
                        result = CalcByAccTypeFromGLDTL(project, department, startAccDate, accTypes);
                    }

                    DateTime startOfEndMonth = new DateTime(endDate.Year, endDate.Month, 1);
                    if (endDate.Day == endOfEndMonth.Day)
                    {
                        Period endPeriod = new Period(endDate);
                        result += CalcByAccTypeFromPBalance(project, department, endPeriod.PeriodNo, endPeriod.PeriodNo, accTypes);
                    }
                    else
                    {
                        AccountingDate endAccDate = new AccountingDate(startOfEndMonth, endDate);
                        result += CalcByAccTypeFromGLDTL(project, department, endAccDate, accTypes);
                    }

                    Period fromPeriod = new Period(new Period(startDate).PeriodNo + 1);
                    Period toPeriod = new Period(new Period(endDate).PeriodNo - 1);
                    if (fromPeriod.PeriodNo <= toPeriod.PeriodNo)
                        result += CalcByAccTypeFromPBalance(project, department, fromPeriod.PeriodNo, toPeriod.PeriodNo, accTypes);
                }
                return result;
            }

            /// <summary>
            /// Find the Account's debit and credit totals between a date range (inclusive of both date) specified.
            /// </summary>
            /// <param name="accNo">Account No</param>
            /// <param name="startDate"></param>
            /// <param name="endDate"></param>
            /// <returns>Debit and credit totals</returns>
            public DRCRBalance GetDRCRBalance(string accNo, DateTime startDate, DateTime endDate)
            {
                // Default-constructed Dimension objects are passed for project and department. How
                // they filter depends on their Type in the SQL filter builder.
                return GetDRCRBalance(accNo, new Dimension(), new Dimension(), startDate, endDate);
            }

            /// <summary>
            /// Find the Account's debit and credit totals between a date range (inclusive of both date) specified.
            /// </summary>
            /// <param name="accNo">Account No</param>
            /// <param name="project">The project to analyze</param>
            /// <param name="department">The department to analyze</param>
            /// <param name="startDate"></param>
            /// <param name="endDate"></param>
            /// <returns>Debit and credit totals</returns>
            public DRCRBalance GetDRCRBalance(string accNo, Dimension project, Dimension department, DateTime startDate, DateTime endDate)
            {
                // An inverted range returns four zero totals.
                if (startDate > endDate)
                    return new DRCRBalance(0m, 0m, 0m, 0m);

                // Within one month, a whole month reads one PBalance period and anything shorter
                // reads GLDTL.
                if (startDate.Year == endDate.Year && startDate.Month == endDate.Month)
                {
                    if (startDate.Day == 1 && endDate.Day == DateTime.DaysInMonth(endDate.Year, endDate.Month))
                    {
                        Period period = new Period(startDate);
                        return CalcDRCRBalanceFromPBalance(accNo, project, department, period.PeriodNo, period.PeriodNo);
                    }
                    AccountingDate accDate = new AccountingDate(startDate, endDate);
                    return CalcDRCRBalanceFromGLDTL(accNo, project, department, accDate);
                }

                // Across months the partial first and last months are summed from GLDTL and then
                // trimmed off, so the remaining startDate to endDate covers whole periods only.
                // From the 10th of M to the 20th of M+2, this gives GLDTL for both edges and
                // PBalance for M+1.
                DRCRBalance balance = new DRCRBalance();
                if (startDate.Day > 1)
                {
                    DateTime endOfMonth = new DateTime(startDate.Year, startDate.Month, 1).AddMonths(1).AddDays(-1);
                    AccountingDate startAccDate = new AccountingDate(startDate, endOfMonth);
                    balance += CalcDRCRBalanceFromGLDTL(accNo, project, department, startAccDate);
                    startDate = endOfMonth.AddDays(1);
                }

                if (endDate.Day < DateTime.DaysInMonth(endDate.Year, endDate.Month))
                {
                    DateTime startOfMonth = new DateTime(endDate.Year, endDate.Month, 1);
                    AccountingDate endAccDate = new AccountingDate(startOfMonth, endDate);
                    balance += CalcDRCRBalanceFromGLDTL(accNo, project, department, endAccDate);
                    endDate = startOfMonth.AddDays(-1);
                }

                Period startPeriod = new Period(startDate);
                Period endPeriod = new Period(endDate);
                // Adjacent partial months leave nothing between them. From the 10th of M to the
                // 15th of M+1, startDate moves to the 1st of M+1 and endDate to the last day of M,
                // so the PBalance step is skipped.
                if (startPeriod.PeriodNo <= endPeriod.PeriodNo)
                    balance += CalcDRCRBalanceFromPBalance(accNo, project, department, startPeriod.PeriodNo, endPeriod.PeriodNo);

                return balance;
            }

            /// <summary>
            /// Overridable PBalance query to find Sum(DR), Sum(CR), Sum(Home.DR) and Sum(Home.CR) of an account
            /// </summary>
            protected virtual DRCRBalance CalcDRCRBalanceFromPBalance(string accNo, Dimension project, Dimension department, int fromPeriodNo, int toPeriodNo)
            {
                // Base stub. The SQL override returns the four separate PBalance sums over the
                // inclusive period range.
                return new DRCRBalance();
            }

            /// <summary>
            /// Overridable GLDTL query to find Sum(DR), Sum(CR), Sum(Home.DR) and Sum(Home.CR) of an account
            /// </summary>
            protected virtual DRCRBalance CalcDRCRBalanceFromGLDTL(string accNo, Dimension project, Dimension department, AccountingDate accDate)
            {
                // Base stub. The SQL override returns the four separate GLDTL sums over accDate's
                // day span.
                return new DRCRBalance();
            }

            /// <summary>
            /// Overridable method to calculate the live stock balance of a stock account from inventory transactions
            /// </summary>
            protected virtual decimal GetLiveStockBalance(Dimension project, Dimension department, DateTime date, string accNo, StockAccountType stkAccType)
            {
                // Base stub. The SQL override values stock-controlled items from StockDTL up to
                // date for one stock account.
                return 0m;
            }

            /// <summary>
            /// Overridable method to calculate the live stock balance of all stock accounts from inventory transactions
            /// </summary>
            protected virtual decimal GetLiveStockBalance(Dimension project, Dimension department, DateTime date)
            {
                // Base stub. The SQL override values stock-controlled items from StockDTL up to
                // date for all stock sets, rounding per balance-stock account.
                return 0m;
            }

            #region IAccountBalance Members

            /// <summary>
            /// Find the Account's balance from beginning till specified date inclusive.
            /// The calculation start from Opening Balance Table, followed by
            /// Current Period Balance Table, and finally Gerneral Ledger Detail(GLDTL)
            /// for the days within latest period.
            /// </summary>
            /// <param name="accNo">Account No</param>
            /// <param name="upToDate">Up to Date</param>
            /// <returns>Account Balance</returns>
            public Money GetUpToDateBalance(string accNo, DateTime upToDate)
            {
                // Delegates with default-constructed Dimension objects for project and department.
                return GetUpToDateBalance(accNo, new Dimension(), new Dimension(), upToDate);
            }

            /// <summary>
            /// Find the Account's balance between a date range (inclusive of both date) specified.
            /// </summary>
            /// <param name="accNo">Account No</param>
            /// <param name="startDate"></param>
            /// <param name="endDate"></param>
            /// <returns>Account Balance</returns>
            public Money GetBalance(string accNo, DateTime startDate, DateTime endDate)
            {
                // Delegates with default-constructed Dimension objects for project and department.
                return GetBalance(accNo, new Dimension(), new Dimension(), startDate, endDate);
            }

        /// <summary>
        /// Returns the one period of date's fiscal year in which PBALANCE holds a nonzero figure
        /// for any 'SBS' account. It returns 0 when there is no such period, when there are
        /// several, or when no fiscal year covers date. The answer is cached per fiscal-year start,
        /// so stock postings made later in the same instance are not seen.
        /// </summary>
        private int IsLastYearStockBalanceInOneMonth(DateTime date)
        {
            DateTime fiscalYearStartDate;
            DateTime fiscalYearEndDate;

            // GetFiscalYearDateRange fills the start and end dates. A false return yields 0, which
            // is not cached, so the lookup is repeated on the next call.
            if (!CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).GetFiscalYearDateRange(date, out fiscalYearStartDate, out fiscalYearEndDate))
            {
                return 0;
            }

            if (myLastYearBalanceInOneMonthCache.ContainsKey(fiscalYearStartDate))
            {
                return (int)myLastYearBalanceInOneMonthCache[fiscalYearStartDate];
            }

            Period fromPeriod = new Period(fiscalYearStartDate);
            Period toPeriod = new Period(fiscalYearEndDate);
            // DISTINCT PeriodNo gives one row per period with any nonzero debit, credit or home
            // amount, NULLs counting as zero. The two period numbers fill the placeholders in
            // order.
            DataTable dt = myDBSetting.GetDataTable("SELECT DISTINCT PeriodNo FROM PBALANCE A, GLMast B WHERE A.PeriodNo>=? AND A.PeriodNo<=? AND A.AccNo=B.AccNo AND B.SpecialAccType='SBS' AND (COALESCE(A.DR, 0) != 0 OR COALESCE(A.CR, 0) != 0 OR COALESCE(A.HomeDR, 0) != 0 OR COALESCE(A.HomeCR, 0) != 0)", false, fromPeriod.PeriodNo, toPeriod.PeriodNo);
            int periodNo = 0;
            // Exactly one row means the year's stock sits in a single period. Rows for periods 30
            // and 31 give 0, the same result as finding no row at all.
            if (dt.Rows.Count == 1)
            {
                periodNo = Convert.ToInt32(dt.Rows[0][0]);
            }

            myLastYearBalanceInOneMonthCache.Add(fiscalYearStartDate, periodNo);
            return periodNo;
        }

        /// <summary>
        /// Applies the same single-period rule as the method above to one account's PBALANCE rows,
        /// without the 'SBS' filter. The cache key is the fiscal-year start formatted as yyyyMMdd,
        /// then '|' and accNo.
        /// </summary>
        private int IsLastYearSingleAccountBalanceInOneMonth(DateTime date, string accNo)
        {
            DateTime fiscalYearStartDate;
            DateTime fiscalYearEndDate;

            if (!CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).GetFiscalYearDateRange(date, out fiscalYearStartDate, out fiscalYearEndDate))
            {
                return 0;
            }

            string cacheKey = fiscalYearStartDate.ToString("yyyyMMdd") + "|" + accNo;
            if (myLastYearBalanceInOneMonthCache.ContainsKey(cacheKey))
            {
                return (int)myLastYearBalanceInOneMonthCache[cacheKey];
            }

            Period fromPeriod = new Period(fiscalYearStartDate);
            Period toPeriod = new Period(fiscalYearEndDate);
            // Returns one row per period in which this account has any nonzero debit, credit or
            // home amount.
            DataTable dt = myDBSetting.GetDataTable("SELECT DISTINCT PeriodNo FROM PBALANCE WHERE PeriodNo>=? AND PeriodNo<=? AND AccNo=? AND (COALESCE(DR, 0) != 0 OR COALESCE(CR, 0) != 0 OR COALESCE(HomeDR, 0) != 0 OR COALESCE(HomeCR, 0) != 0)", false,
                                      fromPeriod.PeriodNo, toPeriod.PeriodNo, accNo);
            int periodNo = 0;
            // Only a single distinct period counts; none or several leave 0, and that 0 is cached
            // under the key.
            if (dt.Rows.Count == 1)
            {
                periodNo = Convert.ToInt32(dt.Rows[0][0]);
            }

            myLastYearBalanceInOneMonthCache.Add(cacheKey, periodNo);
            return periodNo;
        }


            /// <summary>
            /// Find the Account's balance between a date range (inclusive of both date) specified.
            /// For profit & loss accounts, only the period between startDate & endDate are taken into account,
            /// i.e. the profit or loss are clear to zero at each year's beginning Opening Balance
            /// The calculation start from Opening Balance Table, followed by
            /// Current Period Balance Table, and finally Gerneral Ledger Detail(GLDTL)
            /// for the days within latest period.
            /// </summary>
            /// <param name="accNo">Account No</param>
            /// <param name="project">The project to analyze</param>
            /// <param name="department">The department to analyze</param>
            /// <param name="startDate"></param>
            /// <param name="endDate"></param>
            /// <returns>Account Balance</returns>
            public Money GetBalance(string accNo, Dimension project, Dimension department, DateTime startDate, DateTime endDate)
            {

                // An inverted range returns zero before any cache is built.
                if (startDate > endDate)
                    return 0m;

                DataTable balanceTable = null;
                // Reuses a ProfitAndLoss cache table built for exactly this start, end, project
                // and department. Otherwise a new one is built, which runs its GLDTL and PBalance
                // queries for all accounts at once.
                foreach (AccountBalanceCache cache in myCacheList)
                {
                    balanceTable = cache.LookupCache(project, department, AccountBalanceType.ProfitAndLoss, startDate, endDate);
                    if (balanceTable != null)
                        break;
                }

                if (balanceTable == null)
                {
                    AccountBalanceCache newCache =
                        new AccountBalanceCache(this, project, department, AccountBalanceType.ProfitAndLoss, startDate,
                                                endDate);
                    myCacheList.Add(newCache);
                    balanceTable = newCache.BalanceTable;
                }

                // The account list is either accNo alone or its sub-account list. The loop
                // variable accNo is reassigned for each entry.
                ArrayList subAccList;
                if (myIncludeAllSubAccounts)
                    subAccList = myGL.GetAllSubAccounts(accNo);
                else
                {
                    subAccList = new ArrayList();
                    subAccList.Add(accNo);
                }

                Money balance = 0m;

                // Stock periods for the range. For example, a range from the 20th of M to the 10th
                // of M+2 gives the period after M as the opening period and the period of M+2 as
                // the closing period.
                int fromPeriodNo = GetStockFromPeriodNo(startDate);
                int toPeriodNo = GetStockToPeriodNo(endDate);

                // Each sub-account is tested with myGL.IsOpenStockAccount, then
                // IsCloseStockAccount, then IsBalanceStockAccount, in that order. The first match
                // decides its branch, and any other account reads its row from the cached table.
                foreach (object acc in subAccList)
                {
                    accNo = (string)acc;
                    if (myGL.IsOpenStockAccount(accNo))
                    {
                        // Without YTD opening balances, or from the actual-data start onward, the
                        // open-stock account takes the opening stock of the range as a positive
                        // amount.
                        if ((!myOpeningBalanceInYTD) || fromPeriodNo >= myActualDataStartPeriodNo)
                        {
                            if (myUseLiveStockBalance)
                            {
                                // Live opening stock counts StockDTL up to the day before
                                // startDate. The same decimal goes into both Money fields through
                                // new Money(val, val).
                                decimal val = GetLiveStockBalance(project, department, startDate.AddDays(-1), accNo, StockAccountType.OpenStock);
                                balance += new Money(val, val);
                            }
                            else
                            {
                                balance += InternalCalcStockBalance(project, department, fromPeriodNo, accNo, StockAccountType.OpenStock);
                            }
                        }
                        else
                        {
                            // Under YTD with a range starting before actual data, fromPeriodNo
                            // here can only equal the period before actual data. The stored
                            // PBalance of the balance-stock accounts that StockSet links to this
                            // open-stock account is then added.
                            if (fromPeriodNo >= myActualDataStartPeriodNo - 1)
                            {
                                balance += CalcStockBalanceFromPBalanceForOpenStockAccount(project, department,
                                    myActualDataStartPeriodNo - 1, myActualDataStartPeriodNo - 1, accNo);
                            }
                            else if (fromPeriodNo >= myFiscalYearStartPeriodNo - 1 && toPeriodNo >= myActualDataStartPeriodNo - 1)
                            {
                                // When the range starts from the period before the fiscal year
                                // onward and reaches the period before actual data, this account's
                                // own PBalance for that preceding period is added.
                                balance += CalcSingleAccountBalanceFromPBalance(project, department, myActualDataStartPeriodNo - 1, myActualDataStartPeriodNo - 1, accNo);
                            }
                            else
                            {
                                // Otherwise, if startDate's fiscal year holds this account in a
                                // single period, that period is added only when endDate falls in
                                // it; any other endDate adds nothing. With no single period,
                                // StockPBalance of fromPeriodNo is used.
                                int lastYearPeriodNo = IsLastYearSingleAccountBalanceInOneMonth(startDate, accNo);
                                if (lastYearPeriodNo > 0)
                                {
                                    Period endPeriod = new Period(endDate);
                                    if (endPeriod.PeriodNo == lastYearPeriodNo)
                                    {
                                        balance += CalcSingleAccountBalanceFromPBalance(project, department, lastYearPeriodNo, lastYearPeriodNo, accNo);
                                    }
                                }
                                else
                                {
                                    balance += InternalCalcStockBalance(project, department, fromPeriodNo, accNo, StockAccountType.OpenStock);
                                }
                            }
                        }
                    }
                    else if (myGL.IsCloseStockAccount(accNo))
                    {
                        // Close-stock accounts subtract the closing stock when YTD opening
                        // balances are off or the range ends at or after the actual-data start.
                        if ((!myOpeningBalanceInYTD) || toPeriodNo >= myActualDataStartPeriodNo)
                        {
                            if (myUseLiveStockBalance)
                            {
                                decimal val = GetLiveStockBalance(project, department, endDate, accNo, StockAccountType.CloseStock);
                                // Live closing stock counts StockDTL through endDate and is
                                // subtracted from both Money fields.
                                balance -= new Money(val, val);
                            }
                            else
                            {
                                balance -= InternalCalcStockBalance(project, department, toPeriodNo, accNo, StockAccountType.CloseStock);
                            }
                        }
                        else
                        {
                            // Under YTD before actual data, the account's stored PBalance is added
                            // rather than a stock balance subtracted. This applies when the range
                            // closes in the period before actual data, or in the single stored
                            // period of endDate's fiscal year when endDate lies in it.
                            if (toPeriodNo == myActualDataStartPeriodNo - 1)
                            {
                                balance += CalcSingleAccountBalanceFromPBalance(project, department, myActualDataStartPeriodNo - 1, myActualDataStartPeriodNo - 1, accNo);
                            }
                            else
                            {
                                int lastYearPeriodNo = IsLastYearSingleAccountBalanceInOneMonth(endDate, accNo);
                                if (lastYearPeriodNo > 0)
                                {
                                    Period endPeriod = new Period(endDate);
                                    if (endPeriod.PeriodNo == lastYearPeriodNo)
                                    {
                                        balance += CalcSingleAccountBalanceFromPBalance(project, department, lastYearPeriodNo, lastYearPeriodNo, accNo);
                                    }
                                }
                                else
                                {
                                    // With no single stored period in endDate's fiscal year,
                                    // StockPBalance of toPeriodNo is subtracted, matching the
                                    // first branch.
                                    balance -= InternalCalcStockBalance(project, department, toPeriodNo, accNo, StockAccountType.CloseStock);
                                }
                            }
                        }
                    }
                    else if (myGL.IsBalanceStockAccount(accNo))
                    {
                        // Balance-stock accounts yield closing stock minus opening stock over the
                        // range. The closing side is added first and the opening side is
                        // subtracted after it.
                        if (myUseLiveStockBalance)
                        {
                            // Live closing stock counts StockDTL through endDate when YTD is off
                            // or the range ends from the actual-data start onward.
                            if ((!myOpeningBalanceInYTD) || toPeriodNo >= myActualDataStartPeriodNo)
                            {
                                decimal val = GetLiveStockBalance(project, department, endDate, accNo, StockAccountType.BalanceStock);
                                balance += new Money(val, val);
                            }
                            else if (toPeriodNo == myActualDataStartPeriodNo - 1)
                            {
                                // A range closing in the period before actual data adds that
                                // period's stored PBalance for this account.
                                balance += CalcSingleAccountBalanceFromPBalance(project, department, myActualDataStartPeriodNo - 1, myActualDataStartPeriodNo - 1, accNo);
                            }
                            else if (toPeriodNo >= myFiscalYearStartPeriodNo)
                            {
                                // Within the fiscal year but before actual data, StockPBalance of
                                // toPeriodNo is added even though the live flag is set.
                                balance += InternalCalcStockBalance(project, department, toPeriodNo, accNo, StockAccountType.BalanceStock);
                            }
                            else
                            {
                                // Before the fiscal year, the single stored period of endDate's
                                // year is added only when endDate falls in it. If no single period
                                // exists, StockPBalance of toPeriodNo is added.
                                int lastYearPeriodNo = IsLastYearSingleAccountBalanceInOneMonth(endDate, accNo);
                                if (lastYearPeriodNo > 0)
                                {
                                    Period endPeriod = new Period(endDate);
                                    if (endPeriod.PeriodNo == lastYearPeriodNo)
                                    {
                                        balance += CalcSingleAccountBalanceFromPBalance(project, department, lastYearPeriodNo, lastYearPeriodNo, accNo);
                                    }
                                }
                                else
                                {
                                    balance += InternalCalcStockBalance(project, department, toPeriodNo, accNo, StockAccountType.BalanceStock);
                                }
                            }

                            // Live opening stock counts StockDTL up to the day before startDate
                            // and is subtracted.
                            if ((!myOpeningBalanceInYTD) || fromPeriodNo >= myActualDataStartPeriodNo)
                            {
                                decimal val = GetLiveStockBalance(project, department, startDate.AddDays(-1), accNo, StockAccountType.BalanceStock);
                                balance -= new Money(val, val);
                            }
                            else if (fromPeriodNo == myActualDataStartPeriodNo - 1)
                            {
                                // A range opening in the period before actual data subtracts that
                                // period's stored PBalance for this account.
                                balance -= CalcSingleAccountBalanceFromPBalance(project, department, myActualDataStartPeriodNo - 1, myActualDataStartPeriodNo - 1, accNo);
                            }
                            else if (toPeriodNo >= myFiscalYearStartPeriodNo)
                            {
                                // When the range ends within the fiscal year, StockPBalance of
                                // fromPeriodNo is subtracted.
                                balance -= InternalCalcStockBalance(project, department, fromPeriodNo, accNo, StockAccountType.BalanceStock);
                            }
                            else
                            {
                                // When startDate's fiscal year holds the account in one period and
                                // startDate falls in it, the stored PBalance of the period before
                                // that one is subtracted.
                                int lastYearPeriodNo = IsLastYearSingleAccountBalanceInOneMonth(startDate, accNo);
                                if (lastYearPeriodNo > 0)
                                {
                                    Period startPeriod = new Period(startDate);
                                    if (startPeriod.PeriodNo == lastYearPeriodNo)
                                    {
                                        balance -= CalcSingleAccountBalanceFromPBalance(project, department, lastYearPeriodNo - 1, lastYearPeriodNo - 1, accNo);
                                    }
                                }
                                else
                                {
                                    balance -= InternalCalcStockBalance(project, department, fromPeriodNo, accNo, StockAccountType.BalanceStock);
                                }
                            }
                        }
                        else
                        {
                            // Without the live flag, the branches repeat the live side's rules
                            // with StockPBalance of toPeriodNo on the closing side.
                            if ((!myOpeningBalanceInYTD) || toPeriodNo >= myActualDataStartPeriodNo)
                            {
                                balance += InternalCalcStockBalance(project, department, toPeriodNo, accNo, StockAccountType.BalanceStock);
                            }
                            else if (toPeriodNo == myActualDataStartPeriodNo - 1)
                            {
                                balance += CalcSingleAccountBalanceFromPBalance(project, department, myActualDataStartPeriodNo - 1, myActualDataStartPeriodNo - 1, accNo);
                            }
                            else if (toPeriodNo >= myFiscalYearStartPeriodNo)
                            {
                                balance += InternalCalcStockBalance(project, department, toPeriodNo, accNo, StockAccountType.BalanceStock);
                            }
                            else
                            {
                                int lastYearPeriodNo = IsLastYearSingleAccountBalanceInOneMonth(endDate, accNo);
                                if (lastYearPeriodNo > 0)
                                {
                                    Period endPeriod = new Period(endDate);
                                    if (endPeriod.PeriodNo == lastYearPeriodNo)
                                    {
                                        balance += CalcSingleAccountBalanceFromPBalance(project, department, lastYearPeriodNo, lastYearPeriodNo, accNo);
                                    }
                                }
                                else
                                {
                                    balance += InternalCalcStockBalance(project, department, toPeriodNo, accNo, StockAccountType.BalanceStock);
                                }
                            }

                            // The opening side repeats the live side's rules with StockPBalance of
                            // fromPeriodNo.
                            if ((!myOpeningBalanceInYTD) || fromPeriodNo >= myActualDataStartPeriodNo)
                            {
                                balance -= InternalCalcStockBalance(project, department, fromPeriodNo, accNo, StockAccountType.BalanceStock);
                            }
                            else if (fromPeriodNo == myActualDataStartPeriodNo - 1)
                            {
                                balance -= CalcSingleAccountBalanceFromPBalance(project, department, myActualDataStartPeriodNo - 1, myActualDataStartPeriodNo - 1, accNo);
                            }
                            else if (toPeriodNo >= myFiscalYearStartPeriodNo)
                            {
                                balance -= InternalCalcStockBalance(project, department, fromPeriodNo, accNo, StockAccountType.BalanceStock);
                            }
                            else
                            {
                                int lastYearPeriodNo = IsLastYearSingleAccountBalanceInOneMonth(startDate, accNo);
                                if (lastYearPeriodNo > 0)
                                {
                                    Period startPeriod = new Period(startDate);
                                    if (startPeriod.PeriodNo == lastYearPeriodNo)
                                    {
                                        balance -= CalcSingleAccountBalanceFromPBalance(project, department, lastYearPeriodNo - 1, lastYearPeriodNo - 1, accNo);
                                    }
                                }
                                else
                                {
                                    balance -= InternalCalcStockBalance(project, department, fromPeriodNo, accNo, StockAccountType.BalanceStock);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Non-stock accounts take debit minus credit from the cache row; SUM_DR
                        // 500 and SUM_CR 200 add 300 to Value. A missing row adds nothing.
                        DataRow row = balanceTable.Rows.Find(accNo);
                        if (row != null)
                            balance += new Money((Convert.ToDecimal(row["SUM_DR"]) - Convert.ToDecimal(row["SUM_CR"])),
                                                 (Convert.ToDecimal(row["SUM_HomeDR"]) - Convert.ToDecimal(row["SUM_HomeCR"])));
                    }
                }

                return balance;
            }

            /// <summary>
            /// Find the Account's balance from beginning till specified date inclusive.
            /// For profit & loss accounts, use the year as the starting date for calculating its balance.
            /// The calculation start from Opening Balance Table, followed by
            /// Current Period Balance Table, and finally Gerneral Ledger Detail(GLDTL)
            /// for the days within latest period.
            /// </summary>
            /// <param name="accNo">Account No</param>
            /// <param name="project"></param>
            /// <param name="department"></param>
            /// <param name="upToDate">Up To Date</param>
            /// <returns>Account Balance</returns>
            public Money GetUpToDateBalance(string accNo, Dimension project, Dimension department, DateTime upToDate)
            {
                // Balance-sheet cache entries use upToDate as both start and end, and the type is
                // part of the match, so they never reuse a ProfitAndLoss table.
                DataTable balanceTable = null;
                foreach (AccountBalanceCache cache in myCacheList)
                {
                    balanceTable = cache.LookupCache(project, department, AccountBalanceType.BalanceSheet, upToDate, upToDate);
                    if (balanceTable != null)
                        break;
                }

                if (balanceTable == null)
                {
                    AccountBalanceCache newCache =
                        new AccountBalanceCache(this, project, department, AccountBalanceType.BalanceSheet, upToDate,
                                                upToDate);
                    myCacheList.Add(newCache);
                    balanceTable = newCache.BalanceTable;
                }

                ArrayList subAccList;
                if (myIncludeAllSubAccounts)
                    subAccList = myGL.GetAllSubAccounts(accNo);
                else
                {
                    subAccList = new ArrayList();
                    subAccList.Add(accNo);
                }

                Money balance = 0m;

                // Only the closing stock period matters for an up-to-date balance; for example,
                // the 20th of month M reads the period after M.
                int toPeriodNo = GetStockToPeriodNo(upToDate);

                foreach (object acc in subAccList)
                {
                    accNo = (string)acc;
                    // Only balance-stock accounts get special handling here. Open-stock and
                    // close-stock accounts read the cached table like any other account.
                    if (myGL.IsBalanceStockAccount(accNo))
                    {
                        if ((!myOpeningBalanceInYTD) || toPeriodNo >= myActualDataStartPeriodNo)
                        {
                            if (myUseLiveStockBalance)
                            {
                                // Live stock counts StockDTL through upToDate and fills both Money
                                // fields with the same decimal.
                                decimal val = GetLiveStockBalance(project, department, upToDate, accNo, StockAccountType.BalanceStock);
                                balance += new Money(val, val);
                            }
                            else
                            {
                                // Non-live figures use StockPBalance of toPeriodNo inside the
                                // fiscal year. Before it, they use the single stored period of
                                // upToDate's fiscal year when upToDate lies in it, or otherwise
                                // StockPBalance of toPeriodNo.
                                if (toPeriodNo >= myFiscalYearStartPeriodNo)
                                {
                                    balance += InternalCalcStockBalance(project, department, toPeriodNo, accNo, StockAccountType.BalanceStock);
                                }
                                else
                                {
                                    // this what we calculate last year stock balance in one month, 
                                    // e.g. FEB 2010, 2010-01-01 - 2010-02-28
                                    int lastYearPeriodNo = IsLastYearSingleAccountBalanceInOneMonth(upToDate, accNo);
                                    if (lastYearPeriodNo > 0)
                                    {
                                        Period toPeriod = new Period(upToDate);
                                        if (toPeriod.PeriodNo == lastYearPeriodNo)
                                        {
                                            balance += CalcSingleAccountBalanceFromPBalance(project, department, lastYearPeriodNo, lastYearPeriodNo, accNo);
                                        }
                                    }
                                    else
                                    {
                                        balance += InternalCalcStockBalance(project, department, toPeriodNo, accNo, StockAccountType.BalanceStock);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Under YTD before actual data the live flag is ignored and the
                            // non-live rules above apply.
                            if (toPeriodNo >= myFiscalYearStartPeriodNo)
                            {
                                balance += InternalCalcStockBalance(project, department, toPeriodNo, accNo, StockAccountType.BalanceStock);
                            }
                            else
                            {
                                // this what we calculate last year stock balance in one month, 
                                // e.g. FEB 2010, 2010-01-01 - 2010-02-28
                                int lastYearPeriodNo = IsLastYearSingleAccountBalanceInOneMonth(upToDate, accNo);
                                if (lastYearPeriodNo > 0)
                                {
                                    Period toPeriod = new Period(upToDate);
                                    if (toPeriod.PeriodNo == lastYearPeriodNo)
                                    {
                                        balance += CalcSingleAccountBalanceFromPBalance(project, department, lastYearPeriodNo, lastYearPeriodNo, accNo);
                                    }
                                }
                                else
                                {
                                    balance += InternalCalcStockBalance(project, department, toPeriodNo, accNo, StockAccountType.BalanceStock);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Non-stock accounts take debit minus credit, and home debit minus home
                        // credit, from the cached row. A missing row adds nothing.
                        DataRow row = balanceTable.Rows.Find(accNo);
                        if (row != null)
                            balance += new Money((Convert.ToDecimal(row["SUM_DR"]) - Convert.ToDecimal(row["SUM_CR"])),
                                                 (Convert.ToDecimal(row["SUM_HomeDR"]) - Convert.ToDecimal(row["SUM_HomeCR"])));
                    }
                }

                return balance;
            }

            /// <summary>
            /// Find the Account's opening Balance, i.e. those not relating to current year's balance
            /// </summary>
            /// <param name="accNo">Account No</param>
            /// <returns>Account Opening Balance</returns>
            public Money GetOpeningBalance(string accNo)
            {
                // Delegates with default-constructed Dimension objects for project and department.
                return GetOpeningBalance(accNo, new Dimension(), new Dimension());
            }

            /// <summary>
            /// Find the Account's opening Balance, i.e. those not relating to current year's balance
            /// </summary>
            /// <param name="accNo">Account No</param>
            /// <param name="project"></param>
            /// <param name="department"></param>
            /// <returns>Account Opening Balance</returns>
            public Money GetOpeningBalance(string accNo, Dimension project, Dimension department)
            {
                // The opening table is loaded for the project and department passed, and reused
                // only while later calls pass the same dimensions.
                if (myOpeningBalanceTable == null || !project.IsSame(myOpeningBalanceProject) || !department.IsSame(myOpeningBalanceDepartment))
                {
                    // Loads OBalance at the fiscal-year start period for the given dimensions,
                    // grouped by AccNo. The primary key on AccNo lets Rows.Find look up each
                    // sub-account.
                    myOpeningBalanceTable = CalcAllOpeningBalance(project, department, myFiscalYearStartPeriodNo);
                    myOpeningBalanceProject = project;
                    myOpeningBalanceDepartment = department;
                    myOpeningBalanceTable.PrimaryKey = new DataColumn[] { myOpeningBalanceTable.Columns["AccNo"] };
                }

                ArrayList subAccList;
                if (myIncludeAllSubAccounts)
                    subAccList = myGL.GetAllSubAccounts(accNo);
                else
                {
                    subAccList = new ArrayList();
                    subAccList.Add(accNo);
                }
                
                Money balance = 0m;

                foreach (object acc in subAccList)
                {
                    accNo = (string)acc;
                    // Balance-stock accounts take StockPBalance of the fiscal-year start period
                    // instead of an OBalance row.
                    if (myGL.IsBalanceStockAccount(accNo))
                    {
                        balance += InternalCalcStockBalance(project, department, myFiscalYearStartPeriodNo, accNo, StockAccountType.BalanceStock);
                    }
                    else
                    {
                        // Accounts absent from the opening table contribute zero.
                        DataRow row = myOpeningBalanceTable.Rows.Find(accNo);
                        if (row != null)
                            balance += new Money((Convert.ToDecimal(row["SUM_DR"]) - Convert.ToDecimal(row["SUM_CR"])),
                                                 (Convert.ToDecimal(row["SUM_HomeDR"]) - Convert.ToDecimal(row["SUM_HomeCR"])));
                    }
                }

                return balance;
            }

            /// <summary>
            /// Find the Account's up-to-date Balance, till given period
            /// </summary>
            /// <param name="accNo">Account No</param>
            /// <param name="project"></param>
            /// <param name="department"></param>
            /// <param name="period">Up To Period</param>
            /// <returns>Account Up-To-Date Balance</returns>
            public Money GetUpToDateBalance(string accNo, Dimension project, Dimension department, Period period)
            {
                // Adds the OBalance total of the nearest opening period, if any, to the PBalance
                // total from that period through the requested one, both for accNo and its
                // sub-accounts when enabled. With nearest opening 37 and period 40, this is
                // OBalance at 37 plus PBalance 37 to 40; with no opening period, PBalance runs
                // from 0.
                int nearestOpeningBalancePeriodNo = GetNearestOpeningBalancePeriodNo(period.PeriodNo);
                Money accountBalance = 0m;
                if (nearestOpeningBalancePeriodNo > 0)
                {
                    accountBalance += GetOpenBalance(accNo, project, department, nearestOpeningBalancePeriodNo);
                }
                if (period.PeriodNo >= nearestOpeningBalancePeriodNo)
                {
                    Money balance = CalcPBalance(accNo, project, department, nearestOpeningBalancePeriodNo, period.PeriodNo);
                    accountBalance += balance;
                }

                return accountBalance;
            }

            /// <summary>
            /// Overridable method to calculate balance from PBalance table. Normally called when GLDTL
            /// can't be used to obtain balance (less detail available, but a lot more efficient)
            /// </summary>
            /// <param name="accNo"></param>
            /// <param name="project"></param>
            /// <param name="department"></param>
            /// <param name="fromPeriodNo"></param>
            /// <param name="toPeriodNo"></param>
            /// <returns></returns>
            protected virtual Money CalcPBalance(string accNo, Dimension project, Dimension department, int fromPeriodNo, int toPeriodNo)
            {
                // Base stub. The SQL override sums PBalance over the inclusive period range for
                // accNo, its sub-accounts when enabled, and the dimensions.
                return 0m;
            }
            #endregion

        #region ------------ SQL ------------
        /// <summary>
        /// SQL Server implementation returned by AccountBalance.Create. Each query opens its own
        /// transaction with StartTransaction, commits after reading, and calls EndTransaction in
        /// finally. Account, project and department filters are appended by AddAccNoProjNoDeptNo or
        /// AddProjNoDeptNo.
        /// </summary>
        public class AccountBalanceSQL_Old : AccountBalance
        {
            public AccountBalanceSQL_Old()
			{
			}
			/// <summary>
			/// Find the nearest opening balance period from OBALANCE table
			/// which is close to the periodNo specified
			/// </summary>
			/// <param name="periodNo"></param>
			/// <returns></returns>
			protected internal override int GetNearestOpeningBalancePeriodNo(int periodNo)
			{
				int result = 0;
				// Finds the latest OBALANCE period at or before periodNo. A NULL MAX, meaning no
				// such row, leaves 0.
				object obj = myDBSetting.ExecuteScalar("SELECT MAX(PeriodNo) FROM OBALANCE WHERE PeriodNo <= ?", periodNo);
				if (obj != null && obj != System.DBNull.Value)
					result = Convert.ToInt32(obj);

                // A period inside the current fiscal year never reports an opening earlier than
                // the fiscal-year start. With OBALANCE periods 13 and 25 and fiscal start 37,
                // asking for 40 gives 37, asking for 30 gives 25, and asking for 10 gives 0.
                if (result < myFiscalYearStartPeriodNo && periodNo >= myFiscalYearStartPeriodNo)
                    result = myFiscalYearStartPeriodNo;
				return result;
			}
			/// <summary>
			/// Calculate the opening balance of the account from OBalance table
			/// </summary>
			/// <param name="accNo"></param>
			/// <param name="project"></param>
			/// <param name="department"></param>
			/// <param name="openingPeriodNo"></param>
			/// <returns></returns>
			protected override Money GetOpenBalance(string accNo, Dimension project, Dimension department, int openingPeriodNo)
			{
				Money result = 0m;
				// The command runs on the DBSetting returned by StartTransaction. EndTransaction
				// in finally runs whether the read succeeds or throws.
				DBSetting newDBSetting = myDBSetting.StartTransaction();
				try
				{
					SqlCommand cmd = newDBSetting.CreateCommand();
					// Sums one OBalance period for the filtered accounts. Value gets DR minus CR
					// and LocalValue gets HomeDR minus HomeCR, while NULL sums (no matching rows)
					// are skipped so both stay zero.
					string sql = "SELECT SUM(DR) AS SUM_DR, SUM(CR) AS SUM_CR, SUM(HomeDR) AS SUM_HomeDR, SUM(HomeCR) AS SUM_HomeCR FROM OBalance WHERE PeriodNo=@PeriodNo\n";
					cmd.Parameters.AddWithValue("@PeriodNo", openingPeriodNo);

					sql += AddAccNoProjNoDeptNo(accNo, project, department, cmd);
					cmd.CommandText = sql;
					SqlDataReader reader;
					reader = cmd.ExecuteReader();

					if (reader.HasRows)
					{
						reader.Read();
						if (!reader.IsDBNull(0))
							result.Value += reader.GetDecimal(0);
						if (!reader.IsDBNull(1))
							result.Value -= reader.GetDecimal(1);
						if (!reader.IsDBNull(2))
							result.LocalValue += reader.GetDecimal(2);
						if (!reader.IsDBNull(3))
							result.LocalValue -= reader.GetDecimal(3);                        
					}
					reader.Close();
					newDBSetting.Commit();
				}
				catch (System.Data.SqlClient.SqlException over)
				{
					// This catch does not rethrow after DataError.HandleSqlException, so if that
					// handler returns, the zero or partly filled result is returned.
					DataError.HandleSqlException(over);
				}
				finally
				{
					newDBSetting.EndTransaction();
				}
				return result;
			}
			protected override Money CalcPBalance(string accNo, Dimension project, Dimension department, int fromPeriodNo, int toPeriodNo)
			{
				Money result = 0m;
				DBSetting newDBSetting = myDBSetting.StartTransaction();
				try
				{
					SqlCommand cmd = newDBSetting.CreateCommand();
					// Works like GetOpenBalance but over an inclusive PBalance period range, with
					// both bounds bound as parameters.
					string sql = "SELECT SUM(DR) AS SUM_DR, SUM(CR) AS SUM_CR, SUM(HomeDR) AS SUM_HomeDR, SUM(HomeCR) AS SUM_HomeCR FROM PBalance WHERE PeriodNo>=@FromPeriodNo AND PeriodNo<=@ToPeriodNo\n";
					cmd.Parameters.AddWithValue("@FromPeriodNo", fromPeriodNo);
					cmd.Parameters.AddWithValue("@ToPeriodNo", toPeriodNo);
					sql += AddAccNoProjNoDeptNo(accNo, project, department, cmd);
					cmd.CommandText = sql;
					SqlDataReader reader;
					reader = cmd.ExecuteReader();

					if (reader.HasRows)
					{
						reader.Read();
						if (!reader.IsDBNull(0))
							result.Value += reader.GetDecimal(0);
						if (!reader.IsDBNull(1))
							result.Value -= reader.GetDecimal(1);
						if (!reader.IsDBNull(2))
							result.LocalValue += reader.GetDecimal(2);
						if (!reader.IsDBNull(3))
							result.LocalValue -= reader.GetDecimal(3);
					}
					reader.Close();
					newDBSetting.Commit();
				}
				catch (System.Data.SqlClient.SqlException over)
				{
					DataError.HandleSqlException(over);
				}
				finally
				{
					newDBSetting.EndTransaction();
				}
				return result;
			}


			/// <summary>
			/// Generate where clause for account no & project, based on whether
			/// all sub accounts/projects is to be included in the calculation
			/// </summary>
			/// <param name="accNo">Account No to use</param>
			/// <param name="project">Project to use</param>
			/// <param name="department">Department to use</param>
			/// <param name="cmd">SqlCommand to add new parameters to</param>
			/// <returns>where clause to append</returns>
			private string AddAccNoProjNoDeptNo(string accNo, Dimension project, Dimension department, SqlCommand cmd)
			{
				// Every fragment starts with AND so it can follow a WHERE clause that already has
				// a condition. Values go in as command parameters, except the List2 list, which is
				// one joined string parameter.
				string filterClause = "";
				ArrayList accList;
				if (myIncludeAllSubAccounts)
					accList = myGL.GetAllSubAccounts(accNo);
				else
				{
					accList = new ArrayList();
					accList.Add(accNo);
				}

				// ParamHelper.BuildParamSQL adds parameters for the list to cmd and returns their
				// SQL text. An empty return falls back to a single @AccNo parameter.
				string accList2 = ParamHelper.BuildParamSQL(cmd, "AccNo", accList);
				if (accList2.Length > 0)
					filterClause += String.Format("AND (AccNo IN ({0}))\n", accList2);
				else
				{
					filterClause += @"AND (AccNo=@AccNo)";
					cmd.Parameters.AddWithValue("@AccNo", accNo);
				}

				// A Range project with neither bound selects only rows without a project, and a
				// single bound gives a one-sided range. Dimension types other than Range and List
				// add no project filter.
				if (project.Type == DimensionType.Range)
				{
					if (project.From == null && project.To == null)
						filterClause += "AND ProjNo IS NULL\n";
					else
					{
						if (project.From != null)
						{
							filterClause += "AND ProjNo >= @FromProjNo\n";
							cmd.Parameters.AddWithValue("@FromProjNo", project.From);
						}
						if (project.To != null)
						{
							filterClause += "AND ProjNo <= @ToProjNo\n";
							cmd.Parameters.AddWithValue("@ToProjNo", project.To);
						}
					}
				}
				else if (project.Type == DimensionType.List)
				{
                    // Blank, null or DBNull entries request rows without a project. The other
                    // entries, expanded to sub-projects when myIncludeAllSubProjects is set, are
                    // joined with \n\r after each code into one parameter read by List2 in SQL.
                    // Entries "" and P1 without expansion give the IN-or-NULL clause with
                    // @ProjNoList2 set to P1\n\r.
                    object proj;
                    bool includeBlankProj = false;
                    StringBuilder projList = new StringBuilder();
                    for (int index = 0; index < project.Count; index++)
                    {
                        proj = project[index];
                        if (proj == null || proj == System.DBNull.Value || proj.ToString().Length == 0)
                        {
                            includeBlankProj = true;
                        }
                        else
                        {
                            ArrayList projList2;
                            if (myIncludeAllSubProjects)
                                projList2 = myGL.GetAllSubProjects((string)proj);
                            else
                            {
                                projList2 = new ArrayList();
                                projList2.Add((string)proj);
                            }

                            for (int index2 = 0; index2 < projList2.Count; index2++)
                            {
                                projList.Append(projList2[index2].ToString());
                                projList.Append("\n\r");
                            }
                        }
                    }

                    string whereClause = "";
                    if (projList.Length > 0)
                    {
                        if (includeBlankProj)
                            whereClause = "(ProjNo IN (SELECT * FROM List2(@ProjNoList2)) OR ProjNo IS NULL)";
                        else
                            whereClause = "(ProjNo IN (SELECT * FROM List2(@ProjNoList2)))";
                        cmd.Parameters.AddWithValue("@ProjNoList2", projList.ToString());
                    }
                    else if (includeBlankProj)
                        whereClause = "(ProjNo IS NULL)";
                    // An empty project list adds no project filter at all.
                    if (whereClause.Length > 0)
                        filterClause = filterClause + "AND " + whereClause + "\n";
				}

                // Departments follow the same Range and List rules as projects, with
                // myIncludeAllSubDepartments and myGL.GetAllSubDepts used for expansion.
                if (department.Type == DimensionType.Range)
                {
                    if (department.From == null && department.To == null)
                        filterClause += "AND DeptNo IS NULL\n";
                    else
                    {
                        if (department.From != null)
                        {
                            filterClause += "AND DeptNo >= @FromDeptNo\n";
                            cmd.Parameters.AddWithValue("@FromDeptNo", department.From);
                        }
                        if (department.To != null)
                        {
                            filterClause += "AND DeptNo <= @ToDeptNo\n";
                            cmd.Parameters.AddWithValue("@ToDeptNo", department.To);
                        }
                    }
                }
                else if (department.Type == DimensionType.List)
				{
                    object dept;
                    bool includeBlankDept = false;
                    StringBuilder deptList = new StringBuilder();

                    for (int index = 0; index < department.Count; index++)
                    {
                        dept = department[index];
                        if (dept == null || dept == System.DBNull.Value || dept.ToString().Length == 0)
                        {
                            includeBlankDept = true;
                        }
                        else
                        {
                            ArrayList deptList2;

                            if (myIncludeAllSubDepartments)
                                deptList2 = myGL.GetAllSubDepts((string)dept);
                            else
                            {
                                deptList2 = new ArrayList();
                                deptList2.Add((string)dept);
                            }

                            for (int index2 = 0; index2 < deptList2.Count; index2++)
                            {
                                deptList.Append(deptList2[index2].ToString());
                                deptList.Append("\n\r");
                            }
                        }
                    }
                    
                    string whereClause = "";
                    if (deptList.Length > 0)
                    {
                        if (includeBlankDept)
                            whereClause = "(DeptNo IN (SELECT * FROM List2(@DeptNoList2)) OR DeptNo IS NULL)";
                        else
                            whereClause = "(DeptNo IN (SELECT * FROM List2(@DeptNoList2)))";
                        cmd.Parameters.AddWithValue("@DeptNoList2", deptList.ToString());
                    }
                    else if (includeBlankDept)
                        whereClause = "(DeptNo IS NULL)";
                    // An empty department list adds no department filter.
                    if (whereClause.Length > 0)
                        filterClause = filterClause + "AND " + whereClause + "\n";
				}

				return filterClause;
			}

			protected override Money CalcBalanceFromGLDTL(string accNo, Dimension project, Dimension department, AccountingDate accDate)
			{
				Money result = 0m;
				DBSetting newDBSetting = myDBSetting.StartTransaction();
				try
				{
					SqlCommand cmd = newDBSetting.CreateCommand();
					// Sums GLDTL rows with TransDate between accDate.StartDate and EndDate
					// inclusive, netting them as debit minus credit as the OBalance query does.
					string sql = "SELECT SUM(DR) AS SUM_DR, SUM(CR) AS SUM_CR, SUM(HomeDR) AS SUM_HomeDR, SUM(HomeCR) AS SUM_HomeCR FROM GLDTL WHERE TransDate>=@FromDate AND TransDate<=@ToDate\n";
					cmd.Parameters.AddWithValue("@FromDate", accDate.StartDate);
					cmd.Parameters.AddWithValue("@ToDate", accDate.EndDate);
					sql += AddAccNoProjNoDeptNo(accNo, project, department, cmd);
					cmd.CommandText = sql;
					SqlDataReader reader;
					reader = cmd.ExecuteReader();

					if (reader.HasRows)
					{
						reader.Read();
						if (!reader.IsDBNull(0))
							result.Value += reader.GetDecimal(0);
						if (!reader.IsDBNull(1))
							result.Value -= reader.GetDecimal(1);
						if (!reader.IsDBNull(2))
							result.LocalValue += reader.GetDecimal(2);
						if (!reader.IsDBNull(3))
							result.LocalValue -= reader.GetDecimal(3);
					}
					reader.Close();
					newDBSetting.Commit();
				}
				catch (System.Data.SqlClient.SqlException over)
				{
					DataError.HandleSqlException(over);
				}
				finally
				{
					newDBSetting.EndTransaction();
				}
				return result;
			}

            protected override DRCRBalance CalcDRCRBalanceFromPBalance(string accNo, Dimension project, Dimension department, int fromPeriodNo, int toPeriodNo)
            {
                // Keeps the four sums separate in DR, CR, LocalDR and LocalCR instead of netting
                // them. NULL sums leave zero, and GetDRCRBalance adds these results with the +
                // operator.
                DRCRBalance result = new DRCRBalance();
                DBSetting newDBSetting = myDBSetting.StartTransaction();
                try
                {
                    SqlCommand cmd = newDBSetting.CreateCommand();
                    string sql = "SELECT SUM(DR) AS SUM_DR, SUM(CR) AS SUM_CR, SUM(HomeDR) AS SUM_HomeDR, SUM(HomeCR) AS SUM_HomeCR FROM PBalance WHERE PeriodNo>=@FromPeriodNo AND PeriodNo<=@ToPeriodNo\n";
                    cmd.Parameters.AddWithValue("@FromPeriodNo", fromPeriodNo);
                    cmd.Parameters.AddWithValue("@ToPeriodNo", toPeriodNo);
                    sql += AddAccNoProjNoDeptNo(accNo, project, department, cmd);
                    cmd.CommandText = sql;
                    SqlDataReader reader;
                    reader = cmd.ExecuteReader();

                    if (reader.HasRows)
                    {
                        reader.Read();
                        if (!reader.IsDBNull(0))
                            result.DR += reader.GetDecimal(0);
                        if (!reader.IsDBNull(1))
                            result.CR += reader.GetDecimal(1);
                        if (!reader.IsDBNull(2))
                            result.LocalDR += reader.GetDecimal(2);
                        if (!reader.IsDBNull(3))
                            result.LocalCR += reader.GetDecimal(3);
                    }
                    reader.Close();
                    newDBSetting.Commit();
                }
                catch (System.Data.SqlClient.SqlException over)
                {
                    DataError.HandleSqlException(over);
                }
                finally
                {
                    newDBSetting.EndTransaction();
                }
                return result;
            }

            protected override DRCRBalance CalcDRCRBalanceFromGLDTL(string accNo, Dimension project, Dimension department, AccountingDate accDate)
            {
                // Returns the same four separate sums from GLDTL over accDate's inclusive day
                // span.
                DRCRBalance result = new DRCRBalance();
                DBSetting newDBSetting = myDBSetting.StartTransaction();
                try
                {
                    SqlCommand cmd = newDBSetting.CreateCommand();
                    string sql = "SELECT SUM(DR) AS SUM_DR, SUM(CR) AS SUM_CR, SUM(HomeDR) AS SUM_HomeDR, SUM(HomeCR) AS SUM_HomeCR FROM GLDTL WHERE TransDate>=@FromDate AND TransDate<=@ToDate\n";
                    cmd.Parameters.AddWithValue("@FromDate", accDate.StartDate);
                    cmd.Parameters.AddWithValue("@ToDate", accDate.EndDate);
                    sql += AddAccNoProjNoDeptNo(accNo, project, department, cmd);
                    cmd.CommandText = sql;
                    SqlDataReader reader;
                    reader = cmd.ExecuteReader();

                    if (reader.HasRows)
                    {
                        reader.Read();
                        if (!reader.IsDBNull(0))
                            result.DR += reader.GetDecimal(0);
                        if (!reader.IsDBNull(1))
                            result.CR += reader.GetDecimal(1);
                        if (!reader.IsDBNull(2))
                            result.LocalDR += reader.GetDecimal(2);
                        if (!reader.IsDBNull(3))
                            result.LocalCR += reader.GetDecimal(3);
                    }
                    reader.Close();
                    newDBSetting.Commit();
                }
                catch (System.Data.SqlClient.SqlException over)
                {
                    DataError.HandleSqlException(over);
                }
                finally
                {
                    newDBSetting.EndTransaction();
                }
                return result;
            }

            /// <summary>
            /// Generate where clause for project, based on whether
            /// all sub accounts/projects is to be included in the calculation
            /// </summary>
            /// <param name="project">Project to use</param>
            /// <param name="department">Department to use</param>
            /// <param name="cmd">SqlCommand to add new parameters to</param>
            /// <returns>where clause to append</returns>
            private string AddProjNoDeptNo(Dimension project, Dimension department, SqlCommand cmd)
            {
                // Applies the same project and department rules as AddAccNoProjNoDeptNo without an
                // account filter. It serves queries that cover all accounts or bind their own
                // account parameter.
                string filterClause = "";

                if (project.Type == DimensionType.Range)
                {
                    if (project.From == null && project.To == null)
                        filterClause += "AND ProjNo IS NULL\n";
                    else
                    {
                        if (project.From != null)
                        {
                            filterClause += "AND ProjNo >= @FromProjNo\n";
                            cmd.Parameters.AddWithValue("@FromProjNo", project.From);
                        }
                        if (project.To != null)
                        {
                            filterClause += "AND ProjNo <= @ToProjNo\n";
                            cmd.Parameters.AddWithValue("@ToProjNo", project.To);
                        }
                    }
                }
                else if (project.Type == DimensionType.List)
                {
                    object proj;
                    bool includeBlankProj = false;
                    StringBuilder projList = new StringBuilder();
                    for (int index = 0; index < project.Count; index++)
                    {
                        proj = project[index];
                        if (proj == null || proj == System.DBNull.Value || proj.ToString().Length == 0)
                        {
                            includeBlankProj = true;
                        }
                        else
                        {
                            ArrayList projList2;
                            if (myIncludeAllSubProjects)
                                projList2 = myGL.GetAllSubProjects((string)proj);
                            else
                            {
                                projList2 = new ArrayList();
                                projList2.Add((string)proj);
                            }

                            for (int index2 = 0; index2 < projList2.Count; index2++)
                            {
                                projList.Append(projList2[index2].ToString());
                                projList.Append("\n\r");
                            }
                        }
                    }

                    string whereClause = "";
                    if (projList.Length > 0)
                    {
                        if (includeBlankProj)
                            whereClause = "(ProjNo IN (SELECT * FROM List2(@ProjNoList2)) OR ProjNo IS NULL)";
                        else
                            whereClause = "(ProjNo IN (SELECT * FROM List2(@ProjNoList2)))";
                        cmd.Parameters.AddWithValue("@ProjNoList2", projList.ToString());
                    }
                    else if (includeBlankProj)
                        whereClause = "(ProjNo IS NULL)";
                    if (whereClause.Length > 0)
                        filterClause = filterClause + "AND " + whereClause + "\n";
                }

                if (department.Type == DimensionType.Range)
                {
                    if (department.From == null && department.To == null)
                        filterClause += "AND DeptNo IS NULL\n";
                    else
                    {
                        if (department.From != null)
                        {
                            filterClause += "AND DeptNo >= @FromDeptNo\n";
                            cmd.Parameters.AddWithValue("@FromDeptNo", department.From);
                        }
                        if (department.To != null)
                        {
                            filterClause += "AND DeptNo <= @ToDeptNo\n";
                            cmd.Parameters.AddWithValue("@ToDeptNo", department.To);
                        }
                    }
                }
                else if (department.Type == DimensionType.List)
                {
                    object dept;
                    bool includeBlankDept = false;
                    StringBuilder deptList = new StringBuilder();
                    for (int index = 0; index < department.Count; index++)
                    {
                        dept = department[index];
                        if (dept == null || dept == System.DBNull.Value || dept.ToString().Length == 0)
                        {
                            includeBlankDept = true;
                        }
                        else
                        {
                            ArrayList deptList2;
                            if (myIncludeAllSubDepartments)
                                deptList2 = myGL.GetAllSubDepts((string)dept);
                            else
                            {
                                deptList2 = new ArrayList();
                                deptList2.Add((string)dept);
                            }

                            for (int index2 = 0; index2 < deptList2.Count; index2++)
                            {
                                deptList.Append(deptList2[index2].ToString());
                                deptList.Append("\n\r");
                            }
                        }
                    }

                    string whereClause = "";
                    if (deptList.Length > 0)
                    {
                        if (includeBlankDept)
                            whereClause = "(DeptNo IN (SELECT * FROM List2(@DeptNoList2)) OR DeptNo IS NULL)";
                        else
                            whereClause = "(DeptNo IN (SELECT * FROM List2(@DeptNoList2)))";
                        cmd.Parameters.AddWithValue("@DeptNoList2", deptList.ToString());
                    }
                    else if (includeBlankDept)
                        whereClause = "(DeptNo IS NULL)";
                    if (whereClause.Length > 0)
                        filterClause = filterClause + "AND " + whereClause + "\n";
                }

                return filterClause;
            }

            protected internal override DataTable CalcAllOpeningBalance(Dimension project, Dimension department, int openingPeriodNo)
			{
				// Returns one row per AccNo with SUM_DR, SUM_CR, SUM_HomeDR and SUM_HomeCR, the
				// column names that GetOpeningBalance and AccountBalanceCache read.
				DataTable result = new DataTable();
				DBSetting newDBSetting = myDBSetting.StartTransaction();
				try
				{
					SqlCommand cmd = newDBSetting.CreateCommand();
					string sql = "SELECT AccNo, SUM(DR) AS SUM_DR, SUM(CR) AS SUM_CR, SUM(HomeDR) AS SUM_HomeDR, SUM(HomeCR) AS SUM_HomeCR FROM OBalance WHERE PeriodNo=@PeriodNo\n";
					cmd.Parameters.AddWithValue("@PeriodNo", openingPeriodNo);
					sql += AddProjNoDeptNo(project, department, cmd);
					// GROUP BY follows the appended filter, so the filter fragments must stay
					// WHERE conditions only.
					sql += "GROUP BY AccNo\n";

					cmd.CommandText = sql;

					SqlDataAdapter adapter = new SqlDataAdapter(cmd);
					adapter.Fill(result);
					newDBSetting.Commit();
				}
				catch (System.Data.SqlClient.SqlException over)
				{
					DataError.HandleSqlException(over);
				}
				finally
				{
					newDBSetting.EndTransaction();
				}
				return result;
			}

			protected internal override DataTable CalcAllPBalance(Dimension project, Dimension department, int fromPeriodNo, int toPeriodNo)
			{
				// Returns the same AccNo-grouped four-sum shape over an inclusive PBalance period
				// range.
				DataTable result = new DataTable();
				DBSetting newDBSetting = myDBSetting.StartTransaction();
				try
				{
					SqlCommand cmd = newDBSetting.CreateCommand();
					string sql = "SELECT AccNo, SUM(DR) AS SUM_DR, SUM(CR) AS SUM_CR, SUM(HomeDR) AS SUM_HomeDR, SUM(HomeCR) AS SUM_HomeCR FROM PBalance WHERE PeriodNo>=@FromPeriodNo AND PeriodNo<=@ToPeriodNo\n";
					cmd.Parameters.AddWithValue("@FromPeriodNo", fromPeriodNo);
					cmd.Parameters.AddWithValue("@ToPeriodNo", toPeriodNo);
					sql += AddProjNoDeptNo(project, department, cmd);
					sql += "GROUP BY AccNo\n";

					cmd.CommandText = sql;

					SqlDataAdapter adapter = new SqlDataAdapter(cmd);
					adapter.Fill(result);
					newDBSetting.Commit();
				}
				catch (System.Data.SqlClient.SqlException over)
				{
					DataError.HandleSqlException(over);
				}
				finally
				{
					newDBSetting.EndTransaction();
				}
				return result;
			}

			protected internal override Money CalcStockBalanceFromPBalance(Dimension project, Dimension department, int fromPeriodNo, int toPeriodNo)
			{
				// Sums PBalance over the period range for accounts whose GLMast SpecialAccType is
				// 'SBS', returning DR minus CR in Value and HomeDR minus HomeCR in LocalValue.
				// Unlike the reader-based queries, it rethrows after DataError.HandleSqlException.
				DBSetting newDBSetting = myDBSetting.StartTransaction();

				try //Execute Query
				{
					SqlCommand cmd = newDBSetting.CreateCommand();
                    string sql = "SELECT SUM(DR) AS SUM_DR, SUM(CR) AS SUM_CR, SUM(HomeDR) AS SUM_HomeDR, SUM(HomeCR) AS SUM_HomeCR FROM PBalance A, GLMast B WHERE A.PeriodNo>=@FromPeriodNo AND A.PeriodNo<=@ToPeriodNo AND A.AccNo=B.AccNo AND B.SpecialAccType='SBS'\n";
					cmd.Parameters.AddWithValue("@FromPeriodNo", fromPeriodNo);
					cmd.Parameters.AddWithValue("@ToPeriodNo", toPeriodNo);
					sql += AddProjNoDeptNo(project, department, cmd);
					cmd.CommandText = sql;

					SqlDataAdapter adapter = new SqlDataAdapter(cmd);
					DataTable dt = new DataTable();
					adapter.Fill(dt);

					newDBSetting.Commit();

					// Returns zero if the adapter filled no rows.
					if (dt.Rows.Count == 0)
						return 0;
				    var row = (DataRow) dt.Rows[0];
				    decimal val = Convert.ToDecimal(row["SUM_DR"]) - Convert.ToDecimal(row["SUM_CR"]);
				    decimal localVal = Convert.ToDecimal(row["SUM_HomeDR"]) - Convert.ToDecimal(row["SUM_HomeCR"]);
				    return new Money(val, localVal);
				}
				catch (SqlException ex)
				{
					DataError.HandleSqlException(ex);
					throw;
				}
				finally
				{
                    newDBSetting.EndTransaction();
				}
			}

            protected internal override Money CalcStockBalanceFromPBalanceForOpenStockAccount(Dimension project, Dimension department, int fromPeriodNo, int toPeriodNo, string accNo)
            {
                DBSetting newDBSetting = myDBSetting.StartTransaction();

                try //Execute Query
                {
                    SqlCommand cmd = newDBSetting.CreateCommand();
                    // Sums PBalance of the balance-stock accounts that StockSet pairs with the
                    // given open-stock account, so an open-stock account can report the stored
                    // balance-stock figure.
                    string sql = "SELECT SUM(DR) AS SUM_DR, SUM(CR) AS SUM_CR, SUM(HomeDR) AS SUM_HomeDR, SUM(HomeCR) AS SUM_HomeCR FROM PBalance A, StockSet B WHERE A.PeriodNo>=@FromPeriodNo AND A.PeriodNo<=@ToPeriodNo AND B.OpenStock=@AccNo AND B.BalanceStock=A.AccNo\n";
                    cmd.Parameters.AddWithValue("@FromPeriodNo", fromPeriodNo);
                    cmd.Parameters.AddWithValue("@ToPeriodNo", toPeriodNo);
                    cmd.Parameters.AddWithValue("@AccNo", accNo);
                    sql += AddProjNoDeptNo(project, department, cmd);
                    cmd.CommandText = sql;

                    SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                    DataTable dt = new DataTable();
                    adapter.Fill(dt);

                    newDBSetting.Commit();

                    if (dt.Rows.Count == 0)
                        return 0;
				    var row = (DataRow) dt.Rows[0];
                    decimal val = Convert.ToDecimal(row["SUM_DR"]) - Convert.ToDecimal(row["SUM_CR"]);
                    decimal localVal = Convert.ToDecimal(row["SUM_HomeDR"]) - Convert.ToDecimal(row["SUM_HomeCR"]);
                    return new Money(val, localVal);
                }
                catch (SqlException ex)
                {
                    DataError.HandleSqlException(ex);
                    throw;
                }
                finally
                {
                    newDBSetting.EndTransaction();
                }
            }

            protected internal override Money CalcSingleAccountBalanceFromPBalance(Dimension project, Dimension department, int fromPeriodNo, int toPeriodNo, string accNo)
            {
                DBSetting newDBSetting = myDBSetting.StartTransaction();

                try //Execute Query
                {
                    SqlCommand cmd = newDBSetting.CreateCommand();
                    // Reads only the given account's own PBalance rows; sub-accounts are not
                    // expanded here, unlike CalcPBalance.
                    string sql = "SELECT SUM(DR) AS SUM_DR, SUM(CR) AS SUM_CR, SUM(HomeDR) AS SUM_HomeDR, SUM(HomeCR) AS SUM_HomeCR FROM PBalance A WHERE A.PeriodNo>=@FromPeriodNo AND A.PeriodNo<=@ToPeriodNo AND A.AccNo=@AccNo\n";
                    cmd.Parameters.AddWithValue("@FromPeriodNo", fromPeriodNo);
                    cmd.Parameters.AddWithValue("@ToPeriodNo", toPeriodNo);
                    cmd.Parameters.AddWithValue("@AccNo", accNo);
                    sql += AddProjNoDeptNo(project, department, cmd);
                    cmd.CommandText = sql;

                    SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                    DataTable dt = new DataTable();
                    adapter.Fill(dt);

                    newDBSetting.Commit();

                    if (dt.Rows.Count == 0)
                        return 0;
				    var row = (DataRow) dt.Rows[0];
                    decimal val = Convert.ToDecimal(row["SUM_DR"]) - Convert.ToDecimal(row["SUM_CR"]);
                    decimal localVal = Convert.ToDecimal(row["SUM_HomeDR"]) - Convert.ToDecimal(row["SUM_HomeCR"]);
                    return new Money(val, localVal);
                }
                catch (SqlException ex)
                {
                    DataError.HandleSqlException(ex);
                    throw;
                }
                finally
                {
                    newDBSetting.EndTransaction();
                }
            }

            protected internal override DataTable CalcAllBalanceFromGLDTL(Dimension project, Dimension department, AccountingDate accDate)
			{
				DataTable result = new DataTable();
				DBSetting newDBSetting = myDBSetting.StartTransaction();
				try
				{
					SqlCommand cmd = newDBSetting.CreateCommand();
					// Returns GLDTL sums grouped by AccNo over accDate's inclusive span, used by
					// AccountBalanceCache for partial months.
					string sql = "SELECT AccNo, SUM(DR) AS SUM_DR, SUM(CR) AS SUM_CR, SUM(HomeDR) AS SUM_HomeDR, SUM(HomeCR) AS SUM_HomeCR FROM GLDTL WHERE TransDate>=@FromDate AND TransDate<=@ToDate\n";
					cmd.Parameters.AddWithValue("@FromDate", accDate.StartDate);
					cmd.Parameters.AddWithValue("@ToDate", accDate.EndDate);
					sql += AddProjNoDeptNo(project, department, cmd);
					sql += "GROUP BY AccNo\n";

					cmd.CommandText = sql;

					SqlDataAdapter adapter = new SqlDataAdapter(cmd);
					adapter.Fill(result);
					newDBSetting.Commit();
				}
				catch (System.Data.SqlClient.SqlException over)
				{
					DataError.HandleSqlException(over);
				}
				finally
				{
					newDBSetting.EndTransaction();
				}
				return result;
			}

			protected internal override Money InternalCalcProfitFromPBalance(Dimension project, Dimension department, int fromPeriodNo, int toPeriodNo)
			{
				Money result = 0m;
				DBSetting newDBSetting = myDBSetting.StartTransaction();
				try
				{
					SqlCommand cmd = newDBSetting.CreateCommand();
					string sql;
					// With YTD opening balances, every non-balance-sheet account (IsBSType 'F') is
					// summed, including those with SpecialAccType 'SBS', 'SCS' or 'SOS'. Without
					// YTD those three are left out. The explicit IS NULL test keeps accounts with
					// a NULL SpecialAccType, which NOT IN alone would drop.
					if (myOpeningBalanceInYTD)
					{
						// Profit is credit minus debit, so CR 800 and DR 300 give 500. COALESCE
						// turns an empty match into 0 rather than NULL.
						sql = "SELECT COALESCE(SUM(A.CR),0) - COALESCE(SUM(A.DR),0) AS Profit, COALESCE(SUM(A.HomeCR),0) - COALESCE(SUM(A.HomeDR),0) AS HomeProfit FROM PBalance A, GLMast B, AccType C WHERE A.AccNo=B.AccNo AND B.AccType=C.AccType AND C.IsBSType='F' AND PeriodNo>=@FromPeriodNo AND PeriodNo<=@ToPeriodNo\n";
					}
					else
					{
						sql = "SELECT COALESCE(SUM(A.CR),0) - COALESCE(SUM(A.DR),0) AS Profit, COALESCE(SUM(A.HomeCR),0) - COALESCE(SUM(A.HomeDR),0) AS HomeProfit FROM PBalance A, GLMast B, AccType C WHERE A.AccNo=B.AccNo AND B.AccType=C.AccType AND C.IsBSType='F' AND (B.SpecialAccType NOT IN ('SBS', 'SCS', 'SOS') OR B.SpecialAccType IS NULL) AND PeriodNo>=@FromPeriodNo AND PeriodNo<=@ToPeriodNo\n";
					}
					cmd.Parameters.AddWithValue("@FromPeriodNo", fromPeriodNo);
					cmd.Parameters.AddWithValue("@ToPeriodNo", toPeriodNo);
					sql += AddProjNoDeptNo(project, department, cmd);
					cmd.CommandText = sql;
					SqlDataReader reader;
					reader = cmd.ExecuteReader();

					if (reader.HasRows)
					{
						reader.Read();
						if (!reader.IsDBNull(0))
							result.Value += reader.GetDecimal(0);
						if (!reader.IsDBNull(1))
							result.LocalValue += reader.GetDecimal(1);
					}
					reader.Close();
					newDBSetting.Commit();
				}
				catch (System.Data.SqlClient.SqlException over)
				{
					DataError.HandleSqlException(over);
				}
				finally
				{
					newDBSetting.EndTransaction();
				}
				return result;
			}

			protected internal override Money CalcProfitFromGLDTL(Dimension project, Dimension department, AccountingDate accDate)
			{
				Money result = 0m;
				DBSetting newDBSetting = myDBSetting.StartTransaction();
				try
				{
					SqlCommand cmd = newDBSetting.CreateCommand();
					// There is no COALESCE here, so no matching rows give NULL, which the IsDBNull
					// checks turn into zero. Stock special account types are not excluded in this
					// query.
					string sql = "SELECT SUM(A.CR) - SUM(A.DR) AS Profit, SUM(A.HomeCR) - SUM(A.HomeDR) AS HomeProfit FROM GLDTL A, GLMAST B, AccType C WHERE A.AccNo=B.AccNo AND B.AccType=C.AccType AND C.IsBSType='F' AND TransDate>=@FromDate AND TransDate<=@ToDate\n";
					cmd.Parameters.AddWithValue("@FromDate", accDate.StartDate);
					cmd.Parameters.AddWithValue("@ToDate", accDate.EndDate);
					sql += AddProjNoDeptNo(project, department, cmd);
					cmd.CommandText = sql;
					SqlDataReader reader;
					reader = cmd.ExecuteReader();

					if (reader.HasRows)
					{
						reader.Read();
						if (!reader.IsDBNull(0))
							result.Value += reader.GetDecimal(0);
						if (!reader.IsDBNull(1))
							result.LocalValue += reader.GetDecimal(1);
					}
					reader.Close();
					newDBSetting.Commit();
				}
				catch (System.Data.SqlClient.SqlException over)
				{
					DataError.HandleSqlException(over);
				}
				finally
				{
					newDBSetting.EndTransaction();
				}
				return result;
			}

			protected internal override Money InternalCalcStockBalance(Dimension project, Dimension department, int periodNo, string accNo, StockAccountType stkAccType)
			{
				Money balance = 0m;
				DBSetting newDBSetting = myDBSetting.StartTransaction();
				try
				{
					SqlCommand cmd = newDBSetting.CreateCommand();
					// Sums StockPBalance.Balance for one period over the StockSet rows whose
					// BalanceStock or CloseStock column, chosen by stkAccType, equals accNo. Any
					// other stkAccType value selects OpenStock.
					string sql = "SELECT SUM(A.Balance) FROM StockPBalance A, StockSet B WHERE A.StockSetKey=B.StockSetKey AND A.PeriodNo=@PeriodNo\n";
					if (stkAccType == StockAccountType.BalanceStock)
						sql += "AND B.BalanceStock=@AccNo\n";
					else if (stkAccType == StockAccountType.CloseStock)
						sql += "AND B.CloseStock=@AccNo\n";
					else
						sql += "AND B.OpenStock=@AccNo\n";
					cmd.Parameters.AddWithValue("@AccNo", accNo);
					cmd.Parameters.AddWithValue("@PeriodNo", periodNo);
					sql += AddProjNoDeptNo(project, department, cmd);
					cmd.CommandText = sql;

					// The scalar goes through CYDETOR.Data.Convert and the Money cast from
					// decimal; a null scalar leaves the zero balance.
					object obj = cmd.ExecuteScalar();
					if (obj != null)
						balance = (Money)Convert.ToDecimal(obj);
					newDBSetting.Commit();
				}
				catch (System.Data.SqlClient.SqlException over)
				{
					DataError.HandleSqlException(over);
				}
				finally
				{
					newDBSetting.EndTransaction();
				}
				return balance;
			}

			protected internal override Money InternalCalcStockBalance(Dimension project, Dimension department, int periodNo)
			{
				Money balance = 0m;
				DBSetting newDBSetting = myDBSetting.StartTransaction();
				try
				{
					SqlCommand cmd = newDBSetting.CreateCommand();
					// Sums every stock set for the period, with only the dimension filter applied.
					string sql = "SELECT SUM(A.Balance) FROM StockPBalance A, StockSet B WHERE A.StockSetKey=B.StockSetKey AND A.PeriodNo=@PeriodNo\n";
					cmd.Parameters.AddWithValue("@PeriodNo", periodNo);
					sql += AddProjNoDeptNo(project, department, cmd);
					cmd.CommandText = sql;

					object obj = cmd.ExecuteScalar();
					if (obj != null)
						balance = (Money)Convert.ToDecimal(obj);
					newDBSetting.Commit();
				}
				catch (System.Data.SqlClient.SqlException over)
				{
					DataError.HandleSqlException(over);
				}
				finally
				{
					newDBSetting.EndTransaction();
				}
				return balance;
			}

			protected internal override Money CalcStockOpeningBalance(Dimension project, Dimension department, int periodNo, string accNo, StockAccountType stkAccType)
			{
				Money result = 0m;
				DBSetting newDBSetting = myDBSetting.StartTransaction();
				try
				{
					SqlCommand cmd = newDBSetting.CreateCommand();
					// Reads OBalance rows joined to StockSet on the balance-stock account,
					// filtered by the StockSet column that stkAccType selects. Each row counts as
					// DR minus CR, with NULLs as zero.
					string sql = "SELECT SUM(COALESCE(A.DR,0) - COALESCE(A.CR,0)) AS Amount, SUM(COALESCE(A.HomeDR,0) - COALESCE(A.HomeCR,0)) AS HomeAmount FROM OBalance A, StockSet B WHERE A.AccNo=B.BalanceStock AND A.PeriodNo=@PeriodNo\n";
					if (stkAccType == StockAccountType.BalanceStock)
						sql += "AND B.BalanceStock=@AccNo\n";
					else if (stkAccType == StockAccountType.CloseStock)
						sql += "AND B.CloseStock=@AccNo\n";
					else
						sql += "AND B.OpenStock=@AccNo\n";
					cmd.Parameters.AddWithValue("@AccNo", accNo);
					cmd.Parameters.AddWithValue("@PeriodNo", periodNo);
					sql += AddProjNoDeptNo(project, department, cmd);
					cmd.CommandText = sql;
					SqlDataReader reader;
					reader = cmd.ExecuteReader();

					if (reader.HasRows)
					{
						reader.Read();
						if (!reader.IsDBNull(0))
							result.Value += reader.GetDecimal(0);
						if (!reader.IsDBNull(1))
							result.LocalValue += reader.GetDecimal(1);
					}
					reader.Close();
					newDBSetting.Commit();
				}
				catch (System.Data.SqlClient.SqlException over)
				{
					DataError.HandleSqlException(over);
				}
				finally
				{
					newDBSetting.EndTransaction();
				}
				return result;
			}

			protected internal override Money CalcStockOpeningBalance(Dimension project, Dimension department, int periodNo)
			{
				Money result = 0m;
				DBSetting newDBSetting = myDBSetting.StartTransaction();
				try
				{
					SqlCommand cmd = newDBSetting.CreateCommand();
					// Sums the OBalance rows of every StockSet balance-stock account at the
					// period, without an account filter.
					string sql = "SELECT SUM(COALESCE(A.DR,0) - COALESCE(A.CR,0)) AS Amount, SUM(COALESCE(A.HomeDR,0) - COALESCE(A.HomeCR,0)) AS HomeAmount FROM OBalance A, StockSet B WHERE A.AccNo=B.BalanceStock AND A.PeriodNo=@PeriodNo\n";
					cmd.Parameters.AddWithValue("@PeriodNo", periodNo);
					sql += AddProjNoDeptNo(project, department, cmd);
					cmd.CommandText = sql;
					SqlDataReader reader;
					reader = cmd.ExecuteReader();

					if (reader.HasRows)
					{
						reader.Read();
						if (!reader.IsDBNull(0))
							result.Value += reader.GetDecimal(0);
						if (!reader.IsDBNull(1))
							result.LocalValue += reader.GetDecimal(1);
					}
					reader.Close();
					newDBSetting.Commit();
				}
				catch (System.Data.SqlClient.SqlException over)
				{
					DataError.HandleSqlException(over);
				}
				finally
				{
					newDBSetting.EndTransaction();
				}
				return result;
			}

			protected internal override Money CalcByAccTypeFromPBalance(Dimension project, Dimension department, int fromPeriodNo, int toPeriodNo, string accTypes)
			{
				Money result = 0m;
				DBSetting newDBSetting = myDBSetting.StartTransaction();
				try
				{
					SqlCommand cmd = newDBSetting.CreateCommand();
					// accTypes is placed in the SQL text rather than bound as a parameter, which
					// is why callers double single quotes in user-defined types. The result is
					// credit minus debit, and 0 when nothing matches thanks to COALESCE.
					string sql = String.Format("SELECT COALESCE(SUM(A.CR),0) - COALESCE(SUM(A.DR),0) AS Profit, COALESCE(SUM(A.HomeCR),0) - COALESCE(SUM(A.HomeDR),0) AS HomeProfit FROM PBalance A, GLMast B WHERE A.AccNo=B.AccNo AND B.AccType IN ({0}) AND PeriodNo>=@FromPeriodNo AND PeriodNo<=@ToPeriodNo\n", accTypes);

					cmd.Parameters.AddWithValue("@FromPeriodNo", fromPeriodNo);
					cmd.Parameters.AddWithValue("@ToPeriodNo", toPeriodNo);
					sql += AddProjNoDeptNo(project, department, cmd);
					cmd.CommandText = sql;
					SqlDataReader reader;
					reader = cmd.ExecuteReader();

					if (reader.HasRows)
					{
						reader.Read();
						if (!reader.IsDBNull(0))
							result.Value += reader.GetDecimal(0);
						if (!reader.IsDBNull(1))
							result.LocalValue += reader.GetDecimal(1);
					}
					reader.Close();
					newDBSetting.Commit();
				}
				catch (System.Data.SqlClient.SqlException over)
				{
					DataError.HandleSqlException(over);
				}
				finally
				{
					newDBSetting.EndTransaction();
				}
				return result;
			}

			protected internal override Money CalcByAccTypeFromGLDTL(Dimension project, Dimension department, AccountingDate accDate, string accTypes)
			{
				Money result = 0m;
				DBSetting newDBSetting = myDBSetting.StartTransaction();
				try
				{
					SqlCommand cmd = newDBSetting.CreateCommand();
					// Works like the PBalance version over GLDTL dates, but without COALESCE; an
					// empty match yields NULL, which the IsDBNull checks leave at zero.
					string sql = String.Format("SELECT SUM(A.CR) - SUM(A.DR) AS Profit, SUM(A.HomeCR) - SUM(A.HomeDR) AS HomeProfit FROM GLDTL A, GLMAST B WHERE A.AccNo=B.AccNo AND B.AccType IN ({0}) AND TransDate>=@FromDate AND TransDate<=@ToDate\n", accTypes);

					cmd.Parameters.AddWithValue("@FromDate", accDate.StartDate);
					cmd.Parameters.AddWithValue("@ToDate", accDate.EndDate);
					sql += AddProjNoDeptNo(project, department, cmd);
					cmd.CommandText = sql;
					SqlDataReader reader;
					reader = cmd.ExecuteReader();

					if (reader.HasRows)
					{
						reader.Read();
						if (!reader.IsDBNull(0))
							result.Value += reader.GetDecimal(0);
						if (!reader.IsDBNull(1))
							result.LocalValue += reader.GetDecimal(1);
					}
					reader.Close();
					newDBSetting.Commit();
				}
				catch (System.Data.SqlClient.SqlException over)
				{
					DataError.HandleSqlException(over);
				}
				finally
				{
					newDBSetting.EndTransaction();
				}
				return result;
			}

			protected internal override string[] GetUserDefinedAccountTypesForIncome()
			{
				// Selects account types that are neither balance-sheet nor system types, in
				// AccGroup group 'GP' with normal balance 'C'. CalcIncome appends them to its
				// fixed list.
				DataTable dt = myDBSetting.GetDataTable("SELECT Distinct A.AccType FROM AccGroup A, AccType B WHERE A.AccType=B.AccType AND B.IsBSType='F' AND B.IsSystemType='F' AND A.NormalBalance='C' AND A.[Group]='GP'", false);
				string[] result = new string[dt.Rows.Count];
				for (int i = 0; i < dt.Rows.Count; i++)
					result[i] = dt.Rows[i][0].ToString();
				return result;
			}

			protected internal override string[] GetUserDefinedAccountTypesForCost()
			{
				// Selects the same kind of account types in group 'GP' but with normal balance
				// 'D', for CalcCost.
				DataTable dt = myDBSetting.GetDataTable("SELECT Distinct A.AccType FROM AccGroup A, AccType B WHERE A.AccType=B.AccType AND B.IsBSType='F' AND B.IsSystemType='F' AND A.NormalBalance='D' AND A.[Group]='GP'", false);
				string[] result = new string[dt.Rows.Count];
				for (int i = 0; i < dt.Rows.Count; i++)
					result[i] = dt.Rows[i][0].ToString();
				return result;
			}

			protected internal override string[] GetUserDefinedAccountTypesForExpenses()
			{
				// Selects non-balance-sheet, non-system types in group 'NP' whatever their normal
				// balance, for CalcExpenses.
				DataTable dt = myDBSetting.GetDataTable("SELECT Distinct A.AccType FROM AccGroup A, AccType B WHERE A.AccType=B.AccType AND B.IsBSType='F' AND B.IsSystemType='F' AND A.[Group]='NP'", false);
				string[] result = new string[dt.Rows.Count];
				for (int i = 0; i < dt.Rows.Count; i++)
					result[i] = dt.Rows[i][0].ToString();
				return result;
			}

            private decimal GetLiveStockBalanceHelper(CYDETOR.Data.DBSetting newDBSetting, CYDETOR.TelroNex.GL.Dimension project, CYDETOR.TelroNex.GL.Dimension department, DateTime date, string accNo, CYDETOR.TelroNex.GL.StockAccountType stkAccType, string sql)
            {
                SqlCommand cmd = newDBSetting.CreateCommand();
                if (stkAccType == StockAccountType.BalanceStock)
                    sql += "AND S.BalanceStock=@AccNo\n";
                else if (stkAccType == StockAccountType.CloseStock)
                    sql += "AND S.CloseStock=@AccNo\n";
                else
                    sql += "AND S.OpenStock=@AccNo\n";
                cmd.Parameters.AddWithValue("@DocDate", date);
                cmd.Parameters.AddWithValue("@AccNo", accNo);
                cmd.Parameters.AddWithValue("@DefaultAccNo", myDefaultBalanceStockAccNo);
                sql += AddProjNoDeptNo(project, department, cmd);
                cmd.CommandText = sql;

                return RoundCurrency(Convert.ToDecimal(cmd.ExecuteScalar()));
            }

            /// <summary>
            /// Calculate balance stock that has checked StockControl = true from all transaction :
            /// created the uncommitted stockdtl
            /// </summary>
            /// <param name="date">Working Date, we will process everthing that at or before the date</param>
            /// <returns>decimal balance stock</returns>
            protected override decimal GetLiveStockBalance(Dimension project, Dimension department, DateTime date, string accNo, StockAccountType stkAccType)
            {
                // All live queries share one transaction, committed once after the last one.
                DBSetting newDBSetting = myDBSetting.StartTransaction();

                try
                {
                    // Items under stock control with a nonzero costing method, mapped to a stock
                    // set through their item group's BalanceStockCode, contribute
                    // StockDTL.TotalCost for rows dated on or before date.
                    string sql = "SELECT SUM(A.TotalCost) FROM StockDTL A, Item B, ItemGroup G, StockSet S\n"
                    + "WHERE A.ItemCode=B.ItemCode AND B.ItemGroup=G.ItemGroup AND G.BalanceStockCode=S.BalanceStock AND A.DocDate<=@DocDate AND B.StockControl='T' AND B.CostingMethod<>0\n";
                    decimal balance = GetLiveStockBalanceHelper(newDBSetting, project, department, date, accNo, stkAccType, sql);

                    // Items with costing method 0 are valued at ItemUOM.Cost times StockDTL
                    // quantity for the row's UOM, a missing cost counting as 0.
                    sql = "SELECT SUM(ISNULL(C.Cost,0)*A.Qty) FROM StockDTL A, Item B, ItemUOM C, ItemGroup G, StockSet S\n"
                    + "WHERE A.ItemCode=B.ItemCode AND B.ItemGroup=G.ItemGroup AND A.ItemCode=C.ItemCode AND A.UOM=C.UOM AND G.BalanceStockCode=S.BalanceStock AND A.DocDate<=@DocDate AND B.StockControl='T' AND B.CostingMethod=0\n";
                    balance += GetLiveStockBalanceHelper(newDBSetting, project, department, date, accNo, stkAccType, sql);

                    // With a default account configured, items whose group has no
                    // BalanceStockCode, or that have no item group at all, are assigned to the
                    // stock set whose BalanceStock is the default. Four more queries cover both
                    // costing cases.
                    if (myDefaultBalanceStockAccNo.Length > 0)
                    {
                        sql = "SELECT SUM(A.TotalCost) FROM StockDTL A, Item B, ItemGroup G, StockSet S\n"
                        + "WHERE A.ItemCode=B.ItemCode AND B.ItemGroup=G.ItemGroup AND G.BalanceStockCode IS NULL AND S.BalanceStock=@DefaultAccNo AND A.DocDate<=@DocDate AND B.StockControl='T' AND B.CostingMethod<>0\n";
                        balance += GetLiveStockBalanceHelper(newDBSetting, project, department, date, accNo, stkAccType, sql);

                        sql = "SELECT SUM(A.TotalCost) FROM StockDTL A, Item B, StockSet S\n"
                        + "WHERE A.ItemCode=B.ItemCode AND B.ItemGroup IS NULL AND S.BalanceStock=@DefaultAccNo AND A.DocDate<=@DocDate AND B.StockControl='T' AND B.CostingMethod<>0\n";
                        balance += GetLiveStockBalanceHelper(newDBSetting, project, department, date, accNo, stkAccType, sql);

                        sql = "SELECT SUM(ISNULL(C.Cost,0)*A.Qty) FROM StockDTL A, Item B, ItemUOM C, ItemGroup G, StockSet S\n"
                        + "WHERE A.ItemCode=B.ItemCode AND B.ItemGroup=G.ItemGroup AND A.ItemCode=C.ItemCode AND A.UOM=C.UOM AND G.BalanceStockCode IS NULL AND S.BalanceStock=@DefaultAccNo AND A.DocDate<=@DocDate AND B.StockControl='T' AND B.CostingMethod=0\n";
                        balance += GetLiveStockBalanceHelper(newDBSetting, project, department, date, accNo, stkAccType, sql);

                        sql = "SELECT SUM(ISNULL(C.Cost,0)*A.Qty) FROM StockDTL A, Item B, ItemUOM C, StockSet S\n"
                        + "WHERE A.ItemCode=B.ItemCode AND B.ItemGroup IS NULL AND A.ItemCode=C.ItemCode AND A.UOM=C.UOM AND S.BalanceStock=@DefaultAccNo AND A.DocDate<=@DocDate AND B.StockControl='T' AND B.CostingMethod=0\n";
                        balance += GetLiveStockBalanceHelper(newDBSetting, project, department, date, accNo, stkAccType, sql);
                    }

                    newDBSetting.Commit();
                    return balance;
                }
                catch (SqlException ex)
                {
                    DataError.HandleSqlException(ex);
                    throw;
                }
                finally
                {
                    newDBSetting.EndTransaction();
                }
            }

            /// <summary>
            /// Calculate balance stock that has checked StockControl = true from all transaction :
            /// created the uncommitted stockdtl
            /// </summary>
            /// <param name="date">Working Date, we will process everthing that at or before the date</param>
            /// <returns></returns>
            private decimal GetLiveStockBalanceHelper2(CYDETOR.Data.DBSetting newDBSetting, CYDETOR.TelroNex.GL.Dimension project, CYDETOR.TelroNex.GL.Dimension department, DateTime date, string sql)
            {
                // Groups the sum by S.BalanceStock and rounds each group before totalling, so
                // rounding happens per balance-stock account. Groups of 10.005 and 20.005 at two
                // decimals give 10.01 plus 20.01, or 30.02, under AwayFromZero, and 10.00 plus
                // 20.00 under ToEven.
                SqlCommand cmd = newDBSetting.CreateCommand();
                cmd.Parameters.AddWithValue("@DocDate", date);
                cmd.Parameters.AddWithValue("@DefaultAccNo", myDefaultBalanceStockAccNo);
                sql += AddProjNoDeptNo(project, department, cmd);
                sql += "GROUP BY S.BalanceStock\n";
                cmd.CommandText = sql;

                DataTable dt = new DataTable();
                SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                adapter.Fill(dt);

                decimal total = 0;

                foreach (DataRow row in dt.Rows)
                {
                    // Column 1 is the summed cost; column 0 is the balance-stock account used only
                    // for grouping.
                    total += RoundCurrency(Convert.ToDecimal(row[1]));
                }
                return total;
            }

            protected override decimal GetLiveStockBalance(Dimension project, Dimension department, DateTime date)
            {
                DBSetting newDBSetting = myDBSetting.StartTransaction();

                try
                {
                    // Uses the same six-query structure as the single-account overload, but
                    // without an account filter. Each query passes through
                    // GetLiveStockBalanceHelper2.
                    string sql = "SELECT S.BalanceStock, SUM(A.TotalCost) FROM StockDTL A, Item B, ItemGroup G, StockSet S "
                    + "WHERE A.ItemCode=B.ItemCode AND B.ItemGroup=G.ItemGroup AND G.BalanceStockCode=S.BalanceStock AND A.DocDate<=@DocDate AND B.StockControl='T' AND B.CostingMethod<>0\n";
                    decimal balance = GetLiveStockBalanceHelper2(newDBSetting, project, department, date, sql);

                    sql = "SELECT S.BalanceStock, SUM(ISNULL(C.Cost,0)*A.Qty) FROM StockDTL A, Item B, ItemUOM C, ItemGroup G, StockSet S "
                    + "WHERE A.ItemCode=B.ItemCode AND B.ItemGroup=G.ItemGroup AND A.ItemCode=C.ItemCode AND A.UOM=C.UOM AND G.BalanceStockCode=S.BalanceStock AND A.DocDate<=@DocDate AND B.StockControl='T' AND B.CostingMethod=0\n";
                    balance += GetLiveStockBalanceHelper2(newDBSetting, project, department, date, sql);

                    if (myDefaultBalanceStockAccNo.Length > 0)
                    {
                        sql = "SELECT S.BalanceStock, SUM(A.TotalCost) FROM StockDTL A, Item B, ItemGroup G, StockSet S "
                        + "WHERE A.ItemCode=B.ItemCode AND B.ItemGroup=G.ItemGroup AND G.BalanceStockCode IS NULL AND S.BalanceStock=@DefaultAccNo AND A.DocDate<=@DocDate AND B.StockControl='T' AND B.CostingMethod<>0\n";
                        balance += GetLiveStockBalanceHelper2(newDBSetting, project, department, date, sql);

                        sql = "SELECT S.BalanceStock, SUM(A.TotalCost) FROM StockDTL A, Item B, StockSet S "
                        + "WHERE A.ItemCode=B.ItemCode AND B.ItemGroup IS NULL AND S.BalanceStock=@DefaultAccNo AND A.DocDate<=@DocDate AND B.StockControl='T' AND B.CostingMethod<>0\n";
                        balance += GetLiveStockBalanceHelper2(newDBSetting, project, department, date, sql);

                        sql = "SELECT S.BalanceStock, SUM(ISNULL(C.Cost,0)*A.Qty) FROM StockDTL A, Item B, ItemUOM C, ItemGroup G, StockSet S "
                        + "WHERE A.ItemCode=B.ItemCode AND B.ItemGroup=G.ItemGroup AND A.ItemCode=C.ItemCode AND A.UOM=C.UOM AND G.BalanceStockCode IS NULL AND S.BalanceStock=@DefaultAccNo AND A.DocDate<=@DocDate AND B.StockControl='T' AND B.CostingMethod=0\n";
                        balance += GetLiveStockBalanceHelper2(newDBSetting, project, department, date, sql);

                        sql = "SELECT S.BalanceStock, SUM(ISNULL(C.Cost,0)*A.Qty) FROM StockDTL A, Item B, ItemUOM C, StockSet S "
                        + "WHERE A.ItemCode=B.ItemCode AND B.ItemGroup IS NULL AND A.ItemCode=C.ItemCode AND A.UOM=C.UOM AND S.BalanceStock=@DefaultAccNo AND A.DocDate<=@DocDate AND B.StockControl='T' AND B.CostingMethod=0\n";
                        balance += GetLiveStockBalanceHelper2(newDBSetting, project, department, date, sql);
                    }

                    newDBSetting.Commit();
                    return balance;
                }
                catch (SqlException ex)
                {
                    DataError.HandleSqlException(ex);
                    throw;
                }
                finally
                {
                    newDBSetting.EndTransaction();
                }
            }

		}
        #endregion
        
		#region Method AccountBalanceCache
        /// <summary>
        /// Holds one AccNo-keyed table of summed DR, CR, HomeDR and HomeCR for a balance type, a
        /// date range and a project and department pair. The constructor runs the queries, and
        /// LookupCache returns the table only for an exact repeat of those inputs.
        /// </summary>
        private class AccountBalanceCache
        {
            private AccountBalance myAccountBalance;
            private AccountBalanceType myAccountBalanceType;
            private Dimension myProject;
            private Dimension myDepartment;
            private DateTime myStartDate;
            private DateTime myEndDate;
            private DataTable myBalanceTable;

            public DataTable BalanceTable
            {
                get { return myBalanceTable; }
            }

            public AccountBalanceCache(AccountBalance accBal, Dimension project, Dimension department, AccountBalanceType accBalType, DateTime startDate, DateTime endDate)
            {
                myAccountBalance = accBal;
                myAccountBalanceType = accBalType;
                myProject = project;
                myDepartment = department;

                myStartDate = startDate;
                myEndDate = endDate;

                // For profit and loss, the partial first and last months come from GLDTL and the
                // whole months between come from PBalance, merged by AddBalanceTable. This follows
                // the same split as GetDRCRBalance.
                if (accBalType == AccountBalanceType.ProfitAndLoss)
                {
                    if (startDate.Year == endDate.Year && startDate.Month == endDate.Month)
                    {
                        // A whole single month reads one PBalance period; any shorter span within
                        // the month reads GLDTL for those days.
                        if (startDate.Day == 1 && endDate.Day == DateTime.DaysInMonth(endDate.Year, endDate.Month))
                        {
                            Period pBalPeriod = new Period(startDate);
                            myBalanceTable = myAccountBalance.CalcAllPBalance(project, department, pBalPeriod.PeriodNo, pBalPeriod.PeriodNo);
                        }
                        else
                        {
                            AccountingDate transAccountingDate = new AccountingDate(startDate, endDate);
                            myBalanceTable = myAccountBalance.CalcAllBalanceFromGLDTL(project, department, transAccountingDate);
                        }
                    }
                    else
                    {
                        if (startDate.Day > 1)
                        {
                            //calc from GL for remainder of month
                            DateTime startOfMonth = new DateTime(startDate.Year, startDate.Month, 1).AddMonths(1);
                            // endOfMonth is the day before the first of the next month, the last
                            // day of startDate's month. startDate then moves past it so the
                            // PBalance step starts at a whole month.
                            DateTime endOfMonth = startOfMonth.AddDays(-1);
                            AccountingDate transAccountingDate = new AccountingDate(startDate, endOfMonth);
                            myBalanceTable = myAccountBalance.CalcAllBalanceFromGLDTL(project, department, transAccountingDate);
                            startDate = endOfMonth.AddDays(1);
                        }

                        //calc start of last month to query date
                        if (endDate.Day < DateTime.DaysInMonth(endDate.Year, endDate.Month))
                        {
                            DateTime startOfMonth = new DateTime(endDate.Year, endDate.Month, 1);
                            AccountingDate transAccountingDate = new AccountingDate(startOfMonth, endDate);
                            DataTable newTable = myAccountBalance.CalcAllBalanceFromGLDTL(project, department, transAccountingDate);
                            AddBalanceTable(newTable);
                            // endDate moves back to the last day of the previous month, so the
                            // PBalance step ends on a whole month.
                            endDate = startOfMonth.AddDays(-1);
                        }

                        Period startPeriod = new Period(startDate);
                        Period endPeriod = new Period(endDate);

                        // Skipped when the trimmed range holds no whole month, as with adjacent
                        // partial months.
                        if (startPeriod.PeriodNo <= endPeriod.PeriodNo)
                        {
                            DataTable newTable = myAccountBalance.CalcAllPBalance(project, department, startPeriod.PeriodNo, endPeriod.PeriodNo);
                            AddBalanceTable(newTable);
                        }
                    }
                }                
                else
                {
                    // For the balance sheet: OBalance at the nearest opening period (only when one
                    // exists), then PBalance from that period through endDate's accounting period,
                    // then GLDTL for the accounting date's day span when its StartDate is set.
                    AccountingDate transAccountingDate = new AccountingDate(endDate);
                    Period prd = new Period(endDate);
                    int openingPeriodNo = myAccountBalance.GetNearestOpeningBalancePeriodNo(prd.PeriodNo);
                    if (openingPeriodNo > 0)
                        myBalanceTable = myAccountBalance.CalcAllOpeningBalance(project, department, openingPeriodNo);
                    if (transAccountingDate.PeriodNo >= openingPeriodNo)
                    {
                        DataTable newTable = myAccountBalance.CalcAllPBalance(project, department, openingPeriodNo, transAccountingDate.PeriodNo);
                        AddBalanceTable(newTable);
                    }
                    if (transAccountingDate.StartDate != DateTime.MinValue)
                    {
                        DataTable newTable = myAccountBalance.CalcAllBalanceFromGLDTL(project, department, transAccountingDate);
                        AddBalanceTable(newTable);
                    }
                }
                // Sets a primary key on AccNo when no merge has set one, for example when only one
                // query ran. GetBalance and GetUpToDateBalance look rows up with Rows.Find.
                if (myBalanceTable.PrimaryKey.Length == 0)
                    myBalanceTable.PrimaryKey = new DataColumn[] { myBalanceTable.Columns["AccNo"] };
            }

            public DataTable LookupCache(Dimension project, Dimension department, AccountBalanceType accBalType, DateTime startDate, DateTime endDate)
            {
                // Requires an exact match on type, both dates, and both dimensions through IsSame.
                // A range differing by one day builds and stores a separate table.
                if (accBalType == myAccountBalanceType 
                    && startDate == myStartDate && endDate == myEndDate
                    && project.IsSame(myProject) && department.IsSame(myDepartment))
                    return myBalanceTable;
                return null;
            }

            /// <summary>
            /// The first table becomes the cache itself. Later tables are merged row by row on
            /// AccNo, adding new accounts and summing the four columns into existing rows. A GLDTL
            /// row for account X with SUM_DR 100 and a PBalance row for X with SUM_DR 250 merge
            /// into one row with SUM_DR 350.
            /// </summary>
            private void AddBalanceTable(DataTable t)
            {
                if (myBalanceTable == null)
                {
                    myBalanceTable = t;
                    return;
                }

                if (myBalanceTable.PrimaryKey.Length == 0)
                    myBalanceTable.PrimaryKey = new DataColumn[] { myBalanceTable.Columns["AccNo"] };

                foreach (DataRow r in t.Rows)
                {
                    // Rows.Find needs the AccNo primary key set just above.
                    DataRow row = myBalanceTable.Rows.Find(r["AccNo"]);
                    if (row == null)
                    {
                        row = myBalanceTable.NewRow();
                        row["AccNo"] = r["AccNo"];
                        myBalanceTable.Rows.Add(row);
                    }

                    row["SUM_DR"] = Convert.ToDecimal(row["SUM_DR"]) + Convert.ToDecimal(r["SUM_DR"]);
                    row["SUM_CR"] = Convert.ToDecimal(row["SUM_CR"]) + Convert.ToDecimal(r["SUM_CR"]);
                    row["SUM_HomeDR"] = Convert.ToDecimal(row["SUM_HomeDR"]) + Convert.ToDecimal(r["SUM_HomeDR"]);
                    row["SUM_HomeCR"] = Convert.ToDecimal(row["SUM_HomeCR"]) + Convert.ToDecimal(r["SUM_HomeCR"]);
                    row.EndEdit();
                }
            }
        }
        #endregion
    }
}
