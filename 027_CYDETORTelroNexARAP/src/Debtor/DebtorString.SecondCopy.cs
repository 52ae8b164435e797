/*
 * Localizable texts for debtor accounts, each member holding an English default through
 * DefaultString. The members cover field captions for account, address, delivery, contact, credit,
 * tax and branch details, and short action words. There are also validation messages for empty,
 * duplicate or out-of-range input. Refusals cover cases where an account in use or with history
 * blocks a change or deletion. Audit-style sentences report who opened, viewed, created, edited or
 * deleted a debtor. Members take implicit values counting up from 0, so their order fixes each
 * value.
 */
using System;
using System.Collections.Generic;
using CYDETOR.Localization;


namespace CYDETOR.TelroNex.ARAP.Debtor
{
    [LocalizableString]
    public enum DebtorString
    {
        /// <summary>
        /// Debtor is 0 and each later member is one more. Adding new members only at the end keeps
        /// existing values unchanged.
        /// </summary>
        [DefaultString("Debtor")]
        Debtor,
        [DefaultString("Account No.")]
        AccountNo,
        [DefaultString("Company Name")]
        CompanyName,
        [DefaultString("2nd Description")]
        SecondDescription,
        [DefaultString("Registration No.")]
        RegistrationNo,
        /// <summary>
        /// Address1 to Address4 and Post Code are the main address captions. The Delivery members
        /// that follow repeat the same five captions for a delivery address.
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
        /// <summary>
        /// The accepted codes are given in InvalidAgingOn below: 'I' or 'D'.
        /// </summary>
        [DefaultString("Aging On")]
        AgingOn,
        /// <summary>
        /// The accepted codes are given in InvalidStatementType below: 'O', 'B' or 'N'.
        /// </summary>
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
        /// The member is named TaxType, but its default text reads 'Tax Code'. Lookups go by the
        /// member, not by the caption.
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
        /// <summary>
        /// Name through IMAddress are captions for a person's details, alongside EmptyContactName
        /// and DuplicateContactName below.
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
        /// <summary>
        /// New, Add, Delete and Edit end in a space, so a word joined straight after them forms a
        /// phrase: 'New ' + 'Debtor' gives 'New Debtor'.
        /// </summary>
        [DefaultString("New ")]
        New,
        [DefaultString("Add ")]
        Add,
        [DefaultString("Delete ")]
        Delete,
        [DefaultString("Edit ")]
        Edit,
        /// <summary>
        /// Required-field messages, each naming the empty field and taking no argument.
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
        [DefaultString("Contact name is empty.")]
        EmptyContactName,
        /// <summary>
        /// Takes the repeated account number as {0}: 'A1' gives 'Duplicate AccNo: A1'.
        /// </summary>
        [DefaultString("Duplicate AccNo: {0}")]
        DuplicateAccNo,
        [DefaultString("Duplicate branch code: {0}")]
        DuplicateBranchCode,
        /// <summary>
        /// The accepted codes are written into the text itself, so any change to them also needs
        /// this text changed; InvalidAgingOn below works the same way.
        /// </summary>
        [DefaultString("Invalid StatementType: {0}. Allowed values are 'O', 'B', 'N'")]
        InvalidStatementType,
        [DefaultString("Invalid AgingOn: {0}. Allowed values are 'I', 'D'")]
        InvalidAgingOn,
        [DefaultString("OpeningBonusPoint should be zero.")]
        OpeningBonusPointShouldBeZero,
        /// <summary>
        /// Five parallel messages, one each for the QT, SO, DO, IV and CS block status values. None
        /// takes an argument.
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
        /// {0} is the account the control account could not be set to.
        /// </summary>
        [DefaultString("Can't set control account to {0}")]
        UnableSetControlAccountTo,
        [DefaultString("Bonus point transaction exist. Can't set HasBonusPoint to false.")]
        BonusPointTransactionExist,
        /// <summary>
        /// The three 'Account in use' messages refuse a change of account number, currency code or
        /// group-company flag once the account is in use.
        /// </summary>
        [DefaultString("Account in use, can't change account number.")]
        UnableChangeAccNoWhenAccInUse,
        [DefaultString("Account in use, can't change currency code.")]
        UnableChangeCurrCodeWhenAccInUse,
        [DefaultString("Account in use, can't toggle IsGroupCompany.")]
        UnableToggleIsGroupCompanyWhenAccInUse,
        /// <summary>
        /// Both not-found messages embed the account number as AccNo={0}.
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
        /// The four deletion refusals each take the debtor code as {0} and give one reason apiece.
        /// The reasons are past A/R or A/P transactions, an opening balance amount, a year-to-date
        /// or last-year balance, or bonus point transactions.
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
        /// Ends with \n, so error lines appended after it start on a new line.
        /// </summary>
        [DefaultString("The following error(s) are found:\n")]
        TheFollowingErrorAreFound,
        /// <summary>
        /// The remaining sentences use {0} for whoever acted and, where present, {1} for the
        /// debtor: 'user1' and 'A1' give 'user1 viewed Debtor A1.'
        /// </summary>
        [DefaultString("{0} opened Debtor List window.")]
        OpenedDebtorListWindow,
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
        /// A plain title with no placeholder, unlike the sentences around it.
        /// </summary>
        [DefaultString("Print Debtor Listing")]
        PrintDebtorListing,
        [DefaultString("{0} created new Debtor {1}.")]
        CreateNewDebtor,
        [DefaultString("{0} updated Debtor {1}.")]
        UpdatedDebtor,
        [DefaultString("{0} deleted Debtor {1}.")]
        DeleteDebtor, 
        


    }
}
