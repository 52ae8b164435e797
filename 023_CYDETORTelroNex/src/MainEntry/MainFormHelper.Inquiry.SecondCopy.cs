/*
 * Gives the main form one public entry point per menu command for listing reports, inquiries,
 * maintenance screens and tools. Most entries first check CanAccess with a fixed access-right key.
 * They then check a user-type flag: myIsStockNetworkUserType for stock, invoicing and
 * manufacturing screens, or myIsAccountNetworkUserType for ledger screens. Only after both pass do
 * they hand the assembly-qualified name of the target form type to LaunchAppForm. A few tools
 * instead build their form from myDBSetting and show it modally inside a using block, and the POS
 * entry starts an external executable. A failed check ends an entry with a plain return; only
 * SetPassword, Backup and OpeningBalanceMaintenance show their own error messages.
 */
using System;
using System.Text;
using System.ServiceModel;
using System.Net.NetworkInformation;
using System.IO;
using System.Diagnostics;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.Utils;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Stock;

namespace CYDETOR.TelroNex.MainEntry
{
    public partial class MainFormHelper : ISimpleThreadFormLauncher
    {
        #region For ARAP
        /// <summary>
        /// The AR/AP listing entries have no CanAccess key and no user-type check in this class.
        /// Each one passes its form's assembly-qualified name straight to LaunchAppForm, so the
        /// form type is identified by a string rather than by an instance.
        /// </summary>
        public void PrintARAPContraListing()
        {
            // Because the name comes from typeof(...).AssemblyQualifiedName, renaming or moving
            // the form type breaks the build at this line. A hand-written name that might no
            // longer resolve is never produced.
            LaunchAppForm(typeof(ARAP.Contra.FormARAPContraPrintListing).AssemblyQualifiedName);
        }

        public void PrintARDepositListing()
        {
            LaunchAppForm(typeof(ARAP.ARDeposit.FormARDepositPrintListing).AssemblyQualifiedName);
        }

        public void PrintCreditorListing()
        {
            LaunchAppForm(typeof(ARAP.Creditor.FormCreditorPrintListing).AssemblyQualifiedName);
        }

        public void PrintAPInvoiceListing()
        {
            LaunchAppForm(typeof(ARAP.APInvoice.FormAPInvoicePrintListing).AssemblyQualifiedName);
        }

        public void PrintAPPaymentListing()
        {
            LaunchAppForm(typeof(ARAP.APPayment.FormAPPaymentPrintListing).AssemblyQualifiedName);
        }

        public void PrintAPRefundListing()
        {
            LaunchAppForm(typeof(ARAP.APRefund.FormAPRefundPrintListing).AssemblyQualifiedName);
        }

        public void PrintAPCNListing()
        {
            LaunchAppForm(typeof(ARAP.APCN.FormAPCNPrintListing).AssemblyQualifiedName);
        }

        public void PrintAPDNListing()
        {
            LaunchAppForm(typeof(ARAP.APDN.FormAPDNPrintListing).AssemblyQualifiedName);
        }

        public void PrintAPDepositListing()
        {
            LaunchAppForm(typeof(ARAP.APDeposit.FormAPDepositPrintListing).AssemblyQualifiedName);
        }
        #endregion

        #region For Stock
        /// <summary>
        /// Like the AR/AP entries, this stock listing opens with no access or user-type check.
        /// CheckItemPackageDetailInquiry, in contrast, is gated by both.
        /// </summary>
        public void PrintItemPackageListing()
        {
            LaunchAppForm(typeof(Stock.ItemPackage.FormItemPackagePrintListing).AssemblyQualifiedName);
        }
        #endregion

        #region For GST
        /// <summary>
        /// The GST capital goods listing is ungated in the same way as the AR/AP listings.
        /// </summary>
        public void PrintGSTCapitalGoodsListing()
        {
            LaunchAppForm(typeof(GSTProcessor.FormGSTCapitalGoodsPrintListing).AssemblyQualifiedName);
        }
        #endregion

        #region For POS
        /// <summary>
        /// Starts the POS front end as a separate process instead of opening a form in this
        /// application. It returns without any message when the plug-in check fails or the
        /// executable cannot be started.
        /// </summary>
        public void POSFrontEnd()
        {
            // POSHelper.IsPOSPlugInsInstalled is the only gate for this entry; no CanAccess key is
            // checked.
            if (!POSHelper.IsPOSPlugInsInstalled())
                return;

            string pos = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
            // Path.Combine appends the relative path to the folder Environment reports. For
            // example, C:\Program Files becomes C:\Program Files followed by the POS folder and
            // the executable name.
            pos = Path.Combine(pos, @"TelroNex\POS\TelroNex POS.exe");
            // If the file is not found under the reported folder, the fixed Program Files (x86)
            // path is used instead. That fallback is not checked for existence, so a missing
            // install only surfaces when Process.Start runs.
            if (!File.Exists(pos))
                pos = @"C:\Program Files (x86)\TelroNex\POS\TelroNex POS.exe";

            try
            {
                // Any exception from Process.Start is caught and discarded by the empty catch
                // below, so the menu command simply returns. This includes the case where neither
                // path holds the executable.
                Process.Start(pos);
            }
            catch
            {
            }
        }
        #endregion

