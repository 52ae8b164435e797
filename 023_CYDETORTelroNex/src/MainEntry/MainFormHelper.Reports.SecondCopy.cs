/*
 * Menu actions for reports, inquiries, listings and a few entry screens, each turning a menu
 * choice into a form launch or a record-creation call. Most actions share one gate: an
 * access-right id goes to CanAccess, then one of two shared flags must be true,
 * myIsAccountNetworkUserType for ledger, receivable and payable screens or
 * myIsStockNetworkUserType for stock, sales and purchase screens, and only then is the form's
 * assembly-qualified type name handed to LaunchAppForm. A failed check simply returns, so nothing
 * is launched and these methods raise no error themselves. The stock-document listings and the
 * cash book, journal and AR document listings skip both checks, and the agent, area, debtor-type
 * and creditor-type print actions check only the access right. The item, debtor and creditor
 * creation actions call static command methods with myDBSetting instead of LaunchAppForm, and the
 * item ones pick between two maintenance implementations from a database registry setting.
 */
using System;
using System.Collections.Generic;
using System.IO;
using CYDETOR.TelroNex;
using CYDETOR.Data;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.Invoicing.Sales;
using CYDETOR.TelroNex.Invoicing.Purchase;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.GeneralMaint;
using CYDETOR.Application;
using CYDETOR.TelroNex.MainEntry;

namespace CYDETOR.TelroNex.MainEntry
{
	public partial class MainFormHelper : CYDETOR.Application.ISimpleThreadFormLauncher
	{
		#region Menu Action Functions

		/// <summary>
		/// Shows the gate shape that most actions below repeat. The access right is tested before
		/// the user-type flag, so a user lacking AR_REPORT_AGING_OPEN is turned away by CanAccess
		/// even when the account flag is true. A user who holds the right while the flag is false
		/// passes CanAccess and then returns silently at the flag test.
		/// </summary>
		public void DebtorAging()
		{
			if (!CanAccess("AR_REPORT_AGING_OPEN")) return;
			// The account-side flag gates receivable, payable and ledger screens, and the stock,
			// sales and purchase screens test myIsStockNetworkUserType instead. Moving an action
			// to the other group means swapping this flag, not only the access id.
			if (!myIsAccountNetworkUserType) return;
			// LaunchAppForm receives a string, the form's assembly-qualified name (namespace,
			// type, assembly, version, culture and key token), not a Type or an instance. Because
			// typeof is resolved when the code is compiled, renaming or moving the form class
			// breaks the build here rather than yielding a stale name at run time.
			LaunchAppForm(typeof(CYDETOR.TelroNex.ARAP.DebtorAging.FormDebtorAging).AssemblyQualifiedName);
		}

		/// <summary>
		/// The by-agent variant is gated by its own right, so holding AR_REPORT_AGING_OPEN alone
		/// does not open this form.
		/// </summary>
		public void DebtorAgingByAgent()
		{
			if (!CanAccess("AR_REPORT_AGING_BY_AGENT_OPEN")) return;
			if (!myIsAccountNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.ARAP.DebtorAgingByAgent.FormDebtorAgingByAgent).AssemblyQualifiedName);
		}

