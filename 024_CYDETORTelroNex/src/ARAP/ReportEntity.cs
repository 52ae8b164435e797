using System;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP
{
    /// <summary>
    /// Ways to caption the aging columns; each default string is a sample of the headings produced.
    /// </summary>
    [LocalizableString]
    public enum AgingWordFormat
    {
        [DefaultString("Current, 1 Month, ..., 12 Months")]
        MonthNumber,
        /// <summary>
        /// The sample runs backwards month by month from the latest month, across the year
        /// boundary.
        /// </summary>
        [DefaultString("Jun 2005, May 2005, ..., July 2004")]
        MonthYear,
        [DefaultString("Jun, May, ... Jul")]
        Month,
        /// <summary>
        /// The buckets step by 30 days; 360 is the twelfth step (12 × 30).
        /// </summary>
        [DefaultString("Current, >30, ..., >360")]
        GreaterThanDays,
        /// <summary>
        /// Unlike BetweenDaysWithCurrent, the first bucket here starts at 0 days and there is no
        /// separate Current column.
        /// </summary>
        [DefaultString("0-30 days, 31-60 days, ..., 331-360 days")]
        BetweenDays,
        /// <summary>
        /// Current takes the first slot, so the last day range ends at 301-330 and not at 331-360.
        /// </summary>
        [DefaultString("Current, 1-30 days, 31-60 days, ..., 301-330 days")]
        BetweenDaysWithCurrent
    }

    [LocalizableString]
    public enum AlignmentStringID
    {
        [DefaultString("Left to Right")]
        LeftToRight,
        [DefaultString("Right to Left")]
        RightToLeft
    }

    /// <summary>
    /// Sort keys for creditor reports; the three variants differ only in the agent member
    /// (Purchase, Creditor or Document Agent), and each sits at index 2.
    /// </summary>
    [LocalizableString]
    public enum CreditorSortByOption
    {
        [DefaultString("Creditor Code")]
        CreditorCode,
        [DefaultString("Company Name")]
        CompanyName,
        [DefaultString("Purchase Agent")]
        PurchaseAgent,
        [DefaultString("Area")]
        Area,
        [DefaultString("Creditor Type")]
        CreditorType
    }

    [LocalizableString]
    public enum CreditorSortByOption2
    {
        [DefaultString("Creditor Code")]
        CreditorCode,
        [DefaultString("Company Name")]
        CompanyName,
        [DefaultString("Creditor Agent")]
        CreditorAgent,
        [DefaultString("Area")]
        Area,
        [DefaultString("Creditor Type")]
        CreditorType,
        // The creditor's agent under the name part 027 uses (alias, same value).
        PurchaseAgent = CreditorAgent
    }

    /// <summary>
    /// Index 2 here is the agent on the document rather than the one on the creditor account.
    /// </summary>
    [LocalizableString]
    public enum CreditorSortByOption3
    {
        [DefaultString("Creditor Code")]
        CreditorCode,
        [DefaultString("Company Name")]
        CompanyName,
        [DefaultString("Document Agent")]
        DocumentAgent,
        [DefaultString("Area")]
        Area,
        [DefaultString("Creditor Type")]
        CreditorType
    }

    /// <summary>
    /// None is 0, so a zero or default value means no grouping.
    /// </summary>
    [LocalizableString]
    public enum CreditorGroupByOption
    {
        [DefaultString("None")]
        None,
        [DefaultString("Purchase Agent")]
        PurchaseAgent,
        [DefaultString("Area")]
        Area,
        [DefaultString("Creditor Type")]
        CreditorType,
    }

    /// <summary>
    /// The only difference from CreditorGroupByOption is that it adds ControlAccount at the end, at
    /// index 4.
    /// </summary>
    [LocalizableString]
    public enum CreditorGroupByOption2
    {
        [DefaultString("None")]
        None,
        [DefaultString("Creditor Agent")]
        CreditorAgent,
        [DefaultString("Area")]
        Area,
        [DefaultString("Creditor Type")]
        CreditorType,
        [DefaultString("Control Account")]
        ControlAccount,
        // Names part 027 uses (aliases, same values).
        NoGroup = None, PurchaseAgent = CreditorAgent
    }

    /// <summary>
    /// Mirrors CreditorSortByOption with the same member order, so index n names the same kind of
    /// key on both the debtor and creditor side.
    /// </summary>
    [LocalizableString]
    public enum DebtorSortByOption
    {
        [DefaultString("Debtor Code")]
        DebtorCode,
        [DefaultString("Company Name")]
        CompanyName,
        [DefaultString("Sales Agent")]
        SalesAgent,
        [DefaultString("Area")]
        Area,
        [DefaultString("Debtor Type")]
        DebtorType
    }

    [LocalizableString]
    public enum DebtorSortByOption2
    {
        [DefaultString("Debtor Code")]
        DebtorCode,
        [DefaultString("Company Name")]
        CompanyName,
        [DefaultString("Debtor Agent")]
        DebtorAgent,
        [DefaultString("Area")]
        Area,
        [DefaultString("Debtor Type")]
        DebtorType,
        // The debtor's agent under the name part 027 uses (alias, same value).
        SalesAgent = DebtorAgent
    }

    [LocalizableString]
    public enum DebtorSortByOption3
    {
        [DefaultString("Debtor Code")]
        DebtorCode,
        [DefaultString("Company Name")]
        CompanyName,
        [DefaultString("Document Agent")]
        DocumentAgent,
        [DefaultString("Area")]
        Area,
        [DefaultString("Debtor Type")]
        DebtorType
    }

    [LocalizableString]
    public enum DebtorGroupByOption
    {
        [DefaultString("None")]
        None,
        [DefaultString("Sales Agent")]
        SalesAgent,
        [DefaultString("Area")]
        Area,
        [DefaultString("Debtor Type")]
        DebtorType
    }

    /// <summary>
    /// Like CreditorGroupByOption2, this one adds ControlAccount as the last member.
    /// </summary>
    [LocalizableString]
    public enum DebtorGroupByOption2
    {
        [DefaultString("None")]
        None,
        [DefaultString("Debtor Agent")]
        DebtorAgent,
        [DefaultString("Area")]
        Area,
        [DefaultString("Debtor Type")]
        DebtorType,
        [DefaultString("Control Account")]
        ControlAccount
    }

    [LocalizableString]
    public enum ListingSortByOption
    {
        [DefaultString("Document No")]
        DocumentNo,
        [DefaultString("Document Date")]
        Date,
        // Names part 027's listings use for the same two orders (aliases, same values).
        DocNo = DocumentNo, ByDocNo = DocumentNo, DocDate = Date, ByDocDate = Date, DocumentDate = Date,
        // More names part 027's listings and analyses use: by sequence, series, code, key or
        // reference number is document number order; by timestamp is date order.
        BySequence = DocumentNo, BySeries = DocumentNo, Code = DocumentNo, Key = DocumentNo, RefNo = DocumentNo, Timestamp = Date
    }
}

