/*
 * Holds the decimal precision and display choices for quantities, prices, cost, percent, currency,
 * currency rate, weight, volume, member points and six footer parameters. It turns them into .NET
 * format strings, format providers, formatted text and rounded values. Fields start at the initial
 * values declared here, and this class has no setters, so any other values must come from code
 * that assigns the protected fields. The format-string getters funnel into the static
 * BuildNumericFormatString, and the category Round methods funnel into Round with one shared
 * midpoint mode. The DBNull-aware wrappers screen out database nulls before calling the object
 * overloads of those Round methods.
 */
#region Using Directives

using System;
using System.Text;
using CYDETOR.Data;
using Convert = CYDETOR.Data.Convert;


#endregion

namespace CYDETOR.TelroNex.Settings{
	public class BaseDecimalSetting : IDecimalSetting {
		#region Protected Variables
			/// <summary>
			/// Quantity precision is left at 0, so quantities round to whole numbers and format
			/// with no decimal part unless a subclass assigns it.
			/// </summary>
			protected int myQuantityDecimal;
			/// <summary>
			/// Sales and purchase prices default to two places and are the only categories whose
			/// decimals are padded to full width by default.
			/// </summary>
			protected int mySalesPriceDecimal = 2;
			protected int myPurchasePriceDecimal = 2;
			/// <summary>
			/// Cost keeps four places by default, so RoundCost(1.23456m) gives 1.2346.
			/// </summary>
			protected int myCostDecimal = 4;
			protected int myPercentDecimal = 2;
			/// <summary>
			/// Integer precision starts at 0; GetIntegerFormatString pads whatever value this
			/// holds.
			/// </summary>
			protected int myIntegerDecimal;
			/// <summary>
			/// Currency has no fixed-size flag: its format strings always pad to this many places.
			/// </summary>
			protected int myCurrencyDecimal = 2;
			/// <summary>
			/// This is left at default(NegativePattern), which BuildNumericFormatString renders
			/// with parentheses, so -5 at two places shows as (5.00).
			/// </summary>
			protected NegativePattern myCurrencyNegativePattern;
			/// <summary>
			/// Currency rates keep six places by default, so 1.2345675 rounds to 1.234568 because
			/// the kept digit 7 is odd and the midpoint goes to the even 8.
			/// </summary>
			protected int myCurrencyRateDecimal = 6;
			protected int myWeightDecimal = 2;
			protected int myVolumeDecimal = 2;
			/// <summary>
			/// Member points default to 0 places, so RoundMemberPoint(12.5m) gives 12 under the
			/// default midpoint mode.
			/// </summary>
			protected int myMemberPointDecimal;
			/// <summary>
			/// The six footer parameter precisions default to two places and have no fixed-size
			/// flags; their format strings and providers always pass false.
			/// </summary>
			protected int mySalesFooter1ParamDecimal = 2;
			protected int mySalesFooter2ParamDecimal = 2;
			protected int mySalesFooter3ParamDecimal = 2;
			protected int myPurchaseFooter1ParamDecimal = 2;
			protected int myPurchaseFooter2ParamDecimal = 2;
			protected int myPurchaseFooter3ParamDecimal = 2;

			/// <summary>
			/// Each fixed-size flag chooses '0' digits, which always show every decimal place, or
			/// '#' digits, which drop trailing zeros, in the built format strings.
			/// </summary>
			protected bool myDisplayFixedSizeQuantityDecimal;
			protected bool myDisplayFixedSizeSalesPriceDecimal = true;
			protected bool myDisplayFixedSizePurchasePriceDecimal = true;
			protected bool myDisplayFixedSizeCostDecimal;
			protected bool myDisplayFixedSizePercentageDecimal;
			protected bool myDisplayFixedSizeCurrencyRateDecimal;
			protected bool myDisplayFixedSizeWeightDecimal;
			protected bool myDisplayFixedSizeVolumeDecimal;
			protected bool myDisplayFixedSizeMemberPointDecimal;

			protected string myZeroCurrencyAsEmptyFormatString = "";
			protected string myZeroCurrencyAsDashFormatString = "";

			/// <summary>
			/// This is left at the enum default, MidpointRounding.ToEven, so every Round call uses
			/// banker's rounding: 2.345 to two places gives 2.34 and 2.355 gives 2.36.
			/// </summary>
			protected MidpointRounding myMidpointRounding;
		#endregion

		#region Constructor
			/// <summary>
			/// Does nothing; all state comes from the field initializers.
			/// </summary>
			public BaseDecimalSetting() {
			}
		#endregion

