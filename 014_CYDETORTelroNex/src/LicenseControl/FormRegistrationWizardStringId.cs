using CYDETOR.Localization;

namespace CYDETOR.TelroNex.LicenseControl
{
    /// <summary>
    /// Each member's name is the lookup key for its text, and the DefaultString is the text used
    /// when no translation is supplied. Placeholders such as {0} and {1} are filled in by the
    /// caller in argument order, so a translation must keep every placeholder or the formatted
    /// message loses that value. Several texts begin with or contain \n, which the caller relies on
    /// for line breaks: ShowMessage_ViewModuleSetting starts with two of them so it can be appended
    /// directly after a success message. The summary comments repeat each default text and have to
    /// be edited along with it. Members are numbered by their position, so inserting one in the
    /// middle shifts every value after it; any stored or compared numeric value would then point at
    /// a different text. Code_ExpressEdition reads "Express Complete Edition", unlike the plain
    /// ExpressEdition member, so the two are separate keys and are not interchangeable. The reject
    /// message takes the ticket ID as {0} and the reason as {1}.
    /// </summary>
    [LocalizableString]
    internal enum FormRegistrationWizardStringId
    {
        /// <summary>
        /// Ticket ID: {0}
        /// </summary>
        [DefaultString("Ticket ID: {0}")]
        TicketId,

        /// <summary>
        /// Original Edition
        /// </summary>
        [DefaultString("Original Edition")]
        OriginalEdition,

        /// <summary>
        /// Express Edition
        /// </summary>
        [DefaultString("Express Edition")]
        ExpressEdition,

        /// <summary>
        /// Account Edition
        /// </summary>
        [DefaultString("Account Edition")]
        AccountEdition,

        /// <summary>
        /// Basic Edition
        /// </summary>
        [DefaultString("Basic Edition")]
        BasicEdition,

        /// <summary>
        /// Pro Edition
        /// </summary>
        [DefaultString("Pro Edition")]
        ProEdition,

        /// <summary>
        /// Premium Edition
        /// </summary>
        [DefaultString("Premium Edition")]
        PremiumEdition,

        /// <summary>
        /// Ultimate Edition
        /// </summary>
        [DefaultString("Ultimate Edition")]
        UltimateEdition,

        /// <summary>
        /// Enterprise Edition
        /// </summary>
        [DefaultString("Enterprise Edition")]
        EnterpriseEdition,

        /// <summary>
        /// Register by Code
        /// </summary>
        [DefaultString("Register by Code")]
        Code_RegisterByCode,

        /// <summary>
        /// Register
        /// </summary>
        [DefaultString("Register")]
        Code_Register,

        /// <summary>
        /// Express Complete Edition
        /// </summary>
        [DefaultString("Express Complete Edition")]
        Code_ExpressEdition,

        /// <summary>
        /// Express Stock Edition
        /// </summary>
        [DefaultString("Express Stock Edition")]
        Code_ExpressStockEdition,

        /// <summary>
        /// Express Account Edition
        /// </summary>
        [DefaultString("Express Account Edition")]
        Code_ExpressAccountEdition,

        /// <summary>
        /// Express Invoicing Edition
        /// </summary>
        [DefaultString("Express Invoicing Edition")]
        Code_ExpressInvoicingEdition,
        
        /// <summary>
        /// Are you sure to cancel the request?
        /// </summary>
        [DefaultString("Are you sure to cancel the request?")]
        ConfirmMessage_CancelRequest,

        /// <summary>
        /// Registration Data was modified. Do you want to save?
        /// </summary>
        [DefaultString("Registration Data was modified. Do you want to save?")]
        ConfirmMessage_RegistrationDataWasModified,

        /// <summary>
        /// The company name [{0}] in the license file does not match the company name in this form.
        /// </summary>
        [DefaultString("The company name [{0}] in the license file does not match the company name in this form.")]
        ErrorMessage_CompanyNameNotMatch,

