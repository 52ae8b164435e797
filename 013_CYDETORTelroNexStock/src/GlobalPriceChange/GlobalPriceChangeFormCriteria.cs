/*
 * Holds the settings of a global price change run: five item filters that narrow which items are
 * picked, plus flags and values for the cost or price base, the calculation and rounding, which
 * price lists take part or are shown, which unit price column is targeted, and an optional unit
 * price range. The constructor fills in the defaults and stamps the object as version 2, and
 * InitCurrentVersion reports 2 as the current version. GlobalPriceChangeSQL.QueryGlobalPriceChange
 * reads the filters, ShowStandardItemPrice, UnitPriceFilter, the Update flags and the price range
 * to build its item query. The other settings are only stored and exposed here.
 */
using System;
using System.Text;
using CYDETOR.Localization;
using DevExpress.XtraReports.Parameters;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Stock.Item;
using CYDETOR.TelroNex.Stock;

namespace CYDETOR.TelroNex.Stock.GlobalPriceChange
{
	/// <summary>
	/// The Serializable attribute lets the object be serialized together with its private fields,
	/// so every field below, the Filter objects included, becomes part of the saved setting.
	/// </summary>
	[Serializable()]
	public class GlobalPriceChangeFormCriteria : CustomSetting
	{
		/// <summary>
		/// The constructor creates these five filters once, and they are exposed only through
		/// getters, so callers change their conditions in place rather than replacing them.
		/// QueryGlobalPriceChange adds all five to a single SearchCriteria.
		/// </summary>
		private Filter myItemCodeFilter;
		private Filter myItemGroupFilter;
		private Filter myItemTypeFilter;
		private Filter myTaxTypeFilter;
		private Filter myPurchaseTaxTypeFilter;
		/// <summary>
		/// These are the cost basis flags. The constructor selects standard cost and clears the
		/// other three, and no code in this class keeps them mutually exclusive.
		/// </summary>
		private bool myCalculateOnStandardCost;
		private bool myCalculateOnRealCost;
		private bool myCalculateOnUpToDateCost;
		private bool myCalculateOnPrice;
		/// <summary>
		/// Each price list has a "same percentage" flag, and all of them default to true. Each flag
		/// pairs with a string field further down that holds its value as text.
		/// </summary>
		private bool myBySamePercentageStandardPrice;
		private bool myBySamePercentagePriceBook;
		private bool myBySamePercentageCustomerPrice;
		private bool myBySamePercentageSupplierPrice;
		private bool myBySamePercentageCurrencyPrice;
		private bool myBySamePercentageLocationPrice;
		private bool myBySamePercentageMemberPrice;
		/// <summary>
		/// These item selection switches are cleared by the constructor. The matching filters are
		/// built regardless of their state.
		/// </summary>
		private bool myByItemCode;
		private bool myByItemGroup;
		private bool myByItemType;
		/// <summary>
		/// The constructor defaults CalculateMethod to Multiply and Rounding to StandardRounding.
		/// myCents is never assigned there, so it starts at 0.
		/// </summary>
		private CalculateMethods myCalculateMethod;
		private Roundings myRounding;
		private int myCents;
		private bool myByPriceBook;
		private bool myByCustomerPrice;
		private bool myBySupplierPrice;
		private bool myByCurrencyPrice;
		private bool myByLocationPrice;
		private bool myByMemberPrice;
		private bool myShowNewPriceBook;
		private bool myShowNewCustomerPrice;
		private bool myShowNewSupplierPrice;
		private bool myShowNewCurrencyPrice;
		private bool myShowNewLocationPrice;
		private bool myShowNewMemberPrice;
		private bool myShowCriteria;
		/// <summary>
		/// These percentage values are kept as plain strings. Nothing here parses or validates
		/// them, and each stays null until its setter is called.
		/// </summary>
		private string myBySamePercentageStandardPriceValue;
		private string myBySamePercentagePriceBookValue;
		private string myBySamePercentageCustomerPriceValue;
		private string myBySamePercentageSupplierPriceValue;
		private string myBySamePercentageCurrencyPriceValue;
		private string myBySamePercentageLocationPriceValue;
		private string myBySamePercentageMemberPriceValue;
		/// <summary>
		/// Of these display flags, only ShowStandardItemPrice defaults to true.
		/// QueryGlobalPriceChange also requires it before it applies the unit price range.
		/// </summary>
		private bool myShowStandardItemPrice;
		private bool myShowPriceBook;
		private bool myShowCustomerPrice;
		private bool myShowSupplierPrice;
		private bool myShowCurrencyPrice;
		private bool myShowLocationPrice;
		private bool myShowMemberPrice;
		/// <summary>
		/// These join myUpdateStandardPrice, which is declared below the properties, to pick which
		/// ItemUOM price column the unit price range is tested against. Only myUpdateStandardPrice
		/// starts as true.
		/// </summary>
		private bool myUpdateStandardPrice2;
		private bool myUpdateMinSalePrice;
		private bool myUpdateMaxSalePrice;
		private bool myUpdateMinPurchasePrice;
		private bool myUpdateMaxPurchasePrice;
		/// <summary>
		/// The range is inclusive at both ends. From and To are never set in the constructor, so a
		/// new object has the range 0 to 0.
		/// </summary>
		private bool myUnitPriceFilter;
		private decimal myFromUnitPrice;
		private decimal myToUnitPrice;