        #region Static Methods
		public static string BuildNumericFormatString(int noOfDecimal,NegativePattern negativePattern,int index,ZeroFormat zeroFormat,bool displayFixedSizeDecimal) {
			// The positive section gets a thousands separator and at least one integer digit; the
			// zero section gets the same decimals but no grouping.
			StringBuilder numberFormat = new StringBuilder("#,0");
			StringBuilder zeroNumberFormat = new StringBuilder("0");
			// With zero or negative precision no decimal point is added, so the sections stay
			// "#,0" and "0".
			if (noOfDecimal > 0) {
				// '0' pads to the full precision and '#' shows only significant decimals: with two
				// places, 1.5 formats as 1.50 or as 1.5.
				string decimalDigit = displayFixedSizeDecimal ? "0" : "#";
				numberFormat.Append(".");
				zeroNumberFormat.Append(".");
				for (int i = 0; i < noOfDecimal; i++) {
					numberFormat.Append(decimalDigit);
					zeroNumberFormat.Append(decimalDigit);
				}
			}

			string zeroSection;
			// The third section governs values that format as zero: Standard prints 0 with the
			// decimals, Empty's lone '#' prints nothing, and any other ZeroFormat prints a literal
			// dash.
			if (zeroFormat == ZeroFormat.Standard) {
				zeroSection = zeroNumberFormat.ToString();
			} else if (zeroFormat == ZeroFormat.Empty) {
				zeroSection = "#";
			} else {
				zeroSection = "-";
			}

			string positiveSection = numberFormat.ToString();
			string formatString;
			// Sections are ordered positive;negative;zero. A negative section formats the absolute
			// value, so the minus sign or parentheses added here are the only sign shown. A
			// pattern equal to the enum default gives parentheses, and any value not matched by
			// these branches gives a trailing space and minus.
			if (negativePattern == default(NegativePattern)) {
				formatString = string.Format("{0};({0});{1}",positiveSection,zeroSection);
			} else if (negativePattern == NegativePattern.Minus) {
				formatString = string.Format("{0};-{0};{1}",positiveSection,zeroSection);
			} else if (negativePattern == NegativePattern.MinusSpace) {
				formatString = string.Format("{0};- {0};{1}",positiveSection,zeroSection);
			} else if (negativePattern == NegativePattern.MinusSuffix) {
				formatString = string.Format("{0};{0}-;{1}",positiveSection,zeroSection);
			} else {
				formatString = string.Format("{0};{0} -;{1}",positiveSection,zeroSection);
			}

			// A negative index returns the bare pattern. Otherwise the doubled braces wrap it as a
			// composite item: two decimals, Minus, index 0, Standard and fixed-size give
			// {0:#,0.00;-#,0.00;0.00}.
			if (index < 0) {
				return formatString;
			}
			return string.Format("{{{0}:{1}}}",index,formatString);
		}

		/// <summary>
		/// Always uses fixed-size decimals, the Minus pattern and a Standard zero.
		/// </summary>
		[Obsolete("Use the overloaded method with displayFixedSizeDecimal.")]
		public static string BuildNumericFormatString(int noOfDecimal,int index) {
			return BuildNumericFormatString(noOfDecimal,NegativePattern.Minus,index,ZeroFormat.Standard,true);
		}

        /// <summary>
        /// Always uses fixed-size decimals; the caller still chooses the pattern and zero format.
        /// </summary>
        [Obsolete("Use the overloaded method with displayFixedSizeDecimal.")]
		public static string BuildNumericFormatString(int noOfDecimal,NegativePattern negativePattern,int index,ZeroFormat zeroFormat) { 
			return BuildNumericFormatString(noOfDecimal,negativePattern,index,zeroFormat,true);
		}

		/// <summary>
		/// This shortcut is used by most getters below: negatives get a leading minus and zero is
		/// printed, so only the precision and padding vary.
		/// </summary>
		public static string BuildNumericFormatString(int noOfDecimal,int index,bool displayFixedSizeDecimal) { 
			return BuildNumericFormatString(noOfDecimal,NegativePattern.Minus,index,ZeroFormat.Standard,displayFixedSizeDecimal);
		}
		#endregion

        #region Format String Methods
		/// <summary>
		/// Currency strings always pad their decimals and use the currency negative pattern; only
		/// the zero rendering is left to the caller.
		/// </summary>
		public string GetCurrencyFormatString(int index,ZeroFormat zeroFormat) { 
			return BuildNumericFormatString(myCurrencyDecimal,myCurrencyNegativePattern,index,zeroFormat,true);
		}

		/// <summary>The currency format of placeholder {0} (the sales grids' group sums).</summary>
		public string GetCurrencyFormatString() { 
			return GetCurrencyFormatString(0);
		}

