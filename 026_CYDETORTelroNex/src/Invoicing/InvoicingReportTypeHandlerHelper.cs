/*
 * Builds one ReportFormatter that maps report column names to a format kind (date, amount,
 * quantity, unit price or cost, exchange rate, tax rate, bonus point or total cost) and hands it
 * to an XtraReport before printing. The sales and purchase subclasses call ReportFormatter from
 * BeforePrint. Their flag changes only the unit price and footer parameter columns; every other
 * name gets the same format in both modes. The aging columns come from a private helper that runs
 * last, so one formatter serves invoice, payment and aging layouts alike. InitReport is called
 * only after every name is registered.
 */
using CYDETOR.TelroNex.Report;

namespace CYDETOR.TelroNex.Invoicing
{
    public abstract class InvoicingReportTypeHandlerHelper : BaseReportTypeHandler
    {
        /// <summary>
        /// Registers aging and balance columns on a formatter that the caller supplies and later
        /// initializes. Its only caller in this code is ReportFormatter, which passes its own
        /// formatter.
        /// </summary>
        private static void AgingReportFormatter(ReportFormatter formatter)
        {
            formatter.AddColumnFormat("Balance", FormatStringType.Amount);
            formatter.AddColumnFormat("LocalBalance", FormatStringType.Amount);
            formatter.AddColumnFormat("PaymentAmt", FormatStringType.Amount);
            formatter.AddColumnFormat("LocalPaymentAmt", FormatStringType.Amount);
            formatter.AddColumnFormat("CreditLimit", FormatStringType.Amount);
            formatter.AddColumnFormat("OverdueLimit", FormatStringType.Amount);
            formatter.AddColumnFormat("ExpiryDate", FormatStringType.Date);
            // DocDate is registered here again with the same Date type as in ReportFormatter, so
            // the result does not depend on which registration counts.
            formatter.AddColumnFormat("DocDate", FormatStringType.Date);

            // In this block LastPayDate and ReportDate are the only columns given the Date type;
            // the rest are amounts.
            formatter.AddColumnFormat("Outstanding", FormatStringType.Amount);
            formatter.AddColumnFormat("MTDPay", FormatStringType.Amount);
            formatter.AddColumnFormat("PDCheque", FormatStringType.Amount);
            formatter.AddColumnFormat("MTDSPA", FormatStringType.Amount);
            formatter.AddColumnFormat("YTDSPA", FormatStringType.Amount);
            formatter.AddColumnFormat("LastPayDate", FormatStringType.Date);
            formatter.AddColumnFormat("LastPayAmount", FormatStringType.Amount);
            formatter.AddColumnFormat("LastPayLocalAmount", FormatStringType.Amount);
            formatter.AddColumnFormat("ReportDate", FormatStringType.Date);
            // Twenty-four numbered buckets, Aging0 to Aging23, all formatted as amounts. They are
            // written out one by one, so a twenty-fifth bucket needs a new line here and one more
            // in the AndOver block.
            formatter.AddColumnFormat("Aging0", FormatStringType.Amount);
            formatter.AddColumnFormat("Aging1", FormatStringType.Amount);
            formatter.AddColumnFormat("Aging2", FormatStringType.Amount);
            formatter.AddColumnFormat("Aging3", FormatStringType.Amount);
            formatter.AddColumnFormat("Aging4", FormatStringType.Amount);
            formatter.AddColumnFormat("Aging5", FormatStringType.Amount);
            formatter.AddColumnFormat("Aging6", FormatStringType.Amount);
            formatter.AddColumnFormat("Aging7", FormatStringType.Amount);
            formatter.AddColumnFormat("Aging8", FormatStringType.Amount);
            formatter.AddColumnFormat("Aging9", FormatStringType.Amount);
            formatter.AddColumnFormat("Aging10", FormatStringType.Amount);
            formatter.AddColumnFormat("Aging11", FormatStringType.Amount);
            formatter.AddColumnFormat("Aging12", FormatStringType.Amount);
            formatter.AddColumnFormat("Aging13", FormatStringType.Amount);
            formatter.AddColumnFormat("Aging14", FormatStringType.Amount);
            formatter.AddColumnFormat("Aging15", FormatStringType.Amount);
            formatter.AddColumnFormat("Aging16", FormatStringType.Amount);
            formatter.AddColumnFormat("Aging17", FormatStringType.Amount);
            formatter.AddColumnFormat("Aging18", FormatStringType.Amount);
            formatter.AddColumnFormat("Aging19", FormatStringType.Amount);
            formatter.AddColumnFormat("Aging20", FormatStringType.Amount);
            formatter.AddColumnFormat("Aging21", FormatStringType.Amount);
            formatter.AddColumnFormat("Aging22", FormatStringType.Amount);
            formatter.AddColumnFormat("Aging23", FormatStringType.Amount);
            // The AndOver variant of each of the same 24 indexes, also formatted as amounts.
            formatter.AddColumnFormat("Aging0AndOver", FormatStringType.Amount);
            formatter.AddColumnFormat("Aging1AndOver", FormatStringType.Amount);
            formatter.AddColumnFormat("Aging2AndOver", FormatStringType.Amount);
            formatter.AddColumnFormat("Aging3AndOver", FormatStringType.Amount);
            formatter.AddColumnFormat("Aging4AndOver", FormatStringType.Amount);
            formatter.AddColumnFormat("Aging5AndOver", FormatStringType.Amount);
            formatter.AddColumnFormat("Aging6AndOver", FormatStringType.Amount);
            formatter.AddColumnFormat("Aging7AndOver", FormatStringType.Amount);
            formatter.AddColumnFormat("Aging8AndOver", FormatStringType.Amount);
            formatter.AddColumnFormat("Aging9AndOver", FormatStringType.Amount);
            formatter.AddColumnFormat("Aging10AndOver", FormatStringType.Amount);
            formatter.AddColumnFormat("Aging11AndOver", FormatStringType.Amount);
            formatter.AddColumnFormat("Aging12AndOver", FormatStringType.Amount);
            formatter.AddColumnFormat("Aging13AndOver", FormatStringType.Amount);
            formatter.AddColumnFormat("Aging14AndOver", FormatStringType.Amount);
            formatter.AddColumnFormat("Aging15AndOver", FormatStringType.Amount);
            formatter.AddColumnFormat("Aging16AndOver", FormatStringType.Amount);
            formatter.AddColumnFormat("Aging17AndOver", FormatStringType.Amount);
            formatter.AddColumnFormat("Aging18AndOver", FormatStringType.Amount);
            formatter.AddColumnFormat("Aging19AndOver", FormatStringType.Amount);
            formatter.AddColumnFormat("Aging20AndOver", FormatStringType.Amount);
            formatter.AddColumnFormat("Aging21AndOver", FormatStringType.Amount);
            formatter.AddColumnFormat("Aging22AndOver", FormatStringType.Amount);
            formatter.AddColumnFormat("Aging23AndOver", FormatStringType.Amount);
            // Twelve month-named columns, AgingJan to AgingDec, all formatted as amounts.
            formatter.AddColumnFormat("AgingJan", FormatStringType.Amount);
            formatter.AddColumnFormat("AgingFeb", FormatStringType.Amount);
            formatter.AddColumnFormat("AgingMar", FormatStringType.Amount);
            formatter.AddColumnFormat("AgingApr", FormatStringType.Amount);
            formatter.AddColumnFormat("AgingMay", FormatStringType.Amount);
            formatter.AddColumnFormat("AgingJun", FormatStringType.Amount);
            formatter.AddColumnFormat("AgingJul", FormatStringType.Amount);
            formatter.AddColumnFormat("AgingAug", FormatStringType.Amount);
            formatter.AddColumnFormat("AgingSep", FormatStringType.Amount);
            formatter.AddColumnFormat("AgingOct", FormatStringType.Amount);
            formatter.AddColumnFormat("AgingNov", FormatStringType.Amount);
            formatter.AddColumnFormat("AgingDec", FormatStringType.Amount);
        }