		public Filter ItemCodeFilter
		{
			get { return myItemCodeFilter; }
		}

		public Filter ItemGroupFilter
		{
			get { return myItemGroupFilter; }
		}

		public Filter ItemTypeFilter
		{
			get { return myItemTypeFilter; }
		}

		public Filter TaxTypeFilter
		{
			get { return myTaxTypeFilter; }
		}

        public Filter PurchaseTaxTypeFilter
		{
			get { return myPurchaseTaxTypeFilter; }
		}

        public bool CalculateOnStandardCost
		{
			get { return myCalculateOnStandardCost; }
			set { myCalculateOnStandardCost = value; }
		}

        public bool CalculateOnRealCost
		{
			get { return myCalculateOnRealCost; }
			set { myCalculateOnRealCost = value; }
		}

        public bool CalculateOnUpToDateCost
		{
			get { return myCalculateOnUpToDateCost; }
			set { myCalculateOnUpToDateCost = value; }
		}

        public bool CalculateOnPrice
		{
			get { return myCalculateOnPrice; }
			set { myCalculateOnPrice = value; }
		}

		public bool BySamePercentageStandardPrice
		{
			get { return myBySamePercentageStandardPrice; }
			set { myBySamePercentageStandardPrice = value; }
		}

		public bool BySamePercentagePriceBook
		{
			get { return myBySamePercentagePriceBook; }
			set { myBySamePercentagePriceBook = value; }
		}

		public bool BySamePercentageCustomerPrice
		{
			get { return myBySamePercentageCustomerPrice; }
			set { myBySamePercentageCustomerPrice = value; }
		}

		public bool BySamePercentageSupplierPrice
		{
			get { return myBySamePercentageSupplierPrice; }
			set { myBySamePercentageSupplierPrice = value; }
		}

		public bool BySamePercentageCurrencyPrice
		{
			get { return myBySamePercentageCurrencyPrice; }
			set { myBySamePercentageCurrencyPrice = value; }
		}

		public bool BySamePercentageLocationPrice
		{
			get { return myBySamePercentageLocationPrice; }
			set { myBySamePercentageLocationPrice = value; }
		}

		public bool BySamePercentageMemberPrice
		{
			get { return myBySamePercentageMemberPrice; }
			set { myBySamePercentageMemberPrice = value; }
		}

		public string BySamePercentageStandardPriceValue
		{
			get { return myBySamePercentageStandardPriceValue; }
			set { myBySamePercentageStandardPriceValue = value; }
		}

		public string BySamePercentagePriceBookValue
		{
			get { return myBySamePercentagePriceBookValue; }
			set { myBySamePercentagePriceBookValue = value; }
		}

		public string BySamePercentageCustomerPriceValue
		{
			get { return myBySamePercentageCustomerPriceValue; }
			set { myBySamePercentageCustomerPriceValue = value; }
		}

		public string BySamePercentageSupplierPriceValue
		{
			get { return myBySamePercentageSupplierPriceValue; }
			set { myBySamePercentageSupplierPriceValue = value; }
		}

		public string BySamePercentageCurrencyPriceValue
		{
			get { return myBySamePercentageCurrencyPriceValue; }
			set { myBySamePercentageCurrencyPriceValue = value; }
		}

		public string BySamePercentageLocationPriceValue
		{
			get { return myBySamePercentageLocationPriceValue; }
			set { myBySamePercentageLocationPriceValue = value; }
		}

		public string BySamePercentageMemberPriceValue
		{
			get { return myBySamePercentageMemberPriceValue; }
			set { myBySamePercentageMemberPriceValue = value; }
		}

		public bool ByItemCode
		{
			get { return myByItemCode; }
			set { myByItemCode = value; }
		}

