using System;
using System.Collections;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.Common.Exceptions;
using CYDETOR.TelroNex.Settings;

namespace CYDETOR.TelroNex.Common
{
    /// <summary>
    /// The fiscal years of one account book and the transaction-date rules they set. The years are
    /// the FiscalYear table's rows (FiscalYearName, FromDate, ToDate, IsActive), in date order; the
    /// start of the active year and the date from which actual data is kept are the registry's
    /// FiscalYearStartPeriod and ActualDataStartPeriod (period numbers, see Period). Periods can be
    /// locked in the PeriodLock table (PeriodNo, Lock). Shared per connection string, as
    /// GeneralSetting; Load reads everything again.
    /// Only the members the code calls are here; managing the years (new, edit, delete, opening
    /// balances) belongs to Tools | Manage Fiscal Year.
    /// </summary>
    public class FiscalYear
    {
        private static Hashtable myHashTable = new Hashtable();

        private DBSetting myDBSetting;
        private DataTable myFiscalYearTable;
        private Period myFiscalYearStartPeriod;
        private Period myActualDataStartPeriod;
        /// <summary>
        /// Disable and Enable come in pairs and may nest; dates are checked while no Disable is
        /// open.
        /// </summary>
        private int myDisableCount = 0;

        public FiscalYear(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            Load();
        }

        /// <summary>
        /// As GeneralSetting.GetOrCreate: an instance met while bound to a transaction is rebound
        /// to a caller outside any transaction.
        /// </summary>
        public static FiscalYear GetOrCreate(DBSetting dbSetting)
        {
            lock (myHashTable.SyncRoot)
            {
                FiscalYear fy = (FiscalYear)myHashTable[dbSetting.ConnectionString];
                if (fy != null)
                {
                    if (fy.myDBSetting.TransactionLevel > 0 && dbSetting.TransactionLevel == 0)
                        fy.myDBSetting = dbSetting;
                    return fy;
                }
                fy = new FiscalYear(dbSetting);
                myHashTable.Add(dbSetting.ConnectionString, fy);
                return fy;
            }
        }

        public void Load(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            Load();
        }

        public void Load()
        {
            DataTable table = myDBSetting.GetDataTable("SELECT FiscalYearName, FromDate, ToDate, IsActive FROM FiscalYear ORDER BY FromDate", true);
            table.TableName = "FiscalYear";
            if (table.Columns.Contains("FiscalYearName"))
                table.PrimaryKey = new DataColumn[] { table.Columns["FiscalYearName"] };
            myFiscalYearTable = table;

            DBRegistry reg = DBRegistry.Create(myDBSetting);
            myFiscalYearStartPeriod = new Period(reg.GetInt32(new RegistryID.FiscalYearStartPeriod()));
            myActualDataStartPeriod = new Period(reg.GetInt32(new RegistryID.ActualDataStartPeriod()));
        }

        /// <summary>The fiscal years, in date order (the instance's own table).</summary>
        public DataTable FiscalYearTable
        {
            get { return myFiscalYearTable; }
        }

        public DataTable GetFiscalYearTableCopy()
        {
            return myFiscalYearTable.Copy();
        }

        /// <summary>
        /// Reads the fiscal years again from the book (another user may have added one) and
        /// returns a copy of them, in date order.
        /// </summary>
        public DataTable LoadFiscalYearTable()
        {
            Load();
            return GetFiscalYearTableCopy();
        }

        /// <summary>The first period of the active fiscal year.</summary>
        public Period FiscalYearStartPeriod
        {
            get { return myFiscalYearStartPeriod; }
        }

        /// <summary>The first period for which transactions are kept; before it only opening balances.</summary>
        public Period ActualDataStartPeriod
        {
            get { return myActualDataStartPeriod; }
        }

        public DateTime FiscalYearStartDate
        {
            get { return myFiscalYearStartPeriod.Date; }
        }

        public DateTime ActualDataStartDate
        {
            get { return myActualDataStartPeriod.Date; }
        }

        /// <summary>
        /// True when actual data starts after the start of the fiscal year, so the balances brought
        /// in are year-to-date figures rather than the opening balance of the year.
        /// </summary>
        public bool OpeningBalanceInYTD
        {
            get { return myActualDataStartPeriod.PeriodNo > myFiscalYearStartPeriod.PeriodNo; }
        }

        public void DisableTransactionDateChecking()
        {
            lock (this)
                myDisableCount++;
        }

