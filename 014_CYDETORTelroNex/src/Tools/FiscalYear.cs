/*
 * Declares two confirmation callbacks for fiscal-year date changes, plus the internal message keys
 * used when checking fiscal years, actual data start dates and transaction date limits. Both
 * callbacks take the proposed start date first and the current start date second, and return a
 * bool. Each member of the enum carries its default English text. Messages with {0} and {1} expect
 * the two dates that bound the conflicting range, in that order.
 */
using System;
using CYDETOR.TelroNex.Common;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Application;
using DevExpress.XtraEditors;

namespace CYDETOR.TelroNex.Tools
{
    /// <summary>
    /// Both parameters are DateTime, so passing the old date first still compiles but reverses the
    /// meaning.
    /// </summary>
    public delegate bool ConfirmHasARAPTransactionDelegate(DateTime newStartDate, DateTime oldStartDate);

    /// <summary>
    /// Has the same shape as the A/R-A/P callback, but the two are distinct delegate types and
    /// cannot be assigned to each other directly; one method with a matching signature can be
    /// wrapped by either.
    /// </summary>
    public delegate bool ConfirmYTDBalanceDelegate(DateTime newStartDate, DateTime oldStartDate);

    [LocalizableString]
    internal enum FiscalYearStringId
    {
        /// <summary>
        /// {0} receives the system currency that the license does not cover.
        /// </summary>
        [DefaultString("Your software license cannot work on this System Currency '{0}', please obtain a new license code from software vendor.")]
        InvalidLicenseOnSystemCurrency,
        /// <summary>
        /// {0} is the date limit, and the \n breaks the note onto its own line.
        /// </summary>
        [DefaultString("You cannot work on transaction date beyond {0}.\n(Note: This account book has been registered with Transaction Date Controlled.)")]
        TransactionDateControl,
        [DefaultString("Warning: This transaction date is approaching Transaction Controlled Date {0}, please request for your Account Book Code before you are totally blocked.")]
        ApproachingTransactionControlledDate,
        [DefaultString("No Active Fiscal Year.")]
        NoActiveFiscalYear,
        [DefaultString("Cannot change current fiscal year start date because there are other fiscal year(s) before the active fiscal year.")]
        CannotChangeFiscalYearStartDateDueToOtherFiscalYearsBeforeActiveFiscalYear,
        [DefaultString("Cannot change current fiscal year end date because there are other fiscal year(s) after the active fiscal year.")]
        CannotChangeFiscalYearEndDateDueToOtherFiscalYearsAfterActiveFiscalYear,
        [DefaultString("Cannot change current fiscal year end date to before current fiscal year start date.")]
        CannotChangeFiscalYearEndDateToBeforeCurrentFiscalYearStartDate,
        [DefaultString("Cannot change current fiscal year end date to before actual data start date.")]
        CannotChangeFiscalYearEndDateToBeforeActualDataStartDate,
        [DefaultString("Cannot delete active fiscal year.")]
        CannotDeleteActiveFiscalYear,
        [DefaultString("Cannot delete fiscal year {0}.")]
        CannotDeleteFiscalYear,
        [DefaultString("Fiscal Year Start Date not on day 1.")]
        FiscalYearStartDateNotDay1,
        [DefaultString("Fiscal Year End Date not on last day of the month.")]
        FiscalYearEndDateNotOnLastDayOfTheMonth,
        [DefaultString("Start Date cannot greater than End Date.")]
        StartDateCannotGreaterThanEndDate,
        [DefaultString("End Date not continue to the Start Date of First Fiscal Year.")]
        EndDateNotContinueToFirstFiscalYearStartDate,
        [DefaultString("Start Date not continue from the End Date of Last Fiscal Year.")]
        StartDateNotContinueFromLastFiscalYearEndDate,
        [DefaultString("New Fiscal Year Start Date later than active Fiscal Year End Date.")]
        NewFiscalYearLaterThanActiveFiscalYearEndDate,
        [DefaultString("Actual Data Start Date not on day 1.")]
        ActualDataStartDateNotDay1,
        [DefaultString("Actual Data Start Date must be within the Active Fiscal Year (Current Fiscal Year)")]
        ActualDataStartDateMustWithinActiveFiscalYear,
        /// <summary>
        /// {0} and {1} are the dates that bound the blocking range; the next three messages use the
        /// same two-date pattern.
        /// </summary>
        [DefaultString("There are some YTD A/R or YTD A/P transactions in between {0} and {1}, cannot change Actual Data Start Date.")]
        HasYTDARAPTransactions,
        [DefaultString("There are some G/L transactions in between {0} and {1}, cannot change Actual Data Start Date.")]
        UnableToChangeActualDataStartDate_HasGLTransactions,
        [DefaultString("There are some past A/R or past A/P transactions in between {0} and {1}, cannot change Fiscal Year Start Date.")]
        HasPastARAPTransactions,
        [DefaultString("There are some G/L transactions in between {0} and {1}, cannot change Fiscal Year Start Date.")]
        HasGLTransaction,
        [DefaultString("Fiscal Year {0}")]
        FiscalYearName
    }
}
