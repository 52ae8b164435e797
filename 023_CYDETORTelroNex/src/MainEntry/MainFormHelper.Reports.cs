/*
 * Routes menu commands to the report, inquiry, print-listing and entry forms of the ledger,
 * receivable/payable, invoicing and stock modules. Most methods follow one pattern. They ask
 * CanAccess about an access-right string, then test one of two user-type flags held elsewhere in
 * this partial class. If either test fails they return silently; otherwise they hand the target
 * form's assembly-qualified type name to LaunchAppForm. Ledger and receivable/payable commands
 * test myIsAccountNetworkUserType, and invoicing, stock and serial-number commands test
 * myIsStockNetworkUserType. The stock print-listing methods and the new-item, new-debtor and
 * new-creditor methods call straight through, and the item methods pick one of two item command
 * classes from a registry flag read through myDBSetting.
 */
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.Application;
using CYDETOR.Data;
using System.Windows.Forms;
using CYDETOR.TelroNex.Stock;
using System.Data;

namespace CYDETOR.TelroNex.MainEntry
{
    public partial class MainFormHelper : ISimpleThreadFormLauncher
    {
        /// <summary>
        /// Takes its right from a member reference on Authentication.AccessRightStringId rather
        /// than a literal, so a misspelt identifier fails to build. A mistyped literal in the later
        /// methods still compiles and is only judged when CanAccess runs.
        /// </summary>
        public void AuditTrailListing()
        {
            // The || short-circuits, so CanAccess runs on every call and the network-user flag is
            // read only when access is granted. Either failure returns with nothing launched and
            // no value or exception, so callers get no signal from this method that the form
            // stayed closed.
            if ((!CanAccess(Authentication.AccessRightStringId.GL_AUDIT_TRAIL_LISTING_OPEN.ToString())) || (myIsAccountNetworkUserType == false)) return;
            // typeof(...).AssemblyQualifiedName yields the type's full name plus its assembly
            // identity as a string. Deriving the string from typeof ties it to the real form
            // class, so moving or renaming that class breaks the build instead of the launch.
            LaunchAppForm(typeof(CYDETOR.TelroNex.GL.AuditTrailListing.FormAuditTrailListing).AssemblyQualifiedName);
        }

        /// <summary>
        /// Receivable bad-debt management uses an ARAP-prefixed right from the identifier set but
        /// is still gated on the account user type, like every ledger and receivable/payable entry
        /// in this class.
        /// </summary>
        public void ManageARBadDebt()
        {
            if ((!CanAccess(Authentication.AccessRightStringId.ARAP_BADDEBT_AR_OPEN.ToString())) || (myIsAccountNetworkUserType == false)) return;
            LaunchAppForm(typeof(CYDETOR.TelroNex.ARAP.ARBadDebt.FormManageARBadDebt).AssemblyQualifiedName);
        }

        /// <summary>
        /// Payable counterpart of ManageARBadDebt: same gate shape with its own right and its own
        /// form class, so the two can be granted separately.
        /// </summary>
        public void ManageAPBadDebt()
        {
            if ((!CanAccess(Authentication.AccessRightStringId.ARAP_BADDEBT_AP_OPEN.ToString())) || (myIsAccountNetworkUserType == false)) return;
            LaunchAppForm(typeof(CYDETOR.TelroNex.ARAP.APBadDebt.FormManageAPBadDebt).AssemblyQualifiedName);
        }

        /// <summary>
        /// First of the ledger financial statements named by literal rights of the form
        /// GL_REPORT_xx_OPEN. The right string and the form type are the only things that differ
        /// between these methods.
        /// </summary>
        public void TrialBalance()
        {
            if ((!CanAccess("GL_REPORT_TB_OPEN")) || (myIsAccountNetworkUserType == false)) return;
            LaunchAppForm(typeof(CYDETOR.TelroNex.GL.FinancialReport.FormTrialBalanceCmd).AssemblyQualifiedName);
        }

        public void ProfitLossStatement()
        {
            if ((!CanAccess("GL_REPORT_PL_OPEN")) || (myIsAccountNetworkUserType == false)) return;
            LaunchAppForm(typeof(CYDETOR.TelroNex.GL.FinancialReport.FormProfitLossCmd).AssemblyQualifiedName);
        }

        /// <summary>
        /// Opens FormBalanceSheetCmd; like the trial balance and profit and loss, the form sits in
        /// the GL.FinancialReport namespace.
        /// </summary>
        public void BalanceSheetStatement()
        {
            if ((!CanAccess("GL_REPORT_BS_OPEN")) || (myIsAccountNetworkUserType == false)) return;
            LaunchAppForm(typeof(CYDETOR.TelroNex.GL.FinancialReport.FormBalanceSheetCmd).AssemblyQualifiedName);
        }

