/*
 * Holds localizable messages for the GST maintenance update form. They cover server connection
 * testing, version and password errors, an admin password prompt, the copy confirmation and one
 * progress line for each kind of GST data copied.
 */
using System.Linq;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GSTProcessor
{
    [LocalizableString]
    internal enum FormUpdateGSTMaintenanceStringId
    {
        /// <summary>
        /// SpecifyServerName2 differs only by the word 'first', which suits a step that needs a
        /// server chosen beforehand.
        /// </summary>
        [DefaultString("Please specify Server Name.")]
        ErrorMessage_SpecifyServerName,

        [DefaultString("Test connection success.")]
        ShowMessage_TestConnectionSuccess,

        /// <summary>
        /// This text and ErrorMessage_TestConnectionFailed both end with a trailing space. Keep
        /// that space in translations if other text is appended after them.
        /// </summary>
        [DefaultString("Test connection failed. ")]
        Status_TestConnectionFailed,

        /// <summary>
        /// {0} takes the name placed before 'needs', and {1} takes the detected version.
        /// </summary>
        [DefaultString("{0} needs SQL Server 2000 with Service Pack 3 and above, but your version is {1}.")]
        ErrorMessage_SQLVersion,

        [DefaultString("Please check your SA Password.")]
        ErrorMessage_CheckSAPassword,

        [DefaultString("Test connection failed. Please check your Database Server Information. ")]
        ErrorMessage_TestConnectionFailed,

        [DefaultString("ADMIN password required")]
        ShowMessage_ADMINPasswordRequired,

        [DefaultString("Please enter the ADMIN password in order to perform this operation.")]
        ShowMessage_EnterADMINPassword,

        [DefaultString("This function is used only when copy GST Data (GST report, account, tax code and item) from other account book. Do you want to copy?")]
        ConfirmMessage_CopyGSTData,

        [DefaultString("Copy successful.")]
        ShowMessage_CopySuccessful,

        [DefaultString("Please specify a database name.")]
        ErrorMessage_SpecifyDatabaseName,

        [DefaultString("Please specify a Server Name first.")]
        ErrorMessage_SpecifyServerName2,

        [DefaultString("Login failed. Incorrect password.")]
        ErrorMessage_LoginFailedIncorrectPassword,

        /// <summary>
        /// The nine Copy entries share one shape, a label followed by a colon and {0}. Each takes
        /// one argument.
        /// </summary>
        [DefaultString("Copy User Report: {0}")]
        CopyUserReport,

        [DefaultString("Copy Tax Code: {0}")]
        CopyTaxCode,

        [DefaultString("Copy Account's Tax Code: {0}")]
        CopyAccountTaxCode,

        [DefaultString("Copy Item's Tax Code: {0}")]
        CopyItemTaxCode,

        [DefaultString("Copy Debtor's Tax Info: {0}")]
        CopyDebtorTaxInfo,

        [DefaultString("Copy Creditor's Tax Info: {0}")]
        CopyCreditorTaxInfo,

        [DefaultString("Copy Company's Tax Info: {0}")]
        CopyCompanyTaxInfo,

        [DefaultString("Copy Currency: {0}")]
        CopyCurrency,

        [DefaultString("Copy MSIC Code: {0}")]
        CopyMSICCode,
    }
}