        #region For Quotation
        /// <summary>
        /// Each sales document entry checks its own key first and the stock user-type flag second,
        /// and both must pass before LaunchAppForm runs. The keys follow
        /// INV_SALES_&lt;doc&gt;_&lt;report&gt;_REPORT_OPEN. The report part is LISTING, DTLLIST,
        /// OUTLIST or OUTDTL for the plain, detail, outstanding and outstanding detail variants.
        /// </summary>
        public void PrintQTListing()
        {
            // The access key is evaluated before the user-type flag. A user who fails both checks
            // is therefore stopped by CanAccess, and the flag is never read.
            if (!CanAccess("INV_SALES_QT_LISTING_REPORT_OPEN")) return;
            if (!myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(Invoicing.Sales.Quotation.FormQuotationPrintListing).AssemblyQualifiedName);
        }

        /// <summary>
        /// The detail listing uses the DTLLIST key, distinct from LISTING, so the two reports can
        /// be granted separately.
        /// </summary>
        public void PrintQTDetailListing()
        {
            if (!CanAccess("INV_SALES_QT_DTLLIST_REPORT_OPEN")) return;
            if (!myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(Invoicing.Sales.Quotation.FormQuotationPrintDetailListing).AssemblyQualifiedName);
        }

        /// <summary>
        /// The outstanding reports use OUTLIST and OUTDTL keys, so they are granted independently
        /// of the plain listings.
        /// </summary>
        public void PrintOutstandingQT()
        {
            if (!CanAccess("INV_SALES_QT_OUTLIST_REPORT_OPEN")) return;
            if (!myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(Invoicing.Sales.Quotation.FormQuotationPrintOutstandingListing).AssemblyQualifiedName);
        }

        public void PrintOutstandingQTDetail()
        {
            if (!CanAccess("INV_SALES_QT_OUTDTL_REPORT_OPEN")) return;
            if (!myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(Invoicing.Sales.Quotation.FormQuotationPrintOutstandingDetailListing).AssemblyQualifiedName);
        }
        #endregion

        #region For Sales Order
        /// <summary>
        /// Sales orders mirror the four quotation reports, with SO as the document code in each
        /// key.
        /// </summary>
        public void PrintSOListing()
        {
            if (!CanAccess("INV_SALES_SO_LISTING_REPORT_OPEN")) return;
            if (!myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(Invoicing.Sales.SalesOrder.FormSalesOrderPrintListing).AssemblyQualifiedName);
        }

        public void PrintSODetailListing()
        {
            if (!CanAccess("INV_SALES_SO_DTLLIST_REPORT_OPEN")) return;
            if (!myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(Invoicing.Sales.SalesOrder.FormSalesOrderPrintDetailListing).AssemblyQualifiedName);
        }

        public void PrintOutstandingSO()
        {
            if (!CanAccess("INV_SALES_SO_OUTLIST_REPORT_OPEN")) return;
            if (!myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(Invoicing.Sales.SalesOrder.FormSalesOrderPrintOutstandingListing).AssemblyQualifiedName);
        }

        public void PrintOutstandingSODetail()
        {
            if (!CanAccess("INV_SALES_SO_OUTDTL_REPORT_OPEN")) return;
            if (!myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(Invoicing.Sales.SalesOrder.FormSalesOrderPrintOutstandingDetailListing).AssemblyQualifiedName);
        }
        #endregion

        #region For Delivery Order
        /// <summary>
        /// Delivery orders follow the same four-report pattern, with DO as the document code.
        /// </summary>
        public void PrintDOListing()
        {
            if (!CanAccess("INV_SALES_DO_LISTING_REPORT_OPEN")) return;
            if (!myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(Invoicing.Sales.DeliveryOrder.FormDeliveryOrderPrintListing).AssemblyQualifiedName);
        }

        public void PrintDODetailListing()
        {
            if (!CanAccess("INV_SALES_DO_DTLLIST_REPORT_OPEN")) return;
            if (!myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(Invoicing.Sales.DeliveryOrder.FormDeliveryOrderPrintDetailListing).AssemblyQualifiedName);
        }