        /// <summary>
        /// Registers every column format the invoicing reports use and then initializes the report
        /// with them. isSales true gives UnitPrice formats and the sales invoice footer parameters.
        /// False gives UnitCost formats and the purchase invoice footer parameters.
        /// </summary>
        protected static void ReportFormatter(DevExpress.XtraReports.UI.XtraReport report, bool isSales)
        {
            // The cast needs a BaseReport to reach DBSetting. Any other XtraReport throws
            // InvalidCastException here, before any format is registered.
            ReportFormatter formatter = new ReportFormatter(((BaseReport)report).DBSetting);
            formatter.AddColumnFormat("DocDate", FormatStringType.Date);
            formatter.AddColumnFormat("DeliveryDate", FormatStringType.Date);
            formatter.AddColumnFormat("OurPODate", FormatStringType.Date);
            formatter.AddColumnFormat("SalesExemptionExpiryDate", FormatStringType.Date);

            formatter.AddColumnFormat("Total", FormatStringType.Amount);

            // Three footer slots, each with a tax amount and a local tax amount.
            formatter.AddColumnFormat("Footer1Tax", FormatStringType.Amount);
            formatter.AddColumnFormat("Footer1LocalTax", FormatStringType.Amount);
            formatter.AddColumnFormat("Footer2Tax", FormatStringType.Amount);
            formatter.AddColumnFormat("Footer2LocalTax", FormatStringType.Amount);
            formatter.AddColumnFormat("Footer3Tax", FormatStringType.Amount);
            formatter.AddColumnFormat("Footer3LocalTax", FormatStringType.Amount);
            formatter.AddColumnFormat("ExTax", FormatStringType.Amount);
            formatter.AddColumnFormat("LocalExTax", FormatStringType.Amount);
            formatter.AddColumnFormat("SubTotalExTax", FormatStringType.Amount);
            formatter.AddColumnFormat("LocalTax", FormatStringType.Amount);
            formatter.AddColumnFormat("TaxCurrencyTax", FormatStringType.Amount);

            // This is the only branch on isSales. For example, with true, UnitPrice gets
            // FormatStringType.UnitPrice and Footer1Param gets SalesInvoiceFooterParam1. With
            // false, the same two columns get UnitCost and PurchaseInvoiceFooterParam1.
            if (isSales)
            {
                formatter.AddColumnFormat("Footer1Param", FormatStringType.SalesInvoiceFooterParam1);
                formatter.AddColumnFormat("Footer2Param", FormatStringType.SalesInvoiceFooterParam2);
                formatter.AddColumnFormat("Footer3Param", FormatStringType.SalesInvoiceFooterParam3);
                formatter.AddColumnFormat("UnitPrice", FormatStringType.UnitPrice);
                formatter.AddColumnFormat("UnitPriceAfterDiscount", FormatStringType.UnitPrice);
                formatter.AddColumnFormat("UOMPrice", FormatStringType.UnitPrice);
            }
            else
            {
                formatter.AddColumnFormat("Footer1Param", FormatStringType.PurchaseInvoiceFooterParam1);
                formatter.AddColumnFormat("Footer2Param", FormatStringType.PurchaseInvoiceFooterParam2);
                formatter.AddColumnFormat("Footer3Param", FormatStringType.PurchaseInvoiceFooterParam3);
                formatter.AddColumnFormat("UnitPrice", FormatStringType.UnitCost);
                formatter.AddColumnFormat("UnitPriceAfterDiscount", FormatStringType.UnitCost);
                formatter.AddColumnFormat("UOMPrice", FormatStringType.UnitCost);
            }

            // Footer amounts use the Amount type in both modes, unlike the footer parameters
            // above.
            formatter.AddColumnFormat("Footer1Amt", FormatStringType.Amount);
            formatter.AddColumnFormat("Footer2Amt", FormatStringType.Amount);
            formatter.AddColumnFormat("Footer3Amt", FormatStringType.Amount);
            formatter.AddColumnFormat("Footer1LocalAmt", FormatStringType.Amount);
            formatter.AddColumnFormat("Footer2LocalAmt", FormatStringType.Amount);
            formatter.AddColumnFormat("Footer3LocalAmt", FormatStringType.Amount);

            // Currency conversion rates take their own ExchangeRate type, not Amount.
            formatter.AddColumnFormat("CurrencyRate", FormatStringType.ExchangeRate);
            formatter.AddColumnFormat("ToTaxCurrencyRate", FormatStringType.ExchangeRate);

            formatter.AddColumnFormat("TotalWithTax", FormatStringType.Amount);
            formatter.AddColumnFormat("TotalExTax", FormatStringType.Amount);
            formatter.AddColumnFormat("NetTotal", FormatStringType.Amount);
            formatter.AddColumnFormat("RoundAdj", FormatStringType.Amount);
            formatter.AddColumnFormat("FinalTotal", FormatStringType.Amount);

            formatter.AddColumnFormat("LocalNetTotal", FormatStringType.Amount);
            formatter.AddColumnFormat("AnalysisNetTotal", FormatStringType.Amount);
            formatter.AddColumnFormat("LocalAnalysisNetTotal", FormatStringType.Amount);

            // Tax and LocalTax are plain column names; the numbered Tax0 to Tax9 columns are added
            // in the loop below.
            formatter.AddColumnFormat("Tax", FormatStringType.Amount);

            // LocalTax was already registered above with the same Amount type.
            formatter.AddColumnFormat("LocalTax", FormatStringType.Amount);

            // LocalTotalCost uses TotalCost and not Amount, the same type as the cost columns
            // further down.
            formatter.AddColumnFormat("LocalTotalCost", FormatStringType.TotalCost);

            // Bonus point totals and balances share the BonusPoint type.
            formatter.AddColumnFormat("TotalBonusPoint", FormatStringType.BonusPoint);
            formatter.AddColumnFormat("UTDBonusPointsBalanceBF", FormatStringType.BonusPoint);
            formatter.AddColumnFormat("UTDBonusPointsBalanceCF", FormatStringType.BonusPoint);

            // UOMRate and Rate are ratios, yet they use the Qty type like the real quantities in
            // this block.
            formatter.AddColumnFormat("SG_Qty", FormatStringType.Qty);
            formatter.AddColumnFormat("Qty", FormatStringType.Qty);
            formatter.AddColumnFormat("SubQty", FormatStringType.Qty);
            formatter.AddColumnFormat("TotalQty", FormatStringType.Qty);
            formatter.AddColumnFormat("TotalSmallestQty", FormatStringType.Qty);
            formatter.AddColumnFormat("UOMRate", FormatStringType.Qty);
            formatter.AddColumnFormat("UOMBalQty", FormatStringType.Qty);
            formatter.AddColumnFormat("LocationBalQty", FormatStringType.Qty);
            formatter.AddColumnFormat("BatchBalQty", FormatStringType.Qty);
            formatter.AddColumnFormat("Rate", FormatStringType.Qty);
            formatter.AddColumnFormat("SmallestQty", FormatStringType.Qty);
            formatter.AddColumnFormat("TransferedQty", FormatStringType.Qty);

            formatter.AddColumnFormat("DiscountAmt", FormatStringType.Amount);
            formatter.AddColumnFormat("Subtotal", FormatStringType.Amount);
            formatter.AddColumnFormat("LocalSubtotal", FormatStringType.Amount);

            formatter.AddColumnFormat("SubTotalWithTax", FormatStringType.Amount);
            formatter.AddColumnFormat("CNAmt", FormatStringType.Amount);

            // CalcByPercent shares the TaxRate type with the TaxRate column registered a few lines
            // below.
            formatter.AddColumnFormat("CalcByPercent", FormatStringType.TaxRate);
            formatter.AddColumnFormat("FOCQty", FormatStringType.Qty);
            formatter.AddColumnFormat("FOCTransferedQty", FormatStringType.Qty);
            formatter.AddColumnFormat("PostToStockDate", FormatStringType.Date);
            // The cost columns use TotalCost in both modes, unlike UnitPrice, which switches to
            // UnitCost only when isSales is false.
            formatter.AddColumnFormat("UnitCost", FormatStringType.TotalCost);
            formatter.AddColumnFormat("UOMCost", FormatStringType.TotalCost);
            formatter.AddColumnFormat("UOMRealCost", FormatStringType.TotalCost);
            formatter.AddColumnFormat("FOCUnitCost", FormatStringType.TotalCost);
            formatter.AddColumnFormat("TaxRate", FormatStringType.TaxRate);

            // Transfer columns: one date, and the rest quantities.
            formatter.AddColumnFormat("TransferedToDocDate", FormatStringType.Date);
            formatter.AddColumnFormat("TransferedToQty", FormatStringType.Qty);
            formatter.AddColumnFormat("TransferedToFOCQty", FormatStringType.Qty);
            formatter.AddColumnFormat("UnTransferBalanceQty", FormatStringType.Qty);
            formatter.AddColumnFormat("FOCUnTransferBalanceQty", FormatStringType.Qty);

            // Charges and duty use TotalCost, the same type as the cost columns.
            formatter.AddColumnFormat("ForeignCharges", FormatStringType.TotalCost);
            formatter.AddColumnFormat("LocalCharges", FormatStringType.TotalCost);
            formatter.AddColumnFormat("Duty", FormatStringType.TotalCost);

            formatter.AddColumnFormat("RemainingSmallestQty", FormatStringType.Qty);
            formatter.AddColumnFormat("RemainingQty", FormatStringType.Qty);
            formatter.AddColumnFormat("FOCRemainingQty", FormatStringType.Qty);

            // Period bounds, formatted as dates.
            formatter.AddColumnFormat("FromDate", FormatStringType.Date);
            formatter.AddColumnFormat("ToDate", FormatStringType.Date);

            // Payment and knock-off columns, including the credit and debit columns in their home
            // and org variants, all formatted as amounts.
            formatter.AddColumnFormat("RCHQDate", FormatStringType.Date);
            formatter.AddColumnFormat("LocalTotal", FormatStringType.Amount);
            formatter.AddColumnFormat("KnockOffAmt", FormatStringType.Amount);
            formatter.AddColumnFormat("RefundAmt", FormatStringType.Amount);
            formatter.AddColumnFormat("CR", FormatStringType.Amount);
            formatter.AddColumnFormat("DR", FormatStringType.Amount);
            formatter.AddColumnFormat("HomeCR", FormatStringType.Amount);
            formatter.AddColumnFormat("HomeDR", FormatStringType.Amount);
            formatter.AddColumnFormat("OrgCR", FormatStringType.Amount);
            formatter.AddColumnFormat("OrgDR", FormatStringType.Amount);

            formatter.AddColumnFormat("Amount", FormatStringType.Amount);
            formatter.AddColumnFormat("LocalAmount", FormatStringType.Amount);
            formatter.AddColumnFormat("NetAmount", FormatStringType.Amount);
            formatter.AddColumnFormat("LocalNetAmount", FormatStringType.Amount);
            formatter.AddColumnFormat("KnockOffAmount", FormatStringType.Amount);
            formatter.AddColumnFormat("UnappliedAmount", FormatStringType.Amount);

            // PaymentAmt and LocalPaymentAmt are registered again by AgingReportFormatter with the
            // same Amount type.
            formatter.AddColumnFormat("PaymentAmt", FormatStringType.Amount);
            formatter.AddColumnFormat("PaymentAmount", FormatStringType.Amount);
            formatter.AddColumnFormat("BankCharge", FormatStringType.Amount);
            formatter.AddColumnFormat("DebtorPaymentAmt", FormatStringType.Amount);
            formatter.AddColumnFormat("LocalPaymentAmt", FormatStringType.Amount);
            formatter.AddColumnFormat("LocalUnappliedAmount", FormatStringType.Amount);

            // Conversion rates for the account, home, debtor and bank currencies, all using
            // ExchangeRate.
            formatter.AddColumnFormat("ToAccountRate", FormatStringType.ExchangeRate);
            formatter.AddColumnFormat("ToHomeRate", FormatStringType.ExchangeRate);
            formatter.AddColumnFormat("ToDebtorRate", FormatStringType.ExchangeRate);
            formatter.AddColumnFormat("ToBankRate", FormatStringType.ExchangeRate);

            formatter.AddColumnFormat("BalanceAfterPDC", FormatStringType.Amount);
            formatter.AddColumnFormat("Change", FormatStringType.Amount);

            // Each index from 0 to 9 adds four names, 40 in all; for i = 3 these are TaxableAmt3,
            // Tax3, LocalTaxableAmt3 and LocalTax3. The suffix keeps them distinct from the plain
            // Tax and LocalTax columns, and index 10 and above get no format.
            for (int i = 0; i < 10; i++)
            {
                formatter.AddColumnFormat("TaxableAmt" + i, FormatStringType.Amount);
                formatter.AddColumnFormat("Tax" + i, FormatStringType.Amount);
                formatter.AddColumnFormat("LocalTaxableAmt" + i, FormatStringType.Amount);
                formatter.AddColumnFormat("LocalTax" + i, FormatStringType.Amount);
            }

            // The aging columns are added last, on the same formatter, so InitReport receives them
            // together with the invoice columns.
            AgingReportFormatter(formatter);

            // Called once, only after every format is registered, to hand the complete set to the
            // report.
            formatter.InitReport(report);
        }
    }
}
