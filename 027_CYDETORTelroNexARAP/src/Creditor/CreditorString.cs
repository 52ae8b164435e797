/*
 * Holds the display texts for the creditor module as one enum. Each member's default English text
 * comes from DefaultString, and LocalizableString ties the enum to CYDETOR.Localization. Members
 * run from field captions and button words to validation messages, account-in-use and deletion
 * refusals, and action sentences. Unlike the contra texts, the validation messages here carry no
 * trailing placeholder, so only texts with numbered braces need format arguments. Values are
 * implicit, starting with Creditor as 0, so declaration order defines each value.
 */
using System;
using System.Collections.Generic;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.Creditor
{
    [LocalizableString]
    public enum CreditorString
    {
        /// <summary>
        /// There is no explicit value, so Creditor is 0, AccountNo is 1 and so on. Inserting a
        /// member anywhere but the end shifts every later value.
        /// </summary>
        [DefaultString("Creditor")]
        Creditor,

        [DefaultString("Account No.")]
        AccountNo,

        [DefaultString("Company Name")]
        CompanyName,

        [DefaultString("2nd Description")]
        SecondDescription,

        [DefaultString("Registration No.")]
        RegistrationNo,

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

        [DefaultString("Contact")]
        Contact,

        [DefaultString("Attention")]
        Attention,

        [DefaultString("Phone1")]
        Phone1,

        [DefaultString("Phone2")]
        Phone2,

        [DefaultString("Fax1")]
        Fax1,

        [DefaultString("Fax2")]
        Fax2,

        [DefaultString("Area")]
        Area,

        [DefaultString("Agent")]
        Agent,

        [DefaultString("Creditor Type")]
        CreditorType,

        [DefaultString("Business Nature")]
        BusinessNature,

        [DefaultString("Website")]
        Website,

        [DefaultString("Email Address")]
        EmailAddress,

        [DefaultString("Credit Term")]
        CreditTerm,

        [DefaultString("Credit Limit")]
        CreditLimit,

        [DefaultString("Aging On")]
        AgingOn,

        [DefaultString("Statement Type")]
        StatementType,

        [DefaultString("Currency")]
        Currency,

        [DefaultString("Allow Exceed Credit Limit")]
        AllowExceedCreditLimit,

        [DefaultString("Sales Tax Exemption No.")]
        SalesTaxExemptionNo,

        [DefaultString("Expiry Date")]
        ExpiryDate,

        [DefaultString("GST Status Verified Date")]
        GSTStatusVerifiedDate,

        [DefaultString("Inclusive Tax")]
        InclusiveTax,

        [DefaultString("Rounding Method")]
        RoundingMethod,

        [DefaultString("Price Category")]
        PriceCategory,

        /// <summary>
        /// The text says 'Tax Code' while the member is named TaxType, and EmptyTaxType below
        /// follows the same pairing. When tracing a label, search by either the text or the member
        /// name.
        /// </summary>
        [DefaultString("Tax Code")]
        TaxType,

        [DefaultString("Discount Percent")]
        DiscountPercent,

        [DefaultString("Detail Discount")]
        DetailDiscount,

        [DefaultString("Overdue Limit")]
        OverdueLimit,

        [DefaultString("Group Company")]
        GroupCompany,

        [DefaultString("Active")]
        Active,

        [DefaultString("Tax Registration No.")]
        TaxRegistrationNo,

        [DefaultString("Self Billed Approval No.")]
        SelfBilledApprovalNo,

        [DefaultString("Receipt Withholding Tax Code")]
        ReceiptWithholdingTaxCode,

        [DefaultString("Payment Withholding Tax Code")]
        PaymentWithholdingTaxCode,

        [DefaultString("Calculate Discount On Unit Price")]
        CalcDiscountOnUnitPrice,

        [DefaultString("Branch")]
        Branch,

        [DefaultString("Branch Code")]
        BranchCode,

        [DefaultString("Branch Name")]
        BranchName,

        [DefaultString("AreaCode")]
        AreaCode,

        [DefaultString("Tax Exemption")]
        TaxExemption,

        [DefaultString("Item Code")]
        ItemCode,

        [DefaultString("Name")]
        Name,

        [DefaultString("Department")]
        Department,

        [DefaultString("Title")]
        Title,

        [DefaultString("Mobile Phone")]
        MobilePhone,

        [DefaultString("Direct Phone")]
        DirectPhone,

        [DefaultString("Direct Fax")]
        DirectFax,

        [DefaultString("Email")]
        Email,

        [DefaultString("IM Address")]
        IMAddress,

        /// <summary>
        /// These four texts end in a space, so one can be joined straight before another word: 'New
        /// ' plus 'Branch' gives 'New Branch'. Trimming the space would run the words together.
        /// </summary>
        [DefaultString("New ")]
        New,

        [DefaultString("Delete ")]
        Delete,

        [DefaultString("Add ")]
        Add,

        [DefaultString("Edit ")]
        Edit,

        /// <summary>
        /// The validation messages from here are whole sentences without placeholders. The
        /// exceptions are the duplicate and invalid-value messages, which name the offending value.
        /// </summary>
        [DefaultString("AccNo is empty.")] 
        EmptyAccNo,

        [DefaultString("CompanyName is empty.")]
        EmptyCompanyName,

        [DefaultString("Currency code is empty.")]
        EmptyCurrencyCode,

        [DefaultString("DisplayTerm is empty.")]
        EmptyDisplayTerm,

        [DefaultString("ParentAccNo is empty.")]
        EmptyParentAccNo,

        [DefaultString("Branch code is empty.")]
        EmptyBranchCode,

        [DefaultString("Item code is empty.")]
        EmptyItemCode,

        [DefaultString("Sales tax exemption no. is empty.")]
        EmptySalesTaxExemptionNo,

        [DefaultString("Tax code is empty.")]
        EmptyTaxType,

        [DefaultString("Contact name is empty.")]
        EmptyContactName,

        /// <summary>
        /// Unlike the duplicate messages below, this one has no placeholder and ends in a space, so
        /// the account number has to be appended after it. Passing the number as a format argument
        /// would not show it, since String.Format ignores unused arguments.
        /// </summary>
        [DefaultString("Duplicate AccNo: ")]
        DuplicateAccNo,

        [DefaultString("Duplicate branch code: {0}")]
        DuplicateBranchCode,

        [DefaultString("Duplicate item code: {0}")]
        DuplicateItemCode,

        [DefaultString("Duplicate contact name: {0}")]
        DuplicateContactName,

        /// <summary>
        /// The allowed letters are written into the text, so this message must change along with
        /// any change to the accepted statement types. {0} shows the rejected value.
        /// </summary>
        [DefaultString("Invalid StatementType: {0}. Allowed values are 'O', 'B', 'N'")]
        InvalidStatementType,

        /// <summary>
        /// This follows the same pattern as the statement-type message, listing 'I' and 'D' as the
        /// allowed letters.
        /// </summary>
        [DefaultString("Invalid AgingOn: {0}. Allowed values are 'I', 'D'")]
        InvalidAgingOn,

        [DefaultString("Invalid POBlockStatus value.")]
        InvalidPOBlockStatusValue,

        [DefaultString("Invalid GNBlockStatus value.")]
        InvalidGNBlockStatusValue,

        [DefaultString("Invalid PIBlockStatus value.")]
        InvalidPIBlockStatusValue,

        [DefaultString("Invalid CPBlockStatus value.")]
        InvalidCPBlockStatusValue,

        /// <summary>
        /// {0} fills in the account the control account could not be set to.
        /// </summary>
        [DefaultString("Can't set control account to {0}")]
        UnableSetControlAccountTo,

        /// <summary>
        /// These three refusals cover the account number, the currency code and the group-company
        /// flag. They have no placeholder, so they do not name the account.
        /// </summary>
        [DefaultString("Account in use, can't change account number.")]
        UnableChangeAccNoWhenAccInUse,

        [DefaultString("Account in use, can't change currency code.")]
        UnableChangeCurrCodeWhenAccInUse,

        [DefaultString("Account in use, can't toggle IsGroupCompany.")]
        UnableToggleIsGroupCompanyWhenAccInUse,

        [DefaultString("Creditor record not found (AccNo={0}).")]
        CreditorRecordNotFound,

        [DefaultString("GLMast record not found (AccNo={0}).")]
        GLMastRecordNotFound,

        [DefaultString("Error inserting GLMast record.")]
        ErrorInsertingGLMastRecord,

        [DefaultString("Error deleting GLMast record.")]
        ErrorDeletingGLMastRecord,

        [DefaultString("Account in use, can't delete creditor.")]
        AccInUseCantDeleteCreditor,

        /// <summary>
        /// The three deletion refusals put the creditor code at {0}. Each gives a different reason:
        /// past transactions, an opening balance, or a year-to-date or last-year balance.
        /// </summary>
        [DefaultString("Unable to delete creditor code {0} because it contains past A/R or past A/P transactions.")]
        UnableDeleteCreditorCodeContainPastARAPTransaction,

        [DefaultString("Unable to delete creditor code {0} because it has amount in Opening Balance.")]
        UnableDeleteCreditorCodeHasAmtInOpeningBalance,

        [DefaultString("Unable to delete creditor code {0} because it has amount in Year-To-Date Balance or Last Year Balance.")]
        UnableDeleteCreditorCodeHasAmtInYearToDateBalanceOrLastYearBalance,

        [DefaultString("Has child accounts.")]
        HasChildAccount,

        /// <summary>
        /// The text ends in a newline, so anything appended after it starts on the next line, and
        /// an error list placed after it appears below the heading.
        /// </summary>
        [DefaultString("The following error(s) are found:\n")]
        TheFollowingErrorAreFound,

        /// <summary>
        /// The action sentences from here put {0} as the subject of the sentence and, where
        /// present, {1} as the creditor named.
        /// </summary>
        [DefaultString("{0} opened Creditor List window.")]
        OpenedCreditorListWindow,

        [DefaultString("{0} viewed Creditor {1} in edit mode.")]
        ViewCreditorInEditMode,

        [DefaultString("{0} viewed Creditor {1}.")]
        ViewCreditor,

        [DefaultString("{0} edited Creditor {1}.")]
        EditedCreditor,

        [DefaultString("{0} opened Print Creditor Listing window.")]
        OpenedPrintCreditorListingWindow,

        [DefaultString("{0} inquired on Print Creditor Listing.")]
        InquiredPrintCreditorListing,

        /// <summary>
        /// This is a plain title with no placeholder, set between the two-placeholder sentences.
        /// </summary>
        [DefaultString("Print Creditor Listing")]
        PrintCreditorListing,

        [DefaultString("{0} created new Creditor {1}.")]
        CreateNewCreditor,

        [DefaultString("{0} updated Creditor {1}.")]
        UpdatedCreditor,

        [DefaultString("{0} deleted Creditor {1}.")]
        DeleteCreditor
    }
}