        /// <summary>
        /// The form launched is FormGroupStatementCmd under the GL_REPORT_DETAILS_OPEN right; the
        /// method name and the right are what tie it to account details, not the form's own name.
        /// </summary>
        public void AccountDetails()
        {
            if ((!CanAccess("GL_REPORT_DETAILS_OPEN")) || (myIsAccountNetworkUserType == false)) return;
            LaunchAppForm(typeof(CYDETOR.TelroNex.GL.FinancialReport.FormGroupStatementCmd).AssemblyQualifiedName);
        }

        public void CashFlowStatement()
        {
            if ((!CanAccess("GL_REPORT_CF_OPEN")) || (myIsAccountNetworkUserType == false)) return;
            LaunchAppForm(typeof(CYDETOR.TelroNex.GL.FinancialReport.FormCashFlowCmd).AssemblyQualifiedName);
        }

        /// <summary>
        /// Receivable reports start here; each uses an AR_REPORT_ right and the account user-type
        /// flag, and each launches a form from its own ARAP sub-namespace.
        /// </summary>
        public void DebtorAging()
        {
            if ((!CanAccess("AR_REPORT_AGING_OPEN")) || (myIsAccountNetworkUserType == false)) return;
            LaunchAppForm(typeof(CYDETOR.TelroNex.ARAP.DebtorAging.FormDebtorAging).AssemblyQualifiedName);
        }

        /// <summary>
        /// Separate right from DebtorAging, so granting the plain aging report does not open the
        /// by-agent variant.
        /// </summary>
        public void DebtorAgingByAgent()
        {
            if ((!CanAccess("AR_REPORT_AGING_BY_AGENT_OPEN")) || (myIsAccountNetworkUserType == false)) return;
            LaunchAppForm(typeof(CYDETOR.TelroNex.ARAP.DebtorAgingByAgent.FormDebtorAgingByAgent).AssemblyQualifiedName);
        }

        public void DebtorBalance()
        {
            if ((!CanAccess("AR_REPORT_BALANCE_OPEN")) || (myIsAccountNetworkUserType == false)) return;
            LaunchAppForm(typeof(CYDETOR.TelroNex.ARAP.DebtorBalance.FormDebtorBalance).AssemblyQualifiedName);
        }

        public void DebtorStatement()
        {
            if ((!CanAccess("AR_REPORT_STATEMENT_OPEN")) || (myIsAccountNetworkUserType == false)) return;
            LaunchAppForm(typeof(CYDETOR.TelroNex.ARAP.DebtorStatement.FormDebtorStatement).AssemblyQualifiedName);
        }

        /// <summary>
        /// The form type names are used exactly as declared in their namespaces; changing the
        /// spelling here without changing the class breaks the build.
        /// </summary>
        public void DebtorCollection()
        {
            if ((!CanAccess("AR_REPORT_COLLECTION_OPEN")) || (myIsAccountNetworkUserType == false)) return;
            LaunchAppForm(typeof(CYDETOR.TelroNex.ARAP.DebtorCollection.FormDebtorColletion).AssemblyQualifiedName);
        }

        public void DebtorCollectionByAgent()
        {
            if ((!CanAccess("AR_REPORT_COLLECTION_BY_AGENT_OPEN")) || (myIsAccountNetworkUserType == false)) return;
            LaunchAppForm(typeof(CYDETOR.TelroNex.ARAP.DebtorCollectionByAgent.FormDebtorColletionByAgent).AssemblyQualifiedName);
        }

        public void OutstandingARInvoice()
        {
            if ((!CanAccess("AR_REPORT_OUTINV_OPEN")) || (myIsAccountNetworkUserType == false)) return;
            LaunchAppForm(typeof(CYDETOR.TelroNex.ARAP.OutstandingARInvoice.FormOutstandingARInvoice).AssemblyQualifiedName);
        }

        public void OutstandingARDeposit()
        {
            if ((!CanAccess("AR_REPORT_OUTDEPOSIT_OPEN")) || (myIsAccountNetworkUserType == false)) return;
            LaunchAppForm(typeof(CYDETOR.TelroNex.ARAP.OutstandingARDeposit.FormOutstandingARDeposit).AssemblyQualifiedName);
        }

        /// <summary>
        /// Right AR_REPORT_SALES_COLLECTION_OPEN launches FormSalesCollectionAnalysis from the
        /// MonthlySalesCollectionAnalysis namespace.
        /// </summary>
        public void ARMonthlySalesAndCollectionAnalysis()
        {
            if ((!CanAccess("AR_REPORT_SALES_COLLECTION_OPEN")) || (myIsAccountNetworkUserType == false)) return;
            LaunchAppForm(typeof(CYDETOR.TelroNex.ARAP.MonthlySalesCollectionAnalysis.FormSalesCollectionAnalysis).AssemblyQualifiedName);
        }

        public void ARAnalysisByDocument()
        {
            if ((!CanAccess("AR_REPORT_ANALYSIS_DOC_OPEN")) || (myIsAccountNetworkUserType == false)) return;
            LaunchAppForm(typeof(CYDETOR.TelroNex.ARAP.ARAnalysisByDocument.FormARAnalysisByDocument).AssemblyQualifiedName);
        }

