/*
 * Defines the keys for the text used by the sales analysis by document window and report: error
 * messages, option captions, activity messages and column headings, each tied by DefaultString to
 * its built-in text. Members have no explicit values, so the compiler numbers them from zero in
 * declaration order, with ErrorMessage_Checked as 0 and each later member one higher. Inserting or
 * reordering members changes the numbers of every later member, which matters to anything that
 * keeps the numeric value.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Sales.SalesAnalysisByDocument
{
    [LocalizableString]
    public enum SalesAnalysisByDocumentStringId
    {
        [DefaultString("Please select either 1 of the checked.")]
        ErrorMessage_Checked,
        [DefaultString("Group Level 1 cannot be same with Group Level 2.")]
        ErrorMessage_Level1CannotSameWithLevel2,
        /// <summary>
        /// {0} is filled with the earliest allowed From date, and the \n breaks the message so that
        /// Please set it again stands on its own line; the message below has no placeholder and
        /// needs no argument.
        /// </summary>
        [DefaultString("The date range is set incorrectly, 'From' date must be equal or larger than {0}.\nPlease set it again.")]
        ErrorMessage_ValueDateRangeIncorrectly,
        [DefaultString("The date range is set incorrectly, 'From' date is larger than 'To' date.\nPlease set it again.")]
        ErrorMessage_DateRangeIncorrectly,

        /// <summary>
        /// Code_BasicOptions and Code_AdvancedOptions are a pair of opposite captions, as are
        /// Code_HideOptions and Code_ShowOptions. The &amp; in the hide and show texts is part of
        /// the stored string, and Windows-style captions usually read it as marking O as the access
        /// key.
        /// </summary>
        [DefaultString("Switch To Basic Options")]
        Code_BasicOptions,
        [DefaultString("Switch To Advanced Options")]
        Code_AdvancedOptions,
        [DefaultString("Hide &Options")]
        Code_HideOptions,
        [DefaultString("Show &Options")]
        Code_ShowOptions,
        /// <summary>
        /// Code_ShowBranch and ShowBranch, and likewise Code_ShowBatch and ShowBatch, are separate
        /// keys that share the same default text, so translating or changing one leaves the other
        /// as it is.
        /// </summary>
        [DefaultString("Show Branch")]
        Code_ShowBranch,
        [DefaultString("Show Empty Branch")]
        Code_ShowEmptyBranch,
        [DefaultString("Show Batch")]
        Code_ShowBatch,
        [DefaultString("Show Empty Batch")]
        Code_ShowEmptyBatch,
        
        [DefaultString("Include IV")]
        IncludeIV,
        [DefaultString("Include CS")]
        IncludeCS,
        [DefaultString("Include CN")]
        IncludeCN,
        [DefaultString("Include DN")]
        IncludeDN,
        [DefaultString("Include OS")]
        IncludeOS,
        [DefaultString("Group Level 1")]
        GroupLevel1,
        [DefaultString("Group Level 2")]
        GroupLevel2,
        [DefaultString("Show Branch")]
        ShowBranch,
        [DefaultString("Show Batch")]
        ShowBatch,
        [DefaultString("Include Empty Branch")]
        IncludeEmptyBranch,
        [DefaultString("Include Empty Batch")]
        IncludeEmptyBatch,
        [DefaultString("None")]
        None,

        [DefaultString("Calculate Balance B/F For This Fiscal Year Only")]
        CalculateBalanceForThisFiscalYearOnly,
        [DefaultString("Show In Local Currency")]
        ShowInLocalCurrency ,

        /// <summary>
        /// {0} comes before the verb, so it names whoever opened the window or ran the inquiry.
        /// </summary>
        [DefaultString("{0} opened Sales Analysis by Document window.")]
        OpenedSalesAnalysisByDocumentWindow,
        [DefaultString("{0} inquired on Sales Analysis by Document.")]
        InquiredSalesAnalysisByDocument,

        [DefaultString("Sales Analysis by Document Report")]
        SalesAnalysisByDocumentReport,

        [DefaultString("Area Code")]
        AreaCode,
        [DefaultString("Currency Code")]
        CurrencyCode,
        [DefaultString("Balance B/F")]
        BalanceBF,
        [DefaultString("Invoice")]
        Invoice,
        [DefaultString("Cash Sale")]
        CashSale,
        [DefaultString("Credit Note")]
        CreditNote,
        [DefaultString("Debit Note")]
        DebitNote,
        [DefaultString("POS")]
        POS,
        [DefaultString("Current Balance")]
        CurrentBalance,
        [DefaultString("Sales Amount")]
        SalesAmount,
        [DefaultString("Returns Amount")]
        ReturnsAmount,
        [DefaultString("Net Sales")]
        NetSales,
        [DefaultString("Balance CF")]
        BalanceCF,

        /// <summary>
        /// The quantity headings follow the amount headings above in the same order, from balance
        /// brought forward through to balance carried forward, each with Qty added.
        /// </summary>
        [DefaultString("Balance B/F Qty")]
        BalanceBFQty,
        [DefaultString("Invoice Qty")]
        InvoiceQty,
        [DefaultString("Cash Sale Qty")]
        CashSaleQty,
        [DefaultString("Credit Note Qty")]
        CreditNoteQty,
        [DefaultString("Debit Note Qty")]
        DebitNoteQty,
        [DefaultString("POS Qty")]
        POSQty,
        [DefaultString("Current Balance Qty")]
        CurrentBalanceQty,
        [DefaultString("Sales Qty")]
        SalesQty,
        [DefaultString("Returns Qty")]
        ReturnsQty,
        [DefaultString("Net Sales Qty")]
        NetSalesQty,
        [DefaultString("Balance C/F Qty")]
        BalanceCFQty,
    }
}