        public void PrintOutstandingDO()
        {
            if (!CanAccess("INV_SALES_DO_OUTLIST_REPORT_OPEN")) return;
            if (!myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(Invoicing.Sales.DeliveryOrder.FormDeliveryOrderPrintOutstandingListing).AssemblyQualifiedName);
        }

        public void PrintOutstandingDODetail()
        {
            if (!CanAccess("INV_SALES_DO_OUTDTL_REPORT_OPEN")) return;
            if (!myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(Invoicing.Sales.DeliveryOrder.FormDeliveryOrderPrintOutstandingDetailListing).AssemblyQualifiedName);
        }
        #endregion

        #region For Invoice
        /// <summary>
        /// Invoices, cash sales, credit notes, debit notes, delivery returns and cancelled orders
        /// have only the LISTING and DTLLIST variants among these entries.
        /// </summary>
        public void PrintIVListing()
        {
            if (!CanAccess("INV_SALES_IV_LISTING_REPORT_OPEN")) return;
            if (!myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(Invoicing.Sales.Invoice.FormInvoicePrintListing).AssemblyQualifiedName);
        }

        public void PrintIVDetailListing()
        {
            if (!CanAccess("INV_SALES_IV_DTLLIST_REPORT_OPEN")) return;
            if (!myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(Invoicing.Sales.Invoice.FormInvoicePrintDetailListing).AssemblyQualifiedName);
        }
        #endregion

        #region For Cash Sale
        public void PrintCSListing()
        {
            if (!CanAccess("INV_SALES_CS_LISTING_REPORT_OPEN")) return;
            if (!myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(Invoicing.Sales.CashSale.FormCashSalePrintListing).AssemblyQualifiedName);
        }

        public void PrintCSDetailListing()
        {
            if (!CanAccess("INV_SALES_CS_DTLLIST_REPORT_OPEN")) return;
            if (!myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(Invoicing.Sales.CashSale.FormCashSalePrintDetailListing).AssemblyQualifiedName);
        }
        #endregion

        #region For Credit Note
        /// <summary>
        /// Credit notes use CN as the document code in both keys and CreditNote in the form
        /// namespace.
        /// </summary>
        public void PrintCNListing()
        {
            if (!CanAccess("INV_SALES_CN_LISTING_REPORT_OPEN")) return;
            if (!myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(Invoicing.Sales.CreditNote.FormCreditNotePrintListing).AssemblyQualifiedName);
        }

        public void PrintCNDetailListing()
        {
            if (!CanAccess("INV_SALES_CN_DTLLIST_REPORT_OPEN")) return;
            if (!myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(Invoicing.Sales.CreditNote.FormCreditNotePrintDetailListing).AssemblyQualifiedName);
        }
        #endregion

        #region For Debit Note
        public void PrintDNListing()
        {
            if (!CanAccess("INV_SALES_DN_LISTING_REPORT_OPEN")) return;
            if (!myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(Invoicing.Sales.DebitNote.FormDebitNotePrintListing).AssemblyQualifiedName);
        }

        public void PrintDNDetailListing()
        {
            if (!CanAccess("INV_SALES_DN_DTLLIST_REPORT_OPEN")) return;
            if (!myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(Invoicing.Sales.DebitNote.FormDebitNotePrintDetailListing).AssemblyQualifiedName);
        }
        #endregion

        #region For Delivery Return
        public void PrintDRListing()
        {
            if (!CanAccess("INV_SALES_DR_LISTING_REPORT_OPEN")) return;
            if (!myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(Invoicing.Sales.DeliveryReturn.FormDeliveryReturnPrintListing).AssemblyQualifiedName);
        }

        public void PrintDRDetailListing()
        {
            if (!CanAccess("INV_SALES_DR_DTLLIST_REPORT_OPEN")) return;
            if (!myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(Invoicing.Sales.DeliveryReturn.FormDeliveryReturnPrintDetailListing).AssemblyQualifiedName);
        }
        #endregion

        #region For Cancel SO
        /// <summary>
        /// XS is the key code for the CancelSO forms. The key and the namespace use different
        /// abbreviations, so a rename has to update both.
        /// </summary>
        public void PrintXSListing()
        {
            if (!CanAccess("INV_SALES_XS_LISTING_REPORT_OPEN")) return;
            if (!myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(Invoicing.Sales.CancelSO.FormCancelSOPrintListing).AssemblyQualifiedName);
        }

        public void PrintXSDetailListing()
        {
            if (!CanAccess("INV_SALES_XS_DTLLIST_REPORT_OPEN")) return;
            if (!myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(Invoicing.Sales.CancelSO.FormCancelSOPrintDetailListing).AssemblyQualifiedName);
        }
        #endregion

