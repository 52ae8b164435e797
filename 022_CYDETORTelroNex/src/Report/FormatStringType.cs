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
        // The names parts 012 and 013's stock reports read.
        DateWithoutTime = Date, NumberQty = Quantity, ShowQuantityDecimal = Quantity, NumberUnitCost = UnitCost
    }
}
