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
        /// The names part 021's (GL) reports read, likewise: amounts, dates, rates and percentages.
        /// </summary>
        CurrencyAmount = Currency, MoneyAmount = Currency, Money = Currency, MONEY = Currency, DecimalAmount = Currency,
        DocumentDecimal = Currency, DecimalPlace = Currency, TrimDecimal = Currency,
        ShortDate = Date, LongDate = Date, GeneralDate = Date, GlobalDate = Date, DATE = Date,
        Rate = CurrencyRate, LocalRate = CurrencyRate, Number_9v5 = CurrencyRate, Percentage = Percent
    }
}
