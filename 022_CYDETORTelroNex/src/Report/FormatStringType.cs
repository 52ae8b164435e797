using System;

namespace CYDETOR.TelroNex.Report
{
    /// <summary>
    /// No explicit values: Currency is 0, Percent 8, Date 16, CustomDecimal 21. Inserting a member
    /// renumbers every one after it.
    /// </summary>
    public enum FormatStringType
    {
        Currency,
        CurrencyZeroEmpty,
        CurrencyZeroDash,
        CurrencyRate,
        Quantity,
        Cost,
        Price,
        PurchasePrice,
        Percent,
        MemberPoint,
        /// <summary>
        /// Three sales and three purchase footer parameters, numbered 1 to 3.
        /// </summary>
        SalesFooter1Param,
        SalesFooter2Param,
        SalesFooter3Param,
        PurchaseFooter1Param,
        PurchaseFooter2Param,
        PurchaseFooter3Param,
        Date,
        Time,
        TimeSecond,
        DateTime,
        DateTimeSecond,
        CustomDecimal,

        /// <summary>
        /// The names part 026's reports read: each is the existing format of the same column kind.
        /// </summary>
        Amount = Currency, DocTotalAmt = Currency, Qty = Quantity, TotalCost = Cost, UnitPrice = Price, UnitCost = PurchasePrice,
        ExchangeRate = CurrencyRate, BonusPoint = MemberPoint, TaxRate = Percent, NormalDate = Date,
        SalesInvoiceFooterParam1 = SalesFooter1Param, SalesInvoiceFooterParam2 = SalesFooter2Param, SalesInvoiceFooterParam3 = SalesFooter3Param,
        PurchaseInvoiceFooterParam1 = PurchaseFooter1Param, PurchaseInvoiceFooterParam2 = PurchaseFooter2Param, PurchaseInvoiceFooterParam3 = PurchaseFooter3Param,

        /// <summary>
        /// The names part 027's reports read, the same way: amounts (balances, limits, aging columns,
        /// payments) take the currency format, rates the currency rate format, dates and times theirs.
        /// </summary>
        Numeric = Currency, NumberFormat = Currency, AMOUNT = Currency, AmountFormat = Currency, AmountStringFormat = Currency,
        C = Currency, CSymbol = Currency, CurrencyDesignDecimal = Currency, CurrencyFormat = Currency, CustomNumber = Currency,
        DecimalFormatCount0 = Currency, DecimalNumberFormat = Currency, ForCurrency = Currency, FourPlaceDigits = Currency,
        Money = Currency, Unit = Currency,
        CurrencyRateFormat = CurrencyRate, DecimalFormatCount3 = CurrencyRate, Exchange = CurrencyRate, LocalExchangeRate = CurrencyRate,
        LongRate = CurrencyRate, RATE = CurrencyRate, Rate = CurrencyRate, RateDesignDecimal = CurrencyRate, RateFormat = CurrencyRate,
        RateStringFormat = CurrencyRate,
        DateFormat = Date, DateTimeString = Date, LongDate = Date, LongDateFormat = Date, LongDatePattern = Date, ShortDate = Date,
        ShortDateFormat = Date, ShortDateTime = DateTime, Percentage = Percent,
        // Part 006's local amounts.
        LocalFormattedAmount = Currency,
        // The names part 021's (GL) reports read, likewise.
        CurrencyAmount = Currency, MoneyAmount = Currency, MONEY = Currency, DecimalAmount = Currency, DocumentDecimal = Currency,
        DecimalPlace = Currency, TrimDecimal = Currency, GeneralDate = Date, GlobalDate = Date, DATE = Date,
        LocalRate = CurrencyRate, Number_9v5 = CurrencyRate,
        // The names parts 012 and 013's stock reports read.
        DateWithoutTime = Date, NumberQty = Quantity, ShowQuantityDecimal = Quantity, NumberUnitCost = UnitCost,
        // The names parts 010 (manufacturing) and 003 (business flows) read.
        FormatDate = Date, FormatQuantity = Quantity, FormatUnitCost = UnitCost, FormatUnitPrice = UnitPrice, TimeStamp = DateTime
    }
}