        public void EnableTransactionDateChecking()
        {
            lock (this)
            {
                if (myDisableCount > 0)
                    myDisableCount--;
            }
        }

        /// <summary>
        /// The dates a transaction may take: from the later of the first fiscal year's start and
        /// the actual data start date, to the last fiscal year's end. False (and both dates
        /// DateTime.MinValue) when no fiscal year is maintained.
        /// </summary>
        public bool GetValidTransactionDateRange(out DateTime fromDate, out DateTime toDate)
        {
            fromDate = DateTime.MinValue;
            toDate = DateTime.MinValue;
            DataTable table = myFiscalYearTable;
            if (table == null || table.Rows.Count == 0)
                return false;
            fromDate = System.Convert.ToDateTime(table.Rows[0]["FromDate"]).Date;
            toDate = System.Convert.ToDateTime(table.Rows[table.Rows.Count - 1]["ToDate"]).Date;
            if (ActualDataStartDate > fromDate)
                fromDate = ActualDataStartDate;
            return true;
        }

        /// <summary>True when the date is inside the valid transaction date range.</summary>
        public bool IsValidTransactionDate(DateTime date)
        {
            DateTime fromDate, toDate;
            if (!GetValidTransactionDateRange(out fromDate, out toDate))
                return false;
            return date.Date >= fromDate && date.Date <= toDate;
        }

        /// <summary>
        /// The maintained fiscal year that holds the date: its start and end. False when no year
        /// holds it.
        /// </summary>
        public bool GetFiscalYearDateRange(DateTime date, out DateTime fiscalYearStartDate, out DateTime fiscalYearEndDate)
        {
            foreach (DataRow row in myFiscalYearTable.Rows)
            {
                DateTime from = System.Convert.ToDateTime(row["FromDate"]).Date;
                DateTime to = System.Convert.ToDateTime(row["ToDate"]).Date;
                if (date.Date >= from && date.Date <= to)
                {
                    fiscalYearStartDate = from;
                    fiscalYearEndDate = to;
                    return true;
                }
            }
            fiscalYearStartDate = DateTime.MinValue;
            fiscalYearEndDate = DateTime.MinValue;
            return false;
        }

        /// <summary>
        /// The first day of the fiscal year that holds the date. For a date outside the maintained
        /// years, the year is counted in twelve-month steps from the active year's start.
        /// </summary>
        public DateTime GetStartDateOfThisFiscalYear(DateTime date)
        {
            DateTime from, to;
            if (GetFiscalYearDateRange(date, out from, out to))
                return from;
            DateTime start = FiscalYearStartDate;
            while (start > date.Date)
                start = start.AddYears(-1);
            while (start.AddYears(1) <= date.Date)
                start = start.AddYears(1);
            return start;
        }

        public void CheckTransactionDate(DateTime date, string functionName, DBSetting dbSetting)
        {
            CheckTransactionDate(date, functionName, dbSetting, true);
        }

        /// <summary>
        /// Throws when a document may not take the date: NoActiveFiscalYearStartException when no
        /// fiscal year is maintained, TransactionDateNotInFiscalYearException outside the valid
        /// range, TransactionDateIsLockException when its period is locked. Nothing is checked
        /// while checking is disabled. functionName names the function doing the check (the
        /// document's table or type). Callers pass mainDate false for a document's second dates
        /// (DocDate2, tax date, returned-cheque date); those are held to the same rules.
        /// </summary>
        public void CheckTransactionDate(DateTime date, string functionName, DBSetting dbSetting, bool mainDate)
        {
            if (myDisableCount > 0)
                return;
            if (dbSetting == null)
                dbSetting = myDBSetting;

            DateTime fromDate, toDate;
            if (!GetValidTransactionDateRange(out fromDate, out toDate))
                throw new NoActiveFiscalYearStartException();
            if (date.Date < fromDate || date.Date > toDate)
                throw new TransactionDateNotInFiscalYearException(GeneralSetting.GetOrCreate(dbSetting), date, fromDate, toDate);

            object locked = dbSetting.ExecuteScalar("SELECT Lock FROM PeriodLock WHERE PeriodNo=?", new Period(date).PeriodNo);
            if (locked != null && locked != DBNull.Value && CYDETOR.Data.Convert.TextToBoolean(locked))
                throw new TransactionDateIsLockException(GeneralSetting.GetOrCreate(dbSetting), date);
        }
    }
}