        /// <summary>
        /// Overdue letters come from the AROverdue namespace but follow the same AR_REPORT_ gate as
        /// the other receivable reports.
        /// </summary>
        public void OverdueLetter()
        {
            if ((!CanAccess("AR_REPORT_OVERDUE_OPEN")) || (myIsAccountNetworkUserType == false)) return;
            LaunchAppForm(typeof(CYDETOR.TelroNex.ARAP.AROverdue.FormOverdueLetter).AssemblyQualifiedName);
        }

        public void CommissionByCollection()
        {
            if ((!CanAccess("AR_REPORT_COMMISSION_OPEN")) || (myIsAccountNetworkUserType == false)) return;
            LaunchAppForm(typeof(CYDETOR.TelroNex.ARAP.CommissionByCollection.FormCommissionByCollection).AssemblyQualifiedName);
        }

        /// <summary>
        /// Back to ledger reports: receipt and payment, depreciation, asset disposal and tax
        /// listings all use GL_REPORT_ literals and the account flag.
        /// </summary>
        public void ReceiptAndPayment()
        {
            if ((!CanAccess("GL_REPORT_RECPAYMENT_OPEN")) || (myIsAccountNetworkUserType == false)) return;
            LaunchAppForm(typeof(CYDETOR.TelroNex.GL.ReceiptPayment.FormReceiptPayment).AssemblyQualifiedName);
        }

        public void DepreciationNetBookValue()
        {
            if ((!CanAccess("GL_REPORT_NETBOOK_OPEN")) || (myIsAccountNetworkUserType == false)) return;
            LaunchAppForm(typeof(CYDETOR.TelroNex.GL.DepreciationNetBook.FormDepreciationNetBook).AssemblyQualifiedName);
        }

        public void GainLossOnAssetDisposal()
        {
            if ((!CanAccess("GL_REPORT_FADISPOSAL_OPEN")) || (myIsAccountNetworkUserType == false)) return;
            LaunchAppForm(typeof(CYDETOR.TelroNex.GL.AssetDisposal.FormGainLossOnAssetDisposal).AssemblyQualifiedName);
        }

        public void TaxTransactionListing()
        {
            if ((!CanAccess("GL_REPORT_TAXLISTING_OPEN")) || (myIsAccountNetworkUserType == false)) return;
            LaunchAppForm(typeof(CYDETOR.TelroNex.GL.TaxTransListing.FormTaxTransactionListing).AssemblyQualifiedName);
        }

        /// <summary>
        /// The two tax-transaction tracking forms use member references for their rights, like the
        /// audit trail and bad-debt methods, rather than GL_REPORT_ literals.
        /// </summary>
        public void TaxTransactionAuditTrail()
        {
            if ((!CanAccess(Authentication.AccessRightStringId.GL_TAXTRANSACTION_AUDIT_TRAIL_OPEN.ToString())) || (myIsAccountNetworkUserType == false)) return;
            LaunchAppForm(typeof(CYDETOR.TelroNex.GL.TaxTransactionAuditTrail.FormTaxTransactionAuditTrail).AssemblyQualifiedName);
        }

        public void TaxTransactionChangedTracking()
        {
            if ((!CanAccess(Authentication.AccessRightStringId.GL_TAXTRANSACTION_CHANGED_TRACKING_OPEN.ToString())) || (myIsAccountNetworkUserType == false)) return;
            LaunchAppForm(typeof(CYDETOR.TelroNex.GL.TaxTransactionChangedTracking.FormTaxTransactionChangedTracking).AssemblyQualifiedName);
        }

        /// <summary>
        /// The form's namespace sits directly under the product namespace, not under GL, yet the
        /// gate is still the account user type and a GL_ right.
        /// </summary>
        public void MonthlyTaxableAmountAnalysis()
        {
            if ((!CanAccess(Authentication.AccessRightStringId.GL_GSTTAXABLEAMOUNT_ANALYSIS_OPEN.ToString())) || (myIsAccountNetworkUserType == false)) return;
            LaunchAppForm(typeof(CYDETOR.TelroNex.MonthlyGSTTaxableAmount.FormGSTTaxableAmountAnalysis).AssemblyQualifiedName);
        }

        /// <summary>
        /// Withholding tax listing uses its own right, distinct from GL_REPORT_TAXLISTING_OPEN, so
        /// the two tax listings are granted independently.
        /// </summary>
        public void WithholdingTaxTransactionListing()
        {
            if ((!CanAccess("GL_REPORT_WITHHOLDING_TAXLISTING_OPEN")) || (myIsAccountNetworkUserType == false)) return;
            LaunchAppForm(typeof(CYDETOR.TelroNex.GL.WithholdingTaxTransactionListing.FormWithholdingTaxTransactionListing).AssemblyQualifiedName);
        }

