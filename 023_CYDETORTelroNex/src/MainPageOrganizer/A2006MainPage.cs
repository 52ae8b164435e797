/*
 * Builds the home-page function groups and fills each one with entries for its functions and
 * reports. The constructor stores the database setting and the shared icon collection, builds a
 * visibility object from the setting, and creates five empty groups. The internal fill methods
 * must then be called to add entries; the constructor adds none. Each fill method loads arrays of
 * localized names from string-id enums and builds a matching icon array from the same enum's
 * member names. It then indexes both arrays by each member's integer value. Visibility is not
 * evaluated here: each entry gets a delegate bound to a check on one area of the visibility
 * object.
 */
using System;

using CYDETOR.TelroNex.Controller.FunctionVisibility;
using DevExpress.Utils;
using CYDETOR.TelroNex.HomePage;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.TelroNex.Invoicing.Sales;
using CYDETOR.TelroNex.Invoicing.Purchase;
using CYDETOR.TelroNex.ARAP;
using System.Drawing;
using Convert = System.Convert;

namespace CYDETOR.TelroNex.MainPageOrganizer
{
	/// <summary>
	/// The groups are public fields, so callers read them straight after construction. Each fill
	/// method writes into whatever group object its field holds when it runs. Nothing here stops a
	/// caller from reassigning a field in between.
	/// </summary>
	public class A2006MainPage
	{
		/// <summary>
		/// Filled by CustomerGroupFunctions. Its entries are gated by checks from three areas of
		/// the visibility object: Stock, AR and Sales.
		/// </summary>
		public FunctionGroup CustomerGroup;
		/// <summary>
		/// Filled by StockGroupFunctions. Every function and report entry in it is gated by a check
		/// from the Stock area.
		/// </summary>
		public FunctionGroup StockGroup;
		/// <summary>
		/// Filled by SupplierGroupFunctions. Its checks come from the Stock, AP and Purchase areas,
		/// plus one AR check for the contra entry.
		/// </summary>
		public FunctionGroup SupplierGroup;
		/// <summary>
		/// Filled by BankingGLGroupFunctions. Its checks come from the GL, AR and AP areas.
		/// </summary>
		public FunctionGroup BankingGLGroup;
		/// <summary>
		/// Filled by MyFavoriteGroupFunctions with every function and every report link that the
		/// other four groups hold. Its default flags come from a constant string rather than a
		/// localized enum.
		/// </summary>
		public FunctionGroup MyFavoriteGroup;

		/// <summary>
		/// Read by MyFavoriteGroupFunctions as a comma-separated list. An entry is flagged as
		/// default only when one piece of this list equals that entry's localized name exactly. So
		/// the list has to hold display text in the current language, not enum member names. Pieces
		/// are not trimmed, so a space after a comma becomes part of the next piece.
		/// </summary>
		public const string DEFAULTMYFAVORITEFUNCTIONS = "";
		public const string REPORTMYFAVORITE = "";

		/// <summary>
		/// Icon source for every group. GenerateImageArray looks images up by enum member name, so
		/// the collection has to be keyed by those names and not by translated text.
		/// </summary>
		private DevExpress.Utils.ImageCollection myArrAllImage;
		/// <summary>
		/// Read only by the constructor, to build the visibility object. No fill method reads it
		/// again.
		/// </summary>
		private DBSetting myDBSetting;
		/// <summary>
		/// Source of every visibility delegate. The fill methods read its Stock, AR, AP, Sales,
		/// Purchase and GL members each time they run. Each delegate binds to whatever object that
		/// member returns at that moment.
		/// </summary>
		private Controller.FunctionVisibility.MainFunctionVisibility myFunctionVisibility;

		/// <summary>
		/// The order of steps matters. The visibility object has to exist before any fill method
		/// dereferences it, and the groups have to exist before any AddFunction or AddReport call.
		/// Callers then run each fill method once. Running one again adds a second set of entries
		/// to the same group, because nothing here clears the group first.
		/// </summary>
		public A2006MainPage(DBSetting dbSetting, ImageCollection arrAllImage)
		{
			// Both references are stored as given, with no null check. A null image collection
			// therefore fails only later, when GenerateImageArray indexes into it for a non-empty
			// name list.
			myDBSetting = dbSetting;
			myArrAllImage = arrAllImage;

			// This is built before the groups and before any fill method. Every
			// DelegateFunctionVisible created later binds to a method reached through this field.
			myFunctionVisibility = new Controller.FunctionVisibility.MainFunctionVisibility(myDBSetting);

			// Leaves five empty groups. No entries exist until the internal fill methods are
			// called.
			GenerateFunctionGroup();
		}

		/// <summary>
		/// Names each group from the MainGroup member name using Enum.ToString, for example
		/// "BankingGL". The group names therefore do not change with the localizer's language,
		/// unlike the entry names added later.
		/// </summary>
		private void GenerateFunctionGroup()
		{
			CustomerGroup = new FunctionGroup(MainGroup.Customer.ToString());
			StockGroup = new FunctionGroup(MainGroup.Stock.ToString());
			SupplierGroup = new FunctionGroup(MainGroup.Supplier.ToString());
			BankingGLGroup = new FunctionGroup(MainGroup.BankingGL.ToString());
			// Only the constructor calls this method. Calling it again would replace all five
			// fields with fresh empty groups and lose any entries already added.
			MyFavoriteGroup = new FunctionGroup(MainGroup.MyFavorite.ToString());
		}

		/// <summary>
		/// Returns one image per input name, position for position, so image i belongs to
		/// arrFunctions[i]. Callers pass Enum.GetNames, which lists names in order of the
		/// underlying values. Callers then read the result at (int)member, so that lookup lines up
		/// only while the enum values run 0, 1, 2 without gaps. For example, with {Item=0,
		/// Debtor=1, Quotation=2} the result is [icon(Item), icon(Debtor), icon(Quotation)], and
		/// arrAllImage[(int)Debtor] reads index 1.
		/// </summary>
		private Image[] GenerateImageArray(string[] arrFunctions)
		{
			// The array is sized from the input. An empty name array gives an empty image array,
			// and a null name array throws at .Length.
			Image[] arrImage = new Image[arrFunctions.Length];
			// The index starts at -1 because the write below pre-increments. The first name lands
			// at 0, the second at 1, so i always equals the loop position.
			int i = -1;
			foreach (string functionName in arrFunctions)
			{
				// The icon is fetched by key name from the DevExpress collection. Nothing here
				// checks the result before storing it, so whatever the indexer returns for a
				// missing name goes into the array as is.
				arrImage[++i] = myArrAllImage.Images[functionName];
			}
			return arrImage;
		}

