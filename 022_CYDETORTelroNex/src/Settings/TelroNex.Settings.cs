/*
 * Defines a contract for numeric precision and display, plus the enums it uses. A settings object
 * reports a decimal count for each numeric kind: quantity, sales and purchase price, cost,
 * percent, integer, currency, currency rate, weight, volume, member points and six footer
 * parameters. Through the members below it also gives format strings, format info, text formatting
 * and rounding to plain decimals or to database values. ZeroFormat and NegativePattern describe
 * how zero and negative currency look. The bonus point enums name rounding and calculation
 * choices.
 */
namespace CYDETOR.TelroNex.Settings
{
	using System;
	using CYDETOR.Data;

	#region Interface IDecimalSetting
	/// <summary>
	/// The members are grouped by kind, but not every kind has every member. Integer has a decimal
	/// count, a format string and format info, yet no Format or Round methods. The footer
	/// parameters have no Format methods either. Check each group before assuming a member exists.
	/// </summary>
	public interface IDecimalSetting
	{		
		int QuantityDecimal {get;}
		int SalesPriceDecimal {get;}
		int PurchasePriceDecimal {get;}
		int CostDecimal {get;}
		int PercentDecimal {get;}	
		int IntegerDecimal {get;}
		int CurrencyDecimal {get;}
		/// <summary>
		/// This is the only negative-number setting in the contract. No other kind carries its own
		/// NegativePattern.
		/// </summary>
		NegativePattern CurrencyNegativePattern {get;}
		int CurrencyRateDecimal {get;}
		int WeightDecimal {get;}
		int VolumeDecimal{get;}
		int MemberPointDecimal {get;}
		int SalesFooter1ParamDecimal {get;}
		int SalesFooter2ParamDecimal {get;}
		int SalesFooter3ParamDecimal {get;}
		int PurchaseFooter1ParamDecimal {get;}
		int PurchaseFooter2ParamDecimal {get;}
		int PurchaseFooter3ParamDecimal {get;}

		/// <summary>
		/// Fixed-size flags exist for nine kinds only. Currency, Integer and the six footer
		/// parameters have none.
		/// </summary>
		bool DisplayFixedSizeQuantityDecimal {get;} 
		bool DisplayFixedSizeSalesPriceDecimal {get;}		
		bool DisplayFixedSizePurchasePriceDecimal {get;} 
		bool DisplayFixedSizeCostDecimal {get;}
		bool DisplayFixedSizePercentageDecimal {get;} 
		bool DisplayFixedSizeCurrencyRateDecimal {get;} 
		bool DisplayFixedSizeWeightDecimal {get;}
		bool DisplayFixedSizeVolumeDecimal {get;}
		bool DisplayFixedSizeMemberPointDecimal {get;}

		/// <summary>
		/// These two strings are named to match the Empty and Dash members of ZeroFormat. Only
		/// currency has such ready-made zero variants.
		/// </summary>
		string ZeroCurrencyAsEmptyFormatString {get;}
		string ZeroCurrencyAsDashFormatString {get;}

		/// <summary>
		/// Currency is the only kind with a ZeroFormat overload; the one-argument form takes only
		/// the index. This contract does not fix what the int index means for any of the getters.
		/// </summary>
		string GetCurrencyFormatString(int index, ZeroFormat zeroFormat);
		string GetCurrencyFormatString(int index);
		string GetCurrencyRateFormatString(int index);
		string GetQuantityFormatString(int index);
		string GetCostFormatString(int index);
		string GetSalesPriceFormatString(int index);
		string GetPurchasePriceFormatString(int index);
		string GetPercentFormatString(int index);
		string GetIntegerFormatString(int index);
		string GetWeightFormatString(int index);
		string GetVolumnFormatString(int index);
		/// <summary>
		/// Note the spelling GetVolumnFormatString; callers must use this exact name, while the
		/// matching Format and Round methods spell it Volume.
		/// </summary>
		string GetMemberPointFormatString(int index);
		string GetSalesFooter1ParamFormatString(int index);
		string GetSalesFooter2ParamFormatString(int index);
		string GetSalesFooter3ParamFormatString(int index);
		string GetPurchaseFooter1ParamFormatString(int index);
		string GetPurchaseFooter2ParamFormatString(int index);
		string GetPurchaseFooter3ParamFormatString(int index);