        /// <summary>
        /// The right literal is written in mixed case, unlike its neighbours, and is passed to
        /// CanAccess exactly as written.
        /// </summary>
        public void Gift()
        {
            if ((!CanAccess("GL_GST_GiftRule_OPEN")) || (myIsAccountNetworkUserType == false)) return;
            LaunchAppForm(typeof(CYDETOR.TelroNex.GiftRule.FormGiftRuleCmd).AssemblyQualifiedName);
        }

        /// <summary>
        /// From here the invoicing analyses switch to myIsStockNetworkUserType; a user who passes
        /// only the account flag cannot open these even with the right granted.
        /// </summary>
        public void MultiDimensionalSalesAnalysis()
        {
            if ((!CanAccess("INV_SALES_MDSA_OPEN")) || (myIsStockNetworkUserType == false)) return;
            LaunchAppForm(typeof(CYDETOR.TelroNex.Invoicing.Sales.MultiDimensionalSalesAnalysis.FormMultiDimensionalSalesAnalysis).AssemblyQualifiedName);
        }

        public void MultiDimensionalPurchaseAnalysis()
        {
            if ((!CanAccess("INV_PURCHASE_MDPA_OPEN")) || (myIsStockNetworkUserType == false)) return;
            LaunchAppForm(typeof(CYDETOR.TelroNex.Invoicing.Purchase.MultiDimensionalPurchaseAnalysis.FormMultiDimensionalPurchaseAnalysis).AssemblyQualifiedName);
        }

        /// <summary>
        /// Sits among the multi-dimensional analyses but is a ledger form, so it tests the account
        /// flag, not the stock flag used by the sales and purchase versions.
        /// </summary>
        public void MultiDimensionalLedgerAnalysis()
        {
            if ((!CanAccess("GL_MDLA_OPEN")) || (myIsAccountNetworkUserType == false)) return;
            LaunchAppForm(typeof(CYDETOR.TelroNex.GL.MultiDimensionalLedgerAnalysis.FormMultiDimensionalLedgerAnalysis).AssemblyQualifiedName);
        }

        public void MonthlySalesAnalysis()
        {
            if ((!CanAccess("INV_SALES_REPORT_MONTHLY_SALES_OPEN")) || (myIsStockNetworkUserType == false)) return;
            LaunchAppForm(typeof(CYDETOR.TelroNex.Invoicing.Sales.MonthlySalesAnalysis.FormMonthlySalesAnalysis).AssemblyQualifiedName);
        }

        public void SalesAnalysisByDocument()
        {
            if ((!CanAccess("INV_SALES_REPORT_SALESANALYSIS_OPEN")) || (myIsStockNetworkUserType == false)) return;
            LaunchAppForm(typeof(CYDETOR.TelroNex.Invoicing.Sales.SalesAnalysisByDocument.FormSalesAnalysisByDocument).AssemblyQualifiedName);
        }

        public void ProfitLossOfDocument()
        {
            if ((!CanAccess("INV_SALES_REPORT_PROFIT_LOSS_OPEN")) || (myIsStockNetworkUserType == false)) return;
            LaunchAppForm(typeof(CYDETOR.TelroNex.Invoicing.Sales.ProfitLossOfDocument.FormProfitLossOfDocument).AssemblyQualifiedName);
        }

        /// <summary>
        /// Price history lives under Invoicing and is gated by an INV_ right and the stock flag.
        /// </summary>
        public void PriceHistory()
        {
            if ((!CanAccess("INV_REPORT_PRICEHIST_OPEN")) || (myIsStockNetworkUserType == false)) return;
            LaunchAppForm(typeof(CYDETOR.TelroNex.Invoicing.PriceHistory.FormPriceHistory).AssemblyQualifiedName);
        }

        /// <summary>
        /// Stock reports follow: each uses an STK_REPORT_ right and the stock flag and launches a
        /// form from its own Stock sub-namespace.
        /// </summary>
        public void StockCard()
        {
            if ((!CanAccess("STK_REPORT_STKCARD_OPEN")) || (myIsStockNetworkUserType == false)) return;
            LaunchAppForm(typeof(CYDETOR.TelroNex.Stock.StockCard.FormStockCard).AssemblyQualifiedName);
        }

        public void StockBalance()
        {
            if ((!CanAccess("STK_REPORT_STKBAL_OPEN")) || (myIsStockNetworkUserType == false)) return;
            LaunchAppForm(typeof(CYDETOR.TelroNex.Stock.StockBalance.FormStockBalance).AssemblyQualifiedName);
        }

        /// <summary>
        /// Separate right from StockBalance, so the location breakdown can be withheld while the
        /// plain balance stays available.
        /// </summary>
        public void StockBalanceByLocation()
        {
            if ((!CanAccess("STK_REPORT_STKBAL_BY_LOC_OPEN")) || (myIsStockNetworkUserType == false)) return;
            LaunchAppForm(typeof(CYDETOR.TelroNex.Stock.StockBalanceByLocation.FormStockBalanceByLocation).AssemblyQualifiedName);
        }