		public bool ByItemGroup
		{
			get { return myByItemGroup; }
			set { myByItemGroup = value; }
		}

		public bool ByItemType
		{
			get { return myByItemType; }
			set { myByItemType = value; }
		}

		public CalculateMethods CalculateMethod
		{
			get { return myCalculateMethod; }
			set { myCalculateMethod = value; }
		}

		public Roundings Rounding
		{
			get { return myRounding; }
			set { myRounding = value; }
		}

		public int Cents
		{
			get { return myCents; }
			set { myCents = value; }
		}

		public bool ByPriceBook
		{
			get { return myByPriceBook; }
			set { myByPriceBook = value; }
		}

		public bool ByCustomerPrice
		{
			get { return myByCustomerPrice; }
			set { myByCustomerPrice = value; }
		}
        
		public bool BySupplierPrice
		{
			get { return myBySupplierPrice; }
			set { myBySupplierPrice = value; }
		}

		public bool ByCurrencyPrice
		{
			get { return myByCurrencyPrice; }
			set { myByCurrencyPrice = value; }
		}

		public bool ByLocationPrice
		{
			get { return myByLocationPrice; }
			set { myByLocationPrice = value; }
		}

		public bool ByMemberPrice
		{
			get { return myByMemberPrice; }
			set { myByMemberPrice = value; }
		}

		public bool ShowNewPriceBook
		{
			get { return myShowNewPriceBook; }
			set { myShowNewPriceBook = value; }
		}

		public bool ShowNewCustomerPrice
		{
			get { return myShowNewCustomerPrice; }
			set { myShowNewCustomerPrice = value; }
		}
        
		public bool ShowNewSupplierPrice
		{
			get { return myShowNewSupplierPrice; }
			set { myShowNewSupplierPrice = value; }
		}
        
		public bool ShowNewCurrencyPrice
		{
			get { return myShowNewCurrencyPrice; }
			set { myShowNewCurrencyPrice = value; }
		}
        
		public bool ShowNewLocationPrice
		{
			get { return myShowNewLocationPrice; }
			set { myShowNewLocationPrice = value; }
		}
        
		public bool ShowNewMemberPrice
		{
			get { return myShowNewMemberPrice; }
			set { myShowNewMemberPrice = value; }
		}

		public bool ShowCriteria
		{
			get { return myShowCriteria; }
			set { myShowCriteria = value; }
		}

		public bool ShowStandardItemPrice
		{
			get { return myShowStandardItemPrice; }
			set { myShowStandardItemPrice = value; }
		}

		public bool ShowPriceBook
		{
			get { return myShowPriceBook; }
			set { myShowPriceBook = value; }
		}

		public bool ShowCustomerPrice
		{
			get { return myShowCustomerPrice; }
			set { myShowCustomerPrice = value; }
		}
        
		public bool ShowSupplierPrice
		{
			get { return myShowSupplierPrice; }
			set { myShowSupplierPrice = value; }
		}

		public bool ShowCurrencyPrice
		{
			get { return myShowCurrencyPrice; }
			set { myShowCurrencyPrice = value; }
		}

		public bool ShowLocationPrice
		{
			get { return myShowLocationPrice; }
			set { myShowLocationPrice = value; }
		}

		public bool ShowMemberPrice
		{
			get { return myShowMemberPrice; }
			set { myShowMemberPrice = value; }
		}

		/// <summary>
		/// The backing field carries an inline initializer of true, and the constructor body never
		/// changes it. A new object therefore targets the standard price column until this is
		/// cleared.
		/// </summary>
		public bool UpdateStandardPrice
		{
			get { return myUpdateStandardPrice; }
			set { myUpdateStandardPrice = value; }
		}

		/// <summary>
		/// QueryGlobalPriceChange checks UpdateStandardPrice, UpdateStandardPrice2,
		/// UpdateMinSalePrice, UpdateMaxSalePrice, UpdateMinPurchasePrice and
		/// UpdateMaxPurchasePrice in that order, and uses the first true one. Setting this flag has
		/// no effect on the range column while UpdateStandardPrice is still true.
		/// </summary>
		public bool UpdateStandardPrice2
		{
			get { return myUpdateStandardPrice2; }
			set { myUpdateStandardPrice2 = value; }
		}

		public bool UpdateMinSalePrice
		{
			get { return myUpdateMinSalePrice; }
			set { myUpdateMinSalePrice = value; }
		}

		public bool UpdateMaxSalePrice
		{
			get { return myUpdateMaxSalePrice; }
			set { myUpdateMaxSalePrice = value; }
		}

