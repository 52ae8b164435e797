/*
 * Declares the shared AR and AP option enums for grouping, sorting, filtering and statements, plus
 * two callback delegates and the document update methods. Enums marked LocalizableString give each
 * member display text through DefaultString, and UpdateDocumentMethod has none. Many AP and AR
 * enums are built in parallel, so a member and its counterpart sit at the same position and hold
 * the same value. A trailing namespace block adds the journal entry doc-no strings for AP bad
 * debt.
 */
using System;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.TelroNex.Document;
using CYDETOR.Localization;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.CommonAccounting;

namespace CYDETOR.TelroNex.ARAP
{
    /// <summary>
    /// Takes only a document's key and returns nothing, so a handler must look up anything else it
    /// needs from that key.
    /// </summary>
    public delegate void PostOBTransEventHandler(long docKey);

    /// <summary>
    /// Not marked LocalizableString, so its members have no display text; the values are Old 0, New
    /// 1, NewWithSmartPostOBTrans 2.
    /// </summary>
    public enum UpdateDocumentMethod
    {
        Old,
        New,
        NewWithSmartPostOBTrans
    }

    /// <summary>
    /// Progress callback: totalRecords and currentRecord give the position, for example 50 of 200
    /// is a quarter done, and msg gives the text to show.
    /// </summary>
    public delegate void UpdateYearEndClosingCurrentProgressEventHandler(int totalRecords, int currentRecord, string msg);

    [LocalizableString]
    public enum ListingGroupByOption
    {
        [DefaultString("None")]
        None,
        /// <summary>
        /// This alias takes None's value 0, so the next plain member continues from it:
        /// CreditorCode is 1, and the list runs up to Year at 8.
        /// </summary>
        NoGroup = None,

        [DefaultString("Creditor Code")]
        CreditorCode,

        [DefaultString("Creditor Type")]
        CreditorType,

        [DefaultString("Agent")]
        Agent,

        [DefaultString("Currency")]
        Currency,

        [DefaultString("Area")]
        Area,

        [DefaultString("Date")]
        Date,

        [DefaultString("Month")]
        Month,

        /// <summary>
        /// Year is 8; the NoGrouping alias after it is a second name for None (0), and because it
        /// comes last it shifts no value.
        /// </summary>
        [DefaultString("Year")]
        Year,
        // The A/P debit note listing's name for no grouping.
        NoGrouping = None
    }

    /// <summary>
    /// Mirrors ListingGroupByOption position for position, with debtor members in place of creditor
    /// ones, so both run from None 0 to Year 8 and Agent is 3 in each.
    /// </summary>
    [LocalizableString]
    public enum ARListingGroupByOption
    {
        [DefaultString("None")]
        None,
        /// <summary>
        /// Only the NoGrouping alias exists here, so code that names NoGroup compiles against
        /// ListingGroupByOption but not against this enum.
        /// </summary>
        NoGrouping = None,

        [DefaultString("Debtor Code")]
        DebtorCode,

        [DefaultString("Debtor Type")]
        DebtorType,

        [DefaultString("Agent")]
        Agent,

        [DefaultString("Currency")]
        Currency,

        [DefaultString("Area")]
        Area,

        [DefaultString("Date")]
        Date,

        [DefaultString("Month")]
        Month,

        [DefaultString("Year")]
        Year
    }

    /// <summary>
    /// Values run CreditorCode 0 to CreditorType 4, and the AccNo alias below is also 0, so the
    /// zero default orders by creditor code.
    /// </summary>
    [LocalizableString]
    public enum CreditorMaintenanceSortByOption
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