        public void StockMovement()
        {
            if ((!CanAccess("STK_REPORT_STKMOVEMENT_OPEN")) || (myIsStockNetworkUserType == false)) return;
            LaunchAppForm(typeof(CYDETOR.TelroNex.Stock.StockMovement.FormStockMovement).AssemblyQualifiedName);
        }
        public void StockItemProfitMargin()
        {
            if ((!CanAccess("STK_REPORT_STKITEMPROFITMARGIN_OPEN")) || (myIsStockNetworkUserType == false)) return;
            LaunchAppForm(typeof(CYDETOR.TelroNex.Stock.ItemProfitMargin.FormItemProfitMargin).AssemblyQualifiedName);
        }

        public void StockStatus()
        {
            if ((!CanAccess("STK_REPORT_STATUS_OPEN")) || (myIsStockNetworkUserType == false)) return;
            LaunchAppForm(typeof(CYDETOR.TelroNex.Stock.StockStatus.FormStockStatus).AssemblyQualifiedName);
        }

        public void ReorderAdvice()
        {
            if ((!CanAccess("STK_REPORT_STKREORDERADVICE_OPEN")) || (myIsStockNetworkUserType == false)) return;
            LaunchAppForm(typeof(CYDETOR.TelroNex.Stock.ReorderAdvice.FormReorderAdvice).AssemblyQualifiedName);
        }

        public void InventoryPhysicalWorksheet()
        {
            if ((!CanAccess("STK_REPORT_STKPHYSICALWORKSHEET_OPEN")) || (myIsStockNetworkUserType == false)) return;
            LaunchAppForm(typeof(CYDETOR.TelroNex.Stock.InventoryPhysicalWorksheet.FormInventoryPhysicalWorksheet).AssemblyQualifiedName);
        }

        /// <summary>
        /// The consignment variant has its own right and form class and does not share the plain
        /// worksheet's right.
        /// </summary>
        public void InventoryPhysicalWorksheetByConsignment()
        {
            if ((!CanAccess("STK_REPORT_IPW_CONSIGNMENT_OPEN")) || (myIsStockNetworkUserType == false)) return;
            LaunchAppForm(typeof(CYDETOR.TelroNex.Stock.InventoryPhysicalWorksheetByConsignment.FormInventoryPhysicalWorksheetByConsignment).AssemblyQualifiedName);
        }

        public void StockAging()
        {
            if ((!CanAccess("STK_REPORT_STKAGING_OPEN")) || (myIsStockNetworkUserType == false)) return;
            LaunchAppForm(typeof(CYDETOR.TelroNex.Stock.StockAging.FormStockAging).AssemblyQualifiedName);
        }
        /// <summary>
        /// The right uses the STK_ prefix and the stock flag although the form is in the
        /// Manufacturing namespace.
        /// </summary>
        public void BOMListing()
        {
            if ((!CanAccess("STK_REPORT_BOMLISTING_OPEN")) || (myIsStockNetworkUserType == false)) return;
            LaunchAppForm(typeof(CYDETOR.TelroNex.Manufacturing.BOMListing.FormBOMListing).AssemblyQualifiedName);
        }

        /// <summary>
        /// Payable reports mirror the receivable ones: AP_REPORT_ rights, the account flag and
        /// forms under ARAP.
        /// </summary>
        public void CreditorAging()
        {
            if ((!CanAccess("AP_REPORT_AGING_OPEN")) || (myIsAccountNetworkUserType == false)) return;
            LaunchAppForm(typeof(CYDETOR.TelroNex.ARAP.CreditorAging.FormCreditorAging).AssemblyQualifiedName);
        }

        public void CreditorAgingByAgent()
        {
            if ((!CanAccess("AP_REPORT_AGING_BY_AGENT_OPEN")) || (myIsAccountNetworkUserType == false)) return;
            LaunchAppForm(typeof(CYDETOR.TelroNex.ARAP.CreditorAgingByAgent.FormCreditorAgingByAgent).AssemblyQualifiedName);
        }

        public void CreditorBalance()
        {
            if ((!CanAccess("AP_REPORT_BALANCE_OPEN")) || (myIsAccountNetworkUserType == false)) return;
            LaunchAppForm(typeof(CYDETOR.TelroNex.ARAP.CreditorBalance.FormCreditorBalance).AssemblyQualifiedName);
        }

        public void CreditorStatement()
        {
            if ((!CanAccess("AP_REPORT_STATEMENT_OPEN")) || (myIsAccountNetworkUserType == false)) return;
            LaunchAppForm(typeof(CYDETOR.TelroNex.ARAP.CreditorStatement.FormCreditorStatement).AssemblyQualifiedName);
        }

