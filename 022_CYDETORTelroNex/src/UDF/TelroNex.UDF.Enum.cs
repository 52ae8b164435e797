namespace CYDETOR.TelroNex.UDF {
	using System;
	using CYDETOR.Localization;

	#region Enum DateType
	/// <summary>
	/// Same names and numbers as UDFDateSubType, but it is a separate type, so converting needs an
	/// explicit cast.
	/// </summary>
	public enum DateType
	{ 	
		Date, Time, DateTime 
	}
	#endregion

	#region Enum MaskType
	public enum MaskType
	{
		None, Simple, Regex
	}
	#endregion

	#region Enum SystemType
	/// <summary>
	/// Values are implicit, 0 to 20 in declared order. Append new types at the end to keep the
	/// existing numbers.
	/// </summary>
	[LocalizableString]
	public enum SystemType
	{
		[DefaultString("Account")]
		Account,
		/// <summary>
		/// The shown caption is Area, while code uses AreaCode. ItemCode likewise shows as Item.
		/// </summary>
		[DefaultString("Area")]
		AreaCode,
		[DefaultString("C/N Type")]
		CNType,
		[DefaultString("Creditor")]
		Creditor, 
		[DefaultString("Creditor Type")]
		CreditorType, 
		[DefaultString("Credit Term")]
		CreditTerm, 
		[DefaultString("Currency")]
		Currency,
		[DefaultString("Debtor")]
		Debtor, 
		[DefaultString("Debtor Type")]
		DebtorType, 
		[DefaultString("Department")]
		Department, 
		[DefaultString("D/N Type")]
		DNType, 
		[DefaultString("Item")]
		ItemCode,
		[DefaultString("Item Group")]
		ItemGroup, 
		[DefaultString("Item Type")]
		ItemType,
		[DefaultString("Location")]
		Location,
		[DefaultString("Payment Method")]
		PaymentMethod,
		[DefaultString("Price Category")]
		PriceCategory,
		[DefaultString("Project")]
		Project, 
		[DefaultString("Purchase Agent")]
		PurchaseAgent, 
		[DefaultString("Sales Agent")]
		SalesAgent,
		[DefaultString("Shipping Method")]
		ShippingMethod
	}
	#endregion

	#region Enum UDFDateSubType
	[LocalizableString]
	public enum UDFDateSubType
	{
		[DefaultString("Date")]
		Date = 0, 
		[DefaultString("Time")]
		Time = 1, 
		[DefaultString("DateTime")]
		DateTime = 2
	}
	#endregion

	#region Enum UDFType
	/// <summary>
	/// Values are explicit (0 to 8), so reordering members keeps their numbers. A new type should
	/// take 9.
	/// </summary>
	[LocalizableString]
	public enum UDFType
	{
		[DefaultString("Text")]
		Text = 0, 
		[DefaultString("Decimal")]
		Decimal = 1, 
		[DefaultString("Integer")]
		Integer = 2, 
		[DefaultString("Date")]
		Date = 3, 
		[DefaultString("Boolean")]
		Boolean = 4, 
		[DefaultString("Memo")]
		Memo = 5,
		[DefaultString("ImageLink")]
		ImageLink = 6,
		[DefaultString("RichText")]
		RichText = 7,
		[DefaultString("System")]
		System = 8,
		// Names the item keyword search uses for the text-like types (aliases, same values): a
		// text field shown as a text box or list combo, a memo field and an image (file) link.
		CmbTextBox = Text, MemoField = Memo, HyperLink = ImageLink,
		// Names part 026's document import/export and UDF transfer read (aliases, same values):
		// list, selection, row source and dimension fields are text fields; a link is the image
		// link; the ...Value names are the value kinds of the import tables; Custom is the
		// system-defined kind.
		MultiSelection = Text, List = Text, MultiList = Text, RowSource = Text, Dimension = Text, Link = ImageLink,
		Bool = Boolean, BooleanCheckBox = Boolean, Int = Integer, Numeric = Decimal, DateTime = Date, MemoText = Memo,
		BooleanValue = Boolean, DateValue = Date, MemoValue = Memo, MultiParagraphValue = RichText, CharValue = Text,
		TimeValue = Text, PictureValue = ImageLink, DblValue = Decimal, IntegerValue = Integer, Custom = System,
		// Names the stock documents' UDF column mappings use for the same types.
		Char = Text, String = Text, LongString = Text, CompactString = Text, Bit = Boolean,
		Float = Decimal, Rtf = RichText, RTF = RichText, MultipleLineString = Memo, StringMultiline = Memo,
		// Names the document entities and their audit trails read: an image (link) field, a
		// check box (yes/no) field, and money amounts, which are decimal fields.
		Image = ImageLink, CheckBox = Boolean, Money = Decimal, Amount = Decimal,
		// Names part 007's Excel importers read for the same types.
		YesNo = Boolean, UitCheckEdit = Boolean, Flag = Boolean, Currency = Decimal, Number = Decimal, Value = Decimal,
		LongDate = Date, YearMonth = Date, Time = Text, MultipleLineText = Memo, Html = RichText,
		// Names part 010's stock assembly order import/export reads: a long text field is a text
		// field, a big text a plain memo, a long text kept as rich text (TextLong) a rich text field.
		LongText = Text, BigText = Memo, TextLong = RichText,
		// And its stock assembly's: a combo (list) field is text, plain and rich memos, a short number an integer.
		Combo = Text, MemoPlainText = Memo, LongMemoRichText = RichText, ShortNumeric = Integer,
		// Names part 027's AR/AP quick searches and audit trails use. Field kinds: a text area,
		// long or memo text is a memo; a double or number a decimal; varchar, lookup, combo,
		// plain and alphanumeric text is text; true/false a boolean; a date range a date; files,
		// pictures and attachments are image (file) links. Kinds that hold no stored value of
		// their own (formulas, labels, calculated and pop-up fields, pick/dynamic lists, matrices,
		// document filters, key/project/department links, button edits) are the system kind.
		TextArea = Memo, MemoEdit = Memo, MemoType = Memo, U_Text = Memo, utMemo = Memo, UDFLongText = Memo,
		Double = Decimal, NumericType = Decimal, _Number = Decimal, ftDecimal = Decimal, UDFDecimal = Decimal,
		ftInteger = Integer, UDFInteger = Integer,
		Varchar = Text, Lookup = Text, AlphanumericType = Text, PlainText = Text, PlainText_List = Text,
		PlainText_ReadOnly = Text, U_Combo = Text, U_String = Text, _String = Text, ftString = Text, utText = Text,
		TrueFalse = Boolean, IsBoolOrTrueOrFalse = Boolean, U_Boolean = Boolean, _Boolean = Boolean, utBoolean = Boolean, UDFBoolean = Boolean,
		DateRange = Date, DateType = Date, _Date = Date, ftDateTime = Date, utDate = Date, UDFDate = Date,
		File = ImageLink, FileName = ImageLink, FilePath = ImageLink, Picture = ImageLink, UDFImage = ImageLink, UDFAttachment = ImageLink,
		Unknown = System, Formula = System, StaticFormula = System, Label = System, Calculate = System, Evaluate = System,
		PopUpApInvoiceKnockOff = System, PickList = System, DynamicList = System, Matrix = System, CommaSepList = System,
		DocumentFilter = System, LocalDocFilter = System, DOCKEY = System, PROJECT = System, DEPARTMENT = System,
		ButtonEdit = System, Multiple = System,
		// The name the GL's (021) cash book quick search reads for a text field.
		Character = Text,
		// The name 007's cash book Excel import reads for a boolean field.
		UDT_BOOLEAN = Boolean,
		// The sales documents' (019) names: an upper-case text field is text, a rich text memo rich text.
		UpperCaseText = Text, RTFMemo = RichText,
		// The data upgrade's (004) names for the old field types: a multi-line text field is a memo, a whole number an integer.
		MultiLineText = Memo, Int32 = Integer,
		// The purchase documents' (028) names: a constant-list and a query-list field are text.
		ConstantList = Text, Query = Text
	}
	#endregion
}