		/// <summary>The currency format of placeholder {0} for an amount in the given currency (one precision for all).</summary>
		public string GetCurrencyFormatString(CurrencyType currencyType) { 
			return GetCurrencyFormatString(0);
		}

		/// <summary>
		/// Same as the ZeroFormat overload with Standard, so zero prints as 0.00 at the default two
		/// places, and -5 as (5.00) while the pattern is at its default.
		/// </summary>
		public string GetCurrencyFormatString(int index) { 
			return BuildNumericFormatString(myCurrencyDecimal,myCurrencyNegativePattern,index,ZeroFormat.Standard,true);
		}

		public string GetCurrencyRateFormatString(int index) { 
			return BuildNumericFormatString(myCurrencyRateDecimal,index,myDisplayFixedSizeCurrencyRateDecimal);
		}

		public string GetQuantityFormatString(int index) { 
			return BuildNumericFormatString(myQuantityDecimal,index,myDisplayFixedSizeQuantityDecimal);
		}

		public string GetCostFormatString(int index) { 
			return BuildNumericFormatString(myCostDecimal,index,myDisplayFixedSizeCostDecimal);
		}

		public string GetSalesPriceFormatString(int index) { 
			return BuildNumericFormatString(mySalesPriceDecimal,index,myDisplayFixedSizeSalesPriceDecimal);
		}

		public string GetPurchasePriceFormatString(int index) { 
			return BuildNumericFormatString(myPurchasePriceDecimal,index,myDisplayFixedSizePurchasePriceDecimal);
		}

		public string GetPercentFormatString(int index) { 
			return BuildNumericFormatString(myPercentDecimal,index,myDisplayFixedSizePercentageDecimal);
		}

		/// <summary>
		/// Always padded, though at the default precision of 0 there are no decimals to pad: index
		/// 1 gives {1:#,0;-#,0;0}.
		/// </summary>
		public string GetIntegerFormatString(int index) { 
			return BuildNumericFormatString(myIntegerDecimal,index,true);
		}

		public string GetWeightFormatString(int index) { 
			return BuildNumericFormatString(myWeightDecimal,index,myDisplayFixedSizeWeightDecimal);
		}

		public string GetVolumnFormatString(int index) { 
			return BuildNumericFormatString(myVolumeDecimal,index,myDisplayFixedSizeVolumeDecimal);
		}

		public string GetMemberPointFormatString(int index) { 
			return BuildNumericFormatString(myMemberPointDecimal,index,myDisplayFixedSizeMemberPointDecimal);
		}

		/// <summary>
		/// Footer parameter formats never pad, so 2.50 at the default two places displays as 2.5.
		/// </summary>
		public string GetSalesFooter1ParamFormatString(int index) { 
			return BuildNumericFormatString(mySalesFooter1ParamDecimal,index,false);
		}

		public string GetSalesFooter2ParamFormatString(int index) { 
			return BuildNumericFormatString(mySalesFooter2ParamDecimal,index,false);
		}

		public string GetSalesFooter3ParamFormatString(int index) { 
			return BuildNumericFormatString(mySalesFooter3ParamDecimal,index,false);
		}

		public string GetPurchaseFooter1ParamFormatString(int index) { 
			return BuildNumericFormatString(myPurchaseFooter1ParamDecimal,index,false);
		}

		public string GetPurchaseFooter2ParamFormatString(int index) { 
			return BuildNumericFormatString(myPurchaseFooter2ParamDecimal,index,false);
		}

		public string GetPurchaseFooter3ParamFormatString(int index) { 
			return BuildNumericFormatString(myPurchaseFooter3ParamDecimal,index,false);
		}
		#endregion

        #region Decimal Format Info Methods
		/// <summary>
		/// Passes 0 where GetCurrencyDisplayFormatInfo passes the currency negative pattern cast to
		/// int; the precision and the final flag are the same.
		/// </summary>
		public DecimalNumberFormatInfo GetFinancialCurrencyDisplayFormatInfo() {
			return new DecimalNumberFormatInfo(myCurrencyDecimal,0,true);
		}

		/// <summary>
		/// Each display provider gets the same precision and fixed-size flag that the matching
		/// Get...FormatString method uses.
		/// </summary>
		public DecimalNumberFormatInfo GetQuantityDisplayFormatInfo() {
			return new DecimalNumberFormatInfo(myQuantityDecimal,myDisplayFixedSizeQuantityDecimal);
		}

		public DecimalNumberFormatInfo GetSalesPriceDisplayFormatInfo() {
			return new DecimalNumberFormatInfo(mySalesPriceDecimal,myDisplayFixedSizeSalesPriceDecimal);
		}

