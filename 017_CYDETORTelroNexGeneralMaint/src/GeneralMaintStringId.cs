/*
 * Declares GeneralMaintStringId, an enum whose members name the texts used by the general
 * maintenance screens: field captions, credit-term phrasings, document and entry type names,
 * audit-trail lines, validation errors, confirmation questions, and panel headers with their
 * hints. Each member carries its English text in a DefaultString attribute, and the enum as a
 * whole is marked LocalizableString, so every text is reached through its member rather than
 * written inline. Members take implicit values from 0 in declaration order. The two names at the
 * end are aliases that reuse the values of Supply and Purchase instead of adding new ones. Texts
 * containing {0} or {1} are composite format strings and need that many arguments when formatted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GeneralMaint {
    /// <summary>
    /// Every member except the final two gets its value implicitly, so Category is 0,
    /// IsCalculateBonusPoint 1, PostToGL 2, and each later member one more than the one before it.
    /// ShowMessage_RecordNotSelected ends at 652 and CannotSetPasswordForAccountantLicense at 660.
    /// Inserting or removing a member anywhere but the end shifts every later value by one, so any
    /// numeric value stored or compared outside this enum would then name a different text.
    /// </summary>
    [LocalizableString]
    public enum GeneralMaintStringId {
        /// <summary>
        /// From Category through PostCode the texts are plain captions with no braces, so they read
        /// the same whether shown as they stand or passed through String.Format. Adding a literal
        /// brace to any formatted text would need it doubled as {{ or }}, otherwise String.Format
        /// throws a FormatException.
        /// </summary>
        [DefaultString("Category")]
        Category,
        [DefaultString("Is Calculate Bonus Point")]
        IsCalculateBonusPoint,
        [DefaultString("Post To GL")]
        PostToGL,
        [DefaultString("Param Default Value")]
        ParamDefaultValue,
        [DefaultString("Param Visible")]
        ParamVisible,
        [DefaultString("Param From Percent")]
        ParamFromPercent,
        [DefaultString("Formula")]
        Formula,
        [DefaultString("Param Caption")]
        ParamCaption,
        [DefaultString("Enable")]
        Enable,
        [DefaultString("Param Decimal")]
        ParamDecimal,
        [DefaultString("Add To Calculate Extra Discount Amount")]
        AddToCalculateExtraDiscountAmount,
        [DefaultString("Add To Net Total")]
        AddToNetTotal,
        [DefaultString("Add To Analysis Net Total")]
        AddToAnalysisNetTotal,
        [DefaultString("Account No")]
        AccountNo,
        [DefaultString("Caption")]
        Caption,
        [DefaultString("Footer Name")]
        FooterName,
        [DefaultString("Document Type")]
        DocumentType,
        [DefaultString("Is Default")]
        IsDefault,
        [DefaultString("Is Zero Rate")]
        IsZeroRate,
        /// <summary>
        /// The member name is an abbreviation of the caption, so searching for the caption text
        /// will not find uses of UseTrxTaxAccNo and searching for the name will not find the
        /// caption.
        /// </summary>
        [DefaultString("Use Transaction Tax Account No.")]
        UseTrxTaxAccNo,
        [DefaultString("Accounting Basis")]
        AccountingBasis,
        [DefaultString("Add To Cost")]
        AddToCost,
        [DefaultString("Maximum Number")]
        MaximumNumber,
        [DefaultString("Format")]
        Format,
        [DefaultString("One Month One Set")]
        OneMonthOneSet,
        [DefaultString("Next Number")]
        NextNumber,
        [DefaultString("Sample")]
        Sample,
        [DefaultString("Term Type")]
        TermType,
        [DefaultString("Discount Days")]
        DiscountDays,
        [DefaultString("Terms")]
        Terms,
        [DefaultString("Discount Percent")]
        DiscountPercent,
        [DefaultString("Display Term")]
        DisplayTerm,
        [DefaultString("Term Days")]
        TermDays,
        [DefaultString("Tax Account No")]
        TaxAccountNo,
        /// <summary>
        /// The member is named TaxType but its caption reads Tax Code; the same split holds for
        /// TaxTypeCategory and BankChargeTaxType below and for the TaxType audit, error and header
        /// members further on. Go by the member name when tracing usage and by the caption when
        /// matching what a user sees.
        /// </summary>
        [DefaultString("Tax Code")]
        TaxType,
        [DefaultString("Withholding Tax Account No")]
        WithholdingTaxAccountNo,
        [DefaultString("Withholding Tax Code")]
        WithholdingTaxCode,
        [DefaultString("Withholding Tax Percentage")]
        WithholdingTaxPercentage,
        /// <summary>
        /// Shares the TaxType naming with the caption Tax Code Category; a rename of either side
        /// leaves the other unchanged, since the attribute string and the identifier are
        /// independent.
        /// </summary>
        [DefaultString("Tax Code Category")]
        TaxTypeCategory,
        /// <summary>
        /// SupplyPurchase and ReceiptPayment are combined captions with a slash; the single words
        /// Supply, Purchase, Receipt and Payment have their own members further down, at values 210
        /// to 213.
        /// </summary>
        [DefaultString("Supply/Purchase")]
        SupplyPurchase,
        [DefaultString("Receipt/Payment")]
        ReceiptPayment,
        [DefaultString("Tax Percentage")]
        TaxPercentage,
        [DefaultString("Shipping Method")]
        ShippingMethod,
        [DefaultString("Percentage")]
        Percentage,
        [DefaultString("Within Day")]
        WithinDay,
        /// <summary>
        /// Sales_Agent, with the underscore, shows the spaced caption Sales Agent, while the
        /// separate member SalesAgent further down shows SalesAgent without a space. The two are
        /// distinct values, so swapping one name for the other changes the displayed text.
        /// </summary>
        [DefaultString("Sales Agent")]
        Sales_Agent,
        [DefaultString("Image")]
        Image,
        [DefaultString("Signature")]
        Signature,
        /// <summary>
        /// Purchase_Agent follows the same pattern as Sales_Agent: its caption has a space, whereas
        /// the later member PurchaseAgent shows the joined word.
        /// </summary>
        [DefaultString("Purchase Agent")]
        Purchase_Agent,
        [DefaultString("Project No")]
        ProjectNo,
        [DefaultString("Department No")]
        DepartmentNo,
        [DefaultString("Parent Department No")]
        ParentDepartmentNo,
        [DefaultString("Parent Project No")]
        ParentProjectNo,
        [DefaultString("Price Category")]
        PriceCategory,
        [DefaultString("Purchase Code")]
        PurchaseCode,
        [DefaultString("Account Group")]
        AccountGroup,
        [DefaultString("Cash Sales Code")]
        CashSalesCode,
        [DefaultString("Purchase Discount Code")]
        PurchaseDiscountCode,
        [DefaultString("Sales Return Code")]
        SalesReturnCode,
        [DefaultString("Purchase Return Code")]
        PurchaseReturnCode,
        [DefaultString("Sales Code")]
        SalesCode,
        [DefaultString("Sales Discount Code")]
        SalesDiscountCode,
        [DefaultString("Merge Bank Charge Transaction In Bank Reconciliation")]
        MergeBankChargeTrans,
        [DefaultString("Bank Charge Percent")]
        BankChargePercent,
        [DefaultString("Bank Charge Account")]
        BankChargeAccount,
        /// <summary>
        /// The bank charge captions spell out what the member names shorten: BankChargeTaxType
        /// reads Tax Code, BankChargeTaxBRNo reads Business Reg. No, and BankChargeTaxRegisterNo
        /// reads GST Reg. No, so the names alone do not show the displayed wording.
        /// </summary>
        [DefaultString("Bank Charge Tax Code")]
        BankChargeTaxType,
        [DefaultString("Bank Charge Tax Business Reg. No")]
        BankChargeTaxBRNo,
        [DefaultString("Bank Charge GST Reg. No")]
        BankChargeTaxRegisterNo,
        [DefaultString("Bank Charge Tax Business Name")]
        BankChargeTaxBName,
        [DefaultString("Accept Cheque No")]
        AcceptChequeNo,
        [DefaultString("Bank Account")]
        BankAccount,
        [DefaultString("Receipt Format Name")]
        ReceiptFormatName,
        [DefaultString("Minimum Bank Charge")]
        MinimumBankCharge,
        [DefaultString("Next Cheque No")]
        NextChequeNo,
        [DefaultString("Payment Format Name")]
        PaymentFormatName,
        [DefaultString("Special Account Type")]
        SpecialAccountType,
        [DefaultString("Payment Type")]
        PaymentType,
        [DefaultString("Over Draft Limit")]
        OverDraftLimit,
        [DefaultString("Payment By")]
        PaymentBy,
        [DefaultString("Level")]
        Level,
        [DefaultString("Title")]
        Title,
        [DefaultString("Note")]
        Note,
        [DefaultString("ID")]
        ID,
        [DefaultString("DOB")]
        DOB,
        [DefaultString("Department")]
        Department,
        [DefaultString("Gender")]
        Gender,
        [DefaultString("Register Date")]
        RegisterDate,
        [DefaultString("Mobile Phone")]
        MobilePhone,
        [DefaultString("Opening Points")]
        OpeningPoints,
        [DefaultString("Member No")]
        MemberNo,
        [DefaultString("Individual")]
        Individual,
        [DefaultString("IM Address")]
        IMAddress,
        [DefaultString("Expiry Date")]
        ExpiryDate,
        [DefaultString("Company Name")]
        CompanyName,
        [DefaultString("Debtor Code")]
        DebtorCode,
        [DefaultString("Email Address")]
        EmailAddress,
        [DefaultString("Direct Fax")]
        DirectFax,
        [DefaultString("Direct Phone")]
        DirectPhone,
        [DefaultString("Entry Type")]
        EntryType,
        [DefaultString("Journal Type")]
        JournalType,
        [DefaultString("Debit Note Type")]
        DebitNoteType,
        [DefaultString("Tariff Code")]
        TariffCode,
        /// <summary>
        /// Debtor_Type shows Debtor Type with a space, while the later member DebtorType shows
        /// DebtorType as one word; Creditor_Type and CreditorType below repeat the pattern. Pick
        /// the member by the caption it must display.
        /// </summary>
        [DefaultString("Debtor Type")]
        Debtor_Type,
        [DefaultString("To Date")]
        ToDate,
        [DefaultString("From Date")]
        FromDate,
        [DefaultString("Exchange Gain Account")]
        ExchangeGainAccount,
        [DefaultString("Exchange Gain/Loss Journal")]
        ExchangeGainLossJournal,
        [DefaultString("Exchange Loss Account")]
        ExchangeLossAccount,
        [DefaultString("Currency Word")]
        CurrencyWord,
        [DefaultString("Currency Symbol")]
        CurrencySymbol,
        [DefaultString("Currency Code")]
        CurrencyCode,
        [DefaultString("Bank Sell Rate")]
        BankSellRate,
        [DefaultString("Bank Buy Rate")]
        BankBuyRate,
        [DefaultString("Creditor Type")]
        Creditor_Type,
        [DefaultString("Is Active")]
        IsActive,
        [DefaultString("Credit Note Type")]
        CreditNoteType,
        [DefaultString("Area Code")]
        AreaCode,
        [DefaultString("Description")]
        Description,
        [DefaultString("Contact")]
        Contact,
        [DefaultString("Name")]
        Name,
        /// <summary>
        /// The text is lower-case, unlike the captions around it, so it reads as a joining word
        /// between two values, as in a range "A to B".
        /// </summary>
        [DefaultString("to")]
        To,
        [DefaultString("Fax")]
        Fax,
        [DefaultString("Phone")]
        Phone,
        [DefaultString("Address")]
        Address,
        [DefaultString("Post Code")]
        PostCode,
        /// <summary>
        /// The New group runs from here to NewCreditTermMaintAuditTrail, 28 members, each with a
        /// single {0}. Formatting with one argument fills it in, e.g. NewAddressMaintAuditTrail
        /// with "HQ" gives "New Address: HQ". Passing no argument makes String.Format throw; extra
        /// arguments are ignored.
        /// </summary>
        [DefaultString("New Address: {0}")]
        NewAddressMaintAuditTrail,
        [DefaultString("New Area: {0}")]
        NewAreaMaintAuditTrail,
        [DefaultString("New Credit Note Type: {0}")]
        NewCreditNoteTypeMaintAuditTrail,
        [DefaultString("New Creditor Type: {0}")]
        NewCreditorTypeMaintAuditTrail,
        [DefaultString("New Currency: {0}")]
        NewCurrencyMaintAuditTrail,
        [DefaultString("New Currency Rate: {0}")]
        NewCurrencyRateMaintAuditTrail,
        [DefaultString("New Debtor Type: {0}")]
        NewDebtorTypeMaintAuditTrail,
        [DefaultString("New Debit Note Type: {0}")]
        NewDebitNoteTypeMaintAuditTrail,
        /// <summary>
        /// Values in this group run from 125 for NewAddressMaintAuditTrail upward, one per member;
        /// NewDocumentNoFormatMaintAuditTrail is 133.
        /// </summary>
        [DefaultString("New Document No Format: {0}")]
        NewDocumentNoFormatMaintAuditTrail,
        [DefaultString("New Journal Type: {0}")]
        NewJournalTypeMaintAuditTrail,
        [DefaultString("New Member: {0}")]
        NewMemberMaintAuditTrail,
        [DefaultString("New Member Type: {0}")]
        NewMemberTypeMaintAuditTrail,
        [DefaultString("New Race: {0}")]
        NewRaceMaintAuditTrail,
        [DefaultString("New Payment Method: {0}")]
        NewPaymentMethodMaintAuditTrail,
        [DefaultString("New Posting Account Group: {0}")]
        NewPostingAccountGroupMaintAuditTrail,
        [DefaultString("New Price Category: {0}")]
        NewPriceCategoryMaintAuditTrail,
        /// <summary>
        /// NewTariffCodeMaintAuditTrail, at value 141, sits after NewPriceCategoryMaintAuditTrail
        /// here, but the Edit group places its tariff member after EditTaxTypeMaintAuditTrail, so
        /// the groups are not in the same order.
        /// </summary>
        [DefaultString("New Tariff Code: {0}")]
        NewTariffCodeMaintAuditTrail,
        [DefaultString("New Top Level Project: {0}")]
        NewTopLevelProjectMaintAuditTrail,
        [DefaultString("New Top Level Department: {0}")]
        NewTopLevelDepartmentMaintAuditTrail,
        [DefaultString("New Sub-Project: {0}")]
        NewSubProjectMaintAuditTrail,
        [DefaultString("New Sub-Department: {0}")]
        NewSubDepartmentMaintAuditTrail,
        [DefaultString("New Purchase Agent: {0}")]
        NewPurchaseAgentMaintAuditTrail,
        [DefaultString("New Sales Agent: {0}")]
        NewSalesAgentMaintAuditTrail,
        [DefaultString("New Sales Agent Commission: {0}")]
        NewSalesAgentCommissionMaintAuditTrail,
        [DefaultString("New Shipping Method: {0}")]
        NewShippingMethodMaintAuditTrail,
        [DefaultString("New Tax Code: {0}")]
        NewTaxTypeMaintAuditTrail,
        [DefaultString("New Withholding Tax: {0}")]
        NewWithholdingTaxMaintAuditTrail,
        [DefaultString("New Credit Term: {0}")]
        NewCreditTermMaintAuditTrail,
        /// <summary>
        /// The Edit group runs to EditCreditTermMaintAuditTrail and has 29 members against 28 in
        /// the New and Delete groups. The extra one is EditFooterMaintAuditTrail, which has no New
        /// or Delete partner. Together with the tariff reorder, this means the value gap between a
        /// New member and its Edit partner is not constant: NewAddress 125 to EditAddress 153 is
        /// 28, but NewTariffCode 141 to EditTariffCode 179 is 38. Arithmetic on values cannot map
        /// one action onto another.
        /// </summary>
        [DefaultString("Edit Address: {0}")]
        EditAddressMaintAuditTrail,
        [DefaultString("Edit Area: {0}")]
        EditAreaMaintAuditTrail,
        [DefaultString("Edit Credit Note Type: {0}")]
        EditCreditNoteTypeMaintAuditTrail,
        [DefaultString("Edit Creditor Type: {0}")]
        EditCreditorTypeMaintAuditTrail,
        [DefaultString("Edit Currency: {0}")]
        EditCurrencyMaintAuditTrail,
        [DefaultString("Edit Currency Rate: {0}")]
        EditCurrencyRateMaintAuditTrail,
        [DefaultString("Edit Debtor Type: {0}")]
        EditDebtorTypeMaintAuditTrail,
        [DefaultString("Edit Debit Note Type: {0}")]
        EditDebitNoteTypeMaintAuditTrail,
        [DefaultString("Edit Document No Format: {0}")]
        EditDocumentNoFormatMaintAuditTrail,
        /// <summary>
        /// The only footer member among the New, Edit and Delete audit groups; footers appear
        /// elsewhere in this enum only as opened and updated audit lines, with no created or
        /// deleted text.
        /// </summary>
        [DefaultString("Edit Footer: {0}")]
        EditFooterMaintAuditTrail,
        [DefaultString("Edit Journal Type: {0}")]
        EditJournalTypeMaintAuditTrail,
        [DefaultString("Edit Member: {0}")]
        EditMemberMaintAuditTrail,
        [DefaultString("Edit Member Type: {0}")]
        EditMemberTypeMaintAuditTrail,
        [DefaultString("Edit Race: {0}")]
        EditRaceMaintAuditTrail,
        /// <summary>
        /// Unlike its New and Delete partners, this member's name has no Maint segment before
        /// AuditTrail, so code that builds or searches member names from the New or Delete pattern
        /// will not match it.
        /// </summary>
        [DefaultString("Edit Payment Method: {0}")]
        EditPaymentMethodAuditTrail,
        [DefaultString("Edit Posting Account Group: {0}")]
        EditPostingAccountGroupMaintAuditTrail,
        [DefaultString("Edit Price Category: {0}")]
        EditPriceCategoryMaintAuditTrail,
        [DefaultString("Edit Top Level Project: {0}")]
        EditTopLevelProjectMaintAuditTrail,
        [DefaultString("Edit Top Level Department: {0}")]
        EditTopLevelDepartmentMaintAuditTrail,
        [DefaultString("Edit Sub-Project: {0}")]
        EditSubProjectMaintAuditTrail,
        [DefaultString("Edit Sub-Department: {0}")]
        EditSubDepartmentMaintAuditTrail,
        [DefaultString("Edit Purchase Agent: {0}")]
        EditPurchaseAgentMaintAuditTrail,
        [DefaultString("Edit Sales Agent: {0}")]
        EditSalesAgentMaintAuditTrail,
        [DefaultString("Edit Sales Agent Commission: {0}")]
        EditSalesAgentCommissionMaintAuditTrail,
        [DefaultString("Edit Shipping Method: {0}")]
        EditShippingMethodMaintAuditTrail,
        [DefaultString("Edit Tax Code: {0}")]
        EditTaxTypeMaintAuditTrail,
        /// <summary>
        /// Placed after the tax code member here, whereas the New and Delete groups list the tariff
        /// member right after the price category member.
        /// </summary>
        [DefaultString("Edit Tariff Code: {0}")]
        EditTariffCodeMaintAuditTrail,
        [DefaultString("Edit Withholding Tax: {0}")]
        EditWithholdingTaxMaintAuditTrail,
        [DefaultString("Edit Credit Term: {0}")]
        EditCreditTermMaintAuditTrail,
        /// <summary>
        /// The Delete group runs to DeleteCreditTermMaintAuditTrail, 28 members each taking one
        /// {0}, starting at value 182. Its order matches the New group, so the gap from each New
        /// member to its Delete partner is a constant 57, e.g. NewAddress 125 to DeleteAddress 182.
        /// </summary>
        [DefaultString("Delete Address: {0}")]
        DeleteAddressMaintAuditTrail,
        [DefaultString("Delete Area: {0}")]
        DeleteAreaMaintAuditTrail,
        [DefaultString("Delete Credit Note Type: {0}")]
        DeleteCreditNoteTypeMaintAuditTrail,
        [DefaultString("Delete Creditor Type: {0}")]
        DeleteCreditorTypeMaintAuditTrail,
        [DefaultString("Delete Currency: {0}")]
        DeleteCurrencyMaintAuditTrail,
        [DefaultString("Delete Currency Rate: {0}")]
        DeleteCurrencyRateMaintAuditTrail,
        [DefaultString("Delete Debtor Type: {0}")]
        DeleteDebtorTypeMaintAuditTrail,
        [DefaultString("Delete Debit Note Type: {0}")]
        DeleteDebitNoteTypeMaintAuditTrail,
        [DefaultString("Delete Document No Format: {0}")]
        DeleteDocumentNoFormatMaintAuditTrail,
        [DefaultString("Delete Journal Type: {0}")]
        DeleteJournalTypeMaintAuditTrail,
        [DefaultString("Delete Member: {0}")]
        DeleteMemberMaintAuditTrail,
        [DefaultString("Delete Member Type: {0}")]
        DeleteMemberTypeMaintAuditTrail,
        [DefaultString("Delete Race: {0}")]
        DeleteRaceMaintAuditTrail,
        [DefaultString("Delete Payment Method: {0}")]
        DeletePaymentMethodMaintAuditTrail,
        [DefaultString("Delete Posting Account Group: {0}")]
        DeletePostingAccountGroupMaintAuditTrail,
        [DefaultString("Delete Price Category: {0}")]
        DeletePriceCategoryMaintAuditTrail,
        [DefaultString("Delete Tariff Code: {0}")]
        DeleteTariffCodeMaintAuditTrail,
        [DefaultString("Delete Top Level Project: {0}")]
        DeleteTopLevelProjectMaintAuditTrail,
        [DefaultString("Delete Top Level Department: {0}")]
        DeleteTopLevelDepartmentMaintAuditTrail,
        [DefaultString("Delete Sub-Project: {0}")]
        DeleteSubProjectMaintAuditTrail,
        [DefaultString("Delete Sub-Department: {0}")]
        DeleteSubDepartmentMaintAuditTrail,
        [DefaultString("Delete Purchase Agent: {0}")]
        DeletePurchaseAgentMaintAuditTrail,
        [DefaultString("Delete Sales Agent: {0}")]
        DeleteSalesAgentMaintAuditTrail,
        [DefaultString("Delete Sales Agent Commission: {0}")]
        DeleteSalesAgentCommissionMaintAuditTrail,
        [DefaultString("Delete Shipping Method: {0}")]
        DeleteShippingMethodMaintAuditTrail,
        [DefaultString("Delete Tax Code: {0}")]
        DeleteTaxTypeMaintAuditTrail,
        [DefaultString("Delete Withholding Tax: {0}")]
        DeleteWithholdingTaxMaintAuditTrail,
        [DefaultString("Delete Credit Term: {0}")]
        DeleteCreditTermMaintAuditTrail,
        /// <summary>
        /// Supply, Purchase, Receipt and Payment take values 210, 211, 212 and 213. The first two
        /// are also reachable through the aliases SupplyTaxTransactionType and
        /// PurchaseTaxTransactionType at the end of the enum, so moving or removing Supply or
        /// Purchase changes those aliases too.
        /// </summary>
        [DefaultString("Supply")]
        Supply,
        [DefaultString("Purchase")]
        Purchase,
        [DefaultString("Receipt")]
        Receipt,
        [DefaultString("Payment")]
        Payment,
        /// <summary>
        /// The credit-term phrasings start here. This one takes two arguments, day count then month
        /// number, with a literal th after {1}: formatting with 7 and 4 gives "7 days before 4th
        /// month end". Second, third and next month each have their own fixed members below, so
        /// their ordinal suffixes are written out instead of produced by the format.
        /// </summary>
        [DefaultString("{0} days before {1}th month end")]
        _DaysBefore_MonthEnd,
        /// <summary>
        /// Only the day count is a format item here; the month ordinal is part of the text, so one
        /// argument is enough, e.g. 10 gives "10 days before 3rd month end".
        /// </summary>
        [DefaultString("{0} days before 3rd month end")]
        _DaysBeforeThirdMonthEnd,
        [DefaultString("{0} days before 2nd month end")]
        _DaysBeforeSecondMonthEnd,
        /// <summary>
        /// Covers the next month with one argument, e.g. 5 gives "5 days before next month end";
        /// the current month has its own member, _DaysBeforeMonthEnd, further down.
        /// </summary>
        [DefaultString("{0} days before next month end")]
        _DaysBeforeNextMonthEnd,
        /// <summary>
        /// Takes only the month number, followed by a literal th: 6 gives "Last day of the 6th
        /// month". The third, second and next month variants that follow carry fixed text and need
        /// no argument.
        /// </summary>
        [DefaultString("Last day of the {0}th month")]
        LastDayOfThe_Month,
        [DefaultString("Last day of the 3rd month")]
        LastDayOfTheThirdMonth,
        [DefaultString("Last day of the 2nd month")]
        LastDayOfTheSecondMonth,
        /// <summary>
        /// Fixed text, no argument; together with LastDayOfTheMonth below it covers the two nearest
        /// month ends without formatting.
        /// </summary>
        [DefaultString("Last day of the next month")]
        LastDayOfTheNextMonth,
        /// <summary>
        /// One argument for the day count, e.g. 3 gives "3 days before month end"; this is the
        /// current-month form of the group that starts with _DaysBefore_MonthEnd.
        /// </summary>
        [DefaultString("{0} days before month end")]
        _DaysBeforeMonthEnd,
        [DefaultString("Last day of the month")]
        LastDayOfTheMonth,
        /// <summary>
        /// Two arguments, a day count followed by a literal th and then a month count: 15 and 2
        /// give "Net 15th days Next 2 Month". The single-month form below needs only the day count.
        /// </summary>
        [DefaultString("Net {0}th days Next {1} Month")]
        Net_DaysNext_Month,
        /// <summary>
        /// One argument, with th fixed after it: 20 gives "Net 20th days Next Month".
        /// </summary>
        [DefaultString("Net {0}th days Next Month")]
        Net_DaysNextMonth,
        /// <summary>
        /// The plain net form with one argument and no ordinal suffix: 30 gives "Net 30 days". This
        /// member is value 226, followed by COD at 227 and Cash at 228.
        /// </summary>
        [DefaultString("Net {0} days")]
        Net_Days,
        [DefaultString("C.O.D.")]
        COD,
        [DefaultString("Cash")]
        Cash,
        /// <summary>
        /// These fixed captions read the same as ProjectMaint_PanelHeader formatted with "Project"
        /// or "Department", but they are separate members with separate values, so a translation of
        /// one does not change the other.
        /// </summary>
        [DefaultString("Project Maintenance")]
        ProjectMaintenance,
        [DefaultString("Department Maintenance")]
        DepartmentMaintenance,
        /// <summary>
        /// Inclusive and Exclusive are a pair of captions at values 231 and 232; neither takes an
        /// argument.
        /// </summary>
        [DefaultString("Inclusive")]
        Inclusive,
        [DefaultString("Exclusive")]
        Exclusive,
        /// <summary>
        /// Document type names follow, from Invoice through PaymentMethod. The A/P entries keep the
        /// slash in their text, while the member names drop it, e.g. APInvoice.
        /// </summary>
        [DefaultString("Invoice")]
        Invoice,
        [DefaultString("Cash Sale")]
        CashSale,
        [DefaultString("Credit Note")]
        CreditNote,
        [DefaultString("Debit Note")]
        DebitNote,
        [DefaultString("A/P Invoice")]
        APInvoice,
        [DefaultString("A/P Credit Note")]
        APCreditNote,
        [DefaultString("A/P Debit Note")]
        APDebitNote,
        [DefaultString("Journal Entry")]
        JournalEntry,
        [DefaultString("Discount")]
        Discount,
        [DefaultString("Sales Tax")]
        SalesTax,
        [DefaultString("Payment Method")]
        PaymentMethod,
        /// <summary>
        /// The three entry type names. Their member names abbreviate the text, so search by the
        /// caption to find where a given wording comes from.
        /// </summary>
        [DefaultString("Journal Entry Only")]
        JournalEntryOnly,
        [DefaultString("A/R Entry or Sales Entry")]
        AREntryOrSalesEntry,
        [DefaultString("A/P Entry or Purchase Entry")]
        APEntryOrPuchaseEntry,
        /// <summary>
        /// These five captions show the joined forms CreditorType, DebtorType, PurchaseAgent and
        /// SalesAgent without spaces, unlike Creditor_Type, Debtor_Type, Purchase_Agent and
        /// Sales_Agent earlier, which show spaced text.
        /// </summary>
        [DefaultString("Area")]
        Area,
        [DefaultString("CreditorType")]
        CreditorType,
        [DefaultString("DebtorType")]
        DebtorType,
        [DefaultString("PurchaseAgent")]
        PurchaseAgent,
        [DefaultString("SalesAgent")]
        SalesAgent,
        [DefaultString("Load Logo")]
        LoadLogo,
        [DefaultString("Load Signature")]
        LoadSignature,
        /// <summary>
        /// Validation and permission errors start here. Members in this stretch mostly have no
        /// format items, so they are shown as written; the exceptions, ErrorDuplicateUserID,
        /// ErrorDuplicateUserGroup, ErrorEmptyTaxCode and ErrorCannotRemoveUserGroup, each take one
        /// {0}.
        /// </summary>
        [DefaultString("Empty Shipping Method is not allowed.")]
        EmptyShippingMethodIsNotAllowed,
        /// <summary>
        /// Value 255. A second message on the same subject, CannotSetPasswordForAccountantLicense,
        /// sits at value 660 with different wording; the two are independent members, so editing
        /// one leaves the other as it was.
        /// </summary>
        [DefaultString("Accountant License is not allowed to set password for ADMIN.")]
        ErrorSetAdminPasswordFromAccountantLicense,
        [DefaultString("Only ADMIN is allowed to set password for ADMIN.")]
        ErrorSetAdminPwrd,
        [DefaultString("User AOTG is a special system user, it is not allowed to set password.")]
        ErrorSetAOTGPwrd,
        [DefaultString("Only ADMIN is allowed to edit ADMIN user.")]
        ErrorEditAdmin,
        [DefaultString("User AOTG is a special system user, it is not allowed to edit.")]
        ErrorEditAOTG,
        /// <summary>
        /// The duplicate-value errors from here to ErrorDuplicateProjectMaintCode have no
        /// placeholder and do not name the offending value; the two after them, for user ID and
        /// user group, do.
        /// </summary>
        [DefaultString("The area code you entered is already in the system, please enter other value.")]
        ErrorDuplicateAreaCode,
        [DefaultString("The creditor type you entered is already in the system, please enter other value.")]
        ErrorDuplicateCreditorType,
        [DefaultString("The debtor type you entered is already in the system, please enter other value.")]
        ErrorDuplicateDebtorType,
        [DefaultString("The currency rate is already exist in the system, please enter other value.")]
        ErrorDuplicateCurrencyRate,
        [DefaultString("The proposed account number is already exist in the system, please enter other value.")]
        ErrorDuplicateProposedAccNo,
        [DefaultString("The Code you entered is already in the system, please enter other value.")]
        ErrorDuplicateProjectMaintCode,
        /// <summary>
        /// Takes the duplicate ID as its one argument, e.g. "U01" gives "U01 is already in the User
        /// List."; ErrorDuplicateUserGroup below works the same way for groups.
        /// </summary>
        [DefaultString("{0} is already in the User List.")]
        ErrorDuplicateUserID,
        [DefaultString("{0} is already in the User Group List.")]
        ErrorDuplicateUserGroup,
        /// <summary>
        /// The ErrorEmpty members from here on each report a single required field that was left
        /// blank; they carry no argument, so the field is named only by the text itself.
        /// </summary>
        [DefaultString("Empty Bonus Point Account No. is not allowed.")]
        ErrorEmptyBonusPointAcct,
        [DefaultString("You must enter a Credit Note Type.")]
        ErrorEmptyCreditNoteType,
        [DefaultString("Please enter a Currency Code.")]
        ErrorEmptyCurrencyCode,
        [DefaultString("You must enter a Debit Note Type.")]
        ErrorEmptyDebitNoteType,
        [DefaultString("You must enter a Tariff Code.")]
        ErrorEmptyTariffCode,
        [DefaultString("You must enter a Document Format Name.")]
        ErrorEmptyDocFormatName,
        [DefaultString("You must enter a Document Type.")]
        ErrorEmptyDocType,
        [DefaultString("You must provide a Caption for this footer.")]
        ErrorEmptyFooterCaption,
        [DefaultString("You must provide a Post To G/L account code.")]
        ErrorEmptyFooterPost,
        [DefaultString("Please provide a Discount Account")]
        ErrorEmptyFooterDiscAcct,
        [DefaultString("Please provide a Tax Account.")]
        ErrorEmptyFooterTaxAcct,
        [DefaultString("You must enter a Journal Type.")]
        ErrorEmptyJournalType,
        [DefaultString("You must select a Entry Type.")]
        ErrorEmptyEntryType,
        [DefaultString("You must choose a Payment Method Type.")]
        ErrorEmptyPaymentMethodType,
        [DefaultString("You must enter a Payment Method.")]
        ErrorEmptyPaymentMethod,
        [DefaultString("You must enter a Bank Cash Account.")]
        ErrorEmptyBankCashAcct,
        [DefaultString("You must enter a Bank Charge Account.")]
        ErrorEmptyBankChargeAcct,
        [DefaultString("You must choose a Payment Document Numbering Format.")]
        ErrorEmptyPaymentDocNumFormat,
        [DefaultString("You must choose a Receipt Document Numbering Format.")]
        ErrorEmptyReceiptDocNumFormat,
        [DefaultString("Empty Posting Account Group is not allowed.")]
        ErrorEmptyPostAcctGroup,
        [DefaultString("You must enter a Price Category.")]
        ErrorEmptyPriceCategory,
        [DefaultString("You must enter a Code.")]
        ErrorEmptyProjectMaintCode,
        [DefaultString("No data to Edit.")]
        ErrorEmptyDataToEdit,
        [DefaultString("No record found.")]
        ErrorEmptyRecordFound,
        [DefaultString("Purchase Agent cannot empty.")]
        ErrorEmptyPurchaseAgent,
        [DefaultString("You must enter a Within Days.")]
        ErrorEmptyCommWithinDay,
        [DefaultString("Sales Agent cannot empty.")]
        ErrorEmptySalesAgent,
        [DefaultString("You must enter a Shipping Method.")]
        ErrorEmptyShipMethod,
        [DefaultString("You must enter a Proposed Account No.")]
        ErrorEmptyProposedAccNo,
        [DefaultString("You must enter a Tax Code.")]
        ErrorEmptyTaxType,
        [DefaultString("You must enter a Withholding Tax Code.")]
        ErrorEmptyWithholdingTaxCode,
        [DefaultString("Currently, system does not support Standard Rated Supplies under Jeweller Scheme. Please untick it.")]
        ErrorEnableSR_JS,
        [DefaultString("You must enter a Tax Account.")]
        ErrorEmptyTaxAccNo,
        [DefaultString("You must enter a Withholding Tax Account.")]
        ErrorEmptyWithholdingTaxAccNo,
        /// <summary>
        /// A strict and a non-strict form of the same tax-rate rule: a rate of 0 breaks the rule
        /// worded in this member but satisfies the one worded in the next. Which wording applies
        /// depends on the check that raises it.
        /// </summary>
        [DefaultString("The Tax Rate must greater than zero.")]
        ErrorTaxRateGreaterThanZero,
        [DefaultString("The Tax Rate must greater or equal to zero.")]
        ErrorTaxRateGreaterOrEqualToZero,
        /// <summary>
        /// One argument is inserted between the article and Tax Code, e.g. "Purchase" gives "You
        /// must enter a Purchase Tax Code."
        /// </summary>
        [DefaultString("You must enter a {0} Tax Code.")]
        ErrorEmptyTaxCode,
        [DefaultString("Credit Term cannot empty.")]
        ErrorEmptyDisplayTerm,
        /// <summary>
        /// The limit of 30 is written into the text, not passed as an argument, so any change to
        /// the length limit also needs this string edited to match.
        /// </summary>
        [DefaultString("The maximum length of Credit Term is 30.")]
        ErrorDisplayTermOverSize,
        /// <summary>
        /// The day-count errors cover three separate failures, each with its own member: empty
        /// input (this one), a number that is not positive (ErrorNoOfDaysMustBePositive) and input
        /// that is not a number at all (ErrorInvalidNoOfDays). The month-count members below follow
        /// the same three-way split.
        /// </summary>
        [DefaultString("Number of days cannot empty.")]
        ErrorEmptyNoOfDays,
        [DefaultString("Number of days must be positive.")]
        ErrorNoOfDaysMustBePositive,
        [DefaultString("Number of days is not a number.")]
        ErrorInvalidNoOfDays,
        [DefaultString("Number of months cannot empty.")]
        ErrorEmptyNoOfMonths,
        /// <summary>
        /// ErrorEmptyCreditorType and ErrorEmptyDebtorType sit between the month-count errors in
        /// declaration order; since values follow that order, ErrorNoOfMonthsMustBePositive comes
        /// two values after ErrorEmptyNoOfMonths instead of one.
        /// </summary>
        [DefaultString("Creditor Type cannot empty.")]
        ErrorEmptyCreditorType,
        [DefaultString("Debtor Type cannot empty.")]
        ErrorEmptyDebtorType,
        [DefaultString("Number of months must be positive.")]
        ErrorNoOfMonthsMustBePositive,
        [DefaultString("Number of months is not a number.")]
        ErrorInvalidNoOfMonths,
        [DefaultString("User ID is required.")]
        ErrorEmptyUserID,
        /// <summary>
        /// Each of these three filter errors pairs a checked option with an empty selection list;
        /// none takes an argument.
        /// </summary>
        [DefaultString("Filter by Sales Agent is checked, you must choose at least one of Sales Agent to filter by.")]
        ErrorEmptySAgentFilter,
        [DefaultString("Filter by Purchase Agent is checked, you must choose at least one of Purchase Agent to filter by.")]
        ErrorEmptyPAgentFilter,
        [DefaultString("Exclude by Account Number is checked, you must choose at least one of Account Number to exclude by.")]
        ErrorEmptyAccNoExclude,
        [DefaultString("Group ID is required.")]
        ErrorEmptyGroupId,
        [DefaultString("Sales Credit Limit Increment Percentage is not a number.")]
        ErrorSalesCreditLimitIncrementPercentageIsNotANumber,
        [DefaultString("Sales Overdue Limit Increment Percentage is not a number.")]
        ErrorSalesOverdueLimitIncrementPercentageIsNotANumber,
        [DefaultString("One of the system file is missing or corrupted. Please reinstall the program.")]
        ErrorMissingSysFile,
        /// <summary>
        /// The embedded \n splits this message into two lines, while later messages such as
        /// ErrorMsg_DuplicateTaxDocumentNo use \r\n; the two escape styles are kept as written.
        /// </summary>
        [DefaultString("The data was either updated or deleted by other user.\n(Note: The data grid will be refreshed now.)")]
        ErrorRowUpdatedOrDeleted,
        /// <summary>
        /// Takes the user group name once, before the \n line break, e.g. "SALES" gives "Cannot
        /// delete User Group:SALES because it has been used by another User." followed by the
        /// second line.
        /// </summary>
        [DefaultString("Cannot delete User Group:{0} because it has been used by another User.\nPlease remove User Group at User Maintenance first.")]
        ErrorCannotRemoveUserGroup,
        /// <summary>
        /// The CurrencyMaint members from here to CurrencyMaint_InvalidFromToDate split each rate
        /// field into two errors: one for a value that is not a decimal number at all and one for a
        /// number outside the allowed range.
        /// </summary>
        [DefaultString("Exchange Gain Account is not specified.")]
        CurrencyMaint_UnspecifiedExGainAcct,
        [DefaultString("Exchange Loss Account is not specified.")]
        CurrencyMaint_UnspecifiedExLossAcct,
        [DefaultString("Loss Journal is not specified.")]
        CurrencyMaint_UnspecifiedGnLJournal,
        [DefaultString("Unable to load image file {0}.")]
        CoProfileMaint_UnableLoadImage,
        /// <summary>
        /// The text asks for a positive value, whereas the payment method limits further down
        /// accept zero or positive; the wording for each field states its own bound.
        /// </summary>
        [DefaultString("Bank Buy Rate must be a positive value. Please re-enter the value again.")]
        CurrencyMaint_InvalidBuyValue,
        [DefaultString("Bank Buy Rate is not a valid decimal number.")]
        CurrencyMaint_InvalidBuyValueType,
        [DefaultString("Bank Sell Rate must be a positive value. Please re-enter the value again.")]
        CurrencyMaint_InvalidSellValue,
        [DefaultString("Bank Sell Rate is not a valid decimal number.")]
        CurrencyMaint_InvalidSellValueType,
        [DefaultString("From Date must be a valid date.")]
        CurrencyMaint_InvalidFromDate,
        [DefaultString("To Date must be a valid date")]
        CurrencyMaint_InvalidToDate,
        /// <summary>
        /// The wording allows equal dates, so a range whose From Date and To Date are the same day
        /// satisfies this rule.
        /// </summary>
        [DefaultString("To Date must be equal or after From Date.")]
        CurrencyMaint_InvalidFromToDate,
        /// <summary>
        /// The document number format errors. DocNoFormatMaint_InvalidFormat contains angle
        /// brackets, which are not format items, so like the others in this group it needs no
        /// argument.
        /// </summary>
        [DefaultString("Invalid format string. Character comma is not allowed.")]
        DocNoFormatMaint_InvalidCommaCharacterInFormatString,
        [DefaultString("Invalid format string.")]
        DocNoFormatMaint_InvalidFormatString,
        /// <summary>
        /// The limit of 20 characters is fixed in the text, so a change to that limit also requires
        /// this string to be edited.
        /// </summary>
        [DefaultString("The sample format string must be less than or equal to 20 characters.")]
        DocNoFormatMaint_InvalidSampleFormatString,
        [DefaultString("Accept only 0 in <>.")]
        DocNoFormatMaint_InvalidFormat,
        [DefaultString("Invalid formula.")]
        FooterMaint_InvalidFormula,
        [DefaultString("Parameter Default Value is not a valid decimal number.")]
        FooterMaint_InvalidParamDefValue,
        /// <summary>
        /// Minimum Bank Charge and Overdraft Limit accept zero, while Bank Charge Percent is
        /// bounded on both sides at 0 and 100; each has a separate member for input that is not a
        /// decimal number.
        /// </summary>
        [DefaultString("Minimum Bank Charge must be a zero or positive value. Please re-enter the value again.")]
        PaymentMethodMaint_InvalidMinBankCharge,
        [DefaultString("Minimum Bank Charge is not a valid decimal number.")]
        PaymentMethodMaint_InvalidMinBankChargeValueType,
        [DefaultString("Overdraft Limit must be a zero or positive value. Please re-enter the value again.")]
        PaymentMethodMaint_InvalidOverdraftLimit,
        [DefaultString("Overdraft limit is not a valid decimal number.")]
        PaymentMethodMaint_InvalidOLimitValueType,
        [DefaultString("Bank Charge Percent must between 0 to 100. Please re-enter the value again.")]
        PaymentMethodMaint_InvalidBChargePercent,
        [DefaultString("Bank Charge Percent is not a valid decimal number.")]
        PaymentMethodMaint_InvalidBChPercentValueType,
        /// <summary>
        /// Uses {0} twice and both take the same argument, so one value fills both: "Project" gives
        /// "Can't set active to this Project, when Parent Project is not active." The next three
        /// members repeat {0} the same way.
        /// </summary>
        [DefaultString("Can't set active to this {0}, when Parent {0} is not active.")]
        ProjectMaint_InvalidActiveStatus,
        [DefaultString("Can't add {0} into inactive {0}.")]
        ProjectMaint_InvalidAdd,
        [DefaultString("Parent {0} is required to create sub {0}.")]
        ProjectMaint_InvalidParent,
        /// <summary>
        /// Also fills both occurrences of {0} from one argument, e.g. "Department" gives "Can't
        /// move Active Department into InActive."
        /// </summary>
        [DefaultString("Can't move Active {0} into InActive.")]
        ProjectMaint_MoveError,
        [DefaultString("Commission Percentage Rate is not a valid decimal number.")]
        SAgentMaint_InvalidCommPerRateValueType,
        /// <summary>
        /// The TTypeMaint errors cover the tax account check, whose missing, local-currency and
        /// base-currency cases each have their own member, and the tax percentage, which has
        /// separate members for a negative value and a non-decimal value.
        /// </summary>
        [DefaultString("Tax Account does not exist.")]
        TTypeMaint_TaxAcctDoesNotExist,
        [DefaultString("Tax Account must be local currency code.")]
        TTypeMaint_InvalidTaxAcct,
        [DefaultString("Tax Account must be either local currency code or same as tax based currency code.")]
        TTypeMaint_InvalidTaxAcct2,
        [DefaultString("Tax Percentage Rate must be a zero or positive value. Please re-enter the value again.")]
        TTypeMaint_InvalidTxPercRateValue,
        [DefaultString("Tax Percentage Rate is not a valid decimal number.")]
        TTypeMaint_InvalidTxPerRateValueType,
        /// <summary>
        /// These four credit-term errors name the field only, with no argument for the rejected
        /// value.
        /// </summary>
        [DefaultString("Invalid Number of days.")]
        TermsMaint_InvalidNoOfDays,
        [DefaultString("Invalid Number of months.")]
        TermsMaint_InvalidNoOfMonths,
        [DefaultString("Invalid Discount Days.")]
        TermsMaint_InvalidDiscDays,
        [DefaultString("Invalid Discount Percent")]
        TermsMaint_InvalidDiscPercent,
        /// <summary>
        /// The minimum length is the one argument: 8 gives "Password too short. Minimum password
        /// characters is 8."
        /// </summary>
        [DefaultString("Password too short. Minimum password characters is {0}.")]
        UsersMaint_InvalidPwrdLength,
        [DefaultString("New password must be different from Old password.")]
        UsersMaint_InvalidNewPwrd,
        /// <summary>
        /// Panel headers and hints follow, mostly as a _PanelHeader member with a matching
        /// _PanelHeaderHint. A few lack a hint partner, such as BPAcctEntry_PanelHeader,
        /// PostAcctGroupEntry_PanelHeader and the two listing report headers.
        /// </summary>
        [DefaultString("Bonus Point Account")]
        BPAcct_PanelHeader,
        [DefaultString("You can create new, edit and delete details of Bonus Point Account.")]
        BPAcct_PanelHeaderHint,
        [DefaultString("Bonus Point Account Entry")]
        BPAcctEntry_PanelHeader,
        [DefaultString("Credit Note Type Maintenance")]
        CNType_PanelHeader,
        [DefaultString("Credit Note Type is used to properly classify your credit note transactions. For example, you can create Credit Note Type for DISCOUNT, RETURN, and etc.")]
        CNType_PanelHeaderHint,
        [DefaultString("Currency Rate Maintenance")]
        CurrencyMaint_PanelRateHeader,
        /// <summary>
        /// Takes the currency code as its one argument, e.g. "USD" gives "...of Currency USD at
        /// different date."
        /// </summary>
        [DefaultString("Here you can maintain the currency rate of Currency {0} at different date.")]
        CurrencyMaint_PanelRateHeaderHint,
        [DefaultString("Currency Maintenance")]
        CurrencyMaint_PanelHeader,
        /// <summary>
        /// Two hints for the same currency panel: this one speaks of the home currency only, while
        /// CurrencyMaint_PanelHeaderHint_LocalCurrency describes creating and deleting currencies.
        /// Each is a separate member, so the choice between them is made by whichever code selects
        /// the member.
        /// </summary>
        [DefaultString("You can modify the Currency Word, Symbol of your home currency.")]
        CurrencyMaint_PanelHeaderHint,
        [DefaultString("You can create/modify/delete your system currencies here. For example, you can create currency USD for US Dollar, SGD for Singapore Dollar, and etc.")]
        CurrencyMaint_PanelHeaderHint_LocalCurrency,
        [DefaultString("Debit Note Type Maintenance")]
        DNType_PanelHeader,
        [DefaultString("Debit Note Type is used to properly classify your debit note transactions. For example, you can create Debit Note Type for UNDERCHARGE and etc.")]
        DNType_PanelHeaderHint,
        [DefaultString("Document Numbering Format Maintenance")]
        DocNoFormatMaint_PanelHeader,
        [DefaultString("You can create as many as possible of Document No and define the Document Format.")]
        DocNoFormatMaint_PanelHeaderHint,
        [DefaultString("Footer Maintenance")]
        FooterMaint_PanelHeader,
        [DefaultString("Footer is used to properly classify your accounting transactions. For example, you can create journal type for BANK, SALES, PURCHASE, and etc.")]
        FooterMaint_PanelHeaderHint,
        [DefaultString("Journal Type Maintenance")]
        JTypeMaint_PanelHeader,
        [DefaultString("Journal Type is used to properly classify your accounting transactions. For example, you can create journal type for BANK, SALES, PURCHASE, and etc.")]
        JTypeMaint_PanelHeaderHint,
        [DefaultString("Payment Method Maintenance")]
        PaymentMethodMaint_PanelHeader,
        [DefaultString("Payment Method is used to properly classify your accounting transactions. For example, you can create journal type for BANK, SALES, PURCHASE, and etc.")]
        PaymentMethodMaint_PanelHeaderHint,
        [DefaultString("Posting Account Group")]
        PostAcctGroupMaint_PanelHeader,
        [DefaultString("You can create new, edit and delete Posting Account Group")]
        PostAcctGroupMaint_PanelHeaderHint,
        [DefaultString("Posting Account Group Entry")]
        PostAcctGroupEntry_PanelHeader,
        [DefaultString("Price Category Maintenance")]
        PriceCategoryMaint_PanelHeader,
        [DefaultString("Price Category is used to define different price level in Price Book. For example, you can create Price Category for WHOLESALE, RESELLER, ENDUSER, and etc.")]
        PriceCategoryMaint_PanelHeaderHint,
        /// <summary>
        /// One argument serves both the project and department panels: "Project" gives "Project
        /// Maintenance" and "Department" gives "Department Maintenance", matching the fixed members
        /// ProjectMaintenance and DepartmentMaintenance in text but not in value.
        /// </summary>
        [DefaultString("{0} Maintenance")]
        ProjectMaint_PanelHeader,
        [DefaultString("Here you can maintain your {0}.")]
        ProjectMaint_PanelHeaderHint,
        [DefaultString("Print Purchase Agent Listing")]
        PAgentMaintReport_PanelHeader,
        [DefaultString("Purchase Agent Maintenance")]
        PAgentMaint_PanelHeader,
        [DefaultString("Purchase Agent Maintenance allows you to create and maintain the purchase personnel record")]
        PAgentMaint_PanelHeaderHint,
        [DefaultString("Print Sales Agent Listing")]
        SAgentMaintReport_PanelHeader,
        [DefaultString("Sales Agent Commission Maintenance")]
        SAgentMaintComm_PanelHeader,
        /// <summary>
        /// Takes the sales agent as its one argument, placed at the end of the sentence before the
        /// full stop.
        /// </summary>
        [DefaultString("Here you can maintain the commission rate for Sales Agent {0}.")]
        SAgentMaintComm_PanelHeaderHint,
        [DefaultString("Sales Agent Maintenance")]
        SAgentMaint_PanelHeader,
        [DefaultString("Sales Agent Maintenance allows you to create and maintain the sales personnel record.")]
        SAgentMaint_PanelHeaderHint,
        [DefaultString("Shipping Method Maintenance")]
        ShipMethodMaint_PanelHeader,
        [DefaultString("Shipping Method is used in Sales Document Entry to define the shipping method such as COURIER SERVICE, SELF PICK-UP, and etc.")]
        ShipMethodMaint_PanelHeaderHint,
        [DefaultString("Tax Code Maintenance")]
        TaxTypeMaint_PanelHeader,
        [DefaultString("Tax Code is used to properly classify your accounting transactions. For example, you can create journal type for BANK, SALES, PURCHASE, and etc.")]
        TaxTypeMaint_PanelHeaderHint,
        [DefaultString("Withholding Tax Maintenance")]
        WithholdingTaxMaint_PanelHeader,
        [DefaultString("Withholding Tax is used to properly classify your accounting transactions. For example, you can create withholding tax code for ARAP Payment, and Refund.")]
        WithholdingTaxMaint_PanelHeaderHint,
        [DefaultString("Credit Term Maintenance")]
        Terms_PanelHeader,
        [DefaultString("Here, you can maintain a list of credit term used in the transactions in A/R, A/P, Sales and Purchase.")]
        Terms_PanelHeaderHint,
        /// <summary>
        /// The two default-format messages: one refuses deletion of the default format and the
        /// other reports that a format is already the default; neither names the format.
        /// </summary>
        [DefaultString("Unable to delete this record because it is a default Document Number Format.")]
        DocNoFormatMaint_UnableToDeleteDefaultDocNoFormat,
        [DefaultString("This Document Number Format is already the default format.")]
        DocNoFormatMaint_UnableToSetAsDefaultDocNoFormat,
        /// <summary>
        /// The UsersMaint confirmations and refusals take no arguments; the ADMIN, AOTG and ADMINS
        /// names are written into the text.
        /// </summary>
        [DefaultString("Access Rights was modified. Do you want to save changes?")]
        UsersMaint_ConfirmSaveChange,
        [DefaultString("Apply this settings to all sub commands?")]
        UsersMaint_ConfirmApplySetting,
        [DefaultString("User ADMIN is not allowed to delete.")]
        UsersMaint_NotAllowToDeleteADMIN,
        [DefaultString("User AOTG is a special system user, it is not allowed to delete.")]
        UsersMaint_NotAllowToDeleteAOTG,
        [DefaultString("Password confirmation failed. Please retype.")]
        UsersMaint_PasswordConfirmationFailed,
        [DefaultString("Password verification failed. Please try again.")]
        UsersMaint_PasswordVerificationFailed,
        [DefaultString("User Group ADMINS is not allowed to delete.")]
        UsersMaint_NotAllowToDeleteADMINS,
        /// <summary>
        /// The three strength messages cover every case where the entered password is weaker than
        /// the policy: Medium over Weak, Strong over Weak and Strong over Medium. The member names
        /// put the policy level first and the entered level second.
        /// </summary>
        [DefaultString("Your Security Policy has set the Password Strength to Medium, however, the password you have entered is a weak strength password.")]
        UsersMaint_PasswordStrengthMediumWeak,
        [DefaultString("Your Security Policy has set the Password Strength to Strong, however, the password you have entered is a weak strength password.")]
        UsersMaint_PasswordStrengthStrongWeak,
        [DefaultString("Your Security Policy has set the Password Strength to Strong, however, the password you have entered is a medium strength password.")]
        UsersMaint_PasswordStrengthStrongMedium,
        /// <summary>
        /// Order of arguments matters: {0} is the item being moved and {1} the destination, so
        /// "Sub1" and "Root" give "Move Sub1 to Root?".
        /// </summary>
        [DefaultString("Move {0} to {1}?")]
        ProjectMaint_ConfirmMove,
        /// <summary>
        /// Both {0} come from one argument: "Project" gives "Unable to delete Project, because it
        /// has sub-Project."
        /// </summary>
        [DefaultString("Unable to delete {0}, because it has sub-{0}.")]
        ProjectMaint_HasSubProject,
        [DefaultString("Days")]
        SAgentMaint_WithinDays,
        /// <summary>
        /// The ErrorMsg messages run from here to ErrorMsg_InvalidToDate. The deletion failures
        /// take two arguments, the code or name first and where it is used second, e.g. "N1" and
        /// "Debtor" give "Deletion fails. The reason is the Area Code N1 has been used in Debtor."
        /// </summary>
        [DefaultString("Server type: {0} not supported.")]
        ErrorMsg_InvalidServerType,
        [DefaultString("Empty Area Code is not allowed.")]
        ErrorMsg_EmptyAreaCode,
        [DefaultString("The Area Code {0} already exists in the system.")]
        ErrorMsg_DuplicateAreaCodeInSystem,
        [DefaultString("Deletion fails. The reason is the Area Code {0} has been used in {1}.")]
        ErrorMsg_DeletionAreaFails,
        [DefaultString("Empty Address Name is not allowed.")]
        ErrorMsg_EmptyAddressName,
        [DefaultString("The Address Name {0} already exists in the system.")]
        ErrorMsg_DuplicateAddressNameInSystem,
        [DefaultString("Deletion fails. The reason is the Address Name {0} has been used in {1}.")]
        ErrorMsg_DeletionAddressFails,
        [DefaultString("Deletion fails. The reason is the Creditor Type {0} has been used in {1}.")]
        ErrorMsg_DeletionCreditorTypeFails,
        [DefaultString("Deletion fails. The reason is the Debtor Type {0} has been used in {1}.")]
        ErrorMsg_DeletionDebtorTypeFails,
        [DefaultString("Please enter a Creditor Type.")]
        ErrorMsg_EnterCreditorType,
        /// <summary>
        /// Carries the same text as ErrorEmptyDebtorType at value 307, but is its own member at
        /// value 432, so editing or translating one does not change the other.
        /// </summary>
        [DefaultString("Debtor Type cannot empty.")]
        ErrorMsg_EmptyDebtorType,
        /// <summary>
        /// Two arguments: {0} is the journal type and {1} names which kind of default it is,
        /// inserted before Journal Type.
        /// </summary>
        [DefaultString("Unable to delete Journal Type {0} because it is a Default {1} Journal Type. In order to delete it, you have to change the setting of Default Journals in Options.")]
        ErrorMsg_UnableDeleteJournalType,
        [DefaultString("Empty Sales Agent is not allowed.")]
        ErrorMsg_EmptySalesAgent,
        [DefaultString("Within Day must be non-negative value.")]
        ErrorMsg_WithinDayMustBeNonNegativeValue,
        [DefaultString("Unable delete this set tax document number.")]
        ErrorMsg_TaxDocumentNoUsedOrVoid,
        [DefaultString("Incorrect tax document number format.")]
        ErrorMsg_InvalidTaxDocumentNoFormat,
        /// <summary>
        /// The tax document number messages from here to ErrorMsg_TaxDocumentCantVoid report range,
        /// date and selection problems; only the last two take an argument.
        /// </summary>
        [DefaultString("ToNumber's value can't greater than FromNumber's value.")]
        ErrorMsg_InvalidTaxDocumentNoNumbering,
        [DefaultString("Incorrect tax document number date.")]
        ErrorMsg_InvalidTaxDocumentNoDate,
        [DefaultString("No tax document number had selected.")]
        ErrorMsg_NoTaxDocumentNoSelected,
        [DefaultString("Cant select more than 1 tax document number.")]
        ErrorMsg_OverTaxDocumentNoSelected,
        /// <summary>
        /// \r\n puts the argument on its own line, so a list of numbers joined by line breaks
        /// appears under the heading, e.g. "TD1" gives the heading line and then "TD1".
        /// </summary>
        [DefaultString("Duplicate tax document number \r\n{0}")]
        ErrorMsg_DuplicateTaxDocumentNo,
        [DefaultString("Unable void following tax document number \r\n{0}")]
        ErrorMsg_TaxDocumentCantVoid,
        /// <summary>
        /// The bound is the one argument, e.g. a date string "31/12" gives "From date must be less
        /// than or equal to 31/12."; the To date member below uses the opposite comparison.
        /// </summary>
        [DefaultString("Invalid date entered. From date must be less than or equal to {0}.")]
        ErrorMsg_InvalidFromDate,
        [DefaultString("Invalid date entered. To date must be greater than or equal to {0}.")]
        ErrorMsg_InvalidToDate,
        [DefaultString("You must enter an Area Code.")]
        EnterAreaCode,
        [DefaultString("You must enter an Address Name.")]
        EnterAddressName,
        /// <summary>
        /// Both captions put the &amp; before the same letter O, so switching between them keeps
        /// the same marked character.
        /// </summary>
        [DefaultString("Hide &Options")]
        HideOptions,
        [DefaultString("Show &Options")]
        ShowOptions,
        /// <summary>
        /// Same text as CurrencyMaint_PanelHeader but a different member and value, so the two can
        /// be translated separately.
        /// </summary>
        [DefaultString("Currency Maintenance")]
        CurrencyMaintenance,
        [DefaultString("(Local Currency Code)")]
        LocalCurrencyCode,
        /// <summary>
        /// The delete confirmations for area, address, creditor type and debtor type each take the
        /// item as their one argument; the later tax document confirmations take none.
        /// </summary>
        [DefaultString("Do you really want to delete this Area {0}?")]
        ConfirmMsg_DeleteArea,
        [DefaultString("Do you really want to delete this Address {0}?")]
        ConfirmMsg_DeleteAddress,
        [DefaultString("Do you really want to delete this Creditor Type {0}?")]
        ConfirmMsg_DeleteCreditorType,
        [DefaultString("Do you really want to delete this Debtor Type {0}?")]
        ConfirmMsg_DeleteDebtorType,
        [DefaultString("Do you really want to cancel the changes?")]
        ConfirmMsg_CancelChanges,
        [DefaultString("Do you really want to delete this tax document number?")]
        ConfirmMsg_DeleteTaxDocumentNo,
        [DefaultString("Do you confirm restore tax document number?")]
        ConfirmMsg_RestoreTaxDocumentNo,
        /// <summary>
        /// Contains single quotes and a \r\n break but no braces, so it formats unchanged;
        /// ConfirmMsg_ChangeAddToCost below has the same layout.
        /// </summary>
        [DefaultString("This tax code has been used in transaction. If you changed the 'Use Transaction Account No. for Posting', you may need to manually repost those existing transactions so that it can apply new account no. for posting.\r\nDo you still want to continue change 'Use Transaction Account No. for Posting' ?")]
        ConfirmMsg_ChangeUseTransTaxAccNo,
        [DefaultString("This tax code has been used in transaction. If you changed the 'Add To Cost', you may need to manually repost those existing transactions so that it can apply new unit cost for posting.\r\nDo you still want to continue change 'Add To Cost' ?")]
        ConfirmMsg_ChangeAddToCost,
        /// <summary>
        /// The one argument is placed inside parentheses, e.g. "ES" gives "...exempt supply tax
        /// code (ES) have been used...".
        /// </summary>
        [DefaultString("There are exempt supply tax code ({0}) have been used. Are you sure want to continue save?")]
        ConfirmMsg_SaveWithExemptSupplyTaxCode,
        /// <summary>
        /// The count is the one argument and the text covers both singular and plural with "(s)": 0
        /// gives "0 Result(s) Found." and 3 gives "3 Result(s) Found.".
        /// </summary>
        [DefaultString("{0} Result(s) Found.")]
        ShowMsg_ResultFound,
        /// <summary>
        /// Two arguments, From Date first: formatting with "01/01" and "31/01" gives "From Date:
        /// 01/01 and To Date: 31/01".
        /// </summary>
        [DefaultString("From Date: {0} and To Date: {1}")]
        Code_FromDate_ToDate,
        [DefaultString("New Sales Agent Commission")]
        Code_NewSalesAgentCommission,
        /// <summary>
        /// Takes the day count as its one argument, matching the Days caption of
        /// SAgentMaint_WithinDays.
        /// </summary>
        [DefaultString("Edit Sales Agent Commission for Days {0}")]
        Code_EditSalesAgentCommission,
        [DefaultString("New Sales Agent")]
        Code_NewSalesAgent,
        [DefaultString("Edit Sales Agent {0}")]
        Code_EditSalesAgent,
        [DefaultString("Selected Group : {0}")]
        Code_SelectedGroup,
        /// <summary>
        /// The three strength captions need no argument; they are distinct from the
        /// UsersMaint_PasswordStrength messages, which compare the policy with the entered
        /// password.
        /// </summary>
        [DefaultString("Password Strength: Weak")]
        Code_WeakPasswordStrength,
        [DefaultString("Password Strength: Medium")]
        Code_MediumPasswordStrength,
        [DefaultString("Password Strength: Strong")]
        Code_StrongPasswordStrength,
        [DefaultString("The password of user {0} was changed.")]
        Code_PasswordWasChanged,
        [DefaultString("Change Access Right")]
        Code_ChangeAccessRight,
        [DefaultString("Change Access Right {0}")]
        Code_AccessRightDescription,
        [DefaultString("Add Group Access Right: {0}")]
        Code_AddGroupAccessRight,
        [DefaultString("Remove Group Access Right: {0}")]
        Code_RemoveGroupAccessRight,
        /// <summary>
        /// Two arguments, who acted first and the access right second, e.g. "U01" and "R1" give
        /// "U01 added Group Access Right R1.".
        /// </summary>
        [DefaultString("{0} added Group Access Right {1}.")]
        CreatedGroupAccessRight,
        [DefaultString("{0} removed Group Access Right {1}.")]
        RemovedGroupAccessRight,
        /// <summary>
        /// The increment-percentage captions pair with
        /// ErrorSalesCreditLimitIncrementPercentageIsNotANumber and
        /// ErrorSalesOverdueLimitIncrementPercentageIsNotANumber earlier, which repeat the field
        /// names in their text.
        /// </summary>
        [DefaultString("Sales Overdue Limit Increment Percentage")]
        SalesOverdueLimitIncrementPercentage,
        [DefaultString("Sales Credit Limit Increment Percentage")]
        SalesCreditLimitIncrementPercentage,
        [DefaultString("Filter By Last Modified User")]
        FilterByLastModifiedUser,
        [DefaultString("Filter by Created User")]
        FilterByCreatedUser,
        [DefaultString("Filter by Purchase Agent")]
        FilterByPurchaseAgent,
        [DefaultString("Filter by Sales Agent")]
        FilterBySalesAgent,
        [DefaultString("Filter By Account Number")]
        FilterByAccNo,
        [DefaultString("Default Department")]
        DefaultDepartment,
        [DefaultString("Default Project")]
        DefaultProject,
        [DefaultString("Default location")]
        DefaultLocation,
        [DefaultString("User Name")]
        UserName,
        /// <summary>
        /// The user and user group texts come in two styles: short one-argument lines such as
        /// "Remove User: {0}" and sentence lines such as CreatedUser with two arguments, actor
        /// first and user second.
        /// </summary>
        [DefaultString("Remove User: {0}")]
        DeleteUser,
        [DefaultString("New User: {0}")]
        NewUserMaintAuditTrail,
        [DefaultString("Edit User: {0}")]
        EditUserMaintAuditTrail,
        [DefaultString("{0} created new User {1}.")]
        CreatedUser,
        [DefaultString("{0} updated User {1}.")]
        UpdatedUser,
        [DefaultString("{0} deleted User {1}.")]
        DeletedUser,
        [DefaultString("Group ID")]
        GroupID,
        [DefaultString("User Group ID")]
        UserGroupID,
        [DefaultString("Remove User Group ID: {0}")]
        DeleteUserGroupID,
        [DefaultString("New User Group ID: {0}")]
        NewUserGroupIDMaintAuditTrail,
        [DefaultString("Edit User Group ID: {0}")]
        EditUserGroupIDMaintAuditTrail,
        [DefaultString("{0} created new User Group ID {1}.")]
        CreatedUserGroupID,
        [DefaultString("{0} updated User Group ID {1}.")]
        UpdatedUserGroupID,
        [DefaultString("{0} deleted User Group ID {1}.")]
        DeletedUserGroupID,
        /// <summary>
        /// Fixed text with no argument; the number 2 is part of the caption, not a format item.
        /// </summary>
        [DefaultString("Footer 2: Sales/Government Tax")]
        Footer2SalesGovernmentTax,
        /// <summary>
        /// The activity log texts from here on take the actor as {0} and, where present, the record
        /// as {1}: CreatedArea with "U01" and "N1" gives "U01 created new Area N1.". Passing two
        /// arguments to a one-placeholder text is harmless, since String.Format ignores extra
        /// arguments, but passing one to a two-placeholder text throws.
        /// </summary>
        [DefaultString("{0} opened Address Maintenance window.")]
        OpenedAddressMaintenanceWindow,
        [DefaultString("{0} created new Address {1}.")]
        CreatedAddress,
        [DefaultString("{0} updated Address {1}.")]
        UpdatedAddress,
        [DefaultString("{0} deleted Address {1}.")]
        DeletedAddress,
        [DefaultString("{0} opened Area Maintenance window.")]
        OpenedAreaMaintenanceWindow,
        [DefaultString("{0} created new Area {1}.")]
        CreatedArea,
        [DefaultString("{0} updated Area {1}.")]
        UpdatedArea,
        [DefaultString("{0} deleted Area {1}.")]
        DeletedArea,
        /// <summary>
        /// The listing report follows a three-member pattern, opened window, inquired listing and a
        /// report title without arguments, repeated for creditor type, debtor type, purchase agent
        /// and sales agent.
        /// </summary>
        [DefaultString("{0} opened Print Area Listing window.")]
        OpenedPrintAreaListingWindow,
        [DefaultString("{0} inquired Print Area Listing.")]
        InquiredPrintAreaListing,
        [DefaultString("Print Area Listing Report")]
        PrintAreaListingReport,
        [DefaultString("{0} opened Bonus Point Account window.")]
        OpenedBonusPointAccountWindow,
        [DefaultString("{0} created new Bonus Point Account {1}.")]
        CreatedBonusPointAccount,
        [DefaultString("{0} updated Bonus Point Account {1}.")]
        UpdatedBonusPointAccount,
        [DefaultString("{0} deleted Bonus Point Account {1}.")]
        DeletedBonusPointAccount,
        [DefaultString("{0} opened Credit Note Type Maintenance window.")]
        OpenedCreditNoteTypeMaintenanceWindow,
        [DefaultString("{0} created new Credit Note Type {1}.")]
        CreatedCreditNoteType,
        [DefaultString("{0} updated Credit Note Type {1}.")]
        UpdatedCreditNoteType,
        [DefaultString("{0} deleted Credit Note Type {1}.")]
        DeletedCreditNoteType,
        [DefaultString("{0} opened Company Profile window.")]
        OpenedCompanyProfileWindow,
        [DefaultString("{0} opened Creditor Type Maintenance window.")]
        OpenedCreditorTypeMaintenanceWindow,
        [DefaultString("{0} created new Creditor Type {1}.")]
        CreatedCreditorType,
        [DefaultString("{0} updated Creditor Type {1}.")]
        UpdatedCreditorType,
        [DefaultString("{0} deleted Creditor Type {1}.")]
        DeletedCreditorType,
        [DefaultString("{0} opened Print Creditor Type Listing window.")]
        OpenedPrintCreditorTypeListingWindow,
        [DefaultString("{0} inquired Print Creditor Type Listing.")]
        InquiredPrintCreditorTypeListing,
        [DefaultString("Print Creditor Type Listing Report")]
        PrintCreditorTypeListingReport,
        [DefaultString("{0} opened Currency Maintenance window.")]
        OpenedCurrencyMaintenanceWindow,
        [DefaultString("{0} created new Currency {1}.")]
        CreatedCurrency,
        [DefaultString("{0} updated Currency {1}.")]
        UpdatedCurrency,
        [DefaultString("{0} deleted Currency {1}.")]
        DeletedCurrency,
        [DefaultString("{0} opened Currency Rate Maintenance window.")]
        OpenedCurrencyRateMaintenanceWindow,
        [DefaultString("{0} created new Currency Rate {1}.")]
        CreatedCurrencyRate,
        [DefaultString("{0} updated Currency Rate {1}.")]
        UpdatedCurrencyRate,
        [DefaultString("{0} deleted Currency Rate {1}.")]
        DeletedCurrencyRate,
        [DefaultString("{0} opened Debtor Type Maintenance window.")]
        OpenedDebtorTypeMaintenanceWindow,
        [DefaultString("{0} created new Debtor Type {1}.")]
        CreatedDebtorType,
        [DefaultString("{0} updated Debtor Type {1}.")]
        UpdatedDebtorType,
        [DefaultString("{0} deleted Debtor Type {1}.")]
        DeletedDebtorType,
        [DefaultString("{0} opened Print Debtor Type Listing window.")]
        OpenedPrintDebtorTypeListingWindow,
        [DefaultString("{0} inquired Print Debtor Type Listing.")]
        InquiredPrintDebtorTypeListing,
        [DefaultString("Print Debtor Type Listing Report")]
        PrintDebtorTypeListingReport,
        [DefaultString("{0} opened Debit Note Type Maintenance window.")]
        OpenedDebitNoteTypeMaintenanceWindow,
        [DefaultString("{0} created new Debit Note Type {1}.")]
        CreatedDebitNoteType,
        [DefaultString("{0} updated Debit Note Type {1}.")]
        UpdatedDebitNoteType,
        [DefaultString("{0} deleted Debit Note Type {1}.")]
        DeletedDebitNoteType,
        /// <summary>
        /// The tariff window is named Tariff Maintenance, while its record lines say Tariff Code.
        /// </summary>
        [DefaultString("{0} opened Tariff Maintenance window.")]
        OpenedTariffMaintenanceWindow,
        [DefaultString("{0} created new Tariff Code {1}.")]
        CreatedTariffCode,
        [DefaultString("{0} updated Tariff Code {1}.")]
        UpdatedTariffCode,
        [DefaultString("{0} deleted Tariff Code {1}.")]
        DeletedTariffCode,
        /// <summary>
        /// The running-number window has only an opened line, with no created, updated or deleted
        /// texts.
        /// </summary>
        [DefaultString("{0} opened Reset Running Number window.")]
        OpenedResetRunningNumberWindow,
        [DefaultString("{0} opened Document Number Format window.")]
        OpenedDocumentNumberFormatWindow,
        [DefaultString("{0} created new Document Number Format {1}.")]
        CreatedDocumentNumberFormat,
        [DefaultString("{0} updated Document Number Format {1}.")]
        UpdatedDocumentNumberFormat,
        [DefaultString("{0} deleted Document Number Format {1}.")]
        DeletedDocumentNumberFormat,
        /// <summary>
        /// Footers have opened and updated lines only, matching the lone EditFooterMaintAuditTrail
        /// among the audit groups.
        /// </summary>
        [DefaultString("{0} opened Footer Maintenance window.")]
        OpenedFooterMaintenanceWindow,
        [DefaultString("{0} updated Footer {1}.")]
        UpdatedFooter,
        [DefaultString("{0} opened Journal Type Maintenance window.")]
        OpenedJournalTypeMaintenanceWindow,
        [DefaultString("{0} created new Journal Type {1}.")]
        CreatedJournalType,
        [DefaultString("{0} updated Journal Type {1}.")]
        UpdatedJournalType,
        [DefaultString("{0} deleted Journal Type {1}.")]
        DeletedJournalType,
        [DefaultString("{0} opened Payment Method Maintenance window.")]
        OpenedPaymentMethodMaintenanceWindow,
        [DefaultString("{0} created new Payment Method {1}.")]
        CreatedPaymentMethod,
        [DefaultString("{0} updated Payment Method {1}.")]
        UpdatedPaymentMethod,
        [DefaultString("{0} deleted Payment Method {1}.")]
        DeletedPaymentMethod,
        [DefaultString("{0} opened Posting Account Group window.")]
        OpenedPostingAccountGroupWindow,
        [DefaultString("{0} created new Posting Account Group {1}.")]
        CreatedPostingAccountGroup,
        [DefaultString("{0} updated Posting Account Group {1}.")]
        UpdatedPostingAccountGroup,
        [DefaultString("{0} deleted Posting Account Group {1}.")]
        DeletedPostingAccountGroup,
        [DefaultString("{0} opened Price Category Maintenance window.")]
        OpenedPriceCategoryMaintenanceWindow,
        [DefaultString("{0} created new Price Category {1}.")]
        CreatedPriceCategory,
        [DefaultString("{0} updated Price Category {1}.")]
        UpdatedPriceCategory,
        [DefaultString("{0} deleted Price Category {1}.")]
        DeletedPriceCategory,
        [DefaultString("{0} opened Project Maintenance window.")]
        OpenedProjectMaintenanceWindow,
        /// <summary>
        /// From here to CreatedCreditTerm, the Created lines hold only {0} and do not name the new
        /// record, unlike the earlier ones such as CreatedArea; their Updated and Deleted partners
        /// still take {1}.
        /// </summary>
        [DefaultString("{0} created new Project.")]
        CreatedProject,
        [DefaultString("{0} updated Project {1}.")]
        UpdatedProject,
        [DefaultString("{0} deleted Project {1}.")]
        DeletedProject,
        [DefaultString("{0} opened Department Maintenance window.")]
        OpenedDepartmentMaintenanceWindow,
        [DefaultString("{0} created new Department.")]
        CreatedDepartment,
        [DefaultString("{0} updated Department {1}.")]
        UpdatedDepartment,
        [DefaultString("{0} deleted Department {1}.")]
        DeletedDepartment,
        [DefaultString("{0} opened Purchase Agent Maintenance window.")]
        OpenedPurchaseAgentMaintenanceWindow,
        [DefaultString("{0} created new Purchase Agent.")]
        CreatedPurchaseAgent,
        [DefaultString("{0} updated Purchase Agent {1}.")]
        UpdatedPurchaseAgent,
        [DefaultString("{0} deleted Purchase Agent {1}.")]
        DeletedPurchaseAgent,
        [DefaultString("{0} opened Print Purchase Agent Listing window.")]
        OpenedPrintPurchaseAgentListingWindow,
        [DefaultString("{0} inquired Print Purchase Agent Listing.")]
        InquiredPrintPurchaseAgentListing,
        [DefaultString("Print Purchase Agent Listing Report")]
        PrintPurchaseAgentListingReport,
        [DefaultString("{0} opened Sales Agent Maintenance window.")]
        OpenedSalesAgentMaintenanceWindow,
        [DefaultString("{0} created new Sales Agent.")]
        CreatedSalesAgent,
        [DefaultString("{0} updated Sales Agent {1}.")]
        UpdatedSalesAgent,
        [DefaultString("{0} deleted Sales Agent {1}.")]
        DeletedSalesAgent,
        [DefaultString("{0} opened Print Sales Agent Listing window.")]
        OpenedPrintSalesAgentListingWindow,
        [DefaultString("{0} inquired Print Sales Agent Listing.")]
        InquiredPrintSalesAgentListing,
        [DefaultString("Print Sales Agent Listing Report")]
        PrintSalesAgentListingReport,
        [DefaultString("{0} opened Sales Agent Commission Maintenance window.")]
        OpenedSalesAgentCommissionMaintenanceWindow,
        [DefaultString("{0} created new Sales Agent Commission.")]
        CreatedSalesAgentCommission,
        [DefaultString("{0} updated Sales Agent Commission {1}.")]
        UpdatedSalesAgentCommission,
        [DefaultString("{0} deleted Sales Agent Commission {1}.")]
        DeletedSalesAgentCommission,
        [DefaultString("{0} opened Shipping Method Maintenance window.")]
        OpenedShippingMethodMaintenanceWindow,
        [DefaultString("{0} created new Shipping Method.")]
        CreatedShippingMethod,
        [DefaultString("{0} updated Shipping Method {1}.")]
        UpdatedShippingMethod,
        [DefaultString("{0} deleted Shipping Method {1}.")]
        DeletedShippingMethod,
        [DefaultString("{0} opened Tax Code Maintenance window.")]
        OpenedTaxTypeMaintenanceWindow,
        [DefaultString("{0} created new Tax Code.")]
        CreatedTaxType,
        [DefaultString("{0} updated Tax Code {1}.")]
        UpdatedTaxType,
        [DefaultString("{0} deleted Tax Code {1}.")]
        DeletedTaxType,
        [DefaultString("{0} opened Withholding Tax Maintenance window.")]
        OpenedWithholdingTaxMaintenanceWindow,
        [DefaultString("{0} created new Withholding Tax.")]
        CreatedWithholdingTax,
        [DefaultString("{0} updated Withholding Tax {1}.")]
        UpdatedWithholdingTax,
        [DefaultString("{0} deleted Withholding Tax {1}.")]
        DeletedWithholdingTax,
        [DefaultString("{0} opened Credit Term Maintenance window.")]
        OpenedCreditTermMaintenanceWindow,
        [DefaultString("{0} created new Credit Term.")]
        CreatedCreditTerm,
        [DefaultString("{0} updated Credit Term {1}.")]
        UpdatedCreditTerm,
        [DefaultString("{0} deleted Credit Term {1}.")]
        DeletedCreditTerm,
        /// <summary>
        /// The race members bundle caption, new and edit titles, an empty-input error and the four
        /// activity lines; the matching deletion error ErrorMsg_DeletionRaceFails comes later, at
        /// value 651.
        /// </summary>
        [DefaultString("New Race")]
        NewRace,
        [DefaultString("Edit Race")]
        EditRace,
        [DefaultString("Race")]
        Race,
        [DefaultString("You must enter a Race.")]
        ErrorEmptyRace,
        [DefaultString("{0} opened Race Maintenance window.")]
        OpenedRaceMaintenanceWindow,
        [DefaultString("{0} created new Race {1}.")]
        CreatedRace,
        [DefaultString("{0} updated Race {1}.")]
        UpdatedRace,
        [DefaultString("{0} deleted Race {1}.")]
        DeletedRace,
        /// <summary>
        /// The member section mixes captions, edit titles, the Male and Female choices and input
        /// errors; NegativeOpeningPoints states that zero is allowed, since only negative values
        /// are rejected.
        /// </summary>
        [DefaultString("Member")]
        Member,
        [DefaultString("New Member")]
        NewMember,
        [DefaultString("Edit Member")]
        EditMember,
        [DefaultString("Empty Member No. is not allowed.")]
        ErrorEmptyMemberNo,
        [DefaultString("{0} opened Member Maintenance window.")]
        OpenedMemberMaintenanceWindow,
        [DefaultString("{0} created new Member {1}.")]
        CreatedMember,
        [DefaultString("{0} updated Member {1}.")]
        UpdatedMember,
        [DefaultString("{0} deleted Member {1}.")]
        DeletedMember,
        [DefaultString("Male")]
        Male,
        [DefaultString("Female")]
        Female,
        [DefaultString("Please enter Member No.")]
        EnterMemberNo,
        [DefaultString("Please select Member Type.")]
        EnterMemberType,
        [DefaultString("Opening Points cannot be negative.")]
        NegativeOpeningPoints,
        [DefaultString("{0} opened Member Type Maintenance window.")]
        OpenedMemberTypeMaintenanceWindow,
        [DefaultString("{0} created new Member Type {1}.")]
        CreatedMemberType,
        [DefaultString("{0} updated Member Type {1}.")]
        UpdatedMemberType,
        [DefaultString("{0} deleted Member Type {1}.")]
        DeletedMemberType,
        /// <summary>
        /// The member type members follow the same layout as race, and their deletion errors sit
        /// just below, each taking the code and where it is used.
        /// </summary>
        [DefaultString("Member Type")]
        MemberType,
        [DefaultString("You must enter a Member Type.")]
        ErrorEmptyMemberType,
        [DefaultString("New Member Type")]
        NewMemberType,
        [DefaultString("Edit Member Type")]
        EditMemberType,
        [DefaultString("Deletion fails. The reason is the Member {0} has been used in {1}.")]
        ErrorMsg_DeletionMemberFails,
        [DefaultString("Deletion fails. The reason is the Member Type {0} has been used in {1}.")]
        ErrorMsg_DeletionMemberTypeFails,
        [DefaultString("Deletion fails. The reason is the Race {0} has been used in {1}.")]
        ErrorMsg_DeletionRaceFails,
        /// <summary>
        /// Value 652, the last member before the tax code messages that follow.
        /// </summary>
        [DefaultString("No record(s) was selected.")]
        ShowMessage_RecordNotSelected,
        // Tax code maintenance (part 006, DialogTaxTypeMaintenance).
        [DefaultString("Tax transactions already use this tax code. Change how their tax account is taken?")]
        Confirm_Change_UseTrxTaxAccNo,
        /// <summary>
        /// The values from Confirm_Change_UseTrxTaxAccNo at 653 to here are new members, even where
        /// their meaning overlaps older ones such as TTypeMaint_TaxAcctDoesNotExist or
        /// ConfirmMsg_ChangeUseTransTaxAccNo; each pair keeps separate text and separate values.
        /// </summary>
        [DefaultString("The Tax Account is not found in the list of tax accounts.")]
        TaxAccNoNotFound,
        [DefaultString("The Tax Account must be an account in the tax base currency.")]
        TaxAccountMustBeBaseCurrencyAccount,
        [DefaultString("The Tax Account must be an account in the local currency.")]
        TaxAccountMustBeLocalAccount,
        /// <summary>
        /// Differs from TTypeMaint_InvalidTxPerRateValueType in wording only; both report a tax
        /// rate that is not a number.
        /// </summary>
        [DefaultString("The Tax Rate is not a valid number.")]
        TaxPercentageIsNotValid,
        // GST configuration (part 006, FormConfigureGST).
        [DefaultString("This account already exists in the chart of accounts. Please enter another account number.")]
        AccountAlreadyExists,
        /// <summary>
        /// Takes the tax code as its one argument, e.g. "TX" gives "Tax code TX is meant for
        /// partial exemption, which is not enabled. Do you want to keep it?".
        /// </summary>
        [DefaultString("Tax code {0} is meant for partial exemption, which is not enabled. Do you want to keep it?")]
        TaxCodeNotActiveForPartialExemption,
        /// <summary>
        /// The last member with a value of its own, 660. The aliases after it add none:
        /// SupplyTaxTransactionType equals Supply at 210 and PurchaseTaxTransactionType equals
        /// Purchase at 211, and they carry no DefaultString of their own. Because names share a
        /// value, Enum.ToString on 210 or 211 may return either name, and a switch cannot have case
        /// labels for both a name and its alias.
        /// </summary>
        [DefaultString("The password of ADMIN cannot be set under an accountant licence.")]
        CannotSetPasswordForAccountantLicense,
        // The GST processor's (006) names for the tax transaction types S and P.
        SupplyTaxTransactionType = Supply, PurchaseTaxTransactionType = Purchase
    }
}
