/*
 * Declares localizable text keys for inquiry, invoicing, price history, POS lookup, license and
 * report code. Each enum member carries its default text in a DefaultString attribute, so callers
 * name a text by its member rather than by a literal. Texts with {0}, {1} or {2} are composite
 * format strings, and their arguments must come in that order. Some enums add alias members that
 * reuse an earlier member's value. The price history namespace also declares two change-callback
 * delegates and a filter enum.
 */
using System;

using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Inquiry
{
	#region UserControlsStringId
	/// <summary>
	/// No member sets a value, so values count up from zero in declaration order. Inserting a
	/// member in the middle shifts the value of every member after it.
	/// </summary>
	[LocalizableString]
	public enum UserControlsStringId
	{
        [DefaultString("Data was modified, do you want to save changes?")]
        SaveDataModified,

        //WinFormUI
        [DefaultString("Save")]
        Save,
        [DefaultString("Note")]
        Note,
        [DefaultString("Edit Note")]
        EditNote,
        /// <summary>
        /// ViewCaption and EditCaption each take one argument; formatting ViewCaption with "Note"
        /// gives "View Note - [ Read Only ]".
        /// </summary>
        [DefaultString("View {0} - [ Read Only ]")]
        ViewCaption,
        [DefaultString("Edit {0}")]
        EditCaption,
        [DefaultString("DebtorCode:")]
        DebtorCode,
        [DefaultString("CreditorCode")]
        CreditorCode,

        /// <summary>
        /// EditCreditor and EditDebtor each take one argument, placed after the colon and space.
        /// </summary>
        [DefaultString("Edit Creditor: {0}")]
        EditCreditor,
        [DefaultString("Edit Debtor: {0}")]
        EditDebtor,

        [DefaultString("Edit Note from Instant Info.")]
        EditNoteFromInstantInfo,

		#region ShowMessaged

		/// <summary>
		/// The "No …" messages take no arguments; each pairs with a "… is {0}" message below that
		/// names the same fields.
		/// </summary>
		[DefaultString("No ItemCode provided.")]
		ShowMessage_NoItemCode,

		[DefaultString("No UOM provided.")]
		ShowMessage_NoUOM,

		[DefaultString("No AccNo provided.")]
		ShowMessage_NoAccNo,

		[DefaultString("No BranchCode provided.")]
		ShowMessage_NoBranchCode,

		[DefaultString("No ItemCode and UOM provided.")]
		ShowMessage_NoItemCodeAndUOM,

		[DefaultString("No AccNo & BranchCode provided.")]
		ShowMessage_NoAccNoAndBranchCode,

		[DefaultString("No ItemCode, AccNo and BranchNo provided.")]
		ShowMessage_NoItemCode_AccNo_BranchNo,

		[DefaultString("No AccNo, ItemCode and UOM provided.")]
		ShowMessage_NoAccNo_ItemCode_UOM,

		[DefaultString("AccNo is {0}.")]
		ShowMessage_AccNo,

		[DefaultString("ItemCode is {0}.")]
		ShowMessage_ItemCode,

		[DefaultString("ItemCode is {0} & UOM is {1}.")]
		ShowMessage_ItemCodeAndUOM,

		[DefaultString("AccNo is {0} & BranchCode is {1}.")]
		ShowMessage_AccNoAndBranchCode,

		/// <summary>
		/// Arguments go in item code, account number, branch order; passing account number first
		/// would print it after "ItemCode is".
		/// </summary>
		[DefaultString("ItemCode is {0}, AccNo is {1}, BranchNo is {2}.")]
		ShowMessage_ItemCode_AccNo_BranchNo,

		/// <summary>
		/// Unlike the message above, this one puts the account number first, so its argument order
		/// differs: AccNo, ItemCode, UOM.
		/// </summary>
		[DefaultString("AccNo is {0}, ItemCode is {1} & UOM is {2}.")]
		ShowMessage_AccNo_ItemCode_UOM,

        /// <summary>
        /// Takes one argument that is placed after "Total have".
        /// </summary>
        [DefaultString("Total have {0} provided.")]
        ShowMessage_TotalProvided,

		#endregion

		#region Error Message
		/// <summary>
		/// ErrorMessage_ImageNotFound and ErrorMessage_ImageFormatIncorrect each take one argument.
		/// ErrorMessage_ErrorLoadingImage takes none, and its leading space is part of the stored
		/// text.
		/// </summary>
		[DefaultString("Image file ({0}) cannot found. The image will not loaded.")]
		ErrorMessage_ImageNotFound,

		[DefaultString("The image format ({0}) is incorect. The image will not loaded.")]
		ErrorMessage_ImageFormatIncorrect,

		[DefaultString(" Error while loading Image file. Image file will not loaded.")]
		ErrorMessage_ErrorLoadingImage,

		[DefaultString("Invalid file type. Not drill down function will available.")]
		ErrorMessage_InvalidFileType,

        /// <summary>
        /// Takes no arguments.
        /// </summary>
        [DefaultString("Save failed. This note have been edit by others user, please refresh it again.")]
        ErrorMessage_SaveFailed,

		#endregion

	}
	#endregion
}