        /// <summary>
        /// Invalid license info, it is for TelroNex Accounting version 1.5/1.6.
        /// </summary>
        [DefaultString("Invalid license info, it is for TelroNex Accounting version 1.5/1.6.")]
        ErrorMessage_InvalidLicenseInfo,

        /// <summary>
        /// This Account Book will be registered with the below edition.
        /// </summary>
        [DefaultString("This Account Book will be registered with the below edition.")]
        ShowMessage_AccBookRegisteredWithBelowVersion,

        /// <summary>
        /// Invalid Product ID.
        /// </summary>
        [DefaultString("Invalid Product ID.")]
        ErrorMessage_InvalidProductID,

        /// <summary>
        /// Invalid Dealer Code.
        /// </summary>
        [DefaultString("Invalid Dealer Code.")]
        ErrorMessage_InvalidDealerCode,

        /// <summary>
        /// Empty company name is not allowed. Do you want to edit it?
        /// </summary>
        [DefaultString("Empty company name is not allowed. Do you want to edit it?")]
        ErrorMessage_EmptyCompanyName,

        /// <summary>
        /// Empty address 1 is not allowed. Do you want to edit it?
        /// </summary>
        [DefaultString("Empty address 1 is not allowed. Do you want to edit it?")]
        ErrorMessage_EmptyAddress1,

        /// <summary>
        /// Empty phone 1 is not allowed. Do you want to edit it?
        /// </summary>
        [DefaultString("Empty phone 1 is not allowed. Do you want to edit it?")]
        ErrorMessage_EmptyPhone1,

        /// <summary>
        /// Please choose an Accounting Edition.
        /// </summary>
        [DefaultString("Please choose an Accounting Edition.")]
        ErrorMessage_ChooseAccountingEdition,

        /// <summary>
        /// Please choose a POS Edition.
        /// </summary>
        [DefaultString("Please choose a POS Edition.")]
        ErrorMessage_ChoosePOSEdition,

        /// <summary>
        /// 'Validity of License Code' was not specified.
        /// </summary>
        [DefaultString("'Validity of License Code' was not specified.")]
        ErrorMessage_InvalidValidityOfLicenseCode,

        /// <summary>
        /// Total concurrent network users is zero.
        /// </summary>
        [DefaultString("Total concurrent network users is zero.")]
        ErrorMessage_TotalNetworkUsersIsZero,

        /// <summary>
        /// No Dealer Information is specified.
        /// </summary>
        [DefaultString("No Dealer Information is specified.")]
        ErrorMessage_DealerInfoNotSpecified,

        /// <summary>
        /// No Dealer Name is specified.
        /// </summary>
        [DefaultString("No Dealer Name is specified.")]
        ErrorMessage_DealerNameNotSpecified,

        /// <summary>
        /// No Dealer Phone is specified.
        /// </summary>
        [DefaultString("No Dealer Phone is specified.")]
        ErrorMessage_DealerPhoneNotSpecified,

        /// <summary>
        /// Invalid email address.
        /// </summary>
        [DefaultString("Invalid email address.")]
        ErrorMessage_InvalidEmailAddress,

        /// <summary>
        /// Missing Attention field.
        /// </summary>
        [DefaultString("Missing Attention field.")]
        ErrorMessage_MissingAttentionField,

        /// <summary>
        /// The address 1 [{0}] in the license file does not match the address 1 in this form.
        /// </summary>
        [DefaultString("The address 1 [{0}] in the license file does not match the address 1 in this form.")]
        ErrorMessage_AddressNotMatch,

        /// <summary>
        /// Incomplete License Code.
        /// </summary>
        [DefaultString("Incomplete License Code.")]
        ErrorMessage_IncompleteLicenseCode,

        /// <summary>
        /// Invalid Registration Code.
        /// </summary>
        [DefaultString("Invalid Registration Code.")]
        ErrorMessage_InvalidRegistrationCode,

