/*
 * Pairs each debit note column with a localizable caption, drawing the default English text from
 * DefaultString. One enum covers master-record columns (values 0 to 51) and the other covers
 * detail-line columns (0 to 21). The two enums reuse the same numbers, but as separate types their
 * values do not convert into each other without a cast, so the code must use the enum that matches
 * the table it labels. Every member sets its value explicitly, so reordering the source keeps each
 * number.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Sales.DebitNote
{
	[LocalizableString]
	public enum DebitNoteColumnStringId
	{
		/// <summary>
		/// The first three master members are a caption for the document, a GL transaction ID and a
		/// delete-action label. They come ahead of the field columns, which start at value 3.
		/// </summary>
		[DefaultString("Debit Note")]
		DebitNote = 0,
		[DefaultString("GL Transaction ID")]
		GLTransactionID = 1,
		[DefaultString("Delete A/R Debit Note")]
		DeleteARDN = 2,
		[DefaultString("Document No.")]
		DocumentNo = 3,
		[DefaultString("Date")]
		Date = 4,
		[DefaultString("Tax Date")]
		TaxDate = 5,
		[DefaultString("Debtor Code")]
		DebtorCode = 6,
		[DefaultString("Debtor Name")]
		DebtorName = 7,
		[DefaultString("Branch Code")]
		BranchCode = 8,
		[DefaultString("Credit Term")]
		CreditTerm = 9,
		[DefaultString("Sales Agent")]
		SalesAgent = 10,
		[DefaultString("Currency Code")]
		CurrencyCode = 11,
		[DefaultString("Currency Rate")]
		CurrencyRate = 12,
		[DefaultString("To Tax Currency Rate")]
		ToTaxCurrencyRate = 13,
		[DefaultString("Invoice Address 1")]
		InvoiceAddress1 = 14,
		[DefaultString("Invoice Address 2")]
		InvoiceAddress2 = 15,
		[DefaultString("Invoice Address 3")]
		InvoiceAddress3 = 16,
		[DefaultString("Invoice Address 4")]
		InvoiceAddress4 = 17,
		[DefaultString("Phone 1")]
		Phone1 = 18,
		[DefaultString("Fax 1")]
		Fax1 = 19,
		[DefaultString("Attention")]
		Attention = 20,
		[DefaultString("Delivery Address 1")]
		DeliveryAddress1 = 21,
		[DefaultString("Delivery Address 2")]
		DeliveryAddress2 = 22,
		[DefaultString("Delivery Address 3")]
		DeliveryAddress3 = 23,
		[DefaultString("Delivery Address 4")]
		DeliveryAddress4 = 24,
		[DefaultString("Delivery Phone 1")]
		DeliveryPhone1 = 25,
		[DefaultString("Delivery Fax 1")]
		DeliveryFax1 = 26,
		[DefaultString("Delivery Contact")]
		DeliveryContact = 27,
		/// <summary>
		/// Each footer takes a consecutive block of three values for Tax Code, Tax Rate and Param:
		/// footer 1 at 28 to 30, footer 2 at 31 to 33 and footer 3 at 34 to 36.
		/// </summary>
		[DefaultString("Footer 1 Tax Code")]
		Footer1TaxType = 28,
		[DefaultString("Footer 1 Tax Rate")]
		Footer1TaxRate = 29,
		[DefaultString("Footer 1 Param")]
		Footer1Param = 30,
		[DefaultString("Footer 2 Tax Code")]
		Footer2TaxType = 31,
		[DefaultString("Footer 2 Tax Rate")]
		Footer2TaxRate = 32,
		[DefaultString("Footer 2 Param")]
		Footer2Param = 33,
		[DefaultString("Footer 3 Tax Code")]
		Footer3TaxType = 34,
		[DefaultString("Footer 3 Tax Rate")]
		Footer3TaxRate = 35,
		[DefaultString("Footer 3 Param")]
		Footer3Param = 36,
		[DefaultString("Description")]
		Description = 37,
		[DefaultString("Ref")]
		Ref = 38,
		[DefaultString("Ref. Doc. No.")]
		RefDocNo = 39,
		[DefaultString("Sales Exemption No.")]
		SalesExemptionNo = 40,
		[DefaultString("Sales Exemption Expiry Date")]
		SalesExemptionExpiryDate = 41,
		[DefaultString("Post To Stock")]
		PostToStock = 42,
		[DefaultString("Post To G/L")]
		PostToGL = 43,
		[DefaultString("Member No.")]
		MemberNo = 44,
		[DefaultString("Total Bonus Point")]
		TotalBonusPoint = 45,
		[DefaultString("Reallocate Purchase By Project")]
		ReallocatePurchaseByProject = 46,
		[DefaultString("Reallocate Purchase By Project No")]
		ReallocatePurchaseByProjectNo = 47,
		[DefaultString("D/N Type")]
		DNType = 48,
		[DefaultString("Our Invoice No")]
		OurInvoiceNo = 49,
		[DefaultString("Discount On Unit Price")]
		CalcDiscountOnUnitPrice = 50,
		/// <summary>
		/// RoundingMethod at value 51 is the last master member, so a new column needs a comma
		/// after it and an unused value such as 52.
		/// </summary>
		[DefaultString("Rounding Method")]
		RoundingMethod = 51
	}

	[LocalizableString]
	public enum DebitNoteDetailColumnStringId
	{
		/// <summary>
		/// Detail is the caption for the detail grid as a whole, and its column captions follow
		/// from value 1.
		/// </summary>
		[DefaultString("Detail")]
		Detail = 0,
		[DefaultString("Item Code")]
		ItemCode = 1,
		[DefaultString("UOM")]
		UOM = 2,
		[DefaultString("Description")]
		Description = 3,
		[DefaultString("Location")]
		Location = 4,
		[DefaultString("Batch No.")]
		BatchNo = 5,
		[DefaultString("Project No.")]
		ProjectNo = 6,
		[DefaultString("Department No.")]
		DepartmentNo = 7,
		[DefaultString("Post To Stock Date")]
		PostToStockDate = 8,
		[DefaultString("Quantity")]
		Quantity = 9,
		[DefaultString("Unit Cost")]
		UnitCost = 10,
		[DefaultString("Discount")]
		Discount = 11,
		[DefaultString("Supply Purchase")]
		SupplyPurchase = 12,
		/// <summary>
		/// As in the master enum, the TaxType member displays "Tax Code".
		/// </summary>
		[DefaultString("Tax Code")]
		TaxType = 13,
		[DefaultString("Tax Rate")]
		TaxRate = 14,
		[DefaultString("Sub Total")]
		SubTotal = 15,
		[DefaultString("Bonus Point")]
		BonusPoint = 16,
		[DefaultString("Print?")]
		Print = 17,
		[DefaultString("Account No.")]
		AccountNo = 18,
		[DefaultString("User UOM")]
		UserUOM = 19,
		[DefaultString("Serial No List")]
		SerialNoList = 20,
		/// <summary>
		/// PackageUnitQuantity at value 21 is the last detail member and has no trailing comma.
		/// </summary>
		[DefaultString("Package Unit Quantity")]
		PackageUnitQuantity = 21
	}
}