        #region For Consignment Note
        /// <summary>
        /// Customer consignment keys use CSGN as the document code under INV_SALES_.
        /// </summary>
        public void PrintConsignmentListing()
        {
            if (!CanAccess("INV_SALES_CSGN_LISTING_REPORT_OPEN")) return;
            if (!myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(Invoicing.Sales.Consignment.FormConsignmentPrintListing).AssemblyQualifiedName);
        }

        public void PrintConsignmentDetailListing()
        {
            if (!CanAccess("INV_SALES_CSGN_DTLLIST_REPORT_OPEN")) return;
            if (!myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(Invoicing.Sales.Consignment.FormConsignmentPrintDetailListing).AssemblyQualifiedName);
        }
        #endregion

        #region For Bonus Point
        /// <summary>
        /// Bonus point listings skip both CanAccess and the stock user-type check, unlike the
        /// surrounding sales entries.
        /// </summary>
        public void PrintBonusPointRedemptionListing()
        {
            // The redemption forms live in separate BonusPointRedemptionListing and
            // BonusPointRedemptionDetailListing namespaces. Both adjustment forms share the single
            // BonusPointAdjustment namespace.
            LaunchAppForm(typeof(Invoicing.Sales.BonusPointRedemption.BonusPointRedemptionListing.FormBonusPointRedemptionPrintListing).AssemblyQualifiedName);
        }

        public void PrintBonusPointRedemptionDetailListing()
        {
            LaunchAppForm(typeof(Invoicing.Sales.BonusPointRedemption.BonusPointRedemptionDetailListing.FormBonusPointRedemptionPrintDetailListing).AssemblyQualifiedName);
        }

        public void PrintBonusPointAdjustmentListing()
        {
            LaunchAppForm(typeof(Invoicing.Sales.BonusPointAdjustment.FormBonusPointAdjustmentPrintListing).AssemblyQualifiedName);
        }

        public void PrintBonusPointAdjustmentDetailListing()
        {
            LaunchAppForm(typeof(Invoicing.Sales.BonusPointAdjustment.FormBonusPointAdjustmentPrintDetailListing).AssemblyQualifiedName);
        }
        #endregion

        #region For Request Quotation
        /// <summary>
        /// Purchase entries repeat the sales pattern, with INV_PURCHASE_ keys and the same stock
        /// user-type check after the key.
        /// </summary>
        public void PrintRQListing()
        {
            if (!CanAccess("INV_PURCHASE_RQ_LISTING_REPORT_OPEN")) return;
            if (!myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(Invoicing.Purchase.RequestQuotation.FormRequestQuotationPrintListing).AssemblyQualifiedName);
        }

        public void PrintRQDetailListing()
        {
            if (!CanAccess("INV_PURCHASE_RQ_DTLLIST_REPORT_OPEN")) return;
            if (!myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(Invoicing.Purchase.RequestQuotation.FormRequestQuotationPrintDetailListing).AssemblyQualifiedName);
        }

        public void PrintOutstandingRQ()
        {
            if (!CanAccess("INV_PURCHASE_RQ_OUTLIST_REPORT_OPEN")) return;
            if (!myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(Invoicing.Purchase.RequestQuotation.FormRequestQuotationPrintOutstandingListing).AssemblyQualifiedName);
        }

        public void PrintOutstandingRQDetail()
        {
            if (!CanAccess("INV_PURCHASE_RQ_OUTDTL_REPORT_OPEN")) return;
            if (!myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(Invoicing.Purchase.RequestQuotation.FormRequestQuotationPrintOutstandingDetailListing).AssemblyQualifiedName);
        }
        #endregion

        #region For Purchase Order
        /// <summary>
        /// Purchase orders have all four variants: LISTING, DTLLIST, OUTLIST and OUTDTL.
        /// </summary>
        public void PrintPOListing()
        {
            if (!CanAccess("INV_PURCHASE_PO_LISTING_REPORT_OPEN")) return;
            if (!myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(Invoicing.Purchase.PurchaseOrder.FormPurchaseOrderPrintListing).AssemblyQualifiedName);
        }

        public void PrintPODetailListing()
        {
            if (!CanAccess("INV_PURCHASE_PO_DTLLIST_REPORT_OPEN")) return;
            if (!myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(Invoicing.Purchase.PurchaseOrder.FormPurchaseOrderPrintDetailListing).AssemblyQualifiedName);
        }

        public void PrintOutstandingPO()
        {
            if (!CanAccess("INV_PURCHASE_PO_OUTLIST_REPORT_OPEN")) return;
            if (!myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(Invoicing.Purchase.PurchaseOrder.FormPurchaseOrderPrintOutstandingListing).AssemblyQualifiedName);
        }

        public void PrintOutstandingPODetail()
        {
            if (!CanAccess("INV_PURCHASE_PO_OUTDTL_REPORT_OPEN")) return;
            if (!myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(Invoicing.Purchase.PurchaseOrder.FormPurchaseOrderPrintOutstandingDetailListing).AssemblyQualifiedName);
        }
        #endregion