namespace CYDETOR.TelroNex.Invoicing
{
	#region FormPartialMatchItemCodeStringId
	/// <summary>
	/// The real members hold values 0 to 4; every alias below reuses value 3 or 4. ToString or
	/// Enum.GetName on value 3 may return any of its names, so code should compare values, not
	/// names. A new member without an explicit value must go before the aliases. Placed right after
	/// InvalidItem, it would take value 4 and collide with MessageNoMatchingItemCode.
	/// </summary>
	[LocalizableString]
	public enum FormPartialMatchItemCodeStringId
	{
        /// <summary>
        /// Both this text and PartialMatchDescription take one argument, placed where the text
        /// shows {0}.
        /// </summary>
        [DefaultString("Item code {0} does not exist, you can choose from the following partial match item codes.")]
        ItemCodeNotExist,
        [DefaultString("Item description {0} does not mPlease choose from the following partial match item description.")]
        PartialMatchDescription,
        [DefaultString("Please choose from the following all items.")]
        PartialMatchAllItems,
        [DefaultString("Invalid or inactive item code.")]
        ErrorMessage_InvalidOrInactiveItemCode,
        [DefaultString("No matching item code.")]
        MessageNoMatchingItemCode,
        // Names parts 008 and 026 read (aliases, same value).
        InvalidItem = ErrorMessage_InvalidOrInactiveItemCode, ItemCodeNotFound = ErrorMessage_InvalidOrInactiveItemCode,
        // The assembly order entry's (010) name for the same text (alias, same value).
        NoMatchingItemCodeError = MessageNoMatchingItemCode,
        // The cash sale entry's (019) name (alias, same value).
        Message_InvalidItemCode = ErrorMessage_InvalidOrInactiveItemCode,
        // The purchase order entry's (028) name (alias, same value).
        InvalidItemCode = ErrorMessage_InvalidOrInactiveItemCode,
        // The cash purchase entry's (028) name (alias, same value).
        ItemExMessage = ErrorMessage_InvalidOrInactiveItemCode,
        // The consignment and POS cash sale entries' (019) names (aliases, same value).
        NoRecord = MessageNoMatchingItemCode, ErrorNoPartialMatchItemCodeFound = MessageNoMatchingItemCode,
        // The supplier consignment entry's (028) name (alias, same value).
        NotFoundItemCode = MessageNoMatchingItemCode,
        // The goods received note entry's (028) name (alias, same value).
        FetchNoRecord = MessageNoMatchingItemCode,
	}
	#endregion

    #region UCCSGNLocalizedId
    /// <summary>
    /// The texts match members of UserControlsStringId, but this is a separate type with values 0
    /// and 1. In UserControlsStringId, ShowMessage_NoAccNoAndBranchCode is 16, so converting
    /// between the two enums by number picks the wrong text.
    /// </summary>
    [LocalizableString]
    public enum UCCSGNLocalizedId
    {
        #region ShowMessaged

        [DefaultString("No AccNo & BranchCode provided.")]
        ShowMessage_NoAccNoAndBranchCode,

        [DefaultString("AccNo is {0} & BranchCode is {1}.")]
        ShowMessage_AccNoAndBranchCode,