		public DecimalNumberFormatInfo GetPurchasePriceDisplayFormatInfo() {
			return new DecimalNumberFormatInfo(myPurchasePriceDecimal,myDisplayFixedSizePurchasePriceDecimal);
		}

		public DecimalNumberFormatInfo GetCostDisplayFormatInfo() {
			return new DecimalNumberFormatInfo(myCostDecimal,myDisplayFixedSizeCostDecimal);
		}

		public DecimalNumberFormatInfo GetPercentDisplayFormatInfo() {
			return new DecimalNumberFormatInfo(myPercentDecimal,myDisplayFixedSizePercentageDecimal);
		}

		public DecimalNumberFormatInfo GetCurrencyDisplayFormatInfo() {
			return new DecimalNumberFormatInfo(myCurrencyDecimal,(int)myCurrencyNegativePattern,true);
		}

		public DecimalNumberFormatInfo GetCurrencyRateDisplayFormatInfo() {
			return new DecimalNumberFormatInfo(myCurrencyRateDecimal,myDisplayFixedSizeCurrencyRateDecimal);
		}

		public DecimalNumberFormatInfo GetWeightDisplayFormatInfo() {
			return new DecimalNumberFormatInfo(myWeightDecimal,myDisplayFixedSizeWeightDecimal);
		}

		public DecimalNumberFormatInfo GetVolumeDisplayFormatInfo() {
			return new DecimalNumberFormatInfo(myVolumeDecimal,myDisplayFixedSizeVolumeDecimal);
		}

		public DecimalNumberFormatInfo GetMemberPointDisplayFormatInfo() {
			return new DecimalNumberFormatInfo(myMemberPointDecimal,myDisplayFixedSizeMemberPointDecimal);
		}

		/// <summary>
		/// Footer providers pass false for the flag, matching the footer format strings.
		/// </summary>
		public DecimalNumberFormatInfo GetSalesFooter1ParamDisplayFormatInfo() {
			return new DecimalNumberFormatInfo(mySalesFooter1ParamDecimal,false);
		}

		public DecimalNumberFormatInfo GetSalesFooter2ParamDisplayFormatInfo() {
			return new DecimalNumberFormatInfo(mySalesFooter2ParamDecimal,false);
		}

		public DecimalNumberFormatInfo GetSalesFooter3ParamDisplayFormatInfo() {
			return new DecimalNumberFormatInfo(mySalesFooter3ParamDecimal,false);
		}

		public DecimalNumberFormatInfo GetPurchaseFooter1ParamDisplayFormatInfo() {
			return new DecimalNumberFormatInfo(myPurchaseFooter1ParamDecimal,false);
		}

		public DecimalNumberFormatInfo GetPurchaseFooter2ParamDisplayFormatInfo() {
			return new DecimalNumberFormatInfo(myPurchaseFooter2ParamDecimal,false);
		}

		public DecimalNumberFormatInfo GetPurchaseFooter3ParamDisplayFormatInfo() {
			return new DecimalNumberFormatInfo(myPurchaseFooter3ParamDecimal,false);
		}

		/// <summary>
		/// Built from the precision alone, whereas GetIntegerFormatString always passes true for
		/// padding.
		/// </summary>
		public DecimalNumberFormatInfo GetIntegerDisplayFormatInfo() {
			return new DecimalNumberFormatInfo(myIntegerDecimal);
		}
		#endregion

        #region Format Methods
		/// <summary>
		/// The "{0}" item carries no format specifier, so the text depends entirely on how the
		/// DecimalNumberFormatInfo provider handles a decimal; a new provider is built on every
		/// call.
		/// </summary>
		public string FormatQuantity(decimal number) {
			return string.Format(new DecimalNumberFormatInfo(myQuantityDecimal,myDisplayFixedSizeQuantityDecimal),"{0}",number);
		}

		public string FormatSalesPrice(decimal number) { 
			return string.Format(new DecimalNumberFormatInfo(mySalesPriceDecimal,myDisplayFixedSizeSalesPriceDecimal),"{0}",number);
		}

		public string FormatPurchasePrice(decimal number) { 
			return string.Format(new DecimalNumberFormatInfo(myPurchasePriceDecimal,myDisplayFixedSizePurchasePriceDecimal),"{0}",number);
		}

		public string FormatCost(decimal number) { 
			return string.Format(new DecimalNumberFormatInfo(myCostDecimal,myDisplayFixedSizeCostDecimal),"{0}",number);
		}

		public string FormatPercent(decimal number) {
			return string.Format(new DecimalNumberFormatInfo(myPercentDecimal,myDisplayFixedSizePercentageDecimal),"{0}",number);
		}

