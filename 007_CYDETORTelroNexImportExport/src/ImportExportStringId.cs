/*
 * Declares the keys for the user-facing text of the import and export features. Each member pairs
 * an identifier with its default English wording through a DefaultString attribute, and the enum
 * as a whole is marked LocalizableString. The code holds no logic and no state. It declares 477
 * members, and their prefixes sort them into error texts, confirmation questions, plain notices,
 * short labels, window headers with hints, and activity lines. Many texts carry numbered slots
 * such as {0} and {1}, so whoever formats a text must pass the arguments in the order the slots
 * name. Member values are implicit integers assigned in declaration order.
 */
using System;
using System.Collections.Generic;
using CYDETOR.Localization;


namespace CYDETOR.TelroNex.ImportExport
{
    /// <summary>
    /// No member has an explicit value, so C# numbers them from 0 in declaration order:
    /// ErrorMessage_InvalidDocNo is 0, ErrorMessage_UpdateFail is 46 and ImportedPriceBookRule, the
    /// last, is 476. Inserting, removing or reordering a member shifts every value after it, which
    /// matters wherever these values are kept or compared as integers rather than by name. Adding
    /// new members after the last one leaves all existing values unchanged.
    /// </summary>
    [LocalizableString]
    public enum ImportExportStringId
    {
        /// <summary>
        /// First member, so its value is 0. That is also what default(ImportExportStringId) yields,
        /// so a field of this enum type that was never assigned reads as this message and not as an
        /// empty or missing key.
        /// </summary>
        [DefaultString("Not valid Doc No for import found.")]
        ErrorMessage_InvalidDocNo,
        [DefaultString("Not valid import data be founded.")]
        ErrorMessage_InvalidImportData,
        /// <summary>
        /// Two clipboard texts are kept apart. This one covers a clipboard that holds no text, and
        /// the next one covers a read that failed, which its wording asks the user to retry. A
        /// caller that wants the retry hint must pick the second value.
        /// </summary>
        [DefaultString("The clipboard does not contain any text.")]
        ErrorMessage_ClipboardIsNothing,
        [DefaultString("Can't get data from clipboard. Please try again.")]
        ErrorMessage_ClipboardError,
        /// <summary>
        /// Has one slot, {0}, for the heading that was not recognised. For example, the argument
        /// DocDate2 gives "The DocDate2 is not in the Column Name." The member's value is 4.
        /// </summary>
        [DefaultString("The {0} is not in the Column Name.")]
        ErrorMessage_ColumnNameError,
        /// <summary>
        /// The empty-number message is separate from ErrorMessage_InvalidDocNo at the top, which
        /// has no slot and speaks of the whole import rather than one field.
        /// </summary>
        [DefaultString("Document No cannot empty.")]
        ErrorMessage_DocNoCannotEmpty,
        [DefaultString("Unable to find the currency rate.")]
        ErrorMessage_UnableFindCurrencyRate,
        /// <summary>
        /// The rule against a single quote in a creditor code lives only in this wording; the enum
        /// enforces nothing. The debtor-side text with the same rule is
        /// ErrorMessage_DebtorCodeCannotContainQuote, a different value, so code that handles one
        /// does not handle the other.
        /// </summary>
        [DefaultString("Creditor Code cannot contain single quote (').")]
        ErrorMessage_CreditorCodeCannotContainQuote,
        [DefaultString("Creditor Code does not exist.")]
        ErrorMessage_CreditorCodeNotExist,
        /// <summary>
        /// Has one slot, {0}, for the account number that was rejected, printed after
        /// "CreditorControlAcc - ". The debtor counterpart, ErrorMessage_InvalidDebtorControlAcc,
        /// has the same shape and also takes exactly one argument.
        /// </summary>
        [DefaultString("CreditorControlAcc - {0} is an invalid Creditor Control Account. Please enter a valid Creditor Control Account.")]
        ErrorMessage_InvalidCreditorControlAcc,
        /// <summary>
        /// The rate texts in this stretch say "larger than zero", so by their wording zero itself
        /// is refused. The bank buy and sell rate texts further down instead allow exactly one, and
        /// the tax percentage texts allow zero. Each text states its own bound, so a bound changed
        /// elsewhere needs its wording changed here too.
        /// </summary>
        [DefaultString("Currency Rate must be larger than zero.")]
        ErrorMessage_CurrencyRateMustLargerThan0,
        [DefaultString("To Tax Currency Rate must be larger than zero.")]
        ErrorMessage_ToTaxCurrencyRateMustLargerThan0,
        [DefaultString("Journal Type does not exist.")]
        ErrorMessage_JournalTypeNotExist,
        [DefaultString("Credit Note Type does not exist.")]
        ErrorMessage_CreditNoteTypeNotExist,
        [DefaultString("Account No does not exist.")]
        ErrorMessage_AccountNoNotExist,
        [DefaultString("To Account Rate must be larger than zero.")]
        ErrorMessage_ToAccountRateMustLargerThan0,
        /// <summary>
        /// Names a repeat within the rows being imported, as opposed to the "already exist" texts
        /// further down that refer to records already stored.
        /// </summary>
        [DefaultString("Duplicate Document Number in Import List.")]
        ErrorMessage_DuplicateDocNoInImportList,
        /// <summary>
        /// The sentence tells the user that the Account No is required when the document date falls
        /// after the actual start date. The text itself holds no slot, so neither date can be shown
        /// through it.
        /// </summary>
        [DefaultString("Document Date is larger than Actual Start Date. Please enter the Account No, else you are not allow to enter the data.")]
        ErrorMessage_DocDateLargerThanActualStartDate,
        [DefaultString("Project No does not exist.")]
        ErrorMessage_ProjectNoNotExist,
        [DefaultString("Department No does not exist.")]
        ErrorMessage_DepartmentNoNotExist,
        [DefaultString("Bank Charge Project No does not exist.")]
        ErrorMessage_BankChargeProjectNoNotExist,
        [DefaultString("Bank Charge Department No does not exist.")]
        ErrorMessage_BankChargeDepartmentNoNotExist,
        [DefaultString("Bank Charge Tax Code does not exist.")]
        ErrorMessage_BankChargeTaxTypeNotExist,
        [DefaultString("Tax Code does not exist.")]
        ErrorMessage_TaxTypeNotExist,
        [DefaultString("Purchase Tax Code does not exist.")]
        ErrorMessage_PurchaseTaxTypeNotExist,
        [DefaultString("Knock Off Doc Type does not exist.")]
        ErrorMessage_KnockOffDocTypeNotExist,
        [DefaultString("Please Enter Knock Off Doc No.")]
        ErrorMessage_EnterKnockOffDocNo,
        [DefaultString("Knock Off Doc No does not exist.")]
        ErrorMessage_KnockOffDocNoNotExist,
        /// <summary>
        /// The text lists two accepted period layouts, month then year and year then month, each
        /// joined by a hyphen. The next member, ErrorMessage_PeriodColumnNameError, takes the
        /// offending heading as {0}.
        /// </summary>
        [DefaultString("Invalid format for period. Please use the following format mm-yyyy or yyyy-mm")]
        ErrorMessage_InvalidFormatForPeriod,
        [DefaultString("The {0} is not recognise as a proper column name for a period. Please check for proper format and proper values.")]
        ErrorMessage_PeriodColumnNameError,
        /// <summary>
        /// Takes two arguments: {0} is the field name and {1} the limit. With Remark and 40 it
        /// reads "Remark has exceeded its length limit of 40 characters."
        /// ErrorMessage_ExceededLengthLimit2 right after it has only {0} and names no limit, so a
        /// call that passes a limit as the second argument only shows it through this member.
        /// </summary>
        [DefaultString("{0} has exceeded its length limit of {1} characters.")]
        ErrorMessage_ExceededLengthLimit,
        [DefaultString("{0} is exceed it length limit.")]
        ErrorMessage_ExceededLengthLimit2,
        /// <summary>
        /// Has one slot, {0}, for the name of the required column found empty; the column name
        /// comes first in the sentence.
        /// </summary>
        [DefaultString("{0} the require column is empty.")]
        ErrorMessage_ColumnEmpty,
        /// <summary>
        /// Members whose names contain DisplayTerm show the words "Credit Term" to the user, while
        /// the ConfirmMessage_ texts further down print "DisplayTerm" literally. Go by the wording
        /// when matching a message the user reports to its member.
        /// </summary>
        [DefaultString("Credit Term does not exist.")]
        ErrorMessage_DisplayTermNotExist,
        [DefaultString("Purchase Agent does not exist.")]
        ErrorMessage_PurchaseAgentNotExist,
        [DefaultString("Debit Note Type does not exist.")]
        ErrorMessage_DebitNoteTypeNotExist,
        [DefaultString("To Home Rate must be larger than zero.")]
        ErrorMessage_ToHomeRateMustLargerThan0,
        [DefaultString("To Creditor Rate must be larger than zero.")]
        ErrorMessage_ToCreditorRateMustLargerThan0,
        [DefaultString("Payment Method does not exist.")]
        ErrorMessage_PaymentMethodNotExist ,
        [DefaultString("RCHQ Date does not exist.")]
        ErrorMessage_RCHQDateNotExist,
        [DefaultString("To Bank Rate must be larger than zero.")]
        ErrorMessage_ToBankRateMustLargerThan0,
        [DefaultString("Debtor Code cannot contain single quote (').")]
        ErrorMessage_DebtorCodeCannotContainQuote,
        [DefaultString("Debtor Code does not exist.")]
        ErrorMessage_DebtorCodeNotExist,
        [DefaultString("Sales Agent does not exist.")]
        ErrorMessage_SalesAgentNotExist,
        [DefaultString("To Debtor Rate must be larger than zero.")]
        ErrorMessage_ToDebtorRateMustLargerThan0,
        [DefaultString("Area Code does not exist.")]
        ErrorMessage_AreaCodeNotExist,
        /// <summary>
        /// Has a single slot after "Update Fail : " for whatever detail the caller supplies; with
        /// an empty argument the text ends at the colon and a space. Value 46.
        /// </summary>
        [DefaultString("Update Fail : {0}")]
        ErrorMessage_UpdateFail,
        [DefaultString("Doc Type does not exist.")]
        ErrorMessage_DocTypeNotExist,
        [DefaultString("Currency Code does not exist.")]
        ErrorMessage_CurrencyCodeNotExist,
        /// <summary>
        /// The four bank rate texts split into two asking for a new value and two stating the
        /// bound. The bound is "larger or equal to One", so by the text 1 is accepted and 0.5 is
        /// refused, unlike the rates above that only need to be above zero.
        /// </summary>
        [DefaultString("Please enter a new Bank Buy Rate.")]
        ErrorMessage_EnterBankBuyRate,
        [DefaultString("Please enter a new Bank Sell Rate.")]
        ErrorMessage_EnterBankSellRate,
        [DefaultString("Please enter again. Bank Buy Rate must be larger or equal to One.")]
        ErrorMessage_BankBuyRateMustLargerOrEqualToOne,
        [DefaultString("Please enter again. Bank Sell Rate must be larger or equal to One.")]
        ErrorMessage_BankSellRateMustLargerOrEqualToOne,
        /// <summary>
        /// A generic prompt with no slot and no field name. Because nothing identifies the value at
        /// fault, it reads best where the offending field is already in front of the user.
        /// </summary>
        [DefaultString("Please enter a correct value.")]
        ErrorMessage_EnterCorrectValue,
        /// <summary>
        /// States a layout rule for pasted or imported rows: the first column heading must be
        /// CreditorCode or CompanyName. The debtor version, ErrorMessage_DebtorCodeOrCompanyName,
        /// names DebtorCode instead.
        /// </summary>
        [DefaultString("The first column must be either CreditorCode or CompanyName.")]
        ErrorMessage_CreditorCodeOrCompanyName,
        /// <summary>
        /// Despite the ErrorMessage_ prefix, the wording is an informational count in parentheses.
        /// {0} is the number of rows, so 12 gives "(If apply, total 12 row(s) will be updated.)".
        /// </summary>
        [DefaultString("(If apply, total {0} row(s) will be updated.)")]
        ErrorMessage_TotalRowsUpdated,
        [DefaultString("There is no creditor(s) to apply!")]
        ErrorMessage_NoCreditorApply,
        [DefaultString("Please check at least one check box to update the column.")]
        ErrorMessage_CheckColumn,
        /// <summary>
        /// The credit limit, overdue limit and discount percent texts carry no slot.
        /// ErrorMessage_InvalidDiscountValue right after them takes the rejected value as {0}.
        /// </summary>
        [DefaultString("Invalid Credit Limit.")]
        ErrorMessage_InvalidCreditLimit,
        [DefaultString("Invalid Overdue Limit.")]
        ErrorMessage_InvalidOverdueLimit,
        [DefaultString("Invalid Discount Percent.")]
        ErrorMessage_InvalidDiscountPercent,
        [DefaultString("Invalid Discount value ({0})")]
        ErrorMessage_InvalidDiscountValue,
        [DefaultString("Please enter the Tax Account No.")]
        ErrorMessage_EnterTaxAccNo,
        [DefaultString("Please enter a new Tax Percentage.")]
        ErrorMessage_EnterNewTaxPercentage,
        /// <summary>
        /// Shares its exact wording with ErrorMessage_TaxPercentageRateMustPositiveValue further
        /// down. They are still two distinct values, so a switch or comparison on one does not
        /// match the other. The wording accepts zero, so 0 and 7.5 pass by the text and -1 does
        /// not.
        /// </summary>
        [DefaultString("Please enter again. Tax Percentage Rate must be a zero or positive value.")]
        ErrorMessage_PercentageRateMustPositiveValue,
        /// <summary>
        /// Two slots: {0} is printed after "CreditorCode - " and {1} after "CompanyName - ", so one
        /// row is named by both values. The Credit Term, Aging On and Statement Type texts that
        /// follow use the same two-argument order, and so do their Debtor_ copies further down.
        /// </summary>
        [DefaultString("CreditorCode - {0} and CompanyName - {1} is missing Currency Code column. Please enter a Currency Code.")]
        ErrorMessage_CurrencyCodeMissing,
        [DefaultString("CreditorCode - {0} and CompanyName - {1} is missing Credit Term column. Please enter a Credit Term.")]
        ErrorMessage_DisplayTermMissing,
        [DefaultString("CreditorCode - {0} and CompanyName - {1} is missing Aging On column. Please enter a Aging On.")]
        ErrorMessage_AgingOnMissing,
        [DefaultString("CreditorCode - {0} and CompanyName - {1} is missing Statement Type column. Please enter a Statement Type.")]
        ErrorMessage_StatementTypeMissing,
        /// <summary>
        /// From here the "Can't auto create" texts pair with Code_Create... labels and
        /// ConfirmMessage_...NotExist questions later in the enum. Each one names the kind of
        /// record that was not found and could not be added.
        /// </summary>
        [DefaultString("Creditor Code does not exist. Can't auto create Creditor Code.")]
        ErrorMessage_CannotCreateCreditorCode,
        [DefaultString("Company Name cannot empty.")]
        ErrorMessage_CompanyNameCannotEmpty,
        [DefaultString("Purchase Agent does not exist. Can't auto create Purchase Agent.")]
        ErrorMessage_CannotCreatePurchaseAgent,
        [DefaultString("Area Code does not exist. Can't auto create Area Code.")]
        ErrorMessage_CannotCreateAreaCode,
        [DefaultString("Creditor Type does not exist. Can't auto create Creditor Type.")]
        ErrorMessage_CannotCreateCreditorType,
        [DefaultString("Creditor Type does not exist.")]
        ErrorMessage_CreditorTypeNotExist,
        [DefaultString("Credit Term does not exist. Can't auto create Credit Term.")]
        ErrorMessage_CannotCreateDisplayTerm,
        /// <summary>
        /// The number 30 is fixed inside the wording and is not read from any setting, so a change
        /// to the real limit leaves this text stating the old one unless it is edited as well.
        /// </summary>
        [DefaultString("Credit Term length is larger than 30.")]
        ErrorMessage_DisplayTermLenthLargerThan30,
        /// <summary>
        /// Names the two values, Bank Buy Rate and Bank Sell Rate, that the wording says must be
        /// present before a currency can be added automatically.
        /// ErrorMessage_EnterTaxAccNoAndTaxPercentage plays the same part for tax codes.
        /// </summary>
        [DefaultString("Please Enter the Bank Buy Rate and Bank Sell Rate in order auto create Currency.")]
        ErrorMessage_EnterBankBuyAndBankSellRate,
        [DefaultString("Currency Code does not exist. Can't auto create Currency Code.")]
        ErrorMessage_CannotCreateCurrencyCode,
        [DefaultString("Price Category does not exist. Can't auto create Price Category.")]
        ErrorMessage_CannotCreatePriceCategory,
        [DefaultString("Price Category does not exist.")]
        ErrorMessage_PriceCategoryNotExist,
        [DefaultString("Please Enter the Tax Account No and Tax Percentage in order auto create Tax Code")]
        ErrorMessage_EnterTaxAccNoAndTaxPercentage,
        [DefaultString("Tax Code does not exist. Can't auto create Tax Code.")]
        ErrorMessage_CannotCreateTaxType,
        [DefaultString("Item Group does not exist. Can't auto create Item Group.")]
        ErrorMessage_CannotCreateItemGroup,
        [DefaultString("Location does not exist. Can't auto create Location.")]
        ErrorMessage_CannotCreateLocation,
        [DefaultString("Creditor Code cannot empty.")]
        ErrorMessage_CreditorCodeCannotEmpty,
        [DefaultString("Creditor Code already exist in other account.")]
        ErrorMessage_CreditorCodeExistInOtherAcc,
        [DefaultString("Account Group does not exist.")]
        ErrorMessage_AccountGroupNotExist,
        /// <summary>
        /// The slot sits right after the literal "UDF_", so the argument should be the field name
        /// without that prefix. Passing Colour gives "UDF_Colour is exceed it length limit.";
        /// passing UDF_Colour would print the prefix twice.
        /// </summary>
        [DefaultString("UDF_{0} is exceed it length limit.")]
        ErrorMessage_UDFExceedLengthLimit,
        /// <summary>
        /// Same slot placement as the length text above: {0} is appended to "UDF_", so only the
        /// bare field name belongs in the argument.
        /// </summary>
        [DefaultString("Required UDF field UDF_{0} is missing.")]
        ErrorMessage_RequiredUDFMissing,
        [DefaultString("The first column must be either DebtorCode or CompanyName.")]
        ErrorMessage_DebtorCodeOrCompanyName,
        [DefaultString("There is no debtor(s) to apply!")]
        ErrorMessage_NoDebtorApply,
        /// <summary>
        /// Same wording as ErrorMessage_PercentageRateMustPositiveValue above; the two are separate
        /// values and neither one stands in for the other.
        /// </summary>
        [DefaultString("Please enter again. Tax Percentage Rate must be a zero or positive value.")]
        ErrorMessage_TaxPercentageRateMustPositiveValue,
        /// <summary>
        /// Debtor copies of the creditor "missing column" texts. {0} is the debtor code and {1} the
        /// company name, in that order.
        /// </summary>
        [DefaultString("DebtorCode - {0} and CompanyName - {1} is missing Currency Code column. Please enter a Currency Code.")]
        ErrorMessage_Debtor_CurrencyCodeMissing,
        [DefaultString("DebtorCode - {0} and CompanyName - {1} is missing Credit Term column. Please enter a Credit Term.")]
        ErrorMessage_Debtor_DisplayTermMissing,
        [DefaultString("DebtorCode - {0} and CompanyName - {1} is missing Aging On column. Please enter a Aging On.")]
        ErrorMessage_Debtor_AgingOnMissing,
        [DefaultString("DebtorCode - {0} and CompanyName - {1} is missing Statement Type column. Please enter a Statement Type.")]
        ErrorMessage_Debtor_StatementTypeMissing,
        [DefaultString("DebtorControlAcc - {0} is an invalid Debtor Control Account. Please enter a valid Debtor Control Account.")]
        ErrorMessage_InvalidDebtorControlAcc,
        [DefaultString("Debtor Code does not exist. Can't auto create Debtor Code.")]
        ErrorMessage_CannotCreateDebtorCode,
        [DefaultString("Sales Agent does not exist. Can't auto create Sales Agent.")]
        ErrorMessage_CannotCreateSalesAgent,
        [DefaultString("Debtor Type does not exist. Can't auto create Debtor Type.")]
        ErrorMessage_CannotCreateDebtorType,
        [DefaultString("Debtor Type does not exist.")]
        ErrorMessage_DebtorTypeNotExist,
        [DefaultString("Debtor Code cannot empty.")]
        ErrorMessage_DebtorCodeCannotEmpty,
        [DefaultString("Debtor Code already exist in other account.")]
        ErrorMessage_DebtorCodeExistInOtherAcc,
        /// <summary>
        /// First of the log-style lines. The text begins with "Warning:" and ends with \r\n
        /// (carriage return and line feed), so messages appended one after another each start on a
        /// new line. Its four slots are {0}[{1}] for the document being processed, {2} for the
        /// target, and {3} for the KnockOffDocType value. Value 104.
        /// </summary>
        [DefaultString("Warning:Fail to knock off {0}[{1}] to '{2}', Invalid KnockOffDocType '{3}'.\r\n")]
        ErrorMessage_KnockOffFail_InvalidKnockOffDocType,
        /// <summary>
        /// Short lower-case fragment with no slot or line break, so it reads as the tail of a
        /// longer sentence rather than as a message on its own.
        /// </summary>
        [DefaultString("record not found.")]
        ErrorMessage_RecordNotFound,
        [DefaultString("Warning:Fail to knock off {0}[{1}] to '{2}', Invoice '{3}' not found.\r\n")]
        ErrorMessage_KnockOffFail_InvoiceNotFound,
        /// <summary>
        /// The general knock-off failure. Its {3} holds free-form detail, unlike the invoice,
        /// payment, CN and DN variants, whose {3} is the missing document number.
        /// </summary>
        [DefaultString("Warning:Fail to knock off {0}[{1}] to '{2}', {3}\r\n")]
        ErrorMessage_KnockOffFail,
        /// <summary>
        /// Reuses {0} and {1} in the closing clause. Composite formatting allows a repeated index,
        /// so four arguments, indices 0 to 3, fill the whole text. For example, a deposit D1
        /// assigned to a receipt R1 prints D1 in both places it appears.
        /// </summary>
        [DefaultString("Warning:Fail to assign {0}[{1}] to {2}[{3}], {0} '{1}' not found.\r\n")]
        ErrorMessage_AssignDepositFail_DepositNotFound,
        [DefaultString("Warning:Fail to assign {0}[{1}] to {2}[{3}], {0} have been cancelled.\r\n")]
        ErrorMessage_AssignDepositFail_CancelledDeposit,
        /// <summary>
        /// The reason in the text lists three fields the two documents must share: debtor or
        /// creditor code, currency code and payment method. All four slots go in the opening
        /// clause.
        /// </summary>
        [DefaultString("Warning:Fail to assign {0}[{1}] to {2}[{3}], Both document does not have same Debtor/Creditor Code, Currency Code or Payment Method.\r\n")]
        ErrorMessage_AssignDepositFail_BothDocNotSame,
        /// <summary>
        /// Has five slots: the first four name the two documents as in the texts above, and {4}
        /// carries free-form detail before the closing line break.
        /// </summary>
        [DefaultString("Warning:Fail to assign {0}[{1}] to {2}[{3}], {4}\r\n")]
        ErrorMessage_AssignDepositFail,
        /// <summary>
        /// Six slots, in order: document name, its number, knock-off amount, outstanding amount,
        /// invoice number, and the amount actually applied. With 150 against an outstanding 100, a
        /// caller passing 100 as {5} produces "... so we only knock-off 100." The next member has
        /// only the first five slots and no "only" clause.
        /// </summary>
        [DefaultString("Warning:{0}[{1}] KnockOff Amount = {2} > outstanding amount {3} in Invoice '{4}' so we only knock-off {5}.\r\n")]
        ErrorMessage_OnlyKnockOff_Invoice,
        [DefaultString("Warning:{0}[{1}] KnockOff Amount = {2} > outstanding amount {3} in Invoice '{4}'.\r\n")]
        ErrorMessage_KnockOff_Invoice,
        /// <summary>
        /// Unlike the invoice variant, there are no quotes around {2} here. The DN number in {3} is
        /// quoted.
        /// </summary>
        [DefaultString("Warning:Fail to knock off {0}[{1}] to {2} DN '{3}' not found.\r\n")]
        ErrorMessage_KnockOffFail_DNNotFound,
        [DefaultString("Warning:{0}[{1}] KnockOff Amount = {2} > outstanding amount {3} in DN '{4}' so we only knock-off {5}.\r\n")]
        ErrorMessage_OnlyKnockOff_DN,
        [DefaultString("Warning:{0}[{1}] KnockOff Amount = {2} > outstanding amount {3} in DN '{4}'.\r\n")]
        ErrorMessage_KnockOff_DN,
        /// <summary>
        /// Starts with "Error:" rather than "Warning:", and the \r\n sits before {4}, so the last
        /// argument begins on its own line and nothing follows it. Five arguments are needed, and
        /// the creditor code goes in {2}. Value 117.
        /// </summary>
        [DefaultString("Error:Fail to save {0}: [{1}]. Creditor Code[{2}], {3}\r\n{4}")]
        ErrorMessage_FailToSave_CreditorCode,
        /// <summary>
        /// Same shape as the creditor variant minus the code: four slots, with the line break
        /// placed before {3}.
        /// </summary>
        [DefaultString("Error:Fail to save {0}: [{1}]. {2}\r\n{3}")]
        ErrorMessage_FailToSave,
        /// <summary>
        /// Has two slots, {0}[{1}], and no target slot, because the text reports that the
        /// KnockOffDocNo was missing.
        /// </summary>
        [DefaultString("Warning:Fail to knock off {0}[{1}], KnockOffDocNo cannot be null.\r\n")]
        ErrorMessage_KnockOffFail_KnockOffDocNoCannotBeNull,
        [DefaultString("Warning:Fail to knock off {0}[{1}] to '{2}', payment '{3}' not found.\r\n")]
        ErrorMessage_KnockOffFail_PaymentNotFound,
        [DefaultString("Warning:Fail to knock off {0}[{1}] to '{2}', CN '{3}' not found.\r\n")]
        ErrorMessage_KnockOffFail_CNNotFound,
        /// <summary>
        /// The From Document link warnings from here on follow one pattern. "list" texts report a
        /// source document that was transferred, or that was not found or cancelled; "Detail" texts
        /// report an item missing from a source. {0} is the target document number in brackets, {1}
        /// is the source number (or the item in Detail texts), and {2} in Detail texts is the
        /// source number.
        /// </summary>
        [DefaultString("Warning:Fail to assign link of From Document list of XP[{0}], because Purchase Order: [{1}] had been transfered.\r\n")]
        ErrorMessage_FailToAssignLinkOfXP_POTransfered,
        [DefaultString("Warning:Fail to assign link of From Document list of XP[{0}], because cannot find Purchase Order: [{1}] or it had been cancelled.\r\n")]
        ErrorMessage_FailToAssignLinkOfXP_POCancelled,
        [DefaultString("Warning:Fail to assign link of From Document Detail of XP[{0}], because cannot find Item:[{1}] of Purchase Order:[{2}].\r\n")]
        ErrorMessage_FailToAssignLinkOfXP_PONotFound,
        [DefaultString("Warning:Fail to assign link of From Document list of CP[{0}], because Request Quotation: [{1}] had been transfered.\r\n")]
        ErrorMessage_FailToAssignLinkOfCP_RequestQuotationTransfered,
        [DefaultString("Warning:Fail to assign link of From Document list of CP[{0}], because cannot find Request Quotation: [{1}] or it had been cancelled.\r\n")]
        ErrorMessage_FailToAssignLinkOfCP_RequestQuotationCancelled,
        [DefaultString("Warning:Fail to assign link of From Document list of CP[{0}], because Purchase Order: [{1}] had been transfered.\r\n")]
        ErrorMessage_FailToAssignLinkOfCP_POTransfered,
        [DefaultString("Warning:Fail to assign link of From Document list of CP[{0}], because cannot find Purchase Order: [{1}] or it had been cancelled.\r\n")]
        ErrorMessage_FailToAssignLinkOfCP_POCancelled,
        [DefaultString("Warning:Fail to assign link of From Document list of CP[{0}], because Goods Received Note: [{1}] had been transfered.\r\n")]
        ErrorMessage_FailToAssignLinkOfCP_GoodsReceivedNoteTransfered,
        [DefaultString("Warning:Fail to assign link of From Document list of CP[{0}], because cannot find Goods Received Note: [{1}] or it had been cancelled.\r\n")]
        ErrorMessage_FailToAssignLinkOfCP_GoodsReceivedNoteCancelled,
        [DefaultString("Warning:Fail to assign link of From Document Detail of CP[{0}], because cannot find Item:[{1}] of Request Quotation:[{2}].\r\n")]
        ErrorMessage_FailToAssignLinkOfCP_RequestQuotationNotFound,
        [DefaultString("Warning:Fail to assign link of From Document Detail of CP[{0}], because cannot find Item:[{1}] of Purchase Order:[{2}].\r\n")]
        ErrorMessage_FailToAssignLinkOfCP_PONotFound,
        [DefaultString("Warning:Fail to assign link of From Document Detail of CP[{0}], because cannot find Item:[{1}] of Goods Received Note:[{2}].\r\n")]
        ErrorMessage_FailToAssignLinkOfCP_GoodsReceivedNoteNotFound,
        [DefaultString("Warning:Fail to assign link of From Document list of GR[{0}], because Request Quotation: [{1}] had been transfered.\r\n")]
        ErrorMessage_FailToAssignLinkOfGR_RequestQuotationTransfered,
        [DefaultString("Warning:Fail to assign link of From Document list of GR[{0}], because cannot find Request Quotation: [{1}] or it had been cancelled.\r\n")]
        ErrorMessage_FailToAssignLinkOfGR_RequestQuotationCancelled,
        [DefaultString("Warning:Fail to assign link of From Document list of GR[{0}], because Purchase Order: [{1}] had been transfered.\r\n")]
        ErrorMessage_FailToAssignLinkOfGR_POTransfered,
        [DefaultString("Warning:Fail to assign link of From Document list of GR[{0}], because cannot find Purchase Order: [{1}] or it had been cancelled.\r\n")]
        ErrorMessage_FailToAssignLinkOfGR_POCancelled,
        [DefaultString("Warning:Fail to assign link of From Document Detail of GR[{0}], because cannot find Item:[{1}] of Request Quotation:[{2}].\r\n")]
        ErrorMessage_FailToAssignLinkOfGR_RequestQuotationNotFound,
        [DefaultString("Warning:Fail to assign link of From Document Detail of GR[{0}], because cannot find Item:[{1}] of Purchase Order:[{2}].\r\n")]
        ErrorMessage_FailToAssignLinkOfGR_PONotFound,
        [DefaultString("Warning:Fail to assign link of From Document list of GT[{0}], because Good Received Note: [{1}] had been transfered.\r\n")]
        ErrorMessage_FailToAssignLinkOfGT_GoodsReceivedNoteTransfered,
        [DefaultString("Warning:Fail to assign link of From Document list of GT[{0}], because cannot find Good Received Note: [{1}] or it had been cancelled.\r\n")]
        ErrorMessage_FailToAssignLinkOfGT_GoodsReceivedNoteCancelled,
        [DefaultString("Warning:Fail to assign link of From Document Detail of GT[{0}], because cannot find Item:[{1}] of Good Received Note:[{2}].\r\n")]
        ErrorMessage_FailToAssignLinkOfGT_GoodsReceivedNoteNotFound,
        [DefaultString("Warning:Fail to assign link of From Document list of PI[{0}], because Request Quotation: [{1}] had been transfered.\r\n")]
        ErrorMessage_FailToAssignLinkOfPI_RequestQuotationTransfered,
        [DefaultString("Warning:Fail to assign link of From Document list of PI[{0}], because cannot find Request Quotation: [{1}] or it had been cancelled.\r\n")]
        ErrorMessage_FailToAssignLinkOfPI_RequestQuotationCancelled,
        [DefaultString("Warning:Fail to assign link of From Document list of PI[{0}], because Purchase Order: [{1}] had been transfered.\r\n")]
        ErrorMessage_FailToAssignLinkOfPI_POTransfered,
        [DefaultString("Warning:Fail to assign link of From Document list of PI[{0}], because cannot find Purchase Order: [{1}] or it had been cancelled.\r\n")]
        ErrorMessage_FailToAssignLinkOfPI_POCancelled,
        [DefaultString("Warning:Fail to assign link of From Document list of PI[{0}], because Goods Received Note: [{1}] had been transfered.\r\n")]
        ErrorMessage_FailToAssignLinkOfPI_GoodsReceivedNoteTransfered,
        [DefaultString("Warning:Fail to assign link of From Document list of PI[{0}], because cannot find Goods Received Note: [{1}] or it had been cancelled.\r\n")]
        ErrorMessage_FailToAssignLinkOfPI_GoodsReceivedNoteCancelled,
        [DefaultString("Warning:Fail to assign link of From Document Detail of PI[{0}], because cannot find Item:[{1}] of Request Quotation:[{2}].\r\n")]
        ErrorMessage_FailToAssignLinkOfPI_RequestQuotationNotFound,
        [DefaultString("Warning:Fail to assign link of From Document Detail of PI[{0}], because cannot find Item:[{1}] of Purchase Order:[{2}].\r\n")]
        ErrorMessage_FailToAssignLinkOfPI_PONotFound,
        [DefaultString("Warning:Fail to assign link of From Document Detail of PI[{0}], because cannot find Item:[{1}] of Goods Received Note:[{2}].\r\n")]
        ErrorMessage_FailToAssignLinkOfPI_GoodsReceivedNoteNotFound,
        [DefaultString("Warning:Fail to assign link of From Document list of PO[{0}], because Request Quotation: [{1}] had been transfered.\r\n")]
        ErrorMessage_FailToAssignLinkOfPO_RequestQuotationTransfered,
        [DefaultString("Warning:Fail to assign link of From Document list of PO[{0}], because cannot find Request Quotation: [{1}] or it had been cancelled.\r\n")]
        ErrorMessage_FailToAssignLinkOfPO_RequestQuotationCancelled,
        [DefaultString("Warning:Fail to assign link of From Document Detail of PO[{0}], because cannot find Item:[{1}] of Request Quotation:[{2}].\r\n")]
        ErrorMessage_FailToAssignLinkOfPO_RequestQuotationNotFound,
        /// <summary>
        /// Unlike the bracketed texts around it, {0} here stands bare, and there is no slot for the
        /// source document. Two arguments: the target and the item.
        /// </summary>
        [DefaultString("Warning:Fail to assign link of SO From Document Detail of {0}, because cannot find Item:[{1}].\r\n")]
        ErrorMessage_FailToAssignLinkOfSO_NotFound,
        [DefaultString("Warning:Fail to assign link of 'Asembly Order' From Document Detail of {0}, because cannot find Item:[{1}].\r\n")]
        ErrorMessage_FailToAssignLinkOfAsemblyOrder_NotFound,
        [DefaultString("Warning:Fail to assign link of From Document list of PR[{0}], because Purchase Invoice: [{1}] had been transfered.\r\n")]
        ErrorMessage_FailToAssignLinkOfPR_PITransfered,
        [DefaultString("Warning:Fail to assign link of From Document list of PR[{0}], because cannot find Purchase Invoice: [{1}] or it had been cancelled.\r\n")]
        ErrorMessage_FailToAssignLinkOfPR_PICancelled,
        [DefaultString("Warning:Fail to assign link of From Document Detail of PR[{0}], because cannot find Item:[{1}] of Purchase Invoice:[{2}].\r\n")]
        ErrorMessage_FailToAssignLinkOfPR_PINotFound,
        [DefaultString("Warning:Fail to assign link of From Document list of XS[{0}], because Sales Order: [{1}] had been transfered.\r\n")]
        ErrorMessage_FailToAssignLinkOfXS_SOTransfered,
        [DefaultString("Warning:Fail to assign link of From Document list of XS[{0}], because cannot find Sales Order: [{1}] or it had been cancelled.\r\n")]
        ErrorMessage_FailToAssignLinkOfXS_SOCancelled,
        [DefaultString("Warning:Fail to assign link of From Document Detail of XS[{0}], because cannot find Item:[{1}] of Sales Order:[{2}].\r\n")]
        ErrorMessage_FailToAssignLinkOfXS_SONotFound,
        [DefaultString("Warning:Fail to assign link of From Document list of CS[{0}], because Quotation: [{1}] had been transfered.\r\n")]
        ErrorMessage_FailToAssignLinkOfCS_QuotationTransfered,
        [DefaultString("Warning:Fail to assign link of From Document list of CS[{0}], because cannot find Quotation: [{1}] or it had been cancelled.\r\n")]
        ErrorMessage_FailToAssignLinkOfCS_QuotationCancelled,
        [DefaultString("Warning:Fail to assign link of From Document list of CS[{0}], because Sales Order: [{1}] had been transfered.\r\n")]
        ErrorMessage_FailToAssignLinkOfCS_SOTransfered,
        [DefaultString("Warning:Fail to assign link of From Document list of CS[{0}], because cannot find Sales Order: [{1}] or it had been cancelled.\r\n")]
        ErrorMessage_FailToAssignLinkOfCS_SOCancelled,
        [DefaultString("Warning:Fail to assign link of From Document list of CS[{0}], because Delivery Order: [{1}] had been transfered.\r\n")]
        ErrorMessage_FailToAssignLinkOfCS_DOTransfered,
        [DefaultString("Warning:Fail to assign link of From Document list of CS[{0}], because cannot find Delivery Order: [{1}] or it had been cancelled.\r\n")]
        ErrorMessage_FailToAssignLinkOfCS_DOCancelled,
        [DefaultString("Warning:Fail to assign link of From Document Detail of CS[{0}], because cannot find Item:[{1}] of Quotation:[{2}].\r\n")]
        ErrorMessage_FailToAssignLinkOfCS_QuotationNotFound,
        [DefaultString("Warning:Fail to assign link of From Document Detail of CS[{0}], because cannot find Item:[{1}] of Sales Order:[{2}].\r\n")]
        ErrorMessage_FailToAssignLinkOfCS_SONotFound,
        [DefaultString("Warning:Fail to assign link of From Document Detail of CS[{0}], because cannot find Item:[{1}] of Delivery Order:[{2}].\r\n")]
        ErrorMessage_FailToAssignLinkOfCS_DONotFound,
        [DefaultString("Warning:Fail to assign link of From Document list of CN[{0}], because Invoice: [{1}] had been transfered.\r\n")]
        ErrorMessage_FailToAssignLinkOfCN_InvoiceTransfered,
        [DefaultString("Warning:Fail to assign link of From Document list of CN[{0}], because cannot find Invoice: [{1}] or it had been cancelled.\r\n")]
        ErrorMessage_FailToAssignLinkOfCN_InvoiceCancelled,
        [DefaultString("Warning:Fail to assign link of From Document Detail of CN[{0}], because cannot find Item:[{1}] of Invoice:[{2}].\r\n")]
        ErrorMessage_FailToAssignLinkOfCN_InvoiceNotFound,
        [DefaultString("Warning:Fail to assign link of From Document list of DO[{0}], because Quotation: [{1}] had been transfered.\r\n")]
        ErrorMessage_FailToAssignLinkOfDO_QuotationTransfered,
        [DefaultString("Warning:Fail to assign link of From Document list of DO[{0}], because cannot find Quotation: [{1}] or it had been cancelled.\r\n")]
        ErrorMessage_FailToAssignLinkOfDO_QuotationCancelled,
        [DefaultString("Warning:Fail to assign link of From Document list of DO[{0}], because Sales Order: [{1}] had been transfered.\r\n")]
        ErrorMessage_FailToAssignLinkOfDO_SOTransfered,
        [DefaultString("Warning:Fail to assign link of From Document list of DO[{0}], because cannot find Sales Order: [{1}] or it had been cancelled.\r\n")]
        ErrorMessage_FailToAssignLinkOfDO_SOCancelled,
        [DefaultString("Warning:Fail to assign link of From Document Detail of DO[{0}], because cannot find Item:[{1}] of Quotation:[{2}].\r\n")]
        ErrorMessage_FailToAssignLinkOfDO_QuotationNotFound,
        /// <summary>
        /// Takes the same three arguments as the other Detail texts: target number, item and Sales
        /// Order number.
        /// </summary>
        [DefaultString("Warning:Fail to assign link of From Document Detail of DO[{0}, because cannot find Item:[{1}] of Sales Order:[{2}].\r\n")]
        ErrorMessage_FailToAssignLinkOfDO_SONotFound,
        [DefaultString("Warning:Fail to assign link of From Document list of DR[{0}], because Delivery Order: [{1}] had been transfered.\r\n")]
        ErrorMessage_FailToAssignLinkOfDR_DOTransfered,
        [DefaultString("Warning:Fail to assign link of From Document list of DR[{0}], because cannot find Delivery Order: [{1}] or it had been cancelled.\r\n")]
        ErrorMessage_FailToAssignLinkOfDR_DOCancelled,
        [DefaultString("Warning:Fail to assign link of From Document Detail of DR[{0}], because cannot find Item:[{1}] of Delivery Order:[{2}].\r\n")]
        ErrorMessage_FailToAssignLinkOfDR_DONotFound,
        [DefaultString("Warning:Fail to assign link of From Document list of IV[{0}], because Quotation: [{1}] had been transfered.\r\n")]
        ErrorMessage_FailToAssignLinkOfIV_QuotationTransfered,
        [DefaultString("Warning:Fail to assign link of From Document list of IV[{0}], because cannot find Quotation: [{1}] or it had been cancelled.\r\n")]
        ErrorMessage_FailToAssignLinkOfIV_QuotationCancelled,
        [DefaultString("Warning:Fail to assign link of From Document list of IV[{0}], because Sales Order: [{1}] had been transfered.\r\n")]
        ErrorMessage_FailToAssignLinkOfIV_SOTransfered,
        [DefaultString("Warning:Fail to assign link of From Document list of IV[{0}], because cannot find Sales Order: [{1}] or it had been cancelled.\r\n")]
        ErrorMessage_FailToAssignLinkOfIV_SOCancelled,
        [DefaultString("Warning:Fail to assign link of From Document list of IV[{0}], because Delivery Order: [{1}] had been transfered.\r\n")]
        ErrorMessage_FailToAssignLinkOfIV_DOTransfered,
        [DefaultString("Warning:Fail to assign link of From Document list of IV[{0}], because cannot find Delivery Order: [{1}] or it had been cancelled.\r\n")]
        ErrorMessage_FailToAssignLinkOfIV_DOCancelled,
        [DefaultString("Warning:Fail to assign link of From Document Detail of IV[{0}], because cannot find Item:[{1}] of Quotation:[{2}].\r\n")]
        ErrorMessage_FailToAssignLinkOfIV_QuotationNotFound,
        [DefaultString("Warning:Fail to assign link of From Document Detail of IV[{0}], because cannot find Item:[{1}] of Sales Order:[{2}].\r\n")]
        ErrorMessage_FailToAssignLinkOfIV_SONotFound,
        [DefaultString("Warning:Fail to assign link of From Document Detail of IV[{0}], because cannot find Item:[{1}] of Delivery Order:[{2}].\r\n")]
        ErrorMessage_FailToAssignLinkOfIV_DONotFound,
        [DefaultString("Warning:Fail to assign link of From Document list of SO[{0}], because Quotation: [{1}] had been transfered.\r\n")]
        ErrorMessage_FailToAssignLinkOfSO_QuotationTransfered,
        [DefaultString("Warning:Fail to assign link of From Document list of SO[{0}], because cannot find Quotation: [{1}] or it had been cancelled.\r\n")]
        ErrorMessage_FailToAssignLinkOfSO_QuotationCancelled,
        [DefaultString("Warning:Fail to assign link of From Document Detail of SO[{0}], because cannot find Item:[{1}] of Quotation:[{2}].\r\n")]
        ErrorMessage_FailToAssignLinkOfSO_QuotationNotFound,
        /// <summary>
        /// Two slots; the Stock Assembly Order number in {1} is printed without brackets. The
        /// Detail text that follows takes the target and the item only, and the ASMORDER text after
        /// it takes just {0}.
        /// </summary>
        [DefaultString("Warning:Fail to assign link of From Document of ASM[{0}], because cannot find Stock Assembly Order:{1}.\r\n")]
        ErrorMessage_FailToAssignLinkOfASM_StockAssemblyOrderNotFound,
        [DefaultString("Warning:Fail to assign link of From Document Detail of ASM[{0}], because cannot find Item:[{1}] of Stock Assembly Order.\r\n")]
        ErrorMessage_FailToAssignLinkOfASMDetail_StockAssemblyOrderNotFound,
        [DefaultString("Warning:Fail to assign link of From Document Detail of ASMORDER[{0}], because cannot find the Sales Order.\r\n")]
        ErrorMessage_FailToAssignLinkOfASMORDER_SONotFound,
        /// <summary>
        /// Repeats {1} in its second sentence, so three arguments fill it: the consignment number,
        /// the source document and its Guid. The two \r\n sequences put the suggestion on its own
        /// line and end the text with a line break.
        /// </summary>
        [DefaultString("Error:Fail to save Consignment[{0}], because fail to find the From document [{1}] with Guid[{2}].\r\nYou are suggest to import document[{1}] to auto create this consignment.\r\n")]
        ErrorMessage_FailToSaveOfCGN_SourceNotFound,
        /// <summary>
        /// The two access-right texts mirror each other: this one is for a user id that belongs to
        /// a group, and the next for a group id tied to a user. Each takes only the id as {0}.
        /// </summary>
        [DefaultString("Fail to update Access Right(s) of [{0}], because this user id already belong to user group.\r\n")]
        ErrorMessage_FailToUpdate_BelongToUserGroup,
        [DefaultString("Fail to update Access Right of [{0}], because this user group id already belong to user.\r\n")]
        ErrorMessage_FailToUpdate_BelongToUser,
        /// <summary>
        /// Single slot for the debtor. The following contact-info text takes the contact as {0},
        /// the debtor as {1}, a reason as {2} and, after a line break, {3}.
        /// </summary>
        [DefaultString("Error:Fail to save contact info of Debtor [{0}]. Name of Contact cannot be null.\r\n")]
        ErrorMessage_FailToSaveContactInfo_NameCannotBeNull,
        [DefaultString("Error:Fail to save contact info [{0}] of Debtor [{1}]. {2}\r\n{3}")]
        ErrorMessage_FailToSaveContactInfo_Debtor,
        /// <summary>
        /// Five slots: item code, serial number, location, reason and, on its own line after \r\n,
        /// one more value. It has no trailing line break, like the other texts that end with a
        /// value slot.
        /// </summary>
        [DefaultString("Error:Fail to save serial no detail of itemCode [{0}], serial number [{1}], location [{2}]. {3}\r\n{4}")]
        ErrorMessage_FailToSaveSerialNoDetail,
        [DefaultString("Error:Fail to save branch info of Debtor [{0}]. BranchCode of Branch cannot be null.\r\n")]
        ErrorMessage_FailToSaveBranchInfo_BranchCodeCannotBeNull,
        [DefaultString("Error:Fail to save branch info [{0}] of Debtor [{1}]. {2}\r\n")]
        ErrorMessage_FailToSaveBranchInfo_Debtor,
        [DefaultString("Error:Fail to save ItemBOM of {0}: [{1}]. {2}\r\n{3}")]
        ErrorMessage_FailToSaveItemBOM,
        [DefaultString("Error:Fail to save ItemPrice of {0}: [{1}]. {2}\r\n{3}")]
        ErrorMessage_FailToSaveItemPrice,
        [DefaultString("Error:Fail to save ItemOpening of {0}: [{1}]. {2}\r\n{3}")]
        ErrorMessage_FailToSaveItemOpening,
        /// <summary>
        /// Takes only the UserID; it is worded like ErrorMessage_FailToUpdate_BelongToUserGroup but
        /// is a separate value.
        /// </summary>
        [DefaultString("Fail to update UserID:[{0}], it already exist and belong to User Group.\r\n")]
        ErrorMessage_FailToUpdateUserID_BelongToUserGroup,
        [DefaultString("Error:Fail to save Item Rate [{0}] of Commission ID [{1}]. {2}\r\n{3}")]
        ErrorMessage_FailToSaveItemRate,
        [DefaultString("Error:Fail to save Item Type Rate [{0}] of Commission ID [{1}]. {2}\r\n{3}")]
        ErrorMessage_FailToSaveItemTypeRate,
        [DefaultString("Error:Fail to save Item Group Rate [{0}] of Commission ID [{1}]. {2}\r\n{3}")]
        ErrorMessage_FailToSaveItemGroupRate,
        /// <summary>
        /// Short text with {0} for whatever could not be opened. The three XML texts after it carry
        /// no slot and do not say which file was checked.
        /// </summary>
        [DefaultString("Fail to open {0}.")]
        ErrorMessage_FailToOpen,
        [DefaultString("Invalid XML Format.")]
        ErrorMessage_InvalidXMLFormat,
        [DefaultString("Invalid Product Name.")]
        ErrorMessage_InvalidXMLProduct,
        [DefaultString("Invalid Product Version.")]
        ErrorMessage_InvalidXMLProductVersion,
        /// <summary>
        /// {0} sits between two "====" banners, and the trailing \r\n\r\n leaves a blank line after
        /// the heading. Value 218.
        /// </summary>
        [DefaultString("==== Start Import {0} ====\r\n\r\n")]
        ErrorMessage_StartImport,
        /// <summary>
        /// Puts both counts on one line: {0} warnings and {1} errors, with no closing banner. The
        /// next two texts each take one count and end with "==== End of Process ====", and
        /// ErrorMessage_EndOfProcess carries the banner with no count. With 3 warnings and 0 errors
        /// this text gives " Warning(s):3, Error(s):0" after a line break.
        /// </summary>
        [DefaultString("\r\n Warning(s):{0}, Error(s):{1}")]
        ErrorMessage_WarningAndError,
        [DefaultString("\r\n Warning(s):{0}\r\n\r\n\r\n==== End of Process ====\r\n\r\n")]
        ErrorMessage_WarningAndEndOfProcess,
        [DefaultString("\r\n Error(s):{0}\r\n\r\n\r\n==== End of Process ====\r\n\r\n")]
        ErrorMessage_ErrorAndEndOfProcess,
        [DefaultString("\r\n\r\n\r\n==== End of Process ====")]
        ErrorMessage_EndOfProcess,
        /// <summary>
        /// Three slots and no trailing line break, unlike most "Error:" texts here.
        /// </summary>
        [DefaultString("Error:Could not find {0}: [{1}] of [{2}]")]
        ErrorMessage_CannotFind,
        /// <summary>
        /// Two slots, with the line break at the end.
        /// </summary>
        [DefaultString("Error:Fail to save {0}, {1}\r\n")]
        ErrorMessage_ErrorAndFailToSave,
        [DefaultString("Fail to update {0} {1}:[{2}], {3}\r\n")]
        ErrorMessage_FailToUpdate,
        /// <summary>
        /// {0} is a verb slot. The arguments update, Debtor and A1 give "Fail to update
        /// Debtor:[A1], because cannot find the record." followed by a line break.
        /// </summary>
        [DefaultString("Fail to {0} {1}:[{2}], because cannot find the record.\r\n")]
        ErrorMessage_CannotFindDoc,
        /// <summary>
        /// The two "Cannot add" texts share their first three slots: the kind of record, its key
        /// and the destination. The second adds a free-form reason as {3}.
        /// </summary>
        [DefaultString("Cannot add new record {0}:[{1}] to {2}, it already exist.\r\n")]
        ErrorMessage_CannotAdd_Exist,
        [DefaultString("Cannot add new record {0}:[{1}] to {2}, {3}\r\n")]
        ErrorMessage_CannotAdd,
        [DefaultString("Fail to update the record {0}:[{1}] to {2}, record does not exist.\r\n")]
        ErrorMessage_FailToUpdate_NotExist,
        /// <summary>
        /// The user and user-group option texts are separate values and carry no slot.
        /// </summary>
        [DefaultString("You must select one of the 'User Access Right Import Option'.")]
        ErrorMessage_SelectUserAccessRightImportOption,
        [DefaultString("You must select one of the 'User Group Access Right Import Option'.")]
        ErrorMessage_SelectUserGroupAccessRightImportOption,
        [DefaultString("Fail to Export, Error: \r\n")]
        ErrorMessage_FailToExport,
        /// <summary>
        /// Uses a bare \n, a line feed without carriage return, unlike the \r\n in the log texts;
        /// the second sentence therefore starts on a new line only where a lone line feed is shown
        /// as one.
        /// </summary>
        [DefaultString("Invalid file type.\nThe system only import xml format.")]
        ErrorMessage_InvalidFileType,
        [DefaultString("Please enter a new Duty Rate.")]
        ErrorMessage_EnterDutyRate,
        [DefaultString("Please enter a new UOM Rate.")]
        ErrorMessage_EnterUOMRate,
        /// <summary>
        /// The bound is one or more, so by the wording a UOM rate of 1 passes and 0 does not.
        /// ErrorMessage_RateMustLargerThanZero further down states a looser bound.
        /// </summary>
        [DefaultString("Please enter again. UOM must be larger or equal to 1.")]
        ErrorMessage_UOMMustLargerOrEqual1,
        [DefaultString("Please enter a new UOM.")]
        ErrorMessage_EnterUOM,
        /// <summary>
        /// Fixes the column layout for item rows: ItemCode must be the first column and UOM the
        /// second.
        /// </summary>
        [DefaultString("Not valid ItemCode for import found. ItemCode and UOM must be at first and second column.")]
        ErrorMessage_InvalidItemCode,
        [DefaultString("These record had been modified, and it is not possible to continue save the record successfully. Please REOPEN this windows and import again.")]
        ErrorMessage_RecordWasModified_ReopenWindows,
        [DefaultString("Please specify rate larger than one.")]
        ErrorMessage_SpecifyRateLargerThanOne,
        [DefaultString("Please select at least one item.")]
        ErrorMessage_SelectOneItem,
        [DefaultString("Please correct all the error.")]
        ErrorMessage_CorrectAllError,
        [DefaultString("Error:Fail to find the package code:[{0}] of document no:{1}.\r\n")]
        ErrorMessage_FailFindPackage,
        /// <summary>
        /// The item "missing column" texts take {0} as the item code and {1} as the UOM; only the
        /// UOM text further down, ErrorMessage_ItemCodeMissingUOM, takes the item code alone.
        /// </summary>
        [DefaultString("ItemCode - {0} and UOM - {1} is missing StockControl column. Please desire either want use stock control or not.")]
        ErrorMessage_ItemCodeAndUOMMissingStockControl,
        [DefaultString("ItemCode - {0} and UOM - {1} is missing HasSerialNo column. Please desire either want to Has Serial No or not.")]
        ErrorMessage_ItemCodeAndUOMMissingHasSerialNo,
        [DefaultString("ItemCode - {0} and UOM - {1} is missing HasBatchNo column. Please desire want to Has Batch No or not.")]
        ErrorMessage_ItemCodeAndUOMMissingHasBatchNo,
        [DefaultString("ItemCode - {0} and UOM - {1} is missing IsCalcBonusPoint column. Please desire want to Calculate Bonus Point or not.")]
        ErrorMessage_ItemCodeAndUOMMissingIsCalcBonusPoint,
        [DefaultString("ItemCode - {0} and UOM - {1} is missing Duty Rate column. Please enter a Duty Rate.")]
        ErrorMessage_ItemCodeAndUOMMissingDutyRate,
        [DefaultString("ItemCode - {0} and UOM - {1} is missing Costing Method column. Please enter a Costing Method.")]
        ErrorMessage_ItemCodeAndUOMMissingCostingMethod,
        /// <summary>
        /// Informational despite the ErrorMessage_ prefix. The text reports that the rate was set
        /// to one for a new item, and ErrorMessage_AutoChangeRateToOldRate reports that an existing
        /// rate was kept.
        /// </summary>
        [DefaultString("Auto change rate to one since new Item must rate equal one.")]
        ErrorMessage_AutoChangeRateToOne,
        [DefaultString("This Item Group is not exist.")]
        ErrorMessage_ItemGroupNotExist,
        [DefaultString("This Item Type is not exist.")]
        ErrorMessage_ItemTypeNotExist,
        [DefaultString("Already have Rate equal 1 for this Item.")]
        ErrorMessage_RateEqualOne,
        [DefaultString("This Item Type is not exist. Can't auto create Item Type.")]
        ErrorMessage_CannotCreateItemType,
        /// <summary>
        /// Ties duplicate item codes to the Multi-UOM module in its wording; the two texts after it
        /// report a duplicate new item or a duplicate new UOM for one code.
        /// </summary>
        [DefaultString("Duplicate Item Code found. Please enable Multi-UOM module if you want to have multiple UOM.")]
        ErrorMessage_DuplicateItemCodeFound,
        [DefaultString("Duplicate new item for this ItemCode.")]
        ErrorMessage_DuplicateItemForItemCode,
        [DefaultString("Duplicate new UOM for this ItemCode.")]
        ErrorMessage_DuplicateUOMForItemCode,
        [DefaultString("Auto change rate to old rate since this UOM already have transaction.")]
        ErrorMessage_AutoChangeRateToOldRate,
        [DefaultString("ItemCode must at least have 1 character.")]
        ErrorMessage_ItemCodeMustAtLeast1Char,
        [DefaultString("UOM must at least have 1 character.")]
        ErrorMessage_UOMMustAtLeast1Char,
        [DefaultString("Rate must be larger than 0.")]
        ErrorMessage_RateMustLargerThanZero,
        /// <summary>
        /// UDF_UOM_ and UDF_DETAIL_ texts follow the UDF_ rule above: {0} is appended straight
        /// after the literal prefix, so the argument is the bare field name.
        /// </summary>
        [DefaultString("UDF_UOM_{0} is exceed its length limit.")]
        ErrorMessage_UDF_UOM_ExceedLengthLimit,
        [DefaultString("Required UDF field UDF_UOM_{0} is missing.")]
        ErrorMessage_RequiredUDF_UOM_Missing,
        [DefaultString("UDF_DETAIL_{0} is exceed its length limit.")]
        ErrorMessage_UDF_DETAIL_ExceedLengthLimit,
        [DefaultString("Required UDF field UDF_DETAIL_{0} is missing.")]
        ErrorMessage_RequiredUDF_DETAIL_Missing,
        [DefaultString("This item(s) doesn't have UOM rate one.")]
        ErrorMessage_NoUOMRate,
        [DefaultString("This UOM have rate same with other(s) UOM.")]
        ErrorMessage_UOMSameRateWithOtherUOM,
        [DefaultString("ItemCode - {0} is missing UOM column. Please enter an UOM.")]
        ErrorMessage_ItemCodeMissingUOM,
        [DefaultString("ItemCode - {0} and UOM - {1} is missing Rate column. Please enter a rate.")]
        ErrorMessage_ItemCodeAndUOMMissingRate,
        /// <summary>
        /// {0} names the kind of record that received a rate-one UOM; the next text takes {0} as
        /// what was switched to this UOM.
        /// </summary>
        [DefaultString("Auto add rate one UOM to this {0}.")]
        ErrorMessage_AutoAddRate,
        [DefaultString("Auto change {0} to this UOM.")]
        ErrorMessage_AutoChange,
        [DefaultString("BaseUOM {0} is not rate 1, please change it.")]
        ErrorMessage_BaseUOMIsNotRateOne,
        [DefaultString("{0} is not found, please change it.")]
        ErrorMessage_NotFound,
        [DefaultString("Not valid Item Code for import found.")]
        ErrorMessage_InvalidItemCodeForImport,
        [DefaultString("Item Code does not exist.")]
        ErrorMessage_ItemCodeNotExist,
        /// <summary>
        /// Two slots: the rejected value in quotes, then the column name. For example, maybe and
        /// StockControl give "Invalid boolean value 'maybe' for column StockControl."
        /// </summary>
        [DefaultString("Invalid boolean value '{0}' for column {1}.")]
        ErrorMessage_InvalidBooleanValue,
        [DefaultString("UOM does not exist.")]
        ErrorMessage_UOMNotExist,
        [DefaultString("Location does not exist.")]
        ErrorMessage_LocationNotExist,
        [DefaultString("Race not exist.")]
        ErrorMessage_RaceNotExist,
        [DefaultString("Member No cannot empty.")]
        ErrorMessage_MemberNoCannotEmpty,
        [DefaultString("Member Type not exist.")]
        ErrorMessage_MemberTypeNotExist,
        [DefaultString("Debtor not exist.")]
        ErrorMessage_DebtorNotExist,
        [DefaultString("Area not exist.")]
        ErrorMessage_AreaNotExist,
        [DefaultString("The Default Location set in Options does not exist. Please reset it to an existing value")]
        ErrorMessage_DefaultLocationNotExist,
        [DefaultString("Document Type does not exist.")]
        ErrorMessage_DocumentTypeNotExist,
        [DefaultString("Branch Code does not exist.")]
        ErrorMessage_BranchCodeNotExist,
        [DefaultString("Batch No does not exist.")]
        ErrorMessage_BatchNoNotExist,
        [DefaultString("Agent does not exist.")]
        ErrorMessage_AgentNotExist,
        [DefaultString("Doc Type must at least have 1 character.")]
        ErrorMessage_DocTypeMustAtLeastHave1Char,
        [DefaultString("Not valid Item Code and UOM for import found.")]
        ErrorMessage_InvalidItemCodeAndUOM,
        /// <summary>
        /// The quantity and price texts down to Fixed Price all say "greater than or equal to 0",
        /// so by the wording 0 passes and -1 does not.
        /// </summary>
        [DefaultString("Qty 1 must be greater than or equal to 0.")]
        ErrorMessage_Qty1MustGreaterOrEqualToZero,
        [DefaultString("Qty 2 must be greater than or equal to 0.")]
        ErrorMessage_Qty2MustGreaterOrEqualToZero,
        [DefaultString("Qty 3 must be greater than or equal to 0.")]
        ErrorMessage_Qty3MustGreaterOrEqualToZero,
        [DefaultString("Qty 4 must be greater than or equal to 0.")]
        ErrorMessage_Qty4MustGreaterOrEqualToZero,
        [DefaultString("Price 1 must be greater than or equal to 0.")]
        ErrorMessage_Price1MustGreaterOrEqualToZero,
        [DefaultString("Price 2 must be greater than or equal to 0.")]
        ErrorMessage_Price2MustGreaterOrEqualToZero,
        [DefaultString("Price 3 must be greater than or equal to 0.")]
        ErrorMessage_Price3MustGreaterOrEqualToZero,
        [DefaultString("Price 4 must be greater than or equal to 0.")]
        ErrorMessage_Price4MustGreaterOrEqualToZero,
        [DefaultString("Fixed Price must be greater than or equal to 0.")]
        ErrorMessage_FixedPriceMustGreaterOrEqualToZero,
        /// <summary>
        /// The wording makes Price Category and Acc No mutually exclusive on one record: either one
        /// may be given, but not both.
        /// </summary>
        [DefaultString("Cannot have Price Category and Acc No both together, because it only can have either Acc No or Price Category.")]
        ErrorMessage_CannotHavePriceCategoryAndAccNoTogether,
        [DefaultString("This record already exist.")]
        ErrorMessage_RecordExist,
        [DefaultString("From Debtor Code does not exist.")]
        ErrorMessage_FromDebtorCodeNotExist,
        [DefaultString("To Debtor Code does not exist.")]
        ErrorMessage_ToDebtorCodeNotExist,
        [DefaultString("From Item Code does not exist.")]
        ErrorMessage_FromItemCodeNotExist,
        [DefaultString("To Item Code does not exist.")]
        ErrorMessage_ToItemCodeNotExist,
        /// <summary>
        /// "Priority range incorrect." carries no slot and names neither bound.
        /// </summary>
        [DefaultString("Priority range incorrect.")]
        ErrorMessage_IncorrectPriorityRange,
        [DefaultString("Duplicate Record.")]
        ErrorMessage_DuplicateRecord,
        /// <summary>
        /// The folder and provider texts in this stretch concern an external data source. {0},
        /// where present, is a folder path, or, in the provider text, the word placed before "CD".
        /// </summary>
        [DefaultString("Please specify a UBS Accounting 9.1 Data Folder.")]
        ErrorMessage_SpecifyUBSAccounting,
        [DefaultString("Please provide a Debtor Control Account No.")]
        ErrorMessage_ProvideDebtorControlAccNo,
        [DefaultString("Please provide a Creditor Control Account No.")]
        ErrorMessage_ProvideCreditorControlAccNo,
        [DefaultString("You should install Visual Fox Pro OleDB Provider version 8.x first.\n(Note: The filename is vfpoledb.exe, it may be located in your CD.)")]
        ErrorMessage_InstallVisualFoxPro,
        [DefaultString("Please specify a UBS Stock 9.1 Data Folder.")]
        ErrorMessage_SpecifyUBSStock,
        [DefaultString("Please specify at least one Import option.")]
        ErrorMessage_SpecifyOneImportOption,
        /// <summary>
        /// The wording says the import is aborted when the external customer or supplier table has
        /// repeated account codes.
        /// </summary>
        [DefaultString("UBS Customer Table has duplicated Account Code, import aborted.")]
        ErrorMessage_ImportAborted_DuplicatedAtCustomerTable,
        [DefaultString("UBS Supplier Table has duplicated Account Code, import aborted.")]
        ErrorMessage_ImportAborted_DuplicatedAtSupplierTable,
        [DefaultString("This folder {0} does not contain UBS Accounting 9.1 Data.")]
        ErrorMessage_UBSAccountingDataNotFound,
        /// <summary>
        /// The doubled backslash in the C# literal is an escape, so the shown text has a single
        /// backslash before the file name.
        /// </summary>
        [DefaultString("You should install Microsoft OLE DB Provider for Visual FoxPro 9.0. You can find this file in {0} CD SupportFiles\\vfpoledb.exe.")]
        ErrorMessage_InstallOLEDBProviderForVisualFoxPro9,
        /// <summary>
        /// Despite the ErrorMessage_ prefix, the text reports a successful save.
        /// </summary>
        [DefaultString("The file was saved successfully.")]
        ErrorMessage_SuccessfullSaveXML,
        [DefaultString("Cannot find Debtor Control Account.")]
        ErrorMessage_CannotFindDebtorControlAcc,
        [DefaultString("Cannot find Creditor Control Account.")]
        ErrorMessage_CannotFindCreditorControlAcc,
        [DefaultString("This folder {0} does not contain UBS Stock 9.1 Data.")]
        ErrorMessage_UBSStockDataNotFound,
        /// <summary>
        /// Uses \n to put the explanation in parentheses on a second line. The wording treats a
        /// From date later than the To date as invalid.
        /// </summary>
        [DefaultString("Invalid Date Range. \n(From Date is Larger than To Date)")]
        ErrorMessage_InvalidDateRange,
        [DefaultString("Please provide a server name to export to.")]
        ErrorMessage_ProvideServerNameExportTo,
        [DefaultString("Please provide a database name to export to.")]
        ErrorMessage_ProvideDatabaseNameExportTo,
        [DefaultString("Please Provide Correct Datatable Structure.")]
        ErrorMessage_ProvideCorrectDatabaseStructure,
        [DefaultString("Account No cannot be empty")]
        ErrorMessage_AccountNoCannotBeEmpty,
        [DefaultString("Period No cannot be empty")]
        ErrorMessage_PeriodNoCannotBeEmpty,
        /// <summary>
        /// The budget name texts cover a name already in use and an empty name.
        /// ConfirmMessage_BudgetNameAvailable further down reports the opposite outcome.
        /// </summary>
        [DefaultString("Budget name is being used. Please enter another name.")]
        ErrorMessage_BudgetNameNotAvailable,
        [DefaultString("Budget name is empty. Please enter a budget name.")]
        ErrorMessage_EmptyBudgetName,
        [DefaultString("The Rule No provided (Rule No {0}) can not be found in the database.")]
        ErrorMessage_RuleNoProvidedCantBeFound,
        /// <summary>
        /// First member with the ConfirmMessage_ prefix; value 331. It states a result, while every
        /// other ConfirmMessage_ text contains a question.
        /// </summary>
        [DefaultString("Budget name available. Using the input as Budget name.")]
        ConfirmMessage_BudgetNameAvailable,
        /// <summary>
        /// Two slots: the creditor code, then the company name. The creditor texts that follow add
        /// a first slot for the missing value, giving three arguments: the value, the creditor code
        /// and the company name.
        /// </summary>
        [DefaultString("CreditorCode - {0} for CompanyName - {1} does not exist. Do you want system create for you?")]
        ConfirmMessage_CreditorCodeForCompanyNameNotExist,
        [DefaultString("PurchaseAgent - {0} for CreditorCode - {1} and CompanyName - {2} does not exist. Do you want system create for you?")]
        ConfirmMessage_PurchaseAgentForCreditorAndCompanyNameNotExist,
        [DefaultString("AreaCode - {0} for CreditorCode - {1} and CompanyName - {2} does not exist. Do you want system create for you?")]
        ConfirmMessage_AreaCodeForCreditorAndCompanyNameNotExist,
        [DefaultString("CreditorType - {0} for CreditorCode - {1} and CompanyName - {2} does not exist. Do you want system create for you?")]
        ConfirmMessage_CreditorTypeForCompanyNameNotExist,
        [DefaultString("DisplayTerm - {0} for CreditorCode - {1} and CompanyName - {2} does not exist. Do you want system create for you?")]
        ConfirmMessage_DisplayTermForCreditorAndCompanyNameNotExist,
        [DefaultString("CurrencyCode - {0} for CreditorCode - {1} and CompanyName - {2} does not exist. Do you want system create for you?")]
        ConfirmMessage_CurrencyCodeForCreditorAndCompanyNameNotExist,
        [DefaultString("PriceCategory - {0} for CreditorCode - {1} and CompanyName - {2} does not exist. Do you want system create for you?")]
        ConfirmMessage_PriceCategoryForCreditorAndCompanyNameNotExist,
        [DefaultString("TaxType - {0} for CreditorCode - {1} and CompanyName - {2} does not exist. Do you want system create for you?")]
        ConfirmMessage_TaxTypeForCreditorAndCompanyNameNotExist,
        /// <summary>
        /// Debtor copies of the creditor questions. The first takes debtor code and company name;
        /// the rest take the missing value, debtor code and company name.
        /// </summary>
        [DefaultString("DebtorCode - {0} for CompanyName - {1} does not exist. Do you want system create for you?")]
        ConfirmMessage_DebtorCodeForCompanyNameNotExist,
        [DefaultString("SalesAgent - {0} for DebtorCode - {1} and CompanyName - {2} does not exist. Do you want system create for you?")]
        ConfirmMessage_SalesAgentForDebtorCodeAndCompanyNameNotExist,
        [DefaultString("AreaCode - {0} for DebtorCode - {1} and CompanyName - {2} does not exist. Do you want system create for you?")]
        ConfirmMessage_AreaCodeForDebtorCodeAndCompanyNameNotExist,
        [DefaultString("DebtorType - {0} for DebtorCode - {1} and CompanyName - {2} does not exist. Do you want system create for you?")]
        ConfirmMessage_DebtorTypeForDebtorCodeAndCompanyNameNotExist,
        [DefaultString("DisplayTerm - {0} for DebtorCode - {1} and CompanyName - {2} does not exist. Do you want system create for you?")]
        ConfirmMessage_DisplayTermForDebtorCodeAndCompanyNameNotExist,
        [DefaultString("CurrencyCode - {0} for DebtorCode - {1} and CompanyName - {2} does not exist. Do you want system create for you?")]
        ConfirmMessage_CurrencyCodeForDebtorCodeAndCompanyNameNotExist,
        [DefaultString("PriceCategory - {0} for DebtorCode - {1} and CompanyName - {2} does not exist. Do you want system create for you?")]
        ConfirmMessage_PriceCategoryForDebtorCodeAndCompanyNameNotExist,
        [DefaultString("TaxType - {0} for DebtorCode - {1} and CompanyName - {2} does not exist. Do you want system create for you?")]
        ConfirmMessage_TaxTypeForDebtorCodeAndCompanyNameNotExist,
        [DefaultString("Import Data is proceeding, are you sure you want to exit now?")]
        ConfirmMessage_ImportDataIsProceeding,
        /// <summary>
        /// Line breaks are bare \n. The parenthesised note forms the third line, after the
        /// question.
        /// </summary>
        [DefaultString("The 'Actual Data Start Date' is not same. \nDo you still want to continue import data?\n(If you continue import, you might encounter some unexpected errors.)")]
        ConfirmMessage_ActualStartDateNotSame,
        [DefaultString("The Footer Setting is not same. \nDo you still want to continue import data?\n(If you continue import, you might encounter some unmatched net total.)\nYou may refer to imported Footer in 'Document Master'.")]
        ConfirmMessage_FooterSettingNotSame,
        /// <summary>
        /// Sits among the ConfirmMessage_ texts but asks nothing and has no slot. It shares its
        /// first sentence with ConfirmMessage_OpenImportLogFile, which adds the question and the
        /// log path. Value 351.
        /// </summary>
        [DefaultString("Data Import is completed.\n")]
        ShowInfoMessage_OpenImportLogFileCompleted,
        /// <summary>
        /// {0} appears in parentheses on the third line after two \n breaks; the
        /// change-document-number variant below has the same layout.
        /// </summary>
        [DefaultString("Data Import is completed.\nDo you wish to open the Import Log file now?\n({0})")]
        ConfirmMessage_OpenImportLogFile,
        [DefaultString("Data Import is completed.\nDo you wish to open the Change Document Number Log file now?\n({0})")]
        ConfirmMessage_OpenChangeDocNoLogFile,
        [DefaultString("Are you sure you want set all Standard Selling Price to Zero if not price specify at Excel?")]
        ConfirmMessage_SetStandardSellingPriceToZero,
        [DefaultString("Some Item(s) in grid are haven't save. Do you still want to keep the item(s)?")]
        ConfirmMessage_SomeItemInGridNotSame,
        /// <summary>
        /// {0} names the destination after "import to". The \n splits the notice about error items
        /// from the question.
        /// </summary>
        [DefaultString("The item(s) import still have error. All error items will be ignore.\nDo you still want to import to {0}?")]
        ConfirmMessage_ItemImportGetError,
        /// <summary>
        /// Item-level questions take three slots: the missing group, type, category or location,
        /// then the item code, then the UOM.
        /// </summary>
        [DefaultString("ItemGroup - {0} for ItemCode - {1} and UOM - {2} is not exist. Do you want system create for you?")]
        ConfirmMessage_ItemGroupForItemCodeAndUOMNotExist,
        [DefaultString("ItemType - {0} for ItemCode - {1} and UOM - {2} is not exist. Do you want system create for you?")]
        ConfirmMessage_ItemTypeForItemCodeAndUOMNotExist,
        [DefaultString("PriceCategory - {0} for ItemCode - {1} and UOM - {2} does not exist. Do you want system create for you?")]
        ConfirmMessage_PriceCategoryForItemCodeAndUOMNotExist,
        [DefaultString("Location - {0} for ItemCode - {1} and UOM - {2} does not exist. Do you wish for the system to create it for you?")]
        ConfirmMessage_LocationForItemCodeAndUOMNotExist,
        /// <summary>
        /// Start of the short Code_ labels; value 361. The Create... questions here pair with the
        /// "Can't auto create" errors. Members named TaxType and DisplayTerm show "Tax Code" and
        /// "Credit Term".
        /// </summary>
        [DefaultString("Create Creditor Code?")]
        Code_CreateCreditorCode,
        [DefaultString("Create Purchase Agent?")]
        Code_CreatePurchaseAgent,
        [DefaultString("Create Area Code?")]
        Code_CreateAreaCode,
        [DefaultString("Create Creditor Type?")]
        Code_CreateCreditorType,
        [DefaultString("Create Currency Code?")]
        Code_CreateCurrencyCode,
        [DefaultString("Create Price Category?")]
        Code_CreatePriceCategory,
        [DefaultString("Create Tax Code?")]
        Code_CreateTaxType,
        [DefaultString("Create Credit Term?")]
        Code_CreateDisplayTerm,
        [DefaultString("Create Sales Agent?")]
        Code_CreateSalesAgent,
        [DefaultString("Create Debtor Code?")]
        Code_CreateDebtorCode,
        [DefaultString("Create Debtor Type?")]
        Code_CreateDebtorType,
        [DefaultString("Create Item Group?")]
        Code_CreateItemGroup,
        [DefaultString("Create Location?")]
        Code_CreateLocation,
        [DefaultString("Create Item Type?")]
        Code_CreateItemType,
        /// <summary>
        /// Two slots separated by a colon. Code_ImportAccessRight after it uses the same pattern
        /// with a fixed "AccessRight" word.
        /// </summary>
        [DefaultString("Import {0}: {1}")]
        Code_Import,
        /// <summary>
        /// {0} is followed by two line breaks, so whatever comes next starts after a blank line.
        /// </summary>
        [DefaultString("Stack Track:{0}\r\n\r\n")]
        Code_StackTrack,
        [DefaultString("Import AccessRight:{0}, {1}")]
        Code_ImportAccessRight,
        [DefaultString("Update User:{0}")]
        Code_UpdateUser,
        [DefaultString("Actual Data Start Date")]
        Code_ActualDataStartDate,
        [DefaultString("Footer Setting")]
        Code_FooterSetting,
        [DefaultString("Use Stock Control?")]
        Code_UseStockControl,
        [DefaultString("Has Serial No?")]
        Code_HasSerialNo,
        [DefaultString("Has Batch No?")]
        Code_HasBatchNo,
        [DefaultString("Calculate Bonus Point?")]
        Code_IsCalcBonusPoint,
        /// <summary>
        /// These three labels end in " - ", so a value can follow on the same line. Code_Error,
        /// Code_New and Code_Update after them are the bare forms.
        /// </summary>
        [DefaultString("New Record - ")]
        Code_NewRecord,
        [DefaultString("Update Record - ")]
        Code_UpdateRecord,
        [DefaultString("Error Record - ")]
        Code_ErrorRecord,
        [DefaultString("Error")]
        Code_Error,
        [DefaultString("New")]
        Code_New,
        [DefaultString("Update")]
        Code_Update,
        /// <summary>
        /// Start of the ShowMessage_ texts; value 391. ShowMessage_Import next takes {0} before a
        /// colon, and ShowMessage_NotExist takes {0} as the missing thing.
        /// </summary>
        [DefaultString("Import success.")]
        ShowMessage_ImportSuccess,
        [DefaultString("Import {0}:")]
        ShowMessage_Import,
        [DefaultString("{0} does not exist.")]
        ShowMessage_NotExist,
        /// <summary>
        /// The longest notice. It contains single-quoted names and an example of a three-part
        /// split, and \r\n puts the example in parentheses on its own line.
        /// </summary>
        [DefaultString("The data is too big, you are required to split export the data into 3 parts.\r\n(e.g: export part1: 'Account'->'Debtor Note Type', part2: Item, ItemGroup, Item Package. part 3: the all in Master II.)")]
        ShowMessage_DataToBig,
        [DefaultString("Successful export data.")]
        ShowMessage_ExportDataSuccessful,
        [DefaultString("Fail to Export All Data.")]
        ShowMessage_FailToExportData,
        /// <summary>
        /// Differs from ShowMessage_ExportDataSuccessful above only by the {0} destination slot.
        /// </summary>
        [DefaultString("Successful export data to {0}")]
        ShowMessage_ExportDataSuccessfully,
        [DefaultString("Please perform step 1 to load file before to this step.")]
        ShowMessage_PerformStep,
        [DefaultString("Please provide Exported File Directory.")]
        ShowMessage_ProvideExportedFileDirectory,
        [DefaultString("Some items fail to import, please see the status.")]
        ShowMessage_SomeItemFailToImport,
        [DefaultString("UBS Accounting Data was successfully imported.")]
        ShowMessage_UBSAccountingDataImportSuccessfully,
        /// <summary>
        /// {0} appears after "before" in the parentheses and limits which price history records the
        /// note mentions.
        /// </summary>
        [DefaultString("(Note: The system will import Price History records before {0}).")]
        ShowMessage_ImportPriceHistory,
        [DefaultString("UBS Stock Data was successfully imported.")]
        ShowMessage_UBSStockDataImportSuccessfully,
        /// <summary>
        /// Two slots, in this order: account number, then item code.
        /// </summary>
        [DefaultString("Import Past Year Price History, Account No={0}, Item Code={1}")]
        ShowMessage_ImportPastYearPriceHistory,
        [DefaultString("Import Item {0}")]
        ShowMessage_ImportItem,
        [DefaultString("Import Debtor {0}")]
        ShowMessage_ImportDebtor,
        [DefaultString("Import Creditor {0}")]
        ShowMessage_ImportCreditor,
        [DefaultString("Import Account {0}")]
        ShowMessage_ImportAccount,
        [DefaultString("Import Opening Balance for Account No.{0}")]
        ShowMessage_ImportOpeningBalanceForAccountNo,
        /// <summary>
        /// The Exporting and Importing runs list the same eighteen kinds in the same order, from
        /// Location to Sales Order. Keep the two runs in step when adding a kind. The members named
        /// TaxType show "Tax Code".
        /// </summary>
        [DefaultString("Exporting Location")]
        ShowMessage_ExportingLocation,
        [DefaultString("Exporting Project")]
        ShowMessage_ExportingProject,
        [DefaultString("Exporting Dept")]
        ShowMessage_ExportingDept,
        [DefaultString("Exporting Sales Agent")]
        ShowMessage_ExportingSalesAgent,
        [DefaultString("Exporting Purchase Agent")]
        ShowMessage_ExportingPurchaseAgent,
        [DefaultString("Exporting Term")]
        ShowMessage_ExportingTerm,
        [DefaultString("Exporting Shipping Method")]
        ShowMessage_ExportingShippingMethod,
        [DefaultString("Exporting Tax Code")]
        ShowMessage_ExportingTaxType,
        [DefaultString("Exporting Currency")]
        ShowMessage_ExportingCurrency,
        [DefaultString("Exporting Font Style")]
        ShowMessage_ExportingFontStyle,
        [DefaultString("Exporting Price Category")]
        ShowMessage_ExportingPriceCategory,
        [DefaultString("Exporting Item Group")]
        ShowMessage_ExportingItemGroup,
        [DefaultString("Exporting Item Type")]
        ShowMessage_ExportingItemType,
        [DefaultString("Exporting Debtor")]
        ShowMessage_ExportingDebtor,
        [DefaultString("Exporting Creditor")]
        ShowMessage_ExportingCreditor,
        [DefaultString("Exporting Item")]
        ShowMessage_ExportingItem,
        [DefaultString("Exporting Item Package")]
        ShowMessage_ExportingItemPackage,
        [DefaultString("Exporting Sales Order")]
        ShowMessage_ExportingSalesOrder,
        [DefaultString("Importing Location")]
        ShowMessage_ImportingLocation,
        [DefaultString("Importing Project")]
        ShowMessage_ImportingProject,
        [DefaultString("Importing Dept")]
        ShowMessage_ImportingDept,
        [DefaultString("Importing Sales Agent")]
        ShowMessage_ImportingSalesAgent,
        [DefaultString("Importing Purchase Agent")]
        ShowMessage_ImportingPurchaseAgent,
        [DefaultString("Importing Term")]
        ShowMessage_ImportingTerm,
        [DefaultString("Importing Shipping Method")]
        ShowMessage_ImportingShippingMethod,
        [DefaultString("Importing Tax Code")]
        ShowMessage_ImportingTaxType,
        [DefaultString("Importing Currency")]
        ShowMessage_ImportingCurrency,
        [DefaultString("Importing Font Style")]
        ShowMessage_ImportingFontStyle,
        [DefaultString("Importing Price Category")]
        ShowMessage_ImportingPriceCategory,
        [DefaultString("Importing Item Group")]
        ShowMessage_ImportingItemGroup,
        [DefaultString("Importing Item Type")]
        ShowMessage_ImportingItemType,
        [DefaultString("Importing Debtor")]
        ShowMessage_ImportingDebtor,
        [DefaultString("Importing Creditor")]
        ShowMessage_ImportingCreditor,
        [DefaultString("Importing Item")]
        ShowMessage_ImportingItem,
        [DefaultString("Importing Item Package")]
        ShowMessage_ImportingItemPackage,
        [DefaultString("Importing Sales Order")]
        ShowMessage_ImportingSalesOrder,
        [DefaultString("Done")]
        ShowMessage_Done,
        /// <summary>
        /// The repair and test texts after this one carry no slot.
        /// </summary>
        [DefaultString("Data synchronization completed successfully.")]
        ShowMessage_DataSynchronizationSuccessfully,
        [DefaultString("Please provide a server name for Repair.")]
        ShowMessage_ProvideServerNameForRepair,
        [DefaultString("Test Successfully")]
        ShowMessage_TestSuccessfully,
        /// <summary>
        /// Shares its first sentence and slot with ErrorMessage_RuleNoProvidedCantBeFound and adds
        /// that a new record will be created with the given rule number.
        /// </summary>
        [DefaultString("The Rule No provided (Rule No {0}) can not be found in the database. A new record will be created using it.")]
        ShowMessage_UseRuleNoProvidedToCreateNewRule,
        /// <summary>
        /// Header_ and Hint_ members come in pairs, with each header followed by its hint; value
        /// 451. Header_ImportACAccountingData is the only header with a slot, {0}.
        /// </summary>
        [DefaultString("Advanced Fields Mapping Setting")]
        Header_AdvancedFieldsMappingSetting,
        [DefaultString("Here, you can further map fields between UBS Stock Master and TelroNex Item Master.")]
        Hint_AdvanceFieldsMappingSetting,
        [DefaultString("Export Data")]
        Header_ExportACAccountingData,
        [DefaultString("Exports the selected Data into TelroNex Compressed Xml file, and it can be imported into another TelroNex account book.")]
        Hint_ExportACAccountingData,
        [DefaultString("Export as Xml Format")]
        Header_ExportACAccountingDataAsXmlFormat,
        [DefaultString("Exports the selected Data into Xml file, and it can be imported into another account book.")]
        Hint_ExportACAccountingDataAsXmlFormat,
        [DefaultString("Import {0} Data")]
        Header_ImportACAccountingData,
        [DefaultString("Import an TelroNex Compressed Xml file which was exported from another account book.")]
        Hint_ImportACAccountingData,
        [DefaultString("Import Third Party Xml Data")]
        Header_ImportACAccountingDataByThirdParty,
        [DefaultString("Import an Xml file which was exported from other software.")]
        Hint_ImportACAccountingDataByThirdParty,
        /// <summary>
        /// Start of the unprefixed activity lines; value 461. In each one {0} opens the sentence,
        /// and the "Opened" texts end with "window.". Every Opened text is followed by its matching
        /// exported or imported text.
        /// </summary>
        [DefaultString("{0} opened Export Data window.")]
        OpenedExportData,
        [DefaultString("{0} opened Export as Xml Format window.")]
        OpenedExportAsXmlFormat,
        [DefaultString("{0} exported Data.")]
        ExportedData,
        [DefaultString("{0} exported Data as Xml Format.")]
        ExportedDataAsXmlFormat,
        [DefaultString("{0} opened Export Master Data window.")]
        OpenedExportMasterData,
        [DefaultString("{0} exported Master Data.")]
        ExportedMasterData,
        [DefaultString("{0} opened Export GL/AR/AP Data window.")]
        OpenedExportGLARAPData,
        [DefaultString("{0} exported GL/AR/AP Data.")]
        ExportedGLARAPData,
        [DefaultString("{0} opened Import AC Accounting Data window.")]
        OpenedImportACAccountingData,
        [DefaultString("{0} Imported AC Accounting Data.")]
        ImportedACAccountingData,
        [DefaultString("{0} opened Import AC Accounting Data By Third Party window.")]
        OpenedImportACAccountingDataByThirdParty,
        [DefaultString("{0} Imported AC Accounting Data By Third Party.")]
        ImportedACAccountingDataByThirdParty,
        [DefaultString("{0} opened Import Stock Item window.")]
        OpenedImportStockItem,
        [DefaultString("{0} Imported Stock Item.")]
        ImportedStockItem,
        [DefaultString("{0} opened Import Price Book Rule window.")]
        OpenedImportPriceBookRule,
        /// <summary>
        /// Last member, value 476; new members added after it leave every existing value unchanged.
        /// </summary>
        [DefaultString("{0} Imported Price Book Rule.")]
        ImportedPriceBookRule,
    }
}