        /// <summary>
        /// This Registration Code does not match to your current System Currency '{0}'.
        /// </summary>
        [DefaultString("This Registration Code does not match to your current System Currency '{0}'.")]
        ErrorMessage_RegistrationCodeNotMatchSystemCurrency,

        /// <summary>
        /// Fail to connect TelroNex License Server, because of the reason: '{0}'.
        /// </summary>
        [DefaultString("Fail to connect TelroNex License Server, because of the reason: \n'{0}'.")]
        ErrorMessage_FailToConnectTelroNexLicenseServer,

        /// <summary>
        /// This account book has been registered successfully with Permanent License.
        /// </summary>
        [DefaultString("This account book has been registered successfully with Permanent License.")]
        ShowMessage_AccBookRegisteredSuccessfully,

        /// <summary>
        /// This account book has been registered successfully with Temporary License expired on {0}.
        /// </summary>
        [DefaultString("This account book has been registered successfully with Temporary License expired on {0}.")]
        ShowMessage_AccBookRegisteredSuccessfullyWithTransaction,

        /// <summary>
        /// \n\nPlease view Module Setting for a list of registered modules and network users.
        /// </summary>
        [DefaultString("\n\nPlease view Module Setting for a list of registered modules and network users.")]
        ShowMessage_ViewModuleSetting,

        /// <summary>
        /// Request TelroNex License File is saved successfully to {0}.
        /// </summary>
        [DefaultString("Request TelroNex License File is saved successfully to {0}.")]
        ShowMessage_TelroNexLicenseFileSaveSuccessfully,

        /// <summary>
        /// The Registration Info is sent successfully.
        /// </summary>
        [DefaultString("The Registration Info is sent successfully.")]
        ShowMessage_RegistrationInfoSentSuccessfully,

        /// <summary>
        /// The license request has been successfully sent, now is waiting dealer to approve.
        /// </summary>
        [DefaultString("The license request has been successfully sent, now is waiting dealer to approve.")]
        ShowMessage_InternetRequestSuccessfully,

        /// <summary>
        /// The license request has been rejected, because of the reason: \n'{0}'.
        /// </summary>
        [DefaultString("The license request has been rejected, because of the reason: \n'{0}'.")]
        ShowMessage_InternetRequestFail,

        /// <summary>
        /// Your request with Ticket ID:{0} had been rejected by your dealer, 
        /// reason:{1}
        /// </summary>
        [DefaultString("Your request with Ticket ID:{0} had been rejected by your dealer, \nreason:{1}")]
        ShowMessage_InternetRequestReasonReject,

        /// <summary>
        /// Your request is rejected.
        /// </summary>
        [DefaultString("Your request is rejected.")]
        ShowMessage_YourRequestIsRejected,

        /// <summary>
        /// Your request is pending.
        /// </summary>
        [DefaultString("Your request is pending.")]
        ShowMessage_YourRequestIsPending,

        /// <summary>
        /// Your request is cancelled by user.
        /// </summary>
        [DefaultString("Your request is cancelled by user.")]
        ShowMessage_YourRequestIsCancelledByUser,

        /// <summary>
        /// Your request is {0}, but not yet register.
        /// </summary>
        [DefaultString("Your request is {0}, but not yet register.")]
        ShowMessage_InternetApprovedRequestNoRegister,

        /// <summary>
        /// Your request is approved, auto registering license now...
        /// </summary>
        [DefaultString("Your request is approved, auto registering license now...")]
        ShowMessage_InternetApprovedRequestRegister,

        /// <summary>
        /// Please choose any action in this page.
        /// </summary>
        [DefaultString("Please choose any action in this page.")]
        ShowMessage_ChooseActionInThisPage,

        /// <summary>
        /// You can come back to this form to register your license file later.
        /// </summary>
        [DefaultString("You can come back to this form to register your license file later.")]
        ShowMessage_RegisterLicenseFileLater,


    }
}