		/// <summary>
		/// Uses the same arguments as GetCurrencyDisplayFormatInfo, so text produced here matches
		/// that provider.
		/// </summary>
		public string FormatCurrency(decimal number) {
			return string.Format(new DecimalNumberFormatInfo(myCurrencyDecimal,(int)myCurrencyNegativePattern,true),"{0}",number);
		}

		public string FormatCurrencyRate(decimal number) {
			return string.Format(new DecimalNumberFormatInfo(myCurrencyRateDecimal,myDisplayFixedSizeCurrencyRateDecimal),"{0}",number);
		}

		public string FormatWeight(decimal number) {
			return string.Format(new DecimalNumberFormatInfo(myWeightDecimal,myDisplayFixedSizeWeightDecimal),"{0}",number);
		}

		public string FormatVolume(decimal number) {
			return string.Format(new DecimalNumberFormatInfo(myVolumeDecimal,myDisplayFixedSizeVolumeDecimal),"{0}",number);
		}

		public string FormatMemberPoint(decimal number) {
			return string.Format(new DecimalNumberFormatInfo(myMemberPointDecimal,myDisplayFixedSizeMemberPointDecimal),"{0}",number);
		}
		#endregion

        #region Numeric Rounding Methods

		/// <summary>
		/// Every category rounding method ends here, so changing myMidpointRounding changes all
		/// their results. decimal.Round throws ArgumentOutOfRangeException when decimals is below 0
		/// or above 28.
		/// </summary>
		public decimal Round(decimal d,int decimals) { 
			return decimal.Round(d,decimals,myMidpointRounding);
		}

		/// <summary>
		/// Uses the quantity precision, 0 by default: 2.5 gives 2 and 3.5 gives 4 under ToEven.
		/// </summary>
		public decimal RoundQuantity(decimal number) {
			return Round(number,myQuantityDecimal);
		}

		/// <summary>
		/// Conversion goes through CYDETOR.Data.Convert via the alias at the top of the file, not
		/// System.Convert.
		/// </summary>
		public decimal RoundQuantity(object number) { 
			return Round(Convert.ToDecimal(number),myQuantityDecimal);
		}

		public decimal RoundSalesPrice(decimal number) { 
			return Round(number,mySalesPriceDecimal);
		}

		/// <summary>
		/// Each object overload converts first, so how null or DBNull is handled is up to
		/// CYDETOR.Data.Convert.ToDecimal; the DBNull-aware wrappers below screen those values out
		/// before reaching here.
		/// </summary>
		public decimal RoundSalesPrice(object number) { 
			return Round(Convert.ToDecimal(number),mySalesPriceDecimal);
		}

		public decimal RoundPurchasePrice(decimal number) { 
			return Round(number,myPurchasePriceDecimal);
		}

		public decimal RoundPurchasePrice(object number) { 
			return Round(Convert.ToDecimal(number),myPurchasePriceDecimal);
		}

		/// <summary>
		/// At the default four places, 1.23455 becomes 1.2346, because the kept digit 5 is odd and
		/// the midpoint moves it to the even 6.
		/// </summary>
		public decimal RoundCost(decimal number) { 
			return Round(number,myCostDecimal);
		}

		public decimal RoundCost(object number) { 
			return Round(Convert.ToDecimal(number),myCostDecimal);
		}

		public decimal RoundPercent(decimal number) { 
			return Round(number,myPercentDecimal);
		}

		public decimal RoundPercent(object number) { 
			return Round(Convert.ToDecimal(number),myPercentDecimal);
		}

		public decimal RoundCurrency(decimal number) { 
			return Round(number,myCurrencyDecimal);
		}

		public decimal RoundCurrency(object number) { 
			return Round(Convert.ToDecimal(number),myCurrencyDecimal);
		}

		public decimal RoundCurrencyRate(decimal number) { 
			return Round(number,myCurrencyRateDecimal);
		}

		public decimal RoundCurrencyRate(object number) { 
			return Round(Convert.ToDecimal(number),myCurrencyRateDecimal);
		}

		public decimal RoundWeight(decimal number) { 
			return Round(number,myWeightDecimal);
		}

		public decimal RoundWeight(object number) { 
			return Round(Convert.ToDecimal(number),myWeightDecimal);
		}

		public decimal RoundVolume(decimal number) { 
			return Round(number,myVolumeDecimal);
		}

		public decimal RoundVolume(object number) { 
			return Round(Convert.ToDecimal(number),myVolumeDecimal);
		}

		public decimal RoundMemberPoint(decimal number) { 
			return Round(number,myMemberPointDecimal);
		}