        // The creditor listing's name for ordering by creditor code (the account number).
        AccNo = CreditorCode
    }

    /// <summary>
    /// Parallels OutstandingARInvoiceGroupOption: None 0, the code 1, the agent 2.
    /// </summary>
    [LocalizableString]
    public enum OutstandingAPInvoiceGroupOption
    {
        [DefaultString("None")]
        None, 

        [DefaultString("Creditor Code")]
        CreditorCode, 

        [DefaultString("Purchase Agent")]
        PurchaseAgent
    }

    /// <summary>
    /// Six choices, 0 to 5, in the same order as OutstandingARInvoiceSortOption, with creditor in
    /// place of debtor and purchase agent in place of sales agent.
    /// </summary>
    [LocalizableString]
    public enum OutstandingAPInvoiceSortOption
    {
        [DefaultString("Document No")]
        DocumentNo,

        [DefaultString("Document Date")]
        DocumentDate,

        [DefaultString("Due Date")]
        DueDate,

        [DefaultString("Creditor Code")]
        CreditorCode,

        [DefaultString("Company Name")]
        CompanyName,

        [DefaultString("Purchase Agent")]
        PurchaseAgent
    }

    /// <summary>
    /// Same five-slot layout as CreditorMaintenanceSortByOption, but without an AccNo alias.
    /// </summary>
    [LocalizableString]
    public enum DebtorMaintenanceSortByOption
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
    public enum OutstandingARInvoiceGroupOption
    {
        [DefaultString("None")]
        None,

        [DefaultString("Debtor Code")]
        DebtorCode,

        [DefaultString("Sales Agent")]
        SalesAgent
    }

    [LocalizableString]
    public enum OutstandingARInvoiceSortOption
    {
        [DefaultString("Document No")]
        DocumentNo,

        [DefaultString("Document Date")]
        DocumentDate,

        [DefaultString("Due Date")]
        DueDate,

        [DefaultString("Debtor Code")]
        DebtorCode,

        [DefaultString("Company Name")]
        CompanyName,

        [DefaultString("Sales Agent")]
        SalesAgent
    }

    /// <summary>
    /// These three match the first three outstanding invoice sort options in name and value:
    /// DocumentNo 0, DocumentDate 1, DueDate 2.
    /// </summary>
    [LocalizableString]
    public enum OutstandingInvoiceDetailSortOption
    {
        [DefaultString("Document No")]
        DocumentNo,

        [DefaultString("Document Date")]
        DocumentDate,

        [DefaultString("Due Date")]
        DueDate
    }

    /// <summary>
    /// DebtorCode is 0 and so the default; DebtorName is 1.
    /// </summary>
    [LocalizableString]
    public enum OverdueLetterSortOption
    {
        [DefaultString("Debtor Code")]
        DebtorCode,

        [DefaultString("Debtor Name")]
        DebtorName
    }

    [LocalizableString]
    public enum OverdueLetterDetailSortOption
    {
        [DefaultString("Invoice No.")]
        InvoiceNo,

        [DefaultString("Invoice Date")]
        InvoiceDate,

        [DefaultString("Age")]
        Age,

        /// <summary>
        /// AmountDue is 3; the alias after it is InvoiceNo's 0 and, coming last, shifts no value.
        /// </summary>
        [DefaultString("Amount Due")]
        AmountDue,

        // The overdue letter's name for ordering by document (invoice) number.
        DocumentNo = InvoiceNo
    }

    /// <summary>
    /// Three report titles, 0 to 2; PurchasePaymentAnalysisStringId repeats the same order for
    /// purchases and payments.
    /// </summary>
    [LocalizableString]
    public enum SalesAnalysisStringId
    {
        [DefaultString("Sales Analysis Report")]
        SalesAnalysisReport,

        [DefaultString("Sales & Collection Analysis Report")]
        SalesCollectionAnalysisReport,

        [DefaultString("Collection Analysis Report")]
        CollectionAnalysisReport
    }

    /// <summary>
    /// ARAnalysisGroupByOption, ARAnalysisGroupByOption2 and ARAnalysisGroupByOption3 differ only
    /// in the member at value 2 (SalesAgent, DebtorAgent, DocumentAgent); the other members match
    /// in name and value.
    /// </summary>
    [LocalizableString]
    public enum ARAnalysisGroupByOption
    {
        [DefaultString("None")]
        None,

        [DefaultString("Debtor Code")]
        DebtorCode,

        [DefaultString("Sales Agent")]
        SalesAgent,

        [DefaultString("Area")]
        Area,

        [DefaultString("Debtor Type")]
        DebtorType
    }

    [LocalizableString]
    public enum ARAnalysisGroupByOption2
    {
        [DefaultString("None")]
        None,

        [DefaultString("Debtor Code")]
        DebtorCode,

        [DefaultString("Debtor Agent")]
        DebtorAgent,

        [DefaultString("Area")]
        Area,

        [DefaultString("Debtor Type")]
        DebtorType
    }

    [LocalizableString]
    public enum ARAnalysisGroupByOption3
    {
        [DefaultString("None")]
        None,

        [DefaultString("Debtor Code")]
        DebtorCode,

        [DefaultString("Document Agent")]
        DocumentAgent,

        [DefaultString("Area")]
        Area,

        [DefaultString("Debtor Type")]
        DebtorType
    }

    [LocalizableString]
    public enum PurchasePaymentAnalysisStringId
    {
        [DefaultString("Purchase Analysis Report")]
        PurchaseAnalysisReport,

        [DefaultString("Purchase & Payment Analysis Report")]
        PurchasePaymentAnalysisReport,

        [DefaultString("Payment Analysis Report")]
        PaymentAnalysisReport
    }

    /// <summary>
    /// All is 0, so an unset ActiveOption field shows every record; Active is 1 and Inactive 2.
    /// </summary>
    [LocalizableString]
    public enum ActiveOption
    {
        [DefaultString("Show All")]
        All,

        [DefaultString("Show Active")]
        Active,

        [DefaultString("Show Inactive")]
        Inactive
    }

    /// <summary>
    /// Lines up with DebtorStatementStringID: the default 0, OpenItemOnly 1, BalanceBF 2.
    /// </summary>
    [LocalizableString]
    public enum CreditorStatementStringID
    {
        [DefaultString("Creditor Default")]
        CreditorDefault,

        [DefaultString("Open Item Only")]
        OpenItemOnly,

        [DefaultString("Balance B/F")]
        BalanceBF
    }

    [LocalizableString]
    public enum DebtorStatementStringID
    {
        [DefaultString("Debtor Default")]
        DebtorDefault,

        [DefaultString("Open Item Only")]
        OpenItemOnly,

        [DefaultString("Balance B/F")]
        BalanceBF
    }

    /// <summary>
    /// Values 0 to 3, with OutstandingInvoiceDebitNotes as the zero default.
    /// </summary>
    [LocalizableString]
    public enum OutstandingInvoiceDueType
    {
        [DefaultString("Outstanding Invoice/Debit Notes")]
        OutstandingInvoiceDebitNotes,

        [DefaultString("Undue Invoice/Debit Notes")]
        UndueInvoiceDebitNotes,

        [DefaultString("Overdue Invoice/Debit Notes")]
        OverdueInvoiceDebitNotes,

        [DefaultString("On Due Date Invoice/Debit Notes")]
        OnDueDateInvoiceDebitNotes
    }

    /// <summary>
    /// The trailing Default alias equals Exclude (0), so an unset value and Default select the same
    /// method.
    /// </summary>
    [LocalizableString]
    public enum StatementZeroBalanceMethod
    {
        [DefaultString("Exclude")]
        Exclude,

        [DefaultString("Include")]
        Include,

        [DefaultString("Include With Active Transaction Only")]
        IncludeWithActiveTransactionOnly,

        /// <summary>
        /// The creditor statement's name for the statements' default (zero balances excluded).
        /// </summary>
        Default = Exclude
    }

    /// <summary>
    /// Two statement styles: NormalStatement 0 and KnockOffStatement 1.
    /// </summary>
    [LocalizableString]
    public enum NormalKnockOffStringID
    {
        [DefaultString("Normal Statement")]
        NormalStatement,

        [DefaultString("KnockOff Statement")]
        KnockOffStatement,
    }

    /// <summary>
    /// Matches CreditorMaintenanceGroupByOption in layout, None 0 to Area 5, except at value 3,
    /// which is SalesAgent here and Agent there.
    /// </summary>
    [LocalizableString]
    public enum DebtorMaintenanceGroupByOption
    {
        [DefaultString("None")]
        None,

        [DefaultString("Debtor Code")]
        DebtorCode,

        [DefaultString("Debtor Type")]
        DebtorType,

        [DefaultString("Sales Agent")]
        SalesAgent,

        [DefaultString("Currency")]
        Currency,

        [DefaultString("Area")]
        Area
    }

    [LocalizableString]
    public enum CreditorMaintenanceGroupByOption
    {
        [DefaultString("None")]
        None,

        [DefaultString("Creditor Code")]
        CreditorCode,

        [DefaultString("Creditor Type")]
        CreditorType,

        [DefaultString("Agent")]
        Agent,

        [DefaultString("Currency")]
        Currency,

        [DefaultString("Area")]
        Area
    }
}

namespace CYDETOR.TelroNex.ARAP.APBadDebt
{
    /// <summary>
    /// SpecifyJEDocNoWillBeGeneratedBadDebtRecovery is 0 and takes no argument. Code_APIVNo is 1
    /// and needs two arguments; it has the same default text as
    /// SetCNDocNoFormatStringId.Code_APIVNo, but the two enums are separate types.
    /// </summary>
    [LocalizableString]
    public enum SetJEDocNoFormatStringId
    {
        [DefaultString("Please specify the Journal Entry Doc No. which will be generated for the bad debt recovery:")]
        SpecifyJEDocNoWillBeGeneratedBadDebtRecovery,

        [DefaultString("{0} (APIV No: {1})")]
        Code_APIVNo
    }
}