		/// <summary>
		/// Currency has two format-info getters, GetFinancialCurrencyDisplayFormatInfo and
		/// GetCurrencyDisplayFormatInfo. They share a return type, so callers must pick one by
		/// name.
		/// </summary>
		DecimalNumberFormatInfo GetFinancialCurrencyDisplayFormatInfo();
		DecimalNumberFormatInfo GetQuantityDisplayFormatInfo();
		DecimalNumberFormatInfo GetSalesPriceDisplayFormatInfo();
		DecimalNumberFormatInfo GetPurchasePriceDisplayFormatInfo();
		DecimalNumberFormatInfo GetCostDisplayFormatInfo();
		DecimalNumberFormatInfo GetPercentDisplayFormatInfo();
		DecimalNumberFormatInfo GetCurrencyDisplayFormatInfo();
		DecimalNumberFormatInfo GetCurrencyRateDisplayFormatInfo();
		DecimalNumberFormatInfo GetWeightDisplayFormatInfo();
		DecimalNumberFormatInfo GetVolumeDisplayFormatInfo();
		DecimalNumberFormatInfo GetMemberPointDisplayFormatInfo();
		DecimalNumberFormatInfo GetSalesFooter1ParamDisplayFormatInfo();
		DecimalNumberFormatInfo GetSalesFooter2ParamDisplayFormatInfo();
		DecimalNumberFormatInfo GetSalesFooter3ParamDisplayFormatInfo();
		DecimalNumberFormatInfo GetPurchaseFooter1ParamDisplayFormatInfo();
		DecimalNumberFormatInfo GetPurchaseFooter2ParamDisplayFormatInfo();
		DecimalNumberFormatInfo GetPurchaseFooter3ParamDisplayFormatInfo();
		DecimalNumberFormatInfo GetIntegerDisplayFormatInfo();

		/// <summary>
		/// Text formatting covers ten kinds: quantity, both prices, cost, percent, currency,
		/// currency rate, weight, volume and member points.
		/// </summary>
		string FormatQuantity(decimal number);
		string FormatSalesPrice(decimal number);
		string FormatPurchasePrice(decimal number);
		string FormatCost(decimal number);
		string FormatPercent(decimal number);
		string FormatCurrency(decimal number);
		string FormatCurrencyRate(decimal number);
		string FormatWeight(decimal number);
		string FormatVolume(decimal number);
		string FormatMemberPoint(decimal number);

		/// <summary>
		/// Rounding comes in pairs. The decimal overload takes a typed value, and the object
		/// overload accepts an untyped value such as a boxed decimal. Both return decimal, so
		/// results from the two overloads compare directly.
		/// </summary>
		decimal RoundQuantity(decimal number);
		decimal RoundQuantity(object number);
		decimal RoundSalesPrice(decimal number);
		decimal RoundSalesPrice(object number);
		decimal RoundPurchasePrice(decimal number);
		decimal RoundPurchasePrice(object number);
		decimal RoundCost(decimal number);
		decimal RoundCost(object number);
		decimal RoundPercent(decimal number);
		decimal RoundPercent(object number);
		decimal RoundCurrency(decimal number);
		decimal RoundCurrency(object number);
		decimal RoundCurrencyRate(decimal number);
		decimal RoundCurrencyRate(object number);
		decimal RoundWeight(decimal number);
		decimal RoundWeight(object number);
		decimal RoundVolume(decimal number);
		decimal RoundVolume(object number);
		decimal RoundMemberPoint(decimal number);
		decimal RoundMemberPoint(object number);
		decimal RoundSalesFooter1Param(decimal number);
		decimal RoundSalesFooter1Param(object number);
		decimal RoundSalesFooter2Param(decimal number);
		decimal RoundSalesFooter2Param(object number);
		decimal RoundSalesFooter3Param(decimal number);
		decimal RoundSalesFooter3Param(object number);
		decimal RoundPurchaseFooter1Param(decimal number);
		decimal RoundPurchaseFooter1Param(object number);
		decimal RoundPurchaseFooter2Param(decimal number);
		decimal RoundPurchaseFooter2Param(object number);
		decimal RoundPurchaseFooter3Param(decimal number);
		decimal RoundPurchaseFooter3Param(object number);

