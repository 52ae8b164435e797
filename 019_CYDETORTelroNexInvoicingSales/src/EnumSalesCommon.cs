using System;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.Invoicing.Sales
{
	/// <summary>
	/// TransferFrom
	/// </summary>
	public enum TransferFrom
	{
		/// <summary>
		/// Quotation
		/// </summary>
		Quotation,
		/// <summary>
		/// SalesOrder
		/// </summary>
		SalesOrder,
		/// <summary>
		/// DeliveryOrder
		/// </summary>
		DeliveryOrder,
		/// <summary>
		/// Invoice
		/// </summary>
		Invoice
	}

	/// <summary>
	/// SalesCommonStringId
	/// </summary>
	[Localization.LocalizableString]
	public enum SalesCommonStringId
	{
		/// <summary>OK</summary>
		[Localization.DefaultString("OK")]
		OK,
		/// <summary>Invalid FOC Quantity for Item Code:{0} in FromDocNo: {1}</summary>
		[Localization.DefaultString("Invalid FOC Quantity for Item Code:{0} in FromDocNo: {1}")]
		ErrorMessage_InvalidFOCQuantity,
		/// <summary>New Quantity is more than remaining quantity for Item Code:{0} in FromDocNo: {1}</summary>
		[Localization.DefaultString("New Quantity is more than remaining quantity for Item Code:{0} in FromDocNo: {1}")]
		ErrorMessage_NewQuantityMoreThanRemainQuantity,
		/// <summary>Either no item found or item already full transferred at DocNo {0}.</summary>
		[Localization.DefaultString("Either no item found or item already full transferred at DocNo {0}.")]
		ErrorMessage_ItemNotFoundOrFullTransferred,
		/// <summary>Item Package not found.</summary>
		[Localization.DefaultString("Item Package not found.")]
		ErrorMessage_ItemPackageNotFound,
		/// <summary>Invalid transfer document.</summary>
		[Localization.DefaultString("Invalid transfer document.")]
		ErrorMessage_InvalidTransferDoc,
		/// <summary>Debtor Code is empty.</summary>
		[Localization.DefaultString("Debtor Code is empty.")]
		ErrorMessage_DebtorCodeIsEmpty,
		/// <summary>Item Code has not set, cannot add Serial Number Transaction Record.</summary>
		[Localization.DefaultString("Item Code has not set, cannot add Serial Number Transaction Record.")]
		ErrorMessage_UnableAddSerialNumber,
		/// <summary>The item code does not have serial number control.</summary>
		[Localization.DefaultString("The item code does not have serial number control.")]
		ErrorMessage_NoSerialNumberControl,
		/// <summary>Request to manager to approve this document has failed, please try again by click the 'Request again' button</summary>
		[Localization.DefaultString("Request to manager to approve this document has failed, please try again by click the 'Request again' button")]
		ErrorMessage_RequestFail,
		/// <summary>This user does not have the permission to approve the document and the outstanding amount exceeded the increased credit limit by {0}.</summary>
		[Localization.DefaultString("This user does not have the permission to approve the document and the outstanding amount exceeded the increased credit limit by {0}.")]
		ErrorMessage_NoPermissionToApproveCreditLimitViolation,
		/// <summary>This user does not have the permission to approve the document and the overdue outstanding amount exceeded the increased overdue limit by {0}.</summary>        
		[Localization.DefaultString("This user does not have the permission to approve the document and the overdue outstanding amount exceeded the increased overdue limit by {0}.")]
		ErrorMessage_NoPermissionToApproveOverdueLimitViolation,
		/// <summary>Invalid username or password.</summary>
		[Localization.DefaultString("Invalid username or password.")]
		ErrorMessage_InvalidUsernamePassword,
		/// <summary>footerIndex must be 1 or 2 or 3.</summary>
		[Localization.DefaultString("footerIndex must be 1 or 2 or 3.")]
		ErrorMessage_FooterIndex,
		/// <summary>FOC qty To be transfered > Remaining FOC qty.</summary>
		[Localization.DefaultString(" FOC qty To be transfered > Remaining FOC qty.")]
		ErrorMessage_FOCqty,
		/// <summary>Only 4 Doc Type Support (QT, SO, DO, IV).</summary>
		[Localization.DefaultString("Only 4 Doc Type Support (QT, SO, DO, IV).")]
		ErrorMessage_Only4DocType,
		/// <summary>Knockoff Amount more than Net Amount.</summary>
		[Localization.DefaultString("Knockoff Amount more than Net Amount.")]
		ErrorMessage_KnockoffAmountMoreThanNetAmount,
		/// <summary>This ItemCode : {0} do not have enough stock, do you want to use Item Replacement?</summary>
		[Localization.DefaultString("This ItemCode : {0} do not have enough stock, do you want to use Item Replacement?")]
		ConfirmMessage_NotEnoughStock,
		/// <summary>No transfer details</summary>
		[Localization.DefaultString("No transfer details")]
		Code_NoTransferDetails,
		/// <summary>{0} {1} which has violated credit limit by {2} was approved by user {3} remotely.</summary>
		[Localization.DefaultString("{0} {1} which has violated credit limit by {2} was approved by user {3} remotely.")]
		ApprovedCreditLimitRemotely,
		/// <summary>{0} {1} which has violated credit limit by {2} was approved by user {3} locally.</summary>
		[Localization.DefaultString("{0} {1} which has violated credit limit by {2} was approved by user {3} locally.")]
		ApprovedCreditLimitLocally,
		/// <summary>{0} {1} which has violated overdue limit by {2} was approved by user {3} remotely.</summary>
		[Localization.DefaultString("{0} {1} which has violated overdue limit by {2} was approved by user {3} remotely.")]
		ApprovedOverdueLimitRemotely,
		/// <summary>{0} {1} which has violated overdue limit by {2} was approved by user {3} locally.</summary>
		[Localization.DefaultString("{0} {1} which has violated overdue limit by {2} was approved by user {3} locally.")]
		ApprovedOverdueLimitLocally,
		/// <summary>Total Cost must be a zero or positive value.</summary>
		[Localization.DefaultString("Total Cost must be a zero or positive value.")]
		InfoMessage_PositiveValue,
		/// <summary>Invalid value!</summary>
		[Localization.DefaultString("Invalid value!")]
		InfoMessage_InvalidValue,
		/// <summary>ItemCode {0} is having this several Replacement Item.</summary>
		[Localization.DefaultString("ItemCode {0} is having this several Replacement Item.")]
		InfoMessage_ReplacementItem,
		/// <summary>Please select one of the item code above.</summary>
		[Localization.DefaultString("Please select one of the item code above.")]
		InfoMessage_SelectItemCode,
		/// <summary>Your request to approve this document has been accepted. Click 'OK' to continue.</summary>
		[Localization.DefaultString("Your request to approve this document has been accepted. Click 'OK' to continue.")]
		InfoMessage_RequestAccepted,
		/// <summary>Your request to approve this document has been rejected. Please contact your manager.</summary>
		[Localization.DefaultString("Your request to approve this document has been rejected. Please contact your manager.")]
		InfoMessage_RequestRejected,
		/// <summary>Please enter UserName.</summary>
		[Localization.DefaultString("Please enter UserName.")]
		InfoMessage_UserName,
		/// <summary>Please enter Password.</summary>
		[Localization.DefaultString("Please enter Password.")]
		InfoMessage_Password,
		/// <summary>This document is either not yet approved by manager or invalid password.</summary>
		[Localization.DefaultString("This document is either not yet approved by manager or invalid password.")]
		InfoMessage_DocumentNotYetApproved,
		/// <summary>Please provide a user name and password to approve this Credit Limit Violation:</summary>
		[Localization.DefaultString("Please provide a user name and password to approve this Credit Limit Violation:")]
		InfoMessage_CreditLimitViolation,
		/// <summary>Please provide a user name and password to approve this Overdue Limit Violation:</summary>
		[Localization.DefaultString("Please provide a user name and password to approve this Overdue Limit Violation:")]
		InfoMessage_OverdueLimitViolation,
		/// <summary>Please Select Record(s) To Apply To ..</summary>
		[Localization.DefaultString("Please Select Record(s) To Apply To ..")]
		InfoMessage_Records,
		/// <summary>You have copied multiple sources from different Debtor Code. Do you still want to continue?\nOnce continue and it will get the last selected row of Debtor Code to master data.</summary>        
        [Localization.DefaultString("You have copied multiple sources from different Debtor Code. Do you still want to continue?\nOnce continue and it will get the last selected row of Debtor Code to master data.")]
        ConfirmMessage_CopyFromDifferentDebtorCode,
        /// <summary>
        /// These members take their numeric values from declaration order, so inserting or
        /// reordering entries here shifts every later value. {0} is the only format argument,
        /// placed before the word "Code".
        /// </summary>
        [Localization.DefaultString("{0} Code")]
        InfoMessage_TaxCodeDisplayName,
        /// <summary>
        /// The default text is the same as InfoMessage_DetailTaxRateDisplayName. The two keep
        /// separate ids so each can be translated on its own; merging them would remove that
        /// choice.
        /// </summary>
        [Localization.DefaultString("{0} Rate")]
        InfoMessage_TaxRateDisplayName,
        /// <summary>
        /// The default is just the placeholder, so the untranslated result equals the argument
        /// passed in. A translation can still add words around it.
        /// </summary>
        [Localization.DefaultString("{0}")]
        InfoMessage_TaxDisplayName,
        /// <summary>
        /// The word "Local" comes before the argument. A translation may move {0}, but should keep
        /// exactly one placeholder so every caller's single argument still fits.
        /// </summary>
        [Localization.DefaultString("Local {0}")]
        InfoMessage_LocalTaxDisplayName,
        /// <summary>
        /// This holds a single {0}, which is filled the same way as the other tax captions here.
        /// </summary>
        [Localization.DefaultString("Exclusive {0}")]
        InfoMessage_ExTaxDisplayName,
        /// <summary>
        /// This is the only tax caption with no placeholder. Any argument supplied is ignored by
        /// string formatting, so the text stays fixed. A translation that adds {0} would fail if
        /// the caller passes no argument.
        /// </summary>
        [Localization.DefaultString("Sub-Total (ex)")]
        InfoMessage_TotalExTaxDisplayName,
        /// <summary>
        /// Combines the "Local" and "Exclusive" prefixes around the same single argument.
        /// </summary>
        [Localization.DefaultString("Local Exclusive {0}")]
        InfoMessage_LocalExTaxDisplayName,
        /// <summary>
        /// "Adjustment" follows the argument. A translation must keep a single {0}.
        /// </summary>
        [Localization.DefaultString("{0} Adjustment")]
        InfoMessage_TaxAdjustmentDisplayName,
        /// <summary>
        /// This is the local-currency counterpart of InfoMessage_TaxAdjustmentDisplayName, with one
        /// argument.
        /// </summary>
        [Localization.DefaultString("Local {0} Adjustment")]
        InfoMessage_LocalTaxAdjustmentDisplayName,
        /// <summary>
        /// The abbreviated "Ex." prefix keeps the caption short. It is kept separate from
        /// InfoMessage_ExTaxDisplayName, whose default reads "Exclusive {0}".
        /// </summary>
        [Localization.DefaultString("Ex. {0}")]
        InfoMessage_TaxChargeDisplayName,
        /// <summary>
        /// "Total" comes before the single argument.
        /// </summary>
        [Localization.DefaultString("Total {0}")]
        InfoMessage_TotalTaxDisplayName,
        /// <summary>
        /// The argument comes first and is followed by "Permit No.".
        /// </summary>
        [Localization.DefaultString("{0} Permit No.")]
        InfoMessage_TaxPermitNoDisplayName,
        /// <summary>
        /// The argument comes first and is followed by "Export Country".
        /// </summary>
        [Localization.DefaultString("{0} Export Country")]
        InfoMessage_TaxExportCountry,
        /// <summary>
        /// The argument comes first and is followed by "Currency".
        /// </summary>
        [Localization.DefaultString("{0} Currency")]
        InfoMessage_TaxCurrencyCode,
        /// <summary>
        /// The argument comes first and is followed by "Currency Rate". This text begins with the
        /// same words as InfoMessage_TaxCurrencyCode, so choose the member by its id rather than by
        /// matching text.
        /// </summary>
        [Localization.DefaultString("{0} Currency Rate")]
        InfoMessage_TaxCurrencyRate,
		/// <summary>
		/// The detail-level captions begin here. This one prefixes "Detail" to the argument, unlike
		/// the header-level caption, which appends "Code".
		/// </summary>
		[Localization.DefaultString("Detail {0}")]
		InfoMessage_DetailTaxCodeDisplayName,
		/// <summary>
		/// Same default as InfoMessage_TaxRateDisplayName, but kept as its own id so detail
		/// captions can be translated apart from header ones.
		/// </summary>
		[Localization.DefaultString("{0} Rate")]
		InfoMessage_DetailTaxRateDisplayName,
		/// <summary>
		/// Like InfoMessage_TaxDisplayName, the default is only the placeholder, so the
		/// untranslated result is the argument unchanged.
		/// </summary>
		[Localization.DefaultString("{0}")]
		InfoMessage_DetailTaxDisplayName,
		/// <summary>
		/// This is the last member and carries no trailing comma. Adding a member after it requires
		/// adding the comma here.
		/// </summary>
		[Localization.DefaultString("{0} Code Desc")]
		InfoMessage_DetailTaxDescDisplayName
	}
}
