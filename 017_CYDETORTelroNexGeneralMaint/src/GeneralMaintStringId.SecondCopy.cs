/*
 * Declares GeneralMaintStringId, an enum whose members act as keys for text, and attaches each
 * member's text through a DefaultString attribute. The texts cover field captions, audit-trail
 * lines such as "New Area: {0}" and "{0} created new Area {1}.", validation and error messages,
 * panel headers with their hints, and confirmation prompts. No member sets an explicit value, so
 * the compiler numbers them from 0 in declaration order, ending at 640. Texts that hold {0} or {1}
 * need that many arguments from whatever formats them. The enum holds data only and runs no logic.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GeneralMaint
{
    /// <summary>
    /// No underlying type is given, so it is int. Because no member sets a value, each member is
    /// one more than the one before it: Category is 0, PostToGL is 2, TaxType is 32 and
    /// ShowMessage_RecordNotSelected is 640, for 641 members in all. Inserting, removing or
    /// reordering a member shifts the number of every member after it. If those numbers are stored
    /// or compared as integers anywhere, a new member has to go at the end to keep the old values.
    /// Renaming a member keeps its number but changes what Enum.ToString returns and what
    /// Enum.Parse accepts.
    /// </summary>
    [LocalizableString]
    public enum GeneralMaintStringId
    {
        /// <summary>
        /// Attribute arguments must be compile-time constants, so every text here is a fixed
        /// literal. Anything that varies per call, such as a code or a user name, has to come in
        /// through a placeholder. The first run of members, down to PostCode, holds short captions
        /// with no placeholders, so they can be shown without a formatting step. A member's name
        /// and its text need not match word for word, so any lookup should go by the enum value and
        /// not by the text.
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

        [DefaultString("Use Transaction Tax Account No.")]
        UseTrxTaxAccNo,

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
        /// The member is named TaxType but its text reads "Tax Code". The same pairing recurs in
        /// TaxTypeCategory, BankChargeTaxType, NewTaxTypeMaintAuditTrail, TaxTypeMaint_PanelHeader
        /// and CreatedTaxType. A search for the words "Tax Code" finds these members only through
        /// their attributes, and a search for TaxType finds them only through their names.
        /// Relabelling tax codes therefore needs both searches to reach every place.
        /// </summary>
        [DefaultString("Tax Code")]
        TaxType,

        [DefaultString("Withholding Tax Account No")]
        WithholdingTaxAccountNo,

        [DefaultString("Withholding Tax Code")]
        WithholdingTaxCode,

        [DefaultString("Withholding Tax Percentage")]
        WithholdingTaxPercentage,

        [DefaultString("Tax Code Category")]
        TaxTypeCategory,

        /// <summary>
        /// The slash in "Supply/Purchase" and "Receipt/Payment" is plain text. The single-word
        /// members Supply, Purchase, Receipt and Payment, further down with values 204 to 207, are
        /// separate. A caption naming the pair and the label for each choice therefore come from
        /// different members and change independently.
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
        /// Sales_Agent carries "Sales Agent" with a space. The separate member SalesAgent further
        /// down carries "SalesAgent" with none, and Purchase_Agent and PurchaseAgent pair the same
        /// way. These are distinct values with distinct texts, so editing one label leaves the
        /// other as it was, and the member a caller picks decides which spelling is shown.
        /// </summary>
        [DefaultString("Sales Agent")]
        Sales_Agent,

        [DefaultString("Image")]
        Image,

        [DefaultString("Signature")]
        Signature,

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

        /// <summary>
        /// Debtor_Type and Creditor_Type hold the spaced words "Debtor Type" and "Creditor Type".
        /// DebtorType and CreditorType further down hold the same words run together. The words
        /// also reach ErrorEmptyDebtorType and ErrorMsg_EmptyDebtorType, which carry the identical
        /// sentence "Debtor Type cannot empty." under two different values, so editing one sentence
        /// leaves the other unchanged.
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
        /// The text of To is lowercase "to", unlike the title-case captions around it. Whatever
        /// displays this member shows exactly that casing.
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
        /// The audit-trail texts start here in three blocks over the same entities: New members
        /// from 122, Edit members from 149 and Delete members from 177. Each text has exactly one
        /// {0}, so formatting "New Area: {0}" with the code "KL" gives "New Area: KL". Passing no
        /// argument to string.Format for such a text throws a FormatException. Extra arguments are
        /// ignored.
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
        /// The Edit block has 28 members, while the New and Delete blocks have 27 each. The extra
        /// one is EditFooterMaintAuditTrail, which has no New or Delete counterpart and sits right
        /// after the document number format entry. Entities before it line up 27 values above their
        /// New twin, as EditAreaMaintAuditTrail at 150 against NewAreaMaintAuditTrail at 123.
        /// Entities after it line up 28 above.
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

        [DefaultString("Edit Withholding Tax: {0}")]
        EditWithholdingTaxMaintAuditTrail,

        [DefaultString("Edit Credit Term: {0}")]
        EditCreditTermMaintAuditTrail,

        /// <summary>
        /// The Delete texts repeat the New texts apart from the verb, in the same entity order from
        /// Address through Credit Term. Each Delete member is therefore exactly 55 above its New
        /// twin: DeleteAreaMaintAuditTrail is 178 and NewAreaMaintAuditTrail is 123. That fixed gap
        /// holds only while both blocks keep the same entries in the same order.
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
        /// These four labels name the single choices behind the combined captions "Supply/Purchase"
        /// and "Receipt/Payment". Each is its own value, so each can be reworded without touching
        /// the combined captions.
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
        /// The credit-term description texts start here. In _DaysBefore_MonthEnd, {0} is a day
        /// count, and {1} is a number followed by the fixed letters "th": 5 and 4 give "5 days
        /// before 4th month end". The suffix is literal text and does not change with the number.
        /// The 3rd month, the 2nd month and the next month have their own fixed members with the
        /// ordinal spelled out.
        /// </summary>
        [DefaultString("{0} days before {1}th month end")]
        _DaysBefore_MonthEnd,

        [DefaultString("{0} days before 3rd month end")]
        _DaysBeforeThirdMonthEnd,

        [DefaultString("{0} days before 2nd month end")]
        _DaysBeforeSecondMonthEnd,

        [DefaultString("{0} days before next month end")]
        _DaysBeforeNextMonthEnd,

        /// <summary>
        /// LastDayOfThe_Month uses the same scheme with {0} alone: 6 gives "Last day of the 6th
        /// month". Fixed members for the 3rd month, the 2nd month, the next month and the current
        /// month sit beside it. _DaysBeforeMonthEnd, placed among them, is the day-count form that
        /// names no month.
        /// </summary>
        [DefaultString("Last day of the {0}th month")]
        LastDayOfThe_Month,

        [DefaultString("Last day of the 3rd month")]
        LastDayOfTheThirdMonth,

        [DefaultString("Last day of the 2nd month")]
        LastDayOfTheSecondMonth,

        [DefaultString("Last day of the next month")]
        LastDayOfTheNextMonth,

        [DefaultString("{0} days before month end")]
        _DaysBeforeMonthEnd,

        [DefaultString("Last day of the month")]
        LastDayOfTheMonth,

        /// <summary>
        /// Net_DaysNext_Month has two placeholders, each followed by fixed words: 15 and 2 give
        /// "Net 15th days Next 2 Month". Net_DaysNextMonth drops the month count. Net_Days has a
        /// bare number with no suffix, so 30 gives "Net 30 days". The index inside the braces
        /// decides which argument fills a slot, not its position in the sentence, so a translation
        /// can reorder {0} and {1} freely.
        /// </summary>
        [DefaultString("Net {0}th days Next {1} Month")]
        Net_DaysNext_Month,

        [DefaultString("Net {0}th days Next Month")]
        Net_DaysNextMonth,

        [DefaultString("Net {0} days")]
        Net_Days,

        [DefaultString("C.O.D.")]
        COD,

        [DefaultString("Cash")]
        Cash,

        [DefaultString("Project Maintenance")]
        ProjectMaintenance,

        [DefaultString("Department Maintenance")]
        DepartmentMaintenance,

        [DefaultString("Inclusive")]
        Inclusive,

        [DefaultString("Exclusive")]
        Exclusive,

        /// <summary>
        /// The labels from Invoice (227) to JournalEntry are plain names with no placeholders. The
        /// A/P texts keep their slash while the member names drop it, because a C# identifier
        /// cannot contain one.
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
        /// These three labels are whole phrases that include the word "or", so each is replaced as
        /// one unit. There is no separate text for either half.
        /// </summary>
        [DefaultString("Journal Entry Only")]
        JournalEntryOnly,

        [DefaultString("A/R Entry or Sales Entry")]
        AREntryOrSalesEntry,

        [DefaultString("A/P Entry or Purchase Entry")]
        APEntryOrPuchaseEntry,

        /// <summary>
        /// Area, CreditorType, DebtorType, PurchaseAgent and SalesAgent carry short texts. Only
        /// "Area" is a plain word; the other four run two words together with no space.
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

        /// <summary>
        /// "Load Logo" and "Load Signature" are action captions. They are separate from the Image
        /// and Signature field captions near the top, so changing one kind does not change the
        /// other.
        /// </summary>
        [DefaultString("Load Logo")]
        LoadLogo,

        [DefaultString("Load Signature")]
        LoadSignature,

        /// <summary>
        /// From here most texts are complete sentences meant as messages. A text without braces
        /// comes back unchanged from string.Format. Where a message needs a value, such as a code
        /// or a count, it carries {0} and sometimes {1}.
        /// </summary>
        [DefaultString("Empty Shipping Method is not allowed.")]
        EmptyShippingMethodIsNotAllowed,

        /// <summary>
        /// ADMIN, ADMINS and AOTG appear in capitals inside these sentences as literal names. A
        /// translation changes the surrounding words, and the message then still names the same
        /// user or group only if these tokens are kept as written.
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
        /// The ErrorDuplicate texts do not echo the value the user typed, because they have no
        /// placeholder. For area codes there is also ErrorMsg_DuplicateAreaCodeInSystem further
        /// down, whose {0} names the code. Which of the two a caller uses decides whether the code
        /// appears in the message.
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
        /// Here {0} opens the sentence, so the argument becomes its first word: "USER1" gives
        /// "USER1 is already in the User List." Any capitalisation comes from the argument, not
        /// from the text.
        /// </summary>
        [DefaultString("{0} is already in the User List.")]
        ErrorDuplicateUserID,

        [DefaultString("{0} is already in the User Group List.")]
        ErrorDuplicateUserGroup,

        /// <summary>
        /// The ErrorEmpty texts use several phrasings, such as "You must enter", "Please enter",
        /// "cannot empty" and "is not allowed". Each is its own literal, so changing the wording of
        /// one message changes only that member.
        /// </summary>
        [DefaultString("Empty Bonus Point Account No. is not allowed.")]
        ErrorEmptyBonusPointAcct,

        [DefaultString("You must enter a Credit Note Type.")]
        ErrorEmptyCreditNoteType,

        [DefaultString("Please enter a Currency Code.")]
        ErrorEmptyCurrencyCode,

        [DefaultString("You must enter a Debit Note Type.")]
        ErrorEmptyDebitNoteType,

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
        /// These two texts state different lower bounds. The first rejects 0 and the second accepts
        /// it: a rate of 0 breaks the rule in the first sentence but satisfies the one in the
        /// second. The enum enforces neither; it only supplies the wording that matches whichever
        /// check the caller runs.
        /// </summary>
        [DefaultString("The Tax Rate must greater than zero.")]
        ErrorTaxRateGreaterThanZero,

        [DefaultString("The Tax Rate must greater or equal to zero.")]
        ErrorTaxRateGreaterOrEqualToZero,

        /// <summary>
        /// ErrorEmptyTaxCode places its argument before "Tax Code": "Purchase" gives "You must
        /// enter a Purchase Tax Code." The article "a" is fixed text and does not adjust to the
        /// argument.
        /// </summary>
        [DefaultString("You must enter a {0} Tax Code.")]
        ErrorEmptyTaxCode,

        [DefaultString("Credit Term cannot empty.")]
        ErrorEmptyDisplayTerm,

        /// <summary>
        /// The limit of 30 exists here only as words in the message. Changing the number in this
        /// text changes nothing about how long a credit term can be.
        /// </summary>
        [DefaultString("The maximum length of Credit Term is 30.")]
        ErrorDisplayTermOverSize,

        /// <summary>
        /// Days and months each get three texts: empty, not positive, and not a number.
        /// TermsMaint_InvalidNoOfDays and TermsMaint_InvalidNoOfMonths further down give one
        /// generic text each. Which text appears depends on which test the caller runs.
        /// </summary>
        [DefaultString("Number of days cannot empty.")]
        ErrorEmptyNoOfDays,

        [DefaultString("Number of days must be positive.")]
        ErrorNoOfDaysMustBePositive,

        [DefaultString("Number of days is not a number.")]
        ErrorInvalidNoOfDays,

        [DefaultString("Number of months cannot empty.")]
        ErrorEmptyNoOfMonths,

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
        /// The C# escape \n becomes a single line-feed character, so this message splits into two
        /// lines wherever line breaks are honoured. Other texts further down use the pair \r\n
        /// instead.
        /// </summary>
        [DefaultString("The data was either updated or deleted by other user.\n(Note: The data grid will be refreshed now.)")]
        ErrorRowUpdatedOrDeleted,

        /// <summary>
        /// The {0} here is the user group name, placed straight after the colon with no space.
        /// "SALES" gives "Cannot delete User Group:SALES because …". The \n then starts the second
        /// sentence on a new line.
        /// </summary>
        [DefaultString("Cannot delete User Group:{0} because it has been used by another User.\nPlease remove User Group at User Maintenance first.")]
        ErrorCannotRemoveUserGroup,

        /// <summary>
        /// The prefixes CurrencyMaint_, CoProfileMaint_, DocNoFormatMaint_, FooterMaint_,
        /// PaymentMethodMaint_, ProjectMaint_, SAgentMaint_, TTypeMaint_, TermsMaint_ and
        /// UsersMaint_ group messages by the maintenance area named in their text. They are part of
        /// the identifier only and never reach the displayed string.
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
        /// The bank rates each have two texts: one for a value out of range and one for input that
        /// is not a decimal number. Input "abc" fits the second wording, and "-1.5" fits the first.
        /// </summary>
        [DefaultString("Bank Buy Rate must be a positive value. Please re-enter the value again.")]
        CurrencyMaint_InvalidBuyValue,

        [DefaultString("Bank Buy Rate is not a valid decimal number.")]
        CurrencyMaint_InvalidBuyValueType,

        [DefaultString("Bank Sell Rate must be a positive value. Please re-enter the value again.")]
        CurrencyMaint_InvalidSellValue,

        [DefaultString("Bank Sell Rate is not a valid decimal number.")]
        CurrencyMaint_InvalidSellValueType,

        /// <summary>
        /// The From and To date texts cover an unparsable date and a reversed range separately. The
        /// range message states that To Date equal to From Date is acceptable.
        /// </summary>
        [DefaultString("From Date must be a valid date.")]
        CurrencyMaint_InvalidFromDate,

        [DefaultString("To Date must be a valid date")]
        CurrencyMaint_InvalidToDate,

        [DefaultString("To Date must be equal or after From Date.")]
        CurrencyMaint_InvalidFromToDate,

        [DefaultString("Invalid format string. Character comma is not allowed.")]
        DocNoFormatMaint_InvalidCommaCharacterInFormatString,

        [DefaultString("Invalid format string.")]
        DocNoFormatMaint_InvalidFormatString,

        /// <summary>
        /// The limit of 20 characters exists only as words in this message. The enum does not
        /// enforce it.
        /// </summary>
        [DefaultString("The sample format string must be less than or equal to 20 characters.")]
        DocNoFormatMaint_InvalidSampleFormatString,

        /// <summary>
        /// The angle brackets are literal characters and mean nothing to string.Format. Literal
        /// curly braces would have to be written as {{ and }} in any text passed through
        /// string.Format.
        /// </summary>
        [DefaultString("Accept only 0 in <>.")]
        DocNoFormatMaint_InvalidFormat,

        [DefaultString("Invalid formula.")]
        FooterMaint_InvalidFormula,

        [DefaultString("Parameter Default Value is not a valid decimal number.")]
        FooterMaint_InvalidParamDefValue,

        /// <summary>
        /// The payment method messages also come in pairs, one for a range and one for a parse
        /// failure. The range texts say "zero or positive", so 0 is within the stated range. Bank
        /// Charge Percent states a range of 0 to 100 in words only.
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
        /// {0} appears twice here and both take the same argument, so one value is enough.
        /// "Project" gives "Can't set active to this Project, when Parent Project is not active."
        /// The same text serves departments when passed "Department".
        /// </summary>
        [DefaultString("Can't set active to this {0}, when Parent {0} is not active.")]
        ProjectMaint_InvalidActiveStatus,

        [DefaultString("Can't add {0} into inactive {0}.")]
        ProjectMaint_InvalidAdd,

        [DefaultString("Parent {0} is required to create sub {0}.")]
        ProjectMaint_InvalidParent,

        [DefaultString("Can't move Active {0} into InActive.")]
        ProjectMaint_MoveError,

        [DefaultString("Commission Percentage Rate is not a valid decimal number.")]
        SAgentMaint_InvalidCommPerRateValueType,

        /// <summary>
        /// The two tax-account texts state different rules. InvalidTaxAcct allows only the local
        /// currency code. InvalidTaxAcct2 also allows the same currency code as the tax-based
        /// currency. The caller picks the one matching the rule it applies.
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

        [DefaultString("Invalid Number of days.")]
        TermsMaint_InvalidNoOfDays,

        [DefaultString("Invalid Number of months.")]
        TermsMaint_InvalidNoOfMonths,

        [DefaultString("Invalid Discount Days.")]
        TermsMaint_InvalidDiscDays,

        [DefaultString("Invalid Discount Percent")]
        TermsMaint_InvalidDiscPercent,

        /// <summary>
        /// {0} is the minimum length: 8 gives "Password too short. Minimum password characters is
        /// 8."
        /// </summary>
        [DefaultString("Password too short. Minimum password characters is {0}.")]
        UsersMaint_InvalidPwrdLength,

        [DefaultString("New password must be different from Old password.")]
        UsersMaint_InvalidNewPwrd,

        /// <summary>
        /// The panel texts come mostly in pairs, a short header and a longer hint.
        /// BPAcctEntry_PanelHeader, PostAcctGroupEntry_PanelHeader, PAgentMaintReport_PanelHeader
        /// and SAgentMaintReport_PanelHeader have no hint member.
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
        /// {0} is the currency code, so "USD" gives "Here you can maintain the currency rate of
        /// Currency USD at different date."
        /// </summary>
        [DefaultString("Here you can maintain the currency rate of Currency {0} at different date.")]
        CurrencyMaint_PanelRateHeaderHint,

        [DefaultString("Currency Maintenance")]
        CurrencyMaint_PanelHeader,

        /// <summary>
        /// Choose between the two currency hints by their text rather than by the suffix. This one
        /// speaks of the word and symbol of the home currency. The one ending in _LocalCurrency
        /// speaks of creating, modifying and deleting currencies.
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

        /// <summary>
        /// The Footer, Payment Method and Tax Code hints use the same example sentence about
        /// journal types as the Journal Type hint. They are separate literals, so each can be
        /// reworded without affecting the others.
        /// </summary>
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
        /// ProjectMaint_PanelHeader and its hint take the entity word as {0}: "Department" gives
        /// "Department Maintenance". That matches the fixed DepartmentMaintenance text but comes
        /// from a different member.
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
        /// {0} is the sales agent, placed at the end of the sentence just before the full stop.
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
        /// The first text refuses deletion of the default format. The second says the chosen format
        /// already is the default. Neither takes a placeholder, so neither names the format.
        /// </summary>
        [DefaultString("Unable to delete this record because it is a default Document Number Format.")]
        DocNoFormatMaint_UnableToDeleteDefaultDocNoFormat,

        [DefaultString("This Document Number Format is already the default format.")]
        DocNoFormatMaint_UnableToSetAsDefaultDocNoFormat,

        /// <summary>
        /// These two texts are yes/no questions and carry no value. The answer and what follows
        /// from it are handled by whoever shows them.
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
        /// The three strength texts cover the combinations where the entered password is weaker
        /// than the policy: Medium/Weak, Strong/Weak and Strong/Medium. The plain strength labels
        /// are the Code_ members further down.
        /// </summary>
        [DefaultString("Your Security Policy has set the Password Strength to Medium, however, the password you have entered is a weak strength password.")]
        UsersMaint_PasswordStrengthMediumWeak,

        [DefaultString("Your Security Policy has set the Password Strength to Strong, however, the password you have entered is a weak strength password.")]
        UsersMaint_PasswordStrengthStrongWeak,

        [DefaultString("Your Security Policy has set the Password Strength to Strong, however, the password you have entered is a medium strength password.")]
        UsersMaint_PasswordStrengthStrongMedium,

        /// <summary>
        /// ProjectMaint_ConfirmMove takes two values in order: "P1" and "P2" give "Move P1 to P2?".
        /// Swapping the arguments swaps the meaning of the question.
        /// </summary>
        [DefaultString("Move {0} to {1}?")]
        ProjectMaint_ConfirmMove,

        /// <summary>
        /// Both {0} slots take the same word, so "Project" gives "Unable to delete Project, because
        /// it has sub-Project."
        /// </summary>
        [DefaultString("Unable to delete {0}, because it has sub-{0}.")]
        ProjectMaint_HasSubProject,

        [DefaultString("Days")]
        SAgentMaint_WithinDays,

        /// <summary>
        /// {0} is the server type value the caller could not handle, inserted before "not
        /// supported".
        /// </summary>
        [DefaultString("Server type: {0} not supported.")]
        ErrorMsg_InvalidServerType,

        [DefaultString("Empty Area Code is not allowed.")]
        ErrorMsg_EmptyAreaCode,

        [DefaultString("The Area Code {0} already exists in the system.")]
        ErrorMsg_DuplicateAreaCodeInSystem,

        /// <summary>
        /// The Deletion fails texts take the blocked code as {0} and the place it is used as {1}.
        /// "A01" and "Invoice" give "Deletion fails. The reason is the Area Code A01 has been used
        /// in Invoice." The Address, Creditor Type and Debtor Type texts follow the same
        /// two-argument shape.
        /// </summary>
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

        [DefaultString("Debtor Type cannot empty.")]
        ErrorMsg_EmptyDebtorType,

        /// <summary>
        /// This text needs two arguments: the journal type being deleted and the kind of default it
        /// serves. With only one argument string.Format throws, because {1} has nothing to fill it.
        /// </summary>
        [DefaultString("Unable to delete Journal Type {0} because it is a Default {1} Journal Type. In order to delete it, you have to change the setting of Default Journals in Options.")]
        ErrorMsg_UnableDeleteJournalType,

        [DefaultString("Empty Sales Agent is not allowed.")]
        ErrorMsg_EmptySalesAgent,

        [DefaultString("Within Day must be non-negative value.")]
        ErrorMsg_WithinDayMustBeNonNegativeValue,

        /// <summary>
        /// The tax document number texts that follow describe deletion, format, range, date and
        /// selection problems. Only the duplicate and void messages take a value.
        /// </summary>
        [DefaultString("Unable delete this set tax document number.")]
        ErrorMsg_TaxDocumentNoUsedOrVoid,

        [DefaultString("Incorrect tax document number format.")]
        ErrorMsg_InvalidTaxDocumentNoFormat,

        [DefaultString("ToNumber's value can't greater than FromNumber's value.")]
        ErrorMsg_InvalidTaxDocumentNoNumbering,

        [DefaultString("Incorrect tax document number date.")]
        ErrorMsg_InvalidTaxDocumentNoDate,

        [DefaultString("No tax document number had selected.")]
        ErrorMsg_NoTaxDocumentNoSelected,

        [DefaultString("Cant select more than 1 tax document number.")]
        ErrorMsg_OverTaxDocumentNoSelected,

        /// <summary>
        /// The \r\n places the {0} list on a new line below the heading sentence. The space before
        /// \r\n is part of the literal. If the argument holds several numbers, any separators
        /// between them come from the caller.
        /// </summary>
        [DefaultString("Duplicate tax document number \r\n{0}")]
        ErrorMsg_DuplicateTaxDocumentNo,

        [DefaultString("Unable void following tax document number \r\n{0}")]
        ErrorMsg_TaxDocumentCantVoid,

        /// <summary>
        /// {0} is the limiting date. If a DateTime is passed to string.Format without a format
        /// provider, it is rendered in the current culture's format.
        /// </summary>
        [DefaultString("Invalid date entered. From date must be less than or equal to {0}.")]
        ErrorMsg_InvalidFromDate,

        [DefaultString("Invalid date entered. To date must be greater than or equal to {0}.")]
        ErrorMsg_InvalidToDate,

        /// <summary>
        /// EnterAreaCode and EnterAddressName are separate from ErrorMsg_EmptyAreaCode and
        /// ErrorMsg_EmptyAddressName. The two pairs word the same condition differently, so a
        /// caller shows whichever sentence it names.
        /// </summary>
        [DefaultString("You must enter an Area Code.")]
        EnterAreaCode,

        [DefaultString("You must enter an Address Name.")]
        EnterAddressName,

        /// <summary>
        /// The ampersand is stored as part of the text. These two members form a pair whose texts
        /// differ only in Hide and Show.
        /// </summary>
        [DefaultString("Hide &Options")]
        HideOptions,

        [DefaultString("Show &Options")]
        ShowOptions,

        /// <summary>
        /// CurrencyMaintenance has the same text as CurrencyMaint_PanelHeader but a different
        /// value. Editing the text of one leaves the other unchanged.
        /// </summary>
        [DefaultString("Currency Maintenance")]
        CurrencyMaintenance,

        [DefaultString("(Local Currency Code)")]
        LocalCurrencyCode,

        /// <summary>
        /// The ConfirmMsg_ texts are questions. In the delete prompts {0} is the code being
        /// deleted: "A01" gives "Do you really want to delete this Area A01?".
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
        /// The single quotes are ordinary characters inside a C# string and need no escaping. The
        /// \r\n separates the explanation from the closing question.
        /// </summary>
        [DefaultString("This tax code has been used in transaction. If you changed the 'Use Transaction Account No. for Posting', you may need to manually repost those existing transactions so that it can apply new account no. for posting.\r\nDo you still want to continue change 'Use Transaction Account No. for Posting' ?")]
        ConfirmMsg_ChangeUseTransTaxAccNo,

        /// <summary>
        /// {0} is placed inside parentheses, so a caller listing several tax codes supplies them
        /// already joined into one string.
        /// </summary>
        [DefaultString("There are exempt supply tax code ({0}) have been used. Are you sure want to continue save?")]
        ConfirmMsg_SaveWithExemptSupplyTaxCode,

        /// <summary>
        /// {0} is the count: 0 gives "0 Result(s) Found." The "(s)" is fixed text and does not
        /// change with the number.
        /// </summary>
        [DefaultString("{0} Result(s) Found.")]
        ShowMsg_ResultFound,

        /// <summary>
        /// The Code_ texts are short descriptions and titles. Code_FromDate_ToDate takes two dates
        /// in From, To order.
        /// </summary>
        [DefaultString("From Date: {0} and To Date: {1}")]
        Code_FromDate_ToDate,

        [DefaultString("New Sales Agent Commission")]
        Code_NewSalesAgentCommission,

        [DefaultString("Edit Sales Agent Commission for Days {0}")]
        Code_EditSalesAgentCommission,

        [DefaultString("New Sales Agent")]
        Code_NewSalesAgent,

        [DefaultString("Edit Sales Agent {0}")]
        Code_EditSalesAgent,

        [DefaultString("Selected Group : {0}")]
        Code_SelectedGroup,

        [DefaultString("Password Strength: Weak")]
        Code_WeakPasswordStrength,

        [DefaultString("Password Strength: Medium")]
        Code_MediumPasswordStrength,

        [DefaultString("Password Strength: Strong")]
        Code_StrongPasswordStrength,

        /// <summary>
        /// {0} is the user whose password changed: "USER1" gives "The password of user USER1 was
        /// changed."
        /// </summary>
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
        /// {0} is the actor and {1} the access right added or removed: "ADMIN" and "SALES" give
        /// "ADMIN added Group Access Right SALES.".
        /// </summary>
        [DefaultString("{0} added Group Access Right {1}.")]
        CreatedGroupAccessRight,

        [DefaultString("{0} removed Group Access Right {1}.")]
        RemovedGroupAccessRight,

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

        /// <summary>
        /// The user texts follow. DeleteUser reads "Remove User: {0}" even though its name says
        /// Delete; what is shown is "Remove".
        /// </summary>
        [DefaultString("User Name")]
        UserName,

        [DefaultString("Remove User: {0}")]
        DeleteUser,

        [DefaultString("New User: {0}")]
        NewUserMaintAuditTrail,

        [DefaultString("Edit User: {0}")]
        EditUserMaintAuditTrail,

        /// <summary>
        /// These audit sentences take the acting user as {0} and the affected user as {1}: "ADMIN"
        /// and "USER1" give "ADMIN created new User USER1."
        /// </summary>
        [DefaultString("{0} created new User {1}.")]
        CreatedUser,

        [DefaultString("{0} updated User {1}.")]
        UpdatedUser,

        [DefaultString("{0} deleted User {1}.")]
        DeletedUser,

        /// <summary>
        /// The user group texts mirror the user texts above: captions, then Remove/New/Edit lines
        /// with one {0}, then Created/Updated/Deleted lines with {0} for the actor and {1} for the
        /// group.
        /// </summary>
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

        [DefaultString("Footer 2: Sales/Government Tax")]
        Footer2SalesGovernmentTax,

        /// <summary>
        /// The Opened … window texts take the acting user as {0} only: "ADMIN" gives "ADMIN opened
        /// Address Maintenance window." Each entity then has Created, Updated and Deleted lines
        /// with {0} for the actor and usually {1} for the record.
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
        /// Listing entities also get a trio: a line for opening the print window, a line for the
        /// inquiry, and a plain report title with no placeholder.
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
        /// The footer has only an opened line and an updated line here, with no created or deleted
        /// line. This matches the single EditFooterMaintAuditTrail entry among the audit-trail
        /// texts.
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
        /// CreatedProject has only {0}, unlike CreatedArea, which also names the record with {1}.
        /// The same holds for Department, Purchase Agent, Sales Agent, Sales Agent Commission,
        /// Shipping Method, Tax Code, Withholding Tax and Credit Term. If a second argument is
        /// passed, string.Format ignores it, so the record is not named.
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
        /// The race texts group a caption pair, the caption, an empty-input error and the four
        /// audit lines. Any new member for races appended at the end of the enum would get a value
        /// after 640, not one next to these.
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
        /// The member texts follow the same layout as the race texts, plus input prompts and the
        /// Male and Female labels.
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

        /// <summary>
        /// EnterMemberNo and ErrorEmptyMemberNo word the same missing value in two ways. Each is
        /// shown only where a caller names it.
        /// </summary>
        [DefaultString("Please enter Member No.")]
        EnterMemberNo,

        [DefaultString("Please select Member Type.")]
        EnterMemberType,

        /// <summary>
        /// The wording rejects negatives only, so 0 opening points is within the rule the message
        /// states.
        /// </summary>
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

        [DefaultString("Member Type")]
        MemberType,

        [DefaultString("You must enter a Member Type.")]
        ErrorEmptyMemberType,

        [DefaultString("New Member Type")]
        NewMemberType,

        [DefaultString("Edit Member Type")]
        EditMemberType,

        /// <summary>
        /// These three deletion texts take the blocked code as {0} and its place of use as {1},
        /// like the area and address versions above.
        /// </summary>
        [DefaultString("Deletion fails. The reason is the Member {0} has been used in {1}.")]
        ErrorMsg_DeletionMemberFails,

        [DefaultString("Deletion fails. The reason is the Member Type {0} has been used in {1}.")]
        ErrorMsg_DeletionMemberTypeFails,

        [DefaultString("Deletion fails. The reason is the Race {0} has been used in {1}.")]
        ErrorMsg_DeletionRaceFails,

        /// <summary>
        /// ShowMessage_RecordNotSelected is the last member, with value 640. The trailing comma
        /// after it is legal C#, and a member added after it would get 641 without moving any
        /// existing value.
        /// </summary>
        [DefaultString("No record(s) was selected.")]
        ShowMessage_RecordNotSelected,
    }
}
