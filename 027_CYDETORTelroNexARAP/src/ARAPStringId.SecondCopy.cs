/*
 * Maps identifiers for the accounts payable and receivable module to English default texts through
 * DefaultString attributes, and marks the enum with LocalizableString from CYDETOR.Localization.
 * The #region blocks sort members into groups: search field captions, report labels and
 * parameters, error, information and confirmation messages, window titles, status bar text and
 * activity log lines. Regions only fold text in the editor and mean nothing to the compiler. No
 * member sets an explicit value, so each takes the next integer in declaration order, and moving
 * or inserting a member renumbers everything after it. Texts with {0}, {1} and so on are composite
 * format strings that need matching arguments when they are filled in.
 */
using System;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP
{
    /// <summary>
    /// The enum declares no underlying type, so its values are int. MasterSearchFields is 0 and
    /// each later member is one more than the member before it, across every region boundary and
    /// blank line in the list.
    /// </summary>
    [LocalizableString]
    public enum ARAPStringId
    {
        #region Master Search Fields Record
        /// <summary>
        /// This region holds values 0 through 29: MasterSearchFields is 0, APCreditNoteNo 1,
        /// APCreditNoteDate 2 and CreditorCode 3, ending with CancelledDocument at 29. A member
        /// inserted here raises every later value by one, so anything that stores or compares the
        /// raw integer instead of the name would match a different entry afterwards.
        /// </summary>
        [DefaultString("Master Search Fields")]
        MasterSearchFields,
        /// <summary>
        /// The slash and period in the text have no counterpart in the member name because C#
        /// identifiers cannot contain them. The text can change without renaming the member.
        /// </summary>
        [DefaultString("A/P Credit Note No.")]
        APCreditNoteNo,
        [DefaultString("A/P Credit Note Date")]
        APCreditNoteDate,
        [DefaultString("Creditor Code")]
        CreditorCode,
        [DefaultString("Journal Type")]
        JournalType,
        [DefaultString("CN Type")]
        CNType,
        /// <summary>
        /// The text keeps its trailing period ("Ref.") while the member name cannot. Compare RefNo2
        /// and RefDocNo, whose texts also abbreviate with periods.
        /// </summary>
        [DefaultString("Ref.")]
        Ref,
        [DefaultString("Description")]
        Description,
        [DefaultString("Source Type")]
        SourceType,
        /// <summary>
        /// CurrencyCode, CurrencyRate and ToTaxCurrencyRate sit together. Only the last names a tax
        /// currency, which matches the "{0} Currency Rate" pattern of TaxCurrencyRate near the end
        /// of the enum.
        /// </summary>
        [DefaultString("Currency Code")]
        CurrencyCode,
        [DefaultString("Currency Rate")]
        CurrencyRate,
        [DefaultString("To Tax Currency Rate")]
        ToTaxCurrencyRate,
        [DefaultString("Total")]
        Total,
        /// <summary>
        /// The plain and Local pairs here (Total and LocalTotal, Tax and LocalTax, NetTotal and
        /// LocalNetTotal) each put the word "Local" before the same caption. That is the same shape
        /// Code_Local ("Local {0}") produces from a single word.
        /// </summary>
        [DefaultString("Local Total")]
        LocalTotal,
        [DefaultString("Tax")]
        Tax,
        [DefaultString("Tax Export Country")]
        TaxExportCountry,
        [DefaultString("Local Tax")]
        LocalTax,
        [DefaultString("Net Total")]
        NetTotal,
        [DefaultString("Local Net Total")]
        LocalNetTotal,
        /// <summary>
        /// The text spells the term with a hyphen, "Knock-Off Amount". Elsewhere texts write
        /// "knockoff", "knock off" and "Knock-off", so searching for one spelling will not find
        /// them all.
        /// </summary>
        [DefaultString("Knock-Off Amount")]
        KnockOffAmount,
        [DefaultString("Refund Amount")]
        RefundAmount,
        [DefaultString("Note")]
        Note,
        [DefaultString("Control Account")]
        ControlAccount,
        [DefaultString("Branch Code")]
        BranchCode,
        /// <summary>
        /// The member name carries a Calc prefix that the text lacks; the displayed caption is
        /// "Discount On UnitPrice".
        /// </summary>
        [DefaultString("Discount On UnitPrice")]
        CalcDiscountOnUnitPrice,
        [DefaultString("Created User ID")]
        CreatedUserID,
        [DefaultString("Last Modified User ID")]
        LastModifiedUserID,
        [DefaultString("Created Timestamp")]
        CreatedTimestamp,
        [DefaultString("Last Modified")]
        LastModified,
        /// <summary>
        /// CancelledDocument is value 29 and closes the master field group. DetailSearchFields,
        /// after the region break, is therefore 30.
        /// </summary>
        [DefaultString("Cancelled Document")]
        CancelledDocument,
        #endregion

        #region Detail Search Fields Record
        /// <summary>
        /// This detail group runs from DetailSearchFields at 30 to TaxPermitNo at 41, twelve
        /// members in all. Adding one here shifts CNNo and everything after it.
        /// </summary>
        [DefaultString("Detail Search Fields")]
        DetailSearchFields,
        [DefaultString("Project")]
        Project,
        [DefaultString("Department")]
        Department,
        /// <summary>
        /// The member is named TaxType but its text reads "Tax Code", so the screen shows "Tax
        /// Code". BankChargeTaxCode further down is a case where name and text agree.
        /// </summary>
        [DefaultString("Tax Code")]
        TaxType,
        [DefaultString("Tax Rate")]
        TaxRate,
        /// <summary>
        /// Amount, LocalAmount, NetAmount, LocalNetAmount, UnappliedAmount and LocalUnappliedAmount
        /// alternate between a plain caption and a Local one. Each Local member is exactly one
        /// value above its plain partner.
        /// </summary>
        [DefaultString("Amount")]
        Amount,
        [DefaultString("Local Amount")]
        LocalAmount,
        [DefaultString("Net Amount")]
        NetAmount,
        [DefaultString("Local Net Amount")]
        LocalNetAmount,
        [DefaultString("Unapplied Amount")]
        UnappliedAmount,
        [DefaultString("Local Unapplied Amount")]
        LocalUnappliedAmount,
        /// <summary>
        /// TaxPermitNo is 41, the last detail field. The Report strings region that follows begins
        /// at 42.
        /// </summary>
        [DefaultString("Tax Permit No.")]
        TaxPermitNo,
        #endregion

        #region Report strings
        /// <summary>
        /// CNNo is 42. This region keeps counting through two blank lines and ends with No at 194,
        /// which makes 153 members. FloatDay is 107, BankCharge 108 and DocumentNo 119.
        /// </summary>
        [DefaultString("CN No.")]
        CNNo,
        /// <summary>
        /// SupplierCNNo, like SupplierDNNo and SupplierInvoiceNo below, pairs a supplier-side
        /// number with the module's own document number (CNNo, DNNo, OurIVNo).
        /// </summary>
        [DefaultString("Supplier CN No.")]
        SupplierCNNo,
        [DefaultString("Date")]
        Date,
        [DefaultString("Due Date")]
        DueDate,
        [DefaultString("Creditor")]
        Creditor,
        [DefaultString("Company Name")]
        CompanyName,
        /// <summary>
        /// C# identifiers cannot start with a digit, so the "2nd" in the text becomes Second in the
        /// member name. DocNo2A and DocNo2B handle the same wording by putting the digit later.
        /// </summary>
        [DefaultString("2nd Company Name")]
        SecondCompanyName,
        /// <summary>
        /// IsCreditJournal and IsDebitJournal further down share one wording pattern. Their texts
        /// read like flags rather than values.
        /// </summary>
        [DefaultString("Is Credit Journal")]
        IsCreditJournal,
        [DefaultString("Cancelled")]
        Cancelled,
        [DefaultString("Ref. No. 2")]
        RefNo2,
        /// <summary>
        /// The member is OurIVNo and its text is "Our Invoice No.", the counterpart of
        /// SupplierInvoiceNo ("Supplier IV No."). The abbreviation sits in the name here and in the
        /// text there.
        /// </summary>
        [DefaultString("Our Invoice No.")]
        OurIVNo,
        [DefaultString("Reason")]
        Reason,
        [DefaultString("Credit A/C")]
        CreditAC,
        [DefaultString("To Acc. Rate")]
        ToAccRate,
        [DefaultString("Project No.")]
        ProjectNo,
        [DefaultString("Department No.")]
        DepartmentNo,
        /// <summary>
        /// From APDebitNoteNo to SupplierDNNo, the debit note fields mirror the credit note fields
        /// of the master group (APCreditNoteNo, CNType, CNNo, SupplierCNNo) with CN replaced by DN.
        /// </summary>
        [DefaultString("A/P Debit Note No.")]
        APDebitNoteNo,
        [DefaultString("A/P Debit Note Date")]
        APDebitNoteDate,
        [DefaultString("Credit Term")]
        CreditTerm,
        [DefaultString("DN Type")]
        DNType,
        [DefaultString("DN No.")]
        DNNo,
        [DefaultString("Supplier DN No.")]
        SupplierDNNo,
        [DefaultString("Purchase Agent")]
        PurchaseAgent,
        /// <summary>
        /// PaymentAmount and Outstanding here are plain report captions. LocalPaymentAmount and
        /// LocalOutstanding are separate members in the Debtor Statement Report region, not Local
        /// forms derived from these.
        /// </summary>
        [DefaultString("Payment Amount")]
        PaymentAmount,
        [DefaultString("Outstanding")]
        Outstanding,
        [DefaultString("Agent")]
        Agent,
        [DefaultString("Is Debit Journal")]
        IsDebitJournal,
        [DefaultString("Debit A/C")]
        DebitAC,
        [DefaultString("Doc Date")]
        DocDate,
        [DefaultString("Doc No.")]
        DocNo,
        /// <summary>
        /// AccNo reads "Acc No." without a period after Acc. ForfeitedAccNo writes "Acc. No" the
        /// other way round, so the texts are not uniform and each has to be edited on its own.
        /// </summary>
        [DefaultString("Acc No.")]
        AccNo,
        [DefaultString("Creditor Type")]
        CreditorType,
        [DefaultString("Area Code")]
        AreaCode,
        /// <summary>
        /// APDepositNo and APDepositDate follow the No/Date pair pattern of the credit and debit
        /// note fields. The A/R side repeats it later with ARDepositNo and ARDepositDate.
        /// </summary>
        [DefaultString("A/P Deposit No.")]
        APDepositNo,
        [DefaultString("A/P Deposit Date")]
        APDepositDate,
        [DefaultString("Creditor Name")]
        CreditorName,
        /// <summary>
        /// The invoice address takes four lines, InvoiceAddress1 to InvoiceAddress4. They are
        /// separate from the Address1 to Address4 and DeliveryAddress1 to DeliveryAddress4 members
        /// further down, whose texts have no space before the digit.
        /// </summary>
        [DefaultString("Invoice Address 1")]
        InvoiceAddress1,
        [DefaultString("Invoice Address 2")]
        InvoiceAddress2,
        [DefaultString("Invoice Address 3")]
        InvoiceAddress3,
        [DefaultString("Invoice Address 4")]
        InvoiceAddress4,
        /// <summary>
        /// Phone, Phone1 and Phone2 are three distinct values with three distinct texts; Fax, Fax1
        /// and Fax2 follow the same scheme. Picking the wrong one changes only the caption, not any
        /// data.
        /// </summary>
        [DefaultString("Phone")]
        Phone,
        [DefaultString("Phone 1")]
        Phone1,
        [DefaultString("Phone 2")]
        Phone2,
        [DefaultString("Fax")]
        Fax,
        [DefaultString("Fax 1")]
        Fax1,
        [DefaultString("Fax 2")]
        Fax2,
        [DefaultString("Attention")]
        Attention,
        [DefaultString("Deposit Payment Method")]
        DepositPaymentMethod,
        /// <summary>
        /// ToDepositRate, ToHomeRate, ToBankRate, ToCreditorRate, ToDebtorRate and ToAccRate all
        /// follow the "To ... Rate" wording. Each is its own member with its own value.
        /// </summary>
        [DefaultString("To Deposit Rate")]
        ToDepositRate,
        [DefaultString("To Home Rate")]
        ToHomeRate,
        [DefaultString("Transferred Amount")]
        TransferredAmount,
        /// <summary>
        /// The question mark in "Forfeited?" (and in "Refund?" below) makes the caption read as a
        /// yes/no question, unlike ForfeitedDate and ForfeitedAmount, which name values.
        /// </summary>
        [DefaultString("Forfeited?")]
        Forfeited,
        [DefaultString("Forfeited Date")]
        ForfeitedDate,
        [DefaultString("Forfeited Amount")]
        ForfeitedAmount,
        /// <summary>
        /// ForfeitedAccNo ("Forfeited Acc. No") and ForfeitedAccountNo ("Forfeited Account No.")
        /// are consecutive values whose texts differ only in how the caption is abbreviated.
        /// Editing one leaves the other unchanged.
        /// </summary>
        [DefaultString("Forfeited Acc. No")]
        ForfeitedAccNo,
        [DefaultString("Forfeited Account No.")]
        ForfeitedAccountNo,
        /// <summary>
        /// Refund ("Refund?") and RefundAmount in the master group are unrelated members. The first
        /// is a question-style caption and the second names an amount.
        /// </summary>
        [DefaultString("Refund?")]
        Refund,
        [DefaultString("Is Security Deposit")]
        IsSecurityDeposit,
        [DefaultString("Refund Date")]
        RefundDate,
        [DefaultString("Refund Doc. No.")]
        RefundDocNo,
        [DefaultString("Refund Name")]
        RefundName,
        [DefaultString("Ref. Doc. No.")]
        RefDocNo,
        [DefaultString("Payment Method")]
        PaymentMethod,
        [DefaultString("Payment By")]
        PaymentBy,
        [DefaultString("Cheque No.")]
        ChequeNo,
        /// <summary>
        /// FloatDay is 107. The blank line that follows ends nothing in the enum, so BankCharge
        /// continues at 108.
        /// </summary>
        [DefaultString("Float Day")]
        FloatDay,

        /// <summary>
        /// The bank charge group runs from BankCharge at 108 through GLTransactionID at 118. Its
        /// tax, project and department members repeat the shape of the document-level TaxType,
        /// ProjectNo and DepartmentNo fields.
        /// </summary>
        [DefaultString("Bank Charge")]
        BankCharge,
        [DefaultString("Bank Charge Tax Code")]
        BankChargeTaxCode,
        [DefaultString("Bank Charge Tax Rate")]
        BankChargeTaxRate,
        [DefaultString("Bank Charge Tax")]
        BankChargeTax,
        [DefaultString("Bank Charge Tax Ref No.")]
        BankChargeTaxRefNo,
        [DefaultString("Bank Charge Proj. No.")]
        BankChargeProjNo,
        [DefaultString("Bank Charge Dept. No.")]
        BankChargeDeptNo,
        /// <summary>
        /// ReturnCheque and ReturnChequeDate here belong with IsReturnedCheque below and
        /// ReturnChequePayment in the Debtor Statement Report region. They are four independent
        /// values with similar wording.
        /// </summary>
        [DefaultString("Return Cheque")]
        ReturnCheque,
        [DefaultString("Return Cheque Date")]
        ReturnChequeDate,
        [DefaultString("To Bank Rate")]
        ToBankRate,
        [DefaultString("GL Transaction ID")]
        GLTransactionID,

        /// <summary>
        /// After the second blank line, DocumentNo is 119 and numbering continues upward without a
        /// break through No at 194.
        /// </summary>
        [DefaultString("Document No.")]
        DocumentNo,
        [DefaultString("Is Returned Cheque")]
        IsReturnedCheque,
        /// <summary>
        /// InvoiceNo ("Invoice No.") is a general caption. APInvoiceNo and ARInvoiceNo carry a side
        /// prefix in both name and text ("AP Invoice No.", "AR Invoice No."), and these texts drop
        /// the slash that "A/P" uses elsewhere.
        /// </summary>
        [DefaultString("Invoice No.")]
        InvoiceNo,        
        [DefaultString("Supplier IV No.")]
        SupplierInvoiceNo,
        [DefaultString("Purchase A/C")]
        PurchaseAcc,
        [DefaultString("AP Invoice No.")]
        APInvoiceNo,
        [DefaultString("AP Invoice Date")]
        APInvoiceDate,        
        [DefaultString("PV No.")]
        PVNo,
        [DefaultString("To Creditor Rate")]
        ToCreditorRate,
        [DefaultString("AP Payment No.")]
        APPaymentNo,
        [DefaultString("AP Payment Date")]
        APPaymentDate,
        [DefaultString("Creditor Payment Amount")]
        CreditorPaymentAmount,
        [DefaultString("OR No.")]
        ORNo,
        /// <summary>
        /// DocNo2A shows "2nd Receipt No." and DocNo2B shows "2nd Voucher No.". The names differ
        /// only in the trailing letter, so check the text before picking one.
        /// </summary>
        [DefaultString("2nd Receipt No.")]
        DocNo2A,
        [DefaultString("2nd Voucher No.")]
        DocNo2B,
        [DefaultString("AP Refund No.")]
        APRefundNo,
        [DefaultString("AP Refund Date")]
        APRefundDate,
        [DefaultString("Contra No.")]
        ContraNo,
        /// <summary>
        /// From Debtor onward, the group repeats the creditor fields on the receivable side:
        /// DebtorCode, DebtorType, ARCreditNoteNo, ARDebitNoteNo, ARDepositNo, ARInvoiceNo,
        /// ARPaymentNo and ARRefundNo mirror their A/P counterparts.
        /// </summary>
        [DefaultString("Debtor")]
        Debtor,
        /// <summary>
        /// ARKnockoffAmount and APKnockoffAmount use "Knock-off" with a lower-case o, unlike
        /// KnockOffAmount ("Knock-Off Amount") in the master group. These are three separate
        /// members.
        /// </summary>
        [DefaultString("A/R Knock-off Amount")]
        ARKnockoffAmount,
        [DefaultString("A/P Knock-off Amount")]
        APKnockoffAmount,
        [DefaultString("Sales Agent")]
        SalesAgent,
        [DefaultString("Debtor Code")]
        DebtorCode,
        [DefaultString("Debtor Type")]
        DebtorType,
        /// <summary>
        /// ARAPContraNo and ARAPContraDate carry both side prefixes in name and text. ContraNo
        /// above is the plain "Contra No." caption.
        /// </summary>
        [DefaultString("ARAP Contra No.")]
        ARAPContraNo,
        [DefaultString("ARAP Contra Date")]
        ARAPContraDate,
        [DefaultString("AR Local Net Total")]
        ARLocalNetTotal,
        [DefaultString("AP Local Net Total")]
        APLocalNetTotal,
        [DefaultString("AR Credit Note No.")]
        ARCreditNoteNo,
        [DefaultString("AR Credit Note Date")]
        ARCreditNoteDate,
        [DefaultString("AR Debit Note No.")]
        ARDebitNoteNo,
        [DefaultString("AR Debit Note Date")]
        ARDebitNoteDate,
        [DefaultString("A/R Deposit No.")]
        ARDepositNo,
        [DefaultString("A/R Deposit Date")]
        ARDepositDate,
        [DefaultString("Debtor Name")]
        DebtorName,
        [DefaultString("Sales A/C")]
        SalesAC,
        [DefaultString("AR Invoice No.")]
        ARInvoiceNo,
        [DefaultString("AR Invoice Date")]
        ARInvoiceDate,
        [DefaultString("To Debtor Rate")]
        ToDebtorRate,
        [DefaultString("AR Payment No.")]
        ARPaymentNo,
        [DefaultString("AR Payment Date")]
        ARPaymentDate,
        [DefaultString("Debtor Payment Amount")]
        DebtorPaymentAmount,
        [DefaultString("AR Refund No.")]
        ARRefundNo,
        [DefaultString("AR Refund Date")]
        ARRefundDate,
        /// <summary>
        /// Code has the plain text "Code" and sits outside the Text Strings region. It is not one
        /// of the Code_ prefixed members, which hold window titles and other UI words.
        /// </summary>
        [DefaultString("Code")]
        Code,
        /// <summary>
        /// Address1 to Address4 show texts with no space between the word and the digit
        /// ("Address1"), unlike InvoiceAddress1, which reads "Invoice Address 1".
        /// </summary>
        [DefaultString("Address1")]
        Address1,
        [DefaultString("Address2")]
        Address2,
        [DefaultString("Address3")]
        Address3,
        [DefaultString("Address4")]
        Address4,
        [DefaultString("Post Code")]
        PostCode,
        [DefaultString("Area")]
        Area,
        [DefaultString("Email")]
        Email,
        [DefaultString("Website")]
        Website,
        [DefaultString("Registration No.")]
        RegistrationNo,
        [DefaultString("Business Nature")]
        BusinessNature,
        [DefaultString("Currency")]
        Currency,
        [DefaultString("Credit Limit")]
        CreditLimit,
        [DefaultString("Overdue Limit")]
        OverdueLimit,
        [DefaultString("Sales Tax Exemption No.")]
        SalesTaxExemptionNo,
        [DefaultString("Expired Date")]
        ExpiredDate,
        /// <summary>
        /// GSTStatusVerifiedDate is one of the few members whose text names GST directly. Most
        /// other tax captions here say "Tax".
        /// </summary>
        [DefaultString("GST Status Verified Date")]
        GSTStatusVerifiedDate,
        [DefaultString("Inclusive Tax")]
        InclusiveTax,
        [DefaultString("Is Tax Registered")]
        IsTaxRegistered,
        /// <summary>
        /// Desc2 keeps the same short form in both name and text, "Desc2".
        /// </summary>
        [DefaultString("Desc2")]
        Desc2,
        [DefaultString("Is Active")]
        IsActive,
        [DefaultString("Delivery Address1")]
        DeliveryAddress1,
        [DefaultString("Delivery Address2")]
        DeliveryAddress2,
        [DefaultString("Delivery Address3")]
        DeliveryAddress3,
        [DefaultString("Delivery Address4")]
        DeliveryAddress4,
        [DefaultString("Delivery Post Code")]
        DeliveryPostCode,
        [DefaultString("Has Bonus Point")]
        HasBonusPoint,
        [DefaultString("Opening Bonus Point")]
        OpeningBonusPoint,
        /// <summary>
        /// The member name is TaxRegisterNo but the text reads "Tax Registration No.".
        /// ShowMsg_TaxRegisterNoIsEmpty and ShowMsg_TaxRegisterNoMustBe12Char use the same name
        /// stem.
        /// </summary>
        [DefaultString("Tax Registration No.")]
        TaxRegisterNo,
        [DefaultString("Self Billed Approval No.")]
        SelfBilledApprovalNo,
        /// <summary>
        /// Yes is 193 and No is 194. They close the Report strings region, so the next region
        /// starts at 195.
        /// </summary>
        [DefaultString("Yes")]
        Yes,
        [DefaultString("No")]
        No,
        #endregion

        #region Reporting special area
        /// <summary>
        /// CreditorCurrency is 195. The Reporting special area region covers 195 to 202 and ends
        /// with Alignment.
        /// </summary>
        [DefaultString("Creditor Currency")]
        CreditorCurrency,
        /// <summary>
        /// LocalCurrencyByDocument and LocalCurrencyByUserDefined give full captions. ByDocument
        /// and ByUserDefined in the aging summary region hold only the trailing phrase, in lower
        /// case.
        /// </summary>
        [DefaultString("Local Currency by Document")]
        LocalCurrencyByDocument,
        [DefaultString("Local Currency by User defined")]
        LocalCurrencyByUserDefined,
        [DefaultString("With Details")]
        WithDetails,
        [DefaultString("With PD Cheque")]
        WithPDCheque,
        [DefaultString("With Purchase Analysis")]
        WithPurchaseAnalysis,
        [DefaultString("With Sales Analysis")]
        WithSalesAnalysis,
        /// <summary>
        /// One placeholder. For example, the argument "Left" yields "Alignment: Left". With no
        /// argument supplied, String.Format would throw a FormatException.
        /// </summary>
        [DefaultString("Alignment: {0}")]
        Alignment,

        #endregion

        #region Creditor Statement
        /// <summary>
        /// This Creditor Statement region starts at 203 with CreditorAccountNo: IsGroupCompany is
        /// 204, StatementType_Parameter 205, StatementType 206 and BalanceInCurrentCultureInfo 207.
        /// </summary>
        [DefaultString("Creditor Account No.")]
        CreditorAccountNo,
        [DefaultString("Is Group Company?")]
        IsGroupCompany,
        /// <summary>
        /// StatementType_Parameter ends its text with a colon, "Statement Type:", while
        /// StatementType at the next value has none. Use the one whose punctuation fits where the
        /// label appears.
        /// </summary>
        [DefaultString("Statement Type:")]
        StatementType_Parameter,
        [DefaultString("Statement Type")]
        StatementType,
        /// <summary>
        /// Twelve balance captions follow in a fixed order: six language forms from
        /// BalanceInCurrentCultureInfo (207) to BalanceInTraditionalChinese (212), then the same
        /// six with WithoutCurrencyWord (213 to 218). Each Without member is exactly 6 above its
        /// partner, for example 207 + 6 = 213, and reordering either half breaks that offset.
        /// </summary>
        [DefaultString("Balance In Current Culture Info")]
        BalanceInCurrentCultureInfo,
        [DefaultString("Balance In English")]
        BalanceInEnglish,
        [DefaultString("Balance In Bahasa")]
        BalanceInBahasa,
        [DefaultString("Balance In Indonesian")]
        BalanceInIndonesian,
        [DefaultString("Balance In Simplified Chinese")]
        BalanceInSimplifiedChinese,
        [DefaultString("Balance In Traditional Chinese")]
        BalanceInTraditionalChinese,
        /// <summary>
        /// BalanceInCurrentCultureInfoWithoutCurrencyWord is 213, the first of the six Without
        /// members. They must stay in the same language order as the six above for the offset of 6
        /// to hold.
        /// </summary>
        [DefaultString("Balance In Current Culture Info Without Currency Word")]
        BalanceInCurrentCultureInfoWithoutCurrencyWord,
        [DefaultString("Balance In English Without Currency Word")]
        BalanceInEnglishWithoutCurrencyWord,
        [DefaultString("Balance In Bahasa Without Currency Word")]
        BalanceInBahasaWithoutCurrencyWord,
        [DefaultString("Balance In Indonesian Without Currency Word")]
        BalanceInIndonesianWithoutCurrencyWord,
        [DefaultString("Balance In Simplified Chinese Without Currency Word")]
        BalanceInSimplifiedChineseWithoutCurrencyWord,
        [DefaultString("Balance In Traditional Chinese Without Currency Word")]
        BalanceInTraditionalChineseWithoutCurrencyWord,
        /// <summary>
        /// OtherOptions ends in a colon, like StatementType_Parameter, so it reads as a heading for
        /// the option captions that follow it.
        /// </summary>
        [DefaultString("Other Options:")]
        OtherOptions,
        [DefaultString("Include Zero Balance")]
        IncludeZeroBalance,
        [DefaultString("Show Group Company")]
        ShowGroupCompany,
        [DefaultString("Show Sub Company")]
        ShowSubCompany,
        /// <summary>
        /// The member is named UseDocDate2 but its text reads "Use Original Document Date".
        /// Code_DocDate2Display ("Original Document Date: {0}") uses the same DocDate2 stem and
        /// wording.
        /// </summary>
        [DefaultString("Use Original Document Date")]
        UseDocDate2,
        [DefaultString("Show Paid Transaction within Date Range")]
        ShowPaidTransaction,
        /// <summary>
        /// ShowInLocalCurrency, ShowInMultiCurrency, ShowInCreditorCurrency and
        /// ShowInDebtorCurrency close the region at 228.
        /// </summary>
        [DefaultString("Show in Local Currency")]
        ShowInLocalCurrency,
        [DefaultString("Show in Multi Currency")]
        ShowInMultiCurrency,
        [DefaultString("Show in Creditor Currency")]
        ShowInCreditorCurrency,
        [DefaultString("Show in Debtor Currency")]
        ShowInDebtorCurrency,
        #endregion

        #region CreditorAgingSummaryRecord
        /// <summary>
        /// ByUserDefined and ByDocument begin with lower-case "by", so they read correctly after
        /// another word, such as "Local Currency by Document", which LocalCurrencyByDocument spells
        /// out in full.
        /// </summary>
        [DefaultString("by User Defined")]
        ByUserDefined,
        [DefaultString("by Document")]
        ByDocument,
        /// <summary>
        /// The text ends in a colon and a trailing space ("Zero Balance: "). Anything appended to
        /// it is already separated, and trimming the string would join them.
        /// </summary>
        [DefaultString("Zero Balance: ")]
        ZeroBalance,
        [DefaultString("Include Zero Amount Transaction")]
        IncludeZeroAmountTransaction,
        #endregion

        #region CreditorAgingDetailRecord

        /// <summary>
        /// One placeholder, after "Normal/KnockOff: ". The slash is ordinary text.
        /// </summary>
        [DefaultString("Normal/KnockOff: {0}")]
        NormalKnockOff,
        /// <summary>
        /// "Report Date: {0}" takes one argument. ErrorMsg_SetReportDate is the matching prompt
        /// when no date is set.
        /// </summary>
        [DefaultString("Report Date: {0}")]
        ReportDate,
        #endregion

        #region Debtor Aging Detail
        [DefaultString("Balance")]
        Balance,
        #endregion

        #region Debtor Balance Report
        [DefaultString("Debtor Account No.")]
        DebtorAccountNo,
        [DefaultString("Debtor Currency")]
        DebtorCurrency,
        #endregion

        #region Debtor Collection Report
        /// <summary>
        /// "Cancelled Type: {0}" takes one argument. The Show All, Cancelled Only and Uncancelled
        /// Only captions in the A/P analysis region are texts that could fill such a slot.
        /// </summary>
        [DefaultString("Cancelled Type: {0}")]
        CancelledType,
        #endregion

        #region Debtor Statement Report
        /// <summary>
        /// NormalPayment, ReturnChequePayment and PrePayment name payment kinds. LocalPrePayment,
        /// LocalPaymentAmount and LocalOutstanding give the Local captions as separate members.
        /// </summary>
        [DefaultString("Normal Payment")]
        NormalPayment,
        [DefaultString("Return Cheque Payment")]
        ReturnChequePayment,
        [DefaultString("PrePayment")]
        PrePayment,
        [DefaultString("Local PrePayment")]
        LocalPrePayment,
        [DefaultString("Local Payment Amount")]
        LocalPaymentAmount,
        [DefaultString("Local Outstanding")]
        LocalOutstanding,
        /// <summary>
        /// DetailSortID shows "Detail Sort ID". It has no placeholder, unlike DetailSortBy ("Detail
        /// Sort By: {0}") in the A/P Analysis region.
        /// </summary>
        [DefaultString("Detail Sort ID")]
        DetailSortID,
        #endregion

        #region A/P Monthly Purchase and Payment Analysis
        /// <summary>
        /// ShowAllDocument, ShowCancelledOnly and ShowUncancelledOnly are full captions.
        /// PurchasePaymentStatus below wraps one value after "Purchase &amp; Payment Status: ".
        /// </summary>
        [DefaultString("Show All Document")]
        ShowAllDocument,
        [DefaultString("Show Cancelled Only")]
        ShowCancelledOnly,
        [DefaultString("Show Uncancelled Only")]
        ShowUncancelledOnly,
        /// <summary>
        /// This text contains a single ampersand, while the activity log texts for the same report
        /// use "&amp;&amp;". Under the access key convention, a single &amp; would underline the
        /// next character instead of showing "&amp;".
        /// </summary>
        [DefaultString("Purchase & Payment Status: {0}")]
        PurchasePaymentStatus,
        #endregion

        #region A/R Monthly Sales && Collection Analysis
        /// <summary>
        /// ReportType, CurrencyInfo and SalesCollectionStatus each take one argument after a colon
        /// and a space. IncludeCNDN has no placeholder and contains one literal ampersand.
        /// </summary>
        [DefaultString("Report Type: {0}")]
        ReportType,
        [DefaultString("Include CN & DN")]
        IncludeCNDN,
        [DefaultString("Currency Info: {0}")]
        CurrencyInfo,
        [DefaultString("Sales & Collection Status: {0}")]
        SalesCollectionStatus,
        #endregion

        #region Outstanding A/R Invoice Report
        /// <summary>
        /// "Due Type: {0}" takes one argument, like the other parameter captions ending in ": {0}".
        /// </summary>
        [DefaultString("Due Type: {0}")]
        DueType,
        #endregion

        #region Overdue Letter Report
        [DefaultString("Include Post Dated Cheque")]
        IncludePostDatedCheque,
        /// <summary>
        /// LocalCurrencySymbol, LocalCurrencyCode, LocalCurrencyRate and LocalBalance are separate
        /// captions, not built from Code_Local. Their wording matches what "Local {0}" would
        /// produce from "Currency Symbol" or "Balance".
        /// </summary>
        [DefaultString("Local Currency Symbol")]
        LocalCurrencySymbol,
        [DefaultString("Local Currency Code")]
        LocalCurrencyCode,
        [DefaultString("Local Currency Rate")]
        LocalCurrencyRate,
        [DefaultString("Local Balance")]
        LocalBalance,
        #endregion

        #region Error message
        /// <summary>
        /// The error message region uses both ErrorMsg_ and ErrorMessage_ prefixes for the same
        /// kind of text. Searching for one prefix alone misses the other.
        /// </summary>
        [DefaultString("Please set the Report Date.")]
        ErrorMsg_SetReportDate,
        /// <summary>
        /// The text states a 12-month limit as plain wording. The enum itself checks no dates.
        /// </summary>
        [DefaultString("The date range cannot exceed 12 months.")]
        ErrorMsg_DateRangeCannotExceed12Months,
        /// <summary>
        /// One placeholder, the server type value, inserted between "Server type: " and " not
        /// supported.".
        /// </summary>
        [DefaultString("Server type: {0} not supported.")]
        ErrorMsg_InvalidServerType,
        /// <summary>
        /// The \n escape puts "Please set it again." on its own line. The single quotes around From
        /// and To need no escaping inside a C# string literal.
        /// </summary>
        [DefaultString("The date range is set incorrectly, 'From' date is larger than 'To' date.\nPlease set it again.")]
        ErrorMsg_DataRangeIncorrectly_FromDateIsLargerThanToDate,
        /// <summary>
        /// One placeholder, the earliest allowed From date, followed by \n and "Please set it
        /// again.". The structure matches the message above, with a lower bound instead of a
        /// comparison.
        /// </summary>
        [DefaultString("The date range is set incorrectly, 'From' date must be equal or larger than {0}.\nPlease set it again.")]
        ErrorMsg_DateRangeIncorrectly_FromDateIsLargerThanToDate_Parameter,
        /// <summary>
        /// The text ends with \n, so anything appended starts on a new line. For example, joining
        /// this with "Payment Method cannot empty." gives a heading line followed by that error.
        /// </summary>
        [DefaultString("The following error(s) are found:\n")]
        ErrorMsg_FollowingErrorFound,
        [DefaultString("CurrencyCode must follow creditor's currency.")]
        ErrorMsg_CurrencyCodeMustFollowCreditorCurrency,
        [DefaultString("Can't change ProjNo of detail record which has knock off amount.")]
        ErrorMsg_CannotChangeProjNo,
        [DefaultString("Can't change DeptNo of detail record which has knock off amount.")]
        ErrorMsg_CannotChangeDeptNo,
        [DefaultString("Can't delete detail record which has knocked off amount.")]
        ErrorMsg_CannotDeleteDetailRecord,
        [DefaultString("Can't set amount for detail record which AccNo is empty.")]
        ErrorMsg_CannotSetAmountForDetailRecord_EmptyAccNo,
        [DefaultString("Can't set tax without a TaxType in detail record")]
        ErrorMsg_CannotSetTax,
        [DefaultString("You are not allowed to edit documents from other source.")]
        ErrorMsg_NotAllowToEditDocFromOtherSource,
        /// <summary>
        /// These two ErrorMsg_ texts end with a question ("do you still want to edit?"), so their
        /// wording calls for a yes/no answer rather than a plain acknowledgement. They differ only
        /// in "Sales" versus "Purchase".
        /// </summary>
        [DefaultString("This C/N is posted from Sales, you are allowed to do knock-off only, do you still want to edit?")]
        ErrorMsg_ARCNNotAllowToEditDocFromOtherSource,
        [DefaultString("This C/N is posted from Purchase, you are allowed to do knock-off only, do you still want to edit?")]
        ErrorMsg_APCNNotAllowToEditDocFromOtherSource,
        [DefaultString("You are not allowed to delete documents from other source.")]
        ErrorMsg_NotAllowToDeleteDocFromOtherSource,
        /// <summary>
        /// ErrorMessage_PostedFromPosPosting_GoPosPosting and the ...2 member below each take one
        /// placeholder. The first names the Pos Posting source and the second the document.
        /// </summary>
        [DefaultString("This document was posted from Pos Posting {0}, you must go Pos Posting to delete it.")]
        ErrorMessage_PostedFromPosPosting_GoPosPosting,
        [DefaultString("Unable to delete document {0}, you must go Pos Posting to delete it.")]
        ErrorMessage_PostedFromPosPosting_GoPosPosting2,
        [DefaultString("You are not allowed to cancel documents from other source.")]
        ErrorMsg_NotAllowToCancelDocFromOtherSource,
        [DefaultString("The CN no. is already exist, please enter another value.")]
        ErrorMsg_CNNoExist_EnterOtherValue,
        [DefaultString("The DN no. is already exist, please enter another value.")]
        ErrorMsg_DNNoExist_EnterOtherValue,
        /// <summary>
        /// The four read-only A/P Deposit messages (save, cancel, import, edit) are matched by four
        /// A/R Deposit messages further down that swap only "A/P" for "A/R".
        /// </summary>
        [DefaultString("Cannot save read-only A/P Deposit.")]
        ErrorMsg_CannotSaveReadOnlyAPDeposit,
        [DefaultString("Cannot cancel read-only A/P Deposit.")]
        ErrorMsg_CannotCancelReadOnlyAPDeposit,
        [DefaultString("Cannot import into read-only A/P Deposit.")]
        ErrorMsg_CannotImportIntoReadOnlyAPDeposit,
        [DefaultString("Cannot edit read-only A/P Deposit.")]
        ErrorMsg_CannotEditReadOnlyAPDeposit,
        [DefaultString("No Stock Item, cannot pump in testing records.")]
        ErrorMsg_CannotPumpInTestingRecord,
        [DefaultString("One of the records was deleted, operation aborted.")]
        ErrorMsg_OperationAbortedCauseRecordDeleted,
        /// <summary>
        /// One sentence names four amounts: transferred, forfeited and refund together must not
        /// exceed the deposit amount. It has no placeholders for the actual numbers.
        /// </summary>
        [DefaultString("Total amount of Transferred Amount, Forfeited Amount, and Refund Amount cannot greater than Deposit Amount.")]
        ErrorMsg_Transferred_Forfeited_RefundAmtCannotGreaterThanDepositAmt,
        [DefaultString("Deposit Payment Method cannot empty.")]
        ErrorMsg_DepositPaymentMethodCannotEmpty,
        [DefaultString("Forfeited Date cannot empty.")]
        ErrorMsg_ForfeitedDateCannotEmpty,
        [DefaultString("Forfeited Acc. No cannot empty.")]
        ErrorMsg_ForfeitedAccNoCannotEmpty,
        [DefaultString("Refund Date cannot empty.")]
        ErrorMsg_RefundDateCannotEmpty,
        [DefaultString("Refund Acc. No cannot empty.")]
        ErrorMsg_RefundAccNoCannotEmpty,
        [DefaultString("Payment Method cannot empty.")]
        ErrorMsg_PaymentMethodCannotEmpty,
        [DefaultString("Payment Amount cannot empty.")]
        ErrorMsg_PaymentAmountCannotEmpty,
        /// <summary>
        /// The text wraps another message. For example, "{0}\nPlease try again." with the argument
        /// "Refund Date cannot empty." gives that sentence, a line break, then "Please try again.".
        /// </summary>
        [DefaultString("{0}\nPlease try again.")]
        ErrorMsg_PleaseTryAgain,
        [DefaultString("The invoice no. is already exist, please enter another value.")]
        ErrorMsg_InvoiceNoExist,
        [DefaultString("The payment voucher no. is already exist, please enter another value.")]
        ErrorMsg_PaymentVoucherNoExist,
        [DefaultString("The official receipt no. is already exist, please enter another value.")]
        ErrorMsg_OfficialReceiptNoExist,
        [DefaultString("The Contra No. is already exist, please enter another value.")]
        ErrorMsg_ContraNoExist,
        [DefaultString("Cannot save read-only A/R Deposit.")]
        ErrorMsg_CannotSaveReadOnlyARDeposit,
        [DefaultString("Cannot cancel read-only A/R Deposit.")]
        ErrorMsg_CannotCancelReadOnlyARDeposit,
        [DefaultString("Cannot import into read-only A/R Deposit.")]
        ErrorMsg_CannotImportIntoReadOnlyARDeposit,
        [DefaultString("Cannot edit read-only A/R Deposit.")]
        ErrorMsg_CannotEditReadOnlyARDeposit,
        [DefaultString("Branch code already exist, please enter another value.")]
        ErrorMsg_BranchCodeExist,
        [DefaultString("Contact name already exist, please enter another value.")]
        ErrorMsg_ContactNameExist,
        [DefaultString("The account was already created in Account Maintenance, you must choose a different account code.")]
        ErrorMsg_AccountCreatedInAccountMaintenance,
        /// <summary>
        /// The {0} sits inside single quotes, so the conflicting name appears quoted. The
        /// whitespace after the attribute's closing bracket has no effect on the value.
        /// </summary>
        [DefaultString("The contact name: '{0}' is conflict with the contact record created by another user.\nPlease change it to other value.")]                        
        ErrorMsg_ContactNameConflict,
        /// <summary>
        /// Same shape as the contact name conflict above, with the branch code in quotes and a \n
        /// before the second sentence.
        /// </summary>
        [DefaultString("The branch code: '{0}' is conflict with the branch record created by another user.\nPlease change it to other value.")]                
        ErrorMsg_BranchCodeConflict,
        [DefaultString("Please set your Aging Date.")]
        ErrorMsg_SetAgingDate,
        [DefaultString("Invalid file type. Not drill down function will available.")]
        ErrorMsg_DrillDownNotAvailable,
        [DefaultString("Please set the Date Range From.")]
        ErrorMsg_SetDateRangeFrom,
        [DefaultString("Please set the Date Range To.")]
        ErrorMsg_SetDateRangeTo,
        /// <summary>
        /// The trailing spaces after the member name have no effect on the enum.
        /// </summary>
        [DefaultString("Please choose at least one Payment Type in Filter Options.")]
        ErrorMsg_ChoosePaymentType,        
        /// <summary>
        /// One placeholder, the inactive account number, then ", save aborted.".
        /// </summary>
        [DefaultString("The Account No.: {0} already inactive, save aborted.")]
        ErrorMessage_AccNoInactive,
        [DefaultString("Unable to generate a new tax document number from default set.")]
        ErrorMessage_RequiredGenerateNewTaxDocumentNo,
        [DefaultString("No default tax document number found.")]
        ErrorMessage_NoDefaultTaxDocumentNoFound,
        /// <summary>
        /// Two placeholders, the start and end of the date range. For example, the arguments
        /// "01/01" and "31/12" yield "Date range 01/01 to 31/12.".
        /// </summary>
        [DefaultString("Tax document number is invalid. Date range {0} to {1}.")]
        ErrorMessage_InvalidTaxDocumentNo,
        [DefaultString("This tax document {0} no exist.")]
        ErrorMessage_TaxDocumentNoExist,
        [DefaultString("This tax document cant use.")]
        ErrorMessage_TaxDocumentCantUse,
        [DefaultString("Unable uncancel document.")]
        ErrorMessage_UnableUncancel,
        [DefaultString("Unable cancel document.")]
        ErrorMessage_UnableCancel,
        /// <summary>
        /// The four ErrorMessage_ texts about Our Invoice No and Supplier Invoice No match the
        /// ConfirmMsg_ versions in the Show Msg region word for word, except that those add "\nAre
        /// you sure want to continue save?".
        /// </summary>
        [DefaultString("Our Invoice No cannot be empty.")]
        ErrorMessage_OurIVNoCannotBeEmpty,
        /// <summary>
        /// {0} sits inside parentheses and is meant to list one or more numbers, as the "(s)" in
        /// "No(s)" suggests.
        /// </summary>
        [DefaultString("Our Invoice No(s) ({0}) does not exist.")]
        ErrorMessage_OurIVNoDoesNotExist,
        [DefaultString("Supplier Invoice No cannot be empty.")]
        ErrorMessage_SupplierIVNoCannotBeEmpty,
        [DefaultString("Supplier Invoice No(s) ({0}) does not exist.")]
        ErrorMessage_SupplierIVNoDoesNotExist,
        /// <summary>
        /// The three texts about GST processing and imported goods give the reason why a document
        /// cannot be changed. None has a placeholder for the document.
        /// </summary>
        [DefaultString("Unable to update tax transaction record as it has been processed by GST processor.")]
        ErrorMessage_UnableToUpdateTaxTrans,
        [DefaultString("Unable to delete the document as it has been processed by GST processor (GST On Payment).")]
        ErrorMessage_UnableDeleteCauseGSTOnPayment,
        [DefaultString("Unable to cancel the document as it has been processed by payment voucher with imported goods.")]
        ErrorMessage_UnableCancelCauseImportedGoods,
        [DefaultString("Unable to delete the document as it has been processed by payment voucher with imported goods.")]
        ErrorMessage_UnableDeleteCauseImportedGoods,            
        #endregion

        #region Show Msg
        /// <summary>
        /// Most informational texts below carry the ShowMsg_ prefix (one uses ShowMessage_), and
        /// the ConfirmMsg_ members also sit in this region, from ConfirmMsg_Reason onward.
        /// </summary>
        [DefaultString("No AP Invoice record was selected.")]
        ShowMsg_APInvoiceRecordNotSelected,
        [DefaultString("No AP Deposit record was selected.")]
        ShowMsg_APDepositRecordNotSelected,
        /// <summary>
        /// The print titles put {0} between "[ " and " ]", with a space on each side.
        /// Code_PrintARCN, Code_PrintARDN and Code_PrintARDeposit in the code region repeat the
        /// pattern.
        /// </summary>
        [DefaultString("Print A/P Credit Note - [ {0} ]")]
        ShowMsg_PrintAPCreditNote,
        [DefaultString("Print A/P Debit Note - [ {0} ]")]
        ShowMsg_PrintAPDebitNote,
        [DefaultString("Print A/P Deposit - [ {0} ]")]
        ShowMsg_PrintAPDeposit,
        [DefaultString("No record was selected.")]
        ShowMsg_NoRecordSelected,
        [DefaultString("Cannot find record, the record might be deleted.")]
        ShowMsg_CannotFindRecord,
        /// <summary>
        /// The \n puts the consequence, "The amount will be reset to zero.", on a line of its own.
        /// </summary>
        [DefaultString("Detail record with empty account code is for description purpose.\nThe amount will be reset to zero.")]
        ShowMsg_AmountResetToZero,
        [DefaultString("Please select a tax type first.")]
        ShowMsg_SelectTaxType,
        [DefaultString("Net amount less than knockoff amount.")]
        ShowMsg_NetAmountLessThanKnockoffAmount,
        [DefaultString("Can't delete detail record that has knockoff amount.")]
        ShowMsg_CannotDeleteDetailRecordCauseKnockoffAmount,
        /// <summary>
        /// Several short texts such as "Payment &gt; Outstanding" and "Outstanding &lt; 0" use
        /// comparison symbols as plain characters. They are not placeholders.
        /// </summary>
        [DefaultString("Payment > Outstanding")]
        ShowMsg_PaymentMoreThanOutstanding,
        [DefaultString("Please select a creditor.")]
        ShowMsg_SelectCreditor,
        [DefaultString("Please select a journal type.")]
        ShowMsg_SelectJournalType,
        [DefaultString("Please enter a CN number.")]
        ShowMsg_EnterCNNumber,
        [DefaultString("Please enter a DN number.")]
        ShowMsg_EnterDNNumber,
        [DefaultString("Please fill in the Reason.")]
        ShowMsg_Reason,
        [DefaultString("Please select a Credit Term.")]
        ShowMsg_SelectCreditTerm,
        [DefaultString("Please enter an invoice number.")]
        ShowMsg_EnterInvoiceNo,
        [DefaultString("Can't save. Knockoff amount > NetTotal")]
        ShowMsg_CannotSaveKnockoffAmountMoreThanNetTotal,
        /// <summary>
        /// This text breaks lines with \r\n, while most others here use \n alone. Both are ordinary
        /// escape sequences in a C# string.
        /// </summary>
        [DefaultString("You can't save past document because opening balance was locked.\r\n(Hint: You can unlock it in Manage Fiscal Year.)")]
        ShowMsg_CannotSavePastDocument,
        [DefaultString("Can't cancel credit note that has refund amount.")]
        ShowMsg_CannotCancelCreditNoteCauseRefundAmount,
        [DefaultString("Can't delete credit note that has refund amount.")]
        ShowMsg_CannotDeleteCreditNoteCauseRefundAmount,
        [DefaultString("Gain/Loss Posting Date must be on or after actual accounting start date")]
        ShowMsg_GainLossPostingDateMustAfterStartDate,
        [DefaultString("Knock off date must be on or after actual accounting start date.")]
        ShowMsg_KnockOffDateMustAfterStartDate,
        [DefaultString("Knock off date must be on or after payment and document date.")]
        ShowMsg_KnockOffDateMustAfterPaymentAndDocDate,
        [DefaultString("There are some errors during Update Knock Off Date, press OK to view the log file.")]
        ShowMessage_UpdateKnockOffDocDateError,
        [DefaultString("Please tick a search criteria.")]
        ShowMsg_TickSearchCriteria,
        [DefaultString("No credit note record is selected.")]
        ShowMsg_NoCreditNoteRecordSelected,
        [DefaultString("No debit note record is selected.")]
        ShowMsg_NoDebitNoteRecordSelected,
        [DefaultString("No A/P Deposit record is selected.")]
        ShowMsg_NoAPDepositRecordSelected,
        [DefaultString("No payment record is selected.")]
        ShowMsg_NoPaymentRecordSelected,
        [DefaultString("Please check at least one check box to update the column.")]
        ShowMsg_CheckBoxToUpdateColumn,
        [DefaultString("Please select a credit account.")]
        ShowMsg_SelectCreditAccount,
        [DefaultString("Please select a purchase account.")]
        ShowMsg_SelectPurchaseAccount,
        [DefaultString("Outstanding < 0")]
        ShowMsg_OutstandingLessThan0,
        [DefaultString("Can't cancel debit note that has payment.")]
        ShowMsg_CannotCancelDebitNoteThatHasPayment,
        [DefaultString("Can't delete debit note that has payment.")]
        ShowMsg_CannotDeleteDebitNoteThatHasPayment,
        [DefaultString("Please select a debit account.")]
        ShowMsg_SelectDebitAccount,
        /// <summary>
        /// Three deletion notices: a fixed singular text for one record, a generic one, and
        /// ShowMsg_TotalRecordSuccessfullyDeleted, whose {0} is a count. For example, 3 gives "3
        /// record(s) are successfully deleted.".
        /// </summary>
        [DefaultString("1 record was successfully deleted.")]
        ShowMsg_1RecordSuccessfullyDeleted,
        [DefaultString("The record was successfully deleted.")]
        ShowMsg_RecordSuccessfullyDeleted,
        [DefaultString("{0} record(s) are successfully deleted.")]
        ShowMsg_TotalRecordSuccessfullyDeleted,
        [DefaultString("Can't cancel invoice that has payment.")]
        ShowMsg_CannotCancelInvoiceThatHasPayment,
        [DefaultString("Can't delete invoice that has payment.")]
        ShowMsg_CannotDeleteInvoiceThatHasPayment,
        [DefaultString("No invoice record is selected.")]
        ShowMsg_InvoiceRecordNotSelected,
        [DefaultString("Please select a deposit record.")]
        ShowMsg_SelectDepositRecord,
        /// <summary>
        /// The creditor and debtor versions of this notice differ only in the party named.
        /// ShowMsg_CannotChangeCurrecy later drops the party altogether.
        /// </summary>
        [DefaultString("Can't change creditor or currency code because deposit documents of the current creditor and currency code are in use.")]
        ShowMsg_CannotChangeCreditorOrCurrecy,
        [DefaultString("Can't change debtor or currency code because deposit documents of the current debtor and currency code are in use.")]
        ShowMsg_CannotChangeDebtorOrCurrecy,
        [DefaultString("Discount > Outstanding")]
        ShowMsg_DiscountMoreThanOutstanding,
        [DefaultString("Please enter a payment voucher number.")]
        ShowMsg_EnterPaymentVoucherNo,
        [DefaultString("Please add a payment.")]
        ShowMsg_AddPayment,
        [DefaultString("Please select a payment method.")]
        ShowMsg_SelectPaymentMethod,
        [DefaultString("Please enter a returned cheque date.")]
        ShowMsg_EnterReturnedChequeDate,
        [DefaultString("Please enter payment amount.")]
        ShowMsg_EnterPaymentAmount,
        [DefaultString("Do you want to enter cheque number?")]
        ShowMsg_EnterChequeNo,
        [DefaultString("Can't save. Knockoff amount > Payment amount")]
        ShowMsg_CannotSaveKnockoffAmountMoreThanPaymentAmount,
        [DefaultString("Knockoff must have payment amount when discount amount is not zero.")]
        ShowMsg_KnockoffMustHavePaymentAmount,
        [DefaultString("Can't cancel payment that has refund amount.")]
        ShowMsg_CannotCancelPaymentThatHasRefundAmount,
        [DefaultString("Can't delete payment that has refund amount.")]
        ShowMsg_CannotDeletePaymentThatHasRefundAmount,
        [DefaultString("Please enter a document number.")]
        ShowMsg_EnterDocumentNo,
        [DefaultString("Can't change currency code because deposit documents of the current currency code are in use.")]
        ShowMsg_CannotChangeCurrecy,
        [DefaultString("Knockoff amount > Payment amount")]
        ShowMsg_KnockoffAmountMoreThanPaymentAmount,
        [DefaultString("No AP Payment record was selected.")]
        ShowMsg_APPaymentNotSelected,
        [DefaultString("Refund Amount > Outstanding")]
        ShowMsg_RefundAmountMoreThanOutstanding,
        [DefaultString("Please enter a receipt number.")]
        ShowMsg_EnterReceiptNo,
        [DefaultString("No refund record is selected.")]
        ShowMsg_RefundRecordNotSelected,
        [DefaultString("No contra record is selected.")]
        ShowMsg_ContraRecordNotSelected,
        [DefaultString("Please select a debtor.")]
        ShowMsg_SelectDebtor,
        [DefaultString("Please enter a Contra number.")]
        ShowMsg_EnterContraNo,
        [DefaultString("No ARAP Contra record was selected.")]
        ShowMsg_ARAPContraNotSelected,        
        [DefaultString("No AR Credit Note record was selected.")]
        ShowMsg_ARCNNotSelected,
        [DefaultString("No AR Debit Note record was selected.")]
        ShowMsg_ARDNNotSelected,
        [DefaultString("No A/R Deposit record is selected.")]
        ShowMsg_ARDepositNotSelected,
        [DefaultString("Please select a sales account.")]
        ShowMsg_SelectSalesAccount,
        [DefaultString("No A/R Invoice record is selected.")]
        ShowMsg_ARInvoiceNotSelected,
        [DefaultString("No A/R Payment record was selected.")]
        ShowMsg_ARPaymentNotSelected,
        [DefaultString("No A/R Refund record was selected.")]
        ShowMsg_ARRefundNotSelected,
        [DefaultString("Please enter a branch code.")]
        ShowMsg_EnterBranchCode,
        [DefaultString("Please enter a contact name.")]
        ShowMsg_EnterContactName,
        [DefaultString("Account code format is invalid, please change the format in go to Options | Account")]
        ShowMsg_InvalidAccountCodeFormat,
        [DefaultString("Please enter a company name.")]
        ShowMsg_EnterCompanyName,
        [DefaultString("Please enter an account number.")]
        ShowMsg_EnterAccountNumber,
        [DefaultString("Please select a control account.")]
        ShowMsg_SelectControlAccount,
        [DefaultString("Invalid account number.")]
        ShowMsg_InvalidAccountNumber,
        [DefaultString("Please specify this debtor is tax registered or not.")]
        ShowMsg_SpecifyIsTaxRegistered,
        [DefaultString("Tax registration number is empty. Do you still want to continue?")]
        ShowMsg_TaxRegisterNoIsEmpty,
        /// <summary>
        /// The 12-character figure is part of the question text. The enum enforces no length.
        /// </summary>
        [DefaultString("Tax registration number must be in 12 characters. Do you still want to continue?")]
        ShowMsg_TaxRegisterNoMustBe12Char,
        [DefaultString("Please empty tax registration number.")]
        ShowMsg_EmptyTaxRegisterNo,
        [DefaultString("No creditor record is selected.")]
        ShowMsg_CreditorNotSelected,
        [DefaultString("Password and Verify Password didn't match.")]
        ShowMsg_PasswordNotMatch,
        [DefaultString("No debtor record is selected.")]
        ShowMsg_DebtorNotSelected,
        [DefaultString("Payment can not smaller than net total.")]
        ShowMsg_PaymentCannotSmallerThanNetTotal,
        /// <summary>
        /// "Open Item" in this sentence matches the text of Code_OpenItem, one of the three
        /// statement type captions alongside Code_BalanceForward and Code_NoStatement.
        /// </summary>
        [DefaultString("Knock Off Statement have Open Item Statement Type only.")]
        ShowMsg_KnockOffHaveOpenItemTypeOnly,
        /// <summary>
        /// The ConfirmMsg_ members start here, inside the Show Msg region. They are questions
        /// expecting a yes or no answer, unlike the ShowMsg_ notices above.
        /// </summary>
        [DefaultString("Please fill in the Reason.\nAre you sure want to continue save?")]
        ConfirmMsg_Reason,
        [DefaultString("Our Invoice No cannot be empty.\nAre you sure want to continue save?")]
        ConfirmMsg_OurIVNoCannotBeEmpty,
        [DefaultString("Our Invoice No(s) ({0}) does not exist.\nAre you sure want to continue save?")]
        ConfirmMsg_OurIVNoDoesNotExist,
        [DefaultString("Supplier Invoice No(s) ({0}) does not exist.\nAre you sure want to continue save?")]
        ConfirmMsg_SupplierIVNoDoesNotExist,
        [DefaultString("Supplier Invoice No cannot be empty.\nAre you sure want to continue save?")]
        ConfirmMsg_SupplierIVNoCannotBeEmpty,
        /// <summary>
        /// The two Bad Debt Relief confirmations differ only in "qualified" versus "not qualified".
        /// The member names speak of tax registered and non-tax registered debtors instead.
        /// </summary>
        [DefaultString("The selected debtors are qualified to claim Bad Debt Relief. Do you want to continue?")]
        ConfirmMsg_SetIsDebtorTaxRegistered,
        [DefaultString("The selected debtors are not qualified to claim Bad Debt Relief. Do you want to continue?")]
        ConfirmMsg_SetIsDebtorNonTaxRegistered,
        /// <summary>
        /// The edit, view and delete confirmations end with \n{0}, so the list of affected records
        /// passed as the argument starts on its own line below the question.
        /// </summary>
        [DefaultString("Are you sure you want to edit the following debtors?\n{0}")]
        ConfirmMsg_EditFollowingDebtor,
        [DefaultString("Are you sure you want to view the following debtors?\n{0}")]
        ConfirmMsg_ViewFollowingDebtor,
        [DefaultString("Are you sure you want to delete the following debtors?\n{0}")]
        ConfirmMsg_DeleteFollowingDebtor,
        [DefaultString("Are you sure you want to edit the following creditors?\n{0}")]
        ConfirmMsg_EditFollowingCreditor,
        [DefaultString("Are you sure you want to view the following creditors?\n{0}")]
        ConfirmMsg_ViewFollowingCreditor,
        [DefaultString("Are you sure you want to delete the following creditors?\n{0}")]
        ConfirmMsg_DeleteFollowingCreditor,
        [DefaultString("Are you sure you want to delete the selected credit note record?")]
        ConfirmMsg_DeleteSelectedCNRecord,
        /// <summary>
        /// Two adjacent placeholders separated by a space. For example, "USD" and "120.00" give "Do
        /// you like to pay USD 120.00?".
        /// </summary>
        [DefaultString("Knockoff amount > NetTotal. Do you like to pay {0} {1}?")]
        ConfirmMsg_KnockoffAmountMoreThanNetTotal_PayConfirmation,
        [DefaultString("Knock off date does not on or after payment and document date. Do you like to continue?\n(Note: Its may cause GL report and ARAP report inconsistent.)")]
        ConfirmMsg_KnockOffDateDoesNotAfterPaymentAndDocDate,
        /// <summary>
        /// The \r\n\r\n pairs put a blank line before and after the {0} list. The note states the
        /// rule: invoice date minus payment date, or knock-off date minus payment date, above 30
        /// days.
        /// </summary>
        [DefaultString("The following knock-off(s) have violated the 30 days advanced payment rule, do you still want to save?\r\n\r\n{0}\r\n\r\n(Note: The above documents are either invoice date – payment date > 30 days or knock-off date – payment date > 30 days.)")]
        ConfirmMsg_AdvancedPayment30DaysWarning,
        [DefaultString("The data has changed.\nDo you want to save the changes?")]
        ConfirmMsg_DataHasChanged_SaveConfirmation,
        /// <summary>
        /// The {0} slot is mid-sentence and lower case. Code_cancel ("cancel") and Code_uncancel
        /// ("uncancel") in the code region read correctly in it, for example "Are you sure want to
        /// cancel this credit note?".
        /// </summary>
        [DefaultString("Are you sure want to {0} this credit note?")]
        ConfirmMsg_Cancel_UncancelDocument_CN,
        [DefaultString("Are you sure want to {0} this debit note?")]
        ConfirmMsg_Cancel_UncancelDocument_DN,
        [DefaultString("Are you sure want to delete this credit note?")]
        ConfirmMsg_DeleteCreditNote,
        [DefaultString("Are you sure want to delete this debit note?")]
        ConfirmMsg_DeleteDebitNote,
        [DefaultString("Are you sure you want to edit the following credit note records?\n{0}")]
        ConfirmMsg_EditFollowingCreditNote,
        [DefaultString("Are you sure you want to view the following credit note records?\n{0}")]
        ConfirmMsg_ViewFollowingCreditNote,
        [DefaultString("Are you sure you want to delete the following credit note records?\n{0}")]
        ConfirmMsg_DeleteFollowingCreditNote,
        [DefaultString("Are you sure you want to edit the following debit note records?\n{0}")]
        ConfirmMsg_EditFollowingDebitNote,
        [DefaultString("Are you sure you want to view the following debit note records?\n{0}")]
        ConfirmMsg_ViewFollowingDebitNote,
        [DefaultString("Are you sure you want to delete the following debit note records?\n{0}")]
        ConfirmMsg_DeleteFollowingDebitNote,
        [DefaultString("Are you sure you want to delete the selected debit note record?")]
        ConfirmMsg_DeleteSelectedDNRecord,
        [DefaultString("Are you sure you want to edit the following A/P Deposit?\n{0}")]
        ConfirmMsg_EditFollowingAPDeposit,
        [DefaultString("Are you sure you want to view the following A/P Deposit?\n{0}")]
        ConfirmMsg_ViewFollowingAPDeposit,
        [DefaultString("Are you sure you want to delete the following A/P Deposit?\n{0}")]
        ConfirmMsg_DeleteFollowingAPDeposit,
        [DefaultString("Are you sure you want to edit the following invoice records?\n{0}")]
        ConfirmMsg_EditFollowingInvoice,
        [DefaultString("Are you sure you want to view the following invoice records?\n{0}")]
        ConfirmMsg_ViewFollowingInvoice,
        [DefaultString("Are you sure you want to delete the following invoice records?\n{0}")]
        ConfirmMsg_DeleteFollowingInvoice,
        [DefaultString("Are you sure you want to edit the following payment records?\n{0}")]
        ConfirmMsg_EditFollowingPayment,
        [DefaultString("Are you sure you want to view the following payment records?\n{0}")]
        ConfirmMsg_ViewFollowingPayment,
        [DefaultString("Are you sure you want to delete the following payment records?\n{0}")]
        ConfirmMsg_DeleteFollowingPayment,
        [DefaultString("Are you sure you want to edit the following refund records?\n{0}")]
        ConfirmMsg_EditFollowingRefund,
        [DefaultString("Are you sure you want to view the following refund records?\n{0}")]
        ConfirmMsg_ViewFollowingRefund,
        [DefaultString("Are you sure you want to delete the following refund records?\n{0}")]
        ConfirmMsg_DeleteFollowingRefund,
        [DefaultString("Are you sure you want to edit the following contra records?\n{0}")]
        ConfirmMsg_EditFollowingContra,
        [DefaultString("Are you sure you want to view the following contra records?\n{0}")]
        ConfirmMsg_ViewFollowingContra,
        [DefaultString("Are you sure you want to delete the following contra records?\n{0}")]
        ConfirmMsg_DeleteFollowingContra,
        [DefaultString("Are you sure you want to edit the following A/R Deposit?\n{0}")]
        ConfirmMsg_EditFollowingARDeposit,
        [DefaultString("Are you sure you want to view the following A/R Deposit?\n{0}")]
        ConfirmMsg_ViewFollowingARDeposit,
        [DefaultString("Are you sure you want to delete the following A/R Deposit?\n{0}")]
        ConfirmMsg_DeleteFollowingARDeposit,
        /// <summary>
        /// The A/P Deposit delete, uncancel and cancel questions end with "{0}?". The A/R versions
        /// further down put a space before the question mark, giving "{0} ?".
        /// </summary>
        [DefaultString("Do you really want to delete A/P Deposit {0}?")]
        ConfirmMsg_DeleteAPDeposit,
        [DefaultString("Do you really want to uncanceled A/P Deposit {0}?")]
        ConfirmMsg_UncanceledAPDeposit,
        [DefaultString("Do you really want to cancel A/P Deposit {0}?")]
        ConfirmMsg_CancelAPDeposit,
        [DefaultString("Are you sure you want to delete the selected invoice record?")]
        ConfirmMsg_DeleteSelectedInvoice,
        [DefaultString("Are you sure you want to {0} this invoice?")]
        ConfirmMsg_Cancel_UncancelDocument_Invoice,
        [DefaultString("Are you sure you want to delete this invoice?")]
        ConfirmMsg_DeleteInvoice,
        [DefaultString("Are you sure you want to delete the selected payment record?")]
        ConfirmMsg_DeleteSelectedPaymentRecord,
        /// <summary>
        /// Two placeholders next to each other, as in the NetTotal pay confirmation. The only
        /// difference is that the comparison is against Payment amount.
        /// </summary>
        [DefaultString("Knockoff amount > Payment amount. Do you like to pay {0} {1}?")]
        ConfirmMsg_KnockoffAmountMoreThanPaymentAmount_PayConfirmation,
        [DefaultString("Are you sure you want to {0} this payment?")]
        ConfirmMsg_Cancel_UncancelDocument_Payment,
        [DefaultString("Are you sure you want to delete this payment?")]
        ConfirmMsg_DeletePayment,
        [DefaultString("Are you sure you want to delete the selected refund record?")]
        ConfirmMsg_DeleteSelectedRefundRecord,
        [DefaultString("Are you sure you want to {0} this refund?")]
        ConfirmMsg_Cancel_UncancelDocument_Refund,
        [DefaultString("Are you sure you want to delete this refund?")]
        ConfirmMsg_DeleteRefund,
        [DefaultString("Are you sure you want to delete the selected contra record?")]
        ConfirmMsg_DeleteSelectedContraRecord,
        /// <summary>
        /// Same two-placeholder form as the pay confirmation, but the question asks to set NetTotal
        /// to the amount instead of paying it.
        /// </summary>
        [DefaultString("Knockoff amount > NetTotal. Do you like to set NetTotal to {0} {1}?")]
        ConfirmMsg_KnockoffAmountMoreThanNetTotal_SetConfirmation,
        [DefaultString("Are you sure you want to {0} this contra?")]
        ConfirmMsg_Cancel_UncancelDocument_Contra,
        [DefaultString("Are you sure you want to delete this contra?")]
        ConfirmMsg_DeleteContra,
        [DefaultString("Do you really want to delete A/R Deposit {0}?")]
        ConfirmMsg_DeleteARDeposit,
        [DefaultString("Do you really want to uncanceled A/R Deposit {0} ?")]
        ConfirmMsg_UncanceledARDeposit,
        [DefaultString("Do you really want to cancel A/R Deposit {0} ?")]
        ConfirmMsg_CancelARDeposit,
        [DefaultString("Are you sure you want to delete the selected creditor record?")]
        ConfirmMsg_DeleteSelectedCreditor,
        /// <summary>
        /// The creditor and debtor name questions each come in two forms, one asking to save
        /// changes and one asking to open the record. The name appears in parentheses in both.
        /// </summary>
        [DefaultString("The creditor name ({0}) is already exists, do you want to save the changes?")]
        ConfirmMsg_CreditorNameExist,
        [DefaultString("You have changed the aging on option, do you want to reset the aging date of invoice and debit note?")]
        ConfirmMsg_AgingChanged_ResetAgingDate,
        [DefaultString("Are you sure you want to delete this creditor record?")]
        ConfirmMsg_DeleteCreditor,
        [DefaultString("Are you sure you want to delete the selected branch record?")]
        ConfirmMsg_DeleteSelectedBranch,
        [DefaultString("Are you sure you want to delete the selected contact record?")]
        ConfirmMsg_DeleteSelectedContact,
        [DefaultString("The creditor name ({0}) is already exists, do you want to open the record?")]
        ConfirmMsg_CreditorNameExist_OpenRecord,
        [DefaultString("Are you sure you want to delete the selected debtor record?")]
        ConfirmMsg_DeleteSelectedDebtor,
        [DefaultString("The debtor name ({0}) is already exists, do you want to save the changes?")]
        ConfirmMsg_DebtorNameExist,
        [DefaultString("Are you sure you want to delete this debtor record?")]
        ConfirmMsg_DeleteDebtor,
        [DefaultString("The debtor name ({0}) is already exists, do you want to open the record?")]
        ConfirmMsg_DebtorNameExist_OpenRecord,
        [DefaultString("Do you want to apply default GST Logic?")]
        ConfirmMsg_ApplyDefaultTaxLogic,
        /// <summary>
        /// Two placeholders: {0} is the tax code in the first parentheses and {1} the account in
        /// the second. The Capital Goods and Normal versions swap which kind of code and account
        /// each names.
        /// </summary>
        [DefaultString("Do you want to apply Normal Tax Code ({0}) for Capital Goods Account ({1})?")]
        ConfirmMsg_ApplyNormalTaxCodeForCapitalGoodsAccount,
        [DefaultString("Do you want to apply Capital Goods Tax Code ({0}) for Normal Account ({1})?")]
        ConfirmMsg_ApplyCapitalGoodsTaxCodeForNormalAccount,
        [DefaultString("Are you sure you want to make changes for tax document number?")]
        ConfirmMessage_ChangeTaxDocumentNo,
        /// <summary>
        /// {0} names the rounding method. The note states that tax amount, local tax amount and
        /// local amount of detail records will change.
        /// </summary>
        [DefaultString("Are you sure you want to change the rounding method of this document to {0}?\n(Note: The tax amount, local tax amount, and local amount of the detail records will be affected.)")]
        ConfirmMsg_ChangeRoundingMethod,
        /// <summary>
        /// These two texts keep the same {0} as ConfirmMsg_ChangeRoundingMethod but insert a
        /// backward-compatibility note as Note 1, which pushes the affected-amounts note to Note 2.
        /// </summary>
        [DefaultString("Are you sure you want to change the rounding method of this document to {0}?\n(Note 1: This rounding method is provided for backward compatible to version 1.8.13.114 or earlier. For details, please see http://support.example for explanation.)\n(Note 2: The tax amount, local tax amount, and local amount of the detail records will be affected.)")]
        ConfirmMsg_ChangeRoundingMethodToWholeDocumentVer1,
        [DefaultString("Are you sure you want to change the rounding method of this document to {0}?\n(Note 1: This rounding method is provided for backward compatible to version 1.6 or earlier. For details, please see http://support.example for explanation.)\n(Note 2: The tax amount, local tax amount, and local amount of the detail records will be affected.)")]
        ConfirmMsg_ChangeRoundingMethodToOldARAPRoundingMethod,

        #endregion

        #region code

        #region Text Strings    

        /// <summary>
        /// Code_uncancel and Code_cancel are lower-case single words, unlike Code_CancelButton
        /// ("Cancel"). Changing their case changes how they read inside the "Are you sure you want
        /// to {0} this ..." confirmations.
        /// </summary>
        [DefaultString("uncancel")]
        Code_uncancel,
        [DefaultString("cancel")]
        Code_cancel,

        /// <summary>
        /// The &amp; before a letter follows the access key convention, where the letter after it
        /// becomes the shortcut and the &amp; itself is not shown, so "Hide &amp;Options" displays
        /// as "Hide Options".
        /// </summary>
        [DefaultString("Hide &Options")]
        Code_HideOptions,
        [DefaultString("Show &Options")]
        Code_ShowOptions,
        [DefaultString("Close")]
        Code_Close,
        /// <summary>
        /// Window titles come in New, Edit and View triples for each document type. The triples
        /// continue through Code_ViewCreditorAccount, and the debtor account triple appears later
        /// at Code_NewDebtorAccount.
        /// </summary>
        [DefaultString("New A/P Credit Note Entry")]
        Code_NewAPCreditNoteEntry,
        [DefaultString("Edit A/P Credit Note Entry")]
        Code_EditAPCreditNoteEntry,
        [DefaultString("View A/P Credit Note Entry")]
        Code_ViewAPCreditNoteEntry,
        [DefaultString("New A/P Debit Note Entry")]
        Code_NewAPDebitNoteEntry,
        [DefaultString("Edit A/P Debit Note Entry")]
        Code_EditAPDebitNoteEntry,
        [DefaultString("View A/P Debit Note Entry")]
        Code_ViewAPDebitNoteEntry,
        /// <summary>
        /// Unlike most other triples, the A/P Deposit and A/R Deposit titles are listed in the
        /// order View, Edit, New. Their values follow that order.
        /// </summary>
        [DefaultString("View A/P Deposit")]
        Code_ViewAPDeposit,
        [DefaultString("Edit A/P Deposit")]
        Code_EditAPDeposit,
        [DefaultString("New A/P Deposit")]
        Code_NewAPDeposit,
        [DefaultString("New A/P Invoice Entry")]
        Code_NewAPInvoiceEntry,
        [DefaultString("Edit A/P Invoice Entry")]
        Code_EditAPInvoiceEntry,
        [DefaultString("View A/P Invoice Entry")]
        Code_ViewAPInvoiceEntry,
        [DefaultString("New A/P Payment")]
        Code_NewAPPayment,
        [DefaultString("Edit A/P Payment")]
        Code_EditAPPayment,
        [DefaultString("View A/P Payment")]
        Code_ViewAPPayment,
        [DefaultString("New A/P Refund")]
        Code_NewAPRefund,
        [DefaultString("Edit A/P Refund")]
        Code_EditAPRefund,
        [DefaultString("View A/P Refund")]
        Code_ViewAPRefund,
        [DefaultString("New Contra")]
        Code_NewContra,
        [DefaultString("Edit Contra")]
        Code_EditContra,
        [DefaultString("View Contra")]
        Code_ViewContra,
        [DefaultString("New A/R Credit Note Entry")]
        Code_NewARCreditNoteEntry,
        [DefaultString("Edit A/R Credit Note Entry")]
        Code_EditARCreditNoteEntry,
        [DefaultString("View A/R Credit Note Entry")]
        Code_ViewARCreditNoteEntry,
        [DefaultString("New A/R Debit Note Entry")]
        Code_NewARDebitNoteEntry,
        [DefaultString("Edit A/R Debit Note Entry")]
        Code_EditARDebitNoteEntry,
        [DefaultString("View A/R Debit Note Entry")]
        Code_ViewARDebitNoteEntry,
        [DefaultString("View A/R Deposit")]
        Code_ViewARDeposit,
        [DefaultString("Edit A/R Deposit")]
        Code_EditARDeposit,
        [DefaultString("New A/R Deposit")]
        Code_NewARDeposit,
        [DefaultString("New A/R Invoice Entry")]
        Code_NewARInvoiceEntry,
        [DefaultString("Edit A/R Invoice Entry")]
        Code_EditARInvoiceEntry,
        [DefaultString("View A/R Invoice Entry")]
        Code_ViewARInvoiceEntry,
        [DefaultString("New A/R Receive Payment")]
        Code_NewARReceivePayment,
        [DefaultString("Edit A/R Receive Payment")]
        Code_EditARReceivePayment,
        [DefaultString("View A/R Receive Payment")]
        Code_ViewARReceivePayment,
        [DefaultString("New A/R Refund")]
        Code_NewARRefund,
        [DefaultString("Edit A/R Refund")]
        Code_EditARRefund,
        [DefaultString("View A/R Refund")]
        Code_ViewARRefund,
        [DefaultString("New Branch")]
        Code_NewBranch,
        [DefaultString("Edit Branch")]
        Code_EditBranch,
        [DefaultString("View Branch")]
        Code_ViewBranch,
        [DefaultString("New Contact")]
        Code_NewContact,
        [DefaultString("Edit Contact")]
        Code_EditContact,
        [DefaultString("View Contact")]
        Code_ViewContact,
        [DefaultString("New Creditor Account")]
        Code_NewCreditorAccount,
        [DefaultString("Edit Creditor Account")]
        Code_EditCreditorAccount,
        [DefaultString("View Creditor Account")]
        Code_ViewCreditorAccount,
        /// <summary>
        /// Two placeholders. For example, "New A/P Payment" and "PV-0012" yield "New A/P Payment -
        /// [Next Possible No: PV-0012]".
        /// </summary>
        [DefaultString("{0} - [Next Possible No: {1}]")]
        Code_NextPossibleNo,
        /// <summary>
        /// Both texts mark an access key. In "Un&amp;cancel Document" the key is c, and in
        /// "&amp;Cancel Document" it is C.
        /// </summary>
        [DefaultString("Un&cancel Document")]
        Code_UncancelDocument,
        [DefaultString("&Cancel Document")]
        Code_CancelDocument,
        [DefaultString("Original Document Date: {0}")]
        Code_DocDate2Display,
        /// <summary>
        /// Two placeholders: a prefix before " Date: " and the date after it. Code_DocDate2Display
        /// above has the same ": {0}" ending with fixed wording.
        /// </summary>
        [DefaultString("{0} Date: {1}")]
        Code_TaxDateDisplay,
        /// <summary>
        /// Past and YTD captions come in pairs for CN, DN, Invoice, Payment, Refund and Contra,
        /// twelve members in all, each with the abbreviation exactly as it appears in the text.
        /// </summary>
        [DefaultString("Past CN")]
        Code_PastCN,
        [DefaultString("YTD CN")]
        Code_YTDCN,
        [DefaultString("Past DN")]
        Code_PastDN,
        [DefaultString("YTD DN")]
        Code_YTDDN,
        [DefaultString("Past Invoice")]
        Code_PastInvoice,
        [DefaultString("YTD Invoice")]
        Code_YTDInvoice,
        [DefaultString("Past Payment")]
        Code_PastPayment,
        [DefaultString("YTD Payment")]
        Code_YTDPayment,
        [DefaultString("Past Refund")]
        Code_PastRefund,
        [DefaultString("YTD Refund")]
        Code_YTDRefund,
        [DefaultString("Past Contra")]
        Code_PastContra,
        [DefaultString("YTD Contra")]
        Code_YTDContra,
        /// <summary>
        /// Code_Type, Code_Rate and Code_Local build a caption from another word. For example,
        /// "Currency" gives "Currency Type", "Currency Rate" and "Local Currency".
        /// </summary>
        [DefaultString("{0} Type")]
        Code_Type,
        [DefaultString("{0} Rate")]
        Code_Rate,
        [DefaultString("Local {0}")]
        Code_Local,
        [DefaultString("Confirm")]
        Code_Confirm,
        /// <summary>
        /// The document titles append {0} after the kind of document, for example "A/P Credit Note"
        /// plus "CN-001" gives "A/P Credit Note CN-001". Code_ARInvoice, Code_ARPayment and
        /// Code_ARRefund follow the same form.
        /// </summary>
        [DefaultString("A/P Credit Note {0}")]
        Code_APCreditNote,
        [DefaultString("A/P Debit Note {0}")]
        Code_APDebitNote,
        [DefaultString("A/P Payment {0}")]
        Code_APPayment,
        [DefaultString("A/P Refund {0}")]
        Code_APRefund,
        [DefaultString("Contra {0}")]
        Code_Contra,
        [DefaultString("A/R Credit Note {0}")]
        Code_ARCreditNote,
        [DefaultString("A/R Debit Note {0}")]
        Code_ARDebitNote,
        /// <summary>
        /// Code_OKButton marks O as an access key, while Code_CancelButton has no &amp; at all.
        /// </summary>
        [DefaultString("&OK")]
        Code_OKButton,
        [DefaultString("Cancel")]
        Code_CancelButton,
        [DefaultString("From Date: {0}")]
        Code_FromDate,
        [DefaultString("To Date: {0}")]
        Code_ToDate,                  
        /// <summary>
        /// Code_RefundFrom and Code_RefundTo each take one argument, the party or document after
        /// "from" or "to".
        /// </summary>
        [DefaultString("Refund from {0}")]
        Code_RefundFrom,
        /// <summary>
        /// Code_APDeposit is the bare caption and Code_APDepositDocNo appends {0}. Code_ARDeposit
        /// and Code_ARDepositDocNo repeat the pair for A/R.
        /// </summary>
        [DefaultString("A/P Deposit")]
        Code_APDeposit,
        [DefaultString("A/P Deposit {0}")]
        Code_APDepositDocNo,
        /// <summary>
        /// Two placeholders and a trailing colon. For example, "Jan" and "Mar" give "Jan to Mar:".
        /// </summary>
        [DefaultString("{0} to {1}:")]
        Code_To,
        /// <summary>
        /// The text has a space before the colon and none after it. For example, "Payment" and
        /// "500.00" give "Total Payment Amount :500.00".
        /// </summary>
        [DefaultString("Total {0} Amount :{1}")]
        Code_TotalAmount,
        [DefaultString("Print A/R Credit Note - [ {0} ]")]
        Code_PrintARCN,
        [DefaultString("Print A/R Debit Note - [ {0} ]")]
        Code_PrintARDN,
        [DefaultString("Refund to {0}")]
        Code_RefundTo,
        [DefaultString("A/R Deposit")]
        Code_ARDeposit,
        [DefaultString("A/R Deposit {0}")]
        Code_ARDepositDocNo,
        [DefaultString("Copy from other A/R Deposit")]
        Code_CopyFromOtherARDeposit,
        [DefaultString("Print AR Deposit - [ {0} ]")]
        Code_PrintARDeposit,        
        [DefaultString("A/R Invoice {0}")]
        Code_ARInvoice,
        [DefaultString("A/R Payment {0}")]
        Code_ARPayment,
        /// <summary>
        /// The Credit Note and Journal Entry captions are complete phrases with no placeholders,
        /// one for each purpose named in the text.
        /// </summary>
        [DefaultString("Credit Note for Discount")]
        Code_CreditNoteForDiscount,
        [DefaultString("Credit Note for Bad Debt")]
        Code_CreditNoteForBadDebt,
        [DefaultString("Journal Entry for Bad Debt Relief")]
        Code_JournalEntryForBadDebtRelief,
        [DefaultString("Journal Entry for Bad Debt Recovery")]
        Code_JournalEntryForBadDebtRecovery,
        [DefaultString("Journal Entry for Imported Services")]
        Code_JournalEntryForImportedServices,
        [DefaultString("Journal Entry for Customer Accounting")]
        Code_JournalEntryForCustomerAccounting,
        [DefaultString("Journal Entry for ATMS")]
        Code_JournalEntryForATMS,
        [DefaultString("A/R Refund {0}")]
        Code_ARRefund,
        /// <summary>
        /// Code_InvoiceDate and Code_DueDate have the same text as InvoiceDate in the A/P Analysis
        /// region and DueDate in the report strings. The members are still distinct values, so
        /// choosing one over the other changes only which entry is looked up.
        /// </summary>
        [DefaultString("Invoice Date")]
        Code_InvoiceDate,
        [DefaultString("Due Date")]
        Code_DueDate,        
        /// <summary>
        /// Code_OpenItem, Code_BalanceForward and Code_NoStatement are three statement type
        /// captions at consecutive values.
        /// </summary>
        [DefaultString("Open Item")]
        Code_OpenItem,
        [DefaultString("Balance Forward")]
        Code_BalanceForward,
        [DefaultString("No Statement")]
        Code_NoStatement,
        /// <summary>
        /// Code_AllDisabled through Code_NeedPassword are short status captions with no
        /// placeholders. Their values follow their order here.
        /// </summary>
        [DefaultString("All Disabled")]
        Code_AllDisabled,
        [DefaultString("Controlled by credit term")]
        Code_ControlledByCreditTerm,
        [DefaultString("Suspend")]
        Code_Suspend,
        [DefaultString("Block")]
        Code_Block,
        [DefaultString("No Block")]
        Code_NoBlock,
        [DefaultString("Need Password")]
        Code_NeedPassword,
        /// <summary>
        /// The password captions begin with Code_SetAllDocumentPassword and then list one per
        /// document type, ten members in all, from purchase order to cash sale.
        /// </summary>
        [DefaultString("Set all document password")]
        Code_SetAllDocumentPassword,
        [DefaultString("Set Purchase Order password")]
        Code_SetPurchaseOrderPassword,
        [DefaultString("Set Goods Received Note password")]
        Code_SetGoodsReceivedNotePassword,
        [DefaultString("Set Purchase Invoice password")]
        Code_SetPurchaseInvoicePassword,
        [DefaultString("Set Cash Purchase password")]
        Code_SetCashPurchasePassword,
        [DefaultString("Set Quotation password")]
        Code_SetQuotationPassword,
        [DefaultString("Set Sales Order password")]
        Code_SetSalesOrderPassword,
        [DefaultString("Set Delivery Order password")]
        Code_SetDeliveryOrderPassword,
        [DefaultString("Set Invoice password")]
        Code_SetInvoicePassword,
        [DefaultString("Set Cash Sale password")]
        Code_SetCashSalePassword,
        [DefaultString("New Debtor Account")]
        Code_NewDebtorAccount,
        [DefaultString("Edit Debtor Account")]
        Code_EditDebtorAccount,
        [DefaultString("View Debtor Account")]
        Code_ViewDebtorAccount,
        /// <summary>
        /// Code_SwitchToBasicOptions and Code_SwitchToAdvancedOptions are paired captions for the
        /// two option views, like Code_ShowOptions and Code_HideOptions above but without access
        /// keys.
        /// </summary>
        [DefaultString("Switch To Basic Options")]
        Code_SwitchToBasicOptions,
        [DefaultString("Switch To Advanced Options")]
        Code_SwitchToAdvancedOptions,
        [DefaultString("Detail")]
        Code_Detail,
        [DefaultString("Payment PDC")]
        Code_PaymentPDC,
        [DefaultString("Gain Loss")]
        Code_GainLoss,
        [DefaultString("Aging Master")]
        Code_AgingMaster,
        [DefaultString("Aging Detail")]
        Code_AgingDetail,
        [DefaultString("Refund PDC")]
        Code_RefundPDC,
        [DefaultString("Aging")]
        Code_Aging,
        /// <summary>
        /// TaxCurrency and TaxCurrencyRate sit in the Text Strings region but lack the Code_
        /// prefix. Each takes one word before "Currency" or "Currency Rate".
        /// </summary>
        [DefaultString("{0} Currency")]
        TaxCurrency,
        [DefaultString("{0} Currency Rate")]
        TaxCurrencyRate,

        #endregion

        #region Status Bar Strings
        #region Batch Update Credit Transaction
        /// <summary>
        /// The status bar texts end with "..." and have no placeholders. Status_CheckingRecords
        /// comes first, followed by one "Updating ..." text per document type.
        /// </summary>
        [DefaultString("Checking records...")]
        Status_CheckingRecords,
        [DefaultString("Updating A/P Debit Note...")]
        Status_UpdatingAPDebitNote,
        [DefaultString("Updating A/R Refund...")]
        Status_UpdatingARRefund,
        [DefaultString("Updating A/P Refund...")]
        Status_UpdatingAPRefund,
        [DefaultString("Updating A/R Payment...")]
        Status_UpdatingARPayment,
        [DefaultString("Updating A/P Payment...")]
        Status_UpdatingAPPayment,
        [DefaultString("Updating A/R Credit Note...")]
        Status_UpdatingARCreditNote,
        [DefaultString("Updating A/P Credit Note...")]
        Status_UpdatingAPCreditNote,
        [DefaultString("Updating A/R A/P Contra...")]
        Status_UpdatingARAPContra,
        [DefaultString("Updating A/R Invoice...")]
        Status_UpdatingARInvoice,
        [DefaultString("Updating A/P Invoice...")]
        Status_UpdatingAPInvoice,
        [DefaultString("Updating A/R Debit Note...")]
        Status_UpdatingARDebitNote,
        #endregion
        #endregion

        #region A/P Analysis
        #region Detail Sort By title
        /// <summary>
        /// DetailSortBy takes one argument. InvoiceDate, Age and AmountDue right after it are plain
        /// captions that read naturally in that slot, for example "Detail Sort By: Age".
        /// </summary>
        [DefaultString("Detail Sort By: {0}")]
        DetailSortBy,
        [DefaultString("Invoice Date")]
        InvoiceDate,
        [DefaultString("Age")]
        Age,
        [DefaultString("Amount Due")]
        AmountDue,
        #endregion
        #endregion

        #region Summary Activity Log data
        #region A/P Analysis By Document
        /// <summary>
        /// Each activity log region has an "opened ... window" line and an "inquired on ..." line,
        /// both beginning with {0} as the subject, plus usually a Report caption with no
        /// placeholder.
        /// </summary>
        [DefaultString("{0} opened A/P Analysis By Document window.")]
        OpenedAPAnalysisByDocumentWindow,
        [DefaultString("{0} inquired on A/P Analysis By Document.")]
        InquiredAPAnalysisByDocument,
        [DefaultString("A/P Analysis By Document Report")]
        APAnalysisByDocumentReport,
        #endregion

        #region A/P Credit Note Analysis
        [DefaultString("{0} opened A/P Credit Note Analysis window.")]
        OpenedAPCNAnalysisWindow,
        [DefaultString("{0} inquired on A/P Credit Note Analysis.")]
        InquiredAPCNAnalysis,
        [DefaultString("A/P Credit Note Analysis Report")]
        APCNAnalysisReport,
        #endregion

        #region A/P Debit Note Analysis

        /// <summary>
        /// The A/P and A/R debit note analysis texts spell the document name differently from the
        /// member names (DN) and from the debit note texts elsewhere. Searching by text for "Debit
        /// Note Analysis" will not find them.
        /// </summary>
        [DefaultString("{0} opened A/P Dedit Note Analysis window.")]
        OpenedAPDNAnalysisWindow,
        [DefaultString("{0} inquired on A/P Dedit Note Analysis.")]
        InquiredAPDNAnalysis,
        [DefaultString("A/P Dedit Note Analysis Report")]
        APDNAnalysisReport,
        #endregion

        #region A/R Analysis By Document
        [DefaultString("{0} opened A/R Analysis By Document window.")]
        OpenedARAnalysisByDocumentWindow,
        [DefaultString("{0} inquired on A/R Analysis By Document.")]
        InquiredARAnalysisByDocument,
        [DefaultString("A/R Analysis By Document Report")]
        ARAnalysisByDocumentReport,
        #endregion

        #region A/R Credit Note Analysis
        [DefaultString("{0} opened A/R Credit Note Analysis window.")]
        OpenedARCNAnalysisWindow,
        [DefaultString("{0} inquired on A/R Credit Note Analysis.")]
        InquiredARCNAnalysis,
        [DefaultString("A/R Credit Note Analysis Report")]
        ARCNAnalysisReport,
        #endregion

        #region A/R Debit Note Analysis
        [DefaultString("{0} opened A/R Dedit Note Analysis window.")]
        OpenedARDNAnalysisWindow,
        [DefaultString("{0} inquired on A/R Dedit Note Analysis.")]
        InquiredARDNAnalysis,
        [DefaultString("A/R Dedit Note Analysis Report")]
        ARDNAnalysisReport,
        #endregion

        #region Commission By Collection
        [DefaultString("{0} opened Commission By Collection window.")]
        OpenedCommissionByCollectionWindow,
        [DefaultString("{0} inquired on Commission By Collection.")]
        InquiredCommissionByCollection,
        [DefaultString("Commission By Collection Report")]
        CommissionByCollectionReport,
        #endregion

        #region Creditor Aging
        /// <summary>
        /// Creditor Aging and Debtor Aging have only the opened and inquired lines, with no Report
        /// caption, unlike the neighbouring regions.
        /// </summary>
        [DefaultString("{0} opened Creditor Aging window.")]
        OpenedCreditorAgingWindow,
        [DefaultString("{0} inquired on Creditor Aging.")]
        InquiredCreditorAging,
        #endregion

        #region Creditor Aging By Agent
        [DefaultString("{0} opened Creditor Aging By Agent window.")]
        OpenedCreditorAgingByAgentWindow,
        [DefaultString("{0} inquired on Creditor Aging By Agent.")]
        InquiredCreditorAgingByAgent,
        [DefaultString("Creditor Aging By Agent Report")]
        CreditorAgingByAgentReport,
        #endregion

        #region Creditor Balance
        [DefaultString("{0} opened Creditor Balance window.")]
        OpenedCreditorBalanceWindow,
        [DefaultString("{0} inquired on Creditor Balance.")]
        InquiredCreditorBalance,
        [DefaultString("Creditor Balance Report")]
        CreditorBalanceReport,
        #endregion

        #region Creditor Statement
        [DefaultString("{0} opened Creditor Statement window.")]
        OpenedCreditorStatementWindow,
        [DefaultString("{0} inquired on Creditor Statement.")]
        InquiredCreditorStatement,
        [DefaultString("Creditor Statement Report")]
        CreditorStatementReport,
        #endregion

        #region Debtor Aging
        [DefaultString("{0} opened Debtor Aging window.")]
        OpenedDebtorAgingWindow,
        [DefaultString("{0} inquired on Debtor Aging.")]
        InquiredDebtorAging,
        #endregion

        #region Debtor Aging By Agent
        [DefaultString("{0} opened Debtor Aging By Agent window.")]
        OpenedDebtorAgingByAgentWindow,
        [DefaultString("{0} inquired on Debtor Aging By Agent.")]
        InquiredDebtorAgingByAgent,
        [DefaultString("Debtor Aging By Agent Report")]
        DebtorAgingByAgentReport,
        #endregion

        #region Debtor Balance
        [DefaultString("{0} opened Debtor Balance window.")]
        OpenedDebtorBalanceWindow,
        [DefaultString("{0} inquired on Debtor Balance.")]
        InquiredDebtorBalance,
        [DefaultString("Debtor Balance Report")]
        DebtorBalanceReport,
        #endregion

        #region Debtor Collection
        [DefaultString("{0} opened Debtor Collection window.")]
        OpenedDebtorCollectionWindow,
        [DefaultString("{0} inquired on Debtor Collection.")]
        InquiredDebtorCollection,
        [DefaultString("Debtor Collection Report")]
        DebtorCollectionReport,
        #endregion

        #region Debtor Collection By Agent
        [DefaultString("{0} opened Debtor Collection By Agent window.")]
        OpenedDebtorCollectionByAgentWindow,
        [DefaultString("{0} inquired on Debtor Collection By Agent.")]
        InquiredDebtorCollectionByAgent,
        [DefaultString("Debtor Collection By Agent Report")]
        DebtorCollectionByAgentReport,
        #endregion

        #region Debtor Statement
        [DefaultString("{0} opened Debtor Statement window.")]
        OpenedDebtorStatementWindow,
        [DefaultString("{0} inquired on Debtor Statement.")]
        InquiredDebtorStatement,
        [DefaultString("Debtor Statement Report")]
        DebtorStatementReport,
        #endregion

        #region A/P Monthly Purchase && Payment Analysis
        /// <summary>
        /// The doubled ampersand shows as a single "&amp;" under the access key convention. The
        /// single &amp; in PurchasePaymentStatus would instead mark the next character as an access
        /// key.
        /// </summary>
        [DefaultString("{0} opened A/P Monthly Purchase && Payment Analysis window.")]
        OpenedAPMonthlyPurchasePaymentAnalysisWindow,
        [DefaultString("{0} inquired on A/P Monthly Purchase && Payment Analysis.")]
        InquiredAPMonthlyPurchasePaymentAnalysis,
        [DefaultString("A/P Monthly Purchase && Payment Analysis Report")]
        APMonthlyPurchasePaymentAnalysisReport,
        #endregion

        #region A/R Monthly Sales && Collection Analysis
        [DefaultString("{0} opened A/R Monthly Sales && Collection Analysis window.")]
        OpenedARMonthlySalesCollectionAnalysisWindow,
        [DefaultString("{0} inquired on A/R Monthly Sales && Collection Analysis.")]
        InquiredARMonthlySalesCollectionAnalysis,
        [DefaultString("A/R Monthly Sales && Collection Analysis Report")]
        ARMonthlySalesCollectionAnalysisReport,
        #endregion

        #region Outstanding A/P Deposit
        [DefaultString("{0} opened Outstanding A/P Deposit window.")]
        OpenedOutstandingAPDepositWindow,
        [DefaultString("{0} inquired on Outstanding A/P Deposit.")]
        InquiredOutstandingAPDeposit,
        [DefaultString("Outstanding A/P Deposit Report")]
        OutstandingAPDepositReport,
        #endregion

        #region Outstanding A/P Invoice
        [DefaultString("{0} opened Outstanding A/P Invoice window.")]
        OpenedOutstandingAPInvoiceWindow,
        [DefaultString("{0} inquired on Outstanding A/P Invoice.")]
        InquiredOutstandingAPInvoice,
        [DefaultString("Outstanding A/P Invoice Report")]
        OutstandingAPInvoiceReport,
        #endregion

        #region Outstanding A/R Deposit
        [DefaultString("{0} opened Outstanding A/R Deposit window.")]
        OpenedOutstandingARDepositWindow,
        [DefaultString("{0} inquired on Outstanding A/R Deposit.")]
        InquiredOutstandingARDeposit,
        [DefaultString("Outstanding A/R Deposit Report")]
        OutstandingARDepositReport,
        #endregion

        #region Outstanding A/R Invoice
        [DefaultString("{0} opened Outstanding A/R Invoice window.")]
        OpenedOutstandingARInvoiceWindow,
        [DefaultString("{0} inquired on Outstanding A/R Invoice.")]
        InquiredOutstandingARInvoice,
        [DefaultString("Outstanding A/R Invoice Report")]
        OutstandingARInvoiceReport,
        #endregion

        #region Overdue Letter Report
        [DefaultString("{0} opened Overdue Letter window.")]
        OpenedOverdueLetterWindow,
        [DefaultString("{0} inquired on Overdue Letter.")]
        InquiredOverdueLetter,
        [DefaultString("Overdue Letter Report")]
        OverdueLetterReport,
        #endregion
        #endregion

        #region Summary Activity Log title
        /// <summary>
        /// Invoice, CashSale, PurchaseInvoice and CashPurchase are plain document type captions
        /// with no placeholders.
        /// </summary>
        [DefaultString("Invoice")]
        Invoice,
        [DefaultString("Cash Sale")]
        CashSale,
        [DefaultString("Purchase Invoice")]
        PurchaseInvoice,
        [DefaultString("Cash Purchase")]
        CashPurchase,
        #endregion

        #region Audit Trail for do not have right to print printed document error message title
        /// <summary>
        /// The print, preview and export permission texts each take one argument, the printed
        /// document number.
        /// </summary>
        [DefaultString("You do not have the permission to print a printed Document No. {0}.")]
        NoPermissionToPrintPrintedDocument,
        [DefaultString("You do not have the permission to preview a printed Document No. {0}.")]
        NoPermissionToPreviewPrintedDocument,
        [DefaultString("You do not have the permission to export a printed Document No. {0}.")]
        NoPermissionToExportPrintedDocument,
        #endregion

        #region error message
        /// <summary>
        /// Four placeholders in order: the time ({0}), the GLTrxID value ({1}), the error message
        /// ({2}) and the stack trace ({3}). The \r\n\r\n pairs separate them into blocks, and fewer
        /// than four arguments would make String.Format throw.
        /// </summary>
        [DefaultString("Exception occurred while inserting a record into GLTrxIDTrash at {0}. (GLTrxID={1})\r\n\r\nError message is: {2}\r\n\r\nStack Trace:\r\n{3}")]
        ErrorMsg_ExceptionInsertingRecordInGLTrxIDTrash,
        #endregion

        #endregion

        #region Sprint 11 on 29 Nov 2012
        #region Show Total with Tax Amount
        /// <summary>
        /// ShowTotalWithTaxAmount is a single caption inside two nested regions. Only the member's
        /// position, not its regions, sets its value.
        /// </summary>
        [DefaultString("Show Total with Tax Amount")]
        ShowTotalWithTaxAmount,
        #endregion
        #endregion
        #region Bad Debt Relief
        /// <summary>
        /// The three bad debt texts describe an invoice that has already had bad debt relief, bad
        /// debt with relief, or bad debt alone. ThisInvoiceHasAlreadyDoneBadDebt is the last
        /// member, so new members added after it leave every existing value unchanged.
        /// </summary>
        [DefaultString("This invoice has already done bad debt relief.")]
        ThisInvoiceHasAlreadyDoneBadDebtRelief,
        [DefaultString("This invoice has already done bad debt with bad debt relief.")]
        ThisInvoiceHasAlreadyDoneBadDebtWithBadDebtRelief,
        [DefaultString("This invoice has already done bad debt.")]
        ThisInvoiceHasAlreadyDoneBadDebt,
        #endregion
    }
}
