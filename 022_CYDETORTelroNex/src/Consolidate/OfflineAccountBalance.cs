/*
 * Answers balance, movement, profit, income, cost, expense and debit/credit questions for one
 * account book, over a date range or up to a date, and can narrow them by project and department.
 * Public methods split a range into a partial first month and a partial last month, both read from
 * ledger detail, and the whole periods between them, read from period totals. Results are summed
 * over an account and its sub-accounts. Stock accounts are valued separately: from stored period
 * stock balances or from live stock transactions, and before the actual-data start period from
 * period totals at the period just before it. Per-account tables are cached in a list of
 * AccountBalanceCache entries, and one opening-balance table is kept for the latest project and
 * department pair; Create must run first, since it loads the profile settings every method relies
 * on, and the nested SQL Server subclass supplies every query.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using CYDETOR.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.GL;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Consolidate {
    /// <summary>
    /// Computes balances, profit, income, cost, expenses and debit/credit totals for one account
    /// book, from OBalance, PBalance, GLDTL and stock tables. Ranges covering whole months read
    /// period totals, and partial months read ledger detail. The data methods here are stubs that
    /// return zero or null. Instances come only from Create, which returns the SQL Server subclass.
    /// Convert in this file is CYDETOR.Data.Convert through the alias at the top, not
    /// System.Convert.
    /// </summary>
    public class OfflineAccountBalance : IAccountBalance
    {
        /// <summary>
        /// Holds AccountBalanceCache entries, which GetBalance and GetUpToDateBalance search in
        /// insertion order. A call whose balance type, dates and dimensions match no entry appends
        /// a new one, and no member of the class removes entries. The cached tables therefore live
        /// as long as this instance and reflect the database as it was when each entry was built.
        /// </summary>
        private ArrayList myCacheList;
        /// <summary>
        /// Built for the project and department of a GetOpeningBalance call, and reused only while
        /// later calls pass the same dimensions.
        /// </summary>
        private DataTable myOpeningBalanceTable;
        /// <summary>
        /// Together with myOpeningBalanceDepartment, records the dimensions myOpeningBalanceTable
        /// was built for. They are compared with IsSame rather than by reference, so an equal
        /// Dimension passed in a later call still reuses the table.
        /// </summary>
        private Dimension myOpeningBalanceProject;
        private Dimension myOpeningBalanceDepartment;

        /// <summary>
        /// Used here only through GetAllSubAccounts, GetAllSubProjects, GetAllSubDepts and the
        /// IsOpenStockAccount, IsCloseStockAccount and IsBalanceStockAccount tests. Create builds
        /// it from the same DBSetting and book key after reading the profile.
        /// </summary>
        protected GL myGL;
        /// <summary>
        /// Each query in the SQL subclass starts its own transaction from this setting, commits it
        /// on success and ends it in a finally block, so no connection state is kept between calls.
        /// </summary>
        protected DBSetting myDBSetting;
        protected Currency myCurrency;
        /// <summary>
        /// When true, stock amounts come from StockDTL transactions dated up to a given day instead
        /// of from StockPBalance for a stock period. The PBalance fallbacks for periods before
        /// myActualDataStartPeriodNo apply whichever way it is set.
        /// </summary>
        protected bool myUseLiveStockBalance;
        /// <summary>
        /// The true default never survives Create. Create sets it to false when the actual-data and
        /// fiscal-year start periods are equal, and otherwise takes it from the profile's
        /// OpeningBalanceInYTD column. When it is true, stock values for periods before
        /// myActualDataStartPeriodNo are read from PBalance at myActualDataStartPeriodNo - 1
        /// instead of from stock tables.
        /// </summary>
        protected bool myOpeningBalanceInYTD = true;
        /// <summary>
        /// Sub-accounts are expanded at lookup time in the balance methods, and when the SQL
        /// subclass builds its AccNo filter. A cached all-accounts table therefore serves either
        /// setting.
        /// </summary>
        protected bool myIncludeAllSubAccounts = true;
        /// <summary>
        /// This flag and myIncludeAllSubDepartments matter only in ByIndividual dimension filters,
        /// where each listed code is expanded through myGL before it goes into the query. Range
        /// filters ignore both flags.
        /// </summary>
        protected bool myIncludeAllSubProjects = true;
        protected bool myIncludeAllSubDepartments = true;
        /// <summary>
        /// Period number at which the fiscal year opens, read from ConsolidateProfile.
        /// GetOpeningBalance reads opening rows at exactly this period, and the SQL override of
        /// GetNearestOpeningBalancePeriodNo raises older opening periods to it.
        /// </summary>
        protected int myFiscalYearStartPeriodNo;
        /// <summary>
        /// First period from which stock tables supply stock values while opening balances are in
        /// YTD. The period just before it, myActualDataStartPeriodNo - 1, is where stock is valued
        /// from PBalance instead.
        /// </summary>
        protected int myActualDataStartPeriodNo;
        /// <summary>
        /// Number of decimal places used by RoundCurrency. It stays 0 when the book has no profile
        /// row, and live stock values are then rounded to whole units.
        /// </summary>
        private int myCurrencyDecimal;
        /// <summary>
        /// Chooses MidpointRounding.ToEven over AwayFromZero in RoundCurrency. It stays false,
        /// giving away-from-zero rounding, when no profile row exists.
        /// </summary>
        private bool myUseBankerRounding;
        /// <summary>
        /// Balance stock account that the live stock queries charge with stock of items whose group
        /// has no BalanceStockCode, or that have no group at all. When it is empty, those four
        /// extra queries are skipped.
        /// </summary>
        protected string myDefaultBalanceStockAccNo = "";
        protected long myAccountBookKey = 0;

        /// <summary>
        /// Safe to change between calls: cached balance tables hold every account and are expanded
        /// only when read, so the new setting applies to the next lookup.
        /// </summary>
        public bool IncludeAllSubAccounts
        {
            get { return myIncludeAllSubAccounts; }
            set { myIncludeAllSubAccounts = value; }
        }

        /// <summary>
        /// Read when a query's project filter is built. Cache lookups compare only balance type,
        /// dates and dimensions, so a table that is already cached keeps the project list it was
        /// built with.
        /// </summary>
        public bool IncludeAllSubProjects
        {
            get { return myIncludeAllSubProjects; }
            set { myIncludeAllSubProjects = value; }
        }

        /// <summary>
        /// Read when a query's department filter is built. Like the project flag, it is not part of
        /// the cache key.
        /// </summary>
        public bool IncludeAllSubDepartments
        {
            get { return myIncludeAllSubDepartments; }
            set { myIncludeAllSubDepartments = value; }
        }
        
        /// <summary>
        /// Switches stock amounts in GetBalance, GetUpToDateBalance, CalcProfit and CalcCost
        /// between live StockDTL totals and stored StockPBalance values. It has no effect on the
        /// cached ledger tables or on GetOpeningBalance.
        /// </summary>
        public bool UseLiveStockBalance
        {
            get { return myUseLiveStockBalance; }
            set { myUseLiveStockBalance = value; }
        }

        /// <summary>
        /// Only the cache list is created here. Every other field keeps its declared default until
        /// Create assigns it, so an instance built without Create has no DBSetting, no myGL and
        /// zero for both start periods.
        /// </summary>
        internal OfflineAccountBalance()
        {
            myCacheList = new ArrayList();
        }

        /// <summary>
        /// Any server type other than DBServerType.SQL throws ArgumentException before a query
        /// runs. The ConsolidateProfile row supplies the start periods, rounding settings and
        /// default stock account; without a row these keep 0, 0, 0 decimals, away-from-zero
        /// rounding and an empty string. The YTD flag is worked out last because it needs both
        /// start periods.
        /// </summary>
        public static OfflineAccountBalance Create(DBSetting dbSetting, long accountBookKey)
        {
            OfflineAccountBalance accBalance;
            if (dbSetting.ServerType == DBServerType.SQL)
            {
                accBalance = new OfflineAccountBalanceSQL();
            }
            else
            {
                throw new ArgumentException("Server type: " + dbSetting.ServerType + " not supported.");
            }
            accBalance.myDBSetting = dbSetting;
            accBalance.myAccountBookKey = accountBookKey;
            // dr is tested for null below, so a book without a profile row falls back to the field
            // defaults instead of failing here.
            DataRow dr = dbSetting.GetFirstDataRow("SELECT * FROM ConsolidateProfile WHERE AccountBookKey=?", new object[] { accountBookKey });
            if (dr != null)
            {
                accBalance.myFiscalYearStartPeriodNo = Convert.ToInt32(dr["FiscalYearStartPeriod"]);
                accBalance.myActualDataStartPeriodNo = Convert.ToInt32(dr["ActualDataStartPeriod"]);
                accBalance.myCurrencyDecimal = Convert.ToInt16(dr["CurrencyDecimal"]);
                accBalance.myUseBankerRounding = Convert.TextToBoolean(dr["UseBankerRounding"]);
                accBalance.myDefaultBalanceStockAccNo = dr["BalanceStockAccountNo"].ToString();
            }
            // Created after the profile is read, with the same setting and book key, so every
            // later account test uses this book's chart.
            accBalance.myGL = GL.Create(dbSetting, accountBookKey);
            // Example: fiscal start 13 with actual-data start 16 takes the flag from the profile.
            // Both at 13, or both left at 0 because no profile row exists, force the flag to
            // false, so every stock branch reads stock tables and none takes a PBalance fallback.
            if (accBalance.myActualDataStartPeriodNo != accBalance.myFiscalYearStartPeriodNo)
            {
                if (dr != null)
                {
                    accBalance.myOpeningBalanceInYTD = Convert.TextToBoolean(dr["OpeningBalanceInYTD"]);
                }
            }
            else
            {
                accBalance.myOpeningBalanceInYTD = false;
            }
            return accBalance;
        }

        /// <summary>
        /// Example with 2 places: 2.345 becomes 2.34 with banker's rounding (ToEven) and 2.35 with
        /// AwayFromZero, while 2.355 becomes 2.36 either way. Only the live stock queries call it,
        /// so ledger sums come back unrounded.
        /// </summary>
        protected decimal RoundCurrency(decimal number)
        {
            return decimal.Round(number, myCurrencyDecimal, myUseBankerRounding ? MidpointRounding.ToEven : MidpointRounding.AwayFromZero);
        }
        
        /// <summary>
        /// The SQL subclass overrides this. A result of 0 means no opening period was found, and
        /// GetUpToDateBalance(Period), CalcProfit and the up-to-date cache then skip OBalance and
        /// sum PBalance from period 0.
        /// </summary>
        protected internal virtual int GetNearestOpeningBalancePeriodNo(int periodNo)
        {
            return 0;
        }

        /// <summary>
        /// Converts the date to its accounting period through AccountingDate and then calls the
        /// virtual overload, so the SQL override applies here as well.
        /// </summary>
        public int GetNearestOpeningBalancePeriodNo(DateTime date)
        {
            AccountingDate accDate = new AccountingDate(date);
            return this.GetNearestOpeningBalancePeriodNo(accDate.PeriodNo);
        }

        /// <summary>
        /// Passes fresh Dimension objects for project and department. Their Type decides which
        /// filters AddProjNoDeptNo appends, and a type other than ByRange or ByIndividual adds
        /// none.
        /// </summary>
        public Money GetUpToDateBalance(string accNo, DateTime upToDate)
        {
            return this.GetUpToDateBalance(accNo, new Dimension(), new Dimension(), upToDate);
        }

        /// <summary>
        /// Same range rules as the dimensioned overload, with new Dimension objects for project and
        /// department.
        /// </summary>
        public Money GetBalance(string accNo, DateTime startDate, DateTime endDate)
        {
            return this.GetBalance(accNo, new Dimension(), new Dimension(), startDate, endDate);
        }

        /// <summary>
        /// Returns the movement of accNo and its sub-accounts from startDate to endDate, both
        /// inclusive. Ordinary accounts read debit minus credit from the cached per-account table.
        /// Open stock accounts add the stock value at the start and close stock accounts subtract
        /// the value at the end. Balance stock accounts add the end value and subtract the start
        /// value. Before the actual-data start, each of these reads PBalance at the period just
        /// before it.
        /// </summary>
        public Money GetBalance(string accNo, Dimension project, Dimension department, DateTime startDate, DateTime endDate)
        {
            // An inverted range returns zero at once, so no cache entry is created and no query
            // runs.
            if (startDate > endDate)
            {
                return new Money(0m, 0m);
            }

            DataTable balanceTable = null;
            // The first entry whose LookupCache matches the type, both dates and both dimensions
            // supplies the table. A range that lies inside a cached one does not count as a match.
            foreach (AccountBalanceCache cache in myCacheList)
            {
                balanceTable = cache.LookupCache(project, department, AccountBalanceType.Balance, startDate, endDate);
                if (balanceTable != null) break;
            }

            if (balanceTable == null)
            {
                // The AccountBalanceCache constructor runs all its queries immediately. The entry
                // is kept in the list, so repeating the same call reads the same table without
                // querying again.
                AccountBalanceCache cache = new AccountBalanceCache(this, project, department, AccountBalanceType.Balance, startDate, endDate);
                myCacheList.Add(cache);
                balanceTable = cache.BalanceTable;
            }

            // The list is built here, against a table that holds every account, so the cached
            // table is valid whatever IncludeAllSubAccounts is set to.
            ArrayList accNoList;
            if (myIncludeAllSubAccounts)
            {
                accNoList = myGL.GetAllSubAccounts(accNo);
            }
            else
            {
                accNoList = new ArrayList();
                accNoList.Add(accNo);
            }

            Money amount = new Money(0m, 0m);
            // Stock periods can differ from the accounting periods of the dates. Example: a start
            // on day 20 of period P gives stock period P+1, and a start on the last day of P gives
            // P. These two numbers decide which stock snapshot stands for each end of the range.
            int stockFromPeriodNo = this.GetStockFromPeriodNo(startDate);
            int stockToPeriodNo = this.GetStockToPeriodNo(endDate);
            foreach (string subAccNo in accNoList)
            {
                // The parameter is overwritten with each sub-account, so every call below in this
                // loop works on the current sub-account.
                accNo = subAccNo;
                // Looked up for every account, but used only in the final branch; stock accounts
                // never read the cached ledger row.
                DataRow dr = balanceTable.Rows.Find(accNo);
                // Open stock: when the stock tables apply, the value at the start is added.
                // Example with fiscal start 13, actual start 16 and YTD on: a stock from-period of
                // 16 or later uses stock tables. From-period 15 reads the PBalance of the linked
                // balance stock accounts. From-period 12 to 14 with the range reaching period 15
                // reads the account's own PBalance at 15. Anything earlier adds nothing.
                if (myGL.IsOpenStockAccount(accNo))
                {
                    // Stock tables give the value when opening balances are not in YTD, or when
                    // the start stock period is already at or past the actual-data start.
                    if ((!myOpeningBalanceInYTD) || (stockFromPeriodNo >= myActualDataStartPeriodNo))
                    {
                        if (myUseLiveStockBalance)
                        {
                            // The live value is taken at the day before startDate, so stock
                            // movements dated on startDate belong inside the range. The single
                            // decimal fills both parts of the Money.
                            decimal liveStockBalance = GetLiveStockBalance(project, department, startDate.AddDays(-1), accNo, StockAccountType.OpenStock);
                            amount += new Money(liveStockBalance, liveStockBalance);
                        }
                        else
                        {
                            // Stored stock for stockFromPeriodNo, summed over the stock sets whose
                            // OpenStock column is this account.
                            amount += this.InternalCalcStockBalance(project, department, stockFromPeriodNo, accNo, StockAccountType.OpenStock);
                        }
                    }
                    else if (stockFromPeriodNo >= (myActualDataStartPeriodNo - 1))
                    {
                        // Reached only when stockFromPeriodNo equals myActualDataStartPeriodNo -
                        // 1, because the first test already failed for anything at or above the
                        // start. It sums PBalance at that period for the balance stock accounts
                        // paired with this open stock account in StockSet.
                        amount += this.CalcStockBalanceFromPBalanceForOpenStockAccount(project, department, (myActualDataStartPeriodNo - 1), (myActualDataStartPeriodNo - 1), accNo);
                    }
                    else if (stockFromPeriodNo >= (myFiscalYearStartPeriodNo - 1) && stockToPeriodNo >= (myActualDataStartPeriodNo - 1))
                    {
                        // The account's own PBalance at actual start - 1 is added, and only it:
                        // there are no sub-accounts here, since the query matches the exact AccNo.
                        amount += this.CalcSingleAccountBalanceFromPBalance(project, department, (myActualDataStartPeriodNo - 1), (myActualDataStartPeriodNo - 1), accNo);
                    }
                }
                else if (myGL.IsCloseStockAccount(accNo))
                {
                    // Close stock: the value at the end stock period is subtracted. Before the
                    // actual-data start, only an end stock period exactly one below the start has
                    // an effect, and there the account's own PBalance at that period is added.
                    if (!myOpeningBalanceInYTD || (stockToPeriodNo >= myActualDataStartPeriodNo))
                    {
                        if (myUseLiveStockBalance)
                        {
                            // Live close stock is valued at endDate itself, so movements on the
                            // last day of the range are included.
                            decimal liveStockBalance = GetLiveStockBalance(project, department, endDate, accNo, StockAccountType.CloseStock);
                            amount -= new Money(liveStockBalance, liveStockBalance);
                        }
                        else
                        {
                            amount -= this.InternalCalcStockBalance(project, department, stockToPeriodNo, accNo, StockAccountType.CloseStock);
                        }
                    }
                    else if (stockToPeriodNo == (myActualDataStartPeriodNo - 1))
                    {
                        amount += this.CalcSingleAccountBalanceFromPBalance(project, department, (myActualDataStartPeriodNo - 1), (myActualDataStartPeriodNo - 1), accNo);
                    }
                }
                else if (myGL.IsBalanceStockAccount(accNo))
                {
                    // Balance stock movement is the end value minus the start value. Each side
                    // chooses on its own between stock tables and, at exactly actual start - 1,
                    // the account's PBalance; a side earlier than that adds nothing. Example with
                    // actual start 16 and YTD on: stock from-period 15 and to-period 17 give the
                    // live value at endDate minus PBalance at 15.
                    if (myUseLiveStockBalance)
                    {
                        if (!myOpeningBalanceInYTD || (stockToPeriodNo >= myActualDataStartPeriodNo))
                        {
                            decimal liveStockBalance = GetLiveStockBalance(project, department, endDate, accNo, StockAccountType.BalanceStock);
                            amount += new Money(liveStockBalance, liveStockBalance);
                        }
                        else if (stockToPeriodNo == (myActualDataStartPeriodNo - 1))
                        {
                            amount += this.CalcSingleAccountBalanceFromPBalance(project, department, (myActualDataStartPeriodNo - 1), (myActualDataStartPeriodNo - 1), accNo);
                        }

                        // Start side of the live balance stock figure: valued at the day before
                        // startDate and subtracted, so the result is only the movement inside the
                        // range.
                        if (!myOpeningBalanceInYTD || (stockFromPeriodNo >= myActualDataStartPeriodNo))
                        {
                            decimal liveStockBalance = GetLiveStockBalance(project, department, startDate.AddDays(-1), accNo, StockAccountType.BalanceStock);
                            amount -= new Money(liveStockBalance, liveStockBalance);
                        }
                        else if (stockFromPeriodNo == (myActualDataStartPeriodNo - 1))
                        {
                            amount -= this.CalcSingleAccountBalanceFromPBalance(project, department, (myActualDataStartPeriodNo - 1), (myActualDataStartPeriodNo - 1), accNo);
                        }
                    }
                    else
                    {
                        // Same two-sided rule as the live branch, using the stored StockPBalance
                        // at stockToPeriodNo and at stockFromPeriodNo.
                        if (!myOpeningBalanceInYTD || (stockToPeriodNo >= myActualDataStartPeriodNo))
                        {
                            amount += this.InternalCalcStockBalance(project, department, stockToPeriodNo, accNo, StockAccountType.BalanceStock);
                        }
                        else if (stockToPeriodNo == (myActualDataStartPeriodNo - 1))
                        {
                            amount += this.CalcSingleAccountBalanceFromPBalance(project, department, (myActualDataStartPeriodNo - 1), (myActualDataStartPeriodNo - 1), accNo);
                        }

                        if (!myOpeningBalanceInYTD || (stockFromPeriodNo >= myActualDataStartPeriodNo))
                        {
                            amount -= this.InternalCalcStockBalance(project, department, stockFromPeriodNo, accNo, StockAccountType.BalanceStock);
                        }
                        else if (stockFromPeriodNo == (myActualDataStartPeriodNo - 1))
                        {
                            amount -= this.CalcSingleAccountBalanceFromPBalance(project, department, (myActualDataStartPeriodNo - 1), (myActualDataStartPeriodNo - 1), accNo);
                        }
                    }
                }
                else if (dr != null)
                {
                    // Debit minus credit, computed separately for the plain columns and the Home
                    // columns, then added into the running total.
                    decimal localAmount = Convert.ToDecimal(dr["SUM_DR"]) - Convert.ToDecimal(dr["SUM_CR"]);
                    decimal localHomeAmount = Convert.ToDecimal(dr["SUM_HomeDR"]) - Convert.ToDecimal(dr["SUM_HomeCR"]);
                    amount += new Money(localAmount, localHomeAmount);
                }
            }
            return amount;
        }

        /// <summary>
        /// Returns the balance of accNo and its sub-accounts as at upToDate. The cached
        /// UpToDateBalance table combines the nearest opening balance, PBalance from that opening
        /// period onward, and any ledger slice needed for the part of the last period. Balance
        /// stock accounts take a stock value instead when opening balances are not in YTD or the
        /// stock period has reached the actual-data start.
        /// </summary>
        public Money GetUpToDateBalance(string accNo, Dimension project, Dimension department, DateTime upToDate)
        {
            DataTable balanceTable = null;
            foreach (AccountBalanceCache cache in myCacheList)
            {
                // Both dates are upToDate, so the cache entry is keyed by that single date and is
                // separate from any Balance-type entry.
                balanceTable = cache.LookupCache(project, department, AccountBalanceType.UpToDateBalance, upToDate, upToDate);
                if (balanceTable != null) break;
            }

            if (balanceTable == null)
            {
                AccountBalanceCache cache = new AccountBalanceCache(this, project, department, AccountBalanceType.UpToDateBalance, upToDate, upToDate);
                myCacheList.Add(cache);
                balanceTable = cache.BalanceTable;
            }

            ArrayList accNoList;
            if (myIncludeAllSubAccounts)
            {
                accNoList = myGL.GetAllSubAccounts(accNo);
            }
            else
            {
                accNoList = new ArrayList();
                accNoList.Add(accNo);
            }

            Money amount = new Money(0m, 0m);
            // Only the end side matters for a closing figure. Example: upToDate on day 20 of
            // period P, not the month's last day, values stock at stock period P+1.
            int toPeriodNo = this.GetStockToPeriodNo(upToDate);
            foreach (string subAccNo in accNoList)
            {
                accNo = subAccNo;
                // Tested for every account, but only balance stock accounts act on the result.
                // When the test fails, a balance stock account falls through to its ledger row
                // like any other account.
                if (!myOpeningBalanceInYTD || (toPeriodNo >= myActualDataStartPeriodNo))
                {
                    if (myGL.IsBalanceStockAccount(accNo))
                    {
                        if (myUseLiveStockBalance)
                        {
                            decimal liveStockBalance = GetLiveStockBalance(project, department, upToDate, accNo, StockAccountType.BalanceStock);
                            amount += new Money(liveStockBalance, liveStockBalance);
                        }
                        else
                        {
                            amount += this.InternalCalcStockBalance(project, department, toPeriodNo, accNo, StockAccountType.BalanceStock);
                        }
                        // continue skips the ledger row, so a balance stock account is never
                        // counted from both the stock tables and the ledger.
                        continue;
                    }
                }

                DataRow dr = balanceTable.Rows.Find(accNo);
                if (dr != null)
                {
                    decimal localAmount = Convert.ToDecimal(dr["SUM_DR"]) - Convert.ToDecimal(dr["SUM_CR"]);
                    decimal localHomeAmount = Convert.ToDecimal(dr["SUM_HomeDR"]) - Convert.ToDecimal(dr["SUM_HomeCR"]);
                    amount += new Money(localAmount, localHomeAmount);
                }
            }
            return amount;
        }

        public Money GetOpeningBalance(string accNo)
        {
            return this.GetOpeningBalance(accNo, new Dimension(), new Dimension());
        }

        /// <summary>
        /// Opening balance at myFiscalYearStartPeriodNo, not at the nearest opening period, for
        /// accNo and its sub-accounts. Balance stock accounts come from stored stock values, and
        /// every other account comes from OBalance rows.
        /// </summary>
        public Money GetOpeningBalance(string accNo, Dimension project, Dimension department)
        {
            // Only one table is kept at a time. A call with a different project or department
            // rebuilds it and drops the previous pair, so calls that alternate between two
            // dimension pairs query the database every time.
            if (myOpeningBalanceTable == null || !project.IsSame(myOpeningBalanceProject) || !department.IsSame(myOpeningBalanceDepartment))
            {
                myOpeningBalanceTable = this.CalcAllOpeningBalance(project, department, myFiscalYearStartPeriodNo);
                myOpeningBalanceProject = project;
                myOpeningBalanceDepartment = department;
                // The adapter fills the table without a key, and Rows.Find below needs one on
                // AccNo.
                myOpeningBalanceTable.PrimaryKey = new DataColumn[] { myOpeningBalanceTable.Columns["AccNo"] };
            }

            ArrayList accNoList;
            if (myIncludeAllSubAccounts)
            {
                accNoList = myGL.GetAllSubAccounts(accNo);
            }
            else
            {
                accNoList = new ArrayList();
                accNoList.Add(accNo);
            }

            Money amount = new Money(0m, 0m);
            foreach (string subAccNo in accNoList)
            {
                accNo = subAccNo;
                // Balance stock accounts use the StockPBalance value at the fiscal start period
                // instead of an OBalance row. Other accounts that are missing from the table add
                // nothing.
                if (myGL.IsBalanceStockAccount(accNo))
                {
                    amount += this.InternalCalcStockBalance(project, department, myFiscalYearStartPeriodNo, accNo, StockAccountType.BalanceStock);
                }
                else
                {
                    DataRow dr = myOpeningBalanceTable.Rows.Find(accNo);
                    if (dr != null)
                    {
                        decimal localAmount = Convert.ToDecimal(dr["SUM_DR"]) - Convert.ToDecimal(dr["SUM_CR"]);
                        decimal localHomeAmount = Convert.ToDecimal(dr["SUM_HomeDR"]) - Convert.ToDecimal(dr["SUM_HomeCR"]);
                        amount += new Money(localAmount, localHomeAmount);
                    }
                }
            }
            return amount;
        }

        /// <summary>
        /// Computed per account with direct queries and no cache: OBalance at the nearest opening
        /// period plus PBalance from that same period through period.PeriodNo, both ends inclusive.
        /// Example: opening period 13 and requested period 17 add OBalance at 13 to PBalance for
        /// periods 13 to 17. No stock adjustment is made.
        /// </summary>
        public Money GetUpToDateBalance(string accNo, Dimension project, Dimension department, Period period)
        {
            int openingPeriodNo = GetNearestOpeningBalancePeriodNo(period.PeriodNo);
            Money amount = new Money();

            // 0 means no opening period exists, so OBalance is not read, and the PBalance sum
            // below starts at period 0.
            if (openingPeriodNo > 0)
            {
                amount = this.GetOpenBalance(accNo, project, department, openingPeriodNo);
            }

            // Skips the PBalance query when the opening period lies after the requested period.
            if (period.PeriodNo >= openingPeriodNo)
            {
                Money pBalance = this.CalcPBalance(accNo, project, department, openingPeriodNo, period.PeriodNo);
                amount = amount + pBalance;
            }
            return amount;
        }

        /// <summary>
        /// The SQL override sums OBalance at openingPeriodNo for the account filter and returns
        /// debit minus credit.
        /// </summary>
        protected virtual Money GetOpenBalance(string accNo, Dimension project, Dimension department, int openingPeriodNo)
        {
            return new Money();
        }

        /// <summary>
        /// The SQL override sums PBalance over the inclusive period range for the account filter.
        /// </summary>
        protected virtual Money CalcPBalance(string accNo, Dimension project, Dimension department, int fromPeriodNo, int toPeriodNo)
        {
            return new Money();
        }

        /// <summary>
        /// The SQL override sums GLDTL between the AccountingDate's StartDate and EndDate for the
        /// account filter.
        /// </summary>
        protected virtual Money CalcBalanceFromGLDTL(string accNo, Dimension project, Dimension department, AccountingDate accDate)
        {
            return new Money();
        }

        /// <summary>
        /// Maps a range start to the stock period that holds its opening stock. The last day of a
        /// month steps back one period and any day after 15 steps forward one, so on a month's last
        /// day the two steps cancel. Examples for a date in period P: days 1 to 15 give P, day 16
        /// up to the day before month end gives P+1, and the last day gives P.
        /// </summary>
        private int GetStockFromPeriodNo(DateTime startDate)
        {
            AccountingDate accDate = new AccountingDate(startDate);
            int fromPeriodNo = accDate.PeriodNo;
            // 3/2/2007  Stock count fix
            if (startDate.AddDays(1).Day == 1)
            {
                fromPeriodNo = fromPeriodNo - 1;
            }
            // If using Discrete Closing, stock count belong to the next month if date day is after 15
            if ((startDate.Day > 15))
            {
                fromPeriodNo++;
            }
            return fromPeriodNo;
        }

        /// <summary>
        /// Maps a range end to the stock period that holds its closing stock. Examples for a date
        /// in period P: days 1 to 15 give P, day 20 of a 31-day month gives P+1, and the last day
        /// of any month gives P. Together with GetStockFromPeriodNo, a whole-month range starts and
        /// ends at the same period's stock.
        /// </summary>
        private int GetStockToPeriodNo(DateTime endDate)
        {
            AccountingDate accDate = new AccountingDate(endDate);
            int toPeriodNo = accDate.PeriodNo;
            // 3/2/2007  Stock count fix
            // If using Discrete Closing, stock count belong to the next month if date day is after 15
            if ((endDate.AddDays(1).Day != 1) && endDate.Day > 15)
            {
                toPeriodNo++;
            }
            return toPeriodNo;
        }

        /// <summary>
        /// Overrides must return a table with an AccNo column plus SUM_DR, SUM_CR, SUM_HomeDR and
        /// SUM_HomeCR. Callers key the table on AccNo and read those four columns by name.
        /// </summary>
        protected internal virtual DataTable CalcAllOpeningBalance(Dimension project, Dimension department, int openingPeriodNo)
        {
            return null;
        }

        /// <summary>
        /// Same column layout as CalcAllOpeningBalance, summed over an inclusive period range.
        /// </summary>
        protected internal virtual DataTable CalcAllPBalance(Dimension project, Dimension department, int fromPeriodNo, int toPeriodNo)
        {
            return null;
        }

        /// <summary>
        /// CalcProfit, CalcCost and their range overloads call this with the single period
        /// myActualDataStartPeriodNo - 1, to value stock at that period from PBalance.
        /// </summary>
        protected internal virtual Money CalcStockBalanceFromPBalance(Dimension project, Dimension department, int fromPeriodNo, int toPeriodNo)
        {
            return new Money();
        }

        /// <summary>
        /// GetBalance uses this for an open stock account whose start stock period is exactly
        /// myActualDataStartPeriodNo - 1.
        /// </summary>
        protected internal virtual Money CalcStockBalanceFromPBalanceForOpenStockAccount(Dimension project, Dimension department, int fromPeriodNo, int toPeriodNo, string accNo)
        {
            return new Money();
        }

        /// <summary>
        /// GetBalance uses this at myActualDataStartPeriodNo - 1 for one stock account, with no
        /// sub-account expansion.
        /// </summary>
        protected internal virtual Money CalcSingleAccountBalanceFromPBalance(Dimension project, Dimension department, int fromPeriodNo, int toPeriodNo, string accNo)
        {
            return new Money();
        }

        /// <summary>
        /// Same column layout as CalcAllOpeningBalance, summed over the AccountingDate's StartDate
        /// to EndDate.
        /// </summary>
        protected internal virtual DataTable CalcAllBalanceFromGLDTL(Dimension project, Dimension department, AccountingDate accDate)
        {
            return null;
        }

        /// <summary>
        /// Non-virtual entry point; the SQL subclass supplies the query through
        /// InternalCalcProfitFromPBalance.
        /// </summary>
        protected internal Money CalcProfitFromPBalance(Dimension project, Dimension department, int fromPeriodNo, int toPeriodNo)
        {
            return this.InternalCalcProfitFromPBalance(project, department, fromPeriodNo, toPeriodNo);
        }

        /// <summary>
        /// The result is credits minus debits, so income raises it and expenses lower it.
        /// </summary>
        protected internal virtual Money InternalCalcProfitFromPBalance(Dimension project, Dimension department, int fromPeriodNo, int toPeriodNo)
        {
            return new Money();
        }

        /// <summary>
        /// Credits minus debits from ledger detail over the AccountingDate's StartDate to EndDate.
        /// </summary>
        protected internal virtual Money CalcProfitFromGLDTL(Dimension project, Dimension department, AccountingDate accDate)
        {
            return new Money();
        }

        /// <summary>
        /// Profit from the nearest opening period up to endDate. It is the PBalance profit, less
        /// opening stock, plus closing stock, plus a ledger slice when the AccountingDate built
        /// from endDate asks for one. It returns zero when the day after endDate starts a period
        /// that holds an opening balance.
        /// </summary>
        public Money CalcProfit(Dimension project, Dimension department, DateTime endDate)
        {
            Money amount = new Money();
            // Example: endDate is the last day of period P and OBalance has rows at P+1. The day
            // after falls in P+1, P+1 is its own nearest opening period, and zero is returned.
            int nextPeriodNo = new Period(endDate.AddDays(1)).PeriodNo;
            int nextOpeningPeriodNo = GetNearestOpeningBalancePeriodNo(nextPeriodNo);
            if (nextPeriodNo == nextOpeningPeriodNo) // It is Closing Date
            {
                return amount;
            }

            AccountingDate accDate = new AccountingDate(endDate);
            int openingPeriodNo = GetNearestOpeningBalancePeriodNo(accDate.PeriodNo);
            // Period totals run from the nearest opening period through the end date's period.
            // Opening stock is then removed and closing stock is added.
            if (accDate.PeriodNo >= openingPeriodNo)
            {
                amount += CalcProfitFromPBalance(project, department, openingPeriodNo, accDate.PeriodNo);
                // With opening in YTD and the end at or past actual start - 1, opening stock is
                // the PBalance, at actual start - 1, of accounts with SpecialAccType 'SBS'.
                // Otherwise it is the stored stock of the period before the opening period, and
                // nothing when no opening period exists.
                if (this.myOpeningBalanceInYTD && (accDate.PeriodNo >= (myActualDataStartPeriodNo - 1)))
                {
                    amount -= this.CalcStockBalanceFromPBalance(project, department, (myActualDataStartPeriodNo - 1), (myActualDataStartPeriodNo - 1));
                }
                else if (openingPeriodNo > 0)
                {
                    amount -= this.InternalCalcStockBalance(project, department, (openingPeriodNo - 1));
                }
                // Closing stock is added once the end period reaches the actual-data start, or
                // always when opening balances are not in YTD.
                if (!this.myOpeningBalanceInYTD || (accDate.PeriodNo >= myActualDataStartPeriodNo))
                {
                    // Live closing stock is valued at endDate, summed over all balance stock
                    // accounts.
                    if (myUseLiveStockBalance)
                    {
                        decimal liveStockBalance = GetLiveStockBalance(project, department, endDate);
                        amount += new Money(liveStockBalance, liveStockBalance);
                    }
                    else
                    {
                        amount += this.InternalCalcStockBalance(project, department, accDate.PeriodNo);
                    }
                }
                else if (accDate.PeriodNo >= (myActualDataStartPeriodNo - 1))
                {
                    amount += this.CalcStockBalanceFromPBalance(project, department, (myActualDataStartPeriodNo - 1), (myActualDataStartPeriodNo - 1));
                }
            }
            // When the AccountingDate from endDate has a StartDate other than DateTime.MinValue,
            // the ledger profit between its StartDate and EndDate is added on top of the period
            // totals.
            if (accDate.StartDate != DateTime.MinValue) // period in milddle
            {
                amount += CalcProfitFromGLDTL(project, department, accDate);
            }
            return amount;
        }

        /// <summary>
        /// Profit over an arbitrary range. Whole months come from PBalance and partial months from
        /// GLDTL, then opening stock is subtracted and closing stock added. Example: a start on day
        /// 10 of period 4 and an end on day 20 of period 6 read the ledger for the rest of period
        /// 4, the ledger for days 1 to 20 of period 6, and PBalance for period 5.
        /// </summary>
        public Money CalcProfit(Dimension project, Dimension department, DateTime startDate, DateTime endDate)
        {
            Money amount;
            // Find last day of tend date's month
            DateTime endMonthDay = new DateTime(endDate.Year, endDate.Month, 1);
            endMonthDay = endMonthDay.AddMonths(1);
            DateTime endMonthLastDay = endMonthDay.AddDays(-1);

            // Inside one month there is a single read: PBalance when the range covers the whole
            // month, otherwise a ledger slice from startDate to endDate.
            if (startDate.Year == endDate.Year && (startDate.Month == endDate.Month))
            {
                if (startDate.Day == 1 && endDate.Day == endMonthLastDay.Day)
                {
                    Period p = new Period(startDate);
                    amount = CalcProfitFromPBalance(project, department, p.PeriodNo, p.PeriodNo);
                }
                else
                {
                    AccountingDate accDate = new AccountingDate(startDate, endDate);
                    amount = CalcProfitFromGLDTL(project, department, accDate);
                }
            }
            else
            {
                // Find last day of start date's month
                endMonthDay = new DateTime(startDate.Year, startDate.Month, 1);
                endMonthDay = endMonthDay.AddMonths(1);
                DateTime startMonthLastDay = endMonthDay.AddDays(-1);

                // Across months, a first month that starts on day 1 is read whole from PBalance,
                // since the range continues past its end.
                if (startDate.Day == 1)
                {
                    Period p = new Period(startDate);
                    amount = CalcProfitFromPBalance(project, department, p.PeriodNo, p.PeriodNo);
                }
                else
                {
                    AccountingDate accDate = new AccountingDate(startDate, startMonthLastDay);
                    amount = CalcProfitFromGLDTL(project, department, accDate);
                }
                // Find first day of end date's month
                DateTime endMonthFirstDay = new DateTime(endDate.Year, endDate.Month, 1);
                // The last month is read whole only when endDate is its last day, as computed from
                // endDate at the top.
                if (endDate.Day == endMonthLastDay.Day)
                {
                    Period p = new Period(endDate);
                    amount += CalcProfitFromPBalance(project, department, p.PeriodNo, p.PeriodNo);
                }
                else
                {
                    AccountingDate accDate = new AccountingDate(endMonthFirstDay, endDate);
                    amount += CalcProfitFromGLDTL(project, department, accDate);
                }

                // These are the periods strictly between the first and last months. For adjacent
                // months from exceeds to, and nothing more is added.
                Period fromPeriod = new Period(new Period(startDate).PeriodNo + 1);
                Period toPeriod = new Period(new Period(endDate).PeriodNo - 1);

                if (fromPeriod.PeriodNo <= toPeriod.PeriodNo)
                {
                    amount += CalcProfitFromPBalance(project, department, fromPeriod.PeriodNo, toPeriod.PeriodNo);
                }
            }

            // Stock adjustment uses the same YTD rules as GetBalance, applied to the totals of all
            // stock sets instead of one account.
            int stockFromPeriodNo = this.GetStockFromPeriodNo(startDate);
            int stockToPeriodNo = this.GetStockToPeriodNo(endDate);
            // In both branches the start side falls back to PBalance at actual start - 1 only when
            // the start stock period is at least fiscal start - 1 and the end reaches actual start
            // - 1. The end side falls back only when it equals actual start - 1 exactly.
            if (myUseLiveStockBalance)
            {
                if (!myOpeningBalanceInYTD || (stockFromPeriodNo >= myActualDataStartPeriodNo))
                {
                    // Live opening stock is taken at the day before startDate, so movements dated
                    // on startDate belong to the range.
                    decimal liveStockBalance = GetLiveStockBalance(project, department, startDate.AddDays(-1));
                    amount -= new Money(liveStockBalance, liveStockBalance);
                }
                else if (stockFromPeriodNo >= (myFiscalYearStartPeriodNo - 1) && stockToPeriodNo >= (myActualDataStartPeriodNo - 1))
                {
                    amount -= CalcStockBalanceFromPBalance(project, department, (myActualDataStartPeriodNo - 1), (myActualDataStartPeriodNo - 1));
                }

                if (!myOpeningBalanceInYTD || (stockToPeriodNo >= myActualDataStartPeriodNo))
                {
                    decimal liveStockBalance = GetLiveStockBalance(project, department, endDate);
                    amount += new Money(liveStockBalance, liveStockBalance);
                }
                else if (stockToPeriodNo == (myActualDataStartPeriodNo - 1))
                {
                    amount += CalcStockBalanceFromPBalance(project, department, (myActualDataStartPeriodNo - 1), (myActualDataStartPeriodNo - 1));
                }
            }
            else
            {
                // Stored stock for all stock sets at the start and end stock periods. Example: a
                // range over exactly period 5 subtracts stock at 5 and adds stock at 5, which
                // cancel.
                if (!myOpeningBalanceInYTD || (stockFromPeriodNo >= myActualDataStartPeriodNo))
                {
                    amount -= this.InternalCalcStockBalance(project, department, stockFromPeriodNo);
                }
                else if (stockFromPeriodNo >= (myFiscalYearStartPeriodNo - 1) && stockToPeriodNo >= (myActualDataStartPeriodNo - 1))
                {
                    amount -= CalcStockBalanceFromPBalance(project, department, (myActualDataStartPeriodNo - 1), (myActualDataStartPeriodNo - 1));
                }
                
                if (!myOpeningBalanceInYTD || (stockToPeriodNo >= myActualDataStartPeriodNo))
                {
                    amount += this.InternalCalcStockBalance(project, department, stockToPeriodNo);
                }
                else if (stockToPeriodNo == (myActualDataStartPeriodNo - 1))
                {
                    amount += CalcStockBalanceFromPBalance(project, department, (myActualDataStartPeriodNo - 1), (myActualDataStartPeriodNo - 1));
                }
            }
            return amount;
        }

        /// <summary>
        /// The SQL override reads one stored stock figure and copies it into both parts of the
        /// Money.
        /// </summary>
        protected internal virtual Money InternalCalcStockBalance(Dimension project, Dimension department, int periodNo, string accNo, StockAccountType stkAccType)
        {
            return new Money();
        }

        /// <summary>
        /// The SQL override is the total over every stock set at one period, with no account
        /// filter.
        /// </summary>
        protected internal virtual Money InternalCalcStockBalance(Dimension project, Dimension department, int periodNo)
        {
            return new Money();
        }

        /// <summary>
        /// The SQL override reads OBalance rows of StockSet balance stock accounts, filtered by the
        /// StockSet column for stkAccType.
        /// </summary>
        protected internal virtual Money CalcStockOpeningBalance(Dimension project, Dimension department, int periodNo, string accNo, StockAccountType stkAccType)
        {
            return new Money();
        }

        protected internal virtual Money CalcStockOpeningBalance(Dimension project, Dimension department, int periodNo)
        {
            return new Money();
        }

        /// <summary>
        /// accTypes goes into an IN clause as text, not as a parameter, so it must already be a
        /// valid quoted SQL list. The callers in this class pass only fixed literals.
        /// </summary>
        protected internal virtual Money CalcByAccTypeFromPBalance(Dimension project, Dimension department, int fromPeriodNo, int toPeriodNo, string accTypes)
        {
            return new Money();
        }

        protected internal virtual Money CalcByAccTypeFromGLDTL(Dimension project, Dimension department, AccountingDate accDate, string accTypes)
        {
            return new Money();
        }

        /// <summary>
        /// Income is the credit-minus-debit total of accounts whose GLMast AccType is 'SL' or 'SA'.
        /// </summary>
        protected internal Money CalcIncomeFromPBalance(Dimension project, Dimension department, int fromPeriodNo, int toPeriodNo)
        {
            return this.CalcByAccTypeFromPBalance(project, department, fromPeriodNo, toPeriodNo, "'SL', 'SA'");
        }

        protected internal Money CalcIncomeFromGLDTL(Dimension project, Dimension department, AccountingDate accDate)
        {
            return this.CalcByAccTypeFromGLDTL(project, department, accDate, "'SL', 'SA'");
        }

        /// <summary>
        /// Uses the same month splitting as the range overload of CalcProfit, with no stock
        /// adjustment. Example: a range from day 1 to the last day of one month makes a single
        /// PBalance call for that period.
        /// </summary>
        public Money CalcIncome(Dimension project, Dimension department, DateTime startDate, DateTime endDate)
        {
            Money amount;
            // Find last day of tend date's month
            DateTime endMonthDay = new DateTime(endDate.Year, endDate.Month, 1);
            endMonthDay = endMonthDay.AddMonths(1);
            DateTime endMonthLastDay = endMonthDay.AddDays(-1);

            if (startDate.Year == endDate.Year && (startDate.Month == endDate.Month))
            {
                if (startDate.Day == 1 && endDate.Day == endMonthLastDay.Day)
                {
                    Period p = new Period(startDate);
                    amount = CalcIncomeFromPBalance(project, department, p.PeriodNo, p.PeriodNo);
                }
                else
                {
                    AccountingDate accDate = new AccountingDate(startDate, endDate);
                    amount = CalcIncomeFromGLDTL(project, department, accDate);
                }
            }
            else
            {
                // Find last day of start date's month
                endMonthDay = new DateTime(startDate.Year, startDate.Month, 1);
                endMonthDay = endMonthDay.AddMonths(1);
                DateTime startMonthLastDay = endMonthDay.AddDays(-1);

                if (startDate.Day == 1)
                {
                    Period p = new Period(startDate);
                    amount = CalcIncomeFromPBalance(project, department, p.PeriodNo, p.PeriodNo);
                }
                else
                {
                    AccountingDate accDate = new AccountingDate(startDate, startMonthLastDay);
                    amount = CalcIncomeFromGLDTL(project, department, accDate);
                }
                // Find first day of end date's month
                DateTime endMonthFirstDay = new DateTime(endDate.Year, endDate.Month, 1);
                if (endDate.Day == endMonthLastDay.Day)
                {
                    Period p = new Period(endDate);
                    amount += CalcIncomeFromPBalance(project, department, p.PeriodNo, p.PeriodNo);
                }
                else
                {
                    AccountingDate accDate = new AccountingDate(endMonthFirstDay, endDate);
                    amount += CalcIncomeFromGLDTL(project, department, accDate);
                }

                Period fromPeriod = new Period(new Period(startDate).PeriodNo + 1);
                Period toPeriod = new Period(new Period(endDate).PeriodNo - 1);

                if (fromPeriod.PeriodNo <= toPeriod.PeriodNo)
                {
                    amount += CalcIncomeFromPBalance(project, department, fromPeriod.PeriodNo, toPeriod.PeriodNo);
                }
            }
            return amount;
        }

        /// <summary>
        /// Cost is the credit-minus-debit total of accounts whose GLMast AccType is 'CO', so costs
        /// show as negative amounts before the stock adjustment.
        /// </summary>
        protected internal Money CalcCostFromPBalance(Dimension project, Dimension department, int fromPeriodNo, int toPeriodNo)
        {
            return this.CalcByAccTypeFromPBalance(project, department, fromPeriodNo, toPeriodNo, "'CO'");
        }

        protected internal Money CalcCostFromGLDTL(Dimension project, Dimension department, AccountingDate accDate)
        {
            return this.CalcByAccTypeFromGLDTL(project, department, accDate, "'CO'");
        }

        /// <summary>
        /// Cost totals split by month like CalcIncome, followed by the same opening-stock
        /// subtraction and closing-stock addition as the range overload of CalcProfit.
        /// </summary>
        public Money CalcCost(Dimension project, Dimension department, DateTime startDate, DateTime endDate)
        {
            Money amount;
            // Find last day of tend date's month
            DateTime endMonthDay = new DateTime(endDate.Year, endDate.Month, 1);
            endMonthDay = endMonthDay.AddMonths(1);
            DateTime endMonthLastDay = endMonthDay.AddDays(-1);

            if (startDate.Year == endDate.Year && (startDate.Month == endDate.Month))
            {
                if (startDate.Day == 1 && endDate.Day == endMonthLastDay.Day)
                {
                    Period p = new Period(startDate);
                    amount = CalcCostFromPBalance(project, department, p.PeriodNo, p.PeriodNo);
                }
                else
                {
                    AccountingDate accDate = new AccountingDate(startDate, endDate);
                    amount = CalcCostFromGLDTL(project, department, accDate);
                }
            }
            else
            {
                // Find last day of start date's month
                endMonthDay = new DateTime(startDate.Year, startDate.Month, 1);
                endMonthDay = endMonthDay.AddMonths(1);
                DateTime startMonthLastDay = endMonthDay.AddDays(-1);

                if (startDate.Day == 1)
                {
                    Period p = new Period(startDate);
                    amount = CalcCostFromPBalance(project, department, p.PeriodNo, p.PeriodNo);
                }
                else
                {
                    AccountingDate accDate = new AccountingDate(startDate, startMonthLastDay);
                    amount = CalcCostFromGLDTL(project, department, accDate);
                }
                // Find first day of end date's month
                DateTime endMonthFirstDay = new DateTime(endDate.Year, endDate.Month, 1);
                if (endDate.Day == endMonthLastDay.Day)
                {
                    Period p = new Period(endDate);
                    amount += CalcCostFromPBalance(project, department, p.PeriodNo, p.PeriodNo);
                }
                else
                {
                    AccountingDate accDate = new AccountingDate(endMonthFirstDay, endDate);
                    amount += CalcCostFromGLDTL(project, department, accDate);
                }

                Period fromPeriod = new Period(new Period(startDate).PeriodNo + 1);
                Period toPeriod = new Period(new Period(endDate).PeriodNo - 1);

                if (fromPeriod.PeriodNo <= toPeriod.PeriodNo)
                {
                    amount += CalcCostFromPBalance(project, department, fromPeriod.PeriodNo, toPeriod.PeriodNo);
                }
            }

            // Same stock periods and fallback tests as in CalcProfit. The stock figures are added
            // to the credit-minus-debit cost total.
            int stockFromPeriodNo = this.GetStockFromPeriodNo(startDate);
            int stockToPeriodNo = this.GetStockToPeriodNo(endDate);
            if (myUseLiveStockBalance)
            {
                if (!myOpeningBalanceInYTD || (stockFromPeriodNo >= myActualDataStartPeriodNo))
                {
                    decimal liveStockBalance = GetLiveStockBalance(project, department, startDate.AddDays(-1));
                    amount -= new Money(liveStockBalance, liveStockBalance);
                }
                else if (stockFromPeriodNo >= (myFiscalYearStartPeriodNo - 1) && stockToPeriodNo >= (myActualDataStartPeriodNo - 1))
                {
                    amount -= CalcStockBalanceFromPBalance(project, department, (myActualDataStartPeriodNo - 1), (myActualDataStartPeriodNo - 1));
                }

                if (!myOpeningBalanceInYTD || (stockToPeriodNo >= myActualDataStartPeriodNo))
                {
                    decimal liveStockBalance = GetLiveStockBalance(project, department, endDate);
                    amount += new Money(liveStockBalance, liveStockBalance);
                }
                else if (stockToPeriodNo == (myActualDataStartPeriodNo - 1))
                {
                    amount += CalcStockBalanceFromPBalance(project, department, (myActualDataStartPeriodNo - 1), (myActualDataStartPeriodNo - 1));
                }
            }
            else
            {
                if (!myOpeningBalanceInYTD || (stockFromPeriodNo >= myActualDataStartPeriodNo))
                {
                    amount -= this.InternalCalcStockBalance(project, department, stockFromPeriodNo);
                }
                else if (stockFromPeriodNo >= (myFiscalYearStartPeriodNo - 1) && stockToPeriodNo >= (myActualDataStartPeriodNo - 1))
                {
                    amount -= CalcStockBalanceFromPBalance(project, department, (myActualDataStartPeriodNo - 1), (myActualDataStartPeriodNo - 1));
                }
                
                if (!myOpeningBalanceInYTD || (stockToPeriodNo >= myActualDataStartPeriodNo))
                {
                    amount += this.InternalCalcStockBalance(project, department, stockToPeriodNo);
                }
                else if (stockToPeriodNo == (myActualDataStartPeriodNo - 1))
                {
                    amount += CalcStockBalanceFromPBalance(project, department, (myActualDataStartPeriodNo - 1), (myActualDataStartPeriodNo - 1));
                }
            }
            return amount;
        }

        /// <summary>
        /// Expenses are the credit-minus-debit total of accounts whose GLMast AccType is 'EP' or
        /// 'OI'.
        /// </summary>
        protected internal Money CalcExpensesFromPBalance(Dimension project, Dimension department, int fromPeriodNo, int toPeriodNo)
        {
            return this.CalcByAccTypeFromPBalance(project, department, fromPeriodNo, toPeriodNo, "'EP', 'OI'");
        }

        protected internal Money CalcExpensesFromGLDTL(Dimension project, Dimension department, AccountingDate accDate)
        {
            return this.CalcByAccTypeFromGLDTL(project, department, accDate, "'EP', 'OI'");
        }

        /// <summary>
        /// Same month splitting as CalcIncome, with no stock adjustment.
        /// </summary>
        public Money CalcExpenses(Dimension project, Dimension department, DateTime startDate, DateTime endDate)
        {
            Money amount;
            // Find last day of tend date's month
            DateTime endMonthDay = new DateTime(endDate.Year, endDate.Month, 1);
            endMonthDay = endMonthDay.AddMonths(1);
            DateTime endMonthLastDay = endMonthDay.AddDays(-1);

            if (startDate.Year == endDate.Year && (startDate.Month == endDate.Month))
            {
                if (startDate.Day == 1 && endDate.Day == endMonthLastDay.Day)
                {
                    Period p = new Period(startDate);
                    amount = CalcExpensesFromPBalance(project, department, p.PeriodNo, p.PeriodNo);
                }
                else
                {
                    AccountingDate accDate = new AccountingDate(startDate, endDate);
                    amount = CalcExpensesFromGLDTL(project, department, accDate);
                }
            }
            else
            {
                // Find last day of start date's month
                endMonthDay = new DateTime(startDate.Year, startDate.Month, 1);
                endMonthDay = endMonthDay.AddMonths(1);
                DateTime startMonthLastDay = endMonthDay.AddDays(-1);

                if (startDate.Day == 1)
                {
                    Period p = new Period(startDate);
                    amount = CalcExpensesFromPBalance(project, department, p.PeriodNo, p.PeriodNo);
                }
                else
                {
                    AccountingDate accDate = new AccountingDate(startDate, startMonthLastDay);
                    amount = CalcExpensesFromGLDTL(project, department, accDate);
                }
                // Find first day of end date's month
                DateTime endMonthFirstDay = new DateTime(endDate.Year, endDate.Month, 1);
                if (endDate.Day == endMonthLastDay.Day)
                {
                    Period p = new Period(endDate);
                    amount += CalcExpensesFromPBalance(project, department, p.PeriodNo, p.PeriodNo);
                }
                else
                {
                    AccountingDate accDate = new AccountingDate(endMonthFirstDay, endDate);
                    amount += CalcExpensesFromGLDTL(project, department, accDate);
                }

                Period fromPeriod = new Period(new Period(startDate).PeriodNo + 1);
                Period toPeriod = new Period(new Period(endDate).PeriodNo - 1);

                if (fromPeriod.PeriodNo <= toPeriod.PeriodNo)
                {
                    amount += CalcExpensesFromPBalance(project, department, fromPeriod.PeriodNo, toPeriod.PeriodNo);
                }
            }
            return amount;
        }

        /// <summary>
        /// Same rules as the dimensioned overload, with new Dimension objects for project and
        /// department.
        /// </summary>
        public DRCRBalance GetDRCRBalance(string accNo, DateTime startDate, DateTime endDate)
        {
            return this.GetDRCRBalance(accNo, new Dimension(), new Dimension(), startDate, endDate);
        }

        /// <summary>
        /// Keeps debits and credits apart instead of netting them. A range within one month is
        /// answered with one query. Across months, partial edge months are read from the ledger and
        /// startDate and endDate are moved inward before whole periods are read from PBalance.
        /// </summary>
        public DRCRBalance GetDRCRBalance(string accNo, Dimension project, Dimension department, DateTime startDate, DateTime endDate)
        {
            DRCRBalance balance;
            if (startDate.Year == endDate.Year && (startDate.Month == endDate.Month))
            {
                // DateTime.DaysInMonth gives the same last day that the other methods reach with
                // AddMonths(1).AddDays(-1).
                if (startDate.Day == 1 && endDate.Day == System.DateTime.DaysInMonth(endDate.Year, endDate.Month))
                {
                    Period p = new Period(startDate);
                    return CalcDRCRBalanceFromPBalance(accNo, project, department, p.PeriodNo, p.PeriodNo);
                }
                AccountingDate accDate = new AccountingDate(startDate, endDate);
                return CalcDRCRBalanceFromGLDTL(accNo, project, department, accDate);
            }
            balance = new DRCRBalance();
            // In the middle?   First Month
            if (startDate.Day > 1)
            {
                // Get all transaction from startDate to startDate's last date in the month;
                DateTime monthFirstDay = new DateTime(startDate.Year, startDate.Month, 1);
                monthFirstDay = monthFirstDay.AddMonths(1);
                DateTime endMonthLastDay = monthFirstDay.AddDays(-1);
                AccountingDate accDate = new AccountingDate(startDate, endMonthLastDay);
                // Ledger detail from startDate to the end of its month.
                balance = balance + this.CalcDRCRBalanceFromGLDTL(accNo, project, department, accDate);
                // startDate moves to day 1 of the next month, so the PBalance part below begins
                // there.
                startDate = endMonthLastDay.AddDays(1);
            }
            // Finish of Month?  Last month
            if (endDate.Day < System.DateTime.DaysInMonth(endDate.Year, endDate.Month))
            {
                // Get all transaction from endDate's first date in the month to endDate;
                DateTime monthFirstDay = new DateTime(endDate.Year, endDate.Month, 1);
                AccountingDate accDate = new AccountingDate(monthFirstDay, endDate);
                balance = balance + this.CalcDRCRBalanceFromGLDTL(accNo, project, department, accDate);
                // endDate moves to the last day of the previous month. Example: a start on day 10
                // of one month and an end on day 20 of the next take both ledger slices, leave
                // startDate at day 1 of the second month and endDate at the last day of the first,
                // so from exceeds to and no PBalance query runs.
                endDate = monthFirstDay.AddDays(-1);
            }
            // Middle Month
            Period fromPeriod = new Period(new Period(startDate).PeriodNo);
            Period toPeriod = new Period(new Period(endDate).PeriodNo);
            if (fromPeriod.PeriodNo <= toPeriod.PeriodNo)
            {
                balance = balance + CalcDRCRBalanceFromPBalance(accNo, project, department, fromPeriod.PeriodNo, toPeriod.PeriodNo);
            }
            return balance;
        }

        /// <summary>
        /// The SQL override adds the four summed columns separately into DR, CR, LocalDR and
        /// LocalCR.
        /// </summary>
        protected virtual DRCRBalance CalcDRCRBalanceFromPBalance(string accNo, Dimension project, Dimension department, int fromPeriodNo, int toPeriodNo)
        {
            return new DRCRBalance();
        }

        protected virtual DRCRBalance CalcDRCRBalanceFromGLDTL(string accNo, Dimension project, Dimension department, AccountingDate accDate)
        {
            return new DRCRBalance();
        }

        /// <summary>
        /// Overrides return one rounded amount, and callers put it into both parts of a Money.
        /// </summary>
        protected virtual decimal GetLiveStockBalance(Dimension project, Dimension department, DateTime date, string accNo, StockAccountType stkAccType)
        {
            return 0m;
        }

        /// <summary>
        /// Same contract as the account overload, covering every balance stock account at once.
        /// </summary>
        protected virtual decimal GetLiveStockBalance(Dimension project, Dimension department, DateTime date)
        {
            return 0m;
        }

        /// <summary>
        /// Per-account debit and credit sums for one balance type, date range and dimension pair.
        /// The table is built entirely in the constructor through the owner's virtual query methods
        /// and keyed on AccNo.
        /// </summary>
        class AccountBalanceCache
        {
            private OfflineAccountBalance myAccountBalance;
            private AccountBalanceType myAccountBalanceType;
            private Dimension myProject;
            private Dimension myDepartment;
            /// <summary>
            /// Together with myEndDate, stores the dates as they were passed in and serves as the
            /// cache key. The constructor later moves only its parameter copies while it splits the
            /// range.
            /// </summary>
            private DateTime myStartDate;
            private DateTime myEndDate;
            /// <summary>
            /// Shared with callers through BalanceTable and LookupCache. Callers in this class only
            /// read it.
            /// </summary>
            private DataTable myBalanceTable;

            public DataTable BalanceTable
            {
                get { return myBalanceTable; }
            }

            /// <summary>
            /// The constructor builds the table in one of two ways. A Balance type mirrors the
            /// splitting in GetDRCRBalance, but for every account at once. Any other type builds a
            /// closing position as at endDate: the opening table, then the period totals, then a
            /// ledger slice.
            /// </summary>
            public AccountBalanceCache(OfflineAccountBalance accBal, Dimension project, Dimension department, 
                AccountBalanceType accBalType, DateTime startDate, DateTime endDate)
            {
                myAccountBalance = accBal;
                myAccountBalanceType = accBalType;
                myProject = project;
                myDepartment = department;
                myStartDate = startDate;
                myEndDate = endDate;
                if (accBalType == AccountBalanceType.Balance)
                {
                    if (startDate.Year == endDate.Year && (startDate.Month == endDate.Month))
                    {
                        if (startDate.Day == 1 && endDate.Day == System.DateTime.DaysInMonth(endDate.Year, endDate.Month))
                        {
                            // PBalance
                            Period p = new Period(startDate);
                            // A range of exactly one whole month is read from PBalance, so the
                            // table is the adapter's result without merging.
                            myBalanceTable = myAccountBalance.CalcAllPBalance(project, department, p.PeriodNo, p.PeriodNo);
                        }
                        else
                        {
                            // GLDTL
                            AccountingDate accDate = new AccountingDate(startDate, endDate);
                            myBalanceTable = myAccountBalance.CalcAllBalanceFromGLDTL(project, department, accDate);
                        }
                    }
                    else
                    {
                        // In the middle?   First Month
                        if (startDate.Day > 1)
                        {
                            // Get all transaction from startDate to startDate's last date in the month;
                            DateTime monthFirstDay = new DateTime(startDate.Year, startDate.Month, 1);
                            monthFirstDay = monthFirstDay.AddMonths(1);
                            DateTime endMonthLastDay = monthFirstDay.AddDays(-1);
                            AccountingDate accDate = new AccountingDate(startDate, endMonthLastDay);
                            // A partial first month becomes the base table, and later parts are
                            // merged into it.
                            myBalanceTable = myAccountBalance.CalcAllBalanceFromGLDTL(project, department, accDate);
                            // The start moves to day 1 of the next month, so the PBalance part
                            // below does not count the first month again.
                            startDate = endMonthLastDay.AddDays(1);
                        }
                        // Finish of Month?  Last month
                        if (endDate.Day < System.DateTime.DaysInMonth(endDate.Year, endDate.Month))
                        {
                            // Get all transaction from endDate's first date in the month to endDate;
                            DateTime monthFirstDay = new DateTime(endDate.Year, endDate.Month, 1);
                            AccountingDate accDate = new AccountingDate(monthFirstDay, endDate);
                            // AddBalanceTable adopts this table when nothing was built yet, which
                            // happens when the first month started on day 1. Otherwise it adds the
                            // sums account by account.
                            DataTable balance = myAccountBalance.CalcAllBalanceFromGLDTL(project, department, accDate);
                            AddBalanceTable(balance);
                            endDate = monthFirstDay.AddDays(-1);
                        }
                        // Middle Month
                        Period fromPeriod = new Period(new Period(startDate).PeriodNo);
                        Period toPeriod = new Period(new Period(endDate).PeriodNo);
                        if (fromPeriod.PeriodNo <= toPeriod.PeriodNo)
                        {
                            DataTable balance = myAccountBalance.CalcAllPBalance(project, department, fromPeriod.PeriodNo, toPeriod.PeriodNo);
                            AddBalanceTable(balance);
                        }
                    }
                }
                else
                {
                    // The AccountingDate from endDate gives the period to sum up to and, when its
                    // StartDate is not DateTime.MinValue, a ledger slice to add.
                    AccountingDate accDate = new AccountingDate(endDate);
                    Period period = new Period(endDate);
                    int openingPeriodNo = myAccountBalance.GetNearestOpeningBalancePeriodNo(period.PeriodNo);
                    // Without an opening period, the table starts from the PBalance part instead
                    // of from OBalance.
                    if (openingPeriodNo > 0)
                    {
                        myBalanceTable = myAccountBalance.CalcAllOpeningBalance(project, department, openingPeriodNo);
                    }
                    // PBalance from the opening period through the date's period, both inclusive,
                    // so the opening period's own movement is added to its OBalance rows.
                    if (accDate.PeriodNo >= openingPeriodNo)
                    {
                        DataTable balance = myAccountBalance.CalcAllPBalance(project, department, openingPeriodNo, accDate.PeriodNo);
                        AddBalanceTable(balance);
                    }
                    if (accDate.StartDate != DateTime.MinValue)
                    {
                        DataTable balance = myAccountBalance.CalcAllBalanceFromGLDTL(project, department, accDate);
                        AddBalanceTable(balance);
                    }
                }
                // A table taken straight from a query has no key, so one is set here. A key that
                // AddBalanceTable already set during a merge is kept.
                if (myBalanceTable.PrimaryKey.Length == 0)
                {
                    myBalanceTable.PrimaryKey = new DataColumn[] { myBalanceTable.Columns["AccNo"] };
                }
            }

            /// <summary>
            /// Matches only exactly: the same type, the same two dates, and dimensions equal under
            /// IsSame. A hit returns the shared table itself, not a copy.
            /// </summary>
            public DataTable LookupCache(Dimension project, Dimension department, AccountBalanceType accBalType, DateTime startDate, DateTime endDate)
            {
                if ((accBalType == myAccountBalanceType) &&
                    (startDate == myStartDate) &&
                    (endDate == myEndDate) &&
                    project.IsSame(myProject) &&
                    department.IsSame(myDepartment))
                {
                    return myBalanceTable;
                }
                return null;
            }

            /// <summary>
            /// Merges t into myBalanceTable by AccNo, adding each of the four sum columns. Example:
            /// an existing row A with SUM_DR 100 and an incoming row A with SUM_DR 40 leave 140. An
            /// incoming B that is not present gets a new row before its sums are added.
            /// </summary>
            private void AddBalanceTable(DataTable t)
            {
                // The first part simply becomes the table, so a range whose first piece is a
                // PBalance result keeps that result's columns.
                if (myBalanceTable == null)
                {
                    myBalanceTable = t;
                    return;
                }
                // Rows.Find below needs the AccNo key, and a table from a query arrives without
                // one.
                if (myBalanceTable.PrimaryKey.Length == 0)
                {
                    myBalanceTable.PrimaryKey = new DataColumn[] { myBalanceTable.Columns["AccNo"] };
                }
                foreach (DataRow drSrc in t.Rows)
                {
                    object accNo = drSrc["AccNo"];
                    DataRow dr = myBalanceTable.Rows.Find(accNo);
                    if (dr == null)
                    {
                        dr = myBalanceTable.NewRow();
                        dr["AccNo"] = accNo;
                        myBalanceTable.Rows.Add(dr);
                    }
                    dr["SUM_DR"] = Convert.ToDecimal(dr["SUM_DR"]) + Convert.ToDecimal(drSrc["SUM_DR"]);
                    dr["SUM_CR"] = Convert.ToDecimal(dr["SUM_CR"]) + Convert.ToDecimal(drSrc["SUM_CR"]);
                    dr["SUM_HomeDR"] = Convert.ToDecimal(dr["SUM_HomeDR"]) + Convert.ToDecimal(drSrc["SUM_HomeDR"]);
                    dr["SUM_HomeCR"] = Convert.ToDecimal(dr["SUM_HomeCR"]) + Convert.ToDecimal(drSrc["SUM_HomeCR"]);
                    dr.EndEdit();
                }
            }
        }

        /// <summary>
        /// Each query runs in a transaction started from myDBSetting, is committed on success and
        /// is ended in finally. Account, project and department conditions are appended as
        /// parameterised AND clauses after a fixed WHERE. An SqlException goes to
        /// DataError.HandleSqlException; some methods rethrow afterwards and the others return what
        /// they have.
        /// </summary>
        public class OfflineAccountBalanceSQL : OfflineAccountBalance
        {
            /// <summary>
            /// Example with fiscal start 13: OBALANCE rows at periods 1 and 13 give 13 for period
            /// 18 and 1 for period 10. Rows only at period 1 still give 13 for period 18 because of
            /// the raise below. No rows at all give 0 for period 10.
            /// </summary>
            protected internal override int GetNearestOpeningBalancePeriodNo(int periodNo)
            {
                int openingPeriodNo = 0;
                // MAX over no matching rows is NULL, which arrives as DBNull and leaves
                // openingPeriodNo at 0.
                object obj = myDBSetting.ExecuteScalar("SELECT MAX(PeriodNo) FROM OBALANCE WHERE PeriodNo <= ? AND AccountBookKey = ?", new object[] { periodNo, myAccountBookKey });
                if ((obj != null) && (obj != DBNull.Value))
                {
                    openingPeriodNo = Convert.ToInt32(obj);
                }
                // if there is no opening in the most recent year (eg. when user has migrated opening from
                // year beginning - Jan 2003, while current period is Jun 2003), re-migrate the opening on most recent
                // year (eg. Jan 2004)
                if ((openingPeriodNo < myFiscalYearStartPeriodNo) && (periodNo >= myFiscalYearStartPeriodNo))
                {
                    openingPeriodNo = myFiscalYearStartPeriodNo;
                }
                return openingPeriodNo;
            }

            /// <summary>
            /// Value is debit minus credit and LocalValue is HomeDR minus HomeCR. An aggregate
            /// without GROUP BY returns one row even when nothing matches, with NULL sums that the
            /// IsDBNull checks leave at zero.
            /// </summary>
            protected override Money GetOpenBalance(string accNo, Dimension project, Dimension department, int openingPeriodNo)
            {
                Money amount = new Money();
                // The transaction is committed only after the reader is closed. EndTransaction
                // runs in finally whether the query succeeded or failed.
                DBSetting dbSetting = myDBSetting.StartTransaction();
                try
                {
                    SqlCommand cmd = dbSetting.CreateCommand();
                    string sql = "SELECT SUM(DR) AS SUM_DR, SUM(CR) AS SUM_CR, SUM(HomeDR) AS SUM_HomeDR, SUM(HomeCR) AS SUM_HomeCR" +
                        " FROM OBalance" +
                        " WHERE PeriodNo=@PeriodNo AND AccountBookKey=@AccBookKey\n";
                    cmd.Parameters.AddWithValue("@PeriodNo", openingPeriodNo);
                    cmd.Parameters.AddWithValue("@AccBookKey", myAccountBookKey);
                    // The appended conditions add their own parameters to cmd, so the SQL and the
                    // command that runs it must be built together in this order.
                    sql += AddAccNoProjNoDeptNo(accNo, project, department, cmd);

                    cmd.CommandText = sql;
                    SqlDataReader dr = cmd.ExecuteReader();
                    if (dr.HasRows)
                    {
                        dr.Read();
                        if (!dr.IsDBNull(0)) amount.Value += dr.GetDecimal(0);
                        if (!dr.IsDBNull(1)) amount.Value -= dr.GetDecimal(1);
                        if (!dr.IsDBNull(2)) amount.LocalValue += dr.GetDecimal(2);
                        if (!dr.IsDBNull(3)) amount.LocalValue -= dr.GetDecimal(3);
                    }
                    dr.Close();

                    dbSetting.Commit();
                }
                catch (SqlException ex)
                {
                    // If HandleSqlException returns instead of throwing, the method returns the
                    // amount as it stands, which is zero unless the read had already finished.
                    DataError.HandleSqlException(ex);
                }
                finally
                {
                    dbSetting.EndTransaction();
                }

                return amount;
            }

            /// <summary>
            /// Same shape as GetOpenBalance over PBalance periods fromPeriodNo to toPeriodNo
            /// inclusive. A from greater than to matches no rows and returns zero.
            /// </summary>
            protected override Money CalcPBalance(string accNo, Dimension project, Dimension department, int fromPeriodNo, int toPeriodNo)
            {
                Money amount = new Money();
                DBSetting dbSetting = myDBSetting.StartTransaction();
                try {
                    SqlCommand cmd = dbSetting.CreateCommand();
                    string sql = "SELECT SUM(DR) AS SUM_DR, SUM(CR) AS SUM_CR, SUM(HomeDR) AS SUM_HomeDR, SUM(HomeCR) AS SUM_HomeCR" +
                        " FROM PBalance" +
                        " WHERE PeriodNo>=@FromPeriodNo" +
                        " AND PeriodNo<=@ToPeriodNo" +
                        " AND AccountBookKey=@AccBookKey\n";
                    cmd.Parameters.AddWithValue("@FromPeriodNo", fromPeriodNo);
                    cmd.Parameters.AddWithValue("@ToPeriodNo", toPeriodNo);
                    cmd.Parameters.AddWithValue("@AccBookKey", myAccountBookKey);
                    sql += AddAccNoProjNoDeptNo(accNo, project, department, cmd);
                    
                    cmd.CommandText = sql;
                    SqlDataReader dr = cmd.ExecuteReader();
                    if (dr.HasRows) {
                        dr.Read();
                        if (!dr.IsDBNull(0)) amount.Value += dr.GetDecimal(0);
                        if (!dr.IsDBNull(1)) amount.Value -= dr.GetDecimal(1);
                        if (!dr.IsDBNull(2)) amount.LocalValue += dr.GetDecimal(2);
                        if (!dr.IsDBNull(3)) amount.LocalValue -= dr.GetDecimal(3);
                    }
                    dr.Close();

                    dbSetting.Commit();
                } catch (SqlException ex) {
                    DataError.HandleSqlException(ex);
                } finally {
                    dbSetting.EndTransaction();
                }
                
                return amount;
            }

            /// <summary>
            /// Builds the AND clauses for the account list, then for the project and the
            /// department, and adds every parameter they need to cmd. The project and department
            /// parts match AddProjNoDeptNo.
            /// </summary>
            private string AddAccNoProjNoDeptNo(string accNo, Dimension project, Dimension department, SqlCommand cmd)
            {
                string sql = "";
                ArrayList accNoList;
                if (myIncludeAllSubAccounts)
                {
                    accNoList = myGL.GetAllSubAccounts(accNo);
                }
                else
                {
                    accNoList = new ArrayList();
                    accNoList.Add(accNo);
                }
                // ParamHelper.BuildParamSQL receives cmd and the list, and its returned text goes
                // inside the IN clause. When that text is empty, the filter falls back to the
                // single accNo.
                string accNoInSql = ParamHelper.BuildParamSQL(cmd, "AccNo", accNoList);
                if (accNoInSql.Length > 0)
                {
                    sql += String.Format("AND (AccNo IN ({0}))\n", accNoInSql);
                }
                else
                {
                    sql += "AND (AccNo=@AccNo)";
                    cmd.Parameters.AddWithValue("@AccNo", accNo);
                }
                if (project.Type == DimensionType.ByRange)
                {
                    // A range with neither bound selects rows without a project, and a range with
                    // one bound limits only that side. Example: From "A" with To null adds only
                    // ProjNo >= @FromProjNo. Types other than ByRange and ByIndividual add no
                    // project condition.
                    if ((project.From == null) && (project.To == null))
                    {
                        sql += "AND ProjNo IS NULL\n";
                    }
                    else
                    {
                        if (project.From != null)
                        {
                            sql += "AND ProjNo >= @FromProjNo\n";
                            cmd.Parameters.AddWithValue("@FromProjNo", project.From);
                        }
                        if (project.To != null)
                        {
                            sql += "AND ProjNo <= @ToProjNo\n";
                            cmd.Parameters.AddWithValue("@ToProjNo", project.To);
                        }
                    }
                }
                else if (project.Type == DimensionType.ByIndividual)
                {
                    // ByIndividual
                    object projNo;
                    // Example: the list {"P1", ""} with sub-projects off gives projList "P1\n\r"
                    // and hasNoProj true, so the condition takes rows whose ProjNo is among
                    // List2's results for that string, or rows with a NULL ProjNo. A list of only
                    // blank entries gives ProjNo IS NULL, and an empty list adds nothing.
                    bool hasNoProj = false;
                    StringBuilder projList = new StringBuilder();
                    for (int i=0; i<project.Count; i++)
                    {
                        projNo = project[i];
                        // null, DBNull and the empty string all mean "no project" and are turned
                        // into the IS NULL alternative, not into list entries.
                        if (projNo == null || projNo == DBNull.Value || projNo.ToString().Length == 0)
                        {
                            hasNoProj = true;
                        }
                        else
                        {
                            ArrayList projNoList;
                            if (myIncludeAllSubProjects)
                            {
                                projNoList = myGL.GetAllSubProjects((string)projNo);
                            }
                            else
                            {
                                projNoList = new ArrayList();
                                projNoList.Add((string)projNo);
                            }
                            for (int j=0; j<projNoList.Count; j++)
                            {
                                // Every code is followed by "\n\r", including the last one, and
                                // the whole string goes to List2 as one parameter.
                                projList.Append(projNoList[j].ToString());
                                projList.Append("\n\r");
                            }
                        }
                    }
                    // if condition only on no proj
                    accNoInSql = "";
                    // accNoInSql is reused for the project condition. The account clause was
                    // appended to sql before this point, so overwriting the variable does not
                    // change it.
                    if (projList.Length > 0)
                    {
                        if (hasNoProj)
                        {
                            accNoInSql = "(ProjNo IN (SELECT * FROM List2(@ProjNoList2)) OR ProjNo IS NULL)";
                        }
                        else
                        {
                            accNoInSql = "(ProjNo IN (SELECT * FROM List2(@ProjNoList2)))";
                        }
                        cmd.Parameters.AddWithValue("@ProjNoList2", projList.ToString());
                    }
                    else if (hasNoProj)
                    {
                        accNoInSql = "(ProjNo IS NULL)";
                    }
                    if (accNoInSql.Length > 0)
                    {
                        sql += "AND " + accNoInSql + "\n";
                    }
                }
                // PROJECT END

                // DEPARTMENT BEGIN
                if (department.Type == DimensionType.ByRange)
                {
                    // The department filter follows the project rules exactly, using DeptNo, its
                    // own parameter names, myIncludeAllSubDepartments and myGL.GetAllSubDepts.
                    if ((department.From == null) && (department.To == null))
                    {
                        sql += "AND DeptNo IS NULL\n";
                    }
                    else
                    {
                        if (department.From != null)
                        {
                            sql += "AND DeptNo >= @FromDeptNo\n";
                            cmd.Parameters.AddWithValue("@FromDeptNo", department.From);
                        }
                        if (department.To != null)
                        {
                            sql += "AND DeptNo <= @ToDeptNo\n";
                            cmd.Parameters.AddWithValue("@ToDeptNo", department.To);
                        }
                    }
                }
                else if (department.Type == DimensionType.ByIndividual)
                {
                    // ByIndividual
                    object deptNo;
                    bool hasNoDept = false;
                    StringBuilder deptList = new StringBuilder();
                    for (int i = 0; i < department.Count; i++)
                    {
                        deptNo = department[i];
                        if (deptNo == null || deptNo == DBNull.Value || deptNo.ToString().Length == 0)
                        {
                            hasNoDept = true;
                        }
                        else
                        {
                            ArrayList deptNoList;
                            if (myIncludeAllSubDepartments)
                            {
                                deptNoList = myGL.GetAllSubDepts((string)deptNo);
                            }
                            else
                            {
                                deptNoList = new ArrayList();
                                deptNoList.Add((string)deptNo);
                            }
                            for (int j = 0; j < deptNoList.Count; j++)
                            {
                                deptList.Append(deptNoList[j].ToString());
                                deptList.Append("\n\r");
                            }
                        }
                    }
                    // if condition only on no dept
                    accNoInSql = "";
                    if (deptList.Length > 0)
                    {
                        if (hasNoDept)
                        {
                            accNoInSql = "(DeptNo IN (SELECT * FROM List2(@DeptNoList2)) OR DeptNo IS NULL)";
                        }
                        else
                        {
                            accNoInSql = "(DeptNo IN (SELECT * FROM List2(@DeptNoList2)))";
                        }
                        cmd.Parameters.AddWithValue("@DeptNoList2", deptList.ToString());
                    }
                    else if (hasNoDept)
                    {
                        accNoInSql = "(DeptNo IS NULL)";
                    }
                    if (accNoInSql.Length > 0)
                    {
                        sql += "AND " + accNoInSql + "\n";
                    }
                }
                return sql;
            }

            /// <summary>
            /// Rows with TransDate from accDate.StartDate to accDate.EndDate, both inclusive,
            /// summed for the account filter into debit-minus-credit Value and LocalValue.
            /// </summary>
            protected override Money CalcBalanceFromGLDTL(string accNo, Dimension project, Dimension department, AccountingDate accDate)
            {
                Money amount = new Money();
                DBSetting dbSetting = myDBSetting.StartTransaction();
                try
                {
                    SqlCommand cmd = dbSetting.CreateCommand();
                    string sql = "SELECT SUM(DR) AS SUM_DR, SUM(CR) AS SUM_CR, SUM(HomeDR) AS SUM_HomeDR, SUM(HomeCR) AS SUM_HomeCR" +
                        " FROM GLDTL" +
                        " WHERE TransDate>=@FromDate" +
                        " AND TransDate<=@ToDate" +
                        " AND AccountBookKey=@AccBookKey\n";
                    cmd.Parameters.AddWithValue("@FromDate", accDate.StartDate);
                    cmd.Parameters.AddWithValue("@ToDate", accDate.EndDate);
                    cmd.Parameters.AddWithValue("@AccBookKey", myAccountBookKey);
                    sql += AddAccNoProjNoDeptNo(accNo, project, department, cmd);

                    cmd.CommandText = sql;
                    SqlDataReader dr = cmd.ExecuteReader();
                    if (dr.HasRows)
                    {
                        dr.Read();
                        if (!dr.IsDBNull(0)) amount.Value += dr.GetDecimal(0);
                        if (!dr.IsDBNull(1)) amount.Value -= dr.GetDecimal(1);
                        if (!dr.IsDBNull(2)) amount.LocalValue += dr.GetDecimal(2);
                        if (!dr.IsDBNull(3)) amount.LocalValue -= dr.GetDecimal(3);
                    }
                    dr.Close();

                    dbSetting.Commit();
                }
                catch (SqlException ex)
                {
                    DataError.HandleSqlException(ex);
                }
                finally
                {
                    dbSetting.EndTransaction();
                }

                return amount;
            }

            /// <summary>
            /// Same filters as CalcPBalance, but debits and credits stay in separate DR, CR,
            /// LocalDR and LocalCR totals.
            /// </summary>
            protected override DRCRBalance CalcDRCRBalanceFromPBalance(string accNo, Dimension project, Dimension department, int fromPeriodNo, int toPeriodNo)
            {
                DRCRBalance balance = new DRCRBalance();
                DBSetting dbSetting = myDBSetting.StartTransaction();
                try
                {
                    SqlCommand cmd = dbSetting.CreateCommand();
                    string sql = "SELECT SUM(DR) AS SUM_DR, SUM(CR) AS SUM_CR, SUM(HomeDR) AS SUM_HomeDR, SUM(HomeCR) AS SUM_HomeCR" +
                        " FROM PBalance" +
                        " WHERE PeriodNo>=@FromPeriodNo" +
                        " AND PeriodNo<=@ToPeriodNo" +
                        " AND AccountBookKey=@AccBookKey\n";
                    cmd.Parameters.AddWithValue("@FromPeriodNo", fromPeriodNo);
                    cmd.Parameters.AddWithValue("@ToPeriodNo", toPeriodNo);
                    cmd.Parameters.AddWithValue("@AccBookKey", myAccountBookKey);
                    sql += AddAccNoProjNoDeptNo(accNo, project, department, cmd);

                    cmd.CommandText = sql;
                    SqlDataReader dr = cmd.ExecuteReader();
                    if (dr.HasRows)
                    {
                        dr.Read();
                        if (!dr.IsDBNull(0)) balance.DR += dr.GetDecimal(0);
                        if (!dr.IsDBNull(1)) balance.CR += dr.GetDecimal(1);
                        if (!dr.IsDBNull(2)) balance.LocalDR += dr.GetDecimal(2);
                        if (!dr.IsDBNull(3)) balance.LocalCR += dr.GetDecimal(3);
                    }
                    dr.Close();

                    dbSetting.Commit();
                }
                catch (SqlException ex)
                {
                    DataError.HandleSqlException(ex);
                }
                finally
                {
                    dbSetting.EndTransaction();
                }

                return balance;
            }

            /// <summary>
            /// Same filters as CalcBalanceFromGLDTL, with debits and credits kept separate.
            /// </summary>
            protected override DRCRBalance CalcDRCRBalanceFromGLDTL(string accNo, Dimension project, Dimension department, AccountingDate accDate)
            {
                DRCRBalance balance = new DRCRBalance();
                DBSetting dbSetting = myDBSetting.StartTransaction();
                try
                {
                    SqlCommand cmd = dbSetting.CreateCommand();
                    string sql = "SELECT SUM(DR) AS SUM_DR, SUM(CR) AS SUM_CR, SUM(HomeDR) AS SUM_HomeDR, SUM(HomeCR) AS SUM_HomeCR" +
                        " FROM GLDTL" +
                        " WHERE TransDate>=@FromDate" +
                        " AND TransDate<=@ToDate" +
                        " AND AccountBookKey=@AccBookKey\n";
                    cmd.Parameters.AddWithValue("@FromDate", accDate.StartDate);
                    cmd.Parameters.AddWithValue("@ToDate", accDate.EndDate);
                    cmd.Parameters.AddWithValue("@AccBookKey", myAccountBookKey);
                    sql += AddAccNoProjNoDeptNo(accNo, project, department, cmd);

                    cmd.CommandText = sql;
                    SqlDataReader dr = cmd.ExecuteReader();
                    if (dr.HasRows)
                    {
                        dr.Read();
                        if (!dr.IsDBNull(0)) balance.DR += dr.GetDecimal(0);
                        if (!dr.IsDBNull(1)) balance.CR += dr.GetDecimal(1);
                        if (!dr.IsDBNull(2)) balance.LocalDR += dr.GetDecimal(2);
                        if (!dr.IsDBNull(3)) balance.LocalCR += dr.GetDecimal(3);
                    }
                    dr.Close();

                    dbSetting.Commit();
                }
                catch (SqlException ex)
                {
                    DataError.HandleSqlException(ex);
                }
                finally
                {
                    dbSetting.EndTransaction();
                }

                return balance;
            }

            /// <summary>
            /// Applies the same project and department rules as AddAccNoProjNoDeptNo, without an
            /// account filter. Queries that group by account, or that cover all stock sets or
            /// account types, use this version.
            /// </summary>
            private string AddProjNoDeptNo(Dimension project, Dimension department, SqlCommand cmd)
            {
                string sql = "";
                // PROJECT BEGIN
                if (project.Type == DimensionType.ByRange)
                {
                    if ((project.From == null) && (project.To == null))
                    {
                        sql += "AND ProjNo IS NULL\n";
                    }
                    else
                    {
                        if (project.From != null)
                        {
                            sql += "AND ProjNo >= @FromProjNo\n";
                            cmd.Parameters.AddWithValue("@FromProjNo", project.From);
                        }
                        if (project.To != null)
                        {
                            sql += "AND ProjNo <= @ToProjNo\n";
                            cmd.Parameters.AddWithValue("@ToProjNo", project.To);
                        }
                    }
                }
                else if (project.Type == DimensionType.ByIndividual)
                {
                    // ByIndividual
                    object projNo;
                    bool hasNoProj = false;
                    StringBuilder projList = new StringBuilder();
                    for (int i = 0; i < project.Count; i++)
                    {
                        projNo = project[i];
                        if (projNo == null || projNo == DBNull.Value || projNo.ToString().Length == 0)
                        {
                            hasNoProj = true;
                        }
                        else
                        {
                            ArrayList projNoList;
                            if (myIncludeAllSubProjects)
                            {
                                projNoList = myGL.GetAllSubProjects((string)projNo);
                            }
                            else
                            {
                                projNoList = new ArrayList();
                                projNoList.Add((string)projNo);
                            }
                            for (int j = 0; j < projNoList.Count; j++)
                            {
                                projList.Append(projNoList[j].ToString());
                                projList.Append("\n\r");
                            }
                        }
                    }
                    // if condition only on no proj
                    string condition = "";
                    // condition plays the role that the reused accNoInSql plays in
                    // AddAccNoProjNoDeptNo, with the same three outcomes.
                    if (projList.Length > 0)
                    {
                        if (hasNoProj)
                        {
                            condition = "(ProjNo IN (SELECT * FROM List2(@ProjNoList2)) OR ProjNo IS NULL)";
                        }
                        else
                        {
                            condition = "(ProjNo IN (SELECT * FROM List2(@ProjNoList2)))";
                        }
                        cmd.Parameters.AddWithValue("@ProjNoList2", projList.ToString());
                    }
                    else if (hasNoProj)
                    {
                        condition = "(ProjNo IS NULL)";
                    }
                    if (condition.Length > 0)
                    {
                        sql += "AND " + condition + "\n";
                    }
                }
                // PROJECT END

                // DEPARTMENT BEGIN
                if (department.Type == DimensionType.ByRange)
                {
                    if ((department.From == null) && (department.To == null))
                    {
                        sql += "AND DeptNo IS NULL\n";
                    }
                    else
                    {
                        if (department.From != null)
                        {
                            sql += "AND DeptNo >= @FromDeptNo\n";
                            cmd.Parameters.AddWithValue("@FromDeptNo", department.From);
                        }
                        if (department.To != null)
                        {
                            sql += "AND DeptNo <= @ToDeptNo\n";
                            cmd.Parameters.AddWithValue("@ToDeptNo", department.To);
                        }
                    }
                }
                else if (department.Type == DimensionType.ByIndividual)
                {
                    // ByIndividual
                    object deptNo;
                    bool hasNoDept = false;
                    StringBuilder deptList = new StringBuilder();
                    for (int i = 0; i < department.Count; i++)
                    {
                        deptNo = department[i];
                        if (deptNo == null || deptNo == DBNull.Value || deptNo.ToString().Length == 0)
                        {
                            hasNoDept = true;
                        }
                        else
                        {
                            ArrayList deptNoList;
                            if (myIncludeAllSubDepartments)
                            {
                                deptNoList = myGL.GetAllSubDepts((string)deptNo);
                            }
                            else
                            {
                                deptNoList = new ArrayList();
                                deptNoList.Add((string)deptNo);
                            }
                            for (int j = 0; j < deptNoList.Count; j++)
                            {
                                deptList.Append(deptNoList[j].ToString());
                                deptList.Append("\n\r");
                            }
                        }
                    }
                    // if condition only on no dept
                    string condition = "";
                    if (deptList.Length > 0)
                    {
                        if (hasNoDept)
                        {
                            condition = "(DeptNo IN (SELECT * FROM List2(@DeptNoList2)) OR DeptNo IS NULL)";
                        }
                        else
                        {
                            condition = "(DeptNo IN (SELECT * FROM List2(@DeptNoList2)))";
                        }
                        cmd.Parameters.AddWithValue("@DeptNoList2", deptList.ToString());
                    }
                    else if (hasNoDept)
                    {
                        condition = "(DeptNo IS NULL)";
                    }
                    if (condition.Length > 0)
                    {
                        sql += "AND " + condition + "\n";
                    }
                }
                // DEPARTMENT END

                return sql;
            }

            /// <summary>
            /// Returns one row per AccNo with summed columns for the opening period. When
            /// HandleSqlException returns after a failure, the empty DataTable created above is
            /// returned.
            /// </summary>
            protected internal override DataTable CalcAllOpeningBalance(Dimension project, Dimension department, int openingPeriodNo)
            {
                DataTable balanceTable = new DataTable();
                DBSetting dbSetting = myDBSetting.StartTransaction();
                try
                {
                    SqlCommand cmd = dbSetting.CreateCommand();
                    string sql = "SELECT AccNo, SUM(DR) AS SUM_DR, SUM(CR) AS SUM_CR, SUM(HomeDR) AS SUM_HomeDR, SUM(HomeCR) AS SUM_HomeCR" +
                        " FROM OBalance" +
                        " WHERE PeriodNo=@PeriodNo AND AccountBookKey=@AccBookKey\n";
                    cmd.Parameters.AddWithValue("@PeriodNo", openingPeriodNo);
                    cmd.Parameters.AddWithValue("@AccBookKey", myAccountBookKey);
                    sql += AddProjNoDeptNo(project, department, cmd);
                    // GROUP BY is appended after the dimension clauses so that those clauses stay
                    // part of the WHERE.
                    sql += "GROUP BY AccNo\n";

                    cmd.CommandText = sql;
                    SqlDataAdapter da = new SqlDataAdapter(cmd);
                    da.Fill(balanceTable);
                    dbSetting.Commit();
                }
                catch (SqlException ex)
                {
                    DataError.HandleSqlException(ex);
                }
                finally
                {
                    dbSetting.EndTransaction();
                }
                return balanceTable;
            }

            /// <summary>
            /// Returns one row per AccNo for PBalance periods fromPeriodNo to toPeriodNo inclusive.
            /// The AccountBalanceCache constructor merges this with ledger slices.
            /// </summary>
            protected internal override DataTable CalcAllPBalance(Dimension project, Dimension department, int fromPeriodNo, int toPeriodNo)
            {
                DataTable balanceTable = new DataTable();
                DBSetting dbSetting = myDBSetting.StartTransaction();
                try
                {
                    SqlCommand cmd = dbSetting.CreateCommand();
                    string sql = "SELECT AccNo, SUM(DR) AS SUM_DR, SUM(CR) AS SUM_CR, SUM(HomeDR) AS SUM_HomeDR, SUM(HomeCR) AS SUM_HomeCR" +
                        " FROM PBalance" +
                        " WHERE PeriodNo>=@FromPeriodNo" +
                        " AND PeriodNo<=@ToPeriodNo" +
                        " AND AccountBookKey=@AccBookKey\n";
                    cmd.Parameters.AddWithValue("@FromPeriodNo", fromPeriodNo);
                    cmd.Parameters.AddWithValue("@ToPeriodNo", toPeriodNo);
                    cmd.Parameters.AddWithValue("@AccBookKey", myAccountBookKey);
                    sql += AddProjNoDeptNo(project, department, cmd);
                    sql += "GROUP BY AccNo\n";

                    cmd.CommandText = sql;
                    SqlDataAdapter da = new SqlDataAdapter(cmd);
                    da.Fill(balanceTable);
                    dbSetting.Commit();
                }
                catch (SqlException ex)
                {
                    DataError.HandleSqlException(ex);
                }
                finally
                {
                    dbSetting.EndTransaction();
                }
                return balanceTable;
            }

            /// <summary>
            /// Sums PBalance of accounts whose GLMast SpecialAccType is 'SBS' over the period
            /// range; callers pass a single period. Unlike the methods above, it rethrows after
            /// HandleSqlException.
            /// </summary>
            protected internal override Money CalcStockBalanceFromPBalance(Dimension project, Dimension department, int fromPeriodNo, int toPeriodNo)
            {
                DBSetting dbSetting = myDBSetting.StartTransaction();
                try
                {
                    SqlCommand cmd = dbSetting.CreateCommand();
                    string sql = "SELECT SUM(DR) AS SUM_DR, SUM(CR) AS SUM_CR, SUM(HomeDR) AS SUM_HomeDR, SUM(HomeCR) AS SUM_HomeCR" +
                        " FROM PBalance A, GLMast B" +
                        " WHERE A.PeriodNo>=@FromPeriodNo" +
                        " AND A.PeriodNo<=@ToPeriodNo" +
                        " AND A.AccNo=B.AccNo AND B.SpecialAccType='SBS'" +
                        " AND A.AccountBookKey=@AccBookKey" +
                        " AND B.AccountBookKey=@AccBookKey\n";
                    cmd.Parameters.AddWithValue("@FromPeriodNo", fromPeriodNo);
                    cmd.Parameters.AddWithValue("@ToPeriodNo", toPeriodNo);
                    cmd.Parameters.AddWithValue("@AccBookKey", myAccountBookKey);
                    sql += AddProjNoDeptNo(project, department, cmd);

                    cmd.CommandText = sql;
                    SqlDataAdapter da = new SqlDataAdapter(cmd);
                    DataTable balanceTable = new DataTable();
                    da.Fill(balanceTable);
                    dbSetting.Commit();
                    // An aggregate without GROUP BY returns one row, so normally the row below is
                    // read, holding NULL sums when nothing matched. Those values are handed to
                    // Convert.ToDecimal.
                    if (balanceTable.Rows.Count == 0)
                    {
                        Money m = new Money();
                        return m;
                    }
                    DataRow dr = balanceTable.Rows[0];
                    decimal amount = Convert.ToDecimal(dr["SUM_DR"]) - Convert.ToDecimal(dr["SUM_CR"]);
                    decimal homeAmount = Convert.ToDecimal(dr["SUM_HomeDR"]) - Convert.ToDecimal(dr["SUM_HomeCR"]);
                    return new Money(amount, homeAmount);
                }
                catch (SqlException ex)
                {
                    DataError.HandleSqlException(ex);
                    // Rethrowing keeps a failed stock query from being taken as a zero stock
                    // value.
                    throw;
                }
                finally
                {
                    dbSetting.EndTransaction();
                }
            }

            /// <summary>
            /// Sums PBalance of every StockSet BalanceStock account whose OpenStock column equals
            /// accNo. When one open stock account appears in several stock sets, all of their
            /// balance stock accounts are added.
            /// </summary>
            protected internal override Money CalcStockBalanceFromPBalanceForOpenStockAccount(Dimension project, Dimension department, int fromPeriodNo, int toPeriodNo, string accNo)
            {
                DBSetting dbSetting = myDBSetting.StartTransaction();
                try
                {
                    SqlCommand cmd = dbSetting.CreateCommand();
                    string sql = "SELECT SUM(DR) AS SUM_DR, SUM(CR) AS SUM_CR, SUM(HomeDR) AS SUM_HomeDR, SUM(HomeCR) AS SUM_HomeCR" +
                        " FROM PBalance A, StockSet B" +
                        " WHERE A.PeriodNo>=@FromPeriodNo" +
                        " AND A.PeriodNo<=@ToPeriodNo" +
                        " AND B.OpenStock=@AccNo" +
                        " AND B.BalanceStock=A.AccNo" +
                        " AND A.AccountBookKey=@AccBookKey" +
                        " AND B.AccountBookKey=@AccBookKey\n";
                    cmd.Parameters.AddWithValue("@FromPeriodNo", fromPeriodNo);
                    cmd.Parameters.AddWithValue("@ToPeriodNo", toPeriodNo);
                    cmd.Parameters.AddWithValue("@AccNo", accNo);
                    cmd.Parameters.AddWithValue("@AccBookKey", myAccountBookKey);
                    sql += AddProjNoDeptNo(project, department, cmd);

                    cmd.CommandText = sql;
                    SqlDataAdapter da = new SqlDataAdapter(cmd);
                    DataTable balanceTable = new DataTable();
                    da.Fill(balanceTable);
                    dbSetting.Commit();
                    if (balanceTable.Rows.Count == 0)
                    {
                        Money m = new Money();
                        return m;
                    }
                    DataRow dr = balanceTable.Rows[0];
                    decimal amount = Convert.ToDecimal(dr["SUM_DR"]) - Convert.ToDecimal(dr["SUM_CR"]);
                    decimal homeAmount = Convert.ToDecimal(dr["SUM_HomeDR"]) - Convert.ToDecimal(dr["SUM_HomeCR"]);
                    return new Money(amount, homeAmount);
                }
                catch (SqlException ex)
                {
                    DataError.HandleSqlException(ex);
                    throw;
                }
                finally
                {
                    dbSetting.EndTransaction();
                }
            }

            protected internal override Money CalcSingleAccountBalanceFromPBalance(Dimension project, Dimension department, int fromPeriodNo, int toPeriodNo, string accNo)
            {
                DBSetting dbSetting = myDBSetting.StartTransaction();
                try
                {
                    SqlCommand cmd = dbSetting.CreateCommand();
                    string sql = "SELECT SUM(DR) AS SUM_DR, SUM(CR) AS SUM_CR, SUM(HomeDR) AS SUM_HomeDR, SUM(HomeCR) AS SUM_HomeCR" +
                        " FROM PBalance A" +
                        " WHERE A.PeriodNo>=@FromPeriodNo" +
                        " AND A.PeriodNo<=@ToPeriodNo" +
                        " AND A.AccNo=@AccNo" +
                        " AND A.AccountBookKey=@AccBookKey\n";
                    cmd.Parameters.AddWithValue("@FromPeriodNo", fromPeriodNo);
                    cmd.Parameters.AddWithValue("@ToPeriodNo", toPeriodNo);
                    cmd.Parameters.AddWithValue("@AccNo", accNo);
                    cmd.Parameters.AddWithValue("@AccBookKey", myAccountBookKey);
                    sql += AddProjNoDeptNo(project, department, cmd);

                    cmd.CommandText = sql;
                    SqlDataAdapter da = new SqlDataAdapter(cmd);
                    DataTable balanceTable = new DataTable();
                    da.Fill(balanceTable);
                    dbSetting.Commit();
                    if (balanceTable.Rows.Count == 0)
                    {
                        Money m = new Money();
                        return m;
                    }
                    DataRow dr = balanceTable.Rows[0];
                    decimal amount = Convert.ToDecimal(dr["SUM_DR"]) - Convert.ToDecimal(dr["SUM_CR"]);
                    decimal homeAmount = Convert.ToDecimal(dr["SUM_HomeDR"]) - Convert.ToDecimal(dr["SUM_HomeCR"]);
                    return new Money(amount, homeAmount);
                }
                catch (SqlException ex)
                {
                    DataError.HandleSqlException(ex);
                    throw;
                }
                finally
                {
                    dbSetting.EndTransaction();
                }
            }

            /// <summary>
            /// Returns one row per AccNo for ledger rows dated within the AccountingDate, in the
            /// same layout as the PBalance table, so the cache can merge the two.
            /// </summary>
            protected internal override DataTable CalcAllBalanceFromGLDTL(Dimension project, Dimension department, AccountingDate accDate)
            {
                DataTable balanceTable = new DataTable();
                DBSetting dbSetting = myDBSetting.StartTransaction();
                try
                {
                    SqlCommand cmd = dbSetting.CreateCommand();
                    string sql = "SELECT AccNo, SUM(DR) AS SUM_DR, SUM(CR) AS SUM_CR, SUM(HomeDR) AS SUM_HomeDR, SUM(HomeCR) AS SUM_HomeCR" +
                        " FROM GLDTL" +
                        " WHERE TransDate>=@FromDate" +
                        " AND TransDate<=@ToDate" +
                        " AND AccountBookKey=@AccBookKey\n";
                    cmd.Parameters.AddWithValue("@FromDate", accDate.StartDate);
                    cmd.Parameters.AddWithValue("@ToDate", accDate.EndDate);
                    cmd.Parameters.AddWithValue("@AccBookKey", myAccountBookKey);
                    sql += AddProjNoDeptNo(project, department, cmd);
                    sql += "GROUP BY AccNo\n";

                    cmd.CommandText = sql;
                    SqlDataAdapter da = new SqlDataAdapter(cmd);
                    da.Fill(balanceTable);
                    dbSetting.Commit();
                }
                catch (SqlException ex)
                {
                    DataError.HandleSqlException(ex);
                }
                finally
                {
                    dbSetting.EndTransaction();
                }
                return balanceTable;
            }

            /// <summary>
            /// Returns credits minus debits over accounts whose AccType row has IsBSType 'F', for
            /// the period range and dimensions.
            /// </summary>
            protected internal override Money InternalCalcProfitFromPBalance(Dimension project, Dimension department, int fromPeriodNo, int toPeriodNo)
            {
                Money amount = new Money(0m, 0m);
                DBSetting dbSetting = myDBSetting.StartTransaction();
                try
                {
                    SqlCommand cmd = dbSetting.CreateCommand();
                    string sql;
                    // With opening in YTD every such account counts, stock special types included.
                    // Otherwise accounts with SpecialAccType 'SBS', 'SCS' or 'SOS' are left out,
                    // and the explicit IS NULL keeps accounts that have no special type, which NOT
                    // IN alone would drop because comparing NULL gives unknown.
                    if (myOpeningBalanceInYTD)
                    {
                        // COALESCE on each sum makes a range with no rows read 0 - 0 = 0 instead
                        // of NULL.
                        sql = "SELECT COALESCE(SUM(A.CR),0) - COALESCE(SUM(A.DR),0) AS Profit, COALESCE(SUM(A.HomeCR),0) - COALESCE(SUM(A.HomeDR),0) AS HomeProfit" +
                        " FROM PBalance A, GLMast B, AccType C" +
                        " WHERE A.AccNo=B.AccNo AND B.AccType=C.AccType AND C.IsBSType='F'" +
                        " AND PeriodNo>=@FromPeriodNo" +
                        " AND PeriodNo<=@ToPeriodNo" +
                        " AND A.AccountBookKey=@AccBookKey" +
                        " AND B.AccountBookKey=@AccBookKey" +
                        " AND C.AccountBookKey=@AccBookKey\n";
                    }
                    else
                    {
                        sql = "SELECT COALESCE(SUM(A.CR),0) - COALESCE(SUM(A.DR),0) AS Profit, COALESCE(SUM(A.HomeCR),0) - COALESCE(SUM(A.HomeDR),0) AS HomeProfit" +
                        " FROM PBalance A, GLMast B, AccType C" +
                        " WHERE A.AccNo=B.AccNo AND B.AccType=C.AccType AND C.IsBSType='F'" +
                        " AND (B.SpecialAccType NOT IN ('SBS', 'SCS', 'SOS') OR B.SpecialAccType IS NULL)" +
                        " AND PeriodNo>=@FromPeriodNo" +
                        " AND PeriodNo<=@ToPeriodNo" +
                        " AND A.AccountBookKey=@AccBookKey" +
                        " AND B.AccountBookKey=@AccBookKey" +
                        " AND C.AccountBookKey=@AccBookKey\n";
                    }
                    cmd.Parameters.AddWithValue("@FromPeriodNo", fromPeriodNo);
                    cmd.Parameters.AddWithValue("@ToPeriodNo", toPeriodNo);
                    cmd.Parameters.AddWithValue("@AccBookKey", myAccountBookKey);
                    sql += AddProjNoDeptNo(project, department, cmd);

                    cmd.CommandText = sql;
                    SqlDataReader dr = cmd.ExecuteReader();
                    if (dr.HasRows)
                    {
                        dr.Read();
                        if (!dr.IsDBNull(0)) amount.Value += dr.GetDecimal(0);
                        if (!dr.IsDBNull(1)) amount.LocalValue += dr.GetDecimal(1);
                    }
                    dr.Close();

                    dbSetting.Commit();
                }
                catch (SqlException ex)
                {
                    DataError.HandleSqlException(ex);
                }
                finally
                {
                    dbSetting.EndTransaction();
                }

                return amount;
            }

            /// <summary>
            /// Credits minus debits from GLDTL over the AccountingDate's dates for accounts whose
            /// AccType has IsBSType 'F'. When no ledger rows match, the sums are NULL and the
            /// IsDBNull checks leave the amount at zero.
            /// </summary>
            protected internal override Money CalcProfitFromGLDTL(Dimension project, Dimension department, AccountingDate accDate)
            {
                Money amount = new Money(0m, 0m);
                DBSetting dbSetting = myDBSetting.StartTransaction();
                try
                {
                    SqlCommand cmd = dbSetting.CreateCommand();
                    string sql = "SELECT SUM(A.CR) - SUM(A.DR) AS Profit, SUM(A.HomeCR) - SUM(A.HomeDR) AS HomeProfit" +
                        " FROM GLDTL A, GLMAST B, AccType C" +
                        " WHERE A.AccNo=B.AccNo AND B.AccType=C.AccType AND C.IsBSType='F'" +
                        " AND TransDate>=@FromDate" +
                        " AND TransDate<=@ToDate" +
                        " AND A.AccountBookKey=@AccBookKey" +
                        " AND B.AccountBookKey=@AccBookKey" +
                        " AND C.AccountBookKey=@AccBookKey\n"; 
                    cmd.Parameters.AddWithValue("@FromDate", accDate.StartDate);
                    cmd.Parameters.AddWithValue("@ToDate", accDate.EndDate);
                    cmd.Parameters.AddWithValue("@AccBookKey", myAccountBookKey);
                    sql += AddProjNoDeptNo(project, department, cmd);
                    
                    cmd.CommandText = sql;
                    SqlDataReader dr = cmd.ExecuteReader();
                    if (dr.HasRows)
                    {
                        dr.Read();
                        if (!dr.IsDBNull(0)) amount.Value += dr.GetDecimal(0);
                        if (!dr.IsDBNull(1)) amount.LocalValue += dr.GetDecimal(1);
                    }
                    dr.Close();

                    dbSetting.Commit();
                }
                catch (SqlException ex)
                {
                    DataError.HandleSqlException(ex);
                }
                finally
                {
                    dbSetting.EndTransaction();
                }

                return amount;
            }

            /// <summary>
            /// Sums StockPBalance.Balance at one period for the stock sets whose column for
            /// stkAccType equals accNo. Any type other than BalanceStock or CloseStock matches on
            /// OpenStock.
            /// </summary>
            protected internal override Money InternalCalcStockBalance(Dimension project, Dimension department, int periodNo, string accNo, StockAccountType stkAccType)
            {
                Money amount = new Money(0m, 0m);
                DBSetting dbSetting = myDBSetting.StartTransaction();
                try
                {
                    SqlCommand cmd = dbSetting.CreateCommand();
                    string sql = "SELECT SUM(A.Balance)" +
                        " FROM StockPBalance A, StockSet B" +
                        " WHERE A.StockSetKey=B.StockSetKey AND A.PeriodNo=@PeriodNo" +
                        " AND A.AccountBookKey=@AccBookKey" +
                        " AND B.AccountBookKey=@AccBookKey\n";
                    if (stkAccType == CYDETOR.TelroNex.GL.StockAccountType.BalanceStock)
                    {
                        sql += "AND B.BalanceStock=@AccNo\n";
                    }
                    else if (stkAccType == CYDETOR.TelroNex.GL.StockAccountType.CloseStock)
                    {
                        sql += "AND B.CloseStock=@AccNo\n";
                    }
                    else
                    {
                        sql += "AND B.OpenStock=@AccNo\n";
                    }
                    cmd.Parameters.AddWithValue("@AccNo", accNo);
                    cmd.Parameters.AddWithValue("@PeriodNo", periodNo);
                    cmd.Parameters.AddWithValue("@AccBookKey", myAccountBookKey);
                    sql += AddProjNoDeptNo(project, department, cmd);
                    cmd.CommandText = sql;
                    object value = cmd.ExecuteScalar();
                    if (value != null)
                    {
                        amount.Value = Convert.ToDecimal(value);
                        // StockPBalance has a single Balance column, so the same figure fills both
                        // parts of the Money.
                        amount.LocalValue = amount.Value;
                    }
                    dbSetting.Commit();
                }
                catch (SqlException ex)
                {
                    DataError.HandleSqlException(ex);
                }
                finally
                {
                    dbSetting.EndTransaction();
                }
                return amount;
            }

            /// <summary>
            /// Returns the total stored stock of every stock set for the book at one period,
            /// filtered only by the dimensions.
            /// </summary>
            protected internal override Money InternalCalcStockBalance(Dimension project, Dimension department, int periodNo)
            {
                Money amount = new Money(0m, 0m);
                DBSetting dbSetting = myDBSetting.StartTransaction();
                try
                {
                    SqlCommand cmd = dbSetting.CreateCommand();
                    string sql = "SELECT SUM(A.Balance)" +
                        " FROM StockPBalance A, StockSet B" +
                        " WHERE A.StockSetKey=B.StockSetKey" +
                        " AND A.PeriodNo=@PeriodNo" +
                        " AND A.AccountBookKey=@AccBookKey" +
                        " AND B.AccountBookKey=@AccBookKey\n";
                    cmd.Parameters.AddWithValue("@PeriodNo", periodNo);
                    cmd.Parameters.AddWithValue("@AccBookKey", myAccountBookKey);
                    sql += AddProjNoDeptNo(project, department, cmd);

                    cmd.CommandText = sql;
                    object value = cmd.ExecuteScalar();
                    if (value != null)
                    {
                        amount.Value = Convert.ToDecimal(value);
                        amount.LocalValue = amount.Value;
                    }
                    dbSetting.Commit();
                }
                catch (SqlException ex)
                {
                    DataError.HandleSqlException(ex);
                }
                finally
                {
                    dbSetting.EndTransaction();
                }
                return amount;
            }

            /// <summary>
            /// Sums debit minus credit of OBalance rows that belong to StockSet balance stock
            /// accounts at periodNo, further restricted by the StockSet column for stkAccType.
            /// </summary>
            protected internal override Money CalcStockOpeningBalance(Dimension project, Dimension department, int periodNo, string accNo, StockAccountType stkAccType)
            {
                Money amount = new Money(0m, 0m);
                DBSetting dbSetting = myDBSetting.StartTransaction();
                try
                {
                    SqlCommand cmd = dbSetting.CreateCommand();
                    // COALESCE inside the sum counts a missing DR or CR as zero row by row, so a
                    // row with only a debit still contributes.
                    string sql = "SELECT SUM(COALESCE(A.DR,0) - COALESCE(A.CR,0)) AS Amount, SUM(COALESCE(A.HomeDR,0) - COALESCE(A.HomeCR,0)) AS HomeAmount" +
                        " FROM OBalance A, StockSet B" +
                        " WHERE A.AccNo=B.BalanceStock AND A.PeriodNo=@PeriodNo" +
                        " AND A.AccountBookKey=@AccBookKey" +
                        " AND B.AccountBookKey=@AccBookKey\n";
                    if (stkAccType == CYDETOR.TelroNex.GL.StockAccountType.BalanceStock)
                    {
                        sql += "AND B.BalanceStock=@AccNo\n";
                    }
                    else if (stkAccType == CYDETOR.TelroNex.GL.StockAccountType.CloseStock)
                    {
                        sql += "AND B.CloseStock=@AccNo\n";
                    }
                    else
                    {
                        sql += "AND B.OpenStock=@AccNo\n";
                    }
                    cmd.Parameters.AddWithValue("@AccNo", accNo);
                    cmd.Parameters.AddWithValue("@PeriodNo", periodNo);
                    cmd.Parameters.AddWithValue("@AccBookKey", myAccountBookKey);
                    sql += AddProjNoDeptNo(project, department, cmd);

                    cmd.CommandText = sql;
                    SqlDataReader dr = cmd.ExecuteReader();
                    if (dr.HasRows)
                    {
                        dr.Read();
                        if (!dr.IsDBNull(0)) amount.Value += dr.GetDecimal(0);
                        if (!dr.IsDBNull(1)) amount.LocalValue += dr.GetDecimal(1);
                    }
                    dr.Close();

                    dbSetting.Commit();
                }
                catch (SqlException ex)
                {
                    DataError.HandleSqlException(ex);
                }
                finally
                {
                    dbSetting.EndTransaction();
                }
                return amount;
            }

            /// <summary>
            /// Returns the OBalance debit-minus-credit total of all balance stock accounts at
            /// periodNo.
            /// </summary>
            protected internal override Money CalcStockOpeningBalance(Dimension project, Dimension department, int periodNo)
            {
                Money amount = new Money(0m, 0m);
                DBSetting dbSetting = myDBSetting.StartTransaction();
                try
                {
                    SqlCommand cmd = dbSetting.CreateCommand();
                    string sql = "SELECT SUM(COALESCE(A.DR,0) - COALESCE(A.CR,0)) AS Amount, SUM(COALESCE(A.HomeDR,0) - COALESCE(A.HomeCR,0)) AS HomeAmount" +
                        " FROM OBalance A, StockSet B" +
                        " WHERE A.AccNo=B.BalanceStock" +
                        " AND A.PeriodNo=@PeriodNo" +
                        " AND A.AccountBookKey=@AccBookKey" +
                        " AND B.AccountBookKey=@AccBookKey\n";
                    cmd.Parameters.AddWithValue("@PeriodNo", periodNo);
                    cmd.Parameters.AddWithValue("@AccBookKey", myAccountBookKey);
                    sql += AddProjNoDeptNo(project, department, cmd);

                    cmd.CommandText = sql;
                    SqlDataReader dr = cmd.ExecuteReader();
                    if (dr.HasRows)
                    {
                        dr.Read();
                        if (!dr.IsDBNull(0)) amount.Value += dr.GetDecimal(0);
                        if (!dr.IsDBNull(1)) amount.LocalValue += dr.GetDecimal(1);
                    }
                    dr.Close();

                    dbSetting.Commit();
                }
                catch (SqlException ex)
                {
                    DataError.HandleSqlException(ex);
                }
                finally
                {
                    dbSetting.EndTransaction();
                }
                return amount;
            }

            /// <summary>
            /// Returns credits minus debits from PBalance for accounts whose GLMast AccType is in
            /// accTypes. With COALESCE an empty match reads 0.
            /// </summary>
            protected internal override Money CalcByAccTypeFromPBalance(Dimension project, Dimension department, int fromPeriodNo, int toPeriodNo, string accTypes)
            {
                Money amount = new Money(0m, 0m);
                DBSetting dbSetting = myDBSetting.StartTransaction();
                try
                {
                    SqlCommand cmd = dbSetting.CreateCommand();
                    // String.Format inserts accTypes verbatim at {0}. The parameters are bound
                    // separately below.
                    string sql = String.Format("SELECT COALESCE(SUM(A.CR),0) - COALESCE(SUM(A.DR),0) AS Profit, COALESCE(SUM(A.HomeCR),0) - COALESCE(SUM(A.HomeDR),0) AS HomeProfit" +
                        " FROM PBalance A, GLMast B" +
                        " WHERE A.AccNo=B.AccNo AND B.AccType IN ({0})" +
                        " AND PeriodNo>=@FromPeriodNo" +
                        " AND PeriodNo<=@ToPeriodNo" +
                        " AND A.AccountBookKey=@AccBookKey" +
                        " AND B.AccountBookKey=@AccBookKey\n", accTypes);
                    cmd.Parameters.AddWithValue("@FromPeriodNo", fromPeriodNo);
                    cmd.Parameters.AddWithValue("@ToPeriodNo", toPeriodNo);
                    cmd.Parameters.AddWithValue("@AccBookKey", myAccountBookKey);
                    sql += AddProjNoDeptNo(project, department, cmd);

                    cmd.CommandText = sql;
                    SqlDataReader dr = cmd.ExecuteReader();
                    if (dr.HasRows)
                    {
                        dr.Read();
                        if (!dr.IsDBNull(0)) amount.Value += dr.GetDecimal(0);
                        if (!dr.IsDBNull(1)) amount.LocalValue += dr.GetDecimal(1);
                    }
                    dr.Close();

                    dbSetting.Commit();
                }
                catch (SqlException ex)
                {
                    DataError.HandleSqlException(ex);
                }
                finally
                {
                    dbSetting.EndTransaction();
                }

                return amount;
            }

            /// <summary>
            /// Returns credits minus debits from GLDTL for the listed account types over the
            /// AccountingDate's dates. With no matching rows the result is NULL, and the amount
            /// stays zero.
            /// </summary>
            protected internal override Money CalcByAccTypeFromGLDTL(Dimension project, Dimension department, AccountingDate accDate, string accTypes)
            {
                Money amount = new Money(0m, 0m);
                DBSetting dbSetting = myDBSetting.StartTransaction();
                try
                {
                    SqlCommand cmd = dbSetting.CreateCommand();
                    string sql = String.Format("SELECT SUM(A.CR) - SUM(A.DR) AS Profit, SUM(A.HomeCR) - SUM(A.HomeDR) AS HomeProfit" +
                        " FROM GLDTL A, GLMAST B" +
                        " WHERE A.AccNo=B.AccNo AND B.AccType IN ({0}) " +
                        " AND TransDate>=@FromDate" +
                        " AND TransDate<=@ToDate" +
                        " AND A.AccountBookKey=@AccBookKey" +
                        " AND B.AccountBookKey=@AccBookKey\n", accTypes);
                    cmd.Parameters.AddWithValue("@FromDate", accDate.StartDate);
                    cmd.Parameters.AddWithValue("@ToDate", accDate.EndDate);
                    cmd.Parameters.AddWithValue("@AccBookKey", myAccountBookKey);
                    sql += AddProjNoDeptNo(project, department, cmd);

                    cmd.CommandText = sql;
                    SqlDataReader dr = cmd.ExecuteReader();
                    if (dr.HasRows)
                    {
                        dr.Read();
                        if (!dr.IsDBNull(0)) amount.Value += dr.GetDecimal(0);
                        if (!dr.IsDBNull(1)) amount.LocalValue += dr.GetDecimal(1);
                    }
                    dr.Close();

                    dbSetting.Commit();
                }
                catch (SqlException ex)
                {
                    DataError.HandleSqlException(ex);
                }
                finally
                {
                    dbSetting.EndTransaction();
                }

                return amount;
            }

            private decimal GetLiveStockBalanceHelper(DBSetting newDBSetting, Dimension project, Dimension department, DateTime date, string accNo, StockAccountType stkAccType, string sql)
            {
                SqlCommand cmd = newDBSetting.CreateCommand();
                if (stkAccType == CYDETOR.TelroNex.GL.StockAccountType.BalanceStock)
                {
                    sql += "AND S.BalanceStock=@AccNo\n";
                }
                else if (stkAccType == CYDETOR.TelroNex.GL.StockAccountType.CloseStock)
                {
                    sql += "AND S.CloseStock=@AccNo\n";
                }
                else
                {
                    sql += "AND S.OpenStock=@AccNo\n";
                }
                cmd.Parameters.AddWithValue("@DocDate", date);
                cmd.Parameters.AddWithValue("@AccNo", accNo);
                cmd.Parameters.AddWithValue("@DefaultAccNo", myDefaultBalanceStockAccNo);
                cmd.Parameters.AddWithValue("@AccBookKey", myAccountBookKey);
                sql += AddProjNoDeptNo(project, department, cmd);
                cmd.CommandText = sql;
                // Each query is rounded on its own before the caller adds it, so the total is a
                // sum of rounded parts. Example with 2 places and away-from-zero rounding: parts
                // 1.005 and 2.005 give 1.01 + 2.01 = 3.02, where summing first would give 3.01.
                return RoundCurrency(Convert.ToDecimal(cmd.ExecuteScalar()));
            }

            /// <summary>
            /// Returns the live stock value up to date for one stock account, as the sum of up to
            /// six queries sharing one transaction. Two queries cover items whose group names a
            /// BalanceStockCode. Four more run only when a default balance stock account is set,
            /// and cover items whose group has no code or which have no group.
            /// </summary>
            protected override decimal GetLiveStockBalance(Dimension project, Dimension department, DateTime date, string accNo, StockAccountType stkAccType)
            {
                DBSetting newDBSetting = myDBSetting.StartTransaction();
                try
                {
                    // Items with a CostingMethod other than 0 are valued at their recorded
                    // TotalCost, and reach a stock set through the item group's BalanceStockCode.
                    // Only rows with StockControl 'T' and DocDate on or before the date count.
                    string sql = "SELECT SUM(A.TotalCost) " +
                        "FROM StockDTL A, Item B, ItemGroup G, StockSet S " +
                        "WHERE A.ItemCode=B.ItemCode AND B.ItemGroup=G.ItemGroup AND G.BalanceStockCode=S.BalanceStock " +
                        "AND A.DocDate<=@DocDate AND B.StockControl='T' AND B.CostingMethod<>0 " +
                        "AND A.AccountBookKey=@AccBookKey AND B.AccountBookKey=@AccBookKey " +
                        "AND G.AccountBookKey=@AccBookKey AND S.AccountBookKey=@AccBookKey\n";
                    decimal amt = GetLiveStockBalanceHelper(newDBSetting, project, department, date, accNo, stkAccType, sql);
                    // Items with CostingMethod 0 are valued at quantity times the cost in ItemUOM
                    // for the row's UOM, and a missing cost counts as zero.
                    sql = "SELECT SUM(ISNULL(C.Cost,0)*A.Qty) " +
                        "FROM StockDTL A, Item B, ItemUOM C, ItemGroup G, StockSet S " +
                        "WHERE A.ItemCode=B.ItemCode AND B.ItemGroup=G.ItemGroup AND A.ItemCode=C.ItemCode AND A.UOM=C.UOM " +
                        "AND G.BalanceStockCode=S.BalanceStock AND A.DocDate<=@DocDate AND B.StockControl='T' AND B.CostingMethod=0 " +
                        "AND A.AccountBookKey=@AccBookKey AND B.AccountBookKey=@AccBookKey AND G.AccountBookKey=@AccBookKey " +
                        "AND S.AccountBookKey=@AccBookKey AND C.AccountBookKey=@AccBookKey\n";
                    amt += GetLiveStockBalanceHelper(newDBSetting, project, department, date, accNo, stkAccType, sql);
                    // Items without a usable group code are charged to myDefaultBalanceStockAccNo.
                    // These are handled as two costing kinds, each split into grouped and
                    // ungrouped items, which makes four queries.
                    if (myDefaultBalanceStockAccNo.Length > 0)
                    {
                        sql = "SELECT SUM(A.TotalCost) " +
                            "FROM StockDTL A, Item B, ItemGroup G, StockSet S " +
                            "WHERE A.ItemCode=B.ItemCode AND B.ItemGroup=G.ItemGroup AND G.BalanceStockCode IS NULL AND S.BalanceStock=@DefaultAccNo " +
                            "AND A.DocDate<=@DocDate AND B.StockControl='T' AND B.CostingMethod<>0 " +
                            "AND A.AccountBookKey=@AccBookKey AND B.AccountBookKey=@AccBookKey AND G.AccountBookKey=@AccBookKey AND S.AccountBookKey=@AccBookKey\n";
                        amt += GetLiveStockBalanceHelper(newDBSetting, project, department, date, accNo, stkAccType, sql);
                        sql = "SELECT SUM(A.TotalCost) " +
                            "FROM StockDTL A, Item B, StockSet S " +
                            "WHERE A.ItemCode=B.ItemCode AND B.ItemGroup IS NULL AND S.BalanceStock=@DefaultAccNo " +
                            "AND A.DocDate<=@DocDate AND B.StockControl='T' AND B.CostingMethod<>0 " +
                            "AND A.AccountBookKey=@AccBookKey AND B.AccountBookKey=@AccBookKey AND S.AccountBookKey=@AccBookKey\n";
                        amt += GetLiveStockBalanceHelper(newDBSetting, project, department, date, accNo, stkAccType, sql);
                        sql = "SELECT SUM(ISNULL(C.Cost,0)*A.Qty) " +
                            "FROM StockDTL A, Item B, ItemUOM C, ItemGroup G, StockSet S " +
                            "WHERE A.ItemCode=B.ItemCode AND B.ItemGroup=G.ItemGroup AND A.ItemCode=C.ItemCode AND A.UOM=C.UOM " +
                            "AND G.BalanceStockCode IS NULL AND S.BalanceStock=@DefaultAccNo AND A.DocDate<=@DocDate AND B.StockControl='T' AND B.CostingMethod=0 " +
                            "AND A.AccountBookKey=@AccBookKey AND B.AccountBookKey=@AccBookKey AND G.AccountBookKey=@AccBookKey AND S.AccountBookKey=@AccBookKey " +
                            "AND C.AccountBookKey=@AccBookKey\n";
                        amt += GetLiveStockBalanceHelper(newDBSetting, project, department, date, accNo, stkAccType, sql);
                        sql = "SELECT SUM(ISNULL(C.Cost,0)*A.Qty) " +
                            "FROM StockDTL A, Item B, ItemUOM C, StockSet S " +
                            "WHERE A.ItemCode=B.ItemCode AND B.ItemGroup IS NULL AND A.ItemCode=C.ItemCode AND A.UOM=C.UOM " +
                            "AND S.BalanceStock=@DefaultAccNo AND A.DocDate<=@DocDate AND B.StockControl='T' AND B.CostingMethod=0 " +
                            "AND A.AccountBookKey=@AccBookKey AND B.AccountBookKey=@AccBookKey AND S.AccountBookKey=@AccBookKey AND C.AccountBookKey=@AccBookKey\n";
                        amt += GetLiveStockBalanceHelper(newDBSetting, project, department, date, accNo, stkAccType, sql);
                    }
                    
                    // Committed once, after all parts have run. A failure in any part rethrows,
                    // and no partial sum is returned.
                    newDBSetting.Commit();
                    return amt;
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
            /// Runs one live stock query grouped by S.BalanceStock and rounds each group's total
            /// before adding it, so the result is a sum of per-account rounded amounts. Example
            /// with 2 places: groups 1.005 and 2.005 give 3.02. Column 1 holds the sum and column 0
            /// the account.
            /// </summary>
            private decimal GetLiveStockBalanceHelper2(DBSetting newDBSetting, Dimension project, Dimension department, DateTime date, string sql)
            {
                SqlCommand cmd = newDBSetting.CreateCommand();
                cmd.Parameters.AddWithValue("@DocDate", date);
                cmd.Parameters.AddWithValue("@DefaultAccNo", myDefaultBalanceStockAccNo);
                cmd.Parameters.AddWithValue("@AccBookKey", myAccountBookKey);
                sql += AddProjNoDeptNo(project, department, cmd);
                // GROUP BY goes after the dimension filters so that those filters remain in the
                // WHERE clause.
                sql += "GROUP BY S.BalanceStock\n";
                cmd.CommandText = sql;
                DataTable balanceTable = new DataTable();
                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.Fill(balanceTable);
                decimal stockBalance = 0; 
                foreach (DataRow dr in balanceTable.Rows)
                {
                    stockBalance += RoundCurrency(Convert.ToDecimal(dr[1]));
                }
                return stockBalance;
            }

            /// <summary>
            /// Returns the live stock value up to date across all balance stock accounts, using the
            /// same six queries as the account overload but without an account filter. Each is
            /// grouped by balance stock account so that rounding happens per account.
            /// </summary>
            protected override decimal GetLiveStockBalance(Dimension project, Dimension department, DateTime date)
            {
                DBSetting newDBSetting = myDBSetting.StartTransaction();
                try
                {
                    string sql = "SELECT S.BalanceStock, SUM(A.TotalCost) " +
                        "FROM StockDTL A, Item B, ItemGroup G, StockSet S " +
                        "WHERE A.ItemCode=B.ItemCode AND B.ItemGroup=G.ItemGroup AND G.BalanceStockCode=S.BalanceStock " +
                        "AND A.DocDate<=@DocDate AND B.StockControl='T' AND B.CostingMethod<>0 " +
                        "AND A.AccountBookKey=@AccBookKey AND B.AccountBookKey=@AccBookKey " +
                        "AND G.AccountBookKey=@AccBookKey AND S.AccountBookKey=@AccBookKey\n";
                    decimal amt = GetLiveStockBalanceHelper2(newDBSetting, project, department, date, sql);
                    sql = "SELECT S.BalanceStock, SUM(ISNULL(C.Cost,0)*A.Qty) " +
                        "FROM StockDTL A, Item B, ItemUOM C, ItemGroup G, StockSet S " +
                        "WHERE A.ItemCode=B.ItemCode AND B.ItemGroup=G.ItemGroup AND A.ItemCode=C.ItemCode AND A.UOM=C.UOM " +
                        "AND G.BalanceStockCode=S.BalanceStock AND A.DocDate<=@DocDate AND B.StockControl='T' AND B.CostingMethod=0 " +
                        "AND A.AccountBookKey=@AccBookKey AND B.AccountBookKey=@AccBookKey AND G.AccountBookKey=@AccBookKey " +
                        "AND S.AccountBookKey=@AccBookKey AND C.AccountBookKey=@AccBookKey\n";
                    amt += GetLiveStockBalanceHelper2(newDBSetting, project, department, date, sql);
                    // The default-account queries run only when a default balance stock account is
                    // configured, and each of them joins through S.BalanceStock=@DefaultAccNo.
                    if (myDefaultBalanceStockAccNo.Length > 0)
                    {
                        sql = "SELECT S.BalanceStock, SUM(A.TotalCost) " +
                            "FROM StockDTL A, Item B, ItemGroup G, StockSet S " +
                            "WHERE A.ItemCode=B.ItemCode AND B.ItemGroup=G.ItemGroup AND G.BalanceStockCode IS NULL AND S.BalanceStock=@DefaultAccNo " +
                            "AND A.DocDate<=@DocDate AND B.StockControl='T' AND B.CostingMethod<>0 " +
                            "AND A.AccountBookKey=@AccBookKey AND B.AccountBookKey=@AccBookKey AND G.AccountBookKey=@AccBookKey AND S.AccountBookKey=@AccBookKey\n";
                        amt += GetLiveStockBalanceHelper2(newDBSetting, project, department, date, sql);
                        sql = "SELECT S.BalanceStock, SUM(A.TotalCost) " +
                            "FROM StockDTL A, Item B, StockSet S " +
                            "WHERE A.ItemCode=B.ItemCode AND B.ItemGroup IS NULL AND S.BalanceStock=@DefaultAccNo " +
                            "AND A.DocDate<=@DocDate AND B.StockControl='T' AND B.CostingMethod<>0 " +
                            "AND A.AccountBookKey=@AccBookKey AND B.AccountBookKey=@AccBookKey AND S.AccountBookKey=@AccBookKey\n";
                        amt += GetLiveStockBalanceHelper2(newDBSetting, project, department, date, sql);
                        sql = "SELECT S.BalanceStock, SUM(ISNULL(C.Cost,0)*A.Qty) " +
                            "FROM StockDTL A, Item B, ItemUOM C, ItemGroup G, StockSet S " +
                            "WHERE A.ItemCode=B.ItemCode AND B.ItemGroup=G.ItemGroup AND A.ItemCode=C.ItemCode AND A.UOM=C.UOM " +
                            "AND G.BalanceStockCode IS NULL AND S.BalanceStock=@DefaultAccNo AND A.DocDate<=@DocDate AND B.StockControl='T' AND B.CostingMethod=0 " +
                            "AND A.AccountBookKey=@AccBookKey AND B.AccountBookKey=@AccBookKey AND G.AccountBookKey=@AccBookKey AND S.AccountBookKey=@AccBookKey " +
                            "AND C.AccountBookKey=@AccBookKey\n";
                        amt += GetLiveStockBalanceHelper2(newDBSetting, project, department, date, sql);
                        sql = "SELECT S.BalanceStock, SUM(ISNULL(C.Cost,0)*A.Qty) " +
                            "FROM StockDTL A, Item B, ItemUOM C, StockSet S " +
                            "WHERE A.ItemCode=B.ItemCode AND B.ItemGroup IS NULL AND A.ItemCode=C.ItemCode AND A.UOM=C.UOM " +
                            "AND S.BalanceStock=@DefaultAccNo AND A.DocDate<=@DocDate AND B.StockControl='T' AND B.CostingMethod=0 " +
                            "AND A.AccountBookKey=@AccBookKey AND B.AccountBookKey=@AccBookKey AND S.AccountBookKey=@AccBookKey AND C.AccountBookKey=@AccBookKey\n";
                        amt += GetLiveStockBalanceHelper2(newDBSetting, project, department, date, sql);
                    }
                    
                    newDBSetting.Commit();
                    return amt;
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
    }
}