		public bool UpdateMinPurchasePrice
		{
			get { return myUpdateMinPurchasePrice; }
			set { myUpdateMinPurchasePrice = value; }
		}

		public bool UpdateMaxPurchasePrice
		{
			get { return myUpdateMaxPurchasePrice; }
			set { myUpdateMaxPurchasePrice = value; }
		}

		/// <summary>
		/// This takes effect in the query only when ShowStandardItemPrice is also true. Even so,
		/// the two range parameters are attached whenever this flag is true.
		/// </summary>
		public bool UnitPriceFilter
		{
			get { return myUnitPriceFilter; }
			set { myUnitPriceFilter = value; }
		}

		public decimal FromUnitPrice
		{
			get { return myFromUnitPrice; }
			set { myFromUnitPrice = value; }
		}

		public decimal ToUnitPrice
		{
			get { return myToUnitPrice; }
			set { myToUnitPrice = value; }
		}

		/// <summary>
		/// This is the only field here with an inline initializer. C# runs it before base() and
		/// before the constructor body.
		/// </summary>
		private Boolean myUpdateStandardPrice = true;
		
		/// <summary>
		/// Each filter is built against the Item table with a localized caption and a search box
		/// type. Fields not assigned here, such as Cents, the percentage strings, the other Update
		/// flags and the price range, keep their default values of 0, null or false.
		/// </summary>
		public GlobalPriceChangeFormCriteria()
			: base()
		{
			myItemCodeFilter = new Filter("Item", "ItemCode", Localizer.GetString(GlobalPriceChangeCriteriaStringId.ItemCode),
					FilterControlType.ItemSKUBaseSearchBox);
			myItemGroupFilter = new Filter("Item", "ItemGroup", Localizer.GetString(GlobalPriceChangeCriteriaStringId.ItemGroup),
					FilterControlType.ItemGroupSearchBox);
			myItemTypeFilter = new Filter("Item", "ItemType", Localizer.GetString(GlobalPriceChangeCriteriaStringId.ItemType),
					FilterControlType.ItemTypeSearchBox);

            // The TaxType and PurchaseTaxType filters share TaxTypeSearchBox and differ only in
            // the column they filter.
            myTaxTypeFilter = new Filter("Item", "TaxType", Localizer.GetString(GlobalPriceChangeCriteriaStringId.TaxType),
                FilterControlType.TaxTypeSearchBox);

            myPurchaseTaxTypeFilter = new Filter("Item", "PurchaseTaxType", Localizer.GetString(GlobalPriceChangeCriteriaStringId.PurchaseTaxType),
                FilterControlType.TaxTypeSearchBox);

            myCalculateOnStandardCost = true;
            myCalculateOnRealCost = false;
            myCalculateOnUpToDateCost = false;
            myCalculateOnPrice = false;

			// All seven same-percentage flags start as true.
			myBySamePercentageStandardPrice = true;
			myBySamePercentagePriceBook = true;
			myBySamePercentageCustomerPrice = true;
			myBySamePercentageSupplierPrice = true;
			myBySamePercentageCurrencyPrice = true;
			myBySamePercentageLocationPrice = true;
			myBySamePercentageMemberPrice = true;

			myByItemCode = false;
			myByItemGroup = false;
			myByItemType = false;

            myCalculateMethod = CalculateMethods.Multiply;
            myRounding = Roundings.StandardRounding;

            myByPriceBook = false;
            myByCustomerPrice = false;
            myBySupplierPrice = false;
            myByCurrencyPrice = false;
            myByLocationPrice = false;
            myByMemberPrice = false;

            myShowNewPriceBook = false;
            myShowNewCustomerPrice = false;
            myShowNewSupplierPrice = false;
            myShowNewCurrencyPrice = false;
            myShowNewLocationPrice = false;
            myShowNewMemberPrice = false;

			// ShowCriteria and ShowStandardItemPrice are the two display flags that start as true.
			myShowCriteria = true;
			myShowStandardItemPrice = true;
			myShowPriceBook = false;
			myShowCustomerPrice = false;
			myShowSupplierPrice = false;
			myShowCurrencyPrice = false;
			myShowLocationPrice = false;
			myShowMemberPrice = false;

			myUnitPriceFilter = false;
            // This stamps the object with version 2, the same number InitCurrentVersion reports as
            // current, so the two values should change together.
            myVersion = 2;
		}

        /// <summary>
        /// This override sets myCurrentVersion to 2, matching the myVersion value assigned in the
        /// constructor.
        /// </summary>
        public override void InitCurrentVersion()
        {
            myCurrentVersion = 2;
        }
	}
}
