/*
 * Default texts for the transaction-date and fiscal-year checks: licence currency, transaction
 * date control, a missing or out-of-range fiscal year, locked periods, GST and SST processing, and
 * refused changes to the fiscal year start date. The {0}, {1} and {2} slots are composite-format
 * placeholders filled in argument order.
 */
using System;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Controller;

namespace CYDETOR.TelroNex.Common
{
    [LocalizableString]
    internal enum FiscalYearStringId
    {
        [DefaultString("Your software license cannot work on this System Currency '{0}', please obtain a new license code from software vendor.")]
        InvalidLicenseOnSystemCurrency,

        /// <summary>
        /// {0} is the cutoff date; the \n puts the note on its own line.
        /// </summary>
        [DefaultString("You cannot work on transaction date beyond {0}.\n(Note: This account book has been registered with Transaction Date Controlled.)")]
        TransactionDateControl,

        /// <summary>
        /// A warning rather than a block: {0} is the controlled date being approached.
        /// </summary>
        [DefaultString("Warning: This transaction date is approaching Transaction Controlled Date {0}, please request for your Account Book Code before you are totally blocked.")]
        ApproachingTransactionControlledDate,

        [DefaultString("No Active Fiscal Year.")]
        NoActiveFiscalYear,

        /// <summary>
        /// Three slots: {0} is the entered date, and {1} and {2} are the start and end of the
        /// maintained range.
        /// </summary>
        [DefaultString("Transaction date {0} is not in the maintained Fiscal Year Range ({1} to {2}), if you want to enter transaction date outside the Fiscal Year Range, please go to Tools | Manage Fiscal Year to add new Fiscal Year.")]
        TransactionDateNotInFiscalYear,

        [DefaultString("Transaction date {0} is locked, you can unlock it from Tools | Manage Fiscal Year | Manage Period Lock function.")]
        TransactionDateIsLock,

        /// <summary>
        /// The GST and SST texts differ only in the tax name; both refuse create, edit and delete
        /// for date {0}.
        /// </summary>
        [DefaultString("Transaction date {0} is under GST Processing, you are not allowed to create new, edit or delete the document.")]
        TransactionDateIsUnderGSTProcessing,

        [DefaultString("Transaction date {0} is under SST Processing, you are not allowed to create new, edit or delete the document.")]
        TransactionDateIsUnderSSTProcessing,

        /// <summary>
        /// The texts below are the fiscal-year checks' (FiscalYearStartDateNotOnDay1Exception and
        /// its neighbours), worded as Tools' FiscalYearStringId words them.
        /// </summary>
        [DefaultString("Fiscal Year Start Date not on day 1.")]
        FiscalYearStartDateNotDay1,

        [DefaultString("New Fiscal Year Start Date later than active Fiscal Year End Date.")]
        NewFiscalYearLaterThanActiveFiscalYearEndDate,

        /// <summary>
        /// {0} and {1} bound the date span the blocking transactions fall in; the G/L text below
        /// uses the same two slots.
        /// </summary>
        [DefaultString("There are some past A/R or past A/P transactions in between {0} and {1}, cannot change Fiscal Year Start Date.")]
        HasPastARAPTransactions,

        [DefaultString("There are some G/L transactions in between {0} and {1}, cannot change Fiscal Year Start Date.")]
        HasGLTransaction
    }
}