		public void DebtorBalance()
		{
			if (!CanAccess("AR_REPORT_BALANCE_OPEN")) return;
			if (!myIsAccountNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.ARAP.DebtorBalance.FormDebtorBalance).AssemblyQualifiedName);
		}

		public void DebtorStatement()
		{
			if (!CanAccess("AR_REPORT_STATEMENT_OPEN")) return;
			if (!myIsAccountNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.ARAP.DebtorStatement.FormDebtorStatement).AssemblyQualifiedName);
		}

		public void DebtorCollection()
		{
			if (!CanAccess("AR_REPORT_COLLECTION_OPEN")) return;
			if (!myIsAccountNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.ARAP.DebtorCollection.FormDebtorColletion).AssemblyQualifiedName);
		}

		public void DebtorCollectionByAgent()
		{
			if (!CanAccess("AR_REPORT_COLLECTION_BY_AGENT_OPEN")) return;
			if (!myIsAccountNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.ARAP.DebtorCollectionByAgent.FormDebtorColletionByAgent).AssemblyQualifiedName);
		}

		public void OutstandingARInvoice()
		{
			if (!CanAccess("AR_REPORT_OUTINV_OPEN")) return;
			if (!myIsAccountNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.ARAP.OutstandingARInvoice.FormOutstandingARInvoice).AssemblyQualifiedName);
		}

		public void OutstandingARDeposit()
		{
			if (!CanAccess("AR_REPORT_OUTDEPOSIT_OPEN")) return;
			if (!myIsAccountNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.ARAP.OutstandingARDeposit.FormOutstandingARDeposit).AssemblyQualifiedName);
		}

		/// <summary>
		/// Although the report covers sales, it is gated by the account flag, while
		/// MonthlySalesAnalysis further down uses the stock flag. A user may therefore reach one of
		/// these two sales reports and not the other.
		/// </summary>
		public void ARMonthlySalesAndCollectionAnalysis()
		{
			if (!CanAccess("AR_REPORT_SALES_COLLECTION_OPEN")) return;
			if (!myIsAccountNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.ARAP.MonthlySalesCollectionAnalysis.FormSalesCollectionAnalysis).AssemblyQualifiedName);
		}

		public void ARAnalysisByDocument()
		{
			if (!CanAccess("AR_REPORT_ANALYSIS_DOC_OPEN")) return;
			if (!myIsAccountNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.ARAP.ARAnalysisByDocument.FormARAnalysisByDocument).AssemblyQualifiedName);
		}

		/// <summary>
		/// The letter form is launched through the same report gate, and nothing here passes any
		/// selection or customer data to it.
		/// </summary>
		public void OverdueLetter()
		{
			if (!CanAccess("AR_REPORT_OVERDUE_OPEN")) return;
			if (!myIsAccountNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.ARAP.AROverdue.FormOverdueLetter).AssemblyQualifiedName);
		}

		public void CommissionByCollection()
		{
			if (!CanAccess("AR_REPORT_COMMISSION_OPEN")) return;
			if (!myIsAccountNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.ARAP.CommissionByCollection.FormCommissionByCollection).AssemblyQualifiedName);
		}

		/// <summary>
		/// The GL_-prefixed ledger reports keep the same account-side flag as the AR and AP
		/// reports.
		/// </summary>
		public void ReceiptAndPayment()
		{
			if (!CanAccess("GL_REPORT_RECPAYMENT_OPEN")) return;
			if (!myIsAccountNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.GL.ReceiptPayment.FormReceiptPayment).AssemblyQualifiedName);
		}
		
		public void DepreciationNetBookValue()
		{
			if (!CanAccess("GL_REPORT_NETBOOK_OPEN")) return;
			if (!myIsAccountNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.GL.DepreciationNetBook.FormDepreciationNetBook).AssemblyQualifiedName);
		}

		public void GainLossOnAssetDisposal()
		{
			if (!CanAccess("GL_REPORT_FADISPOSAL_OPEN")) return;
			if (!myIsAccountNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.GL.AssetDisposal.FormGainLossOnAssetDisposal).AssemblyQualifiedName);
		}

		public void TaxTransactionListing()
		{
			if (!CanAccess("GL_REPORT_TAXLISTING_OPEN")) return;
			if (!myIsAccountNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.GL.TaxTransListing.FormTaxTransactionListing).AssemblyQualifiedName);
		}

        /// <summary>
        /// Unlike the literal ids above, the right id here comes from the AccessRightStringId enum.
        /// ToString on an enum value yields the member name, so CanAccess receives the text
        /// GL_REPORT_TAXTRANSAUDITTRAIL_OPEN. Renaming that enum member therefore changes the id
        /// sent at run time.
        /// </summary>
        public void TaxTransactionAuditTrail()
        {
			if (!this.CanAccess(CYDETOR.TelroNex.Authentication.AccessRightStringId.GL_REPORT_TAXTRANSAUDITTRAIL_OPEN.ToString())) return;
            if (!myIsAccountNetworkUserType) return;
            LaunchAppForm(typeof(CYDETOR.TelroNex.GL.TaxTransactionAuditTrail.FormTaxTransactionAuditTrail).AssemblyQualifiedName);
        }

        /// <summary>
        /// Uses the same enum-to-string route for its right id as the audit trail action above,
        /// with the account flag as the second gate.
        /// </summary>
        public void TaxTransactionChangedTracking()
        {
			if (!this.CanAccess(CYDETOR.TelroNex.Authentication.AccessRightStringId.GL_REPORT_TAXTRANSCHANGEDTRACK_OPEN.ToString())) return;
            if (!myIsAccountNetworkUserType) return;
            LaunchAppForm(typeof(CYDETOR.TelroNex.GL.TaxTransactionChangedTracking.FormTaxTransactionChangedTracking).AssemblyQualifiedName);
        }

        /// <summary>
        /// The launched form sits in a MonthlyGSTTaxableAmount namespace outside GL, but the gate
        /// still uses a GL_ right and the account-side flag.
        /// </summary>
        public void MonthlyTaxableAmountAnalysis()
        {
			if (!this.CanAccess(CYDETOR.TelroNex.Authentication.AccessRightStringId.GL_REPORT_MTHTAXABLEAMTANALYSIS_OPEN.ToString())) return;
            if (!myIsAccountNetworkUserType) return;
            LaunchAppForm(typeof(CYDETOR.TelroNex.MonthlyGSTTaxableAmount.FormGSTTaxableAmountAnalysis).AssemblyQualifiedName);
        }

		public void WithholdingTaxTransactionListing()
		{
			if (!CanAccess("GL_REPORT_WITHHOLDING_TAXLISTING_OPEN")) return;
			if (!myIsAccountNetworkUserType) return;
            LaunchAppForm(typeof(CYDETOR.TelroNex.GL.WithholdingTaxTransactionListing.FormWithholdingTaxTransactionListing).AssemblyQualifiedName);
		}

		/// <summary>
		/// The right id is passed to CanAccess exactly as written, mixed case included. Although
		/// this launches a command form rather than a report, the gate is the same account-side
		/// pair.
		/// </summary>
		public void Gift()
		{
			if (!CanAccess("GL_GST_GiftRule_OPEN")) return;
			if (!myIsAccountNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.GiftRule.FormGiftRuleCmd).AssemblyQualifiedName);
		}

		/// <summary>
		/// The sales and purchase multidimensional analyses test the stock flag, while the ledger
		/// analysis two actions below tests the account flag. The three analyses can therefore be
		/// available to different sets of users.
		/// </summary>
		public void MultiDimensionalSalesAnalysis()
		{
			if (!CanAccess("INV_SALES_MDSA_OPEN")) return;
			if (!myIsStockNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.Invoicing.Sales.MultiDimensionalSalesAnalysis.FormMultiDimensionalSalesAnalysis).AssemblyQualifiedName);
		}

		public void MultiDimensionalPurchaseAnalysis()
		{
			if (!CanAccess("INV_PURCHASE_MDPA_OPEN")) return;
			if (!myIsStockNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.Invoicing.Purchase.MultiDimensionalPurchaseAnalysis.FormMultiDimensionalPurchaseAnalysis).AssemblyQualifiedName);
		}

		public void MultiDimensionalLedgerAnalysis()
		{
			if (!CanAccess("GL_MDLA_OPEN")) return;
			if (!myIsAccountNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.GL.MultiDimensionalLedgerAnalysis.FormMultiDimensionalLedgerAnalysis).AssemblyQualifiedName);
		}

		/// <summary>
		/// Every sales and purchase invoicing report in this file uses an INV_ right together with
		/// the stock-side flag.
		/// </summary>
		public void MonthlySalesAnalysis()
		{
			if (!CanAccess("INV_SALES_REPORT_MONTHLY_SALES_OPEN")) return;
			if (!myIsStockNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.Invoicing.Sales.MonthlySalesAnalysis.FormMonthlySalesAnalysis).AssemblyQualifiedName);
		}

		public void SalesAnalysisByDocument()
		{
			if (!CanAccess("INV_SALES_REPORT_SALESANALYSIS_OPEN")) return;
			if (!myIsStockNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.Invoicing.Sales.SalesAnalysisByDocument.FormSalesAnalysisByDocument).AssemblyQualifiedName);		
		}

		public void ProfitLossOfDocument()
		{
			if (!CanAccess("INV_SALES_REPORT_PROFIT_LOSS_OPEN")) return;
			if (!myIsStockNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.Invoicing.Sales.ProfitLossOfDocument.FormProfitLossOfDocument).AssemblyQualifiedName);
		}

		public void PriceHistory()
		{
			if (!CanAccess("INV_REPORT_PRICEHIST_OPEN")) return;
			if (!myIsStockNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.Invoicing.PriceHistory.FormPriceHistory).AssemblyQualifiedName);
		}

		/// <summary>
		/// The stock reports from here through BOMListing all require an STK_ right and the
		/// stock-side flag.
		/// </summary>
		public void StockCard()
		{
			if (!CanAccess("STK_REPORT_STKCARD_OPEN")) return;
			if (!myIsStockNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.Stock.StockCard.FormStockCard).AssemblyQualifiedName);
		}

		public void StockBalance()
		{
			if (!CanAccess("STK_REPORT_STKBAL_OPEN")) return;
			if (!myIsStockNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.Stock.StockBalance.FormStockBalance).AssemblyQualifiedName);
		}

		public void StockBalanceByLocation()
		{
			if (!CanAccess("STK_REPORT_STKBAL_BY_LOC_OPEN")) return;
			if (!myIsStockNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.Stock.StockBalanceByLocation.FormStockBalanceByLocation).AssemblyQualifiedName);
		}
		public void StockMovement()
		{
			if (!CanAccess("STK_REPORT_STKMOVEMENT_OPEN")) return;
			if (!myIsStockNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.Stock.StockMovement.FormStockMovement).AssemblyQualifiedName);
		}

		public void StockItemProfitMargin()
		{
			if (!CanAccess("STK_REPORT_STKITEMPROFITMARGIN_OPEN")) return;
			if (!myIsStockNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.Stock.ItemProfitMargin.FormItemProfitMargin).AssemblyQualifiedName);
		}

		public void StockStatus()
		{
			if (!CanAccess("STK_REPORT_STATUS_OPEN")) return;
			if (!myIsStockNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.Stock.StockStatus.FormStockStatus).AssemblyQualifiedName);
		}

		public void ReorderAdvice()
		{
			if (!CanAccess("STK_REPORT_STKREORDERADVICE_OPEN")) return;
			if (!myIsStockNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.Stock.ReorderAdvice.FormReorderAdvice).AssemblyQualifiedName);
		}

		public void InventoryPhysicalWorksheet()
		{
			if (!CanAccess("STK_REPORT_STKPHYSICALWORKSHEET_OPEN")) return;
			if (!myIsStockNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.Stock.InventoryPhysicalWorksheet.FormInventoryPhysicalWorksheet).AssemblyQualifiedName);
		}

		/// <summary>
		/// This is a separate right from the plain physical worksheet, so each worksheet form is
		/// granted on its own.
		/// </summary>
		public void InventoryPhysicalWorksheetByConsignment()
		{
			if (!CanAccess("STK_REPORT_IPW_CONSIGNMENT_OPEN")) return;
			if (!myIsStockNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.Stock.InventoryPhysicalWorksheetByConsignment.FormInventoryPhysicalWorksheetByConsignment).AssemblyQualifiedName);
		}

		public void StockAging()
		{
			if (!CanAccess("STK_REPORT_STKAGING_OPEN")) return;
			if (!myIsStockNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.Stock.StockAging.FormStockAging).AssemblyQualifiedName);
		}

		/// <summary>
		/// The gate uses an STK_ right and the stock flag, but the launched form comes from the
		/// Manufacturing namespace.
		/// </summary>
		public void BOMListing()
		{
			if (!CanAccess("STK_REPORT_BOMLISTING_OPEN")) return;
			if (!myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(CYDETOR.TelroNex.Manufacturing.BOMListing.FormBOMListing).AssemblyQualifiedName);		
		}

		/// <summary>
		/// The payable reports mirror the debtor reports above, using AP_ ids and the account-side
		/// flag.
		/// </summary>
		public void CreditorAging()
		{
			if (!CanAccess("AP_REPORT_AGING_OPEN")) return;
			if (!myIsAccountNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.ARAP.CreditorAging.FormCreditorAging).AssemblyQualifiedName);
		}

		public void CreditorAgingByAgent()
		{
			if (!CanAccess("AP_REPORT_AGING_BY_AGENT_OPEN")) return;
			if (!myIsAccountNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.ARAP.CreditorAgingByAgent.FormCreditorAgingByAgent).AssemblyQualifiedName);
		}

		public void CreditorBalance()
		{
			if (!CanAccess("AP_REPORT_BALANCE_OPEN")) return;
			if (!myIsAccountNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.ARAP.CreditorBalance.FormCreditorBalance).AssemblyQualifiedName);
		}

		public void CreditorStatement()
		{
			if (!CanAccess("AP_REPORT_STATEMENT_OPEN")) return;
			if (!myIsAccountNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.ARAP.CreditorStatement.FormCreditorStatement).AssemblyQualifiedName);
		}

		public void OutstandingAPInvoice()
		{
			if (!CanAccess("AP_REPORT_OUTINV_OPEN")) return;
			if (!myIsAccountNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.ARAP.OutstandingAPInvoice.FormOutstandingAPInvoice).AssemblyQualifiedName);
		}

		public void APMonthlyPurchaseAndPaymentAnalysis()
		{
			if (!CanAccess("AP_REPORT_PURCHASE_PAYMENT_OPEN")) return;
			if (!myIsAccountNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.ARAP.MonthlyPurchasePaymentAnalysis.FormPurchasePaymentAnalysis).AssemblyQualifiedName);
		}

		public void APAnalysisByDocument()
		{
			if (!CanAccess("AP_REPORT_ANALYSIS_DOC_OPEN")) return;
			if (!myIsAccountNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.ARAP.APAnalysisByDocument.FormAPAnalysisByDocument).AssemblyQualifiedName);
		}

		/// <summary>
		/// The purchase invoicing reports return to the stock-side flag even though they sit among
		/// the AP reports.
		/// </summary>
		public void MonthlyPurchaseAnalysis()
		{
			if (!CanAccess("INV_PURCHASE_REPORT_MTHANALYSIS_OPEN")) return;
			if (!myIsStockNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.Invoicing.Purchase.MonthlyPurchaseAnalysis.FormMonthlyPurchaseAnalysis).AssemblyQualifiedName);
		}

		public void PurchaseAnalysisByDocument()
		{
			if (!CanAccess("INV_PURCHASE_REPORT_BYDOC_OPEN")) return;
			if (!myIsStockNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.Invoicing.Purchase.PurchaseAnalysisByDocument.FormPurchaseAnalysisByDocument).AssemblyQualifiedName);
		}

		/// <summary>
		/// The inquiry actions use INQ_ ids. The item and serial-number inquiries need the stock
		/// flag, and AccountInquiry needs the account flag.
		/// </summary>
		public void StockItemInquiry()
		{
			if (!CanAccess("INQ_ITEM_OPEN")) return;
			if (!myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(CYDETOR.TelroNex.Stock.ItemInquiry.FormItemInquiry).AssemblyQualifiedName);
		}

		/// <summary>
		/// The serial-number inquiries launch forms from the SerialNumber2 namespace, each behind
		/// its own INQ_ right and the stock flag.
		/// </summary>
		public void SerialNoQtyNotMatchInquiry()
        {
			if (!CanAccess("INQ_SN_QTY_NOT_MATCH_OPEN")) return;
            if (!myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(CYDETOR.TelroNex.SerialNumber2.CheckSerialNumberQuantity.FormSerialNoQtyNotMatch).AssemblyQualifiedName);
        }

		public void AccountInquiry()
		{
			if (!CanAccess("INQ_ACCOUNT_OPEN")) return;
			if (!myIsAccountNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.GL.AccountInquiry.FormAccountInquiry).AssemblyQualifiedName);
		}

		public void AvailableSerialNumberInquiry()
        {
			if (!CanAccess("INQ_AVAILABLE_SN_OPEN")) return;
            if (!myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(CYDETOR.TelroNex.SerialNumber2.FormAvailableSerialNumber).AssemblyQualifiedName);
        }

		public void NegativeSerialNumberInquiry()
        {
			if (!CanAccess("INQ_NEGATIVE_SN_OPEN")) return;
            if (!myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(CYDETOR.TelroNex.SerialNumber2.FormInquiryNegativeSN).AssemblyQualifiedName);
        }

		public void SerialNumberTransactionInquiry()
		{
			if (!CanAccess("INQ_SN_TRANS_OPEN")) return;
			if (!myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(CYDETOR.TelroNex.SerialNumber2.FormSerialNumberTransaction).AssemblyQualifiedName);
		}

		#region Price List

		/// <summary>
		/// Both price-list actions require the stock flag, whether the list is for customers or
		/// suppliers, and each has its own INV_ right.
		/// </summary>
		public void CustomerPriceList()
		{
			if (!CanAccess("INV_SALES_REPORT_PRICELIST_OPEN")) return;
			if (!myIsStockNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.Invoicing.Sales.CustomerPriceList.FormCustomerPriceList).AssemblyQualifiedName);
		}

		public void SupplierPriceList()
		{
			if (!CanAccess("INV_PURCHASE_REPORT_PRICELIST_OPEN")) return;
			if (!myIsStockNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.Invoicing.Purchase.SupplierPriceList.FormSupplierPriceList).AssemblyQualifiedName);
		}

		#endregion

		/// <summary>
		/// Agent contribution and the two ranking reports follow the invoicing pattern: an INV_
		/// right, then the stock flag.
		/// </summary>
		public void SalesAgentContribution()
		{
			if (!CanAccess("INV_SALES_AGENT_CONTRIBUTION_OPEN")) return;
			if (!myIsStockNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.Invoicing.Sales.SalesAgentContribution.FormSalesAgentContribution).AssemblyQualifiedName);
		}

		public void TopBottomSalesRanking()
		{
			if (!CanAccess("INV_SALES_RANKING_OPEN")) return;
			if (!myIsStockNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.Invoicing.Sales.TopBottomSalesRanking.FormTopBottomSalesRanking).AssemblyQualifiedName);
		}

		public void TopBottomPurchaseRanking()
		{
			if (!CanAccess("INV_PURCHASE_RANKING_OPEN")) return;
			if (!myIsStockNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.Invoicing.Purchase.TopBottomPurchaseRanking.FormTopBottomPurchaseRanking).AssemblyQualifiedName);
		}

		/// <summary>
		/// This method launches without any access-right or user-type check. The listings from here
		/// through PrintStockUOMConversionDetailListing share this shape, each module offering a
		/// plain listing and a detail listing.
		/// </summary>
		public void PrintStockAdjustmentListing()
		{
			LaunchAppForm(typeof(CYDETOR.TelroNex.Stock.StockAdjustment.FormStockAdjustmentPrintListing).AssemblyQualifiedName);
		}

		public void PrintStockAdjustmentDetailListing()
		{
			LaunchAppForm(typeof(CYDETOR.TelroNex.Stock.StockAdjustment.FormStockAdjustmentPrintDetailListing).AssemblyQualifiedName);
		}

		/// <summary>
		/// The assembly and assembly-order listings launch forms from the Manufacturing namespace,
		/// again with no gate in the method.
		/// </summary>
		public void PrintStockAssemblyListing()
		{
			LaunchAppForm(typeof(CYDETOR.TelroNex.Manufacturing.StockAssembly.FormStockAssemblyPrintListing).AssemblyQualifiedName);
		}

		public void PrintStockAssemblyDetailListing()
		{
			LaunchAppForm(typeof(CYDETOR.TelroNex.Manufacturing.StockAssembly.FormStockAssemblyPrintDetailListing).AssemblyQualifiedName);
		}

		public void PrintStockAssemblyOrderListing()
		{
			LaunchAppForm(typeof(CYDETOR.TelroNex.Manufacturing.StockAssemblyOrder.FormStockAssemblyOrderPrintListing).AssemblyQualifiedName);
		}

		public void PrintStockAssemblyOrderDetailListing()
		{
			LaunchAppForm(typeof(CYDETOR.TelroNex.Manufacturing.StockAssemblyOrder.FormStockAssemblyOrderPrintDetailListing).AssemblyQualifiedName);
		}

		/// <summary>
		/// This is the third listing form of the assembly-order module, alongside the plain and
		/// detail listings.
		/// </summary>
		public void PrintOutstandingStockAssemblyOrderListing()
		{
			LaunchAppForm(typeof(CYDETOR.TelroNex.Manufacturing.StockAssemblyOrder.FormStockAssemblyOrderPrintOutstandingListing).AssemblyQualifiedName);
		}

		public void PrintStockIssueListing()
		{
			LaunchAppForm(typeof(CYDETOR.TelroNex.Stock.StockIssue.FormStockIssuePrintListing).AssemblyQualifiedName);
		}

		public void PrintStockIssueDetailListing()
		{
			LaunchAppForm(typeof(CYDETOR.TelroNex.Stock.StockIssue.FormStockIssuePrintDetailListing).AssemblyQualifiedName);
		}

		public void PrintStockReceiveListing()
		{
			LaunchAppForm(typeof(CYDETOR.TelroNex.Stock.StockReceive.FormStockReceivePrintListing).AssemblyQualifiedName);
		}

		public void PrintStockReceiveDetailListing()
		{
			LaunchAppForm(typeof(CYDETOR.TelroNex.Stock.StockReceive.FormStockReceivePrintDetailListing).AssemblyQualifiedName);
		}

		public void PrintStockTransferListing()
		{
			LaunchAppForm(typeof(CYDETOR.TelroNex.Stock.StockTransfer.FormStockTransferPrintListing).AssemblyQualifiedName);
		}

		public void PrintStockTransferDetailListing()
		{
			LaunchAppForm(typeof(CYDETOR.TelroNex.Stock.StockTransfer.FormStockTransferPrintDetailListing).AssemblyQualifiedName);
		}

		public void PrintStockWriteOffListing()
		{
			LaunchAppForm(typeof(CYDETOR.TelroNex.Stock.StockWriteOff.FormStockWriteOffPrintListing).AssemblyQualifiedName);
		}

		public void PrintStockWriteOffDetailListing()
		{
			LaunchAppForm(typeof(CYDETOR.TelroNex.Stock.StockWriteOff.FormStockWriteOffPrintDetailListing).AssemblyQualifiedName);
		}

		public void PrintStockUpdateCostListing()
		{
			LaunchAppForm(typeof(CYDETOR.TelroNex.Stock.StockUpdateCost.FormStockUpdateCostPrintListing).AssemblyQualifiedName);
		}

		public void PrintStockUpdateCostDetailListing()
		{
			LaunchAppForm(typeof(CYDETOR.TelroNex.Stock.StockUpdateCost.FormStockUpdateCostPrintDetailListing).AssemblyQualifiedName);
		}

		public void PrintStockUOMConversionListing()
		{
			LaunchAppForm(typeof(CYDETOR.TelroNex.Stock.StockUOMConversion.FormStockUOMConversionPrintListing).AssemblyQualifiedName);
		}

		public void PrintStockUOMConversionDetailListing()
		{
			LaunchAppForm(typeof(CYDETOR.TelroNex.Stock.StockUOMConversion.FormStockUOMConversionPrintDetailListing).AssemblyQualifiedName);
		}

		/// <summary>
		/// The entry screens use the same two-step gate as the reports. The launched types are each
		/// module's Cmd forms rather than report forms.
		/// </summary>
		public void CashBookEntry()
		{
            if (!CanAccess("GL_CB_OPEN")) return;
            if (!myIsAccountNetworkUserType) return;
            LaunchAppForm(typeof(CYDETOR.TelroNex.GL.CashBook.FormCashBookCmd).AssemblyQualifiedName);
		}

		public void JournalEntry()
		{
            if (!CanAccess("GL_JE_OPEN")) return;
            if (!myIsAccountNetworkUserType) return;
            LaunchAppForm(typeof(CYDETOR.TelroNex.GL.JournalEntry.FormJournalEntryCmd).AssemblyQualifiedName);
		}

		/// <summary>
		/// The ids FCRV_OPEN and URGL_OPEN below carry no module prefix, but the account flag still
		/// applies.
		/// </summary>
		public void ForeignCurrencyRevaluation()
		{
			if (!CanAccess("FCRV_OPEN")) return;
			if (!myIsAccountNetworkUserType) return;
		    LaunchAppForm(typeof(CYDETOR.TelroNex.ForeignCurrencyRevaluation.FormForeignCurrencyRevaluationCmd).AssemblyQualifiedName);
		}

		public void UnrealizedGainLoss()
		{
            if (!CanAccess("URGL_OPEN")) return;
			if (!myIsAccountNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.UnrealizedGainLoss.FormUnrealizedGainLossCmd).AssemblyQualifiedName);
		}

		/// <summary>
		/// Bank reconciliation is gated like the other ledger entry screens, by a GL_ right and the
		/// account flag.
		/// </summary>
		public void BankReconciliation()
		{
			if (!CanAccess("GL_BANK_RECON_OPEN")) return;
			if (!myIsAccountNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.GL.BankRecon.FormBankReconCmd).AssemblyQualifiedName);
		}

		/// <summary>
		/// Chooses the item maintenance implementation from the UseNewItemMaintenance compatibility
		/// setting, read through DBRegistry.Create(myDBSetting). True selects
		/// Stock.Item.FormItemCmd and false selects Stock.OldItem.FormItemCmd. There is no
		/// CanAccess or user-type check here, and nothing is returned.
		/// </summary>
		public void NewItem()
        {
			if (DBRegistry.Create(myDBSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.Compatibility.UseNewItemMaintenance()))
            {
                // Both implementations expose a static NewItem that takes only the database
                // setting, so the two branches differ only in the class they call.
                CYDETOR.TelroNex.Stock.Item.FormItemCmd.NewItem(myDBSetting);
            }
            else
            {
                CYDETOR.TelroNex.Stock.OldItem.FormItemCmd.NewItem(myDBSetting);
            }
		}

        /// <summary>
        /// Delegates with string.Empty as the initial code, so this returns whatever
        /// NewItemWithInitialValueDialog returns when no code is supplied.
        /// </summary>
        public string NewItemDialog()
        {
            return this.NewItemWithInitialValueDialog(string.Empty);
        }

        /// <summary>
        /// Repeats the registry switch from NewItem, so both entry points pick the same
        /// implementation for a given setting value. itemCode is forwarded unchanged and the string
        /// result is returned as is. For example, with the setting true and itemCode "A100", the
        /// call becomes Stock.Item.FormItemCmd.NewSingleItem(myDBSetting, "A100").
        /// </summary>
        public string NewItemWithInitialValueDialog(string itemCode)
        {
            if (DBRegistry.Create(myDBSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.Compatibility.UseNewItemMaintenance()))
            {
                return CYDETOR.TelroNex.Stock.Item.FormItemCmd.NewSingleItem(myDBSetting, itemCode);
            }
            else
            {
                return CYDETOR.TelroNex.Stock.OldItem.FormItemCmd.NewSingleItem(myDBSetting, itemCode);
            }            
        }

        /// <summary>
        /// Returns the string from FormDebtorCmd.NewDebtor directly, with no access or user-type
        /// check and no registry switch. NewCreditorDialog below has the same shape for creditors.
        /// </summary>
        public string NewDebtorDialog()
        {
			return CYDETOR.TelroNex.ARAP.Debtor.FormDebtorCmd.NewDebtor(myDBSetting);
        }

        public string NewCreditorDialog()
        {
			return CYDETOR.TelroNex.ARAP.Creditor.FormCreditorCmd.NewCreditor(myDBSetting);
        }

        /// <summary>
        /// The master-file print actions for item, item group, item type and location need an STK_
        /// right and the stock flag.
        /// </summary>
        public void PrintItem()
        {
            if (!CanAccess("STK_ITEM_REPORT_OPEN")) return;
            if (!myIsStockNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.Stock.Item.FormPrintItem).AssemblyQualifiedName);
        }

        public void PrintItemGroup()
        {
			if (!CanAccess("STK_GROUP_REPORT_OPEN")) return;
			if (!myIsStockNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.Stock.ItemGroup.FormStockGroupPrintListing).AssemblyQualifiedName);
		}

		public void PrintItemType()
		{
			if (!CanAccess("STK_ITEMTYPE_REPORT_OPEN")) return;
			if (!myIsStockNetworkUserType) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.Stock.ItemType.FormStockItemTypePrintListing).AssemblyQualifiedName);
		}

		public void PrintLocation()
		{
			if (!CanAccess("STK_LOCATION_REPORT_OPEN")) return;
			if (!myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(CYDETOR.TelroNex.Stock.Location.FormStockLocationPrintListing).AssemblyQualifiedName);
		}

		/// <summary>
		/// The agent, area, debtor-type and creditor-type print actions check only the access
		/// right. Whether they launch therefore does not depend on either network-user flag.
		/// </summary>
		public void PrintSalesAgent()
		{
			if (!CanAccess("GM_SALES_AGENT_REPORT_OPEN")) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.GeneralMaint.SalesAgent.FormSalesAgentPrintSearch).AssemblyQualifiedName);
		}

		public void PrintPurchaseAgent()
		{
			if (!CanAccess("GM_PURCHASE_AGENT_REPORT_OPEN")) return;
			LaunchAppForm(typeof (CYDETOR.TelroNex.GeneralMaint.PurchaseAgent.FormPurchaseAgentPrintSearch).AssemblyQualifiedName);
		}

		public void PrintArea()
		{
			if (!CanAccess("GM_AREA_REPORT_OPEN")) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.GeneralMaint.Area.FormAreaPrintSearch).AssemblyQualifiedName);
		}

		public void PrintDebtorType()
		{
			if (!CanAccess("GM_DEBTORTYPE_REPORT_OPEN")) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.GeneralMaint.DebtorType.FormDebtorTypePrintSearch).AssemblyQualifiedName);
		}

		public void PrintCreditorType()
		{
			if (!CanAccess("GM_CREDITORTYPE_REPORT_OPEN")) return;
			LaunchAppForm(typeof(CYDETOR.TelroNex.GeneralMaint.CreditorType.FormCreditorTypePrintSearch).AssemblyQualifiedName);
		}

		/// <summary>
		/// Unlike the other GM_ print actions, the member listing also requires the stock flag
		/// after the access check.
		/// </summary>
		public void PrintMember()
		{
            if (!CanAccess("GM_MEMBER_REPORT_OPEN")) return;
            if (!myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(CYDETOR.TelroNex.GeneralMaint.MemberMaintenance.MemberListing.FormMemberListingReport).AssemblyQualifiedName);
		}

		/// <summary>
		/// From here to the end, the cash book, journal and AR document listings launch with no
		/// check in the method.
		/// </summary>
		public void PrintCashTransactionListing()
		{
			LaunchAppForm(typeof(CYDETOR.TelroNex.GL.CashBook.FormCashBookPrintListing).AssemblyQualifiedName);
		}

		public void PrintJournalVoucherListing()
		{
			LaunchAppForm(typeof(CYDETOR.TelroNex.GL.JournalEntry.FormJournalEntryPrintListing).AssemblyQualifiedName);
		}

		public void PrintDebtorListing()
		{
			LaunchAppForm(typeof(CYDETOR.TelroNex.ARAP.Debtor.FormDebtorPrintListing).AssemblyQualifiedName);
		}

		public void PrintARInvoiceListing()
		{
			LaunchAppForm(typeof(CYDETOR.TelroNex.ARAP.ARInvoice.FormARInvoicePrintListing).AssemblyQualifiedName);
		}

		/// <summary>
		/// Declared private, unlike the public listings beside it, so only code inside
		/// MainFormHelper can call it.
		/// </summary>
		private void PrintARPaymentListing()
		{
			LaunchAppForm(typeof(CYDETOR.TelroNex.ARAP.ARPayment.FormARPaymentPrintListing).AssemblyQualifiedName);		
		}

		public void PrintARRefundListing()
		{
			LaunchAppForm(typeof(CYDETOR.TelroNex.ARAP.ARRefund.FormARRefundPrintListing).AssemblyQualifiedName);
		}

		/// <summary>
		/// Also private, like PrintARPaymentListing, so it is reachable only from within this
		/// class.
		/// </summary>
		private void PrintARCNListing()
		{
			LaunchAppForm(typeof(CYDETOR.TelroNex.ARAP.ARCN.FormARCNPrintListing).AssemblyQualifiedName);
		}

		public void PrintARDNListing()
		{
			LaunchAppForm(typeof(CYDETOR.TelroNex.ARAP.ARDN.FormARDNPrintListing).AssemblyQualifiedName);
		}

        #endregion
	}
}
