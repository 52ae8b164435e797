#pragma warning disable 0618,1591
using System;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Stock.Item
{
	/// <summary>
	/// Not localized, so these names are never shown through DefaultString lookups.
	/// </summary>
	public enum ActionType
	{
		Edit,
		View,
		Delete,
		EasyEdit,
	}
	
	/// <summary>
	/// All is the first member and so the default value of a BOMOption field.
	/// </summary>
	public enum BOMOption
	{
		All,
		RawMaterial,
		FinishedGoods,
	}

	/// <summary>
	/// A three-way filter; All comes first, so an unset field defaults to All rather than to Yes or
	/// No.
	/// </summary>
	public enum ItemSearchAllYesNo
	{
		All,
		Yes,
		No,
	}

	/// <summary>
	/// BaseUOM is zero and so the default.
	/// </summary>
	public enum ItemSearchUOMType
	{
		BaseUOM,
		SalesUOM,
		PurchaseUOM,
		// The cash sale entries' (019) names.
		Sales = SalesUOM, OnlyBaseUOM = BaseUOM,
		// The consignment entry's (019) name: stock balances are kept in the base UOM.
		StockBalance = BaseUOM,
		// The supplier consignment entry's (028) name: its item search lists base-UOM quantities.
		BaseUOMBased = BaseUOM,
		// The goods received note entry's (028) name: a purchase document searches in its purchase UOM.
		TransactionUOM = PurchaseUOM,
	}

    /// <summary>
    /// Shares its name with System.Action once both namespaces are imported, so some references may
    /// need qualifying.
    /// </summary>
    public enum Action
    {
        Find,
        GeneralSearch,
        SelectOneSearch,
        /// <summary>FormItemSearch's name for Find: it returns every ticked ItemCode (UCItemSelector's multi-select).</summary>
        MultiSelectSearch = Find,
        /// <summary>The item inquiry's name for SelectOneSearch: it inquires into one item.</summary>
        Inquiry = SelectOneSearch,
        /// <summary>The stock assembly and assembly order entries' (010) names for Find: they add every ticked item as a detail line.</summary>
        Search = Find, SelectItem = Find,
        /// <summary>The cash sale entries' (019) names for Find: the ticked items come back on OK as detail lines.</summary>
        View = Find, New = Find,
        /// <summary>The cash purchase entry's (028) name for Find, the same use.</summary>
        Create = Find,
        /// <summary>The supplier consignment entry's (028) name for Find: the ticked items are added as detail lines.</summary>
        MultiSelect = Find,
    }
}

namespace CYDETOR.TelroNex.Stock
{
	#region Localized Usage StringId

	/// <summary>
	/// Members after Note take consecutive values from zero, so inserting a member renumbers all
	/// later ones.
	/// </summary>
	[LocalizableString]
	public enum ItemStringId
	{
		[DefaultString("Note")]Note = 0,
		[DefaultString("Further Description")]FurtherDescription,
		[DefaultString("edit")]EditType,
		[DefaultString("Edit")]EditTitle,
        [DefaultString("view")]ViewType,
		[DefaultString("View")]ViewTitle,
        [DefaultString("delete")]DeleteType,
		[DefaultString("Delete")]DeleteTitle,
        [DefaultString("Stock Item")]StockItem,
        [DefaultString("Location")]Location,
        [DefaultString("Stock Group")]StockGroup,
        [DefaultString("Item Group")]ItemGroup,
        [DefaultString("Item Type")]ItemType,
		[DefaultString("No record(s) was selected.")]ShowMessage_RecordNotSelected,
		/// <summary>
		/// The trailing space is kept so the action word can be appended directly.
		/// </summary>
		[DefaultString("Are you sure you want ")]ConfirmMessage_Action,
		[DefaultString("Must select an item first.")]ErrorMessage_SelectItem,
		/// <summary>
		/// The four UOM rate messages share their opening and differ only in the middle sentence;
		/// {0} is filled with the item list.
		/// </summary>
		[DefaultString("At least has two Item UOM rate equal 1 for same item. " +
						"Please correct the Item UOM rate manually. " +
						"The Item you delete before this message already deleted. " +
						"Only the data shown may not accurate until you correct all the Item UOM problem. " +
						"The Item(s) have more then one Item UOM rate equal 1 are : {0}.")]ErrorMessage_ErrorTypeDelete,
		[DefaultString("At least has two Item UOM rate equal 1 for same item. " +
						"Please correct the Item UOM rate manually. " +
						"The Item you inactivate before this message already inactivated. " +
						"Only the data shown may not accurate until you correct all the Item UOM problem. " +
						"The Item(s) have more then one Item UOM rate equal 1 are : {0}.")]ErrorMessage_ErrorTypeInactivate,
		[DefaultString("At least has two Item UOM rate equal 1 for same item. " +
						"Please correct the Item UOM rate manually. " +
						"The data you create or edit before this message already been saved. " +
						"Only the data shown may not accurate until you correct all the Item UOM problem. " +
						"The Item(s) have more then one Item UOM rate equal 1 are : {0}.")]ErrorMessage_ErrorTypeSave,
		[DefaultString("At least has two Item UOM rate equal 1 for same item. " +
						"Please correct the Item UOM rate manually. " +
						"The result you search previously will not keep. " +
						"The Item(s) have more then one Item UOM rate equal 1 are : {0}.")]ErrorMessage_ErrorTypeSearch,
		[DefaultString("Previouslly have two Item UOM rate equal 1 for same item. " +
						"Now already been corrected. " +
						"Please refresh the data grid and search all your result again to prevent this message box show again.")]ErrorMessage_ItemUOMSame,
		
		[DefaultString("No ItemCode and UOM provided.")] ShowMessage_NoItemCodeAndUOM,
		/// <summary>
		/// {0} takes the item code and {1} the UOM, in that order.
		/// </summary>
		[DefaultString("ItemCode is {0} & UOM is {1}.")] ShowMessage_ItemCodeAndUOM,
	}


	#endregion Localized String
}