        public void OutstandingAPInvoice()
        {
            if ((!CanAccess("AP_REPORT_OUTINV_OPEN")) || (myIsAccountNetworkUserType == false)) return;
            LaunchAppForm(typeof(CYDETOR.TelroNex.ARAP.OutstandingAPInvoice.FormOutstandingAPInvoice).AssemblyQualifiedName);
        }

        /// <summary>
        /// Right AP_REPORT_PURCHASE_PAYMENT_OPEN launches FormPurchasePaymentAnalysis from the
        /// MonthlyPurchasePaymentAnalysis namespace.
        /// </summary>
        public void APMonthlyPurchaseAndPaymentAnalysis()
        {
            if ((!CanAccess("AP_REPORT_PURCHASE_PAYMENT_OPEN")) || (myIsAccountNetworkUserType == false)) return;
            LaunchAppForm(typeof(CYDETOR.TelroNex.ARAP.MonthlyPurchasePaymentAnalysis.FormPurchasePaymentAnalysis).AssemblyQualifiedName);
        }

        public void APAnalysisByDocument()
        {
            if ((!CanAccess("AP_REPORT_ANALYSIS_DOC_OPEN")) || (myIsAccountNetworkUserType == false)) return;
            LaunchAppForm(typeof(CYDETOR.TelroNex.ARAP.APAnalysisByDocument.FormAPAnalysisByDocument).AssemblyQualifiedName);
        }

        /// <summary>
        /// Purchase analyses under Invoicing return to the stock flag even though the payable
        /// reports just above test the account flag.
        /// </summary>
        public void MonthlyPurchaseAnalysis()
        {
            if ((!CanAccess("INV_PURCHASE_REPORT_MTHANALYSIS_OPEN")) || (myIsStockNetworkUserType == false)) return;
            LaunchAppForm(typeof(CYDETOR.TelroNex.Invoicing.Purchase.MonthlyPurchaseAnalysis.FormMonthlyPurchaseAnalysis).AssemblyQualifiedName);
        }

        public void PurchaseAnalysisByDocument()
        {
            if ((!CanAccess("INV_PURCHASE_REPORT_BYDOC_OPEN")) || (myIsStockNetworkUserType == false)) return;
            LaunchAppForm(typeof(CYDETOR.TelroNex.Invoicing.Purchase.PurchaseAnalysisByDocument.FormPurchaseAnalysisByDocument).AssemblyQualifiedName);
        }

        /// <summary>
        /// The inquiry launchers write the test as !CanAccess(...) || !flag; this is the same check
        /// as the == false form used elsewhere, with the same short-circuit order.
        /// </summary>
        public void StockItemInquiry()
        {
            if (!CanAccess("INQ_ITEM_OPEN") || !myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(CYDETOR.TelroNex.Stock.ItemInquiry.FormItemInquiry).AssemblyQualifiedName);
        }

        /// <summary>
        /// Serial-number inquiries take their forms from the SerialNumber2 namespace and are gated
        /// on the stock flag.
        /// </summary>
        public void SerialNoQtyNotMatchInquiry()
        {
            if (!CanAccess("INQ_SN_QTY_NOT_MATCH_OPEN") || !myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(CYDETOR.TelroNex.SerialNumber2.CheckSerialNumberQuantity.FormSerialNoQtyNotMatch).AssemblyQualifiedName);
        }

        /// <summary>
        /// The only inquiry gated on the account flag; every other INQ_ method in this class tests
        /// the stock flag.
        /// </summary>
        public void AccountInquiry()
        {
            if (!CanAccess("INQ_ACCOUNT_OPEN") || !myIsAccountNetworkUserType) return;
            LaunchAppForm(typeof(CYDETOR.TelroNex.GL.AccountInquiry.FormAccountInquiry).AssemblyQualifiedName);
        }

        public void AvailableSerialNumberInquiry()
        {
            if (!CanAccess("INQ_AVAILABLE_SN_OPEN") || !myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(CYDETOR.TelroNex.SerialNumber2.FormAvailableSerialNumber).AssemblyQualifiedName);
        }

        public void NegativeSerialNumberInquiry()
        {
            if (!CanAccess("INQ_NEGATIVE_SN_OPEN") || !myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(CYDETOR.TelroNex.SerialNumber2.FormInquiryNegativeSN).AssemblyQualifiedName);
        }

        public void SerialNumberTransactionInquiry()
        {
            if (!CanAccess("INQ_SN_TRANS_OPEN") || !myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(CYDETOR.TelroNex.SerialNumber2.FormSerialNumberTransaction).AssemblyQualifiedName);
        }

        /// <summary>
        /// Customer and supplier price lists use separate sales and purchase rights, both under the
        /// stock flag.
        /// </summary>
        public void CustomerPriceList()
        {
            if ((!CanAccess("INV_SALES_REPORT_PRICELIST_OPEN")) || (myIsStockNetworkUserType == false)) return;
            LaunchAppForm(typeof(CYDETOR.TelroNex.Invoicing.Sales.CustomerPriceList.FormCustomerPriceList).AssemblyQualifiedName);
        }

