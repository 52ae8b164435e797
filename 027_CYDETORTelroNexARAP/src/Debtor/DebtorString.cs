/*
 * Supplies the localizable texts used for debtor records. These are field labels for the debtor,
 * its branches, tax exemptions and contacts, button captions, validation and data errors, and
 * audit trail sentences. Each member's DefaultString gives the English default. Numbered braces
 * mark where values are substituted. Members are grouped by purpose, but nothing in the enum
 * enforces the grouping, and texts are reached only through the member names.
 */
using System;
using System.Collections.Generic;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.Debtor
{
    /// <summary>
    /// Values are implicit, counting from zero in declaration order, so new members belong at the
    /// end unless every stored or compared integer value is checked.
    /// </summary>
    [LocalizableString]
    public enum DebtorString
    {
        [DefaultString("Debtor")]
        Debtor,
        [DefaultString("Account No.")]
        AccountNo,
        [DefaultString("Company Name")]
        CompanyName,
        /// <summary>
        /// The label reads "2nd Description" while the member is spelled out as SecondDescription,
        /// because an identifier cannot start with a digit.
        /// </summary>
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
        /// <summary>
        /// The delivery address labels repeat Address1 to Address4 and PostCode as a second,
        /// separate set.
        /// </summary>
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
        [DefaultString("Debtor Type")]
        DebtorType,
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
        [DefaultString("Is Tax Registered")]
        IsTaxRegistered,
        [DefaultString("Price Category")]
        PriceCategory,
        /// <summary>
        /// The member is named TaxType but displays "Tax Code", and EmptyTaxType below also says
        /// "Tax code", so the shown wording and the identifier differ on purpose throughout.
        /// </summary>
        [DefaultString("Tax Code")]
        TaxType,
        [DefaultString("Discount Percent")]
        DiscountPercent,
        [DefaultString("Detail Discount")]
        DetailDiscount,
        [DefaultString("Overdue Limit")]
        OverdueLimit,
        [DefaultString("Has Bonus Point")]
        HasBonusPoint,
        [DefaultString("Opening Bonus Point")]
        OpeningBonusPoint,
        [DefaultString("Group Company")]
        GroupCompany,
        [DefaultString("Active")]
        Active,
        [DefaultString("Tax Registration No.")]
        TaxRegistrationNo,
        [DefaultString("Service Tax Registration No.")]
        ServiceTaxRegistrationNo,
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
        /// <summary>
        /// BranchCode and BranchName label the branch fields, which DuplicateBranchCode and
        /// EmptyBranchCode below refer to.
        /// </summary>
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
        /// <summary>
        /// The labels from Name to IMAddress cover contact details, next to the EmptyContactName
        /// and DuplicateContactName messages.
        /// </summary>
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
        //Button Menu
        [DefaultString("New ")]
        New,
        /// <summary>
        /// Each button caption ends with a trailing space, and that space is part of the default
        /// text wherever it is shown.
        /// </summary>
        [DefaultString("Add ")]
        Add,
        [DefaultString("Delete ")]
        Delete,
        [DefaultString("Edit ")]
        Edit,
        //Error Message
        [DefaultString("AccNo is empty.")]
        EmptyAccNo,
        /// <summary>
        /// The Empty messages take no placeholder; each names only the blank field, not the record.
        /// </summary>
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
        /// The Duplicate messages put the repeated value in {0}.
        /// </summary>
        [DefaultString("Duplicate AccNo: {0}")]
        DuplicateAccNo,
        [DefaultString("Duplicate branch code: {0}")]
        DuplicateBranchCode,
        [DefaultString("Duplicate item code: {0}")]
        DuplicateItemCode,
        /// <summary>
        /// The allowed letters are written into the message itself, so changing which StatementType
        /// codes are accepted means updating this text too.
        /// </summary>
        [DefaultString("Invalid StatementType: {0}. Allowed values are 'O', 'B', 'N'")]
        InvalidStatementType,
        /// <summary>
        /// Like InvalidStatementType, the accepted AgingOn letters are part of the text and must be
        /// kept in step with whatever values are accepted.
        /// </summary>
        [DefaultString("Invalid AgingOn: {0}. Allowed values are 'I', 'D'")]
        InvalidAgingOn,
        [DefaultString("OpeningBonusPoint should be zero.")]
        OpeningBonusPointShouldBeZero,
        /// <summary>
        /// The five BlockStatus messages follow one pattern with no placeholder, so they do not
        /// echo the rejected value.
        /// </summary>
        [DefaultString("Invalid QTBlockStatus value.")]
        InvalidQTBlockStatusValue,
        [DefaultString("Invalid SOBlockStatus value.")]
        InvalidSOBlockStatusValue,
        [DefaultString("Invalid DOBlockStatus value.")]
        InvalidDOBlockStatusValue,
        [DefaultString("Invalid IVBlockStatus value.")]
        InvalidIVBlockStatusValue,
        [DefaultString("Invalid CSBlockStatus value.")]
        InvalidCSBlockStatusValue,
        /// <summary>
        /// {0} receives the control account value that could not be set.
        /// </summary>
        [DefaultString("Can't set control account to {0}")]
        UnableSetControlAccountTo,
        [DefaultString("Bonus point transaction exist. Can't set HasBonusPoint to false.")]
        BonusPointTransactionExist,
        /// <summary>
        /// The account-in-use messages take no placeholder; they name only the change that was
        /// refused.
        /// </summary>
        [DefaultString("Account in use, can't change account number.")]
        UnableChangeAccNoWhenAccInUse,
        [DefaultString("Account in use, can't change currency code.")]
        UnableChangeCurrCodeWhenAccInUse,
        [DefaultString("Account in use, can't toggle IsGroupCompany.")]
        UnableToggleIsGroupCompanyWhenAccInUse,
        /// <summary>
        /// {0} appears inside "(AccNo=...)", so the account number is shown in parentheses after
        /// the message.
        /// </summary>
        [DefaultString("Debtor record not found (AccNo={0}).")]
        DebtorRecordNotFound,
        [DefaultString("GLMast record not found (AccNo={0}).")]
        GLMastRecordNotFound,
        [DefaultString("Error inserting GLMast record.")]
        ErrorInsertingGLMastRecord,
        [DefaultString("Error deleting GLMast record.")]
        ErrorDeletingGLMastRecord,
        /// <summary>
        /// Each delete refusal puts the debtor code in {0} and states one reason, so a record
        /// blocked for several reasons needs several messages.
        /// </summary>
        [DefaultString("Unable to delete debtor code {0} because it contains past A/R or past A/P transactions.")]
        UnableDeleteDebtorCodeContainPastARAPTransactions,
        [DefaultString("Unable to delete debtor code {0} because it has amount in Opening Balance.")]
        UnableDeleteDebtorCodeHasAmtInOB,
        [DefaultString("Unable to delete debtor code {0} because it has amount in Year-To-Date Balance or Last Year Balance.")]
        UnableDeleteDebtorCodeHasAmtInYearToDateBalOrLastYearBal,
        [DefaultString("Unable to delete debtor code {0} because it contains Bonus Point Transaction.")]
        UnableDeleteDebtorCodeContainsBonusPointTransaction,
        [DefaultString("Duplicate contact name: {0}")]
        DuplicateContactName,
        /// <summary>
        /// This header ends with \n, so whatever is appended after it starts on a new line.
        /// </summary>
        [DefaultString("The following error(s) are found:\n")]
        TheFollowingErrorAreFound,
        //Audit Trail
        [DefaultString("{0} opened Debtor List window.")]
        OpenedDebtorListWindow,
        /// <summary>
        /// In the audit trail sentences, {0} is the subject at the start and {1}, where present,
        /// follows the word Debtor.
        /// </summary>
        [DefaultString("{0} viewed Debtor {1} in edit mode.")]
        ViewDebtorInEditMode,
        [DefaultString("{0} viewed Debtor {1}.")]
        ViewDebtor,
        [DefaultString("{0} edited Debtor {1}.")]
        EditedDebtor,
        [DefaultString("{0} opened Print Debtor Listing window.")]
        OpenedPrintDebtorListingWindow,
        [DefaultString("{0} inquired on Print Debtor Listing.")]
        InquiredPrintDebtorListing,
        /// <summary>
        /// Unlike its neighbours, this audit text has no placeholder.
        /// </summary>
        [DefaultString("Print Debtor Listing")]
        PrintDebtorListing,
        [DefaultString("{0} created new Debtor {1}.")]
        CreateNewDebtor,
        [DefaultString("{0} updated Debtor {1}.")]
        UpdatedDebtor,
        /// <summary>
        /// The trailing comma lets new members be appended below without editing this line.
        /// </summary>
        [DefaultString("{0} deleted Debtor {1}.")]
        DeleteDebtor,
 
    }
}
