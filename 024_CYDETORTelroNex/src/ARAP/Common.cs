/*
 * Declares the localizable captions and messages for the A/R and A/P aging and balance screens,
 * plus one delegate for switching controls on or off. Each enum member carries its default English
 * text in a DefaultString attribute, and the LocalizableString mark lets those texts be replaced
 * per language. A {0} in a text is where the caller's value is formatted in. No member here has an
 * explicit value, so both enums are numbered from 0 in declaration order.
 */
using System;
using CYDETOR.Data;
using DevExpress.XtraLayout;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Authentication;
using System.Text.RegularExpressions;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace CYDETOR.TelroNex.ARAP
{
    /// <summary>
    /// Members are numbered by position, so adding one anywhere but at the end changes the value of
    /// every member after it.
    /// </summary>
    [LocalizableString]
    public enum ARAPStringId2
    {
        [DefaultString("Invalid Index")]
        InvalidIndex,
        [DefaultString("Total Months must be greater or equal to 1")]
        TotalMonthsGreaterOrEqualOne,

        [DefaultString("Credit Limit")]
        CreditLimit,
        [DefaultString("Overdue Limit")]
        OverdueLimit,

        [DefaultString("Is Group Company?")]
        IsGroupCompany,

        [DefaultString("Creditor Account No.")]
        CreditorAccountNo,
        [DefaultString("Acc No.")]
        AccNo,
        [DefaultString("Purchase Agent")]
        PurchaseAgent,
        [DefaultString("Area Code")]
        AreaCode,
        [DefaultString("Currency Code")]
        CurrencyCode,
        [DefaultString("Creditor Type")]
        CreditorType,

        /// <summary>
        /// ReportDate and Alignment each have one {0} slot, so whoever formats them must supply
        /// exactly one argument.
        /// </summary>
        [DefaultString("Report Date: {0}")]
        ReportDate,
        [DefaultString("Detail")]
        Code_Detail,

        [DefaultString("With Details")]
        WithDetails,
        [DefaultString("With PD Cheque")]
        WithPDCheque,
        [DefaultString("With Purchase Analysis")]
        WithPurchaseAnalysis,

        [DefaultString("Alignment: {0}")]
        Alignment,

        [DefaultString("Include Zero Balance")]
        IncludeZeroBalance,

        [DefaultString("Show Group Company")]
        ShowGroupCompany,
        [DefaultString("Show Sub Company")]
        ShowSubCompany,

        [DefaultString("Use Original Document Date")]
        UseDocDate2,

        [DefaultString("Show in Local Currency")]
        ShowInLocalCurrency,
        [DefaultString("Show in Multi Currency")]
        ShowInMultiCurrency,
        [DefaultString("Show in Creditor Currency")]
        ShowInCreditorCurrency,

        [DefaultString("by User Defined")]
        ByUserDefined,
        [DefaultString("by Document")]
        ByDocument,

        [DefaultString("Creditor Currency")]
        CreditorCurrency,
        [DefaultString("Local Currency by Document")]
        LocalCurrencyByDocument,
        [DefaultString("Local Currency by User defined")]
        LocalCurrencyByUserDefined,

        [DefaultString("Sales Agent")]
        SalesAgent,

        [DefaultString("Debtor Agent")]
        DebtorAgent,
        [DefaultString("Debtor Type")]
        DebtorType,

        [DefaultString("With Sales Analysis")]
        WithSalesAnalysis,

        [DefaultString("Show in Debtor Currency")]
        ShowInDebtorCurrency,

        [DefaultString("Debtor Account No.")]
        DebtorAccountNo,
        [DefaultString("Debtor Currency")]
        DebtorCurrency,

        [DefaultString("Creditor Aging Report")]
        CreditorAgingReport,
        [DefaultString("Debtor Aging Report")]
        DebtorAgingReport
    }

    /// <summary>
    /// A handler gets a single flag, true to enable and false to disable, and returns nothing, so a
    /// subscriber cannot report a result back to the raiser.
    /// </summary>
    public delegate void ToggleEnableEventHandler(bool enable);

    [LocalizableString]
    public enum UCAgingLocalizedId
    {
        [DefaultString("Detail")]
        Detail,
        [DefaultString("Payment PDC")]
        PaymentPDC,

        /// <summary>
        /// ShowMessage_NoAccNo takes no argument, while ShowMessage_AccNo needs the account number
        /// for its {0} slot.
        /// </summary>
        [DefaultString("No AccNo provided.")]
        ShowMessage_NoAccNo,
        [DefaultString("AccNo is {0}.")]
        ShowMessage_AccNo,

        [DefaultString("Invalid file type. Not drill down function will available.")]
        ErrorMessage_InvalidFileType
    }
}