		public decimal RoundMemberPoint(object number) { 
			return Round(Convert.ToDecimal(number),myMemberPointDecimal);
		}

		public decimal RoundSalesFooter1Param(decimal number) { 
			return Round(number,mySalesFooter1ParamDecimal);
		}

		public decimal RoundSalesFooter1Param(object number) { 
			return Round(Convert.ToDecimal(number),mySalesFooter1ParamDecimal);
		}

		public decimal RoundSalesFooter2Param(decimal number) { 
			return Round(number,mySalesFooter2ParamDecimal);
		}

		public decimal RoundSalesFooter2Param(object number) { 
			return Round(Convert.ToDecimal(number),mySalesFooter2ParamDecimal);
		}

		public decimal RoundSalesFooter3Param(decimal number) { 
			return Round(number,mySalesFooter3ParamDecimal);
		}

		public decimal RoundSalesFooter3Param(object number) { 
			return Round(Convert.ToDecimal(number),mySalesFooter3ParamDecimal);
		}

		public decimal RoundPurchaseFooter1Param(decimal number) { 
			return Round(number,myPurchaseFooter1ParamDecimal);
		}

		public decimal RoundPurchaseFooter1Param(object number) { 
			return Round(Convert.ToDecimal(number),myPurchaseFooter1ParamDecimal);
		}

		public decimal RoundPurchaseFooter2Param(decimal number) { 
			return Round(number,myPurchaseFooter2ParamDecimal);
		}

		public decimal RoundPurchaseFooter2Param(object number) { 
			return Round(Convert.ToDecimal(number),myPurchaseFooter2ParamDecimal);
		}

		public decimal RoundPurchaseFooter3Param(decimal number) { 
			return Round(number,myPurchaseFooter3ParamDecimal);
		}

		public decimal RoundPurchaseFooter3Param(object number) { 
			return Round(Convert.ToDecimal(number),myPurchaseFooter3ParamDecimal);
		}
		#endregion

        #region Public Properties
		/// <summary>
		/// Read-only views of the protected fields; precision cannot be changed through this
		/// class's public surface.
		/// </summary>
		public int QuantityDecimal {
			get { return myQuantityDecimal; }
		}

		public int SalesPriceDecimal {
			get { return mySalesPriceDecimal; }
		}

		public int PurchasePriceDecimal {
			get { return myPurchasePriceDecimal; }
		}

		public int CostDecimal {
			get { return myCostDecimal; }
		}

		public int PercentDecimal { 
			get { return myPercentDecimal; }
		}

		public int IntegerDecimal {
			get { return myIntegerDecimal; }
		}

		public int CurrencyDecimal { 
			get { return myCurrencyDecimal; }
		}

		public NegativePattern CurrencyNegativePattern {
			get { return myCurrencyNegativePattern; }
		}

		public int CurrencyRateDecimal {
			get { return myCurrencyRateDecimal; }
		}

		public int WeightDecimal {
			get { return myWeightDecimal; }
		}

		public int VolumeDecimal {
			get { return myVolumeDecimal; }
		}

		public int MemberPointDecimal { 
			get { return myMemberPointDecimal; }
		}

		public int SalesFooter1ParamDecimal {
			get { return mySalesFooter1ParamDecimal; }
		}

		public int SalesFooter2ParamDecimal {
			get { return mySalesFooter2ParamDecimal; }
		}

		public int SalesFooter3ParamDecimal {
			get { return mySalesFooter3ParamDecimal; }
		}

		public int PurchaseFooter1ParamDecimal {
			get { return myPurchaseFooter1ParamDecimal; }
		}

		public int PurchaseFooter2ParamDecimal {
			get { return myPurchaseFooter2ParamDecimal; }
		}

		public int PurchaseFooter3ParamDecimal {
			get { return myPurchaseFooter3ParamDecimal; }
		}

		public bool DisplayFixedSizeQuantityDecimal {
			get { return myDisplayFixedSizeQuantityDecimal; }
		}

		public bool DisplayFixedSizeSalesPriceDecimal {
			get { return myDisplayFixedSizeSalesPriceDecimal; }
		}

		public bool DisplayFixedSizePurchasePriceDecimal {
			get { return myDisplayFixedSizePurchasePriceDecimal; }
		}

		public bool DisplayFixedSizeCostDecimal {
			get { return myDisplayFixedSizeCostDecimal; }
		}

		public bool DisplayFixedSizePercentageDecimal {
			get { return myDisplayFixedSizePercentageDecimal; }
		}

		public bool DisplayFixedSizeCurrencyRateDecimal {
			get { return myDisplayFixedSizeCurrencyRateDecimal; }
		}

