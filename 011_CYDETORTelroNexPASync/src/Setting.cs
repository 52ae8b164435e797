/*
 * Enums and a struct for pocket sync settings: registry setting ids, module flags, account type
 * and a profile id holder.
 */
using System;

namespace CYDETOR.TelroNex.PASync
{
	/// <summary>
	/// Ids run from 1 to 19 with no gaps, so a new setting should take the next free number.
	/// </summary>
	public enum PocketRegistryID
	{
		QuantityDecimal=1,
		PriceDecimal=2,
		CurrencyDecimal=3,
		CurrencyRateDecimal=4,
		SychronizationDateTime=5,
		ShowCost=6,
		CompanyName=7,
        TaxVisible = 8,
		ShowMultiUOM=9,
		ProfileKey=10,
		Remark=11,
		DefaultAgent=12,
		DefaultLocation=13,
		ModuleController=14,
		DefaultUserID=15,
		NewSyncID=16,
		ExpiredDays=17,
		AllowEditSubTotal=18,
		AllowEditOurTax=19
	}
	/// <summary>
	/// Values are powers of two so modules combine by bitwise OR, for example IVEntry and SOEntry
	/// together give 10.
	/// </summary>
	[Flags] internal enum PocketTelroNexModule
	{ 
		EmailFax=1,
		IVEntry=2,
		DOEntry=4,
		SOEntry=8,
		QTEntry=16,
		PriceHistoryInquiry=32,
		StockItemInquiry=64,
		CustomerSupplierInquiry=128
	}
    public enum AccountType
    {
        Debtor = 0,
        Creditor = 1
    }
    [Serializable]
    public struct PocketSyncSetting
    {
        public Int64 ProfileID;
    }
}
