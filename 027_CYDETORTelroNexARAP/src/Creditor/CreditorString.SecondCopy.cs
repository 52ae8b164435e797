using System;
using System.Collections.Generic;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.Creditor {
    /// <summary>
    /// Provides localizable strings for CYDETOR.TelroNex.ARAP.Creditor module
    /// </summary>
    [LocalizableString]
    public enum CreditorString {
        /// <summary>
        /// [Default String: Creditor]
        /// </summary>
        [DefaultString("Creditor")]
        Creditor,

        /// <summary>
        /// [Default String: Account No.]
        /// </summary>
        [DefaultString("Account No.")]
        AccountNo,

        /// <summary>
        /// [Default String: Company Name]
        /// </summary>
        [DefaultString("Company Name")]
        CompanyName,

        /// <summary>
        /// [Default String: 2nd Description]
        /// </summary>
        [DefaultString("2nd Description")]
        SecondDescription,

        /// <summary>
        /// [Default String: Registration No.]
        /// </summary>
        [DefaultString("Registration No.")]
        RegistrationNo,

        /// <summary>
        /// [Default String: Address1]
        /// </summary>
        [DefaultString("Address1")]
        Address1,

        /// <summary>
        /// [Default String: Address2]
        /// </summary>
        [DefaultString("Address2")]
        Address2,

        /// <summary>
        /// [Default String: Address3]
        /// </summary>
        [DefaultString("Address3")]
        Address3,

        /// <summary>
        /// [Default String: Address4]
        /// </summary>
        [DefaultString("Address4")]
        Address4,

        /// <summary>
        /// [Default String: Post Code]
        /// </summary>
        [DefaultString("Post Code")]
        PostCode,

        /// <summary>
        /// [Default String: Contact]
        /// </summary>
        [DefaultString("Contact")]
        Contact,

        /// <summary>
        /// [Default String: Attention]
        /// </summary>
        [DefaultString("Attention")]
        Attention,

        /// <summary>
        /// [Default String: Phone1]
        /// </summary>
        [DefaultString("Phone1")]
        Phone1,

        /// <summary>
        /// [Default String: Phone2]
        /// </summary>
        [DefaultString("Phone2")]
        Phone2,

        /// <summary>
        /// [Default String: Fax1]
        /// </summary>
        [DefaultString("Fax1")]
        Fax1,

        /// <summary>
        /// [Default String: Fax2]
        /// </summary>
        [DefaultString("Fax2")]
        Fax2,

        /// <summary>
        /// [Default String: Area]
        /// </summary>
        [DefaultString("Area")]
        Area,

        /// <summary>
        /// [Default String: Agent]
        /// </summary>
        [DefaultString("Agent")]
        Agent,

        /// <summary>
        /// [Default String: Creditor Type]
        /// </summary>
        [DefaultString("Creditor Type")]
        CreditorType,

        /// <summary>
        /// [Default String: Business Nature]
        /// </summary>
        [DefaultString("Business Nature")]
        BusinessNature,

        /// <summary>
        /// [Default String: Website]
        /// </summary>
        [DefaultString("Website")]
        Website,

        /// <summary>
        /// [Default String: Email Address]
        /// </summary>
        [DefaultString("Email Address")]
        EmailAddress,

        /// <summary>
        /// [Default String: Credit Term]
        /// </summary>
        [DefaultString("Credit Term")]
        CreditTerm,

        /// <summary>
        /// [Default String: Credit Limit]
        /// </summary>
        [DefaultString("Credit Limit")]
        CreditLimit,

        /// <summary>
        /// [Default String: Aging On]
        /// </summary>
        [DefaultString("Aging On")]
        AgingOn,

        /// <summary>
        /// [Default String: Statement Type]
        /// </summary>
        [DefaultString("Statement Type")]
        StatementType,

        /// <summary>
        /// [Default String: Currency]
        /// </summary>
        [DefaultString("Currency")]
        Currency,

        /// <summary>
        /// [Default String: Allow Exceed Credit Limit]
        /// </summary>
        [DefaultString("Allow Exceed Credit Limit")]
        AllowExceedCreditLimit,

        /// <summary>
        /// [Default String: Sales Tax Exemption No.]
        /// </summary>
        [DefaultString("Sales Tax Exemption No.")]
        SalesTaxExemptionNo,

        /// <summary>
        /// [Default String: Expiry Date]
        /// </summary>
        [DefaultString("Expiry Date")]
        ExpiryDate,

        /// <summary>
        /// [Default String: GST Status Verified Date]
        /// </summary>
        [DefaultString("GST Status Verified Date")]
        GSTStatusVerifiedDate,

        /// <summary>
        /// [Default String: Inclusive Tax]
        /// </summary>
        [DefaultString("Inclusive Tax")]
        InclusiveTax,

        /// <summary>
        /// [Default String: Rounding Method]
        /// </summary>
        [DefaultString("Rounding Method")]
        RoundingMethod,

        /// <summary>
        /// [Default String: Price Category]
        /// </summary>
        [DefaultString("Price Category")]
        PriceCategory,

        /// <summary>
        /// [Default String: Tax Code]
        /// </summary>
        [DefaultString("Tax Code")]
        TaxType,

        /// <summary>
        /// [Default String: Discount Percent]
        /// </summary>
        [DefaultString("Discount Percent")]
        DiscountPercent,

        /// <summary>
        /// [Default String: Detail Discount]
        /// </summary>
        [DefaultString("Detail Discount")]
        DetailDiscount,

        /// <summary>
        /// [Default String: Overdue Limit]
        /// </summary>
        [DefaultString("Overdue Limit")]
        OverdueLimit,

        /// <summary>
        /// [Default String: Group Company]
        /// </summary>
        [DefaultString("Group Company")]
        GroupCompany,

        /// <summary>
        /// [Default String: Active]
        /// </summary>
        [DefaultString("Active")]
        Active,

        /// <summary>
        /// [Default String: Tax Registration No.]
        /// </summary>
        [DefaultString("Tax Registration No.")]
        TaxRegistrationNo,

        /// <summary>
        /// [Default String: Self Billed Approval No.]
        /// </summary>
        [DefaultString("Self Billed Approval No.")]
        SelfBilledApprovalNo,

        /// <summary>
        /// [Default String: Receipt Withholding Tax Code]
        /// </summary>
        [DefaultString("Receipt Withholding Tax Code")]
        ReceiptWithholdingTaxCode,

        /// <summary>
        /// [Default String: Payment Withholding Tax Code]
        /// </summary>
        [DefaultString("Payment Withholding Tax Code")]
        PaymentWithholdingTaxCode,

        /// <summary>
        /// [Default String: Calculate Discount On Unit Price]
        /// </summary>
        [DefaultString("Calculate Discount On Unit Price")]
        CalcDiscountOnUnitPrice,

        /// <summary>
        /// [Default String: Branch]
        /// </summary>
        [DefaultString("Branch")]
        Branch,

        /// <summary>
        /// [Default String: Branch Code]
        /// </summary>
        [DefaultString("Branch Code")]
        BranchCode,

        /// <summary>
        /// [Default String: Branch Name]
        /// </summary>
        [DefaultString("Branch Name")]
        BranchName,

        /// <summary>
        /// [Default String: AreaCode]
        /// </summary>
        [DefaultString("AreaCode")]
        AreaCode,

        /// <summary>
        /// [Default String: Name]
        /// </summary>
        [DefaultString("Name")]
        Name,

        /// <summary>
        /// [Default String: Department]
        /// </summary>
        [DefaultString("Department")]
        Department,

        /// <summary>
        /// [Default String: Title]
        /// </summary>
        [DefaultString("Title")]
        Title,

        /// <summary>
        /// [Default String: Mobile Phone]
        /// </summary>
        [DefaultString("Mobile Phone")]
        MobilePhone,

        /// <summary>
        /// [Default String: Direct Phone]
        /// </summary>
        [DefaultString("Direct Phone")]
        DirectPhone,

        /// <summary>
        /// [Default String: Direct Fax]
        /// </summary>
        [DefaultString("Direct Fax")]
        DirectFax,

        /// <summary>
        /// [Default String: Email]
        /// </summary>
        [DefaultString("Email")]
        Email,

        /// <summary>
        /// [Default String: IM Address]
        /// </summary>
        [DefaultString("IM Address")]
        IMAddress,

        /// <summary>
        /// [Default String: New ]
        /// </summary>
        [DefaultString("New ")]
        New,

        /// <summary>
        /// [Default String: Delete ]
        /// </summary>
        [DefaultString("Delete ")]
        Delete,

        /// <summary>
        /// [Default String: Add ]
        /// </summary>
        [DefaultString("Add ")]
        Add,

        /// <summary>
        /// [Default String: Edit ]
        /// </summary>
        [DefaultString("Edit ")]
        Edit,

        /// <summary>
        /// [Default String: AccNo is empty.]
        /// </summary>
        [DefaultString("AccNo is empty.")]
        EmptyAccNo,

        /// <summary>
        /// [Default String: CompanyName is empty.]
        /// </summary>
        [DefaultString("CompanyName is empty.")]
        EmptyCompanyName,

        /// <summary>
        /// [Default String: Currency code is empty.]
        /// </summary>
        [DefaultString("Currency code is empty.")]
        EmptyCurrencyCode,

        /// <summary>
        /// [Default String: DisplayTerm is empty.]
        /// </summary>
        [DefaultString("DisplayTerm is empty.")]
        EmptyDisplayTerm,

        /// <summary>
        /// [Default String: ParentAccNo is empty.]
        /// </summary>
        [DefaultString("ParentAccNo is empty.")]
        EmptyParentAccNo,

        /// <summary>
        /// [Default String: Branch code is empty.]
        /// </summary>
        [DefaultString("Branch code is empty.")]
        EmptyBranchCode,

        /// <summary>
        /// [Default String: Contact name is empty.]
        /// </summary>
        [DefaultString("Contact name is empty.")]
        EmptyContactName,

        /// <summary>
        /// [Default String: Duplicate AccNo: ]
        /// </summary>
        [DefaultString("Duplicate AccNo: ")]
        DuplicateAccNo,

        /// <summary>
        /// [Default String: Duplicate branch code: {0}]
        /// </summary>
        [DefaultString("Duplicate branch code: {0}")]
        DuplicateBranchCode,

        /// <summary>
        /// [Default String: Duplicate contact name: {0}]
        /// </summary>
        [DefaultString("Duplicate contact name: {0}")]
        DuplicateContactName,

        /// <summary>
        /// [Default String: Invalid StatementType: {0}. Allowed values are 'O', 'B', 'N']
        /// </summary>
        [DefaultString("Invalid StatementType: {0}. Allowed values are 'O', 'B', 'N'")]
        InvalidStatementType,

        /// <summary>
        /// [Default String: Invalid AgingOn: {0}. Allowed values are 'I', 'D']
        /// </summary>
        [DefaultString("Invalid AgingOn: {0}. Allowed values are 'I', 'D'")]
        InvalidAgingOn,

        /// <summary>
        /// [Default String: Invalid POBlockStatus value.]
        /// </summary>
        [DefaultString("Invalid POBlockStatus value.")]
        InvalidPOBlockStatusValue,

        /// <summary>
        /// [Default String: Invalid GNBlockStatus value.]
        /// </summary>
        [DefaultString("Invalid GNBlockStatus value.")]
        InvalidGNBlockStatusValue,

        /// <summary>
        /// [Default String: Invalid PIBlockStatus value.]
        /// </summary>
        [DefaultString("Invalid PIBlockStatus value.")]
        InvalidPIBlockStatusValue,

        /// <summary>
        /// [Default String: Invalid CPBlockStatus value.]
        /// </summary>
        [DefaultString("Invalid CPBlockStatus value.")]
        InvalidCPBlockStatusValue,

        /// <summary>
        /// [Default String: Can't set control account to {0}]
        /// </summary>
        [DefaultString("Can't set control account to {0}")]
        UnableSetControlAccountTo,

        /// <summary>
        /// [Default String: Account in use, can't change account number.]
        /// </summary>
        [DefaultString("Account in use, can't change account number.")]
        UnableChangeAccNoWhenAccInUse,

        /// <summary>
        /// [Default String: Account in use, can't change currency code.]
        /// </summary>
        [DefaultString("Account in use, can't change currency code.")]
        UnableChangeCurrCodeWhenAccInUse,

        /// <summary>
        /// [Default String: Account in use, can't toggle IsGroupCompany.]
        /// </summary>
        [DefaultString("Account in use, can't toggle IsGroupCompany.")]
        UnableToggleIsGroupCompanyWhenAccInUse,

        /// <summary>
        /// [Default String: Creditor record not found (AccNo={0}).]
        /// </summary>
        [DefaultString("Creditor record not found (AccNo={0}).")]
        CreditorRecordNotFound,

        /// <summary>
        /// [Default String: GLMast record not found (AccNo={0}).]
        /// </summary>
        [DefaultString("GLMast record not found (AccNo={0}).")]
        GLMastRecordNotFound,

        /// <summary>
        /// [Default String: Error inserting GLMast record.]
        /// </summary>
        [DefaultString("Error inserting GLMast record.")]
        ErrorInsertingGLMastRecord,

        /// <summary>
        /// [Default String: Error deleting GLMast record.]
        /// </summary>
        [DefaultString("Error deleting GLMast record.")]
        ErrorDeletingGLMastRecord,

        /// <summary>
        /// [Default String: Account in use, can't delete creditor.]
        /// </summary>
        [DefaultString("Account in use, can't delete creditor.")]
        AccInUseCantDeleteCreditor,

        /// <summary>
        /// [Default String: Unable to delete creditor code {0} because it contains past A/R or past A/P transactions.]
        /// </summary>
        [DefaultString("Unable to delete creditor code {0} because it contains past A/R or past A/P transactions.")]
        UnableDeleteCreditorCodeContainPastARAPTransaction,

        /// <summary>
        /// [Default String: Unable to delete creditor code {0} because it has amount in Opening Balance.]
        /// </summary>
        [DefaultString("Unable to delete creditor code {0} because it has amount in Opening Balance.")]
        UnableDeleteCreditorCodeHasAmtInOpeningBalance,

        /// <summary>
        /// [Default String: Unable to delete creditor code {0} because it has amount in Year-To-Date Balance or Last Year Balance.]
        /// </summary>
        [DefaultString("Unable to delete creditor code {0} because it has amount in Year-To-Date Balance or Last Year Balance.")]
        UnableDeleteCreditorCodeHasAmtInYearToDateBalanceOrLastYearBalance,

        /// <summary>
        /// [Default String: Has child accounts.]
        /// </summary>
        [DefaultString("Has child accounts.")]
        HasChildAccount,

        /// <summary>
        /// [Default String: The following error(s) are found:\n]
        /// </summary>
        [DefaultString("The following error(s) are found:\n")]
        TheFollowingErrorAreFound,

        /// <summary>
        /// [Default String: {0} opened Creditor List window.]
        /// </summary>
        [DefaultString("{0} opened Creditor List window.")]
        OpenedCreditorListWindow,

        /// <summary>
        /// [Default String: {0} viewed Creditor {1} in edit mode.]
        /// </summary>
        [DefaultString("{0} viewed Creditor {1} in edit mode.")]
        ViewCreditorInEditMode,

        /// <summary>
        /// [Default String: {0} viewed Creditor {1}.]
        /// </summary>
        [DefaultString("{0} viewed Creditor {1}.")]
        ViewCreditor,

        /// <summary>
        /// [Default String: {0} edited Creditor {1}.]
        /// </summary>
        [DefaultString("{0} edited Creditor {1}.")]
        EditedCreditor,

        /// <summary>
        /// [Default String: {0} opened Print Creditor Listing window.]
        /// </summary>
        [DefaultString("{0} opened Print Creditor Listing window.")]
        OpenedPrintCreditorListingWindow,

        /// <summary>
        /// [Default String: {0} inquired on Print Creditor Listing.]
        /// </summary>
        [DefaultString("{0} inquired on Print Creditor Listing.")]
        InquiredPrintCreditorListing,

        /// <summary>
        /// [Default String: Print Creditor Listing]
        /// </summary>
        [DefaultString("Print Creditor Listing")]
        PrintCreditorListing,

        /// <summary>
        /// [Default String: {0} created new Creditor {1}.]
        /// </summary>
        [DefaultString("{0} created new Creditor {1}.")]
        CreateNewCreditor,

        /// <summary>
        /// [Default String: {0} updated Creditor {1}.]
        /// </summary>
        [DefaultString("{0} updated Creditor {1}.")]
        UpdatedCreditor,

        /// <summary>
        /// [Default String: {0} deleted Creditor {1}.]
        /// </summary>
        [DefaultString("{0} deleted Creditor {1}.")]
        DeleteCreditor
    }
}
