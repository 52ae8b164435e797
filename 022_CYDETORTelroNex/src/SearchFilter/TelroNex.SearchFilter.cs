namespace CYDETOR.TelroNex.SearchFilter
{
	using System;
	using System.Collections;
	using CYDETOR.Data;
	using CYDETOR.Localization;

	#region Enum
	#region FilterControlType
	/// <summary>
	/// Define filter control type
	/// </summary>
	public enum FilterControlType
	{
		/// <summary>
		/// Values are implicit, counting from None = 0 in declared order. Append new members at the
		/// end, because inserting one renumbers every member after it.
		/// </summary>
		None, SalesAgent, PurchaseAgent, DebtorType, CreditorType, Area, Creditor, Currency, Date, Time, DateTime, Debtor, Department,
		DisplayTerm, JournalType, ItemGroup, Item, Location, Project, User, CashBook, JournalEntry, Quotation, SalesOrder, DeliveryOrder,
		Invoice, CashSale, DebitNote, CreditNote, CancelSO, DeliveryReturn, RequestQuotation, PurchaseOrder, GoodsReceive, PurchaseInvoice,
		CashPurchase, PurchaseReturn, CancelPO, GoodsReturn, StockTransfer, StockAdjustment, StockIssue, StockReceive, StockWriteOff, StockUOMConversion,
		UpdateStockCost, StockAssembly, StockAssemblyOrder, Consignment, SupplierConsignment, ItemType, TaxType, PaymentMethod,
		CashBookEntrySearchAccount, ARInvoice, ARDN, ARCN, ARPayment, ARRefund, ARDeposit, ARAPContra, APInvoice, APDN,
		APCN, APPayment, APRefund, APDeposit, PriceCategory, ShippingMethod, BonusPointRedemption, JournalEntrySearchAccount, Member,
		BonusPointAdjustment, Custom,
		/// <summary>
		/// GL account lookup of the ledger criteria (account and control account filters); the
		/// ledger names its project and department lookups ctProjectCombo and ctDeptCombo.
		/// </summary>
		ctAccountCombo, ctProjectCombo = Project, ctDeptCombo = Department,
		// Other names callers use (aliases, same values): FormAdvancedSearch's search-account
		// selectors and FormItemAdvSearch's item group and item type lookups.
		CashBookEntryAccount = CashBookEntrySearchAccount, JournalEntryAccount = JournalEntrySearchAccount,
		ItemGroupLookupEdit = ItemGroup, ItemTypeLookupEdit = ItemType,
		// The audit trail inquiry's user filter and the serial number tools' item filter.
		UserLOV = User, StockItem = Item,
		/// <summary>
		/// A plain text box (part 026's serial number and item package criteria).
		/// </summary>
		Text = ctAccountCombo + 1,
		// The single-value lookups of part 026's price history and item package criteria (aliases,
		// same values: the lookups are the same).
		SingleDebtorCode = Debtor, SingleSalesAgent = SalesAgent, SingleArea = Area, SingleDebtorType = DebtorType,
		SingleCreditorCode = Creditor, SingleCreditorType = CreditorType, SinglePurchaseAgent = PurchaseAgent,
		SingleItemCode = Item, SingleItemType = ItemType, SingleLocation = Location, SearchPanelItemCode = Item,
		// The pocket PC sync profile's account, agent, area, item, item group and location filters.
		PocketSendDebtor = Text + 1, PocketSendCreditor, PocketSendSalesAgent, PocketSendPurchaseAgent, PocketSendArea,
		PocketSendItemStock, PocketSendItemGroupStock, PocketSendLocation,
		// The GL (021) criteria's names: account, project, department, user, tax type, currency and
		// journal entry lookups, and the text box.
		Account = ctAccountCombo, AccountNo = ctAccountCombo, GLAccount = ctAccountCombo, _Account = ctAccountCombo,
		ProjectNo = Project, _Project = Project, ProjectSelectControl = Project,
		DepartmentNo = Department, _Department = Department, DepartmentSelectControl = Department,
		DateRange = Date, UserID = User, _JournalEntry = JournalEntry, _TaxType = TaxType, TaxTypeComboBox = TaxType,
		DocumentCurrency = Currency, TextBox = Text,
		// The typed-in (auto-complete) code boxes of 006's monthly GST taxable amount criteria.
		AutoCompleteControl = Text,
		// Other names of the stock reports, their criteria and the global price change's search boxes.
		ItemSKUBaseSearchBox = Item, ItemGroupSearchBox = ItemGroup, ItemTypeSearchBox = ItemType, TaxTypeSearchBox = TaxType,
		// Names the manufacturing (010) and business flow (003) criteria use (aliases, same values).
		FCT_DATE = Date, DateSelection = Date, DateTimeRange = Date, FCT_DATETIME = DateTime, Timestamp = DateTime,
		FCT_DEPARTMENT = Department, DepartmentNoEditor = Department, DepartmentTextBox = Department, txtDepartmentSearchText = Department,
		FCT_LOCATION = Location, LocationEditor = Location, LocationTextBox = Location, txtLocationSearchText = Location,
		FCT_PROJECT = Project, ProjectNoEditor = Project, ProjectTextBox = Project, txtProjectSearchText = Project,
		FCT_STOCKITEM = Item, ItemCode = Item, ItemCodeEditor = Item, ItemTextBox = Item, SingleItem = Item, txtItemCodeSearchText = Item,
		ItemGroupEditor = ItemGroup, cmbItemGroup = ItemGroup, ItemTypeEditor = ItemType, chkListItemType = ItemType,
		FCT_USER = User, UserIDTextBox = User, UserList = User, SingleCreditor = Creditor, SingleDebtor = Debtor,
		FCT_TEXT = Text, txtReferenceSearchText = Text, DocNoTextBox = Text, Agent = SalesAgent, Term = DisplayTerm, CreditTerm = DisplayTerm,
		ASMORDER = StockAssemblyOrder, AssemblyOrderNo = StockAssemblyOrder, SalesOrderNo = SalesOrder, SalesOrderTransaction = SalesOrder,
		DocNo = Text, DocNoSelection = Text,
		// The stock assembly order number lookup of its reporting criteria (part 010).
		ProgrammaticalSingleObjectWithDesc = StockAssemblyOrder,
		// The financial statements' (005, 016) project and department selectors.
		ProjectAll = Project, Projects = Project, DepartmentAll = Department, Departments = Department,
		ProjectOrDepartmentForConsolidatedProfile = Project, DepartmentForConsolidatedProfile = Department,
		// Part 006's tax transaction audit trail and changed tracking filters, and the GST capital
		// goods criteria's date ranges and capital code lookup.
		TaxTypeTextBox = TaxType, TaxTypeCombineComboBox = TaxType, TaxTypeMultiSelection = TaxType,
		AccountCombinationComboBox = ctAccountCombo, AccountMultiSelection = ctAccountCombo,
		UserIDMultipleSelect = User, DynamicRangeFilter = Date, SingleSelectionFilter = Text
	}
	#endregion

	#region MatchType
	/// <summary>
	/// default(MatchType) is And, the first member.
	/// </summary>
	[LocalizableString]
	public enum MatchType
	{
		[DefaultString("AND")]
		And, [DefaultString("OR")]
		Or
	}
	#endregion

	#region FilterType
	/// <summary>
	/// default(FilterType) is None, the first member.
	/// </summary>
	[LocalizableString]
	public enum FilterType
	{
		[DefaultString("No filter")]
		None,
		[DefaultString("Filter by range")]
		ByRange,
		[DefaultString("Filter by multi-select")]
		ByIndividual,
		// Other names the selectors and reports use for the same three choices. They are aliases
		// (same values), so a filter set under one name reads equal under any other of its group.
		All = None, ALL = None, NoFilter = None, NonSpecified = None, ByFilter = None,
		Range = ByRange, RANGE = ByRange, FromTo = ByRange, Between = ByRange, InRange = ByRange,
		Specified = ByRange, Value = ByRange, EqualToFromTo = ByRange, MemberRange = ByRange, Date = ByRange,
		List = ByIndividual, MultiSelect = ByIndividual, Multi = ByIndividual, MULTI = ByIndividual,
		MULTI_SELECT = ByIndividual, MultipleSelect = ByIndividual, Multiple = ByIndividual,
		Selected = ByIndividual, Selection = ByIndividual, ByItems = ByIndividual, CheckedListBox = ByIndividual,
		ByEnumeration = ByIndividual, Custom = ByIndividual, Detail = ByIndividual, MemberMultiRange = ByIndividual,
		MultiRange = ByIndividual, String = ByIndividual, Text = ByIndividual, Char = ByIndividual,
		MultipleControlField = ByIndividual, InMultipleValueControlField = ByIndividual,
		TypeRange = ByRange, TypeIndividual = ByIndividual,
		NONE = None, List2 = ByIndividual, ListItems = ByIndividual, MultipleValues = ByIndividual,
		// The report criteria's date filter set to a from-to range.
		DateRange = ByRange,
		// Names part 027's AR/AP reports and forms use: a filter not set, and a list of codes.
		Ignore = None, NotSet = None, Nothing = None, Empty = None, NotSpecified = None, TYPE_ALL = None,
		AllRecord = None, NormalFilter = None, Code = None, SelectedObject_IncludeNone = None, ListFilter = ByIndividual,
		// A currency filter with multi-currency off (019's sales analysis): every document is in
		// the company's currency, so nothing is filtered.
		CompanyCurrency = None,
		// The item XML import's filter on one item code it adds to the list (007).
		Equal = ByIndividual,
		// The financial statements' (005, 016) names: a from-to range and a list of codes.
		One2One = ByRange, MultiList = ByIndividual, Select = ByIndividual,
		// The multi-dimensional ledger analysis's (021) from-to range and list of codes.
		LIKE = ByRange, INCLUDE_SUMMARY = ByIndividual,
		// The sales listings' (019) names: a date filter set to a range, and a filter not used.
		BetweenDate = ByRange, Specify = ByRange, DefinedRange = ByRange, Advance = ByRange, Specific = ByRange,
		Criteria = ByRange, Range_Filter = ByRange, Period = ByRange, NA = None, NotUsed = None, All_Filter = None,
		// The debtor aging by agent's inquiry over a given list of debtors (its creditor twin sets
		// NoFilter there): the list decides, the filters none.
		Report = None,
		// The quotation listing's location filter set to the user's main location (a from-to range).
		Filtered = ByRange
	}
	#endregion

	#region FilterStringId
	[LocalizableString]
	internal enum FilterStringId
	{
		/// <summary>
		/// Values are explicit (0 to 9), so reordering these members does not change their numbers.
		/// </summary>
		[DefaultString("From '{0}'")]
		SelectFrom = 0,
		[DefaultString("To '{0}'")]
		SelectTo = 1,
		/// <summary>
		/// This text takes two arguments: {0} is the start and {1} is the end.
		/// </summary>
		[DefaultString("From '{0}' to '{1}'")]
		SelectFromTo = 2,
		/// <summary>
		/// There are three count texts: NoneWasSelected for zero, OneWasSelected for one, and
		/// NWereSelected with the count as {0}.
		/// </summary>
		[DefaultString("None was selected")]
		NoneWasSelected = 3,		
		[DefaultString("1 was selected")]
		OneWasSelected = 4,		
		[DefaultString("{0} were selected")]
		NWereSelected = 5,		
		[DefaultString("{0}: No filter")]
		NoFilter = 6,
		/// <summary>
		/// From and To end with a space and do not quote the value. Joining them gives "From 1 To 9
		/// ", including the trailing space.
		/// </summary>
		[DefaultString("From {0} ")]
		From = 7,
		[DefaultString("To {0} ")]
		To = 8,
		[DefaultString("{0}: In ({1})")]
		In = 9
	}
	#endregion

	#region ActiveDocumentOption
	[LocalizableString]
	public enum ActiveDocumentOption
	{
		[DefaultString("All")]
		All,
		[DefaultString("Active")]		
		Active,
		[DefaultString("Inactive")]		
		Inactive
	}
	#endregion

	#region TextSearchType
	/// <summary>
	/// The placeholder count varies. None, IsBlank and IsNotBlank use only {0}, Between uses {0} to
	/// {2}, and the rest use {0} and {1}. String.Format throws FormatException if a text uses more
	/// arguments than are supplied.
	/// </summary>
	[LocalizableString]
	public enum TextSearchType
	{
		[DefaultString("{0}: No filter")]
		None,
		[DefaultString("{0}: Begins with '{1}'")]
		BeginsWith,
		[DefaultString("{0}: Does not begin with '{1}'")]
		DoesNotBeginWith,
		[DefaultString("{0}: Ends with '{1}'")]
		EndsWith,
		[DefaultString("{0}: Does not end with '{1}'")]
		DoesNotEndWith,
		[DefaultString("{0}: Contains '{1}'")]
		Contains,
		[DefaultString("{0}: Does not contain '{1}'")]
		DoesNotContain,
		[DefaultString("{0}: Is exactly '{1}'")]
		IsExactly,
		[DefaultString("{0}: Is blank")]
		IsBlank,
		[DefaultString("{0}: Is not blank")]
		IsNotBlank,
		[DefaultString("{0}: Less than and equal to '{1}'")]
		LessThanAndEqual,
		[DefaultString("{0}: Greater than and equal to '{1}'")]
		GreaterThanAndEqual,
		[DefaultString("{0}: Between '{1}' and '{2}'")]
		Between
	}
	#endregion

	#region MemoSearchType
	/// <summary>
	/// Member names match TextSearchType, but the numbers do not: IsBlank is 7 here and 8 there.
	/// Convert by name, not by casting.
	/// </summary>
	[LocalizableString]
	public enum MemoSearchType
	{
		[DefaultString("{0}: No filter")]
		None,
		[DefaultString("{0}: Begins with '{1}'")]
		BeginsWith,
		[DefaultString("{0}: Does not begin with '{1}'")]
		DoesNotBeginWith,
		[DefaultString("{0}: Ends with '{1}'")]
		EndsWith,
		[DefaultString("{0}: Does not end with '{1}'")]
		DoesNotEndWith,
		[DefaultString("{0}: Contains '{1}'")]
		Contains,
		[DefaultString("{0}: Does not contain '{1}'")]
		DoesNotContain,		
		[DefaultString("{0}: Is blank")]
		IsBlank,
		[DefaultString("{0}: Is not blank")]
		IsNotBlank
	}
	#endregion

	#region NumberSearchType
	/// <summary>
	/// LessThanAndEqual is 2 here but 10 in TextSearchType, so the two enums cannot be cast into
	/// each other.
	/// </summary>
	[LocalizableString]
	public enum NumberSearchType
	{
		[DefaultString("{0}: No filter")]
		None,
		[DefaultString("{0} = {1}")]
		Equal,
		[DefaultString("{0} <= {1}")]
		LessThanAndEqual,
		[DefaultString("{0} >= {1}")]
		GreaterThanAndEqual,
		[DefaultString("{0} between {1} and {2}")]
		Between
	}
	#endregion

	#region BooleanSearchType
	[LocalizableString]
	public enum BooleanSearchType
	{
		[DefaultString("{0}: No filter")]
		None,
		[DefaultString("{0} = True")]
		True,
		[DefaultString("{0} = False")]
		False
	}
	#endregion

	#region YesNoOption
	[LocalizableString]
	public enum YesNoOption
	{
		[DefaultString("All")]
		All, 
		[DefaultString("Yes")]
		Yes, 
		[DefaultString("No")]
		No
	}
	#endregion

	#region CancelledDocumentOption
	[LocalizableString]
	public enum CancelledDocumentOption
	{
		[DefaultString("Show All")]
		All, 
		[DefaultString("Show Cancelled")]
		Cancelled, 
		[DefaultString("Show Uncancelled")]
		UnCancelled,
		// Names part 026's price history reads (aliases, same values).
		CancelledOnly = Cancelled, NonCancelledOnly = UnCancelled,
		// Names part 027's AR and AP listings use for the same three choices (aliases, same values).
		Both = All, Include = All, IncludeCancelled = All, AllDocument = All, ShowCancelledDocument = All,
		Only = Cancelled, OnlyCancelled = Cancelled, OnlyCancelledDocument = Cancelled, PrintCancelled = Cancelled,
		NotCancelled = UnCancelled, ExcludeCancelled = UnCancelled, Exclude = UnCancelled, NonCancelled = UnCancelled,
		Uncancelled = UnCancelled, NotIn = UnCancelled, NotCancelledOnly = UnCancelled, NoCancelledDocument = UnCancelled,
		PrintUnCancelledOnly = UnCancelled, OnlyUncancelledDocument = UnCancelled, OnlyUnCancelled = UnCancelled,
		OnlyNonCancelledDocument = UnCancelled, Not_Cancelled = UnCancelled, NotShowCancelledDocument = UnCancelled,
		NotIncludeCancelledDocument = UnCancelled, IgnoreCancelled = UnCancelled,
		// Other names the GL reports use for the same choices.
		CancelledDocumentOnly = Cancelled, NotIncludeCancelled = UnCancelled, DoNotPrintCancelled = UnCancelled, ExcludeCancelledDocument = UnCancelled, UnCancelledDocumentOny = UnCancelled,
		// Other names the stock reports and their criteria use (aliases, same values).
		ShowAll = All, ShowAllDocument = All, ShowBoth = All, BothCancelledAndUncancelled = All, CancelledDocumentNone = All,
		ShowCancelled = Cancelled, ShowCancelledDocumentOnly = Cancelled, OnlyShowCancelledDocument = Cancelled, OnlyCancelledDoc = Cancelled, CancelledDocumentCancelled = Cancelled,
		Yes = Cancelled, YesOnly = Cancelled, ShowUncancelled = UnCancelled, UncancelledDocument = UnCancelled, CancelledDocumentUncancelled = UnCancelled,
		NoCancelledDoc = UnCancelled, FilterOutCancelled = UnCancelled, No = UnCancelled, NoOnly = UnCancelled,
		// Names the manufacturing reports (part 010) use (aliases, same values).
		CancelledDocument = Cancelled, ShowCancelledDocuments = Cancelled, HideCancelled = UnCancelled, NotCancelledDocument = UnCancelled,
		UncancelledOnly = UnCancelled, ShowUncancelledDocuments = UnCancelled,
		// More names part 027's AR/AP listings use: active (uncancelled) documents only, and no
		// cancelled-document filter at all.
		Active = UnCancelled, ActiveOnly = UnCancelled, AllowCancelledDocument = UnCancelled, None = All
	}
	#endregion

	#region ReportCriteriaStringId
	[LocalizableString]
	public enum ReportCriteriaStringId
	{
		[DefaultString("Filter Options:")]
		FilterOptions,
		[DefaultString("Other Options:")]
		OtherOptions,
		[DefaultString("Report Options:")]
		ReportOptions,
		[DefaultString("UOM Options:")]
		UOMOptions,
		[DefaultString("No Filter")]
		NoFilter,
		[DefaultString("Cancelled Status: {0}")]
		CancelledStatus,
		[DefaultString("Sort By: {0}")]
		SortBy,
		[DefaultString("Group By: {0}")]
		GroupBy,
		// The business flows' (part 003) names for the text shown when nothing is filtered (aliases).
		ShowAll = NoFilter, AllItems = NoFilter, DateNoLimit = NoFilter, NoFiltersApplied = NoFilter,
		// The GST capital goods listing's (part 006) name for the same text.
		AllRecord = NoFilter
	}
	#endregion
	#endregion

	#region Delegate GetOptionsTextDelegate
	/// <summary>
	/// ArrayList items are untyped, so callers must cast each element.
	/// </summary>
	public delegate ArrayList GetOptionsTextDelegate();
	#endregion

	/// <summary>
	/// All fields are strings. Assigning the struct copies every field, and an unset field is null.
	/// </summary>
	public struct SearchCriteriaStruct
	{
		public string SearchElementType;
		public string Caption;
		public string Action;
		public string From;
		public string To;
		public string MultiSelectList;
	}

	#region Interface IFilterControl
	public interface IFilterControl
	{
		void Initialize(DBSetting dbSetting, Filter filter);
		void ApplyFilter(Filter filter);
		void Reset();
	}
	#endregion	
}