        #region For Goods Received Note
        /// <summary>
        /// Goods received notes use GR as the key code and also have all four variants.
        /// </summary>
        public void PrintGRListing()
        {
            if (!CanAccess("INV_PURCHASE_GR_LISTING_REPORT_OPEN")) return;
            if (!myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(Invoicing.Purchase.GoodsReceivedNote.FormGoodsReceivedNotePrintListing).AssemblyQualifiedName);
        }

        public void PrintGRDetailListing()
        {
            if (!CanAccess("INV_PURCHASE_GR_DTLLIST_REPORT_OPEN")) return;
            if (!myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(Invoicing.Purchase.GoodsReceivedNote.FormGoodsReceivedNotePrintDetailListing).AssemblyQualifiedName);
        }

        public void PrintOutstandingGR()
        {
            if (!CanAccess("INV_PURCHASE_GR_OUTLIST_REPORT_OPEN")) return;
            if (!myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(Invoicing.Purchase.GoodsReceivedNote.FormGoodsReceivedNotePrintOutstandingListing).AssemblyQualifiedName);
        }

        public void PrintOutstandingGRDetail()
        {
            if (!CanAccess("INV_PURCHASE_GR_OUTDTL_REPORT_OPEN")) return;
            if (!myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(Invoicing.Purchase.GoodsReceivedNote.FormGoodsReceivedNotePrintOutstandingDetailListing).AssemblyQualifiedName);
        }
        #endregion

        #region For Purchase Invoice
        /// <summary>
        /// Purchase invoices, cash purchases, purchase returns, goods returns and cancelled orders
        /// offer only the listing and detail listing variants.
        /// </summary>
        public void PrintPIListing()
        {
            if (!CanAccess("INV_PURCHASE_PI_LISTING_REPORT_OPEN")) return;
            if (!myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(Invoicing.Purchase.PurchaseInvoice.FormPurchaseInvoicePrintListing).AssemblyQualifiedName);
        }

        public void PrintPIDetailListing()
        {
            if (!CanAccess("INV_PURCHASE_PI_DTLLIST_REPORT_OPEN")) return;
            if (!myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(Invoicing.Purchase.PurchaseInvoice.FormPurchaseInvoicePrintDetailListing).AssemblyQualifiedName);
        }
        #endregion

        #region For Cash Purchase
        public void PrintCPListing()
        {
            if (!CanAccess("INV_PURCHASE_CP_LISTING_REPORT_OPEN")) return;
            if (!myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(Invoicing.Purchase.CashPurchase.FormCashPurchasePrintListing).AssemblyQualifiedName);
        }

        public void PrintCPDetailListing()
        {
            if (!CanAccess("INV_PURCHASE_CP_DTLLIST_REPORT_OPEN")) return;
            if (!myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(Invoicing.Purchase.CashPurchase.FormCashPurchasePrintDetailListing).AssemblyQualifiedName);
        }
        #endregion

        #region For Purchase Return
        public void PrintPRListing()
        {
            if (!CanAccess("INV_PURCHASE_PR_LISTING_REPORT_OPEN")) return;
            if (!myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(Invoicing.Purchase.PurchaseReturn.FormPurchaseReturnPrintListing).AssemblyQualifiedName);
        }

        public void PrintPRDetailListing()
        {
            if (!CanAccess("INV_PURCHASE_PR_DTLLIST_REPORT_OPEN")) return;
            if (!myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(Invoicing.Purchase.PurchaseReturn.FormPurchaseReturnPrintDetailListing).AssemblyQualifiedName);
        }
        #endregion

        #region For Goods Return
        /// <summary>
        /// GT is the key code for the GoodsReturn forms, which keeps it distinct from PR for
        /// PurchaseReturn.
        /// </summary>
        public void PrintGTListing()
        {
            if (!CanAccess("INV_PURCHASE_GT_LISTING_REPORT_OPEN")) return;
            if (!myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(Invoicing.Purchase.GoodsReturn.FormGoodsReturnPrintListing).AssemblyQualifiedName);
        }

        public void PrintGTDetailListing()
        {
            if (!CanAccess("INV_PURCHASE_GT_DTLLIST_REPORT_OPEN")) return;
            if (!myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(Invoicing.Purchase.GoodsReturn.FormGoodsReturnPrintDetailListing).AssemblyQualifiedName);
        }
        #endregion

        #region For Cancel PO
        /// <summary>
        /// XP is the key code for the CancelPO forms, matching the XS code used for CancelSO on the
        /// sales side.
        /// </summary>
        public void PrintXPListing()
        {
            if (!CanAccess("INV_PURCHASE_XP_LISTING_REPORT_OPEN")) return;
            if (!myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(Invoicing.Purchase.CancelPO.FormCancelPOPrintListing).AssemblyQualifiedName);
        }

