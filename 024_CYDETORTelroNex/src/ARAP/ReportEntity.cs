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
        RightToLeft,
        // Captions of the aging-by-agent reports' layout option (0 = vertical/portrait, otherwise
        // horizontal/landscape); strings only, no combo lists this enum.
        [DefaultString("Vertical")]
        Vertical,
        [DefaultString("Horizontal")]
        Horizontal,
        [DefaultString("Portrait")]
        Portrait,
        [DefaultString("Landscape")]
        Landscape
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
        CreditorType,
        // Names the creditor aging by agent report uses (aliases, same values).
        AccNo = CreditorCode, CreditorName = CompanyName, SalesAgent = PurchaseAgent,
        ByArea = Area, CustomerGroup = CreditorType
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
        PurchaseAgent = CreditorAgent,
        // Names the creditor balance and statement, AP analysis by document and monthly purchase
        // and payment reports use (aliases, same values).
        Code = CreditorCode, ByCode = CreditorCode, Name = CompanyName, ByName = CompanyName, CreditorName = CompanyName,
        ByAgent = CreditorAgent, AreaCode = Area, ByArea = Area, ByCreditorType = CreditorType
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
        // Names the creditor aging by agent report uses (aliases, same values); its customer
        // group is the creditor type.
        NoGrouping = None, BySalesAgent = PurchaseAgent, ByArea = Area, ByCustomerGroup = CreditorType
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
        NoGroup = None, PurchaseAgent = CreditorAgent,
        // Names the creditor balance, AP analysis by document and monthly purchase and payment
        // reports use (aliases, same values).
        NoGrouping = None, ByAgent = CreditorAgent, AreaCode = Area, ByArea = Area, ByCreditorType = CreditorType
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
        DebtorType,
        // Names the debtor collection by agent and aging by agent reports use (aliases, same values).
        AccountNo = DebtorCode, DebtorName = CompanyName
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
        SalesAgent = DebtorAgent,
        // Names the debtor balance, collection, statement and monthly sales and collection
        // reports use (aliases, same values).
        AccNo = DebtorCode, AccountNo = DebtorCode, Code = DebtorCode, DebtorName = CompanyName, Name = CompanyName,
        Salesman = DebtorAgent, AreaCode = Area, Type = DebtorType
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
        DebtorType,
        // Names the outstanding AR deposit listing uses (aliases, same values): its agent is the
        // deposit's own.
        SalesAgent = DocumentAgent, AreaCode = Area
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
        DebtorType,
        // The debtor collection by agent report's name for no grouping (alias, same value).
        NoDebtorGroupBy = None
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
        ControlAccount,
        // Names the debtor balance, collection, AR analysis by document and monthly sales and
        // collection reports use (aliases, same values). The AR analysis's DebtorGroupCompany
        // groups nothing (every row in one group), as None does.
        NoGrouping = None, DebtorGroupCompany = None, SalesAgent = DebtorAgent, Salesman = DebtorAgent,
        ByGroupSalesAgent = DebtorAgent, AreaCode = Area, ByGroupArea = Area, ByGroupType = DebtorType,
        // The debtor balance window takes this option out of its group-by lists (it follows every
        // listed option, so the list indices stay the enum's values).
        [DefaultString("Variable Group")]
        VariableGroup = 5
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
        BySequence = DocumentNo, BySeries = DocumentNo, Code = DocumentNo, Key = DocumentNo, RefNo = DocumentNo, Timestamp = Date,
        // The creditor aging by agent's name for its first detail order, the supplier's document number.
        ByAccountDoc = DocumentNo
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
        ByCreditorCurrency = AccountCurrency, ShowDebtorCurrency = AccountCurrency,
        UseOriginal = AccountCurrency, UseOriginalCurrency = AccountCurrency, NoConvert = AccountCurrency,
        LocalCurrencyByDoc = LocalCurrencyByDocument, LocalCurrencyByDOc = LocalCurrencyByDocument,
        LocalCurrencyByAllDoc = LocalCurrencyByDocument, LocalCurrencyByDocDate = LocalCurrencyByDocument,
        ByDocument = LocalCurrencyByDocument,
        ByDocumentCurrency = LocalCurrencyByDocument, ConvertToLocalCurrencyByDocument = LocalCurrencyByDocument,
        LocalCurrencyByCurrencyRateByDoc = LocalCurrencyByDocument, LocalCurrencyRateByDoc = LocalCurrencyByDocument,
        ShowLocalCurrencyByDoc = LocalCurrencyByDocument, PrintInLocalCurrencyByDoc = LocalCurrencyByDocument,
        UseLocalOriginalRate = LocalCurrencyByDocument, ByDocCurrencyRate = LocalCurrencyByDocument,
        DocumentRate = LocalCurrencyByDocument,
        LocalCurrencyByUserDefine = LocalCurrencyByUser, LocalCurrencyByUserDefineOnly = LocalCurrencyByUser,
        LocalCurrencyByUserDefined = LocalCurrencyByUser, ConvertToLocalCurrencyByUserDefined = LocalCurrencyByUser,
        ByUser = LocalCurrencyByUser, ByUserDefine = LocalCurrencyByUser, ByUserDefineRate = LocalCurrencyByUser,
        UserDefined = LocalCurrencyByUser, ByLocalCurrencyApply = LocalCurrencyByUser, LocalCurrencyList = LocalCurrencyByUser,
        HomeCurrency = LocalCurrencyByUser, LocalCurrencyByCurrencyRateAsAt = LocalCurrencyByUser,
        // The aging-by-agent reports' names: PM keeps the account's own currency; MC2 (also
        // LocalCurrency there) adds local amounts worked out from each document's knock-offs.
        PM = AccountCurrency, MC2 = LocalCurrencyByDocument, LocalCurrency = LocalCurrencyByDocument,
        // The creditor aging by agent report follows CreditorAging's three cases under its own
        // names: OriginalAndLocalCurrency (no local columns) is the account's currency,
        // OriginalCurrencyOnly (converted with the user's rates) is by user; its post-dated
        // cheques' All (local amounts at each document's rate) is by document, UseLocalCurrency
        // by user.
        ByCreditor = AccountCurrency, OriginalAndLocalCurrency = AccountCurrency,
        OriginalCurrencyOnly = LocalCurrencyByUser, All = LocalCurrencyByDocument, UseLocalCurrency = LocalCurrencyByUser,
        // The debtor and creditor aging and debtor balance options' names: the account's currency,
        // by document, and (the fallback when neither box is checked) by the user's rates.
        Debtor = AccountCurrency, Creditor = AccountCurrency, SourceCurrency = AccountCurrency,
        Doc = LocalCurrencyByDocument, FixedCurrency = LocalCurrencyByUser,
        // The sales credit control's name for the debtor's aging in home (local) currency at each
        // document's rate.
        HomeValue = LocalCurrencyByDocument,
        // The debtor aging by agent report's names, as its creditor twin's: NATIVE_CURRENCY (and
        // None, no local columns) keeps the account's currency (PM), HOME_CURRENCY adds the local
        // amounts at each document's rate (MC2), and its post-dated cheques' UseLocal is by user.
        NATIVE_CURRENCY = AccountCurrency, None = AccountCurrency, HOME_CURRENCY = LocalCurrencyByDocument, UseLocal = LocalCurrencyByUser,
        // The debtor aging window's name for the user-defined rates (local only or multi-currency).
        LocalCurrencyByCurrencyRate = LocalCurrencyByUser,
        // The creditor aging window's name for the same user-defined rates.
        LocalCurrencyByDocument2 = LocalCurrencyByUser
    }
}