		public bool DisplayFixedSizeWeightDecimal {
			get { return myDisplayFixedSizeWeightDecimal; }
		}

		public bool DisplayFixedSizeVolumeDecimal {
			get { return myDisplayFixedSizeVolumeDecimal; }
		}

		public bool DisplayFixedSizeMemberPointDecimal {
			get { return myDisplayFixedSizeMemberPointDecimal; }
		}

		/// <summary>
		/// Returned exactly as stored; both strings start empty here.
		/// </summary>
		public string ZeroCurrencyAsEmptyFormatString {
			get { return myZeroCurrencyAsEmptyFormatString; }
		}

		public string ZeroCurrencyAsDashFormatString {
			get { return myZeroCurrencyAsDashFormatString; }
		}
		#endregion

        #region DBNull safe methods

		#region Rounding DBObject

		/// <summary>
		/// Converts first, then compares by reference with DBNull.Value, the single DBNull
		/// instance. A non-null value goes to the object overload, which converts it again, and
		/// comes back as a boxed decimal; DBNull passes through unchanged.
		/// </summary>
		public object RoundToQuantityDBObject(DBDecimal number) { 
			object dbObj =  Convert.ToDBObject(number);
			if (dbObj != DBNull.Value) { 
				return RoundQuantity(dbObj);
			} else { 
				return dbObj;
			}
		}

		public object RoundToCostDBObject(DBDecimal number) { 
			object dbObj = Convert.ToDBObject(number);
			if (dbObj != DBNull.Value) { 
				return RoundCost(dbObj);
			} else { 
				return dbObj;
			}
		}

		/// <summary>
		/// This rounds to the sales price precision; purchase prices have their own method below.
		/// </summary>
		public object RoundToPriceDBObject(DBDecimal number) { 
			object dbObj = Convert.ToDBObject(number);
			if (dbObj != DBNull.Value) { 
				return RoundSalesPrice(dbObj);
			} else { 
				return dbObj;
			}
		}

		public object RoundToPurchasePriceDBObject(DBDecimal number) { 
			object dbObj = Convert.ToDBObject(number);
			if (dbObj != DBNull.Value) { 
				return RoundPurchasePrice(dbObj);
			} else { 
				return dbObj;
			}
		}

		public object RoundToPercentDBObject(DBDecimal number) { 
			object dbObj = Convert.ToDBObject(number);
			if (dbObj != DBNull.Value) { 
				return RoundPercent(dbObj);
			} else { 
				return dbObj;
			}
		}

		public object RoundToCurrencyDBObject(DBDecimal number) { 
			object dbObj = Convert.ToDBObject(number);
			if (dbObj != DBNull.Value) { 
				return RoundCurrency(dbObj);
			} else { 
				return dbObj;
			}
		}

		public object RoundToCurrencyRateDBObject(DBDecimal number) { 
			object dbObj = Convert.ToDBObject(number);
			if (dbObj != DBNull.Value) { 
				return RoundCurrencyRate(dbObj);
			} else { 
				return dbObj;
			}
		}

		public object RoundToWeightDBObject(DBDecimal number) { 
			object dbObj = Convert.ToDBObject(number);
			if (dbObj != DBNull.Value) { 
				return RoundWeight(dbObj);
			} else { 
				return dbObj;
			}
		}

		public object RoundToVolumeDBObject(DBDecimal number) { 
			object dbObj = Convert.ToDBObject(number);
			if (dbObj != DBNull.Value) { 
				return RoundVolume(dbObj);
			} else { 
				return dbObj;
			}
		}

		public object RoundToMemberPointDBObject(DBDecimal number) { 
			object dbObj = Convert.ToDBObject(number);
			if (dbObj != DBNull.Value) { 
				return RoundMemberPoint(dbObj);
			} else { 
				return dbObj;
			}
		}

		public object RoundToSalesFooter1ParamDBObject(DBDecimal number) { 
			object dbObj = Convert.ToDBObject(number);
			if (dbObj != DBNull.Value) { 
				return RoundSalesFooter1Param(dbObj);
			} else { 
				return dbObj;
			}
		}

		public object RoundToSalesFooter2ParamDBObject(DBDecimal number) { 
			object dbObj = Convert.ToDBObject(number);
			if (dbObj != DBNull.Value) { 
				return RoundSalesFooter2Param(dbObj);
			} else { 
				return dbObj;
			}
		}

		public object RoundToSalesFooter3ParamDBObject(DBDecimal number) { 
			object dbObj = Convert.ToDBObject(number);
			if (dbObj != DBNull.Value) { 
				return RoundSalesFooter3Param(dbObj);
			} else { 
				return dbObj;
			}
		}