        public void PrintXPDetailListing()
        {
            if (!CanAccess("INV_PURCHASE_XP_DTLLIST_REPORT_OPEN")) return;
            if (!myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(Invoicing.Purchase.CancelPO.FormCancelPOPrintDetailListing).AssemblyQualifiedName);
        }
        #endregion

        #region For Supplier Consignment Note
        /// <summary>
        /// Supplier consignment keys reuse the CSGN code, so they differ from the customer
        /// consignment keys only by the INV_PURCHASE_ prefix.
        /// </summary>
        public void PrintSupplierConsignmentListing()
        {
            if (!CanAccess("INV_PURCHASE_CSGN_LISTING_REPORT_OPEN")) return;
            if (!myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(Invoicing.Purchase.SupplierConsignment.FormSupplierConsignmentPrintListing).AssemblyQualifiedName);
        }

        public void PrintSupplierConsignmentDetailListing()
        {
            if (!CanAccess("INV_PURCHASE_CSGN_DTLLIST_REPORT_OPEN")) return;
            if (!myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(Invoicing.Purchase.SupplierConsignment.FormSupplierConsignmentPrintDetailListing).AssemblyQualifiedName);
        }
        #endregion

        #region For Manufacturing
        /// <summary>
        /// Manufacturing inquiries use INQ_ keys but still require the stock user type after the
        /// key check.
        /// </summary>
        public void BOMMaterialUsageInquiry()
        {
            if (!CanAccess("INQ_BOM_USAGE_OPEN")) return;
            if (!myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(Manufacturing.BOMMaterialUsage.FormBOMMaterialUsage).AssemblyQualifiedName);
        }

        public void CheckBOMMaterialInquiry()
        {
            if (!CanAccess("INQ_BOM_MATERIAL_OPEN")) return;
            if (!myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(Manufacturing.CheckBOMMaterial.FormCheckBOMMaterial).AssemblyQualifiedName);
        }
        #endregion

        #region For Check Item Package Detail
        /// <summary>
        /// The item package detail inquiry needs both its INQ_ key and the stock user type.
        /// PrintItemPackageListing, by contrast, opens with neither check.
        /// </summary>
        public void CheckItemPackageDetailInquiry()
        {
            if (!CanAccess("INQ_ITEM_PKG_DETAIL_OPEN")) return;
            if (!myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(Stock.CheckItemPackageDetail.FormCheckItemPackageDetail).AssemblyQualifiedName);
        }
        #endregion

        #region Set Password
        /// <summary>
        /// Opens the set-password dialog for the logged-in user. There is no CanAccess key; the
        /// only restriction is the ADMIN case below.
        /// </summary>
        public void SetPassword()
        {
            // The comparison is an exact, case-sensitive string match, so only a login ID of ADMIN
            // in capitals reaches the license test. The module control is fetched only in that
            // case.
            if (myUserAuthentication.LoginUserID == "ADMIN")
                if (LicenseControl.ModuleControl.GetOrCreate(myDBSetting).IsAccountantLicense)
                {
                    // With an accountant license, the ADMIN password cannot be set from here. The
                    // localized error is shown and the dialog never opens.
                    AppMessage.ShowErrorMessage(Localizer.GetString(GeneralMaint.GeneralMaintStringId.ErrorMsg_AdminPasswordCannotBeSet));
                    return;
                }

            // Any other login, or ADMIN without that license, reaches this call. The dialog is
            // always given the current login ID, never another user's.
            GeneralMaint.UsersMaintenance.FormSetPassword.SetPassword(myDBSetting, myUserAuthentication.LoginUserID);
        }
        #endregion

        #region For Backup And Restore
        /// <summary>
        /// CanAccess runs before the database check, so a user without TOOLS_BACKUP_OPEN never sees
        /// the active-database error.
        /// </summary>
        public void Backup()
        {
            if (!CanAccess("TOOLS_BACKUP_OPEN")) return;
            // The backup form is built from the active database's info. When
            // DatabaseManagement.ActiveDatabaseInfo is null, the error is shown and no form is
            // created.
            if (DatabaseManagement.ActiveDatabaseInfo == null)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(MainEntryStringId.ActiveDatabaseInfoIsNotSet));
                return;
            }

