/*
 * Supplies the localizable texts for grid summary lines (counts, totals, taxes, amounts,
 * quantities and costs) as one enum whose members carry default English texts in DefaultString
 * attributes, nearly all with a {0} slot for the summarized value. The first block declares each
 * distinct text in order, numbered 0 through 102. Everything after it is an alias reusing one of
 * those values rather than adding a text. Because aliases share a number with their target,
 * converting such a value to a string may return any of the names that share it.
 */
using DevExpress.XtraGrid.Menu;
using DevExpress.Utils.Menu;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.Localization;
using DevExpress.XtraGrid;
using CYDETOR.Data;
using System.Drawing.Printing;
using System.Reflection;
using System.Drawing;
using DevExpress.XtraGrid.Views.Base;
using CYDETOR.Application;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;
using CYDETOR.TelroNex.Report;
using DevExpress.XtraPivotGrid;

namespace CYDETOR.TelroNex
{
    /// <summary>
    /// Numbering is positional (Count 0, Total 3, NetTotal 10), so inserting a member above the
    /// alias block shifts every later value; aliases follow their targets by name.
    /// </summary>
    [LocalizableString]
    public enum GridGroupSummaryItemStringId
    {
        [DefaultString("Count = {0}")]
        Count,
        [DefaultString("Gain/Loss = {0}")]
        GainOrLoss,
        [DefaultString("Total Gain/Loss = {0}")]
        TotalGainLoss,
        [DefaultString("Total = {0}")]
        Total,
        /// <summary>
        /// TotalExTax, value 4, is the target of every total-ex-tax alias further down, so
        /// rewording its text affects all of those names.
        /// </summary>
        [DefaultString("Sub-Total (ex) = {0}")]
        TotalExTax,
        /// <summary>
        /// SubTotal shares the text Total = {0} with Total and NetTotal, as ItemCodeCount shares
        /// Count = {0} with Count; they remain distinct values 5, 3, 10, 12 and 0.
        /// </summary>
        [DefaultString("Total = {0}")]
        SubTotal,
        [DefaultString("Sub-Total = {0}")]
        StockSubTotal,
        [DefaultString("Local Total = {0}")]
        LocalTotal,
        [DefaultString("Local Total = {0}")]
        LocalSubTotal,
        [DefaultString("Local Tax = {0}")]
        LocalTax, 
        [DefaultString("Total = {0}")]
        NetTotal,
        [DefaultString("Local Total = {0}")]
        LocalNetTotal,
        [DefaultString("Count = {0}")]
        ItemCodeCount,
        [DefaultString("Document No Count = {0}")]
        DocumentNoCount,
        [DefaultString("Unit Price = {0}")]
        UnitPrice,
        [DefaultString("Unit Cost = {0}")]
        UnitCost, 
        [DefaultString("Total Cost = {0}")]
        TotalCost,
        [DefaultString("Profit = {0}")]
        Profit,
        [DefaultString("Discount Amount = {0}")]
        DiscountAmount,
        [DefaultString("Tax = {0}")]
        Tax,
        [DefaultString("Detail Tax = {0}")]
        DetailTax,
        [DefaultString("Quantity = {0}")]
        Quantity,
        [DefaultString("ConsignQty = {0}")]
        ConsignQty,
        [DefaultString("ReturnQty = {0}")]
        ReturnQty,
        [DefaultString("FOC Quantity = {0}")]
        FOCQuantity,
        [DefaultString("Transferred Quantity = {0}")]
        TransferredQuantity,
        [DefaultString("FOC Transferred Quantity = {0}")]
        FOCTransferredQuantity,
        [DefaultString("Amount = {0}")]
        Amount,
        [DefaultString("Local Amount = {0}")]
        LocalAmount,
        [DefaultString("Knock-off Amount = {0}")]
        KnockOffAmount,
        [DefaultString("Refund Amount = {0}")]
        RefundAmount, 
        [DefaultString("Unapplied Amount = {0}")]
        UnappliedAmount,
        [DefaultString("Local Unapplied Amount = {0}")]
        LocalUnappliedAmount,
        [DefaultString("Payment Amount = {0}")]
        PaymentAmount,
        [DefaultString("Local Payment Amount = {0}")]
        LocalPaymentAmount,
        [DefaultString("Outstanding = {0}")]
        Outstanding, 
        [DefaultString("Forfeited Amount = {0}")]
        ForfeitedAmount,
        [DefaultString("Transfered Amount = {0}")]
        TransferedAmount,
        [DefaultString("AR Knock-off Amount = {0}")]
        ARKnockOffAmount,
        [DefaultString("AP Knock-off Amount = {0}")]
        APKnockOffAmount,
        [DefaultString("AR Unapplied Amount = {0}")]
        ARUnappliedAmount,
        [DefaultString("AP Unapplied Amount = {0}")]
        APUnappliedAmount,
        [DefaultString("Credit Limit = {0}")]
        CreditLimit,
        [DefaultString("Discount Percent = {0}")]
        DiscountPercent,
        [DefaultString("Overdue Limit = {0}")]
        OverdueLimit,
        [DefaultString("Opening Bonus Point = {0}")]
        OpeningBonusPoint, 
        [DefaultString("Assembly Cost = {0}")]
        AssemblyCost,
        [DefaultString("Item Cost = {0}")]
        ItemCost,
        [DefaultString("Over Head Cost = {0}")]
        OverHeadCost,
        [DefaultString("Sub Total Cost = {0}")]
        SubTotalCost,
        /// <summary>
        /// TotalDeliveryQty and TotalRequestQty put a colon rather than an equals sign before {0}.
        /// </summary>
        [DefaultString("Total Delivery Qty: {0}")]
        TotalDeliveryQty,
        [DefaultString("Total Request Qty: {0}")]
        TotalRequestQty,
        /// <summary>
        /// HomeDR, HomeCR and HomeBalance are 52, 53 and 54; the Code_, GridGroupSum_ and Debit,
        /// Credit and Balance aliases below all land on these three values.
        /// </summary>
        [DefaultString("Home DR = {0}")]
        HomeDR,
        [DefaultString("Home CR = {0}")]
        HomeCR,
        [DefaultString("Home Balance = {0}")]
        HomeBalance,
        [DefaultString("Taxable Amount = {0}")]
        TaxableAmount,
        [DefaultString("Local Taxable Amount = {0}")]
        LocalTaxableAmount,
        [DefaultString("B/F Qty = {0}")]
        BFQty,
        [DefaultString("B/F Cost = {0}")]
        BFCost,
        [DefaultString("Balance Qty = {0}")]
        BalanceQty,
        [DefaultString("Balance Cost = {0}")]
        BalanceCost,
		/// <summary>
		/// FromQuantity continues the numbering at 61; ToQuantity, OldCost and NewCost follow at 62
		/// to 64.
		/// </summary>
		[DefaultString("From Quantity = {0}")]
		FromQuantity,
		[DefaultString("To Quantity = {0}")]
		ToQuantity,
		[DefaultString("Old Cost = {0}")]
		OldCost,
		[DefaultString("New Cost = {0}")]
		NewCost,
		// Part 027's AR and AP listings: amount columns, counts and totals, each with its {0} slot.
		[DefaultString("Payment = {0}")]
		PaymentAmt,
		[DefaultString("Local Payment = {0}")]
		LocalPaymentAmt,
		[DefaultString("Refund = {0}")]
		RefundAmt,
		[DefaultString("Knock Off = {0}")]
		KnockOffAmt,
		[DefaultString("Local Unapplied = {0}")]
		LocalUnappliedAmt,
		/// <summary>
		/// The Total forms (70 to 74) are separate values from the plain forms (65 to 69), each
		/// with its own text.
		/// </summary>
		[DefaultString("Total Payment = {0}")]
		TotalPaymentAmt,
		[DefaultString("Total Local Payment = {0}")]
		TotalLocalPaymentAmt,
		[DefaultString("Total Refund = {0}")]
		TotalRefundAmt,
		[DefaultString("Total Knock Off = {0}")]
		TotalKnockOffAmt,
		[DefaultString("Total Local Unapplied = {0}")]
		TotalLocalUnappliedAmt,
		[DefaultString("Total = {0}")]
		SumWithFormat,
		[DefaultString("Local Total = {0}")]
		LocalSumWithFormat,
		[DefaultString("Tax = {0}")]
		TaxSumWithFormat,
		[DefaultString("Local Tax = {0}")]
		LocalTaxSumWithFormat,
		[DefaultString("Net Total = {0}")]
		NetTotalSumWithFormat,
		[DefaultString("Local Net Total = {0}")]
		LocalNetTotalSumWithFormat,
		[DefaultString("Outstanding = {0}")]
		OutstandingSumWithFormat,
		[DefaultString("Payment = {0}")]
		PaymentAmtSumWithFormat,
		[DefaultString("Local Payment = {0}")]
		LocalPaymentAmtSumWithFormat,
		/// <summary>
		/// These four SumPrefix texts end the label with a colon and place {0} after a space,
		/// giving for example Knock Off Total: followed by the formatted sum.
		/// </summary>
		[DefaultString("Knock Off Total: {0}")]
		SumPrefixKnockOffTotalPostFixColon,
		[DefaultString("Unapplied Amount Total: {0}")]
		SumPrefixUnappliedAmountTotalPostFixColon,
		[DefaultString("Refund Amount Total: {0}")]
		SumPrefixAmountTotalAPRefundPostFixColon,
		[DefaultString("Local Refund Amount Total: {0}")]
		SumPrefixBaseAmountTotalAPRefundPostFixColon,
		[DefaultString("Net Total = {0}")]
		ShowNetTotalAmount,
		[DefaultString("Balance = {0}")]
		ShowBalanceAmount,
		[DefaultString("Overdue Limit = {0}")]
		ShowOverdueLimitAmount,
		[DefaultString("Documents = {0}")]
		ShowDocumentCount,
		/// <summary>
		/// RecordsWithParam puts {0} before the word, so a count of 12 renders as 12 Records, while
		/// RecordCount renders it as Records = 12.
		/// </summary>
		[DefaultString("{0} Records")]
		RecordsWithParam,
		[DefaultString("Records = {0}")]
		RecordCount,
		[DefaultString("{0} Items")]
		Items1,
		/// <summary>
		/// The (s) is literal text, so a count of 1 still shows as 1 Item(s).
		/// </summary>
		[DefaultString("{0} Item(s)")]
		ItemCountPostFixItemSingular,
		// The GL (021) tax drill-down's upper-case captions.
		[DefaultString("SUM = {0}")]
		SumUpperCase,
		[DefaultString("TAX = {0}")]
		TaxUpperCase,
		[DefaultString("TOTAL = {0}")]
		TotalUpperCase,
		// Part 006's tax audit trail and GST realized gain/loss and bad debt drill-down grids.
		[DefaultString("Local Taxable = {0}")]
		LocalTaxableAmt,
		/// <summary>
		/// SumOfHomeDR and SumOfHomeCR, values 100 and 101, read Local DR and Local CR, unlike
		/// HomeDR and HomeCR, which read Home DR and Home CR.
		/// </summary>
		[DefaultString("Local DR = {0}")]
		SumOfHomeDR,
		[DefaultString("Local CR = {0}")]
		SumOfHomeCR,
		/// <summary>
		/// SubTotalFormat, value 102, is the last member with its own text; every name after it is
		/// an alias.
		/// </summary>
		[DefaultString("Sub Total = {0}")]
		SubTotalFormat,
		// The names the GL (021) grids read for the count and total lines (aliases, same texts).
		ItemCount = Count, Sum = Total,
		// The cash book list's net total lines.
		SumNetTotal = NetTotal, SumLocalNetTotal = LocalNetTotal,
		// The GL (021) revaluation, gain/loss and journal-of-transaction grids (aliases, same texts).
		CurrencyFormat = GainOrLoss, SummaryFormat1 = GainOrLoss,
		/// <summary>
		/// Several aliases can share one target: BasicRecordCountGroupSummaryItem and
		/// TotalTransactionRow are both 0, like Count.
		/// </summary>
		BasicRecordCountGroupSummaryItem = Count, TotalTransactionRow = Count,
		BasicTotalAmountGroupSummaryItem = Total, TotalTransactionLocal = LocalTotal,
		Code_DRTotal = HomeDR, Code_CRTotal = HomeCR,
		/// <summary>
		/// GridGroupSum_g12, GridGroupSum_g13 and GridGroupSum_g14 map in order to 52, 53 and 54,
		/// the home debit, credit and balance texts.
		/// </summary>
		GridGroupSum_g12 = HomeDR, GridGroupSum_g13 = HomeCR, GridGroupSum_g14 = HomeBalance,
		// Part 006's bad debt recovered drill-down: its tax and total lines.
		TaxFormat = TaxSumWithFormat, TotalFormat = SumWithFormat,
		// The stock assembly (010) lists' count and total lines (aliases, same texts).
		Format_RecordsCount = Count, Format_TotalNetTotal = NetTotal, Format_TotalTotal = Total, Format_TotalAssemblyCost = AssemblyCost,
		/// <summary>
		/// SA_Count and TotalItemFormatString are further names for value 0, alongside
		/// Format_RecordsCount above.
		/// </summary>
		SA_Count = Count, TotalItemFormatString = Count, TotalNetTotalFormatString = NetTotal, TotalAmountFormatString = Total,
		TotalAssemblyCostFormatString = AssemblyCost,
		// Part 027's A/R and A/P listing, deposit and contra grids (aliases, same texts).
		CountTotalFormatString = Count, TotalRecord = Count, RowCount = Count, Transaction = Count, GroupCount = Count,
		TotalFormatString = Total, LocalTotalFormatString = LocalTotal, TaxTotalFormatString = Tax, LocalTaxTotalFormatString = LocalTax,
		NetTotalFormatString = NetTotal, LocalNetTotalFormatString = LocalNetTotal, KnockOffAmtString = KnockOffAmount,
		RefundAmtString = RefundAmount, UnappliedAmtString = UnappliedAmount, Payment = PaymentAmount, SUM_PaymentAmt = PaymentAmount,
		/// <summary>
		/// Sum_ through Sum____ differ only in their number of underscores and point at
		/// TransferedAmount (37), ForfeitedAmount (36), RefundAmount (30) and Outstanding (35), in
		/// that order.
		/// </summary>
		SUM_Outstanding = Outstanding, Sum_ = TransferedAmount, TransferedAmt = TransferedAmount, Sum__ = ForfeitedAmount,
		ForfeitedAmt = ForfeitedAmount, Sum___ = RefundAmount, Sum____ = Outstanding,
		AR_KnockOffAmt = ARKnockOffAmount, AP_KnockOffAmt = APKnockOffAmount, AR_UnappliedAmount = ARUnappliedAmount,
		AP_UnappliedAmount = APUnappliedAmount,
		// The sales documents' (019) list grids: document count, net total, tax and total ex. tax lines.
		CountDisplayFormat = Count, CountFormat = Count, DocCount = Count, InvoiceCount = Count, NoOfDocs = Count,
		NumberOfDocument = Count, Quotation_NoOfDocument = Count,
		/// <summary>
		/// TotalInvoice, and TotalLocalInvoice on the next line, are net-total aliases with values
		/// 10 and 11, not separate invoice texts.
		/// </summary>
		NetTotalDisplayFormat = NetTotal, NetTotalFormat = NetTotal, NetTotalSum = NetTotal, TotalInvoice = NetTotal,
		TotalNetAmount = NetTotal, Quotation_TotalNetTotal = NetTotal,
		LocalNetTotalDisplayFormat = LocalNetTotal, LocalNetTotalFormat = LocalNetTotal, LocalNetTotalSum = LocalNetTotal,
		TotalLocalInvoice = LocalNetTotal, TotalLocalNetAmount = LocalNetTotal, Quotation_TotalLocalNetTotal = LocalNetTotal,
		TaxAmt = Tax, TaxDisplayFormat = Tax, TaxSum = Tax, TotalTax = Tax, TotalTaxAmount = Tax, Quotation_TotalTax = Tax,
		LocalTaxAmt = LocalTax, LocalTaxDisplayFormat = LocalTax, LocalTaxFormat = LocalTax, LocalTaxSum = LocalTax,
		TotalLocalTax = LocalTax, TotalLocalTaxAmount = LocalTax, Quotation_TotalLocalTax = LocalTax,
		/// <summary>
		/// TxeTxBfTaxSum is one more name for TotalExTax, value 4.
		/// </summary>
		TotalExTaxDisplayFormat = TotalExTax, TotalExTaxFormat = TotalExTax, TxeTxBfTaxSum = TotalExTax,
		/// <summary>
		/// Every name from here to the end has an explicit value. A member added after the last
		/// alias without one would take the value after HomeBalance, which is 55, the same as
		/// TaxableAmount.
		/// </summary>
		TotalAmountExTaxInclusive = TotalExTax, Quotation_TotalTotalExTax = TotalExTax,
		// The GST processor's (006) GAF ledger group row: home debit, credit and balance.
		Debit = HomeDR, Credit = HomeCR, Balance = HomeBalance
    }
}