		#region Function Group
		/// <summary>
		/// Adds 19 function entries and then 12 report links to CustomerGroup, in the order
		/// written. Each function entry carries four things: a localized name, an icon, a default
		/// flag and a visibility delegate. Report links carry only a name and a delegate. All three
		/// localized arrays are loaded once per call and shared by every entry below.
		/// </summary>
		internal void CustomerGroupFunctions()
		{
			// Localized names of every customer function, read at (int)member. This array and the
			// icon array below must have the same positions, and both rely on the enum's values
			// matching array indices.
			string[] arrAllFunctionName = Localizer.GetEnumStrings(typeof(ALLCUSTOMERFUNCTIONSStringId));
			// Localized names of the functions that start as defaults. This array is used only in
			// the membership test inside each AddFunction call. That test compares translated
			// text, not enum values.
			string[] arrDefaultFunctions = Localizer.GetEnumStrings(typeof(DEFAULTCUSTOMERFUNCTIONSStringId));
			// Report link names, indexed by REPORTLINKCUSTOMERStringId values. This array is
			// separate from the function names, so a report and a function can have the same
			// display text without clashing.
			string[] arrReportLinks = Localizer.GetEnumStrings(typeof(REPORTLINKCUSTOMERStringId));

			// Icons are keyed by the enum's member names rather than localized text, so the same
			// icon is chosen whatever the current language is.
			Image[] arrAllImage = GenerateImageArray(Enum.GetNames(typeof(ALLCUSTOMERFUNCTIONSStringId)));

			//Function Link
			CustomerGroup.AddFunction(arrAllFunctionName[(int)ALLCUSTOMERFUNCTIONSStringId.Item], arrAllImage[(int)ALLCUSTOMERFUNCTIONSStringId.Item], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLCUSTOMERFUNCTIONSStringId.Item]) != -1
				, new DelegateFunctionVisible(myFunctionVisibility.Stock.IsStockItemVisible));
			// The default flag is true when the localized Debtor name appears anywhere in
			// arrDefaultFunctions. Array.IndexOf compares strings exactly, with ordinal and
			// case-sensitive equality. For example, if the name is "Debtor" and the defaults are
			// ["Item", "Debtor"], IndexOf returns 1 and the flag is true. If the defaults held
			// "debtor" instead, IndexOf returns -1 and the flag is false. The Item entry above is
			// gated by the stock item check, not a sales one.
			CustomerGroup.AddFunction(arrAllFunctionName[(int)ALLCUSTOMERFUNCTIONSStringId.Debtor], arrAllImage[(int)ALLCUSTOMERFUNCTIONSStringId.Debtor], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLCUSTOMERFUNCTIONSStringId.Debtor]) != -1
				, new DelegateFunctionVisible(myFunctionVisibility.AR.IsDebtorMaintenanceVisible));
			// This line creates a delegate bound to the Sales object that exists at this moment.
			// The quotation check itself is not run here; it is only handed to the group to call
			// later.
			CustomerGroup.AddFunction(arrAllFunctionName[(int)ALLCUSTOMERFUNCTIONSStringId.Quotation], arrAllImage[(int)ALLCUSTOMERFUNCTIONSStringId.Quotation], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLCUSTOMERFUNCTIONSStringId.Quotation]) != -1
				, new DelegateFunctionVisible(myFunctionVisibility.Sales.IsQuotationVisible));
			CustomerGroup.AddFunction(arrAllFunctionName[(int)ALLCUSTOMERFUNCTIONSStringId.SalesOrder], arrAllImage[(int)ALLCUSTOMERFUNCTIONSStringId.SalesOrder], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLCUSTOMERFUNCTIONSStringId.SalesOrder]) != -1
				, new DelegateFunctionVisible(myFunctionVisibility.Sales.IsSalesOrderVisible));
			// Same pattern as the entries above: the name and the icon come from the same enum
			// position, and the flag comes from matching the name's text against the defaults.
			CustomerGroup.AddFunction(arrAllFunctionName[(int)ALLCUSTOMERFUNCTIONSStringId.DeliveryOrder], arrAllImage[(int)ALLCUSTOMERFUNCTIONSStringId.DeliveryOrder], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLCUSTOMERFUNCTIONSStringId.DeliveryOrder]) != -1
				, new DelegateFunctionVisible(myFunctionVisibility.Sales.IsDeliveryOrderVisible));
			CustomerGroup.AddFunction(arrAllFunctionName[(int)ALLCUSTOMERFUNCTIONSStringId.Invoice], arrAllImage[(int)ALLCUSTOMERFUNCTIONSStringId.Invoice], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLCUSTOMERFUNCTIONSStringId.Invoice]) != -1
				, new DelegateFunctionVisible(myFunctionVisibility.Sales.IsInvoiceVisible));
			// Cash sale uses its own Sales check, separate from the invoice check, so either one
			// can be hidden while the other is shown.
			CustomerGroup.AddFunction(arrAllFunctionName[(int)ALLCUSTOMERFUNCTIONSStringId.CashSale], arrAllImage[(int)ALLCUSTOMERFUNCTIONSStringId.CashSale], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLCUSTOMERFUNCTIONSStringId.CashSale]) != -1
				, new DelegateFunctionVisible(myFunctionVisibility.Sales.IsCashSaleVisible));
			CustomerGroup.AddFunction(arrAllFunctionName[(int)ALLCUSTOMERFUNCTIONSStringId.CreditNote], arrAllImage[(int)ALLCUSTOMERFUNCTIONSStringId.CreditNote], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLCUSTOMERFUNCTIONSStringId.CreditNote]) != -1
				, new DelegateFunctionVisible(myFunctionVisibility.Sales.IsCreditNoteVisible));
			CustomerGroup.AddFunction(arrAllFunctionName[(int)ALLCUSTOMERFUNCTIONSStringId.DebitNote], arrAllImage[(int)ALLCUSTOMERFUNCTIONSStringId.DebitNote], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLCUSTOMERFUNCTIONSStringId.DebitNote]) != -1
				, new DelegateFunctionVisible(myFunctionVisibility.Sales.IsDebitNoteVisible));
			// Enum position and localized text both come from the CancelSO member. Renaming or
			// reordering that enum's members moves both the name and the icon together, as long as
			// the values stay contiguous.
			CustomerGroup.AddFunction(arrAllFunctionName[(int)ALLCUSTOMERFUNCTIONSStringId.CancelSO], arrAllImage[(int)ALLCUSTOMERFUNCTIONSStringId.CancelSO], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLCUSTOMERFUNCTIONSStringId.CancelSO]) != -1
				, new DelegateFunctionVisible(myFunctionVisibility.Sales.IsCancelSOVisible));
			CustomerGroup.AddFunction(arrAllFunctionName[(int)ALLCUSTOMERFUNCTIONSStringId.DeliveryReturn], arrAllImage[(int)ALLCUSTOMERFUNCTIONSStringId.DeliveryReturn], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLCUSTOMERFUNCTIONSStringId.DeliveryReturn]) != -1
				, new DelegateFunctionVisible(myFunctionVisibility.Sales.IsDeliveryReturnVisible));
			// From here the entries switch to the AR area. The ARPayment, ARRefund and ARDeposit
			// delegates bind to the same methods that BankingGLGroup later uses for its matching
			// entries.
			CustomerGroup.AddFunction(arrAllFunctionName[(int)ALLCUSTOMERFUNCTIONSStringId.ARPayment], arrAllImage[(int)ALLCUSTOMERFUNCTIONSStringId.ARPayment], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLCUSTOMERFUNCTIONSStringId.ARPayment]) != -1
				, new DelegateFunctionVisible(myFunctionVisibility.AR.IsARPaymentVisible));
			CustomerGroup.AddFunction(arrAllFunctionName[(int)ALLCUSTOMERFUNCTIONSStringId.ARRefund], arrAllImage[(int)ALLCUSTOMERFUNCTIONSStringId.ARRefund], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLCUSTOMERFUNCTIONSStringId.ARRefund]) != -1
				, new DelegateFunctionVisible(myFunctionVisibility.AR.IsARRefundVisible));
			CustomerGroup.AddFunction(arrAllFunctionName[(int)ALLCUSTOMERFUNCTIONSStringId.ARDeposit], arrAllImage[(int)ALLCUSTOMERFUNCTIONSStringId.ARDeposit], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLCUSTOMERFUNCTIONSStringId.ARDeposit]) != -1
				, new DelegateFunctionVisible(myFunctionVisibility.AR.IsARDepositVisible));
			// The contra entry is gated by the AR contra check. SupplierGroup binds its contra
			// entry to the same method, so one check controls the entry in both groups.
			CustomerGroup.AddFunction(arrAllFunctionName[(int)ALLCUSTOMERFUNCTIONSStringId.ARAndAPContra], arrAllImage[(int)ALLCUSTOMERFUNCTIONSStringId.ARAndAPContra], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLCUSTOMERFUNCTIONSStringId.ARAndAPContra]) != -1
				, new DelegateFunctionVisible(myFunctionVisibility.AR.IsARAPContraVisible));
			CustomerGroup.AddFunction(arrAllFunctionName[(int)ALLCUSTOMERFUNCTIONSStringId.ARInvoice], arrAllImage[(int)ALLCUSTOMERFUNCTIONSStringId.ARInvoice], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLCUSTOMERFUNCTIONSStringId.ARInvoice]) != -1
				, new DelegateFunctionVisible(myFunctionVisibility.AR.IsARInvoiceVisible));
			CustomerGroup.AddFunction(arrAllFunctionName[(int)ALLCUSTOMERFUNCTIONSStringId.ARCreditNote], arrAllImage[(int)ALLCUSTOMERFUNCTIONSStringId.ARCreditNote], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLCUSTOMERFUNCTIONSStringId.ARCreditNote]) != -1
				, new DelegateFunctionVisible(myFunctionVisibility.AR.IsARCreditNoteVisible));
			CustomerGroup.AddFunction(arrAllFunctionName[(int)ALLCUSTOMERFUNCTIONSStringId.ARDebitNote], arrAllImage[(int)ALLCUSTOMERFUNCTIONSStringId.ARDebitNote], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLCUSTOMERFUNCTIONSStringId.ARDebitNote]) != -1
				, new DelegateFunctionVisible(myFunctionVisibility.AR.IsARDebitNoteVisible));
			// This is the last customer function entry. Consignment is gated by a Sales check, not
			// a stock one.
			CustomerGroup.AddFunction(arrAllFunctionName[(int)ALLCUSTOMERFUNCTIONSStringId.Consignment], arrAllImage[(int)ALLCUSTOMERFUNCTIONSStringId.Consignment], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLCUSTOMERFUNCTIONSStringId.Consignment]) != -1
				, new DelegateFunctionVisible(myFunctionVisibility.Sales.IsConsignmentVisible));

			// Report links use AddReport, which takes no icon and no default flag, only the
			// localized link name and a visibility delegate.
			CustomerGroup.AddReport(arrReportLinks[(int)REPORTLINKCUSTOMERStringId.MonthlySalesAnalysis], new DelegateFunctionVisible(myFunctionVisibility.Sales.IsMonthlySalesAnalysisVisible));
			CustomerGroup.AddReport(arrReportLinks[(int)REPORTLINKCUSTOMERStringId.SalesAnalysisbyDocument], new DelegateFunctionVisible(myFunctionVisibility.Sales.IsSalesAnalysisByDocumentVisible));
			CustomerGroup.AddReport(arrReportLinks[(int)REPORTLINKCUSTOMERStringId.ProfitLossofDocument], new DelegateFunctionVisible(myFunctionVisibility.Sales.IsProfitLossOfDocumentVisible));
			CustomerGroup.AddReport(arrReportLinks[(int)REPORTLINKCUSTOMERStringId.PriceHistory], new DelegateFunctionVisible(myFunctionVisibility.Sales.IsPriceHistoryVisible));
			// From here the report checks switch from the Sales area to the AR area, for the
			// debtor and receivable reports.
			CustomerGroup.AddReport(arrReportLinks[(int)REPORTLINKCUSTOMERStringId.DebtorAging], new DelegateFunctionVisible(myFunctionVisibility.AR.IsDebtorAgingVisible));
			CustomerGroup.AddReport(arrReportLinks[(int)REPORTLINKCUSTOMERStringId.DebtorBalance], new DelegateFunctionVisible(myFunctionVisibility.AR.IsDebtorBalanceVisible));
			CustomerGroup.AddReport(arrReportLinks[(int)REPORTLINKCUSTOMERStringId.DebtorStatement], new DelegateFunctionVisible(myFunctionVisibility.AR.IsDebtorStatementVisible));
			CustomerGroup.AddReport(arrReportLinks[(int)REPORTLINKCUSTOMERStringId.DebtorCollection], new DelegateFunctionVisible(myFunctionVisibility.AR.IsDebtorCollectionVisible));
			CustomerGroup.AddReport(arrReportLinks[(int)REPORTLINKCUSTOMERStringId.OutstandingARInvoice], new DelegateFunctionVisible(myFunctionVisibility.AR.IsOutstandingARInvoiceVisible));
			CustomerGroup.AddReport(arrReportLinks[(int)REPORTLINKCUSTOMERStringId.ARMonthlySalesCollectionAnalysis], new DelegateFunctionVisible(myFunctionVisibility.AR.IsMonthlySalesAndCollectionAnalysisVisible));
			CustomerGroup.AddReport(arrReportLinks[(int)REPORTLINKCUSTOMERStringId.ARAnalysisByDocument], new DelegateFunctionVisible(myFunctionVisibility.AR.IsARAnalysisByDocumentVisible));
			// This is the last customer report link. The same twelve reports are added again, with
			// the same checks, to MyFavoriteGroup.
			CustomerGroup.AddReport(arrReportLinks[(int)REPORTLINKCUSTOMERStringId.OverdueLetter], new DelegateFunctionVisible(myFunctionVisibility.AR.IsOverdueLetterVisible));
		}

		/// <summary>
		/// Adds 18 function entries and 8 report links to SupplierGroup. It follows the same steps
		/// as CustomerGroupFunctions but uses the supplier enums. Its checks come from the Stock,
		/// AP and Purchase areas, plus the shared AR contra check.
		/// </summary>
		internal void SupplierGroupFunctions()
		{
			// Supplier function names, indexed by ALLSUPPLIERFUNCTIONSStringId values. This enum
			// has its own numbering, separate from the customer enum, even where member names such
			// as Item are the same.
			string[] arrAllFunctionName = Localizer.GetEnumStrings(typeof(ALLSUPPLIERFUNCTIONSStringId));
			// Default names for the supplier group. Membership is again tested by exact localized
			// text.
			string[] arrDefaultFunctions = Localizer.GetEnumStrings(typeof(DEFAULTSUPPLIERFUNCTIONSStringId));
			// Link names for the supplier reports, read at REPORTLINKSUPPLIERStringId positions.
			string[] arrReportLinks = Localizer.GetEnumStrings(typeof(REPORTLINKSUPPLIERStringId));

			// Builds icons from the supplier enum's member names. The shared Item member therefore
			// picks up the same icon as in the other groups, as long as the names match.
			Image[] arrAllImage = GenerateImageArray(Enum.GetNames(typeof(ALLSUPPLIERFUNCTIONSStringId)));

			//Function Link
			SupplierGroup.AddFunction(arrAllFunctionName[(int)ALLSUPPLIERFUNCTIONSStringId.Item], arrAllImage[(int)ALLSUPPLIERFUNCTIONSStringId.Item], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLSUPPLIERFUNCTIONSStringId.Item]) != -1
				, new DelegateFunctionVisible(myFunctionVisibility.Stock.IsStockItemVisible));
			// Creditor maintenance is gated by the AP area. It mirrors Debtor in CustomerGroup,
			// which is gated by the AR area.
			SupplierGroup.AddFunction(arrAllFunctionName[(int)ALLSUPPLIERFUNCTIONSStringId.Creditor], arrAllImage[(int)ALLSUPPLIERFUNCTIONSStringId.Creditor], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLSUPPLIERFUNCTIONSStringId.Creditor]) != -1
				, new DelegateFunctionVisible(myFunctionVisibility.AP.IsCreditorMaintenanceVisible));
			SupplierGroup.AddFunction(arrAllFunctionName[(int)ALLSUPPLIERFUNCTIONSStringId.RequestQuotation], arrAllImage[(int)ALLSUPPLIERFUNCTIONSStringId.RequestQuotation], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLSUPPLIERFUNCTIONSStringId.RequestQuotation]) != -1
				, new DelegateFunctionVisible(myFunctionVisibility.Purchase.IsRequestQuotationVisible));
			SupplierGroup.AddFunction(arrAllFunctionName[(int)ALLSUPPLIERFUNCTIONSStringId.PurchaseOrder], arrAllImage[(int)ALLSUPPLIERFUNCTIONSStringId.PurchaseOrder], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLSUPPLIERFUNCTIONSStringId.PurchaseOrder]) != -1
				, new DelegateFunctionVisible(myFunctionVisibility.Purchase.IsPurchaseOrderVisible));
			// Goods received note binds to the Purchase check named with "Receive" rather than
			// "Received". The enum member and the visibility method have different names here, so
			// search for both when tracing this entry.
			SupplierGroup.AddFunction(arrAllFunctionName[(int)ALLSUPPLIERFUNCTIONSStringId.GoodsReceivedNote], arrAllImage[(int)ALLSUPPLIERFUNCTIONSStringId.GoodsReceivedNote], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLSUPPLIERFUNCTIONSStringId.GoodsReceivedNote]) != -1
				, new DelegateFunctionVisible(myFunctionVisibility.Purchase.IsGoodsReceiveNoteVisible));
			SupplierGroup.AddFunction(arrAllFunctionName[(int)ALLSUPPLIERFUNCTIONSStringId.PurchaseInvoice], arrAllImage[(int)ALLSUPPLIERFUNCTIONSStringId.PurchaseInvoice], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLSUPPLIERFUNCTIONSStringId.PurchaseInvoice]) != -1
				, new DelegateFunctionVisible(myFunctionVisibility.Purchase.IsPurchaseInvoiceVisible));
			SupplierGroup.AddFunction(arrAllFunctionName[(int)ALLSUPPLIERFUNCTIONSStringId.CashPurchase], arrAllImage[(int)ALLSUPPLIERFUNCTIONSStringId.CashPurchase], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLSUPPLIERFUNCTIONSStringId.CashPurchase]) != -1
				, new DelegateFunctionVisible(myFunctionVisibility.Purchase.IsCashPurchaseVisible));
			SupplierGroup.AddFunction(arrAllFunctionName[(int)ALLSUPPLIERFUNCTIONSStringId.PurchaseReturn], arrAllImage[(int)ALLSUPPLIERFUNCTIONSStringId.PurchaseReturn], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLSUPPLIERFUNCTIONSStringId.PurchaseReturn]) != -1
				, new DelegateFunctionVisible(myFunctionVisibility.Purchase.IsPurchaseReturnVisible));
			SupplierGroup.AddFunction(arrAllFunctionName[(int)ALLSUPPLIERFUNCTIONSStringId.CancelPO], arrAllImage[(int)ALLSUPPLIERFUNCTIONSStringId.CancelPO], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLSUPPLIERFUNCTIONSStringId.CancelPO]) != -1
				, new DelegateFunctionVisible(myFunctionVisibility.Purchase.IsCancelPOVisible));
			SupplierGroup.AddFunction(arrAllFunctionName[(int)ALLSUPPLIERFUNCTIONSStringId.GoodsReturn], arrAllImage[(int)ALLSUPPLIERFUNCTIONSStringId.GoodsReturn], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLSUPPLIERFUNCTIONSStringId.GoodsReturn]) != -1
				, new DelegateFunctionVisible(myFunctionVisibility.Purchase.IsGoodsReturnVisible));
			// The AP payment, refund and deposit entries bind to the same AP methods that
			// BankingGLGroup uses for its matching entries.
			SupplierGroup.AddFunction(arrAllFunctionName[(int)ALLSUPPLIERFUNCTIONSStringId.APPayment], arrAllImage[(int)ALLSUPPLIERFUNCTIONSStringId.APPayment], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLSUPPLIERFUNCTIONSStringId.APPayment]) != -1
				, new DelegateFunctionVisible(myFunctionVisibility.AP.IsAPPaymentVisible));
			SupplierGroup.AddFunction(arrAllFunctionName[(int)ALLSUPPLIERFUNCTIONSStringId.APRefund], arrAllImage[(int)ALLSUPPLIERFUNCTIONSStringId.APRefund], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLSUPPLIERFUNCTIONSStringId.APRefund]) != -1
				, new DelegateFunctionVisible(myFunctionVisibility.AP.IsAPRefundVisible));
			SupplierGroup.AddFunction(arrAllFunctionName[(int)ALLSUPPLIERFUNCTIONSStringId.APDeposit], arrAllImage[(int)ALLSUPPLIERFUNCTIONSStringId.APDeposit], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLSUPPLIERFUNCTIONSStringId.APDeposit]) != -1
				, new DelegateFunctionVisible(myFunctionVisibility.AP.IsAPDepositVisible));
			// This entry deliberately uses the AR contra check, the same one CustomerGroup uses.
			// Both groups' contra entries therefore share one visibility method.
			SupplierGroup.AddFunction(arrAllFunctionName[(int)ALLSUPPLIERFUNCTIONSStringId.ARAndAPContra], arrAllImage[(int)ALLSUPPLIERFUNCTIONSStringId.ARAndAPContra], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLSUPPLIERFUNCTIONSStringId.ARAndAPContra]) != -1
				, new DelegateFunctionVisible(myFunctionVisibility.AR.IsARAPContraVisible));
			SupplierGroup.AddFunction(arrAllFunctionName[(int)ALLSUPPLIERFUNCTIONSStringId.APInvoice], arrAllImage[(int)ALLSUPPLIERFUNCTIONSStringId.APInvoice], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLSUPPLIERFUNCTIONSStringId.APInvoice]) != -1
				, new DelegateFunctionVisible(myFunctionVisibility.AP.IsAPInvoiceVisible));
			SupplierGroup.AddFunction(arrAllFunctionName[(int)ALLSUPPLIERFUNCTIONSStringId.APCreditNote], arrAllImage[(int)ALLSUPPLIERFUNCTIONSStringId.APCreditNote], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLSUPPLIERFUNCTIONSStringId.APCreditNote]) != -1
				, new DelegateFunctionVisible(myFunctionVisibility.AP.IsAPCreditNoteVisible));
			SupplierGroup.AddFunction(arrAllFunctionName[(int)ALLSUPPLIERFUNCTIONSStringId.APDebitNote], arrAllImage[(int)ALLSUPPLIERFUNCTIONSStringId.APDebitNote], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLSUPPLIERFUNCTIONSStringId.APDebitNote]) != -1
				, new DelegateFunctionVisible(myFunctionVisibility.AP.IsAPDebitNoteVisible));
			// Supplier consignment is gated by the Purchase area. It is the purchase-side
			// counterpart of the Sales-gated Consignment entry.
			SupplierGroup.AddFunction(arrAllFunctionName[(int)ALLSUPPLIERFUNCTIONSStringId.SupplierConsignment], arrAllImage[(int)ALLSUPPLIERFUNCTIONSStringId.SupplierConsignment], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLSUPPLIERFUNCTIONSStringId.SupplierConsignment]) != -1
				, new DelegateFunctionVisible(myFunctionVisibility.Purchase.IsSupplierConsignmentVisible));

			//Report Links
			SupplierGroup.AddReport(arrReportLinks[(int)REPORTLINKSUPPLIERStringId.MonthlyPurchaseAnalysis], new DelegateFunctionVisible(myFunctionVisibility.Purchase.IsMonthlyPurchaseAnalysisVisible));
			// Purchase analysis by document. Like the report above, it is gated by the Purchase
			// area; the creditor reports that follow switch to the AP area.
			SupplierGroup.AddReport(arrReportLinks[(int)REPORTLINKSUPPLIERStringId.PurchaseAnalysisbyDocument], new DelegateFunctionVisible(myFunctionVisibility.Purchase.IsPurchaseAnalysisByDocumentVisible));
			SupplierGroup.AddReport(arrReportLinks[(int)REPORTLINKSUPPLIERStringId.CreditorAging], new DelegateFunctionVisible(myFunctionVisibility.AP.IsCreditorAgingVisible));
			SupplierGroup.AddReport(arrReportLinks[(int)REPORTLINKSUPPLIERStringId.CreditorBalance], new DelegateFunctionVisible(myFunctionVisibility.AP.IsCreditorBalanceVisible));
			SupplierGroup.AddReport(arrReportLinks[(int)REPORTLINKSUPPLIERStringId.CreditorStatement], new DelegateFunctionVisible(myFunctionVisibility.AP.IsCreditorStatementVisible));
			SupplierGroup.AddReport(arrReportLinks[(int)REPORTLINKSUPPLIERStringId.OutstandingAPInvoice], new DelegateFunctionVisible(myFunctionVisibility.AP.IsOutstandingAPInvoiceVisible));
			SupplierGroup.AddReport(arrReportLinks[(int)REPORTLINKSUPPLIERStringId.MonthlyPurchasePaymentAnalysis], new DelegateFunctionVisible(myFunctionVisibility.AP.IsMonthlyPurchaseAndPaymentAnalysisVisible));
			// This is the last supplier report link. All eight are repeated in MyFavoriteGroup
			// with identical checks.
			SupplierGroup.AddReport(arrReportLinks[(int)REPORTLINKSUPPLIERStringId.APAnalysisByDocument], new DelegateFunctionVisible(myFunctionVisibility.AP.IsAPAnalysisByDocumentVisible));
		}

		/// <summary>
		/// Adds 9 function entries and 9 report links to StockGroup. Every delegate in this method
		/// binds to a member of the Stock visibility area.
		/// </summary>
		internal void StockGroupFunctions()
		{
			// Stock function names, indexed by ALLSTOCKFUNCTIONSStringId values.
			string[] arrAllFunctionName = Localizer.GetEnumStrings(typeof(ALLSTOCKFUNCTIONSStringId));
			// Default names for the stock group, matched by exact localized text against each
			// entry's name.
			string[] arrDefaultFunctions = Localizer.GetEnumStrings(typeof(DEFAULTSTOCKFUNCTIONSStringId));
			// Link names for the stock reports, indexed by REPORTLINKSTOCKStringId values.
			string[] arrReportLinks = Localizer.GetEnumStrings(typeof(REPORTLINKSTOCKStringId));

			// Icons for the stock functions, looked up by their enum member names.
			Image[] arrAllImage = GenerateImageArray(Enum.GetNames(typeof(ALLSTOCKFUNCTIONSStringId)));

			//Functions
			StockGroup.AddFunction(arrAllFunctionName[(int)ALLSTOCKFUNCTIONSStringId.Item], arrAllImage[(int)ALLSTOCKFUNCTIONSStringId.Item], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLSTOCKFUNCTIONSStringId.Item]) != -1
				, new DelegateFunctionVisible(myFunctionVisibility.Stock.IsStockItemVisible));
			// Stock adjustment follows the same pattern: the name and icon come from the same enum
			// position, and the flag comes from text membership in the defaults.
			StockGroup.AddFunction(arrAllFunctionName[(int)ALLSTOCKFUNCTIONSStringId.StockAdjustment], arrAllImage[(int)ALLSTOCKFUNCTIONSStringId.StockAdjustment], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLSTOCKFUNCTIONSStringId.StockAdjustment]) != -1
				, new DelegateFunctionVisible(myFunctionVisibility.Stock.IsStockAdjustmentVisible));
			StockGroup.AddFunction(arrAllFunctionName[(int)ALLSTOCKFUNCTIONSStringId.StockIssue], arrAllImage[(int)ALLSTOCKFUNCTIONSStringId.StockIssue], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLSTOCKFUNCTIONSStringId.StockIssue]) != -1
				, new DelegateFunctionVisible(myFunctionVisibility.Stock.IsStockIssueVisible));
			StockGroup.AddFunction(arrAllFunctionName[(int)ALLSTOCKFUNCTIONSStringId.StockReceive], arrAllImage[(int)ALLSTOCKFUNCTIONSStringId.StockReceive], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLSTOCKFUNCTIONSStringId.StockReceive]) != -1
				, new DelegateFunctionVisible(myFunctionVisibility.Stock.IsStockReceiveVisible));
			StockGroup.AddFunction(arrAllFunctionName[(int)ALLSTOCKFUNCTIONSStringId.StockWriteOff], arrAllImage[(int)ALLSTOCKFUNCTIONSStringId.StockWriteOff], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLSTOCKFUNCTIONSStringId.StockWriteOff]) != -1
				, new DelegateFunctionVisible(myFunctionVisibility.Stock.IsStockWriteOffVisible));
			StockGroup.AddFunction(arrAllFunctionName[(int)ALLSTOCKFUNCTIONSStringId.StockUpdateCost], arrAllImage[(int)ALLSTOCKFUNCTIONSStringId.StockUpdateCost], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLSTOCKFUNCTIONSStringId.StockUpdateCost]) != -1
				, new DelegateFunctionVisible(myFunctionVisibility.Stock.IsStockUpdateCostVisible));
			StockGroup.AddFunction(arrAllFunctionName[(int)ALLSTOCKFUNCTIONSStringId.StockUOMConversion], arrAllImage[(int)ALLSTOCKFUNCTIONSStringId.StockUOMConversion], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLSTOCKFUNCTIONSStringId.StockUOMConversion]) != -1
				, new DelegateFunctionVisible(myFunctionVisibility.Stock.IsStockUOMConversionVisible));
			// Stock transfer is gated by its own Stock check, so it can be hidden independently of
			// stock issue and stock receive.
			StockGroup.AddFunction(arrAllFunctionName[(int)ALLSTOCKFUNCTIONSStringId.StockTransfer], arrAllImage[(int)ALLSTOCKFUNCTIONSStringId.StockTransfer], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLSTOCKFUNCTIONSStringId.StockTransfer]) != -1
				, new DelegateFunctionVisible(myFunctionVisibility.Stock.IsStockTransferVisible));
			StockGroup.AddFunction(arrAllFunctionName[(int)ALLSTOCKFUNCTIONSStringId.StockAssembly], arrAllImage[(int)ALLSTOCKFUNCTIONSStringId.StockAssembly], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLSTOCKFUNCTIONSStringId.StockAssembly]) != -1
				, new DelegateFunctionVisible(myFunctionVisibility.Stock.IsStockAssemblyVisible));

			//Report Links
			StockGroup.AddReport(arrReportLinks[(int)REPORTLINKSTOCKStringId.StockCard], new DelegateFunctionVisible(myFunctionVisibility.Stock.IsStockCardVisible));
			// Stock balance report. It has no icon and no default flag, only a name and a check.
			StockGroup.AddReport(arrReportLinks[(int)REPORTLINKSTOCKStringId.StockBalance], new DelegateFunctionVisible(myFunctionVisibility.Stock.IsStockBalanceVisible));
			StockGroup.AddReport(arrReportLinks[(int)REPORTLINKSTOCKStringId.StockMovement], new DelegateFunctionVisible(myFunctionVisibility.Stock.IsStockMovementVisible));
			// The enum member is StockItemProfitMargin but the bound method is
			// IsItemProfitMarginVisible. The two names differ, so search for both when tracing
			// this entry.
			StockGroup.AddReport(arrReportLinks[(int)REPORTLINKSTOCKStringId.StockItemProfitMargin], new DelegateFunctionVisible(myFunctionVisibility.Stock.IsItemProfitMarginVisible));
			StockGroup.AddReport(arrReportLinks[(int)REPORTLINKSTOCKStringId.StockStatus], new DelegateFunctionVisible(myFunctionVisibility.Stock.IsStockStatusVisible));
			StockGroup.AddReport(arrReportLinks[(int)REPORTLINKSTOCKStringId.ReorderAdvice], new DelegateFunctionVisible(myFunctionVisibility.Stock.IsReorderAdviceVisible));
			StockGroup.AddReport(arrReportLinks[(int)REPORTLINKSTOCKStringId.InventoryPhysicalWorksheet], new DelegateFunctionVisible(myFunctionVisibility.Stock.IsInventoryPhysicalWorksheetVisible));
			StockGroup.AddReport(arrReportLinks[(int)REPORTLINKSTOCKStringId.StockAging], new DelegateFunctionVisible(myFunctionVisibility.Stock.IsStockAgingVisible));
			// This is the last stock report link. The BOM listing is also added to MyFavoriteGroup
			// with the same check.
			StockGroup.AddReport(arrReportLinks[(int)REPORTLINKSTOCKStringId.BOMListing], new DelegateFunctionVisible(myFunctionVisibility.Stock.IsBOMListingVisible));
		}

		/// <summary>
		/// Adds 11 function entries and 7 report links to BankingGLGroup. Its checks come from the
		/// GL area, plus AR and AP checks for the payment, refund and deposit entries.
		/// </summary>
		internal void BankingGLGroupFunctions()
		{
			// Banking and GL function names, indexed by ALLBANKINGANDGLFUNCTIONSStringId values.
			string[] arrAllFunctionName = Localizer.GetEnumStrings(typeof(ALLBANKINGANDGLFUNCTIONSStringId));
			// Default names for this group, matched by exact localized text.
			string[] arrDefaultFunctions = Localizer.GetEnumStrings(typeof(DEFAULTBANKINGANDGLFUNCTIONSStringId));
			// Link names for the ledger reports, indexed by REPORTLINKBANKINGGLStringId values.
			string[] arrReportLinks = Localizer.GetEnumStrings(typeof(REPORTLINKBANKINGGLStringId));

			// Icons for the banking and GL functions, looked up by their enum member names.
			Image[] arrAllImage = GenerateImageArray(Enum.GetNames(typeof(ALLBANKINGANDGLFUNCTIONSStringId)));

			// Account maintenance is gated by the GL area. It is the first entry here, and its
			// visibility is independent of the journal and cash book checks.
			BankingGLGroup.AddFunction(arrAllFunctionName[(int)ALLBANKINGANDGLFUNCTIONSStringId.AccountMaintenance], arrAllImage[(int)ALLBANKINGANDGLFUNCTIONSStringId.AccountMaintenance], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLBANKINGANDGLFUNCTIONSStringId.AccountMaintenance]) != -1
                               , new DelegateFunctionVisible(myFunctionVisibility.GL.IsAccountMaintenanceVisible));
			// Cash receipt and the cash payment entry below both bind to IsCashBookEntryVisible.
			// One check therefore shows or hides both entries together.
			BankingGLGroup.AddFunction(arrAllFunctionName[(int)ALLBANKINGANDGLFUNCTIONSStringId.CashReceipt], arrAllImage[(int)ALLBANKINGANDGLFUNCTIONSStringId.CashReceipt], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLBANKINGANDGLFUNCTIONSStringId.CashReceipt]) != -1
                               , new DelegateFunctionVisible(myFunctionVisibility.GL.IsCashBookEntryVisible));
			BankingGLGroup.AddFunction(arrAllFunctionName[(int)ALLBANKINGANDGLFUNCTIONSStringId.CashPayment], arrAllImage[(int)ALLBANKINGANDGLFUNCTIONSStringId.CashPayment], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLBANKINGANDGLFUNCTIONSStringId.CashPayment]) != -1
                               , new DelegateFunctionVisible(myFunctionVisibility.GL.IsCashBookEntryVisible));
			// These AR entries bind to the same methods as the matching entries in CustomerGroup.
			// The AP entries below do the same for SupplierGroup.
			BankingGLGroup.AddFunction(arrAllFunctionName[(int)ALLBANKINGANDGLFUNCTIONSStringId.ARPayment], arrAllImage[(int)ALLBANKINGANDGLFUNCTIONSStringId.ARPayment], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLBANKINGANDGLFUNCTIONSStringId.ARPayment]) != -1
                               , new DelegateFunctionVisible(myFunctionVisibility.AR.IsARPaymentVisible));
			BankingGLGroup.AddFunction(arrAllFunctionName[(int)ALLBANKINGANDGLFUNCTIONSStringId.ARRefund], arrAllImage[(int)ALLBANKINGANDGLFUNCTIONSStringId.ARRefund], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLBANKINGANDGLFUNCTIONSStringId.ARRefund]) != -1
                               , new DelegateFunctionVisible(myFunctionVisibility.AR.IsARRefundVisible));
			BankingGLGroup.AddFunction(arrAllFunctionName[(int)ALLBANKINGANDGLFUNCTIONSStringId.ARDeposit], arrAllImage[(int)ALLBANKINGANDGLFUNCTIONSStringId.ARDeposit], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLBANKINGANDGLFUNCTIONSStringId.ARDeposit]) != -1
                               , new DelegateFunctionVisible(myFunctionVisibility.AR.IsARDepositVisible));
			BankingGLGroup.AddFunction(arrAllFunctionName[(int)ALLBANKINGANDGLFUNCTIONSStringId.APPayment], arrAllImage[(int)ALLBANKINGANDGLFUNCTIONSStringId.APPayment], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLBANKINGANDGLFUNCTIONSStringId.APPayment]) != -1
                               , new DelegateFunctionVisible(myFunctionVisibility.AP.IsAPPaymentVisible));
			BankingGLGroup.AddFunction(arrAllFunctionName[(int)ALLBANKINGANDGLFUNCTIONSStringId.APRefund], arrAllImage[(int)ALLBANKINGANDGLFUNCTIONSStringId.APRefund], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLBANKINGANDGLFUNCTIONSStringId.APRefund]) != -1
                               , new DelegateFunctionVisible(myFunctionVisibility.AP.IsAPRefundVisible));
			BankingGLGroup.AddFunction(arrAllFunctionName[(int)ALLBANKINGANDGLFUNCTIONSStringId.APDeposit], arrAllImage[(int)ALLBANKINGANDGLFUNCTIONSStringId.APDeposit], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLBANKINGANDGLFUNCTIONSStringId.APDeposit]) != -1
                               , new DelegateFunctionVisible(myFunctionVisibility.AP.IsAPDepositVisible));
			// Journal entry is gated by its own GL check, separate from the cash book check used
			// above.
			BankingGLGroup.AddFunction(arrAllFunctionName[(int)ALLBANKINGANDGLFUNCTIONSStringId.JournalEntry], arrAllImage[(int)ALLBANKINGANDGLFUNCTIONSStringId.JournalEntry], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLBANKINGANDGLFUNCTIONSStringId.JournalEntry]) != -1
								 , new DelegateFunctionVisible(myFunctionVisibility.GL.IsJournalEntryVisible));
			BankingGLGroup.AddFunction(arrAllFunctionName[(int)ALLBANKINGANDGLFUNCTIONSStringId.BankReconciliation], arrAllImage[(int)ALLBANKINGANDGLFUNCTIONSStringId.BankReconciliation], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLBANKINGANDGLFUNCTIONSStringId.BankReconciliation]) != -1
								 , new DelegateFunctionVisible(myFunctionVisibility.GL.IsBankReconciliationVisible));

			//Report Links
			BankingGLGroup.AddReport(arrReportLinks[(int)REPORTLINKBANKINGGLStringId.Ledger], new DelegateFunctionVisible(myFunctionVisibility.GL.IsLedgerVisible));
			// Journal of transaction report, gated by the GL area like every report link in this
			// group.
			BankingGLGroup.AddReport(arrReportLinks[(int)REPORTLINKBANKINGGLStringId.JournalofTransaction], new DelegateFunctionVisible(myFunctionVisibility.GL.IsJournalOfTransactionVisible));
			BankingGLGroup.AddReport(arrReportLinks[(int)REPORTLINKBANKINGGLStringId.AuditTrailListing], new DelegateFunctionVisible(myFunctionVisibility.GL.IsAuditTrailListingVisible));
			BankingGLGroup.AddReport(arrReportLinks[(int)REPORTLINKBANKINGGLStringId.TrialBalance], new DelegateFunctionVisible(myFunctionVisibility.GL.IsTrialBalanceVisible));
			BankingGLGroup.AddReport(arrReportLinks[(int)REPORTLINKBANKINGGLStringId.ProfitandLossStatement], new DelegateFunctionVisible(myFunctionVisibility.GL.IsProfitLossStatementVisible));
			BankingGLGroup.AddReport(arrReportLinks[(int)REPORTLINKBANKINGGLStringId.BalanceSheetStatement], new DelegateFunctionVisible(myFunctionVisibility.GL.IsBalanceSheetStatementVisible));
			// This is the last banking and GL report link. The audit trail listing, third in this
			// group, is added last in MyFavoriteGroup.
			BankingGLGroup.AddReport(arrReportLinks[(int)REPORTLINKBANKINGGLStringId.AccountDetails], new DelegateFunctionVisible(myFunctionVisibility.GL.IsAccountDetailsVisible));
		}

		/// <summary>
		/// Adds 48 function entries to MyFavoriteGroup, one for every function in the other four
		/// groups. It then adds 36 report links, one for every report in those groups. Each entry
		/// is bound to the same visibility method as in its home group. Unlike the other fill
		/// methods, its default flags come from DEFAULTMYFAVORITEFUNCTIONS rather than a localized
		/// defaults enum.
		/// </summary>
		internal void MyFavoriteGroupFunctions()
		{
			// Names come from the combined ALLFUNCTIONSStringId enum, which has its own numbering.
			// Its indices are not interchangeable with those of the per-group enums.
			string[] arrAllFunctionName = Localizer.GetEnumStrings(typeof(ALLFUNCTIONSStringId));
			// Link names for every report, indexed by REPORTLINKALLStringId values.
			string[] arrReportLinks = Localizer.GetEnumStrings(typeof(REPORTLINKALLStringId));
			// Convert.ToChar turns the one-character string into the separator character; a string
			// of any other length would throw FormatException. Split keeps each piece exactly as
			// written, with no trimming, and the pieces are then compared as localized display
			// names.
			string[] arrDefaultFunctions = DEFAULTMYFAVORITEFUNCTIONS.Split(Convert.ToChar(","));

			// Icons for the combined enum. They are looked up by member name, so they match the
			// icons the other groups use for the same names.
			Image[] arrAllImage = GenerateImageArray(Enum.GetNames(typeof(ALLFUNCTIONSStringId)));

			// Entries here follow the enum names largely in alphabetical order, not grouped by
			// area. Each still binds to the same visibility method as its home group, so one check
			// controls both copies of a function.
			MyFavoriteGroup.AddFunction(arrAllFunctionName[(int)ALLFUNCTIONSStringId.AccountMaintenance], arrAllImage[(int)ALLFUNCTIONSStringId.AccountMaintenance], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLFUNCTIONSStringId.AccountMaintenance]) != -1
                               , new DelegateFunctionVisible(myFunctionVisibility.GL.IsAccountMaintenanceVisible));
			// Worked example of the default test: if the constant were "Journal Entry,AP Credit
			// Note" and this entry's localized name were "AP Credit Note", Split gives two pieces,
			// IndexOf returns 1, and the entry is flagged as default. With "Journal Entry, AP
			// Credit Note", the second piece keeps its leading space and the match fails.
			MyFavoriteGroup.AddFunction(arrAllFunctionName[(int)ALLFUNCTIONSStringId.APCreditNote], arrAllImage[(int)ALLFUNCTIONSStringId.APCreditNote], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLFUNCTIONSStringId.APCreditNote]) != -1
                               , new DelegateFunctionVisible(myFunctionVisibility.AP.IsAPCreditNoteVisible));
			MyFavoriteGroup.AddFunction(arrAllFunctionName[(int)ALLFUNCTIONSStringId.APDebitNote], arrAllImage[(int)ALLFUNCTIONSStringId.APDebitNote], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLFUNCTIONSStringId.APDebitNote]) != -1
                               , new DelegateFunctionVisible(myFunctionVisibility.AP.IsAPDebitNoteVisible));
			MyFavoriteGroup.AddFunction(arrAllFunctionName[(int)ALLFUNCTIONSStringId.APDeposit], arrAllImage[(int)ALLFUNCTIONSStringId.APDeposit], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLFUNCTIONSStringId.APDeposit]) != -1
                               , new DelegateFunctionVisible(myFunctionVisibility.AP.IsAPDepositVisible));
			MyFavoriteGroup.AddFunction(arrAllFunctionName[(int)ALLFUNCTIONSStringId.APInvoice], arrAllImage[(int)ALLFUNCTIONSStringId.APInvoice], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLFUNCTIONSStringId.APInvoice]) != -1
                               , new DelegateFunctionVisible(myFunctionVisibility.AP.IsAPInvoiceVisible));
			MyFavoriteGroup.AddFunction(arrAllFunctionName[(int)ALLFUNCTIONSStringId.APPayment], arrAllImage[(int)ALLFUNCTIONSStringId.APPayment], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLFUNCTIONSStringId.APPayment]) != -1
                               , new DelegateFunctionVisible(myFunctionVisibility.AP.IsAPPaymentVisible));
			MyFavoriteGroup.AddFunction(arrAllFunctionName[(int)ALLFUNCTIONSStringId.APRefund], arrAllImage[(int)ALLFUNCTIONSStringId.APRefund], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLFUNCTIONSStringId.APRefund]) != -1
                               , new DelegateFunctionVisible(myFunctionVisibility.AP.IsAPRefundVisible));
			// The contra entry binds to the AR contra check here too, as it does in both
			// CustomerGroup and SupplierGroup.
			MyFavoriteGroup.AddFunction(arrAllFunctionName[(int)ALLFUNCTIONSStringId.ARAndAPContra], arrAllImage[(int)ALLFUNCTIONSStringId.ARAndAPContra], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLFUNCTIONSStringId.ARAndAPContra]) != -1
                               , new DelegateFunctionVisible(myFunctionVisibility.AR.IsARAPContraVisible));
			MyFavoriteGroup.AddFunction(arrAllFunctionName[(int)ALLFUNCTIONSStringId.ARCreditNote], arrAllImage[(int)ALLFUNCTIONSStringId.ARCreditNote], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLFUNCTIONSStringId.ARCreditNote]) != -1
                               , new DelegateFunctionVisible(myFunctionVisibility.AR.IsARCreditNoteVisible));
			MyFavoriteGroup.AddFunction(arrAllFunctionName[(int)ALLFUNCTIONSStringId.ARDebitNote], arrAllImage[(int)ALLFUNCTIONSStringId.ARDebitNote], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLFUNCTIONSStringId.ARDebitNote]) != -1
                               , new DelegateFunctionVisible(myFunctionVisibility.AR.IsARDebitNoteVisible));
			MyFavoriteGroup.AddFunction(arrAllFunctionName[(int)ALLFUNCTIONSStringId.ARDeposit], arrAllImage[(int)ALLFUNCTIONSStringId.ARDeposit], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLFUNCTIONSStringId.ARDeposit]) != -1
                               , new DelegateFunctionVisible(myFunctionVisibility.AR.IsARDepositVisible));
			MyFavoriteGroup.AddFunction(arrAllFunctionName[(int)ALLFUNCTIONSStringId.ARInvoice], arrAllImage[(int)ALLFUNCTIONSStringId.ARInvoice], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLFUNCTIONSStringId.ARInvoice]) != -1
                               , new DelegateFunctionVisible(myFunctionVisibility.AR.IsARInvoiceVisible));
			MyFavoriteGroup.AddFunction(arrAllFunctionName[(int)ALLFUNCTIONSStringId.ARPayment], arrAllImage[(int)ALLFUNCTIONSStringId.ARPayment], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLFUNCTIONSStringId.ARPayment]) != -1
                               , new DelegateFunctionVisible(myFunctionVisibility.AR.IsARPaymentVisible));
			MyFavoriteGroup.AddFunction(arrAllFunctionName[(int)ALLFUNCTIONSStringId.ARRefund], arrAllImage[(int)ALLFUNCTIONSStringId.ARRefund], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLFUNCTIONSStringId.ARRefund]) != -1
                               , new DelegateFunctionVisible(myFunctionVisibility.AR.IsARRefundVisible));
			// Bank reconciliation keeps its GL check from BankingGLGroup.
			MyFavoriteGroup.AddFunction(arrAllFunctionName[(int)ALLFUNCTIONSStringId.BankReconciliation], arrAllImage[(int)ALLFUNCTIONSStringId.BankReconciliation], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLFUNCTIONSStringId.BankReconciliation]) != -1
								 , new DelegateFunctionVisible(myFunctionVisibility.GL.IsBankReconciliationVisible));
			MyFavoriteGroup.AddFunction(arrAllFunctionName[(int)ALLFUNCTIONSStringId.CancelPO], arrAllImage[(int)ALLFUNCTIONSStringId.CancelPO], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLFUNCTIONSStringId.CancelPO]) != -1
                               , new DelegateFunctionVisible(myFunctionVisibility.Purchase.IsCancelPOVisible));
			MyFavoriteGroup.AddFunction(arrAllFunctionName[(int)ALLFUNCTIONSStringId.CancelSO], arrAllImage[(int)ALLFUNCTIONSStringId.CancelSO], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLFUNCTIONSStringId.CancelSO]) != -1
                               , new DelegateFunctionVisible(myFunctionVisibility.Sales.IsCancelSOVisible));
			MyFavoriteGroup.AddFunction(arrAllFunctionName[(int)ALLFUNCTIONSStringId.CashPayment], arrAllImage[(int)ALLFUNCTIONSStringId.CashPayment], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLFUNCTIONSStringId.ARPayment]) != -1
                               , new DelegateFunctionVisible(myFunctionVisibility.GL.IsCashBookEntryVisible));
			// Cash purchase keeps the Purchase check it has in SupplierGroup.
			MyFavoriteGroup.AddFunction(arrAllFunctionName[(int)ALLFUNCTIONSStringId.CashPurchase], arrAllImage[(int)ALLFUNCTIONSStringId.CashPurchase], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLFUNCTIONSStringId.CashPurchase]) != -1
                               , new DelegateFunctionVisible(myFunctionVisibility.Purchase.IsCashPurchaseVisible));
			MyFavoriteGroup.AddFunction(arrAllFunctionName[(int)ALLFUNCTIONSStringId.CashReceipt], arrAllImage[(int)ALLFUNCTIONSStringId.CashReceipt], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLFUNCTIONSStringId.CashPayment]) != -1
                               , new DelegateFunctionVisible(myFunctionVisibility.GL.IsCashBookEntryVisible));
			MyFavoriteGroup.AddFunction(arrAllFunctionName[(int)ALLFUNCTIONSStringId.CashSale], arrAllImage[(int)ALLFUNCTIONSStringId.CashSale], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLFUNCTIONSStringId.CashSale]) != -1
                               , new DelegateFunctionVisible(myFunctionVisibility.Sales.IsCashSaleVisible));
			MyFavoriteGroup.AddFunction(arrAllFunctionName[(int)ALLFUNCTIONSStringId.CreditNote], arrAllImage[(int)ALLFUNCTIONSStringId.CreditNote], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLFUNCTIONSStringId.CreditNote]) != -1
                               , new DelegateFunctionVisible(myFunctionVisibility.Sales.IsCreditNoteVisible));
			MyFavoriteGroup.AddFunction(arrAllFunctionName[(int)ALLFUNCTIONSStringId.Creditor], arrAllImage[(int)ALLFUNCTIONSStringId.Creditor], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLFUNCTIONSStringId.Creditor]) != -1
                               , new DelegateFunctionVisible(myFunctionVisibility.AP.IsCreditorMaintenanceVisible));
			MyFavoriteGroup.AddFunction(arrAllFunctionName[(int)ALLFUNCTIONSStringId.DebitNote], arrAllImage[(int)ALLFUNCTIONSStringId.DebitNote], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLFUNCTIONSStringId.DebitNote]) != -1
                               , new DelegateFunctionVisible(myFunctionVisibility.Sales.IsDebitNoteVisible));
			MyFavoriteGroup.AddFunction(arrAllFunctionName[(int)ALLFUNCTIONSStringId.Debtor], arrAllImage[(int)ALLFUNCTIONSStringId.Debtor], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLFUNCTIONSStringId.Debtor]) != -1
                               , new DelegateFunctionVisible(myFunctionVisibility.AR.IsDebtorMaintenanceVisible));
			MyFavoriteGroup.AddFunction(arrAllFunctionName[(int)ALLFUNCTIONSStringId.DeliveryOrder], arrAllImage[(int)ALLFUNCTIONSStringId.DeliveryOrder], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLFUNCTIONSStringId.DeliveryOrder]) != -1
                               , new DelegateFunctionVisible(myFunctionVisibility.Sales.IsDeliveryOrderVisible));
			MyFavoriteGroup.AddFunction(arrAllFunctionName[(int)ALLFUNCTIONSStringId.DeliveryReturn], arrAllImage[(int)ALLFUNCTIONSStringId.DeliveryReturn], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLFUNCTIONSStringId.DeliveryReturn]) != -1
                               , new DelegateFunctionVisible(myFunctionVisibility.Sales.IsDeliveryReturnVisible));
			MyFavoriteGroup.AddFunction(arrAllFunctionName[(int)ALLFUNCTIONSStringId.GoodsReceivedNote], arrAllImage[(int)ALLFUNCTIONSStringId.GoodsReceivedNote], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLFUNCTIONSStringId.GoodsReceivedNote]) != -1
                               , new DelegateFunctionVisible(myFunctionVisibility.Purchase.IsGoodsReceiveNoteVisible));
			MyFavoriteGroup.AddFunction(arrAllFunctionName[(int)ALLFUNCTIONSStringId.GoodsReturn], arrAllImage[(int)ALLFUNCTIONSStringId.GoodsReturn], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLFUNCTIONSStringId.GoodsReturn]) != -1
                               , new DelegateFunctionVisible(myFunctionVisibility.Purchase.IsGoodsReturnVisible));
			MyFavoriteGroup.AddFunction(arrAllFunctionName[(int)ALLFUNCTIONSStringId.Invoice], arrAllImage[(int)ALLFUNCTIONSStringId.Invoice], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLFUNCTIONSStringId.Invoice]) != -1
                               , new DelegateFunctionVisible(myFunctionVisibility.Sales.IsInvoiceVisible));
			// Item binds to the stock item check, as it does in the customer, supplier and stock
			// groups. That single method therefore controls four entries in total.
			MyFavoriteGroup.AddFunction(arrAllFunctionName[(int)ALLFUNCTIONSStringId.Item], arrAllImage[(int)ALLFUNCTIONSStringId.Item], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLFUNCTIONSStringId.Item]) != -1
                               , new DelegateFunctionVisible(myFunctionVisibility.Stock.IsStockItemVisible));
			MyFavoriteGroup.AddFunction(arrAllFunctionName[(int)ALLFUNCTIONSStringId.JournalEntry], arrAllImage[(int)ALLFUNCTIONSStringId.JournalEntry], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLFUNCTIONSStringId.JournalEntry]) != -1
                               , new DelegateFunctionVisible(myFunctionVisibility.GL.IsJournalEntryVisible));
			MyFavoriteGroup.AddFunction(arrAllFunctionName[(int)ALLFUNCTIONSStringId.PurchaseInvoice], arrAllImage[(int)ALLFUNCTIONSStringId.PurchaseInvoice], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLFUNCTIONSStringId.PurchaseInvoice]) != -1
                               , new DelegateFunctionVisible(myFunctionVisibility.Purchase.IsPurchaseInvoiceVisible));
			MyFavoriteGroup.AddFunction(arrAllFunctionName[(int)ALLFUNCTIONSStringId.PurchaseOrder], arrAllImage[(int)ALLFUNCTIONSStringId.PurchaseOrder], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLFUNCTIONSStringId.PurchaseOrder]) != -1
                               , new DelegateFunctionVisible(myFunctionVisibility.Purchase.IsPurchaseOrderVisible));
			MyFavoriteGroup.AddFunction(arrAllFunctionName[(int)ALLFUNCTIONSStringId.PurchaseReturn], arrAllImage[(int)ALLFUNCTIONSStringId.PurchaseReturn], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLFUNCTIONSStringId.PurchaseReturn]) != -1
                               , new DelegateFunctionVisible(myFunctionVisibility.Purchase.IsPurchaseReturnVisible));
			MyFavoriteGroup.AddFunction(arrAllFunctionName[(int)ALLFUNCTIONSStringId.Quotation], arrAllImage[(int)ALLFUNCTIONSStringId.Quotation], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLFUNCTIONSStringId.Quotation]) != -1
                               , new DelegateFunctionVisible(myFunctionVisibility.Sales.IsQuotationVisible));
			MyFavoriteGroup.AddFunction(arrAllFunctionName[(int)ALLFUNCTIONSStringId.RequestQuotation], arrAllImage[(int)ALLFUNCTIONSStringId.RequestQuotation], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLFUNCTIONSStringId.RequestQuotation]) != -1
                               , new DelegateFunctionVisible(myFunctionVisibility.Purchase.IsRequestQuotationVisible));
			MyFavoriteGroup.AddFunction(arrAllFunctionName[(int)ALLFUNCTIONSStringId.SalesOrder], arrAllImage[(int)ALLFUNCTIONSStringId.SalesOrder], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLFUNCTIONSStringId.SalesOrder]) != -1
                               , new DelegateFunctionVisible(myFunctionVisibility.Sales.IsSalesOrderVisible));
			MyFavoriteGroup.AddFunction(arrAllFunctionName[(int)ALLFUNCTIONSStringId.StockAdjustment], arrAllImage[(int)ALLFUNCTIONSStringId.StockAdjustment], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLFUNCTIONSStringId.StockAdjustment]) != -1
                               , new DelegateFunctionVisible(myFunctionVisibility.Stock.IsStockAdjustmentVisible));
			MyFavoriteGroup.AddFunction(arrAllFunctionName[(int)ALLFUNCTIONSStringId.StockAssembly], arrAllImage[(int)ALLFUNCTIONSStringId.StockAssembly], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLFUNCTIONSStringId.StockAssembly]) != -1
                               , new DelegateFunctionVisible(myFunctionVisibility.Stock.IsStockAssemblyVisible));
			MyFavoriteGroup.AddFunction(arrAllFunctionName[(int)ALLFUNCTIONSStringId.StockIssue], arrAllImage[(int)ALLFUNCTIONSStringId.StockIssue], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLFUNCTIONSStringId.StockIssue]) != -1
                               , new DelegateFunctionVisible(myFunctionVisibility.Stock.IsStockIssueVisible));
			MyFavoriteGroup.AddFunction(arrAllFunctionName[(int)ALLFUNCTIONSStringId.StockReceive], arrAllImage[(int)ALLFUNCTIONSStringId.StockReceive], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLFUNCTIONSStringId.StockReceive]) != -1
                               , new DelegateFunctionVisible(myFunctionVisibility.Stock.IsStockReceiveVisible));
			MyFavoriteGroup.AddFunction(arrAllFunctionName[(int)ALLFUNCTIONSStringId.StockTransfer], arrAllImage[(int)ALLFUNCTIONSStringId.StockTransfer], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLFUNCTIONSStringId.StockTransfer]) != -1
                               , new DelegateFunctionVisible(myFunctionVisibility.Stock.IsStockTransferVisible));
			MyFavoriteGroup.AddFunction(arrAllFunctionName[(int)ALLFUNCTIONSStringId.StockUOMConversion], arrAllImage[(int)ALLFUNCTIONSStringId.StockUOMConversion], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLFUNCTIONSStringId.StockUOMConversion]) != -1
                               , new DelegateFunctionVisible(myFunctionVisibility.Stock.IsStockUOMConversionVisible));
			MyFavoriteGroup.AddFunction(arrAllFunctionName[(int)ALLFUNCTIONSStringId.StockUpdateCost], arrAllImage[(int)ALLFUNCTIONSStringId.StockUpdateCost], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLFUNCTIONSStringId.StockUpdateCost]) != -1
                               , new DelegateFunctionVisible(myFunctionVisibility.Stock.IsStockUpdateCostVisible));
			MyFavoriteGroup.AddFunction(arrAllFunctionName[(int)ALLFUNCTIONSStringId.StockWriteOff], arrAllImage[(int)ALLFUNCTIONSStringId.StockWriteOff], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLFUNCTIONSStringId.StockWriteOff]) != -1
                               , new DelegateFunctionVisible(myFunctionVisibility.Stock.IsStockWriteOffVisible));
			// Consignment and supplier consignment come last rather than in alphabetical position.
			// They keep their Sales and Purchase checks respectively.
			MyFavoriteGroup.AddFunction(arrAllFunctionName[(int)ALLFUNCTIONSStringId.Consignment], arrAllImage[(int)ALLFUNCTIONSStringId.Consignment], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLFUNCTIONSStringId.Consignment]) != -1
                               , new DelegateFunctionVisible(myFunctionVisibility.Sales.IsConsignmentVisible));
			MyFavoriteGroup.AddFunction(arrAllFunctionName[(int)ALLFUNCTIONSStringId.SupplierConsignment], arrAllImage[(int)ALLFUNCTIONSStringId.SupplierConsignment], Array.IndexOf(arrDefaultFunctions, arrAllFunctionName[(int)ALLFUNCTIONSStringId.SupplierConsignment]) != -1
                               , new DelegateFunctionVisible(myFunctionVisibility.Purchase.IsSupplierConsignmentVisible));

			//Report Links
			MyFavoriteGroup.AddReport(arrReportLinks[(int)REPORTLINKALLStringId.MonthlySalesAnalysis], new DelegateFunctionVisible(myFunctionVisibility.Sales.IsMonthlySalesAnalysisVisible));
			// Report links follow the per-group order: customer reports first, then supplier,
			// stock and ledger reports. Each one binds to the same check as in its home group.
			MyFavoriteGroup.AddReport(arrReportLinks[(int)REPORTLINKALLStringId.SalesAnalysisbyDocument], new DelegateFunctionVisible(myFunctionVisibility.Sales.IsSalesAnalysisByDocumentVisible));
			MyFavoriteGroup.AddReport(arrReportLinks[(int)REPORTLINKALLStringId.ProfitLossofDocument], new DelegateFunctionVisible(myFunctionVisibility.Sales.IsProfitLossOfDocumentVisible));
			MyFavoriteGroup.AddReport(arrReportLinks[(int)REPORTLINKALLStringId.PriceHistory], new DelegateFunctionVisible(myFunctionVisibility.Sales.IsPriceHistoryVisible));
			MyFavoriteGroup.AddReport(arrReportLinks[(int)REPORTLINKALLStringId.DebtorAging], new DelegateFunctionVisible(myFunctionVisibility.AR.IsDebtorAgingVisible));
			MyFavoriteGroup.AddReport(arrReportLinks[(int)REPORTLINKALLStringId.DebtorBalance], new DelegateFunctionVisible(myFunctionVisibility.AR.IsDebtorBalanceVisible));
			MyFavoriteGroup.AddReport(arrReportLinks[(int)REPORTLINKALLStringId.DebtorStatement], new DelegateFunctionVisible(myFunctionVisibility.AR.IsDebtorStatementVisible));
			MyFavoriteGroup.AddReport(arrReportLinks[(int)REPORTLINKALLStringId.DebtorCollection], new DelegateFunctionVisible(myFunctionVisibility.AR.IsDebtorCollectionVisible));
			MyFavoriteGroup.AddReport(arrReportLinks[(int)REPORTLINKALLStringId.OutstandingARInvoice], new DelegateFunctionVisible(myFunctionVisibility.AR.IsOutstandingARInvoiceVisible));
			MyFavoriteGroup.AddReport(arrReportLinks[(int)REPORTLINKALLStringId.ARMonthlySalesCollectionAnalysis], new DelegateFunctionVisible(myFunctionVisibility.AR.IsMonthlySalesAndCollectionAnalysisVisible));
			MyFavoriteGroup.AddReport(arrReportLinks[(int)REPORTLINKALLStringId.ARAnalysisByDocument], new DelegateFunctionVisible(myFunctionVisibility.AR.IsARAnalysisByDocumentVisible));
			MyFavoriteGroup.AddReport(arrReportLinks[(int)REPORTLINKALLStringId.OverdueLetter], new DelegateFunctionVisible(myFunctionVisibility.AR.IsOverdueLetterVisible));
			// The supplier reports start here, gated first by the Purchase area and then by the AP
			// area, as in SupplierGroup.
			MyFavoriteGroup.AddReport(arrReportLinks[(int)REPORTLINKALLStringId.MonthlyPurchaseAnalysis], new DelegateFunctionVisible(myFunctionVisibility.Purchase.IsMonthlyPurchaseAnalysisVisible));
			MyFavoriteGroup.AddReport(arrReportLinks[(int)REPORTLINKALLStringId.PurchaseAnalysisbyDocument], new DelegateFunctionVisible(myFunctionVisibility.Purchase.IsPurchaseAnalysisByDocumentVisible));
			MyFavoriteGroup.AddReport(arrReportLinks[(int)REPORTLINKALLStringId.CreditorAging], new DelegateFunctionVisible(myFunctionVisibility.AP.IsCreditorAgingVisible));
			MyFavoriteGroup.AddReport(arrReportLinks[(int)REPORTLINKALLStringId.CreditorBalance], new DelegateFunctionVisible(myFunctionVisibility.AP.IsCreditorBalanceVisible));
			MyFavoriteGroup.AddReport(arrReportLinks[(int)REPORTLINKALLStringId.CreditorStatement], new DelegateFunctionVisible(myFunctionVisibility.AP.IsCreditorStatementVisible));
			MyFavoriteGroup.AddReport(arrReportLinks[(int)REPORTLINKALLStringId.OutstandingAPInvoice], new DelegateFunctionVisible(myFunctionVisibility.AP.IsOutstandingAPInvoiceVisible));
			MyFavoriteGroup.AddReport(arrReportLinks[(int)REPORTLINKALLStringId.MonthlyPurchasePaymentAnalysis], new DelegateFunctionVisible(myFunctionVisibility.AP.IsMonthlyPurchaseAndPaymentAnalysisVisible));
			MyFavoriteGroup.AddReport(arrReportLinks[(int)REPORTLINKALLStringId.APAnalysisByDocument], new DelegateFunctionVisible(myFunctionVisibility.AP.IsAPAnalysisByDocumentVisible));
			// The stock reports start here, all gated by the Stock area.
			MyFavoriteGroup.AddReport(arrReportLinks[(int)REPORTLINKALLStringId.StockCard], new DelegateFunctionVisible(myFunctionVisibility.Stock.IsStockCardVisible));
			MyFavoriteGroup.AddReport(arrReportLinks[(int)REPORTLINKALLStringId.StockBalance], new DelegateFunctionVisible(myFunctionVisibility.Stock.IsStockBalanceVisible));
			MyFavoriteGroup.AddReport(arrReportLinks[(int)REPORTLINKALLStringId.StockMovement], new DelegateFunctionVisible(myFunctionVisibility.Stock.IsStockMovementVisible));
			MyFavoriteGroup.AddReport(arrReportLinks[(int)REPORTLINKALLStringId.StockItemProfitMargin], new DelegateFunctionVisible(myFunctionVisibility.Stock.IsItemProfitMarginVisible));
			MyFavoriteGroup.AddReport(arrReportLinks[(int)REPORTLINKALLStringId.StockStatus], new DelegateFunctionVisible(myFunctionVisibility.Stock.IsStockStatusVisible));
			MyFavoriteGroup.AddReport(arrReportLinks[(int)REPORTLINKALLStringId.ReorderAdvice], new DelegateFunctionVisible(myFunctionVisibility.Stock.IsReorderAdviceVisible));
			MyFavoriteGroup.AddReport(arrReportLinks[(int)REPORTLINKALLStringId.InventoryPhysicalWorksheet], new DelegateFunctionVisible(myFunctionVisibility.Stock.IsInventoryPhysicalWorksheetVisible));
			MyFavoriteGroup.AddReport(arrReportLinks[(int)REPORTLINKALLStringId.StockAging], new DelegateFunctionVisible(myFunctionVisibility.Stock.IsStockAgingVisible));
			MyFavoriteGroup.AddReport(arrReportLinks[(int)REPORTLINKALLStringId.BOMListing], new DelegateFunctionVisible(myFunctionVisibility.Stock.IsBOMListingVisible));
			// The ledger reports start here, all gated by the GL area.
			MyFavoriteGroup.AddReport(arrReportLinks[(int)REPORTLINKALLStringId.Ledger], new DelegateFunctionVisible(myFunctionVisibility.GL.IsLedgerVisible));
			MyFavoriteGroup.AddReport(arrReportLinks[(int)REPORTLINKALLStringId.JournalofTransaction], new DelegateFunctionVisible(myFunctionVisibility.GL.IsJournalOfTransactionVisible));
			MyFavoriteGroup.AddReport(arrReportLinks[(int)REPORTLINKALLStringId.TrialBalance], new DelegateFunctionVisible(myFunctionVisibility.GL.IsTrialBalanceVisible));
			MyFavoriteGroup.AddReport(arrReportLinks[(int)REPORTLINKALLStringId.ProfitandLossStatement], new DelegateFunctionVisible(myFunctionVisibility.GL.IsProfitLossStatementVisible));
			MyFavoriteGroup.AddReport(arrReportLinks[(int)REPORTLINKALLStringId.BalanceSheetStatement], new DelegateFunctionVisible(myFunctionVisibility.GL.IsBalanceSheetStatementVisible));
			MyFavoriteGroup.AddReport(arrReportLinks[(int)REPORTLINKALLStringId.AccountDetails], new DelegateFunctionVisible(myFunctionVisibility.GL.IsAccountDetailsVisible));
			// The audit trail listing is added last here, although it is third in BankingGLGroup,
			// so report order is not the same across the two groups.
			MyFavoriteGroup.AddReport(arrReportLinks[(int)REPORTLINKALLStringId.AuditTrailListing], new DelegateFunctionVisible(myFunctionVisibility.GL.IsAuditTrailListingVisible));
		}
		#endregion
	}
}