            // ShowDialog blocks until the form closes, and the using block disposes the form
            // afterwards.
            using (Tools.BackupRestore.FormBackup form = new Tools.BackupRestore.FormBackup(myDBSetting, DatabaseManagement.ActiveDatabaseInfo))
                form.ShowDialog();
        }

        /// <summary>
        /// Restore has no active-database check, because its wizard is built from myDBSetting
        /// alone. It shows modally and is disposed the same way as the backup form.
        /// </summary>
        public void Restore()
        {
            if (!CanAccess("TOOLS_RESTORE_OPEN")) return;
            using (Tools.BackupRestore.FormRestoreWizard form = new Tools.BackupRestore.FormRestoreWizard(myDBSetting))
                form.ShowDialog();
        }
        #endregion

        #region For GL Processor
        /// <summary>
        /// Ledger entries gate on myIsAccountNetworkUserType instead of the stock flag, still after
        /// their GL_ key.
        /// </summary>
        public void BudgetMaintenance()
        {
            if (!CanAccess("GL_BUDGET_OPEN")) return;
            if (!myIsAccountNetworkUserType) return;
            LaunchAppForm(typeof(GL.Budget.Form_Budget).AssemblyQualifiedName);
        }

        public void YTDBalanceMaintenance()
        {
            if (!CanAccess("GL_YTD_OPEN")) return;
            if (!myIsAccountNetworkUserType) return;
            LaunchAppForm(typeof(GL.YearToDate.FormYearToDate).AssemblyQualifiedName);
        }

        /// <summary>
        /// This entry uses an AP_ key and opens a form from the ARAP namespace. It is nevertheless
        /// gated by the account user type, like the ledger entries around it.
        /// </summary>
        public void OutstandingAPDeposit()
        {
            if (!CanAccess("AP_REPORT_OUTDEPOSIT_OPEN")) return;
            if (!myIsAccountNetworkUserType) return;
            LaunchAppForm(typeof(ARAP.OutstandingAPDeposit.FormOutstandingAPDeposit).AssemblyQualifiedName);
        }
        #endregion

        #region For Stock Value Maintenance
        /// <summary>
        /// Despite its stock subject, this entry uses a GL_ key and the account user-type flag, not
        /// the stock one.
        /// </summary>
        public void StockValueMaintenance()
        {
            if (!CanAccess("GL_STKVALUE_OPEN")) return;
            if (!myIsAccountNetworkUserType) return;
            LaunchAppForm(typeof(GL.StockValueMaint.FormStockValueMaintenance).AssemblyQualifiedName);
        }
        #endregion

        #region For Bank Book Analysis
        /// <summary>
        /// The form type comes from the BankBook2 namespace, so a rename must follow that
        /// namespace.
        /// </summary>
        public void BankBookAnalysis()
        {
            if (!CanAccess("GL_BANKBOOK_OPEN")) return;
            if (!myIsAccountNetworkUserType) return;
            LaunchAppForm(typeof(GL.BankBook2.FormBankBookManagerAnalysis2).AssemblyQualifiedName);
        }
        #endregion

        #region For Company Profile Maintenance
        public void CompanyProfileMaintenance()
        {
            if (!CanAccess("GM_COMPANYPROFILE_OPEN")) return;
            // The company profile form is shown modally, with only the key check and no user-type
            // gate.
            using (GeneralMaint.CompanyProfile.FormCompanyProfileMaintenance form = new GeneralMaint.CompanyProfile.FormCompanyProfileMaintenance(myDBSetting))
                form.ShowDialog();

            // This reload runs after the dialog closes, whatever its result, so the cached general
            // settings pick up a saved change. It must stay after ShowDialog; placed earlier, it
            // would reload the profile before any edit.
            Settings.GeneralSetting.GetOrCreate(myDBSetting).LoadCompanyProfile();
        }
        #endregion

        #region For Account Type Maintenance
        /// <summary>
        /// Account type maintenance has a GM_ key but still requires the account user type.
        /// </summary>
        public void AccountTypeMaintenance()
        {
            if (!CanAccess("GM_ACCTYPE_OPEN")) return;
            if (!myIsAccountNetworkUserType) return;
            LaunchAppForm(typeof(GL.AccType.FormAccTypeMaintenance).AssemblyQualifiedName);
        }
        #endregion

        #region For Footer Maintenance
        /// <summary>
        /// Footer maintenance checks only its key and reads no user-type flag.
        /// </summary>
        public void FooterMaintenance()
        {
            if (!CanAccess("GM_FOOTER_OPEN")) return;
            LaunchAppForm(typeof(GeneralMaint.Footer.FormFooterMaintenance).AssemblyQualifiedName);
        }
        #endregion

        #region For Item Group Maintenance
        /// <summary>
        /// Item group and item type maintenance both require their STK_ key and the stock user
        /// type.
        /// </summary>
        public void ItemGroupMaintenance()
        {
            if (!CanAccess("STK_GROUP_OPEN")) return;
            if (!myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(Stock.ItemGroup.FormItemGroupMaintenance).AssemblyQualifiedName);
        }
        #endregion

        #region For Item Type Maintenance
        public void ItemTypeMaintenance()
        {
            if (!CanAccess("STK_ITEMTYPE_OPEN")) return;
            if (!myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(Stock.ItemType.FormItemTypeMaint).AssemblyQualifiedName);
        }
        #endregion

        #region For Opening Balance Maintenance
        public void OpeningBalanceMaintenance()
        {
            if (!CanAccess("GL_OPENING_BALANCE_OPEN")) return;
            if (!myIsAccountNetworkUserType) return;
            // The dept and project emptiness checks on this GL object decide which opening balance
            // form opens.
            GL.GL gl = GL.GL.Create(myDBSetting);
            // The lock matters only when both departments and projects are empty. For example,
            // IsEmptyDept true with IsEmptyProject false goes straight to FormOpeningBalance
            // without reading the lock.
            if (gl.IsEmptyDept() && gl.IsEmptyProject())
            {
                // The LockOpeningBalanceID flag, read as a boolean through DBRegistry, blocks only
                // the FormOpeningBalanceEdit path. When it is set, the localized error is shown
                // and nothing opens.
                if (DBRegistry.Create(myDBSetting).GetBoolean(new RegistryID.Misc.LockOpeningBalanceID()))
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(MainEntryStringId.ErrorMsg_OpeningBalanceLocked));
                    return;
                }
                // Reached only when both lists are empty and the lock is off.
                LaunchAppForm(typeof(GL.OpeningBalance.FormOpeningBalanceEdit).AssemblyQualifiedName);
            }
            else
                LaunchAppForm(typeof(GL.OpeningBalance.FormOpeningBalance).AssemblyQualifiedName);
        }
        #endregion

        #region For Module Setting
        /// <summary>
        /// Chooses between the express and full module-setting dialogs, each shown modally and
        /// disposed on close.
        /// </summary>
        public void ModuleSetting()
        {
            if (!CanAccess("TOOLS_MODULESETTING_OPEN")) return;
            // The express form opens when the running edition is Express, or when the module
            // controller is registered and the registered edition is Express. For example, a
            // registered copy not running Express but registered as Express gets the express form,
            // while an unregistered copy not running Express gets FormModuleSetting. When Edition
            // is already Express, short-circuiting skips the license lookup entirely.
            if (CurrentApplicationEdition.Edition == ApplicationEdition.Express
                || (LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.IsRegistered
                    && CurrentApplicationEdition.RegisteredEdition == ApplicationEdition.Express))
            {
                using (LicenseControl.FormExpressModuleSetting form = new LicenseControl.FormExpressModuleSetting(myDBSetting))
                    form.ShowDialog();
            }
            else
            {
                using (LicenseControl.FormModuleSetting form = new LicenseControl.FormModuleSetting(myDBSetting))
                    form.ShowDialog();
            }
        }
        #endregion

        #region For Report Design Center
        public void ReportDesignCenter()
        {
            // The report design center checks only its TOOLS_ key, with no user-type flag.
            if (!CanAccess("TOOLS_RPT_OPEN")) return;
            LaunchAppForm(typeof(Report.FormReportDesignCenter).AssemblyQualifiedName);
        }
        #endregion

        #region For Outstanding Consignment
        /// <summary>
        /// Outstanding customer consignment uses an INV_SALES_REPORT_ key, whose word order differs
        /// from the listing keys, plus the stock user type.
        /// </summary>
        public void OutstandingConsignment()
        {
            if (!CanAccess("INV_SALES_REPORT_OUTCSGN_OPEN")) return;
            if (!myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(Invoicing.Sales.OutstandingConsignment.FormConsignmentBalance).AssemblyQualifiedName);
        }
        #endregion

        #region For Outstanding Supplier Consignment
        /// <summary>
        /// The supplier side uses the matching INV_PURCHASE_REPORT_ key and the same stock
        /// user-type check.
        /// </summary>
        public void OutstandingSupplierConsignment()
        {
            if (!CanAccess("INV_PURCHASE_REPORT_OUTCSGN_OPEN")) return;
            if (!myIsStockNetworkUserType) return;
            LaunchAppForm(typeof(Invoicing.Purchase.OutstandingSupplierConsignment.FormSupplierConsignment).AssemblyQualifiedName);
        }
        #endregion

        #region For Recalculate Costing
        /// <summary>
        /// Opens the recalculate-costing form modally with no CanAccess key and no user-type check,
        /// disposing it when it closes.
        /// </summary>
        public void RecalculateStockCosting()
        {
            using (Tools.FormRecalculateStockCosting form = new Tools.FormRecalculateStockCosting(myDBSetting))
                form.ShowDialog();
        }
        #endregion

    }
}