        #endregion
    }
    #endregion
}

namespace CYDETOR.TelroNex.Invoicing.PriceHistory
{
	/// <summary>
	/// Callback signature that carries only the new account number.
	/// </summary>
	public delegate void AccNoChanged(string accNo);

	/// <summary>
	/// Callback signature that carries the item code and uom together as one pair.
	/// </summary>
	public delegate void ItemCodeChanged(string itemCode, string uom);

	/// <summary>
	/// Values are None 0, Item 1 and AccNo 2, with ItemInquiry also 1. A member appended after
	/// ItemInquiry without a value would get 2 and equal AccNo.
	/// </summary>
	public enum FilterType
	{
		None,
		Item,
		AccNo,
		// The item inquiry's name for the item panel (alias, same value).
		ItemInquiry = Item,
	}

	#region UCPriceHistoryLocalizedId
	/// <summary>
	/// Each of the three price history enums has its own FurtherDescription at value 0. Changing
	/// one enum's default text does not change the others.
	/// </summary>
	[LocalizableString]
	public enum UCPriceHistoryLocalizedId
	{
		#region Column Caption
		[DefaultString("Further Description")]
		FurtherDescription,

		#endregion

		#region ShowMessaged

		[DefaultString("No ItemCode, AccNo and BranchNo provided.")]
		ShowMessage_NoItemCode_AccNo_BranchNo,

		[DefaultString("ItemCode is {0}, AccNo is {1}, BranchNo is {2}.")]
		ShowMessage_ItemCode_AccNo_BranchNo,

		#endregion

	}
	#endregion

	#region UCPurchasePriceHistoryLocalizedId
	[LocalizableString]
	public enum UCPurchasePriceHistoryLocalizedId
	{
		#region Column Caption
		[DefaultString("Further Description")]
		FurtherDescription,

		#endregion

		#region ShowMessaged

		/// <summary>
		/// Takes no arguments; ShowMessage_ItemCode_BranchNo below takes two, item code then branch
		/// number.
		/// </summary>
		[DefaultString("No ItemCode and BranchNo provided.")]
		ShowMessage_NoItemCode_BranchNo,

		[DefaultString("ItemCode is {0}, BranchNo is {1}.")]
		ShowMessage_ItemCode_BranchNo,

		#endregion

	}
	#endregion

	#region UCLastThreePurchaseLocalizedId
	/// <summary>
	/// ShowMessage_ItemCode takes one argument; ShowMessage_NoItemCode takes none.
	/// </summary>
	[LocalizableString]
	public enum UCLastThreePurchaseLocalizedId
	{
		#region Column Caption
		[DefaultString("Further Description")]
		FurtherDescription,

		#endregion

		#region ShowMessaged
		[DefaultString("No ItemCode provided.")]
		ShowMessage_NoItemCode,

		[DefaultString("ItemCode is {0}.")]
		ShowMessage_ItemCode,

		#endregion

	}
	#endregion
}

namespace CYDETOR.TelroNex.POSLookupEditBuilder
{
	#region POSLookupEditBuilderStringId

	/// <summary>
	/// Values follow declaration order from TerminalID at 0 to AutoPromptType at 13.
	/// </summary>
	[LocalizableString]
	public enum POSLookupEditBuilderStringId
	{
		[DefaultString("TerminalID")]
		TerminalID,

		[DefaultString("Description")]
		Description,

		[DefaultString("Outlet")]
		Outlet,

		[DefaultString("UserID")]
		UserID,

		[DefaultString("Name")]
		Name,

		[DefaultString("PromoterID")]
		PromoterID,

		[DefaultString("DocNo")]
		DocNo,

		[DefaultString("DebtorCode")]
		DebtorCode,

		[DefaultString("PromotionCode")]
		PromotionCode,

		[DefaultString("Voucher Type")]
		VoucherType,

		[DefaultString("Debit Card ID")]
		DebitCardID,

		[DefaultString("User Group ID")]
		UserGroupID,

		[DefaultString("Auto Prompt ID")]
		AutoPromptID,

		[DefaultString("Auto Prompt Type")]
		AutoPromptType,

	}
	#endregion

	#region MultiSelectTerminalStringId

