/*
 * Defines the text for the TelroNex data upgrade as one enum, where each member names a message
 * and its DefaultString attribute holds the default English wording. The wording covers document
 * type names, date labels, database errors, per-document warnings and the summary of upgrade
 * options. Many entries are composite format strings with numbered placeholders, so whoever fills
 * one must pass arguments in the index order the text uses, not the order they appear. Entries
 * that end in "\n" produce complete log lines, while those without it are short names or labels
 * that get embedded in other messages.
 */
using System;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.DataUpgrade
{
    /// <summary>
    /// The LocalizableString attribute marks the enum for the CYDETOR localization library. Members
    /// act as keys, so renaming or reordering a member changes the key even when the text stays the
    /// same.
    /// </summary>
    [LocalizableString]
    public enum UpgraderString
    {
        /// <summary>
        /// Document type names without a trailing space, for use as standalone labels, e.g. as the
        /// {0} document name in the per-document messages below.
        /// </summary>
        [DefaultString("Purchase Invoice")]
        PurchaseInvoice,

        [DefaultString("Purchase Order")]
        PurchaseOrder,

        [DefaultString("Request Quotation")]
        RequestQuotation,

        [DefaultString("Invoice")]
        Invoice,

        [DefaultString("Sales Order")]
        SalesOrder,

        [DefaultString("Quotation")]
        Quotation,

        /// <summary>
        /// The members ending in an underscore differ from their plain counterparts only by a
        /// trailing space in the text. This lets a document number follow with no separator of its
        /// own, which suits the adjacent {2}{3} placeholders further down.
        /// </summary>
        [DefaultString("Delivery Order ")]
        DeliveryOrder_,

        [DefaultString("Sales Order ")]
        SalesOrder_,

        [DefaultString("Quotation ")]
        Quotation_,

        [DefaultString("Goods Received Note ")]
        GoodsReceivedNote_,

        [DefaultString("Purchase Order ")]
        PurchaseOrder_,

        [DefaultString("Request For Quotation ")]
        RequestForQuotation_,

        /// <summary>
        /// Date field labels, usable as field names such as the {1} in the invalid-value warning
        /// further down.
        /// </summary>
        [DefaultString("Your DO Date")]
        YourDODate,

        [DefaultString("Our PO Date")]
        OurPODate,

        /// <summary>
        /// Three arguments: the document type, the document number and the item code. There is no
        /// trailing newline, so the caller decides how lines are joined.
        /// </summary>
        [DefaultString("{0}:{1} at Item Code {2}")]
        DocAtItemCode,

        [DefaultString("Your PO Date")]
        YourPODate,

        [DefaultString("Sales Exemption Expiry Date")]
        SalesExemptionExpiryDate,

        [DefaultString("Document Date")]
        DocumentDate,

        [DefaultString("Access Denied to TelroNex Database")]
        AccessDeniedToTelroNexDatabase,

        [DefaultString("Invalid TelroNex XP Database")]
        InvalidTelroNexXPDatabase,

        [DefaultString("Invalid TelroNex Premier 3.5 Database")]
        InvalidTelroNexPremierDatabase,

        [DefaultString("Incorrect Rich Text Field")]
        IncorrectRichTextField,

        [DefaultString("Cannot open TelroNex Database")]
        CantOpenTelroNexDatabase,

        /// <summary>
        /// Placeholder {4}, the creditor code, appears before {2} and {3}, so the argument list
        /// needs five values even though the creditor code is printed third. {3} is printed on its
        /// own line after the error message.
        /// </summary>
        [DefaultString("{0}: {1}, Creditor Code: {4}. Error message is {2}\n{3}")]
        CreditorCode_ErrMsg,

        /// <summary>
        /// Both creditor-code total mismatch entries place the creditor code last in the arguments
        /// as {4}, after the new and old values in {2} and {3}.
        /// </summary>
        [DefaultString("{0}:{1}, CreditorCode:{4}, LocalNetTotal is not same. (New LocalNetTotal={2}, Old LocalNetTotal={3})\n")]
        CreditorCode_LocalNetTotal_NewLocalNetTotal_OldLocalNetTotal,

        [DefaultString("{0}:{1}, CreditorCode:{4}, NetTotal is not same. (New NetTotal={2}, Old NetTotal={3})\n")]
        CreditorCode_NetTotalNotSame_NewNetTotal_OldNetTotal,

        [DefaultString("{0}:{1}, KnockOff D/N {2} not found.\n")]
        KODNNotFound,

        [DefaultString("{0}:{1}, KnockOff Amount = {2} > outstanding amount {3} in D/N {4}.\n")]
        KOAmtLargerThanOutstandingAmtInDN,

        /// <summary>
        /// Placeholder {3}, the outstanding amount, appears twice. With KnockOff Amount 150 and
        /// outstanding 100, the text reads "...150 &gt; outstanding amount 100 in D/N ..., so we
        /// only knock-off 100."
        /// </summary>
        [DefaultString("{0}:{1}, KnockOff Amount = {2} > outstanding amount {3} in D/N {4}, so we only knock-off {3}.\n")]
        KOAmtLargerThanOutstandingAmtInDN_OnlyKO,
        
        [DefaultString("{0}:{1}, KnockOff Invoice {2} not found.\n")]
        KOIVNotFound,

        [DefaultString("{0}:{1}, KnockOff Amount = {2} > outstanding amount {3} in Invoice {4}.\n")]
        KOAmtLargerThanOutstandingAmtInIV,

        [DefaultString("{0}:{1}, KnockOff Amount = {2} > outstanding amount {3} in Invoice {4}, so we only knock-off {3}.\n")]
        KOAmtLargerThanOutstandingAmtInIV_OnlyKO,

        [DefaultString("{0}:{1}, LocalNetTotal is not same. (New LocalNetTotal={2}, Old LocalNetTotal={3})\n")]
        LocalNetTotalNotSame_NewLocalNetTotal_OldLocalNetTotal,

        /// <summary>
        /// The text states a 100-character limit on detail descriptions. {2} is the description as
        /// it reads in the message.
        /// </summary>
        [DefaultString("{0}:{1}, detail description '{2}' is truncated. (Longer than 100 characters)\n")]
        DetailDescIsTruncated,

        /// <summary>
        /// Placeholder {2}, the new item code, appears twice, in the statement and in the advice to
        /// edit the Goods Received Note. This entry has no trailing newline, unlike most
        /// per-document warnings.
        /// </summary>
        [DefaultString("{0}: {1}, ItemCode={2} was transferred from Goods Received Note Item Code={3}, now, we change it to normal item, you should check the Goods Received Note to change the item code to {2} in order to prevent double stock deduction.")]
        ItemTransferredFromGRN_ChangeToNormalItem_CheckGRN,

        [DefaultString("{0}:{1}, Post Payment, but Receipt Voucher No. is not found in source document. The system will create a new Receipt Voucher No.\n")]
        PostPayment_ReceiptVoucherNoNotFoundInSourceDoc,

        [DefaultString("{0}: {1}, ItemCode={2} was transferred from Delivery Order Item Code={3}, now, we change it to normal item, you should check the Delivery Order to change the item code to {2} in order to prevent double stock deduction.")]
        ItemTrasferredFromDO_ChangeToNormalItem_CheckDO,

        [DefaultString("{0}:{1} was Full-Transferred from Purchase Invoice {2}, but get exception {3}.\n")]
        DocFullTransferredFromPI_GetException,

        [DefaultString("{0}:{1} was Full-Transferred from Purchase Invoice {2}, but NetTotal is not same, so we re-import the details. (Current Document NetTotal={3}, from Document NetTotal={4})\n")]
        DocFullTransferredFromPI_NetTotalNotSame_ReimportDetails,

        /// <summary>
        /// This short form, with account, voucher and cheque, is a name fragment. The longer form
        /// with a payment amount and "not found" further down is the full log line.
        /// </summary>
        [DefaultString("{0}:AccNo={1}, Voucher No={2}, Cheque No={3}")]
        UpgradeBankReconStatusName_VoucherNo_ChequeNo,

        [DefaultString("{0}:{1}, ItemCode={2}. Partial Transfer fails, error message is {3}, now change to standard item.\n")]
        ItemPartialTransferFails_ErrMsg_ChangeToStandItem,

        /// <summary>
        /// This is the general form of the GRN and DO "transferred from" entries. {4}, the source
        /// document type, is printed before {3}, the source item code, so five arguments are
        /// needed.
        /// </summary>
        [DefaultString("{0}: {1}, ItemCode={2} was transferred from {4} Item Code={3}, now, we change it to normal item.")]
        ItemTransferredFrom_ChangeToNormalItem,

        /// <summary>
        /// This and the next entry differ only in naming qty2 or qty1. Each takes the document
        /// type, document number and item code.
        /// </summary>
        [DefaultString("{0}:{1}, ItemCode={2}, qty2 > 0, but UOM not match.\n")]
        ItemQty2MoreThanZeroButUOMNotMatch,
        
        [DefaultString("{0}:{1}, ItemCode={2}, qty1 > 0, but UOM not match.\n")]
        ItemQtyMoreThanZeroButUOMNotMatch,

        [DefaultString("{0}:{1} was not upgraded because there is no debtor code.\n")]
        DocNotUpgradedBecauseNoDebtorCode,

        /// <summary>
        /// This version takes the new and old detail counts as {2} and {3}. Its near twin
        /// DocNewDetailCountAndOldDetailCountNotSame takes only the document type and number.
        /// </summary>
        [DefaultString("{0}:{1} new detail count ({2}) and old detail count ({3}) does not same, the copy of UDF may not correct.\n")]
        DocNewDtlCountAndOldDtlCountNotSame,

        [DefaultString("{0}:{1} was Full-Transferred from Delivery Order {2}, but it does not exist in current system, so we import it as standard document.\n")]
        DocFullTransferredFromDO_NotExistInSystem_ImportAsStandDoc,

        [DefaultString("{0}:{1} was Full-Transferred from Sales Order {2}, but it does not exist in current system, so we import it as standard document.\n")]
        DocFullTransferredFromSO_NotExistInSystem_ImportAsStandDoc,

        [DefaultString("{0}:{1} was Full-Transferred from Quotation {2}, but get exception {3}.\n")]
        DocFullTranferredFromQT_GetException,

        [DefaultString("{0}:{1} was Full-Transferred from Quotation {2}, but NetTotal is not same, so we re-import the details. (Current Document NetTotal={3}, from Document NetTotal={4})\n")]
        DocFullTransferredFromQT_NetTotalNotSame_ReimportDetails,

        [DefaultString("{0}:{1} was Full-Transferred from Quotation {2}, but it does not exist in current system, so we import it as standard document.\n")]
        DocFullTransferredFromQT_NotExistInSystem_ImportAsStandDoc,

        [DefaultString("{0}:{1} was Full-Transferred from Goods Received Note {2}, but it does not exist in current system, so we import it as standard document.\n")]
        DocFullTransferredFromGRN_NotExistInSystem_ImportAsStandDoc,

        [DefaultString("{0}:{1} was Full-Transferred from Purchase Order {2}, but it does not exist in current system, so we import it as standard document.\n")]
        DocFullTransferredFromPO_NotExistInSystem_ImportAsStandDoc,

        /// <summary>
        /// Placeholders {2} and {3} sit together with no space between them. With {2} set to
        /// Quotation_ ("Quotation ") and {3} set to a document number, the text reads
        /// "...full-transferred from Quotation &lt;number&gt;...".
        /// </summary>
        [DefaultString("{0}: {1} was full-transferred from {2}{3}, but get exception {4}.\n")]
        DocFullTransferredFrom_GetException,

        /// <summary>
        /// This is the general form of the per-type NetTotal re-import messages. Because of the
        /// {2}{3} source name and number pair, the two totals shift to {4} and {5}, so six
        /// arguments are needed.
        /// </summary>
        [DefaultString("{0}:{1} was Full-Transferred from {2}{3}, but NetTotal is not same, so we re-import the details. (Current Document NetTotal={4}, from Document NetTotal={5})\n")]
        DocFullTransferredFrom_NetTotalNotSame_ReimportDetails,

        [DefaultString("{0}:{1} was Full-Transferred from {2}{3}, but it does not exist in current system, so we import it as standard document.\n")]
        DocFullTransferredFrom_NotExistInSystem_ImportAsStandDoc,

        [DefaultString("{0}:{1}, NetTotal is not same. (New NetTotal={2}, Old NetTotal={3})\n")]
        NetTotalNotSame_NewNetTotal_OldNetTotal,

        [DefaultString("{0}:{1} was Full-Transferred from Request For Quotation {2}, but get exception {3}.\n")]
        DocFullTransferredFromRequestForQTButGetException,

        [DefaultString("{0}:{1} new detail count and old detail count does not same, the copy of UDF may not correct.\n")]
        DocNewDetailCountAndOldDetailCountNotSame,

        [DefaultString("{0}:{1} was Full-Transferred from Request For Quotation {2}, but NetTotal is not same, so we re-import the details. (Current Document NetTotal={3}, from Document NetTotal={4})\n")]
        DocFullTransferredFromRequestForQT_NetTotalNotSame_ReimportDetails,

        [DefaultString("{0}:{1} was Full-Transferred from Request For Quotation {2}, but it does not exist in current system, so we import it as standard document.\n")]
        DocFullTransferredFromRequestForQT_NotExistInSystem_ImportAsStandDoc,

        /// <summary>
        /// This matches CreditorCode_ErrMsg without the creditor code, so it needs only four
        /// arguments, with {3} printed on the line after the error message.
        /// </summary>
        [DefaultString("{0}: {1}. Error message is {2}\n{3}")]
        ErrorMessage,

        [DefaultString("Upgrade Premier 3.5 Past Year Price History in {0}")]
        UpgradePremierPastYearPriceHistory,

        /// <summary>
        /// The name fragments from here to AssetAccNo_DepreciationAccNo all start with a {0}
        /// context label. None ends in a newline.
        /// </summary>
        [DefaultString("{0}:AccNo={1}, Item Code={2}")]
        UpgradePastYearPriceHistoryName_AccNo_ItemCode,

        [DefaultString("{0}:AccNo={1}, Voucher No={2}, Cheque No={3}, Payment Amount={4} not found.\n")]
        UpgradeBankReconStatusName_AccNo_VoucherNo_ChequeNo_PaymentAmt,

        [DefaultString("{0}:AccNo={1}, Cheque No={2}")]
        UpgradePastYearBankReconName_AccNo_ChequeNo,

        /// <summary>
        /// This entry has the same text as UpgradeOpeningBalName_AccNo_ProjNo_Job. The two stay
        /// separate keys, so each can be translated independently.
        /// </summary>
        [DefaultString("{0}:AccNo={1},ProjNo={2},Job={3}")]
        UpgradeLastYearBalanceName_AccNo_ProjNo_Job,

        [DefaultString("{0}:AccNo={1},ProjNo={2},Job={3}")]
        UpgradeOpeningBalName_AccNo_ProjNo_Job,

        [DefaultString("{0}:OpenStockAccNo={1},CloseStockAccNo={2},BalanceStockAccNo={3}")]
        OpenStockAccNo_CloseStockAccNo_BalStockAccNo,

        [DefaultString("{0}: Asset Account No={1}, Depreciation Account No={2}")]
        AssetAccNo_DepreciationAccNo,

        /// <summary>
        /// These two entries report a project, or a project and job pair, being mapped to a single
        /// new project code. The job-based one takes three arguments.
        /// </summary>
        [DefaultString("Project {0} was converted to New Project Code {1}")]
        ProjWasConvertedToNewProjCode,

        [DefaultString("Project {0}, Job {1} was converted to New Project Code {2}")]
        ProjJobWasConvertedToNewProjCode,

        /// <summary>
        /// Two arguments, the two codes found to clash. There is no trailing newline.
        /// </summary>
        [DefaultString("Debtor/Creditor Code {0} and {1} is duplicated.")]
        DebtorCreditorCodeIsDuplicated,

        /// <summary>
        /// {0} is the log file path that could not be created. The text asks the user to choose
        /// another folder.
        /// </summary>
        [DefaultString("Your windows security does not allow you to create this log file {0}. Please specify another folder.")]
        WindowSecurityDoesNotAllowToCreateLogFile,

        /// <summary>
        /// These three UOM rate checks each end in "\n" and take only {0}. The wording ("The
        /// following item's") leads into a list of items that follows.
        /// </summary>
        [DefaultString("The following item's UOM 2's Rate and UOM 3's Rate are same, which is not allow in {0}\n")]
        TheFollowingUOM2RateAndUOM3RateAreSame,

        [DefaultString("The following item's UOM 3's Rate=1, which is not allow in {0}\n")]
        TheFollowingItemUOM3RateEqual1,

        [DefaultString("The following item's UOM 2's Rate=1, which is not allow in {0}\n")]
        TheFollowingItemUOM2RateEqual1,

        [DefaultString("Warning: {0}")]
        Warning,

        /// <summary>
        /// Five arguments: where the warning arose, the field name, the rejected value, and the
        /// lower and upper bounds of the valid range in {3} and {4}.
        /// </summary>
        [DefaultString("Warning in {0}. Invalid value of {1}({2}). Therefore, we set the value to empty. (Note: Valid value must be between {3} and {4}.)")]
        ThereIsWarningThereforeTheValueIsSetToEmpty,

        /// <summary>
        /// {0} is filled with one of the three option texts that follow. Only the "past {0}
        /// year(s)" text needs a year count of its own.
        /// </summary>
        [DefaultString("Import Past Year Price History Option: {0}")]
        ImportPastYearPriceHistoryOption,

        [DefaultString("Import Past Year Price History Records for past {0} year(s)")]
        ImportPastYearPriceHistoryRecordsForPast,

        [DefaultString("Do not import Past Year Price History Records")]
        DoNotImportPastYearPriceHistoryRecords,

        [DefaultString("Import All Past Year Price History Records")]
        ImportAllPastYearPriceHistoryRecord,

        /// <summary>
        /// As with the price history option, {0} takes one of the three A/R and A/P import choices
        /// listed next.
        /// </summary>
        [DefaultString("Import A/R and A/P Transactions option: {0}")]
        ImportARAPTransactionsOption,

        [DefaultString("If A/R and A/P Document Date or Net Total does not same, then re-import.")]
        ReimportIfARAPDocDateNetTotalDoesNotSame,

        [DefaultString("Always Re-Import A/R and A/P Transactions")]
        AlwaysReimportARAPTransaction,

        [DefaultString("Import Past A/R and A/P Transactions Only")]
        ImportPastARAPTransactionsOnly,

        /// <summary>
        /// The option summary lines from here to UpgradeType each print a setting name with its
        /// value in {0}.
        /// </summary>
        [DefaultString("Import Purchase Footer: {0}")]
        ImportPuchaseFooter,

        [DefaultString("Import Sales Footer: {0}")]
        ImportSalesFooter,

        [DefaultString("Copy Reference Cost to Minimum Sale Price: {0}")]
        CopyReferenceCostToMinimumSalePrice,

        [DefaultString("Import as normal item if full transfer fails: {0}")]
        ImportAsNormalItemIfFullTransferFails,

        [DefaultString("Always Use Old SubTotal: {0}")]
        AlwaysUseOldSubTotal,

        [DefaultString("Import Stock Write Off as Stock Adjustment: {0}")]
        ImportStockWriteOffAsStockAdjustment,

        [DefaultString("Stop when errors occur in Documents: {0}")]
        StopWhenErrorsOccurInDocuments,

        [DefaultString("Upgrade Opening Balance: {0}")]
        UpgradeOpeningBalance,

        [DefaultString("Upgrade Bank Reconciliation Status: {0}")]
        UpgradeBankReconciliationStatus,

        [DefaultString("Upgrade Stock Documents: {0}")]
        UpgradeStockDocuments,

        [DefaultString("Upgrade Purchase Documents: {0}")]
        UpgradePurchaseDocuments,

        [DefaultString("Upgrade Sales Documents: {0}")]
        UpgradeSalesDocuments,

        [DefaultString("Upgrade A/P Documents: {0}")]
        UpgradeAPDocuments,

        [DefaultString("Upgrade A/R Documents: {0}")]
        UpgradeARDocuments,

        [DefaultString("Upgrade G/L Documents: {0}")]
        UpgradeGLDocuments,

        [DefaultString("Upgrade Type: {0}")]
        UpgradeType,

        /// <summary>
        /// These two texts are the possible values for the {0} of UpgradeType.
        /// </summary>
        [DefaultString("Continue Upgrade")]
        ContinueUpgrade,

        [DefaultString("New Upgrade")]
        NewUpgrade,

        /// <summary>
        /// The header line printed above the option summary. It takes no arguments.
        /// </summary>
        [DefaultString("The upgrade is based on the following options:")]
        TheUpgradeIsBasedOnTheFollowingOptions,

        /// <summary>
        /// These two titles name the two source databases. Their wording matches the
        /// InvalidTelroNexXPDatabase and InvalidTelroNexPremierDatabase errors above.
        /// </summary>
        [DefaultString("Upgrade from TelroNex XP")]
        UpgradeFromTelroNexXP,

        [DefaultString("Upgrade from TelroNex Premier 3.5")]
        UpgradeFromTelroNexPremier
    }
}
