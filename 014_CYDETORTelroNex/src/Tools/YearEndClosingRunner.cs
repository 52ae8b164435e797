// Written for the port: YearEndClosing, the object FormYearEndClosing runs, exists nowhere in the
// tree (only its delegates and strings, in YearEndClosing.cs). Its members are the ones the form
// calls. The closing's own data-changing steps (closing balances, resetting GL, stock, sales and
// purchase documents, item opening) have no SQL anywhere in the tree, so the closing checks the
// date it is given and then refuses before it changes anything: a half-closed account book
// cannot be used (YearEndClosingStringId.AccountBookDamaged).
using System;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Common;

namespace CYDETOR.TelroNex.Tools
{
    [LocalizableString]
    public enum YearEndClosingRunnerStringId
    {
        [DefaultString("The Year End Closing steps that close balances and reset documents are not in this build; nothing was changed.")]
        ClosingStepsNotInThisBuild,
    }

    public class YearEndClosing
    {
        private DBSetting myDBSetting;
        private volatile bool myCancelled;
        private string myLastError = "";

        public event UpdateYearEndClosingActionEventHandler UpdateActionEvent;
        public event UpdateYearEndClosingCurrentProgressEventHandler UpdateCurrentProgressEvent;

        protected YearEndClosing(DBSetting dbSetting)
        {
            if (dbSetting == null)
                throw new ArgumentNullException("dbSetting");
            myDBSetting = dbSetting;
        }

        public static YearEndClosing Create(DBSetting dbSetting)
        {
            return new YearEndClosing(dbSetting);
        }

        public DBSetting DBSetting
        {
            get { return myDBSetting; }
        }

        /// <summary>The message of the last failure; empty when none.</summary>
        public string LastError
        {
            get { return myLastError; }
        }

        public bool Cancelled
        {
            get { return myCancelled; }
        }

        /// <summary>Asks a running closing to stop before its next step.</summary>
        public void Cancel()
        {
            myCancelled = true;
        }

        /// <summary>
        /// The closing date must be the last day of a month, fall in a maintained fiscal year and
        /// not precede the actual data start date. Returns the error text, or "" when it passes.
        /// </summary>
        public static string CheckYearEndDate(DateTime yearEndDate, FiscalYear fiscalYear)
        {
            DateTime date = yearEndDate.Date;
            if (date.AddDays(1).Day != 1)
                return Localizer.GetString(YearEndClosingStringId.ErrorYearEndDateIsNotLastDay);
            DateTime from, to;
            if (fiscalYear == null || !fiscalYear.GetFiscalYearDateRange(date, out from, out to))
                return Localizer.GetString(YearEndClosingStringId.ErrorYearEndDateNotInFiscalYearRange);
            if (date < fiscalYear.ActualDataStartDate.Date)
                return Localizer.GetString(YearEndClosingStringId.ErrorYearEndDateIsBeforeActualDataStartDate);
            return "";
        }

        /// <summary>
        /// Runs the closing up to the year end date. Throws AppException (with LastError set) on
        /// a failed check, on cancel, and where the closing steps are missing from this build.
        /// </summary>
        public void StartYearEndClosing(DateTime yearEndDate, YearEndClosingOption option)
        {
            myLastError = "";
            myCancelled = false;
            if (option == null)
                option = new YearEndClosingOption();

            string error = CheckYearEndDate(yearEndDate, FiscalYear.GetOrCreate(myDBSetting));
            if (error.Length == 0 && myCancelled)
                error = Localizer.GetString(YearEndClosingStringId.CancelledByUser);
            if (error.Length == 0)
            {
                OnUpdateAction(Localizer.GetString(YearEndClosingStringId.Action_CloseAccountBalance));
                error = Localizer.GetString(YearEndClosingRunnerStringId.ClosingStepsNotInThisBuild);
            }
            myLastError = error;
            OnUpdateProgress(0, 0, error);
            throw new AppException(error);
        }

        protected void OnUpdateAction(string currentAction)
        {
            UpdateYearEndClosingActionEventHandler handler = UpdateActionEvent;
            if (handler != null)
                handler(currentAction);
        }

        protected void OnUpdateProgress(int totalRecords, int currentRecord, string msg)
        {
            UpdateYearEndClosingCurrentProgressEventHandler handler = UpdateCurrentProgressEvent;
            if (handler != null)
                handler(totalRecords, currentRecord, msg);
        }
    }
}