	/// <summary>
	/// This enum and the five multi-select enums after it declare the same two members with the
	/// same texts, but each is a distinct type. Selected formatted with 3 reads "3 selected";
	/// ErrorMessage_NothingSelected takes no arguments.
	/// </summary>
	[LocalizableString]
	public enum MultiSelectTerminalStringId
	{
		[DefaultString("{0} selected")]
		Selected,

		[DefaultString("Nothing was selected.")]
		ErrorMessage_NothingSelected,
	}
	#endregion

	#region MultiSelectPosUserStringId

	[LocalizableString]
	public enum MultiSelectPosUserStringId
	{
		[DefaultString("{0} selected")]
		Selected,

		[DefaultString("Nothing was selected.")]
		ErrorMessage_NothingSelected,
	}
	#endregion

	#region MultiSelectPromoterStringId

	[LocalizableString]
	public enum MultiSelectPromoterStringId
	{
		[DefaultString("{0} selected")]
		Selected,

		[DefaultString("Nothing was selected.")]
		ErrorMessage_NothingSelected,
	}
	#endregion

	#region MultiSelectPosDocNoStringId

	[LocalizableString]
	public enum MultiSelectPosDocNoStringId
	{
		[DefaultString("{0} selected")]
		Selected,

		[DefaultString("Nothing was selected.")]
		ErrorMessage_NothingSelected,
	}
	#endregion

	#region MultiSelectPromotionStringId

	[LocalizableString]
	public enum MultiSelectPromotionStringId
	{
		[DefaultString("{0} selected")]
		Selected,

		[DefaultString("Nothing was selected.")]
		ErrorMessage_NothingSelected,
	}

	#endregion

	#region MultiSelectPosCreditCardStringId

	[LocalizableString]
	public enum MultiSelectPosCreditCardStringId
	{
		[DefaultString("{0} selected")]
		Selected,

		[DefaultString("Nothing was selected.")]
		ErrorMessage_NothingSelected,
	}

	#endregion
}

namespace CYDETOR.TelroNex.LicenseControl
{
	#region RegistrationInfoStringId

	/// <summary>
	/// Being internal, these keys can be used only inside this assembly. None of the seven texts
	/// takes format arguments.
	/// </summary>
	[LocalizableString]
	internal enum RegistrationInfoStringId
	{
		[DefaultString("Invalid Registration Info Rows Count.")]
		ErrorMessage_InvalidRegistrationInfo,

		[DefaultString("No Registration Info Signature found.")]
		ErrorMessage_NoRegistrationInfoFound,

		[DefaultString("Invalid Registration Info Signature.")]
		ErrorMessage_InvalidRegistrationInfoSignature,

		[DefaultString("Invalid License Info Rows Count.")]
		ErrorMessage_InvalidLicenseInfo,

		[DefaultString("No License Info Signature found.")]
		ErrorMessage_NoLicenseInfoFound,

		[DefaultString("Invalid License Info Signature.")]
		ErrorMessage_InvalidLicenseInfoSignature,

		[DefaultString("The license file is expired.")]
		ErrorMessage_LicenseFileExpired,
	}

	#endregion
}

namespace CYDETOR.TelroNex.Report
{
	#region DocumentReportDataSetStringId

	[LocalizableString]
	internal enum DocumentReportDataSetStringId
	{
		/// <summary>
		/// The first three texts begin with a digit and end with a colon and two spaces, and
		/// callers receive those characters as part of the text.
		/// </summary>
		[DefaultString("1 Main Data:  ")]
		Report_DD_MainData,

		[DefaultString("2 Base Data:  ")]
		Report_DD_BaseData,

		[DefaultString("9 Don't Use:  ")]
		Report_DD_Obsolete,

		/// <summary>
		/// These four texts take no arguments and have no leading digit or trailing spaces.
		/// </summary>
		[DefaultString("Company Profile")]
		Report_DD_CompanyProfile,
		
		[DefaultString("Current User")]
		Report_DD_CurrentUser,

		[DefaultString("Report Option")]
		Report_DD_ReportOption,

		[DefaultString("Advanced Search Criteria")]
		Report_DD_AdvancedSearchCriteria,

	}

	#endregion
}