        public void SupplierPriceList()
        {
            if ((!CanAccess("INV_PURCHASE_REPORT_PRICELIST_OPEN")) || (myIsStockNetworkUserType == false)) return;
            LaunchAppForm(typeof(CYDETOR.TelroNex.Invoicing.Purchase.SupplierPriceList.FormSupplierPriceList).AssemblyQualifiedName);
        }

        public void SalesAgentContribution()
        {
            if ((!CanAccess("INV_SALES_AGENT_CONTRIBUTION_OPEN")) || (myIsStockNetworkUserType == false)) return;
            LaunchAppForm(typeof(CYDETOR.TelroNex.Invoicing.Sales.SalesAgentContribution.FormSalesAgentContribution).AssemblyQualifiedName);
        }

        /// <summary>
        /// Sales and purchase rankings are granted by separate rights, so either can be open
        /// without the other.
        /// </summary>
        public void TopBottomSalesRanking()
        {
            if ((!CanAccess("INV_SALES_RANKING_OPEN")) || (myIsStockNetworkUserType == false)) return;
            LaunchAppForm(typeof(CYDETOR.TelroNex.Invoicing.Sales.TopBottomSalesRanking.FormTopBottomSalesRanking).AssemblyQualifiedName);
        }

        public void TopBottomPurchaseRanking()
        {
            if ((!CanAccess("INV_PURCHASE_RANKING_OPEN")) || (myIsStockNetworkUserType == false)) return;
            LaunchAppForm(typeof(CYDETOR.TelroNex.Invoicing.Purchase.TopBottomPurchaseRanking.FormTopBottomPurchaseRanking).AssemblyQualifiedName);
        }

        /// <summary>
        /// This and every print-listing launcher down to PrintStockUOMConversionDetailListing call
        /// LaunchAppForm directly, with no CanAccess call or user-type flag in this class.
        /// </summary>
        public void PrintStockAdjustmentListing()
        {
            LaunchAppForm(typeof(CYDETOR.TelroNex.Stock.StockAdjustment.FormStockAdjustmentPrintListing).AssemblyQualifiedName);
        }

        /// <summary>
        /// Each document type has a summary listing form and a separate detail listing form; the
        /// two methods differ only in the form class named.
        /// </summary>
        public void PrintStockAdjustmentDetailListing()
        {
            LaunchAppForm(typeof(CYDETOR.TelroNex.Stock.StockAdjustment.FormStockAdjustmentPrintDetailListing).AssemblyQualifiedName);
        }

        /// <summary>
        /// Assembly listings come from the Manufacturing namespace while the surrounding
        /// adjustment, issue and receive listings come from Stock.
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
        /// Outstanding assembly orders have a third form class next to the summary and detail
        /// listings of the same namespace.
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
        /// Ledger entry forms, not reports, follow the same gate pattern as the reports: a GL_
        /// right plus the account user-type flag.
        /// </summary>
        public void CashBookEntry()
        {
            if ((!CanAccess("GL_CB_OPEN")) || (myIsAccountNetworkUserType == false)) return;
            LaunchAppForm(typeof(CYDETOR.TelroNex.GL.CashBook.FormCashBookCmd).AssemblyQualifiedName);
        }

        public void JournalEntry()
        {
            if ((!CanAccess("GL_JE_OPEN")) || (myIsAccountNetworkUserType == false)) return;
            LaunchAppForm(typeof(CYDETOR.TelroNex.GL.JournalEntry.FormJournalEntryCmd).AssemblyQualifiedName);
        }

        /// <summary>
        /// The right strings FCRV_OPEN and URGL_OPEN here lack the GL_ prefix, but both methods
        /// still require the account user type.
        /// </summary>
        public void ForeignCurrencyRevaluation()
        {
            if ((!CanAccess("FCRV_OPEN")) || (myIsAccountNetworkUserType == false)) return;
            LaunchAppForm(typeof(CYDETOR.TelroNex.ForeignCurrencyRevaluation.FormForeignCurrencyRevaluationCmd).AssemblyQualifiedName);
        }

        public void UnrealizedGainLoss()
        {
            if ((!CanAccess("URGL_OPEN")) || (myIsAccountNetworkUserType == false)) return;
            LaunchAppForm(typeof(CYDETOR.TelroNex.UnrealizedGainLoss.FormUnrealizedGainLossCmd).AssemblyQualifiedName);
        }

        /// <summary>
        /// Bank reconciliation is gated like the other ledger entry forms.
        /// </summary>
        public void BankReconciliation()
        {
            if ((!CanAccess("GL_BANK_RECON_OPEN")) || (myIsAccountNetworkUserType == false)) return;
            LaunchAppForm(typeof(CYDETOR.TelroNex.GL.BankRecon.FormBankReconCmd).AssemblyQualifiedName);
        }