		/// <summary>
		/// Each of these sixteen methods takes a DBDecimal and returns an object. For price, the
		/// name is RoundToPriceDBObject, while its counterpart below is RoundToSalesPriceDBDecimal;
		/// search for both names when changing sales price rounding.
		/// </summary>
		object RoundToQuantityDBObject(DBDecimal number);
		object RoundToCostDBObject(DBDecimal number);
		object RoundToPriceDBObject(DBDecimal number);
		object RoundToPurchasePriceDBObject(DBDecimal number);
		object RoundToPercentDBObject(DBDecimal number);
		object RoundToCurrencyDBObject(DBDecimal number);
		object RoundToCurrencyRateDBObject(DBDecimal number);
		object RoundToWeightDBObject(DBDecimal number);
		object RoundToVolumeDBObject(DBDecimal number);
		object RoundToMemberPointDBObject(DBDecimal number);
		object RoundToSalesFooter1ParamDBObject(DBDecimal number);
		object RoundToSalesFooter2ParamDBObject(DBDecimal number);
		object RoundToSalesFooter3ParamDBObject(DBDecimal number);
		object RoundToPurchaseFooter1ParamDBObject(DBDecimal number);
		object RoundToPurchaseFooter2ParamDBObject(DBDecimal number);
		object RoundToPurchaseFooter3ParamDBObject(DBDecimal number);

		/// <summary>
		/// This group works in the opposite direction: it takes any object and returns a DBDecimal,
		/// for the same sixteen kinds as the group above.
		/// </summary>
		DBDecimal RoundToQuantityDBDecimal(object obj);
		DBDecimal RoundToCostDBDecimal(object obj);
		DBDecimal RoundToSalesPriceDBDecimal(object obj);
		DBDecimal RoundToPurchasePriceDBDecimal(object obj);
		DBDecimal RoundToPercentDBDecimal(object obj);
		DBDecimal RoundToCurrencyDBDecimal(object obj);
		DBDecimal RoundToCurrencyRateDBDecimal(object obj);
		DBDecimal RoundToWeightDBDecimal(object obj);
		DBDecimal RoundToVolumeDBDecimal(object obj);
		DBDecimal RoundToMemberPointDBDecimal(object obj);
		DBDecimal RoundToSalesFooter1ParamDBDecimal(object obj);
		DBDecimal RoundToSalesFooter2ParamDBDecimal(object obj);
		DBDecimal RoundToSalesFooter3ParamDBDecimal(object obj);
		DBDecimal RoundToPurchaseFooter1ParamDBDecimal(object obj);
		DBDecimal RoundToPurchaseFooter2ParamDBDecimal(object obj);
		DBDecimal RoundToPurchaseFooter3ParamDBDecimal(object obj);
	}
	#endregion

	#region Enum ZeroFormat
	/// <summary>
	/// This enum is the second argument of GetCurrencyFormatString. Default has the same value as
	/// Standard, so the two names compare equal.
	/// </summary>
	public enum ZeroFormat
	{
		Standard, Empty, Dash,
		// The name 012's stock movement inquiry uses for the standard zero format (alias, same value).
		Default = Standard
	}
	#endregion

	#region Enum Pattern
	/// <summary>
	/// The values 0 to 4 match the codes of .NET's NumberFormatInfo.NumberNegativePattern. For
	/// example, -12.5 shows as (12.5) under Bracket and as 12.5- under MinusSuffix. Pattern1 equals
	/// Minus.
	/// </summary>
	public enum NegativePattern
	{
		//(n)
		Bracket = 0,
		//-n
		Minus = 1,
		//- n
		MinusSpace = 2,
		//n-
		MinusSuffix = 3,
		//n -
		SpaceMinusSuffix = 4,
		// The name 012's stock movement inquiry uses: number negative pattern 1 of .NET, "-n"
		// (alias, same value).
		Pattern1 = Minus
	}
	#endregion

	#region Enum BonusPointRoundingMethod
	/// <summary>
	/// The values are fixed at 0 to 3. Renumbering them would change the meaning of any integer
	/// already stored for this setting.
	/// </summary>
	public enum BonusPointRoundingMethod
	{
		NoRounding = 0, AlwaysRoundUpToDollars = 1, AlwaysRoundDownToDollars = 2, StandardRoundingToDollars = 3
	}
	#endregion

	#region Enum BonusPointCalculationMethod
	/// <summary>
	/// The values are fixed at 0 to 3. DoNotCalculate is 0, so a default-initialised field of this
	/// type means no calculation.
	/// </summary>
	public enum BonusPointCalculationMethod
	{
		DoNotCalculate = 0, CalculateBasedOnItemQuantity = 1, CalculateBasedOnItemTotal = 2, CalculateBasedOnDocumentTotal = 3
	}
	#endregion	
}