namespace CYDETOR.TelroNex.ARAP.Report
{
    /// <summary>
    /// OpenItem and BalanceBF select the statement layouts, and Default is the 0 value.
    /// </summary>
    public enum StatementTypes
    {
        Default,
        OpenItem,
        BalanceBF
    }

    /// <summary>
    /// The third option keeps zero-balance accounts only when they have active transactions.
    /// </summary>
    public enum StatementZeroBalanceMethod
    {
        Exclude,
        Include,
        IncludeWithActiveTransactionOnly
    }

    /// <summary>
    /// Outstanding (0) is the unfiltered choice, and the other three narrow by due status.
    /// </summary>
    public enum OutstandingInvoiceDueType
    {
        Outstanding,
        UnDue,
        OverDue,
        OnDue
    }

    public enum OutstandingInvoiceGroupType
    {
        None,
        AccountCode,
        Agent
    }

    /// <summary>
    /// Member order follows the "Creditor/Debtor Currency", "Local Currency by Document" and "by
    /// User defined" captions in ARAPStringId2.
    /// </summary>
    public enum MultiCurrencyMethod
    {
        AccountCurrency,
        LocalCurrencyByDocument,
        LocalCurrencyByUser,
        // Names part 027's AR/AP reports use for the same three methods (aliases, same values):
        // amounts in the debtor's or creditor's own (original) currency; converted to local
        // currency at each document's rate; converted at the rates the user enters.
        DebtorCurrency = AccountCurrency, DebtorCurreny = AccountCurrency, CreditorCurrency = AccountCurrency,
        ByCreditorCurrency = AccountCurrency, ShowDebtorCurrency = AccountCurrency, OriginalCurrencyOnly = AccountCurrency,
        UseOriginal = AccountCurrency, UseOriginalCurrency = AccountCurrency, NoConvert = AccountCurrency,
        LocalCurrencyByDoc = LocalCurrencyByDocument, LocalCurrencyByDOc = LocalCurrencyByDocument,
        LocalCurrencyByAllDoc = LocalCurrencyByDocument, LocalCurrencyByDocDate = LocalCurrencyByDocument,
        LocalCurrencyByDocument2 = LocalCurrencyByDocument, ByDocument = LocalCurrencyByDocument,
        ByDocumentCurrency = LocalCurrencyByDocument, ConvertToLocalCurrencyByDocument = LocalCurrencyByDocument,
        LocalCurrencyByCurrencyRateByDoc = LocalCurrencyByDocument, LocalCurrencyRateByDoc = LocalCurrencyByDocument,
        ShowLocalCurrencyByDoc = LocalCurrencyByDocument, PrintInLocalCurrencyByDoc = LocalCurrencyByDocument,
        UseLocalOriginalRate = LocalCurrencyByDocument, ByDocCurrencyRate = LocalCurrencyByDocument,
        DocumentRate = LocalCurrencyByDocument,
        LocalCurrencyByUserDefine = LocalCurrencyByUser, LocalCurrencyByUserDefineOnly = LocalCurrencyByUser,
        LocalCurrencyByUserDefined = LocalCurrencyByUser, ConvertToLocalCurrencyByUserDefined = LocalCurrencyByUser,
        ByUser = LocalCurrencyByUser, ByUserDefine = LocalCurrencyByUser, ByUserDefineRate = LocalCurrencyByUser,
        UserDefined = LocalCurrencyByUser, ByLocalCurrencyApply = LocalCurrencyByUser, LocalCurrencyList = LocalCurrencyByUser,
        HomeCurrency = LocalCurrencyByUser, LocalCurrencyByCurrencyRateAsAt = LocalCurrencyByUser
    }
}
