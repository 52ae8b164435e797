/*
 * Localizable texts for the cash book windows (captions, log messages, and column, detail and
 * payment labels), the enumerations that classify cash book documents and transactions, and the
 * confirmation delegates for tax codes. Several enumerations give one value more than one name,
 * and each alias shares the value, and so the text, of the member it is set to. Each text sits in
 * a DefaultString attribute, with composite-format placeholders {0} and {1}.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CYDETOR.Data;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GL.CashBook
{
    [LocalizableString]
    public enum CashBookGridStringId
    {
        [DefaultString("Cancelled")]
        Cancelled   
    }

    [LocalizableString]
    public enum CashBookCmdStringId
    {
        [DefaultString("Cancelled")]
        Cancelled
    }

    [LocalizableString]
    public enum CashBookString
    {
        [DefaultString("Currency Rate")]
        CurrencyRate,
        [DefaultString("To Tax Currency Rate")]
        ToTaxCurrencyRate,
        [DefaultString("Custom Assessed Currency Rate")]
        CustomAssessedCurrencyRate,

        /// <summary>
        /// In these log texts {0} is the actor that opens the sentence, and {1}, where present,
        /// identifies the voucher.
        /// </summary>
        [DefaultString("{0} opened Cash Book List window.")]
        OpenCashBook,
        [DefaultString("{0} viewed Payment Voucher {1} in edit mode.")]
        ViewedPaymentVoucherInEditMode,
        [DefaultString("{0} viewed Receipt Voucher {1} in edit mode.")]
        ViewedReceiptVoucherInEditMode,
        [DefaultString("{0} viewed Payment Voucher {1}.")]
        ViewedPaymentVoucher,
        [DefaultString("{0} viewed Receipt Voucher {1}.")]
        ViewedReceiptVoucher,

        /// <summary>
        /// These three name a document; for example, Payment Voucher {0} with PV-001 gives 'Payment
        /// Voucher PV-001', which fits the {1} of Edited to form '{0} edited Payment Voucher
        /// PV-001.'
        /// </summary>
        [DefaultString("Cash Book {0}")]
        CashBook,
        [DefaultString("Receipt Voucher {0}")]
        ReceiptVoucher,
        [DefaultString("Payment Voucher {0}")]
        PaymentVoucher,

        [DefaultString("{0} edited {1}.")]
        Edited,
        [DefaultString("{0} cancels {1}.")]
        Cancel,
        [DefaultString("{0} un-cancels {1}.")]
        Uncancel,
        [DefaultString("{0} created new {1}.")]
        CreatedNew,
        [DefaultString("{0} updated {1}.")]
        Updated,
        [DefaultString("{0} deleted {1}.")]
        Deleted,
        [DefaultString("{0} opened Print Cash Transaction Listing window.")]
        OpenedPrintCashTransactionListing,
        [DefaultString("{0} inquired on Print Cash Transaction Listing.")]
        InquiredPrintCashTransactionListing,
        [DefaultString("{0} inquired on Print Receipt Voucher.")]
        InquiredPrintReceiptVoucher,
        [DefaultString("{0} inquired on Print Payment Voucher.")]
        InquiredPrintPaymentVoucher,
        /// <summary>
        /// The values up to here run from 0 to 21: CurrencyRate is 0, CashBook 8, ReceiptVoucher 9,
        /// PaymentVoucher 10 and CashTransactionListing 21. A new text needs its own value, so add
        /// it above the aliases, where it takes 22.
        /// </summary>
        [DefaultString("Cash Transaction Listing")]
        CashTransactionListing,
        // The voucher report titles of part 027's A/R and A/P payment and refund windows (aliases, same
        // texts): money received prints a receipt voucher, money paid out a payment voucher.
        CashBook_PaymentVoucher = PaymentVoucher, CashBookVoucher = PaymentVoucher, ReportTitle_CashBookVoucher = PaymentVoucher,
        /// <summary>
        /// The aliases carry no DefaultString of their own. Asking the enum for the name of value 9
        /// or 10 may return any of the names that share it, so code that turns these values back
        /// into names cannot rely on which name comes back.
        /// </summary>
        Code_PaymentVoucher = PaymentVoucher, OfficicalReceiptNo = ReceiptVoucher, ReportTitle = ReceiptVoucher,
        Code_CashReceipt = ReceiptVoucher, OfficialReceiptNoRecords = ReceiptVoucher, OfficialReceipt_F_1 = ReceiptVoucher,
        /// <summary>
        /// CashBookListing equals CashBook, which is 8, so a member appended after it without an
        /// initializer would take 9 and collide with ReceiptVoucher.
        /// </summary>
        CashBookListing = CashBook

    }

    [LocalizableString]
    public enum CashBookColumnStringId
    {
        [DefaultString("Payment Voucher")]
        PaymentVoucher,
        [DefaultString("Receipt Voucher")]
        ReceiptVoucher,
        [DefaultString("GL Transaction ID")]
        GLTransactionID,
        [DefaultString("Document No.")]
        DocumentNo,
        [DefaultString("Date")]
        Date,
        [DefaultString("Tax Date")]
        TaxDate,
        [DefaultString("Pay To")]
        PayTo,        
        [DefaultString("Receive From")]
        ReceiveFrom,
        [DefaultString("Currency Code")]
        CurrencyCode,
        [DefaultString("Currency Rate")]
        CurrencyRate,
        [DefaultString("To Tax Currency Rate")]
        ToTaxCurrencyRate,
        [DefaultString("Rounding Method")]
        RoundingMethod
    }

    [LocalizableString]    
    public enum CashBookDetailStringId
    {        
        [DefaultString("Detail")]
        Detail,
        [DefaultString("Account No.")]
        AccountNo,
        [DefaultString("To Account Rate")]
        ToAccountRate,
        [DefaultString("Project No.")]
        ProjectNo,
        [DefaultString("Department No.")]
        DepartmentNo,        
        /// <summary>
        /// The member TaxType carries the text Tax Code, so the label and the member name differ.
        /// </summary>
        [DefaultString("Tax Code")]
        TaxType,
        [DefaultString("Tax Rate")]
        TaxRate,        
        [DefaultString("Taxable Amount")]
        TaxableAmount,
        [DefaultString("Tax Adjustment")]
        TaxAdjustment,
        [DefaultString("Local Tax Adjustment")]
        LocalTaxAdjustment,        
        [DefaultString("Description")]
        Description,        
        [DefaultString("Amount")]
        Amount,
        [DefaultString("Sales Agent")]
        SalesAgent
    }
    
    [LocalizableString]
    public enum CashBookEntryStringId
    {        
        [DefaultString("Further Description")]
        FurtherDescription,
        [DefaultString("Copy from other Cash Book")]
        CopyFromOtherCB,
        /// <summary>
        /// {0} takes the name of the new rounding method, and the \n puts the note on its own line.
        /// </summary>
        [DefaultString("Are you sure you want to change the rounding method of this document to {0}?\n(Note: The tax amount, local tax amount, and local amount of the detail records will be affected.)")]
        ConfirmMsg_ChangeRoundingMethod,
        /// <summary>
        /// The same confirmation with an extra compatibility note placed before the note on
        /// affected amounts.
        /// </summary>
        [DefaultString("Are you sure you want to change the rounding method of this document to {0}?\n(Note 1: This rounding method is provided for backward compatible to version 1.8.13.114 or earlier. For details, please see http://support.example for explanation.)\n(Note 2: The tax amount, local tax amount, and local amount of the detail records will be affected.)")]
        ConfirmMsg_ChangeRoundingMethodToWholeDocumentVer1
    }

    [LocalizableString]
    public enum CashBookPaymentStringId
    {        
        [DefaultString("Payment Detail")]
        PaymentDetail,
        [DefaultString("Payment Method")]
        PaymentMethod,
        [DefaultString("Payment By")]
        PaymentBy,
        [DefaultString("To Bank Rate")]
        ToBankRate,        
        [DefaultString("Cheque No.")]
        ChequeNo,
        [DefaultString("Float Day")]
        FloatDay,
        [DefaultString("Amount")]
        Amount,        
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
        [DefaultString("Payment Amount")]
        PaymentAmount,
        [DefaultString("Withholding Tax")]
        WithholdingTax,
        [DefaultString("Is Returned Cheque")]
        IsReturnedCheque,
        [DefaultString("Returned Cheque Date")]
        ReturnedChequeDate,
        [DefaultString("Bank Charge Proj. No.")]
        BankChargeProjNo,
        [DefaultString("Bank Charge Dept. No.")]
        BankChargeDeptNo
    }

    public enum CashBookAction
    {
        New,
        View,
        Edit
    }

    public enum CashBookType
    {
        /// <summary>
        /// CashReceipt is 0 and CashPayment is 1, and every later name is an alias of one of them,
        /// so the enum holds only two distinct values.
        /// </summary>
        CashReceipt,
        /// <summary>
        /// The last alias is 0, so a member added after it without an initializer would take 1 and
        /// silently equal CashPayment.
        /// </summary>
        CashPayment,
        // Names the A/R and A/P documents and the main window read for the same two directions.
        Receipt = CashReceipt, Receive = CashReceipt, Payment = CashPayment,
        // The document codes the cash book imports use (OR official receipt, PV payment voucher).
        OR = CashReceipt, PV = CashPayment,
        // The GST payment's banking transaction (006) records its payment voucher's direction.
        PaymentVoucher = CashPayment,
        // The options' currency change (014) names the receipt direction so.
        ReceiveMoney = CashReceipt
    }

    /// <summary>
    /// 交易資料類型列舉
    /// </summary>
    public enum CashTransactionType
    {
        /// <summary>
        /// Values run from 0 to 7 in order, with GeneralReceipt as 0 and the default. The alias
        /// CashReceipt is also 0, so a member appended after it without an initializer would take
        /// 1, the value of ARPayment.
        /// </summary>
        GeneralReceipt,
        ARPayment,
        ARDeposit,
        APRefund,
        GeneralPayment,
        APPayment,
        APDeposit,
        ARRefund,
        // The name the cash book list window reads for a general receipt (alias, same value).
        CashReceipt = GeneralReceipt
    }

    /// <summary>
    /// Values run from 0 to 2 in order, with CashTransactionListing as the default.
    /// </summary>
    public enum ReportTypePrintingOption
    {
        CashTransactionListing,
        PaymentVoucher,
        OfficialReceipt
    }

    /// <summary>
    /// Handlers answer with a bool, and with several handlers attached, invoking the delegate
    /// returns only the last handler's result.
    /// </summary>
    public delegate bool ConfirmApplyCapitalGoodsTaxCodeEventHandler(string accNo, string taxCode, bool isCapitalGoodsTaxCode);

    /// <summary>
    /// Takes no arguments, so a handler answers without being told which account or tax code is
    /// involved.
    /// </summary>
    public delegate bool ConfirmApplyDefaultTaxCodeEventHandler();

    /// <summary>
    /// 當驗證到稅務交易資料是不正確將會觸發的事件
    /// </summary>
    public delegate bool ConfirmChangeTaxTransFormEventHandler(DBSetting dbSetting, DataTable table, CYDETOR.TelroNex.Tax.TaxTransSeverity taxTransSeverity);
}