        /// <summary>
        /// Creates a new item through one of two item-maintenance command classes; no access or
        /// user-type check is made in this method.
        /// </summary>
        public void NewItem()
        {
            // DBRegistry.Create is called on every invocation, so a change to the
            // UseNewItemMaintenance setting takes effect on the next call. A true value selects
            // Stock.Item.FormItemCmd; false selects Stock.OldItem.FormItemCmd, both given the same
            // myDBSetting.
            if (DBRegistry.Create(myDBSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.Compatibility.UseNewItemMaintenance()))
                CYDETOR.TelroNex.Stock.Item.FormItemCmd.NewItem(myDBSetting);
            else
                CYDETOR.TelroNex.Stock.OldItem.FormItemCmd.NewItem(myDBSetting);
        }

        /// <summary>
        /// Delegates with an empty item code so that the registry switch between the two command
        /// classes is written only once, in NewItemWithInitialValueDialog.
        /// </summary>
        public string NewItemDialog()
        {
            return NewItemWithInitialValueDialog("");
        }

        /// <summary>
        /// itemCode is passed unchanged to NewSingleItem, and its returned string is given back to
        /// the caller without further handling.
        /// </summary>
        public string NewItemWithInitialValueDialog(string itemCode)
        {
            // Reads the same compatibility flag as NewItem, again per call, so NewItem and this
            // method choose the same command class only while the setting is unchanged between
            // their calls.
            if (DBRegistry.Create(myDBSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.Compatibility.UseNewItemMaintenance()))
                return CYDETOR.TelroNex.Stock.Item.FormItemCmd.NewSingleItem(myDBSetting, itemCode);
            else
                return CYDETOR.TelroNex.Stock.OldItem.FormItemCmd.NewSingleItem(myDBSetting, itemCode);
        }

        /// <summary>
        /// No CanAccess or user-type check here; the debtor command's return value is passed
        /// straight back to the caller.
        /// </summary>
        public string NewDebtorDialog()
        {
            return CYDETOR.TelroNex.ARAP.Debtor.FormDebtorCmd.NewDebtor(myDBSetting);
        }

        /// <summary>
        /// Same shape as NewDebtorDialog, using the creditor command class with the same
        /// myDBSetting.
        /// </summary>
        public string NewCreditorDialog()
        {
            return CYDETOR.TelroNex.ARAP.Creditor.FormCreditorCmd.NewCreditor(myDBSetting);
        }

        /// <summary>
        /// Always launches Stock.Item.FormPrintItem; unlike NewItem, this method does not read the
        /// UseNewItemMaintenance flag.
        /// </summary>
        public void PrintItem()
        {
            if ((!CanAccess("STK_ITEM_REPORT_OPEN")) || (myIsStockNetworkUserType == false)) return;
            LaunchAppForm(typeof(CYDETOR.TelroNex.Stock.Item.FormPrintItem).AssemblyQualifiedName);
        }

        /// <summary>
        /// Master-data print listings for groups, item types and locations use STK_ rights and the
        /// stock flag.
        /// </summary>
        public void PrintItemGroup()
        {
            if ((!CanAccess("STK_GROUP_REPORT_OPEN")) || (myIsStockNetworkUserType == false)) return;
            LaunchAppForm(typeof(CYDETOR.TelroNex.Stock.ItemGroup.FormStockGroupPrintListing).AssemblyQualifiedName);
        }

        public void PrintItemType()
        {
            if ((!CanAccess("STK_ITEMTYPE_REPORT_OPEN")) || (myIsStockNetworkUserType == false)) return;
            LaunchAppForm(typeof(CYDETOR.TelroNex.Stock.ItemType.FormStockItemTypePrintListing).AssemblyQualifiedName);
        }

        public void PrintLocation()
        {
            if ((!CanAccess("STK_LOCATION_REPORT_OPEN")) || (myIsStockNetworkUserType == false)) return;
            LaunchAppForm(typeof(CYDETOR.TelroNex.Stock.Location.FormStockLocationPrintListing).AssemblyQualifiedName);
        }

        /// <summary>
        /// Checks only CanAccess; whether this form opens does not depend on
        /// myIsAccountNetworkUserType or myIsStockNetworkUserType.
        /// </summary>
        public void PrintSalesAgent()
        {
            if (!CanAccess("GM_SALES_AGENT_REPORT_OPEN")) return;
            LaunchAppForm(typeof(CYDETOR.TelroNex.GeneralMaint.SalesAgent.FormSalesAgentPrintSearch).AssemblyQualifiedName);
        }

        /// <summary>
        /// Purchase-agent print search follows the same single check as the sales-agent one, with
        /// its own GM_ right.
        /// </summary>
        public void PrintPurchaseAgent()
        {
            if (!CanAccess("GM_PURCHASE_AGENT_REPORT_OPEN")) return;
            LaunchAppForm(typeof(CYDETOR.TelroNex.GeneralMaint.PurchaseAgent.FormPurchaseAgentPrintSearch).AssemblyQualifiedName);
        }


    }
}