		public object RoundToPurchaseFooter1ParamDBObject(DBDecimal number) { 
			object dbObj = Convert.ToDBObject(number);
			if (dbObj != DBNull.Value) { 
				return RoundPurchaseFooter1Param(dbObj);
			} else { 
				return dbObj;
			}
		}

		public object RoundToPurchaseFooter2ParamDBObject(DBDecimal number) { 
			object dbObj = Convert.ToDBObject(number);
			if (dbObj != DBNull.Value) { 
				return RoundPurchaseFooter2Param(dbObj);
			} else { 
				return dbObj;
			}
		}

		public object RoundToPurchaseFooter3ParamDBObject(DBDecimal number) { 
			object dbObj = Convert.ToDBObject(number);
			if (dbObj != DBNull.Value) { 
				return RoundPurchaseFooter3Param(dbObj);
			} else { 
				return dbObj;
			}
		}
		#endregion

		#region Rounding DBDecimal

		/// <summary>
		/// Null and DBNull both become DBNull.Value, returned through an implicit conversion to
		/// DBDecimal, and the rounded decimal is converted the same way. Any other value goes
		/// through the object overload and Convert.ToDecimal.
		/// </summary>
		public DBDecimal RoundToQuantityDBDecimal(object obj) {
			if (obj == null || obj == DBNull.Value) { return DBNull.Value; }
			return RoundQuantity(obj);
		}

		public DBDecimal RoundToCostDBDecimal(object obj) { 
			if (obj == null || obj == DBNull.Value) { return DBNull.Value; }
			return RoundCost(obj);
		}

		public DBDecimal RoundToSalesPriceDBDecimal(object obj) {
			if (obj == null || obj == DBNull.Value) { return DBNull.Value; }
			return RoundSalesPrice(obj);
		}

		public DBDecimal RoundToPurchasePriceDBDecimal(object obj) {
			if (obj == null || obj == DBNull.Value) { return DBNull.Value; }
			return RoundPurchasePrice(obj);
		}

		public DBDecimal RoundToPercentDBDecimal(object obj) { 
			if (obj == null || obj == DBNull.Value) { return DBNull.Value; }
			return RoundPercent(obj);
		}

		public DBDecimal RoundToCurrencyDBDecimal(object obj) { 
			if (obj == null || obj == DBNull.Value) { return DBNull.Value; }
			return RoundCurrency(obj);
		}

		public DBDecimal RoundToCurrencyRateDBDecimal(object obj) {
			if (obj == null || obj == DBNull.Value) { return DBNull.Value; }
			return RoundCurrencyRate(obj);
		}

		public DBDecimal RoundToWeightDBDecimal(object obj) {
			if (obj == null || obj == DBNull.Value) { return DBNull.Value; }
			return RoundWeight(obj);
		}

		public DBDecimal RoundToVolumeDBDecimal(object obj) {
			if (obj == null || obj == DBNull.Value) { return DBNull.Value; }
			return RoundVolume(obj);
		}

		public DBDecimal RoundToMemberPointDBDecimal(object obj) {
			if (obj == null || obj == DBNull.Value) { return DBNull.Value; }
			return RoundMemberPoint(obj);
		}

		public DBDecimal RoundToSalesFooter1ParamDBDecimal(object obj) { 
			if (obj == null || obj == DBNull.Value) { return DBNull.Value; }
			return RoundSalesFooter1Param(obj);
		}

		public DBDecimal RoundToSalesFooter2ParamDBDecimal(object obj) { 
			if (obj == null || obj == DBNull.Value) { return DBNull.Value; }
			return RoundSalesFooter2Param(obj);
		}

		public DBDecimal RoundToSalesFooter3ParamDBDecimal(object obj) { 
			if (obj == null || obj == DBNull.Value) { return DBNull.Value; }
			return RoundSalesFooter3Param(obj);
		}

		public DBDecimal RoundToPurchaseFooter1ParamDBDecimal(object obj) { 
			if (obj == null || obj == DBNull.Value) { return DBNull.Value; }
			return RoundPurchaseFooter1Param(obj);
		}

		public DBDecimal RoundToPurchaseFooter2ParamDBDecimal(object obj) { 
			if (obj == null || obj == DBNull.Value) { return DBNull.Value; }
			return RoundPurchaseFooter2Param(obj);
		}

		public DBDecimal RoundToPurchaseFooter3ParamDBDecimal(object obj) { 
			if (obj == null || obj == DBNull.Value) { return DBNull.Value; }
			return RoundPurchaseFooter3Param(obj);
		}
		#endregion

		#endregion
	}
}
